/*
 * Warns about each output device that has no channel assigned to a zone or an emergency zone.
 * Primary networked amplifier processors are checked through their ANC program sources, while VO4s
 * are checked on all their output channels. The resolver passes the entity straight to the
 * property dialog, so it serves both device kinds.
 */
using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.Gui.Dialogs;
using Teltetia.Resource;
using Teltetia.BusinessLayer.Managers;

namespace Teltetia.Gui.Config
{
    public static class ValidationWarningOutputDeviceHasNoZones
    {
        public static List<ValidationMessage> Validate(World world)
        {
            List<ValidationMessage> messages = new List<ValidationMessage>();

            List<NetworkedAmplifierProcessor> amps = world.GetPrimaryNetworkedAmplifierProcessors();
            foreach (NetworkedAmplifierProcessor amp in amps)
            {
                bool haveAnOutputChannelWithAZone = false;

                // Only the lowest output channel of each ANC program source is tested, so a zone
                // set on another channel of the same source does not count here.
                List<ANCProgramSource> ancLowestChannels = NetworkedAmplifierProcessorManager.GenerateANCProgramSourceListForNetworkedAmplifierProcessor(amp);
                foreach (ANCProgramSource ancOutputChannel in ancLowestChannels)
                {
                    if (ancOutputChannel.LowestOutputChannel.Zone != null || ancOutputChannel.LowestOutputChannel.EmergencyZone != null)
                    {
                        haveAnOutputChannelWithAZone = true;
                        break;
                    }
                }

                // An amplifier whose source list is empty also gets the warning.
                if (!haveAnOutputChannelWithAZone)
                {
                    ValidationMessage message = new ValidationMessage(ValidationMessageType.Warning, amp,
                        Resources.IdOutputDeviceHasNoZones, null, ManualResolver);
                    messages.Add(message);
                }

            }

            List<VO4> vo4s = world.VO4s;
            foreach (VO4 vo4 in vo4s)
            {
                bool haveAnOutputChannelWithAZone = false;

                foreach (DeviceAudioOutputChannel ampChannel in vo4.OutputChannels)
                {
                    if (ampChannel.Zone != null || ampChannel.EmergencyZone != null)
                    {
                        haveAnOutputChannelWithAZone = true;
                        break;
                    }
                }

                // The same rule applies to VO4s, and a VO4 with no output channels is warned about
                // too.
                if (!haveAnOutputChannelWithAZone)
                {
                    ValidationMessage message = new ValidationMessage(ValidationMessageType.Warning, vo4,
                        Resources.IdOutputDeviceHasNoZones, null, ManualResolver);
                    messages.Add(message);
                }
            }

            return messages;
        }

        public static void ManualResolver(ValidationMessage message)
        {
            DialogController.ShowPropertyDialogFor(message.Entity);
        }
    }
}
