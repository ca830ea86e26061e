using System.Collections.Generic;
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Gui.Dialogs;
using Teltetia.Resource;

namespace Teltetia.Gui.Config
{
    /// <summary>
    /// Each LSI used by a device's emergency indicators must have that device among its emergency
    /// subsystem devices.
    /// </summary>
    public static class ValidationRuleEmergencyIndicatorDevicesAssignment
    {
        #region Public Methods

        public static List<ValidationMessage> Validate(Teltetia.Core.World world)
        {
            List<ValidationMessage> messagesToReturn = new List<ValidationMessage>();

            // Only worlds with at least 2 LSIs require MS assignments...
            // We cannot assign Emergency Indicators to RS232 commands alone, so no changes are required for VTP users...
            if (world.LSIs.Count > 1)
            {
                // Build a list of devices...
                List<HardwareDevice> hardwareDevices = new List<HardwareDevice>();
                hardwareDevices.AddRange(world.VI8s);
                hardwareDevices.AddRange(world.GPIO1s);
                hardwareDevices.AddRange(world.VO4es);

                // Get a list of Emergency Indicators
                foreach (HardwareDevice hardwareDevice in hardwareDevices)
                {
                    // Iterate over all Emergency Indicators... doing it this way instead of using
                    // the 'GetAllEmergencyIndicatorsAndOutputs' because we don't need to get every
                    // output index for this validation rule
                    List<LSI> lsis = new List<LSI>();
                    foreach (KeyValuePair<int, EmergencyIndicatorLogicEvent> keyValuePair in EmergencyIndicatorManager.GetAllEmergencyIndicators(hardwareDevice))
                    {
                        // Indicators with no LSI are skipped, and each LSI is listed once per
                        // device so the same error is not repeated.
                        if (keyValuePair.Value.LSI != null && (! lsis.Contains(keyValuePair.Value.LSI)))
                        {
                            lsis.Add(keyValuePair.Value.LSI);
                        }
                    }

                    // Check that LSIs have the corresponding hardware device assigned to them
                    foreach (LSI lsi in lsis)
                    {
                        // LSIs not in the emergency configuration are skipped, not reported.
                        if (world.EmergencySystemConfiguration.Contains(lsi))
                        {
                            if (world.EmergencySystemConfiguration.GetDevices(lsi).Contains(hardwareDevice) == false)
                            {
                                messagesToReturn.Add(new ValidationMessage(ValidationMessageType.Error, hardwareDevice, string.Format(Resources.IdEmergencyIndicatorUsesLSIButNotAssignedToTheLSI, lsi.Id.ToString("X2")), null, ManualResolver));
                            }
                        }
                    }
                }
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
