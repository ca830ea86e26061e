/*
 * Turns a radio button into a flat, owner-painted button that also reports when the user starts
 * dragging it. A left single press checks the button through PerformClick and marks the mouse as
 * held. While the button stays held and the pointer is inside, every mouse move raises
 * TabDragStart; releasing the button or leaving the control ends that state. Painting lets the
 * base draw the flat look, then adds a one-pixel border whenever the pointer is over the button or
 * it is checked.
 */
namespace Teltetia.Gui.Base
{
    using System;
    using System.Windows.Forms;
    using System.Drawing.Drawing2D;
    using System.Drawing;

    public class FlatButton : RadioButton
    {
        /// <summary>
        /// Raised on each mouse move during a held left press inside the button, not once per drag,
        /// with the button itself as sender.
        /// </summary>
        public event EventHandler TabDragStart;

        // State tracking fields
        //------------------------------------------------------------------------
        private bool _mouseInButton = false;
        /// <summary>
        /// Set by a left single press and cleared on release or when the pointer leaves; together
        /// with _mouseInButton it gates TabDragStart.
        /// </summary>
        private bool _mouseDown = false;

        //------------------------------------------------------------------------
        public FlatButton()
            : base()
        {
            // Remove all Windows styling
            //----------------------------------------
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            Checked = false;
            // Appearance.Button makes the radio button draw as a push button that stays pressed
            // while checked, using the CheckedBackColor set below.
            Appearance = Appearance.Button;
            BackColor = Color.Transparent;
            Font = new Font("Tahoma", 8.0f, FontStyle.Regular, GraphicsUnit.Point);
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderSize = 0;
            FlatAppearance.CheckedBackColor = Color.NavajoWhite;
            FlatAppearance.MouseOverBackColor = Color.PapayaWhip;
            FlatAppearance.MouseDownBackColor = Color.Wheat;
            FlatAppearance.BorderColor = Color.Navy;
            ImageAlign = ContentAlignment.TopCenter;
            TextAlign = ContentAlignment.BottomCenter;
            AutoSize = false;


            // Used to capture mouse movements - for click and drag
            //----------------------------------------------------------------------
            MouseDown += new MouseEventHandler(OnButtonMouseDown);
            MouseMove += new MouseEventHandler(OnButtonMouseMove);
            MouseUp += new MouseEventHandler(OnButtonMouseUp);
        }

        //------------------------------------------------------------------------
        private void OnButtonMouseDown(object sender, MouseEventArgs e)
        {
            // Double clicks and other mouse buttons are ignored, so they neither check the button
            // nor arm a drag.
            if ((e.Button == MouseButtons.Left) &&
                (e.Clicks == 1))
            {
                // Remember for later when mouse moves
                _mouseDown = true;

                // For a Radio button, this does pretty much what we want
                PerformClick();
            }
        }

        //------------------------------------------------------------------------
        private void OnButtonMouseMove(object sender, MouseEventArgs e)
        {
            if (_mouseDown && _mouseInButton)
            {
                if (TabDragStart != null)
                    TabDragStart(this, new EventArgs());
            }
        }

        //------------------------------------------------------------------------
        private void OnButtonMouseUp(object sender, MouseEventArgs e)
        {
            // Released the mouse button
            _mouseDown = false;
        }

        //------------------------------------------------------------------------
        protected override void OnMouseEnter(EventArgs e)
        {
            // Update state
            _mouseInButton = true;

            // Let base class fire standard events
            base.OnMouseEnter(e);
        }

        //------------------------------------------------------------------------
        protected override void OnMouseLeave(EventArgs e)
        {
            // Update state
            _mouseInButton = false;
            // Clearing the press here means a drag cannot start once the pointer has left, even if
            // the button is still held when the pointer comes back.
            _mouseDown = false;

            // Let base class fire standard events
            base.OnMouseLeave(e);
        }

        //------------------------------------------------------------------------
        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);

            // Overdraw border if checked or mouse is over us
            if (_mouseInButton || Checked)
            {
                Pen pen = new Pen(FlatAppearance.BorderColor, 1);

                // Need to inset the last pixels to get a proper border
                Rectangle rect = this.ClientRectangle;
                // DrawRectangle with a one-pixel pen covers Width+1 by Height+1 pixels, so
                // subtracting 1 keeps the right and bottom edges inside; an 80-wide button gets
                // its right edge at column 79.
                pevent.Graphics.DrawRectangle(pen, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
                pen.Dispose();
            }
        }
    }

}
