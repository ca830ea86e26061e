namespace Teltetia.Gui.Settings
{
    partial class PerProjectGeneralPanel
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.supportLargeMasterSlaveSystemsCheckBox = new System.Windows.Forms.CheckBox();
            this.optimiseCobraNetBackgroundAllocationCheckBox = new System.Windows.Forms.CheckBox();
            this.checkFirmwareVersionCheckBox = new System.Windows.Forms.CheckBox();
            this.neverWarnAboutInterrogationCheckBox = new System.Windows.Forms.CheckBox();
            this.supportAdditionalImpedanceRangeOnChannelsMonitoredByPLD2CheckBox = new System.Windows.Forms.CheckBox();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.supportAdditionalImpedanceRangeOnChannelsMonitoredByPLD2CheckBox);
            this.groupBox2.Controls.Add(this.supportLargeMasterSlaveSystemsCheckBox);
            this.groupBox2.Controls.Add(this.optimiseCobraNetBackgroundAllocationCheckBox);
            this.groupBox2.Controls.Add(this.checkFirmwareVersionCheckBox);
            this.groupBox2.Controls.Add(this.neverWarnAboutInterrogationCheckBox);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(395, 139);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "IdProjectOptions";
            // 
            // supportLargeMasterSlaveSystemsCheckBox
            // 
            this.supportLargeMasterSlaveSystemsCheckBox.AutoSize = true;
            this.supportLargeMasterSlaveSystemsCheckBox.Location = new System.Drawing.Point(8, 88);
            this.supportLargeMasterSlaveSystemsCheckBox.Name = "supportLargeMasterSlaveSystemsCheckBox";
            this.supportLargeMasterSlaveSystemsCheckBox.Size = new System.Drawing.Size(197, 17);
            this.supportLargeMasterSlaveSystemsCheckBox.TabIndex = 8;
            this.supportLargeMasterSlaveSystemsCheckBox.Text = "IdSupportLargeMasterSlaveSystems";
            this.supportLargeMasterSlaveSystemsCheckBox.UseVisualStyleBackColor = true;
            this.supportLargeMasterSlaveSystemsCheckBox.CheckedChanged += new System.EventHandler(this.OnSupportLargeMasterSlaveSystemsCheckboxCheckedChanged);
            // 
            // optimiseCobraNetBackgroundAllocationCheckBox
            // 
            this.optimiseCobraNetBackgroundAllocationCheckBox.AutoSize = true;
            this.optimiseCobraNetBackgroundAllocationCheckBox.Location = new System.Drawing.Point(8, 65);
            this.optimiseCobraNetBackgroundAllocationCheckBox.Name = "optimiseCobraNetBackgroundAllocationCheckBox";
            this.optimiseCobraNetBackgroundAllocationCheckBox.Size = new System.Drawing.Size(224, 17);
            this.optimiseCobraNetBackgroundAllocationCheckBox.TabIndex = 7;
            this.optimiseCobraNetBackgroundAllocationCheckBox.Text = "IdOptimiseCobraNetBackgroundAllocation";
            this.optimiseCobraNetBackgroundAllocationCheckBox.UseVisualStyleBackColor = true;
            this.optimiseCobraNetBackgroundAllocationCheckBox.CheckedChanged += new System.EventHandler(this.OnSettingsCheckboxCheckedChanged);
            // 
            // checkFirmwareVersionCheckBox
            // 
            this.checkFirmwareVersionCheckBox.AutoSize = true;
            this.checkFirmwareVersionCheckBox.Location = new System.Drawing.Point(8, 42);
            this.checkFirmwareVersionCheckBox.Name = "checkFirmwareVersionCheckBox";
            this.checkFirmwareVersionCheckBox.Size = new System.Drawing.Size(229, 17);
            this.checkFirmwareVersionCheckBox.TabIndex = 6;
            this.checkFirmwareVersionCheckBox.Text = "IdCheckFirmwareVersionBeforeSendConfig";
            this.checkFirmwareVersionCheckBox.UseVisualStyleBackColor = true;
            this.checkFirmwareVersionCheckBox.CheckedChanged += new System.EventHandler(this.OnSettingsCheckboxCheckedChanged);
            // 
            // neverWarnAboutInterrogationCheckBox
            // 
            this.neverWarnAboutInterrogationCheckBox.AutoSize = true;
            this.neverWarnAboutInterrogationCheckBox.Location = new System.Drawing.Point(8, 19);
            this.neverWarnAboutInterrogationCheckBox.Name = "neverWarnAboutInterrogationCheckBox";
            this.neverWarnAboutInterrogationCheckBox.Size = new System.Drawing.Size(177, 17);
            this.neverWarnAboutInterrogationCheckBox.TabIndex = 4;
            this.neverWarnAboutInterrogationCheckBox.Text = "IdNeverWarnAboutInterrogation";
            this.neverWarnAboutInterrogationCheckBox.UseVisualStyleBackColor = true;
            this.neverWarnAboutInterrogationCheckBox.CheckedChanged += new System.EventHandler(this.OnSettingsCheckboxCheckedChanged);
            // 
            // supportAdditionalImpedanceRangeOnChannelsMonitoredByPLD2CheckBox
            // 
            this.supportAdditionalImpedanceRangeOnChannelsMonitoredByPLD2CheckBox.AutoSize = true;
            this.supportAdditionalImpedanceRangeOnChannelsMonitoredByPLD2CheckBox.Location = new System.Drawing.Point(8, 111);
            this.supportAdditionalImpedanceRangeOnChannelsMonitoredByPLD2CheckBox.Name = "supportAdditionalImpedanceRangeOnChannelsMonitoredByPLD2CheckBox";
            this.supportAdditionalImpedanceRangeOnChannelsMonitoredByPLD2CheckBox.Size = new System.Drawing.Size(347, 17);
            this.supportAdditionalImpedanceRangeOnChannelsMonitoredByPLD2CheckBox.TabIndex = 9;
            this.supportAdditionalImpedanceRangeOnChannelsMonitoredByPLD2CheckBox.Text = "IdSupportAdditionalImpedanceRangeOnChannelsMonitoredByPLD2";
            this.supportAdditionalImpedanceRangeOnChannelsMonitoredByPLD2CheckBox.UseVisualStyleBackColor = true;
            this.supportAdditionalImpedanceRangeOnChannelsMonitoredByPLD2CheckBox.CheckedChanged += new System.EventHandler(this.OnSettingsCheckboxCheckedChanged);
            // 
            // PerProjectGeneralPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox2);
            this.Name = "PerProjectGeneralPanel";
            this.Size = new System.Drawing.Size(395, 341);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox neverWarnAboutInterrogationCheckBox;
        private System.Windows.Forms.CheckBox checkFirmwareVersionCheckBox;
        private System.Windows.Forms.CheckBox optimiseCobraNetBackgroundAllocationCheckBox;
        private System.Windows.Forms.CheckBox supportLargeMasterSlaveSystemsCheckBox;
        private System.Windows.Forms.CheckBox supportAdditionalImpedanceRangeOnChannelsMonitoredByPLD2CheckBox;
    }
}
