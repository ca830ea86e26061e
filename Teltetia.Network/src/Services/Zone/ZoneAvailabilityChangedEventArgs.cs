/*
 * Event data saying that a zone in a world became available or unavailable, together with the
 * device that owns it. All four values are fixed by the constructor because the setters are
 * private.
 */
using System;
using Teltetia.Devices;

namespace Teltetia.Network.Services.Zone
{
    public class ZoneAvailabilityChangedEventArgs : EventArgs
    {
        private byte _world;
        private byte _zone;
        private DeviceTypeId _owner;
        private bool _isAvailable;

        /// <summary>
        /// Arguments are stored as given with no checks, so any byte values for world and zone are
        /// accepted and owner is kept exactly as passed.
        /// </summary>
        public ZoneAvailabilityChangedEventArgs(byte world, byte zone, DeviceTypeId owner, bool isAvailable)
        {
            this.World = world;
            this.Zone = zone;
            this.Owner = owner;
            this.IsAvailable = isAvailable;
        }

        public byte World
        {
            get
            {
                return this._world;
            }
            private set
            {
                this._world = value;
            }
        }

        public byte Zone
        {
            get
            {
                return this._zone;
            }
            private set
            {
                this._zone = value;
            }
        }

        public DeviceTypeId Owner
        {
            get
            {
                return this._owner;
            }
            private set
            {
                this._owner = value;
            }
        }

        public bool IsAvailable
        {
            get
            {
                return _isAvailable;
            }
            private set
            {
                this._isAvailable = value;
            }
        }
    }
}
