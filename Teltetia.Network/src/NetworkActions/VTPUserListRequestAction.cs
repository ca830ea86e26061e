using System.Net;
using Teltetia.Devices;
using Teltetia.Network.Config;
using Teltetia.Network.NetworkActions;

namespace Teltetia.Network.NetworkActions
{
    /// <summary>
    /// This NetworkAction gets the VTP user list file from an MS1, and returns its raw file data.
    /// </summary>
    public class VTPUserListRequestAction : FTPFileRequestAction
    {
        /// <summary>
        /// The remote path is the current VTP folder plus the user list file name, read from the
        /// MS1 settings when the action is created.
        /// </summary>
        public VTPUserListRequestAction(byte world, DeviceTypeId mb1, IPAddress ipAddress, int portNumber, string username,
                                                    string password, bool enableSsl)
            : base(world, mb1, ipAddress, portNumber, username, password, enableSsl, MS1ConfigurationSettings.CurrentSettings.RemoteCurrentVTPFolder + "/" + MS1ConfigurationSettings.CurrentSettings.RemoteVTAPUsersFileName)
        {

        }

        /// <summary>
        /// Returns the VTP user list file data that was retrieved from the MS1 (if any).
        /// </summary>
        public byte[] RetrievedVTPUserList
        {
            get { return RetrievedFile; }
        }

    }
}
