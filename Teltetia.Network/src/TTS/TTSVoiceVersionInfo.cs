/*
 * Packs a language code, voice name and version into one string and parses them back out.
 * CreateTTSVoiceVersionInfoString writes languageCode#voiceName$version^, and
 * ExtractTTSVersionInfoFromString reverses it by splitting at the first # and then at the first $
 * after it.
 */
namespace Teltetia.Network.TTS
{
    using System;

    public class TTSVoiceVersionInfo
    {
        /// <summary>
        /// The separators are mutable statics, so changing one between building a string and
        /// parsing it breaks the round trip.
        /// </summary>
        public static string LanguageCodeSeparator = "#";
        public static string VoiceNameSeparator = "$";
        public static string VersionInfoSeparator = "^";

        private string _languageCode;
        private string _voiceName;
        private string _version;

        public TTSVoiceVersionInfo(string languageCode, string voiceName, string version)
        {
            this.LanguageCode = languageCode;
            this.VoiceName = voiceName;
            this.Version = version;
        }

        public string LanguageCode
        {
            get 
            {
                return _languageCode;
            }
            private set
            {
                _languageCode = value;
            }
        }

        public string VoiceName
        {
            get
            {
                return _voiceName;
            }
            private set
            {
                _voiceName = value;
            }
        }

        public string Version
        {
            get
            {
                return _version;
            }
            private set
            {
                _version = value;
            }
        }

        public static string CreateTTSVoiceVersionInfoString(string languageCode, string voiceName, string version)
        {
            return languageCode + LanguageCodeSeparator + voiceName + VoiceNameSeparator + version + VersionInfoSeparator;
        }

        public static TTSVoiceVersionInfo ExtractTTSVersionInfoFromString(string versionInfo)
        {
            // Trace: "en-US#VoiceA$1.0^" splits to en-US and "VoiceA$1.0^", that splits to VoiceA
            // and "1.0^", and TrimEnd strips the trailing ^ to give 1.0. With no # or no $,
            // IndexOf returns -1 and Substring throws; a null input throws as well.
            var nameSeparatorIndex = versionInfo.IndexOf(TTSVoiceVersionInfo.LanguageCodeSeparator);
            var languageCode = versionInfo.Substring(0, nameSeparatorIndex);
            var remainder = versionInfo.Substring(nameSeparatorIndex + 1);

            var versionSeparatorIndex = remainder.IndexOf(TTSVoiceVersionInfo.VoiceNameSeparator);
            var voiceName = remainder.Substring(0, versionSeparatorIndex);
            var version = remainder.Substring(versionSeparatorIndex + 1).TrimEnd(TTSVoiceVersionInfo.VersionInfoSeparator.ToCharArray());

            return new TTSVoiceVersionInfo(languageCode, voiceName, version);
        }
    }

}
