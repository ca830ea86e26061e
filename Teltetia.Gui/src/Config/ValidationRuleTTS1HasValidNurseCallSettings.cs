/*
 * Checks every TTS1 in a world for nurse call settings that do not fit together. It checks passive
 * mode against flow control, and whether the default voice and each per-rule voice are missing or
 * unsuited to the device model. Validate runs all three checks for each device and appends to one
 * shared list, so one TTS1 can produce several errors. Every message is raised on the TTS1 itself,
 * with a resolver that opens its property dialog.
 */
using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.Gui.Dialogs;
using Teltetia.Resource;

namespace Teltetia.Gui.Config
{
    public static class ValidationRuleTTS1HasValidNurseCallSettings
    {
        public static List<ValidationMessage> Validate(World world)
        {
            List<ValidationMessage> results = new List<ValidationMessage>();
            foreach(TTS1 tts1 in world.TTS1s)
            {
                // Passive mode is accepted only with Handshake.None; XOnXOff, RequestToSend or
                // both raise the mismatch error. This check runs whether or not nurse call is
                // enabled.
                if (tts1.NurseCallCommunicationsSettings.PassiveModeEnable == true && tts1.NurseCallCommunicationsSettings.FlowControl != System.IO.Ports.Handshake.None )
                {
                    ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, tts1, 
                        Resources.IdNurseCallPassiveModeAndFlowControlMismatch, null, new ValidationManualResolver(ManualResolver));
                    results.Add(validationMessage);
                }

                // Both helpers add to results instead of returning their own lists, and both do
                // nothing when nurse call is disabled.
                ValidateNurseCallDefaultVoiceSelection(results, tts1);
                ValidateNurseCallRuleVoiceSelection(results, tts1);
            }

            return results;
        }

        /// <summary>
        /// Walks every rule of every nurse call group. Each offending rule adds its own error,
        /// naming its group and rule through IdNurseCallRuleVoiceMissing.
        /// </summary>
        private static void ValidateNurseCallRuleVoiceSelection(List<ValidationMessage> results, TTS1 tts1)
        {
            if (tts1.NurseCallEnabled)
            {
                foreach (NurseCallGroup grp in tts1.NurseCallGroups)
                {
                    foreach (NurseCallRule rule in grp.Rules)
                    {
                        if (rule.Voice == null)
                        {
                            ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, tts1,
                               string.Format(Resources.IdNurseCallRuleVoiceMissing, grp.Name, rule.Name), null, new ValidationManualResolver(ManualResolver));
                            results.Add(validationMessage);
                        }
                        else
                        {
                            // The voice must match the model. TTSV1 and TTSV2 must not use a
                            // Vivoka voice; TTSV2E must use one. Any other model accepts any
                            // voice.
                            switch (tts1.Model)
                            {
                                // TTS1 and TTS1e reject a Vivoka voice. A wrong voice is reported
                                // with the same text as a missing one, so the user sees one
                                // message for both cases.
                                case TTSModel.TTS1:
                                case TTSModel.TTS1e:
                                    if (rule.Voice.IsVivokaVoice == true)
                                    {
                                        ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, tts1,
                                            string.Format(Resources.IdNurseCallRuleVoiceMissing, grp.Name, rule.Name), null, new ValidationManualResolver(ManualResolver));
                                        results.Add(validationMessage);
                                    }
                                    break;
                                // TTS2 needs a Vivoka voice, while any model not listed in this
                                // switch accepts either kind.
                                case TTSModel.TTS2:  // Vivoka must be selected
                                    if(rule.Voice.IsVivokaVoice == false)
                                    {
                                        ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, tts1,
                                            string.Format(Resources.IdNurseCallRuleVoiceMissing, grp.Name, rule.Name), null, new ValidationManualResolver(ManualResolver));
                                        results.Add(validationMessage);
                                    }
                                    break;
                                default:
                                    break;
                            }
                        }// End of else rule.Voice != null
                    }// End of rule
                }//End of group
            }//End of NurseCallEnabled
        }

        /// <summary>
        /// Applies the same model rule to the device's single default voice. For example, a TTS2
        /// whose default voice has IsVivokaVoice false yields one IdNurseCallDefaultVoiceMissing
        /// error.
        /// </summary>
        private static void ValidateNurseCallDefaultVoiceSelection(List<ValidationMessage> results, TTS1 tts1)
        {
            if (tts1.NurseCallEnabled)
            {
                // A null default voice is reported before the switch, so the switch never reads
                // IsVivokaVoice on a null voice.
                if (tts1.DefaultNurseCallVoice == null)
                {
                    ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, tts1, Resources.IdNurseCallDefaultVoiceMissing, null,
                        new ValidationManualResolver(ManualResolver));
                    results.Add(validationMessage);
                }
                else
                {
                    switch (tts1.Model)
                    {
                        case TTSModel.TTS1:
                        case TTSModel.TTS1e:
                            if (tts1.DefaultNurseCallVoice.IsVivokaVoice == true)
                            {
                                ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, tts1, Resources.IdNurseCallDefaultVoiceMissing, null,
                                new ValidationManualResolver(ManualResolver));
                                results.Add(validationMessage);
                            }
                            break;
                        case TTSModel.TTS2:  // Vivoka must be selected
                            if (tts1.DefaultNurseCallVoice.IsVivokaVoice == false)
                            {
                                ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, tts1, Resources.IdNurseCallDefaultVoiceMissing, null,
                                new ValidationManualResolver(ManualResolver));
                                results.Add(validationMessage);
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Every message built in this file carries the TTS1 as its entity, so this cast finds the
        /// device to open.
        /// </summary>
        public static void ManualResolver(ValidationMessage message)
        {
            // We're going to open the TTS1 property sheet
            DialogController.ShowPropertyDialogFor(message.Entity as TTS1);
        }
    }
}
