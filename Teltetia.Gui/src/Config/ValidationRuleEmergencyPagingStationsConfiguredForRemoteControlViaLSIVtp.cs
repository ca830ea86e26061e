using System.Collections.Generic;
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Dialogs;
using Teltetia.Resource;

namespace Teltetia.Gui.Config
{
    // Emergency Subsystem:
    // --------------------
    // Verifies that the number of Paging Stations in the system
    // configured to accept remote emergency control commands via LSI VTP
    // (and therefore require being relayed via a PS1/C1/D1 adapter)
    // does not exceed the system limit.
    //
    // Part 2: if using remote emergency control via VTP then there
    // should also be an LSI configured VTP to relay these commands.
    public static class ValidationRuleEmergencyPagingStationsConfiguredForRemoteControlViaLSIVtp
    {
        #region Public Methods

        public static List<ValidationMessage> Validate(Teltetia.Core.World world)
        {
            List<ValidationMessage> messagesToReturn = new List<ValidationMessage>();

            // Count how many Emergency Paging Stations have
            // been configured for Emergency LSI VTP control
            int numberOfEmergencyStationsUsingLSIVtp = 0;
            BaseList<PagingStation> stations = WorldManager.GetWorldEmergencyPagingStations(world);
            foreach (PagingStation station in stations)
            {
                // Only stations whose aux port is in LSI VTP nurse call mode count toward the
                // limit.
                if (station.AuxPortMode == PagingStationAuxPortModes.RemoteControlViaLSI)
                    numberOfEmergencyStationsUsingLSIVtp++;
            }

            // Validate that the set is not too large
            if (numberOfEmergencyStationsUsingLSIVtp > SystemLimits.MaxEmergencyPagingStationsForRemoteControlViaLSIVtp)
            {
                messagesToReturn.Add(new ValidationMessage(ValidationMessageType.Error, world, string.Format(Resources.IdErrNumberOfEmergencyPagingStationsControlledByLSIVtpExceedsLimit, numberOfEmergencyStationsUsingLSIVtp, SystemLimits.MaxEmergencyPagingStationsForRemoteControlViaLSIVtp)));
            }
                        
            // If there are any Emergency Paging Stations configured
            // for remote control by LSI VTP, make sure any one of the
            // LSIs are configured as VTP and will handle the relay.
            if (numberOfEmergencyStationsUsingLSIVtp > 0)
            {
                ValidationMessage message = null;
                foreach (LSI lsi in world.LSIs)
                {
                    if ((!lsi.TCPEnabled) && (!lsi.RS232Enabled))
                    {
                        if (message == null)
                            message = new ValidationMessage(ValidationMessageType.Error, lsi, Resources.IdErrLSIVtpMustBeEnabledToRelayPSVtp, null, ManualResolver);
                    }
                    else
                    {
                        message = null;
                        break;
                    }
                }
                
                if (message != null)
                    messagesToReturn.Add(message);
            }

            return messagesToReturn;
        }

        public static void ManualResolver(ValidationMessage message)
        {
            DialogController.ShowPropertyDialogFor(message.Entity);
        }

        #endregion Public Methods
    }
}
