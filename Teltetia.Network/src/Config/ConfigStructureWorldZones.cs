/*
 * Holds an id and a list of zone bytes in a variable-length block: the id byte, a one-byte count,
 * then one byte per zone. GetByteLength follows the current list size, so the reported length
 * stays equal to what ConvertBlockToBytes writes. Example: id 5 with zones {1, 2, 3} becomes 05 03
 * 01 02 03, 5 bytes.
 */
using System;
using System.Collections.Generic;
using Teltetia.BinaryUtils;

namespace Teltetia.Network.Config
{
    public class ConfigStructureWorldZones : ConfigStructure
    {
        private const int StaticSize = 2;

        private byte _id;

        /// <summary>
        /// The field initializer means a freshly loaded object already has an empty list for
        /// LoadBytesToBlock to add to.
        /// </summary>
        private List<byte> _zones = new List<byte>();

        public ConfigStructureWorldZones(byte id, List<byte> zones)
        {
            Id = id;
            // The given list is stored by reference, so later changes to it change what is
            // written. A null list makes Count throw when the block is written or measured.
            Zones = zones;
        }

        public ConfigStructureWorldZones(byte[] bytes, int offsetToBlock)
            : base(bytes, offsetToBlock)
        {
        }

        public byte Id
        {
            get { return _id; }
            private set { _id = value; }
        }

        public List<byte> Zones
        {
            get { return _zones; }
            private set { _zones = value; }
        }


        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int bytesUsed = 0;
            
            bytes[offsetToBlock + bytesUsed] = Id;
            bytesUsed++;

            // The count must fit in one byte; more than 255 zones makes Convert.ToByte throw
            // OverflowException.
            bytes[offsetToBlock + bytesUsed] = Convert.ToByte(Zones.Count);
            bytesUsed++;

            foreach (byte zoneId in Zones)
            {
                bytes[offsetToBlock + bytesUsed] = zoneId;
                bytesUsed++;
            }

            return bytesUsed;
        }

        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int bytesUsed = 0;
            Id = bytes[offsetToBlock + bytesUsed];
            bytesUsed++;
            // A count of 0 gives an empty list and a 2-byte block. The loop reads exactly count
            // bytes after the header.
            int zoneCount = bytes[offsetToBlock + bytesUsed];
            bytesUsed++;
            for (int i = 0; i < zoneCount; i++)
            {
                byte zoneId = bytes[offsetToBlock + bytesUsed];
                bytesUsed++;
                // Zones are appended to whatever the list already holds.
                Zones.Add(zoneId);
            }

            return bytesUsed;
        }

        public override int GetByteLength()
        {
            int zoneCount = Zones.Count;
            // 2 header bytes plus one byte for each zone.
            return StaticSize + zoneCount;
        }
    }
}
