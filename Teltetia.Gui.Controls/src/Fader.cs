using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Teltetia.Gui.Controls
{
    public class Fader : UserControl
    {
        // These constants specify distances we use in drawing / updating the fader
        private const float _verticalEdgeBuffer             = 5f;
        private const float _horizontalEdgeBuffer           = 5f;
        private const float _BottomBoxToTickSpacing         = 15f;
        private const float _TopBoxToTickSpacing            = 17f;
        private const float _topBoxHeight                   = 22f;
        private const float _bottomBoxHeight                = 22f;
        private const float _tickToFaderSpacing             = 1f;
        private const float _textToTickSpacing              = 1f;

        private float _tickHeight                           = 0f;
        private float topOfLine                             = 0f;
        private bool _mouseDown                             = false;

        // Where we're tracking the val
        private float _thumbTrackDelta                      = 0f;
        private float _thumbTrackTop                        = 0f;
        private float _topOfFaderRange                      = 0f;
        private float _bottomOfFaderRange                   = 0f;
        private float tickWidth                             = 0f;
        private float startOfTicks                          = 0f;
        private float centreOfControl                       = 0f;

        // Resources
        private Bitmap _activeThumbTrack;
        private Bitmap _disabledTrack;
        private Bitmap _thumbTrack;

        // The ticks to be shown on the fader
        private TickPointCollection _faderTickPoints;

        // Our fader value
        private double _faderValue                          = 0.0;

        // Associated NumericUpDown entry used to set the fader value numerically
        protected NumericSpin _valueEntry                   = null;
        private string _topString                            = "Fader";
        private string _bottomString                         = string.Empty;
        private string _faderMutedString                     = string.Empty;

        // Track where updates are coming from so that we don't infinitely update ourselves from a series of events
        private UpdateSource _updateSource                  = UpdateSource.None;
        private bool _displayMuted                           = true;

        // Our brushes
        //
        private Brush _blackBrush                           = null;
        private Brush _darkGreyBrush                        = null;
        private Brush _lightGreyBrush                       = null;
        private SolidBrush _topBoxBrush                     = null;
        private SolidBrush _bottomBoxBrush                  = null;
        private Pen _blackPen                               = null;
        private Pen _darkGreyPen                            = null;
        private Pen _lightGreyPen                           = null;

        // Colours for the top and bottom boxes, on which the featured indicators are displayed
        private Color _topBoxColour                         = Color.Thistle;
        private Color _bottomBoxColour                      = Color.MediumAquamarine;

        public event FaderValueChanged ValueChanged;

        public Fader() : base()
        {
            SetStyle(ControlStyles.UserPaint
                | ControlStyles.Opaque
                | ControlStyles.Selectable
                | ControlStyles.UserMouse
                | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer
                , true
            );

            // Our fader ticks
            _faderTickPoints = new TickPointCollection();
            _faderTickPoints.Add(new TickPoint(+18));
            _faderTickPoints.Add(new TickPoint(  0));
            _faderTickPoints.Add(new TickPoint(-20));
            _faderTickPoints.Add(new TickPoint(-40));
            _faderTickPoints.Add(new TickPoint(-60));
            _faderTickPoints.Add(new TickPoint(-80));
            _faderTickPoints.Add(new TickPoint(-100));

            // Other variables
            _activeThumbTrack    = Teltetia.Gui.Controls.Properties.Resources.FaderNarrowKnob;
            _disabledTrack       = Teltetia.Gui.Controls.Properties.Resources.FaderNarrowDisabled;
            _thumbTrack          = _activeThumbTrack;

            Font = new Font("Tahoma", 7f);

            // Create the NumericUpDown and populate its range
            _valueEntry = new NumericSpin();
            _valueEntry.Minimum = _faderTickPoints[_faderTickPoints.Count - 1].Value;
            _valueEntry.Maximum = _faderTickPoints[0].Value;
            _valueEntry.Increment = 0.5f;
            _valueEntry.SpinChanged += new EventHandler(this.OnNumericSpinChanged);
            _valueEntry.BackColor = Color.LightBlue;
            Controls.Add(_valueEntry);

            // Initialise our brushes
            _blackBrush = new SolidBrush(Color.Black);
            _darkGreyBrush = new SolidBrush(Color.DarkGray);
            _lightGreyBrush = new SolidBrush(Color.LightGray);
            _topBoxBrush = new SolidBrush(_topBoxColour);
            _bottomBoxBrush = new SolidBrush(_bottomBoxColour);
            _blackPen = new Pen(_blackBrush, 1);
            _darkGreyPen = new Pen(_darkGreyBrush, 1);
            _lightGreyPen = new Pen(_lightGreyBrush, 1);
        }

        public Fader(TickPointCollection pointList, TickPoint defaultPoint) : this()
        {
            // Override the simple ticks if we're provided with points
            FaderTickPoints = pointList;
            DefaultFaderTickPoint = defaultPoint;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _blackBrush.Dispose();
                _darkGreyBrush.Dispose();
                _lightGreyBrush.Dispose();
                _topBoxBrush.Dispose();
                _bottomBoxBrush.Dispose();
                _blackPen.Dispose();
                _darkGreyPen.Dispose();
                _lightGreyPen.Dispose();
                _valueEntry.Dispose();
            }
            base.Dispose(disposing);
        }

        [Browsable(true), Category("Header and Footer")]
        public string FaderMutedString
        {
            get
            {
                return _faderMutedString;
            }
            set
            {
                _faderMutedString = value;
            }
        }

        // Note that this is not browsable as we do not want this stored into the designer initialise component code
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TickPointCollection FaderTickPoints
        {
            get
            {
                return _faderTickPoints;
            }
            set
            {
                // Check for null and also whether we're actually populating anything
                if (value == null)
                {
                    throw new ArgumentNullException("FaderTickPoints");
                }
                if (value.Count > 0)
                {
                    _faderTickPoints = value;
                    // The fader range must be recomputed before the default point and the value
                    // are derived from it.
                    UpdateFaderBoundary();

                    // Default the fader to the nominal value
                    DefaultFaderTickPoint = _faderTickPoints[0];

                    // Set the max/min so that we only allow setting reasonable values in the NUpDown
                    float max = 10000;
                    float min = -10000;

                    // After this loop, "min" holds the largest tick value and "max" the smallest.
                    // That is why the assignments below cross over, so that Maximum gets the top
                    // of the scale and Minimum the bottom.
                    for (int i = 0; i < value.Count; i++)
                    {
                        if (value[i].Value > min)
                        {
                            min = value[i].Value;
                        }
                        if (value[i].Value < max)
                        {
                            max = value[i].Value;
                        }
                        // A tick whose text is "Inf" makes the spinner mutable. It is never reset
                        // to false here, even if a later tick list has no such entry.
                        if (value[i].Text == "Inf")
                        {
                            _valueEntry.Mutable = true;
                        }
                    }

                    _valueEntry.Maximum = min;
                    _valueEntry.Minimum = max;

                    RecomputeFaderValue();
                    Invalidate(ClientRectangle);
                }
                else
                {
                    throw new ArgumentException("FaderTickPoints is empty");
                }
            }
        }

        // Note that this is not browsable as we do not want this stored into the designer initialise component code
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TickPoint DefaultFaderTickPoint
        {
            set
            {
                // Determine where we are going to position the fader
                if (value == null)
                {
                    throw new ArgumentNullException("DefaultFaderTickPoint");
                }

                for (int i = 0; i < _faderTickPoints.Count; i++)
                {
                    if (_faderTickPoints[i].Value == value.Value)
                    {
                        // Fix the tick height (in case it's not initialised yet)
                        if (_tickHeight == 0)
                        {
                            // If the control has not been painted yet, _tickHeight is still zero.
                            // It is derived here from Height, using the same formula as
                            // DrawControl, so it is usable before the first
                            // paint. With a single tick this divides by zero.
                            _tickHeight = (Height - 2 * _verticalEdgeBuffer - _topBoxHeight - _bottomBoxHeight - _TopBoxToTickSpacing - _BottomBoxToTickSpacing) / (_faderTickPoints.Count - 1);
                        }

                        // Position the top of the thumb track accordingly
                        _thumbTrackTop = _topOfFaderRange + (float)((double)(_faderTickPoints[0].Value - value.Value) / (_faderTickPoints[0].Value - _faderTickPoints[_faderTickPoints.Count - 1].Value) * (_bottomOfFaderRange - _topOfFaderRange));
                        break;
                    }
                    else if (i == _faderTickPoints.Count - 1)
                    {
                        // We reached the end of the list of fader ticks. We didn't find our value
                        throw new ArgumentOutOfRangeException("DefaultFaderTickPoint");
                    }
                }

                // Recompute the fader value and cause a redraw
                RecomputeFaderValue();
                Value = value.Value;
                Invalidate(ClientRectangle);
            }
        }

        [Browsable(true), Category("Header and Footer")]
        public string TopString
        {
            get
            {
                return this._topString;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("TopString");
                }

                this._topString = value;
                this.Invalidate(this.ClientRectangle);
            }
        }

        [Browsable(false)]
        public NumericSpin Spinner
        {
            get
            {
                return this._valueEntry;
            }
        }

        [Browsable(true), Category("Header and Footer")]
        public string BottomString
        {
            get
            {
                return this._bottomString;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("BottomString");
                }

                this._bottomString = value;
                this.Invalidate(this.ClientRectangle);
            }
        }

        [Browsable(false)]
        public double Value
        {
            get
            {
                return this._faderValue;
            }
            set
            {
                // Clamp the value between the maximum and minimum
                if ((_faderValue != value) && 
                    (value <= _faderTickPoints[0].Value) && 
                    (value >= _faderTickPoints[_faderTickPoints.Count - 1].Value))
                {
                    _faderValue = value;

                    // UpdateSource.None means neither the mouse nor the spinner started this
                    // change, so the change is reported as programmatic. Marking the source as
                    // ValueSet also stops the spinner's change handler from writing the value
                    // back.
                    if (_updateSource == UpdateSource.None)
                    {
                        // We're being asked to update the fader from an external source
                        _updateSource = UpdateSource.ValueSet;
                        OnValueChanged(EventSource.Programmatic);
                    }
                    else
                    {
                        OnValueChanged(EventSource.User);
                    }
                }
                // The source is cleared on every call, even a rejected one, so the next set is
                // treated as a fresh change.
                _updateSource = UpdateSource.None;
            }
        }

        // Forms a 0 - 255 scale (coded into a 32-bit value because this interface is used to setup CSB crossfades) by adjusting the value in terms of dB
        [Browsable(false)]
        public UInt32 ValueOn0To255Scale
        {
            get
            {
                // Each dB step is 2 units, and the spinner maximum maps to 255. Example: with
                // Maximum = 18, a value of 18 gives 255, 0 gives 219, and -100 gives 19. Results
                // below 0 are floored at 0.
                double valueIn0To255Scale   = 255 - (_valueEntry.Maximum * 2) + (Value * 2);

                if (valueIn0To255Scale < 0)
                {
                    valueIn0To255Scale = 0;
                }

                // Convert.ToUInt32 rounds to the nearest integer, so half-dB values round to an
                // even number.
                return Convert.ToUInt32(valueIn0To255Scale);
            }

            set
            {
                // Compute the closest point matching the 0 - 255 value
                Value = (Convert.ToDouble(value) - 255 + (_valueEntry.Maximum * 2)) / 2;
            }
        }

        [Browsable(true), Category("Header and Footer")]
        public Color TopBoxColour
        {
            get
            {
                return _topBoxColour;
            }
            set
            {
                _topBoxColour = value;
                _topBoxBrush.Dispose();
                _topBoxBrush = new SolidBrush(_topBoxColour);
                Invalidate(ClientRectangle);
            }
        }

        [Browsable(true), Category("Header and Footer")]
        public Color BottomBoxColour
        {
            get
            {
                return _bottomBoxColour;
            }
            set
            {
                _bottomBoxColour = value;
                _bottomBoxBrush.Dispose();
                _bottomBoxBrush = new SolidBrush(_bottomBoxColour);
                Invalidate(ClientRectangle);
            }
        }

        [Browsable(true), Category("Header and Footer")]
        public bool DisplayMuted
        {
            get
            {
                return _displayMuted;
            }
            set
            {
                _displayMuted = value;
            }
        }

        [Browsable(false)]
        public override Size MinimumSize
        {
            get
            {
                // Obsolete the standard minimum size and present a custom one based on our height and the number of tick points
                //   + 86 height for all boxes (and spacing) on the Fader
                //   + one text height for each tick point
                if (_faderTickPoints != null)
                {
                    SizeF size;
                    using (Graphics g = CreateGraphics())
                    {
                        size = g.MeasureString(_topString, Font);
                    }
                    // Example: with the seven default ticks and a text height of 12, the height is
                    // 86 + 12 * 7 = 170.
                    return new Size(49, (int)(86 + size.Height * _faderTickPoints.Count));
                }
                else
                {
                    return new Size(48, 136);
                }
            }
            set
            {
            }
        }

        protected override Size DefaultMinimumSize
        {
            get
            {
                return MinimumSize;
            }
        }

        private void OnNumericSpinChanged(object sender, EventArgs e)
        {
            // Only take the spinner value if the change did not originate from the fader itself
            if (_updateSource != UpdateSource.ValueSet && _updateSource != UpdateSource.MouseMoved)
            {
                _updateSource = UpdateSource.NumericUpDown;
                // Setting Value here, with the source NumericUpDown, makes OnValueChanged skip
                // writing back to the spinner.
                Value = _valueEntry.Value;
            }
        }

        private void OnValueChanged(EventSource source)
        {
            // Redisplay the value in the numeric control, and the position of the fader
            UpdateNumericUpDown(this, source, _faderValue);
            UpdateFader(this, source, _faderValue);

            // Trigger the event
            if (this.ValueChanged != null)
            {
                this.ValueChanged(this, source, _faderValue);
            }
        }
        
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (_mouseDown)
            {
                // Update the mouse traveled position
                _updateSource = UpdateSource.MouseMoved;
                // _thumbTrackDelta keeps the grab offset. Because of it, the thumb does not jump
                // so that its top sits under the cursor.
                _thumbTrackTop = e.Y + _thumbTrackDelta;

                // Ensure that the thumb track is positioned on the fader
                ClampThumbTrack();
                RecomputeFaderValue();
                // Refresh paints immediately. UpdateFader skips its own refresh for mouse moves,
                // so this is the only repaint during a drag.
                this.Refresh();
            }
        }


        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Start tracking the mouse if we press it while the mouse is over our thumbtrack
            // We want it centre to centre with the large ticks gap, so we add in width and the edge buffer
            RectangleF r = new RectangleF(startOfTicks + tickWidth + _tickToFaderSpacing - _thumbTrack.Width / 4, _thumbTrackTop, _thumbTrack.Width, _thumbTrack.Height);

            if (MouseInRect(e, r))
            {
                _thumbTrackDelta = _thumbTrackTop - e.Y;
                _mouseDown = true;
            }

            // Call our base for completeness sake
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Disable the mouse tracking
            _mouseDown = false;

            // Clears a MouseMoved source that may be left over when the last move produced no
            // value change.
            _updateSource = UpdateSource.None;

            // Call our base for completeness sake
            base.OnMouseUp(e);
        }

        protected override void OnResize(EventArgs e)
        {
            // Only the range is updated here. The thumb position is recomputed from Value on the
            // next paint.
            UpdateFaderBoundary();
            base.OnResize(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            DrawBackground(e.Graphics, (RectangleF)ClientRectangle);
            DrawControl(e.Graphics, (RectangleF)ClientRectangle);
            DrawBorder(e.Graphics, (RectangleF)ClientRectangle);
        }

        // Event handlers, updating to new fader values
        private void UpdateNumericUpDown(object source, EventSource s, double value)
        {
            if (_updateSource != UpdateSource.NumericUpDown)
            {
                // This writes Value, not the value parameter, and narrows it to a float for the
                // spinner.
                _valueEntry.Value = Convert.ToSingle(Value);
            }
        }

        private void UpdateFader(object source, EventSource s, double value)
        {
            if (_updateSource != UpdateSource.MouseMoved)
            {
                Refresh();
            }
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            // Enabled can change from another thread. The call is re-posted to the UI thread
            // before any images are swapped.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<EventArgs>(OnEnabledChanged), e);
                return;
            }

            if (Enabled)
            {
                _thumbTrack = _activeThumbTrack;
                Invalidate(ClientRectangle);
            }
            else
            {
                _thumbTrack = _disabledTrack;
                Invalidate(ClientRectangle);
            }
            base.OnEnabledChanged(e);
        }

        // Fader font event handlers
        private void UpdateFaderBoundary()
        {
            // Bottom of track should be adjusted to compensate for the default size of the track. 
            //   Tick spacings from top and bottom of fader ensure that the tracks do not extend over the safe zones on the fader.
            _topOfFaderRange = _verticalEdgeBuffer + _topBoxHeight + _TopBoxToTickSpacing - _thumbTrack.Height / 2;
            _bottomOfFaderRange = Height - (_verticalEdgeBuffer + _bottomBoxHeight + _BottomBoxToTickSpacing) - _thumbTrack.Height / 2;
        }

        private void RecomputeFaderValue()
        {
            // Recomputes the dB value based on the track position
            //

            // Compute the position of the fader thumb track in [0,1]
            double faderRange = _bottomOfFaderRange - _topOfFaderRange;
            // Example: if the thumb top equals _topOfFaderRange, the position is 0. If it equals
            // _bottomOfFaderRange, the position is 1.
            double faderPosition = (_thumbTrackTop - _topOfFaderRange) / faderRange;

            // Compute the dB value of the fader using calibration computed by looking at the range of values the tick list spans
            TickPoint tickMax = FaderTickPoints[0];
            TickPoint tickMin = FaderTickPoints[0];

            foreach (TickPoint point in FaderTickPoints)
            {
                if (point.Value > tickMax.Value)
                {
                    tickMax = point;
                }
                if (point.Value < tickMin.Value)
                {
                    tickMin = point;
                }
            }

            // Compute our fader spread and nominal point extremes
            double delta = tickMax.Value - tickMin.Value;
            // With the defaults, delta is 18 - (-100) = 118 and nominal is the top value 18. So
            // position 0 gives 18 and position 1 gives 18 - 118 = -100, which is a linear mapping
            // over the whole span.
            double nominal = tickMax.Value;

            // Compute the newly adjusted value of the fader
            Value = RoundToNearestPoint5(nominal - delta * faderPosition);
        }

        // Compute the track position of the fader from the dB value
        //
        private void RecomputeFaderPosition()
        {
            // Position the thumb track on the fader according to the current value
            if (_faderTickPoints.Count < 2)
            {
                return;
            }

            // Find the two points that we sit between. Start from the top of the range
            int start = 0;
            // The loop stops at Count - 2 so that start + 1 is always valid. A value at the bottom
            // tick falls into the last segment.
            for (start = 0; start < _faderTickPoints.Count - 2; start++)
            {
                if (Value <= _faderTickPoints[start].Value && Value > _faderTickPoints[start + 1].Value)
                {
                    break;
                }
            }

            // Compute the range of the fader covered by the boundary we've computed, and the size of the range overall
            //
            double boundary = _faderTickPoints[start].Value - _faderTickPoints[start + 1].Value;
            double overallRange = _faderTickPoints[0].Value - _faderTickPoints[_faderTickPoints.Count - 1].Value;

            // Compute the distance of our dB value into the boundary
            double valueIntoBoundary = _faderTickPoints[start].Value - Value;

            // Size of the fader in pixels
            double totalFaderSize = _bottomOfFaderRange - _topOfFaderRange;

            // Height displayed inside our region in pixels
            double sizeInsideRange = boundary / overallRange * totalFaderSize;

            // Height of the boundary before our region in the fader
            double heightBeforeRange = (_faderTickPoints[0].Value - _faderTickPoints[start].Value) / overallRange * totalFaderSize;

            // Scale our distance into the boundary into the fader space
            double valueFaderBoundary = valueIntoBoundary / boundary * sizeInsideRange;

            // Compute the position of the top of the fader
            double positionOnFader = _topOfFaderRange + heightBeforeRange + valueFaderBoundary;

            _thumbTrackTop = (float)positionOnFader;
        }

        private void ClampThumbTrack()
        {
            // Sometimes we snap past the min/max range. Correct this
            if (_thumbTrackTop < _topOfFaderRange)
            {
                _thumbTrackTop = _topOfFaderRange;
            }
            if (_thumbTrackTop > _bottomOfFaderRange)
            {
                _thumbTrackTop = _bottomOfFaderRange;
            }
        }

        // Paint all the bits and pieces
        private void DrawBackground(Graphics g, RectangleF r)
        {
            LinearGradientBrush b = new LinearGradientBrush(r, Color.Gainsboro, Color.AliceBlue, LinearGradientMode.ForwardDiagonal);
            g.FillRectangle(b, r);
        }

        private void DrawControl(Graphics g, RectangleF r)
        {
            StringFormat right = new StringFormat();
            right.Alignment = StringAlignment.Far;

            // Integer division on Width: for a width of 49, tickWidth is 7 and startOfTicks is 7 +
            // 19 = 26.
            tickWidth           = 3 * Width / 20;
            startOfTicks        = 7 + 8 * Width / 20;
            centreOfControl     = Width / 2;
            float totalBoxWidth = this.Width - 10.0f;

            // Fix up bold font drawing
            Font boxFont = new Font("Tahoma", 7f, FontStyle.Bold);

            //
            // Draw the top box and top text
            //
            RectangleF topBox = new RectangleF(_horizontalEdgeBuffer, _verticalEdgeBuffer, totalBoxWidth, _topBoxHeight);
            SizeF topTextSize = g.MeasureString(_topString, Font, (int)topBox.Width, new StringFormat(StringFormatFlags.NoWrap));
            // The text is centred by offsetting it by half the spare width of the box.
            int even = (int)topBox.Width - (int)topTextSize.Width;
            RectangleF topText = new RectangleF(
                (topBox.Left - 1 + even / 2),
                (_verticalEdgeBuffer + (_topBoxHeight - topTextSize.Height) / 2),
                topBox.Width - even / 2 + 1,
                topTextSize.Height + 1
            );

            // Draw the top box
            using (SolidBrush topBrush = new SolidBrush(Color.LightSteelBlue))
            {
                using (Pen topPen = new Pen(SystemColors.ActiveBorder))
                {
                    g.DrawRectangle(topPen, Rectangle.Truncate(topBox));
                    // The fill is inset by one pixel so that the border drawn above stays visible.
                    g.FillRectangle(topBrush, topBox.Left + 1, topBox.Top + 1, topBox.Width - 1, topBox.Height - 1);
                    g.DrawString(_topString, boxFont, Brushes.MidnightBlue, topText, new StringFormat());
                }
            }

            // Compute spacing for ticks
            topOfLine = topBox.Bottom + _TopBoxToTickSpacing;
            float fullLineHeight = Height - 2 * _verticalEdgeBuffer - _topBoxHeight - _bottomBoxHeight - _TopBoxToTickSpacing - _BottomBoxToTickSpacing;
            // Evenly spaced tick lines; this is used for the tall tick legs, not for the label
            // positions.
            _tickHeight = fullLineHeight / (_faderTickPoints.Count - 1);
            float maxWidth = 0f;

            // Determine the maximum and minimum tick point ranges in order to calculate the fractional positions of the tick points based on the maximum and minimum.
            //   This gives us appropriate spacing of the tick points.
            TickPoint tickMax = FaderTickPoints[0];
            TickPoint tickMin = FaderTickPoints[0];

            foreach (TickPoint point in FaderTickPoints)
            {
                if (point.Value > tickMax.Value)
                {
                    tickMax = point;
                }
                if (point.Value < tickMin.Value)
                {
                    tickMin = point;
                }
            }

            double deltaTickPointValues = tickMax.Value - tickMin.Value;

            // For each tick point, draw its text and its ticks
            float blockMultiplier = 0;
            float scrollMultiplier = 0;   
            for (int i = 0; i < _faderTickPoints.Count; i++)
            {
                // Position values for tick and fader track position
                float tickPosY = (i) * _tickHeight + topOfLine;
                // Labels use the cumulative dB share (blockMultiplier), so they line up with the
                // segment mapping in RecomputeFaderPosition.
                float scrollY = fullLineHeight * blockMultiplier + topOfLine;

                // Ticks text
                TickPoint tick = _faderTickPoints[i];
                if (!string.IsNullOrEmpty(tick.Text))
                {
                    SizeF size = g.MeasureString(tick.Text, Font);
                    if (tick.Text == "Inf")
                    {
                        // This label is moved up three pixels and drawn in a different font from
                        // the other labels.
                        RectangleF tickRectangle = new RectangleF(startOfTicks - size.Width - 1, scrollY - size.Height / 2 - 3, size.Width + 1, size.Height + 1);
                        Font infinityFont = new Font("Symbol", Font.Size + 2);
                        g.DrawString("¥", infinityFont, _blackBrush, tickRectangle, right);
                        infinityFont.Dispose();
                    }
                    else
                    {
                        RectangleF tickRectangle = new RectangleF(startOfTicks - size.Width - 1, scrollY - size.Height / 2, size.Width + 1, size.Height + 1);
                        g.DrawString(tick.Text, Font, _blackBrush, tickRectangle, right);
                    }

                    if (size.Width > maxWidth)
                    {
                        maxWidth = size.Width;
                    }
                }
                else
                {
                    SizeF size = g.MeasureString(tick.Value.ToString(), Font);
                    RectangleF tickRectangle = new RectangleF(startOfTicks - size.Width - 1, scrollY - size.Height / 2, size.Width + 1, size.Height + 1);
                    g.DrawString(tick.Value.ToString(), Font, _blackBrush, tickRectangle, right);
                    if (size.Width > maxWidth)
                    {
                        maxWidth = size.Width;
                    }
                }

                // Now it's time to draw the yokes!
                g.DrawLine(_lightGreyPen, startOfTicks, scrollY, (float)(startOfTicks + tickWidth * 0.1), scrollY);
                g.DrawLine(_lightGreyPen, startOfTicks, scrollY + 1, (float)(startOfTicks + tickWidth * 0.1), scrollY + 1);
                g.DrawLine(_darkGreyPen, (float)(startOfTicks + tickWidth * 0.1), scrollY, (float)(startOfTicks + tickWidth * 0.9), scrollY);
                g.DrawLine(_darkGreyPen, (float)(startOfTicks + tickWidth * 0.1), scrollY + 1, (float)(startOfTicks + tickWidth * 0.9), scrollY + 1);

                // Draw the big N big ticks!
                float tickX = startOfTicks + tickWidth + 1 + (_thumbTrack.Width / 4) - 1;
                if (i == 0)
                {
                    // Top edge the ticks
                    g.DrawLine(_lightGreyPen, tickX, topOfLine, tickX, topOfLine + _tickHeight / 2);
                    g.DrawLine(_blackPen, tickX + 1, topOfLine, tickX + 1, topOfLine + _tickHeight / 2);
                    g.DrawLine(_blackPen, tickX + 2, topOfLine, tickX + 2, topOfLine + _tickHeight / 2);
                }
                else if (i == _faderTickPoints.Count - 1)
                {
                    // Bottom edge the ticks
                    g.DrawLine(_lightGreyPen, tickX, tickPosY - _tickHeight / 2, tickX, tickPosY);
                    g.DrawLine(_blackPen, tickX + 1, tickPosY - _tickHeight / 2, tickX + 1, tickPosY);
                    g.DrawLine(_blackPen, tickX + 2, tickPosY - _tickHeight / 2, tickX + 2, tickPosY);
                }
                else
                {
                    // Draw 2 legs of ticks for regular ticks
                    g.DrawLine(_lightGreyPen, tickX, tickPosY - _tickHeight / 2, tickX, tickPosY + _tickHeight / 2);
                    g.DrawLine(_blackPen, tickX + 1, tickPosY - _tickHeight / 2, tickX + 1, tickPosY + _tickHeight / 2);
                    g.DrawLine(_blackPen, tickX + 2, tickPosY - _tickHeight / 2, tickX + 2, tickPosY + _tickHeight / 2);
                }

                // Increment our position in the fader vertically
                float deltaTicks = 0;
                if (i < _faderTickPoints.Count - 1)
                {
                    deltaTicks = _faderTickPoints[i].Value - _faderTickPoints[i + 1].Value;
                }

                // Example: from 18 to 0 on the default scale, 18 / 118 of the line height is
                // added.
                blockMultiplier = deltaTicks / (float)deltaTickPointValues + blockMultiplier;
            }

            // Reposition the NUpDown box
            float numericX      = centreOfControl - _valueEntry.Width / 2;
            float numericY      = this.Height - _verticalEdgeBuffer - _valueEntry.Height + 1;
            float numericWidth  = totalBoxWidth;
            float numericHeight = _valueEntry.Height;

            // Place where we were told to !
            _valueEntry.Bounds = Rectangle.Truncate(new RectangleF(numericX, numericY, numericWidth, numericHeight));

            //
            // Draw the bottom box and text
            //
            SizeF bottomTextSize = g.MeasureString(_bottomString, Font);
            topText = new RectangleF(
                startOfTicks - bottomTextSize.Width - 1,
                this.Height - _verticalEdgeBuffer - _bottomBoxHeight - _BottomBoxToTickSpacing / 2 + 2 - bottomTextSize.Height / 2,
                bottomTextSize.Width + 1,
                bottomTextSize.Height + 1
            );

            g.DrawString(_bottomString, Font, _blackBrush, topText, right);

            // Draw the fader
            RecomputeFaderPosition();

            float trackX = startOfTicks + tickWidth + 1 - (_thumbTrack.Width / 4);
            g.DrawImage(_thumbTrack, new PointF(trackX, _thumbTrackTop));

            // If we have focus, draw our focus rectangle
            if (ContainsFocus)
            {
                FocusPaint drawFocus = new FocusPaint(Rectangle.Truncate(new RectangleF(trackX - 1, _thumbTrackTop - 1, _thumbTrack.Width + 1, _thumbTrack.Height + 1)));
                drawFocus.DrawFocus(g, 2.0f);
                drawFocus.Dispose();
            }
        }

        private void DrawBorder(Graphics g, RectangleF r)
        {
            ControlPaint.DrawBorder(g, Rectangle.Truncate(r), SystemColors.ActiveBorder, ButtonBorderStyle.Solid);
        }

        // Support functions
        //

        private double RoundToNearestPoint5(double d)
        {
            // Round to nearest 0.5
            double value = Math.Floor(d);
            if (d >= value + 0.5)
            {
                value += 0.5;
            }
            return value;
        }

        private bool MouseInRect(MouseEventArgs e, RectangleF r)
        {
            // Edges count as inside.
            return (r.Left <= e.X && r.Left + r.Width >= e.X && r.Top <= e.Y && r.Top + r.Height >= e.Y);
        }
    }


    [Serializable]
    public class TickPoint
    {
        #region Private Fields

        private int _value;

        private string _text = string.Empty;

        #endregion

        #region Constructors

        public TickPoint()
        {
        }

        public TickPoint(int value)
        {
            Value = value;
        }

        public TickPoint(int value, string text)
        {
            Value = value;
            Text = text;
        }

        #endregion

        #region Public Properties

        public int Value
        {
            get { return _value; }
            set { _value = value; }
        }

        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }

        #endregion
    }

    public class TickPointCollection : CollectionBase
    {
        #region Constructors

        public TickPointCollection()
        {
        }

        #endregion

        #region Public Properties

        public TickPoint this[int index]
        {
            get
            {
                // An empty list returns null for any index, while a non-empty list throws on an
                // out-of-range index.
                return List.Count > 0 ? (TickPoint)List[index] : null;
            }

            set
            {
                List[index] = value;
            }
        }

        public int this[TickPoint item]
        {
            get
            {
                return List.IndexOf(item);
            }
        }

        #endregion

        #region Public Methods

        public virtual int Add(TickPoint item)
        {
            // Null items are refused, and -1 is returned for them.
            if (item != null)
            {
                return List.Add(item);
            }
            else
            {
                return -1;
            }
        }

        public bool Contains(TickPoint item)
        {
            return List.Contains(item);
        }

        public virtual void Remove(TickPoint item)
        {
            List.Remove(item);
        }

        public int IndexOf(TickPoint item)
        {
            return List.IndexOf(item);
        }

        #endregion
    }

    #region Classes

    internal sealed class FocusPaint : IDisposable
    {
        #region Private Fields

        private LinearGradientBrush _brushFocus;

        private Pen _penFocus;

        #endregion

        #region Constructors

        public FocusPaint(RectangleF r)
        {
            // Create the supporting objects
            _brushFocus = CreateFocusBrush(r);

            // A null brush here would leave the pen with nothing to use.
            if (_brushFocus == null)
            {
                throw new NullReferenceException("FocusPaint");
            }

            // Create a pen to draw with
            _penFocus = new Pen(_brushFocus, 1);
        }

        #endregion

        #region Public Methods

        public void Dispose()
        {
            if (_penFocus != null)
            {
                _penFocus.Dispose();
            }

            if (_brushFocus != null)
            {
                _brushFocus.Dispose();
            }
        }

        public void DrawFocus(System.Drawing.Graphics g, float penWidth)
        {
            // Set the pen width if required
            if (penWidth > 0)
            {
                _penFocus.Width = penWidth;
            }
            else
            {
                _penFocus.Width = 1;
            }

            // Draw out the rectangle known
            float focusX = _brushFocus.Rectangle.X + penWidth / 2;
            float focusY = _brushFocus.Rectangle.Y + penWidth / 2;
            float focusW = _brushFocus.Rectangle.Width - penWidth;
            float focusH = _brushFocus.Rectangle.Height - penWidth;

            g.DrawRectangle(_penFocus, focusX, focusY, focusW, focusH);
        }
        #endregion

        #region Public Properties

        public RectangleF FocusRect
        {
            get {
                return _brushFocus.Rectangle;
            }
            set
            {
                // Change the brush
                if (_brushFocus != null)
                {
                    _brushFocus.Dispose();
                }

                // The pen keeps the brush it was created with, so changing this only affects the
                // rectangle used by DrawFocus.
                _brushFocus = CreateFocusBrush(value);

                if (_brushFocus == null)
                {
                    throw new NullReferenceException("FocusRect");
                }
            }
        }
        #endregion

        // Create a linear brush to draw focus rectangle make with
        #region Private Methods

        private LinearGradientBrush CreateFocusBrush(RectangleF r)
        {
            // Load colours
            Color leftColour = Color.PowderBlue;
            Color rightColour = Color.SteelBlue;

            // An angle of 90 makes the gradient run from top to bottom.
            return new LinearGradientBrush(r, leftColour, rightColour, 90);
        }

        #endregion
    }

    #endregion
}
