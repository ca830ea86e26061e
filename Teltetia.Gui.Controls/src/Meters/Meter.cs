/*
 * Draws a vertical bar meter as a Windows Forms control: a title box on top, a column of labelled
 * ticks, a gradient bar whose length follows Value, and a bottom box printing Value to one
 * decimal. Setting Value clamps it to the first and last tick, raises ValueChanged and
 * invalidates. OnPaint then maps the value to a fraction of the bar through the tick list, giving
 * each gap between neighbouring ticks an equal share of the height. Layout rectangles and gradient
 * brushes are cached and rebuilt only when _recalculateForResize is set by a resize or a new
 * blend. When DisplayPeakLevel is on, two Windows Forms timers hold the highest value for
 * PeakLevelSenseTime ms and then lower a one-pixel marker step by step until it meets the current
 * value.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

#endregion

namespace Teltetia.Gui.Controls.Meters
{
    #region Busier Definitions

    /// <summary>
    /// Relies on the tick list being ordered with the top of the scale first: the percentage
    /// mappers and the start values picked for Level and Reduction all treat index 0 as the top and
    /// the last index as the bottom.
    /// </summary>
    public class Meter : UserControl
    {
        #region MyRegion

        /// <summary>
        /// Preset names accepted by GetMeterColorBlend; Red and any value not listed fall into the
        /// same default branch.
        /// </summary>
        public enum DefaultMeterColorBlend
        {
            WelvitecGreenYellowRed,
            GreenYellowRed,
            LightBlue,
            DarkBlue,
            Red,
            Orange,
            SolidDeepSkyBlue,
        }

        #endregion

        #region Define

        /// <summary>
        /// Layout spacings in pixels. The vertical ones are summed in DrawControl and MinimumSize
        /// to find the height left for ticks, which is Height minus 70 with these values.
        /// </summary>
        private const float _verticalEdgeBuffer = 5f;
        private const float _horizontalEdgeBuffer = 5f;
        private const float _BottomBoxToTickSpacing = 10f;
        private const float _TopBoxToTickSpacing = 10f;
        private const float _topBoxHeight = 22f;
        private const float _bottomBoxHeight = 18f;
        private const float _tickToMeterSpacing = 2f;
        private const float _textToTickSpacing = 2f;
        /// <summary>
        /// Bounds in milliseconds for the hold and fall timers, and in scale units for each fall
        /// step; the matching setters ignore values outside them rather than throwing.
        /// </summary>
        private const int _maxPeakLevelSenseTime = 5000;
        private const int _minPeakLevelSenseTime = 250;
        private const int _maxPeakMarkerFallTime = 500;
        private const int _minPeakMarkerFallTime = 20;
        private const int _maxPeakValueDecrement = 10;
        private const int _minPeakValueDecrement = 1;

        #endregion

        #region Delegates

        /// <summary>
        /// Receives the sender and the stored value after rounding or clamping, not the raw value
        /// that was assigned.
        /// </summary>
        public delegate void MeterValueChanged(object obj, double value);

        #endregion

        #region Events

        /// <summary>
        /// Raised on every assignment to Value, including clamped and unchanged ones; PeakFollower
        /// subscribes here while peak display is on.
        /// </summary>
        public event MeterValueChanged ValueChanged;

        #endregion

        #region Meter Type

        /// <summary>
        /// Level draws the bar growing up from the bottom tick; Reduction draws it growing down
        /// from the top tick.
        /// </summary>
        public enum MeterType
        {
            Level,
            Reduction
        };

        #endregion

        #region Private members

        #region TickPoint References

        /// <summary>
        /// Ordered from the top of the scale to the bottom; the constructor fills it with 18, 0,
        /// -20, -40, -60.
        /// </summary>
        private TickPointCollection _meterTickPoints;

        #endregion

        #region ColorBlend Data

        private ColorBlend _meterColourBlend;

        #endregion

        #region Tick Data

        /// <summary>
        /// Recomputed on every paint in DrawControl: _tickHeight is the pixel gap between
        /// neighbouring ticks, _topOfLine the y of the first tick, and _startOfTicks the x where
        /// tick marks begin.
        /// </summary>
        private float _tickHeight;
        private float _topOfLine;
        private float _tickWidth;
        private float _startOfTicks;
        private float _centreOfControl;

        #endregion

        #region Top Box Data

        private string _topString = "Level";

        #endregion

        #region VU Data

        /// <summary>
        /// _meter is the float rectangle the gradient brushes span; _meterBox is its integer copy,
        /// used for the border and background fills. Both are rebuilt only while
        /// _recalculateForResize is set.
        /// </summary>
        private RectangleF _meter;
        private Rectangle _meterBox;

        #endregion

        #region Meter Value Data

        /// <summary>
        /// Starts at the bottom of the default tick list, so a new Level meter shows an empty bar.
        /// </summary>
        private double _currentValue = -60.0;

        #endregion

        #region Public accessor Data

        private Meter.MeterType _meterStyle;

        #endregion

        #region Colour members

        private Color _interlaceColour = Color.MidnightBlue;
        private Color _topBoxColour = Color.Thistle;
        private Color _bottomBoxColour = Color.MediumAquamarine;

        #endregion

        #region Rendering brushes

        private SolidBrush _topBoxBrush;
        private SolidBrush _bottomBoxBrush;
        private LinearGradientBrush _blueBackBrush;

        #endregion

        #region Caching members

        private Pen _interlacePen;
        /// <summary>
        /// Built for the current _meter rectangle and blend; disposed and recreated together with
        /// _blueBackBrush whenever the layout is recalculated.
        /// </summary>
        private LinearGradientBrush _gradientBrush;

        #endregion

        #region Resizing members

        /// <summary>
        /// Stays true until the next paint has rebuilt the meter rectangles and brushes; OnResize
        /// and the MeterColourBlend setter set it again.
        /// </summary>
        private bool _recalculateForResize = true;

        #endregion

        #region Peaking Parameters

        /// <summary>
        /// _peakValue is where the marker is drawn. _max is the level a new value must exceed to
        /// move the marker up; while the marker falls, _max tracks _peakValue so a rising signal
        /// can catch it.
        /// </summary>
        private Timer _peakTimer;
        private Timer _fallingTimer;
        private float _peakValue = 2.5f;
        private float _max = -99999f;
        private int _peakMarkerFallTime = 30;
        private int _peakLevelSenseTime = 1000;
        private int _peakValueDecrement = 1;
        private bool _displayPeakLevel;

        #endregion

        #endregion

        #region Constructor and Destructor

        public Meter()
        {
            // Opaque skips the system background erase because DrawBackground covers the whole
            // client area. Double buffering, together with doing all painting in WM_PAINT, keeps
            // frequent repaints from flickering.
            this.SetStyle(
                ControlStyles.UserPaint
                | ControlStyles.Opaque
                | ControlStyles.Selectable
                | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer, true);

            // A blend must exist before the first paint, because DrawControl assigns it to the
            // gradient brush.
            this._meterColourBlend = GetMeterColorBlend(DefaultMeterColorBlend.GreenYellowRed);
            this._meterTickPoints = new TickPointCollection();

            this._meterTickPoints.Add(new TickPoint(18));
            this._meterTickPoints.Add(new TickPoint(0));
            this._meterTickPoints.Add(new TickPoint(-20));
            this._meterTickPoints.Add(new TickPoint(-40));
            this._meterTickPoints.Add(new TickPoint(-60));

            this.Font = new Font("Tahoma", 7f);

            this._topBoxBrush = new SolidBrush(this._topBoxColour);
            this._bottomBoxBrush = new SolidBrush(this._bottomBoxColour);

            this._interlacePen = new Pen(this._interlaceColour, 1f);
            // Goes through the property so its setter runs: it unsubscribes PeakFollower and
            // checks the timers, which are still null at this point.
            this.DisplayPeakLevel = false;
        }

        /// <summary>
        /// The blend is applied after this(), so it replaces the GreenYellowRed default. Style is
        /// still Level here, so no reversal happens; setting MeterStyle to Reduction afterwards
        /// reverses this blend.
        /// </summary>
        public Meter(DefaultMeterColorBlend e)
            : this()
        {
            this.MeterColourBlend = GetMeterColorBlend(e);
        }

        /// <summary>
        /// Releases the cached GDI objects this control created: the font, the box brushes, the
        /// interlace pen and both meter brushes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.Font != null)
                    this.Font.Dispose();
                if (this._topBoxBrush != null)
                    this._topBoxBrush.Dispose();
                if (this._bottomBoxBrush != null)
                    this._bottomBoxBrush.Dispose();
                if (this._interlacePen != null)
                    this._interlacePen.Dispose();
                if (this._gradientBrush != null)
                    this._gradientBrush.Dispose();
                if (this._blueBackBrush != null)
                    this._blueBackBrush.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Public Accessors

        public double Value
        {
            get { return this._currentValue; }
            set
            {
                if (this._meterTickPoints == null)
                    return;

                // Peak Hold
                ///// Handled inside the ValueChanged event handler
                // Value
                if (
                    (value >= this._meterTickPoints[0].Value &&
                     value <= this._meterTickPoints[this._meterTickPoints.Count - 1].Value) ||
                    (value <= this._meterTickPoints[0].Value &&
                     value >= this._meterTickPoints[this._meterTickPoints.Count - 1].Value))
                {
                    // The two range tests cover a descending tick list (first tick highest) and an
                    // ascending one. Only in-range values pass through
                    // Utility.RoundToNearestPoint25.
                    this._currentValue = Utility.RoundToNearestPoint25(value);
                    this.OnValueChanged();
                    this.Invalidate(this.ClientRectangle);
                }
                else
                {
                    // Out of range: the value is clamped, without rounding, to whichever end tick
                    // it passed. With the default descending ticks, 25 becomes 18 and -75 becomes
                    // -60; the second branch handles ascending lists the same way.
                    if (this._meterTickPoints[this._meterTickPoints.Count - 1].Value < this._meterTickPoints[0].Value)
                    {
                        if (value >= this._meterTickPoints[0].Value)
                            this._currentValue = this._meterTickPoints[0].Value;
                        else
                            this._currentValue = this._meterTickPoints[this._meterTickPoints.Count - 1].Value;
                    }
                    else
                    {
                        if (value >= this._meterTickPoints[this._meterTickPoints.Count - 1].Value)
                            this._currentValue = this._meterTickPoints[this._meterTickPoints.Count - 1].Value;
                        else
                            this._currentValue = this._meterTickPoints[0].Value;
                    }

                    // The event and repaint happen for clamped values too, so a peak follower
                    // still sees the end value.
                    this.OnValueChanged();
                    this.Invalidate(this.ClientRectangle);
                }
            }
        }

        public Color InterlaceColour
        {
            get { return this._interlaceColour; }
            set
            {
                this._interlaceColour = value;

                // Cache new Pen
                if (this._interlacePen != null)
                    this._interlacePen.Dispose();

                // Takes effect on the next paint; this setter does not invalidate.
                this._interlacePen = new Pen(this._interlaceColour);
            }
        }

        public ColorBlend MeterColourBlend
        {
            get { return this._meterColourBlend; }
            set
            {
                this._meterColourBlend = value;
                // Only marks the cached gradient brush for rebuilding; the new blend shows when
                // the control is next repainted.
                this._recalculateForResize = true;
            }
        }

        public Color TopBoxColour
        {
            get { return this._topBoxColour; }
            set
            {
                this._topBoxColour = value;

                // Update brush
                this._topBoxBrush.Dispose();
                this._topBoxBrush = new SolidBrush(this._topBoxColour);

                // Refresh Ourselves
                this.Invalidate(this.ClientRectangle);
            }
        }

        public Color BottomBoxColour
        {
            get { return this._bottomBoxColour; }
            set
            {
                this._bottomBoxColour = value;

                // Update brush
                this._bottomBoxBrush.Dispose();
                this._bottomBoxBrush = new SolidBrush(this._bottomBoxColour);

                // Refresh Ourselves
                this.Invalidate(this.ClientRectangle);
            }
        }

        public string TopString
        {
            get { return this._topString; }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("Meter:MeterTopString:String");

                // MinimumSize measures this string too, so a longer title raises the control's
                // minimum width.
                this._topString = value;
                this.Invalidate(this.ClientRectangle);
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TickPointCollection TickPoints
        {
            get { return this._meterTickPoints; }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("Meter:TickPoints:List<TickPoint>");
                else if (value.Count > 0)
                {
                    // Value is then reset to the last tick for Level and the first tick for
                    // Reduction, which gives a 0 fill in both mappings. The assignment goes
                    // through the Value setter and raises ValueChanged.
                    this._meterTickPoints = value;

                    if (this.MeterStyle == MeterType.Level)
                        this.Value = this._meterTickPoints[this._meterTickPoints.Count - 1].Value;
                    else
                        this.Value = this._meterTickPoints[0].Value;

                    this.Invalidate(this.ClientRectangle);
                }
                else
                    throw new ArgumentException("Meter:TickPoints:List<TickPoint> is empty!");
            }
        }

        public Meter.MeterType MeterStyle
        {
            get { return this._meterStyle; }
            set
            {
                // If old style was reduction and skin value is set to level (or vice-versa), then swap colours
                if (
                    ((this._meterStyle == MeterType.Level) && (value == MeterType.Reduction)) ||
                    ((this._meterStyle == MeterType.Reduction) && (value == MeterType.Level))

                )
                {
                    // Reverses the current blend so the colour at the bottom moves to the top.
                    // Colours are copied from the far end, the first and last positions are pinned
                    // to 0 and 1, and each inner position adds the gap between two original
                    // positions read from the far end. With GreenYellowRed (positions 0, 0.25,
                    // 0.5, 1), the result is ForestGreen, LimeGreen, Gold, Crimson at 0, 0.25,
                    // 0.5, 1.
                    int colourCount = this.MeterColourBlend.Colors.Length;

                    Color[] temp = new Color[colourCount];
                    float[] tempPositions = new float[colourCount];

                    int j = (colourCount - 1);
                    float oldPos = 0f;

                    for (int i = 0; i < colourCount; i++)
                    {
                        temp[i] = this.MeterColourBlend.Colors[j];

                        // j - 1 is read only for inner positions, so a two-colour blend such as
                        // SolidDeepSkyBlue simply gets positions 0 and 1.
                        if (i != (colourCount - 1) && i != 0)
                        {
                            tempPositions[i] = oldPos + (this.MeterColourBlend.Positions[j] - this.MeterColourBlend.Positions[j - 1]);
                            oldPos = tempPositions[i];
                        }
                        else
                            if (i == 0)
                                tempPositions[i] = 0f;
                            else
                                tempPositions[i] = 1f;

                        j--;
                    }

                    // Rebuild Colorblend
                    ColorBlend cb = new ColorBlend(colourCount);
                    cb.Colors = temp;
                    cb.Positions = tempPositions;

                    // Goes through the setter so the gradient brush is rebuilt on the next paint.
                    // A blend assigned after the style change is not reversed, so set
                    // MeterColourBlend before MeterStyle when both are needed.
                    this.MeterColourBlend = cb;
                }

                this._meterStyle = value;
            }
        }

        /// <summary>
        /// Interval in milliseconds of the falling timer. It is read only when PeakTimerHandler
        /// creates that timer, so a change applies from the next fall.
        /// </summary>
        public int PeakMarkerFallTime
        {
            get { return this._peakMarkerFallTime; }
            set
            {
                if (value >= _minPeakMarkerFallTime && value <= _maxPeakMarkerFallTime)
                    this._peakMarkerFallTime = value;
            }
        }

        /// <summary>
        /// Hold time in milliseconds before the marker starts to fall. It is copied into the hold
        /// timer only when DisplayPeakLevel is switched on, so set it first.
        /// </summary>
        public int PeakLevelSenseTime
        {
            get { return this._peakLevelSenseTime; }
            set
            {
                if (value >= _minPeakLevelSenseTime && value <= _maxPeakLevelSenseTime)
                    this._peakLevelSenseTime = value;
            }
        }

        /// <summary>
        /// Amount, in scale units, subtracted from the marker on each fall tick; only 1 to 10 are
        /// accepted.
        /// </summary>
        public int PeakLevelDecrement
        {
            get { return this._peakValueDecrement; }
            set
            {
                if (value >= _minPeakValueDecrement && value <= _maxPeakValueDecrement)
                    this._peakValueDecrement = value;
            }
        }

        public bool DisplayPeakLevel
        {
            get { return this._displayPeakLevel; }
            set
            {
                // Turning the display off unsubscribes the follower and stops and disposes both
                // timers; after that, the marker is simply no longer drawn.
                if (value == false)
                {
                    this.ValueChanged -= PeakFollower;

                    if (this._peakTimer != null)
                    {
                        this._peakTimer.Stop();
                        this._peakTimer.Dispose();
                    }

                    if (this._fallingTimer != null)
                    {
                        this._fallingTimer.Stop();
                        this._fallingTimer.Dispose();
                    }
                }
                else
                {
                    // Turning the display on starts the hold timer at once and seeds _max with the
                    // current value, so only a higher value moves the marker.
                    this.ValueChanged += PeakFollower;
                    this._peakTimer = new Timer();
                    this._peakTimer.Interval = this._peakLevelSenseTime;
                    this._peakTimer.Tick += PeakTimerHandler;
                    this._max = (float)this.Value;
                    this._peakTimer.Start();
                }

                this._displayPeakLevel = value;
            }
        }

        #endregion

        #region Event Handlers

        private void OnValueChanged()
        {
            if (null != this.ValueChanged)
                this.ValueChanged(this, this.Value);
        }

        /// <summary>
        /// Only a value above _max moves the marker. It cancels any fall in progress, lifts the
        /// marker to the new value and restarts the hold timer, so the hold counts from this new
        /// peak. Values at or below _max change nothing, and the marker keeps holding or falling.
        /// </summary>
        private void PeakFollower(object obj, double value)
        {
            if (value > this._max)
            {
                if (this._fallingTimer != null)
                    this._fallingTimer.Stop();

                this._max = (float)value;
                this._peakValue = this._max;
                this._peakTimer.Stop();
                this._peakTimer.Start();
            }
        }

        /// <summary>
        /// Each tick lowers the marker by PeakLevelDecrement and keeps _max equal to it. Falling
        /// stops once the marker reaches or passes Value: from -10 to a steady -30, with step 1 and
        /// a 30 ms interval, that takes 20 ticks, about 600 ms. The marker can end below Value by
        /// less than one step.
        /// </summary>
        private void FallingPeakTimerHandler(object sender, EventArgs e)
        {
            this._peakValue -= this._peakValueDecrement;
            this._max = this._peakValue;

            this.Invalidate(this.ClientRectangle);

            if (this._peakValue <= this.Value)
                this._fallingTimer.Stop();
        }

        /// <summary>
        /// Fires once the hold time passes with no new peak. It stops the hold timer and starts a
        /// fresh falling timer at PeakMarkerFallTime, disposing any previous one. The hold timer
        /// runs again only when PeakFollower sees a new peak.
        /// </summary>
        private void PeakTimerHandler(object sender, EventArgs e)
        {
            this._peakTimer.Stop();
            if (this._fallingTimer != null)
                this._fallingTimer.Dispose();

            this._fallingTimer = new Timer();
            this._fallingTimer.Tick += FallingPeakTimerHandler;
            this._fallingTimer.Interval = this._peakMarkerFallTime;
            this._fallingTimer.Start();
        }

        #endregion

        #region Static helpers

        /// <summary>
        /// Colours run from position 0 to 1. In the vertical gradient that DrawControl builds,
        /// position 0 is the top of the meter, so Crimson sits at the top in the GreenYellowRed
        /// presets. Every preset has four stops except SolidDeepSkyBlue, which has two; assigning
        /// the arrays replaces the four-slot arrays that ColorBlend(4) made.
        /// </summary>
        public static ColorBlend GetMeterColorBlend(DefaultMeterColorBlend e)
        {
            ColorBlend returnColours = new ColorBlend(4);
            switch (e)
            {
                case DefaultMeterColorBlend.WelvitecGreenYellowRed:
                    returnColours.Colors = new Color[]
					{
						Color.Crimson,
						Color.Gold,
						Color.ForestGreen,
						Color.ForestGreen
					};
                    returnColours.Positions = new float[]
					{
						0f,
						0.75f,
						0.92f,
						1f
					};
                    break;
                case DefaultMeterColorBlend.GreenYellowRed:
                    returnColours.Colors = new Color[]
					{
						Color.Crimson,
						Color.Gold,
						Color.LimeGreen,
						Color.ForestGreen
					};
                    returnColours.Positions = new float[]
					{
						0f,
						0.25f,
						0.5f,
						1f
					};
                    break;
                case DefaultMeterColorBlend.DarkBlue:
                    returnColours.Colors = new Color[]
					{
						Color.Blue,
						Color.DeepSkyBlue,
						Color.SkyBlue,
						Color.Cyan
					};
                    returnColours.Positions = new float[]
					{
						0f,
						0.33f,
						0.66f,
						1f
					};
                    break;
                case DefaultMeterColorBlend.LightBlue:
                    returnColours.Colors = new Color[]
					{
						Color.Blue,
						Color.Cyan,
						Color.LightCyan,
						Color.White
					};
                    returnColours.Positions = new float[]
					{
						0f,
						0.5f,
						0.75f,
						1f
					};
                    break;
                case DefaultMeterColorBlend.Orange:
                    returnColours.Colors = new Color[]
					{
						Color.DarkOrange,
						Color.Orange,
						Color.Gold,
						Color.Yellow
					};
                    returnColours.Positions = new float[]
					{
						0f,
						0.33f,
						0.66f,
						1f
					};
                    break;
                case DefaultMeterColorBlend.SolidDeepSkyBlue:
                    returnColours.Colors = new Color[]
					{
						Color.DeepSkyBlue,
						Color.DeepSkyBlue
					};
                    returnColours.Positions = new float[]
					{
						0f,
						1f,
					};
                    break;
                case DefaultMeterColorBlend.Red:
                default:
                    returnColours.Colors = new Color[]
					{
						Color.Firebrick,
						Color.IndianRed,
						Color.Crimson,
						Color.Red
					};
                    returnColours.Positions = new float[]
					{
						0f,
						0.33f,
						0.66f,
						1f
					};
                    break;
            }
            return returnColours;
        }

        /// <summary>
        /// Counts down from max by increment and stops before going below min, so min is included
        /// only if it falls on a step: (18, -60, 20) gives 18, -2, -22, -42. If max is less than
        /// min, the collection is empty.
        /// </summary>
        public static TickPointCollection GenerateTickPoints(int max, int min, int increment)
        {
            TickPointCollection returnCollection = new TickPointCollection();
            for (int i = max; i >= min; i -= increment)
            {
                returnCollection.Add(new TickPoint(i));
            }
            return returnCollection;
        }

        /// <summary>
        /// Keeps the array's order; index 0 is drawn as the top tick.
        /// </summary>
        public static TickPointCollection GenerateTickPoints(int[] points)
        {
            TickPointCollection returnCollection = new TickPointCollection();
            foreach (int i in points)
            {
                returnCollection.Add(new TickPoint(i));
            }
            return returnCollection;
        }

        #endregion

        #region Drawing

        /// <summary>
        /// Order matters: the control is Opaque, so the background must cover everything first. The
        /// meter is drawn over it, and the border goes last so nothing paints over it.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            this.DrawBackground(e.Graphics, this.ClientRectangle);
            this.DrawControl(e.Graphics, this.ClientRectangle);
            this.DrawBorder(e.Graphics, this.ClientRectangle);
        }

        /// <summary>
        /// Refresh repaints at once, so the rectangles and brushes are rebuilt at the new size
        /// straight away.
        /// </summary>
        protected override void OnResize(System.EventArgs e)
        {
            this._recalculateForResize = true;
            this.Refresh();
        }

        /// <summary>
        /// Width fits the title in the control font plus both edge buffers. Height is the 70 pixels
        /// of fixed boxes and spacings plus one text line per tick. The setter discards
        /// assignments.
        /// </summary>
        public override System.Drawing.Size MinimumSize
        {
            get
            {
                if (this._meterTickPoints == null)
                    return new Size(30, 120);
                else
                {
                    SizeF topBoxSize;
                    using (Graphics g = this.CreateGraphics())
                    {
                        topBoxSize = g.MeasureString(this._topString, this.Font);
                    }
                    return new Size((int)(topBoxSize.Width + (_horizontalEdgeBuffer * 2)), (int)((_verticalEdgeBuffer * 2) + (_topBoxHeight + _BottomBoxToTickSpacing + _TopBoxToTickSpacing + _bottomBoxHeight) + (topBoxSize.Height * this._meterTickPoints.Count)));
                }
            }
            set { }
        }

        /// <summary>
        /// Returns the same computed size, so the base control's default minimum follows the
        /// content.
        /// </summary>
        protected override System.Drawing.Size DefaultMinimumSize
        {
            get { return this.MinimumSize; }
        }

        /// <summary>
        /// A new diagonal gradient brush is created and disposed on every paint rather than cached.
        /// </summary>
        private void DrawBackground(Graphics g, RectangleF r)
        {
            using (LinearGradientBrush gradientBrush = new LinearGradientBrush(r, Color.Gainsboro, Color.AliceBlue, LinearGradientMode.ForwardDiagonal))
                g.FillRectangle(gradientBrush, r);
        }

        private void DrawControl(Graphics g, RectangleF r)
        {
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Far;

            // Draw Ticks
            this._tickWidth = 5f;

            // The width of "-88" in the control font sets the label column. Labels are
            // right-aligned to end _textToTickSpacing pixels left of this x, and tick marks start
            // here.
            SizeF maxValueSize = g.MeasureString("-88", this.Font);
            this._startOfTicks = maxValueSize.Width;
            // Integer division, so odd widths round down: a 61 px control centres its text at 30.
            this._centreOfControl = this.Width / 2;

            float boxWidth = this.Width - (_horizontalEdgeBuffer * 2);
            float meterWidth = this.Width - (_horizontalEdgeBuffer * 2);

            Font topBoxFont = new Font("Tahoma", 7.0f, FontStyle.Bold);

            RectangleF topBoxRectangle = new RectangleF(_horizontalEdgeBuffer, _verticalEdgeBuffer, boxWidth, _topBoxHeight);

            SizeF stringWidth = g.MeasureString(this._topString, topBoxFont);
            RectangleF topBoxStringRectangle = new RectangleF(
                this._centreOfControl - stringWidth.Width / 2,
                _verticalEdgeBuffer + ((_topBoxHeight - stringWidth.Height) / 2),
                stringWidth.Width,
                stringWidth.Height + 1f);

            using (SolidBrush backBrush = new SolidBrush(Color.LightSteelBlue))
            {
                using (Pen borderPen = new Pen(SystemColors.ActiveBorder))
                {
                    // The border is drawn first, then the fill inset by one pixel, so all four
                    // border lines stay visible.
                    g.DrawRectangle(borderPen, Rectangle.Truncate(topBoxRectangle));
                    g.FillRectangle(backBrush, topBoxRectangle.Left + 1, topBoxRectangle.Top + 1, topBoxRectangle.Width - 1, topBoxRectangle.Height - 1);
                    g.DrawString(this._topString, topBoxFont, Brushes.MidnightBlue, topBoxStringRectangle);
                }
            }

            // Draw Value Lines
            this._topOfLine = topBoxRectangle.Bottom + _TopBoxToTickSpacing;
            // The height left after the 70 pixels of boxes and spacings is split into Count - 1
            // gaps. With Height 270 and five ticks, each gap is 50 px, and with _topOfLine at 37
            // the ticks fall at y 37, 87, 137, 187 and 237.
            this._tickHeight = ((this.Height - ((_verticalEdgeBuffer * 2) + _topBoxHeight + _BottomBoxToTickSpacing + _BottomBoxToTickSpacing + _bottomBoxHeight)) / (this._meterTickPoints.Count - 1));

            // Draw ticks
            for (int i = 0; i < this._meterTickPoints.Count; i++)
            {
                float lineVal = (i * this._tickHeight) + this._topOfLine;
                TickPoint point = this._meterTickPoints[i];
                SizeF valueSize;
                RectangleF valueBox;

                // Ticks without Text show their numeric value, moved down one pixel to centre on
                // the two-pixel tick line.
                if (point.Text == string.Empty)
                {
                    valueSize = g.MeasureString(point.Value.ToString(), this.Font);
                    valueBox = new RectangleF(this._startOfTicks - valueSize.Width - _textToTickSpacing, lineVal + 1 - (valueSize.Height / 2), valueSize.Width + 1f, valueSize.Height + 1f);
                    g.DrawString(point.Value.ToString(), this.Font, Brushes.Black, valueBox, format);
                }
                else
                {
                    valueSize = g.MeasureString(point.Text, this.Font);
                    // Text "Inf" is drawn as the "¥" character in the Symbol font, two points
                    // larger and raised 3 pixels; any other Text is drawn as given, centred on the
                    // tick.
                    if (point.Text == "Inf")
                    {
                        valueBox = new RectangleF(this._startOfTicks - valueSize.Width - _textToTickSpacing, lineVal + 1 - (valueSize.Height / 2) - 3, valueSize.Width + 1f, valueSize.Height + 1f);

                        Font symbolFont = new Font("Symbol", (this.Font.Size) + 2);

                        g.DrawString("¥", symbolFont, Brushes.Black, valueBox, format);
                        symbolFont.Dispose();
                    }
                    else
                    {
                        valueBox = new RectangleF(this._startOfTicks - valueSize.Width - _textToTickSpacing, lineVal - (valueSize.Height / 2), valueSize.Width + 1f, valueSize.Height + 1f);
                        g.DrawString(point.Text, this.Font, Brushes.Black, valueBox, format);
                    }
                }

                // Draw raised tick
                g.DrawLine(Pens.LightGray,
                    this._startOfTicks,
                    lineVal,
                    this._startOfTicks + (float)(this._tickWidth * 0.1),
                    lineVal);

                g.DrawLine(Pens.LightGray,
                    this._startOfTicks,
                    lineVal + 1,
                    this._startOfTicks + (float)(this._tickWidth * 0.1),
                    lineVal + 1);

                // Each tick is two pixels high: a light grey stub over the first tenth of
                // _tickWidth, then dark grey to nine tenths. With a width of 5, the dark part runs
                // from 0.5 to 4.5 px.
                g.DrawLine(Pens.DarkGray,
                    this._startOfTicks + (float)(this._tickWidth * 0.1),
                    lineVal,
                    this._startOfTicks + (float)(this._tickWidth * 0.9),
                    lineVal);

                g.DrawLine(Pens.DarkGray,
                    this._startOfTicks + (float)(this._tickWidth * 0.1),
                    lineVal + 1,
                    this._startOfTicks + (float)(this._tickWidth * 0.9),
                    lineVal + 1);
            }

            // Draw meter up to value
            if (this._meterTickPoints != null)
            {
                // Runs only on the first paint after a resize or blend change. It computes the bar
                // rectangle between the tick column and the right edge buffer, from the first tick
                // down to the bottom spacing, and rebuilds both cached brushes for it.
                if (this._recalculateForResize)
                {
                    float meterUL_X = this._startOfTicks + _tickWidth + _textToTickSpacing - 1;
                    float meterUL_Y = (this._topOfLine);
                    float meterBW_X = this.Width - _horizontalEdgeBuffer - (this._startOfTicks + _tickWidth + _textToTickSpacing - 1);
                    float meterBW_Y = this.Height - _verticalEdgeBuffer - _bottomBoxHeight - _BottomBoxToTickSpacing;

                    // _meter is 2 px taller than the tick span and 2 px narrower than the space up
                    // to the right buffer; _meterBox is one pixel shorter than _meter.
                    this._meter = new RectangleF(meterUL_X, meterUL_Y, meterBW_X - 2, meterBW_Y - meterUL_Y + 2);

                    // Meter Parameters
                    this._meterBox = new Rectangle((int)meterUL_X, (int)meterUL_Y, (int)(meterBW_X - 2), (int)(meterBW_Y - meterUL_Y + 1));

                    if (this._gradientBrush != null)
                        this._gradientBrush.Dispose();

                    if (this._blueBackBrush != null)
                        this._blueBackBrush.Dispose();

                    // Gradient Init
                    this._gradientBrush =
                        new LinearGradientBrush(
                            this._meter,
                            Color.Red,
                            Color.Blue,
                            LinearGradientMode.Vertical);

                    // The Red and Blue end colours are replaced by the blend, so the bar's colours
                    // come only from MeterColourBlend.
                    this._gradientBrush.InterpolationColors = this._meterColourBlend;

                    this._blueBackBrush =
                        new LinearGradientBrush(
                            this._meter,
                            Color.DarkSlateBlue,
                            Color.MidnightBlue,
                            LinearGradientMode.ForwardDiagonal);

                    this._recalculateForResize = false;
                }

                if (this.MeterStyle == Meter.MeterType.Level)
                {
                    // The fill is measured from the bottom. With the default ticks and Value -30,
                    // ComputeLevelPercentage gives 0.375, so a 202 px bar is filled 75.75 px up
                    // from its bottom.
                    float meterHeight = this.ComputeLevelPercentage() * this._meter.Height;
                    RectangleF meterUpToValue = new RectangleF(this._meter.X, this._topOfLine + (this._meter.Height - meterHeight), this._meter.Width, meterHeight);
                    // Truncation can leave the bar's bottom short of the meter area. When its
                    // bottom is not past that line, the height is stretched so the bar ends
                    // exactly at Height minus 33, the bottom box, spacing and edge buffer.
                    Rectangle meterCropped = Rectangle.Truncate(meterUpToValue);
                    // Only crop the height
                    if (meterCropped.Y + meterCropped.Height < (this.Height - _verticalEdgeBuffer - _bottomBoxHeight - _BottomBoxToTickSpacing + 1))
                        meterCropped.Height = (int)(this.Height - _verticalEdgeBuffer - _bottomBoxHeight - _BottomBoxToTickSpacing) - meterCropped.Y;

                    // Insets the fill 4 px from the left and 3 px from the right, so it sits
                    // inside the two black border lines and the background margin.
                    meterCropped.X += 4;
                    meterCropped.Width -= 7;

                    // Draw Black Border Around Meter
                    g.FillRectangle(Brushes.Black, new RectangleF(this._meterBox.X, this._meterBox.Y, this._meterBox.Width + 1, this._meterBox.Height));

                    // Fill Back of Meter
                    g.FillRectangle(this._blueBackBrush, new RectangleF(this._meterBox.X + 2, this._meterBox.Y + 2, this._meterBox.Width + 1 - 4, this._meterBox.Height - 4));

                    // Fill Meter
                    g.FillRectangle(this._gradientBrush, meterCropped);

                    // The marker is a one-pixel strip painted with the gradient brush, so it takes
                    // the blend's colour at that height. Its y comes from ComputePeakPercentage,
                    // measured up from the bottom.
                    if (this.DisplayPeakLevel)
                    {
                        // Fill Peak
                        float meterPeakValue = this._meter.Y + (this._meter.Height * (1f - this.ComputePeakPercentage(this._peakValue)));
                        g.FillRectangle(this._gradientBrush, new RectangleF(meterCropped.X, meterPeakValue, meterCropped.Width, 1));
                    }

                    // Draw Meter Borders
                    g.DrawRectangle(Pens.Black, this._meterBox);
                    g.DrawRectangle(Pens.Black, new Rectangle(this._meterBox.X + 1, this._meterBox.Y + 1, this._meterBox.Width - 2, this._meterBox.Height - 2));

                    // Meter Interiors
                    for (float i = (meterUpToValue.Bottom - 3); i > (meterUpToValue.Bottom - 3) - meterUpToValue.Height + 2; i -= 2)
                    {
                        // Lines every 2 px, from 3 px above the fill's bottom up to its top, drawn
                        // over the fill to stripe it; only the filled height is striped.
                        g.DrawLine(this._interlacePen,
                            new PointF(meterCropped.X, i),
                            new PointF(meterCropped.Right - 1, i));
                    }
                }
                else
                {
                    // The fill grows down from the top tick, as measured by
                    // ComputeCompressorPercentage. Unlike Level, the rectangle is inset 2 px
                    // before the same 4 px and 7 px crop, and no height stretch is applied.
                    float meterHeight = this.ComputeCompressorPercentage() * this._meter.Height;
                    RectangleF meterUpToValue = new RectangleF(this._meter.X + 2, this._topOfLine, this._meter.Width - 4, meterHeight);
                    Rectangle meterCropped = Rectangle.Truncate(meterUpToValue);

                    meterCropped.X += 4;
                    meterCropped.Width -= 7;

                    // Draw Black Border Around Meter
                    g.FillRectangle(Brushes.Black, new RectangleF(this._meterBox.X, this._meterBox.Y, this._meterBox.Width + 1, this._meterBox.Height));

                    // Fill Back of Meter
                    g.FillRectangle(this._blueBackBrush, new RectangleF(this._meterBox.X + 2, this._meterBox.Y + 2, this._meterBox.Width + 1 - 4, this._meterBox.Height - 4));

                    // Fill Meter
                    g.FillRectangle(this._gradientBrush, meterCropped);

                    if (this.DisplayPeakLevel)
                    {
                        // Fill Peak
                        float meterPeakValue = this._meter.Y + (this._meter.Height * (1f - this.ComputePeakPercentage(this._peakValue)));
                        g.FillRectangle(this._gradientBrush, new RectangleF(meterCropped.X, meterPeakValue, meterCropped.Width, 1));
                    }

                    // Draw Meter Borders
                    g.DrawRectangle(Pens.Black, this._meterBox);
                    g.DrawRectangle(Pens.Black, new Rectangle(this._meterBox.X + 1, this._meterBox.Y + 1, this._meterBox.Width - 2, this._meterBox.Height - 2));

                    // Meter Interiors
                    for (float i = this._topOfLine + 3; i < meterUpToValue.Bottom; i += 2)
                    {
                        // Stripes start 3 px below the top tick and step down by 2 px to the end
                        // of the fill.
                        g.DrawLine(this._interlacePen,
                            new PointF(meterCropped.X, i),
                            new PointF(meterCropped.Right - 1, i));
                    }
                }
            }

            // Draw Bottom Box
            RectangleF bottomBoxRectangle = new RectangleF(_horizontalEdgeBuffer, this.Height - _verticalEdgeBuffer - _bottomBoxHeight, meterWidth, _bottomBoxHeight);
            // The bottom box spans the same width as the top box and sits on the lower edge
            // buffer.
            using (SolidBrush backBrush = new SolidBrush(Color.LightBlue))
            {
                using (Pen borderPen = new Pen(SystemColors.ActiveBorder))
                {
                    g.DrawRectangle(borderPen, Rectangle.Truncate(bottomBoxRectangle));
                    g.FillRectangle(backBrush, bottomBoxRectangle.Left + 1, bottomBoxRectangle.Top + 1, bottomBoxRectangle.Width - 1, bottomBoxRectangle.Height - 1);
                }
            }

            topBoxFont.Dispose();

            // Width 5, one decimal, right-aligned: -60 prints as "-60.0" and -6 as " -6.0".
            string valueString = String.Format("{0, 5:f1}", this.Value);

            stringWidth = g.MeasureString(valueString, this.Font);

            // Reuses the title rectangle variable to centre the value string in the bottom box.
            topBoxStringRectangle = new RectangleF(
                this._centreOfControl - stringWidth.Width / 2,
                (this.Height - _verticalEdgeBuffer - _bottomBoxHeight + 1) + ((_bottomBoxHeight - stringWidth.Height) / 2),
                stringWidth.Width + 1f,
                stringWidth.Height + 1f);

            g.DrawString(valueString, this.Font, Brushes.Black, topBoxStringRectangle, format);
        }

        /// <summary>
        /// Walks segments from the bottom tick upward. Each segment the value lies above adds an
        /// equal 1/(Count-1) share, and the segment holding the value adds the fraction it covers.
        /// With ticks 18, 0, -20, -40, -60 and Value -30, the -60..-40 segment adds 0.25 and
        /// -40..-20 adds 0.25 × 10/20, giving 0.375. Unevenly spaced ticks still get equal shares
        /// of height, so the scale is linear only within each segment.
        /// </summary>
        private float ComputeLevelPercentage()
        {
            float linesPercentage = 1f / (this._meterTickPoints.Count - 1);
            float currentPercentage = 0f;

            for (int j = this._meterTickPoints.Count - 1; j > 0; j--)
            {
                if (this.Value >= this._meterTickPoints[j].Value
                    && this.Value <= this._meterTickPoints[j - 1].Value)
                {
                    float diff = (float)(this.Value - this._meterTickPoints[j].Value);
                    currentPercentage += linesPercentage * (diff / (this._meterTickPoints[j - 1].Value - this._meterTickPoints[j].Value));

                    break;
                }
                else
                    currentPercentage += linesPercentage;
            }

            // Return our calculated percentage
            return currentPercentage;
        }

        /// <summary>
        /// Walks from the first tick downward and measures how far below the top the value lies.
        /// With ticks 0, -5, -10, -20 and Value -7, the 0..-5 segment adds 1/3, then -5..-10 adds
        /// 1/3 × 2/5, about 0.467. A value at the first tick gives 0.
        /// </summary>
        private float ComputeCompressorPercentage()
        {
            float linesPercentage = 1f / (this._meterTickPoints.Count - 1);
            float currentPercentage = 0f;

            for (int j = 0; j < this._meterTickPoints.Count - 1; j++)
            {
                if (this.Value <= this._meterTickPoints[j].Value
                    && this.Value >= this._meterTickPoints[j + 1].Value)
                {
                    float diff = (float)(this._meterTickPoints[j].Value - this.Value);
                    currentPercentage += linesPercentage * (diff / (this._meterTickPoints[j].Value - this._meterTickPoints[j + 1].Value));

                    break;
                }
                else
                    currentPercentage += linesPercentage;
            }

            // Return our calculated percentage
            return currentPercentage;
        }

        /// <summary>
        /// Fraction of the scale below the given value, using the same tick mapping as Level meters.
        /// </summary>
        private float ComputePeakPercentage(double value)
        {
            float linesPercentage = 1f / (this._meterTickPoints.Count - 1);
            float currentPercentage = 0f;

            for (int j = this._meterTickPoints.Count - 1; j > 0; j--)
            {
                // Returns 0 at or below the bottom tick and 1 above every tick. A peak of -10 on
                // the default ticks gives 0.25 + 0.25 + 0.25 × 10/20 = 0.625.
                if (value <= this._meterTickPoints[j].Value)
                    break;

                if (value <= this._meterTickPoints[j - 1].Value)
                {
                    currentPercentage += linesPercentage * (float)((value - this._meterTickPoints[j].Value) / (this._meterTickPoints[j - 1].Value - this._meterTickPoints[j].Value));
                    break;
                }

                currentPercentage += linesPercentage;
            }

            return currentPercentage;
        }

        private void DrawBorder(Graphics g, RectangleF r)
        {
            // Draws a one-pixel solid border in the system active-border colour around the whole
            // client area.
            ControlPaint.DrawBorder(g, Rectangle.Truncate(r), SystemColors.ActiveBorder, ButtonBorderStyle.Solid);
        }

        #endregion
    }

    #endregion
}
