/*
 * Uploads a schedule file through the FTP update action, with the remote path taken from the
 * current MS1 configuration settings.
 */
using System.Net;
using Teltetia.Devices;
using Teltetia.Network.Config;
using Teltetia.Network.Settings;

namespace Teltetia.Network.NetworkActions
{
    public class ScheduleUpdateAction : FTPFileUpdateAction
    {
        /// <summary>
        /// The target path is the configured schedule folder, a "/" separator and the configured
        /// file name, read once when the action is constructed.
        /// </summary>
        public ScheduleUpdateAction(byte world, DeviceTypeId mb1, IPAddress ipAddress, int portNumber,
        string username, string password, bool enableSsl, byte[] localFileData)
            : base(world, mb1, ipAddress, portNumber, username, password, enableSsl, localFileData,
                    MS1ConfigurationSettings.CurrentSettings.RemoteDownloadScheduleFolder + "/" + MS1ConfigurationSettings.CurrentSettings.RemoteScheduleFileName)
        {
        }
    }
}
