/*
 * Panel shown when the network state has changed, offering one link to load the dialog from the
 * network and one to send it to the network. A click only raises UserRequestedGetFromNetwork or
 * UserRequestedSendToNetwork; the owner performs the transfer. Write-only properties let the owner
 * replace the two link texts and the description, while the heading and the action prompt keep
 * their identifier strings. The get link sits above the send link and comes first in tab order.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Teltetia.Gui.Controls.LiveControl
{
	public class SetGetNetworkPanel : UserControl
	{
		private System.ComponentModel.IContainer components;
		private Teltetia.Gui.Base.GradientPanel gradientPanel1;
		private System.Windows.Forms.Label _stateChangedLabel;
		private System.Windows.Forms.Label _whatLabel;
		private System.Windows.Forms.LinkLabel setLink;
		private System.Windows.Forms.LinkLabel getLink;
		private Label descriptionLabel;

		/// <summary>
		/// Both events are raised with null instead of EventArgs, so handlers must not use e.
		/// </summary>
		public event System.EventHandler UserRequestedGetFromNetwork;
		public event System.EventHandler UserRequestedSendToNetwork;

		public SetGetNetworkPanel()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Write-only: it replaces the text of the send link.
		/// </summary>
		public string SetNetworkLink
		{
			set
			{
				this.setLink.Text = value;
			}
		}

		public string GetNetworkLink
		{
			set
			{
				this.getLink.Text = value;
			}
		}

		/// <summary>
		/// Replaces only the italic description; the bold heading keeps its text.
		/// </summary>
		public string StateChangedDescription
		{
			set
			{
				this.descriptionLabel.Text = value;
			}
		}

		private void OnSetLinkClick(object sender, System.EventArgs e)
		{
			// With no handler attached, a click does nothing.
			if( this.UserRequestedSendToNetwork != null )
			{
				this.UserRequestedSendToNetwork( this, null );
			}
		}

		private void OnGetLinkClick(object sender, System.EventArgs e)
		{
			// Raised from the get link's Click event with this panel as the sender.
			if( this.UserRequestedGetFromNetwork != null )
			{
				this.UserRequestedGetFromNetwork( this, null );
			}
		}
		#region Disposing

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is never assigned in InitializeComponent, so this guard skips it and
			// base.Dispose disposes the child controls.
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
			this._whatLabel = new System.Windows.Forms.Label();
			this.setLink = new System.Windows.Forms.LinkLabel();
			this.getLink = new System.Windows.Forms.LinkLabel();
			this._stateChangedLabel = new System.Windows.Forms.Label();
			this.gradientPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// gradientPanel1
			// 
			this.gradientPanel1.BorderColor = System.Drawing.Color.Black;
			this.gradientPanel1.Controls.Add(this.descriptionLabel);
			this.gradientPanel1.Controls.Add(this._whatLabel);
			this.gradientPanel1.Controls.Add(this.setLink);
			this.gradientPanel1.Controls.Add(this.getLink);
			this.gradientPanel1.Controls.Add(this._stateChangedLabel);
			this.gradientPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gradientPanel1.EndColor = System.Drawing.Color.DarkSeaGreen;
			this.gradientPanel1.GradientAngle = 45;
			this.gradientPanel1.GradientInset = 1;
			this.gradientPanel1.Location = new System.Drawing.Point(0, 0);
			this.gradientPanel1.Name = "gradientPanel1";
			this.gradientPanel1.ShadowColor = System.Drawing.Color.DarkGray;
			this.gradientPanel1.ShadowWidth = 0;
			this.gradientPanel1.Size = new System.Drawing.Size(600, 300);
			this.gradientPanel1.StartColor = System.Drawing.Color.Honeydew;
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
			this.descriptionLabel.Size = new System.Drawing.Size(222, 13);
			this.descriptionLabel.TabIndex = 5;
			this.descriptionLabel.Text = "IdNetworkStateChangedScheduleDescription";
			// 
			// _whatLabel
			// 
			this._whatLabel.AutoSize = true;
			this._whatLabel.BackColor = System.Drawing.Color.Transparent;
			this._whatLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._whatLabel.Location = new System.Drawing.Point(20, 125);
			this._whatLabel.Name = "_whatLabel";
			this._whatLabel.Size = new System.Drawing.Size(127, 13);
			this._whatLabel.TabIndex = 3;
			this._whatLabel.Text = "IdPerformWhatAction";
			// 
			// setLink
			// 
			this.setLink.AutoSize = true;
			this.setLink.BackColor = System.Drawing.Color.Transparent;
			this.setLink.Location = new System.Drawing.Point(20, 172);
			this.setLink.Name = "setLink";
			this.setLink.Size = new System.Drawing.Size(115, 13);
			this.setLink.TabIndex = 2;
			this.setLink.TabStop = true;
			this.setLink.Text = "IdSetNetworkToDialog";
			this.setLink.Click += new System.EventHandler(this.OnSetLinkClick);
			// 
			// getLink
			// 
			this.getLink.AutoSize = true;
			this.getLink.BackColor = System.Drawing.Color.Transparent;
			this.getLink.Location = new System.Drawing.Point(20, 149);
			this.getLink.Name = "getLink";
			this.getLink.Size = new System.Drawing.Size(126, 13);
			this.getLink.TabIndex = 1;
			this.getLink.TabStop = true;
			this.getLink.Text = "IdGetDialogFromNetwork";
			this.getLink.Click += new System.EventHandler(this.OnGetLinkClick);
			// 
			// _stateChangedLabel
			// 
			this._stateChangedLabel.AutoSize = true;
			this._stateChangedLabel.BackColor = System.Drawing.Color.Transparent;
			this._stateChangedLabel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._stateChangedLabel.Location = new System.Drawing.Point(20, 20);
			this._stateChangedLabel.Name = "_stateChangedLabel";
			this._stateChangedLabel.Size = new System.Drawing.Size(175, 16);
			this._stateChangedLabel.TabIndex = 0;
			this._stateChangedLabel.Text = "IdNetworkStateChanged";
			// 
			// SetGetNetworkPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.gradientPanel1);
			this.DoubleBuffered = true;
			this.Name = "SetGetNetworkPanel";
			this.Size = new System.Drawing.Size(600, 300);
			this.gradientPanel1.ResumeLayout(false);
			this.gradientPanel1.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
