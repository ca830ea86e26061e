/*
 * Checks a world's zone IDs against its zone split value. Emergency IDs, added on top of the
 * split, must stay within 255, and regular zone IDs must not go above the split.
 */
namespace Teltetia.Gui.Config
{
    using System.Collections.Generic;

    using Teltetia.Core;
    using Teltetia.Gui.Dialogs;
    using Teltetia.Resource;

    public static class ValidationRuleZoneSplitId
    {
        #region Methods

        public static List<ValidationMessage> Validate(World world)
        {
            int maxId = world.MaxZoneId;
            int maxZoneId = 0;
            if (world.Zones.Count > 0)
            {
                // The last entry's Id is taken as the highest, so this relies on the lists being
                // ordered by Id. An empty list leaves 0, which skips the related check.
                maxZoneId = world.Zones[world.Zones.Count - 1].Id;
            }
            int maxEmergencyZoneId = 0;
            if (world.EmergencyZones.Count > 0)
            {
                maxEmergencyZoneId = world.EmergencyZones[world.EmergencyZones.Count - 1].Id;
            }

            return Validate(world, maxId, maxZoneId, maxEmergencyZoneId);
        }

        /// <summary>
        /// Split and highest IDs are parameters, so they can be given directly rather than read
        /// from the world.
        /// </summary>
        internal static List<ValidationMessage> Validate(World world, int splitValue, int highestZoneId, int highestEmergencyZoneId)
        {
            var validationMessageList = new List<ValidationMessage>();

            // -1 is used to ignore validaton setup
            if (highestEmergencyZoneId > 0)
            {
                // With a split of 200, emergency ID 60 gives 260 and raises an error whose message
                // shows 256 − 200 = 56.
                if (splitValue + highestEmergencyZoneId > 255)
                {
                    validationMessageList.Add(new ValidationMessage(ValidationMessageType.Error, world, string.Format(Resources.IdErrorEmergencyIdIsOver255, highestEmergencyZoneId, (256 - splitValue)), ManualResolver));
                }
            }

            if (highestZoneId > 0)
            {
                // With a split of 100, a highest zone ID of 101 raises an error, while 100 passes.
                if (highestZoneId > splitValue)
                {
                    validationMessageList.Add(new ValidationMessage(ValidationMessageType.Error, world, string.Format(Resources.IdErrorZoneIdIsOverZoneSplit, highestZoneId, splitValue), ManualResolver));
                }
            }

            return validationMessageList;
        }

        public static void ManualResolver(ValidationMessage message)
        {
            DialogController.ShowPropertyDialogFor(message.Entity);
        }

        #endregion
    }
}
