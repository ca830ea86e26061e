/*
 * Holds the display state for an ELD that is not assigned to a channel. It stores the last
 * reported device type, channel and connection flags, and derives a status text, a details text
 * and a traffic-light color from them. The constructor and UpdateFromStatus both store the flags
 * first and then recompute the three display values from them. The MAC address is fixed at
 * construction.
 */
using System.Drawing;
using Teltetia.Resource;
using Teltetia.Devices;
using Teltetia.Gui;
using Teltetia.Core;

namespace Teltetia.Gui.Controls.ELDControl
{
    class UnassignedELDStatus
    {
        DeviceTypeId device;
        byte channel;
        bool hasBeenConnected;
        bool inFault;
        bool isOnline;
        string macAddress;

        string status;
        string details;
        Color statusColor;

        public UnassignedELDStatus(string macAddress, DeviceTypeId device, byte channel, bool hasBeenConnected, bool inFault, bool isOnline, NetworkedAmplifierProcessor networkedAmplifierProcessor)
        {
            this.macAddress = macAddress;
            this.device = device;
            this.channel = channel;
            this.hasBeenConnected = hasBeenConnected;
            this.inFault = inFault;
            this.isOnline = isOnline;
            UpdateDisplayStrings(networkedAmplifierProcessor); 
        }

        public string MACAddress { get { return macAddress; } }

        public DeviceTypeId Device { get { return device; } }

        public byte Channel { get { return channel; } }

        public bool HasBeenConnected { get { return this.hasBeenConnected; } }

        public bool InFault { get { return this.inFault; } }

        public string Status { get { return this.status; } }

        public string Details { get { return this.details; } }

        public Color StatusColor { get { return this.statusColor; } }

        /// <summary>
        /// Replaces every reported value except the MAC address; the amplifier is used only to
        /// decide whether the recorded device matches it.
        /// </summary>
        public void UpdateFromStatus(DeviceTypeId device, byte channel, bool hasBeenConnected, bool inFault, bool isOnline, NetworkedAmplifierProcessor amplifier)
        {
            this.device = device;
            this.channel = channel;
            this.hasBeenConnected = hasBeenConnected;
            this.inFault = inFault;
            this.isOnline = isOnline;
            UpdateDisplayStrings(amplifier);
        }

        /// <summary>
        /// A previously connected ELD shows red when in fault and green otherwise. Its details name
        /// the channel and, when the device type differs from the amplifier's, also that device.
        /// isOnline is read only for an ELD that has never connected: online gives yellow
        /// not-in-use, offline gives red.
        /// </summary>
        private void UpdateDisplayStrings(NetworkedAmplifierProcessor amplifier)
        {
            if (this.HasBeenConnected)
            {
                if (this.InFault)
                {
                    this.status = Resources.IdFaultDetected;
                    this.statusColor = TrafficLightColors.RedColor;
                    // The match compares device type ids, not a specific unit, so any amplifier of
                    // the same type counts as this device.
                    if (this.Device == amplifier.GetDeviceTypeId())
                    {
                        this.details = string.Format(Resources.IdWasPreviouslyConnectedOnThisDevice, this.Channel);
                    }
                    else
                    {
                        this.details = string.Format(Resources.IdWasPreviouslyConnectedTo, this.Channel, this.Device.ToString());
                    }
                }
                else
                {
                    if (this.Device == amplifier.GetDeviceTypeId())
                    {
                        this.status = Resources.IdOnline;
                        this.statusColor = TrafficLightColors.GreenColor;
                        this.details = string.Format(Resources.IdConnectedToThisDeviceOnChannel, this.Channel);
                    }
                    else
                    {
                        this.status = Resources.IdOnline;
                        this.statusColor = TrafficLightColors.GreenColor;
                        this.details = string.Format(Resources.IdConnectedTo, this.Channel, this.Device.ToString());
                    }
                }
            }
            else
            {
                if (this.isOnline)
                {
                    this.status = Resources.IdNotInUse;
                    this.statusColor = TrafficLightColors.YellowColor;
                    this.details = Resources.IdNeverBeenConnected;
                }
                else
                {
                    this.status = Resources.IdOffline;
                    this.statusColor = TrafficLightColors.RedColor;
                    this.details = Resources.IdNotConnected;
                }
            }
        }
    }
}
