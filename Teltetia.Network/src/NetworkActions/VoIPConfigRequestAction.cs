using System.Net;
using Teltetia.Devices;
using Teltetia.Network.Config;

namespace Teltetia.Network.NetworkActions
{
    /// <summary>
    /// Allows the retrieval of a VoIP Config file from the current MS1 module via FTP, by using the FTPFileRequestAction to retrieve the VoIP configuration file.
    /// </summary>
    public class VoIPConfigRequestAction : FTPFileRequestAction
    {
        /// <summary>
        /// Instantiates an action object to retrieve the VoIP configuration file from the MS1 current VoIP folder using the username and password provided.
        /// </summary>
        /// <param name="mb1">MS1 Module containing the file to be retrieved by this action.</param>
        /// <param name="portNumber">Port the FTP service is running on.</param>
        /// <param name="username">FTP username</param>
        /// <param name="password">FTP password</param>
        /// <param name="enableSsl">True to attempt to make the connection over SSL.</param>
        public VoIPConfigRequestAction(byte world, DeviceTypeId mb1, IPAddress ipAddress, int portNumber, string username, string password, bool enableSsl)
            : base(world, mb1, ipAddress, portNumber, username, password, enableSsl, MS1ConfigurationSettings.CurrentSettings.RemoteCurrentVoIPFolder + "/" + MS1ConfigurationSettings.CurrentSettings.RemoteVoIPConfigFileName)
        {

        }

        /// <summary>
        /// Retrieves the VoIP Config File retrieved from the device, returns null if the file hasn't been retrieved yet.
        /// </summary>
        public byte[] RetrievedVOIPConfigFile
        {
            get
            {
                // Stays null until the base FTP action has fetched the file, so callers must wait
                // for the action to finish before reading this.
                return RetrievedFile;
            }
        }
    }
}
