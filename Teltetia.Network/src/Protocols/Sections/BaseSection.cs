using System;

namespace Teltetia.Network.Protocols.Sections
{
    /// <summary>
    /// This class handles the Base Section
    /// 
    /// All Kermit-64 packet section will inherit for this class. This base section specifies the length of the section and 
    /// it's payload that follows.
    /// </summary>
    public class BaseSection
    {
        /// <summary>
        /// The tag and length bytes in front of every section's data.
        /// </summary>
        protected const int SECTION_OVERHEAD = 2;

        /// <summary>
        /// This is the tag/identifier for a block of bytes inside parameter data a section.
        /// Different tag codes represent fade times and fade curves (both information pertaining
        /// to a fade) .
        /// </summary>
        protected byte _sectionTag;

        /// <summary>
        /// This is the parameter data in byte form from which this nested parameter data will
        /// be extracted.
        /// </summary>
        protected byte[] _bytes;

        /// <summary>
        /// The offset in the given byte array.  This indicates where the start of this section begins.
        /// </summary>
        protected int _offsetToSection;

        /// <summary>
        /// The length of the section data from the first byte of this section.
        /// </summary>
        /// <remarks>
        /// Initialize to the minimum length of a section in case an error occurs while trying to
        /// read the actual section; this allows DecodePacket to continue processing.
        /// </remarks>
        protected ushort _sectionLength = 1;

        /// <summary>
        /// Creates an empty section that is used when a device is sending
        /// </summary>
        /// <param name="sectionTag"></param>
        /// <param name="sectionLength"></param>
        public BaseSection(byte sectionTag, ushort sectionLength)
        {
            _sectionTag = sectionTag;
            _sectionLength = sectionLength;
        }

        /// <summary>
        /// This constructor is used to create a KermitSection object for a KermitPacket. It is used to map a packet to a specific type of section and return a 
        /// KermitSection object by using factory methods from this class (which creates the proper KermitSection object).
        /// </summary>
        /// <param name="bytes">
        /// A parameter which this object will read from.  A packet or a specific type of section can
        /// exist as a series of bytes. This is the byte array that contains a series of bytes which
        /// corresponds to a packet or a specific type of section.
        /// </param>
        /// <param name="offsetToSection">
        /// The index that indicates where the start of this section is located. This is needed
        /// because we can't have two sections of the same type (they are unique).  We must indicate
        /// where in the byte array that a unique instance is located.
        /// </param>
        public BaseSection(byte[] bytes, int offsetToSection)
        {
            // At this point, a valid Kermit packet is already established.
            // Get the section tag and length for this section
            _bytes = bytes;
            _offsetToSection = offsetToSection;
            // The tag and length share the first two bytes of every section, so both are read from
            // the same offset.
            _sectionTag = ExtractSectionTag(_bytes, offsetToSection);
            _sectionLength = ExtractSectionLength(_bytes, offsetToSection);
        }

        /// <summary>
        /// The section tag is the indentifier for this section.
        /// </summary>
        public byte SectionTag
        {
            get
            {
                return _sectionTag;
            }
        }

        /// <summary>
        /// The length of the section including 2 bytes for the type and length. The length includes
        /// the length of edit data.
        /// </summary>
        /// <remarks>
        /// Uses the right 10 bits for the length and 6 for the type.
        ///
        /// The length field is the full size of the section. It includes the 2 byte section header and any padding to get to a
        /// 16 bit boundary. A mmximum section size is 1022 bytes.
        ///
        /// The section length should be at least 1 in case an error occurs while trying to
        /// read the actual section; this allows DecodePacket to continue processing.
        /// </remarks>
        public ushort SectionLength
        {
            get
            {
                return _sectionLength;
            }
        }

        /// <summary>
        /// Gets the section length from the second byte in any section. The length is always greater that 0 so 
        /// that errors always get to the next section.
        /// </summary>
        /// <param name="packet">
        /// The byte array containing the packet/section.
        /// </param>
        /// <param name="offsetToSection">
        /// The byte index where this section starts.
        /// </param>
        /// <returns>
        /// The length of this section.
        /// </returns>
        public static ushort ExtractSectionLength(byte[] packet, int offsetToSection)
        {
            // If there is an error infer a length to get us to the next section.
            return Math.Max(Convert.ToUInt16(((packet[offsetToSection + 1] & 3) << 8) + packet[offsetToSection]), (ushort)1);
        }

        /// <summary>
        /// Gets the tag from the first byte of this section.
        /// </summary>
        /// <param name="packet">
        /// The byte array containing the packet/section.
        /// </param>
        /// <param name="offsetToSection">
        /// The byte index where this section starts.
        /// </param>
        /// <returns>
        /// The tag of this section.
        /// </returns>
        public static byte ExtractSectionTag(byte[] packet, int offsetToSection)
        {
            // The tag is the upper 6 bits of the second byte, so it ranges from 0 to 63. For
            // example, 0x0A gives tag 2.
            return Convert.ToByte(packet[offsetToSection + 1] >> 2);
        }

        /// <summary>
        /// This method provides a way to convert a section to a series of bytes.
        /// </summary>
        /// <param name="bytes">
        /// The byte array to which the section is being written as a series of bytes from start
        /// to finish.
        /// </param>
        /// <param name="offsetToSection">
        /// The location to start writing to the byte array. (An offset from 0). This will be a number
        /// greater than 0 if there are multiple sections in the packet.
        /// </param>
        public virtual void ConvertSectionToBytes(byte[] bytes, int offsetToSection)
        {
            // Inverse of ExtractSectionLength and ExtractSectionTag. The length must fit in 10
            // bits and the tag in 6, or Convert.ToByte throws an OverflowException.
            bytes[offsetToSection] = Convert.ToByte(SectionLength & 0xFF);
            bytes[offsetToSection + 1] = Convert.ToByte((SectionTag << 2) + (SectionLength >> 8));
        }
    }

    /// <summary>
    /// This terminates a packet. This section should be placed at the end of each packet.
    /// </summary>
    public class EndMarkSection : BaseSection
    {
        /// <summary>
        /// The fixed length for this section.
        /// </summary>
        public const byte ENDMARK_SECTION_LENGTH = 1;

        /// <summary>
        /// Constructor. Creates a default end mark section.
        /// </summary>
        public EndMarkSection() : base(Convert.ToByte(KermitSectionTags.EndMarkSection), ENDMARK_SECTION_LENGTH) { }

        /// <summary>
        /// Returns a string representation for this object.
        /// </summary>
        /// <returns>
        /// The string representation for this object.
        /// </returns>
        public override string ToString()
        {
            return "Packet Termination Section";
        }
    }
}
