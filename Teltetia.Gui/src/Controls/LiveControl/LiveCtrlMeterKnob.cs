/*
 * A composite control that stacks a level meter above a live-control knob, exposes their values
 * and settings as its own properties, and re-raises knob changes as a plain ValueChanged event.
 * Most properties pass straight through to the inner knob or meter. MeterValue, KnobValue and
 * TopText also keep a backing field, so a value survives while the child is null. Writes to
 * KnobValue are clamped into the knob's MinValue..MaxValue range. SetupKnobLiveControl sets the
 * knob's target and mode, and LiveControlTxEnabled gates whether the knob transmits;
 * InitializeComponent starts it disabled.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Framework;
using Teltetia.Gui.Controls.Meters;
using Teltetia.Resource;

namespace Teltetia.Gui.Controls.LiveControl
{
    public class LiveCtrlMeterKnob : UserControl
    {
        private double _meterValue;
        private double _knobValue;

        private IContainer components;
        private Meter meter;
        private LiveCtrlHandleKnob knob;

        public event EventHandler ValueChanged;

        /// <summary>
        /// Kept non-null, because the TopText setter turns null into an empty string.
        /// </summary>
        private string _topText = String.Empty;

        public LiveCtrlMeterKnob()
        {
            InitializeComponent();

            // Re-applies the field defaults after InitializeComponent, which overwrites the
            // designer values. The meter goes from -2.5 to 0, the knob to 0, and the "Level"
            // caption becomes an empty string.
            MeterValue = _meterValue;
            KnobValue = _knobValue;
            meter.TopString = TopText;

            // The knob's three-argument event is narrowed to EventHandler by
            // kInputGain1_ValueChanged.
            knob.ValueChanged += kInputGain1_ValueChanged;
        }

        public void ReleaseEventHandlers()
        {
            knob.ReleaseEventHandlers();
        }

        public ControlHandle ControlHandle
        {
            set
            {
                knob.ControlHandle = value;
            }
            get
            {
                return knob.ControlHandle;
            }
        }

        public double MeterValue
        {
            // The getter refreshes the field from the meter, so a read returns what the meter
            // currently holds.
            get
            {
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

        public double KnobValue
        {
            get
            {
                if (meter != null)
                {
                    _knobValue = knob.Value;
                }
                return _knobValue;
            }
            set
            {
                // Example with the designer range 0..100: setting 150 stores 150 here, but the
                // knob shows 100, and a later read returns 100 from the knob.
                _knobValue = value;
                if (knob != null)
                {
                    SetKnob(_knobValue, knob);
                }
            }
        }

        public World World
        {
            set
            {
                knob.World = value;
            }
            get
            {
                return knob.World;
            }
        }

        public string TopText
        {
            get
            {
                return _topText;
            }
            set
            {
                if (value == null)
                {
                    _topText = "";
                }
                else
                {
                    _topText = value;
                }
                if (meter != null)
                {
                    meter.TopString = _topText;
                }
            }
        }

        public double KnobMin
        {
            get
            {
                return knob.MinValue;
            }
            set
            {
                knob.MinValue = value;
            }
        }

        public double KnobMax
        {
            get
            {
                return knob.MaxValue;
            }
            set
            {
                knob.MaxValue = value;
            }
        }

        public float Increment
        {
            get
            {
                return knob.Increment;
            }
            set
            {
                knob.Increment = value;
            }
        }

        public Int32 DecimalPlaces
        {
            get
            {
                return knob.DecimalPlaces;
            }
            set
            {
                knob.DecimalPlaces = value;
            }
        }

        /// <summary>
        /// Maps to the knob spinner's Mutable flag, not to the knob's ShowInfinity property that
        /// the designer sets.
        /// </summary>
        public bool KnobShowInfinity
        {
            get
            {
                return knob.Spinner.Mutable;
            }
            set
            {
                knob.Spinner.Mutable = value;
            }
        }

        public TickPointCollection MeterTickPoints
        {
            get
            {
                return meter.TickPoints;
            }
            set
            {
                meter.TickPoints = value;
            }
        }

        private void mInput1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            OnDoubleClick(e);
        }

        private void kInputGain1_ValueChanged(object obj, EventSource src, double value)
        {
            // The knob's source and value are dropped and EventArgs is null, so handlers must read
            // KnobValue themselves.
            if (ValueChanged != null)
            {
                ValueChanged(obj, null);
            }
        }

        public LiveCtrlHandleKnob GetLiveCtrlKnob()
        {
            return knob;
        }

        /// <summary>
        /// Stores the device, world and channel on the knob first, then switches it to the
        /// requested live-control mode.
        /// </summary>
        public void SetupKnobLiveControl(byte world, DeviceTypeId devId, int channel, LiveCtrlHandleKnob.LiveTypes liveControlType)
        {
            knob.SetControlDeviceTypeForLiveControl(world, devId, channel);
            knob.LiveControlMode = liveControlType;
        }

        public bool LiveControlTxEnabled
        {
            set { knob.LiveControlTxEnabled = value; }
            get { return knob.LiveControlTxEnabled; }
        }

        /// <summary>
        /// Clamps trimLvl into MinValue..MaxValue. With a range of 0..100, -3 gives 0, 120 gives
        /// 100 and 40 stays 40.
        /// </summary>
        private static void SetKnob(double trimLvl, ComboKnob comboKnob)
        {
            if (trimLvl < comboKnob.MinValue)
            {
                comboKnob.Value = comboKnob.MinValue;
            }
            else if (trimLvl > comboKnob.MaxValue)
            {
                comboKnob.Value = comboKnob.MaxValue;
            }
            else
            {
                comboKnob.Value = trimLvl;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes designer-owned components only on explicit disposal, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The knob is docked to the bottom at a height of 87, and the anchored meter fills the top
        /// 265 of the 351-pixel height. Transmission starts disabled here, so nothing is sent until
        /// LiveControlTxEnabled is set.
        /// </summary>
        private void InitializeComponent()
        {
            System.Drawing.Drawing2D.ColorBlend colorBlend1 = new System.Drawing.Drawing2D.ColorBlend();
            this.meter = new Meter();
            this.knob = new LiveCtrlHandleKnob();
            this.SuspendLayout();
            // 
            // meter
            // 
            this.meter.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right)));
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
            this.meter.Size = new System.Drawing.Size(70, 265);
            this.meter.TabIndex = 0;
            this.meter.TopBoxColour = System.Drawing.Color.Thistle;
            this.meter.TopString = "Level";
            this.meter.Value = -2.5D;
            this.meter.MouseDoubleClick += new MouseEventHandler(this.mInput1_MouseDoubleClick);
            // 
            // knob
            // 
            this.knob.BackColor = System.Drawing.SystemColors.Control;
            this.knob.DecimalPlaces = 2;
            this.knob.Dock = DockStyle.Bottom;
            this.knob.IdWorld = 1;
            this.knob.Increment = 0.25F;
            this.knob.LiveControlMode = LiveCtrlHandleKnob.LiveTypes.LevelTrim;
            this.knob.LiveControlTxEnabled = false;
            this.knob.Location = new System.Drawing.Point(0, 264);
            this.knob.MaxValue = 100D;
            this.knob.MinValue = 0D;
            this.knob.Name = "knob";
            this.knob.ShowInfinity = true;
            this.knob.Size = new System.Drawing.Size(70, 87);
            this.knob.TabIndex = 1;
            this.knob.TopLabelVisible = false;
            this.knob.TopString = "Text";
            this.knob.Value = 0D;
            this.knob.ValueOn0To255Scale = 55u;
            // 
            // LiveCtrlMeterKnob
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.knob);
            this.Controls.Add(this.meter);
            this.Name = "LiveCtrlMeterKnob";
            this.Size = new System.Drawing.Size(70, 351);
            this.ResumeLayout(false);
        }
    }
}
