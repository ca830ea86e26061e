/*
 * Builds a panel of seven labelled rows in code and exposes each row's control value as a typed
 * property, clamping input to the control's range. Every control event goes to OnChanged, which
 * first refreshes which dependent fields are enabled, then, unless IgnoreChanges is set, marks the
 * panel dirty and raises Modified. Setting a property fires the same control events as a user
 * edit, so a caller loading saved values should set IgnoreChanges around the load, or the load
 * itself marks the panel dirty. Restricted overrides the enabled state of every control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Security;
using Teltetia.Resource;

namespace Teltetia.Gui.Controls
{
    /// <summary>
    /// The audio input a scheduled user audio input event opens, with its priority, the effect on
    /// background music (mute, duck with its level, or vox), its duration and the signage text
    /// shown meanwhile. Any edit sets Dirty and raises Modified, unless IgnoreChanges is set.
    /// </summary>
    public class UserAudioInputPanel : UserControl, ISecuredControl
    {
        /// <summary>
        /// DuckLevel clamps into this range and the duck level control starts at the maximum.
        /// </summary>
        private const decimal MinimumDuckLevel = -100;
        private const decimal MaximumDuckLevel = -3;

        private World world;
        private bool dirty;
        private bool ignoreChanges;
        private bool restricted;

        private ComboBox inputChannelComboBox;
        private NumericUpDown priorityUpDown;
        private ComboBox bgmModeComboBox;
        private NumericUpDown duckLevelUpDown;
        private NumericUpDown durationUpDown;
        private CheckBox signageEnabledCheckBox;
        private TextBox signageTextBox;

        public event EventHandler Modified;

        public UserAudioInputPanel()
        {
            InitializeComponent();
        }

        #region Properties

        /// <summary>
        /// Offers the world's user audio input channels.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public World World
        {
            get { return world; }
            set
            {
                world = value;
                // The current selection is kept before the items are rebuilt and restored only if
                // the new list still contains an equal channel; otherwise nothing is selected.
                object selected = inputChannelComboBox.SelectedItem;
                inputChannelComboBox.Items.Clear();
                if (world != null)
                {
                    foreach (IAudioInputChannel channel in world.GetListOfUserAudioInputChannels())
                    {
                        inputChannelComboBox.Items.Add(channel);
                    }
                }
                if (selected != null && inputChannelComboBox.Items.Contains(selected))
                {
                    inputChannelComboBox.SelectedItem = selected;
                }
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IAudioInputChannel InputChannel
        {
            get { return inputChannelComboBox.SelectedItem as IAudioInputChannel; }
            set
            {
                // A channel the world did not offer is added so it can still be shown as selected;
                // null clears the selection.
                if (value != null && !inputChannelComboBox.Items.Contains(value))
                {
                    inputChannelComboBox.Items.Add(value);
                }
                inputChannelComboBox.SelectedItem = value;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public byte Priority
        {
            get { return (byte)priorityUpDown.Value; }
            // NumericUpDown throws for values outside its range. The maximum is byte.MaxValue, so
            // only the lower bound needs clamping: 0 becomes 1.
            set { priorityUpDown.Value = Math.Max(priorityUpDown.Minimum, value); }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BackGroundMode BGMMode
        {
            // With nothing selected the getter reports Duck, the panel's initial mode.
            get { return (bgmModeComboBox.SelectedItem != null) ? (BackGroundMode)bgmModeComboBox.SelectedItem : BackGroundMode.Duck; }
            set { bgmModeComboBox.SelectedItem = value; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public float DuckLevel
        {
            get { return (float)duckLevelUpDown.Value; }
            // Clamped before assigning so out-of-range values do not throw: 0 becomes -3 and -150
            // becomes -100.
            set { duckLevelUpDown.Value = Math.Min(MaximumDuckLevel, Math.Max(MinimumDuckLevel, (decimal)value)); }
        }

        /// <summary>
        /// In seconds.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Duration
        {
            get { return (int)durationUpDown.Value; }
            // The maximum is one day in seconds, so 100000 becomes 86400 and 0 becomes 1.
            set { durationUpDown.Value = Math.Min(durationUpDown.Maximum, Math.Max(durationUpDown.Minimum, value)); }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool SignageEnabled
        {
            get { return signageEnabledCheckBox.Checked; }
            set { signageEnabledCheckBox.Checked = value; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string SignageText
        {
            get { return signageTextBox.Text; }
            // Null is stored as an empty string, so the getter never returns null.
            set { signageTextBox.Text = value ?? String.Empty; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Dirty
        {
            get { return dirty; }
            set { dirty = value; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IgnoreChanges
        {
            get { return ignoreChanges; }
            set { ignoreChanges = value; }
        }

        public bool Restricted
        {
            get { return restricted; }
            set
            {
                restricted = value;
                // The loop enables or disables every control, labels included. UpdateEnabledState
                // then runs, so when the restriction is lifted the duck level and signage text
                // stay disabled unless their conditions hold.
                foreach (Control control in Controls)
                {
                    control.Enabled = !restricted;
                }
                UpdateEnabledState();
            }
        }

        #endregion

        public void ReleaseEventHandlers()
        {
            // Drops every Modified subscriber, so the panel no longer keeps their handlers alive.
            Modified = null;
        }

        private void UpdateEnabledState()
        {
            // The duck level applies only in Duck mode, and the text only while signage is
            // enabled.
            duckLevelUpDown.Enabled = !restricted && BGMMode == BackGroundMode.Duck;
            signageTextBox.Enabled = !restricted && SignageEnabled;
        }

        private void OnChanged(object sender, EventArgs e)
        {
            // Runs before the IgnoreChanges check, so dependent fields also follow values set
            // while changes are ignored.
            UpdateEnabledState();
            if (ignoreChanges)
            {
                return;
            }
            dirty = true;
            if (Modified != null)
            {
                Modified(this, EventArgs.Empty);
            }
        }

        private T AddRow<T>(string label, T control, int row) where T : Control
        {
            Label caption = new Label();
            caption.AutoSize = true;
            // Rows are 30 pixels apart and each label sits 4 pixels below its control's top. For
            // example, row 2 puts its label at y 72 and its control at y 68.
            caption.Location = new Point(8, 12 + row * 30);
            caption.Text = label;
            control.Location = new Point(150, 8 + row * 30);
            Controls.Add(caption);
            Controls.Add(control);
            return control;
        }

        /// <summary>
        /// Each initial value is set before that control's handler is attached, so building the
        /// panel neither marks it dirty nor raises Modified.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.inputChannelComboBox = new ComboBox();
            this.inputChannelComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.inputChannelComboBox.Width = 220;
            this.inputChannelComboBox.SelectedIndexChanged += OnChanged;
            this.priorityUpDown = new NumericUpDown();
            this.priorityUpDown.Minimum = 1;
            this.priorityUpDown.Maximum = byte.MaxValue;
            this.priorityUpDown.ValueChanged += OnChanged;
            this.bgmModeComboBox = new ComboBox();
            this.bgmModeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.bgmModeComboBox.Items.AddRange(new object[] { BackGroundMode.Mute, BackGroundMode.Duck, BackGroundMode.Vox });
            this.bgmModeComboBox.SelectedItem = BackGroundMode.Duck;
            this.bgmModeComboBox.SelectedIndexChanged += OnChanged;
            this.duckLevelUpDown = new NumericUpDown();
            this.duckLevelUpDown.Minimum = MinimumDuckLevel;
            this.duckLevelUpDown.Maximum = MaximumDuckLevel;
            this.duckLevelUpDown.Value = MaximumDuckLevel;
            this.duckLevelUpDown.ValueChanged += OnChanged;
            this.durationUpDown = new NumericUpDown();
            this.durationUpDown.Minimum = 1;
            this.durationUpDown.Maximum = 24 * 60 * 60;
            this.durationUpDown.Value = 60;
            this.durationUpDown.ValueChanged += OnChanged;
            this.signageEnabledCheckBox = new CheckBox();
            this.signageEnabledCheckBox.AutoSize = true;
            this.signageEnabledCheckBox.CheckedChanged += OnChanged;
            this.signageTextBox = new TextBox();
            this.signageTextBox.Width = 220;
            this.signageTextBox.TextChanged += OnChanged;

            AddRow(Resources.IdInputChannel, this.inputChannelComboBox, 0);
            AddRow(Resources.IdPriority, this.priorityUpDown, 1);
            AddRow(Resources.IdBgmMode, this.bgmModeComboBox, 2);
            AddRow(Resources.IdDuckLevel, this.duckLevelUpDown, 3);
            AddRow(Resources.IdSeconds, this.durationUpDown, 4);
            AddRow(Resources.IdSignageText, this.signageEnabledCheckBox, 5);
            AddRow(Resources.IdText, this.signageTextBox, 6);

            this.Name = "UserAudioInputPanel";
            this.Size = new Size(385, 260);
            this.ResumeLayout(false);
            this.PerformLayout();
            UpdateEnabledState();
        }
    }
}
