/*
 * Sends a reset-and-initialise remote action to the selected hardware device once the user
 * confirms, and offers a retry if it fails. Execute runs the base security check, stores the
 * selection in selectedDevice and calls Execute(true). Execute(true) shows the warning and, on OK
 * with security still verified, starts a RemoteAction asynchronously. OnResetActionProgressChanged
 * acts only on a finished status. On failure it offers Retry, which calls Execute(false) to resend
 * without asking again. On success it tells the user the operation may take up to ten minutes.
 */
using Teltetia.BusinessLayer;
using System.Windows.Forms;
using static Teltetia.Gui.Main.MainWindowView;
using Teltetia.Network.Services;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Network.NetworkActions;

namespace Teltetia.Gui.Commands
{
    /// <summary>
    /// Implements <see cref="ICommand"/> to Reset and Initialise a SELTETIX Device
    /// </summary>
    public class ResetInitialiseDeviceCommand : PagingExplorerCommand
    {
        #region Fields

        /// <summary>
        /// Kept between calls so that the progress handler and any retry act on the device that was
        /// confirmed. Only the next public Execute replaces it.
        /// </summary>
        private HardwareDevice selectedDevice;

        #endregion
        
        #region Constructors

        /// <summary>
        /// Creates a new instance of <see cref="ResetInitialiseDeviceCommand"/>.
        /// </summary>
        public ResetInitialiseDeviceCommand()
        {
            Name        = Resource.Resources.IdResetInitalise;
            Description = Resource.Resources.IdResetInitaliseDesc;
            Category    = Resource.Resources.IdConfig;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The command is enabled when :
        ///  a) CommandBase is enabled
        ///  b) A project is open
        ///  c) We have a security token
        ///  d) A device is selected
        /// </summary>
        public override bool Enabled
        {
            get
            {
                HardwareDevice hardwareDevice = GetSelectedEntity<HardwareDevice>();
                // Every condition must hold. The emergency check reads the device's world, and &&
                // stops at the null test first, so that check never runs without a device.
                if (base.Enabled 
                && (Project.Universe != null)
                && NetworkService.IsSecurityVerified
                && (hardwareDevice != null)
                && !EmergencyService.IsWorldInEmergency(hardwareDevice.World.Id))
                    return true;

                return false;
            }
        }

        #endregion
        
        #region ICommand Members

        public override void Execute()
        {
            base.Execute();
            if (!CanExecuteAlert)
                return;

            selectedDevice = GetSelectedEntity<HardwareDevice>();
            // true asks the user for confirmation; a retry passes false so the warning is not
            // shown again.
            Execute(true);
        }

        private void Execute(bool ask)
        {
            if (selectedDevice != null)
            {
                DeviceTypeId deviceType = selectedDevice.GetDeviceTypeId();

                // With ask false the dialog is skipped. Otherwise only OK proceeds, and Button2
                // (Cancel) is the default, so pressing Enter does not start a reset.
                if (!ask || MessageBox.Show(Resource.Resources.IdResetInitaliseIsAnUnreversibleOperationAndWillClearAllConfigurationAndLoggging,
                                            string.Format(Resource.Resources.IdAreYouSureYouWantToResetInitaliseDeviceInWorld,
                                                          selectedDevice.DeviceTypeDisplayString,
                                                          deviceType.DeviceIdToHexString(),
                                                          selectedDevice.World.Id),
                                            MessageBoxButtons.OKCancel,
                                            MessageBoxIcon.Warning,
                                            MessageBoxDefaultButton.Button2) == DialogResult.OK)
                {
                    // Security is checked again at send time. If it is no longer verified, nothing
                    // is sent and no message appears.
                    if (NetworkService.IsSecurityVerified)
                    {
                        // A new action is built on every attempt, so a retry never reuses an
                        // action that has already finished.
                        RemoteAction action = new Teltetia.Network.NetworkActions.RemoteAction(selectedDevice.World.Id,
                                                                                               selectedDevice.GetDeviceTypeId(), 
                                                                                               (uint)HardwareDeviceRemoteHandles.ResetInitialise, 
                                                                                               0,
                                                                                               true);
                        // The handler is attached before ExecuteAsync, so a fast completion still
                        // reaches it.
                        action.ProgressChanged += OnResetActionProgressChanged;
                        action.ExecuteAsync();
                    }
                }   
            }
        }

        private void OnResetActionProgressChanged(object sender, NetworkActionStatus status, int percentComplete, string text)
        {
            // Progress reports before completion are ignored; only a finished status leads to a
            // message.
            if (NetworkAction.IsActionFinished(status))
            {
                NetworkAction.WasActionSuccessful(status);
                if (!NetworkAction.WasActionSuccessful(status))
                { 
                    // Without a stored device, a failure passes silently with no prompt.
                    if (selectedDevice != null)
                    {
                        DialogResult result = MessageBox.Show(string.Format(Resource.Resources.IdResetInitaliseForDeviceFailedInWorld, 
                                                                            selectedDevice.GetDeviceTypeString(), 
                                                                            selectedDevice.GetDeviceTypeId().DeviceIdToHexString(),
                                                                            selectedDevice.World.Id),
                                                              string.Format(Resource.Resources.IdResetInitaliseForDeviceFailed,
                                                                            selectedDevice.GetDeviceTypeString()),
                                                              MessageBoxButtons.RetryCancel, 
                                                              MessageBoxIcon.Error);
                        // Retry resends only while security is still verified; Cancel ends the
                        // sequence. A retry that fails comes back here, so the user can retry as
                        // many times as they like.
                        if (result == DialogResult.Retry)
                        {
                            if (NetworkService.IsSecurityVerified)
                            {
                                Execute(false);
                            }
                        }
                    }
                }
                else
                {
                    // On success the user is asked to allow up to ten minutes. The command neither
                    // waits for nor tracks that time.
                    MessageBox.Show(Resource.Resources.IdPleaseAllowUpTo10MinutesForThisOperationToComplete, 
                                    Resource.Resources.IdInformation);
                }
            }
        }

        #endregion
    }
}
