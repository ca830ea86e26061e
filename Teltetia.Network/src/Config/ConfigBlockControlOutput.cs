/*
 * Describes a logic control output as a configuration block. The field constructor builds the
 * block id from device type, device id and channel, reuses the channel as Index, stores the event
 * and action settings and then computes the CRC. ConvertBlockToBytes writes the base header, then
 * fixed-width name and description, then the small numeric fields and duration, and
 * LoadBytesToBlock reads them back in that order. GetPageCodeZoneEventId packs a page code and
 * zone into an event id value.
 */
using System;
using System.Text;
using Teltetia.BinaryUtils;
using Teltetia.Devices;

namespace Teltetia.Network.Config
{
    /// <summary>
    /// Logic control output. Its fixed fields are name 31, description 100, event type 1, event id
    /// 4, index 1 and mode 1.
    /// </summary>
    public class ConfigBlockControlOutput : ConfigBlockBase
    {
        #region Static Members

        /// <summary>
        /// The fields listed in the class summary total 138 bytes, so 142 leaves four bytes for
        /// duration.
        /// </summary>
        private const int staticSize = 142;

        #endregion Static Members

        #region Members

        private string _controlOutputName;
        private string _controlOutputDescription;
        private LogicOutputEventType _controlOutputEventType;
        private UInt32 _eventId;
        private byte _index;
        private ControlOutputActionType _controlMode;
        /// <summary>
        /// Signed 16-bit, so the duration ranges from -32768 to 32767.
        /// </summary>
        private Int16 _duration;
        #endregion

        #region Construction/Destruction

        /// <summary>
        /// Fields keep their defaults here and are filled only by LoadBytesToBlock.
        /// </summary>
        public ConfigBlockControlOutput(byte[] bytes, int offsetToBlock)
            : base(bytes, offsetToBlock)
        {
            //Just for load, before configuration is sent
        }

        /// <summary>
        /// The channel is used both for the id and as Index.
        /// </summary>
        public ConfigBlockControlOutput(DeviceType deviceType, byte deviceId, byte channel, uint eventId, LogicOutputEventType outputEventType, ControlOutputActionType controlMode, Int16 duration, String name, String description, bool generatedByReleaseBuild)
            : base(ConfigBlockTypes.BLOCK_CONTROL_OUTPUT, CreateSpecificIdForDeviceChannel(deviceType, deviceId, channel), generatedByReleaseBuild)
        {
            // The byte channel goes into both the block id and Index, so the two always match for
            // blocks built here.
            _eventId = eventId;
            _index = channel;
            _controlMode = controlMode;
            _duration = duration;
            _controlOutputDescription = description;
            _controlOutputName = name;
            _controlOutputEventType = outputEventType;
            // ComputeCRC runs only after every field is assigned.
            ComputeCRC();
            //Just for creating, before configuration is sent
        }

        #endregion

        #region Properties

        /// <summary>
        /// All properties are read-only and are set only by the constructors or by loading.
        /// </summary>
        public String ControlOutputDescription
        {
            get
            {
                return _controlOutputDescription;
            }
        }

        public String ControlOutputName
        {
            get
            {
                return _controlOutputName;
            }
        }

        public byte Index
        {
            get
            {
                return _index;
            }
        }

        public uint EventId
        {
            get
            {
                return _eventId;
            }
        }

        public ControlOutputActionType ControlMode
        {
            get
            {
                return _controlMode;
            }
        }

        public Int16 Duration
        {
            get
            {
                return _duration;
            }
        }

        public LogicOutputEventType OutputEventType
        {
            get
            {
                return _controlOutputEventType;
            }
        }

        /// <summary>
        /// Packs the page code number in the low 16 bits and the zone in bits 23 to 16. For
        /// example, code 3 and zone 2 give 0x00020003.
        /// </summary>
        public static uint GetPageCodeZoneEventId(UInt16 pageCodeNo, byte zoneId)
        {
            // The byte zone is widened before the shift, and the page code fills the low 16 bits,
            // so the two never overlap; the largest inputs give 0x00FFFFFF.
            return pageCodeNo + (((UInt32)zoneId) << 16);
        }

        #endregion

        #region ConfigBlock Overrides

        /// <summary>
        /// Returns the bytes written, which is the base header plus the fields in a fixed order.
        /// </summary>
        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int offsetFromBlock = 0;
            offsetFromBlock += base.ConvertBlockToBytes(bytes, offsetToBlock);

            // The insert writes into a fixed 31-byte field at the running offset.
            offsetFromBlock += BigEndian.InsertBytes(_controlOutputName, bytes, offsetToBlock + offsetFromBlock, 31);
            offsetFromBlock += BigEndian.InsertBytes(_controlOutputDescription, bytes, offsetToBlock + offsetFromBlock, 100);
            // Convert.ToByte throws if an enum value does not fit in one byte.
            offsetFromBlock += BigEndian.InsertBytes(Convert.ToByte(_controlOutputEventType), bytes, offsetToBlock + offsetFromBlock);
            offsetFromBlock += BigEndian.InsertBytes(_eventId, bytes, offsetToBlock + offsetFromBlock);
            offsetFromBlock += BigEndian.InsertBytes(_index, bytes, offsetToBlock + offsetFromBlock);
            offsetFromBlock += BigEndian.InsertBytes(Convert.ToByte(_controlMode), bytes, offsetToBlock + offsetFromBlock);
            // Duration is written as Int16.
            offsetFromBlock += BigEndian.InsertBytes(_duration, bytes, offsetToBlock + offsetFromBlock);

            // The returned count has no pad byte.
            return offsetFromBlock;
        }

        /// <summary>
        /// Reads fields in the same order ConvertBlockToBytes writes them and returns the bytes
        /// consumed.
        /// </summary>
        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int offsetFromBlock = 0;
            offsetFromBlock += base.LoadBytesToBlock(bytes, offsetToBlock);

            // The whole 31-byte field is read, and the NUL padding is then trimmed from both ends.
            _controlOutputName = System.Text.Encoding.ASCII.GetString(bytes, offsetToBlock + offsetFromBlock, 31).Trim(new char[] { Convert.ToChar(0) });
            offsetFromBlock+=31;

            _controlOutputDescription = System.Text.Encoding.ASCII.GetString(bytes, offsetToBlock + offsetFromBlock, 100).Trim(new char[] { Convert.ToChar(0) });
            offsetFromBlock += 100;

            _controlOutputEventType = (LogicOutputEventType)BigEndian.ExtractByte(bytes, offsetToBlock + offsetFromBlock);
            offsetFromBlock += 1;

            _eventId = BigEndian.ExtractUInt32(bytes, offsetToBlock + offsetFromBlock);
            offsetFromBlock += 4;

            _index = bytes[offsetToBlock + offsetFromBlock];
            offsetFromBlock += 1;

            // The raw byte is cast to the enum without any range check.
            _controlMode = (ControlOutputActionType)bytes[offsetToBlock + offsetFromBlock];
            offsetFromBlock += 1;

            // Reads two big-endian bytes as a signed value.
            _duration = BigEndian.ExtractInt16(bytes, offsetToBlock + offsetFromBlock);
            // The offset advances 4 bytes after reading the 2-byte duration, so the load consumes
            // two more bytes than the write produced.
            offsetFromBlock += 4;

            return offsetFromBlock;
        }

        /// <summary>
        /// The length does not depend on the string contents, because name and description use
        /// fixed fields.
        /// </summary>
        public override int GetByteLength()
        {
            int byteLength = staticSize + base.GetByteLength();
            // The total is padded to an even byte count.
            byteLength = byteLength + byteLength % 2;

            return byteLength;
        }
        #endregion

        #region Overrides

        /// <summary>
        /// The base text comes first, and each field is then listed on its own line.
        /// </summary>
        public override String ToString()
        {
            StringBuilder sb = new StringBuilder("Config Block Control Output : \r\n");

            sb.Append(base.ToString());

            sb.Append("\t Control Output Name: " + _controlOutputName + "\r\n");
            sb.Append("\t Control Output Description: " + _controlOutputDescription + "\r\n");
            sb.Append("\t Event Type: " + _controlOutputEventType.ToString() + "\r\n");
            sb.Append("\t Event Id: " + _eventId.ToString() + "\r\n");
            sb.Append("\t Index: " + _index.ToString() + "\r\n");
            sb.Append("\t Control Mode: " + _controlMode.ToString() + "\r\n");
            sb.Append("\t Duration: " + _duration.ToString() + "\r\n");
            return sb.ToString();
        }

        #endregion
    }
}
