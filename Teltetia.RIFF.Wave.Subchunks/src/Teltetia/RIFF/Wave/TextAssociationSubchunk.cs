using System.Text;

namespace Teltetia.RIFF.Wave
{
    /// <summary>
    /// The "txta" sub-chunk, holding the text associated with a Wave file (UTF-8).
    /// </summary>
    public class TextAssociationSubchunk : Subchunk
    {
        /// <summary>
        /// The sub-chunk ID for the TextAssociation subchunk.
        /// </summary>
        public const string SubchunkIdString = "txta";

        private string _text;

        public TextAssociationSubchunk(string text)
            : base(SubchunkIdString, 0, 0)
        {
            Text = text;
        }

        public TextAssociationSubchunk(byte[] bytes, int offset)
            : base(bytes, offset)
        {
            _text = Encoding.UTF8.GetString(bytes, offset + HeaderLengthInBytes, (int)SubchunkSize);
        }

        /// <summary>
        /// The associated text; setting it changes the sub-chunk size.
        /// </summary>
        public string Text
        {
            get { return _text; }
            set
            {
                _text = value ?? string.Empty;
                SubchunkSize = (uint)Encoding.UTF8.GetByteCount(_text);
            }
        }

        public override int ConvertToBytes(byte[] bytes, int offset)
        {
            int numBytesAdded = base.ConvertToBytes(bytes, offset);
            Encoding.UTF8.GetBytes(_text, 0, _text.Length, bytes, offset + numBytesAdded);
            // The pad byte keeps the next sub-chunk on an even position.
            numBytesAdded += (int)(SubchunkSize + (SubchunkSize % 2));
            return numBytesAdded;
        }
    }
}
