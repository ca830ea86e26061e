/*
 * Menu command that adds a new world to the project's universe. It is enabled only once a universe
 * exists. Before adding, it asks the world manager which limit, if any, blocks another world, and
 * shows a matching warning.
 */
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Gui.Services;
using Teltetia.Resource;
using Teltetia.Gui.Dialogs;
using System.Windows.Forms;


namespace Teltetia.Gui.Commands
{

  public class AddWorldCommand : SecureCommand
  {


    public AddWorldCommand()
    {
      Name = Resources.IdAddWorld;
      Description = Resources.IdAddWorldDesc;
      Category = Resources.IdCommandsPagingExplorer;
      Image = ImageService.GetBitmap("world.ico");
    }

    public override bool Enabled
    {
      get
      {
        return Project.Universe != null;
      }
    }

    public override void Execute()
    {
      base.Execute();
      if (!CanExecuteAlert) return;

      if (!CanAdd(true)) return;

      Manager.World.Add();
    }

    public static bool CanAdd(bool showMessage)
    {
      bool can = true;

      // CanAdd(null) returns a WorldLimit value. None means adding is allowed, and any other value
      // names the limit that was hit.
      WorldManager.WorldLimit limit = Manager.World.CanAdd(null);
      if (limit != WorldManager.WorldLimit.None)
      {
        if (showMessage)
        {
          switch (limit)
          {
            case WorldManager.WorldLimit.Worlds:
              MessageService.ShowWarning(string.Format(Resources.IdWorldLimit, SystemLimits.MaxWorlds));
              break;
            case WorldManager.WorldLimit.LiveInterWorldPagingWorlds:
              MessageService.ShowWarning(string.Format(Resources.IdWorldLimitForLiveInterWorldPaging, SystemLimits.MaxWorldsForLiveInterWorldPaging));
              break;
            // Other limit values show no message but still make CanAdd return false.
            default:
              break;
          }
        }

        can = false;
      }

      return can;
    }
  }
}
