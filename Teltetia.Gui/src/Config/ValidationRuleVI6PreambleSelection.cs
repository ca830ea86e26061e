/*
 * Checks that each paging input on a VI-6 whose page code plays a preamble, and is not a recorded
 * announcement, has a preamble with an audio file for that page code's paging priority. Validate
 * walks the input channels in order, looks up the preamble through PreambleManager, and returns a
 * single error for the first failing channel, or null when all pass. ManualResolver opens the
 * VI-6's property dialog so the user can correct it.
 */
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Gui.Dialogs;
using Teltetia.Resource;

namespace Teltetia.Gui.Config
{
    public static class ValidationRuleVI6PreambleSelection
    {
        public static ValidationMessage Validate(VI6 vi6)
        {
            ValidationMessage message = null;

            foreach (DeviceAudioInputChannel channel in vi6.InputChannels)
            {
                if (channel.InputChannelType == Teltetia.Devices.InputChannelType.Paging
                    && channel.PageCode != null
                    && channel.PageCode.PlayPreamble
                    && !channel.PageCode.IsRecordedAnnouncement)
                {
                    Preamble preamble = FindPreambleForVI6WithPriority(vi6, channel.PageCode.PagingPriority);

                    // If no preamble exists for this priority, then create a invalid message with ability to open
                    // the VI-6 for the user to correct it.
                    if (preamble == null || preamble.AudioFile == null)
                    {
                        message = new ValidationMessage(ValidationMessageType.Error, vi6,
                            Resources.IdErrVI6Preambles,
                            new ValidationManualResolver(ManualResolver));

                        // One message covers the whole VI-6, so the scan stops at the first
                        // failing channel and later channels are not examined.
                        break;
                    }
                }
            }

            return message;
        }

        private static Preamble FindPreambleForVI6WithPriority(VI6 vi6, byte priority)
        {
            return PreambleManager.FindPreambleByPriority(PreambleManager.GetAssignedPreambles(vi6), priority);
        }

        public static void ManualResolver(ValidationMessage message)
        {
            DialogController.ShowPropertyDialogFor(message.Entity as VI6);
        }
    }
}
