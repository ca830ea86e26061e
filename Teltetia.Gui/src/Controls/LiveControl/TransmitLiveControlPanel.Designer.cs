namespace Teltetia.Gui.Controls.LiveControl
{
    partial class TransmitLiveControlPanel
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle cellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.gradientPanel = new Teltetia.Gui.Base.GradientPanel();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.imageCol = new System.Windows.Forms.DataGridViewImageColumn();
            this.descCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._waitLabel = new System.Windows.Forms.Label();
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.gradientPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // gradientPanel
            // 
            this.gradientPanel.BorderColor = System.Drawing.Color.Black;
            this.gradientPanel.Controls.Add(this.descriptionLabel);
            this.gradientPanel.Controls.Add(this.progressBar);
            this.gradientPanel.Controls.Add(this.dataGridView);
            this.gradientPanel.Controls.Add(this._waitLabel);
            this.gradientPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gradientPanel.EndColor = System.Drawing.Color.LightSteelBlue;
            this.gradientPanel.GradientAngle = 45;
            this.gradientPanel.GradientInset = 1;
            this.gradientPanel.Location = new System.Drawing.Point(0, 0);
            this.gradientPanel.Name = "gradientPanel1";
            this.gradientPanel.ShadowColor = System.Drawing.Color.DarkGray;
            this.gradientPanel.ShadowWidth = 0;
            this.gradientPanel.Size = new System.Drawing.Size(600, 300);
            this.gradientPanel.StartColor = System.Drawing.Color.LightCyan;
            this.gradientPanel.TabIndex = 0;
            this.gradientPanel.UseGradient = true;
            // 
            // progressBar
            // 
            this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar.Location = new System.Drawing.Point(23, 60);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(554, 23);
            this.progressBar.TabIndex = 2;
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.AllowUserToResizeColumns = false;
            this.dataGridView.AllowUserToResizeRows = false;
            this.dataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.ColumnHeadersVisible = false;
            this.dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.imageCol,
            this.descCol});
            cellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            cellStyle.BackColor = System.Drawing.SystemColors.Window;
            cellStyle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            cellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            cellStyle.SelectionBackColor = System.Drawing.SystemColors.Window;
            cellStyle.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            cellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView.DefaultCellStyle = cellStyle;
            this.dataGridView.Location = new System.Drawing.Point(23, 89);
            this.dataGridView.MultiSelect = false;
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.ReadOnly = true;
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView.Size = new System.Drawing.Size(554, 150);
            this.dataGridView.TabIndex = 1;
            // 
            // imageCol
            // 
            this.imageCol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.imageCol.HeaderText = "Image Column";
            this.imageCol.Name = "imageCol";
            this.imageCol.ReadOnly = true;
            this.imageCol.Width = 36;
            // 
            // descCol
            // 
            this.descCol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.descCol.HeaderText = "Description Column";
            this.descCol.Name = "descCol";
            this.descCol.ReadOnly = true;
            // 
            // _waitLabel
            // 
            this._waitLabel.AutoSize = true;
            this._waitLabel.BackColor = System.Drawing.Color.Transparent;
            this._waitLabel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._waitLabel.Location = new System.Drawing.Point(20, 20);
            this._waitLabel.Name = "_waitLabel";
            this._waitLabel.Size = new System.Drawing.Size(276, 16);
            this._waitLabel.TabIndex = 0;
            this._waitLabel.Text = "IdSynchronisingLiveControlParameters";
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.AutoSize = true;
            this.descriptionLabel.BackColor = System.Drawing.Color.Transparent;
            this.descriptionLabel.Location = new System.Drawing.Point(20, 44);
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.Size = new System.Drawing.Size(233, 13);
            this.descriptionLabel.TabIndex = 3;
            this.descriptionLabel.Text = "IdRequestingLiveControlParametersFromDevice";
            // 
            // TransmitLiveControlPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gradientPanel);
            this.DoubleBuffered = true;
            this.Name = "TransmitLiveControlPanel";
            this.Size = new System.Drawing.Size(600, 300);
            this.gradientPanel.ResumeLayout(false);
            this.gradientPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);
        }

        private Teltetia.Gui.Base.GradientPanel gradientPanel;
        private System.Windows.Forms.Label _waitLabel;
        private System.Windows.Forms.DataGridView dataGridView;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.DataGridViewImageColumn imageCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn descCol;
        private System.Windows.Forms.Label descriptionLabel;
    }
}
