namespace Teltetia.Gui.Controls.DspControls
{
    partial class BiquadEqControl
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
            this._eqGraph = new Teltetia.Gui.Controls.DspControls.BiquadEqGraph();
            this._eqTable = new Teltetia.Gui.Controls.DspControls.BiquadEqTable();
            this._graphPanel = new System.Windows.Forms.Panel();
            this._displayModeLayout = new System.Windows.Forms.TableLayoutPanel();
            this._displayModeCombo = new System.Windows.Forms.ComboBox();
            this._displayModeLabel = new System.Windows.Forms.Label();
            this._presetLabel = new System.Windows.Forms.Label();
            this._presetSelectCombo = new System.Windows.Forms.ComboBox();
            this._savePresetButton = new System.Windows.Forms.Button();
            this._deletePresetButton = new System.Windows.Forms.Button();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this._graphPanel.SuspendLayout();
            this._displayModeLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // _eqGraph
            // 
            this._eqGraph.BackColor = System.Drawing.Color.Black;
            this._eqGraph.BorderBottom = 50;
            this._eqGraph.BorderLeft = 40;
            this._eqGraph.BorderRight = 20;
            this._eqGraph.BorderTop = 30;
            this._eqGraph.ColorAxis = System.Drawing.Color.LimeGreen;
            this._eqGraph.ColorDraw = System.Drawing.Color.Chartreuse;
            this._eqGraph.ColorGrid = System.Drawing.Color.ForestGreen;
            this._eqGraph.ColorHighlight = System.Drawing.Color.White;
            this._eqGraph.ColorSummation = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this._eqGraph.ColorTitle = System.Drawing.Color.LimeGreen;
            this._eqGraph.DisplayUnit = true;
            this._eqGraph.Dock = System.Windows.Forms.DockStyle.Fill;
            this._eqGraph.FontAxis = new System.Drawing.Font("Arial", 7F);
            this._eqGraph.FontTitle = new System.Drawing.Font("Arial", 8F);
            this._eqGraph.GraphTitle = "IdEqSettings";
            this._eqGraph.GridDashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            this._eqGraph.LineSmoothing = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
            this._eqGraph.Location = new System.Drawing.Point(0, 0);
            this._eqGraph.MinimumSize = new System.Drawing.Size(100, 100);
            this._eqGraph.Name = "_eqGraph";
            this._eqGraph.PenHighlightWidth = 2F;
            this._eqGraph.PenSumWidth = 2F;
            this._eqGraph.PenWidth = 1F;
            this._eqGraph.Size = new System.Drawing.Size(550, 256);
            this._eqGraph.SumDashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            this._eqGraph.SumMode = Teltetia.Gui.Controls.DspControls.BiquadEqGraph.SumDisplayMode.Individual;
            this._eqGraph.TabIndex = 0;
            this._eqGraph.Text = "biquadEqGraph1";
            // 
            // _eqTable
            // 
            this._eqTable.AutoSize = true;
            this._eqTable.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._eqTable.BackColor = System.Drawing.SystemColors.Window;
            this._eqTable.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._eqTable.Dock = System.Windows.Forms.DockStyle.Top;
            this._eqTable.Location = new System.Drawing.Point(0, 0);
            this._eqTable.Name = "_eqTable";
            this._eqTable.NumFilters = 5;
            this._eqTable.Size = new System.Drawing.Size(550, 165);
            this._eqTable.TabIndex = 1;
            // 
            // _graphPanel
            // 
            this._graphPanel.BackColor = System.Drawing.Color.Black;
            this._graphPanel.Controls.Add(this._displayModeLayout);
            this._graphPanel.Controls.Add(this.flowLayoutPanel1);
            this._graphPanel.Controls.Add(this._eqGraph);
            this._graphPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._graphPanel.Location = new System.Drawing.Point(0, 165);
            this._graphPanel.Name = "_graphPanel";
            this._graphPanel.Size = new System.Drawing.Size(550, 256);
            this._graphPanel.TabIndex = 2;
            // 
            // _displayModeLayout
            // 
            this._displayModeLayout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._displayModeLayout.AutoSize = true;
            this._displayModeLayout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._displayModeLayout.ColumnCount = 6;
            this._displayModeLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._displayModeLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._displayModeLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._displayModeLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._displayModeLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._displayModeLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this._displayModeLayout.Controls.Add(this._displayModeCombo, 0, 0);
            this._displayModeLayout.Controls.Add(this._displayModeLabel, 0, 0);
            this._displayModeLayout.Controls.Add(this._presetLabel, 2, 0);
            this._displayModeLayout.Controls.Add(this._presetSelectCombo, 3, 0);
            this._displayModeLayout.Controls.Add(this._savePresetButton, 4, 0);
            this._displayModeLayout.Controls.Add(this._deletePresetButton, 5, 0);
            this._displayModeLayout.Location = new System.Drawing.Point(3, 225);
            this._displayModeLayout.Name = "_displayModeLayout";
            this._displayModeLayout.RowCount = 1;
            this._displayModeLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._displayModeLayout.Size = new System.Drawing.Size(548, 28);
            this._displayModeLayout.TabIndex = 2;
            // 
            // _displayModeCombo
            // 
            this._displayModeCombo.BackColor = System.Drawing.Color.Black;
            this._displayModeCombo.ForeColor = System.Drawing.Color.LimeGreen;
            this._displayModeCombo.FormattingEnabled = true;
            this._displayModeCombo.Location = new System.Drawing.Point(87, 3);
            this._displayModeCombo.Name = "_displayModeCombo";
            this._displayModeCombo.Size = new System.Drawing.Size(200, 21);
            this._displayModeCombo.TabIndex = 1;
            // 
            // _displayModeLabel
            // 
            this._displayModeLabel.AutoSize = true;
            this._displayModeLabel.ForeColor = System.Drawing.Color.LimeGreen;
            this._displayModeLabel.Location = new System.Drawing.Point(4, 7);
            this._displayModeLabel.Margin = new System.Windows.Forms.Padding(4, 7, 3, 0);
            this._displayModeLabel.Name = "_displayModeLabel";
            this._displayModeLabel.Size = new System.Drawing.Size(77, 13);
            this._displayModeLabel.TabIndex = 0;
            this._displayModeLabel.Text = "IdDisplayMode";
            // 
            // _presetLabel
            // 
            this._presetLabel.AutoSize = true;
            this._presetLabel.ForeColor = System.Drawing.Color.LimeGreen;
            this._presetLabel.Location = new System.Drawing.Point(305, 7);
            this._presetLabel.Margin = new System.Windows.Forms.Padding(15, 7, 3, 0);
            this._presetLabel.Name = "_presetLabel";
            this._presetLabel.Size = new System.Drawing.Size(43, 13);
            this._presetLabel.TabIndex = 2;
            this._presetLabel.Text = "IdFilters";
            // 
            // _presetSelectCombo
            // 
            this._presetSelectCombo.BackColor = System.Drawing.Color.Black;
            this._presetSelectCombo.ForeColor = System.Drawing.Color.LimeGreen;
            this._presetSelectCombo.FormattingEnabled = true;
            this._presetSelectCombo.Location = new System.Drawing.Point(354, 3);
            this._presetSelectCombo.MaxLength = 80;
            this._presetSelectCombo.Name = "_presetSelectCombo";
            this._presetSelectCombo.Size = new System.Drawing.Size(120, 21);
            this._presetSelectCombo.TabIndex = 3;
            // 
            // _savePresetButton
            // 
            this._savePresetButton.FlatAppearance.BorderColor = System.Drawing.Color.LimeGreen;
            this._savePresetButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this._savePresetButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this._savePresetButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._savePresetButton.Location = new System.Drawing.Point(480, 2);
            this._savePresetButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 3);
            this._savePresetButton.Name = "_savePresetButton";
            this._savePresetButton.Size = new System.Drawing.Size(25, 23);
            this._savePresetButton.TabIndex = 4;
            this._savePresetButton.UseVisualStyleBackColor = true;
            // 
            // _deletePresetButton
            // 
            this._deletePresetButton.FlatAppearance.BorderColor = System.Drawing.Color.LimeGreen;
            this._deletePresetButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this._deletePresetButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this._deletePresetButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._deletePresetButton.Location = new System.Drawing.Point(511, 2);
            this._deletePresetButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 3);
            this._deletePresetButton.Name = "_deletePresetButton";
            this._deletePresetButton.Size = new System.Drawing.Size(25, 23);
            this._deletePresetButton.TabIndex = 5;
            this._deletePresetButton.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.AutoSizeMode = new System.Windows.Forms.AutoSizeMode();
            this.flowLayoutPanel1.Location = new System.Drawing.Point(3, 253);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(0, 0);
            this.flowLayoutPanel1.TabIndex = 1;
            this.flowLayoutPanel1.WrapContents = false;
            // 
            // BiquadEqControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._graphPanel);
            this.Controls.Add(this._eqTable);
            this.Name = "BiquadEqControl";
            this.Size = new System.Drawing.Size(550, 421);
            this._graphPanel.ResumeLayout(false);
            this._graphPanel.PerformLayout();
            this._displayModeLayout.ResumeLayout(false);
            this._displayModeLayout.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private BiquadEqGraph _eqGraph;
        private BiquadEqTable _eqTable;
        private System.Windows.Forms.Panel _graphPanel;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Label _displayModeLabel;
        private System.Windows.Forms.ComboBox _presetSelectCombo;
        private System.Windows.Forms.TableLayoutPanel _displayModeLayout;
        private System.Windows.Forms.Label _presetLabel;
        private System.Windows.Forms.ComboBox _displayModeCombo;
        private System.Windows.Forms.Button _savePresetButton;
        private System.Windows.Forms.Button _deletePresetButton;
    }
}
