/*
 * Hosts a CheckBox in a tool strip and re-raises its CheckedChanged as this item's own event, with
 * this item as sender, so subscribers need not reach the inner control.
 */
using System;
using System.Windows.Forms;

namespace Teltetia.Gui.Controls
{
    /// <summary>
    /// A check box hosted in a tool strip.
    /// </summary>
    public class ToolStripCheckBox : ToolStripControlHost
    {
        public event EventHandler CheckedChanged;

        public ToolStripCheckBox()
            : base(new CheckBox())
        {
            // Transparent so the strip's background shows behind the box.
            CheckBox.BackColor = System.Drawing.Color.Transparent;
            CheckBox.CheckedChanged += OnCheckBoxCheckedChanged;
        }

        public CheckBox CheckBox
        {
            get { return (CheckBox)Control; }
        }

        public bool Checked
        {
            get { return CheckBox.Checked; }
            set { CheckBox.Checked = value; }
        }

        private void OnCheckBoxCheckedChanged(object sender, EventArgs e)
        {
            if (CheckedChanged != null)
            {
                CheckedChanged(this, e);
            }
        }
    }
}
