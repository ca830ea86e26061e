using System;
using System.Net;
using Teltetia.Devices;
using Teltetia.Network.Config;

namespace Teltetia.Network.NetworkActions
{
    /// <summary>
    ///   Implements an RS232 config request action, wherein an FTP
    ///   connection is established and the current RS232 configuration
    ///   is retrieved from the MS1.
    /// </summary>
    public class MS1RS232ConfigRequestAction : FTPFileRequestAction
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
        public MS1RS232ConfigRequestAction( byte world, DeviceTypeId ms1, IPAddress ipAddress, int portNumber, string username, string password, bool enableSsl )
            : base( world, ms1, ipAddress, portNumber, username, password, enableSsl, MS1ConfigurationSettings.CurrentSettings.RemoteCurrentVTPFolder + "/" + MS1ConfigurationSettings.CurrentSettings.RemoteRS232ConfigFileName, true )
        {
        }

        /// <summary>
        ///   The RS232 configuration retrieved from the MS1.
        /// </summary>
        public byte[] RetrievedRS232Config
        {
            get
            {
                // This is the raw bytes of the RS232 file, read from the "current" VTP folder. The
                // update action writes to the "download" VTP folder.
                return (RetrievedFile);
            }
        }
    }
}
