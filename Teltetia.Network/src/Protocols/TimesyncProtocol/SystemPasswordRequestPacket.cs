using System;
using System.Text;
using Teltetia.Network.Protocols.Sections;
using Teltetia.Devices;

namespace Teltetia.Network.Protocols.TimesyncProtocol
{
    /// <summary>
    /// TimesyncPasswordPacket
    /// </summary>
    /// <remarks>
    /// This class is for 'unpacking' packets meant for the low-level Kermit Timesync protocol.  For how to pack
    /// up your own Kermit packets, see the 'KermitPacket' class.
    /// </remarks>
    public class SystemPasswordRequestPacket : BaseKermitPacket
    {
        #region Packet Sections

        private SystemPasswordSection _systemPasswordSection;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor that is for sending system password requests
        /// </summary>
        /// <param name="timeSyncMaster">Time sync master device ID</param>
        /// <param name="systemPasswordHash">System password hash in byte array format.</param>
        public SystemPasswordRequestPacket(Teltetia.Devices.DeviceTypeId timeSyncMaster, byte[] systemPasswordHash)
        {
            _systemPasswordSection = new SystemPasswordSection(systemPasswordHash);
            DestinationDevice = timeSyncMaster; // this guy's going direct to the timesync master.
            KermitProtocolSubType = Convert.ToByte(KermitProtocolSubtypeNumbers.SystemPasswordRequest);
        }

        /// <summary>
        /// Constructor that is for reading password packets
        /// </summary>
        /// <param name="packet"></param>
        public SystemPasswordRequestPacket(byte[] packet)
            : base(packet)
        {
            _packet = packet;

            DecodePacket();

            foreach (BaseSection content in _sections) // Iterate this list making sure we get each section (these could have been in different order)
            {
                if (content is SystemPasswordSection)
                {
                    _systemPasswordSection = content as SystemPasswordSection;
                }
            }
        }

        #endregion

        #region Public Properties

        public SystemPasswordSection SystemPasswordSection
        {
            get { return _systemPasswordSection; }
            private set { _systemPasswordSection = value; }
        }

        #endregion

        #region Test Packet
        public static SystemPasswordRequestPacket GenerateTestPacket()
        {
            return new SystemPasswordRequestPacket(new DeviceTypeId(), new byte[16]);
        }
        #endregion

        #region Overrides to support Kermit packet behavior
        protected override byte[] GetBytes()
        {
            if (!_createdEmptyPacket) // we have a packet already.
            {
                return _packet; // return it to the caller
            }

            if (_systemPasswordSection == null)
            {
                throw new NullReferenceException("Badly constructed TimesyncSystemPasswordRequestPacket protocol packet. One of the sections is null..");
            }

            var endMarkSection = new EndMarkSection();

            // start with the header, which never changes in length
            Int32 byteArrayLength = HEADER_LENGTH + 
                                    2 * (_systemPasswordSection.SectionLength + endMarkSection.SectionLength);

            var packet = AllocateByteArrayForPacket(byteArrayLength);

            // protocol-level Header
            ConvertHeaderToBytes(packet);

            Int32 index = HEADER_LENGTH; // start at position 18 in the byte array (after the header)

            // serialize out the section objects.
            _systemPasswordSection.ConvertSectionToBytes(packet, index);
            index += _systemPasswordSection.SectionLength * 2;

            return packet;
        }

        public override string ToString()
        {
            var sb = new StringBuilder();

            sb.Append("Timesync System Password Request Packet: \r\n");

            sb.Append(_systemPasswordSection.ToString() + "\r\n");

            return sb.ToString();
        }

        #endregion
    }
}
