using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.Gui.Dialogs;
using Teltetia.Resource;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Devices;

namespace Teltetia.Gui.Config
{
    /// <summary>
    /// For each primary amplifier, every program source whose lowest output channel performs ANC
    /// needs an ANC entity bound to that primary and that exact channel.
    /// </summary>
    public static class ValidationRuleAmplifierANCRequiresAssignmentOfANC
    {
        public static List<ValidationMessage> Validate(World world)
        {
            List<ValidationMessage> results = new List<ValidationMessage>();

            // Before we start, let's grab all of the networked amplifier processor primaries off of our World

            foreach (NetworkedAmplifierProcessor naProcessorPrimary in world.GetPrimaryNetworkedAmplifierProcessors())
            {
                // For each networked amplifier processors things get complicated because we have to know what
                // their channel information relative to each program source.

                List<ANCProgramSource> programSources = NetworkedAmplifierProcessorManager.GenerateANCProgramSourceListForNetworkedAmplifierProcessor(naProcessorPrimary);

                foreach (ANCProgramSource programSource in programSources)
                {
                    // If the amplifier program source needs ANC then we need to check to see if
                    // we have an ANC entity assigned with out network address, and the program source's
                    // lowest channel

                    if (programSource.LowestOutputChannel.PerformANC == true)
                    {
                        bool fFound = false;

                        foreach (ANC anc in world.ANCs)
                        {
                            // Both fields are matched by reference, so an ANC set on a backup
                            // device or on another channel of the same source does not satisfy the
                            // rule.
                            if (anc.NetworkedAmplifierProcessor == naProcessorPrimary &&
                                anc.SourceChannel == programSource.LowestOutputChannel)
                            {
                                fFound = true;
                                break;
                            }
                        }

                        if (fFound == false)
                        {
                            // One error is added per unmatched program source, so one amplifier
                            // can report the same text several times.
                            ValidationMessage message = new ValidationMessage(ValidationMessageType.Error, naProcessorPrimary, Resources.IdAnANCIsRequiredForEachANCControlledProgramSource, null,
                            new ValidationManualResolver(ManualResolver));
                            results.Add(message);
                        }
                    }
                }
            }

            return results;
        }

        public static void ManualResolver(ValidationMessage message)
        {
            // We're going to open the network device property sheet

            DialogController.ShowPropertyDialogFor(message.Entity as NetworkedAmplifierProcessor);
        }
    }
}
