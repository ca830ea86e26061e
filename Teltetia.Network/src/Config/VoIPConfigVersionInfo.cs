using System;

namespace Teltetia.Network.Config
{
    /// <summary>
    /// Describes the version of the VoIP service config file.
    /// </summary>
    public class VoIPConfigVersionInfo : ConfigFileVersion
    {
        #region Constructors

        public VoIPConfigVersionInfo()
        {
        }

        public VoIPConfigVersionInfo(ConfigId configVersion, DateTime dateOfGeneration) : base(configVersion, dateOfGeneration)
        {
        }

        #endregion
    }
}
