/*
 * Draws a horizontal progress bar into an off-screen bitmap: a left-to-right gradient, a solid
 * fill proportional to Percentage, a one-pixel border, and the whole-number percentage centred as
 * text. Each property setter and OnResize sets _needToUpdateTheBitmap and calls Invalidate.
 * OnPaint rebuilds the bitmap only when that flag is set, then copies it to the screen.
 * OnPaintBackground does nothing, because the copied bitmap covers the whole client area.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing.Text;

namespace Teltetia.Gui.Controls
{
    /// <summary>
    /// A simple gradient progress bar for the GUI.
    /// Currently built for horizontal orientation but would probably
    /// be trivial to change to vertical.
    /// </summary>
    public class ProgressBarEx : Control
    {
        /// <summary>
        /// Sized to ClientSize and reused between paints. OnResize and Dispose release it and set
        /// it to null.
        /// </summary>
        protected Bitmap buffer;
        protected Graphics bufferGraphics;
        /// <summary>
        /// Starts as true so the first paint builds the bitmap.
        /// </summary>
        private bool _needToUpdateTheBitmap = true;
        private float _percentage = 0;
        private Color _backgroundGradientLeftColor = Color.Black;
        private Color _backgroundGradientRightColor = Color.White;

        /// <summary>
        /// The control never disposes these brushes and this pen, so the caller keeps ownership of
        /// any it assigns.
        /// </summary>
        private Brush _progressBrush = Brushes.LightGreen;
        private Brush _textBrush = Brushes.White;
        private Pen _borderPen = Pens.Black;
        private string percentageFormat;

        /// <summary>
        /// Constructor, as expected.
        /// </summary>
        public ProgressBarEx()
        {
            InitializeComponent();
            // A whole-number format. UpdateBitmap passes a truncated int and appends "%", so 42
            // becomes "42%".
            percentageFormat = "{0:0}";
        }

        /// <summary>
        /// Dispose resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (bufferGraphics != null)
                {
                    bufferGraphics.Dispose();
                    bufferGraphics = null;
                }

                if (buffer != null)
                {
                    buffer.Dispose();
                    buffer = null;
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer initialization.
        /// </summary>
        private void InitializeComponent()
        {
            Name = "ProgressBarEx";
        }

        /// <summary>
        /// Set the progress of the bar to the precent set (from 0-100).
        /// </summary>
        public float Percentage
        {
            get
            {
                return _percentage;
            }

            set
            {
                // An unchanged value skips the redraw. Other values are clamped, so 150 becomes
                // 100 and -5 becomes 0.
                if (_percentage != value)
                {
                    //  Stick to 0-100 please
                    if (value < 0)
                    {
                        _percentage = 0;
                    }
                    else if (value > 100)
                    {
                        _percentage = 100;
                    }
                    else
                    {
                        _percentage = value;
                    }

                    //  Derrive state
                    _needToUpdateTheBitmap = true;

                    //  And tell the UI that we can be redrawn
                    Invalidate();
                }
            }
        }

        public Color BackgroundGradientRightColor
        {
            get
            {
                return _backgroundGradientRightColor;
            }

            set
            {
                // Like the other appearance setters, this one always marks the bitmap stale and
                // repaints, with no equality check.
                _backgroundGradientRightColor = value;
                _needToUpdateTheBitmap = true;
                Invalidate();
            }
        }

        public Color BackgroundGradientLeftColor
        {
            get
            {
                return _backgroundGradientLeftColor;
            }

            set
            {
                _backgroundGradientLeftColor = value;
                _needToUpdateTheBitmap = true;
                Invalidate();
            }
        }

        public Brush ProgressBrush
        {
            get
            {
                return _progressBrush;
            }

            set
            {
                _progressBrush = value;
                _needToUpdateTheBitmap = true;
                Invalidate();
            }
        }

        public Pen BorderPen
        {
            get
            {
                return _borderPen;
            }

            set
            {
                _borderPen = value;
                _needToUpdateTheBitmap = true;
                Invalidate();
            }
        }

        public Brush TextBrush
        {
            get
            {
                return _textBrush;
            }

            set
            {
                _textBrush = value;
                _needToUpdateTheBitmap = true;
                Invalidate();
            }
        }

        /// <summary>
        /// No op
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
        }

        /// <summary>
        /// Update the bar if its drawn.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The bitmap is rebuilt only after a property change or a resize. Other repaints just
            // copy the cached pixels.
            if (_needToUpdateTheBitmap)
            {
                UpdateBitmap();
            }

            if (buffer != null)
            {
                Rectangle rect = new Rectangle(0, 0, buffer.Width, buffer.Height);
                // Source and destination are the same rectangle, so the pixels are copied 1:1 with
                // no scaling.
                e.Graphics.DrawImage(buffer, rect, rect, GraphicsUnit.Pixel);
            }
        }

        /// <summary>
        /// Update the actual bitmap that holds the progress bar pixels
        /// </summary>
        protected void UpdateBitmap()
        {
            // A new bitmap is needed when none exists or the client size has changed. OnResize
            // usually leaves buffer null, so the first case is the one that applies.
            if (buffer == null || buffer.Width != ClientSize.Width || buffer.Height != ClientSize.Height)
            {
                if (buffer != null)
                {
                    buffer.Dispose();
                    buffer = null;
                }

                buffer = new Bitmap(ClientSize.Width, ClientSize.Height);
                // The old Graphics draws onto the discarded bitmap, so it is replaced by one bound
                // to the new buffer.
                if (bufferGraphics != null)
                {
                    bufferGraphics.Dispose();
                    bufferGraphics = null;
                }

                bufferGraphics = Graphics.FromImage(buffer);
            }

            //  Redraw the background
            bufferGraphics.Clear(BackColor);

            //  The background gradient
            using (LinearGradientBrush brush = new LinearGradientBrush(ClientRectangle, BackgroundGradientLeftColor, BackgroundGradientRightColor, 0f, false))
            {
                // An angle of 0 makes the gradient run horizontally, from the left colour to the
                // right colour.
                bufferGraphics.FillRectangle(brush, 0, 0, ClientSize.Width, ClientSize.Height);
            }

            //  The progress fill and the outline
            bufferGraphics.FillRectangle(ProgressBrush, 0, 0, (ClientRectangle.Width * _percentage) / 100, ClientRectangle.Height);
            // One is subtracted because DrawRectangle draws its right and bottom edges at x+width
            // and y+height, and the full size would put them outside the bitmap.
            bufferGraphics.DrawRectangle(BorderPen, 0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
            bufferGraphics.SmoothingMode = SmoothingMode.HighQuality;
            bufferGraphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            // An 8-point font in the control's family and style, created and disposed on every
            // rebuild.
            using (Font font = new Font(Font.FontFamily, 8.0f, Font.Style))
            {
                //  The final text indicator of the percentage
                int percentLabel = (int)_percentage;
                string percentageString = string.Format(percentageFormat, percentLabel) + "%";

                SizeF textSize = bufferGraphics.MeasureString(percentageString, font);
                // Centres the text. Example: a 200x20 bitmap with text measuring 30x13 puts the
                // text at (85, 3.5).
                float textY = (buffer.Height - textSize.Height) / 2f;
                float textX = (buffer.Width - textSize.Width) / 2f;

                bufferGraphics.DrawString(
                    percentageString,
                    font,
                    TextBrush,
                    textX, textY);
            }

            _needToUpdateTheBitmap = false;
        }

        /// <summary>
        /// Destroy our resources on resize, sire
        /// </summary>
        protected override void OnResize(System.EventArgs e)
        {
            // Releasing the bitmap at once frees the memory for the old size. Invalidate is needed
            // because a Control does not repaint after a resize unless ResizeRedraw is set.
            base.OnResize(e);
            if (bufferGraphics != null)
            {
                bufferGraphics.Dispose();
                bufferGraphics = null;
            }

            if (buffer != null)
            {
                buffer.Dispose();
                buffer = null;
            }

            _needToUpdateTheBitmap = true;
            Invalidate();
        }
    }
}
