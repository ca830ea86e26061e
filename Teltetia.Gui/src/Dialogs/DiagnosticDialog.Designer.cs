namespace Teltetia.Gui.Dialogs
{
    partial class DiagnosticDialog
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiagnosticDialog));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.diagnosticChartSeriesControl = new Teltetia.Gui.Controls.DiagnosticChartSeriesControl();
            this.diagnosticChartControl = new Teltetia.Gui.Controls.DiagnosticChartControl();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.diagnosticChartSeriesControl);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.diagnosticChartControl);
            this.splitContainer1.Size = new System.Drawing.Size(942, 559);
            this.splitContainer1.SplitterDistance = 160;
            this.splitContainer1.TabIndex = 0;
            // 
            // diagnosticChartSeriesControl
            // 
            this.diagnosticChartSeriesControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.diagnosticChartSeriesControl.Location = new System.Drawing.Point(3, 0);
            this.diagnosticChartSeriesControl.Name = "diagnosticChartSeriesControl";
            this.diagnosticChartSeriesControl.Size = new System.Drawing.Size(155, 334);
            this.diagnosticChartSeriesControl.TabIndex = 0;
            // 
            // diagnosticChartControl
            // 
            this.diagnosticChartControl.AllowDrop = true;
            this.diagnosticChartControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.diagnosticChartControl.Location = new System.Drawing.Point(0, 0);
            this.diagnosticChartControl.Name = "diagnosticChartControl";
            this.diagnosticChartControl.Size = new System.Drawing.Size(778, 559);
            this.diagnosticChartControl.TabIndex = 0;
            this.diagnosticChartControl.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnDragDrop);
            this.diagnosticChartControl.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnDragEnter);
            this.diagnosticChartControl.DragOver += new System.Windows.Forms.DragEventHandler(this.OnDragOver);
            // 
            // DiagnosticDialog
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(942, 559);
            this.Controls.Add(this.splitContainer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DiagnosticDialog";
            this.Text = "Diagnostic Dialog";
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnDragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnDragEnter);
            this.DragOver += new System.Windows.Forms.DragEventHandler(this.OnDragOver);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private Controls.DiagnosticChartControl diagnosticChartControl;
        private Controls.DiagnosticChartSeriesControl diagnosticChartSeriesControl;

    }
}
