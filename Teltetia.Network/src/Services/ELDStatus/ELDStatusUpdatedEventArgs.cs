/*
 * Event data describing an ELD's state at the time of an update: world, MAC, device, channel,
 * connection and fault flags, and whether it is online. All values are fixed by the constructor
 * and exposed read-only.
 */
using System;
using Teltetia.Devices;

namespace Teltetia.Network.Services.ELDStatus
{
    public class ELDStatusUpdatedEventArgs : EventArgs
    {
        public ELDStatusUpdatedEventArgs(byte world, byte[] macAddress, DeviceTypeId device, byte channel, bool isConnected, bool inFault, bool online)
        {
            this.world = world;
            this.macAddress = macAddress;
            this.device = device;
            this.channel = channel;
            this.isConnected = isConnected;
            this.inFault = inFault;
            this.online = online;
        }

        public byte World
        {
            get{return this.world;}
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

        public byte[] MACAddress
        {
            get {return this.macAddress;}
        }

        public bool HasBeenConnected
        {
            // Returns the value passed to the constructor as isConnected.
            get { return isConnected; }
        }

        public bool Online
        {
            // Online is stored as given rather than computed from a timestamp, so it reflects the
            // moment the event was built.
            get { return online; }
        }

        private byte world;
        private byte[] macAddress;
        private DeviceTypeId device;
        private byte channel;
        private bool isConnected;
        private bool inFault;
        private bool online;
    }
}
