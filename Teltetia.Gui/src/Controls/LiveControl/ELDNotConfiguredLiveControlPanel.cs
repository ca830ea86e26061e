/*
 * Shows a fixed notice that ELD assignment is unavailable: a bold heading over an italic
 * description, both from resource strings, on a yellow-to-gold gradient panel that fills the
 * control.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Teltetia.Gui.Controls.LiveControl
{
	/// <summary>
	/// Fixed-text notice laid over ELD assignment while its live control is unavailable.
	/// </summary>
	public class ELDNotConfiguredLiveControlPanel : UserControl
	{
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Docked to fill, so the gradient and border follow the control's size.
		/// </summary>
		private Teltetia.Gui.Base.GradientPanel gradientPanel1;
		private System.Windows.Forms.Label _stateChangedLabel;
		private Label descriptionLabel;

		public ELDNotConfiguredLiveControlPanel()
		{
			// All children, texts and colors are created here; the class keeps no other state.
			InitializeComponent();
		}
		#region Disposing

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is never assigned, so without this check Dispose would throw.
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}

			base.Dispose( disposing );
		}
		#endregion

		#region Component Designer generated code

		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.gradientPanel1 = new Teltetia.Gui.Base.GradientPanel();
			this.descriptionLabel = new System.Windows.Forms.Label();
			this._stateChangedLabel = new System.Windows.Forms.Label();
			this.gradientPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// gradientPanel1
			// 
			this.gradientPanel1.BorderColor = System.Drawing.Color.Black;
			this.gradientPanel1.Controls.Add(this.descriptionLabel);
			this.gradientPanel1.Controls.Add(this._stateChangedLabel);
			this.gradientPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gradientPanel1.EndColor = System.Drawing.Color.Gold;
			this.gradientPanel1.GradientAngle = 45;
			this.gradientPanel1.GradientInset = 1;
			this.gradientPanel1.Location = new System.Drawing.Point(0, 0);
			this.gradientPanel1.Name = "gradientPanel1";
			this.gradientPanel1.ShadowColor = System.Drawing.Color.DarkGray;
			this.gradientPanel1.ShadowWidth = 0;
			this.gradientPanel1.Size = new System.Drawing.Size(600, 300);
			this.gradientPanel1.StartColor = System.Drawing.Color.LightGoldenrodYellow;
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
			this.descriptionLabel.Size = new System.Drawing.Size(183, 13);
			this.descriptionLabel.TabIndex = 5;
			this.descriptionLabel.Text = Teltetia.Resource.Resources.IdELDUnavailableDescription;
			// 
			// _stateChangedLabel
			// 
			this._stateChangedLabel.AutoSize = true;
			this._stateChangedLabel.BackColor = System.Drawing.Color.Transparent;
			this._stateChangedLabel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._stateChangedLabel.Location = new System.Drawing.Point(20, 20);
			this._stateChangedLabel.Name = "_stateChangedLabel";
			this._stateChangedLabel.Size = new System.Drawing.Size(189, 16);
			this._stateChangedLabel.TabIndex = 0;
			this._stateChangedLabel.Text = Teltetia.Resource.Resources.IdELDAssignmentUnavailable;
			// 
			// ELDNotConfiguredLiveControlPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.gradientPanel1);
			this.DoubleBuffered = true;
			this.Name = "ELDNotConfiguredLiveControlPanel";
			this.Size = new System.Drawing.Size(600, 300);
			this.gradientPanel1.ResumeLayout(false);
			this.gradientPanel1.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
