using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D ;
using System.Drawing.Text;


namespace Teltetia.Gui.Controls
{
    /// <summary>
    /// A round knob combined with a numeric spinner and an optional title label.
    /// </summary>
    public partial class ComboKnob : UserControl
    {

        #region Delegates

        /// <summary>
        /// The delegate carries the source, so handlers can tell a programmatic change from one
        /// made by the user.
        /// </summary>
        public delegate void KnobValueChanged(Object obj, EventSource src, double value) ;

        #endregion Delegates


        #region Event Handling

        public event KnobValueChanged ValueChanged ;

        #endregion  Event Handling


        #region Private Fields

        private Label _topLabel = new Label();
        private NumericSpin _controlSpinner = new NumericSpin();
        private RoundKnob _controlKnob = new RoundKnob();

        private double _minValue;
        private double _maxValue;
        private double _value;

        private int _topLabelHeight;
        private bool _topLabelVisible;
        private bool _blockValueChanged;

        private System.Drawing.Drawing2D.LinearGradientBrush mGradientBrush;

        #endregion


        #region Builder
        /// <summary>
        /// Initializes a new instance of the <see cref="ComboKnob"/> class.
        /// </summary>
        /// 
        public ComboKnob()
        {
            // User painting and double buffering - done to reduce flicker
            SetStyle(ControlStyles.UserPaint |
                             ControlStyles.Opaque |
                             ControlStyles.Selectable |
                             ControlStyles.AllPaintingInWmPaint |
                             ControlStyles.OptimizedDoubleBuffer, true);

            InitializeComponent();

            // Add controls
            Controls.Add(_topLabel);
            Controls.Add(_controlKnob);
            Controls.Add(_controlSpinner);

            // Start off with the knob's minimum/maximum. This is overridden
            // when minimum and/or maximum are set.
            _blockValueChanged = false;

            // The knob's integer limits become the first range, and Value starts at the minimum.
            MinValue = _controlKnob.KnobMin;
            MaxValue = _controlKnob.KnobMax;
            Value    = MinValue;

            // Add event handlers
            _controlKnob.ValueChanged += new EventHandler(OnControlKnobValueChanged);
            _controlKnob.MouseHit     += new EventHandler(OnControlKnobMouseHit);
            _controlSpinner.SpinChanged    += new EventHandler(OnControlSpinnerValueChanged);

            // Cosmetics
            _controlKnob.BackColor = Color.Transparent ;

            // The spinner steps in quarters; the knob's increment is set only through the
            // Increment property, which truncates it to an integer.
            _controlSpinner.Increment = 0.25f;
            _controlSpinner.BackColor = Color.LightBlue;

            _topLabelHeight = 22;

            // Set up label
            _topLabel.Text = "Text";
            _topLabel.BackColor = System.Drawing.Color.LightSteelBlue;
            _topLabel.Font = new System.Drawing.Font("Tahoma", 7F, FontStyle.Bold);

            _topLabel.ForeColor = System.Drawing.Color.MidnightBlue;
            _topLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            _topLabel.Paint += new System.Windows.Forms.PaintEventHandler(OnTopLabelPaint);

            // Set up height
            _topLabel.Height = _topLabelHeight;
            DoHeightCalcs();
        }

        #endregion Builder



        /// <summary>
        /// Releases the event handlers.
        /// </summary>
        public virtual void ReleaseEventHandlers()
        {
            _controlKnob.ValueChanged -= new EventHandler(OnControlKnobValueChanged);
            _controlKnob.MouseHit     -= new EventHandler(OnControlKnobMouseHit);
            _controlSpinner.SpinChanged    -= new EventHandler(OnControlSpinnerValueChanged);
        }


        #region Attributes

        /// <summary>
        /// The minimum value of the combo knob.
        /// </summary>
        public double MinValue {
            get {
                return _minValue;
            }

            set
            {
                // If minimum is greater than maximum, do nothing
                if (value > _maxValue)
                    return;

                // Set the values
                _controlSpinner.Minimum = Convert.ToSingle(value);
                // The knob only keeps an integer minimum, so a fractional minimum is truncated on
                // the knob while the spinner keeps the exact value.
                _controlKnob.KnobMin    = Convert.ToInt32( value);
                _minValue = value;

                // If value is less than minimum, change to that
                if (_value < _minValue)
                    _value = _minValue;

                // Update the visualisation
                _blockValueChanged = true;
                ChangeKnobValue();
                _blockValueChanged = false;
            }
        }

        /// <summary>
        /// The maximum value of the combo knob.
        /// </summary>
        public double MaxValue
        {
            get {
                return _maxValue;
            }

            set
            {
                // If maximum is less than minimum, do nothing
                if (value < _minValue)
                    return;

                // Set the values
                _controlSpinner.Maximum = Convert.ToSingle(value);
                _controlKnob.KnobMax    = Convert.ToInt32( value);
                _maxValue = value;

                // If value is greater than maximum, change to that
                if (_value > _maxValue)
                    _value = _maxValue;

                // Update the visualisation
                _blockValueChanged = true;
                ChangeKnobValue();
                _blockValueChanged = false;
            }
        }

        /// <summary>
        /// The value of the combo knob.
        /// </summary>
        public double Value
        {
            get {
              return _value ;
            }

            set {
                // The value is clamped into the range, for example 12 with a range of 0 to 10
                // becomes 10.
                if (value < _minValue) {
                    _value = _minValue;
                }
                else
                    if (value > _maxValue) {
                        _value = _maxValue;
                    }
                    else {
                        _value = value;
                    }

                // Blocking keeps the spinner and knob change handlers from raising a second,
                // user-sourced event while the controls are synced.
                _blockValueChanged = true;

                // Set controls values
                _controlSpinner.Value = Convert.ToSingle(_value) ;

                // Update the visualisation
                ChangeKnobValue();

                _blockValueChanged = false;

                // Raised after the block is cleared, so every set, even with the same value,
                // reports a programmatic change.
                OnValueChanged(EventSource.Programmatic); 
            }
        }

        /// <summary>
        /// Turns infinity on/off on actual value spinner control.
        /// </summary>
        public bool ShowInfinity
        {
            get {
                return (_controlSpinner.Mutable);
            }

            set {
                _controlSpinner.Mutable = value;
            }
        }

        /// <summary>
        /// The number of decimal places to show on the actual value spinner control.
        /// </summary>
        public int DecimalPlaces
        {
            get {
                return (_controlSpinner.DecimalPlaces);
            }

            set {
                _controlSpinner.DecimalPlaces = value;
            }
        }

        /// <summary>
        /// Actual value spinner control inside of combo knob. This allows precise
        /// control over value.
        /// </summary>
        public NumericSpin Spinner
        {
            get {
                return (_controlSpinner);
            }
        }

        /// <summary>
        /// Top string text. This is displayed at the top of the combo knob.
        /// </summary>
        public String TopString
        {
            get {
                return _topLabel.Text;
            }

            set {
                _topLabel.Text = value;
                Invalidate(this.ClientRectangle);
            }
        }

        /// <summary>
        /// Determines whether or not the top string text should be visible.
        /// </summary>
        public bool TopLabelVisible
        {
            get {
                return(_topLabelVisible);
            }

            set {
                _topLabelVisible = value;
                DoHeightCalcs();
                Invalidate(this.ClientRectangle);
            }
        }

        /// <summary>
        /// Setting of the acceleration factor on the knob.
        /// </summary>
        public int Acceleration
        {
            get {
                return(_controlKnob.MaxAcceleration);
            }

            set {
                _controlKnob.MaxAcceleration = value;
            }
        }

        /// <summary>
        /// The increment with which the combo knob will increase/decrease its value.
        /// </summary>
        public float Increment
        {
            get {
                return(_controlSpinner.Increment);
            }

            set {
                _controlSpinner.Increment = value;
                // The knob moves in whole steps, so an increment of 0.25 gives the knob an
                // increment of 0.
                _controlKnob.Increment    = (Int32) value;
            }
        }


        /// <summary>
        /// The value on a 0 to 255 scale. Intended for directly setting up and reading
        /// levels on that scale; otherwise loss of precision will occur.
        /// </summary>

        [Browsable(false)]
        public UInt32 ValueOn0To255Scale
        {
            get {
                Double f;

                // Each spinner unit is two steps on the 0-255 scale, ending at 255 at the maximum;
                // for example with a maximum of 0, a value of -20 gives 255 - 0 - 40 = 215, and
                // negative results become 0.
                f = 255.0f - _controlSpinner.Maximum * 2.0f + Value * 2;
                if (f < 0) {
                  f = 0 ;
                }

                return(Convert.ToUInt32(f));
            }

            set {
                // This reverses the getter: with a maximum of 0, 215 gives (215 - 255 + 0) / 2 =
                // -20, and Value then clamps the result to the range.
                Value = (Convert.ToDouble(value) - 255.0 + _controlSpinner.Maximum * 2.0f) / 2.0;
            }
        }

        #endregion


        #region Methods

        protected override void Dispose( bool disposing )
		{
            if (disposing) {
                // The child controls are created as field initializers and not through the
                // designer container, so they are disposed here.
                _controlKnob.Dispose();
                _controlSpinner.Dispose();
                _topLabel.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Repaints without calling the base handler, and the repaint lays out the child controls
        /// again through DrawControl.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            // Set layout
            Refresh();
        }

        private void OnTopLabelPaint(Object sender, PaintEventArgs e)
        {
            // Draw the border - required due to overlap of graphics
            DrawBorder(e.Graphics, (RectangleF)(e.ClipRectangle));
        }

        private void OnControlKnobMouseHit(Object sender, EventArgs e)
        {
            // Focus on the spinner
            _controlSpinner.Focus();
        }

        private void OnControlKnobValueChanged(Object sender, EventArgs e)
        {
            if (_blockValueChanged) {
                 return;
            }

            // Stops the spinner's SpinChanged, raised by the next assignment, from running the
            // reverse update.
            _blockValueChanged = true;

            Double controlPosn = _controlKnob.Value  - _controlKnob.KnobMin;
            Double controlRng  = _controlKnob.KnobRange;

            if ((controlRng != 0.0) || 
                (controlRng == 0.0) || (controlPosn == 0.0)) {

                // Maps the knob's position into the double range; for example a knob at 50 of 0 to
                // 100, with a range of -10 to 10, gives 0.
                _controlSpinner.Value = Convert.ToSingle (_minValue + (controlPosn / controlRng) * (_maxValue - _minValue));
            }
                
            // _value is read back from the spinner, so it reflects whatever the spinner did with
            // the mapped value.
            _value = _controlSpinner.Value;

            OnValueChanged(EventSource.User) ;

            _blockValueChanged = false;
        }

        private void OnControlSpinnerValueChanged(Object sender, EventArgs e)
        {
            if (_blockValueChanged)
                return;

            _blockValueChanged = true;

            // Passing through float limits _value to single precision.
            _value = _controlSpinner.Value;
            ChangeKnobValue();

            OnValueChanged(EventSource.User);

            _blockValueChanged = false;
        }

        private void ChangeKnobValue()
        {
            // With an empty range, dividing would give NaN, so the knob is parked at its minimum.
            if (_minValue == _maxValue) {
                _controlKnob.Value = _controlKnob.KnobMin;
                return;
            }

            Double controlPosn = _value - _minValue;
            Double controlRng  = _maxValue - _minValue;

            if ((controlRng != 0.0) ||
                (controlRng == 0.0 && (controlPosn != 0.0 && controlRng != 0))) {

                // For example a value of 2.5 in 0 to 10 on a knob with a range of 100 and a
                // minimum of 0 gives 25.
                _controlKnob.Value = Convert.ToInt32(controlPosn / controlRng * _controlKnob.KnobRange) + _controlKnob.KnobMin;
            }
        }
 
        private void OnValueChanged(EventSource src)
        {
            if (ValueChanged != null) {
                ValueChanged(this, src, this.Value) ;
            }
        }

        private void DoHeightCalcs()
        {
            // There is a 5-pixel gap above the knob, between knob and spinner, and below the
            // spinner; the 22-pixel label is added only when visible.
            Height = 5 + _controlKnob.Height + 5 + _controlSpinner.Height + 5; 

            _topLabelHeight = 0;
            if (_topLabelVisible) {
                _topLabelHeight = 22;
            }

            Height += _topLabelHeight;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Draw the background
            DrawBackground(e.Graphics, (RectangleF)(ClientRectangle));

            // Draw the border - required due to overlap of graphics
            DrawBorder(e.Graphics, (RectangleF)(ClientRectangle));

            // Draw the control
            DrawControl(e.Graphics, (RectangleF)(ClientRectangle));
        }

        private void DrawBackground(Graphics g, RectangleF r)
        {
            // The brush is cached and built again only when the client rectangle changes, for
            // example after a resize.
            if (mGradientBrush == null || (!mGradientBrush.Rectangle.Equals(r))) {
                mGradientBrush = new LinearGradientBrush(r, Color.Gainsboro, Color.AliceBlue, LinearGradientMode.ForwardDiagonal);
            }

            g.FillRectangle(mGradientBrush, r);
        }

        private void DrawBorder(Graphics g, RectangleF r)
        {
            // Truncate turns the float rectangle into whole pixels, as ControlPaint needs.
            ControlPaint.DrawBorder(g, System.Drawing.Rectangle.Truncate(r),
                                    System.Drawing.SystemColors.ActiveBorder, 
                                    System.Windows.Forms.ButtonBorderStyle.Solid);
        }

        private void DrawControl(Graphics g, RectangleF r)
        {
            // Set the bounds of the various controls 
            // Do the labels first
            float midWidth = this.Width/2;
            float x, y, w, h;

            float gap = 5;

            // Top label
            x = midWidth - _topLabel.Width/2 ; 
            // The knob sits 5 pixels below the label's height; that height is 0 when the label is
            // hidden, so the knob then starts at 5.
            y = 5;
            w = (float)this.Width - 2.0f * gap;
            h = (float)_topLabelHeight;
            _topLabel.Bounds = System.Drawing.Rectangle.Truncate(new RectangleF(x, y, w, h));

            // Do the knob bounds
            x = midWidth - _controlKnob.Width/2 ; 
            y = (float)_topLabelHeight + 5;
            w = (float)_controlKnob.Width;
            h = (float)_controlKnob.Height ;
            _controlKnob.Bounds = System.Drawing.Rectangle.Truncate(new RectangleF(x, y, w, h)) ;
            
            // Now do the spinner bounds
            x = midWidth - _controlSpinner.Width/2 ; 
            // The spinner is anchored to the bottom edge, gap pixels above it.
            y = (float)this.Height - gap - (float)_controlSpinner.Height;
            w = (float)this.Width - gap * 2.0f;
            h = (float)_controlSpinner.Height ;

            _controlSpinner.Bounds = System.Drawing.Rectangle.Truncate(new RectangleF(x, y, w, h)) ;
        }

        #endregion
    }
}
