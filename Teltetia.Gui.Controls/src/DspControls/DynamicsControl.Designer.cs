using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Teltetia.Resource;

namespace Teltetia.Gui.Controls.DspControls
{
    public class DynamicsControl : UserControl
    {
        #region Event Handlers

        public event EventHandler DynamicsChanged;

        #endregion

        #region Construction and Initialization

        public DynamicsControl()
        {
            InitializeComponent();
            LocalizeControl();
            SetControlBounds();
        }

        /// <summary>
        /// Localizes all the text to the language specified by the resource file in use.
        /// While we are at it, we left align the controls programatically such
        /// that they can be adjusted with text and language.
        /// </summary>

        private void LocalizeControl()
        {
            SuspendLayout();

            // localize text of the child controls
            _attackLabel.Text = Resources.IdAttack;
            _attackUnitLabel.Text = Resources.IdMsec;
            _releaseLabel.Text = Resources.IdRelease;
            _releaseUnitLabel.Text = Resources.IdMsec;
            _thresholdLabel.Text = Resources.IdThreshold;
            _thresholdUnitLabel.Text = Resources.IdDecibels;
            _ratioLabel.Text = Resources.IdRatio;
            _ratioToOneLabel.Text = Resources.IdRatioToOne;
            _softKneeCheck.Text = Resources.IdSoftKnee;
            _enabledCheck.Text = Resources.IdEnabled;

            // localize the graph's title
            _dynGraph.GraphTitle = Resources.IdDynamicsTransferFunction;

            // localize the group box title
            Title = Resources.IdCompressorLimiterParameters;

            // align the child controls
            Int32 x = Math.Max(_attackLabel.Right, _releaseLabel.Right) + 5;
            _attackSpinner.Left = _releaseSpinner.Left = x;
            _attackUnitLabel.Left = _attackSpinner.Right + 5;
            _releaseUnitLabel.Left = _releaseSpinner.Right + 5;

            x = Math.Max(_attackUnitLabel.Right, _releaseUnitLabel.Right) + 10;
            _ratioLabel.Left = _thresholdLabel.Left = x;

            x = Math.Max(_ratioLabel.Right, _thresholdLabel.Right) + 5;
            _ratioSpinner.Left = _thresholdSpinner.Left = _softKneeCheck.Left = x;
            _thresholdUnitLabel.Left = _thresholdSpinner.Right + 5;
            _ratioToOneLabel.Left = _ratioSpinner.Right + 5;

            // Align the group box so that it fits these components
            x = Math.Max(_softKneeCheck.Right, _thresholdUnitLabel.Right);
            _dynamicsGroupBox.Size = new Size((x - _attackLabel.Left + 20), _dynamicsGroupBox.Height);

            ResumeLayout();
        }

        // Set the bounds and initial values of the numeric edit spinners

        private void SetControlBounds()
        {
            _attackSpinner.Maximum = 100;
            _attackSpinner.Minimum = 1;
            _attackSpinner.Value = 10;
            _attackSpinner.ValueChanged += OnAttackSpinnerValueChanged;

            _releaseSpinner.Maximum = 10000;
            _releaseSpinner.Minimum = 10;
            _releaseSpinner.Value = 1000;
            _releaseSpinner.ValueChanged += OnReleaseSpinnerValueChanged;

            _thresholdSpinner.Maximum = 18;
            _thresholdSpinner.Minimum = -48;
            _thresholdSpinner.Value = 0;
            _thresholdSpinner.Increment = (decimal).5;
            _thresholdSpinner.DecimalPlaces = 1;
            _thresholdSpinner.ValueChanged += OnThresholdSpinnerValueChanged;

            _ratioSpinner.Maximum = 100;
            _ratioSpinner.Minimum = 1;
            _ratioSpinner.Value = 2;
            _ratioSpinner.Increment = (decimal).5;
            _ratioSpinner.DecimalPlaces = 1;
            _ratioSpinner.ValueChanged += OnRatioSpinnerValueChanged;

            _softKneeCheck.Checked = false;
            _softKneeCheck.CheckedChanged += OnSoftKneeCheckCheckedChanged;

            _enabledCheck.Checked = false;
            _enabledCheck.CheckedChanged += OnEnabledCheckCheckedChanged;

            _dynGraph.Threshold = (Double)_thresholdSpinner.Value;
            _dynGraph.Ratio = (Double)_ratioSpinner.Value;
            _dynGraph.SoftKnee = _softKneeCheck.Checked;
            _dynGraph.DynamicsChanged += OnDynGraphDynamicsChanged;
        }

        #endregion

        #region Public Properties
        
        public String Title
        {
            get { return _dynamicsGroupBox.Text; }
            set { _dynamicsGroupBox.Text = value; }
        }

        public Double AttackTime
        {
            get { return (Double)_attackSpinner.Value; }
            set { _attackSpinner.Value = (Decimal)value; }
        }

        public Double ReleaseTime
        {
            get { return (Double)_releaseSpinner.Value; }
            set { _releaseSpinner.Value = (Decimal)value; }
        }

        public Double Threshold
        {
            get { return (Double)_thresholdSpinner.Value; }
            set { _thresholdSpinner.Value = (Decimal)value; }
        }

        public Double Ratio
        {
            get { return (Double)_ratioSpinner.Value; }
            set { _ratioSpinner.Value = (Decimal)value; }
        }

        public Boolean SoftKnee
        {
            get { return _softKneeCheck.Checked; }
            set { _softKneeCheck.Checked = value; }
        }

        public Boolean SoftKneeVisible
        {
            get { return _softKneeCheck.Visible; }
            set { _softKneeCheck.Visible = value; }
        }

        public Boolean DynamicsEnabled
        {
            get { return _enabledCheck.Checked; }
            set { _enabledCheck.Checked = value; }
        }
        
        public Size GroupBoxSize
        {
            get { return _dynamicsGroupBox.Size; }
        }

        #endregion

        #region Event Invocation

        protected virtual void OnDynamicsChanged()
        {
            if (DynamicsChanged != null)
            {
                DynamicsChanged(this, null);
            }
        }

        #endregion

        #region Child Control Event Handlers

        void OnEnabledCheckCheckedChanged(object sender, EventArgs e)
        {
            if (_maskProgramChanges) { return; }
            _maskProgramChanges = true;
            _dynGraph.DynamicsEnabled = _enabledCheck.Checked;
            OnDynamicsChanged();
            _maskProgramChanges = false;
        }

        void OnSoftKneeCheckCheckedChanged(object sender, EventArgs e)
        {
            if (_maskProgramChanges) { return; }
            _maskProgramChanges = true;
            _dynGraph.SoftKnee = _softKneeCheck.Checked;
            OnDynamicsChanged();
            _maskProgramChanges = false;
        }

        void OnAttackSpinnerValueChanged(object sender, EventArgs e)
        {
            if (_maskProgramChanges) { return; }
            _maskProgramChanges = true;
            OnDynamicsChanged();
            _maskProgramChanges = false;
        }

        void OnReleaseSpinnerValueChanged(object sender, EventArgs e)
        {
            if (_maskProgramChanges) { return; }
            _maskProgramChanges = true;
            OnDynamicsChanged();
            _maskProgramChanges = false;
        }

        void OnRatioSpinnerValueChanged(object sender, EventArgs e)
        {
            if (_maskProgramChanges) { return; }
            _maskProgramChanges = true;
            _dynGraph.Ratio = (Double)_ratioSpinner.Value;
            OnDynamicsChanged();
            _maskProgramChanges = false;
        }

        void OnThresholdSpinnerValueChanged(object sender, EventArgs e)
        {
            if (_maskProgramChanges) { return; }
            _maskProgramChanges = true;
            _dynGraph.Threshold = (Double)_thresholdSpinner.Value;
            OnDynamicsChanged();
            _maskProgramChanges = false;
        }

        void OnDynGraphDynamicsChanged(object sender, EventArgs e)
        {
            if (_maskProgramChanges) { return; }
            _maskProgramChanges = true;

            Decimal value = (Decimal)_dynGraph.Threshold;
            if (value > _thresholdSpinner.Maximum)
            {
                value = _thresholdSpinner.Maximum;
            }
            else if (value < _thresholdSpinner.Minimum)
            {
                value = _thresholdSpinner.Minimum;
            }
            _thresholdSpinner.Value = value;

            value = (Decimal)_dynGraph.Ratio;
            if (value > _ratioSpinner.Maximum)
            {
                value = _ratioSpinner.Maximum;
            }
            else if (value < _ratioSpinner.Minimum)
            {
                value = _ratioSpinner.Minimum;
            }
            _ratioSpinner.Value = value;

            OnDynamicsChanged();
            _maskProgramChanges = false;
        }

        #endregion

        #region Private Members

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer Generated Code

        private void InitializeComponent()
        {
            this._attackLabel = new System.Windows.Forms.Label();
            this._releaseLabel = new System.Windows.Forms.Label();
            this._thresholdLabel = new System.Windows.Forms.Label();
            this._ratioLabel = new System.Windows.Forms.Label();
            this._attackSpinner = new System.Windows.Forms.NumericUpDown();
            this._releaseSpinner = new System.Windows.Forms.NumericUpDown();
            this._thresholdSpinner = new System.Windows.Forms.NumericUpDown();
            this._ratioSpinner = new System.Windows.Forms.NumericUpDown();
            this._softKneeCheck = new System.Windows.Forms.CheckBox();
            this._enabledCheck = new System.Windows.Forms.CheckBox();
            this._dynamicsGroupBox = new System.Windows.Forms.GroupBox();
            this._ratioToOneLabel = new System.Windows.Forms.Label();
            this._thresholdUnitLabel = new System.Windows.Forms.Label();
            this._releaseUnitLabel = new System.Windows.Forms.Label();
            this._attackUnitLabel = new System.Windows.Forms.Label();
            this._dynGraph = new Teltetia.Gui.Controls.DspControls.DynamicsGraph();
            ((System.ComponentModel.ISupportInitialize)(this._attackSpinner)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._releaseSpinner)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._thresholdSpinner)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._ratioSpinner)).BeginInit();
            this._dynamicsGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // _attackLabel
            // 
            this._attackLabel.AutoSize = true;
            this._attackLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._attackLabel.Location = new System.Drawing.Point(8, 47);
            this._attackLabel.Margin = new System.Windows.Forms.Padding(3);
            this._attackLabel.Name = "_attackLabel";
            this._attackLabel.Size = new System.Drawing.Size(47, 13);
            this._attackLabel.TabIndex = 1;
            this._attackLabel.Text = "IdAttack";
            // 
            // _releaseLabel
            // 
            this._releaseLabel.AutoSize = true;
            this._releaseLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._releaseLabel.Location = new System.Drawing.Point(8, 73);
            this._releaseLabel.Margin = new System.Windows.Forms.Padding(3);
            this._releaseLabel.Name = "_releaseLabel";
            this._releaseLabel.Size = new System.Drawing.Size(55, 13);
            this._releaseLabel.TabIndex = 4;
            this._releaseLabel.Text = "IdRelease";
            // 
            // _thresholdLabel
            // 
            this._thresholdLabel.AutoSize = true;
            this._thresholdLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._thresholdLabel.Location = new System.Drawing.Point(219, 73);
            this._thresholdLabel.Margin = new System.Windows.Forms.Padding(5);
            this._thresholdLabel.Name = "_thresholdLabel";
            this._thresholdLabel.Size = new System.Drawing.Size(63, 13);
            this._thresholdLabel.TabIndex = 10;
            this._thresholdLabel.Text = "IdThreshold";
            // 
            // _ratioLabel
            // 
            this._ratioLabel.AutoSize = true;
            this._ratioLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._ratioLabel.Location = new System.Drawing.Point(219, 47);
            this._ratioLabel.Margin = new System.Windows.Forms.Padding(5);
            this._ratioLabel.Name = "_ratioLabel";
            this._ratioLabel.Size = new System.Drawing.Size(41, 13);
            this._ratioLabel.TabIndex = 8;
            this._ratioLabel.Text = "IdRatio";
            // 
            // _attackSpinner
            // 
            this._attackSpinner.Location = new System.Drawing.Point(69, 43);
            this._attackSpinner.Name = "_attackSpinner";
            this._attackSpinner.Size = new System.Drawing.Size(70, 20);
            this._attackSpinner.TabIndex = 2;
            // 
            // _releaseSpinner
            // 
            this._releaseSpinner.Location = new System.Drawing.Point(69, 69);
            this._releaseSpinner.Name = "_releaseSpinner";
            this._releaseSpinner.Size = new System.Drawing.Size(70, 20);
            this._releaseSpinner.TabIndex = 5;
            // 
            // _thresholdSpinner
            // 
            this._thresholdSpinner.Location = new System.Drawing.Point(285, 69);
            this._thresholdSpinner.Name = "_thresholdSpinner";
            this._thresholdSpinner.Size = new System.Drawing.Size(70, 20);
            this._thresholdSpinner.TabIndex = 11;
            // 
            // _ratioSpinner
            // 
            this._ratioSpinner.Location = new System.Drawing.Point(285, 43);
            this._ratioSpinner.Name = "_ratioSpinner";
            this._ratioSpinner.Size = new System.Drawing.Size(70, 20);
            this._ratioSpinner.TabIndex = 9;
            // 
            // _softKneeCheck
            // 
            this._softKneeCheck.AutoSize = true;
            this._softKneeCheck.Location = new System.Drawing.Point(222, 20);
            this._softKneeCheck.Margin = new System.Windows.Forms.Padding(6);
            this._softKneeCheck.Name = "_softKneeCheck";
            this._softKneeCheck.Size = new System.Drawing.Size(79, 17);
            this._softKneeCheck.TabIndex = 7;
            this._softKneeCheck.Text = "IdSoftKnee";
            this._softKneeCheck.UseVisualStyleBackColor = true;
            // 
            // _enabledCheck
            // 
            this._enabledCheck.AutoSize = true;
            this._enabledCheck.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._enabledCheck.Location = new System.Drawing.Point(11, 20);
            this._enabledCheck.Name = "_enabledCheck";
            this._enabledCheck.Size = new System.Drawing.Size(83, 17);
            this._enabledCheck.TabIndex = 0;
            this._enabledCheck.Text = "IdEnabled";
            this._enabledCheck.UseVisualStyleBackColor = true;
            // 
            // _dynamicsGroupBox
            // 
            this._dynamicsGroupBox.Controls.Add(this._ratioToOneLabel);
            this._dynamicsGroupBox.Controls.Add(this._thresholdUnitLabel);
            this._dynamicsGroupBox.Controls.Add(this._releaseUnitLabel);
            this._dynamicsGroupBox.Controls.Add(this._attackUnitLabel);
            this._dynamicsGroupBox.Controls.Add(this._enabledCheck);
            this._dynamicsGroupBox.Controls.Add(this._softKneeCheck);
            this._dynamicsGroupBox.Controls.Add(this._attackLabel);
            this._dynamicsGroupBox.Controls.Add(this._attackSpinner);
            this._dynamicsGroupBox.Controls.Add(this._thresholdSpinner);
            this._dynamicsGroupBox.Controls.Add(this._thresholdLabel);
            this._dynamicsGroupBox.Controls.Add(this._releaseLabel);
            this._dynamicsGroupBox.Controls.Add(this._ratioSpinner);
            this._dynamicsGroupBox.Controls.Add(this._releaseSpinner);
            this._dynamicsGroupBox.Controls.Add(this._ratioLabel);
            this._dynamicsGroupBox.Location = new System.Drawing.Point(0, 0);
            this._dynamicsGroupBox.Name = "_dynamicsGroupBox";
            this._dynamicsGroupBox.Padding = new System.Windows.Forms.Padding(8, 4, 8, 8);
            this._dynamicsGroupBox.Size = new System.Drawing.Size(438, 106);
            this._dynamicsGroupBox.TabIndex = 0;
            this._dynamicsGroupBox.TabStop = false;
            this._dynamicsGroupBox.Text = "IdCompressorLimiter";
            // 
            // _ratioToOneLabel
            // 
            this._ratioToOneLabel.AutoSize = true;
            this._ratioToOneLabel.Location = new System.Drawing.Point(361, 47);
            this._ratioToOneLabel.Name = "_ratioToOneLabel";
            this._ratioToOneLabel.Size = new System.Drawing.Size(74, 13);
            this._ratioToOneLabel.TabIndex = 13;
            this._ratioToOneLabel.Text = "IdRatioToOne";
            // 
            // _thresholdUnitLabel
            // 
            this._thresholdUnitLabel.AutoSize = true;
            this._thresholdUnitLabel.Location = new System.Drawing.Point(361, 73);
            this._thresholdUnitLabel.Name = "_thresholdUnitLabel";
            this._thresholdUnitLabel.Size = new System.Drawing.Size(57, 13);
            this._thresholdUnitLabel.TabIndex = 12;
            this._thresholdUnitLabel.Text = "IdDecibels";
            // 
            // _releaseUnitLabel
            // 
            this._releaseUnitLabel.AutoSize = true;
            this._releaseUnitLabel.Location = new System.Drawing.Point(145, 73);
            this._releaseUnitLabel.Name = "_releaseUnitLabel";
            this._releaseUnitLabel.Size = new System.Drawing.Size(42, 13);
            this._releaseUnitLabel.TabIndex = 6;
            this._releaseUnitLabel.Text = "IdMsec";
            // 
            // _attackUnitLabel
            // 
            this._attackUnitLabel.AutoSize = true;
            this._attackUnitLabel.Location = new System.Drawing.Point(145, 47);
            this._attackUnitLabel.Name = "_attackUnitLabel";
            this._attackUnitLabel.Size = new System.Drawing.Size(42, 13);
            this._attackUnitLabel.TabIndex = 3;
            this._attackUnitLabel.Text = "IdMsec";
            // 
            // _dynGraph
            // 
            this._dynGraph.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._dynGraph.BackColor = System.Drawing.Color.Black;
            this._dynGraph.BorderBottom = 30;
            this._dynGraph.BorderLeft = 40;
            this._dynGraph.BorderRight = 20;
            this._dynGraph.BorderTop = 30;
            this._dynGraph.ColorAxis = System.Drawing.Color.LimeGreen;
            this._dynGraph.ColorDragHandleBorder = System.Drawing.Color.PaleGoldenrod;
            this._dynGraph.ColorDragHandleFill = System.Drawing.Color.Black;
            this._dynGraph.ColorDraw = System.Drawing.Color.Chartreuse;
            this._dynGraph.ColorDrawDisabled = System.Drawing.Color.DarkGreen;
            this._dynGraph.ColorGrid = System.Drawing.Color.ForestGreen;
            this._dynGraph.ColorHighlight = System.Drawing.Color.IndianRed;
            this._dynGraph.ColorTitle = System.Drawing.Color.LimeGreen;
            this._dynGraph.DisplayUnit = true;
            this._dynGraph.DragHandleSize = 8;
            this._dynGraph.DynamicsEnabled = false;
            this._dynGraph.FontAxis = new System.Drawing.Font("Arial", 7F);
            this._dynGraph.FontTitle = new System.Drawing.Font("Arial", 8F);
            this._dynGraph.GraphTitle = "Compressor/Limiter Transfer Curve";
            this._dynGraph.GridDashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            this._dynGraph.LineSmoothing = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
            this._dynGraph.Location = new System.Drawing.Point(0, 110);
            this._dynGraph.MinimumSize = new System.Drawing.Size(100, 100);
            this._dynGraph.Name = "_dynGraph";
            this._dynGraph.PenHighlightWidth = 2F;
            this._dynGraph.PenWidth = 2F;
            this._dynGraph.Ratio = 1D;
            this._dynGraph.Size = new System.Drawing.Size(500, 333);
            this._dynGraph.SoftKnee = false;
            this._dynGraph.SoftKneeRadius = 10;
            this._dynGraph.TabIndex = 1;
            this._dynGraph.Text = "_dynGraph";
            this._dynGraph.Threshold = 0D;
            // 
            // DynamicsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._dynamicsGroupBox);
            this.Controls.Add(this._dynGraph);
            this.Name = "DynamicsControl";
            this.Size = new System.Drawing.Size(500, 446);
            ((System.ComponentModel.ISupportInitialize)(this._attackSpinner)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._releaseSpinner)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._thresholdSpinner)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._ratioSpinner)).EndInit();
            this._dynamicsGroupBox.ResumeLayout(false);
            this._dynamicsGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private IContainer components;
        private DynamicsGraph _dynGraph;
        private Label _attackLabel;
        private Label _releaseLabel;
        private Label _thresholdLabel;
        private Label _ratioLabel;
        private NumericUpDown _attackSpinner;
        private NumericUpDown _releaseSpinner;
        private NumericUpDown _thresholdSpinner;
        private NumericUpDown _ratioSpinner;
        private CheckBox _softKneeCheck;
        private CheckBox _enabledCheck;
        private GroupBox _dynamicsGroupBox;
        private Label _thresholdUnitLabel;
        private Label _releaseUnitLabel;
        private Label _attackUnitLabel;
        private Label _ratioToOneLabel;

        private Boolean _maskProgramChanges;

        #endregion
    }
}
