namespace Teltetia.Gui.Controls.DevicePanels
{
    partial class DeviceVirtualControlInputPanel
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.virtualInputToolStrip = new System.Windows.Forms.MenuStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.controlInputNewButton = new System.Windows.Forms.ToolStripButton();
            this.controlInputDeleteButton = new System.Windows.Forms.ToolStripButton();
            this.controlInputDuplicateButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.controlInputWizardButton = new System.Windows.Forms.ToolStripButton();
            this.bottomPanel = new System.Windows.Forms.Panel();
            this.manageControlHandlesButton = new System.Windows.Forms.Button();
            this.baseControlInputPanel = new Teltetia.Gui.Controls.DevicePanels.BaseDeviceControlInputPanel();
            this.virtualInputToolStrip.SuspendLayout();
            this.bottomPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // virtualInputToolStrip
            // 
            this.virtualInputToolStrip.BackColor = System.Drawing.SystemColors.Control;
            this.virtualInputToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.toolStripSeparator11,
            this.controlInputNewButton,
            this.controlInputDeleteButton,
            this.controlInputDuplicateButton,
            this.toolStripSeparator1,
            this.controlInputWizardButton});
            this.virtualInputToolStrip.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.virtualInputToolStrip.Location = new System.Drawing.Point(0, 0);
            this.virtualInputToolStrip.Name = "virtualInputToolStrip";
            this.virtualInputToolStrip.Padding = new System.Windows.Forms.Padding(2);
            this.virtualInputToolStrip.Size = new System.Drawing.Size(802, 27);
            this.virtualInputToolStrip.TabIndex = 19;
            this.virtualInputToolStrip.Text = "toolStrip2";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(131, 20);
            this.toolStripLabel1.Text = "IdVirtualControlInputs";
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(6, 23);
            // 
            // controlInputNewButton
            // 
            this.controlInputNewButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.controlInputNewButton.Name = "controlInputNewButton";
            this.controlInputNewButton.Size = new System.Drawing.Size(45, 20);
            this.controlInputNewButton.Text = "IdNew";
            this.controlInputNewButton.Click += new System.EventHandler(this.OnControlInputNewButtonClicked);
            // 
            // controlInputDeleteButton
            // 
            this.controlInputDeleteButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.controlInputDeleteButton.Name = "controlInputDeleteButton";
            this.controlInputDeleteButton.Size = new System.Drawing.Size(54, 20);
            this.controlInputDeleteButton.Text = "IdDelete";
            this.controlInputDeleteButton.Click += new System.EventHandler(this.OnControlInputDeleteButtonClicked);
            // 
            // controlInputDuplicateButton
            // 
            this.controlInputDuplicateButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.controlInputDuplicateButton.Name = "controlInputDuplicateButton";
            this.controlInputDuplicateButton.Size = new System.Drawing.Size(71, 20);
            this.controlInputDuplicateButton.Text = "IdDuplicate";
            this.controlInputDuplicateButton.Click += new System.EventHandler(this.OnControlInputDuplicateButtonClicked);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 23);
            // 
            // controlInputWizardButton
            // 
            this.controlInputWizardButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.controlInputWizardButton.Name = "controlInputWizardButton";
            this.controlInputWizardButton.Size = new System.Drawing.Size(159, 20);
            this.controlInputWizardButton.Text = "IdVirtualControlInputWizard";
            this.controlInputWizardButton.Click += new System.EventHandler(this.OnControlInputWizardButtonClicked);
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.manageControlHandlesButton);
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomPanel.Location = new System.Drawing.Point(0, 330);
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.bottomPanel.Size = new System.Drawing.Size(802, 27);
            this.bottomPanel.TabIndex = 21;
            // 
            // manageControlHandlesButton
            // 
            this.manageControlHandlesButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.manageControlHandlesButton.Location = new System.Drawing.Point(657, 4);
            this.manageControlHandlesButton.Name = "manageControlHandlesButton";
            this.manageControlHandlesButton.Size = new System.Drawing.Size(145, 23);
            this.manageControlHandlesButton.TabIndex = 19;
            this.manageControlHandlesButton.Text = "IdManageControlHandles";
            this.manageControlHandlesButton.UseVisualStyleBackColor = true;
            this.manageControlHandlesButton.Click += new System.EventHandler(this.OnManageControlHandlesButtonClicked);
            // 
            // baseControlInputPanel
            // 
            this.baseControlInputPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.baseControlInputPanel.Entity = null;
            this.baseControlInputPanel.Location = new System.Drawing.Point(0, 27);
            this.baseControlInputPanel.Name = "baseControlInputPanel";
            this.baseControlInputPanel.Size = new System.Drawing.Size(802, 303);
            this.baseControlInputPanel.TabIndex = 22;
            this.baseControlInputPanel.VI6DeviceInputChannelPanel = null;
            // 
            // DeviceVirtualControlInputPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.baseControlInputPanel);
            this.Controls.Add(this.bottomPanel);
            this.Controls.Add(this.virtualInputToolStrip);
            this.Name = "DeviceVirtualControlInputPanel";
            this.Size = new System.Drawing.Size(802, 357);
            this.virtualInputToolStrip.ResumeLayout(false);
            this.virtualInputToolStrip.PerformLayout();
            this.bottomPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.MenuStrip virtualInputToolStrip;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripButton controlInputNewButton;
        private System.Windows.Forms.ToolStripButton controlInputDeleteButton;
        private System.Windows.Forms.ToolStripButton controlInputDuplicateButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton controlInputWizardButton;
        private System.Windows.Forms.Panel bottomPanel;
        private System.Windows.Forms.Button manageControlHandlesButton;
        private BaseDeviceControlInputPanel baseControlInputPanel;
    }
}
