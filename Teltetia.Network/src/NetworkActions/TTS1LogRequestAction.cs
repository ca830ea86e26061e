/*
 * Fetches the TTS1 system log file over FTP and exposes the downloaded bytes. The base FTP request
 * action gets the folder and file name from TTS1Config joined with "/".
 */
using System.Net;
using Teltetia.Devices;
using Teltetia.Network.Config;
using Teltetia.Network.Protocols;

namespace Teltetia.Network.NetworkActions {
    public class TTS1LogRequestAction : FTPFileRequestAction {
        #region Properties

        public byte[] RetrievedSystemLogFile {
            get {
                return RetrievedFile;
            }
        }

        #endregion


        #region Constructors

        public TTS1LogRequestAction(byte world, DeviceTypeId tts1, System.Net.IPAddress ipAddress, int portNumber, string username, string password, bool enableSsl) : base(world, tts1, ipAddress, portNumber, username, password, enableSsl, TTS1Config.RemoteLogFolder + "/" + TTS1Config.RemoteLogFileName) {
        }

        #endregion

    }
}
