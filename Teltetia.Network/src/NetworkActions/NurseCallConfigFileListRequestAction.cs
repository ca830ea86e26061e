using System.Net;
using Teltetia.Devices;
using Teltetia.Network.Config;

namespace Teltetia.Network.NetworkActions
{
  /// <summary>
  /// This class implements a network request action for requesting a file from a Teltetia device.
  /// </summary>
	public class NurseCallConfigFileListRequestAction : FTPFileRequestAction
  {
    #region properties


    /// <summary>
    /// Gets the retrieved nurse call config file list that was downloaded from the device.
    /// </summary>
    public byte[] RetrievedNurseCallConfig
    {
      get
      {
        return this.RetrievedFile;
      }
    }

    #endregion

    #region Construction

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="world"></param>
    /// <param name="ms1"></param>
    /// <param name="ipAddress"></param>
    /// <param name="portNumber"></param>
    /// <param name="username"></param>
    /// <param name="password"></param>
    /// <param name="enableSsl"></param>
    public NurseCallConfigFileListRequestAction(byte world, DeviceTypeId ms1, IPAddress ipAddress, int portNumber, string username, string password, bool enableSsl)
      : base(world, ms1, ipAddress, portNumber, username, password, enableSsl, MS1ConfigurationSettings.CurrentSettings.RemoteCurrentNurseCallFolder + @"/" + MS1ConfigurationSettings.CurrentSettings.RemoteNurseCallFileListName, true)
    {
    }

    #endregion

  }
}
