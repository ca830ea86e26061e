/*
 * A ConfigFileVersion for the VTP audio file list with no members of its own; both constructors
 * only pass through to the base.
 */
using System;

namespace Teltetia.Network.Config
{
    public class VTPAudioFileListVersionInfo : ConfigFileVersion
    {
        #region Constructors

        public VTPAudioFileListVersionInfo()
        {
        }

        public VTPAudioFileListVersionInfo(ConfigId configVersion, DateTime dateOfGeneration) : base(configVersion, dateOfGeneration)
        {
        }

        #endregion
    }
}
