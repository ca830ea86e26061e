/*
 * Command that flips the selected MS1 between its standard and extended hardware modes. It then
 * records a configuration change and pushes the updated device through UpdateCoreCommand. The bool
 * constructor picks the label from the current mode: true offers conversion to MS1, and false
 * offers conversion to MS1e.
 */
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Commands;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Gui.Dialogs;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{

  public class ToggleMS1ExtendedHardwareModeCommand : PagingExplorerCommand
  {
    #region constructors

    public ToggleMS1ExtendedHardwareModeCommand()
    {
      Image = ImageService.GetBitmap("Properties.bmp");
      // The parameterless constructor uses a fixed English name and sets no Description.
      Name = "Toggle MS1 Extended Hardware Mode";
    }

    public ToggleMS1ExtendedHardwareModeCommand(bool isExtendedHardware)
    {
      if (isExtendedHardware)
      {
        Name = Resources.IdConvertToMS1;
        Description = Resources.IdConvertToMS1Desc;
      }
      else
      {
        Name = Resources.IdConvertToMS1e;
        Description = Resources.IdConvertToMS1eDesc;
      }
      
      Image = ImageService.GetBitmap("Properties.bmp");
    }

    #endregion constructors

    public override bool Enabled
    {
      get
      {
        return !DialogController.IsPropertyDialogOpenFor(GetSelectedEntity<MS1>());
      }
    }

    public override void Execute()
    {
      base.Execute();
      if (!CanExecuteAlert) return;

      MS1 ms1 = GetSelectedEntity<MS1>();
      // Each run inverts the flag, so two runs restore the original mode.
      ms1.IsExtendedHardware = !ms1.IsExtendedHardware;

      Network.Services.ConfigServerService.ConfigChangeMade();

      UpdateCoreCommand.Execute(ms1, true);
    }
  }
}
