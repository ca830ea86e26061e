/*
 * Shows a dialog in which the user picks a pause value on a spinner, and returns that value in
 * tenths as an integer. The designer sets the spinner to one decimal place, steps of 0.1, and a
 * range from 1 to 10. The parameterless constructor builds the controls. The full constructor then
 * sets the window caption, the label, the starting value and the localized OK and Cancel texts.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Teltetia.Gui.Controls
{
	/// <summary>
	/// A class to obtain Micerphone Emergency pause value
	/// </summary>
	public class EmergencyPauseInputBox : BaseWindowView
	{
		#region Internal Properties

        private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label _label;
		private System.Windows.Forms.Button _okButton;
		private System.Windows.Forms.Button _cancelButton;
        private NumericUpDown uxpPause;
        
		#endregion

		#region Initialization

        /// <summary>
        /// Constructor
        /// </summary>
		public EmergencyPauseInputBox()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		/// <summary>
		/// Constructor.
		/// </summary>
        ///<param name="windowText">text of this window</param>
        ///<param name="labelText">text on the label</param>
		///<param name="defaultValue">default input value</param>
		public EmergencyPauseInputBox(
            string windowText, 
            string labelText, 
            float defaultValue) : this()
		{
            this.Text = windowText;
            _label.Text = labelText;
            // NumericUpDown.Value throws ArgumentOutOfRangeException outside Minimum..Maximum, so
            // defaultValue must lie between 1 and 10.
            uxpPause.Value = (decimal)defaultValue;
			_okButton.Text = Teltetia.Resource.Resources.IdOK;
			_cancelButton.Text = Teltetia.Resource.Resources.IdCancel;
		}

        #endregion

        public int Pause
        {
            // Scales the one-decimal value to tenths, so 2.5 becomes 25. Results range from 10 to
            // 100.
            get { return (Int32)(uxpPause.Value * 10);   }
        }

		#region Overrides

		#region Dispose

		/// <summary>
		/// Release system resources
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#endregion

		#endregion

		#region Component Designer

		/// <summary>
		/// Required method for DLL support - modify contents with code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this._label = new System.Windows.Forms.Label();
            this._okButton = new System.Windows.Forms.Button();
            this._cancelButton = new System.Windows.Forms.Button();
            this.uxpPause = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.uxpPause)).BeginInit();
            this.SuspendLayout();
            // 
            // _label
            // 
            this._label.AutoSize = true;
            this._label.Location = new System.Drawing.Point(12, 15);
            this._label.Name = "_label";
            this._label.Size = new System.Drawing.Size(15, 13);
            this._label.TabIndex = 0;
            this._label.Text = "#";
            // 
            // _okButton
            // 
            this._okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._okButton.Location = new System.Drawing.Point(243, 11);
            this._okButton.Name = "_okButton";
            this._okButton.Size = new System.Drawing.Size(80, 24);
            this._okButton.TabIndex = 2;
            this._okButton.Text = "#";
            // 
            // _cancelButton
            // 
            this._cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._cancelButton.Location = new System.Drawing.Point(243, 40);
            this._cancelButton.Name = "_cancelButton";
            this._cancelButton.Size = new System.Drawing.Size(80, 24);
            this._cancelButton.TabIndex = 3;
            this._cancelButton.Text = "#";
            // 
            // uxpPause
            // 
            this.uxpPause.DecimalPlaces = 1;
            this.uxpPause.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.uxpPause.Location = new System.Drawing.Point(15, 31);
            this.uxpPause.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.uxpPause.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.uxpPause.Name = "uxpPause";
            this.uxpPause.Size = new System.Drawing.Size(222, 21);
            this.uxpPause.TabIndex = 4;
            this.uxpPause.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // EmergencyPauseInputBox
            // 
            this.AcceptButton = this._okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._cancelButton;
            this.ClientSize = new System.Drawing.Size(335, 76);
            this.Controls.Add(this.uxpPause);
            this.Controls.Add(this._cancelButton);
            this.Controls.Add(this._okButton);
            this.Controls.Add(this._label);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EmergencyPauseInputBox";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "#";
            ((System.ComponentModel.ISupportInitialize)(this.uxpPause)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion
	}
}
