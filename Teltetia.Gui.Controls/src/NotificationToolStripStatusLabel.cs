using System;
using System.Windows.Forms;

namespace Teltetia.Gui.Controls
{
    /// <summary>
    /// Display a transient alert in the status bar.
    /// </summary>
    public class NotificationToolStripStatusLabel : FlashingToolStripStatusLabel
    {
        /// <summary>
        /// Utilize the text change method to begin flashing a status bar that we only care
        /// to show the user "you should pay attention here now".
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            StartFlashing();
        }

        /// <summary>
        /// On click, stop the flashing.
        /// </summary>
        /// <param name="e">Parameters.</param>
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            StopFlashing();
        }
    }
}
