/*
 * Opens the property dialog for the selected VI8. The command is enabled only when the selection
 * is a VI8.
 */
using Teltetia.Core;
using Teltetia.Gui.Dialogs;
using Teltetia.Gui.Services;

namespace Teltetia.Gui.Commands
{
    public class EditVI8Command : PagingExplorerCommand
    {
        public EditVI8Command()
        {
            this.Name = Teltetia.Resource.Resources.IdConfigureVI8;
            this.Description = Teltetia.Resource.Resources.IdConfigureVI8;
            this.Image = Teltetia.Gui.Services.ImageService.GetBitmap("Properties.bmp");
        }

        public override bool Enabled
        {
            get
            {
                return PagingExplorerCommand.SelectedEntityIs<VI8>();
            }
        }

        public override void Execute()
        {
            base.Execute();

            if (!this.CanExecuteAlert)
            {
                return;
            }

            // No parent lookup is done here, unlike the amplifier edit commands; the selected VI8
            // is always the one edited.
            DialogController.ShowPropertyDialogFor(PagingExplorerCommand.GetSelectedEntity<VI8>());
        }
    }
}
