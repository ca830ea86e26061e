namespace Teltetia.Gui.Controls.DevicePanels
{
    partial class DeviceVI8ControlPanel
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

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxControlInputs = new System.Windows.Forms.GroupBox();
            this.manageControlHandleButton = new System.Windows.Forms.Button();
            this.deviceControlOutputPanel = new DeviceControlOutputPanel();
            this.deviceControlInputPanel = new DeviceControlInputWithEmergencyPanel();
            this.groupBoxControlInputs.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxControlInputs
            // 
            this.groupBoxControlInputs.Controls.Add(this.deviceControlInputPanel);
            this.groupBoxControlInputs.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxControlInputs.Location = new System.Drawing.Point(0, 0);
            this.groupBoxControlInputs.Name = "groupBoxControlInputs";
            this.groupBoxControlInputs.Padding = new System.Windows.Forms.Padding(8, 4, 8, 8);
            this.groupBoxControlInputs.Size = new System.Drawing.Size(850, 230);
            this.groupBoxControlInputs.TabIndex = 0;
            this.groupBoxControlInputs.TabStop = false;
            this.groupBoxControlInputs.Text = "IdControlInputs";
            // 
            // manageControlHandleButton
            // 
            this.manageControlHandleButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.manageControlHandleButton.Location = new System.Drawing.Point(711, 392);
            this.manageControlHandleButton.Name = "manageControlHandleButton";
            this.manageControlHandleButton.Size = new System.Drawing.Size(140, 23);
            this.manageControlHandleButton.TabIndex = 2;
            this.manageControlHandleButton.Text = "IdManageControlHandles";
            this.manageControlHandleButton.UseVisualStyleBackColor = true;
            this.manageControlHandleButton.Click += new System.EventHandler(this.OnManageControlHandleButtonClick);
            // 
            // deviceControlOutputPanel
            // 
            this.deviceControlOutputPanel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.deviceControlOutputPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.deviceControlOutputPanel.Location = new System.Drawing.Point(0, 230);
            this.deviceControlOutputPanel.Name = "deviceControlOutputPanel";
            this.deviceControlOutputPanel.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.deviceControlOutputPanel.ShowChannelActive = false;
            this.deviceControlOutputPanel.Size = new System.Drawing.Size(850, 156);
            this.deviceControlOutputPanel.TabIndex = 1;
            // 
            // deviceControlInputPanel
            // 
            this.deviceControlInputPanel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.deviceControlInputPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.deviceControlInputPanel.Entity = null;
            this.deviceControlInputPanel.Location = new System.Drawing.Point(8, 17);
            this.deviceControlInputPanel.Name = "deviceControlInputPanel";
            this.deviceControlInputPanel.Size = new System.Drawing.Size(834, 205);
            this.deviceControlInputPanel.TabIndex = 0;
            this.deviceControlInputPanel.VI6DeviceInputChannelPanel = null;
            // 
            // DeviceVI8ControlPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.manageControlHandleButton);
            this.Controls.Add(this.deviceControlOutputPanel);
            this.Controls.Add(this.groupBoxControlInputs);
            this.Name = "DeviceVI8ControlPanel";
            this.Size = new System.Drawing.Size(850, 425);
            this.groupBoxControlInputs.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DeviceControlOutputPanel deviceControlOutputPanel;
        private System.Windows.Forms.GroupBox groupBoxControlInputs;
        private DeviceControlInputWithEmergencyPanel deviceControlInputPanel;
        private System.Windows.Forms.Button manageControlHandleButton;
    }
}
