using System.Collections.Generic;
using Teltetia.Network;
using Teltetia.Core;
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Managers;

namespace Teltetia.Gui.Config
{
    /// <summary>
    /// This object stores all background audio bundles transmitted by a single TeltetiaWorks device (that's capable of CobraNet) on an arbitrary CobraNet network.
    /// </summary>
    internal class BackgroundAudioProvider
    {
        // Private member variables
        private HardwareDevice device;      // The device in TeltetiaWorks that's the source of the data represented in this object
        /// <summary>
        /// Holds the CobraNet resources used before optimisation, so any optimised cost can be
        /// compared against this starting point.
        /// </summary>
        private CobraNetDeviceAudioResourceUtilisation cobraNetDeviceAudioUtilisation;  // An object that stores the CobraNet resources consumed by this device before any background optimisation
        /// <summary>
        /// The list is stored as given rather than copied, so changes the caller makes later are
        /// visible through BundleTransmitters.
        /// </summary>
        private List<BackgroundDeviceAudioBundleTransmitter> bundleTransmitters;

        /// <summary>
        /// A constructor to specify all of the details about the background provider.
        /// </summary>
        public BackgroundAudioProvider(HardwareDevice device, List<BackgroundDeviceAudioBundleTransmitter> bundleTransmitters, CobraNetDeviceAudioResourceUtilisation cobraNetDeviceAudioUtilisation)
        {
            this.device = device;
            this.bundleTransmitters = bundleTransmitters;
            this.cobraNetDeviceAudioUtilisation = cobraNetDeviceAudioUtilisation;
        }

        public HardwareDevice Device
        {
            get { return device; }
        }

        public List<BackgroundDeviceAudioBundleTransmitter> BundleTransmitters
        {
            get { return bundleTransmitters; }
        }

        public CobraNetDeviceAudioResourceUtilisation CobraNetDeviceAudioUtilisation
        {
            get { return cobraNetDeviceAudioUtilisation; }
        }

        /// <summary>
        /// A method to get the multicast bundle transmitter for this device, in the event that it exists, and returns it (or NULL if there's no multicast transmitter).
        /// </summary>
        /// <returns></returns>
        internal BackgroundDeviceAudioBundleTransmitter GetMulticastBundleTransmitter()
        {
            // Only the first multicast transmitter is returned; the order of the list decides
            // which one wins if there are several.
            foreach (BackgroundDeviceAudioBundleTransmitter t in this.BundleTransmitters)
            {
                if (t.BundleType == CobraNetBundleTypes.Multicast)
                    return t;
            }

            // A null return means this provider has no multicast bundle, so callers must check for
            // null before using the result.
            return null;
        }
    }
}
