/*
 * Pairs a world with a retrieval status per device, keyed by device. The dictionary starts empty
 * and only this class can replace it, though callers may add or remove entries.
 */
using System.Collections.Generic;
using Teltetia.Devices;
using Teltetia.Core;

namespace Teltetia.Gui.Logging
{
    public class WorldLogRequest
    {

	    private World mWorld;
	    public World World
	    {
		    get { return mWorld; }
		    set { mWorld = value; }
	    }

	    private Dictionary<DeviceTypeId,DeviceLogRetrievalStatus> mDevices;
	    public Dictionary<DeviceTypeId,DeviceLogRetrievalStatus> Devices
	    {
		    get { return mDevices; }
			private set { mDevices = value; }
	    }

        public WorldLogRequest(World world)
        {
            World = world;
            Devices = new Dictionary<DeviceTypeId, DeviceLogRetrievalStatus>();
        }
    }
}
