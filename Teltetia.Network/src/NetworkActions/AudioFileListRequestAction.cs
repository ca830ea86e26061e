/*
 * Points the base FTP file request at the audio file list under the remote current audio files
 * root folder, and turns the retrieved file into an MS1AudioFileList on its first read.
 */
using System.Net;
using Teltetia.Devices;
using Teltetia.Framework.Xml;
using Teltetia.Network.AudioFiles;
using Teltetia.Network.Config;

namespace Teltetia.Network.NetworkActions
{
    public class AudioFileListRequestAction : FTPFileRequestAction
    {
        private MS1AudioFileList _mb1AudioFileList;

        public AudioFileListRequestAction(byte world, DeviceTypeId mb1, IPAddress ipAddress, int portNumber, string username, string password, bool enableSsl)
            : base(world, mb1, ipAddress, portNumber, username, password, enableSsl, MS1ConfigurationSettings.CurrentSettings.RemoteCurrentAudioFilesRootFolder + "/" + MS1ConfigurationSettings.CurrentSettings.RemoteAudioFileList)
        {
            // Constructor purposefully left empty.
        }

        public MS1AudioFileList RetreivedMB1AudioFileList
        {
            get
            {
                // Deserializes only once a file has been retrieved and while nothing is cached; a
                // null result is not kept, so a later read tries again.
                if ((_mb1AudioFileList == null) && (RetrievedFile != null))
                {
                    _mb1AudioFileList = GenericXmlStreamer.RunDeSerialization<MS1AudioFileList>(RetrievedFile);
                }
                return _mb1AudioFileList;
            }
            private set { _mb1AudioFileList = value; }
        }
    }
}
