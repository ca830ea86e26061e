using System.Windows.Forms;
using Teltetia.Gui.Controls.LiveControl;

namespace Teltetia.Gui.Controls.DevicePanels
{
	partial class DeviceDspDelayPanel
	{
		private System.ComponentModel.IContainer components = null;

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
			delayLayoutPanel = new FlowLayoutPanel();
			postDelayTable1 = new LiveCtrlDelayTable();
			postDelayTable2 = new LiveCtrlDelayTable();
			postDelayTable3 = new LiveCtrlDelayTable();
			postDelayTable4 = new LiveCtrlDelayTable();
			postDelayTable5 = new LiveCtrlDelayTable();
			postDelayTable6 = new LiveCtrlDelayTable();
			postDelayTable7 = new LiveCtrlDelayTable();
			postDelayTable8 = new LiveCtrlDelayTable();
			delayLayoutPanel.SuspendLayout();
			SuspendLayout();
			// 
			// delayLayoutPanel
			// 
			delayLayoutPanel.Controls.Add(postDelayTable1);
			delayLayoutPanel.Controls.Add(postDelayTable2);
			delayLayoutPanel.Controls.Add(postDelayTable3);
			delayLayoutPanel.Controls.Add(postDelayTable4);
			delayLayoutPanel.Controls.Add(postDelayTable5);
			delayLayoutPanel.Controls.Add(postDelayTable6);
			delayLayoutPanel.Controls.Add(postDelayTable7);
			delayLayoutPanel.Controls.Add(postDelayTable8);
			delayLayoutPanel.Dock = DockStyle.Fill;
			delayLayoutPanel.Location = new System.Drawing.Point(0, 0);
			delayLayoutPanel.Name = "delayLayoutPanel";
			delayLayoutPanel.Size = new System.Drawing.Size(636, 484);
			delayLayoutPanel.TabIndex = 15;
			// 
			// postDelayTable1
			// 
			postDelayTable1.AutoSize = true;
			postDelayTable1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			postDelayTable1.BackColor = System.Drawing.Color.WhiteSmoke;
			postDelayTable1.DelayEnabled = false;
			postDelayTable1.DelayTime = 0D;
			postDelayTable1.DelayUnit = Devices.DelayTableUnit.Metres;
			postDelayTable1.LiveControlTxEnabled = false;
			postDelayTable1.Location = new System.Drawing.Point(3, 3);
			postDelayTable1.Name = "postDelayTable1";
			postDelayTable1.Size = new System.Drawing.Size(178, 126);
			postDelayTable1.TabIndex = 6;
			postDelayTable1.Title = "Delay Settings";
			postDelayTable1.World = 1;
			// 
			// postDelayTable2
			// 
			postDelayTable2.AutoSize = true;
			postDelayTable2.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			postDelayTable2.BackColor = System.Drawing.Color.WhiteSmoke;
			postDelayTable2.DelayEnabled = false;
			postDelayTable2.DelayTime = 0D;
			postDelayTable2.DelayUnit = Devices.DelayTableUnit.Metres;
			postDelayTable2.LiveControlTxEnabled = false;
			postDelayTable2.Location = new System.Drawing.Point(187, 3);
			postDelayTable2.Name = "postDelayTable2";
			postDelayTable2.Size = new System.Drawing.Size(178, 126);
			postDelayTable2.TabIndex = 7;
			postDelayTable2.Title = "Delay Settings";
			postDelayTable2.World = 1;
			// 
			// postDelayTable3
			// 
			postDelayTable3.AutoSize = true;
			postDelayTable3.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			postDelayTable3.BackColor = System.Drawing.Color.WhiteSmoke;
			postDelayTable3.DelayEnabled = false;
			postDelayTable3.DelayTime = 0D;
			postDelayTable3.DelayUnit = Devices.DelayTableUnit.Metres;
			postDelayTable3.LiveControlTxEnabled = false;
			postDelayTable3.Location = new System.Drawing.Point(371, 3);
			postDelayTable3.Name = "postDelayTable3";
			postDelayTable3.Size = new System.Drawing.Size(178, 126);
			postDelayTable3.TabIndex = 8;
			postDelayTable3.Title = "Delay Settings";
			postDelayTable3.World = 1;
			// 
			// postDelayTable4
			// 
			postDelayTable4.AutoSize = true;
			postDelayTable4.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			postDelayTable4.BackColor = System.Drawing.Color.WhiteSmoke;
			postDelayTable4.DelayEnabled = false;
			postDelayTable4.DelayTime = 0D;
			postDelayTable4.DelayUnit = Devices.DelayTableUnit.Metres;
			postDelayTable4.LiveControlTxEnabled = false;
			postDelayTable4.Location = new System.Drawing.Point(3, 135);
			postDelayTable4.Name = "postDelayTable4";
			postDelayTable4.Size = new System.Drawing.Size(178, 126);
			postDelayTable4.TabIndex = 9;
			postDelayTable4.Title = "Delay Settings";
			postDelayTable4.World = 1;
			// 
			// postDelayTable5
			// 
			postDelayTable5.AutoSize = true;
			postDelayTable5.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			postDelayTable5.BackColor = System.Drawing.Color.WhiteSmoke;
			postDelayTable5.DelayEnabled = false;
			postDelayTable5.DelayTime = 0D;
			postDelayTable5.DelayUnit = Devices.DelayTableUnit.Metres;
			postDelayTable5.LiveControlTxEnabled = false;
			postDelayTable5.Location = new System.Drawing.Point(187, 135);
			postDelayTable5.Name = "postDelayTable5";
			postDelayTable5.Size = new System.Drawing.Size(178, 126);
			postDelayTable5.TabIndex = 10;
			postDelayTable5.Title = "Delay Settings";
			postDelayTable5.World = 1;
			// 
			// postDelayTable6
			// 
			postDelayTable6.AutoSize = true;
			postDelayTable6.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			postDelayTable6.BackColor = System.Drawing.Color.WhiteSmoke;
			postDelayTable6.DelayEnabled = false;
			postDelayTable6.DelayTime = 0D;
			postDelayTable6.DelayUnit = Devices.DelayTableUnit.Metres;
			postDelayTable6.LiveControlTxEnabled = false;
			postDelayTable6.Location = new System.Drawing.Point(371, 135);
			postDelayTable6.Name = "postDelayTable6";
			postDelayTable6.Size = new System.Drawing.Size(178, 126);
			postDelayTable6.TabIndex = 11;
			postDelayTable6.Title = "Delay Settings";
			postDelayTable6.World = 1;
			// 
			// postDelayTable7
			// 
			postDelayTable7.AutoSize = true;
			postDelayTable7.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			postDelayTable7.BackColor = System.Drawing.Color.WhiteSmoke;
			postDelayTable7.DelayEnabled = false;
			postDelayTable7.DelayTime = 0D;
			postDelayTable7.DelayUnit = Devices.DelayTableUnit.Metres;
			postDelayTable7.LiveControlTxEnabled = false;
			postDelayTable7.Location = new System.Drawing.Point(3, 267);
			postDelayTable7.Name = "postDelayTable7";
			postDelayTable7.Size = new System.Drawing.Size(178, 126);
			postDelayTable7.TabIndex = 12;
			postDelayTable7.Title = "Delay Settings";
			postDelayTable7.World = 1;
			// 
			// postDelayTable8
			// 
			postDelayTable8.AutoSize = true;
			postDelayTable8.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			postDelayTable8.BackColor = System.Drawing.Color.WhiteSmoke;
			postDelayTable8.DelayEnabled = false;
			postDelayTable8.DelayTime = 0D;
			postDelayTable8.DelayUnit = Devices.DelayTableUnit.Metres;
			postDelayTable8.LiveControlTxEnabled = false;
			postDelayTable8.Location = new System.Drawing.Point(187, 267);
			postDelayTable8.Name = "postDelayTable8";
			postDelayTable8.Size = new System.Drawing.Size(178, 126);
			postDelayTable8.TabIndex = 13;
			postDelayTable8.Title = "Delay Settings";
			postDelayTable8.World = 1;
			// 
			// DeviceDspDelayPanel
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(delayLayoutPanel);
			Name = "DeviceDspDelayPanel";
			Size = new System.Drawing.Size(636, 484);
			delayLayoutPanel.ResumeLayout(false);
			delayLayoutPanel.PerformLayout();
			ResumeLayout(false);

		}

		#endregion

		private FlowLayoutPanel delayLayoutPanel;
		private LiveCtrlDelayTable postDelayTable1;
		private LiveCtrlDelayTable postDelayTable2;
		private LiveCtrlDelayTable postDelayTable3;
		private LiveCtrlDelayTable postDelayTable4;
		private LiveCtrlDelayTable postDelayTable5;
		private LiveCtrlDelayTable postDelayTable6;
		private LiveCtrlDelayTable postDelayTable7;
		private LiveCtrlDelayTable postDelayTable8;
	}
}
