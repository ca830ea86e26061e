using System;
using System.Text;
using Teltetia.Network.Protocols.Sections;
using Teltetia.Devices;

namespace Teltetia.Network.Protocols.TimesyncProtocol
{
    /// <summary>
    /// SystemPasswordReplyPacket
    /// </summary>
    /// <remarks>
    /// This class is for 'unpacking' packets meant for the low-level Kermit Timesync protocol.  For how to pack
    /// up your own Kermit packets, see the 'KermitPacket' class.
    /// </remarks>
    public class SystemPasswordReplyPacket : BaseKermitPacket, ISourceDeviceSection
    {
        #region Packet Sections

        private SourceDeviceSection _deviceSection;
        private AcknowledgeSection _ackSection;
        private FlagSection _flagSection;

        #endregion

        #region Constructors

        /// <summary>
        /// This constructor is for sending timesync system password reply packets
        /// </summary>
        /// <param name="device">Source Device</param>
        /// <param name="iCanBeTrusted"></param>
        /// <param name="passwordSuccessful"></param>
        public SystemPasswordReplyPacket(Teltetia.Devices.DeviceTypeId device, bool iCanBeTrusted, bool passwordSuccessful)
        {
            _deviceSection = new SourceDeviceSection(device);

            _ackSection = new AcknowledgeSection(iCanBeTrusted);

            if (passwordSuccessful)
            {
                _flagSection = new FlagSection(1);
            }
            else
            {
                _flagSection = new FlagSection(0);
            }

            // okay, I can send from anywhere, but the backward compatible answers should go to the service.
            Destination = KermitMACAddress.ControlMulticastMACAddress; 
            KermitProtocolSubType = Convert.ToByte(KermitProtocolSubtypeNumbers.SystemPasswordReply);
        }

        /// <summary>
        /// This constructor is for reading system password reply packets
        /// </summary>
        /// <param name="packet"></param>
        public SystemPasswordReplyPacket(byte[] packet) : base(packet)
        {
            _packet = packet;

            DecodePacket();

            foreach (BaseSection content in _sections) // Iterate this list making sure we get each section (these could have been in different order)
            {
                if (content is SourceDeviceSection)
                {
                    _deviceSection = content as SourceDeviceSection;
                }
                else if (content is AcknowledgeSection)
                {
                    _ackSection = content as AcknowledgeSection;
                }
                else if (content is FlagSection)
                {
                    _flagSection = content as FlagSection;
                }
            }
        }

        #endregion

        #region Public Properties

        public SourceDeviceSection DeviceSection { get { return _deviceSection; } private set { _deviceSection = value; } }
        public AcknowledgeSection AckSection { get { return _ackSection; } private set { _ackSection = value; } }
        public FlagSection FlagSection { get { return _flagSection; } private set { _flagSection = value; } }

        public bool DeviceHasASystemPassword { get { return (_flagSection != null); } }
        public bool DeviceCanBeTrusted { get { return (_ackSection != null) && (_ackSection.IsAck); } }
        public bool PasswordMatches 
        { 
            get 
            {
                if (_flagSection != null)
                {
                    if (_flagSection.Flag == 0)
                    {
                        return false;
                    }
                    else if (_flagSection.Flag == 1)
                    {
                        return true;
                    }
                    else
                        return false;
                }
                else
                    return true;
            } 
        }

        #endregion

        #region Test Packet
        public static SystemPasswordReplyPacket GenerateTestPacket()
        {
            return new SystemPasswordReplyPacket(new DeviceTypeId(DeviceType.MS1, 1), true, true);
        }
        #endregion

        #region Overrides to support Kermit packet behavior
        protected override byte[] GetBytes()
        {
            if (!_createdEmptyPacket) // we have a packet already.
            {
                return _packet; // return it to the caller.
            }
            if (_deviceSection == null || _ackSection == null || _flagSection == null)
            {
                throw new NullReferenceException("Badly constructed TimesyncSystemPasswordReplyPacket protocol packet. One of the sections is null..");
            }

            var endMarkSection = new EndMarkSection();

            // start with the header, which never changes in length
            Int32 byteArrayLength = HEADER_LENGTH +
                                    2 * (_deviceSection.SectionLength + _ackSection.SectionLength + _flagSection.SectionLength + endMarkSection.SectionLength);


            var packet = AllocateByteArrayForPacket(byteArrayLength);

            // protocol-level Header
            ConvertHeaderToBytes(packet);

            Int32 index = HEADER_LENGTH; // start at position 18 in the byte array (after the header)

            // serialize out the section objects.
            _deviceSection.ConvertSectionToBytes(packet, index);
            index += _deviceSection.SectionLength * 2;
            _ackSection.ConvertSectionToBytes(packet, index);
            index += _ackSection.SectionLength * 2;
            _flagSection.ConvertSectionToBytes(packet, index);
            index += _flagSection.SectionLength * 2;

            return packet;
        }

        public override string ToString()
        {
            var sb = new StringBuilder();

            sb.Append("System Password Reply Packet: \r\n");
            
            sb.Append(_deviceSection.ToString() + "\r\n");
            if (_ackSection != null)
            {
               sb.Append(_ackSection + "\r\n");
            }
            if (_flagSection != null)
            {
                sb.Append(_flagSection + "\r\n");
            }

            return sb.ToString();
        }

        #endregion
    }
}
