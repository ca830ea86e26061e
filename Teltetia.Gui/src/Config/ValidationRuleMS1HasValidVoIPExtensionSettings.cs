/*
 * Validates the VoIP extension table of an MS1 together with the page codes and preambles the
 * extensions rely on. The entity-level Validate runs the list-level Validate, which checks counts,
 * numbering, conference mode, mapped page codes and inter-world conference use, and learns through
 * a ref flag whether any extension is mapped. If none is, the world must hold a page code that is
 * neither infinite-length live nor infinite-repeat. Last, the assigned preambles must cover the
 * paging priorities the extensions can reach. World-level errors go on the World, the rest on the
 * MS1, and the resolver opens the matching dialog.
 */
using System.Collections.Generic;
using System.Linq;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Dialogs;
using Teltetia.Resource;

namespace Teltetia.Gui.Config
{
    public static class ValidationRuleMS1HasValidVoIPExtensionSettings
    {
        #region Public methods
        public static List<ValidationMessage> Validate(MS1 ms1)
        {
            var result = new List<ValidationMessage>();

            if (ms1.VoipEnabled)
            {
                // Set by the list-level Validate when any extension has a mapped page code; it
                // decides whether the world-level page code checks below run.
                bool isAtLeastOneExtensionMappedToPageCode = false;
                List<string> errMessages = Validate(ms1.VoIPExtensions.ToList(), ms1.Voip.DtmfTones,
                    ref isAtLeastOneExtensionMappedToPageCode);

                foreach (string errMessage in errMessages)
                {
                    var message = new ValidationMessage(ValidationMessageType.Error, ms1,
                                                        errMessage, null, ManualResolver);
                    result.Add(message);
                }

                if (!isAtLeastOneExtensionMappedToPageCode)
                {
                    // Unmapped extensions need some page code in the world, so an empty PageCodes
                    // list is reported against the World rather than the MS1.
                    if (ms1.World.PageCodes.Count == 0)
                    {
                        var message = new ValidationMessage(ValidationMessageType.Error, ms1.World,
                                                            Resources.IdMS1VoIPRequiresAtLeastOnePageCodeInWorld,
                                                            null, ManualResolver);
                        result.Add(message);
                    }
                    else
                    {
                        bool isAtLeastOnePageCodeEligibleToMap = false;
                        // Stops at the first page code that passes both filters; one eligible page
                        // code is enough, so the rest are not examined.
                        foreach (PageCode pageCode in ms1.World.PageCodes)
                        {
                            // Infinite Live Page Length and Infinite Repetition are not allowed
                            if (!pageCode.IsRecordedAnnouncement &&
                                pageCode.LivePageLengthType == LivePageLengthType.Infinite)
                            {
                                continue;
                            }

                            if (pageCode.AutoRepeat.Enabled && pageCode.AutoRepeat.IsInfinitePlayback)
                            {
                                continue;
                            }

                            isAtLeastOnePageCodeEligibleToMap = true;
                            break;
                        }

                        if (!isAtLeastOnePageCodeEligibleToMap)
                        {
                            var message = new ValidationMessage(ValidationMessageType.Error, ms1.World,
                                                Resources.IdMS1VoIPRequiresAtLeastOneEligiblePageCodeInWorld,
                                                null, ManualResolver);
                            result.Add(message);
                        }
                    }
                }

                // Validating preambles by paging priority from Page Code/Recorded Announcement/Sequence
                // Validating preambles by Welcome Prompt/ Unmapped Extension

                SortedPreambleList preambles = PreambleManager.GetAssignedPreambles(ms1);
                
                // Makes sure the world's live page-code priorities are checked only for the first
                // unmapped extension, since every unmapped extension reaches the same set. The
                // flag is set after that pass whether or not errors were found.
                bool isValidPreamblePromptFound = false;

                foreach (VoIPExtension voipExtension in ms1.VoIPExtensions)
                {
                    // If VoIP Extension is mapped to page code
                    if (voipExtension.MappedPageCode != null)
                    {
                        PageCode pageCode = voipExtension.MappedPageCode;

                        // Recorded announcements and page codes that do not play a preamble need
                        // none, so only live page codes with PlayPreamble set are looked up in the
                        // preambles assigned to this MS1.
                        if (pageCode.IsRecordedAnnouncement || !pageCode.PlayPreamble)
                        {
                            continue;
                        }

                        Preamble preamble = PreambleManager.FindPreambleByPriority(preambles,
                                                                                   pageCode.PagingPriority);
                        // A preamble entry without an audio file counts as missing. For example,
                        // extension 200 mapped to a priority-3 page code with no usable preamble
                        // yields one error naming 200 and priority 3.
                        if (preamble == null || preamble.AudioFile == null)
                        {
                            string errorMessage = string.Format(
                                @Resources.IdMS1VoIPExtensionMappedPageCodeRequiresPreamble,
                                voipExtension.Extension, pageCode.PagingPriority);                            
                            var message = new ValidationMessage(
                                ValidationMessageType.Error, ms1, errorMessage, null, ManualResolver);
                            result.Add(message);
                            continue;
                        }
                    }
                    else if (!isValidPreamblePromptFound)
                    {                        
                        // An unmapped extension lets the caller pick any live page code, so every
                        // live priority in the world must have a preamble with audio; one error is
                        // added per missing priority.
                        foreach (byte priority in WorldManager.GetWorldLivePageCodePriorityList(ms1.World))
                        {
                            Preamble preamble = PreambleManager.FindPreambleByPriority(preambles, priority);

                            if (preamble == null || preamble.AudioFile == null)
                            {
                                string errorMessage = string.Format(
                                    @Resources.IdMS1VoIPUnmappedExtensionRequiresPreamble, priority);
                                var message = new ValidationMessage(
                                    ValidationMessageType.Error, ms1, errorMessage, null, ManualResolver);
                                result.Add(message);
                                continue;
                            }
                        }

                        isValidPreamblePromptFound = true;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Overload for callers that do not need the mapped-page-code flag; the flag is discarded.
        /// </summary>
        public static List<string> Validate(List<VoIPExtension> extensions, string dtmfTones)
        {
            bool isAtLeastOneExtensionMappedToPageCode = false;
            return Validate(extensions, dtmfTones, ref isAtLeastOneExtensionMappedToPageCode);
        }

        public static List<string> Validate(List<VoIPExtension> extensions, string dtmfTones,
            ref bool isAtLeastOneExtensionMappedToPageCode)
        {
            var errMessages = new List<string>();
            string errMessage = string.Empty;

            // An empty list and a list over 1000 entries are both errors; checking goes on so
            // every other problem is still reported.
            if (extensions.Count == 0)
            {
                errMessages.Add(Resources.IdMS1VoIPMustHaveAtLeastOneExtension);
            }

            if (extensions.Count > 1000)
            {
                errMessages.Add(string.Format(
                    Resources.IdMS1ExceedsMaximumNumberOfExtensions, extensions.Count,
                    1000));
            }


            // Holds the non-blank numbers seen so far. Blanks are kept out, so several blank
            // extensions are not also flagged as duplicates and instead yield the single
            // blank-number message after the loop.
            var existingExtensionNumbers = new List<string>();

            bool containsConferenceSync = false;
            bool isExtensionNumberEmpty = false;

            foreach (VoIPExtension extension in extensions)
            {
                if (extension.Extension.Length == 0)
                {
                    isExtensionNumberEmpty = true;
                }

                // Checks for duplicate extension numbers
                if (existingExtensionNumbers.Contains(extension.Extension))
                {
                    errMessage = string.Format(Resources.IdMS1HasDuplicateVoIPExtension, extension.Extension);
                    // The formatted text doubles as the dedup key, so a number used three or more
                    // times still yields one message. For 100, 101, 100, 100, the second and third
                    // 100 produce the same text and only the first is added.
                    if (!errMessages.Contains(errMessage))
                    {
                        errMessages.Add(errMessage);
                    }
                }
                else if (extension.Extension.Length > 0)
                {
                    existingExtensionNumbers.Add(extension.Extension);
                }

                if (extension.IsConferenceSyncRequired)
                {
                    // A conference-mode extension must be mapped to a real page code; a mapping
                    // with PageNo 0 is treated the same as no mapping.
                    if (extension.MappedPageCode == null || extension.MappedPageCode.PageNo == 0)
                    {
                        errMessage = string.Format(
                            Resources.IdMS1VoIPExtensionInConferenceModeMustBeMappedToPageCode,
                            extension.Extension);
                        errMessages.Add(errMessage);                        
                    }
                    containsConferenceSync = true;
                }

                // Any mapped page code sets the ref flag, even one that then fails the
                // infinite-length or infinite-repeat checks below.
                if (extension.MappedPageCode != null)
                {
                    isAtLeastOneExtensionMappedToPageCode = true;
                    PageCode pageCode = extension.MappedPageCode;

                    // Infinite Live Page Length is not allowed
                    if (!pageCode.IsRecordedAnnouncement &&
                        pageCode.LivePageLengthType == LivePageLengthType.Infinite)
                    {
                        errMessage = string.Format(
                            Resources.IdMS1VoIPExtensionMappedToInfiniteLiveLengthPageCode,
                            extension.Extension,
                            pageCode.PageNo);
                        errMessages.Add(errMessage);
                    }

                    // Auto-repeat infinite is not allowed
                    if (pageCode.AutoRepeat.Enabled && pageCode.AutoRepeat.IsInfinitePlayback)
                    {
                        errMessage = string.Format(
                            Resources.IdMS1VoIPExtensionMappedToInfiniteRepetitionPageCode,
                            extension.Extension,
                            pageCode.PageNo);
                        errMessages.Add(errMessage);
                    }
                }
            }

            if (isExtensionNumberEmpty)
            {
                errMessages.Add(Resources.IdMS1VoIPExtensionNumberMustNotBeBlank);
            }

            // DTMF tones are required only when at least one extension uses conference sync; null
            // and empty both fail.
            if (containsConferenceSync && string.IsNullOrEmpty(dtmfTones))
            {
                errMessages.Add(Resources.IdMS1DtmfTonesMustNotBeBlank);
            }

            errMessages.AddRange(ValidateInterWorldPaging(extensions));

            return errMessages;
        }

        /// <summary>
        /// Adds one message per extension that combines conference sync with a page code that
        /// IsInterworld reports as inter-world. The message names the page code's display name, so
        /// two such extensions on one page code give two messages.
        /// </summary>
        public static List<string> ValidateInterWorldPaging(List<VoIPExtension> extensions)
        {
            var errMessages = new List<string>();
            foreach (VoIPExtension extension in extensions)
            {
                if (extension.MappedPageCode != null && extension.MappedPageCode.IsInterworld() &&
                    extension.IsConferenceSyncRequired)
                {
                    errMessages.Add(string.Format(Resources.IdValidationErrorConferenceUsageInInterworldPaging,
                        extension.MappedPageCode.DisplayName));
                }
            }
            return errMessages;
        }

        public static void ManualResolver(ValidationMessage message)
        {
            // Messages from this rule carry either the MS1 or its World as entity, so the resolver
            // tries each type in turn and does nothing for any other entity.
            MS1 ms1 = message.Entity as MS1;
            if (ms1 != null)
            {
                DialogController.ShowPropertyDialogFor(ms1);
                return;
            }
            World world = message.Entity as World;
            if (world != null)
            {
                DialogController.ShowPropertyDialogFor(world);
            }
        }
        #endregion
    }
}
