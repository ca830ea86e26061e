namespace Teltetia.Gui.Main
{
    partial class DiscoveredDevicesWindow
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

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.importButton = new System.Windows.Forms.Button();
            this.deselectAllButton = new System.Windows.Forms.Button();
            this.selectAllButton = new System.Windows.Forms.Button();
            this.rediscoverDevicesButton = new System.Windows.Forms.Button();
            this.selectConfiguredDevices = new System.Windows.Forms.Button();
            this.bottomPanel = new System.Windows.Forms.Panel();
            this.treeListControl = new Teltetia.Gui.Controls.FirmwareTreeListControl();
            this.bottomPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // importButton
            // 
            this.importButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.importButton.Location = new System.Drawing.Point(866, 11);
            this.importButton.Name = "importButton";
            this.importButton.Size = new System.Drawing.Size(117, 23);
            this.importButton.TabIndex = 1;
            this.importButton.Text = "IdIncludeInProject";
            this.importButton.UseVisualStyleBackColor = true;
            this.importButton.Click += new System.EventHandler(this.OnIncludeDevicesButtonClicked);
            // 
            // deselectAllButton
            // 
            this.deselectAllButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.deselectAllButton.Location = new System.Drawing.Point(4, 11);
            this.deselectAllButton.Name = "deselectAllButton";
            this.deselectAllButton.Size = new System.Drawing.Size(104, 23);
            this.deselectAllButton.TabIndex = 2;
            this.deselectAllButton.Text = "IdDeselectAll";
            this.deselectAllButton.UseVisualStyleBackColor = true;
            this.deselectAllButton.Click += new System.EventHandler(this.OnDeselectAllClicked);
            // 
            // selectAllButton
            // 
            this.selectAllButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.selectAllButton.Location = new System.Drawing.Point(114, 11);
            this.selectAllButton.Name = "selectAllButton";
            this.selectAllButton.Size = new System.Drawing.Size(104, 23);
            this.selectAllButton.TabIndex = 3;
            this.selectAllButton.Text = "IdSelectAll";
            this.selectAllButton.UseVisualStyleBackColor = true;
            this.selectAllButton.Click += new System.EventHandler(this.OnSelectAllClicked);
            // 
            // rediscoverDevicesButton
            // 
            this.rediscoverDevicesButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.rediscoverDevicesButton.Enabled = false;
            this.rediscoverDevicesButton.Location = new System.Drawing.Point(743, 11);
            this.rediscoverDevicesButton.Name = "rediscoverDevicesButton";
            this.rediscoverDevicesButton.Size = new System.Drawing.Size(117, 23);
            this.rediscoverDevicesButton.TabIndex = 5;
            this.rediscoverDevicesButton.Text = "IdRediscoverDevices";
            this.rediscoverDevicesButton.UseVisualStyleBackColor = true;
            this.rediscoverDevicesButton.Click += new System.EventHandler(this.OnRediscoverDevicesButtonClicked);
            // 
            // selectConfiguredDevices
            // 
            this.selectConfiguredDevices.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.selectConfiguredDevices.Location = new System.Drawing.Point(224, 11);
            this.selectConfiguredDevices.Name = "selectConfiguredDevices";
            this.selectConfiguredDevices.Size = new System.Drawing.Size(154, 23);
            this.selectConfiguredDevices.TabIndex = 6;
            this.selectConfiguredDevices.Text = "IdSelectConfiguredDevices";
            this.selectConfiguredDevices.UseVisualStyleBackColor = true;
            this.selectConfiguredDevices.Click += new System.EventHandler(this.OnSelectConfiguredDevicesClicked);
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.selectConfiguredDevices);
            this.bottomPanel.Controls.Add(this.rediscoverDevicesButton);
            this.bottomPanel.Controls.Add(this.importButton);
            this.bottomPanel.Controls.Add(this.selectAllButton);
            this.bottomPanel.Controls.Add(this.deselectAllButton);
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomPanel.Location = new System.Drawing.Point(4, 426);
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.Size = new System.Drawing.Size(986, 37);
            this.bottomPanel.TabIndex = 7;
            // 
            // treeListControl
            // 
            this.treeListControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeListControl.ItemColumnVisible = true;
            this.treeListControl.Location = new System.Drawing.Point(4, 4);
            this.treeListControl.Name = "treeListControl";
            this.treeListControl.Size = new System.Drawing.Size(986, 422);
            this.treeListControl.TabIndex = 8;
            // 
            // DiscoveredDevicesWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(994, 467);
            this.Controls.Add(this.treeListControl);
            this.Controls.Add(this.bottomPanel);
            this.helpProvider.SetHelpKeyword(this, "Place Holder");
            this.helpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.KeywordIndex);
            this.Name = "DiscoveredDevicesWindow";
            this.Padding = new System.Windows.Forms.Padding(4);
            this.helpProvider.SetShowHelp(this, true);
            this.Text = "IdDiscoveredDevices";
            this.bottomPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button importButton;
        private System.Windows.Forms.Button deselectAllButton;
        private System.Windows.Forms.Button selectAllButton;
        private System.Windows.Forms.Button rediscoverDevicesButton;
        private System.Windows.Forms.Button selectConfiguredDevices;
        private System.Windows.Forms.Panel bottomPanel;
        private Teltetia.Gui.Controls.FirmwareTreeListControl treeListControl;
    }
}
