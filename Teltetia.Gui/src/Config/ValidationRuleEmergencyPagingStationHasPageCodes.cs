using System;
using System.Linq;
using Teltetia.Core;
using Teltetia.Resource;
using Teltetia.Gui.Dialogs;

namespace Teltetia.Gui.Config
{
    /// <summary>
    /// Returns at most one error per station, or null when the station passes.
    /// </summary>
    public static class ValidationRuleEmergencyPagingStationHasPageCodes
    {
        public static ValidationMessage Validate(PagingStationPreset pagingStation)
        {
            //in case you select the aux port and configure the device to be a Emergency paging station
            //and the device is configured as Aux Page or LSI Fault Switch  it is fine to not have a page code assigned.
            if (pagingStation.IsEmergencyPagingStation && pagingStation.AuxPortMode != Teltetia.Devices.PagingStationAuxPortModes.RemoteControl &&
                pagingStation.AuxPortMode != Teltetia.Devices.PagingStationAuxPortModes.SecurityAccess)
            {
                // The preset list holds slots, so a list made only of null codes still counts as
                // having no emergency page code.
                bool hasPageCodes = false;
                foreach (DeviceEmergencyPageCode pc in pagingStation.EmergencyPageCodes)
                {
                    if (pc.EmergencyPageCode != null)
                    {
                        hasPageCodes = true;
                        break;
                    }
                }

                if (hasPageCodes == false)
                {
                    ValidationMessage results = new ValidationMessage(ValidationMessageType.Error, pagingStation, Resources.IdPagingStationShouldHaveAtLeastOneEmergencyPageCodeAssigned, null,
                        new ValidationManualResolver(ManualResolver));
                    return results;
                }
            }

            return null;
        }

        //note: keep in sync with above method
        public static ValidationMessage Validate(PagingStationNoPresets pagingStation)
        {
            //in case you select the aux port and configure the device to be a Emergency paging station
            //and the device is configured as Aux Page or LSI Fault Switch  it is fine to not have a page code assigned.
            if (pagingStation.IsEmergencyPagingStation && pagingStation.AuxPortMode != Teltetia.Devices.PagingStationAuxPortModes.RemoteControl &&
                pagingStation.AuxPortMode != Teltetia.Devices.PagingStationAuxPortModes.SecurityAccess && (pagingStation.EmergencyPageCodes.Count <= 0))
            {
                // Here the count alone decides. Unlike the preset variant, slots are not checked
                // for null entries.
                ValidationMessage results = new ValidationMessage(ValidationMessageType.Error, pagingStation, Resources.IdPagingStationShouldHaveAtLeastOneEmergencyPageCodeAssigned, null,
                    new ValidationManualResolver(ManualResolver));
                return results;
            }

            return null;
        }

        public static void ManualResolver(ValidationMessage message)
        {
            DialogController.ShowPropertyDialogFor(message.Entity as PagingStation);
        }
    }
}
