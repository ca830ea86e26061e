/*
 * Holds one VoIP1 line's call settings (an auto-answer ring count and two on/off flags) and moves
 * them to and from a big-endian layout that follows the base block's bytes. A block is built from
 * values, which then run ComputeCRC, from a device id with defaults, or from bytes at an offset.
 * ConvertBlockToBytes and LoadBytesToBlock share one field order and step the offset past each
 * field. ContainsTheSameLiveContents compares just these three settings.
 */
using System;
using System.Linq;
using System.Text;
using Teltetia.BinaryUtils;
using Teltetia.Devices;

namespace Teltetia.Network.Config
{
    public class ConfigBlockVoIP1LineCallFeatures : ConfigBlockLiveControl
    {
        /// <summary>
        /// Four bytes for the ring count, which travels as a UInt32, plus one per flag as the
        /// reader counts them: 4+1+1 = 6.
        /// </summary>
        private const int StaticSize = 6;

        public ConfigBlockVoIP1LineCallFeatures(DeviceType deviceType, Byte deviceId, Byte lineNumber, VoIP1RingCount autoAnswerRingCount, bool directUrlDialing, bool rfc2543StyleHold, bool generatedByReleaseBuild)
            : base(ConfigBlockTypes.BLOCK_VOIP1_LINE_CALL, ConfigBlockBase.CreateSpecificIdForDeviceChannel(deviceType, deviceId, lineNumber), generatedByReleaseBuild)
        {
            this.autoAnswerRingCount                = autoAnswerRingCount;
            this.directUrlDialing                         = directUrlDialing;
            this.rfc2543StyleHold                   = rfc2543StyleHold;

            // Called after all three fields are set so it sees their final values; the setters
            // below do not call it.
            ComputeCRC();
        }

        /// <summary>
        /// Defaults are auto-answer on Ring3, direct URL dialing on and RFC 2543 style hold off.
        /// </summary>
        public ConfigBlockVoIP1LineCallFeatures(DeviceTypeId deviceTypeId, Byte lineNumber, bool generatedByReleaseBuild)
            : this(deviceTypeId.DeviceType, deviceTypeId.DeviceId, lineNumber, VoIP1RingCount.Ring3, true, false, generatedByReleaseBuild)
        {
        }

        public ConfigBlockVoIP1LineCallFeatures(byte[] bytes, int offset) : base(bytes, offset) { }


        public VoIP1RingCount AutoAnswerRingCount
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
        public bool DirectUrlDialing
        {
            get
            {
                return directUrlDialing;
            }
            set
            {
                directUrlDialing = value;
            }
        }
        public bool Rfc2543StyleHold
        {
            get
            {
                return rfc2543StyleHold;
            }
            set
            {
                rfc2543StyleHold = value;
            }
        }

        /// <summary>
        /// Writes the base part, then the ring count widened to four bytes, then the two flags. The
        /// returned count leaves out the pad byte that GetByteLength may add.
        /// </summary>
        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int dataLengthConverted = 0;

            dataLengthConverted += base.ConvertBlockToBytes(bytes, offsetToBlock + dataLengthConverted);

            // Here the ring count takes four bytes, where the POTS1 block writes its count as one
            // byte; the reader below must use the same width.
            dataLengthConverted += BigEndian.InsertBytes((UInt32)autoAnswerRingCount, bytes, offsetToBlock + dataLengthConverted);
            dataLengthConverted += BigEndian.InsertBytes(directUrlDialing, bytes, offsetToBlock + dataLengthConverted);
            dataLengthConverted += BigEndian.InsertBytes(rfc2543StyleHold, bytes, offsetToBlock + dataLengthConverted);

            return dataLengthConverted;
        }

        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int dataLengthConverted = 0;

            dataLengthConverted += base.LoadBytesToBlock(bytes, offsetToBlock + dataLengthConverted);

            // A number with no matching member is still cast to the enum and kept as it is.
            autoAnswerRingCount     = (VoIP1RingCount)BigEndian.ExtractUInt32(bytes, offsetToBlock + dataLengthConverted);
            dataLengthConverted     += 4;
            directUrlDialing        = BigEndian.ExtractBool(bytes, offsetToBlock + dataLengthConverted);
            dataLengthConverted     += 1;
            rfc2543StyleHold        = BigEndian.ExtractBool(bytes, offsetToBlock + dataLengthConverted);
            dataLengthConverted     += 1;

            return dataLengthConverted;
        }
        public override int GetByteLength()
        {
            int encodedLength = StaticSize + base.GetByteLength();

            // Rounds up to even: a base length of 13 gives 19 and then 20, while a base length of
            // 14 gives 20 as it is.
            return encodedLength + (encodedLength % 2);
        }
        public override string ToString()
        {
            StringBuilder returnString = new StringBuilder("Config Block VoIP-1 Line Call Features: \r\n");

            returnString.Append(base.ToString());

            returnString.Append("\t Auto Answer Ring Count: " + autoAnswerRingCount.ToString() + "\r\n");
            returnString.Append("\t Direct URL Dialing: " + directUrlDialing.ToString() + "\r\n");
            returnString.Append("\t RFC2543 Style Hold: " + rfc2543StyleHold.ToString() + "\r\n");

            return returnString.ToString();
        }

        public override bool ContainsTheSameLiveContents(ConfigBlockLiveControl liveControlBlock)
        {
            ConfigBlockVoIP1LineCallFeatures otherBlock = liveControlBlock as ConfigBlockVoIP1LineCallFeatures;

            // Compares only the three settings, not the block id. A null argument or a different
            // block type gives false.
            if (otherBlock != null && otherBlock.AutoAnswerRingCount == this.AutoAnswerRingCount && otherBlock.DirectUrlDialing == this.DirectUrlDialing && 
                otherBlock.Rfc2543StyleHold == this.Rfc2543StyleHold)
            {
                return true;
            }

            return false;
        }

        private VoIP1RingCount autoAnswerRingCount;
        private bool directUrlDialing;
        private bool rfc2543StyleHold;
    }
}
