/*
 * Groups three live controls for one line: the input and voice prompt meter knobs and the preamble
 * knob. A change on any knob becomes the panel's single Changing event. The owner reads request
 * and send blocks from the panel, both in the order input, prompt, preamble, and feeds metering
 * data in, which lands on the input or prompt meter by data type. ResetMeteringData returns both
 * meters to the floor value they start at.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Teltetia.BusinessLayer;
using Teltetia.Devices;
using Teltetia.Gui.Controls.LiveControl;
using Teltetia.Network.Config;
using Teltetia.Network.Metering;
using Teltetia.Resource;

namespace Teltetia.Gui.Controls.DevicePanels
{
    /// <summary>
    /// Live levels of one phone line: the input trim and the voice prompt trim, each with its meter,
    /// and the preamble level. The knobs send their own values; this panel gathers their blocks for
    /// the owner and shows the line's input and prompt meters.
    /// </summary>
    public class LiveCtrlTelcoDspLevelPanel : UserControl, IMeteringControl
    {
        /// <summary>
        /// Passed as the nominal argument when meter readings are converted to decibels.
        /// </summary>
        private const double NominalHeadroom = 18d;
        /// <summary>
        /// Level that both meters start at and return to on reset.
        /// </summary>
        private const double MeterFloor = -100d;

        private FlowLayoutPanel layoutPanel;
        private LiveCtrlMeterKnobMultiChannel inputMeterControl;
        private LiveCtrlMeterKnobMultiChannel promptMeterControl;
        private LiveCtrlHandleKnob preambleKnob;

        public event EventHandler Changing;

        public LiveCtrlTelcoDspLevelPanel()
        {
            InitializeComponent();

            inputMeterControl.ValueChanged += OnKnobValueChanged;
            promptMeterControl.ValueChanged += OnKnobValueChanged;
            // The preamble knob's event has its own signature, so it needs its own handler; both
            // handlers end in OnChanging.
            preambleKnob.ValueChanged += OnPreambleKnobValueChanged;
        }

        #region Properties

        public LiveCtrlMeterKnobMultiChannel InputMeterControl
        {
            get { return inputMeterControl; }
        }

        public LiveCtrlMeterKnobMultiChannel PromptMeterControl
        {
            get { return promptMeterControl; }
        }

        public LiveCtrlHandleKnob PreambleKnob
        {
            get { return preambleKnob; }
        }

        public float InputLevel
        {
            get { return (float)inputMeterControl.KnobValue; }
            set { inputMeterControl.KnobValue = value; }
        }

        public float PromptLevel
        {
            get { return (float)promptMeterControl.KnobValue; }
            set { promptMeterControl.KnobValue = value; }
        }

        public float PreambleLevel
        {
            get { return (float)preambleKnob.Value; }
            // Clamped to the knob's own range before it is assigned.
            set { preambleKnob.Value = Math.Max(preambleKnob.MinValue, Math.Min(preambleKnob.MaxValue, value)); }
        }

        public bool LiveControlTxEnabled
        {
            // Read from the input meter alone; the setter keeps all three controls the same, so
            // this value stands for the whole panel.
            get { return inputMeterControl.LiveControlTxEnabled; }
            set
            {
                inputMeterControl.LiveControlTxEnabled = value;
                promptMeterControl.LiveControlTxEnabled = value;
                preambleKnob.LiveControlTxEnabled = value;
            }
        }

        #endregion

        #region Live control blocks

        /// <summary>
        /// The blocks that read the input, prompt and preamble levels of one line from the device.
        /// </summary>
        public List<ConfigBlockLiveControl> GetLiveControlBlocksToRequest(DeviceTypeId deviceTypeId, int channel)
        {
            // One request block per control for the given line, in the same order as
            // GetLiveControlBlocksToSend.
            return new List<ConfigBlockLiveControl>
            {
                new ConfigBlockDSPMicPreGain(deviceTypeId, channel, Project.IsTeltetiaReleaseVersion),
                new ConfigBlockDSPPromptTrim(deviceTypeId, channel, Project.IsTeltetiaReleaseVersion),
                new ConfigBlockFixedPointDSPPreambleLevel(deviceTypeId, channel, Project.IsTeltetiaReleaseVersion)
            };
        }

        /// <summary>
        /// The blocks that set the line to the levels shown.
        /// </summary>
        public List<ConfigBlockLiveControl> GetLiveControlBlocksToSend(int channel)
        {
            // Each knob builds its own block from its current value for the given channel.
            return new List<ConfigBlockLiveControl>
            {
                inputMeterControl.Knob.GetLiveControlConfigBlock(channel),
                promptMeterControl.Knob.GetLiveControlConfigBlock(channel),
                preambleKnob.GetLiveControlConfigBlock(channel)
            };
        }

        #endregion

        #region IMeteringControl

        public bool SetMeteringData(BaseMeteringData data, int channel)
        {
            // Data that is not SimpleMeteringData is refused with false before its type is
            // checked.
            SimpleMeteringData meterData = data as SimpleMeteringData;
            if (meterData == null)
            {
                return false;
            }
            // Only audio input and voice prompt output are used; the return value tells the caller
            // whether this panel took the data.
            switch (data.DataType)
            {
                case MeteringDataTypes.AudioInput:
                    inputMeterControl.MeterValue = meterData.GetFloatingPointMeterChannelValueAsDecibelsRelativeToNominal(channel, NominalHeadroom);
                    return true;
                case MeteringDataTypes.VoicePromptOutput:
                    promptMeterControl.MeterValue = meterData.GetFloatingPointMeterChannelValueAsDecibelsRelativeToNominal(channel, NominalHeadroom);
                    return true;
                default:
                    return false;
            }
        }

        public void ResetMeteringData()
        {
            inputMeterControl.MeterValue = MeterFloor;
            promptMeterControl.MeterValue = MeterFloor;
        }

        #endregion

        #region Event Handlers

        private void OnKnobValueChanged(object sender, EventArgs e)
        {
            OnChanging();
        }

        private void OnPreambleKnobValueChanged(object obj, EventSource src, double value)
        {
            OnChanging();
        }

        /// <summary>
        /// Raised only when there is a subscriber.
        /// </summary>
        private void OnChanging()
        {
            if (Changing != null)
            {
                Changing(this, EventArgs.Empty);
            }
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Lays out the three controls left to right in a flow panel. Each meter knob is given its
        /// live mode, label and floor reading, and the preamble knob starts with live sending off.
        /// </summary>
        private void InitializeComponent()
        {
            this.layoutPanel = new FlowLayoutPanel();
            this.inputMeterControl = new LiveCtrlMeterKnobMultiChannel();
            this.promptMeterControl = new LiveCtrlMeterKnobMultiChannel();
            this.preambleKnob = new LiveCtrlHandleKnob();
            this.layoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // inputMeterControl
            // 
            this.inputMeterControl.GetLiveCtrlKnob().LiveControlMode = LiveCtrlHandleKnob.LiveTypes.MicPreGain;
            this.inputMeterControl.KnobShowInfinity = false;
            this.inputMeterControl.MeterValue = MeterFloor;
            this.inputMeterControl.Name = "inputMeterControl";
            this.inputMeterControl.Size = new Size(70, 351);
            this.inputMeterControl.TopText = Resources.IdInput;
            // 
            // promptMeterControl
            // 
            this.promptMeterControl.GetLiveCtrlKnob().LiveControlMode = LiveCtrlHandleKnob.LiveTypes.PromptTrim;
            this.promptMeterControl.KnobShowInfinity = false;
            this.promptMeterControl.MeterValue = MeterFloor;
            this.promptMeterControl.Name = "promptMeterControl";
            this.promptMeterControl.Size = new Size(70, 351);
            this.promptMeterControl.TopText = Resources.IdVoicePrompt;
            // 
            // preambleKnob
            // 
            this.preambleKnob.LiveControlMode = LiveCtrlHandleKnob.LiveTypes.PreambleLevel;
            this.preambleKnob.LiveControlTxEnabled = false;
            this.preambleKnob.Name = "preambleKnob";
            this.preambleKnob.ShowInfinity = false;
            this.preambleKnob.Size = new Size(70, 100);
            this.preambleKnob.TopLabelVisible = true;
            this.preambleKnob.TopString = Resources.IdPreamble;
            // 
            // layoutPanel
            // 
            this.layoutPanel.Controls.Add(this.inputMeterControl);
            this.layoutPanel.Controls.Add(this.promptMeterControl);
            this.layoutPanel.Controls.Add(this.preambleKnob);
            this.layoutPanel.Dock = DockStyle.Fill;
            this.layoutPanel.Name = "layoutPanel";
            // 
            // LiveCtrlTelcoDspLevelPanel
            // 
            this.Controls.Add(this.layoutPanel);
            this.Name = "LiveCtrlTelcoDspLevelPanel";
            this.Size = new Size(300, 360);
            this.layoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
