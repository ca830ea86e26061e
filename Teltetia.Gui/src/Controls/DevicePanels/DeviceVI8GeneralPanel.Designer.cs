namespace Teltetia.Gui.Controls.DevicePanels
{
    partial class DeviceVI8GeneralPanel
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DeviceVI8InputChannelPanel deviceInputChannelPanel;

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
            this.deviceInputChannelPanel = new Teltetia.Gui.Controls.DevicePanels.DeviceVI8InputChannelPanel();
            this.SuspendLayout();
            this.deviceInputChannelPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.deviceInputChannelPanel.Location = new System.Drawing.Point(0, 0);
            this.deviceInputChannelPanel.Name = "deviceInputChannelPanel";
            this.deviceInputChannelPanel.Size = new System.Drawing.Size(671, 210);
            this.deviceInputChannelPanel.TabIndex = 0;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.deviceInputChannelPanel);
            this.Name = "DeviceVI8GeneralPanel";
            this.Size = new System.Drawing.Size(671, 210);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
