using Teltetia.Gui.Base;
using Teltetia.Gui.Controls;
using Teltetia.Gui.Controls.DevicePanels;
using Teltetia.Gui.Controls.LiveControl;
using Teltetia.Gui.Controls.IO_Monitoring;
using System;
using System.Windows.Forms;
using System.Drawing;
using Teltetia.Resource;

namespace Teltetia.Gui.Dialogs
{
    partial class VI6PropertyDialog
    {
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VI6PropertyDialog));
           this.propertyTabButton2 = new PropertyTabButton();
            this.propertyTabPage2 = new PropertyTabPage();
            this.biquadEqControl = new LiveFixedPointRoomEqControl();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.deviceChannelSelectComboBoxPanel1 = new Teltetia.Gui.Controls.DevicePanels.DeviceChannelSelectComboBoxPanel();
            this.propertyTabButton3 = new PropertyTabButton();
            this.propertyTabPage3 = new PropertyTabPage();
            this.dynamicsControl1 = new LiveFixedPointDynamicsControl();
            this.gbFinalTrim = new System.Windows.Forms.GroupBox();
            this.kFinalTrim = new LiveCtrlHandleKnob();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.deviceChannelSelectComboBoxPanel2 = new Teltetia.Gui.Controls.DevicePanels.DeviceChannelSelectComboBoxPanel();
            this.deviceMeterKnob6 = new LiveCtrlMeterKnobMultiChannel();
            this.deviceMeterKnob5 = new LiveCtrlMeterKnobMultiChannel();
            this.deviceMeterKnob4 = new LiveCtrlMeterKnobMultiChannel();
            this.deviceMeterKnob3 = new LiveCtrlMeterKnobMultiChannel();
            this.deviceMeterKnob2 = new LiveCtrlMeterKnobMultiChannel();
            this.deviceMeterKnob1 = new LiveCtrlMeterKnobMultiChannel();
            this.propertyTabButton5 = new PropertyTabButton();
            this.preambleTabPage = new PropertyTabPage();
            this.preamblePanel = new PreamblePriorityPanel();
            this.propertyTabButton6 = new PropertyTabButton();
            this.controlInputPropertyTabPage = new PropertyTabPage();
            this.uxpDeviceControlOutputPanel = new DeviceControlOutputPanel();
            this.controlFillerPanel = new System.Windows.Forms.Panel();
            this.manageControlHandleButton = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.uxpDeviceControlInputPanel = new DeviceControlInputPanel();
            this.gInputLevels = new System.Windows.Forms.Label();
            this.propertyTabButton4 = new PropertyTabButton();
            this.propertyTabPage4 = new PropertyTabPage();
            this.gbPhantom = new System.Windows.Forms.GroupBox();
            this.cbPhantom6 = new Teltetia.Gui.Controls.LiveControl.LivePhantomPowerControl();
            this.cbPhantom5 = new Teltetia.Gui.Controls.LiveControl.LivePhantomPowerControl();
            this.propertyTabButton21 = new PropertyTabButton();
            this.propertyTabPage20 = new PropertyTabPage();
            this.testCtrlOutPanel = new TestControlOutPanel();
            this.logicMeteringGroupBox = new System.Windows.Forms.GroupBox();
            this.meteredIOGridControl = new MeteredIOGridControl();
            this.uxpDeviceInputChannelPanel = new DeviceVI6InputChannelPanel();
            this.tabLiveControl.SuspendLayout();
            this.gradientUserControl6.SuspendLayout();
            this.liveControlPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.propertyTabPage1.SuspendLayout();
            this.propertyTabPage2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.propertyTabPage3.SuspendLayout();
            this.gbFinalTrim.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.preambleTabPage.SuspendLayout();
            this.controlInputPropertyTabPage.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.propertyTabPage4.SuspendLayout();
            this.gbPhantom.SuspendLayout();
            this.propertyTabPage20.SuspendLayout();
            this.logicMeteringGroupBox.SuspendLayout();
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
            this.deviceStatusLabel.BackColor = System.Drawing.Color.Tomato;
            this.deviceStatusLabel.Location = new System.Drawing.Point(719, 7);
            this.deviceStatusLabel.TabIndex = 0;
            this.deviceStatusLabel.Text = "Network is OFFLINE";
            // 
            // tabLiveControl
            // 
            this.tabLiveControl.Appearance.PageClient.BackColor = System.Drawing.SystemColors.Control;
            this.tabLiveControl.Appearance.PageClient.Options.UseBackColor = true;
            this.tabLiveControl.Size = new System.Drawing.Size(775, 482);
            // 
            // propertyTabControl2
            // 
            this.propertyTabControl2.Location = new System.Drawing.Point(213, 3);
            this.propertyTabControl2.Size = new System.Drawing.Size(559, 476);
            this.propertyTabControl2.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.propertyTabPage4,
            this.propertyTabPage2,
            this.propertyTabPage3,
            this.propertyTabPage20});
            // 
            // gradientUserControl6
            // 
            this.gradientUserControl6.Controls.Add(this.gInputLevels);
            this.gradientUserControl6.Controls.Add(this.deviceMeterKnob6);
            this.gradientUserControl6.Controls.Add(this.deviceMeterKnob5);
            this.gradientUserControl6.Controls.Add(this.deviceMeterKnob1);
            this.gradientUserControl6.Controls.Add(this.deviceMeterKnob4);
            this.gradientUserControl6.Controls.Add(this.deviceMeterKnob2);
            this.gradientUserControl6.Controls.Add(this.deviceMeterKnob3);
            this.gradientUserControl6.Size = new System.Drawing.Size(206, 476);
            // 
            // liveControlPanel
            // 
            this.liveControlPanel.Size = new System.Drawing.Size(775, 482);
            // 
            // fillerPanel
            // 
            this.fillerPanel.Location = new System.Drawing.Point(209, 3);
            this.fillerPanel.Size = new System.Drawing.Size(4, 476);
            // 
            // tabControl
            // 
            this.tabControl.SelectedTabPage = this.tabMain;
            this.tabControl.Size = new System.Drawing.Size(975, 566);
            // 
            // tabMain
            // 
            this.tabMain.Appearance.PageClient.BackColor = System.Drawing.SystemColors.Control;
            this.tabMain.Appearance.PageClient.Options.UseBackColor = true;
            this.tabMain.Size = new System.Drawing.Size(967, 538);
            // 
            // propertyTabControl1
            // 
            this.propertyTabControl1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.propertyTabControl1.Size = new System.Drawing.Size(961, 477);
            this.propertyTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.preambleTabPage,
            this.controlInputPropertyTabPage});
            // 
            // propertyTabPage1
            // 
            this.propertyTabPage1.Controls.Add(this.uxpDeviceInputChannelPanel);
            this.propertyTabPage1.NavIconId = ((System.Drawing.Image)(resources.GetObject("propertyTabPage1.NavIconId")));
            this.propertyTabPage1.NavTextId = "IdGeneral";
            this.propertyTabPage1.Padding = new System.Windows.Forms.Padding(4);
            this.propertyTabPage1.Size = new System.Drawing.Size(878, 475);
            // 
            // propertyTabButton1
            // 
            this.propertyTabButton1.Checked = false;
            this.propertyTabButton1.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.propertyTabButton1.FlatAppearance.BorderSize = 0;
            this.propertyTabButton1.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.propertyTabButton1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.propertyTabButton1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            this.propertyTabButton1.Image = ((System.Drawing.Image)(resources.GetObject("propertyTabButton1.Image")));
            this.propertyTabButton1.TabStop = false;
            this.propertyTabButton1.Text = "IdGeneral";
            // 
            // deviceDialogStateIndicator
            // 
            this.deviceDialogStateIndicator.Size = new System.Drawing.Size(973, 70);
            // 
            // deviceNameTextBox
            // 
            this.deviceNameTextBox.Size = new System.Drawing.Size(214, 20);
            // 
            // cbId
            // 
            this.cbId.Location = new System.Drawing.Point(790, 23);
            this.cbId.Size = new System.Drawing.Size(164, 21);
            this.cbId.TabIndex = 3;
            // 
            // descriptionTextBox
            // 
            this.descriptionTextBox.Location = new System.Drawing.Point(229, 23);
            this.descriptionTextBox.Size = new System.Drawing.Size(551, 20);
            this.descriptionTextBox.TabIndex = 2;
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
            this.propertyTabButton2.Location = new System.Drawing.Point(74, 2);
            this.propertyTabButton2.Name = "propertyTabButton2";
            this.propertyTabButton2.Size = new System.Drawing.Size(70, 60);
            this.propertyTabButton2.TabIndex = 0;
            this.propertyTabButton2.Text = "IdEQSettings";
            this.propertyTabButton2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton2.UseVisualStyleBackColor = false;
            // 
            // propertyTabPage2
            // 
            this.propertyTabPage2.Controls.Add(this.biquadEqControl);
            this.propertyTabPage2.Controls.Add(this.groupBox3);
            this.propertyTabPage2.Name = "propertyTabPage2";
            this.propertyTabPage2.NavFlatButton = this.propertyTabButton2;
            this.propertyTabPage2.NavIconId = null;
            this.propertyTabPage2.NavTextId = "IdEQSettings";
            this.propertyTabPage2.Padding = new System.Windows.Forms.Padding(8);
            this.propertyTabPage2.Size = new System.Drawing.Size(557, 408);
            // 
            // biquadEqControl
            // 
            this.biquadEqControl.DisplayMode = Teltetia.Gui.Controls.DspControls.BiquadEqGraph.SumDisplayMode.Both;
            this.biquadEqControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.biquadEqControl.LiveControlTxEnabled = false;
            this.biquadEqControl.Location = new System.Drawing.Point(8, 57);
            this.biquadEqControl.Name = "biquadEqControl";
            this.biquadEqControl.PresetDirectoryName = "";
            this.biquadEqControl.Size = new System.Drawing.Size(541, 343);
            this.biquadEqControl.TabIndex = 0;
            this.biquadEqControl.VisibleFilters = 5;
            this.biquadEqControl.World = 1;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.deviceChannelSelectComboBoxPanel1);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox3.Location = new System.Drawing.Point(8, 8);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(541, 49);
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "IdCurrentChannel";
            // 
            // deviceChannelSelectComboBoxPanel1
            // 
            this.deviceChannelSelectComboBoxPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.deviceChannelSelectComboBoxPanel1.Location = new System.Drawing.Point(3, 17);
            this.deviceChannelSelectComboBoxPanel1.Name = "deviceChannelSelectComboBoxPanel1";
            this.deviceChannelSelectComboBoxPanel1.SelectedIndex = -1;
            this.deviceChannelSelectComboBoxPanel1.Size = new System.Drawing.Size(535, 29);
            this.deviceChannelSelectComboBoxPanel1.TabIndex = 2;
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
            this.propertyTabButton3.Location = new System.Drawing.Point(146, 2);
            this.propertyTabButton3.Name = "propertyTabButton3";
            this.propertyTabButton3.Size = new System.Drawing.Size(70, 60);
            this.propertyTabButton3.TabIndex = 1;
            this.propertyTabButton3.Text = "IdCompLimiter";
            this.propertyTabButton3.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton3.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton3.UseVisualStyleBackColor = false;
            // 
            // propertyTabPage3
            // 
            this.propertyTabPage3.Controls.Add(this.dynamicsControl1);
            this.propertyTabPage3.Controls.Add(this.gbFinalTrim);
            this.propertyTabPage3.Controls.Add(this.groupBox4);
            this.propertyTabPage3.Name = "propertyTabPage3";
            this.propertyTabPage3.NavFlatButton = this.propertyTabButton3;
            this.propertyTabPage3.NavIconId = null;
            this.propertyTabPage3.NavTextId = "IdCompLimiter";
            this.propertyTabPage3.Padding = new System.Windows.Forms.Padding(8);
            this.propertyTabPage3.Size = new System.Drawing.Size(557, 408);
            // 
            // dynamicsControl1
            // 
            this.dynamicsControl1.AttackTime = 10D;
            this.dynamicsControl1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dynamicsControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dynamicsControl1.DynamicsEnabled = false;
            this.dynamicsControl1.LiveControlTxEnabled = false;
            this.dynamicsControl1.Location = new System.Drawing.Point(8, 57);
            this.dynamicsControl1.Name = "dynamicsControl1";
            this.dynamicsControl1.Ratio = 2D;
            this.dynamicsControl1.ReleaseTime = 1000D;
            this.dynamicsControl1.Size = new System.Drawing.Size(541, 343);
            this.dynamicsControl1.SoftKnee = false;
            this.dynamicsControl1.SoftKneeVisible = false;
            this.dynamicsControl1.TabIndex = 0;
            this.dynamicsControl1.Threshold = 0D;
            this.dynamicsControl1.Title = "Compressor/Limiter Parameters";
            // 
            // gbFinalTrim
            // 
            this.gbFinalTrim.BackColor = System.Drawing.Color.WhiteSmoke;
            this.gbFinalTrim.Controls.Add(this.kFinalTrim);
            this.gbFinalTrim.Location = new System.Drawing.Point(355, 68);
            this.gbFinalTrim.Name = "gbFinalTrim";
            this.gbFinalTrim.Size = new System.Drawing.Size(102, 107);
            this.gbFinalTrim.TabIndex = 1;
            this.gbFinalTrim.TabStop = false;
            this.gbFinalTrim.Text = "IdFinalTrim";
            // 
            // kFinalTrim
            // 
            this.kFinalTrim.Acceleration = 20;
            this.kFinalTrim.BackColor = System.Drawing.Color.Transparent;
            this.kFinalTrim.DecimalPlaces = 2;
            this.kFinalTrim.IdWorld = 1;
            this.kFinalTrim.Increment = 0.25F;
            this.kFinalTrim.LiveControlMode = LiveCtrlHandleKnob.LiveTypes.LevelTrim;
            this.kFinalTrim.LiveControlTxEnabled = false;
            this.kFinalTrim.Location = new System.Drawing.Point(28, 17);
            this.kFinalTrim.MaxValue = 100D;
            this.kFinalTrim.MinValue = 0D;
            this.kFinalTrim.Name = "kFinalTrim";
            this.kFinalTrim.ShowInfinity = true;
            this.kFinalTrim.Size = new System.Drawing.Size(47, 84);
            this.kFinalTrim.TabIndex = 11;
            this.kFinalTrim.TopLabelVisible = false;
            this.kFinalTrim.TopString = "Text";
            this.kFinalTrim.Value = 0D;
            this.kFinalTrim.ValueOn0To255Scale = ((uint)(55u));
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.deviceChannelSelectComboBoxPanel2);
            this.groupBox4.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox4.Location = new System.Drawing.Point(8, 8);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(541, 49);
            this.groupBox4.TabIndex = 4;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "IdCurrentChannel";
            // 
            // deviceChannelSelectComboBoxPanel2
            // 
            this.deviceChannelSelectComboBoxPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.deviceChannelSelectComboBoxPanel2.Location = new System.Drawing.Point(3, 17);
            this.deviceChannelSelectComboBoxPanel2.Name = "deviceChannelSelectComboBoxPanel2";
            this.deviceChannelSelectComboBoxPanel2.SelectedIndex = -1;
            this.deviceChannelSelectComboBoxPanel2.Size = new System.Drawing.Size(535, 29);
            this.deviceChannelSelectComboBoxPanel2.TabIndex = 3;
            // 
            // deviceMeterKnob6
            // 
            this.deviceMeterKnob6.BackColor = System.Drawing.Color.Transparent;
            this.deviceMeterKnob6.ControlHandle = null;
            this.deviceMeterKnob6.KnobIncrement = 0.25F;
            this.deviceMeterKnob6.KnobMax = 100D;
            this.deviceMeterKnob6.KnobMin = 0D;
            this.deviceMeterKnob6.KnobShowInfinity = true;
            this.deviceMeterKnob6.KnobValue = 0D;
            this.deviceMeterKnob6.LiveControlTxEnabled = false;
            this.deviceMeterKnob6.Location = new System.Drawing.Point(136, 277);
            this.deviceMeterKnob6.MeterValue = -60D;
            this.deviceMeterKnob6.Name = "deviceMeterKnob6";
            this.deviceMeterKnob6.Padding = new System.Windows.Forms.Padding(3);
            this.deviceMeterKnob6.Size = new System.Drawing.Size(64, 250);
            this.deviceMeterKnob6.TabIndex = 27;
            this.deviceMeterKnob6.TopText = "";
            this.deviceMeterKnob6.World = null;
            this.deviceMeterKnob6.DoubleClick += new System.EventHandler(this.meter6_DoubleClick);
            // 
            // deviceMeterKnob5
            // 
            this.deviceMeterKnob5.BackColor = System.Drawing.Color.Transparent;
            this.deviceMeterKnob5.ControlHandle = null;
            this.deviceMeterKnob5.KnobIncrement = 0.25F;
            this.deviceMeterKnob5.KnobMax = 100D;
            this.deviceMeterKnob5.KnobMin = 0D;
            this.deviceMeterKnob5.KnobShowInfinity = true;
            this.deviceMeterKnob5.KnobValue = 0D;
            this.deviceMeterKnob5.LiveControlTxEnabled = false;
            this.deviceMeterKnob5.Location = new System.Drawing.Point(70, 277);
            this.deviceMeterKnob5.MeterValue = -60D;
            this.deviceMeterKnob5.Name = "deviceMeterKnob5";
            this.deviceMeterKnob5.Padding = new System.Windows.Forms.Padding(3);
            this.deviceMeterKnob5.Size = new System.Drawing.Size(64, 250);
            this.deviceMeterKnob5.TabIndex = 26;
            this.deviceMeterKnob5.TopText = "";
            this.deviceMeterKnob5.World = null;
            this.deviceMeterKnob5.DoubleClick += new System.EventHandler(this.meter5_DoubleClick);
            // 
            // deviceMeterKnob4
            // 
            this.deviceMeterKnob4.BackColor = System.Drawing.Color.Transparent;
            this.deviceMeterKnob4.ControlHandle = null;
            this.deviceMeterKnob4.KnobIncrement = 0.25F;
            this.deviceMeterKnob4.KnobMax = 100D;
            this.deviceMeterKnob4.KnobMin = 0D;
            this.deviceMeterKnob4.KnobShowInfinity = true;
            this.deviceMeterKnob4.KnobValue = 0D;
            this.deviceMeterKnob4.LiveControlTxEnabled = false;
            this.deviceMeterKnob4.Location = new System.Drawing.Point(4, 277);
            this.deviceMeterKnob4.MeterValue = -60D;
            this.deviceMeterKnob4.Name = "deviceMeterKnob4";
            this.deviceMeterKnob4.Padding = new System.Windows.Forms.Padding(3);
            this.deviceMeterKnob4.Size = new System.Drawing.Size(64, 250);
            this.deviceMeterKnob4.TabIndex = 25;
            this.deviceMeterKnob4.TopText = "";
            this.deviceMeterKnob4.World = null;
            this.deviceMeterKnob4.DoubleClick += new System.EventHandler(this.meter4_DoubleClick);
            // 
            // deviceMeterKnob3
            // 
            this.deviceMeterKnob3.BackColor = System.Drawing.Color.Transparent;
            this.deviceMeterKnob3.ControlHandle = null;
            this.deviceMeterKnob3.KnobIncrement = 0.25F;
            this.deviceMeterKnob3.KnobMax = 100D;
            this.deviceMeterKnob3.KnobMin = 0D;
            this.deviceMeterKnob3.KnobShowInfinity = true;
            this.deviceMeterKnob3.KnobValue = 0D;
            this.deviceMeterKnob3.LiveControlTxEnabled = false;
            this.deviceMeterKnob3.Location = new System.Drawing.Point(136, 24);
            this.deviceMeterKnob3.MeterValue = -60D;
            this.deviceMeterKnob3.Name = "deviceMeterKnob3";
            this.deviceMeterKnob3.Padding = new System.Windows.Forms.Padding(3);
            this.deviceMeterKnob3.Size = new System.Drawing.Size(64, 250);
            this.deviceMeterKnob3.TabIndex = 24;
            this.deviceMeterKnob3.TopText = "";
            this.deviceMeterKnob3.World = null;
            this.deviceMeterKnob3.DoubleClick += new System.EventHandler(this.meter3_DoubleClick);
            // 
            // deviceMeterKnob2
            // 
            this.deviceMeterKnob2.BackColor = System.Drawing.Color.Transparent;
            this.deviceMeterKnob2.ControlHandle = null;
            this.deviceMeterKnob2.KnobIncrement = 0.25F;
            this.deviceMeterKnob2.KnobMax = 100D;
            this.deviceMeterKnob2.KnobMin = 0D;
            this.deviceMeterKnob2.KnobShowInfinity = true;
            this.deviceMeterKnob2.KnobValue = 0D;
            this.deviceMeterKnob2.LiveControlTxEnabled = false;
            this.deviceMeterKnob2.Location = new System.Drawing.Point(70, 24);
            this.deviceMeterKnob2.MeterValue = -60D;
            this.deviceMeterKnob2.Name = "deviceMeterKnob2";
            this.deviceMeterKnob2.Padding = new System.Windows.Forms.Padding(3);
            this.deviceMeterKnob2.Size = new System.Drawing.Size(64, 250);
            this.deviceMeterKnob2.TabIndex = 23;
            this.deviceMeterKnob2.TopText = "";
            this.deviceMeterKnob2.World = null;
            this.deviceMeterKnob2.DoubleClick += new System.EventHandler(this.meter2_DoubleClick);
            this.deviceMeterKnob2.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.deviceFaderKnob2_MouseDoubleClick);
            // 
            // deviceMeterKnob1
            // 
            this.deviceMeterKnob1.BackColor = System.Drawing.Color.Transparent;
            this.deviceMeterKnob1.ControlHandle = null;
            this.deviceMeterKnob1.KnobIncrement = 0.25F;
            this.deviceMeterKnob1.KnobMax = 100D;
            this.deviceMeterKnob1.KnobMin = 0D;
            this.deviceMeterKnob1.KnobShowInfinity = true;
            this.deviceMeterKnob1.KnobValue = 0D;
            this.deviceMeterKnob1.LiveControlTxEnabled = false;
            this.deviceMeterKnob1.Location = new System.Drawing.Point(4, 24);
            this.deviceMeterKnob1.MeterValue = -60D;
            this.deviceMeterKnob1.Name = "deviceMeterKnob1";
            this.deviceMeterKnob1.Padding = new System.Windows.Forms.Padding(3);
            this.deviceMeterKnob1.Size = new System.Drawing.Size(64, 250);
            this.deviceMeterKnob1.TabIndex = 22;
            this.deviceMeterKnob1.TopText = "";
            this.deviceMeterKnob1.World = null;
            this.deviceMeterKnob1.DoubleClick += new System.EventHandler(this.meter1_DoubleClick);
            this.deviceMeterKnob1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.deviceFaderKnob1_MouseDoubleClick);
            // 
            // propertyTabButton5
            // 
            this.propertyTabButton5.Appearance = System.Windows.Forms.Appearance.Button;
            this.propertyTabButton5.BackColor = System.Drawing.Color.Transparent;
            this.propertyTabButton5.Checked = true;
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
            this.propertyTabButton5.TabIndex = 1;
            this.propertyTabButton5.TabStop = true;
            this.propertyTabButton5.Text = "IdControl";
            this.propertyTabButton5.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton5.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton5.UseVisualStyleBackColor = false;
            // 
            // preambleTabPage
            // 
            this.preambleTabPage.Controls.Add(this.preamblePanel);
            this.preambleTabPage.Name = "preambleTabPage";
            this.preambleTabPage.NavFlatButton = this.propertyTabButton6;
            this.preambleTabPage.NavIconId = null;
            this.preambleTabPage.NavTextId = "IdPreambles";
            this.preambleTabPage.Padding = new System.Windows.Forms.Padding(4);
            this.preambleTabPage.Size = new System.Drawing.Size(878, 475);
            // 
            // preamblePanel
            // 
            this.preamblePanel.AllowEditing = true;
            this.preamblePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.preamblePanel.Location = new System.Drawing.Point(4, 4);
            this.preamblePanel.Name = "preamblePanel";
            this.preamblePanel.Size = new System.Drawing.Size(870, 467);
            this.preamblePanel.TabIndex = 1;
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
            this.propertyTabButton6.Location = new System.Drawing.Point(2, 64);
            this.propertyTabButton6.Name = "propertyTabButton6";
            this.propertyTabButton6.Size = new System.Drawing.Size(75, 60);
            this.propertyTabButton6.TabIndex = 0;
            this.propertyTabButton6.Text = "IdPreambles";
            this.propertyTabButton6.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton6.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton6.UseVisualStyleBackColor = false;
            // 
            // controlInputPropertyTabPage
            // 
            this.controlInputPropertyTabPage.Controls.Add(this.uxpDeviceControlOutputPanel);
            this.controlInputPropertyTabPage.Controls.Add(this.controlFillerPanel);
            this.controlInputPropertyTabPage.Controls.Add(this.manageControlHandleButton);
            this.controlInputPropertyTabPage.Controls.Add(this.groupBox1);
            this.controlInputPropertyTabPage.Name = "controlInputPropertyTabPage";
            this.controlInputPropertyTabPage.NavFlatButton = this.propertyTabButton5;
            this.controlInputPropertyTabPage.NavIconId = null;
            this.controlInputPropertyTabPage.NavTextId = "IdControl";
            this.controlInputPropertyTabPage.Padding = new System.Windows.Forms.Padding(4);
            this.controlInputPropertyTabPage.Size = new System.Drawing.Size(878, 475);
            // 
            // uxpDeviceControlOutputPanel
            // 
            this.uxpDeviceControlOutputPanel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.uxpDeviceControlOutputPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.uxpDeviceControlOutputPanel.Location = new System.Drawing.Point(4, 139);
            this.uxpDeviceControlOutputPanel.Name = "uxpDeviceControlOutputPanel";
            this.uxpDeviceControlOutputPanel.ShowChannelActive = false;
            this.uxpDeviceControlOutputPanel.Size = new System.Drawing.Size(870, 130);
            this.uxpDeviceControlOutputPanel.TabIndex = 2;
            // 
            // controlFillerPanel
            // 
            this.controlFillerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.controlFillerPanel.Location = new System.Drawing.Point(4, 133);
            this.controlFillerPanel.Name = "controlFillerPanel";
            this.controlFillerPanel.Size = new System.Drawing.Size(870, 6);
            this.controlFillerPanel.TabIndex = 1;
            // 
            // manageControlHandleButton
            // 
            this.manageControlHandleButton.Location = new System.Drawing.Point(722, 280);
            this.manageControlHandleButton.Name = "manageControlHandleButton";
            this.manageControlHandleButton.Size = new System.Drawing.Size(140, 23);
            this.manageControlHandleButton.TabIndex = 3;
            this.manageControlHandleButton.Text = "IdManageControlHandles";
            this.manageControlHandleButton.UseVisualStyleBackColor = true;
            this.manageControlHandleButton.Click += new System.EventHandler(this.OnManageControlHandleButtonClick);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.uxpDeviceControlInputPanel);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(4, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(8, 4, 8, 8);
            this.groupBox1.Size = new System.Drawing.Size(870, 130);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "IdControlInputs";
            // 
            // uxpDeviceControlInputPanel
            // 
            this.uxpDeviceControlInputPanel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.uxpDeviceControlInputPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uxpDeviceControlInputPanel.Entity = null;
            this.uxpDeviceControlInputPanel.Location = new System.Drawing.Point(8, 17);
            this.uxpDeviceControlInputPanel.Name = "uxpDeviceControlInputPanel";
            this.uxpDeviceControlInputPanel.Size = new System.Drawing.Size(854, 104);
            this.uxpDeviceControlInputPanel.TabIndex = 0;
            this.uxpDeviceControlInputPanel.UseControlHandleEvent = true;
            this.uxpDeviceControlInputPanel.VI6DeviceInputChannelPanel = null;
            // 
            // gInputLevels
            // 
            this.gInputLevels.AutoSize = true;
            this.gInputLevels.BackColor = System.Drawing.Color.Transparent;
            this.gInputLevels.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gInputLevels.Location = new System.Drawing.Point(60, 8);
            this.gInputLevels.Name = "gInputLevels";
            this.gInputLevels.Size = new System.Drawing.Size(84, 13);
            this.gInputLevels.TabIndex = 28;
            this.gInputLevels.Text = "IdInputLevels";
            // 
            // propertyTabButton4
            // 
            this.propertyTabButton4.Appearance = System.Windows.Forms.Appearance.Button;
            this.propertyTabButton4.BackColor = System.Drawing.Color.Transparent;
            this.propertyTabButton4.Checked = true;
            this.propertyTabButton4.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.propertyTabButton4.FlatAppearance.BorderSize = 0;
            this.propertyTabButton4.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.propertyTabButton4.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.propertyTabButton4.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            this.propertyTabButton4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.propertyTabButton4.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.propertyTabButton4.Location = new System.Drawing.Point(2, 2);
            this.propertyTabButton4.Name = "propertyTabButton4";
            this.propertyTabButton4.Size = new System.Drawing.Size(70, 60);
            this.propertyTabButton4.TabIndex = 2;
            this.propertyTabButton4.TabStop = true;
            this.propertyTabButton4.Text = "IdGeneral";
            this.propertyTabButton4.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton4.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton4.UseVisualStyleBackColor = false;
            // 
            // propertyTabPage4
            // 
            this.propertyTabPage4.Controls.Add(this.gbPhantom);
            this.propertyTabPage4.Name = "propertyTabPage4";
            this.propertyTabPage4.NavFlatButton = this.propertyTabButton4;
            this.propertyTabPage4.NavIconId = null;
            this.propertyTabPage4.NavTextId = "IdGeneral";
            this.propertyTabPage4.Size = new System.Drawing.Size(557, 408);
            // 
            // gbPhantom
            // 
            this.gbPhantom.Controls.Add(this.cbPhantom6);
            this.gbPhantom.Controls.Add(this.cbPhantom5);
            this.gbPhantom.Location = new System.Drawing.Point(8, 8);
            this.gbPhantom.Name = "gbPhantom";
            this.gbPhantom.Size = new System.Drawing.Size(357, 96);
            this.gbPhantom.TabIndex = 0;
            this.gbPhantom.TabStop = false;
            this.gbPhantom.Text = "IdPhantomPower";
            // 
            // cbPhantom6
            // 
            this.cbPhantom6.AutoSize = true;
            this.cbPhantom6.ChannelNumber = 0;
            this.cbPhantom6.IdWorld = 1;
            this.cbPhantom6.LiveControlTxEnabled = false;
            this.cbPhantom6.Location = new System.Drawing.Point(16, 58);
            this.cbPhantom6.Name = "cbPhantom6";
            this.cbPhantom6.PhantomPowerState = false;
            this.cbPhantom6.Size = new System.Drawing.Size(139, 17);
            this.cbPhantom6.TabIndex = 1;
            this.cbPhantom6.Text = "IdChan6PhantomPower";
            this.cbPhantom6.UseVisualStyleBackColor = true;
            // 
            // cbPhantom5
            // 
            this.cbPhantom5.AutoSize = true;
            this.cbPhantom5.ChannelNumber = 0;
            this.cbPhantom5.IdWorld = 1;
            this.cbPhantom5.LiveControlTxEnabled = false;
            this.cbPhantom5.Location = new System.Drawing.Point(16, 28);
            this.cbPhantom5.Name = "cbPhantom5";
            this.cbPhantom5.PhantomPowerState = false;
            this.cbPhantom5.Size = new System.Drawing.Size(139, 17);
            this.cbPhantom5.TabIndex = 0;
            this.cbPhantom5.Text = "IdChan5PhantomPower";
            this.cbPhantom5.UseVisualStyleBackColor = true;
            // 
            // propertyTabButton21
            // 
            this.propertyTabButton21.Appearance = System.Windows.Forms.Appearance.Button;
            this.propertyTabButton21.BackColor = System.Drawing.Color.Transparent;
            this.propertyTabButton21.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.propertyTabButton21.FlatAppearance.BorderSize = 0;
            this.propertyTabButton21.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.propertyTabButton21.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.propertyTabButton21.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            this.propertyTabButton21.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.propertyTabButton21.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.propertyTabButton21.Location = new System.Drawing.Point(218, 2);
            this.propertyTabButton21.Name = "propertyTabButton21";
            this.propertyTabButton21.Size = new System.Drawing.Size(70, 60);
            this.propertyTabButton21.TabIndex = 9;
            this.propertyTabButton21.Text = "IdControl";
            this.propertyTabButton21.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton21.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton21.UseVisualStyleBackColor = false;
            // 
            // propertyTabPage20
            // 
            this.propertyTabPage20.Controls.Add(this.testCtrlOutPanel);
            this.propertyTabPage20.Controls.Add(this.logicMeteringGroupBox);
            this.propertyTabPage20.Name = "propertyTabPage20";
            this.propertyTabPage20.NavFlatButton = this.propertyTabButton21;
            this.propertyTabPage20.NavIconId = null;
            this.propertyTabPage20.NavTextId = "IdControl";
            this.propertyTabPage20.Padding = new System.Windows.Forms.Padding(8);
            this.propertyTabPage20.Size = new System.Drawing.Size(557, 408);
            // 
            // testCtrlOutPanel
            // 
            this.testCtrlOutPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.testCtrlOutPanel.Location = new System.Drawing.Point(8, 232);
            this.testCtrlOutPanel.Name = "testCtrlOutPanel";
            this.testCtrlOutPanel.Size = new System.Drawing.Size(541, 156);
            this.testCtrlOutPanel.TabIndex = 0;
            this.testCtrlOutPanel.WorldId = 0;
            // 
            // logicMeteringGroupBox
            // 
            this.logicMeteringGroupBox.Controls.Add(this.meteredIOGridControl);
            this.logicMeteringGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.logicMeteringGroupBox.Location = new System.Drawing.Point(8, 8);
            this.logicMeteringGroupBox.Name = "logicMeteringGroupBox";
            this.logicMeteringGroupBox.Size = new System.Drawing.Size(541, 224);
            this.logicMeteringGroupBox.TabIndex = 1;
            this.logicMeteringGroupBox.TabStop = false;
            this.logicMeteringGroupBox.Text = "IdControlState";
            // 
            // meteredIOGridControl
            // 
            this.meteredIOGridControl.ChannelColumnLeftAligned = false;
            this.meteredIOGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.meteredIOGridControl.Location = new System.Drawing.Point(3, 17);
            this.meteredIOGridControl.Name = "meteredIOGridControl";
            this.meteredIOGridControl.Padding = new System.Windows.Forms.Padding(10);
            this.meteredIOGridControl.Size = new System.Drawing.Size(535, 204);
            this.meteredIOGridControl.TabIndex = 0;
            // 
            // uxpDeviceInputChannelPanel
            // 
            this.uxpDeviceInputChannelPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.uxpDeviceInputChannelPanel.Location = new System.Drawing.Point(4, 4);
            this.uxpDeviceInputChannelPanel.Name = "uxpDeviceInputChannelPanel";
            this.uxpDeviceInputChannelPanel.Size = new System.Drawing.Size(870, 174);
            this.uxpDeviceInputChannelPanel.TabIndex = 0;
            this.uxpDeviceInputChannelPanel.SelectedInputChannelTypeChanged += new System.Action<Teltetia.Gui.Controls.DevicePanels.VI6InputChannelData>(this.uxpDeviceInputChannelPanel_SelectedInputChannelTypeChanged);
            // 
            // VI6PropertyDialog
            // 
            this.ClientSize = new System.Drawing.Size(983, 644);
            this.helpProvider.SetHelpKeyword(this, "Place Holder");
            this.helpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.KeywordIndex);
            this.Name = "VI6PropertyDialog";
            this.helpProvider.SetShowHelp(this, true);
            this.tabLiveControl.ResumeLayout(false);
            this.gradientUserControl6.ResumeLayout(false);
            this.gradientUserControl6.PerformLayout();
            this.liveControlPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.propertyTabPage1.ResumeLayout(false);
            this.propertyTabPage2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.propertyTabPage3.ResumeLayout(false);
            this.gbFinalTrim.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.preambleTabPage.ResumeLayout(false);
            this.controlInputPropertyTabPage.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.propertyTabPage4.ResumeLayout(false);
            this.gbPhantom.ResumeLayout(false);
            this.gbPhantom.PerformLayout();
            this.propertyTabPage20.ResumeLayout(false);
            this.logicMeteringGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private PropertyTabPage propertyTabPage2;
        protected internal PropertyTabButton propertyTabButton2;
        private PropertyTabPage propertyTabPage3;
        private PropertyTabButton propertyTabButton3;
        private LiveFixedPointRoomEqControl biquadEqControl;
        private LiveFixedPointDynamicsControl dynamicsControl1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox4;
        private DeviceChannelSelectComboBoxPanel deviceChannelSelectComboBoxPanel1;
        private DeviceChannelSelectComboBoxPanel deviceChannelSelectComboBoxPanel2;
        private LiveCtrlMeterKnobMultiChannel deviceMeterKnob6;
        private LiveCtrlMeterKnobMultiChannel deviceMeterKnob5;
        private LiveCtrlMeterKnobMultiChannel deviceMeterKnob4;
        private LiveCtrlMeterKnobMultiChannel deviceMeterKnob3;
        private LiveCtrlMeterKnobMultiChannel deviceMeterKnob2;
        private LiveCtrlMeterKnobMultiChannel deviceMeterKnob1;
        private PropertyTabPage controlInputPropertyTabPage;
        private PropertyTabButton propertyTabButton5;
        private DeviceControlInputPanel uxpDeviceControlInputPanel;
        private System.Windows.Forms.GroupBox gbFinalTrim;
        private LiveCtrlHandleKnob kFinalTrim;
        private System.Windows.Forms.Label gInputLevels;
        private PropertyTabPage propertyTabPage4;
        private PropertyTabButton propertyTabButton4;
        private System.Windows.Forms.GroupBox gbPhantom;
        private LivePhantomPowerControl cbPhantom6;
        private LivePhantomPowerControl cbPhantom5;
        private PropertyTabPage propertyTabPage20;
        private PropertyTabButton propertyTabButton21;
        private TestControlOutPanel testCtrlOutPanel;
        private DeviceVI6InputChannelPanel uxpDeviceInputChannelPanel;
        private System.Windows.Forms.GroupBox logicMeteringGroupBox;
        private MeteredIOGridControl meteredIOGridControl;
        private DeviceControlOutputPanel uxpDeviceControlOutputPanel;
        private System.Windows.Forms.Button manageControlHandleButton;
        private System.Windows.Forms.GroupBox groupBox1;
        private PropertyTabPage preambleTabPage;
        private PreamblePriorityPanel preamblePanel;
        private PropertyTabButton propertyTabButton6;
        private System.Windows.Forms.Panel controlFillerPanel;
    }
}
