using System.Net;
using Teltetia.Devices;
using Teltetia.Network.Config;

namespace Teltetia.Network.NetworkActions
{

  /// <summary>
  /// This class encapsulates a network action to request the VoIP log file from an MS1 device.
  /// </summary>
  public class MS1VoIPLogRequestAction : FTPFileRequestAction
  {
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
    public MS1VoIPLogRequestAction(byte world, DeviceTypeId ms1, IPAddress ipAddress, int portNumber, string username, string password, bool enableSsl)
				: base(world, ms1, ipAddress, portNumber, username, password, enableSsl, MS1ConfigurationSettings.CurrentSettings.RemoteVoIPLogFolder + @"/" + MS1ConfigurationSettings.CurrentSettings.RemoteVoIPLogFileName)
		{ }

    /// <summary>
    /// Gets the retrieved MS1 VoIP log file that was downloaded from the MS1.
    /// </summary>
    public byte[] RetrievedVoIPLogFile
    {
      // Returns the base class's downloaded bytes.
      get
      {
        return this.RetrievedFile;
      }
    }
  }
}
