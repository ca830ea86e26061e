namespace Teltetia.Gui.ScheduleEventWizard
{
    partial class ControlHandleEventPage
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
            this.label3 = new System.Windows.Forms.Label( );
            this.occurDescLabel = new System.Windows.Forms.Label( );
            this.controlHandleEventTypeSelector1 = new Teltetia.Gui.Controls.ScheduleEvent.ControlHandleEventTypeSelector( );
            this.SuspendLayout( );
            // 
            // label3
            // 
            this.label3.AutoEllipsis = true;
            this.label3.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( ( byte ) ( 0 ) ) );
            this.label3.Location = new System.Drawing.Point( 29, 23 );
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size( 613, 23 );
            this.label3.TabIndex = 0;
            this.label3.Text = "IdSelectTheTypeOfDigitalOutputEvent";
            // 
            // occurDescLabel
            // 
            this.occurDescLabel.AutoEllipsis = true;
            this.occurDescLabel.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte ) ( 0 ) ) );
            this.occurDescLabel.Location = new System.Drawing.Point( 42, 46 );
            this.occurDescLabel.Name = "occurDescLabel";
            this.occurDescLabel.Size = new System.Drawing.Size( 600, 63 );
            this.occurDescLabel.TabIndex = 1;
            this.occurDescLabel.Text = "IdSelectTheTypeOfDigitalOutputEventDescription";
            this.occurDescLabel.Visible = false;
            // 
            // controlHandleEventTypeSelector1
            // 
            this.controlHandleEventTypeSelector1.Location = new System.Drawing.Point( 45, 112 );
            this.controlHandleEventTypeSelector1.Name = "controlHandleEventTypeSelector1";
            this.controlHandleEventTypeSelector1.Size = new System.Drawing.Size( 265, 62 );
            this.controlHandleEventTypeSelector1.TabIndex = 2;
            // 
            // ControlHandleEventPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.controlHandleEventTypeSelector1 );
            this.Controls.Add( this.occurDescLabel );
            this.Controls.Add( this.label3 );
            this.Name = "ControlHandleEventPage";
            this.Size = new System.Drawing.Size( 694, 458 );
            this.ResumeLayout( false );
        }

        #endregion

        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label occurDescLabel;
        private Teltetia.Gui.Controls.ScheduleEvent.ControlHandleEventTypeSelector controlHandleEventTypeSelector1;
    }
}
