namespace Teltetia.Gui.Controls
{
    partial class EmergencyMessageCreationControl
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
            this._pageCodeMenu = new System.Windows.Forms.MenuStrip();
            this._emergencyMessagesLabel = new System.Windows.Forms.ToolStripLabel();
            this._seperator = new System.Windows.Forms.ToolStripSeparator();
            this.uxpNewButton = new System.Windows.Forms.ToolStripButton();
            this.uxpDeleteButton = new System.Windows.Forms.ToolStripButton();
            this.uxpDuplicateButton = new System.Windows.Forms.ToolStripButton();
            this.uxpSplitContainer = new System.Windows.Forms.SplitContainer();
            this.uxpMessageList = new Teltetia.Gui.Controls.EmergencyMessageList();
            this.uxpAudioFilesGroup = new System.Windows.Forms.GroupBox();
            this.uxpAudioPanel = new Teltetia.Gui.Controls.EmergencyMessageAudioFileCreationPanel();
            this.uxpGeneralGroup = new System.Windows.Forms.GroupBox();
            this.uxpSignageEnabled = new System.Windows.Forms.CheckBox();
            this.uxpSignageText = new System.Windows.Forms.TextBox();
            this.uxpName = new System.Windows.Forms.TextBox();
            this._nameLabel = new System.Windows.Forms.Label();
            this._layoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this._pageCodeMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uxpSplitContainer)).BeginInit();
            this.uxpSplitContainer.Panel1.SuspendLayout();
            this.uxpSplitContainer.Panel2.SuspendLayout();
            this.uxpSplitContainer.SuspendLayout();
            this.uxpAudioFilesGroup.SuspendLayout();
            this.uxpGeneralGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // _pageCodeMenu
            // 
            this._pageCodeMenu.BackColor = System.Drawing.Color.Transparent;
            this._pageCodeMenu.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this._pageCodeMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._emergencyMessagesLabel,
            this._seperator,
            this.uxpNewButton,
            this.uxpDeleteButton,
            this.uxpDuplicateButton});
            this._pageCodeMenu.Location = new System.Drawing.Point(3, 3);
            this._pageCodeMenu.Name = "_pageCodeMenu";
            this._pageCodeMenu.Padding = new System.Windows.Forms.Padding(2);
            this._pageCodeMenu.Size = new System.Drawing.Size(697, 27);
            this._pageCodeMenu.TabIndex = 0;
            this._pageCodeMenu.TabStop = true;
            this._pageCodeMenu.Text = "toolStrip1";
            // 
            // _emergencyMessagesLabel
            // 
            this._emergencyMessagesLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this._emergencyMessagesLabel.Name = "_emergencyMessagesLabel";
            this._emergencyMessagesLabel.Size = new System.Drawing.Size(138, 20);
            this._emergencyMessagesLabel.Text = "IdEmergencyMessages";
            // 
            // _seperator
            // 
            this._seperator.Name = "_seperator";
            this._seperator.Size = new System.Drawing.Size(6, 23);
            // 
            // uxpNewButton
            // 
            this.uxpNewButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.uxpNewButton.Name = "uxpNewButton";
            this.uxpNewButton.Size = new System.Drawing.Size(42, 20);
            this.uxpNewButton.Text = "IdNew";
            this.uxpNewButton.Click += new System.EventHandler(this.OnNewButtonClicked);
            // 
            // uxpDeleteButton
            // 
            this.uxpDeleteButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.uxpDeleteButton.Name = "uxpDeleteButton";
            this.uxpDeleteButton.Size = new System.Drawing.Size(52, 20);
            this.uxpDeleteButton.Text = "IdDelete";
            this.uxpDeleteButton.Click += new System.EventHandler(this.OnDeleteButtonClicked);
            // 
            // uxpDuplicateButton
            // 
            this.uxpDuplicateButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.uxpDuplicateButton.Name = "uxpDuplicateButton";
            this.uxpDuplicateButton.Size = new System.Drawing.Size(65, 20);
            this.uxpDuplicateButton.Text = "IdDuplicate";
            this.uxpDuplicateButton.Click += new System.EventHandler(this.OnCopyButtonClicked);
            // 
            // uxpSplitContainer
            // 
            this.uxpSplitContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uxpSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uxpSplitContainer.Location = new System.Drawing.Point(3, 30);
            this.uxpSplitContainer.Name = "uxpSplitContainer";
            // 
            // uxpSplitContainer.Panel1
            // 
            this.uxpSplitContainer.Panel1.Controls.Add(this.uxpMessageList);
            // 
            // uxpSplitContainer.Panel2
            // 
            this.uxpSplitContainer.Panel2.Controls.Add(this.uxpAudioFilesGroup);
            this.uxpSplitContainer.Panel2.Controls.Add(this.uxpGeneralGroup);
            this.uxpSplitContainer.Panel2.Controls.Add(this._layoutPanel);
            this.uxpSplitContainer.Size = new System.Drawing.Size(697, 470);
            this.uxpSplitContainer.SplitterDistance = 277;
            this.uxpSplitContainer.TabIndex = 1;
            // 
            // uxpMessageList
            // 
            this.uxpMessageList.CausesValidation = false;
            this.uxpMessageList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uxpMessageList.FullRowSelect = true;
            this.uxpMessageList.HideSelection = false;
            this.uxpMessageList.Location = new System.Drawing.Point(0, 0);
            this.uxpMessageList.Name = "uxpMessageList";
            this.uxpMessageList.Size = new System.Drawing.Size(275, 468);
            this.uxpMessageList.TabIndex = 0;
            this.uxpMessageList.UseCompatibleStateImageBehavior = false;
            this.uxpMessageList.View = System.Windows.Forms.View.Details;
            // 
            // uxpAudioFilesGroup
            // 
            this.uxpAudioFilesGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.uxpAudioFilesGroup.Controls.Add(this.uxpAudioPanel);
            this.uxpAudioFilesGroup.Location = new System.Drawing.Point(3, 72);
            this.uxpAudioFilesGroup.Name = "uxpAudioFilesGroup";
            this.uxpAudioFilesGroup.Size = new System.Drawing.Size(408, 393);
            this.uxpAudioFilesGroup.TabIndex = 1;
            this.uxpAudioFilesGroup.TabStop = false;
            this.uxpAudioFilesGroup.Text = "IdAudioFiles";
            // 
            // uxpAudioPanel
            // 
            this.uxpAudioPanel.AddPauseVisible = true;
            this.uxpAudioPanel.AddTextVisible = false;
            this.uxpAudioPanel.AudioListLengthText = "Message Length:";
            this.uxpAudioPanel.CalculateLengthPerAudioFile = false;
            this.uxpAudioPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uxpAudioPanel.GridAllowsDuplicateAudioFiles = true;
            this.uxpAudioPanel.Location = new System.Drawing.Point(3, 16);
            this.uxpAudioPanel.Name = "uxpAudioPanel";
            this.uxpAudioPanel.SelectNewRows = true;
            this.uxpAudioPanel.Size = new System.Drawing.Size(402, 374);
            this.uxpAudioPanel.SplitterDistance = 172;
            this.uxpAudioPanel.TabIndex = 0;
            this.uxpAudioPanel.UsePercentageTotal = false;
            // 
            // uxpGeneralGroup
            // 
            this.uxpGeneralGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.uxpGeneralGroup.Controls.Add(this.uxpSignageEnabled);
            this.uxpGeneralGroup.Controls.Add(this.uxpSignageText);
            this.uxpGeneralGroup.Controls.Add(this.uxpName);
            this.uxpGeneralGroup.Controls.Add(this._nameLabel);
            this.uxpGeneralGroup.Location = new System.Drawing.Point(3, 3);
            this.uxpGeneralGroup.Name = "uxpGeneralGroup";
            this.uxpGeneralGroup.Size = new System.Drawing.Size(408, 63);
            this.uxpGeneralGroup.TabIndex = 0;
            this.uxpGeneralGroup.TabStop = false;
            this.uxpGeneralGroup.Text = "IdProperties";
            // 
            // uxpSignageEnabled
            // 
            this.uxpSignageEnabled.AutoSize = true;
            this.uxpSignageEnabled.Location = new System.Drawing.Point(9, 54);
            this.uxpSignageEnabled.Margin = new System.Windows.Forms.Padding(25, 6, 3, 3);
            this.uxpSignageEnabled.Name = "uxpSignageEnabled";
            this.uxpSignageEnabled.Size = new System.Drawing.Size(74, 17);
            this.uxpSignageEnabled.TabIndex = 15;
            this.uxpSignageEnabled.Text = "IdSignage";
            this.uxpSignageEnabled.UseVisualStyleBackColor = true;
            this.uxpSignageEnabled.Visible = false;
            this.uxpSignageEnabled.CheckedChanged += new System.EventHandler(this.OnSignageEnabledCheckedChanged);
            // 
            // uxpSignageText
            // 
            this.uxpSignageText.Location = new System.Drawing.Point(90, 52);
            this.uxpSignageText.MaxLength = 100;
            this.uxpSignageText.Name = "uxpSignageText";
            this.uxpSignageText.Size = new System.Drawing.Size(192, 20);
            this.uxpSignageText.TabIndex = 14;
            this.uxpSignageText.Visible = false;
            this.uxpSignageText.TextChanged += new System.EventHandler(this.OnSignageTextChanged);
            // 
            // uxpName
            // 
            this.uxpName.Location = new System.Drawing.Point(90, 25);
            this.uxpName.MaxLength = 50;
            this.uxpName.Name = "uxpName";
            this.uxpName.Size = new System.Drawing.Size(192, 20);
            this.uxpName.TabIndex = 1;
            // 
            // _nameLabel
            // 
            this._nameLabel.AutoSize = true;
            this._nameLabel.Location = new System.Drawing.Point(6, 28);
            this._nameLabel.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this._nameLabel.Name = "_nameLabel";
            this._nameLabel.Size = new System.Drawing.Size(44, 13);
            this._nameLabel.TabIndex = 0;
            this._nameLabel.Text = "IdName";
            // 
            // _layoutPanel
            // 
            this._layoutPanel.AutoSize = true;
            this._layoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._layoutPanel.Location = new System.Drawing.Point(3, 3);
            this._layoutPanel.Name = "_layoutPanel";
            this._layoutPanel.Size = new System.Drawing.Size(0, 0);
            this._layoutPanel.TabIndex = 0;
            // 
            // EmergencyMessageCreationControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.uxpSplitContainer);
            this.Controls.Add(this._pageCodeMenu);
            this.Name = "EmergencyMessageCreationControl";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(703, 503);
            this._pageCodeMenu.ResumeLayout(false);
            this._pageCodeMenu.PerformLayout();
            this.uxpSplitContainer.Panel1.ResumeLayout(false);
            this.uxpSplitContainer.Panel2.ResumeLayout(false);
            this.uxpSplitContainer.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uxpSplitContainer)).EndInit();
            this.uxpSplitContainer.ResumeLayout(false);
            this.uxpAudioFilesGroup.ResumeLayout(false);
            this.uxpGeneralGroup.ResumeLayout(false);
            this.uxpGeneralGroup.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private EmergencyMessageList uxpMessageList;
        private System.Windows.Forms.ToolStripLabel _emergencyMessagesLabel;
        private System.Windows.Forms.Label _nameLabel;
        private System.Windows.Forms.TextBox uxpName;
        private System.Windows.Forms.MenuStrip _pageCodeMenu;
        private System.Windows.Forms.ToolStripButton uxpNewButton;
        private System.Windows.Forms.ToolStripButton uxpDeleteButton;
        private System.Windows.Forms.ToolStripButton uxpDuplicateButton;
        private System.Windows.Forms.ToolStripSeparator _seperator;
        private System.Windows.Forms.GroupBox uxpGeneralGroup;
        private System.Windows.Forms.SplitContainer uxpSplitContainer;
        private System.Windows.Forms.FlowLayoutPanel _layoutPanel;
        private EmergencyMessageAudioFileCreationPanel uxpAudioPanel;
        private System.Windows.Forms.GroupBox uxpAudioFilesGroup;
        private System.Windows.Forms.CheckBox uxpSignageEnabled;
        private System.Windows.Forms.TextBox uxpSignageText;
    }
}
