/*
 * Shows and edits an ANC module's settings on the dialog's first property page.
 * InitializeComponent builds a group box with five check boxes, twelve number fields and a
 * weighting drop-down. Each check box and number field is stored with a getter that reads its
 * value from the ANC. SetFormDetail fills the controls through those getters. SetEntityDetail
 * writes the values back by list position, so the order in which the controls are added decides
 * which property each one sets.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Resource;

namespace Teltetia.Gui.Dialogs
{
    /// <summary>
    /// Property dialog of an ANC (automatic noise compensation) module: its bypass, microphone
    /// and compensation settings, on the general page beside the name and id.
    /// </summary>
    public class ANCPropertyDialog : HardwarePropertyViewDialog
    {
        private readonly ANC anc;
        /// <summary>
        /// Each check box is paired with a getter for its ANC value. SetEntityDetail reads this
        /// list by position 0 to 4, so the AddCheckBox calls must stay in the same order as those
        /// assignments.
        /// </summary>
        private readonly List<KeyValuePair<CheckBox, Func<ANC, bool>>> checkBoxes = new List<KeyValuePair<CheckBox, Func<ANC, bool>>>();
        /// <summary>
        /// Number fields are paired the same way. SetEntityDetail reads positions 0 to 11, matching
        /// the order of the AddNumber calls.
        /// </summary>
        private readonly List<KeyValuePair<NumericUpDown, Func<ANC, float>>> numbers = new List<KeyValuePair<NumericUpDown, Func<ANC, float>>>();
        private ComboBox noiseWeightingComboBox;
        private GroupBox ancGroupBox;

        public ANCPropertyDialog()
            : base()
        {
        }

        public ANCPropertyDialog(ANC anc)
            : base(anc)
        {
            this.anc = anc;
            InitializeComponent();
        }

        protected override void LayoutForm()
        {
            base.LayoutForm();
            // The title is the module name, " - ", then the resource text.
            Text = anc.Name + " - " + Resources.IdANC;
            helpProvider.SetHelpKeyword(this, "ANC");
        }

        public override void SetFormDetail()
        {
            base.SetFormDetail();
            foreach (KeyValuePair<CheckBox, Func<ANC, bool>> checkBox in checkBoxes)
            {
                checkBox.Key.Checked = checkBox.Value(anc);
            }
            foreach (KeyValuePair<NumericUpDown, Func<ANC, float>> number in numbers)
            {
                // Setting Value outside Minimum and Maximum throws in WinForms, so the stored
                // value is clamped first. An RT60 of 150000 shows as 100000, and a gain of -120
                // shows as -100. Saving then writes the clamped value back.
                number.Key.Value = Math.Max(number.Key.Minimum, Math.Min(number.Key.Maximum, (decimal)number.Value(anc)));
            }
            noiseWeightingComboBox.SelectedItem = anc.NoiseWeighting;
        }

        public override void SetEntityDetail()
        {
            base.SetEntityDetail();
            anc.Bypass = checkBoxes[0].Key.Checked;
            anc.EnableMicrophone1 = checkBoxes[1].Key.Checked;
            anc.EnableMicrophone2 = checkBoxes[2].Key.Checked;
            anc.PhantomPower1 = checkBoxes[3].Key.Checked;
            anc.PhantomPower2 = checkBoxes[4].Key.Checked;
            anc.Microphone1Gain = (float)numbers[0].Key.Value;
            anc.Microphone2Gain = (float)numbers[1].Key.Value;
            anc.NoiseThreshold = (float)numbers[2].Key.Value;
            anc.RT60InMilliseconds = (float)numbers[3].Key.Value;
            anc.MinimumCompensation = (float)numbers[4].Key.Value;
            anc.MaximumCompensation = (float)numbers[5].Key.Value;
            anc.NoiseFloor = (float)numbers[6].Key.Value;
            anc.MaximumRampInRate = (float)numbers[7].Key.Value;
            anc.MaximumRampOutRate = (float)numbers[8].Key.Value;
            anc.RampInGainTau = (float)numbers[9].Key.Value;
            anc.RampOutGainTau = (float)numbers[10].Key.Value;
            anc.Ratio = (float)numbers[11].Key.Value;
            // The drop-down holds the enum values themselves, so the selected item casts straight
            // back to NoiseWeightings.
            anc.NoiseWeighting = (NoiseWeightings)noiseWeightingComboBox.SelectedItem;
        }

        private void AddCheckBox(string text, Func<ANC, bool> getter)
        {
            CheckBox checkBox = new CheckBox();
            checkBox.Text = text;
            // Rows are 24 pixels apart from y = 20, based on how many check boxes already exist.
            // The third check box sits at y = 68.
            checkBox.SetBounds(12, 20 + checkBoxes.Count * 24, 220, 20);
            // Every control routes its change event to the same handler, OnConfigGeneralChanged.
            checkBox.CheckedChanged += OnConfigGeneralChanged;
            ancGroupBox.Controls.Add(checkBox);
            checkBoxes.Add(new KeyValuePair<CheckBox, Func<ANC, bool>>(checkBox, getter));
        }

        private void AddNumber(string text, Func<ANC, float> getter, decimal minimum, decimal maximum)
        {
            // Number fields use the same row spacing in a second column, with the label at x 250
            // and the field at x 424.
            int top = 20 + numbers.Count * 24;
            Label label = new Label();
            label.Text = text;
            label.SetBounds(250, top + 2, 170, 20);
            NumericUpDown number = new NumericUpDown();
            number.DecimalPlaces = 1;
            number.Minimum = minimum;
            number.Maximum = maximum;
            number.SetBounds(424, top, 80, 20);
            number.ValueChanged += OnConfigGeneralChanged;
            ancGroupBox.Controls.Add(label);
            ancGroupBox.Controls.Add(number);
            numbers.Add(new KeyValuePair<NumericUpDown, Func<ANC, float>>(number, getter));
        }

        /// <summary>
        /// The weighting drop-down goes on row 6 of the left column (y = 164). That is one row
        /// below the fifth check box at y = 116.
        /// </summary>
        private void InitializeComponent()
        {
            ancGroupBox = new GroupBox();
            ancGroupBox.Text = "IdANCConfigTitle";
            ancGroupBox.SetBounds(8, 120, 520, 330);
            AddCheckBox("IdBypass", a => a.Bypass);
            AddCheckBox("IdEnableMicrophone1", a => a.EnableMicrophone1);
            AddCheckBox("IdEnableMicrophone2", a => a.EnableMicrophone2);
            AddCheckBox("IdPhantomPower", a => a.PhantomPower1);
            AddCheckBox("IdPhantomPower", a => a.PhantomPower2);
            AddNumber("IdEnableMicrophone1", a => a.Microphone1Gain, -100, 100);
            AddNumber("IdEnableMicrophone2", a => a.Microphone2Gain, -100, 100);
            AddNumber("IdThreshold", a => a.NoiseThreshold, -100, 100);
            AddNumber("IdRT60", a => a.RT60InMilliseconds, 0, 100000);
            AddNumber("IdMinimumCompensation", a => a.MinimumCompensation, -100, 100);
            AddNumber("IdMaximumCompensation", a => a.MaximumCompensation, -100, 100);
            AddNumber("IdNoiseFloor", a => a.NoiseFloor, -150, 100);
            AddNumber("IdMaxRampInRate", a => a.MaximumRampInRate, 0, 100000);
            AddNumber("IdMaxRampOutRate", a => a.MaximumRampOutRate, 0, 100000);
            AddNumber("IdRampInGainTau", a => a.RampInGainTau, 0, 100000);
            AddNumber("IdRampOutGainTau", a => a.RampOutGainTau, 0, 100000);
            AddNumber("IdRatio", a => a.Ratio, 0, 100);
            Label weightingLabel = new Label();
            weightingLabel.Text = "IdWeighting";
            weightingLabel.SetBounds(12, 20 + 6 * 24, 100, 20);
            noiseWeightingComboBox = new ComboBox();
            noiseWeightingComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            noiseWeightingComboBox.SetBounds(112, 18 + 6 * 24, 120, 20);
            foreach (NoiseWeightings weighting in Enum.GetValues(typeof(NoiseWeightings)))
            {
                noiseWeightingComboBox.Items.Add(weighting);
            }
            noiseWeightingComboBox.SelectedIndexChanged += OnConfigGeneralChanged;
            ancGroupBox.Controls.Add(weightingLabel);
            ancGroupBox.Controls.Add(noiseWeightingComboBox);
            propertyTabPage1.Controls.Add(ancGroupBox);
            Name = "ANCPropertyDialog";
        }
    }
}
