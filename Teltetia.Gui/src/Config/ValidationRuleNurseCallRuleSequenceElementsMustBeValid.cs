/*
 * Reports sequence elements of nurse-call rules whose content is incomplete for their element
 * type, on every TTS1 with nurse call enabled. Audio file elements need a file, from-field
 * elements need a chosen field, and text elements need text. Range elements need every entry
 * filled. Validate walks each TTS1's groups, their rules and each rule's elements, and switches on
 * the element type. Every error names the group, the rule and a one-based element number, and is
 * attached to the TTS1 so that ManualResolver opens the TTS1's properties.
 */
using System;
using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.BusinessLayer;
using Teltetia.TTS.NurseCall;
using Teltetia.Gui.Controls;
using Teltetia.Gui.Dialogs;
using Teltetia.Resource;

namespace Teltetia.Gui.Config
{
    /// <summary>
    /// Checks each sequence element of each nurse-call rule by type, one message per faulty
    /// element.
    /// </summary>
    public static class ValidationRuleNurseCallRuleSequenceElementsMustBeValid
    {
        public static List<ValidationMessage> Validate(World world)
        {
            List<ValidationMessage> validationMessages = new List<ValidationMessage>();

            foreach (TTS1 tts1 in world.TTS1s)
            {
                // A disabled TTS1 is skipped entirely, so its rules may hold incomplete elements
                // without any message.
                if (tts1.NurseCallEnabled)
                {
                    foreach (NurseCallGroup nurseCallGroup in tts1.NurseCallGroups)
                    {
                        foreach (NurseCallRule nurseCallRule in nurseCallGroup.Rules)
                        {
                            // Elements are visited in list order, so messages for one rule come
                            // out in that same order.
                            foreach (NurseCallSequenceElement element in nurseCallRule.SequenceElements)
                            {
                                // Each case tests one condition and then breaks, so an element
                                // yields at most one message.
                                switch (element.ElementType)
                                { 
                                    case NurseCallElementType.AudioFile:
                                        // An audio file element with no file assigned has nothing
                                        // to play and is reported.
                                        if(element.AudioFile == null)
                                        { 
                                            // The element number shown is Index + 1, so an element
                                            // with Index 2 is reported as element 3. The entity is
                                            // the TTS1 rather than the rule, so the resolver opens
                                            // the TTS1's dialog.
                                            ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error,
                                                                tts1,
                                                                string.Format(Resources.IdNurseCallAudioFileSequenceElementHasNoAudioFile, 
                                                                    nurseCallGroup.Name, nurseCallRule.Name, element.Index + 1),
                                                                null,
                                                                ManualResolver);
                                            validationMessages.Add(validationMessage);
                                        }
                                        break;

                                    case NurseCallElementType.AudioFromField:
                                        // A negative field index means no field has been chosen;
                                        // zero is a valid field.
                                        if(element.FieldIndex < 0)
                                        { 
                                            ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error,
                                                                tts1,
                                                                string.Format(Resources.IdNurseCallAudioFileFromFieldSequenceElementHasNoField, 
                                                                    nurseCallGroup.Name, nurseCallRule.Name, element.Index + 1),
                                                                null,
                                                                ManualResolver);
                                            validationMessages.Add(validationMessage);
                                        }
                                        break;

                                
                                    // A range reports once, however many of its entries are
                                    // missing; an empty range passes.
                                    case NurseCallElementType.AudioFileRange:
                                        // Only whether this count is above zero matters; the count
                                        // itself is not shown in the message. For example, a range
                                        // of four entries with two null values gives a count of 2
                                        // and one message.
                                        int audioRangeMissingCount = 0;
                                        // Only the values are examined; the keys of the range are
                                        // never checked.
                                        foreach (AudioFile audioFile in element.AudioFiles.Values)
                                        {
                                            if(audioFile == null)
                                            { 
                                                audioRangeMissingCount++;
                                            }
                                        }
                                        if(audioRangeMissingCount > 0)
                                        { 
                                            ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error,
                                                                tts1,
                                                                string.Format(Resources.IdNurseCallAudioRangeSequenceElementMissingAudioFiles, 
                                                                    nurseCallGroup.Name, nurseCallRule.Name, element.Index + 1),
                                                                null,
                                                                ManualResolver);
                                            validationMessages.Add(validationMessage);
                                        }
                                        break;

                                    case NurseCallElementType.Text:
                                        // Null and empty text both count as missing, but
                                        // whitespace-only text passes.
                                        if (string.IsNullOrEmpty(element.Text))
                                        { 
                                            ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error,
                                                                tts1,
                                                                string.Format(Resources.IdNurseCallTextSequenceElementHasNoText, 
                                                                    nurseCallGroup.Name, nurseCallRule.Name, element.Index + 1),
                                                                null,
                                                                ManualResolver);
                                            validationMessages.Add(validationMessage);
                                        }
                                        break;

                                    case NurseCallElementType.TextFromField:
                                        // Same test as the audio-from-field case: a negative index
                                        // means no field is chosen, while field 0 passes.
                                        if(element.FieldIndex < 0)
                                        { 
                                            ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error,
                                                                tts1,
                                                                string.Format(Resources.IdNurseCallTextFromFieldSequenceElementHasNoField, 
                                                                    nurseCallGroup.Name, nurseCallRule.Name, element.Index + 1),
                                                                null,
                                                                ManualResolver);
                                            validationMessages.Add(validationMessage);
                                        }
                                        break;

                                    case NurseCallElementType.TextRange:
                                        // Same counting approach as the audio range. For example,
                                        // values "A", "" and null give a count of 2 and still just
                                        // one message.
                                        int textRangeMissingCount = 0;
                                        // Only the values are checked; an empty dictionary raises
                                        // no error.
                                        foreach (string text in element.TextStrings.Values)
                                        {
                                            // Null and empty entries count as missing, but
                                            // whitespace-only entries pass, as they do in the
                                            // single Text case.
                                            if(string.IsNullOrEmpty(text))
                                            { 
                                                textRangeMissingCount++;
                                            }
                                        }
                                        if(textRangeMissingCount > 0)
                                        { 
                                            ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error,
                                                                tts1,
                                                                string.Format(Resources.IdNurseCallTextRangeSequenceElementMissingTextStrings, 
                                                                    nurseCallGroup.Name, nurseCallRule.Name, element.Index + 1),
                                                                null,
                                                                ManualResolver);
                                            validationMessages.Add(validationMessage);
                                        }
                                        // Element types not listed here are never checked.
                                        break;
                                }
                            }
                        }
                    }
                }
            }

            // Returns an empty list when no TTS1 has nurse call enabled or when every checked
            // element is complete.
            return validationMessages;
        }

        /// <summary>
        /// Passed with every message from this rule; since each message's entity is a TTS1, it
        /// opens that TTS1's property dialog.
        /// </summary>
        public static void ManualResolver(ValidationMessage message)
        {
            DialogController.ShowPropertyDialogFor(message.Entity);
        }

    }
}
