namespace Teltetia.Gui.Controls
{
    partial class SystemPasswordEntryControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label pleaseReenterSystemPasswordLabel;
        private System.Windows.Forms.Label pleaseEnterSystemPasswordLabel;
        private System.Windows.Forms.TextBox passwordReentryTextBox;
        private System.Windows.Forms.TextBox passwordEntryTextBox;
        private System.Windows.Forms.RadioButton useSystemPasswordRadioButton;
        private System.Windows.Forms.RadioButton unsecuredSystemRadioButton;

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

        private void InitializeComponent()
        {
            this.pleaseReenterSystemPasswordLabel = new System.Windows.Forms.Label();
            this.pleaseEnterSystemPasswordLabel = new System.Windows.Forms.Label();
            this.passwordReentryTextBox = new System.Windows.Forms.TextBox();
            this.passwordEntryTextBox = new System.Windows.Forms.TextBox();
            this.useSystemPasswordRadioButton = new System.Windows.Forms.RadioButton();
            this.unsecuredSystemRadioButton = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // pleaseReenterSystemPasswordLabel
            // 
            this.pleaseReenterSystemPasswordLabel.AutoSize = true;
            this.pleaseReenterSystemPasswordLabel.Location = new System.Drawing.Point(0, 55);
            this.pleaseReenterSystemPasswordLabel.Name = "pleaseReenterSystemPasswordLabel";
            this.pleaseReenterSystemPasswordLabel.Size = new System.Drawing.Size(166, 13);
            this.pleaseReenterSystemPasswordLabel.TabIndex = 11;
            this.pleaseReenterSystemPasswordLabel.Text = "IdPleaseReenterSystemPassword";
            this.pleaseReenterSystemPasswordLabel.Visible = false;
            // 
            // pleaseEnterSystemPasswordLabel
            // 
            this.pleaseEnterSystemPasswordLabel.AutoSize = true;
            this.pleaseEnterSystemPasswordLabel.Location = new System.Drawing.Point(0, 29);
            this.pleaseEnterSystemPasswordLabel.Name = "pleaseEnterSystemPasswordLabel";
            this.pleaseEnterSystemPasswordLabel.Size = new System.Drawing.Size(153, 13);
            this.pleaseEnterSystemPasswordLabel.TabIndex = 10;
            this.pleaseEnterSystemPasswordLabel.Text = "IdPleaseEnterSystemPassword";
            this.pleaseEnterSystemPasswordLabel.Visible = false;
            // 
            // passwordReentryTextBox
            // 
            this.passwordReentryTextBox.Location = new System.Drawing.Point(214, 52);
            this.passwordReentryTextBox.MaxLength = 25;
            this.passwordReentryTextBox.Name = "passwordReentryTextBox";
            this.passwordReentryTextBox.UseSystemPasswordChar = true;
            this.passwordReentryTextBox.Size = new System.Drawing.Size(150, 20);
            this.passwordReentryTextBox.TabIndex = 9;
            this.passwordReentryTextBox.Visible = false;
            this.passwordReentryTextBox.TextChanged += new System.EventHandler(this.OnPasswordReentryTextBoxTextChanged);
            // 
            // passwordEntryTextBox
            // 
            this.passwordEntryTextBox.Location = new System.Drawing.Point(214, 26);
            this.passwordEntryTextBox.MaxLength = 25;
            this.passwordEntryTextBox.Name = "passwordEntryTextBox";
            this.passwordEntryTextBox.UseSystemPasswordChar = true;
            this.passwordEntryTextBox.Size = new System.Drawing.Size(150, 20);
            this.passwordEntryTextBox.TabIndex = 8;
            this.passwordEntryTextBox.Visible = false;
            this.passwordEntryTextBox.TextChanged += new System.EventHandler(this.OnPasswordEntryTextBoxTextChanged);
            // 
            // useSystemPasswordRadioButton
            // 
            this.useSystemPasswordRadioButton.AutoSize = true;
            this.useSystemPasswordRadioButton.Location = new System.Drawing.Point(214, 3);
            this.useSystemPasswordRadioButton.Name = "useSystemPasswordRadioButton";
            this.useSystemPasswordRadioButton.Size = new System.Drawing.Size(108, 17);
            this.useSystemPasswordRadioButton.TabIndex = 13;
            this.useSystemPasswordRadioButton.Text = "IdSecuredSystem";
            this.useSystemPasswordRadioButton.UseVisualStyleBackColor = true;
            this.useSystemPasswordRadioButton.CheckedChanged += new System.EventHandler(this.OnUseSystemPasswordRadioButtonCheckedChanged);
            // 
            // unsecuredSystemRadioButton
            // 
            this.unsecuredSystemRadioButton.AutoSize = true;
            this.unsecuredSystemRadioButton.Checked = true;
            this.unsecuredSystemRadioButton.Location = new System.Drawing.Point(3, 3);
            this.unsecuredSystemRadioButton.Name = "unsecuredSystemRadioButton";
            this.unsecuredSystemRadioButton.Size = new System.Drawing.Size(120, 17);
            this.unsecuredSystemRadioButton.TabIndex = 14;
            this.unsecuredSystemRadioButton.TabStop = true;
            this.unsecuredSystemRadioButton.Text = "IdUnsecuredSystem";
            this.unsecuredSystemRadioButton.UseVisualStyleBackColor = true;
            // 
            // SystemPasswordEntryControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.unsecuredSystemRadioButton);
            this.Controls.Add(this.useSystemPasswordRadioButton);
            this.Controls.Add(this.pleaseReenterSystemPasswordLabel);
            this.Controls.Add(this.pleaseEnterSystemPasswordLabel);
            this.Controls.Add(this.passwordReentryTextBox);
            this.Controls.Add(this.passwordEntryTextBox);
            this.Name = "SystemPasswordEntryControl";
            this.Size = new System.Drawing.Size(419, 75);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
