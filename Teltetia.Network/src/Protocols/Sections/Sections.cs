/*
 * Defines the byte layouts of the packet sections exchanged with other nodes: handshake headers
 * and chunked data blocks, acknowledgements, strings, IP settings, semaphore leases, control
 * handles, metering values and emergency state. Each class has two ways in: one constructor takes
 * field values for sending, and the other parses a received byte array at a given offset.
 * ConvertSectionToBytes writes the section back out, and in every class it lets BaseSection write
 * its header first and then places payload fields at fixed offsets past SECTION_OVERHEAD. The
 * section length handed to BaseSection is counted in 16-bit words, as the (n + 1) / 2 rounding and
 * the SectionLength * 2 check show. Because the parsing constructor and ConvertSectionToBytes use
 * the same offsets, any layout change must be made in both.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Teltetia.BinaryUtils;
using Teltetia.Devices;
using Teltetia.Network.Config;
using Teltetia.Network.NetworkSemaphores;
using Teltetia.Network.Emergency;
using Teltetia.Network.Metering;

namespace Teltetia.Network.Protocols.Sections
{
    /// <summary>
    /// Section contains information on the length and tags associated with a packet.
    /// </summary>
    public class LargeHeaderSection : BaseSection
    {
        /// <summary>
        /// Word count given to the base; the payload after the overhead is 8 bytes: UInt16 tag,
        /// UInt32 length, UInt16 handle.
        /// </summary>
        private const byte LARGE_HEADER_SECTION_LENGTH = 5;
        private UInt16 _tag;            //Tag Number, used for handshaking between protocols (Send -> Ack)
        /// <summary>
        /// This is a field carried inside the payload and is separate from the section's own
        /// word-count length kept by the base class.
        /// </summary>
        private UInt32 _length;         //Length of the packet, in bytes.
        private UInt16 _handle;         //Index into ConnectionHandle used to group multiple sections together 

        /// <summary>
        /// 
        /// </summary>
        /// <param name="tag"></param>
        /// <param name="length"></param>
        /// <param name="handle"></param>
        public LargeHeaderSection(UInt16 tag, UInt32 length, UInt16 handle) : base(Convert.ToByte(KermitSectionTags.LargeHeaderSection), LARGE_HEADER_SECTION_LENGTH)
        {
            // Sending path: the section tag and the fixed word count go to the base, and the three
            // values are only stored here.
            _length = length;
            _tag = tag;
            _handle = handle;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="offsetToSection"></param>
        public LargeHeaderSection(byte[] bytes, int offsetToSection) : base(bytes, offsetToSection)
        {
            // Reads the same big-endian layout that ConvertSectionToBytes writes: tag at payload
            // offset 0, length at 2 (four bytes wide) and handle at 6.
            _tag = BigEndian.ExtractUInt16(bytes, offsetToSection + SECTION_OVERHEAD + 0);
            _length = BigEndian.ExtractUInt32(bytes, offsetToSection + SECTION_OVERHEAD + 2);
            _handle = BigEndian.ExtractUInt16(bytes, offsetToSection + SECTION_OVERHEAD + 6);
        }

        /// <summary>
        /// 
        /// </summary>
        public UInt16 Tag { get { return _tag; } }
        /// <summary>
        /// 
        /// </summary>
        public UInt32 Length { get { return _length; } }
        /// <summary>
        /// 
        /// </summary>
        public UInt16 Handle { get { return _handle; } }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="offsetToSection"></param>
        public override void ConvertSectionToBytes(byte[] bytes, int offsetToSection)
        {
            // The base header must be written before the payload, because the payload offsets are
            // all measured from the end of that header.
            base.ConvertSectionToBytes(bytes, offsetToSection);
            
            // Offsets 0, 2 and 6 must stay in step with the parsing constructor; the 4-byte Length
            // is why Handle sits at 6 rather than 4.
            BigEndian.InsertBytes(Tag, bytes, offsetToSection + SECTION_OVERHEAD + 0);
            BigEndian.InsertBytes(Length, bytes, offsetToSection + SECTION_OVERHEAD + 2);
            BigEndian.InsertBytes(Handle, bytes, offsetToSection + SECTION_OVERHEAD + 6);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public override String ToString()
        {
            // Only the heading ends in a line break, so the three fields come out on one
            // tab-separated line.
            StringBuilder sb = new StringBuilder("Large Header Section: \r\n");
            sb.Append("\t Tag: " + _tag.ToString());
            sb.Append("\t Length: " + _length.ToString());
            sb.Append("\t Handle: " + _handle.ToString());

            return sb.ToString();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public String ToDisplayString()
        {
            // Single-line form with no heading, for compact display.
            return "Tag: " + _tag.ToString() + " Length: " + _length.ToString() + " Handle: " + _handle.ToString();
        }
    }

    /// <summary>
    /// LargeBlockSection contains chunks of a larger, broken up Packet based off the Handle and Tag fields.
    /// </summary>
    public class LargeBlockSection : BaseSection
    {
        /// <summary>
        /// Fixed part of the word count; the constructor adds (length + 1) / 2 words for the data,
        /// rounding an odd byte count up. Example: 7 data bytes give 4 + 4 = 8 words.
        /// </summary>
        private const byte LARGE_BLOCK_SECTION_LENGTH = 4;
        private UInt16 _handle;         //Index into ConnectionHandle used to group multiple sections together 
        private UInt16 _sequence;       //Sequence number starting at 0x0001.  Matches the Tag when ACK'd
        private UInt16 _length;         //Length of binary Data.
        /// <summary>
        /// After parsing, this holds the whole received buffer rather than a copy of the data
        /// bytes.
        /// </summary>
        private byte[] _binaryData;     //binary Data.
        /// <summary>
        /// Start of this block's data inside _binaryData; ConvertSectionToBytes copies _length
        /// bytes from here.
        /// </summary>
        private UInt32 _offsetToBinaryData; //Used for optimization of reading the binaryData

        /// <summary>
        /// 
        /// </summary>
        /// <param name="handle"></param>
        /// <param name="sequence"></param>
        /// <param name="length"></param>
        /// <param name="binaryData"></param>
        /// <param name="offsetToBinaryData"></param>
        public LargeBlockSection(UInt16 handle, UInt16 sequence, UInt16 length, byte[] binaryData, UInt32 offsetToBinaryData) : base(Convert.ToByte(KermitSectionTags.LargeBlockSection), (UInt16)(LARGE_BLOCK_SECTION_LENGTH + (length +1) / 2))
        {
            // The caller's array is kept by reference, and only length bytes starting at
            // offsetToBinaryData are used. binaryData can therefore be a larger buffer from which
            // this block's chunk is taken.
            _handle = handle;
            _sequence = sequence;
            _length = length;
            _binaryData = binaryData;
            _offsetToBinaryData = offsetToBinaryData;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="offsetToSection"></param>
        public LargeBlockSection(byte[] bytes, int offsetToSection) : base(bytes, offsetToSection)
        {
            // Payload layout: handle at offset 0, sequence at 2, data length at 4, and the data
            // itself from 6 onward.
            _handle = BigEndian.ExtractUInt16(bytes, offsetToSection + SECTION_OVERHEAD + 0);
            _sequence = BigEndian.ExtractUInt16(bytes, offsetToSection + SECTION_OVERHEAD + 2);
            _length = BigEndian.ExtractUInt16(bytes, offsetToSection + SECTION_OVERHEAD + 4);
            // Stores a reference to the incoming buffer and records where the data starts, so no
            // bytes are copied. The buffer's contents must stay as they are for as long as
            // BinaryData is read or the section is re-serialized.
            _binaryData = bytes;
            _offsetToBinaryData = (UInt32)(offsetToSection + SECTION_OVERHEAD + 6);
        }
        
        /// <summary>
        /// 
        /// </summary>
        public UInt16 Handle { get { return _handle; } }
        /// <summary>
        /// 
        /// </summary>
        public UInt16 Sequence { get { return _sequence; } }
        /// <summary>
        /// 
        /// </summary>
        public UInt16 Length { get { return _length; } }
        /// <summary>
        /// 
        /// </summary>
        public byte[] BinaryData { get { return _binaryData; } }
        /// <summary>
        /// 
        /// </summary>
        public UInt32 OffsetToBinaryData { get { return _offsetToBinaryData; } }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="offsetToSection"></param>
        public override void ConvertSectionToBytes(byte[] bytes, int offsetToSection)
        {
            // Header first, then the fixed fields, then the data.
            base.ConvertSectionToBytes(bytes, offsetToSection);
            
            BigEndian.InsertBytes(_handle, bytes, offsetToSection + SECTION_OVERHEAD + 0);
            BigEndian.InsertBytes(_sequence, bytes, offsetToSection + SECTION_OVERHEAD + 2);
            BigEndian.InsertBytes(_length, bytes, offsetToSection + SECTION_OVERHEAD + 4);
            // Copies _length bytes from _binaryData, starting at OffsetToBinaryData, to payload
            // offset 6. This works both for sections built to send and for parsed ones, since both
            // keep a source array and an offset.
            BigEndian.InsertBytes(_binaryData, (Int32)OffsetToBinaryData, (Int32)_length, bytes, offsetToSection + SECTION_OVERHEAD + 6);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public override String ToString()
        {
            // The data bytes themselves are never printed, only a placeholder.
            StringBuilder sb = new StringBuilder("Large Block Section: \r\n");
            sb.Append("\t Handle: " + _handle.ToString());
            sb.Append("\t Sequence: " + _sequence.ToString());
            sb.Append("\t Length: " + _length.ToString());
            sb.Append("\t Binary Data...");

            return sb.ToString();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public String ToDisplayString()
        {
            return "Handle: " + _handle.ToString() + " Sequence: " + _sequence.ToString() + " Length: " + _length.ToString() + " Binary Data...";
        }
    }

    /// <summary>
    /// 
    /// </summary>
    public class ProtocolSubtypeSection : BaseSection
    {
        /// <summary>
        /// Word count for a payload holding a single subtype byte.
        /// </summary>
        private const byte PROTOCOL_SUBTYPE_SECTION_LENGTH = 2;
        private KermitProtocolSubtypeNumbers _protocolSubType;   //ProtocolType of associated protocol packet

        /// <summary>
        /// 
        /// </summary>
        /// <param name="protocolSubType"></param>
        public ProtocolSubtypeSection(KermitProtocolSubtypeNumbers protocolSubType) : base(Convert.ToByte(KermitSectionTags.ProtocolSubtypeSection), PROTOCOL_SUBTYPE_SECTION_LENGTH)
        {
            _protocolSubType = protocolSubType;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="offsetToSection"></param>
        public ProtocolSubtypeSection(byte[] bytes, int offsetToSection) : base(bytes, offsetToSection)
        {
            // A raw byte is cast straight to the enum, so values that match no defined member are
            // kept as they are, without error.
            _protocolSubType = (KermitProtocolSubtypeNumbers)bytes[offsetToSection + SECTION_OVERHEAD + 0];
        }

        /// <summary>
        /// 
        /// </summary>
        public KermitProtocolSubtypeNumbers ProtocolSubtype { get { return _protocolSubType; } }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="offsetToSection"></param>
        public override void ConvertSectionToBytes(byte[] bytes, int offsetToSection)
        {
            base.ConvertSectionToBytes(bytes, offsetToSection);

            // Convert.ToByte on the enum throws OverflowException if its underlying value does not
            // fit in a byte.
            bytes[offsetToSection + SECTION_OVERHEAD + 0] = Convert.ToByte(_protocolSubType);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public override String ToString()
        {
            StringBuilder sb = new StringBuilder("Protocol Subtype Section: \r\n");
            // The enum's ToString yields the member name, or the plain number when no member
            // matches.
            sb.Append("\t Protocol Subtype: " + _protocolSubType.ToString());

            return sb.ToString();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public String ToDisplayString()
        {
            return "Protocol Subtype: " + _protocolSubType.ToString();
        }
    }

    /// <summary>
    /// 
    /// </summary>
    public class AcknowledgeSection : BaseSection
    {
        /// <summary>
        /// Word count for a payload holding one flag.
        /// </summary>
        private const byte ACKNOWLEDGE_SECTION_LENGTH = 2;
        private Boolean _isAck;   //True = ACK, False = NACK

        /// <summary>
        /// 
        /// </summary>
        /// <param name="isAck"></param>
        public AcknowledgeSection(Boolean isAck) : base(Convert.ToByte(KermitSectionTags.AcknowledgeSection), (UInt16)ACKNOWLEDGE_SECTION_LENGTH)
        {
            _isAck = isAck;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="offsetToSection"></param>
        public AcknowledgeSection(byte[] bytes, int offsetToSection)
            : base(bytes, offsetToSection)
        {
            // The flag is read at payload offset 0 by BigEndian.ExtractBool, and
            // ConvertSectionToBytes writes it back at the same offset through
            // BigEndian.InsertBytes.
            _isAck = BigEndian.ExtractBool(bytes, offsetToSection + SECTION_OVERHEAD + 0);
        }

        /// <summary>
        /// 
        /// </summary>
        public Boolean IsAck { get { return _isAck; } }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="offsetToSection"></param>
        public override void ConvertSectionToBytes(byte[] bytes, int offsetToSection)
        {
            base.ConvertSectionToBytes(bytes, offsetToSection);
            
            BigEndian.InsertBytes(_isAck, bytes, offsetToSection + SECTION_OVERHEAD + 0);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public override String ToString()
        {
            StringBuilder sb = new StringBuilder("Acknowledge Section: \r\n");
            // Prints ACK for true and NACK for false under the heading.
            if (_isAck)
                sb.Append("\t Is An ACK");
            else
                sb.Append("\t Is A NACK");
            return sb.ToString();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public String ToDisplayString()
        {
            // Same ACK/NACK wording as ToString, but on one line.
            StringBuilder sb = new StringBuilder("Acknowledge Section: ");
            if (_isAck)
                return sb.Append("Is An ACK").ToString();
            else
                return sb.Append("Is A NACK").ToString();
        }
    }

    /// <summary>
    /// 
    /// </summary>
    public class StringSection : BaseSection
    {
        /// <summary>
        /// Fixed part of the word count; the constructor adds (str.Length + 1) / 2 words. Example:
        /// a 5-character string gives 2 + 3 = 5 words.
        /// </summary>
        private const byte STRING_SECTION_LENGTH = 2;
        private String _string;

        /// <summary>
        /// 
        /// </summary>
        /// <param name="str"></param>
        public StringSection(String str) : base(Convert.ToByte(KermitSectionTags.StringSection), (UInt16)(STRING_SECTION_LENGTH + (str.Length + 1) / 2))
        {
            // A null str fails in the base-call argument, because str.Length is read there, before
            // this body runs.
            _string = str;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="offsetToSection"></param>
        public StringSection(byte[] bytes, int offsetToSection) : base (bytes, offsetToSection)
        {
            // The first payload byte is the character count, so a stored string can be at most 255
            // characters long.
            int length = bytes[offsetToSection + SECTION_OVERHEAD + 0];

            // The characters begin right after the count byte and span exactly length bytes.
            _string = BigEndian.ExtractString(bytes, offsetToSection + SECTION_OVERHEAD + 1, length, false);
        }

        /// <summary>
        /// 
        /// </summary>
        public String String { get { return _string; } }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="offsetToSection"></param>
        public override void ConvertSectionToBytes(byte[] bytes, int offsetToSection)
        {
            base.ConvertSectionToBytes(bytes, offsetToSection);
            
            // Convert.ToByte throws OverflowException when the string is longer than 255
            // characters, so such a section cannot be serialized.
            bytes[offsetToSection + SECTION_OVERHEAD + 0] = Convert.ToByte(_string.Length);
            // ASCII encoding writes one byte per character, which keeps the count byte correct;
            // characters outside ASCII are written as '?'.
            Encoding.ASCII.GetBytes(_string, 0, _string.Length, bytes, offsetToSection + SECTION_OVERHEAD + 1);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public override String ToString()
        {
            StringBuilder sb = new StringBuilder("String Section: \r\n");
            // The string is printed as stored, on one tab-indented line.
            sb.Append("\t " + _string);

            return sb.ToString();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public String ToDisplayString()
        {
            return "String Section: " + _string;
        }
    }

    /// <summary>
    /// 
    /// </summary>
    public class IPAddressSection : BaseSection
    {
        /// <summary>
        /// Word count for a payload of seven 4-byte values, 28 bytes in all.
        /// </summary>
        private const byte IP_ADDRESS_SECTION_LENGTH = 15;
        /// <summary>
        /// Each of the seven fields holds exactly four bytes; byte 0 is printed first in the dotted
        /// form.
        /// </summary>
        private Byte[] _controlIPAddress;
        private Byte[] _controlSubnetMask;
        private Byte[] _voipIPAddress;
        private Byte[] _voipSubnetMask;
        private Byte[] _gateway;
        private Byte[] _DNS1;
        private Byte[] _DNS2;

        /// <summary>
        /// 
        /// </summary>
        /// <param name="controlIPAddress"></param>
        /// <param name="controlSubnetMask"></param>
        /// <param name="voipIPAddress"></param>
        /// <param name="voipSubnetMask"></param>
        /// <param name="gateway"></param>
        /// <param name="DNS1"></param>
        /// <param name="DNS2"></param>
        public IPAddressSection(Byte[] controlIPAddress, Byte[] controlSubnetMask, Byte[] voipIPAddress, Byte[] voipSubnetMask, Byte[] gateway, Byte[] DNS1, Byte[] DNS2)
            : base(Convert.ToByte(KermitSectionTags.IpAddressSection), IP_ADDRESS_SECTION_LENGTH)
        {
            // Copies only the first four bytes of each argument into new arrays. Extra bytes are
            // ignored, a shorter array throws IndexOutOfRangeException, and a null one throws
            // NullReferenceException. Later changes to the caller's arrays do not reach this
            // section.
            _controlIPAddress = new Byte[4];
            for (Int32 index = 0; index < 4; index++)
                _controlIPAddress[index] = controlIPAddress[index];

            _controlSubnetMask = new Byte[4];
            for (Int32 index = 0; index < 4; index++)
                _controlSubnetMask[index] = controlSubnetMask[index];

            _voipIPAddress = new Byte[4];
            for (Int32 index = 0; index < 4; index++)
                _voipIPAddress[index] = voipIPAddress[index];

            _voipSubnetMask = new Byte[4];
            for (Int32 index = 0; index < 4; index++)
                _voipSubnetMask[index] = voipSubnetMask[index];

            _gateway = new Byte[4];
            for (Int32 index = 0; index < 4; index++)
                _gateway[index] = gateway[index];

            _DNS1 = new Byte[4];
            for (Int32 index = 0; index < 4; index++)
                _DNS1[index] = DNS1[index];

            _DNS2 = new Byte[4];
            for (Int32 index = 0; index < 4; index++)
                _DNS2[index] = DNS2[index];
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="offsetToSection"></param>
        public IPAddressSection(byte[] bytes, int offsetToSection)
            : base(bytes, offsetToSection)
        {
            // pos walks the payload in a fixed order: control IP, control mask, VoIP IP, VoIP
            // mask, gateway, DNS1, DNS2. That is 28 bytes in total.
            int pos = offsetToSection + SECTION_OVERHEAD;

            _controlIPAddress = new Byte[4];
            for (Int32 index = 0; index < 4; index++)
                _controlIPAddress[index] = bytes[pos++];

            _controlSubnetMask = new Byte[4];
            for (Int32 index = 0; index < 4; index++)
                _controlSubnetMask[index] = bytes[pos++];

            _voipIPAddress = new Byte[4];
            for (Int32 index = 0; index < 4; index++)
                _voipIPAddress[index] = bytes[pos++];

            _voipSubnetMask = new Byte[4];
            for (Int32 index = 0; index < 4; index++)
                _voipSubnetMask[index] = bytes[pos++];

            _gateway = new Byte[4];
            for (Int32 index = 0; index < 4; index++)
                _gateway[index] = bytes[pos++];

            _DNS1 = new Byte[4];
            for (Int32 index = 0; index < 4; index++)
                _DNS1[index] = bytes[pos++];

            _DNS2 = new Byte[4];
            for (Int32 index = 0; index < 4; index++)
                _DNS2[index] = bytes[pos++];
        }

        /// <summary>
        /// 
        /// </summary>
        public Byte[] ControlIPAddress { get { return _controlIPAddress; } }
        /// <summary>
        /// 
        /// </summary>
        public Byte[] ControlSubnetMask { get { return _controlSubnetMask; } }
        /// <summary>
        /// 
        /// </summary>
        public Byte[] VOIPIPAddress { get { return _voipIPAddress; } }
        /// <summary>
        /// 
        /// </summary>
        public Byte[] VOIPSubnetMask { get { return _voipSubnetMask; } }
        /// <summary>
        /// 
        /// </summary>
        public Byte[] Gateway { get { return _gateway; } }
        /// <summary>
        /// 
        /// </summary>
        public Byte[] DNS1 { get { return _DNS1; } }
        /// <summary>
        /// 
        /// </summary>
        public Byte[] DNS2 { get { return _DNS2; } }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="offsetToSection"></param>
        public override void ConvertSectionToBytes(byte[] bytes, int offsetToSection)
        {
            base.ConvertSectionToBytes(bytes, offsetToSection);

            // Writes the fields in the same order the parsing constructor reads them; swapping any
            // two would exchange those values at the receiver.
            int pos = offsetToSection + SECTION_OVERHEAD;

            for (Int32 index = 0; index < 4; index++)
                bytes[pos++] = _controlIPAddress[index];

            for (Int32 index = 0; index < 4; index++)
                bytes[pos++] = _controlSubnetMask[index];

            for (Int32 index = 0; index < 4; index++)
                bytes[pos++] = _voipIPAddress[index];

            for (Int32 index = 0; index < 4; index++)
                bytes[pos++] = _voipSubnetMask[index];

            for (Int32 index = 0; index < 4; index++)
                bytes[pos++] = _gateway[index];

            for (Int32 index = 0; index < 4; index++)
                bytes[pos++] = _DNS1[index];

            for (Int32 index = 0; index < 4; index++)
                bytes[pos++] = _DNS2[index];
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public override String ToString()
        {
            StringBuilder sb = new StringBuilder("IP Address Section: \r\n");
            // An alignment of 1 in {0, 1} pads nothing, so each line is plain dotted decimal
            // followed by a line break.
            sb.Append(String.Format("\t Control IP        : {0, 1}.{1, 1}.{2, 1}.{3, 1} \r\n", _controlIPAddress[0], _controlIPAddress[1], _controlIPAddress[2], _controlIPAddress[3]));
            sb.Append(String.Format("\t Control Netmask   : {0, 1}.{1, 1}.{2, 1}.{3, 1} \r\n", _controlSubnetMask[0], _controlSubnetMask[1], _controlSubnetMask[2], _controlSubnetMask[3]));
            sb.Append(String.Format("\t VOIP IP           : {0, 1}.{1, 1}.{2, 1}.{3, 1} \r\n", _voipIPAddress[0], _voipIPAddress[1], _voipIPAddress[2], _voipIPAddress[3]));
            sb.Append(String.Format("\t VOIP Netmask      : {0, 1}.{1, 1}.{2, 1}.{3, 1} \r\n", _voipSubnetMask[0], _voipSubnetMask[1], _voipSubnetMask[2], _voipSubnetMask[3]));

            sb.Append(String.Format("\t Gateway           : {0, 1}.{1, 1}.{2, 1}.{3, 1} \r\n", _gateway[0], _gateway[1], _gateway[2], _gateway[3]));
            sb.Append(String.Format("\t DNS1              : {0, 1}.{1, 1}.{2, 1}.{3, 1} \r\n", _DNS1[0], _DNS1[1], _DNS1[2], _DNS1[3]));
            sb.Append(String.Format("\t DNS2              : {0, 1}.{1, 1}.{2, 1}.{3, 1} \r\n", _DNS2[0], _DNS2[1], _DNS2[2], _DNS2[3]));

            return sb.ToString();
        }
    }

    /// <summary>
    /// SemaphoreSection contains information on a specific control state to indicate 
    /// to other nodes on the network that this node should have write-access to.
    /// </summary>
    public class SemaphoreSection : BaseSection
    {
        /// <summary>
        /// Word count for a 20-byte payload.
        /// </summary>
        private const byte SEMAPHORE_SECTION_LENGTH = 11;
        private NetworkSemaphores.NetworkSemaphoreTypes _semaphoreType;
        private UInt32 _index;   //Networks, Inputs, Outputs, Pages for example.
        private UInt32 _subIndex;
        /// <summary>
        /// Sent as two bytes: the device type, then the device id.
        /// </summary>
        private Teltetia.Devices.DeviceTypeId _device;
        private NetworkSemaphoreStates _state;
        /// <summary>
        /// Both lease values travel as big-endian UInt32s; this class does not interpret them.
        /// </summary>
        private UInt32 _leaseTimeRemaining;
        private UInt32 _leaseTime;

        /// <summary>
        /// 
        /// </summary>
        /// <param name="semaphoreType"></param>
        /// <param name="index"></param>
        /// <param name="subIndex"></param>
        /// <param name="device"></param>
        /// <param name="state"></param>
        /// <param name="leaseTimeRemaining"></param>
        /// <param name="leaseTime"></param>
        public SemaphoreSection(NetworkSemaphores.NetworkSemaphoreTypes semaphoreType, UInt32 index, UInt32 subIndex, 
            Teltetia.Devices.DeviceTypeId device, NetworkSemaphoreStates state, UInt32 leaseTimeRemaining, UInt32 leaseTime)
            : base(Convert.ToByte(KermitSectionTags.SemaphoreSection), SEMAPHORE_SECTION_LENGTH)
        {
            // Values are stored unchanged; nothing is range-checked until serialization.
            _semaphoreType = semaphoreType;
            _index = index;
            _subIndex = subIndex;
            _state = state;
            _device = device;
            _leaseTimeRemaining = leaseTimeRemaining;
            _leaseTime = leaseTime;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="offsetToSection"></param>
        public SemaphoreSection(byte[] bytes, int offsetToSection)
            : base(bytes, offsetToSection)
        {
            // Payload layout: type byte at 0, index at 1, subIndex at 5, device type at 9, device
            // id at 10, state at 11, remaining lease at 12, lease time at 16.
            _semaphoreType = (NetworkSemaphores.NetworkSemaphoreTypes)bytes[offsetToSection + SECTION_OVERHEAD + 0];
            _index = BigEndian.ExtractUInt32(bytes, offsetToSection + SECTION_OVERHEAD + 1);
            _subIndex = BigEndian.ExtractUInt32(bytes, offsetToSection + SECTION_OVERHEAD + 5);
            // DeviceTypeId is rebuilt from the type byte, cast to DeviceType, and the id byte.
            _device = new Teltetia.Devices.DeviceTypeId((Teltetia.Devices.DeviceType)bytes[offsetToSection + SECTION_OVERHEAD + 9], bytes[offsetToSection + SECTION_OVERHEAD + 10]);
            _state = (NetworkSemaphoreStates)bytes[offsetToSection + SECTION_OVERHEAD + 11];
            _leaseTimeRemaining = BigEndian.ExtractUInt32(bytes, offsetToSection + SECTION_OVERHEAD + 12);
            _leaseTime = BigEndian.ExtractUInt32(bytes, offsetToSection + SECTION_OVERHEAD + 16);
        }

        /// <summary>
        /// 
        /// </summary>
        public NetworkSemaphores.NetworkSemaphoreTypes SemaphoreType { get { return _semaphoreType; } }
        /// <summary>
        /// 
        /// </summary>
        public UInt32 Index { get { return _index; } }
        /// <summary>
        /// 
        /// </summary>
        public UInt32 SubIndex { get { return _subIndex; } }
        /// <summary>
        /// 
        /// </summary>
        public Teltetia.Devices.DeviceTypeId Device { get { return _device; } }
        /// <summary>
        /// 
        /// </summary>
        public NetworkSemaphoreStates State { get { return _state; } }
        /// <summary>
        /// 
        /// </summary>
        public UInt32 LeaseTimeRemaining { get { return _leaseTimeRemaining; } }
        /// <summary>
        /// 
        /// </summary>
        public UInt32 LeaseTime { get { return _leaseTime; } }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="offsetToSection"></param>
        public override void ConvertSectionToBytes(byte[] bytes, int offsetToSection)
        {
            base.ConvertSectionToBytes(bytes, offsetToSection);
            
            // Single-byte fields go through Convert.ToByte, which throws OverflowException if the
            // type, device type, device id or state exceeds 255.
            bytes[offsetToSection + SECTION_OVERHEAD + 0] = Convert.ToByte(SemaphoreType);
            BigEndian.InsertBytes(Index, bytes, offsetToSection + SECTION_OVERHEAD + 1);
            BigEndian.InsertBytes(SubIndex, bytes, offsetToSection + SECTION_OVERHEAD + 5);
            bytes[offsetToSection + SECTION_OVERHEAD + 9] = Convert.ToByte(Device.DeviceType);
            bytes[offsetToSection + SECTION_OVERHEAD + 10] = Convert.ToByte(Device.DeviceId);
            bytes[offsetToSection + SECTION_OVERHEAD + 11] = Convert.ToByte(State);
            BigEndian.InsertBytes(LeaseTimeRemaining, bytes, offsetToSection + SECTION_OVERHEAD + 12);
            BigEndian.InsertBytes(LeaseTime, bytes, offsetToSection + SECTION_OVERHEAD + 16);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public override String ToString()
        {
            // Each field is printed on its own line.
            StringBuilder sb = new StringBuilder("Semaphore Section: \r\n");
            sb.Append("\tSemaphore Type: " + SemaphoreType.ToString() + "\r\n");
            sb.Append("\tIndex: " + Index.ToString() + "\r\n");
            sb.Append("\tSubIndex: " + SubIndex.ToString() + "\r\n");
            sb.Append("\tDevice: " + Device.ToString() + "\r\n");
            sb.Append("\tState: " + State.ToString() + "\r\n");
            sb.Append("\tLease Time Remaining: " + LeaseTimeRemaining.ToString() + "\r\n");
            sb.Append("\tLease Time: " + LeaseTime.ToString() + "\r\n");

            return sb.ToString();
        }
    }

    /// <summary>
    /// 
    /// </summary>
    public class ControlHandleSection : BaseSection
    {
        /// <summary>
        /// Word count for a payload of four UInt32 values, 16 bytes.
        /// </summary>
        private const byte CONTROL_HANDLE_SECTION_LENGTH = 9;
        private UInt32 _controlHandle;
        private UInt32 _controlHandleState;
        private UInt32 _sequenceNumber;
        /// <summary>
        /// Serialized as a fourth UInt32 at payload offset 12.
        /// </summary>
        private UInt32 _padding;

        /// <summary>
        /// 
        /// </summary>
        /// <param name="controlHandle"></param>
        /// <param name="controlHandleState"></param>
        /// <param name="sequenceNumber"></param>
        public ControlHandleSection(UInt32 controlHandle, UInt32 controlHandleState, UInt32 sequenceNumber)
            : base(Convert.ToByte(KermitSectionTags.ControlHandleSection), CONTROL_HANDLE_SECTION_LENGTH)
        {
            _controlHandle = controlHandle;
            _controlHandleState = controlHandleState;
            _sequenceNumber = sequenceNumber;
            // The three-argument form writes zero into the padding slot.
            _padding = 0;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="controlHandle"></param>
        /// <param name="controlHandleState"></param>
        /// <param name="sequenceNumber"></param>
        /// <param name="padding"></param>
        public ControlHandleSection(UInt32 controlHandle, UInt32 controlHandleState, UInt32 sequenceNumber, UInt32 padding)
            : base(Convert.ToByte(KermitSectionTags.ControlHandleSection), CONTROL_HANDLE_SECTION_LENGTH)
        {
            _controlHandle = controlHandle;
            _controlHandleState = controlHandleState;
            _sequenceNumber = sequenceNumber;
            // This form keeps whatever padding value it is given, so a section can be rebuilt with
            // the same fourth value it was parsed with.
            _padding = padding;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="offsetToSection"></param>
        public ControlHandleSection(byte[] bytes, int offsetToSection)
            : base(bytes, offsetToSection)
        {
            // Four big-endian UInt32s at payload offsets 0, 4, 8 and 12.
            _controlHandle = BigEndian.ExtractUInt32(bytes, offsetToSection + SECTION_OVERHEAD + 0);
            _controlHandleState = BigEndian.ExtractUInt32(bytes, offsetToSection + SECTION_OVERHEAD + 4);
            _sequenceNumber = BigEndian.ExtractUInt32(bytes, offsetToSection + SECTION_OVERHEAD + 8);
            _padding = BigEndian.ExtractUInt32(bytes, offsetToSection + SECTION_OVERHEAD + 12);

        }

        /// <summary>
        /// 
        /// </summary>
        public UInt32 ControlHandle { get { return _controlHandle; } }
        /// <summary>
        /// 
        /// </summary>
        public UInt32 ControlHandleState { get { return _controlHandleState; } }
        /// <summary>
        /// 
        /// </summary>
        public UInt32 SequenceNumber { get { return _sequenceNumber; } }
        /// <summary>
        /// 
        /// </summary>
        public UInt32 Padding { get { return _padding; } }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="offsetToSection"></param>
        public override void ConvertSectionToBytes(byte[] bytes, int offsetToSection)
        {
            base.ConvertSectionToBytes(bytes, offsetToSection);
            
            // Offsets match the parsing constructor.
            BigEndian.InsertBytes(ControlHandle, bytes, offsetToSection + SECTION_OVERHEAD + 0);
            BigEndian.InsertBytes(ControlHandleState, bytes, offsetToSection + SECTION_OVERHEAD + 4);
            BigEndian.InsertBytes(SequenceNumber, bytes, offsetToSection + SECTION_OVERHEAD + 8);
            BigEndian.InsertBytes(Padding, bytes, offsetToSection + SECTION_OVERHEAD + 12);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public override String ToString()
        {
            // Padding is left out of the text.
            StringBuilder sb = new StringBuilder("Control Handle Section: \r\n");
            sb.Append("\tControl Handle: " + ControlHandle.ToString() + "\r\n");
            sb.Append("\tControl Handle State: " + ControlHandleState.ToString() + "\r\n");
            sb.Append("\tSequence Number: " + SequenceNumber.ToString() + "\r\n");

            return sb.ToString();
        }
    }

    /// <summary>
    /// Contains metering Data for our DSPs and other related clients
    /// </summary>
    public class MeteringSection : BaseSection
    {
        /// <summary>
        /// Fixed word count covering one data-type byte and a UInt16 value count; each value adds
        /// two words.
        /// </summary>
        private const byte METERING_SECTION_LENGTH = 3;
        private MeteringDataTypes _dataType;
        private List<UInt32> _meterData;

        /// <summary>
        /// 
        /// </summary>
        /// <param name="dataType"></param>
        /// <param name="meterData"></param>
        public MeteringSection(MeteringDataTypes dataType, List<UInt32> meterData)
            : base(Convert.ToByte(KermitSectionTags.MeteringSection), Convert.ToUInt16(METERING_SECTION_LENGTH + (meterData.Count * sizeof(UInt32) / sizeof(UInt16))))
        {
            // meterData.Count * 4 / 2 adds two words per value. Example: 5 values give 3 + 10 = 13
            // words. Convert.ToUInt16 throws OverflowException past 65535, and a null list fails
            // before this body runs. The caller's list is stored as is, without copying.
            _dataType = dataType;
            _meterData = meterData;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="offsetToSection"></param>
        public MeteringSection(byte[] bytes, int offsetToSection)
            : base(bytes, offsetToSection)
        {
            // Payload layout: type byte at 0, UInt16 count at 1, then values 4 bytes apart from
            // offset 3. Example: the value at index 2 is read at offset 3 + 8 = 11.
            _dataType = (MeteringDataTypes)BigEndian.ExtractByte(bytes, offsetToSection + SECTION_OVERHEAD + 0);
            UInt16 meterDataCount = BigEndian.ExtractUInt16(bytes, offsetToSection + SECTION_OVERHEAD + 1);
            // Capacity is taken from the count just read; a count of zero yields an empty list.
            _meterData = new List<UInt32>(meterDataCount);
            for (Int32 index = 0; index < meterDataCount; index++)
            {
                _meterData.Add(BigEndian.ExtractUInt32(bytes, offsetToSection + SECTION_OVERHEAD +3 + (index * sizeof(UInt32))));
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public MeteringDataTypes DataType { get { return _dataType; } }
        /// <summary>
        /// 
        /// </summary>
        public List<UInt32> MeterData { get { return new List<UInt32>(_meterData); } }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="offsetToSection"></param>
        public override void ConvertSectionToBytes(byte[] bytes, int offsetToSection)
        {
            base.ConvertSectionToBytes(bytes, offsetToSection);

            BigEndian.InsertBytes((Byte)DataType, bytes, offsetToSection + SECTION_OVERHEAD + 0);
            // Each read of MeterData builds a fresh copy, so this method works on copies and never
            // touches _meterData directly. The (UInt16) cast keeps only the low 16 bits of the
            // count.
            BigEndian.InsertBytes((UInt16)MeterData.Count, bytes, offsetToSection + SECTION_OVERHEAD + 1);

            for (Int32 index = 0; index < MeterData.Count; index++)
            {
                // The value offsets match the parsing constructor: 3 + index * 4.
                BigEndian.InsertBytes(MeterData[index], bytes, offsetToSection + SECTION_OVERHEAD + 3 + (index * sizeof(UInt32)));
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public override String ToString()
        {
            StringBuilder sb = new StringBuilder("Metering Data Section: \r\n");
            // X1 prints the type as hex with at least one digit. The values follow on the same
            // line, tab-separated and numbered from 1.
            sb.Append("\tData Type: " + ((Byte)DataType).ToString("X1"));
            for (Int32 index = 0; index < MeterData.Count; index++)
                sb.AppendFormat("\tMeter Data {0}: {1}", index + 1, MeterData[index]);
            return sb.ToString();
        }
    }

    /// <summary>
    /// 
    /// </summary>
    public class EmergencyCommandSection : BaseSection
    {
        /// <summary>
        /// Fixed part of the word count; the constructor adds 1 word and then 2 words per zone.
        /// </summary>
        private const byte EMERGENCY_COMMAND_SECTION_LENGTH = 7;
        private UInt32 _serial;
        private EmergencyStatus _status;
        private UInt32 _acknowledgeSerial;
        private List<ConfigStructureEmergencyZoneInfo> _emergencyZoneStates;

        /// <summary>
        /// 
        /// </summary>
        /// <param name="serial"></param>
        /// <param name="status"></param>
        /// <param name="acknowledgeSerial"></param>
        /// <param name="emergencyZoneStates"></param>
        public EmergencyCommandSection(UInt32 serial, EmergencyStatus status, UInt32 acknowledgeSerial, List<EmergencyZoneInformation> emergencyZoneStates)
            : base(Convert.ToByte(KermitSectionTags.EmergencyCommandSection), Convert.ToUInt16(EMERGENCY_COMMAND_SECTION_LENGTH + 1 + emergencyZoneStates.Count * 2))
        {
            // Example: 3 zones give 7 + 1 + 6 = 14 words, that is 28 bytes.
            _serial = serial;
            _status = status;
            _acknowledgeSerial = acknowledgeSerial;
            // Builds a separate list of ConfigStructureEmergencyZoneInfo from each entry's Zone,
            // IsAvailable and EmergencyZoneState. The caller's list itself is not kept.
            EmergencyZoneStates = new List<ConfigStructureEmergencyZoneInfo>();
            foreach (var info in emergencyZoneStates)
            {
                EmergencyZoneStates.Add(new ConfigStructureEmergencyZoneInfo(info.Zone, info.IsAvailable, info.EmergencyZoneState));
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="offsetToSection"></param>
        public EmergencyCommandSection(byte[] bytes, int offsetToSection)
            : base(bytes, offsetToSection)
        {
            // pos walks the payload: serial, status and acknowledge serial at 4 bytes each, then a
            // one-byte zone count.
            int pos = offsetToSection + SECTION_OVERHEAD;
            _serial = BigEndian.ExtractUInt32(bytes, pos);
            pos += sizeof(UInt32);
            // Status takes a full UInt32 on the wire and is cast to EmergencyStatus without any
            // range check.
            _status = (EmergencyStatus)BigEndian.ExtractUInt32(bytes, pos);
            pos += sizeof(UInt32);
            _acknowledgeSerial = BigEndian.ExtractUInt32(bytes, pos);
            pos += sizeof(UInt32);
            Byte emergencyCommandSectionLength = BigEndian.ExtractByte(bytes, pos);
            pos += sizeof(Byte);
            // size counts bytes from the section start through the count byte, plus 4 per zone. A
            // section built here for 3 zones declares 14 words, so the parser accepts it only if
            // the fixed part plus 12 zone bytes rounds up to 28.
            int size = pos - offsetToSection + emergencyCommandSectionLength * 4;
            // Rounded up to an even byte count because SectionLength is counted in whole words.
            if (size % 2 != 0)
                size++;
            // A mismatch throws KermitPacketParsingException before any zone is read, so a partly
            // filled zone list is never produced.
            if (SectionLength * 2 != size)
                throw new KermitPacketParsingException("Length of EmergencyCommandSection is wrong.  Beta FW?");
            // Zones are read one after another from pos, each advancing by its own GetByteLength.
            // The size check above counts 4 bytes per zone, so the two must agree.
            EmergencyZoneStates = new List<ConfigStructureEmergencyZoneInfo>(emergencyCommandSectionLength);
            for (Int32 index = 0; index < emergencyCommandSectionLength; index++)
            {
                ConfigStructureEmergencyZoneInfo emergencyZoneState = new ConfigStructureEmergencyZoneInfo(bytes, pos);
                EmergencyZoneStates.Add(emergencyZoneState);
                pos += emergencyZoneState.GetByteLength();
            }

        }

        /// <summary>
        /// 
        /// </summary>
        public UInt32 EmergencyCommandSerial { get { return _serial; } }
        /// <summary>
        /// 
        /// </summary>
        public EmergencyStatus EmergencyCommandStatus { get { return _status; } }
        /// <summary>
        /// 
        /// </summary>
        public UInt32 EmergencyCommandAcknowledgeSerial { get { return _acknowledgeSerial; } }
        /// <summary>
        /// 
        /// </summary>
        public List<ConfigStructureEmergencyZoneInfo> EmergencyZoneStates { get { return _emergencyZoneStates; } private set { _emergencyZoneStates = value; } }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="offsetToSection"></param>
        public override void ConvertSectionToBytes(byte[] bytes, int offsetToSection)
        {
            // Writes the layout the parsing constructor reads: three UInt32s at payload offsets 0,
            // 4 and 8, then the count byte at 12.
            base.ConvertSectionToBytes(bytes, offsetToSection);
            
            BigEndian.InsertBytes(EmergencyCommandSerial, bytes, offsetToSection + SECTION_OVERHEAD + 0);
            BigEndian.InsertBytes((UInt32)EmergencyCommandStatus, bytes, offsetToSection + SECTION_OVERHEAD + 4);
            BigEndian.InsertBytes(EmergencyCommandAcknowledgeSerial, bytes, offsetToSection + SECTION_OVERHEAD + 8);
            // The (Byte) cast keeps only the low 8 bits of the zone count.
            BigEndian.InsertBytes((Byte)EmergencyZoneStates.Count, bytes, offsetToSection + SECTION_OVERHEAD + 12);
            int pos = offsetToSection + SECTION_OVERHEAD + 13;
            foreach (ConfigStructureEmergencyZoneInfo info in EmergencyZoneStates)
            {
                // Zones start at payload offset 13; ConvertBlockToBytes returns the bytes it
                // wrote, and that moves pos to the next zone.
                pos += info.ConvertBlockToBytes(bytes, pos);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public override String ToString()
        {
            StringBuilder sb = new StringBuilder("Emergency Command Section: \r\n");
            // X8 prints both serials as 8-digit hex.
            sb.Append("\tSerial: 0x" + EmergencyCommandSerial.ToString("X8") + "\r\n");
            sb.Append("\tStatus: " + EmergencyCommandStatus.ToString() + "\r\n");
            sb.Append("\tAcknowledge: 0x" + EmergencyCommandAcknowledgeSerial.ToString("X8") + "\r\n");
            sb.Append("\tEmergency Zones: " + EmergencyZoneStates.Count.ToString() + "\r\n");
            foreach (ConfigStructureEmergencyZoneInfo info in EmergencyZoneStates)
            {
                // Zone entries are appended without line breaks, so they run together after the
                // zone count line.
                sb.Append("\t\tZone: " + info.Zone.ToString() + " " + (info.IsAvailable ? " is available " : " is unavailable ") + info.EmergencyZoneState.ToString());
            }
            return sb.ToString();
        }
    }

    /// <summary>
    /// 
    /// </summary>
    public class EmergencyResponseSection : BaseSection
    {
        /// <summary>
        /// Word count for a payload of two UInt32 values, 8 bytes.
        /// </summary>
        private const byte EMERGENCY_RESPONSE_SECTION_LENGTH = 5;
        private UInt32 _restartSerial;
        private UInt32 _restartAcknowledged;


        /// <summary>
        /// 
        /// </summary>
        /// <param name="restartSerial"></param>
        /// <param name="restartAcknowledged"></param>
        public EmergencyResponseSection(UInt32 restartSerial, UInt32 restartAcknowledged)
            : base(Convert.ToByte(KermitSectionTags.EmergencyResponseSection), Convert.ToUInt16(EMERGENCY_RESPONSE_SECTION_LENGTH))
        {
            // Both values are stored as given.
            _restartSerial = restartSerial;
            _restartAcknowledged = restartAcknowledged;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="offsetToSection"></param>
        public EmergencyResponseSection(byte[] bytes, int offsetToSection)
            : base(bytes, offsetToSection)
        {
            // Two big-endian UInt32s at payload offsets 0 and 4.
            _restartSerial = BigEndian.ExtractUInt32(bytes, offsetToSection + SECTION_OVERHEAD + 0);
            _restartAcknowledged = BigEndian.ExtractUInt32(bytes, offsetToSection + SECTION_OVERHEAD + 4);
        }

        /// <summary>
        /// 
        /// </summary>
        public UInt32 EmergencyResponseRestartSerial { get { return _restartSerial; } }
        /// <summary>
        /// 
        /// </summary>
        public UInt32 EmergencyResponseRestartAcknowledged { get { return _restartAcknowledged; } }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="offsetToSection"></param>
        public override void ConvertSectionToBytes(byte[] bytes, int offsetToSection)
        {
            base.ConvertSectionToBytes(bytes, offsetToSection);
            
            // Offsets match the parsing constructor.
            BigEndian.InsertBytes(EmergencyResponseRestartSerial, bytes, offsetToSection + SECTION_OVERHEAD + 0);
            BigEndian.InsertBytes(EmergencyResponseRestartAcknowledged, bytes, offsetToSection + SECTION_OVERHEAD + 4);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public override String ToString()
        {
            StringBuilder sb = new StringBuilder("Emergency Response Section: \r\n");
            // X4 prints at least four hex digits and more for larger values; the acknowledged
            // value is printed under the Status label.
            sb.Append("\tSerial: 0x" + EmergencyResponseRestartSerial.ToString("X4") + "\r\n");
            sb.Append("\tStatus: 0x" + EmergencyResponseRestartAcknowledged.ToString("X4") + "\r\n");
            return sb.ToString();
        }
    }
}
