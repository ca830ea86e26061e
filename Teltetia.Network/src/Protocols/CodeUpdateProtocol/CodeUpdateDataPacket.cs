using System;
using System.Text;
using Teltetia.Devices;
using Teltetia.Network.Protocols.Sections;

namespace Teltetia.Network.Protocols.CodeUpdateProtocol
{
    // -------------------------------------------------------------------------- 
    // COMMANDS
    // Code Update Data
    // -------------------------------------------------------------------------- 
    /// <summary>
    /// CodeUpdatePacket
    /// </summary>
    /// <remarks>
    /// This class is for 'packing' packets meant for the low-level Kermit CodeUpdate protocol.  
    /// 
    /// (For infor on how to unpack Kermit packets, see the 'KermitPacket' class.)
    /// </remarks>
    public class CodeUpdateDataPacket : BaseKermitPacket
    {
        #region Section Definitions
        // key sections for the CodeUpdateData
        private LargeBlockSection _largeBlockSection;
        #endregion

        #region Constructors
        /// <summary>
        /// constructor for the CodeUpdateDataPacket for sending
        /// </summary>
        /// <param name="device"></param>
        /// <param name="handle"></param>
        /// <param name="sequence"></param>
        /// <param name="length"></param>
        /// <param name="binaryData"></param>
        /// <param name="offsetToBinaryData"></param>
        public CodeUpdateDataPacket(DeviceTypeId device, UInt16 handle, UInt16 sequence, UInt16 length, byte[] binaryData, UInt32 offsetToBinaryData)           
        {
            _largeBlockSection = new LargeBlockSection(handle, sequence, length, binaryData, offsetToBinaryData);

            DestinationDevice = device;
            KermitProtocolSubType = Convert.ToByte(KermitProtocolSubtypeNumbers.CodeUpdateData);
        }

        /// <summary>
        /// constructor for the CodeUpdateDataPacket for receiving
        /// </summary>
        /// <param name="packet"></param>
        public CodeUpdateDataPacket(byte[] packet)
        {
            _packet = packet;

            DecodePacket();

            foreach (BaseSection content in _sections) // iterate this list making sure we identify every event section
            {
                if (content is LargeBlockSection) // is it a LargeBlockSection?
                {
                    _largeBlockSection = content as LargeBlockSection;
                }
            }
        }
        #endregion

        #region Public Properties and methods

        /// <summary>
        /// Property Property returns the LargeBlockSection stuff in an object.
        /// </summary>
        public LargeBlockSection LargeBlockSection { get { return _largeBlockSection; } }

        #endregion

        #region Test Packet

        public static CodeUpdateDataPacket GenerateTestPacket()
        {
            var codeUpdateDone = new CodeUpdateDataPacket(new DeviceTypeId(DeviceType.WS4, 2), 1, 2, 4, new byte[] { 0x01, 0x02, 0x03, 0x04 }, 0);        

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
            if (_largeBlockSection == null)
            {
                throw new NullReferenceException("Badly constructed CodeUpdateData packet. One of the sections is null..");
            }

            var endMarkSection = new EndMarkSection();

            // start with the header, which never changes in length
            Int32 packetLength = HEADER_LENGTH +
                                 2*(_largeBlockSection.SectionLength + endMarkSection.SectionLength);

            // exceptions for null data/required field not populated are handled by each section object.
            var packet = AllocateByteArrayForPacket(packetLength);

            // protocol-level Header
            ConvertHeaderToBytes(packet);

            Int32 index = HEADER_LENGTH; // start at position 18 in the byte array (after the header)

            // serialize out the section objects.
            _largeBlockSection.ConvertSectionToBytes(packet, index);
            index += _largeBlockSection.SectionLength*2;

            return packet;
        }

        public override string ToString()
        {
            var cmdUpdateDataPacket = new StringBuilder();

            cmdUpdateDataPacket.Append("Code Update Data Packet: \r\n");

            cmdUpdateDataPacket.Append(_largeBlockSection.ToString() + "\r\n");

            return cmdUpdateDataPacket.ToString();
        }

        #endregion
    }
}
