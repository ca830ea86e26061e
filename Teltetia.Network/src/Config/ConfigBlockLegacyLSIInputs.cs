/*
 * Writes and reads a block that holds eight single-byte input values after the common block
 * header. The value constructor fills the eight inputs and then computes the CRC; the byte-array
 * constructor hands the buffer to the base class. ConvertBlockToBytes and LoadBytesToBlock both
 * walk the header first and then Input1 through Input8 in the same order, so a change to one of
 * them must be mirrored in the other. GetByteLength reports the padded size, while the two walkers
 * return the unpadded count.
 */
using System;
using System.Linq;
using System.Text;

using Teltetia.Devices;
using Teltetia.BinaryUtils;

namespace Teltetia.Network.Config
{
    /// <summary>
    /// Block made of the base header followed by eight one-byte input values, padded to an even
    /// length.
    /// </summary>
    public class ConfigBlockLegacyLSIInputs : ConfigBlockBase
    {
        /// <summary>
        /// Backing fields for the eight inputs. The setters are private, so from outside the class
        /// these values are set only by the value constructor or by LoadBytesToBlock.
        /// </summary>
        private byte _input1;
        private byte _input2;
        private byte _input3;
        private byte _input4;
        private byte _input5;
        private byte _input6;
        private byte _input7;
        private byte _input8;

        #region Private Constants and Statics
            /// <summary>
            /// 8 bytes, one for each input.
            /// </summary>
            private const Int32 StaticSize =    sizeof(Byte) + 
                                                sizeof(Byte) + 
                                                sizeof(Byte) + 
                                                sizeof(Byte) + 
                                                sizeof(Byte) + 
                                                sizeof(Byte) + 
                                                sizeof(Byte) + 
                                                sizeof(Byte);
        #endregion

        #region Public Constructors
        /// <summary>
        /// Only forwards the buffer and offset to the base constructor. This class does no reading
        /// of its own here.
        /// </summary>
        public ConfigBlockLegacyLSIInputs(Byte[] bytes, Int32 offsetToBlock)
            : base(bytes, offsetToBlock)
        {
        }

        /// <summary>
        /// The block id comes from the device type LSI and the given id. The CRC is computed only
        /// after all eight inputs are set.
        /// </summary>
        public ConfigBlockLegacyLSIInputs(byte id, byte input1, byte input2, byte input3, byte input4, byte input5, byte input6, byte input7, byte input8, bool generatedByReleaseBuild)
            : base(ConfigBlockTypes.BLOCK_DEPRECATED_LSI_INPUTS, ConfigBlockBase.CreateSpecificIdForDevice(DeviceType.LSI, id), generatedByReleaseBuild)
        {
            // Each value goes through its private setter. Input1 through Input8 map one-to-one to
            // the eight body bytes, in this order.
            this.Input1 = input1;
            this.Input2 = input2;
            this.Input3 = input3;
            this.Input4 = input4;
            this.Input5 = input5;
            this.Input6 = input6;
            this.Input7 = input7;
            this.Input8 = input8;

            this.ComputeCRC();
        }
        #endregion

        public byte Input1
        {
            get { return _input1; }
            private set { _input1 = value; }
        }
        public byte Input2
        {
            get { return _input2; }
            private set { _input2 = value; }
        }
        public byte Input3
        {
            get { return _input3; }
            private set { _input3 = value; }
        }
        public byte Input4
        {
            get { return _input4; }
            private set { _input4 = value; }
        }
        public byte Input5
        {
            get { return _input5; }
            private set { _input5 = value; }
        }
        public byte Input6
        {
            get { return _input6; }
            private set { _input6 = value; }
        }
        public byte Input7
        {
            get { return _input7; }
            private set { _input7 = value; }
        }
        public byte Input8
        {
            get { return _input8; }
            private set { _input8 = value; }
        }

        #region Public Methods
        /// <summary>
        /// Returns the header length plus 8, without the padding byte that GetByteLength may add.
        /// </summary>
        public override Int32 ConvertBlockToBytes(Byte[] bytes, Int32 offsetToBlock)
        {
            Int32 offset = 0;

            // The base call writes the header and returns its size. Every later write is placed at
            // offsetToBlock plus this running total.
            offset += base.ConvertBlockToBytes(bytes, offsetToBlock);
            // Each input is a single byte, so big-endian order changes nothing here. What matters
            // is that the write order matches the read order in LoadBytesToBlock.
            offset += BigEndian.InsertBytes(this.Input1, bytes, offsetToBlock + offset);
            offset += BigEndian.InsertBytes(this.Input2, bytes, offsetToBlock + offset);
            offset += BigEndian.InsertBytes(this.Input3, bytes, offsetToBlock + offset);
            offset += BigEndian.InsertBytes(this.Input4, bytes, offsetToBlock + offset);
            offset += BigEndian.InsertBytes(this.Input5, bytes, offsetToBlock + offset);
            offset += BigEndian.InsertBytes(this.Input6, bytes, offsetToBlock + offset);
            offset += BigEndian.InsertBytes(this.Input7, bytes, offsetToBlock + offset);
            offset += BigEndian.InsertBytes(this.Input8, bytes, offsetToBlock + offset);

            // For example, a 10-byte header gives a return value of 18.
            return offset;
        }

        internal override Int32 LoadBytesToBlock(Byte[] bytes, Int32 offsetToBlock)
        {
            Int32 offset = 0;

            // The header is read first. Its returned length positions the first input byte, so a
            // wrong header length would shift all eight inputs.
            offset += base.LoadBytesToBlock(bytes, offsetToBlock);
            // Raw indexing here throws IndexOutOfRangeException if the buffer is too short.
            this.Input1 = bytes[offsetToBlock + offset]; offset++;
            this.Input2 = bytes[offsetToBlock + offset]; offset++;
            this.Input3 = bytes[offsetToBlock + offset]; offset++;
            this.Input4 = bytes[offsetToBlock + offset]; offset++;
            this.Input5 = bytes[offsetToBlock + offset]; offset++;
            this.Input6 = bytes[offsetToBlock + offset]; offset++;
            this.Input7 = bytes[offsetToBlock + offset]; offset++;
            this.Input8 = bytes[offsetToBlock + offset]; offset++;

            // Returns the header length plus 8, the same unpadded count that ConvertBlockToBytes
            // returns for the same header.
            return offset;
        }

		 /// <summary>
		 /// Adds one padding byte when the header length plus 8 is odd.
		 /// </summary>
		 public override Int32 GetByteLength()
        {
            // For example, a 10-byte header gives 18, which is even and stays 18. An 11-byte
            // header gives 19, which becomes 20.
            int bytes = StaticSize + base.GetByteLength();

            // Since the length is never negative, bytes % 2 is either 0 or 1, so at most one byte
            // of padding is added.
            return bytes + (bytes % 2);
        }

        /// <summary>
        /// Uses fixed "\r\n" line breaks and does not add one after the base header text.
        /// </summary>
        public override String ToString()
        {
            System.Text.StringBuilder builder = new StringBuilder("LSI Inputs: \r\n");

            // The base text is placed between the title line and the eight input lines, each of
            // which ends in "\r\n".
            builder.Append(base.ToString());
            builder.Append("\t Input 1             : " + this.Input1.ToString() + "\r\n");
            builder.Append("\t Input 2             : " + this.Input2.ToString() + "\r\n");
            builder.Append("\t Input 3             : " + this.Input3.ToString() + "\r\n");
            builder.Append("\t Input 4             : " + this.Input4.ToString() + "\r\n");
            builder.Append("\t Input 5             : " + this.Input5.ToString() + "\r\n");
            builder.Append("\t Input 6             : " + this.Input6.ToString() + "\r\n");
            builder.Append("\t Input 7             : " + this.Input7.ToString() + "\r\n");
            builder.Append("\t Input 8             : " + this.Input8.ToString() + "\r\n");

            return builder.ToString();
        }
        #endregion
    }
}
