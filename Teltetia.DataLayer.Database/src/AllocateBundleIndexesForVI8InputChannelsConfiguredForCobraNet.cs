using Teltetia.Core;
using Teltetia.Network;
using Teltetia.Network.Services;

namespace Teltetia.DataLayer.Database
{
    /// <summary>
    /// Upgrade step that recomputes each VI8 input channel's bundle index from its stored bundle
    /// number under the version 1.6 allocation scheme.
    /// </summary>
    internal class AllocateBundleIndexesForVI8InputChannelsConfiguredForCobraNet : BaseCommand
    {
        public override void Execute()
        {
            bool configChanged = false;

            // The algorithm must be switched before the lookup below, because
            // GetAllocatedBundleNumber answers according to the currently selected scheme.
            BundleAllocation.ChangeAllocationAlgorithm(BundleAllocation.AllocationAlgorithms.LegacyTeltetia1p6);

            // Iterate through all the loaded worlds looking for any Vi8s that have channels configured to receive CobraNet
            foreach (World world in Universe.Worlds)
            {
                foreach (VI8 vi8 in world.VI8s)
                {
                    foreach (DeviceAudioInputChannel deviceAudioInputChannel in vi8.InputChannels)
                    {
                        // Set bundle index to it's default value
                        deviceAudioInputChannel.BundleIndex = 0;

                        // Channels that are not CobraNet keep the index of zero set just above.
                        if (deviceAudioInputChannel.SourceType == Devices.InputChannelSourceTypes.CobraNet)
                        {
                            // Iterate through all four possibe locations for the bundle
                            for (byte bundleIndex = 0; bundleIndex < 4; bundleIndex++)
                            {
                                // Only indexes 0 to 3 are tried; a bundle matching none of them
                                // leaves the index at zero and does not mark the config as
                                // changed.
                                if (deviceAudioInputChannel.Bundle == BundleAllocation.GetAllocatedBundleNumber(Devices.DeviceType.VI8, vi8.Id, bundleIndex))
                                {
                                    // We found a matching index
                                    deviceAudioInputChannel.BundleIndex = bundleIndex;
                                    configChanged = true;

                                    break;
                                }
                            }
                        }
                    }
                }
            }

            // The server is told only once, after all worlds are processed, and only if at least
            // one channel matched.
            if (configChanged)
            {
                // Config has changed so update server
                Universe.ConfigChangeMade = true;
                ConfigServerService.ConfigChangeMade();
            }
        }
    }
}
