using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Teltetia.Devices;

using Teltetia.BinaryUtils;

namespace Teltetia.Network.Config
{
    public class ConfigBlockPOTS1Line : ConfigBlockBase
    {
        #region Private Variables

        /// <summary>
        /// The total of 156 is 1 + 31 + 100 + 4 + 12 + 8. The 8 at the end is a fixed count of
        /// hybrid balance bytes, no matter how many bytes the list actually holds.
        /// </summary>
        private const int StaticSize = 156;  // 1 (enable) 31+100 (strings) 4 (flags) 4+4+4 (durations, country) 8 (hybrid balances)
        private bool enable;
        private bool lineEchoCancellation;
        private bool callerIdEnable;
        private bool agcEnable;
        private bool autoAnswer;
        private UInt32 dtmfToneOffDuration;
        private UInt32 dtmfToneOnDuration;
        /// <summary>
        /// This is not an index into the country list.  Not a deviceId either.
        /// Country ID (country code ITU-T, ID 0..41)
        /// </summary>
        private UInt32 country;
        private List<byte> hybridBalances;
        private string name;
        private string description;
        #endregion

        #region Construction
        public ConfigBlockPOTS1Line(DeviceType deviceType, byte deviceId, byte lineNumber, bool enable, string name, string description,
            bool lineEchoCancellation, bool callerIdEnable, bool agcEnable, bool autoAnswer,
            UInt32 dtmfToneOffDuration, UInt32 dtmfToneOnDuration, UInt32 country, byte[] hybridBalances, bool generatedByReleaseBuild)
            : base(ConfigBlockTypes.BLOCK_POTS1_LINE, CreateSpecificIdForDeviceChannel(deviceType, deviceId, lineNumber), generatedByReleaseBuild)
        {
            this.enable = enable;
            this.name = name;
            this.description = description;
            this.lineEchoCancellation = lineEchoCancellation;
            this.callerIdEnable = callerIdEnable;
            this.agcEnable = agcEnable;
            this.autoAnswer = autoAnswer;
            this.dtmfToneOffDuration = dtmfToneOffDuration;
            this.dtmfToneOnDuration = dtmfToneOnDuration;
            this.country = country;
            this.hybridBalances = new List<byte>();
            // The input array is copied into a new list, so later changes to the caller's array do
            // not reach this block. A null array throws here.
            this.hybridBalances.AddRange(hybridBalances);

            // The CRC is taken once over the constructor values. Editing the list returned by
            // HybridBalances afterwards does not update it.
            ComputeCRC();
        }

        public ConfigBlockPOTS1Line(byte[] bytes, int offset) : base(bytes, offset) { }
        #endregion

        #region Public Properties

        public bool Enable
        {
            get { return enable; }
        }

        public string Name
        {
            get { return name; }
        }

        public string Description
        {
            get { return description; }
        }

        public bool LineEchoCancellation
        {
            get { return lineEchoCancellation; }
        }

        public bool CallerIdEnable
        {
            get { return callerIdEnable; }
        }

        public bool AgcEnable
        {
            get { return agcEnable; }
        }

        public bool AutoAnswer
        {
            get { return autoAnswer; }
        }

        public UInt32 DtmfToneOffDuration
        {
            get { return dtmfToneOffDuration; }
        }

        public UInt32 DtmfToneOnDuration
        {
            get { return dtmfToneOnDuration; }
        }

        public UInt32 Country
        {
            get { return country; }
        }

        public List<byte> HybridBalances
        {
            get { return hybridBalances; }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Converts the Config Block data into bytes.  Assumes the correct amount of bytes are available at the offset
        /// </summary>
        /// <param name="bytes">Output Byte Array</param>
        /// <param name="offsetToBlock">The offset into the array to begin writing Config Block bytes</param>
        /// <returns>The number of bytes written</returns>
        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int bytesInserted = 0;

            bytesInserted += base.ConvertBlockToBytes(bytes, offsetToBlock);

            bytesInserted += BigEndian.InsertBytes(enable, bytes, offsetToBlock + bytesInserted);
            bytesInserted += BigEndian.InsertBytes(name, bytes, offsetToBlock + bytesInserted, 31);
            bytesInserted += BigEndian.InsertBytes(description, bytes, offsetToBlock + bytesInserted, 100);
            // From here on the field order must match LoadBytesToBlock: the four flags, the two
            // DTMF durations, the country, then the balances.
            bytesInserted += BigEndian.InsertBytes(lineEchoCancellation, bytes, offsetToBlock + bytesInserted);
            bytesInserted += BigEndian.InsertBytes(callerIdEnable, bytes, offsetToBlock + bytesInserted);
            bytesInserted += BigEndian.InsertBytes(agcEnable, bytes, offsetToBlock + bytesInserted);
            bytesInserted += BigEndian.InsertBytes(autoAnswer, bytes, offsetToBlock + bytesInserted);
            bytesInserted += BigEndian.InsertBytes(dtmfToneOffDuration, bytes, offsetToBlock + bytesInserted);
            bytesInserted += BigEndian.InsertBytes(dtmfToneOnDuration, bytes, offsetToBlock + bytesInserted);
            bytesInserted += BigEndian.InsertBytes(country, bytes, offsetToBlock + bytesInserted);
            // Exactly 8 balance bytes are written, matching LoadBytesToBlock and StaticSize. A
            // shorter list is padded with zero bytes and a longer one is cut at 8.
            for (int i = 0; i < 8; i++)
            {
                bytesInserted += BigEndian.InsertBytes(i < hybridBalances.Count ? hybridBalances[i] : (byte)0, bytes, offsetToBlock + bytesInserted);
            }
            return bytesInserted;
        }

        /// <summary>
        /// Converts bytes into this blocks configuration.  Be sure to call if using one of the other constructors
        /// </summary>
        /// <param name="bytes">Bytes to convert</param>
        /// <param name="offsetToBlock">Offset to bytes to use</param>
        /// <returns>number of bytes read</returns>
        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int bytesLoaded = 0;

            bytesLoaded += base.LoadBytesToBlock(bytes, offsetToBlock);

            enable = BigEndian.ExtractBool(bytes, offsetToBlock + bytesLoaded);
            bytesLoaded++;
            name = BigEndian.ExtractString(bytes, offsetToBlock + bytesLoaded, 31, true);
            bytesLoaded += 31;
            description = BigEndian.ExtractString(bytes, offsetToBlock + bytesLoaded, 100, true);
            bytesLoaded += 100;
            lineEchoCancellation = BigEndian.ExtractBool(bytes, offsetToBlock + bytesLoaded);
            bytesLoaded++;
            callerIdEnable = BigEndian.ExtractBool(bytes, offsetToBlock + bytesLoaded);
            bytesLoaded++;
            agcEnable = BigEndian.ExtractBool(bytes, offsetToBlock + bytesLoaded);
            bytesLoaded++;
            autoAnswer = BigEndian.ExtractBool(bytes, offsetToBlock + bytesLoaded);
            bytesLoaded++;
            dtmfToneOffDuration = BigEndian.ExtractUInt32(bytes, offsetToBlock + bytesLoaded);
            bytesLoaded += 4;
            dtmfToneOnDuration = BigEndian.ExtractUInt32(bytes, offsetToBlock + bytesLoaded);
            bytesLoaded += 4;
            country = BigEndian.ExtractUInt32(bytes, offsetToBlock + bytesLoaded);
            bytesLoaded += 4;
            // The bytes constructor does not create the list, so it may still be null when this
            // first load runs.
            if (hybridBalances == null)
            {
                hybridBalances = new List<byte>();
            }
            hybridBalances.Clear();
            // Exactly 8 balance bytes are read, matching the 8 counted in StaticSize.
            for (int i = 0; i < 8; i++)
            {
                hybridBalances.Add(BigEndian.ExtractByte(bytes, offsetToBlock + bytesLoaded));
                bytesLoaded++;
            }

            return bytesLoaded;
        }

        /// <summary>
        /// Gets the total length in bytes of this Config Block when represented in bytes
        /// </summary>
        /// <returns>Number of Bytes long</returns>
        public override int GetByteLength()
        {
            int length = StaticSize + base.GetByteLength();

            return length + (length % 2); // padding for CRC routine
        }

        /// <summary>
        /// Provides a string representation of this object
        /// </summary>
        /// <returns>String representation of object</returns>
        public override string ToString()
        {
            StringBuilder result = new StringBuilder("Config Block POTS1 Line: \r\n");
            result.Append(base.ToString());

            return result.ToString();
        }

        #endregion
    }
}
