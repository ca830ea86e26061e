/*
 * Edits one VI8 device's settings and drives the DSP settings of its eight input channels live.
 * The general, control and options panels load from the device in SetFormDetail and write back to
 * it in SetEntityDetail. Per-channel DSP values live in a channel list owned by the general panel.
 * The live controls show only one channel at a time. Switching channels commits the shown values
 * to that list, points every registered controller at the new channel number, and then reloads the
 * controls. Device replies and metering arrive through overrides. They update the list, and they
 * update a visible control only when its channel matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace Teltetia.Gui.Dialogs
{
    /// <summary>
    /// Property dialog for one VI8. Only the selected input channel's DSP settings live in the live
    /// controls. The other channels' settings live in InputChannelDataSource until they are
    /// committed back.
    /// </summary>
    public class VI8PropertyDialog : HardwarePropertyViewDialog
    {
        /// <summary>
        /// Created only by the constructor that takes a device, so it stays null in a dialog built
        /// without one. SetEntityDetail calls CopyAudio on it with each edited list entry and the
        /// device channel at the same position.
        /// </summary>
        private BusinessLayer.Clipboard.CopyDeviceAudioInputChannel copyDeviceAudioInputChannel;
        /// <summary>
        /// Maps each channel navigation item to a zero-based index into InputChannelDataSource. It
        /// is filled only by the constructor that takes a device.
        /// </summary>
        Dictionary<DevExpress.XtraNavBar.NavBarItem, int> liveControlNavBarLinkToChannelIndexMap;
        /// <summary>
        /// Set while PopulateDspControls writes values into the live controls, so those
        /// programmatic changes are not reported as user edits.
        /// </summary>
        private bool ignoreLiveControlEvents;
        /// <summary>
        /// Zero-based index of the channel whose settings are currently shown in the live controls.
        /// It must be committed before it changes, or edits are lost or stored on the wrong
        /// channel.
        /// </summary>
        private int selectedDSPChannelIndex;
        /// <summary>
        /// The device being edited. It is null when the parameterless constructor is used, which is
        /// why SetFormDetail checks it before loading anything. Layout, loading, saving and the
        /// live request and send overrides all read its Name or Id.
        /// </summary>
        private Core.VI8 vi8;

        /// <summary>
        /// One controller per live control. Dialog-wide operations such as channel switching,
        /// metering, setup, stop and resume are applied by looping over this map.
        /// </summary>
        private Dictionary<VI8LiveMeterControlType, Teltetia.Gui.Controls.LiveControl.LiveMeterMultiChannelController> multichannelControllers;

        /// <summary>
        /// Parameterless constructor used by the designer. No device is set, so LayoutForm skips
        /// its device-dependent work when DesignMode is true.
        /// </summary>
        public VI8PropertyDialog()
            : base()
        {
            // Creates every child control and subscribes the channel navigation bar's
            // SelectedLinkChanged event to the channel switch handler. This happens for both
            // constructors.
            InitializeComponent();

            // The map stays empty here. OnLiveChannelNavBarSelectedLinkChanged therefore ignores
            // every navigation item in a dialog built this way, and the selection never leaves
            // index 0.
            this.selectedDSPChannelIndex = 0;
            this.liveControlNavBarLinkToChannelIndexMap = new Dictionary<DevExpress.XtraNavBar.NavBarItem, int>();

            // An empty map makes every controller loop in this class do nothing until LayoutForm
            // registers controllers outside design mode.
            this.multichannelControllers = new Dictionary<VI8PropertyDialog.VI8LiveMeterControlType, Gui.Controls.LiveControl.LiveMeterMultiChannelController>();
        }
        /// <summary>
        /// Normal constructor. It stores the device and builds the navigation-item-to-channel-index
        /// map for the eight input channels.
        /// </summary>
        public VI8PropertyDialog(Core.VI8 vi8)
            : base(vi8)
        {
            // Must run first, because the channel navigation items used as map keys below are
            // created inside it.
            InitializeComponent();

            // Stored before layout and loading. The title, the Id switch, the channel captions and
            // the request and send overrides all read it.
            this.vi8 = vi8;

            // Runs after InitializeComponent, so it replaces the help keyword that
            // InitializeComponent set on the form.
            this.helpProvider.SetHelpKeyword(this, @"VI-8");
            
            // Loads the named icon resource at a 16 by 16 size for the window.
            Icon = Teltetia.Gui.Services.ImageService.GetIcon("I8_32.ico", new Size(16, 16));

            this.copyDeviceAudioInputChannel = new BusinessLayer.Clipboard.CopyDeviceAudioInputChannel();

            // The values 0 to 7 are zero-based indexes, not channel numbers. Channel numbers are
            // these values plus one.
            this.liveControlNavBarLinkToChannelIndexMap = new Dictionary<DevExpress.XtraNavBar.NavBarItem, int>();
            // Dictionary.Add throws on a duplicate or null key, so each of the eight items must be
            // distinct and already created. The designer also puts the same indexes in each item's
            // Tag, but this class looks channels up through this map.
            this.liveControlNavBarLinkToChannelIndexMap.Add(this.channel1navBarItem, 0);
            this.liveControlNavBarLinkToChannelIndexMap.Add(this.channel2navBarItem, 1);
            this.liveControlNavBarLinkToChannelIndexMap.Add(this.channel3navBarItem, 2);
            this.liveControlNavBarLinkToChannelIndexMap.Add(this.channel4navBarItem, 3);
            this.liveControlNavBarLinkToChannelIndexMap.Add(this.channel5navBarItem, 4);
            this.liveControlNavBarLinkToChannelIndexMap.Add(this.channel6navBarItem, 5);
            this.liveControlNavBarLinkToChannelIndexMap.Add(this.channel7navBarItem, 6);
            this.liveControlNavBarLinkToChannelIndexMap.Add(this.channel8navBarItem, 7);

            // Left empty here. LayoutForm adds the eight controllers later, and every method that
            // loops over controllers reads this dictionary.
            multichannelControllers = new Dictionary<VI8PropertyDialog.VI8LiveMeterControlType, Gui.Controls.LiveControl.LiveMeterMultiChannelController>();
        }

        /// <summary>
        /// Applies captions, icons, knob ranges and navigation bar styling. It then registers each
        /// live control with its controller.
        /// </summary>
        protected override void LayoutForm()
        {
            // Base layout runs first. Several values set below replace the ones
            // InitializeComponent gave the same controls.
            base.LayoutForm();

            // With the parameterless constructor vi8 is null, so reading vi8.Name in the title
            // line would throw. All device-dependent setup and every controller registration are
            // skipped in design mode.
            if (!this.DesignMode)
            {
                // The title is built from the device name, so the name must be set before layout
                // runs.
                this.Text = string.Format("{0} - {1}", vi8.Name, Teltetia.Resource.Resources.IdVI8Properties);

                // Each property tab gets its caption from the resources and an icon from
                // GetBitmap24x24. These replace the plain NavTextId strings and null icons set in
                // InitializeComponent.
                this.propertyTabPage1.NavTextId = Teltetia.Resource.Resources.IdGeneral;
                this.propertyTabPage1.NavIconId = Teltetia.Gui.Services.ImageService.GetBitmap24x24("general24.bmp");

                this.controlPropertyTabPage.NavTextId = Teltetia.Resource.Resources.IdControl;
                this.controlPropertyTabPage.NavIconId = Teltetia.Gui.Services.ImageService.GetBitmap24x24("control_24.png");

                this.optionsPropertyTabPage.NavTextId = Teltetia.Resource.Resources.IdOptions;
                this.optionsPropertyTabPage.NavIconId = Teltetia.Gui.Services.ImageService.GetBitmap24x24("general24.bmp");

                this.liveFiltersPropertyTabPage.NavTextId = Teltetia.Resource.Resources.IdFilters;
                this.liveFiltersPropertyTabPage.NavIconId = Teltetia.Gui.Services.ImageService.GetBitmap24x24("eq24.bmp");

                this.liveCompressorPropertyTabPage.NavTextId = Teltetia.Resource.Resources.IdDynamics;
                this.liveCompressorPropertyTabPage.NavIconId = Teltetia.Gui.Services.ImageService.GetBitmap24x24("compressor24.bmp");

                this.liveAgcDynamicsPropertyTabPage.NavTextId = Teltetia.Resource.Resources.IdAGC;
                this.liveAgcDynamicsPropertyTabPage.NavIconId = Teltetia.Gui.Services.ImageService.GetBitmap24x24("vox_24.png");

                this.liveVoxPropertyTabPage.NavTextId = Teltetia.Resource.Resources.IdVox;
                this.liveVoxPropertyTabPage.NavIconId = Teltetia.Gui.Services.ImageService.GetBitmap24x24("vox_24.png");

                this.liveControlPropertyTabPage.NavTextId = Teltetia.Resource.Resources.IdControl;
                this.liveControlPropertyTabPage.NavIconId = Teltetia.Gui.Services.ImageService.GetBitmap24x24("ctrlState_24.png");

                // Puts the composite control's knob into mic preamp gain mode and limits it to the
                // VI8 input gain trim range, with no infinity position.
                this.liveCtrlMeterKnobMultiChannel.GetLiveCtrlKnob().LiveControlMode = Teltetia.Gui.Controls.LiveControl.LiveCtrlHandleKnob.LiveTypes.MicPreGain;
                // This caption is only the starting text. PopulateDspControls overwrites it with
                // "CH " plus the one-based channel number every time a channel is loaded.
                this.liveCtrlMeterKnobMultiChannel.TopText = Teltetia.Resource.Resources.IdCh1;
                this.liveCtrlMeterKnobMultiChannel.KnobShowInfinity = false;
                this.liveCtrlMeterKnobMultiChannel.Knob.MinValue = Teltetia.Devices.VI8Limits.InputGainTrimMinValue;
                this.liveCtrlMeterKnobMultiChannel.Knob.MaxValue = Teltetia.Devices.VI8Limits.InputGainTrimMaxValue;

                // Replaces the designer range of -24 to 12 with the VI8 final trim limits, and
                // turns off the infinity position that the designer turned on.
                this.liveCtrlKnobFinalTrim.MinValue = Teltetia.Devices.VI8Limits.FinalTrimMinValue;
                this.liveCtrlKnobFinalTrim.MaxValue = Teltetia.Devices.VI8Limits.FinalTrimMaxValue;
                this.liveCtrlKnobFinalTrim.ShowInfinity = false;

                this.liveChannelNavBarControl.PaintStyleName = "Office3View";
                // Strips the leading '&' so the menu mnemonic marker in the resource text does not
                // show in the group caption.
                this.liveChannelNavBarControl.Groups[0].Caption = Teltetia.Resource.Resources.IdInputs.TrimStart(new char[] { '&' });
                // Gives the channel list a vertical gradient from Azure to SteelBlue, with a
                // transparent group background over it.
                this.liveChannelNavBarControl.Appearance.Background.BackColor = Color.Azure;
                this.liveChannelNavBarControl.Appearance.Background.BackColor2 = Color.SteelBlue;
                this.liveChannelNavBarControl.Appearance.Background.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
                this.liveChannelNavBarControl.Appearance.GroupBackground.BackColor = Color.Transparent;
                // Keeps the normal arrow cursor when the pointer hovers over a channel item.
                this.liveChannelNavBarControl.HotTrackedItemCursor = Cursors.Default;
                
                // Lays out the AGC and VOX editors with the VI8's own limit sets. The AGC editor
                // also gets a default settings object created by the VI8 manager.
                this.liveAgcDynamicsControl.AGCDynamicsControl.LayoutControl(Devices.VI8Limits.AGCDynamics);
                this.liveAgcDynamicsControl.AGCDynamicsControl.AGCDynamicsDefault = Teltetia.BusinessLayer.Managers.Manager.VI8.CreateAGCDynamics();

                this.liveVoxControl.VoxControl.LayoutControl(Devices.VI8Limits.Vox);

                // Switches the dynamics control from the designer's Standard type to
                // TesiraCompatible. The compressor blocks this dialog requests and sends are the
                // ConfigBlockFloatingPointDSPCompressorLimiterTesira kind.
                this.dynamicsControl.LiveControlType = Teltetia.Gui.Controls.LiveControl.LiveFloatingPointDynamicsControl.LiveTypes.TesiraCompatible;
                
                // Switches the filter control from the designer's Standard type to IIR. The filter
                // blocks requested and sent by this dialog are ConfigBlockDSPIIRFilter.
                this.biquadEqControl.LiveControlType = Teltetia.Gui.Controls.LiveControl.LiveFloatingPointRoomEqControl.LiveTypes.IIR;

                // Dictionary.Add throws on a duplicate key. These registrations must therefore run
                // once per dialog instance.
                this.multichannelControllers.Add(VI8LiveMeterControlType.AgcDynamics, new Gui.Controls.LiveControl.LiveMeterMultiChannelController(this.liveAgcDynamicsControl, Network.LiveControl.LiveControlType.DSP_AGCDYNAMICS));
                this.multichannelControllers.Add(VI8LiveMeterControlType.Vox, new Gui.Controls.LiveControl.LiveMeterMultiChannelController(this.liveVoxControl, Network.LiveControl.LiveControlType.DSP_VOX));
                // The knob and the meter of the same composite control are registered separately.
                // One controller drives live control and the other drives metering.
                this.multichannelControllers.Add(VI8LiveMeterControlType.MeterMultiKnobChannel, new Gui.Controls.LiveControl.LiveMeterMultiChannelController(this.liveCtrlMeterKnobMultiChannel.Knob, this.liveCtrlMeterKnobMultiChannel.Knob.GetLiveControlType()));
                // This is the only controller built without a live control type, because it serves
                // the metering side of the composite control.
                this.multichannelControllers.Add(VI8LiveMeterControlType.MeterMultiChannel, new Gui.Controls.LiveControl.LiveMeterMultiChannelController(this.liveCtrlMeterKnobMultiChannel));
                this.multichannelControllers.Add(VI8LiveMeterControlType.BiquadEq, new Gui.Controls.LiveControl.LiveMeterMultiChannelController(this.biquadEqControl, Network.LiveControl.LiveControlType.DSP_ROOMEQ));
                this.multichannelControllers.Add(VI8LiveMeterControlType.Dynamics, new Gui.Controls.LiveControl.LiveMeterMultiChannelController(this.dynamicsControl, Network.LiveControl.LiveControlType.DSP_COMPLIM));
                this.multichannelControllers.Add(VI8LiveMeterControlType.KnobFinalTrim, new Gui.Controls.LiveControl.LiveMeterMultiChannelController(this.liveCtrlKnobFinalTrim, this.liveCtrlKnobFinalTrim.GetLiveControlType()));
                // Phantom power is registered like the others, so channel switches, setup, stop
                // and resume also reach it.
                this.multichannelControllers.Add(VI8LiveMeterControlType.PhantomPower, new Gui.Controls.LiveControl.LiveMeterMultiChannelController(this.livePhantomPowerControl, Network.LiveControl.LiveControlType.PHANTOM_POWER));
            }
        }

        /// <summary>
        /// Wires panel and live control change events to the dialog's change tracking.
        /// </summary>
        protected override void AddEventHandlers()
        {
            // Base wiring runs first. Each panel then wires its own internal handlers before this
            // dialog subscribes to its Changing event.
            base.AddEventHandlers();

            // The general panel's internal wiring is undone by its RemoveEventHandlers call in
            // this class's RemoveEventHandlers.
            this.deviceVI8GeneralPanel.AddEventHandlers();
            // Edits on the general, options and control panels all go to the same configuration
            // change handler.
            this.deviceVI8GeneralPanel.Changing += OnConfigGeneralChanged;
            // Keeps the control panel's input list in step when channels are edited on the general
            // panel.
            this.deviceVI8GeneralPanel.InputChannelChanged += this.deviceVI8ControlPanel.OnInputChannelChanged;

            this.deviceVI8OptionsPanel.Changing += OnConfigGeneralChanged;
            // Monitoring and daisy-chain changes on the options panel are pushed into the control
            // panel by OnStatusMonitoringChanged.
            this.deviceVI8OptionsPanel.StatusMonitoringChanged += OnStatusMonitoringChanged;

            // Filter and dynamics edits go through the override below. That override drops them
            // while PopulateDspControls is writing values.
            this.biquadEqControl.EqChanged += OnLiveControlGeneralChanged;
            this.dynamicsControl.DynamicsChanged += OnLiveControlGeneralChanged;

            this.deviceVI8ControlPanel.AddEventHandlers();
            this.deviceVI8ControlPanel.Changing += OnConfigGeneralChanged;

            // Gain knob, phantom power, VOX and AGC changes share the same guarded handler.
            this.liveCtrlMeterKnobMultiChannel.ValueChanged += OnLiveControlGeneralChanged;
            // The final trim knob raises a different event signature, so a thin adapter forwards
            // it to the shared change handler.
            this.liveCtrlKnobFinalTrim.ValueChanged += OnFinalTrimValueChanged;
            this.livePhantomPowerControl.CheckedChanged += OnLiveControlGeneralChanged;

            // Supplies the resource text used for the phantom power button's caption.
            this.livePhantomPowerControl.CustomizeText += OnPhantomPowerCustomText;
            // The phantom power control starts on channel 1, matching the initial selection at
            // index 0.
            this.livePhantomPowerControl.ChannelNumber = 1;

            this.liveVoxControl.ValueChanged += OnLiveControlGeneralChanged;

            liveAgcDynamicsControl.ValueChanged += OnLiveControlGeneralChanged;

            // This is a static event. It is unsubscribed in RemoveEventHandlers so the static
            // event does not keep this dialog alive.
            Network.BundleAllocation.AllocationAlgorithmChanged += OnCobraNetBundleAllocationAlgorithmChanged;
        }

        /// <summary>
        /// Undoes the subscriptions that need explicit removal: the panels' own handlers and the
        /// static allocation event.
        /// </summary>
        protected override void RemoveEventHandlers()
        {
            // Base cleanup runs first. Only the two panels' own wiring and the static event are
            // removed here. The other subscriptions made in AddEventHandlers stay attached.
            base.RemoveEventHandlers();

            this.deviceVI8GeneralPanel.RemoveEventHandlers();
            this.deviceVI8ControlPanel.RemoveEventHandlers();

            Network.BundleAllocation.AllocationAlgorithmChanged -= OnCobraNetBundleAllocationAlgorithmChanged;
        }

        /// <summary>
        /// Collects faults and warnings. Any fault blocks saving and is shown on its own. Warnings
        /// are shown only when there are no faults. Cancelling the warning window also blocks
        /// saving.
        /// </summary>
        protected override bool ValidateFormDetails()
        {
            // Starts as true. It becomes false when any fault is found, or when the user cancels
            // the warning window.
            bool success = true;
            List<string> validationFaults = new List<string>();
            List<string> validationWarnings = new List<string>();

            // Every message from the general panel counts as a fault, whatever kind of message it
            // is. The control panel's messages are treated the same way below.
            List<Gui.Config.ValidationMessage> generalValidations = this.deviceVI8GeneralPanel.ValidateFormDetails();
            // A null list from a panel means it has nothing to report.
            if (generalValidations != null)
            {
                foreach (Gui.Config.ValidationMessage message in generalValidations)
                {
                    validationFaults.Add(message.Message);
                    success = false;
                }
            }

            List<Gui.Config.ValidationMessage> controlPanelValidations = this.deviceVI8ControlPanel.ValidateFormDetails();
            if (controlPanelValidations != null)
            {
                foreach (Gui.Config.ValidationMessage message in controlPanelValidations)
                {
                    validationFaults.Add(message.Message);
                    success = false;
                }
            }

            // Names are checked on the shared channel list, which is what the user edits, not on
            // the device's stored channels.
            foreach (Core.DeviceAudioInputChannel audioInputChannel in InputChannelDataSource)
            {
                // A name that fails the check adds one fault. The inner text is the resource text
                // for an input channel followed by the quoted name. For example, a channel named
                // Mic 1 gives that text followed by 'Mic 1', set inside the invalid-characters
                // message.
                if (!Gui.Config.ValidationToolCheckStringCharacters.Validate(audioInputChannel.Name, false))
                {
                    validationFaults.Add(string.Format(Teltetia.Resource.Resources.IdContainsInvalidCharacters, string.Format("{0} '{1}'", Teltetia.Resource.Resources.IdInputChannel, audioInputChannel.Name)));
                    success = false;
                }

                // Only non-mic/line inputs are checked for background-source conflicts. Mic/line
                // channels skip these checks.
                if  ( audioInputChannel.InputChannelType != Devices.InputChannelType.User)
                {
                    // Every control input is checked against every channel that passes the type
                    // test. For example, 8 such channels and 4 control inputs give 32 calls. Each
                    // non-empty result adds one warning, so the same input can add several
                    // warnings.
                    foreach (Gui.Controls.DevicePanels.DigitalControlInputLogicEventProxy logicEventProxy in this.deviceVI8ControlPanel.ControlInputs)
                    {
                        // An empty string means no conflict for this control input.
                        string inputXmlMismatchMessage = Gui.Config.ValidationRuleZoneBackgroundSourcesIsBackgroundInputType.CheckDeviceControlInput(logicEventProxy.BaseControlInput, this.vi8, this.vi8, audioInputChannel.Name);
                        if (inputXmlMismatchMessage.Length > 0)
                        {
                            validationWarnings.Add(inputXmlMismatchMessage);
                        }
                    }

                    // Zone checks run once per qualifying channel, looked up by channel name in
                    // the current world. Their messages are added as warnings, never as faults.
                    List<string> zoneSchemaMismatches = Gui.Config.ValidationRuleZoneBackgroundSourcesIsBackgroundInputType.Validate(this.World, this.vi8, audioInputChannel.Name);
                    if(zoneSchemaMismatches.Count > 0)
                    {
                        validationWarnings.AddRange(zoneSchemaMismatches.ToArray());
                    }
                }
            }
            
            // Faults take precedence. When there is at least one fault, warnings are not shown at
            // all.
            if (validationFaults.Count > 0)
            {
                // Shown modally. Its result is not read, because any fault has already set success
                // to false.
                Gui.Controls.FormValidationWindow validationWindow = new Gui.Controls.FormValidationWindow(validationFaults);
                validationWindow.ShowDialog();
            }
            else if (validationWarnings.Count > 0)
            {
                Gui.Controls.FormValidationWindow validationWarningWindow = new Gui.Controls.FormValidationWindow(validationWarnings);
                // Marks this window as a warning list. The fault window above is left unmarked.
                validationWarningWindow.IsWarning = true;
                DialogResult result = validationWarningWindow.ShowDialog();

                // Any result other than Cancel accepts the warnings and lets the save go ahead.
                if (result == DialogResult.Cancel)
                {
                    success = false;
                }
            }

            // True only when there is no fault and the warning window, if it appeared, was not
            // cancelled.
            return success;
        }


        /// <summary>
        /// Loads the device into the panels and shows channel 1 in the live controls.
        /// </summary>
        public override void SetFormDetail()
        {
            // Base loading runs first. Everything device-specific below is skipped when no device
            // was given.
            base.SetFormDetail();

            if (vi8 != null)
            {
                // Puts the device Id into the Id switch.
                // OnCobraNetBundleAllocationAlgorithmChanged later reads the Id back from this
                // switch.
                this.cbId.HexID = vi8.Id;
                // The general panel loads first, because InputChannelDataSource comes from this
                // panel and is read by the control panel and the live controls right after.
                this.deviceVI8GeneralPanel.SetFormDetail(vi8);

                // The control panel needs the input channel list before its own SetFormDetail
                // runs.
                this.deviceVI8ControlPanel.InputChannels = InputChannelDataSource;
                this.deviceVI8ControlPanel.SetFormDetail(vi8);

                // The options panel is loaded last of the three configuration panels.
                this.deviceVI8OptionsPanel.SetFormDetail(vi8);

                foreach (KeyValuePair<DevExpress.XtraNavBar.NavBarItem, int> pair in this.liveControlNavBarLinkToChannelIndexMap)
                {
                    // Navigation captions come from the device's channel names. The device must
                    // therefore hold at least as many channels as there are navigation items
                    // (eight).
                    pair.Key.Caption = vi8.InputChannels[pair.Value].Name;
                }

                // Every load starts on the first channel, whatever channel was selected before.
                selectedDSPChannelIndex = 0;

                // Takes the status input and output indexes and texts from the control panel, so
                // it must run after deviceVI8ControlPanel.SetFormDetail.
                this.deviceVI8LiveControlPanel.SetFormDetail(vi8, deviceVI8ControlPanel.StatusInIndex, deviceVI8ControlPanel.StatusInText, deviceVI8ControlPanel.StatusOutIndex, deviceVI8ControlPanel.StatusOutText);

                // Both knobs get the current world before any channel values are written into
                // them.
                this.liveCtrlMeterKnobMultiChannel.World = World;
                this.liveCtrlKnobFinalTrim.World = World;

                // Fills the live controls with the first list entry's values while change events
                // are suppressed, so loading does not mark the dialog as changed.
                PopulateDspControls(selectedDSPChannelIndex);
            }
        }

        /// <summary>
        /// Writes the dialog back to the device and hands it to the manager for update.
        /// </summary>
        public override void SetEntityDetail()
        {
            // Base saving runs first. Each panel then writes its fields onto the device object
            // before the per-channel DSP values are copied.
            base.SetEntityDetail();

            this.deviceVI8GeneralPanel.ApplyChanges(vi8);
            this.deviceVI8ControlPanel.ApplyChanges(vi8);
            this.deviceVI8OptionsPanel.ApplyChanges(vi8);
            // This must run before the copy loop. Otherwise the selected channel's unsaved live
            // control values would never reach InputChannelDataSource.
            CommitDspControlData();

            // InputChannelDataSource is indexed with the device's channel count, so both lists
            // must be at least that long and in the same order.
            for (int i = 0; i < vi8.InputChannels.Count; i++)
            {
                Core.DeviceAudioInputChannel audioInputChannel = InputChannelDataSource[i];
                // Phantom power, VOX, AGC settings and the AGC enabled flag are assigned from the
                // same list entry after the CopyAudio call. Each device channel is therefore
                // matched to the list entry at the same position, not by ChannelNumber.
                copyDeviceAudioInputChannel.CopyAudio(audioInputChannel, vi8.InputChannels[i]);
                vi8.InputChannels[i].PhantomPower = audioInputChannel.PhantomPower;
                vi8.InputChannels[i].Vox = audioInputChannel.Vox;

                vi8.InputChannels[i].AGCDynamics = audioInputChannel.AGCDynamics;
                vi8.InputChannels[i].AGCDynamicsEnabled = audioInputChannel.AGCDynamicsEnabled;
            }

            // The manager receives the device only after every panel and every channel has been
            // written.
            Teltetia.BusinessLayer.Managers.Manager.VI8.Update(vi8);
        }

        /// <summary>
        /// Drops change notifications raised while the controls are being filled programmatically.
        /// </summary>
        protected override void OnLiveControlGeneralChanged(object sender, EventArgs e)
        {
            // Without this check, every value PopulateDspControls writes would be reported as an
            // edit. For example, simply switching channels would mark the dialog as changed.
            if (!ignoreLiveControlEvents)
                base.OnLiveControlGeneralChanged(sender, e);
        }

        /// <summary>
        /// The channel list is owned by the general panel. This dialog reads and writes those same
        /// channel objects.
        /// </summary>
        private System.Collections.Generic.List<Core.DeviceAudioInputChannel> InputChannelDataSource
        {
            get
            {
                // Evaluated on every access, so each read reflects whatever list the general panel
                // holds at that moment.
                return this.deviceVI8GeneralPanel.InputChannelDataSource;
            }
        }

        /// <summary>
        /// Shows one channel's stored settings in the live controls. An out-of-range index leaves
        /// the controls untouched.
        /// </summary>
        private void PopulateDspControls(int channelIndex)
        {
            // Set before anything is written, so OnLiveControlGeneralChanged drops every event
            // that the assignments below raise.
            ignoreLiveControlEvents = true;

            // Event suppression is still switched on and off even when the index is out of range.
            if (channelIndex >= 0 && channelIndex < InputChannelDataSource.Count)
            {
                // The entry is picked by its list position. CommitDspControlData instead searches
                // the list for a matching ChannelNumber.
                Core.DeviceAudioInputChannel audioInputChannel = InputChannelDataSource[channelIndex];

                foreach (KeyValuePair<VI8LiveMeterControlType, Gui.Controls.LiveControl.LiveMeterMultiChannelController> pair in this.multichannelControllers)
                {
                    // Live control is stopped while values are loaded, so the load is not sent to
                    // the device as a user change. It is resumed at the end.
                    pair.Value.StopLiveControl();
                }
               
                // The filter list is copied before it is given to the control, so control edits do
                // not alter the stored channel until CommitDspControlData.
                Devices.DspStructures.BiquadEq[] biquadEqs = BusinessLayer.Clipboard.CopyDeviceBiquadEq.Copy(audioInputChannel.BiquadEqs);

                // Old bands are cleared before the copied ones are added, so no band from the
                // previous channel stays in the control.
                this.biquadEqControl.ClearEqs();
                this.biquadEqControl.AddEqs(biquadEqs);
                this.biquadEqControl.PresetDirectoryName = Gui.Services.SettingsService.ApplicationSettings.Environment.PresetLocation;
                // The preset directory is read from the application settings, and any preset
                // chosen for the previous channel is deselected.
                this.biquadEqControl.ClearPresetSelection();

                this.dynamicsControl.Ratio = audioInputChannel.CompLimiterRatio;
                this.dynamicsControl.AttackTime = audioInputChannel.CompLimiterAttack;
                this.dynamicsControl.ReleaseTime = audioInputChannel.CompLimiterRelease;
                this.dynamicsControl.Threshold = audioInputChannel.CompLimiterThreshold;
                // DynamicsEnabled and SoftKnee are written after the four numeric values.
                this.dynamicsControl.DynamicsEnabled = audioInputChannel.CompLimiterEnabled;
                this.dynamicsControl.SoftKnee = audioInputChannel.CompLimiterSoftKnee;

                this.livePhantomPowerControl.Checked = audioInputChannel.PhantomPower;
                // Gain and final trim are written directly into the knobs while live control is
                // stopped.
                this.liveCtrlMeterKnobMultiChannel.KnobValue = audioInputChannel.InputGainTrim;
                // The display label is one-based. For example, index 0 shows "CH 1".
                this.liveCtrlMeterKnobMultiChannel.TopText = "CH " + (channelIndex + 1);
                this.liveCtrlKnobFinalTrim.Value = audioInputChannel.FinalLevelTrim;
                this.liveVoxControl.VoxControl.SetVox(audioInputChannel.Vox);
                this.liveAgcDynamicsControl.AGCDynamicsControl.SetAgcDynamics(audioInputChannel.AGCDynamics);
                // The AGC enabled flag is set after the full settings object.
                this.liveAgcDynamicsControl.AGCDynamicsControl.AGCDynamicsEnabled = audioInputChannel.AGCDynamicsEnabled;

                foreach (KeyValuePair<VI8LiveMeterControlType, Gui.Controls.LiveControl.LiveMeterMultiChannelController> pair in this.multichannelControllers)
                {
                    // Resumed only on the in-range path, which is the only path where live control
                    // was stopped.
                    pair.Value.ResumeLiveControl();
                }
            }

            // Cleared on both paths, so an out-of-range index still leaves events reported
            // afterwards.
            ignoreLiveControlEvents = false;
        }

        /// <summary>
        /// Copies the live control values back into the channel whose ChannelNumber equals
        /// selectedDSPChannelIndex + 1. This relies on channel numbers being one-based. If no
        /// channel matches, nothing is written.
        /// </summary>
        private void CommitDspControlData()
        {
            // The index is range-checked as a list position, but the entry is found by
            // ChannelNumber. For example, index 2 updates the entry whose ChannelNumber is 3,
            // wherever that entry sits in the list.
            if (selectedDSPChannelIndex >= 0 && selectedDSPChannelIndex < InputChannelDataSource.Count)
            {
                foreach(Core.DeviceAudioInputChannel channel in InputChannelDataSource)
                {
                    if (channel.ChannelNumber == selectedDSPChannelIndex + 1)
                    {
                        // The filters are copied so the stored channel does not share objects with
                        // the control.
                        channel.BiquadEqs = BusinessLayer.Clipboard.CopyDeviceBiquadEq.Copy(this.biquadEqControl.GetEqs());

                        channel.CompLimiterRatio = this.dynamicsControl.Ratio;
                        channel.CompLimiterAttack = this.dynamicsControl.AttackTime;
                        channel.CompLimiterRelease = this.dynamicsControl.ReleaseTime;
                        channel.CompLimiterThreshold = this.dynamicsControl.Threshold;
                        channel.CompLimiterEnabled = this.dynamicsControl.DynamicsEnabled;
                        channel.CompLimiterSoftKnee = this.dynamicsControl.SoftKnee;
                        channel.PhantomPower = this.livePhantomPowerControl.Checked;
                        channel.InputGainTrim = this.liveCtrlMeterKnobMultiChannel.KnobValue;
                        channel.FinalLevelTrim = this.liveCtrlKnobFinalTrim.Value;
                        channel.Vox = this.liveVoxControl.VoxControl.GetVox();
                        channel.AGCDynamics = this.liveAgcDynamicsControl.AGCDynamicsControl.GetAgcDynamics();
                        channel.AGCDynamicsEnabled = this.liveAgcDynamicsControl.AGCDynamicsControl.AGCDynamicsEnabled;
                        // Stops at the first match. If two entries share a channel number, only
                        // the earlier one is updated.
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Copies the options panel's monitoring and daisy-chain settings to the control panel,
        /// which uses them for its status inputs and outputs.
        /// </summary>
        private void OnStatusMonitoringChanged(object sender, EventArgs e)
        {
            // All three values are copied on every change, whichever one actually changed.
            this.deviceVI8ControlPanel.SIDaisyChainingConfiguraton = this.deviceVI8OptionsPanel.SIDaisyChainingConfiguraton;
            this.deviceVI8ControlPanel.SODaisyChainingConfiguraton = this.deviceVI8OptionsPanel.SODaisyChainingConfiguraton;
            this.deviceVI8ControlPanel.StatusMonitoring = this.deviceVI8OptionsPanel.StatusMonitoring;
        }

        /// <summary>
        /// Channel switch. Commit the old channel first, then change the index, retarget the
        /// controllers, and only then load the new channel.
        /// </summary>
        private void OnLiveChannelNavBarSelectedLinkChanged(object sender, DevExpress.XtraNavBar.ViewInfo.NavBarSelectedLinkChangedEventArgs e)
        {
            // Items that are not in the map are ignored. In a dialog built without a device that
            // means every item, because the map is empty.
            if (liveControlNavBarLinkToChannelIndexMap.ContainsKey(e.Link.Item))
            {
                // This must come before the index changes, or the current edits would be saved
                // onto the newly selected channel.
                CommitDspControlData();
                // Maps the clicked item to a list position. For example, channel3navBarItem gives
                // index 2.
                selectedDSPChannelIndex = liveControlNavBarLinkToChannelIndexMap[e.Link.Item];

                // Controllers are addressed by device channel number, not by list index.
                byte channelNumber = InputChannelDataSource[selectedDSPChannelIndex].ChannelNumber;

                // Every controller is pointed at the new channel number before the new values are
                // loaded into the controls.
                foreach (KeyValuePair<VI8LiveMeterControlType, Gui.Controls.LiveControl.LiveMeterMultiChannelController> pair in this.multichannelControllers)
                {
                    pair.Value.SetChannel(channelNumber);
                }

                PopulateDspControls(selectedDSPChannelIndex);
            }
        }

        /// <summary>
        /// Adapts the knob's three-argument event to the shared handler. The event source and the
        /// new value are dropped, and the suppression check in OnLiveControlGeneralChanged still
        /// applies.
        /// </summary>
        private void OnFinalTrimValueChanged(object sender, Teltetia.Gui.Controls.EventSource src, double d)
        {
            this.OnLiveControlGeneralChanged(sender, EventArgs.Empty);
        }

        /// <summary>
        /// Returns the same resource text for every channel. The control argument is not used.
        /// </summary>
        private string OnPhantomPowerCustomText(Teltetia.Gui.Controls.LiveControl.LivePhantomPowerControl phantomPowerControl)
        {
            return Resource.Resources.IdPhantom;
        }

        /// <summary>
        /// The general panel's bundle channels are rebuilt for the new Id only when the base
        /// handler leaves the change uncancelled.
        /// </summary>
        protected override void OnIdChanging(object sender, Controls.IdSwitchChangingEventArgs e)
        {
            base.OnIdChanging(sender, e);

            if(!e.Cancel)
            {
                Devices.DeviceTypeId deviceTypeId = new Devices.DeviceTypeId(Devices.DeviceType.VI8, e.NewValue);
                this.deviceVI8GeneralPanel.ResetBundleChannels(deviceTypeId);
            }
        }

        /// <summary>
        /// Raised by a static event, so every open VI8 dialog runs this. Each dialog rebuilds its
        /// bundle channels from the Id shown in its own Id switch, which can differ from the saved
        /// vi8.Id.
        /// </summary>
        private void OnCobraNetBundleAllocationAlgorithmChanged(object sender, EventArgs e)
        {
            Devices.DeviceTypeId deviceTypeId = new Devices.DeviceTypeId(Devices.DeviceType.VI8, this.cbId.HexID);
            this.deviceVI8GeneralPanel.ResetBundleChannels(deviceTypeId);
        }

        /// <summary>
        /// Points every controller at the selected channel on this device. Only the upper bound of
        /// the index is checked.
        /// </summary>
        protected override void SetupLiveUserControls()
        {
            if (selectedDSPChannelIndex < InputChannelDataSource.Count)
            {
                byte channelNumber = InputChannelDataSource[selectedDSPChannelIndex].ChannelNumber;
                // The Id is taken from the saved device here, whereas
                // OnCobraNetBundleAllocationAlgorithmChanged reads the Id switch.
                Devices.DeviceTypeId deviceTypeId = new Devices.DeviceTypeId(Devices.DeviceType.VI8, this.vi8.Id);

                foreach (KeyValuePair<VI8LiveMeterControlType, Gui.Controls.LiveControl.LiveMeterMultiChannelController> pair in this.multichannelControllers)
                {
                    // Each controller gets the world, the device and the selected entry's
                    // ChannelNumber, not its list index.
                    pair.Value.SetupLiveUserControl(this.WorldId, deviceTypeId, channelNumber);
                }
            }
        }

        /// <summary>
        /// Turns sending to the device on or off for every live control together.
        /// </summary>
        protected override void EnableLiveControlTx(bool enable)
        {
            // Every live control is listed by hand. A control added to the dialog is not switched
            // on or off here unless a line is added for it.
            this.biquadEqControl.LiveControlTxEnabled = enable;
            this.dynamicsControl.LiveControlTxEnabled = enable;
            this.liveCtrlMeterKnobMultiChannel.LiveControlTxEnabled = enable;
            this.liveCtrlKnobFinalTrim.LiveControlTxEnabled = enable;
            this.livePhantomPowerControl.LiveControlTxEnabled = enable;
            this.liveVoxControl.LiveControlTxEnabled = enable;
            this.liveAgcDynamicsControl.LiveControlTxEnabled = enable;
        }

        /// <summary>
        /// Fills devId through ref and asks for seven blocks per channel. Channel numbers are
        /// one-based, so 8 channels give 56 requests numbered 1 to 8.
        /// </summary>
        protected override List<Network.Config.ConfigBlockLiveControl> GetLiveControlBlocksToRequest(ref Devices.DeviceTypeId devId)
        {
            // Filled through ref, so the caller sees the device Id and type after this returns.
            devId.DeviceId = this.vi8.Id;
            devId.DeviceType = Devices.DeviceType.VI8;
            List<Network.Config.ConfigBlockLiveControl> requests = new List<Network.Config.ConfigBlockLiveControl>();

            // Loops over the list's actual length, not a fixed eight. Channels are numbered by
            // position plus one, not by each entry's ChannelNumber. A channel's seven blocks are
            // added together, so the list is grouped by channel.
            for (int i = 0; i < InputChannelDataSource.Count; i++)
            {
                requests.Add(
                    new Network.Config.ConfigBlockFloatingPointDSPCompressorLimiterTesira(
                        devId,
                        i + 1,
                        BusinessLayer.Project.IsTeltetiaReleaseVersion));

                requests.Add(
                    new Network.Config.ConfigBlockDSPIIRFilter(
                        devId,
                        i + 1,
                        BusinessLayer.Project.IsTeltetiaReleaseVersion));

                requests.Add(
                    new Network.Config.ConfigBlockDSPLevelTrim(
                        devId,
                        i + 1,
                        BusinessLayer.Project.IsTeltetiaReleaseVersion));

                requests.Add(
                    new Network.Config.ConfigBlockDSPMicPreGain(
                        devId,
                        i + 1,
                        BusinessLayer.Project.IsTeltetiaReleaseVersion));

                requests.Add(
                    new Network.Config.ConfigBlockVox(
                        devId,
                        i + 1,
                        BusinessLayer.Project.IsTeltetiaReleaseVersion));

                requests.Add(
                    new Network.Config.ConfigBlockAGCDynamics(
                        devId,
                        i + 1,
                        BusinessLayer.Project.IsTeltetiaReleaseVersion));

                requests.Add(
                    new Network.Config.ConfigBlockMicPhantomPower(
                        devId,
                        i + 1,
                        BusinessLayer.Project.IsTeltetiaReleaseVersion));
            }

            return requests;
        }

        /// <summary>
        /// Device replies always update the stored channel. The visible control is updated only
        /// when the reply is for the channel it currently shows. A channel number of 0 would give
        /// index -1.
        /// </summary>
        protected override void OnLiveControlBlockRequestReceived(Network.Config.ConfigBlockLiveControl liveControlBlock)
        {
            // The one-based number in the block selects the list entry by subtracting one. For
            // example, channel 3 updates InputChannelDataSource[2].
            byte channelNumber = liveControlBlock.GetChannelNumber();

            // Block types not listed below are ignored and change nothing.
            switch (liveControlBlock.GUID.BlockId.BlockType)
            {
                case Network.Config.ConfigBlockTypes.BLOCK_MIC_PHANTOM:
                    {
                        Network.Config.ConfigBlockMicPhantomPower receivedBlock = liveControlBlock as Network.Config.ConfigBlockMicPhantomPower;
                        // Phantom power is compared with the selected index, while the other
                        // blocks compare against each control's live channel.
                        int index = channelNumber - 1;// minus 1 to convert channel number to index
                        if (index == this.selectedDSPChannelIndex)
                            this.livePhantomPowerControl.SetLiveControl(liveControlBlock);
                        InputChannelDataSource[index].PhantomPower = receivedBlock.PhantomPower;
                    }
                    break;

                case Network.Config.ConfigBlockTypes.BLOCK_MICPRE_GAIN:
                    {
                        Network.Config.ConfigBlockDSPMicPreGain receivedBlock = liveControlBlock as Network.Config.ConfigBlockDSPMicPreGain;
                        InputChannelDataSource[channelNumber - 1].InputGainTrim = receivedBlock.Gain;
                        // Compares the one-based channel number with the channel the gain knob is
                        // currently live on.
                        if (channelNumber == this.liveCtrlMeterKnobMultiChannel.GetLiveCtrlKnob().GetLiveControlChannel())
                        {
                            this.liveCtrlMeterKnobMultiChannel.GetLiveCtrlKnob().SetLiveControl(receivedBlock);
                        }
                    }
                    break;

                case Network.Config.ConfigBlockTypes.BLOCK_DSP_LEVELTRIM:
                    {
                        Network.Config.ConfigBlockDSPLevelTrim receivedBlock = liveControlBlock as Network.Config.ConfigBlockDSPLevelTrim;
                        InputChannelDataSource[channelNumber - 1].FinalLevelTrim = receivedBlock.Trim;

                        if (channelNumber == this.liveCtrlKnobFinalTrim.GetLiveControlChannel())
                        {
                            this.liveCtrlKnobFinalTrim.SetLiveControl(receivedBlock);
                        }
                    }
                    break;

                case Network.Config.ConfigBlockTypes.BLOCK_DSP_FILTER_IIR_SS:
                    {
                        Network.Config.ConfigBlockDSPIIRFilter receivedBlock = liveControlBlock as Network.Config.ConfigBlockDSPIIRFilter;

                        // Five filter bands are copied, matching the five visible filters. Both
                        // the block's list and the stored list must hold at least five entries.
                        for (int i = 0; i < 5; ++i)
                        {
                            // Each of the first five bands is updated field by field in the
                            // existing stored objects. Stored bands after the fifth keep their
                            // values.
                            InputChannelDataSource[channelNumber - 1].BiquadEqs[i].Frequency = receivedBlock.EqList[i].Frequency;
                            InputChannelDataSource[channelNumber - 1].BiquadEqs[i].Gain = receivedBlock.EqList[i].Gain;
                            InputChannelDataSource[channelNumber - 1].BiquadEqs[i].IsActive = receivedBlock.EqList[i].IsActive;
                            InputChannelDataSource[channelNumber - 1].BiquadEqs[i].Order = receivedBlock.EqList[i].Order;
                            InputChannelDataSource[channelNumber - 1].BiquadEqs[i].Q = receivedBlock.EqList[i].Q;
                            InputChannelDataSource[channelNumber - 1].BiquadEqs[i].Type = receivedBlock.EqList[i].Type;
                        }

                        // The visible filter control is updated with the whole received block only
                        // when it is live on this channel.
                        if (channelNumber == this.biquadEqControl.GetLiveControlChannel())
                        {
                            this.biquadEqControl.SetLiveControl(liveControlBlock);
                        }
                    }
                    break;

                case Network.Config.ConfigBlockTypes.BLOCK_DSP_COMPLIM:
                    {
                        Network.Config.ConfigBlockFloatingPointDSPCompressorLimiterTesira receivedBlock = liveControlBlock as Network.Config.ConfigBlockFloatingPointDSPCompressorLimiterTesira;
                        InputChannelDataSource[channelNumber - 1].CompLimiterAttack = receivedBlock.Attack;
                        InputChannelDataSource[channelNumber - 1].CompLimiterRelease = receivedBlock.Release;
                        InputChannelDataSource[channelNumber - 1].CompLimiterRatio = receivedBlock.Ratio;
                        InputChannelDataSource[channelNumber - 1].CompLimiterThreshold = receivedBlock.Threshold;
                        InputChannelDataSource[channelNumber - 1].CompLimiterSoftKnee = receivedBlock.SoftKnee;
                        // The stored compressor fields are all updated before the visible control
                        // is checked.
                        InputChannelDataSource[channelNumber - 1].CompLimiterEnabled = receivedBlock.Enabled;

                        if (channelNumber == this.dynamicsControl.GetLiveControlChannel())
                        {
                            this.dynamicsControl.SetLiveControl(liveControlBlock);
                        }
                    }
                    break;

                case Network.Config.ConfigBlockTypes.BLOCK_DSP_VOX:
                    {
                        Network.Config.ConfigBlockVox receivedBlock = liveControlBlock as Network.Config.ConfigBlockVox;

                        // Only the eight listed VOX fields are updated. Threshold and the
                        // debouncer delays come from the block's GUI-prefixed properties.
                        InputChannelDataSource[channelNumber - 1].Vox.PeakEnabled = receivedBlock.PeakEnabled;
                        InputChannelDataSource[channelNumber - 1].Vox.DetectorAttack = receivedBlock.DetectorAttack;
                        InputChannelDataSource[channelNumber - 1].Vox.DetectorRelease = receivedBlock.DetectorRelease;
                        InputChannelDataSource[channelNumber - 1].Vox.HoldAttack = receivedBlock.HoldAttack;
                        InputChannelDataSource[channelNumber - 1].Vox.HoldRelease = receivedBlock.HoldRelease;
                        InputChannelDataSource[channelNumber - 1].Vox.Threshold = receivedBlock.GUIThreshold;
                        InputChannelDataSource[channelNumber - 1].Vox.DebouncerDelayOn = receivedBlock.GUIDebouncerDelayOn;
                        InputChannelDataSource[channelNumber - 1].Vox.DebouncerDelayOff = receivedBlock.GUIDebouncerDelayOff;

                        if (channelNumber == this.liveVoxControl.GetLiveControlChannel())
                        {
                            this.liveVoxControl.SetLiveControl(liveControlBlock);
                        }
                    }
                    break;

                case Network.Config.ConfigBlockTypes.BLOCK_DSP_AGC:
                    {
                        Network.Config.ConfigBlockAGCDynamics receivedBlock = liveControlBlock as Network.Config.ConfigBlockAGCDynamics;

                        // Only the listed AGC fields are updated. LimiterThresholdLinear and
                        // NoiseFloorMinimumdBFullScale, which the send method reads, keep their
                        // stored values.
                        InputChannelDataSource[channelNumber - 1].AGCDynamicsEnabled = receivedBlock.Enabled;
                        InputChannelDataSource[channelNumber - 1].AGCDynamics.TargetLeveldBFullScale = receivedBlock.TargetLeveldBFullScale;
                        InputChannelDataSource[channelNumber - 1].AGCDynamics.ThresholddBFullScale = receivedBlock.ThresholddBFullScale;
                        InputChannelDataSource[channelNumber - 1].AGCDynamics.HoldTimeSamples = receivedBlock.HoldTimeSamples;
                        InputChannelDataSource[channelNumber - 1].AGCDynamics.MaximumGainChangedB = receivedBlock.MaximumGainChangedB;
                        InputChannelDataSource[channelNumber - 1].AGCDynamics.MaximumGainChangedBNegative = receivedBlock.MaximumGainChangedBNegative;
                        InputChannelDataSource[channelNumber - 1].AGCDynamics.MaximumRateSamples = receivedBlock.MaximumRateSamples;
                        InputChannelDataSource[channelNumber - 1].AGCDynamics.LimiterEnable = receivedBlock.LimiterEnable;
                        InputChannelDataSource[channelNumber - 1].AGCDynamics.VoicingSwitch = receivedBlock.VoicingSwitch;
                        InputChannelDataSource[channelNumber - 1].AGCDynamics.NoiseFloorSensitivitydB = receivedBlock.NoiseFloorSensitivitydB;

                        if (channelNumber == this.liveAgcDynamicsControl.GetLiveControlChannel())
                        {
                            this.liveAgcDynamicsControl.SetLiveControl(liveControlBlock);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Builds a complete set of blocks for all eight channels. The selected channel's values
        /// come from the live controls, which may hold uncommitted edits. The other channels'
        /// values come from InputChannelDataSource. The data source must therefore hold at least
        /// eight channels.
        /// </summary>
        protected override Dictionary<Teltetia.Devices.DeviceTypeId, List<Network.Config.ConfigBlockLiveControl>> GetLiveControlBlocksToSendImmediately()
        {
            // Built from the saved device, not from the Id switch.
            Devices.DeviceTypeId deviceTypeId = this.vi8.GetDeviceTypeId();

            List<Network.Config.ConfigBlockLiveControl> configBlocks = new List<Network.Config.ConfigBlockLiveControl>();

            // For example, with selectedDSPChannelIndex 2, the third entry's blocks come from the
            // controls and the other seven entries' blocks come from the list.
            for (int i = 0; i < 8; ++i)
            {
                // For the selected channel, the compressor values come from the dynamics control.
                bool isSelectedChannel = i == selectedDSPChannelIndex;
                // Ratio, threshold, attack and release are cast to float on both paths, so values
                // from the control and from the list are sent at the same precision.
                Network.Config.ConfigBlockFloatingPointDSPCompressorLimiterTesira configCompressor = new Network.Config.ConfigBlockFloatingPointDSPCompressorLimiterTesira(
                    isSelectedChannel ? this.dynamicsControl.SoftKnee : this.InputChannelDataSource[i].CompLimiterSoftKnee,
                    isSelectedChannel ? this.dynamicsControl.DynamicsEnabled : this.InputChannelDataSource[i].CompLimiterEnabled,
                    isSelectedChannel ? (float)this.dynamicsControl.Ratio : (float)this.InputChannelDataSource[i].CompLimiterRatio,
                    isSelectedChannel ? (float)this.dynamicsControl.Threshold : (float)this.InputChannelDataSource[i].CompLimiterThreshold,
                    isSelectedChannel ? (float)this.dynamicsControl.AttackTime : (float)this.InputChannelDataSource[i].CompLimiterAttack,
                    isSelectedChannel ? (float)this.dynamicsControl.ReleaseTime : (float)this.InputChannelDataSource[i].CompLimiterRelease,
                    deviceTypeId.DeviceType,
                    deviceTypeId.DeviceId,
                    this.InputChannelDataSource[i].ChannelNumber,
                    BusinessLayer.Project.IsTeltetiaReleaseVersion);

                // Every block in this loop carries the entry's own ChannelNumber.
                // GetLiveControlBlocksToRequest uses position plus one instead.
                configBlocks.Add(configCompressor);

                // Assigned on both branches below before it is added.
                Network.Config.ConfigBlockDSPIIRFilter dspFilter = null;

                // For the selected channel, the filter control's current bands are used instead of
                // the stored ones.
                if (i == selectedDSPChannelIndex)
                {
                    dspFilter = new Network.Config.ConfigBlockDSPIIRFilter(
                        this.biquadEqControl.GetEqsAsList(),
                        deviceTypeId.DeviceType,
                        deviceTypeId.DeviceId,
                        this.InputChannelDataSource[i].ChannelNumber,
                        BusinessLayer.Project.IsTeltetiaReleaseVersion);
                }
                else
                {
                    // Stored bands are turned into new live structures field by field. Every
                    // stored band is included, not just the first five.
                    List<Devices.DspStructures.BiquadEq> eqList = new List<Devices.DspStructures.BiquadEq>();
                    foreach (Core.DeviceBiquadEq eq in this.InputChannelDataSource[i].BiquadEqs)
                    {
                        Devices.DspStructures.BiquadEq eqLive = new Devices.DspStructures.BiquadEq();
                        eqLive.Gain = eq.Gain;
                        eqLive.Frequency = eq.Frequency;
                        eqLive.Q = eq.Q;
                        eqLive.Type = eq.Type;
                        eqLive.Order = eq.Order;
                        eqLive.IsActive = eq.IsActive;
                        eqList.Add(eqLive);
                    }

                    dspFilter = new Network.Config.ConfigBlockDSPIIRFilter(
                        eqList,
                        deviceTypeId.DeviceType,
                        deviceTypeId.DeviceId,
                        this.InputChannelDataSource[i].ChannelNumber,
                        BusinessLayer.Project.IsTeltetiaReleaseVersion);
                }

                configBlocks.Add(dspFilter);

                // For the selected channel, the remaining blocks come from the controls
                // themselves, so unsaved knob and toggle positions are sent.
                if (i == selectedDSPChannelIndex)
                {
                    // Each control builds its own block for the given channel number, so the
                    // values it shows right now are sent.
                    configBlocks.Add(this.liveCtrlMeterKnobMultiChannel.GetLiveCtrlKnob().GetLiveControlConfigBlock(this.InputChannelDataSource[i].ChannelNumber));
                    configBlocks.Add(this.liveCtrlKnobFinalTrim.GetLiveControlConfigBlock(this.InputChannelDataSource[i].ChannelNumber));
                    configBlocks.Add(this.liveVoxControl.GetLiveControlConfigBlock(this.InputChannelDataSource[i].ChannelNumber));
                    configBlocks.Add(this.liveAgcDynamicsControl.GetLiveControlConfigBlock(this.InputChannelDataSource[i].ChannelNumber));
                    configBlocks.Add(this.livePhantomPowerControl.GetLiveControlConfigBlock(this.InputChannelDataSource[i].ChannelNumber));
                }
                else
                {
                    // The remaining blocks for unselected channels are built from the stored
                    // entry, in the same order as the selected channel's: gain, trim, VOX, AGC and
                    // phantom power.
                    configBlocks.Add(
                        new Network.Config.ConfigBlockDSPMicPreGain(
                            this.InputChannelDataSource[i].InputGainTrim,
                            deviceTypeId.DeviceType,
                            deviceTypeId.DeviceId,
                            this.InputChannelDataSource[i].ChannelNumber,
                            BusinessLayer.Project.IsTeltetiaReleaseVersion));

                    configBlocks.Add(
                        new Network.Config.ConfigBlockDSPLevelTrim(
                            this.InputChannelDataSource[i].FinalLevelTrim,
                            deviceTypeId.DeviceType,
                            deviceTypeId.DeviceId,
                            this.InputChannelDataSource[i].ChannelNumber,
                            BusinessLayer.Project.IsTeltetiaReleaseVersion));

                    // The stored VOX fields are passed in the constructor's order.
                    Core.Vox vox = this.InputChannelDataSource[i].Vox;
                    configBlocks.Add(
                        new Network.Config.ConfigBlockVox(
                            vox.PeakEnabled,
                            vox.DetectorAttack,
                            vox.DetectorRelease,
                            vox.HoldAttack,
                            vox.HoldRelease,
                            vox.Threshold,
                            vox.DebouncerDelayOn,
                            vox.DebouncerDelayOff,
                            deviceTypeId.DeviceType,
                            deviceTypeId.DeviceId,
                            this.InputChannelDataSource[i].ChannelNumber,
                            BusinessLayer.Project.IsTeltetiaReleaseVersion));

                    // All AGC fields are sent, including the limiter threshold and the minimum
                    // noise floor, which device replies never update.
                    Core.AGCDynamics agcDynamics = this.InputChannelDataSource[i].AGCDynamics;
                    configBlocks.Add(
                        new Network.Config.ConfigBlockAGCDynamics(
                            this.InputChannelDataSource[i].AGCDynamicsEnabled,
                            agcDynamics.ThresholddBFullScale,
                            agcDynamics.NoiseFloorSensitivitydB,
                            agcDynamics.TargetLeveldBFullScale,
                            agcDynamics.HoldTimeSamples,
                            agcDynamics.MaximumRateSamples,
                            agcDynamics.MaximumGainChangedB,
                            agcDynamics.MaximumGainChangedBNegative,
                            agcDynamics.LimiterThresholdLinear,
                            agcDynamics.LimiterEnable,
                            agcDynamics.VoicingSwitch,
                            agcDynamics.NoiseFloorMinimumdBFullScale,
                            deviceTypeId.DeviceType,
                            deviceTypeId.DeviceId,
                            this.InputChannelDataSource[i].ChannelNumber,
                            BusinessLayer.Project.IsTeltetiaReleaseVersion));

                    configBlocks.Add(
                        new Network.Config.ConfigBlockMicPhantomPower(
                            this.InputChannelDataSource[i].PhantomPower,
                            deviceTypeId.DeviceType,
                            deviceTypeId.DeviceId,
                            this.InputChannelDataSource[i].ChannelNumber,
                            BusinessLayer.Project.IsTeltetiaReleaseVersion));
                }
            }

            // All blocks are keyed by this one device.
            return new Dictionary<Devices.DeviceTypeId, List<Network.Config.ConfigBlockLiveControl>>() { { deviceTypeId, configBlocks } };
        }

        protected override Devices.DeviceTypeId OnGetMeteringTargetDevice()
        {
            // Metering is requested for the saved device, not for the Id shown in the Id switch.
            return vi8.GetDeviceTypeId();
        }

        /// <summary>
        /// Each simple metering item is offered to the controllers in turn and handled by the first
        /// one that accepts it. Other data types and a null list are ignored.
        /// </summary>
        protected override void OnMeteringDataArrived(List<Network.Metering.BaseMeteringData> meteringData)
        {
            if (meteringData != null)
            {
                foreach (Network.Metering.BaseMeteringData meteringDataBase in meteringData)
                {
                    // Only SimpleMeteringData items are passed on. Other metering types are
                    // skipped.
                    if (meteringDataBase is Network.Metering.SimpleMeteringData)
                    {
                        Network.Metering.SimpleMeteringData meteringReceived = meteringDataBase as Network.Metering.SimpleMeteringData;

                        foreach (KeyValuePair<VI8LiveMeterControlType, Gui.Controls.LiveControl.LiveMeterMultiChannelController> pair in this.multichannelControllers)
                        {
                            // SetMeteringData returns true when the controller accepts the item.
                            // The loop then stops, so at most one controller handles each item, in
                            // the dictionary's enumeration order.
                            if (pair.Value.SetMeteringData(meteringReceived, true))
                            {
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clears the meter display on every controller.
        /// </summary>
        protected override void ResetAllMeters()
        {
            foreach (KeyValuePair<VI8LiveMeterControlType, Gui.Controls.LiveControl.LiveMeterMultiChannelController> pair in this.multichannelControllers)
            {
                // Runs for every registered controller, so it does nothing before LayoutForm has
                // registered any.
                pair.Value.ResetMetering();
            }
        }

        /// <summary>
        /// Also registers the live control panel, whose metering is not covered by the base class.
        /// </summary>
        protected override void RegisterMetering()
        {
            base.RegisterMetering();
            // The live control panel registers after the base class, and UnregisterMetering
            // likewise unregisters it after the base class.
            this.deviceVI8LiveControlPanel.RegisterMetering();
        }

        protected override void UnregisterMetering()
        {
            base.UnregisterMetering();
            this.deviceVI8LiveControlPanel.UnregisterMetering();
        }

        /// <summary>
        /// Keys for multichannelControllers. Each value identifies one registered live control.
        /// </summary>
        private enum VI8LiveMeterControlType
        {
            /// <summary>
            /// AgcDynamics, Vox, BiquadEq, Dynamics, KnobFinalTrim and PhantomPower each name one
            /// live control. The two Meter keys split the composite gain control into its knob and
            /// its meter.
            /// </summary>
            AgcDynamics,
            Vox,
            MeterMultiKnobChannel,
            MeterMultiChannel,
            BiquadEq,
            Dynamics,
            KnobFinalTrim,
            PhantomPower
        }

        #region dispose

        /// <summary>
        /// Disposes designer components before the base class cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit Dispose call, not from a finalizer, and
            // only when the container exists.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Builds every child control with layout suspended, adds the live tabs and the
        /// configuration tabs, and wires the channel list's selection event to the channel switch
        /// handler. Layout resumes at the end. Many of the ranges, captions and types set here are
        /// replaced later in LayoutForm.
        /// </summary>
        private void InitializeComponent()
        {
            this.controlPropertyTabButton = new Teltetia.Gui.Base.PropertyTabButton();
            this.optionsPropertyTabButton = new Teltetia.Gui.Base.PropertyTabButton();
            this.controlPropertyTabPage = new Teltetia.Gui.Base.PropertyTabPage();
            this.deviceVI8ControlPanel = new Teltetia.Gui.Controls.DevicePanels.DeviceVI8ControlPanel();
            this.deviceVI8OptionsPanel = new Teltetia.Gui.Controls.DevicePanels.DeviceVI8OptionsPanel();
            this.eqSettingsPropertyTabButton = new Teltetia.Gui.Base.PropertyTabButton();
            this.liveFiltersPropertyTabPage = new Teltetia.Gui.Base.PropertyTabPage();
            this.biquadEqControl = new Teltetia.Gui.Controls.LiveControl.LiveFloatingPointRoomEqControl();
            this.propertyTabButton5 = new Teltetia.Gui.Base.PropertyTabButton();
            this.liveCompressorPropertyTabPage = new Teltetia.Gui.Base.PropertyTabPage();
            this.gbFinalTrim = new System.Windows.Forms.GroupBox();
            this.liveCtrlKnobFinalTrim = new Teltetia.Gui.Controls.LiveControl.LiveCtrlHandleKnob();
            this.dynamicsControl = new Teltetia.Gui.Controls.LiveControl.LiveFloatingPointDynamicsControl();
            this.propertyTabButton6 = new Teltetia.Gui.Base.PropertyTabButton();
            this.propertyTabButtonVox = new Teltetia.Gui.Base.PropertyTabButton();
            this.propertyTabButtonAgc = new Teltetia.Gui.Base.PropertyTabButton();
            this.liveControlPropertyTabPage = new Teltetia.Gui.Base.PropertyTabPage();
            this.deviceVI8LiveControlPanel = new Teltetia.Gui.Controls.DevicePanels.DeviceVI8LiveControlPanel();
            this.liveVoxPropertyTabPage = new Teltetia.Gui.Base.PropertyTabPage();
            this.liveVoxControl = new Teltetia.Gui.Controls.LiveControl.LiveCtrlVox();
            this.liveAgcDynamicsControl = new Teltetia.Gui.Controls.LiveControl.LiveCtrlAGCDynamics();
            this.liveChannelNavBarControl = new DevExpress.XtraNavBar.NavBarControl();
            this.liveControlChannelNavBarGroup = new DevExpress.XtraNavBar.NavBarGroup();
            this.channel1navBarItem = new DevExpress.XtraNavBar.NavBarItem();
            this.channel2navBarItem = new DevExpress.XtraNavBar.NavBarItem();
            this.channel3navBarItem = new DevExpress.XtraNavBar.NavBarItem();
            this.channel4navBarItem = new DevExpress.XtraNavBar.NavBarItem();
            this.channel5navBarItem = new DevExpress.XtraNavBar.NavBarItem();
            this.channel6navBarItem = new DevExpress.XtraNavBar.NavBarItem();
            this.channel7navBarItem = new DevExpress.XtraNavBar.NavBarItem();
            this.channel8navBarItem = new DevExpress.XtraNavBar.NavBarItem();
            this.deviceVI8GeneralPanel = new Teltetia.Gui.Controls.DevicePanels.DeviceVI8GeneralPanel();
            this.livePhantomPowerControl = new Teltetia.Gui.Controls.LiveControl.LivePhantomPowerControl();
            this.liveCtrlMeterKnobMultiChannel = new Teltetia.Gui.Controls.LiveControl.VI8LiveCtrlMeterKnobMultiChannel();
            this.optionsPropertyTabPage = new Teltetia.Gui.Base.PropertyTabPage();
            this.channelNavBarMeterSplitter = new System.Windows.Forms.Splitter();
            this.phantomLabel = new System.Windows.Forms.Label();
            this.liveAgcDynamicsPropertyTabPage = new Teltetia.Gui.Base.PropertyTabPage();
            this.tabLiveControl.SuspendLayout();
            this.gradientUserControl6.SuspendLayout();
            this.liveControlPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.propertyTabPage1.SuspendLayout();
            this.controlPropertyTabPage.SuspendLayout();
            this.liveFiltersPropertyTabPage.SuspendLayout();
            this.liveCompressorPropertyTabPage.SuspendLayout();
            this.gbFinalTrim.SuspendLayout();
            this.liveControlPropertyTabPage.SuspendLayout();
            this.liveVoxPropertyTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.liveChannelNavBarControl)).BeginInit();
            this.optionsPropertyTabPage.SuspendLayout();
            this.liveAgcDynamicsPropertyTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabAlarmsAndLogging
            // 
            this.tabAlarmsAndLogging.Appearance.PageClient.BackColor = System.Drawing.SystemColors.Control;
            this.tabAlarmsAndLogging.Appearance.PageClient.Options.UseBackColor = true;
            this.tabAlarmsAndLogging.Size = new System.Drawing.Size(775, 482);
            this.tabAlarmsAndLogging.Text = "Alarms && Logs";
            // 
            // deviceStatusLabel
            // 
            this.deviceStatusLabel.Location = new System.Drawing.Point(881, 0);
            // 
            // tabLiveControl
            // 
            this.tabLiveControl.Appearance.PageClient.BackColor = System.Drawing.SystemColors.Control;
            this.tabLiveControl.Appearance.PageClient.Options.UseBackColor = true;
            this.tabLiveControl.Size = new System.Drawing.Size(775, 482);
            // 
            // propertyTabControl2
            // 
            this.propertyTabControl2.Location = new System.Drawing.Point(216, 3);
            this.propertyTabControl2.Size = new System.Drawing.Size(556, 476);
            this.propertyTabControl2.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.liveFiltersPropertyTabPage,
            this.liveCompressorPropertyTabPage,
            this.liveAgcDynamicsPropertyTabPage,
            this.liveVoxPropertyTabPage,
            this.liveControlPropertyTabPage});
            // 
            // gradientUserControl6
            // 
            this.gradientUserControl6.Controls.Add(this.livePhantomPowerControl);
            this.gradientUserControl6.Controls.Add(this.phantomLabel);
            this.gradientUserControl6.Controls.Add(this.channelNavBarMeterSplitter);
            this.gradientUserControl6.Controls.Add(this.liveChannelNavBarControl);
            this.gradientUserControl6.Controls.Add(this.liveCtrlMeterKnobMultiChannel);
            this.gradientUserControl6.EndColor = System.Drawing.SystemColors.Control;
            this.gradientUserControl6.Size = new System.Drawing.Size(213, 476);
            // 
            // liveControlPanel
            // 
            this.liveControlPanel.Size = new System.Drawing.Size(775, 482);
            // 
            // fillerPanel
            // 
            this.fillerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fillerPanel.Location = new System.Drawing.Point(216, 3);
            this.fillerPanel.Size = new System.Drawing.Size(556, 476);
            // 
            // tabControl
            // 
            this.tabControl.SelectedTabPage = this.tabMain;
            this.tabControl.Size = new System.Drawing.Size(1036, 566);
            // 
            // tabMain
            // 
            this.tabMain.Appearance.PageClient.BackColor = System.Drawing.SystemColors.Control;
            this.tabMain.Appearance.PageClient.Options.UseBackColor = true;
            this.tabMain.Size = new System.Drawing.Size(1028, 538);
            // 
            // propertyTabControl1
            // 
            this.propertyTabControl1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.propertyTabControl1.Size = new System.Drawing.Size(1022, 477);
            this.propertyTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.controlPropertyTabPage,
            this.optionsPropertyTabPage});
            // 
            // propertyTabPage1
            // 
            this.propertyTabPage1.Controls.Add(this.deviceVI8GeneralPanel);
            this.propertyTabPage1.NavTextId = "IdGeneral";
            this.propertyTabPage1.Size = new System.Drawing.Size(939, 475);
            // 
            // propertyTabButton1
            // 
            this.propertyTabButton1.Checked = false;
            this.propertyTabButton1.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.propertyTabButton1.FlatAppearance.BorderSize = 0;
            this.propertyTabButton1.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.propertyTabButton1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.propertyTabButton1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            this.propertyTabButton1.TabStop = false;
            this.propertyTabButton1.Text = "IdGeneral";
            // 
            // deviceDialogStateIndicator
            // 
            this.deviceDialogStateIndicator.Size = new System.Drawing.Size(1034, 70);
            // 
            // deviceNameTextBox
            // 
            this.deviceNameTextBox.Size = new System.Drawing.Size(228, 20);
            // 
            // cbId
            // 
            this.cbId.Location = new System.Drawing.Point(840, 23);
            this.cbId.Size = new System.Drawing.Size(175, 21);
            // 
            // descriptionTextBox
            // 
            this.descriptionTextBox.Location = new System.Drawing.Point(243, 23);
            this.descriptionTextBox.Size = new System.Drawing.Size(587, 20);
            // 
            // controlPropertyTabButton
            // 
            this.controlPropertyTabButton.Appearance = System.Windows.Forms.Appearance.Button;
            this.controlPropertyTabButton.BackColor = System.Drawing.Color.Transparent;
            this.controlPropertyTabButton.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.controlPropertyTabButton.FlatAppearance.BorderSize = 0;
            this.controlPropertyTabButton.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.controlPropertyTabButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.controlPropertyTabButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            this.controlPropertyTabButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.controlPropertyTabButton.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.controlPropertyTabButton.Location = new System.Drawing.Point(2, 64);
            this.controlPropertyTabButton.Name = "controlPropertyTabButton";
            this.controlPropertyTabButton.Size = new System.Drawing.Size(75, 60);
            this.controlPropertyTabButton.TabIndex = 1;
            this.controlPropertyTabButton.Text = "IdControl";
            this.controlPropertyTabButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.controlPropertyTabButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.controlPropertyTabButton.UseVisualStyleBackColor = false;
            // 
            // optionsPropertyTabButton
            // 
            this.optionsPropertyTabButton.Appearance = System.Windows.Forms.Appearance.Button;
            this.optionsPropertyTabButton.BackColor = System.Drawing.Color.Transparent;
            this.optionsPropertyTabButton.Checked = true;
            this.optionsPropertyTabButton.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.optionsPropertyTabButton.FlatAppearance.BorderSize = 0;
            this.optionsPropertyTabButton.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.optionsPropertyTabButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.optionsPropertyTabButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            this.optionsPropertyTabButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.optionsPropertyTabButton.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.optionsPropertyTabButton.Location = new System.Drawing.Point(2, 126);
            this.optionsPropertyTabButton.Name = "optionsPropertyTabButton";
            this.optionsPropertyTabButton.Size = new System.Drawing.Size(75, 60);
            this.optionsPropertyTabButton.TabIndex = 1;
            this.optionsPropertyTabButton.TabStop = true;
            this.optionsPropertyTabButton.Text = "IdOptions";
            this.optionsPropertyTabButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.optionsPropertyTabButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.optionsPropertyTabButton.UseVisualStyleBackColor = false;
            // 
            // controlPropertyTabPage
            // 
            this.controlPropertyTabPage.Controls.Add(this.deviceVI8ControlPanel);
            this.controlPropertyTabPage.Margin = new System.Windows.Forms.Padding(0);
            this.controlPropertyTabPage.Name = "controlPropertyTabPage";
            this.controlPropertyTabPage.NavFlatButton = this.controlPropertyTabButton;
            this.controlPropertyTabPage.NavIconId = null;
            this.controlPropertyTabPage.NavTextId = "IdControl";
            this.controlPropertyTabPage.Size = new System.Drawing.Size(939, 475);
            // 
            // deviceVI8ControlPanel
            // 
            this.deviceVI8ControlPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.deviceVI8ControlPanel.Location = new System.Drawing.Point(0, 0);
            this.deviceVI8ControlPanel.Name = "deviceVI8ControlPanel";
            this.deviceVI8ControlPanel.Padding = new System.Windows.Forms.Padding(8, 4, 8, 8);
            this.deviceVI8ControlPanel.Size = new System.Drawing.Size(939, 475);
            this.deviceVI8ControlPanel.StatusMonitoring = false;
            this.deviceVI8ControlPanel.TabIndex = 0;
            // 
            // deviceVI8OptionsPanel
            // 
            this.deviceVI8OptionsPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.deviceVI8OptionsPanel.Location = new System.Drawing.Point(8, 4);
            this.deviceVI8OptionsPanel.Name = "deviceVI8OptionsPanel";
            this.deviceVI8OptionsPanel.Padding = new System.Windows.Forms.Padding(8, 4, 8, 8);
            this.deviceVI8OptionsPanel.SecondaryNetworkFaultTriggersAlarm = false;
            this.deviceVI8OptionsPanel.SecondaryPSUFaultTriggersAlarm = false;
            this.deviceVI8OptionsPanel.Size = new System.Drawing.Size(923, 225);
            this.deviceVI8OptionsPanel.StatusMonitoring = false;
            this.deviceVI8OptionsPanel.TabIndex = 0;
            // 
            // eqSettingsPropertyTabButton
            // 
            this.eqSettingsPropertyTabButton.Appearance = System.Windows.Forms.Appearance.Button;
            this.eqSettingsPropertyTabButton.BackColor = System.Drawing.Color.Transparent;
            this.eqSettingsPropertyTabButton.Checked = true;
            this.eqSettingsPropertyTabButton.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.eqSettingsPropertyTabButton.FlatAppearance.BorderSize = 0;
            this.eqSettingsPropertyTabButton.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.eqSettingsPropertyTabButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.eqSettingsPropertyTabButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            this.eqSettingsPropertyTabButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.eqSettingsPropertyTabButton.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.eqSettingsPropertyTabButton.Location = new System.Drawing.Point(2, 2);
            this.eqSettingsPropertyTabButton.Name = "eqSettingsPropertyTabButton";
            this.eqSettingsPropertyTabButton.Size = new System.Drawing.Size(70, 60);
            this.eqSettingsPropertyTabButton.TabIndex = 1;
            this.eqSettingsPropertyTabButton.TabStop = true;
            this.eqSettingsPropertyTabButton.Text = "IdEQSettings";
            this.eqSettingsPropertyTabButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.eqSettingsPropertyTabButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.eqSettingsPropertyTabButton.UseVisualStyleBackColor = false;
            // 
            // liveFiltersPropertyTabPage
            // 
            this.liveFiltersPropertyTabPage.Controls.Add(this.biquadEqControl);
            this.liveFiltersPropertyTabPage.Name = "liveFiltersPropertyTabPage";
            this.liveFiltersPropertyTabPage.NavFlatButton = this.eqSettingsPropertyTabButton;
            this.liveFiltersPropertyTabPage.NavIconId = null;
            this.liveFiltersPropertyTabPage.NavTextId = "IdEQSettings";
            this.liveFiltersPropertyTabPage.Padding = new System.Windows.Forms.Padding(8);
            this.liveFiltersPropertyTabPage.Size = new System.Drawing.Size(554, 408);
            // 
            // biquadEqControl
            // 
            this.biquadEqControl.DisplayMode = Teltetia.Gui.Controls.DspControls.BiquadEqGraph.SumDisplayMode.Summation;
            this.biquadEqControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.biquadEqControl.IsDeviceLiveControlUpdated = true;
            this.biquadEqControl.LiveControlTxEnabled = false;
            this.biquadEqControl.LiveControlType = Teltetia.Gui.Controls.LiveControl.LiveFloatingPointRoomEqControl.LiveTypes.Standard;
            this.biquadEqControl.Location = new System.Drawing.Point(8, 8);
            this.biquadEqControl.Name = "biquadEqControl";
            this.biquadEqControl.PresetDirectoryName = "";
            this.biquadEqControl.Size = new System.Drawing.Size(538, 392);
            this.biquadEqControl.TabIndex = 8;
            this.biquadEqControl.VisibleFilters = 5;
            this.biquadEqControl.World = (byte)1;
            // 
            // propertyTabButton5
            // 
            this.propertyTabButton5.Appearance = System.Windows.Forms.Appearance.Button;
            this.propertyTabButton5.BackColor = System.Drawing.Color.Transparent;
            this.propertyTabButton5.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.propertyTabButton5.FlatAppearance.BorderSize = 0;
            this.propertyTabButton5.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.propertyTabButton5.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.propertyTabButton5.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            this.propertyTabButton5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.propertyTabButton5.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.propertyTabButton5.Location = new System.Drawing.Point(74, 2);
            this.propertyTabButton5.Name = "propertyTabButton5";
            this.propertyTabButton5.Size = new System.Drawing.Size(70, 60);
            this.propertyTabButton5.TabIndex = 2;
            this.propertyTabButton5.Text = "IdCompLimiter";
            this.propertyTabButton5.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton5.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton5.UseVisualStyleBackColor = false;
            // 
            // liveCompressorPropertyTabPage
            // 
            this.liveCompressorPropertyTabPage.Controls.Add(this.gbFinalTrim);
            this.liveCompressorPropertyTabPage.Controls.Add(this.dynamicsControl);
            this.liveCompressorPropertyTabPage.Name = "liveCompressorPropertyTabPage";
            this.liveCompressorPropertyTabPage.NavFlatButton = this.propertyTabButton5;
            this.liveCompressorPropertyTabPage.NavIconId = null;
            this.liveCompressorPropertyTabPage.NavTextId = "IdCompLimiter";
            this.liveCompressorPropertyTabPage.Padding = new System.Windows.Forms.Padding(8);
            this.liveCompressorPropertyTabPage.Size = new System.Drawing.Size(554, 408);
            // 
            // gbFinalTrim
            // 
            this.gbFinalTrim.BackColor = System.Drawing.SystemColors.Control;
            this.gbFinalTrim.Controls.Add(this.liveCtrlKnobFinalTrim);
            this.gbFinalTrim.Location = new System.Drawing.Point(358, 8);
            this.gbFinalTrim.Name = "gbFinalTrim";
            this.gbFinalTrim.Size = new System.Drawing.Size(102, 106);
            this.gbFinalTrim.TabIndex = 4;
            this.gbFinalTrim.TabStop = false;
            this.gbFinalTrim.Text = "IdFinalTrim";
            // 
            // liveCtrlKnobFinalTrim
            // 
            this.liveCtrlKnobFinalTrim.Acceleration = 20;
            this.liveCtrlKnobFinalTrim.BackColor = System.Drawing.SystemColors.Control;
            this.liveCtrlKnobFinalTrim.DecimalPlaces = 2;
            this.liveCtrlKnobFinalTrim.IdWorld = (byte)1;
            this.liveCtrlKnobFinalTrim.Increment = 0.25F;
            this.liveCtrlKnobFinalTrim.IsDeviceLiveControlUpdated = true;
            this.liveCtrlKnobFinalTrim.LiveControlMode = Teltetia.Gui.Controls.LiveControl.LiveCtrlHandleKnob.LiveTypes.LevelTrim;
            this.liveCtrlKnobFinalTrim.LiveControlTxEnabled = false;
            this.liveCtrlKnobFinalTrim.Location = new System.Drawing.Point(19, 15);
            this.liveCtrlKnobFinalTrim.MaxValue = 12D;
            this.liveCtrlKnobFinalTrim.MinValue = -24D;
            this.liveCtrlKnobFinalTrim.Name = "liveCtrlKnobFinalTrim";
            this.liveCtrlKnobFinalTrim.ShowInfinity = true;
            this.liveCtrlKnobFinalTrim.Size = new System.Drawing.Size(64, 84);
            this.liveCtrlKnobFinalTrim.TabIndex = 0;
            this.liveCtrlKnobFinalTrim.TopLabelVisible = false;
            this.liveCtrlKnobFinalTrim.TopString = "Text";
            this.liveCtrlKnobFinalTrim.Value = 12D;
            this.liveCtrlKnobFinalTrim.ValueOn0To255Scale = 255u;
            // 
            // dynamicsControl
            // 
            this.dynamicsControl.AttackTime = 10D;
            this.dynamicsControl.BackColor = System.Drawing.SystemColors.Control;
            this.dynamicsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dynamicsControl.DynamicsEnabled = false;
            this.dynamicsControl.IsDeviceLiveControlUpdated = true;
            this.dynamicsControl.LiveControlTxEnabled = false;
            this.dynamicsControl.LiveControlType = Teltetia.Gui.Controls.LiveControl.LiveFloatingPointDynamicsControl.LiveTypes.Standard;
            this.dynamicsControl.Location = new System.Drawing.Point(8, 8);
            this.dynamicsControl.Name = "dynamicsControl";
            this.dynamicsControl.Ratio = 2D;
            this.dynamicsControl.ReleaseTime = 1000D;
            this.dynamicsControl.Size = new System.Drawing.Size(538, 392);
            this.dynamicsControl.SoftKnee = false;
            this.dynamicsControl.SoftKneeVisible = false;
            this.dynamicsControl.TabIndex = 3;
            this.dynamicsControl.Threshold = 0D;
            this.dynamicsControl.Title = "Parameters";
            // 
            // propertyTabButton6
            // 
            this.propertyTabButton6.Appearance = System.Windows.Forms.Appearance.Button;
            this.propertyTabButton6.BackColor = System.Drawing.Color.Transparent;
            this.propertyTabButton6.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.propertyTabButton6.FlatAppearance.BorderSize = 0;
            this.propertyTabButton6.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.propertyTabButton6.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.propertyTabButton6.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            this.propertyTabButton6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.propertyTabButton6.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.propertyTabButton6.Location = new System.Drawing.Point(290, 2);
            this.propertyTabButton6.Name = "propertyTabButton6";
            this.propertyTabButton6.Size = new System.Drawing.Size(70, 60);
            this.propertyTabButton6.TabIndex = 3;
            this.propertyTabButton6.Text = "IdControl";
            this.propertyTabButton6.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton6.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton6.UseVisualStyleBackColor = false;
            // 
            // propertyTabButtonVox
            // 
            this.propertyTabButtonVox.Appearance = System.Windows.Forms.Appearance.Button;
            this.propertyTabButtonVox.BackColor = System.Drawing.Color.Transparent;
            this.propertyTabButtonVox.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.propertyTabButtonVox.FlatAppearance.BorderSize = 0;
            this.propertyTabButtonVox.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.propertyTabButtonVox.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.propertyTabButtonVox.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            this.propertyTabButtonVox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.propertyTabButtonVox.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.propertyTabButtonVox.Location = new System.Drawing.Point(218, 2);
            this.propertyTabButtonVox.Name = "propertyTabButtonVox";
            this.propertyTabButtonVox.Size = new System.Drawing.Size(70, 60);
            this.propertyTabButtonVox.TabIndex = 3;
            this.propertyTabButtonVox.Text = "IdVox";
            this.propertyTabButtonVox.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButtonVox.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButtonVox.UseVisualStyleBackColor = false;
            // 
            // propertyTabButtonAgc
            // 
            this.propertyTabButtonAgc.Appearance = System.Windows.Forms.Appearance.Button;
            this.propertyTabButtonAgc.BackColor = System.Drawing.Color.Transparent;
            this.propertyTabButtonAgc.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.propertyTabButtonAgc.FlatAppearance.BorderSize = 0;
            this.propertyTabButtonAgc.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.propertyTabButtonAgc.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.propertyTabButtonAgc.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            this.propertyTabButtonAgc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.propertyTabButtonAgc.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.propertyTabButtonAgc.Location = new System.Drawing.Point(146, 2);
            this.propertyTabButtonAgc.Name = "propertyTabButtonAgc";
            this.propertyTabButtonAgc.Size = new System.Drawing.Size(70, 60);
            this.propertyTabButtonAgc.TabIndex = 3;
            this.propertyTabButtonAgc.Text = "IdAGC";
            this.propertyTabButtonAgc.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButtonAgc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButtonAgc.UseVisualStyleBackColor = false;
            // 
            // liveControlPropertyTabPage
            // 
            this.liveControlPropertyTabPage.Controls.Add(this.deviceVI8LiveControlPanel);
            this.liveControlPropertyTabPage.Name = "liveControlPropertyTabPage";
            this.liveControlPropertyTabPage.NavFlatButton = this.propertyTabButton6;
            this.liveControlPropertyTabPage.NavIconId = null;
            this.liveControlPropertyTabPage.NavTextId = "IdControl";
            this.liveControlPropertyTabPage.Padding = new System.Windows.Forms.Padding(8);
            this.liveControlPropertyTabPage.Size = new System.Drawing.Size(554, 408);
            // 
            // deviceVI8LiveControlPanel
            // 
            this.deviceVI8LiveControlPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.deviceVI8LiveControlPanel.Location = new System.Drawing.Point(8, 8);
            this.deviceVI8LiveControlPanel.Name = "deviceVI8LiveControlPanel";
            this.deviceVI8LiveControlPanel.Size = new System.Drawing.Size(538, 392);
            this.deviceVI8LiveControlPanel.TabIndex = 3;
            // 
            // liveVoxPropertyTabPage
            // 
            this.liveVoxPropertyTabPage.Controls.Add(this.liveVoxControl);
            this.liveVoxPropertyTabPage.Name = "liveVoxPropertyTabPage";
            this.liveVoxPropertyTabPage.NavFlatButton = this.propertyTabButtonVox;
            this.liveVoxPropertyTabPage.NavIconId = null;
            this.liveVoxPropertyTabPage.NavTextId = "IdVox";
            this.liveVoxPropertyTabPage.Padding = new System.Windows.Forms.Padding(8);
            this.liveVoxPropertyTabPage.Size = new System.Drawing.Size(554, 408);
            // 
            // liveVoxControl
            // 
            this.liveVoxControl.AutoSize = true;
            this.liveVoxControl.BackColor = System.Drawing.SystemColors.Control;
            this.liveVoxControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.liveVoxControl.IsDeviceLiveControlUpdated = true;
            this.liveVoxControl.LiveControlTxEnabled = false;
            this.liveVoxControl.Location = new System.Drawing.Point(8, 8);
            this.liveVoxControl.Name = "liveVoxControl";
            this.liveVoxControl.Padding = new System.Windows.Forms.Padding(3);
            this.liveVoxControl.Size = new System.Drawing.Size(538, 392);
            this.liveVoxControl.TabIndex = 0;
            // 
            // liveAgcDynamicsControl
            // 
            this.liveAgcDynamicsControl.AutoSize = true;
            this.liveAgcDynamicsControl.BackColor = System.Drawing.SystemColors.Control;
            this.liveAgcDynamicsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.liveAgcDynamicsControl.IsDeviceLiveControlUpdated = true;
            this.liveAgcDynamicsControl.LiveControlTxEnabled = false;
            this.liveAgcDynamicsControl.Location = new System.Drawing.Point(8, 8);
            this.liveAgcDynamicsControl.Name = "liveAgcDynamicsControl";
            this.liveAgcDynamicsControl.Padding = new System.Windows.Forms.Padding(3);
            this.liveAgcDynamicsControl.Size = new System.Drawing.Size(538, 392);
            this.liveAgcDynamicsControl.TabIndex = 0;
            // 
            // liveChannelNavBarControl
            // 
            this.liveChannelNavBarControl.ActiveGroup = this.liveControlChannelNavBarGroup;
            this.liveChannelNavBarControl.AllowSelectedLink = true;
            this.liveChannelNavBarControl.BackColor = System.Drawing.Color.Transparent;
            this.liveChannelNavBarControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.liveChannelNavBarControl.Dock = System.Windows.Forms.DockStyle.Left;
            this.liveChannelNavBarControl.DragDropFlags = DevExpress.XtraNavBar.NavBarDragDrop.None;
            this.liveChannelNavBarControl.ExplorerBarShowGroupButtons = false;
            this.liveChannelNavBarControl.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.liveControlChannelNavBarGroup});
            this.liveChannelNavBarControl.Items.AddRange(new DevExpress.XtraNavBar.NavBarItem[] {
            this.channel1navBarItem,
            this.channel2navBarItem,
            this.channel3navBarItem,
            this.channel4navBarItem,
            this.channel5navBarItem,
            this.channel6navBarItem,
            this.channel7navBarItem,
            this.channel8navBarItem});
            this.liveChannelNavBarControl.Location = new System.Drawing.Point(0, 0);
            this.liveChannelNavBarControl.LookAndFeel.UseWindowsXPTheme = true;
            this.liveChannelNavBarControl.Name = "liveChannelNavBarControl";
            this.liveChannelNavBarControl.OptionsNavPane.ExpandedWidth = 128;
            this.liveChannelNavBarControl.Size = new System.Drawing.Size(128, 474);
            this.liveChannelNavBarControl.StoreDefaultPaintStyleName = true;
            this.liveChannelNavBarControl.TabIndex = 1;
            this.liveChannelNavBarControl.Text = "liveChannelNavBarControl";
            this.liveChannelNavBarControl.SelectedLinkChanged += new DevExpress.XtraNavBar.ViewInfo.NavBarSelectedLinkChangedEventHandler(this.OnLiveChannelNavBarSelectedLinkChanged);
            // 
            // liveControlChannelNavBarGroup
            // 
            this.liveControlChannelNavBarGroup.Caption = "Inputs";
            this.liveControlChannelNavBarGroup.Expanded = true;
            this.liveControlChannelNavBarGroup.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.channel1navBarItem),
            new DevExpress.XtraNavBar.NavBarItemLink(this.channel2navBarItem),
            new DevExpress.XtraNavBar.NavBarItemLink(this.channel3navBarItem),
            new DevExpress.XtraNavBar.NavBarItemLink(this.channel4navBarItem),
            new DevExpress.XtraNavBar.NavBarItemLink(this.channel5navBarItem),
            new DevExpress.XtraNavBar.NavBarItemLink(this.channel6navBarItem),
            new DevExpress.XtraNavBar.NavBarItemLink(this.channel7navBarItem),
            new DevExpress.XtraNavBar.NavBarItemLink(this.channel8navBarItem)});
            this.liveControlChannelNavBarGroup.Name = "liveControlChannelNavBarGroup";
            this.liveControlChannelNavBarGroup.SelectedLinkIndex = 0;
            // 
            // channel1navBarItem
            // 
            this.channel1navBarItem.Caption = "Channel 1";
            this.channel1navBarItem.Name = "channel1navBarItem";
            this.channel1navBarItem.Tag = 0;
            // 
            // channel2navBarItem
            // 
            this.channel2navBarItem.Caption = "Channel 2";
            this.channel2navBarItem.Name = "channel2navBarItem";
            this.channel2navBarItem.Tag = 1;
            // 
            // channel3navBarItem
            // 
            this.channel3navBarItem.Caption = "Channel 3";
            this.channel3navBarItem.Name = "channel3navBarItem";
            this.channel3navBarItem.Tag = 2;
            // 
            // channel4navBarItem
            // 
            this.channel4navBarItem.Caption = "Channel 4";
            this.channel4navBarItem.Name = "channel4navBarItem";
            this.channel4navBarItem.Tag = 3;
            // 
            // channel5navBarItem
            // 
            this.channel5navBarItem.Caption = "Channel 5";
            this.channel5navBarItem.Name = "channel5navBarItem";
            this.channel5navBarItem.Tag = 4;
            // 
            // channel6navBarItem
            // 
            this.channel6navBarItem.Caption = "Channel 6";
            this.channel6navBarItem.Name = "channel6navBarItem";
            this.channel6navBarItem.Tag = 5;
            // 
            // channel7navBarItem
            // 
            this.channel7navBarItem.Caption = "Channel 7";
            this.channel7navBarItem.Name = "channel7navBarItem";
            this.channel7navBarItem.Tag = 6;
            // 
            // channel8navBarItem
            // 
            this.channel8navBarItem.Caption = "Channel 8";
            this.channel8navBarItem.Name = "channel8navBarItem";
            this.channel8navBarItem.Tag = 7;
            // 
            // deviceVI8GeneralPanel
            // 
            this.deviceVI8GeneralPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.deviceVI8GeneralPanel.Location = new System.Drawing.Point(0, 0);
            this.deviceVI8GeneralPanel.Name = "deviceVI8GeneralPanel";
            this.deviceVI8GeneralPanel.Padding = new System.Windows.Forms.Padding(8, 4, 8, 8);
            this.deviceVI8GeneralPanel.Size = new System.Drawing.Size(939, 475);
            this.deviceVI8GeneralPanel.TabIndex = 0;
            // 
            // livePhantomPowerControl
            // 
            this.livePhantomPowerControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.livePhantomPowerControl.AutoSize = true;
            this.livePhantomPowerControl.BackColor = System.Drawing.Color.Transparent;
            this.livePhantomPowerControl.ChannelNumber = ((byte)(0));
            this.livePhantomPowerControl.FlatAppearance.CheckedBackColor = System.Drawing.Color.Firebrick;
            this.livePhantomPowerControl.ForeColor = System.Drawing.SystemColors.ControlText;
            this.livePhantomPowerControl.IdWorld = ((byte)(1));
            this.livePhantomPowerControl.IsDeviceLiveControlUpdated = true;
            this.livePhantomPowerControl.LiveControlTxEnabled = false;
            this.livePhantomPowerControl.Location = new System.Drawing.Point(137, 436);
            this.livePhantomPowerControl.Name = "livePhantomPowerControl";
            this.livePhantomPowerControl.PhantomPowerState = false;
            this.livePhantomPowerControl.Size = new System.Drawing.Size(77, 17);
            this.livePhantomPowerControl.TabIndex = 3;
            this.livePhantomPowerControl.Text = "IdPhantom";
            this.livePhantomPowerControl.UseVisualStyleBackColor = true;
            // 
            // liveCtrlMeterKnobMultiChannel
            // 
            this.liveCtrlMeterKnobMultiChannel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.liveCtrlMeterKnobMultiChannel.ControlHandle = null;
            this.liveCtrlMeterKnobMultiChannel.IsDeviceLiveControlUpdated = true;
            this.liveCtrlMeterKnobMultiChannel.KnobIncrement = 0.25F;
            this.liveCtrlMeterKnobMultiChannel.KnobMax = 66D;
            this.liveCtrlMeterKnobMultiChannel.KnobMin = 0D;
            this.liveCtrlMeterKnobMultiChannel.KnobShowInfinity = true;
            this.liveCtrlMeterKnobMultiChannel.KnobValue = 0D;
            this.liveCtrlMeterKnobMultiChannel.LiveControlTxEnabled = false;
            this.liveCtrlMeterKnobMultiChannel.Location = new System.Drawing.Point(130, 1);
            this.liveCtrlMeterKnobMultiChannel.MeterValue = -60D;
            this.liveCtrlMeterKnobMultiChannel.Name = "liveCtrlMeterKnobMultiChannel";
            this.liveCtrlMeterKnobMultiChannel.Padding = new System.Windows.Forms.Padding(3);
            this.liveCtrlMeterKnobMultiChannel.Size = new System.Drawing.Size(80, 429);
            this.liveCtrlMeterKnobMultiChannel.TabIndex = 2;
            this.liveCtrlMeterKnobMultiChannel.TopText = "1";
            this.liveCtrlMeterKnobMultiChannel.World = null;
            // 
            // optionsPropertyTabPage
            // 
            this.optionsPropertyTabPage.Controls.Add(this.deviceVI8OptionsPanel);
            this.optionsPropertyTabPage.Name = "optionsPropertyTabPage";
            this.optionsPropertyTabPage.NavFlatButton = this.optionsPropertyTabButton;
            this.optionsPropertyTabPage.NavIconId = null;
            this.optionsPropertyTabPage.NavTextId = "IdOptions";
            this.optionsPropertyTabPage.Padding = new System.Windows.Forms.Padding(8, 4, 8, 8);
            this.optionsPropertyTabPage.Size = new System.Drawing.Size(939, 475);
            // 
            // channelNavBarMeterSplitter
            // 
            this.channelNavBarMeterSplitter.BackColor = System.Drawing.Color.Black;
            this.channelNavBarMeterSplitter.Enabled = false;
            this.channelNavBarMeterSplitter.Location = new System.Drawing.Point(128, 0);
            this.channelNavBarMeterSplitter.Name = "channelNavBarMeterSplitter";
            this.channelNavBarMeterSplitter.Size = new System.Drawing.Size(1, 474);
            this.channelNavBarMeterSplitter.TabIndex = 20;
            this.channelNavBarMeterSplitter.TabStop = false;
            // 
            // phantomLabel
            // 
            this.phantomLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.phantomLabel.AutoSize = true;
            this.phantomLabel.BackColor = System.Drawing.Color.Transparent;
            this.phantomLabel.Location = new System.Drawing.Point(153, 456);
            this.phantomLabel.Name = "phantomLabel";
            this.phantomLabel.Size = new System.Drawing.Size(46, 13);
            this.phantomLabel.TabIndex = 22;
            this.phantomLabel.Text = "IdPower";
            // 
            // liveAgcDynamicsPropertyTabPage
            // 
            this.liveAgcDynamicsPropertyTabPage.Controls.Add(this.liveAgcDynamicsControl);
            this.liveAgcDynamicsPropertyTabPage.Name = "liveAgcDynamicsPropertyTabPage";
            this.liveAgcDynamicsPropertyTabPage.NavFlatButton = this.propertyTabButtonAgc;
            this.liveAgcDynamicsPropertyTabPage.NavIconId = null;
            this.liveAgcDynamicsPropertyTabPage.NavTextId = "IdAGC";
            this.liveAgcDynamicsPropertyTabPage.Padding = new System.Windows.Forms.Padding(8);
            this.liveAgcDynamicsPropertyTabPage.Size = new System.Drawing.Size(554, 408);
            // 
            // VI8PropertyDialog
            // 
            this.ClientSize = new System.Drawing.Size(1044, 644);
            this.helpProvider.SetHelpKeyword(this, "Place Holder");
            this.helpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.KeywordIndex);
            this.Name = "VI8PropertyDialog";
            this.helpProvider.SetShowHelp(this, true);
            this.tabLiveControl.ResumeLayout(false);
            this.gradientUserControl6.ResumeLayout(false);
            this.gradientUserControl6.PerformLayout();
            this.liveControlPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.propertyTabPage1.ResumeLayout(false);
            this.controlPropertyTabPage.ResumeLayout(false);
            this.liveFiltersPropertyTabPage.ResumeLayout(false);
            this.liveCompressorPropertyTabPage.ResumeLayout(false);
            this.gbFinalTrim.ResumeLayout(false);
            this.liveControlPropertyTabPage.ResumeLayout(false);
            this.liveVoxPropertyTabPage.ResumeLayout(false);
            this.liveVoxPropertyTabPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.liveChannelNavBarControl)).EndInit();
            this.optionsPropertyTabPage.ResumeLayout(false);
            this.liveAgcDynamicsPropertyTabPage.ResumeLayout(false);
            this.liveAgcDynamicsPropertyTabPage.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Shows and edits the selected channel's filter bands. Its bands reach the stored channel
        /// only through CommitDspControlData.
        /// </summary>
        private Gui.Controls.LiveControl.LiveFloatingPointRoomEqControl biquadEqControl;
        private Gui.Base.PropertyTabButton controlPropertyTabButton;
        private Gui.Base.PropertyTabButton optionsPropertyTabButton;
        private Gui.Base.PropertyTabPage controlPropertyTabPage;
        private Gui.Base.PropertyTabPage liveFiltersPropertyTabPage;
        /// <summary>
        /// Holds the selected channel's compressor values. The send method reads it directly for
        /// that channel.
        /// </summary>
        private Gui.Controls.LiveControl.LiveFloatingPointDynamicsControl dynamicsControl;
        private Gui.Base.PropertyTabButton eqSettingsPropertyTabButton;
        private Gui.Base.PropertyTabButton propertyTabButton5;
        private Gui.Base.PropertyTabPage liveCompressorPropertyTabPage;
        private System.Windows.Forms.Label phantomLabel;
        private Gui.Controls.LiveControl.LiveCtrlVox liveVoxControl;
        private Gui.Base.PropertyTabPage liveVoxPropertyTabPage;
        private Gui.Base.PropertyTabButton propertyTabButtonVox;
        private Gui.Base.PropertyTabButton propertyTabButtonAgc;
        private Gui.Base.PropertyTabButton propertyTabButton6;
        /// <summary>
        /// The phantom power toggle for the selected channel. Phantom power replies are matched
        /// against selectedDSPChannelIndex rather than against this control's live channel.
        /// </summary>
        private Gui.Controls.LiveControl.LivePhantomPowerControl livePhantomPowerControl;
        /// <summary>
        /// The composite gain knob and input meter. Its knob and its meter are registered as two
        /// separate controllers.
        /// </summary>
        private Gui.Controls.LiveControl.VI8LiveCtrlMeterKnobMultiChannel liveCtrlMeterKnobMultiChannel;
        private Gui.Base.PropertyTabPage liveControlPropertyTabPage;
        /// <summary>
        /// The channel list. Its selection change drives the commit, retarget and reload sequence.
        /// </summary>
        private DevExpress.XtraNavBar.NavBarControl liveChannelNavBarControl;
        private DevExpress.XtraNavBar.NavBarGroup liveControlChannelNavBarGroup;
        private DevExpress.XtraNavBar.NavBarItem channel5navBarItem;
        private DevExpress.XtraNavBar.NavBarItem channel6navBarItem;
        private DevExpress.XtraNavBar.NavBarItem channel7navBarItem;
        private DevExpress.XtraNavBar.NavBarItem channel8navBarItem;
        /// <summary>
        /// The eight channel items are the keys of liveControlNavBarLinkToChannelIndexMap, and
        /// their captions are replaced with channel names on load.
        /// </summary>
        private DevExpress.XtraNavBar.NavBarItem channel1navBarItem;
        private DevExpress.XtraNavBar.NavBarItem channel2navBarItem;
        private DevExpress.XtraNavBar.NavBarItem channel3navBarItem;
        private DevExpress.XtraNavBar.NavBarItem channel4navBarItem;
        /// <summary>
        /// Owns the channel list that this dialog reads and writes through InputChannelDataSource.
        /// </summary>
        private Gui.Controls.DevicePanels.DeviceVI8GeneralPanel deviceVI8GeneralPanel;
        /// <summary>
        /// Receives the input channel list before it loads, and receives the status monitoring
        /// settings from the options panel.
        /// </summary>
        private Gui.Controls.DevicePanels.DeviceVI8ControlPanel deviceVI8ControlPanel;
        private Gui.Controls.DevicePanels.DeviceVI8OptionsPanel deviceVI8OptionsPanel;
        private Gui.Base.PropertyTabPage optionsPropertyTabPage;
        private System.Windows.Forms.Splitter channelNavBarMeterSplitter;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Loaded with the control panel's status indexes and texts, and registered for metering
        /// alongside the dialog.
        /// </summary>
        private Teltetia.Gui.Controls.DevicePanels.DeviceVI8LiveControlPanel deviceVI8LiveControlPanel;
        private Teltetia.Gui.Controls.LiveControl.LiveCtrlAGCDynamics liveAgcDynamicsControl;
        private Gui.Base.PropertyTabPage liveAgcDynamicsPropertyTabPage;
        private System.Windows.Forms.GroupBox gbFinalTrim;
        /// <summary>
        /// The final trim knob. LayoutForm sets its range from VI8Limits, and its ValueChanged
        /// event reaches the shared handler through OnFinalTrimValueChanged.
        /// </summary>
        private Teltetia.Gui.Controls.LiveControl.LiveCtrlHandleKnob liveCtrlKnobFinalTrim;
    }
}
