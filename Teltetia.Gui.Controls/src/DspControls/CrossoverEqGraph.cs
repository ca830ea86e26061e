using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Collections.Generic;

using Teltetia.Devices;
using Teltetia.Devices.DspStructures;
using Teltetia.Gui.Controls.Properties;

namespace Teltetia.Gui.Controls.DspControls
{
    /// <summary>
    /// CrossoverEqGraph - Control for displaying the CrossoverGraph
    /// </summary>
    public class CrossoverEqGraph : DataGraphBkgd
    {
        // Customizable constants
        private static int _numPlotPoints = 125;
        private static int _maxEqs = 16;

        // Constants
        private const int DragHandleSize = 9;

        private int _draggingBand;                          // index of the band that is moved
        private double[] _dataX;                            // Array with x-axis value
        private PointF[] _eqSummation;                      // Array with pointFs of the summation of all the equalizers
        private List<CrossoverEqGraphData> _dataArray;      // Structure containing all the data
        private int  _movingLoc;                            // Location from where the drag started
        private Rectangle _rubberBand;                      // For selection
        private Point _rubberBandStart;                     // Where the rubber band set will start.
        private bool _rubberBandActive;                     /// True when the user is doing a rubber band selection
        private Pen _penDraw;                               // Pen used for drawing the graph
        private Bitmap[] _dbmp;                             // Handles (bitmaps) for the graph
        private Bitmap[] _dbmpSel;                          // Handles (bitmaps) for the graph when slected
        private Color _colorSummation;                      // Color for drawing the sum of the filters
        private DashStyle _sumDashStyle;                    // Dash style for the summation
        private SumDisplayMode _sumMode;                    // Display mode for the summation
        private float _penSumWidth;                         // Width for the summation line.

        // specialized data for each curve displayed
        private class CrossoverEqGraphData
        {
            private CrossoverEq _eq;                 // Parametric Eq data that will be drawn
            private PictureBox _dragHandle;          // The picture box that holds the point that can be moved
            private double[] _logPoints;             // double array containing the Eq values in dB
            private double[] _linPoints;             // double array containing the Eq values in nat
            private bool _selected;                  // True if this has been selected by the user
            private Point _theGhost;                 // used by the dragging code to move points.
            private int _groupNum;                   // For showing channel color group.

            // automatically create the picturebox used as a dragHandle
            public CrossoverEqGraphData(CrossoverEq eq, int groupNum)
            {
                _dragHandle = new PictureBox();
                _dragHandle.Width = _dragHandle.Height = DragHandleSize;

                // The PictureBox is created before the null check, so a null Eq leaves that
                // control unused.
                if (eq == null)
                    throw new ArgumentNullException("CrossoverEqGraphData::Constructor::eq is null.");
                _eq = eq;               
                GroupNumber = groupNum;

            }

            /// The Eq object
            public CrossoverEq Eq
            {
                get { return _eq; }
                set { _eq = value; }
            }

            /// DragHandle used by the user
            public PictureBox DragHandle
            {
                get { return _dragHandle; }
            }

            /// Array containing the log points
            public double[] LogPoints
            {
                get { return _logPoints; }
                set { _logPoints = value; }
            }

            /// Array containing the linear points
            public double[] LinPoints
            {
                get { return _linPoints; }
                set { _linPoints = value; }
            }

            /// <summary>
            /// True if the drag handle holding this object is selected.
            /// </summary>
            public bool Selected
            {
                get { return _selected; }
                set { _selected = value; }
            }

            /// <summary>
            /// Used by the dragging code to move points
            /// </summary>
            public Point TheGhost
            {
                get { return _theGhost; }
                set { _theGhost = value; }
            }

            public int GroupNumber
            {
                get { return _groupNum; }
                set 
                { 
                    // Group numbers are clamped to 1..9, matching the nine handle bitmaps and
                    // colours.
                    if (value < 1)
                        _groupNum = 1;
                    else if (value > 9)
                        _groupNum = 9;
                    else
                        _groupNum = value;
                }
            }
        }
        // Event to be fired when the eq set changes
        public event CrossoverEqListEventHandler EqsChanged;
        public event CrossoverEqListEventHandler SelectedEqsChanged;
        public event EventHandler EqSumChanged;

        /// ctor
        public CrossoverEqGraph()
        {
            DoubleBuffered = true;      // kill the flicker
            LineSmoothing = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;

            _rubberBand = new Rectangle();
            _rubberBandStart = new Point();
            _rubberBandActive = false;
            MouseDown += OnCrossoverEqGraphMouseDown;
            MouseMove += OnCrossoverEqGraphMouseMove;
            MouseUp += OnCrossoverEqGraphMouseUp;

            // Initialize the grid
            XLogBase = 10;
            // Three decades wide, so the axis spans 20 Hz to 20 kHz.
            XGrid = System.Convert.ToInt32(Math.Log10(1000));
            XRangeStart = 20;
            XUnitLabel = Teltetia.Resource.Resources.IdHz;
            YLogBase = 1;
            YGrid = 5;
            YRangeStart = -20;
            YRangeEnd = 5;
            YUnitLabel = Teltetia.Resource.Resources.IdDecibels;
            KiloUnitLabel = Teltetia.Resource.Resources.IdKiloUnit;
            UnitRounding = 1;                       // Round to 1 decimal place
            DrawMode = DrawModeType.Line;
            _penDraw = new Pen(_colorDraw, _penWidth);      // Initialize the pen to draw the line
            _penSumWidth = 2.0f;                            // The initial width for the summation
            _colorSummation = Color.Black;                  // Set the initial color of the summation

            // Display the summaation and the individual filters
            _sumMode = SumDisplayMode.Individual;
            _sumDashStyle = DashStyle.Dash;

            _draggingBand = -1;               // We are not dragging it
            // Sized by DragHandleSize (9), which happens to equal the nine group colours that
            // BuildDragHandles fills. Changing either number alone breaks that indexing.
            _dbmp = new Bitmap[DragHandleSize];
            _dbmpSel = new Bitmap[DragHandleSize];
            // Must run after the arrays exist, because BuildDragHandles returns early while they
            // are null. The base constructor may raise colour changes before this point.
            BuildDragHandles();

            // initialize the datastructure
            _dataArray = new List<CrossoverEqGraphData>();

            // Precalculate the x values
            _dataX = new double[NumPlotPoints];
            _eqSummation = new PointF[NumPlotPoints];
            // X values are spaced evenly in log frequency from XRangeStart over XGrid decades.
            // With start 20, 3 decades and 125 points, the step is 0.024 decade, so the last point
            // is about 20 * 10^2.976, roughly 18.9 kHz.
            double exp = Math.Log(XRangeStart, XLogBase);
            double step = XGrid / (double)NumPlotPoints;
            for (int i = 0; i < NumPlotPoints; i++)
            {
                _dataX[i] = Math.Pow(XLogBase, exp + (i * step));
                _eqSummation[i].X = (float)_dataX[i];
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_penDraw != null)
                    _penDraw.Dispose();
            }

            base.Dispose(disposing);
        }

        // For private  use
        private void OnSelectedEqsChanged(List<CrossoverEq> eqs, EventSource src)
        {
            if (SelectedEqsChanged != null)
            {
                CrossoverEqListEventArgs e = new CrossoverEqListEventArgs();
                e.Eqs = eqs;
                e.Source = src;
                SelectedEqsChanged(this, e);
            }
        }

        // For private use
        private void OnEqsChanged(List<CrossoverEq> eqs, List<ChannelCrossoverEq> channelCrossoverEqList, EventSource src)
        {
            if (EqsChanged != null)
            {
                CrossoverEqListEventArgs e = new CrossoverEqListEventArgs();
                e.Eqs = eqs;
                e.ChannelCrossoverEqs = channelCrossoverEqList;
                e.Source = src;
                EqsChanged(this, e);
            }
        }

        #region Properties
        public SumDisplayMode SumMode
        {
            get { return _sumMode; }
            set
            {
                if (value == _sumMode)
                    return;

                _sumMode = value;
                Refresh();
            }
        }
        public Color ColorSummation
        {
            get { return _colorSummation; }
            set
            {
                if (_colorSummation == value)
                    return;

                _colorSummation = value;
                Refresh();
            }
        }
        public DashStyle SumDashStyle
        {
            get { return _sumDashStyle; }
            set
            {
                if (_sumDashStyle == value)
                    return;

                _sumDashStyle = value;
                Refresh();
            }
        }
        public float PenSumWidth
        {
            get { return _penSumWidth; }
            set
            {
                if (_penSumWidth == value)
                    return;

                _penSumWidth = value;
                Refresh();
            }
        }
        public static int MaxEqs
        {
            get { return _maxEqs; }
        }

        public static int NumPlotPoints
        {
            get { return _numPlotPoints; }
        }
        #endregion

        /// <summary>
        /// Set the selected Eq.
        /// </summary>
        [Browsable(false), System.ComponentModel.ReadOnly(true)]
        public CrossoverEq SelectedEq
        {
            set
            {
                CrossoverEqGraphData found = FindDataMatchingEq(value);
                if (found == null)
                    return;

                bool previousValue = found.Selected;

                ClearSelection();
                found.Selected = true;

                // The event fires only if this Eq was not already selected. Other Eqs being
                // deselected do not raise it.
                if (!previousValue)
                    OnSelectedEqsChanged(GetSelectedEqs(), EventSource.Programmatic);

                Refresh();
            }
        }

        /// <summary>
        /// Get the selection Eqs
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<CrossoverEq> SelectedEqs
        {
            get { return GetSelectedEqs(); }
            set
            {
                if (!CheckForSelectionChange(value))
                    return;

                ClearSelection();

                foreach (CrossoverEq eq in value)
                {
                    CrossoverEqGraphData found = FindDataMatchingEq(eq);
                    if (found != null)
                        found.Selected = true;
                }

                OnSelectedEqsChanged(value, EventSource.Programmatic);
                Refresh();
            }
        }

        public PointF[] SummationCurve
        {
            get { return _eqSummation; }
        }

        /// <summary>
        /// Add a new crossover Eq
        /// </summary>
        /// <param name="eq">New crossover eq to add</param>
        /// <param name="groupNum">channel group color</param>
        private void AddNewEq(CrossoverEq eq, int groupNum)
        {
            // Silently ignores Eqs beyond MaxEqs (16) and any Eq already present by Equals. No
            // error is raised in either case.
            if (_dataArray.Count == MaxEqs)
                return;

            foreach (CrossoverEqGraphData data in _dataArray)
            {
                if (data.Eq.Equals(eq))
                    return;
            }

            CrossoverEqGraphData graphData = new CrossoverEqGraphData(eq, groupNum);
            // Hidden until the first paint places it and checks IsActive.
            graphData.DragHandle.Visible = false;
            double[] logPoints = new double[NumPlotPoints];
            graphData.LogPoints = logPoints;
            double[] linPoints = new double[NumPlotPoints];
            graphData.LinPoints = linPoints;

            // calculate the graph
            CalculateGraph(graphData);

            _dataArray.Add(graphData);

            graphData.DragHandle.MouseMove += OnBandPointMouseMove;
            graphData.DragHandle.MouseDown += OnBandPointMouseDown;
            graphData.DragHandle.MouseUp += OnBandPointMouseUp;
            graphData.DragHandle.MouseEnter += OnBandPointMouseEnter;
            graphData.DragHandle.MouseLeave += OnBandPointMouseLeave;

            this.Controls.Add(graphData.DragHandle);
        }

        /// <summary>
        /// Add a new Eq. If Eq is null, nothing is done. Can be added as selected.
        /// </summary>
        /// <param name="eq">Eq to be added.</param>
        /// <param name="selected">True if added as selected.</param>
        /// <param name="groupNum">Channel group color.</param>
        public void AddEq(CrossoverEq eq, bool selected, int groupNum)
        {
            if (eq == null)
                return;

            AddNewEq(eq, groupNum);

            CalculateSummation();

            if (selected)
                SelectedEq = eq;

            Refresh();
        }

        /// <summary>
        /// Remove an existing eq from the set.
        /// </summary>
        /// <param name="eq">Eq to remove. If not found nothing is done.</param>
        private void RemoveExistingEq(CrossoverEq eq)
        {
            CrossoverEqGraphData data = FindDataMatchingEq(eq);
            bool previousValue = data != null && data.Selected;

            if (data != null)
            {
                this.Controls.Remove(data.DragHandle);
                _dataArray.Remove(data);
            }

            if (previousValue)
                OnSelectedEqsChanged(GetSelectedEqs(), EventSource.Programmatic);
        }

        /// <summary>
        /// Remove an Eq from the set.
        /// </summary>
        /// <param name="eq">Eq to remove. If not found, nothing is done.</param>
        public void RemoveEq(CrossoverEq eq)
        {
            if (eq != null)
                RemoveExistingEq(eq);

            CalculateSummation();
            Refresh();
        }

        /// <summary>
        /// Remove an collection of Eqs
        /// </summary>
        /// <param name="eqs">list of Eqs to remove.</param>
        public void RemoveEqCollection(List<CrossoverEq> eqs)
        {
            if (eqs == null)
                return;

            foreach (CrossoverEq eq in eqs)
            {
                if (eq != null)
                    RemoveExistingEq(eq);
            }

            CalculateSummation();
            Refresh();
        }

        /// <summary>
        /// Clear all the eqs.
        /// </summary>
        public void ClearAllEqs()
        {
            // Captured before clearing, because after Clear the selection is always empty.
            bool previousValue = GetSelectedEqs().Count > 0;

            // Removes every child control, not only the drag handles.
            this.Controls.Clear();
            _dataArray.Clear();

            CalculateSummation();

            if (previousValue)
                OnSelectedEqsChanged(GetSelectedEqs(), EventSource.Programmatic);


            Refresh();
        }

        /// <summary>
        /// Gets the Eqs added to the this graph
        /// </summary>
        /// <returns>Null if there are no Eqs else a List of Eqs</returns>
        public List<CrossoverEq> GetEqs()
        {
            List<CrossoverEq> ret = new List<CrossoverEq>();

            foreach (CrossoverEqGraphData graphData in _dataArray)
            {
                ret.Add(graphData.Eq);
            }

            // Returns null rather than an empty list when there are no Eqs.
            if (ret.Count > 0)
                return ret;

            return null;
        }

        /// <summary>
        /// Get the selected Eqs
        /// </summary>
        /// <returns>List of eqs selected.</returns>
        private List<CrossoverEq> GetSelectedEqs()
        {
            List<CrossoverEq> ret = new List<CrossoverEq>();

            foreach (CrossoverEqGraphData graphData in _dataArray)
            {
                if (graphData.Selected)
                    ret.Add(graphData.Eq);
            }

            return ret;
        }

        /// <summary>
        /// Update the position of an Eq
        /// </summary>
        /// <param name="eq">Eq to update. If Eq is not found nothing will be done.</param>
        public void UpdateEq(CrossoverEq eq)
        {
            if (eq == null)
                return;

            UpdateEq(eq, false);
            CalculateSummation();
            Refresh();
        }

        /// <summary>
        /// Update an Eq with the same details (but different id)
        /// </summary>
        /// <param name="eqs"></param>
        public void UpdateEqCollection(List<CrossoverEq> eqs)
        {
            if (eqs == null)
                return;

            foreach (CrossoverEq eq in eqs)
            {
                if (eq != null)
                    UpdateEq(eq, false);
            }

            CalculateSummation();
            Refresh();
        }

        /// <summary>
        /// Update an Eq position
        /// </summary>
        /// <param name="eq">Eq to update.</param>
        /// <param name="refresh">True if the display must be refreshed</param>
        private void UpdateEq(CrossoverEq eq, bool refresh)
        {
            CrossoverEqGraphData found = FindDataMatchingEq(eq);
            if (found != null)
            {
                CalculateGraph(found);
                if (refresh)
                    Refresh();
            }
        }

        /// <summary>
        /// Update an Eq pair by the channel number
        /// </summary>
        /// <param name="lpf">Pass an LPF type</param>
        /// <param name="hpf">Pass an HPF type</param>
        /// <param name="channelNum">Pass the channel number</param>
        public void UpdateEqPairByChannel(CrossoverEq lpf, CrossoverEq hpf, int channelNum)
        {
            bool update = false;

            foreach (CrossoverEqGraphData graphData in _dataArray)
            {
                // Matches by SubType and group number. Both lpf and hpf must be non-null.
                if (graphData.Eq.SubType == lpf.SubType && graphData.GroupNumber == channelNum)
                {
                    graphData.Eq = lpf;
                    CalculateGraph(graphData);
                    update = true;
                }

                if (graphData.Eq.SubType == hpf.SubType && graphData.GroupNumber == channelNum)
                {
                    graphData.Eq = hpf;
                    CalculateGraph(graphData);
                    update = true;
                }
            }
            if (update)
            {
                CalculateSummation();
                Refresh();
            }
        }

        /// <summary>
        /// Bring an Eq (drag handle) to front
        /// </summary>
        /// <param name="eq">Eq to bring to front</param>
        /// <param name="select">True if this Eq is to be selected</param>
        public void BringDragHandleToFront(CrossoverEq eq, bool select)
        {
            CrossoverEqGraphData graph = FindDataMatchingEq(eq);
            if (graph != null)
            {
                graph.DragHandle.BringToFront();
                if (select)
                    SelectedEq = graph.Eq;
            }
        }

        /// <summary>
        /// Get the position of an Eq in this graph
        /// </summary>
        /// <param name="eq">Eq to be searched for.</param>
        /// <returns>-1 if no match.</returns>
        public int GetEqNumber(CrossoverEq eq)
        {
            for (int i = 0; i < _dataArray.Count; ++i)
            {
                if (_dataArray[i].Eq.Equals(eq))
                    return i+1;
            }
            return -1;
        }

        /// <summary>
        /// Get the group number of an Eq.
        /// </summary>
        /// <param name="eq">Eq to be searched for.</param>
        /// <returns>-1 if not found.</returns>
        public int GetEqGroupNumber(CrossoverEq eq)
        {
            for (int i = 0; i < _dataArray.Count; ++i)
            {
                if (_dataArray[i].Eq.Equals(eq))
                    return _dataArray[i].GroupNumber;
            }
            return -1;
        }

        /// <summary>
        /// Replace an Eq at a specific numerical position.
        /// </summary>
        /// <param name="number">Position of Eq in this graph (usefull when a specific order is desired).</param>
        /// <param name="eq">Eq to replace the current Eq in the position.</param>
        /// <param name="groupNum">Group number for the new Eq</param>
        public void ReplaceEqAt(int number, CrossoverEq eq, int groupNum)
        {
            if (number < 1 || number > MaxEqs)
                return;

            // The last element is empty
            if (number > _dataArray.Count)
            {
                AddEq(eq, false, groupNum);
                return;
            }

            // The drag handle and group number are kept. Only the Eq object is swapped.
            _dataArray[number-1].Eq = eq;
            UpdateEq(eq);
        }


        #region Private

        /// <summary>
        /// Clear the selection
        /// </summary>
        private void ClearSelection()
        {
            foreach (CrossoverEqGraphData data in _dataArray)
                data.Selected = false;

            Refresh();
        }

        /// <summary>
        /// Checks if the current selection changes
        /// </summary>
        /// <param name="newSelection">New proposed selection</param>
        /// <returns>True if there is a change in the selection.</returns>
        private bool CheckForSelectionChange(List<CrossoverEq> newSelection)
        {
            foreach (CrossoverEqGraphData data in _dataArray)
            {
                // Order-insensitive comparison that uses Equals through IndexOf. Eqs in
                // newSelection that are not in the graph are ignored.
                if (newSelection.IndexOf(data.Eq) != -1)
                {
                    if (!data.Selected)
                        return true;
                }
                else
                {
                    if (data.Selected)
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Find the graph data matching the eq
        /// </summary>
        /// <param name="eq">Eq to be matched.</param>
        /// <returns>matched object in the data array.</returns>
        private CrossoverEqGraphData FindDataMatchingEq(CrossoverEq eq)
        {
            foreach (CrossoverEqGraphData data in _dataArray)
            {
                if (data.Eq.Equals(eq))
                    return data;
            }

            return null;
        }

        /// <summary>
        /// Get the drag hanle matching an eq.
        /// </summary>
        /// <param name="eq">Eq to searched for.</param>
        /// <returns>null if not found.</returns>
        public PictureBox GetEqDragHandle(CrossoverEq eq)
        {
            CrossoverEqGraphData data = FindDataMatchingEq(eq);
            if (data != null)
                return data.DragHandle;

            return null;
        }

        #endregion
        #region Overridden

        /// <summary>
        /// Get the drag handle position from an Eq
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private Point GetDragHandlePosFromEq(CrossoverEq data)
        {
            int x = this.ClientRectangle.Left + BorderLeft;
            int widthGraph = this.ClientRectangle.Width - BorderLeft - BorderRight;
            int heightGraph = this.ClientRectangle.Height - BorderTop - BorderBottom;
            int bottom = this.ClientRectangle.Bottom - BorderBottom;

            int xPos = ConvertXDataToXAxisPos(data.Frequency, x, widthGraph);
            // Every type's handle sits at -3 dB. This only sets the handle height. The frequency is
            // always read from the X axis.
            double value = -3.0;

            int yPos = ConvertYDataToYAxisPos(value, bottom, heightGraph);

            // Centres the 9-pixel handle on the point, shifting it by 4 pixels.
            xPos -= (DragHandleSize / 2);
            yPos -= (DragHandleSize / 2);

            return new Point(xPos, yPos);
        }

        /// <summary>
        /// Retrieve the eq and frequency based on the drag handle position.
        /// </summary>
        /// <param name="pt">Position of drag handle.</param>
        /// <param name="data">Eq that will be updated.</param>
        private void GetEqFromDragHandlePos(Point pt, ref CrossoverEq data)
        {
            int x = this.ClientRectangle.Left + BorderLeft;
            int widthGraph = this.ClientRectangle.Width - BorderLeft - BorderRight;

            Point newPoint = PointBoundsCheck(pt);

            // Get the Frequency
            data.Frequency = ConvertXAxisPosToXData(newPoint.X, x, widthGraph);
        }


        /// <summary>
        /// Overridden the OnPaintBackground event.
        /// </summary>
        /// <param name="pevent"></param>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            // Do not leave it empty, because if empty the flickering is back.
        }

        /// <summary>
        /// Overridden function to draw the graph.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            PaintEventArgs newArgs = new PaintEventArgs(g, e.ClipRectangle);
            // Background is painted here instead of in OnPaintBackground, so both happen in one
            // double-buffered pass.
            base.OnPaintBackground(newArgs);
            base.OnPaint(newArgs);

            // Update the position of the drag handles in case it was moved.
            if (_dataArray.Count > 0)
            {
                for (int i = 0; i < _dataArray.Count; i++)
                {
                    Point pt = GetDragHandlePosFromEq(_dataArray[i].Eq);
                    _dataArray[i].DragHandle.Location = pt;
                    if (_dataArray[i].Selected)
                    {
                        // GroupNumber is clamped to 1..9, so the index always falls within 0..8.
                        _dataArray[i].DragHandle.Image = _dbmpSel[_dataArray[i].GroupNumber-1];
                    }
                    else
                    {
                        _dataArray[i].DragHandle.Image = _dbmp[_dataArray[i].GroupNumber-1];
                    }
                    // The list index is stored in Tag so the handle mouse events can find their
                    // data. It is rewritten on every paint, so it stays correct after removals
                    // only once a repaint has happened.
                    _dataArray[i].DragHandle.Tag = i;

                    if (!_dataArray[i].Eq.IsActive)
                        _dataArray[i].DragHandle.Visible = false;
                    else
                        _dataArray[i].DragHandle.Visible = true;
                }
            }
            else
                return;                 // We can quit - no Eqs

            if (_dataX == null)     // we can quit - if the array of x wasn't set up
                return;
            int x = this.ClientRectangle.Left + BorderLeft;
            int y = this.ClientRectangle.Top + BorderTop;

            int width = this.ClientRectangle.Width - BorderLeft - BorderRight;
            int height = this.ClientRectangle.Height - BorderTop - BorderBottom;

            int bottom = this.ClientRectangle.Bottom - BorderBottom;

            // Clip to the plot area so curves clamped outside the range are not drawn over the
            // borders.
            g.Clip = new Region(new Rectangle(x, y, width, height));
            Point[] points = new Point[_dataX.Length];
            Point firstPoint = new Point(x, bottom);
            try
            {
                // Draw the rubber band
                if (_rubberBandActive)
                {
                    ControlPaint.DrawFocusRectangle(g, _rubberBand, ColorHighlight, BackColor);
                }

                // Draw only if visible
                if (_sumMode != SumDisplayMode.Individual)
                {
                    for (int i = 0; i < points.Length; i++)
                    {
                        points[i].X = ConvertXDataToXAxisPos(_eqSummation[i].X, x, width);
                        points[i].Y = ConvertYDataToYAxisPos(_eqSummation[i].Y, bottom, height);
                    }

                    if (_sumMode != SumDisplayMode.Individual)
                    {
                        _penDraw.Color = ColorSummation;
                        _penDraw.DashStyle = SumDashStyle;
                        _penDraw.Width = PenSumWidth;
                    }
                    else
                    {
                        _penDraw.Width = PenWidth;
                        _penDraw.Color = ColorDraw;
                    }

                    g.DrawLines(_penDraw, points);

                    // Return if we are only showing the summation line
                    if (_sumMode == SumDisplayMode.Summation)
                        return;
                }

                // Draw the individual EQs
                for (int j = 0; j < _dataArray.Count; j++)
                {
                    // Draw only if active
                    if (_dataArray[j].Eq.IsActive)
                    {
                        double[] pts = _dataArray[j].LogPoints;

                        _penDraw.DashStyle = DashStyle.Solid;

                        if (_dataArray[j].Selected)
                        {
                            _penDraw.Color = ColorHighlight;
                            _penDraw.Width = PenHighlightWidth;
                        }
                        else
                        {
                            // Curve colour is taken from the list position, pairing entries 0/1,
                            // 2/3 and so on, not from GroupNumber. This assumes Eqs were added as
                            // low/high pairs in channel order.
                            if (j % 2 == 0)
                                _penDraw.Color = CrossoverEqGraph.DragHandleBackColor(j / 2 + 1);
                            else
                                _penDraw.Color = CrossoverEqGraph.DragHandleBackColor((j - 1) / 2 + 1);
                            _penDraw.Width = PenWidth;
                        }

                        for (int i = 0; i < points.Length; i++)
                        {
                            try
                            {
                                points[i].X = ConvertXDataToXAxisPos(_dataX[i], x, width);
                                points[i].Y = ConvertYDataToYAxisPos(pts[i], bottom, height);
                                firstPoint = points[i];
                            }
                            catch (Exception)
                            {
                                // A point that fails to convert repeats the previous good point,
                                // or the bottom-left corner if it is first, so DrawLines still
                                // gets a full array.
                                points[i] = firstPoint;
                            }
                        }

                        if (_drawMode == DrawModeType.Line)
                        {
                            g.DrawLines(_penDraw, points);
                        }
                        else
                        {
                            for (int i = 0; i < points.Length; i++)
                            {
                                if (points[i].X != -1 || points[i].Y != -1)
                                {
                                    switch (_drawMode)
                                    {
                                        case DrawModeType.Plot:
                                            g.DrawEllipse(_penDraw, points[i].X - _penWidth / 2.0F,
                                                    points[i].Y - _penWidth / 2.0F, _penWidth,
                                                    _penWidth);
                                            break;

                                        case DrawModeType.Bar:
                                            g.DrawLine(_penDraw, new Point(points[i].X, bottom),
                                                    points[i]);
                                            break;

                                        default:
                                            if (i > 0)
                                            {
                                                if (points[i - 1].X != -1 || points[i - 1].Y != -1)
                                                    g.DrawLine(_penDraw, points[i - 1], points[i]);
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                // bail out if the user has minimized the window - it causes graphics errors.
            }
        }

        /// <summary>
        /// Calculate the values in the graph
        /// </summary>
        /// <param name="data">data containing the graph to be calculated.</param>
        private void CalculateGraph(CrossoverEqGraphData data)
        {
            double real1;
            double imag1;
            double real2;
            double imag2;
            double mag1;
            double mag2;

            // data is our eq we're graphing
            CrossoverEq eq = data.Eq;

            double[] logPoints = data.LogPoints;
            double[] linPoints = data.LinPoints;

            // clear the array
            for (int i = 0; i < logPoints.Length; ++i)
                logPoints[i] = 0.0;

            double start = Math.Log(XRangeStart, XLogBase);

            // Index of the plot point nearest the filter frequency, clamped to 0..NumPlotPoints-1.
            // With start log10(20) and XGrid 3, 1 kHz gives (3 - 1.301) / 3 * 125, about 71.
            int pos = System.Convert.ToInt32((Math.Log(eq.Frequency, XLogBase) - start) / XGrid * NumPlotPoints);

            // Range checking.
            if (pos >= NumPlotPoints)
                pos = NumPlotPoints - 1;
            if (pos < 0)
                pos = 0;

            CrossoverEq.FilterStage[] filters = eq.GetCoeffs();

            // sum all frequency points
            for (int i = 0; i < NumPlotPoints; ++i)
            {
                // generate a sin and cos for the current frequency
                double omegaOverFs = (2.0 * Math.PI * _dataX[i]) / 384000.0;
                double cosOmegaOverFs = Math.Cos(omegaOverFs);
                double cos2OmegaOverFs = Math.Cos(2.0 * omegaOverFs);
                double sinOmegaOverFs = Math.Sin(omegaOverFs);
                double sin2OmegaOverFs = Math.Sin(2.0 * omegaOverFs);

                // for all the components of the eq, sum their response
                for (int j = 0; j < filters.Length; ++j)
                {
                    real1 = (filters[j].A0 + filters[j].A1 * cosOmegaOverFs
                            + filters[j].A2 * cos2OmegaOverFs);

                    imag1 = (filters[j].A1 * sinOmegaOverFs
                            + filters[j].A2 * sin2OmegaOverFs);

                    real2 = (filters[j].B0 + filters[j].B1 * cosOmegaOverFs
                            + filters[j].B2 * cos2OmegaOverFs);

                    imag2 = (filters[j].B1 * sinOmegaOverFs
                            + filters[j].B2 * sin2OmegaOverFs);

                    // calculate db
                    mag1 = Math.Sqrt(real1 * real1 + imag1 * imag1);
                    mag2 = Math.Sqrt(real2 * real2 + imag2 * imag2);

                    // Each stage adds its gain in dB, which is the same as multiplying the stage
                    // magnitudes. The B terms are the numerator and the A terms the denominator,
                    // so a zero A magnitude gives an infinite value.
                    logPoints[i] += 20 * Math.Log10(mag2 / mag1);
                }

                // keep the linear value for the summation
                if (linPoints != null)
                    linPoints[i] = Math.Pow(10.0, logPoints[i] / 20.0);
            }
        }

        /// <summary>
        /// Calculate the Summation
        /// </summary>
        private void CalculateSummation()
        {
            int j = 0;

            // Empty out the summation
            for (int i = 0; i < NumPlotPoints; ++i)
                _eqSummation[i].Y = 0;

            // Adding up all the eqs
            for (int i = 0; i < _dataArray.Count; ++i)
            {
                CrossoverEqGraphData data = _dataArray[i];
                if (data.Eq.IsActive)
                {
                    // Only active Eqs contribute, which matches what OnPaint draws.
                    for (j = 0; j < NumPlotPoints; ++j)
                        _eqSummation[j].Y += (float)data.LinPoints[j];
                }
            }

            // Converting the summation to logarithm (dB)
            for (int i = 0; i < NumPlotPoints; ++i)
            {
                // Two curves at -6 dB sum to about 1.0, which is 0 dB. If no active Eq exists, the
                // sum is 0 and Log10 gives negative infinity.
                _eqSummation[i].Y = (float)(20.0 * Math.Log10(_eqSummation[i].Y));
            }

            if (EqSumChanged != null)
                EqSumChanged(this, new EventArgs());
        }

        #endregion

        #region Event handler
        /// <summary>
        /// A click on empty space always clears the selection and starts a rubber band from the
        /// cursor position.
        /// </summary>
        private void OnCrossoverEqGraphMouseDown(object sender, MouseEventArgs e)
        {
            // Select none
            if (SelectedEqs.Count > 0)
            {
                ClearSelection();
                OnSelectedEqsChanged(GetSelectedEqs(), EventSource.User);
            }

            _rubberBandActive = true;
            Point pt = PointToClient(Control.MousePosition);
            _rubberBandStart.X = pt.X;
            _rubberBandStart.Y = pt.Y;
        }

        private void OnCrossoverEqGraphMouseMove(object sender, MouseEventArgs e)
        {
            if (!_rubberBandActive)
                return;

            Point pt = PointToClient(Control.MousePosition);

            // Check for x direction
            if (pt.X < _rubberBandStart.X)
            {
                _rubberBand.X = pt.X;
                _rubberBand.Width = _rubberBandStart.X - pt.X;
            }
            else
            {
                _rubberBand.X = _rubberBandStart.X;
                _rubberBand.Width = pt.X - _rubberBandStart.X;
            }
            // Check for y direction
            if (pt.Y < _rubberBandStart.Y)
            {
                _rubberBand.Y = pt.Y;
                _rubberBand.Height = _rubberBandStart.Y - pt.Y;
            }
            else
            {
                _rubberBand.Y = _rubberBandStart.Y;
                _rubberBand.Height = pt.Y - _rubberBandStart.Y;
            }

            // Find out what is inside the band
            List<CrossoverEq> eqs = new List<CrossoverEq>();
            foreach (CrossoverEqGraphData data in _dataArray)
            {
                if (data.Eq.IsActive)
                {
                    // Hit-testing uses the top-left corner of the handle, not its centre.
                    if (_rubberBand.Contains(data.DragHandle.Location))
                        eqs.Add(data.Eq);
                }
            }

            // If there is a change of selection, update
            if (CheckForSelectionChange(eqs))
            {
                // The SelectedEqs setter already raises SelectedEqsChanged as Programmatic, so a
                // rubber-band change raises it twice.
                SelectedEqs = eqs;
                OnSelectedEqsChanged(GetSelectedEqs(), EventSource.User);
            }

            Refresh();
        }

        private void OnCrossoverEqGraphMouseUp(object sender, MouseEventArgs e)
        {
            _rubberBandActive = false;
            Refresh();
        }

        private void OnBandPointMouseDown(object sender, MouseEventArgs e)
        {
            if (sender is PictureBox)
            {
                PictureBox pictureBox = (sender as PictureBox);
                if (pictureBox == null)
                    return;

                this.Focus();

                int arrayIndex = (int)pictureBox.Tag;
                _draggingBand = arrayIndex;
                _movingLoc = e.X;
                if (!_dataArray[arrayIndex].Selected)
                {
                    // Only an exact Ctrl press adds to the selection. Ctrl combined with Shift or
                    // Alt still clears it.
                    if (Control.ModifierKeys != Keys.Control)
                        ClearSelection();
                    _dataArray[arrayIndex].Selected = true;
                    OnSelectedEqsChanged(GetSelectedEqs(), EventSource.User);
                }
                else
                {
                    if (Control.ModifierKeys == Keys.Control)
                        _dataArray[arrayIndex].Selected = false;
                }

                // Set up ghost position
                int i = 0;
                foreach (CrossoverEqGraphData data in _dataArray)
                {
                    Point ghost = new Point();
                    // The ghost is the handle centre in control coordinates: offset 4 + 1 from the
                    // top-left corner. Every Eq gets one so that all selected handles move by the
                    // same delta.
                    ghost.X = data.DragHandle.Location.X + (DragHandleSize / 2) + 1;
                    ghost.Y = data.DragHandle.Location.Y + (DragHandleSize / 2) + 1;
                    data.TheGhost = ghost;
                    i++;
                }

                Refresh();
            }
        }

        private void OnBandPointMouseUp(object sender, MouseEventArgs e)
        {
            if (sender is PictureBox)
            {
                _draggingBand = -1;
                CalculateSummation();
            }
        }

        private void OnBandPointMouseMove(object sender, MouseEventArgs e)
        {
            if (sender is PictureBox)
            {
                if (_draggingBand < 0)
                    return;

                PictureBox point = (sender as PictureBox);
                if (point == null)
                    return;

                int arrayIndex = (int)point.Tag;

                // Moving an unselected handle ends the drag. After a Ctrl-click deselects a
                // handle, dragging that handle does nothing.
                _movingLoc = e.X;

                // Unselected eqs can't be moved
                if (!_dataArray[arrayIndex].Selected)
                {
                    _draggingBand = -1; // We are not dragging it
                    return;
                }

                // Check the distance from the last point to the current point.
                Point ctlPt = PointToClient(Control.MousePosition);
                // The delta is measured from the ghost taken at mouse down, not from the last
                // move, so rounding does not build up over a drag.
                int distX = ctlPt.X - _dataArray[arrayIndex].TheGhost.X;
                int distY = ctlPt.Y - _dataArray[arrayIndex].TheGhost.Y;

                List<CrossoverEq> eqs = new List<CrossoverEq>();
                List<ChannelCrossoverEq> eqPairs = new List<ChannelCrossoverEq>();

                foreach (CrossoverEqGraphData eqtodata in _dataArray)
                {
                    if (eqtodata.Selected)
                    {
                        Point pos = new Point();
                        pos.X = eqtodata.TheGhost.X + distX;
                        pos.Y = eqtodata.TheGhost.Y + distY;

                        CrossoverEq  eq = eqtodata.Eq;
                        // This writes the new frequency into the Eq object that is already in the
                        // list, so EqsChanged reports objects that have already been changed.
                        GetEqFromDragHandlePos(pos, ref eq);        // Update the object
                        eqs.Add(eq);

                        int channel = GetEqGroupNumber(eq);
                        ChannelCrossoverEq  eqPair = new ChannelCrossoverEq();
                        eqPair.Channel = channel;
                        eqPair.Eq = eq;
                        eqPairs.Add(eqPair);
                    }
                }

                if (eqs.Count > 0)
                {
                    OnEqsChanged(eqs, eqPairs, EventSource.User);
                    // Summation is recalculated on every move as well as on mouse up.
                    UpdateEqCollection(eqs);                     // Update the UI
                    Refresh();
                }
            }
        }
        private void OnBandPointMouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        private void OnBandPointMouseEnter(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Hand;
        }

        #endregion

        #region EventOverrides - Same as bandDataControl

        // Invalidate the window if color or width changes
        protected override void OnColorDrawChanged()
        {
            base.OnColorDrawChanged();
            BuildDragHandles();
        }
        protected override void OnColorHighlightChanged()
        {
            // Calls the draw-colour handler on the base, not the highlight one. The handles are
            // rebuilt either way.
            base.OnColorDrawChanged();
            BuildDragHandles();
        }
        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            BuildDragHandles();
        }
        #endregion

        #region Drag Handles
            private void BuildDragHandles()
        {
            if (_dbmp == null)
                return;
            if (_dbmpSel == null)
                return;
            // The images creation depends on the color
            for (int i = 0; i < 9; ++i)
            {
                _dbmp[i] = CreateDragHandleBitmap(i+1, false);
                _dbmpSel[i] = CreateDragHandleBitmap(i + 1, true);
            }
        }
        private Bitmap CreateDragHandleBitmap(int num, bool selected)
        {
            if (num < 1 || num > 9)
                return null;

            Bitmap bmp = new Bitmap(DragHandleSize, DragHandleSize);

            // We remap the colors to the main colors
            Graphics gb = Graphics.FromImage(bmp);
            System.Drawing.Image img;
            switch (num)
            {
                case 1:
                    img = Resources.Num1;
                    break;
                case 2:
                    img = Resources.Num2;
                    break;
                case 3:
                    img = Resources.Num3;
                    break;
                case 4:
                    img = Resources.Num4;
                    break;
                case 5:
                    img = Resources.Num5;
                    break;
                case 6:
                    img = Resources.Num6;
                    break;
                case 7:
                    img = Resources.Num7;
                    break;
                case 8:
                    img = Resources.Num8;
                    break;
                case 9:
                    img = Resources.Num9;
                    break;
                default:
                    img = Resources.Num1;
                    break;
            }
            
            // The handle images are drawn with red mapped to the draw or highlight colour, white
            // to the group colour, and black left as it is.
            ColorMap[] remapTable = new ColorMap[3];
            remapTable[0] = new ColorMap();
            remapTable[1] = new ColorMap();
            remapTable[2] = new ColorMap();

            remapTable[0].OldColor = Color.Red;
            if (selected)
                remapTable[0].NewColor = ColorHighlight;
            else
                remapTable[0].NewColor = ColorDraw;

            remapTable[1].OldColor = Color.White;
            remapTable[1].NewColor = DragHandleBackColor(num);
            remapTable[2].OldColor = Color.Black;
            remapTable[2].NewColor = Color.Black;

            ImageAttributes attrs = new ImageAttributes();
            attrs.SetRemapTable(remapTable);
            Rectangle handleBounds = new Rectangle(0, 0, img.Width, img.Height);
            // Draws at the resource image size onto a 9x9 bitmap, so any larger image is cropped.
            gb.DrawImage(img, handleBounds, 0, 0, handleBounds.Width, handleBounds.Height, GraphicsUnit.Pixel, attrs);

            gb.Dispose();

            return bmp;
        }

        public static Color DragHandleBackColor(int num)
        {
            switch (num)
            {
                case 1:
                    return Color.LightCoral;
                case 2:
                    return Color.Khaki;
                case 3:
                    return Color.Orchid;
                case 4:
                    return Color.SkyBlue;
                case 5:
                    return Color.LightGreen;
                case 6:
                    return Color.Red;
                case 7:
                    return Color.YellowGreen;
                case 8:
                    return Color.Gold;
                case 9:
                    return Color.Honeydew;
                default:
                    return Color.LightCoral;
            }
        }
        #endregion

        // Display mode for the summation curve
        public enum SumDisplayMode
        {
            Individual = 0,
            Summation = 1,
            Both = 2,
        }
    }
}
