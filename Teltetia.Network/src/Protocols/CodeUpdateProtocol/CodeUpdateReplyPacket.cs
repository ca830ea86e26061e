using System;
using System.Text;
using Teltetia.Devices;
using Teltetia.Network.Protocols.Sections;

namespace Teltetia.Network.Protocols.CodeUpdateProtocol
{
    // -------------------------------------------------------------------------- 
    // COMMANDS
    // Code Update Reply
    // -------------------------------------------------------------------------- 
    /// <summary>
    /// CodeUpdatePacket
    /// </summary>
    /// <remarks>
    /// This class is for 'packing' packets meant for the low-level Kermit CodeUpdate protocol.  
    /// 
    /// (For infor on how to unpack Kermit packets, see the 'KermitPacket' class.)
    /// </remarks>
    public class CodeUpdateReplyPacket : BaseKermitPacket, ISourceDeviceSection
    {
        #region Section Definitions
        // key sections for the CodeUpdateReply
        private SourceDeviceSection _sourceDeviceSection;
        private ProtocolSubtypeSection _protocolSubtypeSection;

        private AcknowledgeSection _acknowledgeSection;
        private SequenceNumberSection _sequenceNumberSection;
        private StringSection _stringSection;
        private CobraNetCRCsSection _cobraNetCRCsSection;
        #endregion

        #region Decode Constructor(s)
        /// <summary>
        /// constructor for the CodeUpdateReplyPacket for sending
        /// </summary>
        /// <param name="device"></param>
        /// <param name="protocolSubtype"></param>
        /// <param name="isAck"></param>
        /// <param name="time"></param>
        /// <param name="index"></param>
        /// <param name="str"></param>
        /// <param name="haveCRCs"></param>
        /// <param name="bootloader"></param>
        /// <param name="dspA"></param>
        /// <param name="dspB"></param>
        public CodeUpdateReplyPacket(DeviceTypeId device, KermitProtocolSubtypeNumbers protocolSubtype, bool isAck, DateTime time, UInt16 index, string str, bool haveCRCs, UInt32 bootloader, UInt32 dspA, UInt32 dspB)           
        {
            _sourceDeviceSection = new SourceDeviceSection(device);
            _protocolSubtypeSection = new ProtocolSubtypeSection(protocolSubtype);
            _acknowledgeSection = new AcknowledgeSection(isAck);
            _sequenceNumberSection = new SequenceNumberSection(time, index);
            _stringSection = new StringSection(str);
            _cobraNetCRCsSection = new CobraNetCRCsSection(haveCRCs, bootloader, dspA, dspB);

            DestinationDevice = device;
            KermitProtocolSubType = Convert.ToByte(KermitProtocolSubtypeNumbers.CodeUpdateReply);

        }

        /// <summary>
        /// constructor for the CodeUpdateReplyPacket for receiving
        /// </summary>
        /// <param name="packet"></param>
        public CodeUpdateReplyPacket(byte[] packet)
        {
            _packet = packet;

            DecodePacket();

            foreach (BaseSection content in _sections) // iterate this list making sure we identify every event section
            {
                if (content is SourceDeviceSection) // is it a EventSourceDeviceSection?
                {
                    _sourceDeviceSection = content as SourceDeviceSection;
                }
                else if (content is ProtocolSubtypeSection)
                {
                    _protocolSubtypeSection = content as ProtocolSubtypeSection;
                }
                else if (content is AcknowledgeSection)
                {
                    _acknowledgeSection = content as AcknowledgeSection;
                }
                else if (content is SequenceNumberSection)
                {
                    _sequenceNumberSection = content as SequenceNumberSection;
                }
                else if (content is StringSection)
                {
                    _stringSection = content as StringSection;
                }
                else if (content is CobraNetCRCsSection)
                {
                    _cobraNetCRCsSection = content as CobraNetCRCsSection;
                }
            }
        }
        #endregion

        #region Public Properties and methods
        
        // Byte Array Section Properties
        
        /// <summary>
        /// Property Property returns the SourceDeviceSection stuff in an object.
        /// </summary>
        public SourceDeviceSection DeviceSection { get { return _sourceDeviceSection; } }
        
        /// <summary>
        /// Property Property returns the ProtocolSubtypeSection stuff in an object.
        /// </summary>
        public ProtocolSubtypeSection ProtocolSubtypeSection { get { return _protocolSubtypeSection; } }

        /// <summary>
        /// Property Property returns the AcknowledgeSection stuff in an object.
        /// </summary>
        public AcknowledgeSection AcknowledgeSection { get { return _acknowledgeSection; } }

        /// <summary>
        /// Property Property returns the SequenceNumberSection stuff in an object.
        /// </summary>
        public SequenceNumberSection SequenceNumberSection { get { return _sequenceNumberSection; } }

        /// <summary>
        /// Property Property returns the StringSection stuff in an object.
        /// </summary>
        public StringSection StringSection { get { return _stringSection; } }

        /// <summary>
        /// Property Property returns the CobraNetCRCsSection stuff in an object.
        /// </summary>
        public CobraNetCRCsSection CobraNetCRCsSection { get { return _cobraNetCRCsSection; } }
        #endregion

        #region Test Packet

        public static CodeUpdateReplyPacket GenerateTestPacket()
        {
            var cmdUpdateReply = new CodeUpdateReplyPacket(new DeviceTypeId(DeviceType.VA8600, 2), KermitProtocolSubtypeNumbers.CodeUpdateReply,
                                 true, DateTime.Now, 12, "test packet", true, 0x12, 0x34, 0x56);
            

            cmdUpdateReply.GenerateTestMACHeader();

            return cmdUpdateReply;
        }

        #endregion

        #region Overrides to support Kermit packet behavior
        protected override byte[] GetBytes()
        {
            if (!_createdEmptyPacket) // we have a packet already.
            {
                return _packet; // return it to the caller.
            }
            if (_sourceDeviceSection == null || _protocolSubtypeSection == null)
            {
                throw new NullReferenceException("Badly constructed CodeUpdateRequest packet. One of the sections is null..");
            }

            var endMarkSection = new EndMarkSection();

            // start with the header, which never changes in length
            Int32 packetLength = HEADER_LENGTH +
                                 2*(_sourceDeviceSection.SectionLength + _protocolSubtypeSection.SectionLength +
                                    endMarkSection.SectionLength);
            
            if (_acknowledgeSection != null)
            {
                packetLength += _acknowledgeSection.SectionLength*2;
            }
            if (_sequenceNumberSection != null)
            {
                packetLength += _sequenceNumberSection.SectionLength*2;
            }
            if (_stringSection != null)
            {
                packetLength += _stringSection.SectionLength*2;
            }
            if (_cobraNetCRCsSection != null)
            {
                packetLength += _cobraNetCRCsSection.SectionLength*2;
            }

            // exceptions for null data/required field not populated are handled by each section object.
            var packet = AllocateByteArrayForPacket(packetLength);

            // protocol-level Header
            ConvertHeaderToBytes(packet);

            Int32 index = HEADER_LENGTH; // start at position 18 in the byte array (after the header)

            // serialize out the section objects.
            _sourceDeviceSection.ConvertSectionToBytes(packet, index);
            index += _sourceDeviceSection.SectionLength*2;
            _protocolSubtypeSection.ConvertSectionToBytes(packet, index);
            index += _protocolSubtypeSection.SectionLength*2;

            if (_acknowledgeSection != null)
            {
                _acknowledgeSection.ConvertSectionToBytes(packet, index);
                index += _acknowledgeSection.SectionLength*2;
            }
            if (_sequenceNumberSection != null)
            {
                _sequenceNumberSection.ConvertSectionToBytes(packet, index);
                index += _sequenceNumberSection.SectionLength*2;
            }
            if (_stringSection != null)
            {
                _stringSection.ConvertSectionToBytes(packet, index);
                index += _stringSection.SectionLength*2;
            }
            if (_cobraNetCRCsSection != null)
            {
                _cobraNetCRCsSection.ConvertSectionToBytes(packet, index);
                index += _cobraNetCRCsSection.SectionLength*2;
            }

            return packet;
        }

        public override string ToString()
        {
            var cmdUpdateReplyPacket = new StringBuilder();

            cmdUpdateReplyPacket.Append("Code Update Reply Packet: \r\n");

            if (_sourceDeviceSection != null)
            {
                cmdUpdateReplyPacket.Append(_sourceDeviceSection + "\r\n");
            }
            if (_protocolSubtypeSection != null)
            {
                cmdUpdateReplyPacket.Append(_protocolSubtypeSection + "\r\n");
            }
            if (_acknowledgeSection != null)
            {
                cmdUpdateReplyPacket.Append(_acknowledgeSection + "\r\n");
            }
            if (_sequenceNumberSection != null)
            {
                cmdUpdateReplyPacket.Append(_sequenceNumberSection + "\r\n");
            }
            if (_stringSection != null)
            {
                cmdUpdateReplyPacket.Append(_stringSection + "\r\n");
            }
            if (_cobraNetCRCsSection != null)
            {
                cmdUpdateReplyPacket.Append(_cobraNetCRCsSection + "\r\n");
            }

            return cmdUpdateReplyPacket.ToString();
        }

        #endregion
    }
}
