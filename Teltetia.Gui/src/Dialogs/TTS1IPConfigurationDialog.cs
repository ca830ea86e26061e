using System;
using System.Windows.Forms;
using Teltetia.BusinessLayer.Commands;
using Teltetia.Core;
using Teltetia.Gui.Config;
using Teltetia.Gui.Services;
using Teltetia.Network.NetworkActions;
using Teltetia.Network.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Dialogs
{
    /// <summary>
    /// Provides the user the ability to modify the IP, Subnet Mask and Gateway settings of the TTS1.
    /// </summary>
    public partial class TTS1IPConfigurationDialog : BaseWindowView
    {
        TTS1 _tts1;

        #region Constructor

        public TTS1IPConfigurationDialog()
        {
            InitializeComponent();

            helpProvider.SetHelpNavigator(this, HelpNavigator.KeywordIndex);
            helpProvider.SetHelpKeyword(this, "TTS-1 IP Configuration");
        }

        #endregion //Constructor



        #region Public Properties

        public TTS1 TTS1
        {
            get { return _tts1; }
            // Setting this fills the new address and mask from the project but leaves the gateway
            // field blank; the setter requires a non-null value with a World.
            set
            {
                _tts1 = value;
                // The device id is shown as two uppercase hex digits, so an id of 10 is displayed
                // as "0A".
                Text = Resources.IdIPConfigurationForTTS1 + ": "
                       + TTS1.Id.ToString("X2")
                       + " " + Resources.IdInWorld + ": " + TTS1.World.Id;

                newIPAddressControl.SetAddress(_tts1.PrimaryIPAddress);
                newSubnetMaskIPAddressControl.SetAddress(_tts1.PrimaryNetmask);
            }
        }


        #endregion// Public Properties



        #region Network Actions

        /// <summary>
        /// Set the IP, Subnet Mask and Gateway for the connected TTS1.
        /// </summary>
        private void SetTTS1IPConfiguration()
        {
            statusToolStripStatusLabel.Text = Resources.IdUpdatingTTS1IPConfiguration;

            // The action is asynchronous; the outcome is handled only in
            // OnSetIPActionProgressChanged.
            SetDeviceIPAddressViaCobraNetAction setIPAction = new SetDeviceIPAddressViaCobraNetAction(TTS1.World.Id, TTS1.GetDeviceTypeId(),
                                                                                                       newIPAddressControl.GetAddressBytes(),
                                                                                                       newSubnetMaskIPAddressControl.GetAddressBytes(),
                                                                                                       newGatewayIPAddressControl.GetAddressBytes(), true);
            setIPAction.ProgressChanged += OnSetIPActionProgressChanged;
            setIPAction.ExecuteAsync();
        }

        /// <summary>
        /// Update the dialog once it has been determined whether setting the IP was successful or not.
        /// </summary>
        private void UpdateDialogOnceSetHasFinished(bool wasSuccessful)
        {
            // Network action progress can be raised off the UI thread, so the call is re-posted to
            // the dialog's thread before any control is touched.
            if (InvokeRequired)
            {
                Action<bool> action = UpdateDialogOnceSetHasFinished;
                BeginInvoke(action, wasSuccessful);
            }
            else
            {
                if (wasSuccessful)
                {
                    // Only the IP address is stored in the project; the subnet mask and gateway
                    // are sent to the device but not kept on the TTS1 object.
                    TTS1.PrimaryIPAddress = new System.Net.IPAddress(this.newIPAddressControl.GetAddressBytes());
                    UpdateCoreCommand.Execute(TTS1, true);
                    statusToolStripStatusLabel.Text = Resources.IdSuccessfullyUpdatedTTS1;
                    // Closing here means the buttons are re-enabled on a form that is already
                    // closing.
                    Close();
                }
                else
                {
                    statusToolStripStatusLabel.Text = Resources.IdErrorUpdatingTTS1;
                }
                
                // The buttons start disabled in the designer and are only enabled here or after a
                // request finishes, so they stay unusable until the first network round trip
                // completes.
                setButton.Enabled = true;
                getButton.Enabled = true;
            }
        }

        /// <summary>
        /// Get the IP, Subnet Mask and Gateway for the connected TTS1.
        /// </summary>
        private void GetTTS1IPConfiguration()
        {
            statusToolStripStatusLabel.Text = Resources.IdRequestingTTS1IPConfiguration;

            RequestDeviceIPAddressViaCobraNetAction getIPAction = new RequestDeviceIPAddressViaCobraNetAction(TTS1.World.Id, TTS1.GetDeviceTypeId());
            getIPAction.ProgressChanged += OnRequestIPActionProgressChanged;
            getIPAction.ExecuteAsync();
        }

        /// <summary>
        /// Ensures that the IP, the Subnet Mask and the Gateway are in valid formats.
        /// </summary>
        private bool ValidateIPConfiguration()
        {
            // The three addresses are built from the raw control bytes and checked together, since
            // mask and gateway validity depend on the address.
            var ipAddress = new System.Net.IPAddress(this.newIPAddressControl.GetAddressBytes());
            var subnetMask = new System.Net.IPAddress(this.newSubnetMaskIPAddressControl.GetAddressBytes());
            var gateway = new System.Net.IPAddress(this.newGatewayIPAddressControl.GetAddressBytes());

            string validationError = ValidationToolIPAddressAndSubnetMaskAndGatewayAreValid.Validate(ipAddress, subnetMask, gateway);
            // A null result means the values are valid; any other string is the message shown to
            // the user.
            if (validationError != null)
            {
                MessageService.ShowWarning(validationError);
                return false;
            }

            return true;
        }

        #endregion //Network Actions



        #region Event Handlers

        /// <summary>
        /// Event handler called when the Set IP button is clicked.
        /// </summary>
        private void OnSetTTS1IPAddressesButtonClicked(object sender, EventArgs e)
        {
            if (ValidateIPConfiguration())
            {
                SetTTS1IPConfiguration();
            }
        }

        /// <summary>
        /// Event handler called when the Get IP button is clicked.
        /// </summary>
        private void OnGetTTS1IPAddressesButtonClicked(object sender, EventArgs e)
        {
            GetTTS1IPConfiguration();
        }

        /// <summary>
        /// Event handler for the network action that sets the new IP configuration on the connected TTS1.
        /// </summary>
        private void OnSetIPActionProgressChanged(object sender, NetworkActionStatus status, int percentComplete, string text)
        {
            SetDeviceIPAddressViaCobraNetAction ipAction = (SetDeviceIPAddressViaCobraNetAction)sender;

            // Both success flags must hold: the network action finishing successfully is not
            // enough unless the action also reports that the device accepted the update.
            if (NetworkAction.IsActionFinished(status))
            {
                this.UpdateDialogOnceSetHasFinished(NetworkAction.WasActionSuccessful(status) && ipAction.UpdateWasSuccessful);

                // This update and the change flags below run whenever the action finishes, whether
                // or not the set succeeded.
                new UpdateCoreCommand(this._tts1, true).Execute();

                ConfigServerService.ConfigChangeMade();
                Teltetia.BusinessLayer.Project.Universe.ConfigChangeMade = true;
            }
        }

        /// <summary>
        /// Event handler for the network action that requests the current IP configuration for the connected TTS1.
        /// </summary>
        private void OnRequestIPActionProgressChanged(object sender, NetworkActionStatus status, int percentComplete, string text)
        {
            // Re-posts to the UI thread with the same arguments, so the branch below only runs on
            // the dialog's thread.
            if (InvokeRequired)
            {
                ProgressChangedHandler action = OnRequestIPActionProgressChanged;
                BeginInvoke(action, sender, status, percentComplete, text);
            }
            else
            {
                // Is action finished
                if (NetworkAction.IsActionFinished(status))
                {
                    if (NetworkAction.WasActionSuccessful(status))
                    {
                        RequestDeviceIPAddressViaCobraNetAction getIPAction = (RequestDeviceIPAddressViaCobraNetAction)sender;
                        statusToolStripStatusLabel.Text = string.Empty;
                        currentIPAddressControl.SetAddressBytes(getIPAction.ControlIPAddress);
                        currentSubnetMaskIPAddressControl.SetAddressBytes(getIPAction.ControlSubnetMask);
                        currentGatewayIPAddressControl.SetAddressBytes(getIPAction.Gateway);

                        // The editable fields are seeded with the device's current values, so a
                        // set without edits resends the configuration just read.
                        newIPAddressControl.SetAddressBytes(getIPAction.ControlIPAddress);
                        newSubnetMaskIPAddressControl.SetAddressBytes(getIPAction.ControlSubnetMask);
                        newGatewayIPAddressControl.SetAddressBytes(getIPAction.Gateway);
                    }
                    else
                    {
                        statusToolStripStatusLabel.Text = Resources.IdErrorTTS1DidNotReply;
                    }

                    // The buttons are enabled after every finished request, including one where
                    // the device did not reply.
                    setButton.Enabled = true;
                    getButton.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Event handler for the even that gets triggered once the form is ready to be rendered.
        /// </summary>
        private void OnFormLoaded(object sender, EventArgs e)
        {
            // The request only runs when a device is assigned and the network is online and
            // security verified; otherwise the fields stay as the TTS1 setter left them.
            if (this.TTS1 != null && NetworkService.Online && NetworkService.IsSecurityVerified)
            {
                GetTTS1IPConfiguration();
            }
        }

        /// <summary>
        /// Event handler called when the Dialog Save button is clicked.
        /// </summary>
        private void OnSaveButtonClicked(object sender, EventArgs e)
        {
            // Stores the edited address from the new IP field.
            TTS1.PrimaryIPAddress = new System.Net.IPAddress(this.newIPAddressControl.GetAddressBytes());
            UpdateCoreCommand.Execute(TTS1, true);

            DialogResult = DialogResult.OK;
        }

        #endregion //Event Handlers
    }
}
