/*
 * Represents the configuration block of a VI6 device: six input channel types, one byte each,
 * followed by four CobraNet transmitter structures. ConvertBlockToBytes writes the base fields,
 * the six type bytes and then each transmitter in turn, and LoadBytesToBlock reads them back in
 * the same order, rebuilding each transmitter from the bytes. The transmitters have variable
 * length, so every offset after them depends on their own GetByteLength, and the total length is
 * rounded up to an even count.
 */
using System;
using System.Text;
using Teltetia.BinaryUtils;
using Teltetia.Devices;

namespace Teltetia.Network.Config
{
    public class ConfigBlockVI6 : ConfigBlockBase
    {
        /// <summary>
        /// Covers only the six channel type bytes; the transmitters' sizes are added separately in
        /// GetByteLength.
        /// </summary>
        private const int StaticSize = 6 * sizeof(byte);

        private InputChannelType ch1Type;
        private InputChannelType ch2Type;
        private InputChannelType ch3Type;
        private InputChannelType ch4Type;
        private InputChannelType ch5Type;
        private InputChannelType ch6Type;
        /// <summary>
        /// The transmitter fields are set only in the constructor and in LoadBytesToBlock; the
        /// public properties give read access without setters.
        /// </summary>
        private ConfigStructureCobraNetTransmitter transmitter1;
        private ConfigStructureCobraNetTransmitter transmitter2;
        private ConfigStructureCobraNetTransmitter transmitter3;
        private ConfigStructureCobraNetTransmitter transmitter4;

        public ConfigBlockVI6(byte[] bytes, int offsetToBlock)
            : base(bytes, offsetToBlock)
        {
        }

        /// <summary>
        /// The specific id is built from the device type and id without a channel, unlike the
        /// per-channel DSP blocks.
        /// </summary>
        public ConfigBlockVI6(DeviceType deviceType, byte id, InputChannelType ch1Type, InputChannelType ch2Type, InputChannelType ch3Type, InputChannelType ch4Type, InputChannelType ch5Type, InputChannelType ch6Type, ConfigStructureCobraNetTransmitter transmitter1, ConfigStructureCobraNetTransmitter transmitter2, ConfigStructureCobraNetTransmitter transmitter3, ConfigStructureCobraNetTransmitter transmitter4, Boolean generatedByReleaseBuild)
            : base(ConfigBlockTypes.BLOCK_VI6, ConfigBlockBase.CreateSpecificIdForDevice(deviceType, id), generatedByReleaseBuild)
        {
            this.CH1Type = ch1Type;
            this.CH2Type = ch2Type;
            this.CH3Type = ch3Type;
            this.CH4Type = ch4Type;
            this.CH5Type = ch5Type;
            this.CH6Type = ch6Type;
            // Transmitters are stored by reference, so the block shares them with the caller. None
            // of them may be null, since serializing, measuring and printing the block each call
            // into every one.
            this.transmitter1 = transmitter1;
            this.transmitter2 = transmitter2;
            this.transmitter3 = transmitter3;
            this.transmitter4 = transmitter4;

            // ComputeCRC runs last so it works from the fully assigned fields.
            this.ComputeCRC();
        }

        public InputChannelType CH1Type
        {
            get { return ch1Type; }
            private set { ch1Type = value; }
        }

        public InputChannelType CH2Type
        {
            get { return ch2Type; }
            private set { ch2Type = value; }
        }

        public InputChannelType CH3Type
        {
            get { return ch3Type; }
            private set { ch3Type = value; }
        }

        public InputChannelType CH4Type
        {
            get { return ch4Type; }
            private set { ch4Type = value; }
        }

        public InputChannelType CH5Type
        {
            get { return ch5Type; }
            private set { ch5Type = value; }
        }

        public InputChannelType CH6Type
        {
            get { return ch6Type; }
            private set { ch6Type = value; }
        }

        public ConfigStructureCobraNetTransmitter Transmitter1
        {
            get { return transmitter1; }
        }

        public ConfigStructureCobraNetTransmitter Transmitter2
        {
            get { return transmitter2; }
        }

        public ConfigStructureCobraNetTransmitter Transmitter3
        {
            get { return transmitter3; }
        }

        public ConfigStructureCobraNetTransmitter Transmitter4
        {
            get { return transmitter4; }
        }

        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int offsetFromBlock = 0;
            offsetFromBlock += base.ConvertBlockToBytes(bytes, offsetToBlock);

            // Convert.ToByte on each enum value writes its underlying number as one byte and
            // throws OverflowException if that number doesn't fit in 0…255.
            offsetFromBlock += BigEndian.InsertBytes(Convert.ToByte(this.CH1Type), bytes, offsetToBlock + offsetFromBlock);
            offsetFromBlock += BigEndian.InsertBytes(Convert.ToByte(this.CH2Type), bytes, offsetToBlock + offsetFromBlock);
            offsetFromBlock += BigEndian.InsertBytes(Convert.ToByte(this.CH3Type), bytes, offsetToBlock + offsetFromBlock);
            offsetFromBlock += BigEndian.InsertBytes(Convert.ToByte(this.CH4Type), bytes, offsetToBlock + offsetFromBlock);
            offsetFromBlock += BigEndian.InsertBytes(Convert.ToByte(this.CH5Type), bytes, offsetToBlock + offsetFromBlock);
            offsetFromBlock += BigEndian.InsertBytes(Convert.ToByte(this.CH6Type), bytes, offsetToBlock + offsetFromBlock);

            // Each transmitter writes itself at the running offset and returns its length, which
            // moves the offset on for the next one.
            offsetFromBlock += this.transmitter1.ConvertBlockToBytes(bytes, offsetToBlock + offsetFromBlock);
            offsetFromBlock += this.transmitter2.ConvertBlockToBytes(bytes, offsetToBlock + offsetFromBlock);
            offsetFromBlock += this.transmitter3.ConvertBlockToBytes(bytes, offsetToBlock + offsetFromBlock);
            offsetFromBlock += this.transmitter4.ConvertBlockToBytes(bytes, offsetToBlock + offsetFromBlock);

            return offsetFromBlock;
        }

        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int offsetFromBlock = 0;

            offsetFromBlock += base.LoadBytesToBlock(bytes, offsetToBlock);

            // The byte is cast straight to InputChannelType; a C# cast doesn't check that the
            // value names a defined member, so unknown codes are kept as plain numbers.
            this.CH1Type = (InputChannelType)BigEndian.ExtractByte(bytes, offsetToBlock + offsetFromBlock);
            offsetFromBlock += 1;
            this.CH2Type = (InputChannelType)BigEndian.ExtractByte(bytes, offsetToBlock + offsetFromBlock);
            offsetFromBlock += 1;
            this.CH3Type = (InputChannelType)BigEndian.ExtractByte(bytes, offsetToBlock + offsetFromBlock);
            offsetFromBlock += 1;
            this.CH4Type = (InputChannelType)BigEndian.ExtractByte(bytes, offsetToBlock + offsetFromBlock);
            offsetFromBlock += 1;
            this.CH5Type = (InputChannelType)BigEndian.ExtractByte(bytes, offsetToBlock + offsetFromBlock);
            offsetFromBlock += 1;
            this.CH6Type = (InputChannelType)BigEndian.ExtractByte(bytes, offsetToBlock + offsetFromBlock);
            offsetFromBlock += 1;

            // A new transmitter is parsed from the bytes at the current offset, and its
            // GetByteLength then tells how far to move before parsing the next one; this order
            // must match ConvertBlockToBytes.
            this.transmitter1 = new ConfigStructureCobraNetTransmitter(bytes, offsetToBlock + offsetFromBlock);
            offsetFromBlock += this.transmitter1.GetByteLength();
            this.transmitter2 = new ConfigStructureCobraNetTransmitter(bytes, offsetToBlock + offsetFromBlock);
            offsetFromBlock += this.transmitter2.GetByteLength();
            this.transmitter3 = new ConfigStructureCobraNetTransmitter(bytes, offsetToBlock + offsetFromBlock);
            offsetFromBlock += this.transmitter3.GetByteLength();
            this.transmitter4 = new ConfigStructureCobraNetTransmitter(bytes, offsetToBlock + offsetFromBlock);
            offsetFromBlock += this.transmitter4.GetByteLength();

            return offsetFromBlock;
        }

        public override int GetByteLength()
        {
            // Six type bytes plus the base and four transmitter lengths: if those come to 41, the
            // total of 47 is padded to 48.
            int byteLength = StaticSize + base.GetByteLength() + this.Transmitter1.GetByteLength() + this.Transmitter2.GetByteLength() + this.Transmitter3.GetByteLength() + this.Transmitter4.GetByteLength();
            byteLength += byteLength % 2;
            return byteLength;
        }

        public override string ToString()
        {
            StringBuilder configString = new StringBuilder("Config Block VI6 : \r\n");

            configString.Append(base.ToString());

            // Channel types print by enum name, or as a number for values with no named member.
            configString.Append("\t CH1 Type: " + this.CH1Type.ToString() + "\r\n");
            configString.Append("\t CH2 Type: " + this.CH2Type.ToString() + "\r\n");
            configString.Append("\t CH3 Type: " + this.CH3Type.ToString() + "\r\n");
            configString.Append("\t CH4 Type: " + this.CH4Type.ToString() + "\r\n");
            configString.Append("\t CH5 Type: " + this.CH5Type.ToString() + "\r\n");
            configString.Append("\t CH6 Type: " + this.CH6Type.ToString() + "\r\n");

            // Transmitter text comes from ConfigStructureCobraNetTransmitter.ToString, one
            // labelled line per transmitter.
            configString.Append("\t TX1: " + this.transmitter1.ToString() + "\r\n");
            configString.Append("\t TX2: " + this.transmitter2.ToString() + "\r\n");
            configString.Append("\t TX3: " + this.transmitter3.ToString() + "\r\n");
            configString.Append("\t TX4: " + this.transmitter4.ToString() + "\r\n");

            return configString.ToString();
        }
    }
}
