using System.Drawing.Drawing2D;
using System.Windows.Forms;



namespace Teltetia.Gui.Controls.DevicePanels
{
    /// <summary>
    /// Event handler for the knob change.
    /// </summary>
    /// <param name="index">The index (lowest allocated integer is 0).</param>
    public delegate void KnobFaderChangedEventHandler(int index, double value);

}
