/*
 * Edits an IPv4 address as four borderless text boxes with three dot labels between them, all
 * placed by LayoutFields whenever size, font, border or auto height change. Keystrokes go through
 * OnFieldKeyPress, which filters characters and moves focus between fields. Each text change goes
 * through OnFieldTextChanged, which caps a field at 255, advances after three digits and then
 * raises FieldChangedEvent and the control's own TextChanged. Values are read back through
 * GetFieldValue, which reads an empty or unparsable field as 0, so GetAddressBytes yields four
 * bytes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Windows.Forms;

namespace Teltetia.Win32Controls
{
    /// <summary>
    /// Raised when one of the four fields of an IPAddressControl changes.
    /// </summary>
    public class FieldChangedEventArgs : EventArgs
    {
        private int fieldIndex;
        private string text;

        /// <summary>
        /// fieldIndex is the 0-based position read from the field's Tag; text is the field's raw
        /// text, which may be empty.
        /// </summary>
        public FieldChangedEventArgs(int fieldIndex, string text)
        {
            this.fieldIndex = fieldIndex;
            this.text = text;
        }

        public int FieldIndex
        {
            get { return fieldIndex; }
        }

        public string Text
        {
            get { return text; }
        }
    }

    /// <summary>
    /// Edits an IPv4 address as four fields of 0 to 255. Typing a '.' or filling a field with three
    /// digits moves to the next field; an empty field reads as 0.
    /// </summary>
    public class IPAddressControl : UserControl
    {
        private const int FieldCount = 4;

        /// <summary>
        /// The dot array is one shorter than the field array; dots[i] is placed right of fields[i].
        /// </summary>
        private readonly TextBox[] fields = new TextBox[FieldCount];
        private readonly Label[] dots = new Label[FieldCount - 1];
        private bool allowInternalTab = false;
        private bool autoHeight = true;
        private bool readOnly = false;
        private BorderStyle borderStyle = BorderStyle.Fixed3D;

        public event EventHandler<FieldChangedEventArgs> FieldChangedEvent;

        public IPAddressControl()
        {
            SuspendLayout();
            for (int i = 0; i < FieldCount; i++)
            {
                TextBox field = new TextBox();
                field.BorderStyle = BorderStyle.None;
                field.MaxLength = 3;
                field.TextAlign = HorizontalAlignment.Center;
                field.Tag = i;
                field.KeyPress += OnFieldKeyPress;
                field.TextChanged += OnFieldTextChanged;
                field.Leave += OnFieldLeave;
                fields[i] = field;
                Controls.Add(field);

                if (i < FieldCount - 1)
                {
                    Label dot = new Label();
                    dot.Text = ".";
                    dot.AutoSize = false;
                    dot.TextAlign = ContentAlignment.BottomCenter;
                    dot.BackColor = Color.Transparent;
                    dots[i] = dot;
                    Controls.Add(dot);
                }
            }
            BackColor = SystemColors.Window;
            // Copied from the field so that the base border and the value LayoutFields reads agree
            // from the start.
            base.BorderStyle = borderStyle;
            Size = new Size(90, 21);
            ResumeLayout(false);
            LayoutFields();
        }

        #region Properties

        public bool AllowInternalTab
        {
            get { return allowInternalTab; }
            set
            {
                allowInternalTab = value;
                foreach (TextBox box in fields)
                {
                    // Every box gets the same TabStop, so Tab stops at all four fields or at none.
                    box.TabStop = value;
                }
            }
        }

        public bool AutoHeight
        {
            get { return autoHeight; }
            set
            {
                autoHeight = value;
                LayoutFields();
            }
        }

        public new BorderStyle BorderStyle
        {
            get { return borderStyle; }
            set
            {
                borderStyle = value;
                // Also kept in the field because LayoutFields adds 4 pixels of height for any
                // border other than None.
                base.BorderStyle = value;
                LayoutFields();
            }
        }

        public bool ReadOnly
        {
            get { return readOnly; }
            set
            {
                readOnly = value;
                foreach (TextBox box in fields)
                {
                    box.ReadOnly = value;
                    box.BackColor = BackColor;
                }
            }
        }

        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get
            {
                // Fields are joined as they stand, so empty fields give empty parts, e.g.
                // "10..0.1".
                return String.Join(".", new string[] { fields[0].Text, fields[1].Text, fields[2].Text, fields[3].Text });
            }
            set
            {
                // A null value clears all four fields, parts past the fourth are dropped and
                // missing ones are left empty, e.g. "10.1" gives "10", "1", "", "". Each field
                // whose text changes passes through OnFieldTextChanged, so values above 255 are
                // capped and FieldChangedEvent is raised per field.
                string[] parts = (value ?? String.Empty).Split('.');
                for (int i = 0; i < FieldCount; i++)
                {
                    fields[i].Text = (i < parts.Length) ? parts[i].Trim() : String.Empty;
                }
            }
        }

        #endregion

        #region Address access

        public byte[] GetAddressBytes()
        {
            byte[] bytes = new byte[FieldCount];
            for (int i = 0; i < FieldCount; i++)
            {
                bytes[i] = GetFieldValue(i);
            }
            return bytes;
        }

        public void SetAddressBytes(byte[] bytes)
        {
            for (int i = 0; i < FieldCount; i++)
            {
                // A null or short array fills the remaining fields with "0"; bytes past the
                // fourth, such as the rest of an IPv6 address, are ignored.
                fields[i].Text = (bytes != null && i < bytes.Length) ? bytes[i].ToString() : "0";
            }
        }

        public IPAddress GetAddress()
        {
            return new IPAddress(GetAddressBytes());
        }

        public void SetAddress(IPAddress address)
        {
            SetAddressBytes(address != null ? address.GetAddressBytes() : null);
        }

        #endregion

        #region Implementation

        private byte GetFieldValue(int index)
        {
            int value;
            if (Int32.TryParse(fields[index].Text, out value))
            {
                // "-5" reads as 0 and "300" as 255; empty or non-numeric text falls through to 0.
                return (byte)Math.Max(0, Math.Min(255, value));
            }
            return 0;
        }

        private void OnFieldKeyPress(object sender, KeyPressEventArgs e)
        {
            TextBox field = (TextBox)sender;
            int index = (int)field.Tag;

            if (e.KeyChar == '.')
            {
                e.Handled = true;
                // '.' is never inserted. Focus moves on only when the field has text, the
                // selection does not cover all of it and a next field exists, so a '.' on an empty
                // or fully selected field stays put.
                if (field.TextLength > 0 && field.SelectionLength < field.TextLength && index < FieldCount - 1)
                {
                    fields[index + 1].Focus();
                    fields[index + 1].SelectAll();
                }
            }
            else if (e.KeyChar == (char)Keys.Back)
            {
                // Backspace at the very start with no selection steps to the end of the previous
                // field instead of deleting.
                if (field.SelectionStart == 0 && field.SelectionLength == 0 && index > 0)
                {
                    e.Handled = true;
                    fields[index - 1].Focus();
                    fields[index - 1].SelectionStart = fields[index - 1].TextLength;
                }
            }
            else if (!Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        private void OnFieldTextChanged(object sender, EventArgs e)
        {
            TextBox field = (TextBox)sender;
            int index = (int)field.Tag;

            int value;
            // Writing "255" raises TextChanged again, and that nested call does the advance and
            // the events; returning keeps this call from doing them twice. Typing "300" shows
            // "255" and moves on.
            if (Int32.TryParse(field.Text, out value) && value > 255)
            {
                field.Text = "255";
                field.SelectionStart = field.TextLength;
                return;
            }

            // Only a focused field advances, so text set through Text or SetAddressBytes does not
            // move focus.
            if (field.Focused && field.TextLength == 3 && index < FieldCount - 1)
            {
                fields[index + 1].Focus();
                fields[index + 1].SelectAll();
            }

            if (FieldChangedEvent != null)
            {
                FieldChangedEvent(this, new FieldChangedEventArgs(index, field.Text));
            }
            OnTextChanged(EventArgs.Empty);
        }

        private void OnFieldLeave(object sender, EventArgs e)
        {
            TextBox field = (TextBox)sender;
            int value;
            // Rewrites the number in its plain form when focus leaves, e.g. "007" becomes "7";
            // empty or unparsable text is left as it is.
            if (Int32.TryParse(field.Text, out value) && field.Text != value.ToString())
            {
                field.Text = value.ToString();
            }
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            BackColor = Enabled ? SystemColors.Window : SystemColors.Control;
            foreach (TextBox field in fields)
            {
                field.BackColor = BackColor;
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            LayoutFields();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            LayoutFields();
        }

        private void LayoutFields()
        {
            // Base-class construction can raise size or font changes before the constructor fills
            // the array, so layout waits until the last box exists.
            if (fields[FieldCount - 1] == null)
            {
                return;
            }
            if (autoHeight)
            {
                int height = fields[0].PreferredHeight + (borderStyle == BorderStyle.None ? 0 : 4);
                // Setting Height raises OnSizeChanged, which calls back in with the height already
                // right and does the placement, so returning here avoids a second pass. A
                // PreferredHeight of 17 with a border gives 21.
                if (Height != height)
                {
                    Height = height;
                    return;
                }
            }

            int dotWidth = 6;
            int width = ClientSize.Width;
            // Each field gets an equal share of what is left after three 6-pixel dots, at least 8.
            // A client width of 86 gives (86 - 18) / 4 = 17, fields at 0, 23, 46, 69 and dots at
            // 17, 40, 63; any remainder stays unused on the right.
            int fieldWidth = Math.Max(8, (width - dotWidth * (FieldCount - 1)) / FieldCount);
            int top = Math.Max(0, (ClientSize.Height - fields[0].Height) / 2);
            int left = 0;
            for (int i = 0; i < FieldCount; i++)
            {
                fields[i].SetBounds(left, top, fieldWidth, fields[i].Height);
                left += fieldWidth;
                if (i < FieldCount - 1)
                {
                    dots[i].SetBounds(left, 0, dotWidth, ClientSize.Height);
                    left += dotWidth;
                }
            }
        }

        #endregion
    }
}
