using Teltetia.Core;
using Teltetia.Network.Services;

namespace Teltetia.DataLayer.Database
{
    /// <summary>
    /// This updates the heartbeat option of all TTS1's in Passive Mode to be disabled.
    /// </summary>
    internal class SetTTS1NurseCallHeartBeatOptionCommand : BaseCommand
    {
        /// <summary>
        /// Executes the command.
        /// </summary>
        public override void Execute()
        {
            bool success = false;

            foreach (World world in Universe.Worlds)
            {
                foreach (TTS1 tts1 in world.TTS1s)
                {
                    // The heartbeat is switched off only for units in passive mode; the others
                    // keep their setting.
                    if (tts1.NurseCallCommunicationsSettings.PassiveModeEnable)
                    {
                        tts1.HeartBeatEnabled = false;
                        success = true;
                    }
                }
            }

            if (success)
            {
                Universe.ConfigChangeMade = true;
                ConfigServerService.ConfigChangeMade();
            }
        }
    }
}
