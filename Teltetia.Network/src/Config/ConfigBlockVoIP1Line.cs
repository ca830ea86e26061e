using System;
using System.Linq;
using System.Text;
using Teltetia.Devices;

using Teltetia.BinaryUtils;

namespace Teltetia.Network.Config
{
    /// <summary>
    /// Defines a single VoIP Line Config Block
    /// </summary>
    public class ConfigBlockVoIP1Line : ConfigBlockBase
    {
        #region Private Variables

        /// <summary>
        /// Counts only this block's own fields: the enable byte and the three fixed-width string
        /// fields (31 keyword, 31 name, 100 description). The base header and the six nested
        /// structures are added separately in GetByteLength.
        /// </summary>
        private const int StaticSize = 163;  // 1 (enable) 31+31+100 (strings)
        private bool enable;
        private string name;
        private string description;
        private ConfigStructureVoIP1LineSipInfo sip;
        private ConfigStructureVoIP1LineTcpInfo tcp;
        private ConfigStructureVoIP1LineRtpInfo rtp;
        private ConfigStructureVoIP1LineCallFeatures callFeatures;
        private ConfigStructureVoIP1LineQoS qos;
        private ConfigStructureVoIP1LineNat nat;
        private string sipsKeyword;

        #endregion // Private Variables

        #region Construction

        /// <summary>
        /// Constructs a VoIP line config block
        /// </summary>
        /// <param name="deviceType">The type of the device associated with this block</param>
        /// <param name="deviceId">The ID of the device associated with this block</param>
        /// <param name="lineNumber">The line number associated with this block</param>
        /// <param name="enable">True if this line is enabled</param>
        /// <param name="name">The name of the source line associated with this block</param>
        /// <param name="description">The description of the line</param>
        /// <param name="sipsKeyword">The keyword to use in the sips: uri string to denote that the SIP TLS should be initiated in SRTP mode</param>
        /// <param name="sip">The SIP configuration information</param>
        /// <param name="tcp">The TCP configuration information</param>
        /// <param name="rtp">The RTP configuration information</param>
        /// <param name="callFeatures">The Call Features configuration information</param>
        /// <param name="qos">The QoS configuration information</param>
        /// <param name="nat">The NAT configuration information</param>
        /// <param name="generatedByReleaseBuild">True if the block is being created by a release build, else false</param>
        public ConfigBlockVoIP1Line(DeviceType deviceType, byte deviceId, byte lineNumber, bool enable, string name, string description, string sipsKeyword,
            ConfigStructureVoIP1LineSipInfo sip, ConfigStructureVoIP1LineTcpInfo tcp, ConfigStructureVoIP1LineRtpInfo rtp,
            ConfigStructureVoIP1LineCallFeatures callFeatures, ConfigStructureVoIP1LineQoS qos, ConfigStructureVoIP1LineNat nat,
            bool generatedByReleaseBuild)
            : base(ConfigBlockTypes.BLOCK_VOIP1_LINE, CreateSpecificIdForDeviceChannel(deviceType, deviceId, lineNumber), generatedByReleaseBuild)
        {
            this.enable = enable;
            this.name = name;
            this.description = description;
            this.sipsKeyword = sipsKeyword;

            this.sip = sip;
            this.tcp = tcp;
            this.rtp = rtp;
            this.callFeatures = callFeatures;
            this.qos = qos;
            this.nat = nat;

            // The CRC is computed once here from the constructor values. Changing a property
            // afterwards does not recompute it, so the stored CRC then describes the old contents.
            ComputeCRC();
        }

        /// <summary>
        /// Constructs a VoIP line config block from bytes
        /// </summary>
        /// <param name="bytes">Bytes to load from</param>
        /// <param name="offset">Offset in bytes to begin loading from</param>
        public ConfigBlockVoIP1Line(byte[] bytes, int offset) : base(bytes, offset) { }

        #endregion // Construction

        #region Public Properties

        /// <summary>
        /// Gets or sets the enable status of the line
        /// </summary>
        public bool Enable
        {
            get { return enable; }
            set { enable = value; }
        }

        /// <summary>
        /// Gets or sets the name of the line
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Gets or sets the description of the line
        /// </summary>
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        /// <summary>
        /// The width on the wire is 31 bytes, so a longer keyword cannot survive a write and read
        /// round trip intact.
        /// </summary>
        public string SipsKeyword
        {
            get { return sipsKeyword; }
            set { sipsKeyword = value; }
        }

        /// <summary>
        /// Gets or sets the SIP configuration information
        /// </summary>
        public ConfigStructureVoIP1LineSipInfo Sip
        {
            get { return sip; }
            set { sip = value; }
        }

        /// <summary>
        /// Gets or sets the TCP configuration information
        /// </summary>
        public ConfigStructureVoIP1LineTcpInfo Tcp
        {
            get { return tcp; }
            set { tcp = value; }
        }

        /// <summary>
        /// Gets or sets the RTP configuration information
        /// </summary>
        public ConfigStructureVoIP1LineRtpInfo Rtp
        {
            get { return rtp; }
            set { rtp = value; }
        }

        /// <summary>
        /// Gets or sets the Call Features configuration information
        /// </summary>
        public ConfigStructureVoIP1LineCallFeatures CallFeatures
        {
            get { return callFeatures; }
            set { callFeatures = value; }
        }

        /// <summary>
        /// Gets or sets the QoS configuration information
        /// </summary>
        public ConfigStructureVoIP1LineQoS QoS
        {
            get { return qos; }
            set { qos = value; }
        }

        /// <summary>
        /// Gets or sets the NAT configuration information
        /// </summary>
        public ConfigStructureVoIP1LineNat Nat
        {
            get { return nat; }
            set { nat = value; }
        }

        #endregion // Public Properties

        #region Public Methods

        /// <summary>
        /// Converts the Config Block data into bytes.  Assumes the correct amount of bytes are available at the offset
        /// </summary>
        /// <param name="bytes">Output Byte Array</param>
        /// <param name="offsetToBlock">The offset into the array to begin writing Config Block bytes</param>
        /// <returns>The number of bytes written</returns>
        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int bytesInserted = 0;

            bytesInserted += base.ConvertBlockToBytes(bytes, offsetToBlock);

            // The write order here must match the read order in LoadBytesToBlock exactly: enable,
            // the six structures, then keyword, name and description. Note that the strings come
            // after the structures, not next to enable.
            bytesInserted += BigEndian.InsertBytes(enable, bytes, offsetToBlock + bytesInserted);

            // Each structure reports how many bytes it wrote, so the offset moves forward by its
            // real size. Any of them being null throws here, so all six must be set before
            // serialising.
            bytesInserted += sip.ConvertBlockToBytes(bytes, offsetToBlock + bytesInserted);
            bytesInserted += tcp.ConvertBlockToBytes(bytes, offsetToBlock + bytesInserted);
            bytesInserted += rtp.ConvertBlockToBytes(bytes, offsetToBlock + bytesInserted);
            bytesInserted += callFeatures.ConvertBlockToBytes(bytes, offsetToBlock + bytesInserted);
            bytesInserted += qos.ConvertBlockToBytes(bytes, offsetToBlock + bytesInserted);
            bytesInserted += nat.ConvertBlockToBytes(bytes, offsetToBlock + bytesInserted);

            // The strings are written at a fixed width of 31, 31 and 100 bytes whatever their
            // actual length, which keeps the offsets of later fields constant.
            bytesInserted += BigEndian.InsertBytes(sipsKeyword, bytes, offsetToBlock + bytesInserted, 31);
            bytesInserted += BigEndian.InsertBytes(name, bytes, offsetToBlock + bytesInserted, 31);
            bytesInserted += BigEndian.InsertBytes(description, bytes, offsetToBlock + bytesInserted, 100);

            return bytesInserted;
        }

        /// <summary>
        /// Converts bytes into this blocks configuration.  Be sure to call if using one of the other constructors
        /// </summary>
        /// <param name="bytes">Bytes to convert</param>
        /// <param name="offsetToBlock">Offset to bytes to use</param>
        /// <returns>number of bytes read</returns>
        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int bytesLoaded = 0;

            bytesLoaded += base.LoadBytesToBlock(bytes, offsetToBlock);

            enable = BigEndian.ExtractBool(bytes, offsetToBlock + bytesLoaded);
            bytesLoaded++;

            // Each structure is built from bytes first, and its reported length then moves the
            // offset on. A structure whose GetByteLength differs from what it actually reads would
            // shift every field after it.
            sip = new ConfigStructureVoIP1LineSipInfo(bytes, offsetToBlock + bytesLoaded);
            bytesLoaded += sip.GetByteLength();
            tcp = new ConfigStructureVoIP1LineTcpInfo(bytes, offsetToBlock + bytesLoaded);
            bytesLoaded += tcp.GetByteLength();
            rtp = new ConfigStructureVoIP1LineRtpInfo(bytes, offsetToBlock + bytesLoaded);
            bytesLoaded += rtp.GetByteLength();
            callFeatures = new ConfigStructureVoIP1LineCallFeatures(bytes, offsetToBlock + bytesLoaded);
            bytesLoaded += callFeatures.GetByteLength();
            qos = new ConfigStructureVoIP1LineQoS(bytes, offsetToBlock + bytesLoaded);
            bytesLoaded += qos.GetByteLength();
            nat = new ConfigStructureVoIP1LineNat(bytes, offsetToBlock + bytesLoaded);
            bytesLoaded += nat.GetByteLength();

            // The widths 31, 31 and 100 must match the widths used in ConvertBlockToBytes and the
            // figure in StaticSize.
            sipsKeyword = BigEndian.ExtractString(bytes, offsetToBlock + bytesLoaded, 31, true);
            bytesLoaded += 31;
            name = BigEndian.ExtractString(bytes, offsetToBlock + bytesLoaded, 31, true);
            bytesLoaded += 31;
            description = BigEndian.ExtractString(bytes, offsetToBlock + bytesLoaded, 100, true);
            bytesLoaded += 100;

            return bytesLoaded;
        }

        /// <summary>
        /// Gets the total length in bytes of this Config Block when represented in bytes
        /// </summary>
        /// <returns>Number of Bytes long</returns>
        public override int GetByteLength()
        {
            // This sums the base header, StaticSize and the nested structure lengths. Any of those
            // structures being null throws here.
            int length = StaticSize + base.GetByteLength() + sip.GetByteLength() + tcp.GetByteLength() + rtp.GetByteLength() + callFeatures.GetByteLength() + qos.GetByteLength() + nat.GetByteLength();
            // Odd lengths are rounded up to the next even number for the CRC routine. For example,
            // a length of 301 becomes 302, while 300 stays 300. This padding byte is not written
            // by ConvertBlockToBytes, so the buffer size comes from this method.
            return length + (length % 2); // padding for CRC routine
        }

        /// <summary>
        /// Provides a string representation of this object
        /// </summary>
        /// <returns>String representation of object</returns>
        public override string ToString()
        {
            StringBuilder result = new StringBuilder("Config Block VoIP Line: \r\n");
            result.Append(base.ToString());

            return result.ToString();
        }

        #endregion // Public Methods
    }
}
