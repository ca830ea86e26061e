/*
 * Builds and decodes the remote set packet. It carries a source device, a list of destination
 * devices, a sequence number and a remote section holding a handle and a value. The three building
 * constructors chain together: the MAC-address constructor calls the single-device one, which
 * wraps its device in a one-element list. The list constructor then fills every section and
 * chooses the addressing. The byte-array constructor decodes received sections by type. GetBytes
 * writes the header, source, device list, sequence and remote sections in that order, reserving
 * room for an end mark.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Teltetia.Devices;
using Teltetia.Network.Protocols.Sections;

namespace Teltetia.Network.Protocols.RemoteProtocol
{
    /// <summary>
    /// Sets a remote parameter on one or more devices; the source device is always GUI
    /// number 1 when built here.
    /// </summary>
    public class RemoteSetPacket : BaseKermitPacket, IDeviceListSection
    {
        private SourceDeviceSection _sourceDeviceSection;
        private DeviceListSection _deviceListSection;
        private SequenceNumberSection _sequenceNumberSection;
        private RemoteSection _remoteSection;

        public RemoteSetPacket(byte[] macAddress, DeviceTypeId destinationDevice, DateTime time, ushort index,
            uint remoteHandle, uint remoteValue)
            : this(destinationDevice, time, index, remoteHandle, remoteValue)
        {
            // Chained constructors run first, so this assignment replaces the address the list
            // constructor picked with the given MAC address.
            Destination = macAddress;
        }

        public RemoteSetPacket(DeviceTypeId destinationDevice, DateTime time, ushort index, uint remoteHandle,
            uint remoteValue)
            : this(CreateDeviceListForDevice(destinationDevice), time, index, remoteHandle, remoteValue)
        {
        }

        /// <summary>
        /// Wraps one device in a list so that single-device callers go through the list
        /// constructor.
        /// </summary>
        private static List<DeviceTypeId> CreateDeviceListForDevice(DeviceTypeId destinationDevice)
        {
            return new List<DeviceTypeId> {destinationDevice};
        }

        public RemoteSetPacket(List<DeviceTypeId> destinationDevices, DateTime time, ushort index, uint remoteHandle,
            uint remoteValue)
        {
            _sourceDeviceSection = new SourceDeviceSection(new DeviceTypeId(DeviceType.GUI, 1));
            _deviceListSection = new DeviceListSection(destinationDevices);
            _sequenceNumberSection =
                new SequenceNumberSection(time, index);
            // The addressing below depends on the list size. Two or more devices go to
            // ControlMulticastMACAddress, and exactly one device is addressed directly. An empty
            // list has no element 0, so the indexer throws ArgumentOutOfRangeException if
            // construction reaches it.
            _remoteSection = new RemoteSection(remoteHandle, remoteValue);

            // If there's more than one device we'll do a multicast, otherwise we'll send to the
            // destination device using its MAC address.
            if (destinationDevices.Count > 1)
                Destination = KermitMACAddress.ControlMulticastMACAddress;
            else
                DestinationDevice = destinationDevices[0];
            KermitProtocolSubType = Convert.ToByte(KermitProtocolSubtypeNumbers.RemoteSet);
        }

        public RemoteSetPacket(byte[] packet) : base(packet)
        {
            _packet = packet;
            // Each decoded section is sorted into its field by runtime type. Absent types leave
            // their fields null, and a repeated type keeps the last occurrence.
            DecodePacket();

            foreach (BaseSection section in _sections)
            {
                if (section is SourceDeviceSection)
                    _sourceDeviceSection = section as SourceDeviceSection;
                else if (section is DeviceListSection)
                    _deviceListSection = section as DeviceListSection;
                else if (section is SequenceNumberSection)
                    _sequenceNumberSection = section as SequenceNumberSection;
                else if (section is RemoteSection)
                    _remoteSection = section as RemoteSection;
            }
        }

        public static RemoteSetPacket GenerateTestPacket()
        {
            // The test packet targets WS10 device 12 alone, so it is addressed to that device
            // rather than multicast, with handle 22136 and value 36882.
            var ret = new RemoteSetPacket(new DeviceTypeId(DeviceType.WS10, 12), DateTime.Now, 0,
                22136, 36882);
            ret.GenerateTestMACHeader();
            return ret;
        }

        protected override byte[] GetBytes()
        {
            if (!_createdEmptyPacket)
                return _packet;

            // A missing device list, remote or sequence section fails here, before the buffer is
            // allocated.
            if (_deviceListSection == null || _remoteSection == null || _sequenceNumberSection == null)
            {
                throw (new NullReferenceException(
                    "Badly constructed Remote Set protocol packet. One of the sections is null.."));
            }

            var endMarkSection = new EndMarkSection();

            // All five lengths count two-byte units. For example, sections of 4, 5, 4 and 5 units
            // plus an end mark of 1 give HEADER_LENGTH + 38 bytes.
            var length = HEADER_LENGTH +
                         2*(_sourceDeviceSection.SectionLength + _deviceListSection.SectionLength +
                            _sequenceNumberSection.SectionLength + _remoteSection.SectionLength +
                            endMarkSection.SectionLength);


            var packet = AllocateByteArrayForPacket(length);

            ConvertHeaderToBytes(packet);

            // The write order must match the length sum above. Each section starts at the running
            // index, which then advances by its doubled length.
            var index = HEADER_LENGTH;
            _sourceDeviceSection.ConvertSectionToBytes(packet, index);
            index += _sourceDeviceSection.SectionLength*2;

            _deviceListSection.ConvertSectionToBytes(packet, index);
            index += _deviceListSection.SectionLength*2;

            _sequenceNumberSection.ConvertSectionToBytes(packet, index);
            index += _sequenceNumberSection.SectionLength*2;

            _remoteSection.ConvertSectionToBytes(packet, index);
            index += _remoteSection.SectionLength*2;

            return packet;
        }

        public override string ToString()
        {
            var _output = new StringBuilder();

            _output.Append("Remote Set Packet: \r\n");
            _output.Append(_sourceDeviceSection.ToString() + "\r\n");
            _output.Append(_deviceListSection.ToString() + "\r\n");
            _output.Append(_sequenceNumberSection.ToString() + "\r\n");
            _output.Append(_remoteSection.ToString() + "\r\n");
            return _output.ToString();
        }

        public SourceDeviceSection SourceDeviceSection
        {
            get { return _sourceDeviceSection; }
        }

        public DeviceListSection DeviceListSection
        {
            get { return _deviceListSection; }
        }

        public SequenceNumberSection SequenceNumberSection
        {
            get { return _sequenceNumberSection; }
        }

        public RemoteSection RemoteSection
        {
            get { return _remoteSection; }
        }
    }
}
