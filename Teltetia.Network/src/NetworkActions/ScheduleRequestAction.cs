/*
 * Fetches the schedule file through the FTP download action. The remote path is built once, at
 * construction, from the current configuration's schedule folder and file name joined with "/".
 */
using System.Net;

using Teltetia.Devices;
using Teltetia.Network.FTP;
using Teltetia.Network.Settings;
using Teltetia.Network.Config;
using Teltetia.Network.Services;

namespace Teltetia.Network.NetworkActions
{
    public class ScheduleRequestAction : FTPFileRequestAction
    {
        public ScheduleRequestAction(byte world, DeviceTypeId mb1, IPAddress ipAddress, int portNumber, string username, string password, bool enableSsl)
            : base(world, mb1, ipAddress, portNumber, username, password, enableSsl, MS1ConfigurationSettings.CurrentSettings.RemoteCurrentScheduleFolder + "/" + MS1ConfigurationSettings.CurrentSettings.RemoteScheduleFileName)
        {

        }

        /// <summary>
        /// Null before the action runs and after a failed download.
        /// </summary>
        public byte[] RetrievedSchedule
        {
            get { return this.RetrievedFile; }
        }
    }
}
