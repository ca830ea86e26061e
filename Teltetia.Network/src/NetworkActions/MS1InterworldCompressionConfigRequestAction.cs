using System;
using System.Net;
using Teltetia.Devices;
using Teltetia.Network.Config;

namespace Teltetia.Network.NetworkActions
{
    /// <summary>
    ///   Implements an interworld compression config request action, wherein an FTP
    ///   connection is established and the current interworld compression configuration
    ///   is retrieved from the MS1.
    /// </summary>
    public class MS1InterworldCompressionConfigRequestAction : FTPFileRequestAction
    {
        /// <summary>
        ///   Constructor.
        /// </summary>
        /// <param name="ms1">
        ///   Device Type ID of the MS1.
        /// </param>
        /// <param name="ipAddress">
        ///   IP address of the MS1.
        /// </param>
        /// <param name="portNumber">
        ///   Port number to connect on.
        /// </param>
        /// <param name="username">
        ///   Username to login to the MS1 with.
        /// </param>
        /// <param name="password">
        ///   Password to login to the MS1 with.
        /// </param>
        /// <param name="enableSsl">
        ///   True if the FTP (command channel) connection is to be secured using SSL, otherwise false.
        /// </param>
        public MS1InterworldCompressionConfigRequestAction( byte world, DeviceTypeId ms1, IPAddress ipAddress, int portNumber, string username, string password, bool enableSsl )
            : base( world, ms1, ipAddress, portNumber, username, password, enableSsl, MS1ConfigurationSettings.CurrentSettings.RemoteCurrentIWCompressionFolder + "/" + MS1ConfigurationSettings.CurrentSettings.RemoteIWCompressionConfigFileName, true )
        {
        }

        /// <summary>
        ///   The IW Compression configuration retrieved from the MS1.
        /// </summary>
        public byte[] RetrievedIWCompressionConfig
        {
            get
            {
                // This returns the base RetrievedFile. The file is read from the "current" IW
                // compression folder, while the update action writes to the "download" folder.
                return (RetrievedFile);
            }
        }
    }
}
