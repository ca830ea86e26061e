/*
 * Draws a black panel with its Text in the chosen colour and a border whose colour depends on
 * focus. While the timer runs, the text slides leftward across the panel in a repeating marquee.
 * StartScroll places the text at the right edge and starts the timer. Each tick moves the shared
 * _left offset one pixel left and invalidates the control, and OnPaint then redraws background,
 * text and border in that order. When the timer is stopped the text is drawn centred instead.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using System.Drawing;

#endregion

namespace Teltetia.Gui.Controls
{
    public class ScrollingControl : System.Windows.Forms.Control
    {
        #region Constants
        /// <summary>
        /// At 33 ms the timer fires about 30 times a second, and each tick moves the text one
        /// pixel, so the text scrolls at roughly 30 pixels per second.
        /// </summary>
        private const int TIMER_INTERVAL = 33;  // Interval in milliseconds
        #endregion        

        #region Private Fields
        private System.ComponentModel.IContainer components;
        #endregion 

        #region Protected Fields
        protected System.Windows.Forms.Timer _timer;
        /// <summary>
        /// Pixel position of the text's left edge while scrolling. StartScroll and the wrap in
        /// OnTimerTick set it to the client width, and each tick lowers it by one, so it goes
        /// negative as the text leaves on the left.
        /// </summary>
        protected int _left;
        protected Color _textColour = Color.White;
        protected SolidBrush _brush = new SolidBrush(Color.White);  // Needed to specify text colour to DrawString        
        #endregion 

        #region Constructors
        public ScrollingControl()
        {
            // To prevent flickering
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            // Painting everything in WM_PAINT into an off-screen buffer means the per-tick
            // Invalidate calls do not show an erase-then-draw flash.
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            
            _timer = new System.Windows.Forms.Timer();
            _timer.Interval = TIMER_INTERVAL;
            // This is a Windows Forms timer, so ticks run on the UI thread and OnTimerTick can
            // change _left and call Invalidate directly.
            _timer.Tick += new System.EventHandler(OnTimerTick);

            // Required for Windows.Forms Class Composition Designer support
            InitializeComponent();
        }
        #endregion 

        #region Destructor
        /// <summary>
        /// Disposes the timer and brush and sets both to null. Call it only once the control is
        /// finished with, since IsScrolling, StartScroll, StopScroll and DrawText all read _timer.
        /// </summary>
        public void ReleaseEventHandlers()
        {
            if (_timer != null)
            {
                _timer.Dispose();
                _timer = null;
            }
            if (_brush != null)
            {
                _brush.Dispose();
                _brush = null;
            }
        }
        #endregion 

        #region Public Methods
        public virtual Color TextColor
        {
            get { return _textColour; }
            // Only a real change replaces the brush, so setting the same colour neither allocates
            // a brush nor repaints. DrawText paints with the new SolidBrush, and Invalidate makes
            // the change show at once.
            set
            {
                if (_textColour != value)
                {
                    if (_brush != null)
                    {
                        _brush.Dispose();
                    }
                    _textColour = value;

                    if (_brush != null)
                    {
                        _brush.Dispose();
                        _brush = null;
                    }

                    _brush = new SolidBrush(value);
                    Invalidate();
                }
            }
        }

        public bool IsScrolling
        {
            get { return _timer.Enabled; }
        }

        public virtual void StartScroll()
        {
            // Starting at the client width puts the text just beyond the right edge, so it slides
            // in from the right on the first ticks.
            _left = ClientRectangle.Width;
            _timer.Start();
        }

        public virtual void StopScroll()
        {
            _timer.Stop();
            // Repainting after the stop makes DrawText take its non-scrolling branch and show the
            // text centred.
            Invalidate(ClientRectangle);
        }
        #endregion

        #region Protected Methods
        protected void DrawBackground(Graphics g, Rectangle r)
        {
            g.FillRectangle(Brushes.Black, r);
        }

        protected void DrawBorder(Graphics g, Rectangle r)
        {
            if (Focused)
            {
                ControlPaint.DrawBorder(g,
                    r,
                    SystemColors.ActiveBorder,
                    ButtonBorderStyle.Solid);
            }
            else
            {
                ControlPaint.DrawBorder(g,
                    r,
                    SystemColors.InactiveBorder,
                    ButtonBorderStyle.Solid);
            }
        }

        /// <summary>
        /// The x position depends on the timer state: _left while scrolling, otherwise half the
        /// client width minus half the text width. The y position centres the text vertically; for
        /// a 20-pixel-high rectangle and 14-pixel-high text it is 10 - 7 = 3.
        /// </summary>
        protected void DrawText(Graphics g, Rectangle r)
        {
            SizeF size = g.MeasureString(Text, Font);

            if (_timer.Enabled)
            {
                // Scrolling
                g.DrawString(
                    Text,
                    Font,
                    _brush,
                    _left,
                    r.Height / 2 - size.Height / 2);
            }
            else
            {
                // Not scrolling
                g.DrawString(
                    Text,
                    Font,
                    _brush,
                    (ClientRectangle.Width / 2) - size.Width / 2,
                    r.Height / 2 - size.Height / 2);
            }
        }
        #endregion 
        
        #region Event Handling
        protected void OnTimerTick(System.Object sender, System.EventArgs e)
        {
            // With empty text, the tick leaves the offset unchanged and nothing is repainted.
            if (Text.Length > 0)
            {
                // The Graphics is created only to measure the text width, and it is disposed after
                // the invalidate.
                Graphics g = CreateGraphics();
                SizeF size = g.MeasureString(Text, Font);

                // The text has fully left the control only once its right edge, _left plus its
                // width, is below zero. For example, with a 200-pixel-wide control and 50-pixel
                // text, _left steps from 200 down to -51 over 251 ticks and then resets to 200.
                if (_left + size.Width < 0)
                {
                    _left = ClientRectangle.Width;
                }
                else
                {
                    _left--;
                }
                Invalidate(ClientRectangle);
                g.Dispose();
            }
        }

        /// <summary>
        /// The border is drawn last so it sits on top of any text that scrolls under the control's
        /// edges.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            DrawBackground(e.Graphics, ClientRectangle);
            DrawText(e.Graphics, new Rectangle(
                ClientRectangle.X,
                ClientRectangle.Y,
                ClientRectangle.Width,
                ClientRectangle.Height));
            DrawBorder(e.Graphics, ClientRectangle);
        }
        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion 

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
