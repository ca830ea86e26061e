using System;
using System.Net;
using Teltetia.Devices;
using Teltetia.Network.Config;

namespace Teltetia.Network.NetworkActions
{
    /// <summary>
    ///   Implements a nurse call config request action, wherein an FTP
    ///   connection is established and the current nurse call configuration
    ///   is retrieved from the MS1.
    /// </summary>
    public class NurseCallConfigRequestAction : FTPFileRequestAction
    {
        private DeviceTypeId tts;

        /// <summary>
        ///   Constructor.
        /// </summary>
        /// <param name="ms1">
        ///   Device Type ID of the MS1.
        /// </param>
        /// <param name="tts">
        ///   Device Type ID the TTS device.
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
        public NurseCallConfigRequestAction( byte world, DeviceTypeId ms1, IPAddress ipAddress, int portNumber, string username, string password, bool enableSsl, DeviceTypeId tts )
            : base( world, ms1, ipAddress, portNumber, username, password, enableSsl, MS1ConfigurationSettings.CurrentSettings.RemoteCurrentNurseCallFolder + "/" + MS1ConfigurationSettings.CurrentSettings.GenerateLocalNurseCallFilename( tts.DeviceId ), true )
        {
            // The TTS id is kept so the caller can tell which TTS the retrieved file belongs to.
            // The remote filename was already derived from tts.DeviceId in the base call, giving
            // one file per TTS.
            this.tts = tts;
        }

        /// <summary>
        ///   The Nurse Call configuration for a TTS retrieved from the MS1.
        /// </summary>
        public byte[] RetrievedNurseCallConfig
        {
            get
            {
                // This is the raw file bytes from the base FTP request, and no parsing is done
                // here.
                return (RetrievedFile);
            }
        }

        /// <summary>
        ///   Holds the device type ID of the TTS device related to the nurse call config contents.
        /// </summary>
        public DeviceTypeId TTS
        {
            get
            {
                return (tts);
            }
        }
    }
}
