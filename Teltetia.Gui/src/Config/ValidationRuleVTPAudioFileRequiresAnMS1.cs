/*
 * Raises one error when the world has at least one VTP audio file but no MS-1, and returns null
 * otherwise, including when the VTP list is null or empty; the resolver opens the world's property
 * dialog.
 */
using Teltetia.Core;
using Teltetia.Gui.Dialogs;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Config
{
    public class ValidationRuleVTPAudioFileRequiresAnMS1
    {
        public static ValidationMessage Validate(World world)
        {
            if ((world.VTPAudioFiles != null) &&
                (world.VTPAudioFiles.Count > 0) &&
                (world.MS1s.Count == 0))
                return new ValidationMessage(ValidationMessageType.Error, world,
                    Resources.IdErrVTPAudioFileRequiresAnMS1, new ValidationManualResolver(ManualResolver));


            return null;
        }

        public static void ManualResolver(ValidationMessage message)
        {
            Teltetia.Gui.Dialogs.DialogController.ShowPropertyDialogFor(message.Entity as World);
        }
    }
}
