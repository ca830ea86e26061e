using System;

namespace Teltetia.Gui.Config
{
    /// <summary>
    /// Config progress changed handler.
    /// </summary>
    /// <param name="source">The declaring instance.</param>
    /// <param name="world">The world.</param>
    /// <param name="progress">Percent complete.</param>
    public delegate void ConfigProgressChangedEventHandler(Object source, byte world, int progress);

    /// <summary>
    /// Config Universe progress changed handler.
    /// </summary>
    /// <param name="source">The declaring instance.</param>
    /// <param name="progress">Percent complete.</param>
    public delegate void ConfigUniverseProgressChangedEventHandler(Object source, int progress);

    /// <summary>
    /// Validation progress changed in a secify world.
    /// </summary>
    /// <param name="sender">The object that fired the event.</param>
    /// <param name="world">The world (null for all worlds).</param>
    /// <param name="progress">Percentage done.</param>
    public delegate void ValidationProgressChangedHandler(Object sender, Teltetia.Core.World world, int progress);

    /// <summary>
    /// Device progress changed handler.
    /// </summary>
    /// <param name="world">The world.</param>
    /// <param name="device">The device.</param>
    /// <param name="requiresReconfiguration">Does the device requires reconfiguration?</param>
    /// <param name="status">Device response status.</param>
    /// <param name="worldProgress">Percent complete.</param>
    /// <param name="universeProgress">Universe percent complete.</param>
    public delegate void InterrogationProgressChangedEventHandler(Teltetia.Core.World world, Teltetia.Core.HardwareDevice device,
        bool requiresReconfiguration, Teltetia.Gui.Commands.DeviceResponseStatus status, int worldProgress, int universeProgress);
	

}
