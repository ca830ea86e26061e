using System.Drawing;
using Teltetia.Gui.Dialogs;
using Teltetia.Gui.Services;
using Teltetia.Resource;
using Teltetia.Core;

namespace Teltetia.Gui.Commands
{
    /// <summary>
    /// A command that opens the <see cref="DialogView"/> to edit a <see cref="MS1"/>.
    /// </summary>
    public class EditMS1Command : PagingExplorerCommand
    {

        /// <summary>
        /// Constructor for this class.
        /// </summary>
        /// <param name="isExtendedHardware">Specifies whether this command is used for the extended hardware or not.</param>
        public EditMS1Command(bool isExtendedHardware)
        {
            Name = isExtendedHardware ? Resources.IdEditMS1e : Resources.IdEditMS1;
            Description = isExtendedHardware ? Resources.IdEditMS1eDesc : Resources.IdEditMS1Desc;
            this.Image = ImageService.GetBitmap("Properties.bmp");
        }

        /// <summary>
        /// Gets if the command is available.
        /// </summary>
        public override bool Enabled
        {
            // Editing is offered only while an MS1 is selected, so Execute never opens the dialog
            // for some other entity.
            get
            {
                return PagingExplorerCommand.SelectedEntityIs<Teltetia.Core.MS1>();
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
            // The property dialog edits the selected entity directly. This command saves nothing
            // itself.
            DialogController.ShowPropertyDialogFor(PagingExplorerCommand.GetSelectedEntity<Teltetia.Core.MS1>());
        }
    }
}
