/*
 * Reports an error for each nurse-call rule, in the nurse-call-enabled TTS1s of a world, that has
 * neither a page code nor any zone. The error is attached to the TTS1, and its resolver opens that
 * TTS1's property dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Teltetia.Core;
using Teltetia.BusinessLayer;
using Teltetia.Gui.Controls;
using Teltetia.Gui.Dialogs;
using Teltetia.Resource;

namespace Teltetia.Gui.Config
{
    public static class ValidationRuleNurseCallRuleMustHaveZones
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
                            // A page code exempts the rule from the zone requirement. Example: a
                            // page code with zero zones passes, no page code with zero zones
                            // fails, and no page code with one zone passes.
                            if (nurseCallRule.PageCode == null &&
                                nurseCallRule.Zones.Count < 1)
                            {
                                ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error,
                                                        tts1,
                                                        string.Format(Resources.IdNurseCallRuleHasNoZones, nurseCallGroup.Name, nurseCallRule.Name),
                                                        null,
                                                        ManualResolver);
                                validationMessages.Add(validationMessage);
                            }
                        }
                    }
                }
            }

            return validationMessages;
        }

        public static void ManualResolver(ValidationMessage message)
        {
            DialogController.ShowPropertyDialogFor(message.Entity);
        }

    }
}
