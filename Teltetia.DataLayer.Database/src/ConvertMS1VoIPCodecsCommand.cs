/*
 * Removes from every MS1 device's allowed codec list each codec whose name is not among the
 * supported VoIP codecs, and flags the configuration as changed if anything was removed.
 */
using Teltetia.Core;

namespace Teltetia.DataLayer.Database
{
    internal class ConvertMS1VoIPCodecsCommand : BaseCommand
    {
        public override void Execute()
        {
            bool configChanged = false;
            foreach (World world in Universe.Worlds)
            {
                foreach (MS1 device in world.MS1s)
                {
                    bool deviceChanged = false;
                    // Walking backwards means RemoveAt only shifts entries already visited, so no
                    // codec is skipped.
                    for (int index = device.Voip.AllowedCodecs.Count - 1; index >= 0; --index)
                    {
                        CodecValue codec = device.Voip.AllowedCodecs[index];
                        if (!VoIPConfig.GetSupportedVoIPCodecs().Contains(codec.Name))
                        {
                            device.Voip.AllowedCodecs.RemoveAt(index);
                            deviceChanged = true;
                        }
                    }

                    if (deviceChanged)
                    {
                        configChanged = true;
                    }
                    

                }
            }

            if (configChanged)
            {
                Universe.ConfigChangeMade = true;
            }
        }
    }
}
