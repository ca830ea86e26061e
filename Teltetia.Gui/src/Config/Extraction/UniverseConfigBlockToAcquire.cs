using System.Collections.Generic;
using System.Text;
using Teltetia.Devices;
using Teltetia.Network.Config;

namespace Teltetia.Gui.Config.Extraction
{
    /// <summary>
    /// Class ConfigBlockToAcquire. Represents the attributes of a ConfigBlock that needs to be acquired from the network.
    /// Stores its GUID and a List of devices that have a copy of the GUID, from which it can be fetched.
    /// </summary>
    /// <remarks>
    /// When a ConfigBlock exists on a device (say Soundscape) and the universe configuration has just arrived, we will
    /// inspect the GUIDsFetched List for each device to see if any of the GUIDs listed therein
    /// match any of the local ConfigBlocks we have at this moment. If a GUID found in the list from the device
    /// does not match any local ConfigBlock, it needs to be acquired from the network. A ConfigBlockToAcquire
    /// will be created, with the GUID as read from a device.The device will be added to the DeviceHaveConfigBlockList.
    /// As each device searches its ConfigBlocks for GUIDs, if it finds that it doesn't have an entry for a GUID, then it
    /// sees if one has already been set up in ConfigBlocksToAcquire(perhaps created for another device).
    /// When the network is queried for a particular configblock, and the owning
    /// device (one of the devices in the DeviceHaveConfigBlockList) returns the ConfigBlock, then we can add it to the local
    /// list of ConfigBlocks (provided we haven't already acquired it from some other source,
    /// and then remove this ConfigBlockToAcquire from the list.
    /// If we (eventually) get an interrupt saying that a device has deleted a ConfigBlock, we go through the ConfigBlocksToAcquire
    /// list in the extraction manager, remove the device from the DeviceHaveConfigBlockList and then remove that ConfigBlockToAcquire
    /// from the ConfigBlocksToAcquire list
    /// </remarks>
    public class UniverseConfigBlockToAcquire
    {
        /// <summary>
        /// The unique identifier
        /// </summary>
        private ConfigBlockGUIDStructure _guid;
        /// <summary>
        /// The devices with block
        /// </summary>
        private Dictionary<byte, List<DeviceStatus>> _devicesWithBlock;
        /// <summary>
        /// The being acquired
        /// </summary>
        private bool _beingAcquired;

        /// <summary>
        /// Initializes a new instance of the <see cref="UniverseConfigBlockToAcquire" /> class.
        /// </summary>
        /// <param name="world">The world identifier.</param>
        /// <param name="guid">The unique identifier.</param>
        /// <param name="device">The device.</param>
        public UniverseConfigBlockToAcquire(byte world, ConfigBlockGUIDStructure guid, DeviceTypeId device)
        {
            // GUID is set before the first device is added. AddAdditionalDevice does not read it,
            // so the order only matters to ToString.
            GUID = guid;
            AddAdditionalDevice(world, device);
        }

        /// <summary>
        /// Gets the worlds the config block can be found in.
        /// </summary>
        /// <value>The worlds.</value>
        public List<byte> Worlds
        {
            // Builds a new list on every read, so changing the returned list never alters
            // DevicesWithBlock. Its order follows the dictionary's enumeration.
            get
            {
                List<byte> retVal = new List<byte>();
                foreach (byte id in DevicesWithBlock.Keys)
                {
                    retVal.Add(id);
                }
                return retVal;
            }
        }

        /// <summary>
        /// Gets or sets the devices with this config block.
        /// </summary>
        /// <value>The devices with block.</value>
        public Dictionary<byte, List<DeviceStatus>> DevicesWithBlock
        {
            get
            {
                // Created lazily so a fresh instance, or one whose setter was given null, still
                // has an empty map.
                if (_devicesWithBlock == null)
                {
                    _devicesWithBlock = new Dictionary<byte, List<DeviceStatus>>();
                }
                return _devicesWithBlock;
            }
            set { _devicesWithBlock = value; }
        }

        /// <summary>
        /// Gets or sets the unique identifier.
        /// </summary>
        /// <value>The unique identifier.</value>
        public ConfigBlockGUIDStructure GUID
        {
            get { return _guid; }
            set { _guid = value; }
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
            if (DevicesWithBlock.ContainsKey(world))
            {
                // The duplicate test is per world. The same device type in another world gets its
                // own entry under that world's key. Entries are filed by world, so the World test
                // always matches here.
                foreach (DeviceStatus deviceStatus in DevicesWithBlock[world])
                {
                    if ((deviceStatus.Device == device) && (deviceStatus.World == world))
                    {
                        return; // This device is already in the list
                    }
                }
            }
            else
            {
                // The first device seen for a world creates that world's list.
                DevicesWithBlock.Add(world, new List<DeviceStatus>());
            }
            // New entries always start as available.
            DevicesWithBlock[world].Add(new DeviceStatus(world, device, true));
        }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
        public override string ToString()
        {
            StringBuilder retVal = new StringBuilder();
            // GUID can be null because the public setter accepts any value.
            if (GUID == null)
            {
                retVal.Append("No GUID");
            }
            else
            {
                retVal.Append(GUID.ToString());
            }
            // This counts worlds, not devices. Example: two devices in world 1 and one in world 4
            // give "2 Worlds".
            retVal.Append(" - Found In: " + DevicesWithBlock.Keys.Count.ToString() + " Worlds");
            return retVal.ToString();
        }
    }
}
