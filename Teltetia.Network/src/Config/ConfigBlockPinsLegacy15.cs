/*
 * Reads and writes an older PIN security block: the ConfigBlockBase header, a big-endian 16-bit
 * lockout timer in seconds, a 16-bit count of PIN groups, and then each group's id and PIN. The
 * writer emits GroupId and GroupPin directly. The reader builds each ConfigStructurePinGroup from
 * the buffer, and GetByteLength sums each group's own GetByteLength. The group structure's
 * reported size must therefore equal the bytes those two fields take. The value constructor keeps
 * the caller's list and then calls ComputeCRC.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Teltetia.BinaryUtils;
using Teltetia.Devices;

namespace Teltetia.Network.Config
    {
    #region Block Version 1.5

    /// <summary>
    /// Config block of PIN security
    /// </summary>
    public class ConfigBlockPinsLegacy15 : ConfigBlockBase
        {
        /// <summary>
        /// Covers only the timer and the group count; the groups are measured one by one in
        /// GetByteLength.
        /// </summary>
        private static Int32 StaticSize = 4; // size of all attributes: 2 for lock timer, 2 for the number of pin groups

        #region Attributes
        private UInt16   _lockTimer;
        private List<ConfigStructurePinGroup> _pinGroups;
        #endregion

        #region Constructors

        public ConfigBlockPinsLegacy15( DeviceTypeId device, List<ConfigStructurePinGroup> pinGroups, UInt16 lockOutTimerDurationInSeconds, Boolean generatedByReleaseBuild )
            : base( ConfigBlockTypes.BLOCK_PINS_DEPRECATEDV15, ConfigBlockBase.CreateSpecificIdForDevice( device ), generatedByReleaseBuild )
            {
            // Keeps the caller's list reference, so changes made to that list later also change
            // what this block writes.
            this.PinGroups = pinGroups;
            this.LockOutTimerDurationInSeconds = lockOutTimerDurationInSeconds;
            ComputeCRC();
            }

        public ConfigBlockPinsLegacy15( Byte[] bytes, Int32 offset )
            : base( bytes, offset )
            {
            }
        #endregion Constructors

        #region Properties

        public UInt16 LockOutTimerDurationInSeconds
            {
            get { return _lockTimer; }
            private set { _lockTimer = value; }
            }
        public List<ConfigStructurePinGroup> PinGroups
            {
            get { return _pinGroups; }
            private set { _pinGroups = value; }
            }
        #endregion Properties

        #region ConfigBlockBase Implementation

        public override Int32 ConvertBlockToBytes( byte[] bytes, int offsetToBlock )
            {
            Int32 byteCount = 0;

            byteCount += base.ConvertBlockToBytes( bytes, offsetToBlock );
            byteCount += BigEndian.InsertBytes( this.LockOutTimerDurationInSeconds, bytes, offsetToBlock + byteCount );
            // The group count is narrowed to 16 bits, and Convert.ToUInt16 throws
            // OverflowException for more than 65535 groups.
            byteCount += BigEndian.InsertBytes( Convert.ToUInt16(this.PinGroups.Count), bytes, offsetToBlock + byteCount );
            foreach (ConfigStructurePinGroup structure in this.PinGroups)
                {
                byteCount += BigEndian.InsertBytes( structure.GroupId, bytes, offsetToBlock + byteCount );
                byteCount += BigEndian.InsertBytes( structure.GroupPin, bytes, offsetToBlock + byteCount );
                }
            return byteCount;
            }

        internal override int LoadBytesToBlock( Byte[] bytes, Int32 offsetToBlock )
            {
            Int32 byteCount = 0;

            byteCount += base.LoadBytesToBlock( bytes, offsetToBlock );
            this.LockOutTimerDurationInSeconds = BigEndian.ExtractUInt16( bytes, offsetToBlock + byteCount );
            byteCount += 2;
            UInt16 groupCount= BigEndian.ExtractUInt16( bytes, offsetToBlock + byteCount );
            byteCount += 2;
            // A new list replaces any previous groups, so loading never appends to old entries.
            this.PinGroups = new List<ConfigStructurePinGroup>( );
            for (int i = 0; i < groupCount; i++)
                {
                ConfigStructurePinGroup structure = new ConfigStructurePinGroup( bytes, offsetToBlock + byteCount );
                this.PinGroups.Add( structure );
                // Advances by the group's own reported length rather than by a fixed size.
                byteCount += structure.GetByteLength();
                }
            return byteCount;
            }
        public override Int32 GetByteLength()
            {
            int attributesSize = 0;
            foreach (ConfigStructurePinGroup structure in this.PinGroups)
                {
                attributesSize += structure.GetByteLength();
                }
            int byteLength = ConfigBlockPinsLegacy15.StaticSize + attributesSize + base.GetByteLength();
            // With two groups of n bytes each the total is 4 + 2n plus the header length, padded
            // to even if odd.
            return byteLength + (byteLength % 2);
            }
        #endregion ConfigBlockBase Implementation
        }

    #endregion Block Version 1.5
    }
