using System.Windows.Forms;

namespace Teltetia.Gui.Controls.LiveControl
{
	partial class LiveCtrlVox
	{
		#region Component Designer generated code

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.voxControl = new VoxControl();
			this.SuspendLayout();
			// 
			// voxControl
			// 
			this.voxControl.Location = new System.Drawing.Point(0, 0);
			this.voxControl.Name = "voxControl";
			this.voxControl.Size = new System.Drawing.Size(218, 158);
			this.voxControl.TabIndex = 3;
			// 
			// LiveCtrlVox
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.voxControl);
			this.DoubleBuffered = true;
			this.Name = "LiveCtrlVox";
			this.Padding = new System.Windows.Forms.Padding(3);
			this.Size = new System.Drawing.Size(218, 158);
			this.Load += new System.EventHandler(this.OnLoad);
			this.ResumeLayout(false);
		}

		#endregion

		#region Private Members

		private VoxControl voxControl;

		#endregion
	}
}
