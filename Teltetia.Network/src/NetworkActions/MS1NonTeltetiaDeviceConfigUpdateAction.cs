#region Using Directives

using System.Collections.Generic;
using System.Net;

using Teltetia.Devices;
using Teltetia.Network.Config;

#endregion Using Directives

namespace Teltetia.Network.NetworkActions
{
    #region Classes

    /// <summary>
    /// NetworkAction to download Non-Teltetia device configuration to an MS1 device
    /// </summary>
    public class MS1NonTeltetiaDeviceConfigUpdateAction : FTPFileUpdateAction
    {
        #region Constructors

        /// <summary>
        /// Create a new MS1NonTeltetiaDeviceConfigUpdateAction
        /// </summary>
        /// <param name="world">world ID</param>
        /// <param name="ms1">MS1 device</param>
        /// <param name="ipAddress">IP Address</param>
        /// <param name="portNumber">Port number</param>
        /// <param name="username">FTP username</param>
        /// <param name="password">FTP password</param>
        /// <param name="enableSsl">Enable SSL for the connection</param>
        /// <param name="xmlBytes">XML bytes to download</param>
        public MS1NonTeltetiaDeviceConfigUpdateAction(byte world, DeviceTypeId ms1, IPAddress ipAddress, int portNumber, string username, string password, bool enableSsl, byte[] xmlBytes)
            : base(world, ms1, ipAddress, portNumber, username, password, enableSsl, CreateListOfFilesToSend(xmlBytes), CreateListOfRemotePaths(MS1ConfigurationSettings.CurrentSettings.RemoteDownloadNonTeltetiaDeviceFolder + "/" + MS1ConfigurationSettings.CurrentSettings.RemoteNonTeltetiaDeviceConfigFileName))
        {
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// A single path paired with the single file from CreateListOfFilesToSend; both lists must
        /// keep the same length.
        /// </summary>
        static private List<string> CreateListOfRemotePaths(string path)
        {
            return new List<string>() { path };
        }
        static private List<byte[]> CreateListOfFilesToSend(byte[] xmlBytes)
        {
            return new List<byte[]>() { xmlBytes };
        }

        #endregion Methods
    }

    /// <summary>
    /// NetworkAction to update the PC with the completed state of the Non-Teltetia device configuration file on an MS1 device
    /// </summary>
    public class MS1NonTeltetiaDeviceConfigUpdateCompletedAction : MS1NotifyConfigServerOfUpdateAction
    {
        #region Constructors

        /// <summary>
        /// Create a new MS1NonTeltetiaDeviceConfigUpdateCompletedAction
        /// </summary>
        /// <param name="world">World ID</param>
        /// <param name="ms1">MS1 device</param>
        /// <param name="ip">IP Address</param>
        public MS1NonTeltetiaDeviceConfigUpdateCompletedAction(byte world, DeviceTypeId ms1, IPAddress ip)
            : base(world, ms1, ip, "UNVD")
        {
        }

        #endregion Constructors
    }

    /// <summary>
    /// NetworkAction to request the current Non-Teltetia device file from an MS1 device
    /// </summary>
    public class MS1NonTeltetiaDeviceConfigRequestAction : FTPFileRequestAction
    {
        #region Constructors

        /// <summary>
        /// Create a new MS1NonTeltetiaDeviceConfigRequestAction
        /// </summary>
        /// <param name="world">world ID</param>
        /// <param name="ms1">MS1 device</param>
        /// <param name="ipAddress">IP Address</param>
        /// <param name="portNumber">Port number</param>
        /// <param name="username">FTP username</param>
        /// <param name="password">FTP password</param>
        /// <param name="enableSsl">Enable SSL for the connection</param>
        public MS1NonTeltetiaDeviceConfigRequestAction(byte world, DeviceTypeId ms1, IPAddress ipAddress, int portNumber, string username, string password, bool enableSsl)
            : base(world, ms1, ipAddress, portNumber, username, password, enableSsl, MS1ConfigurationSettings.CurrentSettings.RemoteCurrentNonTeltetiaDeviceFolder + "/" + MS1ConfigurationSettings.CurrentSettings.RemoteNonTeltetiaDeviceConfigFileName, true)
        {
        }

        #endregion Constructors
        #region Properties

        /// <summary>
        /// Get the Non-Vociadevice file that was retrieved
        /// </summary>
        public byte[] RetrievedNonTeltetiaDeviceConfig
        {
            // Holds whatever the base request action retrieved, so it has content only after the
            // action has run.
            get { return RetrievedFile; }
        }

        #endregion Properties
    }

    #endregion Classes
}
