/*
 * Opens the property dialog for the selected VO4e, and is enabled only while a VO4e is selected.
 * Label and description come straight from resources.
 */
using System.Drawing;
using Teltetia.Core;
using Teltetia.Gui.Dialogs;
using Teltetia.Gui.Services;

namespace Teltetia.Gui.Commands
{
    public class EditVO4eCommand : PagingExplorerCommand
    {
        #region Constructor

        public EditVO4eCommand()
        {
            Name = Teltetia.Resource.Resources.IdEditVO4e;
            Description = Teltetia.Resource.Resources.IdEditVO4eDesc;
            Image = ImageService.GetBitmap("Properties.bmp");
        }

        #endregion

        #region Public Methods and Operators

        public override bool Enabled
        {
            get
            {
                return SelectedEntityIs<VO4e>();
            }
        }

        public override void Execute()
        {
            base.Execute();

            if (!CanExecuteAlert)
            {
                return;
            }

            var vo4e = GetSelectedEntity<VO4e>();
            // If the selection's parent is itself a VO4e, that parent's dialog opens instead of
            // the selection's.
            var parent = GetParentOfSelectedEntity() as VO4e;
            if (parent != null)
            {
                DialogController.ShowPropertyDialogFor(parent);
            }
            else
            {
                DialogController.ShowPropertyDialogFor(vo4e);
            }
        }

        #endregion
    }
}
