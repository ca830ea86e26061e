/*
 * Checks every zone in a world against a cap of 30 background sources and returns one error per
 * zone over the cap, each with a resolver that opens that zone's property dialog.
 */
using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.Gui.Dialogs;
using Teltetia.Resource;

namespace Teltetia.Gui.Config
{
    public static class ValidationRuleZoneMaxBackgroundSources
    {
        public static List<ValidationMessage> Validate(World world)
        {
            List<ValidationMessage> validationMessages = new List<ValidationMessage>();
            const int MAX_BACKGROUND_CHANNELS = 30;
            
            foreach (Zone zone in world.Zones)
            {
                int localInputCount = 0;
                // A local input uses one of the 30 slots: with LocalInput set the zone may hold 29
                // background channels, so 30 channels fail (30 > 29) while a zone without it
                // passes; the message still quotes 30.
                if (zone.LocalInput)
                {
                    localInputCount = 1;
                }

                if (zone.BackgroundChannels.Count > (MAX_BACKGROUND_CHANNELS - localInputCount))
                {
                    ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, zone,
                        string.Format(Resources.IdErrZoneMustNotHaveMoreThanBackgroundSources, MAX_BACKGROUND_CHANNELS), 
                        null, new ValidationManualResolver(ManualResolver));

                    validationMessages.Add(validationMessage);
                }
            }

            return validationMessages;
        }

        public static void ManualResolver(ValidationMessage message)
        {
            DialogController.ShowPropertyDialogFor(message.Entity as Zone);
        }
    }
}
