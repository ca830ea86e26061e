namespace Teltetia.MS1.DeviceMaintenance
{
	partial class SystemPasswordDialog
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
            this.systemPasswordTextBox = new System.Windows.Forms.TextBox();
            this.systemIsUnsecuredRadioButton = new System.Windows.Forms.RadioButton();
            this.systemIsSecuredRadioButton = new System.Windows.Forms.RadioButton();
            this.systemPasswordLabel = new System.Windows.Forms.Label();
            this.dialogButtons = new Teltetia.Gui.Controls.DialogButtons();
            this.SuspendLayout();
            // 
            // systemPasswordTextBox
            // 
            this.systemPasswordTextBox.Location = new System.Drawing.Point(209, 35);
            this.systemPasswordTextBox.Name = "systemPasswordTextBox";
            this.systemPasswordTextBox.Size = new System.Drawing.Size(150, 20);
            this.systemPasswordTextBox.TabIndex = 2;
            this.systemPasswordTextBox.UseSystemPasswordChar = true;
            this.systemPasswordTextBox.Visible = false;
            this.systemPasswordTextBox.TextChanged += new System.EventHandler(this.OnSystemPasswordTextBoxTextChanged);
            // 
            // systemIsUnsecuredRadioButton
            // 
            this.systemIsUnsecuredRadioButton.AutoSize = true;
            this.systemIsUnsecuredRadioButton.Location = new System.Drawing.Point(12, 12);
            this.systemIsUnsecuredRadioButton.Name = "systemIsUnsecuredRadioButton";
            this.systemIsUnsecuredRadioButton.Size = new System.Drawing.Size(128, 17);
            this.systemIsUnsecuredRadioButton.TabIndex = 5;
            this.systemIsUnsecuredRadioButton.Text = "IdSystemIsUnsecured";
            this.systemIsUnsecuredRadioButton.UseVisualStyleBackColor = true;
            // 
            // systemIsSecuredRadioButton
            // 
            this.systemIsSecuredRadioButton.AutoSize = true;
            this.systemIsSecuredRadioButton.Checked = true;
            this.systemIsSecuredRadioButton.Location = new System.Drawing.Point(209, 12);
            this.systemIsSecuredRadioButton.Name = "systemIsSecuredRadioButton";
            this.systemIsSecuredRadioButton.Size = new System.Drawing.Size(116, 17);
            this.systemIsSecuredRadioButton.TabIndex = 6;
            this.systemIsSecuredRadioButton.TabStop = true;
            this.systemIsSecuredRadioButton.Text = "IdSystemIsSecured";
            this.systemIsSecuredRadioButton.UseVisualStyleBackColor = true;
            this.systemIsSecuredRadioButton.CheckedChanged += new System.EventHandler(this.OnSpecifySystemPasswordCheckedChanged);
            // 
            // systemPasswordLabel
            // 
            this.systemPasswordLabel.AutoSize = true;
            this.systemPasswordLabel.Location = new System.Drawing.Point(12, 38);
            this.systemPasswordLabel.Name = "systemPasswordLabel";
            this.systemPasswordLabel.Size = new System.Drawing.Size(153, 13);
            this.systemPasswordLabel.TabIndex = 7;
            this.systemPasswordLabel.Text = "IdPleaseEnterSystemPassword";
            this.systemPasswordLabel.Visible = false;
            // 
            // dialogButtons
            // 
            this.dialogButtons.ButtonWidth = 75;
            this.dialogButtons.DialogController = true;
            this.dialogButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dialogButtons.Location = new System.Drawing.Point(0, 67);
            this.dialogButtons.Name = "dialogButtons";
            this.dialogButtons.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.dialogButtons.Size = new System.Drawing.Size(375, 37);
            this.dialogButtons.TabIndex = 8;
            this.dialogButtons.VisibleButtons = Teltetia.Gui.Controls.StandardButtons.Ok | Teltetia.Gui.Controls.StandardButtons.Cancel;
            // 
            // SystemPasswordDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(375, 104);
            this.Controls.Add(this.dialogButtons);
            this.Controls.Add(this.systemPasswordLabel);
            this.Controls.Add(this.systemIsSecuredRadioButton);
            this.Controls.Add(this.systemIsUnsecuredRadioButton);
            this.Controls.Add(this.systemPasswordTextBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SystemPasswordDialog";
            this.Text = "IdSpecifyCurrentNetworkSecuritySettings";
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.TextBox systemPasswordTextBox;
		private System.Windows.Forms.RadioButton systemIsUnsecuredRadioButton;
		private System.Windows.Forms.RadioButton systemIsSecuredRadioButton;
		private System.Windows.Forms.Label systemPasswordLabel;
		private Teltetia.Gui.Controls.DialogButtons dialogButtons;
	}
}
