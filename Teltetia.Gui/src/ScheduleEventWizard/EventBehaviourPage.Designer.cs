namespace Teltetia.Gui.ScheduleEventWizard
{
    partial class EventBehaviourPage
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label timingDescriptionLabel;
        private System.Windows.Forms.DateTimePicker _startTimePicker;
        private System.Windows.Forms.Label _finishingAt;
        private System.Windows.Forms.DateTimePicker _finishTimePicker;
        private System.Windows.Forms.Label _startingAt;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox _repeatType;
        private System.Windows.Forms.NumericUpDown _secondsUpDown;
        private System.Windows.Forms.NumericUpDown _hoursUpDown;
        private System.Windows.Forms.Label _hours;
        private System.Windows.Forms.NumericUpDown _minutesUpDown;
        private System.Windows.Forms.Label _minutes;
        private System.Windows.Forms.Label _seconds;
        private System.Windows.Forms.Label repeatTimeHeadingLabel;
        private System.Windows.Forms.Label _selectTheTimeDescLabel;
        private System.Windows.Forms.Label occurDescLabel;
        private System.Windows.Forms.Label repeatTimeDescLabel;
        private System.Windows.Forms.Label label1;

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
            this.timingDescriptionLabel = new System.Windows.Forms.Label();
            this._startTimePicker = new System.Windows.Forms.DateTimePicker();
            this._finishingAt = new System.Windows.Forms.Label();
            this._finishTimePicker = new System.Windows.Forms.DateTimePicker();
            this._startingAt = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this._repeatType = new System.Windows.Forms.ComboBox();
            this._secondsUpDown = new System.Windows.Forms.NumericUpDown();
            this._hoursUpDown = new System.Windows.Forms.NumericUpDown();
            this._hours = new System.Windows.Forms.Label();
            this._minutesUpDown = new System.Windows.Forms.NumericUpDown();
            this._minutes = new System.Windows.Forms.Label();
            this._seconds = new System.Windows.Forms.Label();
            this.repeatTimeHeadingLabel = new System.Windows.Forms.Label();
            this._selectTheTimeDescLabel = new System.Windows.Forms.Label();
            this.occurDescLabel = new System.Windows.Forms.Label();
            this.repeatTimeDescLabel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this._secondsUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._hoursUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._minutesUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // timingDescriptionLabel
            // 
            this.timingDescriptionLabel.AutoEllipsis = true;
            this.timingDescriptionLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.timingDescriptionLabel.Location = new System.Drawing.Point(29, 157);
            this.timingDescriptionLabel.Name = "timingDescriptionLabel";
            this.timingDescriptionLabel.Size = new System.Drawing.Size(613, 23);
            this.timingDescriptionLabel.TabIndex = 4;
            this.timingDescriptionLabel.Text = "IdSelectTheTime";
            // 
            // _startTimePicker
            // 
            this._startTimePicker.CustomFormat = "hh:mm tt";
            this._startTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this._startTimePicker.Location = new System.Drawing.Point(153, 230);
            this._startTimePicker.Margin = new System.Windows.Forms.Padding(8, 3, 8, 3);
            this._startTimePicker.Name = "_startTimePicker";
            this._startTimePicker.ShowUpDown = true;
            this._startTimePicker.Size = new System.Drawing.Size(94, 20);
            this._startTimePicker.TabIndex = 7;
            // 
            // _finishingAt
            // 
            this._finishingAt.AutoSize = true;
            this._finishingAt.Location = new System.Drawing.Point(308, 234);
            this._finishingAt.Margin = new System.Windows.Forms.Padding(8, 0, 3, 0);
            this._finishingAt.Name = "_finishingAt";
            this._finishingAt.Size = new System.Drawing.Size(80, 13);
            this._finishingAt.TabIndex = 8;
            this._finishingAt.Text = "IdFinishingTime";
            this._finishingAt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _finishTimePicker
            // 
            this._finishTimePicker.CustomFormat = "hh:mm tt";
            this._finishTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this._finishTimePicker.Location = new System.Drawing.Point(426, 230);
            this._finishTimePicker.Name = "_finishTimePicker";
            this._finishTimePicker.ShowUpDown = true;
            this._finishTimePicker.Size = new System.Drawing.Size(94, 20);
            this._finishTimePicker.TabIndex = 9;
            // 
            // _startingAt
            // 
            this._startingAt.AutoSize = true;
            this._startingAt.Location = new System.Drawing.Point(41, 234);
            this._startingAt.Margin = new System.Windows.Forms.Padding(16, 0, 8, 0);
            this._startingAt.Name = "_startingAt";
            this._startingAt.Size = new System.Drawing.Size(75, 13);
            this._startingAt.TabIndex = 6;
            this._startingAt.Text = "IdStartingTime";
            this._startingAt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.AutoEllipsis = true;
            this.label3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(29, 23);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(613, 23);
            this.label3.TabIndex = 0;
            this.label3.Text = "IdSelectHowTheEventWillOccur";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(42, 98);
            this.label5.Margin = new System.Windows.Forms.Padding(16, 0, 3, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(81, 13);
            this.label5.TabIndex = 2;
            this.label5.Text = "IdThisEventWill";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _repeatType
            // 
            this._repeatType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._repeatType.FormattingEnabled = true;
            this._repeatType.Items.AddRange(new object[] {
            "IdOccurOnce"});
            this._repeatType.Location = new System.Drawing.Point(154, 95);
            this._repeatType.Margin = new System.Windows.Forms.Padding(8, 3, 3, 3);
            this._repeatType.Name = "_repeatType";
            this._repeatType.Size = new System.Drawing.Size(254, 21);
            this._repeatType.TabIndex = 3;
            this._repeatType.SelectedIndexChanged += new System.EventHandler(this.OnEventOccurComboChanged);
            // 
            // _secondsUpDown
            // 
            this._secondsUpDown.Location = new System.Drawing.Point(444, 382);
            this._secondsUpDown.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this._secondsUpDown.Name = "_secondsUpDown";
            this._secondsUpDown.Size = new System.Drawing.Size(42, 20);
            this._secondsUpDown.TabIndex = 17;
            this._secondsUpDown.Visible = false;
            this._secondsUpDown.ValueChanged += new System.EventHandler(this.OnSecondsValueChanged);
            // 
            // _hoursUpDown
            // 
            this._hoursUpDown.Location = new System.Drawing.Point(212, 382);
            this._hoursUpDown.Maximum = new decimal(new int[] {
            12,
            0,
            0,
            0});
            this._hoursUpDown.Name = "_hoursUpDown";
            this._hoursUpDown.Size = new System.Drawing.Size(43, 20);
            this._hoursUpDown.TabIndex = 13;
            this._hoursUpDown.ValueChanged += new System.EventHandler(this.OnHoursValueChanged);
            // 
            // _hours
            // 
            this._hours.AutoSize = true;
            this._hours.Location = new System.Drawing.Point(261, 384);
            this._hours.Name = "_hours";
            this._hours.Size = new System.Drawing.Size(44, 13);
            this._hours.TabIndex = 14;
            this._hours.Text = "IdHours";
            this._hours.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _minutesUpDown
            // 
            this._minutesUpDown.Location = new System.Drawing.Point(327, 382);
            this._minutesUpDown.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this._minutesUpDown.Name = "_minutesUpDown";
            this._minutesUpDown.Size = new System.Drawing.Size(42, 20);
            this._minutesUpDown.TabIndex = 15;
            this._minutesUpDown.ValueChanged += new System.EventHandler(this.OnMinutesValueChanged);
            // 
            // _minutes
            // 
            this._minutes.AutoSize = true;
            this._minutes.Location = new System.Drawing.Point(375, 384);
            this._minutes.Name = "_minutes";
            this._minutes.Size = new System.Drawing.Size(53, 13);
            this._minutes.TabIndex = 16;
            this._minutes.Text = "IdMinutes";
            this._minutes.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _seconds
            // 
            this._seconds.AutoSize = true;
            this._seconds.Location = new System.Drawing.Point(492, 384);
            this._seconds.Name = "_seconds";
            this._seconds.Size = new System.Drawing.Size(58, 13);
            this._seconds.TabIndex = 18;
            this._seconds.Text = "IdSeconds";
            this._seconds.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._seconds.Visible = false;
            // 
            // repeatTimeHeadingLabel
            // 
            this.repeatTimeHeadingLabel.AutoEllipsis = true;
            this.repeatTimeHeadingLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.repeatTimeHeadingLabel.Location = new System.Drawing.Point(29, 298);
            this.repeatTimeHeadingLabel.Name = "repeatTimeHeadingLabel";
            this.repeatTimeHeadingLabel.Size = new System.Drawing.Size(613, 23);
            this.repeatTimeHeadingLabel.TabIndex = 10;
            this.repeatTimeHeadingLabel.Text = "IdSelectHowOftenTheEventWillRepeat";
            // 
            // _selectTheTimeDescLabel
            // 
            this._selectTheTimeDescLabel.AutoEllipsis = true;
            this._selectTheTimeDescLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._selectTheTimeDescLabel.Location = new System.Drawing.Point(42, 180);
            this._selectTheTimeDescLabel.Name = "_selectTheTimeDescLabel";
            this._selectTheTimeDescLabel.Size = new System.Drawing.Size(600, 40);
            this._selectTheTimeDescLabel.TabIndex = 5;
            this._selectTheTimeDescLabel.Text = "IdSelectTheTimeDescription";
            // 
            // occurDescLabel
            // 
            this.occurDescLabel.AutoEllipsis = true;
            this.occurDescLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.occurDescLabel.Location = new System.Drawing.Point(42, 46);
            this.occurDescLabel.Name = "occurDescLabel";
            this.occurDescLabel.Size = new System.Drawing.Size(600, 41);
            this.occurDescLabel.TabIndex = 1;
            this.occurDescLabel.Text = "IdSelectHowTheEventWillOccurDescription";
            // 
            // repeatTimeDescLabel
            // 
            this.repeatTimeDescLabel.AutoEllipsis = true;
            this.repeatTimeDescLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.repeatTimeDescLabel.Location = new System.Drawing.Point(42, 321);
            this.repeatTimeDescLabel.Name = "repeatTimeDescLabel";
            this.repeatTimeDescLabel.Size = new System.Drawing.Size(600, 43);
            this.repeatTimeDescLabel.TabIndex = 11;
            this.repeatTimeDescLabel.Text = "IdSelectHowOftenItWillRepeatDescription";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(42, 384);
            this.label1.Margin = new System.Windows.Forms.Padding(16, 0, 8, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(143, 13);
            this.label1.TabIndex = 12;
            this.label1.Text = "IdThisEventWillRepeatEvery";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // EventBehaviourPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.repeatTimeDescLabel);
            this.Controls.Add(this.occurDescLabel);
            this.Controls.Add(this._selectTheTimeDescLabel);
            this.Controls.Add(this.repeatTimeHeadingLabel);
            this.Controls.Add(this._seconds);
            this.Controls.Add(this.label3);
            this.Controls.Add(this._secondsUpDown);
            this.Controls.Add(this._minutes);
            this.Controls.Add(this._minutesUpDown);
            this.Controls.Add(this.timingDescriptionLabel);
            this.Controls.Add(this._hours);
            this.Controls.Add(this._startTimePicker);
            this.Controls.Add(this._hoursUpDown);
            this.Controls.Add(this._finishingAt);
            this.Controls.Add(this._finishTimePicker);
            this.Controls.Add(this._repeatType);
            this.Controls.Add(this.label5);
            this.Controls.Add(this._startingAt);
            this.Name = "EventBehaviourPage";
            this.Size = new System.Drawing.Size(694, 458);
            ((System.ComponentModel.ISupportInitialize)(this._secondsUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._hoursUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._minutesUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
