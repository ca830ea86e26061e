using System;
using System.Globalization;
using System.Net;
using Teltetia.Devices;
using Teltetia.Network.Settings;

namespace Teltetia.Network.NetworkActions
{
  /// <summary>
  /// This class will provide the ability to remove a specific voice on a TTS1 device.
  /// </summary>
  public class TTS1RemoveVoiceAction : TCPSocketProtocolAction
  {
    private TTS1RemoveVoiceActionStates _tts1RemoveVoiceActionState;
    private string _voiceToRemove;
    private string _voiceName;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="world"></param>
    /// <param name="tts1"></param>
    /// <param name="ipAddress"></param>
    /// <param name="voiceToRemove"></param>
    public TTS1RemoveVoiceAction(byte world, DeviceTypeId tts1, IPAddress ipAddress, string voiceToRemove, string voiceName)
    {
      this.World = world;
      this.Device = tts1;
      this.IP = ipAddress;
      this.VoiceToRemove = voiceToRemove;
      this._voiceName = voiceName;
      this.Port = 8030;
    }


    #region Public properties

    /// <summary>
    /// The voice (TTS language) to remove from the TTS server
    /// </summary>
    public string VoiceToRemove
    {
      get
      {
        return this._voiceToRemove;
      }

      private set
      {
        this._voiceToRemove = value;
      }
    }

    public string VoiceName
    {
      get
      {
        return this._voiceName;
      }
    }

    #endregion

    #region Private helpers

    /// <summary>
    /// OK and FAILED both end the action; only BAD, other text or an empty reply leads to another
    /// try.
    /// </summary>
    private bool ParseRemoveInstalledVoiceResponse(string response)
    {
      bool isValidResponse = false;

      if (!string.IsNullOrEmpty(response))
      {
        response = response.ToUpper(CultureInfo.InvariantCulture);

        // Did we receive the expected "OK" response?
        if (response == OK)
        {
          isValidResponse = true;
        }
        else if (response == FAILED)
        {
          isValidResponse = true;
          this.SetStatusBit(NetworkActionStatus.Failed);
        }
        else if (response == BAD)
        {
          isValidResponse = false;
        }
      }

      return isValidResponse;
    }



    private bool SendRemoveInstalledVoiceCommand()
    {
      // CR and LF are removed so the voice name stays on one command line; a null voice sends "RV
      // \r\n".
      string voice = (this.VoiceToRemove ?? string.Empty).Replace("\r", string.Empty).Replace("\n", string.Empty);
      string command = "RV " + voice + " \r\n";
      return this.SendSingleCommand(command, this.ParseRemoveInstalledVoiceResponse);
    }

    #endregion

    #region RunNetworkActionStateMachine

    protected override void RunNetworkActionStateMachine()
    {
      base.RunNetworkActionStateMachine();
      // Set once, so the sends that the device rejects count toward the retry limit.
      this.RetryCount = 1;

      while (this._tts1RemoveVoiceActionState != TTS1RemoveVoiceActionStates.Done)
      {
        switch (this._tts1RemoveVoiceActionState)
        {
          case TTS1RemoveVoiceActionStates.WaitingToExecute:
            {
              //
              // Allow up to 6 minutes (360 seconds) to remove a voice.
              //
              this.TCPSocketReadTimeoutInMilliseconds = 360000;

              //
              // Notify TTS1 server that it needs to remove specified voice
              //
              if (this.SendRemoveInstalledVoiceCommand())
              {
                this.ChangeTTS1RemoveVoiceState(TTS1RemoveVoiceActionStates.Done);
                this.SetStatusBit(NetworkActionStatus.Finished);
              }
            }
            break;
        }

        // This check runs after each send attempt; passing the limit sets Finished and
        // FailedTooManyRetries and leaves without reaching Done.
        if (this.RetryCount > NetworkSettingsProvider.Settings.DefaultRetryLimit)
        {
          this.SetStatusBit(NetworkActionStatus.Finished | NetworkActionStatus.FailedTooManyRetries);
          return;
        }
      }
    }
    #endregion

    private void ChangeTTS1RemoveVoiceState(TTS1RemoveVoiceActionStates newState)
    {
      this._tts1RemoveVoiceActionState = newState;
    }
    //
    // This type defines the state machine for removing a voice from a TTS1 device.
    //
    private enum TTS1RemoveVoiceActionStates
    {
      WaitingToExecute,
      Done,
      Aborting
    }
  }
}
