/*
 * Serializes one VoIP1 card's settings: a country code, six nested setting structures and a SIP
 * transport value. The value constructor stores them and then computes the CRC, and the byte
 * constructor passes the buffer to the base class. ConvertBlockToBytes writes the base part, the
 * country, each structure and then the transport. LoadBytesToBlock rebuilds each structure from
 * the buffer in that same order, using each one's GetByteLength to find the next. GetByteLength
 * adds the structures' lengths to the fixed 8 bytes and the base part.
 */
using System.Text;
using Teltetia.BinaryUtils;
using Teltetia.Devices;

namespace Teltetia.Network.Config
{ 
    public class ConfigBlockVoIP1Card : ConfigBlockBase
    {
        /// <summary>
        /// Eight bytes, the 32-bit country code plus the 32-bit SIP transport value. The six
        /// structures are counted separately in GetByteLength.
        /// </summary>
        private const int StaticSize = 8;

        private uint country;

        private ConfigStructureVoIP1CardNetworkGeneral networkGeneral;
        private ConfigStructureVoIP1CardNetworkTime    networkTime;
        private ConfigStructureVoIP1CardNetworkTftp    networkTftp;
        private ConfigStructureVoIP1CardNetworkEthernet networkEthernet;
        private ConfigStructureVoIP1CardQoS            qos;
        private ConfigStructureVoIP1CardSips           sips;
        private SIPTransport sipTransport;

        /// <summary>
        /// The block id is built from the device type, device id and card number together.
        /// </summary>
        public ConfigBlockVoIP1Card(DeviceType deviceType, byte deviceId, byte cardNumber, uint country, SIPTransport sipTransport,
                                    ConfigStructureVoIP1CardNetworkGeneral networkGeneral, ConfigStructureVoIP1CardNetworkTime networkTime,
                                    ConfigStructureVoIP1CardNetworkTftp networkTftp, ConfigStructureVoIP1CardNetworkEthernet networkEthernet,
                                     ConfigStructureVoIP1CardQoS qos, ConfigStructureVoIP1CardSips sips, bool generatedByReleaseBuild)
            : base(ConfigBlockTypes.BLOCK_VOIP1_CARD, ConfigBlockBase.CreateSpecificIdForDeviceChannel(deviceType, deviceId, cardNumber), generatedByReleaseBuild)
        {
            this.country = country;
            this.sipTransport = sipTransport;
            this.networkGeneral = networkGeneral;
            this.networkTime = networkTime;
            this.networkTftp = networkTftp;
            this.networkEthernet = networkEthernet;
            this.qos = qos;
            this.sips = sips;

            // Computed only after every value and structure has been set.
            ComputeCRC();
        }
        public ConfigBlockVoIP1Card(byte[] bytes, int offset)
            : base(bytes, offset)
        {
        }

        public uint Country
        {
            get { return country; }
        }
        public SIPTransport SipTransport
        {
            get { return sipTransport; }
        }

        public ConfigStructureVoIP1CardNetworkGeneral NetworkGeneral
        {
            get { return networkGeneral; }
        }
        public ConfigStructureVoIP1CardNetworkTime NetworkTime
        {
            get { return networkTime; }
        }
        public ConfigStructureVoIP1CardNetworkTftp NetworkTftp
        {
            get { return networkTftp; }
        }
        /// <summary>
        /// This setter and the next two let a structure be replaced after construction. The new
        /// object is what ConvertBlockToBytes and GetByteLength use from then on.
        /// </summary>
        public ConfigStructureVoIP1CardNetworkEthernet NetworkEthernet
        {
            get { return networkEthernet; }
            set { networkEthernet = value; }
        }
        public ConfigStructureVoIP1CardQoS QoS
        {
            get { return qos; }
            set { qos = value; }
        }
        public ConfigStructureVoIP1CardSips Sips
        {
            get { return sips; }
            set { sips = value; }
        }

        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int staticaux = 0;

            staticaux += base.ConvertBlockToBytes(bytes, offsetToBlock);

            // The country follows the base part directly, then the six structures, then the SIP
            // transport. LoadBytesToBlock relies on this exact order.
            staticaux += BigEndian.InsertBytes(country, bytes, offsetToBlock + staticaux);

            staticaux += networkGeneral.ConvertBlockToBytes(bytes, offsetToBlock + staticaux);
            staticaux += networkTime.ConvertBlockToBytes(bytes, offsetToBlock + staticaux);
            staticaux += networkTftp.ConvertBlockToBytes(bytes, offsetToBlock + staticaux);
            staticaux += networkEthernet.ConvertBlockToBytes(bytes, offsetToBlock + staticaux);
            staticaux += qos.ConvertBlockToBytes(bytes, offsetToBlock + staticaux);
            staticaux += sips.ConvertBlockToBytes(bytes, offsetToBlock + staticaux);


            // The enum is widened to a 32-bit value, matching the four bytes LoadBytesToBlock
            // reads back.
            staticaux += BigEndian.InsertBytes((uint)sipTransport, bytes, offsetToBlock + staticaux);

            return staticaux;
        }

        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int staticaux = 0;
            staticaux += base.LoadBytesToBlock(bytes, offsetToBlock);

            country = BigEndian.ExtractUInt32(bytes, offsetToBlock + staticaux);
            staticaux += 4;

            // Each structure is built from the buffer at the current offset, and the offset then
            // advances by that structure's GetByteLength. If a structure reports a length
            // different from the bytes it reads, every later field is read from the wrong place.
            networkGeneral = new ConfigStructureVoIP1CardNetworkGeneral(bytes, offsetToBlock + staticaux);
            staticaux += networkGeneral.GetByteLength();
            networkTime = new ConfigStructureVoIP1CardNetworkTime(bytes, offsetToBlock + staticaux);
            staticaux += networkTime.GetByteLength();
            networkTftp = new ConfigStructureVoIP1CardNetworkTftp(bytes, offsetToBlock + staticaux);
            staticaux += networkTftp.GetByteLength();
            networkEthernet = new ConfigStructureVoIP1CardNetworkEthernet(bytes, offsetToBlock + staticaux);
            staticaux += networkEthernet.GetByteLength();
            qos = new ConfigStructureVoIP1CardQoS(bytes, offsetToBlock + staticaux);
            staticaux += qos.GetByteLength();
            sips = new ConfigStructureVoIP1CardSips(bytes, offsetToBlock + staticaux);
            staticaux += sips.GetByteLength();

            // The cast from the 32-bit value succeeds even for a number with no named SIPTransport
            // member.
            sipTransport = (SIPTransport)BigEndian.ExtractUInt32(bytes, offsetToBlock + staticaux);
            staticaux += 4;

            return staticaux;
        }

        public override int GetByteLength()
        {
            // Any null structure makes this throw NullReferenceException, as it does in
            // ConvertBlockToBytes. For example, a base part of 10 bytes plus structures totalling
            // 35 gives 8 + 10 + 35 = 53, reported as 54.
            int returnByteLength = StaticSize
                                 + base.GetByteLength()
                                 + this.networkGeneral.GetByteLength()
                                 + this.networkTime.GetByteLength()
                                 + this.networkTftp.GetByteLength()
                                 + this.networkEthernet.GetByteLength()
                                 + this.qos.GetByteLength()
                                 + this.sips.GetByteLength();
            return returnByteLength + (returnByteLength % 2);
        }

        public override string ToString()
        {
            // Only the base fields are printed, not the country, transport or structures.
            var returnString = new StringBuilder("Config Block VoIP Card: \r\n");
            returnString.Append(base.ToString());
            return returnString.ToString();
        }
    }
}
