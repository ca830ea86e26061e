/*
 * Reports each VoIP prompt of an MS1 that some extension needs but that has no audio file.
 * FindRequiredVoIPPromptNumbers walks the extensions and collects the needed prompt numbers into
 * the static requiredPromptNumbers list. Validate clears that list first and then matches it
 * against each prompt's PromptNumber, so the numbers in VoIPPromptNumer must match those
 * PromptNumber values.
 */
using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.Gui.Dialogs;
using Teltetia.Resource;

namespace Teltetia.Gui.Config
{
    public static class ValidationRuleMS1HasValidVoIPPromptSettings
    {
        #region Member enumeration
        enum VoIPPromptNumer
        {
            Welcome = 1,
            EnterPin = 2,
            InvalidPin = 3,
            EnterPageCode = 4,
            InvalidPageCode = 5,
            PageNow = 6,
            PageRecorded = 7,
            PageCancelled = 8,
            PageSubmitted = 9,
            SequenceQueued = 10,
        };
        #endregion

        #region Private members
        /// <summary>
        /// List of VoIP Prompt Numbers that must be assigned with non-null audio files.
        /// </summary>
        private static List<int> requiredPromptNumbers = new List<int>();
        #endregion

        #region Public methods
        public static List<ValidationMessage> Validate(MS1 ms1)
        {
            var result = new List<ValidationMessage>();

            if (ms1.VoipEnabled)
            {
                // The list is static and shared between calls, so it must be emptied before the
                // extensions of this MS1 are scanned.
                requiredPromptNumbers.Clear();
                FindRequiredVoIPPromptNumbers(ms1.VoIPExtensions);

                string errMessage = string.Empty;
                ValidationMessage message = null;
                foreach (VoicePrompt prompt in ms1.VoIPPrompts)
                {
                    // One error per prompt that is both required and lacks audio; prompts that are
                    // not required are not checked at all.
                    if (requiredPromptNumbers.Contains((int)prompt.PromptNumber) && prompt.AudioFile == null)
                    {
                        errMessage = string.Format(Resources.IdMS1VoIPPromptAudioFileNotAssigned, prompt.PromptName);
                        message = new ValidationMessage(ValidationMessageType.Error, ms1,
                                                        errMessage, null, ManualResolver);
                        result.Add(message);
                    }
                }
            }

            return result;
        }

        public static void ManualResolver(ValidationMessage message)
        {
            DialogController.ShowPropertyDialogFor(message.Entity as MS1);
        }
        #endregion

        #region Private methods
        private static void FindRequiredVoIPPromptNumbers(List<VoIPExtension> extensions)
        {
            foreach (VoIPExtension extension in extensions)
            {
                // Welcome and PIN prompts follow the per-extension flags directly; PIN access
                // needs both the enter-PIN and invalid-PIN prompts.
                if (extension.IsWelcomePromptEnabled)
                {
                    AddVoIPPromptNumberToList((int)VoIPPromptNumer.Welcome);
                }
                if (extension.IsPinAccessEnabled)
                {
                    AddVoIPPromptNumberToList((int)VoIPPromptNumer.EnterPin);
                    AddVoIPPromptNumberToList((int)VoIPPromptNumer.InvalidPin);
                }
                // An extension with no real page-code mapping (none, or PageNo 0) asks the caller
                // for a page code. Unless it is in conference mode, it therefore needs the
                // enter-code, invalid-code, cancelled, submitted and queued prompts.
                if (extension.MappedPageCode == null || extension.MappedPageCode.PageNo == 0)
                {
                    if (!extension.IsConferenceSyncRequired)
                    {
                        AddVoIPPromptNumberToList((int)VoIPPromptNumer.EnterPageCode);
                        AddVoIPPromptNumberToList((int)VoIPPromptNumer.InvalidPageCode);                        
                        AddVoIPPromptNumberToList((int)VoIPPromptNumer.PageCancelled);
                        AddVoIPPromptNumberToList((int)VoIPPromptNumer.PageSubmitted);
                        AddVoIPPromptNumberToList((int)VoIPPromptNumer.SequenceQueued);
                    }
                }
                // Paging mode is compared with localized resource text. Live mode needs the
                // cancelled and submitted prompts, pre-recorded mode needs the queued prompt, and
                // conference-mode extensions need neither.
                if (extension.PagingMode.Equals(Resources.IdLive) && !extension.IsConferenceSyncRequired)
                {
                    AddVoIPPromptNumberToList((int)VoIPPromptNumer.PageCancelled);
                    AddVoIPPromptNumberToList((int)VoIPPromptNumer.PageSubmitted);
                }
                if (extension.PagingMode.Equals(Resources.IdPreRecorded) && !extension.IsConferenceSyncRequired)
                {
                    AddVoIPPromptNumberToList((int)VoIPPromptNumer.SequenceQueued);
                }
                if (extension.IsPageNowPromptEnabled)
                {
                    AddVoIPPromptNumberToList((int)VoIPPromptNumer.PageNow);
                }
                if (extension.IsPageRecordedPromptEnabled)
                {
                    AddVoIPPromptNumberToList((int)VoIPPromptNumer.PageRecorded);
                }
            }
        }

        /// <summary>
        /// Keeps the list free of duplicates, since many extensions can require the same prompt.
        /// </summary>
        private static void AddVoIPPromptNumberToList(int promptNumber)
        {
            if (!requiredPromptNumbers.Contains(promptNumber))
            {
                requiredPromptNumbers.Add(promptNumber);
            }
        }
        #endregion
    }
}
