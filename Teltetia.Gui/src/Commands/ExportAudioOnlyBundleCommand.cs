/*
 * Exports a bundle of the project's audio without the project file by running an
 * ExportBundleCommand with IncludeConfigurationData turned off; that command does the file prompt,
 * zipping and progress display.
 */
using Teltetia.BusinessLayer;
using Teltetia.Network;
using Teltetia.Resource;
using Teltetia.Gui.Services;

namespace Teltetia.Gui.Commands
{
    public class ExportAudioOnlyBundleCommand : SecureCommand
    {
        public ExportAudioOnlyBundleCommand()
        {
            Name = Resources.IdAudioOnly;
            Description = Resources.IdAudioOnly;
            Image = ImageService.GetBitmap("ExportAudioOnly_16.png");
            Category = Resources.IdCommandsFile;
        }

        public override bool Enabled
        {
            get
            {
                return (base.Enabled && Project.Universe != null);
            }
        }

        public override void Execute()
        {
            base.Execute();

            if (!CanExecuteAlert)
            {
                return;
            }

            ExportBundleCommand cmd = new ExportBundleCommand();
            // Must be set before Execute, because the suggested file name, dialog title, step
            // count and success test of the export all read this flag.
            cmd.IncludeConfigurationData = false;
            cmd.Execute();
        }
    }
}
