namespace Teltetia.Gui.Dialogs
{
	partial class MS1IPConfigurationDialog
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.setButton = new System.Windows.Forms.Button();
			this.controlGroupBox = new System.Windows.Forms.GroupBox();
			this.label9 = new System.Windows.Forms.Label();
			this.newSecondaryDNSIPAddressControl = new Teltetia.Win32Controls.IPAddressControl();
			this.label10 = new System.Windows.Forms.Label();
			this.currentSecondaryDNSIPAddressControl = new Teltetia.Win32Controls.IPAddressControl();
			this.label7 = new System.Windows.Forms.Label();
			this.newPrimaryDNSIPAddressControl = new Teltetia.Win32Controls.IPAddressControl();
			this.label8 = new System.Windows.Forms.Label();
			this.currentPrimaryDNSIPAddressControl = new Teltetia.Win32Controls.IPAddressControl();
			this.label5 = new System.Windows.Forms.Label();
			this.newGatewayIPAddressControl = new Teltetia.Win32Controls.IPAddressControl();
			this.label6 = new System.Windows.Forms.Label();
			this.currentGatewayIPAddressControl = new Teltetia.Win32Controls.IPAddressControl();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.newIPAddressControl = new Teltetia.Win32Controls.IPAddressControl();
			this.newSubnetMaskIPAddressControl = new Teltetia.Win32Controls.IPAddressControl();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.currentIPAddressControl = new Teltetia.Win32Controls.IPAddressControl();
			this.currentSubnetMaskIPAddressControl = new Teltetia.Win32Controls.IPAddressControl();
			this.getButton = new System.Windows.Forms.Button();
			this.statusStrip = new System.Windows.Forms.StatusStrip();
			this.mConnectionTypeToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.statusToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.controlGroupBox.SuspendLayout();
			this.statusStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// setButton
			// 
			this.setButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.setButton.Enabled = false;
			this.setButton.Location = new System.Drawing.Point(201, 255);
			this.setButton.Name = "setButton";
			this.setButton.Size = new System.Drawing.Size(118, 23);
			this.setButton.TabIndex = 1;
			this.setButton.Text = "IdUpdateMS1";
			this.setButton.UseVisualStyleBackColor = true;
			this.setButton.Click += new System.EventHandler(this.OnSetMS1IPAddressesButtonClicked);
			// 
			// controlGroupBox
			// 
			this.controlGroupBox.Controls.Add(this.label9);
			this.controlGroupBox.Controls.Add(this.newSecondaryDNSIPAddressControl);
			this.controlGroupBox.Controls.Add(this.label10);
			this.controlGroupBox.Controls.Add(this.currentSecondaryDNSIPAddressControl);
			this.controlGroupBox.Controls.Add(this.label7);
			this.controlGroupBox.Controls.Add(this.newPrimaryDNSIPAddressControl);
			this.controlGroupBox.Controls.Add(this.label8);
			this.controlGroupBox.Controls.Add(this.currentPrimaryDNSIPAddressControl);
			this.controlGroupBox.Controls.Add(this.label5);
			this.controlGroupBox.Controls.Add(this.newGatewayIPAddressControl);
			this.controlGroupBox.Controls.Add(this.label6);
			this.controlGroupBox.Controls.Add(this.currentGatewayIPAddressControl);
			this.controlGroupBox.Controls.Add(this.label1);
			this.controlGroupBox.Controls.Add(this.label2);
			this.controlGroupBox.Controls.Add(this.newIPAddressControl);
			this.controlGroupBox.Controls.Add(this.newSubnetMaskIPAddressControl);
			this.controlGroupBox.Controls.Add(this.label3);
			this.controlGroupBox.Controls.Add(this.label4);
			this.controlGroupBox.Controls.Add(this.currentIPAddressControl);
			this.controlGroupBox.Controls.Add(this.currentSubnetMaskIPAddressControl);
			this.controlGroupBox.Location = new System.Drawing.Point(12, 12);
			this.controlGroupBox.Name = "controlGroupBox";
			this.controlGroupBox.Size = new System.Drawing.Size(307, 230);
			this.controlGroupBox.TabIndex = 0;
			this.controlGroupBox.TabStop = false;
			this.controlGroupBox.Text = "IdControl";
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(191, 182);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(109, 13);
			this.label9.TabIndex = 43;
			this.label9.Text = "IdNewSecondaryDNS";
			// 
			// newSecondaryDNSIPAddressControl
			// 
			this.newSecondaryDNSIPAddressControl.AllowInternalTab = false;
			this.newSecondaryDNSIPAddressControl.AutoHeight = true;
			this.newSecondaryDNSIPAddressControl.BackColor = System.Drawing.SystemColors.Window;
			this.newSecondaryDNSIPAddressControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.newSecondaryDNSIPAddressControl.Cursor = System.Windows.Forms.Cursors.IBeam;
			this.newSecondaryDNSIPAddressControl.Location = new System.Drawing.Point(194, 198);
			this.newSecondaryDNSIPAddressControl.MinimumSize = new System.Drawing.Size(90, 21);
			this.newSecondaryDNSIPAddressControl.Name = "newSecondaryDNSIPAddressControl";
			this.newSecondaryDNSIPAddressControl.ReadOnly = false;
			this.newSecondaryDNSIPAddressControl.Size = new System.Drawing.Size(90, 21);
			this.newSecondaryDNSIPAddressControl.TabIndex = 4;
			this.newSecondaryDNSIPAddressControl.Text = "...";
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(6, 182);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(125, 13);
			this.label10.TabIndex = 41;
			this.label10.Text = "IdCurrentSecondaryDNS";
			// 
			// currentSecondaryDNSIPAddressControl
			// 
			this.currentSecondaryDNSIPAddressControl.AllowInternalTab = false;
			this.currentSecondaryDNSIPAddressControl.AutoHeight = true;
			this.currentSecondaryDNSIPAddressControl.BackColor = System.Drawing.SystemColors.Window;
			this.currentSecondaryDNSIPAddressControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.currentSecondaryDNSIPAddressControl.Cursor = System.Windows.Forms.Cursors.IBeam;
			this.currentSecondaryDNSIPAddressControl.Location = new System.Drawing.Point(9, 198);
			this.currentSecondaryDNSIPAddressControl.MinimumSize = new System.Drawing.Size(90, 21);
			this.currentSecondaryDNSIPAddressControl.Name = "currentSecondaryDNSIPAddressControl";
			this.currentSecondaryDNSIPAddressControl.ReadOnly = true;
			this.currentSecondaryDNSIPAddressControl.Size = new System.Drawing.Size(90, 21);
			this.currentSecondaryDNSIPAddressControl.TabIndex = 42;
			this.currentSecondaryDNSIPAddressControl.TabStop = false;
			this.currentSecondaryDNSIPAddressControl.Text = "...";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(191, 143);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(94, 13);
			this.label7.TabIndex = 39;
			this.label7.Text = "IdNewPrimaryDNS";
			// 
			// newPrimaryDNSIPAddressControl
			// 
			this.newPrimaryDNSIPAddressControl.AllowInternalTab = false;
			this.newPrimaryDNSIPAddressControl.AutoHeight = true;
			this.newPrimaryDNSIPAddressControl.BackColor = System.Drawing.SystemColors.Window;
			this.newPrimaryDNSIPAddressControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.newPrimaryDNSIPAddressControl.Cursor = System.Windows.Forms.Cursors.IBeam;
			this.newPrimaryDNSIPAddressControl.Location = new System.Drawing.Point(194, 159);
			this.newPrimaryDNSIPAddressControl.MinimumSize = new System.Drawing.Size(90, 21);
			this.newPrimaryDNSIPAddressControl.Name = "newPrimaryDNSIPAddressControl";
			this.newPrimaryDNSIPAddressControl.ReadOnly = false;
			this.newPrimaryDNSIPAddressControl.Size = new System.Drawing.Size(90, 21);
			this.newPrimaryDNSIPAddressControl.TabIndex = 3;
			this.newPrimaryDNSIPAddressControl.Text = "...";
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(6, 143);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(110, 13);
			this.label8.TabIndex = 37;
			this.label8.Text = "IdCurrentPrimaryDNS";
			// 
			// currentPrimaryDNSIPAddressControl
			// 
			this.currentPrimaryDNSIPAddressControl.AllowInternalTab = false;
			this.currentPrimaryDNSIPAddressControl.AutoHeight = true;
			this.currentPrimaryDNSIPAddressControl.BackColor = System.Drawing.SystemColors.Window;
			this.currentPrimaryDNSIPAddressControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.currentPrimaryDNSIPAddressControl.Cursor = System.Windows.Forms.Cursors.IBeam;
			this.currentPrimaryDNSIPAddressControl.Location = new System.Drawing.Point(9, 159);
			this.currentPrimaryDNSIPAddressControl.MinimumSize = new System.Drawing.Size(90, 21);
			this.currentPrimaryDNSIPAddressControl.Name = "currentPrimaryDNSIPAddressControl";
			this.currentPrimaryDNSIPAddressControl.ReadOnly = true;
			this.currentPrimaryDNSIPAddressControl.Size = new System.Drawing.Size(90, 21);
			this.currentPrimaryDNSIPAddressControl.TabIndex = 38;
			this.currentPrimaryDNSIPAddressControl.TabStop = false;
			this.currentPrimaryDNSIPAddressControl.Text = "...";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(191, 104);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(81, 13);
			this.label5.TabIndex = 35;
			this.label5.Text = "IdNewGateway";
			// 
			// newGatewayIPAddressControl
			// 
			this.newGatewayIPAddressControl.AllowInternalTab = false;
			this.newGatewayIPAddressControl.AutoHeight = true;
			this.newGatewayIPAddressControl.BackColor = System.Drawing.SystemColors.Window;
			this.newGatewayIPAddressControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.newGatewayIPAddressControl.Cursor = System.Windows.Forms.Cursors.IBeam;
			this.newGatewayIPAddressControl.Location = new System.Drawing.Point(194, 120);
			this.newGatewayIPAddressControl.MinimumSize = new System.Drawing.Size(90, 21);
			this.newGatewayIPAddressControl.Name = "newGatewayIPAddressControl";
			this.newGatewayIPAddressControl.ReadOnly = false;
			this.newGatewayIPAddressControl.Size = new System.Drawing.Size(90, 21);
			this.newGatewayIPAddressControl.TabIndex = 2;
			this.newGatewayIPAddressControl.Text = "...";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(6, 104);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(97, 13);
			this.label6.TabIndex = 33;
			this.label6.Text = "IdCurrentGateway";
			// 
			// currentGatewayIPAddressControl
			// 
			this.currentGatewayIPAddressControl.AllowInternalTab = false;
			this.currentGatewayIPAddressControl.AutoHeight = true;
			this.currentGatewayIPAddressControl.BackColor = System.Drawing.SystemColors.Window;
			this.currentGatewayIPAddressControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.currentGatewayIPAddressControl.Cursor = System.Windows.Forms.Cursors.IBeam;
			this.currentGatewayIPAddressControl.Location = new System.Drawing.Point(9, 120);
			this.currentGatewayIPAddressControl.MinimumSize = new System.Drawing.Size(90, 21);
			this.currentGatewayIPAddressControl.Name = "currentGatewayIPAddressControl";
			this.currentGatewayIPAddressControl.ReadOnly = true;
			this.currentGatewayIPAddressControl.Size = new System.Drawing.Size(90, 21);
			this.currentGatewayIPAddressControl.TabIndex = 34;
			this.currentGatewayIPAddressControl.TabStop = false;
			this.currentGatewayIPAddressControl.Text = "...";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(191, 26);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(87, 13);
			this.label1.TabIndex = 29;
			this.label1.Text = "IdNewIPAddress";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(191, 65);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(96, 13);
			this.label2.TabIndex = 30;
			this.label2.Text = "IdNewSubnetMask";
			// 
			// newIPAddressControl
			// 
			this.newIPAddressControl.AllowInternalTab = false;
			this.newIPAddressControl.AutoHeight = true;
			this.newIPAddressControl.BackColor = System.Drawing.SystemColors.Window;
			this.newIPAddressControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.newIPAddressControl.Cursor = System.Windows.Forms.Cursors.IBeam;
			this.newIPAddressControl.Location = new System.Drawing.Point(194, 42);
			this.newIPAddressControl.MinimumSize = new System.Drawing.Size(90, 21);
			this.newIPAddressControl.Name = "newIPAddressControl";
			this.newIPAddressControl.ReadOnly = false;
			this.newIPAddressControl.Size = new System.Drawing.Size(90, 21);
			this.newIPAddressControl.TabIndex = 0;
			this.newIPAddressControl.Text = "...";
			// 
			// newSubnetMaskIPAddressControl
			// 
			this.newSubnetMaskIPAddressControl.AllowInternalTab = false;
			this.newSubnetMaskIPAddressControl.AutoHeight = true;
			this.newSubnetMaskIPAddressControl.BackColor = System.Drawing.SystemColors.Window;
			this.newSubnetMaskIPAddressControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.newSubnetMaskIPAddressControl.Cursor = System.Windows.Forms.Cursors.IBeam;
			this.newSubnetMaskIPAddressControl.Location = new System.Drawing.Point(194, 81);
			this.newSubnetMaskIPAddressControl.MinimumSize = new System.Drawing.Size(90, 21);
			this.newSubnetMaskIPAddressControl.Name = "newSubnetMaskIPAddressControl";
			this.newSubnetMaskIPAddressControl.ReadOnly = false;
			this.newSubnetMaskIPAddressControl.Size = new System.Drawing.Size(90, 21);
			this.newSubnetMaskIPAddressControl.TabIndex = 1;
			this.newSubnetMaskIPAddressControl.Text = "...";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(6, 26);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(103, 13);
			this.label3.TabIndex = 25;
			this.label3.Text = "IdCurrentIPAddress";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(6, 65);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(112, 13);
			this.label4.TabIndex = 26;
			this.label4.Text = "IdCurrentSubnetMask";
			// 
			// currentIPAddressControl
			// 
			this.currentIPAddressControl.AllowInternalTab = false;
			this.currentIPAddressControl.AutoHeight = true;
			this.currentIPAddressControl.BackColor = System.Drawing.SystemColors.Window;
			this.currentIPAddressControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.currentIPAddressControl.Cursor = System.Windows.Forms.Cursors.IBeam;
			this.currentIPAddressControl.Location = new System.Drawing.Point(9, 42);
			this.currentIPAddressControl.MinimumSize = new System.Drawing.Size(90, 21);
			this.currentIPAddressControl.Name = "currentIPAddressControl";
			this.currentIPAddressControl.ReadOnly = true;
			this.currentIPAddressControl.Size = new System.Drawing.Size(90, 21);
			this.currentIPAddressControl.TabIndex = 27;
			this.currentIPAddressControl.TabStop = false;
			this.currentIPAddressControl.Text = "...";
			// 
			// currentSubnetMaskIPAddressControl
			// 
			this.currentSubnetMaskIPAddressControl.AllowInternalTab = false;
			this.currentSubnetMaskIPAddressControl.AutoHeight = true;
			this.currentSubnetMaskIPAddressControl.BackColor = System.Drawing.SystemColors.Window;
			this.currentSubnetMaskIPAddressControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.currentSubnetMaskIPAddressControl.Cursor = System.Windows.Forms.Cursors.IBeam;
			this.currentSubnetMaskIPAddressControl.Location = new System.Drawing.Point(9, 81);
			this.currentSubnetMaskIPAddressControl.MinimumSize = new System.Drawing.Size(90, 21);
			this.currentSubnetMaskIPAddressControl.Name = "currentSubnetMaskIPAddressControl";
			this.currentSubnetMaskIPAddressControl.ReadOnly = true;
			this.currentSubnetMaskIPAddressControl.Size = new System.Drawing.Size(90, 21);
			this.currentSubnetMaskIPAddressControl.TabIndex = 28;
			this.currentSubnetMaskIPAddressControl.TabStop = false;
			this.currentSubnetMaskIPAddressControl.Text = "...";
			// 
			// getButton
			// 
			this.getButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.getButton.Enabled = false;
			this.getButton.Location = new System.Drawing.Point(12, 255);
			this.getButton.Name = "getButton";
			this.getButton.Size = new System.Drawing.Size(131, 23);
			this.getButton.TabIndex = 2;
			this.getButton.Text = "IdRequestFromMS1";
			this.getButton.UseVisualStyleBackColor = true;
			this.getButton.Click += new System.EventHandler(this.OnGetMS1IPAddressesButtonClicked);
			// 
			// statusStrip
			// 
			this.statusStrip.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.mConnectionTypeToolStripStatusLabel,
			this.toolStripStatusLabel1,
			this.statusToolStripStatusLabel});
			this.statusStrip.Location = new System.Drawing.Point(0, 290);
			this.statusStrip.Name = "statusStrip";
			this.statusStrip.Size = new System.Drawing.Size(331, 22);
			this.statusStrip.SizingGrip = false;
			this.statusStrip.TabIndex = 35;
			this.statusStrip.Text = "statusStrip1";
			// 
			// mConnectionTypeToolStripStatusLabel
			// 
			this.mConnectionTypeToolStripStatusLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.mConnectionTypeToolStripStatusLabel.Margin = new System.Windows.Forms.Padding(3, 3, 0, 2);
			this.mConnectionTypeToolStripStatusLabel.Name = "mConnectionTypeToolStripStatusLabel";
			this.mConnectionTypeToolStripStatusLabel.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
			this.mConnectionTypeToolStripStatusLabel.Size = new System.Drawing.Size(53, 17);
			this.mConnectionTypeToolStripStatusLabel.Text = "CobraNet";
			// 
			// toolStripStatusLabel1
			// 
			this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
			this.toolStripStatusLabel1.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
			this.toolStripStatusLabel1.Size = new System.Drawing.Size(118, 17);
			this.toolStripStatusLabel1.Spring = true;
			// 
			// statusToolStripStatusLabel
			// 
			this.statusToolStripStatusLabel.Name = "statusToolStripStatusLabel";
			this.statusToolStripStatusLabel.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
			this.statusToolStripStatusLabel.Size = new System.Drawing.Size(142, 17);
			this.statusToolStripStatusLabel.Text = "Requesting IP Configuration";
			this.statusToolStripStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// MS1IPConfigurationDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(331, 312);
			this.Controls.Add(this.statusStrip);
			this.Controls.Add(this.getButton);
			this.Controls.Add(this.setButton);
			this.Controls.Add(this.controlGroupBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.helpProvider.SetHelpKeyword(this, "Place Holder");
			this.helpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.KeywordIndex);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MS1IPConfigurationDialog";
			this.helpProvider.SetShowHelp(this, true);
			this.Text = "IP Configuration for MS1 - 01 in World 1";
			this.Load += new System.EventHandler(this.OnFormLoaded);
			this.controlGroupBox.ResumeLayout(false);
			this.controlGroupBox.PerformLayout();
			this.statusStrip.ResumeLayout(false);
			this.statusStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Button setButton;
		private System.Windows.Forms.GroupBox controlGroupBox;
		private System.Windows.Forms.Button getButton;
		private System.Windows.Forms.StatusStrip statusStrip;
		private System.Windows.Forms.ToolStripStatusLabel statusToolStripStatusLabel;
		private System.Windows.Forms.Label label9;
		private Teltetia.Win32Controls.IPAddressControl newSecondaryDNSIPAddressControl;
		private System.Windows.Forms.Label label10;
		private Teltetia.Win32Controls.IPAddressControl currentSecondaryDNSIPAddressControl;
		private System.Windows.Forms.Label label7;
		private Teltetia.Win32Controls.IPAddressControl newPrimaryDNSIPAddressControl;
		private System.Windows.Forms.Label label8;
		private Teltetia.Win32Controls.IPAddressControl currentPrimaryDNSIPAddressControl;
		private System.Windows.Forms.Label label5;
		private Teltetia.Win32Controls.IPAddressControl newGatewayIPAddressControl;
		private System.Windows.Forms.Label label6;
		private Teltetia.Win32Controls.IPAddressControl currentGatewayIPAddressControl;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private Teltetia.Win32Controls.IPAddressControl newIPAddressControl;
		private Teltetia.Win32Controls.IPAddressControl newSubnetMaskIPAddressControl;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private Teltetia.Win32Controls.IPAddressControl currentIPAddressControl;
		private Teltetia.Win32Controls.IPAddressControl currentSubnetMaskIPAddressControl;
		private System.Windows.Forms.ToolStripStatusLabel mConnectionTypeToolStripStatusLabel;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
	}
}
