/*
 * Keeps the last-known status of one ELD-1 unit keyed by its MAC address: reported device and
 * channel, whether it has been connected and whether it is in fault. UpdateELD1Status merges a new
 * report and says whether anything changed. LastOnline and UpdateWhenOffline are set only from
 * inside the assembly, and IsOnline compares LastOnline with a timeout derived from the ELD status
 * service's refresh interval.
 */
using System;
using Teltetia.Network.NetworkInterface;
using Teltetia.Devices;

namespace Teltetia.Network.Services.ELDStatus
{
    public class ELD1Status
    {
        public ELD1Status(byte[] macAddress, DeviceTypeId device, byte channel, bool hasBeenConnected, bool inFault)
        {
            this.macAddress = macAddress;
            // The text form is built once here and needs at least six bytes; it is not rebuilt,
            // since the MAC field is never reassigned.
            this.macAddressString = Teltetia.Network.NetworkInterface.MACAddress.ToString(macAddress);
            this.device = device;
            this.channel = channel;
            this.hasBeenConnected = hasBeenConnected;
            this.inFault = inFault;
            // LastOnline is left at its default, DateTime.MinValue, so a new status reads as
            // offline until LastOnline is set.
            this.timeOfLastUpdate = DateTime.Now;
        }

        private ELD1Status(byte[] macAddress, DeviceTypeId device, byte channel, bool hasBeenConnected, bool inFault, DateTime lastOnline)
        {
            this.macAddress = macAddress;
            this.macAddressString = Teltetia.Network.NetworkInterface.MACAddress.ToString(macAddress);
            this.device = device;
            this.channel = channel;
            this.hasBeenConnected = hasBeenConnected;
            this.inFault = inFault;
            // Used only by CreateCopy: it carries LastOnline over but leaves TimeOfLastUpdate at
            // its default and UpdateWhenOffline false.
            this.lastOnline = lastOnline;
        }

        public byte Channel
        {
            get{return this.channel;}
        }

        public bool InFault
        {
            get{return this.inFault;}
        }

        public DeviceTypeId Device
        {
            get{return this.device;}
        }

        public string MACAddressString
        {
            get{return this.macAddressString;}
        }

        public byte[] MACAddress
        {
            get{return this.macAddress;}
        }

        public bool HasBeenConnected
        {
            get { return hasBeenConnected; }
        }

        public DateTime TimeOfLastUpdate
        {
            get{return this.timeOfLastUpdate;}
        }

        public DateTime LastOnline
        {
            get{return this.lastOnline;}
            internal set{this.lastOnline = value;}
        }

        public bool UpdateWhenOffline
        {
            get{return this.updateWhenOffline;}
            internal set{this.updateWhenOffline = value;}
        }

        public bool IsOnline
        {
            get
            {
                TimeSpan ts = (DateTime.Now - this.LastOnline);
                // Online while less than TimeBeforeELDIsConsideredOfflineInMilliseconds has passed
                // since LastOnline; with a refresh interval of 5000 ms the limit is 8000 ms, so a
                // status last seen 6 s ago is online and one seen 9 s ago is not.
                return (ts.TotalMilliseconds < TimeBeforeELDIsConsideredOfflineInMilliseconds);
            }
        }

        public bool UpdateELD1Status(DeviceTypeId device, byte channel, bool hasBeenConnected, bool inFault)
        {
            // Each differing field is overwritten and flags a change; the MAC and LastOnline are
            // never touched here.
            bool changed = false;
            if (this.Device != device)
            {
                this.device = device;
                changed = true;
            }

            if (this.Channel != channel)
            {
                this.channel = channel;
                changed = true;
            }

            if (this.HasBeenConnected != hasBeenConnected)
            {
                this.hasBeenConnected = hasBeenConnected;
                changed = true;
            }

            if (this.InFault != inFault)
            {
                this.inFault = inFault;
                changed = true;
            }

            // The update time is stamped even when nothing changed, so it records the last report,
            // not the last change.
            this.timeOfLastUpdate = DateTime.Now;
            
            return changed;
        }

        internal ELD1Status CreateCopy()
        {
            // The copy shares the same MAC array.
            return new ELD1Status(this.MACAddress, this.Device, this.Channel, this.HasBeenConnected, this.InFault, this.LastOnline);
        }

        public override string ToString()
        {
            return "ELD-1 " + this.MACAddressString + " Device: " + this.Device.ToString() + " - " + this.Channel.ToString() + " HBC: " + this.HasBeenConnected.ToString() + " Fault? " + this.InFault.ToString();
        }

        /// <summary>
        /// Static and computed once when the type initializes, from the service's refresh interval
        /// plus 3000 ms of slack.
        /// </summary>
        public static int TimeBeforeELDIsConsideredOfflineInMilliseconds = ELDStatusService.TimeBetweenRefreshingELDStatusInMilliseconds + 3000;

        private byte[] macAddress;
        private string macAddressString;
        private DeviceTypeId device;
        private byte channel;
        private bool hasBeenConnected;
        private bool inFault;
        private DateTime timeOfLastUpdate;
        private DateTime lastOnline;
        private bool updateWhenOffline;
    }
}
