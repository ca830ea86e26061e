using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Teltetia.Network.Protocols.Sections;
using Teltetia.Network.Utilities;
using Teltetia.Devices;

namespace Teltetia.Network.Protocols.CodeUpdateProtocol
{
    /// <summary>
    /// This packet is sent from a controller to one or more devices to request the software version
    /// that device or devices is currently running.
    /// </summary>
    public class CodeUpdateQueryPacket : BaseKermitPacket, IDeviceListSection
    {
        /// <summary>
        /// Holds the devices whose software version is queried; it is built from a single device
        /// when the packet is made locally.
        /// </summary>
        private DeviceListSection _deviceListSection = null;

        /// <summary>
        /// Creates a new Code Update Query Packet.
        /// </summary>
        /// <param name="device">Device Id in the form of a DeviceTypeId instance. This specifies the device that the packet is targetted at.</param>
        public CodeUpdateQueryPacket(
            DeviceTypeId device)
        {
            this._deviceListSection = new DeviceListSection(device);
            // The queried device is also the destination, so the query is unicast, not multicast.
            this.DestinationDevice = device;

            // Set the packet subtype.
            this.KermitProtocolSubType = Convert.ToByte(KermitProtocolSubtypeNumbers.CodeUpdateQuery);
        }

        /// <summary>
        /// Initialize a CodeUpdateQuery Packet instance from a preformed packet.
        /// </summary>
        /// <param name="packet">Preformed packet as a byte array.</param>
        public CodeUpdateQueryPacket(Byte[] packet)
        {
            // Unlike the other packet types, this constructor does not pass the bytes to the base
            // constructor, so any setup done there is skipped.
            this._packet = packet;

            // Populate various packet fields.
            this.DecodePacket();

            // All Packet are Base Packets.
            // But to gain access to the interior data of this packet, we need to
            // break it down and find all the data sections.
            foreach (Sections.BaseSection section in _sections)
            {
                // Found the "Device List" section.
                if (section is Sections.DeviceListSection)
                {
                    // If received bytes lack a device list this stays null, and both GetBytes and
                    // ToString then fail.
                    this._deviceListSection = section as Sections.DeviceListSection;
                }
            }
        }

        /// <summary>
        /// All the devices contained in this packets payload.
        /// </summary>
        public DeviceListSection DeviceListSection
        {
            get
            {
                return _deviceListSection;
            }
        }

        /// <summary>
        /// Generates a test packet.
        /// </summary>
        /// <returns>A "randomly" generated test packet.</returns>
        public static CodeUpdateQueryPacket GenerateTestPacket()
        {
            DeviceTypeId devId;
            devId.DeviceId = 0x05;
            devId.DeviceType = (DeviceType)0x03;

            CodeUpdateQueryPacket packet = new CodeUpdateQueryPacket(devId);

            packet.GenerateTestMACHeader();

            return packet;
        }

        /// <summary>
        /// Converts the components of the packet into a byte array.
        /// </summary>
        /// <returns>A network-ready packet in the form of a byte[] array.</returns>
        protected override byte[] GetBytes()
        {
            // If we did not create this packet as an "empty" packet then we should just return back the packet as is.
            if (!this._createdEmptyPacket)
            {
                return _packet;
            }

            // The device list section is always present.
            if (_deviceListSection == null)
            {
                throw new NullReferenceException("Badly constructed CodeUpdateRequest packet. One of the sections is null..");
            }

            // Calculate the expected total packet size.
            EndMarkSection endMark = new EndMarkSection();
            // Example: with a device list of length D and end mark length E, the payload after the
            // headers is 2·(D + E) bytes.
            int totalPacketSize = Sections.MACHeaderSection.SectionLength +
                (KermitHeaderSection.SectionLengthEnter + KermitHeaderSection.SectionLengthExit) + 
                2 * (_deviceListSection.SectionLength + endMark.SectionLength);
            
            // Get our packet data.
            byte[] packetData = this.AllocateByteArrayForPacket(totalPacketSize);

            // Set the packet data pointhere to the point after the MAC Header and Base Kermit Header.
            ConvertHeaderToBytes(packetData);

            int packetDataPointer = Sections.MACHeaderSection.SectionLength +
                                    KermitHeaderSection.SectionLengthEnter + KermitHeaderSection.SectionLengthExit;

            _deviceListSection.ConvertSectionToBytes(packetData, packetDataPointer);
            packetDataPointer += _deviceListSection.SectionLength*2;

            // Return the packet data.
            return packetData;
        }

        /// <summary>
        /// Default Packet String generator for the CodeUpdateQuery packet class.
        /// </summary>
        /// <returns>A string form of the packet.</returns>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("Code Update Query Packet: \r\n");
            builder.Append(_deviceListSection.ToString() + "\r\n");

            return builder.ToString();
        }
    }
}
