/*
 * Requests the live interworld paging configuration file over FTP, from a remote path built from
 * the current MS1 settings folder and file name joined by "/".
 */
using System.Net;
using Teltetia.Devices;
using Teltetia.Network.Config;

namespace Teltetia.Network.NetworkActions
{
    public class LiveInterworldPagingConfigRequestAction : FTPFileRequestAction
    {
        public LiveInterworldPagingConfigRequestAction(byte world, DeviceTypeId ms1, IPAddress ipAddress, int portNumber, string username, string password, bool enableSsl)
            : base(
            world,
            ms1,
            ipAddress,
            portNumber,
            username,
            password,
            enableSsl,
            MS1ConfigurationSettings.CurrentSettings.RemoteCurrentLiveInterworldPagingFolder + "/" + MS1ConfigurationSettings.CurrentSettings.RemoteInterworldLivePagingConfigFileName)
        {
        }

        /// <summary>
        /// Returns the inherited RetrievedFile under a name specific to this file.
        /// </summary>
        public byte[] RetrievedLiveInterworldPagingConfigFile
        {
            get { return this.RetrievedFile; }
        }
    }
}
