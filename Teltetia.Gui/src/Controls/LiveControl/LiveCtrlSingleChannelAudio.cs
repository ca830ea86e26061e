/*
 * A single-channel input control that wraps one LiveCtrlMeterKnob, exposing its knob as the input
 * trim and its meter as the input level, and passing live-control setup through to it. Knob
 * changes come back from the child as ValueChanged and are re-raised unchanged. For clipboard
 * support, only copy is offered, and it works by raising CopyRequest, so CanCopy is true only
 * while a handler is subscribed. The constructor first builds the child, then sets the Input
 * caption, subscribes to the child's changes, and finally pushes the cached trim into the knob.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Clipboard;
using Teltetia.Gui.Controls.Meters;
using Teltetia.Gui.Services;
using Teltetia.Resource;
using DevExpress.XtraEditors.Repository;

namespace Teltetia.Gui.Controls.LiveControl
{
    public class LiveCtrlSingleChannelAudio : UserControl, ICopyClipboardHandler
    {
        public event EventHandler ValueChanged;

        /// <summary>
        /// Cached values that are returned when the child is null and refreshed from the child
        /// whenever it exists.
        /// </summary>
        private double _inputTrim;
        private double _inputMeterLevel;

        private IContainer components;
        private LiveCtrlMeterKnob deviceMeterKnob1;

        public ControlHandle ControlHandle
        {
            set
            {
                deviceMeterKnob1.ControlHandle = value;
            }
            get
            {
                return deviceMeterKnob1.ControlHandle;
            }
        }

        public World World
        {
            set
            {
                deviceMeterKnob1.World = value;
            }
            get
            {
                return deviceMeterKnob1.World;
            }
        }

        public delegate void CopyCallback(object source, EventArgs e);

        /// <summary>
        /// Raised by Copy with this control as the sender and null EventArgs. Subscribing to it is
        /// what enables CanCopy.
        /// </summary>
        public event CopyCallback CopyRequest;

        public LiveCtrlSingleChannelAudio()
        {
            InitializeComponent();
            // With Opaque set, this control skips painting its background; the child covers the
            // whole area through DockStyle.Fill.
            SetStyle(ControlStyles.Opaque, true);

            LayoutPanel();
            // Subscribed only after the caption is set, so later knob changes reach this control's
            // own ValueChanged.
            deviceMeterKnob1.ValueChanged += OnFaderValueChanged;
            SetValues();
        }

        public void ReleaseEventHandlers()
        {
            Knob.ReleaseEventHandlers();
        }

        /// <summary>
        /// An existing strip is reused and cleared first, so repeated calls leave a single Copy
        /// item.
        /// </summary>
        private void CreateContextMenu()
        {
            if (ContextMenuStrip == null)
            {
                ContextMenuStrip = new ContextMenuStrip();
            }
            ContextMenuStrip.Items.Clear();
            ContextMenuStrip.Items.Add(Resources.IdCopy, ImageService.GetBitmap("copy.bmp"), OnItemCopyClick);
        }

        private void LayoutPanel()
        {
            // Replaces the empty TopText that InitializeComponent gave the child.
            deviceMeterKnob1.TopText = Resources.IdInput;
        }

        private void SetValues()
        {
            // At construction _inputTrim is still 0, so the knob is set to 0, clamped by the inner
            // control into its range.
            deviceMeterKnob1.KnobValue = _inputTrim;
        }

        public double InputTrim
        {
            // The getter reads back from the child, so it returns the clamped value. For example,
            // with a range of 0..100, setting 120 reads back as 100.
            get
            {
                if (deviceMeterKnob1 != null)
                {
                    _inputTrim = deviceMeterKnob1.KnobValue;
                }
                return _inputTrim;
            }
            set
            {
                _inputTrim = value;
                if (deviceMeterKnob1 != null)
                {
                    deviceMeterKnob1.KnobValue = _inputTrim;
                }
            }
        }

        public LiveCtrlMeterKnob Knob
        {
            get
            {
                return deviceMeterKnob1;
            }
        }

        public double InputMeterLevel
        {
            get
            {
                if (deviceMeterKnob1 != null)
                {
                    _inputMeterLevel = deviceMeterKnob1.MeterValue;
                }
                return _inputMeterLevel;
            }
            set
            {
                _inputMeterLevel = value;
                if (deviceMeterKnob1 != null)
                {
                    deviceMeterKnob1.MeterValue = _inputMeterLevel;
                }
            }
        }

        private void OnFaderValueChanged(object sender, EventArgs e)
        {
            // Forwards the child's sender and its EventArgs, which LiveCtrlMeterKnob passes as
            // null.
            if (ValueChanged != null)
            {
                ValueChanged(sender, e);
            }
        }

        public double KnobMin
        {
            get
            {
                return deviceMeterKnob1.KnobMin;
            }
            set
            {
                deviceMeterKnob1.KnobMin = value;
            }
        }

        public double KnobMax
        {
            get
            {
                return deviceMeterKnob1.KnobMax;
            }
            set
            {
                deviceMeterKnob1.KnobMax = value;
            }
        }

        public bool KnobShowInfinity
        {
            get
            {
                return deviceMeterKnob1.KnobShowInfinity;
            }
            set
            {
                deviceMeterKnob1.KnobShowInfinity = value;
            }
        }



        /// <summary>
        /// Clamps trimLvl into comboKnob's MinValue..MaxValue. For example, with a range of 0..100,
        /// 250 sets 100 and -5 sets 0.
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

        /// <summary>
        /// Forwards to the child, which sets the target device first and then the live-control mode
        /// on its knob.
        /// </summary>
        public void SetupKnobLiveControl(byte worldId, DeviceTypeId deviceId, int channel, LiveCtrlHandleKnob.LiveTypes liveControlType)
        {
            deviceMeterKnob1.SetupKnobLiveControl(worldId, deviceId, channel, liveControlType);
        }

        public LiveCtrlHandleKnob GetLiveCtrlKnob()
        {
            return deviceMeterKnob1.GetLiveCtrlKnob();
        }

        public bool LiveControlTxEnabled
        {
            set { deviceMeterKnob1.LiveControlTxEnabled = value; }
            get { return deviceMeterKnob1.LiveControlTxEnabled; }
        }
        #region ICopyClipboardHandler Members
        public bool CanCut
        {
            get { return false; }
        }

        public bool CanCopy
        {
            // Copy is available only while some handler is attached to CopyRequest.
            get { return CopyRequest != null; }
        }

        public bool CanSelectAll
        {
            get { return false; }
        }

        public void Cut()
        {
        }

        public void Copy()
        {
            // With no subscriber, Copy does nothing.
            if (CopyRequest != null)
            {
                CopyRequest(this, null);
            }
        }

        public void SelectAll()
        {
        }
        #endregion
        private void OnItemCopyClick(object sender, EventArgs e)
        {
            // The menu item goes through Copy, so the same no-subscriber rule applies.
            Copy();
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
        /// The child fills the 53x290 control. Its empty TopText set here is replaced by
        /// LayoutPanel right after construction.
        /// </summary>
        private void InitializeComponent()
        {
            this.deviceMeterKnob1 = new LiveCtrlMeterKnob();
            this.SuspendLayout();
            // 
            // deviceMeterKnob1
            // 
            this.deviceMeterKnob1.ControlHandle = null;
            this.deviceMeterKnob1.Dock = DockStyle.Fill;
            this.deviceMeterKnob1.KnobValue = 0D;
            this.deviceMeterKnob1.Location = new Point(0, 0);
            this.deviceMeterKnob1.MeterValue = 0D;
            this.deviceMeterKnob1.Name = "deviceFaderKnob1";
            this.deviceMeterKnob1.Size = new Size(53, 290);
            this.deviceMeterKnob1.TabIndex = 29;
            this.deviceMeterKnob1.TopText = "";
            this.deviceMeterKnob1.World = null;
            // 
            // LiveCtrlSingleChannelAudio
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.deviceMeterKnob1);
            this.Name = "DeviceSingleChannelAudio";
            this.Size = new Size(53, 290);
            this.ResumeLayout(false);
        }
    }
}
