namespace Teltetia.Gui.Controls.DevicePanels
{
    partial class DeviceImpedanceMonitoringPanel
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
            this.leftPanel = new System.Windows.Forms.Panel();
            this.liveImpedanceMonitoringControl = new Teltetia.Gui.Controls.LiveControl.LiveCtrlImpedanceMonitoring();
            this.chartPanel = new System.Windows.Forms.Panel();
            this.impedanceFrequencyDiagram = new Teltetia.Gui.Controls.ImpedanceFrequencyDiagram();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.splitter = new System.Windows.Forms.Splitter();
            this.leftPanel.SuspendLayout();
            this.chartPanel.SuspendLayout();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // leftPanel
            // 
            this.leftPanel.Controls.Add(this.liveImpedanceMonitoringControl);
            this.leftPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.leftPanel.Location = new System.Drawing.Point(0, 0);
            this.leftPanel.Name = "leftPanel";
            this.leftPanel.Size = new System.Drawing.Size(302, 629);
            this.leftPanel.TabIndex = 26;
            // 
            // liveImpedanceMonitoringControl
            // 
            this.liveImpedanceMonitoringControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.liveImpedanceMonitoringControl.LiveControlTxEnabled = false;
            this.liveImpedanceMonitoringControl.Location = new System.Drawing.Point(0, 0);
            this.liveImpedanceMonitoringControl.Margin = new System.Windows.Forms.Padding(0);
            this.liveImpedanceMonitoringControl.Name = "liveImpedanceMonitoringControl";
            this.liveImpedanceMonitoringControl.Size = new System.Drawing.Size(302, 629);
            this.liveImpedanceMonitoringControl.TabIndex = 0;
            // 
            // chartPanel
            // 
            this.chartPanel.Controls.Add(this.impedanceFrequencyDiagram);
            this.chartPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.chartPanel.Location = new System.Drawing.Point(302, 0);
            this.chartPanel.Name = "chartPanel";
            this.chartPanel.Padding = new System.Windows.Forms.Padding(5);
            this.chartPanel.Size = new System.Drawing.Size(837, 251);
            this.chartPanel.TabIndex = 24;
            // 
            // impedanceFrequencyDiagram
            // 
            this.impedanceFrequencyDiagram.AutoscalingYAxisLabelVisible = false;
            this.impedanceFrequencyDiagram.BandCount = 0;
            this.impedanceFrequencyDiagram.Dock = System.Windows.Forms.DockStyle.Fill;
            this.impedanceFrequencyDiagram.ImpedanceCurveEnable = true;
            this.impedanceFrequencyDiagram.ImpedanceLineColor = System.Drawing.Color.Green;
            this.impedanceFrequencyDiagram.Location = new System.Drawing.Point(5, 5);
            this.impedanceFrequencyDiagram.Name = "impedanceFrequencyDiagram";
            this.impedanceFrequencyDiagram.PinkNoiseTestImpedanceEnable = false;
            this.impedanceFrequencyDiagram.PinkNoiseTestImpedanceLineColor = System.Drawing.Color.Magenta;
            this.impedanceFrequencyDiagram.PinkNoiseTestSmoothImpedanceEnable = false;
            this.impedanceFrequencyDiagram.PinkNoiseTestSmoothImpedanceLineColor = System.Drawing.Color.Purple;
            this.impedanceFrequencyDiagram.Size = new System.Drawing.Size(827, 241);
            this.impedanceFrequencyDiagram.TabIndex = 0;
            this.impedanceFrequencyDiagram.TabStop = false;
            this.impedanceFrequencyDiagram.TestIndicationText = "Impedance";
            this.impedanceFrequencyDiagram.TitleColor = System.Drawing.Color.Empty;
            this.impedanceFrequencyDiagram.ToneGeneratorTestImpedanceImpedanceEnable = false;
            this.impedanceFrequencyDiagram.ToneGeneratorTestImpedanceLineColor = System.Drawing.Color.Brown;
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel.ColumnCount = 3;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.AddColumns;
            this.tableLayoutPanel.Location = new System.Drawing.Point(302, 251);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.Padding = new System.Windows.Forms.Padding(5);
            this.tableLayoutPanel.RowCount = 1;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(837, 378);
            this.tableLayoutPanel.TabIndex = 35;
            // 
            // splitter
            // 
            this.splitter.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter.Location = new System.Drawing.Point(302, 251);
            this.splitter.Name = "splitter";
            this.splitter.Size = new System.Drawing.Size(837, 3);
            this.splitter.TabIndex = 36;
            this.splitter.TabStop = false;
            // 
            // DeviceImpedanceMonitoringPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.splitter);
            this.Controls.Add(this.tableLayoutPanel);
            this.Controls.Add(this.chartPanel);
            this.Controls.Add(this.leftPanel);
            this.Name = "DeviceImpedanceMonitoringPanel";
            this.Size = new System.Drawing.Size(1139, 629);
            this.Resize += new System.EventHandler(this.OnResize);
            this.leftPanel.ResumeLayout(false);
            this.chartPanel.ResumeLayout(false);
            this.tableLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        /// <summary>
        /// Left panel
        /// </summary>
        protected System.Windows.Forms.Panel leftPanel;
        /// <summary>
        /// live control
        /// </summary>
        protected Teltetia.Gui.Controls.LiveControl.LiveCtrlImpedanceMonitoring liveImpedanceMonitoringControl;
        protected System.Windows.Forms.Panel chartPanel;
        protected System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        protected System.Windows.Forms.Splitter splitter;
        protected ImpedanceFrequencyDiagram impedanceFrequencyDiagram;
    }
}
