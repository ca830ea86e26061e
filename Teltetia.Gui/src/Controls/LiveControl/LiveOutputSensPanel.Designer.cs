namespace Teltetia.Gui.Controls.LiveControl {
  partial class LiveOutputSensPanel {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    private void InitializeComponent() {
      this._gbMain = new System.Windows.Forms.GroupBox();
      this._rbMinus6 = new System.Windows.Forms.RadioButton();
      this._rbMinus10 = new System.Windows.Forms.RadioButton();
      this._rbPlus4 = new System.Windows.Forms.RadioButton();
      this._rbUnity = new System.Windows.Forms.RadioButton();
      this._gbMain.SuspendLayout();
      this.SuspendLayout();
      // 
      // _gbMain
      // 
      this._gbMain.Controls.Add(this._rbMinus6);
      this._gbMain.Controls.Add(this._rbMinus10);
      this._gbMain.Controls.Add(this._rbPlus4);
      this._gbMain.Controls.Add(this._rbUnity);
      this._gbMain.Dock = System.Windows.Forms.DockStyle.Fill;
      this._gbMain.Location = new System.Drawing.Point(3, 3);
      this._gbMain.Name = "_gbMain";
      this._gbMain.Padding = new System.Windows.Forms.Padding(0);
      this._gbMain.Size = new System.Drawing.Size(200, 119);
      this._gbMain.TabIndex = 0;
      this._gbMain.TabStop = false;
      this._gbMain.Text = "IdOutputLevel";
      // 
      // _rbMinus6
      // 
      this._rbMinus6.AutoSize = true;
      this._rbMinus6.Location = new System.Drawing.Point(13, 85);
      this._rbMinus6.Name = "_rbMinus6";
      this._rbMinus6.Size = new System.Drawing.Size(81, 17);
      this._rbMinus6.TabIndex = 3;
      this._rbMinus6.TabStop = true;
      this._rbMinus6.Text = "IdMinus6dB";
      this._rbMinus6.UseVisualStyleBackColor = true;
      this._rbMinus6.Visible = false;
      // 
      // _rbMinus10
      // 
      this._rbMinus10.AutoSize = true;
      this._rbMinus10.Location = new System.Drawing.Point(13, 62);
      this._rbMinus10.Name = "_rbMinus10";
      this._rbMinus10.Size = new System.Drawing.Size(87, 17);
      this._rbMinus10.TabIndex = 2;
      this._rbMinus10.TabStop = true;
      this._rbMinus10.Text = "IdMinus10dB";
      this._rbMinus10.UseVisualStyleBackColor = true;
      // 
      // _rbPlus4
      // 
      this._rbPlus4.AutoSize = true;
      this._rbPlus4.Location = new System.Drawing.Point(13, 16);
      this._rbPlus4.Name = "_rbPlus4";
      this._rbPlus4.Size = new System.Drawing.Size(73, 17);
      this._rbPlus4.TabIndex = 1;
      this._rbPlus4.TabStop = true;
      this._rbPlus4.Text = "IdPlus4dB";
      this._rbPlus4.UseVisualStyleBackColor = true;
      // 
      // _rbUnity
      // 
      this._rbUnity.AutoSize = true;
      this._rbUnity.Location = new System.Drawing.Point(13, 39);
      this._rbUnity.Name = "_rbUnity";
      this._rbUnity.Size = new System.Drawing.Size(59, 17);
      this._rbUnity.TabIndex = 0;
      this._rbUnity.TabStop = true;
      this._rbUnity.Text = "Id0dBu";
      this._rbUnity.UseVisualStyleBackColor = true;
      // 
      // LiveOutputSensPanel
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this._gbMain);
      this.Name = "LiveOutputSensPanel";
      this.Padding = new System.Windows.Forms.Padding(3);
      this.Size = new System.Drawing.Size(206, 125);
      this._gbMain.ResumeLayout(false);
      this._gbMain.PerformLayout();
      this.ResumeLayout(false);
    }

    #endregion

    private System.Windows.Forms.GroupBox _gbMain;
    private System.Windows.Forms.RadioButton _rbMinus6;
    private System.Windows.Forms.RadioButton _rbMinus10;
    private System.Windows.Forms.RadioButton _rbPlus4;
    private System.Windows.Forms.RadioButton _rbUnity;
  }
}
