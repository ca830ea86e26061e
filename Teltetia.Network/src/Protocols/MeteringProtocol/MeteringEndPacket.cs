using System;
using System.Linq;

using System.Text;
using Teltetia.Devices;
using Teltetia.Network.Protocols.Sections;

namespace Teltetia.Network.Protocols.MeteringProtocol
{
    /// <summary>
    /// Packet marking the end of metering; it carries no sections of its own.
    /// </summary>
    public class MeteringEndPacket : BaseKermitPacket
    {
        /// <summary>
        /// This creates an empty metering end packet to the specified destination.
        /// </summary>
        /// <param name="destinationDevice"></param>
        public MeteringEndPacket(DeviceTypeId destinationDevice)
        {
            DestinationDevice = destinationDevice;
            KermitProtocolSubType = Convert.ToByte(KermitProtocolSubtypeNumbers.MeteringEnd);
        }


        /// <summary>
        /// This will take a raw network packet and convert it into a metering end packet.
        /// </summary>
        /// <param name="packet"></param>
        public MeteringEndPacket(byte[] packet) : base(packet)
        {
            _packet = packet;
            DecodePacket();

            // Decoded sections are not kept; the packet only signals the end.
            foreach (BaseSection section in _sections)
            {
            }
        }

        /// <summary>
        /// Metering end packets have no special sections.
        /// </summary>
        /// <returns></returns>
        public static MeteringEndPacket GenerateTestPacket()
        {
            MeteringEndPacket mePckt = new MeteringEndPacket(new DeviceTypeId(DeviceType.VO4, 18));
            mePckt.GenerateTestMACHeader();
            return mePckt;
        }

        /// <summary>
        /// This function converts the specific packet data into a raw packet and 
        /// returns it to the caller.
        /// </summary>
        /// <returns></returns>
        protected override byte[] GetBytes()
        {
            if (!_createdEmptyPacket)
            {
                return _packet;
            }

            // End mark section..
            EndMarkSection endSection = new EndMarkSection();

            // Size is header plus the doubled end mark length, e.g. 18 + 2 * n bytes.
            int packetSize = HEADER_LENGTH + 2 * endSection.SectionLength; // 18 is header length + 4 for the Kermit Protocol section.
            // End metering packet must be at least 64 bytes (a minimum ethernet frame)
            byte[] newPacket = new byte[Math.Max(64, packetSize)];

            ConvertHeaderToBytes(newPacket);

            return newPacket;
        }

        /// <summary>
        /// This function creates a text representation of the packet.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("Metering End Packet: \r\n");

            return sb.ToString();
        }
    }
}
