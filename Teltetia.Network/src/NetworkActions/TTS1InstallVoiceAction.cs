/*
 * Installs a voice on a TTS1 device in two steps: it uploads the voice file over FTP, then sends
 * an "AV" command on the TCP command port. RunNetworkActionStateMachine moves a small state
 * machine from WaitingToExecute through NotifyingTTS1ToInstallVoice to Done, and InstallingVoice
 * reports whether the second step is under way. FTP progress is copied into PercentageComplete as
 * it arrives. A failed upload finishes the action at once, while the command step repeats until a
 * reply is accepted or RetryCount passes the retry limit.
 */
using System;
using System.Globalization;
using System.IO;
using System.Net;
using Teltetia.Devices;
using Teltetia.Network.Config;
using Teltetia.Network.FTP;
using Teltetia.Network.Settings;

namespace Teltetia.Network.NetworkActions
{
  /// <summary>
  /// This class will provide the ability to install new voices onto a TTS1 device.
  /// </summary>
  public class TTS1InstallVoiceAction : TCPSocketProtocolAction
  {
    /// <summary>
    /// Defaults to WaitingToExecute. The upload state runs only once, since both of its outcomes
    /// leave that state.
    /// </summary>
    private TTS1InstallVoiceActionStates _tts1InstallVoiceActionState;
    private string _voiceFilenameAndFullPath;
    private string _voiceToInstall;
    private string _username;
    private string _password;
    private string _voiceName;
    /// <summary>
    /// This is the FTP port for the upload, kept apart from Port, the command socket port set to
    /// 8030 in the constructor.
    /// </summary>
    private int _portNumber;
    private bool _enableSsl;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="world"></param>
    /// <param name="tts1"></param>
    /// <param name="ipAddress"></param>
    /// <param name="voiceFilenameAndFullPath"></param>
    /// <param name="voiceToInstall"></param>
    public TTS1InstallVoiceAction(byte world, DeviceTypeId tts1, IPAddress ipAddress, string username, string password, int portNumber, bool enableSsl, string voiceFilenameAndFullPath, string voiceToInstall, string voiceName)
    {
      this.World = world;
      this.Device = tts1;
      this.IP = ipAddress;
      this.Username = username;
      this.Password = password;
      this.VoiceFilenameAndFullPath = voiceFilenameAndFullPath;
      this.VoiceToInstall = voiceToInstall;
      this._voiceName = voiceName;
      this.Port = 8030;
      this._portNumber = portNumber;
      this._enableSsl = enableSsl;
    }


    #region Public properties

    public string Username
    {
      get
      {
        return this._username;
      }

      private set
      {
        this._username = value;
      }
    }

    public string Password
    {
      get
      {
        return this._password;
      }

      private set
      {
        this._password = value;
      }
    }

    public string VoiceFilenameAndFullPath
    {
      get
      {
        return this._voiceFilenameAndFullPath;
      }

      private set
      {
        this._voiceFilenameAndFullPath = value;
      }
    }

    /// <summary>
    /// The voice (TTS language) to upload to the TTS server
    /// </summary>
    public string VoiceToInstall
    {
      get
      {
        return this._voiceToInstall;
      }

      private set
      {
        this._voiceToInstall = value;
      }
    }

    public string VoiceName
    {
      get
      {
        return this._voiceName;
      }
    }

    /// <summary>
    /// True from a successful upload until the AV reply is accepted. It stays true if retries run
    /// out, because that path returns without changing state.
    /// </summary>
    public bool InstallingVoice
    {
      get
      {
        return this._tts1InstallVoiceActionState == TTS1InstallVoiceActionStates.NotifyingTTS1ToInstallVoice;
      }
    }

    #endregion

    #region Private helpers

    /// <summary>
    /// The reply is uppercased first, so case does not matter. OK and FAILED both return true so
    /// that no retry follows, and FAILED also sets the Failed bit. BAD, any other text, null or
    /// empty return false.
    /// </summary>
    private bool ParseInstallVoiceResponse(string response)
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
      // Null becomes empty, and CR and LF are stripped so the voice cannot end the command line
      // early. For a voice en the command is AV, a space, en, a space and then CR LF.
      string voice = (this.VoiceToInstall ?? string.Empty).Replace("\r", string.Empty).Replace("\n", string.Empty);
      string command = "AV " + voice + " \r\n";
      return this.SendSingleCommand(command, this.ParseInstallVoiceResponse);
    }

    #endregion

    #region RunNetworkActionStateMachine

    protected override void RunNetworkActionStateMachine()
    {
      base.RunNetworkActionStateMachine();

      while (this._tts1InstallVoiceActionState != TTS1InstallVoiceActionStates.Done)
      {
        switch (this._tts1InstallVoiceActionState)
        {
          case TTS1InstallVoiceActionStates.WaitingToExecute:
            {
              //
              // Current software requires at least 6 minutes (360 seconds) to install a voice.
              //
              this.TCPSocketReadTimeoutInMilliseconds = 360000;
              // Set on the single pass through this state, so the retry check below counts from
              // one during the command step.
              this.RetryCount = 1;

              //
              // Upload voice file to the TTS server
              //
              FTPConnection ftpConnection = new FTPConnection(this.IP, this._portNumber, this.Username, this.Password, TTS1Config.RemoteVoiceFolder, _enableSsl);

              ftpConnection.ProgressChanged += new FTPProgressChangedHandler(OnFtpProgressChanged);

              // Only the file name part of the local path is used remotely, so a local
              // C:\voices\x.bin is stored as x.bin in the voice folder.
              if (ftpConnection.SendFileToServer(this.VoiceFilenameAndFullPath, Path.GetFileName(this.VoiceFilenameAndFullPath)))
              {
                this.ChangeTTS1InstallVoiceState(TTS1InstallVoiceActionStates.NotifyingTTS1ToInstallVoice);
              }
              else
              {
                // A failed upload is not retried: the action finishes as Failed and the loop ends
                // at Done.
                this.SetStatusBit(NetworkActionStatus.Finished | NetworkActionStatus.Failed);
                this.ChangeTTS1InstallVoiceState(TTS1InstallVoiceActionStates.Done);
              }
            }
            break;

          case TTS1InstallVoiceActionStates.NotifyingTTS1ToInstallVoice: // calls SendRemoveInstalledVoiceCommand()
            {
              // Progress is raised before the command, because the reply may take up to the
              // six-minute read timeout set above.
              this.OnProgressChanged();

              //
              // Notify TTS1 server that upload is complete and it needs to install the voice
              //
              if (this.SendRemoveInstalledVoiceCommand())
              {
                this.ChangeTTS1InstallVoiceState(TTS1InstallVoiceActionStates.Done);
                this.SetStatusBit(NetworkActionStatus.Finished);
              }
            }
            break;
        }

        // Checked after every pass. Past the limit, the method returns with Finished and
        // FailedTooManyRetries set and the state not at Done.
        if (this.RetryCount > NetworkSettingsProvider.Settings.DefaultRetryLimit)
        {
          this.SetStatusBit(NetworkActionStatus.Finished | NetworkActionStatus.FailedTooManyRetries);
          return;
        }
      }
    }
    #endregion

    /// <summary>
    /// Each FTP progress value is copied to PercentageComplete unchanged.
    /// </summary>
    private void OnFtpProgressChanged(object sender, int progress)
    {
      this.PercentageComplete = progress;
    }

    private void ChangeTTS1InstallVoiceState(TTS1InstallVoiceActionStates newState)
    {
      this._tts1InstallVoiceActionState = newState;
    }
    //
    // This type defines the state machine for installing a voice file to a TTS1 device.
    //
    private enum TTS1InstallVoiceActionStates
    {
      WaitingToExecute, // Upload voice file to TTS server
      NotifyingTTS1ToInstallVoice,
      Done,
      Aborting
    }
  }
}
