using System;
using System.Linq;
using System.Text;

using Teltetia.BinaryUtils;
using Teltetia.Devices;

namespace Teltetia.Network.Config
{
    /// <summary>
    /// Stores the attributes of a VI8 device
    /// </summary>
    public class ConfigBlockVI8 : ConfigBlockBase
    {
        /// <summary>
        /// The fixed size of this type of block
        /// </summary>
        private const int StaticSize =
            sizeof(byte) + // monitoring state
            sizeof(byte) + // SI chain state
            sizeof(byte) + // SO chain state
            sizeof(byte) + // secondary psu enable state
            sizeof(byte);  // secondary network enable state

        #region Private Attributes

        /// <summary>
        /// This is stored as one byte, 0 or 1.
        /// </summary>
        private bool statusMonitoringEnabled;

        /// <summary>
        /// The enum must fit in a byte, since Convert.ToByte is used to write it.
        /// </summary>
        private VI8SIDaisyChainingConfiguraton siDaisyChainingConfiguration;

        /// <summary>
        /// The enum must also fit in a byte for the same reason.
        /// </summary>
        private VI8SODaisyChainingConfiguraton soDaisyChainingConfiguration;

        /// <summary>
        /// This is stored as one byte, 0 or 1.
        /// </summary>
        private bool secondaryPSUFaultTriggersAlarm;

        /// <summary>
        /// This is stored as one byte, 0 or 1.
        /// </summary>
        private bool secondaryNetworkFaultTriggersAlarm;

        #endregion

        /// <summary>
        /// Constructs a block from the byte array
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="offsetToBlock"></param>
        public ConfigBlockVI8(byte[] bytes, int offsetToBlock)
            : base(bytes, offsetToBlock)
        {
        }

        /// <summary>
        /// Constructs a block from the values in this object
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="offsetToBlock"></param>
        public ConfigBlockVI8(DeviceType deviceType,
                                         byte id,
                                         bool statusMonitoringEnabled,
                                         VI8SIDaisyChainingConfiguraton siConfig,
                                         VI8SODaisyChainingConfiguraton soConfig,
                                         bool secondaryPSUFaultTriggersAlarm,
                                         bool secondaryNetworkFaultTriggersAlarm,
                                         bool generatedByReleaseBuild)
            : base(ConfigBlockTypes.BLOCK_VI8,
                   CreateSpecificIdForDevice(deviceType, id),
                   generatedByReleaseBuild)
        {
            // All five fields must be set before ComputeCRC runs.
            this.statusMonitoringEnabled = statusMonitoringEnabled;
            this.siDaisyChainingConfiguration = siConfig;
            this.soDaisyChainingConfiguration = soConfig;
            this.secondaryPSUFaultTriggersAlarm = secondaryPSUFaultTriggersAlarm;
            this.secondaryNetworkFaultTriggersAlarm = secondaryNetworkFaultTriggersAlarm;

            // compute the CRC
            ComputeCRC();
        }

        #region Overridden Methods

        /// <summary>
        /// True if status monitoring is enabled, false otherwise
        /// </summary>
        public bool StatusMonitoringEnabled
        {
            get
            {
                return this.statusMonitoringEnabled;
            }
        }

        /// <summary>
        /// The SI daisy chaining configuration
        /// </summary>
        public VI8SIDaisyChainingConfiguraton SIDaisyChainingConfiguration
        {
            get
            {
                return this.siDaisyChainingConfiguration;
            }
        }

        /// <summary>
        /// SO daisy chaining configuration
        /// </summary>
        public VI8SODaisyChainingConfiguraton SODaisyChainingConfiguration
        {
            get
            {
                return this.soDaisyChainingConfiguration;
            }
        }

        /// <summary>
        /// Secondary PSU Fault Triggers Alarm
        /// </summary>
        public bool SecondaryPSUFaultTriggersAlarm
        {
            get
            {
                return this.secondaryPSUFaultTriggersAlarm;
            }
        }

        /// <summary>
        /// Secondary Network Fault Triggers Alarm
        /// </summary>
        public bool SecondaryNetworkFaultTriggersAlarm
        {
            get
            {
                return this.secondaryNetworkFaultTriggersAlarm;
            }
        }

        /// <summary>
        /// Writes this block's data to the output byte array starting at the specified offset.
        /// </summary>
        /// <returns>The number of bytes written to the output array.</returns>
        /// <param name="bytes">The output array to write to.</param>
        /// <param name="offsetToBlock">The offset to the start of the block in the output array.</param>
        public override int ConvertBlockToBytes(Byte[] bytes, int offsetToBlock)
        {
            // keep track of where we are in the buffer
            int parsingIndex = 0;

            // write the common header data to the buffer
            parsingIndex += base.ConvertBlockToBytes(bytes, offsetToBlock);
            // There are five one-byte fields, written in the same order that LoadBytesToBlock
            // reads them.
            parsingIndex += BigEndian.InsertBytes(Convert.ToByte(this.statusMonitoringEnabled), bytes, offsetToBlock + parsingIndex);
            // Convert.ToByte throws if the enum value is above 255.
            parsingIndex += BigEndian.InsertBytes(Convert.ToByte(this.siDaisyChainingConfiguration), bytes, offsetToBlock + parsingIndex);
            // Convert.ToByte throws if the enum value is above 255.
            parsingIndex += BigEndian.InsertBytes(Convert.ToByte(this.soDaisyChainingConfiguration), bytes, offsetToBlock + parsingIndex);
            // The flag is written as 0 or 1.
            parsingIndex += BigEndian.InsertBytes(Convert.ToByte(this.secondaryPSUFaultTriggersAlarm), bytes, offsetToBlock + parsingIndex);
            // This is the last of the five fields; StaticSize counts 5 bytes.
            parsingIndex += BigEndian.InsertBytes(Convert.ToByte(this.secondaryNetworkFaultTriggersAlarm), bytes, offsetToBlock + parsingIndex);

            // return the index of the buffer that's immediately following this block
            return parsingIndex;
        }

        /// <summary>
        /// Reads data from an array of bytes into the attributes of this class instance.
        /// </summary>
        /// <param name="bytes">An array containing the bytes to read</param>
        /// <param name="offsetToBlock">The offset that this block begins in the array</param>
        /// <returns>The index into the array immediately following the end of the data block.</returns>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        internal override int LoadBytesToBlock(Byte[] bytes, int offsetToBlock)
        {
            // keep track of where we are in the buffer
            int parsingIndex = 0;

            // read the common header data from the buffer
            parsingIndex += base.LoadBytesToBlock(bytes, offsetToBlock);

            // The order must match the writer: monitoring, SI, SO, PSU, then network.
            this.statusMonitoringEnabled = BigEndian.ExtractBool(bytes, offsetToBlock + parsingIndex);
            parsingIndex += sizeof(byte);

            // The raw byte is cast to the enum with no range check.
            this.siDaisyChainingConfiguration = (VI8SIDaisyChainingConfiguraton)BigEndian.ExtractByte(bytes, offsetToBlock + parsingIndex);
            parsingIndex += sizeof(byte);

            // The raw byte is cast to the enum with no range check.
            this.soDaisyChainingConfiguration = (VI8SODaisyChainingConfiguraton)BigEndian.ExtractByte(bytes, offsetToBlock + parsingIndex);
            parsingIndex += sizeof(byte);

            // The flag is read from a single byte.
            this.secondaryPSUFaultTriggersAlarm = BigEndian.ExtractBool(bytes, offsetToBlock + parsingIndex);
            parsingIndex += sizeof(byte);

            // The flag is read from a single byte.
            this.secondaryNetworkFaultTriggersAlarm = BigEndian.ExtractBool(bytes, offsetToBlock + parsingIndex);
            parsingIndex += sizeof(byte);

            // return the index of the buffer that's immediately following this block
            return parsingIndex;
        }

        /// <summary>
        /// Returns the number of bytes required to write this block to a byte array
        /// </summary>
        /// <returns>The byte count</returns>
        public override int GetByteLength()
        {
            // The fixed 5 bytes are added to the header length.
            int length = StaticSize + base.GetByteLength();
            // An odd total gets one pad byte to keep the block length even.
            int pad = length % 2;

            // This is the reserved length, including the pad.
            return length + pad;
        }

        /// <summary>
        /// Generates a string describing the block attributes.
        /// </summary>
        /// <returns>The string representation of the block.</returns>
        public override String ToString()
        {
            // The text opens with a header line, followed by the base block details.
            System.Text.StringBuilder textBuilder = new System.Text.StringBuilder("Config Block VI8 : \r\n");
            textBuilder.Append(base.ToString());

            textBuilder.Append("\t Status Monitoring Enabled " + this.statusMonitoringEnabled.ToString() + "\r\n");
            textBuilder.Append("\t SI Config " + this.siDaisyChainingConfiguration.ToString() + "\r\n");
            textBuilder.Append("\t SO Config " + this.soDaisyChainingConfiguration.ToString() + "\r\n");
            textBuilder.Append("\t Secondary PSU Fault Triggers Alarm " + this.secondaryPSUFaultTriggersAlarm.ToString() + "\r\n");
            // This line's label differs from the name of the field it prints.
            textBuilder.Append("\t Enable Secondary Network Port " + this.secondaryNetworkFaultTriggersAlarm.ToString() + "\r\n");

            return textBuilder.ToString();
        }

        #endregion // Overridden Methods
    }
}
