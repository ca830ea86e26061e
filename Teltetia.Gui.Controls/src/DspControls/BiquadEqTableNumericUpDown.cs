/*
 * Hides the inner edit box while the control is disabled, so OnPaint draws an empty text-box
 * frame, or a back-colour fill, where the value would be.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Drawing;

namespace Teltetia.Gui.Controls.DspControls
{
    /// <summary>
    /// A NumericUpDown control with its own separate TextBox to handle the
    /// Enabled state gracefully.
    /// </summary>
    public class BiquadEqTableNumericUpDown : NumericUpDown
    {
        private TextBox textBoxControl;

        /// <summary>
        /// Initialises this parameter display.
        /// </summary>
        public BiquadEqTableNumericUpDown()
        {
            // Takes the second child control as the edit box; the cast throws if it isn't a
            // TextBox.
            textBoxControl = (TextBox)Controls[1];
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (!textBoxControl.Visible)
            {
                // Falls back to a plain fill where visual styles can't draw text boxes.
                if (TextBoxRenderer.IsSupported)
                    TextBoxRenderer.DrawTextBox(e.Graphics, this.ClientRectangle, TextBoxState.Normal);
                else
                    e.Graphics.FillRectangle(new SolidBrush(this.BackColor), this.ClientRectangle);
            }
        }

        protected override void OnEnabledChanged(System.EventArgs e)
        {
            base.OnEnabledChanged(e);

            textBoxControl.Visible = this.Enabled;
        }
    }
}
