/*
 * Converts one VoIP-1 line's SIP account and signalling settings to and from a fixed 328-byte
 * big-endian layout. Five 31-byte identity strings come first. Two 64-byte proxy addresses follow,
 * each with a UInt32 port, then seven UInt32 values for vendor, PRACK, expirations, timeout and
 * refresher, then a one-byte session-timer flag and two more UInt32 values. ConvertBlockToBytes
 * writes and LoadBytesToBlock reads the fields in this order, each returning the bytes consumed,
 * and GetByteLength reports the same fixed total. ToString lists every field and masks the
 * password.
 */
using System;
using System.Linq;
using System.Text;

using Teltetia.BinaryUtils;
using Teltetia.Devices;

namespace Teltetia.Network.Config
{
    /// <summary>
    /// Specialised VoIP-1 Line SipInfo structure for session configuration data.
    /// </summary>
    public class ConfigStructureVoIP1LineSipInfo : ConfigStructure
    {
        /// <summary>
        /// Worked total: 155 for the five strings, 136 for the two address and port pairs, 28 for
        /// the seven UInt32 values and 9 for the flag and the last two UInt32 values, which sums to
        /// 328 whatever the strings contain.
        /// </summary>
        public const int StaticSize = 328;                                   //Size = (31+31+31+31+31) + (64+4+64+4) + (4+4+4+4+4+4+4) + (1+4+4) = 328

        #region Class Member Properties
        /// <summary>
        /// The fields are declared in wire order, so a new field belongs at the matching position
        /// in both conversion methods and in StaticSize.
        /// </summary>
        private string authPassword;
        private string authUser;
        private string displayName;
        private string domain;
        private string extensionName;
        private string outboundProxyAddress;
        /// <summary>
        /// Any UInt32 is accepted and written as it is; no port range is checked here.
        /// </summary>
        private UInt32 outboundProxyPort;
        private string proxyAddress;
        private UInt32 proxyPort;
        private VoIP1ProxyVendor proxyVendor;
        private VoIP1Prack prack;
        private UInt32 registrationExpiration;
        private UInt32 retransmitTimeout;
        private UInt32 sessionExpiration;
        private UInt32 sessionMinimumExpiration;
        private VoIP1SessionRefresher sessionRefresher;
        private bool sessionTimerEnable;
        private UInt32 signallingPort;
        private UInt32 t1Timer;
        #endregion
        /// <summary>
        /// Constructor
        /// </summary>
        public ConfigStructureVoIP1LineSipInfo()
        {
        }
        /// <summary>
        /// Constructor
        /// </summary>
        public ConfigStructureVoIP1LineSipInfo(byte[] bytes, int offsetToBlock)
            : base(bytes, offsetToBlock)
        {
        }
        public string AuthPassword
        {
            get { return authPassword;  }
            set { authPassword = value; }
        }
        public string AuthUser
        {
            get { return authUser;  }
            set { authUser = value; }
        }
        public string DisplayName
        {
            get { return displayName;  }
            set { displayName = value; }
        }
        public string Domain
        {
            get { return domain; }
            set { domain = value; }
        }
        public string ExtensionName
        {
            get { return extensionName;  }
            set { extensionName = value; }
        }
        public string OutboundProxyAddress
        {
            get { return outboundProxyAddress; }
            set { outboundProxyAddress = value; }
        }
        public uint OutboundProxyPort
        {
            get { return outboundProxyPort; }
            set { outboundProxyPort = value; }
        }
        public string ProxyAddress
        {
            get { return proxyAddress;  }
            set { proxyAddress = value; }
        }
        public uint ProxyPort
        {
            get { return proxyPort;  }
            set { proxyPort = value; }
        }
        public VoIP1ProxyVendor ProxyVendor
        {
            get { return proxyVendor; }
            set { proxyVendor = value; }
        }
        public VoIP1Prack Prack
        {
            get { return prack; }
            set { prack = value; }
        }
        public uint RegistrationExpiration
        {
            get { return registrationExpiration;  }
            set { registrationExpiration = value; }
        }
        public uint RetransmitTimeout
        {
            get { return retransmitTimeout;  }
            set { retransmitTimeout = value; }
        }
        public uint SessionExpiration
        {
            get { return sessionExpiration;  }
            set { sessionExpiration = value; }
        }
        public uint SessionMinimumExpiration
        {
            get { return sessionMinimumExpiration;  }
            set { sessionMinimumExpiration = value; }
        }
        public VoIP1SessionRefresher SessionRefresher
        {
            get { return sessionRefresher; }
            set { sessionRefresher = value; }
        }
        public bool SessionTimerEnable
        {
            get { return sessionTimerEnable;  }
            set { sessionTimerEnable = value; }
        }
        public uint SignallingPort
        {
            get { return signallingPort;  }
            set { signallingPort = value; }
        }
        public uint T1Timer
        {
            get { return t1Timer; }
            set { t1Timer = value; }
        }
        /// <summary>
        /// Takes this object to the target block
        /// </summary>
        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int offset = 0;

            // Offsets of the string block: password 0, user 31, display name 62, domain 93,
            // extension name 124; the outbound proxy address starts at 155.
            offset += BigEndian.InsertBytes(authPassword, bytes, (offsetToBlock + offset), 31);
            offset += BigEndian.InsertBytes(authUser, bytes, (offsetToBlock + offset), 31);
            offset += BigEndian.InsertBytes(displayName, bytes, (offsetToBlock + offset), 31);
            offset += BigEndian.InsertBytes(domain, bytes, (offsetToBlock + offset), 31);
            offset += BigEndian.InsertBytes(extensionName, bytes, (offsetToBlock + offset), 31);
            // Each proxy address has a 64-byte slot followed by its port, so the outbound port
            // sits at 219, the proxy address at 223 and the proxy port at 287.
            offset += BigEndian.InsertBytes(outboundProxyAddress, bytes, (offsetToBlock + offset), 64);
            offset += BigEndian.InsertBytes(outboundProxyPort, bytes, offsetToBlock + offset);
            offset += BigEndian.InsertBytes(proxyAddress, bytes, (offsetToBlock + offset), 64);
            offset += BigEndian.InsertBytes(proxyPort, bytes, offsetToBlock + offset);
            // From offset 291 the seven UInt32 values run back to back, ending with the session
            // refresher at 315.
            offset += BigEndian.InsertBytes((UInt32)proxyVendor, bytes, offsetToBlock + offset);
            offset += BigEndian.InsertBytes((UInt32)prack, bytes, offsetToBlock + offset);
            offset += BigEndian.InsertBytes(registrationExpiration, bytes, offsetToBlock + offset);
            offset += BigEndian.InsertBytes(retransmitTimeout, bytes, offsetToBlock + offset);
            offset += BigEndian.InsertBytes(sessionExpiration, bytes, offsetToBlock + offset);
            offset += BigEndian.InsertBytes(sessionMinimumExpiration, bytes, offsetToBlock + offset);
            offset += BigEndian.InsertBytes((UInt32)sessionRefresher, bytes, offsetToBlock + offset);
            // The session-timer flag takes a single byte at 319, which leaves the signalling port
            // at 320 and the T1 timer at 324, with no padding to realign them.
            offset += BigEndian.InsertBytes(sessionTimerEnable, bytes, offsetToBlock + offset);
            offset += BigEndian.InsertBytes(signallingPort, bytes, offsetToBlock + offset);
            offset += BigEndian.InsertBytes(t1Timer, bytes, offsetToBlock + offset);

            // The returned offset is the sum of the helper return values, and the caller uses it
            // to reach the next block, so it has to come to 328 for the layout to stay in step.
            return offset;
        }
        /// <summary>
        /// Converts a series of bytes to the configuration block.
        /// </summary>
        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int offset = 0;

            // Each read advances by a fixed width and not by what the helper consumed, so these
            // widths must stay the same as the lengths passed in ConvertBlockToBytes.
            authPassword = BigEndian.ExtractString(bytes, offsetToBlock + offset, 31, true); offset += 31;
            authUser = BigEndian.ExtractString(bytes, offsetToBlock + offset, 31, true); offset += 31;
            displayName = BigEndian.ExtractString(bytes, offsetToBlock + offset, 31, true); offset += 31;
            domain = BigEndian.ExtractString(bytes, offsetToBlock + offset, 31, true); offset += 31;
            extensionName = BigEndian.ExtractString(bytes, offsetToBlock + offset, 31, true); offset += 31;
            outboundProxyAddress = BigEndian.ExtractString(bytes, offsetToBlock + offset, 64, true); offset += 64;
            outboundProxyPort = BigEndian.ExtractUInt32(bytes, offsetToBlock + offset); offset += 4;
            proxyAddress = BigEndian.ExtractString(bytes, offsetToBlock + offset, 64, true); offset += 64;
            proxyPort = BigEndian.ExtractUInt32(bytes, offsetToBlock + offset); offset += 4;
            // Enum fields are cast from the raw UInt32 without validation; a value with no named
            // member is kept, and ToString prints its number.
            proxyVendor = (VoIP1ProxyVendor)BigEndian.ExtractUInt32(bytes, offsetToBlock + offset); offset += 4;
            prack = (VoIP1Prack)BigEndian.ExtractUInt32(bytes, offsetToBlock + offset); offset += 4;
            registrationExpiration = BigEndian.ExtractUInt32(bytes, offsetToBlock + offset); offset += 4;
            retransmitTimeout = BigEndian.ExtractUInt32(bytes, offsetToBlock + offset); offset += 4;
            sessionExpiration = BigEndian.ExtractUInt32(bytes, offsetToBlock + offset); offset += 4;
            sessionMinimumExpiration = BigEndian.ExtractUInt32(bytes, offsetToBlock + offset); offset += 4;
            sessionRefresher = (VoIP1SessionRefresher)BigEndian.ExtractUInt32(bytes, offsetToBlock + offset); offset += 4;
            // Only one byte is consumed here, unlike the four-byte fields on either side of it.
            sessionTimerEnable = BigEndian.ExtractBool(bytes, offsetToBlock + offset); offset++;
            signallingPort = BigEndian.ExtractUInt32(bytes, offsetToBlock + offset); offset += 4;
            t1Timer = BigEndian.ExtractUInt32(bytes, offsetToBlock + offset); offset += 4;

            return offset;
        }
        /// <summary>
        /// Returns the byte length of the block
        /// </summary>
        public override int GetByteLength()
        {
            // Constant 328 whatever the field values, the same offset that both conversion methods
            // finish on.
            return StaticSize;
        }
        /// <summary>
        /// Override to string to give a more informative output
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder("Config Structure VoIP-1 Line SIP Info: " + Environment.NewLine);
            sb.Append(base.ToString() + Environment.NewLine);
            // A non-empty password is replaced by eight asterisks, so neither its text nor its
            // length appears in the output; null and empty both print nothing.
            sb.Append("\t Authentication Password: " + (string.IsNullOrEmpty(authPassword) ? "" : "********") + Environment.NewLine);
            sb.Append("\t Authentication User: " + authUser + Environment.NewLine);
            sb.Append("\t Display Name: " + displayName + Environment.NewLine);
            sb.Append("\t Domain: " + domain + Environment.NewLine);
            sb.Append("\t Extension Name: " + extensionName + Environment.NewLine);

            // Proxy settings follow the identity strings in the same order as the byte layout.
            sb.Append("\t Outbound Proxy Address: " + outboundProxyAddress + Environment.NewLine);
            sb.Append("\t Outbout Proxy Port: " + outboundProxyPort + Environment.NewLine);
            sb.Append("\t Proxy Address: " + proxyAddress + Environment.NewLine);
            sb.Append("\t Proxy Port: " + proxyPort + Environment.NewLine);
            sb.Append("\t Proxy Vendor: " + proxyVendor.ToString() + Environment.NewLine);
            sb.Append("\t Prack: " + prack.ToString() + Environment.NewLine);
            // Expiration, timeout and timer values are printed as raw numbers, with no unit added
            // here.
            sb.Append("\t Registration Expiration: " + registrationExpiration + Environment.NewLine);
            sb.Append("\t Retransmit Timeout: " + retransmitTimeout + Environment.NewLine);
            sb.Append("\t Session Expiration: " + sessionExpiration + Environment.NewLine);
            sb.Append("\t Session Minimum Expiration: " + sessionMinimumExpiration + Environment.NewLine);
            sb.Append("\t Session Refresher: " + sessionRefresher.ToString() + Environment.NewLine);
            sb.Append("\t Session Timer Enable: " + sessionTimerEnable.ToString() + Environment.NewLine);
            sb.Append("\t Signalling Port: " + signallingPort + Environment.NewLine);
            sb.Append("\t T1 Timer: " + t1Timer + Environment.NewLine);
            return sb.ToString();
        }
    }
}
