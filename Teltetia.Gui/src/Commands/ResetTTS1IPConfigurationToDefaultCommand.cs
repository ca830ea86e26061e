/*
 * Returns the selected TTS1's control port to the default address and subnet mask over the
 * network. It then records the same values on the device object and pushes them through
 * UpdateCoreCommand. Execute builds the set-address action from DefaultIPSettings and runs it
 * inside a BlockingProgressDialog. OnSetIPAddressProgressChanged closes that dialog with the
 * action's success flag when the action finishes. A failed run offers a Yes/No retry with a new
 * action in the same dialog. The device's stored addresses change only when the loop ends in
 * success, so declining a retry leaves them as they were.
 */
using Teltetia.BusinessLayer;
using System.Net;
using System.Windows.Forms;
using Teltetia.BusinessLayer.Commands;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Dialogs;
using static Teltetia.Gui.Main.MainWindowView;
using Teltetia.Network.Services;
using Teltetia.Network.IP;
using Teltetia.Network.NetworkActions;


namespace Teltetia.Gui.Commands
{
    /// <summary>
    /// Implements <see cref="ICommand"/> to Reset IP Configuration on a TTS1 Device to Default
    /// </summary>
    public class ResetTTS1IPConfigurationToDefaultCommand : PagingExplorerCommand
    {
        #region Fields

        /// <summary>
        /// Execute creates this dialog and the progress handler closes it. Because the action is
        /// started only by the dialog, the field is always set before any completion arrives.
        /// </summary>
        private BlockingProgressDialog blockingDialog;

        #endregion
        
        #region Constructors

        /// <summary>
        /// Creates a new instance of <see cref="ResetTTS1IPConfigurationToDefaultCommand"/>.
        /// </summary>
        public ResetTTS1IPConfigurationToDefaultCommand()
        {
            Name = Resource.Resources.IdResetIPConfigurationToFactoryDefault;
            Description = Resource.Resources.IdResetIPConfigurationToFactoryDefaultDesc;
            Category = Resource.Resources.IdConfig;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The command is enabled when :
        ///  a) CommandBase is enabled
        ///  b) A project is open
        ///  c) We have a security token
        ///  d) A device is selected
        ///  e) The selected device is TTS1
        /// </summary>
        public override bool Enabled
        {
            get
            {
                TTS1 ttsDevice = GetSelectedEntity<TTS1>();
                // The null test comes first, so the world and device-id lookups never run without
                // a device. Unlike the reset-and-initialise command, neither emergency state nor a
                // set primary address is checked.
                if ((ttsDevice != null)
                && base.Enabled 
                && (Project.Universe != null)
                && NetworkService.IsSecurityVerified
                && DeviceService.IsDeviceOnline(ttsDevice.World.Id, ttsDevice.GetDeviceTypeId()))
                    return true;

                return false;
            }
        }

        public BlockingProgressDialog BlockingDialog
        {
            get { return blockingDialog; }
            private set { blockingDialog = value; }
        }

        #endregion
        
        #region ICommand Members

        public override void Execute()
        {
            base.Execute();
            if (!CanExecuteAlert)
                return;

            TTS1 ttsDevice = GetSelectedEntity<TTS1>();
            DeviceTypeId deviceType = ttsDevice.GetDeviceTypeId();

            // The defaults are passed as raw address bytes. The same bytes are written back to the
            // device object after success.
            SetDeviceIPAddressViaCobraNetAction action = new SetDeviceIPAddressViaCobraNetAction(ttsDevice.World.Id,
                                                                                                 deviceType,
                                                                                                 DefaultIPSettings.TTS1ControlPortIP.GetAddressBytes(),
                                                                                                 DefaultIPSettings.TTS1ControlPortSubnetMask.GetAddressBytes(),
                                                                                                 true);
            action.ProgressChanged += OnSetIPAddressProgressChanged;

            BlockingDialog = new BlockingProgressDialog(string.Format(Resource.Resources.IdResettingIPToFactoryDefaultForTTS1InWorld,
                                                                      deviceType.DeviceIdToHexString(),
                                                                      ttsDevice.World.Id),
                                                                      action.ExecuteAsync);
            // Starts true and turns false only when the user declines a retry. Leaving the loop on
            // OK keeps it true.
            bool succeeded = true;

            // Only DialogResult.OK ends the loop as a success; after each accepted retry the same
            // dialog is shown again.
            while (BlockingDialog.ShowDialog() != DialogResult.OK)
            {
                if (MessageBox.Show(Resource.Resources.IdWouldYouLikeToTryAgain,
                                    string.Format(Resource.Resources.IdResetIPToFactoryDefaultForTTS1InWorldFailed,
                                                  deviceType.DeviceIdToHexString(),
                                                  ttsDevice.World.Id),
                                    MessageBoxButtons.YesNo, 
                                    MessageBoxIcon.Error,
                                    MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    // Each attempt gets a new action and handler, and only the dialog's
                    // MethodToRun is swapped.
                    action = new SetDeviceIPAddressViaCobraNetAction(ttsDevice.World.Id,
                                                                       deviceType,
                                                                       DefaultIPSettings.TTS1ControlPortIP.GetAddressBytes(),
                                                                       DefaultIPSettings.TTS1ControlPortSubnetMask.GetAddressBytes(),
                                                                       true);
                    action.ProgressChanged += OnSetIPAddressProgressChanged;
                    BlockingDialog.MethodToRun = action.ExecuteAsync;
                }   
                else 
                {
                    succeeded = false;
                    break;
                }
            }

            if (succeeded)
            {
                // New IPAddress instances are built from the default bytes for both the address
                // and the netmask.
                ttsDevice.PrimaryIPAddress = new IPAddress(DefaultIPSettings.TTS1ControlPortIP.GetAddressBytes());
                ttsDevice.PrimaryNetmask = new IPAddress(DefaultIPSettings.TTS1ControlPortSubnetMask.GetAddressBytes());

                // configChangeMade makes sure the changed addresses are pushed even if the device
                // is otherwise considered up to date.
                UpdateCoreCommand.Execute(ttsDevice, configChangeMade:true);
            }
        }

        private void OnSetIPAddressProgressChanged(object sender, NetworkActionStatus status, int percentComplete, string text)
        {
            if (NetworkAction.IsActionFinished(status))
            {
                // Completion may be reported off the UI thread. BeginInvoke calls this handler
                // again on the dialog's thread, and that second call closes the dialog.
                if (BlockingDialog.InvokeRequired)
                {
                    BlockingDialog.BeginInvoke(new ProgressChangedHandler(OnSetIPAddressProgressChanged), sender, status, percentComplete, text);
                    return;
                }

                // The success flag sets the dialog result that the loop in Execute tests.
                BlockingDialog.CloseDialog(NetworkAction.WasActionSuccessful(status));
            }
        }

        #endregion
    }
}
