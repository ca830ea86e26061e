/*
 * One step of a TTS sequence: either text or an audio file, with its position and its text-editing
 * limits. An element can be built from an XML proxy, copied from another element, or compared
 * field by field with IsEqual.
 */
using System;
using Teltetia.Core.Xml;
using Teltetia.Devices;

namespace Teltetia.Core
{
    [Serializable]
    public class TTSElement : UniverseEntity
    {
        private TTSSequence sequence;
        private int order;
        private AudioFile audioFile;
        private string text;
        private bool isAudioFile;
        private bool textReadOnly;
        private bool isList;
        private TextInputMode textInputMode;

        public int Order
        {
            get { return order; }
            set { order = value; }
        }

        public String Text
        {
            get { return text; }
            set { text = value; }
        }

        public AudioFile AudioFile
        {
            get { return audioFile; }
            set { audioFile = value; }
        }

        public TTSSequence Sequence
        {
            get { return sequence; }
            set { sequence = value; }
        }

        public Boolean IsAudioFile
        {
            get { return isAudioFile; }
            set { isAudioFile = value; }
        }

        public Boolean IsTextReadOnly
        {
            get { return textReadOnly; }
            set { textReadOnly = value; }
        }

        public Boolean IsList
        {
            get { return isList; }
            set { isList = value; }
        }

        /// <summary>
        /// Starts at the 250-character ceiling that MaximumMaxTextLength returns, but the setter
        /// accepts any int, including values above it.
        /// </summary>
        private int maxTextLength = MaximumMaxTextLength;
        public int MaxTextLength
        {
            get { return maxTextLength; }
            set { maxTextLength = value; }
        }

        public static int MaximumMaxTextLength
        {
            get { return 250; }
        }

        public TextInputMode TextInputMode
        {
            get { return textInputMode; }
            set { textInputMode = value; }
        }

        public TTSElement()
            : base()
        {
        }


        /// <summary>
        /// Name is taken from the proxy's text, AudioFile is left null, and TextInputMode is cast
        /// from the proxy's value. The last step replaces each "\n" with Environment.NewLine, so on
        /// Windows "a\nb" becomes "a\r\nb". A null proxy Text throws at that step.
        /// </summary>
        public TTSElement(TTSSequence sequence, TTSElementXMLProxy proxy)
        {
            isAudioFile = proxy.IsAudioFile;
            Name = proxy.Text;
            order = proxy.Order;
            this.sequence = sequence;
            text = proxy.Text;
            textReadOnly = proxy.IsTextReadOnly;
            isList = proxy.IsList;
            textInputMode = (TextInputMode)proxy.TextInputMode;
            maxTextLength = proxy.MaxTextLength;
            text = text.Replace("\n", System.Environment.NewLine);
        }

        /// <summary>
        /// Shallow copy of the element's own fields: the new element points at the same sequence
        /// and audio file objects as the source.
        /// </summary>
        public TTSElement(TTSElement other)
        {
            sequence = other.sequence;
            order = other.order;
            audioFile = other.audioFile;
            text = other.text;
            isAudioFile = other.isAudioFile;
            textReadOnly = other.textReadOnly;
            isList = other.isList;
            maxTextLength = other.maxTextLength; ;
            textInputMode = other.textInputMode;
        }

        /// <summary>
        /// Compares every field the copy constructor copies except Sequence, so elements in
        /// different sequences can still be equal. A null other throws.
        /// </summary>
        public bool IsEqual(TTSElement other)
        {
            if (Order != other.Order)
            {
                return false;
            }

            // Audio files are compared by Filename only when both sides have one; if either is
            // null this check passes and the later fields decide.
            if (AudioFile != null && other.AudioFile != null && AudioFile.Filename != other.AudioFile.Filename)
            {
                return false;
            }

            if (Text != other.Text)
            {
                return false;
            }

            if (IsAudioFile != other.IsAudioFile)
            {
                return false;
            }

            if (IsTextReadOnly != other.IsTextReadOnly)
            {
                return false;
            }

            if (IsList != other.IsList)
            {
                return false;
            }

            if (MaxTextLength != other.MaxTextLength)
            {
                return false;
            }

            if (TextInputMode != other.TextInputMode)
            {
                return false;
            }

            return true;
        }
    }
}
