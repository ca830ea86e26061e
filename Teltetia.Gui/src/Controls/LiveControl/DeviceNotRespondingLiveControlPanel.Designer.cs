namespace Teltetia.Gui.Controls.LiveControl
{
    partial class DeviceNotRespondingLiveControlPanel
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
            this.gradientPanel1 = new Teltetia.Gui.Base.GradientPanel();
            this.descriptionLabel = new System.Windows.Forms.Label();
            this._whatLabel = new System.Windows.Forms.Label();
            this.useLocalLink = new System.Windows.Forms.LinkLabel();
            this.retryLink = new System.Windows.Forms.LinkLabel();
            this._stateChangedLabel = new System.Windows.Forms.Label();
            this.gradientPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.BorderColor = System.Drawing.Color.Black;
            this.gradientPanel1.Controls.Add(this.descriptionLabel);
            this.gradientPanel1.Controls.Add(this._whatLabel);
            this.gradientPanel1.Controls.Add(this.useLocalLink);
            this.gradientPanel1.Controls.Add(this.retryLink);
            this.gradientPanel1.Controls.Add(this._stateChangedLabel);
            this.gradientPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gradientPanel1.EndColor = System.Drawing.Color.OrangeRed;
            this.gradientPanel1.GradientAngle = 45;
            this.gradientPanel1.GradientInset = 1;
            this.gradientPanel1.Location = new System.Drawing.Point(0, 0);
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.ShadowColor = System.Drawing.Color.DarkGray;
            this.gradientPanel1.ShadowWidth = 0;
            this.gradientPanel1.Size = new System.Drawing.Size(600, 300);
            this.gradientPanel1.StartColor = System.Drawing.Color.Salmon;
            this.gradientPanel1.TabIndex = 0;
            this.gradientPanel1.UseGradient = true;
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.AutoSize = true;
            this.descriptionLabel.BackColor = System.Drawing.Color.Transparent;
            this.descriptionLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.descriptionLabel.Location = new System.Drawing.Point(20, 48);
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.Size = new System.Drawing.Size(185, 13);
            this.descriptionLabel.TabIndex = 5;
            this.descriptionLabel.Text = "IdDeviceIsNotRespondingDescription";
            // 
            // _whatLabel
            // 
            this._whatLabel.AutoSize = true;
            this._whatLabel.BackColor = System.Drawing.Color.Transparent;
            this._whatLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._whatLabel.Location = new System.Drawing.Point(20, 125);
            this._whatLabel.Name = "_whatLabel";
            this._whatLabel.Size = new System.Drawing.Size(127, 13);
            this._whatLabel.TabIndex = 3;
            this._whatLabel.Text = "IdPerformWhatAction";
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
            this.useLocalLink.Click += new System.EventHandler(this.OnUseLocalLinkClick);
            // 
            // retryLink
            // 
            this.retryLink.AutoSize = true;
            this.retryLink.BackColor = System.Drawing.Color.Transparent;
            this.retryLink.Location = new System.Drawing.Point(20, 149);
            this.retryLink.Name = "retryLink";
            this.retryLink.Size = new System.Drawing.Size(169, 13);
            this.retryLink.TabIndex = 1;
            this.retryLink.TabStop = true;
            this.retryLink.Text = "IdRetryLiveControlSynchronisation";
            this.retryLink.Click += new System.EventHandler(this.OnRetryLinkClick);
            // 
            // _stateChangedLabel
            // 
            this._stateChangedLabel.AutoSize = true;
            this._stateChangedLabel.BackColor = System.Drawing.Color.Transparent;
            this._stateChangedLabel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._stateChangedLabel.Location = new System.Drawing.Point(20, 20);
            this._stateChangedLabel.Name = "_stateChangedLabel";
            this._stateChangedLabel.Size = new System.Drawing.Size(190, 16);
            this._stateChangedLabel.TabIndex = 0;
            this._stateChangedLabel.Text = "IdDeviceIsNotResponding";
            // 
            // DeviceNotRespondingLiveControlPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gradientPanel1);
            this.DoubleBuffered = true;
            this.Name = "DeviceNotRespondingLiveControlPanel";
            this.Size = new System.Drawing.Size(600, 300);
            this.gradientPanel1.ResumeLayout(false);
            this.gradientPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Teltetia.Gui.Base.GradientPanel gradientPanel1;
        private System.Windows.Forms.Label _stateChangedLabel;
        private System.Windows.Forms.Label _whatLabel;
        private System.Windows.Forms.LinkLabel useLocalLink;
        private System.Windows.Forms.LinkLabel retryLink;
        private System.Windows.Forms.Label descriptionLabel;
    }
}
