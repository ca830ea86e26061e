using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;

using Teltetia.Gui.Base;

namespace Teltetia.Gui.Base
{
    [Designer(typeof(PropertyTabButtonDesigner))]
    [ToolboxItem(false)]
    public class PropertyTabButton : FlatButton
    {
        /// <summary>
        /// Gets a value indicating whether focus rectangles
        /// should be shown on the button.
        /// </summary>
        protected override bool ShowFocusCues
        {
            get { return false; }
        }
    }
    /// <summary>
    /// Every point on a tab button is passed to the button in the designer, so a click switches
    /// pages instead of selecting the button.
    /// </summary>
    public class PropertyTabButtonDesigner : ControlDesigner
    {
        protected override bool GetHitTest(Point point)
        {
            return true;
        }
    }
}
