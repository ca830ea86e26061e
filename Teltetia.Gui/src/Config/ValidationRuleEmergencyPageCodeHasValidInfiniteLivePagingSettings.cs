/*
 * Checks every emergency page code in a world for live page length settings that conflict with
 * each other or with firmware limits. The world-level Validate passes each code's number, length
 * type, custom length and store-and-forward flag to the value-level overload, which returns plain
 * error strings. Each string is wrapped in a ValidationMessage on that page code, with a resolver
 * that opens its property dialog.
 */
using System;
using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.Resource;
using Teltetia.Gui.Dialogs;
using Teltetia.Devices;

namespace Teltetia.Gui.Config
{
    public static class ValidationRuleEmergencyPageCodeHasValidInfiniteLivePagingSettings
    {
        public static List<ValidationMessage> Validate(World world)
        {
            List<ValidationMessage> results = new List<ValidationMessage>();
            foreach (EmergencyPageCode pageCode in world.EmergencyPageCodes)
            {
                // The overload works on raw values rather than on the page code, and it can return
                // zero, one or two errors for a single code.
                List<String> errors = Validate(pageCode.PageNo, pageCode.EmergencyPageLengthType, pageCode.CustomPageLength, pageCode.StoreAndForward);

                foreach (String error in errors)
                {
                    ValidationMessage message = new ValidationMessage(ValidationMessageType.Error, pageCode, 
                        error, null, new ValidationManualResolver(ManualResolver));
                    results.Add(message);
                }
            }

            return results;
        }

        /// <summary>
        /// The two checks are independent. For example, Custom with a length of 150 and
        /// store-and-forward on gives the store-and-forward error, and also the range error if 150
        /// lies outside the firmware limits.
        /// </summary>
        public static List<String> Validate(ushort emergencyPageCodeNo, LivePageLengthType livePageLengthType, int customPageLength, bool storeAndForward)
        {
            List<String> errors = new List<String>();

            // Enforce conditions under which emergency page codes are allowed to have storeAndForward enabled
            if (livePageLengthType == Teltetia.Devices.LivePageLengthType.Infinite ||
               (livePageLengthType == Teltetia.Devices.LivePageLengthType.Custom && customPageLength > 120))
            {
                // Infinite length, or a custom length above 120, forbids store-and-forward. A
                // custom length of exactly 120 still allows it, and the same 120 is written into
                // the message text.
                if (storeAndForward == true)
                {
                    errors.Add(string.Format(Resources.IdErrEmergencyPageCodeStoreAndForwardMustBeDisabledForLivePageLengthOption,
                        emergencyPageCodeNo, 120));
                }
            }

            // Only Custom gets the range check, so customPageLength is ignored for every other
            // length type.
            if (livePageLengthType == Teltetia.Devices.LivePageLengthType.Custom)
            {
                if (customPageLength < FirmwareSystemLimits.MinimumCustomPageLength || customPageLength > FirmwareSystemLimits.MaximumCustomPageLength)
                {
                    errors.Add(string.Format(Resources.IdErrEmergencyPageCodeCustomPageLengthMustBeWithinFirmwareLimits,
                        emergencyPageCodeNo, FirmwareSystemLimits.MinimumCustomPageLength, FirmwareSystemLimits.MaximumCustomPageLength));
                }
            }
            return errors;
        }

        public static void ManualResolver(ValidationMessage message)
        {
            DialogController.ShowPropertyDialogFor(message.Entity as EmergencyPageCode);
        }
    }
}
