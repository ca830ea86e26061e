namespace Teltetia.Gui.Dialogs
{
    partial class TTS1IPConfigurationDialog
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
            this.currentSubnetMaskIPAddressControl = new Teltetia.Win32Controls.IPAddressControl();
            this.currentIPAddressControl = new Teltetia.Win32Controls.IPAddressControl();
            this.subnetMaskLabel = new System.Windows.Forms.Label();
            this.ipAddressLabel = new System.Windows.Forms.Label();
            this.controlGroupBox = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.newGatewayIPAddressControl = new Teltetia.Win32Controls.IPAddressControl();
            this.label4 = new System.Windows.Forms.Label();
            this.currentGatewayIPAddressControl = new Teltetia.Win32Controls.IPAddressControl();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.newIPAddressControl = new Teltetia.Win32Controls.IPAddressControl();
            this.newSubnetMaskIPAddressControl = new Teltetia.Win32Controls.IPAddressControl();
            this.getButton = new System.Windows.Forms.Button();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.statusToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.controlGroupBox.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // setButton
            // 
            this.setButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.setButton.Enabled = false;
            this.setButton.Location = new System.Drawing.Point(200, 172);
            this.setButton.Name = "setButton";
            this.setButton.Size = new System.Drawing.Size(118, 23);
            this.setButton.TabIndex = 2;
            this.setButton.Text = "IdUpdateTTS1";
            this.setButton.UseVisualStyleBackColor = true;
            this.setButton.Click += new System.EventHandler(this.OnSetTTS1IPAddressesButtonClicked);
            // 
            // currentSubnetMaskIPAddressControl
            // 
            this.currentSubnetMaskIPAddressControl.AllowInternalTab = false;
            this.currentSubnetMaskIPAddressControl.AutoHeight = true;
            this.currentSubnetMaskIPAddressControl.BackColor = System.Drawing.SystemColors.Window;
            this.currentSubnetMaskIPAddressControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.currentSubnetMaskIPAddressControl.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.currentSubnetMaskIPAddressControl.Location = new System.Drawing.Point(9, 79);
            this.currentSubnetMaskIPAddressControl.MinimumSize = new System.Drawing.Size(90, 21);
            this.currentSubnetMaskIPAddressControl.Name = "currentSubnetMaskIPAddressControl";
            this.currentSubnetMaskIPAddressControl.ReadOnly = true;
            this.currentSubnetMaskIPAddressControl.Size = new System.Drawing.Size(90, 21);
            this.currentSubnetMaskIPAddressControl.TabIndex = 3;
            this.currentSubnetMaskIPAddressControl.TabStop = false;
            this.currentSubnetMaskIPAddressControl.Text = "...";
            // 
            // currentIPAddressControl
            // 
            this.currentIPAddressControl.AllowInternalTab = false;
            this.currentIPAddressControl.AutoHeight = true;
            this.currentIPAddressControl.BackColor = System.Drawing.SystemColors.Window;
            this.currentIPAddressControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.currentIPAddressControl.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.currentIPAddressControl.Location = new System.Drawing.Point(9, 40);
            this.currentIPAddressControl.MinimumSize = new System.Drawing.Size(90, 21);
            this.currentIPAddressControl.Name = "currentIPAddressControl";
            this.currentIPAddressControl.ReadOnly = true;
            this.currentIPAddressControl.Size = new System.Drawing.Size(90, 21);
            this.currentIPAddressControl.TabIndex = 1;
            this.currentIPAddressControl.TabStop = false;
            this.currentIPAddressControl.Text = "...";
            // 
            // subnetMaskLabel
            // 
            this.subnetMaskLabel.AutoSize = true;
            this.subnetMaskLabel.Location = new System.Drawing.Point(6, 63);
            this.subnetMaskLabel.Name = "subnetMaskLabel";
            this.subnetMaskLabel.Size = new System.Drawing.Size(112, 13);
            this.subnetMaskLabel.TabIndex = 2;
            this.subnetMaskLabel.Text = "IdCurrentSubnetMask";
            // 
            // ipAddressLabel
            // 
            this.ipAddressLabel.AutoSize = true;
            this.ipAddressLabel.Location = new System.Drawing.Point(6, 24);
            this.ipAddressLabel.Name = "ipAddressLabel";
            this.ipAddressLabel.Size = new System.Drawing.Size(103, 13);
            this.ipAddressLabel.TabIndex = 0;
            this.ipAddressLabel.Text = "IdCurrentIPAddress";
            // 
            // controlGroupBox
            // 
            this.controlGroupBox.Controls.Add(this.label3);
            this.controlGroupBox.Controls.Add(this.newGatewayIPAddressControl);
            this.controlGroupBox.Controls.Add(this.label4);
            this.controlGroupBox.Controls.Add(this.currentGatewayIPAddressControl);
            this.controlGroupBox.Controls.Add(this.label1);
            this.controlGroupBox.Controls.Add(this.label2);
            this.controlGroupBox.Controls.Add(this.newIPAddressControl);
            this.controlGroupBox.Controls.Add(this.newSubnetMaskIPAddressControl);
            this.controlGroupBox.Controls.Add(this.ipAddressLabel);
            this.controlGroupBox.Controls.Add(this.subnetMaskLabel);
            this.controlGroupBox.Controls.Add(this.currentIPAddressControl);
            this.controlGroupBox.Controls.Add(this.currentSubnetMaskIPAddressControl);
            this.controlGroupBox.Location = new System.Drawing.Point(12, 12);
            this.controlGroupBox.Name = "controlGroupBox";
            this.controlGroupBox.Size = new System.Drawing.Size(306, 151);
            this.controlGroupBox.TabIndex = 0;
            this.controlGroupBox.TabStop = false;
            this.controlGroupBox.Text = "IdControl";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(204, 102);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(81, 13);
            this.label3.TabIndex = 10;
            this.label3.Text = "IdNewGateway";
            // 
            // newGatewayIPAddressControl
            // 
            this.newGatewayIPAddressControl.AllowInternalTab = false;
            this.newGatewayIPAddressControl.AutoHeight = true;
            this.newGatewayIPAddressControl.BackColor = System.Drawing.SystemColors.Window;
            this.newGatewayIPAddressControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.newGatewayIPAddressControl.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.newGatewayIPAddressControl.Location = new System.Drawing.Point(207, 118);
            this.newGatewayIPAddressControl.MinimumSize = new System.Drawing.Size(90, 21);
            this.newGatewayIPAddressControl.Name = "newGatewayIPAddressControl";
            this.newGatewayIPAddressControl.ReadOnly = false;
            this.newGatewayIPAddressControl.Size = new System.Drawing.Size(90, 21);
            this.newGatewayIPAddressControl.TabIndex = 11;
            this.newGatewayIPAddressControl.Text = "...";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 102);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(97, 13);
            this.label4.TabIndex = 4;
            this.label4.Text = "IdCurrentGateway";
            // 
            // currentGatewayIPAddressControl
            // 
            this.currentGatewayIPAddressControl.AllowInternalTab = false;
            this.currentGatewayIPAddressControl.AutoHeight = true;
            this.currentGatewayIPAddressControl.BackColor = System.Drawing.SystemColors.Window;
            this.currentGatewayIPAddressControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.currentGatewayIPAddressControl.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.currentGatewayIPAddressControl.Location = new System.Drawing.Point(9, 118);
            this.currentGatewayIPAddressControl.MinimumSize = new System.Drawing.Size(90, 21);
            this.currentGatewayIPAddressControl.Name = "currentGatewayIPAddressControl";
            this.currentGatewayIPAddressControl.ReadOnly = true;
            this.currentGatewayIPAddressControl.Size = new System.Drawing.Size(90, 21);
            this.currentGatewayIPAddressControl.TabIndex = 5;
            this.currentGatewayIPAddressControl.TabStop = false;
            this.currentGatewayIPAddressControl.Text = "...";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(204, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(87, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "IdNewIPAddress";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(204, 63);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(96, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "IdNewSubnetMask";
            // 
            // newIPAddressControl
            // 
            this.newIPAddressControl.AllowInternalTab = false;
            this.newIPAddressControl.AutoHeight = true;
            this.newIPAddressControl.BackColor = System.Drawing.SystemColors.Window;
            this.newIPAddressControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.newIPAddressControl.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.newIPAddressControl.Location = new System.Drawing.Point(207, 40);
            this.newIPAddressControl.MinimumSize = new System.Drawing.Size(90, 21);
            this.newIPAddressControl.Name = "newIPAddressControl";
            this.newIPAddressControl.ReadOnly = false;
            this.newIPAddressControl.Size = new System.Drawing.Size(90, 21);
            this.newIPAddressControl.TabIndex = 7;
            this.newIPAddressControl.Text = "...";
            // 
            // newSubnetMaskIPAddressControl
            // 
            this.newSubnetMaskIPAddressControl.AllowInternalTab = false;
            this.newSubnetMaskIPAddressControl.AutoHeight = true;
            this.newSubnetMaskIPAddressControl.BackColor = System.Drawing.SystemColors.Window;
            this.newSubnetMaskIPAddressControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.newSubnetMaskIPAddressControl.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.newSubnetMaskIPAddressControl.Location = new System.Drawing.Point(207, 79);
            this.newSubnetMaskIPAddressControl.MinimumSize = new System.Drawing.Size(90, 21);
            this.newSubnetMaskIPAddressControl.Name = "newSubnetMaskIPAddressControl";
            this.newSubnetMaskIPAddressControl.ReadOnly = false;
            this.newSubnetMaskIPAddressControl.Size = new System.Drawing.Size(90, 21);
            this.newSubnetMaskIPAddressControl.TabIndex = 9;
            this.newSubnetMaskIPAddressControl.Text = "...";
            // 
            // getButton
            // 
            this.getButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.getButton.Enabled = false;
            this.getButton.Location = new System.Drawing.Point(12, 172);
            this.getButton.Name = "getButton";
            this.getButton.Size = new System.Drawing.Size(132, 23);
            this.getButton.TabIndex = 1;
            this.getButton.Text = "IdRequestFromTTS1";
            this.getButton.UseVisualStyleBackColor = true;
            this.getButton.Click += new System.EventHandler(this.OnGetTTS1IPAddressesButtonClicked);
            // 
            // statusStrip
            // 
            this.statusStrip.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusToolStripStatusLabel});
            this.statusStrip.Location = new System.Drawing.Point(0, 204);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(332, 22);
            this.statusStrip.SizingGrip = false;
            this.statusStrip.TabIndex = 34;
            this.statusStrip.Text = "statusStrip1";
            // 
            // statusToolStripStatusLabel
            // 
            this.statusToolStripStatusLabel.Name = "statusToolStripStatusLabel";
            this.statusToolStripStatusLabel.Size = new System.Drawing.Size(317, 17);
            this.statusToolStripStatusLabel.Spring = true;
            this.statusToolStripStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TTS1IPConfigurationDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(332, 226);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.getButton);
            this.Controls.Add(this.setButton);
            this.Controls.Add(this.controlGroupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TTS1IPConfigurationDialog";
            this.Text = "IP Configuration for TTS1 - 01 in World 1";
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
        private Teltetia.Win32Controls.IPAddressControl currentSubnetMaskIPAddressControl;
        private Teltetia.Win32Controls.IPAddressControl currentIPAddressControl;
        private System.Windows.Forms.Label subnetMaskLabel;
        private System.Windows.Forms.Label ipAddressLabel;
        private System.Windows.Forms.GroupBox controlGroupBox;
        private System.Windows.Forms.Button getButton;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private Teltetia.Win32Controls.IPAddressControl newIPAddressControl;
        private Teltetia.Win32Controls.IPAddressControl newSubnetMaskIPAddressControl;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel statusToolStripStatusLabel;
        private System.Windows.Forms.Label label3;
        private Teltetia.Win32Controls.IPAddressControl newGatewayIPAddressControl;
        private System.Windows.Forms.Label label4;
        private Teltetia.Win32Controls.IPAddressControl currentGatewayIPAddressControl;
    }
}
