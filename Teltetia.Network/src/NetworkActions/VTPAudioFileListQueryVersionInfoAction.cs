/*
 * Asks a device on its TCP command port for the version of its VTP audio file list with a single
 * "QVTP" command and exposes the parsed generation date and ConfigId. The instance parser passes
 * this action and its private version-info object to the static parser, so an accepted reply fills
 * the object that DateofGeneration and ConfigVersion read. The loop sends the query until a reply
 * is accepted or RetryCount passes the retry limit, then returns through the IsFinished check.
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
  /// This class implements a function for obtaining the version information for the VTP Audio File List resident on a MS1 or MB1 device.
  /// </summary>
  public class VTPAudioFileListQueryVersionInfoAction : TCPSocketProtocolAction
  {
    #region Fields
    private VTPAudioFileListQueryVersionInfoStates _vtpAudioFileListQueryVersionInfoState;

    /// <summary>
    /// Created at construction so the properties can be read before any reply arrives; the parser
    /// updates it in place.
    /// </summary>
    private VTPAudioFileListVersionInfo _vtpAudioFileListVersionInfo = new VTPAudioFileListVersionInfo();
    #endregion

    #region Constructor
    public VTPAudioFileListQueryVersionInfoAction(byte worldId, DeviceTypeId mb1, IPAddress ip)
    {
      this.World = worldId;
      this.Device = mb1;
      this.IP = ip;
      // This is the fixed port of the text command protocol, the same one the other socket actions
      // use.
      this.Port = 8030;
    }
    #endregion

    #region Public properties

    public DateTime DateofGeneration 
    { 
      get 
      {
        return this._vtpAudioFileListVersionInfo.DateOfGeneration;
      } 
      
      private set 
      { 
        this._vtpAudioFileListVersionInfo.DateOfGeneration = value; 
      } 
    }

    public ConfigId ConfigVersion
    {
      get
      {
        return this._vtpAudioFileListVersionInfo.ConfigVersion;
      }

      private set
      {
        this._vtpAudioFileListVersionInfo.ConfigVersion = value;
      }
    }

    private VTPAudioFileListQueryVersionInfoStates State
    {
      get
      {
        return this._vtpAudioFileListQueryVersionInfoState;
      }
    }
    #endregion

    #region Private helpers
    /// <summary>
    /// Returns true when no retry is needed. The reply is uppercased with the invariant culture and
    /// split on spaces, dropping empty tokens. With four tokens, the first is the generation date,
    /// followed by a number and two dates for the ConfigId, whose last two values become false and
    /// 0. Six tokens add a yes/no token and a number for those values. FAILED returns true and
    /// marks action Failed when action is not null. BAD, other token counts, null or empty return
    /// false and leave the object unchanged.
    /// </summary>
    internal static bool ParseVTPAudioFileListVersionResponse(string response, NetworkAction action, VTPAudioFileListVersionInfo vtpAudioFileListVersion)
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
              vtpAudioFileListVersion.DateOfGeneration = ExtractDateTime(items[0]);
              vtpAudioFileListVersion.ConfigVersion = new ConfigId(ExtractUInt32(items[1]), ExtractDateTime(items[2]), ExtractDateTime(items[3]), false, 0u);
              isValidResponse = true;
            }
            else if (items.Length == 6)
            {
              vtpAudioFileListVersion.DateOfGeneration = ExtractDateTime(items[0]);
              vtpAudioFileListVersion.ConfigVersion = new ConfigId(ExtractUInt32(items[1]), ExtractDateTime(items[2]), ExtractDateTime(items[3]), ExtractYesOrNo(items[4]), ExtractUInt32(items[5]));
              isValidResponse = true;
            }
            else
            {
              isValidResponse = false;
              return isValidResponse;
            }
          }
          else
          {
            isValidResponse = false;
            return isValidResponse;
          }
        }
        else
        {
          isValidResponse = true;
          if (action != null)
          {
            action.SetStatusBit(NetworkActionStatus.Failed);
          }

          return isValidResponse;
        }
      }

      return isValidResponse;
    }

    private bool ParseVTPAudioFileListVersionResponse(string response)
    {
      return ParseVTPAudioFileListVersionResponse(response, this, this._vtpAudioFileListVersionInfo);
    }

    private bool QueryVersion()
    {
      string command = "QVTP" + "\r\n";
      return this.SendSingleCommand(command, this.ParseVTPAudioFileListVersionResponse);
    }
    #endregion

    #region RunNetworkActionStateMachine
    /// <summary>
    /// Unlike the TTS1 actions, this method does not call the base state machine first.
    /// </summary>
    protected override void RunNetworkActionStateMachine()
    {
      while (this.State != VTPAudioFileListQueryVersionInfoStates.Done)
      {
        switch (this.State)
        {
          case VTPAudioFileListQueryVersionInfoStates.WaitingToExecute:
            {
              if (this.QueryVersion())
              {
                this.SetStatusBit(NetworkActionStatus.Finished);
                this.ChangeVTPAudioFileListQueryVersionInfoState(VTPAudioFileListQueryVersionInfoStates.Done);
              }
            }
            break;
        }

        // This class only compares RetryCount with the limit. Past it, an offline flag stays the
        // only failure reason; otherwise FailedTooManyRetries is added, and Finished makes the
        // next check return.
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

    private void ChangeVTPAudioFileListQueryVersionInfoState(VTPAudioFileListQueryVersionInfoStates newState)
    {
      this._vtpAudioFileListQueryVersionInfoState = newState;
    }
    //
    // This type defines the state machine for obtaining the VTP Audio File List version information.
    //
    private enum VTPAudioFileListQueryVersionInfoStates
    { 
      WaitingToExecute, 
      Done
    }
  }
}
