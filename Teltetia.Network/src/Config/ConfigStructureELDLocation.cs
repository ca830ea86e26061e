/*
 * Pairs a six-byte MAC address with a location string and converts them to and from a fixed
 * 47-byte block. The MAC fills the first 6 bytes and the location fills the remaining 41.
 * ConvertBlockToBytes and LoadBytesToBlock walk the fields in the same order, and both take the
 * location width from StaticSize, so the two methods and the constant must change together.
 */
using Teltetia.BinaryUtils;

namespace Teltetia.Network.Config
{
    public class ConfigStructureELDLocation : ConfigStructure
    {
        /// <summary>
        /// Total block size. The location field width is derived from it as 47 - 6 = 41 bytes.
        /// </summary>
        public const int StaticSize = 47;
        private byte[] macAddress;
        private string location;

        public ConfigStructureELDLocation(byte[] macAddress, string location)
        {
            this.macAddress = macAddress;
            this.location = location;
        }

        public ConfigStructureELDLocation(byte[] bytes, int offsetToBlock)
            : base(bytes,offsetToBlock)
        {
        }

        public byte[] MACAddress
        {
            get { return macAddress; }
            private set { macAddress = value; }
        }

        public string Location
        {
            get { return location; }
            private set { location = value; }
        }

        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int 
                offset = 0;
            offset += BigEndian.InsertBytes(MACAddress, bytes, offsetToBlock + offset);
            offset += BigEndian.InsertBytes(Location, bytes, offsetToBlock + offset, (StaticSize - 6));
            return offset;
        }

        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int 
                offset = 0;
            // The MAC is always read back as exactly six bytes, whatever length the array had when
            // it was written.
            MACAddress = BigEndian.ExtractBytes(bytes, offsetToBlock + offset, 6);
            offset += 6;
            Location = BigEndian.ExtractString(bytes, offsetToBlock + offset, (StaticSize - 6), true);
            offset += (StaticSize - 6);
            return offset;
        }

        public override int GetByteLength()
        {
            return StaticSize;
        }
    }
}
