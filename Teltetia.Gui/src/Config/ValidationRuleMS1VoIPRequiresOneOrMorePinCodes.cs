/*
 * Reports an error for an MS1 that has VoIP enabled and no PIN groups while any of its VoIP
 * extensions has PIN access enabled. The MS1 overload copies the extensions into a list and passes
 * them, with the PIN group count, to the list overload. That overload returns the resource message
 * or null, and a message becomes an error whose resolver opens the MS1 dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Teltetia.Core;
using Teltetia.Gui.Dialogs;
using Teltetia.Resource;
using Teltetia.BusinessLayer;

namespace Teltetia.Gui.Config
{
    public class ValidationRuleMS1VoIPRequiresOneOrMorePinCodes
    {
        public static ValidationMessage Validate(MS1 ms1)
        {
            ValidationMessage validationMessage = null;

            if(ms1.VoipEnabled)
            { 
                List<VoIPExtension> extensions = ms1.VoIPExtensions.ToList();

                string message = Validate(extensions, ms1.PinGroups.Count);

                if (message != null)
                {
                    validationMessage = new ValidationMessage(ValidationMessageType.Error, ms1, message, null, ManualResolver);
                }
            }

            return validationMessage;
        }

        /// <summary>
        /// Extensions are scanned only when the count is zero, and the scan stops at the first
        /// PIN-enabled one. Zero groups with one such extension gives the message; one or more
        /// groups, or an empty list, gives null.
        /// </summary>
        public static string Validate(List<VoIPExtension> extensions, int numberOfPinGroupsAssigned)
        {
            string message = null;

            bool pinAccessEnabledFound = false;

            if (numberOfPinGroupsAssigned == 0)
            {
                foreach (VoIPExtension extension in extensions)
                {
                    if (extension.IsPinAccessEnabled)
                    {
                        pinAccessEnabledFound = true;
                        break;
                    }
                }
            }

            if (pinAccessEnabledFound)
            {
                message = Resources.IdMS1WithPinAccessEnabledMustHaveOneOrMorePinGroupsAssigned;
            }

            return message;
        }

        /// <summary>
        /// After the MS1 dialog, the universe dialog is also opened when the project universe has
        /// no PIN groups at all.
        /// </summary>
        public static void ManualResolver(ValidationMessage message)
        {
            DialogController.ShowPropertyDialogFor(message.Entity as MS1);

            if (Project.Universe.PinGroups.Count == 0)
            { 
                 DialogController.ShowPropertyDialogFor(Project.Universe);
            }
        }
    }
}
