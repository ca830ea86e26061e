/*
 * A ConfigFileVersion subtype with no members of its own; both constructors pass their arguments
 * straight to the base class.
 */
using System;

namespace Teltetia.Network.Config
{
    public class DigitalSignageConfigVersionInfo : ConfigFileVersion
    {
        public DigitalSignageConfigVersionInfo()
            : base()
        {
        }
        public DigitalSignageConfigVersionInfo(ConfigId configVersion, DateTime dateOfGeneration)
            : base(configVersion, dateOfGeneration)
        {
        }
    }
}
