/*
 * Pairs a device type with two flags, BeenTried and Finished. Callers set the flags independently
 * to follow a download attempt, and the class links neither flag to the other or to the device.
 */
using Teltetia.Devices;

namespace Teltetia.Gui.Commands.Config
{
    public class DeviceDownloadStatus
    {
        public DeviceDownloadStatus(DeviceTypeId device)
        {
            Device = device;
        }

        private DeviceTypeId _device;
        private bool _beenTried;
        private bool _finished;

        public DeviceTypeId Device
        {
            get { return _device; }
            set { _device = value; }
        }
        public bool Finished
        {
            get { return _finished; }
            set { _finished = value; }
        }
        public bool BeenTried
        {
            get { return _beenTried; }
            set { _beenTried = value; }
        }
    }
}
