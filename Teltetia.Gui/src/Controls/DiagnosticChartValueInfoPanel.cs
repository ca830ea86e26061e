using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraCharts;

using Teltetia.BusinessLayer.Managers;


namespace Teltetia.Gui.Controls
{
    /// <summary>
    /// Control that shows value info for a specific point in time in a diagnostic chart.
    /// </summary>
    public partial class DiagnosticChartValueInfoPanel : UserControl
    {
        private DiagnosticChart chart;
        private int datasourceIndex;

        /// <summary>
        /// Constructor
        /// </summary>
        public DiagnosticChartValueInfoPanel()
        {
            InitializeComponent();

            DoubleBuffered = true;

            // A negative index means nothing is drawn until DatasourceIndex is set.
            datasourceIndex = -1;
        }

        /// <summary>
        /// Sets the chart to be drawn
        /// </summary>
        public DiagnosticChart Chart
        {
            set { chart = value; }
        }

        /// <summary>
        /// Sets the index of the chart datasource to be drawn.
        /// </summary>
        public int DatasourceIndex
        {
            set { datasourceIndex = value; }
        }

        /// <summary>
        /// Returns the time text to he shown in the chart for a given data point.
        /// </summary>
        /// <param name="point"></param>
        /// <returns>The time text to he shown in the chart for a given data point.</returns>
        private string GetSeriesPointHeaderDataText(SeriesPoint point)
        {
            // The argument is truncated to whole seconds, so 12.9 is shown as "12s".
            return string.Format("{0}s", (int)point.NumericalArgument);
        }

        /// <summary>
        /// Returns the data text to be shown for a given series data point.
        /// </summary>
        /// <param name="point"></param>
        /// <param name="seriesName"></param>
        /// <returns>The data text to be shown for a given series data point.</returns>
        private string GetSeriesPointElementDataText(SeriesPoint point, string seriesName)
        {
            // Chassis based charts show only the value and unit; others prefix the series name,
            // e.g. "Fan : 41.5" followed by the unit text.
            if (DiagnosticManager.IsChassisBased(chart.DiagnosticChartType))
                return string.Format("{0:N1}{1}", point.Values[0], DiagnosticManager.GetUnitText(chart.DiagnosticChartType));
            else
                return string.Format("{0} : {1:N1}{2}", seriesName, point.Values[0], DiagnosticManager.GetUnitText(chart.DiagnosticChartType));
        }

        /// <summary>
        /// Render the panel.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnPaint(object sender, PaintEventArgs e)
        {
            // Paints nothing until a chart with an XY diagram and a valid index are set.
            if (chart != null && chart.ChartControl.Diagram is XYDiagram && datasourceIndex >= 0)
            {
                // Palette entries are fetched for all series, so index i matches series i even
                // when some are hidden.
                PaletteEntry[] paletteEntries = chart.ChartControl.GetPaletteEntries(chart.ChartControl.Series.Count);

                Size size = TextRenderer.MeasureText("X", Font);
                int height = size.Height;
                // height is the y of the color line and paintHeight the top of the text, half a
                // line above it, so the line sits at mid text.
                int paintHeight = size.Height/2;

                bool first = true;

                int largestWidth = size.Width;

                for (int i = 0; i < chart.ChartControl.Series.Count; ++i)
                {
                    if (chart.ChartControl.Series[i].Visible)
                    {
                        // Every visible series must have a point at datasourceIndex or this
                        // indexer throws.
                        SeriesPoint point = chart.ChartControl.Series[i].Points[datasourceIndex];

                        // The time header is taken from the first visible series only and takes
                        // one row above the entries.
                        if (first)
                        {
                            e.Graphics.DrawString(GetSeriesPointHeaderDataText(point), Font, new SolidBrush(Color.Black), 15, paintHeight);

                            first = false;
                            height = height + size.Height + 5;
                            paintHeight = paintHeight + size.Height + 5;
                        }

                        e.Graphics.DrawLine(new Pen(paletteEntries[i].Color, 2), 5, height, 15, height);

                        string text = GetSeriesPointElementDataText(point, chart.ChartControl.Series[i].Name);
                        e.Graphics.DrawString(GetSeriesPointElementDataText(point, chart.ChartControl.Series[i].Name), Font, new SolidBrush(Color.Black), 20, paintHeight);

                        size = TextRenderer.MeasureText(text, Font);
                        // Width leaves 20 pixels on the left for the color line and 10 pixels of
                        // margin on the right.
                        if (largestWidth < size.Width + 20 + 10)
                            largestWidth = size.Width + 20 + 10;

                        height = height + size.Height + 5;
                        paintHeight = paintHeight + size.Height + 5;
                    }
                }

                // Resizing only when the value differs avoids repeated repaints from the panel
                // sizing itself.
                if (Width != largestWidth)
                    Width = largestWidth;

                // With one visible series and a 13 pixel line: 6 + 18 + 18 + 5 gives a height of
                // 47.
                if (Height != paintHeight + 5)
                    Height = paintHeight + 5;
            }
        }
    }
}
