using System.Windows.Forms;

namespace Teltetia.Gui.Controls.LiveControl
{
	partial class InterrogatingNetworkPanel
	{
		#region Component Designer generated code

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.gradientPanel1 = new Teltetia.Gui.Base.GradientPanel();
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.headingLabel = new System.Windows.Forms.Label();
            this.gradientPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.BorderColor = System.Drawing.Color.Black;
            this.gradientPanel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.gradientPanel1.Controls.Add(this.descriptionLabel);
            this.gradientPanel1.Controls.Add(this.headingLabel);
            this.gradientPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gradientPanel1.EndColor = System.Drawing.Color.LightSteelBlue;
            this.gradientPanel1.GradientAngle = 45;
            this.gradientPanel1.GradientInset = 1;
            this.gradientPanel1.Location = new System.Drawing.Point(0, 0);
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.ShadowColor = System.Drawing.Color.DarkGray;
            this.gradientPanel1.ShadowWidth = 0;
            this.gradientPanel1.Size = new System.Drawing.Size(600, 300);
            this.gradientPanel1.StartColor = System.Drawing.Color.LightCyan;
            this.gradientPanel1.TabIndex = 0;
            this.gradientPanel1.UseGradient = true;
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.AutoSize = true;
            this.descriptionLabel.BackColor = System.Drawing.Color.Transparent;
            this.descriptionLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.descriptionLabel.Location = new System.Drawing.Point(20, 47);
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.Size = new System.Drawing.Size(168, 13);
            this.descriptionLabel.TabIndex = 5;
            this.descriptionLabel.Text = "IdInterrogatingNetworkDescription";
            // 
            // headingLabel
            // 
            this.headingLabel.AutoSize = true;
            this.headingLabel.BackColor = System.Drawing.Color.Transparent;
            this.headingLabel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.headingLabel.Location = new System.Drawing.Point(20, 20);
            this.headingLabel.Name = "headingLabel";
            this.headingLabel.Size = new System.Drawing.Size(164, 16);
            this.headingLabel.TabIndex = 0;
            this.headingLabel.Text = "IdInterrogatingNetwork";
            // 
            // InterrogatingNetworkPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gradientPanel1);
            this.DoubleBuffered = true;
            this.Name = "InterrogatingNetworkPanel";
            this.Size = new System.Drawing.Size(600, 300);
            this.gradientPanel1.ResumeLayout(false);
            this.gradientPanel1.PerformLayout();
            this.ResumeLayout(false);
		}
		#endregion

        private Teltetia.Gui.Base.GradientPanel gradientPanel1;
        private Label headingLabel;
		private System.Windows.Forms.Label descriptionLabel;
    }
}
