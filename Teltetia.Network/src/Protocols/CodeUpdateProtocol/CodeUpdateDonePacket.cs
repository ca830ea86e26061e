using System;
using System.Text;
using Teltetia.Devices;
using Teltetia.Network.Protocols.Sections;

namespace Teltetia.Network.Protocols.CodeUpdateProtocol
{
    // -------------------------------------------------------------------------- 
    // COMMANDS
    // Code Update Done
    // -------------------------------------------------------------------------- 
    /// <summary>
    /// CodeUpdatePacket
    /// </summary>
    /// <remarks>
    /// This class is for 'packing' packets meant for the low-level Kermit CodeUpdate protocol.  
    /// 
    /// (For infor on how to unpack Kermit packets, see the 'KermitPacket' class.)
    /// </remarks>
    public class CodeUpdateDonePacket : BaseKermitPacket, IDeviceListSection
    {
        #region Section Definitions
        // key sections for the CodeUpdateDone
        private DeviceListSection _deviceListSection;
        private ScalarSection _scalarSection;
        private AcknowledgeSection _acknowledgeSection;
        #endregion

        #region Constructor(s)
        /// <summary>
        /// constructor for the CodeUpdateDonePacket for sending
        /// </summary>
        /// <param name="device"></param>
        /// <param name="scalar"></param>
        public CodeUpdateDonePacket(DeviceTypeId device, UInt32 scalar)           
        {
            _deviceListSection = new DeviceListSection(device);
            _scalarSection = new ScalarSection(scalar);

            DestinationDevice = device;
            KermitProtocolSubType = Convert.ToByte(KermitProtocolSubtypeNumbers.CodeUpdateDone);
        }

        public CodeUpdateDonePacket(DeviceTypeId device, UInt32 scalar, bool imageComplete)
            : this(device, scalar)
        {
            _acknowledgeSection = new AcknowledgeSection(imageComplete);
        }

        /// <summary>
        /// constructor for the CodeUpdateDonePacket for receiving
        /// </summary>
        /// <param name="packet"></param>
        public CodeUpdateDonePacket(byte[] packet)
        {
            _packet = packet;

            DecodePacket();

            foreach (BaseSection content in _sections) // iterate this list making sure we identify every event section
            {
                if (content is DeviceListSection) // is it a DeviceListSection?
                {
                    _deviceListSection = content as DeviceListSection;
                }
                else if (content is ScalarSection)
                {
                    _scalarSection = content as ScalarSection;
                }
                else if (content is AcknowledgeSection) // is it an AcknowledgeSection?
                {
                    _acknowledgeSection = content as AcknowledgeSection;
                }
            }
        }
        #endregion

        #region Public Properties and methods

        /// <summary>
        /// Property Property returns the DeviceListSection stuff in an object.
        /// </summary>
        public DeviceListSection DeviceListSection { get { return _deviceListSection; } }

        /// <summary>
        /// Property Property returns the ScalarSection stuff in an object.
        /// </summary>
        public ScalarSection ScalarSection { get { return _scalarSection; } }

        /// <summary>
        /// Property Property returns the AcknowledgeSection stuff in an object.
        /// </summary>
        public AcknowledgeSection AcknowledgeSection { get { return _acknowledgeSection; } }

        #endregion

        #region Test Packet

        public static CodeUpdateDonePacket GenerateTestPacket()
        {
            var codeUpdateDone = new CodeUpdateDonePacket(new DeviceTypeId { DeviceId = 5, DeviceType = DeviceType.VO4 }, 22);      

            codeUpdateDone.GenerateTestMACHeader();

            return codeUpdateDone;
        }

        #endregion

        #region Overrides to support Kermit packet behavior
        protected override byte[] GetBytes()
        {
            if (!_createdEmptyPacket) // we have a packet already.
            {
                return _packet; // return it to the caller.
            }
            if (_deviceListSection == null || _scalarSection == null)
            {
                throw new NullReferenceException("Badly constructed CodeUpdateDone packet. One of the sections is null..");
            }

            Int32 acknowledgeSectionSize = 0;
            if (_acknowledgeSection != null)
            {
                acknowledgeSectionSize = _acknowledgeSection.SectionLength; // include the 'acknowledge' section if it is used.
            }

            var endMarkSection = new EndMarkSection();


            // start with the header, which never changes in length
            Int32 packetLength = HEADER_LENGTH +
                                 2*(_deviceListSection.SectionLength + _scalarSection.SectionLength + acknowledgeSectionSize + endMarkSection.SectionLength);
                                 

            // exceptions for null data/required field not populated are handled by each section object.
            var packet = AllocateByteArrayForPacket(packetLength);

            // protocol-level Header
            ConvertHeaderToBytes(packet);

            Int32 index = HEADER_LENGTH; // start at position 18 in the byte array (after the header)

            // serialize out the section objects.
            _deviceListSection.ConvertSectionToBytes(packet, index);
            index += _deviceListSection.SectionLength*2;
            _scalarSection.ConvertSectionToBytes(packet, index);
            index += _scalarSection.SectionLength*2;

            if (_acknowledgeSection != null)
            {
                _acknowledgeSection.ConvertSectionToBytes(packet, index);
                index += _acknowledgeSection.SectionLength*2;
            }

            return packet;
        }

        public override string ToString()
        {
            var cmdUpdateDonesPacket = new StringBuilder();

            cmdUpdateDonesPacket.Append("Code Update Done Packet: \r\n");

            cmdUpdateDonesPacket.Append(_deviceListSection.ToString() + "\r\n");
            cmdUpdateDonesPacket.Append(_scalarSection.ToString() + "\r\n");

            if (_acknowledgeSection != null)
            {
                cmdUpdateDonesPacket.Append(_acknowledgeSection + "\r\n");
            }

            return cmdUpdateDonesPacket.ToString();
        }

        #endregion
    }
}
