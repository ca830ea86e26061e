using System.Net;
using Teltetia.Devices;
using Teltetia.Network.Config;

namespace Teltetia.Network.NetworkActions
{

  /// <summary>
  /// This class encapsulates a network action to request the system log file from an MS1 device.
  /// </summary>
  public class MS1SystemLogRequestAction : FTPFileRequestAction
  {
    public delegate void ProgressChangedHandler(object sender, NetworkActionStatus status, int percentComplete, string text);


    /// <summary>
    /// Notifies when thesystem log file transfer has changed values.
    /// </summary>
    public static event ProgressChangedHandler LogRequestProgressChanged;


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
    public MS1SystemLogRequestAction(byte world, DeviceTypeId ms1, IPAddress ipAddress, int portNumber, string username, string password, bool enableSsl)
				: base(world, ms1, ipAddress, portNumber, username, password, enableSsl, MS1ConfigurationSettings.CurrentSettings.RemoteLogFolder + @"/" + MS1ConfigurationSettings.CurrentSettings.RemoteLogFileName)
		{
      // The instance event is relayed to the static event so listeners need no reference to each
      // action.
      ProgressChanged += new Teltetia.Network.NetworkActions.ProgressChangedHandler(MS1SystemLogRequestAction_ProgressChanged);
    }

    /// <summary>
    /// Gets the retrieved MS1 system log file that was downloaded from the MS1.
    /// </summary>
    public byte[] RetrievedSystemLogFile
    {
      get
      {
        return this.RetrievedFile;
      }
    }

    /// <summary>
    /// The sender passed on is the one the base raised, not necessarily this action.
    /// </summary>
    private void MS1SystemLogRequestAction_ProgressChanged(object sender, NetworkActionStatus status, int percentComplete, string text)
    {
      // With no subscribers the progress is dropped.
      if (LogRequestProgressChanged != null)
      {
        LogRequestProgressChanged(sender, status, percentComplete, text);
      }
    }
  }
}
