/*
 * Stores a device's list of paging priorities as a one-byte count followed by one byte per
 * priority, after the base block's bytes. The data constructor assigns the list and computes the
 * CRC, the byte constructor defers to the base class, and LoadBytesToBlock rebuilds the list from
 * the count it reads.
 */
using Teltetia.Devices;
using Teltetia.BinaryUtils;
using System;
using System.Collections.Generic;

namespace Teltetia.Network.Config
{
    public class ConfigBlockPageActiveRelays : ConfigBlockBase
    {
        #region Constructors

        /// <summary>
        /// Keeps the caller's list instance rather than a copy, and computes the CRC only after it
        /// is assigned.
        /// </summary>
        public ConfigBlockPageActiveRelays(DeviceType deviceType, byte id, List<byte> priorities, bool generatedByReleaseBuild)
            : base(ConfigBlockTypes.BLOCK_PAGE_ACTIVE_RELAYS, CreateSpecificIdForDevice(deviceType, id), generatedByReleaseBuild)
        {
            PagingPriorities = priorities;
            ComputeCRC();
        }
        public ConfigBlockPageActiveRelays(byte[] bytes, int offsetToBlock)
            : base(bytes, offsetToBlock)
        {
        }

        #endregion

        #region Properties

        public List<byte> PagingPriorities
        {
            get { return _pagingPriorities; }
            private set { _pagingPriorities = value; }
        }
        private List<byte> _pagingPriorities;

        #endregion

        #region Methods

        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            var localOffset = 0;

            localOffset += base.ConvertBlockToBytes(bytes, offsetToBlock);
            // Convert.ToByte throws OverflowException when more than 255 priorities are held, so
            // the list must stay within a one-byte count; an empty list writes only the count byte
            // 0.
            localOffset += BigEndian.InsertBytes(Convert.ToByte(PagingPriorities.Count), bytes, localOffset + offsetToBlock);
            foreach (var priority in PagingPriorities)
            {
                localOffset += BigEndian.InsertBytes(priority, bytes, localOffset + offsetToBlock);
            }

            return localOffset;
        }

        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            var localOffset = 0;

            localOffset += base.LoadBytesToBlock(bytes, offsetToBlock);
            var numberOfPriorities = BigEndian.ExtractByte(bytes, localOffset + offsetToBlock);
            localOffset += 1;
            // Capacity is the count just read; with 3 priorities, three bytes follow the count,
            // making 4 bytes after the base part.
            PagingPriorities = new List<byte>(numberOfPriorities);
            for (var idx = 0; idx < numberOfPriorities; ++idx)
            {
                PagingPriorities.Add(BigEndian.ExtractByte(bytes, localOffset + offsetToBlock));
                localOffset += 1;
            }
            return localOffset;
        }

        public override int GetByteLength()
        {
            // With 3 priorities and a base length of 10 the sum is 14 and stays 14; with 4 it is
            // 15 and pads to 16.
            var length = StaticSize + PagingPriorities.Count + base.GetByteLength();
            return length + length % 2; //pad to 16 bit boundry
        }

        #endregion

        private const int StaticSize = 1; //number of Paging Priorities
    }
}
