/*
 * Tracks a world's clock by storing the world time last received together with the local clock
 * reading at that moment, then extrapolating the current world time from local elapsed time. Copy
 * returns a new instance holding the same field values.
 */
using Teltetia.Devices;
using Teltetia.Network.Config;
using System;

namespace Teltetia.Network.Time;

/// <summary>
/// This is for a specific world.  The idea is to keep track of where
/// the world clock is, and the local system clock session for that world.
/// </summary>
internal class TimeInWorld
{
    private byte _world;
    private ConfigId _configId;
    private DeviceTypeId _sourceOfTime = new DeviceTypeId(DeviceType.NONE, 0);
    private DateTime _timeOfLastUpdate = KermitTime.TheEpoch;
    /// <summary>
    /// Stays at the epoch until set, which GetCurrentTimeInWorld treats as no world time received.
    /// </summary>
    private DateTime _timeAtLastUpdate = KermitTime.TheEpoch;

    public TimeInWorld() { }

    public byte World
    {
        get => _world;
        set => _world = value;
    }
    public DateTime TimeInWorldAtLastUpdate
    {
        get => _timeAtLastUpdate;
        set => _timeAtLastUpdate = value;

    }
    public DeviceTypeId SourceOfTime
    {
        get => _sourceOfTime;
        set => _sourceOfTime = value;

    }
    public DateTime LocalGUITimeOfLastUpdate
    {
        get => _timeOfLastUpdate;
        set => _timeOfLastUpdate = value;
    }

    public ConfigId ConfigId
    {
        get => _configId;
        set => _configId = value;
    }

    public DateTime GetCurrentTimeInWorld()
    {
        // Returns the epoch unchanged instead of extrapolating from an unset value.
        if (TimeInWorldAtLastUpdate == KermitTime.TheEpoch) { return KermitTime.TheEpoch; }
        var now = DateTime.Now;
        var guidiff = now.Subtract(LocalGUITimeOfLastUpdate);
        // Example: world time 12:00:00 recorded at local 09:30:00; at local 09:30:45 this returns
        // 12:00:45.
        return TimeInWorldAtLastUpdate.AddSeconds(guidiff.TotalSeconds);
    }

    public TimeInWorld Copy()
    {
        return new TimeInWorld
        {
            World = World,
            TimeInWorldAtLastUpdate = TimeInWorldAtLastUpdate,
            SourceOfTime = SourceOfTime,
            LocalGUITimeOfLastUpdate = LocalGUITimeOfLastUpdate,
            ConfigId = ConfigId
        };
    }
}
