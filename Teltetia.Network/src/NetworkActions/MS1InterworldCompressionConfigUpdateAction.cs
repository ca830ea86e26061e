using System;
using System.IO;
using System.Net;
using Teltetia.Devices;
using Teltetia.Network.Config;
using Teltetia.Network.Threading;

namespace Teltetia.Network.NetworkActions
{
    /// <summary>
    ///   Implements an interworld compression config update action.
    /// </summary>
    public class MS1InterworldCompressionConfigUpdateAction : FTPFileUpdateAction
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
        public MS1InterworldCompressionConfigUpdateAction( byte world, DeviceTypeId ms1, IPAddress ipAddress, int portNumber, string username, string password, bool enableSsl, byte[] xmlBytes )
            : base( world, ms1, ipAddress, portNumber, username, password, enableSsl, CreateListOfFilesToSend( xmlBytes ), CreateListOfRemotePaths( MS1ConfigurationSettings.CurrentSettings.RemoteDownloadIWCompressionFolder + "/" + MS1ConfigurationSettings.CurrentSettings.RemoteIWCompressionConfigFileName ) )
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
            // A single remote path is returned. It is paired with the single file from
            // CreateListOfFilesToSend.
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
            // xmlBytes is passed on as given, and no null check is made here.
            var filesToSend = new System.Collections.Generic.List<byte[]> { xmlBytes };
            return (filesToSend);
        }
    }
}
