namespace Teltetia.Gui.Dialogs
{
    partial class WorldPropertyDialog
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
            this.uxpPageCodeCreationControl = new Teltetia.Gui.Controls.PageCodeCreationControl();
            this.ptbZones = new Teltetia.Gui.Base.PropertyTabButton();
            this.ptpZones = new Teltetia.Gui.Base.PropertyTabPage();
            this.uxpZoneCreationControl = new Teltetia.Gui.Controls.ZoneCreationControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ptbZoneControl = new Teltetia.Gui.Base.PropertyTabButton();
            this.zoneLiveControlPropertyTabPage = new Teltetia.Gui.Base.PropertyTabPage();
            this.zoneLiveControl = new Teltetia.Gui.Controls.ZoneLiveControl();
            this.ptbScheduler = new Teltetia.Gui.Base.PropertyTabButton();
            this.schedulerPropertyTabPage = new Teltetia.Gui.Base.PropertyTabPage();
            this.uxpScheduleEventControl = new Teltetia.Gui.Controls.ScheduleEventControl();
            this.ptbTtsSequences = new Teltetia.Gui.Base.PropertyTabButton();
            this.ptpTtsTemplates = new Teltetia.Gui.Base.PropertyTabPage();
            this.uxpTtsConfigurationControl = new Teltetia.Gui.Controls.TtsSequenceConfigurationControl();
            this.ptbAudioBackground = new Teltetia.Gui.Base.PropertyTabButton();
            this.ptbVTPAudioFiles = new Teltetia.Gui.Base.PropertyTabButton();
            this.ptpVtpAudioFiles = new Teltetia.Gui.Base.PropertyTabPage();
            this.uxpVTPAudioFileCreationControl = new Teltetia.Gui.Controls.VTPAudioFileCreationControl();
            this.ptbEmergencyPageCodes = new Teltetia.Gui.Base.PropertyTabButton();
            this.ptpEmergencyPageCodes = new Teltetia.Gui.Base.PropertyTabPage();
            this.uxpEmergencyPageCodeCreationControl = new Teltetia.Gui.Controls.EmergencyPageCodeCreationControl();
            this.ptbEmergencyMessages = new Teltetia.Gui.Base.PropertyTabButton();
            this.ptpEmergencyZones = new Teltetia.Gui.Base.PropertyTabPage();
            this.uxpEmergencyZoneCreationControl = new Teltetia.Gui.Controls.EmergencyZoneCreationControl();
            this.ptbEmergencyZones = new Teltetia.Gui.Base.PropertyTabButton();
            this.ptpEmergencyMessages = new Teltetia.Gui.Base.PropertyTabPage();
            this.uxpEmergencyMessageCreationControl = new Teltetia.Gui.Controls.EmergencyMessageCreationControl();
            this.ptbOptions = new Teltetia.Gui.Base.PropertyTabButton();
            this.ptpOptions = new Teltetia.Gui.Base.PropertyTabPage();
            this.preambleGroupBox = new System.Windows.Forms.GroupBox();
            this.preamblePanel = new Teltetia.Gui.Controls.PreamblePriorityPanel();
            this.zoneSplitGroupBox = new System.Windows.Forms.GroupBox();
            this.numericSpinZoneIDSplit = new System.Windows.Forms.NumericUpDown();
            this.emergencyZoneIDRangeXto255Lable = new System.Windows.Forms.Label();
            this.zoneIDRange1Lable = new System.Windows.Forms.Label();
            this.interworldLinkQualityGroupBox = new System.Windows.Forms.GroupBox();
            this.ms1Lan4LinkQualityLabel = new System.Windows.Forms.Label();
            this.linkComboBox = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.downLinkComboBox = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.uplinkComboBox = new System.Windows.Forms.ComboBox();
            this.SystemMuteGroupBox = new System.Windows.Forms.GroupBox();
            this.btnResetToDefault = new System.Windows.Forms.Button();
            this.txtSystemMute = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.timesyncGroupBox = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cboTimeZone = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtNtpAddress = new System.Windows.Forms.TextBox();
            this.ptpAudiaBackground = new Teltetia.Gui.Base.PropertyTabPage();
            this.uxpAudiaInputSourceCreationControl = new Teltetia.Gui.Controls.TeltetiaCobraNetInputSourceCreationControl();
            this.tabLiveControl.SuspendLayout();
            this.propertyTabControl2.SuspendLayout();
            this.liveControlPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.propertyTabPage1.SuspendLayout();
            this.ptpZones.SuspendLayout();
            this.zoneLiveControlPropertyTabPage.SuspendLayout();
            this.schedulerPropertyTabPage.SuspendLayout();
            this.ptpTtsTemplates.SuspendLayout();
            this.ptpVtpAudioFiles.SuspendLayout();
            this.ptpEmergencyPageCodes.SuspendLayout();
            this.ptpEmergencyZones.SuspendLayout();
            this.ptpEmergencyMessages.SuspendLayout();
            this.ptpOptions.SuspendLayout();
            this.preambleGroupBox.SuspendLayout();
            this.zoneSplitGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericSpinZoneIDSplit)).BeginInit();
            this.interworldLinkQualityGroupBox.SuspendLayout();
            this.SystemMuteGroupBox.SuspendLayout();
            this.timesyncGroupBox.SuspendLayout();
            this.ptpAudiaBackground.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabLiveControl
            // 
            this.tabLiveControl.Size = new System.Drawing.Size(783, 485);
            this.tabLiveControl.Text = "Audio && Live Control";
            // 
            // propertyTabControl2
            // 
            this.propertyTabControl2.Controls.Add(this.panel1);
            this.propertyTabControl2.Location = new System.Drawing.Point(149, 3);
            this.propertyTabControl2.Size = new System.Drawing.Size(631, 479);
            this.propertyTabControl2.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.zoneLiveControlPropertyTabPage,
            this.schedulerPropertyTabPage});
            this.propertyTabControl2.ActiveTabPageChanged += new System.EventHandler(this.OnAudioAndLiveControlTabPageChanged);
            // 
            // gradientUserControl6
            // 
            this.gradientUserControl6.Size = new System.Drawing.Size(142, 479);
            this.gradientUserControl6.Visible = false;
            // 
            // liveControlPanel
            // 
            this.liveControlPanel.Size = new System.Drawing.Size(783, 485);
            // 
            // fillerPanel
            // 
            this.fillerPanel.Location = new System.Drawing.Point(145, 3);
            this.fillerPanel.Size = new System.Drawing.Size(4, 479);
            this.fillerPanel.Visible = false;
            // 
            // tabControl
            // 
            this.tabControl.Location = new System.Drawing.Point(4, 4);
            this.tabControl.SelectedTabPage = this.tabMain;
            this.tabControl.Size = new System.Drawing.Size(894, 717);
            this.tabControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.OnTabControlSelectedTabChanged);
            // 
            // tabMain
            // 
            this.tabMain.Appearance.PageClient.BackColor = System.Drawing.SystemColors.Control;
            this.tabMain.Appearance.PageClient.Options.UseBackColor = true;
            this.tabMain.Size = new System.Drawing.Size(886, 689);
            this.tabMain.Text = "IdConfigurationSettings";
            // 
            // propertyTabControl1
            // 
            this.propertyTabControl1.Size = new System.Drawing.Size(880, 628);
            this.propertyTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.ptpZones,
            this.ptpEmergencyMessages,
            this.ptpEmergencyZones,
            this.ptpEmergencyPageCodes,
            this.ptpVtpAudioFiles,
            this.ptpTtsTemplates,
            this.ptpAudiaBackground,
            this.ptpOptions});
            this.propertyTabControl1.ActiveTabPageChanged += new System.EventHandler(this.propertyTabControl1_ActiveTabPageChanged);
            // 
            // propertyTabPage1
            // 
            this.propertyTabPage1.Controls.Add(this.uxpPageCodeCreationControl);
            this.propertyTabPage1.NavTextId = "IdPageCodes";
            this.propertyTabPage1.Size = new System.Drawing.Size(797, 626);
            // 
            // propertyTabButton1
            // 
            this.propertyTabButton1.Checked = false;
            this.propertyTabButton1.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.propertyTabButton1.FlatAppearance.BorderSize = 0;
            this.propertyTabButton1.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.propertyTabButton1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.propertyTabButton1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            this.propertyTabButton1.TabStop = false;
            this.propertyTabButton1.Text = "IdPageCodes";
            // 
            // deviceDialogStateIndicator
            // 
            this.deviceDialogStateIndicator.Size = new System.Drawing.Size(892, 70);
            // 
            // deviceNameTextBox
            // 
            this.deviceNameTextBox.Size = new System.Drawing.Size(195, 20);
            // 
            // cbId
            // 
            this.cbId.Enabled = false;
            this.cbId.Location = new System.Drawing.Point(724, 23);
            this.cbId.Size = new System.Drawing.Size(149, 21);
            // 
            // descriptionTextBox
            // 
            this.descriptionTextBox.Location = new System.Drawing.Point(210, 23);
            this.descriptionTextBox.Size = new System.Drawing.Size(504, 20);
            // 
            // uxpPageCodeCreationControl
            // 
            this.uxpPageCodeCreationControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uxpPageCodeCreationControl.Location = new System.Drawing.Point(0, 0);
            this.uxpPageCodeCreationControl.Name = "uxpPageCodeCreationControl";
            this.uxpPageCodeCreationControl.Padding = new System.Windows.Forms.Padding(3);
            this.uxpPageCodeCreationControl.Size = new System.Drawing.Size(797, 626);
            this.uxpPageCodeCreationControl.TabIndex = 1;
            // 
            // ptbZones
            // 
            this.ptbZones.Appearance = System.Windows.Forms.Appearance.Button;
            this.ptbZones.BackColor = System.Drawing.Color.Transparent;
            this.ptbZones.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.ptbZones.FlatAppearance.BorderSize = 0;
            this.ptbZones.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.ptbZones.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.ptbZones.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            this.ptbZones.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ptbZones.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.ptbZones.Location = new System.Drawing.Point(2, 64);
            this.ptbZones.Name = "ptbZones";
            this.ptbZones.Size = new System.Drawing.Size(75, 60);
            this.ptbZones.TabIndex = 0;
            this.ptbZones.Text = "IdZones";
            this.ptbZones.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ptbZones.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.ptbZones.UseVisualStyleBackColor = false;
            // 
            // ptpZones
            // 
            this.ptpZones.Controls.Add(this.uxpZoneCreationControl);
            this.ptpZones.Name = "ptpZones";
            this.ptpZones.NavFlatButton = this.ptbZones;
            this.ptpZones.NavIconId = null;
            this.ptpZones.NavTextId = "IdZones";
            this.ptpZones.Size = new System.Drawing.Size(694, 422);
            // 
            // uxpZoneCreationControl
            // 
            this.uxpZoneCreationControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uxpZoneCreationControl.Location = new System.Drawing.Point(0, 0);
            this.uxpZoneCreationControl.Name = "uxpZoneCreationControl";
            this.uxpZoneCreationControl.Padding = new System.Windows.Forms.Padding(3);
            this.uxpZoneCreationControl.Size = new System.Drawing.Size(694, 422);
            this.uxpZoneCreationControl.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(159, 142);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(200, 100);
            this.panel1.TabIndex = 2;
            // 
            // ptbZoneControl
            // 
            this.ptbZoneControl.Appearance = System.Windows.Forms.Appearance.Button;
            this.ptbZoneControl.BackColor = System.Drawing.Color.Transparent;
            this.ptbZoneControl.Checked = true;
            this.ptbZoneControl.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.ptbZoneControl.FlatAppearance.BorderSize = 0;
            this.ptbZoneControl.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.ptbZoneControl.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.ptbZoneControl.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            this.ptbZoneControl.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ptbZoneControl.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.ptbZoneControl.Location = new System.Drawing.Point(2, 2);
            this.ptbZoneControl.Name = "ptbZoneControl";
            this.ptbZoneControl.Size = new System.Drawing.Size(70, 60);
            this.ptbZoneControl.TabIndex = 0;
            this.ptbZoneControl.TabStop = true;
            this.ptbZoneControl.Text = "Zone Levels";
            this.ptbZoneControl.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ptbZoneControl.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.ptbZoneControl.UseVisualStyleBackColor = false;
            // 
            // zoneLiveControlPropertyTabPage
            // 
            this.zoneLiveControlPropertyTabPage.Controls.Add(this.zoneLiveControl);
            this.zoneLiveControlPropertyTabPage.Name = "zoneLiveControlPropertyTabPage";
            this.zoneLiveControlPropertyTabPage.NavFlatButton = this.ptbZoneControl;
            this.zoneLiveControlPropertyTabPage.NavIconId = null;
            this.zoneLiveControlPropertyTabPage.NavTextId = "Zone Levels";
            this.zoneLiveControlPropertyTabPage.Size = new System.Drawing.Size(629, 411);
            // 
            // zoneLiveControl
            // 
            this.zoneLiveControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zoneLiveControl.Location = new System.Drawing.Point(0, 0);
            this.zoneLiveControl.Name = "zoneLiveControl";
            this.zoneLiveControl.Padding = new System.Windows.Forms.Padding(3);
            this.zoneLiveControl.Size = new System.Drawing.Size(629, 411);
            this.zoneLiveControl.TabIndex = 0;
            // 
            // ptbScheduler
            // 
            this.ptbScheduler.Appearance = System.Windows.Forms.Appearance.Button;
            this.ptbScheduler.BackColor = System.Drawing.Color.Transparent;
            this.ptbScheduler.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.ptbScheduler.FlatAppearance.BorderSize = 0;
            this.ptbScheduler.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.ptbScheduler.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.ptbScheduler.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            this.ptbScheduler.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ptbScheduler.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.ptbScheduler.Location = new System.Drawing.Point(74, 2);
            this.ptbScheduler.Name = "ptbScheduler";
            this.ptbScheduler.Size = new System.Drawing.Size(70, 60);
            this.ptbScheduler.TabIndex = 2;
            this.ptbScheduler.Text = "Scheduler";
            this.ptbScheduler.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ptbScheduler.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.ptbScheduler.UseVisualStyleBackColor = false;
            // 
            // schedulerPropertyTabPage
            // 
            this.schedulerPropertyTabPage.Controls.Add(this.uxpScheduleEventControl);
            this.schedulerPropertyTabPage.Name = "schedulerPropertyTabPage";
            this.schedulerPropertyTabPage.NavFlatButton = this.ptbScheduler;
            this.schedulerPropertyTabPage.NavIconId = null;
            this.schedulerPropertyTabPage.NavTextId = "Scheduler";
            this.schedulerPropertyTabPage.Size = new System.Drawing.Size(629, 411);
            // 
            // uxpScheduleEventControl
            // 
            this.uxpScheduleEventControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uxpScheduleEventControl.Location = new System.Drawing.Point(0, 0);
            this.uxpScheduleEventControl.MinimumSize = new System.Drawing.Size(800, 498);
            this.uxpScheduleEventControl.Name = "uxpScheduleEventControl";
            this.uxpScheduleEventControl.Padding = new System.Windows.Forms.Padding(3);
            this.uxpScheduleEventControl.Restricted = false;
            this.uxpScheduleEventControl.SchedulerRequiresRecompileLabelText = "IdScheduleChangesWillRequireASystemRecompile";
            this.uxpScheduleEventControl.Size = new System.Drawing.Size(800, 498);
            this.uxpScheduleEventControl.TabIndex = 2;
            this.uxpScheduleEventControl.SchedulerStateChanged += new System.EventHandler(this.OnSchedulerStateChanged);
            // 
            // ptbTtsSequences
            // 
            this.ptbTtsSequences.Appearance = System.Windows.Forms.Appearance.Button;
            this.ptbTtsSequences.BackColor = System.Drawing.Color.Transparent;
            this.ptbTtsSequences.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.ptbTtsSequences.FlatAppearance.BorderSize = 0;
            this.ptbTtsSequences.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.ptbTtsSequences.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.ptbTtsSequences.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            this.ptbTtsSequences.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ptbTtsSequences.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.ptbTtsSequences.Location = new System.Drawing.Point(2, 374);
            this.ptbTtsSequences.Name = "ptbTtsSequences";
            this.ptbTtsSequences.Size = new System.Drawing.Size(75, 60);
            this.ptbTtsSequences.TabIndex = 0;
            this.ptbTtsSequences.Text = "IdTtsSequences";
            this.ptbTtsSequences.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ptbTtsSequences.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.ptbTtsSequences.UseVisualStyleBackColor = false;
            // 
            // ptpTtsTemplates
            // 
            this.ptpTtsTemplates.Controls.Add(this.uxpTtsConfigurationControl);
            this.ptpTtsTemplates.Name = "ptpTtsTemplates";
            this.ptpTtsTemplates.NavFlatButton = this.ptbTtsSequences;
            this.ptpTtsTemplates.NavIconId = null;
            this.ptpTtsTemplates.NavTextId = "IdTtsSequences";
            this.ptpTtsTemplates.Size = new System.Drawing.Size(694, 422);
            // 
            // uxpTtsConfigurationControl
            // 
            this.uxpTtsConfigurationControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uxpTtsConfigurationControl.Location = new System.Drawing.Point(0, 0);
            this.uxpTtsConfigurationControl.Name = "uxpTtsConfigurationControl";
            this.uxpTtsConfigurationControl.Padding = new System.Windows.Forms.Padding(3);
            this.uxpTtsConfigurationControl.Size = new System.Drawing.Size(694, 422);
            this.uxpTtsConfigurationControl.TabIndex = 0;
            // 
            // ptbAudioBackground
            // 
            this.ptbAudioBackground.Appearance = System.Windows.Forms.Appearance.Button;
            this.ptbAudioBackground.BackColor = System.Drawing.Color.Transparent;
            this.ptbAudioBackground.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.ptbAudioBackground.FlatAppearance.BorderSize = 0;
            this.ptbAudioBackground.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.ptbAudioBackground.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.ptbAudioBackground.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            this.ptbAudioBackground.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ptbAudioBackground.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.ptbAudioBackground.Location = new System.Drawing.Point(2, 436);
            this.ptbAudioBackground.Name = "ptbAudioBackground";
            this.ptbAudioBackground.Size = new System.Drawing.Size(75, 60);
            this.ptbAudioBackground.TabIndex = 0;
            this.ptbAudioBackground.Text = "IdTeltetiaCNInputs";
            this.ptbAudioBackground.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ptbAudioBackground.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.ptbAudioBackground.UseVisualStyleBackColor = false;
            // 
            // ptbVTPAudioFiles
            // 
            this.ptbVTPAudioFiles.Appearance = System.Windows.Forms.Appearance.Button;
            this.ptbVTPAudioFiles.BackColor = System.Drawing.Color.Transparent;
            this.ptbVTPAudioFiles.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.ptbVTPAudioFiles.FlatAppearance.BorderSize = 0;
            this.ptbVTPAudioFiles.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.ptbVTPAudioFiles.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.ptbVTPAudioFiles.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            this.ptbVTPAudioFiles.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ptbVTPAudioFiles.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.ptbVTPAudioFiles.Location = new System.Drawing.Point(2, 312);
            this.ptbVTPAudioFiles.Name = "ptbVTPAudioFiles";
            this.ptbVTPAudioFiles.Size = new System.Drawing.Size(75, 60);
            this.ptbVTPAudioFiles.TabIndex = 0;
            this.ptbVTPAudioFiles.Text = "IdVTPAudioFiles";
            this.ptbVTPAudioFiles.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ptbVTPAudioFiles.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.ptbVTPAudioFiles.UseVisualStyleBackColor = false;
            // 
            // ptpVtpAudioFiles
            // 
            this.ptpVtpAudioFiles.Controls.Add(this.uxpVTPAudioFileCreationControl);
            this.ptpVtpAudioFiles.Name = "ptpVtpAudioFiles";
            this.ptpVtpAudioFiles.NavFlatButton = this.ptbVTPAudioFiles;
            this.ptpVtpAudioFiles.NavIconId = null;
            this.ptpVtpAudioFiles.NavTextId = "IdVTPAudioFiles";
            this.ptpVtpAudioFiles.Size = new System.Drawing.Size(694, 422);
            // 
            // uxpVTPAudioFileCreationControl
            // 
            this.uxpVTPAudioFileCreationControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uxpVTPAudioFileCreationControl.Location = new System.Drawing.Point(0, 0);
            this.uxpVTPAudioFileCreationControl.MaxAudioFileListLength = 120;
            this.uxpVTPAudioFileCreationControl.Name = "uxpVTPAudioFileCreationControl";
            this.uxpVTPAudioFileCreationControl.Padding = new System.Windows.Forms.Padding(3);
            this.uxpVTPAudioFileCreationControl.Size = new System.Drawing.Size(694, 422);
            this.uxpVTPAudioFileCreationControl.TabIndex = 0;
            // 
            // ptbEmergencyPageCodes
            // 
            this.ptbEmergencyPageCodes.Appearance = System.Windows.Forms.Appearance.Button;
            this.ptbEmergencyPageCodes.BackColor = System.Drawing.Color.Transparent;
            this.ptbEmergencyPageCodes.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.ptbEmergencyPageCodes.FlatAppearance.BorderSize = 0;
            this.ptbEmergencyPageCodes.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.ptbEmergencyPageCodes.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.ptbEmergencyPageCodes.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            this.ptbEmergencyPageCodes.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ptbEmergencyPageCodes.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.ptbEmergencyPageCodes.Location = new System.Drawing.Point(2, 250);
            this.ptbEmergencyPageCodes.Name = "ptbEmergencyPageCodes";
            this.ptbEmergencyPageCodes.Size = new System.Drawing.Size(75, 60);
            this.ptbEmergencyPageCodes.TabIndex = 0;
            this.ptbEmergencyPageCodes.Text = "IdEmergencyPageCodes";
            this.ptbEmergencyPageCodes.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ptbEmergencyPageCodes.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.ptbEmergencyPageCodes.UseVisualStyleBackColor = false;
            // 
            // ptpEmergencyPageCodes
            // 
            this.ptpEmergencyPageCodes.Controls.Add(this.uxpEmergencyPageCodeCreationControl);
            this.ptpEmergencyPageCodes.Name = "ptpEmergencyPageCodes";
            this.ptpEmergencyPageCodes.NavFlatButton = this.ptbEmergencyPageCodes;
            this.ptpEmergencyPageCodes.NavIconId = null;
            this.ptpEmergencyPageCodes.NavTextId = "IdEmergencyPageCodes";
            this.ptpEmergencyPageCodes.Size = new System.Drawing.Size(694, 422);
            // 
            // uxpEmergencyPageCodeCreationControl
            // 
            this.uxpEmergencyPageCodeCreationControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uxpEmergencyPageCodeCreationControl.Location = new System.Drawing.Point(0, 0);
            this.uxpEmergencyPageCodeCreationControl.Name = "uxpEmergencyPageCodeCreationControl";
            this.uxpEmergencyPageCodeCreationControl.Padding = new System.Windows.Forms.Padding(3);
            this.uxpEmergencyPageCodeCreationControl.Size = new System.Drawing.Size(694, 422);
            this.uxpEmergencyPageCodeCreationControl.TabIndex = 0;
            // 
            // ptbEmergencyMessages
            // 
            this.ptbEmergencyMessages.Appearance = System.Windows.Forms.Appearance.Button;
            this.ptbEmergencyMessages.BackColor = System.Drawing.Color.Transparent;
            this.ptbEmergencyMessages.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.ptbEmergencyMessages.FlatAppearance.BorderSize = 0;
            this.ptbEmergencyMessages.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.ptbEmergencyMessages.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.ptbEmergencyMessages.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            this.ptbEmergencyMessages.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ptbEmergencyMessages.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.ptbEmergencyMessages.Location = new System.Drawing.Point(2, 126);
            this.ptbEmergencyMessages.Name = "ptbEmergencyMessages";
            this.ptbEmergencyMessages.Size = new System.Drawing.Size(75, 60);
            this.ptbEmergencyMessages.TabIndex = 0;
            this.ptbEmergencyMessages.Text = "IdEmergencyMessages";
            this.ptbEmergencyMessages.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ptbEmergencyMessages.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.ptbEmergencyMessages.UseVisualStyleBackColor = false;
            // 
            // ptpEmergencyZones
            // 
            this.ptpEmergencyZones.Controls.Add(this.uxpEmergencyZoneCreationControl);
            this.ptpEmergencyZones.Name = "ptpEmergencyZones";
            this.ptpEmergencyZones.NavFlatButton = this.ptbEmergencyZones;
            this.ptpEmergencyZones.NavIconId = null;
            this.ptpEmergencyZones.NavTextId = "IdEmergencyZones";
            this.ptpEmergencyZones.Size = new System.Drawing.Size(694, 422);
            // 
            // uxpEmergencyZoneCreationControl
            // 
            this.uxpEmergencyZoneCreationControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uxpEmergencyZoneCreationControl.Location = new System.Drawing.Point(0, 0);
            this.uxpEmergencyZoneCreationControl.Name = "uxpEmergencyZoneCreationControl";
            this.uxpEmergencyZoneCreationControl.Padding = new System.Windows.Forms.Padding(3);
            this.uxpEmergencyZoneCreationControl.Size = new System.Drawing.Size(694, 422);
            this.uxpEmergencyZoneCreationControl.TabIndex = 0;
            // 
            // ptbEmergencyZones
            // 
            this.ptbEmergencyZones.Appearance = System.Windows.Forms.Appearance.Button;
            this.ptbEmergencyZones.BackColor = System.Drawing.Color.Transparent;
            this.ptbEmergencyZones.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.ptbEmergencyZones.FlatAppearance.BorderSize = 0;
            this.ptbEmergencyZones.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.ptbEmergencyZones.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.ptbEmergencyZones.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            this.ptbEmergencyZones.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ptbEmergencyZones.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.ptbEmergencyZones.Location = new System.Drawing.Point(2, 188);
            this.ptbEmergencyZones.Name = "ptbEmergencyZones";
            this.ptbEmergencyZones.Size = new System.Drawing.Size(75, 60);
            this.ptbEmergencyZones.TabIndex = 0;
            this.ptbEmergencyZones.Text = "IdEmergencyZones";
            this.ptbEmergencyZones.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ptbEmergencyZones.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.ptbEmergencyZones.UseVisualStyleBackColor = false;
            // 
            // ptpEmergencyMessages
            // 
            this.ptpEmergencyMessages.Controls.Add(this.uxpEmergencyMessageCreationControl);
            this.ptpEmergencyMessages.Name = "ptpEmergencyMessages";
            this.ptpEmergencyMessages.NavFlatButton = this.ptbEmergencyMessages;
            this.ptpEmergencyMessages.NavIconId = null;
            this.ptpEmergencyMessages.NavTextId = "IdEmergencyMessages";
            this.ptpEmergencyMessages.Size = new System.Drawing.Size(694, 422);
            // 
            // uxpEmergencyMessageCreationControl
            // 
            this.uxpEmergencyMessageCreationControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uxpEmergencyMessageCreationControl.Location = new System.Drawing.Point(0, 0);
            this.uxpEmergencyMessageCreationControl.MaxAudioFileListLength = 120;
            this.uxpEmergencyMessageCreationControl.Name = "uxpEmergencyMessageCreationControl";
            this.uxpEmergencyMessageCreationControl.Padding = new System.Windows.Forms.Padding(3);
            this.uxpEmergencyMessageCreationControl.Size = new System.Drawing.Size(694, 422);
            this.uxpEmergencyMessageCreationControl.TabIndex = 0;
            // 
            // ptbOptions
            // 
            this.ptbOptions.Appearance = System.Windows.Forms.Appearance.Button;
            this.ptbOptions.BackColor = System.Drawing.Color.Transparent;
            this.ptbOptions.Checked = true;
            this.ptbOptions.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.ptbOptions.FlatAppearance.BorderSize = 0;
            this.ptbOptions.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.ptbOptions.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.ptbOptions.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            this.ptbOptions.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ptbOptions.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.ptbOptions.Location = new System.Drawing.Point(2, 498);
            this.ptbOptions.Name = "ptbOptions";
            this.ptbOptions.Size = new System.Drawing.Size(75, 60);
            this.ptbOptions.TabIndex = 0;
            this.ptbOptions.TabStop = true;
            this.ptbOptions.Text = "IdOptions";
            this.ptbOptions.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ptbOptions.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.ptbOptions.UseVisualStyleBackColor = false;
            // 
            // ptpOptions
            // 
            this.ptpOptions.Controls.Add(this.preambleGroupBox);
            this.ptpOptions.Controls.Add(this.zoneSplitGroupBox);
            this.ptpOptions.Controls.Add(this.interworldLinkQualityGroupBox);
            this.ptpOptions.Controls.Add(this.SystemMuteGroupBox);
            this.ptpOptions.Controls.Add(this.timesyncGroupBox);
            this.ptpOptions.Name = "ptpOptions";
            this.ptpOptions.NavFlatButton = this.ptbOptions;
            this.ptpOptions.NavIconId = null;
            this.ptpOptions.NavTextId = "IdOptions";
            this.ptpOptions.Padding = new System.Windows.Forms.Padding(8);
            this.ptpOptions.Size = new System.Drawing.Size(797, 626);
            // 
            // preambleGroupBox
            // 
            this.preambleGroupBox.Controls.Add(this.preamblePanel);
            this.preambleGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.preambleGroupBox.Location = new System.Drawing.Point(8, 307);
            this.preambleGroupBox.Name = "preambleGroupBox";
            this.preambleGroupBox.Padding = new System.Windows.Forms.Padding(8);
            this.preambleGroupBox.Size = new System.Drawing.Size(781, 311);
            this.preambleGroupBox.TabIndex = 4;
            this.preambleGroupBox.TabStop = false;
            this.preambleGroupBox.Text = "IdPreambles";
            // 
            // preamblePanel
            // 
            this.preamblePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.preamblePanel.Location = new System.Drawing.Point(8, 22);
            this.preamblePanel.Name = "preamblePanel";
            this.preamblePanel.Size = new System.Drawing.Size(765, 281);
            this.preamblePanel.TabIndex = 1;
            // 
            // zoneSplitGroupBox
            // 
            this.zoneSplitGroupBox.Controls.Add(this.numericSpinZoneIDSplit);
            this.zoneSplitGroupBox.Controls.Add(this.emergencyZoneIDRangeXto255Lable);
            this.zoneSplitGroupBox.Controls.Add(this.zoneIDRange1Lable);
            this.zoneSplitGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.zoneSplitGroupBox.Location = new System.Drawing.Point(8, 259);
            this.zoneSplitGroupBox.Name = "zoneSplitGroupBox";
            this.zoneSplitGroupBox.Size = new System.Drawing.Size(781, 48);
            this.zoneSplitGroupBox.TabIndex = 3;
            this.zoneSplitGroupBox.TabStop = false;
            this.zoneSplitGroupBox.Text = "IdZoneEmergencyZoneIDConfiguration";
            // 
            // numericSpinZoneIDSplit
            // 
            this.numericSpinZoneIDSplit.Location = new System.Drawing.Point(115, 20);
            this.numericSpinZoneIDSplit.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericSpinZoneIDSplit.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericSpinZoneIDSplit.Name = "numericSpinZoneIDSplit";
            this.numericSpinZoneIDSplit.Size = new System.Drawing.Size(56, 21);
            this.numericSpinZoneIDSplit.TabIndex = 3;
            this.numericSpinZoneIDSplit.Value = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.numericSpinZoneIDSplit.ValueChanged += new System.EventHandler(this.OnZoneSplitValueChanged);
            // 
            // emergencyZoneIDRangeXto255Lable
            // 
            this.emergencyZoneIDRangeXto255Lable.AutoSize = true;
            this.emergencyZoneIDRangeXto255Lable.Location = new System.Drawing.Point(177, 24);
            this.emergencyZoneIDRangeXto255Lable.Name = "emergencyZoneIDRangeXto255Lable";
            this.emergencyZoneIDRangeXto255Lable.Size = new System.Drawing.Size(172, 13);
            this.emergencyZoneIDRangeXto255Lable.TabIndex = 2;
            this.emergencyZoneIDRangeXto255Lable.Text = "Emergency Zone ID Range x : 255";
            // 
            // zoneIDRange1Lable
            // 
            this.zoneIDRange1Lable.AutoSize = true;
            this.zoneIDRange1Lable.Location = new System.Drawing.Point(11, 24);
            this.zoneIDRange1Lable.Name = "zoneIDRange1Lable";
            this.zoneIDRange1Lable.Size = new System.Drawing.Size(101, 13);
            this.zoneIDRange1Lable.TabIndex = 1;
            this.zoneIDRange1Lable.Text = "IdZoneIDRange1To";
            // 
            // interworldLinkQualityGroupBox
            // 
            this.interworldLinkQualityGroupBox.Controls.Add(this.ms1Lan4LinkQualityLabel);
            this.interworldLinkQualityGroupBox.Controls.Add(this.linkComboBox);
            this.interworldLinkQualityGroupBox.Controls.Add(this.label5);
            this.interworldLinkQualityGroupBox.Controls.Add(this.downLinkComboBox);
            this.interworldLinkQualityGroupBox.Controls.Add(this.label4);
            this.interworldLinkQualityGroupBox.Controls.Add(this.uplinkComboBox);
            this.interworldLinkQualityGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.interworldLinkQualityGroupBox.Location = new System.Drawing.Point(8, 147);
            this.interworldLinkQualityGroupBox.Name = "interworldLinkQualityGroupBox";
            this.interworldLinkQualityGroupBox.Size = new System.Drawing.Size(781, 112);
            this.interworldLinkQualityGroupBox.TabIndex = 2;
            this.interworldLinkQualityGroupBox.TabStop = false;
            this.interworldLinkQualityGroupBox.Text = "IdInterworldLinkQualitySettings";
            // 
            // ms1Lan4LinkQualityLabel
            // 
            this.ms1Lan4LinkQualityLabel.AutoSize = true;
            this.ms1Lan4LinkQualityLabel.Location = new System.Drawing.Point(11, 85);
            this.ms1Lan4LinkQualityLabel.Name = "ms1Lan4LinkQualityLabel";
            this.ms1Lan4LinkQualityLabel.Size = new System.Drawing.Size(114, 13);
            this.ms1Lan4LinkQualityLabel.TabIndex = 4;
            this.ms1Lan4LinkQualityLabel.Text = "IdMS1LAN4LinkQuality";
            // 
            // linkComboBox
            // 
            this.linkComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.linkComboBox.FormattingEnabled = true;
            this.linkComboBox.Location = new System.Drawing.Point(202, 82);
            this.linkComboBox.Name = "linkComboBox";
            this.linkComboBox.Size = new System.Drawing.Size(80, 21);
            this.linkComboBox.TabIndex = 5;
            this.linkComboBox.SelectedIndexChanged += new System.EventHandler(this.OnUplinkComboBoxSelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(11, 56);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(138, 13);
            this.label5.TabIndex = 2;
            this.label5.Text = "IdMS1LAN1DownlinkQuality";
            // 
            // downLinkComboBox
            // 
            this.downLinkComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.downLinkComboBox.FormattingEnabled = true;
            this.downLinkComboBox.Location = new System.Drawing.Point(202, 53);
            this.downLinkComboBox.Name = "downLinkComboBox";
            this.downLinkComboBox.Size = new System.Drawing.Size(80, 21);
            this.downLinkComboBox.TabIndex = 3;
            this.downLinkComboBox.SelectedIndexChanged += new System.EventHandler(this.OnUplinkComboBoxSelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(11, 27);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(124, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "IdMS1LAN1UplinkQuality";
            // 
            // uplinkComboBox
            // 
            this.uplinkComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uplinkComboBox.FormattingEnabled = true;
            this.uplinkComboBox.Location = new System.Drawing.Point(202, 24);
            this.uplinkComboBox.Name = "uplinkComboBox";
            this.uplinkComboBox.Size = new System.Drawing.Size(80, 21);
            this.uplinkComboBox.TabIndex = 1;
            this.uplinkComboBox.SelectedIndexChanged += new System.EventHandler(this.OnUplinkComboBoxSelectedIndexChanged);
            // 
            // SystemMuteGroupBox
            // 
            this.SystemMuteGroupBox.Controls.Add(this.btnResetToDefault);
            this.SystemMuteGroupBox.Controls.Add(this.txtSystemMute);
            this.SystemMuteGroupBox.Controls.Add(this.label3);
            this.SystemMuteGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.SystemMuteGroupBox.Location = new System.Drawing.Point(8, 90);
            this.SystemMuteGroupBox.Name = "SystemMuteGroupBox";
            this.SystemMuteGroupBox.Size = new System.Drawing.Size(781, 57);
            this.SystemMuteGroupBox.TabIndex = 1;
            this.SystemMuteGroupBox.TabStop = false;
            this.SystemMuteGroupBox.Text = "IdSystemMute";
            // 
            // btnResetToDefault
            // 
            this.btnResetToDefault.Location = new System.Drawing.Point(480, 26);
            this.btnResetToDefault.Name = "btnResetToDefault";
            this.btnResetToDefault.Size = new System.Drawing.Size(75, 23);
            this.btnResetToDefault.TabIndex = 2;
            this.btnResetToDefault.Text = "IdReset";
            this.btnResetToDefault.UseVisualStyleBackColor = true;
            this.btnResetToDefault.Click += new System.EventHandler(this.OnResetSystemMuteTextButtonClicked);
            // 
            // txtSystemMute
            // 
            this.txtSystemMute.Location = new System.Drawing.Point(115, 27);
            this.txtSystemMute.MaxLength = 30;
            this.txtSystemMute.Name = "txtSystemMute";
            this.txtSystemMute.Size = new System.Drawing.Size(359, 21);
            this.txtSystemMute.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(11, 30);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(98, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "IdSystemMuteText";
            // 
            // timesyncGroupBox
            // 
            this.timesyncGroupBox.Controls.Add(this.label2);
            this.timesyncGroupBox.Controls.Add(this.cboTimeZone);
            this.timesyncGroupBox.Controls.Add(this.label1);
            this.timesyncGroupBox.Controls.Add(this.txtNtpAddress);
            this.timesyncGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.timesyncGroupBox.Location = new System.Drawing.Point(8, 8);
            this.timesyncGroupBox.Name = "timesyncGroupBox";
            this.timesyncGroupBox.Size = new System.Drawing.Size(781, 82);
            this.timesyncGroupBox.TabIndex = 0;
            this.timesyncGroupBox.TabStop = false;
            this.timesyncGroupBox.Text = "IdTimeSync";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(11, 28);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(63, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "IdTimeZone";
            // 
            // cboTimeZone
            // 
            this.cboTimeZone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTimeZone.FormattingEnabled = true;
            this.cboTimeZone.Location = new System.Drawing.Point(115, 25);
            this.cboTimeZone.Name = "cboTimeZone";
            this.cboTimeZone.Size = new System.Drawing.Size(359, 21);
            this.cboTimeZone.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 55);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(66, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "IdNtpServer";
            // 
            // txtNtpAddress
            // 
            this.txtNtpAddress.Location = new System.Drawing.Point(115, 52);
            this.txtNtpAddress.MaxLength = 255;
            this.txtNtpAddress.Name = "txtNtpAddress";
            this.txtNtpAddress.Size = new System.Drawing.Size(359, 21);
            this.txtNtpAddress.TabIndex = 3;
            // 
            // ptpAudiaBackground
            // 
            this.ptpAudiaBackground.Controls.Add(this.uxpAudiaInputSourceCreationControl);
            this.ptpAudiaBackground.Name = "ptpAudiaBackground";
            this.ptpAudiaBackground.NavFlatButton = this.ptbAudioBackground;
            this.ptpAudiaBackground.NavIconId = null;
            this.ptpAudiaBackground.NavTextId = "IdTeltetiaCNInputs";
            this.ptpAudiaBackground.Size = new System.Drawing.Size(694, 422);
            // 
            // uxpAudiaInputSourceCreationControl
            // 
            this.uxpAudiaInputSourceCreationControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uxpAudiaInputSourceCreationControl.Location = new System.Drawing.Point(0, 0);
            this.uxpAudiaInputSourceCreationControl.Name = "uxpAudiaInputSourceCreationControl";
            this.uxpAudiaInputSourceCreationControl.Padding = new System.Windows.Forms.Padding(3);
            this.uxpAudiaInputSourceCreationControl.Restricted = false;
            this.uxpAudiaInputSourceCreationControl.Size = new System.Drawing.Size(694, 422);
            this.uxpAudiaInputSourceCreationControl.TabIndex = 0;
            // 
            // WorldPropertyDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(902, 795);
            this.helpProvider.SetHelpKeyword(this, "");
            this.helpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.KeywordIndex);
            this.helpProvider.SetHelpString(this, "BaseForm");
            this.Name = "WorldPropertyDialog";
            this.Padding = new System.Windows.Forms.Padding(4);
            this.helpProvider.SetShowHelp(this, true);
            this.tabLiveControl.ResumeLayout(false);
            this.propertyTabControl2.ResumeLayout(false);
            this.liveControlPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.propertyTabPage1.ResumeLayout(false);
            this.ptpZones.ResumeLayout(false);
            this.zoneLiveControlPropertyTabPage.ResumeLayout(false);
            this.schedulerPropertyTabPage.ResumeLayout(false);
            this.ptpTtsTemplates.ResumeLayout(false);
            this.ptpVtpAudioFiles.ResumeLayout(false);
            this.ptpEmergencyPageCodes.ResumeLayout(false);
            this.ptpEmergencyZones.ResumeLayout(false);
            this.ptpEmergencyMessages.ResumeLayout(false);
            this.ptpOptions.ResumeLayout(false);
            this.preambleGroupBox.ResumeLayout(false);
            this.zoneSplitGroupBox.ResumeLayout(false);
            this.zoneSplitGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericSpinZoneIDSplit)).EndInit();
            this.interworldLinkQualityGroupBox.ResumeLayout(false);
            this.interworldLinkQualityGroupBox.PerformLayout();
            this.SystemMuteGroupBox.ResumeLayout(false);
            this.SystemMuteGroupBox.PerformLayout();
            this.timesyncGroupBox.ResumeLayout(false);
            this.timesyncGroupBox.PerformLayout();
            this.ptpAudiaBackground.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Teltetia.Gui.Controls.PageCodeCreationControl uxpPageCodeCreationControl;
        private Teltetia.Gui.Base.PropertyTabPage ptpZones;
        private Teltetia.Gui.Base.PropertyTabButton ptbZones;
        private Teltetia.Gui.Controls.ZoneCreationControl uxpZoneCreationControl;
        private System.Windows.Forms.Panel panel1;
        private Teltetia.Gui.Base.PropertyTabPage zoneLiveControlPropertyTabPage;
        private Teltetia.Gui.Base.PropertyTabButton ptbZoneControl;
        private Teltetia.Gui.Controls.ZoneLiveControl zoneLiveControl;
        private Teltetia.Gui.Base.PropertyTabPage schedulerPropertyTabPage;
        private Teltetia.Gui.Controls.ScheduleEventControl uxpScheduleEventControl;
        private Teltetia.Gui.Base.PropertyTabButton ptbScheduler;
        private Teltetia.Gui.Base.PropertyTabPage ptpTtsTemplates;
        private Teltetia.Gui.Base.PropertyTabButton ptbTtsSequences;
        private Teltetia.Gui.Controls.TtsSequenceConfigurationControl uxpTtsConfigurationControl;
        private Teltetia.Gui.Base.PropertyTabButton ptbAudioBackground;
        private Teltetia.Gui.Base.PropertyTabPage ptpVtpAudioFiles;
        private Teltetia.Gui.Base.PropertyTabButton ptbVTPAudioFiles;
        private Teltetia.Gui.Base.PropertyTabPage ptpEmergencyPageCodes;
        private Teltetia.Gui.Base.PropertyTabButton ptbEmergencyPageCodes;
        private Teltetia.Gui.Base.PropertyTabPage ptpEmergencyZones;
        private Teltetia.Gui.Base.PropertyTabButton ptbEmergencyMessages;
        private Teltetia.Gui.Controls.EmergencyZoneCreationControl uxpEmergencyZoneCreationControl;
        private Teltetia.Gui.Controls.EmergencyPageCodeCreationControl uxpEmergencyPageCodeCreationControl;
        private Teltetia.Gui.Base.PropertyTabPage ptpEmergencyMessages;
        private Teltetia.Gui.Base.PropertyTabButton ptbEmergencyZones;
        private Teltetia.Gui.Controls.EmergencyMessageCreationControl uxpEmergencyMessageCreationControl;
        private Teltetia.Gui.Base.PropertyTabPage ptpOptions;
        private Teltetia.Gui.Base.PropertyTabPage ptpAudiaBackground;
        private System.Windows.Forms.ComboBox cboTimeZone;
        private System.Windows.Forms.TextBox txtNtpAddress;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private Teltetia.Gui.Base.PropertyTabButton ptbOptions;
        private Teltetia.Gui.Controls.TeltetiaCobraNetInputSourceCreationControl uxpAudiaInputSourceCreationControl;
        private Teltetia.Gui.Controls.VTPAudioFileCreationControl uxpVTPAudioFileCreationControl;
        private System.Windows.Forms.GroupBox timesyncGroupBox;
        private System.Windows.Forms.GroupBox SystemMuteGroupBox;
        private System.Windows.Forms.TextBox txtSystemMute;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnResetToDefault;
        private System.Windows.Forms.GroupBox interworldLinkQualityGroupBox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox downLinkComboBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox uplinkComboBox;
        private System.Windows.Forms.GroupBox preambleGroupBox;
        private Teltetia.Gui.Controls.PreamblePriorityPanel preamblePanel;
        private System.Windows.Forms.GroupBox zoneSplitGroupBox;
        private System.Windows.Forms.Label emergencyZoneIDRangeXto255Lable;
        private System.Windows.Forms.Label zoneIDRange1Lable;
        private System.Windows.Forms.NumericUpDown numericSpinZoneIDSplit;
        private System.Windows.Forms.Label ms1Lan4LinkQualityLabel;
        private System.Windows.Forms.ComboBox linkComboBox;
    }
}
