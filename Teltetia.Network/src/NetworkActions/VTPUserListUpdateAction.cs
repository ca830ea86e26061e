/*
 * Uploads the VTP users file bytes over FTP to RemoteDownloadVTPFolder, while
 * VTPUserListRequestAction reads the same file name from RemoteCurrentVTPFolder.
 */
using System.Net;

using Teltetia.Devices;
using Teltetia.Network.Config;

namespace Teltetia.Network.NetworkActions
{
    public class VTPUserListUpdateAction : FTPFileUpdateAction
    {
        public VTPUserListUpdateAction(byte world, DeviceTypeId mb1, IPAddress ipAddress, int portNumber, string username, string password, bool enableSsl, byte[] etapUsersFileData)
            : base(world, mb1, ipAddress, portNumber, username, password, enableSsl,
            etapUsersFileData,
            MS1ConfigurationSettings.CurrentSettings.RemoteDownloadVTPFolder + "/" + MS1ConfigurationSettings.CurrentSettings.RemoteVTAPUsersFileName)
        {
        }
    }
}
