using System;
using System.Linq;
using System.Text;
using Teltetia.Network.Protocols.Sections;
using Teltetia.Devices;

namespace Teltetia.Network.Protocols.DeviceInterrogationProtocol
{
    /// <summary>
    /// This packet is the basic packet that is used to request an update of the system. It is sent
    /// by a config device when it is started. It is also sent by the processor to an AMP when a 
    /// startup packet is detected.
    /// </summary>
    public class DeviceInterrogationRequestPacket : BaseKermitPacket
    {
        /// <summary>
        /// The scalar carries the RCB length in bytes, and the CRC section carries the checksum of
        /// that file.
        /// </summary>
        private ScalarSection scalarSection;
        private CRC32Section crc32Section;

        /// <summary>
        /// The destination device is set here, so a request is addressed to one device rather than
        /// multicast.
        /// </summary>
        public DeviceInterrogationRequestPacket(DeviceTypeId device, uint rcbLength, uint crc32) :
            base()
        {

            scalarSection = new ScalarSection(rcbLength);
            crc32Section = new CRC32Section(crc32);
            DestinationDevice = device;
            KermitProtocolSubType = Convert.ToByte(KermitProtocolSubtypeNumbers.DeviceInterrogationRequest);

        }

        /// <summary>
        /// Decodes a received request. The raw bytes are kept and returned as-is by GetBytes.
        /// </summary>
        public DeviceInterrogationRequestPacket(byte[] packet) :
            base(packet)
        {
            _packet = packet;
            DecodePacket();
            // Any section type other than scalar, CRC32 or end mark makes the constructor throw. A
            // repeated section keeps the last one.
            foreach (BaseSection section in _sections)
            {
                if (section is ScalarSection)
                    scalarSection = section as ScalarSection;
                else if (section is CRC32Section)
                    crc32Section = section as CRC32Section;
                else if (section is EndMarkSection)
                    //An end mark section is ignored...
                    continue;
                else
                    throw new ArgumentException("Invalid section found in a device interrogation request packet");

            }
        }

        /// <summary>
        /// This is the section of the packet that tells the device the length in bytes of the RCB. 
        /// This is used for validating that the entire RCB file has been received on a client device. 
        /// It may not be needed for a client device other than the processor...
        /// </summary>
        public ScalarSection ScalarSection { get { return scalarSection; } }

        /// <summary>
        /// This is the section of the packet that sends the CRC of the current RCB file to
        /// the client device. This is used for validation by the client device that the CRC of the 
        /// file is correct. Processor devices may not make use of this validaion part of the 
        /// protocol.
        /// </summary>
        public CRC32Section CRC32Section { get { return crc32Section; } }

        /// <summary>
        /// This method is used instead of the constructor to create an instance of a kermit packet...
        /// It allows dynamically created classes to be constructed!
        /// </summary>
        public static DeviceInterrogationRequestPacket GenerateTestPacket()
        {
            // An RCB length and CRC of 1 are placeholder test values.
            DeviceInterrogationRequestPacket p = new DeviceInterrogationRequestPacket(new DeviceTypeId(DeviceType.MS1, 209), 1, 1);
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

            if (scalarSection == null || crc32Section == null)
                throw new NullReferenceException("Badly constructed Device Interrogation Request packet. One of the sections is null..");

            EndMarkSection endMarkSection = new EndMarkSection();
      


            // Lengths are in 16-bit words. For example, a 2-word scalar, a 2-word CRC and a 1-word
            // end mark give HEADER_LENGTH + 10 bytes.
            int packetSize = HEADER_LENGTH + 2 * (scalarSection.SectionLength + crc32Section.SectionLength 
                + endMarkSection.SectionLength);

            byte[] packet = AllocateByteArrayForPacket(packetSize);

            ConvertHeaderToBytes(packet);

            int pointer = HEADER_LENGTH;

            // The scalar section is written before the CRC section. Receivers decode by section
            // type, but the byte layout follows this order.
            scalarSection.ConvertSectionToBytes(packet, pointer);
            pointer += scalarSection.SectionLength * 2;

            crc32Section.ConvertSectionToBytes(packet, pointer);
            pointer += crc32Section.SectionLength * 2;
           
            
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

            builder.Append("Device Interrogation Request Packet: \r\n");

            // Both sections are null-checked, so a partly decoded request can still be printed.
            if (scalarSection != null) //Should not be null but is a safety check..
                builder.Append(scalarSection.ToString() + "\r\n");

            if (crc32Section != null) //Should not be null but is a safety check..
                builder.Append(crc32Section.ToString() + "\r\n");

            return builder.ToString();
        }
        #endregion

    }
}
