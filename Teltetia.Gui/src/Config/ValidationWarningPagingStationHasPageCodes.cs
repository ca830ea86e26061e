/*
 * Checks a single paging station for page codes and returns one warning message, or null when it
 * has a code; callers must handle the null. Emergency stations are judged on their emergency page
 * codes and other stations on their normal page codes. The resolver opens the station's property
 * dialog.
 */
using Teltetia.Core;
using Teltetia.Gui.Dialogs;
using Teltetia.Resource;

namespace Teltetia.Gui.Config
{
    public static class ValidationWarningPagingStationHasPageCodes
    {
        /// <summary>
        /// Preset stations hold entries that may lack a code. Only an entry whose PageCode or
        /// EmergencyPageCode is non-null counts, so a list whose entries all have null codes still
        /// gets the warning.
        /// </summary>
        public static ValidationMessage Validate(PagingStationPreset pagingStation)
        {
            bool hasValidPageCode = false;
            if (!pagingStation.IsEmergencyPagingStation)
            {
                foreach (DevicePageCode pc in pagingStation.PageCodes)
                {
                    if (pc.PageCode != null)
                    {
                        hasValidPageCode = true;
                        break;
                    }
                }
            }
            else
            {
                foreach (DeviceEmergencyPageCode pc in pagingStation.EmergencyPageCodes)
                {
                    if (pc.EmergencyPageCode != null)
                    {
                        hasValidPageCode = true;
                        break;
                    }
                }
            }

            if (!hasValidPageCode)
            {
                return new ValidationMessage(ValidationMessageType.Warning, pagingStation,
                    Resources.IdErrPagingStationShouldHavePageCodes, null, ManualResolver);
            }
            return null;
        }

        /// <summary>
        /// Stations without presets count any entry at all. For example, one emergency page code on
        /// an emergency station is enough, and its normal page codes are ignored.
        /// </summary>
        public static ValidationMessage Validate(PagingStationNoPresets pagingStation)
        {
            bool hasValidPageCode = false;
            if (!pagingStation.IsEmergencyPagingStation)
            {
                if (pagingStation.PageCodes.Count > 0)
                {
                    hasValidPageCode = true;
                }
            }
            else
            {
                if (pagingStation.EmergencyPageCodes.Count > 0)
                {
                    hasValidPageCode = true;
                }
            }
            if (!hasValidPageCode)
            {
                return new ValidationMessage(ValidationMessageType.Warning, pagingStation,
                    Resources.IdErrPagingStationShouldHavePageCodes, null, ManualResolver);
            }
            return null;
        }

        public static void ManualResolver(ValidationMessage message)
        {
            DialogController.ShowPropertyDialogFor(message.Entity as PagingStation);
        }
    }
}
