namespace Teltetia.Gui.Controls.LiveControl
{
    partial class LiveCtrlBand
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
            DevExpress.XtraCharts.CrosshairFreePosition crosshairFreePosition1 = new DevExpress.XtraCharts.CrosshairFreePosition();
            ((System.ComponentModel.ISupportInitialize)(this.chartControl)).BeginInit();
            this.topPanel.SuspendLayout();
            this.chartPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.centerFrequencySpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toleranceSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bandWidthSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nominalLevelSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toneLevelSpinEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // chartControl
            // 
            crosshairFreePosition1.DockCorner = DevExpress.XtraCharts.DockCorner.LeftTop;
            this.chartControl.CrosshairOptions.CommonLabelPosition = crosshairFreePosition1;
            this.chartControl.Legend.Visible = false;
            this.chartControl.Location = new System.Drawing.Point(8, 0);
            this.chartControl.Margin = new System.Windows.Forms.Padding(0);
            this.chartControl.Padding.Bottom = 8;
            this.chartControl.Padding.Left = 8;
            this.chartControl.Padding.Right = 8;
            this.chartControl.Padding.Top = 0;
            this.chartControl.Size = new System.Drawing.Size(256, 248);
            // 
            // topPanel
            // 
            this.topPanel.Size = new System.Drawing.Size(272, 140);
            // 
            // tolerancePercentageLabel
            // 
            this.tolerancePercentageLabel.Location = new System.Drawing.Point(188, 90);
            // 
            // toleranceLabel
            // 
            this.toleranceLabel.Location = new System.Drawing.Point(8, 90);
            // 
            // bandWidthHzLabel
            // 
            this.bandWidthHzLabel.Location = new System.Drawing.Point(188, 38);
            // 
            // bandWidthLabel
            // 
            this.bandWidthLabel.Location = new System.Drawing.Point(8, 38);
            // 
            // nominalImpedanceOhmsLabel
            // 
            this.nominalImpedanceOhmsLabel.Location = new System.Drawing.Point(188, 64);
            // 
            // centreFrequencyHzLabel
            // 
            this.centreFrequencyHzLabel.Location = new System.Drawing.Point(188, 11);
            // 
            // nominalLevelLabel
            // 
            this.nominalLevelLabel.Location = new System.Drawing.Point(8, 64);
            // 
            // chartPanel
            // 
            this.chartPanel.Location = new System.Drawing.Point(0, 167);
            this.chartPanel.Padding = new System.Windows.Forms.Padding(8, 0, 8, 8);
            this.chartPanel.Size = new System.Drawing.Size(272, 256);
            this.chartPanel.Controls.SetChildIndex(this.chartControl, 0);
            // 
            // centerFrequencySpinEdit
            // 
            this.centerFrequencySpinEdit.Location = new System.Drawing.Point(107, 8);
            this.centerFrequencySpinEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.centerFrequencySpinEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.centerFrequencySpinEdit.Properties.Mask.EditMask = "d";
            this.centerFrequencySpinEdit.ValueChanged += new System.EventHandler(this.OnCentreFrequencyValueChanged);
            // 
            // toleranceSpinEdit
            // 
            this.toleranceSpinEdit.Location = new System.Drawing.Point(107, 86);
            this.toleranceSpinEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.toleranceSpinEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.toleranceSpinEdit.Properties.Mask.EditMask = "d";
            // 
            // bandWidthSpinEdit
            // 
            this.bandWidthSpinEdit.Location = new System.Drawing.Point(107, 34);
            this.bandWidthSpinEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.bandWidthSpinEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.bandWidthSpinEdit.Properties.Mask.EditMask = "d";
            this.bandWidthSpinEdit.EditValueChanged += new System.EventHandler(this.OnBandWidthChanged);
            // 
            // nominalLevelSpinEdit
            // 
            this.nominalLevelSpinEdit.Location = new System.Drawing.Point(107, 60);
            this.nominalLevelSpinEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.nominalLevelSpinEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.nominalLevelSpinEdit.Properties.IsFloatValue = true;
            this.nominalLevelSpinEdit.Properties.Mask.EditMask = "d";
            // 
            // toneLeveldBLabel
            // 
            this.toneLeveldBLabel.Location = new System.Drawing.Point(188, 115);
            // 
            // toneLevelSpinEdit
            // 
            this.toneLevelSpinEdit.Location = new System.Drawing.Point(107, 112);
            this.toneLevelSpinEdit.Properties.DisplayFormat.FormatString = "{0:f2}";
            this.toneLevelSpinEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.toneLevelSpinEdit.Properties.EditFormat.FormatString = "{0:f2}";
            this.toneLevelSpinEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.toneLevelSpinEdit.Properties.Increment = new decimal(new int[] {
            25,
            0,
            0,
            131072});
            this.toneLevelSpinEdit.Properties.IsFloatValue = true;
            this.toneLevelSpinEdit.Properties.Mask.EditMask = "N00";
            this.toneLevelSpinEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.None;
            // 
            // toneLevelLabel
            // 
            this.toneLevelLabel.Location = new System.Drawing.Point(8, 115);
            // 
            // LiveCtrlBand
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "LiveCtrlBand";
            this.Size = new System.Drawing.Size(272, 423);
            ((System.ComponentModel.ISupportInitialize)(this.chartControl)).EndInit();
            this.topPanel.ResumeLayout(false);
            this.topPanel.PerformLayout();
            this.chartPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.centerFrequencySpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toleranceSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bandWidthSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nominalLevelSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toneLevelSpinEdit.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
