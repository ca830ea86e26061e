/*
 * Resets and initialises the selected MS1 over the network after the user confirms, since the
 * operation clears the device's configuration and logging. Execute shows a confirmation box unless
 * a caller has switched it off through ShowMessage. It then runs an MS1ResetInitialiseAction
 * inside a modal blocking dialog. The progress handler closes that dialog on its own UI thread
 * once the action finishes. After a failed run the user can retry with a fresh action in the same
 * dialog. Suppressing the confirmation lasts for one Execute only, because both return paths after
 * the base call set showMessage back to true.
 */
using Teltetia.BusinessLayer;
using System;
using System.Net;
using Teltetia.Gui.Dialogs;
using Teltetia.Network;
using Teltetia.Network.FTP;
using Teltetia.Network.NetworkActions;
using Teltetia.Network.Services;
using System.Windows.Forms;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
    /// <summary>
    /// Object used to Reset &amp; Initalise the MS1
    /// </summary>
    public class ResetInitialiseMS1Command : PagingExplorerCommand
    {
        #region Private Member Variables
        /// <summary>
        /// Set on each confirmed Execute. The progress handler reads it to marshal onto the
        /// dialog's thread and to close it.
        /// </summary>
        BlockingProgressDialog blockingDialog = null;
        /// <summary>
        /// One-shot switch: false skips the confirmation box for the next Execute only.
        /// </summary>
        private bool showMessage = true;
        #endregion
        #region Constructors
        /// <summary>
        /// Default Reset Initialise MS1 Command
        /// </summary>
        public ResetInitialiseMS1Command()
        {
            this.Name = Resources.IdResetInitalise;
            this.Description = Resources.IdResetInitaliseDesc;
            this.Category = Resources.IdConfig;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Command Enabled?
        /// </summary>
        public override bool Enabled
        {
            get
            {
                MS1 device = GetSelectedEntity<MS1>();

                // All of these must hold: the base check, a loaded universe, verified network
                // security, a selected MS1, the MS1's world not in emergency, and the device
                // reported online.
                if (base.Enabled
                    && Project.Universe != null
                    && Network.Services.NetworkService.IsSecurityVerified
                    && device != null
                    && !EmergencyService.IsWorldInEmergency(device.World.Id)
                    && DeviceService.IsDeviceOnline(device.World.Id, device.GetDeviceTypeId())
                    && device.ControlIPAddress != System.Net.IPAddress.Any)
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// Show dialog messages?
        /// </summary>
        public bool ShowMessage
        {
            set
            {
                // A caller sets this to false to run without the confirmation box. Execute
                // restores true afterwards, so the flag has to be set again before every silent
                // run.
                showMessage = value;
            }
        }

        /// <summary>
        /// Dependant on Base Class, will block UI
        /// </summary>
        public new BlockingProgressDialog BlockingDialog { get { return blockingDialog; } private set { blockingDialog = value; } }
        #endregion

        #region Public Methods
        /// <summary>
        /// Execute command
        /// </summary>
        public override void Execute()
        {
            base.Execute();

            if (!CanExecuteAlert)
            {
                // Resetting here as well stops a suppressed confirmation from carrying over to a
                // later, permitted run.
                showMessage = true;
                return;
            }

            MS1 device = GetSelectedEntity<MS1>();
            DeviceTypeId deviceTypeId = device.GetDeviceTypeId();

            // When showMessage is false the box is never shown. Otherwise only OK continues, and
            // Cancel is the default button, so pressing Enter does not start the reset.
            if ((!showMessage) ||
                 (MessageBox.Show(Resources.IdResetInitaliseIsAnUnreversibleOperationAndWillClearAllConfigurationAndLoggging, string.Format(Resources.IdAreYouSureYouWantToResetInitaliseMS1InWorld, deviceTypeId.DeviceIdToHexString(), device.World.Id), MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2)
                  == DialogResult.OK))
            {

                MS1ResetInitialiseAction resetInitialiseAction = new MS1ResetInitialiseAction(device.World.Id, deviceTypeId, device.ControlIPAddress);
                resetInitialiseAction.ProgressChanged += OnResetInitialiseProgressChanged;
                // The dialog runs the action's ExecuteAsync. It is closed only by the progress
                // handler subscribed on the line above.
                BlockingDialog = new BlockingProgressDialog(string.Format(Resources.IdResetInitalisingMS1InWorld, deviceTypeId.DeviceIdToHexString(), device.World.Id), resetInitialiseAction.ExecuteAsync);

                // sometimes people don't get it right first time
                while (BlockingDialog.ShowDialog() != DialogResult.OK)
                {
                    // Every non-OK dialog result offers a retry, with No as the default. Yes wires
                    // a new action into the same dialog, which the loop then shows again. No
                    // breaks out of the loop.
                    if (MessageBox.Show(string.Format(Resources.IdResetInitaliseForMS1InWorldFailed, deviceTypeId.DeviceIdToHexString(), device.World.Id), Resources.IdResetInitaliseForMS1Failed, MessageBoxButtons.YesNo, MessageBoxIcon.Error, MessageBoxDefaultButton.Button2)
                          == DialogResult.Yes)
                    {
                        // Each attempt gets a new action with its own handler subscription; the
                        // finished action is not run again.
                        resetInitialiseAction = new MS1ResetInitialiseAction(device.World.Id, deviceTypeId, device.ControlIPAddress);
                        resetInitialiseAction.ProgressChanged += OnResetInitialiseProgressChanged;
                        // The dialog is reused, with only the method it runs swapped.
                        BlockingDialog.MethodToRun = resetInitialiseAction.ExecuteAsync;
                    }
                    else
                        break;
                }
            }
            showMessage = true;
        }

        private void OnResetInitialiseProgressChanged(object sender, NetworkActionStatus status, int percentComplete, string text)
        {
            // Intermediate progress reports are ignored; the handler acts only when the action
            // reports a finished status.
            if (NetworkAction.IsActionFinished(status))
            {
                // A report can arrive on a thread other than the dialog's. The handler queues
                // itself on the dialog's thread with the same arguments and returns, and the
                // queued call then does the close.
                if (BlockingDialog.InvokeRequired)
                {
                    BlockingDialog.BeginInvoke(new ProgressChangedHandler(OnResetInitialiseProgressChanged), new object[] { sender, status, percentComplete, text });
                    return;
                }

                // The dialog is closed with the action's success flag.
                BlockingDialog.CloseDialog(NetworkAction.WasActionSuccessful(status));
            }
        }
        #endregion
    }
}
