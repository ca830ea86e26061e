using System;
using System.Linq;
using System.Text;
using Teltetia.Network.Protocols.Sections;
using Teltetia.Devices;

namespace Teltetia.Network.Protocols.DeviceInterrogationProtocol
{
    /// <summary>
    /// This packet is sent from the processing engine to a config device to tell the device about the
    /// features, zones, mixpoints etc of the device.
    /// It contains all the 
    /// information needed by a client device to display as part of a GUI...
    /// </summary>
    public class DeviceInterrogationResponsePacket : BaseKermitPacket, ISourceDeviceSection
    {
        /// <summary>
        /// Both sections are set by the building constructor. When decoding, either stays null if
        /// the received packet lacks it.
        /// </summary>
        private SourceDeviceSection deviceSection;
        private AcknowledgeSection ackSection;

        /// <summary>
        /// Builds an outgoing reply. The subtype is set here so the header written by GetBytes
        /// identifies the packet as an interrogation response.
        /// </summary>
        public DeviceInterrogationResponsePacket(DeviceTypeId sourceDevice, bool requiresAudioDrop) :
            base()
        {
            deviceSection = new SourceDeviceSection(sourceDevice);
            ackSection = new AcknowledgeSection(requiresAudioDrop);
            KermitProtocolSubType = Convert.ToByte(KermitProtocolSubtypeNumbers.DeviceInterrogationResponse);

        }

        /// <summary>
        /// Decodes a received packet. The raw bytes are kept so that GetBytes can return them
        /// unchanged instead of re-encoding.
        /// </summary>
        public DeviceInterrogationResponsePacket(byte[] packet) :
            base(packet)
        {
            _packet = packet;
            DecodePacket();
            // Section order in the received bytes does not matter. A repeated section overwrites
            // the earlier one, and any section type other than these three throws.
            foreach (BaseSection section in _sections)
            {
                if (section is SourceDeviceSection)
                    deviceSection = section as SourceDeviceSection;
                else if (section is AcknowledgeSection)
                    ackSection = section as AcknowledgeSection;
                else if (section is EndMarkSection)
                    //An end mark section is ignored...
                    continue;
                else
                    throw new ArgumentException("Invalid section found in a device config packet");

            }
        }

        /// <summary>
        /// This is the section of the packet that identifies the device that has sent the 
        /// configuration packet. The GUI can use this section to determine what device the packet
        /// has come from, what sort of device it is (amp, processor), what version of the software
        /// the device is running, the IP address of the device and the model number.
        /// </summary>
        public SourceDeviceSection DeviceSection { get { return deviceSection; } }

        /// <summary>
        /// This section is an acknowledge section which tells the client device the details about
        /// the packet that has been sent. In particular it tells the client if an audio drop is
        /// required. 
        /// </summary>
        public AcknowledgeSection AckSection { get { return ackSection; } }

        /// <summary>
        /// This method is used instead of the constructor to create an instance of a kermit packet...
        /// It allows dynamically created classes to be constructed!
        /// </summary>
        public static DeviceInterrogationResponsePacket GenerateTestPacket()
        {
            // Fixed values give a repeatable packet for tests. The MAC header is filled in after
            // construction.
            DeviceInterrogationResponsePacket p = new DeviceInterrogationResponsePacket(new DeviceTypeId(DeviceType.MS1, 209), true);
            p.GenerateTestMACHeader();
            return p;
        }


        #region BaseKermitPacket
        /// <summary>
        /// This method encodes the contents of the class into a byte array which is the exact
        /// representation of what is sent onto the network....
        /// </summary>
        protected override byte[] GetBytes()
        {
            //Check to see if there is already a packet to return...
            if (!_createdEmptyPacket)
                return _packet;
            //check the sections are all coded...

            if (deviceSection == null || ackSection == null)
                throw new NullReferenceException("Badly constructed Device Config packet. One of the sections is null..");

            // The end mark is created only so its length is counted in the buffer size.
            EndMarkSection endMarkSection = new EndMarkSection();
      


            // SectionLength counts 16-bit words, so it is doubled to get bytes. For example,
            // sections of 10, 2 and 1 words give HEADER_LENGTH + 26 bytes.
            int packetSize = HEADER_LENGTH + 2 * (deviceSection.SectionLength + ackSection.SectionLength 
                + endMarkSection.SectionLength);

            byte[] packet = AllocateByteArrayForPacket(packetSize);

            // The header is written first because the section offsets start right after
            // HEADER_LENGTH.
            ConvertHeaderToBytes(packet);

            int pointer = HEADER_LENGTH;

            // Sections are written in a fixed order: device, then acknowledge. The pointer
            // advances by each section's byte length.
            deviceSection.ConvertSectionToBytes(packet, pointer);
            pointer += deviceSection.SectionLength * 2;

            ackSection.ConvertSectionToBytes(packet, pointer);
            pointer += ackSection.SectionLength * 2;
           
            
            //end marksection is not copied over as we don't need it...

            return packet;
        }


        #endregion

        #region ToString
        /// <summary>
        /// This overridden method allow the configuration packet to be displayed on a textbox or 
        /// output stream (such as the console)....
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();

            builder.Append("Device Interrogation Response Packet: \r\n");

            // A decoded packet with no source device section makes this line throw.
            builder.Append(deviceSection.ToString() + "\r\n");
            if (ackSection != null) //Should not be null but is a safety check..
                builder.Append(ackSection.ToString() + "\r\n");
 


            return builder.ToString();
        }
        #endregion

    }
}
