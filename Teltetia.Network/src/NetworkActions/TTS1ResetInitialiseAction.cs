/*
 * Sends a reset-and-initialise command, "RI", to a TTS1 device on its TCP command port and accepts
 * an OK or FAILED reply. The socket read timeout comes from the reset-initialise period in the
 * network settings. Each send first increments RetryCount, and the loop stops on an accepted reply
 * or once the count passes the retry limit.
 */
using System;
using System.Globalization;
using System.Net;
using Teltetia.Devices;
using Teltetia.Network.Settings;

namespace Teltetia.Network.NetworkActions
{
  /// <summary>
  /// This class will provide the ability to initiate and perform a Reset and Initialise operation on a TTS1 device.
  /// </summary>
  public class TTS1ResetInitialiseAction : TCPSocketProtocolAction
  {
    private TTS1ResetInitialiseStates _tts1ResetInitialiseState;

    public TTS1ResetInitialiseAction(byte world, DeviceTypeId tts1, IPAddress ip)
    {
      this.World = world;
      this.Device = tts1;
      this.IP = ip;
      this.Port = 8030;
      // Set in the constructor, so this timeout applies to every attempt made by this action.
      this.TCPSocketReadTimeoutInMilliseconds = NetworkSettingsProvider.Settings.ResetInitialiseTimeoutPeriodInMilliseconds;
    }


    #region properties
    private TTS1ResetInitialiseStates State
    {
      get
      {
        return this._tts1ResetInitialiseState;
      }
    }

    #endregion

    #region RunNetworkActionStateMachine
    protected override void RunNetworkActionStateMachine()
    {
      base.RunNetworkActionStateMachine();

      while (this.State != TTS1ResetInitialiseStates.Done)
      {
        switch (this.State)
        {
          case TTS1ResetInitialiseStates.WaitingToExecute:
            {
              // The send raises RetryCount before each attempt. With a limit of 3, the fourth
              // failed send brings the count to 4 and the check below finishes the action.
              if (this.SendResetInitialiseTTS1Command())
              {
                // The counter is reset before the limit check later in this same pass.
                this.ResetRetryCounter();
                this.ChangeTTS1ResetInitialiseState(TTS1ResetInitialiseStates.Done);
                this.SetStatusBit(NetworkActionStatus.Finished);
              }
            }
            break;
        }

        if (this.RetryCount > NetworkSettingsProvider.Settings.DefaultRetryLimit)
        {
          // A destination already flagged offline keeps that as its only failure reason.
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

    /// <summary>
    /// OK and FAILED return true so that no retry follows, and FAILED also sets the Failed bit.
    /// BAD, any other text, null or empty return false.
    /// </summary>
    private bool ParseTTS1ResetInitialiseResponse(string response)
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

    private bool SendResetInitialiseTTS1Command()
    {
      this.RetryCount++;
      string command = "RI\r\n";
      return this.SendSingleCommand(command, this.ParseTTS1ResetInitialiseResponse);
    }


    private void ChangeTTS1ResetInitialiseState(TTS1ResetInitialiseStates newState)
    {
      this._tts1ResetInitialiseState = newState;
    }

    //
    // This type defines the state machine for performing a Reset and Initialise operation.
    //
    private enum TTS1ResetInitialiseStates
    {
      WaitingToExecute,
      Done
    }
  }
}
