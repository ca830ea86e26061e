using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;


namespace Teltetia.Gui.Controls
{
    /// <summary>
    /// A plain round knob with an integer value between <see cref="KnobMin"/> and
    /// <see cref="KnobMax"/>, used by <see cref="ComboKnob"/>. Dragging turns the pointer to
    /// the mouse; the wheel and arrow keys step by <see cref="Increment"/>, faster (up to
    /// <see cref="MaxAcceleration"/> times) while the steps follow quickly on each other.
    /// </summary>
    public class RoundKnob : UserControl
    {
        #region Event Handling

        /// <summary>
        /// Raised when the value changes.
        /// </summary>
        public event EventHandler ValueChanged;

        /// <summary>
        /// Raised when the knob is clicked.
        /// </summary>
        public event EventHandler MouseHit;

        #endregion Event Handling


        #region Private Fields

        // The pointer sweeps 270 degrees, from 225 (minimum) clockwise to -45 (maximum).
        private const double StartAngle = 225.0;
        private const double SweepAngle = 270.0;

        private int _knobMin = 0;
        private int _knobMax = 100;
        private int _value = 0;
        private int _increment = 1;
        private int _maxAcceleration = 1;
        private int _acceleration = 1;
        private DateTime _lastStep = DateTime.MinValue;
        private bool _dragging;

        #endregion


        #region Builder

        /// <summary>
        /// Initializes a new instance of the <see cref="RoundKnob"/> class.
        /// </summary>
        public RoundKnob()
        {
            SetStyle(ControlStyles.UserPaint |
                     ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.OptimizedDoubleBuffer |
                     ControlStyles.SupportsTransparentBackColor |
                     ControlStyles.ResizeRedraw, true);

            Size = new Size(40, 40);
        }

        #endregion Builder


        #region Attributes

        /// <summary>
        /// The lowest value of the knob.
        /// </summary>
        public int KnobMin
        {
            get {
                return _knobMin;
            }

            set {
                _knobMin = value;
                if (_knobMax < _knobMin)
                    _knobMax = _knobMin;
                SetValue(_value, false);
            }
        }

        /// <summary>
        /// The highest value of the knob.
        /// </summary>
        public int KnobMax
        {
            get {
                return _knobMax;
            }

            set {
                _knobMax = value;
                if (_knobMin > _knobMax)
                    _knobMin = _knobMax;
                SetValue(_value, false);
            }
        }

        /// <summary>
        /// The span between <see cref="KnobMin"/> and <see cref="KnobMax"/>.
        /// </summary>
        public int KnobRange
        {
            get {
                return _knobMax - _knobMin;
            }
        }

        /// <summary>
        /// The value of the knob, kept within its range. Setting it raises no event.
        /// </summary>
        public int Value
        {
            get {
                return _value;
            }

            set {
                SetValue(value, false);
            }
        }

        /// <summary>
        /// The step of one wheel notch or arrow key.
        /// </summary>
        public int Increment
        {
            get {
                return _increment;
            }

            set {
                _increment = value;
            }
        }

        /// <summary>
        /// The largest factor by which quick successive steps are multiplied.
        /// </summary>
        public int MaxAcceleration
        {
            get {
                return _maxAcceleration;
            }

            set {
                _maxAcceleration = value;
            }
        }

        #endregion


        #region Methods

        private void SetValue(int value, bool byUser)
        {
            if (value < _knobMin)
                value = _knobMin;
            else if (value > _knobMax)
                value = _knobMax;

            bool changed = (value != _value);
            _value = value;
            Invalidate();

            if (byUser && changed && ValueChanged != null)
                ValueChanged(this, EventArgs.Empty);
        }

        private void Step(int direction)
        {
            // Steps closer than 150 ms to the last one accelerate, up to MaxAcceleration.
            DateTime now = DateTime.Now;
            if ((now - _lastStep).TotalMilliseconds < 150) {
                if (_acceleration < _maxAcceleration)
                    _acceleration++;
            }
            else
                _acceleration = 1;
            _lastStep = now;

            SetValue(_value + direction * _increment * _acceleration, true);
        }

        private void SetValueFromPoint(Point p)
        {
            // Angle of the mouse around the centre, counter-clockwise from 3 o'clock.
            double dx = p.X - Width / 2.0;
            double dy = Height / 2.0 - p.Y;
            double angle = Math.Atan2(dy, dx) * 180.0 / Math.PI;

            // Distance turned clockwise from the start angle, 0 to 360.
            double turned = StartAngle - angle;
            while (turned < 0)
                turned += 360.0;
            while (turned >= 360.0)
                turned -= 360.0;

            // In the dead zone below the knob the nearer end is taken.
            if (turned > SweepAngle)
                turned = (turned - SweepAngle < (360.0 - SweepAngle) / 2) ? SweepAngle : 0.0;

            SetValue(_knobMin + (int)Math.Round(turned / SweepAngle * KnobRange), true);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            if (MouseHit != null)
                MouseHit(this, EventArgs.Empty);

            if (e.Button == MouseButtons.Left) {
                _dragging = true;
                Capture = true;
                SetValueFromPoint(e.Location);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            if (_dragging)
                SetValueFromPoint(e.Location);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            _dragging = false;
            Capture = false;
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);

            Step(e.Delta > 0 ? 1 : -1);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            if (keyData == Keys.Up || keyData == Keys.Down || keyData == Keys.Left || keyData == Keys.Right)
                return true;

            return base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Right)
                Step(1);
            else if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Left)
                Step(-1);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            int size = Math.Min(ClientSize.Width, ClientSize.Height) - 2;
            if (size <= 0)
                return;

            Rectangle r = new Rectangle((ClientSize.Width - size) / 2, (ClientSize.Height - size) / 2, size, size);

            using (LinearGradientBrush brush = new LinearGradientBrush(r, Color.WhiteSmoke, Color.SteelBlue, LinearGradientMode.ForwardDiagonal)) {
                g.FillEllipse(brush, r);
            }
            g.DrawEllipse(Pens.MidnightBlue, r);

            // The pointer runs from the centre towards the value's angle.
            double fraction = (KnobRange == 0) ? 0.0 : (double)(_value - _knobMin) / KnobRange;
            double angle = (StartAngle - fraction * SweepAngle) * Math.PI / 180.0;
            float cx = r.X + size / 2f;
            float cy = r.Y + size / 2f;
            float len = size / 2f - 3;

            using (Pen pen = new Pen(Focused ? Color.DarkOrange : Color.MidnightBlue, 2f)) {
                g.DrawLine(pen, cx, cy, cx + (float)(Math.Cos(angle) * len), cy - (float)(Math.Sin(angle) * len));
            }
        }

        #endregion
    }
}
