/*
 * Deletes the selected VA2060 after the user confirms. The command stays disabled for a device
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
    /// Command to delete the selected VA2060
    /// </summary>
    public class DeleteVA2060Command : BaseDeleteUniverseEntityCommand
    {
        private bool isEVariant;
        #region Public Methods and Operators

        public override bool Enabled
        {
            get
            {
                // Any selection other than a VA2060 returns false at once. For a VA2060 the result
                // is false when it is a chassis failover secondary, and otherwise whatever the
                // base command allows.
                var paramEnabled = SelectedEntityIs<VA2060>();
                if (paramEnabled)
                {
                    var vA2060 = GetSelectedEntity<VA2060>();
                    // Check if is a primary chassis failover device and does it have a secondary device
                    if (NetworkedAmplifierProcessorManager.IsConfiguredForChassisFailover(vA2060))
                    {
                        // if it is a secondary device then disable this command.
                        if (NetworkedAmplifierProcessorManager.IsSecondaryDeviceInChassisFailover(vA2060))
                        {
                            return false;
                        }
                        return base.Enabled;
                    }
                    return base.Enabled;
                } return paramEnabled;
            }
        }

        public DeleteVA2060Command()
        {
            Name = Resources.IdDeleteVA2060;
            Description = Resources.IdDeleteVA2060Desc;
        }

        public DeleteVA2060Command(bool isEVariant)
        {
            this.isEVariant = isEVariant;
            Name = isEVariant ? Resources.IdDeleteVA2060e : Resources.IdDeleteVA2060;
            Description = isEVariant ? Resources.IdDeleteVA2060eDesc : Resources.IdDeleteVA2060Desc;
        }

        public override void Execute()
        {
            base.Execute();

            if (!CanExecuteAlert)
            {
                return;
            }

            var va2060 = GetSelectedEntity<VA2060>();

            bool userAgreeToDelete;
            // The choice follows the device's own FailoverMode, not the manager checks used by
            // Enabled. Any mode other than Chassis gets the single-device question.
            if (va2060.FailoverMode == Devices.AmplifierFailoverMode.Chassis)
            {
                userAgreeToDelete = MessageService.AskQuestion(string.Format(Resources.IdAskDeletePrimaryAndSecondaryAmplifier,
                    isEVariant ? Resources.IdVA2060e : Resources.IdVA2060), Resources.IdDeleteConfirm);
            }
            else
            {
                userAgreeToDelete = MessageService.AskQuestion(isEVariant ? Resources.IdDeleteAskVA2060e : Resources.IdDeleteAskVA2060, Resources.IdDeleteConfirm);
            }

            // Declining leaves the model and the window unchanged.
            if (userAgreeToDelete)
            {
                Manager.VA2060.Delete(va2060);

                MainWindowView.MainWindow.Refresh();
            }
        }
        #endregion
    }
}
