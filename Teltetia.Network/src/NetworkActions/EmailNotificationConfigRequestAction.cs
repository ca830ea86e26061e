using System.Net;
using Teltetia.Devices;
using Teltetia.Network.Config;
using Teltetia.Network.NetworkActions;

namespace Teltetia.Network.NetworkActions
{
    /// <summary>
    /// This NetworkAction gets the EmailNotificationConfig file from an MS1, and returns its raw file data.
    /// </summary>
    public class EmailNotificationConfigRequestAction : FTPFileRequestAction
    {
        /// <summary>
        /// The remote path is built from the current MS1 settings when the action is created, as
        /// the current notification folder plus the config file name.
        /// </summary>
        public EmailNotificationConfigRequestAction(byte world, DeviceTypeId ms1, IPAddress ipAddress, int portNumber, string username,
                                                    string password, bool enableSsl)
            : base(world, ms1, ipAddress, portNumber, username, password, enableSsl, MS1ConfigurationSettings.CurrentSettings.RemoteCurrentEmailNotificationFolder + "/" + MS1ConfigurationSettings.CurrentSettings.RemoteEmailNotificationConfigFileName, true)
        {

        }

        /// <summary>
        /// Returns the EmailNotificationConfig file data that was retrieved from the MS1 (if any).
        /// </summary>
        public byte[] RetrievedEmailNotificationConfig
        {
            get { return RetrievedFile; }
        }

    }
}
