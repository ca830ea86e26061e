/*
 * Builds the root config block that indexes the others: it names the device, carries a config id,
 * records the total size of the configuration and lists the GUID of each block that belongs to it.
 * The create constructor sorts the supplied blocks largest first, takes their GUIDs in that order
 * and sums their byte lengths. ConvertBlockToBytes writes this data and, as a side effect,
 * computes a CRC32 over the size field and the GUID list, exposed as RCBGUIDCRC32.
 * LoadBytesToBlock reverses the layout and derives the summed block size from the stored total.
 */
using System;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using Teltetia.BinaryUtils;
using Teltetia.Devices;

namespace Teltetia.Network.Config
{
    public class ConfigBlockRoot : ConfigBlockBase
    {
        /// <summary>
        /// 31 bytes of name and 4 bytes of total size. The GUID count and entries, the device and
        /// the config id are added separately in GetByteLength.
        /// </summary>
        private const int StaticSize = 35; // 31 name, 4 total config size
        private ConfigStructureDevice _device = null;
        private string _name = null;
        private ConfigStructureConfigID _configId = null;
        private uint _sizeOfConfigBlocks = (uint)0;
        /// <summary>
        /// Field initializers run before any base constructor, so this list exists even if
        /// LoadBytesToBlock is called during base construction.
        /// </summary>
        private List<ConfigBlockGUIDStructure> _blockGUIDs = new List<ConfigBlockGUIDStructure>();
        /// <summary>
        /// Remains 0 until ConvertBlockToBytes has run on this instance.
        /// </summary>
        private uint _rcbGUIDCRC32 = (uint)0;

        //Create new
        public ConfigBlockRoot(ConfigStructureConfigID configId, string name, DeviceType deviceType, byte id, List<ConfigBlockBase> blocks, bool generatedByReleaseBuild) :
            base(ConfigBlockTypes.BLOCK_ROOTCONFIG, ConfigBlockBase.CreateSpecificIdForDevice(deviceType, id), generatedByReleaseBuild)
        {
            _name = name;
            _device = new ConfigStructureDevice(deviceType, id);
            _configId = configId;
            // Sorts the caller's list in place. List.Sort is not stable, so blocks of equal size
            // may end up in either order.
            blocks.Sort(CompareConfigBlockSizesForDescendingOrderSort);
            foreach (ConfigBlockBase block in blocks)
            {
                _blockGUIDs.Add(block.GUID);
                // Each size comes from GetByteLength, so it includes that block's own padding.
                _sizeOfConfigBlocks += (uint)block.GetByteLength();
            }
            ComputeCRC();
        }
        //Load from file
        public ConfigBlockRoot(byte[] bytes, int offsetToBlock) : base(bytes, offsetToBlock) { }

        public uint TotalConfigSize
        {
            // The other blocks' sizes plus this block's own padded length. For example, blocks of
            // 40 and 24 bytes with a 60-byte root give 124.
            get { return _sizeOfConfigBlocks + (uint)GetByteLength(); }
        }
        public ConfigStructureDevice Device
        {
            get { return _device; }
        }
        public string Name
        {
            get { return _name; }
        }
        public ConfigStructureConfigID ConfigIdStructure
        {
            get { return _configId; }
            private set { _configId = value; }
        }
        public List<ConfigBlockGUIDStructure> GUIDs
        {
            get { return _blockGUIDs; }
            set { _blockGUIDs = value; }
        }
        /// <summary>
        /// True when the root references no blocks at all.
        /// </summary>
        public bool IsInactiveNullRCB
        {
            get { return (GUIDs.Count == 0) ? true : false; }
        }
        public uint RCBGUIDCRC32
        { 
            get{ return _rcbGUIDCRC32;}
        }
        #region Base Methods
        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int offset = 0;
            offset += base.ConvertBlockToBytes(bytes, offsetToBlock);
            offset += Device.ConvertBlockToBytes(bytes, offsetToBlock + offset);
            offset += BigEndian.InsertBytes(Name, bytes, offsetToBlock + offset, 31);
            offset += ConfigIdStructure.ConvertBlockToBytes(bytes, offsetToBlock + offset);
            // Marks where the CRC region begins. The region covers the total size, the GUID count
            // and the GUIDs, and ends at the last GUID byte, so the header, device, name, config
            // id and padding are excluded. The result is stored in _rcbGUIDCRC32 each time this
            // method runs.
            int offsetForCRC = offset;
            offset += BigEndian.InsertBytes(TotalConfigSize, bytes, offsetToBlock + offset);
            // The count is 16 bits; Convert.ToUInt16 throws OverflowException beyond 65535 GUIDs.
            offset += BigEndian.InsertBytes(Convert.ToUInt16(GUIDs.Count), bytes, offsetToBlock + offset);
            for (int i = 0; i < _blockGUIDs.Count; i++)
            {
                offset += _blockGUIDs[i].ConvertBlockToBytes(bytes, offsetToBlock + offset);
            }
            //Skip padding when computing CRC
            _rcbGUIDCRC32 = CRC32.ComputeCRC(bytes, offsetToBlock + offsetForCRC, offset - offsetForCRC, true);
            return offset;
        }
        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int offset = 0;
            ushort numDevices = 0;
            offset += base.LoadBytesToBlock(bytes, offsetToBlock);
            // The device structure is created on first load; if one already exists, its contents
            // are reloaded in place.
            if (Device == null)
            {
                _device = new ConfigStructureDevice(bytes, offsetToBlock + offset);
                offset += _device.GetByteLength();
            }
            else
            {
                offset += Device.LoadBytesToBlock(bytes, offsetToBlock + offset);
            }
            _name = BigEndian.ExtractString(bytes, offsetToBlock + offset, 31, true);
            offset = offset + 31;
            ConfigIdStructure = new ConfigStructureConfigID(bytes, offsetToBlock + offset);
            offset += ConfigIdStructure.GetByteLength();
            // The stored total is read here but used only after the GUIDs are loaded, because
            // GetByteLength depends on them.
            uint totalSize = BigEndian.ExtractUInt32(bytes, offsetToBlock + offset);
            offset += 4;
            numDevices = BigEndian.ExtractUInt16(bytes, offsetToBlock + offset);
            offset += 2;
            for (int i = 0; i < numDevices; i++)
            {
                // Each entry's length comes from the parsed structure rather than from a fixed
                // size.
                ConfigBlockGUIDStructure guid = new ConfigBlockGUIDStructure(bytes, offsetToBlock + offset);
                offset += guid.GetByteLength();
                _blockGUIDs.Add(guid);
            }
            // Subtracting this block's own length, now that the GUIDs are loaded, recovers the sum
            // of the other blocks' sizes. For example, a total of 124 with a 60-byte root gives
            // 64.
            _sizeOfConfigBlocks = totalSize - (uint)GetByteLength();
            return offset;
        }
        public override int GetByteLength()
        {
            // Starts at 2 to cover the 16-bit GUID count that precedes the entries.
            int lengthOfBlockGUIDs = 2;
            foreach (ConfigBlockGUIDStructure guidStructure in this.GUIDs)
            {
                lengthOfBlockGUIDs += guidStructure.GetByteLength();
            }
            // Requires Device and ConfigIdStructure to be set; both the create constructor and
            // LoadBytesToBlock fill them.
            int tempSize = StaticSize + Device.GetByteLength() + ConfigIdStructure.GetByteLength() + lengthOfBlockGUIDs +
                base.GetByteLength();
            // Make sure it's padded thus divisible by 2!
            return tempSize + (tempSize % 2);
        }
        public override string ToString()
        {
            StringBuilder description = new StringBuilder("Config Block Root: \r\n");
            description.Append(base.ToString());
            description.Append("\t Device Type: " + Device.DeviceType.ToString() + "\r\n" +
                  "\t Id: " + Device.Id.ToString() + "\r\n" +
                  "\t Name: " + Name + "\r\n" +
                  "\t Config Id: " + ConfigIdStructure.ToString());
            description.Append("\r\n\t Total Config Length: " + TotalConfigSize.ToString() +
                  "\r\n\t Number of GUIDs: " + GUIDs.Count.ToString() +
                  "\r\n\t Guid Blocks : \r\n");
            foreach (ConfigBlockGUIDStructure guid in GUIDs)
            {
                description.Append("\t\t" + guid.ToString() + "\r\n");
            }
            return description.ToString();
        }
        #endregion
        #region Sort Comparison Methods
        /// <summary>
        /// Returns y's size minus x's, so larger blocks sort first. For example, x at 10 bytes and
        /// y at 20 give 10, which places x after y.
        /// </summary>
        private int CompareConfigBlockSizesForDescendingOrderSort(ConfigBlockBase x, ConfigBlockBase y)
        {
            int sizeOfX = x.GetByteLength();
            int sizeOfY = y.GetByteLength();
            int diff = sizeOfY - sizeOfX;
            return diff;
        }
        #endregion
    }
}
