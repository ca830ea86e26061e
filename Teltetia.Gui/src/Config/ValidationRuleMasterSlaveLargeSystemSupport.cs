using System;
using System.Collections.Generic;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Resource;

namespace Teltetia.Gui.Config
{
    /// <summary>
    /// Tool to validate master slave settings.
    /// </summary>
    public static class ValidationRuleMasterSlaveLargeSystemSupport
    {
        /// <summary>
        /// Checks the Universe if it supports Large Master/Slave Emergency Systems.
        /// </summary>
        /// <remarks>
        /// When the universe's <see cref="Teltetia.BusinessLayer.Project.Universe.ProjectInfo.SupportLargeMasterSlaveEmergencySystems"/> is not set,
        /// Master/Slave systems with more than 5 LSIs are not supported.
        /// </remarks>
        /// <returns>A list of validation messages.</returns>
        public static List<ValidationMessage> Validate()
        {
            List<ValidationMessage> results = new List<ValidationMessage>();
            // When large-system support is enabled, no world is checked and the list is empty.
            if (!Teltetia.BusinessLayer.Project.Universe.ProjectInfo.SupportLargeMasterSlaveEmergencySystems)
            {
                foreach (World world in Teltetia.BusinessLayer.Project.Universe.Worlds)
                {                                        
                    // The limit is strictly greater than 5, so exactly 5 LSIs is allowed; the same
                    // 5 is passed into the message text.
                    if (world.LSIs.Count > 5)
                    {
                        string message = String.Format(Resources.IdThisWorldContainsALargeMasterSlaveSystemAndSupportHasNotBeenEnabled, 5);
                        ValidationMessage result = new ValidationMessage(ValidationMessageType.Error, world, message, (ValidationManualResolver)null);
                        results.Add(result);
                    }                    
                }
            }

            return results;
        }          
    }
}
