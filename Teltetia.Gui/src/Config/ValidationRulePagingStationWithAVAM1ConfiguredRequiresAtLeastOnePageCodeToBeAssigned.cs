/*
 * Flags a paging station whose aux port is in AuxiliaryMicrophone mode but has no page code
 * assigned, and attaches a resolver that opens the station's property dialog. Every other aux port
 * mode passes and returns null.
 */
using Teltetia.Core;
using Teltetia.Gui.Dialogs;
using Teltetia.Resource;

namespace Teltetia.Gui.Config
{
    public static class ValidationRulePagingStationWithAVAM1ConfiguredRequiresAtLeastOnePageCodeToBeAssigned
    {
        public static ValidationMessage Validate(PagingStation pagingStation)
        {
            ValidationMessage results = null;

            if (pagingStation.AuxPortMode == Teltetia.Devices.PagingStationAuxPortModes.AuxiliaryMicrophone)
            {
                bool hasPageCodes = false;

                // PagingStationPreset
                if (pagingStation is PagingStationPreset)
                {
                    // On a preset station, PageCodes can hold slots whose PageCode is null, so
                    // only a slot with an assigned page code counts.
                    foreach (DevicePageCode pc in (pagingStation as PagingStationPreset).PageCodes)
                    {
                        if (pc.PageCode != null)
                        {
                            hasPageCodes = true;
                            break;
                        }
                    }
                }
				//PagingStationNoPreset
				else if ((pagingStation as PagingStationNoPresets).PageCodes.Count > 0)
				{
					// Any station that is not a preset is read as PagingStationNoPresets, and
					// there a non-empty PageCodes list is enough.
					hasPageCodes = true;
				}

                if (hasPageCodes == false)
                {
                    results = new ValidationMessage(ValidationMessageType.Error, pagingStation, Resources.IdErrPagingStationWithVAM1ConfiguredMustHaveAtLeastOnePageCodeAssigned, new ValidationManualResolver(ManualResolver));
                }
            }

            return results;
        }

        public static void ManualResolver(ValidationMessage message)
        {
            // We're going to open the paging station property sheet
            DialogController.ShowPropertyDialogFor(message.Entity as PagingStation);
        }
    }
}
