/*
 * Lets the user pick a network adapter from a drop-down and shows its IP address, MAC address and
 * description. LayoutControl fills the list. After AttachStaticEventHandlers, every address or
 * availability change that NetworkChange reports reloads the list and keeps the chosen adapter by
 * MAC address. Those handlers hang on static events, so ReleaseStaticEventHandlers must be called
 * before the control is discarded, or the events keep it alive and keep reloading it.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.ComponentModel;
using Teltetia.Network;
using System.Drawing;

#endregion

namespace Teltetia.Gui.Controls
{
	public class NetworkAdapterControl : UserControl
	{
		#region Fields

		private IContainer components;
		private GroupBox networkSettingsGroupBox;
		private TextBox cardDescriptionTextBox;
		private Label cardNameLabel;
		private TextBox macAddressTextBox;
		private Label macAddressLabel;
		private TextBox ipAddressTextBox;
		private Label ipAddressLabel;
		private ComboBox networkCardComboBox;
		private Label networkAdapterLabel;
		/// <summary>
		/// Serialises LoadCombo so one reload finishes before the next one clears the list.
		/// </summary>
		private object loadComboLock = new object();

		#endregion

		#region Constructors

		public NetworkAdapterControl() 
		{
			InitializeComponent();
		}

		#endregion

		#region Methods

		public void LayoutControl()
		{
			// Fills the list once; the list is only refreshed afterwards if
			// AttachStaticEventHandlers has been called.
			LoadCombo();	 
		}

		public void AttachStaticEventHandlers()
		{
			// NetworkChange raises these events on threads other than the UI thread, which is why
			// LoadCombo moves itself onto the UI thread with BeginInvoke.
			NetworkChange.NetworkAddressChanged += OnNetworkAddressChanged;
			NetworkChange.NetworkAvailabilityChanged += OnNetworkAvailabilityChanged;
		}

		public void ReleaseStaticEventHandlers()
		{
			NetworkChange.NetworkAddressChanged -= OnNetworkAddressChanged;
			NetworkChange.NetworkAvailabilityChanged -= OnNetworkAvailabilityChanged;
		}

		#endregion

		#region Properties

		public NetworkInterfaceInfo SelectedCard
		{
			get 
			{
				// Null when the list is empty or nothing is selected.
				return networkCardComboBox.SelectedItem as NetworkInterfaceInfo;
			}
		}

		public bool SelectCard( string macAddress )
		{
			bool found = false;

			for( int i = 0; i < networkCardComboBox.Items.Count; i++ )
			{
				NetworkInterfaceInfo interfaceInfo = networkCardComboBox.Items[i] as NetworkInterfaceInfo;

				// The MAC match ignores case. When nothing matches, the current selection is left
				// as it is and false is returned.
				if( interfaceInfo != null && interfaceInfo.MACAddress.Equals( macAddress, StringComparison.OrdinalIgnoreCase ) )
				{
					networkCardComboBox.SelectedItem = networkCardComboBox.Items[i];
					found = true;
					break;
				}
			}

			return found;
		}

		#endregion

		#region Events

		public event EventHandler SelectedCardChanged;

		#endregion

		#region Event Handlers

		private void OnSelectedIndexChanged( object sender, EventArgs e )
		{
			if( networkCardComboBox.SelectedIndex > -1 )
			{
				// Indexes DeviceList by combo position, which relies on LoadCombo adding
				// DeviceList entries in the same order.
				ShowNicDetails( NetworkInterfaces.DeviceList[networkCardComboBox.SelectedIndex] );

				// The sender passed on is the combo box, not this control.
				if( SelectedCardChanged != null )
					SelectedCardChanged( sender, e );
			}
		}

		private void OnNetworkAvailabilityChanged( object sender, NetworkAvailabilityEventArgs e )
		{
			LoadCombo();
		}

		private void OnNetworkAddressChanged( object sender, EventArgs e )
		{
			LoadCombo();
		}

		#endregion

		#region Private Methods

		private void LoadCombo()
		{
			// The call is queued to the UI thread and returns at once, so the reload happens
			// later.
			if( InvokeRequired )
			{
				BeginInvoke( new MethodInvoker( LoadCombo ) );
				return;
			}

			lock( loadComboLock )
			{
				NetworkInterfaces.RefreshList();

				List<NetworkInterfaceInfo> newCards = NetworkInterfaces.DeviceList;

				// keep track of the currently selected network adapter
				string selectedMacAddress = null;

				if( networkCardComboBox.SelectedItem != null )
				{
					NetworkInterfaceInfo interfaceInfo = networkCardComboBox.SelectedItem as NetworkInterfaceInfo;

					if( interfaceInfo != null )
						selectedMacAddress = interfaceInfo.MACAddress;
				}

				// Clearing removes the selection, so setting SelectedIndex below counts as a
				// change and runs OnSelectedIndexChanged, which fills the details and raises
				// SelectedCardChanged.
				networkCardComboBox.Items.Clear();

				int selectedIndex = -1;

				if( newCards != null && newCards.Count > 0 )
				{
					// Unlike SelectCard, the MAC match in this loop is case-sensitive.
					for( int i = 0; i < newCards.Count; i++ )
					{
						networkCardComboBox.Items.Add( newCards[i] );

						// Keep track of the previously selected network adapter so that we can reselect it again. This is important
						// because we want this combo to only change the adapter when THE USER explicitly chooses a new one

						if( selectedMacAddress != null && newCards[i].MACAddress == selectedMacAddress )
							selectedIndex = i;
					}
				}

				if( networkCardComboBox.Items.Count > 0 )
				{
					// Falls back to the first adapter when the previous one is gone. A previous
					// MAC found at position 2 gives index 2; one not found leaves -1 and gives 0.
					networkCardComboBox.SelectedIndex = selectedIndex > 0 ? selectedIndex : 0;
				}
				else
				{
					// With no adapters, no selection change fires, so the boxes are cleared here
					// directly.
					ShowNicDetails( null );
				}
			}
		}

		private void ShowNicDetails( NetworkInterfaceInfo networkInterfaceInfo )
		{
			if( networkInterfaceInfo == null )
			{
				ipAddressTextBox.Text		= string.Empty;
				macAddressTextBox.Text		= string.Empty;
				cardDescriptionTextBox.Text = string.Empty;
			}
			else
			{
				ipAddressTextBox.Text		= networkInterfaceInfo.IPAddress;
				macAddressTextBox.Text		= networkInterfaceInfo.MACAddress;
				cardDescriptionTextBox.Text = networkInterfaceInfo.Description;
			}
		}

		#endregion

		#region Designer Code

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components holds any designer-created components; the child controls are disposed by
			// the base class.
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.networkSettingsGroupBox = new System.Windows.Forms.GroupBox();
			this.cardDescriptionTextBox = new System.Windows.Forms.TextBox();
			this.cardNameLabel = new System.Windows.Forms.Label();
			this.macAddressTextBox = new System.Windows.Forms.TextBox();
			this.macAddressLabel = new System.Windows.Forms.Label();
			this.ipAddressTextBox = new System.Windows.Forms.TextBox();
			this.ipAddressLabel = new System.Windows.Forms.Label();
			this.networkCardComboBox = new System.Windows.Forms.ComboBox();
			this.networkAdapterLabel = new System.Windows.Forms.Label();
			this.networkSettingsGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// networkSettingsGroupBox
			// 
			this.networkSettingsGroupBox.Controls.Add(this.cardDescriptionTextBox);
			this.networkSettingsGroupBox.Controls.Add(this.cardNameLabel);
			this.networkSettingsGroupBox.Controls.Add(this.macAddressTextBox);
			this.networkSettingsGroupBox.Controls.Add(this.macAddressLabel);
			this.networkSettingsGroupBox.Controls.Add(this.ipAddressTextBox);
			this.networkSettingsGroupBox.Controls.Add(this.ipAddressLabel);
			this.networkSettingsGroupBox.Controls.Add(this.networkCardComboBox);
			this.networkSettingsGroupBox.Controls.Add(this.networkAdapterLabel);
			this.networkSettingsGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.networkSettingsGroupBox.Location = new System.Drawing.Point(0, 0);
			this.networkSettingsGroupBox.Name = "networkSettingsGroupBox";
			this.networkSettingsGroupBox.Size = new System.Drawing.Size(529, 149);
			this.networkSettingsGroupBox.TabIndex = 3;
			this.networkSettingsGroupBox.TabStop = false;
			this.networkSettingsGroupBox.Text = "Network Settings";
			// 
			// cardDescriptionTextBox
			// 
			this.cardDescriptionTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cardDescriptionTextBox.Location = new System.Drawing.Point(101, 99);
			this.cardDescriptionTextBox.Multiline = true;
			this.cardDescriptionTextBox.Name = "cardDescriptionTextBox";
			this.cardDescriptionTextBox.ReadOnly = true;
			this.cardDescriptionTextBox.Size = new System.Drawing.Size(418, 40);
			this.cardDescriptionTextBox.TabIndex = 7;
			// 
			// cardNameLabel
			// 
			this.cardNameLabel.AutoSize = true;
			this.cardNameLabel.Location = new System.Drawing.Point(8, 103);
			this.cardNameLabel.Name = "cardNameLabel";
			this.cardNameLabel.Size = new System.Drawing.Size(69, 13);
			this.cardNameLabel.TabIndex = 6;
			this.cardNameLabel.Text = "IdDescription";
			// 
			// macAddressTextBox
			// 
			this.macAddressTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.macAddressTextBox.Location = new System.Drawing.Point(101, 73);
			this.macAddressTextBox.Name = "macAddressTextBox";
			this.macAddressTextBox.ReadOnly = true;
			this.macAddressTextBox.Size = new System.Drawing.Size(418, 20);
			this.macAddressTextBox.TabIndex = 5;
			// 
			// macAddressLabel
			// 
			this.macAddressLabel.AutoSize = true;
			this.macAddressLabel.Location = new System.Drawing.Point(8, 77);
			this.macAddressLabel.Name = "macAddressLabel";
			this.macAddressLabel.Size = new System.Drawing.Size(77, 13);
			this.macAddressLabel.TabIndex = 4;
			this.macAddressLabel.Text = "IdMACAddress";
			// 
			// ipAddressTextBox
			// 
			this.ipAddressTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ipAddressTextBox.Location = new System.Drawing.Point(101, 47);
			this.ipAddressTextBox.Name = "ipAddressTextBox";
			this.ipAddressTextBox.ReadOnly = true;
			this.ipAddressTextBox.Size = new System.Drawing.Size(418, 20);
			this.ipAddressTextBox.TabIndex = 3;
			// 
			// ipAddressLabel
			// 
			this.ipAddressLabel.AutoSize = true;
			this.ipAddressLabel.Location = new System.Drawing.Point(8, 51);
			this.ipAddressLabel.Name = "ipAddressLabel";
			this.ipAddressLabel.Size = new System.Drawing.Size(64, 13);
			this.ipAddressLabel.TabIndex = 2;
			this.ipAddressLabel.Text = "IdIPAddress";
			// 
			// networkCardComboBox
			// 
			this.networkCardComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.networkCardComboBox.DisplayMember = "Name";
			this.networkCardComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.networkCardComboBox.FormattingEnabled = true;
			this.networkCardComboBox.Location = new System.Drawing.Point(101, 20);
			this.networkCardComboBox.Name = "networkCardComboBox";
			this.networkCardComboBox.Size = new System.Drawing.Size(418, 21);
			this.networkCardComboBox.TabIndex = 1;
			this.networkCardComboBox.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChanged);
			// 
			// networkAdapterLabel
			// 
			this.networkAdapterLabel.AutoSize = true;
			this.networkAdapterLabel.Location = new System.Drawing.Point(8, 24);
			this.networkAdapterLabel.Name = "networkAdapterLabel";
			this.networkAdapterLabel.Size = new System.Drawing.Size(93, 13);
			this.networkAdapterLabel.TabIndex = 0;
			this.networkAdapterLabel.Text = "IdNetworkAdapter";
			// 
			// NetworkAdapterControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.networkSettingsGroupBox);
			this.Name = "NetworkAdapterControl";
			this.Size = new System.Drawing.Size(529, 149);
			this.networkSettingsGroupBox.ResumeLayout(false);
			this.networkSettingsGroupBox.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

	}
}
