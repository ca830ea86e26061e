/*
 * Delete command for the selected GPIO1 device, which removes it through the GPIO1 manager after
 * the user confirms.
 */
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{

  public class DeleteGPIO1Command : BaseDeleteUniverseEntityCommand
  {

    #region constructors

    public DeleteGPIO1Command()
    {
      Name = Resources.IdDeleteGPIO1;
      Description = Resources.IdDeleteGPIO1Desc;
    }

    #endregion constructors

    #region public methods

    public override void Execute()
    {
      base.Execute();
      if (!CanExecuteAlert) return;

      GPIO1 gpio1 = GetSelectedEntity<GPIO1>();
      if (MessageService.AskQuestion(Resources.IdDeleteAskGPIO1, Resources.IdDeleteConfirm))
      {
        Manager.GPIO1.Delete(gpio1);
      }
    }


    /// <summary>
    /// Deletion is allowed only when the base checks pass and the current selection is a GPIO1.
    /// </summary>
    protected override bool CanDelete()
    {
      return base.CanDelete() && GetSelectedEntity<GPIO1>() != null;
    }

    #endregion public methods
  }
}
