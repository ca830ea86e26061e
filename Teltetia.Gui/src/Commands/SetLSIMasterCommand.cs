/*
 * Command that makes the selected LSI the master of its world through the LSI16 manager. It is
 * shown only when that world holds more than one LSI. It is enabled only when the base allows it,
 * the LSI is not already master, and no property dialog is open for it.
 */
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Gui.Dialogs;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{

  public class SetLSIMasterCommand : PagingExplorerCommand
  {

    public SetLSIMasterCommand()
    {
      Name = Resources.IdSetMasterDevice;
      Description = Resources.IdSetMasterDevice;
      Image = ImageService.GetBitmap("LSI_16_MASTER.bmp");
    }

    #region accessors

    public override bool Enabled
    {
      get
      {
        if (base.Enabled)
        {
          LSI lsi = GetSelectedEntity<LSI>();
          if (lsi != null)
          {
            if (!lsi.IsMaster)
            {
              // While a property dialog for this LSI is open, the command stays disabled.
              return !DialogController.IsPropertyDialogOpenFor(lsi);
            }
          }
        }

        return false;
      }
    }

    public override bool Visible
    {
      get
      {
        if (base.Visible)
        {
          LSI lsi = GetSelectedEntity<LSI>();
          if (lsi != null)
          {
            // With a single LSI there is no other device to take over, so the command stays
            // hidden.
            if (lsi.World.LSIs.Count > 1)
            {
              return true;
            }
          }
        }

        return false;
      }
    }

    #endregion accessors

    #region public methods

    public override void Execute()
    {
      base.Execute();
      if (!CanExecuteAlert) return;

      LSI lsi = GetSelectedEntity<LSI>();

      // Execute does nothing when the selection is not an LSI.
      if (lsi != null)
      {
        Manager.LSI16.SetMaster(lsi);
      }
    }

    #endregion public methods
  }
}
