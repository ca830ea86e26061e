/*
 * Holds the general settings of one POTS1 line (two float tone levels, an auto-answer ring count
 * and an auto-disconnect mode) and converts them to and from a big-endian byte layout that follows
 * the base block's own bytes. A block is built from explicit values, which then run ComputeCRC,
 * from a device id with defaults, or by reading a byte array at an offset. ConvertBlockToBytes and
 * LoadBytesToBlock must keep the same field order, because each advances the offset by the width
 * of the field it just handled. ContainsTheSameLiveContents compares only these four settings
 * between two blocks of this type.
 */
using System;
using System.Linq;
using System.Text;
using Teltetia.BinaryUtils;
using Teltetia.Devices;

namespace Teltetia.Network.Config
{
    public class ConfigBlockPOTS1GeneralLine : ConfigBlockLiveControl
    {
        /// <summary>
        /// Bytes this class adds after the base block: 4 for each float level plus 1 each for the
        /// ring count and the disconnect mode, so 4+4+1+1 = 10. It must change whenever a field is
        /// added to the layout.
        /// </summary>
        private const int StaticSize = 10;

        public ConfigBlockPOTS1GeneralLine(DeviceType deviceType, Byte deviceId, Byte lineNumber, float ringToneLevel, float localDTMFToneLevel, POTS1RingCount autoAnswerRingCounts, POTS1AutoDisconnection autoDisconnect, bool generatedByReleaseBuild)
            : base(ConfigBlockTypes.BLOCK_POTS1_GENERAL_LINE, ConfigBlockBase.CreateSpecificIdForDeviceChannel(deviceType, deviceId, lineNumber), generatedByReleaseBuild)
        {
            this.ringToneLevel                      = ringToneLevel;
            this.localDTMFToneLevel                 = localDTMFToneLevel;
            this.autoAnswerRingCount                = autoAnswerRingCounts;
            this.autoDisconnect                     = autoDisconnect;

            // Runs last, after all four fields are assigned, so it sees their final values. The
            // property setters below do not call it again.
            ComputeCRC();
        }

        /// <summary>
        /// Default block for a line: both levels 0, auto-answer on Ring3 and no auto-disconnect.
        /// </summary>
        public ConfigBlockPOTS1GeneralLine(DeviceTypeId deviceTypeId, Byte lineNumber, bool generatedByReleaseBuild)
            : this(deviceTypeId.DeviceType, deviceTypeId.DeviceId, lineNumber, 0, 0, POTS1RingCount.Ring3, POTS1AutoDisconnection.None, generatedByReleaseBuild)
        {

        }

        /// <summary>
        /// Takes its values from the bytes at offset through the base constructor; nothing in this
        /// body assigns the fields.
        /// </summary>
        public ConfigBlockPOTS1GeneralLine(byte[] bytes, int offset) : base(bytes, offset) { }


        public float RingToneLevel
        {
            get
            {
                return ringToneLevel;
            }
            set
            {
                ringToneLevel = value;
            }
        }
        public float LocalDTMFToneLevel
        {
            get
            {
                return localDTMFToneLevel;
            }
            set
            {
                localDTMFToneLevel = value;
            }
        }
        public POTS1RingCount AutoAnswerRingCount
        {
            get
            {
                return autoAnswerRingCount;
            }
            set
            {
                autoAnswerRingCount = value;
            }
        }
        public POTS1AutoDisconnection AutoDisconnect
        {
            get
            {
                return autoDisconnect;
            }
            set
            {
                autoDisconnect = value;
            }
        }

        /// <summary>
        /// Writes the base part first, then the two floats, then each enum narrowed to one byte,
        /// each at the running offset. The return value excludes the even-length pad that
        /// GetByteLength counts: if the base part writes 15 bytes, this returns 25 while
        /// GetByteLength gives 26.
        /// </summary>
        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int dataLengthConverted = 0;

            dataLengthConverted += base.ConvertBlockToBytes(bytes, offsetToBlock + dataLengthConverted);

            dataLengthConverted += BigEndian.InsertBytes(ringToneLevel, bytes, offsetToBlock + dataLengthConverted);
            dataLengthConverted += BigEndian.InsertBytes(localDTMFToneLevel, bytes, offsetToBlock + dataLengthConverted);
            // The cast keeps only the low eight bits of the enum's value, and the reader restores
            // that single byte.
            dataLengthConverted += BigEndian.InsertBytes((byte)autoAnswerRingCount, bytes, offsetToBlock + dataLengthConverted);
            dataLengthConverted += BigEndian.InsertBytes((byte)autoDisconnect, bytes, offsetToBlock + dataLengthConverted);

            return dataLengthConverted;
        }

        /// <summary>
        /// Reads in exactly the order ConvertBlockToBytes writes, adding 4 per float and 1 per byte
        /// so the two stay in step. A byte with no named enum member is still cast and kept.
        /// </summary>
        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int dataLengthConverted = 0;

            dataLengthConverted += base.LoadBytesToBlock(bytes, offsetToBlock + dataLengthConverted);

            ringToneLevel = BigEndian.ExtractFloat(bytes, offsetToBlock + dataLengthConverted);
            dataLengthConverted += 4;
            localDTMFToneLevel = BigEndian.ExtractFloat(bytes, offsetToBlock + dataLengthConverted);
            dataLengthConverted += 4;
            autoAnswerRingCount = (POTS1RingCount)BigEndian.ExtractByte(bytes, offsetToBlock + dataLengthConverted);
            dataLengthConverted += 1;
            autoDisconnect = (POTS1AutoDisconnection)BigEndian.ExtractByte(bytes, offsetToBlock + dataLengthConverted);
            dataLengthConverted += 1;

            return dataLengthConverted;
        }
        public override int GetByteLength()
        {
            int encodedLength = StaticSize + base.GetByteLength();

            // Pads to an even length: 25 becomes 25 + 1 = 26, while 24 stays 24 + 0.
            return encodedLength + (encodedLength % 2);
        }
        public override string ToString()
        {
            StringBuilder returnString = new StringBuilder("Config Block POTS1-1 Line General Features: \r\n");

            returnString.Append(base.ToString());

            returnString.Append("\t Ringtone Level: " + ringToneLevel.ToString() + "\r\n");
            returnString.Append("\t Local DTMF Tone Level: " + localDTMFToneLevel.ToString() + "\r\n");
            returnString.Append("\t Auto Answere Ring Count: " + autoAnswerRingCount.ToString() + "\r\n");
            returnString.Append("\t Auto Disconnect: " + autoDisconnect.ToString() + "\r\n");


            return returnString.ToString();
        }

        public override bool ContainsTheSameLiveContents(ConfigBlockLiveControl liveControlBlock)
        {
            ConfigBlockPOTS1GeneralLine otherBlock = liveControlBlock as ConfigBlockPOTS1GeneralLine;

            // Floats are compared with ==, so a NaN level never matches, not even when a block is
            // compared with itself. A null argument or a block of another type gives false through
            // the as cast.
            if (otherBlock != null && otherBlock.RingToneLevel == this.RingToneLevel && otherBlock.LocalDTMFToneLevel == this.LocalDTMFToneLevel &&
                otherBlock.AutoAnswerRingCount == this.AutoAnswerRingCount && otherBlock.AutoDisconnect == AutoDisconnect)
            {
                return true;
            }

            return false;
        }

        private float                       ringToneLevel;
        private float                       localDTMFToneLevel;
        private POTS1RingCount              autoAnswerRingCount;
        private POTS1AutoDisconnection      autoDisconnect;
    }
}
