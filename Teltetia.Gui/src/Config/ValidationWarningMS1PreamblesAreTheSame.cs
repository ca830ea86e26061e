/*
 * Warns once when the world's MS1s do not agree on preambles, using the first MS1 as the
 * reference. Fewer than two MS1s give no message. The first difference found returns at once, so
 * the list holds at most one warning. The message refers to the world rather than to an MS1, and
 * it has no resolver or corrector.
 */
using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.Resource;
using Teltetia.Devices;

namespace Teltetia.Gui.Config
{
    public static class ValidationWarningMS1PreamblesAreTheSame
    {
        public static List<ValidationMessage> Validate(World world)
        {
            List<ValidationMessage> messages = new List<ValidationMessage>();

            if (world.MS1s.Count > 1)
            {
                // Get the first MS1 preamble list (sorted list)
                SortedPreambleList preambles1 = world.MS1s[0].Preambles;
                PreambleMode preambleMode = world.MS1s[0].PreambleMode;
                // Each remaining MS1 is compared against index 0, not against its neighbour.
                for (int i = 1; i < world.MS1s.Count; i++)
                {
                    // In Universe or World mode only the mode has to match; the preamble lists themselves
                    // are not compared.
                    if (preambleMode == PreambleMode.Universe)
                    {
                        if (world.MS1s[i].PreambleMode != PreambleMode.Universe)
                        {
                            // Passing null selects the resolver-only constructor, so this message
                            // cannot be manually resolved.
                            ValidationMessage message = new ValidationMessage(ValidationMessageType.Warning, world,
                                Resources.IdMS1PreamblesAreNotTheSame, null);
                            messages.Add(message);
                            return messages;
                        }
                    }
                    else if (preambleMode == PreambleMode.World)
                    {
                        if (world.MS1s[i].PreambleMode != PreambleMode.World)
                        {
                            ValidationMessage message = new ValidationMessage(ValidationMessageType.Warning, world,
                                Resources.IdMS1PreamblesAreNotTheSame, null);
                            messages.Add(message);
                            return messages;
                        }
                    }
                    else
                    {
                        // When the first MS1 is in neither Universe nor World mode, the other
                        // MS1's list is compared by count and then by audio file at each position;
                        // that MS1's own mode is not checked in this branch.
                        if (preambles1.Count != world.MS1s[i].Preambles.Count)
                        {
                            ValidationMessage message = new ValidationMessage(ValidationMessageType.Warning, world,
                                Resources.IdMS1PreamblesAreNotTheSame, null);
                            messages.Add(message);
                            return messages;
                        }

                        // Audio files are matched position by position. The count check above
                        // keeps j within both lists.
                        for (int j = 0; j < preambles1.Count; j++)
                        {
                            if (preambles1[j].AudioFile != world.MS1s[i].Preambles[j].AudioFile)
                            {
                                ValidationMessage message = new ValidationMessage(ValidationMessageType.Warning, world,
                                    Resources.IdMS1PreamblesAreNotTheSame, null);
                                messages.Add(message);
                                return messages;
                            }
                        }
                    }
                }
            }

            return messages;
        }
    }
}
