/*
 * Estimates how many bytes of audio a telco device must hold and raises an error when the estimate
 * passes a fixed 60 MiB limit. Validate wraps ValidateTotalAudioCapacityUsage, which relies on
 * ComputeTotalAudioCapacityUsageInBytes. That method in turn asks GetActiveAudioFiles for the
 * distinct prompt and preamble files that the device's lines actually need. It adds recording
 * space for every line that stores live audio. The result is an error message only when the limit
 * is passed, and an empty list otherwise.
 */
namespace Teltetia.Gui.Config
{
    using System;
    using System.Collections.Generic;

    using Teltetia.BusinessLayer.Managers;
    using Teltetia.Core;
    using Teltetia.Devices;
    using Teltetia.Gui.AudioFiles;
    using Teltetia.Gui.Dialogs;
    using Teltetia.Gui.Services;
    using Teltetia.Resource;

    public static class ValidationRuleTelcoDeviceAudioCapacityLimit
    {
        #region Methods

        public static List<ValidationMessage> Validate(TelcoDevice device)
        {
            List<ValidationMessage> validationMessages = new List<ValidationMessage>();

            // A null or empty string means the device is within the limit.
            string result = ValidateTotalAudioCapacityUsage(device);
            if (!string.IsNullOrEmpty(result))
            {
                validationMessages.Add(new ValidationMessage(ValidationMessageType.Error, device, result, null, ManualResolver));
            }

            return validationMessages;
        }

        public static string ValidateTotalAudioCapacityUsage(TelcoDevice device)
        {
            string result = null;

            const double MaxCapacity = 60.0;
            const double Mb = 1024 * 1024;
            // 60 × 1,048,576 gives a threshold of 62,914,560 bytes.
            decimal maxThresholdInBytes = (decimal)(MaxCapacity * Mb);

            decimal totalAudioLengthInBytes = ComputeTotalAudioCapacityUsageInBytes(device);
            if (totalAudioLengthInBytes > maxThresholdInBytes)
            {
                // The format argument is the usage ratio, not a byte count; for example 94,371,840
                // / 62,914,560 gives 1.5.
                result = string.Format(Resources.IdTelcoDeviceAudioCapacityUsageExceedsLimit, (totalAudioLengthInBytes / maxThresholdInBytes));
            }

            return result;
        }

        /// <summary>
        /// Voice prompt bytes are scaled to the 48 kHz, 16-bit rate, and the recording bytes for
        /// live-audio lines are added to them.
        /// </summary>
        public static decimal ComputeTotalAudioCapacityUsageInBytes(TelcoDevice device)
        {
            const int SampleRate = 48000;
            const int BitsPerSample = 16;

            // compute total size of all Voice Prompts across all lines in the device.
            List<AudioFile> activeAudioFiles = GetActiveAudioFiles(device);

            int voicePromptLengthInBytes = 0;
            foreach (AudioFile audioFile in activeAudioFiles)
            {
                // Files that have no status contribute nothing to the total.
                AudioFileStatus audioFileStatus = AudioFileService.GetAudioFileStatus(audioFile);
                if (audioFileStatus != null)
                {
                    if (audioFile.AudioFileType == AudioFileTypes.RecordedAnnouncements)
                    {
                        // Both factors use integer division and equal 1 here, so recorded
                        // announcements are counted at their stored length.
                        voicePromptLengthInBytes += (int)(audioFileStatus.LengthInBytes * (SampleRate / 48000L) * (BitsPerSample / 16));
                    }
                    else if (audioFile.AudioFileType == AudioFileTypes.TelephonePrompts)
                    {
                        // 48000 / 8000 is 6, so telephone prompts count six times their stored
                        // length; for example 10,000 bytes become 60,000. Audio files of any other
                        // type add nothing.
                        voicePromptLengthInBytes += (int)(audioFileStatus.LengthInBytes * (SampleRate / 8000L) * (BitsPerSample / 16));
                    }
                }
            }

            // compute total recording length of all lines in the device.
            int recordedMessageCount = 0;
            foreach (TelcoLine telcoLine in device.Lines)
            {
                // Only lines that store live audio reserve recording space.
                if (TelcoDeviceManager<TelcoDevice>.IsLineConfiguredToStoreLiveAudio(telcoLine))
                {
                    recordedMessageCount++;
                }
            }

            // Each such line reserves MaxPageLength × 48,000 × 2 bytes; a MaxPageLength of 60
            // gives 5,760,000 bytes per line.
            int recordingLengthInBytes = recordedMessageCount * Teltetia.BusinessLayer.Project.Universe.MaxPageLength * SampleRate * (BitsPerSample / 8);
            // The int sum is widened to decimal only after it has been added.
            decimal totalAudioLengthInBytes = voicePromptLengthInBytes + recordingLengthInBytes;
            return totalAudioLengthInBytes;
        }

        /// <summary>
        /// Collects each audio file once, even when several prompts, preambles or lines refer to
        /// it, so shared files are not counted twice.
        /// </summary>
        public static List<AudioFile> GetActiveAudioFiles(TelcoDevice device)
        {
            List<AudioFile> activeAudioFiles = new List<AudioFile>();

            foreach (TelcoLine telcoLine in device.Lines)
            {
                // Find required voice prompt's audio files.
                List<int> requiredVoicePromptNumbers = ValidationRuleTelcoDeviceVoicePromptSelection.FindRequiredVoicePromptNumbers(telcoLine);
                foreach (VoicePrompt voicePrompt in telcoLine.VoicePrompts)
                {
                    // A prompt counts only if the line requires its number and it has an audio
                    // file.
                    if (requiredVoicePromptNumbers.Contains(voicePrompt.PromptNumber) && voicePrompt.AudioFile != null && !activeAudioFiles.Contains(voicePrompt.AudioFile))
                    {
                        activeAudioFiles.Add(voicePrompt.AudioFile);
                    }
                }

                // Find required preambles' audio files.
                List<byte> requiredPagingPriorities = ValidationRuleTelcoDevicePreambleSelection.FindPagingPrioritiesRequiringPreambles(telcoLine);
                SortedPreambleList preambles = PreambleManager.GetTelcoLinePreambles(telcoLine);
                foreach (byte priority in requiredPagingPriorities)
                {
                    // A required priority with no matching preamble, or with a preamble that has
                    // no audio file, is skipped.
                    Preamble preamble = PreambleManager.FindPreambleByPriority(preambles, priority);
                    if (preamble != null && preamble.AudioFile != null && !activeAudioFiles.Contains(preamble.AudioFile))
                    {
                        activeAudioFiles.Add(preamble.AudioFile);
                    }
                }
            }

            return activeAudioFiles;
        }

        /// <summary>
        /// Opens the property dialog for the device the message was raised on.
        /// </summary>
        public static void ManualResolver(ValidationMessage message)
        {
            DialogController.ShowPropertyDialogFor(message.Entity);
        }

        #endregion
    }
}
