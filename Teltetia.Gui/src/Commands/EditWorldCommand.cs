/*
 * Command that opens the property dialog for the selected world, and is enabled only while a world
 * is selected.
 */
using Teltetia.BusinessLayer;
using Teltetia.Core;
using Teltetia.Gui.Dialogs;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{

  public class EditWorldCommand : PagingExplorerCommand
  {

    public EditWorldCommand()
    {
      Name = Resources.IdEditWorld;
      Description = Resources.IdEditWorldDesc;
      Image = ImageService.GetBitmap("Properties.bmp");
    }

    #region accessors

    public override bool Enabled
    {
      get
      {
        return SelectedEntityIsWorld();
      }
    }

    #endregion accessors

    #region public methods

    public override void Execute()
    {
      base.Execute();
      if (!CanExecuteAlert) return;

      // Because Enabled already checked that a world is selected, the entity passed here is
      // expected to be a World.
      DialogController.ShowPropertyDialogFor(GetSelectedEntity<World>());
    }

    #endregion public methods
  }
}
