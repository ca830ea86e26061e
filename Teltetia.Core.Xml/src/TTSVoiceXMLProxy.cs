using System;

namespace Teltetia.Core.Xml
{
    /// <summary>
    /// Used for XML serialisation process of TTSVoice. The data is copied to member variables to maintain encapsulation.
    /// </summary>
    [Serializable]
    public class TTSVoiceXMLProxy
    {
        #region Member Variables
        private string mName;
        private string mDescription;
        private string mLanguage;
        private int mPlaybackSpeed;
        #endregion

        #region Public Properties
        
        /// <summary>
        /// Provides access to the language.  The static properties in the Language class will result in the correct encoding.
        /// </summary>
        public string Language
        {
            get => mLanguage;
            set => mLanguage = value;
        }

        /// <summary>
        /// Provides access to the voice name.
        /// </summary>
        public string Name
        {
            get => mName;
            set => mName = value;
        }

        /// <summary>
        /// Provides access to the voice description.
        /// </summary>
        public string Description
        {
            get => mDescription;
            set => mDescription = value;
        }


        /// <summary>
        /// Provides access to the PlaybackSpeed property of the TTS Voice type.
        /// </summary>
        public int PlaybackSpeed
        {
            get => mPlaybackSpeed;
            set => mPlaybackSpeed = value;
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Used by the XML serializer.
        /// </summary>
        public TTSVoiceXMLProxy() {}

        /// <summary>
        /// Initialising constructor.
        /// </summary>
        public TTSVoiceXMLProxy(string language, string name, string description, int playbackSpeed)
        {
            mLanguage = language;
            mName = name;
            mDescription = description;
            mPlaybackSpeed = playbackSpeed;
        }
        #endregion

        /// <summary>
        /// Playback speed is only checked when asked for; by default two voices with different
        /// speeds are equal. Throws if voice is null.
        /// </summary>
        public bool IsEqualTo(TTSVoiceXMLProxy voice, bool checkPlaybackSpeed = false)
        {
            // Language is tested twice; the second test adds nothing.
            if (Language == voice.Language && Name == voice.Name && Description == voice.Description &&
                Language == voice.Language)
            {
                if (checkPlaybackSpeed)
                {
                    if (PlaybackSpeed == voice.PlaybackSpeed)
                        return true;
                }
                else
                {
                    return true;
                }
            }

            return false;
        }
    }
}
