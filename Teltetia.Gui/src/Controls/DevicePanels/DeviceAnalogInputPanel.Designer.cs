namespace Teltetia.Gui.Controls.DevicePanels
{
    public partial class DeviceAnalogInputPanel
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
            this.liveControlPanel = new System.Windows.Forms.Panel();
            this.propertyTabControl2 = new Teltetia.Gui.Base.PropertyTabControl();
            this.generalTab = new Teltetia.Gui.Base.PropertyTabPage();
            this.gbPhantom = new System.Windows.Forms.GroupBox();
            this.phantom3Checkbox = new Teltetia.Gui.Controls.LiveControl.LivePhantomPowerControl();
            this.phantom4Checkbox = new Teltetia.Gui.Controls.LiveControl.LivePhantomPowerControl();
            this.phantom2Checkbox = new Teltetia.Gui.Controls.LiveControl.LivePhantomPowerControl();
            this.phantom1Checkbox = new Teltetia.Gui.Controls.LiveControl.LivePhantomPowerControl();
            this.propertyTabButton1 = new Teltetia.Gui.Base.PropertyTabButton();
            this.propertyTabPage1 = new Teltetia.Gui.Base.PropertyTabPage();
            this.biquadEqControl = new Teltetia.Gui.Controls.LiveControl.LiveFloatingPointRoomEqControl();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.deviceChannelSelectComboBoxPanel1 = new Teltetia.Gui.Controls.DevicePanels.DeviceChannelSelectComboBoxPanel();
            this.propertyTabButton2 = new Teltetia.Gui.Base.PropertyTabButton();
            this.propertyTabPage2 = new Teltetia.Gui.Base.PropertyTabPage();
            this.finalTrimGroupBox = new System.Windows.Forms.GroupBox();
            this.finalTrimKnob = new Teltetia.Gui.Controls.LiveControl.LiveCtrlHandleKnob();
            this.dynamicsControl = new Teltetia.Gui.Controls.LiveControl.LiveFloatingPointDynamicsControl();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.deviceChannelSelectComboBoxPanel2 = new Teltetia.Gui.Controls.DevicePanels.DeviceChannelSelectComboBoxPanel();
            this.propertyTabButton3 = new Teltetia.Gui.Base.PropertyTabButton();
            this.fillerPanel = new System.Windows.Forms.Panel();
            this.gradientUserControl6 = new Teltetia.Gui.Base.GradientPanel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.deviceMeterKnob1 = new Teltetia.Gui.Controls.LiveControl.LiveCtrlMeterKnobMultiChannel();
            this.deviceMeterKnob2 = new Teltetia.Gui.Controls.LiveControl.LiveCtrlMeterKnobMultiChannel();
            this.deviceMeterKnob3 = new Teltetia.Gui.Controls.LiveControl.LiveCtrlMeterKnobMultiChannel();
            this.deviceMeterKnob4 = new Teltetia.Gui.Controls.LiveControl.LiveCtrlMeterKnobMultiChannel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.gInputLevels = new System.Windows.Forms.Label();
            this.liveControlPanel.SuspendLayout();
            this.generalTab.SuspendLayout();
            this.gbPhantom.SuspendLayout();
            this.propertyTabPage1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.propertyTabPage2.SuspendLayout();
            this.finalTrimGroupBox.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.gradientUserControl6.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // liveControlPanel
            // 
            this.liveControlPanel.Controls.Add(this.propertyTabControl2);
            this.liveControlPanel.Controls.Add(this.fillerPanel);
            this.liveControlPanel.Controls.Add(this.gradientUserControl6);
            this.liveControlPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.liveControlPanel.Location = new System.Drawing.Point(0, 0);
            this.liveControlPanel.Name = "liveControlPanel";
            this.liveControlPanel.Size = new System.Drawing.Size(713, 556);
            this.liveControlPanel.TabIndex = 10;
            // 
            // propertyTabControl2
            // 
            this.propertyTabControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyTabControl2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.propertyTabControl2.Location = new System.Drawing.Point(148, 0);
            this.propertyTabControl2.Name = "propertyTabControl2";
            this.propertyTabControl2.NavBorderColor = System.Drawing.Color.Black;
            this.propertyTabControl2.NavButtonHeight = 60;
            this.propertyTabControl2.NavButtonWidth = 70;
            this.propertyTabControl2.NavEndColor = System.Drawing.Color.SteelBlue;
            this.propertyTabControl2.NavGradientAngle = 90;
            this.propertyTabControl2.NavGradientInset = 1;
            this.propertyTabControl2.NavShadowColor = System.Drawing.Color.Gray;
            this.propertyTabControl2.NavShadowWidth = 0;
            this.propertyTabControl2.NavStartColor = System.Drawing.Color.Azure;
            this.propertyTabControl2.NavToolStripPosition = Teltetia.Gui.Base.PropertyTabControl.NavPosition.Top;
            this.propertyTabControl2.NavUseGradient = true;
            this.propertyTabControl2.SelectNewTabPages = true;
            this.propertyTabControl2.Size = new System.Drawing.Size(565, 556);
            this.propertyTabControl2.TabIndex = 6;
            this.propertyTabControl2.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.generalTab,
            this.propertyTabPage1,
            this.propertyTabPage2});
            // 
            // generalTab
            // 
            this.generalTab.Controls.Add(this.gbPhantom);
            this.generalTab.Name = "generalTab";
            this.generalTab.NavFlatButton = this.propertyTabButton1;
            this.generalTab.NavIconId = null;
            this.generalTab.NavTextId = "IdGeneral";
            this.generalTab.Padding = new System.Windows.Forms.Padding(4);
            this.generalTab.Size = new System.Drawing.Size(563, 488);
            // 
            // gbPhantom
            // 
            this.gbPhantom.BackColor = System.Drawing.Color.Transparent;
            this.gbPhantom.Controls.Add(this.phantom3Checkbox);
            this.gbPhantom.Controls.Add(this.phantom4Checkbox);
            this.gbPhantom.Controls.Add(this.phantom2Checkbox);
            this.gbPhantom.Controls.Add(this.phantom1Checkbox);
            this.gbPhantom.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbPhantom.Location = new System.Drawing.Point(4, 4);
            this.gbPhantom.Name = "gbPhantom";
            this.gbPhantom.Size = new System.Drawing.Size(555, 130);
            this.gbPhantom.TabIndex = 1;
            this.gbPhantom.TabStop = false;
            this.gbPhantom.Text = "IdPhantomPower";
            // 
            // phantom3Checkbox
            // 
            this.phantom3Checkbox.AutoSize = true;
            this.phantom3Checkbox.ChannelNumber = 0;
            this.phantom3Checkbox.IdWorld = ((byte)(1));
            this.phantom3Checkbox.LiveControlTxEnabled = false;
            this.phantom3Checkbox.Location = new System.Drawing.Point(16, 74);
            this.phantom3Checkbox.Name = "phantom3Checkbox";
            this.phantom3Checkbox.PhantomPowerState = false;
            this.phantom3Checkbox.Size = new System.Drawing.Size(139, 17);
            this.phantom3Checkbox.TabIndex = 3;
            this.phantom3Checkbox.Text = "IdChan3PhantomPower";
            this.phantom3Checkbox.UseVisualStyleBackColor = true;
            // 
            // phantom4Checkbox
            // 
            this.phantom4Checkbox.AutoSize = true;
            this.phantom4Checkbox.ChannelNumber = 0;
            this.phantom4Checkbox.IdWorld = ((byte)(1));
            this.phantom4Checkbox.LiveControlTxEnabled = false;
            this.phantom4Checkbox.Location = new System.Drawing.Point(16, 97);
            this.phantom4Checkbox.Name = "phantom4Checkbox";
            this.phantom4Checkbox.PhantomPowerState = false;
            this.phantom4Checkbox.Size = new System.Drawing.Size(139, 17);
            this.phantom4Checkbox.TabIndex = 2;
            this.phantom4Checkbox.Text = "IdChan4PhantomPower";
            this.phantom4Checkbox.UseVisualStyleBackColor = true;
            // 
            // phantom2Checkbox
            // 
            this.phantom2Checkbox.AutoSize = true;
            this.phantom2Checkbox.ChannelNumber = 0;
            this.phantom2Checkbox.IdWorld = ((byte)(1));
            this.phantom2Checkbox.LiveControlTxEnabled = false;
            this.phantom2Checkbox.Location = new System.Drawing.Point(16, 51);
            this.phantom2Checkbox.Name = "phantom2Checkbox";
            this.phantom2Checkbox.PhantomPowerState = false;
            this.phantom2Checkbox.Size = new System.Drawing.Size(139, 17);
            this.phantom2Checkbox.TabIndex = 1;
            this.phantom2Checkbox.Text = "IdChan2PhantomPower";
            this.phantom2Checkbox.UseVisualStyleBackColor = true;
            // 
            // phantom1Checkbox
            // 
            this.phantom1Checkbox.AutoSize = true;
            this.phantom1Checkbox.ChannelNumber = 0;
            this.phantom1Checkbox.IdWorld = ((byte)(1));
            this.phantom1Checkbox.LiveControlTxEnabled = false;
            this.phantom1Checkbox.Location = new System.Drawing.Point(16, 28);
            this.phantom1Checkbox.Name = "phantom1Checkbox";
            this.phantom1Checkbox.PhantomPowerState = false;
            this.phantom1Checkbox.Size = new System.Drawing.Size(139, 17);
            this.phantom1Checkbox.TabIndex = 0;
            this.phantom1Checkbox.Text = "IdChan1PhantomPower";
            this.phantom1Checkbox.UseVisualStyleBackColor = true;
            // 
            // propertyTabButton1
            // 
            this.propertyTabButton1.Appearance = System.Windows.Forms.Appearance.Button;
            this.propertyTabButton1.BackColor = System.Drawing.Color.Transparent;
            this.propertyTabButton1.Checked = true;
            this.propertyTabButton1.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.propertyTabButton1.FlatAppearance.BorderSize = 0;
            this.propertyTabButton1.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.propertyTabButton1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.propertyTabButton1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            this.propertyTabButton1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.propertyTabButton1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.propertyTabButton1.Location = new System.Drawing.Point(2, 2);
            this.propertyTabButton1.Name = "propertyTabButton1";
            this.propertyTabButton1.Size = new System.Drawing.Size(70, 60);
            this.propertyTabButton1.TabIndex = 0;
            this.propertyTabButton1.TabStop = true;
            this.propertyTabButton1.Text = "IdGeneral";
            this.propertyTabButton1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton1.UseVisualStyleBackColor = false;
            // 
            // propertyTabPage1
            // 
            this.propertyTabPage1.Controls.Add(this.biquadEqControl);
            this.propertyTabPage1.Controls.Add(this.groupBox3);
            this.propertyTabPage1.Name = "propertyTabPage1";
            this.propertyTabPage1.NavFlatButton = this.propertyTabButton2;
            this.propertyTabPage1.NavIconId = null;
            this.propertyTabPage1.NavTextId = "IdEQSettings";
            this.propertyTabPage1.Padding = new System.Windows.Forms.Padding(4);
            this.propertyTabPage1.Size = new System.Drawing.Size(563, 488);
            // 
            // biquadEqControl
            // 
            this.biquadEqControl.DisplayMode = Teltetia.Gui.Controls.DspControls.BiquadEqGraph.SumDisplayMode.Summation;
            this.biquadEqControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.biquadEqControl.LiveControlTxEnabled = false;
            this.biquadEqControl.Location = new System.Drawing.Point(4, 56);
            this.biquadEqControl.Name = "biquadEqControl";
            this.biquadEqControl.PresetDirectoryName = "";
            this.biquadEqControl.Size = new System.Drawing.Size(555, 428);
            this.biquadEqControl.TabIndex = 4;
            this.biquadEqControl.VisibleFilters = 5;
            this.biquadEqControl.World = ((byte)(1));
            // 
            // groupBox3
            // 
            this.groupBox3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupBox3.Controls.Add(this.deviceChannelSelectComboBoxPanel1);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox3.Location = new System.Drawing.Point(4, 4);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(555, 52);
            this.groupBox3.TabIndex = 5;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "IdCurrentChannel";
            // 
            // deviceChannelSelectComboBoxPanel1
            // 
            this.deviceChannelSelectComboBoxPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.deviceChannelSelectComboBoxPanel1.Location = new System.Drawing.Point(6, 16);
            this.deviceChannelSelectComboBoxPanel1.Name = "deviceChannelSelectComboBoxPanel1";
            this.deviceChannelSelectComboBoxPanel1.SelectedIndex = -1;
            this.deviceChannelSelectComboBoxPanel1.Size = new System.Drawing.Size(543, 29);
            this.deviceChannelSelectComboBoxPanel1.TabIndex = 2;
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
            this.propertyTabButton2.TabIndex = 1;
            this.propertyTabButton2.Text = "IdEQSettings";
            this.propertyTabButton2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton2.UseVisualStyleBackColor = false;
            // 
            // propertyTabPage2
            // 
            this.propertyTabPage2.Controls.Add(this.finalTrimGroupBox);
            this.propertyTabPage2.Controls.Add(this.dynamicsControl);
            this.propertyTabPage2.Controls.Add(this.groupBox4);
            this.propertyTabPage2.Name = "propertyTabPage2";
            this.propertyTabPage2.NavFlatButton = this.propertyTabButton3;
            this.propertyTabPage2.NavIconId = null;
            this.propertyTabPage2.NavTextId = "IdCompLimiter";
            this.propertyTabPage2.Padding = new System.Windows.Forms.Padding(4);
            this.propertyTabPage2.Size = new System.Drawing.Size(563, 488);
            // 
            // finalTrimGroupBox
            // 
            this.finalTrimGroupBox.BackColor = System.Drawing.Color.WhiteSmoke;
            this.finalTrimGroupBox.Controls.Add(this.finalTrimKnob);
            this.finalTrimGroupBox.Location = new System.Drawing.Point(352, 56);
            this.finalTrimGroupBox.Name = "finalTrimGroupBox";
            this.finalTrimGroupBox.Size = new System.Drawing.Size(102, 106);
            this.finalTrimGroupBox.TabIndex = 7;
            this.finalTrimGroupBox.TabStop = false;
            this.finalTrimGroupBox.Text = "IdFinalTrim";
            // 
            // finalTrimKnob
            // 
            this.finalTrimKnob.BackColor = System.Drawing.SystemColors.Control;
            this.finalTrimKnob.DecimalPlaces = 2;
            this.finalTrimKnob.IdWorld = ((byte)(1));
            this.finalTrimKnob.Increment = 0.25F;
            this.finalTrimKnob.LiveControlMode = Teltetia.Gui.Controls.LiveControl.LiveCtrlHandleKnob.LiveTypes.LevelTrim;
            this.finalTrimKnob.LiveControlTxEnabled = false;
            this.finalTrimKnob.Location = new System.Drawing.Point(23, 15);
            this.finalTrimKnob.MaxValue = 12D;
            this.finalTrimKnob.MinValue = -24D;
            this.finalTrimKnob.Name = "finalTrimKnob";
            this.finalTrimKnob.ShowInfinity = true;
            this.finalTrimKnob.Size = new System.Drawing.Size(56, 87);
            this.finalTrimKnob.TabIndex = 0;
            this.finalTrimKnob.TopLabelVisible = false;
            this.finalTrimKnob.TopString = "Text";
            this.finalTrimKnob.Value = 12D;
            this.finalTrimKnob.ValueOn0To255Scale = ((uint)(255u));
            // 
            // dynamicsControl
            // 
            this.dynamicsControl.AttackTime = 10D;
            this.dynamicsControl.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dynamicsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dynamicsControl.DynamicsEnabled = false;
            this.dynamicsControl.LiveControlTxEnabled = false;
            this.dynamicsControl.Location = new System.Drawing.Point(4, 56);
            this.dynamicsControl.Name = "dynamicsControl";
            this.dynamicsControl.Ratio = 2D;
            this.dynamicsControl.ReleaseTime = 1000D;
            this.dynamicsControl.Size = new System.Drawing.Size(555, 428);
            this.dynamicsControl.SoftKnee = false;
            this.dynamicsControl.SoftKneeVisible = false;
            this.dynamicsControl.TabIndex = 5;
            this.dynamicsControl.Threshold = 0D;
            this.dynamicsControl.Title = "Compressor/Limiter Parameters";
            // 
            // groupBox4
            // 
            this.groupBox4.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupBox4.Controls.Add(this.deviceChannelSelectComboBoxPanel2);
            this.groupBox4.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox4.Location = new System.Drawing.Point(4, 4);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(555, 52);
            this.groupBox4.TabIndex = 6;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "IdCurrentChannel";
            // 
            // deviceChannelSelectComboBoxPanel2
            // 
            this.deviceChannelSelectComboBoxPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.deviceChannelSelectComboBoxPanel2.Location = new System.Drawing.Point(6, 16);
            this.deviceChannelSelectComboBoxPanel2.Name = "deviceChannelSelectComboBoxPanel2";
            this.deviceChannelSelectComboBoxPanel2.SelectedIndex = -1;
            this.deviceChannelSelectComboBoxPanel2.Size = new System.Drawing.Size(543, 29);
            this.deviceChannelSelectComboBoxPanel2.TabIndex = 3;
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
            this.propertyTabButton3.TabIndex = 2;
            this.propertyTabButton3.Text = "IdCompLimiter";
            this.propertyTabButton3.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton3.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton3.UseVisualStyleBackColor = false;
            // 
            // fillerPanel
            // 
            this.fillerPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.fillerPanel.Location = new System.Drawing.Point(144, 0);
            this.fillerPanel.Name = "fillerPanel";
            this.fillerPanel.Size = new System.Drawing.Size(4, 556);
            this.fillerPanel.TabIndex = 8;
            // 
            // gradientUserControl6
            // 
            this.gradientUserControl6.BorderColor = System.Drawing.Color.Black;
            this.gradientUserControl6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.gradientUserControl6.Controls.Add(this.flowLayoutPanel1);
            this.gradientUserControl6.Controls.Add(this.panel1);
            this.gradientUserControl6.Dock = System.Windows.Forms.DockStyle.Left;
            this.gradientUserControl6.EndColor = System.Drawing.Color.Tan;
            this.gradientUserControl6.GradientAngle = 90;
            this.gradientUserControl6.GradientInset = 1;
            this.gradientUserControl6.Location = new System.Drawing.Point(0, 0);
            this.gradientUserControl6.Name = "gradientUserControl6";
            this.gradientUserControl6.ShadowColor = System.Drawing.Color.Gray;
            this.gradientUserControl6.ShadowWidth = 0;
            this.gradientUserControl6.Size = new System.Drawing.Size(144, 556);
            this.gradientUserControl6.StartColor = System.Drawing.Color.White;
            this.gradientUserControl6.TabIndex = 5;
            this.gradientUserControl6.UseGradient = true;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.flowLayoutPanel1.Controls.Add(this.deviceMeterKnob1);
            this.flowLayoutPanel1.Controls.Add(this.deviceMeterKnob2);
            this.flowLayoutPanel1.Controls.Add(this.deviceMeterKnob3);
            this.flowLayoutPanel1.Controls.Add(this.deviceMeterKnob4);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 37);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(142, 517);
            this.flowLayoutPanel1.TabIndex = 1;
            // 
            // deviceMeterKnob1
            // 
            this.deviceMeterKnob1.ControlHandle = null;
            this.deviceMeterKnob1.KnobIncrement = 0.25F;
            this.deviceMeterKnob1.KnobMax = 100D;
            this.deviceMeterKnob1.KnobMin = 0D;
            this.deviceMeterKnob1.KnobShowInfinity = true;
            this.deviceMeterKnob1.KnobValue = 0D;
            this.deviceMeterKnob1.LiveControlTxEnabled = false;
            this.deviceMeterKnob1.Location = new System.Drawing.Point(3, 3);
            this.deviceMeterKnob1.MeterValue = -60D;
            this.deviceMeterKnob1.Name = "deviceMeterKnob1";
            this.deviceMeterKnob1.Size = new System.Drawing.Size(65, 250);
            this.deviceMeterKnob1.TabIndex = 28;
            this.deviceMeterKnob1.TopText = "";
            this.deviceMeterKnob1.World = null;
            // 
            // deviceMeterKnob2
            // 
            this.deviceMeterKnob2.ControlHandle = null;
            this.deviceMeterKnob2.KnobIncrement = 0.25F;
            this.deviceMeterKnob2.KnobMax = 100D;
            this.deviceMeterKnob2.KnobMin = 0D;
            this.deviceMeterKnob2.KnobShowInfinity = true;
            this.deviceMeterKnob2.KnobValue = 0D;
            this.deviceMeterKnob2.LiveControlTxEnabled = false;
            this.deviceMeterKnob2.Location = new System.Drawing.Point(74, 3);
            this.deviceMeterKnob2.MeterValue = -60D;
            this.deviceMeterKnob2.Name = "deviceMeterKnob2";
            this.deviceMeterKnob2.Size = new System.Drawing.Size(65, 250);
            this.deviceMeterKnob2.TabIndex = 29;
            this.deviceMeterKnob2.TopText = "";
            this.deviceMeterKnob2.World = null;
            // 
            // deviceMeterKnob3
            // 
            this.deviceMeterKnob3.ControlHandle = null;
            this.deviceMeterKnob3.KnobIncrement = 0.25F;
            this.deviceMeterKnob3.KnobMax = 100D;
            this.deviceMeterKnob3.KnobMin = 0D;
            this.deviceMeterKnob3.KnobShowInfinity = true;
            this.deviceMeterKnob3.KnobValue = 0D;
            this.deviceMeterKnob3.LiveControlTxEnabled = false;
            this.deviceMeterKnob3.Location = new System.Drawing.Point(3, 259);
            this.deviceMeterKnob3.MeterValue = -60D;
            this.deviceMeterKnob3.Name = "deviceMeterKnob3";
            this.deviceMeterKnob3.Size = new System.Drawing.Size(65, 250);
            this.deviceMeterKnob3.TabIndex = 30;
            this.deviceMeterKnob3.TopText = "";
            this.deviceMeterKnob3.World = null;
            // 
            // deviceMeterKnob4
            // 
            this.deviceMeterKnob4.ControlHandle = null;
            this.deviceMeterKnob4.KnobIncrement = 0.25F;
            this.deviceMeterKnob4.KnobMax = 100D;
            this.deviceMeterKnob4.KnobMin = 0D;
            this.deviceMeterKnob4.KnobShowInfinity = true;
            this.deviceMeterKnob4.KnobValue = 0D;
            this.deviceMeterKnob4.LiveControlTxEnabled = false;
            this.deviceMeterKnob4.Location = new System.Drawing.Point(74, 259);
            this.deviceMeterKnob4.MeterValue = -60D;
            this.deviceMeterKnob4.Name = "deviceMeterKnob4";
            this.deviceMeterKnob4.Size = new System.Drawing.Size(65, 250);
            this.deviceMeterKnob4.TabIndex = 31;
            this.deviceMeterKnob4.TopText = "";
            this.deviceMeterKnob4.World = null;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.gInputLevels);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(142, 37);
            this.panel1.TabIndex = 0;
            // 
            // gInputLevels
            // 
            this.gInputLevels.AutoSize = true;
            this.gInputLevels.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gInputLevels.Location = new System.Drawing.Point(30, 12);
            this.gInputLevels.Name = "gInputLevels";
            this.gInputLevels.Size = new System.Drawing.Size(84, 13);
            this.gInputLevels.TabIndex = 29;
            this.gInputLevels.Text = "IdInputLevels";
            // 
            // DeviceAnalogInputPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.liveControlPanel);
            this.Name = "DeviceAnalogInputPanel";
            this.Size = new System.Drawing.Size(713, 556);
            this.liveControlPanel.ResumeLayout(false);
            this.generalTab.ResumeLayout(false);
            this.gbPhantom.ResumeLayout(false);
            this.gbPhantom.PerformLayout();
            this.propertyTabPage1.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.propertyTabPage2.ResumeLayout(false);
            this.finalTrimGroupBox.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.gradientUserControl6.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        protected internal System.Windows.Forms.Panel liveControlPanel;
        protected internal Teltetia.Gui.Base.PropertyTabControl propertyTabControl2;
        protected internal System.Windows.Forms.Panel fillerPanel;
        protected internal Teltetia.Gui.Base.GradientPanel gradientUserControl6;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Label gInputLevels;
        private Controls.LiveControl.LiveCtrlMeterKnobMultiChannel deviceMeterKnob1;
        private Controls.LiveControl.LiveCtrlMeterKnobMultiChannel deviceMeterKnob4;
        private Controls.LiveControl.LiveCtrlMeterKnobMultiChannel deviceMeterKnob2;
        private Controls.LiveControl.LiveCtrlMeterKnobMultiChannel deviceMeterKnob3;
        private Base.PropertyTabPage generalTab;
        private Base.PropertyTabButton propertyTabButton1;
        private Base.PropertyTabPage propertyTabPage1;
        private Base.PropertyTabButton propertyTabButton2;
        private Base.PropertyTabPage propertyTabPage2;
        private Base.PropertyTabButton propertyTabButton3;
        private System.Windows.Forms.GroupBox gbPhantom;
        private Controls.LiveControl.LivePhantomPowerControl phantom2Checkbox;
        private Controls.LiveControl.LivePhantomPowerControl phantom1Checkbox;
        private Controls.LiveControl.LivePhantomPowerControl phantom3Checkbox;
        private Controls.LiveControl.LivePhantomPowerControl phantom4Checkbox;
        private Controls.LiveControl.LiveFloatingPointRoomEqControl biquadEqControl;
        private System.Windows.Forms.GroupBox groupBox3;
        private DeviceChannelSelectComboBoxPanel deviceChannelSelectComboBoxPanel1;
        private Controls.LiveControl.LiveFloatingPointDynamicsControl dynamicsControl;
        private System.Windows.Forms.GroupBox groupBox4;
        private DeviceChannelSelectComboBoxPanel deviceChannelSelectComboBoxPanel2;
        private System.Windows.Forms.GroupBox finalTrimGroupBox;
        private Controls.LiveControl.LiveCtrlHandleKnob finalTrimKnob;
    }
}
