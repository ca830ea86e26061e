using Teltetia.Gui.Controls.Meters;
namespace Teltetia.Gui.Controls
{
    partial class AgcControl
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
            System.Drawing.Drawing2D.ColorBlend colorBlend1 = new System.Drawing.Drawing2D.ColorBlend();
            System.Drawing.Drawing2D.ColorBlend colorBlend2 = new System.Drawing.Drawing2D.ColorBlend();
            System.Drawing.Drawing2D.ColorBlend colorBlend3 = new System.Drawing.Drawing2D.ColorBlend();
            System.Drawing.Drawing2D.ColorBlend colorBlend4 = new System.Drawing.Drawing2D.ColorBlend();
            this.checkBoxAGCDynamicsEnabled = new System.Windows.Forms.CheckBox();
            this.speechModeMinimumSNRLabel = new System.Windows.Forms.Label();
            this.advancedSettingsCheckBox = new System.Windows.Forms.CheckBox();
            this.speechModeMinimumSNRdBLabel = new System.Windows.Forms.Label();
            this.speechModeMinNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.holdTimeLabel = new System.Windows.Forms.Label();
            this.holdTimeNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.holdTimeSLabel = new System.Windows.Forms.Label();
            this.maximumAttenuationLabel = new System.Windows.Forms.Label();
            this.maxAttenuationNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.minimumThresholddBzLabel = new System.Windows.Forms.Label();
            this.targetLeveldBLabel = new System.Windows.Forms.Label();
            this.minThresholdNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.speechEnabledCheckBox = new System.Windows.Forms.CheckBox();
            this.minimumThresholdLabel = new System.Windows.Forms.Label();
            this.targetLevelNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.limiterEnabledCheckBox = new System.Windows.Forms.CheckBox();
            this.targetLevelLabel = new System.Windows.Forms.Label();
            this.maximumAttenuationdBLabel = new System.Windows.Forms.Label();
            this.maximumGainLabel = new System.Windows.Forms.Label();
            this.maximumGainAdjustmentRatedBPerSLabel = new System.Windows.Forms.Label();
            this.maxGainNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.maxGainAdjustmentRateNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.maximumGaindBLabel = new System.Windows.Forms.Label();
            this.maximumGainAdjustmentRateLabel = new System.Windows.Forms.Label();
            this.parametersGroupBox = new System.Windows.Forms.GroupBox();
            this.resetButton = new System.Windows.Forms.Button();
            this.agcActiveTextBox = new System.Windows.Forms.TextBox();
            this.limiterActiveTextBox = new System.Windows.Forms.TextBox();
            this.agcActiveLabel = new System.Windows.Forms.Label();
            this.limiterActiveLabel = new System.Windows.Forms.Label();
            this.statusGroupBox = new System.Windows.Forms.GroupBox();
            this.inputMeter = new Teltetia.Gui.Controls.Meters.Meter();
            this.gainMeter = new Teltetia.Gui.Controls.Meters.Meter();
            this.snrMeter = new Teltetia.Gui.Controls.Meters.Meter();
            this.noiseFloorMeter = new Teltetia.Gui.Controls.Meters.Meter();
            ((System.ComponentModel.ISupportInitialize)(this.speechModeMinNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.holdTimeNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxAttenuationNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.minThresholdNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.targetLevelNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxGainNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxGainAdjustmentRateNumericUpDown)).BeginInit();
            this.parametersGroupBox.SuspendLayout();
            this.statusGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkBoxAGCDynamicsEnabled
            // 
            this.checkBoxAGCDynamicsEnabled.AutoSize = true;
            this.checkBoxAGCDynamicsEnabled.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxAGCDynamicsEnabled.Location = new System.Drawing.Point(11, 20);
            this.checkBoxAGCDynamicsEnabled.Margin = new System.Windows.Forms.Padding(0);
            this.checkBoxAGCDynamicsEnabled.Name = "checkBoxAGCDynamicsEnabled";
            this.checkBoxAGCDynamicsEnabled.Size = new System.Drawing.Size(83, 17);
            this.checkBoxAGCDynamicsEnabled.TabIndex = 0;
            this.checkBoxAGCDynamicsEnabled.Text = "IdEnabled";
            this.checkBoxAGCDynamicsEnabled.UseVisualStyleBackColor = true;
            this.checkBoxAGCDynamicsEnabled.CheckedChanged += new System.EventHandler(this.OnChanged);
            // 
            // speechModeMinimumSNRLabel
            // 
            this.speechModeMinimumSNRLabel.AutoSize = true;
            this.speechModeMinimumSNRLabel.Location = new System.Drawing.Point(8, 279);
            this.speechModeMinimumSNRLabel.Name = "speechModeMinimumSNRLabel";
            this.speechModeMinimumSNRLabel.Size = new System.Drawing.Size(144, 13);
            this.speechModeMinimumSNRLabel.TabIndex = 26;
            this.speechModeMinimumSNRLabel.Text = "IdSpeechModeMinimumSNR";
            // 
            // advancedSettingsCheckBox
            // 
            this.advancedSettingsCheckBox.AutoSize = true;
            this.advancedSettingsCheckBox.Location = new System.Drawing.Point(11, 89);
            this.advancedSettingsCheckBox.Name = "advancedSettingsCheckBox";
            this.advancedSettingsCheckBox.Size = new System.Drawing.Size(122, 17);
            this.advancedSettingsCheckBox.TabIndex = 3;
            this.advancedSettingsCheckBox.Text = "IdAdvancedSettings";
            this.advancedSettingsCheckBox.UseVisualStyleBackColor = true;
            this.advancedSettingsCheckBox.CheckedChanged += new System.EventHandler(this.OnAdvancedSettingsCheckedChanged);
            // 
            // speechModeMinimumSNRdBLabel
            // 
            this.speechModeMinimumSNRdBLabel.AutoSize = true;
            this.speechModeMinimumSNRdBLabel.Location = new System.Drawing.Point(245, 279);
            this.speechModeMinimumSNRdBLabel.Name = "speechModeMinimumSNRdBLabel";
            this.speechModeMinimumSNRdBLabel.Size = new System.Drawing.Size(29, 13);
            this.speechModeMinimumSNRdBLabel.TabIndex = 28;
            this.speechModeMinimumSNRdBLabel.Text = "IddB";
            // 
            // speechModeMinNumericUpDown
            // 
            this.speechModeMinNumericUpDown.DecimalPlaces = 1;
            this.speechModeMinNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.speechModeMinNumericUpDown.Location = new System.Drawing.Point(179, 274);
            this.speechModeMinNumericUpDown.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.speechModeMinNumericUpDown.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.speechModeMinNumericUpDown.Name = "speechModeMinNumericUpDown";
            this.speechModeMinNumericUpDown.Size = new System.Drawing.Size(60, 20);
            this.speechModeMinNumericUpDown.TabIndex = 27;
            this.speechModeMinNumericUpDown.Value = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.speechModeMinNumericUpDown.ValueChanged += new System.EventHandler(this.OnChanged);
            // 
            // holdTimeLabel
            // 
            this.holdTimeLabel.AutoSize = true;
            this.holdTimeLabel.Location = new System.Drawing.Point(8, 170);
            this.holdTimeLabel.Name = "holdTimeLabel";
            this.holdTimeLabel.Size = new System.Drawing.Size(61, 13);
            this.holdTimeLabel.TabIndex = 14;
            this.holdTimeLabel.Text = "IdMaximumHoldTime";
            // 
            // holdTimeNumericUpDown
            // 
            this.holdTimeNumericUpDown.Location = new System.Drawing.Point(179, 166);
            this.holdTimeNumericUpDown.Maximum = new decimal(new int[] {
            350000,
            0,
            0,
            0});
            this.holdTimeNumericUpDown.Name = "holdTimeNumericUpDown";
            this.holdTimeNumericUpDown.Size = new System.Drawing.Size(60, 20);
            this.holdTimeNumericUpDown.TabIndex = 15;
            this.holdTimeNumericUpDown.Value = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.holdTimeNumericUpDown.ValueChanged += new System.EventHandler(this.OnChanged);
            // 
            // holdTimeSLabel
            // 
            this.holdTimeSLabel.AutoSize = true;
            this.holdTimeSLabel.Location = new System.Drawing.Point(245, 170);
            this.holdTimeSLabel.Name = "holdTimeSLabel";
            this.holdTimeSLabel.Size = new System.Drawing.Size(21, 13);
            this.holdTimeSLabel.TabIndex = 16;
            this.holdTimeSLabel.Text = "Ids";
            // 
            // maximumAttenuationLabel
            // 
            this.maximumAttenuationLabel.AutoSize = true;
            this.maximumAttenuationLabel.Location = new System.Drawing.Point(8, 198);
            this.maximumAttenuationLabel.Name = "maximumAttenuationLabel";
            this.maximumAttenuationLabel.Size = new System.Drawing.Size(114, 13);
            this.maximumAttenuationLabel.TabIndex = 17;
            this.maximumAttenuationLabel.Text = "IdMaximumAttenuation";
            // 
            // maxAttenuationNumericUpDown
            // 
            this.maxAttenuationNumericUpDown.DecimalPlaces = 1;
            this.maxAttenuationNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.maxAttenuationNumericUpDown.Location = new System.Drawing.Point(179, 193);
            this.maxAttenuationNumericUpDown.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.maxAttenuationNumericUpDown.Name = "maxAttenuationNumericUpDown";
            this.maxAttenuationNumericUpDown.Size = new System.Drawing.Size(60, 20);
            this.maxAttenuationNumericUpDown.TabIndex = 18;
            this.maxAttenuationNumericUpDown.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.maxAttenuationNumericUpDown.ValueChanged += new System.EventHandler(this.OnChanged);
            // 
            // minimumThresholddBzLabel
            // 
            this.minimumThresholddBzLabel.AutoSize = true;
            this.minimumThresholddBzLabel.Location = new System.Drawing.Point(245, 143);
            this.minimumThresholddBzLabel.Name = "minimumThresholddBzLabel";
            this.minimumThresholddBzLabel.Size = new System.Drawing.Size(29, 13);
            this.minimumThresholddBzLabel.TabIndex = 13;
            this.minimumThresholddBzLabel.Text = "IddB";
            // 
            // targetLeveldBLabel
            // 
            this.targetLeveldBLabel.AutoSize = true;
            this.targetLeveldBLabel.Location = new System.Drawing.Point(245, 116);
            this.targetLeveldBLabel.Name = "targetLeveldBLabel";
            this.targetLeveldBLabel.Size = new System.Drawing.Size(29, 13);
            this.targetLeveldBLabel.TabIndex = 10;
            this.targetLeveldBLabel.Text = "IddB";
            // 
            // minThresholdNumericUpDown
            // 
            this.minThresholdNumericUpDown.DecimalPlaces = 1;
            this.minThresholdNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.minThresholdNumericUpDown.Location = new System.Drawing.Point(179, 112);
            this.minThresholdNumericUpDown.Maximum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.minThresholdNumericUpDown.Minimum = new decimal(new int[] {
            60,
            0,
            0,
            -2147483648});
            this.minThresholdNumericUpDown.Name = "minThresholdNumericUpDown";
            this.minThresholdNumericUpDown.Size = new System.Drawing.Size(60, 20);
            this.minThresholdNumericUpDown.TabIndex = 12;
            this.minThresholdNumericUpDown.Value = new decimal(new int[] {
            30,
            0,
            0,
            -2147483648});
            this.minThresholdNumericUpDown.ValueChanged += new System.EventHandler(this.OnChanged);
            // 
            // speechEnabledCheckBox
            // 
            this.speechEnabledCheckBox.AutoSize = true;
            this.speechEnabledCheckBox.Checked = true;
            this.speechEnabledCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.speechEnabledCheckBox.Location = new System.Drawing.Point(11, 66);
            this.speechEnabledCheckBox.Name = "speechEnabledCheckBox";
            this.speechEnabledCheckBox.Size = new System.Drawing.Size(111, 17);
            this.speechEnabledCheckBox.TabIndex = 2;
            this.speechEnabledCheckBox.Text = "IdSpeechEnabled";
            this.speechEnabledCheckBox.UseVisualStyleBackColor = true;
            this.speechEnabledCheckBox.CheckedChanged += new System.EventHandler(this.OnChanged);
            // 
            // minimumThresholdLabel
            // 
            this.minimumThresholdLabel.AutoSize = true;
            this.minimumThresholdLabel.Location = new System.Drawing.Point(8, 116);
            this.minimumThresholdLabel.Name = "minimumThresholdLabel";
            this.minimumThresholdLabel.Size = new System.Drawing.Size(104, 13);
            this.minimumThresholdLabel.TabIndex = 11;
            this.minimumThresholdLabel.Text = "IdMinimumThreshold";
            // 
            // targetLevelNumericUpDown
            // 
            this.targetLevelNumericUpDown.DecimalPlaces = 1;
            this.targetLevelNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.targetLevelNumericUpDown.Location = new System.Drawing.Point(179, 139);
            this.targetLevelNumericUpDown.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.targetLevelNumericUpDown.Minimum = new decimal(new int[] {
            30,
            0,
            0,
            -2147483648});
            this.targetLevelNumericUpDown.Name = "targetLevelNumericUpDown";
            this.targetLevelNumericUpDown.Size = new System.Drawing.Size(60, 20);
            this.targetLevelNumericUpDown.TabIndex = 9;
            this.targetLevelNumericUpDown.ValueChanged += new System.EventHandler(this.OnTargetLevelChanged);
            // 
            // limiterEnabledCheckBox
            // 
            this.limiterEnabledCheckBox.AutoSize = true;
            this.limiterEnabledCheckBox.Checked = true;
            this.limiterEnabledCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.limiterEnabledCheckBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.limiterEnabledCheckBox.Location = new System.Drawing.Point(11, 43);
            this.limiterEnabledCheckBox.Name = "limiterEnabledCheckBox";
            this.limiterEnabledCheckBox.Size = new System.Drawing.Size(105, 17);
            this.limiterEnabledCheckBox.TabIndex = 1;
            this.limiterEnabledCheckBox.Text = "IdLimiterEnabled";
            this.limiterEnabledCheckBox.UseVisualStyleBackColor = true;
            this.limiterEnabledCheckBox.CheckedChanged += new System.EventHandler(this.OnChanged);
            // 
            // targetLevelLabel
            // 
            this.targetLevelLabel.AutoSize = true;
            this.targetLevelLabel.Location = new System.Drawing.Point(8, 143);
            this.targetLevelLabel.Name = "targetLevelLabel";
            this.targetLevelLabel.Size = new System.Drawing.Size(73, 13);
            this.targetLevelLabel.TabIndex = 8;
            this.targetLevelLabel.Text = "IdTargetLevel";
            // 
            // maximumAttenuationdBLabel
            // 
            this.maximumAttenuationdBLabel.AutoSize = true;
            this.maximumAttenuationdBLabel.Location = new System.Drawing.Point(245, 198);
            this.maximumAttenuationdBLabel.Name = "maximumAttenuationdBLabel";
            this.maximumAttenuationdBLabel.Size = new System.Drawing.Size(29, 13);
            this.maximumAttenuationdBLabel.TabIndex = 19;
            this.maximumAttenuationdBLabel.Text = "IddB";
            // 
            // maximumGainLabel
            // 
            this.maximumGainLabel.AutoSize = true;
            this.maximumGainLabel.Location = new System.Drawing.Point(8, 225);
            this.maximumGainLabel.Name = "maximumGainLabel";
            this.maximumGainLabel.Size = new System.Drawing.Size(82, 13);
            this.maximumGainLabel.TabIndex = 20;
            this.maximumGainLabel.Text = "IdMaximumGain";
            // 
            // maximumGainAdjustmentRatedBPerSLabel
            // 
            this.maximumGainAdjustmentRatedBPerSLabel.AutoSize = true;
            this.maximumGainAdjustmentRatedBPerSLabel.Location = new System.Drawing.Point(245, 252);
            this.maximumGainAdjustmentRatedBPerSLabel.Name = "maximumGainAdjustmentRatedBPerSLabel";
            this.maximumGainAdjustmentRatedBPerSLabel.Size = new System.Drawing.Size(64, 13);
            this.maximumGainAdjustmentRatedBPerSLabel.TabIndex = 25;
            this.maximumGainAdjustmentRatedBPerSLabel.Text = "IddBPerSec";
            // 
            // maxGainNumericUpDown
            // 
            this.maxGainNumericUpDown.DecimalPlaces = 1;
            this.maxGainNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.maxGainNumericUpDown.Location = new System.Drawing.Point(179, 220);
            this.maxGainNumericUpDown.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.maxGainNumericUpDown.Name = "maxGainNumericUpDown";
            this.maxGainNumericUpDown.Size = new System.Drawing.Size(60, 20);
            this.maxGainNumericUpDown.TabIndex = 21;
            this.maxGainNumericUpDown.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.maxGainNumericUpDown.ValueChanged += new System.EventHandler(this.OnChanged);
            // 
            // maxGainAdjustmentRateNumericUpDown
            // 
            this.maxGainAdjustmentRateNumericUpDown.DecimalPlaces = 1;
            this.maxGainAdjustmentRateNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.maxGainAdjustmentRateNumericUpDown.Location = new System.Drawing.Point(179, 247);
            this.maxGainAdjustmentRateNumericUpDown.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.maxGainAdjustmentRateNumericUpDown.Name = "maxGainAdjustmentRateNumericUpDown";
            this.maxGainAdjustmentRateNumericUpDown.Size = new System.Drawing.Size(60, 20);
            this.maxGainAdjustmentRateNumericUpDown.TabIndex = 24;
            this.maxGainAdjustmentRateNumericUpDown.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.maxGainAdjustmentRateNumericUpDown.ValueChanged += new System.EventHandler(this.OnChanged);
            // 
            // maximumGaindBLabel
            // 
            this.maximumGaindBLabel.AutoSize = true;
            this.maximumGaindBLabel.Location = new System.Drawing.Point(245, 225);
            this.maximumGaindBLabel.Name = "maximumGaindBLabel";
            this.maximumGaindBLabel.Size = new System.Drawing.Size(29, 13);
            this.maximumGaindBLabel.TabIndex = 22;
            this.maximumGaindBLabel.Text = "IddB";
            // 
            // maximumGainAdjustmentRateLabel
            // 
            this.maximumGainAdjustmentRateLabel.AutoSize = true;
            this.maximumGainAdjustmentRateLabel.Location = new System.Drawing.Point(8, 252);
            this.maximumGainAdjustmentRateLabel.Name = "maximumGainAdjustmentRateLabel";
            this.maximumGainAdjustmentRateLabel.Size = new System.Drawing.Size(157, 13);
            this.maximumGainAdjustmentRateLabel.TabIndex = 23;
            this.maximumGainAdjustmentRateLabel.Text = "IdMaximumGainAdjustmentRate";
            // 
            // parametersGroupBox
            // 
            this.parametersGroupBox.BackColor = System.Drawing.Color.Transparent;
            this.parametersGroupBox.Controls.Add(this.resetButton);
            this.parametersGroupBox.Controls.Add(this.checkBoxAGCDynamicsEnabled);
            this.parametersGroupBox.Controls.Add(this.speechModeMinimumSNRdBLabel);
            this.parametersGroupBox.Controls.Add(this.speechModeMinimumSNRLabel);
            this.parametersGroupBox.Controls.Add(this.speechModeMinNumericUpDown);
            this.parametersGroupBox.Controls.Add(this.limiterEnabledCheckBox);
            this.parametersGroupBox.Controls.Add(this.advancedSettingsCheckBox);
            this.parametersGroupBox.Controls.Add(this.speechEnabledCheckBox);
            this.parametersGroupBox.Controls.Add(this.targetLevelLabel);
            this.parametersGroupBox.Controls.Add(this.holdTimeNumericUpDown);
            this.parametersGroupBox.Controls.Add(this.minimumThresholdLabel);
            this.parametersGroupBox.Controls.Add(this.holdTimeSLabel);
            this.parametersGroupBox.Controls.Add(this.holdTimeLabel);
            this.parametersGroupBox.Controls.Add(this.maxAttenuationNumericUpDown);
            this.parametersGroupBox.Controls.Add(this.maximumAttenuationLabel);
            this.parametersGroupBox.Controls.Add(this.minimumThresholddBzLabel);
            this.parametersGroupBox.Controls.Add(this.maximumGainLabel);
            this.parametersGroupBox.Controls.Add(this.targetLeveldBLabel);
            this.parametersGroupBox.Controls.Add(this.maximumGainAdjustmentRateLabel);
            this.parametersGroupBox.Controls.Add(this.minThresholdNumericUpDown);
            this.parametersGroupBox.Controls.Add(this.targetLevelNumericUpDown);
            this.parametersGroupBox.Controls.Add(this.maximumGaindBLabel);
            this.parametersGroupBox.Controls.Add(this.maximumAttenuationdBLabel);
            this.parametersGroupBox.Controls.Add(this.maxGainAdjustmentRateNumericUpDown);
            this.parametersGroupBox.Controls.Add(this.maximumGainAdjustmentRatedBPerSLabel);
            this.parametersGroupBox.Controls.Add(this.maxGainNumericUpDown);
            this.parametersGroupBox.Location = new System.Drawing.Point(0, 0);
            this.parametersGroupBox.Name = "parametersGroupBox";
            this.parametersGroupBox.Padding = new System.Windows.Forms.Padding(8, 4, 8, 8);
            this.parametersGroupBox.Size = new System.Drawing.Size(279, 332);
            this.parametersGroupBox.TabIndex = 0;
            this.parametersGroupBox.TabStop = false;
            this.parametersGroupBox.Text = "IdParameters";
            // 
            // resetButton
            // 
            this.resetButton.Location = new System.Drawing.Point(8, 301);
            this.resetButton.Name = "resetButton";
            this.resetButton.Size = new System.Drawing.Size(65, 23);
            this.resetButton.TabIndex = 29;
            this.resetButton.Text = "IdReset";
            this.resetButton.UseVisualStyleBackColor = true;
            this.resetButton.Click += new System.EventHandler(this.OnClickReset);
            // 
            // agcActiveTextBox
            // 
            this.agcActiveTextBox.Enabled = false;
            this.agcActiveTextBox.Location = new System.Drawing.Point(179, 47);
            this.agcActiveTextBox.Name = "agcActiveTextBox";
            this.agcActiveTextBox.Size = new System.Drawing.Size(60, 20);
            this.agcActiveTextBox.TabIndex = 7;
            this.agcActiveTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // limiterActiveTextBox
            // 
            this.limiterActiveTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.limiterActiveTextBox.Enabled = false;
            this.limiterActiveTextBox.Location = new System.Drawing.Point(179, 20);
            this.limiterActiveTextBox.Name = "limiterActiveTextBox";
            this.limiterActiveTextBox.Size = new System.Drawing.Size(60, 20);
            this.limiterActiveTextBox.TabIndex = 5;
            this.limiterActiveTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // agcActiveLabel
            // 
            this.agcActiveLabel.AutoSize = true;
            this.agcActiveLabel.Location = new System.Drawing.Point(8, 52);
            this.agcActiveLabel.Name = "agcActiveLabel";
            this.agcActiveLabel.Size = new System.Drawing.Size(68, 13);
            this.agcActiveLabel.TabIndex = 6;
            this.agcActiveLabel.Text = "IdAGCActive";
            // 
            // limiterActiveLabel
            // 
            this.limiterActiveLabel.AutoSize = true;
            this.limiterActiveLabel.Location = new System.Drawing.Point(8, 25);
            this.limiterActiveLabel.Name = "limiterActiveLabel";
            this.limiterActiveLabel.Size = new System.Drawing.Size(76, 13);
            this.limiterActiveLabel.TabIndex = 4;
            this.limiterActiveLabel.Text = "IdLimiterActive";
            // 
            // statusGroupBox
            // 
            this.statusGroupBox.Controls.Add(this.agcActiveTextBox);
            this.statusGroupBox.Controls.Add(this.limiterActiveLabel);
            this.statusGroupBox.Controls.Add(this.limiterActiveTextBox);
            this.statusGroupBox.Controls.Add(this.agcActiveLabel);
            this.statusGroupBox.Location = new System.Drawing.Point(0, 338);
            this.statusGroupBox.Name = "statusGroupBox";
            this.statusGroupBox.Padding = new System.Windows.Forms.Padding(8, 4, 8, 8);
            this.statusGroupBox.Size = new System.Drawing.Size(279, 76);
            this.statusGroupBox.TabIndex = 5;
            this.statusGroupBox.TabStop = false;
            this.statusGroupBox.Text = "IdStatus";
            // 
            // inputMeter
            // 
            this.inputMeter.BottomBoxColour = System.Drawing.Color.MediumAquamarine;
            this.inputMeter.DisplayPeakLevel = false;
            this.inputMeter.Font = new System.Drawing.Font("Tahoma", 7F);
            this.inputMeter.InterlaceColour = System.Drawing.Color.MidnightBlue;
            this.inputMeter.Location = new System.Drawing.Point(284, 7);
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
            this.inputMeter.MeterColourBlend = colorBlend1;
            this.inputMeter.MeterStyle = Teltetia.Gui.Controls.Meters.Meter.MeterType.Level;
            this.inputMeter.Name = "inputMeter";
            this.inputMeter.PeakLevelDecrement = 1;
            this.inputMeter.PeakLevelSenseTime = 1000;
            this.inputMeter.PeakMarkerFallTime = 30;
            this.inputMeter.Size = new System.Drawing.Size(78, 406);
            this.inputMeter.TabIndex = 1;
            this.inputMeter.TopBoxColour = System.Drawing.Color.Thistle;
            this.inputMeter.TopString = "Input Level";
            this.inputMeter.Value = -60D;
            // 
            // gainMeter
            // 
            this.gainMeter.BottomBoxColour = System.Drawing.Color.MediumAquamarine;
            this.gainMeter.DisplayPeakLevel = false;
            this.gainMeter.Font = new System.Drawing.Font("Tahoma", 7F);
            this.gainMeter.InterlaceColour = System.Drawing.Color.MidnightBlue;
            this.gainMeter.Location = new System.Drawing.Point(368, 7);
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
            this.gainMeter.MeterColourBlend = colorBlend2;
            this.gainMeter.MeterStyle = Teltetia.Gui.Controls.Meters.Meter.MeterType.Level;
            this.gainMeter.Name = "gainMeter";
            this.gainMeter.PeakLevelDecrement = 1;
            this.gainMeter.PeakLevelSenseTime = 1000;
            this.gainMeter.PeakMarkerFallTime = 30;
            this.gainMeter.Size = new System.Drawing.Size(78, 406);
            this.gainMeter.TabIndex = 2;
            this.gainMeter.TopBoxColour = System.Drawing.Color.Thistle;
            this.gainMeter.TopString = "Gain";
            this.gainMeter.Value = -30D;
            // 
            // snrMeter
            // 
            this.snrMeter.BottomBoxColour = System.Drawing.Color.MediumAquamarine;
            this.snrMeter.DisplayPeakLevel = false;
            this.snrMeter.Font = new System.Drawing.Font("Tahoma", 7F);
            this.snrMeter.InterlaceColour = System.Drawing.Color.MidnightBlue;
            this.snrMeter.Location = new System.Drawing.Point(536, 7);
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
            this.snrMeter.MeterColourBlend = colorBlend3;
            this.snrMeter.MeterStyle = Teltetia.Gui.Controls.Meters.Meter.MeterType.Level;
            this.snrMeter.Name = "snrMeter";
            this.snrMeter.PeakLevelDecrement = 1;
            this.snrMeter.PeakLevelSenseTime = 1000;
            this.snrMeter.PeakMarkerFallTime = 30;
            this.snrMeter.Size = new System.Drawing.Size(78, 406);
            this.snrMeter.TabIndex = 4;
            this.snrMeter.TopBoxColour = System.Drawing.Color.Thistle;
            this.snrMeter.TopString = "SNR";
            this.snrMeter.Value = 0D;
            // 
            // noiseFloorMeter
            // 
            this.noiseFloorMeter.BottomBoxColour = System.Drawing.Color.MediumAquamarine;
            this.noiseFloorMeter.DisplayPeakLevel = false;
            this.noiseFloorMeter.Font = new System.Drawing.Font("Tahoma", 7F);
            this.noiseFloorMeter.InterlaceColour = System.Drawing.Color.MidnightBlue;
            this.noiseFloorMeter.Location = new System.Drawing.Point(452, 7);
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
            this.noiseFloorMeter.MeterColourBlend = colorBlend4;
            this.noiseFloorMeter.MeterStyle = Teltetia.Gui.Controls.Meters.Meter.MeterType.Level;
            this.noiseFloorMeter.Name = "noiseFloorMeter";
            this.noiseFloorMeter.PeakLevelDecrement = 1;
            this.noiseFloorMeter.PeakLevelSenseTime = 1000;
            this.noiseFloorMeter.PeakMarkerFallTime = 30;
            this.noiseFloorMeter.Size = new System.Drawing.Size(78, 406);
            this.noiseFloorMeter.TabIndex = 3;
            this.noiseFloorMeter.TopBoxColour = System.Drawing.Color.Thistle;
            this.noiseFloorMeter.TopString = "Noise Floor";
            this.noiseFloorMeter.Value = -60D;
            // 
            // AgcControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.statusGroupBox);
            this.Controls.Add(this.parametersGroupBox);
            this.Controls.Add(this.inputMeter);
            this.Controls.Add(this.gainMeter);
            this.Controls.Add(this.snrMeter);
            this.Controls.Add(this.noiseFloorMeter);
            this.Name = "AgcControl";
            this.Size = new System.Drawing.Size(614, 413);
            this.Load += new System.EventHandler(this.OnLoad);
            ((System.ComponentModel.ISupportInitialize)(this.speechModeMinNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.holdTimeNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxAttenuationNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.minThresholdNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.targetLevelNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxGainNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxGainAdjustmentRateNumericUpDown)).EndInit();
            this.parametersGroupBox.ResumeLayout(false);
            this.parametersGroupBox.PerformLayout();
            this.statusGroupBox.ResumeLayout(false);
            this.statusGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.CheckBox checkBoxAGCDynamicsEnabled;
        private System.Windows.Forms.Label speechModeMinimumSNRLabel;
        private System.Windows.Forms.CheckBox advancedSettingsCheckBox;
        private System.Windows.Forms.Label speechModeMinimumSNRdBLabel;
        private System.Windows.Forms.NumericUpDown speechModeMinNumericUpDown;
        private Meter inputMeter;
        private Meter gainMeter;
        private Meter snrMeter;
        private System.Windows.Forms.Label holdTimeLabel;
        private Meter noiseFloorMeter;
        private System.Windows.Forms.NumericUpDown holdTimeNumericUpDown;
        private System.Windows.Forms.Label holdTimeSLabel;
        private System.Windows.Forms.Label maximumAttenuationLabel;
        private System.Windows.Forms.NumericUpDown maxAttenuationNumericUpDown;
        private System.Windows.Forms.Label minimumThresholddBzLabel;
        private System.Windows.Forms.Label targetLeveldBLabel;
        private System.Windows.Forms.NumericUpDown minThresholdNumericUpDown;
        private System.Windows.Forms.CheckBox speechEnabledCheckBox;
        private System.Windows.Forms.Label minimumThresholdLabel;
        private System.Windows.Forms.NumericUpDown targetLevelNumericUpDown;
        private System.Windows.Forms.CheckBox limiterEnabledCheckBox;
        private System.Windows.Forms.Label targetLevelLabel;
        private System.Windows.Forms.Label maximumAttenuationdBLabel;
        private System.Windows.Forms.Label maximumGainLabel;
        private System.Windows.Forms.Label maximumGainAdjustmentRatedBPerSLabel;
        private System.Windows.Forms.NumericUpDown maxGainNumericUpDown;
        private System.Windows.Forms.NumericUpDown maxGainAdjustmentRateNumericUpDown;
        private System.Windows.Forms.Label maximumGaindBLabel;
        private System.Windows.Forms.Label maximumGainAdjustmentRateLabel;
        private System.Windows.Forms.GroupBox parametersGroupBox;
        private System.Windows.Forms.Button resetButton;
        private System.Windows.Forms.TextBox agcActiveTextBox;
        private System.Windows.Forms.TextBox limiterActiveTextBox;
        private System.Windows.Forms.Label agcActiveLabel;
        private System.Windows.Forms.Label limiterActiveLabel;
        private System.Windows.Forms.GroupBox statusGroupBox;
    }
}
