namespace Teltetia.Gui.Controls
{
   partial class DigitalSignagePanel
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
         this.uxpSignageText = new System.Windows.Forms.TextBox();
         this.label1 = new System.Windows.Forms.Label();
         this.foreverCheckBox = new System.Windows.Forms.CheckBox();
         this.durationLabel = new System.Windows.Forms.Label();
         this._minutes = new System.Windows.Forms.Label();
         this._minutesUpDown = new System.Windows.Forms.NumericUpDown();
         this._hours = new System.Windows.Forms.Label();
         this._hoursUpDown = new System.Windows.Forms.NumericUpDown();
         ((System.ComponentModel.ISupportInitialize)(this._minutesUpDown)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this._hoursUpDown)).BeginInit();
         this.SuspendLayout();
         // 
         // uxpSignageText
         // 
         this.uxpSignageText.Location = new System.Drawing.Point(15, 84);
         this.uxpSignageText.Name = "uxpSignageText";
         this.uxpSignageText.Size = new System.Drawing.Size(345, 20);
         this.uxpSignageText.TabIndex = 0;
         this.uxpSignageText.TextChanged += new System.EventHandler(this.uxpSignageText_TextChanged);
         // 
         // label1
         // 
         this.label1.AutoSize = true;
         this.label1.Location = new System.Drawing.Point(12, 68);
         this.label1.Name = "label1";
         this.label1.Size = new System.Drawing.Size(55, 13);
         this.label1.TabIndex = 1;
         this.label1.Text = "IdSignage";
         // 
         // foreverCheckBox
         // 
         this.foreverCheckBox.AutoSize = true;
         this.foreverCheckBox.Location = new System.Drawing.Point(120, 15);
         this.foreverCheckBox.Name = "foreverCheckBox";
         this.foreverCheckBox.Size = new System.Drawing.Size(98, 17);
         this.foreverCheckBox.TabIndex = 7;
         this.foreverCheckBox.Text = "IdAlwaysActive";
         this.foreverCheckBox.UseVisualStyleBackColor = true;
         this.foreverCheckBox.CheckedChanged += new System.EventHandler(this.OnForeverCheckedChanged);
         // 
         // durationLabel
         // 
         this.durationLabel.AutoSize = true;
         this.durationLabel.Location = new System.Drawing.Point(12, 16);
         this.durationLabel.Name = "durationLabel";
         this.durationLabel.Size = new System.Drawing.Size(56, 13);
         this.durationLabel.TabIndex = 6;
         this.durationLabel.Text = "IdDuration";
         // 
         // _minutes
         // 
         this._minutes.AutoSize = true;
         this._minutes.Location = new System.Drawing.Point(268, 39);
         this._minutes.Name = "_minutes";
         this._minutes.Size = new System.Drawing.Size(53, 13);
         this._minutes.TabIndex = 11;
         this._minutes.Text = "IdMinutes";
         this._minutes.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // _minutesUpDown
         // 
         this._minutesUpDown.Location = new System.Drawing.Point(220, 37);
         this._minutesUpDown.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
         this._minutesUpDown.Name = "_minutesUpDown";
         this._minutesUpDown.Size = new System.Drawing.Size(42, 20);
         this._minutesUpDown.TabIndex = 10;
         this._minutesUpDown.ValueChanged += new System.EventHandler(this.OnMinutesChanged);
         // 
         // _hours
         // 
         this._hours.AutoSize = true;
         this._hours.Location = new System.Drawing.Point(170, 39);
         this._hours.Name = "_hours";
         this._hours.Size = new System.Drawing.Size(44, 13);
         this._hours.TabIndex = 9;
         this._hours.Text = "IdHours";
         this._hours.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // _hoursUpDown
         // 
         this._hoursUpDown.Location = new System.Drawing.Point(120, 37);
         this._hoursUpDown.Maximum = new decimal(new int[] {
            12,
            0,
            0,
            0});
         this._hoursUpDown.Name = "_hoursUpDown";
         this._hoursUpDown.Size = new System.Drawing.Size(43, 20);
         this._hoursUpDown.TabIndex = 8;
         this._hoursUpDown.ValueChanged += new System.EventHandler(this.OnHoursChanged);
         // 
         // DigitalSignagePanel
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.foreverCheckBox);
         this.Controls.Add(this.durationLabel);
         this.Controls.Add(this._minutes);
         this.Controls.Add(this._minutesUpDown);
         this.Controls.Add(this._hours);
         this.Controls.Add(this._hoursUpDown);
         this.Controls.Add(this.label1);
         this.Controls.Add(this.uxpSignageText);
         this.Name = "DigitalSignagePanel";
         this.Size = new System.Drawing.Size(379, 395);
         ((System.ComponentModel.ISupportInitialize)(this._minutesUpDown)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this._hoursUpDown)).EndInit();
         this.ResumeLayout(false);
         this.PerformLayout();
      }

      private System.Windows.Forms.TextBox uxpSignageText;
      private System.Windows.Forms.Label label1;
      private System.Windows.Forms.CheckBox foreverCheckBox;
      private System.Windows.Forms.Label durationLabel;
      private System.Windows.Forms.Label _minutes;
      private System.Windows.Forms.NumericUpDown _minutesUpDown;
      private System.Windows.Forms.Label _hours;
      private System.Windows.Forms.NumericUpDown _hoursUpDown;
   }
}
