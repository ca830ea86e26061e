using System;
using System.Text;
using Teltetia.Devices;
using Teltetia.Network.Protocols.Sections;

namespace Teltetia.Network.Protocols.CodeUpdateProtocol
{
    // -------------------------------------------------------------------------- 
    // COMMANDS
    // Code Update Request
    // -------------------------------------------------------------------------- 
    /// <summary>
    /// CodeUpdatePacket
    /// </summary>
    /// <remarks>
    /// This class is for 'packing' packets meant for the low-level Kermit CodeUpdate protocol.  
    /// 
    /// (For infor on how to unpack Kermit packets, see the 'KermitPacket' class.)
    /// </remarks>
    public class CodeUpdateRequestPacket : BaseKermitPacket, IDeviceListSection
    {
        #region Section Definitions
        // key sections for the CodeUpdateRequest
        private DeviceListSection _deviceListSection;
        private LargeHeaderSection _largeHeaderSection;
        #endregion

        #region Constructors
        /// <summary>
        /// constructor for the CodeUpdateRequestPacket for sending
        /// </summary>
        /// <param name="device"></param>
        /// <param name="tag"></param>
        /// <param name="length"></param>
        /// <param name="handle"></param>
        public CodeUpdateRequestPacket(Teltetia.Devices.DeviceTypeId device, FirmwareImageType tag, UInt32 length, UInt16 handle)           
        {
            _deviceListSection = new DeviceListSection(device);
            _largeHeaderSection = new LargeHeaderSection(Convert.ToUInt16(tag), length, handle);

            DestinationDevice = device;
            KermitProtocolSubType = Convert.ToByte(KermitProtocolSubtypeNumbers.CodeUpdateRequest);
        }

        /// <summary>
        /// constructor for the CodeUpdateRequestPacket for receiving
        /// </summary>
        /// <param name="packet"></param>
        public CodeUpdateRequestPacket(byte[] packet)
        {
            _packet = packet;

            DecodePacket();

            foreach (BaseSection content in _sections) // iterate this list making sure we identify every event section
            {
                if (content is DeviceListSection) // is it a DeviceListSection?
                {
                    _deviceListSection = content as DeviceListSection;
                }
                else if (content is LargeHeaderSection)
                {
                    _largeHeaderSection = content as LargeHeaderSection;
                }
            }
        }
        #endregion

        #region Public Properties and methods
        /// <summary>
        /// Property Property returns the LargeHeaderSection stuff in an object.
        /// </summary>
        public LargeHeaderSection LargeHeaderSection { get { return _largeHeaderSection; } }

        /// <summary>
        /// Property Property returns the DeviceListSection stuff in an object.
        /// </summary>
        public DeviceListSection DeviceListSection { get { return _deviceListSection; } }
        #endregion

        #region Test Packet

        public static CodeUpdateRequestPacket GenerateTestPacket()
        {
            var codeUpdateRequest = new CodeUpdateRequestPacket(new DeviceTypeId { DeviceId = 5, DeviceType = DeviceType.MS1 }, FirmwareImageType.CobraNetDSPA, 50, 12);      

            codeUpdateRequest.GenerateTestMACHeader();

            return codeUpdateRequest;
        }

        #endregion

        #region Overrides to support Kermit packet behavior
        protected override byte[] GetBytes()
        {
            if (!_createdEmptyPacket) // we have a packet already.
            {
                return _packet; // return it to the caller.
            }
            if (_deviceListSection == null || _largeHeaderSection == null)
            {
                throw new NullReferenceException("Badly constructed CodeUpdateRequest packet. One of the sections is null..");
            }

            var endMarkSection = new EndMarkSection();


            // start with the header, which never changes in length
            Int32 packetLength = HEADER_LENGTH +
                                 2*(_deviceListSection.SectionLength +
                                    _largeHeaderSection.SectionLength + endMarkSection.SectionLength);

            // exceptions for null data/required field not populated are handled by each section object.
            var packet = AllocateByteArrayForPacket(packetLength);

            // protocol-level Header
            ConvertHeaderToBytes(packet);

            Int32 index = HEADER_LENGTH; // start at position 18 in the byte array (after the header)

            // serialize out the section objects.
            _deviceListSection.ConvertSectionToBytes(packet, index);
            index += _deviceListSection.SectionLength*2;
            _largeHeaderSection.ConvertSectionToBytes(packet, index);
            index += _largeHeaderSection.SectionLength*2;

            return packet;
        }

        public override string ToString()
        {
            var cmdUpdateRequestPacket = new StringBuilder();

            cmdUpdateRequestPacket.Append("Code Update Request Packet: \r\n");

            cmdUpdateRequestPacket.Append(_deviceListSection.ToString() + "\r\n");
            cmdUpdateRequestPacket.Append(_largeHeaderSection.ToString() + "\r\n");

            return cmdUpdateRequestPacket.ToString();
        }

        #endregion
    }
}
