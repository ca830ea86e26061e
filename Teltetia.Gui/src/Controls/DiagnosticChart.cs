/*
 * Shows up to eight numeric line series, one per channel or one per related diagnostic type, and
 * adds a hover marker, a pinned custom marker and printing. Each series is bound to its own
 * DataTable, and SetData fills it with a window of a caller-held point list; dataDatasourceIndex
 * records where that window starts, so the custom marker can be stored as an absolute index and
 * turned back into a row index when painted. SetChartAndSeriesType must run before GetSeries can
 * return anything, because it builds the type-to-series map. Mouse moves feed a one-shot timer
 * that raises MarkerChanged once the pointer rests, and a null argument means the marker is
 * cleared.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;

using DevExpress.Utils;
using DevExpress.XtraCharts;

using Teltetia.Gui.Main;
using Teltetia.Devices;
using Teltetia.BusinessLayer.Managers;
using System.Drawing;
using System.Drawing.Printing;

namespace Teltetia.Gui.Controls
{
    public partial class DiagnosticChart : UserControl
    {
        /// <summary>
        /// Last hover position turned into chart coordinates; only read when the marker timer
        /// fires.
        /// </summary>
        private DiagramCoordinates cursorCoordinates;
        /// <summary>
        /// Last pointer position in this control's client coordinates, shared by the hover timer
        /// and the Set Marker command.
        /// </summary>
        private Point mousePosition;
        /// <summary>
        /// True while no hover marker is being shown, so a mouse move raises the clearing event
        /// only once.
        /// </summary>
        private bool markerCleared;

        private bool isChassisBasedStyle;
        private DiagnosticType diagnosticChartType;
        /// <summary>
        /// Filled by SetChartAndSeriesType. In channel style each type maps to all series; in
        /// chassis style each type maps to exactly one series.
        /// </summary>
        private Dictionary<DiagnosticType, List<Series>> diagnosticTypesToSeriesMap;
        /// <summary>
        /// Every series created by the designer gets one entry here in the constructor, so lookups
        /// by series from chartControl.Series succeed.
        /// </summary>
        private Dictionary<Series, DataTable> seriesToDataTableMap;
        /// <summary>
        /// Absolute index into the caller's full data list, not a row index; -1 means no custom
        /// marker.
        /// </summary>
        private int customMarkerPositionDatasourceIndex;
        /// <summary>
        /// Position of row 0 of the tables within the caller's list, taken from the last SetData
        /// call on any series.
        /// </summary>
        private int dataDatasourceIndex;
        /// <summary>
        /// Null until the Load event runs InitializePrintPreviewDialog.
        /// </summary>
        private PrintDocument printDocument;
        /// <summary>
        /// Count of Y zoom-in steps taken, kept between 0 and 10 by OnZoom.
        /// </summary>
        private int zoomFactor;

        /// <summary>
        /// A null DiagramCoordinates argument tells listeners to hide their marker.
        /// </summary>
        public event EventHandler<DiagramCoordinates> MarkerChanged;
        public event EventHandler MoveToNewView;
        public event EventHandler RemoveFromView;
        public event EventHandler CustomMarkerChanged;
        public event EventHandler<CanRemoveFromViewArg> CanRemoveFromView;
        public event EventHandler<DragAndDropEventArg> DragAndDropAction;

        public DiagnosticChart()
        {
            InitializeComponent();

            cursorCoordinates = null;
            // The timer is started only by mouse movement, so it stays stopped until then.
            markerMoveTimer.Stop();
            mousePosition = new Point();
            markerCleared = true;
            diagnosticTypesToSeriesMap = new Dictionary<DiagnosticType, List<Series>>();
            seriesToDataTableMap = new Dictionary<Series, DataTable>();
            diagnosticChartValueInfoPanel.Chart = this;
            // The info panel is never shown itself; OnChartControlCustomPaint renders it to a
            // bitmap next to the custom marker.
            diagnosticChartValueInfoPanel.Visible = false;

            ((XYDiagram)chartControl.Diagram).AxisX.ConstantLines[1].Visible = false;
            customMarkerPositionDatasourceIndex = -1;
            foreach (Series s in chartControl.Series)
            {
                // Each series gets its own table with float columns; later code casts cell values
                // straight to float, so the column types must stay float.
                DataTable dt = new DataTable("Table");
                dt.Columns.Add("Argument", typeof(float));
                dt.Columns.Add("Value", typeof(float));

                seriesToDataTableMap.Add(s, dt);

                s.ArgumentScaleType = ScaleType.Numerical;
                s.ArgumentDataMember = "Argument";
                s.ValueScaleType = ScaleType.Numerical;
                s.ValueDataMembers.AddRange(new string[] { "Value" });
                s.DataSource = dt;
            }
        }

        public ChartControl ChartControl
        {
            get
            {
                return chartControl;
            }
        }

        public DiagnosticType DiagnosticChartType
        {
            get
            {
                return diagnosticChartType;
            }
        }

        /// <summary>
        /// Absolute index of the custom marker, as OnSetCustomMarkerClick computes it.
        /// </summary>
        public int CustomMarkerPositionIndex
        {
            get
            {
                return customMarkerPositionDatasourceIndex;
            }
            set
            {
                customMarkerPositionDatasourceIndex = value;

                // An index of 0 leaves the menu item unchecked, so the marker line is hidden for
                // that index too.
                if (customMarkerPositionDatasourceIndex > 0)
                    setMarkerToolStripMenuItem.Checked = true;
                else
                    setMarkerToolStripMenuItem.Checked = false;

                UpdateMarkerLabel();
            }
        }

        /// <summary>
        /// Copies datas[startIndex..stopIndex], both ends included, into the series' table, reusing
        /// rows in place so bound views are not rebuilt. For example, a table with 5 rows and
        /// startIndex 10, stopIndex 12 gets rows 0 to 2 overwritten with items 10 to 12, and rows 3
        /// and 4 removed. A series that is not in the map is ignored.
        /// </summary>
        public void SetData(Series series, ref List<DataPoint> datas, int startIndex, int stopIndex)
        {
            if (seriesToDataTableMap.ContainsKey(series))
            {
                DataTable dt = seriesToDataTableMap[series];
                dt.BeginLoadData();
                int j = 0;
                // If stopIndex is below startIndex the loop does not run and the trim below
                // empties the table.
                for (int i = startIndex; i <= stopIndex; i++)
                {
                    if (j >= dt.Rows.Count)
                    {
                        DataRow dr = dt.NewRow();
                        dr["Argument"] = datas[i].Argument;
                        dr["Value"] = datas[i].Value;
                        dt.Rows.Add(dr);
                    }
                    else
                    {
                        dt.Rows[j]["Argument"] = datas[i].Argument;
                        dt.Rows[j]["Value"] = datas[i].Value;
                    }

                    j++;
                }

                // Extra rows are removed from the end so the table ends with exactly stopIndex -
                // startIndex + 1 rows.
                while (j < dt.Rows.Count)
                {
                    dt.Rows.RemoveAt(dt.Rows.Count - 1);
                }

                // Shared by all series, so every series is expected to be given the same window.
                dataDatasourceIndex = startIndex;

                // Ends the BeginLoadData batch started above.
                dt.EndLoadData();
            }
        }

        /// <summary>
        /// Returns null for a type not set by SetChartAndSeriesType. In channel style the channel
        /// must lie between 1 and the number of series; in chassis style the channel is ignored and
        /// the type's single series is returned.
        /// </summary>
        public Series GetSeries(DiagnosticType seriesType, int channel)
        {
            if (diagnosticTypesToSeriesMap.ContainsKey(seriesType))
            {
                List<Series> seriesList = diagnosticTypesToSeriesMap[seriesType];

                if (isChassisBasedStyle == false)
                    return seriesList[channel - 1]; //Channel in Teltetia are 1-based
                else if (seriesList.Count > 0)
                    return seriesList[0];
            }
            return null;
        }

        public void Clear()
        {
            // Empties every series' table but keeps the chart type, series names and the
            // type-to-series map.
            for (int i = 0; i < chartControl.Series.Count; i++)
            {
                seriesToDataTableMap[chartControl.Series[i]].Rows.Clear();
            }
            chartControl.RefreshData();
        }

        /// <summary>
        /// Sets up titles, series names, series visibility and the Y range for a diagnostic type.
        /// It must run before GetSeries and before OnZoom, which reads the same Y range for
        /// diagnosticChartType.
        /// </summary>
        public void SetChartAndSeriesType(DiagnosticType chartType, int maxChannels)
        {
            diagnosticChartType = chartType;

            //Set the title label
            string unit = DiagnosticManager.GetUnitText(chartType);

            // An empty unit leaves the label's earlier text in place.
            if (unit.Length > 0)
                unitLabel.Text = string.Format("[{0}]", unit);

            chartControl.Titles[0].Text = DiagnosticManager.GetRecordTitleFromDiagnosticType(chartType);

            //Set the chart style: chassis (all channels in a series) or channel (8 series)
            isChassisBasedStyle = DiagnosticManager.IsChassisBased(chartType);

            // The map is rebuilt from scratch, so a type from an earlier call no longer resolves
            // in GetSeries.
            diagnosticTypesToSeriesMap.Clear();
            DiagnosticType[] dts = DiagnosticManager.GetChartSeriesDiagnosticType(chartType);
            if (dts != null)
            {
                // Counts how many leading series stay visible. In channel style it grows up to
                // maxChannels, so 8 series and maxChannels 4 leave Ch 1 to Ch 4 visible. In
                // chassis style it ends equal to the number of series types.
                int lastUsedSeriesIndex = 0;
                for (int i = 0; i < dts.Length; i++)
                {
                    diagnosticTypesToSeriesMap.Add(dts[i], new List<Series>());
                    if(isChassisBasedStyle == false) //Add all the chart series to the map
                    {
                        for (int j = 0; j < chartControl.Series.Count; j++)
                        {
                            Series nextSeries = chartControl.Series[j];
                            nextSeries.Name = DiagnosticManager.GetChannelText(j+1);
                            diagnosticTypesToSeriesMap[dts[i]].Add(nextSeries);

                            if(lastUsedSeriesIndex < maxChannels)
                            {
                                lastUsedSeriesIndex++;
                            }
                        }
                    }
                    else //Add a chart series for each series in the chart
                    {
                        // Type i takes series i, so in chassis style there must be no more types
                        // than series.
                        diagnosticTypesToSeriesMap[dts[i]].Add(chartControl.Series[i]);
                        chartControl.Series[i].Name = DiagnosticManager.GetRecordTitleFromDiagnosticType(dts[i]);

                        lastUsedSeriesIndex++;
                    }
                }

                double minValue = DiagnosticManager.GetRangeValue(chartType, false);
                double maxValue = DiagnosticManager.GetRangeValue(chartType, true);
                ((XYDiagram)chartControl.Diagram).AxisY.Range.SetMinMaxValues(minValue, maxValue);

                double minValueAbs = minValue;
                double maxValueAbs = maxValue;
                if (minValueAbs < 0) minValueAbs = -minValueAbs;
                if (maxValueAbs < 0) maxValueAbs = -maxValueAbs;

                // Compares distances from zero; for example, min -50 and max 20 put the legend at
                // the bottom.
                if (minValueAbs > maxValueAbs) //Legend at the bottm if there are more values below zero.
                    chartControl.Legend.AlignmentVertical = LegendAlignmentVertical.Bottom;
                else
                    chartControl.Legend.AlignmentVertical = LegendAlignmentVertical.Top;

                // Turn off visibility of series above the max channels.
                for(int i = 0; i < chartControl.Series.Count; i++)
                {
                    chartControl.Series[i].Visible = i < lastUsedSeriesIndex;
                }
            }
            else //Nothing to show....
            {
                // Series names are blanked and all rows removed; the map stays empty, so GetSeries
                // returns null for every type.
                for (int i = 0; i < chartControl.Series.Count; i++)
                {
                    Series nextSeries = chartControl.Series[i];
                    nextSeries.Name = "";
                    if (seriesToDataTableMap.ContainsKey(nextSeries))
                        seriesToDataTableMap[nextSeries].Clear();
                }
            }
        }

        public bool IsChassisBasedType
        {
            get
            {
                return isChassisBasedStyle;
            }
        }

        public void SetMarker(DiagramCoordinates coordinates)
        {
            XYDiagram diagram = chartControl.Diagram as XYDiagram;

            if (diagram != null)
            {
                if (coordinates != null && coordinates.AxisX != null)
                {
                    diagram.AxisX.ConstantLines[0].Visible = true;
                    diagram.AxisX.ConstantLines[0].AxisValue = coordinates.NumericalArgument;
                }
                else
                {
                    diagram.AxisX.ConstantLines[0].Visible = false;
                }
            }
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            // Dragging with the left button starts a drag of the whole control, but only while the
            // Y range equals its scrolling range, meaning the chart is not zoomed vertically.
            if (e.Button == MouseButtons.Left)
            {
                AxisY axisY = ((XYDiagram)chartControl.Diagram).AxisY;

                if (axisY != null && axisY.Range.MaxValue == axisY.Range.ScrollingRange.MaxValue &&
                    axisY.Range.MinValue == axisY.Range.ScrollingRange.MinValue)
                {
                    DoDragDrop(this, DragDropEffects.Copy | DragDropEffects.Move | DragDropEffects.Link | DragDropEffects.Scroll);
                }
            }
            else
            {
                Point mPts = new Point(e.X, e.Y);

                // Events from the info panel come in that panel's coordinates, so they go through
                // screen coordinates to reach this control's.
                if (sender == diagnosticChartValueInfoPanel)
                {
                    mPts = diagnosticChartValueInfoPanel.PointToScreen(mPts);
                    mPts = this.PointToClient(mPts);
                }

                if (mousePosition.X != mPts.X || mousePosition.Y != mPts.Y)
                {
                    // Any visible marker is cleared as soon as the mouse moves again.
                    if (markerCleared == false)
                    {
                        markerCleared = true;

                        if (MarkerChanged != null)
                            MarkerChanged(this, null);
                    }

                    // Turning the timer off and on again restarts its 500 ms interval, so the
                    // marker only appears once the pointer has rested that long.
                    markerMoveTimer.Enabled = false;

                    mousePosition.X = mPts.X;
                    mousePosition.Y = mPts.Y;

                    markerMoveTimer.Enabled = true;
                }
            }
        }

        private void OnMouseLeave(object sender, EventArgs e)
        {
            //Clear the marker
            markerMoveTimer.Stop();
            // The clearing event is raised even if no marker was shown.
            markerCleared = true;
            if (MarkerChanged != null)
                MarkerChanged(this, null);
        }

        private void OnMarkerMoveTimer(object sender, EventArgs e)
        {
            // Stopped at once so each rest of the mouse produces only one marker update.
            markerMoveTimer.Stop();

            XYDiagram diagram = chartControl.Diagram as XYDiagram;

            if (diagram != null)
            {
                cursorCoordinates = diagram.PointToDiagram(mousePosition);

                // A null X axis means the point is outside the diagram, which listeners receive as
                // a cleared marker.
                if (cursorCoordinates.AxisX != null)
                {
                    markerCleared = false;
                    if (MarkerChanged != null)
                        MarkerChanged(this, cursorCoordinates);
                }
                else
                {
                    markerCleared = true;
                    if (MarkerChanged != null)
                        MarkerChanged(this, null);
                }
            }
        }

        /// <summary>
        /// This and the next two handlers pass the drag event to the DragAndDropAction subscriber,
        /// which sets the effect; with no subscriber the drop is refused.
        /// </summary>
        private void OnDragEnter(object sender, DragEventArgs e)
        {
            if (DragAndDropAction != null)
                DragAndDropAction(this, new DragAndDropEventArg(DragAndDropEventArg.DragAndDropAction.Enter, e));
            else
                e.Effect = DragDropEffects.None;
        }

        private void OnDragDrop(object sender, DragEventArgs e)
        {
            if (DragAndDropAction != null)
                DragAndDropAction(this, new DragAndDropEventArg(DragAndDropEventArg.DragAndDropAction.Drop, e));
            else
                e.Effect = DragDropEffects.None;
        }

        private void OnDragOver(object sender, DragEventArgs e)
        {
            if (DragAndDropAction != null)
                DragAndDropAction(this, new DragAndDropEventArg(DragAndDropEventArg.DragAndDropAction.Over, e));
            else
                e.Effect = DragDropEffects.None;
        }

        private void OnMoveToNewViewClick(object sender, EventArgs e)
        {
            if (MoveToNewView != null)
                MoveToNewView(this, EventArgs.Empty);
        }

        /// <summary>
        /// Writes X axis labels as seconds, with more decimals for finer grid spacing: below 0.1
        /// gives two, below 1 gives one, else none. For example, spacing 0.5 and value 2.5 give
        /// "2.5s".
        /// </summary>
        private void OnCustomDrawAxisLabel(object sender, CustomDrawAxisLabelEventArgs e)
        {
            AxisBase axis = e.Item.Axis;

            if(axis is AxisX || axis is AxisX3D || axis is RadarAxisX)
            {
                // The cast assumes the numeric X axis holds its values as doubles.
                double axisValue = (double)e.Item.AxisValue;

                if (axis.GridSpacing < 1)
                {
                    if (axis.GridSpacing < 0.1f)
                        e.Item.Text = string.Format("{0:N2}s", axisValue);
                    else
                        e.Item.Text = string.Format("{0:N1}s", axisValue);
                }
                else
                {
                    e.Item.Text = string.Format("{0:N0}s", axisValue);
                }
            }                
        }

        /// <summary>
        /// Limits Y zoom to ten steps in from the full range. A zoom in at step 10, a zoom out at
        /// step 0, or any other zoom type keeps the old Y range. Returning to step 0 restores the
        /// full range from DiagnosticManager instead of the chart's proposed range.
        /// </summary>
        private void OnZoom(object sender, ChartZoomEventArgs e)
        {
            bool useAxisRange = false;
            AxisY axisY = ((XYDiagram)chartControl.Diagram).AxisY;

            try
            {
                switch (e.Type)
                {
                    case DevExpress.XtraCharts.ChartZoomEventType.ZoomIn:
                        if (zoomFactor < 10)
                        {
                            useAxisRange = true;
                            zoomFactor++;
                        }
                        break;

                    case DevExpress.XtraCharts.ChartZoomEventType.ZoomOut:
                        if (zoomFactor > 0)
                        {
                            useAxisRange = true;
                            zoomFactor--;
                        }
                        break;

                    case DevExpress.XtraCharts.ChartZoomEventType.ZoomResetToInitialState:
                        zoomFactor = 0;
                        useAxisRange = true;
                        break;
                }

                double minValue = DiagnosticManager.GetRangeValue(diagnosticChartType, false);
                double maxValue = DiagnosticManager.GetRangeValue(diagnosticChartType, true);
                // The scrolling range is always reset to the full range, so scrolling never leaves
                // the type's limits.
                axisY.Range.ScrollingRange.SetMinMaxValues(minValue, maxValue);

                if (useAxisRange)
                {
                    if (zoomFactor == 0)
                    {
                        minValue = DiagnosticManager.GetRangeValue(diagnosticChartType, false);
                        maxValue = DiagnosticManager.GetRangeValue(diagnosticChartType, true);
                    }
                    else
                    {
                        minValue = Convert.ToDouble(e.NewAxisYRange.MinValue);
                        maxValue = Convert.ToDouble(e.NewAxisYRange.MaxValue);
                    }
                }
                else
                {
                    minValue = Convert.ToDouble(e.OldAxisYRange.MinValue);
                    maxValue = Convert.ToDouble(e.OldAxisYRange.MaxValue);
                }

                axisY.Range.SetMinMaxValues(minValue, maxValue);
            }
            catch (ArgumentException)
            {
                //Do nothing...
            }
        }

        private void OnRemoveChart(object sender, EventArgs e)
        {
            if (RemoveFromView != null)
                RemoveFromView(this, EventArgs.Empty);
        }

        private void OnPrintChartClick(object sender, EventArgs e)
        {
            // Relies on OnLoad having created printDocument.
            printDocument.DefaultPageSettings.Landscape = true;
            printPreviewDialog.Document = printDocument;
            printPreviewDialog.ShowDialog();
        }

        /// <summary>
        /// Prints a single page: the chart drawn at its screen size and scaled into the margin
        /// bounds, with the current date and time in a 12 point font at the top left corner.
        /// </summary>
        private void OnPrintPage(object sender, PrintPageEventArgs e)
        {
            using (Bitmap bmp = new Bitmap(chartControl.Width, chartControl.Height))
            {
                chartControl.DrawToBitmap(bmp, new Rectangle(0, 0, chartControl.Width,
                         chartControl.Height));
                e.Graphics.DrawImage(bmp, e.MarginBounds);
            }


            string dt = DateTime.Now.ToString("dd/MM/yy   HH:mm:ss");
            Font dtFont = new Font(this.Font.Name, 12, System.Drawing.FontStyle.Regular);
            e.Graphics.DrawString(dt, dtFont, Brushes.Black, e.MarginBounds.X, e.MarginBounds.Y);
        }

        private void OnChartControlCustomPaint(object sender, CustomPaintEventArgs e)
        {
            using (Bitmap bmp = new Bitmap(diagnosticChartValueInfoPanel.Width, diagnosticChartValueInfoPanel.Height))
            {
                // The custom marker index is absolute; subtracting the window start gives a row of
                // series 0. For example, marker 120 and window start 100 give row 20, drawn only
                // if series 0 has more than 20 points.
                if (setMarkerToolStripMenuItem.Checked && customMarkerPositionDatasourceIndex >= 0)
                {
                    int index = customMarkerPositionDatasourceIndex - dataDatasourceIndex;
                    if (index >= 0 && index < chartControl.Series[0].Points.Count)
                    {
                        diagnosticChartValueInfoPanel.DatasourceIndex = customMarkerPositionDatasourceIndex - dataDatasourceIndex;
                        // The hidden info panel is rendered for that row and drawn at the marker's
                        // X position, 25 pixels down.
                        diagnosticChartValueInfoPanel.DrawToBitmap(bmp, new Rectangle(0, 0, diagnosticChartValueInfoPanel.Width, diagnosticChartValueInfoPanel.Height));
                        Point pt = GetCustomMarkerPosition(customMarkerPositionDatasourceIndex - dataDatasourceIndex);
                        e.Graphics.DrawImage(bmp, pt.X, pt.Y);
                    }
                }
            }
        }

        private void OnContextMenuOpening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // With no subscriber the Remove item keeps its earlier visibility.
            if (CanRemoveFromView != null)
            {
                CanRemoveFromViewArg ea = new CanRemoveFromViewArg();
                CanRemoveFromView(this, ea);
                removeFromViewToolStripMenuItem.Visible = ea.Allowed;
            }

            printChartToolStripMenuItem.Visible = chartControl.IsPrintingAvailable;
        }

        /// <summary>
        /// Toggles the custom marker. When it is turned on, the last hover position is snapped to
        /// the nearest row of series 0 and stored as an absolute index. If that position is outside
        /// the diagram, the index keeps its previous value. Listeners are told in every case.
        /// </summary>
        private void OnSetCustomMarkerClick(object sender, EventArgs e)
        {
            setMarkerToolStripMenuItem.Checked = !setMarkerToolStripMenuItem.Checked;

            XYDiagram diagram = chartControl.Diagram as XYDiagram;

            if (diagram != null)
            {
                if (setMarkerToolStripMenuItem.Checked == true)
                {
                    DiagramCoordinates coordinates = diagram.PointToDiagram(mousePosition);

                    if (coordinates.AxisX != null)
                        customMarkerPositionDatasourceIndex = dataDatasourceIndex + GetDataSourceIndexForArgument((float)coordinates.NumericalArgument);
                }
                else
                {
                    customMarkerPositionDatasourceIndex = -1;
                }

                UpdateMarkerLabel();
            }

            if (CustomMarkerChanged != null)
                CustomMarkerChanged(this, EventArgs.Empty);
        }

        private void OnLoad(object sender, EventArgs e)
        {
            InitializePrintPreviewDialog();
        }

        private void InitializePrintPreviewDialog()
        {
            // Replaces the dialog created by the designer and attaches OnPrintPage to a new
            // PrintDocument.
            this.printPreviewDialog = new System.Windows.Forms.PrintPreviewDialog();

            // Initialize the PrintDocument.
            printDocument = new PrintDocument();

            this.printPreviewDialog.Icon = Teltetia.Gui.Main.MainWindowView.MainWindow.Icon;
            this.printPreviewDialog.ClientSize = new System.Drawing.Size(400, 300);
            this.printPreviewDialog.Name = "PrintPreviewDialog";
            this.printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(OnPrintPage);

            this.printPreviewDialog.MinimumSize = new System.Drawing.Size(375, 250);
            this.printPreviewDialog.UseAntiAlias = true;
        }

        /// <summary>
        /// Only X comes from the data; Y stays fixed at 25 pixels. A negative index or an empty
        /// series 0 table gives X = 0.
        /// </summary>
        private Point GetCustomMarkerPosition(int dataSourceIndex)
        {
            Point pt = new Point(0, 25);
            XYDiagram diagram = chartControl.Diagram as XYDiagram;

            if (diagram != null && dataSourceIndex >= 0)
            {
                DataTable dt = seriesToDataTableMap[chartControl.Series[0]];
                if (dt.Rows.Count > 0)
                {
                    double arg = (float)dt.Rows[dataSourceIndex]["Argument"];
                    double val = (float)dt.Rows[dataSourceIndex]["Value"];

                    pt.X = diagram.DiagramToPoint(arg, val).Point.X;
                }
            }

            return pt;
        }

        private void UpdateMarkerLabel()
        {
            XYDiagram diagram = chartControl.Diagram as XYDiagram;

            if (diagram != null)
            {
                diagram.AxisX.ConstantLines[1].Visible = setMarkerToolStripMenuItem.Checked;
                if (diagram.AxisX.ConstantLines[1].Visible)
                {
                    int index = customMarkerPositionDatasourceIndex - dataDatasourceIndex;
                    DataTable dt = seriesToDataTableMap[chartControl.Series[0]];
                    // Row 0 is not accepted here, so the line keeps its last position for it.
                    if (index > 0 && dt.Rows.Count > 0 && index < dt.Rows.Count)
                        diagram.AxisX.ConstantLines[1].AxisValue= (float)dt.Rows[index]["Argument"];
                }

                chartControl.CrosshairEnabled = setMarkerToolStripMenuItem.Checked ? DefaultBoolean.False : DefaultBoolean.True;
            }
        }

        /// <summary>
        /// Binary search over series 0's Argument column, which must be in ascending order. It
        /// returns the row whose argument is nearest the given value, or -1 for an empty table.
        /// </summary>
        private int GetDataSourceIndexForArgument(float argument)
        {
            DataTable dt = seriesToDataTableMap[chartControl.Series[0]];

            if (dt.Rows.Count > 0)
            {
                int left = 0;
                int right = dt.Rows.Count - 1;
                int mid = int.MaxValue;
                float diff = float.MaxValue;

                // After the loop, mid is the last row probed and diff is its distance; an exact
                // match ends the loop early.
                while (left <= right)
                {
                    mid = (left + right) / 2;

                    float midArg = (float)dt.Rows[mid]["Argument"];
                    diff = (float)(argument - midArg);

                    if (diff < 0) diff = -diff;
                    //Stop on an exact match.
                    if (diff == 0f)
                        break;

                    //Stay in left half.
                    if (argument < midArg)
                    {
                        right = mid - 1;
                    }
                    //Stay in right half
                    else
                    {
                        left = mid + 1;
                    }
                }

                //See if it's better to move the index one to the right or left
                if (mid > 0)
                {
                    float diffLeft = (float)(argument - ((float)dt.Rows[mid - 1]["Argument"]));
                    if (diffLeft < 0) diffLeft = -diffLeft;

                    if (diffLeft < diff)
                        return mid - 1;
                }

                if (mid < dt.Rows.Count - 1)
                {
                    float diffRight = (float)(((float)dt.Rows[mid + 1]["Argument"]) - argument);

                    if (diffRight < 0) diffRight = -diffRight;

                    if (diffRight < diff)
                        return mid + 1;
                }

                return mid;
            }

            return -1;
        }
    }
}
