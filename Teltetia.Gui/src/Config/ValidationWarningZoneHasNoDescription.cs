/*
 * Produces a warning for each zone in the world whose description is null or empty, with a
 * resolver that opens that zone's property dialog and no auto corrector. A description of only
 * spaces passes, since string.IsNullOrEmpty does not trim.
 */
using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.Gui.Dialogs;
using Teltetia.Resource;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Devices;

namespace Teltetia.Gui.Config
{
    public static class ValidationWarningZoneHasNoDescription
    {
        public static List<ValidationMessage> Validate(World world)
        {
            List<ValidationMessage> messages = new List<ValidationMessage>();

            foreach (Zone zone in world.Zones)
            {
                if (string.IsNullOrEmpty(zone.Description))
                {
                    ValidationMessage message = new ValidationMessage(ValidationMessageType.Warning, zone, Resources.IdZoneHasNoDescription, null, ManualResolver);
                    messages.Add(message);
                }
            }

            return messages;
        }

        public static void ManualResolver(ValidationMessage message)
        {
            DialogController.ShowPropertyDialogFor(message.Entity as Zone);
        }
    }
}
