/*
 * Command that deletes the selected world after confirmation. It is enabled only when the tree's
 * selected adapter is a world, no property dialog is open for that world, and no open property
 * dialog belongs to a hardware device inside it. World 1 is refused with an information message.
 */
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Gui.Main;
using Teltetia.Gui.Models;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{

  public class DeleteWorldCommand : BaseDeleteUniverseEntityCommand
  {
    #region accessors

    public override bool Enabled
    {
      get
      {
        WorldEntityAdapter selectedEntity = MainWindowView.MainWindow.MainTreeListController.SelectedEntityAdapter as WorldEntityAdapter;

        if (selectedEntity != null)
        {
          if (!Dialogs.DialogController.IsPropertyDialogOpenFor(selectedEntity.World))
          {
            // Scans every open property view. A HardwareDevice key whose World is the selected
            // world disables the command, while views for other worlds or for non-hardware
            // entities are ignored.
            foreach (System.Collections.Generic.KeyValuePair<UniverseEntity, Base.BasePropertyView> kvp in Dialogs.DialogController.OpenViews)
            {
              HardwareDevice hd = kvp.Key as HardwareDevice;
              if (hd != null)
              {
                if (hd.World == selectedEntity.World)
                {
                  if (Dialogs.DialogController.IsPropertyDialogOpenFor(hd))
                  {
                    return false;
                  }
                }
              }
            }
            return true;
          }
          return false;
        }
        return false;
      }
    }

    #endregion accessors

    #region constructor

    public DeleteWorldCommand()
    {
      Name = Resources.IdDeleteWorld;
      Description = Resources.IdDeleteWorldDesc;
    }

    #endregion constructor

    #region public methods

    public override void Execute()
    {
      base.Execute();
      if (!CanExecuteAlert) return;

      World world = PagingExplorerCommand.GetSelectedEntity<World>();

      // A world with Id 1 is never deleted here; the user is told so and no confirmation is asked.
      if (world.Id == 1)
      {
        MessageService.ShowInformation(Resources.IdWorld1CannotBeDeleted);
        return;
      }

      if (MessageService.AskQuestion(Resources.IdDeleteAskWorld, Resources.IdDeleteConfirm))
      {
        Manager.World.Delete(world);
      }
    }

    #endregion puiblic methods
  }
}
