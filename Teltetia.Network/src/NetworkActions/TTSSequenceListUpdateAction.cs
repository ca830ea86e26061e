/*
 * Uploads TTS sequence list bytes through the FTP update base class. The target is
 * RemoteDownloadTTSFolder joined with RemoteTTSSequenceFileName, so the upload goes to the
 * download folder, not the current folder the request action reads from.
 */
using System;
using System.Net;
using Teltetia.Devices;
using Teltetia.Network.Config;

namespace Teltetia.Network.NetworkActions
{
    public class TTSSequenceListUpdateAction : FTPFileUpdateAction
    {
        public TTSSequenceListUpdateAction(Byte world, DeviceTypeId mb1, IPAddress ipAddress, Int32 portNumber, String username, String password, Boolean enableSsl, Byte[] ttsSequenceListFileData)
            : base(world, mb1, ipAddress, portNumber, username, password, enableSsl, ttsSequenceListFileData, MS1ConfigurationSettings.CurrentSettings.RemoteDownloadTTSFolder + "/" + MS1ConfigurationSettings.CurrentSettings.RemoteTTSSequenceFileName)
        {
        }
    }
}
