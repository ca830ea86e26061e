using System;
using System.IO;
using System.Net;
using Teltetia.Devices;
using Teltetia.Network.Config;
using Teltetia.Network.Threading;

namespace Teltetia.Network.NetworkActions
{
    /// <summary>
    ///   Implements an RS232 config update action.
    /// </summary>
    public class MS1RS232ConfigUpdateAction : FTPFileUpdateAction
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
        /// <param name="xmlBytes">
        ///   XML byte data to send to the MS1.
        /// </param>
        public MS1RS232ConfigUpdateAction( byte world, DeviceTypeId ms1, IPAddress ipAddress, int portNumber, string username, string password, bool enableSsl, byte[] xmlBytes )
            : base( world, ms1, ipAddress, portNumber, username, password, enableSsl, CreateListOfFilesToSend( xmlBytes ), CreateListOfRemotePaths( MS1ConfigurationSettings.CurrentSettings.RemoteDownloadVTPFolder + "/" + MS1ConfigurationSettings.CurrentSettings.RemoteRS232ConfigFileName ) )
        {
        }

        /// <summary>
        ///   Helper method to create a list of remote paths to send the files to, given a path to the directory
        ///   and a path to the file to replace.
        /// </summary>
        /// <param name="path">
        ///   Path to the file to replace.
        /// </param>
        /// <returns>
        ///   A list containing the remote path(s) to send a file to.
        /// </returns>
        private static System.Collections.Generic.List<string> CreateListOfRemotePaths( string path )
        {
            // One remote path is returned, built from the download VTP folder and the RS232
            // filename, and paired by position with the one file to send.
            var listOfPaths = new System.Collections.Generic.List<string> { path };
            return (listOfPaths);
        }

        /// <summary>
        ///   Helper method to create a list of files to send, given the string representation
        ///   of the XML file.
        /// </summary>
        /// <param name="xmlBytes">
        ///   Bytes of the XML file to send to the device(s).
        /// </param>
        /// <returns>
        ///   A list containing the file(s) to send to the device(s).
        /// </returns>
        private static System.Collections.Generic.List<byte[]> CreateListOfFilesToSend( byte[] xmlBytes )
        {
            // The XML bytes go into the list unchanged, and no null check is made here.
            var filesToSend = new System.Collections.Generic.List<byte[]> { xmlBytes };
            return (filesToSend);
        }
    }
}
