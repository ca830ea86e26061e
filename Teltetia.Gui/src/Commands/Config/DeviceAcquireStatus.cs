/*
 * Records, for one device type in one world, whether that device can still be acquired. A device
 * counts as available only while it is not marked in use and has failed fewer than
 * MaximumErrorCount times. Callers set IsInUse and ErrorCount, and this class never resets them.
 * ToString uses IsAvailable to report the state.
 */
using Teltetia.Devices;

namespace Teltetia.Gui.Commands.Config
{
    public class DeviceAcquireStatus
    {
        public const int MaximumErrorCount = 3;
        private DeviceTypeId _device;
        private byte _world;
        private bool _isInUse;
        private int _errorCount;

        public DeviceAcquireStatus(byte world, DeviceTypeId device)
        {
            World = world;
            Device = device;
        }
        public byte World
        {
            get { return _world; }
            set { _world = value; }
        }
        public int ErrorCount
        {
            get { return _errorCount; }
            set { _errorCount = value; }
        }
        public bool IsAvailable
        {
            get
            {
                // With MaximumErrorCount at 3, ErrorCount 0 to 2 leaves a free device available,
                // while 3 or more makes it unavailable even when IsInUse is false.
                if (!IsInUse && ErrorCount < MaximumErrorCount)
                {
                    return true;
                }
                return false;
            }
        }
        public bool IsInUse
        {
            get { return _isInUse; }
            set { _isInUse = value; }
        }
        public DeviceTypeId Device
        {
            get { return _device; }
            set { _device = value; }
        }

        public override string ToString()
        {
            string s = Device.ToString() + " in World: " + World.ToString() + " - ";
            s += " Error Count: " + ErrorCount.ToString() + " - ";
            if (IsAvailable)
            {
                s += " Is Available";
            }
            else
            {
                s += " Is NOT Available";
            }
            return s;
        }

    }
}
