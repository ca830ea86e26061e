/*
 * Command that deletes the devices attached to a selected LSI through the LSI16 manager after the
 * user confirms. It is shown only when the LSI's world has more than one LSI and the world's
 * emergency system configuration lists this LSI with at least one device.
 */
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{

  public class DeleteLSI16AndSubDevicesCommand : BaseDeleteUniverseEntityCommand
  {
    #region variables

    private bool isEmergencyDevice;

    #endregion variables

    #region constructors

    public DeleteLSI16AndSubDevicesCommand()
      : this(false)
    {
    }

    /// <summary>
    /// The parameterless constructor passes false; emergency only sets isEmergencyDevice, and the
    /// name and description are the same either way.
    /// </summary>
    public DeleteLSI16AndSubDevicesCommand(bool emergency)
    {
      isEmergencyDevice = emergency;
      Name = Resources.IdDeleteLSI16AndSubDevices;
      Description = Resources.IdDeleteLSI16AndSubDevicesDesc;
    }

    #endregion constructors

    #region public methods

    public override void Execute()
    {
      base.Execute();
      if (!CanExecuteAlert) return;

      LSI lsi = GetSelectedEntity<LSI>();

      if (MessageService.AskQuestion(Resources.IdDeleteAskLSISubSystem, Resources.IdDeleteConfirm))
      {
        Manager.LSI16.DeleteSubDevices(lsi);
      }
    }

    public override bool Visible
    {
      get
      {
        LSI lsi = GetSelectedEntity<LSI>();

        // The conditions are evaluated left to right, so the emergency configuration is queried
        // only for a non-null LSI in a multi-LSI world. For example, a world with a single LSI
        // hides the command.
        if (lsi != null && lsi.World.LSIs.Count > 1 && lsi.World.EmergencySystemConfiguration.Contains(lsi))
        {
          if (lsi.World.EmergencySystemConfiguration.GetDevices(lsi).Count > 0)
          {
            return true;
          }
        }

        return false;
      }
      set
      {
        base.Visible = value;
      }
    }

    protected override bool CanDelete()
    {
      return base.CanDelete() && GetSelectedEntity<LSI>() != null;
    }

    #endregion public methods
  }
}
