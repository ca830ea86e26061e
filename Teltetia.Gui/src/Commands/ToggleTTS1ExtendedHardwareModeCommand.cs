/*
 * Command that switches the selected TTS1 between the TTS1 and TTS1e models. It then records a
 * configuration change and updates the device through UpdateCoreCommand. The bool constructor
 * chooses the label: true offers conversion to TTS1, and false offers conversion to TTS1e.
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

  public class ToggleTTS1ExtendedHardwareModeCommand : PagingExplorerCommand
  {
    #region constructors

    public ToggleTTS1ExtendedHardwareModeCommand()
    {
      Image = ImageService.GetBitmap("Properties.bmp");
      // The parameterless constructor uses a fixed English name and sets no Description.
      Name = "Toggle TTS1 Extended Hardware Mode";
    }

    public ToggleTTS1ExtendedHardwareModeCommand(bool isExtendedHardware)
    {
      if (isExtendedHardware)
      {
        Name = Resources.IdConvertToTTS1;
        Description = Resources.IdConvertToTTS1Desc;
      }
      else
      {
        Name = Resources.IdConvertToTTS1e;
        Description = Resources.IdConvertToTTS1eDesc;
      }
      
      Image = ImageService.GetBitmap("Properties.bmp");
    }

    #endregion constructors

    public override bool Enabled
    {
      get
      {
        return !DialogController.IsPropertyDialogOpenFor(GetSelectedEntity<TTS1>());
      }
    }

    public override void Execute()
    {
      base.Execute();
      if (!CanExecuteAlert) return;

      TTS1 tts1 = GetSelectedEntity<TTS1>();

      // Only the two known models swap. Any other model value returns before the configuration
      // change or the update, leaving the device untouched.
      switch (tts1.Model)
      {
        case TTSModel.TTS1:
          tts1.Model = TTSModel.TTS1e;
          break;
        case TTSModel.TTS1e:
          tts1.Model = TTSModel.TTS1;
          break;
        default:
          return;
      }

      Network.Services.ConfigServerService.ConfigChangeMade();

      UpdateCoreCommand.Execute(tts1, true);
    }
  }
}
