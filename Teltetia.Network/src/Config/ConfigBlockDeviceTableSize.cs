/*
 * Keeps a single 32-bit device table size for one device, whose type and id form the specific id.
 * The value is written or read big-endian straight after the base header. ToString prints the base
 * block text followed by the size.
 */
using System.Text;
using Teltetia.Devices;

namespace Teltetia.Network.Config
{
    public class ConfigBlockDeviceTableSize : ConfigBlockBase
    {
        private const int StaticSize = 4; // 32 bit
        private int _deviceTableSize;

        public ConfigBlockDeviceTableSize(DeviceType deviceType, byte id, int deviceTableSize, bool generatedByReleaseBuild)
            : base(ConfigBlockTypes.BLOCK_DEVTABLESIZE, CreateSpecificIdForDevice(deviceType, id), generatedByReleaseBuild)
        {
            DeviceTableSize = deviceTableSize;
            ComputeCRC();
        }

        public ConfigBlockDeviceTableSize(byte[] bytes, int offsetToBlock)
            : base(bytes, offsetToBlock)
        {
        }
        public int DeviceTableSize
        {
            get { return _deviceTableSize; }
            private set { _deviceTableSize = value; }
        }

        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            var length = 0;
            length += base.ConvertBlockToBytes(bytes, offsetToBlock);
            // Writes four bytes. LoadBytesToBlock reads them with ExtractInt32 and advances by the
            // same 4.
            length += BinaryUtils.BigEndian.InsertBytes(DeviceTableSize, bytes, offsetToBlock + length);//32bit
            return length;
        }

        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            var length = 0;
            length += base.LoadBytesToBlock(bytes, offsetToBlock);
            DeviceTableSize = BinaryUtils.BigEndian.ExtractInt32(bytes, offsetToBlock + length);
            length += 4;
            return length;
        }

        public override int GetByteLength()
        {
            var length = StaticSize + base.GetByteLength();
            // The payload is always 4 bytes, so padding is added only when the base length is odd.
            return length + length % 2; // align 16 bit
        }

        public override string ToString()
        {
            // Each line ends with CRLF, and the size line is tab-indented under the base text.
            var sb = new StringBuilder("Config Block Device Table Size : \r\n");
            sb.Append(base.ToString());
            sb.Append("\t Max Device Table Size: " + DeviceTableSize + "\r\n");
            return sb.ToString();
        }
    }
}
