using System.Windows.Forms;

namespace Teltetia.Gui.Controls.LiveControl
{
	partial class LiveControlUnavailableControlPanel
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
		    this.gradientPanel = new Teltetia.Gui.Base.GradientPanel();
		    this.descriptionLabel = new System.Windows.Forms.Label();
		    this.liveControlDiffersLabel = new System.Windows.Forms.Label();
		    this.gradientPanel.SuspendLayout();
		    this.SuspendLayout();
		    // 
		    // gradientPanel
		    // 
		    this.gradientPanel.BorderColor = System.Drawing.Color.Black;
		    this.gradientPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		    this.gradientPanel.Controls.Add(this.descriptionLabel);
		    this.gradientPanel.Controls.Add(this.liveControlDiffersLabel);
		    this.gradientPanel.Dock = System.Windows.Forms.DockStyle.Fill;
		    this.gradientPanel.EndColor = System.Drawing.Color.Gold;
		    this.gradientPanel.GradientAngle = 45;
		    this.gradientPanel.GradientInset = 1;
		    this.gradientPanel.Location = new System.Drawing.Point(0, 0);
		    this.gradientPanel.Name = "gradientPanel";
		    this.gradientPanel.ShadowColor = System.Drawing.Color.DarkGray;
		    this.gradientPanel.ShadowWidth = 0;
		    this.gradientPanel.Size = new System.Drawing.Size(600, 300);
		    this.gradientPanel.StartColor = System.Drawing.Color.LightGoldenrodYellow;
		    this.gradientPanel.TabIndex = 0;
		    this.gradientPanel.UseGradient = true;
		    // 
		    // descriptionLabel
		    // 
		    this.descriptionLabel.AutoSize = true;
		    this.descriptionLabel.BackColor = System.Drawing.Color.Transparent;
		    this.descriptionLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.descriptionLabel.Location = new System.Drawing.Point(20, 48);
		    this.descriptionLabel.Name = "descriptionLabel";
		    this.descriptionLabel.Size = new System.Drawing.Size(178, 13);
		    this.descriptionLabel.TabIndex = 4;
		    this.descriptionLabel.Text = "IdLiveControlUnavailableDescription";
		    // 
		    // liveControlDiffersLabel
		    // 
		    this.liveControlDiffersLabel.AutoSize = true;
		    this.liveControlDiffersLabel.BackColor = System.Drawing.Color.Transparent;
		    this.liveControlDiffersLabel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.liveControlDiffersLabel.Location = new System.Drawing.Point(20, 20);
		    this.liveControlDiffersLabel.Name = "liveControlDiffersLabel";
		    this.liveControlDiffersLabel.Size = new System.Drawing.Size(195, 16);
		    this.liveControlDiffersLabel.TabIndex = 0;
		    this.liveControlDiffersLabel.Text = "IdLiveControlIsUnavailable";
		    // 
		    // LiveControlUnavailableControlPanel
		    // 
		    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		    this.Controls.Add(this.gradientPanel);
		    this.DoubleBuffered = true;
		    this.Name = "LiveControlUnavailableControlPanel";
		    this.Size = new System.Drawing.Size(600, 300);
		    this.gradientPanel.ResumeLayout(false);
		    this.gradientPanel.PerformLayout();
		    this.ResumeLayout(false);

		}
		#endregion

		private Teltetia.Gui.Base.GradientPanel gradientPanel;
		private Label liveControlDiffersLabel;
		private System.Windows.Forms.Label descriptionLabel;
    }
}
