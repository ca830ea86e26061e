using DevExpress.XtraEditors;
using DevExpress.XtraWaitForm;

namespace Teltetia.Gui.Firmware
{
    partial class FirmwareDialog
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
            this.updateDevicesButton = new System.Windows.Forms.Button();
            this.firmwareSelectionButtonPanel = new System.Windows.Forms.Panel();
            this.alwaysUpdateCobranetCheckBox = new System.Windows.Forms.CheckBox();
            this.alwaysUpdateBootloaderCheckBox = new System.Windows.Forms.CheckBox();
            this.cancelUpdateButton = new System.Windows.Forms.Button();
            this.closeButton = new System.Windows.Forms.Button();
            this.updateMoreDevicesButton = new System.Windows.Forms.Button();
            this.firmwareTreeControl = new global::Teltetia.Gui.Controls.FirmwareTreeListControl();
            this.progressPanel = new System.Windows.Forms.Panel();
            this.overallProgressBar = new System.Windows.Forms.ProgressBar();
            this.overallProgressLabel = new System.Windows.Forms.Label();
            this.firmwareSelectionButtonPanel.SuspendLayout();
            this.progressPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // updateDevicesButton
            // 
            this.updateDevicesButton.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.updateDevicesButton.Location = new System.Drawing.Point(639, 9);
            this.updateDevicesButton.Name = "updateDevicesButton";
            this.updateDevicesButton.Size = new System.Drawing.Size(130, 23);
            this.updateDevicesButton.TabIndex = 4;
            this.updateDevicesButton.Text = "IdUpdateFirmware";
            this.updateDevicesButton.UseVisualStyleBackColor = true;
            this.updateDevicesButton.Click += new System.EventHandler(this.OnUpdateDevicesButtonClicked);
            // 
            // firmwareSelectionButtonPanel
            // 
            this.firmwareSelectionButtonPanel.Controls.Add(this.alwaysUpdateCobranetCheckBox);
            this.firmwareSelectionButtonPanel.Controls.Add(this.alwaysUpdateBootloaderCheckBox);
            this.firmwareSelectionButtonPanel.Controls.Add(this.cancelUpdateButton);
            this.firmwareSelectionButtonPanel.Controls.Add(this.closeButton);
            this.firmwareSelectionButtonPanel.Controls.Add(this.updateMoreDevicesButton);
            this.firmwareSelectionButtonPanel.Controls.Add(this.updateDevicesButton);
            this.firmwareSelectionButtonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.firmwareSelectionButtonPanel.Location = new System.Drawing.Point(4, 431);
            this.firmwareSelectionButtonPanel.Name = "firmwareSelectionButtonPanel";
            this.firmwareSelectionButtonPanel.Size = new System.Drawing.Size(869, 35);
            this.firmwareSelectionButtonPanel.TabIndex = 2;
            // 
            // alwaysUpdateCobranetCheckBox
            // 
            this.alwaysUpdateCobranetCheckBox.AutoSize = true;
            this.alwaysUpdateCobranetCheckBox.Location = new System.Drawing.Point(163, 12);
            this.alwaysUpdateCobranetCheckBox.Name = "alwaysUpdateCobranetCheckBox";
            this.alwaysUpdateCobranetCheckBox.Size = new System.Drawing.Size(190, 17);
            this.alwaysUpdateCobranetCheckBox.TabIndex = 1;
            this.alwaysUpdateCobranetCheckBox.Text = "IdAlwaysUpdateCobraNetFirmware";
            this.alwaysUpdateCobranetCheckBox.UseVisualStyleBackColor = true;
            this.alwaysUpdateCobranetCheckBox.Visible = false;
            this.alwaysUpdateCobranetCheckBox.CheckedChanged += new System.EventHandler(this.OnAlwaysUpdateCobraNetFirmwareCheckedChanged);
            // 
            // alwaysUpdateBootloaderCheckBox
            // 
            this.alwaysUpdateBootloaderCheckBox.AutoSize = true;
            this.alwaysUpdateBootloaderCheckBox.Location = new System.Drawing.Point(3, 12);
            this.alwaysUpdateBootloaderCheckBox.Name = "alwaysUpdateBootloaderCheckBox";
            this.alwaysUpdateBootloaderCheckBox.Size = new System.Drawing.Size(154, 17);
            this.alwaysUpdateBootloaderCheckBox.TabIndex = 0;
            this.alwaysUpdateBootloaderCheckBox.Text = "IdAlwaysUpdateBootloader";
            this.alwaysUpdateBootloaderCheckBox.UseVisualStyleBackColor = true;
            this.alwaysUpdateBootloaderCheckBox.Visible = false;
            this.alwaysUpdateBootloaderCheckBox.CheckedChanged += new System.EventHandler(this.OnAlwaysUpdateBootloaderCheckedChanged);
            // 
            // cancelUpdateButton
            // 
            this.cancelUpdateButton.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelUpdateButton.Location = new System.Drawing.Point(406, 9);
            this.cancelUpdateButton.Name = "cancelUpdateButton";
            this.cancelUpdateButton.Size = new System.Drawing.Size(91, 23);
            this.cancelUpdateButton.TabIndex = 2;
            this.cancelUpdateButton.Text = "IdCancel";
            this.cancelUpdateButton.UseVisualStyleBackColor = true;
            this.cancelUpdateButton.Click += new System.EventHandler(this.OnCancelUpdateButtonClicked);
            // 
            // closeButton
            // 
            this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.closeButton.Location = new System.Drawing.Point(775, 9);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(91, 23);
            this.closeButton.TabIndex = 5;
            this.closeButton.Text = "IdClose";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.OnCloseButtonClicked);
            // 
            // updateMoreDevicesButton
            // 
            this.updateMoreDevicesButton.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.updateMoreDevicesButton.Location = new System.Drawing.Point(503, 9);
            this.updateMoreDevicesButton.Name = "updateMoreDevicesButton";
            this.updateMoreDevicesButton.Size = new System.Drawing.Size(130, 23);
            this.updateMoreDevicesButton.TabIndex = 3;
            this.updateMoreDevicesButton.Text = "IdUpdateMoreDevices";
            this.updateMoreDevicesButton.UseVisualStyleBackColor = true;
            this.updateMoreDevicesButton.Click += new System.EventHandler(this.OnUpdateMoreDevicesButtonClicked);
            // 
            // firmwareTreeControl
            // 
            this.firmwareTreeControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.firmwareTreeControl.ItemColumnVisible = true;
            this.firmwareTreeControl.Location = new System.Drawing.Point(4, 62);
            this.firmwareTreeControl.Name = "firmwareTreeControl";
            this.firmwareTreeControl.Size = new System.Drawing.Size(869, 369);
            this.firmwareTreeControl.TabIndex = 1;
            // 
            // progressPanel
            // 
            this.progressPanel.Controls.Add(this.overallProgressBar);
            this.progressPanel.Controls.Add(this.overallProgressLabel);
            this.progressPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.progressPanel.Location = new System.Drawing.Point(4, 4);
            this.progressPanel.Name = "progressPanel";
            this.progressPanel.Padding = new System.Windows.Forms.Padding(0, 4, 0, 8);
            this.progressPanel.Size = new System.Drawing.Size(869, 58);
            this.progressPanel.TabIndex = 0;
            // 
            // overallProgressBar
            // 
            this.overallProgressBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.overallProgressBar.Location = new System.Drawing.Point(0, 29);
            this.overallProgressBar.Name = "overallProgressBar";
            this.overallProgressBar.Size = new System.Drawing.Size(869, 21);
            this.overallProgressBar.TabIndex = 1;
            // 
            // overallProgressLabel
            // 
            this.overallProgressLabel.AutoSize = true;
            this.overallProgressLabel.Location = new System.Drawing.Point(-1, 13);
            this.overallProgressLabel.Name = "overallProgressLabel";
            this.overallProgressLabel.Size = new System.Drawing.Size(90, 13);
            this.overallProgressLabel.TabIndex = 0;
            this.overallProgressLabel.Text = "IdOverallProgress";
            // 
            // FirmwareDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(877, 470);
            this.Controls.Add(this.firmwareTreeControl);
            this.Controls.Add(this.progressPanel);
            this.Controls.Add(this.firmwareSelectionButtonPanel);
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(885, 504);
            this.Name = "FirmwareDialog";
            this.Padding = new System.Windows.Forms.Padding(4);
            this.Text = "IdUpdateFirmware";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            this.firmwareSelectionButtonPanel.ResumeLayout(false);
            this.firmwareSelectionButtonPanel.PerformLayout();
            this.progressPanel.ResumeLayout(false);
            this.progressPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button updateDevicesButton;
        private System.Windows.Forms.Panel firmwareSelectionButtonPanel;
        private System.Windows.Forms.Button closeButton;
        private System.Windows.Forms.Button updateMoreDevicesButton;
        private Controls.FirmwareTreeListControl firmwareTreeControl;
        private System.Windows.Forms.Panel progressPanel;
        private System.Windows.Forms.Label overallProgressLabel;
        private System.Windows.Forms.Button cancelUpdateButton;
        private System.Windows.Forms.ProgressBar overallProgressBar;
        private System.Windows.Forms.CheckBox alwaysUpdateCobranetCheckBox;
        private System.Windows.Forms.CheckBox alwaysUpdateBootloaderCheckBox;
    }
}
