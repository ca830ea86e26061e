namespace Teltetia.Gui.Controls
{
    partial class ZoneLiveControl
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.zoneSelector = new System.Windows.Forms.ComboBox();
            this.zoneLiveControlGrp = new System.Windows.Forms.GroupBox();
            this.zoneStatusLabel = new System.Windows.Forms.Label();
            this.currentBackgroundGroupBox = new System.Windows.Forms.GroupBox();
            this.labelNoBackgroundChannelsSelected = new System.Windows.Forms.Label();
            this.currentlySelectedBackgroundChannelList = new Teltetia.Gui.Controls.SecuredControls.SecuredListBox();
            this.backgroundMutedCheckBox = new Teltetia.Gui.Controls.SecuredControls.SecuredCheckBox();
            this.zoneSettingsGroupBox = new System.Windows.Forms.GroupBox();
            this.zoneMuteCheckBox = new Teltetia.Gui.Controls.SecuredControls.SecuredCheckBox();
            this.allowInhibitPagingCheckBox = new Teltetia.Gui.Controls.SecuredControls.SecuredCheckBox();
            this.inhibitPagingCheckBox = new Teltetia.Gui.Controls.SecuredControls.SecuredCheckBox();
            this.currentZoneLabel = new System.Windows.Forms.Label();
            this.zoneFader = new Teltetia.Gui.Controls.ZoneFader();
            this.systemMuteGroupBox = new System.Windows.Forms.GroupBox();
            this.systemMuteLabel = new System.Windows.Forms.Label();
            this.zoneLiveControlGrp.SuspendLayout();
            this.currentBackgroundGroupBox.SuspendLayout();
            this.zoneSettingsGroupBox.SuspendLayout();
            this.systemMuteGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // zoneSelector
            // 
            this.zoneSelector.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.zoneSelector.Enabled = false;
            this.zoneSelector.FormattingEnabled = true;
            this.zoneSelector.Location = new System.Drawing.Point(104, 19);
            this.zoneSelector.Name = "zoneSelector";
            this.zoneSelector.Size = new System.Drawing.Size(230, 21);
            this.zoneSelector.TabIndex = 2;
            this.zoneSelector.SelectedIndexChanged += new System.EventHandler(this.OnZoneListComboBoxSelectedIndexChanged);
            // 
            // zoneLiveControlGrp
            // 
            this.zoneLiveControlGrp.Controls.Add(this.zoneStatusLabel);
            this.zoneLiveControlGrp.Controls.Add(this.currentBackgroundGroupBox);
            this.zoneLiveControlGrp.Controls.Add(this.backgroundMutedCheckBox);
            this.zoneLiveControlGrp.Controls.Add(this.zoneSettingsGroupBox);
            this.zoneLiveControlGrp.Controls.Add(this.currentZoneLabel);
            this.zoneLiveControlGrp.Controls.Add(this.zoneSelector);
            this.zoneLiveControlGrp.Controls.Add(this.zoneFader);
            this.zoneLiveControlGrp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zoneLiveControlGrp.Location = new System.Drawing.Point(3, 41);
            this.zoneLiveControlGrp.Name = "zoneLiveControlGrp";
            this.zoneLiveControlGrp.Size = new System.Drawing.Size(636, 353);
            this.zoneLiveControlGrp.TabIndex = 3;
            this.zoneLiveControlGrp.TabStop = false;
            this.zoneLiveControlGrp.Text = "IdZoneLiveControlGroup";
            // 
            // zoneStatusLabel
            // 
            this.zoneStatusLabel.AutoSize = true;
            this.zoneStatusLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.zoneStatusLabel.ForeColor = System.Drawing.Color.Red;
            this.zoneStatusLabel.Location = new System.Drawing.Point(340, 22);
            this.zoneStatusLabel.Name = "zoneStatusLabel";
            this.zoneStatusLabel.Size = new System.Drawing.Size(114, 13);
            this.zoneStatusLabel.TabIndex = 8;
            this.zoneStatusLabel.Text = "IdZoneUnavailable";
            // 
            // currentBackgroundGroupBox
            // 
            this.currentBackgroundGroupBox.Controls.Add(this.labelNoBackgroundChannelsSelected);
            this.currentBackgroundGroupBox.Controls.Add(this.currentlySelectedBackgroundChannelList);
            this.currentBackgroundGroupBox.Location = new System.Drawing.Point(104, 100);
            this.currentBackgroundGroupBox.Name = "currentBackgroundGroupBox";
            this.currentBackgroundGroupBox.Padding = new System.Windows.Forms.Padding(10, 6, 10, 6);
            this.currentBackgroundGroupBox.Size = new System.Drawing.Size(525, 245);
            this.currentBackgroundGroupBox.TabIndex = 7;
            this.currentBackgroundGroupBox.TabStop = false;
            this.currentBackgroundGroupBox.Text = "IdCurrentBackground";
            // 
            // labelNoBackgroundChannelsSelected
            // 
            this.labelNoBackgroundChannelsSelected.AutoSize = true;
            this.labelNoBackgroundChannelsSelected.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelNoBackgroundChannelsSelected.ForeColor = System.Drawing.Color.Red;
            this.labelNoBackgroundChannelsSelected.Location = new System.Drawing.Point(7, 14);
            this.labelNoBackgroundChannelsSelected.Name = "labelNoBackgroundChannelsSelected";
            this.labelNoBackgroundChannelsSelected.Size = new System.Drawing.Size(198, 13);
            this.labelNoBackgroundChannelsSelected.TabIndex = 9;
            this.labelNoBackgroundChannelsSelected.Text = "IdNoBackgroundChannelSelected";
            this.labelNoBackgroundChannelsSelected.Visible = false;
            // 
            // currentlySelectedBackgroundChannelList
            // 
            this.currentlySelectedBackgroundChannelList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.currentlySelectedBackgroundChannelList.DisplayMember = "DisplayName";
            this.currentlySelectedBackgroundChannelList.Enabled = false;
            this.currentlySelectedBackgroundChannelList.FormattingEnabled = true;
            this.currentlySelectedBackgroundChannelList.IntegralHeight = false;
            this.currentlySelectedBackgroundChannelList.Location = new System.Drawing.Point(10, 30);
            this.currentlySelectedBackgroundChannelList.Name = "currentlySelectedBackgroundChannelList";
            this.currentlySelectedBackgroundChannelList.Restricted = false;
            this.currentlySelectedBackgroundChannelList.Size = new System.Drawing.Size(505, 206);
            this.currentlySelectedBackgroundChannelList.Sorted = true;
            this.currentlySelectedBackgroundChannelList.TabIndex = 1;
            this.currentlySelectedBackgroundChannelList.SelectedIndexChanged += new System.EventHandler(this.OnCurrentlySelectedBackgroundSelectedIndexChanged);
            // 
            // backgroundMutedCheckBox
            // 
            this.backgroundMutedCheckBox.AutoSize = true;
            this.backgroundMutedCheckBox.Enabled = false;
            this.backgroundMutedCheckBox.Location = new System.Drawing.Point(18, 328);
            this.backgroundMutedCheckBox.Name = "backgroundMutedCheckBox";
            this.backgroundMutedCheckBox.Restricted = false;
            this.backgroundMutedCheckBox.Size = new System.Drawing.Size(83, 17);
            this.backgroundMutedCheckBox.TabIndex = 1;
            this.backgroundMutedCheckBox.Text = "IdMuteBGM";
            this.backgroundMutedCheckBox.UseVisualStyleBackColor = true;
            this.backgroundMutedCheckBox.CheckStateChanged += new System.EventHandler(this.OnBackgroundMutedCheckboxCheckStateChanged);
            // 
            // zoneSettingsGroupBox
            // 
            this.zoneSettingsGroupBox.Controls.Add(this.zoneMuteCheckBox);
            this.zoneSettingsGroupBox.Controls.Add(this.allowInhibitPagingCheckBox);
            this.zoneSettingsGroupBox.Controls.Add(this.inhibitPagingCheckBox);
            this.zoneSettingsGroupBox.Location = new System.Drawing.Point(104, 47);
            this.zoneSettingsGroupBox.Name = "zoneSettingsGroupBox";
            this.zoneSettingsGroupBox.Size = new System.Drawing.Size(524, 47);
            this.zoneSettingsGroupBox.TabIndex = 6;
            this.zoneSettingsGroupBox.TabStop = false;
            this.zoneSettingsGroupBox.Text = "IdZoneSettings";
            // 
            // zoneMuteCheckBox
            // 
            this.zoneMuteCheckBox.AutoSize = true;
            this.zoneMuteCheckBox.Enabled = false;
            this.zoneMuteCheckBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.zoneMuteCheckBox.Location = new System.Drawing.Point(10, 19);
            this.zoneMuteCheckBox.Name = "zoneMuteCheckBox";
            this.zoneMuteCheckBox.Restricted = false;
            this.zoneMuteCheckBox.Size = new System.Drawing.Size(70, 17);
            this.zoneMuteCheckBox.TabIndex = 2;
            this.zoneMuteCheckBox.Text = "IdMuteAll";
            this.zoneMuteCheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.zoneMuteCheckBox.UseVisualStyleBackColor = true;
            this.zoneMuteCheckBox.CheckedChanged += new System.EventHandler(this.OnZoneMuteCheckBoxCheckedChanged);
            // 
            // allowInhibitPagingCheckBox
            // 
            this.allowInhibitPagingCheckBox.AutoSize = true;
            this.allowInhibitPagingCheckBox.Enabled = false;
            this.allowInhibitPagingCheckBox.Location = new System.Drawing.Point(138, 19);
            this.allowInhibitPagingCheckBox.Name = "allowInhibitPagingCheckBox";
            this.allowInhibitPagingCheckBox.Restricted = false;
            this.allowInhibitPagingCheckBox.Size = new System.Drawing.Size(113, 17);
            this.allowInhibitPagingCheckBox.TabIndex = 2;
            this.allowInhibitPagingCheckBox.Text = "IdAllowPageInhibit";
            this.allowInhibitPagingCheckBox.UseVisualStyleBackColor = true;
            this.allowInhibitPagingCheckBox.CheckedChanged += new System.EventHandler(this.OnAllowInhibitPagingCheckBoxCheckedChanged);
            // 
            // inhibitPagingCheckBox
            // 
            this.inhibitPagingCheckBox.AutoSize = true;
            this.inhibitPagingCheckBox.Enabled = false;
            this.inhibitPagingCheckBox.Location = new System.Drawing.Point(363, 19);
            this.inhibitPagingCheckBox.Name = "inhibitPagingCheckBox";
            this.inhibitPagingCheckBox.Restricted = false;
            this.inhibitPagingCheckBox.Size = new System.Drawing.Size(96, 17);
            this.inhibitPagingCheckBox.TabIndex = 0;
            this.inhibitPagingCheckBox.Text = "IdInhibitPaging";
            this.inhibitPagingCheckBox.UseVisualStyleBackColor = true;
            this.inhibitPagingCheckBox.CheckStateChanged += new System.EventHandler(this.OnInhibitPagingCheckboxCheckStateChanged);
            // 
            // currentZoneLabel
            // 
            this.currentZoneLabel.AutoSize = true;
            this.currentZoneLabel.Location = new System.Drawing.Point(15, 22);
            this.currentZoneLabel.Name = "currentZoneLabel";
            this.currentZoneLabel.Size = new System.Drawing.Size(75, 13);
            this.currentZoneLabel.TabIndex = 3;
            this.currentZoneLabel.Text = "IdCurrentZone";
            // 
            // zoneFader
            // 
            this.zoneFader.BottomBoxColour = System.Drawing.Color.MediumAquamarine;
            this.zoneFader.BottomString = "";
            this.zoneFader.DisplayMuted = true;
            this.zoneFader.Enabled = false;
            this.zoneFader.FaderMutedString = "";
            this.zoneFader.Font = new System.Drawing.Font("Tahoma", 7F);
            this.zoneFader.IgnoreClamping = false;
            this.zoneFader.Location = new System.Drawing.Point(18, 47);
            this.zoneFader.Name = "zoneFader";
            this.zoneFader.Restricted = false;
            this.zoneFader.Size = new System.Drawing.Size(69, 275);
            this.zoneFader.TabIndex = 0;
            this.zoneFader.TopBoxColour = System.Drawing.Color.Thistle;
            this.zoneFader.TopString = "IdBGM";
            this.zoneFader.Value = 0D;
            this.zoneFader.ValueOn0To255Scale = ((uint)(55u));
            this.zoneFader.Zone = null;
            this.zoneFader.ValueChanged += new Teltetia.Gui.Controls.FaderValueChanged(this.OnZoneFaderValueChanged);
            // 
            // systemMuteGroupBox
            // 
            this.systemMuteGroupBox.Controls.Add(this.systemMuteLabel);
            this.systemMuteGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.systemMuteGroupBox.Location = new System.Drawing.Point(3, 3);
            this.systemMuteGroupBox.Name = "systemMuteGroupBox";
            this.systemMuteGroupBox.Size = new System.Drawing.Size(636, 38);
            this.systemMuteGroupBox.TabIndex = 4;
            this.systemMuteGroupBox.TabStop = false;
            // 
            // systemMuteLabel
            // 
            this.systemMuteLabel.AutoSize = true;
            this.systemMuteLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.systemMuteLabel.ForeColor = System.Drawing.Color.Red;
            this.systemMuteLabel.Location = new System.Drawing.Point(6, 16);
            this.systemMuteLabel.Name = "systemMuteLabel";
            this.systemMuteLabel.Size = new System.Drawing.Size(132, 13);
            this.systemMuteLabel.TabIndex = 9;
            this.systemMuteLabel.Text = "IdSystemMuteIsActive";
            // 
            // ZoneLiveControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.zoneLiveControlGrp);
            this.Controls.Add(this.systemMuteGroupBox);
            this.Name = "ZoneLiveControl";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(642, 397);
            this.zoneLiveControlGrp.ResumeLayout(false);
            this.zoneLiveControlGrp.PerformLayout();
            this.currentBackgroundGroupBox.ResumeLayout(false);
            this.currentBackgroundGroupBox.PerformLayout();
            this.zoneSettingsGroupBox.ResumeLayout(false);
            this.zoneSettingsGroupBox.PerformLayout();
            this.systemMuteGroupBox.ResumeLayout(false);
            this.systemMuteGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private ZoneFader zoneFader;
        private System.Windows.Forms.ComboBox zoneSelector;
        private System.Windows.Forms.GroupBox zoneLiveControlGrp;
        private System.Windows.Forms.Label currentZoneLabel;
        private System.Windows.Forms.GroupBox currentBackgroundGroupBox;
        private Teltetia.Gui.Controls.SecuredControls.SecuredListBox currentlySelectedBackgroundChannelList;
        private System.Windows.Forms.GroupBox zoneSettingsGroupBox;
        private Teltetia.Gui.Controls.SecuredControls.SecuredCheckBox backgroundMutedCheckBox;
        private Teltetia.Gui.Controls.SecuredControls.SecuredCheckBox inhibitPagingCheckBox;
        private System.Windows.Forms.Label zoneStatusLabel;
        private Teltetia.Gui.Controls.SecuredControls.SecuredCheckBox zoneMuteCheckBox;
        private Teltetia.Gui.Controls.SecuredControls.SecuredCheckBox allowInhibitPagingCheckBox;
        private System.Windows.Forms.GroupBox systemMuteGroupBox;
        private System.Windows.Forms.Label systemMuteLabel;
        private System.Windows.Forms.Label labelNoBackgroundChannelsSelected;
    }
}
