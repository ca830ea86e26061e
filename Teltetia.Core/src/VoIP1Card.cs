using System;
using System.Net;
using Teltetia.Devices;

namespace Teltetia.Core
{
    /// <summary>
    /// This class represents the VoIP1 card that is included in the VoIP1 device.
    /// </summary>
    [Serializable]
    public class VoIP1Card : DeviceEntity
    {
        private byte cardNumber;
        // Enables Virtual LAN (VLAN) reception of VoIP data.
        private bool vlanEnable;
        // Sets the VLAN ID received VoIP data must have.
        private uint vlanId;
        // Enables Dynamic Host Configuration Protocol (DHCP) as the mechanism for assigning IP
        // addresses to the network.
        private bool dhcpEnable;
        /// <summary>
        /// Domain, SNTP address and synchronised time are strings that stay null until set.
        /// </summary>
        private string domain;
        private IPAddress ipAddress;
        private IPAddress subnetMask;
        private IPAddress gateway;
        private IPAddress primaryDns;
        private IPAddress secondaryDns;
        /// <summary>
        /// Enum starts at its default value.
        /// </summary>
        private TimeSynchronisationMode timeSynchronisationMode;
        private string sntpAddress;
        /// <summary>
        /// Interval, time zone and VLAN id start at 0 until set.
        /// </summary>
        private uint timeSynchronisationInterval;
        private bool daylightSavingEnable;
        /// <summary>
        /// An int zone number, not a TelcoTimeZone object.
        /// </summary>
        private int timeZone;
        private string synchronisedTime;
        private VoIP1CardAdvancedOptions advancedOptions;
        
        /// <summary>
        /// Constructor.
        /// </summary>
        public VoIP1Card()
        {
            // Advanced options are always created but can be replaced with null through the
            // setter.
            advancedOptions = new VoIP1CardAdvancedOptions();
            ipAddress = IPAddress.Any;
            subnetMask = IPAddress.Any;
            gateway = IPAddress.Any;
            primaryDns = IPAddress.Any;
            secondaryDns = IPAddress.Any;
        }

        /// <summary>
        /// Gets or sets the number of the card.
        /// </summary>
        public byte CardNumber
        {
            get { return cardNumber; }
            set { cardNumber = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether VLAN is enabled or not.
        /// </summary>
        public bool VlanEnable
        {
            get { return vlanEnable; }
            set { vlanEnable = value; }
        }

        /// <summary>
        /// Gets or sets the Vlan ID.
        /// </summary>
        public uint VlanId
        {
            get { return vlanId; }
            set { vlanId = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether DHCP is enabled or not.
        /// </summary>
        public bool DhcpEnable
        {
            get { return dhcpEnable; }
            set { dhcpEnable = value; }
        }

        /// <summary>
        /// Gets or sets the domain.
        /// </summary>
        public string Domain
        {
            get { return domain; }
            set { domain = value; }
        }

        /// <summary>
        /// Gets or sets the IP address.
        /// </summary>
        public IPAddress IPAddress
        {
            get { return ipAddress; }
            set { ipAddress = value; }
        }

        /// <summary>
        /// Gets or sets the subnet mask.
        /// </summary>
        public IPAddress SubnetMask
        {
            get { return subnetMask; }
            set { subnetMask = value; }
        }

        /// <summary>
        /// Gets or sets the gateway.
        /// </summary>
        public IPAddress Gateway
        {
            get { return gateway; }
            set { gateway = value; }
        }

        /// <summary>
        /// Gets or sets the primary DNS.
        /// </summary>
        public IPAddress PrimaryDns
        {
            get { return primaryDns; }
            set { primaryDns = value; }
        }

        /// <summary>
        /// Gets or sets the secondary DNS.
        /// </summary>
        public IPAddress SecondaryDns
        {
            get { return secondaryDns; }
            set { secondaryDns = value; }
        }

        /// <summary>
        /// Gets or sets the time sync mode.
        /// </summary>
        public TimeSynchronisationMode TimeSynchronisationMode
        {
            get { return timeSynchronisationMode; }
            set { timeSynchronisationMode = value; }
        }

        /// <summary>
        /// Gets or sets the SNTP address.
        /// </summary>
        public string SntpAddress
        {
            get { return sntpAddress; }
            set { sntpAddress = value; }
        }

        /// <summary>
        /// Gets or sets the time synchronisation interval.
        /// </summary>
        public uint TimeSynchronisationInterval
        {
            get { return timeSynchronisationInterval; }
            set { timeSynchronisationInterval = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether daylight saving is enabled or not.
        /// </summary>
        public bool DaylightSavingEnable
        {
            get { return daylightSavingEnable; }
            set { daylightSavingEnable = value; }
        }

        /// <summary>
        /// Gets or sets the time zone.
        /// </summary>
        public int TimeZone
        {
            get { return timeZone; }
            set { timeZone = value; }
        }

        /// <summary>
        /// Gets or sets the synchronised time.
        /// </summary>
        public string SynchronisedTime
        {
            get { return synchronisedTime; }
            set { synchronisedTime = value; }
        }

        /// <summary>
        /// Gets or sets the advanced options.
        /// </summary>
        public VoIP1CardAdvancedOptions AdvancedOptions
        {
            get { return advancedOptions; }
            set { advancedOptions = value; }
        }
    }
}
