/*
 * Shows an MS1's current IP settings (address, subnet mask, gateway, primary and secondary DNS) in
 * read-only fields, next to editable copies. It can request fresh values from the device or send
 * edited values to it, each through an asynchronous CobraNet network action. Assigning MS1 fills
 * both columns from the device object. Loading the form starts a request automatically when the
 * network service allows it. Each action's progress callback moves to the UI thread, then
 * re-enables the buttons. A successful set also writes the new values back into the MS1 object and
 * closes the dialog.
 */
using System;
using Teltetia.MS1.DeviceMaintenance.Properties;
using System.Windows.Forms;
using System.Net;
using System.Drawing;
using Teltetia.Devices;
using Teltetia.Gui.Services;

namespace Teltetia.MS1.DeviceMaintenance
{
    public partial class MS1IPConfigurationDialog : Form
    {
        #region Private Fields

        /// <summary>
        /// Backing field for MS1. It stays null until the property is assigned, and OnFormLoaded
        /// skips the automatic request while it is null.
        /// </summary>
        private DiscoveredMS1 mMS1;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public MS1IPConfigurationDialog()
        {
            // InitializeComponent must run first, because ConfigureControls and LocaliseForm set
            // properties on the controls it creates.
            InitializeComponent();
            ConfigureControls();
            // Replaces the designer's placeholder texts, which are only resource key names such as
            // "IdControl", with localised resource strings.
            LocaliseForm();
        }
        #endregion Constructors

        #region Private Methods

        /// <summary>
        /// Configures the controls
        /// </summary>
        private void ConfigureControls()
        {
            // Replaces the designer's plain "CobraNet" text with the resource icon, the localised
            // text and a blue colour.
            mConnectionTypeToolStripStatusLabel.Image = Resources.NetworkConnection.ToBitmap();
            mConnectionTypeToolStripStatusLabel.Text = Resource.Resources.IdCobranet;
            mConnectionTypeToolStripStatusLabel.ForeColor = Color.Blue;
        }

        /// <summary>
        /// Localises the controls
        /// </summary>
        private void LocaliseForm()
        {
            currentIPLabel.Text = Resource.Resources.IdCurrentIPAddress;
            newIPLabel.Text = Resource.Resources.IdNewIPAddress;
            currentSubnetLabel.Text = Resource.Resources.IdCurrentSubnetMask;
            newSubnetLabel.Text = Resource.Resources.IdNewSubnetMask;
            currentGatewayLabel.Text = Resource.Resources.IdCurrentGateway;
            newGatewayLabel.Text = Resource.Resources.IdNewGateway;
            currentPrimaryDNSLabel.Text = Resource.Resources.IdCurrentPrimaryDNS;
            newPrimaryDNSLabel.Text = Resource.Resources.IdNewPrimaryDNS;
            currentSecondaryDNSLabel.Text = Resource.Resources.IdCurrentSecondaryDNS;
            newSecondaryDNSLabel.Text = Resource.Resources.IdNewSecondaryDNS;
            controlGroupBox.Text = Resource.Resources.IdControl;
            getButton.Text = Resource.Resources.IdRequestFromMS1;
            setButton.Text = Resource.Resources.IdUpdateMS1;
        }
        #endregion Methods

        #region Public properties
        /// <summary>
        /// Gets or sets the MS1 whose IP configuration is shown
        /// </summary>
        public DiscoveredMS1 MS1
        {
            get
            {
                return mMS1;
            }
            set
            {
                mMS1 = value;
                // Reads this.MS1 after mMS1 was assigned on the line above, so the assignment must
                // come first. A null value would throw here, so callers must pass a device.
                this.Text = Resource.Resources.IdIPConfigurationForMS1 + ": " + this.MS1.Device.DeviceIdToHexString();
                // The read-only current fields and the editable new fields start with the same
                // values, so a field the user leaves alone is sent back unchanged.
                currentIPAddressControl.SetAddress(mMS1.ControlIP);
                currentSubnetMaskIPAddressControl.SetAddress(mMS1.SubnetMask);
                currentGatewayIPAddressControl.SetAddress(mMS1.DefaultGateway);
                currentPrimaryDNSIPAddressControl.SetAddress(mMS1.DNS1);
                currentSecondaryDNSIPAddressControl.SetAddress(mMS1.DNS2);
                // Pre-filling the new column means Set works after a single edit, because
                // validation sees every field populated.
                newIPAddressControl.SetAddress(mMS1.ControlIP);
                newSubnetMaskIPAddressControl.SetAddress(mMS1.SubnetMask);
                newGatewayIPAddressControl.SetAddress(mMS1.DefaultGateway);
                newPrimaryDNSIPAddressControl.SetAddress(mMS1.DNS1);
                newSecondaryDNSIPAddressControl.SetAddress(mMS1.DNS2);

            }
        }
        #endregion

        #region CobraNet Actions for Changing MS1 IP Configuration
        
        /// <summary>
        /// Sets the MS1 IP Configuration
        /// </summary>
        private void SetMS1IPConfiguration()
        {
            // Show status
            statusToolStripStatusLabel.Text = Resource.Resources.IdUpdatingMS1IPConfiguration;

            // Create the action to update the IP configuration
            Teltetia.Network.NetworkActions.MS1SetIPUsingCobraNetAction action = new Teltetia.Network.NetworkActions.MS1SetIPUsingCobraNetAction(
                Teltetia.Network.Services.NetworkService.LocalWorldID,
                MS1.Device,
                newIPAddressControl.GetAddressBytes(),
                newSubnetMaskIPAddressControl.GetAddressBytes(),
                newGatewayIPAddressControl.GetAddressBytes(),
                newPrimaryDNSIPAddressControl.GetAddressBytes(),
                newSecondaryDNSIPAddressControl.GetAddressBytes(),
                true);
            // The handler is attached before ExecuteAsync, so a completion that arrives quickly
            // still reaches this dialog.
            action.ProgressChanged += OnSetIPActionProgressChanged;

            // Perform the action
            action.ExecuteAsync();
        }

        /// <summary>
        /// Updates the dialog after the set CobraNet data action has completed
        /// </summary>
        private void UpdateDialogOnceSetHasFinished(bool wasSuccessful)
        {
            // The set action's progress handler can run on a worker thread. BeginInvoke queues
            // this same call onto the UI thread and returns, and the rest of the method then runs
            // there, where touching controls is allowed.
            if (InvokeRequired)
            {
                BeginInvoke(new Action<bool>(UpdateDialogOnceSetHasFinished), wasSuccessful);
                return;
            }

            // Update status and close the dialog if necessary
            if (wasSuccessful)
            {
                // The values are read again from the new fields. Those fields were disabled while
                // the action ran, so they still hold exactly what was sent.
                MS1.UpdateIPConfiguration(new IPAddress(newIPAddressControl.GetAddressBytes()),
                    new IPAddress(newSubnetMaskIPAddressControl.GetAddressBytes()),
                    new IPAddress(newGatewayIPAddressControl.GetAddressBytes()),
                    new IPAddress(newPrimaryDNSIPAddressControl.GetAddressBytes()),
                    new IPAddress(newSecondaryDNSIPAddressControl.GetAddressBytes()));

                statusToolStripStatusLabel.Text = Resource.Resources.IdSuccessfullyUpdatedMS1;
                this.Close();
            }
            else
            {
                // On failure the MS1 object is left unchanged and the edited values stay in the
                // fields for another attempt.
                statusToolStripStatusLabel.Text = Resource.Resources.IdErrorUpdatingMS1;
                // On a dialog shown with ShowDialog, a DialogResult of None keeps it open so the
                // error can be seen and the update retried.
                DialogResult = System.Windows.Forms.DialogResult.None;
            }

            // Enable all of the buttons and controls
            setButton.Enabled = true;
            // This re-enabling undoes the disabling done in OnSetMS1IPAddressesButtonClicked. It
            // runs on both outcomes, including just after Close on success.
            getButton.Enabled = true;
            newIPAddressControl.Enabled = true;
            newSubnetMaskIPAddressControl.Enabled = true;
            newGatewayIPAddressControl.Enabled = true;
            newPrimaryDNSIPAddressControl.Enabled = true;
            newSecondaryDNSIPAddressControl.Enabled = true;
        }

        /// <summary>
        /// Requests the MS1 IP Configuration
        /// </summary>
        private void GetMS1IPConfiguration()
        {
            // Show status
            statusToolStripStatusLabel.Text = Resource.Resources.IdRequestingMS1IPConfiguration;

            // Create the action to request the IP configuration
            Teltetia.Network.NetworkActions.MS1RequestIPUsingCobraNetAction action = new Teltetia.Network.NetworkActions.MS1RequestIPUsingCobraNetAction(
                Teltetia.Network.Services.NetworkService.LocalWorldID,
                MS1.Device);
            // As with the set action, the handler is attached before the action starts, so the
            // reply cannot be missed.
            action.ProgressChanged += OnRequestIPActionProgressChanged;

            // Perform the action
            action.ExecuteAsync();
        }

        #endregion

        #region Validate Event Handlers

        /// <summary>
        /// Validates the values the user has inputted for the MS1 IP Configuration
        /// </summary>
        private bool ValidateIPConfiguration()
        {
            // Each field's bytes are turned into an IPAddress for checking. The set action later
            // sends the same controls' bytes.
            IPAddress newIPAddress  = new IPAddress(newIPAddressControl.GetAddressBytes());
            IPAddress newSubnetMask = new IPAddress(newSubnetMaskIPAddressControl.GetAddressBytes());
            IPAddress newGateway = new IPAddress(newGatewayIPAddressControl.GetAddressBytes());
            IPAddress newPrimaryDNS = new IPAddress(newPrimaryDNSIPAddressControl.GetAddressBytes());
            IPAddress newSecondaryDNS = new IPAddress(newSecondaryDNSIPAddressControl.GetAddressBytes());

            // Address, mask and gateway are checked together, because their validity depends on
            // each other. The call returns null when they are valid, otherwise a message to show.
            string errorMessage = Teltetia.Gui.Config.ValidationToolIPAddressAndSubnetMaskAndGatewayAreValid.Validate(
                                newIPAddress, newSubnetMask, newGateway);
            if (errorMessage != null)
            {
                MessageService.ShowWarning(errorMessage);
                return false;
            }

            // DNS servers are optional, so only validate them when they are set
            if (!newPrimaryDNS.Equals(IPAddress.Any))
            {
                errorMessage = Teltetia.Gui.Config.ValidationToolIPAddressIsValid.Validate(newPrimaryDNS);
                if (errorMessage != null)
                {
                    MessageService.ShowWarning(errorMessage);
                    return false;
                }
            }

            if (!newSecondaryDNS.Equals(IPAddress.Any))
            {
                errorMessage = Teltetia.Gui.Config.ValidationToolIPAddressIsValid.Validate(newSecondaryDNS);
                if (errorMessage != null)
                {
                    MessageService.ShowWarning(errorMessage);
                    return false;
                }
            }

            // This is reached only when every check passed. The first failure shows one warning
            // and stops.
            return true;
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Called when the set MS1 IP Address Configuration "Set" button is pressed
        /// </summary>
        private void OnSetMS1IPAddressesButtonClicked(object sender, EventArgs e)
        {
            // Nothing is sent unless validation passes. An invalid entry only produces the warning
            // and leaves every control enabled.
            if (ValidateIPConfiguration())
            {
                // The action starts before the controls are disabled.
                // UpdateDialogOnceSetHasFinished re-enables them when the action finishes.
                SetMS1IPConfiguration();

                // Disable all of the buttons and controls until the action has finished
                setButton.Enabled = false;
                // The editable fields are locked too, so the values written into MS1 on success
                // match the values that were sent.
                getButton.Enabled = false;
                newIPAddressControl.Enabled = false;
                newSubnetMaskIPAddressControl.Enabled = false;
                newGatewayIPAddressControl.Enabled = false;
                newPrimaryDNSIPAddressControl.Enabled = false;
                newSecondaryDNSIPAddressControl.Enabled = false;
            }
        }

        /// <summary>
        /// Called when the "Request" button is pressed
        /// </summary>
        private void OnGetMS1IPAddressesButtonClicked(object sender, EventArgs e)
        {
            // Only the two buttons are disabled, not the edit fields. Any edits made while waiting
            // are overwritten when a successful reply arrives.
            GetMS1IPConfiguration();

            // Disable all of the buttons and controls until the action has finished
            setButton.Enabled = false;
            getButton.Enabled = false;
        }

        /// <summary>
        /// Called when the set IP action progress has changed
        /// </summary>
        private void OnSetIPActionProgressChanged(object sender, Teltetia.Network.NetworkActions.NetworkActionStatus status, int percentComplete, string text)
        {
            // If finished, update the dialog
            if (Teltetia.Network.NetworkActions.NetworkAction.IsActionFinished(status))
            {
                // Progress updates that are not final are ignored, and percentComplete and text
                // are unused. This handler does not move to the UI thread itself;
                // UpdateDialogOnceSetHasFinished does that.
                UpdateDialogOnceSetHasFinished(Teltetia.Network.NetworkActions.NetworkAction.WasActionSuccessful(status));
            }
        }

        /// <summary>
        /// Called when the request IP action progress has changed
        /// </summary>
        private void OnRequestIPActionProgressChanged(object sender, Teltetia.Network.NetworkActions.NetworkActionStatus status, int percentComplete, string text)
        {
            if (InvokeRequired)
            {
                // Reposts the same call, with all four arguments, onto the UI thread so that the
                // status label and address controls are updated there.
                BeginInvoke(new Teltetia.Network.NetworkActions.ProgressChangedHandler(OnRequestIPActionProgressChanged), sender, status, percentComplete, text);
                return;
            }

            // If finished successfully, update status text and control
            if (Teltetia.Network.NetworkActions.NetworkAction.IsActionFinished(status))
            {
                if (Teltetia.Network.NetworkActions.NetworkAction.WasActionSuccessful(status))
                {
                    // The reply values live on the action object itself. If the sender is some
                    // other type, no fields change, but the buttons are still re-enabled below.
                    Teltetia.Network.NetworkActions.MS1RequestIPUsingCobraNetAction action = sender as Teltetia.Network.NetworkActions.MS1RequestIPUsingCobraNetAction;
                    if (action != null)
                    {
                        statusToolStripStatusLabel.Text = string.Empty;
                        // A successful reply overwrites both columns, so any unsent edits in the
                        // new fields are lost.
                        currentIPAddressControl.SetAddressBytes(action.ControlIPAddress);
                        currentSubnetMaskIPAddressControl.SetAddressBytes(action.ControlSubnetMask);
                        currentGatewayIPAddressControl.SetAddressBytes(action.Gateway);
                        currentPrimaryDNSIPAddressControl.SetAddressBytes(action.DNS1);
                        currentSecondaryDNSIPAddressControl.SetAddressBytes(action.DNS2);

                        newIPAddressControl.SetAddressBytes(action.ControlIPAddress);
                        newSubnetMaskIPAddressControl.SetAddressBytes(action.ControlSubnetMask);
                        newGatewayIPAddressControl.SetAddressBytes(action.Gateway);
                        newPrimaryDNSIPAddressControl.SetAddressBytes(action.DNS1);
                        newSecondaryDNSIPAddressControl.SetAddressBytes(action.DNS2);
                    }
                }
                else
                {
                    // When the device does not reply, both columns keep their previous values.
                    statusToolStripStatusLabel.Text = Resource.Resources.IdErrorMS1DidNotReply;
                }

                // Enable the buttons again
                setButton.Enabled = true;
                // This runs only once the action has finished, whether it succeeded or failed.
                // Until then both buttons stay disabled.
                getButton.Enabled = true;
            }
        }

        /// <summary>
        /// For the automatic request to happen, MS1 must be assigned before the form is shown.
        /// Otherwise the fields keep whatever values they already had.
        /// </summary>
        private void OnFormLoaded(object sender, EventArgs e)
        {
            // The request is made only when a device is set and the network service reports it is
            // online with security verified. Otherwise the user can press the request button
            // later.
            if (MS1 != null && Teltetia.Network.Services.NetworkService.Online && Teltetia.Network.Services.NetworkService.IsSecurityVerified)
            {
                GetMS1IPConfiguration();
            }
        }

        #endregion
    }
}
