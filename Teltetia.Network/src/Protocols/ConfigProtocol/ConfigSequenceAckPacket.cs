using System;
using System.Linq;
using System.Text;

using Teltetia.Network.Protocols.Sections;
using Teltetia.Devices;
using Teltetia.Network.Utilities;

namespace Teltetia.Network.Protocols.ConfigProtocol
{
    /// <summary>
    /// This packet is sent from Device or Controller to next-tier Device(s) to request
    /// configuration blocks by Sequence Number.
    /// </summary>
    public class ConfigSequenceAckPacket : BaseKermitPacket, ISourceDeviceSection
    {
        private SourceDeviceSection _deviceSection = null;
        /// <summary>
        /// This section is null for the blank constructor, so the packet can be sent without a
        /// sequence number.
        /// </summary>
        private SequenceNumberSection _sequenceSection = null;

        /// <summary>
        /// SourceDeviceSection of the packet that contains Device Type information.
        /// </summary>
        public SourceDeviceSection DeviceSection
        {
            get
            {
                return _deviceSection;
            }
        }

        /// <summary>
        /// Return the Sequence Number section of this Config Ack Sequence packet.
        /// </summary>
        public SequenceNumberSection SequenceNumberSection
        {
            get
            {
                return _sequenceSection;
            }
        }

        /// <summary>
        /// Initializes a new Config Sequence Ack Packet.
        /// </summary>
        /// <param name="device">Source Device Type and Id.</param>
        /// <param name="time">Time component of the Sequence Number.</param>
        /// <param name="index">Index component of the Sequence Number.</param>
        public ConfigSequenceAckPacket(
            DeviceTypeId device,
            DateTime time, ushort index)
        {
            // Create the device section.
            _deviceSection = new SourceDeviceSection(device);

            // Create the Sequence Number section.
            _sequenceSection = new SequenceNumberSection(time, index);

            // The destination is the Device.
            this.DestinationDevice = device;

            // Set the packet subtype.
            this.KermitProtocolSubType = Convert.ToByte(KermitProtocolSubtypeNumbers.ConfigAck);
        }

        /// <summary>
        /// Initializes a "blank" instance of the Config Sequence Ack Packet class.
        /// </summary>
        /// <param name="device">Source Device Type and Id.</param>
        public ConfigSequenceAckPacket(DeviceTypeId device)
        {
            // Create the device section.
            _deviceSection = new SourceDeviceSection(device);

            // The destination is the Device.
            this.DestinationDevice = device;

            // Set the packet subtype.
            this.KermitProtocolSubType = Convert.ToByte(KermitProtocolSubtypeNumbers.ConfigAck);
        }

        /// <summary>
        /// Initialize a ConfigSequenceAck Packet instance from a preformed packet.
        /// </summary>
        /// <param name="packet">Preformed packet as a byte array.</param>
        public ConfigSequenceAckPacket(Byte[] packet)
            : base(packet)
        {
            this._packet = packet;

            // Populate various packet fields.
            this.DecodePacket();

            // All Packet are Base Packets.
            // But to gain access to the interior data of this packet, we need to
            // break it down and find all the data sections.
            foreach (Sections.BaseSection section in _sections)
            {
                // Found the "Source Device" section.
                if (section is Sections.SourceDeviceSection)
                {
                    _deviceSection = section as Sections.SourceDeviceSection;
                }
                // Found the Sequence section.
                else if (section is Sections.SequenceNumberSection)
                {
                    // A received packet with no sequence section leaves this null, the same as the
                    // blank constructor.
                    _sequenceSection = section as Sections.SequenceNumberSection;
                }
            }
        }

        /// <summary>
        /// Generate a test packet for use in calling code.
        /// </summary>
        /// <returns>A generated test packet.</returns>
        public static ConfigSequenceAckPacket GenerateTestPacket()
        {
            DeviceTypeId device;
            device.DeviceType = (DeviceType)0x01;
            device.DeviceId = 12;

            ConfigSequenceAckPacket packet = new ConfigSequenceAckPacket(device, DateTime.Now, 25);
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

            // The sequence section is optional, so only the device section is checked.
            if (this._deviceSection == null)
            {
                throw new NullReferenceException("Badly constructed Config Sequence Ack packet. The device section is null..");
            }

            // Create the "End Mark" for the end of the packet.
            EndMarkSection endMarkSection = new EndMarkSection();

            int totalPacketSize = Sections.MACHeaderSection.SectionLength +
                (KermitHeaderSection.SectionLengthEnter + KermitHeaderSection.SectionLengthExit) +
                2 * (this._deviceSection.SectionLength + endMarkSection.SectionLength);

            // The size grows only when a sequence section exists, matching the conditional write
            // below.
            if (this._sequenceSection != null)
            {
                totalPacketSize += 2 * this._sequenceSection.SectionLength;
            }

            // Create the packet byte array.
            byte[] packetData = this.AllocateByteArrayForPacket(totalPacketSize);

            // Set the packet data pointhere to the point after the MAC Header and Base Kermit Header.
            ConvertHeaderToBytes(packetData);

            int packetDataPointer = Sections.MACHeaderSection.SectionLength +
                                    KermitHeaderSection.SectionLengthEnter + KermitHeaderSection.SectionLengthExit;

            _deviceSection.ConvertSectionToBytes(packetData, packetDataPointer);
            packetDataPointer += _deviceSection.SectionLength * 2;

            if (this._sequenceSection != null)
            {
                this._sequenceSection.ConvertSectionToBytes(packetData, packetDataPointer);
                packetDataPointer += this._sequenceSection.SectionLength * 2;
            }

            // Return the packet data.
            return packetData;
        }

        /// <summary>
        /// Default Packet String generator for the ConfigSequenceAck packet class.
        /// </summary>
        /// <returns>A string form of the packet.</returns>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("Config Sequence Ack Packet: \r\n");
            builder.Append(_deviceSection.ToString() + "\r\n");

            if (this._sequenceSection != null)
            {
                builder.Append(_sequenceSection.ToString() + "\r\n");
            }

            return builder.ToString();
        }
    }
}
