/*
 * Reports errors for MS1 devices that lack a usable preamble at the paging priority of any
 * nurse-call rule that plays a preamble, looking only at TTS1s with nurse call enabled. Validate
 * walks each TTS1's groups and their rules. For each preamble-playing rule it asks
 * GetMS1sWithMissingPreamblesForRules for the failing MS1s at that rule's priority. Each MS1
 * returned gets one message, and its resolver opens that MS1's property dialog.
 */
using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.BusinessLayer;
using Teltetia.Gui.Controls;
using Teltetia.Gui.Dialogs;
using Teltetia.Resource;
using Teltetia.BusinessLayer.Managers;

namespace Teltetia.Gui.Config
{
    /// <summary>
    /// One error per MS1 lacking a usable preamble, repeated for every preamble-playing rule that
    /// needs it.
    /// </summary>
    public static class ValidationRuleNurseCallMS1MustHavePreamble
    {
        public static List<ValidationMessage> Validate(World world)
        {
            List<ValidationMessage> validationMessages = new List<ValidationMessage>();

            foreach (TTS1 tts1 in world.TTS1s)
            {
                // A TTS1 with nurse call disabled adds nothing, even if it still holds groups and
                // rules.
                if(tts1.NurseCallEnabled)
                { 
                    foreach (NurseCallGroup nurseCallGroup in tts1.NurseCallGroups)
                    {
                        foreach (NurseCallRule nurseCallRule in nurseCallGroup.Rules)
                        {
                            // Rules that do not play a preamble are skipped, so a world without
                            // such rules gives an empty list.
                            if(nurseCallRule.PlayPreamble)
                            {
                                // Every MS1 in the world is checked against the rule's priority,
                                // not just MS1s the rule pages through.
                                List<MS1> ms1s = GetMS1sWithMissingPreamblesForRules(world, nurseCallRule.PagingPriority);

                                // The message text takes the group name, rule name, MS1
                                // type-and-id string and priority, in that order.
                                foreach (MS1 ms1 in ms1s)
                                {
                                    // Two rules sharing a priority produce separate messages for
                                    // the same MS1.
                                    ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error,
                                                        ms1,
                                                        string.Format(Resources.IdNurseCallRuleNoMS1WithPreambleFound,
                                                                                                nurseCallGroup.Name,
                                                                                                nurseCallRule.Name,
                                                                                                ms1.GetDeviceTypeAndIdDisplayString(),
                                                                                                nurseCallRule.PagingPriority.ToString()),
                                                        null,
                                                        ManualResolver);

                                    validationMessages.Add(validationMessage);
                                }
                            }
                        }
                    }
                }
            }

            return validationMessages;
        }

        /// <summary>
        /// Returns the failing MS1s in the order of world.MS1s. With no MS1s in the world it
        /// returns an empty list, and the rule reports nothing.
        /// </summary>
        private static List<MS1> GetMS1sWithMissingPreamblesForRules(World world, byte priority)
        {
            List<MS1> ms1sWithMissingPreambles = new List<MS1>();

            foreach (MS1 ms1 in world.MS1s)
            {
                // Only the preambles assigned to this MS1 are searched, matched against the byte
                // priority passed in.
                Preamble foundPreamble = PreambleManager.FindPreambleByPriority(PreambleManager.GetAssignedPreambles(ms1), priority);
                // A preamble found for the priority still counts as missing when it has no audio
                // file.
                if(foundPreamble == null || foundPreamble.AudioFile == null)
                { 
                    ms1sWithMissingPreambles.Add(ms1);
                }
            }

            return ms1sWithMissingPreambles;
        }

        /// <summary>
        /// Passed with each message, so opening it shows the property dialog of the MS1 the message
        /// is about.
        /// </summary>
        public static void ManualResolver(ValidationMessage message)
        {
            DialogController.ShowPropertyDialogFor(message.Entity);
        }

    }
}
