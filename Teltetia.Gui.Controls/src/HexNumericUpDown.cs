using System;
using System.Text;
using System.Windows.Forms;

namespace Teltetia.Gui.Controls
{
    /// <summary>
    /// A customized Numeric Up/Down control that is specifically for hexadecimal values.
    /// This is mostly used for the function ID's.
    /// </summary>
    public class HexNumericUpDown : NumericUpDown
    {
        ushort digits;

        /// <summary>
        /// Constructor.
        /// </summary>
        public HexNumericUpDown()
        {
            base.Hexadecimal = true;
        }

        /// <summary>
        /// Sets the number of hexadecimal digits shown.
        /// </summary>
        public ushort Digits
        {
            set
            {
                digits = value;
            }
        }

        /// <summary>
        /// Only ever show Hex numbers.
        /// </summary>
        public bool Hexadecimal
        {
            get
            {
                return true;
            }
            set
            {
                base.Hexadecimal = true;
            }
        }

        /// <summary>
        /// Update the displayed text with a fixed number of hexadecimal digits.
        /// </summary>
        protected override void UpdateEditText()
        {
            StringBuilder sb = new StringBuilder();
            // Text is padded to exactly Digits hex digits; higher digits are dropped, so Digits 2
            // with value 0x1A3 shows A3.
            ushort[] digs = new ushort[digits];
            decimal val = base.Value;

            for (int i = 0; i < digits; i++)
            {
                // The value is split into base-16 digits from least significant up, then written
                // most significant first.
                digs[i] = (ushort)(val % 16);
                val /= 16;
            }

            for (int i = digits - 1; i >= 0; i--)
            {
                sb.Append(String.Format("{0:X}", digs[i]));
            }

            Text = sb.ToString();
        }
    }
}
