using System.Collections.Generic;
using Teltetia.Network;
using Teltetia.Core;
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Network.Config;

namespace Teltetia.Gui.Config
{
    /// <summary>
    /// This class provides a way for the pre-compilation background audio optimizer to keep track of destination devices for background audio,
    /// including locations where background requests are issued.
    /// </summary>
    /// <remarks>
    /// Note that we only compile background audio that originates on Teltetia devices.  If the background comes from other sources (e.g., CobraNet
    /// devices that VocieWorks doesn't explicitly know about, then this algorithm doesn't optimize things for those cases.  Effectively, it assumes
    /// that those devices handle all of their source material for the CobraNet network fully independently from the TeltetiaWorks multicast/multi-unicast optimizer.
    /// </remarks>
    internal class BackgroundChannelDestination
    {
        /// <summary>
        /// The background source channel is required by ToString, which dereferences its device
        /// without a null check.
        /// </summary>
        private DeviceAudioInputChannel background;
        /// <summary>
        /// Stays empty for the system-wide multicast form; the zone form stores the caller's set
        /// itself rather than a copy, so later changes to that set show up here.
        /// </summary>
        private HashSet<HardwareDevice> destinationDevices;
        /// <summary>
        /// Null marks a system-wide multicast destination, and ToString relies on this to choose
        /// its text.
        /// </summary>
        private Zone zone;

        /// <summary>
        /// Constructor, for destinations at locations for particular zone(s).
        /// </summary>
        /// <param name="background">The input channel number on the device that will provide a source of background audio.</param>
        /// <param name="zone">A destination zone for the background audio</param>
        /// <param name="destinationDevices">The list of local output capable devices that need the background to be transmitted to them
        /// (yes - "local" as opposed to target devices if the background source device is on a remote peer). You don't need to include
        /// all output capable devices that make up the zone here, because they have already been consolidated onto one BackgroundChannelDestination object.</param>
        public BackgroundChannelDestination(DeviceAudioInputChannel background, Zone zone, HashSet<HardwareDevice> destinationDevices)
        {
            this.background = background;
            this.zone = zone;
            this.destinationDevices = destinationDevices;
        }

        /// <summary>
        /// Constructor, for destinations on the entire system (i.e., multicast source).
        /// </summary>
        /// <param name="background">The input channel number on the device that will provide a source of background audio.</param>
        public BackgroundChannelDestination(DeviceAudioInputChannel background)
        {
            // A null zone with an empty device set is what marks this destination as multicast for
            // all zones.
            this.background = background;
            this.zone = null;
            // A fresh empty set, so callers can read or add to DestinationDevices without a null
            // check.
            this.destinationDevices = new HashSet<HardwareDevice>();
        }

        public DeviceAudioInputChannel Background
        {
            get { return background; }
        }

        public Zone Zone
        {
            get { return zone; }
        }

        public HashSet<HardwareDevice> DestinationDevices
        {
            get { return destinationDevices; }
        }

        public override string ToString()
        {
            // The zone form reports only how many devices are listed, not which ones.
            if (this.Zone != null)
                return (this.Background.HardwareDevice.GetDeviceTypeAndIdDisplayString()) + "[" + this.Background.ChannelNumber + "] to Zone:" + this.Zone.Id + " for " + this.DestinationDevices.Count + " dests";
            else
                return (this.Background.HardwareDevice.GetDeviceTypeAndIdDisplayString()) + "[" + this.Background.ChannelNumber + "] MC for all Zones";
        }
    }
}
