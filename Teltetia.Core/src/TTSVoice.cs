/*
 * A TTS voice with a name, description, language and playback speed. It can be loaded from an XML
 * proxy, and voices are compared by name and language.
 */
using System;
using Teltetia.Core.Xml;

namespace Teltetia.Core
{
    [Serializable]
    public class TTSVoice : BaseEntity
    {
        /// <summary>
        /// True when Language is set and its first '-' sits at index 3: "abc-de" gives true, while
        /// "en-US" gives false because its dash is at index 2.
        /// </summary>
        public bool IsVivokaVoice
        {
            get
            {
                return language != null && language.IndexOf('-') == 3;
            }
        }

        private string description;
        public String Description
        {
            get { return description; }
            set { description = value; }
        }

        private string language;
        public String Language
        {
            get { return language; }
            set { language = value; }
        }

        private int playbackSpeed;
        public int PlaybackSpeed
        {
            get { return playbackSpeed; }
            set { playbackSpeed = value; }
        }

        public TTSVoice()
            : base()
        {
        }

        public TTSVoice(TTSVoiceXMLProxy proxy)
        {
            Name = proxy.Name;
            description = proxy.Description;
            language = proxy.Language;
            playbackSpeed = proxy.PlaybackSpeed;
        }

        /// <summary>
        /// Both voices must be non-null; Name and Language are then compared ignoring case, so
        /// "Anna" matches "ANNA". Description and PlaybackSpeed are ignored, and two null voices
        /// give false.
        /// </summary>
        public static Boolean Compare(TTSVoice x, TTSVoice y)
        {
            Boolean result = false;

            if (x != null && y != null && x.Name.Equals(y.Name, StringComparison.OrdinalIgnoreCase) &&
                x.Language.Equals(y.Language, StringComparison.OrdinalIgnoreCase))
            {
                result = true;
            }

            return result;
        }
    }
}
