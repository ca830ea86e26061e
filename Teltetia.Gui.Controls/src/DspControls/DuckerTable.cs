/*
 * A WinForms control that edits three ducker settings (attack, release, depth) with numeric
 * spinners and an on/off flag with a check box. The constructor builds the designer layout. It
 * then swaps placeholder texts for localized resources and moves the spinners and unit labels to
 * fit the widest label. Last, it sets the spinner ranges and default values. The public properties
 * read and write the child controls directly and clamp incoming values to those ranges. Any
 * spinner or check box change raises DuckerChanged through OnDuckerChanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Teltetia.Gui.Controls.DspControls
{
    public class DuckerTable : UserControl
    {
        private System.ComponentModel.IContainer components;
        private AutoEllipsisGroupBox _duckerGroupBox;
        private Label _depthLabel;
        private Label _releaseLabel;
        private Label _attackLabel;
        private NumericUpDown _releaseSpinner;
        private NumericUpDown _attackSpinner;
        private CheckBox _enabledCheckBox;
        private NumericUpDown _depthSpinner;
        private Label _depthUnitLabel;
        private Label _releaseUnitLabel;
        private Label _attackUnitLabel;

        public DuckerTable()
        {
            InitializeComponent();
            LocalizeControl();
            // The ValueChanged handlers are already wired here, but no outside code can have
            // subscribed yet, so setting the defaults raises no DuckerChanged.
            SetSpinnerBounds();
        }

        private void LocalizeControl()
        {
            SuspendLayout();
            _attackLabel.Text      = Resource.Resources.IdAttack;
            _attackUnitLabel.Text  = Resource.Resources.IdMsec;
            _releaseLabel.Text     = Resource.Resources.IdRelease;
            _releaseUnitLabel.Text = Resource.Resources.IdMsec;
            _depthLabel.Text       = Resource.Resources.IdDepth;
            _depthUnitLabel.Text   = Resource.Resources.IdDecibels;
            _enabledCheckBox.Text  = Resource.Resources.IdEnabled;
            Title = Resource.Resources.IdDucker;
            // The spinner column starts 10 pixels past the widest label, because localized texts
            // differ in length. For example, label right edges of 55, 63 and 53 put every spinner
            // at 73.
            int right = _attackLabel.Right;
            right = _releaseLabel.Right > right ? _releaseLabel.Right : right;
            right = _depthLabel.Right   > right ? _depthLabel.Right : right;
            right += 10;
            _attackSpinner.Left  = right;
            _releaseSpinner.Left = right;
            _depthSpinner.Left   = right;
            _attackUnitLabel.Left  = _attackSpinner.Right + 5;
            _releaseUnitLabel.Left = _releaseSpinner.Right + 5;
            _depthUnitLabel.Left   = _depthSpinner.Right + 5;
            right = _attackUnitLabel.Right;
            right = _releaseUnitLabel.Right > right ? _releaseUnitLabel.Right : right;
            right = _depthUnitLabel.Right > right ? _depthUnitLabel.Right : right;
            right += 10;
            // The width runs from the labels' left edge to 10 pixels past the widest unit label,
            // plus 16. A unit label ending at 228 gives 238 - 8 + 16 = 246. The height is kept.
            _duckerGroupBox.Size = new Size(right - _attackLabel.Left + 16, _duckerGroupBox.Height);

            ResumeLayout();
        }

        private void SetSpinnerBounds()
        {
            // Each Minimum and Maximum is set before Value, because NumericUpDown throws when
            // Value lies outside its current range. The default range of 0 to 100 could hold
            // neither 1000 nor -60.
            _attackSpinner.Minimum  = 1;
            _attackSpinner.Maximum  = 1000;
            _attackSpinner.Value    = 100;
            _attackSpinner.DecimalPlaces = 1;
            _releaseSpinner.Minimum = 100;
            _releaseSpinner.Maximum = 10000;
            _releaseSpinner.Value   = 1000;
            _releaseSpinner.DecimalPlaces = 1;
            _depthSpinner.Minimum   = -100;
            _depthSpinner.Maximum   = -3;
            _depthSpinner.Value     = -60;
            _depthSpinner.DecimalPlaces = 2;
        }

        /// <summary>
        /// Reflects the width computed in LocalizeControl.
        /// </summary>
        public Size GroupBoxSize
        {
            get { return _duckerGroupBox.Size; }
        }

        public event EventHandler DuckerChanged;

        public string Title
        {
            get { return _duckerGroupBox.Text; }
            set { _duckerGroupBox.Text = value; }
        }

        public double Attack
        {
            get { return (double)_attackSpinner.Value; }
            set
            {
                // Clamping to the same limits as SetSpinnerBounds keeps the assignment from
                // throwing; for example, 2000 becomes 1000 and 0.5 becomes 1.
                if (value < 1)
                    _attackSpinner.Value = 1;
                else if (value > 1000)
                    _attackSpinner.Value = 1000;
                else
                    _attackSpinner.Value = (decimal)value;
            }
        }

        public double Release
        {
            get { return (double)_releaseSpinner.Value; }
            set
            {
                // Same clamping as Attack, within 100 to 10000.
                if (value < 100)
                    _releaseSpinner.Value = 100;
                else if (value > 10000)
                    _releaseSpinner.Value = 10000;
                else
                    _releaseSpinner.Value = (decimal)value;
            }
        }

        public double Depth
        {
            get { return (double)_depthSpinner.Value; }
            set
            {
                // The range is entirely negative; for example, -1 is clamped to -3 and -150 to
                // -100.
                if (value < -100)
                    _depthSpinner.Value = -100;
                else if (value > -3)
                    _depthSpinner.Value = -3;
                else
                    _depthSpinner.Value = (decimal)value;
            }
        }

        public bool DuckerEnabled
        {
            // The designer hides this check box, but setting the property still changes it and
            // raises DuckerChanged.
            get { return _enabledCheckBox.Checked; }
            set { _enabledCheckBox.Checked = value; }
        }

        private void OnEnabledCheckBoxCheckedChanged(object sender, EventArgs e)
        {
            OnDuckerChanged();
        }

        private void OnSpinnerValueChanged(object sender, EventArgs e)
        {
            OnDuckerChanged();
        }

        protected virtual void OnDuckerChanged()
        {
            // Handlers receive this control as sender and a null EventArgs, so they must not use
            // e.
            if (DuckerChanged != null)
                DuckerChanged(this, null);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit Dispose, not from a finalizer.
            if(disposing && components != null)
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
            _duckerGroupBox = new AutoEllipsisGroupBox();
            _depthUnitLabel = new Label();
            _releaseUnitLabel = new Label();
            _attackUnitLabel = new Label();
            _depthSpinner = new NumericUpDown();
            _releaseSpinner = new NumericUpDown();
            _attackSpinner = new NumericUpDown();
            _enabledCheckBox = new CheckBox();
            _depthLabel = new Label();
            _releaseLabel = new Label();
            _attackLabel = new Label();
            _duckerGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)_depthSpinner).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_releaseSpinner).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_attackSpinner).BeginInit();
            SuspendLayout();
            // 
            // _duckerGroupBox
            // 
            _duckerGroupBox.Controls.Add(_depthUnitLabel);
            _duckerGroupBox.Controls.Add(_releaseUnitLabel);
            _duckerGroupBox.Controls.Add(_attackUnitLabel);
            _duckerGroupBox.Controls.Add(_depthSpinner);
            _duckerGroupBox.Controls.Add(_releaseSpinner);
            _duckerGroupBox.Controls.Add(_attackSpinner);
            _duckerGroupBox.Controls.Add(_enabledCheckBox);
            _duckerGroupBox.Controls.Add(_depthLabel);
            _duckerGroupBox.Controls.Add(_releaseLabel);
            _duckerGroupBox.Controls.Add(_attackLabel);
            _duckerGroupBox.Location = new Point(3, 3);
            _duckerGroupBox.Name = "_duckerGroupBox";
            _duckerGroupBox.Size = new Size(278, 144);
            _duckerGroupBox.TabIndex = 0;
            _duckerGroupBox.TabStop = false;
            _duckerGroupBox.Text = @"IdDuckerTitle";
            // 
            // _depthUnitLabel
            // 
            _depthUnitLabel.AutoSize = true;
            _depthUnitLabel.Location = new Point(193, 79);
            _depthUnitLabel.Name = "_depthUnitLabel";
            _depthUnitLabel.Size = new Size(35, 13);
            _depthUnitLabel.TabIndex = 14;
            _depthUnitLabel.Text = @"label4";
            // 
            // _releaseUnitLabel
            // 
            _releaseUnitLabel.AutoSize = true;
            _releaseUnitLabel.Location = new Point(193, 51);
            _releaseUnitLabel.Name = "_releaseUnitLabel";
            _releaseUnitLabel.Size = new Size(35, 13);
            _releaseUnitLabel.TabIndex = 12;
            _releaseUnitLabel.Text = @"label2";
            // 
            // _attackUnitLabel
            // 
            _attackUnitLabel.AutoSize = true;
            _attackUnitLabel.Location = new Point(193, 23);
            _attackUnitLabel.Name = "_attackUnitLabel";
            _attackUnitLabel.Size = new Size(35, 13);
            _attackUnitLabel.TabIndex = 11;
            _attackUnitLabel.Text = @"label1";
            // 
            // _depthSpinner
            // 
            _depthSpinner.Location = new Point(105, 77);
            _depthSpinner.Name = "_depthSpinner";
            _depthSpinner.Size = new Size(80, 20);
            _depthSpinner.TabIndex = 9;
            _depthSpinner.ValueChanged += OnSpinnerValueChanged;
            // 
            // _releaseSpinner
            // 
            _releaseSpinner.Location = new Point(105, 49);
            _releaseSpinner.Name = "_releaseSpinner";
            _releaseSpinner.Size = new Size(80, 20);
            _releaseSpinner.TabIndex = 7;
            _releaseSpinner.ValueChanged += OnSpinnerValueChanged;
            // 
            // _attackSpinner
            // 
            _attackSpinner.Location = new Point(105, 21);
            _attackSpinner.Name = "_attackSpinner";
            _attackSpinner.Size = new Size(80, 20);
            _attackSpinner.TabIndex = 6;
            _attackSpinner.ValueChanged += OnSpinnerValueChanged;
            // 
            // _enabledCheckBox
            // 
            _enabledCheckBox.AutoSize = true;
            _enabledCheckBox.Checked = true;
            _enabledCheckBox.CheckState = CheckState.Checked;
            _enabledCheckBox.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            _enabledCheckBox.Location = new Point(16, 22);
            _enabledCheckBox.Name = "_enabledCheckBox";
            _enabledCheckBox.Size = new Size(83, 17);
            _enabledCheckBox.TabIndex = 4;
            _enabledCheckBox.Text = @"IdEnabled";
            _enabledCheckBox.UseVisualStyleBackColor = true;
            _enabledCheckBox.Visible = false;
            _enabledCheckBox.CheckedChanged += OnEnabledCheckBoxCheckedChanged;
            // 
            // _depthLabel
            // 
            _depthLabel.AutoSize = true;
            _depthLabel.Location = new Point(8, 79);
            _depthLabel.Name = "_depthLabel";
            _depthLabel.Size = new Size(45, 13);
            _depthLabel.TabIndex = 3;
            _depthLabel.Text = @"IdDepth";
            // 
            // _releaseLabel
            // 
            _releaseLabel.AutoSize = true;
            _releaseLabel.Location = new Point(8, 51);
            _releaseLabel.Name = "_releaseLabel";
            _releaseLabel.Size = new Size(55, 13);
            _releaseLabel.TabIndex = 1;
            _releaseLabel.Text = @"IdRelease";
            // 
            // _attackLabel
            // 
            _attackLabel.AutoSize = true;
            _attackLabel.Location = new Point(8, 23);
            _attackLabel.Name = "_attackLabel";
            _attackLabel.Size = new Size(47, 13);
            _attackLabel.TabIndex = 0;
            _attackLabel.Text = @"IdAttack";
            // 
            // DuckerTable
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(_duckerGroupBox);
            Name = "DuckerTable";
            Size = new Size(284, 153);
            _duckerGroupBox.ResumeLayout(false);
            _duckerGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)_depthSpinner).EndInit();
            ((System.ComponentModel.ISupportInitialize)_releaseSpinner).EndInit();
            ((System.ComponentModel.ISupportInitialize)_attackSpinner).EndInit();
            ResumeLayout(false);
        }
        #endregion
    }
}
