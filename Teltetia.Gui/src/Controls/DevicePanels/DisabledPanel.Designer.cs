namespace Teltetia.Gui.Controls.DevicePanels
{
    partial class DisabledPanel
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing ) {
            if ( disposing && ( components != null ) ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.gradientPanel1 = new Teltetia.Gui.Base.GradientPanel();
            this.labelDisabledDescription = new System.Windows.Forms.Label();
            this.labelDisabled = new System.Windows.Forms.Label();
            this.gradientPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.BorderColor = System.Drawing.Color.Black;
            this.gradientPanel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.gradientPanel1.Controls.Add( this.labelDisabledDescription );
            this.gradientPanel1.Controls.Add( this.labelDisabled );
            this.gradientPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gradientPanel1.EndColor = System.Drawing.Color.Gold;
            this.gradientPanel1.GradientAngle = 45;
            this.gradientPanel1.GradientInset = 1;
            this.gradientPanel1.Location = new System.Drawing.Point( 0, 0 );
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.ShadowColor = System.Drawing.Color.DarkGray;
            this.gradientPanel1.ShadowWidth = 0;
            this.gradientPanel1.Size = new System.Drawing.Size( 600, 300 );
            this.gradientPanel1.StartColor = System.Drawing.Color.LightGoldenrodYellow;
            this.gradientPanel1.TabIndex = 0;
            this.gradientPanel1.UseGradient = true;
            // 
            // labelDisabledDescription
            // 
            this.labelDisabledDescription.AutoSize = true;
            this.labelDisabledDescription.BackColor = System.Drawing.Color.Transparent;
            this.labelDisabledDescription.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.labelDisabledDescription.Location = new System.Drawing.Point( 20, 48 );
            this.labelDisabledDescription.Name = "labelDisabledDescription";
            this.labelDisabledDescription.Size = new System.Drawing.Size( 99, 13 );
            this.labelDisabledDescription.TabIndex = 5;
            this.labelDisabledDescription.Text = "disabledDescription";
            // 
            // labelDisabled
            // 
            this.labelDisabled.AutoSize = true;
            this.labelDisabled.BackColor = System.Drawing.Color.Transparent;
            this.labelDisabled.Font = new System.Drawing.Font( "Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.labelDisabled.Location = new System.Drawing.Point( 20, 20 );
            this.labelDisabled.Name = "labelDisabled";
            this.labelDisabled.Size = new System.Drawing.Size( 69, 16 );
            this.labelDisabled.TabIndex = 0;
            this.labelDisabled.Text = "disabled";
            // 
            // DisabledPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.gradientPanel1 );
            this.DoubleBuffered = true;
            this.Name = "DisabledPanel";
            this.Size = new System.Drawing.Size( 600, 300 );
            this.gradientPanel1.ResumeLayout( false );
            this.gradientPanel1.PerformLayout();
            this.ResumeLayout( false );

        }

        #endregion

        private Teltetia.Gui.Base.GradientPanel gradientPanel1;
        private System.Windows.Forms.Label labelDisabled;
        private System.Windows.Forms.Label labelDisabledDescription;
    }

}
