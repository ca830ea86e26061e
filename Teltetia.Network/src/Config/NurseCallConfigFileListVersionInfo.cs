/*
 * A ConfigFileVersion subtype with no state of its own. Construction simply forwards to the
 * matching base constructor.
 */
using System;

namespace Teltetia.Network.Config
{
    public class NurseCallConfigFileListVersionInfo : ConfigFileVersion
    {
        public NurseCallConfigFileListVersionInfo()
            : base()
        {
        }
        public NurseCallConfigFileListVersionInfo(ConfigId configVersion, DateTime dateOfGeneration)
            : base(configVersion, dateOfGeneration)
        {
        }
    }
}
