/*
 * Re-binds the rules of a pasted nurse-call group to the target device's world, and picks
 * text-to-speech voices that suit the device model. The instance Resolve handles one group: page
 * code, zones and voice for each rule. The static Resolve(TTS1) first fits the device's default
 * voice to its model. It then re-resolves every rule voice of every group, and those voices fall
 * back to that default.
 */
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class NurseCallGroupResolver : DeviceEntityResolver<NurseCallGroup>
    {
        private readonly PageCodeResolver pageCodeResolver;
        private readonly ZoneResolver zoneResolver;

        public NurseCallGroupResolver()
        {
            zoneResolver = new ZoneResolver();
            pageCodeResolver = new PageCodeResolver();
        }

        public override void Resolve(NurseCallGroup item, HardwareDevice targetDevice)
        {
            base.Resolve(item, targetDevice);

            // The target device must be a TTS1, because the cast throws InvalidCastException
            // otherwise. A TTS2 model asks for Vivoka voices.
            TTS1 tts1 = (TTS1)targetDevice;
            foreach (NurseCallRule rule in item.Rules)
            {
                if (rule.PageCode != null)
                {
                    rule.PageCode = pageCodeResolver.Resolve(rule.PageCode, targetDevice.World);
                }
                zoneResolver.Resolve(rule.Zones, targetDevice.World, true);
                ResolveVoice(tts1, rule, tts1.Model == TTSModel.TTS2);
            }
        }

        private static void ResolveVoice(TTS1 tts1, NurseCallRule rule, bool vivokaVoice)
        {
            if (rule.Voice != null)
            {
                // A rule voice is looked up by name in the universe's voice list of the requested
                // kind, and on a miss it becomes the device's default nurse-call voice. A null
                // voice stays null.
                TTSVoice voice = Project.Universe.TTSVoices.Find(rule.Voice.Name, vivokaVoice);
                if (voice == null)
                { 
                    voice = tts1.DefaultNurseCallVoice;
                }
                rule.Voice = voice;
            }
        }

        private static void Resolve(TTS1 tts1, bool vivokaVoice)
        {
            foreach (NurseCallGroup nccGroup in tts1.NurseCallGroups)
            {
                foreach (NurseCallRule rule in nccGroup.Rules)
                {
                    ResolveVoice(tts1, rule, vivokaVoice);
                }
            }
        }

        public static void Resolve(TTS1 tts)
        {
            bool vovikaVoice = tts.Model == TTSModel.TTS2;

            // The default is settled first because ResolveVoice falls back to it. A default of the
            // wrong kind is looked up by name among voices of the right kind. If the default is
            // still null, the universe's default voice of that kind is used.
            if (vovikaVoice)
            {
                if (tts.DefaultNurseCallVoice != null  && !tts.DefaultNurseCallVoice.IsVivokaVoice)
                {
                    tts.DefaultNurseCallVoice = Project.Universe.TTSVoices.Find(tts.DefaultNurseCallVoice.Name, true);
                }
                if (tts.DefaultNurseCallVoice == null)
                {
                    tts.DefaultNurseCallVoice = Project.Universe.TTSVoices.GetDefaultVivokaVoice();
                }
            }
            else
            {
                if (tts.DefaultNurseCallVoice != null && tts.DefaultNurseCallVoice.IsVivokaVoice)
                {
                    tts.DefaultNurseCallVoice = Project.Universe.TTSVoices.Find(tts.DefaultNurseCallVoice.Name, false);
                }
                if (tts.DefaultNurseCallVoice == null)
                {
                    tts.DefaultNurseCallVoice = Project.Universe.TTSVoices.GetDefaultVoice();
                }
            }
            Resolve(tts, vovikaVoice);
        }
        
    }
}
