namespace Teltetia.Network
{
    using System;
    using System.Collections.Generic;
    using System.Net.Sockets;
    using SharpPcap;
    using SharpPcap.LibPcap;
    using Teltetia.Network.Settings;

    /// <summary>
    /// Sends and receives raw Ethernet frames on one network interface, through SharpPcap
    /// (WinPcap/Npcap on Windows, libpcap elsewhere; under Mono SharpPcap.dll.config maps 'wpcap'
    /// to libpcap). Capture uses the PCAP settings of NetworkSettingsProvider.
    /// </summary>
    public class NetworkDevice
    {
        private PolledLiveDevice _device;

        private NetworkDevice(LibPcapLiveDevice device)
        {
            _device = new PolledLiveDevice(device.Interface);
        }

        /// <summary>
        /// Lists the interfaces of this machine that have an Ethernet hardware address.
        /// </summary>
        public static List<NetworkInterfaceInfo> GetList()
        {
            List<NetworkInterfaceInfo> list = new List<NetworkInterfaceInfo>();
            foreach (LibPcapLiveDevice device in LibPcapLiveDeviceList.New())
            {
                byte[] mac = device.MacAddress == null ? null : device.MacAddress.GetAddressBytes();
                if (mac == null || mac.Length != 6 || Array.TrueForAll(mac, b => b == 0))
                    continue;

                string ipAddress = string.Empty;
                foreach (PcapAddress address in device.Addresses)
                {
                    if (address.Addr != null && address.Addr.ipAddress != null &&
                        address.Addr.ipAddress.AddressFamily == AddressFamily.InterNetwork)
                    {
                        ipAddress = address.Addr.ipAddress.ToString();
                        break;
                    }
                }

                string name = device.Interface.FriendlyName ?? device.Name;
                string description = string.IsNullOrEmpty(device.Description) ? device.Name : device.Description;
                list.Add(new NetworkInterfaceInfo(new NetworkDevice(device), name, description, mac, ipAddress));
            }
            return list;
        }

        public void Open()
        {
            try
            {
                DeviceConfiguration configuration = new DeviceConfiguration();
                configuration.Mode = DeviceModes.Promiscuous | DeviceModes.MaxResponsiveness;
                configuration.ReadTimeout = NetworkSettingsProvider.Settings.PCAPTimeoutInMilliseconds;
                _device.Open(configuration);
                _device.Filter = NetworkSettingsProvider.Settings.PCAPFilterString;
            }
            catch (Exception ex)
            {
                throw new NetworkDeviceException("Could not open " + _device.Name + ": " + ex.Message, ex);
            }
        }

        public void Close()
        {
            _device.Close();
        }

        public void SendPacket(byte[] bytes)
        {
            try
            {
                _device.SendPacket(bytes);
            }
            catch (Exception ex)
            {
                throw new NetworkDeviceException("Could not send on " + _device.Name + ": " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Waits at most the PCAP read timeout for the next frame that passes the filter, and
        /// returns it, or null when none came.
        /// </summary>
        public byte[] GetNextPacket()
        {
            GetPacketStatus status;
            PacketCapture capture;
            try
            {
                // SharpPcap waits up to 500 ms for a frame on Linux; the wait here is the setting's.
                if (!_device.WaitForPacket(NetworkSettingsProvider.Settings.PCAPTimeoutInMilliseconds))
                    return null;
                status = _device.GetNextPacket(out capture);
            }
            catch (Exception ex)
            {
                throw new NetworkDeviceException("Could not read from " + _device.Name + ": " + ex.Message, ex);
            }

            if (status == GetPacketStatus.PacketRead)
                return capture.GetPacket().Data;
            if (status == GetPacketStatus.Error)
                throw new NetworkDeviceException("Could not read from " + _device.Name + ": " + _device.LastError, null);
            return null;
        }

        /// <summary>
        /// Lets the read wait on the capture handle for a given time (libpcap's selectable
        /// descriptor; where there is none, as on Windows, the read timeout of Open applies).
        /// </summary>
        private class PolledLiveDevice : LibPcapLiveDevice
        {
            public PolledLiveDevice(PcapInterface pcapInterface)
                : base(pcapInterface)
            {
            }

            public bool WaitForPacket(int timeoutInMilliseconds)
            {
                return PollFileDescriptor(timeoutInMilliseconds);
            }
        }
    }
}
