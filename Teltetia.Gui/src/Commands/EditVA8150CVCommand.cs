/*
 * Opens the property dialog for a selected VA8150CV. The command is enabled only when the
 * selection is a VA8150CV.
 */
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Gui.Dialogs;
using Teltetia.Gui.Services;

namespace Teltetia.Gui.Commands
{
    public class EditVA8150CVCommand : PagingExplorerCommand
    {
        public EditVA8150CVCommand()
        {
            this.Name = Teltetia.Resource.Resources.IdEditVA8150CV;
            this.Description = Teltetia.Resource.Resources.IdEditVA8150CVDesc;
            this.Image = Teltetia.Gui.Services.ImageService.GetBitmap("Properties.bmp");
        }

        public override bool Enabled
        {
            get
            {
                return PagingExplorerCommand.SelectedEntityIs<VA8150CV>();
            }
        }

        public override void Execute()
        {
            base.Execute();

            if (!this.CanExecuteAlert)
            {
                return;
            }

            VA8150CV selectedVA8150CV = PagingExplorerCommand.GetSelectedEntity<VA8150CV>();
            // When the selected entity's parent is itself a VA8150CV, the dialog opens for that
            // parent instead of the selection. If the parent is any other type, the "as" cast
            // yields null and the selection is edited.
            VA8150CV parentVA8150CV = PagingExplorerCommand.GetParentOfSelectedEntity() as VA8150CV;

            if (parentVA8150CV != null)
            {
                DialogController.ShowPropertyDialogFor(parentVA8150CV);
            }
            else
            {
                DialogController.ShowPropertyDialogFor(selectedVA8150CV);
            }
        }
    }
}
