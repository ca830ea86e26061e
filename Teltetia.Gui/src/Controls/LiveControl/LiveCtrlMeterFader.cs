/*
 * Shows a level meter with a live-control fader to its right in one user control. The fader holds
 * the world, control handle, transmit flag and output value, and those properties pass straight
 * through to it. The meter value and top text are cached in fields and pushed to the meter
 * whenever it exists. A fader value change is raised again as ValueChanged, and a double-click on
 * the meter is raised as this control's DoubleClick.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Controls.Meters;

namespace Teltetia.Gui.Controls.LiveControl
{
    /// <summary>
    /// Pairs a meter with a live-control output level fader, as LiveCtrlMeterKnob does for a knob;
    /// the fader's value edits are forwarded as ValueChanged.
    /// </summary>
    public class LiveCtrlMeterFader : UserControl
    {
        private double _meterValue;
        private string _topText = String.Empty;

        private IContainer components = null;
        private Meter meter;
        private LiveCtrlHandleFader fader;

        public event EventHandler ValueChanged;

        public LiveCtrlMeterFader()
        {
            InitializeComponent();

            // Puts the cached fields over the designer defaults: the meter's -60 value becomes 0,
            // the field's default, and its "Level" caption becomes an empty string.
            MeterValue = _meterValue;
            meter.TopString = TopText;

            // Subscribed only after the initial values are in place.
            fader.ValueChanged += OnFaderValueChanged;
        }

        public void ReleaseEventHandlers()
        {
            fader.ReleaseEventHandlers();
        }

        public ControlHandle ControlHandle
        {
            get { return fader.ControlHandle; }
            set { fader.ControlHandle = value; }
        }

        public double MeterValue
        {
            get
            {
                // Reads the value back from the meter, so the cache follows any change made on the
                // meter itself; before the meter exists, the cached value is returned.
                if (meter != null)
                {
                    _meterValue = meter.Value;
                }
                return _meterValue;
            }
            set
            {
                _meterValue = value;
                if (meter != null)
                {
                    meter.Value = _meterValue;
                }
            }
        }

        public double OutputFaderValue
        {
            get { return fader.Value; }
            set { fader.Value = value; }
        }

        public World World
        {
            get { return fader.World; }
            set { fader.World = value; }
        }

        public string TopText
        {
            get { return _topText; }
            set
            {
                // Null becomes an empty string, so the meter never receives null text.
                _topText = value ?? String.Empty;
                if (meter != null)
                {
                    meter.TopString = _topText;
                }
            }
        }

        public bool LiveControlTxEnabled
        {
            get { return fader.LiveControlTxEnabled; }
            set { fader.LiveControlTxEnabled = value; }
        }

        public LiveCtrlHandleFader GetLiveCtrlFader()
        {
            return fader;
        }

        /// <summary>
        /// Assigns the target world, device and channel the fader sends its output level to.
        /// </summary>
        public void SetupFaderLiveControl(byte world, DeviceTypeId devId, int channel)
        {
            fader.SetControlDeviceTypeForLiveControl(world, devId, channel);
        }

        private void OnFaderValueChanged(object obj, EventSource src, double value)
        {
            if (ValueChanged != null)
            {
                // Passes on the fader's sender with null event args and drops the event source and
                // value, so listeners read OutputFaderValue to get the new level.
                ValueChanged(obj, null);
            }
        }

        private void OnMeterMouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Raises the meter's double-click as this control's own DoubleClick, so owners can
            // handle it on the whole control.
            OnDoubleClick(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the meter is at x 0 and the fader at x 63, each 62 by 217, inside a 125
        /// by 217 control. The meter is anchored left and the fader right. The meter colour blend
        /// goes from crimson at position 0 through gold and lime green to forest green at 1.
        /// </summary>
        private void InitializeComponent()
        {
            System.Drawing.Drawing2D.ColorBlend colorBlend1 = new System.Drawing.Drawing2D.ColorBlend();
            this.meter = new Meter();
            this.fader = new LiveCtrlHandleFader();
            this.SuspendLayout();
            // 
            // meter
            // 
            this.meter.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left)));
            this.meter.BottomBoxColour = System.Drawing.Color.MediumAquamarine;
            this.meter.DisplayPeakLevel = false;
            this.meter.Font = new System.Drawing.Font("Tahoma", 7F);
            this.meter.InterlaceColour = System.Drawing.Color.MidnightBlue;
            this.meter.Location = new System.Drawing.Point(0, 0);
            colorBlend1.Colors = new System.Drawing.Color[] {
        System.Drawing.Color.Crimson,
        System.Drawing.Color.Gold,
        System.Drawing.Color.LimeGreen,
        System.Drawing.Color.ForestGreen};
            colorBlend1.Positions = new float[] {
        0F,
        0.25F,
        0.5F,
        1F};
            this.meter.MeterColourBlend = colorBlend1;
            this.meter.MeterStyle = Meter.MeterType.Level;
            this.meter.Name = "meter";
            this.meter.PeakLevelDecrement = 1;
            this.meter.PeakLevelSenseTime = 1000;
            this.meter.PeakMarkerFallTime = 30;
            this.meter.Size = new System.Drawing.Size(62, 217);
            this.meter.TabIndex = 0;
            this.meter.TopBoxColour = System.Drawing.Color.Thistle;
            this.meter.TopString = "Level";
            this.meter.Value = -60D;
            this.meter.MouseDoubleClick += new MouseEventHandler(this.OnMeterMouseDoubleClick);
            // 
            // fader
            // 
            this.fader.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Right)));
            this.fader.Location = new System.Drawing.Point(63, 0);
            this.fader.Name = "fader";
            this.fader.Size = new System.Drawing.Size(62, 217);
            this.fader.TabIndex = 1;
            // 
            // LiveCtrlMeterFader
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.fader);
            this.Controls.Add(this.meter);
            this.Name = "LiveCtrlMeterFader";
            this.Size = new System.Drawing.Size(125, 217);
            this.ResumeLayout(false);
        }
    }
}
