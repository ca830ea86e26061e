/*
 * Deletes the selected VO4e after the user confirms, and refreshes the main window once it is
 * gone. The command is disabled for a device that is the secondary of a chassis failover pair. A
 * device whose failover mode is Chassis gets the pair-deletion question formatted with the VO4e
 * label, and any other gets the plain question. CanDelete adds the requirement that a VO4e is
 * actually selected.
 */
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Gui.Main;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
    /// <summary>
    /// Command to delete the selected VO4e
    /// </summary>
    public class DeleteVO4eCommand : BaseDeleteUniverseEntityCommand
    {
        #region Public Methods and Operators

        public override bool Enabled
        {
            get
            {
                // A non-VO4e selection returns false. For a VO4e the result is false for a chassis
                // failover secondary, and otherwise defers to the base command.
                var paramEnabled = SelectedEntityIs<VO4e>();
                if (paramEnabled)
                {
                    var vo4e = GetSelectedEntity<VO4e>();
                    // Check if is a primary chassis failover device and does it have a secondary device
                    if (NetworkedAmplifierProcessorManager.IsConfiguredForChassisFailover(vo4e))
                    {
                        // if it is a secondary device then disable this command.
                        if (NetworkedAmplifierProcessorManager.IsSecondaryDeviceInChassisFailover(vo4e))
                        {
                            return false;
                        }
                        return base.Enabled;
                    }
                    return base.Enabled;
                } return paramEnabled;
            }
        }

        public DeleteVO4eCommand()
        {
            Name = Resources.IdDeleteVO4e;
            Description = Resources.IdDeleteVO4eDesc;
        }

        public override void Execute()
        {
            base.Execute();

            if (!CanExecuteAlert)
            {
                return;
            }

            var vo4e = GetSelectedEntity<VO4e>();

            bool userAgreeToDelete;
            if (vo4e.FailoverMode == Devices.AmplifierFailoverMode.Chassis)
            {
                userAgreeToDelete = MessageService.AskQuestion(string.Format(Resources.IdAskDeletePrimaryAndSecondaryAmplifier, Resources.IdVO4e), Resources.IdDeleteConfirm);
            }
            else
            {
                userAgreeToDelete = MessageService.AskQuestion(Resources.IdDeleteAskVO4e, Resources.IdDeleteConfirm);
            }

            if (userAgreeToDelete)
            {
                Manager.VO4e.Delete(vo4e);

                MainWindowView.MainWindow.Refresh();
            }
        }

        /// <summary>
        /// Both conditions must hold, so a missing VO4e selection blocks deletion even when the
        /// base rules allow it.
        /// </summary>
        protected override bool CanDelete()
        {
            return base.CanDelete() && GetSelectedEntity<VO4e>() != null;
        }
        #endregion
    }
}
