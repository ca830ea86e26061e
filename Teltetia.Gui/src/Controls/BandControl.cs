/*
 * A Windows Forms control for one band. It shows editors for centre frequency, bandwidth, nominal
 * impedance, tolerance and tone level, an enable check box, reset and capture buttons, and a
 * DevExpress line chart of impedance history. Every editor and the check box route their change
 * events to OnModified, which redraws the nominal line and tolerance strip, rescales the Y axis
 * for nominal or tolerance edits, updates enabled states for check box edits, then raises
 * Modified. Derived classes fill the bound list through ChartDataSource, flag the newest point
 * with Alarm, and call RefreshChart to redraw.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraCharts;
using Teltetia.Resource;

namespace Teltetia.Gui.Controls
{
	public partial class BandControl : UserControl
	{
		#region - - - - - - Members - - - - - -

		private IContainer components = null;
		/// <summary>
		/// Horizontal marker on the Y axis at the nominal impedance; DrawToleranceLinesInBandChart
		/// moves it whenever settings change.
		/// </summary>
		protected ConstantLine nominalLevelLine;
		/// <summary>
		/// Shaded band from nominal minus to nominal plus the tolerance in ohms, placed by
		/// SetStripRange.
		/// </summary>
		protected Strip toleranceStrip;
		private XYDiagram xyDiagram;
		private string bandText;
		/// <summary>
		/// This one list object is the chart's data source, so points are added or edited in place
		/// and then shown by calling RefreshChart.
		/// </summary>
		private List<BandChartDataPoint> chartData;
		/// <summary>
		/// When true, OnCustomDrawSeriesPoint colours the newest point's marker with
		/// alarmLineColor; it takes effect on the next redraw.
		/// </summary>
		private bool chartLastPointAlarm;
		/// <summary>
		/// Percent value cached from toleranceSpinEdit; UpdateYAxisScaling reads this cache, not
		/// the editor.
		/// </summary>
		private double toleranceValue;
		private double nominalLevel;
		/// <summary>
		/// Colour of the first series' view as set up by InitializeComponent, used for markers that
		/// are not alarmed.
		/// </summary>
		private Color normalLineColor;
		private Color alarmLineColor;

		#endregion
		#region - - - - - - Constructors - - - - - -

		public BandControl()
		{
			InitializeComponent();

			// - - Initialize the chart line and tolerance strip. - - //
			nominalLevelLine = new ConstantLine();
			nominalLevelLine.Color = Color.DarkOrange;
			toleranceStrip = new Strip();
			toleranceStrip.AxisLabelText = String.Empty;
			toleranceStrip.ShowAxisLabel = false;
			toleranceStrip.FillStyle.FillMode = FillMode.Solid;
			toleranceStrip.Color = Color.LightGreen;

			// - - Get access to the axis & add the line - - //
			xyDiagram = (XYDiagram)chartControl.Diagram;
			xyDiagram.AxisY.ConstantLines.Add(nominalLevelLine);
			xyDiagram.AxisY.Strips.Add(toleranceStrip);
			chartData = new List<BandChartDataPoint>();
			// The chart reads each point's Sample as the argument and Impedance as the value, so
			// these member strings must match BandChartDataPoint's property names.
			chartControl.DataSource = chartData;
			chartControl.Series[0].ArgumentDataMember = "Sample";
			chartControl.Series[0].ValueDataMembers.AddRange(new string[] { "Impedance" });

			chartControl.Titles[0].Text = Resources.IdHistory;
			this.chartControl.CustomDrawSeriesPoint +=
				new DevExpress.XtraCharts.CustomDrawSeriesPointEventHandler(OnCustomDrawSeriesPoint);

			// Seeds the caches from the designer defaults, 10 Ω and 5 %, so scaling has values
			// before any edit is made.
			nominalLevel = (double)nominalLevelSpinEdit.Value;
			toleranceValue = (double)toleranceSpinEdit.Value;

			clearDataToolStripMenuItem.Text = Resources.IdClearAllBandHistories;
			copyToolStripMenuItem.Text = Resources.IdCopy;

			// - - Setup the default values - - //
			normalLineColor = chartControl.Series[0].View.Color;
			alarmLineColor = Color.Red;
			SetupDiagramAxis();
		}

		#endregion
		#region - - - - - - Properties - - - - - -

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool BandEnabled
		{
			get
			{
				return enabledCheckEdit.Checked;
			}
			set
			{
				enabledCheckEdit.Checked = value;
			}
		}

		/// <summary>
		/// Gets or sets the text to display in the band selection check box.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string BandText
		{
			get
			{
				return bandText;
			}
			// Setting the text immediately rewrites the check box label and all three tooltips.
			set
			{
				bandText = value;
				UpdateEnableText();
			}
		}

		public float CenterFrequency
		{
			get
			{
				return (float)this.centerFrequencySpinEdit.Value;
			}
		}

		public float BandWidth
		{
			get
			{
				return (float)this.bandWidthSpinEdit.Value;
			}
		}

		protected List<BandChartDataPoint> ChartDataSource
		{
			get
			{
				return chartData;
			}
		}

		/// <summary>
		/// Write-only; the chart shows the new state only once it redraws, for example after
		/// RefreshChart.
		/// </summary>
		protected bool Alarm
		{
			set
			{
				chartLastPointAlarm = value;
			}
		}

		#endregion
		#region - - - - - - Methods - - - - - -

		#region - - - - - - Event Handlers - - - - - -

		/// <summary>
		/// Hollow markers for every line point; a numeric argument equal to the list's last index
		/// gets the alarm colour while chartLastPointAlarm is set. With four points sampled 0 to 3,
		/// only the point with argument 3 can turn red, so this relies on Sample values numbering
		/// from 0 in list order.
		/// </summary>
		private void OnCustomDrawSeriesPoint(object sender, DevExpress.XtraCharts.CustomDrawSeriesPointEventArgs e)
		{
			// - - Customizes the appearance of series points plotted on the diagram. - - //
			LineDrawOptions options = e.SeriesDrawOptions as LineDrawOptions;
			if (options != null)
			{
				// - - Customize the line marker. - - //
				options.Marker.FillStyle.FillMode = FillMode.Empty;

				int number = -1;
				// The argument arrives as an object; converting it to a string first lets both
				// integer and string arguments parse, and non-numeric ones keep the view's marker
				// colour.
				bool isNumeric = Int32.TryParse(Convert.ToString(e.SeriesPoint.Argument), out number);
				// - - Mark the latest data point if it is alarmed. - - //
				if (isNumeric)
				{
					if (number == chartData.Count - 1 && chartLastPointAlarm)
					{
						options.Marker.Color = alarmLineColor;
					}
					else
					{
						options.Marker.Color = normalLineColor;
					}
				}
				options.MarkerVisible = true;
			}
		}

		// Occurs when any control is modified.
		private void OnModified(object sender, EventArgs e)
		{
			DrawToleranceLinesInBandChart();
			if ((sender == this.nominalLevelSpinEdit) || (sender == this.toleranceSpinEdit))
			{
				UpdateYAxisScaling();
			}
			if (sender == this.enabledCheckEdit)
			{
				UpdateControlsEnabledState();
			}

			// Raised last so subscribers see the updated chart and enabled state.
			if (Modified != null)
			{
				Modified(this, e);
			}
		}

		// Occurs when the capture button or menu is clicked.
		private void OnCaptureButtonClick(object sender, EventArgs e)
		{
			// With no subscriber the click does nothing, not even a redraw.
			if (CaptureData != null)
			{
				CaptureData(this, e);
				// Passing this as sender skips both sender-specific branches in OnModified, so
				// only the tolerance lines are redrawn and Modified raised.
				OnModified(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Occurs when the reset button or menu is clicked.
		/// </summary>
		private void OnResetButtonClick(object sender, EventArgs e)
		{
			if (ResetData != null)
			{
				ResetData(this, e);
				OnModified(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Occurs when the copy menu is selected.
		/// </summary>
		private void OnCopy(object sender, EventArgs e)
		{
			StringBuilder builder = new StringBuilder();
			builder.AppendLine(bandText + ":");
			builder.AppendLine("Test\tI [Ohm]");
			for (int i = 0; i < chartData.Count; i++)
			{
				builder.AppendLine(String.Format("{0}\t{1}", i + 1, chartData[i].Impedance));
			}
			System.Windows.Forms.Clipboard.SetText(builder.ToString());
		}

		#endregion
		#region - - - - - - Helper Methods - - - - - -

		/// <summary>
		/// Called when the clear all chart data menu item is clicked.  Derived classes should
		/// override this method to clear all chart data.
		/// </summary>
		protected virtual void OnClearChartData(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Removes the points and axis labels from the x-y diagram.  This prevents the
		/// diagram from scrolling or enabling zooming, both of which will skew the data.
		/// </summary>
		private void SetupDiagramAxis()
		{
			xyDiagram.AxisX.Visible = false;
			// The fixed X range shows arguments 0 to 9, so the chart neither scrolls nor rescales
			// horizontally as points are added.
			xyDiagram.AxisX.Range.SetMinMaxValues(0, 9);
			xyDiagram.AxisY.Label.EndText = " Ω";
		}

		/// <summary>
		/// Draws the band chart.
		/// </summary>
		protected void DrawToleranceLinesInBandChart()
		{
			UpdateEnableText();
			nominalLevel = (double)nominalLevelSpinEdit.Value;
			toleranceValue = (double)toleranceSpinEdit.Value;
			// Example: nominal 10 Ω at 5 % gives 0.5 Ω, so the strip spans 9.5 to 10.5 Ω.
			double toleranceAbsolute = toleranceValue / 100 * nominalLevel;
			double limitMax = nominalLevel + toleranceAbsolute;
			double limitMin = nominalLevel - toleranceAbsolute;

			// - - Set the nominal level line. - - //
			nominalLevelLine.AxisValue = nominalLevel;

			// - - Set the tolerance range. - - //
			SetStripRange(toleranceStrip, limitMin, limitMax);
		}

		/// <summary>
		/// Updates the text on the enable checkbox and the tooltip text on the buttons to
		/// display the band text.
		/// </summary>
		private void UpdateEnableText()
		{
			enabledCheckEdit.Text = bandText;
			enabledCheckEdit.ToolTipText = String.Format(Resources.IdEnablesMonitoringOnBandX, bandText);
			resetButton.ToolTipText = String.Format(Resources.IdRestoresTheDefaultSettingsOnBandX, bandText);
			captureButton.ToolTipText = String.Format(Resources.IdCapturesRealTimeDataOnBandX, bandText);
		}

		/// <summary>
		/// Sets the values of the given strip, ensuring that limits have been disabled.
		/// </summary>
		private static void SetStripRange(Strip strip, double minLimit, double maxLimit)
		{
			try
			{
				// Both values are written while the limits are disabled, and the finally block
				// re-enables them even if an assignment throws.
				strip.MaxLimit.Enabled = false;
				strip.MinLimit.Enabled = false;
				strip.MinLimit.AxisValue = minLimit;
				strip.MaxLimit.AxisValue = maxLimit;
			}
			finally
			{
				strip.MaxLimit.Enabled = true;
				strip.MinLimit.Enabled = true;
			}
		}

		/// <summary>
		/// Calculates and sets the scaling for the Y axis.  This will ensure the plot region is
		/// not entirely filled.  This will also ensure the tolerance strip is always visible.
		/// </summary>
		private void UpdateYAxisScaling()
		{
			// - - We use 3x the absolute tolerance as our initial range subtracted from the nominal level. - - //
			float toleranceAbsolute = ((float)nominalLevel * (float)toleranceValue / 100);
			float minimum = (float)nominalLevel - (3 * toleranceAbsolute);
			float maximum = (float)nominalLevel + (3 * toleranceAbsolute);

			// - - Scale based on the current data - - //
			float chartPadding = (2 * toleranceAbsolute) * 5 / 100;
			minimum -= chartPadding;
			maximum += chartPadding;

			// Widens the range so every stored point, plus padding, fits.
			for (int i = 0; i < chartData.Count; i++)
			{
				if (chartData[i].Impedance - chartPadding < minimum)
				{
					minimum = chartData[i].Impedance - chartPadding;
				}
				if (chartData[i].Impedance + chartPadding > maximum)
				{
					maximum = chartData[i].Impedance + chartPadding;
				}
			}

			// Prevents a zero-width range by widening it by 0.5 on each side.
			if (minimum == maximum)
			{
				minimum -= ((float)0.5);
				maximum += ((float)0.5);
			}

			// The axis never starts below zero ohms.
			if (minimum < 0)
			{
				minimum = 0;
			}

			// - - Set the chart range. - - //
			try
			{
				xyDiagram.AxisY.Range.SetMinMaxValues(minimum, maximum);
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Refreshes the chart and updates the axis.
		/// </summary>
		protected void RefreshChart()
		{
			// Rescales before refreshing so newly added points fall inside the Y range; it uses
			// the cached nominal and tolerance, not the editors.
			UpdateYAxisScaling();
			chartControl.RefreshData();
		}

		// Updates the enabled state of the controls based on the band enabled checkbox.
		protected virtual void UpdateControlsEnabledState()
		{
			this.captureButton.Enabled = enabledCheckEdit.Checked;
			this.resetButton.Enabled = enabledCheckEdit.Checked;
			this.centerFrequencySpinEdit.Enabled = enabledCheckEdit.Checked;
			this.nominalLevelSpinEdit.Enabled = enabledCheckEdit.Checked;
			this.bandWidthSpinEdit.Enabled = enabledCheckEdit.Checked;
			this.toleranceSpinEdit.Enabled = enabledCheckEdit.Checked;
			this.toneLevelSpinEdit.Enabled = enabledCheckEdit.Checked;
			this.nominalLevelLine.Visible = enabledCheckEdit.Checked;
			this.toleranceStrip.Visible = enabledCheckEdit.Checked;
		}

		#endregion
		#region - - - - - - Resources & Dispose - - - - - -

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#endregion
		#region - - - - - - Events - - - - - -

		/// <summary>
		/// Occurs anytime a change is made to the bands settings.
		/// </summary>
		public event EventHandler Modified;

		/// <summary>
		/// This event will be raised for a single band when its reset button is clicked.
		/// </summary>
		public event EventHandler ResetData;

		/// <summary>
		/// This event will be raised for a single band when its capture button is clicked.
		/// </summary>
		public event EventHandler CaptureData;

		#endregion

		/// <summary>
		/// Information associate with the point to be drawn in a chart.
		/// </summary>
		protected class BandChartDataPoint
		{
			#region - - - - - - Member Variables - - - - - -

			/// <summary>
			/// Impedance is mutable so a point can be updated in place; Sample is fixed at
			/// construction and serves as the chart argument.
			/// </summary>
			private float impedance;
			private int sample;

			#endregion
			#region - - - - - - Constructors - - - - - -

			/// <summary>
			/// Initializes the impedance and sample number for the point.
			/// </summary>
			public BandChartDataPoint(float impedance, int sample)
			{
				this.impedance = impedance;
				this.sample = sample;
			}

			#endregion
			#region - - - - - - Properties - - - - - -

			public float Impedance
			{
				get
				{
					return impedance;
				}
				set
				{
					impedance = value;
				}
			}

			public int Sample
			{
				get
				{
					return sample;
				}
			}

			#endregion
		}

		#region Windows controls

		#region InitializeComponent

		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			DevExpress.XtraCharts.CrosshairFreePosition crosshairFreePosition2 = new DevExpress.XtraCharts.CrosshairFreePosition();
			DevExpress.XtraCharts.XYDiagram xyDiagram2 = new DevExpress.XtraCharts.XYDiagram();
			DevExpress.XtraCharts.Series series1 = new DevExpress.XtraCharts.Series();
			DevExpress.XtraCharts.PointSeriesLabel pointSeriesLabel1 = new DevExpress.XtraCharts.PointSeriesLabel();
			DevExpress.XtraCharts.LineSeriesView lineSeriesView1 = new DevExpress.XtraCharts.LineSeriesView();
			DevExpress.XtraCharts.Series series2 = new DevExpress.XtraCharts.Series();
			DevExpress.XtraCharts.PointSeriesLabel pointSeriesLabel2 = new DevExpress.XtraCharts.PointSeriesLabel();
			DevExpress.XtraCharts.LineSeriesView lineSeriesView2 = new DevExpress.XtraCharts.LineSeriesView();
			DevExpress.XtraCharts.PointSeriesLabel pointSeriesLabel3 = new DevExpress.XtraCharts.PointSeriesLabel();
			DevExpress.XtraCharts.LineSeriesView lineSeriesView3 = new DevExpress.XtraCharts.LineSeriesView();
			DevExpress.XtraCharts.ChartTitle chartTitle1 = new DevExpress.XtraCharts.ChartTitle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BandControl));
			this.chartControl = new DevExpress.XtraCharts.ChartControl();
			this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.clearDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.topPanel = new System.Windows.Forms.Panel();
			this.toneLevelLabel = new DevExpress.XtraEditors.LabelControl();
			this.toneLeveldBLabel = new System.Windows.Forms.Label();
			this.toneLevelSpinEdit = new DevExpress.XtraEditors.SpinEdit();
			this.tolerancePercentageLabel = new DevExpress.XtraEditors.LabelControl();
			this.toleranceLabel = new DevExpress.XtraEditors.LabelControl();
			this.toleranceSpinEdit = new DevExpress.XtraEditors.SpinEdit();
			this.bandWidthHzLabel = new DevExpress.XtraEditors.LabelControl();
			this.bandWidthSpinEdit = new DevExpress.XtraEditors.SpinEdit();
			this.bandWidthLabel = new DevExpress.XtraEditors.LabelControl();
			this.nominalImpedanceOhmsLabel = new DevExpress.XtraEditors.LabelControl();
			this.centreFrequencyHzLabel = new DevExpress.XtraEditors.LabelControl();
			this.centerFrequencySpinEdit = new Teltetia.Gui.Controls.SpinEditIgnoreRange();
			this.nominalLevelLabel = new DevExpress.XtraEditors.LabelControl();
			this.nominalLevelSpinEdit = new DevExpress.XtraEditors.SpinEdit();
			this.centreFrequencyLabel = new DevExpress.XtraEditors.LabelControl();
			this.chartPanel = new System.Windows.Forms.Panel();
			this.mainToolStrip = new System.Windows.Forms.MenuStrip();
			this.enabledCheckEdit = new Teltetia.Gui.Controls.ToolStripCheckBox();
			this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.resetButton = new System.Windows.Forms.ToolStripButton();
			this.captureButton = new System.Windows.Forms.ToolStripButton();
			((System.ComponentModel.ISupportInitialize)(this.chartControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(xyDiagram2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(series1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(pointSeriesLabel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(lineSeriesView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(series2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(pointSeriesLabel2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(lineSeriesView2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(pointSeriesLabel3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(lineSeriesView3)).BeginInit();
			this.contextMenuStrip.SuspendLayout();
			this.topPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.toneLevelSpinEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.toleranceSpinEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bandWidthSpinEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.centerFrequencySpinEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nominalLevelSpinEdit.Properties)).BeginInit();
			this.chartPanel.SuspendLayout();
			this.mainToolStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// chartControl
			// 
			this.chartControl.ContextMenuStrip = this.contextMenuStrip;
			crosshairFreePosition2.DockCorner = DevExpress.XtraCharts.DockCorner.TopLeft;
			this.chartControl.CrosshairOptions.CommonLabelPosition = crosshairFreePosition2;
			xyDiagram2.AxisX.GridSpacingAuto = false;
			xyDiagram2.AxisX.Range.AlwaysShowZeroLevel = true;
			xyDiagram2.AxisX.Range.Auto = false;
			xyDiagram2.AxisX.Range.MaxValueSerializable = "10";
			xyDiagram2.AxisX.Range.MinValueSerializable = "0";
			xyDiagram2.AxisX.Range.ScrollingRange.SideMarginsEnabled = true;
			xyDiagram2.AxisX.Range.SideMarginsEnabled = true;
			xyDiagram2.AxisX.Visible = false;
			xyDiagram2.AxisX.VisibleInPanesSerializable = "-1";
			xyDiagram2.AxisY.Range.AlwaysShowZeroLevel = true;
			xyDiagram2.AxisY.Range.Auto = false;
			xyDiagram2.AxisY.Range.MaxValueSerializable = "100";
			xyDiagram2.AxisY.Range.MinValueSerializable = "1";
			xyDiagram2.AxisY.Range.ScrollingRange.SideMarginsEnabled = true;
			xyDiagram2.AxisY.Range.SideMarginsEnabled = true;
			xyDiagram2.AxisY.VisibleInPanesSerializable = "-1";
			xyDiagram2.Margins.Bottom = 0;
			xyDiagram2.Margins.Left = 0;
			xyDiagram2.Margins.Right = 0;
			xyDiagram2.Margins.Top = 0;
			this.chartControl.Diagram = xyDiagram2;
			this.chartControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.chartControl.Legend.Visible = false;
			this.chartControl.Location = new System.Drawing.Point(4, 4);
			this.chartControl.Name = "chartControl";
			this.chartControl.Padding.Bottom = 8;
			this.chartControl.Padding.Left = 8;
			this.chartControl.Padding.Right = 8;
			this.chartControl.Padding.Top = 8;
			series1.CrosshairLabelPattern = "{V:F2} Ω";
			pointSeriesLabel1.LineVisible = true;
			series1.Label = pointSeriesLabel1;
			series1.Name = "Series 1";
			lineSeriesView1.LineMarkerOptions.FillStyle.FillMode = DevExpress.XtraCharts.FillMode.Empty;
			lineSeriesView1.LineMarkerOptions.Kind = DevExpress.XtraCharts.MarkerKind.Square;
			lineSeriesView1.LineMarkerOptions.Size = 8;
			lineSeriesView1.LineStyle.Thickness = 1;
			lineSeriesView1.MarkerVisibility = DevExpress.Utils.DefaultBoolean.True;
			series1.View = lineSeriesView1;
			series2.CrosshairLabelPattern = "{A:F2} / {V:F2} Ω";
			pointSeriesLabel2.LineVisible = true;
			series2.Label = pointSeriesLabel2;
			series2.Name = "Series 2";
			series2.View = lineSeriesView2;
			this.chartControl.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
        series1,
        series2};
			pointSeriesLabel3.LineVisible = true;
			this.chartControl.SeriesTemplate.Label = pointSeriesLabel3;
			this.chartControl.SeriesTemplate.View = lineSeriesView3;
			this.chartControl.Size = new System.Drawing.Size(228, 243);
			this.chartControl.TabIndex = 0;
			this.chartControl.TabStop = false;
			chartTitle1.Antialiasing = false;
			chartTitle1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chartControl.Titles.AddRange(new DevExpress.XtraCharts.ChartTitle[] {
        chartTitle1});
			// 
			// contextMenuStrip
			// 
			this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToolStripMenuItem,
            this.clearDataToolStripMenuItem});
			this.contextMenuStrip.Name = "contextMenuStrip";
			this.contextMenuStrip.Size = new System.Drawing.Size(188, 48);
			// 
			// copyToolStripMenuItem
			// 
			this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
			this.copyToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
			this.copyToolStripMenuItem.Text = "Copy";
			this.copyToolStripMenuItem.Click += new System.EventHandler(this.OnCopy);
			// 
			// clearDataToolStripMenuItem
			// 
			this.clearDataToolStripMenuItem.Name = "clearDataToolStripMenuItem";
			this.clearDataToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
			this.clearDataToolStripMenuItem.Text = "Clear all Band History";
			this.clearDataToolStripMenuItem.Click += new System.EventHandler(this.OnClearChartData);
			// 
			// topPanel
			// 
			this.topPanel.BackColor = System.Drawing.Color.White;
			this.topPanel.Controls.Add(this.toneLevelLabel);
			this.topPanel.Controls.Add(this.toneLeveldBLabel);
			this.topPanel.Controls.Add(this.toneLevelSpinEdit);
			this.topPanel.Controls.Add(this.tolerancePercentageLabel);
			this.topPanel.Controls.Add(this.toleranceLabel);
			this.topPanel.Controls.Add(this.toleranceSpinEdit);
			this.topPanel.Controls.Add(this.bandWidthHzLabel);
			this.topPanel.Controls.Add(this.bandWidthSpinEdit);
			this.topPanel.Controls.Add(this.bandWidthLabel);
			this.topPanel.Controls.Add(this.nominalImpedanceOhmsLabel);
			this.topPanel.Controls.Add(this.centreFrequencyHzLabel);
			this.topPanel.Controls.Add(this.centerFrequencySpinEdit);
			this.topPanel.Controls.Add(this.nominalLevelLabel);
			this.topPanel.Controls.Add(this.nominalLevelSpinEdit);
			this.topPanel.Controls.Add(this.centreFrequencyLabel);
			this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.topPanel.Location = new System.Drawing.Point(0, 27);
			this.topPanel.Name = "topPanel";
			this.topPanel.Size = new System.Drawing.Size(236, 137);
			this.topPanel.TabIndex = 1;
			// 
			// toneLevelLabel
			// 
			this.toneLevelLabel.Location = new System.Drawing.Point(7, 115);
			this.toneLevelLabel.Name = "toneLevelLabel";
			this.toneLevelLabel.Size = new System.Drawing.Size(59, 13);
			this.toneLevelLabel.TabIndex = 13;
			this.toneLevelLabel.Text = "IdToneLevel";
			// 
			// toneLeveldBLabel
			// 
			this.toneLeveldBLabel.AutoSize = true;
			this.toneLeveldBLabel.Location = new System.Drawing.Point(183, 115);
			this.toneLeveldBLabel.Name = "toneLeveldBLabel";
			this.toneLeveldBLabel.Size = new System.Drawing.Size(29, 13);
			this.toneLeveldBLabel.TabIndex = 15;
			this.toneLeveldBLabel.Text = "IddB";
			// 
			// toneLevelSpinEdit
			// 
			this.toneLevelSpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.toneLevelSpinEdit.Location = new System.Drawing.Point(102, 112);
			this.toneLevelSpinEdit.Name = "toneLevelSpinEdit";
			this.toneLevelSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.toneLevelSpinEdit.Properties.IsFloatValue = false;
			this.toneLevelSpinEdit.Properties.Mask.EditMask = "N00";
			this.toneLevelSpinEdit.Properties.MaxValue = new decimal(new int[] {
            18,
            0,
            0,
            0});
			this.toneLevelSpinEdit.Properties.MinValue = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
			this.toneLevelSpinEdit.Size = new System.Drawing.Size(75, 20);
			this.toneLevelSpinEdit.TabIndex = 14;
			this.toneLevelSpinEdit.EditValueChanged += new System.EventHandler(this.OnModified);
			// 
			// tolerancePercentageLabel
			// 
			this.tolerancePercentageLabel.Location = new System.Drawing.Point(183, 89);
			this.tolerancePercentageLabel.Name = "tolerancePercentageLabel";
			this.tolerancePercentageLabel.Size = new System.Drawing.Size(11, 13);
			this.tolerancePercentageLabel.TabIndex = 12;
			this.tolerancePercentageLabel.Text = "%";
			// 
			// toleranceLabel
			// 
			this.toleranceLabel.Location = new System.Drawing.Point(8, 89);
			this.toleranceLabel.Name = "toleranceLabel";
			this.toleranceLabel.Size = new System.Drawing.Size(57, 13);
			this.toleranceLabel.TabIndex = 10;
			this.toleranceLabel.Text = "IdTolerance";
			// 
			// toleranceSpinEdit
			// 
			this.toleranceSpinEdit.EditValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.toleranceSpinEdit.Location = new System.Drawing.Point(102, 85);
			this.toleranceSpinEdit.Name = "toleranceSpinEdit";
			this.toleranceSpinEdit.Properties.Appearance.Options.UseTextOptions = true;
			this.toleranceSpinEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.toleranceSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.toleranceSpinEdit.Properties.IsFloatValue = false;
			this.toleranceSpinEdit.Properties.Mask.EditMask = "N00";
			this.toleranceSpinEdit.Properties.MaxValue = new decimal(new int[] {
            20,
            0,
            0,
            0});
			this.toleranceSpinEdit.Properties.MinValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.toleranceSpinEdit.Size = new System.Drawing.Size(75, 20);
			this.toleranceSpinEdit.TabIndex = 11;
			this.toleranceSpinEdit.EditValueChanged += new System.EventHandler(this.OnModified);
			// 
			// bandWidthHzLabel
			// 
			this.bandWidthHzLabel.Location = new System.Drawing.Point(183, 37);
			this.bandWidthHzLabel.Name = "bandWidthHzLabel";
			this.bandWidthHzLabel.Size = new System.Drawing.Size(12, 13);
			this.bandWidthHzLabel.TabIndex = 6;
			this.bandWidthHzLabel.Text = "Hz";
			// 
			// bandWidthSpinEdit
			// 
			this.bandWidthSpinEdit.EditValue = new decimal(new int[] {
            200,
            0,
            0,
            0});
			this.bandWidthSpinEdit.Location = new System.Drawing.Point(102, 33);
			this.bandWidthSpinEdit.Name = "bandWidthSpinEdit";
			this.bandWidthSpinEdit.Properties.Appearance.Options.UseTextOptions = true;
			this.bandWidthSpinEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.bandWidthSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.bandWidthSpinEdit.Properties.IsFloatValue = false;
			this.bandWidthSpinEdit.Properties.Mask.EditMask = "N00";
			this.bandWidthSpinEdit.Properties.MaxValue = new decimal(new int[] {
            20000,
            0,
            0,
            0});
			this.bandWidthSpinEdit.Properties.MinValue = new decimal(new int[] {
            20,
            0,
            0,
            0});
			this.bandWidthSpinEdit.Size = new System.Drawing.Size(75, 20);
			this.bandWidthSpinEdit.TabIndex = 5;
			this.bandWidthSpinEdit.EditValueChanged += new System.EventHandler(this.OnModified);
			// 
			// bandWidthLabel
			// 
			this.bandWidthLabel.Location = new System.Drawing.Point(8, 37);
			this.bandWidthLabel.Name = "bandWidthLabel";
			this.bandWidthLabel.Size = new System.Drawing.Size(60, 13);
			this.bandWidthLabel.TabIndex = 4;
			this.bandWidthLabel.Text = "IdBandwidth";
			// 
			// nominalImpedanceOhmsLabel
			// 
			this.nominalImpedanceOhmsLabel.Location = new System.Drawing.Point(183, 63);
			this.nominalImpedanceOhmsLabel.Name = "nominalImpedanceOhmsLabel";
			this.nominalImpedanceOhmsLabel.Size = new System.Drawing.Size(8, 13);
			this.nominalImpedanceOhmsLabel.TabIndex = 9;
			this.nominalImpedanceOhmsLabel.Text = "Ω";
			// 
			// centreFrequencyHzLabel
			// 
			this.centreFrequencyHzLabel.Location = new System.Drawing.Point(183, 11);
			this.centreFrequencyHzLabel.Name = "centreFrequencyHzLabel";
			this.centreFrequencyHzLabel.Size = new System.Drawing.Size(12, 13);
			this.centreFrequencyHzLabel.TabIndex = 3;
			this.centreFrequencyHzLabel.Text = "Hz";
			// 
			// centerFrequencySpinEdit
			// 
			this.centerFrequencySpinEdit.EditValue = new decimal(new int[] {
            500,
            0,
            0,
            0});
			this.centerFrequencySpinEdit.Location = new System.Drawing.Point(102, 8);
			this.centerFrequencySpinEdit.Name = "centerFrequencySpinEdit";
			this.centerFrequencySpinEdit.Properties.Appearance.Options.UseTextOptions = true;
			this.centerFrequencySpinEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.centerFrequencySpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.centerFrequencySpinEdit.Properties.IsFloatValue = false;
			this.centerFrequencySpinEdit.Properties.Mask.EditMask = "N00";
			this.centerFrequencySpinEdit.Properties.MaxValue = new decimal(new int[] {
            20000,
            0,
            0,
            0});
			this.centerFrequencySpinEdit.Properties.MinValue = new decimal(new int[] {
            20,
            0,
            0,
            0});
			this.centerFrequencySpinEdit.Size = new System.Drawing.Size(75, 20);
			this.centerFrequencySpinEdit.TabIndex = 2;
			this.centerFrequencySpinEdit.EditValueChanged += new System.EventHandler(this.OnModified);
			// 
			// nominalLevelLabel
			// 
			this.nominalLevelLabel.Location = new System.Drawing.Point(8, 63);
			this.nominalLevelLabel.Name = "nominalLevelLabel";
			this.nominalLevelLabel.Size = new System.Drawing.Size(100, 13);
			this.nominalLevelLabel.TabIndex = 7;
			this.nominalLevelLabel.Text = "IdNominalImpedance";
			// 
			// nominalLevelSpinEdit
			// 
			this.nominalLevelSpinEdit.EditValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.nominalLevelSpinEdit.Location = new System.Drawing.Point(102, 59);
			this.nominalLevelSpinEdit.Name = "nominalLevelSpinEdit";
			this.nominalLevelSpinEdit.Properties.Appearance.Options.UseTextOptions = true;
			this.nominalLevelSpinEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.nominalLevelSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.nominalLevelSpinEdit.Properties.IsFloatValue = false;
			this.nominalLevelSpinEdit.Properties.Mask.EditMask = "N00";
			this.nominalLevelSpinEdit.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.nominalLevelSpinEdit.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.nominalLevelSpinEdit.Size = new System.Drawing.Size(75, 20);
			this.nominalLevelSpinEdit.TabIndex = 8;
			this.nominalLevelSpinEdit.EditValueChanged += new System.EventHandler(this.OnModified);
			// 
			// centreFrequencyLabel
			// 
			this.centreFrequencyLabel.Location = new System.Drawing.Point(8, 11);
			this.centreFrequencyLabel.Name = "centreFrequencyLabel";
			this.centreFrequencyLabel.Size = new System.Drawing.Size(94, 13);
			this.centreFrequencyLabel.TabIndex = 1;
			this.centreFrequencyLabel.Text = "IdCentreFrequency";
			// 
			// chartPanel
			// 
			this.chartPanel.BackColor = System.Drawing.Color.White;
			this.chartPanel.Controls.Add(this.chartControl);
			this.chartPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.chartPanel.Location = new System.Drawing.Point(0, 164);
			this.chartPanel.Name = "chartPanel";
			this.chartPanel.Padding = new System.Windows.Forms.Padding(4);
			this.chartPanel.Size = new System.Drawing.Size(236, 251);
			this.chartPanel.TabIndex = 2;
			// 
			// mainToolStrip
			// 
			this.mainToolStrip.BackColor = System.Drawing.Color.White;
			this.mainToolStrip.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.mainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.enabledCheckEdit,
            this.toolStripSeparator,
            this.resetButton,
            this.captureButton});
			this.mainToolStrip.Location = new System.Drawing.Point(0, 0);
			this.mainToolStrip.Name = "mainToolStrip";
			this.mainToolStrip.Size = new System.Drawing.Size(236, 27);
			this.mainToolStrip.TabIndex = 0;
			this.mainToolStrip.TabStop = true;
			// 
			// enabledCheckEdit
			// 
			this.enabledCheckEdit.BackColor = System.Drawing.Color.White;
			this.enabledCheckEdit.Checked = false;
			this.enabledCheckEdit.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.enabledCheckEdit.Name = "enabledCheckEdit";
			this.enabledCheckEdit.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
			this.enabledCheckEdit.Size = new System.Drawing.Size(64, 20);
			this.enabledCheckEdit.Text = "IdBand";
			this.enabledCheckEdit.ToolTipText = "Enables the band";
			this.enabledCheckEdit.CheckedChanged += new System.EventHandler(this.OnModified);
			// 
			// toolStripSeparator
			// 
			this.toolStripSeparator.Name = "toolStripSeparator";
			this.toolStripSeparator.Size = new System.Drawing.Size(6, 23);
			// 
			// resetButton
			// 
			this.resetButton.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.resetButton.Image = ((System.Drawing.Image)(resources.GetObject("resetButton.Image")));
			this.resetButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.resetButton.Name = "resetButton";
			this.resetButton.Size = new System.Drawing.Size(65, 20);
			this.resetButton.Text = "IdReset";
			this.resetButton.ToolTipText = "Resets the band settings";
			this.resetButton.Click += new System.EventHandler(this.OnResetButtonClick);
			// 
			// captureButton
			// 
			this.captureButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.captureButton.Image = ((System.Drawing.Image)(resources.GetObject("captureButton.Image")));
			this.captureButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.captureButton.Name = "captureButton";
			this.captureButton.Size = new System.Drawing.Size(76, 20);
			this.captureButton.Text = "IdCapture";
			this.captureButton.ToolTipText = "Captures the band data";
			this.captureButton.Click += new System.EventHandler(this.OnCaptureButtonClick);
			// 
			// BandControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.chartPanel);
			this.Controls.Add(this.topPanel);
			this.Controls.Add(this.mainToolStrip);
			this.Name = "BandControl";
			this.Size = new System.Drawing.Size(236, 415);
			((System.ComponentModel.ISupportInitialize)(xyDiagram2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(pointSeriesLabel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(lineSeriesView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(series1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(pointSeriesLabel2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(lineSeriesView2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(series2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(pointSeriesLabel3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(lineSeriesView3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chartControl)).EndInit();
			this.contextMenuStrip.ResumeLayout(false);
			this.topPanel.ResumeLayout(false);
			this.topPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.toneLevelSpinEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.toleranceSpinEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bandWidthSpinEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.centerFrequencySpinEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nominalLevelSpinEdit.Properties)).EndInit();
			this.chartPanel.ResumeLayout(false);
			this.mainToolStrip.ResumeLayout(false);
			this.mainToolStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		#region Member controls

		#region Declaration

		/// <summary>
		/// Protected so derived band controls can reach the chart and editors directly.
		/// </summary>
		protected DevExpress.XtraCharts.ChartControl chartControl;
		protected System.Windows.Forms.Panel topPanel;
		protected DevExpress.XtraEditors.LabelControl tolerancePercentageLabel;
		protected DevExpress.XtraEditors.LabelControl toleranceLabel;
		protected DevExpress.XtraEditors.LabelControl bandWidthHzLabel;
		protected DevExpress.XtraEditors.LabelControl bandWidthLabel;
		protected DevExpress.XtraEditors.LabelControl nominalImpedanceOhmsLabel;
		protected DevExpress.XtraEditors.LabelControl centreFrequencyHzLabel;
		protected DevExpress.XtraEditors.LabelControl nominalLevelLabel;
		protected DevExpress.XtraEditors.LabelControl centreFrequencyLabel;
		protected System.Windows.Forms.Panel chartPanel;
		protected SpinEditIgnoreRange centerFrequencySpinEdit;
		protected DevExpress.XtraEditors.SpinEdit toleranceSpinEdit;
		protected DevExpress.XtraEditors.SpinEdit bandWidthSpinEdit;
		protected DevExpress.XtraEditors.SpinEdit nominalLevelSpinEdit;
		protected System.Windows.Forms.Label toneLeveldBLabel;
		protected DevExpress.XtraEditors.SpinEdit toneLevelSpinEdit;
		protected DevExpress.XtraEditors.LabelControl toneLevelLabel;
		protected System.Windows.Forms.MenuStrip mainToolStrip;
		protected System.Windows.Forms.ToolStripSeparator toolStripSeparator;
		protected System.Windows.Forms.ToolStripButton resetButton;
		protected System.Windows.Forms.ToolStripButton captureButton;
		protected ToolStripCheckBox enabledCheckEdit;
		/// <summary>
		/// The clear item calls the virtual OnClearChartData, which does nothing here.
		/// </summary>
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
		private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem clearDataToolStripMenuItem;

		#endregion

		#endregion

		#endregion
	}
}
