namespace Teltetia.Gui.Dialogs
{
    partial class AcceptingImpedanceMonitoringBandValuesDialog
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label titleLabel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private Teltetia.Gui.Controls.ImpedanceFrequencyDiagram impedanceFrequencyDiagram;
        private Teltetia.Gui.Controls.DialogButtons dialogButtons;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AcceptingImpedanceMonitoringBandValuesDialog));
            this.titleLabel = new System.Windows.Forms.Label();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.impedanceFrequencyDiagram = new Teltetia.Gui.Controls.ImpedanceFrequencyDiagram();
            this.dialogButtons = new Teltetia.Gui.Controls.DialogButtons();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // titleLabel
            // 
            this.titleLabel.AutoSize = true;
            this.titleLabel.Location = new System.Drawing.Point(12, 9);
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.Size = new System.Drawing.Size(164, 13);
            this.titleLabel.TabIndex = 0;
            this.titleLabel.Text = "IdAutoCharacterisationResultTitle";
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel.Location = new System.Drawing.Point(12, 358);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 1;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 165F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(898, 165);
            this.tableLayoutPanel.TabIndex = 6;
            // 
            // impedanceFrequencyDiagram
            // 
            this.impedanceFrequencyDiagram.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.impedanceFrequencyDiagram.AutoscalingYAxisLabelVisible = false;
            this.impedanceFrequencyDiagram.ImpedanceCurveEnable = false;
            this.impedanceFrequencyDiagram.ImpedanceLineColor = System.Drawing.Color.Green;
            this.impedanceFrequencyDiagram.Location = new System.Drawing.Point(12, 36);
            this.impedanceFrequencyDiagram.Name = "impedanceFrequencyDiagram";
            this.impedanceFrequencyDiagram.PinkNoiseTestImpedanceEnable = true;
            this.impedanceFrequencyDiagram.PinkNoiseTestImpedanceLineColor = System.Drawing.Color.Magenta;
            this.impedanceFrequencyDiagram.PinkNoiseTestSmoothImpedanceEnable = true;
            this.impedanceFrequencyDiagram.PinkNoiseTestSmoothImpedanceLineColor = System.Drawing.Color.Purple;
            this.impedanceFrequencyDiagram.Size = new System.Drawing.Size(898, 316);
            this.impedanceFrequencyDiagram.TabIndex = 5;
            this.impedanceFrequencyDiagram.TestIndicationText = "Impedance";
            this.impedanceFrequencyDiagram.TitleColor = System.Drawing.Color.Empty;
            this.impedanceFrequencyDiagram.ToneGeneratorTestImpedanceImpedanceEnable = false;
            this.impedanceFrequencyDiagram.ToneGeneratorTestImpedanceLineColor = System.Drawing.Color.Brown;
            // 
            // dialogButtons
            // 
            this.dialogButtons.ButtonWidth = 75;
            this.dialogButtons.DialogController = true;
            this.dialogButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dialogButtons.Location = new System.Drawing.Point(0, 527);
            this.dialogButtons.Name = "dialogButtons";
            this.dialogButtons.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.dialogButtons.Size = new System.Drawing.Size(918, 37);
            this.dialogButtons.TabIndex = 7;
            this.dialogButtons.VisibleButtons = ((Teltetia.Gui.Controls.StandardButtons)((Teltetia.Gui.Controls.StandardButtons.Ok | Teltetia.Gui.Controls.StandardButtons.Cancel)));
            // 
            // AcceptingImpedanceMonitoringBandValuesDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(918, 564);
            this.Controls.Add(this.dialogButtons);
            this.Controls.Add(this.impedanceFrequencyDiagram);
            this.Controls.Add(this.tableLayoutPanel);
            this.Controls.Add(this.titleLabel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "AcceptingImpedanceMonitoringBandValuesDialog";
            this.Text = "IdImpedanceMonitoringAutoChracterisationResults";
            this.Load += new System.EventHandler(this.OnLoad);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            this.tableLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
