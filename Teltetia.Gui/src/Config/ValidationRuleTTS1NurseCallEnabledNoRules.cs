/*
 * Reports an error for every TTS1 that has nurse call enabled but no rules in any of its nurse
 * call groups; the manual resolver opens that TTS1's property dialog.
 */
using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.Gui.Dialogs;
using Teltetia.Resource;

namespace Teltetia.Gui.Config
{
    public static class ValidationRuleTTS1NurseCallEnabledNoRules
    {
        public static List<ValidationMessage> Validate(World world)
        {
            List<ValidationMessage> messages = new List<ValidationMessage>();

            foreach (TTS1 tts1 in world.TTS1s)
            {
                if (tts1.NurseCallEnabled)
                {
                    // Only zero versus non-zero matters, so the sum stops at the first group that
                    // has rules. For example, group rule counts 0, 0, 3 stop at the third group
                    // with a total of 3.
                    int numRules = 0;

                    foreach (NurseCallGroup group in tts1.NurseCallGroups)
                    {
                        numRules += group.Rules.Count;
                        if (numRules > 0)
                        {
                            break;
                        }
                    }

                    if (numRules == 0)
                    {
                        // Only the dialog resolver is supplied; the auto corrector is null.
                        ValidationMessage message = new ValidationMessage(ValidationMessageType.Error, tts1,
                            Resources.IdTTS1HasNurseCallEnabledButNoRules, null, ManualResolver);
                        messages.Add(message);
                    }
                }
            }
            return messages;
        }

        public static void ManualResolver(ValidationMessage message)
        {
            DialogController.ShowPropertyDialogFor(message.Entity as TTS1);
        }
    }
}
