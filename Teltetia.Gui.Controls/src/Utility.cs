using System;
using System.Drawing;
using System.Windows.Forms;

namespace Teltetia.Gui.Controls
{
    public class Utility
    {
        /// <summary>
        /// Rounds the value up to the nearest quarter.
        /// </summary>
        public static double RoundToNearestPoint25(double d)
        {
            // The value moves up from its floor in quarter steps until reached; for example 2.1
            // gives 2.25 and 2.0 stays 2.0.
            double dbase = System.Math.Floor(d);
            for (int i = 0; i < 4; i++)
            {
                if (d <= dbase)
                {
                    break;
                }
                dbase += 0.25;
            }

            return dbase;
        }

        /// <summary>
        /// Returns if the mouse event occurred inside the rect
        /// </summary>
        public static bool MouseInRect(MouseEventArgs e, RectangleF r)
        {
            // Edges count as inside, so a point exactly on the right or bottom edge returns true.
            if (r.Left <= e.X && r.Left + r.Width >= e.X && r.Top <= e.Y && r.Top + r.Height >= e.Y)
            {
                return true;
            }

            return false;
        }
    }
}
