namespace Teltetia.Gui.Controls.LiveControl
{
    partial class DeviceOrLocalLiveControlPanel
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.gradientPanel = new Teltetia.Gui.Base.GradientPanel();
            this.whatActionLabel = new System.Windows.Forms.Label();
            this.useLocalLink = new System.Windows.Forms.LinkLabel();
            this.useNetworkLink = new System.Windows.Forms.LinkLabel();
            this.liveControlDiffersLabel = new System.Windows.Forms.Label();
            this.descriptionLabel = new System.Windows.Forms.Label();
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
            this.useNetworkLink.Size = new System.Drawing.Size(107, 13);
            this.useNetworkLink.TabIndex = 1;
            this.useNetworkLink.TabStop = true;
            this.useNetworkLink.Text = "IdUseDeviceSettings";
            this.useNetworkLink.Click += new System.EventHandler(this.OnUseNetworkLinkClicked);
            // 
            // liveControlDiffersLabel
            // 
            this.liveControlDiffersLabel.AutoSize = true;
            this.liveControlDiffersLabel.BackColor = System.Drawing.Color.Transparent;
            this.liveControlDiffersLabel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.liveControlDiffersLabel.Location = new System.Drawing.Point(20, 20);
            this.liveControlDiffersLabel.Name = "liveControlDiffersLabel";
            this.liveControlDiffersLabel.Size = new System.Drawing.Size(150, 16);
            this.liveControlDiffersLabel.TabIndex = 0;
            this.liveControlDiffersLabel.Text = "IdLiveControlConflict";
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.AutoSize = true;
            this.descriptionLabel.BackColor = System.Drawing.Color.Transparent;
            this.descriptionLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.descriptionLabel.Location = new System.Drawing.Point(20, 48);
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.Size = new System.Drawing.Size(157, 13);
            this.descriptionLabel.TabIndex = 4;
            this.descriptionLabel.Text = "IdLiveControlConflictDescription";
            // 
            // DeviceOrLocalLiveControlPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gradientPanel);
            this.DoubleBuffered = true;
            this.Name = "DeviceOrLocalLiveControlPanel";
            this.Size = new System.Drawing.Size(600, 300);
            this.gradientPanel.ResumeLayout(false);
            this.gradientPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Teltetia.Gui.Base.GradientPanel gradientPanel;
        private System.Windows.Forms.Label liveControlDiffersLabel;
        private System.Windows.Forms.Label whatActionLabel;
        private System.Windows.Forms.LinkLabel useLocalLink;
        private System.Windows.Forms.LinkLabel useNetworkLink;
        private System.Windows.Forms.Label descriptionLabel;
    }
}
