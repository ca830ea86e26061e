/*
 * Opens the property dialog for a VA2060 picked in the explorer. The command is enabled only while
 * a VA2060 is selected. The emergency flag given at construction changes only the label and
 * description shown.
 */
using System.Drawing;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Gui.Dialogs;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
    public class EditVA2060Command : PagingExplorerCommand
    {
        private bool isEmergency;

        #region Constructor

        public EditVA2060Command()
        {
            Name = Resources.IdEditVA2060;
            Description = Resources.IdEditVA2060Desc;
            Image = ImageService.GetBitmap("Properties.bmp");
        }

        public EditVA2060Command(bool emergency)
        {
            isEmergency = emergency;
            Name = emergency ? Resources.IdEditVA2060e : Resources.IdEditVA2060;
            Description = emergency ? Resources.IdEditVA2060eDesc : Resources.IdEditVA2060Desc;
            Image = ImageService.GetBitmap("Properties.bmp");
        }

        #endregion

        #region Public Methods and Operators

        public override bool Enabled
        {
            get
            {
                return SelectedEntityIs<VA2060>();
            }
        }

        public override void Execute()
        {
            base.Execute();

            if (!CanExecuteAlert)
            {
                return;
            }

            var va2060 = GetSelectedEntity<VA2060>();
            // When the selected entity's parent is also a VA2060, the dialog opens for that parent
            // instead of the selection. Otherwise it opens for the selected VA2060 itself.
            var parent = GetParentOfSelectedEntity() as VA2060;
            if (parent != null)
            {
                DialogController.ShowPropertyDialogFor(parent);
            }
            else
            {
                DialogController.ShowPropertyDialogFor(va2060);
            }
        }

        #endregion
    }
}
