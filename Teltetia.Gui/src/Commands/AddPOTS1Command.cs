/*
 * Menu command that adds a POTS1 device to the selected entity's world and then runs
 * AddTelcoDeviceVoicePromptsCommand on the new device. It stops early when the POTS1 manager
 * reports the per-world limit.
 */
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Gui.Services;
using Teltetia.Resource;
using Teltetia.Devices;

namespace Teltetia.Gui.Commands
{

  public class AddPOTS1Command : PagingExplorerCommand
  {
    #region constructors

    public AddPOTS1Command()
    {
      Name = Resources.IdAddPOTS1;
      Description = Resources.IdAddPOTS1Desc;
      Image = ImageService.GetBitmap(DeviceType.POTS1);
    }

    #endregion constructors

    public override void Execute()
    {
      base.Execute();
      if (!CanExecuteAlert) return;

      World world = GetWorldOfSelectedEntity();

      if (!CanAdd(true, world)) return;

      // The manager's Add result is cast to TelcoDevice so that the voice-prompt command can be
      // built for the device just created.
      TelcoDevice pots1 = (TelcoDevice)Manager.POTS1.Add(world);
      AddTelcoDeviceVoicePromptsCommand up = new AddTelcoDeviceVoicePromptsCommand(pots1);
      up.Execute();
    }

    public static bool CanAdd(bool showMessage, World world)
    {
      bool can = true;

      if (!Manager.POTS1.CanAdd(world))
      {
        if (showMessage)
        {
          // Here the limit message is shown as information rather than as a warning.
          MessageService.ShowInformation(string.Format(Resources.IdPOTS1Limit, SystemLimits.MaxPOTS1s));
        }

        can = false;
      }

      return can;
    }
  }
}
