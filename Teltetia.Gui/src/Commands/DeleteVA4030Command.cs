/*
 * Deletes the selected VA4030 after the user confirms. The command stays disabled for a device
 * that is the secondary of a chassis failover pair. Execute asks a pair-deletion question, with
 * the device label formatted in, when the device's failover mode is Chassis, and the plain delete
 * question otherwise. The variant flag only changes the wording. The main window is refreshed only
 * after a confirmed delete.
 */
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Gui.Main;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
    /// <summary>
    /// Command to delete the selected VA4030
    /// </summary>
    public class DeleteVA4030Command : BaseDeleteUniverseEntityCommand
    {
        private bool isEVariant;
        #region Public Methods and Operators

        public override bool Enabled
        {
            get
            {
                // Any selection other than a VA4030 returns false at once. For a VA4030 the result
                // is false when it is a chassis failover secondary, and otherwise whatever the
                // base command allows.
                var paramEnabled = SelectedEntityIs<VA4030>();
                if (paramEnabled)
                {
                    var va4030 = GetSelectedEntity<VA4030>();
                    // Check if is a primary chassis failover device and does it have a secondary device
                    if (NetworkedAmplifierProcessorManager.IsConfiguredForChassisFailover(va4030))
                    {
                        // if it is a secondary device then disable this command.
                        if (NetworkedAmplifierProcessorManager.IsSecondaryDeviceInChassisFailover(va4030))
                        {
                            return false;
                        }
                        return base.Enabled;
                    }
                    return base.Enabled;
                }return paramEnabled;
            }
        }

        public DeleteVA4030Command()
        {
            Name = Resources.IdDeleteVA4030;
            Description = Resources.IdDeleteVA4030Desc;
        }

        public DeleteVA4030Command(bool isEVariant)
        {
            this.isEVariant = isEVariant;
            Name = isEVariant ? Resources.IdDeleteVA4030e : Resources.IdDeleteVA4030;
            Description = isEVariant ? Resources.IdDeleteVA4030eDesc : Resources.IdDeleteVA4030Desc;
        }

        public override void Execute()
        {
            base.Execute();

            if (!CanExecuteAlert)
            {
                return;
            }

            var va4030 = GetSelectedEntity<VA4030>();

            bool userAgreeToDelete;
            // The choice follows the device's own FailoverMode, not the manager checks used by
            // Enabled. Any mode other than Chassis gets the single-device question.
            if (va4030.FailoverMode == Devices.AmplifierFailoverMode.Chassis)
            {
                userAgreeToDelete = MessageService.AskQuestion(string.Format(Resources.IdAskDeletePrimaryAndSecondaryAmplifier, 
                    isEVariant ? Resources.IdVA4030e : Resources.IdVA4030), Resources.IdDeleteConfirm);
            }
            else
            {
                userAgreeToDelete = MessageService.AskQuestion(isEVariant ? Resources.IdDeleteAskVA4030e : Resources.IdDeleteAskVA4030, Resources.IdDeleteConfirm);
            }

            // Declining leaves the model and the window unchanged.
            if (userAgreeToDelete)
            {
                Manager.VA4030.Delete(va4030);

                MainWindowView.MainWindow.Refresh();
            }
        }
        #endregion
    }
}
