using System;
using System.Linq;
using System.Text;

using Teltetia.Network.Protocols.Sections;

namespace Teltetia.Network.Protocols.ConfigProtocol
{
    /// <summary>
    /// This packet is sent from Rack Server or similar host to Controller(s) to indicate
    /// a change of configuration.
    /// </summary>
    public class ConfigUpdatePacket : BaseKermitPacket
    {
        /// <summary>
        /// Holds the config id string, which is the only payload of this packet.
        /// </summary>
        private StringSection _stringSection = null;

        /// <summary>
        /// Initializes a new instance of the ConfigUpdatePacket class.
        /// </summary>
        /// <param name="configIdString">String command ID string value.</param>
        public ConfigUpdatePacket(String configIdString)
        {
            // No destination is set here, so addressing is left to the base packet defaults.
            _stringSection = new StringSection(configIdString);

            // Set the packet subtype.
            this.KermitProtocolSubType = Convert.ToByte(KermitProtocolSubtypeNumbers.ConfigUpdate);
        }

        /// <summary>
        /// Initialize a ConfigUpdate Packet instance from a preformed packet.
        /// </summary>
        /// <param name="packet">Preformed packet as a byte array.</param>
        public ConfigUpdatePacket(Byte[] packet)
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
                // Found the String section.
                if (section is StringSection)
                {
                    _stringSection = section as StringSection;
                }
            }
        }

        /// <summary>
        /// String representing the Command Id to be sent as the packet payload.
        /// </summary>
        public StringSection StringSection
        {
            get
            {
                return _stringSection;
            }
        }

        /// <summary>
        /// Generate a test packet.
        /// </summary>
        /// <returns>The packet we generated.</returns>
        public static ConfigUpdatePacket GenerateTestPacket()
        {
            ConfigUpdatePacket packet = new ConfigUpdatePacket("0123456789AB");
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

            // The string section is always present.
            if (_stringSection == null)
            {
                throw new NullReferenceException("Badly constructed Config Update packet. One of the sections is null..");
            }

            // Calculate the expected total packet size.
            EndMarkSection endMark = new EndMarkSection();
            // Example: a string section of length L gives a payload of 2·(L + end mark length)
            // bytes after the headers.
            int totalPacketSize = Sections.MACHeaderSection.SectionLength +
                (KermitHeaderSection.SectionLengthEnter + KermitHeaderSection.SectionLengthExit) + 
                2 * (_stringSection.SectionLength + endMark.SectionLength);

            // Get our packet data.
            byte[] packetData = this.AllocateByteArrayForPacket(totalPacketSize);

            // Set the packet data pointhere to the point after the MAC Header and Base Kermit Header.
            ConvertHeaderToBytes(packetData);

            int packetDataPointer = Sections.MACHeaderSection.SectionLength +
                                    KermitHeaderSection.SectionLengthEnter + KermitHeaderSection.SectionLengthExit;

            _stringSection.ConvertSectionToBytes(packetData, packetDataPointer);
            packetDataPointer += _stringSection.SectionLength * 2;

            // Return the packet data.
            return packetData;
        }

        /// <summary>
        /// Default Packet String generator for the ConfigUpdate packet class.
        /// </summary>
        /// <returns>A string form of the packet.</returns>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("Config Update Packet: \r\n");
            builder.Append(_stringSection.ToString() + "\r\n");

            return builder.ToString();
        }
    }
}
