using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Teltetia.Devices;
using Teltetia.Network.Protocols;

namespace Teltetia.Network
{
    /// <summary>
    /// Class to try to allocate as many multicast UCP defined Bundles in the same subnet as possible.
    /// </summary>
    internal class BundleNumberAndMACAddressAllocation
    {
        public BundleNumberAndMACAddressAllocation()
        {
        }

        /// <summary>
        /// Holds the list of usable multicast (background) bundle numbers
        /// </summary>
        internal ushort[] UsableMulticastBundleNumbers { get; set; }

        /// <summary>
        /// Holds a list of bundle numbers usable for different devices
        /// </summary>
        internal Dictionary<DeviceType, ushort[]> MulticastBundleNumberPools { get; set; }

        /// <summary>
        /// Holds the multi-unicast bundle number assignments for each device of a device type
        /// </summary>
        internal Dictionary<DeviceType, List<ushort[]>> MultiUnicastBundleNumbersAssignments { get; set; }

        /// <summary>
        /// Holds a list of emergency subsystem MAC addresses
        /// </summary>
        internal List<byte[]> EmergencySubsystemMACAddressPool { get; set; }

        /// <summary>
        /// Gets the allocated bundle number from the pool for the instant-on paging channel
        /// </summary>
        /// <param name="deviceType">The VI-8 device</param>
        /// <param name="indexInPool">The index in pool for the Instant-On paging.</param>
        /// <returns>Returns the allocated paging multicast bundle for the Instant-On paging</returns>
        /// <exception cref="ArgumentOutOfRangeException">Thrown if the device is not VI-8</exception>
        public ushort GetAllocatedInstantOnPagingBundleNumberFromPool(DeviceType deviceType, int indexInPool)
        {
            // Only VI8 reads from the per-type multicast pool; indexInPool must be within that
            // pool's length or the array access throws.
            if (deviceType == DeviceType.VI8)
            {
                return MulticastBundleNumberPools[deviceType][indexInPool];
            }
            else
            {
                throw new ArgumentOutOfRangeException("Only VI-8's support 'Instant-On' paging");
            }
        }

        /// <summary>
        /// Gets the bundle number for this device type
        /// </summary>
        /// <param name="deviceType">The device type to look up</param>
        /// <param name="deviceId">The device ID for this device on the subnet</param>
        /// <param name="bundleIndex">The bundle index to find for</param>
        /// <returns>Returns the bundle number for this device.</returns>
        public ushort GetAllocatedBundleNumber(DeviceType deviceType, byte deviceId, byte bundleIndex)
        {
            // Device IDs are 1-based, so ID 1 maps to assignment row 0; an ID of 0 underflows to
            // -1 and throws.
            return this.MultiUnicastBundleNumbersAssignments[deviceType][deviceId - 1][bundleIndex];
        }

        /// <summary>
        /// Retrieves the first available background bundle available
        /// </summary>
        /// <returns>Returns the first background available bundle number</returns>
        public ushort GetFirstCobraNetBackgroundBundleNumber()
        {
            return UsableMulticastBundleNumbers[0];
        }

        /// <summary>
        /// Retrieves the next available background bundle available
        /// </summary>
        /// <param name="bundleNumberToSearchFrom">The bundle number to search from</param>
        /// <returns>Returns the next background available bundle number</returns>
        public ushort GetNextAvailableCobraNetBackgroundBundleNumber(ushort bundleNumberToSearchFrom)
        {
            // The scan assumes UsableMulticastBundleNumbers holds at least 61 entries; a shorter
            // array throws before the wrap is reached.
            for (int colIndex = 0; colIndex <= 60; colIndex++)
            {
                if (this.UsableMulticastBundleNumbers[colIndex] == bundleNumberToSearchFrom)
                {
                    // The last slot wraps to the first entry rather than reading past the end.
                    if (colIndex == 60)
                    {
                        break;
                    }
                    return this.UsableMulticastBundleNumbers[colIndex + 1];
                }
            }
            // An unknown starting bundle also falls back to the first entry, so the result is
            // always a member of the list.
            return this.UsableMulticastBundleNumbers[0];
        }

        /// <summary>
        /// Gets the MAC Address assigned to the subsystem ID provided.  We round robin on this
        /// when there are more subsystems than MAC addresses in the pool
        /// </summary>
        /// <param name="subsystemId">The subsystem ID passed in</param>
        /// <returns>Returns the emergency subsystem MAC address to use</returns>
        public byte[] GetEmergencySubsystemMACAddress(byte subsystemId)
        {
            // Round-robins subsystems onto the pool, e.g. with 10 addresses subsystem 13 gets
            // index 3; an empty pool throws a divide-by-zero.
            return this.EmergencySubsystemMACAddressPool[subsystemId % this.EmergencySubsystemMACAddressPool.Count];
        }

        /// <summary>
        /// Gets the first available multicast bundle number available for non-teltetia devices
        /// </summary>
        /// <returns>Returns the multicast bundle number for the first available multicast bundle</returns>
        public ushort GetFirstMulticastBundleAvailableForNonTeltetiaDevices()
        {
            return this.MulticastBundleNumberPools[DeviceType.NONE][0];
        }

        /// <summary>
        /// Gets the next multicast bundle number available
        /// </summary>
        /// <param name="bundleNumberToSearchFrom">The next multicast bundle numberr to search from</param>
        /// <returns>Returns the new multicast bundle number for the subnet resources</returns>
        public ushort GetNextMulticastBundleAvailableForNonTeltetiaDevices(ushort bundleNumberToSearchFrom)
        {
            return FindNextAvailableBundleNumber(this.MulticastBundleNumberPools[DeviceType.NONE], bundleNumberToSearchFrom);
        }

        /// <summary>
        /// Gets the list of unicast and multiunicast bundles available for a non-teltetia device type
        /// </summary>
        /// <returns>Returns the list of usable bundle numbers for non-teltetia devices</returns>
        public List<ushort> GetUnicastAndMultiUnicastBundlesAvailableForNonTeltetiaDevices()
        {
            // Every non-conforming device shares row 0 of its assignment table.
            ushort[] deviceIndex0BundleNumberList = this.MultiUnicastBundleNumbersAssignments[DeviceType.NONE][0];
            ushort[] clonedBundleNumberList = new ushort[deviceIndex0BundleNumberList.Length];

            // A copy is returned so callers can remove entries without altering the stored
            // allocation.
            Array.Copy(deviceIndex0BundleNumberList, clonedBundleNumberList, clonedBundleNumberList.Length);
            return clonedBundleNumberList.ToList<ushort>();
        }

        /// <summary>
        /// Finds the bundle number following the one to search from
        /// </summary>
        /// <param name="bundleListToSearch">The bundle list to search</param>
        /// <param name="bundleNumberToSearchFrom">The bundle number to search from</param>
        /// <returns>Returns a bundle nunmber</returns>
        private static ushort FindNextAvailableBundleNumber(ushort[] bundleListToSearch, ushort bundleNumberToSearchFrom)
        {
            // Wraps to the first entry after the last one or when the starting number is absent;
            // an empty list throws.
            for (int colIndex = 0; colIndex < bundleListToSearch.Length; colIndex++)
            {
                if (bundleListToSearch[colIndex] == bundleNumberToSearchFrom)
                {
                    if (colIndex == bundleListToSearch.Length - 1)
                    {
                        break;
                    }
                    return bundleListToSearch[colIndex + 1];
                }
            }
            return bundleListToSearch[0];
        }

        /// <summary>
        /// Converts this class to a string for debugging purposes
        /// </summary>
        /// <returns>Returns the string representation of this class</returns>
        public override string ToString()
        {
            StringBuilder strBuilder = new StringBuilder();

            if (UsableMulticastBundleNumbers != null)
            {
                strBuilder.Append("MC: ");
                strBuilder.Append(GenerateListOfRuns(UsableMulticastBundleNumbers));
                strBuilder.Append("\r\n");
            }

            if (MulticastBundleNumberPools != null)
            {
                foreach (DeviceType deviceType in MulticastBundleNumberPools.Keys)
                {
                    if (deviceType == DeviceType.NONE)
                    {
                        strBuilder.Append("Non-Teltetia MC: ");
                    }
                    else
                    {
                        strBuilder.Append("MC " + deviceType.ToString() + ": ");
                    }
                    strBuilder.Append(GenerateListOfRuns(MulticastBundleNumberPools[deviceType]));
                    strBuilder.Append("\r\n");
                }
            }

            if (MultiUnicastBundleNumbersAssignments != null)
            {
                foreach (DeviceType deviceType in MultiUnicastBundleNumbersAssignments.Keys)
                {
                    strBuilder.Append("MUC " + deviceType.ToString() + ":");
                    for (int leadIndex = 0; leadIndex < this.MultiUnicastBundleNumbersAssignments[deviceType].Count; leadIndex++)
                    {
                        strBuilder.Append(" [" + (leadIndex + 1).ToString("X2") + "]:");
                        strBuilder.Append(GenerateListOfRuns(MultiUnicastBundleNumbersAssignments[deviceType][leadIndex]));
                    }
                    strBuilder.Append("\r\n");
                }
            }
            return strBuilder.ToString();
        }

        /// <summary>
        /// Generates a list of the runs of consecutive bundle numbers
        /// </summary>
        /// <param name="list">The list of bundles to traverse</param>
        /// <returns>Returns the runs of consecutive bundle numbers</returns>
        public static string GenerateListOfRuns(ushort[] list)
        {
            StringBuilder strBuilder = new StringBuilder();
            int lastIndex = 0;
            // Each break in consecutive numbering closes the current run, e.g. 1,2,3,7,8 gives
            // "1-3, 7-8, ".
            for (int forIndex = 1; forIndex < list.Length; forIndex++)
            {
                if (list[forIndex] != (list[forIndex - 1] + 1))
                {
                    strBuilder.Append(string.Format("{0}-{1}, ", list[lastIndex], list[forIndex - 1]));
                    lastIndex = forIndex;
                }
            }
            // A trailing multi-element run, or a list with no breaks, is printed as a range; a
            // lone final element is printed bare. An empty list throws here.
            if (lastIndex == 0 || lastIndex < (list.Length - 1))
            {
                strBuilder.Append(string.Format("{0}-{1}, ", list[lastIndex], list[list.Length - 1]));
            }
            else if (lastIndex == (list.Length - 1))
            {
                strBuilder.Append(list[lastIndex].ToString());
            }
            return strBuilder.ToString();
        }
    }

    public static class TeltetiaMasterSlaveBundleAlgorithm
    {
        internal static BundleNumberAndMACAddressAllocation GenerateBundleNumberAndMACAddressAllocation()
        {
            // Regenerate the allocations and then regenerate bunlde ID and MAC address allocations
            HashSet<int> usableMACAddressesWithLSBMIPByteInIndex0 = new HashSet<int>();
            // Control multicast and all emergency addresses are registered before allocation so
            // that bundles are chosen around them.
            BundleAllocation.AddMACAddressToBucketList(usableMACAddressesWithLSBMIPByteInIndex0, KermitMACAddress.ControlMulticastMACAddress);

            // Regenerate emergency MAC addresses
            List<byte[]> emergencySubsystemMACAddressPool = new List<byte[]>();
            // Ten emergency subsystem addresses are generated; GetEmergencySubsystemMACAddress
            // cycles through this pool for higher subsystem IDs.
            for (byte emergencySubsystemIndex = 0; emergencySubsystemIndex < 10; emergencySubsystemIndex++)
            {
                byte[] emergencySubsystemMACAddress = KermitMACAddress.GenerateEmergencySubsystemMACAddress(emergencySubsystemIndex);
                emergencySubsystemMACAddressPool.Add(emergencySubsystemMACAddress);
                BundleAllocation.AddMACAddressToBucketList(usableMACAddressesWithLSBMIPByteInIndex0, emergencySubsystemMACAddress);
            }

            HashSet<UInt16> backgroundAudioMulticastBundles = new HashSet<ushort>();
            Dictionary<DeviceType, UInt16[]> multicastBundlesForDevices = new Dictionary<DeviceType, ushort[]>();
            BundleNumberAndMACAddressAllocation bundleNumberAndMACAddressAllocation = BundleAllocation.AllocateBundlesForTeltetiaWorldBasedOnSuppliedConstraints(usableMACAddressesWithLSBMIPByteInIndex0, true, backgroundAudioMulticastBundles, multicastBundlesForDevices);
            // The pool is attached after allocation because the allocation call does not receive
            // it.
            bundleNumberAndMACAddressAllocation.EmergencySubsystemMACAddressPool = emergencySubsystemMACAddressPool;
            return bundleNumberAndMACAddressAllocation;
        }
    }
}
