/*
 * Checks a bundle without importing anything by running ImportBundleCommand with ValidateOnly set;
 * that command asks for the file, checks its archive comment, tests the archive with progress and
 * reports the result.
 */
using Teltetia.BusinessLayer;
using Teltetia.Network;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
    public class ValidateBundleCommand : SecureCommand
    {
        public ValidateBundleCommand()
        {
            Name = Resources.IdValidateZip;
            Description = Resources.IdValidateZipDesc;
            Image = ImageService.GetBitmap("ValidateZip_16.png");
            Category = Resources.IdCommandsFile;
        }

        public override void Execute()
        {
            base.Execute();

            if (!CanExecuteAlert)
            {
                return;
            }

            ImportBundleCommand cmd = new ImportBundleCommand();
            // Must be set before Execute: it skips the project file questions and all extraction,
            // and it selects the validation title and result message.
            cmd.ValidateOnly = true;
            cmd.Execute();
        }
    }
}
