/*
 * Opens the property dialog for a selected VA4300CV. The command is enabled only when the
 * selection is a VA4300CV.
 */
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Gui.Dialogs;
using Teltetia.Gui.Services;

namespace Teltetia.Gui.Commands
{
    public class EditVA4300CVCommand : PagingExplorerCommand
    {
        public EditVA4300CVCommand()
        {
            this.Name = Teltetia.Resource.Resources.IdEditVA4300CV;
            this.Description = Teltetia.Resource.Resources.IdEditVA4300CVDesc;
            this.Image = Teltetia.Gui.Services.ImageService.GetBitmap("Properties.bmp");
        }

        public override bool Enabled
        {
            get
            {
                return PagingExplorerCommand.SelectedEntityIs<VA4300CV>();
            }
        }

        public override void Execute()
        {
            base.Execute();

            if (!this.CanExecuteAlert)
            {
                return;
            }

            VA4300CV selectedVA4300CV = PagingExplorerCommand.GetSelectedEntity<VA4300CV>();
            // When the selected entity's parent is itself a VA4300CV, the dialog opens for that
            // parent instead of the selection. If the parent is any other type, the "as" cast
            // yields null and the selection is edited.
            VA4300CV parentVA4300CV = PagingExplorerCommand.GetParentOfSelectedEntity() as VA4300CV;

            if (parentVA4300CV != null)
            {
                DialogController.ShowPropertyDialogFor(parentVA4300CV);
            }
            else
            {
                DialogController.ShowPropertyDialogFor(selectedVA4300CV);
            }
        }
    }
}
