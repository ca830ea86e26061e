/*
 * Downloads the TTS sequence list file through the FTP request base class and exposes the
 * retrieved bytes. The remote path joins RemoteCurrentTTSFolder and RemoteTTSSequenceFileName,
 * both read from MS1ConfigurationSettings when the action is constructed.
 */
using System;
using Teltetia.Devices;
using Teltetia.Network.Config;

namespace Teltetia.Network.NetworkActions
{
    public class TTSSequenceListRequestAction : FTPFileRequestAction
    {
        public TTSSequenceListRequestAction(Byte world, DeviceTypeId mb1, System.Net.IPAddress ipAddress, Int32 port, String username, String password, bool enableSsl)
            : base(world, mb1, ipAddress, port, username, password, enableSsl, MS1ConfigurationSettings.CurrentSettings.RemoteCurrentTTSFolder + "/" + MS1ConfigurationSettings.CurrentSettings.RemoteTTSSequenceFileName)
        {

        }

        /// <summary>
        /// Returns RetrievedFile from the base class unchanged, so its contents depend on the
        /// download having run.
        /// </summary>
        public Byte[] RetrievedTTSSequenceList
        {
            get { return RetrievedFile; }
        }
    }
}
