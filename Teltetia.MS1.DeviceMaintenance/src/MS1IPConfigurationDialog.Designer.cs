using System;
using System.Drawing;
using System.Windows.Forms;

namespace Teltetia.MS1.DeviceMaintenance
{
    partial class MS1IPConfigurationDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.setButton = new System.Windows.Forms.Button();
            this.controlGroupBox = new System.Windows.Forms.GroupBox();
            this.newSecondaryDNSLabel = new System.Windows.Forms.Label();
            this.newSecondaryDNSIPAddressControl = new Teltetia.Win32Controls.IPAddressControl();
            this.currentSecondaryDNSLabel = new System.Windows.Forms.Label();
            this.currentSecondaryDNSIPAddressControl = new Teltetia.Win32Controls.IPAddressControl();
            this.newPrimaryDNSLabel = new System.Windows.Forms.Label();
            this.newPrimaryDNSIPAddressControl = new Teltetia.Win32Controls.IPAddressControl();
            this.currentPrimaryDNSLabel = new System.Windows.Forms.Label();
            this.currentPrimaryDNSIPAddressControl = new Teltetia.Win32Controls.IPAddressControl();
            this.newGatewayLabel = new System.Windows.Forms.Label();
            this.newGatewayIPAddressControl = new Teltetia.Win32Controls.IPAddressControl();
            this.currentGatewayLabel = new System.Windows.Forms.Label();
            this.currentGatewayIPAddressControl = new Teltetia.Win32Controls.IPAddressControl();
            this.newIPLabel = new System.Windows.Forms.Label();
            this.newSubnetLabel = new System.Windows.Forms.Label();
            this.newIPAddressControl = new Teltetia.Win32Controls.IPAddressControl();
            this.newSubnetMaskIPAddressControl = new Teltetia.Win32Controls.IPAddressControl();
            this.currentIPLabel = new System.Windows.Forms.Label();
            this.currentSubnetLabel = new System.Windows.Forms.Label();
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
            this.setButton.Location = new System.Drawing.Point(184, 255);
            this.setButton.Name = "setButton";
            this.setButton.Size = new System.Drawing.Size(118, 23);
            this.setButton.TabIndex = 1;
            this.setButton.Text = "IdUpdateMS1";
            this.setButton.UseVisualStyleBackColor = true;
            this.setButton.Click += new System.EventHandler(this.OnSetMS1IPAddressesButtonClicked);
            // 
            // controlGroupBox
            // 
            this.controlGroupBox.Controls.Add(this.newSecondaryDNSLabel);
            this.controlGroupBox.Controls.Add(this.newSecondaryDNSIPAddressControl);
            this.controlGroupBox.Controls.Add(this.currentSecondaryDNSLabel);
            this.controlGroupBox.Controls.Add(this.currentSecondaryDNSIPAddressControl);
            this.controlGroupBox.Controls.Add(this.newPrimaryDNSLabel);
            this.controlGroupBox.Controls.Add(this.newPrimaryDNSIPAddressControl);
            this.controlGroupBox.Controls.Add(this.currentPrimaryDNSLabel);
            this.controlGroupBox.Controls.Add(this.currentPrimaryDNSIPAddressControl);
            this.controlGroupBox.Controls.Add(this.newGatewayLabel);
            this.controlGroupBox.Controls.Add(this.newGatewayIPAddressControl);
            this.controlGroupBox.Controls.Add(this.currentGatewayLabel);
            this.controlGroupBox.Controls.Add(this.currentGatewayIPAddressControl);
            this.controlGroupBox.Controls.Add(this.newIPLabel);
            this.controlGroupBox.Controls.Add(this.newSubnetLabel);
            this.controlGroupBox.Controls.Add(this.newIPAddressControl);
            this.controlGroupBox.Controls.Add(this.newSubnetMaskIPAddressControl);
            this.controlGroupBox.Controls.Add(this.currentIPLabel);
            this.controlGroupBox.Controls.Add(this.currentSubnetLabel);
            this.controlGroupBox.Controls.Add(this.currentIPAddressControl);
            this.controlGroupBox.Controls.Add(this.currentSubnetMaskIPAddressControl);
            this.controlGroupBox.Location = new System.Drawing.Point(12, 12);
            this.controlGroupBox.Name = "controlGroupBox";
            this.controlGroupBox.Size = new System.Drawing.Size(290, 230);
            this.controlGroupBox.TabIndex = 0;
            this.controlGroupBox.TabStop = false;
            this.controlGroupBox.Text = "IdControl";
            // 
            // newSecondaryDNSLabel
            // 
            this.newSecondaryDNSLabel.AutoSize = true;
            this.newSecondaryDNSLabel.Location = new System.Drawing.Point(169, 182);
            this.newSecondaryDNSLabel.Name = "newSecondaryDNSLabel";
            this.newSecondaryDNSLabel.Size = new System.Drawing.Size(112, 13);
            this.newSecondaryDNSLabel.TabIndex = 43;
            this.newSecondaryDNSLabel.Text = "IdNewSecondaryDNS";
            // 
            // newSecondaryDNSIPAddressControl
            // 
            this.newSecondaryDNSIPAddressControl.AllowInternalTab = false;
            this.newSecondaryDNSIPAddressControl.AutoHeight = true;
            this.newSecondaryDNSIPAddressControl.BackColor = System.Drawing.SystemColors.Window;
            this.newSecondaryDNSIPAddressControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.newSecondaryDNSIPAddressControl.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.newSecondaryDNSIPAddressControl.Location = new System.Drawing.Point(172, 198);
            this.newSecondaryDNSIPAddressControl.MinimumSize = new System.Drawing.Size(87, 20);
            this.newSecondaryDNSIPAddressControl.Name = "newSecondaryDNSIPAddressControl";
            this.newSecondaryDNSIPAddressControl.ReadOnly = false;
            this.newSecondaryDNSIPAddressControl.Size = new System.Drawing.Size(90, 20);
            this.newSecondaryDNSIPAddressControl.TabIndex = 4;
            this.newSecondaryDNSIPAddressControl.Text = "...";
            // 
            // currentSecondaryDNSLabel
            // 
            this.currentSecondaryDNSLabel.AutoSize = true;
            this.currentSecondaryDNSLabel.Location = new System.Drawing.Point(6, 182);
            this.currentSecondaryDNSLabel.Name = "currentSecondaryDNSLabel";
            this.currentSecondaryDNSLabel.Size = new System.Drawing.Size(124, 13);
            this.currentSecondaryDNSLabel.TabIndex = 41;
            this.currentSecondaryDNSLabel.Text = "IdCurrentSecondaryDNS";
            // 
            // currentSecondaryDNSIPAddressControl
            // 
            this.currentSecondaryDNSIPAddressControl.AllowInternalTab = false;
            this.currentSecondaryDNSIPAddressControl.AutoHeight = true;
            this.currentSecondaryDNSIPAddressControl.BackColor = System.Drawing.SystemColors.Window;
            this.currentSecondaryDNSIPAddressControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.currentSecondaryDNSIPAddressControl.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.currentSecondaryDNSIPAddressControl.Location = new System.Drawing.Point(9, 198);
            this.currentSecondaryDNSIPAddressControl.MinimumSize = new System.Drawing.Size(87, 20);
            this.currentSecondaryDNSIPAddressControl.Name = "currentSecondaryDNSIPAddressControl";
            this.currentSecondaryDNSIPAddressControl.ReadOnly = true;
            this.currentSecondaryDNSIPAddressControl.Size = new System.Drawing.Size(90, 20);
            this.currentSecondaryDNSIPAddressControl.TabIndex = 42;
            this.currentSecondaryDNSIPAddressControl.TabStop = false;
            this.currentSecondaryDNSIPAddressControl.Text = "...";
            // 
            // newPrimaryDNSLabel
            // 
            this.newPrimaryDNSLabel.AutoSize = true;
            this.newPrimaryDNSLabel.Location = new System.Drawing.Point(169, 143);
            this.newPrimaryDNSLabel.Name = "newPrimaryDNSLabel";
            this.newPrimaryDNSLabel.Size = new System.Drawing.Size(95, 13);
            this.newPrimaryDNSLabel.TabIndex = 39;
            this.newPrimaryDNSLabel.Text = "IdNewPrimaryDNS";
            // 
            // newPrimaryDNSIPAddressControl
            // 
            this.newPrimaryDNSIPAddressControl.AllowInternalTab = false;
            this.newPrimaryDNSIPAddressControl.AutoHeight = true;
            this.newPrimaryDNSIPAddressControl.BackColor = System.Drawing.SystemColors.Window;
            this.newPrimaryDNSIPAddressControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.newPrimaryDNSIPAddressControl.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.newPrimaryDNSIPAddressControl.Location = new System.Drawing.Point(172, 159);
            this.newPrimaryDNSIPAddressControl.MinimumSize = new System.Drawing.Size(87, 20);
            this.newPrimaryDNSIPAddressControl.Name = "newPrimaryDNSIPAddressControl";
            this.newPrimaryDNSIPAddressControl.ReadOnly = false;
            this.newPrimaryDNSIPAddressControl.Size = new System.Drawing.Size(90, 20);
            this.newPrimaryDNSIPAddressControl.TabIndex = 3;
            this.newPrimaryDNSIPAddressControl.Text = "...";
            // 
            // currentPrimaryDNSLabel
            // 
            this.currentPrimaryDNSLabel.AutoSize = true;
            this.currentPrimaryDNSLabel.Location = new System.Drawing.Point(6, 143);
            this.currentPrimaryDNSLabel.Name = "currentPrimaryDNSLabel";
            this.currentPrimaryDNSLabel.Size = new System.Drawing.Size(107, 13);
            this.currentPrimaryDNSLabel.TabIndex = 37;
            this.currentPrimaryDNSLabel.Text = "IdCurrentPrimaryDNS";
            // 
            // currentPrimaryDNSIPAddressControl
            // 
            this.currentPrimaryDNSIPAddressControl.AllowInternalTab = false;
            this.currentPrimaryDNSIPAddressControl.AutoHeight = true;
            this.currentPrimaryDNSIPAddressControl.BackColor = System.Drawing.SystemColors.Window;
            this.currentPrimaryDNSIPAddressControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.currentPrimaryDNSIPAddressControl.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.currentPrimaryDNSIPAddressControl.Location = new System.Drawing.Point(9, 159);
            this.currentPrimaryDNSIPAddressControl.MinimumSize = new System.Drawing.Size(87, 20);
            this.currentPrimaryDNSIPAddressControl.Name = "currentPrimaryDNSIPAddressControl";
            this.currentPrimaryDNSIPAddressControl.ReadOnly = true;
            this.currentPrimaryDNSIPAddressControl.Size = new System.Drawing.Size(90, 20);
            this.currentPrimaryDNSIPAddressControl.TabIndex = 38;
            this.currentPrimaryDNSIPAddressControl.TabStop = false;
            this.currentPrimaryDNSIPAddressControl.Text = "...";
            // 
            // newGatewayLabel
            // 
            this.newGatewayLabel.AutoSize = true;
            this.newGatewayLabel.Location = new System.Drawing.Point(169, 104);
            this.newGatewayLabel.Name = "newGatewayLabel";
            this.newGatewayLabel.Size = new System.Drawing.Size(80, 13);
            this.newGatewayLabel.TabIndex = 35;
            this.newGatewayLabel.Text = "IdNewGateway";
            // 
            // newGatewayIPAddressControl
            // 
            this.newGatewayIPAddressControl.AllowInternalTab = false;
            this.newGatewayIPAddressControl.AutoHeight = true;
            this.newGatewayIPAddressControl.BackColor = System.Drawing.SystemColors.Window;
            this.newGatewayIPAddressControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.newGatewayIPAddressControl.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.newGatewayIPAddressControl.Location = new System.Drawing.Point(172, 120);
            this.newGatewayIPAddressControl.MinimumSize = new System.Drawing.Size(87, 20);
            this.newGatewayIPAddressControl.Name = "newGatewayIPAddressControl";
            this.newGatewayIPAddressControl.ReadOnly = false;
            this.newGatewayIPAddressControl.Size = new System.Drawing.Size(90, 20);
            this.newGatewayIPAddressControl.TabIndex = 2;
            this.newGatewayIPAddressControl.Text = "...";
            // 
            // currentGatewayLabel
            // 
            this.currentGatewayLabel.AutoSize = true;
            this.currentGatewayLabel.Location = new System.Drawing.Point(6, 104);
            this.currentGatewayLabel.Name = "currentGatewayLabel";
            this.currentGatewayLabel.Size = new System.Drawing.Size(92, 13);
            this.currentGatewayLabel.TabIndex = 33;
            this.currentGatewayLabel.Text = "IdCurrentGateway";
            // 
            // currentGatewayIPAddressControl
            // 
            this.currentGatewayIPAddressControl.AllowInternalTab = false;
            this.currentGatewayIPAddressControl.AutoHeight = true;
            this.currentGatewayIPAddressControl.BackColor = System.Drawing.SystemColors.Window;
            this.currentGatewayIPAddressControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.currentGatewayIPAddressControl.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.currentGatewayIPAddressControl.Location = new System.Drawing.Point(9, 120);
            this.currentGatewayIPAddressControl.MinimumSize = new System.Drawing.Size(87, 20);
            this.currentGatewayIPAddressControl.Name = "currentGatewayIPAddressControl";
            this.currentGatewayIPAddressControl.ReadOnly = true;
            this.currentGatewayIPAddressControl.Size = new System.Drawing.Size(90, 20);
            this.currentGatewayIPAddressControl.TabIndex = 34;
            this.currentGatewayIPAddressControl.TabStop = false;
            this.currentGatewayIPAddressControl.Text = "...";
            // 
            // newIPLabel
            // 
            this.newIPLabel.AutoSize = true;
            this.newIPLabel.Location = new System.Drawing.Point(169, 26);
            this.newIPLabel.Name = "newIPLabel";
            this.newIPLabel.Size = new System.Drawing.Size(86, 13);
            this.newIPLabel.TabIndex = 29;
            this.newIPLabel.Text = "IdNewIPAddress";
            // 
            // newSubnetLabel
            // 
            this.newSubnetLabel.AutoSize = true;
            this.newSubnetLabel.Location = new System.Drawing.Point(169, 65);
            this.newSubnetLabel.Name = "newSubnetLabel";
            this.newSubnetLabel.Size = new System.Drawing.Size(98, 13);
            this.newSubnetLabel.TabIndex = 30;
            this.newSubnetLabel.Text = "IdNewSubnetMask";
            // 
            // newIPAddressControl
            // 
            this.newIPAddressControl.AllowInternalTab = false;
            this.newIPAddressControl.AutoHeight = true;
            this.newIPAddressControl.BackColor = System.Drawing.SystemColors.Window;
            this.newIPAddressControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.newIPAddressControl.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.newIPAddressControl.Location = new System.Drawing.Point(172, 42);
            this.newIPAddressControl.MinimumSize = new System.Drawing.Size(87, 20);
            this.newIPAddressControl.Name = "newIPAddressControl";
            this.newIPAddressControl.ReadOnly = false;
            this.newIPAddressControl.Size = new System.Drawing.Size(90, 20);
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
            this.newSubnetMaskIPAddressControl.Location = new System.Drawing.Point(172, 81);
            this.newSubnetMaskIPAddressControl.MinimumSize = new System.Drawing.Size(87, 20);
            this.newSubnetMaskIPAddressControl.Name = "newSubnetMaskIPAddressControl";
            this.newSubnetMaskIPAddressControl.ReadOnly = false;
            this.newSubnetMaskIPAddressControl.Size = new System.Drawing.Size(90, 20);
            this.newSubnetMaskIPAddressControl.TabIndex = 1;
            this.newSubnetMaskIPAddressControl.Text = "...";
            // 
            // currentIPLabel
            // 
            this.currentIPLabel.AutoSize = true;
            this.currentIPLabel.Location = new System.Drawing.Point(6, 26);
            this.currentIPLabel.Name = "currentIPLabel";
            this.currentIPLabel.Size = new System.Drawing.Size(98, 13);
            this.currentIPLabel.TabIndex = 25;
            this.currentIPLabel.Text = "IdCurrentIPAddress";
            // 
            // currentSubnetLabel
            // 
            this.currentSubnetLabel.AutoSize = true;
            this.currentSubnetLabel.Location = new System.Drawing.Point(6, 65);
            this.currentSubnetLabel.Name = "currentSubnetLabel";
            this.currentSubnetLabel.Size = new System.Drawing.Size(110, 13);
            this.currentSubnetLabel.TabIndex = 26;
            this.currentSubnetLabel.Text = "IdCurrentSubnetMask";
            // 
            // currentIPAddressControl
            // 
            this.currentIPAddressControl.AllowInternalTab = false;
            this.currentIPAddressControl.AutoHeight = true;
            this.currentIPAddressControl.BackColor = System.Drawing.SystemColors.Window;
            this.currentIPAddressControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.currentIPAddressControl.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.currentIPAddressControl.Location = new System.Drawing.Point(9, 42);
            this.currentIPAddressControl.MinimumSize = new System.Drawing.Size(87, 20);
            this.currentIPAddressControl.Name = "currentIPAddressControl";
            this.currentIPAddressControl.ReadOnly = true;
            this.currentIPAddressControl.Size = new System.Drawing.Size(90, 20);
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
            this.currentSubnetMaskIPAddressControl.MinimumSize = new System.Drawing.Size(87, 20);
            this.currentSubnetMaskIPAddressControl.Name = "currentSubnetMaskIPAddressControl";
            this.currentSubnetMaskIPAddressControl.ReadOnly = true;
            this.currentSubnetMaskIPAddressControl.Size = new System.Drawing.Size(90, 20);
            this.currentSubnetMaskIPAddressControl.TabIndex = 28;
            this.currentSubnetMaskIPAddressControl.TabStop = false;
            this.currentSubnetMaskIPAddressControl.Text = "...";
            // 
            // getButton
            // 
            this.getButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.getButton.Location = new System.Drawing.Point(12, 255);
            this.getButton.Name = "getButton";
            this.getButton.Size = new System.Drawing.Size(118, 23);
            this.getButton.TabIndex = 2;
            this.getButton.Text = "IdRequestFromMS1";
            this.getButton.UseVisualStyleBackColor = true;
            this.getButton.Click += new System.EventHandler(this.OnGetMS1IPAddressesButtonClicked);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mConnectionTypeToolStripStatusLabel,
            this.toolStripStatusLabel1,
            this.statusToolStripStatusLabel});
            this.statusStrip.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.statusStrip.Location = new System.Drawing.Point(0, 290);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(315, 22);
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
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(213, 17);
            this.toolStripStatusLabel1.Spring = true;
            // 
            // statusToolStripStatusLabel
            // 
            this.statusToolStripStatusLabel.Name = "statusToolStripStatusLabel";
            this.statusToolStripStatusLabel.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.statusToolStripStatusLabel.Size = new System.Drawing.Size(0, 17);
            this.statusToolStripStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // MS1IPConfigurationDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(315, 312);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.getButton);
            this.Controls.Add(this.setButton);
            this.Controls.Add(this.controlGroupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MS1IPConfigurationDialog";
            this.Text = "IP Configuration for MS1 - 01";
            this.Load += new System.EventHandler(this.OnFormLoaded);
            this.controlGroupBox.ResumeLayout(false);
            this.controlGroupBox.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private Button setButton;
        private GroupBox controlGroupBox;
        private Button getButton;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel statusToolStripStatusLabel;
        private Label newSecondaryDNSLabel;
        private Teltetia.Win32Controls.IPAddressControl newSecondaryDNSIPAddressControl;
        private Label currentSecondaryDNSLabel;
        private Teltetia.Win32Controls.IPAddressControl currentSecondaryDNSIPAddressControl;
        private Label newPrimaryDNSLabel;
        private Teltetia.Win32Controls.IPAddressControl newPrimaryDNSIPAddressControl;
        private Label currentPrimaryDNSLabel;
        private Teltetia.Win32Controls.IPAddressControl currentPrimaryDNSIPAddressControl;
        private Label newGatewayLabel;
        private Teltetia.Win32Controls.IPAddressControl newGatewayIPAddressControl;
        private Label currentGatewayLabel;
        private Teltetia.Win32Controls.IPAddressControl currentGatewayIPAddressControl;
        private Label newIPLabel;
        private Label newSubnetLabel;
        private Teltetia.Win32Controls.IPAddressControl newIPAddressControl;
        private Teltetia.Win32Controls.IPAddressControl newSubnetMaskIPAddressControl;
        private Label currentIPLabel;
        private Label currentSubnetLabel;
        private Teltetia.Win32Controls.IPAddressControl currentIPAddressControl;
        private Teltetia.Win32Controls.IPAddressControl currentSubnetMaskIPAddressControl;
        private ToolStripStatusLabel mConnectionTypeToolStripStatusLabel;
        private ToolStripStatusLabel toolStripStatusLabel1;
    }
}
