/*
 * Stores the settings of one impedance-monitoring band of a device channel as a configuration
 * block that can be written to and read from a big-endian byte buffer. The constructor that takes
 * values stores the band settings and then computes the CRC. The constructor that takes bytes
 * hands parsing to the base class. ConvertBlockToBytes and LoadBytesToBlock walk the same 14-byte
 * payload in the same order after the base header, while the band index travels in the block's
 * specific id instead of the payload.
 */
using System;
using System.Text;
using Teltetia.Devices;

namespace Teltetia.Network.Config
{
    public class ConfigBlockImpedanceMonitoringBand : ConfigBlockLiveControl
    {
        #region Constructor
        /// <summary>
        /// The band index goes into the specific id along with device type, device id and channel,
        /// and LoadBytesToBlock later reads it back from the first byte of that id.
        /// </summary>
        public ConfigBlockImpedanceMonitoringBand(DeviceType deviceType, byte deviceId, byte channel, byte bandIndex,
            bool enabledBand, uint centerFrequency, uint bandWidth, Single nominalImpedance, byte tolerance, bool generatedByReleaseBuild)
            : base(ConfigBlockTypes.BLOCK_IMPEDANCE_MONITORING_BAND,
            ConfigBlockBase.CreateSpecificIdForDeviceChannelAndItem(deviceType, deviceId, channel, bandIndex),
            generatedByReleaseBuild)
        {
            this.enabledBand = enabledBand;
            // The centre frequency argument is not stored as given: it passes through
            // GetBinFrequency for this device type, so CenterFrequency may differ from the value
            // passed in.
            this.centerFrequency = ImpedanceMonitoringDefaultAndLimits.GetBinFrequency(deviceType, centerFrequency);
            this.bandWidth = bandWidth;
            this.nominalImpedance = nominalImpedance;
            this.tolerance = tolerance;
            this.bandIndex = bandIndex;
            ComputeCRC();
        }

        /// <summary>
        /// Builds a block from serialized bytes; the body is empty, so every field is filled by the
        /// base constructor's handling of the buffer.
        /// </summary>
        public ConfigBlockImpedanceMonitoringBand(byte[] bytes, int offset)
            : base(bytes, offset)
        { }
        #endregion

        #region Public Members
        public byte BandIndex
        {
            get { return bandIndex; }
        }

        public bool EnabledBand
        {
            get { return enabledBand; }
        }

        public uint CenterFrequency
        {
            get { return centerFrequency; }
        }

        public uint BandWidth
        {
            get { return bandWidth; }
        }

        public Single NominalImpedance
        {
            get { return nominalImpedance; }
        }

        public byte Tolerance
        {
            get { return tolerance; }
        }
        #endregion

        #region Protected Members
        /// <summary>
        /// Payload size after the base header: enabledBand 1, centerFrequency 4, bandWidth 4,
        /// nominalImpedance 4 and tolerance 1, which totals 14; bandIndex is not counted because it
        /// is never written to the payload.
        /// </summary>
        private const int StaticSize = 1 + 4 + 4 + 4 + 1;

        private byte bandIndex;
        private bool enabledBand;
        private uint centerFrequency;
        private uint bandWidth;
        private Single nominalImpedance;
        private byte tolerance;
        #endregion

        #region Protected Methods
        /// <summary>
        /// Returns only the bytes actually written; the padding byte that GetByteLength may count
        /// is not written here.
        /// </summary>
        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int offset = 0;

            offset += base.ConvertBlockToBytes(bytes, offsetToBlock + offset);
            offset += BinaryUtils.BigEndian.InsertBytes(enabledBand, bytes, offsetToBlock + offset);
            offset += BinaryUtils.BigEndian.InsertBytes(centerFrequency, bytes, offsetToBlock + offset);
            offset += BinaryUtils.BigEndian.InsertBytes(bandWidth, bytes, offsetToBlock + offset);
            offset += BinaryUtils.BigEndian.InsertBytes(nominalImpedance, bytes, offsetToBlock + offset);
            offset += BinaryUtils.BigEndian.InsertBytes(tolerance, bytes, offsetToBlock + offset);

            return offset;
        }

        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int offset = 0;

            offset += base.LoadBytesToBlock(bytes, offsetToBlock + offset);
            // Read after base.LoadBytesToBlock, from the first byte of the specific block id
            // rather than from the payload, which has no slot for it.
            bandIndex = GUID.BlockId.SpecificBlockId[0];
            // Each offset step matches the width written by ConvertBlockToBytes: 1 for the bool, 4
            // for each uint and float, and 1 for the tolerance byte.
            enabledBand = BinaryUtils.BigEndian.ExtractBool(bytes, offsetToBlock + offset);
            offset += 1;
            centerFrequency = BinaryUtils.BigEndian.ExtractUInt32(bytes, offsetToBlock + offset);
            offset += 4;
            bandWidth = BinaryUtils.BigEndian.ExtractUInt32(bytes, offsetToBlock + offset);
            offset += 4;
            nominalImpedance = BinaryUtils.BigEndian.ExtractFloat(bytes, offsetToBlock + offset);
            offset += 4;
            tolerance = BinaryUtils.BigEndian.ExtractByte(bytes, offsetToBlock + offset);
            offset += 1;

            return offset;
        }
        #endregion

        #region Public Methods
        public override int GetByteLength()
        {
            int len = ConfigBlockImpedanceMonitoringBand.StaticSize + base.GetByteLength();
            // Rounds the total up to an even byte count: a base length of 21 gives 14 + 21 = 35,
            // which becomes 36, while a base length of 20 gives 34 unchanged.
            return len + len % 2;
        }

        public override string ToString()
        {
            var sb = new StringBuilder("Config Block Impedance Monitoring AM600 Band:");
            sb.AppendLine(base.ToString());
            sb.AppendLine("\t BandIndex: " + bandIndex);
            sb.AppendLine("\t EnabledBand: " + enabledBand.ToString());
            sb.AppendLine("\t CenterFrequency: " + centerFrequency);
            sb.AppendLine("\t BandWidth: " + bandWidth);
            sb.AppendLine("\t NominalImpedance: " + nominalImpedance);
            sb.AppendLine("\t Tolerance: " + tolerance);
            return sb.ToString();
        }

        /// <summary>
        /// The as-cast yields null for another block type, so the method returns false for null or
        /// non-band blocks. Otherwise every band value, including bandIndex, must be equal; the
        /// floats use ==, so a NaN impedance never matches.
        /// </summary>
        public override bool ContainsTheSameLiveContents(ConfigBlockLiveControl liveControlBlock)
        {
            ConfigBlockImpedanceMonitoringBand blockBand = liveControlBlock as ConfigBlockImpedanceMonitoringBand;
            if (blockBand != null &&
                blockBand.bandIndex == this.bandIndex &&
                blockBand.enabledBand == this.enabledBand &&
                blockBand.centerFrequency == this.centerFrequency &&
                blockBand.bandWidth == this.bandWidth &&
                blockBand.nominalImpedance == this.nominalImpedance &&
                blockBand.tolerance == this.tolerance)
            {
                return true;
            }
            return false;
        }
        #endregion
    }
}
