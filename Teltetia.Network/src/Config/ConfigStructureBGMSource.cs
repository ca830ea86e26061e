/*
 * Holds a source entry made of a 16-bit bundle number, a one-byte channel and a display name, and
 * converts it to and from a 34-byte big-endian block. ConvertBlockToBytes and LoadBytesToBlock
 * walk the same field order with a running offset, so they must change together with
 * GetByteLength.
 */
using System;
using System.Text;
using Teltetia.BinaryUtils;

namespace Teltetia.Network.Config
{

    public class ConfigStructureBGMSource : ConfigStructure
    {
        protected const int StaticSize = 3;

        private ushort _bundle;

        private byte _bundleChannel;

        private string _displayName;

        public ConfigStructureBGMSource(ushort bundle, byte bundleChannel, string displayName)
        {
            Bundle = bundle;
            BundleChannel = bundleChannel;
            DisplayName = displayName;
        }

        public ConfigStructureBGMSource(byte[] bytes, int offsetToBlock)
            : base(bytes, offsetToBlock)
        {

        }
        public string DisplayName
        {
            get { return _displayName; }
            private set { _displayName = value; }
        }

        public ushort Bundle
        {
            get { return _bundle; }
            private set { _bundle = value; }
        }

        public byte BundleChannel
        {
            get { return _bundleChannel; }
            private set { _bundleChannel = value; }
        }

        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int bytesUsed = 0;
            // Bundle goes first as two big-endian bytes; the helper's return value moves the
            // offset past them.
            bytesUsed += BigEndian.InsertBytes(Bundle, bytes, offsetToBlock + bytesUsed);
            bytes[offsetToBlock + bytesUsed] = Convert.ToByte(BundleChannel);
            bytesUsed++;
            // Only the first min(length, 31) characters are written, so a 40-character name keeps
            // 31, and the rest of the field keeps whatever the buffer held. A null DisplayName
            // throws at .Length, and non-ASCII characters become '?'.
            Encoding.ASCII.GetBytes(DisplayName, 0, Math.Min(DisplayName.Length, 31), bytes, offsetToBlock + bytesUsed);
            bytesUsed += 31;
            return bytesUsed;
        }

        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int bytesUsed = 0;
            this.Bundle = BigEndian.ExtractUInt16(bytes, offsetToBlock + bytesUsed);
            bytesUsed += 2;
            this.BundleChannel = bytes[offsetToBlock + bytesUsed];
            bytesUsed++;
            // Reads the whole 31-byte field and trims NUL characters from both ends, so a short
            // name written into a zeroed buffer comes back unchanged.
            this.DisplayName = Encoding.ASCII.GetString(bytes, offsetToBlock + bytesUsed, 31).Trim(Convert.ToChar(0x00));
            bytesUsed += 31;
            return bytesUsed;
        }

        public override int GetByteLength()
        {
            // 2 bundle bytes + 1 channel byte + 31 name bytes = 34, the amount both conversion
            // methods advance.
            return 34;
        }
    }
}
