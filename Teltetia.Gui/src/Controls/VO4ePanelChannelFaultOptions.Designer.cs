namespace Teltetia.Gui.Controls
{
    partial class VO4ePanelChannelFaultOptions
    {
        ///<summary>
        /// Required designer variable.
        ///</summary>
        private System.ComponentModel.IContainer components = null;

        ///<summary>
        /// Clean up any resources being used.
        ///</summary>
        ///<param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxChannelFaultOptions = new System.Windows.Forms.GroupBox();
            this.chan4FaultInputActiveHigh = new System.Windows.Forms.CheckBox();
            this.chan3ActiveWhenFaultInputClears = new System.Windows.Forms.CheckBox();
            this.chan3FaultInputActiveHigh = new System.Windows.Forms.CheckBox();
            this.chan3MuteWhileFaultActive = new System.Windows.Forms.CheckBox();
            this.chan2FaultInputActiveHigh = new System.Windows.Forms.CheckBox();
            this.chan1ActiveWhenFaultInputClears = new System.Windows.Forms.CheckBox();
            this.chan1FaultInputActiveHigh = new System.Windows.Forms.CheckBox();
            this.chan1MuteWhileFaultActive = new System.Windows.Forms.CheckBox();
            this.chan2ActiveWhenFaultInputClears = new System.Windows.Forms.CheckBox();
            this.chan4ActiveWhenFaultInputClears = new System.Windows.Forms.CheckBox();
            this.chan4MuteWhileFaultActive = new System.Windows.Forms.CheckBox();
            this.chan2MuteWhileFaultActive = new System.Windows.Forms.CheckBox();
            this.groupBoxChannelFaultOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxChannelFaultOptions
            // 
            this.groupBoxChannelFaultOptions.Controls.Add(this.chan4FaultInputActiveHigh);
            this.groupBoxChannelFaultOptions.Controls.Add(this.chan3ActiveWhenFaultInputClears);
            this.groupBoxChannelFaultOptions.Controls.Add(this.chan3FaultInputActiveHigh);
            this.groupBoxChannelFaultOptions.Controls.Add(this.chan3MuteWhileFaultActive);
            this.groupBoxChannelFaultOptions.Controls.Add(this.chan2FaultInputActiveHigh);
            this.groupBoxChannelFaultOptions.Controls.Add(this.chan1ActiveWhenFaultInputClears);
            this.groupBoxChannelFaultOptions.Controls.Add(this.chan1FaultInputActiveHigh);
            this.groupBoxChannelFaultOptions.Controls.Add(this.chan1MuteWhileFaultActive);
            this.groupBoxChannelFaultOptions.Controls.Add(this.chan2ActiveWhenFaultInputClears);
            this.groupBoxChannelFaultOptions.Controls.Add(this.chan4ActiveWhenFaultInputClears);
            this.groupBoxChannelFaultOptions.Controls.Add(this.chan4MuteWhileFaultActive);
            this.groupBoxChannelFaultOptions.Controls.Add(this.chan2MuteWhileFaultActive);
            this.groupBoxChannelFaultOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxChannelFaultOptions.Location = new System.Drawing.Point(0, 0);
            this.groupBoxChannelFaultOptions.Margin = new System.Windows.Forms.Padding(0);
            this.groupBoxChannelFaultOptions.Name = "groupBoxChannelFaultOptions";
            this.groupBoxChannelFaultOptions.Padding = new System.Windows.Forms.Padding(0);
            this.groupBoxChannelFaultOptions.Size = new System.Drawing.Size(797, 116);
            this.groupBoxChannelFaultOptions.TabIndex = 0;
            this.groupBoxChannelFaultOptions.TabStop = false;
            this.groupBoxChannelFaultOptions.Text = "IdChannelFaultOptions";
            // 
            // chan4FaultInputActiveHigh
            // 
            this.chan4FaultInputActiveHigh.AutoSize = true;
            this.chan4FaultInputActiveHigh.Location = new System.Drawing.Point(575, 91);
            this.chan4FaultInputActiveHigh.Name = "chan4FaultInputActiveHigh";
            this.chan4FaultInputActiveHigh.Size = new System.Drawing.Size(179, 17);
            this.chan4FaultInputActiveHigh.TabIndex = 11;
            this.chan4FaultInputActiveHigh.Text = "IdChannel4FaultInputActiveHigh";
            this.chan4FaultInputActiveHigh.UseVisualStyleBackColor = true;
            this.chan4FaultInputActiveHigh.CheckedChanged += new System.EventHandler(this.OnVO4eConfigChanged);
            // 
            // chan3ActiveWhenFaultInputClears
            // 
            this.chan3ActiveWhenFaultInputClears.AutoSize = true;
            this.chan3ActiveWhenFaultInputClears.Location = new System.Drawing.Point(15, 68);
            this.chan3ActiveWhenFaultInputClears.Name = "chan3ActiveWhenFaultInputClears";
            this.chan3ActiveWhenFaultInputClears.Size = new System.Drawing.Size(259, 17);
            this.chan3ActiveWhenFaultInputClears.TabIndex = 2;
            this.chan3ActiveWhenFaultInputClears.Text = "IdChannel3BecomesActiveWhenFaultInputClears";
            this.chan3ActiveWhenFaultInputClears.UseVisualStyleBackColor = true;
            this.chan3ActiveWhenFaultInputClears.CheckedChanged += new System.EventHandler(this.OnVO4eConfigChanged);
            // 
            // chan3FaultInputActiveHigh
            // 
            this.chan3FaultInputActiveHigh.AutoSize = true;
            this.chan3FaultInputActiveHigh.Location = new System.Drawing.Point(575, 68);
            this.chan3FaultInputActiveHigh.Name = "chan3FaultInputActiveHigh";
            this.chan3FaultInputActiveHigh.Size = new System.Drawing.Size(179, 17);
            this.chan3FaultInputActiveHigh.TabIndex = 10;
            this.chan3FaultInputActiveHigh.Text = "IdChannel3FaultInputActiveHigh";
            this.chan3FaultInputActiveHigh.UseVisualStyleBackColor = true;
            this.chan3FaultInputActiveHigh.CheckedChanged += new System.EventHandler(this.OnVO4eConfigChanged);
            // 
            // chan3MuteWhileFaultActive
            // 
            this.chan3MuteWhileFaultActive.AutoSize = true;
            this.chan3MuteWhileFaultActive.Location = new System.Drawing.Point(307, 68);
            this.chan3MuteWhileFaultActive.Name = "chan3MuteWhileFaultActive";
            this.chan3MuteWhileFaultActive.Size = new System.Drawing.Size(184, 17);
            this.chan3MuteWhileFaultActive.TabIndex = 6;
            this.chan3MuteWhileFaultActive.Text = "IdChannel3MuteWhileFaultActive";
            this.chan3MuteWhileFaultActive.UseVisualStyleBackColor = true;
            this.chan3MuteWhileFaultActive.CheckedChanged += new System.EventHandler(this.OnVO4eConfigChanged);
            // 
            // chan2FaultInputActiveHigh
            // 
            this.chan2FaultInputActiveHigh.AutoSize = true;
            this.chan2FaultInputActiveHigh.Location = new System.Drawing.Point(575, 45);
            this.chan2FaultInputActiveHigh.Name = "chan2FaultInputActiveHigh";
            this.chan2FaultInputActiveHigh.Size = new System.Drawing.Size(179, 17);
            this.chan2FaultInputActiveHigh.TabIndex = 9;
            this.chan2FaultInputActiveHigh.Text = "IdChannel2FaultInputActiveHigh";
            this.chan2FaultInputActiveHigh.UseVisualStyleBackColor = true;
            this.chan2FaultInputActiveHigh.CheckedChanged += new System.EventHandler(this.OnVO4eConfigChanged);
            // 
            // chan1ActiveWhenFaultInputClears
            // 
            this.chan1ActiveWhenFaultInputClears.AutoSize = true;
            this.chan1ActiveWhenFaultInputClears.Location = new System.Drawing.Point(15, 22);
            this.chan1ActiveWhenFaultInputClears.Name = "chan1ActiveWhenFaultInputClears";
            this.chan1ActiveWhenFaultInputClears.Size = new System.Drawing.Size(259, 17);
            this.chan1ActiveWhenFaultInputClears.TabIndex = 0;
            this.chan1ActiveWhenFaultInputClears.Text = "IdChannel1BecomesActiveWhenFaultInputClears";
            this.chan1ActiveWhenFaultInputClears.UseVisualStyleBackColor = true;
            this.chan1ActiveWhenFaultInputClears.CheckedChanged += new System.EventHandler(this.OnVO4eConfigChanged);
            // 
            // chan1FaultInputActiveHigh
            // 
            this.chan1FaultInputActiveHigh.AutoSize = true;
            this.chan1FaultInputActiveHigh.Location = new System.Drawing.Point(575, 22);
            this.chan1FaultInputActiveHigh.Name = "chan1FaultInputActiveHigh";
            this.chan1FaultInputActiveHigh.Size = new System.Drawing.Size(179, 17);
            this.chan1FaultInputActiveHigh.TabIndex = 8;
            this.chan1FaultInputActiveHigh.Text = "IdChannel1FaultInputActiveHigh";
            this.chan1FaultInputActiveHigh.UseVisualStyleBackColor = true;
            this.chan1FaultInputActiveHigh.CheckedChanged += new System.EventHandler(this.OnVO4eConfigChanged);
            // 
            // chan1MuteWhileFaultActive
            // 
            this.chan1MuteWhileFaultActive.AutoSize = true;
            this.chan1MuteWhileFaultActive.Location = new System.Drawing.Point(307, 22);
            this.chan1MuteWhileFaultActive.Name = "chan1MuteWhileFaultActive";
            this.chan1MuteWhileFaultActive.Size = new System.Drawing.Size(184, 17);
            this.chan1MuteWhileFaultActive.TabIndex = 4;
            this.chan1MuteWhileFaultActive.Text = "IdChannel1MuteWhileFaultActive";
            this.chan1MuteWhileFaultActive.UseVisualStyleBackColor = true;
            this.chan1MuteWhileFaultActive.CheckedChanged += new System.EventHandler(this.OnVO4eConfigChanged);
            // 
            // chan2ActiveWhenFaultInputClears
            // 
            this.chan2ActiveWhenFaultInputClears.AutoSize = true;
            this.chan2ActiveWhenFaultInputClears.Location = new System.Drawing.Point(15, 45);
            this.chan2ActiveWhenFaultInputClears.Name = "chan2ActiveWhenFaultInputClears";
            this.chan2ActiveWhenFaultInputClears.Size = new System.Drawing.Size(259, 17);
            this.chan2ActiveWhenFaultInputClears.TabIndex = 1;
            this.chan2ActiveWhenFaultInputClears.Text = "IdChannel2BecomesActiveWhenFaultInputClears";
            this.chan2ActiveWhenFaultInputClears.UseVisualStyleBackColor = true;
            this.chan2ActiveWhenFaultInputClears.CheckedChanged += new System.EventHandler(this.OnVO4eConfigChanged);
            // 
            // chan4ActiveWhenFaultInputClears
            // 
            this.chan4ActiveWhenFaultInputClears.AutoSize = true;
            this.chan4ActiveWhenFaultInputClears.Location = new System.Drawing.Point(15, 91);
            this.chan4ActiveWhenFaultInputClears.Name = "chan4ActiveWhenFaultInputClears";
            this.chan4ActiveWhenFaultInputClears.Size = new System.Drawing.Size(259, 17);
            this.chan4ActiveWhenFaultInputClears.TabIndex = 3;
            this.chan4ActiveWhenFaultInputClears.Text = "IdChannel4BecomesActiveWhenFaultInputClears";
            this.chan4ActiveWhenFaultInputClears.UseVisualStyleBackColor = true;
            this.chan4ActiveWhenFaultInputClears.CheckedChanged += new System.EventHandler(this.OnVO4eConfigChanged);
            // 
            // chan4MuteWhileFaultActive
            // 
            this.chan4MuteWhileFaultActive.AutoSize = true;
            this.chan4MuteWhileFaultActive.Location = new System.Drawing.Point(307, 91);
            this.chan4MuteWhileFaultActive.Name = "chan4MuteWhileFaultActive";
            this.chan4MuteWhileFaultActive.Size = new System.Drawing.Size(184, 17);
            this.chan4MuteWhileFaultActive.TabIndex = 7;
            this.chan4MuteWhileFaultActive.Text = "IdChannel4MuteWhileFaultActive";
            this.chan4MuteWhileFaultActive.UseVisualStyleBackColor = true;
            this.chan4MuteWhileFaultActive.CheckedChanged += new System.EventHandler(this.OnVO4eConfigChanged);
            // 
            // chan2MuteWhileFaultActive
            // 
            this.chan2MuteWhileFaultActive.AutoSize = true;
            this.chan2MuteWhileFaultActive.Location = new System.Drawing.Point(307, 45);
            this.chan2MuteWhileFaultActive.Name = "chan2MuteWhileFaultActive";
            this.chan2MuteWhileFaultActive.Size = new System.Drawing.Size(184, 17);
            this.chan2MuteWhileFaultActive.TabIndex = 5;
            this.chan2MuteWhileFaultActive.Text = "IdChannel2MuteWhileFaultActive";
            this.chan2MuteWhileFaultActive.UseVisualStyleBackColor = true;
            this.chan2MuteWhileFaultActive.CheckedChanged += new System.EventHandler(this.OnVO4eConfigChanged);
            // 
            // VO4ePanelChannelFaultOptions
            // 
            this.Controls.Add(this.groupBoxChannelFaultOptions);
            this.Name = "VO4ePanelChannelFaultOptions";
            this.Size = new System.Drawing.Size(797, 116);
            this.groupBoxChannelFaultOptions.ResumeLayout(false);
            this.groupBoxChannelFaultOptions.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        protected System.Windows.Forms.GroupBox groupBoxChannelFaultOptions;
        protected System.Windows.Forms.CheckBox chan4ActiveWhenFaultInputClears;
        protected System.Windows.Forms.CheckBox chan3ActiveWhenFaultInputClears;
        protected System.Windows.Forms.CheckBox chan2ActiveWhenFaultInputClears;
        protected System.Windows.Forms.CheckBox chan1ActiveWhenFaultInputClears;
        protected System.Windows.Forms.CheckBox chan4MuteWhileFaultActive;
        protected System.Windows.Forms.CheckBox chan3MuteWhileFaultActive;
        protected System.Windows.Forms.CheckBox chan2MuteWhileFaultActive;
        protected System.Windows.Forms.CheckBox chan1MuteWhileFaultActive;
        private System.Windows.Forms.CheckBox chan4FaultInputActiveHigh;
        private System.Windows.Forms.CheckBox chan3FaultInputActiveHigh;
        private System.Windows.Forms.CheckBox chan2FaultInputActiveHigh;
        private System.Windows.Forms.CheckBox chan1FaultInputActiveHigh;
    }
}
