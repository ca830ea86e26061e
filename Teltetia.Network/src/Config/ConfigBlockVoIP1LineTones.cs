/*
 * Holds the tone and DTMF settings of one VoIP1 line and converts them to and from a big-endian
 * layout after the base block. The settings are a call-progress level, the DTMF off and on times,
 * the SIP INFO mode, a local level and mute flag, and the out-of-band enable flag with its payload
 * type. Values come from the full constructor, which then calls ComputeCRC, from a device id with
 * everything zero or off, or from bytes at an offset. The writer and reader walk the eight fields
 * in one fixed order and advance by each field's width, so reordering one without the other shifts
 * every later field. ContainsTheSameLiveContents compares all eight.
 */
using System;
using System.Linq;
using System.Text;
using Teltetia.BinaryUtils;
using Teltetia.Devices;

namespace Teltetia.Network.Config
{
    public class ConfigBlockVoIP1LineTones : ConfigBlockLiveControl
    {
        /// <summary>
        /// Widths in layout order: 4 (level) + 4 + 4 (times) + 4 (SIP INFO mode as UInt32) + 4
        /// (local level) + 1 + 1 (flags) + 4 (payload type) = 26.
        /// </summary>
        private const int StaticSize = 26;

        public ConfigBlockVoIP1LineTones(DeviceType deviceType, Byte deviceId, Byte lineNumber, float callProgressToneLevel, uint dtmfOffTime, uint dtmfOnTime,
            VoIP1DTMFSIPInfo dtmfViaSIPInfo, float localDtmfLevel, bool localDtmfMute, bool outOfBandDtmfEnable, uint outOfBandDtmfPayloadType, bool generatedByReleaseBuild)
            : base(ConfigBlockTypes.BLOCK_VOIP1_LINE_TONES, ConfigBlockBase.CreateSpecificIdForDeviceChannel(deviceType, deviceId, lineNumber), generatedByReleaseBuild)
        {
            this.callProgressToneLevel              = callProgressToneLevel;
            this.dtmfOffTime                        = dtmfOffTime;
            this.dtmfOnTime                         = dtmfOnTime;
            this.dtmfViaSIPInfo                     = dtmfViaSIPInfo;
            this.localDtmfLevel                     = localDtmfLevel;
            this.localDtmfMute                      = localDtmfMute;
            this.outOfBandDtmfEnable                = outOfBandDtmfEnable;
            this.outOfBandDtmfPayloadType           = outOfBandDtmfPayloadType;

            // Called only after all eight fields are assigned, so it sees their final values. The
            // property setters below do not call it again.
            ComputeCRC();
        }

        /// <summary>
        /// Default: every level, both times and the payload type are 0, the SIP INFO mode is
        /// Normal, and local mute and out-of-band DTMF are off.
        /// </summary>
        public ConfigBlockVoIP1LineTones(DeviceTypeId deviceTypeId, Byte lineNumber, bool generatedByReleaseBuild)
            : this(deviceTypeId.DeviceType, deviceTypeId.DeviceId, lineNumber, 0, 0, 0, VoIP1DTMFSIPInfo.Normal, 0, false, false, 0, generatedByReleaseBuild)
        {
        }

        public ConfigBlockVoIP1LineTones(byte[] bytes, int offset)
            : base(bytes, offset)
        {
        }


        public float CallProgressToneLevel
        {
            get
            {
                return callProgressToneLevel;
            }
            set
            {
                callProgressToneLevel = value;
            }
        }
        public UInt32 DtmfOffTime
        {
            get
            {
                return dtmfOffTime;
            }
            set
            {
                dtmfOffTime = value;
            }
        }
        public UInt32 DtmfOnTime
        {
            get
            {
                return dtmfOnTime;
            }
            set
            {
                dtmfOnTime = value;
            }
        }
        public VoIP1DTMFSIPInfo DtmfViaSIPInfo
        {
            get
            {
                return dtmfViaSIPInfo;
            }
            set
            {
                dtmfViaSIPInfo = value;
            }
        }
        public float LocalDtmfLevel
        {
            get
            {
                return localDtmfLevel;
            }
            set
            {
                localDtmfLevel = value;
            }
        }
        public bool LocalDtmfMute
        {
            get
            {
                return localDtmfMute;
            }
            set
            {
                localDtmfMute = value;
            }
        }
        public bool OutOfBandDtmfEnable
        {
            get
            {
                return outOfBandDtmfEnable;
            }
            set
            {
                outOfBandDtmfEnable = value;
            }
        }
        public UInt32 OutOfBandDtmfPayloadType
        {
            get
            {
                return outOfBandDtmfPayloadType;
            }
            set
            {
                outOfBandDtmfPayloadType = value;
            }
        }

        /// <summary>
        /// The order here is the wire order and must match LoadBytesToBlock. The two one-byte flags
        /// sit between the local level and the payload type, so the payload type starts 22 bytes
        /// after the base part: five four-byte fields plus two flags.
        /// </summary>
        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int dataLengthConverted = 0;

            dataLengthConverted += base.ConvertBlockToBytes(bytes, offsetToBlock + dataLengthConverted);

            dataLengthConverted += BigEndian.InsertBytes(callProgressToneLevel, bytes, offsetToBlock + dataLengthConverted);
            dataLengthConverted += BigEndian.InsertBytes(dtmfOffTime, bytes, offsetToBlock + dataLengthConverted);
            dataLengthConverted += BigEndian.InsertBytes(dtmfOnTime , bytes, offsetToBlock + dataLengthConverted);
            // The enum is widened to four bytes; the reader casts the UInt32 back without checking
            // that it names a member.
            dataLengthConverted += BigEndian.InsertBytes((UInt32)dtmfViaSIPInfo , bytes, offsetToBlock + dataLengthConverted);
            dataLengthConverted += BigEndian.InsertBytes(localDtmfLevel , bytes, offsetToBlock + dataLengthConverted);
            dataLengthConverted += BigEndian.InsertBytes(localDtmfMute , bytes, offsetToBlock + dataLengthConverted);
            dataLengthConverted += BigEndian.InsertBytes(outOfBandDtmfEnable , bytes, offsetToBlock + dataLengthConverted);
            dataLengthConverted += BigEndian.InsertBytes(outOfBandDtmfPayloadType , bytes, offsetToBlock + dataLengthConverted);

            return dataLengthConverted;
        }

        /// <summary>
        /// Mirrors ConvertBlockToBytes step by step. The fixed widths 4 and 1 added here must agree
        /// with what the matching InsertBytes calls wrote, or every later field is read from the
        /// wrong place.
        /// </summary>
        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int dataLengthConverted = 0;

            dataLengthConverted += base.LoadBytesToBlock(bytes, offsetToBlock + dataLengthConverted);

            callProgressToneLevel   = BigEndian.ExtractFloat(bytes, offsetToBlock + dataLengthConverted);
            dataLengthConverted     += 4;
            dtmfOffTime             = BigEndian.ExtractUInt32(bytes, offsetToBlock + dataLengthConverted);
            dataLengthConverted     += 4;
            dtmfOnTime              = BigEndian.ExtractUInt32(bytes, offsetToBlock + dataLengthConverted);
            dataLengthConverted     += 4;
            dtmfViaSIPInfo          = (VoIP1DTMFSIPInfo)BigEndian.ExtractUInt32(bytes, offsetToBlock + dataLengthConverted);
            dataLengthConverted     += 4;
            localDtmfLevel          = BigEndian.ExtractFloat(bytes, offsetToBlock + dataLengthConverted);
            dataLengthConverted     += 4;
            localDtmfMute           = BigEndian.ExtractBool(bytes, offsetToBlock + dataLengthConverted);
            dataLengthConverted     += 1;
            outOfBandDtmfEnable     = BigEndian.ExtractBool(bytes, offsetToBlock + dataLengthConverted);
            dataLengthConverted     += 1;
            outOfBandDtmfPayloadType= BigEndian.ExtractUInt32(bytes, offsetToBlock + dataLengthConverted);
            dataLengthConverted     += 4;

            return dataLengthConverted;
        }

        /// <summary>
        /// Adds 26 to the base length and pads to even: a base of 15 gives 41 and then 42.
        /// </summary>
        public override int GetByteLength()
        {
            int encodedLength = StaticSize + base.GetByteLength();

            return encodedLength + (encodedLength % 2);
        }
        public override string ToString()
        {
            StringBuilder returnString = new StringBuilder("Config Block VoIP-1 Line Tones: \r\n");

            returnString.Append(base.ToString());

            // Numbers are appended through string concatenation, so the floats print with the
            // current culture's decimal separator.
            returnString.Append("\t CPT Tone Level: " + callProgressToneLevel + "\r\n");
            returnString.Append("\t DTMF Off Time: " + dtmfOffTime + "\r\n");
            returnString.Append("\t DTMF On Time: " + dtmfOnTime + "\r\n");
            returnString.Append("\t DTMF Via SIP Info: " + dtmfViaSIPInfo.ToString() + "\r\n");
            returnString.Append("\t Local DTMF Level: " + localDtmfLevel + "\r\n");
            returnString.Append("\t Local DTMF Mute: " + localDtmfMute.ToString() + "\r\n");
            returnString.Append("\t OOB DTMF Enable: " + outOfBandDtmfEnable.ToString() + "\r\n");
            returnString.Append("\t OOB DTMF Payload: " + outOfBandDtmfPayloadType + "\r\n");

            return returnString.ToString();
        }

        public override bool ContainsTheSameLiveContents(ConfigBlockLiveControl liveControlBlock)
        {
            ConfigBlockVoIP1LineTones otherBlock = liveControlBlock as ConfigBlockVoIP1LineTones;

            // All eight fields must match. The two float levels use ==, so NaN never matches and
            // 0.0 counts as equal to -0.0.
            if (otherBlock != null && otherBlock.CallProgressToneLevel == this.CallProgressToneLevel && otherBlock.DtmfOffTime == this.DtmfOffTime &&
                otherBlock.DtmfOnTime == this.DtmfOnTime && otherBlock.DtmfViaSIPInfo == this.DtmfViaSIPInfo && otherBlock.LocalDtmfLevel == this.LocalDtmfLevel &&
                otherBlock.LocalDtmfMute == this.LocalDtmfMute && otherBlock.OutOfBandDtmfEnable == this.OutOfBandDtmfEnable && otherBlock.OutOfBandDtmfPayloadType == this.OutOfBandDtmfPayloadType)
            {
                return true;
            }

            return false;
        }

        private float        callProgressToneLevel;
        private uint         dtmfOffTime;
        private uint         dtmfOnTime;
        private VoIP1DTMFSIPInfo  dtmfViaSIPInfo;
        private float        localDtmfLevel;
        private bool         localDtmfMute;
        private bool         outOfBandDtmfEnable;
        private uint         outOfBandDtmfPayloadType;
    }
}
