using System;
using System.Windows.Forms;
using System.Drawing;

namespace Teltetia.Gui.Controls
{
    /// <summary>
    /// A flashing Tool strip status label.
    /// It functions like ToolStripStatusLabel.
    /// If somebody sets the BackColor or ForeColor property outside of
    /// flashing, the value is remembered and restored when flashing stops.
    /// </summary>
    public class FlashingToolStripStatusLabel : ToolStripStatusLabel
    {
        /// <summary>
        /// Default flash half-period in ms; one full on/off cycle takes two ticks, 1000 ms.
        /// </summary>
        private int _flashInterval = 500;
        /// <summary>
        /// Set while the flash code itself changes colors, so the color setters do not record flash
        /// colors as the originals.
        /// </summary>
        private bool _ignoreColorSetting;
        private System.Windows.Forms.Timer _flashTimer;
        private Color _flashBackColor = Color.Orange;
        private Color _flashForeColor = Color.Black;
        private Color _originalBackColor;
        private Color _originalForeColor;

        /// <summary>
        /// Constructor #1
        /// </summary>
        public FlashingToolStripStatusLabel(string text, System.Drawing.Image image, EventHandler onClick, string name) : 
            base(text, image, onClick, name)
        {
            // Every constructor must create the timer, since StartFlashing and StopFlashing use it
            // without a null check.
            CreateFlashTimer();
        }

        /// <summary>
        /// Constructor #2
        /// </summary>
        public FlashingToolStripStatusLabel(string text, System.Drawing.Image image, EventHandler onClick) :
            base(text, image, onClick)
        {
            CreateFlashTimer();
        }

        /// <summary>
        /// Constructor #3
        /// </summary>
        public FlashingToolStripStatusLabel(string text, System.Drawing.Image image) : 
            base(text, image)
        {
            CreateFlashTimer();
        }

        /// <summary>
        /// Constructor #4
        /// </summary>
        public FlashingToolStripStatusLabel(string text) : 
            base(text)
        {
            CreateFlashTimer();
        }

        /// <summary>
        /// Constructor #5
        /// </summary>
        public FlashingToolStripStatusLabel(System.Drawing.Image image) : 
            base(image)
        {
            CreateFlashTimer();
        }

        /// <summary>
        /// Constructor #6
        /// </summary>
        public FlashingToolStripStatusLabel() : 
            base()
        {
            CreateFlashTimer();
        }

        /// <summary>
        /// Gets and sets the back color
        /// </summary>
        public override Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                // Only assignments made outside flashing are remembered, so StopFlashing can
                // restore them.
                base.BackColor = value;
                if (!_ignoreColorSetting)
                {
                    _originalBackColor = value;
                }
            }
        }

        /// <summary>
        /// Gets and sets the fore color.
        /// </summary>
        public override Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }
            set
            {
                base.ForeColor = value;
                if (!_ignoreColorSetting)
                {
                    _originalForeColor = value;
                }
            }
        }

        /// <summary>
        /// Gets and sets the fore color of the label when it is flashed.
        /// </summary>
        public Color FlashForeColor
        {
            get
            {
                return _flashForeColor;
            }
            set
            {
                _flashForeColor = value;
            }
        }

        /// <summary>
        /// Gets and sets the back color of the label when it is flashed.
        /// </summary>
        public Color FlashBackColor
        {
            get
            {
                return _flashBackColor;
            }
            set
            {
                _flashBackColor = value;
            }
        }

        /// <summary>
        /// Gets and sets the time between flashes in ms.
        /// </summary>
        public int FlashInverval
        {
            get
            {
                return _flashInterval;
            }
            set
            {
                _flashInterval = value;
                // The null check is needed because CreateFlashTimer reads this property before the
                // timer exists.
                if (_flashTimer != null)
                {
                    _flashTimer.Interval = _flashInterval;
                }
            }
        }

        /// <summary>
        /// Start the Flash timer which flashes back color and fore color.
        /// </summary>
        public void StartFlashing()
        {
            // Repeated starts are ignored, so raising the alert again does not reset the flash
            // phase.
            if (!_flashTimer.Enabled)
            {
                _flashTimer.Start();
            }
        }

        /// <summary>
        /// Stop the Flash timer and set the color to the regular back color and
        /// regular fore color.
        /// </summary>
        public void StopFlashing()
        {
            // Colors are only restored if flashing was running, so a stop without a start leaves
            // colors set meanwhile untouched.
            if (_flashTimer.Enabled)
            {
                _flashTimer.Stop();
                // The guard stops the restore from overwriting the saved originals with themselves
                // through the setters.
                _ignoreColorSetting = true;
                BackColor = _originalBackColor;
                ForeColor = _originalForeColor;
                _ignoreColorSetting = false;
            }
        }

        /// <summary>
        /// Create the timer that handles flashing the label.
        /// </summary>
        private void CreateFlashTimer()
        {
            _flashTimer = new System.Windows.Forms.Timer();
            _flashTimer.Interval = FlashInverval;
            _flashTimer.Tick += OnFlashTimerTick;
        }

        /// <summary>
        /// Handle the Tick (flashing) of the timer.
        /// </summary>
        private void OnFlashTimerTick(object sender, EventArgs e)
        {
            // A label not yet placed on a strip has nothing to draw on, so the tick is skipped.
            if (Parent == null)
            {
                return;
            }

            //  Delegate to the UI thread
            if (Parent.InvokeRequired)
            {
                // The tick is posted back to the thread that owns the parent strip before any
                // color is touched.
                Parent.BeginInvoke(new EventHandler(OnFlashTimerTick), sender, e);
                return;
            }

            _ignoreColorSetting = true;
            // The current back color decides the phase; if the original back color equals the
            // flash back color, the label stays on that color.
            if (BackColor == FlashBackColor)
            {
                BackColor = _originalBackColor;
                ForeColor = _originalForeColor;
            }
            else
            {
                BackColor = _flashBackColor;
                ForeColor = _flashForeColor;
            }

            _ignoreColorSetting = false;
        }
    }
}
