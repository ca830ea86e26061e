using System.Collections.Generic;
using Teltetia.Core.Xml;
using Teltetia.Framework.Xml;

namespace Teltetia.Core
{
    /// <summary>
    /// Defines the voice helpers.
    /// </summary>
    public static class TTSVoiceHelper
    {
        /// <summary>
        /// Load all voice XML files in the folder path.
        /// </summary>
        /// <param name="path">
        /// The xml file path.
        /// </param>
        /// <returns>
        /// The TTS voices.
        /// </returns>
        public static List<TTSVoiceXMLProxy> LoadXml(string path)
        {
            return GenericXmlStreamer.RunDeSerialization<List<TTSVoiceXMLProxy>>(path);
        }

        /// <summary>
        /// Serialize the Voices to a XML file.
        /// </summary>
        /// <param name="voices">
        /// The voices to serialize.
        /// </param>
        /// <param name="xmlPath">
        /// The target file path.
        /// </param>
        public static void Serialize(List<TTSVoice> voices, string xmlPath)
        {
            List<TTSVoiceXMLProxy> voicesForXml = new List<TTSVoiceXMLProxy>();
            foreach (TTSVoice voice in voices)
            {
                voicesForXml.Add(new TTSVoiceXMLProxy(
                    voice.Language, 
                    voice.Name, 
                    voice.Description, 
                    voice.PlaybackSpeed));
            }

            GenericXmlStreamer.RunSerialization(voicesForXml, xmlPath);
        }

        /// <summary>
        /// Serialize the Voices to a XML file.
        /// </summary>
        /// <param name="voices">
        /// The voices to serialize.
        /// </param>
        /// <returns>The byte array</returns>
        public static byte[] SerializeInByteArray(List<TTSVoice> voices)
        {
            List<TTSVoiceXMLProxy> voicesForXml = new List<TTSVoiceXMLProxy>();
            foreach (TTSVoice voice in voices)
            {
                voicesForXml.Add(new TTSVoiceXMLProxy(
                    voice.Language,
                    voice.Name,
                    voice.Description,
                    voice.PlaybackSpeed));
            }

            return GenericXmlStreamer.RunSerializationToBytes(voicesForXml);
        }

        /// <summary>
        /// Convert the xml to a list of <see cref="TTSVoiceXMLProxy"/> objects.
        /// </summary>
        /// <param name="xml">
        /// The xml to covert.
        /// </param>
        /// <returns>
        /// A list of <see cref="TTSVoiceXMLProxy"/> objects.
        /// </returns>
        public static List<TTSVoiceXMLProxy> FromXml(string xml)
        {
            return GenericXmlStreamer.DeserializeXml<List<TTSVoiceXMLProxy>>(xml);
        }

        /// <summary>
        /// Find a voice.
        /// </summary>
        /// <param name="voices">
        /// The voices.
        /// </param>
        /// <param name="voiceName">
        /// The voice name.
        /// </param>
        /// <param name="voiceLanguage">
        /// The voice language.
        /// </param>
        /// <returns>
        /// The voice.
        /// </returns>
        public static TTSVoice FindVoice(List<TTSVoice> voices, string voiceName, string voiceLanguage)
        {
            TTSVoice foundVoice = null;

            foreach (TTSVoice voice in voices)
            {
                if (voice.Name.Equals(voiceName, System.StringComparison.OrdinalIgnoreCase)
                    && voice.Language.Equals(voiceLanguage, System.StringComparison.OrdinalIgnoreCase))
                {
                    foundVoice = voice;
                    break;
                }
            }

            return foundVoice;
        }
    }
}
