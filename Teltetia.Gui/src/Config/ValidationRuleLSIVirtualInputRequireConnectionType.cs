using Teltetia.Core;

namespace Teltetia.Gui.Config
{
    /// <summary>
    /// Validation rule to check that an LSI with at least 1 virtual input has a connection type configured (TCP or RS232).
    /// </summary>
    public static class ValidationRuleLSIVirtualInputRequireConnectionType
    {
        /// <summary>
        /// Validates the specified world.
        /// </summary>
        /// <param name="world">The world.</param>
        /// <returns>Null if valid, or a validation message if not.</returns>
        public static ValidationMessage Validate(World world)
        {
            // This returns on the first LSI with virtual inputs and neither connection enabled.
            // Later LSIs are not reported in the same pass.
            foreach (LSI lsi in world.LSIs)
            {
                if (lsi.VirtualInputs.Count > 0)
                {
                    if (!(lsi.RS232Enabled || lsi.TCPEnabled))
                    {
                        return new ValidationMessage(ValidationMessageType.Error,
                                         lsi,
                                         Resource.Resources.IdErrLSIVirtualInputRequireConnectionType,
                                         null,
                                         ManualResolver);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Handler for the manual resolution of the validation issue.
        /// </summary>
        /// <param name="message">The message to resolve.</param>
        public static void ManualResolver(ValidationMessage message)
        {
            if (message.Entity is LSI)
            {
                Gui.Dialogs.DialogController.ShowPropertyDialogFor(message.Entity as LSI);
            }
        }
    }
}
