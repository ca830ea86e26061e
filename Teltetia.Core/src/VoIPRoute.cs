using System;
using Teltetia.Devices;
using Teltetia.Resource;

namespace Teltetia.Core
{
    /// <summary>
    /// PageForce routing for external calling
    /// </summary>
    [Serializable]
    public class VoIPRoute : BaseEntity
    {
        /// <summary>
        /// All-zero address used as a default value.
        /// </summary>
        public const string DefaultIPAddress = "0.0.0.0";
        string network;
        string subnetMask;
        string gateway;
        #region Properties

        /// <summary>
        /// Gets or sets the gateway.
        /// </summary>
        public string Gateway
        {
            get { return this.gateway; }
            set { this.gateway = value; }
        }

        /// <summary>
        /// Gets or sets the subnet mask.
        /// </summary>
        public string SubnetMask
        {
            get { return this.subnetMask; }
            set { this.subnetMask = value; }
        }

        /// <summary>
        /// Gets or sets the network.
        /// </summary>
        public string Network
        {
            get { return this.network; }
            set { this.network = value; }
        }
        #endregion // Properties

        /// <summary>
        /// Contructor
        /// </summary>
        public VoIPRoute()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="network">
        /// The Network/Destination to route VoIP data to (e.g. 192.168.0.0)
        /// </param>
        /// <param name="subnetMask">
        /// The Subnet Mask for that Destination(I.E. 255.255.255.0)
        /// </param>
        /// <param name="gateway">
        /// The Gateway to use while on that Network Segment
        /// </param>
        public VoIPRoute( string network, string subnetMask, string gateway )
        {
            this.Network    = network;
            this.SubnetMask = subnetMask;
            this.Gateway    = gateway;
        }
    }

    /// <summary>
    /// VoIP Route XML proxy class, used for converting the World instance into an XML format.
    /// It simplifies the retrieval of the XML content.
    /// </summary>
    [Serializable]
    public class VoIPRouteXMLProxy
    {
        string network;
        string subnetMask;
        string gateway;
        #region Properties

        public string Gateway
        {
            get { return this.gateway; }
            set { this.gateway = value; }
        }

        public string SubnetMask
        {
            get { return this.subnetMask; }
            set { this.subnetMask = value; }
        }

        public string Network
        {
            get { return this.network; }
            set { this.network = value; }
        }
        #endregion // Properties

        /// <summary>
        /// Default initialization constructor.
        /// </summary>
        public VoIPRouteXMLProxy()
        {
        }

        public VoIPRouteXMLProxy( VoIPRoute voipRoute )
        {
            this.Network    = voipRoute.Network;
            this.SubnetMask = voipRoute.SubnetMask;
            this.Gateway    = voipRoute.Gateway;
        }
    }
}
