namespace Teltetia.Gui
{
    partial class DanTestForm
    {
        private void InitializeComponent()
        {
            this.textBox = new System.Windows.Forms.TextBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.flashingToolStripStatusLabelTest = new Teltetia.Gui.Controls.FlashingToolStripStatusLabel();
            this.startFlashButton = new System.Windows.Forms.Button();
            this.stopFlashButton = new System.Windows.Forms.Button();
            this.setTimeButton = new System.Windows.Forms.Button();
            this.bigTestButton = new System.Windows.Forms.Button();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.smallButton = new System.Windows.Forms.Button();
            this.progressBarEx1 = new Teltetia.Gui.Controls.ProgressBarEx();
            this.trackBar1 = new System.Windows.Forms.TrackBar();
            this.logConfigServiceButton = new System.Windows.Forms.Button();
            this.testTCPActionButton = new System.Windows.Forms.Button();
            this.uxpGenerateScheduleXml = new System.Windows.Forms.Button();
            this.testButtonA = new System.Windows.Forms.Button();
            this.testButtonB = new System.Windows.Forms.Button();
            this.testButtonC = new System.Windows.Forms.Button();
            this.testButtonD = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.logAllConfigBlocksButton = new System.Windows.Forms.Button();
            this.disconnectButton = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.securedButton = new Teltetia.Gui.Controls.SecuredControls.SecuredButton();
            this.enableSecuredButton = new System.Windows.Forms.Button();
            this.restrictSecuredButton = new System.Windows.Forms.Button();
            this.securedListBox1 = new Teltetia.Gui.Controls.SecuredControls.SecuredListBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.zoneActivityGridControl = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.worldGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.zoneGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.sourceGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.pageCodeColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.eventHandleGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.priorityColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.muteModeColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.bundleGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.channelGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.timeoutColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.pagingActivityGridControl = new DevExpress.XtraGrid.GridControl();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn7 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn8 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn9 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn10 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.listenToPagingButton = new System.Windows.Forms.Button();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.button5 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.ioGridControl2 = new Teltetia.Gui.Controls.IO_Monitoring.MeteredIOGridControl();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.symbolFilterGridControl = new DevExpress.XtraGrid.GridControl();
            this.symbolFilerGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn11 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn12 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn13 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn14 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn15 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn16 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn17 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn18 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn19 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn20 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.highRangeSuccessRatioLabel = new System.Windows.Forms.Label();
            this.lowRangeSuccessRatioLabel = new System.Windows.Forms.Label();
            this.highRangeSymbolDecodeLabel = new System.Windows.Forms.Label();
            this.lowRangeSymbolDecodeLabel = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.symbolDecodeGridControl = new DevExpress.XtraGrid.GridControl();
            this.symbolDecodeGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.symbolDecodeGridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.symbolDecodeGridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.symbolDecodeGridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.symbolDecodeGridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.symbolDecodeGridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.symbolDecodeGridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.symbolDecodeGridColumn7 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.symbolDecodeGridColumn8 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.symbolDecodeGridColumn9 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.symbolDecodeGridColumn10 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.highSumSquaredLabel = new System.Windows.Forms.Label();
            this.lowSumSquaredLabel = new System.Windows.Forms.Label();
            this.lowMaxLabel = new System.Windows.Forms.Label();
            this.lowMinLabel = new System.Windows.Forms.Label();
            this.highMaxLabel = new System.Windows.Forms.Label();
            this.highMinLabel = new System.Windows.Forms.Label();
            this.highADCRMSMeter = new Teltetia.Gui.Controls.Meters.Meter();
            this.lowADCRMSMeter = new Teltetia.Gui.Controls.Meters.Meter();
            this.label5 = new System.Windows.Forms.Label();
            this.largestBelievableValueNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.smallestBelievableValueNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.highSumMeter = new Teltetia.Gui.Controls.Meters.Meter();
            this.lowSumMeter = new Teltetia.Gui.Controls.Meters.Meter();
            this.meter40 = new Teltetia.Gui.Controls.Meters.Meter();
            this.meter41 = new Teltetia.Gui.Controls.Meters.Meter();
            this.meter42 = new Teltetia.Gui.Controls.Meters.Meter();
            this.meter22 = new Teltetia.Gui.Controls.Meters.Meter();
            this.meter23 = new Teltetia.Gui.Controls.Meters.Meter();
            this.meter24 = new Teltetia.Gui.Controls.Meters.Meter();
            this.meter25 = new Teltetia.Gui.Controls.Meters.Meter();
            this.meter26 = new Teltetia.Gui.Controls.Meters.Meter();
            this.meter27 = new Teltetia.Gui.Controls.Meters.Meter();
            this.meter28 = new Teltetia.Gui.Controls.Meters.Meter();
            this.meter29 = new Teltetia.Gui.Controls.Meters.Meter();
            this.meter30 = new Teltetia.Gui.Controls.Meters.Meter();
            this.meter31 = new Teltetia.Gui.Controls.Meters.Meter();
            this.meter32 = new Teltetia.Gui.Controls.Meters.Meter();
            this.meter33 = new Teltetia.Gui.Controls.Meters.Meter();
            this.meter34 = new Teltetia.Gui.Controls.Meters.Meter();
            this.meter35 = new Teltetia.Gui.Controls.Meters.Meter();
            this.meter36 = new Teltetia.Gui.Controls.Meters.Meter();
            this.meter37 = new Teltetia.Gui.Controls.Meters.Meter();
            this.meter38 = new Teltetia.Gui.Controls.Meters.Meter();
            this.meter39 = new Teltetia.Gui.Controls.Meters.Meter();
            this.meter21 = new Teltetia.Gui.Controls.Meters.Meter();
            this.meter20 = new Teltetia.Gui.Controls.Meters.Meter();
            this.meter19 = new Teltetia.Gui.Controls.Meters.Meter();
            this.meter18 = new Teltetia.Gui.Controls.Meters.Meter();
            this.meter17 = new Teltetia.Gui.Controls.Meters.Meter();
            this.meter16 = new Teltetia.Gui.Controls.Meters.Meter();
            this.meter15 = new Teltetia.Gui.Controls.Meters.Meter();
            this.meter14 = new Teltetia.Gui.Controls.Meters.Meter();
            this.meter13 = new Teltetia.Gui.Controls.Meters.Meter();
            this.meter12 = new Teltetia.Gui.Controls.Meters.Meter();
            this.meter11 = new Teltetia.Gui.Controls.Meters.Meter();
            this.meter10 = new Teltetia.Gui.Controls.Meters.Meter();
            this.meter9 = new Teltetia.Gui.Controls.Meters.Meter();
            this.meter8 = new Teltetia.Gui.Controls.Meters.Meter();
            this.meter6 = new Teltetia.Gui.Controls.Meters.Meter();
            this.meter7 = new Teltetia.Gui.Controls.Meters.Meter();
            this.meter5 = new Teltetia.Gui.Controls.Meters.Meter();
            this.meter4 = new Teltetia.Gui.Controls.Meters.Meter();
            this.meter3 = new Teltetia.Gui.Controls.Meters.Meter();
            this.meter2 = new Teltetia.Gui.Controls.Meters.Meter();
            this.meter1 = new Teltetia.Gui.Controls.Meters.Meter();
            this.meteringButton = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.macAddressTextBox = new System.Windows.Forms.TextBox();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.willsMeter4 = new Teltetia.Gui.Controls.Meters.Meter();
            this.willsMeter3 = new Teltetia.Gui.Controls.Meters.Meter();
            this.willsMeter2 = new Teltetia.Gui.Controls.Meters.Meter();
            this.willsDeviceIdNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.willsDeviceTypeComboBox = new System.Windows.Forms.ComboBox();
            this.willsAttachDetachButton = new System.Windows.Forms.Button();
            this.willsMeter1 = new Teltetia.Gui.Controls.Meters.Meter();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.queryRepeatingAnnouncementsButton = new System.Windows.Forms.Button();
            this.cancelAllButton = new System.Windows.Forms.Button();
            this.autoRepeatGridControl = new DevExpress.XtraGrid.GridControl();
            this.autoRepeatGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn21 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn22 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn23 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn24 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cancelButton = new System.Windows.Forms.Button();
            this.tabPage7 = new System.Windows.Forms.TabPage();
            this.advancedSettingsGroupBox = new System.Windows.Forms.GroupBox();
            this.averagingLengthlabel = new System.Windows.Forms.Label();
            this.averagingLengthComboBox = new System.Windows.Forms.ComboBox();
            this.stimulusForScheduledTestingGroupBox = new System.Windows.Forms.GroupBox();
            this.stimulusTypeForScheduledTestingComboBox = new System.Windows.Forms.ComboBox();
            this.backgroundEffectForScheduledTestingComboBox = new System.Windows.Forms.ComboBox();
            this.backgroundEffectForScheduledTestingLabel = new System.Windows.Forms.Label();
            this.dbForScheduledTestingLabel = new System.Windows.Forms.Label();
            this.stimulusLevelForScheduledTestingLabel = new System.Windows.Forms.Label();
            this.stimulusLevelForScheduledTestingSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.stimulusTypeForScheduledTestingLabel = new System.Windows.Forms.Label();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.startAutoCharactisationButton = new System.Windows.Forms.Button();
            this.enableStimulusCheckBox = new System.Windows.Forms.CheckBox();
            this.stimulusTypeComboBox = new System.Windows.Forms.ComboBox();
            this.backgroundEffectComboBox = new System.Windows.Forms.ComboBox();
            this.backgroundEffectLabel = new System.Windows.Forms.Label();
            this.dbLabel = new System.Windows.Forms.Label();
            this.stimulusLevelLabel = new System.Windows.Forms.Label();
            this.stimulusLevelSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.stimulusTypeLabel = new System.Windows.Forms.Label();
            this.assistedRadioButton = new System.Windows.Forms.RadioButton();
            this.manualRadioButton = new System.Windows.Forms.RadioButton();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.pinkNoiseComboKnob = new Teltetia.Gui.Controls.ComboKnob();
            this.label12 = new System.Windows.Forms.Label();
            this.button7 = new System.Windows.Forms.Button();
            this.button6 = new System.Windows.Forms.Button();
            this.statusLabel = new System.Windows.Forms.Label();
            this.progressBar3 = new System.Windows.Forms.ProgressBar();
            this.button11 = new System.Windows.Forms.Button();
            this.label16 = new System.Windows.Forms.Label();
            this.scheduleGroupBox = new System.Windows.Forms.GroupBox();
            this.hoursLabel = new System.Windows.Forms.Label();
            this.daysToPerformTestingLabel = new System.Windows.Forms.Label();
            this.enableAlarmsCheckBox = new System.Windows.Forms.CheckBox();
            this.minutesSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.minutesLabel = new System.Windows.Forms.Label();
            this.hoursSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.repeatingEveryLabel = new System.Windows.Forms.Label();
            this.occurenceLabel = new System.Windows.Forms.Label();
            this.occurenceComboBox = new System.Windows.Forms.ComboBox();
            this.daysCheckedListBox = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.startingTimeLabel = new System.Windows.Forms.Label();
            this.finishDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.finishingTimeLabel = new System.Windows.Forms.Label();
            this.startDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.impedanceMonitoringModeGroupBox = new System.Windows.Forms.GroupBox();
            this.scheduledTestingRadioButton = new System.Windows.Forms.RadioButton();
            this.commissioningRadioButton = new System.Windows.Forms.RadioButton();
            this.outputChannelConfigurationGroupBox = new System.Windows.Forms.GroupBox();
            this.advancedSettingsCheckBox = new System.Windows.Forms.CheckBox();
            this.enableImpedanceMonitoringCheckBox = new System.Windows.Forms.CheckBox();
            this.outputChannelComboBox = new System.Windows.Forms.ComboBox();
            this.button8 = new System.Windows.Forms.Button();
            this.button9 = new System.Windows.Forms.Button();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.zoneActivityGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pagingActivityGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.symbolFilterGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.symbolFilerGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.symbolDecodeGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.symbolDecodeGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.largestBelievableValueNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.smallestBelievableValueNumericUpDown)).BeginInit();
            this.tabPage5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.willsDeviceIdNumericUpDown)).BeginInit();
            this.tabPage6.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.autoRepeatGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoRepeatGridView)).BeginInit();
            this.tabPage7.SuspendLayout();
            this.advancedSettingsGroupBox.SuspendLayout();
            this.stimulusForScheduledTestingGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.stimulusLevelForScheduledTestingSpinEdit.Properties)).BeginInit();
            this.groupBox9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.stimulusLevelSpinEdit.Properties)).BeginInit();
            this.groupBox7.SuspendLayout();
            this.scheduleGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.minutesSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hoursSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.daysCheckedListBox)).BeginInit();
            this.impedanceMonitoringModeGroupBox.SuspendLayout();
            this.outputChannelConfigurationGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBox
            // 
            this.textBox.Location = new System.Drawing.Point(45, 166);
            this.textBox.Multiline = true;
            this.textBox.Name = "textBox";
            this.textBox.Size = new System.Drawing.Size(386, 153);
            this.textBox.TabIndex = 3;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.flashingToolStripStatusLabelTest});
            this.statusStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.statusStrip1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.statusStrip1.Location = new System.Drawing.Point(0, 1023);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1927, 22);
            this.statusStrip1.TabIndex = 5;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // flashingToolStripStatusLabelTest
            // 
            this.flashingToolStripStatusLabelTest.FlashBackColor = System.Drawing.Color.Orange;
            this.flashingToolStripStatusLabelTest.FlashForeColor = System.Drawing.Color.Black;
            this.flashingToolStripStatusLabelTest.FlashInverval = 500;
            this.flashingToolStripStatusLabelTest.Name = "flashingToolStripStatusLabelTest";
            this.flashingToolStripStatusLabelTest.Size = new System.Drawing.Size(82, 17);
            this.flashingToolStripStatusLabelTest.Text = "Flashing Label";
            // 
            // startFlashButton
            // 
            this.startFlashButton.Location = new System.Drawing.Point(38, 496);
            this.startFlashButton.Name = "startFlashButton";
            this.startFlashButton.Size = new System.Drawing.Size(75, 23);
            this.startFlashButton.TabIndex = 6;
            this.startFlashButton.Text = "Start Flash";
            this.startFlashButton.UseVisualStyleBackColor = true;
            this.startFlashButton.Click += new System.EventHandler(this.OnStartFlashButtonClicked);
            // 
            // stopFlashButton
            // 
            this.stopFlashButton.Location = new System.Drawing.Point(119, 496);
            this.stopFlashButton.Name = "stopFlashButton";
            this.stopFlashButton.Size = new System.Drawing.Size(75, 23);
            this.stopFlashButton.TabIndex = 7;
            this.stopFlashButton.Text = "Stop Flash";
            this.stopFlashButton.UseVisualStyleBackColor = true;
            this.stopFlashButton.Click += new System.EventHandler(this.OnStopFlashButtonClicked);
            // 
            // setTimeButton
            // 
            this.setTimeButton.Location = new System.Drawing.Point(223, 464);
            this.setTimeButton.Name = "setTimeButton";
            this.setTimeButton.Size = new System.Drawing.Size(75, 23);
            this.setTimeButton.TabIndex = 8;
            this.setTimeButton.Text = "Set Time";
            this.setTimeButton.UseVisualStyleBackColor = true;
            this.setTimeButton.Click += new System.EventHandler(this.SetTimeButtonClicked);
            // 
            // bigTestButton
            // 
            this.bigTestButton.Location = new System.Drawing.Point(45, 325);
            this.bigTestButton.Name = "bigTestButton";
            this.bigTestButton.Size = new System.Drawing.Size(253, 104);
            this.bigTestButton.TabIndex = 9;
            this.bigTestButton.Text = "Big Test Button";
            this.bigTestButton.UseVisualStyleBackColor = true;
            this.bigTestButton.Click += new System.EventHandler(this.OnBigTestButtonClicked);
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(45, 435);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(519, 23);
            this.progressBar.TabIndex = 10;
            // 
            // smallButton
            // 
            this.smallButton.Location = new System.Drawing.Point(304, 325);
            this.smallButton.Name = "smallButton";
            this.smallButton.Size = new System.Drawing.Size(127, 104);
            this.smallButton.TabIndex = 11;
            this.smallButton.Text = "Small Test Button";
            this.smallButton.UseVisualStyleBackColor = true;
            this.smallButton.Click += new System.EventHandler(this.OnSmallTestButtonClicked);
            // 
            // progressBarEx1
            // 
            this.progressBarEx1.BackgroundGradientLeftColor = System.Drawing.Color.Black;
            this.progressBarEx1.BackgroundGradientRightColor = System.Drawing.Color.White;
            this.progressBarEx1.Location = new System.Drawing.Point(574, 124);
            this.progressBarEx1.Name = "progressBarEx1";
            this.progressBarEx1.Percentage = 1F;
            this.progressBarEx1.Size = new System.Drawing.Size(453, 36);
            this.progressBarEx1.TabIndex = 20;
            this.progressBarEx1.Text = " ";
            // 
            // trackBar1
            // 
            this.trackBar1.Location = new System.Drawing.Point(574, 166);
            this.trackBar1.Maximum = 100;
            this.trackBar1.Name = "trackBar1";
            this.trackBar1.Size = new System.Drawing.Size(453, 45);
            this.trackBar1.TabIndex = 21;
            this.trackBar1.ValueChanged += new System.EventHandler(this.OnTrackbarValueChanged);
            // 
            // logConfigServiceButton
            // 
            this.logConfigServiceButton.Location = new System.Drawing.Point(810, 17);
            this.logConfigServiceButton.Name = "logConfigServiceButton";
            this.logConfigServiceButton.Size = new System.Drawing.Size(202, 23);
            this.logConfigServiceButton.TabIndex = 22;
            this.logConfigServiceButton.Text = "Log Config Service";
            this.logConfigServiceButton.UseVisualStyleBackColor = true;
            this.logConfigServiceButton.Click += new System.EventHandler(this.OnLogConfigServiceButtonClicked);
            // 
            // testTCPActionButton
            // 
            this.testTCPActionButton.Location = new System.Drawing.Point(304, 464);
            this.testTCPActionButton.Name = "testTCPActionButton";
            this.testTCPActionButton.Size = new System.Drawing.Size(120, 23);
            this.testTCPActionButton.TabIndex = 23;
            this.testTCPActionButton.Text = "TestTCPAction";
            this.testTCPActionButton.UseVisualStyleBackColor = true;
            this.testTCPActionButton.Click += new System.EventHandler(this.OnTestTCPActionButtonClicked);
            // 
            // uxpGenerateScheduleXml
            // 
            this.uxpGenerateScheduleXml.Location = new System.Drawing.Point(223, 496);
            this.uxpGenerateScheduleXml.Name = "uxpGenerateScheduleXml";
            this.uxpGenerateScheduleXml.Size = new System.Drawing.Size(138, 23);
            this.uxpGenerateScheduleXml.TabIndex = 24;
            this.uxpGenerateScheduleXml.Text = "Generate Schedule Xml";
            this.uxpGenerateScheduleXml.UseVisualStyleBackColor = true;
            this.uxpGenerateScheduleXml.Click += new System.EventHandler(this.uxpGenerateScheduleXml_Click);
            // 
            // testButtonA
            // 
            this.testButtonA.Location = new System.Drawing.Point(709, 95);
            this.testButtonA.Name = "testButtonA";
            this.testButtonA.Size = new System.Drawing.Size(75, 23);
            this.testButtonA.TabIndex = 25;
            this.testButtonA.Text = "Test A";
            this.testButtonA.UseVisualStyleBackColor = true;
            this.testButtonA.Click += new System.EventHandler(this.OnTestButtonAClicked);
            // 
            // testButtonB
            // 
            this.testButtonB.Location = new System.Drawing.Point(790, 95);
            this.testButtonB.Name = "testButtonB";
            this.testButtonB.Size = new System.Drawing.Size(75, 23);
            this.testButtonB.TabIndex = 26;
            this.testButtonB.Text = "Test B";
            this.testButtonB.UseVisualStyleBackColor = true;
            this.testButtonB.Click += new System.EventHandler(this.OnTestButtonBClicked);
            // 
            // testButtonC
            // 
            this.testButtonC.Location = new System.Drawing.Point(871, 95);
            this.testButtonC.Name = "testButtonC";
            this.testButtonC.Size = new System.Drawing.Size(75, 23);
            this.testButtonC.TabIndex = 27;
            this.testButtonC.Text = "Test C";
            this.testButtonC.UseVisualStyleBackColor = true;
            this.testButtonC.Click += new System.EventHandler(this.OnTestButtonCClicked);
            // 
            // testButtonD
            // 
            this.testButtonD.Location = new System.Drawing.Point(952, 95);
            this.testButtonD.Name = "testButtonD";
            this.testButtonD.Size = new System.Drawing.Size(75, 23);
            this.testButtonD.TabIndex = 28;
            this.testButtonD.Text = "Test D";
            this.testButtonD.UseVisualStyleBackColor = true;
            this.testButtonD.Click += new System.EventHandler(this.OnTestButtonDClicked);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(218, 102);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 30;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // logAllConfigBlocksButton
            // 
            this.logAllConfigBlocksButton.Location = new System.Drawing.Point(749, 45);
            this.logAllConfigBlocksButton.Name = "logAllConfigBlocksButton";
            this.logAllConfigBlocksButton.Size = new System.Drawing.Size(197, 23);
            this.logAllConfigBlocksButton.TabIndex = 31;
            this.logAllConfigBlocksButton.Text = "Log All Config Blocks";
            this.logAllConfigBlocksButton.UseVisualStyleBackColor = true;
            this.logAllConfigBlocksButton.Click += new System.EventHandler(this.OnLogConfigBlocksButtonClicked);
            // 
            // disconnectButton
            // 
            this.disconnectButton.Location = new System.Drawing.Point(648, 17);
            this.disconnectButton.Name = "disconnectButton";
            this.disconnectButton.Size = new System.Drawing.Size(75, 23);
            this.disconnectButton.TabIndex = 32;
            this.disconnectButton.Text = "Disconnect";
            this.disconnectButton.UseVisualStyleBackColor = true;
            this.disconnectButton.Click += new System.EventHandler(this.OnDisconnectButtonClicked);
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(729, 17);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(75, 23);
            this.button4.TabIndex = 33;
            this.button4.Text = "button4";
            this.button4.UseVisualStyleBackColor = true;
            // 
            // securedButton
            // 
            this.securedButton.Enabled = false;
            this.securedButton.Location = new System.Drawing.Point(413, 6);
            this.securedButton.Name = "securedButton";
            this.securedButton.Restricted = false;
            this.securedButton.Size = new System.Drawing.Size(120, 34);
            this.securedButton.TabIndex = 39;
            this.securedButton.Text = "Secure Button";
            this.securedButton.UseVisualStyleBackColor = true;
            this.securedButton.Click += new System.EventHandler(this.securedButton1_Click);
            // 
            // enableSecuredButton
            // 
            this.enableSecuredButton.Location = new System.Drawing.Point(582, 216);
            this.enableSecuredButton.Name = "enableSecuredButton";
            this.enableSecuredButton.Size = new System.Drawing.Size(75, 23);
            this.enableSecuredButton.TabIndex = 40;
            this.enableSecuredButton.Text = "Enable";
            this.enableSecuredButton.UseVisualStyleBackColor = true;
            this.enableSecuredButton.Click += new System.EventHandler(this.enableSecuredButton_Click);
            // 
            // restrictSecuredButton
            // 
            this.restrictSecuredButton.Location = new System.Drawing.Point(582, 245);
            this.restrictSecuredButton.Name = "restrictSecuredButton";
            this.restrictSecuredButton.Size = new System.Drawing.Size(75, 23);
            this.restrictSecuredButton.TabIndex = 41;
            this.restrictSecuredButton.Text = "Restrict";
            this.restrictSecuredButton.UseVisualStyleBackColor = true;
            this.restrictSecuredButton.Click += new System.EventHandler(this.restrictSecuredButton_Click);
            // 
            // securedListBox1
            // 
            this.securedListBox1.FormattingEnabled = true;
            this.securedListBox1.Items.AddRange(new object[] {
            "A",
            "B",
            "C",
            "D",
            "E",
            "F",
            "G",
            "H",
            "I",
            "J",
            "K",
            "L",
            "M",
            "N",
            "O",
            "P",
            "Q",
            "RS",
            "T",
            "U",
            "V",
            "W",
            "X",
            "Y",
            "Z"});
            this.securedListBox1.Location = new System.Drawing.Point(709, 216);
            this.securedListBox1.Name = "securedListBox1";
            this.securedListBox1.Restricted = false;
            this.securedListBox1.Size = new System.Drawing.Size(376, 290);
            this.securedListBox1.TabIndex = 42;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Controls.Add(this.tabPage6);
            this.tabControl1.Controls.Add(this.tabPage7);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1927, 1023);
            this.tabControl1.TabIndex = 43;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.splitContainer1);
            this.tabPage3.Controls.Add(this.panel1);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(1919, 997);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Paging";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 42);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.zoneActivityGridControl);
            this.splitContainer1.Panel1.Controls.Add(this.panel3);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.pagingActivityGridControl);
            this.splitContainer1.Panel2.Controls.Add(this.panel2);
            this.splitContainer1.Size = new System.Drawing.Size(1919, 955);
            this.splitContainer1.SplitterDistance = 366;
            this.splitContainer1.TabIndex = 3;
            // 
            // zoneActivityGridControl
            // 
            this.zoneActivityGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zoneActivityGridControl.Location = new System.Drawing.Point(0, 20);
            this.zoneActivityGridControl.MainView = this.gridView1;
            this.zoneActivityGridControl.Name = "zoneActivityGridControl";
            this.zoneActivityGridControl.Size = new System.Drawing.Size(1919, 346);
            this.zoneActivityGridControl.TabIndex = 0;
            this.zoneActivityGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.worldGridColumn,
            this.zoneGridColumn,
            this.sourceGridColumn,
            this.pageCodeColumn,
            this.eventHandleGridColumn,
            this.priorityColumn,
            this.muteModeColumn,
            this.bundleGridColumn,
            this.channelGridColumn,
            this.timeoutColumn});
            this.gridView1.GridControl = this.zoneActivityGridControl;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // worldGridColumn
            // 
            this.worldGridColumn.AppearanceCell.Options.UseTextOptions = true;
            this.worldGridColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.worldGridColumn.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.worldGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.worldGridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.worldGridColumn.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.worldGridColumn.Caption = "World";
            this.worldGridColumn.FieldName = "World";
            this.worldGridColumn.Name = "worldGridColumn";
            this.worldGridColumn.Visible = true;
            this.worldGridColumn.VisibleIndex = 0;
            // 
            // zoneGridColumn
            // 
            this.zoneGridColumn.AppearanceCell.Options.UseTextOptions = true;
            this.zoneGridColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.zoneGridColumn.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.zoneGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.zoneGridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.zoneGridColumn.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.zoneGridColumn.Caption = "Zone";
            this.zoneGridColumn.FieldName = "Zone";
            this.zoneGridColumn.Name = "zoneGridColumn";
            this.zoneGridColumn.Visible = true;
            this.zoneGridColumn.VisibleIndex = 1;
            // 
            // sourceGridColumn
            // 
            this.sourceGridColumn.AppearanceCell.Options.UseTextOptions = true;
            this.sourceGridColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.sourceGridColumn.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.sourceGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.sourceGridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.sourceGridColumn.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.sourceGridColumn.Caption = "Source";
            this.sourceGridColumn.FieldName = "Source";
            this.sourceGridColumn.Name = "sourceGridColumn";
            this.sourceGridColumn.Visible = true;
            this.sourceGridColumn.VisibleIndex = 2;
            // 
            // pageCodeColumn
            // 
            this.pageCodeColumn.AppearanceCell.Options.UseTextOptions = true;
            this.pageCodeColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.pageCodeColumn.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.pageCodeColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.pageCodeColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.pageCodeColumn.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.pageCodeColumn.Caption = "Page Code";
            this.pageCodeColumn.FieldName = "PageCode";
            this.pageCodeColumn.Name = "pageCodeColumn";
            this.pageCodeColumn.Visible = true;
            this.pageCodeColumn.VisibleIndex = 3;
            // 
            // eventHandleGridColumn
            // 
            this.eventHandleGridColumn.AppearanceCell.Options.UseTextOptions = true;
            this.eventHandleGridColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.eventHandleGridColumn.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.eventHandleGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.eventHandleGridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.eventHandleGridColumn.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.eventHandleGridColumn.Caption = "Event Handle";
            this.eventHandleGridColumn.FieldName = "EventHandle";
            this.eventHandleGridColumn.Name = "eventHandleGridColumn";
            this.eventHandleGridColumn.Visible = true;
            this.eventHandleGridColumn.VisibleIndex = 4;
            // 
            // priorityColumn
            // 
            this.priorityColumn.AppearanceCell.Options.UseTextOptions = true;
            this.priorityColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.priorityColumn.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.priorityColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.priorityColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.priorityColumn.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.priorityColumn.Caption = "Priority";
            this.priorityColumn.FieldName = "Priority";
            this.priorityColumn.Name = "priorityColumn";
            this.priorityColumn.Visible = true;
            this.priorityColumn.VisibleIndex = 5;
            // 
            // muteModeColumn
            // 
            this.muteModeColumn.AppearanceCell.Options.UseTextOptions = true;
            this.muteModeColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.muteModeColumn.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.muteModeColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.muteModeColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.muteModeColumn.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.muteModeColumn.Caption = "Mute Mode";
            this.muteModeColumn.FieldName = "MuteMode";
            this.muteModeColumn.Name = "muteModeColumn";
            this.muteModeColumn.Visible = true;
            this.muteModeColumn.VisibleIndex = 6;
            // 
            // bundleGridColumn
            // 
            this.bundleGridColumn.AppearanceCell.Options.UseTextOptions = true;
            this.bundleGridColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.bundleGridColumn.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.bundleGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.bundleGridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.bundleGridColumn.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.bundleGridColumn.Caption = "Bundle";
            this.bundleGridColumn.FieldName = "Bundle";
            this.bundleGridColumn.Name = "bundleGridColumn";
            this.bundleGridColumn.Visible = true;
            this.bundleGridColumn.VisibleIndex = 7;
            // 
            // channelGridColumn
            // 
            this.channelGridColumn.AppearanceCell.Options.UseTextOptions = true;
            this.channelGridColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.channelGridColumn.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.channelGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.channelGridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.channelGridColumn.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.channelGridColumn.Caption = "Channel";
            this.channelGridColumn.FieldName = "Channel";
            this.channelGridColumn.Name = "channelGridColumn";
            this.channelGridColumn.Visible = true;
            this.channelGridColumn.VisibleIndex = 8;
            // 
            // timeoutColumn
            // 
            this.timeoutColumn.AppearanceCell.Options.UseTextOptions = true;
            this.timeoutColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.timeoutColumn.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.timeoutColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.timeoutColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.timeoutColumn.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.timeoutColumn.Caption = "Timeout";
            this.timeoutColumn.FieldName = "Timeout";
            this.timeoutColumn.Name = "timeoutColumn";
            this.timeoutColumn.Visible = true;
            this.timeoutColumn.VisibleIndex = 9;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.label2);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(1919, 20);
            this.panel3.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 4);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(82, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Zone Activity";
            // 
            // pagingActivityGridControl
            // 
            this.pagingActivityGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pagingActivityGridControl.Location = new System.Drawing.Point(0, 20);
            this.pagingActivityGridControl.MainView = this.gridView2;
            this.pagingActivityGridControl.Name = "pagingActivityGridControl";
            this.pagingActivityGridControl.Size = new System.Drawing.Size(1919, 565);
            this.pagingActivityGridControl.TabIndex = 2;
            this.pagingActivityGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView2});
            // 
            // gridView2
            // 
            this.gridView2.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn2,
            this.gridColumn3,
            this.gridColumn4,
            this.gridColumn5,
            this.gridColumn6,
            this.gridColumn7,
            this.gridColumn8,
            this.gridColumn9,
            this.gridColumn10});
            this.gridView2.GridControl = this.pagingActivityGridControl;
            this.gridView2.Name = "gridView2";
            this.gridView2.OptionsCustomization.AllowFilter = false;
            this.gridView2.OptionsDetail.EnableMasterViewMode = false;
            this.gridView2.OptionsView.ShowGroupPanel = false;
            // 
            // gridColumn1
            // 
            this.gridColumn1.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn1.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn1.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn1.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn1.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn1.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn1.Caption = "World";
            this.gridColumn1.FieldName = "World";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            // 
            // gridColumn2
            // 
            this.gridColumn2.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn2.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn2.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn2.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn2.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn2.Caption = "Zones";
            this.gridColumn2.FieldName = "ZonesString";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 1;
            // 
            // gridColumn3
            // 
            this.gridColumn3.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn3.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn3.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn3.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn3.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn3.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn3.Caption = "Source";
            this.gridColumn3.FieldName = "Source";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 2;
            // 
            // gridColumn4
            // 
            this.gridColumn4.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn4.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn4.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn4.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn4.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn4.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn4.Caption = "Page Code";
            this.gridColumn4.FieldName = "PageCode";
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.Visible = true;
            this.gridColumn4.VisibleIndex = 3;
            // 
            // gridColumn5
            // 
            this.gridColumn5.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn5.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn5.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn5.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn5.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn5.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn5.Caption = "Event Handle";
            this.gridColumn5.FieldName = "EventHandle";
            this.gridColumn5.Name = "gridColumn5";
            this.gridColumn5.Visible = true;
            this.gridColumn5.VisibleIndex = 4;
            // 
            // gridColumn6
            // 
            this.gridColumn6.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn6.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn6.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn6.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn6.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn6.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn6.Caption = "Priority";
            this.gridColumn6.FieldName = "Priority";
            this.gridColumn6.Name = "gridColumn6";
            this.gridColumn6.Visible = true;
            this.gridColumn6.VisibleIndex = 5;
            // 
            // gridColumn7
            // 
            this.gridColumn7.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn7.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn7.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn7.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn7.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn7.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn7.Caption = "Mute Mode";
            this.gridColumn7.FieldName = "MuteMode";
            this.gridColumn7.Name = "gridColumn7";
            this.gridColumn7.Visible = true;
            this.gridColumn7.VisibleIndex = 6;
            // 
            // gridColumn8
            // 
            this.gridColumn8.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn8.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn8.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn8.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn8.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn8.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn8.Caption = "Bundle";
            this.gridColumn8.FieldName = "Bundle";
            this.gridColumn8.Name = "gridColumn8";
            this.gridColumn8.Visible = true;
            this.gridColumn8.VisibleIndex = 7;
            // 
            // gridColumn9
            // 
            this.gridColumn9.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn9.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn9.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn9.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn9.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn9.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn9.Caption = "Channel";
            this.gridColumn9.FieldName = "Channel";
            this.gridColumn9.Name = "gridColumn9";
            this.gridColumn9.Visible = true;
            this.gridColumn9.VisibleIndex = 8;
            // 
            // gridColumn10
            // 
            this.gridColumn10.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn10.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn10.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn10.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn10.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn10.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn10.Caption = "Timeout";
            this.gridColumn10.FieldName = "Timeout";
            this.gridColumn10.Name = "gridColumn10";
            this.gridColumn10.Visible = true;
            this.gridColumn10.VisibleIndex = 9;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1919, 20);
            this.panel2.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(6, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "All Active Pages";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.listenToPagingButton);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1919, 42);
            this.panel1.TabIndex = 1;
            // 
            // listenToPagingButton
            // 
            this.listenToPagingButton.Location = new System.Drawing.Point(8, 9);
            this.listenToPagingButton.Name = "listenToPagingButton";
            this.listenToPagingButton.Size = new System.Drawing.Size(75, 23);
            this.listenToPagingButton.TabIndex = 0;
            this.listenToPagingButton.Text = "Start";
            this.listenToPagingButton.UseVisualStyleBackColor = true;
            this.listenToPagingButton.Click += new System.EventHandler(this.OnListenToPagingButtonClicked);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.button5);
            this.tabPage1.Controls.Add(this.button3);
            this.tabPage1.Controls.Add(this.button2);
            this.tabPage1.Controls.Add(this.ioGridControl2);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(1919, 997);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "New Test Form";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // button5
            // 
            this.button5.Location = new System.Drawing.Point(183, 402);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(75, 23);
            this.button5.TabIndex = 3;
            this.button5.Text = "Populate";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(372, 402);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(75, 23);
            this.button3.TabIndex = 2;
            this.button3.Text = "Stop";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(280, 402);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 1;
            this.button2.Text = "Start";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // ioGridControl2
            // 
            this.ioGridControl2.ChannelColumnLeftAligned = false;
            this.ioGridControl2.Location = new System.Drawing.Point(0, 0);
            this.ioGridControl2.Name = "ioGridControl2";
            this.ioGridControl2.Size = new System.Drawing.Size(1109, 363);
            this.ioGridControl2.TabIndex = 0;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.button1);
            this.tabPage2.Controls.Add(this.securedListBox1);
            this.tabPage2.Controls.Add(this.logAllConfigBlocksButton);
            this.tabPage2.Controls.Add(this.smallButton);
            this.tabPage2.Controls.Add(this.textBox);
            this.tabPage2.Controls.Add(this.progressBar);
            this.tabPage2.Controls.Add(this.progressBarEx1);
            this.tabPage2.Controls.Add(this.restrictSecuredButton);
            this.tabPage2.Controls.Add(this.disconnectButton);
            this.tabPage2.Controls.Add(this.uxpGenerateScheduleXml);
            this.tabPage2.Controls.Add(this.testButtonD);
            this.tabPage2.Controls.Add(this.startFlashButton);
            this.tabPage2.Controls.Add(this.bigTestButton);
            this.tabPage2.Controls.Add(this.testButtonA);
            this.tabPage2.Controls.Add(this.trackBar1);
            this.tabPage2.Controls.Add(this.enableSecuredButton);
            this.tabPage2.Controls.Add(this.button4);
            this.tabPage2.Controls.Add(this.testTCPActionButton);
            this.tabPage2.Controls.Add(this.testButtonC);
            this.tabPage2.Controls.Add(this.stopFlashButton);
            this.tabPage2.Controls.Add(this.setTimeButton);
            this.tabPage2.Controls.Add(this.testButtonB);
            this.tabPage2.Controls.Add(this.logConfigServiceButton);
            this.tabPage2.Controls.Add(this.securedButton);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(1919, 997);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Old Test Form";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.label11);
            this.tabPage4.Controls.Add(this.label10);
            this.tabPage4.Controls.Add(this.label9);
            this.tabPage4.Controls.Add(this.label8);
            this.tabPage4.Controls.Add(this.symbolFilterGridControl);
            this.tabPage4.Controls.Add(this.highRangeSuccessRatioLabel);
            this.tabPage4.Controls.Add(this.lowRangeSuccessRatioLabel);
            this.tabPage4.Controls.Add(this.highRangeSymbolDecodeLabel);
            this.tabPage4.Controls.Add(this.lowRangeSymbolDecodeLabel);
            this.tabPage4.Controls.Add(this.label7);
            this.tabPage4.Controls.Add(this.label6);
            this.tabPage4.Controls.Add(this.symbolDecodeGridControl);
            this.tabPage4.Controls.Add(this.highSumSquaredLabel);
            this.tabPage4.Controls.Add(this.lowSumSquaredLabel);
            this.tabPage4.Controls.Add(this.lowMaxLabel);
            this.tabPage4.Controls.Add(this.lowMinLabel);
            this.tabPage4.Controls.Add(this.highMaxLabel);
            this.tabPage4.Controls.Add(this.highMinLabel);
            this.tabPage4.Controls.Add(this.highADCRMSMeter);
            this.tabPage4.Controls.Add(this.lowADCRMSMeter);
            this.tabPage4.Controls.Add(this.label5);
            this.tabPage4.Controls.Add(this.largestBelievableValueNumericUpDown);
            this.tabPage4.Controls.Add(this.label4);
            this.tabPage4.Controls.Add(this.smallestBelievableValueNumericUpDown);
            this.tabPage4.Controls.Add(this.highSumMeter);
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
        }
    }
}
