#region Using Directives

using System.Net;

using Teltetia.Devices;

#endregion Using Directives

namespace Teltetia.Network.NetworkActions
{
    #region Classes

    /// <summary>
    /// NetworkAction to update the PC with the completed state of the nurse call file list on an MS1 device
    /// </summary>
    public class NurseCallFileListUpdateCompletedAction : MS1NotifyConfigServerOfUpdateAction
    {
        #region Constructors

        /// <summary>
        /// Create a new NurseCallFileListUpdateCompletedAction
        /// </summary>
        /// <param name="world">World ID</param>
        /// <param name="ms1">MS1 device</param>
        /// <param name="ip">IP Address</param>
        public NurseCallFileListUpdateCompletedAction(byte world, DeviceTypeId ms1, IPAddress ip)
            : base(world, ms1, ip, "UNC")
        {
        }

        #endregion Constructors
    }

    #endregion Classes
}
