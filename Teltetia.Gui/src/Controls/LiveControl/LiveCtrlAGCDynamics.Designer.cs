namespace Teltetia.Gui.Controls.LiveControl
{
    partial class LiveCtrlAGCDynamics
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.agcControl = new AgcControl();
            this.SuspendLayout();
            // 
            // agcControl
            // 
            this.agcControl.AGCDynamicsEnabled = false;
            this.agcControl.BackColor = System.Drawing.Color.Transparent;
            this.agcControl.Location = new System.Drawing.Point(0, 0);
            this.agcControl.Margin = new System.Windows.Forms.Padding(0);
            this.agcControl.Name = "agcControl";
            this.agcControl.NoiseFloorMeter.Value = -60d;
            this.agcControl.Size = new System.Drawing.Size(614, 413);
            this.agcControl.TabIndex = 0;
            this.agcControl.Load += new System.EventHandler(this.OnLoad);
            // 
            // LiveCtrlAGCDynamics
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.agcControl);
            this.DoubleBuffered = true;
            this.Name = "LiveCtrlAGCDynamics";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(614, 413);
            this.ResumeLayout(false);

        }

        #endregion

        private AgcControl agcControl;
    }
}
