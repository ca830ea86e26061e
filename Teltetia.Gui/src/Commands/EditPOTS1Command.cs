/*
 * Command that opens the property dialog for the selected POTS1 device, and is enabled only while
 * the selection is a POTS1.
 */
using Teltetia.BusinessLayer;
using Teltetia.Core;
using Teltetia.Gui.Dialogs;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{

  public class EditPOTS1Command : PagingExplorerCommand
  {

    public EditPOTS1Command()
    {
      Name = Resources.IdEditPOTS1;
      Description = Resources.IdEditPOTS1Desc;
      Image = ImageService.GetBitmap("Properties.bmp");
    }

    #region accessors

    public override bool Enabled
    {
      get
      {
        return SelectedEntityIs<POTS1>();
      }
    }

    #endregion accessors

    #region public methods

    public override void Execute()
    {
      base.Execute();
      if (!CanExecuteAlert) return;

      // Because Enabled already checked the selection type, the entity passed here is expected to
      // be a POTS1.
      DialogController.ShowPropertyDialogFor(GetSelectedEntity<POTS1>());
    }

    #endregion public methods
  }
}
