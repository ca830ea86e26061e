/*
 * Serialises a config block whose payload is a single 16-bit contact closure value, written
 * big-endian directly after the base header. The building constructor stores the value and then
 * computes the CRC, while the byte-array constructor passes the buffer to the base constructor.
 * ConvertBlockToBytes and LoadBytesToBlock both let the base handle the header first, then
 * continue from the offset the base returns.
 */
using System.Text;
using Teltetia.BinaryUtils;
using Teltetia.Devices;

namespace Teltetia.Network.Config
{
    /// <summary>
    /// Holds a single 16-bit contact closure value after the base header.
    /// </summary>
    public class ConfigBlockContactClosure : ConfigBlockBase
    {
        /// <summary>
        /// The 2 bytes of the value, added to the base length in GetByteLength.
        /// </summary>
        private const int StaticSize = 2;

        private ushort contactClosure;
        /// <summary>
        /// The setter does not recompute the CRC.
        /// </summary>
        public ushort ContactClosure { get { return contactClosure; } set { contactClosure = value; } }


        public ConfigBlockContactClosure(byte[] bytes, int offsetToBlock) : base(bytes, offsetToBlock)
        {
        }


        public ConfigBlockContactClosure(DeviceType deviceType, byte id, ushort contactClosure, bool generatedByReleaseBuild)
            : base(ConfigBlockTypes.BLOCK_CONTACTCLOSURE, CreateSpecificIdForDevice(deviceType, id), generatedByReleaseBuild)
        {
            this.contactClosure = contactClosure;

            // Runs after the value is stored, so the checksum takes it in.
            ComputeCRC();
        }

        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int offset = 0;

            offset += base.ConvertBlockToBytes(bytes, offsetToBlock);

            // The value goes at the cursor the header left, and its 2 returned bytes complete the
            // written count.
            offset += BigEndian.InsertBytes(contactClosure, bytes, offsetToBlock + offset);

            return offset;
        }

        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int offset = 0;

            offset += base.LoadBytesToBlock(bytes, offsetToBlock);

            // Mirrors the write by reading the 2 bytes right after the header, big-endian.
            contactClosure = BigEndian.ExtractUInt16(bytes, offsetToBlock + offset);
            offset += 2;

            return offset;
        }

        public override int GetByteLength()
        {
            // For example, a base length of 11 gives 13, which is padded to 14.
            int size = StaticSize + base.GetByteLength();

            return size + (size % 2);
        }

        public override string ToString()
        {
            // The label comes first, then the base's lines, then the value in decimal.
            StringBuilder builder = new StringBuilder("Contact Closure: \r\n");

            builder.Append(base.ToString());

            builder.Append(string.Format("\t Contact Closure : {0}\r\n", contactClosure));

            return builder.ToString();
        }
    }
}
