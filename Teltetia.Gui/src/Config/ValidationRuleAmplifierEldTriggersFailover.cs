/*
 * Reports an error for each primary networked amplifier processor that has its ELD fault failover
 * flag set while its failover mode is Standalone. Each error carries ManualResolver, which opens
 * that processor's property dialog.
 */
using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.Gui.Dialogs;
using Teltetia.Resource;
using Teltetia.Devices;

namespace Teltetia.Gui.Config
{
    /// <summary>
    /// ELD-triggered failover needs a failover mode other than None. Only primaries are checked.
    /// </summary>
    public static class ValidationRuleAmplifierEldTriggersFailover
    {
        public static List<ValidationMessage> Validate(World world)
        {
            List<ValidationMessage> results = new List<ValidationMessage>();

            // Only the primaries returned by the world are examined.
            foreach (NetworkedAmplifierProcessor naProcessorPrimary in world.GetPrimaryNetworkedAmplifierProcessors())
            {
                if (naProcessorPrimary.ELDFaultTriggersFailover && naProcessorPrimary.FailoverMode == AmplifierFailoverMode.Standalone)
                {
                    ValidationMessage message = new ValidationMessage(ValidationMessageType.Error, naProcessorPrimary, Resources.IdEldFaultFailoverModeInvalid, null,
                        new ValidationManualResolver(ManualResolver));
                    results.Add(message);
                }
            }

            // An empty list means every primary passed, which is also the result when there are no
            // primaries.
            return results;
        }

        /// <summary>
        /// Because of the as cast, an entity of any other type reaches the dialog call as null.
        /// </summary>
        public static void ManualResolver(ValidationMessage message)
        {
            // We're going to open the network device property sheet

            DialogController.ShowPropertyDialogFor((message.Entity as NetworkedAmplifierProcessor));
        }
    }
}
