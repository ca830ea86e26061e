namespace Teltetia.Gui.Controls.DevicePanels
{
    partial class DeviceOutputLevelPanel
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
            this.components = new System.ComponentModel.Container();
            System.Drawing.Drawing2D.ColorBlend colorBlend1 = new System.Drawing.Drawing2D.ColorBlend();
            System.Drawing.Drawing2D.ColorBlend colorBlend2 = new System.Drawing.Drawing2D.ColorBlend();
            System.Drawing.Drawing2D.ColorBlend colorBlend3 = new System.Drawing.Drawing2D.ColorBlend();
            System.Drawing.Drawing2D.ColorBlend colorBlend4 = new System.Drawing.Drawing2D.ColorBlend();
            System.Drawing.Drawing2D.ColorBlend colorBlend5 = new System.Drawing.Drawing2D.ColorBlend();
            System.Drawing.Drawing2D.ColorBlend colorBlend6 = new System.Drawing.Drawing2D.ColorBlend();
            System.Drawing.Drawing2D.ColorBlend colorBlend7 = new System.Drawing.Drawing2D.ColorBlend();
            System.Drawing.Drawing2D.ColorBlend colorBlend8 = new System.Drawing.Drawing2D.ColorBlend();
            this.gbLevelGainTrim = new System.Windows.Forms.GroupBox();
            this.meter8 = new Teltetia.Gui.Controls.Meters.Meter();
            this.knob8 = new Teltetia.Gui.Controls.LiveControl.LiveCtrlHandleKnob();
            this.meter7 = new Teltetia.Gui.Controls.Meters.Meter();
            this.knob7 = new Teltetia.Gui.Controls.LiveControl.LiveCtrlHandleKnob();
            this.meter6 = new Teltetia.Gui.Controls.Meters.Meter();
            this.knob6 = new Teltetia.Gui.Controls.LiveControl.LiveCtrlHandleKnob();
            this.meter5 = new Teltetia.Gui.Controls.Meters.Meter();
            this.knob5 = new Teltetia.Gui.Controls.LiveControl.LiveCtrlHandleKnob();
            this.meter4 = new Teltetia.Gui.Controls.Meters.Meter();
            this.knob4 = new Teltetia.Gui.Controls.LiveControl.LiveCtrlHandleKnob();
            this.meter3 = new Teltetia.Gui.Controls.Meters.Meter();
            this.knob3 = new Teltetia.Gui.Controls.LiveControl.LiveCtrlHandleKnob();
            this.meter2 = new Teltetia.Gui.Controls.Meters.Meter();
            this.knob2 = new Teltetia.Gui.Controls.LiveControl.LiveCtrlHandleKnob();
            this.meter1 = new Teltetia.Gui.Controls.Meters.Meter();
            this.knob1 = new Teltetia.Gui.Controls.LiveControl.LiveCtrlHandleKnob();
            this.knobPanel78 = new CustomBorderedPanel();
            this.knobPanel56 = new CustomBorderedPanel();
            this.knobPanel34 = new CustomBorderedPanel();
            this.knobPanel12 = new CustomBorderedPanel();
            this.dspLevelGroupBox = new System.Windows.Forms.GroupBox();
            this.namePanel78 = new CustomBorderedPanel();
            this.namePanel56 = new CustomBorderedPanel();
            this.dspLevelLabel8 = new System.Windows.Forms.Label();
            this.namePanel34 = new CustomBorderedPanel();
            this.namePanel12 = new CustomBorderedPanel();
            this.dspLevelLabel7 = new System.Windows.Forms.Label();
            this.panel4 = new CustomBorderedPanel();
            this.dspLevelLabel6 = new System.Windows.Forms.Label();
            this.dspLevelLabel5 = new System.Windows.Forms.Label();
            this.dspLevelLabel4 = new System.Windows.Forms.Label();
            this.dspLevelLabel3 = new System.Windows.Forms.Label();
            this.dspLevelLabel2 = new System.Windows.Forms.Label();
            this.dspLevelLabel1 = new System.Windows.Forms.Label();
            this.fader8 = new Teltetia.Gui.Controls.LiveControl.LiveCtrlHandleFader();
            this.fader7 = new Teltetia.Gui.Controls.LiveControl.LiveCtrlHandleFader();
            this.fader6 = new Teltetia.Gui.Controls.LiveControl.LiveCtrlHandleFader();
            this.fader5 = new Teltetia.Gui.Controls.LiveControl.LiveCtrlHandleFader();
            this.fader4 = new Teltetia.Gui.Controls.LiveControl.LiveCtrlHandleFader();
            this.fader3 = new Teltetia.Gui.Controls.LiveControl.LiveCtrlHandleFader();
            this.fader2 = new Teltetia.Gui.Controls.LiveControl.LiveCtrlHandleFader();
            this.fader1 = new Teltetia.Gui.Controls.LiveControl.LiveCtrlHandleFader();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.levelControlUnavailableLabel = new System.Windows.Forms.Label();
            this.gbLevelGainTrim.SuspendLayout();
            this.dspLevelGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbLevelGainTrim
            // 
            this.gbLevelGainTrim.Controls.Add(this.meter8);
            this.gbLevelGainTrim.Controls.Add(this.knob8);
            this.gbLevelGainTrim.Controls.Add(this.meter7);
            this.gbLevelGainTrim.Controls.Add(this.knob7);
            this.gbLevelGainTrim.Controls.Add(this.meter6);
            this.gbLevelGainTrim.Controls.Add(this.knob6);
            this.gbLevelGainTrim.Controls.Add(this.meter5);
            this.gbLevelGainTrim.Controls.Add(this.knob5);
            this.gbLevelGainTrim.Controls.Add(this.meter4);
            this.gbLevelGainTrim.Controls.Add(this.knob4);
            this.gbLevelGainTrim.Controls.Add(this.meter3);
            this.gbLevelGainTrim.Controls.Add(this.knob3);
            this.gbLevelGainTrim.Controls.Add(this.meter2);
            this.gbLevelGainTrim.Controls.Add(this.knob2);
            this.gbLevelGainTrim.Controls.Add(this.meter1);
            this.gbLevelGainTrim.Controls.Add(this.knob1);
            this.gbLevelGainTrim.Controls.Add(this.knobPanel78);
            this.gbLevelGainTrim.Controls.Add(this.knobPanel56);
            this.gbLevelGainTrim.Controls.Add(this.knobPanel34);
            this.gbLevelGainTrim.Controls.Add(this.knobPanel12);
            this.gbLevelGainTrim.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbLevelGainTrim.Location = new System.Drawing.Point(0, 0);
            this.gbLevelGainTrim.Name = "gbLevelGainTrim";
            this.gbLevelGainTrim.Size = new System.Drawing.Size(1104, 316);
            this.gbLevelGainTrim.TabIndex = 1;
            this.gbLevelGainTrim.TabStop = false;
            this.gbLevelGainTrim.Text = "IdLevelGainTrim";
            // 
            // meter8
            // 
            this.meter8.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.meter8.BottomBoxColour = System.Drawing.Color.MediumAquamarine;
            this.meter8.DisplayPeakLevel = false;
            this.meter8.Font = new System.Drawing.Font("Tahoma", 7F);
            this.meter8.InterlaceColour = System.Drawing.Color.MidnightBlue;
            this.meter8.Location = new System.Drawing.Point(1008, 19);
            colorBlend1.Colors = new System.Drawing.Color[] {
        System.Drawing.Color.Crimson,
        System.Drawing.Color.Gold,
        System.Drawing.Color.LimeGreen,
        System.Drawing.Color.ForestGreen};
            colorBlend1.Positions = new float[] {
        0F,
        0.25F,
        0.5F,
        1F};
            this.meter8.MeterColourBlend = colorBlend1;
            this.meter8.MeterStyle = Teltetia.Gui.Controls.Meters.Meter.MeterType.Level;
            this.meter8.Name = "meter8";
            this.meter8.PeakLevelDecrement = 1;
            this.meter8.PeakLevelSenseTime = 1000;
            this.meter8.PeakMarkerFallTime = 30;
            this.meter8.Size = new System.Drawing.Size(90, 204);
            this.meter8.TabIndex = 81;
            this.meter8.TopBoxColour = System.Drawing.Color.Thistle;
            this.meter8.TopString = "Level";
            this.meter8.Value = -60D;
            // 
            // knob8
            // 
            this.knob8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.knob8.BackColor = System.Drawing.SystemColors.Control;
            this.knob8.DecimalPlaces = 2;
            this.knob8.IdWorld = 1;
            this.knob8.Increment = 1F;
            this.knob8.LiveControlMode = Teltetia.Gui.Controls.LiveControl.LiveCtrlHandleKnob.LiveTypes.LevelTrim;
            this.knob8.LiveControlTxEnabled = false;
            this.knob8.Location = new System.Drawing.Point(1008, 222);
            this.knob8.MaxValue = 100D;
            this.knob8.MinValue = 0D;
            this.knob8.Name = "knob8";
            this.knob8.ShowInfinity = true;
            this.knob8.Size = new System.Drawing.Size(90, 87);
            this.knob8.TabIndex = 80;
            this.knob8.TopLabelVisible = false;
            this.knob8.TopString = "Text";
            this.knob8.Value = 0D;
            this.knob8.ValueOn0To255Scale = ((uint)(55u));
            // 
            // meter7
            // 
            this.meter7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.meter7.BottomBoxColour = System.Drawing.Color.MediumAquamarine;
            this.meter7.DisplayPeakLevel = false;
            this.meter7.Font = new System.Drawing.Font("Tahoma", 7F);
            this.meter7.InterlaceColour = System.Drawing.Color.MidnightBlue;
            this.meter7.Location = new System.Drawing.Point(880, 19);
            colorBlend2.Colors = new System.Drawing.Color[] {
        System.Drawing.Color.Crimson,
        System.Drawing.Color.Gold,
        System.Drawing.Color.LimeGreen,
        System.Drawing.Color.ForestGreen};
            colorBlend2.Positions = new float[] {
        0F,
        0.25F,
        0.5F,
        1F};
            this.meter7.MeterColourBlend = colorBlend2;
            this.meter7.MeterStyle = Teltetia.Gui.Controls.Meters.Meter.MeterType.Level;
            this.meter7.Name = "meter7";
            this.meter7.PeakLevelDecrement = 1;
            this.meter7.PeakLevelSenseTime = 1000;
            this.meter7.PeakMarkerFallTime = 30;
            this.meter7.Size = new System.Drawing.Size(90, 204);
            this.meter7.TabIndex = 79;
            this.meter7.TopBoxColour = System.Drawing.Color.Thistle;
            this.meter7.TopString = "Level";
            this.meter7.Value = -60D;
            // 
            // knob7
            // 
            this.knob7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.knob7.BackColor = System.Drawing.SystemColors.Control;
            this.knob7.DecimalPlaces = 2;
            this.knob7.IdWorld = 1;
            this.knob7.Increment = 1F;
            this.knob7.LiveControlMode = Teltetia.Gui.Controls.LiveControl.LiveCtrlHandleKnob.LiveTypes.LevelTrim;
            this.knob7.LiveControlTxEnabled = false;
            this.knob7.Location = new System.Drawing.Point(880, 222);
            this.knob7.MaxValue = 100D;
            this.knob7.MinValue = 0D;
            this.knob7.Name = "knob7";
            this.knob7.ShowInfinity = true;
            this.knob7.Size = new System.Drawing.Size(90, 87);
            this.knob7.TabIndex = 78;
            this.knob7.TopLabelVisible = false;
            this.knob7.TopString = "Text";
            this.knob7.Value = 0D;
            this.knob7.ValueOn0To255Scale = ((uint)(55u));
            // 
            // meter6
            // 
            this.meter6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.meter6.BottomBoxColour = System.Drawing.Color.MediumAquamarine;
            this.meter6.DisplayPeakLevel = false;
            this.meter6.Font = new System.Drawing.Font("Tahoma", 7F);
            this.meter6.InterlaceColour = System.Drawing.Color.MidnightBlue;
            this.meter6.Location = new System.Drawing.Point(717, 19);
            colorBlend3.Colors = new System.Drawing.Color[] {
        System.Drawing.Color.Crimson,
        System.Drawing.Color.Gold,
        System.Drawing.Color.LimeGreen,
        System.Drawing.Color.ForestGreen};
            colorBlend3.Positions = new float[] {
        0F,
        0.25F,
        0.5F,
        1F};
            this.meter6.MeterColourBlend = colorBlend3;
            this.meter6.MeterStyle = Teltetia.Gui.Controls.Meters.Meter.MeterType.Level;
            this.meter6.Name = "meter6";
            this.meter6.PeakLevelDecrement = 1;
            this.meter6.PeakLevelSenseTime = 1000;
            this.meter6.PeakMarkerFallTime = 30;
            this.meter6.Size = new System.Drawing.Size(90, 204);
            this.meter6.TabIndex = 77;
            this.meter6.TopBoxColour = System.Drawing.Color.Thistle;
            this.meter6.TopString = "Level";
            this.meter6.Value = -60D;
            // 
            // knob6
            // 
            this.knob6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.knob6.BackColor = System.Drawing.SystemColors.Control;
            this.knob6.DecimalPlaces = 2;
            this.knob6.IdWorld = 1;
            this.knob6.Increment = 1F;
            this.knob6.LiveControlMode = Teltetia.Gui.Controls.LiveControl.LiveCtrlHandleKnob.LiveTypes.LevelTrim;
            this.knob6.LiveControlTxEnabled = false;
            this.knob6.Location = new System.Drawing.Point(717, 222);
            this.knob6.MaxValue = 100D;
            this.knob6.MinValue = 0D;
            this.knob6.Name = "knob6";
            this.knob6.ShowInfinity = true;
            this.knob6.Size = new System.Drawing.Size(90, 87);
            this.knob6.TabIndex = 76;
            this.knob6.TopLabelVisible = false;
            this.knob6.TopString = "Text";
            this.knob6.Value = 0D;
            this.knob6.ValueOn0To255Scale = ((uint)(55u));
            // 
            // meter5
            // 
            this.meter5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.meter5.BottomBoxColour = System.Drawing.Color.MediumAquamarine;
            this.meter5.DisplayPeakLevel = false;
            this.meter5.Font = new System.Drawing.Font("Tahoma", 7F);
            this.meter5.InterlaceColour = System.Drawing.Color.MidnightBlue;
            this.meter5.Location = new System.Drawing.Point(589, 19);
            colorBlend4.Colors = new System.Drawing.Color[] {
        System.Drawing.Color.Crimson,
        System.Drawing.Color.Gold,
        System.Drawing.Color.LimeGreen,
        System.Drawing.Color.ForestGreen};
            colorBlend4.Positions = new float[] {
        0F,
        0.25F,
        0.5F,
        1F};
            this.meter5.MeterColourBlend = colorBlend4;
            this.meter5.MeterStyle = Teltetia.Gui.Controls.Meters.Meter.MeterType.Level;
            this.meter5.Name = "meter5";
            this.meter5.PeakLevelDecrement = 1;
            this.meter5.PeakLevelSenseTime = 1000;
            this.meter5.PeakMarkerFallTime = 30;
            this.meter5.Size = new System.Drawing.Size(90, 204);
            this.meter5.TabIndex = 75;
            this.meter5.TopBoxColour = System.Drawing.Color.Thistle;
            this.meter5.TopString = "Level";
            this.meter5.Value = -60D;
            // 
            // knob5
            // 
            this.knob5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.knob5.BackColor = System.Drawing.SystemColors.Control;
            this.knob5.DecimalPlaces = 2;
            this.knob5.IdWorld = 1;
            this.knob5.Increment = 1F;
            this.knob5.LiveControlMode = Teltetia.Gui.Controls.LiveControl.LiveCtrlHandleKnob.LiveTypes.LevelTrim;
            this.knob5.LiveControlTxEnabled = false;
            this.knob5.Location = new System.Drawing.Point(589, 222);
            this.knob5.MaxValue = 100D;
            this.knob5.MinValue = 0D;
            this.knob5.Name = "knob5";
            this.knob5.ShowInfinity = true;
            this.knob5.Size = new System.Drawing.Size(90, 87);
            this.knob5.TabIndex = 74;
            this.knob5.TopLabelVisible = false;
            this.knob5.TopString = "Text";
            this.knob5.Value = 0D;
            this.knob5.ValueOn0To255Scale = ((uint)(55u));
            // 
            // meter4
            // 
            this.meter4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.meter4.BottomBoxColour = System.Drawing.Color.MediumAquamarine;
            this.meter4.DisplayPeakLevel = false;
            this.meter4.Font = new System.Drawing.Font("Tahoma", 7F);
            this.meter4.InterlaceColour = System.Drawing.Color.MidnightBlue;
            this.meter4.Location = new System.Drawing.Point(426, 19);
            colorBlend5.Colors = new System.Drawing.Color[] {
        System.Drawing.Color.Crimson,
        System.Drawing.Color.Gold,
        System.Drawing.Color.LimeGreen,
        System.Drawing.Color.ForestGreen};
            colorBlend5.Positions = new float[] {
        0F,
        0.25F,
        0.5F,
        1F};
            this.meter4.MeterColourBlend = colorBlend5;
            this.meter4.MeterStyle = Teltetia.Gui.Controls.Meters.Meter.MeterType.Level;
            this.meter4.Name = "meter4";
            this.meter4.PeakLevelDecrement = 1;
            this.meter4.PeakLevelSenseTime = 1000;
            this.meter4.PeakMarkerFallTime = 30;
            this.meter4.Size = new System.Drawing.Size(90, 204);
            this.meter4.TabIndex = 73;
            this.meter4.TopBoxColour = System.Drawing.Color.Thistle;
            this.meter4.TopString = "Level";
            this.meter4.Value = -60D;
            // 
            // knob4
            // 
            this.knob4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.knob4.BackColor = System.Drawing.SystemColors.Control;
            this.knob4.DecimalPlaces = 2;
            this.knob4.IdWorld = 1;
            this.knob4.Increment = 1F;
            this.knob4.LiveControlMode = Teltetia.Gui.Controls.LiveControl.LiveCtrlHandleKnob.LiveTypes.LevelTrim;
            this.knob4.LiveControlTxEnabled = false;
            this.knob4.Location = new System.Drawing.Point(426, 222);
            this.knob4.MaxValue = 100D;
            this.knob4.MinValue = 0D;
            this.knob4.Name = "knob4";
            this.knob4.ShowInfinity = true;
            this.knob4.Size = new System.Drawing.Size(90, 87);
            this.knob4.TabIndex = 72;
            this.knob4.TopLabelVisible = false;
            this.knob4.TopString = "Text";
            this.knob4.Value = 0D;
            this.knob4.ValueOn0To255Scale = ((uint)(55u));
            // 
            // meter3
            // 
            this.meter3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.meter3.BottomBoxColour = System.Drawing.Color.MediumAquamarine;
            this.meter3.DisplayPeakLevel = false;
            this.meter3.Font = new System.Drawing.Font("Tahoma", 7F);
            this.meter3.InterlaceColour = System.Drawing.Color.MidnightBlue;
            this.meter3.Location = new System.Drawing.Point(298, 19);
            colorBlend6.Colors = new System.Drawing.Color[] {
        System.Drawing.Color.Crimson,
        System.Drawing.Color.Gold,
        System.Drawing.Color.LimeGreen,
        System.Drawing.Color.ForestGreen};
            colorBlend6.Positions = new float[] {
        0F,
        0.25F,
        0.5F,
        1F};
            this.meter3.MeterColourBlend = colorBlend6;
            this.meter3.MeterStyle = Teltetia.Gui.Controls.Meters.Meter.MeterType.Level;
            this.meter3.Name = "meter3";
            this.meter3.PeakLevelDecrement = 1;
            this.meter3.PeakLevelSenseTime = 1000;
            this.meter3.PeakMarkerFallTime = 30;
            this.meter3.Size = new System.Drawing.Size(90, 204);
            this.meter3.TabIndex = 71;
            this.meter3.TopBoxColour = System.Drawing.Color.Thistle;
            this.meter3.TopString = "Level";
            this.meter3.Value = -60D;
            // 
            // knob3
            // 
            this.knob3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.knob3.BackColor = System.Drawing.SystemColors.Control;
            this.knob3.DecimalPlaces = 2;
            this.knob3.IdWorld = 1;
            this.knob3.Increment = 1F;
            this.knob3.LiveControlMode = Teltetia.Gui.Controls.LiveControl.LiveCtrlHandleKnob.LiveTypes.LevelTrim;
            this.knob3.LiveControlTxEnabled = false;
            this.knob3.Location = new System.Drawing.Point(298, 222);
            this.knob3.MaxValue = 100D;
            this.knob3.MinValue = 0D;
            this.knob3.Name = "knob3";
            this.knob3.ShowInfinity = true;
            this.knob3.Size = new System.Drawing.Size(90, 87);
            this.knob3.TabIndex = 70;
            this.knob3.TopLabelVisible = false;
            this.knob3.TopString = "Text";
            this.knob3.Value = 0D;
            this.knob3.ValueOn0To255Scale = ((uint)(55u));
            // 
            // meter2
            // 
            this.meter2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.meter2.BottomBoxColour = System.Drawing.Color.MediumAquamarine;
            this.meter2.DisplayPeakLevel = false;
            this.meter2.Font = new System.Drawing.Font("Tahoma", 7F);
            this.meter2.InterlaceColour = System.Drawing.Color.MidnightBlue;
            this.meter2.Location = new System.Drawing.Point(134, 19);
            colorBlend7.Colors = new System.Drawing.Color[] {
        System.Drawing.Color.Crimson,
        System.Drawing.Color.Gold,
        System.Drawing.Color.LimeGreen,
        System.Drawing.Color.ForestGreen};
            colorBlend7.Positions = new float[] {
        0F,
        0.25F,
        0.5F,
        1F};
            this.meter2.MeterColourBlend = colorBlend7;
            this.meter2.MeterStyle = Teltetia.Gui.Controls.Meters.Meter.MeterType.Level;
            this.meter2.Name = "meter2";
            this.meter2.PeakLevelDecrement = 1;
            this.meter2.PeakLevelSenseTime = 1000;
            this.meter2.PeakMarkerFallTime = 30;
            this.meter2.Size = new System.Drawing.Size(90, 204);
            this.meter2.TabIndex = 69;
            this.meter2.TopBoxColour = System.Drawing.Color.Thistle;
            this.meter2.TopString = "Level";
            this.meter2.Value = -60D;
            // 
            // knob2
            // 
            this.knob2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.knob2.BackColor = System.Drawing.SystemColors.Control;
            this.knob2.DecimalPlaces = 2;
            this.knob2.IdWorld = 1;
            this.knob2.Increment = 1F;
            this.knob2.LiveControlMode = Teltetia.Gui.Controls.LiveControl.LiveCtrlHandleKnob.LiveTypes.LevelTrim;
            this.knob2.LiveControlTxEnabled = false;
            this.knob2.Location = new System.Drawing.Point(134, 222);
            this.knob2.MaxValue = 100D;
            this.knob2.MinValue = 0D;
            this.knob2.Name = "knob2";
            this.knob2.ShowInfinity = true;
            this.knob2.Size = new System.Drawing.Size(90, 87);
            this.knob2.TabIndex = 68;
            this.knob2.TopLabelVisible = false;
            this.knob2.TopString = "Text";
            this.knob2.Value = 0D;
            this.knob2.ValueOn0To255Scale = ((uint)(55u));
            // 
            // meter1
            // 
            this.meter1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.meter1.BottomBoxColour = System.Drawing.Color.MediumAquamarine;
            this.meter1.DisplayPeakLevel = false;
            this.meter1.Font = new System.Drawing.Font("Tahoma", 7F);
            this.meter1.InterlaceColour = System.Drawing.Color.MidnightBlue;
            this.meter1.Location = new System.Drawing.Point(6, 19);
            colorBlend8.Colors = new System.Drawing.Color[] {
        System.Drawing.Color.Crimson,
        System.Drawing.Color.Gold,
        System.Drawing.Color.LimeGreen,
        System.Drawing.Color.ForestGreen};
            colorBlend8.Positions = new float[] {
        0F,
        0.25F,
        0.5F,
        1F};
            this.meter1.MeterColourBlend = colorBlend8;
            this.meter1.MeterStyle = Teltetia.Gui.Controls.Meters.Meter.MeterType.Level;
            this.meter1.Name = "meter1";
            this.meter1.PeakLevelDecrement = 1;
            this.meter1.PeakLevelSenseTime = 1000;
            this.meter1.PeakMarkerFallTime = 30;
            this.meter1.Size = new System.Drawing.Size(90, 204);
            this.meter1.TabIndex = 67;
            this.meter1.TopBoxColour = System.Drawing.Color.Thistle;
            this.meter1.TopString = "Level";
            this.meter1.Value = -60D;
            // 
            // knob1
            // 
            this.knob1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.knob1.BackColor = System.Drawing.SystemColors.Control;
            this.knob1.DecimalPlaces = 2;
            this.knob1.IdWorld = 1;
            this.knob1.Increment = 1F;
            this.knob1.LiveControlMode = Teltetia.Gui.Controls.LiveControl.LiveCtrlHandleKnob.LiveTypes.LevelTrim;
            this.knob1.LiveControlTxEnabled = false;
            this.knob1.Location = new System.Drawing.Point(6, 222);
            this.knob1.MaxValue = 100D;
            this.knob1.MinValue = 0D;
            this.knob1.Name = "knob1";
            this.knob1.ShowInfinity = true;
            this.knob1.Size = new System.Drawing.Size(90, 87);
            this.knob1.TabIndex = 66;
            this.knob1.TopLabelVisible = false;
            this.knob1.TopString = "Text";
            this.knob1.Value = 0D;
            this.knob1.ValueOn0To255Scale = ((uint)(55u));
            // 
            // knobPanel78
            // 
            this.knobPanel78.BorderColor = System.Drawing.Color.Orange;
            this.knobPanel78.BorderSides = ((System.Windows.Forms.Border3DSide)((System.Windows.Forms.Border3DSide.Top | System.Windows.Forms.Border3DSide.Bottom)));
            this.knobPanel78.Location = new System.Drawing.Point(970, 252);
            this.knobPanel78.Name = "knobPanel78";
            this.knobPanel78.PaintedBorderStyle = System.Windows.Forms.ButtonBorderStyle.None;
            this.knobPanel78.Size = new System.Drawing.Size(38, 4);
            this.knobPanel78.TabIndex = 63;
            this.knobPanel78.Paint += new System.Windows.Forms.PaintEventHandler(this.OnKnobPanelPaint);
            // 
            // knobPanel56
            // 
            this.knobPanel56.BorderColor = System.Drawing.Color.Orange;
            this.knobPanel56.BorderSides = ((System.Windows.Forms.Border3DSide)((System.Windows.Forms.Border3DSide.Top | System.Windows.Forms.Border3DSide.Bottom)));
            this.knobPanel56.Location = new System.Drawing.Point(679, 252);
            this.knobPanel56.Name = "knobPanel56";
            this.knobPanel56.PaintedBorderStyle = System.Windows.Forms.ButtonBorderStyle.None;
            this.knobPanel56.Size = new System.Drawing.Size(38, 4);
            this.knobPanel56.TabIndex = 61;
            this.knobPanel56.Paint += new System.Windows.Forms.PaintEventHandler(this.OnKnobPanelPaint);
            // 
            // knobPanel34
            // 
            this.knobPanel34.BorderColor = System.Drawing.Color.Orange;
            this.knobPanel34.BorderSides = ((System.Windows.Forms.Border3DSide)((System.Windows.Forms.Border3DSide.Top | System.Windows.Forms.Border3DSide.Bottom)));
            this.knobPanel34.Location = new System.Drawing.Point(388, 252);
            this.knobPanel34.Name = "knobPanel34";
            this.knobPanel34.PaintedBorderStyle = System.Windows.Forms.ButtonBorderStyle.None;
            this.knobPanel34.Size = new System.Drawing.Size(38, 4);
            this.knobPanel34.TabIndex = 59;
            this.knobPanel34.Paint += new System.Windows.Forms.PaintEventHandler(this.OnKnobPanelPaint);
            // 
            // knobPanel12
            // 
            this.knobPanel12.BorderColor = System.Drawing.Color.Orange;
            this.knobPanel12.BorderSides = ((System.Windows.Forms.Border3DSide)((System.Windows.Forms.Border3DSide.Top | System.Windows.Forms.Border3DSide.Bottom)));
            this.knobPanel12.Location = new System.Drawing.Point(96, 252);
            this.knobPanel12.Name = "knobPanel12";
            this.knobPanel12.PaintedBorderStyle = System.Windows.Forms.ButtonBorderStyle.None;
            this.knobPanel12.Size = new System.Drawing.Size(38, 4);
            this.knobPanel12.TabIndex = 57;
            this.knobPanel12.Paint += new System.Windows.Forms.PaintEventHandler(this.OnKnobPanelPaint);
            // 
            // dspLevelGroupBox
            // 
            this.dspLevelGroupBox.Controls.Add(this.namePanel78);
            this.dspLevelGroupBox.Controls.Add(this.namePanel56);
            this.dspLevelGroupBox.Controls.Add(this.dspLevelLabel8);
            this.dspLevelGroupBox.Controls.Add(this.namePanel34);
            this.dspLevelGroupBox.Controls.Add(this.namePanel12);
            this.dspLevelGroupBox.Controls.Add(this.dspLevelLabel7);
            this.dspLevelGroupBox.Controls.Add(this.panel4);
            this.dspLevelGroupBox.Controls.Add(this.dspLevelLabel6);
            this.dspLevelGroupBox.Controls.Add(this.dspLevelLabel5);
            this.dspLevelGroupBox.Controls.Add(this.dspLevelLabel4);
            this.dspLevelGroupBox.Controls.Add(this.dspLevelLabel3);
            this.dspLevelGroupBox.Controls.Add(this.dspLevelLabel2);
            this.dspLevelGroupBox.Controls.Add(this.dspLevelLabel1);
            this.dspLevelGroupBox.Controls.Add(this.fader8);
            this.dspLevelGroupBox.Controls.Add(this.fader7);
            this.dspLevelGroupBox.Controls.Add(this.fader6);
            this.dspLevelGroupBox.Controls.Add(this.fader5);
            this.dspLevelGroupBox.Controls.Add(this.fader4);
            this.dspLevelGroupBox.Controls.Add(this.fader3);
            this.dspLevelGroupBox.Controls.Add(this.fader2);
            this.dspLevelGroupBox.Controls.Add(this.fader1);
            this.dspLevelGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.dspLevelGroupBox.Location = new System.Drawing.Point(0, 316);
            this.dspLevelGroupBox.Name = "dspLevelGroupBox";
            this.dspLevelGroupBox.Size = new System.Drawing.Size(1104, 316);
            this.dspLevelGroupBox.TabIndex = 2;
            this.dspLevelGroupBox.TabStop = false;
            this.dspLevelGroupBox.Text = "IdDSPLevel";
            // 
            // namePanel78
            // 
            this.namePanel78.BorderColor = System.Drawing.Color.Orange;
            this.namePanel78.BorderSides = ((System.Windows.Forms.Border3DSide)((System.Windows.Forms.Border3DSide.Top | System.Windows.Forms.Border3DSide.Bottom)));
            this.namePanel78.Location = new System.Drawing.Point(969, 29);
            this.namePanel78.Name = "namePanel78";
            this.namePanel78.PaintedBorderStyle = System.Windows.Forms.ButtonBorderStyle.None;
            this.namePanel78.Size = new System.Drawing.Size(38, 4);
            this.namePanel78.TabIndex = 68;
            this.namePanel78.Paint += new System.Windows.Forms.PaintEventHandler(this.OnKnobPanelPaint);
            // 
            // namePanel56
            // 
            this.namePanel56.BorderColor = System.Drawing.Color.Orange;
            this.namePanel56.BorderSides = ((System.Windows.Forms.Border3DSide)((System.Windows.Forms.Border3DSide.Top | System.Windows.Forms.Border3DSide.Bottom)));
            this.namePanel56.Location = new System.Drawing.Point(679, 29);
            this.namePanel56.Name = "namePanel56";
            this.namePanel56.PaintedBorderStyle = System.Windows.Forms.ButtonBorderStyle.None;
            this.namePanel56.Size = new System.Drawing.Size(38, 4);
            this.namePanel56.TabIndex = 67;
            this.namePanel56.Paint += new System.Windows.Forms.PaintEventHandler(this.OnKnobPanelPaint);
            // 
            // dspLevelLabel8
            // 
            this.dspLevelLabel8.BackColor = System.Drawing.Color.Black;
            this.dspLevelLabel8.Font = new System.Drawing.Font("Tahoma", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dspLevelLabel8.ForeColor = System.Drawing.Color.White;
            this.dspLevelLabel8.Location = new System.Drawing.Point(1007, 19);
            this.dspLevelLabel8.Name = "dspLevelLabel8";
            this.dspLevelLabel8.Size = new System.Drawing.Size(90, 21);
            this.dspLevelLabel8.TabIndex = 15;
            this.dspLevelLabel8.Text = "Name 8";
            this.dspLevelLabel8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // namePanel34
            // 
            this.namePanel34.BorderColor = System.Drawing.Color.Orange;
            this.namePanel34.BorderSides = ((System.Windows.Forms.Border3DSide)((System.Windows.Forms.Border3DSide.Top | System.Windows.Forms.Border3DSide.Bottom)));
            this.namePanel34.Location = new System.Drawing.Point(388, 29);
            this.namePanel34.Name = "namePanel34";
            this.namePanel34.PaintedBorderStyle = System.Windows.Forms.ButtonBorderStyle.None;
            this.namePanel34.Size = new System.Drawing.Size(38, 4);
            this.namePanel34.TabIndex = 66;
            this.namePanel34.Paint += new System.Windows.Forms.PaintEventHandler(this.OnKnobPanelPaint);
            // 
            // namePanel12
            // 
            this.namePanel12.BorderColor = System.Drawing.Color.Orange;
            this.namePanel12.BorderSides = ((System.Windows.Forms.Border3DSide)((System.Windows.Forms.Border3DSide.Top | System.Windows.Forms.Border3DSide.Bottom)));
            this.namePanel12.Location = new System.Drawing.Point(96, 29);
            this.namePanel12.Name = "namePanel12";
            this.namePanel12.PaintedBorderStyle = System.Windows.Forms.ButtonBorderStyle.None;
            this.namePanel12.Size = new System.Drawing.Size(38, 4);
            this.namePanel12.TabIndex = 65;
            this.namePanel12.Paint += new System.Windows.Forms.PaintEventHandler(this.OnKnobPanelPaint);
            // 
            // dspLevelLabel7
            // 
            this.dspLevelLabel7.BackColor = System.Drawing.Color.Black;
            this.dspLevelLabel7.Font = new System.Drawing.Font("Tahoma", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dspLevelLabel7.ForeColor = System.Drawing.Color.White;
            this.dspLevelLabel7.Location = new System.Drawing.Point(879, 19);
            this.dspLevelLabel7.Name = "dspLevelLabel7";
            this.dspLevelLabel7.Size = new System.Drawing.Size(90, 21);
            this.dspLevelLabel7.TabIndex = 14;
            this.dspLevelLabel7.Text = "Name 7";
            this.dspLevelLabel7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel4
            // 
            this.panel4.BorderColor = System.Drawing.Color.Black;
            this.panel4.BorderSides = System.Windows.Forms.Border3DSide.All;
            this.panel4.Location = new System.Drawing.Point(-152, 29);
            this.panel4.Name = "panel4";
            this.panel4.PaintedBorderStyle = System.Windows.Forms.ButtonBorderStyle.None;
            this.panel4.Size = new System.Drawing.Size(46, 4);
            this.panel4.TabIndex = 64;
            // 
            // dspLevelLabel6
            // 
            this.dspLevelLabel6.BackColor = System.Drawing.Color.Black;
            this.dspLevelLabel6.Font = new System.Drawing.Font("Tahoma", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dspLevelLabel6.ForeColor = System.Drawing.Color.White;
            this.dspLevelLabel6.Location = new System.Drawing.Point(717, 19);
            this.dspLevelLabel6.Name = "dspLevelLabel6";
            this.dspLevelLabel6.Size = new System.Drawing.Size(90, 21);
            this.dspLevelLabel6.TabIndex = 13;
            this.dspLevelLabel6.Text = "Name 6";
            this.dspLevelLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dspLevelLabel5
            // 
            this.dspLevelLabel5.BackColor = System.Drawing.Color.Black;
            this.dspLevelLabel5.Font = new System.Drawing.Font("Tahoma", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dspLevelLabel5.ForeColor = System.Drawing.Color.White;
            this.dspLevelLabel5.Location = new System.Drawing.Point(589, 19);
            this.dspLevelLabel5.Name = "dspLevelLabel5";
            this.dspLevelLabel5.Size = new System.Drawing.Size(90, 21);
            this.dspLevelLabel5.TabIndex = 12;
            this.dspLevelLabel5.Text = "Name 5";
            this.dspLevelLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dspLevelLabel4
            // 
            this.dspLevelLabel4.BackColor = System.Drawing.Color.Black;
            this.dspLevelLabel4.Font = new System.Drawing.Font("Tahoma", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dspLevelLabel4.ForeColor = System.Drawing.Color.White;
            this.dspLevelLabel4.Location = new System.Drawing.Point(426, 19);
            this.dspLevelLabel4.Name = "dspLevelLabel4";
            this.dspLevelLabel4.Size = new System.Drawing.Size(90, 21);
            this.dspLevelLabel4.TabIndex = 11;
            this.dspLevelLabel4.Text = "Name 4";
            this.dspLevelLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dspLevelLabel3
            // 
            this.dspLevelLabel3.BackColor = System.Drawing.Color.Black;
            this.dspLevelLabel3.Font = new System.Drawing.Font("Tahoma", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dspLevelLabel3.ForeColor = System.Drawing.Color.White;
            this.dspLevelLabel3.Location = new System.Drawing.Point(298, 19);
            this.dspLevelLabel3.Name = "dspLevelLabel3";
            this.dspLevelLabel3.Size = new System.Drawing.Size(90, 21);
            this.dspLevelLabel3.TabIndex = 10;
            this.dspLevelLabel3.Text = "Name 3";
            this.dspLevelLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dspLevelLabel2
            // 
            this.dspLevelLabel2.BackColor = System.Drawing.Color.Black;
            this.dspLevelLabel2.Font = new System.Drawing.Font("Tahoma", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dspLevelLabel2.ForeColor = System.Drawing.Color.White;
            this.dspLevelLabel2.Location = new System.Drawing.Point(134, 19);
            this.dspLevelLabel2.Name = "dspLevelLabel2";
            this.dspLevelLabel2.Size = new System.Drawing.Size(90, 21);
            this.dspLevelLabel2.TabIndex = 9;
            this.dspLevelLabel2.Text = "Name 2";
            this.dspLevelLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dspLevelLabel1
            // 
            this.dspLevelLabel1.BackColor = System.Drawing.Color.Black;
            this.dspLevelLabel1.Font = new System.Drawing.Font("Tahoma", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dspLevelLabel1.ForeColor = System.Drawing.Color.White;
            this.dspLevelLabel1.Location = new System.Drawing.Point(6, 19);
            this.dspLevelLabel1.Name = "dspLevelLabel1";
            this.dspLevelLabel1.Size = new System.Drawing.Size(90, 21);
            this.dspLevelLabel1.TabIndex = 8;
            this.dspLevelLabel1.Text = "Name 1";
            this.dspLevelLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // fader8
            // 
            this.fader8.BottomBoxColour = System.Drawing.Color.MediumAquamarine;
            this.fader8.BottomString = "";
            this.fader8.ControlHandle = null;
            this.fader8.DisplayMuted = true;
            this.fader8.FaderMutedString = "";
            this.fader8.Font = new System.Drawing.Font("Tahoma", 7F);
            this.fader8.LiveControlTxEnabled = false;
            this.fader8.Location = new System.Drawing.Point(1007, 46);
            this.fader8.Name = "fader8";
            this.fader8.Size = new System.Drawing.Size(90, 264);
            this.fader8.TabIndex = 7;
            this.fader8.TopBoxColour = System.Drawing.Color.Thistle;
            this.fader8.TopString = "Fader";
            this.fader8.Value = 0D;
            this.fader8.ValueOn0To255Scale = ((uint)(219u));
            this.fader8.World = null;
            // 
            // fader7
            // 
            this.fader7.BottomBoxColour = System.Drawing.Color.MediumAquamarine;
            this.fader7.BottomString = "";
            this.fader7.ControlHandle = null;
            this.fader7.DisplayMuted = true;
            this.fader7.FaderMutedString = "";
            this.fader7.Font = new System.Drawing.Font("Tahoma", 7F);
            this.fader7.LiveControlTxEnabled = false;
            this.fader7.Location = new System.Drawing.Point(879, 46);
            this.fader7.Name = "fader7";
            this.fader7.Size = new System.Drawing.Size(90, 264);
            this.fader7.TabIndex = 6;
            this.fader7.TopBoxColour = System.Drawing.Color.Thistle;
            this.fader7.TopString = "Fader";
            this.fader7.Value = 0D;
            this.fader7.ValueOn0To255Scale = ((uint)(219u));
            this.fader7.World = null;
            // 
            // fader6
            // 
            this.fader6.BottomBoxColour = System.Drawing.Color.MediumAquamarine;
            this.fader6.BottomString = "";
            this.fader6.ControlHandle = null;
            this.fader6.DisplayMuted = true;
            this.fader6.FaderMutedString = "";
            this.fader6.Font = new System.Drawing.Font("Tahoma", 7F);
            this.fader6.LiveControlTxEnabled = false;
            this.fader6.Location = new System.Drawing.Point(717, 46);
            this.fader6.Name = "fader6";
            this.fader6.Size = new System.Drawing.Size(90, 264);
            this.fader6.TabIndex = 5;
            this.fader6.TopBoxColour = System.Drawing.Color.Thistle;
            this.fader6.TopString = "Fader";
            this.fader6.Value = 0D;
            this.fader6.ValueOn0To255Scale = ((uint)(219u));
            this.fader6.World = null;
            // 
            // fader5
            // 
            this.fader5.BottomBoxColour = System.Drawing.Color.MediumAquamarine;
            this.fader5.BottomString = "";
            this.fader5.ControlHandle = null;
            this.fader5.DisplayMuted = true;
            this.fader5.FaderMutedString = "";
            this.fader5.Font = new System.Drawing.Font("Tahoma", 7F);
            this.fader5.LiveControlTxEnabled = false;
            this.fader5.Location = new System.Drawing.Point(589, 46);
            this.fader5.Name = "fader5";
            this.fader5.Size = new System.Drawing.Size(90, 264);
            this.fader5.TabIndex = 4;
            this.fader5.TopBoxColour = System.Drawing.Color.Thistle;
            this.fader5.TopString = "Fader";
            this.fader5.Value = 0D;
            this.fader5.ValueOn0To255Scale = ((uint)(219u));
            this.fader5.World = null;
            // 
            // fader4
            // 
            this.fader4.BottomBoxColour = System.Drawing.Color.MediumAquamarine;
            this.fader4.BottomString = "";
            this.fader4.ControlHandle = null;
            this.fader4.DisplayMuted = true;
            this.fader4.FaderMutedString = "";
            this.fader4.Font = new System.Drawing.Font("Tahoma", 7F);
            this.fader4.LiveControlTxEnabled = false;
            this.fader4.Location = new System.Drawing.Point(426, 46);
            this.fader4.Name = "fader4";
            this.fader4.Size = new System.Drawing.Size(90, 264);
            this.fader4.TabIndex = 3;
            this.fader4.TopBoxColour = System.Drawing.Color.Thistle;
            this.fader4.TopString = "Fader";
            this.fader4.Value = 0D;
            this.fader4.ValueOn0To255Scale = ((uint)(219u));
            this.fader4.World = null;
            // 
            // fader3
            // 
            this.fader3.BottomBoxColour = System.Drawing.Color.MediumAquamarine;
            this.fader3.BottomString = "";
            this.fader3.ControlHandle = null;
            this.fader3.DisplayMuted = true;
            this.fader3.FaderMutedString = "";
            this.fader3.Font = new System.Drawing.Font("Tahoma", 7F);
            this.fader3.LiveControlTxEnabled = false;
            this.fader3.Location = new System.Drawing.Point(298, 46);
            this.fader3.Name = "fader3";
            this.fader3.Size = new System.Drawing.Size(90, 264);
            this.fader3.TabIndex = 2;
            this.fader3.TopBoxColour = System.Drawing.Color.Thistle;
            this.fader3.TopString = "Fader";
            this.fader3.Value = 0D;
            this.fader3.ValueOn0To255Scale = ((uint)(219u));
            this.fader3.World = null;
            // 
            // fader2
            // 
            this.fader2.BottomBoxColour = System.Drawing.Color.MediumAquamarine;
            this.fader2.BottomString = "";
            this.fader2.ControlHandle = null;
            this.fader2.DisplayMuted = true;
            this.fader2.FaderMutedString = "";
            this.fader2.Font = new System.Drawing.Font("Tahoma", 7F);
            this.fader2.LiveControlTxEnabled = false;
            this.fader2.Location = new System.Drawing.Point(134, 46);
            this.fader2.Name = "fader2";
            this.fader2.Size = new System.Drawing.Size(90, 264);
            this.fader2.TabIndex = 1;
            this.fader2.TopBoxColour = System.Drawing.Color.Thistle;
            this.fader2.TopString = "Fader";
            this.fader2.Value = 0D;
            this.fader2.ValueOn0To255Scale = ((uint)(219u));
            this.fader2.World = null;
            // 
            // fader1
            // 
            this.fader1.BottomBoxColour = System.Drawing.Color.MediumAquamarine;
            this.fader1.BottomString = "";
            this.fader1.ControlHandle = null;
            this.fader1.DisplayMuted = true;
            this.fader1.FaderMutedString = "";
            this.fader1.Font = new System.Drawing.Font("Tahoma", 7F);
            this.fader1.LiveControlTxEnabled = false;
            this.fader1.Location = new System.Drawing.Point(6, 46);
            this.fader1.Name = "fader1";
            this.fader1.Size = new System.Drawing.Size(90, 264);
            this.fader1.TabIndex = 0;
            this.fader1.TopBoxColour = System.Drawing.Color.Thistle;
            this.fader1.TopString = "Fader";
            this.fader1.Value = 0D;
            this.fader1.ValueOn0To255Scale = ((uint)(219u));
            this.fader1.World = null;
            // 
            // levelControlUnavailableLabel
            // 
            this.levelControlUnavailableLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.levelControlUnavailableLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.levelControlUnavailableLabel.Location = new System.Drawing.Point(454, 334);
            this.levelControlUnavailableLabel.Name = "levelControlUnavailableLabel";
            this.levelControlUnavailableLabel.Size = new System.Drawing.Size(194, 44);
            this.levelControlUnavailableLabel.TabIndex = 84;
            this.levelControlUnavailableLabel.Text = "IdLevelControlIsOnlyAvailableFromActiveLevelControlTab";
            this.levelControlUnavailableLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // DeviceOutputLevelPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.levelControlUnavailableLabel);
            this.Controls.Add(this.dspLevelGroupBox);
            this.Controls.Add(this.gbLevelGainTrim);
            this.Name = "DeviceOutputLevelPanel";
            this.Size = new System.Drawing.Size(1104, 635);
            this.gbLevelGainTrim.ResumeLayout(false);
            this.dspLevelGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbLevelGainTrim;
        private Teltetia.Gui.Controls.Meters.Meter meter8;
        private Teltetia.Gui.Controls.LiveControl.LiveCtrlHandleKnob knob8;
        private Teltetia.Gui.Controls.Meters.Meter meter7;
        private Teltetia.Gui.Controls.LiveControl.LiveCtrlHandleKnob knob7;
        private Teltetia.Gui.Controls.Meters.Meter meter6;
        private Teltetia.Gui.Controls.LiveControl.LiveCtrlHandleKnob knob6;
        private Teltetia.Gui.Controls.Meters.Meter meter5;
        private Teltetia.Gui.Controls.LiveControl.LiveCtrlHandleKnob knob5;
        private Teltetia.Gui.Controls.Meters.Meter meter4;
        private Teltetia.Gui.Controls.LiveControl.LiveCtrlHandleKnob knob4;
        private Teltetia.Gui.Controls.Meters.Meter meter3;
        private Teltetia.Gui.Controls.LiveControl.LiveCtrlHandleKnob knob3;
        private Teltetia.Gui.Controls.Meters.Meter meter2;
        private Teltetia.Gui.Controls.LiveControl.LiveCtrlHandleKnob knob2;
        private Teltetia.Gui.Controls.Meters.Meter meter1;
        private Teltetia.Gui.Controls.LiveControl.LiveCtrlHandleKnob knob1;
        private CustomBorderedPanel knobPanel78;
        private CustomBorderedPanel knobPanel56;
        private CustomBorderedPanel knobPanel34;
        private CustomBorderedPanel knobPanel12;
        private System.Windows.Forms.GroupBox dspLevelGroupBox;
        private CustomBorderedPanel namePanel78;
        private CustomBorderedPanel namePanel56;
        private System.Windows.Forms.Label dspLevelLabel8;
        private CustomBorderedPanel namePanel34;
        private CustomBorderedPanel namePanel12;
        private System.Windows.Forms.Label dspLevelLabel7;
        private CustomBorderedPanel panel4;
        private System.Windows.Forms.Label dspLevelLabel6;
        private System.Windows.Forms.Label dspLevelLabel5;
        private System.Windows.Forms.Label dspLevelLabel4;
        private System.Windows.Forms.Label dspLevelLabel3;
        private System.Windows.Forms.Label dspLevelLabel2;
        private System.Windows.Forms.Label dspLevelLabel1;
        private Teltetia.Gui.Controls.LiveControl.LiveCtrlHandleFader fader8;
        private Teltetia.Gui.Controls.LiveControl.LiveCtrlHandleFader fader7;
        private Teltetia.Gui.Controls.LiveControl.LiveCtrlHandleFader fader6;
        private Teltetia.Gui.Controls.LiveControl.LiveCtrlHandleFader fader5;
        private Teltetia.Gui.Controls.LiveControl.LiveCtrlHandleFader fader4;
        private Teltetia.Gui.Controls.LiveControl.LiveCtrlHandleFader fader3;
        private Teltetia.Gui.Controls.LiveControl.LiveCtrlHandleFader fader2;
        private Teltetia.Gui.Controls.LiveControl.LiveCtrlHandleFader fader1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label levelControlUnavailableLabel;
    }
}
