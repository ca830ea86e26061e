namespace Teltetia.Gui.Dialogs
{
    partial class NonTeltetiaBundlesDialog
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
            this.bundlesPanel = new Teltetia.Gui.Controls.NonTeltetiaBundlesPanel();
            this.dialogButtons = new Teltetia.Gui.Controls.DialogButtons();
            this.SuspendLayout();
            // 
            // bundlesPanel
            // 
            this.bundlesPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bundlesPanel.Location = new System.Drawing.Point(0, 0);
            this.bundlesPanel.Name = "bundlesPanel";
            this.bundlesPanel.Size = new System.Drawing.Size(641, 357);
            this.bundlesPanel.TabIndex = 0;
            // 
            // dialogButtons
            // 
            this.dialogButtons.ButtonWidth = 75;
            this.dialogButtons.DialogController = false;
            this.dialogButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dialogButtons.Location = new System.Drawing.Point(0, 357);
            this.dialogButtons.Name = "dialogButtons";
            this.dialogButtons.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.dialogButtons.Size = new System.Drawing.Size(641, 37);
            this.dialogButtons.TabIndex = 2;
            this.dialogButtons.VisibleButtons = Teltetia.Gui.Controls.StandardButtons.Ok | Teltetia.Gui.Controls.StandardButtons.Cancel;
            // 
            // NonTeltetiaBundlesDialog
            // 
            this.ClientSize = new System.Drawing.Size(641, 394);
            this.Controls.Add(this.bundlesPanel);
            this.Controls.Add(this.dialogButtons);
            this.Name = "NonTeltetiaBundlesDialog";
            this.Text = "IdNonTeltetiaBundles";
            this.Shown += new System.EventHandler(this.OnFormShown);
            this.ResumeLayout(false);
        }

        #endregion

        private Teltetia.Gui.Controls.NonTeltetiaBundlesPanel bundlesPanel;
        private Teltetia.Gui.Controls.DialogButtons dialogButtons;
    }
}
