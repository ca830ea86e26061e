/*
 * Reports each zone in a world that no output feeds. For every zone it first scans all VO-4 output
 * channels for one assigned to that zone, then, only if none is found, scans the ANC program
 * sources generated for each primary networked amplifier processor, matching on the zone of each
 * program's lowest output channel. A zone with neither gets one error carrying the zone's Id.
 */
using System.Collections.Generic;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Resource;

namespace Teltetia.Gui.Config
{
    public static class ValidationRuleZoneWithNoOutputChannels
    {
        public static List<ValidationMessage> Validate(World world)
        {
            List<ValidationMessage> validationMessages = new List<ValidationMessage>();

            // Get the ANCPs in this world
            List<NetworkedAmplifierProcessor> netAmpWithNativeANCPs = world.GetPrimaryNetworkedAmplifierProcessors();

            foreach (Zone zone in world.Zones)
            {
                // Set true once a matching output is found; the error below is raised only while
                // it stays false.
                bool hasNoANCPOutput = false;

                // Check VO-4's first
                foreach (VO4 vo4 in world.VO4s)
                {
                    foreach (DeviceAudioOutputChannel outputChannel in vo4.OutputChannels)
                    {
                        if (zone == outputChannel.Zone)
                        {
                            hasNoANCPOutput = true;
                            // This break leaves only the channel loop; the remaining VO-4s are
                            // still visited, but the flag stays true.
                            break;
                        }
                    }
                }

                // Check ANCPs with native ANCPs next
                if (!hasNoANCPOutput)
                {
                    // Loop through and build one long ANCP output channel list
                    foreach (NetworkedAmplifierProcessor netAmp in netAmpWithNativeANCPs)
                    {
                        // The program source list is regenerated for every zone and amplifier
                        // pair; only the amplifier list is fetched once, before the zone loop.
                        foreach (ANCProgramSource program in NetworkedAmplifierProcessorManager.GenerateANCProgramSourceListForNetworkedAmplifierProcessor(netAmp))
                        {
                            if (zone == program.LowestOutputChannel.Zone)
                            {
                                hasNoANCPOutput = true;
                                break;
                            }
                        }
                    }
                }

                // No output channels found for this zone
                if (!hasNoANCPOutput)
                {
                    ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, zone,
                    string.Format(Resources.IdZoneHasNoAssignedOutputChannels, zone.Id), null, null);

                    validationMessages.Add(validationMessage);
                }
            }


            return validationMessages;
        }

        public static void ManualResolver(ValidationMessage message)
        {
            Teltetia.Gui.Dialogs.DialogController.ShowPropertyDialogFor(message.Entity as Zone);
        }
    }
}
