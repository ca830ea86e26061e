using System;
namespace Teltetia.Gui
{
    /// <summary>
    /// Event Type Enumerations.
    /// </summary>
    public enum EventType
    {
        /// <summary>
        /// an internal world connection is established.
        /// </summary>
        InterWordConnectionEstablished,
        /// <summary>
        /// An internal world connection is lost.
        /// </summary>
        InterWorldConnectionLost,

        /// <summary>
        /// There is a mismatch between internal network connections and the internal network config on the node.
        /// in a  redundant network.
        /// </summary>
        InterWorldConnectionMismatch,
        /// <summary>
        /// A core entity has been added
        /// </summary>
        CoreEntityAdded,
        /// <summary>
        /// A core entity has been deleted.
        /// </summary>
        CoreEntityDeleted,
        /// <summary>
        /// A core entity has been updated.
        /// </summary>
        CoreEntityUpdated,
        /// <summary>
        /// The State of the Configuration Service has changed.
        /// </summary>
        ConfigServiceStateChanged,
        /// <summary>
        /// A provider has been updated.
        /// </summary>
        DeviceStatusUpdate,
        /// <summary>
        /// An alarm status has been updated on an IL-1.
        /// </summary>
        AlarmUpdate,
        /// <summary>
        /// An entity's id changed.
        /// </summary>
        EntityIdChanged,
        /// <summary>
        /// The time in world has been updated for a device.
        /// </summary>
        TimeInWorldUpdated,
        /// <summary>
        /// Network security credentials status has been verified.
        /// </summary>
        NetworkSecurityVerified,
        /// <summary>
        /// Progress on log retrieval in the GUI.
        /// </summary>
        LogRetreivalProgress,
        /// <summary>
        /// GUI log file retrieval is complete.
        /// </summary>
        LogRetreivalComplete
    }

}
