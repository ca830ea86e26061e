/*
 * Command that opens the property dialog for the selected GPIO1 device, and is enabled only while
 * the selection is a GPIO1.
 */
using Teltetia.BusinessLayer;
using Teltetia.Core;
using Teltetia.Gui.Dialogs;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{

  public class EditGPIO1Command : PagingExplorerCommand
  {

    public EditGPIO1Command()
    {
      Name = Resources.IdEditGPIO1;
      Description = Resources.IdEditGPIO1Desc;
      Image = ImageService.GetBitmap("Properties.bmp");
    }

    #region accessors

    public override bool Enabled
    {
      get
      {
        return SelectedEntityIs<GPIO1>();
      }
    }

    #endregion accessors

    #region public methods

    public override void Execute()
    {
      base.Execute();
      if (!CanExecuteAlert) return;

      // Because Enabled already checked the selection type, the entity passed here is expected to
      // be a GPIO1.
      DialogController.ShowPropertyDialogFor(GetSelectedEntity<GPIO1>());
    }

    #endregion public methods
  }
}
