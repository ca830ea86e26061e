/*
 * Packs one amplifier's failover and alarm settings into an 8-byte payload after the base block
 * header, and unpacks them again. Eight alarm and failover flags share a single bit-packed byte.
 * That byte is followed by the failover mode, the backup device id and five more flags, each
 * taking a full byte. The building constructor takes every value and finishes with ComputeCRC; the
 * loading constructor leaves the fields to be filled from the byte array. ConvertBlockToBytes and
 * LoadBytesToBlock must keep the same byte and bit order, and both return the header length plus
 * 8.
 */
using System;
using Teltetia.Devices;

namespace Teltetia.Network.Config
{
    /// <summary>
    /// Amplifier-wide failover and alarm settings for one device, packed into 8 bytes.
    /// </summary>
    public class ConfigBlockTeltetiaAmplifier : ConfigBlockBase
    {
        /// <summary>
        /// 1 flags byte + failover mode + backup id + primary + 4 redundancy bytes = 8.
        /// </summary>
        private const int StaticSize = 8; // 64 bit

        /// <summary>
        /// Written as a single byte, so only enum values 0 to 255 round-trip, and read back with an
        /// unchecked cast.
        /// </summary>
        private AmplifierFailoverMode _failoverMode;
        private byte _backupDeviceId;
        /// <summary>
        /// Takes its own byte at payload offset 3, after the flag byte, the failover mode and the
        /// backup id.
        /// </summary>
        private bool _primary;
        /// <summary>
        /// These four redundancy flags fill payload bytes 4 to 7, in the order 12, 34, 56, 78.
        /// </summary>
        private bool _chans12AreRedundant;
        private bool _chans34AreRedundant;
        private bool _chans56AreRedundant;
        private bool _chans78AreRedundant;
        /// <summary>
        /// This flag and the seven fields below it, down to _stopEmergencyMessageNoNetwork, share
        /// payload byte 0 with one bit each, starting with this one in bit 0.
        /// </summary>
        private bool _eldFaultTriggersFailover;
        private bool _secondaryNetworkFaultTriggersAlarm;
        private bool _aux1FaultTriggersAlarm;
        private bool _aux2FaultTriggersAlarm;
        private bool _poe1FaultTriggersAlarm;
        private bool _poe2FaultTriggersAlarm;
        private bool _psuFaultTriggersAlarm;
        private bool _stopEmergencyMessageNoNetwork;

        /// <summary>
        /// The specific id is built from device type and id only, with no channel, so each device
        /// has one block of this type. The parameters list failover mode and backup id before the
        /// flags, but in the payload the packed flag byte comes first.
        /// </summary>
        public ConfigBlockTeltetiaAmplifier(DeviceType deviceType, byte deviceId, AmplifierFailoverMode failoverMode,
                                  byte backupDeviceId, bool primary,
                                  bool chan12AreRedundant, bool chans34AreRedundant, bool chans56AreRedundant,
                                  bool chans78AreRedundant, bool eldFaultTriggersFailover,
                                  bool secondaryNetworkFaultTriggersAlarm, bool aux1FaultTriggersAlarm,
                                  bool aux2FaultTriggersAlarm, bool poe1FaultTriggersAlarm, bool poe2FaultTriggersAlarm,
                                  bool psuFaultTriggersAlarm, bool stopEmergencyMessageNoNetwork, bool generatedByReleaseBuild)
            : base(ConfigBlockTypes.BLOCK_TELTETIA_AMP, CreateSpecificIdForDevice(deviceType, deviceId), generatedByReleaseBuild)
        {
            _failoverMode = failoverMode;
            _backupDeviceId = backupDeviceId;
            _primary = primary;
            _chans12AreRedundant = chan12AreRedundant;
            _chans34AreRedundant = chans34AreRedundant;
            _chans56AreRedundant = chans56AreRedundant;
            _chans78AreRedundant = chans78AreRedundant;
            _eldFaultTriggersFailover = eldFaultTriggersFailover;
            _secondaryNetworkFaultTriggersAlarm = secondaryNetworkFaultTriggersAlarm;
            _aux1FaultTriggersAlarm = aux1FaultTriggersAlarm;
            _aux2FaultTriggersAlarm = aux2FaultTriggersAlarm;
            _poe1FaultTriggersAlarm = poe1FaultTriggersAlarm;
            _poe2FaultTriggersAlarm = poe2FaultTriggersAlarm;
            _psuFaultTriggersAlarm = psuFaultTriggersAlarm;
            _stopEmergencyMessageNoNetwork = stopEmergencyMessageNoNetwork;
            // ComputeCRC is called last, after every field has been set.
            ComputeCRC();
        }

        /// <summary>
        /// Sets no fields itself and does not call ComputeCRC.
        /// </summary>
        public ConfigBlockTeltetiaAmplifier(byte[] bytes, int offset) : base(bytes, offset)
        {
        }

        public AmplifierFailoverMode FailoverMode
        {
            get { return _failoverMode; }
        }


        public byte BackupDeviceId
        {
            get { return _backupDeviceId; }
        }

        public bool Chans12AreRedundant
        {
            get { return _chans12AreRedundant; }
        }

        public bool Chans34AreRedundant
        {
            get { return _chans34AreRedundant; }
        }

        public bool Chans56AreRedundant
        {
            get { return _chans56AreRedundant; }
        }

        public bool Chans78AreRedundant
        {
            get { return _chans78AreRedundant; }
        }

        public bool Primary
        {
            get { return _primary; }
        }

        public bool ELDFaultTriggersFailover
        {
            get { return _eldFaultTriggersFailover; }
        }

        public bool SecondaryNetworkFaultTriggersAlarm
        {
            get { return _secondaryNetworkFaultTriggersAlarm; }
        }

        public bool Aux1FaultTriggersAlarm
        {
            get { return _aux1FaultTriggersAlarm; }
        }

        public bool Aux2FaultTriggersAlarm
        {
            get { return _aux2FaultTriggersAlarm; }
        }

        public bool PoE1FaultTriggersAlarm
        {
            get { return _poe1FaultTriggersAlarm; }
        }

        public bool PoE2FaultTriggersAlarm
        {
            get { return _poe2FaultTriggersAlarm; }
        }

        public bool PsuFaultTriggersAlarm
        {
            get { return _psuFaultTriggersAlarm; }
        }

        public bool StopEmergencyMessageNoNetwork
        {
            get { return _stopEmergencyMessageNoNetwork; }
        }

        #region Overrides of ConfigBlockBase

        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            var offset = 0;
            offset += base.ConvertBlockToBytes(bytes, offsetToBlock);

            // 8 bit
            var eldFaultTriggersFailover = Convert.ToByte(_eldFaultTriggersFailover);
            var secondaryNetworkFaultTriggersAlarm = Convert.ToByte(_secondaryNetworkFaultTriggersAlarm);
            var aux1FaultTriggersAlarm = Convert.ToByte(_aux1FaultTriggersAlarm);
            var aux2FaultTriggersAlarm = Convert.ToByte(_aux2FaultTriggersAlarm);
            var poe1FaultTriggersAlarm = Convert.ToByte(_poe1FaultTriggersAlarm);
            var poe2FaultTriggersAlarm = Convert.ToByte(_poe2FaultTriggersAlarm);
            var psuFaultTriggersAlarm = Convert.ToByte(_psuFaultTriggersAlarm);
            var stopEmergencyMessageNoNetwork = Convert.ToByte(_stopEmergencyMessageNoNetwork);

            // Bit layout, least significant first: bit 0 ELD failover, 1 secondary network, 2
            // aux1, 3 aux2, 4 PoE1, 5 PoE2, 6 PSU, 7 stop emergency message. With all set this is
            // 0xFF, which still fits Convert.ToByte.
            var boolSettings = Convert.ToByte(eldFaultTriggersFailover | (secondaryNetworkFaultTriggersAlarm << 1)
                                      | (aux1FaultTriggersAlarm << 2) | (aux2FaultTriggersAlarm << 3) |
                                      (poe1FaultTriggersAlarm << 4) | (poe2FaultTriggersAlarm << 5) |
                                      (psuFaultTriggersAlarm << 6) | (stopEmergencyMessageNoNetwork << 7));
            // The packed flag byte goes first, at payload offset 0.
            bytes[offsetToBlock + offset] = boolSettings;
            offset++;

            // The failover mode sits at offset 1 and the backup device id at offset 2, one byte
            // each.
            bytes[offsetToBlock + offset] = (byte)this.FailoverMode;
            offset++;

            bytes[offsetToBlock + offset] = this.BackupDeviceId;
            offset++;

            // Primary and the redundancy flags each take a whole byte rather than a bit.
            bytes[offsetToBlock + offset] = Convert.ToByte(this.Primary);
            offset++;

            // The redundancy flags follow in channel-pair order 12, 34, 56, 78, at payload offsets
            // 4 to 7.
            bytes[offsetToBlock + offset] = Convert.ToByte(this.Chans12AreRedundant);
            offset++;

            bytes[offsetToBlock + offset] = Convert.ToByte(this.Chans34AreRedundant);
            offset++;

            bytes[offsetToBlock + offset] = Convert.ToByte(this.Chans56AreRedundant);
            offset++;

            bytes[offsetToBlock + offset] = Convert.ToByte(this.Chans78AreRedundant);
            offset++;

            // Returns the header length plus 8, which matches StaticSize.
            return offset;
        }

        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            var offset = 0;
            offset += base.LoadBytesToBlock(bytes, offsetToBlock);

            // Bits are unpacked in the same positions they were packed into by
            // ConvertBlockToBytes.
            var boolSettings = bytes[offsetToBlock + offset];
            // Each flag is shifted down and masked with 0x01. For example, a byte of 0x05 gives
            // ELD failover true, secondary network false and aux1 true, with the other five false.
            _eldFaultTriggersFailover = Convert.ToBoolean(boolSettings & 0x01);
            _secondaryNetworkFaultTriggersAlarm = Convert.ToBoolean((boolSettings >> 1) & 0x01);
            _aux1FaultTriggersAlarm = Convert.ToBoolean((boolSettings >> 2) & 0x01);
            _aux2FaultTriggersAlarm = Convert.ToBoolean((boolSettings >> 3) & 0x01);
            _poe1FaultTriggersAlarm = Convert.ToBoolean((boolSettings >> 4) & 0x01);
            _poe2FaultTriggersAlarm = Convert.ToBoolean((boolSettings >> 5) & 0x01);
            _psuFaultTriggersAlarm = Convert.ToBoolean((boolSettings >> 6) & 0x01);
            _stopEmergencyMessageNoNetwork = Convert.ToBoolean((boolSettings >> 7) & 0x01);
            offset++;

            // The cast is unchecked, so an unknown byte loads as an undefined
            // AmplifierFailoverMode value.
            _failoverMode = (AmplifierFailoverMode)bytes[offsetToBlock + offset];
            offset++;

            _backupDeviceId = (bytes[offsetToBlock + offset]);
            offset++;

            // Any nonzero byte reads as true.
            _primary = Convert.ToBoolean(bytes[offsetToBlock + offset]);
            offset++;

            // Like Primary, these flags read a whole byte each, so a stored 2 loads as true and is
            // written back as 1.
            _chans12AreRedundant = Convert.ToBoolean(bytes[offsetToBlock + offset]);
            offset++;

            _chans34AreRedundant = Convert.ToBoolean(bytes[offsetToBlock + offset]);
            offset++;

            _chans56AreRedundant = Convert.ToBoolean(bytes[offsetToBlock + offset]);
            offset++;

            _chans78AreRedundant = Convert.ToBoolean(bytes[offsetToBlock + offset]);
            offset++;

            // Steps exactly 8 bytes past the header, the same amount that ConvertBlockToBytes
            // writes.
            return offset;
        }

        public override int GetByteLength()
        {
            // A pad byte is added only when header plus payload comes to an odd number.
            var length = StaticSize + base.GetByteLength();
            // Example with a 9-byte header: 8 + 9 = 17, padded to 18.
            return length + length % 2; // align 16bit
        }

        #endregion
    }
}
