namespace Teltetia.MS1.DeviceMaintenance
{
	partial class ResetSystemPasswordDialog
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

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.currentTimeSourceLabel = new System.Windows.Forms.Label();
            this.currentConfigurationIdLabel = new System.Windows.Forms.Label();
            this.systemInformationGroupBox = new System.Windows.Forms.GroupBox();
            this.systemIdentificationNumberTextBox = new System.Windows.Forms.TextBox();
            this.systemIdentificationLabel = new System.Windows.Forms.Label();
            this.currentConfigurationIdTextBox = new System.Windows.Forms.TextBox();
            this.currentTimeSourceTextBox = new System.Windows.Forms.TextBox();
            this.systemPasswordResetGroupBox = new System.Windows.Forms.GroupBox();
            this.unlockCodeTextBox = new System.Windows.Forms.TextBox();
            this.systemPasswordUnlockCodeLabel = new System.Windows.Forms.Label();
            this.unlockButton = new System.Windows.Forms.Button();
            this.localTimeLabel = new System.Windows.Forms.Label();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.systemInformationGroupBox.SuspendLayout();
            this.systemPasswordResetGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // currentTimeSourceLabel
            // 
            this.currentTimeSourceLabel.AutoSize = true;
            this.currentTimeSourceLabel.Location = new System.Drawing.Point(6, 25);
            this.currentTimeSourceLabel.Name = "currentTimeSourceLabel";
            this.currentTimeSourceLabel.Size = new System.Drawing.Size(107, 13);
            this.currentTimeSourceLabel.TabIndex = 0;
            this.currentTimeSourceLabel.Text = "IdCurrentTimeSource";
            // 
            // currentConfigurationIdLabel
            // 
            this.currentConfigurationIdLabel.AutoSize = true;
            this.currentConfigurationIdLabel.Location = new System.Drawing.Point(6, 51);
            this.currentConfigurationIdLabel.Name = "currentConfigurationIdLabel";
            this.currentConfigurationIdLabel.Size = new System.Drawing.Size(121, 13);
            this.currentConfigurationIdLabel.TabIndex = 1;
            this.currentConfigurationIdLabel.Text = "IdCurrentConfigurationId";
            // 
            // systemInformationGroupBox
            // 
            this.systemInformationGroupBox.Controls.Add(this.systemIdentificationNumberTextBox);
            this.systemInformationGroupBox.Controls.Add(this.systemIdentificationLabel);
            this.systemInformationGroupBox.Controls.Add(this.currentConfigurationIdTextBox);
            this.systemInformationGroupBox.Controls.Add(this.currentTimeSourceTextBox);
            this.systemInformationGroupBox.Controls.Add(this.currentTimeSourceLabel);
            this.systemInformationGroupBox.Controls.Add(this.currentConfigurationIdLabel);
            this.systemInformationGroupBox.Location = new System.Drawing.Point(12, 12);
            this.systemInformationGroupBox.Name = "systemInformationGroupBox";
            this.systemInformationGroupBox.Size = new System.Drawing.Size(599, 109);
            this.systemInformationGroupBox.TabIndex = 2;
            this.systemInformationGroupBox.TabStop = false;
            this.systemInformationGroupBox.Text = "IdSystemInformation";
            // 
            // systemIdentificationNumberTextBox
            // 
            this.systemIdentificationNumberTextBox.Location = new System.Drawing.Point(178, 74);
            this.systemIdentificationNumberTextBox.Name = "systemIdentificationNumberTextBox";
            this.systemIdentificationNumberTextBox.ReadOnly = true;
            this.systemIdentificationNumberTextBox.Size = new System.Drawing.Size(415, 20);
            this.systemIdentificationNumberTextBox.TabIndex = 5;
            // 
            // systemIdentificationLabel
            // 
            this.systemIdentificationLabel.AutoSize = true;
            this.systemIdentificationLabel.Location = new System.Drawing.Point(6, 77);
            this.systemIdentificationLabel.Name = "systemIdentificationLabel";
            this.systemIdentificationLabel.Size = new System.Drawing.Size(147, 13);
            this.systemIdentificationLabel.TabIndex = 4;
            this.systemIdentificationLabel.Text = "IdSystemIdentificationNumber";
            // 
            // currentConfigurationIdTextBox
            // 
            this.currentConfigurationIdTextBox.Location = new System.Drawing.Point(178, 48);
            this.currentConfigurationIdTextBox.Name = "currentConfigurationIdTextBox";
            this.currentConfigurationIdTextBox.ReadOnly = true;
            this.currentConfigurationIdTextBox.Size = new System.Drawing.Size(415, 20);
            this.currentConfigurationIdTextBox.TabIndex = 3;
            // 
            // currentTimeSourceTextBox
            // 
            this.currentTimeSourceTextBox.Location = new System.Drawing.Point(178, 22);
            this.currentTimeSourceTextBox.Name = "currentTimeSourceTextBox";
            this.currentTimeSourceTextBox.ReadOnly = true;
            this.currentTimeSourceTextBox.Size = new System.Drawing.Size(415, 20);
            this.currentTimeSourceTextBox.TabIndex = 2;
            // 
            // systemPasswordResetGroupBox
            // 
            this.systemPasswordResetGroupBox.Controls.Add(this.unlockCodeTextBox);
            this.systemPasswordResetGroupBox.Controls.Add(this.systemPasswordUnlockCodeLabel);
            this.systemPasswordResetGroupBox.Location = new System.Drawing.Point(12, 127);
            this.systemPasswordResetGroupBox.Name = "systemPasswordResetGroupBox";
            this.systemPasswordResetGroupBox.Size = new System.Drawing.Size(599, 52);
            this.systemPasswordResetGroupBox.TabIndex = 3;
            this.systemPasswordResetGroupBox.TabStop = false;
            this.systemPasswordResetGroupBox.Text = "IdSystemPasswordReset";
            // 
            // unlockCodeTextBox
            // 
            this.unlockCodeTextBox.Location = new System.Drawing.Point(178, 19);
            this.unlockCodeTextBox.Name = "unlockCodeTextBox";
            this.unlockCodeTextBox.Size = new System.Drawing.Size(415, 20);
            this.unlockCodeTextBox.TabIndex = 4;
            this.unlockCodeTextBox.TextChanged += new System.EventHandler(this.OnSystemUnlockCodeTextChanged);
            // 
            // systemPasswordUnlockCodeLabel
            // 
            this.systemPasswordUnlockCodeLabel.AutoSize = true;
            this.systemPasswordUnlockCodeLabel.Location = new System.Drawing.Point(6, 24);
            this.systemPasswordUnlockCodeLabel.Name = "systemPasswordUnlockCodeLabel";
            this.systemPasswordUnlockCodeLabel.Size = new System.Drawing.Size(155, 13);
            this.systemPasswordUnlockCodeLabel.TabIndex = 2;
            this.systemPasswordUnlockCodeLabel.Text = "IdSystemPasswordUnlockCode";
            // 
            // unlockButton
            // 
            this.unlockButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.unlockButton.Enabled = false;
            this.unlockButton.Location = new System.Drawing.Point(536, 185);
            this.unlockButton.Name = "unlockButton";
            this.unlockButton.Size = new System.Drawing.Size(75, 23);
            this.unlockButton.TabIndex = 5;
            this.unlockButton.Text = "IdUnlock";
            this.unlockButton.UseVisualStyleBackColor = true;
            // 
            // localTimeLabel
            // 
            this.localTimeLabel.AutoSize = true;
            this.localTimeLabel.Location = new System.Drawing.Point(18, 190);
            this.localTimeLabel.Name = "localTimeLabel";
            this.localTimeLabel.Size = new System.Drawing.Size(30, 13);
            this.localTimeLabel.TabIndex = 6;
            this.localTimeLabel.Text = "Time";
            // 
            // timer
            // 
            this.timer.Interval = 500;
            this.timer.Tick += new System.EventHandler(this.OnTimerTicked);
            // 
            // ResetSystemPasswordDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(623, 220);
            this.Controls.Add(this.localTimeLabel);
            this.Controls.Add(this.unlockButton);
            this.Controls.Add(this.systemPasswordResetGroupBox);
            this.Controls.Add(this.systemInformationGroupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ResetSystemPasswordDialog";
            this.Text = "IdResetSystemPassword";
            this.Load += new System.EventHandler(this.OnFormLoaded);
            this.systemInformationGroupBox.ResumeLayout(false);
            this.systemInformationGroupBox.PerformLayout();
            this.systemPasswordResetGroupBox.ResumeLayout(false);
            this.systemPasswordResetGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label currentTimeSourceLabel;
		private System.Windows.Forms.Label currentConfigurationIdLabel;
		private System.Windows.Forms.GroupBox systemInformationGroupBox;
		private System.Windows.Forms.TextBox currentConfigurationIdTextBox;
		private System.Windows.Forms.TextBox currentTimeSourceTextBox;
		private System.Windows.Forms.GroupBox systemPasswordResetGroupBox;
		private System.Windows.Forms.TextBox unlockCodeTextBox;
		private System.Windows.Forms.Label systemPasswordUnlockCodeLabel;
		private System.Windows.Forms.Button unlockButton;
		private System.Windows.Forms.TextBox systemIdentificationNumberTextBox;
		private System.Windows.Forms.Label systemIdentificationLabel;
		private System.Windows.Forms.Label localTimeLabel;
		private System.Windows.Forms.Timer timer;
	}
}
