using System.Windows.Forms;
using System.Drawing;

namespace Teltetia.Gui.Controls
{
    public class AutoEllipsisGroupBox : GroupBox
    {
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            this.InvokePaintBackground(this, e);
            // The base painting is covered with the background and the themed group box is drawn with an end ellipsis, so a
            // title wider than the box is shortened instead of clipped.
            System.Windows.Forms.GroupBoxRenderer.DrawGroupBox(e.Graphics, this.ClientRectangle, this.Text, this.Font, this.ForeColor, System.Windows.Forms.TextFormatFlags.EndEllipsis, Enabled ? System.Windows.Forms.VisualStyles.GroupBoxState.Normal : System.Windows.Forms.VisualStyles.GroupBoxState.Disabled);
        }
    }
}
