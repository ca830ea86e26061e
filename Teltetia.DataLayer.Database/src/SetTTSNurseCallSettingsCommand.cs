/*
 * Resets the nurse-call serial settings of each TTS1 in every world to one fixed profile: 9600
 * baud, eight data bits, no parity, one stop bit, RTS and DTR on, RTS handshaking, and nurse call
 * turned off. A configuration change is raised only when at least one TTS1 exists.
 */
using Teltetia.Core;
using Teltetia.Network.Services;

namespace Teltetia.DataLayer.Database
{
  class SetTTSNurseCallSettingsCommand : BaseCommand
  {
    public override void Execute()
    {
      bool needsSave = false;

      foreach (World world in Universe.Worlds)
      {
        foreach (var tts1 in world.TTS1s)
        {
          tts1.NurseCallCommunicationsSettings.BaudRate = Devices.BaudRate.Baud9600;
          tts1.NurseCallCommunicationsSettings.StopBits = System.IO.Ports.StopBits.One;
          tts1.NurseCallCommunicationsSettings.Parity = System.IO.Ports.Parity.None;
          tts1.NurseCallCommunicationsSettings.DataBits = Devices.DataBits.Eight;
          tts1.NurseCallCommunicationsSettings.RtsEnable = true;
          tts1.NurseCallCommunicationsSettings.DtrEnable = true;
          tts1.NurseCallCommunicationsSettings.FlowControl = System.IO.Ports.Handshake.RequestToSend;
          tts1.NurseCallCommunicationsSettings.NurseCallProtocol = Devices.NurseCallProtocol.RaulandResponder;
          tts1.NurseCallCommunicationsSettings.RaulandAreaFieldWidth = 5;
          tts1.NurseCallCommunicationsSettings.RaulandLegacyMode = false;
          tts1.NurseCallCommunicationsSettings.PassiveModeEnable = false;
          // The default voice is looked up by name and culture in Universe.TTSVoices, and Find
          // decides what is returned when no voice matches.
          tts1.DefaultNurseCallVoice = Universe.TTSVoices.Find("Jill", "en-US");
          tts1.NurseCallEnabled = false;

          needsSave = true;
        }
      }

      if (needsSave)
      {
        Universe.ConfigChangeMade = true;
        ConfigServerService.ConfigChangeMade();
      }
    }
  }
}
