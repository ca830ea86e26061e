/*
 * Adds nothing to ConfigFileVersion. Its two constructors forward the version id and generation
 * date, or nothing, to the base.
 */
using System;

namespace Teltetia.Network.Config
{
    public class EmailNotificationConfigVersionInfo : ConfigFileVersion
    {
        public EmailNotificationConfigVersionInfo()
            : base()
        {
        }
        public EmailNotificationConfigVersionInfo(ConfigId configVersion, DateTime dateOfGeneration)
            : base(configVersion, dateOfGeneration)
        {
        }
    }
}
