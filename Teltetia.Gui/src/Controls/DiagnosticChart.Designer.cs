namespace Teltetia.Gui.Controls
{
    partial class DiagnosticChart
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraCharts.XYDiagram xyDiagram1 = new DevExpress.XtraCharts.XYDiagram();
            DevExpress.XtraCharts.ConstantLine constantLine1 = new DevExpress.XtraCharts.ConstantLine();
            DevExpress.XtraCharts.ConstantLine constantLine2 = new DevExpress.XtraCharts.ConstantLine();
            DevExpress.XtraCharts.Series series1 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.PointSeriesLabel pointSeriesLabel1 = new DevExpress.XtraCharts.PointSeriesLabel();
            DevExpress.XtraCharts.PointOptions pointOptions1 = new DevExpress.XtraCharts.PointOptions();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView1 = new DevExpress.XtraCharts.LineSeriesView();
            DevExpress.XtraCharts.Series series2 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.PointSeriesLabel pointSeriesLabel2 = new DevExpress.XtraCharts.PointSeriesLabel();
            DevExpress.XtraCharts.PointOptions pointOptions2 = new DevExpress.XtraCharts.PointOptions();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView2 = new DevExpress.XtraCharts.LineSeriesView();
            DevExpress.XtraCharts.Series series3 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.PointSeriesLabel pointSeriesLabel3 = new DevExpress.XtraCharts.PointSeriesLabel();
            DevExpress.XtraCharts.PointOptions pointOptions3 = new DevExpress.XtraCharts.PointOptions();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView3 = new DevExpress.XtraCharts.LineSeriesView();
            DevExpress.XtraCharts.Series series4 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.PointSeriesLabel pointSeriesLabel4 = new DevExpress.XtraCharts.PointSeriesLabel();
            DevExpress.XtraCharts.PointOptions pointOptions4 = new DevExpress.XtraCharts.PointOptions();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView4 = new DevExpress.XtraCharts.LineSeriesView();
            DevExpress.XtraCharts.Series series5 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.PointSeriesLabel pointSeriesLabel5 = new DevExpress.XtraCharts.PointSeriesLabel();
            DevExpress.XtraCharts.PointOptions pointOptions5 = new DevExpress.XtraCharts.PointOptions();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView5 = new DevExpress.XtraCharts.LineSeriesView();
            DevExpress.XtraCharts.Series series6 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.PointSeriesLabel pointSeriesLabel6 = new DevExpress.XtraCharts.PointSeriesLabel();
            DevExpress.XtraCharts.PointOptions pointOptions6 = new DevExpress.XtraCharts.PointOptions();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView6 = new DevExpress.XtraCharts.LineSeriesView();
            DevExpress.XtraCharts.Series series7 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.PointSeriesLabel pointSeriesLabel7 = new DevExpress.XtraCharts.PointSeriesLabel();
            DevExpress.XtraCharts.PointOptions pointOptions7 = new DevExpress.XtraCharts.PointOptions();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView7 = new DevExpress.XtraCharts.LineSeriesView();
            DevExpress.XtraCharts.Series series8 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.PointSeriesLabel pointSeriesLabel8 = new DevExpress.XtraCharts.PointSeriesLabel();
            DevExpress.XtraCharts.PointOptions pointOptions8 = new DevExpress.XtraCharts.PointOptions();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView8 = new DevExpress.XtraCharts.LineSeriesView();
            DevExpress.XtraCharts.StackedLineSeriesLabel stackedLineSeriesLabel1 = new DevExpress.XtraCharts.StackedLineSeriesLabel();
            DevExpress.XtraCharts.StackedLineSeriesView stackedLineSeriesView1 = new DevExpress.XtraCharts.StackedLineSeriesView();
            DevExpress.XtraCharts.ChartTitle chartTitle1 = new DevExpress.XtraCharts.ChartTitle();

            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiagnosticChart));
            this.chartControl = new DevExpress.XtraCharts.ChartControl();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.moveToNewViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeFromViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setMarkerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printChartToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.markerMoveTimer = new System.Windows.Forms.Timer(this.components);
            this.unitLabel = new System.Windows.Forms.Label();
            this.diagnosticChartValueInfoPanel = new Teltetia.Gui.Controls.DiagnosticChartValueInfoPanel();
            this.printPreviewDialog = new System.Windows.Forms.PrintPreviewDialog();
            ((System.ComponentModel.ISupportInitialize)(this.chartControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(stackedLineSeriesLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(stackedLineSeriesView1)).BeginInit();
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // chartControl
            // 
            this.chartControl.AllowDrop = true;
            this.chartControl.ContextMenuStrip = this.contextMenuStrip;
            xyDiagram1.AxisX.Alignment = DevExpress.XtraCharts.AxisAlignment.Zero;
            constantLine1.AxisValueSerializable = "1";
            constantLine1.Color = System.Drawing.Color.Red;
            constantLine1.Name = "Marker 1";
            constantLine1.ShowInLegend = false;
            constantLine1.Title.Text = " ";
            constantLine2.AxisValueSerializable = "1.2";
            constantLine2.Color = System.Drawing.Color.Black;
            constantLine2.LineStyle.DashStyle = DevExpress.XtraCharts.DashStyle.Solid;
            constantLine2.LineStyle.Thickness = 2;
            constantLine2.Name = "CustomMarker";
            constantLine2.ShowInLegend = false;
            constantLine2.Title.Visible = false;
            xyDiagram1.AxisX.ConstantLines.AddRange(new DevExpress.XtraCharts.ConstantLine[] {
            constantLine1,
            constantLine2});
            xyDiagram1.AxisX.CrosshairAxisLabelOptions.Pattern = "{A:F1}s";
            xyDiagram1.AxisX.CrosshairAxisLabelOptions.Visibility = DevExpress.Utils.DefaultBoolean.True;
            xyDiagram1.AxisX.DateTimeScaleOptions.ScaleMode = DevExpress.XtraCharts.ScaleMode.Manual;
            xyDiagram1.AxisX.Label.DateTimeOptions.Format = DevExpress.XtraCharts.DateTimeFormat.LongTime;
            xyDiagram1.AxisX.Range.AlwaysShowZeroLevel = true;
            xyDiagram1.AxisX.Range.ScrollingRange.SideMarginsEnabled = false;
            xyDiagram1.AxisX.Range.SideMarginsEnabled = false;
            xyDiagram1.AxisX.Title.Text = "";
            xyDiagram1.AxisX.VisibleInPanesSerializable = "-1";
            xyDiagram1.AxisY.Alignment = DevExpress.XtraCharts.AxisAlignment.Zero;
            xyDiagram1.AxisY.CrosshairAxisLabelOptions.Pattern = "{V:n1}";
            xyDiagram1.AxisY.CrosshairAxisLabelOptions.Visibility = DevExpress.Utils.DefaultBoolean.True;
            xyDiagram1.AxisY.Range.AlwaysShowZeroLevel = true;
            xyDiagram1.AxisY.Range.Auto = false;
            xyDiagram1.AxisY.Range.MaxValueSerializable = "10";
            xyDiagram1.AxisY.Range.MinValueSerializable = "0";
            xyDiagram1.AxisY.Range.ScrollingRange.Auto = false;
            xyDiagram1.AxisY.Range.ScrollingRange.MaxValueSerializable = "10";
            xyDiagram1.AxisY.Range.ScrollingRange.MinValueSerializable = "0";
            xyDiagram1.AxisY.Range.ScrollingRange.SideMarginsEnabled = true;
            xyDiagram1.AxisY.Range.SideMarginsEnabled = true;
            xyDiagram1.AxisY.Title.Alignment = System.Drawing.StringAlignment.Far;
            xyDiagram1.AxisY.VisibleInPanesSerializable = "-1";
            xyDiagram1.DefaultPane.EnableAxisYZooming = DevExpress.Utils.DefaultBoolean.True;
            xyDiagram1.EnableAxisYScrolling = true;
            xyDiagram1.EnableAxisYZooming = true;
            xyDiagram1.Margins.Bottom = 0;
            xyDiagram1.Margins.Left = 0;
            xyDiagram1.Margins.Right = 0;
            xyDiagram1.Margins.Top = 0;
            xyDiagram1.PaneDistance = 0;
            this.chartControl.Diagram = xyDiagram1;
            this.chartControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartControl.Legend.AlignmentHorizontal = DevExpress.XtraCharts.LegendAlignmentHorizontal.Right;
            this.chartControl.Legend.BackColor = System.Drawing.Color.Transparent;
            this.chartControl.Location = new System.Drawing.Point(0, 0);
            this.chartControl.Name = "chartControl";
            series1.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.Numerical;
            pointSeriesLabel1.LineVisible = true;
            series1.Label = pointSeriesLabel1;
            pointOptions1.PointView = DevExpress.XtraCharts.PointView.Argument;
            pointOptions1.ValueNumericOptions.Format = DevExpress.XtraCharts.NumericFormat.General;
            series1.LegendPointOptions = pointOptions1;
            series1.Name = "Ch 1";
            series1.SynchronizePointOptions = false;
            series1.View = lineSeriesView1;
            series2.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.Numerical;
            pointSeriesLabel2.LineVisible = true;
            series2.Label = pointSeriesLabel2;
            pointOptions2.PointView = DevExpress.XtraCharts.PointView.Argument;
            pointOptions2.ValueNumericOptions.Format = DevExpress.XtraCharts.NumericFormat.General;
            series2.LegendPointOptions = pointOptions2;
            series2.Name = "Ch 2";
            series2.SynchronizePointOptions = false;
            series2.View = lineSeriesView2;
            series3.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.Numerical;
            pointSeriesLabel3.LineVisible = true;
            series3.Label = pointSeriesLabel3;
            pointOptions3.PointView = DevExpress.XtraCharts.PointView.Argument;
            pointOptions3.ValueNumericOptions.Format = DevExpress.XtraCharts.NumericFormat.General;
            series3.LegendPointOptions = pointOptions3;
            series3.Name = "Ch 3";
            series3.SynchronizePointOptions = false;
            series3.View = lineSeriesView3;
            series4.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.Numerical;
            pointSeriesLabel4.LineVisible = true;
            series4.Label = pointSeriesLabel4;
            pointOptions4.PointView = DevExpress.XtraCharts.PointView.Argument;
            pointOptions4.ValueNumericOptions.Format = DevExpress.XtraCharts.NumericFormat.General;
            series4.LegendPointOptions = pointOptions4;
            series4.Name = "Ch 4";
            series4.SynchronizePointOptions = false;
            series4.View = lineSeriesView4;
            series5.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.Numerical;
            pointSeriesLabel5.LineVisible = true;
            series5.Label = pointSeriesLabel5;
            pointOptions5.PointView = DevExpress.XtraCharts.PointView.Argument;
            pointOptions5.ValueNumericOptions.Format = DevExpress.XtraCharts.NumericFormat.General;
            series5.LegendPointOptions = pointOptions5;
            series5.Name = "Ch 5";
            series5.SynchronizePointOptions = false;
            series5.View = lineSeriesView5;
            series6.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.Numerical;
            pointSeriesLabel6.LineVisible = true;
            series6.Label = pointSeriesLabel6;
            pointOptions6.PointView = DevExpress.XtraCharts.PointView.Argument;
            pointOptions6.ValueNumericOptions.Format = DevExpress.XtraCharts.NumericFormat.General;
            series6.LegendPointOptions = pointOptions6;
            series6.Name = "Ch 6";
            series6.SynchronizePointOptions = false;
            series6.View = lineSeriesView6;
            series7.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.Numerical;
            pointSeriesLabel7.LineVisible = true;
            series7.Label = pointSeriesLabel7;
            pointOptions7.PointView = DevExpress.XtraCharts.PointView.Argument;
            pointOptions7.ValueNumericOptions.Format = DevExpress.XtraCharts.NumericFormat.General;
            series7.LegendPointOptions = pointOptions7;
            series7.Name = "Ch 7";
            series7.SynchronizePointOptions = false;
            series7.View = lineSeriesView7;
            series8.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.Numerical;
            pointSeriesLabel8.LineVisible = true;
            series8.Label = pointSeriesLabel8;
            pointOptions8.PointView = DevExpress.XtraCharts.PointView.Argument;
            pointOptions8.ValueNumericOptions.Format = DevExpress.XtraCharts.NumericFormat.General;
            series8.LegendPointOptions = pointOptions8;
            series8.Name = "Ch 8";
            series8.SynchronizePointOptions = false;
            series8.View = lineSeriesView8;
            this.chartControl.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
        series1,
        series2,
        series3,
        series4,
        series5,
        series6,
        series7,
        series8};
            stackedLineSeriesLabel1.LineVisible = true;
            this.chartControl.SeriesTemplate.Label = stackedLineSeriesLabel1;
            this.chartControl.SeriesTemplate.View = stackedLineSeriesView1;
            this.chartControl.Size = new System.Drawing.Size(849, 597);
            this.chartControl.TabIndex = 1;
            this.chartControl.Titles.AddRange(new DevExpress.XtraCharts.ChartTitle[] {
            chartTitle1});
            this.chartControl.CustomDrawAxisLabel += new DevExpress.XtraCharts.CustomDrawAxisLabelEventHandler(this.OnCustomDrawAxisLabel);
            this.chartControl.CustomPaint += new DevExpress.XtraCharts.CustomPaintEventHandler(this.OnChartControlCustomPaint);
            this.chartControl.Zoom += new DevExpress.XtraCharts.ChartZoomEventHandler(this.OnZoom);
            this.chartControl.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnDragDrop);
            this.chartControl.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnDragEnter);
            this.chartControl.MouseLeave += new System.EventHandler(this.OnMouseLeave);
            this.chartControl.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.moveToNewViewToolStripMenuItem,
            this.removeFromViewToolStripMenuItem,
            this.setMarkerToolStripMenuItem,
            this.printChartToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(175, 92);
            this.contextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.OnContextMenuOpening);
            // 
            // moveToNewViewToolStripMenuItem
            // 
            this.moveToNewViewToolStripMenuItem.Name = "moveToNewViewToolStripMenuItem";
            this.moveToNewViewToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            this.moveToNewViewToolStripMenuItem.Text = "Move to new View";
            this.moveToNewViewToolStripMenuItem.Click += new System.EventHandler(this.OnMoveToNewViewClick);
            // 
            // removeFromViewToolStripMenuItem
            // 
            this.removeFromViewToolStripMenuItem.Name = "removeFromViewToolStripMenuItem";
            this.removeFromViewToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            this.removeFromViewToolStripMenuItem.Text = "Remove from View";
            this.removeFromViewToolStripMenuItem.Click += new System.EventHandler(this.OnRemoveChart);
            // 
            // setMarkerToolStripMenuItem
            // 
            this.setMarkerToolStripMenuItem.Name = "setMarkerToolStripMenuItem";
            this.setMarkerToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            this.setMarkerToolStripMenuItem.Text = "Set Marker";
            this.setMarkerToolStripMenuItem.Click += new System.EventHandler(this.OnSetCustomMarkerClick);
            // 
            // printChartToolStripMenuItem
            // 
            this.printChartToolStripMenuItem.Name = "printChartToolStripMenuItem";
            this.printChartToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            this.printChartToolStripMenuItem.Text = "Print Chart";
            this.printChartToolStripMenuItem.Click += new System.EventHandler(this.OnPrintChartClick);
            // 
            // markerMoveTimer
            // 
            this.markerMoveTimer.Interval = 500;
            this.markerMoveTimer.Tick += new System.EventHandler(this.OnMarkerMoveTimer);
            // 
            // unitLabel
            // 
            this.unitLabel.AutoSize = true;
            this.unitLabel.Location = new System.Drawing.Point(17, 19);
            this.unitLabel.Name = "unitLabel";
            this.unitLabel.Size = new System.Drawing.Size(0, 13);
            this.unitLabel.TabIndex = 2;
            // 
            // diagnosticChartValueInfoPanel
            // 
            this.diagnosticChartValueInfoPanel.BackColor = System.Drawing.Color.White;
            this.diagnosticChartValueInfoPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.diagnosticChartValueInfoPanel.Location = new System.Drawing.Point(472, 117);
            this.diagnosticChartValueInfoPanel.Name = "diagnosticChartValueInfoPanel";
            this.diagnosticChartValueInfoPanel.Size = new System.Drawing.Size(112, 186);
            this.diagnosticChartValueInfoPanel.TabIndex = 3;
            this.diagnosticChartValueInfoPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
            // 
            // printPreviewDialog
            // 
            this.printPreviewDialog.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.printPreviewDialog.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.printPreviewDialog.ClientSize = new System.Drawing.Size(400, 300);
            this.printPreviewDialog.Enabled = true;
            this.printPreviewDialog.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog.Icon")));
            this.printPreviewDialog.Name = "printPreviewDialog";
            this.printPreviewDialog.Visible = false;
            // 
            // DiagnosticChart
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.diagnosticChartValueInfoPanel);
            this.Controls.Add(this.unitLabel);
            this.Controls.Add(this.chartControl);
            this.Name = "DiagnosticChart";
            this.Size = new System.Drawing.Size(849, 597);
            this.Load += new System.EventHandler(this.OnLoad);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnDragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnDragEnter);
            this.DragOver += new System.Windows.Forms.DragEventHandler(this.OnDragOver);
            ((System.ComponentModel.ISupportInitialize)(xyDiagram1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(stackedLineSeriesLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(stackedLineSeriesView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartControl)).EndInit();
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraCharts.ChartControl chartControl;
        private System.Windows.Forms.Timer markerMoveTimer;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem moveToNewViewToolStripMenuItem;
        private System.Windows.Forms.Label unitLabel;
        private System.Windows.Forms.ToolStripMenuItem removeFromViewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem printChartToolStripMenuItem;
        private Teltetia.Gui.Controls.DiagnosticChartValueInfoPanel diagnosticChartValueInfoPanel;
        private System.Windows.Forms.ToolStripMenuItem setMarkerToolStripMenuItem;
        private System.Windows.Forms.PrintPreviewDialog printPreviewDialog;
    }
}
