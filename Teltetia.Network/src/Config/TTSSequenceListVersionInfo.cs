/*
 * A ConfigFileVersion for the TTS sequence list that adds no members, so every version comparison
 * comes from the base class.
 */
using System;

namespace Teltetia.Network.Config
{
    public class TTSSequenceListVersionInfo : ConfigFileVersion
    {
        #region Constructors

        public TTSSequenceListVersionInfo()
        {
        }

        public TTSSequenceListVersionInfo(ConfigId configVersion, DateTime dateOfGeneration) : base(configVersion, dateOfGeneration)
        {
        }

        #endregion
    }
}
