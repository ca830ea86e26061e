/*
 * Checks every nurse-call rule in each nurse-call-enabled TTS1 of a world and reports one error
 * per rule whose action is unusable. Each error is attached to the TTS1, so the resolver opens
 * that TTS1's property dialog, and both failing cases produce the same message naming the group
 * and the rule.
 */
using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.BusinessLayer;
using Teltetia.Gui.Controls;
using Teltetia.Gui.Dialogs;
using Teltetia.Resource;

namespace Teltetia.Gui.Config
{
    public static class ValidationRuleNurseCallRuleMustHaveValidAction
    {
        public static List<ValidationMessage> Validate(World world)
        {
            List<ValidationMessage> validationMessages = new List<ValidationMessage>();

            foreach (TTS1 tts1 in world.TTS1s)
            {
                if (tts1.NurseCallEnabled)
                {
                    foreach (NurseCallGroup nurseCallGroup in tts1.NurseCallGroups)
                    {
                        foreach (NurseCallRule nurseCallRule in nurseCallGroup.Rules)
                        {
                            // A rule with a page code passes only if that page code is a recorded
                            // announcement, and a rule without a page code passes only if it has
                            // at least one sequence element. Example: no page code with an empty
                            // sequence gives an error, while a recorded-announcement page code
                            // gives none whatever the sequence holds.
                            if (nurseCallRule.PageCode != null && nurseCallRule.PageCode.IsRecordedAnnouncement == false)
                            {
                                ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error,
                                                        tts1,
                                                        string.Format(Resources.IdNurseCallRuleMustHaveValidAction, nurseCallGroup.Name, nurseCallRule.Name),
                                                        null,
                                                        ManualResolver);
                                validationMessages.Add(validationMessage);
                            }
                            else if(nurseCallRule.PageCode == null && nurseCallRule.SequenceElements.Count == 0)
                            { 
                                ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error,
                                                        tts1,
                                                        string.Format(Resources.IdNurseCallRuleMustHaveValidAction, nurseCallGroup.Name, nurseCallRule.Name),
                                                        null,
                                                        ManualResolver);
                                validationMessages.Add(validationMessage);
                            }
                        }
                    }
                }
            }

            // Empty when no TTS1 has nurse call enabled or when every rule passes.
            return validationMessages;
        }

        public static void ManualResolver(ValidationMessage message)
        {
            DialogController.ShowPropertyDialogFor(message.Entity);
        }

    }
}
