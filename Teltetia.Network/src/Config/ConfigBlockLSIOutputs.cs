/*
 * Holds seven single-byte output settings for a device of the LSI type, stored after the base
 * header. The building constructor fixes the device type to LSI, assigns the seven outputs through
 * private setters, and then computes the CRC. After construction, the values can change only
 * through LoadBytesToBlock. Writing and reading each start with the base header and then advance
 * one byte per output, so their byte orders must stay identical. GetByteLength reports the length
 * used for layout, and it is computed separately from the counts that those two methods return.
 */
using System.Text;
using Teltetia.BinaryUtils;
using Teltetia.Devices;

namespace Teltetia.Network.Config
{
    /// <summary>
    /// Seven output bytes follow the base header.
    /// </summary>
    public class ConfigBlockLSIOutputs : ConfigBlockBase
    {
        /// <summary>
        /// There are seven output bytes but 8 is used here. With the even padding, the block length
        /// can exceed what is written.
        /// </summary>
        private const int StaticSize = 8;

        /// <summary>
        /// These are the backing fields for outputs 1 to 7, and each maps to one payload byte in
        /// that order.
        /// </summary>
        private byte _output1;
        private byte _output2;
        private byte _output3;
        private byte _output4;
        private byte _output5;
        private byte _output6;
        private byte _output7;

        /// <summary>
        /// Passes the buffer and block offset to the base constructor, and LoadBytesToBlock is what
        /// fills the outputs from the buffer.
        /// </summary>
        public ConfigBlockLSIOutputs(byte[] bytes, int offsetToBlock) : base(bytes, offsetToBlock)
        {
        }

        /// <summary>
        /// The device type is always LSI here, so only the id varies between blocks of this kind.
        /// </summary>
        public ConfigBlockLSIOutputs(byte id, byte output1, byte output2, byte output3, byte output4, byte output5, byte output6, byte output7, bool generatedByReleaseBuild)
            : base(ConfigBlockTypes.BLOCK_LSI_OUTPUTS, CreateSpecificIdForDevice(DeviceType.LSI, id), generatedByReleaseBuild)
        {
            {
                Output1 = output1;
                Output2 = output2;
                Output3 = output3;
                Output4 = output4;
                Output5 = output5;
                Output6 = output6;
                Output7 = output7;

                // Called only after all seven outputs are set, so the checksum covers every one of
                // them. The private setters mean that callers cannot change an output afterwards
                // without the CRC going stale.
                ComputeCRC();
            }
        }

        /// <summary>
        /// Callers can only read this value; the private setter is used only by the constructor and
        /// LoadBytesToBlock.
        /// </summary>
        public byte Output1
        {
            get { return _output1; }
            private set { _output1 = value; }
        }

        public byte Output2
        {
            get { return _output2; }
            private set { _output2 = value; }
        }

        public byte Output3
        {
            get { return _output3; }
            private set { _output3 = value; }
        }

        public byte Output4
        {
            get { return _output4; }
            private set { _output4 = value; }
        }

        public byte Output5
        {
            get { return _output5; }
            private set { _output5 = value; }
        }

        public byte Output6
        {
            get { return _output6; }
            private set { _output6 = value; }
        }

        public byte Output7
        {
            get { return _output7; }
            private set { _output7 = value; }
        }

        #region - Access -

        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int offset = 0;
            // Outputs are written in order 1 to 7, one byte each. LoadBytesToBlock reads them in
            // the same order.
            offset += base.ConvertBlockToBytes(bytes, offsetToBlock);

            // Each insert returns 1, so after Output7 the cursor sits at the header length plus 7.
            offset += BigEndian.InsertBytes(Output1, bytes, offsetToBlock + offset);
            offset += BigEndian.InsertBytes(Output2, bytes, offsetToBlock + offset);
            offset += BigEndian.InsertBytes(Output3, bytes, offsetToBlock + offset);
            offset += BigEndian.InsertBytes(Output4, bytes, offsetToBlock + offset);
            offset += BigEndian.InsertBytes(Output5, bytes, offsetToBlock + offset);
            offset += BigEndian.InsertBytes(Output6, bytes, offsetToBlock + offset);
            offset += BigEndian.InsertBytes(Output7, bytes, offsetToBlock + offset);

            return offset;
        }

        /// <summary>
        /// Returns the bytes consumed, which is the base header length plus 7.
        /// </summary>
        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int offset = 0;
            offset += base.LoadBytesToBlock(bytes, offsetToBlock);

            // Raw bytes are read without a bounds check, so a short buffer throws
            // IndexOutOfRangeException.
            Output1 = bytes[offsetToBlock + offset];
            // Each output occupies exactly one byte, so the cursor steps by 1 to reach the next
            // one.
            offset += 1;
            Output2 = bytes[offsetToBlock + offset];
            offset += 1;
            Output3 = bytes[offsetToBlock + offset];
            offset += 1;
            Output4 = bytes[offsetToBlock + offset];
            offset += 1;
            Output5 = bytes[offsetToBlock + offset];
            offset += 1;
            Output6 = bytes[offsetToBlock + offset];
            offset += 1;
            Output7 = bytes[offsetToBlock + offset];
            offset += 1;

            return offset;
        }

        public override int GetByteLength()
        {
            // StaticSize and the base length are added, and an odd total is rounded up by one. For
            // example, a base length of 11 gives 19, which is padded to 20.
            int size = StaticSize + base.GetByteLength();
            // For example, a base length of 10 gives 18, already even.
            return size + (size % 2);
        }

        #endregion

        #region - ToString -

        public override string ToString()
        {
            StringBuilder serializer = new StringBuilder("Config Block LSI Outputs : \r\n");
            serializer.Append(base.ToString());
            // The outputs are listed one per line in numeric order, after the base block's text.
            serializer.Append("\t Output 1   : " + Output1.ToString() + "\r\n");
            serializer.Append("\t Output 2   : " + Output2.ToString() + "\r\n");
            serializer.Append("\t Output 3   : " + Output3.ToString() + "\r\n");
            serializer.Append("\t Output 4   : " + Output4.ToString() + "\r\n");
            serializer.Append("\t Output 5   : " + Output5.ToString() + "\r\n");
            serializer.Append("\t Output 6   : " + Output6.ToString() + "\r\n");
            serializer.Append("\t Output 7   : " + Output7.ToString() + "\r\n");
            return serializer.ToString();
        }

        #endregion
    }
}
