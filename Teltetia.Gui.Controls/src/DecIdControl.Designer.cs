using System.Drawing;
using System.Windows.Forms;

using Teltetia.Resource;

namespace Teltetia.Gui.Controls
{
    partial class DecIdControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label _decLabel;
        private System.Windows.Forms.NumericUpDown _decSpinner;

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
            this._decLabel = new System.Windows.Forms.Label();
            this._decSpinner = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this._decSpinner)).BeginInit();
            this.SuspendLayout();
            // 
            // _decLabel
            // 
            this._decLabel.AutoSize = true;
            this._decLabel.Location = new System.Drawing.Point(10, 18);
            this._decLabel.Name = "_decLabel";
            this._decLabel.Size = new System.Drawing.Size(54, 13);
            this._decLabel.TabIndex = 1;
            this._decLabel.Text = "IdDecimal";
            // 
            // _decSpinner
            // 
            this._decSpinner.Location = new System.Drawing.Point(70, 16);
            this._decSpinner.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this._decSpinner.Name = "_decSpinner";
            this._decSpinner.Size = new System.Drawing.Size(60, 20);
            this._decSpinner.TabIndex = 3;
            // 
            // DecIdControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._decSpinner);
            this.Controls.Add(this._decLabel);
            this.Name = "DecIdControl";
            this.Size = new System.Drawing.Size(188, 51);
            ((System.ComponentModel.ISupportInitialize)(this._decSpinner)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
