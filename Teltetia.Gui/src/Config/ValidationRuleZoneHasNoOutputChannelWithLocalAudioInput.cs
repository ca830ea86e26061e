/*
 * Reports each zone marked for local input that no device in the world supplies local input to.
 * For such a zone, Validate searches device families in a fixed order (VA8600, VA8150CV, VA4300CV,
 * VO4, VO4e, VA2060, VA4030) and starts no new family once a match sets found. Most families are
 * searched through the ANC program sources that NetworkedAmplifierProcessorManager builds for each
 * device. A program is judged by its lowest output channel's zone and its
 * LocalCobraNetInputEnabled flag. A zone with LocalInput false is never reported.
 */
using System;
using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.Gui.Dialogs;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Resource;

namespace Teltetia.Gui.Config
{
    public static class ValidationRuleZoneHasNoOutputChannelWithLocalAudioInput
    {
        public static List<ValidationMessage> Validate(World world)
        {
            List<ValidationMessage> results = new List<ValidationMessage>();

            // Each zone is searched on its own and yields at most one error.
            foreach (Zone z in world.Zones)
            {
                if (z.LocalInput == true)
                {
                    bool found = false;

                    foreach (VA8600 inputDevice in world.VA8600s)
                    {
                        // Only devices whose Primary is null are searched. A match needs a program
                        // source whose lowest output channel is in this zone with
                        // LocalCobraNetInputEnabled on.
                        if (inputDevice.Primary == null)
                        {
                            foreach (ANCProgramSource program in NetworkedAmplifierProcessorManager.GenerateANCProgramSourceListForNetworkedAmplifierProcessor(inputDevice))
                            {
                                if (z == program.LowestOutputChannel.Zone && program.LowestOutputChannel.LocalCobraNetInputEnabled == true)
                                {
                                    found = true;
                                    // The break leaves only the program loop; the device loop goes
                                    // on, but found stays true and the later families are skipped.
                                    break;
                                }
                            }
                        }
                    }

                    // Each later family runs only while found is still false, so a match in an
                    // earlier block means the later device lists are never walked.
                    if (found == false)
                    {
                        foreach (VA8150CV inputDevice in world.VA8150CVs)
                        {
                            if (inputDevice.Primary == null)
                            {
                                foreach (ANCProgramSource program in NetworkedAmplifierProcessorManager.GenerateANCProgramSourceListForNetworkedAmplifierProcessor(inputDevice))
                                {
                                    if (z == program.LowestOutputChannel.Zone && program.LowestOutputChannel.LocalCobraNetInputEnabled == true)
                                    {
                                        found = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    if (found == false)
                    {
                        foreach (VA4300CV inputDevice in world.VA4300CVs)
                        {
                            if (inputDevice.Primary == null)
                            {
                                foreach (ANCProgramSource program in NetworkedAmplifierProcessorManager.GenerateANCProgramSourceListForNetworkedAmplifierProcessor(inputDevice))
                                {
                                    if (z == program.LowestOutputChannel.Zone && program.LowestOutputChannel.LocalCobraNetInputEnabled == true)
                                    {
                                        found = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    if (found == false)
                    {
                        // VO4 is handled differently: every output channel of every VO4 is checked
                        // directly, with no ANC program sources and no Primary test.
                        foreach (VO4 outputDevice in world.VO4s)
                        {
                            foreach (DeviceAudioOutputChannel output in outputDevice.OutputChannels)
                            {
                                if (z == output.Zone && output.LocalCobraNetInputEnabled == true)
                                {
                                    found = true;
                                    break;
                                }
                            }
                        }
                    }

                    if (found == false)
                    {
                        foreach (VO4e outputDevice in world.VO4es)
                        {
                            if (outputDevice.Primary == null)
                            {
                                // VO4e goes back to program sources, again only for devices whose
                                // Primary is null.
                                foreach (ANCProgramSource program in NetworkedAmplifierProcessorManager.GenerateANCProgramSourceListForNetworkedAmplifierProcessor(outputDevice))
                                {
                                    if (z == program.LowestOutputChannel.Zone && program.LowestOutputChannel.LocalCobraNetInputEnabled == true)
                                    {
                                        found = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    if (found == false)
                    {
                        foreach (VA2060 processorDevice in world.VA2060s)
                        {
                            if (processorDevice.Primary == null)
                            {
                                foreach (ANCProgramSource program in NetworkedAmplifierProcessorManager.GenerateANCProgramSourceListForNetworkedAmplifierProcessor(processorDevice))
                                {
                                    if (z == program.LowestOutputChannel.Zone)
                                    {
                                        // found = true if [32/16 channel amplifier].IsAnEVariant == true or LowestOutputChannel.LocalCobraNetInputEnabled == true
                                        if (processorDevice.IsAnEVariant == true || (program.LowestOutputChannel.LocalCobraNetInputEnabled == true))
                                        {
                                            found = true;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    if (found == false)
                    {
                        foreach (VA4030 processorDevice in world.VA4030s)
                        {
                            if (processorDevice.Primary == null)
                            {
                                foreach (ANCProgramSource program in NetworkedAmplifierProcessorManager.GenerateANCProgramSourceListForNetworkedAmplifierProcessor(processorDevice))
                                {
                                    // Same rule as for VA2060: the E variant alone or the channel
                                    // flag alone is enough once the zone matches.
                                    if (z == program.LowestOutputChannel.Zone)
                                    {
                                        // found = true if [32/16 channel amplifier].IsAnEVariant == true or LowestOutputChannel.LocalCobraNetInputEnabled == true
                                        if (processorDevice.IsAnEVariant == true || (program.LowestOutputChannel.LocalCobraNetInputEnabled == true))
                                        {
                                            found = true;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    if (found == false)
                    {
                        // The error is raised on the zone and names it by Id; its last two
                        // arguments are null, so it carries no resolver.
                        ValidationMessage result = new ValidationMessage(ValidationMessageType.Error, z, String.Format(Resources.IdZoneHasNoLocalAudioInputsAssigned, z.Id), null, null);
                        results.Add(result);
                    }
                }
            }
            return results;
        }
        /// <summary>
        /// Opens the property dialog for a message whose entity is a Zone.
        /// </summary>
        public static void ManualResolver(ValidationMessage message)
        {
            DialogController.ShowPropertyDialogFor(message.Entity as Zone);
        }
    }
}
