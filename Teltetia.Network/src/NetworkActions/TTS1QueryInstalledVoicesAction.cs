/*
 * Asks a TTS1 device on its TCP command port for its installed voices with a single "QV" command
 * and parses the reply into InstalledVoices. The state machine repeats the command until a reply
 * is accepted or RetryCount passes the retry limit.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using Teltetia.Devices;
using Teltetia.Network.Settings;
using Teltetia.Network.TTS;

namespace Teltetia.Network.NetworkActions
{
  /// <summary>
  /// This class will provide the ability to query the voices installed on a TTS1 device.
  /// </summary>
  public class TTS1QueryInstalledVoicesAction : TCPSocketProtocolAction
  {
    private TTS1QueryInstalledVoicesActionStates _tts1QueryInstalledVoicesActionState;
    /// <summary>
    /// Stays null until first read; the InstalledVoices getter creates it when needed.
    /// </summary>
    private List<TTSVoiceVersionInfo> _installedVoices;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="world"></param>
    /// <param name="tts1"></param>
    /// <param name="ipAddress"></param>
    public TTS1QueryInstalledVoicesAction(byte world, DeviceTypeId tts1, IPAddress ipAddress)
    {
      this.World = world;
      this.Device = tts1;
      this.IP = ipAddress;
      this.Port = 8030;
    }


    #region Public properties
    public List<TTSVoiceVersionInfo> InstalledVoices
    {
      get
      {
        // Because the list is created here on demand, callers and the parser never receive null.
        if (this._installedVoices == null)
        {
          this._installedVoices = new List<TTSVoiceVersionInfo>();
        }

        return _installedVoices;
      }

      private set
      {
        this._installedVoices = value;
      }
    }

    #endregion

    #region Private helpers

    /// <summary>
    /// The reply is uppercased first. A reply ending in OK is accepted, and unless it starts with
    /// NONE the trailing OK is cut off. The rest is split on every character of
    /// VersionInfoSeparator, dropping empty pieces. A bare OK leaves an empty string and adds
    /// nothing. FAILED is accepted with the Failed bit set; BAD, other text, null or empty return
    /// false.
    /// </summary>
    private bool ParseQueryInstalledVoicesResponse(string response)
    {
      bool isValidResponse = false;

      if (!string.IsNullOrEmpty(response))
      {
        response = response.ToUpper(CultureInfo.InvariantCulture);

        if (response.EndsWith(OK))
        {
          if (!response.StartsWith("None".ToUpperInvariant()))
          {
            string[] voiceBankInfoList = response.Substring(0, response.Length - OK.Length).Split(TTSVoiceVersionInfo.VersionInfoSeparator.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

            foreach (string item in voiceBankInfoList)
            {
              // Entries are appended rather than replacing earlier ones. They reach the extractor
              // in uppercase, because the whole reply was uppercased.
              this.InstalledVoices.Add(TTSVoiceVersionInfo.ExtractTTSVersionInfoFromString(item));
            }
          }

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

    private bool SendQueryInstalledVoicesCommand()
    {
      string command = "QV" + "\r\n";
      return this.SendSingleCommand(command, this.ParseQueryInstalledVoicesResponse);
    }

    #endregion

    #region RunNetworkActionStateMachine

    protected override void RunNetworkActionStateMachine()
    {
      base.RunNetworkActionStateMachine();

      while (this._tts1QueryInstalledVoicesActionState != TTS1QueryInstalledVoicesActionStates.Done)
      {
        switch (this._tts1QueryInstalledVoicesActionState)
        {
          case TTS1QueryInstalledVoicesActionStates.WaitingToExecute:
            {
              //
              // Ask the TTS1 server for the list of installed voices
              //
              if (this.SendQueryInstalledVoicesCommand())
              {
                this.ChangeTTS1QueryInstalledVoicesState(TTS1QueryInstalledVoicesActionStates.Done);
                this.SetStatusBit(NetworkActionStatus.Finished);
              }
            }
            break;
        }

        // Past the limit the action finishes with FailedTooManyRetries, and the state stays at
        // WaitingToExecute.
        if (this.RetryCount > NetworkSettingsProvider.Settings.DefaultRetryLimit)
        {
          this.SetStatusBit(NetworkActionStatus.Finished | NetworkActionStatus.FailedTooManyRetries);
          return;
        }
      }
    }
    #endregion

    private void ChangeTTS1QueryInstalledVoicesState(TTS1QueryInstalledVoicesActionStates newState)
    {
      this._tts1QueryInstalledVoicesActionState = newState;
    }
    //
    // This type defines the state machine for getting a list of voices that are currently installed on the TTS1 device.
    //
    private enum TTS1QueryInstalledVoicesActionStates
    {
      WaitingToExecute,
      Done,
      Aborting
    }
  }
}
