/*
 * Opens the property dialog for the universe selected in the paging explorer; the command is
 * enabled only while the selected entity is a universe.
 */
using Teltetia.Core;
using Teltetia.Gui.Dialogs;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
    public class EditUniverseCommand : PagingExplorerCommand
    {
        public EditUniverseCommand()
        {
            Name = Resources.IdEditUniverse;
            Description = Resources.IdEditUniverseDesc;
            Image = ImageService.GetBitmap("Properties.bmp");
        }

        public override bool Enabled
        {
            get { return SelectedEntityIsUniverse(); }
        }

        public override void Execute()
        {
            base.Execute();

            if (!CanExecuteAlert)
            {
                return;
            }
            // Relies on the selection being a universe, the same condition Enabled checks.
            DialogController.ShowPropertyDialogFor(GetSelectedEntity<Universe>());
        }
    }
}
