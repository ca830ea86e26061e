/*
 * Pairs a reading of world time with the local time it arrived, plus the sync master's config ID.
 */
using System;
using Teltetia.Devices;
using Teltetia.Network.Config;

namespace Teltetia.Network.Services
{
    public delegate void TimeInWorldUpdatedHandler(byte world, DeviceTypeId device, DateTime localGUITimeOfLastUpdate, DateTime timeInWorldAtLastUpdate, ConfigId configIdOfTimeSyncMaster);
}
