/*
 * Resets and initialises the selected TTS1 while a modal blocking dialog runs the action. It keeps
 * offering retries until the action succeeds or the user gives up. Enabled also requires the
 * device to be online, its world not in emergency, and its primary address to be something other
 * than IPAddress.Any. Execute confirms with the user, builds a TTS1ResetInitialiseAction and hands
 * its ExecuteAsync to a BlockingProgressDialog. The progress handler closes that dialog with the
 * action's success flag once the status is finished. Any result other than OK leads to a Yes/No
 * retry prompt, and Yes puts a new action into the same dialog before it is shown again.
 */
using Teltetia.BusinessLayer;
using System.Net;
using System.Windows.Forms;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Dialogs;
using static Teltetia.Gui.Main.MainWindowView;
using Teltetia.Network.NetworkActions;
using Teltetia.Network.Services;

namespace Teltetia.Gui.Commands
{
    /// <summary>
    /// Implements <see cref="ICommand"/> to Reset and Initialise a SELTETIX Device
    /// </summary>
    public class ResetInitialiseTTS1Command : PagingExplorerCommand
    {
        #region Fields

        /// <summary>
        /// Execute creates and shows this dialog, and the progress handler closes it. It is set
        /// before the dialog starts the action, so a completion always finds it.
        /// </summary>
        private BlockingProgressDialog blockingDialog;

        #endregion
        
        #region Constructors

        /// <summary>
        /// Creates a new instance of <see cref="ResetInitialiseTTS1Command"/>.
        /// </summary>
        public ResetInitialiseTTS1Command()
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
        ///  e) The selected device is TTS1
        /// </summary>
        public override bool Enabled
        {
            get
            {
                // GetSelectedEntity yields null when the selection is not a TTS1.
                TTS1 ttsDevice = GetSelectedEntity<TTS1>();
                // The null test comes before the checks that read the device's world and address.
                // A device whose primary address equals IPAddress.Any keeps the command disabled,
                // because the action is built with that address.
                if (base.Enabled 
                && (Project.Universe != null)
                && NetworkService.IsSecurityVerified
                && (ttsDevice != null)
                && (!EmergencyService.IsWorldInEmergency(ttsDevice.World.Id))
                && DeviceService.IsDeviceOnline(ttsDevice.World.Id, ttsDevice.GetDeviceTypeId())
                && !IPAddress.Any.Equals(ttsDevice.PrimaryIPAddress))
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

            // Cancel is the default button, and anything other than OK leaves without sending.
            if (MessageBox.Show(Resource.Resources.IdResetInitaliseIsAnUnreversibleOperationAndWillClearAllConfigurationAndLoggging,
                                string.Format(Resource.Resources.IdAreYouSureYouWantToResetInitaliseTTS1InWorld,
                                              deviceType.DeviceIdToHexString(),
                                              ttsDevice.World.Id),
                                MessageBoxButtons.OKCancel,
                                MessageBoxIcon.Warning,
                                MessageBoxDefaultButton.Button2) == DialogResult.OK)
            {
                TTS1ResetInitialiseAction action = new TTS1ResetInitialiseAction(ttsDevice.World.Id, deviceType, ttsDevice.PrimaryIPAddress);
                action.ProgressChanged += OnResetInitialiseProgressChanged;

                // The dialog receives the action's ExecuteAsync as the method to run, so the
                // action is started by the dialog rather than from here.
                BlockingDialog = new BlockingProgressDialog(string.Format(Resource.Resources.IdResetInitalisingTTS1InWorld,
                                                                          deviceType.DeviceIdToHexString(),
                                                                          ttsDevice.World.Id),
                                                                          action.ExecuteAsync);

                // Only DialogResult.OK counts as success. The handler closes the dialog with the
                // action's success flag, and any other result enters the retry prompt.
                while (BlockingDialog.ShowDialog() != DialogResult.OK)
                {
                    if (MessageBox.Show(string.Format(Resource.Resources.IdResetInitaliseForTTS1InWorldFailed,
                                                      deviceType.DeviceIdToHexString(),
                                                      ttsDevice.World.Id) + " \r\n\r\n" + Resource.Resources.IdWouldYouLikeToTryAgain,
                                        Resource.Resources.IdResetInitaliseForTTS1Failed,
                                        MessageBoxButtons.YesNo, 
                                        MessageBoxIcon.Error,
                                        MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        // Each retry needs a new action with its own handler. The dialog object is
                        // reused, and only its MethodToRun is replaced before the next ShowDialog.
                        action = new TTS1ResetInitialiseAction(ttsDevice.World.Id, deviceType, ttsDevice.PrimaryIPAddress);
                        action.ProgressChanged += OnResetInitialiseProgressChanged;
                        BlockingDialog.MethodToRun = action.ExecuteAsync;
                    }   
                    else 
                    {
                        // If the user answers No, the command ends with no further message.
                        break;
                    }
                }
            }
        }

        private void OnResetInitialiseProgressChanged(object sender, NetworkActionStatus status, int percentComplete, string text)
        {
            if (NetworkAction.IsActionFinished(status))
            {
                // Progress can arrive off the UI thread. BeginInvoke re-enters this same handler
                // on the dialog's thread, where InvokeRequired is false and the dialog is closed.
                if (BlockingDialog.InvokeRequired)
                {
                    BlockingDialog.BeginInvoke(new ProgressChangedHandler(OnResetInitialiseProgressChanged), sender, status, percentComplete, text);
                    return;
                }

                BlockingDialog.CloseDialog(NetworkAction.WasActionSuccessful(status));
            }
        }

        #endregion
    }
}
