/*
 * Records, for one world and device type, whether a time sync request has been attempted and
 * whether it succeeded. World and Device are fixed once constructed, while the two flags start
 * false and are set by the caller.
 */
using Teltetia.Devices;

namespace Teltetia.Network.Services.NetworkSecurity
{
    internal class TimeSyncRequestStatus
    {
        private byte _world;
        private DeviceTypeId _device;
        private bool _wasSuccessful;
        private bool _hasBeenTried;

        public TimeSyncRequestStatus(byte world, DeviceTypeId device)
        {
            this.World = world;
            this.Device = device;
        }

        public byte World
        {
            get { return _world; }
            private set { _world = value; }
        }

        public DeviceTypeId Device
        {
            get { return _device; }
            private set { _device = value; }
        }

        /// <summary>
        /// Kept apart from WasSuccessful so a request never tried can be told from one tried and
        /// failed, since both flags read false at first.
        /// </summary>
        public bool HasBeenTried
        {
            get { return _hasBeenTried; }
            set { _hasBeenTried = value; }
        }

        public bool WasSuccessful
        {
            get { return _wasSuccessful; }
            set { _wasSuccessful = value; }
        }

    }
}
