using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

using Teltetia.Devices.DspStructures;


namespace Teltetia.Gui.Controls.DspControls
{
    /// <summary>
    /// Describes the gui control for the iir eq
    /// </summary>
    public class BiquadEqGraph : DataGraphBkgd
    {
        #region drag-handle data class

        /// <summary>
        /// This class hosts the information drawn on the eq graph control.  A collection of these objects keeps track of
        /// all visible eqs
        /// </summary>
        private class BiquadEqGraphData
        {
            public BiquadEqGraphData(BiquadEq eq)
            {
                _dragHandle = new PictureBox();
                _dragHandle.Width = _dragHandle.Height = DragHandleSize;
                if (eq == null) throw new ArgumentNullException("BiquadEqGraphData::Constructor::eq is null.");
                _eq = eq;
            }

            #region accessors

            /// <summary>
            /// get / set the eq associated with this eq graph
            /// </summary>
            public BiquadEq Eq
            {
                get { return _eq; }
                set { _eq = value; }
            }

            /// <summary>
            /// get the drag handle associated with this eq graph - there is one control per eq
            /// </summary>
            public PictureBox DragHandle { get { return _dragHandle; } }

            /// <summary>
            /// Sets/Gets the points to use when drawing the data
            /// </summary>
            public double[] Points
            {
                get { return _points; }
                set { _points = value; }
            }

            /// <summary>
            /// Sets / Gets the status of whether this graph is currently selected
            /// </summary>
            public bool Selected
            {
                get { return _selected; }
                set { _selected = value; }
            }

            /// <summary>
            /// Get / set "the ghost" - an empty point to use for dragging
            /// </summary>
            public Point TheGhost
            {
                get { return _theGhost; }
                set { _theGhost = value; }
            }

            #endregion
            // member data

            BiquadEq _eq;           // data object
            PictureBox _dragHandle; // drag-handle control
            double[] _points;       // holds eq gain points
            bool _selected;         // is the control selected
            Point _theGhost;        // set during drags to have a reference point
        }

        #endregion

        #region member data

        private const int DragHandleSize = 9;           // drag handle bitmap size in pixels
        private const double ScaledLowerLimit = -50d;   // lowest gain plotted

        private static int _numPlotPoints = 250;
        private static int _maxEqs = 8;

        private int _draggingBand;
        private double[] _dataX;
        private PointF[] _eqSummation;
        private List<BiquadEqGraphData> _dataArray;
        private int _movingLoc;
        private int _movingInt;
        private Rectangle _rubberBand;
        private Point _rubberBandStart;
        private bool _rubberBandActive;
        private Pen _penDraw;
        private Bitmap[] _dbmp;
        private Bitmap[] _dbmpSel;
        private Color _colorSummation;
        private DashStyle _sumDashStyle;
        private SumDisplayMode _sumMode;
        private float _penSumWidth;
        private ToolTip _dragHandleToolTip;

        private List<BiquadEq> _rubberBandEqs = new List<BiquadEq>();
        private List<BiquadEq> collection = new List<BiquadEq>();

        #endregion

        #region public accessors

        /// <summary>
        /// Summation display modes - individual curves, their sum, or both
        /// </summary>
        public enum SumDisplayMode { Individual, Summation, Both }

        /// <summary>
        /// Gets / sets the summation display mode
        /// </summary>
        public SumDisplayMode SumMode
        {
            get { return _sumMode; }
            set 
            { 
                if (value != _sumMode) 
                { 
                    _sumMode = value;
                    Refresh();
                }
            }
        }

        /// <summary>
        /// get / set color to display summation
        /// </summary>
        public Color ColorSummation
        {
            get { return _colorSummation; }
            set 
            {
                if (_colorSummation == value) return;
                _colorSummation = value; 
                Refresh(); 
            }
        }

        /// <summary>
        /// get / set dash style for the summation readout
        /// </summary>
        public DashStyle SumDashStyle
        {
            get { return _sumDashStyle; }
            set
            {
                if (_sumDashStyle == value) return;
                _sumDashStyle = value;
                Refresh();
            }
        }

        /// <summary>
        /// get / set pen width for the eq summation
        /// </summary>
        public float PenSumWidth
        {
            get { return _penSumWidth; }
            set 
            {
                if (_penSumWidth == value) return;
                _penSumWidth = value; 
                Refresh(); 
            }
        }

        /// <summary>
        /// get the maximum number of iir eqs the control will support
        /// </summary>
        public static int MaxEqs { get { return _maxEqs; } }

        /// <summary>
        /// get the number of points to calculate and draw
        /// </summary>
        public static int NumPlotPoints { get { return _numPlotPoints; } }

        /// <summary>
        /// gets / sets the eq on the gui eq graph - programmatic setting fires a selection
        /// change event
        /// </summary>
        [
            Browsable(false),
            ReadOnly(true),
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public BiquadEq SelectedEq
        {
            set
            {
                BiquadEqGraphData findEq = FindDataMatchingEq(value);
                if (findEq == null) return;

                // The event fires only if the target was not already selected. Changing from a
                // multi-selection to a single band that was already in it raises no event.
                bool oldSelection = findEq.Selected;

                ClearSelection();

                findEq.Selected = true;
                if (!oldSelection) OnSelectedEqsChanged(GetSelectedEqs(), EventSource.Programmatic);
                Refresh();
            }
        }

        /// <summary>
        /// get / set selected eqs - programmatic setting fires off a selection changed
        /// event
        /// </summary>
        [
            Browsable(false),
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public List<BiquadEq> SelectedEqs
        {
            get { return GetSelectedEqs(); }

            set
            {
                // Value must be non-null. If the selection has not changed, no event fires and
                // nothing redraws. Eqs that are not held are ignored.
                if (!CheckForSelectionChange(value)) return;

                ClearSelection();

                foreach (BiquadEq eq in value)
                {
                    BiquadEqGraphData findEq = FindDataMatchingEq(eq);
                    if (findEq != null) findEq.Selected = true;
                }
                OnSelectedEqsChanged(value, EventSource.Programmatic);
                Refresh();
            }
        }

        /// <summary>
        /// get the eq summation array
        /// </summary>
        public PointF[] SummationCurve { get { return _eqSummation; } }

        #endregion

        #region public utility

        /// <summary>
        /// Adds the specified eq to the control
        /// </summary>
        /// <param name="eq">eq to add </param>
        /// <param name="selected">whether to make it the selected eq</param>
        public void AddEq(BiquadEq eq, bool selected)
        {
            if (eq == null) return;

            AddNewEq(eq);
            CalculateSummation();

            if (selected) SelectedEq = eq;
            Refresh();
        }

        /// <summary>
        /// Adds a list of eqs to the gui control - use when reconstructing a multi-eq device
        /// </summary>
        /// <param name="eqs">list of eqs to add</param>
        /// <param name="selectedIndex">which of those eqs to select</param>
        public void AddEqCollection(List<BiquadEq> eqs, int selectedIndex)
        {
            if (eqs == null) return;

            foreach (BiquadEq eq in eqs) if (eq != null) AddNewEq(eq);
            CalculateSummation();
            // A negative index selects every eq in the list.
            if (selectedIndex < 0) SelectedEqs = eqs;
            else if (selectedIndex < eqs.Count) SelectedEq = eqs[selectedIndex];
            Refresh();
        }

        /// <summary>
        /// Removes the specified eq from the display
        /// </summary>
        /// <param name="eq">eq to remove - it's the same object we added, do comparisons on that basis</param>
        public void RemoveEq(BiquadEq eq)
        {
            if (eq != null) RemoveExistingEq(eq);
            CalculateSummation();
            Refresh();
        }

        /// <summary>
        /// removes the eq collection from the display
        /// </summary>
        /// <param name="eqs">the eqs to remove</param>
        public void RemoveEqCollection(List<BiquadEq> eqs)
        {
            if (eqs == null)return;

            foreach (BiquadEq eq in eqs)if (eq != null)RemoveExistingEq(eq);
            CalculateSummation();
            Refresh();
        }

        /// <summary>
        /// Clears all eqs from the control
        /// </summary>
        public void ClearAllEqs()
        {
            bool oldSelection = this.GetSelectedEqs().Count > 0;

            // This removes every child control, not only the drag handles.
            this.Controls.Clear();
            _dataArray.Clear();
            CalculateSummation();
            // Fires only if something was selected before, and it reports the now-empty list.
            if (oldSelection) OnSelectedEqsChanged(GetSelectedEqs(), EventSource.Programmatic);
            Refresh();
        }

        /// <summary>
        /// returns the eqs this control is holding
        /// </summary>
        /// <returns>the control's eqs</returns>
        public List<BiquadEq> GetEqs()
        {
            List<BiquadEq> eqs = new List<BiquadEq>();

            foreach (BiquadEqGraphData gData in _dataArray)
            {
                eqs.Add(gData.Eq);
            }

            // Returns null rather than an empty list when no bands are held.
            return (eqs.Count > 0) ? eqs : null;
        }

        /// <summary>
        /// returns a collection of all selected eqs
        /// </summary>
        /// <returns>collection of selected eqs</returns>
        private List<BiquadEq> GetSelectedEqs()
        {
            List<BiquadEq> selectedEqs = new List<BiquadEq>();

            foreach (BiquadEqGraphData graphData in _dataArray)
            {
                if (graphData.Selected) selectedEqs.Add(graphData.Eq);
            }

            return selectedEqs;
        }

        /// <summary>
        /// updates the specified eq in the control - calculate it's data and 
        /// refresh the display
        /// </summary>
        /// <param name="eq">eq to update</param>
        public void UpdateEq(BiquadEq eq)
        {
            if (eq == null) return;

            UpdateEq(eq, false);
            CalculateSummation();
            Refresh();
        }

        /// <summary>
        /// updates the specified eqs in the control - calculate the data and 
        /// refresh the display
        /// </summary>
        /// <param name="eqs">list of eqs to update</param>
        public void UpdateEqCollection(List<BiquadEq> eqs)
        {
            if (eqs == null) return;

            foreach (BiquadEq eq in eqs) if (eq != null) UpdateEq(eq, false);
            CalculateSummation();
            Refresh();
        }

        /// <summary>
        /// Ensures the specified eq is visible above others on the graph and selects it
        /// </summary>
        /// <param name="eq"></param>
        public void BringDragHandleToFront(BiquadEq eq, bool select)
        {
            BiquadEqGraphData findEq = FindDataMatchingEq(eq);

            if (findEq != null)
            {
                findEq.DragHandle.BringToFront();
                if (select) SelectedEq = findEq.Eq;
            }
        }

        /// <summary>
        /// returns an eq number for the eq
        /// </summary>
        /// <param name="eq">eq to get number for</param>
        /// <returns>number for the eq (1-based), -1 if not found</returns>
        public int GetEqNumber(BiquadEq eq)
        {
            for (int i = 0; i < _dataArray.Count; i++)
            {
                if (_dataArray[i].Eq.Equals(eq)) return i + 1;
            }

            return -1;  // not found
        }

        /// <summary>
        /// replaces the eq at the specified number with another, optionally forcing an update
        /// </summary>
        /// <param name="number">which eq number to replace</param>
        /// <param name="eq">replacement eq</param>
        /// <param name="forceUpdate">force an update if the number is currently unused</param>
        public void ReplaceEqAt(int number, BiquadEq eq, bool forceUpdate)
        {
            // do nothing if our replacement is out of bounds

            if (number < 1 || number > MaxEqs) return;

            // if number is > _dataArray.Count, add it
            // else, replace existing eq with new one

            if (number > _dataArray.Count)
            {
                // Any number past the current count appends to the end, so the eq gets the next
                // free number, not the number asked for. A null eq is ignored.
                AddEq(eq, false);
            }
            else
            {
                // The new eq replaces the old one but its curve is not recalculated unless
                // forceUpdate is set. Later lookups use the new object.
                _dataArray[number - 1].Eq = eq;

                if (forceUpdate) UpdateEq(eq);
            }
        }

        #endregion

        #region public events

        public event BiquadEqListEventHandler EqsChanged; 
        public event BiquadEqListEventHandler SelectedEqsChanged;
        public event EventHandler EqSumChanged;

        #endregion

        #region constructor & override functions

        /// <summary>
        /// This class implements a IIR eq
        /// </summary>
        public BiquadEqGraph()
        {
            // initialize control

            DoubleBuffered = true;
            LineSmoothing = SmoothingMode.HighSpeed;

            MouseDown += OnBiquadEqGraphMouseDown;
            MouseMove += OnBiquadEqGraphMouseMove;
            MouseUp += OnBiquadEqGraphMouseUp;

            _rubberBand = new Rectangle();
            _rubberBandStart = new Point();
            _rubberBandActive = false;

            XLogBase = 10;
            XGrid = Convert.ToInt32(Math.Log10(1000));
            XRangeStart = 20;
            XUnitLabel = Teltetia.Resource.Resources.IdHz;

            YLogBase = 1;
            YGrid = 10;
            YRangeStart = -15d;
            YRangeEnd = 15d;
            YUnitLabel = Teltetia.Resource.Resources.IdDecibels;

            KiloUnitLabel = Teltetia.Resource.Resources.IdKiloUnit;
            UnitRounding = 1;

            DrawMode = DrawModeType.Line;

            _penDraw = new Pen(_colorDraw, _penWidth);
            
            _penSumWidth = 2f;
            _sumMode = SumDisplayMode.Individual;
            _sumDashStyle = DashStyle.Dash;

            _draggingBand = -1;
            // One bitmap is built per handle number 1 to 9. The array length is taken from
            // DragHandleSize, which is also 9, and MaxEqs of 8 keeps the index in range.
            _dbmp = new Bitmap[DragHandleSize];
            _dbmpSel = new Bitmap[DragHandleSize];
            BuildDragHandles();

            _dragHandleToolTip = new System.Windows.Forms.ToolTip();
            _dragHandleToolTip.AutoPopDelay = 5000;
            _dragHandleToolTip.InitialDelay = 1000;
            _dragHandleToolTip.ReshowDelay  = 500 ;
            _dragHandleToolTip.ShowAlways   = true;

            _dataArray = new List<BiquadEqGraphData>();

            _dataX = new double[NumPlotPoints];
            _eqSummation = new PointF[NumPlotPoints];

            double invLogXmin = Math.Log(XRangeStart, XLogBase);
            // Decades per plot step. The grid spans XGrid decades starting at XRangeStart, so with
            // 20 Hz and 3 decades the last point is 20·10^(3·249/250) ≈ 19.6 kHz, not quite 20
            // kHz.
            double divByNumber = (double)XGrid / (double)NumPlotPoints; // multiply faster
            
            for (int i = 0; i < NumPlotPoints; i++)
            {
                // The X values are fixed here from the range set above. Changing XRangeStart,
                // XGrid or XLogBase later does not rebuild _dataX or the summation X values.
                _dataX[i] = Math.Pow(XLogBase, invLogXmin + (double)i * divByNumber);
                _eqSummation[i].X = (float)_dataX[i];
            }
        }

        /// <summary>
        /// OnDispose is executed on user or program dispose and should cleanup managed objects
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_penDraw != null) _penDraw.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// background is painted together with the graph in OnPaint
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
        }

        /// <summary>
        /// positions the drag handles and draws the eq curves and summation
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            PaintEventArgs args = new PaintEventArgs(g, e.ClipRectangle);
            base.OnPaintBackground(args);
            base.OnPaint(args);

            // Handles are positioned and given images only during paint, so a newly added band
            // stays hidden until the next paint.
            if (_dataArray.Count == 0) return;

            // place and color the drag handles

            for (int i = 0; i < _dataArray.Count; i++)
            {
                BiquadEqGraphData graphData = _dataArray[i];
                graphData.DragHandle.Location = GetDragHandlePosFromEq(graphData.Eq);

                // The bitmap index follows the band's position in the list. Removing a band
                // renumbers the bands after it, and both their colours and numbers shift.
                if (graphData.Selected) graphData.DragHandle.Image = _dbmpSel[i];
                else graphData.DragHandle.Image = _dbmp[i];

                graphData.DragHandle.Tag = i;
                graphData.DragHandle.Visible = graphData.Eq.IsActive;
            }

            // The plot is clipped to the area inside the borders. Handles are child controls and
            // are not affected by this clip.
            if (_dataX == null) return;

            int xStart = this.ClientRectangle.Left + this.BorderLeft;
            int yStart = this.ClientRectangle.Top + this.BorderTop;
            int width = this.ClientRectangle.Width - this.BorderLeft - this.BorderRight;
            int height = this.ClientRectangle.Height - this.BorderTop - this.BorderBottom;
            int yb = this.ClientRectangle.Bottom - this.BorderBottom;

            g.Clip = new Region(new Rectangle(xStart, yStart, width, height));

            Point[] pts = new Point[_dataX.Length];
            Point lastPt = new Point(xStart, yb);

            try
            {
                if (_rubberBandActive)
                    ControlPaint.DrawFocusRectangle(g, _rubberBand, ColorHighlight, BackColor);

                // draw the summation curve

                if (_sumMode != SumDisplayMode.Individual)
                {
                    for (int i = 0; i < pts.Length; i++)
                    {
                        pts[i].X = ConvertXDataToXAxisPos(_eqSummation[i].X, xStart, width);
                        pts[i].Y = ConvertYDataToYAxisPos(_eqSummation[i].Y, yb, height);
                    }

                    _penDraw.Color = ColorSummation;
                    _penDraw.DashStyle = SumDashStyle;
                    _penDraw.Width = PenSumWidth;
                    g.DrawLines(_penDraw, pts);

                    // In Summation mode the individual curves are skipped.
                    if (_sumMode == SumDisplayMode.Summation) return;
                }

                // draw the individual eq curves

                for (int eqIndex = 0; eqIndex < _dataArray.Count; eqIndex++)
                {
                    if (!_dataArray[eqIndex].Eq.IsActive) continue;

                    double[] points = _dataArray[eqIndex].Points;
                    _penDraw.DashStyle = DashStyle.Solid;

                    if (_dataArray[eqIndex].Selected)
                    {
                        _penDraw.Color = ColorHighlight;
                        _penDraw.Width = PenHighlightWidth;
                    }
                    else
                    {
                        _penDraw.Color = DragHandleBackColor(eqIndex + 1);
                        _penDraw.Width = PenWidth;
                    }

                    for (int i = 0; i < pts.Length; i++)
                    {
                        try
                        {
                            pts[i].X = ConvertXDataToXAxisPos(_dataX[i], xStart, width);
                            pts[i].Y = ConvertYDataToYAxisPos(points[i], yb, height);
                            lastPt = pts[i];
                        }
                        catch (Exception)
                        {
                            // A point that fails to convert reuses the previous point, which is
                            // initially the bottom-left corner, so DrawLines still gets a full
                            // array.
                            pts[i] = lastPt;
                        }
                    }

                    if (_drawMode == DrawModeType.Line)
                    {
                        g.DrawLines(_penDraw, pts);
                    }
                    else
                    {
                        for (int i = 0; i < pts.Length; i++)
                        {
                            // A (-1, -1) point is treated as a gap. The line-segment branch at the
                            // end is reached only for draw modes other than Line, Plot and Bar.
                            if (pts[i].X == -1 && pts[i].Y == -1) continue;

                            switch (_drawMode)
                            {
                                case DrawModeType.Plot:
                                    g.DrawEllipse(_penDraw, pts[i].X - _penWidth / 2f, pts[i].Y - _penWidth / 2f, _penWidth, _penWidth);
                                    continue;
                                case DrawModeType.Bar:
                                    g.DrawLine(_penDraw, new Point(pts[i].X, yb), pts[i]);
                                    continue;
                            }

                            if (i > 0 && (pts[i - 1].X != -1 || pts[i - 1].Y != -1))
                                g.DrawLine(_penDraw, pts[i - 1], pts[i]);
                        }
                    }
                }
            }
            catch
            {
            }
        }
        #endregion

        #region private event handlers

        // fire off event for selection change

        private void OnSelectedEqsChanged(List<BiquadEq> eqs, EventSource src)
        {
            if (SelectedEqsChanged != null)
            {
                BiquadEqListEventArgs args = new BiquadEqListEventArgs();
                args.Eqs = eqs;
                args.Source = src;
                SelectedEqsChanged(this, args);
            }
        }

        // fire off event for eq change

        private void OnEqsChanged(List<BiquadEq> eqs, EventSource src)
        {
            if (EqsChanged != null)
            {
                BiquadEqListEventArgs args = new BiquadEqListEventArgs();
                args.Eqs = eqs;
                args.Source = src;
                EqsChanged(this, args);
            }
        }

        #endregion

        #region private utility

        /// <summary>
        /// adds the eq to the data array and creates its drag handle
        /// </summary>
        /// <param name="eq">eq to add</param>
        private void AddNewEq(BiquadEq eq)
        {
            // At MaxEqs bands any further add is ignored with no signal, and so is an eq that is
            // already held, matched by Equals.
            if (_dataArray.Count == MaxEqs) return;

            // ignore eqs we already hold

            foreach (BiquadEqGraphData graphData in _dataArray)
            {
                if (graphData.Eq.Equals(eq)) return;
            }

            BiquadEqGraphData newData = new BiquadEqGraphData(eq);
            // Kept hidden until OnPaint has set its position, image and Tag.
            newData.DragHandle.Visible = false;
            newData.Points = new double[NumPlotPoints];

            string toolTip = string.Format("{0}\n{1}",
                Teltetia.Resource.Resources.IdBiquadEqDragHandleFreqGainToolTip,
                Teltetia.Resource.Resources.IdBiquadEqDragHandleQBWToolTip);
            _dragHandleToolTip.SetToolTip(newData.DragHandle, toolTip);

            // The curve is computed before the band is added, so _dataX must already be filled,
            // which the constructor does.
            CalculateGraph(newData);
            _dataArray.Add(newData);

            newData.DragHandle.MouseMove += OnBandPointMouseMove;
            newData.DragHandle.MouseDown += OnBandPointMouseDown;
            newData.DragHandle.MouseUp += OnBandPointMouseUp;
            newData.DragHandle.MouseEnter += OnBandPointMouseEnter;
            newData.DragHandle.MouseLeave += OnBandPointMouseLeave;

            this.Controls.Add(newData.DragHandle);
        }

        /// <summary>
        /// removes the eq and its drag handle from the control
        /// </summary>
        /// <param name="eq">eq to remove</param>
        private void RemoveExistingEq(BiquadEq eq)
        {
            BiquadEqGraphData findEq = FindDataMatchingEq(eq);
            bool wasSelected = findEq != null && findEq.Selected;

            if (findEq != null)
            {
                this.Controls.Remove(findEq.DragHandle);
                _dataArray.Remove(findEq);
            }

            if (wasSelected) OnSelectedEqsChanged(GetSelectedEqs(), EventSource.Programmatic);
        }

        /// <summary>
        /// recalculates the curve for the eq, optionally refreshing the display
        /// </summary>
        /// <param name="eq">eq to update</param>
        /// <param name="refresh">whether to refresh the display</param>
        private void UpdateEq(BiquadEq eq, bool refresh)
        {
            BiquadEqGraphData findEq = FindDataMatchingEq(eq);

            if (findEq != null)
            {
                CalculateGraph(findEq);
                if (refresh) Refresh();
            }
        }

        /// <summary>
        /// unselects all eqs
        /// </summary>
        private void ClearSelection()
        {
            foreach (BiquadEqGraphData graphData in _dataArray)
            {
                graphData.Selected = false;
            }
            Refresh();
        }

        /// <summary>
        /// Checks to see if the selection has changed between the stored and passed collection
        /// </summary>
        /// <param name="newSelection">new selection</param>
        /// <returns>true if we have a selection change</returns>
        private bool CheckForSelectionChange(List<BiquadEq> newSelection)
        {
            foreach (BiquadEqGraphData graphData in _dataArray)
            {
                // if the eq was previously not selected and now is, we have a selection change

                if (newSelection.IndexOf(graphData.Eq) != -1)
                {
                    if (!graphData.Selected) return true;
                }

                // eq was selected previously and now is not

                else if (graphData.Selected) return true;
            }

            return false;
        }

        /// <summary>
        /// returns the data matching the eq, or null if there is none
        /// </summary>
        private BiquadEqGraphData FindDataMatchingEq(BiquadEq eq)
        {
            foreach (BiquadEqGraphData gData in _dataArray)
            {
                if (gData.Eq.Equals(eq)) return gData;
            }
            
            return null;
        }

        public PictureBox GetEqDragHandle(BiquadEq eq)
        {
            BiquadEqGraphData data = FindDataMatchingEq(eq);
            
            if (data != null)
                return data.DragHandle;
            else
                return null;
        }

        /// <summary>
        /// when passed iir eq data, returns a drag handle loc appropropriate
        /// to display it on the screen
        /// </summary>
        /// <param name="data">data to convert to screen point</param>
        /// <returns>point to draw at</returns>
        private Point GetDragHandlePosFromEq(BiquadEq data)
        {
            int xStart = this.ClientRectangle.Left + this.BorderLeft;
            int width = this.ClientRectangle.Width - this.BorderLeft - this.BorderRight;
            int height = this.ClientRectangle.Height - this.BorderTop - this.BorderBottom;

            int yb = this.ClientRectangle.Bottom - this.BorderBottom;//drainage line y pixel

            int xPos = ConvertXDataToXAxisPos(data.Frequency, xStart, width);
            int yPos = ConvertYDataToYAxisPos(data.Gain, yb, height);

            // center the bitmap on the desired screen location
            xPos = xPos - DragHandleSize / 2;
            yPos = yPos - DragHandleSize / 2;

            return new Point(xPos, yPos);
        }
        
        /// <summary>
        /// sets data to reflect the passed coordinates on the screen
        /// </summary>
        /// <param name="pt">point to convert to eq</param>
        /// <param name="data">eq data to update</param>
        private void GetEqFromDragHandlePos(Point pt, ref BiquadEq data)
        {
            int xStart = this.ClientRectangle.Left + this.BorderLeft;
            int width = this.ClientRectangle.Width - this.BorderLeft - this.BorderRight;
            int height = this.ClientRectangle.Height - this.BorderTop - this.BorderBottom;

            // The point is clamped to the plot area before being converted, so a drag past the
            // edge pins the value at the range limit.
            Point pt1 = PointBoundsCheck(pt);

            // adjusting Q instead of Gain

            if (Control.ModifierKeys == Keys.Shift && data.CanAdjustQ())
            {
                // adjust Q not gain

                double ldQ = Math.Log10(data.Q * 10 + .05) / 10.0;
                data.Q -= ((double)_movingInt * ldQ);
            }
            else
            {
                data.Frequency = ConvertXAxisPosToXData(pt1.X, xStart, width);
                // Gain is converted from the top border, while GetDragHandlePosFromEq converts
                // from the bottom line. The two conversions must stay inverses of each other, or
                // handles will jump when dragged.
                data.Gain = ConvertYAxisPosToYData(pt1.Y, this.BorderTop, height);
            }
        }

        /// <summary>
        /// calculates the gain curve of the eq at each plot frequency
        /// </summary>
        /// <param name="data">graph data to calculate</param>
        private void CalculateGraph(BiquadEqGraphData data)
        {
            BiquadEq eq = data.Eq;
            double[] points = data.Points;

            // snap the eq frequency to the nearest plot frequency

            double logXmin = Math.Log(XRangeStart, XLogBase);
            // Maps the band frequency onto the log-spaced plot grid, and coefficients are then
            // computed at that grid frequency rather than the exact one. Example: with XRangeStart
            // 20, XGrid 3 and 250 points, 1000 Hz gives (3 - 1.301) / 3 * 250 ≈ 141.6, which
            // rounds to index 142. Frequencies outside the span are clamped to the first or last
            // point.
            int index = Convert.ToInt32((Math.Log(eq.Frequency, XLogBase) - logXmin) / XGrid * NumPlotPoints);
            if (index >= NumPlotPoints) index = NumPlotPoints - 1;
            if (index < 0) index = 0;

            double[] coeffs = BiquadEq.CalculateCoeffs(eq.Type, eq.Order, _dataX[index], eq.Gain, eq.Q, true);

            for (int i = 0; i < NumPlotPoints; i++)
            {
                // Each plot frequency becomes a normalized angle at a fixed 384 kHz rate, so the
                // curve does not follow the device's actual rate. Example: 1000 Hz gives
                // 2π·1000/384000 ≈ 0.01636 rad.
                double omega = 2 * Math.PI * _dataX[i] / 384000d;   // sample rate
                double cos1 = Math.Cos(omega);
                double cos2 = Math.Cos(2d * omega);
                double sin1 = Math.Sin(omega);
                double sin2 = Math.Sin(2d * omega);

                // coeffs[0..2] are used as the denominator (a) terms and coeffs[3..5] as the
                // numerator (b) terms, evaluated at z = e^{jω}. The sign of the imaginary parts
                // does not matter because only magnitudes are used.
                double denRe = coeffs[0] + coeffs[1] * cos1 + coeffs[2] * cos2;
                double denIm = coeffs[1] * sin1 + coeffs[2] * sin2;
                double numRe = coeffs[3] + coeffs[4] * cos1 + coeffs[5] * cos2;
                double numIm = coeffs[4] * sin1 + coeffs[5] * sin2;

                double denMag = Math.Sqrt(denRe * denRe + denIm * denIm);
                double numMag = Math.Sqrt(numRe * numRe + numIm * numIm);

                // The magnitude ratio is converted to dB. A zero numerator gives -Infinity, which
                // the floor below catches. A zero denominator gives +Infinity or NaN, which pass
                // through unchanged.
                points[i] = 20d * Math.Log10(numMag / denMag);
                // Deep notches are floored at -50 dB so the plot and the summation stay finite.
                if (points[i] < ScaledLowerLimit) points[i] = ScaledLowerLimit;
            }
        }

        /// <summary>
        /// sums the curves of all active eqs and fires the sum changed event
        /// </summary>
        private void CalculateSummation()
        {
            // The summation is a plain sum of dB values, which equals the cascaded response of all
            // active bands. Inactive bands are skipped. With no bands, the sum is flat at 0 dB.
            for (int i = 0; i < NumPlotPoints; i++) _eqSummation[i].Y = 0f;

            foreach (BiquadEqGraphData graphData in _dataArray)
            {
                if (!graphData.Eq.IsActive) continue;

                for (int i = 0; i < NumPlotPoints; i++)
                {
                    // Every stored Points array must hold NumPlotPoints values, as set in
                    // AddNewEq.
                    _eqSummation[i].Y += (float)graphData.Points[i];
                }
            }

            if (EqSumChanged != null) EqSumChanged(this, new EventArgs());
        }

        #endregion

        #region event handlers

        /// <summary>
        /// handles eq mouse down events
        /// </summary>
        private void OnBiquadEqGraphMouseDown(object sender, MouseEventArgs e)
        {
            // Clicking empty graph space always clears the selection first, so a rubber band never
            // adds to an existing selection.
            if (SelectedEqs.Count > 0)
            {
                ClearSelection();
                OnSelectedEqsChanged(GetSelectedEqs(), EventSource.User);
            }

            _rubberBandActive = true;
            Point pt = this.PointToClient(Cursor.Position);
            _rubberBandStart.X = pt.X;
            _rubberBandStart.Y = pt.Y;
        }

        /// <summary>
        /// handles eq mouse move events
        /// </summary>
        private void OnBiquadEqGraphMouseMove(object sender, MouseEventArgs e)
        {
            // stop here if mouse down has not occurred

            if (!_rubberBandActive) return;

            // get the existing mouse cursor

            Point pt = this.PointToClient(Cursor.Position);

            // set the rubber band position in front of the cursor;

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

            // The same list instance is reused on every move and passed to SelectedEqs, so
            // listeners holding on to that list will see it change later.
            _rubberBandEqs.Clear();

            foreach (BiquadEqGraphData graphData in _dataArray)
            {
                // if point is within our selection area, add it to our enumerable list

                if (   graphData.Eq.IsActive 
                    && _rubberBand.Contains(graphData.DragHandle.Location)) _rubberBandEqs.Add(graphData.Eq);
            }

            // do we have a selection & a change?

            if (CheckForSelectionChange(_rubberBandEqs))
            {
                // The SelectedEqs setter already raises a Programmatic selection event, so a
                // rubber-band change raises two events, and the second one is marked User.
                SelectedEqs = _rubberBandEqs;
                OnSelectedEqsChanged(GetSelectedEqs(), EventSource.User);
            }
            Refresh();
        }

        /// <summary>
        /// handles eq mouse up events
        /// </summary>
        private void OnBiquadEqGraphMouseUp(object sender, MouseEventArgs e)
        {
            _rubberBandActive = false;
            Refresh();
        }

        /// <summary>
        /// handles band point mouse down events
        /// </summary>
        private void OnBandPointMouseDown(object sender, MouseEventArgs e)
        {
            if (sender is PictureBox)
            {
                PictureBox pb = sender as PictureBox;
                if (pb == null) return;
                Focus();
                // get the selected point & set it

                int index = (int)pb.Tag;
                _draggingBand = index;
                _movingLoc = e.X;

                // if the control key is depressed toggle the selection

                if (!_dataArray[index].Selected)
                {
                    // Only Ctrl on its own adds to the selection. Ctrl combined with other
                    // modifiers behaves like a plain click.
                    if (Control.ModifierKeys != Keys.Control)
                        ClearSelection();
                    _dataArray[index].Selected = true;
                    OnSelectedEqsChanged(GetSelectedEqs(), EventSource.User);
                }

                // if we are control-clicking on a selected member, unselect it
                else if (Control.ModifierKeys == Keys.Control)
                    _dataArray[index].Selected = false;

                //reset ghost for selected points
                foreach (BiquadEqGraphData graphData in _dataArray)
                {
                    Point point = new Point();
                    // The ghost is the handle's top-left plus 5 px, which is about the centre of
                    // the 9 px handle, matching the half-size offset in GetDragHandlePosFromEq.
                    // Every band gets a ghost, not only the selected ones.
                    point.X = graphData.DragHandle.Location.X + 4 + 1;
                    point.Y = graphData.DragHandle.Location.Y + 4 + 1;
                    graphData.TheGhost = point;
                }

                Refresh();
            }
        }

        /// <summary>
        /// handles band point drag handle mouse up events
        /// </summary>
        private void OnBandPointMouseUp(object sender, MouseEventArgs e)
        {
            if (sender is PictureBox)
            {
                _draggingBand = -1;

                CalculateSummation();
            }
        }

        /// <summary>
        /// handles band point mouse leave events
        /// </summary>
        private void OnBandPointMouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// handles band point mouse enter events
        /// </summary>
        private void OnBandPointMouseEnter(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Hand;
        }

        /// <summary>
        /// handles eq band point mouse move events
        /// </summary>
        private void OnBandPointMouseMove(object sender, MouseEventArgs e)
        {
            // stop if the mouse is not dragging

            if (!(sender is PictureBox)) return;
            if (_draggingBand < 0) return;

            // else continue

            PictureBox pb = sender as PictureBox;
            if (pb == null) return;

            int index = (int)pb.Tag;

            // determine what direction the point is moving

            if (e.X > _movingLoc) _movingInt = 1;
            else if (e.X < _movingLoc) _movingInt = -1;
            else _movingInt = 0;

            _movingLoc = e.X;

            // stop dragging if this point is not selected

            if (!_dataArray[index].Selected)
            {
                _draggingBand = -1;
                return;
            }

            Point cursorLoc = this.PointToClient(Cursor.Position);
            // The offset is measured against the grabbed band's ghost. Adding the same offset to
            // every selected band's ghost moves the whole selection rigidly and avoids
            // accumulating rounding from frame to frame.
            int xOffset = cursorLoc.X - _dataArray[index].TheGhost.X;
            int yOffset = cursorLoc.Y - _dataArray[index].TheGhost.Y;

            //build event enumeration and apply changes

            collection.Clear();
            foreach (BiquadEqGraphData graphData in _dataArray)
            {
                if (graphData.Selected)
                {
                    Point adjPt = new Point();
                    adjPt.X = graphData.TheGhost.X + xOffset;
                    adjPt.Y = graphData.TheGhost.Y + yOffset;
                    BiquadEq theEq = graphData.Eq;
                    GetEqFromDragHandlePos(adjPt, ref theEq);
                    // GetEqFromDragHandlePos changes the eq object in place, so the listed eqs are
                    // the live objects. EqsChanged listeners see the new values before the curves
                    // are recalculated.
                    collection.Add(theEq);
                }
            }

            //raise changed event
            //update and refresh

            if (collection.Count > 0)
            {
                OnEqsChanged(collection, EventSource.User);
                UpdateEqCollection(collection);
                Refresh();
            }
        }

        #endregion

        #region Overrides

        protected override void OnColorDrawChanged()
        {
            base.OnColorDrawChanged();
            BuildDragHandles();
        }

        protected override void OnColorHighlightChanged()
        {
            // This calls the draw-colour handler of the base class, not a highlight one; the
            // drag-handle bitmaps are rebuilt either way.
            base.OnColorDrawChanged();
            BuildDragHandles();
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            BuildDragHandles();
        }

        /// <summary>
        /// Create bitmaps for each drag handle according to color scheme
        /// </summary>
        void BuildDragHandles()
        {
            // Don't let this run too early

            if (_dbmp == null) return;
            if (_dbmpSel == null) return;

            for (int i = 0; i < DragHandleSize; i++)
            {
                _dbmp[i] = CreateDragHandleBitmap(i + 1, false);
                _dbmpSel[i] = CreateDragHandleBitmap(i + 1, true);
            }
        }

        Bitmap CreateDragHandleBitmap(int num, bool selected)
        {
            // Only numbers 1 to 9 have bitmaps. Anything outside that range gives null, and the
            // handle then shows no image.
            if (num < 1 || num > 9) return null;

            Bitmap bitmap = new Bitmap(DragHandleSize, DragHandleSize);
            Graphics g = Graphics.FromImage(bitmap);
            System.Drawing.Image original;
            switch (num)
            {
                case 1: original = Properties.Resources.Num1; break;
                case 2: original = Properties.Resources.Num2; break;
                case 3: original = Properties.Resources.Num3; break;
                case 4: original = Properties.Resources.Num4; break;
                case 5: original = Properties.Resources.Num5; break;
                case 6: original = Properties.Resources.Num6; break;
                case 7: original = Properties.Resources.Num7; break;
                case 8: original = Properties.Resources.Num8; break;
                case 9: original = Properties.Resources.Num9; break;
                default: original = Properties.Resources.Num1; break;
            }

            // The Num bitmaps are recoloured: red marks the band colour (highlight when selected),
            // white becomes the band's background colour, and black stays black.
            ColorMap[] maps = new ColorMap[3];
            maps[0] = new ColorMap();
            maps[1] = new ColorMap();
            maps[2] = new ColorMap();

            // eq color

            maps[0].OldColor = Color.Red;
            
            if (selected) 
                maps[0].NewColor = ColorHighlight;
            else
                maps[0].NewColor = ColorDraw;

            // background

            maps[1].OldColor = Color.White;
            maps[1].NewColor = DragHandleBackColor(num);

            // foreground = black
            maps[2].OldColor = Color.Black;
            maps[2].NewColor = Color.Black;

            ImageAttributes attributes = new ImageAttributes();
            attributes.SetRemapTable(maps);

            // Set the destination rectangle, whole image
            Rectangle rectDest = new Rectangle(0, 0, original.Width, original.Height);
            g.DrawImage(
                      original,
                      rectDest,
                      0, 0,
                      rectDest.Width, rectDest.Height,
                      GraphicsUnit.Pixel,
                      attributes);
            g.Dispose();

            return bitmap;
        }

        /// <summary>
        /// Gets background color based on eq number
        /// </summary>
        /// <param name="num">number of eq</param>
        /// <returns>color for background</returns>
        static public Color DragHandleBackColor(int num)
        {
            switch (num)
            {
                // Used for both the unselected curve colour and the handle background, so the two
                // always match for a band number.
                case 1: return Color.LightCoral;
                case 2: return Color.Khaki;
                case 3: return Color.Orchid;
                case 4: return Color.SkyBlue;
                case 5: return Color.LightGreen;
                case 6: return Color.Red;
                case 7: return Color.YellowGreen;
                case 8: return Color.Gold;
                case 9: return Color.Honeydew;
                default: return Color.LightCoral;
            }
        }
        #endregion
    }
}
