using System.Text;
using Teltetia.Devices;
using Teltetia.Network.NetworkSemaphores;
using Teltetia.Network.Protocols.Sections;

namespace Teltetia.Network.Protocols.NetworkSemaphoreProtocol
{
    /// <summary>
    /// This is the base of the Network Semaphore Packet.
    /// </summary>
    public class NetworkSemaphorePacket : BaseKermitPacket
    {
        private SourceDeviceSection _deviceSection;

        private SemaphoreSection _semaphoreSection;

        /// <summary>
        /// Required constructor for a network semaphore
        /// </summary>
        /// <param name="sourceDevice">Location of the semaphore in the world (backplane/slot)</param>
        /// <param name="semaphoreType">Type of the semaphore</param>
        /// <param name="index"></param>
        /// <param name="state"></param>
        public NetworkSemaphorePacket(DeviceTypeId sourceDevice,
                                      NetworkSemaphoreTypes semaphoreType,
                                      uint index,
                                      uint subIndex,
                                      DeviceTypeId device,
                                      NetworkSemaphoreStates state,
                                      uint leaseTimeRemaining,
                                      uint leaseTime)
        {
            _deviceSection = new SourceDeviceSection(sourceDevice);
            _semaphoreSection = new SemaphoreSection(semaphoreType, index, subIndex, device, state, leaseTimeRemaining, leaseTime);

            // Blast out to everyone out there.
            Destination = KermitMACAddress.ControlMulticastMACAddress;
            KermitProtocolSubType = System.Convert.ToByte(KermitProtocolSubtypeNumbers.NetSemaphoreRequest);
        }

        /// <summary>
        /// Same required constructor as above except uses the NetworkSemaphore object instead
        /// </summary>
        /// <param name="sourceDevice"></param>
        /// <param name="semaphore"></param>
        public NetworkSemaphorePacket(DeviceTypeId sourceDevice, NetworkSemaphore semaphore)
        {
            _deviceSection = new SourceDeviceSection(sourceDevice);
            _semaphoreSection = new SemaphoreSection(semaphore.Type, semaphore.Index, semaphore.SubIndex, semaphore.SemaphoreOwner, semaphore.SemaphoreState, semaphore.LeaseTimeRemaining, semaphore.LeaseTime);

            // Blast out to everyone out there.
            Destination = KermitMACAddress.ControlMulticastMACAddress;
            KermitProtocolSubType = System.Convert.ToByte(KermitProtocolSubtypeNumbers.NetSemaphoreRequest);
        }

        /// <summary>
        /// Decodes a byte array and interprets it as a Network Semaphore Packet.
        /// </summary>
        /// <param name="packet"></param>
        public NetworkSemaphorePacket(byte[] packet) : base(packet)
        {
            _packet = packet;
            DecodePacket();

            // Time to walk through them to extract the pieces that are unique to this packet
            foreach (BaseSection section in _sections)
            {
                if (section is SourceDeviceSection)
                {
                    _deviceSection = section as SourceDeviceSection;
                }
                else if (section is SemaphoreSection)
                {
                    _semaphoreSection = section as SemaphoreSection;
                }
            }
        }

        public SourceDeviceSection DeviceSection => _deviceSection;

        public SemaphoreSection SemaphoreSection => _semaphoreSection;

        /// <summary>
        /// I need a quick way to build a packet from afar
        /// </summary>
        /// <returns></returns>
        public static NetworkSemaphorePacket GenerateTestPacket()
        {
            NetworkSemaphorePacket packet = new NetworkSemaphorePacket(
                new DeviceTypeId(DeviceType.DS4, 12),       // Semaphore source device, slot 12
                NetworkSemaphoreTypes.ZoneProtocol,     // Semaphore type
                1,                                          // Zone number?
                1,                                          // Sub index or some such thing
                new DeviceTypeId(DeviceType.DS4, 25),       // Reporting device, slot 25
                NetworkSemaphoreStates.Idle,                // This is a free semaphore.
                10,                                         // Lease time remaining 10 seconds
                10);                                        // Lease time 10 seconds
            packet.GenerateTestMACHeader();
            return packet;
        }

        /// <summary>
        /// Packages out the sections and converts them to sections of bytes
        /// </summary>
        /// <returns></returns>
        protected override byte[] GetBytes()
        {
            if (_createdEmptyPacket == false)
            {
                return _packet;
            }

            if (_deviceSection == null || _semaphoreSection == null)
            {
                throw new System.NullReferenceException("Badly constructed NetworkSemaphore packet. One of the sections is null..");
            }

            // Calculate, by section lengths, the size of the packet.
            var end = new EndMarkSection();
            int size = HEADER_LENGTH + (2 * (_deviceSection.SectionLength + _semaphoreSection.SectionLength + end.SectionLength));
            byte[] data = AllocateByteArrayForPacket(size);

            ConvertHeaderToBytes(data);

            var offst = HEADER_LENGTH;
            _deviceSection.ConvertSectionToBytes(data, offst);
            offst += 2 * _deviceSection.SectionLength;
            _semaphoreSection.ConvertSectionToBytes(data, offst);
            offst += 2 * _semaphoreSection.SectionLength;

            return data;
        }

        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("Network Semaphore Packet: \r\n");
            sb.Append(_deviceSection.ToString() + "\r\n");
            sb.Append(_semaphoreSection.ToString() + "\r\n");

            return sb.ToString();
        }
    }
}
