/*
 * Paints a panel background as either a linear gradient or a solid colour, with an optional drop
 * shadow along the bottom and right edges. Each appearance property stores its value, clamps it
 * where a range applies, and requests a repaint through PerformInvalidate. OnPaint reuses a cached
 * gradient brush until the client rectangle changes and a cached solid brush until the start
 * colour changes, fills the clip area, then draws the shadow. The shadow's lighter outer colour is
 * derived from ShadowColor by the static HslToRgb helper.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;


namespace Teltetia.Gui.Base
{
    public class GradientPanel : Panel, IDisposable
    {
        #region Private Variables

        private Color _startColor = Color.White;
        private Color _endColor = Color.Black;
        private Color _shadowColor = Color.DarkGray;
        private Color _borderColor = Color.Black;
        /// <summary>
        /// Outer edge colour of the shadow, recomputed by the ShadowColor setter, so this initial
        /// Gray is replaced when the constructor assigns ShadowColor.
        /// </summary>
        private Color _shadowLightColor = Color.Gray;

        private int _gradientInset = 1;
        private int _angle = 0;
        private int _shadowWidth = 0;

        private bool _useGradient = true;

        /// <summary>
        /// Cached brushes, created lazily in OnPaint and rebuilt only when the size or start colour
        /// no longer matches.
        /// </summary>
        private LinearGradientBrush mGradientBrush = null;
        private SolidBrush mSolidBrush = null;
        private Pen mPen = null;

        #endregion

        #region Constructor
        private System.ComponentModel.IContainer components = null;

        public GradientPanel() : base()
        {
            // No need to repaint, the whole control is going to be covered anyway, so this gives a small performance enhancement
            //------------------------------------------------------------------------
            SetStyle(ControlStyles.DoubleBuffer, true); //Turn on double buffering. 
            SetStyle(ControlStyles.AllPaintingInWmPaint, true); //force windows to request a paint event when ever the control is invalidated. 
            // Opaque stops the base from erasing the background first; OnPaint fills the clip area
            // itself.
            SetStyle(ControlStyles.Opaque, true);
            SetStyle(ControlStyles.UserPaint, true);

            InitializeComponent();

            // This disables Double Buffering when the control is in Design Mode so we can see what we are doing
            if (!DesignMode)
            {
                DoubleBuffered = true;
            }

            this.UseGradient = true;

            // Assigning through the properties rather than the fields runs the ShadowColor setter,
            // which derives _shadowLightColor; before the handle exists PerformInvalidate does
            // nothing.
            this.StartColor = Color.White;
            this.EndColor = Color.Black;
            this.ShadowColor = Color.DarkGray;
            this.BorderColor = Color.Black;

            this.GradientInset = 1;
            this.GradientAngle = 0;
            this.ShadowWidth = 0;

            SetPaintVariables();

            // The one-pixel border comes from BorderStyle.FixedSingle; the shadow is drawn inside
            // the client area.
            this.BorderStyle = BorderStyle.FixedSingle;
            mPen = new Pen(_borderColor, 1.0f);
        }

        #endregion

        #region Members

        //----------------------------------------------------------------------
        public bool UseGradient
        {
            get { return _useGradient; }
            set
            {
                _useGradient = value;
                PerformInvalidate();
            }
        }

        //----------------------------------------------------------------------
        public Color StartColor
        {
            get { return _startColor; }
            set
            {
                _startColor = value;
                PerformInvalidate();
            }
        }

        //----------------------------------------------------------------------
        public Color EndColor
        {
            get { return _endColor; }
            set
            {
                _endColor = value;
                PerformInvalidate();
            }
        }

        //----------------------------------------------------------------------
        public Color BorderColor
        {
            get { return _borderColor; }
            set
            {
                _borderColor = value;
                PerformInvalidate();
            }
        }

        //----------------------------------------------------------------------
        public Color ShadowColor
        {
            get { return _shadowColor; }
            set
            {
                _shadowColor = value;
                // GetHue returns degrees, so dividing by 360 gives the 0-1 range HslToRgb expects,
                // and lightness is raised by a quarter. For DarkGray (169,169,169) saturation is 0
                // and lightness 0.663, giving 0.828 and a light colour of (211,211,211).
                _shadowLightColor = HslToRgb((double)_shadowColor.GetHue() / 360.0, (double)_shadowColor.GetSaturation(), (double)_shadowColor.GetBrightness() * 1.25);
                PerformInvalidate();
            }
        }

        //----------------------------------------------------------------------
        public int GradientInset
        {
            get { return _gradientInset; }
            set
            {
                if (value < 0)
                {
                    _gradientInset = 0;
                }
                else
                {
                    _gradientInset = value;
                }
                PerformInvalidate();
            }
        }

        //----------------------------------------------------------------------
        public int GradientAngle
        {
            get { return _angle; }
            set
            {
                // Values outside 0-360 are clamped to the nearest bound rather than wrapped, so
                // -10 becomes 0 and 400 becomes 360; the angle is passed straight to
                // LinearGradientBrush in OnPaint.
                if (value < 0)
                {
                    _angle = 0;
                }
                else if (value > 360)
                {
                    _angle = 360;
                }
                else
                {
                    _angle = value;
                }

                PerformInvalidate();
            }
        }

        //----------------------------------------------------------------------
        public int ShadowWidth
        {
            get { return _shadowWidth; }
            set
            {
                // A width of 0 turns the shadow off, because OnPaint draws it only for positive
                // widths.
                if (value < 0)
                {
                    _shadowWidth = 0;
                }
                else
                {
                    _shadowWidth = value;
                }
                PerformInvalidate();
            }
        }

        #endregion

        #region Methods

        //----------------------------------------------------------------------
        private void SetPaintVariables()
        {
        }

        //----------------------------------------------------------------------
        private void DisposePaintVariables()
        {
        }

        //----------------------------------------------------------------------------------------
        #region HSL ver

        //----------------------------------------------------------------------
        public static Color HslToRgb(Double hslh, Double hsls, Double hsll)
        {
            // Converts hue, saturation and lightness, each expected in 0-1, to an opaque RGB
            // colour using the usual two-bound HSL method; lightness 0 yields black and saturation
            // 0 yields a gray equal to the lightness.
            Double r = 0;
            Double g = 0;
            Double b = 0;

            if (hsll == 0)
            {
                r = g = b = 0;
            }
            else
            {
                if (hsls == 0)
                {
                    r = g = b = hsll; // Luminance
                }
                else
                {
                    Double temp2;
                    if (hsll <= 0.5)
                    {
                        temp2 = hsll * (1.0 + hsls);
                    }
                    else
                    {
                        temp2 = hsll + hsls - (hsll * hsls);
                    }

                    // temp2 is the upper and temp1 the lower bound each channel is interpolated
                    // between; for lightness 0.5 and saturation 1, temp2 is 1 and temp1 is 0.
                    Double temp1 = 2.0 * hsll - temp2;

                    // Red, green and blue sample the hue a third of a turn apart, and the loop
                    // wraps each shifted hue back into 0-1, so hue 0.9 gives a red position of
                    // 0.233.
                    Double[] temp3 = new Double[] { hslh + (1.0 / 3.0), hslh, hslh - (1.0 / 3.0) };
                    Double[] clr = new Double[] { 0, 0, 0 };

                    for (int i = 0; i < 3; i++)
                    {
                        if (temp3[i] < 0)
                        {
                            temp3[i] += 1.0;
                        }
                        if (temp3[i] > 1)
                        {
                            temp3[i] -= 1.0;
                        }
                        // Piecewise ramp: below 1/6 the channel rises from temp1 to temp2, up to
                        // 1/2 it holds temp2, up to 2/3 it falls back, and beyond that it stays at
                        // temp1.
                        if (((6.0 * temp3[i])) < 1.0)
                        {
                            clr[i] = temp1 + (temp2 - temp1) * temp3[i] * 6.0;
                        }
                        else if ((2.0 * temp3[i]) < 1.0)
                        {
                            clr[i] = temp2;
                        }
                        else if ((3.0 * temp3[i]) < 2.0)
                        {
                            clr[i] = temp1 + (temp2 - temp1) * ((2.0 / 3.0) - temp3[i]) * 6.0;
                        }
                        else
                        {
                            clr[i] = temp1;
                        }
                    }

                    r = clr[0];
                    g = clr[1];
                    b = clr[2];
                }
            }

            // Lightness above 1, as the 1.25 factor in ShadowColor can produce, would push
            // channels past 255, so each is capped at 1 before scaling; white gives 1.25 and ends
            // at 255.
            if (r > 1.0)
            {
                r = 1.0;
            }
            if (g > 1.0)
            {
                g = 1.0;
            }
            if (b > 1.0)
            {
                b = 1.0;
            }

            return Color.FromArgb((int)(255 * r), (int)(255 * g), (int)(255 * b));
        }
        #endregion
        //----------------------------------------------------------------------------------------

        //----------------------------------------------------------------------
        protected override void OnScroll(ScrollEventArgs se)
        {
            // Scrolling changes what is shown but not the client rectangle, so the whole panel is
            // invalidated to repaint the background.
            PerformInvalidate();
        }

        //----------------------------------------------------------------------
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (_useGradient)
            {
                //check to see if paint variables need remade, if so remake them
                if (mGradientBrush == null || mGradientBrush.Rectangle.Equals(ClientRectangle) == false)
                {
                    // The brush is sized to ClientRectangle, so a new size needs a new brush; when
                    // construction throws, the method returns and nothing is painted this pass.
                    try
                    {
                        mGradientBrush = new LinearGradientBrush(ClientRectangle, this._startColor, this._endColor, _angle);
                    }
                    catch
                    {
                        //control is probably too small!!!...do nothing
                        return;
                    }
                }
            }
            else
            {
                if (mSolidBrush == null || mSolidBrush.Color != this._startColor)
                {
                    mSolidBrush = new SolidBrush(_startColor);
                }
            }

            //draw gradient
            if (_useGradient)
            {
                // Only the clip area is filled, but because the brush spans the whole client
                // rectangle the gradient lines up across partial repaints.
                e.Graphics.FillRectangle(mGradientBrush, e.ClipRectangle);
            }
            else
            {
                e.Graphics.FillRectangle(mSolidBrush, e.ClipRectangle);
            }

            mPen.Color = this._borderColor;

            //draw shadow
            if (_shadowWidth > 0)
            {
                mPen.Color = this._shadowColor;

                int rectX = ClientRectangle.X;
                int rectRight = rectX + ClientRectangle.Width - 1;
                int rectY = ClientRectangle.Y;
                int rectBottom = rectY + ClientRectangle.Height - 1;

                // Draws ShadowWidth-1 inner rows and columns in the shadow colour, each offset by
                // i from the bottom or right edge and starting ShadowWidth pixels in from the left
                // or top; with width 3, the rows one and two above the bottom are dark.
                for (int i = 1; i < _shadowWidth; i++)
                {
                    //bottom
                    e.Graphics.DrawLine(mPen, rectX + _shadowWidth, rectBottom - i, rectRight, rectBottom - i);

                    //right side

                    e.Graphics.DrawLine(mPen, rectRight - i, rectY + _shadowWidth, rectRight - i, rectBottom);
                }

                // The outermost row and column get the lighter colour.
                mPen.Color = _shadowLightColor;

                //bottom
                e.Graphics.DrawLine(mPen, rectX + _shadowWidth, rectBottom, rectRight, rectBottom);

                //right side
                e.Graphics.DrawLine(mPen, rectRight, rectY + _shadowWidth, rectRight, rectBottom);
            }
        }

        //----------------------------------------------------------------------
        private void PerformInvalidate()
        {
            // Before the handle is created, or while hidden, invalidation is skipped; the next
            // paint reads the current fields anyway.
            if (this.IsHandleCreated && this.Visible)
            {
                this.Invalidate();
            }
        }

        //----------------------------------------------------------------------
        protected override void OnResize(EventArgs eventargs)
        {
            base.OnResize(eventargs);
            // Refresh repaints immediately rather than queuing, so the rebuilt gradient brush
            // shows while the panel is resized.
            this.Refresh();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
                DisposePaintVariables();
            }
            base.Dispose(disposing);
        }

        #endregion

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // GradientUserControl
            // 
            this.Name = "GradientUserControl";
            this.ResumeLayout(false);

        }
    }
}
