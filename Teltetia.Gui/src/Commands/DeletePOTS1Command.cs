/*
 * Delete command for the selected POTS1 device, which removes it through the POTS1 manager after
 * the user confirms.
 */
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{

  public class DeletePOTS1Command : BaseDeleteUniverseEntityCommand
  {

    #region constructors

    public DeletePOTS1Command()
    {
      Name = Resources.IdDeletePOTS1;
      Description = Resources.IdDeletePOTS1Desc;
    }

    #endregion constructors

    #region public methods

    public override void Execute()
    {
      base.Execute();
      if (!CanExecuteAlert) return;

      POTS1 pots1 = GetSelectedEntity<POTS1>();
      if (MessageService.AskQuestion(Resources.IdDeleteAskPOTS1, Resources.IdDeleteConfirm))
      {
        Manager.POTS1.Delete(pots1);
      }
    }


    /// <summary>
    /// Deletion is allowed only when the base checks pass and the current selection is a POTS1.
    /// </summary>
    protected override bool CanDelete()
    {
      return base.CanDelete() && GetSelectedEntity<POTS1>() != null;
    }

    #endregion public methods
  }
}
