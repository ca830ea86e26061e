namespace Teltetia.Gui.ScheduleEventWizard
{
    partial class EventTimeFramePage
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose( );
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        private void InitializeComponent( )
        {
            this.untilCalendarRadioButton = new System.Windows.Forms.RadioButton( );
            this.foreverRadioButton = new System.Windows.Forms.RadioButton( );
            this.fromCalendarRadioButton = new System.Windows.Forms.RadioButton( );
            this.nowRadioButton = new System.Windows.Forms.RadioButton( );
            this._from = new System.Windows.Forms.Label( );
            this._until = new System.Windows.Forms.Label( );
            this.finishDateTimePicker = new System.Windows.Forms.DateTimePicker( );
            this.startDateTimePicker = new System.Windows.Forms.DateTimePicker( );
            this.occurDescLabel = new System.Windows.Forms.Label( );
            this.label3 = new System.Windows.Forms.Label( );
            this.label1 = new System.Windows.Forms.Label( );
            this.label2 = new System.Windows.Forms.Label( );
            this.SuspendLayout( );
            // 
            // untilCalendarRadioButton
            // 
            this.untilCalendarRadioButton.AutoCheck = false;
            this.untilCalendarRadioButton.AutoSize = true;
            this.untilCalendarRadioButton.Location = new System.Drawing.Point( 248, 253 );
            this.untilCalendarRadioButton.Name = "untilCalendarRadioButton";
            this.untilCalendarRadioButton.Size = new System.Drawing.Size( 14, 13 );
            this.untilCalendarRadioButton.TabIndex = 10;
            this.untilCalendarRadioButton.TabStop = true;
            this.untilCalendarRadioButton.UseVisualStyleBackColor = true;
            this.untilCalendarRadioButton.Click += new System.EventHandler( this.OnUntilDateRadioButtonClicked );
            // 
            // foreverRadioButton
            // 
            this.foreverRadioButton.AutoCheck = false;
            this.foreverRadioButton.AutoSize = true;
            this.foreverRadioButton.Checked = true;
            this.foreverRadioButton.Location = new System.Drawing.Point( 141, 251 );
            this.foreverRadioButton.Name = "foreverRadioButton";
            this.foreverRadioButton.Size = new System.Drawing.Size( 70, 17 );
            this.foreverRadioButton.TabIndex = 9;
            this.foreverRadioButton.TabStop = true;
            this.foreverRadioButton.Text = "IdForever";
            this.foreverRadioButton.UseVisualStyleBackColor = true;
            this.foreverRadioButton.Click += new System.EventHandler( this.OnUntilDateRadioButtonClicked );
            // 
            // fromCalendarRadioButton
            // 
            this.fromCalendarRadioButton.AutoCheck = false;
            this.fromCalendarRadioButton.AutoSize = true;
            this.fromCalendarRadioButton.Location = new System.Drawing.Point( 248, 112 );
            this.fromCalendarRadioButton.Name = "fromCalendarRadioButton";
            this.fromCalendarRadioButton.Size = new System.Drawing.Size( 14, 13 );
            this.fromCalendarRadioButton.TabIndex = 4;
            this.fromCalendarRadioButton.TabStop = true;
            this.fromCalendarRadioButton.UseVisualStyleBackColor = true;
            this.fromCalendarRadioButton.Click += new System.EventHandler( this.OnFromDateRadioButtonClicked );
            // 
            // nowRadioButton
            // 
            this.nowRadioButton.AutoCheck = false;
            this.nowRadioButton.AutoSize = true;
            this.nowRadioButton.Checked = true;
            this.nowRadioButton.Location = new System.Drawing.Point( 141, 110 );
            this.nowRadioButton.Name = "nowRadioButton";
            this.nowRadioButton.Size = new System.Drawing.Size( 64, 17 );
            this.nowRadioButton.TabIndex = 3;
            this.nowRadioButton.TabStop = true;
            this.nowRadioButton.Text = "IdToday";
            this.nowRadioButton.UseVisualStyleBackColor = true;
            this.nowRadioButton.Click += new System.EventHandler( this.OnFromDateRadioButtonClicked );
            // 
            // _from
            // 
            this._from.AutoSize = true;
            this._from.Location = new System.Drawing.Point( 42, 111 );
            this._from.Margin = new System.Windows.Forms.Padding( 8, 0, 8, 0 );
            this._from.MinimumSize = new System.Drawing.Size( 28, 15 );
            this._from.Name = "_from";
            this._from.Size = new System.Drawing.Size( 61, 15 );
            this._from.TabIndex = 2;
            this._from.Text = "IdStartDate";
            this._from.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _until
            // 
            this._until.AutoSize = true;
            this._until.Location = new System.Drawing.Point( 42, 253 );
            this._until.Name = "_until";
            this._until.Size = new System.Drawing.Size( 66, 13 );
            this._until.TabIndex = 8;
            this._until.Text = "IdFinishDate";
            this._until.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // finishDateTimePicker
            // 
            this.finishDateTimePicker.CustomFormat = "ddd, dd MMM yyyy";
            this.finishDateTimePicker.Enabled = false;
            this.finishDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.finishDateTimePicker.Location = new System.Drawing.Point( 270, 249 );
            this.finishDateTimePicker.Name = "finishDateTimePicker";
            this.finishDateTimePicker.Size = new System.Drawing.Size( 127, 20 );
            this.finishDateTimePicker.TabIndex = 11;
            // 
            // startDateTimePicker
            // 
            this.startDateTimePicker.CustomFormat = "ddd, dd MMM yyyy";
            this.startDateTimePicker.Enabled = false;
            this.startDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.startDateTimePicker.Location = new System.Drawing.Point( 270, 108 );
            this.startDateTimePicker.Name = "startDateTimePicker";
            this.startDateTimePicker.Size = new System.Drawing.Size( 127, 20 );
            this.startDateTimePicker.TabIndex = 5;
            // 
            // occurDescLabel
            // 
            this.occurDescLabel.AutoEllipsis = true;
            this.occurDescLabel.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte ) ( 0 ) ) );
            this.occurDescLabel.Location = new System.Drawing.Point( 42, 46 );
            this.occurDescLabel.Name = "occurDescLabel";
            this.occurDescLabel.Size = new System.Drawing.Size( 600, 47 );
            this.occurDescLabel.TabIndex = 1;
            this.occurDescLabel.Text = "IdSelectTheStartDateDescription";
            // 
            // label3
            // 
            this.label3.AutoEllipsis = true;
            this.label3.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( ( byte ) ( 0 ) ) );
            this.label3.Location = new System.Drawing.Point( 29, 23 );
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size( 613, 23 );
            this.label3.TabIndex = 0;
            this.label3.Text = "IdSelectTheStartDate";
            // 
            // label1
            // 
            this.label1.AutoEllipsis = true;
            this.label1.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte ) ( 0 ) ) );
            this.label1.Location = new System.Drawing.Point( 42, 194 );
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size( 600, 47 );
            this.label1.TabIndex = 7;
            this.label1.Text = "IdSelectTheEndDateDescription";
            // 
            // label2
            // 
            this.label2.AutoEllipsis = true;
            this.label2.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( ( byte ) ( 0 ) ) );
            this.label2.Location = new System.Drawing.Point( 29, 171 );
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size( 613, 23 );
            this.label2.TabIndex = 6;
            this.label2.Text = "IdSelectTheEndDate";
            // 
            // EventTimeFramePage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.label1 );
            this.Controls.Add( this.label2 );
            this.Controls.Add( this.occurDescLabel );
            this.Controls.Add( this.label3 );
            this.Controls.Add( this.untilCalendarRadioButton );
            this.Controls.Add( this.foreverRadioButton );
            this.Controls.Add( this.fromCalendarRadioButton );
            this.Controls.Add( this.nowRadioButton );
            this.Controls.Add( this._from );
            this.Controls.Add( this._until );
            this.Controls.Add( this.finishDateTimePicker );
            this.Controls.Add( this.startDateTimePicker );
            this.Name = "EventTimeFramePage";
            this.Size = new System.Drawing.Size( 694, 458 );
            this.ResumeLayout( false );
            this.PerformLayout( );
        }

        #endregion

        private System.Windows.Forms.RadioButton untilCalendarRadioButton;
        private System.Windows.Forms.RadioButton foreverRadioButton;
        private System.Windows.Forms.RadioButton fromCalendarRadioButton;
        private System.Windows.Forms.RadioButton nowRadioButton;
        private System.Windows.Forms.Label _from;
        private System.Windows.Forms.Label _until;
        private System.Windows.Forms.DateTimePicker finishDateTimePicker;
        private System.Windows.Forms.DateTimePicker startDateTimePicker;
        private System.Windows.Forms.Label occurDescLabel;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
    }
}
