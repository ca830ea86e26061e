/*
 * Opens the property dialog for a VA4030 picked in the explorer. The command is enabled only while
 * a VA4030 is selected. The emergency flag given at construction changes only the label and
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
    public class EditVA4030Command : PagingExplorerCommand
    {
        private bool isEmergency;

        #region Constructor

        public EditVA4030Command()
        {
            Name = Resources.IdEditVA4030;
            Description = Resources.IdEditVA4030Desc;
            Image = ImageService.GetBitmap("Properties.bmp");
        }

        public EditVA4030Command(bool emergency)
        {
            isEmergency = emergency;
            Name = emergency ? Resources.IdEditVA4030e : Resources.IdEditVA4030;
            Description = emergency ? Resources.IdEditVA4030eDesc : Resources.IdEditVA4030Desc;
            Image = ImageService.GetBitmap("Properties.bmp");
        }

        #endregion

        #region Public Methods and Operators

        public override bool Enabled
        {
            get
            {
                return SelectedEntityIs<VA4030>();
            }
        }

        public override void Execute()
        {
            base.Execute();

            if (!CanExecuteAlert)
            {
                return;
            }

            var va4030 = GetSelectedEntity<VA4030>();
            // When the selected entity's parent is also a VA4030, the dialog opens for that parent
            // instead of the selection. Otherwise it opens for the selected VA4030 itself.
            var parent = GetParentOfSelectedEntity() as VA4030;
            if (parent != null)
            {
                DialogController.ShowPropertyDialogFor(parent);
            }
            else
            {
                DialogController.ShowPropertyDialogFor(va4030);
            }
        }

        #endregion
    }
}
