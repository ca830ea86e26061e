namespace Teltetia.Gui.Dialogs
{
    using Teltetia.Gui.Base;
    using Teltetia.Gui.Controls.DevicePanels;
    partial class BaseAmplifierDialog
    {
        private void InitializeComponent()
        {
            this.eldAssignmentTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.eldAssignmentControl = new Teltetia.Gui.Controls.ELDAssignmentControl();
            this.configPanel = new Teltetia.Gui.Controls.DevicePanels.DeviceAmplifierConfigPanel();
            this.navBarControl = new DevExpress.XtraNavBar.NavBarControl();
            this.outputNavBarGroup = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarItem5 = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItem6 = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItem7 = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItem8 = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItem1 = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItem2 = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItem3 = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItem4 = new DevExpress.XtraNavBar.NavBarItem();
            this.duckerTabButton = new PropertyTabButton();
            this.duckerTabPage = new PropertyTabPage();
            this.duckerPanel = new Teltetia.Gui.Controls.DevicePanels.DeviceDspDuckerPanel();
            this.filtersTabButton = new PropertyTabButton();
            this.filtersTabPage = new PropertyTabPage();
            this.biquadEqControl = new Teltetia.Gui.Controls.LiveControl.LiveFloatingPointRoomEqControl();
            this.dynamicsTabButton = new PropertyTabButton();
            this.dynamicsTabPage = new PropertyTabPage();
            this.dynamicsControl = new Teltetia.Gui.Controls.LiveControl.LiveFloatingPointDynamicsControl();
            this.speakerEqTabButton = new PropertyTabButton();
            this.speakerEqTabPage = new PropertyTabPage();
            this.speakerEqControl = new Teltetia.Gui.Controls.LiveControl.LiveFloatingPointSpeakerEqControl();
            this.speakerEqGroupBox = new System.Windows.Forms.GroupBox();
            this.speakerEqElementComboBox = new System.Windows.Forms.ComboBox();
            this.delayTabButton = new PropertyTabButton();
            this.delayTabPage = new PropertyTabPage();
            this.delayPanel = new Teltetia.Gui.Controls.DevicePanels.DeviceDspDelayPanel();
            this.tabAnalogInputs = new DevExpress.XtraTab.XtraTabPage();
            this.analogInputPanel = new DeviceAnalogInputPanel();
            this.tabLevelLiveControl = new DevExpress.XtraTab.XtraTabPage();
            this.outputLevelPanel = new Teltetia.Gui.Controls.DevicePanels.DeviceOutputLevelPanel();
            this.failoverStatusLabel = new System.Windows.Forms.Label();
            this.tabFailoverLevelLiveControl = new DevExpress.XtraTab.XtraTabPage();
            this.outputFailoverLevelPanel = new Teltetia.Gui.Controls.DevicePanels.DeviceOutputLevelPanel();
            this.tabFailoverAlarmsAndLogging = new DevExpress.XtraTab.XtraTabPage();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.failoverAlarmDisplay = new Teltetia.Gui.Controls.Alarms.AlarmDisplay();
            this.failoverLogDisplay = new Teltetia.Gui.Controls.Logging.LogDisplay();
            this.tabTestLiveControl = new DevExpress.XtraTab.XtraTabPage();
            this.groupBoxControlStateSecondary = new System.Windows.Forms.GroupBox();
            this.failoverMeteredIOGridControl = new Teltetia.Gui.Controls.IO_Monitoring.MeteredIOGridControl();
            this.groupBoxControlStatePrimary = new System.Windows.Forms.GroupBox();
            this.primaryMeteredIOGridControl = new Teltetia.Gui.Controls.IO_Monitoring.MeteredIOGridControl();
            this.failoverPanel = new System.Windows.Forms.Panel();
            this.powerCyclingGroupBox = new System.Windows.Forms.GroupBox();
            this.secondaryResetButton = new System.Windows.Forms.Button();
            this.label32 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.primaryResetButton = new System.Windows.Forms.Button();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.testTabFailoverComboBox = new System.Windows.Forms.ComboBox();
            this.testTabFailoverChannelButton = new System.Windows.Forms.Button();
            this.label24 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.triggerDeviceFailoverButton = new System.Windows.Forms.Button();
            this.label22 = new System.Windows.Forms.Label();
            this.failoverSeparationPanel = new Teltetia.Gui.Controls.CustomBorderedPanel();
            this.label21 = new System.Windows.Forms.Label();
            this.triggerDevicePanel = new Teltetia.Gui.Controls.CustomBorderedPanel();
            this.propertyTabButton2 = new PropertyTabButton();
            this.crossoverTabPage = new PropertyTabPage();
            this.crossoverEqControl = new Teltetia.Gui.Controls.LiveControl.LiveFloatingPointCrossoverEqControl();
            this.propertyTabButton3 = new PropertyTabButton();
            this.optionsTabPage = new PropertyTabPage();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panelGroundFaultOptions = new System.Windows.Forms.Panel();
            this.channelGroundFaultOptionsGroupBox = new System.Windows.Forms.GroupBox();
            this.chan1GroundFaultTriggersAlarmCheckBox = new System.Windows.Forms.CheckBox();
            this.chan4GroundFaultTriggersAlarmCheckBox = new System.Windows.Forms.CheckBox();
            this.chan2GroundFaultTriggersAlarmCheckBox = new System.Windows.Forms.CheckBox();
            this.chan3GroundFaultTriggersAlarmCheckBox = new System.Windows.Forms.CheckBox();
            this.generalFaultOptionsGroupBox = new System.Windows.Forms.GroupBox();
            this.softOverloadDetectionCheckBox = new System.Windows.Forms.CheckBox();
            this.impedanceMonitoringFaultTriggersFailoverCheckBox = new System.Windows.Forms.CheckBox();
            this.poe1FaultTriggersAlarmCheckbox = new System.Windows.Forms.CheckBox();
            this.poe2FaultTriggersAlarmCheckbox = new System.Windows.Forms.CheckBox();
            this.stopEmergencyLossOfNetworkCheckbox = new System.Windows.Forms.CheckBox();
            this.aux2PowerFaultTriggersAlarmCheckBox = new System.Windows.Forms.CheckBox();
            this.psuFaultTriggersAlarmCheckBox = new System.Windows.Forms.CheckBox();
            this.eldTriggersFailoverFaultCheckbox = new System.Windows.Forms.CheckBox();
            this.secondaryNetworkFaultTriggersAlarmCheckbox = new System.Windows.Forms.CheckBox();
            this.aux1PowerFaultTriggersAlarmCheckBox = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.failoverOptionsGroupBox = new System.Windows.Forms.GroupBox();
            this.sevenToOneRadioButton = new System.Windows.Forms.RadioButton();
            this.three2OneRadioButton = new System.Windows.Forms.RadioButton();
            this.chassisRadioButton = new System.Windows.Forms.RadioButton();
            this.one2OneRadioButton = new System.Windows.Forms.RadioButton();
            this.standAloneRadioButton = new System.Windows.Forms.RadioButton();
            this.impedanceTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.deviceImpedanceMonitoringPanel = new Teltetia.Gui.Controls.DevicePanels.DeviceImpedanceMonitoringPanel();
            this.diagnosticTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.tabLiveControl.SuspendLayout();
            this.gradientUserControl6.SuspendLayout();
            this.liveControlPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.propertyTabPage1.SuspendLayout();
            this.eldAssignmentTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.navBarControl)).BeginInit();
            this.duckerTabPage.SuspendLayout();
            this.filtersTabPage.SuspendLayout();
            this.dynamicsTabPage.SuspendLayout();
            this.speakerEqTabPage.SuspendLayout();
            this.speakerEqGroupBox.SuspendLayout();
            this.delayTabPage.SuspendLayout();
            this.tabAnalogInputs.SuspendLayout();
            this.tabLevelLiveControl.SuspendLayout();
            this.tabFailoverLevelLiveControl.SuspendLayout();
            this.tabFailoverAlarmsAndLogging.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tabTestLiveControl.SuspendLayout();
            this.groupBoxControlStateSecondary.SuspendLayout();
            this.groupBoxControlStatePrimary.SuspendLayout();
            this.failoverPanel.SuspendLayout();
            this.powerCyclingGroupBox.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.crossoverTabPage.SuspendLayout();
            this.optionsTabPage.SuspendLayout();
            this.panelGroundFaultOptions.SuspendLayout();
            this.channelGroundFaultOptionsGroupBox.SuspendLayout();
            this.generalFaultOptionsGroupBox.SuspendLayout();
            this.failoverOptionsGroupBox.SuspendLayout();
            this.impedanceTabPage.SuspendLayout();
            this.diagnosticTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabAlarmsAndLogging
            // 
            this.tabAlarmsAndLogging.Appearance.PageClient.BackColor = System.Drawing.SystemColors.Control;
            this.tabAlarmsAndLogging.Appearance.PageClient.Options.UseBackColor = true;
            this.tabAlarmsAndLogging.Size = new System.Drawing.Size(775, 482);
            this.tabAlarmsAndLogging.Text = "Alarms && Logs";
            // 
            // deviceStatusLabel
            // 
            this.deviceStatusLabel.Location = new System.Drawing.Point(1023, 3);
            // 
            // tabLiveControl
            // 
            this.tabLiveControl.Appearance.PageClient.BackColor = System.Drawing.SystemColors.Control;
            this.tabLiveControl.Appearance.PageClient.Options.UseBackColor = true;
            this.tabLiveControl.Size = new System.Drawing.Size(775, 482);
            this.tabLiveControl.Text = "DSP Live Control";
            // 
            // propertyTabControl2
            // 
            this.propertyTabControl2.Size = new System.Drawing.Size(621, 476);
            this.propertyTabControl2.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
                this.duckerTabPage,
                this.filtersTabPage,
                this.dynamicsTabPage,
                this.speakerEqTabPage,
                this.delayTabPage,
                this.crossoverTabPage});
            // 
            // gradientUserControl6
            // 
            this.gradientUserControl6.Controls.Add(this.navBarControl);
            this.gradientUserControl6.Size = new System.Drawing.Size(144, 476);
            // 
            // liveControlPanel
            // 
            this.liveControlPanel.Size = new System.Drawing.Size(775, 482);
            // 
            // fillerPanel
            // 
            this.fillerPanel.Size = new System.Drawing.Size(4, 476);
            // 
            // tabControl
            // 
            this.tabControl.SelectedTabPage = this.tabFailoverAlarmsAndLogging;
            this.tabControl.Size = new System.Drawing.Size(1174, 687);
            this.tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
                this.tabLevelLiveControl,
                this.tabFailoverLevelLiveControl,
                this.tabFailoverAlarmsAndLogging,
                this.tabAnalogInputs,
                this.eldAssignmentTabPage,
                this.impedanceTabPage,
                this.tabTestLiveControl,
                this.diagnosticTabPage});
            this.tabControl.Controls.SetChildIndex(this.diagnosticTabPage, 0);
            this.tabControl.Controls.SetChildIndex(this.tabTestLiveControl, 0);
            this.tabControl.Controls.SetChildIndex(this.impedanceTabPage, 0);
            this.tabControl.Controls.SetChildIndex(this.eldAssignmentTabPage, 0);
            this.tabControl.Controls.SetChildIndex(this.tabAnalogInputs, 0);
            this.tabControl.Controls.SetChildIndex(this.tabFailoverAlarmsAndLogging, 0);
            this.tabControl.Controls.SetChildIndex(this.tabFailoverLevelLiveControl, 0);
            this.tabControl.Controls.SetChildIndex(this.tabLevelLiveControl, 0);
            this.tabControl.Controls.SetChildIndex(this.tabAlarmsAndLogging, 0);
            this.tabControl.Controls.SetChildIndex(this.tabLiveControl, 0);
            this.tabControl.Controls.SetChildIndex(this.tabMain, 0);
            this.tabMain.Appearance.PageClient.BackColor = System.Drawing.SystemColors.Control;
            this.tabMain.Appearance.PageClient.Options.UseBackColor = true;
            this.propertyTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {                                                                      this.optionsTabPage});
            // 
            // propertyTabPage1
            // 
            this.propertyTabPage1.Controls.Add(this.configPanel);
            this.propertyTabPage1.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            // 
            // propertyTabButton1
            // 
            this.propertyTabButton1.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.propertyTabButton1.FlatAppearance.BorderSize = 0;
            this.propertyTabButton1.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.propertyTabButton1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.propertyTabButton1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            // 
            // deviceDialogStateIndicator
            // 
            this.deviceDialogStateIndicator.Size = new System.Drawing.Size(1172, 70);
            // 
            // deviceNameTextBox
            // 
            this.deviceNameTextBox.TextChanged += new System.EventHandler(this.OnDeviceNameTextBoxTextChanged);
            // 
            // eldAssignmentTabPage
            // 
            this.eldAssignmentTabPage.Appearance.PageClient.BackColor = System.Drawing.Color.White;
            this.eldAssignmentTabPage.Appearance.PageClient.Options.UseBackColor = true;
            this.eldAssignmentTabPage.Controls.Add(this.eldAssignmentControl);
            this.eldAssignmentTabPage.Name = "eldAssignmentTabPage";
            this.eldAssignmentTabPage.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.eldAssignmentTabPage.Size = new System.Drawing.Size(775, 482);
            this.eldAssignmentTabPage.Text = "ELD Assignment";
            // 
            // eldAssignmentControl
            // 
            this.eldAssignmentControl.CardNotPresentOrUnconfiguredText = "IdChannelUnconfigured";
            this.eldAssignmentControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.eldAssignmentControl.LiveControlTxEnabled = false;
            this.eldAssignmentControl.Location = new System.Drawing.Point(3, 3);
            this.eldAssignmentControl.Name = "eldAssignmentControl";
            this.eldAssignmentControl.PreventDuplicateELDInFailover = false;
            this.eldAssignmentControl.Size = new System.Drawing.Size(769, 476);
            this.eldAssignmentControl.SupportPLD = false;
            this.eldAssignmentControl.SupportELD = false;
            this.eldAssignmentControl.TabIndex = 0;
            // 
            // configPanel
            // 
            this.configPanel.DeviceId = 0;
            this.configPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.configPanel.Location = new System.Drawing.Point(4, 4);
            this.configPanel.Name = "configPanel";
            this.configPanel.OnlyShowOutputColumnWhenELDsAreAssigned = false;
            this.configPanel.Size = new System.Drawing.Size(678, 411);
            this.configPanel.TabIndex = 0;
            this.configPanel.FailoverChannelChanged+=new System.EventHandler(this.OnChannelFailoverChanged);
            // 
            // navBarControl
            // 
            this.navBarControl.ActiveGroup = this.outputNavBarGroup;
            this.navBarControl.AllowSelectedLink = true;
            this.navBarControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.navBarControl.DragDropFlags = ((DevExpress.XtraNavBar.NavBarDragDrop)(0));
            this.navBarControl.ExplorerBarShowGroupButtons = false;
            this.navBarControl.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.outputNavBarGroup});
            this.navBarControl.Items.AddRange(new DevExpress.XtraNavBar.NavBarItem[] {
            this.navBarItem1,
            this.navBarItem2,
            this.navBarItem3,
            this.navBarItem4,
            this.navBarItem5,
            this.navBarItem6,
            this.navBarItem7,
            this.navBarItem8});
            this.navBarControl.Location = new System.Drawing.Point(0, 0);
            this.navBarControl.LookAndFeel.UseWindowsXPTheme = true;
            this.navBarControl.Name = "navBarControl";
            this.navBarControl.OptionsNavPane.ExpandedWidth = 142;
            this.navBarControl.Size = new System.Drawing.Size(142, 474);
            this.navBarControl.StoreDefaultPaintStyleName = true;
            this.navBarControl.TabIndex = 0;
            this.navBarControl.Text = "navBarControl1";
            this.navBarControl.SelectedLinkChanged += new DevExpress.XtraNavBar.ViewInfo.NavBarSelectedLinkChangedEventHandler(this.OnNavBarSelectedLinkChanged);
            // 
            // outputNavBarGroup
            // 
            this.outputNavBarGroup.Caption = "Outputs";
            this.outputNavBarGroup.Expanded = true;
            this.outputNavBarGroup.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItem5),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItem6),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItem7),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItem8)});
            this.outputNavBarGroup.Name = "outputNavBarGroup";
            this.outputNavBarGroup.SelectedLinkIndex = 4;
            // 
            // navBarItem5
            // 
            this.navBarItem5.Caption = "Channel 1";
            this.navBarItem5.Name = "navBarItem5";
            // 
            // navBarItem6
            // 
            this.navBarItem6.Caption = "Channel 2";
            this.navBarItem6.Name = "navBarItem6";
            // 
            // navBarItem7
            // 
            this.navBarItem7.Caption = "Channel 3";
            this.navBarItem7.Name = "navBarItem7";
            // 
            // navBarItem8
            // 
            this.navBarItem8.Caption = "Channel 4";
            this.navBarItem8.Name = "navBarItem8";
            // 
            // navBarItem1
            // 
            this.navBarItem1.Caption = "Channel 1";
            this.navBarItem1.Name = "navBarItem1";
            // 
            // navBarItem2
            // 
            this.navBarItem2.Caption = "Channel 2";
            this.navBarItem2.Name = "navBarItem2";
            // 
            // navBarItem3
            // 
            this.navBarItem3.Caption = "Channel 3";
            this.navBarItem3.Name = "navBarItem3";
            // 
            // navBarItem4
            // 
            this.navBarItem4.Caption = "Channel 4";
            this.navBarItem4.Name = "navBarItem4";
            // 
            // duckerTabButton
            // 
            this.duckerTabButton.Appearance = System.Windows.Forms.Appearance.Button;
            this.duckerTabButton.BackColor = System.Drawing.Color.Transparent;
            this.duckerTabButton.Checked = true;
            this.duckerTabButton.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.duckerTabButton.FlatAppearance.BorderSize = 0;
            this.duckerTabButton.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.duckerTabButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.duckerTabButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            this.duckerTabButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.duckerTabButton.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.duckerTabButton.Location = new System.Drawing.Point(2, 2);
            this.duckerTabButton.Name = "duckerTabButton";
            this.duckerTabButton.Size = new System.Drawing.Size(70, 60);
            this.duckerTabButton.TabIndex = 0;
            this.duckerTabButton.TabStop = true;
            this.duckerTabButton.Text = "IdDucker";
            this.duckerTabButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.duckerTabButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.duckerTabButton.UseVisualStyleBackColor = false;
            // 
            // duckerTabPage
            // 
            this.duckerTabPage.Controls.Add(this.duckerPanel);
            this.duckerTabPage.Name = "duckerTabPage";
            this.duckerTabPage.NavFlatButton = this.duckerTabButton;
            this.duckerTabPage.NavIconId = null;
            this.duckerTabPage.NavTextId = "IdDucker";
            this.duckerTabPage.Size = new System.Drawing.Size(619, 408);
            // 
            // duckerPanel
            // 
            this.duckerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.duckerPanel.Location = new System.Drawing.Point(0, 0);
            this.duckerPanel.Name = "duckerPanel";
            this.duckerPanel.Size = new System.Drawing.Size(619, 408);
            this.duckerPanel.TabIndex = 0;
            // 
            // filtersTabButton
            // 
            this.filtersTabButton.Appearance = System.Windows.Forms.Appearance.Button;
            this.filtersTabButton.BackColor = System.Drawing.Color.Transparent;
            this.filtersTabButton.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.filtersTabButton.FlatAppearance.BorderSize = 0;
            this.filtersTabButton.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.filtersTabButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.filtersTabButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            this.filtersTabButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.filtersTabButton.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.filtersTabButton.Location = new System.Drawing.Point(74, 2);
            this.filtersTabButton.Name = "filtersTabButton";
            this.filtersTabButton.Size = new System.Drawing.Size(70, 60);
            this.filtersTabButton.TabIndex = 1;
            this.filtersTabButton.Text = "IdFilters";
            this.filtersTabButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.filtersTabButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.filtersTabButton.UseVisualStyleBackColor = false;
            // 
            // filtersTabPage
            // 
            this.filtersTabPage.Controls.Add(this.biquadEqControl);
            this.filtersTabPage.Name = "filtersTabPage";
            this.filtersTabPage.NavFlatButton = this.filtersTabButton;
            this.filtersTabPage.NavIconId = null;
            this.filtersTabPage.NavTextId = "IdFilters";
            this.filtersTabPage.Size = new System.Drawing.Size(619, 408);
            // 
            // biquadEqControl
            // 
            this.biquadEqControl.DisplayMode = Teltetia.Gui.Controls.DspControls.BiquadEqGraph.SumDisplayMode.Individual;
            this.biquadEqControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.biquadEqControl.IsDeviceLiveControlUpdated = true;
            this.biquadEqControl.LiveControlTxEnabled = false;
            this.biquadEqControl.LiveControlType = Teltetia.Gui.Controls.LiveControl.LiveFloatingPointRoomEqControl.LiveTypes.Standard;
            this.biquadEqControl.Location = new System.Drawing.Point(0, 0);
            this.biquadEqControl.Name = "biquadEqControl";
            this.biquadEqControl.PresetDirectoryName = "";
            this.biquadEqControl.Size = new System.Drawing.Size(619, 408);
            this.biquadEqControl.TabIndex = 7;
            this.biquadEqControl.VisibleFilters = 5;
            this.biquadEqControl.World = 1;
            // 
            // dynamicsTabButton
            // 
            this.dynamicsTabButton.Appearance = System.Windows.Forms.Appearance.Button;
            this.dynamicsTabButton.BackColor = System.Drawing.Color.Transparent;
            this.dynamicsTabButton.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.dynamicsTabButton.FlatAppearance.BorderSize = 0;
            this.dynamicsTabButton.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.dynamicsTabButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.dynamicsTabButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            this.dynamicsTabButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.dynamicsTabButton.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.dynamicsTabButton.Location = new System.Drawing.Point(146, 2);
            this.dynamicsTabButton.Name = "dynamicsTabButton";
            this.dynamicsTabButton.Size = new System.Drawing.Size(70, 60);
            this.dynamicsTabButton.TabIndex = 2;
            this.dynamicsTabButton.Text = "IdDynamics";
            this.dynamicsTabButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.dynamicsTabButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.dynamicsTabButton.UseVisualStyleBackColor = false;
            // 
            // dynamicsTabPage
            // 
            this.dynamicsTabPage.Controls.Add(this.dynamicsControl);
            this.dynamicsTabPage.Name = "dynamicsTabPage";
            this.dynamicsTabPage.NavFlatButton = this.dynamicsTabButton;
            this.dynamicsTabPage.NavIconId = null;
            this.dynamicsTabPage.NavTextId = "IdDynamics";
            this.dynamicsTabPage.Padding = new System.Windows.Forms.Padding(8, 4, 8, 8);
            this.dynamicsTabPage.Size = new System.Drawing.Size(619, 408);
            // 
            // dynamicsControl
            // 
            this.dynamicsControl.AttackTime = 10D;
            this.dynamicsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dynamicsControl.DynamicsEnabled = false;
            this.dynamicsControl.IsDeviceLiveControlUpdated = true;
            this.dynamicsControl.LiveControlTxEnabled = false;
            this.dynamicsControl.LiveControlType = Teltetia.Gui.Controls.LiveControl.LiveFloatingPointDynamicsControl.LiveTypes.Standard;
            this.dynamicsControl.Location = new System.Drawing.Point(8, 4);
            this.dynamicsControl.Name = "dynamicsControl";
            this.dynamicsControl.Ratio = 2D;
            this.dynamicsControl.ReleaseTime = 1000D;
            this.dynamicsControl.Size = new System.Drawing.Size(603, 396);
            this.dynamicsControl.SoftKnee = false;
            this.dynamicsControl.SoftKneeVisible = false;
            this.dynamicsControl.TabIndex = 8;
            this.dynamicsControl.Threshold = 0D;
            this.dynamicsControl.Title = "Compressor/Limiter Parameters";
            // 
            // speakerEqTabButton
            // 
            this.speakerEqTabButton.Appearance = System.Windows.Forms.Appearance.Button;
            this.speakerEqTabButton.BackColor = System.Drawing.Color.Transparent;
            this.speakerEqTabButton.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.speakerEqTabButton.FlatAppearance.BorderSize = 0;
            this.speakerEqTabButton.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.speakerEqTabButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.speakerEqTabButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            this.speakerEqTabButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.speakerEqTabButton.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.speakerEqTabButton.Location = new System.Drawing.Point(218, 2);
            this.speakerEqTabButton.Name = "speakerEqTabButton";
            this.speakerEqTabButton.Size = new System.Drawing.Size(70, 60);
            this.speakerEqTabButton.TabIndex = 3;
            this.speakerEqTabButton.Text = "IdSpeakerEq";
            this.speakerEqTabButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.speakerEqTabButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.speakerEqTabButton.UseVisualStyleBackColor = false;
            // 
            // speakerEqTabPage
            // 
            this.speakerEqTabPage.Controls.Add(this.speakerEqControl);
            this.speakerEqTabPage.Controls.Add(this.speakerEqGroupBox);
            this.speakerEqTabPage.Name = "speakerEqTabPage";
            this.speakerEqTabPage.NavFlatButton = this.speakerEqTabButton;
            this.speakerEqTabPage.NavIconId = null;
            this.speakerEqTabPage.NavTextId = "IdSpeakerEq";
            this.speakerEqTabPage.Size = new System.Drawing.Size(619, 408);
            // 
            // speakerEqControl
            // 
            this.speakerEqControl.DisplayMode = Teltetia.Gui.Controls.DspControls.BiquadEqGraph.SumDisplayMode.Individual;
            this.speakerEqControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.speakerEqControl.IsDeviceLiveControlUpdated = true;
            this.speakerEqControl.LiveControlTxEnabled = false;
            this.speakerEqControl.Location = new System.Drawing.Point(0, 48);
            this.speakerEqControl.Name = "speakerEqControl";
            this.speakerEqControl.PresetDirectoryName = "";
            this.speakerEqControl.Size = new System.Drawing.Size(619, 360);
            this.speakerEqControl.TabIndex = 9;
            this.speakerEqControl.VisibleFilters = 5;
            this.speakerEqControl.World = 1;
            // 
            // speakerEqGroupBox
            // 
            this.speakerEqGroupBox.BackColor = System.Drawing.Color.WhiteSmoke;
            this.speakerEqGroupBox.Controls.Add(this.speakerEqElementComboBox);
            this.speakerEqGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.speakerEqGroupBox.Location = new System.Drawing.Point(0, 0);
            this.speakerEqGroupBox.Name = "speakerEqGroupBox";
            this.speakerEqGroupBox.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.speakerEqGroupBox.Size = new System.Drawing.Size(619, 48);
            this.speakerEqGroupBox.TabIndex = 10;
            this.speakerEqGroupBox.TabStop = false;
            // 
            // speakerEqElementComboBox
            // 
            this.speakerEqElementComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.speakerEqElementComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.speakerEqElementComboBox.Location = new System.Drawing.Point(4, 18);
            this.speakerEqElementComboBox.Name = "speakerEqElementComboBox";
            this.speakerEqElementComboBox.Size = new System.Drawing.Size(611, 21);
            this.speakerEqElementComboBox.TabIndex = 0;
            // 
            // delayTabButton
            // 
            this.delayTabButton.Appearance = System.Windows.Forms.Appearance.Button;
            this.delayTabButton.BackColor = System.Drawing.Color.Transparent;
            this.delayTabButton.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.delayTabButton.FlatAppearance.BorderSize = 0;
            this.delayTabButton.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.delayTabButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.delayTabButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            this.delayTabButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.delayTabButton.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.delayTabButton.Location = new System.Drawing.Point(290, 2);
            this.delayTabButton.Name = "delayTabButton";
            this.delayTabButton.Size = new System.Drawing.Size(70, 60);
            this.delayTabButton.TabIndex = 4;
            this.delayTabButton.Text = "IdDelay";
            this.delayTabButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.delayTabButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.delayTabButton.UseVisualStyleBackColor = false;
            // 
            // delayTabPage
            // 
            this.delayTabPage.Controls.Add(this.delayPanel);
            this.delayTabPage.Name = "delayTabPage";
            this.delayTabPage.NavFlatButton = this.delayTabButton;
            this.delayTabPage.NavIconId = null;
            this.delayTabPage.NavTextId = "IdDelay";
            this.delayTabPage.Size = new System.Drawing.Size(619, 408);
            // 
            // delayPanel
            // 
            this.delayPanel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.delayPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.delayPanel.Location = new System.Drawing.Point(0, 0);
            this.delayPanel.Name = "delayPanel";
            this.delayPanel.Size = new System.Drawing.Size(619, 408);
            this.delayPanel.TabIndex = 0;
            // 
            // tabAnalogInputs
            // 
            this.tabAnalogInputs.Controls.Add(this.analogInputPanel);
            this.tabAnalogInputs.Name = "tabAnalogInputs";
            this.tabAnalogInputs.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.tabAnalogInputs.Size = new System.Drawing.Size(775, 482);
            this.tabAnalogInputs.Text = "Analog Inputs";
            // 
            // analogInputPanel
            // 
            this.analogInputPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.analogInputPanel.Location = new System.Drawing.Point(3, 3);
            this.analogInputPanel.Name = "analogInputPanel";
            this.analogInputPanel.Size = new System.Drawing.Size(769, 476);
            this.analogInputPanel.TabIndex = 0;
            // 
            // tabLevelLiveControl
            // 
            this.tabLevelLiveControl.Controls.Add(this.outputLevelPanel);
            this.tabLevelLiveControl.Name = "tabLevelLiveControl";
            this.tabLevelLiveControl.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.tabLevelLiveControl.Size = new System.Drawing.Size(775, 482);
            this.tabLevelLiveControl.Text = "Level Live Control";
            // 
            // outputLevelPanel
            // 
            this.outputLevelPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.outputLevelPanel.HideGainKnobs = false;
            this.outputLevelPanel.LevelControlUnavailableLabelVisible = false;
            this.outputLevelPanel.LevelLiveControlIsAvailableFromFailoverLevelLiveControlTab = false;
            this.outputLevelPanel.Location = new System.Drawing.Point(3, 3);
            this.outputLevelPanel.Name = "outputLevelPanel";
            this.outputLevelPanel.OutputMeterHeadroom = 6D;
            this.outputLevelPanel.OutputMeterMaximum = 10D;
            this.outputLevelPanel.Size = new System.Drawing.Size(769, 476);
            this.outputLevelPanel.TabIndex = 0;
            // 
            // failoverStatusLabel
            // 
            this.failoverStatusLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.failoverStatusLabel.BackColor = System.Drawing.Color.LimeGreen;
            this.failoverStatusLabel.Location = new System.Drawing.Point(865, 3);
            this.failoverStatusLabel.Name = "failoverStatusLabel";
            this.failoverStatusLabel.Size = new System.Drawing.Size(152, 20);
            this.failoverStatusLabel.TabIndex = 83;
            this.failoverStatusLabel.Text = "Primary is ACTIVE";
            this.failoverStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabFailoverLevelLiveControl
            // 
            this.tabFailoverLevelLiveControl.Controls.Add(this.outputFailoverLevelPanel);
            this.tabFailoverLevelLiveControl.Name = "tabFailoverLevelLiveControl";
            this.tabFailoverLevelLiveControl.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.tabFailoverLevelLiveControl.Size = new System.Drawing.Size(775, 482);
            this.tabFailoverLevelLiveControl.Text = "Failover Level Live Control";
            // 
            // outputFailoverLevelPanel
            // 
            this.outputFailoverLevelPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.outputFailoverLevelPanel.HideGainKnobs = false;
            this.outputFailoverLevelPanel.LevelControlUnavailableLabelVisible = false;
            this.outputFailoverLevelPanel.LevelLiveControlIsAvailableFromFailoverLevelLiveControlTab = true;
            this.outputFailoverLevelPanel.Location = new System.Drawing.Point(3, 3);
            this.outputFailoverLevelPanel.Name = "outputFailoverLevelPanel";
            this.outputFailoverLevelPanel.OutputMeterHeadroom = 6D;
            this.outputFailoverLevelPanel.OutputMeterMaximum = 10D;
            this.outputFailoverLevelPanel.Size = new System.Drawing.Size(769, 476);
            this.outputFailoverLevelPanel.TabIndex = 1;
            // 
            // tabFailoverAlarmsAndLogging
            // 
            this.tabFailoverAlarmsAndLogging.Controls.Add(this.splitContainer1);
            this.tabFailoverAlarmsAndLogging.Name = "tabFailoverAlarmsAndLogging";
            this.tabFailoverAlarmsAndLogging.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.tabFailoverAlarmsAndLogging.Size = new System.Drawing.Size(1166, 659);
            this.tabFailoverAlarmsAndLogging.Text = "Failover Alarms && Logs";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(3, 3);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.failoverAlarmDisplay);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.failoverLogDisplay);
            this.splitContainer1.Size = new System.Drawing.Size(1160, 653);
            this.splitContainer1.SplitterDistance = 325;
            this.splitContainer1.TabIndex = 2;
            // 
            // failoverAlarmDisplay
            // 
            this.failoverAlarmDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.failoverAlarmDisplay.Location = new System.Drawing.Point(0, 0);
            this.failoverAlarmDisplay.Name = "failoverAlarmDisplay";
            this.failoverAlarmDisplay.Size = new System.Drawing.Size(1160, 325);
            this.failoverAlarmDisplay.TabIndex = 0;
            // 
            // failoverLogDisplay
            // 
            this.failoverLogDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.failoverLogDisplay.Location = new System.Drawing.Point(0, 0);
            this.failoverLogDisplay.Name = "failoverLogDisplay";
            this.failoverLogDisplay.Size = new System.Drawing.Size(1160, 324);
            this.failoverLogDisplay.TabIndex = 0;
            // 
            // tabTestLiveControl
            // 
            this.tabTestLiveControl.Controls.Add(this.groupBoxControlStateSecondary);
            this.tabTestLiveControl.Controls.Add(this.groupBoxControlStatePrimary);
            this.tabTestLiveControl.Controls.Add(this.failoverPanel);
            this.tabTestLiveControl.Name = "tabTestLiveControl";
            this.tabTestLiveControl.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.tabTestLiveControl.Size = new System.Drawing.Size(775, 482);
            this.tabTestLiveControl.Text = "Test";
            // 
            // groupBoxControlStateSecondary
            // 
            this.groupBoxControlStateSecondary.Controls.Add(this.failoverMeteredIOGridControl);
            this.groupBoxControlStateSecondary.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxControlStateSecondary.Location = new System.Drawing.Point(3, 399);
            this.groupBoxControlStateSecondary.Name = "groupBoxControlStateSecondary";
            this.groupBoxControlStateSecondary.Size = new System.Drawing.Size(769, 226);
            this.groupBoxControlStateSecondary.TabIndex = 8;
            this.groupBoxControlStateSecondary.TabStop = false;
            this.groupBoxControlStateSecondary.Text = "IdFailoverPageActiveRelayState";
            this.groupBoxControlStateSecondary.Visible = false;
            // 
            // failoverMeteredIOGridControl
            // 
            this.failoverMeteredIOGridControl.ChannelColumnLeftAligned = false;
            this.failoverMeteredIOGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.failoverMeteredIOGridControl.Location = new System.Drawing.Point(3, 17);
            this.failoverMeteredIOGridControl.Name = "failoverMeteredIOGridControl";
            this.failoverMeteredIOGridControl.Padding = new System.Windows.Forms.Padding(5);
            this.failoverMeteredIOGridControl.Size = new System.Drawing.Size(763, 206);
            this.failoverMeteredIOGridControl.TabIndex = 0;
            // 
            // groupBoxControlStatePrimary
            // 
            this.groupBoxControlStatePrimary.Controls.Add(this.primaryMeteredIOGridControl);
            this.groupBoxControlStatePrimary.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxControlStatePrimary.Location = new System.Drawing.Point(3, 176);
            this.groupBoxControlStatePrimary.Name = "groupBoxControlStatePrimary";
            this.groupBoxControlStatePrimary.Size = new System.Drawing.Size(769, 223);
            this.groupBoxControlStatePrimary.TabIndex = 9;
            this.groupBoxControlStatePrimary.TabStop = false;
            this.groupBoxControlStatePrimary.Text = "IdPageActiveRelayState";
            // 
            // primaryMeteredIOGridControl
            // 
            this.primaryMeteredIOGridControl.ChannelColumnLeftAligned = false;
            this.primaryMeteredIOGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.primaryMeteredIOGridControl.Location = new System.Drawing.Point(3, 17);
            this.primaryMeteredIOGridControl.Name = "primaryMeteredIOGridControl";
            this.primaryMeteredIOGridControl.Padding = new System.Windows.Forms.Padding(5);
            this.primaryMeteredIOGridControl.Size = new System.Drawing.Size(763, 203);
            this.primaryMeteredIOGridControl.TabIndex = 0;
            // 
            // failoverPanel
            // 
            this.failoverPanel.AutoScroll = true;
            this.failoverPanel.AutoScrollMinSize = new System.Drawing.Size(1160, 150);
            this.failoverPanel.Controls.Add(this.powerCyclingGroupBox);
            this.failoverPanel.Controls.Add(this.groupBox5);
            this.failoverPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.failoverPanel.Location = new System.Drawing.Point(3, 3);
            this.failoverPanel.Name = "failoverPanel";
            this.failoverPanel.Size = new System.Drawing.Size(769, 173);
            this.failoverPanel.TabIndex = 10;
            // 
            // powerCyclingGroupBox
            // 
            this.powerCyclingGroupBox.Controls.Add(this.secondaryResetButton);
            this.powerCyclingGroupBox.Controls.Add(this.label32);
            this.powerCyclingGroupBox.Controls.Add(this.label33);
            this.powerCyclingGroupBox.Controls.Add(this.primaryResetButton);
            this.powerCyclingGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.powerCyclingGroupBox.Location = new System.Drawing.Point(795, 0);
            this.powerCyclingGroupBox.Name = "powerCyclingGroupBox";
            this.powerCyclingGroupBox.Size = new System.Drawing.Size(0, 173);
            this.powerCyclingGroupBox.TabIndex = 7;
            this.powerCyclingGroupBox.TabStop = false;
            this.powerCyclingGroupBox.Text = "IdDeviceReset";
            // 
            // secondaryResetButton
            // 
            this.secondaryResetButton.Location = new System.Drawing.Point(126, 77);
            this.secondaryResetButton.Name = "secondaryResetButton";
            this.secondaryResetButton.Size = new System.Drawing.Size(101, 23);
            this.secondaryResetButton.TabIndex = 11;
            this.secondaryResetButton.Text = "IdReset";
            this.secondaryResetButton.UseVisualStyleBackColor = true;
            this.secondaryResetButton.Click += new System.EventHandler(this.OnSecondaryResetButtonClicked);
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(35, 82);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(68, 13);
            this.label32.TabIndex = 10;
            this.label32.Text = "IdSecondary";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(35, 53);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(53, 13);
            this.label33.TabIndex = 9;
            this.label33.Text = "IdPrimary";
            // 
            // primaryResetButton
            // 
            this.primaryResetButton.Location = new System.Drawing.Point(126, 48);
            this.primaryResetButton.Name = "primaryResetButton";
            this.primaryResetButton.Size = new System.Drawing.Size(101, 23);
            this.primaryResetButton.TabIndex = 0;
            this.primaryResetButton.Text = "IdReset";
            this.primaryResetButton.UseVisualStyleBackColor = true;
            this.primaryResetButton.Click += new System.EventHandler(this.OnPrimaryResetButtonClicked);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.label2);
            this.groupBox5.Controls.Add(this.testTabFailoverComboBox);
            this.groupBox5.Controls.Add(this.testTabFailoverChannelButton);
            this.groupBox5.Controls.Add(this.label24);
            this.groupBox5.Controls.Add(this.label23);
            this.groupBox5.Controls.Add(this.triggerDeviceFailoverButton);
            this.groupBox5.Controls.Add(this.label22);
            this.groupBox5.Controls.Add(this.failoverSeparationPanel);
            this.groupBox5.Controls.Add(this.label21);
            this.groupBox5.Controls.Add(this.triggerDevicePanel);
            this.groupBox5.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBox5.Location = new System.Drawing.Point(0, 0);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(795, 173);
            this.groupBox5.TabIndex = 0;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "IdFailoverTesting";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(19, 52);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "IdChannel";
            // 
            // testTabFailoverComboBox
            // 
            this.testTabFailoverComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.testTabFailoverComboBox.FormattingEnabled = true;
            this.testTabFailoverComboBox.Location = new System.Drawing.Point(80, 48);
            this.testTabFailoverComboBox.Name = "testTabFailoverComboBox";
            this.testTabFailoverComboBox.Size = new System.Drawing.Size(146, 21);
            this.testTabFailoverComboBox.TabIndex = 2;
            // 
            // testTabFailoverChannelButton
            // 
            this.testTabFailoverChannelButton.Location = new System.Drawing.Point(241, 47);
            this.testTabFailoverChannelButton.Name = "testTabFailoverChannelButton";
            this.testTabFailoverChannelButton.Size = new System.Drawing.Size(148, 23);
            this.testTabFailoverChannelButton.TabIndex = 3;
            this.testTabFailoverChannelButton.Text = "IdTriggerFailover";
            this.testTabFailoverChannelButton.UseVisualStyleBackColor = true;
            this.testTabFailoverChannelButton.Click += new System.EventHandler(this.OnTestTabFailoverChannelButtonClicked);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(687, 52);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(68, 13);
            this.label24.TabIndex = 8;
            this.label24.Text = "IdSecondary";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(437, 52);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(53, 13);
            this.label23.TabIndex = 7;
            this.label23.Text = "IdPrimary";
            // 
            // triggerDeviceFailoverButton
            // 
            this.triggerDeviceFailoverButton.Location = new System.Drawing.Point(517, 47);
            this.triggerDeviceFailoverButton.Name = "triggerDeviceFailoverButton";
            this.triggerDeviceFailoverButton.Size = new System.Drawing.Size(149, 23);
            this.triggerDeviceFailoverButton.TabIndex = 6;
            this.triggerDeviceFailoverButton.Text = "IdTriggerFailover";
            this.triggerDeviceFailoverButton.UseVisualStyleBackColor = true;
            this.triggerDeviceFailoverButton.Click += new System.EventHandler(this.OnTriggerDeviceFailoverButtonClicked);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label22.Location = new System.Drawing.Point(539, 15);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(102, 13);
            this.label22.TabIndex = 5;
            this.label22.Text = "IdDeviceFailover";
            // 
            // failoverSeparationPanel
            // 
            this.failoverSeparationPanel.BorderColor = System.Drawing.Color.Black;
            this.failoverSeparationPanel.BorderSides = System.Windows.Forms.Border3DSide.Right;
            this.failoverSeparationPanel.Location = new System.Drawing.Point(407, 16);
            this.failoverSeparationPanel.Name = "failoverSeparationPanel";
            this.failoverSeparationPanel.PaintedBorderStyle = System.Windows.Forms.ButtonBorderStyle.Solid;
            this.failoverSeparationPanel.Size = new System.Drawing.Size(14, 149);
            this.failoverSeparationPanel.TabIndex = 4;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label21.Location = new System.Drawing.Point(168, 15);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(64, 13);
            this.label21.TabIndex = 0;
            this.label21.Text = "IdFailover";
            // 
            // triggerDevicePanel
            // 
            this.triggerDevicePanel.BorderColor = System.Drawing.Color.Orange;
            this.triggerDevicePanel.BorderSides = System.Windows.Forms.Border3DSide.Top | System.Windows.Forms.Border3DSide.Bottom;
            this.triggerDevicePanel.Location = new System.Drawing.Point(486, 57);
            this.triggerDevicePanel.Name = "triggerDevicePanel";
            this.triggerDevicePanel.PaintedBorderStyle = System.Windows.Forms.ButtonBorderStyle.Dashed;
            this.triggerDevicePanel.Size = new System.Drawing.Size(200, 4);
            this.triggerDevicePanel.TabIndex = 62;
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
            this.propertyTabButton2.Location = new System.Drawing.Point(362, 2);
            this.propertyTabButton2.Name = "propertyTabButton2";
            this.propertyTabButton2.Size = new System.Drawing.Size(70, 60);
            this.propertyTabButton2.TabIndex = 5;
            this.propertyTabButton2.Text = "IdCrossOver";
            this.propertyTabButton2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton2.UseVisualStyleBackColor = false;
            // 
            // crossoverTabPage
            // 
            this.crossoverTabPage.Controls.Add(this.crossoverEqControl);
            this.crossoverTabPage.Name = "crossoverTabPage";
            this.crossoverTabPage.NavFlatButton = this.propertyTabButton2;
            this.crossoverTabPage.NavIconId = null;
            this.crossoverTabPage.NavTextId = "IdCrossOver";
            this.crossoverTabPage.Size = new System.Drawing.Size(619, 408);
            // 
            // crossoverEqControl
            // 
            this.crossoverEqControl.ChangedChannels = null;
            this.crossoverEqControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.crossoverEqControl.HandlePresetLoadManually = false;
            this.crossoverEqControl.IsDeviceLiveControlUpdated = true;
            this.crossoverEqControl.LiveControlTxEnabled = false;
            this.crossoverEqControl.Location = new System.Drawing.Point(0, 0);
            this.crossoverEqControl.Name = "crossoverEqControl";
            this.crossoverEqControl.PresetDirectoryName = "";
            this.crossoverEqControl.ShowBesselFilterTypes = false;
            this.crossoverEqControl.Size = new System.Drawing.Size(619, 408);
            this.crossoverEqControl.TabIndex = 9;
            this.crossoverEqControl.World = 1;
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
            this.propertyTabButton3.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.propertyTabButton3.Location = new System.Drawing.Point(2, 64);
            this.propertyTabButton3.Name = "propertyTabButton3";
            this.propertyTabButton3.Size = new System.Drawing.Size(75, 60);
            this.propertyTabButton3.TabIndex = 1;
            this.propertyTabButton3.Text = "IdOptions";
            this.propertyTabButton3.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton3.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton3.UseVisualStyleBackColor = false;
            // 
            // optionsTabPage
            // 
            this.optionsTabPage.Controls.Add(this.panel2);
            this.optionsTabPage.Controls.Add(this.panelGroundFaultOptions);
            this.optionsTabPage.Controls.Add(this.generalFaultOptionsGroupBox);
            this.optionsTabPage.Controls.Add(this.panel1);
            this.optionsTabPage.Controls.Add(this.failoverOptionsGroupBox);
            this.optionsTabPage.Name = "optionsTabPage";
            this.optionsTabPage.NavFlatButton = this.propertyTabButton3;
            this.optionsTabPage.NavIconId = null;
            this.optionsTabPage.NavTextId = "IdOptions";
            this.optionsTabPage.Padding = new System.Windows.Forms.Padding(6, 10, 6, 6);
            this.optionsTabPage.Size = new System.Drawing.Size(686, 419);
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(6, 257);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(674, 6);
            this.panel2.TabIndex = 4;
            // 
            // panelGroundFaultOptions
            // 
            this.panelGroundFaultOptions.Controls.Add(this.channelGroundFaultOptionsGroupBox);
            this.panelGroundFaultOptions.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelGroundFaultOptions.Location = new System.Drawing.Point(6, 181);
            this.panelGroundFaultOptions.Name = "panelGroundFaultOptions";
            this.panelGroundFaultOptions.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.panelGroundFaultOptions.Size = new System.Drawing.Size(674, 76);
            this.panelGroundFaultOptions.TabIndex = 3;
            // 
            // channelGroundFaultOptionsGroupBox
            // 
            this.channelGroundFaultOptionsGroupBox.Controls.Add(this.chan1GroundFaultTriggersAlarmCheckBox);
            this.channelGroundFaultOptionsGroupBox.Controls.Add(this.chan4GroundFaultTriggersAlarmCheckBox);
            this.channelGroundFaultOptionsGroupBox.Controls.Add(this.chan2GroundFaultTriggersAlarmCheckBox);
            this.channelGroundFaultOptionsGroupBox.Controls.Add(this.chan3GroundFaultTriggersAlarmCheckBox);
            this.channelGroundFaultOptionsGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.channelGroundFaultOptionsGroupBox.Location = new System.Drawing.Point(0, 6);
            this.channelGroundFaultOptionsGroupBox.Name = "channelGroundFaultOptionsGroupBox";
            this.channelGroundFaultOptionsGroupBox.Size = new System.Drawing.Size(674, 70);
            this.channelGroundFaultOptionsGroupBox.TabIndex = 4;
            this.channelGroundFaultOptionsGroupBox.TabStop = false;
            this.channelGroundFaultOptionsGroupBox.Text = "IdGroundFaultOptions";
            // 
            // chan1GroundFaultTriggersAlarmCheckBox
            // 
            this.chan1GroundFaultTriggersAlarmCheckBox.AutoSize = true;
            this.chan1GroundFaultTriggersAlarmCheckBox.Location = new System.Drawing.Point(15, 22);
            this.chan1GroundFaultTriggersAlarmCheckBox.Name = "chan1GroundFaultTriggersAlarmCheckBox";
            this.chan1GroundFaultTriggersAlarmCheckBox.Size = new System.Drawing.Size(206, 17);
            this.chan1GroundFaultTriggersAlarmCheckBox.TabIndex = 0;
            this.chan1GroundFaultTriggersAlarmCheckBox.Text = "IdChannel1GroundFaultTriggersAlarm";
            this.chan1GroundFaultTriggersAlarmCheckBox.UseVisualStyleBackColor = true;
            this.chan1GroundFaultTriggersAlarmCheckBox.CheckedChanged += new System.EventHandler(this.OnGroundFaultOptionCheckedChanged);
            // 
            // chan4GroundFaultTriggersAlarmCheckBox
            // 
            this.chan4GroundFaultTriggersAlarmCheckBox.AutoSize = true;
            this.chan4GroundFaultTriggersAlarmCheckBox.Location = new System.Drawing.Point(306, 45);
            this.chan4GroundFaultTriggersAlarmCheckBox.Name = "chan4GroundFaultTriggersAlarmCheckBox";
            this.chan4GroundFaultTriggersAlarmCheckBox.Size = new System.Drawing.Size(206, 17);
            this.chan4GroundFaultTriggersAlarmCheckBox.TabIndex = 3;
            this.chan4GroundFaultTriggersAlarmCheckBox.Text = "IdChannel4GroundFaultTriggersAlarm";
            this.chan4GroundFaultTriggersAlarmCheckBox.UseVisualStyleBackColor = true;
            this.chan4GroundFaultTriggersAlarmCheckBox.CheckedChanged += new System.EventHandler(this.OnGroundFaultOptionCheckedChanged);
            // 
            // chan2GroundFaultTriggersAlarmCheckBox
            // 
            this.chan2GroundFaultTriggersAlarmCheckBox.AutoSize = true;
            this.chan2GroundFaultTriggersAlarmCheckBox.Location = new System.Drawing.Point(15, 45);
            this.chan2GroundFaultTriggersAlarmCheckBox.Name = "chan2GroundFaultTriggersAlarmCheckBox";
            this.chan2GroundFaultTriggersAlarmCheckBox.Size = new System.Drawing.Size(206, 17);
            this.chan2GroundFaultTriggersAlarmCheckBox.TabIndex = 1;
            this.chan2GroundFaultTriggersAlarmCheckBox.Text = "IdChannel2GroundFaultTriggersAlarm";
            this.chan2GroundFaultTriggersAlarmCheckBox.UseVisualStyleBackColor = true;
            this.chan2GroundFaultTriggersAlarmCheckBox.CheckedChanged += new System.EventHandler(this.OnGroundFaultOptionCheckedChanged);
            // 
            // chan3GroundFaultTriggersAlarmCheckBox
            // 
            this.chan3GroundFaultTriggersAlarmCheckBox.AutoSize = true;
            this.chan3GroundFaultTriggersAlarmCheckBox.Location = new System.Drawing.Point(306, 22);
            this.chan3GroundFaultTriggersAlarmCheckBox.Name = "chan3GroundFaultTriggersAlarmCheckBox";
            this.chan3GroundFaultTriggersAlarmCheckBox.Size = new System.Drawing.Size(206, 17);
            this.chan3GroundFaultTriggersAlarmCheckBox.TabIndex = 2;
            this.chan3GroundFaultTriggersAlarmCheckBox.Text = "IdChannel3GroundFaultTriggersAlarm";
            this.chan3GroundFaultTriggersAlarmCheckBox.UseVisualStyleBackColor = true;
            this.chan3GroundFaultTriggersAlarmCheckBox.CheckedChanged += new System.EventHandler(this.OnGroundFaultOptionCheckedChanged);
            // 
            // generalFaultOptionsGroupBox
            // 
            this.generalFaultOptionsGroupBox.Controls.Add(this.softOverloadDetectionCheckBox);
            this.generalFaultOptionsGroupBox.Controls.Add(this.impedanceMonitoringFaultTriggersFailoverCheckBox);
            this.generalFaultOptionsGroupBox.Controls.Add(this.poe1FaultTriggersAlarmCheckbox);
            this.generalFaultOptionsGroupBox.Controls.Add(this.poe2FaultTriggersAlarmCheckbox);
            this.generalFaultOptionsGroupBox.Controls.Add(this.stopEmergencyLossOfNetworkCheckbox);
            this.generalFaultOptionsGroupBox.Controls.Add(this.aux2PowerFaultTriggersAlarmCheckBox);
            this.generalFaultOptionsGroupBox.Controls.Add(this.psuFaultTriggersAlarmCheckBox);
            this.generalFaultOptionsGroupBox.Controls.Add(this.eldTriggersFailoverFaultCheckbox);
            this.generalFaultOptionsGroupBox.Controls.Add(this.secondaryNetworkFaultTriggersAlarmCheckbox);
            this.generalFaultOptionsGroupBox.Controls.Add(this.aux1PowerFaultTriggersAlarmCheckBox);
            this.generalFaultOptionsGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.generalFaultOptionsGroupBox.Location = new System.Drawing.Point(6, 66);
            this.generalFaultOptionsGroupBox.Name = "generalFaultOptionsGroupBox";
            this.generalFaultOptionsGroupBox.Size = new System.Drawing.Size(674, 115);
            this.generalFaultOptionsGroupBox.TabIndex = 2;
            this.generalFaultOptionsGroupBox.TabStop = false;
            this.generalFaultOptionsGroupBox.Text = "IdGeneralOptions";
            // 
            // softOverloadDetectionCheckBox
            // 
            this.softOverloadDetectionCheckBox.AutoSize = true;
            this.softOverloadDetectionCheckBox.Location = new System.Drawing.Point(15, 68);
            this.softOverloadDetectionCheckBox.Name = "softOverloadDetectionCheckBox";
            this.softOverloadDetectionCheckBox.Size = new System.Drawing.Size(178, 17);
            this.softOverloadDetectionCheckBox.TabIndex = 9;
            this.softOverloadDetectionCheckBox.Text = "IdEnableSoftOverloadDetection";
            this.softOverloadDetectionCheckBox.UseVisualStyleBackColor = true;
            this.softOverloadDetectionCheckBox.CheckedChanged += new System.EventHandler(this.OnGroundFaultOptionCheckedChanged);
            // 
            // impedanceMonitoringFaultTriggersFailoverCheckBox
            // 
            this.impedanceMonitoringFaultTriggersFailoverCheckBox.Location = new System.Drawing.Point(306, 22);
            this.impedanceMonitoringFaultTriggersFailoverCheckBox.Name = "impedanceMonitoringFaultTriggersFailoverCheckBox";
            this.impedanceMonitoringFaultTriggersFailoverCheckBox.Size = new System.Drawing.Size(261, 17);
            this.impedanceMonitoringFaultTriggersFailoverCheckBox.TabIndex = 3;
            this.impedanceMonitoringFaultTriggersFailoverCheckBox.Text = "IdImpedanceMonitoringFaultTriggersFailover";
            this.impedanceMonitoringFaultTriggersFailoverCheckBox.UseVisualStyleBackColor = true;
            this.impedanceMonitoringFaultTriggersFailoverCheckBox.CheckedChanged += new System.EventHandler(this.OnGroundFaultOptionCheckedChanged);
            // 
            // poe1FaultTriggersAlarmCheckbox
            // 
            this.poe1FaultTriggersAlarmCheckbox.AutoSize = true;
            this.poe1FaultTriggersAlarmCheckbox.Location = new System.Drawing.Point(574, 22);
            this.poe1FaultTriggersAlarmCheckbox.Name = "poe1FaultTriggersAlarmCheckbox";
            this.poe1FaultTriggersAlarmCheckbox.Size = new System.Drawing.Size(150, 17);
            this.poe1FaultTriggersAlarmCheckbox.TabIndex = 7;
            this.poe1FaultTriggersAlarmCheckbox.Text = "IdPoE1FaultTriggersAlarm";
            this.poe1FaultTriggersAlarmCheckbox.UseVisualStyleBackColor = true;
            this.poe1FaultTriggersAlarmCheckbox.Visible = false;
            // 
            // poe2FaultTriggersAlarmCheckbox
            // 
            this.poe2FaultTriggersAlarmCheckbox.AutoSize = true;
            this.poe2FaultTriggersAlarmCheckbox.Location = new System.Drawing.Point(574, 45);
            this.poe2FaultTriggersAlarmCheckbox.Name = "poe2FaultTriggersAlarmCheckbox";
            this.poe2FaultTriggersAlarmCheckbox.Size = new System.Drawing.Size(150, 17);
            this.poe2FaultTriggersAlarmCheckbox.TabIndex = 8;
            this.poe2FaultTriggersAlarmCheckbox.Text = "IdPoE2FaultTriggersAlarm";
            this.poe2FaultTriggersAlarmCheckbox.UseVisualStyleBackColor = true;
            this.poe2FaultTriggersAlarmCheckbox.Visible = false;
            // 
            // stopEmergencyLossOfNetworkCheckbox
            // 
            this.stopEmergencyLossOfNetworkCheckbox.AutoSize = true;
            this.stopEmergencyLossOfNetworkCheckbox.Location = new System.Drawing.Point(15, 45);
            this.stopEmergencyLossOfNetworkCheckbox.Name = "stopEmergencyLossOfNetworkCheckbox";
            this.stopEmergencyLossOfNetworkCheckbox.Size = new System.Drawing.Size(261, 17);
            this.stopEmergencyLossOfNetworkCheckbox.TabIndex = 1;
            this.stopEmergencyLossOfNetworkCheckbox.Text = "IdStopEmergencyAnnouncementsLossOfNetwork";
            this.stopEmergencyLossOfNetworkCheckbox.UseVisualStyleBackColor = true;
            this.stopEmergencyLossOfNetworkCheckbox.CheckedChanged += new System.EventHandler(this.OnGroundFaultOptionCheckedChanged);
            // 
            // aux2PowerFaultTriggersAlarmCheckBox
            // 
            this.aux2PowerFaultTriggersAlarmCheckBox.AutoSize = true;
            this.aux2PowerFaultTriggersAlarmCheckBox.Location = new System.Drawing.Point(306, 91);
            this.aux2PowerFaultTriggersAlarmCheckBox.Name = "aux2PowerFaultTriggersAlarmCheckBox";
            this.aux2PowerFaultTriggersAlarmCheckBox.Size = new System.Drawing.Size(151, 17);
            this.aux2PowerFaultTriggersAlarmCheckBox.TabIndex = 6;
            this.aux2PowerFaultTriggersAlarmCheckBox.Text = "IdAux2FaultTriggersAlarm";
            this.aux2PowerFaultTriggersAlarmCheckBox.UseVisualStyleBackColor = true;
            this.aux2PowerFaultTriggersAlarmCheckBox.CheckedChanged += new System.EventHandler(this.OnGroundFaultOptionCheckedChanged);
            // 
            // psuFaultTriggersAlarmCheckBox
            // 
            this.psuFaultTriggersAlarmCheckBox.AutoSize = true;
            this.psuFaultTriggersAlarmCheckBox.Location = new System.Drawing.Point(306, 45);
            this.psuFaultTriggersAlarmCheckBox.Name = "psuFaultTriggersAlarmCheckBox";
            this.psuFaultTriggersAlarmCheckBox.Size = new System.Drawing.Size(167, 17);
            this.psuFaultTriggersAlarmCheckBox.TabIndex = 4;
            this.psuFaultTriggersAlarmCheckBox.Text = "IdMainPSUFaultTriggersAlarm";
            this.psuFaultTriggersAlarmCheckBox.UseVisualStyleBackColor = true;
            this.psuFaultTriggersAlarmCheckBox.CheckedChanged += new System.EventHandler(this.OnGroundFaultOptionCheckedChanged);
            // 
            // eldTriggersFailoverFaultCheckbox
            // 
            this.eldTriggersFailoverFaultCheckbox.AutoSize = true;
            this.eldTriggersFailoverFaultCheckbox.Location = new System.Drawing.Point(15, 91);
            this.eldTriggersFailoverFaultCheckbox.Name = "eldTriggersFailoverFaultCheckbox";
            this.eldTriggersFailoverFaultCheckbox.Size = new System.Drawing.Size(155, 17);
            this.eldTriggersFailoverFaultCheckbox.TabIndex = 2;
            this.eldTriggersFailoverFaultCheckbox.Text = "IdELDFaultTriggersFailover";
            this.eldTriggersFailoverFaultCheckbox.UseVisualStyleBackColor = true;
            this.eldTriggersFailoverFaultCheckbox.CheckedChanged += new System.EventHandler(this.OnGroundFaultOptionCheckedChanged);
            // 
            // secondaryNetworkFaultTriggersAlarmCheckbox
            // 
            this.secondaryNetworkFaultTriggersAlarmCheckbox.AutoSize = true;
            this.secondaryNetworkFaultTriggersAlarmCheckbox.Location = new System.Drawing.Point(15, 22);
            this.secondaryNetworkFaultTriggersAlarmCheckbox.Name = "secondaryNetworkFaultTriggersAlarmCheckbox";
            this.secondaryNetworkFaultTriggersAlarmCheckbox.Size = new System.Drawing.Size(185, 17);
            this.secondaryNetworkFaultTriggersAlarmCheckbox.TabIndex = 0;
            this.secondaryNetworkFaultTriggersAlarmCheckbox.Text = "IdSecondaryNetworkPortEnabled";
            this.secondaryNetworkFaultTriggersAlarmCheckbox.UseVisualStyleBackColor = true;
            this.secondaryNetworkFaultTriggersAlarmCheckbox.CheckedChanged += new System.EventHandler(this.OnGroundFaultOptionCheckedChanged);
            // 
            // aux1PowerFaultTriggersAlarmCheckBox
            // 
            this.aux1PowerFaultTriggersAlarmCheckBox.AutoSize = true;
            this.aux1PowerFaultTriggersAlarmCheckBox.Location = new System.Drawing.Point(306, 68);
            this.aux1PowerFaultTriggersAlarmCheckBox.Name = "aux1PowerFaultTriggersAlarmCheckBox";
            this.aux1PowerFaultTriggersAlarmCheckBox.Size = new System.Drawing.Size(151, 17);
            this.aux1PowerFaultTriggersAlarmCheckBox.TabIndex = 5;
            this.aux1PowerFaultTriggersAlarmCheckBox.Text = "IdAux1FaultTriggersAlarm";
            this.aux1PowerFaultTriggersAlarmCheckBox.UseVisualStyleBackColor = true;
            this.aux1PowerFaultTriggersAlarmCheckBox.CheckedChanged += new System.EventHandler(this.OnGroundFaultOptionCheckedChanged);
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(6, 60);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(674, 6);
            this.panel1.TabIndex = 1;
            // 
            // failoverOptionsGroupBox
            // 
            this.failoverOptionsGroupBox.Controls.Add(this.sevenToOneRadioButton);
            this.failoverOptionsGroupBox.Controls.Add(this.three2OneRadioButton);
            this.failoverOptionsGroupBox.Controls.Add(this.chassisRadioButton);
            this.failoverOptionsGroupBox.Controls.Add(this.one2OneRadioButton);
            this.failoverOptionsGroupBox.Controls.Add(this.standAloneRadioButton);
            this.failoverOptionsGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.failoverOptionsGroupBox.Location = new System.Drawing.Point(6, 10);
            this.failoverOptionsGroupBox.Name = "failoverOptionsGroupBox";
            this.failoverOptionsGroupBox.Size = new System.Drawing.Size(674, 50);
            this.failoverOptionsGroupBox.TabIndex = 0;
            this.failoverOptionsGroupBox.TabStop = false;
            this.failoverOptionsGroupBox.Text = "IdFailoverMode";
            // 
            // sevenToOneRadioButton
            // 
            this.sevenToOneRadioButton.Location = new System.Drawing.Point(306, 22);
            this.sevenToOneRadioButton.Name = "sevenToOneRadioButton";
            this.sevenToOneRadioButton.Size = new System.Drawing.Size(97, 17);
            this.sevenToOneRadioButton.TabIndex = 3;
            this.sevenToOneRadioButton.TabStop = true;
            this.sevenToOneRadioButton.Text = "IdSeven2One";
            this.sevenToOneRadioButton.UseVisualStyleBackColor = true;
            this.sevenToOneRadioButton.CheckedChanged += new System.EventHandler(this.OnFailoverRadioButtonCheckedChanged);
            // 
            // three2OneRadioButton
            // 
            this.three2OneRadioButton.Location = new System.Drawing.Point(209, 22);
            this.three2OneRadioButton.Name = "three2OneRadioButton";
            this.three2OneRadioButton.Size = new System.Drawing.Size(97, 17);
            this.three2OneRadioButton.TabIndex = 2;
            this.three2OneRadioButton.TabStop = true;
            this.three2OneRadioButton.Text = "IdThree2One";
            this.three2OneRadioButton.UseVisualStyleBackColor = true;
            this.three2OneRadioButton.CheckedChanged += new System.EventHandler(this.OnFailoverRadioButtonCheckedChanged);
            // 
            // chassisRadioButton
            // 
            this.chassisRadioButton.Location = new System.Drawing.Point(409, 22);
            this.chassisRadioButton.Name = "chassisRadioButton";
            this.chassisRadioButton.Size = new System.Drawing.Size(97, 17);
            this.chassisRadioButton.TabIndex = 4;
            this.chassisRadioButton.TabStop = true;
            this.chassisRadioButton.Text = "IdChassis";
            this.chassisRadioButton.UseVisualStyleBackColor = true;
            // 
            // one2OneRadioButton
            // 
            this.one2OneRadioButton.Location = new System.Drawing.Point(112, 22);
            this.one2OneRadioButton.Name = "one2OneRadioButton";
            this.one2OneRadioButton.Size = new System.Drawing.Size(97, 17);
            this.one2OneRadioButton.TabIndex = 1;
            this.one2OneRadioButton.TabStop = true;
            this.one2OneRadioButton.Text = "IdOne2One";
            this.one2OneRadioButton.UseVisualStyleBackColor = true;
            this.one2OneRadioButton.CheckedChanged += new System.EventHandler(this.OnFailoverRadioButtonCheckedChanged);
            // 
            // standAloneRadioButton
            // 
            this.standAloneRadioButton.Location = new System.Drawing.Point(15, 22);
            this.standAloneRadioButton.Name = "standAloneRadioButton";
            this.standAloneRadioButton.Size = new System.Drawing.Size(97, 17);
            this.standAloneRadioButton.TabIndex = 0;
            this.standAloneRadioButton.TabStop = true;
            this.standAloneRadioButton.Text = "IdStandalone";
            this.standAloneRadioButton.UseVisualStyleBackColor = true;
            this.standAloneRadioButton.CheckedChanged += new System.EventHandler(this.OnFailoverRadioButtonCheckedChanged);
            // 
            // impedanceTabPage
            // 
            this.impedanceTabPage.Controls.Add(this.deviceImpedanceMonitoringPanel);
            this.impedanceTabPage.Name = "impedanceTabPage";
            this.impedanceTabPage.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.impedanceTabPage.Size = new System.Drawing.Size(775, 482);
            this.impedanceTabPage.Text = "Impedance Monitoring";
            // 
            // deviceImpedanceMonitoringPanel
            // 
            this.deviceImpedanceMonitoringPanel.BackColor = System.Drawing.Color.White;
            this.deviceImpedanceMonitoringPanel.BlockImpedanceMonitoring = false;
            this.deviceImpedanceMonitoringPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.deviceImpedanceMonitoringPanel.LiveControlTxEnabled = false;
            this.deviceImpedanceMonitoringPanel.Location = new System.Drawing.Point(3, 3);
            this.deviceImpedanceMonitoringPanel.Name = "deviceImpedanceMonitoringPanel";
            this.deviceImpedanceMonitoringPanel.Size = new System.Drawing.Size(769, 476);
            this.deviceImpedanceMonitoringPanel.TabIndex = 1;
            // 
            // diagnosticTabPage
            // 
            this.diagnosticTabPage.Appearance.PageClient.BackColor = System.Drawing.Color.White;
            this.diagnosticTabPage.Appearance.PageClient.Options.UseBackColor = true;
            this.diagnosticTabPage.Name = "diagnosticTabPage";
            this.diagnosticTabPage.Size = new System.Drawing.Size(775, 482);
            this.diagnosticTabPage.Text = "Diagnostic";
            // 
            // BaseAmplifierDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(1182, 765);
            this.Controls.Add(this.failoverStatusLabel);
            this.helpProvider.SetHelpKeyword(this, "Place Holder");
            this.helpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.KeywordIndex);
            this.Name = "BaseAmplifierDialog";
            this.helpProvider.SetShowHelp(this, true);
            this.Controls.SetChildIndex(this.tabControl, 0);
            this.Controls.SetChildIndex(this.deviceStatusLabel, 0);
            this.Controls.SetChildIndex(this.failoverStatusLabel, 0);
            this.tabLiveControl.ResumeLayout(false);
            this.gradientUserControl6.ResumeLayout(false);
            this.liveControlPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.propertyTabPage1.ResumeLayout(false);
            this.eldAssignmentTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.navBarControl)).EndInit();
            this.duckerTabPage.ResumeLayout(false);
            this.filtersTabPage.ResumeLayout(false);
            this.dynamicsTabPage.ResumeLayout(false);
            this.speakerEqTabPage.ResumeLayout(false);
            this.speakerEqGroupBox.ResumeLayout(false);
            this.delayTabPage.ResumeLayout(false);
            this.tabAnalogInputs.ResumeLayout(false);
            this.tabLevelLiveControl.ResumeLayout(false);
            this.tabFailoverLevelLiveControl.ResumeLayout(false);
            this.tabFailoverAlarmsAndLogging.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.tabTestLiveControl.ResumeLayout(false);
            this.groupBoxControlStateSecondary.ResumeLayout(false);
            this.groupBoxControlStatePrimary.ResumeLayout(false);
            this.failoverPanel.ResumeLayout(false);
            this.powerCyclingGroupBox.ResumeLayout(false);
            this.powerCyclingGroupBox.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.crossoverTabPage.ResumeLayout(false);
            this.optionsTabPage.ResumeLayout(false);
            this.panelGroundFaultOptions.ResumeLayout(false);
            this.channelGroundFaultOptionsGroupBox.ResumeLayout(false);
            this.channelGroundFaultOptionsGroupBox.PerformLayout();
            this.generalFaultOptionsGroupBox.ResumeLayout(false);
            this.generalFaultOptionsGroupBox.PerformLayout();
            this.failoverOptionsGroupBox.ResumeLayout(false);
            this.impedanceTabPage.ResumeLayout(false);
            this.diagnosticTabPage.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
