/*
 * Draws an input-to-output level curve in decibels on top of the graph background from
 * DataGraphBkgd, and lets the user edit it by dragging two small child handles. The curve follows
 * the 1:1 diagonal up to Threshold and has slope 1/Ratio above it, with an optional rounded knee.
 * Property setters clamp their values, repaint, and for Threshold, Ratio and SoftKnee raise
 * DynamicsChanged. OnPaint moves the handles onto the curve on every paint. The handle mouse
 * handlers set a drag flag on press, turn cursor positions into Threshold or Ratio while moving,
 * and clear the flag on release.
 */
namespace Teltetia.Gui.Controls.DspControls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Teltetia.Resource;

    /// <summary>
    /// The X axis is the input level and the Y axis the output level. Both use the same dB range,
    /// which lets the painting code use X-range values as Y values.
    /// </summary>
    public class DynamicsGraph : Teltetia.Gui.Controls.DspControls.DataGraphBkgd
    {
        /// <summary>
        /// Raised only when Threshold, Ratio or SoftKnee is assigned a value different from the
        /// stored one. SoftKneeRadius and DynamicsEnabled repaint without raising it.
        /// </summary>
        public event EventHandler DynamicsChanged;

        private double _thresHold;
        private double _ratio;
        private bool _softKnee;
        /// <summary>
        /// Half-width of the rounded knee in dB, measured on the input axis, kept within 0 to 20.
        /// </summary>
        private int  _softKneeRadius;

        private bool _dynamicsEnabled;

        private Color _colorDragHandleBorder;
        private Color _colorDragHandleFill;
        private Color _colorDrawDisabled;

        /// <summary>
        /// The drag flags are set by the handle MouseDown and both are cleared on any handle
        /// MouseUp. MouseMove checks the threshold flag first.
        /// </summary>
        private int _dragHandleSize;
        private PictureBox _dragHandleT;
        private PictureBox _dragHandleR;
        private bool _draggingT;
        private bool _draggingR;

        private IContainer components = null;

        public DynamicsGraph() : base()
        {
            InitializeComponent();

            XLogBase = 1;
            // The X and Y ranges must stay identical: OnPaint places the ratio handle at a Y value
            // computed from XRangeEnd, and the disabled line runs corner to corner as the 1:1
            // line.
            XRangeStart = -48;
            XRangeEnd = 0+18;
            XGrid = 11;
            XUnitLabel = Resources.IdDecibels;

            YLogBase = 1;
            YRangeStart = -48;
            YRangeEnd = 0+18;
            YGrid = 11;
            YUnitLabel = Resources.IdDecibels;
            
            KiloUnitLabel = Resources.IdKiloUnit;
            UnitRounding = 1;

            DrawMode = DrawModeType.Line;

            GraphTitle = Resources.IdDynamicsGraphTitle;

            DoubleBuffered = true;
            LineSmoothing = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;

            this.MouseDown += DynamicsGraph_MouseDown;

            // The ranges must be set before this line because the Threshold setter clamps against
            // XRangeStart and XRangeEnd. The value 0 equals the field's default, so this
            // assignment returns early.
            Threshold = 0;
            // The ratio field starts at 0, so this assignment runs fully and raises
            // DynamicsChanged, though nothing can be subscribed yet.
            Ratio = 2;
            SoftKnee = false;
            SoftKneeRadius = 10;

            DynamicsEnabled = false;

            // The handle picture boxes do not exist yet, so the AttachDragHandles call inside
            // these setters skips both handles. The handle images are first built by the call at
            // the end of the constructor.
            ColorDragHandleBorder = Color.Black;
            ColorDragHandleFill = Color.GhostWhite;
            ColorDrawDisabled = Color.Gray;

            DragHandleSize = 8;

            // A single tooltip instance serves both handles, each with its own text.
            ToolTip dynamicsToolTips = new ToolTip();
            dynamicsToolTips.AutoPopDelay = 5000;
            dynamicsToolTips.InitialDelay = 1000;
            dynamicsToolTips.ReshowDelay = 500;
            dynamicsToolTips.ShowAlways = true;

            _draggingT = false;
            _dragHandleT = new PictureBox();
            _dragHandleT.Size = new Size(DragHandleSize, DragHandleSize);
            _dragHandleT.Visible = true;
            // Both handles share the same handlers, and the handlers tell them apart by comparing
            // the sender with the two fields.
            _dragHandleT.MouseDown += OnDragHandleMouseDown;            
            _dragHandleT.MouseMove += OnDragHandleMouseMove;
            _dragHandleT.MouseUp += OnDragHandleMouseUp;
            _dragHandleT.MouseEnter += OnDragHandleMouseEnter;
            _dragHandleT.MouseLeave += OnDragHandleMouseLeave;
            dynamicsToolTips.SetToolTip(_dragHandleT, Resources.IdThreshold);
            // The handles are added as child controls, so they draw above the graph and receive
            // their own mouse events.
            this.Controls.Add(_dragHandleT);

            _draggingR = false;
            _dragHandleR = new PictureBox();
            _dragHandleR.Size = new Size(DragHandleSize, DragHandleSize);
            _dragHandleR.Visible = true;
            _dragHandleR.MouseDown += OnDragHandleMouseDown;
            _dragHandleR.MouseMove += OnDragHandleMouseMove;
            _dragHandleR.MouseUp += OnDragHandleMouseUp;
            _dragHandleR.MouseEnter += OnDragHandleMouseEnter;
            _dragHandleR.MouseLeave += OnDragHandleMouseLeave;
            dynamicsToolTips.SetToolTip(_dragHandleR, Resources.IdRatio);
            this.Controls.Add(_dragHandleR);

            AttachDragHandles();
        }

        /// <summary>
        /// The shape is drawn at DragHandleSize - 1 so the one-pixel outline stays inside the
        /// bitmap. With size 8, the shape spans pixels 0 to 7 of an 8x8 image. The pen, brush and
        /// graphics are disposed here, and the caller keeps the returned bitmap.
        /// </summary>
        private Bitmap CreateDragger(Color borderColor, Color fillColor, bool isCircle)
        {
            Bitmap bitmap = new Bitmap(DragHandleSize, DragHandleSize);
            Graphics graphics = Graphics.FromImage(bitmap);
            Pen pen = new Pen(borderColor, 1);
            Brush brush = new SolidBrush(fillColor);
            if (isCircle)
            {
                graphics.FillEllipse(brush, 0, 0, DragHandleSize-1, DragHandleSize-1);
                graphics.DrawEllipse(pen, 0, 0, DragHandleSize - 1, DragHandleSize -1);
            }
            else
            {
                graphics.FillRectangle(brush, 0, 0, DragHandleSize - 1, DragHandleSize - 1);
                graphics.DrawRectangle(pen, 0, 0, DragHandleSize - 1, DragHandleSize - 1);
            }
            pen.Dispose();
            brush.Dispose();
            graphics.Dispose();
            return bitmap;
        }

        /// <summary>
        /// The threshold handle is a square and the ratio handle a circle. The null checks let the
        /// size and color setters call this method during construction, before the handles exist.
        /// </summary>
        private void AttachDragHandles()
        {
            if (_dragHandleT != null)
            {
                _dragHandleT.Image = CreateDragger(ColorDragHandleBorder, ColorDragHandleFill, false);
                _dragHandleT.Size = new Size(DragHandleSize, DragHandleSize);
            }

            if (_dragHandleR != null)
            {
                _dragHandleR.Image = CreateDragger(ColorDragHandleBorder, ColorDragHandleFill, true);
                _dragHandleR.Size = new Size(DragHandleSize, DragHandleSize);
            }
        }

        /// <summary>
        /// Values are clamped to 4–20 pixels, so 2 becomes 4 and 30 becomes 20. Both handle images
        /// are then rebuilt at the new size.
        /// </summary>
        public int DragHandleSize
        {
            get
            {
                return _dragHandleSize;
            }
            set
            {
                // Limit to 4 to 20
                if (value < 4)
                {
                    _dragHandleSize = 4;
                }
                else if (value > 20)
                {
                    _dragHandleSize = 20;
                }
                else
                {
                    _dragHandleSize = value;
                }

                AttachDragHandles();

                if (IsHandleCreated && Visible) Invalidate();
            }
        }

        public Color ColorDragHandleBorder
        {
            get
            {
                return _colorDragHandleBorder;
            }
            set
            {
                _colorDragHandleBorder = value;
                AttachDragHandles();
                if (IsHandleCreated && Visible) Invalidate();
            }
        }

        public Color ColorDragHandleFill
        {
            get
            {
                return _colorDragHandleFill;
            }
            set
            {
                _colorDragHandleFill = value;
                AttachDragHandles();
                if (IsHandleCreated && Visible) Invalidate();
            }
        }

        public Color ColorDrawDisabled
        {
            get
            {
                return _colorDrawDisabled;
            }
            set
            {
                if (value == _colorDrawDisabled) return;
                _colorDrawDisabled = value;
                if (IsHandleCreated && Visible) Invalidate();
            }
        }

        /// <summary>
        /// Values are clamped to the X range. The equality check compares the raw value, so
        /// assigning an out-of-range value that clamps to the current threshold still repaints and
        /// raises DynamicsChanged.
        /// </summary>
        public double Threshold
        {
            get
            {
                return _thresHold;
            }
            set
            {
                if (value == _thresHold) return;

                if (value < XRangeStart)
                {
                    _thresHold = XRangeStart;
                }
                else if (value > XRangeEnd)
                {
                    _thresHold = XRangeEnd;
                }
                else
                {
                    _thresHold = value;
                }

                if (IsHandleCreated && Visible) Invalidate();

                OnDynamicsChanged();
            }
        }

        public double Ratio
        {
            get
            {
                return _ratio;
            }
            set
            {
                if (value == _ratio) return;

                // The range is 1 to 100, and the infinity tests send negative infinity to 1 and
                // positive infinity to 100.
                if (value < 1.0 || Double.IsNegativeInfinity(value))
                {
                    _ratio = 1.0;
                }
                else if (value > 100.0 || Double.IsPositiveInfinity(value))
                {
                    _ratio = 100.0;
                }
                else
                {
                    _ratio = value;
                }

                if (IsHandleCreated && Visible) Invalidate();

                OnDynamicsChanged();
            }
        }

        public bool SoftKnee
        {
            get
            {
                return _softKnee;
            }
            set
            {
                if (value == _softKnee) return;

                _softKnee = value;
                if (IsHandleCreated && Visible) Invalidate();

                OnDynamicsChanged();
            }
        }

        /// <summary>
        /// The radius is clamped to 0–20 dB. Changing it only repaints and does not raise
        /// DynamicsChanged.
        /// </summary>
        public int SoftKneeRadius
        {
            get
            {
                return _softKneeRadius;
            }
            set
            {
                if (value == _softKneeRadius) return;

                if (value < 0)
                {
                    _softKneeRadius = 0;
                }
                else if (value > 20)
                {
                    _softKneeRadius = 20;
                }
                else
                {
                    _softKneeRadius = value;
                }

                if (IsHandleCreated && Visible) Invalidate();
            }
        }

        public bool DynamicsEnabled
        {
            get
            {
                return _dynamicsEnabled;
            }
            set
            {
                if (value == _dynamicsEnabled) return;
                _dynamicsEnabled = value;
                if (IsHandleCreated && Visible) Invalidate();
            }            
        }

        /// <summary>
        /// The base background is painted from OnPaint instead, so the background, grid and curve
        /// are drawn in one pass on the same Graphics.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            // Don't do antyhing, let OnPaint do it.
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics graphics = e.Graphics;
            // This wraps the same Graphics and clip rectangle so the base class paints its
            // background and grid before the curve is drawn over them.
            PaintEventArgs offScreenPaintEventArgs = new PaintEventArgs(graphics, e.ClipRectangle);
            base.OnPaintBackground(offScreenPaintEventArgs);
            base.OnPaint(offScreenPaintEventArgs);

            // Draw Dynamics graph


            int x0 = ClientRectangle.Left + BorderLeft;
            // These values describe the plot area inside the borders, which all data-to-pixel
            // conversions below use.
            int y0 = ClientRectangle.Top + BorderTop;
            int width = ClientRectangle.Width - BorderLeft - BorderRight;
            int height = ClientRectangle.Height - BorderTop - BorderBottom;
            int bottom = ClientRectangle.Bottom - BorderBottom;

            // The threshold handle sits on the diagonal at (Threshold, Threshold), shifted by half
            // its size so it is centred. With size 8, that shift is 4 pixels.
            int tX = ConvertXDataToXAxisPos(Threshold, x0, width) - DragHandleSize / 2;
            int tY = ConvertYDataToYAxisPos(Threshold, bottom, height) - DragHandleSize / 2;
            _dragHandleT.Location = new Point(tX, tY);
            _dragHandleT.Refresh();

            tX = ConvertXDataToXAxisPos(XRangeEnd, x0, width) - DragHandleSize / 2;
            // This is the curve's output at the right edge. With Threshold 0, Ratio 2 and
            // XRangeEnd 18, th = 0 + 18/2 = 9 dB, so the ratio handle sits at x = 18, y = 9.
            double th = Threshold + (XRangeEnd - Threshold) / Ratio;
            tY = ConvertYDataToYAxisPos(th, bottom, height) - DragHandleSize / 2;
            _dragHandleR.Location = new Point(tX, tY);
            _dragHandleR.Refresh();

            // Clipping to the plot area keeps the curve and knee from drawing over the border
            // labels.
            graphics.Clip = new Region(new Rectangle(x0, y0, width, height));

            Pen drawPen = new Pen(ColorDraw, PenWidth);
            Point start = new Point();
            Point end = new Point();
            // When dynamics are disabled, the curve is drawn dashed in ColorDrawDisabled, and the
            // solid 1:1 line is added below.
            if (!_dynamicsEnabled)
            {
                drawPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                drawPen.Color = ColorDrawDisabled;
            }
            // The curve starts at the bottom-left corner, which lies on the diagonal because both
            // ranges start at the same value.
            start.X = ConvertXDataToXAxisPos(XRangeStart, x0, width);
            start.Y = ConvertYDataToYAxisPos(YRangeStart, bottom, height);
            end.X = ConvertXDataToXAxisPos(XRangeEnd, x0, width);
            end.Y = ConvertYDataToYAxisPos(Threshold+((XRangeEnd-Threshold)/Ratio), bottom, height);
            if (_softKnee)
            {
                Point knee1Start = new Point();
                Point knee1 = new Point();
                Point knee1End = new Point();
                // For the soft knee, the diagonal stops at T - r. A Bezier with both control
                // points at (T, T) then bends to (T + r, T + r/Ratio). With T 0, r 10 and Ratio 2,
                // the knee runs from (-10, -10) to (10, 5).
                knee1Start.X = ConvertXDataToXAxisPos(Threshold-SoftKneeRadius, x0, width);
                knee1Start.Y = ConvertYDataToYAxisPos(Threshold-SoftKneeRadius, bottom, height);
                graphics.DrawLine(drawPen, start, knee1Start);
                knee1.X = ConvertXDataToXAxisPos(Threshold, x0, width);
                knee1.Y = ConvertYDataToYAxisPos(Threshold, bottom, height);
                knee1End.X = ConvertXDataToXAxisPos(Threshold+SoftKneeRadius, x0, width);
                knee1End.Y = ConvertYDataToYAxisPos(Threshold + (SoftKneeRadius/Ratio), bottom, height);
                graphics.DrawBezier(drawPen, knee1Start, knee1, knee1, knee1End);
                graphics.DrawLine(drawPen, knee1End, end);
            }
            else
            {
                // For the hard knee, there are two straight segments meeting at (Threshold,
                // Threshold).
                Point corner = new Point();
                corner.X = ConvertXDataToXAxisPos(Threshold, x0, width);
                corner.Y = ConvertYDataToYAxisPos(Threshold, bottom, height);
                graphics.DrawLine(drawPen, start, corner);
                graphics.DrawLine(drawPen, corner, end);
            }

            // The pen is switched back to solid ColorDraw to draw the full 1:1 line from corner to
            // corner.
            if (!_dynamicsEnabled)
            {
                Point rightEnd = new Point();
                rightEnd.X = ConvertXDataToXAxisPos(XRangeEnd, x0, width);
                rightEnd.Y = ConvertYDataToYAxisPos(YRangeEnd, bottom, height);
                drawPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                drawPen.Color = ColorDraw;
                graphics.DrawLine(drawPen, start, rightEnd);
            }

            drawPen.Dispose();
        }

        #region Mouse handlers
        
        /// <summary>
        /// Clicking anywhere on the graph takes keyboard focus.
        /// </summary>
        private void DynamicsGraph_MouseDown(object sender, MouseEventArgs e)
        {
            Focus();
        }

        /// <summary>
        /// The sender decides which drag flag is set, and MouseMove reads that flag until MouseUp.
        /// </summary>
        private void OnDragHandleMouseDown(object sender, MouseEventArgs e)
        {
            if (!Focused)
            {
                Focus();
            }

            PictureBox thisPictureBox = sender as PictureBox;
            if (thisPictureBox == _dragHandleT)
            {
                _draggingT = true;
            }
            else if (thisPictureBox == _dragHandleR)
            {
                _draggingR = true;
            }
        }

        /// <summary>
        /// The event arguments are relative to the handle, so the screen cursor is converted to
        /// graph client coordinates and passed through PointBoundsCheck before conversion.
        /// </summary>
        private void OnDragHandleMouseMove(object sender, MouseEventArgs e)
        {
            if (_draggingT)
            {
                int x0 = ClientRectangle.Left + BorderLeft;
                int width = ClientRectangle.Width - BorderLeft - BorderRight;
                Point cursor = PointToClient(Cursor.Position);
                Point boundsCheckCursor = PointBoundsCheck(cursor);
                // Only the horizontal position is used, and the handle follows the diagonal on the
                // next paint because Threshold repaints.
                Threshold = ConvertXAxisPosToXData(boundsCheckCursor.X, x0, width);
            }
            else if (_draggingR)
            {
                int height = ClientRectangle.Height - BorderTop - BorderBottom;
                Point cursor = PointToClient(Cursor.Position);
                Point boundsCheckCursor = PointBoundsCheck(cursor);
                // The cursor's vertical position is converted back to an output level at the right
                // edge.
                double th = ConvertYAxisPosToYData(boundsCheckCursor.Y, BorderTop, height);
                // Dragging below the threshold level gives the flattest allowed slope, ratio 100.
                if (th < Threshold)
                {
                    Ratio = 100;
                }
                else
                {
                    // This inverts th = T + (XRangeEnd - T)/R. With T 0 and the cursor at 9 dB,
                    // ratio = 18/9 = 2. When th equals T, the division gives positive infinity,
                    // which the setter clamps to 100, unless XRangeEnd also equals T.
                    double ratio = (XRangeEnd - Threshold) / (th - Threshold);
                    // NaN arises from 0/0, when Threshold, th and XRangeEnd are all equal. In that
                    // case Ratio is left unchanged.
                    if (!Double.IsNaN(ratio))
                    {
                        Ratio = ratio;
                    }
                }
            }
        }
        
        /// <summary>
        /// Either handle's MouseUp ends both drags.
        /// </summary>
        private void OnDragHandleMouseUp(object sender, MouseEventArgs e)
        {
            _draggingT = false;
            _draggingR = false;
        }

        private void OnDragHandleMouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// The hand cursor is set on the graph control while the pointer is over a handle, and
        /// MouseLeave restores the default.
        /// </summary>
        private void OnDragHandleMouseEnter(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Hand;
        }
        #endregion

        /// <summary>
        /// Subscribers run synchronously inside the setter that changed the value.
        /// </summary>
        private void OnDynamicsChanged()
        {
            if (DynamicsChanged != null)
            {
                DynamicsChanged(this, new EventArgs());
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
