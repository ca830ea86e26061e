/*
 * Holds the general network settings of a VoIP-1 card and converts them to and from a fixed
 * 57-byte block. Fields are written and read in the same order. The block holds the DHCP flag (1
 * byte), then the primary and secondary DNS (4 each) and the domain (31). These are followed by
 * the gateway, IP address and netmask (4 each), the VLAN flag (1) and the VLAN id (4-byte uint).
 * Every property has a public setter, so a caller can build an instance with the empty constructor
 * and assign each setting before converting it.
 */
using System;
using System.Linq;
using System.Text;
using Teltetia.Devices;
using Teltetia.BinaryUtils;
using System.Net;

namespace Teltetia.Network.Config
{
    public class ConfigStructureVoIP1CardNetworkGeneral : ConfigStructure
    {
        /// <summary>
        /// The domain field width is derived from this total: 57 - 1 - 4 - 4 - 4 - 4 - 4 - 1 - 4 =
        /// 31 bytes.
        /// </summary>
        public const int StaticSize = 57;

        bool dhcpEnable;
        System.Net.IPAddress dnsPrimary;
        System.Net.IPAddress dnsSecondary;
        string domain;
        System.Net.IPAddress gateway;
        System.Net.IPAddress ipAddress;
        System.Net.IPAddress netmask;
        bool vlanEnable;
        uint vlanId;

        /// <summary>
        /// Leaves every address null and both flags false. All five addresses must be assigned
        /// before ConvertBlockToBytes, which calls GetAddressBytes on each of them.
        /// </summary>
        public ConfigStructureVoIP1CardNetworkGeneral()
        {
        }

        public ConfigStructureVoIP1CardNetworkGeneral(byte[] bytes, int offsetToBlock)
            : base(bytes, offsetToBlock)
        {
        }

        public bool DhcpEnable
        {
            get { return dhcpEnable; }
            set { dhcpEnable = value; }
        }

        public System.Net.IPAddress DnsPrimary
        {
            get { return dnsPrimary; }
            set { dnsPrimary = value; }
        }

        public System.Net.IPAddress DnsSecondary
        {
            get { return dnsSecondary; }
            set { dnsSecondary = value; }
        }

        public string Domain
        {
            get { return domain; }
            set { domain = value; }
        }

        public System.Net.IPAddress Gateway
        {
            get { return gateway; }
            set { gateway = value; }
        }

        public System.Net.IPAddress IPAddress
        {
            get { return ipAddress; }
            set { ipAddress = value; }
        }

        public System.Net.IPAddress Netmask
        {
            get { return netmask; }
            set { netmask = value; }
        }

        public bool VlanEnable
        {
            get { return vlanEnable; }
            set { vlanEnable = value; }
        }

        public uint VlanId
        {
            get { return vlanId; }
            set { vlanId = value; }
        }

        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int 
                offset = 0;
            offset += BigEndian.InsertBytes(dhcpEnable, bytes, offsetToBlock + offset);
            // The offset grows by the length InsertBytes reports, while LoadBytesToBlock always
            // reads four bytes per address. Only IPv4 addresses therefore keep the two methods in
            // step.
            offset += BigEndian.InsertBytes(dnsPrimary.GetAddressBytes(), bytes, offsetToBlock + offset);
            offset += BigEndian.InsertBytes(dnsSecondary.GetAddressBytes(), bytes, offsetToBlock + offset);
            // The domain sits between the DNS servers and the gateway, not at the end, and both
            // methods must keep it in that exact position.
            offset += BigEndian.InsertBytes(domain, bytes, offsetToBlock + offset, (StaticSize - 1 - 4 - 4 - 4 - 4 - 4 - 1 - 4));
            offset += BigEndian.InsertBytes(gateway.GetAddressBytes(), bytes, offsetToBlock + offset);
            offset += BigEndian.InsertBytes(ipAddress.GetAddressBytes(), bytes, offsetToBlock + offset);
            offset += BigEndian.InsertBytes(netmask.GetAddressBytes(), bytes, offsetToBlock + offset);
            offset += BigEndian.InsertBytes(vlanEnable, bytes, offsetToBlock + offset);
            offset += BigEndian.InsertBytes(vlanId, bytes, offsetToBlock + offset);
            return offset;
        }

        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int 
                offset = 0;
            dhcpEnable = BigEndian.ExtractBool(bytes, offsetToBlock + offset);
            offset++;
            // Each address is rebuilt from four consecutive bytes in the order they appear, so the
            // bytes 10, 0, 0, 1 give 10.0.0.1.
            dnsPrimary = new IPAddress(new byte[] { bytes[offsetToBlock + offset], bytes[offsetToBlock + offset + 1], bytes[offsetToBlock + offset + 2], bytes[offsetToBlock + offset + 3] });
            offset += 4;
            dnsSecondary = new IPAddress(new byte[] { bytes[offsetToBlock + offset], bytes[offsetToBlock + offset + 1], bytes[offsetToBlock + offset + 2], bytes[offsetToBlock + offset + 3] });
            offset += 4;
            domain = BigEndian.ExtractString(bytes, offsetToBlock + offset, (StaticSize - 1 - 4 - 4 - 4 - 4 - 4 - 1 - 4), true);
            offset += (StaticSize - 1 - 4 - 4 - 4 - 4 - 4 - 1 - 4);
            gateway = new IPAddress(new byte[] { bytes[offsetToBlock + offset], bytes[offsetToBlock + offset + 1], bytes[offsetToBlock + offset + 2], bytes[offsetToBlock + offset + 3] });
            offset += 4;
            ipAddress = new IPAddress(new byte[] { bytes[offsetToBlock + offset], bytes[offsetToBlock + offset + 1], bytes[offsetToBlock + offset + 2], bytes[offsetToBlock + offset + 3] });
            offset += 4;
            netmask = new IPAddress(new byte[] { bytes[offsetToBlock + offset], bytes[offsetToBlock + offset + 1], bytes[offsetToBlock + offset + 2], bytes[offsetToBlock + offset + 3] });
            offset += 4;
            // Assigning through the VlanEnable property has the same effect as setting the field,
            // because its setter only stores the value.
            VlanEnable = BigEndian.ExtractBool(bytes, offsetToBlock + offset);
            offset++;
            vlanId = BigEndian.ExtractUInt32(bytes, offsetToBlock + offset);
            offset += 4;
            return offset;
        }

        public override int GetByteLength()
        {
            return StaticSize;
        }

        public override string ToString()
        {
            // Produces a multi-line, tab-indented listing that starts with the base class's text.
            // A null address prints as empty text, because string concatenation treats null as an
            // empty string.
            StringBuilder builder = new StringBuilder("Config Structure VoIP-1 Card General Network Info: " + Environment.NewLine);
            builder.Append(base.ToString() + Environment.NewLine);
            builder.Append("\t DHCP Enable: " + dhcpEnable.ToString() + Environment.NewLine);
            builder.Append("\t Primary DNS: " + dnsPrimary + Environment.NewLine);
            builder.Append("\t Secondary DNS: " + dnsSecondary + Environment.NewLine);
            builder.Append("\t Domain: " + domain + Environment.NewLine);
            builder.Append("\t Gateway: " + gateway + Environment.NewLine);
            builder.Append("\t IP Address: " + ipAddress + Environment.NewLine);
            builder.Append("\t Netmask: " + netmask + Environment.NewLine);
            builder.Append("\t VLAN Enable: " + vlanEnable.ToString() + Environment.NewLine);
            builder.Append("\t VLAN ID: " + vlanId + Environment.NewLine);
            return builder.ToString();
        }
    }
}
