using System;
using System.Collections.Generic;
using Teltetia.Devices;
using Teltetia.Network.Protocols;

namespace Teltetia.Network
{
    /// <summary>
    /// A Teltetia1p6BundleAlgorithm is a helper class for implementing CobraNet specific bundle number and
    /// Ethernet MAC Address allocations for Teltetia devices, keeping the bundle numbers used by older
    /// VO-4 and VO-4e firmware out of the allocation.
    /// If more than a single MAC address is needed for Control traffic,
    /// <strong>NotSupportedException</strong> will be thrown!
    /// </summary>
    /// <seealso cref="BundleAllocation">Further info.</seealso>
    public static class Teltetia1p6BundleAlgorithm
    {
        #region Internal Static Methods

        /// <summary>
        /// Generates the bundle number and MAC address allocation
        /// </summary>
        /// <returns>BundleNumberAndMACAddressAllocation.</returns>
        /// <exception cref="System.NotSupportedException"></exception>
        internal static BundleNumberAndMACAddressAllocation GenerateBundleNumberAndMACAddressAllocation()
        {
            // VO-4 ranges are expanded as they stand, because VO-4 output bundle numbers need no
            // translation.
            ushort[] vo4BundleNumbers = Teltetia1p6BundleAlgorithm.GenerateBundleNumbersUsedForBackwardsCompatibilityFromListOfBundleRanges(BundleRangesSupportedByVO4In141ForCobraNetOutput);

            // VO-4e numbers go through a translation step before they are reserved.
            ushort[] vo4eBundleNumbers = Teltetia1p6BundleAlgorithm.GenerateBundleNumbersUsedForBackwardsCompatibilityForVO4eCobraNetOutputFrom152();

            HashSet<ushort> reservedBundleNumbers = new HashSet<ushort>();

            // Putting both lists into one set means a number used by both firmware families is
            // reserved only once.
            reservedBundleNumbers.UnionWith(vo4BundleNumbers);
            reservedBundleNumbers.UnionWith(vo4eBundleNumbers);

            Dictionary<DeviceType, ushort[]> bundleNumbersByDeviceType = new Dictionary<DeviceType, ushort[]>();

            // The full lists are also kept per device type so the allocator can give those device
            // types their compatible numbers.
            bundleNumbersByDeviceType.Add(DeviceType.VO4, vo4BundleNumbers);
            bundleNumbersByDeviceType.Add(DeviceType.VO4e, vo4eBundleNumbers);
            
            HashSet<int> macAddressBuckets = new HashSet<int>();
            // Only the control multicast address goes in, so the count check below can only fail
            // if AddMACAddressToBucketList spreads one address over several buckets.
            BundleAllocation.AddMACAddressToBucketList(macAddressBuckets, KermitMACAddress.ControlMulticastMACAddress);
            
            if (macAddressBuckets.Count > 1)
            {
                // For the Rev1.6 format "to work", a number of systems must be implemented on the device.  A single
                // MAC address must be enough to represent Emergency Mode on the device when a KBB is being used, and
                // a similar single MAC address must be enough to address Normal and System Priority messages.
                throw new NotSupportedException("The VO-4 bundle number assignment will only work with the single MAC address used for Control traffic! " + 
                    "Refer to class comments");
            }

            // Reserved numbers are kept out of general allocation; the false argument turns off
            // optimisation between unicast and multi-unicast bundles.
            BundleNumberAndMACAddressAllocation allocation = BundleAllocation.AllocateBundlesForTeltetiaWorldBasedOnSuppliedConstraints(
                macAddressBuckets, 
                false,  // Do not Optimise Between Unicast and MultiUnicast bundles
                reservedBundleNumbers,
                bundleNumbersByDeviceType);

            // The VO4 Firmware forcibly implements Emergency Mode traffic by using the ControlMulticastMACAddress, so we have to
            // create an exceptional EmergencySubsystemMACAddressPool containing just this MAC address as the pool!
            // refer to a extra long comment in Rev1p6RulesForKermitConfiguration
            List<byte[]> emergencySubsystemMACAddressPool = new List<byte[]>();
            // This pool holds exactly one address, the control multicast one, and it replaces
            // whatever pool the allocator produced.
            emergencySubsystemMACAddressPool.Add(KermitMACAddress.ControlMulticastMACAddress);
            allocation.EmergencySubsystemMACAddressPool = emergencySubsystemMACAddressPool;

            return allocation;
        }

        private static ushort[] GenerateBundleNumbersUsedForBackwardsCompatibilityForVO4eCobraNetOutputFrom152()
        {
            // Build a range of bundle numbers (Hardware unit firmware to arbiter backwards Bundle Translation)
            // Essentially the VO-4 and VO-4e bundle numbers are the same if you allow for the bundle number translation
            ushort[] vo4eBundleRangeNumbers = GenerateBundleNumbersUsedForBackwardsCompatibilityFromListOfBundleRanges(
                Teltetia1p6BundleAlgorithm.BundleRangesSupportedByVO4eIn152ForCobraNetOutput);

            // Integer division keeps one number from each group of three; any leftover one or two
            // trailing values are dropped.
            ushort[] vo4BundleNumbers = new ushort[vo4eBundleRangeNumbers.Length / 3];
            int index = 0;

            for (int i = 0; i < vo4eBundleRangeNumbers.Length; i = i + 3)
            {
                // Only the first number of each group of three is kept, so from a range expanded
                // to 6731, 6732, 6733, ... the values 6731, 6734, 6737 and so on remain.
                vo4BundleNumbers[index++] = vo4eBundleRangeNumbers[i]; // Skip the VO-4e bundle number and assign the VO-4 bundle number
            }

            return vo4BundleNumbers;
        }

        /// <summary>
        /// The input must hold pairs of inclusive start and end values. An odd length makes the
        /// read of the end value throw IndexOutOfRangeException, and a start above its end adds
        /// nothing.
        /// </summary>
        private static ushort[] GenerateBundleNumbersUsedForBackwardsCompatibilityFromListOfBundleRanges(ushort[] bundleRanges)
        {
            List<ushort> bundleNumbers = new List<ushort>();

            for (int i = 0; i < bundleRanges.Length; i = i + 2)
            {
                // A ushort counter wraps to 0 after 65535, so an end value of 65535 would make
                // this loop run forever.
                for (ushort bundleNumber = bundleRanges[i]; bundleNumber <= bundleRanges[i + 1]; bundleNumber++)
                {
                    bundleNumbers.Add(bundleNumber);
                }
            }

            // Numbers are returned in input order, and a value is repeated if two ranges overlap.
            return bundleNumbers.ToArray();
        }

        #endregion

        #region Private Static Member Declarations

        // Backwards compatibility bundle ranges to support allocation of bundles for KermitNetworkStationVO4e (Firmware 152 onwards)
        private static ushort[] BundleRangesSupportedByVO4eIn152ForCobraNetOutput = new ushort[] { 
            6731, 6745, // KermitExciterVO4e Bundles

            6750, 6764, // KermitReceiverVO4e Bundles
            6768, 6773, // KermitIsolatedReceiverVO4e Bundles
            6777, // KermitRemoteMicrophoneVO4e Bundle (only 1)

            6920, 6924, // KermitCallStationVO4e Bundles
            6929, 6933, // KermitEmergencyCallStationVO4e Bundles
            6944, 6946, // KermitMicrophoneCallStationVO4e Bundles
            6966, 6970, // KermitObservationStationVO4e Bundles

            7170, 7174, // KermitPagingStationVO4e Bundles
            7194, 7199, // KermitBeltpackVO4e Bundles
            7213, 7217, // KermitConsoleMicrophoneVO4e Bundles
            7219, 7224, // KermitConsoleMonitorVO4e Bundles

            7496, 7501, // KermitNetworkStationVO4e Bundles
            7503, 7508, // KermitLocalisationSpeakerVO4e Bundles
            7519, 7521, // KermitDeskLocalisationSpeakerVO4e Bundles
            7538 // KermitLineInVO4e (only one)
        };

        // VO4 firmware will react to traffic from 1.41 hardware and operate. Additional bundle allocation for
        // these devices are supported:
        // Bundle Range 8448-8575 are used by all Kermit hardware for Kermit S3 upwards
        // Bundle Range 8640-8703 are used by all Kermit hardware for Kermit S3 upwards
        // Bundle Range 8768-8830 are used by all Kermit hardware for Kermit S3 upwards
        // In addition, the following bundle ranges were used by VI8/VI16 hardware
        // Bundle Range 1-10 are used by Kermit VI8/VI16 (Input) hardware

        // We don't need to differentiate these bundles.  For the VO4 Input, the bundle range (1-10) just needs to be part of the
        // rejection list of bundle numbers we don't ever want to use on output.  For VO4 output the bundle numbers do not
        // need to be translated during conversion of a Rev1p6 configuration to VO4 (CobraNet level)
        private static ushort[] BundleRangesSupportedByVO4In141ForCobraNetOutput = new ushort[] { 
            8448, 8575, // Devices which used VO4 Output bundles previously
            8640, 8703, // Used by 1.41 hardware too
            8768, 8830, // Used by 1.41 hardware too
        };

        #endregion
        /// <summary>
        /// This range (1-10) is not used by any method shown here.
        /// </summary>
        private static ushort[] BundleRangesSupportedByVI8In16ForCobraNetInput = new ushort[] {
            1, 10, // VI8/16 Input bundles (used by Kermit I/O Hardware)
        };
    }
}
