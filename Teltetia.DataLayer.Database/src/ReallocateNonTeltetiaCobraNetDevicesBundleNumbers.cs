using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.Network;
using Teltetia.Network.Services;

namespace Teltetia.DataLayer.Database
{
    /// <summary>
    /// Upgrade step that renumbers each world's multicast non-Teltetia bundles into the contiguous
    /// range allocated to non-Teltetia devices.
    /// </summary>
    internal class ReallocateNonTeltetiaCobraNetDevicesBundleNumbers : BaseCommand
    {
        public override void Execute()
        {
            bool configChanged = false;

            // Iterate through all the loaded worlds looking for any non-Teltetia CobraNet devices
            foreach (World world in Universe.Worlds)
            {
                // Isolate all the NonTeltetiaBundles that are multicast
                List<NonTeltetiaBundle> nonTeltetiaBundles = new List<NonTeltetiaBundle>();

                // Bundles of other types keep their numbers and are excluded from the renumbering.
                foreach (NonTeltetiaBundle nonTeltetiaBundle in world.NonTeltetiaBundles)
                {
                    if (nonTeltetiaBundle.Type == CobraNetBundleTypes.Multicast)
                    {
                        nonTeltetiaBundles.Add(nonTeltetiaBundle);
                    }
                }

                // Sort the NonTeltetiaBundle array based on the existing bundle number
                nonTeltetiaBundles.Sort(NonTeltetiaBundleBundleNumberComparer);

                // Start with the first multicast bundle available for Non-Teltetia devices
                ushort allocatedBundleNumber = BundleAllocation.GetFirstMulticastBundleAvilableForNonTeltetiaDevices();

                // Reallocate the bundle numbers to be contigious. Sorted based on the existing bundle number
                foreach (NonTeltetiaBundle nonTeltetiaBundle in nonTeltetiaBundles)
                {
                    // The relative order of bundles is preserved. For example, the bundles from
                    // the sort first, second and third take the first, second and third numbers
                    // that the allocator hands out.
                    nonTeltetiaBundle.BundleNumber = allocatedBundleNumber;

                    allocatedBundleNumber = BundleAllocation.GetNextMulticastBundleAvilableForNonTeltetiaDevices(allocatedBundleNumber);

                    configChanged = true;
                }
            }

            if (configChanged)
            {
                // Config has changed so update server
                Universe.ConfigChangeMade = true;
                ConfigServerService.ConfigChangeMade();
            }
        }

        /// <summary>
        /// Subtracting the numbers gives an int sign that orders them ascending; a ushort
        /// difference cannot overflow an int.
        /// </summary>
        private static int NonTeltetiaBundleBundleNumberComparer(NonTeltetiaBundle a, NonTeltetiaBundle b)
        {
            // Simple sort by bundle number.
            return (a.BundleNumber - b.BundleNumber);
        }
    }
}
