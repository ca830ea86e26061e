/*
 * Edits one six-input audio device in a tabbed property dialog and mirrors its settings to the
 * live hardware. SetFormDetail copies the model into the meter knobs, the panels and a private
 * six-slot channels cache. One shared set of EQ, compressor/limiter and final-trim editors shows
 * whichever slot CurrentChannel selects, and each switch saves the outgoing slot before loading
 * the incoming one. ValidateFormDetails gates saving, and SetEntityDetail writes the cache and
 * panels back before calling Manager.VI6.Update. The live-control overrides request, receive and
 * send per-channel config blocks numbered 1 to 6, while the metering overrides feed the input
 * meters and the I/O grid.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;
using Teltetia.BusinessLayer;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Devices.DspStructures;
using Teltetia.Gui.Base;
using Teltetia.Gui.Commands;
using Teltetia.Gui.Config;
using Teltetia.Gui.Controls;
using Teltetia.Gui.Controls.DevicePanels;
using Teltetia.Gui.Controls.LiveControl;
using Teltetia.Gui.Services;
using Teltetia.Network.Config;
using Teltetia.Resource;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Network.Services;
using Teltetia.Network;
using System.Collections.Concurrent;
using Teltetia.Network.Metering;
using Teltetia.Gui.Controls.IO_Monitoring;

namespace Teltetia.Gui.Dialogs
{
    public partial class VI6PropertyDialog : HardwarePropertyViewDialog
    {
        /// <summary>
        /// Zero-based index, 0 to 5, of the channel shown in the shared DSP editors and highlighted
        /// among the input meters. Callers must pass a value in that range, because the setter uses
        /// it directly as an index into backPanels and channels.
        /// </summary>
        public int CurrentChannel
        {
            get { return currentChannel; }
            set
            {
                // Modified-flag tracking is suppressed while the editors are reloaded. The
                // caller's prior setting is saved here and put back on the last line, so a switch
                // made during another suppressed operation keeps the outer setting.
                bool ignoreModified = IgnoreModifiedFlags;
                IgnoreModifiedFlags = true;

                // Saves the editors into the slot of the outgoing channel. This has to run before
                // currentChannel changes, or the edits would land in the new slot. dynamicsSet
                // stays false until SetChannelDSPInfo has filled the editors once, so the first
                // assignment neither copies designer defaults over the cache nor touches slots
                // that SetFormDetail has not yet created.
                if(dynamicsSet)
                    GetDSPSettings();

                // Example: while on channel 0, a double-click on the third meter saves the editors
                // into channels[0], sets currentChannel to 2 and highlights deviceMeterKnob3. It
                // then sets both combos to 2, points live control at device channel 3 and loads
                // channels[2] into the editors.
                currentChannel = value;

                // Restore the background colors of the channels
                if (currentPanel != null)
                {
                    // currentPanel is null only before the first assignment. panelBackColor was
                    // read from deviceMeterKnob1 in the constructor, where the designer had
                    // already set it to Transparent.
                    currentPanel.BackColor = panelBackColor;
                }

                // backPanels holds the six meter knobs in channel order, so index 2 highlights
                // deviceMeterKnob3.
                currentPanel = backPanels[currentChannel];
                currentPanel.BackColor = highlightColor;

                // Both combo panels are kept on the same index. The shared handler is detached
                // while SelectedIndex is written; otherwise the write would raise
                // SelectedIndexChanged and re-enter this setter.
                if (deviceChannelSelectComboBoxPanel1 != null && deviceChannelSelectComboBoxPanel2 != null)
                {
                    deviceChannelSelectComboBoxPanel1.SelectedIndexChanged -= comboBoxSelectIndexHandler;
                    deviceChannelSelectComboBoxPanel2.SelectedIndexChanged -= comboBoxSelectIndexHandler;
                    deviceChannelSelectComboBoxPanel1.SelectedIndex = currentChannel;
                    deviceChannelSelectComboBoxPanel2.SelectedIndex = currentChannel;
                    deviceChannelSelectComboBoxPanel1.SelectedIndexChanged += comboBoxSelectIndexHandler;
                    deviceChannelSelectComboBoxPanel2.SelectedIndexChanged += comboBoxSelectIndexHandler;
                }

                // Live-control channels are one-based, so index 2 retargets the EQ, dynamics and
                // final-trim controls to device channel 3.
                ChangeDynamicLiveControlChannels(currentChannel+1);

                // Loads the incoming slot into the editors and sets dynamicsSet, which enables the
                // save step on every later switch.
                SetChannelDSPInfo();

                // Repaints the meter column so the moved highlight shows at once.
                gradientUserControl6.Refresh();

                IgnoreModifiedFlags = ignoreModified;
            }
        }

        /// <summary>
        /// Meter knob currently painted with highlightColor; the setter resets it to panelBackColor
        /// before moving the highlight.
        /// </summary>
        private Control currentPanel;
        /// <summary>
        /// Six meter knobs indexed by zero-based channel, filled in the constructor and used only
        /// for highlighting.
        /// </summary>
        private Control[] backPanels;
        private int currentChannel;
        /// <summary>
        /// Working copy of each channel's dynamics, final trim and EQ, indexed 0 to 5. Slots are
        /// created in SetFormDetail, edited through the shared editors and through live-control
        /// replies, and copied back to the model in SetEntityDetail.
        /// </summary>
        private InputAudioChannel[] channels = new InputAudioChannel[6];
        private Color highlightColor = Color.Salmon;
        private Color panelBackColor;
        /// <summary>
        /// False until SetChannelDSPInfo first fills the editors. It guards the save in the
        /// CurrentChannel setter and in GetLiveControlBlocksToSendImmediately.
        /// </summary>
        private bool dynamicsSet;
        private Teltetia.Core.VI6 vi6;
        /// <summary>
        /// Created in the constructor around the control input and output panels. Its static
        /// handlers are attached and released together with this dialog's other handlers.
        /// </summary>
        private ControlInputOutputController controlInputOutputController;

        /// <summary>
        /// Kept as a single delegate instance, so the CurrentChannel setter can remove and re-add
        /// exactly the handler that the constructor attached.
        /// </summary>
        private EventHandler comboBoxSelectIndexHandler;

        /// <summary>
        /// Builds only the designer layout. vi6 stays null, so SetFormDetail skips all loading.
        /// </summary>
        public VI6PropertyDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds the dialog for one device. The base class receives the device first, then the
        /// designer layout is created, so every control exists before the statements below
        /// reference it.
        /// </summary>
        public VI6PropertyDialog(Teltetia.Core.VI6 vi6)
            : base(vi6)
        {
            InitializeComponent();

            this.vi6 = vi6;
 
            // Read before any highlight is applied, so it holds the knobs' designer color. The
            // CurrentChannel setter restores this color on the previously highlighted knob.
            panelBackColor = deviceMeterKnob1.BackColor;

            helpProvider.SetHelpKeyword(this, "VI-6"); // help file keyword.  Note: must be unique to this dialog box

            Icon = ImageService.GetIcon("I6_32.ico", new Size(16, 16));

            this.BackColor = SystemColors.Control;

            // Back panels for live control to easily change colors
            backPanels = new Control[6];
            // Array index equals zero-based channel, the same numbering used by the meter handlers
            // and the combo indexes.
            backPanels[0] = deviceMeterKnob1;
            backPanels[1] = deviceMeterKnob2;
            backPanels[2] = deviceMeterKnob3;
            backPanels[3] = deviceMeterKnob4;
            backPanels[4] = deviceMeterKnob5;
            backPanels[5] = deviceMeterKnob6;

            // Both combos share the panel-1 handler; the setter relies on this single delegate
            // when it detaches and reattaches it.
            comboBoxSelectIndexHandler = deviceChannelSelectComboBoxPanel1_SelectedIndexChanged;
            deviceChannelSelectComboBoxPanel1.SelectedIndexChanged += comboBoxSelectIndexHandler;
            deviceChannelSelectComboBoxPanel2.SelectedIndexChanged += comboBoxSelectIndexHandler;

            // The controller receives the device type id, the device's world and both control
            // panels.
            controlInputOutputController = new ControlInputOutputController(vi6.GetDeviceTypeId(), vi6.World,
                uxpDeviceControlInputPanel, uxpDeviceControlOutputPanel);
        }

        /// <summary>
        /// Runs the base layout. Outside the designer it then replaces navigation text and icons,
        /// localizes labels and sets the per-channel knob ranges that the designer left at 0 to
        /// 100.
        /// </summary>
        protected override void LayoutForm()
        {
            base.LayoutForm();

            if (!DesignMode)
            {
                // Navigation bar
                propertyTabPage1.NavTextId = Resources.IdGeneralMenu;
                propertyTabPage1.NavIconId = ImageService.GetBitmap24x24("general24.bmp");

                propertyTabPage2.NavTextId = Resources.IdFilters;
                propertyTabPage2.NavIconId = ImageService.GetBitmap24x24("eq24.bmp");

                propertyTabPage3.NavTextId = Resources.IdDynamics;
                propertyTabPage3.NavIconId = ImageService.GetBitmap24x24("compressor24.bmp");

                propertyTabPage4.NavTextId = Resources.IdGeneral;
                propertyTabPage4.NavIconId = ImageService.GetBitmap24x24("general24.bmp");

                controlInputPropertyTabPage.NavTextId = Resources.IdControl;
                controlInputPropertyTabPage.NavIconId = ImageService.GetBitmap24x24("control_24.png");

                propertyTabPage20.NavTextId = Resources.IdControl;
                propertyTabPage20.NavIconId = ImageService.GetBitmap24x24("ctrlState_24.png");

                preambleTabPage.NavIconId = ImageService.GetBitmap24x24("wav_24.png");

                // General
                // Live Controls
                gbPhantom.Text = Resources.IdPhantomPower;
                // The resource string takes the one-based channel number; only channels 5 and 6
                // have phantom power controls.
                cbPhantom5.Text = string.Format(Resources.IdChannelPhantomPower, 5);
                cbPhantom6.Text = string.Format(Resources.IdChannelPhantomPower, 6);

                // Channels 1 to 4 share a gain range of -46 to 14, while channels 5 and 6 below
                // use -20 to 65. The infinity mark is hidden on all six knobs.
                deviceMeterKnob1.GetLiveCtrlKnob().LiveControlMode = LiveCtrlHandleKnob.LiveTypes.MicPreGain;
                deviceMeterKnob1.TopText = Resources.IdCh1;
                deviceMeterKnob1.KnobMin = -46;
                deviceMeterKnob1.KnobMax = 14;
                deviceMeterKnob1.KnobShowInfinity = false;

                deviceMeterKnob2.GetLiveCtrlKnob().LiveControlMode = LiveCtrlHandleKnob.LiveTypes.MicPreGain;
                deviceMeterKnob2.TopText = Resources.IdCh2;
                deviceMeterKnob2.KnobMin = -46;
                deviceMeterKnob2.KnobMax = 14;
                deviceMeterKnob2.KnobShowInfinity = false;

                deviceMeterKnob3.GetLiveCtrlKnob().LiveControlMode = LiveCtrlHandleKnob.LiveTypes.MicPreGain;
                deviceMeterKnob3.TopText = Resources.IdCh3;
                deviceMeterKnob3.KnobMin = -46;
                deviceMeterKnob3.KnobMax = 14;
                deviceMeterKnob3.KnobShowInfinity = false;

                deviceMeterKnob4.GetLiveCtrlKnob().LiveControlMode = LiveCtrlHandleKnob.LiveTypes.MicPreGain;
                deviceMeterKnob4.TopText = Resources.IdCh4;
                deviceMeterKnob4.KnobMin = -46;
                deviceMeterKnob4.KnobMax = 14;
                deviceMeterKnob4.KnobShowInfinity = false;

                // Channels 5 and 6 get the wider range, -20 to 65; SetEntityDetail always saves
                // these two as MicLine.
                deviceMeterKnob5.GetLiveCtrlKnob().LiveControlMode = LiveCtrlHandleKnob.LiveTypes.MicPreGain;
                deviceMeterKnob5.TopText = Resources.IdCh5;
                deviceMeterKnob5.KnobMin = -20.0f;
                deviceMeterKnob5.KnobMax = 65;
                deviceMeterKnob5.KnobShowInfinity = false;

                deviceMeterKnob6.GetLiveCtrlKnob().LiveControlMode = LiveCtrlHandleKnob.LiveTypes.MicPreGain;
                deviceMeterKnob6.TopText = Resources.IdCh6;
                deviceMeterKnob6.KnobMin = -20.0f;
                deviceMeterKnob6.KnobMax = 65;
                deviceMeterKnob6.KnobShowInfinity = false;

                // dynamics
                dynamicsControl1.SoftKneeVisible = true;

                // FINAL TRIM
                kFinalTrim.MinValue = -24;
                // Final trim spans -24 to 12 for every channel, because this one knob is shared by
                // all six.
                kFinalTrim.MaxValue = 12;
                kFinalTrim.ShowInfinity = false;
                gbFinalTrim.Text = Resources.IdFinalTrim;

                gInputLevels.Text = Resources.IdInputLevels;
                groupBox4.Text = Resources.IdCurrentChannel;
                groupBox3.Text = Resources.IdCurrentChannel;

                // The title combines the device name with the localized dialog title.
                Text = string.Format("{0} - {1}", vi6.Name, Resources.IdVI6ConfigTitle);

                // Refreshing the dialog resolves GUI issue with KnobMinMax change
                Refresh();

                // Links the control-input panel to the input-channel panel and to the device
                // entity.
                uxpDeviceControlInputPanel.VI6DeviceInputChannelPanel = uxpDeviceInputChannelPanel;
                uxpDeviceControlInputPanel.Entity = vi6;

                // Anchored top-right, so the button follows the right edge when the page resizes.
                manageControlHandleButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;

                // Preamble audio files are limited to 20000 ms, that is 20 seconds.
                preamblePanel.MaxAudioFileLengthInMilliseconds = 20000;
            }
        }

        /// <summary>
        /// Attaches change handlers after the base class does. Knob, dynamics, EQ and phantom
        /// changes call OnLiveControlGeneralChanged, and panel edits call OnConfigGeneralChanged.
        /// RemoveEventHandlers detaches the same set, so any handler added here must also be
        /// removed there.
        /// </summary>
        protected override void AddEventHandlers()
        {
            base.AddEventHandlers();

            // KNOB Range.
            kFinalTrim.ValueChanged += OnFinalTrimValueChanged;

            // KNOB METER CONTROLS
            deviceMeterKnob1.ValueChanged += OnLiveControlGeneralChanged;
            deviceMeterKnob2.ValueChanged += OnLiveControlGeneralChanged;
            deviceMeterKnob3.ValueChanged += OnLiveControlGeneralChanged;
            deviceMeterKnob4.ValueChanged += OnLiveControlGeneralChanged;
            deviceMeterKnob5.ValueChanged += OnLiveControlGeneralChanged;
            deviceMeterKnob6.ValueChanged += OnLiveControlGeneralChanged;

            // DYNAMICS CONTROLS
            dynamicsControl1.DynamicsChanged += OnLiveControlGeneralChanged;

            // FILTER (EQ) CONTROLS
            biquadEqControl.EqChanged += OnLiveControlGeneralChanged;

            // PHANTOM POWER CHECK BOXES
            cbPhantom5.CheckedChanged += OnLiveControlGeneralChanged;
            cbPhantom6.CheckedChanged += OnLiveControlGeneralChanged;

            uxpDeviceInputChannelPanel.AfterModified += OnConfigGeneralChanged;
            uxpDeviceInputChannelPanel.InputChannelNameChanged += OnInputPanelNameChanged;

            uxpDeviceControlInputPanel.Changing += OnConfigGeneralChanged;
            uxpDeviceControlOutputPanel.AfterModified += OnConfigGeneralChanged;

            // Preamble edits also update whether the panel allows editing; see
            // OnPreamblePanelModified.
            preamblePanel.Modified += OnPreamblePanelModified;

            // The controller's static handlers are attached last here and released last in
            // RemoveEventHandlers.
            controlInputOutputController.AttachStaticEventHandlers();
        }
 
        /// <summary>
        /// Reverses AddEventHandlers. The panels release their own internal handlers first, then
        /// each subscription made there is removed.
        /// </summary>
        protected override void RemoveEventHandlers()
        {
            base.RemoveEventHandlers();

            uxpDeviceInputChannelPanel.ReleaseEventHandlers();
            uxpDeviceControlInputPanel.RemoveEventHandlers();
            uxpDeviceControlOutputPanel.ReleaseEventHandlers();
            preamblePanel.RemoveEventHandlers();

            kFinalTrim.ValueChanged -= OnFinalTrimValueChanged;
            // The knob's own handlers are released in addition to the subscription removed above.
            kFinalTrim.ReleaseEventHandlers();

            deviceMeterKnob1.ValueChanged -= OnLiveControlGeneralChanged;
            deviceMeterKnob2.ValueChanged -= OnLiveControlGeneralChanged;
            deviceMeterKnob3.ValueChanged -= OnLiveControlGeneralChanged;
            deviceMeterKnob4.ValueChanged -= OnLiveControlGeneralChanged;
            deviceMeterKnob5.ValueChanged -= OnLiveControlGeneralChanged;
            deviceMeterKnob6.ValueChanged -= OnLiveControlGeneralChanged;

            dynamicsControl1.DynamicsChanged -= OnLiveControlGeneralChanged;
            biquadEqControl.EqChanged -= OnLiveControlGeneralChanged;

            cbPhantom5.CheckedChanged -= OnLiveControlGeneralChanged;
            cbPhantom6.CheckedChanged -= OnLiveControlGeneralChanged;

            uxpDeviceInputChannelPanel.AfterModified -= OnConfigGeneralChanged;
            uxpDeviceInputChannelPanel.InputChannelNameChanged -= OnInputPanelNameChanged;
            uxpDeviceControlInputPanel.Changing -= OnConfigGeneralChanged;
            uxpDeviceControlOutputPanel.AfterModified -= OnConfigGeneralChanged;

            preamblePanel.Modified -= OnPreamblePanelModified;

            controlInputOutputController.ReleaseStaticEventHandlers();
        }

        /// <summary>
        /// Loads the device into the form inside one layout suspension. Both channel combos are
        /// cleared first; when vi6 is null, nothing else is loaded.
        /// </summary>
        public override void SetFormDetail()
        {
            SuspendLayout();

            deviceChannelSelectComboBoxPanel1.Clear();
            deviceChannelSelectComboBoxPanel2.Clear();

            if (vi6 != null)
            {
                base.SetFormDetail();

                cbId.HexID = vi6.Id;

                // Only the gain trim and the world are copied to the meter knobs; DSP values go
                // into the channels cache below.
                SetChannelData(deviceMeterKnob1, vi6.InputChannels[0], World);
                SetChannelData(deviceMeterKnob2, vi6.InputChannels[1], World);
                SetChannelData(deviceMeterKnob3, vi6.InputChannels[2], World);
                SetChannelData(deviceMeterKnob4, vi6.InputChannels[3], World);

                SetChannelData(deviceMeterKnob5, vi6.InputChannels[4], World);
                // Phantom power exists only on input indexes 4 and 5, which are shown as channels
                // 5 and 6.
                cbPhantom5.Checked = vi6.InputChannels[4].PhantomPower;
                SetChannelData(deviceMeterKnob6, vi6.InputChannels[5], World);
                cbPhantom6.Checked = vi6.InputChannels[5].PhantomPower;

                // DSP Initialization
                for(int i = 0; i < 6; i++)
                {
                    // Slots are created on first load and reused afterwards, so a reload
                    // overwrites values field by field in the same objects.
                    if(channels[i] == null) channels[i] = new InputAudioChannel();

                    var inputChannel = vi6.InputChannels[i];

                    channels[i].Attack = inputChannel.CompLimiterAttack;
                    channels[i].Ratio = inputChannel.CompLimiterRatio;
                    channels[i].Release = inputChannel.CompLimiterRelease;
                    channels[i].Threshold = inputChannel.CompLimiterThreshold;
                    channels[i].Enabled = inputChannel.CompLimiterEnabled;
                    channels[i].SoftKnee = inputChannel.CompLimiterSoftKnee;
                    channels[i].FinalTrim = inputChannel.FinalLevelTrim;

                    // Each channel carries five EQ bands. Missing BiquadEq objects in the cache
                    // are created, then every band is filled from the model.
                    for(int j=0; j<5; j++)
                    {
                        // ReSharper disable once PossibleNullReferenceException
                        if (channels[i].BiquadEqs[j] == null) channels[i].BiquadEqs[j] = new BiquadEq();

                        var eq = vi6.InputChannels[i].BiquadEqs[j];

                        channels[i].BiquadEqs[j].Frequency = eq.Frequency;
                        channels[i].BiquadEqs[j].Gain = eq.Gain;
                        channels[i].BiquadEqs[j].IsActive = eq.IsActive;
                        channels[i].BiquadEqs[j].Order = eq.Order;
                        channels[i].BiquadEqs[j].Q = eq.Q;
                        channels[i].BiquadEqs[j].Type = eq.Type;
                    }
                }

                // The input channel panel must be loaded before FillChannelCombo, which takes its
                // item names from FormatInputChannelName.
                uxpDeviceInputChannelPanel.LoadControl(vi6.InputChannels, World);

                // The combos need all six items before the CurrentChannel assignment below writes
                // their SelectedIndex.
                FillChannelCombo();

                // set the current index, this invokes the live control change so it's defined after everything above is defined & loaded
                if (CurrentChannel < 0 || CurrentChannel >= 6) CurrentChannel = 0;
                // Assigning the property to itself re-runs the setter. That highlights the meter,
                // syncs the combos, retargets live control and loads the editors from the cache; a
                // stored value outside 0 to 5 is first reset to 0.
                CurrentChannel = CurrentChannel;

                List<DeviceControlInputLogicEventProxy> logicEvents =
                    new List<DeviceControlInputLogicEventProxy>();

                // Each control input is wrapped in a DeviceControlInputLogicEventProxy for the
                // input panel.
                foreach (var controlInput in vi6.ControlInputs)
                {
                    logicEvents.Add(new DeviceControlInputLogicEventProxy(controlInput));
                }

                uxpDeviceControlInputPanel.SetControlDetail(vi6, logicEvents);
                uxpDeviceControlOutputPanel.SetControlDetail(vi6, vi6.ControlOutputs);

                testCtrlOutPanel.SetControlDetail(vi6.ControlOutputs);

                // The I/O grid shows analog channels 1 to 4, created with the flag true, and
                // digital channels 1 to 4, created with the flag false.
                meteredIOGridControl.Device = vi6;
                meteredIOGridControl.Channels.Add(new MeteredAnalogChannel(1, true));
                meteredIOGridControl.Channels.Add(new MeteredAnalogChannel(2, true));
                meteredIOGridControl.Channels.Add(new MeteredAnalogChannel(3, true));
                meteredIOGridControl.Channels.Add(new MeteredAnalogChannel(4, true));
                meteredIOGridControl.Channels.Add(new MeteredDigitalChannel(1, false));
                meteredIOGridControl.Channels.Add(new MeteredDigitalChannel(2, false));
                meteredIOGridControl.Channels.Add(new MeteredDigitalChannel(3, false));
                meteredIOGridControl.Channels.Add(new MeteredDigitalChannel(4, false));

                // Preamble mode picks the radio button. Custom selects the device button and
                // leaves editing as it is, World selects the world button, and any other mode
                // selects the universe button; the last two both disable editing.
                if (vi6.PreambleMode == PreambleMode.Custom ||
                    vi6.PreambleMode == PreambleMode.World)
                {
                    if(vi6.PreambleMode == PreambleMode.Custom)
                        preamblePanel.DeviceRadioButton.Checked = true;
                    else
                    {
                        preamblePanel.WorldRadioButton.Checked = true;
                        preamblePanel.AllowEditing = false;
                    }
                }
                else
                {
                    preamblePanel.UniverseRadioButton.Checked = true;
                    preamblePanel.AllowEditing = false;
                }

                preamblePanel.SetPreambleList(vi6.Preambles);
            }

            ResumeLayout();
        }

        /// <summary>
        /// Copies one input's gain trim into a meter knob and gives the knob the world it works
        /// against.
        /// </summary>
        private void SetChannelData(LiveCtrlMeterKnobMultiChannel knob, DeviceAudioInputChannel channel, World world)
        {
            knob.KnobValue = channel.InputGainTrim;
            knob.World = world; // handle works off world, so we'll override the above
        }


        /// <summary>
        /// Check the form for entry errors
        /// </summary>
        /// <returns>True if form data is valid, False otherwise</returns>
        protected override bool ValidateFormDetails()
        {
            // Errors collect in messages and make the result false. iobisMessages hold
            // background-source warnings that are shown only when there are no errors, and they
            // fail validation only if the user cancels that window.
            bool isValid = true;
            List<string> messages = new List<string>();
            List<string> iobisMessages = new List<string>();

            // check to see if a scheduled event uses an input channel whose type the user is trying to change
            foreach (var scheduleEvent in World.ScheduleEvents)
            {
                // A user-audio event bound to input i requires that input to still be typed User
                // in the panel. The check reads the panel's pending type, not the model's.
                var bkgMusicEvent = scheduleEvent as UserAudioInputEvent;
                if (bkgMusicEvent != null)
                {
                    for (int i = 0; i < 6; i++)
                    {
                        // Example: if a scheduled user-audio event uses vi6.InputChannels[2] and
                        // the panel now shows that input as Background, the message names channel
                        // 3 and validation fails.
                        if (bkgMusicEvent.InputChannel== vi6.InputChannels[i] && uxpDeviceInputChannelPanel.GetInputChannelType(i) != InputChannelType.User)
                        {
                            messages.Add(string.Format(Resources.IdVI6AudioInputChannelCantSwitchAwayFromTypeUser, i+1, bkgMusicEvent.Description)); 
                            isValid = false;
                        }
                    }
                }

                // Background events are checked only through the source channel of their first
                // zone assignment, which must stay typed Background.
                var bkgEvent = scheduleEvent as BackgroundEvent;
                if (bkgEvent != null)
                {
                    for (int i = 0; i < 6; i++)
                    {
                        if (bkgEvent.BackgroundZoneAssignmentList[0].BackgroundSourceChannel ==
                            vi6.InputChannels[i] && uxpDeviceInputChannelPanel.GetInputChannelType(i) != InputChannelType.Background)
                        {
                            messages.Add(string.Format(Resources.IdVI6AudioInputChannelCantSwitchAwayFromTypeBackground, i+1, bkgEvent.Description)); 
                            isValid = false;
                        }
                    }
                }
            }


            // Validate control input panel
            foreach (var message in uxpDeviceControlInputPanel.PerformValidation(vi6))
            {
                messages.Add(message.Message);
                isValid = false;
            }

            // Validate control output panel
            var outputValidationMessages = new List<ValidationMessage>();

            // Each control output is validated with its one-based number and its name. Zone and
            // emergency zone are resolved only for paging-activity logic events whose output
            // channel is found; otherwise both are passed as null.
            for (int i = 0; i < uxpDeviceControlOutputPanel.ControlOutputs.Count; i++)
            {
                Zone zone = null;
                EmergencyZone emergencyZone = null;

                var eventStateLogicEvent = uxpDeviceControlOutputPanel.GetLogicEvent(i) as PagingActivityLogicEvent;
                if (eventStateLogicEvent != null)
                {
                    var zoneAsset = eventStateLogicEvent.GetDeviceAudioOutputChannel(World);
                    if (zoneAsset != null)
                    {
                        zone = zoneAsset.Zone;
                        emergencyZone = zoneAsset.EmergencyZone;
                    }
                }

                Teltetia.Gui.Config.ValidationRuleControlOutput.ValidateControlOutput(vi6,
                    uxpDeviceControlOutputPanel.GetLogicEvent(i),
                    zone,
                    emergencyZone,
                    outputValidationMessages,
                    i + 1,
                    uxpDeviceControlOutputPanel.ControlOutputs[i].Name,
                    false,
                    Project.Universe.EmergencyPriorityThreshold,
                    false);
            }


            // add the control output validation messages
            foreach (var outputValidationMessage in outputValidationMessages)
            {
                messages.Add(outputValidationMessage.Message);
                isValid = false;
            }

            // Validate input channel
            foreach (var input in this.uxpDeviceInputChannelPanel.DataSource)
            {
                // An input name that fails the character check produces an error naming that
                // channel.
                if (!ValidationToolCheckStringCharacters.Validate(input.Name, false))
                {
                    messages.Add(string.Format(Resources.IdContainsInvalidCharacters,
                        string.Format("{0} '{1}'", Resources.IdInputChannel, input.Name)));
                    isValid = false;
                }  
                    
                // validate the background state logic against what the user has named the channel
                if (input.InputChannelType != InputChannelType.Background)
                {
                    // inputs set to the background state are valid
                    foreach (var controlInput in this.uxpDeviceControlInputPanel.ControlInputs)
                    {
                        // Each control input is checked against this input's name, with vi6 passed
                        // in both device positions; any non-empty result becomes a warning.
                        var message = ValidationRuleZoneBackgroundSourcesIsBackgroundInputType.CheckDeviceControlInput(
                                controlInput.BaseControlInput, vi6, vi6, input.Name);
                        if (message.Length > 0)
                        {
                            iobisMessages.Add(message);
                        }
                    }

                    var strings = ValidationRuleZoneBackgroundSourcesIsBackgroundInputType.Validate(World,
                        vi6, input.Name);
                    if (strings.Count > 0)
                    {
                        iobisMessages.AddRange(strings.ToArray());
                    }
                }
            }

            // Preamble range conflicts are checked only when the device's own preamble list is
            // selected.
            if (preamblePanel.DeviceRadioButton.Checked && !PreambleManager.ValidatePreambleRanges(preamblePanel.GetPreambleList()))
            {
                messages.Add(Resources.IdPreamblePrioritiesHaveConflictingRanges);
                isValid = false;
            }
            // Display any resulting warnings
            if (messages.Count > 0)
            {
                // Errors are shown and the method returns false; warnings are not shown in this
                // case.
                FormValidationWindow validationWindow = new FormValidationWindow(messages);
                validationWindow.ShowDialog();
            }
            else if (iobisMessages.Count > 0)
            {
                FormValidationWindow validationWindow = new FormValidationWindow(iobisMessages);
                validationWindow.IsWarning = true;
                // Warnings only: the window is marked as a warning, and closing it with Cancel
                // fails validation, while any other result lets saving go ahead.
                if (validationWindow.ShowDialog() == DialogResult.Cancel)
                    isValid = false;
            }

            return isValid;
        }

        /// <summary>
        /// Writes the form back into the device and persists it through Manager.VI6.Update.
        /// </summary>
        public override void SetEntityDetail()
        {
            base.SetEntityDetail();

            // Saves the visible channel's editors into the cache first. The loop below copies from
            // the cache, so without this step the last edits to the shown channel would be lost.
            GetDSPSettings();

            vi6.InputChannels[0].InputGainTrim = deviceMeterKnob1.KnobValue;
            vi6.InputChannels[1].InputGainTrim = deviceMeterKnob2.KnobValue;
            vi6.InputChannels[2].InputGainTrim = deviceMeterKnob3.KnobValue;
            vi6.InputChannels[3].InputGainTrim = deviceMeterKnob4.KnobValue;

            var mic5 = vi6.InputChannels[4];
            // Inputs 5 and 6 are always saved as MicLine, together with their phantom power state.
            mic5.InputLevelType = InputLevelType.MicLine;
            mic5.InputGainTrim = deviceMeterKnob5.KnobValue;
            mic5.PhantomPower = cbPhantom5.Checked;

            var mic6 = vi6.InputChannels[5];
            mic6.InputLevelType = InputLevelType.MicLine;
            mic6.InputGainTrim = deviceMeterKnob6.KnobValue;
            mic6.PhantomPower = cbPhantom6.Checked;

            // Copies every cache slot, including channels that were never shown, back to the
            // model's dynamics, final trim and five EQ bands.
            for(int i = 0; i < 6; i++)
            {
                var inputChannel = vi6.InputChannels[i];

                inputChannel.CompLimiterAttack = channels[i].Attack;
                inputChannel.CompLimiterRatio = channels[i].Ratio;
                inputChannel.CompLimiterRelease = channels[i].Release;
                inputChannel.CompLimiterThreshold = channels[i].Threshold;
                inputChannel.CompLimiterEnabled = channels[i].Enabled;
                inputChannel.CompLimiterSoftKnee = channels[i].SoftKnee;
                inputChannel.FinalLevelTrim = channels[i].FinalTrim;

                for (int j = 0; j < 5; j++)
                {
                    var eq = vi6.InputChannels[i].BiquadEqs[j];

                    eq.Frequency = channels[i].BiquadEqs[j].Frequency;
                    eq.Gain = channels[i].BiquadEqs[j].Gain;
                    eq.IsActive = channels[i].BiquadEqs[j].IsActive;
                    eq.Order = channels[i].BiquadEqs[j].Order;
                    eq.Q = channels[i].BiquadEqs[j].Q;
                    eq.Type = channels[i].BiquadEqs[j].Type;
                }
            }

            // The panels apply their own pending edits after the DSP values have been written.
            uxpDeviceInputChannelPanel.ApplyChanges(vi6.InputChannels);
            uxpDeviceControlOutputPanel.ApplyChanges(vi6, vi6.ControlOutputs);
            uxpDeviceControlInputPanel.ApplyChanges();


            // Mapping back to PreambleMode mirrors SetFormDetail: the device button gives Custom,
            // the world button gives World, and anything else gives Universe.
            if (preamblePanel.DeviceRadioButton.Checked)
                vi6.PreambleMode = PreambleMode.Custom;
            else if (preamblePanel.WorldRadioButton.Checked)
                vi6.PreambleMode = PreambleMode.World;
            else
                vi6.PreambleMode = PreambleMode.Universe;

            // The device's preamble list is replaced entirely by the panel's list.
            vi6.Preambles.Clear();
            vi6.Preambles.AddRange(preamblePanel.GetPreambleList());

            Manager.VI6.Update(vi6);
        }

        private InputChannelType GetInputChannelType(bool bkgd, bool user)
        {
            if (bkgd) return InputChannelType.Background;
            if (user) return InputChannelType.User;
            return InputChannelType.Paging;
        }

        private void SetInputChannelType(InputChannelType v, RadioButton paging, RadioButton user, RadioButton bkgd)
        {
            switch (v)
            {
                case InputChannelType.User:
                    user.Checked = true;
                    break;
                case InputChannelType.Paging:
                    paging.Checked = true;
                    break;
                default:
                    bkgd.Checked = true;
                    break;
            }
        }

        private InputLevelType GetInputLineType(bool p)
        {
            return p ? InputLevelType.Line : InputLevelType.MicLine;
        }

        #region Private methods
       
        /// <summary>
        /// Copies the shared dynamics, final-trim and EQ editors into the slot of CurrentChannel,
        /// including the trim knob's control handle. The slot's BiquadEqs is replaced by whatever
        /// GetEqs returns. Callers must run this before CurrentChannel changes, and only once the
        /// slot exists.
        /// </summary>
        private void GetDSPSettings()
        {
            channels[CurrentChannel].Ratio = dynamicsControl1.Ratio;
            channels[CurrentChannel].Attack = dynamicsControl1.AttackTime;
            channels[CurrentChannel].Release = dynamicsControl1.ReleaseTime;
            channels[CurrentChannel].Threshold = dynamicsControl1.Threshold;
            channels[CurrentChannel].Enabled = dynamicsControl1.DynamicsEnabled;
            channels[CurrentChannel].SoftKnee = dynamicsControl1.SoftKnee;

            channels[CurrentChannel].FinalTrim = kFinalTrim.Value;
            channels[CurrentChannel].FinalTrimControlHandle = kFinalTrim.ControlHandle;

            channels[CurrentChannel].BiquadEqs = biquadEqControl.GetEqs();
        }

        /// <summary>
        /// Loads the slot of CurrentChannel into the shared editors. Each editor's transmit flag is
        /// saved, cleared while its values are set, then restored, so these programmatic sets are
        /// made with live transmission off.
        /// </summary>
        private void SetChannelDSPInfo()
        {
            SuspendLayout();

            bool enabledTx = dynamicsControl1.LiveControlTxEnabled;
            dynamicsControl1.LiveControlTxEnabled = false;
            dynamicsControl1.Ratio = channels[CurrentChannel].Ratio;
            dynamicsControl1.AttackTime = channels[CurrentChannel].Attack;
            dynamicsControl1.ReleaseTime = channels[CurrentChannel].Release;
            dynamicsControl1.Threshold = channels[CurrentChannel].Threshold;
            dynamicsControl1.DynamicsEnabled = channels[CurrentChannel].Enabled;
            dynamicsControl1.SoftKnee = channels[CurrentChannel].SoftKnee;
            dynamicsControl1.LiveControlTxEnabled = enabledTx;

            enabledTx = kFinalTrim.LiveControlTxEnabled;
            kFinalTrim.LiveControlTxEnabled = false;
            kFinalTrim.Value = channels[CurrentChannel].FinalTrim;
            kFinalTrim.ControlHandle = channels[CurrentChannel].FinalTrimControlHandle;
            kFinalTrim.LiveControlTxEnabled = enabledTx;

            // From here on, the setter and GetLiveControlBlocksToSendImmediately may save the
            // editors back into the cache.
            dynamicsSet = true;

            enabledTx = biquadEqControl.LiveControlTxEnabled;
            biquadEqControl.LiveControlTxEnabled = false;

            biquadEqControl.SuspendLayout();
            // The EQ graph is cleared and refilled from the slot. Its preset folder is then set
            // from application settings, and any preset selection is cleared.
            biquadEqControl.ClearEqs();

            biquadEqControl.AddEqs(channels[CurrentChannel].BiquadEqs);
            biquadEqControl.PresetDirectoryName = SettingsService.ApplicationSettings.Environment.PresetLocation;
            biquadEqControl.ClearPresetSelection();
            biquadEqControl.ResumeLayout();

            biquadEqControl.LiveControlTxEnabled = enabledTx;

            ResumeLayout();
        }

        /// <summary>
        /// Fills both channel combos with the same six names, built from one-based channel numbers,
        /// so combo index equals zero-based channel.
        /// </summary>
        private void FillChannelCombo()
        {
            deviceChannelSelectComboBoxPanel1.Clear();
            deviceChannelSelectComboBoxPanel1.Add(uxpDeviceInputChannelPanel.FormatInputChannelName(1));
            deviceChannelSelectComboBoxPanel1.Add(uxpDeviceInputChannelPanel.FormatInputChannelName(2));
            deviceChannelSelectComboBoxPanel1.Add(uxpDeviceInputChannelPanel.FormatInputChannelName(3));
            deviceChannelSelectComboBoxPanel1.Add(uxpDeviceInputChannelPanel.FormatInputChannelName(4));
            deviceChannelSelectComboBoxPanel1.Add(uxpDeviceInputChannelPanel.FormatInputChannelName(5));
            deviceChannelSelectComboBoxPanel1.Add(uxpDeviceInputChannelPanel.FormatInputChannelName(6));

            deviceChannelSelectComboBoxPanel2.Clear();
            deviceChannelSelectComboBoxPanel2.Add(uxpDeviceInputChannelPanel.FormatInputChannelName(1));
            deviceChannelSelectComboBoxPanel2.Add(uxpDeviceInputChannelPanel.FormatInputChannelName(2));
            deviceChannelSelectComboBoxPanel2.Add(uxpDeviceInputChannelPanel.FormatInputChannelName(3));
            deviceChannelSelectComboBoxPanel2.Add(uxpDeviceInputChannelPanel.FormatInputChannelName(4));
            deviceChannelSelectComboBoxPanel2.Add(uxpDeviceInputChannelPanel.FormatInputChannelName(5));
            deviceChannelSelectComboBoxPanel2.Add(uxpDeviceInputChannelPanel.FormatInputChannelName(6));
        }
        
        #endregion

        #region Event Handlers

        /// <summary>
        /// Marks the configuration as modified and allows editing only while the device's own
        /// preamble list is selected.
        /// </summary>
        private void OnPreamblePanelModified(object sender, EventArgs e)
        {
            ConfigModified = true;
            preamblePanel.AllowEditing = preamblePanel.DeviceRadioButton.Checked;
        }

        /// <summary>
        /// Opens the control-handle dialog for this dialog's world.
        /// </summary>
        private void OnManageControlHandleButtonClick(object sender, EventArgs e)
        {
            new ShowControlHandleDialogCommand(World).Execute();
        }

        /// <summary>
        /// Each meter's double-click selects its channel: meter n sets CurrentChannel to n-1.
        /// </summary>
        private void meter1_DoubleClick(object sender, EventArgs e)
        {
            CurrentChannel = 0;
        }

        private void meter2_DoubleClick(object sender, EventArgs e)
        {
            CurrentChannel = 1;
        }

        private void meter3_DoubleClick(object sender, EventArgs e)
        {
            CurrentChannel = 2;
        }

        private void meter4_DoubleClick(object sender, EventArgs e)
        {
            CurrentChannel = 3;
        }


        private void meter5_DoubleClick(object sender, EventArgs e)
        {
            CurrentChannel = 4;
        }

        private void meter6_DoubleClick(object sender, EventArgs e)
        {
            CurrentChannel = 5;
        }
        /// <summary>
        /// Shared handler for both combos. The SelectedIndex of a ComboBox sender becomes the
        /// channel; other senders are ignored.
        /// </summary>
        void deviceChannelSelectComboBoxPanel1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (sender is ComboBox)
            {
                CurrentChannel = ((ComboBox)sender).SelectedIndex;
            }
        }

        void deviceChannelSelectComboBoxPanel2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (sender is ComboBox)
            {
                CurrentChannel = ((ComboBox)sender).SelectedIndex;
            }
        }

        /// <summary>
        /// Knobs 1 and 2 also handle MouseDoubleClick, which selects the same channel as their
        /// DoubleClick handlers.
        /// </summary>
        private void deviceFaderKnob1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            CurrentChannel = 0;
        }

        private void deviceFaderKnob2_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            CurrentChannel = 1;
        }

        /// <summary>
        /// Any final-trim change marks the live-control state as modified; the value itself is
        /// collected later by GetDSPSettings.
        /// </summary>
        private void OnFinalTrimValueChanged(object sender, EventSource src, double d)
        {
            LiveControlModified = true;
        }
        #endregion


        /// <summary>
        /// Keeps the combo text in step with a renamed input. Id is one-based, so renaming input 3
        /// updates item 2 in both combos.
        /// </summary>
        private void OnInputPanelNameChanged(VI6InputChannelData inputChannelData)
        {
            int channel = inputChannelData.Id - 1;
            string channelName = uxpDeviceInputChannelPanel.FormatInputChannelName(inputChannelData.Id);

            // Replace the channel name
            deviceChannelSelectComboBoxPanel1.Combo.Items[channel] = channelName;
            deviceChannelSelectComboBoxPanel2.Combo.Items[channel] = channelName;
        }

        /// <summary>
        /// After an input's type changes, the controller re-checks its zone state logic events.
        /// </summary>
        void uxpDeviceInputChannelPanel_SelectedInputChannelTypeChanged(VI6InputChannelData selectedInputChannel)
        {
            controlInputOutputController.ValidateZoneStateLogicEvents();
        }




        #region Live controls

        /// <summary>
        /// Binds every live control to this device. The shared DSP editors start on channel 1, the
        /// six meters take channels 1 to 6, the phantom boxes take 5 and 6, and the test panel
        /// receives the device id and world.
        /// </summary>
        protected override void SetupLiveUserControls()
        {
            var devId = new DeviceTypeId(DeviceType.VI6, vi6.Id);

            ChangeDynamicLiveControlChannels(1);

            deviceMeterKnob1.SetControlDeviceTypeForLiveControl(WorldId, devId, 1);
            deviceMeterKnob2.SetControlDeviceTypeForLiveControl(WorldId, devId, 2);
            deviceMeterKnob3.SetControlDeviceTypeForLiveControl(WorldId, devId, 3);
            deviceMeterKnob4.SetControlDeviceTypeForLiveControl(WorldId, devId, 4);
            deviceMeterKnob5.SetControlDeviceTypeForLiveControl(WorldId, devId, 5);
            deviceMeterKnob6.SetControlDeviceTypeForLiveControl(WorldId, devId, 6);

            cbPhantom5.SetControlDeviceTypeForLiveControl(WorldId, devId, 5);
            cbPhantom6.SetControlDeviceTypeForLiveControl(WorldId, devId, 6);
            
            kFinalTrim.LiveControlMode = LiveCtrlHandleKnob.LiveTypes.LevelTrim;

            testCtrlOutPanel.Device = devId;
            testCtrlOutPanel.WorldId = WorldId;
        }

        /// <summary>
        /// Points the three shared DSP editors at one device channel, numbered from one; the
        /// CurrentChannel setter passes its index plus one.
        /// </summary>
        private void ChangeDynamicLiveControlChannels(int channel)
        {
            var devId = new DeviceTypeId(DeviceType.VI6, vi6.Id);

            biquadEqControl.SetControlDeviceTypeForLiveControl(WorldId, devId, channel);
            dynamicsControl1.SetControlDeviceTypeForLiveControl(WorldId, devId, channel);
            kFinalTrim.SetControlDeviceTypeForLiveControl(WorldId, devId, channel);
        }

        /// <summary>
        /// Turns transmission on or off for all live controls together.
        /// </summary>
        protected override void EnableLiveControlTx(bool enable)
        {
            kFinalTrim.LiveControlTxEnabled = enable;
            biquadEqControl.LiveControlTxEnabled = enable;
            dynamicsControl1.LiveControlTxEnabled = enable;

            deviceMeterKnob1.LiveControlTxEnabled = enable;
            deviceMeterKnob2.LiveControlTxEnabled = enable;
            deviceMeterKnob3.LiveControlTxEnabled = enable;
            deviceMeterKnob4.LiveControlTxEnabled = enable;
            deviceMeterKnob5.LiveControlTxEnabled = enable;
            deviceMeterKnob6.LiveControlTxEnabled = enable;

            cbPhantom5.LiveControlTxEnabled = enable;
            cbPhantom6.LiveControlTxEnabled = enable;
        }

        /// <summary>
        /// Fills devId through ref with this device. It then requests four blocks per channel
        /// (compressor/limiter, room EQ, level trim and mic gain) for channels 1 to 6, plus phantom
        /// power for channels 5 and 6: 26 blocks in all.
        /// </summary>
        protected override List<ConfigBlockLiveControl> GetLiveControlBlocksToRequest(ref DeviceTypeId devId)
        {
            devId.DeviceId = vi6.Id;
            devId.DeviceType = DeviceType.VI6;

            return new List<ConfigBlockLiveControl>()
            {
                new ConfigBlockFixedPointDSPCompressorLimiter(devId, 1, Project.IsTeltetiaReleaseVersion), 
                new ConfigBlockFixedPointDSPRoomEQ(devId, 1, Project.IsTeltetiaReleaseVersion), 
                new ConfigBlockDSPLevelTrim(devId, 1, Project.IsTeltetiaReleaseVersion), 
                new ConfigBlockDSPMicPreGain(devId, 1, Project.IsTeltetiaReleaseVersion), 

                new ConfigBlockFixedPointDSPCompressorLimiter(devId, 2, Project.IsTeltetiaReleaseVersion), 
                new ConfigBlockFixedPointDSPRoomEQ(devId, 2, Project.IsTeltetiaReleaseVersion), 
                new ConfigBlockDSPLevelTrim(devId, 2, Project.IsTeltetiaReleaseVersion), 
                new ConfigBlockDSPMicPreGain(devId, 2, Project.IsTeltetiaReleaseVersion),

                new ConfigBlockFixedPointDSPCompressorLimiter(devId, 3, Project.IsTeltetiaReleaseVersion), 
                new ConfigBlockFixedPointDSPRoomEQ(devId, 3, Project.IsTeltetiaReleaseVersion),
                new ConfigBlockDSPLevelTrim(devId, 3, Project.IsTeltetiaReleaseVersion), 
                new ConfigBlockDSPMicPreGain(devId, 3, Project.IsTeltetiaReleaseVersion), 

                new ConfigBlockFixedPointDSPCompressorLimiter(devId, 4, Project.IsTeltetiaReleaseVersion), 
                new ConfigBlockFixedPointDSPRoomEQ(devId, 4, Project.IsTeltetiaReleaseVersion), 
                new ConfigBlockDSPLevelTrim(devId, 4, Project.IsTeltetiaReleaseVersion), 
                new ConfigBlockDSPMicPreGain(devId, 4, Project.IsTeltetiaReleaseVersion), 

                new ConfigBlockFixedPointDSPCompressorLimiter(devId, 5, Project.IsTeltetiaReleaseVersion), 
                new ConfigBlockFixedPointDSPRoomEQ(devId, 5, Project.IsTeltetiaReleaseVersion), 
                new ConfigBlockDSPLevelTrim(devId, 5,  Project.IsTeltetiaReleaseVersion), 
                new ConfigBlockDSPMicPreGain(devId, 5, Project.IsTeltetiaReleaseVersion), 

                
                new ConfigBlockFixedPointDSPCompressorLimiter(devId, 6, Project.IsTeltetiaReleaseVersion), 
                new ConfigBlockFixedPointDSPRoomEQ(devId, 6, Project.IsTeltetiaReleaseVersion), 
                new ConfigBlockDSPLevelTrim(devId, 6, Project.IsTeltetiaReleaseVersion), 
                new ConfigBlockDSPMicPreGain(devId, 6, Project.IsTeltetiaReleaseVersion), 

                new ConfigBlockMicPhantomPower(devId, 5, Project.IsTeltetiaReleaseVersion),
                new ConfigBlockMicPhantomPower(devId, 6, Project.IsTeltetiaReleaseVersion),
            };
        }

        /// <summary>
        /// Handles one block read from the device. Channel numbers are one-based, so channel 4
        /// updates channels[3].
        /// </summary>
        protected override void OnLiveControlBlockRequestReceived(ConfigBlockLiveControl liveControlBlock)
        {
            byte channel = liveControlBlock.GetChannelNumber();

            switch (liveControlBlock.GUID.BlockId.BlockType)
            {
                case Teltetia.Network.Config.ConfigBlockTypes.BLOCK_DSP_COMPLIM:

                    ConfigBlockFixedPointDSPCompressorLimiter compBlock =
                        liveControlBlock as ConfigBlockFixedPointDSPCompressorLimiter;

                    // Replies update the cache for every channel, so channels not on screen are
                    // current when they are selected. The editor itself changes only when it is
                    // showing that channel. Example: a channel 4 reply while channel 2 is shown
                    // changes only channels[3].
                    channels[channel - 1].Attack = compBlock.Attack;
                    channels[channel - 1].Release = compBlock.Release;
                    channels[channel - 1].Ratio = compBlock.Ratio;
                    channels[channel - 1].Threshold = compBlock.Threshold;
                    channels[channel - 1].SoftKnee = compBlock.SoftKnee;
                    channels[channel - 1].Enabled = compBlock.Enabled;

                    if (channel == dynamicsControl1.GetLiveControlChannel())
                        dynamicsControl1.SetLiveControl(liveControlBlock);

                    break;
                case Teltetia.Network.Config.ConfigBlockTypes.BLOCK_DSP_ROOMEQ:
                    var eqBlock = liveControlBlock as ConfigBlockFixedPointDSPRoomEQ;

                    // ReSharper disable once PossibleNullReferenceException
                    for (int i = 0; i < 5; i++)
                    {
                        // Copies the five bands into the cache's existing BiquadEq objects.
                        channels[channel - 1].BiquadEqs[i].Copy(eqBlock.EqList[i]);
                    }

                    if (channel == biquadEqControl.GetLiveControlChannel())
                        biquadEqControl.SetLiveControl(liveControlBlock);

                    break;
                case Teltetia.Network.Config.ConfigBlockTypes.BLOCK_DSP_LEVELTRIM:
                    var ldBlock = liveControlBlock as ConfigBlockDSPLevelTrim;
                    channels[channel - 1].FinalTrim = ldBlock.Trim;

                    if (channel == kFinalTrim.GetLiveControlChannel())
                        kFinalTrim.SetLiveControl(liveControlBlock);
                    break;
                case Teltetia.Network.Config.ConfigBlockTypes.BLOCK_MICPRE_GAIN:
                    // Mic gain has no cache slot; the block goes straight to the knob for its
                    // channel, and numbers outside 1 to 6 are ignored.
                    switch (channel)
                    {
                        case 1:
                            deviceMeterKnob1.GetLiveCtrlKnob().SetLiveControl(liveControlBlock);
                            break;
                        case 2:
                            deviceMeterKnob2.GetLiveCtrlKnob().SetLiveControl(liveControlBlock);
                            break;
                        case 3:
                            deviceMeterKnob3.GetLiveCtrlKnob().SetLiveControl(liveControlBlock);
                            break;
                        case 4:
                            deviceMeterKnob4.GetLiveCtrlKnob().SetLiveControl(liveControlBlock);
                            break;
                        case 5:
                            deviceMeterKnob5.GetLiveCtrlKnob().SetLiveControl(liveControlBlock);
                            break;
                        case 6:
                            deviceMeterKnob6.GetLiveCtrlKnob().SetLiveControl(liveControlBlock);
                            break;
                    }
                    break;
                case Teltetia.Network.Config.ConfigBlockTypes.BLOCK_MIC_PHANTOM:
                    // Only channels 5 and 6 have phantom controls; other channel numbers do
                    // nothing.
                    switch (channel)
                    {
                        case 5:
                            cbPhantom5.SetLiveControl(liveControlBlock);
                            break;
                        case 6:
                            cbPhantom6.SetLiveControl(liveControlBlock);
                            break;
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Builds the full state to push to the device under a single device key. It holds six mic
        /// gain blocks and two phantom blocks, then level trim, room EQ and compressor/limiter
        /// blocks for channels 1 to 6: 26 blocks in all.
        /// </summary>
        protected override Dictionary<DeviceTypeId, List<ConfigBlockLiveControl>> GetLiveControlBlocksToSendImmediately()
        {
            DeviceTypeId devId = this.vi6.GetDeviceTypeId();
            List<ConfigBlockLiveControl> blocks = new List<ConfigBlockLiveControl>();

            // KNOB METER CONTROLS
            blocks.Add(deviceMeterKnob1.GetLiveCtrlKnob().GetLiveControlConfigBlock(1));
            blocks.Add(deviceMeterKnob2.GetLiveCtrlKnob().GetLiveControlConfigBlock(2));
            blocks.Add(deviceMeterKnob3.GetLiveCtrlKnob().GetLiveControlConfigBlock(3));
            blocks.Add(deviceMeterKnob4.GetLiveCtrlKnob().GetLiveControlConfigBlock(4));
            blocks.Add(deviceMeterKnob5.GetLiveCtrlKnob().GetLiveControlConfigBlock(5));
            blocks.Add(deviceMeterKnob6.GetLiveCtrlKnob().GetLiveControlConfigBlock(6));

            // PHANTOM POWER CHECK BOXES
            blocks.Add(cbPhantom5.GetLiveControlConfigBlock(5));
            blocks.Add(cbPhantom6.GetLiveControlConfigBlock(6));

            // The channel on screen may hold edits that are not yet in channels.
            if (dynamicsSet)
                GetDSPSettings();

            // for each channel send an update.  (dsp control panels only send their same channels)
            for (int i = 0; i < 6; i++)
            {
                ConfigBlockDSPLevelTrim levelTrim =
                    new ConfigBlockDSPLevelTrim(channels[i].FinalTrim, devId.DeviceType, devId.DeviceId, (byte)(i + 1), Project.IsTeltetiaReleaseVersion);

                blocks.Add(levelTrim);

                ConfigBlockFixedPointDSPRoomEQ fpEQ = null;

                // The shown channel's EQ is read from the graph; other channels use a new list
                // built over the cache's bands.
                if (i == CurrentChannel)
                {
                    fpEQ = new ConfigBlockFixedPointDSPRoomEQ(biquadEqControl.GetEqsAsList(), devId.DeviceType,
                        devId.DeviceId, (byte)(i + 1), Project.IsTeltetiaReleaseVersion);
                }
                else
                {
                    fpEQ = new ConfigBlockFixedPointDSPRoomEQ(new List<BiquadEq>(channels[i].BiquadEqs), devId.DeviceType,
                        devId.DeviceId, (byte)(i + 1), Project.IsTeltetiaReleaseVersion);
                }

                blocks.Add(fpEQ);

                // The cache's double values are narrowed to float for the block.
                ConfigBlockFixedPointDSPCompressorLimiter compBlock =
                    new ConfigBlockFixedPointDSPCompressorLimiter(channels[i].SoftKnee,
                                                          channels[i].Enabled,
                                                          (float)channels[i].Ratio,
                                                          (float)channels[i].Threshold,
                                                          (float)channels[i].Attack,
                                                          (float)channels[i].Release,
                                                          devId.DeviceType,
                                                          devId.DeviceId,
                                                          (byte)(i + 1), Project.IsTeltetiaReleaseVersion);

                blocks.Add(compBlock);
            }

            return new Dictionary<DeviceTypeId, List<ConfigBlockLiveControl>> { { devId, blocks } };
        }

        /// <summary>
        /// Metering is requested for this device.
        /// </summary>
        protected override DeviceTypeId OnGetMeteringTargetDevice()
        {
            return vi6.GetDeviceTypeId();
        }

        /// <summary>
        /// Only SimpleMeteringData of the audio-input type updates the meters, with meter channels
        /// 1 to 6 feeding knobs 1 to 6. Null lists and other data types are ignored.
        /// </summary>
        protected override void OnMeteringDataArrived(List<BaseMeteringData> meteringData)
        {
            if (meteringData != null)
            {
                foreach (var data in meteringData)
                {
                    var entityData = data as SimpleMeteringData;

                    if (entityData != null && entityData.DataType == MeteringDataTypes.AudioInput)
                    {
                        if (deviceMeterKnob1 != null)
                            deviceMeterKnob1.MeterValue =
                                entityData.GetFixedPointMeterChannelValueAsDecibelsRelativeToSystemNominal(1);
                        if (deviceMeterKnob2 != null)
                            deviceMeterKnob2.MeterValue =
                                entityData.GetFixedPointMeterChannelValueAsDecibelsRelativeToSystemNominal(2);
                        if (deviceMeterKnob3 != null)
                            deviceMeterKnob3.MeterValue =
                                entityData.GetFixedPointMeterChannelValueAsDecibelsRelativeToSystemNominal(3);
                        if (deviceMeterKnob4 != null)
                            deviceMeterKnob4.MeterValue =
                                entityData.GetFixedPointMeterChannelValueAsDecibelsRelativeToSystemNominal(4);
                        if (deviceMeterKnob5 != null)
                            deviceMeterKnob5.MeterValue =
                                entityData.GetFixedPointMeterChannelValueAsDecibelsRelativeToSystemNominal(5);
                        if (deviceMeterKnob6 != null)
                            deviceMeterKnob6.MeterValue =
                                entityData.GetFixedPointMeterChannelValueAsDecibelsRelativeToSystemNominal(6);
                    }
                }
            }
        }

        /// <summary>
        /// Drops all six meters to -100, below the designer's initial -60, and clears the I/O grid.
        /// </summary>
        protected override void ResetAllMeters()
        {
            if (deviceMeterKnob1 != null)
                deviceMeterKnob1.MeterValue = -100;
            if (deviceMeterKnob2 != null)
                deviceMeterKnob2.MeterValue = -100;
            if (deviceMeterKnob3 != null)
                deviceMeterKnob3.MeterValue = -100;
            if (deviceMeterKnob4 != null)
                deviceMeterKnob4.MeterValue = -100;
            if (deviceMeterKnob5 != null)
                deviceMeterKnob5.MeterValue = -100;
            if (deviceMeterKnob6 != null)
                deviceMeterKnob6.MeterValue = -100;

            if (meteredIOGridControl != null)
                meteredIOGridControl.ResetMeters();
        }

        #endregion

        /// <summary>
        /// Besides the base registration, the I/O grid is registered with MeteringService as a sink
        /// of its own; UnregisterMetering reverses both steps.
        /// </summary>
        protected override void RegisterMetering()
        {
            base.RegisterMetering();

            meteredIOGridControl.RegisteredForMetering = true;

            MeteringService.RegisterMeteringSink(meteredIOGridControl);
        }

        protected override void UnregisterMetering()
        {
            base.UnregisterMetering();

            meteredIOGridControl.RegisteredForMetering = false;

            MeteringService.UnregisterMeteringSink(meteredIOGridControl);
        }

        /// <summary>
        /// Disposes the designer components, if there are any, before the base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region LiveData Struct

        /// <summary>
        /// Per-channel working copy edited through the shared DSP editors. Its public fields are
        /// copied one by one to and from the model and the config blocks.
        /// </summary>
        private class InputAudioChannel
        {
            // Dynamics Variables
            public double Attack;
            public double Release;
            public double Threshold;
            public double Ratio;
            public bool SoftKnee;
            public bool Enabled;
            public double FinalTrim;
            /// <summary>
            /// Control handle of the final-trim knob, saved and restored together with the channel.
            /// </summary>
            public ControlHandle FinalTrimControlHandle;

            // EQ variables
            public BiquadEq[] BiquadEqs = new BiquadEq[5];
        }

        #endregion

    }
}
