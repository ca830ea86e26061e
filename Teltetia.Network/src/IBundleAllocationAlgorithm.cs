using Teltetia.Devices;

namespace Teltetia.Network
    {
    /// <summary>
    /// An interface to the bundle allocation algorithm
    /// </summary>
    public interface IBundleAllocationAlgorithm
        {
        /// <summary>
        /// Get the allocated instant on paging bundle number from the pool
        /// </summary>
        /// <param name="deviceType">The device type</param>
        /// <param name="indexInPool">The bundle index</param>
        /// <returns>The bundle number</returns>
        ushort GetAllocatedInstantOnPagingBundleNumberFromPool(DeviceType deviceType, int indexInPool);

        /// <summary>
        /// Gets the allocated bundle number.
        /// </summary>
        /// <param name="deviceType">Type of the device.</param>
        /// <param name="deviceId">The device id.</param>
        /// <param name="bundleIndex">Index of the bundle.</param>
        /// <returns></returns>
        ushort GetAllocatedBundleNumber(DeviceType deviceType, byte deviceId, byte bundleIndex);

        /// <summary>
        /// Get the next available CobraNet background bundle number
        /// </summary>
        /// <returns>The starting bundle number</returns>
        ushort GetFirstCobraNetBackgroundBundleNumber();

        /// <summary>
        /// Gets the next available cobra net background bundle number.
        /// </summary>
        /// <param name="bundleNumberToSearchFrom">The bundle number to search from.</param>
        /// <returns></returns>
        ushort GetNextAvailableCobraNetBackgroundBundleNumber(ushort bundleNumberToSearchFrom);

        /// <summary>
        /// This function is used by all devices to lookup the Sync
        /// generator MAC address.  It's essential that this MAC
        /// address remain constant through out a device's lifetime
        /// from power-up to power-down
        /// </summary>
        /// <param name="subsystemId">The subsystem ID</param>
        /// <returns>The MAC address</returns>
        byte[] GetEmergencySubsystemMACAddress(byte subsystemId);
        }
    }
