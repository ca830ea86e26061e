/*
 * Uploads one VTP audio file list through the FTP update base, to the configured download VTP
 * folder under the configured list file name, with the two joined by a slash.
 */
using System.Net;
using Teltetia.Devices;
using Teltetia.Network.Config;

namespace Teltetia.Network.NetworkActions
{
  /// <summary>
  /// Adds only a constructor; all other behaviour comes from FTPFileUpdateAction, which is given
  /// the data and one remote path.
  /// </summary>
  public class VTPAudioFileListUpdateAction : FTPFileUpdateAction
  {
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="world"></param>
    /// <param name="mb1"></param>
    /// <param name="ipAddress"></param>
    /// <param name="vtpAudioFileListFileData"></param>
    public VTPAudioFileListUpdateAction(byte world, DeviceTypeId mb1, IPAddress ipAddress, int portNumber, string username, string password, bool enableSsl, byte[] vtpAudioFileListFileData)
        : base(world, mb1, ipAddress, portNumber, username, password, enableSsl, vtpAudioFileListFileData, string.Format("{0}{1}{2}", MS1ConfigurationSettings.CurrentSettings.RemoteDownloadVTPFolder,
                                                                                                                '/',
                                                                                                                MS1ConfigurationSettings.CurrentSettings.RemoteVTPAudioFileListFileName))
		{ }
	}
}
