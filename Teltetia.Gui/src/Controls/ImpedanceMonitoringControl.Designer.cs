using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Resource;

namespace Teltetia.Gui.Controls
{
    public class ImpedanceMonitoringControl : UserControl
    {
        #region Fields

        protected bool isOnline;
        protected bool ignoreEvents;
        protected bool channelAvailable;
        protected bool testInProgress;
        protected bool allBandsDisabled;

        #endregion

        #region Constructor

        public ImpedanceMonitoringControl()
        {
            InitializeComponent();

            // Upon initialisation
            isOnline = false;
            channelAvailable = true;
            allBandsDisabled = false;

            // A fudge to maintain support for multiple languages.
            // If we used a Repository Item comboBox instead we would have language issues
            daysCheckedListBox.Items.Clear();
            daysCheckedListBox.Items.Add(true, Resources.IdSunday);
            daysCheckedListBox.Items.Add(true, Resources.IdMonday);
            daysCheckedListBox.Items.Add(true, Resources.IdTuesday);
            daysCheckedListBox.Items.Add(true, Resources.IdWednesday);
            daysCheckedListBox.Items.Add(true, Resources.IdThursday);
            daysCheckedListBox.Items.Add(true, Resources.IdFriday);
            daysCheckedListBox.Items.Add(true, Resources.IdSaturday);

            // Populate the comboboxes
            averagingLengthComboBox.DisplayMember = "Value";
            averagingLengthComboBox.ValueMember = "Key";
            averagingLengthComboBox.DataSource =
                EnumHelper.ToList(typeof (ImpedanceMonitoringAveragingLength));

            stimulusTypeForScheduledTestingComboBox.DisplayMember = "Value";
            stimulusTypeForScheduledTestingComboBox.ValueMember = "Key";
            var stimltusList =
                (System.Collections.ArrayList)EnumHelper.ToList(typeof (ImpedanceMonitoringStimulusSource));
            stimltusList.RemoveAt(stimltusList.Count - 1);
            stimulusTypeForScheduledTestingComboBox.DataSource = stimltusList;

            backgroundEffectForScheduledTestingComboBox.DisplayMember = "Value";
            backgroundEffectForScheduledTestingComboBox.ValueMember = "Key";
            backgroundEffectForScheduledTestingComboBox.DataSource =
                EnumHelper.ToList(typeof (ImpedanceMonitoringBackgroundEffect));

            occurenceComboBox.DisplayMember = "Value";
            occurenceComboBox.ValueMember = "Key";
            occurenceComboBox.DataSource = EnumHelper.ToList(typeof (ImpedanceMonitoringOccurence));
        }

        #endregion

        #region Events

        public event EventHandler Modified;

        public event EventHandler AutoCharacterise;

        public event EventHandler<StartStimulusEventArgs> StartStimulus;

        public event EventHandler StopStimulus;

        #endregion
        
        #region Properties

        public bool AllBandsDisabled
        {
            set
            {
                if (allBandsDisabled != value)
                {
                    allBandsDisabled = value;
                    UpdateScheduleSettingsControlsEnabledState();
                    UpdateMonitoringModeSettingsControlsEnabledState();
                }
            }
        }

        #endregion

        #region Event Delegates

        private void OnClickStartStopStimulus(object sender, EventArgs e)
        {
            if (startStimulusButton.Text == Resources.IdStartStimulus)
            {
                startStimulusButton.Text = Resources.IdStopStimulus;
                if (StartStimulus != null)
                {
                    StartStimulus(this, new StartStimulusEventArgs(StartStimulusEventArgs.Mode.ManualQuickStart));
                }
            }
            else
            {
                startStimulusButton.Text = Resources.IdStartStimulus;
                if (StopStimulus != null)
                {
                    StopStimulus(this, EventArgs.Empty);
                }
            }
        }

        private void OnClickStartScheduleTest(object sender, EventArgs e)
        {
            StartStimulus(this, new StartStimulusEventArgs(StartStimulusEventArgs.Mode.ScheduledQuickStart));
            testInProgress = true;
            enableScheduleTestingCheckBox.Focus();
            UpdateControlsEnabledState();
        }

        private void OnMinutesEditValueChanging(object sender, ChangingEventArgs e)
        {
            // When the hours are at the maximum, keep the minutes at zero
            if (hoursSpinEdit.Value == hoursSpinEdit.Properties.MaxValue)
            {
                e.NewValue = 0;
            }
        }

        private void OnHoursEditValueChanging(object sender, ChangingEventArgs e)
        {
            // When changing to maximum hours, minutes should be set to zero
            if ((decimal)e.NewValue == hoursSpinEdit.Properties.MaxValue)
            {
                minutesSpinEdit.Value = 0;
            }
            else if ((decimal)e.NewValue == (new decimal(0)) && (minutesSpinEdit.Value == (new decimal(0))))
            {
                //when attempting to set the hours = 0, the minutes has to be > 0.
                //this default the minutes to 1 minute when an attempt is made.
                minutesSpinEdit.Value = 1;
            }
        }

        private void OnStimulusChanged(object sender, EventArgs e)
        {
            if ((ImpedanceMonitoringStimulusSource)stimulusTypeForScheduledTestingComboBox.SelectedValue ==
                ImpedanceMonitoringStimulusSource.ProgramAudio)
            {
                bool temp = ignoreEvents;
                ignoreEvents = true; //Changing the background effect to meet the change of the stimulus.
                backgroundEffectForScheduledTestingComboBox.SelectedValue =
                    ImpedanceMonitoringBackgroundEffect.Mute;
                ignoreEvents = temp;
            }

            OnChanged(sender, e);
        }

        private void OnChanged(object sender, EventArgs e)
        {
            if ((sender == minutesSpinEdit) || sender == hoursSpinEdit)
            {
                if (hoursSpinEdit.Value == 0 && minutesSpinEdit.Value < 5)
                {
                    minutesSpinEdit.Value = 5;
                    return;
                }
            }

            if (!ignoreEvents && Modified != null)
            {
                Modified(sender, e);
            }
        }

        private void OnDaysItemChecking(object sender, ItemCheckingEventArgs e)
        {
            // Make sure at least one day is always checked
            if (((int)e.NewValue == 0) && (daysCheckedListBox.CheckedItemsCount == 1))
            {
                e.Cancel = true;
            }
        }

        private void OnDaysItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
        {
            OnChanged(daysCheckedListBox, new EventArgs());
        }

        private void OnStartAutoCharactisationButtonClicked(object sender, EventArgs e)
        {
            if (AutoCharacterise != null)
            {
                AutoCharacterise(this, EventArgs.Empty);
            }
        }

        #endregion

        #region Private Methods

        private void UpdateAdvancedSettingsControlsEnabledState()
        {
            if (scheduledTestingRadioButton.Checked)
            {
                advancedSettingsGroupBox.Enabled = !testInProgress &&
                                                   enableImpedanceMonitoringCheckBox.Checked &&
                                                   channelAvailable &&
                                                   !enableScheduleTestingCheckBox.Checked;
            }
            else
            {
                advancedSettingsGroupBox.Enabled = !testInProgress &&
                                                   enableImpedanceMonitoringCheckBox.Checked &&
                                                   channelAvailable;
            }

            advancedSettingsCheckBox.Enabled
                = !testInProgress &&
                  enableImpedanceMonitoringCheckBox.Checked &&
                  channelAvailable &&
                  commissioningRadioButton.Checked; //Show the advance settings only under commissioning mode

            advancedSettingsGroupBox.Visible = advancedSettingsCheckBox.Checked && (commissioningRadioButton.Checked);
        }

        private void UpdateMonitoringModeSettingsControlsEnabledState()
        {
            var stimulus =
                (ImpedanceMonitoringStimulusSource)stimulusTypeForScheduledTestingComboBox.SelectedValue;

            commissioingConfigurationGroupBox.Enabled =
                enableImpedanceMonitoringCheckBox.Checked && channelAvailable;
            commissioingConfigurationGroupBox.Visible = commissioningRadioButton.Checked;

            impedanceMonitoringModeGroupBox.Enabled =
                !enableScheduleTestingCheckBox.Checked &&
                enableImpedanceMonitoringCheckBox.Checked &&
                channelAvailable &&
                !testInProgress;

            startStimulusButton.Enabled = (isOnline && !allBandsDisabled);
            startStimulusButton.Visible = !assistedRadioButton.Checked;
            startAutoCharactisationButton.Enabled = !testInProgress && isOnline;
            startAutoCharactisationButton.Visible = assistedRadioButton.Checked;

            manualRadioButton.Enabled = !testInProgress;
            assistedRadioButton.Enabled = !testInProgress;

            if (isOnline)
            {
                startStimulusButton.Text = (testInProgress == false)
                                               ? Resources.IdStartStimulus
                                               : Resources.IdStopStimulus;
            }
            else
            {
                startStimulusButton.Text = Resources.IdStartStimulus;
            }
        }

        private void UpdateStimulusSettingsControlsEnabledState()
        {
            var stimulusType =
                (ImpedanceMonitoringStimulusSource)stimulusTypeForScheduledTestingComboBox.SelectedValue;

            stimulusSettingsGroupBox.Enabled = scheduledTestingRadioButton.Checked ? false :
                                 (!testInProgress && enableImpedanceMonitoringCheckBox.Checked &&
                                  channelAvailable);

            // There is no background sound at all, when the toneless stimulus is selected.
            backgroundEffectForScheduledTestingComboBox.Enabled =
                (stimulusType != ImpedanceMonitoringStimulusSource.ProgramAudio);

            // The level control is only shown when internal pink noise is selected.
            stimulusLevelForScheduledTestingSpinEdit.Visible =
                (stimulusType == ImpedanceMonitoringStimulusSource.PinkNoiseGenerator);
            stimulusLevelForScheduledTestingLabel.Visible = (stimulusType ==
                                                             ImpedanceMonitoringStimulusSource.PinkNoiseGenerator)
                                                             ||
                                                            (stimulusType ==
                                                             ImpedanceMonitoringStimulusSource.ToneGenerator);

            // Tone level is configured per band, when external tone mode is used.
            if (stimulusType == ImpedanceMonitoringStimulusSource.ToneGenerator)
            {
                stimulusLevelForScheduledTestingLabel.Text = Resources.IdToneLevelIsConfiguredPerBand;
                var fontStyle = new Font(stimulusLevelForScheduledTestingLabel.Font, FontStyle.Italic);
                stimulusLevelForScheduledTestingLabel.Font = fontStyle;
            }
            else
            {
                stimulusLevelForScheduledTestingLabel.Text = Resources.IdPinkNoiseLevel;
                var fontStyle = new Font(stimulusLevelForScheduledTestingLabel.Font, FontStyle.Regular);
                stimulusLevelForScheduledTestingLabel.Font = fontStyle;
            }
        }

        private void UpdateScheduleSettingsControlsEnabledState()
        {
            scheduleGroupBox.Visible = scheduledTestingRadioButton.Checked;
            scheduleGroupBox.Enabled = enableImpedanceMonitoringCheckBox.Checked &&
                                       channelAvailable;
            enableScheduleTestingCheckBox.Enabled = !allBandsDisabled;

            if (stimulusTypeForScheduledTestingComboBox.SelectedValue != null)
            {
                var stimulusType =
                    (ImpedanceMonitoringStimulusSource)stimulusTypeForScheduledTestingComboBox.SelectedValue;

                dbForScheduledTestingLabel.Visible =
                    (stimulusType ==
                     ImpedanceMonitoringStimulusSource.PinkNoiseGenerator);

                tryProgramAudioFirstCheckBox.Enabled = !enableScheduleTestingCheckBox.Checked &&
                                                       (stimulusType !=
                                                        ImpedanceMonitoringStimulusSource.ProgramAudio);
            }

            if (occurenceComboBox.SelectedValue != null)
            {
                var occurence = (ImpedanceMonitoringOccurence)occurenceComboBox.SelectedValue;
                hoursSpinEdit.Visible = (occurence == ImpedanceMonitoringOccurence.Interval);
                hoursLabel.Visible = (occurence == ImpedanceMonitoringOccurence.Interval);
                minutesSpinEdit.Visible = (occurence == ImpedanceMonitoringOccurence.Interval);
                minutesLabel.Visible = (occurence == ImpedanceMonitoringOccurence.Interval);
                daysCheckedListBox.Visible = (occurence != ImpedanceMonitoringOccurence.OnlyOnce);
                daysToPerformTestingLabel.Visible = (occurence != ImpedanceMonitoringOccurence.OnlyOnce);
                startDateTimePicker.Visible = (occurence != ImpedanceMonitoringOccurence.OnlyOnce);
                startingTimeLabel.Visible = (occurence != ImpedanceMonitoringOccurence.OnlyOnce);
                finishDateTimePicker.Visible = (occurence == ImpedanceMonitoringOccurence.Interval);
                finishingTimeLabel.Visible = (occurence == ImpedanceMonitoringOccurence.Interval);
                repeatingEveryLabel.Visible = (occurence == ImpedanceMonitoringOccurence.Interval);
                startScheduleButton.Visible = (occurence != ImpedanceMonitoringOccurence.OnlyOnce);
            }

            hoursSpinEdit.Enabled = !enableScheduleTestingCheckBox.Checked;
            hoursLabel.Enabled = !enableScheduleTestingCheckBox.Checked;
            minutesSpinEdit.Enabled = !enableScheduleTestingCheckBox.Checked;
            minutesLabel.Enabled = !enableScheduleTestingCheckBox.Checked;
            daysCheckedListBox.Enabled = !enableScheduleTestingCheckBox.Checked;
            daysToPerformTestingLabel.Enabled = !enableScheduleTestingCheckBox.Checked;
            startDateTimePicker.Enabled = !enableScheduleTestingCheckBox.Checked;
            startingTimeLabel.Enabled = !enableScheduleTestingCheckBox.Checked;
            finishDateTimePicker.Enabled = !enableScheduleTestingCheckBox.Checked;
            finishingTimeLabel.Enabled = !enableScheduleTestingCheckBox.Checked;
            repeatingEveryLabel.Enabled = !enableScheduleTestingCheckBox.Checked;
            suspendForHighPriorityAudioCheckBox.Enabled = !enableScheduleTestingCheckBox.Checked;
            daysToPerformTestingLabel.Enabled = !enableScheduleTestingCheckBox.Checked;
            daysCheckedListBox.Enabled = !enableScheduleTestingCheckBox.Checked;
            occurenceLabel.Enabled = !enableScheduleTestingCheckBox.Checked;
            occurenceComboBox.Enabled = !enableScheduleTestingCheckBox.Checked;

            startScheduleButton.Enabled = isOnline && !testInProgress && enableScheduleTestingCheckBox.Checked;
        }

        #endregion

        #region Public Methods

        protected virtual void UpdateControlsEnabledState()
        {
            if (!enableImpedanceMonitoringCheckBox.Checked && startStimulusButton.Text == Resources.IdStopStimulus)
            {
                OnClickStartStopStimulus(this, EventArgs.Empty);
                return;
            }

            enableImpedanceMonitoringCheckBox.Enabled = channelAvailable;

            UpdateAdvancedSettingsControlsEnabledState();
            UpdateMonitoringModeSettingsControlsEnabledState();
            UpdateStimulusSettingsControlsEnabledState();
            UpdateScheduleSettingsControlsEnabledState();
        }

        #endregion

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;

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
            this.advancedSettingsGroupBox = new System.Windows.Forms.GroupBox();
            this.samplesLabel = new System.Windows.Forms.Label();
            this.averagingLengthlabel = new System.Windows.Forms.Label();
            this.averagingLengthComboBox = new System.Windows.Forms.ComboBox();
            this.stimulusTypeForScheduledTestingComboBox = new System.Windows.Forms.ComboBox();
            this.backgroundEffectForScheduledTestingComboBox = new System.Windows.Forms.ComboBox();
            this.backgroundEffectForScheduledTestingLabel = new System.Windows.Forms.Label();
            this.dbForScheduledTestingLabel = new System.Windows.Forms.Label();
            this.stimulusLevelForScheduledTestingLabel = new System.Windows.Forms.Label();
            this.stimulusLevelForScheduledTestingSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.stimulusTypeForScheduledTestingLabel = new System.Windows.Forms.Label();
            this.commissioingConfigurationGroupBox = new System.Windows.Forms.GroupBox();
            this.startStimulusButton = new System.Windows.Forms.Button();
            this.assistedRadioButton = new System.Windows.Forms.RadioButton();
            this.manualRadioButton = new System.Windows.Forms.RadioButton();
            this.startAutoCharactisationButton = new System.Windows.Forms.Button();
            this.scheduleGroupBox = new System.Windows.Forms.GroupBox();
            this.tryProgramAudioFirstCheckBox = new System.Windows.Forms.CheckBox();
            this.suspendForHighPriorityAudioCheckBox = new System.Windows.Forms.CheckBox();
            this.startScheduleButton = new System.Windows.Forms.Button();
            this.hoursLabel = new System.Windows.Forms.Label();
            this.daysToPerformTestingLabel = new System.Windows.Forms.Label();
            this.enableScheduleTestingCheckBox = new System.Windows.Forms.CheckBox();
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
            this.channelComboBox = new MultiColorComboBox();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.stimulusSettingsGroupBox = new System.Windows.Forms.GroupBox();
            this.advancedSettingsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.stimulusLevelForScheduledTestingSpinEdit.Properties)).BeginInit();
            this.commissioingConfigurationGroupBox.SuspendLayout();
            this.scheduleGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.minutesSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hoursSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.daysCheckedListBox)).BeginInit();
            this.impedanceMonitoringModeGroupBox.SuspendLayout();
            this.outputChannelConfigurationGroupBox.SuspendLayout();
            this.tableLayoutPanel.SuspendLayout();
            this.stimulusSettingsGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // advancedSettingsGroupBox
            // 
            this.advancedSettingsGroupBox.Controls.Add(this.samplesLabel);
            this.advancedSettingsGroupBox.Controls.Add(this.averagingLengthlabel);
            this.advancedSettingsGroupBox.Controls.Add(this.averagingLengthComboBox);
            this.advancedSettingsGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.advancedSettingsGroupBox.Location = new System.Drawing.Point(3, 694);
            this.advancedSettingsGroupBox.Name = "advancedSettingsGroupBox";
            this.advancedSettingsGroupBox.Padding = new System.Windows.Forms.Padding(8, 4, 8, 8);
            this.advancedSettingsGroupBox.Size = new System.Drawing.Size(297, 49);
            this.advancedSettingsGroupBox.TabIndex = 5;
            this.advancedSettingsGroupBox.TabStop = false;
            this.advancedSettingsGroupBox.Text = "IdAdvancedSettings";
            // 
            // samplesLabel
            // 
            this.samplesLabel.AutoSize = true;
            this.samplesLabel.Location = new System.Drawing.Point(190, 23);
            this.samplesLabel.Name = "samplesLabel";
            this.samplesLabel.Size = new System.Drawing.Size(56, 13);
            this.samplesLabel.TabIndex = 2;
            this.samplesLabel.Text = "IdSamples";
            // 
            // averagingLengthlabel
            // 
            this.averagingLengthlabel.AutoSize = true;
            this.averagingLengthlabel.Location = new System.Drawing.Point(8, 23);
            this.averagingLengthlabel.Name = "averagingLengthlabel";
            this.averagingLengthlabel.Size = new System.Drawing.Size(97, 13);
            this.averagingLengthlabel.TabIndex = 0;
            this.averagingLengthlabel.Text = "IdAveragingLength";
            // 
            // averagingLengthComboBox
            // 
            this.averagingLengthComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.averagingLengthComboBox.FormattingEnabled = true;
            this.averagingLengthComboBox.Location = new System.Drawing.Point(149, 20);
            this.averagingLengthComboBox.Name = "averagingLengthComboBox";
            this.averagingLengthComboBox.Size = new System.Drawing.Size(35, 21);
            this.averagingLengthComboBox.TabIndex = 1;
            this.averagingLengthComboBox.SelectedIndexChanged += new System.EventHandler(this.OnChanged);
            // 
            // stimulusTypeForScheduledTestingComboBox
            // 
            this.stimulusTypeForScheduledTestingComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.stimulusTypeForScheduledTestingComboBox.FormattingEnabled = true;
            this.stimulusTypeForScheduledTestingComboBox.Location = new System.Drawing.Point(149, 20);
            this.stimulusTypeForScheduledTestingComboBox.Name = "stimulusTypeForScheduledTestingComboBox";
            this.stimulusTypeForScheduledTestingComboBox.Size = new System.Drawing.Size(137, 21);
            this.stimulusTypeForScheduledTestingComboBox.TabIndex = 1;
            this.stimulusTypeForScheduledTestingComboBox.SelectedIndexChanged += new System.EventHandler(this.OnStimulusChanged);
            // 
            // backgroundEffectForScheduledTestingComboBox
            // 
            this.backgroundEffectForScheduledTestingComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.backgroundEffectForScheduledTestingComboBox.FormattingEnabled = true;
            this.backgroundEffectForScheduledTestingComboBox.Location = new System.Drawing.Point(149, 47);
            this.backgroundEffectForScheduledTestingComboBox.Name = "backgroundEffectForScheduledTestingComboBox";
            this.backgroundEffectForScheduledTestingComboBox.Size = new System.Drawing.Size(137, 21);
            this.backgroundEffectForScheduledTestingComboBox.TabIndex = 3;
            this.backgroundEffectForScheduledTestingComboBox.SelectedIndexChanged += new System.EventHandler(this.OnChanged);
            // 
            // backgroundEffectForScheduledTestingLabel
            // 
            this.backgroundEffectForScheduledTestingLabel.AutoSize = true;
            this.backgroundEffectForScheduledTestingLabel.Location = new System.Drawing.Point(8, 51);
            this.backgroundEffectForScheduledTestingLabel.Name = "backgroundEffectForScheduledTestingLabel";
            this.backgroundEffectForScheduledTestingLabel.Size = new System.Drawing.Size(102, 13);
            this.backgroundEffectForScheduledTestingLabel.TabIndex = 2;
            this.backgroundEffectForScheduledTestingLabel.Text = "IdBackgroundEffect";
            // 
            // dbForScheduledTestingLabel
            // 
            this.dbForScheduledTestingLabel.AutoSize = true;
            this.dbForScheduledTestingLabel.Location = new System.Drawing.Point(233, 78);
            this.dbForScheduledTestingLabel.Name = "dbForScheduledTestingLabel";
            this.dbForScheduledTestingLabel.Size = new System.Drawing.Size(29, 13);
            this.dbForScheduledTestingLabel.TabIndex = 6;
            this.dbForScheduledTestingLabel.Text = "IddB";
            // 
            // stimulusLevelForScheduledTestingLabel
            // 
            this.stimulusLevelForScheduledTestingLabel.AutoSize = true;
            this.stimulusLevelForScheduledTestingLabel.Location = new System.Drawing.Point(8, 78);
            this.stimulusLevelForScheduledTestingLabel.Name = "stimulusLevelForScheduledTestingLabel";
            this.stimulusLevelForScheduledTestingLabel.Size = new System.Drawing.Size(90, 13);
            this.stimulusLevelForScheduledTestingLabel.TabIndex = 4;
            this.stimulusLevelForScheduledTestingLabel.Text = "IdPinkNoiseLevel";
            // 
            // stimulusLevelForScheduledTestingSpinEdit
            // 
            this.stimulusLevelForScheduledTestingSpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.stimulusLevelForScheduledTestingSpinEdit.Location = new System.Drawing.Point(149, 74);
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
            this.stimulusLevelForScheduledTestingSpinEdit.Size = new System.Drawing.Size(73, 20);
            this.stimulusLevelForScheduledTestingSpinEdit.TabIndex = 5;
            this.stimulusLevelForScheduledTestingSpinEdit.ValueChanged += new System.EventHandler(this.OnChanged);
            // 
            // stimulusTypeForScheduledTestingLabel
            // 
            this.stimulusTypeForScheduledTestingLabel.AutoSize = true;
            this.stimulusTypeForScheduledTestingLabel.Location = new System.Drawing.Point(8, 24);
            this.stimulusTypeForScheduledTestingLabel.Name = "stimulusTypeForScheduledTestingLabel";
            this.stimulusTypeForScheduledTestingLabel.Size = new System.Drawing.Size(55, 13);
            this.stimulusTypeForScheduledTestingLabel.TabIndex = 0;
            this.stimulusTypeForScheduledTestingLabel.Text = "IdStimulus";
            // 
            // commissioingConfigurationGroupBox
            // 
            this.commissioingConfigurationGroupBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.commissioingConfigurationGroupBox.Controls.Add(this.startStimulusButton);
            this.commissioingConfigurationGroupBox.Controls.Add(this.assistedRadioButton);
            this.commissioingConfigurationGroupBox.Controls.Add(this.manualRadioButton);
            this.commissioingConfigurationGroupBox.Controls.Add(this.startAutoCharactisationButton);
            this.commissioingConfigurationGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.commissioingConfigurationGroupBox.Location = new System.Drawing.Point(3, 156);
            this.commissioingConfigurationGroupBox.Name = "commissioingConfigurationGroupBox";
            this.commissioingConfigurationGroupBox.Padding = new System.Windows.Forms.Padding(8, 4, 8, 8);
            this.commissioingConfigurationGroupBox.Size = new System.Drawing.Size(297, 76);
            this.commissioingConfigurationGroupBox.TabIndex = 2;
            this.commissioingConfigurationGroupBox.TabStop = false;
            this.commissioingConfigurationGroupBox.Text = "IdCommissioningConfiguration";
            // 
            // startStimulusButton
            // 
            this.startStimulusButton.AutoSize = true;
            this.startStimulusButton.Location = new System.Drawing.Point(8, 44);
            this.startStimulusButton.Name = "startStimulusButton";
            this.startStimulusButton.Size = new System.Drawing.Size(94, 23);
            this.startStimulusButton.TabIndex = 2;
            this.startStimulusButton.Text = "IdStartStimulus";
            this.startStimulusButton.UseVisualStyleBackColor = true;
            this.startStimulusButton.Click += new System.EventHandler(this.OnClickStartStopStimulus);
            // 
            // assistedRadioButton
            // 
            this.assistedRadioButton.AutoSize = true;
            this.assistedRadioButton.Checked = true;
            this.assistedRadioButton.Location = new System.Drawing.Point(120, 20);
            this.assistedRadioButton.Name = "assistedRadioButton";
            this.assistedRadioButton.Size = new System.Drawing.Size(73, 17);
            this.assistedRadioButton.TabIndex = 1;
            this.assistedRadioButton.TabStop = true;
            this.assistedRadioButton.Text = "IdAssisted";
            this.assistedRadioButton.UseVisualStyleBackColor = true;
            this.assistedRadioButton.CheckedChanged += new System.EventHandler(this.OnChanged);
            // 
            // manualRadioButton
            // 
            this.manualRadioButton.AutoSize = true;
            this.manualRadioButton.Location = new System.Drawing.Point(11, 20);
            this.manualRadioButton.Name = "manualRadioButton";
            this.manualRadioButton.Size = new System.Drawing.Size(69, 17);
            this.manualRadioButton.TabIndex = 0;
            this.manualRadioButton.Text = "IdManual";
            this.manualRadioButton.UseVisualStyleBackColor = true;
            this.manualRadioButton.CheckedChanged += new System.EventHandler(this.OnChanged);
            // 
            // startAutoCharactisationButton
            // 
            this.startAutoCharactisationButton.Location = new System.Drawing.Point(8, 44);
            this.startAutoCharactisationButton.Name = "startAutoCharactisationButton";
            this.startAutoCharactisationButton.Size = new System.Drawing.Size(173, 23);
            this.startAutoCharactisationButton.TabIndex = 3;
            this.startAutoCharactisationButton.Text = "IdStartAutoCharacterisation";
            this.startAutoCharactisationButton.UseVisualStyleBackColor = true;
            this.startAutoCharactisationButton.Click += new System.EventHandler(this.OnStartAutoCharactisationButtonClicked);
            // 
            // scheduleGroupBox
            // 
            this.scheduleGroupBox.Controls.Add(this.tryProgramAudioFirstCheckBox);
            this.scheduleGroupBox.Controls.Add(this.suspendForHighPriorityAudioCheckBox);
            this.scheduleGroupBox.Controls.Add(this.startScheduleButton);
            this.scheduleGroupBox.Controls.Add(this.hoursLabel);
            this.scheduleGroupBox.Controls.Add(this.daysToPerformTestingLabel);
            this.scheduleGroupBox.Controls.Add(this.enableScheduleTestingCheckBox);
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
            this.scheduleGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.scheduleGroupBox.Location = new System.Drawing.Point(3, 238);
            this.scheduleGroupBox.Name = "scheduleGroupBox";
            this.scheduleGroupBox.Padding = new System.Windows.Forms.Padding(8, 4, 8, 8);
            this.scheduleGroupBox.Size = new System.Drawing.Size(297, 342);
            this.scheduleGroupBox.TabIndex = 3;
            this.scheduleGroupBox.TabStop = false;
            this.scheduleGroupBox.Text = "IdScheduleConfiguration";
            // 
            // tryProgramAudioFirstCheckBox
            // 
            this.tryProgramAudioFirstCheckBox.AutoSize = true;
            this.tryProgramAudioFirstCheckBox.Location = new System.Drawing.Point(11, 66);
            this.tryProgramAudioFirstCheckBox.Name = "tryProgramAudioFirstCheckBox";
            this.tryProgramAudioFirstCheckBox.Size = new System.Drawing.Size(135, 17);
            this.tryProgramAudioFirstCheckBox.TabIndex = 2;
            this.tryProgramAudioFirstCheckBox.Text = "IdTryProgramAudioFirst";
            this.tryProgramAudioFirstCheckBox.UseVisualStyleBackColor = true;
            this.tryProgramAudioFirstCheckBox.CheckedChanged += new System.EventHandler(this.OnChanged);
            // 
            // suspendForHighPriorityAudioCheckBox
            // 
            this.suspendForHighPriorityAudioCheckBox.AutoSize = true;
            this.suspendForHighPriorityAudioCheckBox.Location = new System.Drawing.Point(11, 43);
            this.suspendForHighPriorityAudioCheckBox.Name = "suspendForHighPriorityAudioCheckBox";
            this.suspendForHighPriorityAudioCheckBox.Size = new System.Drawing.Size(172, 17);
            this.suspendForHighPriorityAudioCheckBox.TabIndex = 1;
            this.suspendForHighPriorityAudioCheckBox.Text = "IdSuspendForHighPriorityAudio";
            this.suspendForHighPriorityAudioCheckBox.UseVisualStyleBackColor = true;
            this.suspendForHighPriorityAudioCheckBox.CheckedChanged += new System.EventHandler(this.OnChanged);
            // 
            // startScheduleButton
            // 
            this.startScheduleButton.AutoSize = true;
            this.startScheduleButton.Location = new System.Drawing.Point(8, 310);
            this.startScheduleButton.Name = "startScheduleButton";
            this.startScheduleButton.Size = new System.Drawing.Size(131, 23);
            this.startScheduleButton.TabIndex = 16;
            this.startScheduleButton.Text = "IdTriggerScheduledTest";
            this.startScheduleButton.UseVisualStyleBackColor = true;
            this.startScheduleButton.Click += new System.EventHandler(this.OnClickStartScheduleTest);
            // 
            // hoursLabel
            // 
            this.hoursLabel.AutoSize = true;
            this.hoursLabel.Location = new System.Drawing.Point(190, 262);
            this.hoursLabel.Name = "hoursLabel";
            this.hoursLabel.Size = new System.Drawing.Size(32, 13);
            this.hoursLabel.TabIndex = 11;
            this.hoursLabel.Text = "IdHrs";
            // 
            // daysToPerformTestingLabel
            // 
            this.daysToPerformTestingLabel.AutoSize = true;
            this.daysToPerformTestingLabel.Location = new System.Drawing.Point(8, 116);
            this.daysToPerformTestingLabel.Name = "daysToPerformTestingLabel";
            this.daysToPerformTestingLabel.Size = new System.Drawing.Size(124, 13);
            this.daysToPerformTestingLabel.TabIndex = 5;
            this.daysToPerformTestingLabel.Text = "IdDaysToPerformTesting";
            // 
            // enableScheduleTestingCheckBox
            // 
            this.enableScheduleTestingCheckBox.AutoSize = true;
            this.enableScheduleTestingCheckBox.Location = new System.Drawing.Point(11, 20);
            this.enableScheduleTestingCheckBox.Name = "enableScheduleTestingCheckBox";
            this.enableScheduleTestingCheckBox.Size = new System.Drawing.Size(154, 17);
            this.enableScheduleTestingCheckBox.TabIndex = 0;
            this.enableScheduleTestingCheckBox.Text = "IdEnableScheduledTesting";
            this.enableScheduleTestingCheckBox.UseVisualStyleBackColor = true;
            this.enableScheduleTestingCheckBox.CheckedChanged += new System.EventHandler(this.OnChanged);
            // 
            // minutesSpinEdit
            // 
            this.minutesSpinEdit.EditValue = new decimal(new int[] {
            88,
            0,
            0,
            0});
            this.minutesSpinEdit.Location = new System.Drawing.Point(216, 258);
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
            this.minutesSpinEdit.Size = new System.Drawing.Size(35, 20);
            this.minutesSpinEdit.TabIndex = 12;
            this.minutesSpinEdit.ValueChanged += new System.EventHandler(this.OnChanged);
            // 
            // minutesLabel
            // 
            this.minutesLabel.AutoSize = true;
            this.minutesLabel.Location = new System.Drawing.Point(257, 262);
            this.minutesLabel.Name = "minutesLabel";
            this.minutesLabel.Size = new System.Drawing.Size(38, 13);
            this.minutesLabel.TabIndex = 13;
            this.minutesLabel.Text = "IdMins";
            // 
            // hoursSpinEdit
            // 
            this.hoursSpinEdit.EditValue = new decimal(new int[] {
            88,
            0,
            0,
            0});
            this.hoursSpinEdit.Location = new System.Drawing.Point(149, 258);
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
            this.hoursSpinEdit.Size = new System.Drawing.Size(35, 20);
            this.hoursSpinEdit.TabIndex = 10;
            this.hoursSpinEdit.ValueChanged += new System.EventHandler(this.OnChanged);
            // 
            // repeatingEveryLabel
            // 
            this.repeatingEveryLabel.AutoSize = true;
            this.repeatingEveryLabel.Location = new System.Drawing.Point(8, 262);
            this.repeatingEveryLabel.Name = "repeatingEveryLabel";
            this.repeatingEveryLabel.Size = new System.Drawing.Size(100, 13);
            this.repeatingEveryLabel.TabIndex = 9;
            this.repeatingEveryLabel.Text = "IdPerformTestEvery";
            // 
            // occurenceLabel
            // 
            this.occurenceLabel.AutoSize = true;
            this.occurenceLabel.Location = new System.Drawing.Point(8, 93);
            this.occurenceLabel.Name = "occurenceLabel";
            this.occurenceLabel.Size = new System.Drawing.Size(73, 13);
            this.occurenceLabel.TabIndex = 3;
            this.occurenceLabel.Text = "IdPerformTest";
            // 
            // occurenceComboBox
            // 
            this.occurenceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.occurenceComboBox.FormattingEnabled = true;
            this.occurenceComboBox.Items.AddRange(new object[] {
            "IdOnceOnSelectedDays",
            "IdMultipleTimesOnEachSelectedDay"});
            this.occurenceComboBox.Location = new System.Drawing.Point(149, 89);
            this.occurenceComboBox.Name = "occurenceComboBox";
            this.occurenceComboBox.Size = new System.Drawing.Size(137, 21);
            this.occurenceComboBox.TabIndex = 4;
            this.occurenceComboBox.SelectedIndexChanged += new System.EventHandler(this.OnChanged);
            // 
            // daysCheckedListBox
            // 
            this.daysCheckedListBox.CheckOnClick = true;
            this.daysCheckedListBox.Location = new System.Drawing.Point(149, 115);
            this.daysCheckedListBox.Name = "daysCheckedListBox";
            this.daysCheckedListBox.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.daysCheckedListBox.Size = new System.Drawing.Size(137, 109);
            this.daysCheckedListBox.TabIndex = 6;
            this.daysCheckedListBox.ItemChecking += new DevExpress.XtraEditors.Controls.ItemCheckingEventHandler(this.OnDaysItemChecking);
            this.daysCheckedListBox.ItemCheck += new DevExpress.XtraEditors.Controls.ItemCheckEventHandler(this.OnDaysItemCheck);
            // 
            // startingTimeLabel
            // 
            this.startingTimeLabel.AutoSize = true;
            this.startingTimeLabel.Location = new System.Drawing.Point(8, 236);
            this.startingTimeLabel.Margin = new System.Windows.Forms.Padding(16, 0, 8, 0);
            this.startingTimeLabel.Name = "startingTimeLabel";
            this.startingTimeLabel.Size = new System.Drawing.Size(112, 13);
            this.startingTimeLabel.TabIndex = 7;
            this.startingTimeLabel.Text = "IdTestPeriodStartTime";
            // 
            // finishDateTimePicker
            // 
            this.finishDateTimePicker.CustomFormat = "hh:mm tt";
            this.finishDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.finishDateTimePicker.Location = new System.Drawing.Point(149, 284);
            this.finishDateTimePicker.Name = "finishDateTimePicker";
            this.finishDateTimePicker.ShowUpDown = true;
            this.finishDateTimePicker.Size = new System.Drawing.Size(87, 20);
            this.finishDateTimePicker.TabIndex = 15;
            this.finishDateTimePicker.ValueChanged += new System.EventHandler(this.OnChanged);
            // 
            // finishingTimeLabel
            // 
            this.finishingTimeLabel.AutoSize = true;
            this.finishingTimeLabel.Location = new System.Drawing.Point(8, 289);
            this.finishingTimeLabel.Margin = new System.Windows.Forms.Padding(8, 0, 3, 0);
            this.finishingTimeLabel.Name = "finishingTimeLabel";
            this.finishingTimeLabel.Size = new System.Drawing.Size(109, 13);
            this.finishingTimeLabel.TabIndex = 14;
            this.finishingTimeLabel.Text = "IdTestPeriodEndTime";
            // 
            // startDateTimePicker
            // 
            this.startDateTimePicker.CustomFormat = "hh:mm tt";
            this.startDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.startDateTimePicker.Location = new System.Drawing.Point(149, 232);
            this.startDateTimePicker.Margin = new System.Windows.Forms.Padding(8, 3, 8, 3);
            this.startDateTimePicker.Name = "startDateTimePicker";
            this.startDateTimePicker.ShowUpDown = true;
            this.startDateTimePicker.Size = new System.Drawing.Size(87, 20);
            this.startDateTimePicker.TabIndex = 8;
            this.startDateTimePicker.ValueChanged += new System.EventHandler(this.OnChanged);
            // 
            // impedanceMonitoringModeGroupBox
            // 
            this.impedanceMonitoringModeGroupBox.Controls.Add(this.scheduledTestingRadioButton);
            this.impedanceMonitoringModeGroupBox.Controls.Add(this.commissioningRadioButton);
            this.impedanceMonitoringModeGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.impedanceMonitoringModeGroupBox.Location = new System.Drawing.Point(3, 104);
            this.impedanceMonitoringModeGroupBox.Name = "impedanceMonitoringModeGroupBox";
            this.impedanceMonitoringModeGroupBox.Padding = new System.Windows.Forms.Padding(8, 4, 8, 8);
            this.impedanceMonitoringModeGroupBox.Size = new System.Drawing.Size(297, 46);
            this.impedanceMonitoringModeGroupBox.TabIndex = 1;
            this.impedanceMonitoringModeGroupBox.TabStop = false;
            this.impedanceMonitoringModeGroupBox.Text = "IdImpedanceMonitoringMode";
            // 
            // scheduledTestingRadioButton
            // 
            this.scheduledTestingRadioButton.AutoSize = true;
            this.scheduledTestingRadioButton.Location = new System.Drawing.Point(120, 20);
            this.scheduledTestingRadioButton.Name = "scheduledTestingRadioButton";
            this.scheduledTestingRadioButton.Size = new System.Drawing.Size(120, 17);
            this.scheduledTestingRadioButton.TabIndex = 1;
            this.scheduledTestingRadioButton.Text = "IdScheduledTesting";
            this.scheduledTestingRadioButton.UseVisualStyleBackColor = true;
            this.scheduledTestingRadioButton.CheckedChanged += new System.EventHandler(this.OnChanged);
            // 
            // commissioningRadioButton
            // 
            this.commissioningRadioButton.AutoSize = true;
            this.commissioningRadioButton.Checked = true;
            this.commissioningRadioButton.Location = new System.Drawing.Point(11, 20);
            this.commissioningRadioButton.Name = "commissioningRadioButton";
            this.commissioningRadioButton.Size = new System.Drawing.Size(103, 17);
            this.commissioningRadioButton.TabIndex = 0;
            this.commissioningRadioButton.TabStop = true;
            this.commissioningRadioButton.Text = "IdCommissioning";
            this.commissioningRadioButton.UseVisualStyleBackColor = true;
            this.commissioningRadioButton.CheckedChanged += new System.EventHandler(this.OnChanged);
            // 
            // outputChannelConfigurationGroupBox
            // 
            this.outputChannelConfigurationGroupBox.Controls.Add(this.advancedSettingsCheckBox);
            this.outputChannelConfigurationGroupBox.Controls.Add(this.enableImpedanceMonitoringCheckBox);
            this.outputChannelConfigurationGroupBox.Controls.Add(this.channelComboBox);
            this.outputChannelConfigurationGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.outputChannelConfigurationGroupBox.Location = new System.Drawing.Point(3, 3);
            this.outputChannelConfigurationGroupBox.Name = "outputChannelConfigurationGroupBox";
            this.outputChannelConfigurationGroupBox.Padding = new System.Windows.Forms.Padding(8, 4, 8, 8);
            this.outputChannelConfigurationGroupBox.Size = new System.Drawing.Size(297, 95);
            this.outputChannelConfigurationGroupBox.TabIndex = 0;
            this.outputChannelConfigurationGroupBox.TabStop = false;
            this.outputChannelConfigurationGroupBox.Text = "IdOutputChannelConfiguration";
            // 
            // advancedSettingsCheckBox
            // 
            this.advancedSettingsCheckBox.AutoSize = true;
            this.advancedSettingsCheckBox.Location = new System.Drawing.Point(11, 70);
            this.advancedSettingsCheckBox.Name = "advancedSettingsCheckBox";
            this.advancedSettingsCheckBox.Size = new System.Drawing.Size(122, 17);
            this.advancedSettingsCheckBox.TabIndex = 2;
            this.advancedSettingsCheckBox.Text = "IdAdvancedSettings";
            this.advancedSettingsCheckBox.UseVisualStyleBackColor = true;
            this.advancedSettingsCheckBox.CheckedChanged += new System.EventHandler(this.OnChanged);
            // 
            // enableImpedanceMonitoringCheckBox
            // 
            this.enableImpedanceMonitoringCheckBox.AutoSize = true;
            this.enableImpedanceMonitoringCheckBox.Checked = true;
            this.enableImpedanceMonitoringCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.enableImpedanceMonitoringCheckBox.Location = new System.Drawing.Point(11, 47);
            this.enableImpedanceMonitoringCheckBox.Name = "enableImpedanceMonitoringCheckBox";
            this.enableImpedanceMonitoringCheckBox.Size = new System.Drawing.Size(244, 17);
            this.enableImpedanceMonitoringCheckBox.TabIndex = 1;
            this.enableImpedanceMonitoringCheckBox.Text = "IdEnableImpedanceMonitoringForThisChannel";
            this.enableImpedanceMonitoringCheckBox.UseVisualStyleBackColor = true;
            this.enableImpedanceMonitoringCheckBox.CheckedChanged += new System.EventHandler(this.OnChanged);
            // 
            // channelComboBox
            // 
            this.channelComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.channelComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.channelComboBox.FormattingEnabled = true;
            this.channelComboBox.Location = new System.Drawing.Point(11, 20);
            this.channelComboBox.Name = "channelComboBox";
            this.channelComboBox.Size = new System.Drawing.Size(275, 21);
            this.channelComboBox.TabIndex = 0;
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 1;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.scheduleGroupBox, 0, 3);
            this.tableLayoutPanel.Controls.Add(this.outputChannelConfigurationGroupBox, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.commissioingConfigurationGroupBox, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.impedanceMonitoringModeGroupBox, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.advancedSettingsGroupBox, 0, 5);
            this.tableLayoutPanel.Controls.Add(this.stimulusSettingsGroupBox, 0, 4);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 6;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.Size = new System.Drawing.Size(303, 748);
            this.tableLayoutPanel.TabIndex = 38;
            // 
            // stimulusSettingsGroupBox
            // 
            this.stimulusSettingsGroupBox.Controls.Add(this.backgroundEffectForScheduledTestingComboBox);
            this.stimulusSettingsGroupBox.Controls.Add(this.stimulusTypeForScheduledTestingLabel);
            this.stimulusSettingsGroupBox.Controls.Add(this.dbForScheduledTestingLabel);
            this.stimulusSettingsGroupBox.Controls.Add(this.stimulusTypeForScheduledTestingComboBox);
            this.stimulusSettingsGroupBox.Controls.Add(this.backgroundEffectForScheduledTestingLabel);
            this.stimulusSettingsGroupBox.Controls.Add(this.stimulusLevelForScheduledTestingLabel);
            this.stimulusSettingsGroupBox.Controls.Add(this.stimulusLevelForScheduledTestingSpinEdit);
            this.stimulusSettingsGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.stimulusSettingsGroupBox.Location = new System.Drawing.Point(3, 586);
            this.stimulusSettingsGroupBox.Name = "stimulusSettingsGroupBox";
            this.stimulusSettingsGroupBox.Padding = new System.Windows.Forms.Padding(8, 4, 8, 8);
            this.stimulusSettingsGroupBox.Size = new System.Drawing.Size(297, 102);
            this.stimulusSettingsGroupBox.TabIndex = 4;
            this.stimulusSettingsGroupBox.TabStop = false;
            this.stimulusSettingsGroupBox.Text = "IdStimulusSettings";
            // 
            // ImpedanceMonitoringControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "ImpedanceMonitoringControl";
            this.Size = new System.Drawing.Size(303, 748);
            this.advancedSettingsGroupBox.ResumeLayout(false);
            this.advancedSettingsGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.stimulusLevelForScheduledTestingSpinEdit.Properties)).EndInit();
            this.commissioingConfigurationGroupBox.ResumeLayout(false);
            this.commissioingConfigurationGroupBox.PerformLayout();
            this.scheduleGroupBox.ResumeLayout(false);
            this.scheduleGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.minutesSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hoursSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.daysCheckedListBox)).EndInit();
            this.impedanceMonitoringModeGroupBox.ResumeLayout(false);
            this.impedanceMonitoringModeGroupBox.PerformLayout();
            this.outputChannelConfigurationGroupBox.ResumeLayout(false);
            this.outputChannelConfigurationGroupBox.PerformLayout();
            this.tableLayoutPanel.ResumeLayout(false);
            this.stimulusSettingsGroupBox.ResumeLayout(false);
            this.stimulusSettingsGroupBox.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        protected System.Windows.Forms.GroupBox advancedSettingsGroupBox;
        protected System.Windows.Forms.Label averagingLengthlabel;
        protected System.Windows.Forms.ComboBox averagingLengthComboBox;
        protected System.Windows.Forms.ComboBox stimulusTypeForScheduledTestingComboBox;
        protected System.Windows.Forms.ComboBox backgroundEffectForScheduledTestingComboBox;
        protected System.Windows.Forms.Label backgroundEffectForScheduledTestingLabel;
        protected System.Windows.Forms.Label dbForScheduledTestingLabel;
        protected System.Windows.Forms.Label stimulusLevelForScheduledTestingLabel;
        protected System.Windows.Forms.Label stimulusTypeForScheduledTestingLabel;
        protected System.Windows.Forms.GroupBox commissioingConfigurationGroupBox;
        protected System.Windows.Forms.Button startStimulusButton;
        protected System.Windows.Forms.RadioButton assistedRadioButton;
        protected System.Windows.Forms.RadioButton manualRadioButton;
        protected System.Windows.Forms.Label daysToPerformTestingLabel;
        protected System.Windows.Forms.CheckBox enableScheduleTestingCheckBox;
        protected System.Windows.Forms.Label repeatingEveryLabel;
        protected System.Windows.Forms.Label occurenceLabel;
        protected System.Windows.Forms.Label startingTimeLabel;
        protected System.Windows.Forms.DateTimePicker finishDateTimePicker;
        protected System.Windows.Forms.DateTimePicker startDateTimePicker;
        protected System.Windows.Forms.GroupBox impedanceMonitoringModeGroupBox;
        protected System.Windows.Forms.RadioButton commissioningRadioButton;
        protected System.Windows.Forms.GroupBox outputChannelConfigurationGroupBox;
        protected System.Windows.Forms.CheckBox advancedSettingsCheckBox;
        protected MultiColorComboBox channelComboBox;
        protected System.Windows.Forms.Label samplesLabel;
        protected System.Windows.Forms.ComboBox occurenceComboBox;
        protected DevExpress.XtraEditors.SpinEdit hoursSpinEdit;
        protected DevExpress.XtraEditors.SpinEdit minutesSpinEdit;
        protected DevExpress.XtraEditors.CheckedListBoxControl daysCheckedListBox;
        protected System.Windows.Forms.CheckBox enableImpedanceMonitoringCheckBox;
        protected System.Windows.Forms.Button startAutoCharactisationButton;
        protected System.Windows.Forms.Label hoursLabel;
        protected System.Windows.Forms.Label minutesLabel;
        protected System.Windows.Forms.Label finishingTimeLabel;
        protected System.Windows.Forms.GroupBox scheduleGroupBox;
        protected DevExpress.XtraEditors.SpinEdit stimulusLevelForScheduledTestingSpinEdit;
        protected System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        protected System.Windows.Forms.GroupBox stimulusSettingsGroupBox;
        protected System.Windows.Forms.RadioButton scheduledTestingRadioButton;
        protected System.Windows.Forms.Button startScheduleButton;
        protected System.Windows.Forms.CheckBox tryProgramAudioFirstCheckBox;
        protected System.Windows.Forms.CheckBox suspendForHighPriorityAudioCheckBox;
    }
}
