/*
 * Edits an output channel's end-of-line device settings through a two-column table holding a type
 * list, frequency, level and count spin edits, and a tone preview check box. Owners load values
 * through the properties, which write the editors with ignoreEvents raised, so loading neither
 * sets Changed nor raises ToneChanged. User edits go through OnTypeChanged and OnValueChanged,
 * which set Changed. The selected type decides which editors are enabled, and value changes and
 * preview toggles raise ToneChanged with the current frequency, level and preview state.
 * SupportedELDs has to be set before ELDType, because the type is looked up among the listed
 * items.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Resource;

namespace Teltetia.Gui.Controls.ELDControl
{
    /// <summary>
    /// The pilot tone an output channel plays while the tone preview is on.
    /// </summary>
    public class ToneChanged : EventArgs
    {
        /// <summary>
        /// Set once in the constructor and exposed read-only.
        /// </summary>
        private readonly bool toneActive;
        private readonly float frequency;
        private readonly float level;

        public ToneChanged(bool toneActive, float frequency, float level)
        {
            this.toneActive = toneActive;
            this.frequency = frequency;
            this.level = level;
        }

        public bool ToneActive
        {
            get { return toneActive; }
        }

        public float Frequency
        {
            get { return frequency; }
        }

        public float Level
        {
            get { return level; }
        }
    }

    /// <summary>
    /// Edits the end-of-line device settings of an output channel: the kind of device (ELD1s,
    /// PLD, pilot tone or none), the pilot tone frequency and level, and the number of ELD1s.
    /// Changed is set by any edit; the tone can be previewed live while it is being set.
    /// </summary>
    public class ELDSettingsControl : UserControl
    {
        private bool changed;
        /// <summary>
        /// Raised while properties write the editors, so the change handlers this triggers return
        /// early; the preview check box handler does not look at it.
        /// </summary>
        private bool ignoreEvents;

        private TableLayoutPanel layoutPanel;
        private ComboBox typeComboBox;
        private NumericUpDown frequencySpinEdit;
        private NumericUpDown levelSpinEdit;
        private NumericUpDown countSpinEdit;
        private CheckBox previewToneCheckBox;

        public event EventHandler<ToneChanged> ToneChanged;

        public ELDSettingsControl()
        {
            InitializeComponent();
        }

        #region Properties

        /// <summary>
        /// The types offered in the type list.
        /// </summary>
        public List<ELDType> SupportedELDs
        {
            set
            {
                // Replacing the items changes the selection, which would otherwise run
                // OnTypeChanged and mark the control changed. A null list leaves the type list
                // empty.
                ignoreEvents = true;
                typeComboBox.Items.Clear();
                if (value != null)
                {
                    foreach (ELDType type in value)
                    {
                        typeComboBox.Items.Add(new EnumComboBoxItem<ELDType>(type, EnumHelper.GetDescription(type)));
                    }
                }
                ignoreEvents = false;
            }
        }

        public ELDType ELDType
        {
            get
            {
                EnumComboBoxItem<ELDType> item = typeComboBox.SelectedItem as EnumComboBoxItem<ELDType>;
                // With nothing selected, which includes a value that is absent from SupportedELDs,
                // the type reads as None.
                return (item != null) ? item.Value : ELDType.None;
            }
            set
            {
                ignoreEvents = true;
                // Clearing first means a value missing from the list leaves nothing selected
                // instead of the previous type.
                typeComboBox.SelectedIndex = -1;
                foreach (EnumComboBoxItem<ELDType> item in typeComboBox.Items)
                {
                    if (item.Value == value)
                    {
                        typeComboBox.SelectedItem = item;
                    }
                }
                ignoreEvents = false;
                // Called explicitly because OnTypeChanged returned early while ignoreEvents was
                // set.
                UpdateControlsEnabledState();
            }
        }

        public float Frequency
        {
            get { return (float)frequencySpinEdit.Value; }
            set { SetValue(frequencySpinEdit, (decimal)value); }
        }

        public float Level
        {
            get { return (float)levelSpinEdit.Value; }
            set { SetValue(levelSpinEdit, (decimal)value); }
        }

        public int ELDsCount
        {
            get { return (int)countSpinEdit.Value; }
            set { SetValue(countSpinEdit, value); }
        }

        /// <summary>
        /// Set by any edit of the user; the owner clears it after loading the values.
        /// </summary>
        public bool Changed
        {
            get { return changed; }
            set { changed = value; }
        }

        #endregion

        #region Ranges

        /// <summary>
        /// Setting the limits pulls a value outside them into range, which raises ValueChanged and
        /// passes through OnValueChanged while ignoreEvents is not set.
        /// </summary>
        public void SetFrequencyRange(int min, int max)
        {
            frequencySpinEdit.Minimum = min;
            frequencySpinEdit.Maximum = max;
        }

        public void SetLevelRange(float min, float max)
        {
            levelSpinEdit.Minimum = (decimal)min;
            levelSpinEdit.Maximum = (decimal)max;
        }

        public void SetELDCountRange(int min, int max)
        {
            countSpinEdit.Minimum = min;
            countSpinEdit.Maximum = max;
        }

        #endregion

        #region Implementation

        private void SetValue(NumericUpDown spinEdit, decimal value)
        {
            ignoreEvents = true;
            // Clamps into the editor's current range because NumericUpDown rejects a Value outside
            // Minimum and Maximum; with a range of 20 to 20000, a value of 25000 is stored as
            // 20000.
            spinEdit.Value = Math.Max(spinEdit.Minimum, Math.Min(spinEdit.Maximum, value));
            ignoreEvents = false;
        }

        /// <summary>
        /// Frequency and level belong to the PLDs and the pilot tone; the count to the ELD1s.
        /// </summary>
        private void UpdateControlsEnabledState()
        {
            ELDType type = ELDType;
            // Tone, or any type that IsPLD accepts, enables frequency, level and preview; ELDs
            // enables only the count; None enables nothing.
            bool toneSettings = type == ELDType.Tone || ELDDefaultAndLimits.IsPLD(type);
            frequencySpinEdit.Enabled = toneSettings;
            levelSpinEdit.Enabled = toneSettings;
            previewToneCheckBox.Enabled = toneSettings;
            countSpinEdit.Enabled = type == ELDType.ELDs;
            if (!toneSettings)
            {
                // Unchecking raises CheckedChanged, so ToneChanged goes out with ToneActive false.
                previewToneCheckBox.Checked = false;
            }
        }

        private void OnTypeChanged(object sender, EventArgs e)
        {
            if (ignoreEvents)
            {
                return;
            }
            changed = true;
            UpdateControlsEnabledState();
        }

        private void OnValueChanged(object sender, EventArgs e)
        {
            if (ignoreEvents)
            {
                return;
            }
            // Count edits also raise ToneChanged, and it is raised even with the preview off, in
            // which case it carries ToneActive false.
            changed = true;
            RaiseToneChanged();
        }

        private void OnPreviewToneCheckedChanged(object sender, EventArgs e)
        {
            // Toggling the preview is not an edit, so Changed keeps its value.
            RaiseToneChanged();
        }

        private void RaiseToneChanged()
        {
            if (ToneChanged != null)
            {
                ToneChanged(this, new ToneChanged(previewToneCheckBox.Checked, Frequency, Level));
            }
        }

        /// <summary>
        /// The preview is switched off whenever the control is hidden, so no tone stays on after
        /// the popup closes.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // Unchecking here runs OnPreviewToneCheckedChanged, so listeners receive ToneActive
            // false.
            if (!Visible && previewToneCheckBox.Checked)
            {
                previewToneCheckBox.Checked = false;
            }
        }

        private void AddRow(string label, Control control)
        {
            Label caption = new Label();
            caption.AutoSize = true;
            caption.Anchor = AnchorStyles.Left;
            caption.Text = label;
            control.Dock = DockStyle.Fill;
            // RowCount serves as the index of the next free row, so rows appear in call order,
            // starting from the zero set in InitializeComponent.
            layoutPanel.Controls.Add(caption, 0, layoutPanel.RowCount);
            layoutPanel.Controls.Add(control, 1, layoutPanel.RowCount);
            layoutPanel.RowCount++;
        }

        /// <summary>
        /// Builds the editors and wires their handlers, then adds the rows in the order type,
        /// frequency, level, count and preview.
        /// </summary>
        private void InitializeComponent()
        {
            this.layoutPanel = new TableLayoutPanel();
            this.typeComboBox = new ComboBox();
            this.frequencySpinEdit = new NumericUpDown();
            this.levelSpinEdit = new NumericUpDown();
            this.countSpinEdit = new NumericUpDown();
            this.previewToneCheckBox = new CheckBox();
            this.layoutPanel.SuspendLayout();
            this.SuspendLayout();

            this.typeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.typeComboBox.SelectedIndexChanged += OnTypeChanged;
            this.frequencySpinEdit.Maximum = 100000;
            this.frequencySpinEdit.ValueChanged += OnValueChanged;
            this.levelSpinEdit.DecimalPlaces = 1;
            this.levelSpinEdit.Increment = 0.5m;
            this.levelSpinEdit.Minimum = -100;
            this.levelSpinEdit.ValueChanged += OnValueChanged;
            this.countSpinEdit.ValueChanged += OnValueChanged;
            this.previewToneCheckBox.AutoSize = true;
            this.previewToneCheckBox.CheckedChanged += OnPreviewToneCheckedChanged;

            this.layoutPanel.ColumnCount = 2;
            this.layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.layoutPanel.Dock = DockStyle.Fill;
            this.layoutPanel.RowCount = 0;
            AddRow(Resources.IdType, this.typeComboBox);
            AddRow(Resources.IdFrequency, this.frequencySpinEdit);
            AddRow(Resources.IdLevel, this.levelSpinEdit);
            AddRow(Resources.IdElds, this.countSpinEdit);
            AddRow(Resources.IdTone, this.previewToneCheckBox);

            this.Controls.Add(this.layoutPanel);
            this.Name = "ELDSettingsControl";
            this.Size = new Size(260, 150);
            this.layoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
