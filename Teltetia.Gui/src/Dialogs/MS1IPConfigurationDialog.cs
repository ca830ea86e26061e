/*
 * Shows and changes an MS1 unit's control IP address, subnet mask, gateway and two DNS servers,
 * over either CobraNet or plain IP depending on UseCobraNet. The MS1 property must be assigned
 * before the dialog loads, because loading, validation and both network actions read it. On load a
 * request action is started, and its reply fills both the read-only current fields and the
 * editable new fields. Pressing set validates the new values and starts an asynchronous set
 * action; its finished status updates the MS1 model and closes the dialog on success. While an
 * action runs, the buttons are disabled, and each finished progress callback re-enables them.
 */
using System;
using System.Windows.Forms;
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Commands;
using Teltetia.Network.Services;
using Teltetia.Core;
using Teltetia.Gui.Services;
using Teltetia.Network;
using Teltetia.Network.NetworkActions;

namespace Teltetia.Gui.Dialogs
{
	public partial class MS1IPConfigurationDialog : BaseWindowView
	{
		/// <summary>
		/// Backing field for MS1; stays null until the property is assigned.
		/// </summary>
		private MS1 _ms1;
		
		public MS1IPConfigurationDialog()
		{
			InitializeComponent();
            // Gives the connection-type status label a 16x16 bitmap of the network connection
            // icon.
            mConnectionTypeToolStripStatusLabel.Image = ImageService.GetIcon("networkconnection.ico", new System.Drawing.Size(16, 16)).ToBitmap();

			// Runs after InitializeComponent, so this navigator and keyword replace the help
			// settings made there.
			helpProvider.SetHelpNavigator(this, HelpNavigator.KeywordIndex);
			helpProvider.SetHelpKeyword(this, "MS-1 IP Configuration");			
		}
		
		#region Public Methods
		/// <summary>
		/// The setter needs a non-null value, since it reads Id and World at once. The title shows
		/// the Id as two uppercase hex digits (Id 10 gives "0A"). The stored ControlIPAddress is
		/// shown as the current address before any reply arrives.
		/// </summary>
		public MS1 MS1
		{
			get
			{
				return _ms1;
			}
			set 
			{ 
				_ms1 = value;
				Text = Teltetia.Resource.Resources.IdIPConfigurationForMS1 + ": " + MS1.Id.ToString("X2") + " " + Resource.Resources.IdInWorld + ": " + MS1.World.Id.ToString();
				currentIPAddressControl.SetAddress(_ms1.ControlIPAddress);				
			}
		}

        private bool _useCobraNet;

        /// <summary>
        /// Chooses the CobraNet or IP action classes for both get and set. The status label text
        /// and colour follow this flag only after the setter has run.
        /// </summary>
        public bool UseCobraNet
        {
            get { return _useCobraNet; }
            set
            {
                _useCobraNet = value;
                UpdateNetworkConnectionTypeIndication();
            }
        }

        /// <summary>
        /// CobraNet is shown in blue text and plain IP in black.
        /// </summary>
        private void UpdateNetworkConnectionTypeIndication()
        {
            if (UseCobraNet)
            {
                mConnectionTypeToolStripStatusLabel.Text = Teltetia.Resource.Resources.IdCobranet;
                mConnectionTypeToolStripStatusLabel.ForeColor = System.Drawing.Color.Blue;
            }
            else
            {
                mConnectionTypeToolStripStatusLabel.Text = Teltetia.Resource.Resources.IdIP;
                mConnectionTypeToolStripStatusLabel.ForeColor = System.Drawing.Color.Black;
            }
        }

		#endregion
		
		#region Private Methods

		/// <summary>
		/// Checks run in a fixed order and stop at the first failure, so at most one warning is
		/// shown per click. Address, mask and gateway are validated together as a set.
		/// </summary>
		private bool ValidateIPConfiguration()
		{
			byte[] controlAddress = newIPAddressControl.GetAddressBytes();
			byte[] netMask = newSubnetMaskIPAddressControl.GetAddressBytes();
			
			string error = Config.ValidationToolIPAddressAndSubnetMaskAndGatewayAreValid.Validate(new System.Net.IPAddress(controlAddress), new System.Net.IPAddress(netMask), new System.Net.IPAddress (newGatewayIPAddressControl.GetAddressBytes()));
			if (error != null)
			{
				MessageService.ShowWarning(error);
				return false;
			}

            // An all-zero DNS entry (IPAddress.Any) counts as no DNS server, so it skips
            // validation instead of being rejected.
            System.Net.IPAddress primaryDNS = new System.Net.IPAddress(newPrimaryDNSIPAddressControl.GetAddressBytes());
            if (primaryDNS.Equals(System.Net.IPAddress.Any) == false)
			{
                error = Config.ValidationToolIPAddressIsValid.Validate(primaryDNS);
				if (error != null)
				{
					MessageService.ShowWarning(error);
					return false;
				}
			}
							
            System.Net.IPAddress secondaryDNS = new System.Net.IPAddress(newSecondaryDNSIPAddressControl.GetAddressBytes());
			if (secondaryDNS.Equals(System.Net.IPAddress.Any) == false)
			{
				error = Config.ValidationToolIPAddressIsValid.Validate(secondaryDNS);
				if (error != null)
				{
					MessageService.ShowWarning(error);
					return false;
				}				
			}
			// A dedicated VoIP port is only checked when VoIP is enabled. Validate returns true
			// when the new control subnet overlaps the VoIP subnet.
			if (MS1.VoipEnabled && MS1.Voip.UseDedicatedVoIPPort && Config.ValidationToolTwoSubnetsOverlap.Validate(controlAddress, netMask, MS1.Voip.IPAddress.GetAddressBytes(), MS1.Voip.NetMask.GetAddressBytes()))
			{
				MessageService.ShowWarning(Teltetia.Resource.Resources.IdMS1ControlAndVoIPNetworksOverlap);
				return false;
			}

            // The LAN4 subnet is checked only when live interworld paging is enabled for the
            // universe and this MS1 has extended hardware with the dedicated port turned on.
            if (Teltetia.BusinessLayer.Project.Universe.EnabledLiveStreamInterWorldPaging && MS1.IsExtendedHardware && MS1.UseDedicatedLiveInterworldPagingPort && Config.ValidationToolTwoSubnetsOverlap.Validate(controlAddress, netMask, MS1.Lan4IPAddress.GetAddressBytes(), MS1.Lan4SubNetMaskIPAddress.GetAddressBytes()))
            {
                MessageService.ShowWarning(Teltetia.Resource.Resources.IdMS1ControlAndLiwpNetworksOverlap);
                return false;
            }
			
			return true;
		}
		
		/// <summary>
		/// The IP variant reaches the unit through its stored ControlIPAddress, while the CobraNet
		/// variant identifies it only by world Id and device type. Both report back through
		/// OnSetIPActionProgressChanged. The caller disables the controls only after this method
		/// returns.
		/// </summary>
		private void SetMS1IPConfiguration()
		{
			statusToolStripStatusLabel.Text = Resource.Resources.IdUpdatingMS1IPConfiguration;

            if (UseCobraNet)
            {
                MS1SetIPUsingCobraNetAction action = new MS1SetIPUsingCobraNetAction(MS1.World.Id, MS1.GetDeviceTypeId(), newIPAddressControl.GetAddressBytes(), newSubnetMaskIPAddressControl.GetAddressBytes(), newGatewayIPAddressControl.GetAddressBytes(),
                    newPrimaryDNSIPAddressControl.GetAddressBytes(), newSecondaryDNSIPAddressControl.GetAddressBytes(), true);
                action.ProgressChanged += OnSetIPActionProgressChanged;
                action.ExecuteAsync();
            }
            else
            {
                MS1SetIPUsingIPAction action = new MS1SetIPUsingIPAction(MS1.World.Id, MS1.GetDeviceTypeId(), MS1.ControlIPAddress, newIPAddressControl.GetAddressBytes(), newSubnetMaskIPAddressControl.GetAddressBytes(), newGatewayIPAddressControl.GetAddressBytes(),
                    newPrimaryDNSIPAddressControl.GetAddressBytes(), newSecondaryDNSIPAddressControl.GetAddressBytes());
                action.ProgressChanged += OnSetIPActionProgressChanged;
                action.ExecuteAsync();
            }
		}
				
		/// <summary>
		/// On success, the new address is stored as ControlIPAddress so later IP requests reach the
		/// unit at its new address; the model is then persisted and the dialog closed. On failure
		/// only the status text changes and the dialog stays open. The controls are re-enabled in
		/// either case.
		/// </summary>
		private void UpdateDialogOnceSetHasFinished(bool wasSuccessful)
		{
			// Need to pass this to the UI thread, otherwise we'll get a cross thread exception			
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new Action<bool>(UpdateDialogOnceSetHasFinished), new object[] { wasSuccessful });
				return;
			}
			
			if (wasSuccessful)
			{
				MS1.ControlIPAddress = new System.Net.IPAddress(newIPAddressControl.GetAddressBytes());
				UpdateCoreCommand.Execute(MS1, true);
				statusToolStripStatusLabel.Text = Resource.Resources.IdSuccessfullyUpdatedMS1;
				Close();
			}
			else
			{
				statusToolStripStatusLabel.Text = Resource.Resources.IdErrorUpdatingMS1;
			}
			setButton.Enabled = true;
			getButton.Enabled = true;
			newIPAddressControl.Enabled = true;
			newSubnetMaskIPAddressControl.Enabled = true;
			newGatewayIPAddressControl.Enabled = true;
            newPrimaryDNSIPAddressControl.Enabled = true;
            newSecondaryDNSIPAddressControl.Enabled = true;
		}
		#endregion

        #region Private Methods
        /// <summary>
        /// The IP variant sends its request to the stored ControlIPAddress, so a stale address
        /// leads to the did-not-reply status.
        /// </summary>
        private void GetMS1IPConfiguration()
        {
            statusToolStripStatusLabel.Text = Teltetia.Resource.Resources.IdRequestingMS1IPConfiguration;

            if (UseCobraNet)
            {
                MS1RequestIPUsingCobraNetAction action = new MS1RequestIPUsingCobraNetAction(MS1.World.Id, MS1.GetDeviceTypeId());
                action.ProgressChanged += OnRequestIPActionProgressChanged;
                action.ExecuteAsync();
            }
            else
            {
                MS1RequestIPUsingIPAction action = new MS1RequestIPUsingIPAction(MS1.World.Id, MS1.GetDeviceTypeId(), MS1.ControlIPAddress);
                action.ProgressChanged += OnRequestIPActionProgressChanged;
                action.ExecuteAsync();
            }
        }
        #endregion

		#region Event Handling Methods
		
		/// <summary>
		/// Nothing is sent if validation fails. If a configuration update is in progress and VoIP
		/// is enabled, the user must confirm, and declining cancels the change. Buttons and
		/// new-address fields stay disabled until the set action reports that it has finished.
		/// </summary>
		private void OnSetMS1IPAddressesButtonClicked(object sender, EventArgs e)
		{
			if (ValidateIPConfiguration())
			{
				if (ConfigServerService.State == Network.Services.ConfigState.ConfigUpdateInProgress && MS1.VoipEnabled)
				{
					if (!MessageService.AskQuestion(Resource.Resources.IdMS1IPConfigurationChangeWarning, Resource.Resources.IdMS1IPConfigurationChangeWarningCaption, System.Windows.Forms.MessageBoxIcon.Exclamation))
					{
						return;
					}											
				}
			
				SetMS1IPConfiguration();
				setButton.Enabled = false;
				getButton.Enabled = false;
				newIPAddressControl.Enabled = false;
				newSubnetMaskIPAddressControl.Enabled = false;
				newGatewayIPAddressControl.Enabled = false;
                newPrimaryDNSIPAddressControl.Enabled = false;
                newSecondaryDNSIPAddressControl.Enabled = false;
			}
		}
		
		/// <summary>
		/// Only the buttons are disabled here; the new-address fields stay editable while the
		/// request runs.
		/// </summary>
		private void OnGetMS1IPAddressesButtonClicked(object sender, EventArgs e)
		{
			GetMS1IPConfiguration();
			setButton.Enabled = false;
			getButton.Enabled = false;
		}
		
		/// <summary>
		/// Statuses that are not final are ignored. UpdateDialogOnceSetHasFinished may defer itself
		/// to the UI thread, so the lines after it can run before the dialog changes. Those lines
		/// persist _ms1 and flag a configuration change whether the set succeeded or failed.
		/// </summary>
		private void OnSetIPActionProgressChanged(object sender, NetworkActionStatus status, int percentComplete, string text)
		{
			if (NetworkAction.IsActionFinished(status))
			{
				UpdateDialogOnceSetHasFinished(NetworkAction.WasActionSuccessful(status));

				UpdateCoreCommand updateCommand = new UpdateCoreCommand(_ms1, true);
				updateCommand.Execute();
                Teltetia.Network.Services.ConfigServerService.ConfigChangeMade();
                Project.Universe.ConfigChangeMade = true;
			}
		}

        /// <summary>
        /// The reply type is found by casting the sender. A CobraNet reply gives the control
        /// address as raw bytes, while an IP reply gives an IPAddress. Both current and new fields
        /// receive the unit's values, so edits start from what the device reports. A sender of any
        /// other type fills nothing, but the buttons are still re-enabled.
        /// </summary>
        private void OnRequestIPActionProgressChanged(object sender, NetworkActionStatus status, int percentComplete, string text)
        {
            // Need to pass this to the UI thread, otherwise we'll get a cross thread exception	
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new ProgressChangedHandler(OnRequestIPActionProgressChanged), new object[] { sender, status, percentComplete, text });
                return;
            }

            if (NetworkAction.IsActionFinished(status))
            {
                if (NetworkAction.WasActionSuccessful(status))
                {
                    MS1RequestIPUsingCobraNetAction cobraNetAction = sender as MS1RequestIPUsingCobraNetAction;
                    if (cobraNetAction != null)
                    {
                        statusToolStripStatusLabel.Text = string.Empty;
                        currentIPAddressControl.SetAddressBytes(cobraNetAction.ControlIPAddress);
                        currentSubnetMaskIPAddressControl.SetAddressBytes(cobraNetAction.ControlSubnetMask);
                        currentGatewayIPAddressControl.SetAddressBytes(cobraNetAction.Gateway);
                        currentPrimaryDNSIPAddressControl.SetAddressBytes(cobraNetAction.DNS1);
                        currentSecondaryDNSIPAddressControl.SetAddressBytes(cobraNetAction.DNS2);

                        newIPAddressControl.SetAddressBytes(cobraNetAction.ControlIPAddress);
                        newSubnetMaskIPAddressControl.SetAddressBytes(cobraNetAction.ControlSubnetMask);
                        newGatewayIPAddressControl.SetAddressBytes(cobraNetAction.Gateway);
                        newPrimaryDNSIPAddressControl.SetAddressBytes(cobraNetAction.DNS1);
                        newSecondaryDNSIPAddressControl.SetAddressBytes(cobraNetAction.DNS2);
                    }
                    else
                    {
                        MS1RequestIPUsingIPAction IPAction = sender as MS1RequestIPUsingIPAction;
                        if (IPAction != null)
                        {
                            statusToolStripStatusLabel.Text = string.Empty;
                            currentIPAddressControl.SetAddressBytes(IPAction.IP.GetAddressBytes());
                            currentSubnetMaskIPAddressControl.SetAddressBytes(IPAction.ControlSubnetMask);
                            currentGatewayIPAddressControl.SetAddressBytes(IPAction.Gateway);
                            currentPrimaryDNSIPAddressControl.SetAddressBytes(IPAction.DNS1);
                            currentSecondaryDNSIPAddressControl.SetAddressBytes(IPAction.DNS2);

                            newIPAddressControl.SetAddressBytes(IPAction.IP.GetAddressBytes());
                            newSubnetMaskIPAddressControl.SetAddressBytes(IPAction.ControlSubnetMask);
                            newGatewayIPAddressControl.SetAddressBytes(IPAction.Gateway);
                            newPrimaryDNSIPAddressControl.SetAddressBytes(IPAction.DNS1);
                            newSecondaryDNSIPAddressControl.SetAddressBytes(IPAction.DNS2);
                        }
                    }
                }
                else
                {
                    statusToolStripStatusLabel.Text = Resource.Resources.IdErrorMS1DidNotReply;
                }
                setButton.Enabled = true;
                getButton.Enabled = true;
            }
        }

		/// <summary>
		/// If this condition is false no request is made, so the current-address field keeps the
		/// value from the MS1 setter. Both buttons then stay disabled, as InitializeComponent left
		/// them.
		/// </summary>
		private void OnFormLoaded(object sender, EventArgs e)
		{
			if (MS1 != null && Network.Services.NetworkService.Online && Network.Services.NetworkService.IsSecurityVerified)
			{
				GetMS1IPConfiguration();
			}
		}
		
		#endregion
	}
}
