/*
 * Menu command that adds a GPIO1 device to the world of the current selection, and refuses when
 * the GPIO1 manager reports that the world has reached its limit.
 */
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Gui.Services;
using Teltetia.Resource;
using Teltetia.Devices;

namespace Teltetia.Gui.Commands
{

  public class AddGPIO1Command : PagingExplorerCommand
  {
    #region constructors

    public AddGPIO1Command()
    {
      Name = Resources.IdAddGPIO1;
      Description = Resources.IdAddGPIO1Desc;
      Image = ImageService.GetBitmap(DeviceType.GPIO1);
    }

    #endregion constructors

    public override void Execute()
    {
      base.Execute();
      if (!CanExecuteAlert) return;

      World world = GetWorldOfSelectedEntity();

      // Passing true makes CanAdd show the limit warning, formatted with SystemLimits.MaxGPIO1s,
      // before Execute stops.
      if (!CanAdd(true, world)) return;

      Manager.GPIO1.Add(world);
    }

    /// <summary>
    /// Returns false when Manager.GPIO1.CanAdd rejects the world; showMessage only decides whether
    /// a warning appears, not the result.
    /// </summary>
    public static bool CanAdd(bool showMessage, World world)
    {
      bool can = true;

      if (!Manager.GPIO1.CanAdd(world))
      {
        if (showMessage)
        {
          MessageService.ShowWarning(string.Format(Resources.IdGPIO1Limit, SystemLimits.MaxGPIO1s));
        }

        can = false;
      }

      return can;
    }
  }
}
