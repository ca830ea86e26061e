namespace Teltetia.Gui.Controls
{
    partial class DiagnosticChartSeriesControl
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
            this.dataGroupBox = new System.Windows.Forms.GroupBox();
            this.dataCheckBox4 = new System.Windows.Forms.CheckBox();
            this.dataCheckBox3 = new System.Windows.Forms.CheckBox();
            this.dataCheckBox2 = new System.Windows.Forms.CheckBox();
            this.dataCheckBox1 = new System.Windows.Forms.CheckBox();
            this.channelsGroupBox = new System.Windows.Forms.GroupBox();
            this.channelCheckBox5 = new System.Windows.Forms.CheckBox();
            this.channelCheckBox8 = new System.Windows.Forms.CheckBox();
            this.channelCheckBox1 = new System.Windows.Forms.CheckBox();
            this.channelCheckBox7 = new System.Windows.Forms.CheckBox();
            this.channelCheckBox2 = new System.Windows.Forms.CheckBox();
            this.channelCheckBox6 = new System.Windows.Forms.CheckBox();
            this.channelCheckBox3 = new System.Windows.Forms.CheckBox();
            this.channelCheckBox4 = new System.Windows.Forms.CheckBox();
            this.dataGroupBox.SuspendLayout();
            this.channelsGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGroupBox
            // 
            this.dataGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGroupBox.Controls.Add(this.dataCheckBox4);
            this.dataGroupBox.Controls.Add(this.dataCheckBox3);
            this.dataGroupBox.Controls.Add(this.dataCheckBox2);
            this.dataGroupBox.Controls.Add(this.dataCheckBox1);
            this.dataGroupBox.Location = new System.Drawing.Point(0, 220);
            this.dataGroupBox.Name = "dataGroupBox";
            this.dataGroupBox.Size = new System.Drawing.Size(117, 111);
            this.dataGroupBox.TabIndex = 11;
            this.dataGroupBox.TabStop = false;
            this.dataGroupBox.Text = "Data";
            // 
            // dataCheckBox4
            // 
            this.dataCheckBox4.AutoSize = true;
            this.dataCheckBox4.Location = new System.Drawing.Point(6, 88);
            this.dataCheckBox4.Name = "dataCheckBox4";
            this.dataCheckBox4.Size = new System.Drawing.Size(80, 17);
            this.dataCheckBox4.TabIndex = 3;
            this.dataCheckBox4.Text = "checkBox4";
            this.dataCheckBox4.UseVisualStyleBackColor = true;
            // 
            // dataCheckBox3
            // 
            this.dataCheckBox3.AutoSize = true;
            this.dataCheckBox3.Location = new System.Drawing.Point(6, 65);
            this.dataCheckBox3.Name = "dataCheckBox3";
            this.dataCheckBox3.Size = new System.Drawing.Size(80, 17);
            this.dataCheckBox3.TabIndex = 2;
            this.dataCheckBox3.Text = "checkBox3";
            this.dataCheckBox3.UseVisualStyleBackColor = true;
            // 
            // dataCheckBox2
            // 
            this.dataCheckBox2.AutoSize = true;
            this.dataCheckBox2.Location = new System.Drawing.Point(6, 42);
            this.dataCheckBox2.Name = "dataCheckBox2";
            this.dataCheckBox2.Size = new System.Drawing.Size(80, 17);
            this.dataCheckBox2.TabIndex = 1;
            this.dataCheckBox2.Text = "checkBox2";
            this.dataCheckBox2.UseVisualStyleBackColor = true;
            // 
            // dataCheckBox1
            // 
            this.dataCheckBox1.AutoSize = true;
            this.dataCheckBox1.Location = new System.Drawing.Point(6, 19);
            this.dataCheckBox1.Name = "dataCheckBox1";
            this.dataCheckBox1.Size = new System.Drawing.Size(80, 17);
            this.dataCheckBox1.TabIndex = 0;
            this.dataCheckBox1.Text = "checkBox1";
            this.dataCheckBox1.UseVisualStyleBackColor = true;
            // 
            // channelsGroupBox
            // 
            this.channelsGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.channelsGroupBox.Controls.Add(this.channelCheckBox5);
            this.channelsGroupBox.Controls.Add(this.channelCheckBox8);
            this.channelsGroupBox.Controls.Add(this.channelCheckBox1);
            this.channelsGroupBox.Controls.Add(this.channelCheckBox7);
            this.channelsGroupBox.Controls.Add(this.channelCheckBox2);
            this.channelsGroupBox.Controls.Add(this.channelCheckBox6);
            this.channelsGroupBox.Controls.Add(this.channelCheckBox3);
            this.channelsGroupBox.Controls.Add(this.channelCheckBox4);
            this.channelsGroupBox.Location = new System.Drawing.Point(0, 0);
            this.channelsGroupBox.Name = "channelsGroupBox";
            this.channelsGroupBox.Size = new System.Drawing.Size(117, 214);
            this.channelsGroupBox.TabIndex = 10;
            this.channelsGroupBox.TabStop = false;
            this.channelsGroupBox.Text = "Channels";
            // 
            // channelCheckBox5
            // 
            this.channelCheckBox5.AutoSize = true;
            this.channelCheckBox5.Location = new System.Drawing.Point(6, 120);
            this.channelCheckBox5.Name = "channelCheckBox5";
            this.channelCheckBox5.Size = new System.Drawing.Size(74, 17);
            this.channelCheckBox5.TabIndex = 4;
            this.channelCheckBox5.Text = "Channel 5";
            this.channelCheckBox5.UseVisualStyleBackColor = true;
            // 
            // channelCheckBox8
            // 
            this.channelCheckBox8.AutoSize = true;
            this.channelCheckBox8.Location = new System.Drawing.Point(6, 189);
            this.channelCheckBox8.Name = "channelCheckBox8";
            this.channelCheckBox8.Size = new System.Drawing.Size(74, 17);
            this.channelCheckBox8.TabIndex = 7;
            this.channelCheckBox8.Text = "Channel 8";
            this.channelCheckBox8.UseVisualStyleBackColor = true;
            // 
            // channelCheckBox1
            // 
            this.channelCheckBox1.AutoSize = true;
            this.channelCheckBox1.Location = new System.Drawing.Point(6, 28);
            this.channelCheckBox1.Name = "channelCheckBox1";
            this.channelCheckBox1.Size = new System.Drawing.Size(74, 17);
            this.channelCheckBox1.TabIndex = 0;
            this.channelCheckBox1.Text = "Channel 1";
            this.channelCheckBox1.UseVisualStyleBackColor = true;
            // 
            // channelCheckBox7
            // 
            this.channelCheckBox7.AutoSize = true;
            this.channelCheckBox7.Location = new System.Drawing.Point(6, 166);
            this.channelCheckBox7.Name = "channelCheckBox7";
            this.channelCheckBox7.Size = new System.Drawing.Size(74, 17);
            this.channelCheckBox7.TabIndex = 6;
            this.channelCheckBox7.Text = "Channel 7";
            this.channelCheckBox7.UseVisualStyleBackColor = true;
            // 
            // channelCheckBox2
            // 
            this.channelCheckBox2.AutoSize = true;
            this.channelCheckBox2.Location = new System.Drawing.Point(6, 51);
            this.channelCheckBox2.Name = "channelCheckBox2";
            this.channelCheckBox2.Size = new System.Drawing.Size(74, 17);
            this.channelCheckBox2.TabIndex = 1;
            this.channelCheckBox2.Text = "Channel 2";
            this.channelCheckBox2.UseVisualStyleBackColor = true;
            // 
            // channelCheckBox6
            // 
            this.channelCheckBox6.AutoSize = true;
            this.channelCheckBox6.Location = new System.Drawing.Point(6, 143);
            this.channelCheckBox6.Name = "channelCheckBox6";
            this.channelCheckBox6.Size = new System.Drawing.Size(74, 17);
            this.channelCheckBox6.TabIndex = 5;
            this.channelCheckBox6.Text = "Channel 6";
            this.channelCheckBox6.UseVisualStyleBackColor = true;
            // 
            // channelCheckBox3
            // 
            this.channelCheckBox3.AutoSize = true;
            this.channelCheckBox3.Location = new System.Drawing.Point(6, 74);
            this.channelCheckBox3.Name = "channelCheckBox3";
            this.channelCheckBox3.Size = new System.Drawing.Size(74, 17);
            this.channelCheckBox3.TabIndex = 2;
            this.channelCheckBox3.Text = "Channel 3";
            this.channelCheckBox3.UseVisualStyleBackColor = true;
            // 
            // channelCheckBox4
            // 
            this.channelCheckBox4.AutoSize = true;
            this.channelCheckBox4.Location = new System.Drawing.Point(6, 97);
            this.channelCheckBox4.Name = "channelCheckBox4";
            this.channelCheckBox4.Size = new System.Drawing.Size(74, 17);
            this.channelCheckBox4.TabIndex = 3;
            this.channelCheckBox4.Text = "Channel 4";
            this.channelCheckBox4.UseVisualStyleBackColor = true;
            // 
            // DiagnosticChartSeriesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dataGroupBox);
            this.Controls.Add(this.channelsGroupBox);
            this.Name = "DiagnosticChartSeriesControl";
            this.Size = new System.Drawing.Size(117, 334);
            this.dataGroupBox.ResumeLayout(false);
            this.dataGroupBox.PerformLayout();
            this.channelsGroupBox.ResumeLayout(false);
            this.channelsGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox dataGroupBox;
        private System.Windows.Forms.CheckBox dataCheckBox4;
        private System.Windows.Forms.CheckBox dataCheckBox3;
        private System.Windows.Forms.CheckBox dataCheckBox2;
        private System.Windows.Forms.CheckBox dataCheckBox1;
        private System.Windows.Forms.GroupBox channelsGroupBox;
        private System.Windows.Forms.CheckBox channelCheckBox5;
        private System.Windows.Forms.CheckBox channelCheckBox8;
        private System.Windows.Forms.CheckBox channelCheckBox1;
        private System.Windows.Forms.CheckBox channelCheckBox7;
        private System.Windows.Forms.CheckBox channelCheckBox2;
        private System.Windows.Forms.CheckBox channelCheckBox6;
        private System.Windows.Forms.CheckBox channelCheckBox3;
        private System.Windows.Forms.CheckBox channelCheckBox4;
    }
}
