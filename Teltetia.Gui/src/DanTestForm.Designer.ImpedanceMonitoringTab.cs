/*
 * Lays out the impedance monitoring tab's channel, mode, commissioning, schedule and stimulus
 * group boxes, wires three button click handlers, then resumes layout and finishes initializing
 * controls across the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

using Teltetia.Core.Xml;
using Teltetia.BusinessLayer;
using Teltetia.Gui.Controls;
using Teltetia.Gui.Views;
using Teltetia.Network.Metering;

namespace Teltetia.Gui
{
    public partial class DanTestForm : BaseWindowView, IMACLevelMeteringSink
    {
        #region DanTestForm Designer
        /// <summary>
        /// Both stimulus level spin edits take whole numbers from -100 to 18, because the
        /// -2147483648 flag in each MinValue array sets the decimal's sign bit.
        /// </summary>
        private void InitializeComponentPart4()
        {
            this.gridColumn23.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn23.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn23.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn23.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn23.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn23.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn23.Caption = "Count";
            this.gridColumn23.FieldName = "RepeatCount";
            this.gridColumn23.Name = "gridColumn23";
            this.gridColumn23.OptionsColumn.AllowEdit = false;
            this.gridColumn23.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn23.OptionsColumn.AllowMove = false;
            this.gridColumn23.OptionsColumn.ReadOnly = true;
            this.gridColumn23.OptionsFilter.AllowAutoFilter = false;
            this.gridColumn23.OptionsFilter.AllowFilter = false;
            this.gridColumn23.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.gridColumn23.Visible = true;
            this.gridColumn23.VisibleIndex = 1;
            this.gridColumn24.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn24.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn24.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn24.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn24.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn24.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn24.Caption = "Playback Count";
            this.gridColumn24.FieldName = "PlaybackCount";
            this.gridColumn24.Name = "gridColumn24";
            this.gridColumn24.OptionsColumn.AllowEdit = false;
            this.gridColumn24.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn24.OptionsColumn.AllowMove = false;
            this.gridColumn24.OptionsColumn.ReadOnly = true;
            this.gridColumn24.OptionsFilter.AllowAutoFilter = false;
            this.gridColumn24.OptionsFilter.AllowFilter = false;
            this.gridColumn24.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.gridColumn24.Visible = true;
            this.gridColumn24.VisibleIndex = 3;
            //
            // cancelButton
            //
            this.cancelButton.Location = new System.Drawing.Point(87, 19);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 84;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.OnCancelButtonClicked);
            //
            // tabPage7
            //
            this.tabPage7.Controls.Add(this.button9);
            this.tabPage7.Controls.Add(this.button8);
            this.tabPage7.Controls.Add(this.advancedSettingsGroupBox);
            this.tabPage7.Controls.Add(this.stimulusForScheduledTestingGroupBox);
            this.tabPage7.Controls.Add(this.groupBox9);
            this.tabPage7.Controls.Add(this.groupBox7);
            this.tabPage7.Controls.Add(this.scheduleGroupBox);
            this.tabPage7.Controls.Add(this.impedanceMonitoringModeGroupBox);
            this.tabPage7.Controls.Add(this.outputChannelConfigurationGroupBox);
            this.tabPage7.Location = new System.Drawing.Point(4, 22);
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.Size = new System.Drawing.Size(1919, 997);
            this.tabPage7.TabIndex = 6;
            this.tabPage7.Text = "Impedance Monitoring";
            this.tabPage7.UseVisualStyleBackColor = true;
            //
            // advancedSettingsGroupBox
            //
            this.advancedSettingsGroupBox.Controls.Add(this.averagingLengthlabel);
            this.advancedSettingsGroupBox.Controls.Add(this.averagingLengthComboBox);
            this.advancedSettingsGroupBox.Location = new System.Drawing.Point(8, 726);
            this.advancedSettingsGroupBox.Name = "advancedSettingsGroupBox";
            this.advancedSettingsGroupBox.Size = new System.Drawing.Size(413, 49);
            this.advancedSettingsGroupBox.TabIndex = 30;
            this.advancedSettingsGroupBox.TabStop = false;
            this.advancedSettingsGroupBox.Text = "IdAdvancedSettings";
            //
            // averagingLengthlabel
            //
            this.averagingLengthlabel.AutoSize = true;
            this.averagingLengthlabel.Location = new System.Drawing.Point(6, 22);
            this.averagingLengthlabel.Name = "averagingLengthlabel";
            this.averagingLengthlabel.Size = new System.Drawing.Size(146, 13);
            this.averagingLengthlabel.TabIndex = 7;
            this.averagingLengthlabel.Text = "IdAveragingLengthInSamples";
            //
            // averagingLengthComboBox
            //
            this.averagingLengthComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.averagingLengthComboBox.FormattingEnabled = true;
            this.averagingLengthComboBox.Items.AddRange(new object[] {
            "2",
            "4",
            "8"});
            this.averagingLengthComboBox.Location = new System.Drawing.Point(159, 18);
            this.averagingLengthComboBox.Name = "averagingLengthComboBox";
            this.averagingLengthComboBox.Size = new System.Drawing.Size(59, 21);
            this.averagingLengthComboBox.TabIndex = 8;
            //
            // stimulusForScheduledTestingGroupBox
            //
            this.stimulusForScheduledTestingGroupBox.Controls.Add(this.stimulusTypeForScheduledTestingComboBox);
            this.stimulusForScheduledTestingGroupBox.Controls.Add(this.backgroundEffectForScheduledTestingComboBox);
            this.stimulusForScheduledTestingGroupBox.Controls.Add(this.backgroundEffectForScheduledTestingLabel);
            this.stimulusForScheduledTestingGroupBox.Controls.Add(this.dbForScheduledTestingLabel);
            this.stimulusForScheduledTestingGroupBox.Controls.Add(this.stimulusLevelForScheduledTestingLabel);
            this.stimulusForScheduledTestingGroupBox.Controls.Add(this.stimulusLevelForScheduledTestingSpinEdit);
            this.stimulusForScheduledTestingGroupBox.Controls.Add(this.stimulusTypeForScheduledTestingLabel);
            this.stimulusForScheduledTestingGroupBox.Location = new System.Drawing.Point(8, 609);
            this.stimulusForScheduledTestingGroupBox.Name = "stimulusForScheduledTestingGroupBox";
            this.stimulusForScheduledTestingGroupBox.Size = new System.Drawing.Size(413, 111);
            this.stimulusForScheduledTestingGroupBox.TabIndex = 29;
            this.stimulusForScheduledTestingGroupBox.TabStop = false;
            this.stimulusForScheduledTestingGroupBox.Text = "IdStimulusConfiguration";
            //
            // stimulusTypeForScheduledTestingComboBox
            //
            this.stimulusTypeForScheduledTestingComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.stimulusTypeForScheduledTestingComboBox.FormattingEnabled = true;
            this.stimulusTypeForScheduledTestingComboBox.Items.AddRange(new object[] {
            "IdToneGenerator",
            "IdPinkNoiseGenerator",
            "IdProgramAudio"});
            this.stimulusTypeForScheduledTestingComboBox.Location = new System.Drawing.Point(159, 25);
            this.stimulusTypeForScheduledTestingComboBox.Name = "stimulusTypeForScheduledTestingComboBox";
            this.stimulusTypeForScheduledTestingComboBox.Size = new System.Drawing.Size(207, 21);
            this.stimulusTypeForScheduledTestingComboBox.TabIndex = 5;
            //
            // backgroundEffectForScheduledTestingComboBox
            //
            this.backgroundEffectForScheduledTestingComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.backgroundEffectForScheduledTestingComboBox.FormattingEnabled = true;
            this.backgroundEffectForScheduledTestingComboBox.Items.AddRange(new object[] {
            "IdDuck",
            "IdMute",
            "IdMix"});
            this.backgroundEffectForScheduledTestingComboBox.Location = new System.Drawing.Point(159, 52);
            this.backgroundEffectForScheduledTestingComboBox.Name = "backgroundEffectForScheduledTestingComboBox";
            this.backgroundEffectForScheduledTestingComboBox.Size = new System.Drawing.Size(101, 21);
            this.backgroundEffectForScheduledTestingComboBox.TabIndex = 8;
            //
            // backgroundEffectForScheduledTestingLabel
            //
            this.backgroundEffectForScheduledTestingLabel.AutoSize = true;
            this.backgroundEffectForScheduledTestingLabel.Location = new System.Drawing.Point(6, 52);
            this.backgroundEffectForScheduledTestingLabel.Name = "backgroundEffectForScheduledTestingLabel";
            this.backgroundEffectForScheduledTestingLabel.Size = new System.Drawing.Size(102, 13);
            this.backgroundEffectForScheduledTestingLabel.TabIndex = 7;
            this.backgroundEffectForScheduledTestingLabel.Text = "IdBackgroundEffect";
            //
            // dbForScheduledTestingLabel
            //
            this.dbForScheduledTestingLabel.AutoSize = true;
            this.dbForScheduledTestingLabel.Location = new System.Drawing.Point(230, 82);
            this.dbForScheduledTestingLabel.Name = "dbForScheduledTestingLabel";
            this.dbForScheduledTestingLabel.Size = new System.Drawing.Size(29, 13);
            this.dbForScheduledTestingLabel.TabIndex = 11;
            this.dbForScheduledTestingLabel.Text = "IddB";
            //
            // stimulusLevelForScheduledTestingLabel
            //
            this.stimulusLevelForScheduledTestingLabel.AutoSize = true;
            this.stimulusLevelForScheduledTestingLabel.Location = new System.Drawing.Point(6, 79);
            this.stimulusLevelForScheduledTestingLabel.Name = "stimulusLevelForScheduledTestingLabel";
            this.stimulusLevelForScheduledTestingLabel.Size = new System.Drawing.Size(42, 13);
            this.stimulusLevelForScheduledTestingLabel.TabIndex = 9;
            this.stimulusLevelForScheduledTestingLabel.Text = "IdLevel";
            //
            // stimulusLevelForScheduledTestingSpinEdit
            //
            this.stimulusLevelForScheduledTestingSpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.stimulusLevelForScheduledTestingSpinEdit.Location = new System.Drawing.Point(159, 79);
            this.stimulusLevelForScheduledTestingSpinEdit.Name = "stimulusLevelForScheduledTestingSpinEdit";
            this.stimulusLevelForScheduledTestingSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.stimulusLevelForScheduledTestingSpinEdit.Properties.IsFloatValue = false;
            this.stimulusLevelForScheduledTestingSpinEdit.Properties.Mask.EditMask = "N00";
            this.stimulusLevelForScheduledTestingSpinEdit.Properties.MaxValue = new decimal(new int[] {
            18,
            0,
            0,
            0});
            this.stimulusLevelForScheduledTestingSpinEdit.Properties.MinValue = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.stimulusLevelForScheduledTestingSpinEdit.Size = new System.Drawing.Size(66, 20);
            this.stimulusLevelForScheduledTestingSpinEdit.TabIndex = 10;
            //
            // stimulusTypeForScheduledTestingLabel
            //
            this.stimulusTypeForScheduledTestingLabel.AutoSize = true;
            this.stimulusTypeForScheduledTestingLabel.Location = new System.Drawing.Point(6, 25);
            this.stimulusTypeForScheduledTestingLabel.Name = "stimulusTypeForScheduledTestingLabel";
            this.stimulusTypeForScheduledTestingLabel.Size = new System.Drawing.Size(55, 13);
            this.stimulusTypeForScheduledTestingLabel.TabIndex = 6;
            this.stimulusTypeForScheduledTestingLabel.Text = "IdStimulus";
            //
            // groupBox9
            //
            this.groupBox9.Controls.Add(this.startAutoCharactisationButton);
            this.groupBox9.Controls.Add(this.enableStimulusCheckBox);
            this.groupBox9.Controls.Add(this.stimulusTypeComboBox);
            this.groupBox9.Controls.Add(this.backgroundEffectComboBox);
            this.groupBox9.Controls.Add(this.backgroundEffectLabel);
            this.groupBox9.Controls.Add(this.dbLabel);
            this.groupBox9.Controls.Add(this.stimulusLevelLabel);
            this.groupBox9.Controls.Add(this.stimulusLevelSpinEdit);
            this.groupBox9.Controls.Add(this.stimulusTypeLabel);
            this.groupBox9.Controls.Add(this.assistedRadioButton);
            this.groupBox9.Controls.Add(this.manualRadioButton);
            this.groupBox9.Location = new System.Drawing.Point(8, 172);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(413, 155);
            this.groupBox9.TabIndex = 26;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "IdCommissioningConfiguration";
            //
            // startAutoCharactisationButton
            //
            this.startAutoCharactisationButton.Location = new System.Drawing.Point(193, 19);
            this.startAutoCharactisationButton.Name = "startAutoCharactisationButton";
            this.startAutoCharactisationButton.Size = new System.Drawing.Size(173, 23);
            this.startAutoCharactisationButton.TabIndex = 24;
            this.startAutoCharactisationButton.Text = "IdStartAutoCharacterisation";
            this.startAutoCharactisationButton.UseVisualStyleBackColor = true;
            //
            // enableStimulusCheckBox
            //
            this.enableStimulusCheckBox.AutoSize = true;
            this.enableStimulusCheckBox.Location = new System.Drawing.Point(9, 47);
            this.enableStimulusCheckBox.Name = "enableStimulusCheckBox";
            this.enableStimulusCheckBox.Size = new System.Drawing.Size(107, 17);
            this.enableStimulusCheckBox.TabIndex = 23;
            this.enableStimulusCheckBox.Text = "IdEnableStimulus";
            this.enableStimulusCheckBox.UseVisualStyleBackColor = true;
            //
            // stimulusTypeComboBox
            //
            this.stimulusTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.stimulusTypeComboBox.FormattingEnabled = true;
            this.stimulusTypeComboBox.Items.AddRange(new object[] {
            "IdToneGenerator",
            "IdPinkNoiseGenerator",
            "IdProgramAudio"});
            this.stimulusTypeComboBox.Location = new System.Drawing.Point(159, 73);
            this.stimulusTypeComboBox.Name = "stimulusTypeComboBox";
            this.stimulusTypeComboBox.Size = new System.Drawing.Size(207, 21);
            this.stimulusTypeComboBox.TabIndex = 5;
            //
            // backgroundEffectComboBox
            //
            this.backgroundEffectComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.backgroundEffectComboBox.FormattingEnabled = true;
            this.backgroundEffectComboBox.Items.AddRange(new object[] {
            "IdDuck",
            "IdMute",
            "IdMix"});
            this.backgroundEffectComboBox.Location = new System.Drawing.Point(159, 100);
            this.backgroundEffectComboBox.Name = "backgroundEffectComboBox";
            this.backgroundEffectComboBox.Size = new System.Drawing.Size(207, 21);
            this.backgroundEffectComboBox.TabIndex = 8;
            //
            // backgroundEffectLabel
            //
            this.backgroundEffectLabel.AutoSize = true;
            this.backgroundEffectLabel.Location = new System.Drawing.Point(6, 100);
            this.backgroundEffectLabel.Name = "backgroundEffectLabel";
            this.backgroundEffectLabel.Size = new System.Drawing.Size(102, 13);
            this.backgroundEffectLabel.TabIndex = 7;
            this.backgroundEffectLabel.Text = "IdBackgroundEffect";
            //
            // dbLabel
            //
            this.dbLabel.AutoSize = true;
            this.dbLabel.Location = new System.Drawing.Point(230, 130);
            this.dbLabel.Name = "dbLabel";
            this.dbLabel.Size = new System.Drawing.Size(29, 13);
            this.dbLabel.TabIndex = 11;
            this.dbLabel.Text = "IddB";
            //
            // stimulusLevelLabel
            //
            this.stimulusLevelLabel.AutoSize = true;
            this.stimulusLevelLabel.Location = new System.Drawing.Point(6, 127);
            this.stimulusLevelLabel.Name = "stimulusLevelLabel";
            this.stimulusLevelLabel.Size = new System.Drawing.Size(42, 13);
            this.stimulusLevelLabel.TabIndex = 9;
            this.stimulusLevelLabel.Text = "IdLevel";
            //
            // stimulusLevelSpinEdit
            //
            this.stimulusLevelSpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.stimulusLevelSpinEdit.Location = new System.Drawing.Point(159, 127);
            this.stimulusLevelSpinEdit.Name = "stimulusLevelSpinEdit";
            this.stimulusLevelSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.stimulusLevelSpinEdit.Properties.IsFloatValue = false;
            this.stimulusLevelSpinEdit.Properties.Mask.EditMask = "N00";
            this.stimulusLevelSpinEdit.Properties.MaxValue = new decimal(new int[] {
            18,
            0,
            0,
            0});
            this.stimulusLevelSpinEdit.Properties.MinValue = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.stimulusLevelSpinEdit.Size = new System.Drawing.Size(66, 20);
            this.stimulusLevelSpinEdit.TabIndex = 10;
            //
            // stimulusTypeLabel
            //
            this.stimulusTypeLabel.AutoSize = true;
            this.stimulusTypeLabel.Location = new System.Drawing.Point(6, 73);
            this.stimulusTypeLabel.Name = "stimulusTypeLabel";
            this.stimulusTypeLabel.Size = new System.Drawing.Size(79, 13);
            this.stimulusTypeLabel.TabIndex = 6;
            this.stimulusTypeLabel.Text = "IdStimulusType";
            //
            // assistedRadioButton
            //
            this.assistedRadioButton.AutoSize = true;
            this.assistedRadioButton.Location = new System.Drawing.Point(115, 22);
            this.assistedRadioButton.Name = "assistedRadioButton";
            this.assistedRadioButton.Size = new System.Drawing.Size(73, 17);
            this.assistedRadioButton.TabIndex = 4;
            this.assistedRadioButton.Text = "IdAssisted";
            this.assistedRadioButton.UseVisualStyleBackColor = true;
            //
            // manualRadioButton
            //
            this.manualRadioButton.AutoSize = true;
            this.manualRadioButton.Checked = true;
            this.manualRadioButton.Location = new System.Drawing.Point(6, 22);
            this.manualRadioButton.Name = "manualRadioButton";
            this.manualRadioButton.Size = new System.Drawing.Size(69, 17);
            this.manualRadioButton.TabIndex = 0;
            this.manualRadioButton.TabStop = true;
            this.manualRadioButton.Text = "IdManual";
            this.manualRadioButton.UseVisualStyleBackColor = true;
            //
            // groupBox7
            //
            this.groupBox7.Controls.Add(this.pinkNoiseComboKnob);
            this.groupBox7.Controls.Add(this.label12);
            this.groupBox7.Controls.Add(this.button7);
            this.groupBox7.Controls.Add(this.button6);
            this.groupBox7.Controls.Add(this.statusLabel);
            this.groupBox7.Controls.Add(this.progressBar3);
            this.groupBox7.Controls.Add(this.button11);
            this.groupBox7.Controls.Add(this.label16);
            this.groupBox7.Location = new System.Drawing.Point(691, 117);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(536, 156);
            this.groupBox7.TabIndex = 21;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Auto Characterisation Dialog";
            //
            // pinkNoiseComboKnob
            //
            this.pinkNoiseComboKnob.Acceleration = 20;
            this.pinkNoiseComboKnob.BackColor = System.Drawing.SystemColors.Control;
            this.pinkNoiseComboKnob.DecimalPlaces = 2;
            this.pinkNoiseComboKnob.Increment = 0.25F;
            this.pinkNoiseComboKnob.Location = new System.Drawing.Point(9, 27);
            this.pinkNoiseComboKnob.MaxValue = 100D;
            this.pinkNoiseComboKnob.MinValue = 0D;
            this.pinkNoiseComboKnob.Name = "pinkNoiseComboKnob";
            this.pinkNoiseComboKnob.ShowInfinity = true;
            this.pinkNoiseComboKnob.Size = new System.Drawing.Size(69, 106);
            this.pinkNoiseComboKnob.TabIndex = 24;
            this.pinkNoiseComboKnob.TopLabelVisible = true;
            this.pinkNoiseComboKnob.TopString = "IdPinkNoise";
            this.pinkNoiseComboKnob.Value = 0D;
            this.pinkNoiseComboKnob.ValueOn0To255Scale = ((uint)(55u));
            //
            // label12
            //
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(105, 70);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(77, 13);
            this.label12.TabIndex = 22;
            this.label12.Text = "IdElapsedTime";
            //
            // button7
            //
            this.button7.Location = new System.Drawing.Point(105, 104);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(100, 29);
            this.button7.TabIndex = 21;
            this.button7.Text = "IdStartMeasuring";
            this.button7.UseVisualStyleBackColor = true;
            //
            // button6
            //
            this.button6.Location = new System.Drawing.Point(320, 104);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(57, 29);
            this.button6.TabIndex = 20;
            this.button6.Text = "Cancel";
            this.button6.UseVisualStyleBackColor = true;
            //
            // statusLabel
            //
            this.statusLabel.AutoSize = true;
            this.statusLabel.Location = new System.Drawing.Point(105, 27);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(180, 13);
            this.statusLabel.TabIndex = 19;
            this.statusLabel.Text = "Measuring speaker line impedance...";
            //
            // progressBar3
            //
            this.progressBar3.Location = new System.Drawing.Point(105, 44);
            this.progressBar3.Name = "progressBar3";
            this.progressBar3.Size = new System.Drawing.Size(272, 23);
            this.progressBar3.TabIndex = 14;
            //
            // button11
            //
            this.button11.Location = new System.Drawing.Point(211, 104);
            this.button11.Name = "button11";
            this.button11.Size = new System.Drawing.Size(100, 29);
            this.button11.TabIndex = 18;
            this.button11.Text = "IdStopMeasuring";
            this.button11.UseVisualStyleBackColor = true;
            //
            // label16
            //
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(6, 340);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(0, 13);
            this.label16.TabIndex = 16;
            //
            // scheduleGroupBox
            //
            this.scheduleGroupBox.Controls.Add(this.hoursLabel);
            this.scheduleGroupBox.Controls.Add(this.daysToPerformTestingLabel);
            this.scheduleGroupBox.Controls.Add(this.enableAlarmsCheckBox);
            this.scheduleGroupBox.Controls.Add(this.minutesSpinEdit);
            this.scheduleGroupBox.Controls.Add(this.minutesLabel);
            this.scheduleGroupBox.Controls.Add(this.hoursSpinEdit);
            this.scheduleGroupBox.Controls.Add(this.repeatingEveryLabel);
            this.scheduleGroupBox.Controls.Add(this.occurenceLabel);
            this.scheduleGroupBox.Controls.Add(this.occurenceComboBox);
            this.scheduleGroupBox.Controls.Add(this.daysCheckedListBox);
            this.scheduleGroupBox.Controls.Add(this.startingTimeLabel);
            this.scheduleGroupBox.Controls.Add(this.finishDateTimePicker);
            this.scheduleGroupBox.Controls.Add(this.finishingTimeLabel);
            this.scheduleGroupBox.Controls.Add(this.startDateTimePicker);
            this.scheduleGroupBox.Location = new System.Drawing.Point(8, 333);
            this.scheduleGroupBox.Margin = new System.Windows.Forms.Padding(3, 3, 3, 10);
            this.scheduleGroupBox.Name = "scheduleGroupBox";
            this.scheduleGroupBox.Size = new System.Drawing.Size(413, 263);
            this.scheduleGroupBox.TabIndex = 10;
            this.scheduleGroupBox.TabStop = false;
            this.scheduleGroupBox.Text = "IdScheduleConfiguration";
            //
            // hoursLabel
            //
            this.hoursLabel.AutoSize = true;
            this.hoursLabel.Location = new System.Drawing.Point(201, 213);
            this.hoursLabel.Name = "hoursLabel";
            this.hoursLabel.Size = new System.Drawing.Size(44, 13);
            this.hoursLabel.TabIndex = 12;
            this.hoursLabel.Text = "IdHours";
            //
            // daysToPerformTestingLabel
            //
            this.daysToPerformTestingLabel.AutoSize = true;
            this.daysToPerformTestingLabel.Location = new System.Drawing.Point(6, 69);
            this.daysToPerformTestingLabel.Name = "daysToPerformTestingLabel";
            this.daysToPerformTestingLabel.Size = new System.Drawing.Size(124, 13);
            this.daysToPerformTestingLabel.TabIndex = 11;
            this.daysToPerformTestingLabel.Text = "IdDaysToPerformTesting";
            //
            // enableAlarmsCheckBox
            //
            this.enableAlarmsCheckBox.AutoSize = true;
            this.enableAlarmsCheckBox.Location = new System.Drawing.Point(9, 19);
            this.enableAlarmsCheckBox.Name = "enableAlarmsCheckBox";
            this.enableAlarmsCheckBox.Size = new System.Drawing.Size(216, 17);
            this.enableAlarmsCheckBox.TabIndex = 11;
            this.enableAlarmsCheckBox.Text = "IdEnableAlarmsForImpedanceMonitoring";
            this.enableAlarmsCheckBox.UseVisualStyleBackColor = true;
            //
            // minutesSpinEdit
            //
            this.minutesSpinEdit.EditValue = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.minutesSpinEdit.Location = new System.Drawing.Point(252, 210);
            this.minutesSpinEdit.Name = "minutesSpinEdit";
            this.minutesSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.minutesSpinEdit.Properties.IsFloatValue = false;
            this.minutesSpinEdit.Properties.Mask.EditMask = "N00";
            this.minutesSpinEdit.Properties.MaxValue = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.minutesSpinEdit.Size = new System.Drawing.Size(37, 20);
            this.minutesSpinEdit.TabIndex = 10;
            //
            // minutesLabel
            //
            this.minutesLabel.AutoSize = true;
            this.minutesLabel.Location = new System.Drawing.Point(295, 213);
            this.minutesLabel.Name = "minutesLabel";
            this.minutesLabel.Size = new System.Drawing.Size(53, 13);
            this.minutesLabel.TabIndex = 9;
            this.minutesLabel.Text = "IdMinutes";
            //
            // hoursSpinEdit
            //
            this.hoursSpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.hoursSpinEdit.Location = new System.Drawing.Point(158, 210);
            this.hoursSpinEdit.Name = "hoursSpinEdit";
            this.hoursSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.hoursSpinEdit.Properties.IsFloatValue = false;
            this.hoursSpinEdit.Properties.Mask.EditMask = "N00";
            this.hoursSpinEdit.Properties.MaxValue = new decimal(new int[] {
            12,
            0,
            0,
            0});
            this.hoursSpinEdit.Size = new System.Drawing.Size(37, 20);
            this.hoursSpinEdit.TabIndex = 8;
            //
            // repeatingEveryLabel
            //
            this.repeatingEveryLabel.AutoSize = true;
            this.repeatingEveryLabel.Location = new System.Drawing.Point(6, 213);
            this.repeatingEveryLabel.Name = "repeatingEveryLabel";
            this.repeatingEveryLabel.Size = new System.Drawing.Size(92, 13);
            this.repeatingEveryLabel.TabIndex = 7;
            this.repeatingEveryLabel.Text = "IdRepeatingEvery";
            //
            // occurenceLabel
            //
            this.occurenceLabel.AutoSize = true;
            this.occurenceLabel.Location = new System.Drawing.Point(6, 45);
            this.occurenceLabel.Name = "occurenceLabel";
            this.occurenceLabel.Size = new System.Drawing.Size(73, 13);
            this.occurenceLabel.TabIndex = 1;
            this.occurenceLabel.Text = "IdPerformTest";
            //
            // occurenceComboBox
            //
            this.occurenceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.occurenceComboBox.FormattingEnabled = true;
            this.occurenceComboBox.Items.AddRange(new object[] {
            "occur once",
            "repeat every"});
            this.occurenceComboBox.Location = new System.Drawing.Point(159, 42);
            this.occurenceComboBox.Name = "occurenceComboBox";
            this.occurenceComboBox.Size = new System.Drawing.Size(207, 21);
            this.occurenceComboBox.TabIndex = 2;
            //
            // daysCheckedListBox
            //
            this.daysCheckedListBox.CheckOnClick = true;
            this.daysCheckedListBox.Location = new System.Drawing.Point(159, 69);
            this.daysCheckedListBox.Name = "daysCheckedListBox";
            this.daysCheckedListBox.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.daysCheckedListBox.Size = new System.Drawing.Size(207, 109);
            this.daysCheckedListBox.TabIndex = 0;
            //
            // startingTimeLabel
            //
            this.startingTimeLabel.AutoSize = true;
            this.startingTimeLabel.Location = new System.Drawing.Point(6, 187);
            this.startingTimeLabel.Margin = new System.Windows.Forms.Padding(16, 0, 8, 0);
            this.startingTimeLabel.Name = "startingTimeLabel";
            this.startingTimeLabel.Size = new System.Drawing.Size(75, 13);
            this.startingTimeLabel.TabIndex = 3;
            this.startingTimeLabel.Text = "IdStartingTime";
            //
            // finishDateTimePicker
            //
            this.finishDateTimePicker.CustomFormat = "hh:mm tt";
            this.finishDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.finishDateTimePicker.Location = new System.Drawing.Point(158, 236);
            this.finishDateTimePicker.Name = "finishDateTimePicker";
            this.finishDateTimePicker.ShowUpDown = true;
            this.finishDateTimePicker.Size = new System.Drawing.Size(126, 20);
            this.finishDateTimePicker.TabIndex = 6;
            //
            // finishingTimeLabel
            //
            this.finishingTimeLabel.AutoSize = true;
            this.finishingTimeLabel.Location = new System.Drawing.Point(6, 240);
            this.finishingTimeLabel.Margin = new System.Windows.Forms.Padding(8, 0, 3, 0);
            this.finishingTimeLabel.Name = "finishingTimeLabel";
            this.finishingTimeLabel.Size = new System.Drawing.Size(80, 13);
            this.finishingTimeLabel.TabIndex = 5;
            this.finishingTimeLabel.Text = "IdFinishingTime";
            //
            // startDateTimePicker
            //
            this.startDateTimePicker.CustomFormat = "hh:mm tt";
            this.startDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.startDateTimePicker.Location = new System.Drawing.Point(158, 184);
            this.startDateTimePicker.Margin = new System.Windows.Forms.Padding(8, 3, 8, 3);
            this.startDateTimePicker.Name = "startDateTimePicker";
            this.startDateTimePicker.ShowUpDown = true;
            this.startDateTimePicker.Size = new System.Drawing.Size(126, 20);
            this.startDateTimePicker.TabIndex = 4;
            //
            // impedanceMonitoringModeGroupBox
            //
            this.impedanceMonitoringModeGroupBox.Controls.Add(this.scheduledTestingRadioButton);
            this.impedanceMonitoringModeGroupBox.Controls.Add(this.commissioningRadioButton);
            this.impedanceMonitoringModeGroupBox.Location = new System.Drawing.Point(8, 117);
            this.impedanceMonitoringModeGroupBox.Name = "impedanceMonitoringModeGroupBox";
            this.impedanceMonitoringModeGroupBox.Size = new System.Drawing.Size(413, 52);
            this.impedanceMonitoringModeGroupBox.TabIndex = 3;
            this.impedanceMonitoringModeGroupBox.TabStop = false;
            this.impedanceMonitoringModeGroupBox.Text = "IdImpedanceMonitoringMode";
            //
            // scheduledTestingRadioButton
            //
            this.scheduledTestingRadioButton.AutoSize = true;
            this.scheduledTestingRadioButton.Location = new System.Drawing.Point(115, 19);
            this.scheduledTestingRadioButton.Name = "scheduledTestingRadioButton";
            this.scheduledTestingRadioButton.Size = new System.Drawing.Size(120, 17);
            this.scheduledTestingRadioButton.TabIndex = 4;
            this.scheduledTestingRadioButton.Text = "IdScheduledTesting";
            this.scheduledTestingRadioButton.UseVisualStyleBackColor = true;
            //
            // commissioningRadioButton
            //
            this.commissioningRadioButton.AutoSize = true;
            this.commissioningRadioButton.Checked = true;
            this.commissioningRadioButton.Location = new System.Drawing.Point(9, 19);
            this.commissioningRadioButton.Name = "commissioningRadioButton";
            this.commissioningRadioButton.Size = new System.Drawing.Size(103, 17);
            this.commissioningRadioButton.TabIndex = 0;
            this.commissioningRadioButton.TabStop = true;
            this.commissioningRadioButton.Text = "IdCommissioning";
            this.commissioningRadioButton.UseVisualStyleBackColor = true;
            //
            // outputChannelConfigurationGroupBox
            //
            this.outputChannelConfigurationGroupBox.Controls.Add(this.advancedSettingsCheckBox);
            this.outputChannelConfigurationGroupBox.Controls.Add(this.enableImpedanceMonitoringCheckBox);
            this.outputChannelConfigurationGroupBox.Controls.Add(this.outputChannelComboBox);
            this.outputChannelConfigurationGroupBox.Location = new System.Drawing.Point(8, 10);
            this.outputChannelConfigurationGroupBox.Name = "outputChannelConfigurationGroupBox";
            this.outputChannelConfigurationGroupBox.Size = new System.Drawing.Size(413, 98);
            this.outputChannelConfigurationGroupBox.TabIndex = 0;
            this.outputChannelConfigurationGroupBox.TabStop = false;
            this.outputChannelConfigurationGroupBox.Text = "IdOutputChannelConfiguration";
            //
            // advancedSettingsCheckBox
            //
            this.advancedSettingsCheckBox.AutoSize = true;
            this.advancedSettingsCheckBox.Checked = true;
            this.advancedSettingsCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.advancedSettingsCheckBox.Location = new System.Drawing.Point(6, 69);
            this.advancedSettingsCheckBox.Name = "advancedSettingsCheckBox";
            this.advancedSettingsCheckBox.Size = new System.Drawing.Size(122, 17);
            this.advancedSettingsCheckBox.TabIndex = 4;
            this.advancedSettingsCheckBox.Text = "IdAdvancedSettings";
            this.advancedSettingsCheckBox.UseVisualStyleBackColor = true;
            //
            // enableImpedanceMonitoringCheckBox
            //
            this.enableImpedanceMonitoringCheckBox.AutoSize = true;
            this.enableImpedanceMonitoringCheckBox.Checked = true;
            this.enableImpedanceMonitoringCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.enableImpedanceMonitoringCheckBox.Location = new System.Drawing.Point(6, 46);
            this.enableImpedanceMonitoringCheckBox.Name = "enableImpedanceMonitoringCheckBox";
            this.enableImpedanceMonitoringCheckBox.Size = new System.Drawing.Size(256, 17);
            this.enableImpedanceMonitoringCheckBox.TabIndex = 3;
            this.enableImpedanceMonitoringCheckBox.Text = "IdEnableImpedanceMonitoringForOutputChannel";
            this.enableImpedanceMonitoringCheckBox.UseVisualStyleBackColor = true;
            //
            // outputChannelComboBox
            //
            this.outputChannelComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.outputChannelComboBox.FormattingEnabled = true;
            this.outputChannelComboBox.Location = new System.Drawing.Point(6, 19);
            this.outputChannelComboBox.Name = "outputChannelComboBox";
            this.outputChannelComboBox.Size = new System.Drawing.Size(401, 21);
            this.outputChannelComboBox.TabIndex = 2;
            //
            // button8
            //
            this.button8.Location = new System.Drawing.Point(707, 484);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(75, 23);
            this.button8.TabIndex = 31;
            this.button8.Text = "Sink 1";
            this.button8.UseVisualStyleBackColor = true;
            this.button8.Click += new System.EventHandler(this.button8_Click);
            //
            // button9
            //
            this.button9.Location = new System.Drawing.Point(809, 484);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(75, 23);
            this.button9.TabIndex = 32;
            this.button9.Text = "Sink 2";
            this.button9.UseVisualStyleBackColor = true;
            this.button9.Click += new System.EventHandler(this.button9_Click);
            //
            // DanTestForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1927, 1045);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.statusStrip1);
            this.Name = "DanTestForm";
            this.Text = "DanTestForm";
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.zoneActivityGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pagingActivityGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.symbolFilterGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.symbolFilerGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.symbolDecodeGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.symbolDecodeGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.largestBelievableValueNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.smallestBelievableValueNumericUpDown)).EndInit();
            this.tabPage5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.willsDeviceIdNumericUpDown)).EndInit();
            this.tabPage6.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.autoRepeatGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoRepeatGridView)).EndInit();
            this.tabPage7.ResumeLayout(false);
            this.advancedSettingsGroupBox.ResumeLayout(false);
            this.advancedSettingsGroupBox.PerformLayout();
            this.stimulusForScheduledTestingGroupBox.ResumeLayout(false);
            this.stimulusForScheduledTestingGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.stimulusLevelForScheduledTestingSpinEdit.Properties)).EndInit();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.stimulusLevelSpinEdit.Properties)).EndInit();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.scheduleGroupBox.ResumeLayout(false);
            this.scheduleGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.minutesSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hoursSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.daysCheckedListBox)).EndInit();
            this.impedanceMonitoringModeGroupBox.ResumeLayout(false);
            this.impedanceMonitoringModeGroupBox.PerformLayout();
            this.outputChannelConfigurationGroupBox.ResumeLayout(false);
            this.outputChannelConfigurationGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

    }
}
