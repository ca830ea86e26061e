using System.Net;
using Teltetia.Devices;
using Teltetia.Network.Config;

namespace Teltetia.Network.NetworkActions
{
  /// <summary>
  /// Downloads the VTP audio file list from the device over FTP.
  /// </summary>
  public class VTPAudioFileListRequestAction : FTPFileRequestAction
  {
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="world"></param>
    /// <param name="mb1"></param>
    /// <param name="ipAddress"></param>
    public VTPAudioFileListRequestAction(byte world, DeviceTypeId mb1, IPAddress ipAddress, int portNumber, string username, string password, bool enableSsl)
        : base(world, mb1, ipAddress, portNumber, username, password, enableSsl, string.Format("{0}{1}{2}", MS1ConfigurationSettings.CurrentSettings.RemoteCurrentVTPFolder,
                                                                                                '/',
                                                                                                MS1ConfigurationSettings.CurrentSettings.RemoteVTPAudioFileListFileName), true)
    {
    }

    /// <summary>
    /// Gets the retrieved VTP audio file list that was downloaded from the MB1.
    /// </summary>
    public byte[] RetrievedVTPAudioFileList
    {
      get
      {
        return this.RetrievedFile;
      }
    }
  }
}
