/*
 * Draws one-pixel lines in a chosen color and style along selected edges of a panel. Each property
 * setter stores its value and invalidates the panel, so the next OnPaint redraws with it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Teltetia.Gui.Controls
{
    /// <summary>
    /// This class provides a custom panel on which you can edit borders.
    /// </summary>
    public class CustomBorderedPanel : Panel
    {
        Color _borderColor = Color.Black;

        public Color BorderColor
        {
            get { return this._borderColor; }
            set 
            { 
                this._borderColor = value;
                this.Invalidate();
            }
        }

        Border3DSide _borderSides = Border3DSide.Top | Border3DSide.Bottom;

        public Border3DSide BorderSides
        {
            get { return this._borderSides; }
            set 
            { 
                this._borderSides = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Starts at ButtonBorderStyle.None, the enum's zero value, so no line shows until a style
        /// is assigned, even though Top and Bottom are selected by default.
        /// </summary>
        ButtonBorderStyle _borderStyle;

        public ButtonBorderStyle PaintedBorderStyle
        {
            get { return this._borderStyle; }
            set 
            { 
                this._borderStyle = value;
                this.Invalidate();
            }
        }
  

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Each selected side becomes width 1 and each unselected side width 0. With the
            // default Top | Bottom, only the top and bottom lines are drawn.
            int borderLeftWidth = ((BorderSides & Border3DSide.Left) > 0) ? 1 : 0;
            int borderTopWidth = ((BorderSides & Border3DSide.Top) > 0) ? 1 : 0;
            int borderRightWidth = ((BorderSides & Border3DSide.Right) > 0) ? 1 : 0;
            int borderBottomWidth = ((BorderSides & Border3DSide.Bottom) > 0) ? 1 : 0;
            // The border follows the client rectangle, so a partial repaint draws the lines along
            // the panel edges rather than around the invalidated area.
            ControlPaint.DrawBorder(e.Graphics, this.ClientRectangle,
                BorderColor,borderLeftWidth, PaintedBorderStyle,
                BorderColor,borderTopWidth, PaintedBorderStyle,
                BorderColor,borderRightWidth,PaintedBorderStyle,  
                BorderColor,borderBottomWidth, PaintedBorderStyle);
        }
    }
}
