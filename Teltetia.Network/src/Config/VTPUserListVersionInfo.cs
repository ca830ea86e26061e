/*
 * A ConfigFileVersion for the VTP user list; it adds nothing, and both constructors just forward
 * to the base.
 */
using System;

namespace Teltetia.Network.Config
{
    public class VTPUserListVersionInfo : ConfigFileVersion
    {
        #region Constructors

        public VTPUserListVersionInfo()
        {
        }

        public VTPUserListVersionInfo(ConfigId configVersion, DateTime dateOfGeneration) : base(configVersion, dateOfGeneration)
        {
        }

        #endregion
    }
}
