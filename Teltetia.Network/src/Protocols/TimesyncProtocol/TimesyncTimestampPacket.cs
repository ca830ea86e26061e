/*
 * Represents the time-sync timestamp packet, multicast to the control address. It carries the
 * sending device and a timestamp, optionally followed by a config id section and an acknowledge
 * section. The short constructor builds only the first two sections. The longer one adds the
 * config id for a world and a flag saying whether that config state is confirmed. Decoding fills
 * whichever of the four sections arrive. GetBytes and ToString treat the config id and acknowledge
 * sections as a pair, handled only when the config id is present.
 */
using System;
using System.Text;
using Teltetia.Devices;
using Teltetia.Network.Config;
using Teltetia.Network.Protocols.Sections;
using Teltetia.Network.Time;

namespace Teltetia.Network.Protocols.TimesyncProtocol
{
    public class TimesyncTimestampPacket : BaseKermitPacket, ISourceDeviceSection
    {
        private SourceDeviceSection _deviceSection;
        private TimesyncSection _timesyncSection;
        private ConfigIdSection _configIdSection;
        private AcknowledgeSection _acknowledgeSection;

        public TimesyncTimestampPacket(DeviceTypeId device, DateTime time)
        {
            _deviceSection = new SourceDeviceSection(device);
            // The DateTime is converted with KermitTime.ConvertToTimeTFromDateTime before it is
            // stored, and both building constructors pass 0 as the second TimesyncSection
            // argument.
            _timesyncSection = new TimesyncSection(KermitTime.ConvertToTimeTFromDateTime(time), 0);
            Destination = KermitMACAddress.ControlMulticastMACAddress;

            KermitProtocolSubType = Convert.ToByte(KermitProtocolSubtypeNumbers.TimeSyncTimestamp);
        }

        /// <summary>
        /// This form also carries the config id for the given world and its confirmation state. It
        /// always creates the config id and acknowledge sections together, which GetBytes requires.
        /// </summary>
        public TimesyncTimestampPacket(byte world, DeviceTypeId device, DateTime time, ConfigId configId,
            bool configStateIsConfirmed)
        {
            _deviceSection = new SourceDeviceSection(device);
            _timesyncSection = new TimesyncSection(KermitTime.ConvertToTimeTFromDateTime(time), 0);
            _configIdSection = new ConfigIdSection(world, configId);
            _acknowledgeSection = new AcknowledgeSection(configStateIsConfirmed);
            Destination = KermitMACAddress.ControlMulticastMACAddress;

            KermitProtocolSubType = Convert.ToByte(KermitProtocolSubtypeNumbers.TimeSyncTimestamp);
        }

        public TimesyncTimestampPacket(byte[] packet) : base(packet)
        {
            _packet = packet;
            DecodePacket();

            // Every section is optional on decode. A timestamp sent without config data leaves
            // _configIdSection and _acknowledgeSection null, and a repeated type keeps the last
            // occurrence.
            foreach (BaseSection section in _sections)
            {
                if (section is SourceDeviceSection)
                    _deviceSection = section as SourceDeviceSection;
                else if (section is TimesyncSection)
                    _timesyncSection = section as TimesyncSection;
                else if (section is ConfigIdSection)
                    _configIdSection = section as ConfigIdSection;
                else if (section is AcknowledgeSection)
                    _acknowledgeSection = section as AcknowledgeSection;
            }
        }

        public SourceDeviceSection DeviceSection
        {
            get { return _deviceSection; }
            private set { _deviceSection = value; }
        }

        public AcknowledgeSection AcknowledgeSection
        {
            get { return _acknowledgeSection; }
            private set { _acknowledgeSection = value; }
        }

        public ConfigIdSection ConfigIdSection
        {
            get { return _configIdSection; }
            private set { _configIdSection = value; }
        }

        public TimesyncSection TimesyncSection
        {
            get { return _timesyncSection; }
            private set { _timesyncSection = value; }
        }

        public static TimesyncTimestampPacket GenerateTestPacket()
        {
            // Unlike the other packets' test builders, this one returns without calling
            // GenerateTestMACHeader. It uses the full constructor with world 1, MS1 device 1 and a
            // confirmed config state.
            return new TimesyncTimestampPacket(1, new DeviceTypeId(DeviceType.MS1, 1), DateTime.Now,
                new ConfigId(0x12345678, DateTime.Now, DateTime.Now, false, 0), true);
        }

        protected override byte[] GetBytes()
        {
            if (!_createdEmptyPacket)
                return _packet;

            // The device and timestamp sections are required. The config id and acknowledge
            // sections must be both present or both absent, so one without the other throws.
            if (_deviceSection == null || _timesyncSection == null
                || (_configIdSection == null && _acknowledgeSection != null)
                || (_configIdSection != null && _acknowledgeSection == null))
            {
                throw (new NullReferenceException(
                    "Badly constructed TimesyncTimestampPacket protocol packet. One of the sections is null.."));
            }

            var endMarkSection = new EndMarkSection();

            // The base length covers the two required sections and an end mark, each doubled
            // because lengths count two-byte units.
            int length = HEADER_LENGTH + 2*(_deviceSection.SectionLength + _timesyncSection.SectionLength +
                                 endMarkSection.SectionLength);


            // For example, sections of 4 and 5 units plus an end mark of 1 give HEADER_LENGTH +
            // 20. A config id of 6 and an acknowledge of 1 add 14 more.
            if (_configIdSection != null)
                length += 2*(_configIdSection.SectionLength + _acknowledgeSection.SectionLength);


            byte[] packet = AllocateByteArrayForPacket(length);

            ConvertHeaderToBytes(packet);

            int index = HEADER_LENGTH;
            // The required sections go first, in the order device then timestamp, each advancing
            // the index by its doubled length.
            _deviceSection.ConvertSectionToBytes(packet, index);
            index += _deviceSection.SectionLength*2;

            _timesyncSection.ConvertSectionToBytes(packet, index);
            index += _timesyncSection.SectionLength*2;

            // The acknowledge section follows the config id immediately, and the check above
            // guarantees it exists whenever the config id does.
            if (_configIdSection != null)
            {
                _configIdSection.ConvertSectionToBytes(packet, index);
                index += _configIdSection.SectionLength*2;

                _acknowledgeSection.ConvertSectionToBytes(packet, index);
                index += _acknowledgeSection.SectionLength*2;
            }

            return packet;
        }

        public override string ToString()
        {
            var _output = new StringBuilder();

            _output.Append("Timesync Timestamp Packet: \r\n");
            _output.Append(_deviceSection.ToString() + "\r\n");
            _output.Append(_timesyncSection.ToString() + "\r\n");
            // The same pairing applies here: both optional sections are listed only when the
            // config id exists.
            if (_configIdSection != null)
            {
                _output.Append(_configIdSection.ToString() + "\r\n");
                _output.Append(_acknowledgeSection.ToString() + "\r\n");
            }
            return _output.ToString();
        }
    }
}
