/*
 * Warns when an MS1 with e-mail notification enabled has a notification sourced from emergency
 * activity while the world's LSIs list is empty. The scan over MS1s stops at the first match, so
 * at most one warning is produced per world. The resolver opens the MS1's property dialog.
 */
using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.Gui.Dialogs;
using Teltetia.Resource;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Devices;

namespace Teltetia.Gui.Config
{
    public static class ValidationWarningEmailNotificationEmergencyActivityWithoutLSI16
    {
        public static List<ValidationMessage> Validate(World world)
        {
            List<ValidationMessage> messages = new List<ValidationMessage>();

            foreach (MS1 ms1 in world.MS1s)
            {
                if (ms1.Email.EmailNotificationEnabled)
                {
                    // Checked for each MS1, though it depends only on the world; if any LSI
                    // exists, no MS1 is warned about.
                    if (world.LSIs.Count == 0)
                    {
                        bool haveEmergencyActivityNotifications = false;
                        foreach (EmailNotification notification in ms1.Email.EmailNotifications)
                        {
                            foreach (EmailNotificationSources src in notification.GetSources())
                            {
                                // The flag is only ever set and never cleared, so one matching
                                // source anywhere across the notifications is enough.
                                if (src == EmailNotificationSources.Emergency_Activity)
                                {
                                    haveEmergencyActivityNotifications = true;
                                }
                            }
                        }

                        if (haveEmergencyActivityNotifications)
                        {
                            ValidationMessage message = new ValidationMessage(ValidationMessageType.Warning, ms1,
                                string.Format(Resources.IdEmailNotificationEmergencyActivityWithoutLSI16,
                                    ms1.GetDeviceTypeAndIdDisplayString()), ManualResolver);
                            messages.Add(message);
                            break;
                        }
                    }
                }
            }
            return messages;
        }

        public static void ManualResolver(ValidationMessage message)
        {
            if (message.Entity is MS1)
            {
                DialogController.ShowPropertyDialogFor(message.Entity as MS1);
            }
        }
    }
}
