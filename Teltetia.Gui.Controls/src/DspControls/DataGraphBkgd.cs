/*
 * Draws the static part of a data graph (plot rectangle, linear or logarithmic grid lines, axis
 * value labels, title and a focus rectangle) into an off-screen bitmap that OnPaint copies onto
 * the control unchanged. Appearance and scale setters store their value and, when the handle
 * exists and the control is visible, rebuild that bitmap with RecreateBackground and invalidate;
 * resize and focus changes rebuild and repaint with no such check. The pens and brush are created
 * once and recoloured from the colour fields on every rebuild, so they must exist before the first
 * RecreateBackground. Four protected conversion methods map between data values and pixel
 * positions using the same range, grid and log-base fields the grid is drawn from, and
 * PointBoundsCheck clamps a point into the plot area.
 */
namespace Teltetia.Gui.Controls.DspControls
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using Teltetia.Resource;
    using Convert = System.Convert;
    using Math = System.Math;

    /// <summary>
    /// The plot area is the client rectangle minus the four border margins. Derived classes reach
    /// the scale state through protected properties and Get/Set methods, and the conversion methods
    /// keep their pixel mapping consistent with the drawn grid.
    /// </summary>
    public class DataGraphBkgd : Control
    {
        private const int AxisLineWidth = 1;
        private const int GridLineWidth = 1;
        private const float FocusWidth = 3;
        /// <summary>
        /// GDI objects owned by this control and released in Dispose; _backGnd holds the most
        /// recently rendered background and is replaced by a freshly drawn bitmap on each rebuild.
        /// </summary>
        private Pen _penGrid;
        private Pen _penAxis;
        private FocusPaint _focusP;
        private SolidBrush _brushAxis;
        private Bitmap _backGnd;

        protected string _graphTitle = string.Empty;

        protected Color _colorHighlight = Color.IndianRed;
        protected Color _colorDraw = Color.DarkBlue;
        private Color _colorGrid = Color.LightGray;
        private Color _colorAxis = Color.Black;
        private Color _colorTitle = Color.Black;

        protected float _penWidth = 1;
        protected float _penHighlightWidth = 2;

        /// <summary>
        /// Pixel margins between the client edge and the plot rectangle: the title is centred in
        /// the top margin, x labels sit in the bottom margin and y labels in the left margin.
        /// </summary>
        protected int _borderTop = 30;
        protected int _borderLeft = 50;
        protected int _borderBottom = 50;
        protected int _borderRight = 30;
        
        /// <summary>
        /// Left at the enum's zero value, DashStyle.Solid, until set; it is copied onto _penGrid at
        /// each rebuild.
        /// </summary>
        protected DashStyle _gridDashStyle;

        private Font _fontTitle = new Font("Arial", 8);
        private Font _fontAxis = new Font("Arial", 7);

        private bool _displayUnit = true;

        protected SmoothingMode _lineSmoothing = SmoothingMode.HighSpeed;

        /// <summary>
        /// Stored by SetDrawMode, which rebuilds the background; RecreateBackground itself does not
        /// branch on this value.
        /// </summary>
        public enum DrawModeType
        {
            Line = 1,
            Plot = 2,
            Bar = 3
        };

        protected DrawModeType _drawMode = DrawModeType.Line;

        /// <summary>
        /// In log mode only the start values are used for drawing and conversion: the axis ends at
        /// start times base to the power of the grid count, e.g. start 10, base 10, grid 3 ends at
        /// 10,000.
        /// </summary>
        protected double _xRangeStart;
        protected double _xRangeEnd = 100;
        protected double _yRangeStart;
        protected double _yRangeEnd = 100;

        /// <summary>
        /// For a linear scale this is the number of grid intervals, so _xGrid + 1 lines are drawn;
        /// for a log scale it is the number of decades. The setters keep it at 1 or more.
        /// </summary>
        private int _xGrid = 10;
        private int _yGrid = 10;

        /// <summary>
        /// A value of 1 means linear; drawing treats anything below 2 as linear and larger values
        /// as the logarithm base, with base - 1 grid lines per decade counting the major one.
        /// </summary>
        protected int _xLogBase = 1;
        protected int _yLogBase = 1;

        /// <summary>
        /// Default unit texts come from the Resources class; GetAxisString appends them to each
        /// axis value when _displayUnit is true.
        /// </summary>
        protected string _xUnitLabel = Resources.IdHz;
        protected string _yUnitLabel = Resources.IdDecibels;
        protected string _kiloUnitLabel = Resources.IdKiloUnit;

        protected int _unitRounding = 1; // decimal places

        /// <summary>
        /// Sets control styles and default size first, then creates the pens and renders the
        /// initial background at that size.
        /// </summary>
        public DataGraphBkgd()
        {
            SuspendLayout();
            Name = "DataGraphBkgd";
            Size = new Size(300, 300);
            BackColor = Color.White;
            MinimumSize = new Size(100, 100);
            // The control listens to its own Resize event; OnResize checks the sender so only this
            // control's resizes trigger a rebuild.
            Resize += OnResize;
            // Opaque suppresses background erasing, and with double buffering and all painting in
            // WM_PAINT the cached bitmap is the only thing that fills the client area.
            SetStyle(ControlStyles.Opaque, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            ResumeLayout(false);
            // Must run before RecreateBackground, which recolours and draws with these pens;
            // _focusP receives the client rectangle here and is updated again in OnResize.
            SetPensAndBrushes();
            RecreateBackground();
        }
        private void SetPensAndBrushes()
        {
            _penGrid = new Pen(_colorGrid, GridLineWidth);
            _penAxis = new Pen(_colorAxis, AxisLineWidth);
            _focusP = new FocusPaint(ClientRectangle);
            _brushAxis = new SolidBrush(_colorAxis);
        }
        /// <summary>
        /// Releases the pens, brush, focus helper and cached bitmap only on an explicit dispose,
        /// with null checks since each is created outside the field initialisers.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_penGrid != null)
                    _penGrid.Dispose();
                if (_penAxis != null)
                    _penAxis.Dispose();
                if (_focusP != null)
                    _focusP.Dispose();
                if (_brushAxis != null)
                    _brushAxis.Dispose();
                if (_backGnd != null)
                    _backGnd.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// An empty title is not drawn. As with the other setters here, the bitmap is rebuilt only
        /// while the handle exists and the control is visible; otherwise the new value appears at
        /// the next resize or focus change.
        /// </summary>
        [Category("Appearance"), Description("The text title placed at the top of the graph.")]
        public string GraphTitle
        {
            get { return _graphTitle; }
            set
            {
                _graphTitle = value;
                if (IsHandleCreated && Visible)
                {
                    RecreateBackground();
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// Assigning the current colour returns early, so OnColorHighlightChanged fires only on a
        /// real change; the setter invalidates without rebuilding the background.
        /// </summary>
        [Category("Appearance"), Description("The color of the graph's data line that needs to be highlighted.")]
        public Color ColorHighlight
        {
            get { return _colorHighlight; }
            set
            {
                if (_colorHighlight == value)
                    return;
                _colorHighlight = value;
                OnColorHighlightChanged();
                if (IsHandleCreated && Visible)
                    Invalidate();
            }
        }
        /// <summary>
        /// Same pattern as ColorHighlight: an equal value is ignored, otherwise the virtual
        /// OnColorDrawChanged hook runs before the repaint is requested.
        /// </summary>
        [Category("Appearance"), Description("The color of the graph's data line.")]
        public Color ColorDraw
        {
            get { return _colorDraw; }
            set
            {
                if (_colorDraw == value)
                    return;
                _colorDraw = value;
                OnColorDrawChanged();
                if (IsHandleCreated && Visible)
                    Invalidate();
            }
        }
        /// <summary>
        /// The grid pen's colour is reassigned from this field at each rebuild, so the setter only
        /// has to store it and rebuild.
        /// </summary>
        [Category("Appearance"), Description("The color of the graph's grid lines.")]
        public Color ColorGrid
        {
            get { return _colorGrid; }
            set
            {
                _colorGrid = value;
                if (IsHandleCreated && Visible)
                {
                    RecreateBackground();
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// Used for both the axis rectangle pen and the label brush; the brush is switched back to
        /// this colour after the title is drawn.
        /// </summary>
        [Category("Appearance"), Description("The color of the axes and text used to describe the axes.")]
        public Color ColorAxis
        {
            get { return _colorAxis; }
            set
            {
                _colorAxis = value;
                if (IsHandleCreated && Visible)
                {
                    RecreateBackground();
                    Invalidate();
                }
            }
        }
        [Category("Appearance"), Description("The color of the title of the graph.")]
        public Color ColorTitle
        {
            get { return _colorTitle; }
            set
            {
                _colorTitle = value;
                if (IsHandleCreated && Visible)
                {
                    RecreateBackground();
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// Only invalidates: the background bitmap does not use the data pen width.
        /// </summary>
        [Category("Appearance"), Description("The knobBorderPen width used when drawing the data lines.")]
        public float PenWidth
        {
            get { return _penWidth; }
            set
            {
                _penWidth = value;
                if (IsHandleCreated && Visible)
                    Invalidate();
            }
        }
        [Category("Appearance"), Description("The width used when drawing the highlighted data lines.")]
        public float PenHighlightWidth
        {
            get { return _penHighlightWidth; }
            set
            {
                _penHighlightWidth = value;
                if (IsHandleCreated && Visible)
                    Invalidate();
            }
        }
        /// <summary>
        /// Negative margins are clamped to 0; there is no upper bound, so large margins can leave a
        /// zero or negative plot size.
        /// </summary>
        [Category("Appearance"), Description("The internal border for the top of the graph.")]
        public int BorderTop
        {
            get { return _borderTop; }
            set
            {
                if (value < 0)
                    _borderTop = 0;
                else
                    _borderTop = value;
                if (IsHandleCreated && Visible)
                {
                    RecreateBackground();
                    Invalidate();
                }
            }
        }
        [Category("Appearance"), Description("The internal border for the left of the graph.")]
        public int BorderLeft
        {
            get { return _borderLeft; }
            set
            {
                if (value < 0)
                    _borderLeft = 0;
                else
                    _borderLeft = value;
                if (IsHandleCreated && Visible)
                {
                    RecreateBackground();
                    Invalidate();
                }
            }
        }
        [Category("Appearance"), Description("The internal border for the bottom of the graph.")]
        public int BorderBottom
        {
            get { return _borderBottom; }
            set
            {
                if (value < 0)
                    _borderBottom = 0;
                else
                    _borderBottom = value;
                if (IsHandleCreated && Visible)
                {
                    RecreateBackground();
                    Invalidate();
                }
            }
        }
        [Category("Appearance"), Description("The internal border for the right of the graph.")]
        public int BorderRight
        {
            get { return _borderRight; }
            set
            {
                if (value < 0)
                    _borderRight = 0;
                else
                    _borderRight = value;
                if (IsHandleCreated && Visible)
                {
                    RecreateBackground();
                    Invalidate();
                }
            }
        }
        [Category("Appearance"), Description("Defines the DashStyle for the graph's gridlines.")]
        public DashStyle GridDashStyle
        {
            get { return _gridDashStyle; }
            set
            {
                _gridDashStyle = value;
                if (IsHandleCreated && Visible)
                {
                    RecreateBackground();
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// Measured at each rebuild to centre the title, so a new font is reflected only after
        /// RecreateBackground runs.
        /// </summary>
        [Category("Appearance"), Description("The font used for the title of the graph.")]
        public Font FontTitle
        {
            get { return _fontTitle; }
            set
            {
                _fontTitle = value;
                if (IsHandleCreated && Visible)
                {
                    RecreateBackground();
                    Invalidate();
                }
            }
        }
        [Category("Appearance"), Description("The font used to label the axes.")]
        public Font FontAxis
        {
            get { return _fontAxis; }
            set
            {
                _fontAxis = value;
                if (IsHandleCreated && Visible)
                {
                    RecreateBackground();
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// When false, GetAxisString drops both the kilo and unit suffixes, leaving only the
        /// rounded number.
        /// </summary>
        [Category("Appearance"), Description("Determines if the units on each axis are displayed.")]
        public bool DisplayUnit
        {
            get { return _displayUnit; }
            set
            {
                _displayUnit = value;
                if (IsHandleCreated && Visible)
                {
                    RecreateBackground();
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// Applied to the Graphics that draws the background bitmap, affecting grid and axis lines.
        /// </summary>
        [Category("Appearance"), Description("The SmoothingMode used to draw the graph's lines.")]
        public SmoothingMode LineSmoothing
        {
            get { return _lineSmoothing; }
            set
            {
                _lineSmoothing = value;
                if (IsHandleCreated && Visible)
                {
                    RecreateBackground();
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// These protected properties are thin wrappers over the Get/Set methods below, so either
        /// form applies the same clamping and rebuild.
        /// </summary>
        [Category("Appearance"), Description("Determines how data points will be drawn on this graph.")]
        protected DrawModeType DrawMode
        {
            get { return GetDrawMode(); }
            set { SetDrawMode(value); }
        }
        [Category("Appearance"), Description("Start of the data range on the x-axis.")]
        protected double XRangeStart
        {
            get { return GetXRangeStart(); }
            set { SetXRangeStart(value); }
        }
        [Category("Appearance"), Description("End of the data range on the x-axis. Only for linear scales.")]
        protected double XRangeEnd
        {
            get { return GetXRangeEnd(); }
            set { SetXRangeEnd(value); }
        }
        [Category("Appearance"), Description("Start of the data range on the y-axis.")]
        protected double YRangeStart
        {
            get { return GetYRangeStart(); }
            set { SetYRangeStart(value); }
        }
        [Category("Appearance"), Description("End of the data range on the y-axis. Only for linear scales.")]
        protected double YRangeEnd
        {
            get { return GetYRangeEnd(); }
            set { SetYRangeEnd(value); }
        }
        [Category("Appearance"), Description("The number of gridlines in the x direction for linear scales, and decades shown for logarithmic scales.")]
        protected int XGrid
        {
            get { return GetXGrid(); }
            set { SetXGrid(value); }
        }
        [Category("Appearance"), Description("The number of gridlines in the y direction for linear scales, and decades shown for logarithmic scales.")]
        protected int YGrid
        {
            get { return GetYGrid(); }
            set { SetYGrid(value); }
        }
        [Category("Appearance"), Description("The base for logarithmic scales in the x direction. If = 1, a linear scale is displayed.")]
        protected int XLogBase
        {
            get { return GetXLogBase(); }
            set { SetXLogBase(value); }
        }
        [Category("Appearance"), Description("The base for logarithmic scales in the y direction. If = 1, a linear scale is displayed.")]
        protected int YLogBase
        {
            get { return GetYLogBase(); }
            set { SetYLogBase(value); }
        }
        [Category("Appearance"), Description("Description used for the units of the x-axis.")]
        protected string XUnitLabel
        {
            get { return GetXUnitLabel(); }
            set { SetXUnitLabel(value); }
        }
        [Category("Appearance"), Description("Description used for the units of the y-axis.")]
        protected string YUnitLabel
        {
            get { return GetYUnitLabel(); }
            set { SetYUnitLabel(value); }
        }
        [Category("Appearance"), Description("Label appended to axis units for values of 1k (1000) and over.")]
        protected string KiloUnitLabel
        {
            get { return GetKiloUnitLabel(); }
            set { SetKiloUnitLabel(value); }
        }
        [Category("Appearance"), Description("Number of decimal places to round an axis unit to.")]
        protected int UnitRounding
        {
            get { return GetUnitRounding(); }
            set { SetUnitRounding(value); }
        }

        protected int GetUnitRounding()
        {
            return _unitRounding;
        }
        /// <summary>
        /// Clamped to 0..5 decimal places, which keeps the value valid for Math.Round; e.g. 7 is
        /// stored as 5 and -2 as 0.
        /// </summary>
        protected void SetUnitRounding(int value)
        {
            if (value < 0)
                _unitRounding = 0;
            else if (value > 5)
                _unitRounding = 5;
            else
                _unitRounding = value;
            if (IsHandleCreated && Visible)
            {
                RecreateBackground();
                Invalidate();
            }
        }
        protected string GetKiloUnitLabel()
        {
            return _kiloUnitLabel;
        }
        /// <summary>
        /// Appended after the value and before the unit for values of 1000 or more, e.g. 2.5 + kilo
        /// label + unit.
        /// </summary>
        protected void SetKiloUnitLabel(string value)
        {
            _kiloUnitLabel = value;
            if (IsHandleCreated && Visible)
            {
                RecreateBackground();
                Invalidate();
            }
        }
        protected string GetYUnitLabel()
        {
            return _yUnitLabel;
        }
        protected void SetYUnitLabel(string value)
        {
            _yUnitLabel = value;
            if (IsHandleCreated && Visible)
            {
                RecreateBackground();
                Invalidate();
            }
        }
        protected string GetXUnitLabel()
        {
            return _xUnitLabel;
        }
        protected void SetXUnitLabel(string value)
        {
            _xUnitLabel = value;
            if (IsHandleCreated && Visible)
            {
                RecreateBackground();
                Invalidate();
            }
        }
        protected int GetYLogBase()
        {
            return _yLogBase;
        }
        /// <summary>
        /// Values below 1 are stored as 1 (linear). Because the field is set first, the YRangeStart
        /// assignment below already sees log mode and goes through its log clamp.
        /// </summary>
        protected void SetYLogBase(int value)
        {
            if (value >= 1)
                _yLogBase = value;
            else
                _yLogBase = 1;
            // A logarithm of zero or a negative number is undefined, so switching to a log scale
            // forces a non-positive range start to 1.
            if (value > 1)
                // log graph
            {
                if (YRangeStart <= 0)
                    YRangeStart = 1;
            }
            if (IsHandleCreated && Visible)
            {
                RecreateBackground();
                Invalidate();
            }
        }
        protected int GetXLogBase()
        {
            return _xLogBase;
        }
        protected void SetXLogBase(int value)
        {
            if (value >= 1)
                _xLogBase = value;
            else
                _xLogBase = 1;
            if (value > 1)
                // log graph
            {
                if (XRangeStart <= 0)
                    XRangeStart = 1;
            }
            if (IsHandleCreated && Visible)
            {
                RecreateBackground();
                Invalidate();
            }
        }
        protected int GetYGrid()
        {
            return _yGrid;
        }
        /// <summary>
        /// Kept at 1 or more because the grid interval and data mapping divide by _yGrid.
        /// </summary>
        protected void SetYGrid(int value)
        {
            if (value >= 1)
                _yGrid = value;
            else
                _yGrid = 1;
            if (IsHandleCreated && Visible)
            {
                RecreateBackground();
                Invalidate();
            }
        }
        protected int GetXGrid()
        {
            return _xGrid;
        }
        protected void SetXGrid(int value)
        {
            if (value >= 1)
                _xGrid = value;
            else
                _xGrid = 1;
            if (IsHandleCreated && Visible)
            {
                RecreateBackground();
                Invalidate();
            }
        }
        protected double GetYRangeEnd()
        {
            return _yRangeEnd;
        }
        /// <summary>
        /// Stored without validation; in log mode the end value is not read, since the axis extent
        /// follows from the start, base and grid count.
        /// </summary>
        protected void SetYRangeEnd(double value)
        {
            _yRangeEnd = value;
            if (IsHandleCreated && Visible)
            {
                RecreateBackground();
                Invalidate();
            }
        }
        protected double GetXRangeEnd()
        {
            return _xRangeEnd;
        }
        protected void SetXRangeEnd(double value)
        {
            _xRangeEnd = value;
            if (IsHandleCreated && Visible)
            {
                RecreateBackground();
                Invalidate();
            }
        }
        protected double GetYRangeStart()
        {
            return _yRangeStart;
        }
        /// <summary>
        /// In log mode a start of 0 or below is replaced by 1 so Math.Log in drawing and conversion
        /// stays defined; linear scales accept any value.
        /// </summary>
        protected void SetYRangeStart(double value)
        {
            if (YLogBase > 1)
            {
                if (value <= 0)
                    _yRangeStart = 1;
                else
                    _yRangeStart = value;
            }
            else
                _yRangeStart = value;
            if (IsHandleCreated && Visible)
            {
                RecreateBackground();
                Invalidate();
            }
        }
        protected double GetXRangeStart()
        {
            return _xRangeStart;
        }
        /// <summary>
        /// Mirrors SetYRangeStart for the x axis, using XLogBase to decide whether non-positive
        /// starts are clamped to 1.
        /// </summary>
        protected void SetXRangeStart(double value)
        {
            if (XLogBase > 1)
            {
                if (value <= 0)
                    _xRangeStart = 1;
                else
                    _xRangeStart = value;
            }
            else
                _xRangeStart = value;
            if (IsHandleCreated && Visible)
            {
                RecreateBackground();
                Invalidate();
            }
        }
        protected DrawModeType GetDrawMode()
        {
            return _drawMode;
        }
        /// <summary>
        /// Stores the mode and rebuilds the background like the other setters.
        /// </summary>
        protected void SetDrawMode(DrawModeType value)
        {
            _drawMode = value;
            if (IsHandleCreated && Visible)
            {
                RecreateBackground();
                Invalidate();
            }
        }
        /// <summary>
        /// Index 1 to 9 picks a distinct trace colour; any other index, including 0 and negatives,
        /// gives black, e.g. 6 gives DodgerBlue and 10 gives black.
        /// </summary>
        public static Color GetColorFromIndex(int index)
        // returns different colors, allowing easy drawing of 9 traces in the same grap
        {
            switch (index)
            {
                case 1: return Color.SaddleBrown;
                case 2: return Color.Red;
                case 3: return Color.DarkOrange;
                case 4: return Color.Yellow;
                case 5: return Color.LightGreen;
                case 6: return Color.DodgerBlue;
                case 7: return Color.Violet;
                case 8: return Color.LightGray;
                case 9: return Color.White;
                default: return Color.Black;
            }
        }
        /// <summary>
        /// Values of 1000 and above are divided by 1000 and get the kilo label, e.g. 2500 with
        /// rounding 1 gives 2.5 plus kilo label plus unit, while 999.96 rounds to 1000 without the
        /// kilo label. Values below 1000, negatives included, are never scaled. Convert.ToString
        /// uses the current culture's number format.
        /// </summary>
        private string GetAxisString(string unit, double val)
        {
            string s;
            if (val >= 1000)
            {
                val = val / 1000;
                val = Math.Round(val, _unitRounding);
                if (_displayUnit)
                    s = Convert.ToString(val) + _kiloUnitLabel + unit;
                else
                    s = Convert.ToString(val);
            }
            else
            {
                val = Math.Round(val, _unitRounding);
                if (_displayUnit)
                    s = Convert.ToString(val) + unit;
                else
                    s = Convert.ToString(val);
            }
            return s;
        }
        /// <summary>
        /// Linear case: the value's offset from XRangeStart is scaled by pixels per data unit, e.g.
        /// range 0..100, xOffset 50, xWidth 220, val 25 gives 50 + 25 × 2.2 = 105. XRangeEnd must
        /// differ from XRangeStart. Convert.ToInt32 rounds to the nearest integer, ties to even.
        /// </summary>
        protected int ConvertXDataToXAxisPos(double val, int xOffset, int xWidth)
        {
            if (XLogBase > 1)
            {
                //log graph
                var start = Math.Log(XRangeStart, XLogBase);
                // Log case: the number of decades above the start, divided by the number of
                // decades shown, gives the fraction of the width, e.g. base 10, start 10, _xGrid
                // 3, val 1000 gives (3 - 1) / 3 = 0.667 of xWidth. val must be positive for
                // Math.Log.
                var end = (Math.Log(val, XLogBase) - start) / _xGrid;
                return xOffset + Convert.ToInt32(xWidth * end);
            }
            else
            {
                // linear graph!
                return Convert.ToInt32(xOffset + (val - XRangeStart) * (xWidth / (XRangeEnd - XRangeStart)));
            }
        }

        /// <summary>
        /// yOffset is the bottom pixel of the plot, and larger values move up by subtraction, e.g.
        /// yOffset 250, yHeight 220, range 0..100, val 50 gives 250 - 110 = 140. The log branch
        /// uses decades over _yGrid as in the x method.
        /// </summary>
        protected int ConvertYDataToYAxisPos(double val, int yOffset, int yHeight)
        {
            if (YLogBase > 1)
            {
                //log graph
                var start = Math.Log(YRangeStart, YLogBase);
                var end = (Math.Log(val, YLogBase) - start)/_yGrid;
                return yOffset - Convert.ToInt32(yHeight*end);
            }
            
            // linear graph!
            return Convert.ToInt32(yOffset - (val - YRangeStart)/(YRangeEnd - YRangeStart)*yHeight);
        }

        protected Point PointBoundsCheck(Point ptToCheck)
        // checks if a point[e.g. a mouse coordinate] is in the bounds of this graph's drawing area
        // return the point is in the specified area, or if not, the point on the bounds the point would
        // point to if extended out to just past the bounds
        {
            var rPt = new Point();
            rPt = ptToCheck;
            // Bounds are inclusive, so a point exactly on an edge is returned unchanged. Example:
            // a 300x300 client with borders top 30, left 50, bottom 50, right 30 gives x 50..270
            // and y 30..250, so (10, 400) becomes (50, 250).
            var iLeft = ClientRectangle.Left + BorderLeft;
            var iTop = ClientRectangle.Top + BorderTop;
            var iRight = ClientRectangle.Right - BorderRight;
            var iBottom = ClientRectangle.Bottom - BorderBottom;
            if (ptToCheck.X < iLeft)
                rPt.X = iLeft;
            if (ptToCheck.X > iRight)
                rPt.X = iRight;
            if (ptToCheck.Y < iTop)
                rPt.Y = iTop;
            if (ptToCheck.Y > iBottom)
                rPt.Y = iBottom;
            return rPt;
        }
        /// <summary>
        /// Inverse of ConvertXDataToXAxisPos. Log case: the fraction of the width times _xGrid
        /// gives decades above the start, e.g. base 10, start 10, _xGrid 3 and a point one third
        /// across gives 10^1 × 10 = 100. Linear case: 105 with offset 50 and width 220 over 0..100
        /// gives 25.
        /// </summary>
        protected double ConvertXAxisPosToXData(int axisPt, int xOffset, int xWidth)
        {
            if (XLogBase > 1)
            {
                //log graph
                var val = (axisPt - xOffset)/(double) xWidth*_xGrid;
                val = Math.Pow(XLogBase, val)*_xRangeStart;
                return val;
            }
            // linear graph!
            return ((axisPt - xOffset)/(double) xWidth)*(_xRangeEnd - _xRangeStart) + _xRangeStart;
        }
        /// <summary>
        /// Here yOffset is the top pixel of the plot area, so axisPt == yOffset gives YRangeEnd,
        /// unlike ConvertYDataToYAxisPos, which takes the bottom pixel. Example: yOffset 30,
        /// yHeight 220, range 0..100, axisPt 140 gives (1 - 0.5) × 100 = 50.
        /// </summary>
        protected double ConvertYAxisPosToYData(int axisPt, int yOffset, int yHeight)
        {
            if (YLogBase > 1)
            {
                // log graph
                var val = (1 - (axisPt - yOffset)/(double) yHeight)*_yGrid;
                val = Math.Pow(YLogBase, val)*_yRangeStart;
                return val;
            }
            // linear graph!
            return ((1 - (axisPt - yOffset)/(double) yHeight)*(_yRangeEnd - _yRangeStart)) + _yRangeStart;
        }
        /// <summary>
        /// Renders the whole background into a new bitmap in a fixed order: focus rectangle, title,
        /// x grid and labels, y grid and labels, then the axis rectangle last so it lies over the
        /// grid lines. The old bitmap is swapped out only at the end.
        /// </summary>
        private void RecreateBackground()
        {
            // Sized to the current client area; OnPaint draws it unscaled at the origin, so every
            // size change needs a rebuild.
            var bmp = new Bitmap(ClientSize.Width, ClientSize.Height, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
            var g = Graphics.FromImage(bmp);
            g.SmoothingMode = _lineSmoothing;
            // Draw Background.
            _penGrid.DashStyle = _gridDashStyle;
            // Grid Boundaries
            float startX = ClientRectangle.Left + _borderLeft;
            float startY = ClientRectangle.Top + _borderTop;
            float endX, endY;
            // With a 300 px width and borders 50 and 30 the plot is 220 px wide, spanning x 50 to
            // 270.
            float gridWidth = ClientRectangle.Width - _borderLeft - _borderRight;
            float gridHeight = ClientRectangle.Height - _borderTop - _borderBottom;
            endX = ClientRectangle.Right - _borderRight;
            endY = ClientRectangle.Bottom - _borderBottom;
            // Get Axis Labels.
            float intervalX;
            float intervalY;
            float curPosX = 0;
            float curPosY = ClientRectangle.Height;
            float curPosXStartLimit = 0;
            float labelX = 0;
            double axisValue;
            string sAxis;
            var i = 0;
            // Focused is read while building, so OnGotFocus and OnLostFocus rebuild to add or
            // remove the rectangle, drawn 2 px inside the client edge.
            if (Focused)
            {
                // Draw Focus if control has focus.
                var focusRect = new Rectangle(ClientRectangle.X, ClientRectangle.Y, ClientRectangle.Width,
                    ClientRectangle.Height);
                focusRect.Inflate(-2, -2);
                ControlPaint.DrawFocusRectangle(g, focusRect, ColorDraw, BackColor);
            }
            // The title is centred horizontally over the plot and vertically within the top
            // margin, using the shared brush temporarily set to the title colour.
            if (_graphTitle != string.Empty)
            {
                var titleSize = g.MeasureString(_graphTitle, _fontTitle);
                var titleCentreX = startX + (endX - startX)/2;
                var titleCentreY = startY - (startY - ClientRectangle.Top)/2;
                _brushAxis.Color = _colorTitle;
                g.DrawString(_graphTitle, _fontTitle, _brushAxis, titleCentreX - (titleSize.Width/2), titleCentreY - (titleSize.Height/2));
            }
            // Resets the brush after the title and refreshes the pen colours from their fields, so
            // colour setters only need to store values and rebuild.
            _brushAxis.Color = _colorAxis;
            _penGrid.Color = _colorGrid;
            // Redefine pen color when control state changes to draw grid in different color.
            _penAxis.Color = _colorAxis;
            // Redefine pen color when control state changes to draw axis in different color.
            if (_xLogBase < 2)
            {
                // Linear x scale: _xGrid + 1 evenly spaced vertical lines, each labelled with its
                // interpolated value, e.g. range 0..100 with 10 intervals labels 0, 10, ... 100.
                intervalX = gridWidth/_xGrid;
                for (i = 0; i <= _xGrid; i++)
                {
                    curPosX = startX + i*intervalX;
                    g.DrawLine(_penGrid, curPosX, startY, curPosX, endY);
                    axisValue = _xRangeStart + (_xRangeEnd - _xRangeStart)*i/_xGrid;
                    sAxis = GetAxisString(_xUnitLabel, axisValue);
                    var sz = g.MeasureString(sAxis, _fontAxis);
                    labelX = curPosX - sz.Width/2;
                    // A label is drawn only if its left edge lies right of the last drawn label's
                    // right edge. Example: 30 px labels on a 20 px interval starting at x 50 draw
                    // at 50, skip 70 (left 55 < 65) and draw at 90.
                    if (labelX > curPosXStartLimit)
                    {
                        g.DrawString(sAxis, _fontAxis, _brushAxis, labelX, endY + sz.Height/2);
                        curPosXStartLimit = curPosX + (sz.Width)/2;
                    }
                }
            }
            else
            {
                // Log x scale: one major line per decade, _xGrid decades across the plot, with the
                // same label-skipping rule as the linear case.
                var iterations = _xGrid;
                intervalX = gridWidth/iterations;
                for (i = 0; i <= iterations; i++)
                {
                    curPosX = startX + i*intervalX;
                    // Draw grid lines between major grid lines
                    if (i < iterations)
                    {
                        // Minor lines sit at log_base(j) of the decade width; j = 1 falls on the
                        // major line, e.g. base 10 puts j = 2 at 0.301 of the interval. They are
                        // skipped after the last major line, which has no decade to its right.
                        for (var j = 1; j < _xLogBase; j++)
                        {
                            var fraction = System.Convert.ToInt32((Math.Log(j, _xLogBase))*intervalX);
                            g.DrawLine(_penGrid, curPosX + fraction, startY, curPosX + fraction, endY);
                        }
                    }
                    // Equals XRangeStart × base^i, e.g. start 20, base 10 gives 20, 200, then 2000
                    // shown with the kilo label.
                    axisValue = Math.Pow(_xLogBase, (Math.Log(_xRangeStart, _xLogBase)) + i);
                    sAxis = GetAxisString(_xUnitLabel, axisValue);
                    var sz = g.MeasureString(sAxis, _fontAxis);
                    labelX = curPosX - sz.Width/2;
                    if (labelX > curPosXStartLimit)
                    {
                        g.DrawString(sAxis, _fontAxis, _brushAxis, labelX, endY + sz.Height/2);
                        curPosXStartLimit = curPosX + (sz.Width)/2;
                    }
                }
            }
            // Reused as the y-label limit, starting at the client height and moving upward because
            // y labels are placed from the bottom line to the top.
            curPosXStartLimit = ClientRectangle.Height;
            if (_yLogBase < 2)
            {
                // Linear y scale: horizontal lines from endY upward, labelled right-aligned in the
                // left margin with a gap of a quarter label height.
                intervalY = gridHeight/_yGrid;
                for (i = 0; i <= _yGrid; i++)
                {
                    curPosY = endY - i*intervalY;
                    g.DrawLine(_penGrid, startX, curPosY, endX, curPosY);
                    axisValue = _yRangeStart + (_yRangeEnd - _yRangeStart)*i/_yGrid;
                    sAxis = GetAxisString(_yUnitLabel, axisValue);
                    var sz = g.MeasureString(sAxis, _fontAxis);
                    labelX = curPosY - sz.Height/2;
                    // A label is drawn only if its top lies above the limit; the new limit sits
                    // one label height above this label's top, so drawn y labels never overlap.
                    if (labelX < curPosXStartLimit)
                    {
                        g.DrawString(sAxis, _fontAxis, _brushAxis, startX - sz.Width - (sz.Height/4), labelX);
                        curPosXStartLimit = curPosY - 3*sz.Height/2;
                    }
                }
            }
            else
            {
                // Log y scale: same decade layout as the x axis, with values increasing upward.
                var iterations = _yGrid;
                intervalY = gridHeight/iterations;
                for (i = 0; i <= iterations; i++)
                {
                    curPosY = endY - i*intervalY;
                    // Draw grid lines between major grid lines
                    if (i < iterations)
                    {
                        // Minor lines are offset upward (subtracted) from each major line,
                        // matching the upward direction of the y axis.
                        for (var j = 1; j < _yLogBase; j++)
                        {
                            var fraction = System.Convert.ToInt32(Math.Log(j, _yLogBase)*intervalY);
                            g.DrawLine(_penGrid, startX, curPosY - fraction, endX, curPosY - fraction);
                        }
                    }
                    axisValue = Math.Pow(_yLogBase, (Math.Log(_yRangeStart, _yLogBase)) + i);
                    sAxis = GetAxisString(_yUnitLabel, axisValue);
                    var sz = g.MeasureString(sAxis, _fontAxis);
                    labelX = curPosY - sz.Height/2;
                    if (labelX < curPosXStartLimit)
                    {
                        g.DrawString(sAxis, _fontAxis, _brushAxis, startX - sz.Width - (sz.Height/4), labelX);
                        curPosXStartLimit = curPosY - 3*sz.Height/2;
                    }
                }
            }
            // Draw Axes which have priority over grid being drawn over them.
            g.DrawRectangle(_penAxis, startX, startY, gridWidth, gridHeight);
            // The Graphics is released before the swap, and the previous bitmap is disposed only
            // once the new one is complete.
            g.Dispose();
            if (_backGnd != null)
                _backGnd.Dispose();
            _backGnd = bmp;
        }
        /// <summary>
        /// Virtual hooks called by the ColorDraw and ColorHighlight setters after a real change and
        /// before invalidation; they do nothing here.
        /// </summary>
        protected virtual void OnColorDrawChanged()
        {
        }
        protected virtual void OnColorHighlightChanged()
        {   
        }
        /// <summary>
        /// Copies the cached background at the origin without scaling; if no bitmap exists, nothing
        /// is painted, as the opaque style skips background erasing.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (_backGnd == null)
                return;
            e.Graphics.DrawImageUnscaled(_backGnd, 0, 0);
        }
        /// <summary>
        /// Rebuilds at the new client size, moves the focus helper to the new rectangle and
        /// repaints at once with Refresh rather than waiting for an invalidation.
        /// </summary>
        protected void OnResize(object sender, System.EventArgs e)
        {
            if (sender.Equals(this))
            {
                RecreateBackground();
                _focusP.FocusRect = ClientRectangle;
                Refresh();
            }
        }
        /// <summary>
        /// Focus changes rebuild because the focus rectangle is part of the bitmap; Refresh
        /// repaints at once.
        /// </summary>
        protected override void OnGotFocus(System.EventArgs e)
        {
            RecreateBackground();
            Refresh();
        }
        protected override void OnLostFocus(System.EventArgs e)
        {
            RecreateBackground();
            Refresh();
        }
    }
}
