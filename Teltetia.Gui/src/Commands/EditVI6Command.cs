using System.Drawing;
using Teltetia.Gui.Dialogs;
using Teltetia.Gui.Services;
using Teltetia.Resource;
using Teltetia.Core;

namespace Teltetia.Gui.Commands
{
    /// <summary>
    /// A command that opens the <see cref="DialogView"/> to edit a <see cref="Teltetia.Core.VI6"/>.
    /// </summary>
    public class EditVI6Command : PagingExplorerCommand
    {
        /// <summary>
        /// Constructor for this class.
        /// </summary>
        public EditVI6Command()
        {
            Name = Teltetia.Resource.Resources.IdEditI6;
            Description = Teltetia.Resource.Resources.IdEditI6Desc;
            Image = ImageService.GetBitmap("Properties.bmp");
        }

        /// <summary>
        /// Gets if the command is available.
        /// </summary>
        public override bool Enabled
        {
            get
            {
                // The edit dialog is offered only while a VI6 is selected.
                return PagingExplorerCommand.SelectedEntityIs<Teltetia.Core.VI6>();
            }
        }

        /// <summary>
        /// This method executes the command.
        /// </summary>
        public override void Execute()
        {
            base.Execute();
            if (!CanExecuteAlert)
            {
                return;
            }
            DialogController.ShowPropertyDialogFor(PagingExplorerCommand.GetSelectedEntity<Teltetia.Core.VI6>());
        }
    }
}
