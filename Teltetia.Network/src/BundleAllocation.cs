using System;
using System.Collections.Generic;
using System.Linq;
using Teltetia.BinaryUtils;
using Teltetia.Devices;

namespace Teltetia.Network
{
    /// <summary>
    /// Allocate CobraNet bundles and associated MAC adresses
    /// </summary>
    public static class BundleAllocation
    {
        #region Private constants
        /// <summary>
        /// The first multicast bundle number used for multicast backgrounds in Teltetia systems
        /// </summary>
        private const ushort FirstCobranetMulticastBundleNumberUsedInTeltetia = 1;

        /// <summary>
        /// The last multicast bundle number used for multicast backgrounds in Teltetia systems.
        /// </summary>
        internal const ushort LastAvailableCobranetMulticastBundleNumberUsedInTeltetia = 60;

        /// <summary>
        /// The first multicast bundle number which AVOs or OEM paging stations wishing to run both backgrounds and 30 channels
        /// of Instant-On Paging can use
        /// </summary>
        private const ushort FirstCobranetMulticastBundleNumberAvailableForUseInOtherSystems = 61;

        /// <summary>
        /// The last multicast bundle number which AVOs or OEM paging stations wishing to run both backgrounds and 30 channels
        /// of Instant-On Paging can use
        /// </summary>
        private const ushort LastCobranetMulticastBundleNumberAvailableForUseInOtherSystems = 255;

        /// <summary>
        /// CobraNet multicast MAC address template. The last two bytes carry the bundle number.
        /// </summary>
        private static byte[] cobraNetMACAddress = { 0x01, 0x60, 0x2b, 0xfe, 0x00, 0x00 };

        /// <summary>
        /// Number of multicast bundles reserved for background usage
        /// </summary>
        private const int BundlesReservedForCobraNetBackgrounds = 30;

        /// <summary>
        /// Number of multicast bundles reserved for Instant On Paging
        /// </summary>
        internal const int BundlesReservedForInstantOnPaging = 30;

        /// <summary>
        /// Number of multicast bundles reserved for allocation to non-Teltetia devices for multicast stream
        /// reception or transmission
        /// </summary>
        public const int MulticastBundlesReservedForNonTeltetiaDevices = 50;

        /// <summary>
        /// Index constants give positions within a device instance's bundle array. They must match
        /// the block order the allocators produce: internal bundles first, then external.
        /// </summary>
        internal const int BundlesRequiredByAPagingStationForMulticast = 2;
        public const byte PagingStationLivePagingBundleIndex = 0;
        public const byte PagingStationStoreAndForwardPagingBundleIndex = 1;

        internal const int BundlesRequiredByAVI6ForMulticast = 1;
        internal const int BundlesRequiredByAVI6ForInternalMultiUnicast = 3;
        public const byte VI6MulticastBackgroundIndex = 0;

        internal const int BundlesRequiredByAVI8ForInstantOnPaging = 1;
        /// <summary>
        /// Listed under the external unicast receive count, so each VI8 instance gets four external
        /// numbers.
        /// </summary>
        public const byte BundlesRequiredByAVI8ForIncomingAudio = 4;

        public const int BundlesRequiredByTelcoDeviceForMulticast = 4;

        internal const int BundlesRequiredByAVO4ForExternalMultiUnicastTx = 1;
        public const byte VO4CobraNetOutputIndex = 0;
        internal const int BundlesRequiredByAVO4ForExternalMultiUnicastRx = 1;
        public const byte VO4LocalInputIndex = 1;

        internal const int BundlesRequiredByAVO4eForInternalMultiUnicast = 2;
        public const byte VO4eANCBundle1Index = 0;
        public const byte VO4eANCBundle2Index = 1;
        internal const int BundlesRequiredByAVO4eForExternalMultiUnicastTx = 1;
        public const byte VO4eCobraNetOutputIndex = 2;
        internal const int BundlesRequiredByAVO4eForExternalMultiUnicastRx = 1;
        public const byte VO4eLocalInputIndex = 3;

        internal const int BundlesRequiredByAnMS1ForMulticast = 16;
        public const byte MS1PagingBundle1Index = 0;

        internal const int BundlesRequiredByAVA2060ForInternalMultiUnicast = 1;
        public const byte VA2060ANCBundle1Index = 0;
        internal const int BundlesRequiredByAVA2060ForExternalUnicastRx = 1;
        public const byte VA2060LocalInputIndex = 1;

        internal const int BundlesRequiredByAVA4030ForInternalMultiUnicast = 2;
        public const byte VA4030ANCBundle1Index = 0;
        public const byte VA4030ANCBundle2Index = 1;
        internal const int BundlesRequiredByAVA4030ForExternalUnicastRx = 1;
        public const byte VA4030LocalInputIndex = 2;

        internal const int BundlesRequiredByAVA8600ForInternalMultiUnicast = 4;
        public const byte VA8600ANCBundle1Index = 0;
        public const byte VA8600ANCBundle2Index = 1;
        public const byte VA8600ANCBundle3Index = 2;
        public const byte VA8600ANCBundle4Index = 3;
        internal const int BundlesRequiredByAVA8600ForExternalUnicastRx = 1;
        public const byte VA8600LocalInputIndex = 4;

        internal const int BundlesRequiredByAVA8150CVForInternalMultiUnicast = 4;
        public const byte VA8150CVANCBundle1Index = 0;
        public const byte VA8150CVANCBundle2Index = 1;
        public const byte VA8150CVANCBundle3Index = 2;
        public const byte VA8150CVANCBundle4Index = 3;
        internal const int BundlesRequiredByAVA8150CVForExternalUnicastRx = 1;
        public const byte VA8150CVLocalInputIndex = 4;

        internal const int BundlesRequiredByAVA4300CVForInternalMultiUnicast = 2;
        public const byte VA4300CVANCBundle1Index = 0;
        public const byte VA4300CVANCBundle2Index = 1;
        internal const int BundlesRequiredByAVA4300CVForExternalUnicastRx = 1;
        public const byte VA4300CVLocalInputIndex = 2;

        /// <summary>
        /// First unicast bundle number used for internal multiunicast bundles in Teltetia systems
        /// </summary>
        private const ushort FirstCobranetUnicastBundleNumberUsedForInternalUse = 256;

        /// <summary>
        /// Last unicast bundle number used for internal multiunicast bundles in Teltetia systems
        /// </summary>
        /// <remarks>
        /// This must be less than FirstCobranetUnicastBundleNumberUsedForExternalUse to allow for dsp-based VI2s, and
        /// those requiring larger hardware revisions to be dispersed throughout the network.
        /// </remarks>
        private const ushort LastAvailableCobranetUnicastBundleNumberUsedForInternalUse = 39999;

        /// <summary>
        /// First unicast bundle number used for external multiunicast bundles in Teltetia systems.
        /// </summary>
        private const ushort FirstCobranetUnicastBundleNumberUsedForExternalUse = 40000;

        /// <summary>
        /// Last unicast bundle number used for external multiunicast bundles in Teltetia systems.
        /// </summary>
        private const ushort LastAvailableCobranetUnicastBundleNumberUsedForExternalUse = 59999;

        /// <summary>
        /// First unicast bundle number available for use by non-Teltetia devices.
        /// </summary>
        public const ushort FirstCobranetUnicastBundleNumberAvailableForUseInOtherSystems = 60000;

        /// <summary>
        /// Upper bound of the unicast bundle numbers available for use by non-Teltetia devices.
        /// </summary>
        public const ushort LastCobranetUnicastBundleNumberAvailableForUseInOtherSystems = 65279;
        #endregion Private Constants

        #region Public Events
        /// <summary>
        /// Notify clients that we have changed our allocation algorithms
        /// </summary>
        public static event EventHandler AllocationAlgorithmChanged;
        #endregion Public Events

        #region Public types
        /// <summary>
        /// Supported bundle number and MAC address allocation schemes
        /// </summary>
        public enum AllocationAlgorithms : int
        {
            /// <summary>
            /// Teltetia 1.6 legacy format
            /// </summary>
            LegacyTeltetia1p6 = 0,
            /// <summary>
            /// MasterSlave allocations
            /// </summary>
            MasterSlave = 1,
        }
        #endregion Public types

        #region Public properties
        /// <summary>
        /// Get the currently active allocation algorithm
        /// </summary>
        public static AllocationAlgorithms ActiveAlgorithm
        {
            get
            {
                return activeAlgorithm;
            }
        }
        #endregion Public properties

        #region Private Fields
        /// <summary>
        /// The active bundle number and MAC Address allocation scheme currently being used
        /// </summary>
        private static BundleNumberAndMACAddressAllocation bundleNumberAndMACAddressAllocation = Teltetia1p6BundleAlgorithm.GenerateBundleNumberAndMACAddressAllocation();

        /// <summary>
        /// Indicates whether to use MasterSlave allocations or Teltetia 1.6 legacy format.
        /// </summary>
        private static AllocationAlgorithms activeAlgorithm = AllocationAlgorithms.LegacyTeltetia1p6;
        #endregion Private fields

        #region Public Methods

        public static void ChangeAllocationAlgorithm(AllocationAlgorithms algorithmToChangeTo)
        {
            // Re-selecting the active algorithm does nothing and raises no event.
            if (activeAlgorithm != algorithmToChangeTo)
            {
                activeAlgorithm = algorithmToChangeTo;

                // The event fires only after the new allocation has been generated. That way
                // listeners that query bundle numbers already see the new scheme.
                switch (activeAlgorithm)
                {
                    case AllocationAlgorithms.LegacyTeltetia1p6:
                        bundleNumberAndMACAddressAllocation = Teltetia1p6BundleAlgorithm.GenerateBundleNumberAndMACAddressAllocation();
                        break;
                    case AllocationAlgorithms.MasterSlave:
                        bundleNumberAndMACAddressAllocation = TeltetiaMasterSlaveBundleAlgorithm.GenerateBundleNumberAndMACAddressAllocation();
                        break;
                }

                OnAllocationAlgorithmChanged();
            }
        }
        /// <summary>
        /// Raised with a null sender because the class is static.
        /// </summary>
        private static void OnAllocationAlgorithmChanged()
        {
            if (AllocationAlgorithmChanged != null)
                AllocationAlgorithmChanged(null, EventArgs.Empty);
        }


        /// <summary>
        /// Gets the assigned bundle number for a given Teltetia Device's instant-on paging to ensure consistency across
        /// device reboots and software upgrade.
        /// </summary>
        /// <param name="deviceType">Type of device requesting its instant-on paging bundle number</param>
        /// <param name="indexInPool">If the device consists of more than one instant-on paging bundle, this index
        /// may be increased. Index values are 0 to n - 1, where n is the minimum total set of concurrently usable
        /// instant-on pages for a device</param>
        /// <returns>The bundle number corresponding to the indicated instant on paging device index</returns>
        public static ushort GetAllocatedInstantOnPagingBundleNumberFromPool(DeviceType deviceType, int indexInPool)
        {
            return bundleNumberAndMACAddressAllocation.GetAllocatedInstantOnPagingBundleNumberFromPool(deviceType, indexInPool);
        }

        /// <summary>
        /// Gets the assigned bundle number for any Teltetia device, given its type, ID, and bundle index
        /// </summary>
        /// <param name="deviceType">The type of Teltetia device for which we are seeking a cobranet bundle number</param>
        /// <param name="deviceId">The device ID (used to distinguish two VA2060s from each other, for example)</param>
        /// <param name="bundleIndex">Indicates which bundle for a given device type we are interested in - typically 0. Some 
        /// devices require more than one bundle, so it may range from 0 to n - 1, where n is the 
        /// total bundles required by a given type of Teltetia device.</param>
        /// <returns>The bundle number for the requested device, given its device type, id and bundle index</returns>
        public static ushort GetAllocatedBundleNumber(DeviceType deviceType, byte deviceId, byte bundleIndex)
        {
            return bundleNumberAndMACAddressAllocation.GetAllocatedBundleNumber(deviceType, deviceId, bundleIndex);
        }

        /// <summary>
        /// Return the smallest cobranet bundle number reserved from background assignment
        /// </summary>
        /// <returns>the first background bundle number</returns>
        public static ushort GetFirstCobraNetBackgroundBundleNumber()
        {
            return bundleNumberAndMACAddressAllocation.GetFirstCobraNetBackgroundBundleNumber();
        }

        /// <summary>
        /// Return the next CobraNet Background bundle available, based on the supplied starting bundle
        /// </summary>
        /// <param name="bundleNumberToSearchFrom">A bundle number to start the search from.</param>
        /// <returns>The next available background bundle.</returns>
        public static ushort GetNextAvailableCobraNetBackgroundBundleNumber(ushort bundleNumberToSearchFrom)
        {
            return bundleNumberAndMACAddressAllocation.GetNextAvailableCobraNetBackgroundBundleNumber(bundleNumberToSearchFrom);
        }
        /// <summary>
        /// Returns the CobraNet multicast MAC address used by the paging subsystem with the supplied id.
        /// </summary>
        /// <param name="subsystemId">Which subsystem id we wish to find the multicast address for</param>
        /// <returns>A byte array representing a CobraNet MAC Address for the subsystem</returns>
        public static byte[] GetEmergencySubsystemMACAddress(byte subsystemId)
        {
            return bundleNumberAndMACAddressAllocation.GetEmergencySubsystemMACAddress(subsystemId);
        }

        /// <summary>
        /// Return the smallest cobranet multicast bundle number available for non-Teltetia devices
        /// </summary>
        /// <returns>the first multicast bundle number available for non-Teltetia devices</returns>
        public static ushort GetFirstMulticastBundleAvilableForNonTeltetiaDevices()
        {
            return bundleNumberAndMACAddressAllocation.GetFirstMulticastBundleAvailableForNonTeltetiaDevices();
        }

        /// <summary>
        /// Return the next CobraNet External bundle available, based on the supplied starting bundle
        /// </summary>
        /// <param name="bundleNumberToSearchFrom">where to start the search in available cobraNet bundles for allocation to non-Teltetia devices for multicast usage</param>
        /// <returns>the next available cobranet multicast bundle number for non-Teltetia devices</returns>
        public static ushort GetNextMulticastBundleAvilableForNonTeltetiaDevices(ushort bundleNumberToSearchFrom)
        {
            return bundleNumberAndMACAddressAllocation.GetNextMulticastBundleAvailableForNonTeltetiaDevices(bundleNumberToSearchFrom);
        }

        /// <summary>
        /// Return the list of cobraNet bundle numbers reserved for multi-unicast assignment to non-Teltetia devices
        /// </summary>
        /// <returns>the list of cobranet multi-unicast bundle numbers we can assign to external devices</returns>
        public static List<ushort> GetUnicastAndMultiUnicastBundlesAvailableForNonTeltetiaDevices()
        {
            return bundleNumberAndMACAddressAllocation.GetUnicastAndMultiUnicastBundlesAvailableForNonTeltetiaDevices();
        }
        #endregion Public methods

        #region Internal methods

        /// <summary>
        /// Expects an entry for VI8 in the table that is passed in. The non-Teltetia entry uses blocks
        /// of 50, so its whole pool of 50 is a single block.
        /// </summary>
        internal static Dictionary<DeviceType, MulticastBundlePoolRequirementsForForDevice> GenerateMulticastBundleRequirementsForATeltetiaWorld(Dictionary<DeviceType, BundleRequirements> devicesRequiringBundles)
        {
            return new Dictionary<DeviceType, MulticastBundlePoolRequirementsForForDevice>()
                {
                    {DeviceType.VI8, new MulticastBundlePoolRequirementsForForDevice(devicesRequiringBundles[DeviceType.VI8],BundlesReservedForInstantOnPaging)},
                    {DeviceType.NONE, new MulticastBundlePoolRequirementsForForDevice(new BundleRequirements(MulticastBundlesReservedForNonTeltetiaDevices,0,0,0,0,1,false),MulticastBundlesReservedForNonTeltetiaDevices)}
                };
        }

        internal static Dictionary<DeviceType, BundleRequirements> GenerateMultiUnicastBundleRequirementsForATeltetiaWorld()
        {
            return new Dictionary<DeviceType, BundleRequirements>()
                {
                    {DeviceType.MS1, new BundleRequirements(0, BundlesRequiredByAnMS1ForMulticast, 0, 0, 0, 255, true)},
                    {DeviceType.VI6, new BundleRequirements(0, BundlesRequiredByAVI6ForMulticast,BundlesRequiredByAVI6ForInternalMultiUnicast,0,0,255,false)},
                    {DeviceType.DS4, new BundleRequirements(0,BundlesRequiredByAPagingStationForMulticast,0,0,0,255,false)},
                    {DeviceType.WS4, new BundleRequirements(0,BundlesRequiredByAPagingStationForMulticast,0,0,0,255,false)},
                    {DeviceType.DS10, new BundleRequirements(0,BundlesRequiredByAPagingStationForMulticast,0,0,0,255,false)},
                    {DeviceType.WS10, new BundleRequirements(0,BundlesRequiredByAPagingStationForMulticast,0,0,0,255,false)},
                    {DeviceType.VA8600, new BundleRequirements(0,0,BundlesRequiredByAVA8600ForInternalMultiUnicast,0,BundlesRequiredByAVA8600ForExternalUnicastRx,255,false)},
                    {DeviceType.VA8150CV, new BundleRequirements(0,0,BundlesRequiredByAVA8150CVForInternalMultiUnicast,0,BundlesRequiredByAVA8150CVForExternalUnicastRx,255,false)},
                    {DeviceType.VA4300CV, new BundleRequirements(0,0,BundlesRequiredByAVA4300CVForInternalMultiUnicast,0,BundlesRequiredByAVA4300CVForExternalUnicastRx,255,false)},
                    {DeviceType.VA4030, new BundleRequirements(0,0,BundlesRequiredByAVA4030ForInternalMultiUnicast,0,BundlesRequiredByAVA4030ForExternalUnicastRx,255,false)},
                    {DeviceType.VA2060, new BundleRequirements(0,0,BundlesRequiredByAVA2060ForInternalMultiUnicast,0,BundlesRequiredByAVA2060ForExternalUnicastRx,255,false)},
                    {DeviceType.VO4, new BundleRequirements(0,0,0,BundlesRequiredByAVO4ForExternalMultiUnicastTx,BundlesRequiredByAVO4ForExternalMultiUnicastRx,255,false)},
                    {DeviceType.VO4e, new BundleRequirements(0,0,BundlesRequiredByAVO4eForInternalMultiUnicast,BundlesRequiredByAVO4eForExternalMultiUnicastTx,BundlesRequiredByAVO4eForExternalMultiUnicastRx,255,false)},
                    {DeviceType.VI8, new BundleRequirements(BundlesRequiredByAVI8ForInstantOnPaging,0,0,0,BundlesRequiredByAVI8ForIncomingAudio,255,false)},
                    {DeviceType.POTS1, new BundleRequirements(0,BundlesRequiredByTelcoDeviceForMulticast,0,0,0,255,false)},
                    {DeviceType.VoIP1, new BundleRequirements(0,BundlesRequiredByTelcoDeviceForMulticast,0,0,0,255,false)}
                };
        }

        /// <summary>
        /// Generate the device type to bundle allocation associations, subject to the constraint that all generated bundle numbers miss
        /// the supplied teltetiaBuckets Set.
        /// </summary>
        /// <param name="teltetiaBuckets">List of all CobraNet MAC Address hops consumed by CobraNet streams previously allocated to Teltetia devices in the software.</param>
        /// <param name="allBundlesMustMissTeltetiaBuckets">Flag indicating that no generated bundle number should be reserved from the teltetiaBuckets</param>
        /// <param name="bundlesReservedForBackwardsCompatibility">List of bundles which are reserved so as not to overwrite any static bundle assignments previously performed on devices.</param>
        /// <param name="backwardsCompatibleBundleAssignments">Explicit bundle assignments per device type kept for backwards compatibility</param>
        /// <returns>the complete bundle number allocation</returns>
        internal static BundleNumberAndMACAddressAllocation AllocateBundlesForTeltetiaWorldBasedOnSuppliedConstraints(HashSet<int> teltetiaBuckets, bool allBundlesMustMissTeltetiaBuckets,
                HashSet<ushort> bundlesReservedForBackwardsCompatibility, Dictionary<DeviceType, ushort[]> backwardsCompatibleBundleAssignments)
        {
            // This data structure contains the full assignment of bundle numbers to devices and services. We initialize this list and add the various portions of the
            // assignments into this structure as we go.  It will be used to represent all bundle assignments for an *autodetected* Teltetia system, and will be returned.
            BundleNumberAndMACAddressAllocation allocatedBundleNumbers = new BundleNumberAndMACAddressAllocation();
            Dictionary<DeviceType, BundleRequirements> multiUnicastBundleRequirements = GenerateMultiUnicastBundleRequirementsForATeltetiaWorld();
            Dictionary<DeviceType, MulticastBundlePoolRequirementsForForDevice> multicastPoolRequirements = GenerateMulticastBundleRequirementsForATeltetiaWorld(multiUnicastBundleRequirements);

            // Generate the list of useable CobraNet Multicast Address bundle numbers for internal and external usage.
            allocatedBundleNumbers.UsableMulticastBundleNumbers = GenerateListOfAvailableMulticastBundleNumbers(teltetiaBuckets);

            // Every usable number must cover the 30 background slots plus the pools for all device
            // types. Without enough, the pool allocator would wrap around and throw partway
            // through.
            if (allocatedBundleNumbers.UsableMulticastBundleNumbers.Length < (BundlesReservedForCobraNetBackgrounds + ComputeTotalMulticastBundlesRequired(multicastPoolRequirements)))
            {
                throw new NotSupportedException("Not enough multicast bundles exist!");
            }
            // Multicast pools are handed out first and come from the bucket-filtered list. The
            // multi-unicast ranges that follow use their own numeric ranges, so the steps do not
            // compete for numbers.
            allocatedBundleNumbers.MulticastBundleNumberPools = AllocateMulticastBundleNumbersForInternalUse(allocatedBundleNumbers.UsableMulticastBundleNumbers, multicastPoolRequirements);

            allocatedBundleNumbers.MultiUnicastBundleNumbersAssignments = AllocateMultiUnicastBundleNumbersForInternalUse(teltetiaBuckets, allBundlesMustMissTeltetiaBuckets, multiUnicastBundleRequirements, bundlesReservedForBackwardsCompatibility);

            // Extends the internal assignments in place, appending each device instance's external
            // bundles after its internal ones. For that reason it must run after the internal
            // allocation.
            AllocateMultiUnicastBundleNumbersForExternalUse(allocatedBundleNumbers.MultiUnicastBundleNumbersAssignments, multiUnicastBundleRequirements, bundlesReservedForBackwardsCompatibility, backwardsCompatibleBundleAssignments);

            // Filtering of the non-Teltetia unicast pool is applied only when every bundle has to
            // miss the Teltetia buckets. Otherwise an empty set is passed and the whole range 60000
            // to 65278 is offered.
            HashSet<int> teltetiaBucketsToPassInAndUpdateOthersBundlesAssignedByDeviceType = new HashSet<int>();
            if (allBundlesMustMissTeltetiaBuckets)
            {
                teltetiaBucketsToPassInAndUpdateOthersBundlesAssignedByDeviceType = teltetiaBuckets;
            }
            List<ushort[]> multiUnicastBundles = new List<ushort[]>();
            multiUnicastBundles.Add(GenerateListOfUnicastAndMultiUnicastBundlesForUseByNonTeltetiaDevices(teltetiaBucketsToPassInAndUpdateOthersBundlesAssignedByDeviceType));
            // Always overwrites any entry for this type with a single array that holds the whole
            // non-Teltetia pool.
            allocatedBundleNumbers.MultiUnicastBundleNumbersAssignments[DeviceType.NONE] = multiUnicastBundles;
            return allocatedBundleNumbers;
        }

        /// <summary>
        /// Given the pools of multicast bundle numbers requried by device type from an instance of the Teltetia object model, compute the total
        /// number of multicast bundles required for that system.
        /// </summary>
        /// <param name="bundleRequirementsByDeviceType">The bundle requirments by device type in the list</param>
        /// <returns>the total number of multicast bundles required by the system</returns>
        private static int ComputeTotalMulticastBundlesRequired(Dictionary<DeviceType, MulticastBundlePoolRequirementsForForDevice> bundleRequirementsByDeviceType)
        {
            int total = 0;
            foreach (DeviceType deviceType in bundleRequirementsByDeviceType.Keys)
            {
                total += bundleRequirementsByDeviceType[deviceType].PoolSize;
            }
            return total;
        }

        /// <summary>
        /// Given a list of available multicast bundles, and the current bundle number, return the next available bundle number
        /// </summary>
        /// <param name="availableMulticastBundleNumbers">List of bundle numbers available for allocation</param>
        /// <param name="bundleNumber">The current bundle number</param>
        /// <returns>The next available bundle number</returns>
        internal static ushort GetNextAvailableMulticastBundleNumber(ushort[] availableMulticastBundleNumbers, ushort bundleNumber)
        {
            for (int i = 0; i < availableMulticastBundleNumbers.Length; i++)
            {
                if (availableMulticastBundleNumbers[i] == bundleNumber)
                {
                    if (i < (availableMulticastBundleNumbers.Length - 1)) // Ensure we don't overshoot
                        return availableMulticastBundleNumbers[i + 1];
                    else // Wrap back to beginning
                        break;
                }
            }
            // Reached when the search value is the last element or is not in the array at all, so
            // both cases return the first usable number. An empty array throws
            // IndexOutOfRangeException here.
            return availableMulticastBundleNumbers[0];
        }

        internal static Dictionary<DeviceType, ushort[]> AllocateMulticastBundleNumbersForInternalUse(ushort[] availableMulticastBundleNumbers, Dictionary<DeviceType, MulticastBundlePoolRequirementsForForDevice> multicastBundleRequirements)
        {
            Dictionary<DeviceType, ushort[]> internalMulticastBundleUsages = new Dictionary<DeviceType, ushort[]>();

            // The backgrounds are reserved in the first 30 usable bundles.
            ushort nextBundleNumber = availableMulticastBundleNumbers[BundlesReservedForCobraNetBackgrounds]; // Start allocation right after the BundlesReservedForCobraNetBackgrounds
            List<ushort> allocations = new List<ushort>();

            // Backgrounds are in low-numbered bundles in our bundle number assignment algorithm so that multiple
            // Teltetia systems installed in the same location can never collide if they attempt to use bundle numbers in this 
            // range. If they attempt to use them, the first VOS to get one will win nad the next will not.  This ensures that
            // in these instances, two VOSes will not attempt to provide backgrounds on the same bundles, which would create
            // catastrophic network issues and cause a deterministic DoS of the multicast address in question.
            List<ushort> content = new List<ushort>();
            int deviceTypeIndex = 0;
            List<DeviceType> deviceTypes = new List<DeviceType>(multicastBundleRequirements.Keys);
            DeviceType deviceType = deviceTypes[deviceTypeIndex];

            // The step function returns the first usable number after the last one, and the check
            // at the top of the body turns that wrap into an exception. So the loop ends only
            // through the break when every device type has its pool, or through a throw.
            for (ushort bundleNumber = nextBundleNumber; bundleNumber <= availableMulticastBundleNumbers[availableMulticastBundleNumbers.Length - 1]; bundleNumber = GetNextAvailableMulticastBundleNumber(availableMulticastBundleNumbers, bundleNumber))
            {
                // Wrapping back to the first usable bundle means we ran out of bundle numbers.
                if (bundleNumber == availableMulticastBundleNumbers[0])
                {
                    throw new IndexOutOfRangeException("Maximum CobraNet bundles exceeeded!");
                }

                // Make sure the bundle number is consecutive to its neighbor where required
                if (!multicastBundleRequirements[deviceType].BundleRequirements.BundleNumbersMustBeConsecutive || multicastBundleRequirements[deviceType].BundleRequirements.NumberOfMulticastBundles == 1 || content.Count == 0 || content[content.Count - 1] == (bundleNumber - 1))
                {
                    content.Add(bundleNumber);

                    // A block is complete once it holds NumberOfMulticastBundles numbers. Blocks
                    // are added to the pool until the pool reaches PoolSize. That only works if
                    // PoolSize is a whole multiple of the block size, because otherwise the
                    // equality test is stepped over.
                    if (content.Count == multicastBundleRequirements[deviceType].BundleRequirements.NumberOfMulticastBundles)
                    {
                        // Add the current number of found bundles to the list of allocations
                        allocations.AddRange(content);

                        // Device types are filled in dictionary key order, so the order of the
                        // requirement dictionary decides which type gets the lower bundle numbers.
                        if (allocations.Count == multicastBundleRequirements[deviceType].PoolSize)
                        {
                            // Allocate the list to the device type in question
                            internalMulticastBundleUsages.Add(deviceType, allocations.ToArray());
                            deviceTypeIndex++;
                            if (deviceTypeIndex >= deviceTypes.Count)
                            {
                                // We're all done allocating bundles.
                                break;
                            }
                            allocations.Clear();
                            deviceType = deviceTypes[deviceTypeIndex];
                        }
                        content.Clear();
                    }
                }
                else
                {
                    // Reached only when the number breaks a required consecutive run. Clearing the
                    // block here drops the current number too, so a new run starts with the next
                    // number that is accepted.
                    if (content[content.Count - 1] != (bundleNumber - 1))
                    {
                        // A bundle number in the middle was not found - start the search over.
                        content.Clear();
                    }
                }
                // The loop condition already keeps bundleNumber at or below the last usable
                // number, so this check is only a second guard on the upper bound.
                if (bundleNumber > availableMulticastBundleNumbers[availableMulticastBundleNumbers.Length - 1])
                {
                    throw new IndexOutOfRangeException("Maximum CobraNet bundles exceeeded!");
                }
            }
            return internalMulticastBundleUsages;
        }

        /// <summary>
        /// Call this method to generate a list of available multicast bundle numbers (accounting for bucket collisions) to return for the allocator.
        /// </summary>
        /// <param name="teltetiaBuckets">List of all CobraNet MAC Address hops consumed by CobraNet streams previously allocated to Teltetia devices in the software.</param>
        /// <returns>a list of all CobraNet bundle numbers which are legal to use in a Teltetia CobraNet system</returns>
        internal static ushort[] GenerateListOfAvailableMulticastBundleNumbers(HashSet<int> teltetiaBuckets)
        {
            List<ushort> teltetia_available = new List<ushort>();
            // All bundle numbers must be less than 256 because only 1 octet is allocated for public multicast address assignment.
            for (ushort bundle_number = 1; bundle_number <= LastCobranetMulticastBundleNumberAvailableForUseInOtherSystems; bundle_number++)
            {
                int bucket = ComputeDM9000MulticastMacBucketForBundle(bundle_number);
                // If HashSet contains bucket, ignore it.  Otherwise, it is a valid bundle number, so add it to the list.
                if (!teltetiaBuckets.Contains(bucket))
                {
                    teltetia_available.Add(bundle_number);
                }
            }

            return teltetia_available.ToArray();
        }

        /// <summary>
        ///  Call this method to generate a list of all available ports not colliding with reserved DM9000 buckets, to
        /// serve as a pool for assignment to devices for multi-unicast cobranet streams.
        /// </summary>
        /// <param name="teltetiaBuckets">List of all CobraNet MAC Address hops consumed by CobraNet streams previously allocated to Teltetia devices in the software.</param>
        /// <returns>a list of all CobraNet bundle numbers which are legal to use in a Teltetia CobraNet system</returns>
        internal static ushort[] GenerateListOfUnicastAndMultiUnicastBundlesForUseByNonTeltetiaDevices(HashSet<int> teltetiaBuckets)
        {
            List<ushort> teltetia_available = new List<ushort>();
            // The upper bound is exclusive, so 65279 itself is never offered. The bound also keeps
            // the ushort counter from wrapping at 65535.
            for (ushort bundle_number = FirstCobranetUnicastBundleNumberAvailableForUseInOtherSystems; bundle_number < LastCobranetUnicastBundleNumberAvailableForUseInOtherSystems; bundle_number++)
            {
                int bucket = ComputeDM9000MulticastMacBucketForBundle(bundle_number);
                // If HashSet contains bucket, ignore it.  Otherwise, it is a valid bundle number, so add it to the list.
                if (!teltetiaBuckets.Contains(bucket))
                {
                    teltetia_available.Add(bundle_number);
                }
            }
            return teltetia_available.ToArray();
        }

        /// <summary>
        /// Allocates multi-cast bundle numbers to devices supporting multi-cast bundle numbers only from the range [FirstCobranetUnicastBundleNumberUsedForInternalUse,LastAvailableCobranetUnicastBundleNumberUsedForInternalUse]
        /// </summary>
        /// <param name="teltetiaBuckets">Pool of all MAC Address hops already consumed by possibly eligible bundle numbers in the Teltetia world</param>
        /// <param name="allBundlesMustMissTeltetiaBuckets">Flag indicating that no generated bundle number should be reserved from the teltetiaBuckets</param>
        /// <param name="devicesRequiringABundleNumber">Table of device types and bundle numbers per device requirement for a Teltetia world of allocated device assets</param>
        /// <param name="bundlesReservedForBackwardsCompatibility">HashSet of bundles which cannot be assigned ot internal bundles</param>
        /// <returns>Dictionary of device type to allocated multicast bundle assignments for each instance of the type.</returns>
        internal static Dictionary<DeviceType, List<ushort[]>> AllocateMultiUnicastBundleNumbersForInternalUse(HashSet<int> teltetiaBuckets, bool allBundlesMustMissTeltetiaBuckets, Dictionary<DeviceType, BundleRequirements> devicesRequiringABundleNumber, HashSet<ushort> bundlesReservedForBackwardsCompatibility)
        {
            // This data structure contains the full assignment of bundle numbers to devices and services. We initialize this list and add the various portions of the
            // assignments into this structure as we go.  It will be returned to the caller later to have the multiUnicast for external use added to this data structure.
            Dictionary<DeviceType, List<ushort[]>> autodetectedMulticastBundles = new Dictionary<DeviceType, List<ushort[]>>();

            List<DeviceType> devicesRequiringInternalMulticastBundleAllocations = new List<DeviceType>();
            foreach (DeviceType requiringDeviceType in devicesRequiringABundleNumber.Keys)
            {
                if ((devicesRequiringABundleNumber[requiringDeviceType].NumberOfMultiUnicastBundlesForInternalMultiCastUse +
                    devicesRequiringABundleNumber[requiringDeviceType].NumberOfMultiUnicastBundlesForInternalMultiUnicastUse) > 0)
                {
                    devicesRequiringInternalMulticastBundleAllocations.Add(requiringDeviceType);
                }
            }

            // Multi-unicast bundle numbers are in mid-numbered bundle IDs, allocated from the range discussed in the const declarations above.

            // NOTE NOTE NOTE!
            // For backwards compatibility with hardware we CANNOT allow the VI2 to get a bundle number lower than
            // 255 !!!!

            List<ushort[]> usages = new List<ushort[]>();
            List<ushort> content = new List<ushort>();
            int deviceTypeIndex = 0;
            // Assumes at least one device type needs internal bundles. An empty list throws on
            // this index.
            DeviceType deviceType = devicesRequiringInternalMulticastBundleAllocations[deviceTypeIndex];
            bool acceptBundle = false;
            for (ushort bundleNumber = FirstCobranetUnicastBundleNumberUsedForInternalUse; bundleNumber <= LastAvailableCobranetUnicastBundleNumberUsedForInternalUse; bundleNumber++)
            {
                // Skip bundles reserved for backwards compatibility
                if (!bundlesReservedForBackwardsCompatibility.Contains(bundleNumber))
                {
                    acceptBundle = false;

                    // The first NumberOfMultiUnicastBundlesForInternalMultiCastUse slots of each
                    // block carry multicast traffic, so they must miss the Teltetia buckets. The
                    // remaining slots are bucket-checked only when allBundlesMustMissTeltetiaBuckets
                    // is set.
                    if (content.Count < (devicesRequiringABundleNumber[deviceType].NumberOfMultiUnicastBundlesForInternalMultiCastUse) || allBundlesMustMissTeltetiaBuckets)
                    {
                        int bucket = ComputeDM9000MulticastMacBucketForBundle(bundleNumber);
                        if (!teltetiaBuckets.Contains(bucket))
                        {
                            acceptBundle = true;
                        }
                    }
                    else
                    {
                        // Unicast and external multi-unicast streams may collide
                        acceptBundle = true;
                    }

                    // If the bundle is eligble and not already reserved
                    if (acceptBundle)
                    {
                        // Uses the same consecutive-run rule as the multicast pool allocator. Note
                        // that the one-per-block test reads NumberOfMulticastBundles, not the
                        // internal block size.
                        if (!devicesRequiringABundleNumber[deviceType].BundleNumbersMustBeConsecutive || devicesRequiringABundleNumber[deviceType].NumberOfMulticastBundles == 1 || content.Count == 0 || content[content.Count - 1] == (bundleNumber - 1))
                        {
                            content.Add(bundleNumber);

                            // The block size is the multicast-use count plus the multi-unicast-use
                            // count. For example, a VI6 requires 1 plus 3, which makes a block of
                            // 4 numbers.
                            if (content.Count == (devicesRequiringABundleNumber[deviceType].NumberOfMultiUnicastBundlesForInternalMultiCastUse + devicesRequiringABundleNumber[deviceType].NumberOfMultiUnicastBundlesForInternalMultiUnicastUse))
                            {
                                usages.Add(content.ToArray());
                                // Once NumberOfDevicesRequiringABundle blocks are collected, the
                                // type is done and the next type in key order begins. A type
                                // requiring 255 devices takes 255 blocks.
                                if (usages.Count == devicesRequiringABundleNumber[deviceType].NumberOfDevicesRequiringABundle)
                                {
                                    autodetectedMulticastBundles.Add(deviceType, usages);
                                    deviceTypeIndex++;
                                    if (deviceTypeIndex >= devicesRequiringInternalMulticastBundleAllocations.Count)
                                    {
                                        break;
                                    }
                                    usages = new List<ushort[]>();
                                    deviceType = devicesRequiringInternalMulticastBundleAllocations[deviceTypeIndex];
                                }
                                content.Clear();
                            }
                        }
                        else
                        {
                            if (content[content.Count - 1] != (bundleNumber - 1))
                            {
                                // A bundle number in the middle was not found - start the search over.
                                content.Clear();
                            }
                        }
                    }
                    // Reaching the last number in the internal range means it is exhausted, even
                    // if that last number had just completed the final block. The break above
                    // exits first in the normal case.
                    if (bundleNumber == LastAvailableCobranetUnicastBundleNumberUsedForInternalUse)
                    {
                        throw new IndexOutOfRangeException("Maximum CobraNet bundles exceeeded!");
                    }
                }
            }
            return autodetectedMulticastBundles;
        }

        /// <summary>
        /// Allocages multi-unicast bundle numbers to devices supporting multi-unicast bundle numbers only from the range [FirstCobranetUnicastBundleNumberUsedForExternalUse,LastAvailableCobranetUnicastBundleNumberUsedForExternalUse]
        /// </summary>
        /// <param name="multiUnicastBundleNumbersAssignments">Dictionary of device type to allocated multicast bundles</param>
        /// <param name="devicesRequiringABundleNumber">Table of device types and bundle numbers per device requirement for a Teltetia world of allocated device assets</param>
        /// <param name="bundlesReservedForBackwardsCompatibility">HashSet of bundles which can't be allocated for external usage</param>
        /// <param name="backwardsCompatibleBundleAssignments">Explicit bundle assignments per device type kept for backwards compatibility</param>
        internal static void AllocateMultiUnicastBundleNumbersForExternalUse(Dictionary<DeviceType, List<ushort[]>> multiUnicastBundleNumbersAssignments,
            Dictionary<DeviceType, BundleRequirements> devicesRequiringABundleNumber, HashSet<ushort> bundlesReservedForBackwardsCompatibility,
            Dictionary<DeviceType, ushort[]> backwardsCompatibleBundleAssignments)
        {
            List<DeviceType> devicesRequiringExternalMulticastBundleAllocations = new List<DeviceType>();
            foreach (DeviceType requiringDeviceType in devicesRequiringABundleNumber.Keys)
            {
                if (devicesRequiringABundleNumber[requiringDeviceType].NumberOfMultiUnicastBundlesForExternalMultiUnicastUse > 0)
                {
                    // A type with exactly one external bundle and a fixed backwards-compatible
                    // list takes its per-instance number directly from that list, with no search.
                    // The list must hold at least NumberOfDevicesRequiringABundle entries.
                    if (backwardsCompatibleBundleAssignments.ContainsKey(requiringDeviceType) && devicesRequiringABundleNumber[requiringDeviceType].NumberOfMultiUnicastBundlesForExternalMultiUnicastUse == 1)
                    {
                        if (multiUnicastBundleNumbersAssignments.ContainsKey(requiringDeviceType))
                        {
                            for (int i = 0; i < devicesRequiringABundleNumber[requiringDeviceType].NumberOfDevicesRequiringABundle; i++)
                            {
                                // Appends the fixed number after the instance's internal bundles,
                                // so index positions in the array follow the order internal, then
                                // external.
                                List<ushort> useableBundlesForDeviceTypeInstance = new List<ushort>(multiUnicastBundleNumbersAssignments[requiringDeviceType][i]);
                                useableBundlesForDeviceTypeInstance.Add(backwardsCompatibleBundleAssignments[requiringDeviceType][i]);
                                multiUnicastBundleNumbersAssignments[requiringDeviceType][i] = useableBundlesForDeviceTypeInstance.ToArray();
                            }
                        }
                        else
                        {
                            multiUnicastBundleNumbersAssignments[requiringDeviceType] = new List<ushort[]>();

                            for (int i = 0; i < devicesRequiringABundleNumber[requiringDeviceType].NumberOfDevicesRequiringABundle; i++)
                            {
                                multiUnicastBundleNumbersAssignments[requiringDeviceType].Add(new ushort[] { backwardsCompatibleBundleAssignments[requiringDeviceType][i] });
                            }
                        }
                    }
                    else
                    {
                        devicesRequiringExternalMulticastBundleAllocations.Add(requiringDeviceType);
                        if (!multiUnicastBundleNumbersAssignments.ContainsKey(requiringDeviceType))
                            multiUnicastBundleNumbersAssignments[requiringDeviceType] = new List<ushort[]>();
                    }
                }
            }

            // We allocate external mulitcast for impacted devices now.
            List<ushort> externalMulticastUsage = new List<ushort>();
            int deviceTypeIndex = 0;
            int deviceInstanceIndex = 0;
            // Assumes at least one device type remains that needs searched external bundles. An
            // empty list throws here.
            DeviceType deviceType = devicesRequiringExternalMulticastBundleAllocations[deviceTypeIndex];
            // A type with more than one external bundle that also has fixed assignments gets its
            // fixed number as the first element of each block, and the searched numbers fill the
            // rest of the block.
            if (backwardsCompatibleBundleAssignments.ContainsKey(deviceType))
            {
                externalMulticastUsage.Add(backwardsCompatibleBundleAssignments[deviceType][deviceInstanceIndex]);
            }

            for (ushort bundleNumber = FirstCobranetUnicastBundleNumberUsedForExternalUse; bundleNumber <= LastAvailableCobranetUnicastBundleNumberUsedForExternalUse; bundleNumber++)
            {
                if (!bundlesReservedForBackwardsCompatibility.Contains(bundleNumber))
                {
                    if (!devicesRequiringABundleNumber[deviceType].BundleNumbersMustBeConsecutive || devicesRequiringABundleNumber[deviceType].NumberOfMulticastBundles == 1 || externalMulticastUsage.Count == 0 || externalMulticastUsage[externalMulticastUsage.Count - 1] == (bundleNumber - 1))
                    {
                        externalMulticastUsage.Add(bundleNumber);
                        if (externalMulticastUsage.Count == devicesRequiringABundleNumber[deviceType].NumberOfMultiUnicastBundlesForExternalMultiUnicastUse)
                        {
                            // Instances that already hold internal bundles get the external
                            // numbers appended. Instances beyond those are added as new arrays.
                            if (multiUnicastBundleNumbersAssignments[deviceType].Count > deviceInstanceIndex)
                            {
                                List<ushort> tmpExternalMulticastBundles = new List<ushort>(multiUnicastBundleNumbersAssignments[deviceType][deviceInstanceIndex]);
                                tmpExternalMulticastBundles.AddRange(externalMulticastUsage);
                                multiUnicastBundleNumbersAssignments[deviceType][deviceInstanceIndex] = tmpExternalMulticastBundles.ToArray();
                            }
                            else
                            {
                                multiUnicastBundleNumbersAssignments[deviceType].Add(externalMulticastUsage.ToArray());
                            }
                            deviceInstanceIndex++;
                            if (deviceInstanceIndex == devicesRequiringABundleNumber[deviceType].NumberOfDevicesRequiringABundle)
                            {
                                deviceTypeIndex++;
                                deviceInstanceIndex = 0;
                                if (deviceTypeIndex >= devicesRequiringExternalMulticastBundleAllocations.Count)
                                {
                                    break;
                                }
                                deviceType = devicesRequiringExternalMulticastBundleAllocations[deviceTypeIndex];
                            }
                            externalMulticastUsage.Clear();
                            // Reseeds the next block with the fixed number for the now-current
                            // type and instance, keeping the layout chosen at line 694.
                            if (backwardsCompatibleBundleAssignments.ContainsKey(deviceType))
                            {
                                externalMulticastUsage.Add(backwardsCompatibleBundleAssignments[deviceType][deviceInstanceIndex]);
                            }
                        }
                    }
                    else if (externalMulticastUsage[externalMulticastUsage.Count - 1] != (bundleNumber - 1))
                    {
                        // A bundle number in the middle was not found - start the search over.
                        externalMulticastUsage.Clear();
                    }
                    // Running to the last number of the external range without filling every
                    // request throws, using the same exhaustion rule as the internal allocator.
                    if (bundleNumber == LastAvailableCobranetUnicastBundleNumberUsedForExternalUse)
                    {
                        throw new IndexOutOfRangeException("Maximum CobraNet bundles exceeeded!");
                    }
                }
            }
        }

        /// <summary>
        /// Compute the DM9000 multicast mac bucket hahs associated with the CobraNet multicast MAC address of a bundle.
        /// </summary>
        /// <param name="bundleNumber">The bundle number for whivh we are interested in computing the DM9000 multicast mac bucket hash</param>
        /// <returns>The DM9000 multicast mac hash bucket code for the bundle's MAC address</returns>
        public static int ComputeDM9000MulticastMacBucketForBundle(ushort bundleNumber)
        {
            // Writes the bundle number big-endian into the last two bytes of the shared static
            // template. Example: bundle 300 gives bytes 0x01 and 0x2C. The template is mutated in
            // place, so two calls running at the same time can overwrite each other's bytes before
            // the CRC is taken.
            cobraNetMACAddress[4] = Convert.ToByte(bundleNumber >> 8);
            cobraNetMACAddress[5] = Convert.ToByte(bundleNumber & 0x00ff);
            return ComputeDM9000MulticastMACBucketForMACAddress(cobraNetMACAddress);
        }

        /// <summary>
        /// Compute the DM9000 multicast mac bucket hahs associated with any CobraNet multicast MAC address.
        /// </summary>
        /// <param name="macAddress">The MAC address for whivh we are interested in computing the DM9000 multicast mac bucket hash</param>
        /// <returns>The DM9000 multicast mac hash bucket code for the supplied MAC address</returns>
        internal static int ComputeDM9000MulticastMACBucketForMACAddress(byte[] macAddress)
        {
            // The bucket is the low six bits of the CRC-32 of the full six-byte MAC address, so it
            // always falls in 0 to 63. Two bundles whose addresses share a bucket are
            // indistinguishable to a 64-entry hash filter.
            return Convert.ToInt32(CRC32.ComputeCRC(macAddress, macAddress.Length, false) & 0x3f);
        }

        /// <summary>
        /// Add the DM9000 multicast mac hash bucket code for the supplied MAC address to the supplied collection if they are not already present.
        /// </summary>
        /// <param name="bucketList">The list of DM9000 multicast mac hash bucket codes we are updating</param>
        /// <param name="macAddress">The MAC address of the CobraNet bundle</param>
        internal static void AddMACAddressToBucketList(HashSet<int> bucketList, byte[] macAddress)
        {
            int bucket = ComputeDM9000MulticastMACBucketForMACAddress(macAddress);
            if (!bucketList.Contains(bucket))
            {
                bucketList.Add(bucket);
            }
        }

        /// <summary>
        /// Verifies that the supplied bundle assignments do not conflict with each other
        /// </summary>
        /// <param name="teltetiaBuckets">DM9000 multicast mac hash buckets which the checked bundles must miss</param>
        /// <param name="multicastBundleNumberPools">Multicast bundle pools by device type</param>
        /// <param name="multiUnicastBundleNumbersAssignments">Multi-unicast bundle assignments by device type</param>
        /// <param name="devicesRequiringBundles">Bundle requirements by device type</param>
        /// <returns>true if the assignments are valid</returns>
        internal static bool VerifyBundleAssignments(HashSet<int> teltetiaBuckets, Dictionary<DeviceType, ushort[]> multicastBundleNumberPools, Dictionary<DeviceType, List<ushort[]>> multiUnicastBundleNumbersAssignments, Dictionary<DeviceType, BundleRequirements> devicesRequiringBundles)
        {
            HashSet<ushort> ph = new HashSet<ushort>();
            // Every number from 1 to 60 must miss the buckets whether or not it has been
            // allocated, because backgrounds and legacy use may claim any of them.
            for (ushort i = 1; i <= LastAvailableCobranetMulticastBundleNumberUsedInTeltetia; i++)
            {
                if (teltetiaBuckets.Contains(ComputeDM9000MulticastMacBucketForBundle(i)))
                {
                    return false;
                }
            }

            foreach (DeviceType deviceType in multicastBundleNumberPools.Keys)
            {
                foreach (ushort bundleNumber in multicastBundleNumberPools[deviceType])
                {
                    if (teltetiaBuckets.Contains(ComputeDM9000MulticastMacBucketForBundle(bundleNumber)))
                    {
                        return false;
                    }
                    // A number used twice in any pool fails the check. The set is shared with the
                    // multi-unicast pass below, so a number also cannot appear in both a pool and
                    // an assignment.
                    if (!ph.Add(bundleNumber))
                    {
                        return false;
                    }
                }
            }

            foreach (DeviceType deviceType in multiUnicastBundleNumbersAssignments.Keys)
            {
                BundleRequirements bundleRequirements = null;
                if (devicesRequiringBundles.ContainsKey(deviceType))
                {
                    bundleRequirements = devicesRequiringBundles[deviceType];
                }

                // Types with no internal multicast slots, such as unicast-only amplifiers, are not
                // checked at all. Types missing from the requirements table are checked for
                // duplicates only.
                if (bundleRequirements == null || bundleRequirements.NumberOfMultiUnicastBundlesForInternalMultiCastUse > 0)
                {
                    // Bundles are fully mutually exclusive - no mixing!
                    foreach (ushort[] bundleNumbers in multiUnicastBundleNumbersAssignments[deviceType])
                    {
                        for (int i = 0; i < bundleNumbers.Length; i++)
                        {
                            // Only the leading multicast slots of each array are bucket-checked,
                            // matching the way the internal allocator placed them.
                            if (bundleRequirements != null && i < bundleRequirements.NumberOfMultiUnicastBundlesForInternalMultiCastUse && teltetiaBuckets.Contains(ComputeDM9000MulticastMacBucketForBundle(bundleNumbers[i])))
                            {
                                return false;
                            }
                            if (!ph.Add(bundleNumbers[i]))
                            {
                                return false;
                            }
                        }
                    }
                }
            }
            return true;
        }
        #endregion Internal methods
    }
}
