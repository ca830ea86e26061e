/*
 * Lists the zones of one world that a page code uses, serialized as a one-byte count followed by
 * one byte per zone. The block's specific id packs the page number and the world id, so World and
 * PageNo read them back from the GUID rather than from fields. Loading and writing share the
 * count-then-zones order. GetByteLength is computed from the current list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Teltetia.BinaryUtils;

namespace Teltetia.Network.Config
{
    public class ConfigBlockPageCodeWorldZoneList : ConfigBlockBase
        {
            private const int StaticSize = 1; // byte num
            /// <summary>
            /// The create constructor stores the caller's list itself, not a copy.
            /// </summary>
            private List<byte> _zonelist;
            public ConfigBlockPageCodeWorldZoneList(UInt16 pageNo, byte worldId, List<byte> zones, bool generatedByReleaseBuild) 
                    : base(ConfigBlockTypes.BLOCK_PAGECODE_WORLDZONE_LIST, ConfigBlockPageCodeWorldZoneList.CreateSpecificId(pageNo, worldId), generatedByReleaseBuild)
            {
                this.Zonelist = zones;
                ComputeCRC();
            }
            //Load from in-memory byte array
            public ConfigBlockPageCodeWorldZoneList(byte[] bytes, int offsetToBlock) : base (bytes, offsetToBlock)
            {
            }
            public byte World
            {
                // Index 1 of the specific id holds the world byte placed there by
                // CreateSpecificId.
                get { return this.GUID.BlockId.SpecificBlockId[1]; }
            }
            public UInt16 PageNo
            { get { return Convert.ToUInt16(this.GUID.BlockId.Id & 0x0000FFFF); } }
            public List<byte> Zonelist
            {
                get { return _zonelist; }
                private set { _zonelist = value; }
            }
            #region Base Methods
            public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
            {
                int offset = 0;
                offset += base.ConvertBlockToBytes(bytes, offsetToBlock);
                // Convert.ToByte throws OverflowException above 255 zones, so a list can hold at
                // most 255.
                bytes[offsetToBlock + offset] = Convert.ToByte(this.Zonelist.Count);
                offset += 1;
                foreach(byte zone in this.Zonelist)
                {
                    offset += BigEndian.InsertBytes(zone, bytes, offsetToBlock + offset);
                }
                return offset;
            }
            internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
            {
                int offset = 0;
                byte zonecount = 0;
                offset += base.LoadBytesToBlock(bytes, offsetToBlock);
                zonecount = bytes[offsetToBlock + offset];
                offset += 1;
                // The capacity is preset to the count; a count of 0 gives an empty list and the
                // loop does not run.
                _zonelist = new List<byte>(zonecount);
                for(int i = 0; i < zonecount; i++)
                {
                    this.Zonelist.Add(bytes[offsetToBlock + offset]);
                    offset += 1;
                }
                return offset;
            }
            public override int GetByteLength()
            {
                // One count byte plus one byte per zone plus the base, rounded up to even. For
                // example, 4 zones and a 10-byte base give 15, padded to 16.
                int tempSize = this.Zonelist.Count + 1 + base.GetByteLength();
                // Make sure it's padded thus divisible by 2!
                return tempSize + (tempSize % 2);
            }
            #endregion
            /// <summary>
            /// The layout is a zero byte, the world id, then the page number high byte first. For
            /// example, page 0x0102 in world 5 gives {0, 5, 1, 2}.
            /// </summary>
            private static byte[] CreateSpecificId(ushort pageNo, byte worldId)
            {
                return new byte[] {0, worldId, Convert.ToByte(pageNo >> 8), Convert.ToByte(pageNo & 0xFF)};
                
            }
             public override string ToString()
            {
                // Appends each zone on its own line after the base description.
                StringBuilder description = new StringBuilder("Config Block PageCode WorldZoneList " + base.ToString());
                description.Append("Zone List:");
                foreach (byte zone in this.Zonelist)
                {
                    description.Append("\r\n\t Zone: " + zone.ToString());
                }
                return description.ToString();
            }
    }
}
