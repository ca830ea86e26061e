using Teltetia.Core;
using Teltetia.Network;
using Teltetia.Network.Metering;
using Teltetia.Gui.AudioFiles;
using Teltetia.Network.AudioFiles;

namespace Teltetia.Gui.Services
{
    /// <summary>
    /// Network connection protocol for this GUI instance.
    /// </summary>
    public enum NetworkConnectionTypes
    {
        /// <summary>
        /// Unknown connection type.
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// Using cobranet.
        /// </summary>
        CobraNet,
        /// <summary>
        /// Using a general IP connection.
        /// </summary>
        IP
    }
}
