using System;
using System.Text;
using Teltetia.BinaryUtils;
using Teltetia.Devices;

namespace Teltetia.Network.Config
{
    /// <summary>
    /// Configuration block for controlling an ELD chirp calibration.
    /// </summary>
    public class ConfigBlockPLDChirp : ConfigBlockLiveControl
    {
        /// <summary>
        /// Payload after the base block: a 4-byte float centre frequency and a 4-byte uint sequence
        /// number.
        /// </summary>
        private const int StaticSize = 8;   // in bytes

        private float centreFrequency;
        private uint sequenceNumber;

        #region Construct

        public ConfigBlockPLDChirp(DeviceType deviceType, byte deviceId, byte channel, float centreFrequency, uint sequenceNumber, Boolean generatedByReleaseBuild)
            : base(ConfigBlockTypes.BLOCK_PLD_CHIRP, ConfigBlockBase.CreateSpecificIdForDeviceChannel(deviceType, deviceId, channel), generatedByReleaseBuild)
        {
            // The requested frequency is replaced by the value ELDDefaultAndLimits.GetBinFrequency
            // returns for the device type, so CentreFrequency may differ from the argument.
            this.centreFrequency = (float)ELDDefaultAndLimits.GetBinFrequency(deviceType, centreFrequency);
            this.sequenceNumber = sequenceNumber;
            // Runs last so the CRC covers the final field values. Changing a field afterwards
            // needs a new CRC.
            this.ComputeCRC();
        }

        /// <summary>
        /// Parse an array of bytes into a ConfigBlockPLDChirp object.
        /// </summary>
        /// <param name="bytes">Array of bytes that makes up this object</param>
        /// <param name="offset">Offset into this array</param>
        public ConfigBlockPLDChirp(byte[] bytes, int offset)
            : base(bytes, offset)
        {
        }

        #endregion

        /// <summary>
        /// Centre frequency of chirp.
        /// </summary>
        public float CentreFrequency
        {
            get { return centreFrequency; }
        }

        public uint SequenceNumber
        {
            get { return sequenceNumber; }
        }

        /// <summary>
        /// Convert the block it's byte representation
        /// </summary>
        /// <param name="bytes">Array to insert into</param>
        /// <param name="offsetToBlock">Offset into this array</param>
        /// <returns>Number of bytes inserted</returns>
        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int offset = 0;
            // Field order must match LoadBytesToBlock: base block, then frequency, then sequence,
            // all big-endian.
            offset += base.ConvertBlockToBytes(bytes, offsetToBlock + offset);
            offset += BigEndian.InsertBytes(centreFrequency, bytes, offsetToBlock + offset);
            offset += BigEndian.InsertBytes(sequenceNumber, bytes, offsetToBlock + offset);

            return offset;
        }

        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int offset = 0;
            offset += base.LoadBytesToBlock(bytes, offsetToBlock + offset);
            // Offsets advance by a fixed 4 bytes each, matching StaticSize.
            centreFrequency = BigEndian.ExtractFloat(bytes, offsetToBlock + offset); offset += 4;
            sequenceNumber = BigEndian.ExtractUInt32(bytes, offsetToBlock + offset); offset += 4;
            return offset;
        }

        /// <summary>
        /// Return the size of the block contents including the header, but not including any space required for padding bytes.
        /// </summary>
        /// <returns>Size of the block in bytes</returns>
        public override int GetByteLength()
        {
            int size = ConfigBlockPLDChirp.StaticSize + base.GetByteLength();

            // Rounds an odd length up by one to an even length, for example 8 plus a base of 13
            // gives 21, which becomes 22.
            return size + (size % 2);
        }

        /// <summary>
        /// Human readable representation of the object for debugging
        /// </summary>
        /// <returns>String for display purposes</returns>
        public override String ToString()
        {
            StringBuilder sb = new StringBuilder("Config Block PLD Chirp:");
            sb.AppendLine("\t DeviceType: " + ConfigBlockBase.GetDeviceFromSpecificId(this.ConfigBlockHeader.GUID.BlockId.SpecificBlockId));
            sb.AppendLine(base.ToString());
            sb.AppendLine("\t CentreFrequency: " + this.centreFrequency);
            sb.AppendLine("\t SequenceNumber: " + this.sequenceNumber);

            return sb.ToString();
        }

        /// <summary>
        /// Determine if this block has the same live control contents as another one.
        /// </summary>
        /// <param name="liveControlBlock">Config block live control to compare with this one</param>
        /// <returns>True if both contain the same contents</returns>
        public override bool ContainsTheSameLiveContents(ConfigBlockLiveControl liveControlBlock)
        {
            ConfigBlockPLDChirp configBlockLiveControl = liveControlBlock as ConfigBlockPLDChirp;

            // Compares the exact float values, so frequencies that differ even slightly count as
            // different. Any block that is not a ConfigBlockPLDChirp returns false.
            return ((configBlockLiveControl != null) && 
                    (configBlockLiveControl.centreFrequency == this.centreFrequency) &&
                    (configBlockLiveControl.sequenceNumber == this.sequenceNumber));
        }
    }
}
