/*
 * Edits a four-channel output device. SetFormDetail copies the device into the controls and into
 * four OutputAudioChannel slots, and SetEntityDetail copies controls and slots back into the
 * device. The dynamics, trim, room EQ and speaker EQ controls show one channel at a time, so the
 * CurrentChannel setter saves the visible values into the old slot and loads the new slot. The
 * ducker tables, delay tables, faders and crossover control hold all four channels at once. Live
 * control requests a fixed list of blocks per channel, routes each received block into a slot or
 * control, and builds a full block set to send. Handlers attached in AddEventHandlers, including
 * static ones, are detached in RemoveEventHandlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Teltetia.BusinessLayer;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Devices.DspStructures;
using Teltetia.Network;
using Teltetia.Network.Config;
using Teltetia.Network.Metering;
using Teltetia.Network.Services;
using Teltetia.Gui.Base;
using Teltetia.Gui.Commands;
using Teltetia.Gui.Config;
using Teltetia.Gui.Controls;
using Teltetia.Gui.Controls.DevicePanels;
using Teltetia.Gui.Controls.DspControls;
using Teltetia.Gui.Controls.LiveControl;
using Teltetia.Gui.Controls.IO_Monitoring;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Dialogs
{
	/// <summary>
	/// Property dialog for a VO-4 device.
	/// </summary>
	public class VO4PropertyDialog : HardwarePropertyViewDialog
	{
		#region private members
		/// <summary>
		/// Unhighlighted colour captured from the first fader in the device constructor.
		/// ChannelHighlight writes it back to every panel that is not highlighted.
		/// </summary>
		private Color panelBackColor;
		/// <summary>
		/// The four meter faders in channel order, so index i is the fader for 0-based channel i.
		/// ChannelHighlight indexes it with currentChannel, which therefore has to stay in the
		/// range 0 to 3.
		/// </summary>
		private Control[] backPanels;
		/// <summary>
		/// One slot per output channel, indexed 0 to 3. The slots hold the per-channel DSP values
		/// that the single-channel controls are not showing. SetFormDetail, GetDSPSettings and
		/// received live blocks write to them. SetChannelDSPInfo, SetEntityDetail and the immediate
		/// send read from them.
		/// </summary>
		private OutputAudioChannel[] channels;
		/// <summary>
		/// 0-based index of the channel shown in the per-channel controls. It starts at 0 and is
		/// changed only through the CurrentChannel setter.
		/// </summary>
		private int currentChannel;
		/// <summary>
		/// When true, ChannelHighlight colours all four fader panels instead of only the current
		/// one.
		/// </summary>
		private bool highlightAll;
        private bool ignoreSelectedIndexChangedEvent;	// flag to ignore chg events when programatically changing combos

        /// <summary>
        /// Set only by the constructor that takes a device. Almost every method here reads it, so
        /// the parameterless constructor gives a dialog that can lay itself out but cannot load or
        /// save a device.
        /// </summary>
        private VO4 device;
	    /// <summary>
	    /// Created in the device constructor from the two control panels. Its static handlers are
	    /// attached in AddEventHandlers and released in RemoveEventHandlers.
	    /// </summary>
	    private ControlInputOutputController controlInputOutputController;
        /// <summary>
        /// Colour ChannelHighlight gives to the selected fader panel, or to all panels when
        /// HighlightAllChannels is set.
        /// </summary>
        private Color highlightColor = Color.Salmon;
		#endregion

		#region components

		/// <summary>
		/// 
		/// </summary>
	    private System.ComponentModel.IContainer components;
        /// <summary>
        /// Each PropertyTabPage is paired with a PropertyTabButton through NavFlatButton in
        /// InitializeComponent. LayoutForm sets the icons and removes page 3 at run time.
        /// </summary>
        private PropertyTabPage propertyTabPage2;
        protected internal PropertyTabButton propertyTabButton2;
        private PropertyTabPage propertyTabPage3;
        private PropertyTabButton propertyTabButton3;
        private PropertyTabPage propertyTabPage4;
        private PropertyTabButton propertyTabButton4;
        private Label lOutputLevel;
        /// <summary>
        /// Row i of this panel holds channel i's name, description, zone and output sensitivity.
        /// Its name edits are passed to the channel combos through OnNameValueChanged.
        /// </summary>
        private DeviceOuputChannel4Panel uxpDeviceOutputChannelPanel;
        private PropertyTabPage propertyTabPage5;
        private PropertyTabButton propertyTabButton5;
        private PropertyTabButton propertyTabButton6;
        private PropertyTabPage propertyTabPage7;
        private PropertyTabButton propertyTabButton7;
        private PropertyTabPage propertyTabPage8;
        private PropertyTabButton propertyTabButton8;
        private GroupBox groupBox4;
        /// <summary>
        /// The three channel combos sit on the room EQ, dynamics and speaker EQ pages. All three
        /// share one handler and are kept on the same index by the CurrentChannel setter.
        /// </summary>
        private DeviceChannelSelectComboBoxPanel deviceChannelSelectComboBoxPanel1;
        private DeviceChannelSelectComboBoxPanel deviceChannelSelectComboBoxPanel2;
        private PropertyTabPage propertyTabPage9;
        private PropertyTabButton propertyTabButton9;
        /// <summary>
        /// The four faders double as the highlight panels in backPanels. A double-click on one
        /// selects its channel.
        /// </summary>
        private LiveCtrlMeterFader deviceMeterFader1;
        private LiveCtrlMeterFader deviceMeterFader4;
        private LiveCtrlMeterFader deviceMeterFader3;
        private LiveCtrlMeterFader deviceMeterFader2;
        private PropertyTabPage propertyTabPage11;
        private PropertyTabButton propertyTabButton11;
        private DeviceControlInputPanel uxpDeviceControlInputPanel;
        /// <summary>
        /// One ducker table per channel, numbered 1 to 4 in live control. Unlike the EQ and
        /// dynamics controls, these are not swapped when the channel changes.
        /// </summary>
        private LiveFixedPointDuckerTable duckerTable1;
        private LiveFixedPointDuckerTable duckerTable2;
        private LiveFixedPointDuckerTable duckerTable3;
        private LiveFixedPointDuckerTable duckerTable4;
        /// <summary>
        /// Shows and edits only the current channel's five room filters. The filters of the other
        /// channels live in the slots.
        /// </summary>
        private LiveFixedPointRoomEqControl biquadEqControl;
        /// <summary>
        /// Holds the low-pass and high-pass pair for all four channels at once, addressed by
        /// 1-based channel number.
        /// </summary>
        private LiveFixedPointCrossoverEqControl crossoverEqControl;
        /// <summary>
        /// One post-delay table per channel, loaded by GetPostDelay and saved by SetPostDelay.
        /// </summary>
        private LiveCtrlDelayTable postDelayTable4;
        private LiveCtrlDelayTable postDelayTable3;
        private LiveCtrlDelayTable postDelayTable2;
        private LiveCtrlDelayTable postDelayTable1;
        private GroupBox groupBox3;
        private GroupBox gbFinalTrim;
        private LiveCtrlHandleKnob kFinalTrim;
        /// <summary>
        /// Shows the current channel's compressor/limiter values. These are swapped through the
        /// slots like the EQ controls.
        /// </summary>
        private LiveFixedPointDynamicsControl dynamicsControl;
        private PropertyTabButton propertyTabButton10;
        private PropertyTabPage propertyTabPage6;
        private PropertyTabButton propertyTabButton13;
        private TestControlOutPanel testCtrlOutPanel;
	    private GroupBox groupBox2;
	    private DeviceChannelSelectComboBoxPanel deviceChannelSelectComboBoxPanel3;
	    /// <summary>
	    /// Shows the current channel's eight speaker filters. SetChannelDSPInfo raises its visible
	    /// filter count from the designer's 5 to 8.
	    /// </summary>
	    private LiveFixedPointSpeakerEqControl speakerEqControl;
        private GroupBox cobraNetOutputGroupBox;
        /// <summary>
        /// Read-only display of the allocated output bundle number. It is visible only while the
        /// output checkbox is checked.
        /// </summary>
        private TextBox outputBundleTextBox;
        /// <summary>
        /// Its CheckedChanged is wired in InitializeComponent to
        /// OnEnableCobraNetOutputCheckboxChanged.
        /// </summary>
        private CheckBox cobraNetOutputCheckbox;
        private Label bundleLabel;
        private GroupBox logicMeteringGroupBox;
        private MeteredIOGridControl meteredIOGridControl;
        private DeviceControlOutputPanel uxpDeviceControlOutputPanel;
        private Button manageControlHandleButton;
        private GroupBox groupBox1;
        protected GroupBox cobraNetInputGroupBox;
        /// <summary>
        /// Each channel has a bundle label and box plus a channel label and box. The matching input
        /// checkbox shows or hides all four together.
        /// </summary>
        private Label inputBundleLabel4;
        private TextBox inputBundleTextBox4;
        private Label inputBundleLabel3;
        private TextBox inputBundleTextBox3;
        private Label inputBundleLabel2;
        private TextBox inputBundleTextBox2;
        private Label inputBundleLabel1;
        private TextBox inputBundleTextBox1;
        protected CheckBox cobraNetInput4CheckBox;
        protected CheckBox cobraNetInput3CheckBox;
        protected CheckBox cobraNetInput1CheckBox;
        protected CheckBox cobraNetInput2CheckBox;

        /// <summary>
        /// The Visible state of each channel label serves as that channel's enabled flag for
        /// RecalculateLocalCobraNetBundleInputChannelNumbers.
        /// </summary>
        private Label inputBundleChannelLabel4;

        private TextBox inputBundleChannelTextBox4;

        private Label inputBundleChannelLabel3;

        private TextBox inputBundleChannelTextBox3;

        private Label inputBundleChannelLabel2;

        private TextBox inputBundleChannelTextBox2;

        private Label inputBundleChannelLabel1;

        private TextBox inputBundleChannelTextBox1;

		#endregion

		#region constructor
		/// <summary>
		/// constructor
		/// </summary>
		public VO4PropertyDialog()
		{
			// The channel slots must exist before InitializeComponent, because designer-set
			// control values can raise events that touch them.
			InitializeStructs();

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

        }

		/// <summary>
		/// constructor
		/// </summary>
		public VO4PropertyDialog(VO4 vo4) : base(vo4)
		{
			// The base constructor has already run with the device by this point. The slot setup
			// still has to come before InitializeComponent, for the reason given in the other
			// constructor.
			this.InitializeStructs();

			//
			// Required for Windows Form Designer support
			//
			this.InitializeComponent();

			// save our logical vo4 device
			this.device = vo4;

			// The fader's starting background is kept as the unhighlighted colour, so highlighting
			// can be undone.
			this.panelBackColor = this.deviceMeterFader1.BackColor;
			// Replaces the placeholder help keyword that InitializeComponent sets.
			this.helpProvider.SetHelpKeyword(this, "VO-4");
            // Replaces the window icon with the one for this device type.
            this.Icon = ImageService.GetIcon("04_32.ico");
            // Overrides any back colour set earlier, so the dialog uses the system control colour.
            this.BackColor = SystemColors.Control;

		    // The order is significant: slot i must be channel i's fader, because ChannelHighlight
		    // uses currentChannel as the index.
		    backPanels = new Control[4];
		    backPanels[0] = deviceMeterFader1;
		    backPanels[1] = deviceMeterFader2;
            backPanels[2] = deviceMeterFader3;
            backPanels[3] = deviceMeterFader4;

            // The controller is created after InitializeComponent because it needs the control
            // panels, and before AddEventHandlers, which calls it.
            controlInputOutputController = new ControlInputOutputController(vo4.GetDeviceTypeId(), vo4.World, uxpDeviceControlInputPanel, uxpDeviceControlOutputPanel);
        }

		/// <summary>
		/// Four channel slots, each with 5 room EQ and 8 speaker EQ entries. The entries stay null
		/// until SetFormDetail fills them.
		/// </summary>
		private void InitializeStructs()
		{
			// The count of 4 matches the four output channels that SetFormDetail and
			// SetEntityDetail index as 0 to 3.
			this.channels = new OutputAudioChannel[4];

			for (int cnt = 0; cnt < 4; cnt++)
			{
				// Every slot object exists from construction, so events raised during
				// InitializeComponent can reach any channel.
				this.channels[cnt] = new OutputAudioChannel();

				// The sizes 5 and 8 must match the loop bounds in SetFormDetail, SetEntityDetail
				// and OnLiveControlBlockRequestReceived. Those loops index the arrays directly.
				this.channels[cnt].RoomEqs = new BiquadEq[5];
				this.channels[cnt].SpeakerEqs = new BiquadEq[8];
			}
		}
        #endregion

        #region properties
        /// <summary>
        /// 
        /// </summary>
        protected override void LayoutForm()
        {
            // The base layout runs first. The settings below then override the designer defaults
            // it leaves in place.
            base.LayoutForm();

            // Everything in this block runs only outside design mode.
            if (!DesignMode)
            {
                // navigation button images
                propertyTabPage1.NavIconId = ImageService.GetBitmap24x24(@"general24.bmp");
                // Icons are looked up by file name in ImageService and replace the null NavIconId
                // values set in InitializeComponent.
                propertyTabPage2.NavIconId = ImageService.GetBitmap24x24(@"ducker24.bmp");
                propertyTabPage3.NavIconId = ImageService.GetBitmap24x24(@"amblevel24.bmp");
                propertyTabPage4.NavIconId = ImageService.GetBitmap24x24(@"eq24.bmp");
                propertyTabPage5.NavIconId = ImageService.GetBitmap24x24(@"compressor24.bmp");
                propertyTabPage7.NavIconId = ImageService.GetBitmap24x24(@"xover24.bmp");
                propertyTabPage8.NavIconId = ImageService.GetBitmap24x24(@"spkreq24.bmp");
                propertyTabPage9.NavIconId = ImageService.GetBitmap24x24(@"delay24.bmp");
                propertyTabPage6.NavIconId = ImageService.GetBitmap24x24(@"ctrlState_24.png");
                propertyTabPage11.NavIconId = ImageService.GetBitmap24x24(@"control_24.png");

                //level trim setup stuff
                kFinalTrim.MinValue = -24;
                // The range becomes -24 to 12, replacing the designer's 0 to 100. The group box is
                // refreshed so the knob redraws with the new scale.
                kFinalTrim.MaxValue = 12;
                gbFinalTrim.Refresh();

                // don't need this tab, no amb lvl controls in the VO-4
                propertyTabControl2.RemovePage(this.propertyTabPage3);

                // Setup the crossover control
                crossoverEqControl.SetVisibleChannels(new bool[] {true, true, true, true, false, false, false, false});
                // Only the first four of eight crossover channels are shown. These match the four
                // AddEqPair calls with channels 1 to 4 in SetFormDetail.
                crossoverEqControl.ShowBesselFilterTypes = true;

                // Makes the soft-knee setting editable. The value round-trips through
                // CompLimit_SoftKnee in the slots.
                dynamicsControl.SoftKneeVisible = true;

                // Lets the channel selector stretch with the page and the room EQ fill it when the
                // dialog resizes.
                groupBox3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                biquadEqControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

                // Keeps the button pinned to the top-right corner when the control page widens.
                manageControlHandleButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;

                // Each checkbox gets the resource format string filled with its 1-based channel
                // number, replacing the designer text.
                cobraNetInput1CheckBox.Text = string.Format(Teltetia.Resource.Resources.IdEnableCobraNetInputForChannelN, @"1");
                cobraNetInput2CheckBox.Text = string.Format(Teltetia.Resource.Resources.IdEnableCobraNetInputForChannelN, @"2");
                cobraNetInput3CheckBox.Text = string.Format(Teltetia.Resource.Resources.IdEnableCobraNetInputForChannelN, @"3");
                cobraNetInput4CheckBox.Text = string.Format(Teltetia.Resource.Resources.IdEnableCobraNetInputForChannelN, @"4");
            }
        }
        #endregion

        #region event registrations
        /// <summary>
        /// 
        /// </summary>
        protected override void AddEventHandlers()
        {
            // The base handlers are attached first. The channel combos and fader double-clicks are
            // not attached here because InitializeComponent already wires them.
            base.AddEventHandlers();

            // The trim knob has its own handler, which only sets LiveControlModified.
            kFinalTrim.ValueChanged += OnFinalTrimValueChanged;

            // Every live DSP control in this group, and each fader, delay table and ducker table
            // below, funnels into the one shared OnLiveControlGeneralChanged handler.
            dynamicsControl.DynamicsChanged += OnLiveControlGeneralChanged;
            biquadEqControl.EqChanged += OnLiveControlGeneralChanged;
            crossoverEqControl.EqChanged += OnLiveControlGeneralChanged;
            speakerEqControl.EqChanged += OnLiveControlGeneralChanged;

            deviceMeterFader1.ValueChanged += OnLiveControlGeneralChanged;
            deviceMeterFader2.ValueChanged += OnLiveControlGeneralChanged;
            deviceMeterFader3.ValueChanged += OnLiveControlGeneralChanged;
            deviceMeterFader4.ValueChanged += OnLiveControlGeneralChanged;

            postDelayTable1.DelayChanged += OnLiveControlGeneralChanged;
            postDelayTable2.DelayChanged += OnLiveControlGeneralChanged;
            postDelayTable3.DelayChanged += OnLiveControlGeneralChanged;
            postDelayTable4.DelayChanged += OnLiveControlGeneralChanged;

            duckerTable1.DuckerChanged += OnLiveControlGeneralChanged;
            duckerTable2.DuckerChanged += OnLiveControlGeneralChanged;
            duckerTable3.DuckerChanged += OnLiveControlGeneralChanged;
            duckerTable4.DuckerChanged += OnLiveControlGeneralChanged;

            // Configuration panels report changes through OnConfigGeneralChanged. Name edits also
            // go to OnNameValueChanged so the combo texts follow.
            uxpDeviceOutputChannelPanel.AfterModified += OnConfigGeneralChanged;
            uxpDeviceOutputChannelPanel.NameValueChanged += OnNameValueChanged;

            // The input panel raises Changing while the output panel raises AfterModified, and
            // both reach the same handler.
            uxpDeviceControlInputPanel.Changing += OnConfigGeneralChanged;
            uxpDeviceControlOutputPanel.AfterModified += OnConfigGeneralChanged;

            // Must pair with ReleaseStaticEventHandlers in RemoveEventHandlers, because static
            // handlers outlive the dialog.
            controlInputOutputController.AttachStaticEventHandlers();

            // Static event. It is detached at the end of RemoveEventHandlers.
            BundleAllocation.AllocationAlgorithmChanged += OnCobraNetBundleAllocationAlgorithmChanged;
        }

        /// <summary>
        /// 
        /// </summary>
        protected override void RemoveEventHandlers()
        {
            // The base handlers are released first, then the handlers of this dialog in roughly
            // the order they were attached.
            base.RemoveEventHandlers();

            // NameValueChanged is removed here, and the panel is then told to drop its own static
            // handlers.
            uxpDeviceOutputChannelPanel.NameValueChanged -= OnNameValueChanged;
            uxpDeviceOutputChannelPanel.RemoveStaticEventHandlers();

            // The two control panels release their internal handlers before this dialog's handlers
            // on them are removed.
            uxpDeviceControlInputPanel.RemoveEventHandlers();
            uxpDeviceControlOutputPanel.ReleaseEventHandlers();

            uxpDeviceControlInputPanel.Changing -= OnConfigGeneralChanged;
            uxpDeviceControlOutputPanel.AfterModified -= OnConfigGeneralChanged;

            // These handlers were attached in InitializeComponent, not in AddEventHandlers, but
            // they are detached here with the rest.
            deviceChannelSelectComboBoxPanel1.SelectedIndexChanged -= OnSelectedChannelComboBoxSelectedIndexChanged;
            deviceChannelSelectComboBoxPanel2.SelectedIndexChanged -= OnSelectedChannelComboBoxSelectedIndexChanged;
            deviceChannelSelectComboBoxPanel3.SelectedIndexChanged -= OnSelectedChannelComboBoxSelectedIndexChanged;

            // The knob's handler is removed and then the knob releases its own internal handlers.
            kFinalTrim.ValueChanged -= OnFinalTrimValueChanged;
            kFinalTrim.ReleaseEventHandlers();

            // These four lines mirror the EQ and dynamics subscriptions made in AddEventHandlers.
            dynamicsControl.DynamicsChanged -= OnLiveControlGeneralChanged;
            biquadEqControl.EqChanged -= OnLiveControlGeneralChanged;
            crossoverEqControl.EqChanged -= OnLiveControlGeneralChanged;
            speakerEqControl.EqChanged -= OnLiveControlGeneralChanged;

            // The fader handlers are removed first, and each fader then releases its internal
            // handlers.
            deviceMeterFader1.ValueChanged -= OnLiveControlGeneralChanged;
            deviceMeterFader2.ValueChanged -= OnLiveControlGeneralChanged;
            deviceMeterFader3.ValueChanged -= OnLiveControlGeneralChanged;
            deviceMeterFader4.ValueChanged -= OnLiveControlGeneralChanged;
            deviceMeterFader1.ReleaseEventHandlers();
            deviceMeterFader2.ReleaseEventHandlers();
            deviceMeterFader3.ReleaseEventHandlers();
            deviceMeterFader4.ReleaseEventHandlers();

            // Mirrors the delay-table subscriptions.
            postDelayTable1.DelayChanged -= OnLiveControlGeneralChanged;
            postDelayTable2.DelayChanged -= OnLiveControlGeneralChanged;
            postDelayTable3.DelayChanged -= OnLiveControlGeneralChanged;
            postDelayTable4.DelayChanged -= OnLiveControlGeneralChanged;

            // Mirrors the ducker-table subscriptions.
            duckerTable1.DuckerChanged -= OnLiveControlGeneralChanged;
            duckerTable2.DuckerChanged -= OnLiveControlGeneralChanged;
            duckerTable3.DuckerChanged -= OnLiveControlGeneralChanged;
            duckerTable4.DuckerChanged -= OnLiveControlGeneralChanged;

            // Pairs with AttachStaticEventHandlers.
            controlInputOutputController.ReleaseStaticEventHandlers();

            // Pairs with the static subscription in AddEventHandlers. Without it, BundleAllocation
            // would keep a reference to this dialog.
            BundleAllocation.AllocationAlgorithmChanged -= OnCobraNetBundleAllocationAlgorithmChanged;
        }

        /// <summary>
        /// 
        /// </summary>
        public override void SetFormDetail()
        {
            // Layout stays suspended for the whole load and is resumed at the end of this method.
            this.SuspendLayout();

            // clear the combobox first or things will get added over and over
            deviceChannelSelectComboBoxPanel1.Clear();
            // FillChannelCombos later clears and refills all three combos as well, before the
            // index is set.
            deviceChannelSelectComboBoxPanel2.Clear();

            // The base load runs after the combos are cleared and before the channel-specific
            // fields are filled.
            base.SetFormDetail();

            //Populate the Cobranet Input bundle controls
            PopulateCobraNetBundleNumbers(device.Id);

            // The four outputs are read by index 0 to 3. The device must therefore have at least
            // four entries, and each must be a DeviceAudioOutputChannel, because as gives null for
            // any other type and the next lines dereference the result.
            DeviceAudioOutputChannel channel1 = device.OutputChannels[0] as DeviceAudioOutputChannel;
            DeviceAudioOutputChannel channel2 = device.OutputChannels[1] as DeviceAudioOutputChannel;
            DeviceAudioOutputChannel channel3 = device.OutputChannels[2] as DeviceAudioOutputChannel;
            DeviceAudioOutputChannel channel4 = device.OutputChannels[3] as DeviceAudioOutputChannel;

            // Fader i shows channel i's final level trim.
            deviceMeterFader1.OutputFaderValue = channel1.FinalLevelTrim;
            deviceMeterFader2.OutputFaderValue = channel2.FinalLevelTrim;
            deviceMeterFader3.OutputFaderValue = channel3.FinalLevelTrim;
            deviceMeterFader4.OutputFaderValue = channel4.FinalLevelTrim;

            // Each ducker table is loaded from its own channel. These tables are never swapped
            // between channels.
            GetDucker(channel1, this.duckerTable1);
            GetDucker(channel2, this.duckerTable2);
            GetDucker(channel3, this.duckerTable3);
            GetDucker(channel4, this.duckerTable4);

            // Each post-delay table receives time, enabled flag and unit from its channel.
            GetPostDelay(channel1, this.postDelayTable1);
            GetPostDelay(channel2, this.postDelayTable2);
            GetPostDelay(channel3, this.postDelayTable3);
            GetPostDelay(channel4, this.postDelayTable4);
            
            // Each control input is wrapped in a DeviceControlInputLogicEventProxy for the input
            // panel. The device's control input objects are passed through the wrappers.
            List<DeviceControlInputLogicEventProxy> controlInputs = new List<DeviceControlInputLogicEventProxy>(); 

            foreach (var deviceControlInput in device.ControlInputs)
            {
                controlInputs.Add(new DeviceControlInputLogicEventProxy(deviceControlInput)); 
            }

            // The input panel receives the wrapped inputs. The output panel and the test panel
            // receive the device's control outputs directly.
            uxpDeviceControlInputPanel.SetControlDetail(device, controlInputs);
            uxpDeviceControlOutputPanel.SetControlDetail(device, this.device.ControlOutputs);

            // The test panel is given the same control output list as the output panel.
            this.testCtrlOutPanel.SetControlDetail(this.device.ControlOutputs);

            // Setting Checked to the value it already has raises no CheckedChanged, so each
            // handler is called directly. That makes the bundle fields' visibility and channel
            // numbers match the loaded state. The null sender is passed on to
            // OnConfigGeneralChanged.
            this.cobraNetInput1CheckBox.Checked = channel1.LocalCobraNetInputEnabled;
            // The two-step pattern repeats for each input checkbox, so the bundle fields end up
            // matching the loaded flags.
            this.OnEnableCobraNetInputCheckbox1Changed(null, EventArgs.Empty);

            this.cobraNetInput2CheckBox.Checked = channel2.LocalCobraNetInputEnabled;
            this.OnEnableCobraNetInputCheckbox2Changed(null, EventArgs.Empty);

            this.cobraNetInput3CheckBox.Checked = channel3.LocalCobraNetInputEnabled;
            this.OnEnableCobraNetInputCheckbox3Changed(null, EventArgs.Empty);

            this.cobraNetInput4CheckBox.Checked = channel4.LocalCobraNetInputEnabled;
            this.OnEnableCobraNetInputCheckbox4Changed(null, EventArgs.Empty);

            // Per-channel pass that fills the crossover control, the output channel panel rows and
            // the four slots.
            for (int i = 0; i < 4; i++)
            {
                // Same cast as above, applied inside the loop by index.
                DeviceAudioOutputChannel channel = device.OutputChannels[i] as DeviceAudioOutputChannel;

                // crossover eqs
                Teltetia.Devices.DspStructures.CrossoverEq LPF = new CrossoverEq();
                // The low-pass half comes from CrossOverLow, and its SubType is fixed to LowPass
                // whatever the device holds.
                LPF.IsActive = channel.CrossOverLow.CrossoverEnabled;
                LPF.Phase180 = channel.CrossOverLow.CrossoverPhaseReverse;
                LPF.Frequency = channel.CrossOverLow.CrossoverFrequency;
                LPF.Type = channel.CrossOverLow.CrossoverType;
                LPF.SubType = CrossoverEqSubTypes.LowPass;

                // The high-pass half mirrors the low-pass half, using CrossOverHigh and a fixed
                // HighPass sub type.
                Teltetia.Devices.DspStructures.CrossoverEq HPF = new CrossoverEq();
                HPF.IsActive = channel.CrossOverHigh.CrossoverEnabled;
                HPF.Phase180 = channel.CrossOverHigh.CrossoverPhaseReverse;
                HPF.Frequency = channel.CrossOverHigh.CrossoverFrequency;
                HPF.Type = channel.CrossOverHigh.CrossoverType;
                HPF.SubType = CrossoverEqSubTypes.HighPass;

                // The crossover control uses 1-based channel numbers.
                crossoverEqControl.AddEqPair(LPF, HPF, i + 1);
                // The same preset path is written on every pass, so the crossover control ends
                // with the application's preset location.
                crossoverEqControl.PresetDirectoryName = SettingsService.ApplicationSettings.Environment.PresetLocation;


                // ANL channel settings
                this.uxpDeviceOutputChannelPanel.World = this.World;

                // Row i of the channel panel receives the channel's name, description, zone and
                // output sensitivity. FillChannelCombos reads these names back later, so this must
                // run first.
                this.uxpDeviceOutputChannelPanel.SetChannelName(i, channel.Name);
                uxpDeviceOutputChannelPanel.SetChannelDesc(i, channel.Description);
                uxpDeviceOutputChannelPanel.SetChannelZone(i, channel.Zone);
                uxpDeviceOutputChannelPanel.SetChannelOutputSensitivity(i, channel.OutputSensitivity);

                // comp lim setup
                this.channels[i].CompLimit_Attack = channel.CompLimiterAttack;
                // The compressor/limiter values go into the slot, not into dynamicsControl. The
                // control is loaded from slot 0 when CurrentChannel is set near the end of this
                // method.
                this.channels[i].CompLimit_Ratio = channel.CompLimiterRatio;
                this.channels[i].CompLimit_Release = channel.CompLimiterRelease;
                this.channels[i].CompLimit_Threshold = channel.CompLimiterThreshold;
                this.channels[i].CompLimit_Enabled = channel.CompLimiterEnabled;
                this.channels[i].CompLimit_SoftKnee = channel.CompLimiterSoftKnee;
                this.channels[i].TieCrossOverPair = channel.TieCrossOverPair;

                // Only the trim value comes from the device. The slot's trim control handle is
                // filled from the knob by GetDSPSettings.
                this.channels[i].PostDynamicsTrim = channel.PostDynamicsLevelTrim;

                //room eqs
                for (int j = 0; j < 5; j++)
                {
                    // The arrays can hold nulls after InitializeStructs, and GetDSPSettings can
                    // replace them with arrays from the controls. Filling gaps here ensures every
                    // slot has an object before its values are set.
                    if (null == this.channels[i].RoomEqs[j])
                        this.channels[i].RoomEqs[j] = new BiquadEq();

                    // Reads the device's room filter j directly. The device's arrays must hold at
                    // least 5 room and 8 speaker entries.
                    DeviceBiquadEq roomEq = device.OutputChannels[i].RoomEqs[j];

                    // Values are copied field by field into the slot's own BiquadEq objects. Edits
                    // in the dialog therefore reach the device only when SetEntityDetail copies
                    // them back.
                    this.channels[i].RoomEqs[j].Frequency = roomEq.Frequency;
                    this.channels[i].RoomEqs[j].Gain = roomEq.Gain;
                    this.channels[i].RoomEqs[j].IsActive = roomEq.IsActive;
                    this.channels[i].RoomEqs[j].Order = roomEq.Order;
                    this.channels[i].RoomEqs[j].Q = roomEq.Q;
                    this.channels[i].RoomEqs[j].Type = roomEq.Type;
                }

                // speaker eqs
                for (int j = 0; j < 8; j++)
                {
                    // Same gap filling as for the room filters, applied to the eight speaker
                    // slots.
                    if (null == this.channels[i].SpeakerEqs[j])
                        this.channels[i].SpeakerEqs[j] = new BiquadEq();

                    DeviceBiquadEq spkEq = device.OutputChannels[i].SpeakerEqs[j];

                    // Speaker filters are copied field by field, in the same way as the room
                    // filters.
                    this.channels[i].SpeakerEqs[j].Frequency = spkEq.Frequency;
                    this.channels[i].SpeakerEqs[j].Gain = spkEq.Gain;
                    this.channels[i].SpeakerEqs[j].IsActive = spkEq.IsActive;
                    this.channels[i].SpeakerEqs[j].Order = spkEq.Order;
                    this.channels[i].SpeakerEqs[j].Q = spkEq.Q;
                    this.channels[i].SpeakerEqs[j].Type = spkEq.Type;
                }
            }

            // Refills all three combos with the four names now held in the channel panel. Item
            // index equals the 0-based channel.
            FillChannelCombos();

            // After the worlds are set, CurrentChannel = 0 pushes slot 0 into the per-channel
            // controls, highlights fader 1 and selects item 0 in each combo. At first load
            // currentChannel is already 0, so the setter does not first save the default control
            // values over slot 0.
            deviceMeterFader1.World = World;
            deviceMeterFader2.World = World;
            deviceMeterFader3.World = World;
            deviceMeterFader4.World = World;
            kFinalTrim.World = World;

            // select the first channel
            this.CurrentChannel = 0;

            // CheckedChanged fires only if this value differs from the box, and its handler then
            // shows or hides the bundle fields. If the flag is false on a first load nothing runs,
            // and the fields keep their hidden designer state.
            this.cobraNetOutputCheckbox.Checked = device.CobraNetOutputEnabled;

            // Metered control
            meteredIOGridControl.Device = device;
            // Analog entries are listed before digital ones, each numbered 1..4. The grid
            // registers for metering separately in RegisterMetering.
            meteredIOGridControl.Channels.Add(new MeteredAnalogChannel(1, true));
            // The grid lists analog outputs 1 to 4 and then digital outputs 1 to 4. These are
            // added to whatever Channels already holds.
            meteredIOGridControl.Channels.Add(new MeteredAnalogChannel(2, true));
            meteredIOGridControl.Channels.Add(new MeteredAnalogChannel(3, true));
            meteredIOGridControl.Channels.Add(new MeteredAnalogChannel(4, true));
            meteredIOGridControl.Channels.Add(new MeteredDigitalChannel(1, false));
            meteredIOGridControl.Channels.Add(new MeteredDigitalChannel(2, false));
            meteredIOGridControl.Channels.Add(new MeteredDigitalChannel(3, false));
            meteredIOGridControl.Channels.Add(new MeteredDigitalChannel(4, false));

            // Ends the layout suspension begun at the top of this method.
            this.ResumeLayout();
        }




        /// <summary>
        /// 
        /// </summary>
        public override void SetEntityDetail()
        {
            // The base save runs before the channel data below is written to the device.
            base.SetEntityDetail();

            // Saves the visible channel's control values into its slot first. Without this, the
            // last edits on the channel on screen would be lost when the slots are copied out
            // below.
            GetDSPSettings();

            // Uses the same as-casts and four-channel precondition as SetFormDetail.
            DeviceAudioOutputChannel channel1 = device.OutputChannels[0] as DeviceAudioOutputChannel;
            DeviceAudioOutputChannel channel2 = device.OutputChannels[1] as DeviceAudioOutputChannel;
            DeviceAudioOutputChannel channel3 = device.OutputChannels[2] as DeviceAudioOutputChannel;
            DeviceAudioOutputChannel channel4 = device.OutputChannels[3] as DeviceAudioOutputChannel;

            // Each fader's current value becomes its channel's final level trim.
            channel1.FinalLevelTrim = deviceMeterFader1.OutputFaderValue;
            channel2.FinalLevelTrim = deviceMeterFader2.OutputFaderValue;
            channel3.FinalLevelTrim = deviceMeterFader3.OutputFaderValue;
            channel4.FinalLevelTrim = deviceMeterFader4.OutputFaderValue;

            //set the ducker parameters
            SetDucker(channel1, this.duckerTable1);
            // Each ducker table writes attack, release, depth and enabled flag back to its own
            // channel.
            SetDucker(channel2, this.duckerTable2);
            SetDucker(channel3, this.duckerTable3);
            SetDucker(channel4, this.duckerTable4);

            // Each post-delay table writes time, enabled flag and unit back to its channel.
            SetPostDelay(channel1, this.postDelayTable1);
            SetPostDelay(channel2, this.postDelayTable2);
            SetPostDelay(channel3, this.postDelayTable3);
            SetPostDelay(channel4, this.postDelayTable4);

            // The input flags are taken from the checkboxes, which ValidateFormDetails also checks
            // against zone assignment.
            channel1.LocalCobraNetInputEnabled = this.cobraNetInput1CheckBox.Checked;
            channel2.LocalCobraNetInputEnabled = this.cobraNetInput2CheckBox.Checked;
            channel3.LocalCobraNetInputEnabled = this.cobraNetInput3CheckBox.Checked;
            channel4.LocalCobraNetInputEnabled = this.cobraNetInput4CheckBox.Checked;

            //Control stuff
            uxpDeviceControlInputPanel.ApplyChanges();
            // The output panel applies its edits to the device's control output list.
            uxpDeviceControlOutputPanel.ApplyChanges(device, device.ControlOutputs);

            // The output flag is written before the receiver resolution at the end of this method.
            device.CobraNetOutputEnabled = this.cobraNetOutputCheckbox.Checked;

            // for channels only
            for (int i = 0; i < 4; i++)
            {
                // Same index-by-index pass as in SetFormDetail, run in the opposite direction.
                DeviceAudioOutputChannel channel = device.OutputChannels[i] as DeviceAudioOutputChannel;

                // ANL channel settings
                channel.Name = this.uxpDeviceOutputChannelPanel.GetChannelName(i);
                // Row i of the channel panel supplies the description, zone and sensitivity for
                // channel i.
                channel.Description = uxpDeviceOutputChannelPanel.GetChannelDesc(i);
                channel.Zone = uxpDeviceOutputChannelPanel.GetChannelZone(i);
                channel.OutputSensitivity = uxpDeviceOutputChannelPanel.GetChannelOutputSensitivity(i);

                // comp lim setup
                channel.CompLimiterAttack = this.channels[i].CompLimit_Attack;
                // The compressor/limiter values come from the slot, which holds the visible
                // channel's values after GetDSPSettings above.
                channel.CompLimiterRatio = this.channels[i].CompLimit_Ratio;
                channel.CompLimiterRelease = this.channels[i].CompLimit_Release;
                channel.CompLimiterThreshold = this.channels[i].CompLimit_Threshold;
                channel.CompLimiterEnabled = this.channels[i].CompLimit_Enabled;
                channel.CompLimiterSoftKnee = this.channels[i].CompLimit_SoftKnee;
                channel.TieCrossOverPair = this.channels[i].TieCrossOverPair;

                // crossover eqs
                Teltetia.Devices.DspStructures.CrossoverEq LPF = this.crossoverEqControl.GetLPFChannelEq(i + 1);
                // The crossover is read from the control by 1-based channel, not from the slots,
                // because that control holds all four channels.
                channel.CrossOverLow.CrossoverEnabled = LPF.IsActive;
                channel.CrossOverLow.CrossoverPhaseReverse = LPF.Phase180;
                channel.CrossOverLow.CrossoverFrequency = LPF.Frequency;
                channel.CrossOverLow.CrossoverType = LPF.Type;

                // The high-pass half is written the same way into CrossOverHigh.
                Teltetia.Devices.DspStructures.CrossoverEq HPF = this.crossoverEqControl.GetHPFChannelEq(i + 1);
                channel.CrossOverHigh.CrossoverEnabled = HPF.IsActive;
                channel.CrossOverHigh.CrossoverPhaseReverse = HPF.Phase180;
                channel.CrossOverHigh.CrossoverFrequency = HPF.Frequency;
                channel.CrossOverHigh.CrossoverType = HPF.Type;

                // The post-dynamics trim comes from the slot.
                channel.PostDynamicsLevelTrim = this.channels[i].PostDynamicsTrim;

                //room eqs
                for (int j = 0; j < 5; j++)
                {
                    // Writes into the device's existing filter objects. Each slot array must hold
                    // non-null entries at indexes 0 to 4 here and 0 to 7 below.
                    DeviceBiquadEq roomEq = channel.RoomEqs[j];

                    roomEq.Frequency = this.channels[i].RoomEqs[j].Frequency;
                    roomEq.Gain = this.channels[i].RoomEqs[j].Gain;
                    roomEq.IsActive = this.channels[i].RoomEqs[j].IsActive;
                    roomEq.Order = this.channels[i].RoomEqs[j].Order;
                    roomEq.Q = this.channels[i].RoomEqs[j].Q;
                    roomEq.Type = this.channels[i].RoomEqs[j].Type;
                }

                // speaker eqs
                for (int j = 0; j < 8; j++)
                {
                    // Speaker filters are written back in the same way into the device's eight
                    // existing entries.
                    DeviceBiquadEq spkEq = channel.SpeakerEqs[j];

                    spkEq.Frequency = this.channels[i].SpeakerEqs[j].Frequency;
                    spkEq.Gain = this.channels[i].SpeakerEqs[j].Gain;
                    spkEq.IsActive = this.channels[i].SpeakerEqs[j].IsActive;
                    spkEq.Order = this.channels[i].SpeakerEqs[j].Order;
                    spkEq.Q = this.channels[i].SpeakerEqs[j].Q;
                    spkEq.Type = this.channels[i].SpeakerEqs[j].Type;
                }
            }

            // The network transmitters and receivers are resolved only after the enable flags and
            // zones above are written to the device.
            Teltetia.BusinessLayer.Managers.Manager.NonTeltetiaCobraNetDeviceManager.ResolveLocalCobraNetInputTransmitters(device, false);
            Teltetia.BusinessLayer.Managers.Manager.NonTeltetiaCobraNetDeviceManager.ResolveCobraNetOutputReceivers(device, false);
        }
        #endregion

        #region private methods
        /// <summary>
        /// 
        /// </summary>
        private void SetChannelDSPInfo()
        {
			// this is the only way to prevent erroneous tx's from occurring while simply changing the channel combo
			// box, but allow legitimate tx's to happen and update all components correctly.
            this.SuspendLayout();
            
            // Each per-channel control is handled the same way: its transmit flag is saved,
            // transmission is turned off while the slot values are loaded, and the saved flag is
            // then put back. Loading a channel therefore sends nothing, while the control's
            // earlier transmit state is kept.
            bool liveControlOrg = dynamicsControl.LiveControlTxEnabled;

            dynamicsControl.LiveControlTxEnabled = false;

            // Every value comes from the slot of CurrentChannel. The setter updates currentChannel
            // before calling this method.
            dynamicsControl.Ratio = channels[this.CurrentChannel].CompLimit_Ratio;
            dynamicsControl.AttackTime = channels[this.CurrentChannel].CompLimit_Attack;
            dynamicsControl.ReleaseTime = channels[this.CurrentChannel].CompLimit_Release;
            dynamicsControl.Threshold = channels[this.CurrentChannel].CompLimit_Threshold;
            dynamicsControl.DynamicsEnabled = channels[this.CurrentChannel].CompLimit_Enabled;
            dynamicsControl.SoftKnee = channels[this.CurrentChannel].CompLimit_SoftKnee;

            // Puts back whatever EnableLiveControlTx last set, not simply true.
            dynamicsControl.LiveControlTxEnabled = liveControlOrg;

            // The same variable is reused to save the knob's transmit flag.
            liveControlOrg = this.kFinalTrim.LiveControlTxEnabled;
            this.kFinalTrim.LiveControlTxEnabled = false;

            // The knob's value comes from the slot, still within the -24 to 12 range LayoutForm
            // sets.
            this.kFinalTrim.Value = this.channels[this.CurrentChannel].PostDynamicsTrim;

            // The control handle is stored per channel in OutputAudioChannel and moves with the
            // knob when the channel changes.
            this.kFinalTrim.ControlHandle = this.channels[this.CurrentChannel].PostDynamicsTrimControlHandle;

            this.kFinalTrim.LiveControlTxEnabled = liveControlOrg;

            //room eqs
            liveControlOrg = this.biquadEqControl.LiveControlTxEnabled;
            // The room EQ control's transmit flag is saved the same way before its filters are
            // swapped.
            this.biquadEqControl.LiveControlTxEnabled = false;

            // Layout is suspended while the filter set is replaced and resumed after the preset
            // selection is cleared.
            this.biquadEqControl.SuspendLayout();

            // The EQ control is cleared before adding, so it always shows exactly the current
            // channel's five room filters. Without the clear, filters would pile up across channel
            // switches.
            this.biquadEqControl.ClearEqs();
            // Loads the five room filters of the current slot into the control.
            this.biquadEqControl.AddEqs(this.channels[this.CurrentChannel].RoomEqs);

            // The preset location is reapplied on each channel switch, followed by clearing the
            // preset selection.
            this.biquadEqControl.PresetDirectoryName = SettingsService.ApplicationSettings.Environment.PresetLocation;

            // Make sure we don't accidantly have selected something that doesn;t exist in this new directory
            this.biquadEqControl.ClearPresetSelection();
            this.biquadEqControl.ResumeLayout();

            this.biquadEqControl.LiveControlTxEnabled = liveControlOrg;

            // speaker eqs
            liveControlOrg = this.speakerEqControl.LiveControlTxEnabled;
            // The speaker EQ control uses the same save, mute and restore pattern as the room EQ.
            this.speakerEqControl.LiveControlTxEnabled = false;

            // Layout is suspended while the filter count and filters change.
            this.speakerEqControl.SuspendLayout();

            // The speaker EQ has 8 filters per channel while the designer sets VisibleFilters to
            // 5. It is raised to 8 here so all stored filters are shown.
            speakerEqControl.VisibleFilters = 8;
            this.speakerEqControl.ClearEqs();
            // Loads the eight speaker filters of the current slot into the control.
            this.speakerEqControl.AddEqs(this.channels[this.CurrentChannel].SpeakerEqs);

            this.speakerEqControl.PresetDirectoryName = SettingsService.ApplicationSettings.Environment.PresetLocation;

            // Make sure we don't accidantly have selected something that doesn;t exist in this new directory
            this.speakerEqControl.ClearPresetSelection();
            this.speakerEqControl.ResumeLayout();

            this.speakerEqControl.LiveControlTxEnabled = liveControlOrg;

            // Ends the form-level layout suspension begun at the top of this method.
            this.ResumeLayout();
        }

        /// <summary>
        /// 
        /// </summary>
        private void GetDSPSettings()
        {
            // The inverse of SetChannelDSPInfo. It writes into the slot of CurrentChannel, so it
            // must run before currentChannel moves to another channel.
            this.channels[this.CurrentChannel].CompLimit_Ratio = dynamicsControl.Ratio;
            this.channels[this.CurrentChannel].CompLimit_Attack = dynamicsControl.AttackTime;
            this.channels[this.CurrentChannel].CompLimit_Release = dynamicsControl.ReleaseTime;
            this.channels[this.CurrentChannel].CompLimit_Threshold = dynamicsControl.Threshold;
            this.channels[this.CurrentChannel].CompLimit_Enabled = dynamicsControl.DynamicsEnabled;
            this.channels[this.CurrentChannel].CompLimit_SoftKnee = dynamicsControl.SoftKnee;

            // Both the trim value and its control handle are saved, so the handle follows the
            // channel when the knob is reused for another one.
            this.channels[this.CurrentChannel].PostDynamicsTrim = this.kFinalTrim.Value;
            this.channels[this.CurrentChannel].PostDynamicsTrimControlHandle = this.kFinalTrim.ControlHandle;

            //room eqs
            this.channels[this.CurrentChannel].RoomEqs = this.biquadEqControl.GetEqs();
            // The slot's filter arrays are replaced by whatever the controls return, not filled in
            // place. This is why SetFormDetail checks each entry for null.
            this.channels[this.CurrentChannel].SpeakerEqs = this.speakerEqControl.GetEqs();
        }

        /// <summary>
        /// 
        /// </summary>
        private void ChannelHighlight()
        {
            // Example: with highlightAll false and currentChannel 2, panels 0, 1 and 3 get
            // panelBackColor and panel 2 gets the highlight colour.
            if (!this.highlightAll)
            {
                // Every panel is reset first, so a previously highlighted channel loses its
                // colour.
                for (int i = 0; i < this.backPanels.Length; i++)
                {
                    this.backPanels[i].BackColor = this.panelBackColor;
                }
                // currentChannel must be 0 to 3 here, or the index is outside the four-entry
                // array.
                this.backPanels[this.currentChannel].BackColor = this.highlightColor;
            }
            else
            {
                // In highlight-all mode the current channel plays no part.
                for (int i = 0; i < this.backPanels.Length; i++)
                {
                    this.backPanels[i].BackColor = this.highlightColor;
                }
            }
        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="channel"></param>
        /// <param name="preDelayTable"></param>
        private void SetPreDelay(DeviceAudioOutputChannel channel, DelayTable preDelayTable)
        {
            // Copies the pre-delay time and enabled flag from the table into the channel. Unlike
            // the post delay, no unit is carried.
            channel.PreDelay = preDelayTable.DelayTime;
            channel.PreDelayEnabled = preDelayTable.DelayEnabled;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="channel"></param>
        /// <param name="postDelayTable"></param>
        private void SetPostDelay(DeviceAudioOutputChannel channel, DelayTable postDelayTable)
        {
            // The inverse of GetPostDelay, covering time, enabled flag and unit.
            channel.PostDelay = postDelayTable.DelayTime;
            channel.PostDelayEnabled = postDelayTable.DelayEnabled;
            channel.PostDelayUnit = postDelayTable.DelayUnit;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="channel"></param>
        /// <param name="duckerTable"></param>
        private void SetDucker(DeviceAudioOutputChannel channel, DuckerTable duckerTable)
        {
            // The inverse of GetDucker, covering the same four ducker fields.
            channel.DuckerAttack = duckerTable.Attack;
            channel.DuckerRelease = duckerTable.Release;
            channel.DuckerDepth = duckerTable.Depth;
            channel.DuckerEnabled = duckerTable.DuckerEnabled;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="channel"></param>
        /// <param name="preDelayTable"></param>
        private void GetPreDelay(DeviceAudioOutputChannel channel, DelayTable preDelayTable)
        {
            // Copies the channel's pre-delay time and enabled flag into the table.
            preDelayTable.DelayTime = channel.PreDelay;
            preDelayTable.DelayEnabled = channel.PreDelayEnabled;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="channel"></param>
        /// <param name="postDelayTable"></param>
        private void GetPostDelay(DeviceAudioOutputChannel channel, DelayTable postDelayTable)
        {
            // Loads the table from the channel, covering time, enabled flag and unit.
            postDelayTable.DelayTime = channel.PostDelay;
            postDelayTable.DelayEnabled = channel.PostDelayEnabled;
            postDelayTable.DelayUnit = channel.PostDelayUnit;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="channel"></param>
        /// <param name="duckerTable"></param>
        private void GetDucker(DeviceAudioOutputChannel channel, DuckerTable duckerTable)
        {
            // Loads the ducker table from the channel's attack, release, depth and enabled flag.
            duckerTable.Attack = channel.DuckerAttack;
            duckerTable.Release = channel.DuckerRelease;
            duckerTable.Depth = channel.DuckerDepth;
            duckerTable.DuckerEnabled = channel.DuckerEnabled;
        }

        /// <summary>
        /// 
        /// </summary>
        private void FillChannelCombos()
        {
            // All three combos are filled from the same source, so they always list the same four
            // items.
            FillChannelCombo(deviceChannelSelectComboBoxPanel1);
            FillChannelCombo(deviceChannelSelectComboBoxPanel2);
            FillChannelCombo(deviceChannelSelectComboBoxPanel3);
        }

        /// <summary>
        /// 
        /// </summary>
        private void FillChannelCombo(DeviceChannelSelectComboBoxPanel cbChannel)
        {
            // BeginUpdate and EndUpdate bracket the refill. The combo is cleared first so that
            // repeated calls do not add duplicates.
            cbChannel.BeginUpdate();
            cbChannel.Clear();

            // Items are added in channel order, so item index i is channel i. For example, item 1
            // reads as the channel text, then 2, a colon and channel 2's current name.
            cbChannel.Add(FormatInputChannelName(1, uxpDeviceOutputChannelPanel.GetChannelName(0)));
            cbChannel.Add(FormatInputChannelName(2, uxpDeviceOutputChannelPanel.GetChannelName(1)));
            cbChannel.Add(FormatInputChannelName(3, uxpDeviceOutputChannelPanel.GetChannelName(2)));
            cbChannel.Add(FormatInputChannelName(4, uxpDeviceOutputChannelPanel.GetChannelName(3)));
                
            cbChannel.EndUpdate();
        }

        /// <summary>
        /// 
        /// </summary>
        protected override bool ValidateFormDetails()
        {
            List<Teltetia.Gui.Config.ValidationMessage> valMessages = new List<Teltetia.Gui.Config.ValidationMessage>();

            // Validate Control Inputs.
            foreach (Teltetia.Gui.Config.ValidationMessage message in uxpDeviceControlInputPanel.PerformValidation(device))
            {
                // Control input messages come first and control output messages follow.
                valMessages.Add(message);
            }

            // Validate Control Outputs.
            for (int i = 0; i < device.ControlOutputs.Count; i++)
            {
                // Get zone/emergency zone and logic event for this control output's channel.
                Zone zone = uxpDeviceOutputChannelPanel.GetChannelZone(i);
                // The default zone is control output i's own output channel. This pairs control
                // output i with output channel i.
                EmergencyZone emergencyZone = null;
                // Using as gives null for any logic event that is not a paging activity event, and
                // in that case the defaults above are kept.
                PagingActivityLogicEvent logicEvent = uxpDeviceControlOutputPanel.GetLogicEvent(i) as PagingActivityLogicEvent;

                // Get zone/emergency zone if device is configured to be triggered by a Paging event, and for
                // the Paging zone (or emergency zone) to be configured for an output channel on another device.
                bool samePagingDevice = false;
                // A paging logic event bound to a device swaps in the zone being paged. On this
                // device, a 1-based AudioChannelNumber picks that channel's zone from the panel,
                // and 0 keeps the default. On another device, the zone and emergency zone come
                // from that device's channel in the world. If that channel is not found, the
                // default zone stays and the emergency zone stays null.
                if (logicEvent != null && logicEvent.DeviceTypeId != DeviceTypeId.Empty)
                {
                    // The bound device is compared with this device's type and id.
                    if (logicEvent.IsSameDevice(device.GetDeviceTypeId()))
                    {
                        // The flag is set even when AudioChannelNumber is 0, so
                        // ValidateControlOutput is told the paging comes from this device.
                        samePagingDevice = true;
                        if (logicEvent.AudioChannelNumber > 0)
                        {
                            // Converts the 1-based number to a panel row. For example,
                            // AudioChannelNumber 3 selects row 2's zone.
                            int logicEventAudioChannelIndex = logicEvent.AudioChannelNumber - 1;
                            zone = uxpDeviceOutputChannelPanel.GetChannelZone(logicEventAudioChannelIndex);
                        }
                    }
                    else
                    {
                        // For another device, the channel is looked up through the world and only
                        // applied when found.
                        DeviceAudioOutputChannel logicEventChannel = logicEvent.GetDeviceAudioOutputChannel(World);
                        if (null != logicEventChannel)
                        {
                            zone = logicEventChannel.Zone;
                            emergencyZone = logicEventChannel.EmergencyZone;
                        }
                    }
                }

                // Validate this control output.
                ValidationRuleControlOutput.ValidateControlOutput(
                    device,
                    uxpDeviceControlOutputPanel.GetLogicEvent(i),
                    zone,
                    emergencyZone,
                    valMessages,
                    i + 1,
                    device.ControlOutputs[i].Name,
                    samePagingDevice,
                    Project.Universe.EmergencyPriorityThreshold,
                    false);
            }

            // Starts from the validator messages. The checks below can only turn the result false.
            bool isValid = valMessages.Count == 0;

            // The validator messages and the zone checks below are merged into one list for the
            // window.
            List<string> errMessages = new List<string>();

            foreach (Teltetia.Gui.Config.ValidationMessage message in valMessages)
            {
                errMessages.Add(message.Message);
                isValid = false;
            }

            // A channel taking a network input must have a zone; each check reports the 1-based
            // channel number.
            if (this.cobraNetInput1CheckBox.Checked && this.uxpDeviceOutputChannelPanel.GetChannelZone(0) == null)
            {
                // For example, if channel 1's input is enabled with no zone, the message is
                // formatted with 1.
                errMessages.Add(string.Format(Resources.IdOutputChannelCobraNetEnabledWithoutZone, 1));
                isValid = false;
            }

            if (this.cobraNetInput2CheckBox.Checked && this.uxpDeviceOutputChannelPanel.GetChannelZone(1) == null)
            {
                errMessages.Add(string.Format(Resources.IdOutputChannelCobraNetEnabledWithoutZone, 2));
                isValid = false;
            }

            if (this.cobraNetInput3CheckBox.Checked && this.uxpDeviceOutputChannelPanel.GetChannelZone(2) == null)
            {
                errMessages.Add(string.Format(Resources.IdOutputChannelCobraNetEnabledWithoutZone, 3));
                isValid = false;
            }

            if (this.cobraNetInput4CheckBox.Checked && this.uxpDeviceOutputChannelPanel.GetChannelZone(3) == null)
            {
                errMessages.Add(string.Format(Resources.IdOutputChannelCobraNetEnabledWithoutZone, 4));
                isValid = false;
            }

            // Network output needs at least one channel with a zone, not every channel.
            if (this.cobraNetOutputCheckbox.Checked && !this.uxpDeviceOutputChannelPanel.IsAnyZoneAssigned())
            {
                // This check passes when any one of the four channels has a zone.
                errMessages.Add(Resources.IdCobraNetOutputEnabledRequiresZone);
                isValid = false;
            }

            // The window is shown only when there are messages. ShowDialog is modal, so the method
            // returns after the user closes it.
            if (errMessages.Count > 0)
            {
                FormValidationWindow wndValidationErr = new FormValidationWindow(errMessages);
                wndValidationErr.ShowDialog();
            }

            // False here means the caller should not proceed to save.
            return isValid;
        }

        #region COBRA NET STUFF
        protected override void OnIdChanging(object sender, IdSwitchChangingEventArgs e)
        {
            // The base runs first so that its decision is already in e.Cancel when it is checked
            // below.
            base.OnIdChanging(sender, e);

            // The bundle numbers are refreshed for the new id only when the base class has not
            // cancelled the change. A cancelled change keeps the numbers for the current id.
            if (!e.Cancel)
            {
                this.PopulateCobraNetBundleNumbers(e.NewValue);
            }
        }

        /// <summary>
        /// This is attached to a static event in AddEventHandlers and detached in
        /// RemoveEventHandlers. Without that pairing, a closed dialog would stay reachable from
        /// BundleAllocation and keep receiving updates.
        /// </summary>
        private void OnCobraNetBundleAllocationAlgorithmChanged(object sender, EventArgs e)
        {
            // Uses the id now chosen in cbId rather than device.Id, so an id edited but not yet
            // saved still gets matching numbers.
            this.PopulateCobraNetBundleNumbers(this.cbId.HexID);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="deviceId"></param>
        private void PopulateCobraNetBundleNumbers(byte deviceId)
        {
            int bundleNumber;

            // Bundle index 0 is the output bundle and 1 is the input bundle, as the inline notes
            // say. The device type is fixed to VO4.
            bundleNumber = BundleAllocation.GetAllocatedBundleNumber(DeviceType.VO4, deviceId, 0 /*output bundle*/);
            this.outputBundleTextBox.Text = bundleNumber.ToString();

            // All four input boxes show the same bundle number. Channels are told apart only by
            // the channel numbers from RecalculateLocalCobraNetBundleInputChannelNumbers.
            bundleNumber = BundleAllocation.GetAllocatedBundleNumber(DeviceType.VO4, deviceId, 1/* input bundle*/);
            this.inputBundleTextBox1.Text = bundleNumber.ToString();
            this.inputBundleTextBox2.Text = bundleNumber.ToString();
            this.inputBundleTextBox3.Text = bundleNumber.ToString();
            this.inputBundleTextBox4.Text = bundleNumber.ToString();
        }

        /// <summary>
        /// Each of the four input checkbox handlers does the same for its own channel: it reports
        /// the change, makes four controls follow the checkbox, and then renumbers all channels.
        /// </summary>
        private void OnEnableCobraNetInputCheckbox1Changed(object sender, EventArgs e)
        {
            this.OnConfigGeneralChanged(sender, e);
            this.inputBundleLabel1.Visible = this.cobraNetInput1CheckBox.Checked;
            this.inputBundleTextBox1.Visible = this.cobraNetInput1CheckBox.Checked;
            this.inputBundleChannelLabel1.Visible = this.cobraNetInput1CheckBox.Checked;
            this.inputBundleChannelTextBox1.Visible = this.cobraNetInput1CheckBox.Checked;
            // Runs after the visibility is set, because the renumbering reads the channel labels'
            // Visible state.
            this.RecalculateLocalCobraNetBundleInputChannelNumbers();
        }

        /// <summary>
        /// Same steps as the channel 1 handler, for channel 2's controls.
        /// </summary>
        private void OnEnableCobraNetInputCheckbox2Changed(object sender, EventArgs e)
        {
            this.OnConfigGeneralChanged(sender, e);
            this.inputBundleLabel2.Visible = this.cobraNetInput2CheckBox.Checked;
            this.inputBundleTextBox2.Visible = this.cobraNetInput2CheckBox.Checked;
            this.inputBundleChannelLabel2.Visible = this.cobraNetInput2CheckBox.Checked;
            this.inputBundleChannelTextBox2.Visible = this.cobraNetInput2CheckBox.Checked;
            this.RecalculateLocalCobraNetBundleInputChannelNumbers();
        }

        /// <summary>
        /// Same steps for channel 3's controls.
        /// </summary>
        private void OnEnableCobraNetInputCheckbox3Changed(object sender, EventArgs e)
        {
            this.OnConfigGeneralChanged(sender, e);
            this.inputBundleLabel3.Visible = this.cobraNetInput3CheckBox.Checked;
            this.inputBundleTextBox3.Visible = this.cobraNetInput3CheckBox.Checked;
            this.inputBundleChannelLabel3.Visible = this.cobraNetInput3CheckBox.Checked;
            this.inputBundleChannelTextBox3.Visible = this.cobraNetInput3CheckBox.Checked;
            this.RecalculateLocalCobraNetBundleInputChannelNumbers();
        }

        /// <summary>
        /// Same steps for channel 4's controls.
        /// </summary>
        private void OnEnableCobraNetInputCheckbox4Changed(object sender, EventArgs e)
        {
            this.OnConfigGeneralChanged(sender, e);
            this.inputBundleLabel4.Visible = this.cobraNetInput4CheckBox.Checked;
            this.inputBundleTextBox4.Visible = this.cobraNetInput4CheckBox.Checked;
            this.inputBundleChannelLabel4.Visible = this.cobraNetInput4CheckBox.Checked;
            this.inputBundleChannelTextBox4.Visible = this.cobraNetInput4CheckBox.Checked;
            this.RecalculateLocalCobraNetBundleInputChannelNumbers();
        }

        /// <summary>
        /// Input bundle channel numbers are handed out in order only to channels whose input is
        /// enabled. For example, with inputs 1 and 3 enabled, channel 1 gets 1 and channel 3 gets
        /// 2, and disabled channels keep their old text hidden. The channel label's Visible value
        /// is used as the enabled flag, so the checkbox handlers must set visibility before calling
        /// this.
        /// </summary>
        private void RecalculateLocalCobraNetBundleInputChannelNumbers()
        {
            // Numbering starts at 1 on each call. For example, with all four enabled the channels
            // get 1 to 4, and with only channel 4 enabled it gets 1.
            byte channelAssigned = 1;
            if (this.inputBundleChannelLabel1.Visible)
            {
                this.inputBundleChannelTextBox1.Text = channelAssigned.ToString();
                // Increments only after an enabled channel, so numbers have no gaps across the
                // enabled channels.
                channelAssigned++;
            }

            if (this.inputBundleChannelLabel2.Visible)
            {
                this.inputBundleChannelTextBox2.Text = channelAssigned.ToString();
                channelAssigned++;
            }

            if (this.inputBundleChannelLabel3.Visible)
            {
                this.inputBundleChannelTextBox3.Text = channelAssigned.ToString();
                channelAssigned++;
            }

            if (this.inputBundleChannelLabel4.Visible)
            {
                this.inputBundleChannelTextBox4.Text = channelAssigned.ToString();
                channelAssigned++;
            }
        }


        #endregion COBRA NET 

        void OnManageControlHandleButtonClick(object sender, EventArgs e)
        {
            // Builds a command for the dialog's world and runs it. The button is wired to this
            // handler in InitializeComponent.
            new ShowControlHandleDialogCommand(World).Execute();
        }

        /// <summary>
        /// The window title is rebuilt on every activation, so a renamed device shows its new name.
        /// </summary>
        void WO4Property_Activated(object sender, System.EventArgs e)
        {
            this.Text = device.Name + " - " +  Resources.IdO4ConfigTitle;
        }

        void OnMeter1DoubleClicked( object sender, System.EventArgs e )
        {
            // Each fader double-click handler selects its own channel through the CurrentChannel
            // setter, the same path the combos use.
            this.CurrentChannel = 0;
        }
        void OnMeter2DoubleClicked( object sender, System.EventArgs e )
        {
            this.CurrentChannel = 1;
        }
        void OnMeter3DoubleClicked( object sender, System.EventArgs e )
        {
            this.CurrentChannel = 2;
        }
        void OnMeter4DoubleClicked( object sender, System.EventArgs e )
        {
            this.CurrentChannel = 3;
        }

        /// <summary>
        /// Every combo shares this handler and the combo index equals the 0-based channel. A
        /// non-ComboBox sender is ignored.
        /// </summary>
        void OnSelectedChannelComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            // True only while the CurrentChannel setter assigns the combo indexes itself.
            if (this.ignoreSelectedIndexChangedEvent)
            {
                return;
            }

            ComboBox cb = sender as ComboBox;

            if (cb != null)
            {
                // The combo's 0-based index goes straight into the setter, which saves the old
                // channel and loads this one.
                this.CurrentChannel = cb.SelectedIndex;
            }
        }

        /// <summary>
        /// The text has the form "&lt;channel word&gt; 2 : name".
        /// </summary>
        private string FormatInputChannelName(int channelNumber, string name)
        {
            return string.Format("{0} {1} : {2}", Resources.IdChannel, channelNumber, name);
        }

        /// <summary>
        /// rowIndex is 0-based and matches the combo item index. The displayed number is rowIndex +
        /// 1, for all three combos.
        /// </summary>
        void OnNameValueChanged(int rowIndex, string name)
        {
            // update channel comboboxes 
            deviceChannelSelectComboBoxPanel1.Combo.Items[rowIndex] = FormatInputChannelName(rowIndex + 1, name);
            // rowIndex must be 0 to 3, because each combo holds the four items FillChannelCombo
            // adds. All three combos are updated so they stay identical.
            deviceChannelSelectComboBoxPanel2.Combo.Items[rowIndex] = FormatInputChannelName(rowIndex + 1, name);
            deviceChannelSelectComboBoxPanel3.Combo.Items[rowIndex] = FormatInputChannelName(rowIndex + 1, name);
        }

        /// <summary>
        /// Any change to the trim knob marks the live settings as modified.
        /// </summary>
        private void OnFinalTrimValueChanged(object sender, EventSource src, double d)
        {
            // Sender, source and value are not used.
            this.LiveControlModified = true;
        }

        /// <summary>
        /// The bundle number is shown only while network output is enabled.
        /// </summary>
        private void OnEnableCobraNetOutputCheckboxChanged(object sender, EventArgs e)
        {
            // The change is reported first, and then the bundle label and number follow the
            // checkbox.
            this.OnConfigGeneralChanged(sender, e);

            if (cobraNetOutputCheckbox.Checked)
            {
                bundleLabel.Visible = true;
                outputBundleTextBox.Visible = true;
            }
            else
            {
                bundleLabel.Visible = false;
                outputBundleTextBox.Visible = false;
            }
        }

        /// <summary>
        /// Each priority combo handler only forwards to OnConfigGeneralChanged.
        /// </summary>
        private void OnPARMPriorityComboBox1SelectedIndexChanged(object sender, EventArgs e)
        {
            this.OnConfigGeneralChanged(sender, e);
        }

        private void OnPARMPriorityComboBox2SelectedIndexChanged(object sender, EventArgs e)
        {
            this.OnConfigGeneralChanged(sender, e);
        }

        private void OnPARMPriorityComboBox3SelectedIndexChanged(object sender, EventArgs e)
        {
            this.OnConfigGeneralChanged(sender, e);
        }

        private void OnPARMPriorityComboBox4SelectedIndexChanged(object sender, EventArgs e)
        {
            this.OnConfigGeneralChanged(sender, e);
        }

        #endregion


        #region Live Control Routines
        /// <summary>
        /// 
        /// </summary>
        protected override void SetupLiveUserControls()
        {
            // The per-channel controls start targeted at channel 1. CurrentChannel retargets them
            // later.
            DeviceTypeId devType = device.GetDeviceTypeId();

            // Targets the per-channel controls at device channel 1. This matches currentChannel 0
            // until the setter changes it.
            this.ChangeDynamicLiveControlChannels(1);

            // The same live mode InitializeComponent sets is applied again here.
            kFinalTrim.LiveControlMode = LiveCtrlHandleKnob.LiveTypes.LevelTrim;

            // Each ducker table is bound once to its own 1-based channel, and the binding is not
            // changed later.
            this.duckerTable1.SetControlDeviceTypeForLiveControl(this.WorldId, devType, 1);
            this.duckerTable2.SetControlDeviceTypeForLiveControl(this.WorldId, devType, 2);
            this.duckerTable3.SetControlDeviceTypeForLiveControl(this.WorldId, devType, 3);
            this.duckerTable4.SetControlDeviceTypeForLiveControl(this.WorldId, devType, 4);

            // The delay tables get fixed channels 1 to 4 in the same way.
            this.postDelayTable1.SetControlDeviceTypeForLiveControl(this.WorldId, devType, 1);
            this.postDelayTable2.SetControlDeviceTypeForLiveControl(this.WorldId, devType, 2);
            this.postDelayTable3.SetControlDeviceTypeForLiveControl(this.WorldId, devType, 3);
            this.postDelayTable4.SetControlDeviceTypeForLiveControl(this.WorldId, devType, 4);

            // Each fader's live control gets its fixed channel.
            this.deviceMeterFader1.SetupFaderLiveControl(this.WorldId, devType, 1);
            this.deviceMeterFader2.SetupFaderLiveControl(this.WorldId, devType, 2);
            this.deviceMeterFader3.SetupFaderLiveControl(this.WorldId, devType, 3);
            this.deviceMeterFader4.SetupFaderLiveControl(this.WorldId, devType, 4);

            // The test panel receives the device type id and world id directly rather than a
            // channel.
            this.testCtrlOutPanel.Device = devType;
            this.testCtrlOutPanel.WorldId = this.WorldId;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="channel"></param>
        private void ChangeDynamicLiveControlChannels(int channel)
        {
            // Builds the id from the fixed VO4 type and the device id, instead of calling
            // GetDeviceTypeId as other methods here do.
            DeviceTypeId devType = new DeviceTypeId(DeviceType.VO4, device.Id);

            // Only the five controls that show one channel at a time are retargeted. The crossover
            // control is also moved, even though it holds all channels.
            this.biquadEqControl.SetControlDeviceTypeForLiveControl(this.WorldId, devType, channel);
            this.speakerEqControl.SetControlDeviceTypeForLiveControl(this.WorldId, devType, channel);
            this.crossoverEqControl.SetControlDeviceTypeForLiveControl(this.WorldId, devType, channel);
            this.dynamicsControl.SetControlDeviceTypeForLiveControl(this.WorldId, devType, channel);
            this.kFinalTrim.SetControlDeviceTypeForLiveControl(this.WorldId, devType, channel);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="enable"></param>
        protected override void EnableLiveControlTx(bool enable)
        {
            // Sets the transmit flag on every live control. SetChannelDSPInfo later puts back
            // whichever value this last set.
            this.kFinalTrim.LiveControlTxEnabled = enable;

            this.duckerTable1.LiveControlTxEnabled = enable;
            this.duckerTable2.LiveControlTxEnabled = enable;
            this.duckerTable3.LiveControlTxEnabled = enable;
            this.duckerTable4.LiveControlTxEnabled = enable;

            this.postDelayTable1.LiveControlTxEnabled = enable;
            this.postDelayTable2.LiveControlTxEnabled = enable;
            this.postDelayTable3.LiveControlTxEnabled = enable;
            this.postDelayTable4.LiveControlTxEnabled = enable;

            this.deviceMeterFader1.LiveControlTxEnabled = enable;
            this.deviceMeterFader2.LiveControlTxEnabled = enable;
            this.deviceMeterFader3.LiveControlTxEnabled = enable;
            this.deviceMeterFader4.LiveControlTxEnabled = enable;

            this.biquadEqControl.LiveControlTxEnabled = enable;
            this.speakerEqControl.LiveControlTxEnabled = enable;
            this.crossoverEqControl.LiveControlTxEnabled = enable;
            this.dynamicsControl.LiveControlTxEnabled = enable;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        protected override List<ConfigBlockLiveControl> GetLiveControlBlocksToRequest(ref DeviceTypeId devId)
        {
            // devId is passed by ref, so the caller receives the filled device type and id as well
            // as the block list.
            devId.DeviceId = device.Id;
            devId.DeviceType = DeviceType.VO4;

		    // 32 blocks: eight kinds for each of channels 1 to 4, grouped by kind and ordered by
		    // channel within each kind.
		    List<ConfigBlockLiveControl> blocks = new List<ConfigBlockLiveControl>()
		    {
		        //compressor/limiter blocks
		        new ConfigBlockFixedPointDSPCompressorLimiter(devId, 1, Project.IsTeltetiaReleaseVersion),
		        new ConfigBlockFixedPointDSPCompressorLimiter(devId, 2, Project.IsTeltetiaReleaseVersion),
		        new ConfigBlockFixedPointDSPCompressorLimiter(devId, 3, Project.IsTeltetiaReleaseVersion),
		        new ConfigBlockFixedPointDSPCompressorLimiter(devId, 4, Project.IsTeltetiaReleaseVersion),

		        //ducker blocks
		        new ConfigBlockFixedPointDSPDucker(devId, 1, Project.IsTeltetiaReleaseVersion),
		        new ConfigBlockFixedPointDSPDucker(devId, 2, Project.IsTeltetiaReleaseVersion),
		        new ConfigBlockFixedPointDSPDucker(devId, 3, Project.IsTeltetiaReleaseVersion),
		        new ConfigBlockFixedPointDSPDucker(devId, 4, Project.IsTeltetiaReleaseVersion),
		        
		        //room eq blocks
		        new ConfigBlockFixedPointDSPRoomEQ(devId, 1, Project.IsTeltetiaReleaseVersion),
		        new ConfigBlockFixedPointDSPRoomEQ(devId, 2, Project.IsTeltetiaReleaseVersion),
		        new ConfigBlockFixedPointDSPRoomEQ(devId, 3, Project.IsTeltetiaReleaseVersion),
		        new ConfigBlockFixedPointDSPRoomEQ(devId, 4, Project.IsTeltetiaReleaseVersion),

		        //speaker eq blocks
		        new ConfigBlockFixedPointDSPSpeakerEQ(devId, 1, Project.IsTeltetiaReleaseVersion),
		        new ConfigBlockFixedPointDSPSpeakerEQ(devId, 2, Project.IsTeltetiaReleaseVersion),
		        new ConfigBlockFixedPointDSPSpeakerEQ(devId, 3, Project.IsTeltetiaReleaseVersion),
		        new ConfigBlockFixedPointDSPSpeakerEQ(devId, 4, Project.IsTeltetiaReleaseVersion),
		        
		        //POST delay blocks
		        new ConfigBlockDSPDelay(devId, 1, Project.IsTeltetiaReleaseVersion),
		        new ConfigBlockDSPDelay(devId, 2, Project.IsTeltetiaReleaseVersion),
		        new ConfigBlockDSPDelay(devId, 3, Project.IsTeltetiaReleaseVersion),
		        new ConfigBlockDSPDelay(devId, 4, Project.IsTeltetiaReleaseVersion),

		        //crossover blocks
		        new ConfigBlockFixedPointDSPCrossover(devId, 1, Project.IsTeltetiaReleaseVersion),
		        new ConfigBlockFixedPointDSPCrossover(devId, 2, Project.IsTeltetiaReleaseVersion),
		        new ConfigBlockFixedPointDSPCrossover(devId, 3, Project.IsTeltetiaReleaseVersion),
		        new ConfigBlockFixedPointDSPCrossover(devId, 4, Project.IsTeltetiaReleaseVersion),
		        
                //PostDynamicsTrim Level Trim block
                new ConfigBlockDSPLevelTrim(devId, 1, Project.IsTeltetiaReleaseVersion),
                new ConfigBlockDSPLevelTrim(devId, 2, Project.IsTeltetiaReleaseVersion),
                new ConfigBlockDSPLevelTrim(devId, 3, Project.IsTeltetiaReleaseVersion),
                new ConfigBlockDSPLevelTrim(devId, 4, Project.IsTeltetiaReleaseVersion),

		        //fader blocks
		        new ConfigBlockDSPOutputLevel(devId, 1, Project.IsTeltetiaReleaseVersion),
		        new ConfigBlockDSPOutputLevel(devId, 2, Project.IsTeltetiaReleaseVersion),
		        new ConfigBlockDSPOutputLevel(devId, 3, Project.IsTeltetiaReleaseVersion),
		        new ConfigBlockDSPOutputLevel(devId, 4, Project.IsTeltetiaReleaseVersion),
		    };
		    return blocks;

		}

        /// <summary>
        /// 
        /// </summary>
        /// <param name="liveControlBlock"></param>
        protected override void OnLiveControlBlockRequestReceived(ConfigBlockLiveControl liveControlBlock)
        {
            // Block channel numbers are 1-based, so slot access below uses channelNumber - 1.
            byte channelNumber = liveControlBlock.GetChannelNumber();

            // Block types not listed here are ignored.
            switch (liveControlBlock.GUID.BlockId.BlockType )
            {
                case ConfigBlockTypes.BLOCK_DSP_COMPLIM:
                    // The slot is always updated, but the control only when it targets that
                    // channel. For example, a channel 3 block while channel 1 is shown updates
                    // slot 2 only, and switching to channel 3 later shows it.
                    ConfigBlockFixedPointDSPCompressorLimiter compression = liveControlBlock as ConfigBlockFixedPointDSPCompressorLimiter;

                    this.channels[channelNumber - 1].CompLimit_Attack = compression.Attack;
                    this.channels[channelNumber - 1].CompLimit_Release = compression.Release;
                    this.channels[channelNumber - 1].CompLimit_Ratio = compression.Ratio;
                    this.channels[channelNumber - 1].CompLimit_Threshold = compression.Threshold;
                    this.channels[channelNumber - 1].CompLimit_SoftKnee = compression.SoftKnee;
                    this.channels[channelNumber - 1].CompLimit_Enabled = compression.Enabled;

                    if (channelNumber == dynamicsControl.GetLiveControlChannel())
                        dynamicsControl.SetLiveControl(liveControlBlock);
                    break;
                case ConfigBlockTypes.BLOCK_DSP_SPEAKEREQ:
                    ConfigBlockFixedPointDSPSpeakerEQ speakerEQBlock = liveControlBlock as ConfigBlockFixedPointDSPSpeakerEQ;

                    // Speaker EQ blocks carry 8 filters and room EQ blocks carry 5, matching the
                    // array sizes made in InitializeStructs. Copy writes into the existing
                    // BiquadEq objects, so the slots must already be filled, as SetFormDetail and
                    // InitializeStructs ensure.
                    for (int j = 0; j < 8; j++)
                    {
                        this.channels[channelNumber - 1].SpeakerEqs[j].Copy(speakerEQBlock.EqList[j]);
                    }

                    if (channelNumber == speakerEqControl.GetLiveControlChannel())
                        speakerEqControl.SetLiveControl(liveControlBlock);
                    break;
                case ConfigBlockTypes.BLOCK_DSP_ROOMEQ:
                    ConfigBlockFixedPointDSPRoomEQ roomeqBlock = liveControlBlock as ConfigBlockFixedPointDSPRoomEQ;

                    for (int j = 0; j < 5; j++)
                    {
                        this.channels[channelNumber - 1].RoomEqs[j].Copy(roomeqBlock.EqList[j]);
                    }

                    if (channelNumber == biquadEqControl.GetLiveControlChannel())
                        biquadEqControl.SetLiveControl(liveControlBlock);
                    break;
                // The crossover control holds all four channels at once, so the block goes to it
                // regardless of which channel is current.
                case ConfigBlockTypes.BLOCK_DSP_CROSSOVER:
                    crossoverEqControl.SetLiveControl(liveControlBlock);
                    break;
                case ConfigBlockTypes.BLOCK_DSP_LEVELTRIM:
                    ConfigBlockDSPLevelTrim postDynamicsTrim = liveControlBlock as ConfigBlockDSPLevelTrim;

                    // The trim follows the same rule: the slot is always updated, and the knob
                    // only if it targets this channel.
                    this.channels[channelNumber - 1].PostDynamicsTrim = postDynamicsTrim.Trim;

                    if (channelNumber == kFinalTrim.GetLiveControlChannel())
                        this.kFinalTrim.SetLiveControl(liveControlBlock);
                    break;

                case ConfigBlockTypes.BLOCK_DSP_OUTPUTLEVEL:
                    // Output level, ducker and delay blocks go to their fixed per-channel control.
                    // Channel numbers outside 1 to 4 are dropped.
                    switch (channelNumber)
                    {
                        case 1:
                            this.deviceMeterFader1.GetLiveCtrlFader().SetLiveControl(liveControlBlock); 
                            break;
                        case 2:
                            this.deviceMeterFader2.GetLiveCtrlFader().SetLiveControl(liveControlBlock); 
                            break;
                        case 3:
                            this.deviceMeterFader3.GetLiveCtrlFader().SetLiveControl(liveControlBlock); 
                            break;
                        case 4:
                            this.deviceMeterFader4.GetLiveCtrlFader().SetLiveControl(liveControlBlock); 
                            break;
                    }
                    break;
                case ConfigBlockTypes.BLOCK_DSP_DUCKER:
                    switch (channelNumber)
                    {
                        case 1:
                            this.duckerTable1.SetLiveControl(liveControlBlock); 
                            break;
                        case 2:
                            this.duckerTable2.SetLiveControl(liveControlBlock); 
                            break;
                        case 3:
                            this.duckerTable3.SetLiveControl(liveControlBlock); 
                            break;
                        case 4:
                            this.duckerTable4.SetLiveControl(liveControlBlock); 
                            break;
                    }
                    break;
                case ConfigBlockTypes.BLOCK_DSP_DELAY:
                    switch (channelNumber)
                    {
                        case 1:
                            this.postDelayTable1.SetLiveControl(liveControlBlock); 
                            break;
                        case 2:
                            this.postDelayTable2.SetLiveControl(liveControlBlock); 
                            break;
                        case 3:
                            this.postDelayTable3.SetLiveControl(liveControlBlock); 
                            break;
                        case 4:
                            this.postDelayTable4.SetLiveControl(liveControlBlock); 
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        protected override Dictionary<DeviceTypeId, List<ConfigBlockLiveControl>> GetLiveControlBlocksToSendImmediately()
        {
            DeviceTypeId devTypeId = device.GetDeviceTypeId();
            // The list is built in a fixed order: faders, duckers and delays first, then five
            // blocks per channel. That gives 12 + 4 × 5 = 32 blocks.
            List<ConfigBlockLiveControl> blocks = new List<ConfigBlockLiveControl>();

            // Each fader, ducker and delay block is built by its own control for its fixed 1-based
            // channel.
            blocks.Add(deviceMeterFader1.GetLiveCtrlFader().GetLiveControlConfigBlock(1));
            blocks.Add(deviceMeterFader2.GetLiveCtrlFader().GetLiveControlConfigBlock(2));
            blocks.Add(deviceMeterFader3.GetLiveCtrlFader().GetLiveControlConfigBlock(3));
            blocks.Add(deviceMeterFader4.GetLiveCtrlFader().GetLiveControlConfigBlock(4));

            blocks.Add(duckerTable1.GetLiveControlConfigBlock(1));
            blocks.Add(duckerTable2.GetLiveControlConfigBlock(2));
            blocks.Add(duckerTable3.GetLiveControlConfigBlock(3));
            blocks.Add(duckerTable4.GetLiveControlConfigBlock(4));

            blocks.Add(postDelayTable1.GetLiveControlConfigBlock(1));
            blocks.Add(postDelayTable2.GetLiveControlConfigBlock(2));
            blocks.Add(postDelayTable3.GetLiveControlConfigBlock(3));
            blocks.Add(postDelayTable4.GetLiveControlConfigBlock(4));

            // post dynamics trim stuff
            // The visible channel's controls are saved to its slot first, so its trim and
            // compressor blocks carry the values on screen.
            GetDSPSettings();
            for (int chanCount = 0; chanCount < 4; ++chanCount)
            {
                // Converts the 0-based loop index to the 1-based channel number the block
                // constructors take.
                var channel = (byte)(chanCount + 1);
                // The trim comes from the slot, which GetDSPSettings just refreshed for the
                // visible channel.
                var trimBlock = new ConfigBlockDSPLevelTrim(channels[chanCount].PostDynamicsTrim, devTypeId.DeviceType, devTypeId.DeviceId, channel, Project.IsTeltetiaReleaseVersion);
                blocks.Add(trimBlock);

                ConfigBlockFixedPointDSPRoomEQ roomEqBlock = null;
                // The visible channel's EQ is read from the control, which holds its current
                // values. The other channels' EQs exist only in the slots.
                if (chanCount == this.CurrentChannel)
                {
                    // A new list is built from the control's filters. The BiquadEq objects in it
                    // are the same objects the control returned.
                    roomEqBlock = new ConfigBlockFixedPointDSPRoomEQ(new List<BiquadEq>(this.biquadEqControl.GetEqsAsList()), devTypeId.DeviceType, devTypeId.DeviceId, channel, Project.IsTeltetiaReleaseVersion);
                }
                else
                {
                    // For the other channels the list is built from the slot's array.
                    roomEqBlock = new ConfigBlockFixedPointDSPRoomEQ(new List<BiquadEq>(channels[chanCount].RoomEqs), devTypeId.DeviceType, devTypeId.DeviceId, channel, Project.IsTeltetiaReleaseVersion);
                }
                blocks.Add(roomEqBlock);

                ConfigBlockFixedPointDSPSpeakerEQ speakerEqBlock = null;
                if (chanCount == this.CurrentChannel)
                {
                    // The speaker EQ follows the same choice between control and slot as the room
                    // EQ.
                    speakerEqBlock = new ConfigBlockFixedPointDSPSpeakerEQ(new List<BiquadEq>(this.speakerEqControl.GetEqsAsList()), devTypeId.DeviceType, devTypeId.DeviceId, channel, Project.IsTeltetiaReleaseVersion);
                }
                else
                {
                    speakerEqBlock = new ConfigBlockFixedPointDSPSpeakerEQ(new List<BiquadEq>(channels[chanCount].SpeakerEqs), devTypeId.DeviceType, devTypeId.DeviceId, channel, Project.IsTeltetiaReleaseVersion);
                }
                blocks.Add(speakerEqBlock);

                // The crossover always comes from the control, which holds every channel's pair.
                ConfigBlockFixedPointDSPCrossover crossoverBlock = new ConfigBlockFixedPointDSPCrossover(this.crossoverEqControl.GetLPFChannelEq(chanCount + 1), this.crossoverEqControl.GetHPFChannelEq(chanCount + 1), devTypeId.DeviceType, devTypeId.DeviceId, channel, Project.IsTeltetiaReleaseVersion);
                blocks.Add(crossoverBlock);

                // The slot holds doubles, so each value is narrowed to float for the block
                // constructor.
                ConfigBlockFixedPointDSPCompressorLimiter compressorBlock = new ConfigBlockFixedPointDSPCompressorLimiter(this.channels[chanCount].CompLimit_SoftKnee,
                                                                                                    this.channels[chanCount].CompLimit_Enabled,
                                                                                                    (float)this.channels[chanCount].CompLimit_Ratio,
                                                                                                    (float)this.channels[chanCount].CompLimit_Threshold,
                                                                                                    (float)this.channels[chanCount].CompLimit_Attack,
                                                                                                    (float)this.channels[chanCount].CompLimit_Release,
                                                                                                    devTypeId.DeviceType, devTypeId.DeviceId, channel, Project.IsTeltetiaReleaseVersion);
                blocks.Add(compressorBlock);
            }

            // Every block targets this one device, so the dictionary has a single key.
            return new Dictionary<DeviceTypeId, List<ConfigBlockLiveControl>>
            {
                {devTypeId, blocks}
            };
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        protected override DeviceTypeId OnGetMeteringTargetDevice()
        {
            // Metering is requested for this device's own type and id.
            return device.GetDeviceTypeId();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="meteringData"></param>
        protected override void OnMeteringDataArrived(List<BaseMeteringData> meteringData)
        {
            // A null list is ignored. Only SimpleMeteringData items of the analog output type
            // update the faders.
            if (null != meteringData)
            {
                foreach (BaseMeteringData baseMeteringData in meteringData)
                {
                    SimpleMeteringData md = baseMeteringData as SimpleMeteringData;

                    if (null != md && md.DataType == MeteringDataTypes.AnalogOutput)
                    {
                        // Meter channel 1 to 4 drives fader 1 to 4. If the list holds several
                        // matching items, the last one wins.
                        if (null != this.deviceMeterFader1)
                        {
                            this.deviceMeterFader1.MeterValue = md.GetFixedPointMeterChannelValueAsDecibelsRelativeToSystemNominal(1);
                        }
                        if (null != this.deviceMeterFader2)
                        {
                            this.deviceMeterFader2.MeterValue = md.GetFixedPointMeterChannelValueAsDecibelsRelativeToSystemNominal(2);
                        }
                        if (null != this.deviceMeterFader3)
                        {
                            this.deviceMeterFader3.MeterValue = md.GetFixedPointMeterChannelValueAsDecibelsRelativeToSystemNominal(3);
                        }
                        if (null != this.deviceMeterFader4)
                        {
                            this.deviceMeterFader4.MeterValue = md.GetFixedPointMeterChannelValueAsDecibelsRelativeToSystemNominal(4);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        protected override void ResetAllMeters()
        {
            // Each fader meter is set to -100 and the grid resets its own meters. Each field is
            // checked for null first.
            if (null != this.deviceMeterFader1)
            {
                this.deviceMeterFader1.MeterValue = -100;
            }
            if (null != this.deviceMeterFader2)
            {
                this.deviceMeterFader2.MeterValue = -100;
            }
            if (null != this.deviceMeterFader3)
            {
                this.deviceMeterFader3.MeterValue = -100;
            }
            if (null != this.deviceMeterFader4)
            {
                this.deviceMeterFader4.MeterValue = -100;
            }
            if (null != this.meteredIOGridControl)
            {
                this.meteredIOGridControl.ResetMeters();
            }
        }

        /// <summary>
        /// 
        /// </summary>
        protected override void RegisterMetering()
        {
            base.RegisterMetering();
            // The grid is flagged before it is registered with the metering service.
            // UnregisterMetering undoes both in the same order.
            meteredIOGridControl.RegisteredForMetering = true;

            MeteringService.RegisterMeteringSink(meteredIOGridControl);
        }
        /// <summary>
        /// 
        /// </summary>
        protected override void UnregisterMetering()
        {
            base.UnregisterMetering();
            meteredIOGridControl.RegisteredForMetering = false;

            MeteringService.UnregisterMeteringSink(meteredIOGridControl);
        }
        #endregion

        #region private classes and enums

        /// <summary>
        /// Holds one channel's dynamics, trim and EQ settings while another channel is on screen.
        /// The per-channel controls show only one channel at a time, so this is where the settings
        /// for the other channels are kept.
        /// </summary>
        public class OutputAudioChannel
        {
            /// <summary>
            /// The compressor/limiter values use the control's double units and are narrowed to
            /// float only when a block is built.
            /// </summary>
            public double CompLimit_Attack;
            public double CompLimit_Release;
            public double CompLimit_Threshold;
            public double CompLimit_Ratio;
            public bool CompLimit_SoftKnee;
            public bool CompLimit_Enabled;
            /// <summary>
            /// Written by GetDSPSettings from the knob and by received level trim blocks.
            /// </summary>
            public double PostDynamicsTrim;
            /// <summary>
            /// Filled only from the knob in GetDSPSettings and given back to the knob in
            /// SetChannelDSPInfo.
            /// </summary>
            public ControlHandle PostDynamicsTrimControlHandle;
            /// <summary>
            /// Sized 5 and 8 in InitializeStructs. GetDSPSettings may replace the arrays with ones
            /// from the controls.
            /// </summary>
            public BiquadEq [] RoomEqs;
            public BiquadEq [] SpeakerEqs;
            /// <summary>
            /// Copied from the device in SetFormDetail and back in SetEntityDetail.
            /// </summary>
            public bool TieCrossOverPair;
        }
        #endregion

        #region form dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit dispose. The base class always runs.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Creates and places every child control and sets defaults that later code overrides:
        /// LayoutForm changes the trim range from 0..100 to -24..12, SetChannelDSPInfo raises
        /// speaker VisibleFilters from 5 to 8, and the constructor replaces the help keyword. It
        /// also wires the combo, fader double-click, checkbox, button and Activated handlers, which
        /// AddEventHandlers does not attach.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VO4PropertyDialog));
            this.propertyTabButton2 = new PropertyTabButton();
            this.propertyTabPage2 = new PropertyTabPage();
            this.duckerTable2 = new LiveFixedPointDuckerTable();
            this.duckerTable3 = new LiveFixedPointDuckerTable();
            this.duckerTable4 = new LiveFixedPointDuckerTable();
            this.duckerTable1 = new LiveFixedPointDuckerTable();
            this.propertyTabButton3 = new PropertyTabButton();
            this.propertyTabPage3 = new PropertyTabPage();
            this.propertyTabButton4 = new PropertyTabButton();
            this.propertyTabPage4 = new PropertyTabPage();
            this.biquadEqControl = new LiveFixedPointRoomEqControl();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.deviceChannelSelectComboBoxPanel1 = new DeviceChannelSelectComboBoxPanel();
            this.lOutputLevel = new System.Windows.Forms.Label();
            this.uxpDeviceOutputChannelPanel = new DeviceOuputChannel4Panel();
            this.propertyTabButton5 = new PropertyTabButton();
            this.propertyTabPage5 = new PropertyTabPage();
            this.gbFinalTrim = new System.Windows.Forms.GroupBox();
            this.kFinalTrim = new LiveCtrlHandleKnob();
            this.dynamicsControl = new LiveFixedPointDynamicsControl();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.deviceChannelSelectComboBoxPanel2 = new DeviceChannelSelectComboBoxPanel();
            this.propertyTabButton6 = new PropertyTabButton();
            this.propertyTabButton7 = new PropertyTabButton();
            this.propertyTabPage7 = new PropertyTabPage();
            this.crossoverEqControl = new LiveFixedPointCrossoverEqControl();
            this.propertyTabButton8 = new PropertyTabButton();
            this.propertyTabPage8 = new PropertyTabPage();
            this.speakerEqControl = new LiveFixedPointSpeakerEqControl();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.deviceChannelSelectComboBoxPanel3 = new DeviceChannelSelectComboBoxPanel();
            this.propertyTabButton9 = new PropertyTabButton();
            this.propertyTabPage9 = new PropertyTabPage();
            this.postDelayTable4 = new LiveCtrlDelayTable();
            this.postDelayTable3 = new LiveCtrlDelayTable();
            this.postDelayTable2 = new LiveCtrlDelayTable();
            this.postDelayTable1 = new LiveCtrlDelayTable();
            this.deviceMeterFader1 = new LiveCtrlMeterFader();
            this.deviceMeterFader2 = new LiveCtrlMeterFader();
            this.deviceMeterFader4 = new LiveCtrlMeterFader();
            this.deviceMeterFader3 = new LiveCtrlMeterFader();
            this.propertyTabButton11 = new PropertyTabButton();
            this.propertyTabPage11 = new PropertyTabPage();
            this.manageControlHandleButton = new System.Windows.Forms.Button();
            this.uxpDeviceControlOutputPanel = new DeviceControlOutputPanel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.uxpDeviceControlInputPanel = new DeviceControlInputPanel();
            this.propertyTabButton10 = new PropertyTabButton();
            this.propertyTabButton13 = new PropertyTabButton();
            this.propertyTabPage6 = new PropertyTabPage();
            this.testCtrlOutPanel = new TestControlOutPanel();
            this.logicMeteringGroupBox = new System.Windows.Forms.GroupBox();
            this.meteredIOGridControl = new MeteredIOGridControl();
            this.cobraNetOutputGroupBox = new System.Windows.Forms.GroupBox();
            this.outputBundleTextBox = new System.Windows.Forms.TextBox();
            this.cobraNetOutputCheckbox = new System.Windows.Forms.CheckBox();
            this.bundleLabel = new System.Windows.Forms.Label();
            this.cobraNetInputGroupBox = new System.Windows.Forms.GroupBox();
            this.inputBundleChannelLabel4 = new System.Windows.Forms.Label();
            this.inputBundleChannelTextBox4 = new System.Windows.Forms.TextBox();
            this.inputBundleChannelLabel3 = new System.Windows.Forms.Label();
            this.inputBundleChannelTextBox3 = new System.Windows.Forms.TextBox();
            this.inputBundleChannelLabel2 = new System.Windows.Forms.Label();
            this.inputBundleChannelTextBox2 = new System.Windows.Forms.TextBox();
            this.inputBundleChannelLabel1 = new System.Windows.Forms.Label();
            this.inputBundleChannelTextBox1 = new System.Windows.Forms.TextBox();
            this.inputBundleLabel4 = new System.Windows.Forms.Label();
            this.inputBundleTextBox4 = new System.Windows.Forms.TextBox();
            this.inputBundleLabel3 = new System.Windows.Forms.Label();
            this.inputBundleTextBox3 = new System.Windows.Forms.TextBox();
            this.inputBundleLabel2 = new System.Windows.Forms.Label();
            this.inputBundleTextBox2 = new System.Windows.Forms.TextBox();
            this.inputBundleLabel1 = new System.Windows.Forms.Label();
            this.inputBundleTextBox1 = new System.Windows.Forms.TextBox();
            this.cobraNetInput4CheckBox = new System.Windows.Forms.CheckBox();
            this.cobraNetInput3CheckBox = new System.Windows.Forms.CheckBox();
            this.cobraNetInput1CheckBox = new System.Windows.Forms.CheckBox();
            this.cobraNetInput2CheckBox = new System.Windows.Forms.CheckBox();
            this.tabLiveControl.SuspendLayout();
            this.gradientUserControl6.SuspendLayout();
            this.liveControlPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.propertyTabPage1.SuspendLayout();
            this.propertyTabPage2.SuspendLayout();
            this.propertyTabPage4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.propertyTabPage5.SuspendLayout();
            this.gbFinalTrim.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.propertyTabPage7.SuspendLayout();
            this.propertyTabPage8.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.propertyTabPage9.SuspendLayout();
            this.propertyTabPage11.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.propertyTabPage6.SuspendLayout();
            this.logicMeteringGroupBox.SuspendLayout();
            this.cobraNetOutputGroupBox.SuspendLayout();
            this.cobraNetInputGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // deviceStatusLabel
            // 
            this.deviceStatusLabel.BackColor = System.Drawing.Color.Tomato;
            this.deviceStatusLabel.Location = new System.Drawing.Point(830, 0);
            this.deviceStatusLabel.Text = "Network is OFFLINE";
            // 
            // tabAlarmsAndLogging
            // 
            this.tabAlarmsAndLogging.Appearance.PageClient.BackColor = System.Drawing.SystemColors.Control;
            this.tabAlarmsAndLogging.Appearance.PageClient.Options.UseBackColor = true;
            this.tabAlarmsAndLogging.Size = new System.Drawing.Size(775, 482);
            this.tabAlarmsAndLogging.Text = "Alarms && Logs";
            // 
            // tabLiveControl
            // 
            this.tabLiveControl.Appearance.PageClient.BackColor = System.Drawing.SystemColors.Control;
            this.tabLiveControl.Appearance.PageClient.Options.UseBackColor = true;
            this.tabLiveControl.Size = new System.Drawing.Size(775, 482);
            // 
            // propertyTabControl2
            // 
            this.propertyTabControl2.Location = new System.Drawing.Point(267, 3);
            this.propertyTabControl2.Size = new System.Drawing.Size(505, 476);
            this.propertyTabControl2.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.propertyTabPage2,
            this.propertyTabPage3,
            this.propertyTabPage4,
            this.propertyTabPage5,
            this.propertyTabPage7,
            this.propertyTabPage8,
            this.propertyTabPage9,
            this.propertyTabPage6});
            // 
            // gradientUserControl6
            // 
            this.gradientUserControl6.Controls.Add(this.deviceMeterFader4);
            this.gradientUserControl6.Controls.Add(this.deviceMeterFader3);
            this.gradientUserControl6.Controls.Add(this.deviceMeterFader2);
            this.gradientUserControl6.Controls.Add(this.deviceMeterFader1);
            this.gradientUserControl6.Controls.Add(this.lOutputLevel);
            this.gradientUserControl6.Size = new System.Drawing.Size(260, 476);
            // 
            // liveControlPanel
            // 
            this.liveControlPanel.Size = new System.Drawing.Size(775, 482);
            // 
            // fillerPanel
            // 
            this.fillerPanel.Location = new System.Drawing.Point(263, 3);
            this.fillerPanel.Size = new System.Drawing.Size(4, 476);
            // 
            // tabControl
            // 
            this.tabControl.SelectedTabPage = this.tabMain;
            this.tabControl.Size = new System.Drawing.Size(977, 565);
            // 
            // tabMain
            // 
            this.tabMain.Appearance.PageClient.BackColor = System.Drawing.SystemColors.Control;
            this.tabMain.Appearance.PageClient.Options.UseBackColor = true;
            this.tabMain.Size = new System.Drawing.Size(969, 537);
            // 
            // propertyTabControl1
            // 
            this.propertyTabControl1.NavShadowColor = System.Drawing.Color.Gray;
            this.propertyTabControl1.Size = new System.Drawing.Size(963, 476);
            this.propertyTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.propertyTabPage11});
            // 
            // propertyTabPage1
            // 
            this.propertyTabPage1.Controls.Add(this.cobraNetInputGroupBox);
            this.propertyTabPage1.Controls.Add(this.cobraNetOutputGroupBox);
            this.propertyTabPage1.Controls.Add(this.uxpDeviceOutputChannelPanel);
            this.propertyTabPage1.NavIconId = ((System.Drawing.Image)(resources.GetObject("propertyTabPage1.NavIconId")));
            this.propertyTabPage1.NavTextId = "IdGeneral";
            this.propertyTabPage1.Padding = new System.Windows.Forms.Padding(8);
            this.propertyTabPage1.Size = new System.Drawing.Size(880, 474);
            // 
            // propertyTabButton1
            // 
            this.propertyTabButton1.Checked = false;
            this.propertyTabButton1.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.propertyTabButton1.FlatAppearance.BorderSize = 0;
            this.propertyTabButton1.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.propertyTabButton1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.propertyTabButton1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            this.propertyTabButton1.Image = ((System.Drawing.Image)(resources.GetObject("propertyTabButton1.Image")));
            this.propertyTabButton1.TabStop = false;
            this.propertyTabButton1.Text = "IdGeneral";
            // 
            // deviceDialogStateIndicator
            // 
            this.deviceDialogStateIndicator.Size = new System.Drawing.Size(975, 70);
            // 
            // deviceNameTextBox
            // 
            this.deviceNameTextBox.Size = new System.Drawing.Size(214, 20);
            // 
            // cbId
            // 
            this.cbId.Location = new System.Drawing.Point(791, 23);
            this.cbId.Size = new System.Drawing.Size(165, 21);
            // 
            // descriptionTextBox
            // 
            this.descriptionTextBox.Location = new System.Drawing.Point(229, 23);
            this.descriptionTextBox.Margin = new System.Windows.Forms.Padding(0);
            this.descriptionTextBox.Size = new System.Drawing.Size(552, 20);
            // 
            // propertyTabButton2
            // 
            this.propertyTabButton2.Appearance = System.Windows.Forms.Appearance.Button;
            this.propertyTabButton2.BackColor = System.Drawing.Color.Transparent;
            this.propertyTabButton2.Checked = true;
            this.propertyTabButton2.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.propertyTabButton2.FlatAppearance.BorderSize = 0;
            this.propertyTabButton2.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.propertyTabButton2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.propertyTabButton2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            this.propertyTabButton2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.propertyTabButton2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.propertyTabButton2.Location = new System.Drawing.Point(2, 2);
            this.propertyTabButton2.Name = "propertyTabButton2";
            this.propertyTabButton2.Size = new System.Drawing.Size(70, 60);
            this.propertyTabButton2.TabIndex = 0;
            this.propertyTabButton2.TabStop = true;
            this.propertyTabButton2.Text = "IdDucker";
            this.propertyTabButton2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton2.UseVisualStyleBackColor = false;
            // 
            // propertyTabPage2
            // 
            this.propertyTabPage2.Appearance.PageClient.BackColor = System.Drawing.Color.WhiteSmoke;
            this.propertyTabPage2.Appearance.PageClient.Options.UseBackColor = true;
            this.propertyTabPage2.Controls.Add(this.duckerTable2);
            this.propertyTabPage2.Controls.Add(this.duckerTable3);
            this.propertyTabPage2.Controls.Add(this.duckerTable4);
            this.propertyTabPage2.Controls.Add(this.duckerTable1);
            this.propertyTabPage2.Name = "propertyTabPage2";
            this.propertyTabPage2.NavFlatButton = this.propertyTabButton2;
            this.propertyTabPage2.NavIconId = null;
            this.propertyTabPage2.NavTextId = "IdDucker";
            this.propertyTabPage2.Size = new System.Drawing.Size(503, 408);
            // 
            // duckerTable2
            // 
            this.duckerTable2.Attack = 100;
            this.duckerTable2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.duckerTable2.Depth = -60;
            this.duckerTable2.DuckerEnabled = false;
            this.duckerTable2.IsDeviceLiveControlUpdated = true;
            this.duckerTable2.LiveControlTxEnabled = false;
            this.duckerTable2.Location = new System.Drawing.Point(233, 8);
            this.duckerTable2.Name = "duckerTable2";
            this.duckerTable2.Release = 1000;
            this.duckerTable2.Size = new System.Drawing.Size(220, 152);
            this.duckerTable2.TabIndex = 2;
            this.duckerTable2.Title = "IdChannel2";
            this.duckerTable2.World = 1;
            // 
            // duckerTable3
            // 
            this.duckerTable3.Attack = 100;
            this.duckerTable3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.duckerTable3.Depth = -60;
            this.duckerTable3.DuckerEnabled = false;
            this.duckerTable3.IsDeviceLiveControlUpdated = true;
            this.duckerTable3.LiveControlTxEnabled = false;
            this.duckerTable3.Location = new System.Drawing.Point(9, 160);
            this.duckerTable3.Name = "duckerTable3";
            this.duckerTable3.Release = 1000;
            this.duckerTable3.Size = new System.Drawing.Size(220, 152);
            this.duckerTable3.TabIndex = 3;
            this.duckerTable3.Title = "IdChannel3";
            this.duckerTable3.World = 1;
            // 
            // duckerTable4
            // 
            this.duckerTable4.Attack = 100;
            this.duckerTable4.BackColor = System.Drawing.Color.WhiteSmoke;
            this.duckerTable4.Depth = -60;
            this.duckerTable4.DuckerEnabled = false;
            this.duckerTable4.IsDeviceLiveControlUpdated = true;
            this.duckerTable4.LiveControlTxEnabled = false;
            this.duckerTable4.Location = new System.Drawing.Point(233, 160);
            this.duckerTable4.Name = "duckerTable4";
            this.duckerTable4.Release = 1000;
            this.duckerTable4.Size = new System.Drawing.Size(220, 152);
            this.duckerTable4.TabIndex = 4;
            this.duckerTable4.Title = "IdChannel4";
            this.duckerTable4.World = 1;
            // 
            // duckerTable1
            // 
            this.duckerTable1.Attack = 100;
            this.duckerTable1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.duckerTable1.Depth = -60;
            this.duckerTable1.DuckerEnabled = false;
            this.duckerTable1.IsDeviceLiveControlUpdated = true;
            this.duckerTable1.LiveControlTxEnabled = false;
            this.duckerTable1.Location = new System.Drawing.Point(9, 8);
            this.duckerTable1.Name = "duckerTable1";
            this.duckerTable1.Release = 1000;
            this.duckerTable1.Size = new System.Drawing.Size(220, 152);
            this.duckerTable1.TabIndex = 1;
            this.duckerTable1.Title = "IdChannel1";
            this.duckerTable1.World = 1;
            // 
            // propertyTabButton3
            // 
            this.propertyTabButton3.Appearance = System.Windows.Forms.Appearance.Button;
            this.propertyTabButton3.BackColor = System.Drawing.Color.Transparent;
            this.propertyTabButton3.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.propertyTabButton3.FlatAppearance.BorderSize = 0;
            this.propertyTabButton3.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.propertyTabButton3.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.propertyTabButton3.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            this.propertyTabButton3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.propertyTabButton3.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.propertyTabButton3.Location = new System.Drawing.Point(74, 2);
            this.propertyTabButton3.Name = "propertyTabButton3";
            this.propertyTabButton3.Size = new System.Drawing.Size(70, 60);
            this.propertyTabButton3.TabIndex = 0;
            this.propertyTabButton3.Text = "IdAmbLevel";
            this.propertyTabButton3.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton3.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton3.UseVisualStyleBackColor = false;
            // 
            // propertyTabPage3
            // 
            this.propertyTabPage3.Appearance.PageClient.BackColor = System.Drawing.Color.WhiteSmoke;
            this.propertyTabPage3.Appearance.PageClient.Options.UseBackColor = true;
            this.propertyTabPage3.Name = "propertyTabPage3";
            this.propertyTabPage3.NavFlatButton = this.propertyTabButton3;
            this.propertyTabPage3.NavIconId = null;
            this.propertyTabPage3.NavTextId = "IdAmbLevel";
            this.propertyTabPage3.Size = new System.Drawing.Size(503, 408);
            // 
            // propertyTabButton4
            // 
            this.propertyTabButton4.Appearance = System.Windows.Forms.Appearance.Button;
            this.propertyTabButton4.BackColor = System.Drawing.Color.Transparent;
            this.propertyTabButton4.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.propertyTabButton4.FlatAppearance.BorderSize = 0;
            this.propertyTabButton4.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.propertyTabButton4.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.propertyTabButton4.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            this.propertyTabButton4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.propertyTabButton4.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.propertyTabButton4.Location = new System.Drawing.Point(146, 2);
            this.propertyTabButton4.Name = "propertyTabButton4";
            this.propertyTabButton4.Size = new System.Drawing.Size(70, 60);
            this.propertyTabButton4.TabIndex = 2;
            this.propertyTabButton4.Text = "IdFilters";
            this.propertyTabButton4.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton4.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton4.UseVisualStyleBackColor = false;
            // 
            // propertyTabPage4
            // 
            this.propertyTabPage4.Controls.Add(this.biquadEqControl);
            this.propertyTabPage4.Controls.Add(this.groupBox3);
            this.propertyTabPage4.Name = "propertyTabPage4";
            this.propertyTabPage4.NavFlatButton = this.propertyTabButton4;
            this.propertyTabPage4.NavIconId = null;
            this.propertyTabPage4.NavTextId = "IdFilters";
            this.propertyTabPage4.Padding = new System.Windows.Forms.Padding(4);
            this.propertyTabPage4.Size = new System.Drawing.Size(503, 408);
            // 
            // biquadEqControl
            // 
            this.biquadEqControl.BackColor = System.Drawing.Color.WhiteSmoke;
            this.biquadEqControl.DisplayMode = Teltetia.Gui.Controls.DspControls.BiquadEqGraph.SumDisplayMode.Both;
            this.biquadEqControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.biquadEqControl.IsDeviceLiveControlUpdated = true;
            this.biquadEqControl.LiveControlTxEnabled = false;
            this.biquadEqControl.Location = new System.Drawing.Point(4, 53);
            this.biquadEqControl.Name = "biquadEqControl";
            this.biquadEqControl.PresetDirectoryName = "";
            this.biquadEqControl.Size = new System.Drawing.Size(495, 351);
            this.biquadEqControl.TabIndex = 0;
            this.biquadEqControl.VisibleFilters = 5;
            this.biquadEqControl.World = 1;
            // 
            // groupBox3
            // 
            this.groupBox3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupBox3.Controls.Add(this.deviceChannelSelectComboBoxPanel1);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox3.Location = new System.Drawing.Point(4, 4);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(495, 49);
            this.groupBox3.TabIndex = 5;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "IdCurrentChannel";
            // 
            // deviceChannelSelectComboBoxPanel1
            // 
            this.deviceChannelSelectComboBoxPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.deviceChannelSelectComboBoxPanel1.Location = new System.Drawing.Point(3, 17);
            this.deviceChannelSelectComboBoxPanel1.Name = "deviceChannelSelectComboBoxPanel1";
            this.deviceChannelSelectComboBoxPanel1.SelectedIndex = -1;
            this.deviceChannelSelectComboBoxPanel1.Size = new System.Drawing.Size(489, 29);
            this.deviceChannelSelectComboBoxPanel1.TabIndex = 0;
            this.deviceChannelSelectComboBoxPanel1.SelectedIndexChanged += new System.EventHandler(this.OnSelectedChannelComboBoxSelectedIndexChanged);
            // 
            // lOutputLevel
            // 
            this.lOutputLevel.BackColor = System.Drawing.Color.Transparent;
            this.lOutputLevel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lOutputLevel.Location = new System.Drawing.Point(3, 18);
            this.lOutputLevel.Name = "lOutputLevel";
            this.lOutputLevel.Size = new System.Drawing.Size(218, 13);
            this.lOutputLevel.TabIndex = 15;
            this.lOutputLevel.Text = "IdOutputLevel";
            this.lOutputLevel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // uxpDeviceOutputChannelPanel
            // 
            this.uxpDeviceOutputChannelPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.uxpDeviceOutputChannelPanel.Location = new System.Drawing.Point(8, 8);
            this.uxpDeviceOutputChannelPanel.Name = "uxpDeviceOutputChannelPanel";
            this.uxpDeviceOutputChannelPanel.Size = new System.Drawing.Size(864, 134);
            this.uxpDeviceOutputChannelPanel.TabIndex = 54;
            this.uxpDeviceOutputChannelPanel.World = null;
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
            this.propertyTabButton5.Location = new System.Drawing.Point(218, 2);
            this.propertyTabButton5.Name = "propertyTabButton5";
            this.propertyTabButton5.Size = new System.Drawing.Size(70, 60);
            this.propertyTabButton5.TabIndex = 3;
            this.propertyTabButton5.Text = "IdDynamics";
            this.propertyTabButton5.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton5.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton5.UseVisualStyleBackColor = false;
            // 
            // propertyTabPage5
            // 
            this.propertyTabPage5.Controls.Add(this.gbFinalTrim);
            this.propertyTabPage5.Controls.Add(this.dynamicsControl);
            this.propertyTabPage5.Controls.Add(this.groupBox4);
            this.propertyTabPage5.Name = "propertyTabPage5";
            this.propertyTabPage5.NavFlatButton = this.propertyTabButton5;
            this.propertyTabPage5.NavIconId = null;
            this.propertyTabPage5.NavTextId = "IdDynamics";
            this.propertyTabPage5.Padding = new System.Windows.Forms.Padding(4);
            this.propertyTabPage5.Size = new System.Drawing.Size(503, 408);
            // 
            // gbFinalTrim
            // 
            this.gbFinalTrim.Controls.Add(this.kFinalTrim);
            this.gbFinalTrim.Location = new System.Drawing.Point(356, 54);
            this.gbFinalTrim.Name = "gbFinalTrim";
            this.gbFinalTrim.Size = new System.Drawing.Size(102, 106);
            this.gbFinalTrim.TabIndex = 8;
            this.gbFinalTrim.TabStop = false;
            this.gbFinalTrim.Text = "IdFinalTrim";
            // 
            // kFinalTrim
            // 
            this.kFinalTrim.Acceleration = 20;
            this.kFinalTrim.BackColor = System.Drawing.Color.WhiteSmoke;
            this.kFinalTrim.DecimalPlaces = 2;
            this.kFinalTrim.IdWorld = 1;
            this.kFinalTrim.Increment = 0.25F;
            this.kFinalTrim.IsDeviceLiveControlUpdated = true;
            this.kFinalTrim.LiveControlMode = Teltetia.Gui.Controls.LiveControl.LiveCtrlHandleKnob.LiveTypes.LevelTrim;
            this.kFinalTrim.LiveControlTxEnabled = false;
            this.kFinalTrim.Location = new System.Drawing.Point(19, 15);
            this.kFinalTrim.MaxValue = 100;
            this.kFinalTrim.MinValue = 0;
            this.kFinalTrim.Name = "kFinalTrim";
            this.kFinalTrim.ShowInfinity = false;
            this.kFinalTrim.Size = new System.Drawing.Size(64, 84);
            this.kFinalTrim.TabIndex = 0;
            this.kFinalTrim.TopLabelVisible = false;
            this.kFinalTrim.TopString = "Text";
            this.kFinalTrim.Value = 0;
            this.kFinalTrim.ValueOn0To255Scale = ((byte)(55));
            // 
            // dynamicsControl
            // 
            this.dynamicsControl.AttackTime = 10;
            this.dynamicsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dynamicsControl.DynamicsEnabled = false;
            this.dynamicsControl.IsDeviceLiveControlUpdated = true;
            this.dynamicsControl.LiveControlTxEnabled = false;
            this.dynamicsControl.Location = new System.Drawing.Point(4, 53);
            this.dynamicsControl.Name = "dynamicsControl";
            this.dynamicsControl.Ratio = 2;
            this.dynamicsControl.ReleaseTime = 1000;
            this.dynamicsControl.Size = new System.Drawing.Size(495, 351);
            this.dynamicsControl.SoftKnee = false;
            this.dynamicsControl.SoftKneeVisible = false;
            this.dynamicsControl.TabIndex = 7;
            this.dynamicsControl.Threshold = 0;
            this.dynamicsControl.Title = "Compressor/Limiter Parameters";
            // 
            // groupBox4
            // 
            this.groupBox4.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupBox4.Controls.Add(this.deviceChannelSelectComboBoxPanel2);
            this.groupBox4.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox4.Location = new System.Drawing.Point(4, 4);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(495, 49);
            this.groupBox4.TabIndex = 6;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "IdCurrentChannel";
            // 
            // deviceChannelSelectComboBoxPanel2
            // 
            this.deviceChannelSelectComboBoxPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.deviceChannelSelectComboBoxPanel2.Location = new System.Drawing.Point(3, 17);
            this.deviceChannelSelectComboBoxPanel2.Name = "deviceChannelSelectComboBoxPanel2";
            this.deviceChannelSelectComboBoxPanel2.SelectedIndex = -1;
            this.deviceChannelSelectComboBoxPanel2.Size = new System.Drawing.Size(489, 29);
            this.deviceChannelSelectComboBoxPanel2.TabIndex = 1;
            this.deviceChannelSelectComboBoxPanel2.SelectedIndexChanged += new System.EventHandler(this.OnSelectedChannelComboBoxSelectedIndexChanged);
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
            this.propertyTabButton6.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.propertyTabButton6.Location = new System.Drawing.Point(283, 3);
            this.propertyTabButton6.Name = "propertyTabButton6";
            this.propertyTabButton6.Size = new System.Drawing.Size(64, 54);
            this.propertyTabButton6.TabIndex = 4;
            this.propertyTabButton6.Text = "IdPreDelay";
            this.propertyTabButton6.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton6.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton6.UseVisualStyleBackColor = false;
            // 
            // propertyTabButton7
            // 
            this.propertyTabButton7.Appearance = System.Windows.Forms.Appearance.Button;
            this.propertyTabButton7.BackColor = System.Drawing.Color.Transparent;
            this.propertyTabButton7.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.propertyTabButton7.FlatAppearance.BorderSize = 0;
            this.propertyTabButton7.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.propertyTabButton7.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.propertyTabButton7.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            this.propertyTabButton7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.propertyTabButton7.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.propertyTabButton7.Location = new System.Drawing.Point(290, 2);
            this.propertyTabButton7.Name = "propertyTabButton7";
            this.propertyTabButton7.Size = new System.Drawing.Size(70, 60);
            this.propertyTabButton7.TabIndex = 5;
            this.propertyTabButton7.Text = "IdCrossOver";
            this.propertyTabButton7.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton7.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton7.UseVisualStyleBackColor = false;
            // 
            // propertyTabPage7
            // 
            this.propertyTabPage7.Controls.Add(this.crossoverEqControl);
            this.propertyTabPage7.Name = "propertyTabPage7";
            this.propertyTabPage7.NavFlatButton = this.propertyTabButton7;
            this.propertyTabPage7.NavIconId = null;
            this.propertyTabPage7.NavTextId = "IdCrossOver";
            this.propertyTabPage7.Padding = new System.Windows.Forms.Padding(4);
            this.propertyTabPage7.Size = new System.Drawing.Size(503, 408);
            // 
            // crossoverEqControl
            // 
            this.crossoverEqControl.BackColor = System.Drawing.Color.WhiteSmoke;
            this.crossoverEqControl.ChangedChannels = null;
            this.crossoverEqControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.crossoverEqControl.HandlePresetLoadManually = false;
            this.crossoverEqControl.IsDeviceLiveControlUpdated = true;
            this.crossoverEqControl.LiveControlTxEnabled = false;
            this.crossoverEqControl.Location = new System.Drawing.Point(4, 4);
            this.crossoverEqControl.Name = "crossoverEqControl";
            this.crossoverEqControl.PresetDirectoryName = "";
            this.crossoverEqControl.ShowBesselFilterTypes = false;
            this.crossoverEqControl.Size = new System.Drawing.Size(495, 400);
            this.crossoverEqControl.TabIndex = 7;
            this.crossoverEqControl.World = 1;
            // 
            // propertyTabButton8
            // 
            this.propertyTabButton8.Appearance = System.Windows.Forms.Appearance.Button;
            this.propertyTabButton8.BackColor = System.Drawing.Color.Transparent;
            this.propertyTabButton8.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.propertyTabButton8.FlatAppearance.BorderSize = 0;
            this.propertyTabButton8.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.propertyTabButton8.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.propertyTabButton8.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            this.propertyTabButton8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.propertyTabButton8.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.propertyTabButton8.Location = new System.Drawing.Point(362, 2);
            this.propertyTabButton8.Name = "propertyTabButton8";
            this.propertyTabButton8.Size = new System.Drawing.Size(70, 60);
            this.propertyTabButton8.TabIndex = 6;
            this.propertyTabButton8.Text = "IdSpeakerEq";
            this.propertyTabButton8.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton8.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton8.UseVisualStyleBackColor = false;
            // 
            // propertyTabPage8
            // 
            this.propertyTabPage8.Controls.Add(this.speakerEqControl);
            this.propertyTabPage8.Controls.Add(this.groupBox2);
            this.propertyTabPage8.Name = "propertyTabPage8";
            this.propertyTabPage8.NavFlatButton = this.propertyTabButton8;
            this.propertyTabPage8.NavIconId = null;
            this.propertyTabPage8.NavTextId = "IdSpeakerEq";
            this.propertyTabPage8.Padding = new System.Windows.Forms.Padding(4);
            this.propertyTabPage8.Size = new System.Drawing.Size(503, 408);
            // 
            // speakerEqControl
            // 
            this.speakerEqControl.DisplayMode = Teltetia.Gui.Controls.DspControls.BiquadEqGraph.SumDisplayMode.Both;
            this.speakerEqControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.speakerEqControl.IsDeviceLiveControlUpdated = true;
            this.speakerEqControl.LiveControlTxEnabled = false;
            this.speakerEqControl.Location = new System.Drawing.Point(4, 53);
            this.speakerEqControl.Name = "speakerEqControl";
            this.speakerEqControl.PresetDirectoryName = "";
            this.speakerEqControl.Size = new System.Drawing.Size(495, 351);
            this.speakerEqControl.TabIndex = 9;
            this.speakerEqControl.VisibleFilters = 5;
            this.speakerEqControl.World = 1;
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupBox2.Controls.Add(this.deviceChannelSelectComboBoxPanel3);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox2.Location = new System.Drawing.Point(4, 4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(495, 49);
            this.groupBox2.TabIndex = 8;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "IdCurrentChannel";
            // 
            // deviceChannelSelectComboBoxPanel3
            // 
            this.deviceChannelSelectComboBoxPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.deviceChannelSelectComboBoxPanel3.Location = new System.Drawing.Point(3, 17);
            this.deviceChannelSelectComboBoxPanel3.Name = "deviceChannelSelectComboBoxPanel3";
            this.deviceChannelSelectComboBoxPanel3.SelectedIndex = -1;
            this.deviceChannelSelectComboBoxPanel3.Size = new System.Drawing.Size(489, 29);
            this.deviceChannelSelectComboBoxPanel3.TabIndex = 0;
            this.deviceChannelSelectComboBoxPanel3.SelectedIndexChanged += new System.EventHandler(this.OnSelectedChannelComboBoxSelectedIndexChanged);
            // 
            // propertyTabButton9
            // 
            this.propertyTabButton9.Appearance = System.Windows.Forms.Appearance.Button;
            this.propertyTabButton9.BackColor = System.Drawing.Color.Transparent;
            this.propertyTabButton9.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.propertyTabButton9.FlatAppearance.BorderSize = 0;
            this.propertyTabButton9.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.propertyTabButton9.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.propertyTabButton9.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            this.propertyTabButton9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.propertyTabButton9.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.propertyTabButton9.Location = new System.Drawing.Point(434, 2);
            this.propertyTabButton9.Name = "propertyTabButton9";
            this.propertyTabButton9.Size = new System.Drawing.Size(70, 60);
            this.propertyTabButton9.TabIndex = 7;
            this.propertyTabButton9.Text = "IdDelay";
            this.propertyTabButton9.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton9.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton9.UseVisualStyleBackColor = false;
            // 
            // propertyTabPage9
            // 
            this.propertyTabPage9.Controls.Add(this.postDelayTable4);
            this.propertyTabPage9.Controls.Add(this.postDelayTable3);
            this.propertyTabPage9.Controls.Add(this.postDelayTable2);
            this.propertyTabPage9.Controls.Add(this.postDelayTable1);
            this.propertyTabPage9.Name = "propertyTabPage9";
            this.propertyTabPage9.NavFlatButton = this.propertyTabButton9;
            this.propertyTabPage9.NavIconId = null;
            this.propertyTabPage9.NavTextId = "IdDelay";
            this.propertyTabPage9.Size = new System.Drawing.Size(503, 408);
            // 
            // postDelayTable4
            // 
            this.postDelayTable4.AutoSize = true;
            this.postDelayTable4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.postDelayTable4.DelayEnabled = false;
            this.postDelayTable4.DelayTime = 0;
            this.postDelayTable4.DelayUnit = Teltetia.Devices.DelayTableUnit.Feet;
            this.postDelayTable4.IsDeviceLiveControlUpdated = true;
            this.postDelayTable4.LiveControlTxEnabled = false;
            this.postDelayTable4.Location = new System.Drawing.Point(206, 142);
            this.postDelayTable4.MaxDelayTime = 500;
            this.postDelayTable4.MinDelayTime = 0;
            this.postDelayTable4.Name = "postDelayTable4";
            this.postDelayTable4.Size = new System.Drawing.Size(178, 126);
            this.postDelayTable4.TabIndex = 9;
            this.postDelayTable4.Title = "IdChannel4";
            this.postDelayTable4.World = 1;
            // 
            // postDelayTable3
            // 
            this.postDelayTable3.AutoSize = true;
            this.postDelayTable3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.postDelayTable3.DelayEnabled = false;
            this.postDelayTable3.DelayTime = 0;
            this.postDelayTable3.DelayUnit = Teltetia.Devices.DelayTableUnit.Feet;
            this.postDelayTable3.IsDeviceLiveControlUpdated = true;
            this.postDelayTable3.LiveControlTxEnabled = false;
            this.postDelayTable3.Location = new System.Drawing.Point(9, 142);
            this.postDelayTable3.MaxDelayTime = 500;
            this.postDelayTable3.MinDelayTime = 0;
            this.postDelayTable3.Name = "postDelayTable3";
            this.postDelayTable3.Size = new System.Drawing.Size(178, 126);
            this.postDelayTable3.TabIndex = 8;
            this.postDelayTable3.Title = "IdChannel3";
            this.postDelayTable3.World = 1;
            // 
            // postDelayTable2
            // 
            this.postDelayTable2.AutoSize = true;
            this.postDelayTable2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.postDelayTable2.DelayEnabled = false;
            this.postDelayTable2.DelayTime = 0;
            this.postDelayTable2.DelayUnit = Teltetia.Devices.DelayTableUnit.Feet;
            this.postDelayTable2.IsDeviceLiveControlUpdated = true;
            this.postDelayTable2.LiveControlTxEnabled = false;
            this.postDelayTable2.Location = new System.Drawing.Point(206, 8);
            this.postDelayTable2.MaxDelayTime = 500;
            this.postDelayTable2.MinDelayTime = 0;
            this.postDelayTable2.Name = "postDelayTable2";
            this.postDelayTable2.Size = new System.Drawing.Size(178, 126);
            this.postDelayTable2.TabIndex = 7;
            this.postDelayTable2.Title = "IdChannel2";
            this.postDelayTable2.World = 1;
            // 
            // postDelayTable1
            // 
            this.postDelayTable1.AutoSize = true;
            this.postDelayTable1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.postDelayTable1.DelayEnabled = false;
            this.postDelayTable1.DelayTime = 0;
            this.postDelayTable1.DelayUnit = Teltetia.Devices.DelayTableUnit.Feet;
            this.postDelayTable1.IsDeviceLiveControlUpdated = true;
            this.postDelayTable1.LiveControlTxEnabled = false;
            this.postDelayTable1.Location = new System.Drawing.Point(9, 8);
            this.postDelayTable1.MaxDelayTime = 500;
            this.postDelayTable1.MinDelayTime = 0;
            this.postDelayTable1.Name = "postDelayTable1";
            this.postDelayTable1.Size = new System.Drawing.Size(178, 126);
            this.postDelayTable1.TabIndex = 6;
            this.postDelayTable1.Title = "IdChannel1";
            this.postDelayTable1.World = 1;
            // 
            // deviceMeterFader1
            // 
            this.deviceMeterFader1.BackColor = System.Drawing.Color.Transparent;
            this.deviceMeterFader1.ControlHandle = null;
            this.deviceMeterFader1.LiveControlTxEnabled = false;
            this.deviceMeterFader1.Location = new System.Drawing.Point(4, 43);
            this.deviceMeterFader1.MeterValue = -60;
            this.deviceMeterFader1.Name = "deviceMeterFader1";
            this.deviceMeterFader1.OutputFaderValue = 0;
            this.deviceMeterFader1.Size = new System.Drawing.Size(125, 217);
            this.deviceMeterFader1.TabIndex = 16;
            this.deviceMeterFader1.TopText = "IdCh1";
            this.deviceMeterFader1.World = null;
            this.deviceMeterFader1.DoubleClick += new System.EventHandler(this.OnMeter1DoubleClicked);
            // 
            // deviceMeterFader2
            // 
            this.deviceMeterFader2.BackColor = System.Drawing.Color.Transparent;
            this.deviceMeterFader2.ControlHandle = null;
            this.deviceMeterFader2.LiveControlTxEnabled = false;
            this.deviceMeterFader2.Location = new System.Drawing.Point(129, 43);
            this.deviceMeterFader2.MeterValue = -60;
            this.deviceMeterFader2.Name = "deviceMeterFader2";
            this.deviceMeterFader2.OutputFaderValue = 0;
            this.deviceMeterFader2.Size = new System.Drawing.Size(125, 217);
            this.deviceMeterFader2.TabIndex = 17;
            this.deviceMeterFader2.TopText = "IdCh2";
            this.deviceMeterFader2.World = null;
            this.deviceMeterFader2.DoubleClick += new System.EventHandler(this.OnMeter2DoubleClicked);
            // 
            // deviceMeterFader4
            // 
            this.deviceMeterFader4.BackColor = System.Drawing.Color.Transparent;
            this.deviceMeterFader4.ControlHandle = null;
            this.deviceMeterFader4.LiveControlTxEnabled = false;
            this.deviceMeterFader4.Location = new System.Drawing.Point(129, 284);
            this.deviceMeterFader4.MeterValue = -60;
            this.deviceMeterFader4.Name = "deviceMeterFader4";
            this.deviceMeterFader4.OutputFaderValue = 0;
            this.deviceMeterFader4.Size = new System.Drawing.Size(125, 217);
            this.deviceMeterFader4.TabIndex = 19;
            this.deviceMeterFader4.TopText = "IdCh4";
            this.deviceMeterFader4.World = null;
            this.deviceMeterFader4.DoubleClick += new System.EventHandler(this.OnMeter4DoubleClicked);
            // 
            // deviceMeterFader3
            // 
            this.deviceMeterFader3.BackColor = System.Drawing.Color.Transparent;
            this.deviceMeterFader3.ControlHandle = null;
            this.deviceMeterFader3.LiveControlTxEnabled = false;
            this.deviceMeterFader3.Location = new System.Drawing.Point(4, 284);
            this.deviceMeterFader3.MeterValue = -60;
            this.deviceMeterFader3.Name = "deviceMeterFader3";
            this.deviceMeterFader3.OutputFaderValue = 0;
            this.deviceMeterFader3.Size = new System.Drawing.Size(125, 217);
            this.deviceMeterFader3.TabIndex = 18;
            this.deviceMeterFader3.TopText = "IdCh3";
            this.deviceMeterFader3.World = null;
            this.deviceMeterFader3.DoubleClick += new System.EventHandler(this.OnMeter3DoubleClicked);
            // 
            // propertyTabButton11
            // 
            this.propertyTabButton11.Appearance = System.Windows.Forms.Appearance.Button;
            this.propertyTabButton11.BackColor = System.Drawing.Color.Transparent;
            this.propertyTabButton11.Checked = true;
            this.propertyTabButton11.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.propertyTabButton11.FlatAppearance.BorderSize = 0;
            this.propertyTabButton11.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.propertyTabButton11.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.propertyTabButton11.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            this.propertyTabButton11.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.propertyTabButton11.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.propertyTabButton11.Location = new System.Drawing.Point(2, 64);
            this.propertyTabButton11.Name = "propertyTabButton11";
            this.propertyTabButton11.Size = new System.Drawing.Size(75, 60);
            this.propertyTabButton11.TabIndex = 1;
            this.propertyTabButton11.TabStop = true;
            this.propertyTabButton11.Text = "IdControl";
            this.propertyTabButton11.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton11.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton11.UseVisualStyleBackColor = false;
            // 
            // propertyTabPage11
            // 
            this.propertyTabPage11.Controls.Add(this.manageControlHandleButton);
            this.propertyTabPage11.Controls.Add(this.uxpDeviceControlOutputPanel);
            this.propertyTabPage11.Controls.Add(this.groupBox1);
            this.propertyTabPage11.Name = "propertyTabPage11";
            this.propertyTabPage11.NavFlatButton = this.propertyTabButton11;
            this.propertyTabPage11.NavIconId = null;
            this.propertyTabPage11.NavTextId = "IdControl";
            this.propertyTabPage11.Padding = new System.Windows.Forms.Padding(8);
            this.propertyTabPage11.Size = new System.Drawing.Size(880, 474);
            // 
            // manageControlHandleButton
            // 
            this.manageControlHandleButton.Location = new System.Drawing.Point(732, 282);
            this.manageControlHandleButton.Name = "manageControlHandleButton";
            this.manageControlHandleButton.Size = new System.Drawing.Size(140, 23);
            this.manageControlHandleButton.TabIndex = 4;
            this.manageControlHandleButton.Text = "IdManageControlHandles";
            this.manageControlHandleButton.UseVisualStyleBackColor = true;
            this.manageControlHandleButton.Click += new System.EventHandler(this.OnManageControlHandleButtonClick);
            // 
            // uxpDeviceControlOutputPanel
            // 
            this.uxpDeviceControlOutputPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.uxpDeviceControlOutputPanel.Location = new System.Drawing.Point(8, 147);
            this.uxpDeviceControlOutputPanel.Name = "uxpDeviceControlOutputPanel";
            this.uxpDeviceControlOutputPanel.ShowChannelActive = false;
            this.uxpDeviceControlOutputPanel.Size = new System.Drawing.Size(864, 130);
            this.uxpDeviceControlOutputPanel.TabIndex = 3;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.uxpDeviceControlInputPanel);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(8, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(8);
            this.groupBox1.Size = new System.Drawing.Size(864, 134);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "IdControlInputs";
            // 
            // uxpDeviceControlInputPanel
            // 
            this.uxpDeviceControlInputPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uxpDeviceControlInputPanel.Entity = null;
            this.uxpDeviceControlInputPanel.Location = new System.Drawing.Point(8, 22);
            this.uxpDeviceControlInputPanel.Name = "uxpDeviceControlInputPanel";
            this.uxpDeviceControlInputPanel.Size = new System.Drawing.Size(848, 104);
            this.uxpDeviceControlInputPanel.TabIndex = 1;
            this.uxpDeviceControlInputPanel.UseControlHandleEvent = true;
            this.uxpDeviceControlInputPanel.VI6DeviceInputChannelPanel = null;
            // 
            // propertyTabButton10
            // 
            this.propertyTabButton10.Appearance = System.Windows.Forms.Appearance.Button;
            this.propertyTabButton10.BackColor = System.Drawing.Color.Transparent;
            this.propertyTabButton10.Checked = true;
            this.propertyTabButton10.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.propertyTabButton10.FlatAppearance.BorderSize = 0;
            this.propertyTabButton10.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.propertyTabButton10.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.propertyTabButton10.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            this.propertyTabButton10.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.propertyTabButton10.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.propertyTabButton10.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.propertyTabButton10.Location = new System.Drawing.Point(506, 2);
            this.propertyTabButton10.Name = "propertyTabButton10";
            this.propertyTabButton10.Size = new System.Drawing.Size(70, 60);
            this.propertyTabButton10.TabIndex = 8;
            this.propertyTabButton10.TabStop = true;
            this.propertyTabButton10.Text = "IdOutput";
            this.propertyTabButton10.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton10.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton10.UseVisualStyleBackColor = false;
            // 
            // propertyTabButton13
            // 
            this.propertyTabButton13.Appearance = System.Windows.Forms.Appearance.Button;
            this.propertyTabButton13.BackColor = System.Drawing.Color.Transparent;
            this.propertyTabButton13.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.propertyTabButton13.FlatAppearance.BorderSize = 0;
            this.propertyTabButton13.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.propertyTabButton13.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.propertyTabButton13.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            this.propertyTabButton13.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.propertyTabButton13.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.propertyTabButton13.Location = new System.Drawing.Point(506, 2);
            this.propertyTabButton13.Name = "propertyTabButton13";
            this.propertyTabButton13.Size = new System.Drawing.Size(70, 60);
            this.propertyTabButton13.TabIndex = 9;
            this.propertyTabButton13.Text = "IdControl";
            this.propertyTabButton13.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton13.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton13.UseVisualStyleBackColor = false;
            // 
            // propertyTabPage6
            // 
            this.propertyTabPage6.Controls.Add(this.testCtrlOutPanel);
            this.propertyTabPage6.Controls.Add(this.logicMeteringGroupBox);
            this.propertyTabPage6.Name = "propertyTabPage6";
            this.propertyTabPage6.NavFlatButton = this.propertyTabButton13;
            this.propertyTabPage6.NavIconId = null;
            this.propertyTabPage6.NavTextId = "IdControl";
            this.propertyTabPage6.Padding = new System.Windows.Forms.Padding(4);
            this.propertyTabPage6.Size = new System.Drawing.Size(503, 408);
            // 
            // testCtrlOutPanel
            // 
            this.testCtrlOutPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.testCtrlOutPanel.Location = new System.Drawing.Point(4, 228);
            this.testCtrlOutPanel.Name = "testCtrlOutPanel";
            this.testCtrlOutPanel.Size = new System.Drawing.Size(495, 156);
            this.testCtrlOutPanel.TabIndex = 0;
            this.testCtrlOutPanel.TabStop = false;
            this.testCtrlOutPanel.WorldId = 0;
            // 
            // logicMeteringGroupBox
            // 
            this.logicMeteringGroupBox.Controls.Add(this.meteredIOGridControl);
            this.logicMeteringGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.logicMeteringGroupBox.Location = new System.Drawing.Point(4, 4);
            this.logicMeteringGroupBox.Name = "logicMeteringGroupBox";
            this.logicMeteringGroupBox.Size = new System.Drawing.Size(495, 224);
            this.logicMeteringGroupBox.TabIndex = 2;
            this.logicMeteringGroupBox.TabStop = false;
            this.logicMeteringGroupBox.Text = "IdControlState";
            // 
            // meteredIOGridControl
            // 
            this.meteredIOGridControl.ChannelColumnLeftAligned = false;
            this.meteredIOGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.meteredIOGridControl.Location = new System.Drawing.Point(3, 17);
            this.meteredIOGridControl.Name = "meteredIOGridControl";
            this.meteredIOGridControl.Padding = new System.Windows.Forms.Padding(10);
            this.meteredIOGridControl.Size = new System.Drawing.Size(489, 204);
            this.meteredIOGridControl.TabIndex = 0;
            // 
            // cobraNetOutputGroupBox
            // 
            this.cobraNetOutputGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cobraNetOutputGroupBox.Controls.Add(this.outputBundleTextBox);
            this.cobraNetOutputGroupBox.Controls.Add(this.cobraNetOutputCheckbox);
            this.cobraNetOutputGroupBox.Controls.Add(this.bundleLabel);
            this.cobraNetOutputGroupBox.Location = new System.Drawing.Point(8, 148);
            this.cobraNetOutputGroupBox.Name = "cobraNetOutputGroupBox";
            this.cobraNetOutputGroupBox.Size = new System.Drawing.Size(1058, 53);
            this.cobraNetOutputGroupBox.TabIndex = 55;
            this.cobraNetOutputGroupBox.TabStop = false;
            this.cobraNetOutputGroupBox.Text = "IdCobraNetOutput";
            // 
            // outputBundleTextBox
            // 
            this.outputBundleTextBox.Enabled = false;
            this.outputBundleTextBox.Location = new System.Drawing.Point(361, 23);
            this.outputBundleTextBox.Name = "outputBundleTextBox";
            this.outputBundleTextBox.ReadOnly = true;
            this.outputBundleTextBox.Size = new System.Drawing.Size(50, 21);
            this.outputBundleTextBox.TabIndex = 26;
            this.outputBundleTextBox.Text = "12345";
            this.outputBundleTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.outputBundleTextBox.Visible = false;
            // 
            // cobraNetOutputCheckbox
            // 
            this.cobraNetOutputCheckbox.AutoSize = true;
            this.cobraNetOutputCheckbox.Location = new System.Drawing.Point(15, 25);
            this.cobraNetOutputCheckbox.Name = "cobraNetOutputCheckbox";
            this.cobraNetOutputCheckbox.Size = new System.Drawing.Size(148, 17);
            this.cobraNetOutputCheckbox.TabIndex = 25;
            this.cobraNetOutputCheckbox.Text = "IdEnableCobraNetOutput";
            this.cobraNetOutputCheckbox.UseVisualStyleBackColor = true;
            this.cobraNetOutputCheckbox.CheckedChanged += new System.EventHandler(this.OnEnableCobraNetOutputCheckboxChanged);
            // 
            // bundleLabel
            // 
            this.bundleLabel.AutoSize = true;
            this.bundleLabel.Font = new System.Drawing.Font("Tahoma", ((float)(8.25F)), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bundleLabel.Location = new System.Drawing.Point(306, 26);
            this.bundleLabel.Margin = new System.Windows.Forms.Padding(0);
            this.bundleLabel.Name = "bundleLabel";
            this.bundleLabel.Size = new System.Drawing.Size(49, 13);
            this.bundleLabel.TabIndex = 22;
            this.bundleLabel.Text = "IdBundle";
            this.bundleLabel.Visible = false;
            // 
            // cobraNetInputGroupBox
            // 
            this.cobraNetInputGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cobraNetInputGroupBox.Controls.Add(this.inputBundleChannelLabel4);
            this.cobraNetInputGroupBox.Controls.Add(this.inputBundleChannelTextBox4);
            this.cobraNetInputGroupBox.Controls.Add(this.inputBundleChannelLabel3);
            this.cobraNetInputGroupBox.Controls.Add(this.inputBundleChannelTextBox3);
            this.cobraNetInputGroupBox.Controls.Add(this.inputBundleChannelLabel2);
            this.cobraNetInputGroupBox.Controls.Add(this.inputBundleChannelTextBox2);
            this.cobraNetInputGroupBox.Controls.Add(this.inputBundleChannelLabel1);
            this.cobraNetInputGroupBox.Controls.Add(this.inputBundleChannelTextBox1);
            this.cobraNetInputGroupBox.Controls.Add(this.inputBundleLabel4);
            this.cobraNetInputGroupBox.Controls.Add(this.inputBundleTextBox4);
            this.cobraNetInputGroupBox.Controls.Add(this.inputBundleLabel3);
            this.cobraNetInputGroupBox.Controls.Add(this.inputBundleTextBox3);
            this.cobraNetInputGroupBox.Controls.Add(this.inputBundleLabel2);
            this.cobraNetInputGroupBox.Controls.Add(this.inputBundleTextBox2);
            this.cobraNetInputGroupBox.Controls.Add(this.inputBundleLabel1);
            this.cobraNetInputGroupBox.Controls.Add(this.inputBundleTextBox1);
            this.cobraNetInputGroupBox.Controls.Add(this.cobraNetInput4CheckBox);
            this.cobraNetInputGroupBox.Controls.Add(this.cobraNetInput3CheckBox);
            this.cobraNetInputGroupBox.Controls.Add(this.cobraNetInput1CheckBox);
            this.cobraNetInputGroupBox.Controls.Add(this.cobraNetInput2CheckBox);
            this.cobraNetInputGroupBox.Location = new System.Drawing.Point(8, 207);
            this.cobraNetInputGroupBox.Name = "cobraNetInputGroupBox";
            this.cobraNetInputGroupBox.Size = new System.Drawing.Size(1058, 123);
            this.cobraNetInputGroupBox.TabIndex = 57;
            this.cobraNetInputGroupBox.TabStop = false;
            this.cobraNetInputGroupBox.Text = "IdCobraNetInput";
            // 
            // inputBundleChannelLabel4
            // 
            this.inputBundleChannelLabel4.AutoSize = true;
            this.inputBundleChannelLabel4.Font = new System.Drawing.Font("Tahoma", ((float)(8.25F)), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.inputBundleChannelLabel4.Location = new System.Drawing.Point(414, 92);
            this.inputBundleChannelLabel4.Margin = new System.Windows.Forms.Padding(0);
            this.inputBundleChannelLabel4.Name = "inputBundleChannelLabel4";
            this.inputBundleChannelLabel4.Size = new System.Drawing.Size(30, 13);
            this.inputBundleChannelLabel4.TabIndex = 22;
            this.inputBundleChannelLabel4.Text = "IdCh";
            this.inputBundleChannelLabel4.Visible = false;
            // 
            // inputBundleChannelTextBox4
            // 
            this.inputBundleChannelTextBox4.Enabled = false;
            this.inputBundleChannelTextBox4.Location = new System.Drawing.Point(446, 89);
            this.inputBundleChannelTextBox4.Name = "inputBundleChannelTextBox4";
            this.inputBundleChannelTextBox4.ReadOnly = true;
            this.inputBundleChannelTextBox4.Size = new System.Drawing.Size(22, 21);
            this.inputBundleChannelTextBox4.TabIndex = 23;
            this.inputBundleChannelTextBox4.Text = "8";
            this.inputBundleChannelTextBox4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.inputBundleChannelTextBox4.Visible = false;
            // 
            // inputBundleChannelLabel3
            // 
            this.inputBundleChannelLabel3.AutoSize = true;
            this.inputBundleChannelLabel3.Font = new System.Drawing.Font("Tahoma", ((float)(8.25F)), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.inputBundleChannelLabel3.Location = new System.Drawing.Point(414, 69);
            this.inputBundleChannelLabel3.Margin = new System.Windows.Forms.Padding(0);
            this.inputBundleChannelLabel3.Name = "inputBundleChannelLabel3";
            this.inputBundleChannelLabel3.Size = new System.Drawing.Size(30, 13);
            this.inputBundleChannelLabel3.TabIndex = 20;
            this.inputBundleChannelLabel3.Text = "IdCh";
            this.inputBundleChannelLabel3.Visible = false;
            // 
            // inputBundleChannelTextBox3
            // 
            this.inputBundleChannelTextBox3.Enabled = false;
            this.inputBundleChannelTextBox3.Location = new System.Drawing.Point(446, 66);
            this.inputBundleChannelTextBox3.Name = "inputBundleChannelTextBox3";
            this.inputBundleChannelTextBox3.ReadOnly = true;
            this.inputBundleChannelTextBox3.Size = new System.Drawing.Size(22, 21);
            this.inputBundleChannelTextBox3.TabIndex = 21;
            this.inputBundleChannelTextBox3.Text = "8";
            this.inputBundleChannelTextBox3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.inputBundleChannelTextBox3.Visible = false;
            // 
            // inputBundleChannelLabel2
            // 
            this.inputBundleChannelLabel2.AutoSize = true;
            this.inputBundleChannelLabel2.Font = new System.Drawing.Font("Tahoma", ((float)(8.25F)), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.inputBundleChannelLabel2.Location = new System.Drawing.Point(414, 46);
            this.inputBundleChannelLabel2.Margin = new System.Windows.Forms.Padding(0);
            this.inputBundleChannelLabel2.Name = "inputBundleChannelLabel2";
            this.inputBundleChannelLabel2.Size = new System.Drawing.Size(30, 13);
            this.inputBundleChannelLabel2.TabIndex = 18;
            this.inputBundleChannelLabel2.Text = "IdCh";
            this.inputBundleChannelLabel2.Visible = false;
            // 
            // inputBundleChannelTextBox2
            // 
            this.inputBundleChannelTextBox2.Enabled = false;
            this.inputBundleChannelTextBox2.Location = new System.Drawing.Point(446, 43);
            this.inputBundleChannelTextBox2.Name = "inputBundleChannelTextBox2";
            this.inputBundleChannelTextBox2.ReadOnly = true;
            this.inputBundleChannelTextBox2.Size = new System.Drawing.Size(22, 21);
            this.inputBundleChannelTextBox2.TabIndex = 19;
            this.inputBundleChannelTextBox2.Text = "8";
            this.inputBundleChannelTextBox2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.inputBundleChannelTextBox2.Visible = false;
            // 
            // inputBundleChannelLabel1
            // 
            this.inputBundleChannelLabel1.AutoSize = true;
            this.inputBundleChannelLabel1.Font = new System.Drawing.Font("Tahoma", ((float)(8.25F)), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.inputBundleChannelLabel1.Location = new System.Drawing.Point(414, 22);
            this.inputBundleChannelLabel1.Margin = new System.Windows.Forms.Padding(0);
            this.inputBundleChannelLabel1.Name = "inputBundleChannelLabel1";
            this.inputBundleChannelLabel1.Size = new System.Drawing.Size(30, 13);
            this.inputBundleChannelLabel1.TabIndex = 16;
            this.inputBundleChannelLabel1.Text = "IdCh";
            this.inputBundleChannelLabel1.Visible = false;
            // 
            // inputBundleChannelTextBox1
            // 
            this.inputBundleChannelTextBox1.Enabled = false;
            this.inputBundleChannelTextBox1.Location = new System.Drawing.Point(446, 19);
            this.inputBundleChannelTextBox1.Name = "inputBundleChannelTextBox1";
            this.inputBundleChannelTextBox1.ReadOnly = true;
            this.inputBundleChannelTextBox1.Size = new System.Drawing.Size(22, 21);
            this.inputBundleChannelTextBox1.TabIndex = 17;
            this.inputBundleChannelTextBox1.Text = "8";
            this.inputBundleChannelTextBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.inputBundleChannelTextBox1.Visible = false;
            // 
            // inputBundleLabel4
            // 
            this.inputBundleLabel4.AutoSize = true;
            this.inputBundleLabel4.Font = new System.Drawing.Font("Tahoma", ((float)(8.25F)), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.inputBundleLabel4.Location = new System.Drawing.Point(306, 92);
            this.inputBundleLabel4.Margin = new System.Windows.Forms.Padding(0);
            this.inputBundleLabel4.Name = "inputBundleLabel4";
            this.inputBundleLabel4.Size = new System.Drawing.Size(49, 13);
            this.inputBundleLabel4.TabIndex = 14;
            this.inputBundleLabel4.Text = "IdBundle";
            this.inputBundleLabel4.Visible = false;
            // 
            // inputBundleTextBox4
            // 
            this.inputBundleTextBox4.Enabled = false;
            this.inputBundleTextBox4.Location = new System.Drawing.Point(361, 89);
            this.inputBundleTextBox4.Name = "inputBundleTextBox4";
            this.inputBundleTextBox4.ReadOnly = true;
            this.inputBundleTextBox4.Size = new System.Drawing.Size(50, 21);
            this.inputBundleTextBox4.TabIndex = 15;
            this.inputBundleTextBox4.Text = "12345";
            this.inputBundleTextBox4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.inputBundleTextBox4.Visible = false;
            // 
            // inputBundleLabel3
            // 
            this.inputBundleLabel3.AutoSize = true;
            this.inputBundleLabel3.Font = new System.Drawing.Font("Tahoma", ((float)(8.25F)), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.inputBundleLabel3.Location = new System.Drawing.Point(306, 69);
            this.inputBundleLabel3.Margin = new System.Windows.Forms.Padding(0);
            this.inputBundleLabel3.Name = "inputBundleLabel3";
            this.inputBundleLabel3.Size = new System.Drawing.Size(49, 13);
            this.inputBundleLabel3.TabIndex = 12;
            this.inputBundleLabel3.Text = "IdBundle";
            this.inputBundleLabel3.Visible = false;
            // 
            // inputBundleTextBox3
            // 
            this.inputBundleTextBox3.Enabled = false;
            this.inputBundleTextBox3.Location = new System.Drawing.Point(361, 66);
            this.inputBundleTextBox3.Name = "inputBundleTextBox3";
            this.inputBundleTextBox3.ReadOnly = true;
            this.inputBundleTextBox3.Size = new System.Drawing.Size(50, 21);
            this.inputBundleTextBox3.TabIndex = 13;
            this.inputBundleTextBox3.Text = "12345";
            this.inputBundleTextBox3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.inputBundleTextBox3.Visible = false;
            // 
            // inputBundleLabel2
            // 
            this.inputBundleLabel2.AutoSize = true;
            this.inputBundleLabel2.Font = new System.Drawing.Font("Tahoma", ((float)(8.25F)), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.inputBundleLabel2.Location = new System.Drawing.Point(306, 46);
            this.inputBundleLabel2.Margin = new System.Windows.Forms.Padding(0);
            this.inputBundleLabel2.Name = "inputBundleLabel2";
            this.inputBundleLabel2.Size = new System.Drawing.Size(49, 13);
            this.inputBundleLabel2.TabIndex = 10;
            this.inputBundleLabel2.Text = "IdBundle";
            this.inputBundleLabel2.Visible = false;
            // 
            // inputBundleTextBox2
            // 
            this.inputBundleTextBox2.Enabled = false;
            this.inputBundleTextBox2.Location = new System.Drawing.Point(361, 43);
            this.inputBundleTextBox2.Name = "inputBundleTextBox2";
            this.inputBundleTextBox2.ReadOnly = true;
            this.inputBundleTextBox2.Size = new System.Drawing.Size(50, 21);
            this.inputBundleTextBox2.TabIndex = 11;
            this.inputBundleTextBox2.Text = "12345";
            this.inputBundleTextBox2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.inputBundleTextBox2.Visible = false;
            // 
            // inputBundleLabel1
            // 
            this.inputBundleLabel1.AutoSize = true;
            this.inputBundleLabel1.Font = new System.Drawing.Font("Tahoma", ((float)(8.25F)), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.inputBundleLabel1.Location = new System.Drawing.Point(306, 22);
            this.inputBundleLabel1.Margin = new System.Windows.Forms.Padding(0);
            this.inputBundleLabel1.Name = "inputBundleLabel1";
            this.inputBundleLabel1.Size = new System.Drawing.Size(49, 13);
            this.inputBundleLabel1.TabIndex = 8;
            this.inputBundleLabel1.Text = "IdBundle";
            this.inputBundleLabel1.Visible = false;
            // 
            // inputBundleTextBox1
            // 
            this.inputBundleTextBox1.Enabled = false;
            this.inputBundleTextBox1.Location = new System.Drawing.Point(361, 20);
            this.inputBundleTextBox1.Name = "inputBundleTextBox1";
            this.inputBundleTextBox1.ReadOnly = true;
            this.inputBundleTextBox1.Size = new System.Drawing.Size(50, 21);
            this.inputBundleTextBox1.TabIndex = 9;
            this.inputBundleTextBox1.Text = "12345";
            this.inputBundleTextBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.inputBundleTextBox1.Visible = false;
            // 
            // cobraNetInput4CheckBox
            // 
            this.cobraNetInput4CheckBox.AutoSize = true;
            this.cobraNetInput4CheckBox.Location = new System.Drawing.Point(15, 91);
            this.cobraNetInput4CheckBox.Name = "cobraNetInput4CheckBox";
            this.cobraNetInput4CheckBox.Size = new System.Drawing.Size(192, 17);
            this.cobraNetInput4CheckBox.TabIndex = 3;
            this.cobraNetInput4CheckBox.Text = "EnableCobraNetInputForChannelN";
            this.cobraNetInput4CheckBox.UseVisualStyleBackColor = true;
            this.cobraNetInput4CheckBox.CheckedChanged += new System.EventHandler(this.OnEnableCobraNetInputCheckbox4Changed);
            // 
            // cobraNetInput3CheckBox
            // 
            this.cobraNetInput3CheckBox.AutoSize = true;
            this.cobraNetInput3CheckBox.Location = new System.Drawing.Point(15, 68);
            this.cobraNetInput3CheckBox.Name = "cobraNetInput3CheckBox";
            this.cobraNetInput3CheckBox.Size = new System.Drawing.Size(192, 17);
            this.cobraNetInput3CheckBox.TabIndex = 2;
            this.cobraNetInput3CheckBox.Text = "EnableCobraNetInputForChannelN";
            this.cobraNetInput3CheckBox.UseVisualStyleBackColor = true;
            this.cobraNetInput3CheckBox.CheckedChanged += new System.EventHandler(this.OnEnableCobraNetInputCheckbox3Changed);
            // 
            // cobraNetInput1CheckBox
            // 
            this.cobraNetInput1CheckBox.AutoSize = true;
            this.cobraNetInput1CheckBox.Location = new System.Drawing.Point(15, 22);
            this.cobraNetInput1CheckBox.Name = "cobraNetInput1CheckBox";
            this.cobraNetInput1CheckBox.Size = new System.Drawing.Size(192, 17);
            this.cobraNetInput1CheckBox.TabIndex = 0;
            this.cobraNetInput1CheckBox.Text = "EnableCobraNetInputForChannelN";
            this.cobraNetInput1CheckBox.UseVisualStyleBackColor = true;
            this.cobraNetInput1CheckBox.CheckedChanged += new System.EventHandler(this.OnEnableCobraNetInputCheckbox1Changed);
            // 
            // cobraNetInput2CheckBox
            // 
            this.cobraNetInput2CheckBox.AutoSize = true;
            this.cobraNetInput2CheckBox.Location = new System.Drawing.Point(15, 45);
            this.cobraNetInput2CheckBox.Name = "cobraNetInput2CheckBox";
            this.cobraNetInput2CheckBox.Size = new System.Drawing.Size(192, 17);
            this.cobraNetInput2CheckBox.TabIndex = 1;
            this.cobraNetInput2CheckBox.Text = "EnableCobraNetInputForChannelN";
            this.cobraNetInput2CheckBox.UseVisualStyleBackColor = true;
            this.cobraNetInput2CheckBox.CheckedChanged += new System.EventHandler(this.OnEnableCobraNetInputCheckbox2Changed);
            // 
            // VO4PropertyDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(985, 643);
            this.helpProvider.SetHelpKeyword(this, "Place Holder");
            this.helpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.KeywordIndex);
            this.Name = "VO4PropertyDialog";
            this.helpProvider.SetShowHelp(this, true);
            this.Activated += new System.EventHandler(this.WO4Property_Activated);
            this.tabLiveControl.ResumeLayout(false);
            this.gradientUserControl6.ResumeLayout(false);
            this.liveControlPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.propertyTabPage1.ResumeLayout(false);
            this.propertyTabPage2.ResumeLayout(false);
            this.propertyTabPage4.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.propertyTabPage5.ResumeLayout(false);
            this.gbFinalTrim.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.propertyTabPage7.ResumeLayout(false);
            this.propertyTabPage8.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.propertyTabPage9.ResumeLayout(false);
            this.propertyTabPage9.PerformLayout();
            this.propertyTabPage11.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.propertyTabPage6.ResumeLayout(false);
            this.logicMeteringGroupBox.ResumeLayout(false);
            this.cobraNetOutputGroupBox.ResumeLayout(false);
            this.cobraNetOutputGroupBox.PerformLayout();
            this.cobraNetInputGroupBox.ResumeLayout(false);
            this.cobraNetInputGroupBox.PerformLayout();
            this.ResumeLayout(false);

		}
        #endregion

        #region public methods

        /// <summary>
        /// Switching the channel saves the visible DSP controls into the old channel's slot before
        /// the index moves. It then shows the new slot's values. Swapping those two steps would
        /// write one channel's edits into another. IgnoreModifiedFlags is raised for the whole swap
        /// so reloading the controls does not mark the dialog as modified. The old flag is put back
        /// at the end.
        /// </summary>
        public int CurrentChannel
        {
            // Always a 0-based index from 0 to 3 once a channel has been set.
            get
            {
                return this.currentChannel;
            }
            set
            {
				// The modified-flag state is saved so it can be restored at the end of the setter.
				bool oldState = IgnoreModifiedFlags;
				IgnoreModifiedFlags = true;

                // if the channel changes, save off the current channel controls to the struct
                if (this.currentChannel != value)
                {
                    // Skipped when the value is unchanged. Setting the same channel again only
                    // reloads the controls from the slot.
                    GetDSPSettings();
                }

                // The index moves only after the old channel's values have been saved.
                this.currentChannel = value;

                // Highlighting is done with the new index.
                ChannelHighlight();

                // Setting SelectedIndex raises SelectedIndexChanged, whose handler would set
                // CurrentChannel again. The flag makes that handler return at once. It must be
                // cleared straight after the three assignments, or later user picks in the combos
                // would be ignored.
                this.ignoreSelectedIndexChangedEvent = true;
                // Each combo is moved to the new channel so all three pages show the same
                // selection.
                this.deviceChannelSelectComboBoxPanel1.SelectedIndex = this.currentChannel;
                this.deviceChannelSelectComboBoxPanel2.SelectedIndex = this.currentChannel;
                this.deviceChannelSelectComboBoxPanel3.SelectedIndex = this.currentChannel;
                this.ignoreSelectedIndexChangedEvent = false;

                // Live control channels are 1-based while currentChannel is 0-based, so index 0
                // maps to device channel 1.
                ChangeDynamicLiveControlChannels(this.currentChannel + 1);

                // This runs after the live channel is retargeted, so any transmission the controls
                // make is addressed to the new channel. SetChannelDSPInfo also mutes transmission
                // while it loads values.
                SetChannelDSPInfo();
				
				// Repaints the panel that holds the four faders so the new highlight appears.
				gradientUserControl6.Refresh();

				// Restores the saved state rather than false, so a caller that already set the
				// flag keeps it.
				IgnoreModifiedFlags = oldState;
            }
        }

        /// <summary>
        /// When set, every meter panel takes the highlight colour. When cleared, only the current
        /// channel's panel does.
        /// </summary>
        public bool HighlightAllChannels
        {
            get
            {
                return this.highlightAll;
            }
            set
            {
                // Takes effect at once, because the highlight is reapplied straight after the flag
                // changes.
                this.highlightAll = value;
                ChannelHighlight();
            }
        }
        #endregion
    }

}
