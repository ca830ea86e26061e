using System.Collections.Generic;
using Teltetia.Devices;

namespace Teltetia.Gui.Config.Extraction
{

    /// <summary>
    /// Class ConfigFileToAcquire.
    /// </summary>
    public class UniverseConfigFileToAcquire
    {
        /// <summary>
        /// The devices with file
        /// </summary>
        private Dictionary<byte, List<DeviceStatus>> _devicesWithFile;
        /// <summary>
        /// The being acquired
        /// </summary>
        private bool _beingAcquired;

        /// <summary>
        /// Initializes a new instance of the <see cref="UniverseConfigFileToAcquire" /> class.
        /// </summary>
        /// <param name="world">The world.</param>
        /// <param name="device">The device.</param>
        public UniverseConfigFileToAcquire(byte world, DeviceTypeId device)
        {
            // A config file carries no identifier of its own; only the devices holding it, grouped
            // by world, are tracked.
            AddAdditionalDevice(world, device);
        }

        /// <summary>
        /// Gets or sets the devices with this config file.
        /// </summary>
        /// <value>The devices with file.</value>
        public Dictionary<byte, List<DeviceStatus>> DevicesWithFile
        {
            get
            {
                // Created lazily so the map is never null on read.
                if (_devicesWithFile == null)
                {
                    _devicesWithFile = new Dictionary<byte, List<DeviceStatus>>();
                }
                return _devicesWithFile;
            }
            set { _devicesWithFile = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [being acquired].
        /// </summary>
        /// <value><c>true</c> if [being acquired]; otherwise, <c>false</c>.</value>
        public bool BeingAcquired
        {
            get { return _beingAcquired; }
            set { _beingAcquired = value; }
        }

        /// <summary>
        /// Adds the additional device.
        /// </summary>
        /// <param name="world">The world.</param>
        /// <param name="device">The device.</param>
        public void AddAdditionalDevice(byte world, DeviceTypeId device)
        {
            // First see if this device has been added
            if (DevicesWithFile.ContainsKey(world))
            {
                // A device is listed at most once per world. The same device type in another world
                // is added separately.
                foreach (DeviceStatus deviceStatus in DevicesWithFile[world])
                {
                    if ((deviceStatus.Device == device) && (deviceStatus.World == world))
                    {
                        return; // This device is already in the list
                    }
                }
            }
            else
            {
                // The first device for a world creates that world's list.
                DevicesWithFile.Add(world, new List<DeviceStatus>());
            }
            // Added devices always start as available.
            DevicesWithFile[world].Add(new DeviceStatus(world, device, true));
        }
    }

}
