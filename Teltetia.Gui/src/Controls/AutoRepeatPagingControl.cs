/*
 * Edits one set of auto-repeat settings through a grid of check boxes, spin edits and a combo box.
 * Setting AutoRepeat stores a new object, and UpdateControls pushes every field into its control
 * while ignoreEvents is set, so nothing is written back during the load. A user edit goes to that
 * control's handler, which writes the one matching field into the held object and calls Raise.
 * Raise refreshes which controls are usable and then fires the event for that field only.
 * SecurityMode changes only which controls are usable. InitializeComponent must run before
 * UpdateControls, because UpdateControls touches every control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Resource;

namespace Teltetia.Gui.Controls
{
    /// <summary>
    /// Edits the repetition of a page: how many times it repeats (or endlessly) and at what
    /// interval, and whether the user paging may adjust the count and interval within limits. Each
    /// setting raises its own changed event so the owner can copy just that setting to every
    /// selected page code; AutoRepeat reads back the settings shown.
    /// </summary>
    public class AutoRepeatPagingControl : UserControl
    {
        public enum SecurityModes { FullFunctionality, ReadOnly }

        /// <summary>
        /// The getter hands out this same object, not a copy, so an owner holding it sees every
        /// later edit made in the control. It is never null, because the setter replaces null with
        /// a default AutoRepeat.
        /// </summary>
        private AutoRepeat autoRepeat = new AutoRepeat();
        private SecurityModes securityMode = SecurityModes.FullFunctionality;
        /// <summary>
        /// The Changed handlers fire when the code sets a value, not only when the user types.
        /// While this is true, every handler returns at once, so a loaded value is neither written
        /// back nor raised. A value that SetValue clamps for display also leaves the model's own
        /// value untouched.
        /// </summary>
        private bool ignoreEvents;

        private TableLayoutPanel layoutPanel;
        private CheckBox infiniteCheckBox;
        private CheckBox allowInfiniteCheckBox;
        private NumericUpDown countSpinEdit;
        private CheckBox countAdjustableCheckBox;
        private NumericUpDown minimumCountSpinEdit;
        private NumericUpDown maximumCountSpinEdit;
        private NumericUpDown intervalSpinEdit;
        private CheckBox intervalAdjustableCheckBox;
        private NumericUpDown minimumIntervalSpinEdit;
        private NumericUpDown maximumIntervalSpinEdit;
        private ComboBox timeBaseComboBox;

        public event EventHandler InfiniteRepetitionChanged;
        public event EventHandler AllowInfiniteRepetitionChanged;
        public event EventHandler UserAdjustableOfRepetitionCountChanged;
        public event EventHandler UserAdjustableOfRepetitionIntervalChanged;
        public event EventHandler DefaultRepetitionCountChanged;
        public event EventHandler MinimumRepetitionCountChanged;
        public event EventHandler MaximumRepetitionCountChanged;
        public event EventHandler DefaultRepetitionIntervalChanged;
        public event EventHandler MinimumRepetitionIntervalChanged;
        public event EventHandler MaximumRepetitionIntervalChanged;
        public event EventHandler RepetitionIntervalTimeBaseChanged;

        public AutoRepeatPagingControl()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it reads every control. It shows the default
            // settings until the owner sets AutoRepeat.
            UpdateControls();
        }

        /// <summary>
        /// Setting shows a copy of the given settings; reading gives the settings shown.
        /// </summary>
        public AutoRepeat AutoRepeat
        {
            get { return autoRepeat; }
            set
            {
                // A null value gives a default AutoRepeat, so the code that reads autoRepeat never
                // needs a null check.
                autoRepeat = (value != null) ? new AutoRepeat(value) : new AutoRepeat();
                UpdateControls();
            }
        }

        public SecurityModes SecurityMode
        {
            get { return securityMode; }
            set
            {
                securityMode = value;
                // Only the enabled state is refreshed; the values shown stay as they are.
                UpdateEnabledState();
            }
        }

        private void UpdateControls()
        {
            ignoreEvents = true;
            infiniteCheckBox.Checked = autoRepeat.IsInfinitePlayback;
            allowInfiniteCheckBox.Checked = autoRepeat.AllowInfinitePlayback;
            SetValue(countSpinEdit, autoRepeat.RepetitionCount);
            countAdjustableCheckBox.Checked = autoRepeat.CanModifyRepetitionCount;
            SetValue(minimumCountSpinEdit, autoRepeat.MinimumRepetitionCount);
            SetValue(maximumCountSpinEdit, autoRepeat.MaximumRepetitionCount);
            SetValue(intervalSpinEdit, autoRepeat.RepetitionInterval);
            intervalAdjustableCheckBox.Checked = autoRepeat.CanModifyRepetitionInterval;
            SetValue(minimumIntervalSpinEdit, autoRepeat.MinimumRepetitionInterval);
            SetValue(maximumIntervalSpinEdit, autoRepeat.MaximumRepetitionInterval);
            // Index 0 is the second-based entry and index 1 the minute-based entry, matching the
            // order of Items in InitializeComponent. OnTimeBaseChanged reads the index back with
            // the same mapping.
            timeBaseComboBox.SelectedIndex = autoRepeat.IsRepetitionIntervalSecondBased ? 0 : 1;
            ignoreEvents = false;
            // Called after ignoreEvents is cleared because it only sets Enabled, which raises none
            // of the handled events.
            UpdateEnabledState();
        }

        private static void SetValue(NumericUpDown spinEdit, int value)
        {
            // NumericUpDown throws if Value is set outside Minimum..Maximum, so the value is
            // clamped first. For example, with a range of 1 to 100, a stored 250 shows as 100 and
            // a stored 0 shows as 1.
            spinEdit.Value = Math.Max(spinEdit.Minimum, Math.Min(spinEdit.Maximum, value));
        }

        /// <summary>
        /// The count is meaningless while repetition is endless, and the limits apply only while
        /// the user may adjust the value.
        /// </summary>
        private void UpdateEnabledState()
        {
            // In ReadOnly mode every input is disabled. The conditions after the && apply only in
            // FullFunctionality mode.
            bool editable = securityMode == SecurityModes.FullFunctionality;
            infiniteCheckBox.Enabled = editable;
            // The allow-infinite box follows the count-adjustable setting rather than the infinite
            // box.
            allowInfiniteCheckBox.Enabled = editable && autoRepeat.CanModifyRepetitionCount;
            // The count is locked while infinite playback is checked and unlocks as soon as it is
            // cleared.
            countSpinEdit.Enabled = editable && !autoRepeat.IsInfinitePlayback;
            countAdjustableCheckBox.Enabled = editable;
            minimumCountSpinEdit.Enabled = editable && autoRepeat.CanModifyRepetitionCount;
            maximumCountSpinEdit.Enabled = editable && autoRepeat.CanModifyRepetitionCount;
            intervalSpinEdit.Enabled = editable;
            intervalAdjustableCheckBox.Enabled = editable;
            minimumIntervalSpinEdit.Enabled = editable && autoRepeat.CanModifyRepetitionInterval;
            maximumIntervalSpinEdit.Enabled = editable && autoRepeat.CanModifyRepetitionInterval;
            timeBaseComboBox.Enabled = editable;
        }

        private void Raise(EventHandler handler)
        {
            // The enabled state is refreshed before the owner is told. This matters because
            // toggling infinite playback or an adjustable box changes which controls are usable.
            UpdateEnabledState();
            if (handler != null)
            {
                // The sender is this control, not the inner control that changed.
                handler(this, EventArgs.Empty);
            }
        }

        #region Event Handlers

        private void OnInfiniteCheckedChanged(object sender, EventArgs e)
        {
            if (ignoreEvents) return;
            // Each handler follows this pattern: it writes exactly one field from its own control,
            // then raises the one event that names that field.
            autoRepeat.IsInfinitePlayback = infiniteCheckBox.Checked;
            Raise(InfiniteRepetitionChanged);
        }

        private void OnAllowInfiniteCheckedChanged(object sender, EventArgs e)
        {
            if (ignoreEvents) return;
            autoRepeat.AllowInfinitePlayback = allowInfiniteCheckBox.Checked;
            Raise(AllowInfiniteRepetitionChanged);
        }

        private void OnCountAdjustableCheckedChanged(object sender, EventArgs e)
        {
            if (ignoreEvents) return;
            autoRepeat.CanModifyRepetitionCount = countAdjustableCheckBox.Checked;
            Raise(UserAdjustableOfRepetitionCountChanged);
        }

        private void OnIntervalAdjustableCheckedChanged(object sender, EventArgs e)
        {
            if (ignoreEvents) return;
            autoRepeat.CanModifyRepetitionInterval = intervalAdjustableCheckBox.Checked;
            Raise(UserAdjustableOfRepetitionIntervalChanged);
        }

        private void OnCountChanged(object sender, EventArgs e)
        {
            if (ignoreEvents) return;
            // Value is a decimal. With the default of zero decimal places, the cast to int loses
            // no fraction.
            autoRepeat.RepetitionCount = (int)countSpinEdit.Value;
            Raise(DefaultRepetitionCountChanged);
        }

        private void OnMinimumCountChanged(object sender, EventArgs e)
        {
            if (ignoreEvents) return;
            // Each limit is stored as entered. The handler does not compare it with the other
            // limit or with the default count.
            autoRepeat.MinimumRepetitionCount = (int)minimumCountSpinEdit.Value;
            Raise(MinimumRepetitionCountChanged);
        }

        private void OnMaximumCountChanged(object sender, EventArgs e)
        {
            if (ignoreEvents) return;
            autoRepeat.MaximumRepetitionCount = (int)maximumCountSpinEdit.Value;
            Raise(MaximumRepetitionCountChanged);
        }

        private void OnIntervalChanged(object sender, EventArgs e)
        {
            if (ignoreEvents) return;
            autoRepeat.RepetitionInterval = (int)intervalSpinEdit.Value;
            Raise(DefaultRepetitionIntervalChanged);
        }

        private void OnMinimumIntervalChanged(object sender, EventArgs e)
        {
            if (ignoreEvents) return;
            autoRepeat.MinimumRepetitionInterval = (int)minimumIntervalSpinEdit.Value;
            Raise(MinimumRepetitionIntervalChanged);
        }

        private void OnMaximumIntervalChanged(object sender, EventArgs e)
        {
            if (ignoreEvents) return;
            autoRepeat.MaximumRepetitionInterval = (int)maximumIntervalSpinEdit.Value;
            Raise(MaximumRepetitionIntervalChanged);
        }

        private void OnTimeBaseChanged(object sender, EventArgs e)
        {
            if (ignoreEvents) return;
            // Any index other than 0 is stored as minute-based.
            autoRepeat.IsRepetitionIntervalSecondBased = timeBaseComboBox.SelectedIndex == 0;
            Raise(RepetitionIntervalTimeBaseChanged);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// The handler is attached last. Setting Minimum can move Value and raise ValueChanged, and
        /// attaching last keeps that from reaching the handler while the control is still being
        /// built.
        /// </summary>
        private static NumericUpDown CreateSpinEdit(int minimum, int maximum, EventHandler handler)
        {
            NumericUpDown spinEdit = new NumericUpDown();
            spinEdit.Minimum = minimum;
            spinEdit.Maximum = maximum;
            spinEdit.Width = 80;
            // The same handler fires for user edits and for values set in code, which is why every
            // handler checks ignoreEvents.
            spinEdit.ValueChanged += handler;
            return spinEdit;
        }

        private static CheckBox CreateCheckBox(string text, EventHandler handler)
        {
            CheckBox checkBox = new CheckBox();
            checkBox.AutoSize = true;
            checkBox.Text = text;
            checkBox.CheckedChanged += handler;
            return checkBox;
        }

        /// <summary>
        /// Puts the caption in column 0 and the controls in columns 1 onward, on the row given by
        /// the current RowCount, then moves RowCount on. The interval row passes three controls and
        /// so fills columns 1 to 3 of the four columns.
        /// </summary>
        private void AddRow(string label, params Control[] controls)
        {
            Label caption = new Label();
            caption.AutoSize = true;
            caption.Anchor = AnchorStyles.Left;
            caption.Text = label;
            layoutPanel.Controls.Add(caption, 0, layoutPanel.RowCount);
            for (int i = 0; i < controls.Length; i++)
            {
                layoutPanel.Controls.Add(controls[i], i + 1, layoutPanel.RowCount);
            }
            layoutPanel.RowCount++;
        }

        /// <summary>
        /// Builds five rows: repetitions, count, count limits, interval with its time base, and
        /// interval limits. Each limit spin edit takes the same firmware range as the value it
        /// bounds.
        /// </summary>
        private void InitializeComponent()
        {
            this.layoutPanel = new TableLayoutPanel();
            this.layoutPanel.SuspendLayout();
            this.SuspendLayout();
            this.layoutPanel.AutoScroll = true;
            this.layoutPanel.ColumnCount = 4;
            for (int i = 0; i < 4; i++)
            {
                this.layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            }
            this.layoutPanel.Dock = DockStyle.Fill;
            this.layoutPanel.RowCount = 0;

            this.infiniteCheckBox = CreateCheckBox(Resources.IdInfinite, OnInfiniteCheckedChanged);
            this.allowInfiniteCheckBox = CreateCheckBox(Resources.IdAllowInfiniteRepetition, OnAllowInfiniteCheckedChanged);
            this.countSpinEdit = CreateSpinEdit(FirmwareSystemLimits.MinimumRepetitionCount, FirmwareSystemLimits.MaximumRepetitionCount, OnCountChanged);
            this.countAdjustableCheckBox = CreateCheckBox(String.Empty, OnCountAdjustableCheckedChanged);
            this.minimumCountSpinEdit = CreateSpinEdit(FirmwareSystemLimits.MinimumRepetitionCount, FirmwareSystemLimits.MaximumRepetitionCount, OnMinimumCountChanged);
            this.maximumCountSpinEdit = CreateSpinEdit(FirmwareSystemLimits.MinimumRepetitionCount, FirmwareSystemLimits.MaximumRepetitionCount, OnMaximumCountChanged);
            this.intervalSpinEdit = CreateSpinEdit(FirmwareSystemLimits.MinimumRepetitionInterval, FirmwareSystemLimits.MaximumRepetitionInterval, OnIntervalChanged);
            this.intervalAdjustableCheckBox = CreateCheckBox(String.Empty, OnIntervalAdjustableCheckedChanged);
            this.minimumIntervalSpinEdit = CreateSpinEdit(FirmwareSystemLimits.MinimumRepetitionInterval, FirmwareSystemLimits.MaximumRepetitionInterval, OnMinimumIntervalChanged);
            this.maximumIntervalSpinEdit = CreateSpinEdit(FirmwareSystemLimits.MinimumRepetitionInterval, FirmwareSystemLimits.MaximumRepetitionInterval, OnMaximumIntervalChanged);
            this.timeBaseComboBox = new ComboBox();
            this.timeBaseComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.timeBaseComboBox.Width = 200;
            this.timeBaseComboBox.Items.AddRange(new object[] { Resources.IdSecondBasedRepetitionIntervals, Resources.IdMinuteBasedRepetitionIntervals });
            this.timeBaseComboBox.SelectedIndexChanged += OnTimeBaseChanged;

            AddRow(Resources.IdRepetitions, this.infiniteCheckBox, this.allowInfiniteCheckBox);
            AddRow(Resources.IdRepetitionCount, this.countSpinEdit, this.countAdjustableCheckBox);
            AddRow(String.Empty, this.minimumCountSpinEdit, this.maximumCountSpinEdit);
            AddRow(Resources.IdRepetitionInterval, this.intervalSpinEdit, this.intervalAdjustableCheckBox, this.timeBaseComboBox);
            AddRow(String.Empty, this.minimumIntervalSpinEdit, this.maximumIntervalSpinEdit);

            this.Controls.Add(this.layoutPanel);
            this.Name = "AutoRepeatPagingControl";
            this.Size = new Size(500, 180);
            this.layoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
