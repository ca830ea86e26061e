/*
 * Holds what is known about one discovered MS1. Its device type, MAC address and firmware version
 * are fixed at construction, and its IP configuration stays null until UpdateIPConfiguration sets
 * all five addresses together. The string properties turn these into display text: they show a
 * "being queried" resource string while no control IP is known, and they map raw firmware
 * components to a display version where a mapping exists.
 */
using System;
using System.Net;
using Teltetia.Devices;
using Teltetia.Gui.Services;
using Teltetia.Network.Firmware;
using Teltetia.Network.NetworkInterface;
using Teltetia.Resource;

namespace Teltetia.MS1.DeviceMaintenance
{
    public class DiscoveredMS1
    {
        public DiscoveredMS1(DeviceTypeId device, byte[] macAddress, FirmwareVersion firmwareVersion)
        {
            this.device = device;
            // The array reference is stored and handed out as is, so changes made through it by
            // the caller or by MACAddress readers show up here.
            this.macAddress = macAddress;
            this.firmwareVersion = firmwareVersion;
        }

        public FirmwareVersion FirmwareVersion
        {
            get
            {
                return firmwareVersion;
            }
        }

        public DeviceTypeId Device
        {
            get
            {
                return device;
            }
        }

        public byte[] MACAddress
        {
            get
            {
                return macAddress;
            }
        }

        /// <summary>
        /// The IP properties have private setters, so only UpdateIPConfiguration changes them.
        /// </summary>
        public IPAddress ControlIP
        {
            get
            {
                return controlIP;
            }
            private set
            {
                controlIP = value;
            }
        }

        public IPAddress SubnetMask
        {
            get
            {
                return subnetMask;
            }
            private set
            {
                subnetMask = value;
            }
        }

        public IPAddress DefaultGateway
        {
            get
            {
                return defaultGateway;
            }
            private set
            {
                defaultGateway = value;
            }
        }

        public IPAddress DNS1
        {
            get
            {
                return dns1;
            }
            private set
            {
                dns1 = value;
            }
        }

        public IPAddress DNS2
        {
            get
            {
                return dns2;
            }
            private set
            {
                dns2 = value;
            }
        }

        public string MACAddressAsString
        {
            get
            {
                // Fully qualified because inside this class the name MACAddress refers to the
                // byte-array property, not the type.
                return Teltetia.Network.NetworkInterface.MACAddress.ToString(MACAddress);
            }
        }

        public string ControlIPAsString
        {
            get
            {
                // Null means no configuration has arrived yet.
                if (ControlIP == null) return Resources.IdBeingQueried;
                return ControlIP.ToString();
            }
        }

        public string SubnetMaskAsString
        {
            get
            {
                // Like the other address strings, this one is keyed on ControlIP, so they all
                // switch from the placeholder together once UpdateIPConfiguration supplies a
                // control IP.
                if (ControlIP == null) return Resources.IdBeingQueried;
                return SubnetMask.ToString();
            }
        }

        public string DefaultGatewayAsString
        {
            get
            {
                if (ControlIP == null) return Resources.IdBeingQueried;
                return DefaultGateway.ToString();
            }
        }

        public string DNS1AsString
        {
            get
            {
                if (ControlIP == null) return Resources.IdBeingQueried;
                return DNS1.ToString();
            }
        }

        public string DNS2AsString
        {
            get
            {
                if (ControlIP == null) return Resources.IdBeingQueried;
                return DNS2.ToString();
            }
        }

        public string FirwareVersionAsString
        {
            get
            {
                // A device constructed without firmware information shows the unknown resource
                // string.
                if (firmwareVersion == null) return Resources.IdUnknown;
                String versionAsString = firmwareVersion.ToString();
                // Looks up the five firmware components for an MS1. If a mapping is found, its
                // DisplayVersion replaces the FirmwareVersion.ToString text; otherwise that text
                // is returned.
                var mapping = FirmwareService.FindFirmwareMapping(DeviceType.MS1, firmwareVersion.Bootloader, firmwareVersion.Firmware, firmwareVersion.CobraNetBootloader, firmwareVersion.CobraNetDSPA, firmwareVersion.CobraNetDSPB);
                if (mapping != null)
                {
                    versionAsString = mapping.DisplayVersion;
                }
                return versionAsString;
            }
        }

        /// <summary>
        /// Replaces all five addresses in one call. Passing a null controlIP sets every address
        /// string back to the placeholder.
        /// </summary>
        public void UpdateIPConfiguration(IPAddress controlIP, IPAddress subnetMask, IPAddress gateway, IPAddress dns1, IPAddress dns2)
        {
            ControlIP = controlIP;
            SubnetMask = subnetMask;
            DefaultGateway = gateway;
            DNS1 = dns1;
            DNS2 = dns2;
        }

        private DeviceTypeId device;
        private byte[] macAddress;
        private IPAddress controlIP;
        private IPAddress subnetMask;
        private IPAddress defaultGateway;
        private IPAddress dns1;
        private IPAddress dns2;
        private FirmwareVersion firmwareVersion;
    }
}
