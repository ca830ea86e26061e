/*
 * Returns an error for a WR-1 with no zone and null when one is set; its resolver opens that
 * WR-1's property dialog so the user can pick a zone.
 */
using Teltetia.Core;
using Teltetia.Gui.Dialogs;
using Teltetia.Resource;

namespace Teltetia.Gui.Config
{
    public static class ValidationRuleWR1HasZone
    {
        public static ValidationMessage Validate(WR1 ws1)
        {
            if (ws1.Zone == null)
            {
                return new ValidationMessage(ValidationMessageType.Error, ws1,
                    Resources.IdErrWR1MustHaveZone,null, new ValidationManualResolver(ManualResolver));
            }

           return null;
        }

        public static void ManualResolver(ValidationMessage message)
        {
            DialogController.ShowPropertyDialogFor(message.Entity as WR1);
        }
    }
}
