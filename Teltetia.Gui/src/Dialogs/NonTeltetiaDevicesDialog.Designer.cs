namespace Teltetia.Gui.Dialogs
{
    partial class NonTeltetiaDevicesDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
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
            this.dialogButtons = new Teltetia.Gui.Controls.DialogButtons();
            this.devicesPanel = new Teltetia.Gui.Controls.NonTeltetiaDevicesPanel();
            this.SuspendLayout();
            // 
            // dialogButtons
            // 
            this.dialogButtons.ButtonWidth = 75;
            this.dialogButtons.DialogController = false;
            this.dialogButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dialogButtons.Location = new System.Drawing.Point(0, 789);
            this.dialogButtons.Name = "dialogButtons";
            this.dialogButtons.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.dialogButtons.Size = new System.Drawing.Size(1328, 37);
            this.dialogButtons.TabIndex = 3;
            this.dialogButtons.VisibleButtons = Teltetia.Gui.Controls.StandardButtons.Ok | Teltetia.Gui.Controls.StandardButtons.Cancel;
            // 
            // devicesPanel
            // 
            this.devicesPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.devicesPanel.Location = new System.Drawing.Point(0, 0);
            this.devicesPanel.Name = "devicesPanel";
            this.devicesPanel.Padding = new System.Windows.Forms.Padding(8);
            this.devicesPanel.Size = new System.Drawing.Size(1328, 789);
            this.devicesPanel.TabIndex = 0;
            // 
            // NonTeltetiaDevicesDialog
            // 
            this.ClientSize = new System.Drawing.Size(1328, 826);
            this.Controls.Add(this.devicesPanel);
            this.Controls.Add(this.dialogButtons);
            this.Name = "NonTeltetiaDevicesDialog";
            this.Text = "IdNonTeltetiaCobraNetDevices";
            this.Shown += new System.EventHandler(this.OnFormShown);
            this.ResumeLayout(false);
        }

        #endregion

        private Teltetia.Gui.Controls.NonTeltetiaDevicesPanel devicesPanel;
        private Teltetia.Gui.Controls.DialogButtons dialogButtons;
    }
}
