/*
 * Tree node data for one hardware device in a world, keyed by its device type ID; its ID column is
 * the hex text of that ID. The name, type text and capability flags arrive later in a single
 * UpdateHardwareDeviceInformation call, and the address arrives through SetIPAddress. Until then
 * the name and type text are empty, all four flags are false and the address is 0.0.0.0.
 */
using System.Net;
using Teltetia.Core;
using Teltetia.Devices;

namespace Teltetia.Gui.Models
{
    public class HardwareDeviceTreeNodeData : TreeNodeData
    {
        private readonly World world;
        private readonly DeviceTypeId device;
        private bool isEVariant;
        private bool isEmergencyDevice;
        private bool isNewHardware;
        private bool isTTS2Device;
        /// <summary>
        /// Starts as four zero bytes rather than null, so readers always get an address object
        /// before SetIPAddress runs.
        /// </summary>
        private IPAddress ipAddress = new IPAddress(new byte[4]);

        public HardwareDeviceTreeNodeData(World world, DeviceTypeId device)
            : base(string.Empty, device.DeviceIdToHexString(), string.Empty, string.Empty)
        {
            this.device = device;
            this.world = world;
        }

        public World World
        {
            get { return world; }
        }

        public DeviceTypeId Device
        {
            get { return device; }
        }

        public bool IsEVariant
        {
            get { return isEVariant; }
        }

        public bool IsNewHardware
        {
            get { return isNewHardware; }
        }

        public bool IsEmergencyDevice
        {
            get { return isEmergencyDevice; }
        }

        public bool IsTTS2Device
        {
            get { return isTTS2Device; }
        }

        public IPAddress IPAddress
        {
            get { return ipAddress; }
        }

        /// <summary>
        /// Name and type text go through the notifying base setters, so bound views refresh them.
        /// The four flags are assigned directly and raise no event.
        /// </summary>
        public void UpdateHardwareDeviceInformation(string name, string deviceTypeText, bool isEVariant, bool isNewHardware, bool isEmergencyDevice, bool isTTS2Device)
        {
            ItemText = name;
            DeviceTypeText = deviceTypeText;

            this.isEVariant = isEVariant;
            this.isNewHardware = isNewHardware;
            this.isEmergencyDevice = isEmergencyDevice;
            this.isTTS2Device = isTTS2Device;
        }

        /// <summary>
        /// Replaces the address without any notification; a null argument is stored as it is.
        /// </summary>
        public void SetIPAddress(IPAddress ip)
        {
            ipAddress = ip;
        }
    }
}
