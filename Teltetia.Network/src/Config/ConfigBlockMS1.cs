/*
 * Holds a device's player count, time zone text and time server text, and converts them to and
 * from big-endian bytes with fixed-width fields. After the base header, the layout is one raw byte
 * for the player count, a 200-byte time zone field and a 100-byte server field. Every field
 * therefore starts at a fixed offset, whatever the strings hold. The setters are private, so the
 * values come only from the constructor or from loading.
 */
using System.Text;
using Teltetia.BinaryUtils;
using Teltetia.Devices;

namespace Teltetia.Network.Config
{

    public class ConfigBlockMS1 : ConfigBlockBase
    {
        /// <summary>
        /// Fixed size added to the base header size in GetByteLength; it does not vary with the
        /// string contents.
        /// </summary>
        private const int StaticSize = 305;

        private string _timeZone;
        private string _ntpServer;
        private byte _numPlayers;

        public ConfigBlockMS1(byte[] bytes, int offsetToBlock) : base(bytes, offsetToBlock)
        {
        }


        public ConfigBlockMS1(DeviceType deviceType, byte id, byte numPlayers, string timeZone, string ntpServer, bool generatedByReleaseBuild)
            : base(ConfigBlockTypes.BLOCK_MS1, CreateSpecificIdForDevice(deviceType, id), generatedByReleaseBuild)
        {
            TimeZone = timeZone;
            NTPServer = ntpServer;
            NumPlayers = numPlayers;
            ComputeCRC();
        }

        public string TimeZone
        {
            get { return _timeZone; }
            private set { _timeZone = value; }
        }

        public string NTPServer
        {
      
            get {return _ntpServer;}
            private set { _ntpServer = value; }
        }

        public byte NumPlayers
        {
            get { return _numPlayers; }
            private set { _numPlayers = value; }
        }

        #region - Access -

        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int offset = 0;

            offset += base.ConvertBlockToBytes(bytes, offsetToBlock);
            // The player count is a single raw byte, so no byte-order conversion is needed.
            bytes[offsetToBlock + offset] = NumPlayers;
            offset += 1;
            // The read side advances by exactly 200 and then 100 bytes, so these writes must use
            // those widths for the fields to line up.
            offset += BigEndian.InsertBytes(TimeZone, bytes, offsetToBlock + offset, 200);
            offset += BigEndian.InsertBytes(NTPServer, bytes, offsetToBlock + offset, 100);

            return offset;
        }

        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int offset = 0;

            offset += base.LoadBytesToBlock(bytes, offsetToBlock);
            NumPlayers = bytes[offsetToBlock + offset];
            offset += 1;
            TimeZone = BigEndian.ExtractString(bytes, offsetToBlock + offset, 200, true);
            offset += 200;
            NTPServer = BigEndian.ExtractString(bytes, offsetToBlock + offset, 100, true);
            offset += 100;

            return offset;
        }

        public override int GetByteLength()
        {
            // Odd totals are padded up to an even byte count, so every instance reports the same
            // length.
            int size = StaticSize + base.GetByteLength();
            return size + (size % 2);
        }

        #endregion

        public override string ToString()
        {
            StringBuilder serializer = new StringBuilder("Config Block MS1 : \r\n");
            serializer.Append(base.ToString());
            serializer.Append("\t No. Of Players : " + NumPlayers.ToString() + "\r\n");
            serializer.Append("\t TimeZone : " + TimeZone.ToString() + "\r\n");
            return serializer.ToString();
        }

    }
}
