using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Teltetia.Network.NetworkInterface;
using Teltetia.Network.Services;

namespace Teltetia.Network
{
    /// <summary>
    /// An enumerable list of Network Devices that are available on the machine
    /// </summary>
    public static class NetworkInterfaces
    {
        /// <summary>
        /// Shared by all callers and cleared, then refilled in place, by RefreshList, so a
        /// reference returned by DeviceList reflects later refreshes.
        /// </summary>
        private static List<NetworkInterfaceInfo> _deviceList;

        #region Properties
        /// <summary>
        /// Gets the number of Network Devices available on the machine
        /// </summary>
        public static int DeviceCount
        {
            get { return (_deviceList == null ? 0 : _deviceList.Count); }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Static contructor that gets the list of installed and available network devices
        /// </summary>
        static NetworkInterfaces()
        {
            // The list is created before RefreshList runs, because RefreshList calls Clear on it
            // and would otherwise fail.
            _deviceList = new List<NetworkInterfaceInfo>();
            RefreshList();
        }

        /// <summary>
        /// Refreshes the list of NetworkDevices
        /// </summary>
        public static void RefreshList()
        {
            // Clearing first means a refresh replaces the list rather than appending duplicates of
            // adapters already listed.
            _deviceList.Clear();
            _deviceList.AddRange(NetworkDevice.GetList());
        }

        /// <summary>
        /// Gets the list of Network devices
        /// </summary>
        public static List<NetworkInterfaceInfo> DeviceList
        {
            get
            {
                // The static constructor always creates the list, so this branch does not run in
                // practice. If it did, RefreshList would call Clear on null.
                if (_deviceList == null) RefreshList();
                return _deviceList;
            }
        }

        /// <summary>
        /// A new RawNetworkDevice is created on every call, so selecting the same adapter twice
        /// gives two separate devices.
        /// </summary>
        public static RawNetworkDevice SelectDevice(NetworkInterfaceInfo dev)
        {
            return new RawNetworkDevice(dev, KermitPacketReceiver.LocalWorldClassifyKermitPacket);
        }
        public static RawNetworkDevice SelectDevice(byte[] macAddress)
        {
            // Only a 6-byte MAC is accepted; any other length gives null without searching. A null
            // array throws here.
            if (macAddress.Length != 6) return null;
            foreach (NetworkInterfaceInfo net in DeviceList)
            {
                if (MACAddress.IsTheSameMACAddress(net.MACAddressAsBytes, macAddress))
                {
                    return SelectDevice(net);
                }
            }
            return null;
        }
        /// <summary>
        /// Exact string comparison, so the text must match NetworkInterfaceInfo.MACAddress in
        /// format and case. Returns null when nothing matches, and the first match wins if several
        /// do.
        /// </summary>
        public static RawNetworkDevice SelectDevice(string macAddress)
        {
            foreach (NetworkInterfaceInfo net in DeviceList)
            {
                if (net.MACAddress == macAddress)
                {
                    return SelectDevice(net);
                }
            }
            return null;
        }
        #endregion
    }
}
