namespace Teltetia.Gui.Controls.DevicePanels
{
	partial class DeviceChannelSelectComboBoxPanel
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
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.cbCurrentChannel = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // cbCurrentChannel
            // 
            this.cbCurrentChannel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbCurrentChannel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCurrentChannel.FormattingEnabled = true;
            this.cbCurrentChannel.Location = new System.Drawing.Point(4, 4);
            this.cbCurrentChannel.Name = "cbCurrentChannel";
            this.cbCurrentChannel.Size = new System.Drawing.Size(235, 21);
            this.cbCurrentChannel.TabIndex = 1;
            this.cbCurrentChannel.SelectedIndexChanged += new System.EventHandler(this.cbCurrentChannel_SelectedIndexChanged);
            // 
            // DeviceChannelSelectComboBoxPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbCurrentChannel);
            this.Name = "DeviceChannelSelectComboBoxPanel";
            this.Size = new System.Drawing.Size(243, 29);
            this.ResumeLayout(false);

        }
		#endregion

        private System.Windows.Forms.ComboBox cbCurrentChannel;
	}
}
