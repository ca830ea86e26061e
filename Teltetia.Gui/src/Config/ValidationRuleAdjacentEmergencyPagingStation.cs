using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.Gui.Dialogs;
using Teltetia.Resource;

namespace Teltetia.Gui.Config
{
    // Emergency Subsystem:
    // --------------------
    // Ensures that the configuration conforms to the Adjacent Emergency Paging 
    //   Station (for mechanical acknowledge pushbutton) being part of the 
    //   Emergency Subsystem
    public static class ValidationRuleAdjacentEmergencyPagingStation
    {
        #region Public Methods

        /// <summary>
        /// Checks that an LSI's adjacent paging station is among that LSI's emergency subsystem
        /// devices.
        /// </summary>
        public static List<ValidationMessage> Validate(Teltetia.Core.World world)
        {
            List<ValidationMessage> messagesToReturn = new List<ValidationMessage>();

            // Only consider LSIs in the validation if there are more than one. Otherwise we don't have
            // the option to add a PS to an L3 subsystem
            if (world.LSIs.Count > 1)
            {
                foreach (LSI lsi in world.LSIs)
                {
                    // This is required at all times. We must allow the user to set any L2 
                    // PS to be used as adjacent to an LSI, and then require it to be added 
                    // to the Emergency Subsytem. 
                    if (lsi.AdjacentEmergencyPagingStation != null && !world.EmergencySystemConfiguration.GetDevices(lsi).Contains(lsi.AdjacentEmergencyPagingStation))
                    {
                        // The station id is shown as two-digit hex, for example 10 shows as 0A.
                        messagesToReturn.Add(new ValidationMessage(ValidationMessageType.Error,
                                                                   lsi,
                                                                   string.Format(Resources.IdValidationErrorAdjacentPagingStationNotPartOfEmergencySubSystem,
                                                                                 lsi.AdjacentEmergencyPagingStation.DeviceTypeDisplayString,
                                                                                 lsi.AdjacentEmergencyPagingStation.Id.ToString("X2")),
                                                                   null,
                                                                   ManualResolver));
                    }
                }
            }

            return messagesToReturn;
        }

        /// <summary>
        /// Opens the property dialog for the LSI that the message was raised on.
        /// </summary>
        public static void ManualResolver(ValidationMessage message)
        {
            DialogController.ShowPropertyDialogFor(message.Entity);
        }

        #endregion Public Methods
    }
}
