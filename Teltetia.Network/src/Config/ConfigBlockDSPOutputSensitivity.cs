using System;
using System.Text;
using Teltetia.BinaryUtils;
using Teltetia.Devices;

namespace Teltetia.Network.Config
{
    /// <summary>
    /// Block that is used to change the output sensitivity of an amplifier to allow for
    /// 70V or 100V output.
    /// </summary>
    public class ConfigBlockDSPOutputSensitivity : ConfigBlockLiveControl
    {
        /// <summary>
        /// The payload is one byte for the sensitivity enum, so the padding below adds a byte when
        /// the base length is even.
        /// </summary>
        private const int StaticSize = 1;

        private OutputSensitivityType _outSens;

        /// <summary>
        /// Constructor that will initialize the block from the byte array.
        /// </summary>
        public ConfigBlockDSPOutputSensitivity(byte[] bytes, int offsetToBlock)
            : base(bytes, offsetToBlock)
        { }

        /// <summary>
        /// Primary constructor which will initialize all fields of the Block.
        /// </summary>
        public ConfigBlockDSPOutputSensitivity(OutputSensitivityType sens, DeviceType deviceType, byte id, byte channel,
                                      bool generatedByReleaseBuild)
            : base(ConfigBlockTypes.BLOCK_OUTPUT_SENSITIVITY,
            ConfigBlockBase.CreateSpecificIdForDeviceChannel(deviceType,
                id, channel), generatedByReleaseBuild)
        {
            // Sensitivity is set before ComputeCRC so the checksum covers it.
            Sensitivity = sens;
            ComputeCRC();
        }

        /// <summary>
        /// Construtor that substitutes the DeviceType and ID with a DeviceTypeId reference
        /// </summary>
        public ConfigBlockDSPOutputSensitivity(DeviceTypeId device, int channel, bool generatedByReleaseBuild)
            : this(OutputSensitivityType.Plus4, device.DeviceType, device.DeviceId, Convert.ToByte(channel), generatedByReleaseBuild)
        { }

        /// <summary>
        /// Indicates whether the output of the amplifier is set to 70 or 100V.
        /// </summary>
        public OutputSensitivityType Sensitivity
        {
            get { return _outSens; }
            private set { _outSens = value; }
        }

        /// <summary>
        /// Called to store the member data to a linear byte array.
        /// </summary>
        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int written = 0;
            written += base.ConvertBlockToBytes(bytes, offsetToBlock + written);
            // The enum is cast to a byte on the wire, and this must match the single-byte read in
            // LoadBytesToBlock.
            written += BigEndian.InsertBytes((byte)Sensitivity, bytes, offsetToBlock + written);
            return written;
        }

        [Obsolete("This method should only be called from ConfigBlockBase")]
        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int read = 0;
            read += base.LoadBytesToBlock(bytes, offsetToBlock + read);
            // The byte is cast straight to the enum, so an undefined byte value gives an unnamed
            // enum value rather than an error.
            Sensitivity = (OutputSensitivityType)BigEndian.ExtractByte(bytes, offsetToBlock + read);
            read++;
            return read;
        }

        /// <summary>
        /// Gets the size of this block in bytes
        /// </summary>
        public override int GetByteLength()
        {
            int len = StaticSize + base.GetByteLength();
            // The length is padded up to an even byte count; for example, 1 plus an even base
            // length gives an odd total, which is rounded up by one.
            return (len + (len % 2));
        }

        /// <summary>
        /// Indicates whether the contents of the ConfigBlockLiveControl are the same as this block.
        /// </summary>
        public override bool ContainsTheSameLiveContents(ConfigBlockLiveControl liveControlBlock)
        {
            ConfigBlockDSPOutputSensitivity block = liveControlBlock as ConfigBlockDSPOutputSensitivity;
            if (block != null)
                return Sensitivity == block.Sensitivity;
            else
                return false;
        }

        /// <summary>
        /// Display all data members
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder("Config Block Description : \r\n");
            builder.Append(base.ToString());
            builder.Append("\t Sensitivity: " + Sensitivity + "\r\n");
            return builder.ToString();
        }
    }
}
