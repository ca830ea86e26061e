/*
 * Looks up local network adapters by MAC address. Both methods refresh the adapter list before
 * every search, so results reflect the adapters present right now, and both compare addresses
 * case-insensitively.
 */
using System;
using Teltetia.Network;
using res = Teltetia.Resource;

namespace Teltetia.Gui.Services
{
    static public class NetworkCardService
    {
        /// <summary>
        /// Returns the first matching adapter, or null when no adapter matches.
        /// </summary>
        public static NetworkInterfaceInfo FindNetwordCard(string macAddress)
        {
            NetworkInterfaceInfo ret = null;

            NetworkInterfaces.RefreshList();

            foreach(NetworkInterfaceInfo nic in NetworkInterfaces.DeviceList)
            {
                if (nic.MACAddress.Equals(macAddress, StringComparison.OrdinalIgnoreCase))
                {
                    ret = nic;
                    break;   
                }
            }

            return ret;
        }

        public static bool NetwordCardExists(string macAddress)
        {
            bool ret = false;

            NetworkInterfaces.RefreshList();

            foreach (NetworkInterfaceInfo nic in NetworkInterfaces.DeviceList)
            {
                if (nic.MACAddress.Equals(macAddress, StringComparison.OrdinalIgnoreCase))
                {
                    ret = true;
                    break;
                }
            }

            return ret;
        }
    }
}
