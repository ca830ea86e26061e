namespace Teltetia.Gui.Dialogs
{
    partial class TTSVoiceManagementDialog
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
            this.voicePackageGroupBox = new System.Windows.Forms.GroupBox();
            this.voiceLocationTextBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.selectVoiceButton = new System.Windows.Forms.Button();
            this.topPanel = new System.Windows.Forms.Panel();
            this.mainPanel = new System.Windows.Forms.Panel();
            this.treeControl = new Teltetia.Gui.Controls.FirmwareTreeListControl();
            this.buttonPanel = new System.Windows.Forms.Panel();
            this.addVoiceButton = new System.Windows.Forms.Button();
            this.removeVoiceButton = new System.Windows.Forms.Button();
            this.updateButton = new System.Windows.Forms.Button();
            this.resetButton = new System.Windows.Forms.Button();
            this.voicePackageGroupBox.SuspendLayout();
            this.topPanel.SuspendLayout();
            this.mainPanel.SuspendLayout();
            this.buttonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // voicePackageGroupBox
            // 
            this.voicePackageGroupBox.Controls.Add(this.voiceLocationTextBox);
            this.voicePackageGroupBox.Controls.Add(this.label3);
            this.voicePackageGroupBox.Controls.Add(this.selectVoiceButton);
            this.voicePackageGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.voicePackageGroupBox.Location = new System.Drawing.Point(8, 8);
            this.voicePackageGroupBox.Name = "voicePackageGroupBox";
            this.voicePackageGroupBox.Size = new System.Drawing.Size(829, 53);
            this.voicePackageGroupBox.TabIndex = 0;
            this.voicePackageGroupBox.TabStop = false;
            this.voicePackageGroupBox.Text = "IdVoicePackageInfo";
            // 
            // voiceLocationTextBox
            // 
            this.voiceLocationTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.voiceLocationTextBox.Location = new System.Drawing.Point(96, 23);
            this.voiceLocationTextBox.Name = "voiceLocationTextBox";
            this.voiceLocationTextBox.ReadOnly = true;
            this.voiceLocationTextBox.Size = new System.Drawing.Size(564, 20);
            this.voiceLocationTextBox.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(7, 26);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(86, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "IdVoicePackage";
            // 
            // selectVoiceButton
            // 
            this.selectVoiceButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.selectVoiceButton.Location = new System.Drawing.Point(666, 21);
            this.selectVoiceButton.Name = "selectVoiceButton";
            this.selectVoiceButton.Size = new System.Drawing.Size(155, 23);
            this.selectVoiceButton.TabIndex = 2;
            this.selectVoiceButton.Text = "IdSelectVoicePackage";
            this.selectVoiceButton.UseVisualStyleBackColor = true;
            this.selectVoiceButton.Click += new System.EventHandler(this.OnSelectVoicePackageClick);
            // 
            // topPanel
            // 
            this.topPanel.BackColor = System.Drawing.SystemColors.Control;
            this.topPanel.Controls.Add(this.voicePackageGroupBox);
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel.Location = new System.Drawing.Point(0, 0);
            this.topPanel.Name = "topPanel";
            this.topPanel.Padding = new System.Windows.Forms.Padding(8);
            this.topPanel.Size = new System.Drawing.Size(845, 69);
            this.topPanel.TabIndex = 0;
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.treeControl);
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(0, 69);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Padding = new System.Windows.Forms.Padding(8);
            this.mainPanel.Size = new System.Drawing.Size(845, 459);
            this.mainPanel.TabIndex = 1;
            // 
            // treeControl
            // 
            this.treeControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeControl.ItemColumnVisible = true;
            this.treeControl.Location = new System.Drawing.Point(8, 8);
            this.treeControl.Name = "voiceManagementTreeListEx1";
            this.treeControl.Size = new System.Drawing.Size(829, 443);
            this.treeControl.TabIndex = 0;
            // 
            // buttonPanel
            // 
            this.buttonPanel.Controls.Add(this.addVoiceButton);
            this.buttonPanel.Controls.Add(this.removeVoiceButton);
            this.buttonPanel.Controls.Add(this.updateButton);
            this.buttonPanel.Controls.Add(this.resetButton);
            this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonPanel.Location = new System.Drawing.Point(0, 528);
            this.buttonPanel.Name = "buttonPanel";
            this.buttonPanel.Size = new System.Drawing.Size(845, 33);
            this.buttonPanel.TabIndex = 2;
            // 
            // addVoiceButton
            // 
            this.addVoiceButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.addVoiceButton.Location = new System.Drawing.Point(454, 2);
            this.addVoiceButton.Name = "addVoiceButton";
            this.addVoiceButton.Size = new System.Drawing.Size(104, 23);
            this.addVoiceButton.TabIndex = 1;
            this.addVoiceButton.Text = "IdAddVoice";
            this.addVoiceButton.UseVisualStyleBackColor = true;
            this.addVoiceButton.Click += new System.EventHandler(this.OnAddButtonClick);
            // 
            // removeVoiceButton
            // 
            this.removeVoiceButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.removeVoiceButton.Location = new System.Drawing.Point(564, 2);
            this.removeVoiceButton.Name = "removeVoiceButton";
            this.removeVoiceButton.Size = new System.Drawing.Size(104, 23);
            this.removeVoiceButton.TabIndex = 2;
            this.removeVoiceButton.Text = "IdRemoveVoice";
            this.removeVoiceButton.UseVisualStyleBackColor = true;
            this.removeVoiceButton.Click += new System.EventHandler(this.OnRemoveButtonClick);
            // 
            // updateButton
            // 
            this.updateButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.updateButton.Location = new System.Drawing.Point(674, 2);
            this.updateButton.Name = "updateButton";
            this.updateButton.Size = new System.Drawing.Size(163, 23);
            this.updateButton.TabIndex = 3;
            this.updateButton.Text = "IdUpdateDevices";
            this.updateButton.UseVisualStyleBackColor = true;
            this.updateButton.Click += new System.EventHandler(this.OnUpdateDeviceButtonClick);
            // 
            // resetButton
            // 
            this.resetButton.Location = new System.Drawing.Point(8, 2);
            this.resetButton.Name = "resetButton";
            this.resetButton.Size = new System.Drawing.Size(144, 23);
            this.resetButton.TabIndex = 0;
            this.resetButton.Text = "IdResetAllSelections";
            this.resetButton.UseVisualStyleBackColor = true;
            this.resetButton.Click += new System.EventHandler(this.OnResetButtonClick);
            // 
            // TTSVoiceManagementDialog
            // 
            this.ClientSize = new System.Drawing.Size(845, 561);
            this.Controls.Add(this.mainPanel);
            this.Controls.Add(this.buttonPanel);
            this.Controls.Add(this.topPanel);
            this.Name = "TTSVoiceManagementDialog";
            this.Text = "IdTTSVoiceManagement";
            this.voicePackageGroupBox.ResumeLayout(false);
            this.voicePackageGroupBox.PerformLayout();
            this.topPanel.ResumeLayout(false);
            this.mainPanel.ResumeLayout(false);
            this.buttonPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox voicePackageGroupBox;
        private System.Windows.Forms.Button selectVoiceButton;
        private System.Windows.Forms.TextBox voiceLocationTextBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel topPanel;
        private System.Windows.Forms.Panel mainPanel;
        private System.Windows.Forms.Panel buttonPanel;
        private System.Windows.Forms.Button addVoiceButton;
        private System.Windows.Forms.Button removeVoiceButton;
        private System.Windows.Forms.Button updateButton;
        private System.Windows.Forms.Button resetButton;
        private Teltetia.Gui.Controls.FirmwareTreeListControl treeControl;
    }
}
