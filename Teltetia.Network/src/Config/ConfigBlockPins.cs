/*
 * Carries a device's PIN settings, a lockout duration, an enable flag and a list of PIN groups,
 * and serializes them big-endian after the base block's bytes. Either data constructor assigns the
 * settings and then computes the CRC; they differ only in how the specific id is formed, from the
 * device alone or from the device plus an item. Writing emits the fixed fields, a 16-bit group
 * count and each group's id and PIN, while reading rebuilds each group from the buffer and
 * advances by that group's own length.
 */
using System;
using System.Collections.Generic;
using Teltetia.Devices;
using Teltetia.BinaryUtils;

namespace Teltetia.Network.Config
{
    public class ConfigBlockPins : ConfigBlockBase
    {
        #region Constructors

        public ConfigBlockPins(DeviceTypeId device, bool pinEnable, List<ConfigStructurePinGroup> pinGroups,
                               UInt16 lockOutTimerDurationInSeconds, bool generatedByReleaseBuild)
            : base(ConfigBlockTypes.BLOCK_PINS, CreateSpecificIdForDevice(device), generatedByReleaseBuild)
        {
            PinEnabled = pinEnable;
            PinGroups = pinGroups;
            LockOutTimerDurationInSeconds = lockOutTimerDurationInSeconds;

            ComputeCRC();
        }

        /// <summary>
        /// Includes deviceItem in the specific id, so the id differs for each item of the same
        /// device.
        /// </summary>
        public ConfigBlockPins(DeviceType deviceType, byte deviceId, byte deviceItem, bool pinEnable, List<ConfigStructurePinGroup> pinGroups,
                               UInt16 lockOutTimerDurationInSeconds, bool generatedByReleaseBuild)
            : base(ConfigBlockTypes.BLOCK_PINS, CreateSpecificIdForDeviceItem(deviceType, deviceId, deviceItem), generatedByReleaseBuild)
        {
            PinEnabled = pinEnable;
            PinGroups = pinGroups;
            LockOutTimerDurationInSeconds = lockOutTimerDurationInSeconds;

            ComputeCRC();
        }

        public ConfigBlockPins(byte[] bytes, int offset)
            : base(bytes, offset)
        {
        }

        #endregion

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

        public bool PinEnabled
        {
            get { return _pinEnabled; }
            private set { _pinEnabled = value; }
        }

        private UInt16 _lockTimer;
        private bool _pinEnabled;
        private List<ConfigStructurePinGroup> _pinGroups;

        #endregion

        #region Methods

        /// <summary>
        /// Field order is lockout timer, enable flag, group count, then the groups;
        /// Convert.ToUInt16 throws OverflowException for more than 65535 groups.
        /// </summary>
        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            var localOffset = 0;

            localOffset += base.ConvertBlockToBytes(bytes, offsetToBlock);
            localOffset += BigEndian.InsertBytes(LockOutTimerDurationInSeconds, bytes,
                                                 offsetToBlock + localOffset);
            localOffset += BigEndian.InsertBytes(PinEnabled, bytes,
                                                 offsetToBlock + localOffset);
            localOffset += BigEndian.InsertBytes(Convert.ToUInt16(PinGroups.Count), bytes,
                                                 offsetToBlock + localOffset);
            foreach (var pinGroup in PinGroups)
            {
                localOffset += BigEndian.InsertBytes(pinGroup.GroupId, bytes, offsetToBlock + localOffset);
                localOffset += BigEndian.InsertBytes(pinGroup.GroupPin, bytes, offsetToBlock + localOffset);
            }

            return localOffset;
        }

        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            var localOffset = 0;

            // Relative to the end of the base part, the timer takes bytes 0-1, the flag byte 2 and
            // the count bytes 3-4, matching the 5 in StaticSize; groups start at byte 5.
            localOffset += base.LoadBytesToBlock(bytes, offsetToBlock);
            LockOutTimerDurationInSeconds = BigEndian.ExtractUInt16(bytes, offsetToBlock + localOffset);
            localOffset += 2;
            PinEnabled = BigEndian.ExtractBool(bytes, offsetToBlock + localOffset);
            localOffset += 1;
            var numberOfPinGroups = BigEndian.ExtractUInt16(bytes, offsetToBlock + localOffset);
            localOffset += 2;
            // Replaces any earlier list, so loading a second time does not append to old groups.
            PinGroups = new List<ConfigStructurePinGroup>();
            for (var pinGroupBlock = 0; pinGroupBlock < numberOfPinGroups; ++pinGroupBlock)
            {
                var newPinGroup = new ConfigStructurePinGroup(bytes, offsetToBlock + localOffset);
                PinGroups.Add(newPinGroup);
                // Advances by the length the group itself reports, so the loop does not depend on
                // a fixed group size.
                localOffset += newPinGroup.GetByteLength();
            }
            return localOffset;
        }

        public override int GetByteLength()
        {
            // Sums each group's own length; an empty list contributes 0, leaving StaticSize plus
            // the base length before padding.
            var pinGroupByteLength = 0;
            foreach (var pinGroup in PinGroups)
            {
                pinGroupByteLength += pinGroup.GetByteLength();
            }
            var length = StaticSize + pinGroupByteLength + base.GetByteLength();
            return length + length % 2; //pad to 16 bit boundry
        }

        #endregion

        private static int StaticSize = 5; //Pin Enable (bool) LockOutTimer(UShort) and size of PinGroups
    }
}
