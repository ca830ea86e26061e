/*
 * Edits one amplifier in a property dialog built on the base amplifier dialog. SetFormDetail
 * copies the alarm flags, the per-channel fault options, the control inputs and outputs and the
 * networked output setting into the controls, and fills the meter grids. SetEntityDetail writes
 * the same values back in the same order. ValidateFormDetails gathers messages from the control
 * input panel, the zone rules and the networked output check, and shows them in one window.
 * SetChannelFaultOptions locks or frees the per-channel fault checkboxes by failover mode, both on
 * load and whenever a failover channel changes. Metering sinks are registered and unregistered in
 * matching pairs, and the secondary grids take part only when a secondary unit exists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Base;
using Teltetia.Gui.Commands;
using Teltetia.Gui.Config;
using Teltetia.Gui.Controls;
using Teltetia.Gui.Controls.DevicePanels;
using Teltetia.Gui.Controls.LiveControl;
using Teltetia.Gui.Services;
using Teltetia.Network;
using Teltetia.Network.Metering;
using Teltetia.Network.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Dialogs
{
    /// <summary>
    /// Property dialog for a VO4e amplifier. It loads the device into the controls in SetFormDetail
    /// and writes them back in SetEntityDetail. ValidateFormDetails must pass before saving. In
    /// Chassis failover mode it also meters the secondary unit.
    /// </summary>
    public class VO4ePropertyDialog : BaseAmplifierDialog
    {
        #region Class data

        /// <summary>
        /// The amplifier being edited. It is set only by the device constructor and is read by the
        /// layout, load, save, validation, live control and metering overrides, so all of them
        /// depend on that constructor having been used.
        /// </summary>
        private VO4e device;
        /// <summary>
        /// Built from the device type id, the World and the two control panels. Its static handlers
        /// are attached in AddEventHandlers and released in RemoveEventHandlers.
        /// </summary>
        private ControlInputOutputController controlInputOutputController;

        #endregion

        #region Refresh controls

        /// <summary>
        /// Docked at the top of the options tab. It holds the group box with the networked output
        /// checkbox, the bundle label and the bundle text box.
        /// </summary>
        protected Panel panelCobraNetOutput;
        /// <summary>
        /// Holds the reactivate, mute and active-high checkboxes for channels 1 to 4. Its
        /// ConfigChanged event is hooked in both constructors and reaches OnConfigGeneralChanged
        /// through OnVO4eConfigChanged.
        /// </summary>
        protected VO4ePanelChannelFaultOptions panelChannelFaultOptions;

        #endregion refresh controls

        #region Form life-cycle handlers

        #region Constructors

        /// <summary>
        /// Builds only the designer layout and the fault options hook, with no device attached.
        /// </summary>
        public VO4ePropertyDialog()
        {
            this.InitializeComponent();
            // The hook must follow InitializeComponent, because panelChannelFaultOptions is
            // created there and is still null before that call.
            panelChannelFaultOptions.ConfigChanged += OnVO4eConfigChanged;
        }

        /// <summary>
        /// Passes the amplifier to the base dialog and then keeps its own reference for the
        /// overrides in this class.
        /// </summary>
        public VO4ePropertyDialog(VO4e vo4e)
            : base(vo4e)
        {
            this.InitializeComponent();
            // The device must be assigned before the controller is built, because building the
            // controller reads the device's type id.
            this.device = vo4e;
            // The parameterless constructor leaves device and controlInputOutputController unset.
            // Only this constructor provides them.
            controlInputOutputController = new ControlInputOutputController(device.GetDeviceTypeId(), World, uxpDeviceControlInputPanel, uxpDeviceControlOutputPanel);
            panelChannelFaultOptions.ConfigChanged += OnVO4eConfigChanged;
        }

        #endregion

        #region Base class (BaseAmplifierDialog, HardwareDeviceDialog) overrides

        /// <summary>
        /// Adapts the inherited layout to this model: help keyword, title, navigation icons, hidden
        /// base features, grid columns and the placement of the control state boxes. It reads
        /// device.Name, so it needs the device constructor.
        /// </summary>
        protected override void LayoutForm()
        {
            // The base layout runs first, so the visibility and column settings below are applied
            // after it.
            base.LayoutForm();

            // Replaces the help keyword that InitializeComponent sets on the form.
            helpProvider.SetHelpKeyword(this, "VO-4e");
            // The title joins the device name and a localised suffix, and it replaces the text set
            // in InitializeComponent.
            Text = device.Name + " - " + Resources.IdVO4eProperties;
            // Both pages leave InitializeComponent with NavIconId set to null, so their icons are
            // assigned here.
            propertyTabPage2.NavIconId = ImageService.GetBitmap24x24("control_24.png");
            ptpControlState.NavIconId = ImageService.GetBitmap24x24("ctrlState_24.png");

            // Analog inputs, the PSU fault alarm and ground fault options inherited from the base
            // dialog are hidden for this model.
            tabAnalogInputs.PageVisible = false;
            psuFaultTriggersAlarmCheckBox.Visible = false;
            panelGroundFaultOptions.Visible = false;

            // Only the level column is shown in the config grid. The parameter column is then
            // best-fitted to the columns that remain visible.
            configPanel.LevelColumn.Visible = true;
            configPanel.OutputColumn.Visible = false;
            configPanel.ParmColumn.BestFit();

            #region Re-parent metering group box

            // The group boxes are added to the flow panel only if they are not already children.
            // This keeps the order as test panel, then primary, then secondary.
            if (!panelControlOutputTesting.Controls.Contains(groupBoxControlStatePrimary))
            {
                // InitializeComponent puts the primary box in no parent container. The first
                // layout therefore adds it here, after testControlOutPanel, which the designer
                // placed in the flow panel first.
                panelControlOutputTesting.Controls.Add(groupBoxControlStatePrimary);
            }

            if (!panelControlOutputTesting.Controls.Contains(groupBoxControlStateSecondary))
            {
                // The secondary box is added in every failover mode. It stays hidden because the
                // designer sets Visible to false, and only the Chassis branch of SetFormDetail
                // shows it.
                panelControlOutputTesting.Controls.Add(groupBoxControlStateSecondary);
            }
            #endregion

            //set resourceStrings so that the correct text is shown for each device type
            ResourceService.SetResourceStrings(panelControlOutputTesting);
        }

        /// <summary>
        /// Connects the control panels and the id box to the dialog's change handling once the base
        /// handlers are in place.
        /// </summary>
        protected override void AddEventHandlers()
        {
            base.AddEventHandlers();

            // The input panel reports edits through Changing and the output panel through
            // AfterModified. Both go to the same general change handler.
            uxpDeviceControlInputPanel.Changing += OnConfigGeneralChanged;
            uxpDeviceControlOutputPanel.AfterModified += OnConfigGeneralChanged;
            // Editing the id recomputes the bundle number shown in bundleTextBox.
            this.cbId.IdChanged += new System.EventHandler(this.OnDeviceIdChanged);

            // Controller handlers attached here are released in RemoveEventHandlers. Keep both
            // lists in step.
            controlInputOutputController.AttachStaticEventHandlers();
        }

        /// <summary>
        /// Base handlers are released first. Then each control panel runs its own release method,
        /// and the controller's static handlers are released.
        /// </summary>
        protected override void RemoveEventHandlers()
        {
            base.RemoveEventHandlers();
            uxpDeviceControlInputPanel.RemoveEventHandlers();
            uxpDeviceControlOutputPanel.ReleaseEventHandlers();
            controlInputOutputController.ReleaseStaticEventHandlers();
        }

        /// <summary>
        /// Loads the device into the controls, applies the failover locks, fills the control panels
        /// and builds the channel lists of the meter grids. Secondary grids are set up only in
        /// Chassis mode.
        /// </summary>
        public override void SetFormDetail()
        {
            base.SetFormDetail();
            // The alarm flags are copied one to one. SetEntityDetail writes them back from the
            // same checkboxes.
            this.poe1FaultTriggersAlarmCheckbox.Checked = this.device.PoE1FaultTriggersAlarm;
            this.poe2FaultTriggersAlarmCheckbox.Checked = this.device.PoE2FaultTriggersAlarm;
            this.aux1PowerFaultTriggersAlarmCheckBox.Checked = device.Aux1FaultTriggersAlarm;
            this.aux2PowerFaultTriggersAlarmCheckBox.Checked = this.device.Aux2FaultTriggersAlarm;

            // Indexes 0 to 3 map to the Chan1 to Chan4 checkboxes, so the device needs at least
            // four output channels or these reads throw.
            this.panelChannelFaultOptions.Chan1ActiveWhenFaultInputClears.Checked = this.device.OutputChannels[0].ReactivateWhenFaultInputClears;
            this.panelChannelFaultOptions.Chan2ActiveWhenFaultInputClears.Checked = this.device.OutputChannels[1].ReactivateWhenFaultInputClears;
            this.panelChannelFaultOptions.Chan3ActiveWhenFaultInputClears.Checked = this.device.OutputChannels[2].ReactivateWhenFaultInputClears;
            this.panelChannelFaultOptions.Chan4ActiveWhenFaultInputClears.Checked = this.device.OutputChannels[3].ReactivateWhenFaultInputClears;

            this.panelChannelFaultOptions.Chan1MuteWhileFaultActive.Checked = this.device.OutputChannels[0].MuteWhileFaultActive;
            this.panelChannelFaultOptions.Chan2MuteWhileFaultActive.Checked = this.device.OutputChannels[1].MuteWhileFaultActive;
            this.panelChannelFaultOptions.Chan3MuteWhileFaultActive.Checked = this.device.OutputChannels[2].MuteWhileFaultActive;
            this.panelChannelFaultOptions.Chan4MuteWhileFaultActive.Checked = this.device.OutputChannels[3].MuteWhileFaultActive;

            this.panelChannelFaultOptions.Chan1FaultInputActiveHigh.Checked = this.device.OutputChannels[0].FaultInputActiveHigh;
            this.panelChannelFaultOptions.Chan2FaultInputActiveHigh.Checked = this.device.OutputChannels[1].FaultInputActiveHigh;
            this.panelChannelFaultOptions.Chan3FaultInputActiveHigh.Checked = this.device.OutputChannels[2].FaultInputActiveHigh;
            this.panelChannelFaultOptions.Chan4FaultInputActiveHigh.Checked = this.device.OutputChannels[3].FaultInputActiveHigh;

            // This must run after the checkboxes are loaded from the device. In Chassis or
            // one-to-one failover it overwrites the stored values with the forced ones.
            SetChannelFaultOptions(this.device.FailoverMode);

            // Gain knobs are hidden on both level panels. Only the main panel also hides all of
            // its knobs.
            OutputLevelPanel.HideGainKnobs = true;
            OutputLevelPanel.HideAllKnobs();
            OutputFailoverLevelPanel.HideGainKnobs = true;
            OutputLevelPanel.AdjustMeterHeight();
            OutputFailoverLevelPanel.AdjustMeterHeight();
            
            // Chassis mode children do not have control handle input
            // handling -- this must be done at the chassis level.
            if (device.FailoverMode == AmplifierFailoverMode.Chassis)
            {
                uxpDeviceControlInputPanel.RemoveControlHandleLogicEventType();
            }

            // Each control input is wrapped in a logic event proxy before the input panel receives
            // it. The output panels get ControlOutputs directly.
            List<DeviceControlInputLogicEventProxy> proxies = new List<DeviceControlInputLogicEventProxy>();
            // An empty ControlInputs collection gives an empty proxy list, and the input panel
            // still receives it.
            foreach (DeviceControlInput input in device.ControlInputs)
            {
                proxies.Add(new DeviceControlInputLogicEventProxy(input));
            }
            // The output panel gets the device's ControlOutputs collection here. SetEntityDetail
            // hands the same collection back to ApplyChanges.
            uxpDeviceControlInputPanel.SetControlDetail(device, proxies);
            uxpDeviceControlOutputPanel.SetControlDetail(device, device.ControlOutputs);
            // The test panel receives its outputs here. Its target device ids are set later, in
            // SetupLiveUserControls.
            testControlOutPanel.SetControlDetail(device.ControlOutputs);

            BuildNavBarItems();

            // The primary fault input grid is bound to the device itself. Its secondary
            // counterpart is bound to device.Secondary, and only in Chassis mode.
            faultInputMonitor.Device = device;
            // The fault input meters cover channels 1 to 4.
            faultInputMonitor.Channels.Add(new MeteredDigitalChannel(1, true));
            faultInputMonitor.Channels.Add(new MeteredDigitalChannel(2, true));
            faultInputMonitor.Channels.Add(new MeteredDigitalChannel(3, true));
            faultInputMonitor.Channels.Add(new MeteredDigitalChannel(4, true));

            // Add control state meter controls
            controlMonitorPrimary.Device = device;
            // Analog channels 1 to 4 come first. The digital rows labelled "1" to "4" follow on
            // channel numbers 5 to 8.
            controlMonitorPrimary.Channels.Add(new MeteredAnalogChannel(1, true));
            controlMonitorPrimary.Channels.Add(new MeteredAnalogChannel(2, true));
            controlMonitorPrimary.Channels.Add(new MeteredAnalogChannel(3, true));
            controlMonitorPrimary.Channels.Add(new MeteredAnalogChannel(4, true));
            // The first argument is the row label and the second is the metered channel number.
            // For example, the row shown as "3" reads channel 7.
            controlMonitorPrimary.Channels.Add(new MeteredDigitalChannel("1", 5, true));
            controlMonitorPrimary.Channels.Add(new MeteredDigitalChannel("2", 6, true));
            controlMonitorPrimary.Channels.Add(new MeteredDigitalChannel("3", 7, true));
            controlMonitorPrimary.Channels.Add(new MeteredDigitalChannel("4", 8, true));

            // Add secondary controls
            if (device.FailoverMode == AmplifierFailoverMode.Chassis)
            {
                // Chassis mode shows both secondary grids and retitles the fault options group. In
                // other modes these grids keep the hidden state set by the designer.
                groupBoxControlStateSecondary.Visible = true;
                panelChannelFaultOptions.GroupBoxChannelFaultOptions.Text = Resources.IdChannelFaultOptionsChassisOnly;

                // The secondary grid repeats the primary channel layout. It reads
                // device.Secondary, which must be non-null whenever the mode is Chassis.
                controlMonitorSecondary.Device = device.Secondary;
                controlMonitorSecondary.Channels.Add(new MeteredAnalogChannel(1, true));
                controlMonitorSecondary.Channels.Add(new MeteredAnalogChannel(2, true));
                controlMonitorSecondary.Channels.Add(new MeteredAnalogChannel(3, true));
                controlMonitorSecondary.Channels.Add(new MeteredAnalogChannel(4, true));
                controlMonitorSecondary.Channels.Add(new MeteredDigitalChannel("1", 5, true));
                controlMonitorSecondary.Channels.Add(new MeteredDigitalChannel("2", 6, true));
                controlMonitorSecondary.Channels.Add(new MeteredDigitalChannel("3", 7, true));
                controlMonitorSecondary.Channels.Add(new MeteredDigitalChannel("4", 8, true));

                // The secondary fault input grid also uses digital channels 1 to 4, the same as
                // the primary one.
                groupBoxChannelFaultInputsSecondary.Visible = true;
                faultInputMonitorSecondary.Device = device.Secondary;
                faultInputMonitorSecondary.Channels.Add(new MeteredDigitalChannel(1, true));
                faultInputMonitorSecondary.Channels.Add(new MeteredDigitalChannel(2, true));
                faultInputMonitorSecondary.Channels.Add(new MeteredDigitalChannel(3, true));
                faultInputMonitorSecondary.Channels.Add(new MeteredDigitalChannel(4, true));
            }

            // CobraNet checkbox
            cobraNetOutputCheckbox.Checked = device.CobraNetOutputEnabled;
            // The bundle number is derived from the device type and the saved Id, with the
            // argument 2 passed as given.
            bundleTextBox.Text = BundleAllocation.GetAllocatedBundleNumber(DeviceType.VO4e, device.Id, 2).ToString();
        }

        /// <summary>
        /// Enables or locks the per-channel fault options for a failover mode. A locked channel is
        /// forced to mute while the fault is active and not to reactivate when it clears. Channels
        /// 1 to 4 are always left enabled for FaultInputActiveHigh.
        /// </summary>
        private void SetChannelFaultOptions(AmplifierFailoverMode failoverMode)
        {
            // Standalone only sets Enabled and keeps whatever Checked values are loaded. So after
            // a Chassis lock, returning to Standalone frees the boxes but leaves mute ticked and
            // reactivate unticked until the user changes them.
            switch (failoverMode)
            {
                // Channel enabled

                case AmplifierFailoverMode.Standalone:
                    this.panelChannelFaultOptions.Chan1ActiveWhenFaultInputClears.Enabled = true;
                    this.panelChannelFaultOptions.Chan2ActiveWhenFaultInputClears.Enabled = true;
                    this.panelChannelFaultOptions.Chan3ActiveWhenFaultInputClears.Enabled = true;
                    this.panelChannelFaultOptions.Chan4ActiveWhenFaultInputClears.Enabled = true;

                    this.panelChannelFaultOptions.Chan1MuteWhileFaultActive.Enabled = true;
                    this.panelChannelFaultOptions.Chan2MuteWhileFaultActive.Enabled = true;
                    this.panelChannelFaultOptions.Chan3MuteWhileFaultActive.Enabled = true;
                    this.panelChannelFaultOptions.Chan4MuteWhileFaultActive.Enabled = true;
                    break;

                // In Chassis mode all four channels are locked. SetEntityDetail then saves mute =
                // true and reactivate = false for every channel.
                case AmplifierFailoverMode.Chassis:
                    // For example, a channel loaded with reactivate ticked and mute unticked shows
                    // reactivate unticked and mute ticked after this block, and neither box can be
                    // changed.
                    this.panelChannelFaultOptions.Chan1ActiveWhenFaultInputClears.Checked = false;
                    this.panelChannelFaultOptions.Chan1ActiveWhenFaultInputClears.Enabled = false;
                    this.panelChannelFaultOptions.Chan1MuteWhileFaultActive.Checked = true;
                    this.panelChannelFaultOptions.Chan1MuteWhileFaultActive.Enabled = false;

                    this.panelChannelFaultOptions.Chan2ActiveWhenFaultInputClears.Checked = false;
                    this.panelChannelFaultOptions.Chan2ActiveWhenFaultInputClears.Enabled = false;
                    this.panelChannelFaultOptions.Chan2MuteWhileFaultActive.Checked = true;
                    this.panelChannelFaultOptions.Chan2MuteWhileFaultActive.Enabled = false;

                    this.panelChannelFaultOptions.Chan3ActiveWhenFaultInputClears.Checked = false;
                    this.panelChannelFaultOptions.Chan3ActiveWhenFaultInputClears.Enabled = false;
                    this.panelChannelFaultOptions.Chan3MuteWhileFaultActive.Checked = true;
                    this.panelChannelFaultOptions.Chan3MuteWhileFaultActive.Enabled = false;

                    this.panelChannelFaultOptions.Chan4ActiveWhenFaultInputClears.Checked = false;
                    this.panelChannelFaultOptions.Chan4ActiveWhenFaultInputClears.Enabled = false;
                    this.panelChannelFaultOptions.Chan4MuteWhileFaultActive.Checked = true;
                    this.panelChannelFaultOptions.Chan4MuteWhileFaultActive.Enabled = false;
                    break;

                // One-to-one failover works in pairs. The failover checkbox at index 0 locks
                // channel 1, and the one at index 2 locks channel 3. Channels 2 and 4 are always
                // re-enabled.
                case AmplifierFailoverMode.One2One:
                    // For example, with failover box 0 ticked and box 2 unticked, channel 1 is
                    // locked to mute with no reactivate, while channels 2, 3 and 4 stay editable
                    // with their current ticks.
                    if (this.configPanel.GetFailoverCheckBoxValue(0))
                    {
                        this.panelChannelFaultOptions.Chan1ActiveWhenFaultInputClears.Checked = false;
                        this.panelChannelFaultOptions.Chan1ActiveWhenFaultInputClears.Enabled = false;
                        this.panelChannelFaultOptions.Chan1MuteWhileFaultActive.Checked = true;
                        this.panelChannelFaultOptions.Chan1MuteWhileFaultActive.Enabled = false;
                        // Channel 2 is enabled in both branches, so a box left locked by an
                        // earlier Chassis pass becomes editable again but keeps its forced tick.
                        this.panelChannelFaultOptions.Chan2ActiveWhenFaultInputClears.Enabled = true;
                        this.panelChannelFaultOptions.Chan2MuteWhileFaultActive.Enabled = true;
                    }
                    else
                    {
                        this.panelChannelFaultOptions.Chan1ActiveWhenFaultInputClears.Enabled = true;
                        this.panelChannelFaultOptions.Chan1MuteWhileFaultActive.Enabled = true;
                        this.panelChannelFaultOptions.Chan2ActiveWhenFaultInputClears.Enabled = true;
                        this.panelChannelFaultOptions.Chan2MuteWhileFaultActive.Enabled = true;
                    }

                    if (this.configPanel.GetFailoverCheckBoxValue(2))
                    {
                        this.panelChannelFaultOptions.Chan3ActiveWhenFaultInputClears.Checked = false;
                        this.panelChannelFaultOptions.Chan3ActiveWhenFaultInputClears.Enabled = false;
                        this.panelChannelFaultOptions.Chan3MuteWhileFaultActive.Checked = true;
                        this.panelChannelFaultOptions.Chan3MuteWhileFaultActive.Enabled = false;
                        this.panelChannelFaultOptions.Chan4ActiveWhenFaultInputClears.Enabled = true;
                        this.panelChannelFaultOptions.Chan4MuteWhileFaultActive.Enabled = true;
                    }
                    else
                    {
                        this.panelChannelFaultOptions.Chan3ActiveWhenFaultInputClears.Enabled = true;
                        this.panelChannelFaultOptions.Chan3MuteWhileFaultActive.Enabled = true;
                        this.panelChannelFaultOptions.Chan4ActiveWhenFaultInputClears.Enabled = true;
                        this.panelChannelFaultOptions.Chan4MuteWhileFaultActive.Enabled = true;
                    }
                    break;

                // Three-to-one and seven-to-one modes fall through here. They leave the enabled
                // and checked states as they were.
                default:
                    // Ending here with return has the same effect as break, because nothing
                    // follows the switch.
                    return;
            }
        }

        /// <summary>
        /// Maps the radio buttons to a mode. If none is checked, the result is StandAlone.
        /// </summary>
        private AmplifierFailoverMode GetCurrentFailoverMode()
        {
            // The buttons are tested in a fixed order, and the first checked button found decides
            // the mode.
            if (standAloneRadioButton.Checked) return AmplifierFailoverMode.Standalone;
            if (one2OneRadioButton.Checked) return AmplifierFailoverMode.One2One;
            if (three2OneRadioButton.Checked) return AmplifierFailoverMode.Three2One;
            if (sevenToOneRadioButton.Checked) return AmplifierFailoverMode.Seven2One;
            if (chassisRadioButton.Checked) return AmplifierFailoverMode.Chassis;

            return AmplifierFailoverMode.Standalone;
        }


        /// <summary>
        /// Writes the controls back in the order SetFormDetail read them, then applies the control
        /// panels and resolves the networked output receivers. Any value forced by
        /// SetChannelFaultOptions is saved as it is shown.
        /// </summary>
        public override void SetEntityDetail()
        {
            base.SetEntityDetail();
            this.device.PoE1FaultTriggersAlarm = this.poe1FaultTriggersAlarmCheckbox.Checked;
            this.device.PoE2FaultTriggersAlarm = this.poe2FaultTriggersAlarmCheckbox.Checked;
            this.device.Aux1FaultTriggersAlarm = this.aux1PowerFaultTriggersAlarmCheckBox.Checked;
            this.device.Aux2FaultTriggersAlarm = this.aux2PowerFaultTriggersAlarmCheckBox.Checked;

            this.device.OutputChannels[0].ReactivateWhenFaultInputClears = this.panelChannelFaultOptions.Chan1ActiveWhenFaultInputClears.Checked;
            this.device.OutputChannels[1].ReactivateWhenFaultInputClears = this.panelChannelFaultOptions.Chan2ActiveWhenFaultInputClears.Checked;
            this.device.OutputChannels[2].ReactivateWhenFaultInputClears = this.panelChannelFaultOptions.Chan3ActiveWhenFaultInputClears.Checked;
            this.device.OutputChannels[3].ReactivateWhenFaultInputClears = this.panelChannelFaultOptions.Chan4ActiveWhenFaultInputClears.Checked;

            this.device.OutputChannels[0].MuteWhileFaultActive = this.panelChannelFaultOptions.Chan1MuteWhileFaultActive.Checked;
            this.device.OutputChannels[1].MuteWhileFaultActive = this.panelChannelFaultOptions.Chan2MuteWhileFaultActive.Checked;
            this.device.OutputChannels[2].MuteWhileFaultActive = this.panelChannelFaultOptions.Chan3MuteWhileFaultActive.Checked;
            this.device.OutputChannels[3].MuteWhileFaultActive = this.panelChannelFaultOptions.Chan4MuteWhileFaultActive.Checked;

            // The active-high flags are saved from the user's ticks whatever the failover mode,
            // because no mode changes those boxes.
            this.device.OutputChannels[0].FaultInputActiveHigh = this.panelChannelFaultOptions.Chan1FaultInputActiveHigh.Checked;
            this.device.OutputChannels[1].FaultInputActiveHigh = this.panelChannelFaultOptions.Chan2FaultInputActiveHigh.Checked;
            this.device.OutputChannels[2].FaultInputActiveHigh = this.panelChannelFaultOptions.Chan3FaultInputActiveHigh.Checked;
            this.device.OutputChannels[3].FaultInputActiveHigh = this.panelChannelFaultOptions.Chan4FaultInputActiveHigh.Checked;

            // The control input and output panels are applied after the per-channel fault flags
            // have been written.
            uxpDeviceControlInputPanel.ApplyChanges();
            // The output panel applies with the same device and ControlOutputs pair it received on
            // load. After that, the networked output flag is stored before the receivers are
            // resolved, so the resolution sees the value just set.
            uxpDeviceControlOutputPanel.ApplyChanges(device, device.ControlOutputs);

            // Cobra Net

            device.CobraNetOutputEnabled = cobraNetOutputCheckbox.Checked;
            
            // Resolve COBRA Net connections
            Manager.NonTeltetiaCobraNetDeviceManager.ResolveCobraNetOutputReceivers(device, false);
        }

        /// <summary>
        /// Starts from the base result and can only turn it false. Messages from the input panel,
        /// the zone rules and the networked output check go into one list and are shown together.
        /// </summary>
        protected override bool ValidateFormDetails()
        {
            bool isValid = base.ValidateFormDetails();

            // This list holds plain strings. Zone messages are collected separately as
            // ValidationMessage objects and copied in after the loop.
            var validationErrors = new List<string>();

            // Check control handles for duplicates.
            foreach (var validationMessage in this.uxpDeviceControlInputPanel.PerformValidation(this.device))
            {
                validationErrors.Add(validationMessage.Message);
                isValid = false;
            }

            var validationErrorsZones = new List<ValidationMessage>();
            // Control output zone rules are checked only while failover is inactive. With failover
            // active, validationErrorsZones stays empty.
            if (!this.FailoverActive)
            {
                // The loop is bounded by ControlOutputs.Count and reads outputChannelDataSource
                // with the same index. The data source must therefore have at least as many rows
                // as there are control outputs.
                for (int i = 0; i < this.device.ControlOutputs.Count; i++)
                {
                    // By default, control output i is checked against the zone and emergency zone
                    // of output channel i. The branches below may replace them with the zones of
                    // the channel the paging activity points at.
                    Zone zone = this.outputChannelDataSource[i].Zone;
                    EmergencyZone emergencyZone = this.outputChannelDataSource[i].EmergencyZone;

                    // The as cast yields null for any logic event that is not a paging activity.
                    // The defaults from channel i are then used.
                    var activity = this.uxpDeviceControlOutputPanel.GetLogicEvent(i) as PagingActivityLogicEvent;
                    // Stays false unless the activity targets this amplifier, which includes the
                    // case where there is no paging activity.
                    bool isSameDevice = false;

                    // An activity whose DeviceTypeId is Empty is treated like no activity. The
                    // zones of channel i are kept and isSameDevice stays false.
                    if (activity != null && activity.DeviceTypeId != DeviceTypeId.Empty)
                    {
                        if (activity.IsSameDevice(this.device.GetDeviceTypeId()))
                        {
                            // This is set even when AudioChannelNumber is 0 or less, so the rule
                            // is told the zones belong to this amplifier in both cases.
                            isSameDevice = true;
                            if (activity.AudioChannelNumber > 0)
                            {
                                // AudioChannelNumber is 1-based, so channel 3 reads
                                // outputChannelDataSource[2]. A value of 0 or less keeps the zone
                                // of output i.
                                int index = activity.AudioChannelNumber - 1;
                                zone = this.outputChannelDataSource[index].Zone;
                                emergencyZone = this.outputChannelDataSource[index].EmergencyZone;
                            }
                        }
                        else
                        {
                            // For an activity on another device, the zones come from that device's
                            // channel in the World. A null channel keeps the defaults from this
                            // device.
                            DeviceAudioOutputChannel channel = activity.GetDeviceAudioOutputChannel(this.World);
                            if (channel != null)
                            {
                                zone = channel.Zone;
                                emergencyZone = channel.EmergencyZone;
                            }
                        }
                    }

                    // The output number passed is i + 1, so messages show outputs as 1..N.
                    // isSameDevice tells the rule whether the zones came from this amplifier.
                    ValidationRuleControlOutput.ValidateControlOutput(
                        this.device,
                        this.uxpDeviceControlOutputPanel.GetLogicEvent(i),
                        zone,
                        emergencyZone,
                        validationErrorsZones,
                        i + 1,
                        device.ControlOutputs[i].Name,
                        isSameDevice,
                        Teltetia.BusinessLayer.Project.Universe.EmergencyPriorityThreshold,
                        false);
                }
            }

            // Zone messages are appended after the control handle messages, and the window lists
            // them in that order.
            foreach (var validationMessage in validationErrorsZones)
            {
                validationErrors.Add(validationMessage.Message);
                isValid = false;
            }

            // Networked output needs at least one zone assigned, otherwise the error message is
            // added.
            if (cobraNetOutputCheckbox.Checked && !IsAnyZoneAssigned())
            {
                validationErrors.Add(Resources.IdCobraNetOutputEnabledRequiresZone);
                isValid = false;
            }

            // isValid can already be false from base validation with no message added here. In
            // that case no window is shown, and the result is still false.
            if (validationErrors.Count > 0)
            {
                // The window is modal. ShowDialog blocks until it is closed, and only then is the
                // result returned.
                var form = new FormValidationWindow(validationErrors);
                form.ShowDialog();
            }

            return isValid;
        }

        /// <summary>
        /// Points the test panel at the primary device, at the secondary device when there is one,
        /// and at the World. The base setup runs first.
        /// </summary>
        protected override void SetupLiveUserControls()
        {
            base.SetupLiveUserControls();

            // The live test panel targets the primary device. It also targets the secondary
            // whenever one exists, whatever the failover mode.
            testControlOutPanel.Device = device.GetDeviceTypeId();
            if (device.Secondary != null)
            {
                testControlOutPanel.SecondaryDevice = device
                                                          .Secondary
                                                          .GetDeviceTypeId();
            }
            // Replaces the WorldId of 0 set on the test panel in InitializeComponent.
            testControlOutPanel.WorldId = this.WorldId;
        }

        /// <summary>
        /// Passes an alarm checkbox change to the general change handling, in the same way as
        /// OnVO4eConfigChanged.
        /// </summary>
        private void faultTriggersAlarmCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            OnConfigGeneralChanged(sender, e);
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Uses the same device type and argument 2 as SetFormDetail, so the bundle shown after
        /// loading and after an id edit comes from the same calculation.
        /// </summary>
        private void OnDeviceIdChanged(object sender, EventArgs e)
        {
            // Here HexID from the id box is used instead of the saved Id. This keeps the shown
            // bundle in step with an id that has been edited but not yet saved.
            this.bundleTextBox.Text = BundleAllocation.GetAllocatedBundleNumber(DeviceType.VO4e, this.cbId.HexID, 2).ToString();
        }

        /// <summary>
        /// Opens the shared control handle dialog for this World. Any changes there are picked up
        /// by input validation.
        /// </summary>
        void OnManageControlHandleButtonClick(object sender, EventArgs e)
        {
            new ShowControlHandleDialogCommand(World).Execute();
        }

        /// <summary>
        /// Hooked to the checkbox's CheckedChanged in InitializeComponent. It therefore also runs
        /// when SetFormDetail loads a Checked value that differs from the current one, and that
        /// keeps the bundle fields' visibility in step with the loaded setting.
        /// </summary>
        private void OnEnableCobraNetOutputCheckboxChanged(object sender, EventArgs e)
        {
            OnConfigGeneralChanged(sender, e);

            // The bundle label and text box are visible only while networked output is enabled.
            // The text box is also read-only and disabled.
            if (cobraNetOutputCheckbox.Checked)
            {
                bundleLabel.Visible = true;
                bundleTextBox.Visible = true;
            }
            else
            {
                bundleLabel.Visible = false;
                bundleTextBox.Visible = false;
            }
        }

        /// <summary>
        /// Shared target for the two PoE alarm checkboxes and the fault options panel. Each of them
        /// reaches the general change handler through here.
        /// </summary>
        private void OnVO4eConfigChanged(object sender, EventArgs e)
        {
            OnConfigGeneralChanged(sender, e);
        }

        /// <summary>
        /// The channel fault options are re-evaluated from the radio buttons whenever a failover
        /// channel checkbox changes. The device's saved mode is not used here.
        /// </summary>
        private void OnFailoverChannelChanged(object sender, EventArgs e)
        {
            // Hooked to configPanel.FailoverChannelChanged in InitializeComponent, so ticking a
            // failover channel immediately locks or frees the matching fault options.
            this.SetChannelFaultOptions(this.GetCurrentFailoverMode());
        }

        /// <summary>
        /// Hooked to tabControl.SelectedPageChanged. e.Page is the page that has just been
        /// selected.
        /// </summary>
        private void OnTabControlIndexChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            // A live refresh happens only when the network is online, security is verified, the
            // dialog is live-controllable and the newly selected page is the fault monitoring tab.
            if ((NetworkService.Online) &&
                (NetworkService.IsSecurityVerified) &&
                ((e.Page == this.tabFaultMonitoring) && DialogIsLiveControllable()))
            {
                RefreshLiveControl();
            }
        }

        #endregion

        #endregion

        #region Implementation of metering interface

        /// <summary>
        /// Metering for this dialog targets the primary device's type id. The secondary grids read
        /// device.Secondary through their own Device property.
        /// </summary>
        protected override DeviceTypeId OnGetMeteringTargetDevice()
        {
            return device.GetDeviceTypeId();
        }

        /// <summary>
        /// Every sink registered here is unregistered in UnregisterMetering under the same
        /// Secondary != null test.
        /// </summary>
        protected override void RegisterMetering()
        {
            base.RegisterMetering();
            // On each grid the flag is set before its sink is registered.
            this.faultInputMonitor.RegisteredForMetering = true;
            MeteringService.RegisterMeteringSink(this.faultInputMonitor);

            this.controlMonitorPrimary.RegisteredForMetering = true;
            MeteringService.RegisterMeteringSink(this.controlMonitorPrimary);

            if (this.device.Secondary != null)
            {
                this.faultInputMonitorSecondary.RegisteredForMetering = true;
                MeteringService.RegisterMeteringSink(this.faultInputMonitorSecondary);

                this.controlMonitorSecondary.RegisteredForMetering = true;
                MeteringService.RegisterMeteringSink(this.controlMonitorSecondary);
            }
        }

        /// <summary>
        /// RegisteredForMetering is cleared on each grid before its sink is removed, in the same
        /// order as registration.
        /// </summary>
        protected override void UnregisterMetering()
        {
            base.UnregisterMetering();
            this.faultInputMonitor.RegisteredForMetering = false;
            MeteringService.UnregisterMeteringSink(this.faultInputMonitor);

            this.controlMonitorPrimary.RegisteredForMetering = false;
            MeteringService.UnregisterMeteringSink(this.controlMonitorPrimary);

            if (this.device.Secondary != null)
            {
                this.faultInputMonitorSecondary.RegisteredForMetering = false;
                MeteringService.UnregisterMeteringSink(this.faultInputMonitorSecondary);

                this.controlMonitorSecondary.RegisteredForMetering = false;
                MeteringService.UnregisterMeteringSink(this.controlMonitorSecondary);
            }
        }

        #endregion Implementation of metering interface

        protected override void ShowTestingTab()
        {
            base.ShowTestingTab();
            // Once the base class has shown the testing tab, the fault monitoring tab moves one
            // position earlier, from index n to n - 1.
            tabControl.TabPages.Move(tabControl.TabPages.IndexOf(tabFaultMonitoring) - 1, tabFaultMonitoring);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer component container when it is set, then always hands off to
            // the base disposal.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private PropertyTabButton propertyTabButton2;
        private PropertyTabPage propertyTabPage2;
        private Teltetia.Gui.Controls.DevicePanels.DeviceControlOutputPanel uxpDeviceControlOutputPanel;
        private Teltetia.Gui.Controls.DevicePanels.DeviceControlInputPanel uxpDeviceControlInputPanel;
        private DevExpress.XtraTab.XtraTabPage tabFaultMonitoring;
        /// <summary>
        /// Fault input grid for the primary unit, placed inside groupBox1 on the fault monitoring
        /// page.
        /// </summary>
        private Teltetia.Gui.Controls.IO_Monitoring.MeteredIOGridControl faultInputMonitor;
        private System.Windows.Forms.GroupBox groupBox1;
        private PropertyTabButton propertyTabButton3;
        private PropertyTabPage ptpControlState;
        private System.Windows.Forms.GroupBox groupBoxControlStatePrimary;
        private Controls.IO_Monitoring.MeteredIOGridControl controlMonitorPrimary;
        private TestControlOutPanel testControlOutPanel;
        private PropertyTabButton propertyTabButton4;
        private PropertyTabButton propertyTabButton5;
        private System.Windows.Forms.Button manageControlHandleButton;
        private PropertyTabButton propertyTabButton6;
        private PropertyTabButton propertyTabButton7;
        private PropertyTabButton propertyTabButton8;
        private System.Windows.Forms.GroupBox groupBoxControlStateSecondary;
        private Controls.IO_Monitoring.MeteredIOGridControl controlMonitorSecondary;
        private PropertyTabButton propertyTabButton9;
        /// <summary>
        /// Flow panel on the control state page. It holds testControlOutPanel first, and LayoutForm
        /// then adds the primary and secondary control state boxes after it.
        /// </summary>
        private System.Windows.Forms.FlowLayoutPanel panelControlOutputTesting;
        private PropertyTabButton propertyTabButton10;
        private PropertyTabButton propertyTabButton11;
        private System.Windows.Forms.GroupBox groupBoxChannelFaultInputsSecondary;
        /// <summary>
        /// Fault input grid for the secondary unit. Its group box is hidden by the designer and
        /// shown only in Chassis mode.
        /// </summary>
        private Controls.IO_Monitoring.MeteredIOGridControl faultInputMonitorSecondary;
        private PropertyTabButton propertyTabButton12;
        private PropertyTabButton propertyTabButton13;
        private GroupBox groupBoxCobraNetOutput;
        private CheckBox cobraNetOutputCheckbox;
        private Label bundleLabel;
        /// <summary>
        /// Read-only, disabled and hidden by the designer. It is shown together with bundleLabel
        /// only while the networked output checkbox is ticked.
        /// </summary>
        private TextBox bundleTextBox;
        private GroupBox groupBox2;

        /// <summary>
        /// Creates this dialog's own controls and sets layout properties on the inherited ones,
        /// such as configPanel, optionsTabPage and tabControl. It also wires the handlers for
        /// failover channel changes, tab changes, the PoE alarm and networked output checkboxes and
        /// the control handle button, and adds the fault monitoring page to the main tab control.
        /// Layout is suspended at the start and resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.propertyTabButton2 = new Teltetia.Gui.Base.PropertyTabButton();
            this.propertyTabPage2 = new Teltetia.Gui.Base.PropertyTabPage();
            this.uxpDeviceControlOutputPanel = new Teltetia.Gui.Controls.DevicePanels.DeviceControlOutputPanel();
            this.manageControlHandleButton = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.uxpDeviceControlInputPanel = new Teltetia.Gui.Controls.DevicePanels.DeviceControlInputPanel();
            this.tabFaultMonitoring = new DevExpress.XtraTab.XtraTabPage();
            this.groupBoxChannelFaultInputsSecondary = new System.Windows.Forms.GroupBox();
            this.faultInputMonitorSecondary = new Teltetia.Gui.Controls.IO_Monitoring.MeteredIOGridControl();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.faultInputMonitor = new Teltetia.Gui.Controls.IO_Monitoring.MeteredIOGridControl();
            this.propertyTabButton3 = new Teltetia.Gui.Base.PropertyTabButton();
            this.propertyTabButton4 = new Teltetia.Gui.Base.PropertyTabButton();
            this.ptpControlState = new Teltetia.Gui.Base.PropertyTabPage();
            this.panelControlOutputTesting = new System.Windows.Forms.FlowLayoutPanel();
            this.testControlOutPanel = new Teltetia.Gui.Controls.LiveControl.TestControlOutPanel();
            this.controlMonitorPrimary = new Teltetia.Gui.Controls.IO_Monitoring.MeteredIOGridControl();
            this.controlMonitorSecondary = new Teltetia.Gui.Controls.IO_Monitoring.MeteredIOGridControl();
            this.groupBoxControlStatePrimary = new System.Windows.Forms.GroupBox();
            this.groupBoxControlStateSecondary = new System.Windows.Forms.GroupBox();
            this.propertyTabButton5 = new Teltetia.Gui.Base.PropertyTabButton();
            this.propertyTabButton6 = new Teltetia.Gui.Base.PropertyTabButton();
            this.propertyTabButton7 = new Teltetia.Gui.Base.PropertyTabButton();
            this.propertyTabButton8 = new Teltetia.Gui.Base.PropertyTabButton();
            this.propertyTabButton9 = new Teltetia.Gui.Base.PropertyTabButton();
            this.propertyTabButton10 = new Teltetia.Gui.Base.PropertyTabButton();
            this.propertyTabButton11 = new Teltetia.Gui.Base.PropertyTabButton();
            this.propertyTabButton12 = new Teltetia.Gui.Base.PropertyTabButton();
            this.propertyTabButton13 = new Teltetia.Gui.Base.PropertyTabButton();
            this.panelCobraNetOutput = new System.Windows.Forms.Panel();
            this.groupBoxCobraNetOutput = new System.Windows.Forms.GroupBox();
            this.cobraNetOutputCheckbox = new System.Windows.Forms.CheckBox();
            this.bundleLabel = new System.Windows.Forms.Label();
            this.bundleTextBox = new System.Windows.Forms.TextBox();
            this.panelChannelFaultOptions = new Teltetia.Gui.Controls.VO4ePanelChannelFaultOptions();
            this.failoverOptionsGroupBox.SuspendLayout();
            this.optionsTabPage.SuspendLayout();
            this.channelGroundFaultOptionsGroupBox.SuspendLayout();
            this.generalFaultOptionsGroupBox.SuspendLayout();
            this.panelGroundFaultOptions.SuspendLayout();
            this.impedanceTabPage.SuspendLayout();
            this.tabLiveControl.SuspendLayout();
            this.liveControlPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.propertyTabPage1.SuspendLayout();
            this.propertyTabPage2.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tabFaultMonitoring.SuspendLayout();
            this.groupBoxChannelFaultInputsSecondary.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.ptpControlState.SuspendLayout();
            this.panelControlOutputTesting.SuspendLayout();
            this.groupBoxControlStatePrimary.SuspendLayout();
            this.groupBoxControlStateSecondary.SuspendLayout();
            this.panelCobraNetOutput.SuspendLayout();
            this.groupBoxCobraNetOutput.SuspendLayout();
            this.SuspendLayout();
            // 
            // eldAssignmentControl
            // 
            this.eldAssignmentControl.Size = new System.Drawing.Size(1160, 653);
            this.eldAssignmentControl.SupportELD = true;
            // 
            // delayPanel
            // 
            this.delayPanel.Size = new System.Drawing.Size(1010, 585);
            // 
            // tabFailoverAlarmsAndLogging
            // 
            this.tabFailoverAlarmsAndLogging.Appearance.PageClient.BackColor = System.Drawing.SystemColors.Control;
            this.tabFailoverAlarmsAndLogging.Appearance.PageClient.Options.UseBackColor = true;
            this.tabFailoverAlarmsAndLogging.Size = new System.Drawing.Size(1166, 743);
            // 
            // tabAnalogInputs
            // 
            this.tabAnalogInputs.Appearance.PageClient.BackColor = System.Drawing.SystemColors.Control;
            this.tabAnalogInputs.Appearance.PageClient.Options.UseBackColor = true;
            this.tabAnalogInputs.Size = new System.Drawing.Size(1166, 659);
            // 
            // configPanel
            // 
            this.configPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.configPanel.Size = new System.Drawing.Size(1069, 504);
            this.configPanel.FailoverChannelChanged += new System.EventHandler(this.OnFailoverChannelChanged);
            // 
            // outputLevelPanel
            // 
            this.outputLevelPanel.OutputMeterHeadroom = 18D;
            this.outputLevelPanel.OutputMeterMaximum = 18D;
            this.outputLevelPanel.Size = new System.Drawing.Size(1160, 653);
            // 
            // failoverOptionsGroupBox
            // 
            this.failoverOptionsGroupBox.Size = new System.Drawing.Size(1065, 50);
            // 
            // optionsTabPage
            // 
            this.optionsTabPage.Controls.Add(this.panelCobraNetOutput);
            this.optionsTabPage.Controls.Add(this.panelChannelFaultOptions);
            this.optionsTabPage.Size = new System.Drawing.Size(1077, 680);
            this.optionsTabPage.Controls.SetChildIndex(this.failoverOptionsGroupBox, 0);
            this.optionsTabPage.Controls.SetChildIndex(this.panel1, 0);
            this.optionsTabPage.Controls.SetChildIndex(this.generalFaultOptionsGroupBox, 0);
            this.optionsTabPage.Controls.SetChildIndex(this.panelGroundFaultOptions, 0);
            this.optionsTabPage.Controls.SetChildIndex(this.panel2, 0);
            this.optionsTabPage.Controls.SetChildIndex(this.panelChannelFaultOptions, 0);
            this.optionsTabPage.Controls.SetChildIndex(this.panelCobraNetOutput, 0);
            // 
            // channelGroundFaultOptionsGroupBox
            // 
            this.channelGroundFaultOptionsGroupBox.Size = new System.Drawing.Size(1065, 70);
            this.channelGroundFaultOptionsGroupBox.TabIndex = 0;
            // 
            // generalFaultOptionsGroupBox
            // 
            this.generalFaultOptionsGroupBox.Size = new System.Drawing.Size(1065, 115);
            // 
            // poe1FaultTriggersAlarmCheckbox
            // 
            this.poe1FaultTriggersAlarmCheckbox.Visible = true;
            this.poe1FaultTriggersAlarmCheckbox.CheckedChanged += new System.EventHandler(this.OnVO4eConfigChanged);
            // 
            // poe2FaultTriggersAlarmCheckbox
            // 
            this.poe2FaultTriggersAlarmCheckbox.Visible = true;
            this.poe2FaultTriggersAlarmCheckbox.CheckedChanged += new System.EventHandler(this.OnVO4eConfigChanged);
            // 
            // aux1PowerFaultTriggersAlarmCheckBox
            // 
            this.aux1PowerFaultTriggersAlarmCheckBox.Location = new System.Drawing.Point(306, 22);
            // 
            // eldTriggersFailoverFaultCheckbox
            // 
            this.eldTriggersFailoverFaultCheckbox.Location = new System.Drawing.Point(15, 68);
            // 
            // aux2PowerFaultTriggersAlarmCheckBox
            // 
            this.aux2PowerFaultTriggersAlarmCheckBox.Location = new System.Drawing.Point(306, 45);
            // 
            // panel1
            // 
            this.panel1.Size = new System.Drawing.Size(1065, 6);
            // 
            // panelGroundFaultOptions
            // 
            this.panelGroundFaultOptions.Size = new System.Drawing.Size(1065, 76);
            // 
            // panel2
            // 
            this.panel2.Size = new System.Drawing.Size(1065, 6);
            this.panel2.TabIndex = 6;
            // 
            // impedanceTabPage
            // 
            this.impedanceTabPage.Size = new System.Drawing.Size(1166, 659);
            this.impedanceTabPage.Controls.SetChildIndex(this.deviceImpedanceMonitoringPanel, 0);
            // 
            // deviceImpedanceMonitoringPanel
            // 
            this.deviceImpedanceMonitoringPanel.Size = new System.Drawing.Size(1160, 653);
            // 
            // impedanceMonitoringFaultTriggersFailoverCheckBox
            // 
            this.impedanceMonitoringFaultTriggersFailoverCheckBox.Text = "Impedance Monitoring Fault Triggers Failover";
            // 
            // softOverloadDetectionCheckBox
            // 
            this.softOverloadDetectionCheckBox.Size = new System.Drawing.Size(177, 17);
            this.softOverloadDetectionCheckBox.Text = "Enable Soft Overload Detection";
            // 
            // tabAlarmsAndLogging
            // 
            this.tabAlarmsAndLogging.Appearance.PageClient.BackColor = System.Drawing.SystemColors.Control;
            this.tabAlarmsAndLogging.Appearance.PageClient.Options.UseBackColor = true;
            this.tabAlarmsAndLogging.Size = new System.Drawing.Size(1166, 659);
            // 
            // tabLiveControl
            // 
            this.tabLiveControl.Appearance.PageClient.BackColor = System.Drawing.SystemColors.Control;
            this.tabLiveControl.Appearance.PageClient.Options.UseBackColor = true;
            this.tabLiveControl.Size = new System.Drawing.Size(1166, 659);
            // 
            // propertyTabControl2
            // 
            this.propertyTabControl2.Size = new System.Drawing.Size(1012, 653);
            this.propertyTabControl2.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.ptpControlState});
            // 
            // gradientUserControl6
            // 
            this.gradientUserControl6.EndColor = System.Drawing.Color.SteelBlue;
            this.gradientUserControl6.Size = new System.Drawing.Size(144, 653);
            this.gradientUserControl6.StartColor = System.Drawing.Color.Azure;
            // 
            // liveControlPanel
            // 
            this.liveControlPanel.Size = new System.Drawing.Size(1166, 659);
            // 
            // fillerPanel
            // 
            this.fillerPanel.Size = new System.Drawing.Size(4, 653);
            // 
            // tabControl
            // 
            this.tabControl.SelectedTabPage = this.tabFailoverAlarmsAndLogging;
            this.tabControl.Size = new System.Drawing.Size(1174, 771);
            this.tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabFaultMonitoring});
            this.tabControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.OnTabControlIndexChanged);
            this.tabControl.Controls.SetChildIndex(this.impedanceTabPage, 0);
            this.tabControl.Controls.SetChildIndex(this.tabFaultMonitoring, 0);
            this.tabControl.Controls.SetChildIndex(this.tabAnalogInputs, 0);
            this.tabControl.Controls.SetChildIndex(this.tabFailoverAlarmsAndLogging, 0);
            this.tabControl.Controls.SetChildIndex(this.tabAlarmsAndLogging, 0);
            this.tabControl.Controls.SetChildIndex(this.tabLiveControl, 0);
            this.tabControl.Controls.SetChildIndex(this.tabMain, 0);
            // 
            // tabMain
            // 
            this.tabMain.Appearance.PageClient.BackColor = System.Drawing.SystemColors.Control;
            this.tabMain.Appearance.PageClient.Options.UseBackColor = true;
            this.tabMain.Size = new System.Drawing.Size(1166, 743);
            // 
            // propertyTabControl1
            // 
            this.propertyTabControl1.Size = new System.Drawing.Size(1160, 682);
            this.propertyTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.propertyTabPage2});
            // 
            // propertyTabPage1
            // 
            this.propertyTabPage1.Size = new System.Drawing.Size(1077, 680);
            // 
            // propertyTabButton1
            // 
            this.propertyTabButton1.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.propertyTabButton1.FlatAppearance.BorderSize = 0;
            this.propertyTabButton1.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.propertyTabButton1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.propertyTabButton1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            // 
            // deviceNameTextBox
            // 
            this.deviceNameTextBox.Size = new System.Drawing.Size(260, 20);
            // 
            // cbId
            // 
            this.cbId.Location = new System.Drawing.Point(953, 23);
            this.cbId.Size = new System.Drawing.Size(200, 21);
            // 
            // descriptionTextBox
            // 
            this.descriptionTextBox.Location = new System.Drawing.Point(275, 23);
            this.descriptionTextBox.Size = new System.Drawing.Size(668, 20);
            // 
            // propertyTabButton2
            // 
            this.propertyTabButton2.Appearance = System.Windows.Forms.Appearance.Button;
            this.propertyTabButton2.BackColor = System.Drawing.Color.Transparent;
            this.propertyTabButton2.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.propertyTabButton2.FlatAppearance.BorderSize = 0;
            this.propertyTabButton2.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.propertyTabButton2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.propertyTabButton2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            this.propertyTabButton2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.propertyTabButton2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.propertyTabButton2.Location = new System.Drawing.Point(2, 126);
            this.propertyTabButton2.Name = "propertyTabButton2";
            this.propertyTabButton2.Size = new System.Drawing.Size(75, 60);
            this.propertyTabButton2.TabIndex = 1;
            this.propertyTabButton2.Text = "IdControl";
            this.propertyTabButton2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton2.UseVisualStyleBackColor = false;
            // 
            // propertyTabPage2
            // 
            this.propertyTabPage2.Controls.Add(this.uxpDeviceControlOutputPanel);
            this.propertyTabPage2.Controls.Add(this.manageControlHandleButton);
            this.propertyTabPage2.Controls.Add(this.groupBox2);
            this.propertyTabPage2.Name = "propertyTabPage2";
            this.propertyTabPage2.NavFlatButton = this.propertyTabButton2;
            this.propertyTabPage2.NavIconId = null;
            this.propertyTabPage2.NavTextId = "IdControl";
            this.propertyTabPage2.Padding = new System.Windows.Forms.Padding(6, 10, 6, 6);
            this.propertyTabPage2.Size = new System.Drawing.Size(1077, 655);
            // 
            // uxpDeviceControlOutputPanel
            // 
            this.uxpDeviceControlOutputPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
            this.uxpDeviceControlOutputPanel.Location = new System.Drawing.Point(6, 147);
            this.uxpDeviceControlOutputPanel.Margin = new System.Windows.Forms.Padding(0);
            this.uxpDeviceControlOutputPanel.Name = "uxpDeviceControlOutputPanel";
            this.uxpDeviceControlOutputPanel.ShowChannelActive = true;
            this.uxpDeviceControlOutputPanel.Size = new System.Drawing.Size(1065, 130);
            this.uxpDeviceControlOutputPanel.TabIndex = 3;
            // 
            // manageControlHandleButton
            // 
            this.manageControlHandleButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.manageControlHandleButton.Location = new System.Drawing.Point(923, 283);
            this.manageControlHandleButton.Margin = new System.Windows.Forms.Padding(3, 8, 3, 3);
            this.manageControlHandleButton.Name = "manageControlHandleButton";
            this.manageControlHandleButton.Size = new System.Drawing.Size(140, 23);
            this.manageControlHandleButton.TabIndex = 5;
            this.manageControlHandleButton.Text = "IdManageControlHandles";
            this.manageControlHandleButton.UseVisualStyleBackColor = true;
            this.manageControlHandleButton.Click += new System.EventHandler(this.OnManageControlHandleButtonClick);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.uxpDeviceControlInputPanel);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox2.Location = new System.Drawing.Point(6, 10);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(8);
            this.groupBox2.Size = new System.Drawing.Size(1065, 134);
            this.groupBox2.TabIndex = 6;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "IdControlInputs";
            // 
            // uxpDeviceControlInputPanel
            // 
            this.uxpDeviceControlInputPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uxpDeviceControlInputPanel.Entity = null;
            this.uxpDeviceControlInputPanel.Location = new System.Drawing.Point(8, 22);
            this.uxpDeviceControlInputPanel.Margin = new System.Windows.Forms.Padding(0);
            this.uxpDeviceControlInputPanel.Name = "uxpDeviceControlInputPanel";
            this.uxpDeviceControlInputPanel.Size = new System.Drawing.Size(1049, 104);
            this.uxpDeviceControlInputPanel.TabIndex = 4;
            this.uxpDeviceControlInputPanel.UseControlHandleEvent = true;
            this.uxpDeviceControlInputPanel.VI6DeviceInputChannelPanel = null;
            // 
            // tabFaultMonitoring
            // 
            this.tabFaultMonitoring.Appearance.PageClient.BackColor = System.Drawing.SystemColors.Control;
            this.tabFaultMonitoring.Appearance.PageClient.Options.UseBackColor = true;
            this.tabFaultMonitoring.Controls.Add(this.groupBoxChannelFaultInputsSecondary);
            this.tabFaultMonitoring.Controls.Add(this.groupBox1);
            this.tabFaultMonitoring.Name = "tabFaultMonitoring";
            this.tabFaultMonitoring.Size = new System.Drawing.Size(1166, 718);
            this.tabFaultMonitoring.Text = "IdFaultMonitoring";
            // 
            // groupBoxChannelFaultInputsSecondary
            // 
            this.groupBoxChannelFaultInputsSecondary.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxChannelFaultInputsSecondary.Controls.Add(this.faultInputMonitorSecondary);
            this.groupBoxChannelFaultInputsSecondary.Location = new System.Drawing.Point(3, 146);
            this.groupBoxChannelFaultInputsSecondary.Name = "groupBoxChannelFaultInputsSecondary";
            this.groupBoxChannelFaultInputsSecondary.Padding = new System.Windows.Forms.Padding(10);
            this.groupBoxChannelFaultInputsSecondary.Size = new System.Drawing.Size(1160, 137);
            this.groupBoxChannelFaultInputsSecondary.TabIndex = 4;
            this.groupBoxChannelFaultInputsSecondary.TabStop = false;
            this.groupBoxChannelFaultInputsSecondary.Text = "IdFailoverChannelFaultInputs";
            this.groupBoxChannelFaultInputsSecondary.Visible = false;
            // 
            // faultInputMonitorSecondary
            // 
            this.faultInputMonitorSecondary.ChannelColumnLeftAligned = false;
            this.faultInputMonitorSecondary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.faultInputMonitorSecondary.Location = new System.Drawing.Point(10, 24);
            this.faultInputMonitorSecondary.Name = "faultInputMonitorSecondary";
            this.faultInputMonitorSecondary.Size = new System.Drawing.Size(1140, 103);
            this.faultInputMonitorSecondary.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.faultInputMonitor);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(10);
            this.groupBox1.Size = new System.Drawing.Size(1160, 137);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "IdChannelFaultInputs";
            // 
            // faultInputMonitor
            // 
            this.faultInputMonitor.ChannelColumnLeftAligned = false;
            this.faultInputMonitor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.faultInputMonitor.Location = new System.Drawing.Point(10, 24);
            this.faultInputMonitor.Name = "faultInputMonitor";
            this.faultInputMonitor.Size = new System.Drawing.Size(1140, 103);
            this.faultInputMonitor.TabIndex = 0;
            // 
            // propertyTabButton3
            // 
            this.propertyTabButton3.Appearance = System.Windows.Forms.Appearance.Button;
            this.propertyTabButton3.BackColor = System.Drawing.Color.Transparent;
            this.propertyTabButton3.Checked = true;
            this.propertyTabButton3.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.propertyTabButton3.FlatAppearance.BorderSize = 0;
            this.propertyTabButton3.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.propertyTabButton3.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.propertyTabButton3.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            this.propertyTabButton3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.propertyTabButton3.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.propertyTabButton3.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.propertyTabButton3.Location = new System.Drawing.Point(434, 2);
            this.propertyTabButton3.Name = "propertyTabButton3";
            this.propertyTabButton3.Size = new System.Drawing.Size(70, 60);
            this.propertyTabButton3.TabIndex = 6;
            this.propertyTabButton3.TabStop = true;
            this.propertyTabButton3.Text = "IdOutput";
            this.propertyTabButton3.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton3.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton3.UseVisualStyleBackColor = false;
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
            this.propertyTabButton4.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.propertyTabButton4.Location = new System.Drawing.Point(434, 2);
            this.propertyTabButton4.Name = "propertyTabButton4";
            this.propertyTabButton4.Size = new System.Drawing.Size(70, 60);
            this.propertyTabButton4.TabIndex = 7;
            this.propertyTabButton4.Text = "IdControl";
            this.propertyTabButton4.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton4.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton4.UseVisualStyleBackColor = false;
            // 
            // ptpControlState
            // 
            this.ptpControlState.Controls.Add(this.panelControlOutputTesting);
            this.ptpControlState.Name = "ptpControlState";
            this.ptpControlState.NavFlatButton = this.propertyTabButton4;
            this.ptpControlState.NavIconId = null;
            this.ptpControlState.NavTextId = "IdControl";
            this.ptpControlState.Padding = new System.Windows.Forms.Padding(3);
            this.ptpControlState.Size = new System.Drawing.Size(1010, 644);
            // 
            // panelControlOutputTesting
            // 
            this.panelControlOutputTesting.Controls.Add(this.testControlOutPanel);
            this.panelControlOutputTesting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControlOutputTesting.Location = new System.Drawing.Point(3, 3);
            this.panelControlOutputTesting.Name = "panelControlOutputTesting";
            this.panelControlOutputTesting.Size = new System.Drawing.Size(1004, 638);
            this.panelControlOutputTesting.TabIndex = 8;
            // 
            // testControlOutPanel
            // 
            this.testControlOutPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
            this.testControlOutPanel.Location = new System.Drawing.Point(0, 0);
            this.testControlOutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.testControlOutPanel.Name = "testControlOutPanel";
            this.testControlOutPanel.Size = new System.Drawing.Size(998, 156);
            this.testControlOutPanel.TabIndex = 5;
            this.testControlOutPanel.WorldId = ((ushort)(0));
            // 
            // controlMonitorPrimary
            // 
            this.controlMonitorPrimary.ChannelColumnLeftAligned = false;
            this.controlMonitorPrimary.Dock = System.Windows.Forms.DockStyle.Top;
            this.controlMonitorPrimary.Location = new System.Drawing.Point(3, 16);
            this.controlMonitorPrimary.Name = "controlMonitorPrimary";
            this.controlMonitorPrimary.Padding = new System.Windows.Forms.Padding(10);
            this.controlMonitorPrimary.Size = new System.Drawing.Size(992, 205);
            this.controlMonitorPrimary.TabIndex = 1;
            // 
            // controlMonitorSecondary
            // 
            this.controlMonitorSecondary.ChannelColumnLeftAligned = false;
            this.controlMonitorSecondary.Dock = System.Windows.Forms.DockStyle.Top;
            this.controlMonitorSecondary.Location = new System.Drawing.Point(3, 16);
            this.controlMonitorSecondary.Name = "controlMonitorSecondary";
            this.controlMonitorSecondary.Padding = new System.Windows.Forms.Padding(10);
            this.controlMonitorSecondary.Size = new System.Drawing.Size(992, 205);
            this.controlMonitorSecondary.TabIndex = 1;
            // 
            // groupBoxControlStatePrimary
            // 
            this.groupBoxControlStatePrimary.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxControlStatePrimary.Controls.Add(this.controlMonitorPrimary);
            this.groupBoxControlStatePrimary.Location = new System.Drawing.Point(0, 0);
            this.groupBoxControlStatePrimary.Margin = new System.Windows.Forms.Padding(0);
            this.groupBoxControlStatePrimary.Name = "groupBoxControlStatePrimary";
            this.groupBoxControlStatePrimary.Size = new System.Drawing.Size(998, 224);
            this.groupBoxControlStatePrimary.TabIndex = 6;
            this.groupBoxControlStatePrimary.TabStop = false;
            this.groupBoxControlStatePrimary.Text = "IdControlState";
            // 
            // groupBoxControlStateSecondary
            // 
            this.groupBoxControlStateSecondary.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxControlStateSecondary.Controls.Add(this.controlMonitorSecondary);
            this.groupBoxControlStateSecondary.Location = new System.Drawing.Point(0, 224);
            this.groupBoxControlStateSecondary.Margin = new System.Windows.Forms.Padding(0);
            this.groupBoxControlStateSecondary.Name = "groupBoxControlStateSecondary";
            this.groupBoxControlStateSecondary.Size = new System.Drawing.Size(998, 224);
            this.groupBoxControlStateSecondary.TabIndex = 7;
            this.groupBoxControlStateSecondary.TabStop = false;
            this.groupBoxControlStateSecondary.Text = "IdFailoverControlState";
            this.groupBoxControlStateSecondary.Visible = false;
            // 
            // propertyTabButton5
            // 
            this.propertyTabButton5.Appearance = System.Windows.Forms.Appearance.Button;
            this.propertyTabButton5.BackColor = System.Drawing.Color.Transparent;
            this.propertyTabButton5.Checked = true;
            this.propertyTabButton5.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.propertyTabButton5.FlatAppearance.BorderSize = 0;
            this.propertyTabButton5.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.propertyTabButton5.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.propertyTabButton5.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            this.propertyTabButton5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.propertyTabButton5.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.propertyTabButton5.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.propertyTabButton5.Location = new System.Drawing.Point(578, 2);
            this.propertyTabButton5.Name = "propertyTabButton5";
            this.propertyTabButton5.Size = new System.Drawing.Size(70, 60);
            this.propertyTabButton5.TabIndex = 8;
            this.propertyTabButton5.TabStop = true;
            this.propertyTabButton5.Text = "New Page";
            this.propertyTabButton5.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton5.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton5.UseVisualStyleBackColor = false;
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
            this.propertyTabButton6.Location = new System.Drawing.Point(578, 2);
            this.propertyTabButton6.Name = "propertyTabButton6";
            this.propertyTabButton6.Size = new System.Drawing.Size(70, 60);
            this.propertyTabButton6.TabIndex = 8;
            this.propertyTabButton6.Text = "New Page";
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
            this.propertyTabButton7.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.propertyTabButton7.Location = new System.Drawing.Point(578, 2);
            this.propertyTabButton7.Name = "propertyTabButton7";
            this.propertyTabButton7.Size = new System.Drawing.Size(70, 60);
            this.propertyTabButton7.TabIndex = 8;
            this.propertyTabButton7.Text = "New Page";
            this.propertyTabButton7.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton7.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton7.UseVisualStyleBackColor = false;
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
            this.propertyTabButton8.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.propertyTabButton8.Location = new System.Drawing.Point(650, 2);
            this.propertyTabButton8.Name = "propertyTabButton8";
            this.propertyTabButton8.Size = new System.Drawing.Size(70, 60);
            this.propertyTabButton8.TabIndex = 9;
            this.propertyTabButton8.Text = "New Page";
            this.propertyTabButton8.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton8.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton8.UseVisualStyleBackColor = false;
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
            this.propertyTabButton9.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.propertyTabButton9.Location = new System.Drawing.Point(506, 2);
            this.propertyTabButton9.Name = "propertyTabButton9";
            this.propertyTabButton9.Size = new System.Drawing.Size(70, 60);
            this.propertyTabButton9.TabIndex = 8;
            this.propertyTabButton9.Text = "New Page";
            this.propertyTabButton9.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton9.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton9.UseVisualStyleBackColor = false;
            // 
            // propertyTabButton10
            // 
            this.propertyTabButton10.Appearance = System.Windows.Forms.Appearance.Button;
            this.propertyTabButton10.BackColor = System.Drawing.Color.Transparent;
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
            this.propertyTabButton10.Text = "New Page";
            this.propertyTabButton10.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton10.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton10.UseVisualStyleBackColor = false;
            // 
            // propertyTabButton11
            // 
            this.propertyTabButton11.Appearance = System.Windows.Forms.Appearance.Button;
            this.propertyTabButton11.BackColor = System.Drawing.Color.Transparent;
            this.propertyTabButton11.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.propertyTabButton11.FlatAppearance.BorderSize = 0;
            this.propertyTabButton11.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.propertyTabButton11.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.propertyTabButton11.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            this.propertyTabButton11.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.propertyTabButton11.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.propertyTabButton11.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.propertyTabButton11.Location = new System.Drawing.Point(506, 2);
            this.propertyTabButton11.Name = "propertyTabButton11";
            this.propertyTabButton11.Size = new System.Drawing.Size(70, 60);
            this.propertyTabButton11.TabIndex = 8;
            this.propertyTabButton11.Text = "New Page";
            this.propertyTabButton11.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton11.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton11.UseVisualStyleBackColor = false;
            // 
            // propertyTabButton12
            // 
            this.propertyTabButton12.Appearance = System.Windows.Forms.Appearance.Button;
            this.propertyTabButton12.BackColor = System.Drawing.Color.Transparent;
            this.propertyTabButton12.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.propertyTabButton12.FlatAppearance.BorderSize = 0;
            this.propertyTabButton12.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.propertyTabButton12.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.propertyTabButton12.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            this.propertyTabButton12.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.propertyTabButton12.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.propertyTabButton12.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.propertyTabButton12.Location = new System.Drawing.Point(506, 2);
            this.propertyTabButton12.Name = "propertyTabButton12";
            this.propertyTabButton12.Size = new System.Drawing.Size(70, 60);
            this.propertyTabButton12.TabIndex = 8;
            this.propertyTabButton12.Text = "New Page";
            this.propertyTabButton12.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton12.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton12.UseVisualStyleBackColor = false;
            // 
            // propertyTabButton13
            // 
            this.propertyTabButton13.Appearance = System.Windows.Forms.Appearance.Button;
            this.propertyTabButton13.BackColor = System.Drawing.Color.Transparent;
            this.propertyTabButton13.Checked = true;
            this.propertyTabButton13.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.propertyTabButton13.FlatAppearance.BorderSize = 0;
            this.propertyTabButton13.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.propertyTabButton13.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.propertyTabButton13.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            this.propertyTabButton13.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.propertyTabButton13.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.propertyTabButton13.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.propertyTabButton13.Location = new System.Drawing.Point(506, 2);
            this.propertyTabButton13.Name = "propertyTabButton13";
            this.propertyTabButton13.Size = new System.Drawing.Size(70, 60);
            this.propertyTabButton13.TabIndex = 8;
            this.propertyTabButton13.TabStop = true;
            this.propertyTabButton13.Text = "New Page";
            this.propertyTabButton13.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton13.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton13.UseVisualStyleBackColor = false;
            // 
            // panelCobraNetOutput
            // 
            this.panelCobraNetOutput.Controls.Add(this.groupBoxCobraNetOutput);
            this.panelCobraNetOutput.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelCobraNetOutput.Location = new System.Drawing.Point(6, 383);
            this.panelCobraNetOutput.Name = "panelCobraNetOutput";
            this.panelCobraNetOutput.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.panelCobraNetOutput.Size = new System.Drawing.Size(1065, 54);
            this.panelCobraNetOutput.TabIndex = 5;
            // 
            // groupBoxCobraNetOutput
            // 
            this.groupBoxCobraNetOutput.Controls.Add(this.cobraNetOutputCheckbox);
            this.groupBoxCobraNetOutput.Controls.Add(this.bundleLabel);
            this.groupBoxCobraNetOutput.Controls.Add(this.bundleTextBox);
            this.groupBoxCobraNetOutput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxCobraNetOutput.Location = new System.Drawing.Point(0, 6);
            this.groupBoxCobraNetOutput.Name = "groupBoxCobraNetOutput";
            this.groupBoxCobraNetOutput.Size = new System.Drawing.Size(1065, 48);
            this.groupBoxCobraNetOutput.TabIndex = 0;
            this.groupBoxCobraNetOutput.TabStop = false;
            this.groupBoxCobraNetOutput.Text = "IdCobraNetOutput";
            // 
            // cobraNetOutputCheckbox
            // 
            this.cobraNetOutputCheckbox.AutoSize = true;
            this.cobraNetOutputCheckbox.Location = new System.Drawing.Point(15, 20);
            this.cobraNetOutputCheckbox.Name = "cobraNetOutputCheckbox";
            this.cobraNetOutputCheckbox.Size = new System.Drawing.Size(148, 17);
            this.cobraNetOutputCheckbox.TabIndex = 0;
            this.cobraNetOutputCheckbox.Text = "IdEnableCobraNetOutput";
            this.cobraNetOutputCheckbox.UseVisualStyleBackColor = true;
            this.cobraNetOutputCheckbox.CheckedChanged += new System.EventHandler(this.OnEnableCobraNetOutputCheckboxChanged);
            // 
            // bundleLabel
            // 
            this.bundleLabel.AutoSize = true;
            this.bundleLabel.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.bundleLabel.Location = new System.Drawing.Point(306, 21);
            this.bundleLabel.Margin = new System.Windows.Forms.Padding(0);
            this.bundleLabel.Name = "bundleLabel";
            this.bundleLabel.Size = new System.Drawing.Size(49, 13);
            this.bundleLabel.TabIndex = 1;
            this.bundleLabel.Text = "IdBundle";
            this.bundleLabel.Visible = false;
            // 
            // bundleTextBox
            // 
            this.bundleTextBox.Enabled = false;
            this.bundleTextBox.Location = new System.Drawing.Point(361, 18);
            this.bundleTextBox.Name = "bundleTextBox";
            this.bundleTextBox.ReadOnly = true;
            this.bundleTextBox.Size = new System.Drawing.Size(50, 21);
            this.bundleTextBox.TabIndex = 2;
            this.bundleTextBox.Text = "12345";
            this.bundleTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.bundleTextBox.Visible = false;
            // 
            // panelChannelFaultOptions
            // 
            this.panelChannelFaultOptions.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelChannelFaultOptions.Location = new System.Drawing.Point(6, 263);
            this.panelChannelFaultOptions.Name = "panelChannelFaultOptions";
            this.panelChannelFaultOptions.Size = new System.Drawing.Size(1065, 120);
            this.panelChannelFaultOptions.TabIndex = 4;
            // 
            // VO4ePropertyDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(1182, 849);
            this.helpProvider.SetHelpKeyword(this, "Place Holder");
            this.helpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.KeywordIndex);
            this.Name = "VO4ePropertyDialog";
            this.PageActiveRelayTypeText = "IdParOutput";
            this.helpProvider.SetShowHelp(this, true);
            this.Text = "This is set in code.";
            this.failoverOptionsGroupBox.ResumeLayout(false);
            this.optionsTabPage.ResumeLayout(false);
            this.channelGroundFaultOptionsGroupBox.ResumeLayout(false);
            this.channelGroundFaultOptionsGroupBox.PerformLayout();
            this.generalFaultOptionsGroupBox.ResumeLayout(false);
            this.generalFaultOptionsGroupBox.PerformLayout();
            this.panelGroundFaultOptions.ResumeLayout(false);
            this.impedanceTabPage.ResumeLayout(false);
            this.tabLiveControl.ResumeLayout(false);
            this.liveControlPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.propertyTabPage1.ResumeLayout(false);
            this.propertyTabPage2.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.tabFaultMonitoring.ResumeLayout(false);
            this.groupBoxChannelFaultInputsSecondary.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.ptpControlState.ResumeLayout(false);
            this.panelControlOutputTesting.ResumeLayout(false);
            this.groupBoxControlStatePrimary.ResumeLayout(false);
            this.groupBoxControlStateSecondary.ResumeLayout(false);
            this.panelCobraNetOutput.ResumeLayout(false);
            this.groupBoxCobraNetOutput.ResumeLayout(false);
            this.groupBoxCobraNetOutput.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion Windows Form Designer generated code
    }
}
