/*
 * Plots impedance measurements as up to four curves over a logarithmic frequency axis, and lets
 * the user drag band markers along that axis. The caller first picks a device type with
 * InitDataSource. That sets the axis from the device's frequency limits and fills a point list
 * that stays bound to the chart; the caller then edits those points and calls RefreshData to
 * rescale and redraw. Each band is a constant line (its centre) plus a strip (its width);
 * BandCount creates them and SetBandParameters places them. The mouse handlers convert between
 * pixels and frequencies using the same log span the axis uses, and report a finished drag through
 * BandChanged.
 */
namespace Teltetia.Gui.Controls
{
    using DevExpress.Utils;
    using DevExpress.XtraCharts;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;
    using Teltetia.BusinessLayer.Managers;
    using Teltetia.Devices;
    using Teltetia.Resource;

    public class ImpedanceFrequencyDiagram : UserControl
    {
        /// <summary>
        /// Added to the stop frequency to set the right end of the X axis, so a band line near the
        /// stop frequency still has room for its label. 0x5dc is 1500 Hz. The pixel math below
        /// uses the same span, so the axis and the mouse mapping stay in step.
        /// </summary>
        private const int centreFrequencyLabelSpace = 0x5dc;
        /// <summary>
        /// Number of bands. Band i is drawn with ConstantLines[i] and Strips[i] on the X axis, and
        /// the mouse and Enabled code address them by that position.
        /// </summary>
        private int bandCount;
        /// <summary>
        /// Index of the band being dragged, or -1 when no drag is active. OnMouseDown sets it;
        /// OnMouseUp, OnMouseLeave and BlockBandMoving clear it.
        /// </summary>
        private int bandIndexMouseMove;
        /// <summary>
        /// Strip width read back at mouse down. A drag moves only the centre, so this width is
        /// reapplied on every move and on release.
        /// </summary>
        private float bandWidthMouseMove;
        /// <summary>
        /// Centre read back at mouse down. OnMouseUp reports this value unchanged when the release
        /// point maps to no frequency.
        /// </summary>
        private float bandCentreFrequencyMouseMove;
        private bool blockBandMoving;
        private XYDiagram xyDiagram;
        private List<ImpedanceChartDataPoint> chartData;
        private System.Drawing.Color chartSeriesDefaultColor;
        private System.Drawing.Color enabledChartTitleColor;
        /// <summary>
        /// Remembered curve visibility. Enabled hides all series while false and restores them from
        /// these flags when true; UpdateScaling and GetCopyText also read them.
        /// </summary>
        private bool impedanceCurveEnable;
        private bool pinkNoiseTestSmoothImpedanceEnable;
        private bool pinkNoiseTestImpedanceEnable;
        private bool toneGeneratorTestImpedanceImpedanceEnable;
        /// <summary>
        /// Requested visibility per band, kept apart from Enabled so that re-enabling restores what
        /// SetBandParameters last asked for.
        /// </summary>
        private List<bool> bandsVisible;
        /// <summary>
        /// Pixel rectangle of the hatched range. It is recomputed on each paint, and OnMouseMove
        /// reads it to turn the crosshair off over that area.
        /// </summary>
        private Rectangle forbiddenFrequency;
        /// <summary>
        /// Bounds of the hatched range in Hz, truncated to whole numbers; equal values mean nothing
        /// is painted.
        /// </summary>
        private int forbiddenMinFrequency;
        private int forbiddenMaxFrequency;
        private bool paintForbiddenFrequencyTransparent;
        private DeviceType deviceType;
        private IContainer components = null;
        private ChartControl mainChartControl;
        private ContextMenuStrip contextMenuStrip;
        private ToolStripMenuItem copyToolStripMenuItem;
        private Label autoScalingYAxisLabel;

        /// <summary>
        /// Raised by OnMouseUp when a band drag ends, carrying the band index, its final centre and
        /// its unchanged width.
        /// </summary>
        public event EventHandler<CentreFrequencyChanged> BandChanged;

        public ImpedanceFrequencyDiagram()
        {
            this.InitializeComponent();
            this.mainChartControl.Titles[0].Text = Teltetia.Resource.Resources.IdImpedance;
            this.forbiddenFrequency = new Rectangle();
            this.forbiddenMinFrequency = 0;
            this.forbiddenMaxFrequency = 0;
            this.xyDiagram = (XYDiagram) this.mainChartControl.Diagram;
            // The Y range is switched to manual so that only SetYAxisRange moves it, not the
            // chart's own fitting.
            this.xyDiagram.AxisY.Range.Auto = false;
            this.xyDiagram.AxisY.Range.ScrollingRange.Auto = false;
            this.chartData = new List<ImpedanceChartDataPoint>();
            // The chart reads this same list object, which InitDataSource fills and callers edit
            // through DataSource, so the list must never be replaced, only changed in place.
            this.mainChartControl.DataSource = this.chartData;
            // Series are bound to ImpedanceChartDataPoint properties by name. Index 0 is pink
            // noise, 1 impedance, 2 smoothed pink noise and 3 tone generator, the same order as
            // the Curve enum, so GetSeries can cast directly.
            this.mainChartControl.Series[1].ArgumentDataMember = "Frequency";
            this.mainChartControl.Series[1].ValueDataMembers.AddRange(new string[] { "Impedance" });
            this.chartSeriesDefaultColor = this.mainChartControl.Series[1].View.Color;
            this.mainChartControl.Series[1].View.Color = System.Drawing.Color.Red;
            this.mainChartControl.Series[1].Name = Teltetia.Resource.Resources.IdImpedance;
            this.mainChartControl.Series[2].ArgumentDataMember = "Frequency";
            this.mainChartControl.Series[2].ValueDataMembers.AddRange(new string[] { "PinkNoiseTestSmoothImpedance" });
            this.mainChartControl.Series[2].View.Color = System.Drawing.Color.Blue;
            this.mainChartControl.Series[2].Name = Teltetia.Resource.Resources.IdSmoothPinkNoise;
            this.mainChartControl.Series[0].ArgumentDataMember = "Frequency";
            this.mainChartControl.Series[0].ValueDataMembers.AddRange(new string[] { "PinkNoiseTestImpedance" });
            this.mainChartControl.Series[0].View.Color = System.Drawing.Color.Blue;
            this.mainChartControl.Series[0].Name = Teltetia.Resource.Resources.IdPinkNoise;
            this.mainChartControl.Series[3].ArgumentDataMember = "Frequency";
            this.mainChartControl.Series[3].ValueDataMembers.AddRange(new string[] { "ToneGeneratorTestImpedance" });
            this.mainChartControl.Series[3].View.Color = System.Drawing.Color.Blue;
            this.mainChartControl.Series[3].Name = Teltetia.Resource.Resources.IdToneGenerator;
            // Start flags mirror the designer's series visibility, so Enabled restores the same
            // state until a setter changes it.
            this.impedanceCurveEnable = this.mainChartControl.Series[1].Visible;
            this.pinkNoiseTestSmoothImpedanceEnable = this.mainChartControl.Series[2].Visible;
            this.pinkNoiseTestImpedanceEnable = this.mainChartControl.Series[0].Visible;
            this.toneGeneratorTestImpedanceImpedanceEnable = this.mainChartControl.Series[3].Visible;
            this.mainChartControl.Titles[0].Text = Teltetia.Resource.Resources.IdImpedance;
            // Saved so Enabled can bring the title back from gray to this colour.
            this.enabledChartTitleColor = this.mainChartControl.Titles[0].TextColor;
            this.copyToolStripMenuItem.Text = Teltetia.Resource.Resources.IdCopy;
            if (!base.DesignMode)
            {
                this.autoScalingYAxisLabel.Text = Teltetia.Resource.Resources.IdAutoscaling + "...";
                this.autoScalingYAxisLabel.Visible = false;
            }
            // No drag is active at start; every drag check tests for an index of zero or more.
            this.bandIndexMouseMove = -1;
            this.bandWidthMouseMove = 0f;
            this.bandCentreFrequencyMouseMove = 0f;
            this.blockBandMoving = false;
        }

        /// <summary>
        /// Adds a marker at the device frequency found at frequencyIndex in the device frequency
        /// list; an out-of-range index is ignored. The line is appended to the same ConstantLines
        /// collection the bands address by position, so band lines must already exist (through
        /// BandCount) for band indices to keep pointing at band lines.
        /// </summary>
        public void AddVerticalConstantLine(string label, int frequencyIndex, System.Drawing.Color color)
        {
            if ((ImpedanceMonitoringDefaultAndLimits.GetFrequencyList(this.deviceType).Length > frequencyIndex) && (frequencyIndex >= 0))
            {
                ConstantLine line = new ConstantLine(label, (double) ImpedanceMonitoringDefaultAndLimits.GetFrequencyList(this.deviceType)[frequencyIndex]);
                line.Color = color;
                this.xyDiagram.AxisX.ConstantLines.Add(line);
            }
        }

        /// <summary>
        /// Stores the range that OnCustomPaint hatches. Values are truncated, so 999.7 becomes 999.
        /// Refresh redraws at once, and equal min and max turn the hatching off.
        /// </summary>
        public void SetInvalidFrequencyRange(float min, float max, bool transparent = false)
        {
            this.forbiddenMinFrequency = (int) min;
            this.forbiddenMaxFrequency = (int) max;
            this.paintForbiddenFrequencyTransparent = transparent;
            this.Refresh();
        }

        /// <summary>
        /// BandCount must be set first, because it creates bandsVisible; indices at or beyond
        /// BandCount are ignored. A band shows only if it is requested and the control is enabled.
        /// </summary>
        public void SetBandParameters(int bandIndex, bool bandVisible, float centerFrequency, float bandWidth, string bandLabel)
        {
            if (bandIndex < this.bandsVisible.Count)
            {
                this.bandsVisible[bandIndex] = bandVisible;
                ConstantLine line = this.xyDiagram.AxisX.ConstantLines[bandIndex];
                line.Visible = bandVisible && this.Enabled;
                line.AxisValue = centerFrequency;
                // For example, label "Band 2" with centre 1234.6 gives "Band 2 (1234 Hz)". The
                // text goes into both Name and LegendText, because UpdateBandLineClippingText
                // blanks Name to hide a crowded label and later restores it from LegendText.
                string text = string.Format("{0} ({1} Hz)", bandLabel, (int) centerFrequency);
                line.Name = text;
                line.LegendText = text;
                Strip strip = this.xyDiagram.AxisX.Strips[bandIndex];
                strip.Visible = bandVisible && this.Enabled;
                // Both limits are disabled while the pair is rewritten one value at a time, and
                // finally re-enables them even if an assignment throws. For example, centre 1000
                // with width 200 gives a strip from 900 to 1100.
                try
                {
                    strip.MaxLimit.Enabled = false;
                    strip.MinLimit.Enabled = false;
                    strip.MinLimit.AxisValue = centerFrequency - (bandWidth / 2f);
                    strip.MaxLimit.AxisValue = centerFrequency + (bandWidth / 2f);
                }
                finally
                {
                    strip.MaxLimit.Enabled = true;
                    strip.MinLimit.Enabled = true;
                }
                // The band may now sit close to another line, so label crowding is checked again.
                this.UpdateBandLineClippingText();
            }
        }

        /// <summary>
        /// Non-positive maxima are ignored. Otherwise the range is forced to 0..max; SetYAxisRange
        /// truncates to whole numbers, so 12.7 gives 0..12.
        /// </summary>
        public void SetMaxImpedanceScaling(float max)
        {
            if (max > 0f)
            {
                this.SetYAxisRange(0f, max, true);
            }
        }

        /// <summary>
        /// Rescales from the current data with force set, so SetYAxisRange rewrites the range even
        /// when the data still fit inside it.
        /// </summary>
        private void OnAutoScale(object sender, EventArgs e)
        {
            this.UpdateScaling(true);
        }

        /// <summary>
        /// Y ticks at fractional values, such as 2.5, get no text. Only whole-number ticks are
        /// labelled, which matches the zero-decimal format set on the Y axis.
        /// </summary>
        private void OnChartControlCustomDrawAxisLabel(object sender, CustomDrawAxisLabelEventArgs e)
        {
            if ((e.Item.Axis is AxisY) && ((Convert.ToDouble(e.Item.AxisValue) % 1.0) != 0.0))
            {
                e.Item.Text = string.Empty;
            }
        }

        /// <summary>
        /// Places the tab-separated table from GetCopyText on the clipboard.
        /// </summary>
        private void OnCopy(object sender, EventArgs e)
        {
            Clipboard.SetText(this.GetCopyText());
        }

        /// <summary>
        /// Paints only when the range is non-empty. The two frequency bounds and both Y range ends
        /// are mapped to pixels, giving a rectangle that spans the full plot height between the two
        /// frequencies. It is moved in by one pixel at the left and top and made one pixel smaller
        /// in width and height.
        /// </summary>
        private void OnCustomPaint(object sender, CustomPaintEventArgs e)
        {
            if (this.forbiddenMaxFrequency != this.forbiddenMinFrequency)
            {
                ControlCoordinates minFrequencyPoint = this.xyDiagram.DiagramToPoint(this.forbiddenMinFrequency.ToString(), this.forbiddenMinFrequency);
                ControlCoordinates maxFrequencyPoint = this.xyDiagram.DiagramToPoint(this.forbiddenMaxFrequency.ToString(), this.forbiddenMaxFrequency);
                ControlCoordinates maxImpedancePoint = this.xyDiagram.DiagramToPoint(this.xyDiagram.AxisY.Range.MaxValue.ToString(), (double) this.xyDiagram.AxisY.Range.MaxValue);
                ControlCoordinates minImpedancePoint = this.xyDiagram.DiagramToPoint(this.xyDiagram.AxisY.Range.MinValue.ToString(), (double) this.xyDiagram.AxisY.Range.MinValue);
                this.forbiddenFrequency = new Rectangle(minFrequencyPoint.Point.X + 1, maxImpedancePoint.Point.Y + 1, (maxFrequencyPoint.Point.X - minFrequencyPoint.Point.X) - 1, (minImpedancePoint.Point.Y - maxImpedancePoint.Point.Y) - 1);
                if (this.Enabled)
                {
                    // ToArgb returns an int, which is sign-extended into the long. The mask keeps
                    // the RGB bits and ANDs the alpha with 0x88, so opaque alpha 0xFF becomes 0x88
                    // (136 of 255) and the hatch lets the curves show through. Casting back to int
                    // keeps the same bit pattern.
                    long hatchColorArgb = System.Drawing.Color.LightBlue.ToArgb();
                    if (this.paintForbiddenFrequencyTransparent)
                    {
                        hatchColorArgb &= 0x88ffffffL;
                    }
                    e.Graphics.FillRectangle(new System.Drawing.Drawing2D.HatchBrush(System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal, System.Drawing.Color.FromArgb((int) hatchColorArgb), System.Drawing.Color.White), this.forbiddenFrequency);
                }
                else
                {
                    // While disabled, the same hatch is drawn in gray, with the same optional
                    // alpha reduction.
                    long hatchColorArgb = System.Drawing.Color.Gray.ToArgb();
                    if (this.paintForbiddenFrequencyTransparent)
                    {
                        hatchColorArgb &= 0x88ffffffL;
                    }
                    e.Graphics.FillRectangle(new System.Drawing.Drawing2D.HatchBrush(System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal, System.Drawing.Color.FromArgb((int) hatchColorArgb), System.Drawing.Color.White), this.forbiddenFrequency);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Writes a header, then one line per point in list order: the frequency, then the
        /// impedance value if that curve is shown, otherwise the pink-noise value whether or not
        /// that series is shown. A point at 100 Hz and 8.5 Ω gives "100,\t8.5".
        /// </summary>
        public string GetCopyText()
        {
            StringBuilder builder = new StringBuilder();
            builder.AppendLine("F [Hz],\tI [Ohm]");
            for (int i = 0; i < this.chartData.Count; i++)
            {
                if (this.ImpedanceCurveEnable)
                {
                    builder.AppendLine(string.Format("{0},\t{1}", this.chartData[i].Frequency, this.chartData[i].Impedance));
                }
                else
                {
                    builder.AppendLine(string.Format("{0},\t{1}", this.chartData[i].Frequency, this.chartData[i].PinkNoiseTestImpedance));
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// Returns the index of the first visible band line within 5 pixels of the mouse,
        /// horizontally only, or -1. The axis ends are mapped to pixels first, and a non-positive X
        /// is treated as an axis not yet laid out, which also returns -1.
        /// </summary>
        private int GetBandIndexOnMousePosition(System.Drawing.Point mousePosition)
        {
            ControlCoordinates axisStartPoint = this.xyDiagram.DiagramToPoint(this.xyDiagram.AxisX.Range.MinValue.ToString(), (double) this.xyDiagram.AxisX.Range.MinValue);
            ControlCoordinates axisEndPoint = this.xyDiagram.DiagramToPoint(this.xyDiagram.AxisX.Range.MaxValue.ToString(), (double) this.xyDiagram.AxisX.Range.MaxValue);
            if (axisStartPoint.Point.X <= 0)
            {
                return -1;
            }
            if (axisEndPoint.Point.X <= 0)
            {
                return -1;
            }
            // Pixels per decade use the axis width over the log span from the start frequency to
            // stop plus 1500, the same range SetupDiagramAxis gives the axis. For example, with
            // start 20 and stop 20000: log10(21500) - log10(20) = 4.332 - 1.301 = 3.031 decades,
            // so a 606-pixel axis gives 200 px per decade, and a line at 200 Hz sits 200 px right
            // of the axis start.
            double pixelsPerDecade = (axisEndPoint.Point.X - axisStartPoint.Point.X) / (Math.Log10(ImpedanceMonitoringDefaultAndLimits.GetStopFrequency(this.deviceType) + centreFrequencyLabelSpace) - Math.Log10(ImpedanceMonitoringDefaultAndLimits.GetStartFrequency(this.deviceType)));
            for (int i = 0; i < this.bandCount; i++)
            {
                if (this.xyDiagram.AxisX.ConstantLines[i].Visible)
                {
                    float lineFrequency = 0f;
                    // AxisValue is an object, so it is parsed from its string form; a line whose
                    // value does not parse is skipped.
                    if (!float.TryParse(this.xyDiagram.AxisX.ConstantLines[i].AxisValue.ToString(), out lineFrequency))
                    {
                        continue;
                    }
                    int distance = (int) ((pixelsPerDecade * (Math.Log10(lineFrequency) - Math.Log10(ImpedanceMonitoringDefaultAndLimits.GetStartFrequency(this.deviceType)))) + axisStartPoint.Point.X);
                    // These branches take the absolute pixel distance, so the 5-pixel test holds
                    // on both sides of the line.
                    if ((distance - mousePosition.X) < 0)
                    {
                        distance = -(distance - mousePosition.X);
                    }
                    else
                    {
                        distance = distance - mousePosition.X;
                    }
                    if (distance <= 5)
                    {
                        return i;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Maps a mouse X to a frequency, the inverse of the band hit test: decades per pixel times
        /// the offset from the axis start, plus log10 of the start frequency, then raised as a
        /// power of ten.
        /// </summary>
        private float GetCentreFrequencyOnMousePosition(System.Drawing.Point mousePosition)
        {
            ControlCoordinates axisStartPoint = this.xyDiagram.DiagramToPoint(this.xyDiagram.AxisX.Range.MinValue.ToString(), (double) this.xyDiagram.AxisX.Range.MinValue);
            ControlCoordinates axisEndPoint = this.xyDiagram.DiagramToPoint(this.xyDiagram.AxisX.Range.MaxValue.ToString(), (double) this.xyDiagram.AxisX.Range.MaxValue);
            if (axisStartPoint.Point.X <= 0)
            {
                return -1f;
            }
            if (axisEndPoint.Point.X <= 0)
            {
                return -1f;
            }
            double decadesPerPixel = (Math.Log10(ImpedanceMonitoringDefaultAndLimits.GetStopFrequency(this.deviceType) + centreFrequencyLabelSpace) - Math.Log10(ImpedanceMonitoringDefaultAndLimits.GetStartFrequency(this.deviceType))) / (axisEndPoint.Point.X - axisStartPoint.Point.X);
            // With 200 px per decade and start 20, a mouse 300 px right of the axis start gives
            // 1.5 + 1.301 = 2.801, so the result is about 632 Hz.
            double logFrequency = (decadesPerPixel * (mousePosition.X - axisStartPoint.Point.X)) + Math.Log10(ImpedanceMonitoringDefaultAndLimits.GetStartFrequency(this.deviceType));
            double centreFrequency = Math.Pow(10.0, logFrequency);
            // Results outside start..stop return -1. That includes the 1500 Hz margin right of the
            // stop frequency and anything left of the axis; callers treat any non-positive value
            // as no frequency.
            if ((centreFrequency <= ImpedanceMonitoringDefaultAndLimits.GetStopFrequency(this.deviceType)) && (centreFrequency >= ImpedanceMonitoringDefaultAndLimits.GetStartFrequency(this.deviceType)))
            {
                return ((float) centreFrequency);
            }
            return -1f;
        }

        /// <summary>
        /// Curve values are series indices. Dummy gives index 4, the fifth series, which the
        /// constructor does not bind to data.
        /// </summary>
        public Series GetSeries(Curve type)
        {
            return this.mainChartControl.Series[(int) type];
        }

        /// <summary>
        /// Builds the designer layout: a chart filling the control, with a log X axis of 20..20000
        /// and a Y axis of 1..100, five line series, one strip, one secondary X axis and a title.
        /// It also builds a context menu with Copy and the autoscaling label over the top-left
        /// corner. The chart's paint, label, mouse and resize events are wired to this class's
        /// handlers. The constructor and SetupDiagramAxis later overwrite the axis ranges, series
        /// bindings and title, and remove the secondary axis.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            CrosshairFreePosition position = new CrosshairFreePosition();
            XYDiagram diagram = new XYDiagram();
            Strip strip = new Strip();
            SecondaryAxisX secondaryAxisX = new SecondaryAxisX();
            Series series = new Series();
            PointSeriesLabel label = new PointSeriesLabel();
            LineSeriesView view = new LineSeriesView();
            Series series2 = new Series();
            PointSeriesLabel label2 = new PointSeriesLabel();
            LineSeriesView view2 = new LineSeriesView();
            Series series3 = new Series();
            PointSeriesLabel label3 = new PointSeriesLabel();
            LineSeriesView view3 = new LineSeriesView();
            Series series4 = new Series();
            PointSeriesLabel label4 = new PointSeriesLabel();
            LineSeriesView view4 = new LineSeriesView();
            Series series5 = new Series();
            PointSeriesLabel label5 = new PointSeriesLabel();
            LineSeriesView view5 = new LineSeriesView();
            PointSeriesLabel label6 = new PointSeriesLabel();
            SplineSeriesView view6 = new SplineSeriesView();
            ChartTitle title = new ChartTitle();
            this.mainChartControl = new ChartControl();
            this.contextMenuStrip = new ContextMenuStrip(this.components);
            this.copyToolStripMenuItem = new ToolStripMenuItem();
            this.autoScalingYAxisLabel = new Label();
            ((ISupportInitialize) this.mainChartControl).BeginInit();
            ((ISupportInitialize) diagram).BeginInit();
            ((ISupportInitialize) strip).BeginInit();
            ((ISupportInitialize) secondaryAxisX).BeginInit();
            ((ISupportInitialize) series).BeginInit();
            ((ISupportInitialize) label).BeginInit();
            ((ISupportInitialize) view).BeginInit();
            ((ISupportInitialize) series2).BeginInit();
            ((ISupportInitialize) label2).BeginInit();
            ((ISupportInitialize) view2).BeginInit();
            ((ISupportInitialize) series3).BeginInit();
            ((ISupportInitialize) label3).BeginInit();
            ((ISupportInitialize) view3).BeginInit();
            ((ISupportInitialize) series4).BeginInit();
            ((ISupportInitialize) label4).BeginInit();
            ((ISupportInitialize) view4).BeginInit();
            ((ISupportInitialize) series5).BeginInit();
            ((ISupportInitialize) label5).BeginInit();
            ((ISupportInitialize) view5).BeginInit();
            ((ISupportInitialize) label6).BeginInit();
            ((ISupportInitialize) view6).BeginInit();
            this.contextMenuStrip.SuspendLayout();
            base.SuspendLayout();
            this.mainChartControl.CrosshairOptions.ArgumentLineColor = System.Drawing.Color.Maroon;
            position.DockCorner = DockCorner.LeftTop;
            this.mainChartControl.CrosshairOptions.CommonLabelPosition = position;
            this.mainChartControl.CrosshairOptions.ShowGroupHeaders = false;
            this.mainChartControl.CrosshairOptions.ValueLineColor = System.Drawing.Color.Maroon;
            diagram.AxisX.GridLines.Visible = true;
            diagram.AxisX.Logarithmic = true;
            diagram.AxisX.MinorCount = 2;
            diagram.AxisX.Range.AlwaysShowZeroLevel = true;
            diagram.AxisX.Range.Auto = false;
            diagram.AxisX.Range.MaxValueSerializable = "20000";
            diagram.AxisX.Range.MinValueSerializable = "20";
            diagram.AxisX.Range.ScrollingRange.SideMarginsEnabled = true;
            diagram.AxisX.Range.SideMarginsEnabled = true;
            strip.FillStyle.FillMode = FillMode.Gradient;
            strip.MaxLimit.AxisValueSerializable = "1";
            strip.MinLimit.AxisValueSerializable = "0";
            strip.Name = "Strip 1";
            diagram.AxisX.Strips.AddRange(new Strip[] { strip });
            diagram.AxisX.Title.Text = "Frequency (Hz)";
            diagram.AxisX.VisibleInPanesSerializable = "-1";
            diagram.AxisY.Label.NumericOptions.Format = NumericFormat.FixedPoint;
            diagram.AxisY.Label.NumericOptions.Precision = 0;
            diagram.AxisY.Range.AlwaysShowZeroLevel = true;
            diagram.AxisY.Range.Auto = false;
            diagram.AxisY.Range.MaxValueSerializable = "100";
            diagram.AxisY.Range.MinValueSerializable = "1";
            diagram.AxisY.Range.ScrollingRange.Auto = false;
            diagram.AxisY.Range.ScrollingRange.MaxValueSerializable = "100";
            diagram.AxisY.Range.ScrollingRange.MinValueSerializable = "1";
            diagram.AxisY.Range.ScrollingRange.SideMarginsEnabled = true;
            diagram.AxisY.Range.SideMarginsEnabled = true;
            diagram.AxisY.Title.Text = "Impedamce (Ohms)";
            diagram.AxisY.VisibleInPanesSerializable = "-1";
            diagram.Margins.Bottom = 0;
            diagram.Margins.Left = 0;
            diagram.Margins.Right = 0;
            diagram.Margins.Top = 0;
            secondaryAxisX.AxisID = 0;
            secondaryAxisX.GridLines.Visible = true;
            secondaryAxisX.Logarithmic = true;
            secondaryAxisX.MinorCount = 2;
            secondaryAxisX.Name = "Secondary AxisX 1";
            secondaryAxisX.Range.AlwaysShowZeroLevel = true;
            secondaryAxisX.Range.Auto = false;
            secondaryAxisX.Range.MaxValueSerializable = "20000";
            secondaryAxisX.Range.MinValueSerializable = "20";
            secondaryAxisX.Range.ScrollingRange.SideMarginsEnabled = true;
            secondaryAxisX.Range.SideMarginsEnabled = true;
            secondaryAxisX.VisibleInPanesSerializable = "-1";
            diagram.SecondaryAxesX.AddRange(new SecondaryAxisX[] { secondaryAxisX });
            this.mainChartControl.Diagram = diagram;
            this.mainChartControl.Dock = DockStyle.Fill;
            this.mainChartControl.Legend.Visible = false;
            this.mainChartControl.Location = new System.Drawing.Point(0, 0);
            this.mainChartControl.Name = "mainChartControl";
            this.mainChartControl.PaletteName = "Metro";
            series.CrosshairLabelPattern = "{A:F2} Hz / {V:F2} Ω";
            label.LineVisible = true;
            series.Label = label;
            series.Name = "Series 1";
            series.View = view;
            series2.CrosshairLabelPattern = "{A:F2} Hz / {V:F2} Ω";
            label2.LineVisible = true;
            series2.Label = label2;
            series2.Name = "Series 2";
            series2.View = view2;
            series3.CrosshairLabelPattern = "{A:F2} Hz / {V:F2} Ω";
            label3.LineVisible = true;
            series3.Label = label3;
            series3.Name = "Series 3";
            series3.View = view3;
            series4.CrosshairLabelPattern = "{A:F2} Hz / {V:F2} Ω";
            label4.LineVisible = true;
            series4.Label = label4;
            series4.Name = "Series 4";
            series4.View = view4;
            series5.CrosshairLabelPattern = "{A:F2} Hz / {V:F2} Ω";
            label5.LineVisible = true;
            series5.Label = label5;
            series5.Name = "Series 5";
            series5.View = view5;
            this.mainChartControl.SeriesSerializable = new Series[] { series, series2, series3, series4, series5 };
            label6.LineVisible = true;
            this.mainChartControl.SeriesTemplate.Label = label6;
            this.mainChartControl.SeriesTemplate.View = view6;
            this.mainChartControl.Size = new System.Drawing.Size(0x2f6, 0x1c7);
            this.mainChartControl.TabIndex = 0x12;
            this.mainChartControl.TabStop = false;
            title.Antialiasing = false;
            title.Font = new System.Drawing.Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.mainChartControl.Titles.AddRange(new ChartTitle[] { title });
            this.mainChartControl.CustomDrawAxisLabel += new CustomDrawAxisLabelEventHandler(this.OnChartControlCustomDrawAxisLabel);
            this.mainChartControl.CustomPaint += new CustomPaintEventHandler(this.OnCustomPaint);
            this.mainChartControl.MouseDown += new MouseEventHandler(this.OnMouseDown);
            this.mainChartControl.MouseLeave += new EventHandler(this.OnMouseLeave);
            this.mainChartControl.MouseMove += new MouseEventHandler(this.OnMouseMove);
            this.mainChartControl.MouseUp += new MouseEventHandler(this.OnMouseUp);
            this.mainChartControl.Resize += new EventHandler(this.OnResize);
            this.contextMenuStrip.Font = new System.Drawing.Font("Tahoma", 8.25f);
            this.contextMenuStrip.Items.AddRange(new ToolStripItem[] { this.copyToolStripMenuItem });
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(100, 26);
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(0x63, 0x16);
            this.copyToolStripMenuItem.Text = "Copy";
            this.copyToolStripMenuItem.Click += new EventHandler(this.OnCopy);
            this.autoScalingYAxisLabel.AutoSize = true;
            this.autoScalingYAxisLabel.BackColor = System.Drawing.Color.White;
            this.autoScalingYAxisLabel.Location = new System.Drawing.Point(4, 6);
            this.autoScalingYAxisLabel.Name = "autoScalingYAxisLabel";
            this.autoScalingYAxisLabel.Size = new System.Drawing.Size(0x47, 13);
            this.autoScalingYAxisLabel.TabIndex = 20;
            this.autoScalingYAxisLabel.Text = "IdAutoscaling";
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ContextMenuStrip = this.contextMenuStrip;
            base.Controls.Add(this.autoScalingYAxisLabel);
            base.Controls.Add(this.mainChartControl);
            base.Name = "ImpedanceFrequencyDiagram";
            base.Size = new System.Drawing.Size(0x2f6, 0x1c7);
            ((ISupportInitialize) strip).EndInit();
            ((ISupportInitialize) secondaryAxisX).EndInit();
            ((ISupportInitialize) diagram).EndInit();
            ((ISupportInitialize) label).EndInit();
            ((ISupportInitialize) view).EndInit();
            ((ISupportInitialize) series).EndInit();
            ((ISupportInitialize) label2).EndInit();
            ((ISupportInitialize) view2).EndInit();
            ((ISupportInitialize) series2).EndInit();
            ((ISupportInitialize) label3).EndInit();
            ((ISupportInitialize) view3).EndInit();
            ((ISupportInitialize) series3).EndInit();
            ((ISupportInitialize) label4).EndInit();
            ((ISupportInitialize) view4).EndInit();
            ((ISupportInitialize) series4).EndInit();
            ((ISupportInitialize) label5).EndInit();
            ((ISupportInitialize) view5).EndInit();
            ((ISupportInitialize) series5).EndInit();
            ((ISupportInitialize) label6).EndInit();
            ((ISupportInitialize) view6).EndInit();
            ((ISupportInitialize) this.mainChartControl).EndInit();
            this.contextMenuStrip.ResumeLayout(false);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Starts a drag when blocking is off and the press lands within hit distance of a visible
        /// band line. The strip limits and line value are read back from the chart: the width is
        /// max minus min, and the centre is stored as it is.
        /// </summary>
        private void OnMouseDown(object sender, MouseEventArgs e)
        {
            if (!this.blockBandMoving)
            {
                this.bandIndexMouseMove = this.GetBandIndexOnMousePosition(new System.Drawing.Point(e.X, e.Y));
                if (this.bandIndexMouseMove >= 0)
                {
                    float stripMin = 0f;
                    float stripMax = 0f;
                    // If any of the three parses fails, control falls through to the final reset,
                    // so no drag starts. Every path other than a successful start also ends with
                    // -1.
                    if ((float.TryParse(this.xyDiagram.AxisX.Strips[this.bandIndexMouseMove].MinLimit.AxisValue.ToString(), out stripMin) && float.TryParse(this.xyDiagram.AxisX.Strips[this.bandIndexMouseMove].MaxLimit.AxisValue.ToString(), out stripMax)) && float.TryParse(this.xyDiagram.AxisX.ConstantLines[this.bandIndexMouseMove].AxisValue.ToString(), out this.bandCentreFrequencyMouseMove))
                    {
                        this.bandWidthMouseMove = stripMax - stripMin;
                        return;
                    }
                }
            }
            this.bandIndexMouseMove = -1;
        }

        /// <summary>
        /// Leaving the chart during a drag ends it through OnMouseUp at (-200, -200). That point
        /// lies left of the axis start and maps to no frequency, so OnMouseUp reports and applies
        /// the centre captured at mouse down, putting the band back where the drag began.
        /// </summary>
        private void OnMouseLeave(object sender, EventArgs e)
        {
            if (this.bandIndexMouseMove >= 0)
            {
                this.OnMouseUp(sender, new MouseEventArgs(MouseButtons.Left, 0, -200, -200, 0));
            }
            this.bandIndexMouseMove = -1;
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            // The crosshair is turned off while the mouse is over the hatched rectangle from the
            // last paint.
            if (this.forbiddenFrequency.Contains(new System.Drawing.Point(e.X, e.Y)))
            {
                this.mainChartControl.CrosshairEnabled = DefaultBoolean.False;
            }
            else
            {
                this.mainChartControl.CrosshairEnabled = DefaultBoolean.True;
            }
            if (!this.blockBandMoving)
            {
                // During a drag the band follows the mouse with a blank label; the full label is
                // given on release. The cursor is VSplit where IsFrequencyAllowed accepts the
                // frequency and Default where it does not.
                if (this.bandIndexMouseMove >= 0)
                {
                    float centreFrequencyOnMousePosition = this.GetCentreFrequencyOnMousePosition(new System.Drawing.Point(e.X, e.Y));
                    if (centreFrequencyOnMousePosition > 0f)
                    {
                        this.SetBandParameters(this.bandIndexMouseMove, true, centreFrequencyOnMousePosition, this.bandWidthMouseMove, "");
                        if (!ImpedanceMonitoringManager.IsFrequencyAllowed(this.deviceType, centreFrequencyOnMousePosition))
                        {
                            this.Cursor = Cursors.Default;
                        }
                        else
                        {
                            this.Cursor = Cursors.VSplit;
                        }
                    }
                    else
                    {
                        // Moving outside start..stop ends the drag. Since this point maps to no
                        // frequency, OnMouseUp commits the centre captured at mouse down.
                        this.OnMouseUp(sender, e);
                    }
                }
                else if (this.GetBandIndexOnMousePosition(new System.Drawing.Point(e.X, e.Y)) < 0)
                {
                    this.Cursor = Cursors.Default;
                }
                else
                {
                    this.Cursor = Cursors.VSplit;
                }
            }
        }

        /// <summary>
        /// A drag is finished only when BandChanged has a subscriber. The release point is mapped
        /// to a frequency; if it maps to none, the centre stored at mouse down is used.
        /// </summary>
        private void OnMouseUp(object sender, MouseEventArgs e)
        {
            if ((this.BandChanged != null) && (this.bandIndexMouseMove >= 0))
            {
                float centreFrequencyOnMousePosition = this.GetCentreFrequencyOnMousePosition(new System.Drawing.Point(e.X, e.Y));
                if (centreFrequencyOnMousePosition > 0f)
                {
                    this.bandCentreFrequencyMouseMove = centreFrequencyOnMousePosition;
                    // A disallowed frequency is snapped by comparing its distance in decades from
                    // VA8600IgnoreMinFrequencyWindowForImpedanceMonitoring and
                    // VA8600IgnoreMaxFrequencyWindowForImpedanceMonitoring. It becomes 999 when
                    // closer to the first and 2001 otherwise; for example, a drop 0.1 decade above
                    // the first and 0.3 decade below the second becomes 999.
                    if (!ImpedanceMonitoringManager.IsFrequencyAllowed(this.deviceType, centreFrequencyOnMousePosition))
                    {
                        double logFrequency = Math.Log10(centreFrequencyOnMousePosition);
                        double decadesAboveMinFrequency = logFrequency - Math.Log10(ImpedanceMonitoringDefaultAndLimits.VA8600IgnoreMinFrequencyWindowForImpedanceMonitoring);
                        double decadesBelowMaxFrequency = Math.Log10(ImpedanceMonitoringDefaultAndLimits.VA8600IgnoreMaxFrequencyWindowForImpedanceMonitoring) - logFrequency;
                        if (decadesAboveMinFrequency < decadesBelowMaxFrequency)
                        {
                            this.bandCentreFrequencyMouseMove = 999f;
                        }
                        else
                        {
                            this.bandCentreFrequencyMouseMove = 2001f;
                        }
                    }
                }
                // The event is raised before the band is redrawn, labelled "Band N" with N the
                // index plus one.
                this.BandChanged(this, new CentreFrequencyChanged(this.bandIndexMouseMove, this.bandCentreFrequencyMouseMove, this.bandWidthMouseMove));
                this.SetBandParameters(this.bandIndexMouseMove, true, this.bandCentreFrequencyMouseMove, this.bandWidthMouseMove, string.Format("{0} {1}", Teltetia.Resource.Resources.IdBand, this.bandIndexMouseMove + 1));
            }
            // Drag state and cursor are reset on every path, including when there is no
            // subscriber.
            this.bandIndexMouseMove = -1;
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Pixel spacing between lines changes with width, so label crowding is checked again. The
        /// null guard covers resizes raised during InitializeComponent, before the constructor
        /// assigns xyDiagram.
        /// </summary>
        private void OnResize(object sender, EventArgs e)
        {
            if (this.xyDiagram != null)
            {
                this.UpdateBandLineClippingText();
            }
        }

        /// <summary>
        /// Sets the axes from the device type, which must already be stored. Custom X labels come
        /// from the device scale map (key is the frequency in Hz, value is the text). The
        /// designer's secondary axis is removed, and the X range runs from the start frequency to
        /// stop plus 1500, matching the pixel math in the mouse helpers and in
        /// UpdateBandLineClippingText.
        /// </summary>
        private void SetupDiagramAxis()
        {
            this.xyDiagram.AxisX.CustomLabels.Clear();
            foreach (System.Collections.Generic.KeyValuePair<int, string> pair in ImpedanceMonitoringDefaultAndLimits.GetFrequencyAxisScale(this.deviceType))
            {
                this.xyDiagram.AxisX.CustomLabels.Add(new CustomAxisLabel(pair.Value, (double) pair.Key));
            }
            this.xyDiagram.SecondaryAxesX.Clear();
            this.xyDiagram.AxisX.Range.MinValue = ImpedanceMonitoringDefaultAndLimits.GetStartFrequency(this.deviceType);
            this.xyDiagram.AxisX.Range.MaxValue = ImpedanceMonitoringDefaultAndLimits.GetStopFrequency(this.deviceType) + centreFrequencyLabelSpace;
            this.xyDiagram.AxisY.Logarithmic = false;
            this.xyDiagram.AxisX.Logarithmic = true;
            this.xyDiagram.AxisX.GridLines.Visible = true;
            this.xyDiagram.EnableAxisYScrolling = true;
            this.xyDiagram.EnableAxisYZooming = true;
            this.xyDiagram.AxisY.Label.EndText = " Ω";
        }

        /// <summary>
        /// Hides line labels that would overlap. Visible lines with a value are sorted by
        /// frequency; a line loses its label when any later line is within 12 px to its right, or
        /// when it sits within 12 px of the right axis end. So of two close lines, the right one
        /// keeps its text.
        /// </summary>
        private void UpdateBandLineClippingText()
        {
            List<ConstantLine> list = new List<ConstantLine>();
            for (int i = 0; i < this.xyDiagram.AxisX.ConstantLines.Count; i++)
            {
                if (this.xyDiagram.AxisX.ConstantLines[i].Visible && (this.xyDiagram.AxisX.ConstantLines[i].AxisValue != null))
                {
                    list.Add(this.xyDiagram.AxisX.ConstantLines[i]);
                }
            }
            list.Sort(new ConstantLineComparer());
            ControlCoordinates axisStartPoint = this.xyDiagram.DiagramToPoint(this.xyDiagram.AxisX.Range.MinValue.ToString(), (double) this.xyDiagram.AxisX.Range.MinValue);
            ControlCoordinates axisEndPoint = this.xyDiagram.DiagramToPoint(this.xyDiagram.AxisX.Range.MaxValue.ToString(), (double) this.xyDiagram.AxisX.Range.MaxValue);
            double pixelsPerDecade = (axisEndPoint.Point.X - axisStartPoint.Point.X) / (Math.Log10(ImpedanceMonitoringDefaultAndLimits.GetStopFrequency(this.deviceType) + centreFrequencyLabelSpace) - Math.Log10(ImpedanceMonitoringDefaultAndLimits.GetStartFrequency(this.deviceType)));
            for (int j = 0; j < list.Count; j++)
            {
                double lineFrequency;
                if (double.TryParse(list[j].AxisValue.ToString(), out lineFrequency))
                {
                    double logLineFrequency = Math.Log10(lineFrequency);
                    bool hideLabel = false;
                    for (int k = j + 1; k < list.Count; k++)
                    {
                        double nextLineFrequency;
                        // For example, at 200 px per decade, lines at 1000 and 1100 Hz are 0.041
                        // decade apart, about 8.3 px, which is under 12, so the 1000 Hz label is
                        // blanked.
                        if (double.TryParse(list[k].AxisValue.ToString(), out nextLineFrequency) && (((Math.Log10(nextLineFrequency) - logLineFrequency) * pixelsPerDecade) < 12.0))
                        {
                            hideLabel = true;
                            break;
                        }
                    }
                    if (!hideLabel && (((Math.Log10(ImpedanceMonitoringDefaultAndLimits.GetStopFrequency(this.deviceType) + centreFrequencyLabelSpace) - logLineFrequency) * pixelsPerDecade) < 12.0))
                    {
                        hideLabel = true;
                    }
                    // An empty Name hides the label; a shown label takes its text back from
                    // LegendText.
                    if (hideLabel)
                    {
                        list[j].Name = "";
                    }
                    else
                    {
                        list[j].Name = list[j].LegendText;
                    }
                }
            }
        }

        /// <summary>
        /// Finds the largest value among shown curves. The point at index i is paired with entry i
        /// of the device frequency list, as InitDataSource builds it, and points below the start
        /// frequency are skipped. The search starts at 1, so the range never shrinks below 0..1.
        /// </summary>
        public void UpdateScaling(bool force = false)
        {
            float maxImpedance = 1f;
            for (int i = 0; i < this.chartData.Count; i++)
            {
                if (ImpedanceMonitoringDefaultAndLimits.GetFrequencyList(this.deviceType)[i] >= ((double) ImpedanceMonitoringDefaultAndLimits.GetStartFrequency(this.deviceType)))
                {
                    if (this.ImpedanceCurveEnable && (maxImpedance < this.chartData[i].Impedance))
                    {
                        maxImpedance = this.chartData[i].Impedance;
                    }
                    if (this.PinkNoiseTestImpedanceEnable && (maxImpedance < this.chartData[i].PinkNoiseTestImpedance))
                    {
                        maxImpedance = this.chartData[i].PinkNoiseTestImpedance;
                    }
                    if (this.PinkNoiseTestSmoothImpedanceEnable && (maxImpedance < this.chartData[i].PinkNoiseTestSmoothImpedance))
                    {
                        maxImpedance = this.chartData[i].PinkNoiseTestSmoothImpedance;
                    }
                    if (this.ToneGeneratorTestImpedanceImpedanceEnable && (maxImpedance < this.chartData[i].ToneGeneratorTestImpedance))
                    {
                        maxImpedance = this.chartData[i].ToneGeneratorTestImpedance;
                    }
                }
            }
            // Adds 5 % headroom: a largest value of 40 gives 42, so the call becomes
            // SetYAxisRange(0, 42).
            float headroom = (maxImpedance * 5f) / 100f;
            if (headroom < 0f)
            {
                headroom *= -1f;
            }
            maxImpedance += headroom;
            if (maxImpedance <= 0f)
            {
                maxImpedance = 1f;
            }
            this.SetYAxisRange(0f, maxImpedance, force);
        }

        /// <summary>
        /// Acts only while the scrolling range equals the visible range; when they differ, as after
        /// zooming or scrolling, the call changes nothing. The minimum is reset when the current
        /// one is higher, negative (which also forces a write, with 0) or forced. The maximum is
        /// updated when it is too small, more than 1.2 times the request, or forced, and any shrink
        /// forces the write.
        /// </summary>
        private void SetYAxisRange(float minimum, float maximum, bool force = false)
        {
            // An empty or inverted request is widened to one unit above the minimum.
            if (minimum >= maximum)
            {
                maximum = minimum + 1f;
            }
            double visibleMin = (double) this.xyDiagram.AxisY.Range.MinValue;
            double visibleMax = (double) this.xyDiagram.AxisY.Range.MaxValue;
            double scrollingMin = (double) this.xyDiagram.AxisY.Range.ScrollingRange.MinValue;
            double scrollingMax = (double) this.xyDiagram.AxisY.Range.ScrollingRange.MaxValue;
            if ((scrollingMin == visibleMin) && (scrollingMax == visibleMax))
            {
                // For example, showing 0..100 with a request of 0..8.4: 100 exceeds 10.08, so the
                // maximum becomes 8.4 with force set, and both ranges become 0..8. A request of
                // 0..90 with 0..100 shown is within 1.2 times and not forced, so 0..100 stays.
                if (((visibleMin > minimum) || (visibleMin < 0.0)) || force)
                {
                    if (visibleMin < 0.0)
                    {
                        force = true;
                        visibleMin = 0.0;
                    }
                    else
                    {
                        visibleMin = minimum;
                    }
                }
                if (((visibleMax < maximum) || (visibleMax > (1.2f * maximum))) || force)
                {
                    if (visibleMax > (1f * maximum))
                    {
                        force = true;
                    }
                    visibleMax = maximum;
                }
                if ((((double) this.xyDiagram.AxisY.Range.ScrollingRange.MinValue) > visibleMin) || (((double) this.xyDiagram.AxisY.Range.ScrollingRange.MaxValue) < visibleMax) || force)
                {
                    // Bounds are truncated to whole numbers, and the width is kept at least 1:
                    // 0..0.5 becomes 0..1.
                    int wholeMin = (int) visibleMin;
                    int wholeMax = (int) visibleMax;
                    if (wholeMax <= wholeMin)
                    {
                        wholeMax = wholeMin + 1;
                    }
                    // Current values are read again so that only a range whose whole-number ends
                    // differ is written.
                    visibleMin = (double) this.xyDiagram.AxisY.Range.MinValue;
                    visibleMax = (double) this.xyDiagram.AxisY.Range.MaxValue;
                    scrollingMin = (double) this.xyDiagram.AxisY.Range.ScrollingRange.MinValue;
                    scrollingMax = (double) this.xyDiagram.AxisY.Range.ScrollingRange.MaxValue;
                    if ((((int) visibleMin) != wholeMin) || (((int) visibleMax) != wholeMax))
                    {
                        this.xyDiagram.AxisY.Range.SetMinMaxValues(wholeMin, wholeMax);
                    }
                    if ((((int) scrollingMin) != wholeMin) || (((int) scrollingMax) != wholeMax))
                    {
                        this.xyDiagram.AxisY.Range.ScrollingRange.SetMinMaxValues(wholeMin, wholeMax);
                    }
                }
            }
        }

        /// <summary>
        /// Rescales without forcing, then redraws the chart from the bound list; call this after
        /// editing points.
        /// </summary>
        public void RefreshData()
        {
            this.UpdateScaling(false);
            this.mainChartControl.RefreshData();
        }

        public float[] FrequencyList
        {
            get
            {
                return ImpedanceMonitoringDefaultAndLimits.GetFrequencyList(this.deviceType);
            }
        }

        /// <summary>
        /// The device type is stored first because every helper reads it, then the axis is set and
        /// the scale forced; with an empty list this gives 0..1. One zeroed point per device
        /// frequency is added in list order, but only when the list is empty, so a later call with
        /// another device rescales the axis and keeps the existing points.
        /// </summary>
        public void InitDataSource(DeviceType deviceType)
        {
            this.deviceType = deviceType;
            this.SetupDiagramAxis();
            this.UpdateScaling(true);
            if (this.chartData.Count == 0)
            {
                for (int i = ImpedanceMonitoringDefaultAndLimits.GetFrequencyList(deviceType).Length; i > 0; i--)
                {
                    int index = ImpedanceMonitoringDefaultAndLimits.GetFrequencyList(deviceType).Length - i;
                    this.chartData.Add(new ImpedanceChartDataPoint(ImpedanceMonitoringDefaultAndLimits.GetFrequencyList(deviceType)[index], 0f, 0f, 0f, 0f));
                }
            }
        }

        /// <summary>
        /// Shows or hides the autoscaling note drawn over the chart's top-left corner.
        /// </summary>
        public bool AutoscalingYAxisLabelVisible
        {
            get
            {
                return this.autoScalingYAxisLabel.Visible;
            }
            set
            {
                this.autoScalingYAxisLabel.Visible = value;
            }
        }

        /// <summary>
        /// True cancels any drag in progress without raising BandChanged and stops new drags and
        /// hover cursor changes until it is set false.
        /// </summary>
        public bool BlockBandMoving
        {
            set
            {
                this.blockBandMoving = value;
                if (value)
                {
                    this.bandIndexMouseMove = -1;
                }
            }
        }

        /// <summary>
        /// Recreates bandsVisible with every band hidden and appends one dark-orange line and one
        /// hatched strip per band. This must be set before SetBandParameters.
        /// </summary>
        public int BandCount
        {
            get
            {
                return this.bandCount;
            }
            set
            {
                this.bandCount = value;
                this.bandsVisible = new List<bool>();
                for (int i = 0; i < this.bandCount; i++)
                {
                    this.bandsVisible.Add(false);
                }
                for (int j = 0; j < this.bandCount; j++)
                {
                    this.xyDiagram.AxisX.ConstantLines.Add(new ConstantLine());
                    this.xyDiagram.AxisX.ConstantLines[j].Color = System.Drawing.Color.DarkOrange;
                    this.xyDiagram.AxisX.Strips.Add(new Strip());
                    this.xyDiagram.AxisX.Strips[j].FillStyle.FillMode = FillMode.Hatch;
                }
            }
        }

        public List<ImpedanceChartDataPoint> DataSource
        {
            get
            {
                return this.chartData;
            }
        }

        /// <summary>
        /// True pauses chart updates through BeginInit and false resumes them through EndInit, so
        /// each true must be followed by false.
        /// </summary>
        public bool DataSourceValuesChanging
        {
            set
            {
                if (value)
                {
                    this.mainChartControl.BeginInit();
                }
                else
                {
                    this.mainChartControl.EndInit();
                }
            }
        }

        /// <summary>
        /// Besides the base state, this grays the title, axes and axis labels and hides every
        /// series and band while disabled. Re-enabling restores visibility from the stored flags
        /// and bandsVisible, not from whatever was shown before disabling.
        /// </summary>
        public bool Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                base.Enabled = value;
                System.Drawing.Color color = base.Enabled ? System.Drawing.Color.Black : System.Drawing.Color.Gray;
                this.mainChartControl.Titles[0].TextColor = base.Enabled ? this.enabledChartTitleColor : System.Drawing.Color.Gray;
                if (value)
                {
                    this.mainChartControl.Series[1].Visible = this.impedanceCurveEnable;
                    this.mainChartControl.Series[0].Visible = this.pinkNoiseTestImpedanceEnable;
                    this.mainChartControl.Series[2].Visible = this.pinkNoiseTestSmoothImpedanceEnable;
                    this.mainChartControl.Series[3].Visible = this.toneGeneratorTestImpedanceImpedanceEnable;
                    for (int i = 0; i < this.bandCount; i++)
                    {
                        this.xyDiagram.AxisX.ConstantLines[i].Visible = this.bandsVisible[i];
                        this.xyDiagram.AxisX.Strips[i].Visible = this.bandsVisible[i];
                    }
                }
                else
                {
                    this.mainChartControl.Series[1].Visible = false;
                    this.mainChartControl.Series[0].Visible = false;
                    this.mainChartControl.Series[2].Visible = false;
                    this.mainChartControl.Series[3].Visible = false;
                    for (int j = 0; j < this.bandCount; j++)
                    {
                        this.xyDiagram.AxisX.ConstantLines[j].Visible = false;
                        this.xyDiagram.AxisX.Strips[j].Visible = false;
                    }
                }
                this.xyDiagram.AxisX.Color = color;
                this.xyDiagram.AxisY.Color = color;
                this.xyDiagram.AxisX.Label.TextColor = color;
                this.xyDiagram.AxisY.Label.TextColor = color;
            }
        }

        /// <summary>
        /// Colour properties read and write the series view directly; indices follow the Curve
        /// order.
        /// </summary>
        public System.Drawing.Color ImpedanceLineColor
        {
            get
            {
                return this.mainChartControl.Series[1].View.Color;
            }
            set
            {
                this.mainChartControl.Series[1].View.Color = value;
            }
        }

        /// <summary>
        /// The flag is stored so Enabled, UpdateScaling and GetCopyText see it, and the crosshair
        /// is turned off for a hidden curve. The scale is not recomputed here; RefreshData or
        /// UpdateScaling does that.
        /// </summary>
        public bool ImpedanceCurveEnable
        {
            get
            {
                return this.impedanceCurveEnable;
            }
            set
            {
                this.impedanceCurveEnable = value;
                this.mainChartControl.Series[1].Visible = this.impedanceCurveEnable;
                this.mainChartControl.Series[1].CrosshairEnabled = this.impedanceCurveEnable ? DefaultBoolean.True : DefaultBoolean.False;
            }
        }

        public System.Drawing.Color PinkNoiseTestImpedanceLineColor
        {
            get
            {
                return this.mainChartControl.Series[0].View.Color;
            }
            set
            {
                this.mainChartControl.Series[0].View.Color = value;
            }
        }

        public System.Drawing.Color PinkNoiseTestSmoothImpedanceLineColor
        {
            get
            {
                return this.mainChartControl.Series[2].View.Color;
            }
            set
            {
                this.mainChartControl.Series[2].View.Color = value;
            }
        }

        public System.Drawing.Color ToneGeneratorTestImpedanceLineColor
        {
            get
            {
                return this.mainChartControl.Series[3].View.Color;
            }
            set
            {
                this.mainChartControl.Series[3].View.Color = value;
            }
        }

        public bool PinkNoiseTestSmoothImpedanceEnable
        {
            get
            {
                return this.pinkNoiseTestSmoothImpedanceEnable;
            }
            set
            {
                this.pinkNoiseTestSmoothImpedanceEnable = value;
                this.mainChartControl.Series[2].Visible = this.pinkNoiseTestSmoothImpedanceEnable;
                this.mainChartControl.Series[2].CrosshairEnabled = this.pinkNoiseTestSmoothImpedanceEnable ? DefaultBoolean.True : DefaultBoolean.False;
            }
        }

        public bool PinkNoiseTestImpedanceEnable
        {
            get
            {
                return this.pinkNoiseTestImpedanceEnable;
            }
            set
            {
                this.pinkNoiseTestImpedanceEnable = value;
                this.mainChartControl.Series[0].Visible = this.pinkNoiseTestImpedanceEnable;
                this.mainChartControl.Series[0].CrosshairEnabled = this.pinkNoiseTestImpedanceEnable ? DefaultBoolean.True : DefaultBoolean.False;
            }
        }

        public bool ToneGeneratorTestImpedanceImpedanceEnable
        {
            get
            {
                return this.toneGeneratorTestImpedanceImpedanceEnable;
            }
            set
            {
                this.toneGeneratorTestImpedanceImpedanceEnable = value;
                this.mainChartControl.Series[3].Visible = this.toneGeneratorTestImpedanceImpedanceEnable;
                this.mainChartControl.Series[3].CrosshairEnabled = this.toneGeneratorTestImpedanceImpedanceEnable ? DefaultBoolean.True : DefaultBoolean.False;
            }
        }

        /// <summary>
        /// The title colour is written only when it differs from the current one.
        /// </summary>
        public System.Drawing.Color TitleColor
        {
            get
            {
                return this.mainChartControl.Titles[0].TextColor;
            }
            set
            {
                if (this.mainChartControl.Titles[0].TextColor != value)
                {
                    this.mainChartControl.Titles[0].TextColor = value;
                }
            }
        }

        /// <summary>
        /// Reads and writes the chart title text, writing only when it differs.
        /// </summary>
        public string TestIndicationText
        {
            get
            {
                return this.mainChartControl.Titles[0].Text;
            }
            set
            {
                if (this.mainChartControl.Titles[0].Text != value)
                {
                    this.mainChartControl.Titles[0].Text = value;
                }
            }
        }

        /// <summary>
        /// Orders lines by their parsed AxisValue. A null or unparsable value counts as 0, so such
        /// lines sort first.
        /// </summary>
        private class ConstantLineComparer : IComparer<ConstantLine>
        {
            public int Compare(ConstantLine x, ConstantLine y)
            {
                double xValue = 0.0;
                double yValue = 0.0;
                if (x.AxisValue != null)
                {
                    double.TryParse(x.AxisValue.ToString(), out xValue);
                }
                if (y.AxisValue != null)
                {
                    double.TryParse(y.AxisValue.ToString(), out yValue);
                }
                return xValue.CompareTo(yValue);
            }
        }

        /// <summary>
        /// Each value is the series index GetSeries uses; Dummy is 4.
        /// </summary>
        public enum Curve
        {
            PinkNoiseTestImpedance,
            Impedance,
            PinkNoiseTestSmoothImpedance,
            ToneGeneratorTestImpedance,
            Dummy
        }
    }
}
