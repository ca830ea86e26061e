namespace Teltetia.Gui.Dialogs
{
    partial class UniversePropertyDialog
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.enableAnonymousFTPUserCheckBox = new System.Windows.Forms.CheckBox();
            this.enableThirdPartyAudioCheckBox = new System.Windows.Forms.CheckBox();
            this.liveStreamingDisablesMS1VoipWarningLabel = new System.Windows.Forms.Label();
            this.enabledLiveStreamingInterworldPagingCheckBox = new System.Windows.Forms.CheckBox();
            this.ms1StoreDurationSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.emergencyPrioritySpinEditRangeLabel = new System.Windows.Forms.Label();
            this.emergencyPrioritySpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.label8 = new System.Windows.Forms.Label();
            this.udLockout = new DevExpress.XtraEditors.SpinEdit();
            this.udCancelDelay = new DevExpress.XtraEditors.SpinEdit();
            this.udStoreDuration = new DevExpress.XtraEditors.SpinEdit();
            this.udMaxPageLength = new DevExpress.XtraEditors.SpinEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lStoreDuration = new System.Windows.Forms.Label();
            this.lCancelDelay = new System.Windows.Forms.Label();
            this.lMaxPageLength = new System.Windows.Forms.Label();
            this.propertyTabButton2 = new Teltetia.Gui.Base.PropertyTabButton();
            this.propertyTabPage2 = new Teltetia.Gui.Base.PropertyTabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.comboWeekendDay2 = new System.Windows.Forms.ComboBox();
            this.comboWeekendDay1 = new System.Windows.Forms.ComboBox();
            this.weekendDay2Label = new System.Windows.Forms.Label();
            this.weekendDay1Label = new System.Windows.Forms.Label();
            this.cbSecondAccurateSchedulingEnableCheckBox = new System.Windows.Forms.CheckBox();
            this.propertyTabButton5 = new Teltetia.Gui.Base.PropertyTabButton();
            this.propertyTabButton6 = new Teltetia.Gui.Base.PropertyTabButton();
            this.propertyTabPage5 = new Teltetia.Gui.Base.PropertyTabPage();
            this.vtpUsersControl = new Teltetia.Gui.Controls.VTPUsersControl();
            this.propertyTabButton3 = new Teltetia.Gui.Base.PropertyTabButton();
            this.ptpPinGroups = new Teltetia.Gui.Base.PropertyTabPage();
            this.pinGroupView1 = new Teltetia.Gui.Security.PinGroupView();
            this.defaultInterworldLinkQualityGroupBox = new System.Windows.Forms.GroupBox();
            this.linkQualityLabel = new System.Windows.Forms.Label();
            this.linkQualityComboBox = new System.Windows.Forms.ComboBox();
            this.linkDownloadQualityLabel = new System.Windows.Forms.Label();
            this.linkDownloadQualityComboBox = new System.Windows.Forms.ComboBox();
            this.linkUploadQualityLabel = new System.Windows.Forms.Label();
            this.linkUploadQualityComboBox = new System.Windows.Forms.ComboBox();
            this.propertyTabButton4 = new Teltetia.Gui.Base.PropertyTabButton();
            this.preamblePropertyTabPage = new Teltetia.Gui.Base.PropertyTabPage();
            this.preamblePanel = new Teltetia.Gui.Controls.PreamblePriorityPanel();
            this.voiceSpeedPanel = new Teltetia.Gui.Controls.VoiceSpeedPanel();
            this.voiceSpeedPropertyTabPage = new Teltetia.Gui.Base.PropertyTabPage();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.propertyTabPage1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ms1StoreDurationSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emergencyPrioritySpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udLockout.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udCancelDelay.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udStoreDuration.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udMaxPageLength.Properties)).BeginInit();
            this.propertyTabPage2.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.propertyTabPage5.SuspendLayout();
            this.ptpPinGroups.SuspendLayout();
            this.defaultInterworldLinkQualityGroupBox.SuspendLayout();
            this.preamblePropertyTabPage.SuspendLayout();
            this.voiceSpeedPropertyTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Location = new System.Drawing.Point(4, 4);
            this.tabControl.SelectedTabPage = this.tabMain;
            this.tabControl.Size = new System.Drawing.Size(676, 448);
            // 
            // tabMain
            // 
            this.tabMain.Appearance.PageClient.BackColor = System.Drawing.SystemColors.Control;
            this.tabMain.Appearance.PageClient.Options.UseBackColor = true;
            this.tabMain.Size = new System.Drawing.Size(668, 420);
            this.tabMain.Text = "Configuration && Settings";
            // 
            // propertyTabControl1
            // 
            this.propertyTabControl1.Size = new System.Drawing.Size(662, 359);
            this.propertyTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.propertyTabPage2,
            this.propertyTabPage5,
            this.ptpPinGroups,
            this.preamblePropertyTabPage,
            this.voiceSpeedPropertyTabPage});
            // 
            // propertyTabPage1
            // 
            this.propertyTabPage1.Controls.Add(this.defaultInterworldLinkQualityGroupBox);
            this.propertyTabPage1.Controls.Add(this.groupBox1);
            this.propertyTabPage1.NavTextId = "IdGeneral";
            this.propertyTabPage1.Padding = new System.Windows.Forms.Padding(8);
            this.propertyTabPage1.Size = new System.Drawing.Size(579, 357);
            // 
            // propertyTabButton1
            // 
            this.propertyTabButton1.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.propertyTabButton1.FlatAppearance.BorderSize = 0;
            this.propertyTabButton1.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.propertyTabButton1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.propertyTabButton1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            this.propertyTabButton1.Text = "IdGeneral";
            // 
            // deviceDialogStateIndicator
            // 
            this.deviceDialogStateIndicator.Size = new System.Drawing.Size(674, 70);
            // 
            // deviceNameTextBox
            // 
            this.deviceNameTextBox.Size = new System.Drawing.Size(144, 20);
            // 
            // cbId
            // 
            this.cbId.Location = new System.Drawing.Point(545, 23);
            this.cbId.Size = new System.Drawing.Size(110, 21);
            // 
            // descriptionTextBox
            // 
            this.descriptionTextBox.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.descriptionTextBox.Location = new System.Drawing.Point(159, 23);
            this.descriptionTextBox.Size = new System.Drawing.Size(376, 20);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.enableAnonymousFTPUserCheckBox);
            this.groupBox1.Controls.Add(this.enableThirdPartyAudioCheckBox);
            this.groupBox1.Controls.Add(this.liveStreamingDisablesMS1VoipWarningLabel);
            this.groupBox1.Controls.Add(this.enabledLiveStreamingInterworldPagingCheckBox);
            this.groupBox1.Controls.Add(this.ms1StoreDurationSpinEdit);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.emergencyPrioritySpinEditRangeLabel);
            this.groupBox1.Controls.Add(this.emergencyPrioritySpinEdit);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.udLockout);
            this.groupBox1.Controls.Add(this.udCancelDelay);
            this.groupBox1.Controls.Add(this.udStoreDuration);
            this.groupBox1.Controls.Add(this.udMaxPageLength);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.lStoreDuration);
            this.groupBox1.Controls.Add(this.lCancelDelay);
            this.groupBox1.Controls.Add(this.lMaxPageLength);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(8, 8);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(563, 232);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "IdUniverseGeneralSettings";
            // 
            // enableAnonymousFTPUserCheckBox
            // 
            this.enableAnonymousFTPUserCheckBox.AutoSize = true;
            this.enableAnonymousFTPUserCheckBox.Location = new System.Drawing.Point(216, 207);
            this.enableAnonymousFTPUserCheckBox.Name = "enableAnonymousFTPUserCheckBox";
            this.enableAnonymousFTPUserCheckBox.Size = new System.Drawing.Size(223, 17);
            this.enableAnonymousFTPUserCheckBox.TabIndex = 21;
            this.enableAnonymousFTPUserCheckBox.Text = "IdEnableThirdPartyAudioAnonymousUser";
            this.enableAnonymousFTPUserCheckBox.UseVisualStyleBackColor = true;
            // 
            // enableThirdPartyAudioCheckBox
            // 
            this.enableThirdPartyAudioCheckBox.AutoSize = true;
            this.enableThirdPartyAudioCheckBox.Location = new System.Drawing.Point(13, 207);
            this.enableThirdPartyAudioCheckBox.Name = "enableThirdPartyAudioCheckBox";
            this.enableThirdPartyAudioCheckBox.Size = new System.Drawing.Size(145, 17);
            this.enableThirdPartyAudioCheckBox.TabIndex = 20;
            this.enableThirdPartyAudioCheckBox.Text = "IdEnableThirdPartyAudio";
            this.enableThirdPartyAudioCheckBox.UseVisualStyleBackColor = true;
            // 
            // liveStreamingDisablesMS1VoipWarningLabel
            // 
            this.liveStreamingDisablesMS1VoipWarningLabel.AutoSize = true;
            this.liveStreamingDisablesMS1VoipWarningLabel.ForeColor = System.Drawing.Color.Red;
            this.liveStreamingDisablesMS1VoipWarningLabel.Location = new System.Drawing.Point(237, 185);
            this.liveStreamingDisablesMS1VoipWarningLabel.Name = "liveStreamingDisablesMS1VoipWarningLabel";
            this.liveStreamingDisablesMS1VoipWarningLabel.Size = new System.Drawing.Size(203, 13);
            this.liveStreamingDisablesMS1VoipWarningLabel.TabIndex = 19;
            this.liveStreamingDisablesMS1VoipWarningLabel.Text = "IdLiveStreamingDisablesMS1VoipWarning";
            // 
            // enabledLiveStreamingInterworldPagingCheckBox
            // 
            this.enabledLiveStreamingInterworldPagingCheckBox.AutoSize = true;
            this.enabledLiveStreamingInterworldPagingCheckBox.Location = new System.Drawing.Point(13, 184);
            this.enabledLiveStreamingInterworldPagingCheckBox.Name = "enabledLiveStreamingInterworldPagingCheckBox";
            this.enabledLiveStreamingInterworldPagingCheckBox.Size = new System.Drawing.Size(217, 17);
            this.enabledLiveStreamingInterworldPagingCheckBox.TabIndex = 18;
            this.enabledLiveStreamingInterworldPagingCheckBox.Text = "IdEnableLiveStreamingInterworldPaging";
            this.enabledLiveStreamingInterworldPagingCheckBox.UseVisualStyleBackColor = true;
            this.enabledLiveStreamingInterworldPagingCheckBox.Click += new System.EventHandler(this.OnEnabledLiveSteamingInterWorldPaging);
            // 
            // ms1StoreDurationSpinEdit
            // 
            this.ms1StoreDurationSpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.ms1StoreDurationSpinEdit.Location = new System.Drawing.Point(216, 76);
            this.ms1StoreDurationSpinEdit.Name = "ms1StoreDurationSpinEdit";
            this.ms1StoreDurationSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.ms1StoreDurationSpinEdit.Properties.IsFloatValue = false;
            this.ms1StoreDurationSpinEdit.Properties.Mask.EditMask = "N00";
            this.ms1StoreDurationSpinEdit.Size = new System.Drawing.Size(80, 20);
            this.ms1StoreDurationSpinEdit.TabIndex = 7;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(304, 80);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(57, 13);
            this.label9.TabIndex = 8;
            this.label9.Text = "IdSeconds";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(11, 80);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(198, 13);
            this.label10.TabIndex = 6;
            this.label10.Text = "IdRecordedAnnouncemenStoreDuration";
            // 
            // emergencyPrioritySpinEditRangeLabel
            // 
            this.emergencyPrioritySpinEditRangeLabel.AutoSize = true;
            this.emergencyPrioritySpinEditRangeLabel.Location = new System.Drawing.Point(304, 158);
            this.emergencyPrioritySpinEditRangeLabel.Name = "emergencyPrioritySpinEditRangeLabel";
            this.emergencyPrioritySpinEditRangeLabel.Size = new System.Drawing.Size(43, 13);
            this.emergencyPrioritySpinEditRangeLabel.TabIndex = 17;
            this.emergencyPrioritySpinEditRangeLabel.Text = "(5-252)";
            // 
            // emergencyPrioritySpinEdit
            // 
            this.emergencyPrioritySpinEdit.EditValue = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.emergencyPrioritySpinEdit.Location = new System.Drawing.Point(216, 154);
            this.emergencyPrioritySpinEdit.Name = "emergencyPrioritySpinEdit";
            this.emergencyPrioritySpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.emergencyPrioritySpinEdit.Properties.IsFloatValue = false;
            this.emergencyPrioritySpinEdit.Properties.Mask.EditMask = "N00";
            this.emergencyPrioritySpinEdit.Size = new System.Drawing.Size(80, 20);
            this.emergencyPrioritySpinEdit.TabIndex = 16;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(11, 158);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(151, 13);
            this.label8.TabIndex = 15;
            this.label8.Text = "IdEmergencyPriorityThreshold";
            // 
            // udLockout
            // 
            this.udLockout.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.udLockout.Location = new System.Drawing.Point(216, 128);
            this.udLockout.Name = "udLockout";
            this.udLockout.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.udLockout.Properties.IsFloatValue = false;
            this.udLockout.Properties.Mask.EditMask = "N00";
            this.udLockout.Size = new System.Drawing.Size(80, 20);
            this.udLockout.TabIndex = 13;
            // 
            // udCancelDelay
            // 
            this.udCancelDelay.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.udCancelDelay.Location = new System.Drawing.Point(216, 102);
            this.udCancelDelay.Name = "udCancelDelay";
            this.udCancelDelay.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.udCancelDelay.Properties.IsFloatValue = false;
            this.udCancelDelay.Properties.Mask.EditMask = "N00";
            this.udCancelDelay.Size = new System.Drawing.Size(80, 20);
            this.udCancelDelay.TabIndex = 10;
            // 
            // udStoreDuration
            // 
            this.udStoreDuration.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.udStoreDuration.Location = new System.Drawing.Point(216, 50);
            this.udStoreDuration.Name = "udStoreDuration";
            this.udStoreDuration.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.udStoreDuration.Properties.IsFloatValue = false;
            this.udStoreDuration.Properties.Mask.EditMask = "N00";
            this.udStoreDuration.Size = new System.Drawing.Size(80, 20);
            this.udStoreDuration.TabIndex = 4;
            // 
            // udMaxPageLength
            // 
            this.udMaxPageLength.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.udMaxPageLength.Location = new System.Drawing.Point(216, 24);
            this.udMaxPageLength.Name = "udMaxPageLength";
            this.udMaxPageLength.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.udMaxPageLength.Properties.IsFloatValue = false;
            this.udMaxPageLength.Properties.Mask.EditMask = "N00";
            this.udMaxPageLength.Size = new System.Drawing.Size(80, 20);
            this.udMaxPageLength.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(304, 132);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(57, 13);
            this.label4.TabIndex = 14;
            this.label4.Text = "IdSeconds";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(11, 132);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(120, 13);
            this.label5.TabIndex = 12;
            this.label5.Text = "IdPagingStationLockout";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(304, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(57, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "IdSeconds";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(304, 106);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(57, 13);
            this.label3.TabIndex = 11;
            this.label3.Text = "IdSeconds";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(304, 54);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(57, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "IdSeconds";
            // 
            // lStoreDuration
            // 
            this.lStoreDuration.AutoSize = true;
            this.lStoreDuration.Location = new System.Drawing.Point(11, 54);
            this.lStoreDuration.Name = "lStoreDuration";
            this.lStoreDuration.Size = new System.Drawing.Size(127, 13);
            this.lStoreDuration.TabIndex = 3;
            this.lStoreDuration.Text = "IdLivePageStoreDuration";
            // 
            // lCancelDelay
            // 
            this.lCancelDelay.AutoSize = true;
            this.lCancelDelay.Location = new System.Drawing.Point(11, 106);
            this.lCancelDelay.Name = "lCancelDelay";
            this.lCancelDelay.Size = new System.Drawing.Size(76, 13);
            this.lCancelDelay.TabIndex = 9;
            this.lCancelDelay.Text = "IdCancelDelay";
            // 
            // lMaxPageLength
            // 
            this.lMaxPageLength.AutoSize = true;
            this.lMaxPageLength.Location = new System.Drawing.Point(11, 28);
            this.lMaxPageLength.Name = "lMaxPageLength";
            this.lMaxPageLength.Size = new System.Drawing.Size(137, 13);
            this.lMaxPageLength.TabIndex = 0;
            this.lMaxPageLength.Text = "IdMaximumLivePageLength";
            // 
            // propertyTabButton2
            // 
            this.propertyTabButton2.Appearance = System.Windows.Forms.Appearance.Button;
            this.propertyTabButton2.BackColor = System.Drawing.Color.Transparent;
            this.propertyTabButton2.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.propertyTabButton2.FlatAppearance.BorderSize = 0;
            this.propertyTabButton2.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.propertyTabButton2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.propertyTabButton2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            this.propertyTabButton2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.propertyTabButton2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.propertyTabButton2.Location = new System.Drawing.Point(2, 64);
            this.propertyTabButton2.Name = "propertyTabButton2";
            this.propertyTabButton2.Size = new System.Drawing.Size(75, 60);
            this.propertyTabButton2.TabIndex = 1;
            this.propertyTabButton2.Text = "IdScheduler";
            this.propertyTabButton2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton2.UseVisualStyleBackColor = false;
            // 
            // propertyTabPage2
            // 
            this.propertyTabPage2.Controls.Add(this.groupBox2);
            this.propertyTabPage2.Name = "propertyTabPage2";
            this.propertyTabPage2.NavFlatButton = this.propertyTabButton2;
            this.propertyTabPage2.NavIconId = null;
            this.propertyTabPage2.NavTextId = "IdScheduler";
            this.propertyTabPage2.Size = new System.Drawing.Size(695, 430);
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.comboWeekendDay2);
            this.groupBox2.Controls.Add(this.comboWeekendDay1);
            this.groupBox2.Controls.Add(this.weekendDay2Label);
            this.groupBox2.Controls.Add(this.weekendDay1Label);
            this.groupBox2.Controls.Add(this.cbSecondAccurateSchedulingEnableCheckBox);
            this.groupBox2.Location = new System.Drawing.Point(8, 8);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(400, 116);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "IdUniversalSchedulerSettings";
            // 
            // comboWeekendDay2
            // 
            this.comboWeekendDay2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboWeekendDay2.FormattingEnabled = true;
            this.comboWeekendDay2.Items.AddRange(new object[] {
            "IdSunday",
            "IdMonday",
            "IdTuesday",
            "IdWednesday",
            "IdThursday",
            "IdFriday",
            "IdSaturday"});
            this.comboWeekendDay2.Location = new System.Drawing.Point(110, 81);
            this.comboWeekendDay2.Name = "comboWeekendDay2";
            this.comboWeekendDay2.Size = new System.Drawing.Size(141, 21);
            this.comboWeekendDay2.TabIndex = 4;
            // 
            // comboWeekendDay1
            // 
            this.comboWeekendDay1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboWeekendDay1.FormattingEnabled = true;
            this.comboWeekendDay1.Items.AddRange(new object[] {
            "IdSunday",
            "IdMonday",
            "IdTuesday",
            "IdWednesday",
            "IdThursday",
            "IdFriday",
            "IdSaturday"});
            this.comboWeekendDay1.Location = new System.Drawing.Point(110, 51);
            this.comboWeekendDay1.Name = "comboWeekendDay1";
            this.comboWeekendDay1.Size = new System.Drawing.Size(141, 21);
            this.comboWeekendDay1.TabIndex = 2;
            // 
            // weekendDay2Label
            // 
            this.weekendDay2Label.AutoSize = true;
            this.weekendDay2Label.Location = new System.Drawing.Point(8, 84);
            this.weekendDay2Label.Name = "weekendDay2Label";
            this.weekendDay2Label.Size = new System.Drawing.Size(87, 13);
            this.weekendDay2Label.TabIndex = 3;
            this.weekendDay2Label.Text = "IdWeekendDay2";
            // 
            // weekendDay1Label
            // 
            this.weekendDay1Label.AutoSize = true;
            this.weekendDay1Label.Location = new System.Drawing.Point(8, 54);
            this.weekendDay1Label.Name = "weekendDay1Label";
            this.weekendDay1Label.Size = new System.Drawing.Size(87, 13);
            this.weekendDay1Label.TabIndex = 1;
            this.weekendDay1Label.Text = "IdWeekendDay1";
            // 
            // cbSecondAccurateSchedulingEnableCheckBox
            // 
            this.cbSecondAccurateSchedulingEnableCheckBox.AutoSize = true;
            this.cbSecondAccurateSchedulingEnableCheckBox.Location = new System.Drawing.Point(11, 24);
            this.cbSecondAccurateSchedulingEnableCheckBox.Name = "cbSecondAccurateSchedulingEnableCheckBox";
            this.cbSecondAccurateSchedulingEnableCheckBox.Size = new System.Drawing.Size(197, 17);
            this.cbSecondAccurateSchedulingEnableCheckBox.TabIndex = 0;
            this.cbSecondAccurateSchedulingEnableCheckBox.Text = "IdEnableSecondAccurateScheduling";
            this.cbSecondAccurateSchedulingEnableCheckBox.UseVisualStyleBackColor = true;
            // 
            // propertyTabButton5
            // 
            this.propertyTabButton5.Appearance = System.Windows.Forms.Appearance.Button;
            this.propertyTabButton5.BackColor = System.Drawing.Color.Transparent;
            this.propertyTabButton5.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.propertyTabButton5.FlatAppearance.BorderSize = 0;
            this.propertyTabButton5.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.propertyTabButton5.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.propertyTabButton5.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            this.propertyTabButton5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.propertyTabButton5.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.propertyTabButton5.Location = new System.Drawing.Point(2, 126);
            this.propertyTabButton5.Name = "propertyTabButton5";
            this.propertyTabButton5.Size = new System.Drawing.Size(75, 60);
            this.propertyTabButton5.TabIndex = 4;
            this.propertyTabButton5.Text = "IdEtapUsers";
            this.propertyTabButton5.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton5.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton5.UseVisualStyleBackColor = false;
            // 
            // propertyTabButton6
            // 
            this.propertyTabButton6.Appearance = System.Windows.Forms.Appearance.Button;
            this.propertyTabButton6.BackColor = System.Drawing.Color.Transparent;
            this.propertyTabButton6.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.propertyTabButton6.FlatAppearance.BorderSize = 0;
            this.propertyTabButton6.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.propertyTabButton6.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.propertyTabButton6.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            this.propertyTabButton6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.propertyTabButton6.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.propertyTabButton6.Location = new System.Drawing.Point(2, 312);
            this.propertyTabButton6.Name = "propertyTabButton6";
            this.propertyTabButton6.Size = new System.Drawing.Size(75, 60);
            this.propertyTabButton6.TabIndex = 4;
            this.propertyTabButton6.Text = "IdVoiceSpeed";
            this.propertyTabButton6.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton6.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton6.UseVisualStyleBackColor = false;
            // 
            // propertyTabPage5
            // 
            this.propertyTabPage5.Controls.Add(this.vtpUsersControl);
            this.propertyTabPage5.Name = "propertyTabPage5";
            this.propertyTabPage5.NavFlatButton = this.propertyTabButton5;
            this.propertyTabPage5.NavIconId = null;
            this.propertyTabPage5.NavTextId = "IdEtapUsers";
            this.propertyTabPage5.Padding = new System.Windows.Forms.Padding(4);
            this.propertyTabPage5.Size = new System.Drawing.Size(695, 430);
            // 
            // vtpUsersControl
            // 
            this.vtpUsersControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vtpUsersControl.Location = new System.Drawing.Point(4, 4);
            this.vtpUsersControl.Name = "vtpUsersControl";
            this.vtpUsersControl.Size = new System.Drawing.Size(687, 422);
            this.vtpUsersControl.TabIndex = 0;
            // 
            // propertyTabButton3
            // 
            this.propertyTabButton3.Appearance = System.Windows.Forms.Appearance.Button;
            this.propertyTabButton3.BackColor = System.Drawing.Color.Transparent;
            this.propertyTabButton3.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.propertyTabButton3.FlatAppearance.BorderSize = 0;
            this.propertyTabButton3.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.propertyTabButton3.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.propertyTabButton3.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            this.propertyTabButton3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.propertyTabButton3.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.propertyTabButton3.Location = new System.Drawing.Point(2, 188);
            this.propertyTabButton3.Name = "propertyTabButton3";
            this.propertyTabButton3.Size = new System.Drawing.Size(75, 60);
            this.propertyTabButton3.TabIndex = 5;
            this.propertyTabButton3.Text = "IdPinGroups";
            this.propertyTabButton3.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton3.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton3.UseVisualStyleBackColor = false;
            // 
            // ptpPinGroups
            // 
            this.ptpPinGroups.Controls.Add(this.pinGroupView1);
            this.ptpPinGroups.Name = "ptpPinGroups";
            this.ptpPinGroups.NavFlatButton = this.propertyTabButton3;
            this.ptpPinGroups.NavIconId = null;
            this.ptpPinGroups.NavTextId = "IdPinGroups";
            this.ptpPinGroups.Padding = new System.Windows.Forms.Padding(4);
            this.ptpPinGroups.Size = new System.Drawing.Size(695, 430);
            // 
            // pinGroupView1
            // 
            this.pinGroupView1.DataSource = null;
            this.pinGroupView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pinGroupView1.Location = new System.Drawing.Point(4, 4);
            this.pinGroupView1.Name = "pinGroupView1";
            this.pinGroupView1.Size = new System.Drawing.Size(687, 422);
            this.pinGroupView1.TabIndex = 0;
            // 
            // defaultInterworldLinkQualityGroupBox
            // 
            this.defaultInterworldLinkQualityGroupBox.Controls.Add(this.linkQualityLabel);
            this.defaultInterworldLinkQualityGroupBox.Controls.Add(this.linkQualityComboBox);
            this.defaultInterworldLinkQualityGroupBox.Controls.Add(this.linkDownloadQualityLabel);
            this.defaultInterworldLinkQualityGroupBox.Controls.Add(this.linkDownloadQualityComboBox);
            this.defaultInterworldLinkQualityGroupBox.Controls.Add(this.linkUploadQualityLabel);
            this.defaultInterworldLinkQualityGroupBox.Controls.Add(this.linkUploadQualityComboBox);
            this.defaultInterworldLinkQualityGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.defaultInterworldLinkQualityGroupBox.Location = new System.Drawing.Point(8, 240);
            this.defaultInterworldLinkQualityGroupBox.Margin = new System.Windows.Forms.Padding(4);
            this.defaultInterworldLinkQualityGroupBox.Name = "defaultInterworldLinkQualityGroupBox";
            this.defaultInterworldLinkQualityGroupBox.Size = new System.Drawing.Size(563, 106);
            this.defaultInterworldLinkQualityGroupBox.TabIndex = 19;
            this.defaultInterworldLinkQualityGroupBox.TabStop = false;
            this.defaultInterworldLinkQualityGroupBox.Text = "IdDefaultInterworldLinkQualitySettings";
            // 
            // linkQualityLabel
            // 
            this.linkQualityLabel.AutoSize = true;
            this.linkQualityLabel.Location = new System.Drawing.Point(11, 77);
            this.linkQualityLabel.Name = "linkQualityLabel";
            this.linkQualityLabel.Size = new System.Drawing.Size(114, 13);
            this.linkQualityLabel.TabIndex = 4;
            this.linkQualityLabel.Text = "IdMS1LAN4LinkQuality";
            // 
            // linkQualityComboBox
            // 
            this.linkQualityComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.linkQualityComboBox.FormattingEnabled = true;
            this.linkQualityComboBox.Location = new System.Drawing.Point(216, 74);
            this.linkQualityComboBox.Name = "linkQualityComboBox";
            this.linkQualityComboBox.Size = new System.Drawing.Size(80, 21);
            this.linkQualityComboBox.TabIndex = 5;
            this.linkQualityComboBox.SelectedIndexChanged += new System.EventHandler(this.OnUplinkComboBoxSelectedIndexChanged);
            // 
            // linkDownloadQualityLabel
            // 
            this.linkDownloadQualityLabel.AutoSize = true;
            this.linkDownloadQualityLabel.Location = new System.Drawing.Point(11, 50);
            this.linkDownloadQualityLabel.Name = "linkDownloadQualityLabel";
            this.linkDownloadQualityLabel.Size = new System.Drawing.Size(138, 13);
            this.linkDownloadQualityLabel.TabIndex = 2;
            this.linkDownloadQualityLabel.Text = "IdMS1LAN1DownlinkQuality";
            // 
            // linkDownloadQualityComboBox
            // 
            this.linkDownloadQualityComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.linkDownloadQualityComboBox.FormattingEnabled = true;
            this.linkDownloadQualityComboBox.Location = new System.Drawing.Point(216, 47);
            this.linkDownloadQualityComboBox.Name = "linkDownloadQualityComboBox";
            this.linkDownloadQualityComboBox.Size = new System.Drawing.Size(80, 21);
            this.linkDownloadQualityComboBox.TabIndex = 3;
            this.linkDownloadQualityComboBox.SelectedIndexChanged += new System.EventHandler(this.OnUplinkComboBoxSelectedIndexChanged);
            // 
            // linkUploadQualityLabel
            // 
            this.linkUploadQualityLabel.AutoSize = true;
            this.linkUploadQualityLabel.Location = new System.Drawing.Point(11, 23);
            this.linkUploadQualityLabel.Name = "linkUploadQualityLabel";
            this.linkUploadQualityLabel.Size = new System.Drawing.Size(124, 13);
            this.linkUploadQualityLabel.TabIndex = 0;
            this.linkUploadQualityLabel.Text = "IdMS1LAN1UplinkQuality";
            // 
            // linkUploadQualityComboBox
            // 
            this.linkUploadQualityComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.linkUploadQualityComboBox.FormattingEnabled = true;
            this.linkUploadQualityComboBox.Location = new System.Drawing.Point(216, 20);
            this.linkUploadQualityComboBox.Name = "linkUploadQualityComboBox";
            this.linkUploadQualityComboBox.Size = new System.Drawing.Size(80, 21);
            this.linkUploadQualityComboBox.TabIndex = 1;
            this.linkUploadQualityComboBox.SelectedIndexChanged += new System.EventHandler(this.OnUplinkComboBoxSelectedIndexChanged);
            // 
            // propertyTabButton4
            // 
            this.propertyTabButton4.Appearance = System.Windows.Forms.Appearance.Button;
            this.propertyTabButton4.BackColor = System.Drawing.Color.Transparent;
            this.propertyTabButton4.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.propertyTabButton4.FlatAppearance.BorderSize = 0;
            this.propertyTabButton4.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.propertyTabButton4.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.propertyTabButton4.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            this.propertyTabButton4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.propertyTabButton4.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.propertyTabButton4.Location = new System.Drawing.Point(2, 250);
            this.propertyTabButton4.Name = "propertyTabButton4";
            this.propertyTabButton4.Size = new System.Drawing.Size(75, 60);
            this.propertyTabButton4.TabIndex = 6;
            this.propertyTabButton4.Text = "IdPreambles";
            this.propertyTabButton4.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton4.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton4.UseVisualStyleBackColor = false;
            // 
            // preamblePropertyTabPage
            // 
            this.preamblePropertyTabPage.Controls.Add(this.preamblePanel);
            this.preamblePropertyTabPage.Name = "preamblePropertyTabPage";
            this.preamblePropertyTabPage.NavFlatButton = this.propertyTabButton4;
            this.preamblePropertyTabPage.NavIconId = null;
            this.preamblePropertyTabPage.NavTextId = "IdPreambles";
            this.preamblePropertyTabPage.Padding = new System.Windows.Forms.Padding(4);
            this.preamblePropertyTabPage.Size = new System.Drawing.Size(695, 430);
            // 
            // preamblePanel
            // 
            this.preamblePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.preamblePanel.Location = new System.Drawing.Point(4, 4);
            this.preamblePanel.Name = "preamblePanel";
            this.preamblePanel.Size = new System.Drawing.Size(687, 422);
            this.preamblePanel.TabIndex = 0;
            // 
            // voiceSpeedPanel
            // 
            this.voiceSpeedPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.voiceSpeedPanel.Location = new System.Drawing.Point(4, 4);
            this.voiceSpeedPanel.Name = "voiceSpeedPanel";
            this.voiceSpeedPanel.Size = new System.Drawing.Size(687, 422);
            this.voiceSpeedPanel.TabIndex = 0;
            // 
            // voiceSpeedPropertyTabPage
            // 
            this.voiceSpeedPropertyTabPage.Controls.Add(this.voiceSpeedPanel);
            this.voiceSpeedPropertyTabPage.Name = "voiceSpeedPropertyTabPage";
            this.voiceSpeedPropertyTabPage.NavFlatButton = this.propertyTabButton6;
            this.voiceSpeedPropertyTabPage.NavIconId = null;
            this.voiceSpeedPropertyTabPage.NavTextId = "IdVoiceSpeed";
            this.voiceSpeedPropertyTabPage.Padding = new System.Windows.Forms.Padding(4);
            this.voiceSpeedPropertyTabPage.Size = new System.Drawing.Size(695, 430);
            // 
            // UniversePropertyDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(684, 526);
            this.helpProvider.SetHelpKeyword(this, "Place Holder");
            this.helpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.KeywordIndex);
            this.Name = "UniversePropertyDialog";
            this.Padding = new System.Windows.Forms.Padding(4);
            this.helpProvider.SetShowHelp(this, true);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.propertyTabPage1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ms1StoreDurationSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emergencyPrioritySpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udLockout.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udCancelDelay.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udStoreDuration.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udMaxPageLength.Properties)).EndInit();
            this.propertyTabPage2.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.propertyTabPage5.ResumeLayout(false);
            this.ptpPinGroups.ResumeLayout(false);
            this.defaultInterworldLinkQualityGroupBox.ResumeLayout(false);
            this.defaultInterworldLinkQualityGroupBox.PerformLayout();
            this.preamblePropertyTabPage.ResumeLayout(false);
            this.voiceSpeedPropertyTabPage.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lMaxPageLength;
        private Teltetia.Gui.Base.PropertyTabPage propertyTabPage2;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox cbSecondAccurateSchedulingEnableCheckBox;
        private Teltetia.Gui.Base.PropertyTabButton propertyTabButton2;
        private System.Windows.Forms.ComboBox comboWeekendDay1;
        private System.Windows.Forms.Label weekendDay2Label;
        private System.Windows.Forms.Label weekendDay1Label;
        private System.Windows.Forms.ComboBox comboWeekendDay2;
        private System.Windows.Forms.Label lStoreDuration;
        private System.Windows.Forms.Label lCancelDelay;
        private Teltetia.Gui.Base.PropertyTabPage propertyTabPage5;
        private Teltetia.Gui.Base.PropertyTabButton propertyTabButton5;
        private Teltetia.Gui.Base.PropertyTabButton propertyTabButton6;
        private Teltetia.Gui.Controls.VTPUsersControl vtpUsersControl;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private Teltetia.Gui.Base.PropertyTabPage ptpPinGroups;
        private Teltetia.Gui.Base.PropertyTabButton propertyTabButton3;
        private Teltetia.Gui.Security.PinGroupView pinGroupView1;
        private DevExpress.XtraEditors.SpinEdit udMaxPageLength;
        private DevExpress.XtraEditors.SpinEdit udLockout;
        private DevExpress.XtraEditors.SpinEdit udCancelDelay;
        private DevExpress.XtraEditors.SpinEdit udStoreDuration;
        private System.Windows.Forms.GroupBox defaultInterworldLinkQualityGroupBox;
        private System.Windows.Forms.Label linkDownloadQualityLabel;
        private System.Windows.Forms.ComboBox linkDownloadQualityComboBox;
        private System.Windows.Forms.Label linkUploadQualityLabel;
        private System.Windows.Forms.ComboBox linkUploadQualityComboBox;
        private System.Windows.Forms.Label emergencyPrioritySpinEditRangeLabel;
        private DevExpress.XtraEditors.SpinEdit emergencyPrioritySpinEdit;
        private System.Windows.Forms.Label label8;
        private Teltetia.Gui.Base.PropertyTabPage preamblePropertyTabPage;
        private Teltetia.Gui.Base.PropertyTabPage voiceSpeedPropertyTabPage;
        private Teltetia.Gui.Controls.PreamblePriorityPanel preamblePanel;
        private Teltetia.Gui.Controls.VoiceSpeedPanel voiceSpeedPanel;
        private Teltetia.Gui.Base.PropertyTabButton propertyTabButton4;
        private DevExpress.XtraEditors.SpinEdit ms1StoreDurationSpinEdit;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label linkQualityLabel;
        private System.Windows.Forms.ComboBox linkQualityComboBox;
        private System.Windows.Forms.CheckBox enabledLiveStreamingInterworldPagingCheckBox;
        private System.Windows.Forms.Label liveStreamingDisablesMS1VoipWarningLabel;
        private System.Windows.Forms.CheckBox enableThirdPartyAudioCheckBox;
        private System.Windows.Forms.CheckBox enableAnonymousFTPUserCheckBox;
    }
}
