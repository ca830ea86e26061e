namespace Teltetia.Gui.Controls
{
    partial class DiagnosticRemoteHandleControl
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
            this.testHandleGroupBox = new System.Windows.Forms.GroupBox();
            this.handleTextLabel = new System.Windows.Forms.Label();
            this.handleValueTextLabel = new System.Windows.Forms.Label();
            this.sendRemoteHandleButton = new System.Windows.Forms.Button();
            this.remoteIdTextBox = new System.Windows.Forms.TextBox();
            this.remoteValueTextBox = new System.Windows.Forms.TextBox();
            this.testHandleGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // testHandleGroupBox
            // 
            this.testHandleGroupBox.Controls.Add(this.handleTextLabel);
            this.testHandleGroupBox.Controls.Add(this.handleValueTextLabel);
            this.testHandleGroupBox.Controls.Add(this.sendRemoteHandleButton);
            this.testHandleGroupBox.Controls.Add(this.remoteIdTextBox);
            this.testHandleGroupBox.Controls.Add(this.remoteValueTextBox);
            this.testHandleGroupBox.Location = new System.Drawing.Point(0, 0);
            this.testHandleGroupBox.Name = "testHandleGroupBox";
            this.testHandleGroupBox.Size = new System.Drawing.Size(287, 83);
            this.testHandleGroupBox.TabIndex = 24;
            this.testHandleGroupBox.TabStop = false;
            this.testHandleGroupBox.Text = "IdRemoteHandle";
            // 
            // handleTextLabel
            // 
            this.handleTextLabel.AutoSize = true;
            this.handleTextLabel.Location = new System.Drawing.Point(6, 23);
            this.handleTextLabel.Name = "handleTextLabel";
            this.handleTextLabel.Size = new System.Drawing.Size(50, 13);
            this.handleTextLabel.TabIndex = 18;
            this.handleTextLabel.Text = "IdHandle";
            this.handleTextLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // handleValueTextLabel
            // 
            this.handleValueTextLabel.AutoSize = true;
            this.handleValueTextLabel.Location = new System.Drawing.Point(6, 53);
            this.handleValueTextLabel.Name = "handleValueTextLabel";
            this.handleValueTextLabel.Size = new System.Drawing.Size(43, 13);
            this.handleValueTextLabel.TabIndex = 21;
            this.handleValueTextLabel.Text = "IdValue";
            this.handleValueTextLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // sendRemoteHandleButton
            // 
            this.sendRemoteHandleButton.Location = new System.Drawing.Point(175, 16);
            this.sendRemoteHandleButton.Name = "sendRemoteHandleButton";
            this.sendRemoteHandleButton.Size = new System.Drawing.Size(106, 53);
            this.sendRemoteHandleButton.TabIndex = 2;
            this.sendRemoteHandleButton.Text = "IdSend";
            this.sendRemoteHandleButton.UseVisualStyleBackColor = true;
            this.sendRemoteHandleButton.Click += new System.EventHandler(this.OnClick);
            // 
            // remoteIdTextBox
            // 
            this.remoteIdTextBox.Location = new System.Drawing.Point(68, 19);
            this.remoteIdTextBox.Name = "remoteIdTextBox";
            this.remoteIdTextBox.Size = new System.Drawing.Size(101, 20);
            this.remoteIdTextBox.TabIndex = 19;
            this.remoteIdTextBox.Text = "0x01";
            this.remoteIdTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // remoteValueTextBox
            // 
            this.remoteValueTextBox.Location = new System.Drawing.Point(68, 49);
            this.remoteValueTextBox.Name = "remoteValueTextBox";
            this.remoteValueTextBox.Size = new System.Drawing.Size(101, 20);
            this.remoteValueTextBox.TabIndex = 20;
            this.remoteValueTextBox.Text = "0x01";
            this.remoteValueTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // DiagnosticRemoteHandleControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.testHandleGroupBox);
            this.Name = "DiagnosticRemoteHandleControl";
            this.Size = new System.Drawing.Size(287, 83);
            this.testHandleGroupBox.ResumeLayout(false);
            this.testHandleGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox testHandleGroupBox;
        private System.Windows.Forms.Label handleTextLabel;
        private System.Windows.Forms.Label handleValueTextLabel;
        private System.Windows.Forms.Button sendRemoteHandleButton;
        private System.Windows.Forms.TextBox remoteIdTextBox;
        private System.Windows.Forms.TextBox remoteValueTextBox;
    }
}
