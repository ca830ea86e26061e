/*
 * Shared colours for traffic-light status displays; the fields are public and writable, so a
 * change here affects every later reader.
 */
namespace Teltetia.Gui
{
    ///<summary>Contains static display colors for "traffic light" style UI elements.</summary>
    public static class TrafficLightColors
    {
        public static System.Drawing.Color RedColor = System.Drawing.Color.Tomato;
        public static System.Drawing.Color OrangeColor = System.Drawing.Color.SandyBrown;
        /// <summary>
        /// A pale yellow: opaque, with red 255, green 255 and blue 128.
        /// </summary>
        public static System.Drawing.Color YellowColor = System.Drawing.Color.FromArgb(255, 255, 128);
        public static System.Drawing.Color GreenColor = System.Drawing.Color.Chartreuse;
        public static System.Drawing.Color NeutralColor = System.Drawing.Color.White;
    }
}
