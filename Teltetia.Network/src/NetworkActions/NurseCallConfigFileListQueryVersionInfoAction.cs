/*
 * Asks a device on its TCP command port for the version of its nurse call config file list, using
 * a single "QN" command. RunNetworkActionStateMachine sends the command through the base
 * SendSingleCommand, which hands the reply to the instance parser. That parser forwards to the
 * static parser with this action and the private version-info object, so an accepted reply fills
 * the object that DateofGeneration and ConfigVersion read. The query repeats until a reply is
 * accepted or RetryCount passes the configured retry limit.
 */
using System;
using System.Globalization;
using System.Net;
using Teltetia.Devices;
using Teltetia.Network.Config;
using Teltetia.Network.Settings;

namespace Teltetia.Network.NetworkActions
{
  /// <summary>
  /// This class implements a function for obtaining the version information for the nurse call config file list resident on a MB1 device.
  /// </summary>
  public class NurseCallConfigFileListQueryVersionInfoAction : TCPSocketProtocolAction
  {
    #region Fields

    /// <summary>
    /// Starts at WaitingToExecute, the enum's default value, and moves to Done only once a reply
    /// has been accepted.
    /// </summary>
    private NurseCallConfigFileListQueryVersionInfoStates _nurseCallConfigFileListQueryVersionInfoState;

    /// <summary>
    /// Created at construction so both public properties can be read before any reply arrives; the
    /// parser then fills it in place.
    /// </summary>
    private NurseCallConfigFileListVersionInfo _nurseCallConfigFileListVersionInfo = new NurseCallConfigFileListVersionInfo();

    #endregion

    #region Constructor

    public NurseCallConfigFileListQueryVersionInfoAction(byte world, DeviceTypeId mb1, IPAddress ip)
    {
      this.World = world;
      this.Device = mb1;
      this.IP = ip;
      // This is the fixed port of the text command protocol; the TTS1 and VTP socket actions set
      // the same value.
      this.Port = 8030;
    }
    #endregion

    #region Public properties

    public DateTime DateofGeneration
    {
      get
      {
        return this._nurseCallConfigFileListVersionInfo.DateOfGeneration;
      }

      private set
      {
        this._nurseCallConfigFileListVersionInfo.DateOfGeneration = value;
      }
    }

    public ConfigId ConfigVersion
    {
      get
      {
        return this._nurseCallConfigFileListVersionInfo.ConfigVersion;
      }

      private set
      {
        this._nurseCallConfigFileListVersionInfo.ConfigVersion = value;
      }
    }

    private NurseCallConfigFileListQueryVersionInfoStates State
    {
      get
      {
        return this._nurseCallConfigFileListQueryVersionInfoState;
      }
    }
    #endregion

    #region Private helpers
    /// <summary>
    /// Internal and static so other code can parse the same reply format into its own version-info
    /// object. It returns true when no retry is needed. The reply is uppercased with the invariant
    /// culture and split on spaces with empty tokens dropped, so runs of spaces add no tokens. Four
    /// tokens give a ConfigId whose last two values are false and 0, while six tokens fill those
    /// values from a yes/no token and a number. BAD, any other token count, null or empty return
    /// false.
    /// </summary>
    internal static bool ParseNurseCallConfigFileListVersionResponse(string response, NetworkAction action, NurseCallConfigFileListVersionInfo nurseCallConfigFileListVersion)
    {
      bool isValidResponse = false;

      if (!string.IsNullOrEmpty(response))
      {
        response = response.ToUpper(CultureInfo.InvariantCulture);

        if (response != FAILED)
        {
          if (response != BAD)
          {
            string[] items = response.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
            if (items.Length == 4)
            {
              nurseCallConfigFileListVersion.DateOfGeneration = ExtractDateTime(items[0]);
              nurseCallConfigFileListVersion.ConfigVersion = new ConfigId(ExtractUInt32(items[1]), ExtractDateTime(items[2]), ExtractDateTime(items[3]), false, 0u);
              isValidResponse = true;
            }
            else if (items.Length == 6)
            {
              nurseCallConfigFileListVersion.DateOfGeneration = ExtractDateTime(items[0]);
              nurseCallConfigFileListVersion.ConfigVersion = new ConfigId(ExtractUInt32(items[1]), ExtractDateTime(items[2]), ExtractDateTime(items[3]), ExtractYesOrNo(items[4]), ExtractUInt32(items[5]));
              isValidResponse = true;
            }
            else
            {
              isValidResponse = false;
            }
          }
          else
          {
            isValidResponse = false;
          }
        }
        else
        {
          // Returning true stops further retries, because the device did answer. The action ends
          // with the Failed bit rather than looping, and nothing is marked when action is null.
          isValidResponse = true;
          if (action != null)
          {
            action.SetStatusBit(NetworkActionStatus.Failed);
          }
        }

      }

      return isValidResponse;
    }

    private bool ParseNurseCallConfigFileListVersionResponse(string response)
    {
      return ParseNurseCallConfigFileListVersionResponse(response, this, this._nurseCallConfigFileListVersionInfo);
    }

    private bool QueryVersion()
    {
      string command = "QN" + "\r\n";
      return this.SendSingleCommand(command, this.ParseNurseCallConfigFileListVersionResponse);
    }
    #endregion

    #region RunNetworkActionStateMachine
    protected override void RunNetworkActionStateMachine()
    {
      // The loop ends either when the state reaches Done or through the IsFinished return below.
      while (this.State != NurseCallConfigFileListQueryVersionInfoStates.Done)
      {
        switch (this.State)
        {
          case NurseCallConfigFileListQueryVersionInfoStates.WaitingToExecute:
            {
              if (this.QueryVersion())
              {
                this.SetStatusBit(NetworkActionStatus.Finished);
                this.ChangeNurseCallConfigFileListQueryVersionInfoState(NurseCallConfigFileListQueryVersionInfoStates.Done);
              }
            }
            break;
        }

        // RetryCount is only read in this class. Once it passes the limit, Finished is set and the
        // IsFinished check returns with the state still at WaitingToExecute. A destination already
        // flagged offline keeps that flag alone instead of also gaining FailedTooManyRetries.
        if (this.RetryCount > NetworkSettingsProvider.Settings.DefaultRetryLimit)
        {
          if (!this.IsStatusBitSet(NetworkActionStatus.FailedDestinationOffline))
          {
            this.SetStatusBit(NetworkActionStatus.FailedTooManyRetries);
          }

          this.SetStatusBit(NetworkActionStatus.Finished);
        }

        // Don't hog up your processor time...
        if (this.IsFinished)
        {
          return;
        }
      }
    }
    #endregion

    private void ChangeNurseCallConfigFileListQueryVersionInfoState(NurseCallConfigFileListQueryVersionInfoStates newState)
    {
      this._nurseCallConfigFileListQueryVersionInfoState = newState;
    }
    //
    // This type defines the state machine for obtaining the nurse call config file list version information.
    //
    private enum NurseCallConfigFileListQueryVersionInfoStates
    {
      WaitingToExecute,
      Done
    }
  }
}
