using System.Windows.Forms;

namespace Teltetia.Gui.Controls.LiveControl
{
	partial class NetworkOrLocalLiveControlPanel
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
		    this.whatActionLabel = new System.Windows.Forms.Label();
		    this.useLocalLink = new System.Windows.Forms.LinkLabel();
		    this.useNetworkLink = new System.Windows.Forms.LinkLabel();
		    this.networkDiffersLabel = new System.Windows.Forms.Label();
		    this.gradientPanel.SuspendLayout();
		    this.SuspendLayout();
		    // 
		    // gradientPanel
		    // 
		    this.gradientPanel.BorderColor = System.Drawing.Color.Black;
		    this.gradientPanel.Controls.Add(this.descriptionLabel);
		    this.gradientPanel.Controls.Add(this.whatActionLabel);
		    this.gradientPanel.Controls.Add(this.useLocalLink);
		    this.gradientPanel.Controls.Add(this.useNetworkLink);
		    this.gradientPanel.Controls.Add(this.networkDiffersLabel);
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
		    this.descriptionLabel.Size = new System.Drawing.Size(144, 13);
		    this.descriptionLabel.TabIndex = 4;
		    this.descriptionLabel.Text = "IdNetworkConflictDescription";
		    // 
		    // whatActionLabel
		    // 
		    this.whatActionLabel.AutoSize = true;
		    this.whatActionLabel.BackColor = System.Drawing.Color.Transparent;
		    this.whatActionLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.whatActionLabel.Location = new System.Drawing.Point(20, 125);
		    this.whatActionLabel.Name = "whatActionLabel";
		    this.whatActionLabel.Size = new System.Drawing.Size(127, 13);
		    this.whatActionLabel.TabIndex = 3;
		    this.whatActionLabel.Text = "IdPerformWhatAction";
		    // 
		    // useLocalLink
		    // 
		    this.useLocalLink.AutoSize = true;
		    this.useLocalLink.BackColor = System.Drawing.Color.Transparent;
		    this.useLocalLink.Location = new System.Drawing.Point(20, 172);
		    this.useLocalLink.Name = "useLocalLink";
		    this.useLocalLink.Size = new System.Drawing.Size(99, 13);
		    this.useLocalLink.TabIndex = 2;
		    this.useLocalLink.TabStop = true;
		    this.useLocalLink.Text = "IdUseLocalSettings";
		    this.useLocalLink.Click += new System.EventHandler(this.OnUseLocalLinkClicked);
		    // 
		    // useNetworkLink
		    // 
		    this.useNetworkLink.AutoSize = true;
		    this.useNetworkLink.BackColor = System.Drawing.Color.Transparent;
		    this.useNetworkLink.Location = new System.Drawing.Point(20, 149);
		    this.useNetworkLink.Name = "useNetworkLink";
		    this.useNetworkLink.Size = new System.Drawing.Size(113, 13);
		    this.useNetworkLink.TabIndex = 1;
		    this.useNetworkLink.TabStop = true;
		    this.useNetworkLink.Text = "IdUseNetworkSettings";
		    this.useNetworkLink.Click += new System.EventHandler(this.OnUseNetworkLinkClicked);
		    // 
		    // networkDiffersLabel
		    // 
		    this.networkDiffersLabel.AutoSize = true;
		    this.networkDiffersLabel.BackColor = System.Drawing.Color.Transparent;
		    this.networkDiffersLabel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.networkDiffersLabel.Location = new System.Drawing.Point(20, 20);
		    this.networkDiffersLabel.Name = "networkDiffersLabel";
		    this.networkDiffersLabel.Size = new System.Drawing.Size(128, 16);
		    this.networkDiffersLabel.TabIndex = 0;
		    this.networkDiffersLabel.Text = "IdNetworkConflict";
		    // 
		    // NetworkOrLocalLiveControlPanel
		    // 
		    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		    this.Controls.Add(this.gradientPanel);
		    this.DoubleBuffered = true;
		    this.Name = "NetworkOrLocalLiveControlPanel";
		    this.Size = new System.Drawing.Size(600, 300);
		    this.gradientPanel.ResumeLayout(false);
		    this.gradientPanel.PerformLayout();
		    this.ResumeLayout(false);

		}
		#endregion

		private Teltetia.Gui.Base.GradientPanel gradientPanel;
		private Label networkDiffersLabel;
		private System.Windows.Forms.Label whatActionLabel;
		private System.Windows.Forms.LinkLabel useLocalLink;
		private System.Windows.Forms.LinkLabel useNetworkLink;
		private System.Windows.Forms.Label descriptionLabel;
    }
}
