/*
 * Produces a warning for each zone in the world that has no background channels assigned, with a
 * resolver that opens that zone's property dialog and no auto corrector; a world with no zones
 * yields an empty list.
 */
using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.Gui.Dialogs;
using Teltetia.Resource;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Devices;

namespace Teltetia.Gui.Config
{
    public static class ValidationWarningZoneWithNoBackgroundChannels
    {
        public static List<ValidationMessage> Validate(World world)
        {
            List<ValidationMessage> messages = new List<ValidationMessage>();

            foreach (Zone zone in world.Zones)
            {
                if (zone.BackgroundChannels.Count == 0)
                {
                    ValidationMessage message = new ValidationMessage(ValidationMessageType.Warning, zone, Resources.IdZoneHasNoAssignedBackgroundChannels, null, ManualResolver);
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
