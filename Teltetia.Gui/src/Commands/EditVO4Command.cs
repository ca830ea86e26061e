using System.Drawing;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Gui.Dialogs;
using Teltetia.Gui.Services;
using Teltetia.Resource;
using Teltetia.Core;

namespace Teltetia.Gui.Commands
{
    /// <summary>
    /// A command that opens the <see cref="DialogView"/> to edit a <see cref="Teltetia.Core.VO4"/>.
    /// </summary>
    public class EditVO4Command : PagingExplorerCommand
    {
        /// <summary>
        /// Constructor for this class.
        /// </summary>
        public EditVO4Command()
        {
            Name = Teltetia.Resource.Resources.IdEditO4;
            Description = Teltetia.Resource.Resources.IdEditO4Desc;
            Image = ImageService.GetBitmap("Properties.bmp");
        }

        /// <summary>
        /// Gets if the command is available.
        /// </summary>
        public override bool Enabled
        {
            get
            {
                // The edit dialog is offered only while a VO4 is selected.
                return PagingExplorerCommand.SelectedEntityIs<Teltetia.Core.VO4>();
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
            DialogController.ShowPropertyDialogFor(PagingExplorerCommand.GetSelectedEntity<Teltetia.Core.VO4>());
        }
    }
}
