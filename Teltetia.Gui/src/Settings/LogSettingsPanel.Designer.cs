namespace Teltetia.Gui.Settings
{
    partial class LogSettingsPanel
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

        private void InitializeComponent()
        {
            this._group1 = new System.Windows.Forms.GroupBox();
            this.uxpLogViewerAscending = new System.Windows.Forms.CheckBox();
            this._group1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _group1
            // 
            this._group1.Controls.Add(this.uxpLogViewerAscending);
            this._group1.Dock = System.Windows.Forms.DockStyle.Top;
            this._group1.Location = new System.Drawing.Point(0, 0);
            this._group1.Name = "_group1";
            this._group1.Size = new System.Drawing.Size(395, 49);
            this._group1.TabIndex = 0;
            this._group1.TabStop = false;
            this._group1.Text = "IdLogViewer";
            // 
            // uxpLogViewerAscending
            // 
            this.uxpLogViewerAscending.AutoSize = true;
            this.uxpLogViewerAscending.Checked = true;
            this.uxpLogViewerAscending.CheckState = System.Windows.Forms.CheckState.Checked;
            this.uxpLogViewerAscending.Location = new System.Drawing.Point(8, 20);
            this.uxpLogViewerAscending.Name = "uxpLogViewerAscending";
            this.uxpLogViewerAscending.Size = new System.Drawing.Size(135, 17);
            this.uxpLogViewerAscending.TabIndex = 2;
            this.uxpLogViewerAscending.Text = "IdLogViewerAscending";
            this.uxpLogViewerAscending.UseVisualStyleBackColor = true;
            // 
            // LogSettingsPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._group1);
            this.Name = "LogSettingsPanel";
            this.Size = new System.Drawing.Size(395, 281);
            this._group1.ResumeLayout(false);
            this._group1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox _group1;
        private System.Windows.Forms.CheckBox uxpLogViewerAscending;
    }
}
