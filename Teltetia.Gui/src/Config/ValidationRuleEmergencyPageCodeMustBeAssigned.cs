using System.Collections.Generic;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Gui.Dialogs;
using Teltetia.Core;
using Teltetia.Resource;

namespace Teltetia.Gui.Config
{
    // Emergency Subsystem:
    // --------------------
    // In general, an Emergency Page Code can be anything, but it must be a known
    // Emergency Page Code by the people who are interpreting this subsystem.
    public static class ValidationRuleEmergencyPageCodeMustBeAssigned
    {
        #region Public Methods

        /// <summary>
        /// Every page code that no device uses gives one error, with a dialog for that page code as
        /// the fix.
        /// </summary>
        public static List<ValidationMessage> Validate(Teltetia.Core.World world)
        {
            List<ValidationMessage> messagesToReturn = new List<ValidationMessage>();
            
            foreach (EmergencyPageCode pageCode in world.EmergencyPageCodes)
            {
                if (!EmergencyPageCodeManager.IsEmergencyPageCodeAssigned(pageCode))
                {
                    ValidationMessage message = new ValidationMessage(ValidationMessageType.Error, pageCode, Resources.IdErrEmergencyPageCodeMustBeAssignedToAnyDevice, null, ManualResolver);
                    messagesToReturn.Add(message);
                }
            }

            return messagesToReturn;
        }

        public static void ManualResolver(ValidationMessage message)
        {
            // The cast gives null if the entity is not a page code.
            DialogController.ShowPropertyDialogFor(message.Entity as EmergencyPageCode);
        }

        #endregion Public Methods
    }
}
