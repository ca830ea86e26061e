using System;
using System.Collections.Generic;
using System.Linq;
using Teltetia.Core;
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Resource;
namespace Teltetia.Gui.Config
{
    /// <summary>
    /// Check that there is no more than 96 contact closure devices:  all VI8 channels
    /// that have fault or alarm set and any GPIO input module with fault or alarm codes
    /// assigned on any contact closure.
    /// </summary>
    public static class ValidationRuleEmergencyDeviceLimit
    {
        #region Validation

        /// <summary>
        /// Checks two separate limits: the world-wide fault and alarm device count, and the
        /// emergency device count per LSI.
        /// </summary>
        public static List<ValidationMessage> Validate(World world)
        {
            List<ValidationMessage> results = new List<ValidationMessage>();
            
            //5.	When one VI8 input event is set to Fault or Alarm the VI8 consumes 48 input event positions 
            //      (one full 48 channel VI8).  When one GPIO1 input event is set to Fault or Alarm the GPIO 
            //      consumes one input event position (one contact closure device).  All GPIO1 inputs for the 
            //      world are counted (including GPIO1 inputs addressed through a CobraNet address).
            //6.	World limit - No more than 96 contact closure devices can be set to Fault or Alarm in a 
            //      world config (all VI8 channels that have fault or alarm set and any GPIO input module 
            //      with fault or alarm codes assigned on any contact closure).

            int numberOfGPIO1ContactClosure = GPIO1Manager.GetEmergencyControlInputEventDeviceCount(world);
            //return number of 48 channels VI8's 
            int numberOfVI8ContactClosure = VI8Manager.GetEmergencyControlInputEventDeviceCount(world);

            // number of world's contact closures is the sum of the above values
            if (numberOfGPIO1ContactClosure + numberOfVI8ContactClosure > SystemLimits.MaxWorldEmergencyFaultAndAlarmDevices)
            {
                // These messages carry no resolver, so there is no dialog to open from them.
                results.Add(new ValidationMessage(ValidationMessageType.Error, world, string.Format(Resources.IdWorldEmergencyFaultAndAlarmDeviceLimit, 
                    numberOfGPIO1ContactClosure+numberOfVI8ContactClosure,SystemLimits.MaxWorldEmergencyFaultAndAlarmDevices)));
            }

            //7.	LSI driven limit - No more than 96 contact closure devices can be driven from an LSI to present a 
            //      fault or alarm event (GPIO input modules or VI8 channels, the VI8 could be set to fault or alarm).
            
            List<HardwareDevice> emergencyDeviceList;

            // Each LSI is checked on its own, so a world with several over-limit LSIs reports one
            // error per LSI, all attached to the world.
            foreach (LSI lsiDevice in world.LSIs)
            {
                emergencyDeviceList = ConfigurationCompiler.GetEmergencyDeviceList(world, lsiDevice, false);

                // This compares against MaxWorldEmergencyDevices, not the fault and alarm limit
                // used above.
                if (emergencyDeviceList.Count > SystemLimits.MaxWorldEmergencyDevices)
                {
                    results.Add(new ValidationMessage(ValidationMessageType.Error, world, string.Format(Resources.IdWorldEmergencyDeviceLimit,
                    emergencyDeviceList.Count, SystemLimits.MaxWorldEmergencyDevices)));
                }
            }
            return results;
        }
        #endregion
    }
}
