/*
 * Recomputes bundle numbers from BundleAllocation using each device's type and Id, for DS4, WS4,
 * DS10, WS10, VI6 and MS1 devices in every world. The configuration is flagged as changed whenever
 * any world holds such a device.
 */
using Teltetia.Core;
using Teltetia.Network;

namespace Teltetia.DataLayer.Database
{
    internal class ReallocateBundleNumbersCommand : BaseCommand
    {
        public override void Execute()
        {
            bool updated = false;
            foreach (World world in Universe.Worlds)
            {
                foreach (DS4 paging in world.DS4s)
                {
                    // A third argument of 1 gives the store-and-forward bundle and 0 gives the
                    // input channel bundle; WS4, DS10 and WS10 below use the same pair.
                    paging.StoreAndForwardPagingBundle = BundleAllocation.GetAllocatedBundleNumber(paging.DeviceType, paging.Id, 1);
                    paging.InputChannel.Bundle = BundleAllocation.GetAllocatedBundleNumber(paging.DeviceType, paging.Id, 0);
                    updated = true;
                }

                foreach (WS4 paging in world.WS4s)
                {
                    paging.StoreAndForwardPagingBundle = BundleAllocation.GetAllocatedBundleNumber(paging.DeviceType, paging.Id, 1);
                    paging.InputChannel.Bundle = BundleAllocation.GetAllocatedBundleNumber(paging.DeviceType, paging.Id, 0);
                    updated = true;
                }

                foreach (DS10 paging in world.DS10s)
                {
                    paging.StoreAndForwardPagingBundle = BundleAllocation.GetAllocatedBundleNumber(paging.DeviceType, paging.Id, 1);
                    paging.InputChannel.Bundle = BundleAllocation.GetAllocatedBundleNumber(paging.DeviceType, paging.Id, 0);
                    updated = true;
                }

                foreach (WS10 paging in world.WS10s)
                {
                    paging.StoreAndForwardPagingBundle = BundleAllocation.GetAllocatedBundleNumber(paging.DeviceType, paging.Id, 1);
                    paging.InputChannel.Bundle = BundleAllocation.GetAllocatedBundleNumber(paging.DeviceType, paging.Id, 0);
                    updated = true;
                }

                foreach (VI6 input in world.VI6s)
                {
                    // Every input channel of the device shares this one bundle number.
                    ushort newBundle = BundleAllocation.GetAllocatedBundleNumber(input.DeviceType, input.Id, 0);
                    foreach (var channel in input.InputChannels)
                    {
                        channel.Bundle = newBundle;
                    }
                    updated = true;
                }

                // A world with both VA8600s and ANCs flags the change, though no value is
                // reassigned for them here.
                if (world.VA8600s.Count > 0 && world.ANCs.Count > 0)
                {
                    updated = true;
                }


                foreach (MS1 voipPage in world.MS1s)
                {
                    // MS1 devices get only a base bundle, taken with a third argument of 0.
                    voipPage.BaseBundle = BundleAllocation.GetAllocatedBundleNumber(voipPage.DeviceType, voipPage.Id, 0);
                    updated = true;
                }
            }

            if (updated)
            {
                Universe.ConfigChangeMade = true;
            }
            
        }
    }
}
