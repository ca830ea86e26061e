namespace Teltetia.Gui.Commands
{
    /// <summary>
    /// The response status of a device during interrogation.
    /// </summary>
    public enum DeviceResponseStatus
    {
        /// <summary>
        /// The device needs to be reconfigured.
        /// </summary>
        NeedsToReconfigure = 0,
        /// <summary>
        /// The device did not respond.
        /// </summary>
        DidNotRespond,
        /// <summary>
        /// The device is offline.
        /// </summary>
        Offline,
        /// <summary>
        /// The device is always reconfigured.
        /// </summary>
        AlwaysReconfigures,
        /// <summary>
        /// The secondary device needs to be reconfigured.
        /// </summary>
        SecondaryNeedsToReconfigure
    }
}
