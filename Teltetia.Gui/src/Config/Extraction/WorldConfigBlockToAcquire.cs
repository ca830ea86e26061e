using System.Collections.Generic;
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
	public class WorldConfigBlockToAcquire
	{

        /// <summary>
        /// The unique identifier
        /// </summary>
        private ConfigBlockGUIDStructure _guid;
		/// <summary>
		/// The devices with block
		/// </summary>
		private List<DeviceStatus> _devicesWithBlock;
        /// <summary>
        /// The world identifier
        /// </summary>
        private byte _world;
        /// <summary>
        /// The being acquired
        /// </summary>
        private bool _beingAcquired;

		/// <summary>
		/// Initializes a new instance of the <see cref="WorldConfigBlockToAcquire"/> class.
		/// </summary>
		/// <param name="world">The world.</param>
		/// <param name="guid">The unique identifier.</param>
		/// <param name="device">The device.</param>
		public WorldConfigBlockToAcquire(byte world, ConfigBlockGUIDStructure guid, DeviceTypeId device)
		{
            // World is fixed here, but AddAdditionalDevice takes its own world. A later call with
            // a different world stores a status whose World differs from this object's World.
            World = world;
			GUID = guid;
			AddAdditionalDevice(world, device);
		}

        /// <summary>
        /// Adds the additional device.
        /// </summary>
        /// <param name="world">The world.</param>
        /// <param name="device">The device.</param>
		public void AddAdditionalDevice(byte world, DeviceTypeId device)
		{
			// Linear search of a single flat list. A match needs both the same device and the same
			// world.
			foreach (DeviceStatus deviceStatus in DevicesWithBlock)
			{
                if ((deviceStatus.Device == device) && (deviceStatus.World == world))
                {
                    return; // This device has already been added
                }
			}
			// New entries always start as available.
			DevicesWithBlock.Add(new DeviceStatus(world, device, true));
		}

        /// <summary>
        /// Gets or sets the world.
        /// </summary>
        /// <value>The world.</value>
        public byte World
        {
            get { return _world; }
            set { _world = value; }
        }

		/// <summary>
		/// Gets or sets the devices with this config block.
		/// </summary>
		/// <value>The devices with block.</value>
		public List<DeviceStatus> DevicesWithBlock
		{
			get
			{
				// Created lazily so the list is never null on read.
				if (_devicesWithBlock == null)
				{
					_devicesWithBlock = new List<DeviceStatus>();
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
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
        public override string ToString()
        {
            string retVal = "World: " + World.ToString() + " - ";
            // GUID can be null because the public setter accepts any value.
            if (GUID == null)
            {
                retVal += "No GUID";
            }
            else
            {
                retVal += GUID.ToString();
            }
            // This counts device entries. Example: one device added twice and another once give "2
            // Devices".
            retVal = retVal + " - Found In: " + DevicesWithBlock.Count.ToString() + " Devices";
            return retVal;
        }
    }
}
