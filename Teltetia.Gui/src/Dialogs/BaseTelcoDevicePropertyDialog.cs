/*
 * Edits and live-tunes a telco device, either the VoIP1 or POTS1 type, in a property dialog that
 * has configuration pages and a live-control tab. SetFormDetail loads the device into the
 * sub-panels and into a per-line store of live DSP state. SetEntityDetail writes the widgets back.
 * Validation and the audio-usage label both work on a fresh device copy that is filled from the
 * current widgets. One shared set of EQ, dynamics and trim controls serves every line: the nav bar
 * swaps which line they show, saving the old line's values into the store and loading the new one.
 * LayoutForm must fill navBarItems and liveControllers before any code that indexes them runs, and
 * a derived dialog must supply PopulateLiveControlDataSource. ignoreEvents and
 * selectedLiveControlLineIndex are shared by all these paths.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraNavBar;

using Teltetia.Core;
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Clipboard;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Network.Config;
using Teltetia.Network.LiveControl;
using Teltetia.Network.Metering;
using Teltetia.Network.Services;
using Teltetia.Resource;
using Teltetia.Win32Controls;
using Teltetia.Devices;
using Teltetia.Devices.DspStructures;

using Teltetia.Gui;
using Teltetia.Gui.AudioFiles;
using Teltetia.Gui.Base;
using Teltetia.Gui.Config;
using Teltetia.Gui.Controls;
using Teltetia.Gui.Controls.LiveControl;
using Teltetia.Gui.Controls.DevicePanels;
using Teltetia.Gui.Controls.IO_Monitoring;
using Teltetia.Gui.Services;

namespace Teltetia.Gui.Dialogs
{
    /// <summary>
    ///   Base Telco device property dialog.
    /// </summary>
    public class BaseTelcoDevicePropertyDialog : HardwarePropertyViewDialog
    {
        #region Member Variables...

        /// <summary>
        /// Ignore some events when dialog is initialized.
        /// </summary>
        private bool ignoreEvents = false;
        /// <summary>
        /// Line nav items in line order, so an item's position here is its line index. LayoutForm
        /// adds the four line items, and the four channel items are deliberately left out.
        /// </summary>
        private List<NavBarItem> navBarItems = null;

        #endregion

        #region Protected Member Variables...

        /// <summary>
        /// Live Controllers.
        /// </summary>
        protected List<LiveMeterMultiChannelController> liveControllers = null;

        /// <summary>
        /// Telco device.
        /// </summary>
        protected TelcoDevice device = null;

        /// <summary>
        /// Line live control data source stored in this object, to maintain live control states accross
        /// different telco lines.  When we receive a live control block from device, we obtain this object
        /// using the member channel number as the index.
        /// </summary>
        protected List<TelcoLineLiveControl> lineLiveControlDataSource = null;

        /// <summary>
        /// Line index being selected.
        /// </summary>
        protected int selectedLiveControlLineIndex = 0;

        #endregion

        #region Constructors...

        /// <summary>
        /// Standard class constructor.
        /// </summary>
        public BaseTelcoDevicePropertyDialog()
        {
            // Only the designer controls are built here. device and the three lists stay null, so
            // the methods that read them need the device constructor.
            InitializeComponent();
        }

        /// <summary>
        /// Constructor to be called by all devices.
        /// </summary>
        /// <param name="device">Telco device.</param>
        public BaseTelcoDevicePropertyDialog(TelcoDevice device) : base(device)
        {
            // Designer controls must exist before the lines below touch
            // virtualInputMeteringControl.
            InitializeComponent();
            this.device = device;
            // A newly opened dialog starts on the first line, index 0, which is live channel 1.
            this.selectedLiveControlLineIndex = 0;

            // All three lists start empty. LayoutForm fills navBarItems and liveControllers, and
            // the derived PopulateLiveControlDataSource fills lineLiveControlDataSource.
            this.navBarItems = new List<NavBarItem>();
            this.lineLiveControlDataSource = new List<TelcoLineLiveControl>();
            this.liveControllers = new List<LiveMeterMultiChannelController>();

            // setup metering
            this.virtualInputMeteringControl.Device = this.device;
            // A resource key, which SetResourceStrings on the next line resolves.
            this.virtualInputMeteringControl.SetChannelColumnTitle = "IdId";
            ResourceService.SetResourceStrings(this.virtualInputMeteringControl);

        }

        #endregion

        #region Overriden Functionality...

        /// <summary>
        ///   Within this method, overriden implementations will add additional eventhandlers that must
        ///   be released when this class is closed.  This method is called only during the construction
        ///   phase of the derived class, and methods called within this method must have an equal and
        ///   opposite reaction within the RemoveEventHandlers method, which is called whenever the class
        ///   is destroyed.
        /// </summary>
        protected override void AddEventHandlers()
        {
            // The base handlers are attached first, so the base class is already wired before
            // these panels can raise events.
            base.AddEventHandlers();

            // parent is necessary to capture events
            ObserverService.PinGroupAdded += OnPinGroupChanged;
            // Adds, deletes and updates of PIN groups all go to one handler, which rechecks PIN
            // security on every line.
            ObserverService.PinGroupDeleted += OnPinGroupChanged;
            ObserverService.PinGroupUpdated += OnPinGroupChanged;

            // Universe and world updates only recompute the audio-usage label shown on the voice
            // prompt and preamble pages.
            ObserverService.UniverseUpdated += OnUniverseUpdated;

            ObserverService.WorldUpdated += OnWorldUpdated;

            // The handler for this event checks InvokeRequired and re-posts itself, because it may
            // be raised off the UI thread.
            AudioFileService.AudioFileDeleted += OnAudioFileDeleted;

            // Changing refreshes line names. LineEnableOptionChanged refreshes per-line panels.
            // InterfaceCardQtyChanged also shows or hides line tabs.
            this.generalConfigPanel.Changing += OnGeneralConfigPanelChanging;
            this.generalConfigPanel.LineEnableOptionChanged += OnLineEnableOptionChanged;
            this.generalConfigPanel.InterfaceCardQtyChanged += OnInterfaceCardQuantityChanged;

            // This panel's own handlers are paired with its RemoveEventHandlers call in this
            // class's RemoveEventHandlers.
            this.virtualControlInputPanel.SetEventHandlers();
            // Changing goes straight to the general change notification. Changed also redraws call
            // actions and the audio-usage label.
            this.virtualControlInputPanel.Changing += OnConfigGeneralChanged;
            this.virtualControlInputPanel.Changed += OnVirtualControlInputPanelChanged;

            // The call action, voice prompt, preamble and security panels all route Changing
            // through OnDeviceAudioLengthChanged, so each edit on them updates the audio-usage
            // label first.
            this.callActionConfigPanel.Changing += OnDeviceAudioLengthChanged;
            // The panel attaches its internal handlers after this dialog subscribes.
            // RemoveEventHandlers detaches them before unsubscribing.
            this.callActionConfigPanel.AddEventHandlers();

            this.voicePromptConfigPanel.Changing += OnDeviceAudioLengthChanged;
            this.voicePromptConfigPanel.AddEventHandlers();

            this.preambleConfigPanel.Changing += OnDeviceAudioLengthChanged;
            this.preambleConfigPanel.AddEventHandlers();

            // Only the Changing event is wired for the security panel here.
            this.securityPinPanel.Changing += OnDeviceAudioLengthChanged;

            // Selecting a line item moves the shared live controls to that line. See
            // OnNavBarSelectedLinkChanged.
            this.navBarControl.SelectedLinkChanged += OnNavBarSelectedLinkChanged;
            // The level panel, the EQ and the dynamics control all feed
            // OnLiveControlGeneralChanged, which drops changes while ignoreEvents is set. The
            // output knob is wired through ValueChanged in InitializeComponent instead.
            this.liveCtrlTelcoDspLevelPanel.Changing += OnLiveControlGeneralChanged;
            this.biquadEqControl.EqChanged += OnLiveControlGeneralChanged;
            this.dynamicsControl.DynamicsChanged += OnLiveControlGeneralChanged;
        }

        /// <summary>
        ///   Within this method, overriden implementations will remove additional eventhandlers that were
        ///   previously added.  This method is called only during the destructor phase of the derived class.
        ///   Methods called within this method must have an equal and opposite reaction within the
        ///   AddEventHandlers method, which is called whenever the class is constructed.
        /// </summary>
        protected override void RemoveEventHandlers()
        {
            // Each removal below matches an addition in AddEventHandlers. A subscription left on a
            // service event keeps a reference to this dialog after it closes.
            base.RemoveEventHandlers();

            // parent is necessary to capture events
            ObserverService.PinGroupAdded -= OnPinGroupChanged;
            // All three PIN group events shared one handler, so all three must be removed.
            ObserverService.PinGroupDeleted -= OnPinGroupChanged;
            ObserverService.PinGroupUpdated -= OnPinGroupChanged;

            // Matches the universe subscription that refreshes the audio-usage label.
            ObserverService.UniverseUpdated -= OnUniverseUpdated;

            // Matches the world subscription that refreshes the audio-usage label.
            ObserverService.WorldUpdated -= OnWorldUpdated;

            // Removing this stops deletions raised off the UI thread from posting to a closed
            // dialog.
            AudioFileService.AudioFileDeleted -= OnAudioFileDeleted;

            // Detaches the three general-panel handlers added in AddEventHandlers.
            this.generalConfigPanel.Changing -= OnGeneralConfigPanelChanging;
            this.generalConfigPanel.LineEnableOptionChanged -= OnLineEnableOptionChanged;
            this.generalConfigPanel.InterfaceCardQtyChanged -= OnInterfaceCardQuantityChanged;

            // Panel-internal handlers are released before this dialog's own subscriptions, the
            // reverse of the add order.
            this.virtualControlInputPanel.RemoveEventHandlers();
            this.virtualControlInputPanel.Changing -= OnConfigGeneralChanged;
            this.virtualControlInputPanel.Changed -= OnVirtualControlInputPanelChanged;

            // Same release order for call actions, voice prompts and preambles: panel internals
            // first, then the Changing subscription.
            this.callActionConfigPanel.RemoveEventHandlers();
            this.callActionConfigPanel.Changing -= OnDeviceAudioLengthChanged;

            this.voicePromptConfigPanel.RemoveEventHandlers();
            this.voicePromptConfigPanel.Changing -= OnDeviceAudioLengthChanged;

            this.preambleConfigPanel.RemoveEventHandlers();
            this.preambleConfigPanel.Changing -= OnDeviceAudioLengthChanged;

            // The security panel's static subscriptions are released here, with no matching add in
            // AddEventHandlers.
            this.securityPinPanel.RemoveStaticEventHandlers();
            // The security panel's Changing handler matches the one added in AddEventHandlers.
            this.securityPinPanel.Changing -= OnDeviceAudioLengthChanged;

            // Matches the nav bar and live-control subscriptions from AddEventHandlers.
            this.navBarControl.SelectedLinkChanged -= OnNavBarSelectedLinkChanged;
            this.liveCtrlTelcoDspLevelPanel.Changing -= OnLiveControlGeneralChanged;
            this.biquadEqControl.EqChanged -= OnLiveControlGeneralChanged;
            this.dynamicsControl.DynamicsChanged -= OnLiveControlGeneralChanged;

            // The knobs' own handlers are released when the dialog is torn down.
            this.liveCtrlTelcoDspLevelPanel.PreambleKnob.ReleaseEventHandlers();
            // The output knob's ValueChanged from InitializeComponent is not removed in this
            // method.
            this.liveCtrlHandleKnobOutput.ReleaseEventHandlers();
        }

        /// <summary>
        ///   Within this method, overriden implementations will layout the 
        ///   form and populate all its widgets as needed.
        /// </summary>
        protected override void LayoutForm()
        {
            // layout form icons and controls
            this.Icon = ImageService.GetIcon16x16(this.device.DeviceType, Color.White);
            // Each configuration page gets a 24x24 nav icon by file name. Preambles and voice
            // prompts share the same image.
            this.propertyTabPage1.NavIconId = ImageService.GetBitmap24x24("general24.bmp");
            this.ptpVirtualControl.NavIconId = ImageService.GetBitmap24x24("control_24.png");
            this.ptpCallActions.NavIconId = ImageService.GetBitmap24x24("VoIP_24.png");
            this.ptpPreambles.NavIconId = ImageService.GetBitmap24x24("wav_24.png");
            this.ptpVoicePrompts.NavIconId = ImageService.GetBitmap24x24("wav_24.png");
            this.ptpSecurity.NavIconId = ImageService.GetBitmap24x24("voip_security_24.png");
            this.ptpLiveFilters.NavIconId = ImageService.GetBitmap24x24("eq24.bmp");
            this.ptpLiveDynamics.NavIconId = ImageService.GetBitmap24x24("compressor24.bmp");
            this.ptpLiveVirtualControl.NavIconId = ImageService.GetBitmap24x24("ctrlState_24.png");
            // Applied at run time, after InitializeComponent, together with the gradient and
            // cursor settings below.
            this.navBarControl.PaintStyleName = "Office3View";
            // Groups[0] is phoneLineNavBarGroup, the only group InitializeComponent adds. The
            // switch below therefore replaces this caption for POTS1.
            this.navBarControl.Groups[0].Caption = Resources.IdVoIPLines;
            this.navBarControl.Appearance.Background.BackColor = Color.Azure;
            this.navBarControl.Appearance.Background.BackColor2 = Color.SteelBlue;
            this.navBarControl.Appearance.Background.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.navBarControl.Appearance.GroupBackground.BackColor = Color.Transparent;
            this.navBarControl.HotTrackedItemCursor = Cursors.Default;

            // Set appropriate range and increment values
            this.liveCtrlTelcoDspLevelPanel.InputMeterControl.Knob.MinValue = -100.0;
            // Every trim knob gets the range -100 to 12 with a 0.5 step. For the output knob this
            // replaces the designer's -24 minimum and 0.25 step. For example, starting at 0, one
            // step reaches 0.5.
            this.liveCtrlTelcoDspLevelPanel.InputMeterControl.Knob.MaxValue = 12.0;
            this.liveCtrlTelcoDspLevelPanel.InputMeterControl.Knob.Increment = 0.5f;

            // Prompt trim uses the same range and step as input trim.
            this.liveCtrlTelcoDspLevelPanel.PromptMeterControl.Knob.MinValue = -100.0;
            this.liveCtrlTelcoDspLevelPanel.PromptMeterControl.Knob.MaxValue = 12.0;
            this.liveCtrlTelcoDspLevelPanel.PromptMeterControl.Knob.Increment = 0.5f;

            // Preamble trim uses the same range and step.
            this.liveCtrlTelcoDspLevelPanel.PreambleKnob.MinValue = -100.0;
            this.liveCtrlTelcoDspLevelPanel.PreambleKnob.MaxValue = 12.0;
            this.liveCtrlTelcoDspLevelPanel.PreambleKnob.Increment = 0.5f;

            // Output trim uses the same range and step, set directly on the knob, which is not
            // inside the level panel.
            this.liveCtrlHandleKnobOutput.MinValue = -100.0;
            this.liveCtrlHandleKnobOutput.MaxValue = 12.0;
            this.liveCtrlHandleKnobOutput.Increment = 0.5f;

            // These replace the Standard types set in the designer.
            this.dynamicsControl.LiveControlType = LiveFloatingPointDynamicsControl.LiveTypes.TesiraCompatible;
            this.biquadEqControl.LiveControlType = LiveFloatingPointRoomEqControl.LiveTypes.IIR;

            // Update the label
            switch (this.device.DeviceType)
            {
                // Device types other than VoIP1 and POTS1 keep the caption set above.
                case DeviceType.VoIP1:
                    this.phoneLineNavBarGroup.Caption = Resources.IdVoIPLines;
                    break;

                case DeviceType.POTS1:
                    this.phoneLineNavBarGroup.Caption = Resources.IdPhoneLines;
                    break;
            }

            // Pop up the nav bar items and populate it with the appropriate line numbers
            this.navBarItems.Add(this.line1NavBarItem);
            this.navBarItems.Add(this.line2NavBarItem);
            this.navBarItems.Add(this.line3NavBarItem);
            this.navBarItems.Add(this.line4NavBarItem);

            // Every live control must have a controller here. Channel changes, setup, metering and
            // resets all loop over this list.
            this.liveControllers.Add(new LiveMeterMultiChannelController(this.biquadEqControl, LiveControlType.DSP_ROOMEQ));
            // EQ and dynamics controllers get explicit block types. The knobs report their own
            // types through GetLiveControlType.
            this.liveControllers.Add(new LiveMeterMultiChannelController(this.dynamicsControl, LiveControlType.DSP_COMPLIM));
            this.liveControllers.Add(new LiveMeterMultiChannelController(this.liveCtrlTelcoDspLevelPanel.InputMeterControl.Knob, liveCtrlTelcoDspLevelPanel.InputMeterControl.Knob.GetLiveControlType()));
            this.liveControllers.Add(new LiveMeterMultiChannelController(this.liveCtrlTelcoDspLevelPanel.PromptMeterControl.Knob, liveCtrlTelcoDspLevelPanel.PromptMeterControl.Knob.GetLiveControlType()));
            this.liveControllers.Add(new LiveMeterMultiChannelController(this.liveCtrlTelcoDspLevelPanel.PreambleKnob, this.liveCtrlTelcoDspLevelPanel.PreambleKnob.GetLiveControlType()));
            this.liveControllers.Add(new LiveMeterMultiChannelController(this.liveCtrlHandleKnobOutput, this.liveCtrlHandleKnobOutput.GetLiveControlType()));
            // This controller wraps the whole level panel and passes no block type. It comes last,
            // so metering data is offered to the other controllers first.
            this.liveControllers.Add(new LiveMeterMultiChannelController(this.liveCtrlTelcoDspLevelPanel));
            
            // lay out subcontrols
            this.virtualControlInputPanel.LayoutControl();
            this.generalConfigPanel.LayoutControl();
            this.callActionConfigPanel.LayoutControl();
            this.preambleConfigPanel.LayoutControl();
            this.voicePromptConfigPanel.LayoutControl();
        }

        /// <summary>
        ///   Within this method, overriden implementations will produce the logic to
        ///   update all model changes to corresponding view widgets within the selected
        ///   dialog tab.
        /// </summary>
        public override void SetFormDetail()
        {
            // Stops change handlers, such as the card-quantity handler and the live-control
            // handlers, from reacting while the widgets are being loaded.
            ignoreEvents = true;
            // The base class runs while ignoreEvents is already set, so its loading is also
            // shielded.
            base.SetFormDetail();
            
            // The general panel is loaded first. RefreshEntityPanels and
            // RefreshControlsWithLineNames below read its line enable and name lists.
            this.generalConfigPanel.SetControlDetail(this.device);
            // The security panel receives the project's PIN groups along with the device.
            this.securityPinPanel.SetControlDetails(this.device, BusinessLayer.Project.Universe.PinGroups);

            this.virtualControlInputPanel.SetControlDetail(this.device, this.device.ControlInputs);
            // This needs the data source from the virtual control input panel, so that panel must
            // be filled first.
            this.callActionConfigPanel.SetControlDetail(this.device.Lines, this.virtualControlInputPanel.DataSource);
            // Voice prompt and preamble panels only need the lines.
            this.voicePromptConfigPanel.SetControlDetail(this.device.Lines);
            this.preambleConfigPanel.SetControlDetail(this.device.Lines);

            // Each card gives two channels. Tab pages are shown or hidden first, and only then are
            // the per-line panels refreshed.
            this.ShowOrHideConfigPanelTabPages(this.device.CardQty);
            this.RefreshEntityPanels();
            // Line names come from the general panel loaded above.
            this.RefreshControlsWithLineNames();
            
            // The data source must exist before PopulateLiveControls reads it. It is built by the
            // derived class.
            this.PopulateLiveControlDataSource();
            // PopulateLiveControls clears ignoreEvents when it finishes, so the steps after it
            // already run with the flag false.
            this.PopulateLiveControls(this.selectedLiveControlLineIndex);
            
            // The grid is cleared and rebuilt on every call, so reloading does not duplicate rows.
            this.PopulateInputMeteringGrid();

            // This runs last because it builds a device copy from the now-loaded widgets.
            this.UpdateTotalDeviceAudioLength();

            // From here on, changes are treated as user edits again.
            ignoreEvents = false;
            
        }

        /// <summary>
        ///   Within this method, overriden implementations will commit all widget
        ///   changes for the selected dialog tab to the model layer of the application.  It
        ///   is only necessary to override the methods that should be committed within the
        ///   model.  Methods should call SetEntityDetail on the first line of the overriden body.
        /// </summary>
        public override void SetEntityDetail()
        {
            // Base data is committed first, as the base contract asks.
            base.SetEntityDetail();

            // The panels commit in the same order SetFormDetail loaded them. Virtual control
            // inputs come before call actions, which refer to them.
            this.generalConfigPanel.SetEntityDetail();
            this.virtualControlInputPanel.SetEntityDetail();
            this.callActionConfigPanel.SetEntityDetail();
            this.voicePromptConfigPanel.SetEntityDetail();
            this.preambleConfigPanel.SetEntityDetail();
            // The security panel commits through ApplyChanges, not SetEntityDetail.
            this.securityPinPanel.ApplyChanges();

            // Saves the on-screen values for the selected line into the data source before that
            // data is copied to the lines.
            this.CommitDspControlData(this.selectedLiveControlLineIndex);
            // This relies on lineLiveControlDataSource having at least as many entries as
            // device.Lines.
            this.SetLiveControlEntityDetail();
        }

        /// <summary>
        /// Set entity detail to a given device.
        /// </summary>
        /// <param name="device">Device to set detail.</param>
        public void SetEntityDetail(TelcoDevice device)
        {
            // This overload writes the widget values into any TelcoDevice.
            // CreateDeviceForValidation uses it to fill a throwaway copy. The general settings go
            // first, then control inputs, then call actions that point at those inputs.
            this.generalConfigPanel.SetEntityDetail(device);
            this.virtualControlInputPanel.SetEntityDetail(device.ControlInputs);
            this.callActionConfigPanel.SetEntityDetail(device.Lines);

            // reconfigure telco call actions
            foreach (TelcoLine telcoLine in device.Lines) {
                // The panels can leave call actions pointing at control-input objects that do not
                // belong to this device. Each one is re-pointed, by matching channel number, to
                // the instance in this device's ControlInputs. Call actions with no match are left
                // as they are.
                foreach (var callAction in telcoLine.CallActions) {
                    // Null call actions and call actions without an input are skipped. For
                    // example, an action whose input has channel 3 is re-pointed to the entry with
                    // channel 3 in device.ControlInputs, and the first match wins.
                    if (callAction != null && callAction.ControlInput != null) {
                        foreach (DeviceControlInput deviceControlInput in device.ControlInputs) {
                            if (callAction.ControlInput.ChannelNumber == deviceControlInput.ChannelNumber) {
                                callAction.ControlInput = deviceControlInput;
                                break;
                            }
                        }
                    }
                }
            }

            // Voice prompts and preambles are written after call actions have been fixed up.
            this.voicePromptConfigPanel.SetEntityDetail(device.Lines);
            this.preambleConfigPanel.SetEntityDetail(device.Lines);
            // The security settings go to the given device rather than this.device.
            this.securityPinPanel.ApplyChanges(device);

            // This saves into this dialog's own data source even when the target is a copy.
            // SetLiveControlEntityDetail then assigns those same objects to the copy's lines.
            this.CommitDspControlData(this.selectedLiveControlLineIndex);
            this.SetLiveControlEntityDetail(device);
        }

        /// <summary>
        ///   Within this method, overriden implementations will perform
        ///   validation on the form to ensure that certain data conditions
        ///   are satisfied before the form is committed to the model.  Validation
        ///   may be constrained to only widgets located on the currently
        ///   selected dialog tab.
        /// </summary>
        protected override bool ValidateFormDetails()
        {
            // Stays true unless at least one message comes back.
            bool result = true;

            // Building the messages also builds a device copy, which commits the selected line's
            // live values into lineLiveControlDataSource.
            List<string> results = this.PerformValidation();
            // Any message at all blocks the commit, and all messages are shown together in one
            // modal window.
            if (results.Count > 0) {
                result = false;
                FormValidationWindow validationForm = new FormValidationWindow(results);
                // ShowDialog blocks until the user closes the list, and the method then returns
                // false.
                validationForm.ShowDialog();
            }

            return result;
        }

        /// <summary>
        /// Perform validation.
        /// </summary>
        /// <returns>Error list.</returns>
        protected virtual List<string> PerformValidation()
        {
            // Rule results arrive as ValidationMessage objects and are flattened into plain
            // strings for the window.
            List<ValidationMessage> validationMessages = new List<ValidationMessage>();
            List<string> validationCollection = new List<string>();

            // Create a copy of the device
            TelcoDevice deviceCopy = this.CreateDeviceForValidation();

            // Note:  There seems to be some cases where we don't have access to the device id (like in the overflow options creation process).
            // So the device copy we create here won't have that
            validationMessages.AddRange(this.virtualControlInputPanel.PerformValidation(this.device));
            // These rules check the copy, so unsaved widget values are validated. The virtual
            // control input check above runs on this.device.
            validationMessages.AddRange(ValidationRuleTelcoDeviceVoicePromptSelection.Validate(deviceCopy));
            validationMessages.AddRange(ValidationRuleTelcoDevicePinAccess.Validate(deviceCopy));

            // Only the Message text of each result is kept.
            foreach (ValidationMessage validationMessage in validationMessages)
            {
                validationCollection.Add(validationMessage.Message);
            }

            // The panel rules return plain strings, so they are added after the ValidationMessage
            // results have been flattened.
            validationCollection.AddRange(this.callActionConfigPanel.PerformValidation());
            validationCollection.AddRange(this.voicePromptConfigPanel.PerformValidation());
            validationCollection.AddRange(this.preambleConfigPanel.PerformValidation());

            // An empty list means the form is valid.
            return validationCollection;
        }

        /// <summary>
        /// Show or hide config panel tab pages.
        /// </summary>
        /// <param name="cardQty">Number of cards.</param>
        protected virtual void ShowOrHideConfigPanelTabPages(int cardQty)
        {
            // Two channels per card. For example, 2 cards show 4 line tabs, and 0 cards show none.
            int visibleChannels = cardQty * 2;
            // The same count goes to all three tabbed panels, so their visible line tabs stay in
            // step.
            this.callActionConfigPanel.ShowOrHideTabPages(visibleChannels);
            this.voicePromptConfigPanel.ShowOrHideTabPages(visibleChannels);
            this.preambleConfigPanel.ShowOrHideTabPages(visibleChannels);
        }

        /// <summary>
        /// Refresh entity panels based on line enable settings.
        /// </summary>
        protected virtual void RefreshEntityPanels()
        {
            List<bool> lineBool = this.generalConfigPanel.LineEnableList;
            // LineEnableList must hold at least as many entries as device.Lines. Disabled lines
            // have their panels hidden and their PIN security setting turned off.
            for (int index = 0; index < this.device.Lines.Count; index++)
            {
                bool isEnabled = lineBool[index];
                this.callActionConfigPanel.ShowOrHideDisabledPanels(index, !isEnabled);
                this.voicePromptConfigPanel.ShowOrHideDisabledPanels(index, !isEnabled);
                this.preambleConfigPanel.ShowOrHideDisabledPanels(index, !isEnabled);
                // The security panel gets the enabled flag itself, while the other panels get its
                // inverse.
                this.securityPinPanel.RefreshLineSecurityEnableSetting(index, isEnabled);
            }
        }

        /// <summary>
        /// Refresh controls with line name change.
        /// </summary>
        protected virtual void RefreshControlsWithLineNames()
        {
            List<string> lineNameList = this.generalConfigPanel.LineNameList;
            // Needs one nav bar item per line, and only four are registered, so the line count
            // must not go past four.
            for (int index = 0; index < this.device.Lines.Count; index++)
            {
                // The name at each index is pushed to that line's nav item, security column header
                // and tab buttons, so all of them show the same name.
                string lineName = lineNameList[index];
                this.navBarItems[index].Caption = lineName;
                this.securityPinPanel.RefreshLineColumnHeaderName(index, lineName);
                this.callActionConfigPanel.RefreshTabPageButtonText(index, lineName);
                this.voicePromptConfigPanel.RefreshTabPageButtonText(index, lineName);
                this.preambleConfigPanel.RefreshTabPageButtonText(index, lineName);
            }
        }

        /// <summary>
        /// Populates the live control data source.
        /// </summary>
        protected virtual void PopulateLiveControlDataSource()
        {
            // Derived dialogs must override this and fill one TelcoLineLiveControl per line, in
            // line order.
            throw new System.NotImplementedException("Should be overriden in child class!");
        }
        
        /// <summary>
        /// Set live control entity detail.
        /// </summary>
        protected virtual void SetLiveControlEntityDetail()
        {
            // Uses the dialog's own device, with the same per-line assignment as the overload
            // below.
            this.SetLiveControlEntityDetail(this.device);
        }

        /// <summary>
        /// Set live control entity detail with given device.
        /// </summary>
        protected virtual void SetLiveControlEntityDetail(TelcoDevice device)
        {
            // make the transfer of control information for all channels
            for (int index = 0; index < device.Lines.Count; index++)
            {
                // The line receives the dialog's own object instead of a copy, so later edits
                // through this dialog reach the same instance.
                device.Lines[index].LiveControl = this.lineLiveControlDataSource[index];
            }
        }

        /// <summary>
        /// Commit data to given telco line (only last states).
        /// </summary>
        protected virtual void CommitDspControlData(int lineIndex)
        {
            // An index past the end of the list is ignored. A negative index is not checked here.
            if (lineIndex < this.lineLiveControlDataSource.Count)
            {
                // The entry is changed in place, so any line that already holds this object sees
                // the new values.
                TelcoLineLiveControl lineLiveControl = this.lineLiveControlDataSource[lineIndex];
               
                // Biquad Eqs
                lineLiveControl.BiquadEqs = CopyDeviceBiquadEq.Copy(this.biquadEqControl.GetEqs());

                // Dynamics
                lineLiveControl.CompLimitEnable = this.dynamicsControl.DynamicsEnabled;
                // All six compressor/limiter settings are read from the shared dynamics control.
                lineLiveControl.CompLimitAttack = this.dynamicsControl.AttackTime;
                lineLiveControl.CompLimitRatio = this.dynamicsControl.Ratio;
                lineLiveControl.CompLimitRelease = this.dynamicsControl.ReleaseTime;
                lineLiveControl.CompLimitSoftKnee = this.dynamicsControl.SoftKnee;
                lineLiveControl.CompLimitThreshold = this.dynamicsControl.Threshold;

                // Input trim
                lineLiveControl.InputTrimLevel = this.liveCtrlTelcoDspLevelPanel.InputLevel;

                // Preamble Level
                lineLiveControl.PreambleTrimLevel = this.liveCtrlTelcoDspLevelPanel.PreambleLevel;

                // Prompt Trim
                lineLiveControl.PromptTrimLevel = this.liveCtrlTelcoDspLevelPanel.PromptLevel;

                // Output Trim
                lineLiveControl.OutputTrimLevel = (float)this.liveCtrlHandleKnobOutput.Value;
            }
        }

        /// <summary>
        /// Populate live UI controls.
        /// </summary>
        protected virtual void PopulateLiveControls(int lineIndex)
        {
            // Both ends of the index are checked before the data source is read.
            if (lineIndex >= 0 && lineIndex < this.lineLiveControlDataSource.Count)
            {
                // Setting the controls below fires their change events. This flag keeps those from
                // being treated as user edits.
                ignoreEvents = true;
                // The stored entry for the chosen line is read and its values are written into the
                // shared controls.
                TelcoLineLiveControl lineLiveControl = this.lineLiveControlDataSource[lineIndex];

                // Biquad Eq
                var biquadEqArray = CopyDeviceBiquadEq.Copy(lineLiveControl.BiquadEqs);
                // SuspendLayout and ResumeLayout bracket the clear and re-add, so the EQ lays out
                // once rather than after each filter.
                this.biquadEqControl.SuspendLayout();
                this.biquadEqControl.ClearEqs();
                // The control's filters are replaced completely with the stored line's filters.
                this.biquadEqControl.AddEqs(biquadEqArray);
                // The preset folder is set again each time and any preset selection is cleared,
                // because the EQ now holds another line's values.
                this.biquadEqControl.PresetDirectoryName = SettingsService.ApplicationSettings.Environment.PresetLocation;
                this.biquadEqControl.ClearPresetSelection();
                this.biquadEqControl.ResumeLayout();

                // Dynamics
                this.dynamicsControl.AttackTime = lineLiveControl.CompLimitAttack;
                // The order of the dynamics setters follows this block. Each one may raise
                // DynamicsChanged, which is ignored while the flag is set.
                this.dynamicsControl.DynamicsEnabled = lineLiveControl.CompLimitEnable;
                this.dynamicsControl.Ratio = lineLiveControl.CompLimitRatio;
                this.dynamicsControl.ReleaseTime = lineLiveControl.CompLimitRelease;
                this.dynamicsControl.SoftKnee = lineLiveControl.CompLimitSoftKnee;
                this.dynamicsControl.Threshold = lineLiveControl.CompLimitThreshold;

                // Input trim
                this.liveCtrlTelcoDspLevelPanel.InputLevel = lineLiveControl.InputTrimLevel;

                // Preamble Level
                this.liveCtrlTelcoDspLevelPanel.PreambleLevel = lineLiveControl.PreambleTrimLevel;

                // Prompt Trim
                this.liveCtrlTelcoDspLevelPanel.PromptLevel = lineLiveControl.PromptTrimLevel;

                // Output Trim
                this.liveCtrlHandleKnobOutput.Value = lineLiveControl.OutputTrimLevel;

                // The flag is cleared unconditionally, even when a caller such as SetFormDetail
                // had set it first. For an index outside the list, nothing here runs and the flag
                // is left as it was.
                ignoreEvents = false;
            }
        }

        #endregion

        #region Event Implementations...

        /// <summary>
        /// On device length changed event.
        /// </summary>
        private void OnDeviceAudioLengthChanged(object sender, EventArgs e)
        {
            // A call action, voice prompt, preamble or security edit may change which audio files
            // the device uses.
            this.UpdateTotalDeviceAudioLength();
            // Audio-affecting edits update the usage label before the usual change notification.
            this.OnConfigGeneralChanged(sender, e);
        }

        /// <summary>
        /// On virtual control input panel changed.
        /// </summary>
        private void OnVirtualControlInputPanelChanged(object sender, EventArgs e)
        {
            // Call actions refer to control inputs, so their panel is redrawn when the inputs
            // change.
            this.callActionConfigPanel.Refresh();
            // Editing control inputs can change the audio referenced through call actions, so
            // usage is recomputed as well.
            this.UpdateTotalDeviceAudioLength();
            OnConfigGeneralChanged(sender, e);
        }

        /// <summary>
        /// On general config changed.
        /// </summary>
        private void OnGeneralConfigPanelChanging(object sender, EventArgs e)
        {
            // Line names may have changed, so the captions, column headers and tab texts are
            // refreshed.
            this.RefreshControlsWithLineNames();
            // After the captions are refreshed, the change is reported as usual.
            OnConfigGeneralChanged(sender, e);
        }

        /// <summary>
        /// On line enable option changed event.
        /// </summary>
        private void OnLineEnableOptionChanged(object sender, EventArgs e)
        {
            // Hidden or shown panels change which lines count towards audio usage, so the label is
            // recomputed after them.
            this.RefreshEntityPanels();
            this.UpdateTotalDeviceAudioLength();
            OnConfigGeneralChanged(sender, e);
        }

        /// <summary>
        /// On interface card quantity changed event.
        /// </summary>
        private void OnInterfaceCardQuantityChanged(object sender, EventArgs e)
        {
            // The card count can fire while the form is being loaded, so it is ignored until
            // SetFormDetail finishes.
            if(!this.ignoreEvents)
            {
                // The count comes from the panel, not the device, so unsaved edits apply. For
                // example, 1 card gives 2 visible line tabs.
                int cardQty = this.generalConfigPanel.NumberOfInterfaceCards;
                this.RefreshEntityPanels();
                this.UpdateTotalDeviceAudioLength();
                // Tabs are shown or hidden after the panels and the label are refreshed.
                this.ShowOrHideConfigPanelTabPages(cardQty);
                OnConfigGeneralChanged(sender, e);
            }
        }
        
        /// <summary>
        /// Triggerd by event.
        /// </summary>
        private void OnPinGroupChanged(object sender, PinGroupEventArgs e)
        {
            // validate IdPin range on all lines
            List<bool> lineBool = this.generalConfigPanel.LineEnableList;
            // A PIN group change can affect any line, so every line's security setting is checked
            // again. Lines are read by index, so LineEnableList must cover them all.
            for (int index=0; index<this.device.Lines.Count; index++)
            {
                // Each line's security setting is refreshed with that line's current enable flag
                // from the general panel.
                this.securityPinPanel.RefreshLineSecurityEnableSetting(index, lineBool[index]);
            }
        }

        /// <summary>
        /// A world update only refreshes the audio-usage label.
        /// </summary>
        private void OnWorldUpdated(object sender, WorldEventArgs e)
        {
            this.UpdateTotalDeviceAudioLength();
        }

        /// <summary>
        /// A universe update only refreshes the audio-usage label.
        /// </summary>
        private void OnUniverseUpdated(object sender, UniverseEntityEventArgs e)
        {
            this.UpdateTotalDeviceAudioLength();
        }
        
        /// <summary>
        /// The signature matches AudioFileEventHandler, so the method can post itself through
        /// BeginInvoke.
        /// </summary>
        private void OnAudioFileDeleted(AudioFileStatus audioFile)
        {
            // Audio file events can be raised off the UI thread. The call is sent back through
            // BeginInvoke before any label is touched.
            if (this.InvokeRequired)
            {
                // BeginInvoke queues the call on the UI thread without waiting, and this call
                // returns at once.
                this.BeginInvoke(new AudioFileEventHandler(OnAudioFileDeleted), audioFile);
                return;
            }
            // Reached only on the UI thread.
            this.UpdateTotalDeviceAudioLength();
        }

        private void OnNavBarSelectedLinkChanged(object sender, DevExpress.XtraNavBar.ViewInfo.NavBarSelectedLinkChangedEventArgs e)
        {
            // Remember the line being left so its edited values can be saved before the controls
            // are reloaded for the new line.
            int oldLineIndex = this.selectedLiveControlLineIndex;
            // IndexOf gives -1 for any link that is not one of the four line items, for example
            // the channel items, and the branch below is then skipped.
            this.selectedLiveControlLineIndex = this.navBarItems.IndexOf(e.Link.Item);

            // A link that is not a line item leaves the controllers and controls as they were.
            if (this.selectedLiveControlLineIndex >= 0)
            {
                // Stop all things
                this.CommitDspControlData(oldLineIndex);

                // Update the channel number (should be a c-bus ID) now that we changed the line number
                foreach (var liveController in this.liveControllers)
                {
                    // Live-control channels are 1-based, so line index 0 is channel 1. Every
                    // controller is stopped before the controls are repopulated, so loading the
                    // new line's values does not act as live changes on the wrong channel.
                    liveController.SetChannel(this.selectedLiveControlLineIndex + 1);
                    // Each controller is re-pointed to the new channel first and then stopped.
                    liveController.StopLiveControl();
                }

                // This also sets ignoreEvents while it loads, so the loaded values are not
                // reported as user changes.
                this.PopulateLiveControls(this.selectedLiveControlLineIndex);
                
                // Resume LiveControl operation
                foreach (var liveController in this.liveControllers)
                {
                    // Resume only after all controllers have been re-pointed and the controls hold
                    // the new line's state.
                    liveController.ResumeLiveControl();
                }
            }
        }

        /// <summary>
        /// Live output trim.
        /// </summary>
        private void OnLiveCtrlHandleOutputKnobValueChanged(object sender, EventSource src, double value)
        {
            // This knob is wired in InitializeComponent rather than in AddEventHandlers.
            if (!this.ignoreEvents)
            {
                // Routes the knob through the shared live-change path, which also checks
                // ignoreEvents.
                this.OnLiveControlGeneralChanged(sender, new EventArgs());
            }
        }

        /// <summary>
        /// Updated live control specific helper methods.
        /// </summary>
        protected override void OnLiveControlGeneralChanged(object sender, EventArgs e)
        {
            // Changes from loading are dropped. Real edits go to the base class for live
            // transmission.
            if (!this.ignoreEvents)
            {
                // This blocks live transmission of the changes caused when PopulateLiveControls
                // loads values.
                base.OnLiveControlGeneralChanged(sender, e);
            }
        }
        #endregion

        #region Private Implementations...
        
        /// <summary>
        /// Populate input metering grid.
        /// </summary>
        private void PopulateInputMeteringGrid()
        {
            // clear existing grid
            this.virtualInputMeteringControl.Channels.Clear();
            // Exactly 1000 virtual inputs are listed, numbered 1 to 1000. Any earlier rows are
            // removed first.
            for (int index = 0; index < 1000; index++)
            {
                // Row n meters virtual digital channel n. The rows go from channel 1 for index 0
                // up to channel 1000.
                this.virtualInputMeteringControl.Channels.Add(new MeteredVirtualDigitalChannel(index + 1));
            }
        }

        /// <summary>
        /// Updates the total device length.
        /// </summary>
        private void UpdateTotalDeviceAudioLength()
        {
            // This is the storage limit used for the percentage below, in bytes.
            decimal maxSize = (int)DeviceAudioFileLimits.TelcoDeviceMaximumAudioCapacityInBytes;

            // The device copy is built from the current widget values, so unsaved edits count
            // towards usage. That is why this is called again after nearly every change in the
            // panels.
            decimal usedSize = ValidationRuleTelcoDeviceAudioCapacityLimit.ComputeTotalAudioCapacityUsageInBytes(this.CreateDeviceForValidation());

            // P2 shows the ratio as a percentage with two decimals. For example, a usedSize that
            // is half of maxSize shows as 50.00 % (the exact form depends on the culture).
            string labelText = string.Format("{0} {1:P2}", Resources.IdAudioCapacityUsed, usedSize / maxSize);
            // Red only when usage goes past the limit. Usage exactly equal to the limit keeps the
            // normal text colour.
            Color textColor = (usedSize > maxSize ? Color.Red : SystemColors.WindowText);

            // Both audio pages show the same text and colour.
            this.voicePromptConfigPanel.UpdateTotalAudioLengthLabel(labelText, textColor);
            this.preambleConfigPanel.UpdateTotalAudioLengthLabel(labelText, textColor);
        }
        
        /// <summary>
        /// Create a device for validation.
        /// </summary>
        /// <returns>Device for validation.</returns>
        private TelcoDevice CreateDeviceForValidation()
        {
            // A fresh device of the same type comes from the business-layer manager.
            TelcoDevice deviceCopy = null;
            // Only VoIP1 and POTS1 are handled. Any other type leaves deviceCopy null, and the
            // World assignment below then throws.
            switch (this.device.DeviceType)
            {
                case DeviceType.VoIP1:
                    deviceCopy = (VoIP1)Teltetia.BusinessLayer.Managers.Manager.VoIP1.Create();
                    break;

                case DeviceType.POTS1:
                    deviceCopy = (POTS1)Teltetia.BusinessLayer.Managers.Manager.POTS1.Create();
                    break;
            }

            // World and Id are copied so that rules needing the device's identity can work on the
            // copy.
            deviceCopy.World = this.device.World;
            // Id is copied as well as World, but the copy is never added anywhere by this method.
            deviceCopy.Id = this.device.Id;

            // This fills the copy from the widgets without touching this.device. It also commits
            // the selected line's live values into lineLiveControlDataSource.
            this.SetEntityDetail(deviceCopy);

            // The caller owns the copy. It exists only for validation and the audio-usage
            // calculation.
            return deviceCopy;
        }

        /// <summary>
        /// Set up all live user controls to receive real-time live status from devices.
        /// </summary>
        protected override void SetupLiveUserControls()
        {
            // Every controller gets the same device identity and world.
            DeviceTypeId deviceTypeId = this.device.GetDeviceTypeId();

            // Each controller is bound to the currently selected line's channel. Switching lines
            // later goes through SetChannel.
            foreach (var liveController in this.liveControllers)
            {
                // Controllers start on the currently selected line. The channel number is the line
                // index plus 1.
                liveController.SetupLiveUserControl(this.WorldId, deviceTypeId, this.selectedLiveControlLineIndex + 1);
            }
        }

        /// <summary>
        /// Enable live control transmission.
        /// </summary>
        protected override void EnableLiveControlTx(bool enable)
        {
            // The same enable flag goes to each of the four live controls, so they start and stop
            // transmitting together.
            this.biquadEqControl.LiveControlTxEnabled = enable;
            this.dynamicsControl.LiveControlTxEnabled = enable;
            this.liveCtrlTelcoDspLevelPanel.LiveControlTxEnabled = enable;
            this.liveCtrlHandleKnobOutput.LiveControlTxEnabled = enable;
        }

        /// <summary>
        /// Get all channels to request.
        /// </summary>
        /// <param name="deviceTypeId">Gets filled in with device ID.</param>
        protected override List<ConfigBlockLiveControl> GetLiveControlBlocksToRequest(ref DeviceTypeId deviceTypeId)
        {
            // Both fields are written into the caller's struct through ref.
            deviceTypeId.DeviceId = this.device.Id;
            // The caller gets the identity back and uses it together with the returned list.
            deviceTypeId.DeviceType = this.device.DeviceType;

            // One group of blocks is built for each line, in line order.
            var configBlocks = new List<ConfigBlockLiveControl>();

            // Go through all channels
            for (int channel=0; channel<this.device.Lines.Count; channel++)
            {
                // Note: The channel numbers on the server side state 1..x, Gui had
                // a c-bus ID for index value of zero

                // Biquad Eq
                configBlocks.Add(new ConfigBlockDSPIIRFilter(deviceTypeId, channel + 1, BusinessLayer.Project.IsTeltetiaReleaseVersion));
                
                // Dynamics
                configBlocks.Add(new ConfigBlockFloatingPointDSPCompressorLimiterTesira(deviceTypeId, channel + 1, BusinessLayer.Project.IsTeltetiaReleaseVersion));

                // Output trim
                configBlocks.Add(new ConfigBlockDSPLevelTrim(deviceTypeId, channel + 1, BusinessLayer.Project.IsTeltetiaReleaseVersion));
                // The level panel adds its own blocks for the input, prompt and preamble trims.
                configBlocks.AddRange(this.liveCtrlTelcoDspLevelPanel.GetLiveControlBlocksToRequest(deviceTypeId, channel + 1));
            }

            // For example, 4 lines give 12 fixed blocks plus whatever the level panel adds for
            // each line.
            return configBlocks;
        }

        /// <summary>
        /// Get live control blocks intended to be sent.
        /// </summary>
        protected override Dictionary<DeviceTypeId, List<ConfigBlockLiveControl>> GetLiveControlBlocksToSendImmediately()
        {
            // Every line's current settings are collected into one list for a single send.
            var dspBlocks = new List<ConfigBlockLiveControl>();
            // Built once and reused for every block.
            DeviceTypeId deviceTypeId = this.device.GetDeviceTypeId();

            // Go through all channels
            for (int channel = 0; channel < this.device.Lines.Count; channel++)
            {
                // Import the changes that were made last, then update the device with the same settings from the backup
                if (channel == this.selectedLiveControlLineIndex)
                {
                    // The selected line is read from the on-screen controls, because its latest
                    // edits may not be committed yet. The other lines come from the store. For
                    // example, with 4 lines and index 1 selected, channel 2 comes from the
                    // controls and channels 1, 3 and 4 come from stored data.
                    dspBlocks.Add(this.biquadEqControl.GetLiveControlConfigBlock(channel + 1));
                    dspBlocks.Add(this.dynamicsControl.GetLiveControlConfigBlock(channel + 1));
                    dspBlocks.Add(this.liveCtrlHandleKnobOutput.GetLiveControlConfigBlock(channel + 1));
                    // The level panel supplies the input, prompt and preamble blocks for the
                    // selected line.
                    dspBlocks.AddRange(this.liveCtrlTelcoDspLevelPanel.GetLiveControlBlocksToSend(channel + 1));
                }
                else
                {
                    // Output the recently backed up setting to the device
                    TelcoLineLiveControl lineLiveControl = this.lineLiveControlDataSource[channel];

                    // Biquad Eq
                    BiquadEq[] biquadEqArray = CopyDeviceBiquadEq.Copy(lineLiveControl.BiquadEqs);
                    // The channel is narrowed to a byte. With lines starting at 1, that only holds
                    // while the line count stays below 256.
                    dspBlocks.Add(new ConfigBlockDSPIIRFilter(new List<BiquadEq>(biquadEqArray), deviceTypeId.DeviceType, deviceTypeId.DeviceId, (byte)(channel + 1), BusinessLayer.Project.IsTeltetiaReleaseVersion));

                    // Dynamics
                    dspBlocks.Add(new ConfigBlockFloatingPointDSPCompressorLimiterTesira(lineLiveControl.CompLimitSoftKnee, lineLiveControl.CompLimitEnable, (float)lineLiveControl.CompLimitRatio, (float)lineLiveControl.CompLimitThreshold, (float)lineLiveControl.CompLimitAttack, (float)lineLiveControl.CompLimitRelease, deviceTypeId.DeviceType, deviceTypeId.DeviceId, (byte)(channel + 1), BusinessLayer.Project.IsTeltetiaReleaseVersion));

                    // Output trim
                    dspBlocks.Add(new ConfigBlockDSPLevelTrim((double)lineLiveControl.OutputTrimLevel, deviceTypeId.DeviceType, deviceTypeId.DeviceId, (byte)(channel + 1), BusinessLayer.Project.IsTeltetiaReleaseVersion));

                    // Input trim
                    dspBlocks.Add(new ConfigBlockDSPMicPreGain((double)lineLiveControl.InputTrimLevel, deviceTypeId.DeviceType, deviceTypeId.DeviceId, (byte)(channel + 1), BusinessLayer.Project.IsTeltetiaReleaseVersion));

                    // Prompt Trim
                    dspBlocks.Add(new ConfigBlockDSPPromptTrim((double)lineLiveControl.PromptTrimLevel, deviceTypeId.DeviceType, deviceTypeId.DeviceId, (byte)(channel + 1), BusinessLayer.Project.IsTeltetiaReleaseVersion));

                    // Preamble Level
                    dspBlocks.Add(new ConfigBlockFixedPointDSPPreambleLevel((double)lineLiveControl.PreambleTrimLevel, deviceTypeId.DeviceType, deviceTypeId.DeviceId, (byte)(channel + 1), BusinessLayer.Project.IsTeltetiaReleaseVersion));
                }
            }

            // All blocks go under one key, because every line belongs to the same device.
            return new Dictionary<DeviceTypeId, List<ConfigBlockLiveControl>>() { { deviceTypeId, dspBlocks } };
        }

        /// <summary>
        /// Live control block arrives from Network.
        /// </summary>
        /// <param name="liveControlBlock"></param>
        protected override void OnLiveControlBlockRequestReceived(ConfigBlockLiveControl liveControlBlock)
        {
            // For example, channel 2 maps to index 1 in lineLiveControlDataSource.
            int channel = liveControlBlock.GetChannelNumber();

            // Channel numbers from the device are 1-based. A channel of 0, or one past the number
            // of stored lines, would index outside lineLiveControlDataSource. Such blocks are
            // dropped.
            if (channel < 1 || channel > this.lineLiveControlDataSource.Count)
            {
                // Bad live control block, line outside what we expected given the GUI, better to ignore it than crash here
                return;
            }

            // Block types that have no case here are ignored.
            switch (liveControlBlock.GUID.BlockId.BlockType)
            {
                case ConfigBlockTypes.BLOCK_DSP_FILTER_IIR_SS:
                    {
                        // The cast is checked for null in the test below, so a block of another
                        // class is skipped.
                        var liveControlBlockDSPIIRFilter = liveControlBlock as ConfigBlockDSPIIRFilter;
                        if (liveControlBlockDSPIIRFilter == null || liveControlBlockDSPIIRFilter.EqList == null || this.lineLiveControlDataSource[channel - 1].BiquadEqs == null)
                        {
                            break;
                        }

                        // At most five filters are copied, and never more than either list holds.
                        // For example, a block with 8 EQs and a stored array of 6 copies 5. This
                        // matches VisibleFilters = 5 on biquadEqControl.
                        int eqCount = Math.Min(5, Math.Min(liveControlBlockDSPIIRFilter.EqList.Count(), this.lineLiveControlDataSource[channel - 1].BiquadEqs.Count()));

                        // Only the count computed above is copied, so neither list is read past
                        // its end.
                        for (int index = 0; index < eqCount; index++)
                        {
                            // Fields are copied into the existing stored filters, so the stored
                            // array keeps its own length and identity.
                            this.lineLiveControlDataSource[channel - 1].BiquadEqs[index].Frequency = liveControlBlockDSPIIRFilter.EqList[index].Frequency;
                            this.lineLiveControlDataSource[channel - 1].BiquadEqs[index].Gain = liveControlBlockDSPIIRFilter.EqList[index].Gain;
                            this.lineLiveControlDataSource[channel - 1].BiquadEqs[index].IsActive = liveControlBlockDSPIIRFilter.EqList[index].IsActive;
                            this.lineLiveControlDataSource[channel - 1].BiquadEqs[index].Order = liveControlBlockDSPIIRFilter.EqList[index].Order;
                            this.lineLiveControlDataSource[channel - 1].BiquadEqs[index].Q = liveControlBlockDSPIIRFilter.EqList[index].Q;
                            this.lineLiveControlDataSource[channel - 1].BiquadEqs[index].Type = liveControlBlockDSPIIRFilter.EqList[index].Type;
                        }

                        // The stored state is updated for every line. The control itself is only
                        // updated when it is currently showing this channel, so a block for a line
                        // that is not shown does not change the visible EQ.
                        if (this.biquadEqControl.GetLiveControlChannel() == channel)
                        {
                            // The control gets the raw block only when it is showing this channel.
                            this.biquadEqControl.SetLiveControl(liveControlBlock);
                        }
                    }
                    break;

                case ConfigBlockTypes.BLOCK_DSP_FLOAT_COMPLIM_TESIRA:
                    {
                        // Unlike the filter case, the cast result is used without a null check, so
                        // a block of this type must be of this class. The same holds for the trim
                        // cases below.
                        var liveControlBlockDSPComp = liveControlBlock as ConfigBlockFloatingPointDSPCompressorLimiterTesira;

                        // This stores the received compressor settings for the line. The shared
                        // dynamics control below is only updated when it is showing that channel.
                        this.lineLiveControlDataSource[channel - 1].CompLimitEnable = liveControlBlockDSPComp.Enabled;
                        this.lineLiveControlDataSource[channel - 1].CompLimitAttack = liveControlBlockDSPComp.Attack;
                        this.lineLiveControlDataSource[channel - 1].CompLimitRelease = liveControlBlockDSPComp.Release;
                        this.lineLiveControlDataSource[channel - 1].CompLimitRatio = liveControlBlockDSPComp.Ratio;
                        this.lineLiveControlDataSource[channel - 1].CompLimitThreshold = liveControlBlockDSPComp.Threshold;
                        this.lineLiveControlDataSource[channel - 1].CompLimitSoftKnee = liveControlBlockDSPComp.SoftKnee;

                        // The store is updated either way. The dynamics control only follows when
                        // it shows this channel.
                        if (this.dynamicsControl.GetLiveControlChannel() == channel)
                        {
                            this.dynamicsControl.SetLiveControl(liveControlBlock);
                        }
                    }
                    break;

                case ConfigBlockTypes.BLOCK_MICPRE_GAIN:
                    {
                        // A mic preamp gain block is what carries the line's input trim.
                        var liveControlBlockDSPMicPreGain = liveControlBlock as ConfigBlockDSPMicPreGain;
                        // The gain arrives as a double and is stored as a float, the same as the
                        // other trims.
                        this.lineLiveControlDataSource[channel - 1].InputTrimLevel = (float)liveControlBlockDSPMicPreGain.Gain;

                        // The channel is read from the meter control, but the block goes to its
                        // knob.
                        if (this.liveCtrlTelcoDspLevelPanel.InputMeterControl.GetLiveControlChannel() == channel)
                        {
                            this.liveCtrlTelcoDspLevelPanel.InputMeterControl.GetLiveCtrlKnob().SetLiveControl(liveControlBlock);
                        }
                    }
                    break;

                case ConfigBlockTypes.BLOCK_DSP_LEVELTRIM:
                    {
                        var liveControlBlockDSPLevelTrim = liveControlBlock as ConfigBlockDSPLevelTrim;
                        // Output trim is stored as a float, the same as the other trims.
                        this.lineLiveControlDataSource[channel - 1].OutputTrimLevel = (float)liveControlBlockDSPLevelTrim.Trim;

                        if (this.liveCtrlHandleKnobOutput.GetLiveControlChannel() == channel)
                        {
                            this.liveCtrlHandleKnobOutput.SetLiveControl(liveControlBlock);
                        }
                    }
                    break;

                case ConfigBlockTypes.BLOCK_PREAMBLE_LEVEL:
                    {
                        var liveControlBlockPreambleLevel = liveControlBlock as ConfigBlockFixedPointDSPPreambleLevel;
                        // The preamble level arrives as Level rather than Trim, and is stored as a
                        // float.
                        this.lineLiveControlDataSource[channel - 1].PreambleTrimLevel = (float)liveControlBlockPreambleLevel.Level;

                        if (this.liveCtrlTelcoDspLevelPanel.PreambleKnob.GetLiveControlChannel() == channel)
                        {
                            this.liveCtrlTelcoDspLevelPanel.PreambleKnob.SetLiveControl(liveControlBlock);
                        }
                    }
                    break;

                case ConfigBlockTypes.BLOCK_DSP_PROMPTTRIM:
                    {
                        var liveControlBlockDSPPromptTrim = liveControlBlock as ConfigBlockDSPPromptTrim;
                        // Prompt trim follows the same pattern as input trim: the channel is
                        // checked on the meter control and the block goes to its knob.
                        this.lineLiveControlDataSource[channel - 1].PromptTrimLevel = (float)liveControlBlockDSPPromptTrim.Trim;

                        if (this.liveCtrlTelcoDspLevelPanel.PromptMeterControl.GetLiveControlChannel() == channel)
                        {
                            this.liveCtrlTelcoDspLevelPanel.PromptMeterControl.GetLiveCtrlKnob().SetLiveControl(liveControlBlock);
                        }
                    }
                    break;
            }
        }

        #endregion
        #region Metering methods and members...

        /// <summary>
        /// Get metering target device.
        /// </summary>
        protected override DeviceTypeId OnGetMeteringTargetDevice()
        {
            // Metering targets the whole device, not a single line.
            return this.device.GetDeviceTypeId();
        }

        /// <summary>
        /// Determined metering datas for the type of device this is.
        /// </summary>
        protected override void OnMeteringDataArrived(List<BaseMeteringData> meteringData)
        {
            // A null list is ignored.
            if (meteringData != null)
            {
                foreach (var data in meteringData)
                {
                    // Only simple metering data is routed. Other kinds of metering data are
                    // skipped.
                    var dataAsSimple = data as SimpleMeteringData;
                    if (dataAsSimple != null)
                    {
                        foreach (var meter in this.liveControllers)
                        {
                            // Each reading goes to the first controller that accepts it. Later
                            // controllers are not offered the same data.
                            if (meter.SetMeteringData(dataAsSimple, true))
                            {
                                // The controller order set in LayoutForm decides who gets shared
                                // data.
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reset all meters
        /// </summary>
        protected override void ResetAllMeters()
        {
            // Resets every live meter and the virtual input grid together, so no line keeps a
            // stale reading.
            foreach (var liveController in this.liveControllers)
            {
                liveController.ResetMetering();
            }

            // Reset quick meters
            this.virtualInputMeteringControl.ResetMeters();
        }

        /// <summary>
        /// Register and unregister methods.
        /// </summary>
        protected override void RegisterMetering()
        {
            // Base meters are registered first, then the virtual input grid.
            base.RegisterMetering();

            // Register the virtual in meters
            this.virtualInputMeteringControl.RegisteredForMetering = true;
            // The flag is set before registering, and cleared before unregistering below, so the
            // grid knows its state when the service calls it.
            MeteringService.RegisterMeteringSink(this.virtualInputMeteringControl);
        }
        protected override void UnregisterMetering()
        {
            // Base meters are unregistered first, then the grid, mirroring RegisterMetering.
            base.UnregisterMetering();

            // Unregister the virtual in meters
            this.virtualInputMeteringControl.RegisteredForMetering = false;
            MeteringService.UnregisterMeteringSink(this.virtualInputMeteringControl);
        }

        #endregion
        #region Windows Form Designer generated code

        /// <summary>
        ///   Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only managed components are disposed, and only on an explicit dispose. The base
            // class then handles the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// This method is required for Windows Forms designer
        /// support. Do not change the contents of this method
        /// with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.preamblePropertyTabButton = new Teltetia.Gui.Base.PropertyTabButton();
            this.ptpPreambles = new Teltetia.Gui.Base.PropertyTabPage();
            this.preambleConfigPanel = new Teltetia.Gui.Controls.DevicePanels.PreambleConfigPanel();
            this.virtualControlPropertyTabButton = new Teltetia.Gui.Base.PropertyTabButton();
            this.ptpVirtualControl = new Teltetia.Gui.Base.PropertyTabPage();
            this.virtualControlInputPanel = new Teltetia.Gui.Controls.DevicePanels.DeviceVirtualControlInputPanel();
            this.voicePromptPropertyTabButton = new Teltetia.Gui.Base.PropertyTabButton();
            this.ptpVoicePrompts = new Teltetia.Gui.Base.PropertyTabPage();
            this.voicePromptConfigPanel = new Teltetia.Gui.Controls.DevicePanels.VoicePromptConfigPanel();
            this.propertyTabButton2 = new Teltetia.Gui.Base.PropertyTabButton();
            this.navBarControl = new DevExpress.XtraNavBar.NavBarControl();
            this.phoneLineNavBarGroup = new DevExpress.XtraNavBar.NavBarGroup();
            this.line1NavBarItem = new DevExpress.XtraNavBar.NavBarItem();
            this.line2NavBarItem = new DevExpress.XtraNavBar.NavBarItem();
            this.line3NavBarItem = new DevExpress.XtraNavBar.NavBarItem();
            this.line4NavBarItem = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemChannel1 = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemChannel2 = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemChannel3 = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemChannel4 = new DevExpress.XtraNavBar.NavBarItem();
            this.propertyTabButton3 = new Teltetia.Gui.Base.PropertyTabButton();
            this.propertyTabButtonLiveFilters = new Teltetia.Gui.Base.PropertyTabButton();
            this.ptpLiveFilters = new Teltetia.Gui.Base.PropertyTabPage();
            this.biquadEqControl = new Teltetia.Gui.Controls.LiveControl.LiveFloatingPointRoomEqControl();
            this.propertyTabButton6 = new Teltetia.Gui.Base.PropertyTabButton();
            this.ptpLiveDynamics = new Teltetia.Gui.Base.PropertyTabPage();
            this.outputLevelGroupBox = new System.Windows.Forms.GroupBox();
            this.liveCtrlHandleKnobOutput = new Teltetia.Gui.Controls.LiveControl.LiveCtrlHandleKnob();
            this.dynamicsControl = new Teltetia.Gui.Controls.LiveControl.LiveFloatingPointDynamicsControl();
            this.ptButtonCallActions = new Teltetia.Gui.Base.PropertyTabButton();
            this.securityPropertyTabButton = new Teltetia.Gui.Base.PropertyTabButton();
            this.ptpSecurity = new Teltetia.Gui.Base.PropertyTabPage();
            this.securityPinPanel = new Teltetia.Gui.Controls.DevicePanels.SecurityPinPanel();
            this.propertyTabButton4 = new Teltetia.Gui.Base.PropertyTabButton();
            this.ptpLiveVirtualControl = new Teltetia.Gui.Base.PropertyTabPage();
            this.groupBoxVirtualInputsLiveControl = new System.Windows.Forms.GroupBox();
            this.virtualInputMeteringControl = new Teltetia.Gui.Controls.IO_Monitoring.MeteredIOGridControl();
            this.propertyTabButton7 = new Teltetia.Gui.Base.PropertyTabButton();
            this.propertyTabButton8 = new Teltetia.Gui.Base.PropertyTabButton();
            this.propertyTabButton9 = new Teltetia.Gui.Base.PropertyTabButton();
            this.propertyTabButton10 = new Teltetia.Gui.Base.PropertyTabButton();
            this.propertyTabButton11 = new Teltetia.Gui.Base.PropertyTabButton();
            this.propertyTabButton14 = new Teltetia.Gui.Base.PropertyTabButton();
            this.callActionPropertyTabButton = new Teltetia.Gui.Base.PropertyTabButton();
            this.ptpCallActions = new Teltetia.Gui.Base.PropertyTabPage();
            this.callActionConfigPanel = new Teltetia.Gui.Controls.DevicePanels.CallActionConfigPanel();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.label51 = new System.Windows.Forms.Label();
            this.comboBox43 = new System.Windows.Forms.ComboBox();
            this.label23 = new System.Windows.Forms.Label();
            this.textBox4 = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.comboBox42 = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.comboBox25 = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.comboBox3 = new System.Windows.Forms.ComboBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.ipAddressControl15 = new Teltetia.Win32Controls.IPAddressControl();
            this.label5 = new System.Windows.Forms.Label();
            this.ipAddressControl4 = new Teltetia.Win32Controls.IPAddressControl();
            this.label4 = new System.Windows.Forms.Label();
            this.ipAddressControl3 = new Teltetia.Win32Controls.IPAddressControl();
            this.label3 = new System.Windows.Forms.Label();
            this.ipAddressControl2 = new Teltetia.Win32Controls.IPAddressControl();
            this.label2 = new System.Windows.Forms.Label();
            this.ipAddressControl1 = new Teltetia.Win32Controls.IPAddressControl();
            this.label1 = new System.Windows.Forms.Label();
            this.liveCtrlTelcoDspLevelPanel = new Teltetia.Gui.Controls.DevicePanels.LiveCtrlTelcoDspLevelPanel();
            this.channelNavBarMeterSplitter = new System.Windows.Forms.Splitter();
            this.dockingPanel = new System.Windows.Forms.Panel();
            this.propertyTabButton5 = new Teltetia.Gui.Base.PropertyTabButton();
            this.generalConfigPanel = new Teltetia.Gui.Controls.DevicePanels.TelcoDeviceGeneralConfigPanel();

            this.tabLiveControl.SuspendLayout();
            this.gradientUserControl6.SuspendLayout();
            this.liveControlPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.propertyTabPage1.SuspendLayout();
            this.ptpPreambles.SuspendLayout();
            this.ptpVirtualControl.SuspendLayout();
            this.ptpVoicePrompts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.navBarControl)).BeginInit();
            this.ptpLiveFilters.SuspendLayout();
            this.ptpLiveDynamics.SuspendLayout();
            this.outputLevelGroupBox.SuspendLayout();
            this.ptpSecurity.SuspendLayout();
            this.ptpLiveVirtualControl.SuspendLayout();
            this.groupBoxVirtualInputsLiveControl.SuspendLayout();
            this.ptpCallActions.SuspendLayout();
            this.dockingPanel.SuspendLayout();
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
            this.deviceStatusLabel.Location = new System.Drawing.Point(909, 2);
            // 
            // tabLiveControl
            // 
            this.tabLiveControl.Appearance.PageClient.BackColor = System.Drawing.SystemColors.Control;
            this.tabLiveControl.Appearance.PageClient.Options.UseBackColor = true;
            this.tabLiveControl.Size = new System.Drawing.Size(775, 482);
            this.tabLiveControl.Text = "IdAudioLiveControl";
            // 
            // propertyTabControl2
            // 
            this.propertyTabControl2.Location = new System.Drawing.Point(316, 3);
            this.propertyTabControl2.Size = new System.Drawing.Size(456, 476);
            this.propertyTabControl2.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.ptpLiveFilters,
            this.ptpLiveDynamics,
            this.ptpLiveVirtualControl});
            // 
            // gradientUserControl6
            // 
            this.gradientUserControl6.Controls.Add(this.dockingPanel);
            this.gradientUserControl6.Controls.Add(this.channelNavBarMeterSplitter);
            this.gradientUserControl6.Controls.Add(this.navBarControl);
            this.gradientUserControl6.Size = new System.Drawing.Size(309, 476);
            // 
            // liveControlPanel
            // 
            this.liveControlPanel.Size = new System.Drawing.Size(775, 482);
            // 
            // fillerPanel
            // 
            this.fillerPanel.Location = new System.Drawing.Point(312, 3);
            this.fillerPanel.Size = new System.Drawing.Size(4, 476);
            // 
            // tabControl
            // 
            this.tabControl.SelectedTabPage = this.tabMain;
            this.tabControl.Size = new System.Drawing.Size(1059, 635);
            // 
            // tabMain
            // 
            this.tabMain.Appearance.PageClient.BackColor = System.Drawing.SystemColors.Control;
            this.tabMain.Appearance.PageClient.Options.UseBackColor = true;
            this.tabMain.Size = new System.Drawing.Size(1051, 607);
            this.tabMain.Text = "IdConfigurationSettings";
            // 
            // propertyTabControl1
            // 
            this.propertyTabControl1.Size = new System.Drawing.Size(1045, 546);
            this.propertyTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.ptpVirtualControl,
            this.ptpCallActions,
            this.ptpPreambles,
            this.ptpVoicePrompts,
            this.ptpSecurity});
            // 
            // propertyTabPage1
            // 
            this.propertyTabPage1.Controls.Add(this.generalConfigPanel);
            this.propertyTabPage1.NavTextId = "IdGeneral";
            this.propertyTabPage1.Padding = new System.Windows.Forms.Padding(8, 4, 8, 8);
            this.propertyTabPage1.Size = new System.Drawing.Size(962, 544);
            // 
            // propertyTabButton1
            // 
            this.propertyTabButton1.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.propertyTabButton1.FlatAppearance.BorderSize = 0;
            this.propertyTabButton1.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.propertyTabButton1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.propertyTabButton1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            this.propertyTabButton1.Text = "IdGeneral";
            // 
            // deviceDialogStateIndicator
            // 
            this.deviceDialogStateIndicator.Size = new System.Drawing.Size(1057, 70);
            // 
            // deviceNameTextBox
            // 
            this.deviceNameTextBox.Size = new System.Drawing.Size(233, 20);
            // 
            // cbId
            // 
            this.cbId.Location = new System.Drawing.Point(858, 23);
            this.cbId.Size = new System.Drawing.Size(180, 21);
            // 
            // descriptionTextBox
            // 
            this.descriptionTextBox.Location = new System.Drawing.Point(248, 23);
            this.descriptionTextBox.Size = new System.Drawing.Size(600, 20);
            // 
            // preamblePropertyTabButton
            // 
            this.preamblePropertyTabButton.Appearance = System.Windows.Forms.Appearance.Button;
            this.preamblePropertyTabButton.BackColor = System.Drawing.Color.Transparent;
            this.preamblePropertyTabButton.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.preamblePropertyTabButton.FlatAppearance.BorderSize = 0;
            this.preamblePropertyTabButton.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.preamblePropertyTabButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.preamblePropertyTabButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            this.preamblePropertyTabButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.preamblePropertyTabButton.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.preamblePropertyTabButton.Location = new System.Drawing.Point(2, 188);
            this.preamblePropertyTabButton.Name = "preamblePropertyTabButton";
            this.preamblePropertyTabButton.Size = new System.Drawing.Size(75, 60);
            this.preamblePropertyTabButton.TabIndex = 3;
            this.preamblePropertyTabButton.Text = "IdPreambles";
            this.preamblePropertyTabButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.preamblePropertyTabButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.preamblePropertyTabButton.UseVisualStyleBackColor = false;
            // 
            // ptpPreambles
            // 
            this.ptpPreambles.Controls.Add(this.preambleConfigPanel);
            this.ptpPreambles.Name = "ptpPreambles";
            this.ptpPreambles.NavFlatButton = this.preamblePropertyTabButton;
            this.ptpPreambles.NavIconId = null;
            this.ptpPreambles.NavTextId = "IdPreambles";
            this.ptpPreambles.Padding = new System.Windows.Forms.Padding(4);
            this.ptpPreambles.Size = new System.Drawing.Size(962, 544);
            // 
            // preambleConfigPanel
            // 
            this.preambleConfigPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.preambleConfigPanel.Location = new System.Drawing.Point(4, 4);
            this.preambleConfigPanel.Name = "preambleConfigPanel";
            this.preambleConfigPanel.Size = new System.Drawing.Size(954, 536);
            this.preambleConfigPanel.TabIndex = 0;
            // 
            // virtualControlPropertyTabButton
            // 
            this.virtualControlPropertyTabButton.Appearance = System.Windows.Forms.Appearance.Button;
            this.virtualControlPropertyTabButton.BackColor = System.Drawing.Color.Transparent;
            this.virtualControlPropertyTabButton.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.virtualControlPropertyTabButton.FlatAppearance.BorderSize = 0;
            this.virtualControlPropertyTabButton.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.virtualControlPropertyTabButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.virtualControlPropertyTabButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            this.virtualControlPropertyTabButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.virtualControlPropertyTabButton.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.virtualControlPropertyTabButton.Location = new System.Drawing.Point(2, 64);
            this.virtualControlPropertyTabButton.Name = "virtualControlPropertyTabButton";
            this.virtualControlPropertyTabButton.Size = new System.Drawing.Size(75, 60);
            this.virtualControlPropertyTabButton.TabIndex = 1;
            this.virtualControlPropertyTabButton.Text = "IdVirtualControl";
            this.virtualControlPropertyTabButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.virtualControlPropertyTabButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.virtualControlPropertyTabButton.UseVisualStyleBackColor = false;
            // 
            // ptpVirtualControl
            // 
            this.ptpVirtualControl.Controls.Add(this.virtualControlInputPanel);
            this.ptpVirtualControl.Name = "ptpVirtualControl";
            this.ptpVirtualControl.NavFlatButton = this.virtualControlPropertyTabButton;
            this.ptpVirtualControl.NavIconId = null;
            this.ptpVirtualControl.NavTextId = "IdVirtualControl";
            this.ptpVirtualControl.Padding = new System.Windows.Forms.Padding(4);
            this.ptpVirtualControl.Size = new System.Drawing.Size(962, 544);
            // 
            // virtualControlInputPanel
            // 
            this.virtualControlInputPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.virtualControlInputPanel.Location = new System.Drawing.Point(4, 4);
            this.virtualControlInputPanel.Name = "virtualControlInputPanel";
            this.virtualControlInputPanel.Size = new System.Drawing.Size(954, 536);
            this.virtualControlInputPanel.TabIndex = 0;
            // 
            // voicePromptPropertyTabButton
            // 
            this.voicePromptPropertyTabButton.Appearance = System.Windows.Forms.Appearance.Button;
            this.voicePromptPropertyTabButton.BackColor = System.Drawing.Color.Transparent;
            this.voicePromptPropertyTabButton.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.voicePromptPropertyTabButton.FlatAppearance.BorderSize = 0;
            this.voicePromptPropertyTabButton.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.voicePromptPropertyTabButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.voicePromptPropertyTabButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            this.voicePromptPropertyTabButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.voicePromptPropertyTabButton.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.voicePromptPropertyTabButton.Location = new System.Drawing.Point(2, 250);
            this.voicePromptPropertyTabButton.Name = "voicePromptPropertyTabButton";
            this.voicePromptPropertyTabButton.Size = new System.Drawing.Size(75, 60);
            this.voicePromptPropertyTabButton.TabIndex = 4;
            this.voicePromptPropertyTabButton.Text = "IdVoicePrompts";
            this.voicePromptPropertyTabButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.voicePromptPropertyTabButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.voicePromptPropertyTabButton.UseVisualStyleBackColor = false;
            // 
            // ptpVoicePrompts
            // 
            this.ptpVoicePrompts.Controls.Add(this.voicePromptConfigPanel);
            this.ptpVoicePrompts.Name = "ptpVoicePrompts";
            this.ptpVoicePrompts.NavFlatButton = this.voicePromptPropertyTabButton;
            this.ptpVoicePrompts.NavIconId = null;
            this.ptpVoicePrompts.NavTextId = "IdVoicePrompts";
            this.ptpVoicePrompts.Padding = new System.Windows.Forms.Padding(4);
            this.ptpVoicePrompts.Size = new System.Drawing.Size(962, 544);
            // 
            // voicePromptConfigPanel
            // 
            this.voicePromptConfigPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.voicePromptConfigPanel.Location = new System.Drawing.Point(4, 4);
            this.voicePromptConfigPanel.Name = "voicePromptConfigPanel";
            this.voicePromptConfigPanel.Size = new System.Drawing.Size(954, 536);
            this.voicePromptConfigPanel.TabIndex = 0;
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
            this.propertyTabButton2.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.propertyTabButton2.Location = new System.Drawing.Point(2, 560);
            this.propertyTabButton2.Name = "propertyTabButton2";
            this.propertyTabButton2.Size = new System.Drawing.Size(75, 60);
            this.propertyTabButton2.TabIndex = 6;
            this.propertyTabButton2.Text = "VoIP Cards";
            this.propertyTabButton2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton2.UseVisualStyleBackColor = false;
            // 
            // navBarControl
            // 
            this.navBarControl.ActiveGroup = this.phoneLineNavBarGroup;
            this.navBarControl.AllowSelectedLink = true;
            this.navBarControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.navBarControl.Dock = System.Windows.Forms.DockStyle.Left;
            this.navBarControl.DragDropFlags = DevExpress.XtraNavBar.NavBarDragDrop.None;
            this.navBarControl.ExplorerBarShowGroupButtons = false;
            this.navBarControl.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.phoneLineNavBarGroup});
            this.navBarControl.Items.AddRange(new DevExpress.XtraNavBar.NavBarItem[] {
            this.navBarItemChannel1,
            this.navBarItemChannel2,
            this.navBarItemChannel3,
            this.navBarItemChannel4,
            this.line1NavBarItem,
            this.line2NavBarItem,
            this.line3NavBarItem,
            this.line4NavBarItem});
            this.navBarControl.Location = new System.Drawing.Point(0, 0);
            this.navBarControl.LookAndFeel.UseWindowsXPTheme = true;
            this.navBarControl.Name = "navBarControl";
            this.navBarControl.OptionsNavPane.ExpandedWidth = 142;
            this.navBarControl.Size = new System.Drawing.Size(142, 474);
            this.navBarControl.StoreDefaultPaintStyleName = true;
            this.navBarControl.TabIndex = 1;
            this.navBarControl.Text = "navBarControl1";
            // 
            // phoneLineNavBarGroup
            // 
            this.phoneLineNavBarGroup.Caption = "IdVoIPLines";
            this.phoneLineNavBarGroup.Expanded = true;
            this.phoneLineNavBarGroup.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.line1NavBarItem),
            new DevExpress.XtraNavBar.NavBarItemLink(this.line2NavBarItem),
            new DevExpress.XtraNavBar.NavBarItemLink(this.line3NavBarItem),
            new DevExpress.XtraNavBar.NavBarItemLink(this.line4NavBarItem)});
            this.phoneLineNavBarGroup.Name = "phoneLineNavBarGroup";
            this.phoneLineNavBarGroup.SelectedLinkIndex = 4;
            // 
            // line1NavBarItem
            // 
            this.line1NavBarItem.Appearance.Options.UseTextOptions = true;
            this.line1NavBarItem.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            this.line1NavBarItem.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.line1NavBarItem.Caption = "Line 1";
            this.line1NavBarItem.Name = "line1NavBarItem";
            // 
            // line2NavBarItem
            // 
            this.line2NavBarItem.Appearance.Options.UseTextOptions = true;
            this.line2NavBarItem.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            this.line2NavBarItem.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.line2NavBarItem.Caption = "Line 2";
            this.line2NavBarItem.Name = "line2NavBarItem";
            // 
            // line3NavBarItem
            // 
            this.line3NavBarItem.Appearance.Options.UseTextOptions = true;
            this.line3NavBarItem.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            this.line3NavBarItem.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.line3NavBarItem.Caption = "Line 3";
            this.line3NavBarItem.Name = "line3NavBarItem";
            // 
            // line4NavBarItem
            // 
            this.line4NavBarItem.Appearance.Options.UseTextOptions = true;
            this.line4NavBarItem.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            this.line4NavBarItem.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.line4NavBarItem.Caption = "Line 4";
            this.line4NavBarItem.Name = "line4NavBarItem";
            // 
            // navBarItemChannel1
            // 
            this.navBarItemChannel1.Caption = "Channel 1";
            this.navBarItemChannel1.Name = "navBarItemChannel1";
            // 
            // navBarItemChannel2
            // 
            this.navBarItemChannel2.Caption = "Channel 2";
            this.navBarItemChannel2.Name = "navBarItemChannel2";
            // 
            // navBarItemChannel3
            // 
            this.navBarItemChannel3.Caption = "Channel 3";
            this.navBarItemChannel3.Name = "navBarItemChannel3";
            // 
            // navBarItemChannel4
            // 
            this.navBarItemChannel4.Caption = "Channel 4";
            this.navBarItemChannel4.Name = "navBarItemChannel4";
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
            this.propertyTabButton3.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.propertyTabButton3.Location = new System.Drawing.Point(2, 2);
            this.propertyTabButton3.Name = "propertyTabButton3";
            this.propertyTabButton3.Size = new System.Drawing.Size(70, 60);
            this.propertyTabButton3.TabIndex = 0;
            this.propertyTabButton3.Text = "VoIP General";
            this.propertyTabButton3.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton3.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton3.UseVisualStyleBackColor = false;
            // 
            // propertyTabButtonLiveFilters
            // 
            this.propertyTabButtonLiveFilters.Appearance = System.Windows.Forms.Appearance.Button;
            this.propertyTabButtonLiveFilters.BackColor = System.Drawing.Color.Transparent;
            this.propertyTabButtonLiveFilters.Checked = true;
            this.propertyTabButtonLiveFilters.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.propertyTabButtonLiveFilters.FlatAppearance.BorderSize = 0;
            this.propertyTabButtonLiveFilters.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.propertyTabButtonLiveFilters.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.propertyTabButtonLiveFilters.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            this.propertyTabButtonLiveFilters.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.propertyTabButtonLiveFilters.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.propertyTabButtonLiveFilters.Location = new System.Drawing.Point(2, 2);
            this.propertyTabButtonLiveFilters.Name = "propertyTabButtonLiveFilters";
            this.propertyTabButtonLiveFilters.Size = new System.Drawing.Size(70, 60);
            this.propertyTabButtonLiveFilters.TabIndex = 2;
            this.propertyTabButtonLiveFilters.TabStop = true;
            this.propertyTabButtonLiveFilters.Text = "IdFilters";
            this.propertyTabButtonLiveFilters.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButtonLiveFilters.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButtonLiveFilters.UseVisualStyleBackColor = false;
            // 
            // ptpLiveFilters
            // 
            this.ptpLiveFilters.Controls.Add(this.biquadEqControl);
            this.ptpLiveFilters.Name = "ptpLiveFilters";
            this.ptpLiveFilters.NavFlatButton = this.propertyTabButtonLiveFilters;
            this.ptpLiveFilters.NavIconId = null;
            this.ptpLiveFilters.NavTextId = "IdFilters";
            this.ptpLiveFilters.Size = new System.Drawing.Size(454, 408);
            // 
            // biquadEqControl
            // 
            this.biquadEqControl.DisplayMode = Teltetia.Gui.Controls.DspControls.BiquadEqGraph.SumDisplayMode.Individual;
            this.biquadEqControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.biquadEqControl.IsDeviceLiveControlUpdated = true;
            this.biquadEqControl.LiveControlTxEnabled = false;
            this.biquadEqControl.LiveControlType = LiveFloatingPointRoomEqControl.LiveTypes.Standard;
            this.biquadEqControl.Location = new System.Drawing.Point(0, 0);
            this.biquadEqControl.Name = "biquadEqControl";
            this.biquadEqControl.PresetDirectoryName = "";
            this.biquadEqControl.Size = new System.Drawing.Size(454, 408);
            this.biquadEqControl.TabIndex = 8;
            this.biquadEqControl.VisibleFilters = 5;
            this.biquadEqControl.World = 1;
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
            this.propertyTabButton6.Location = new System.Drawing.Point(74, 2);
            this.propertyTabButton6.Name = "propertyTabButton6";
            this.propertyTabButton6.Size = new System.Drawing.Size(70, 60);
            this.propertyTabButton6.TabIndex = 3;
            this.propertyTabButton6.Text = "IdDynamics";
            this.propertyTabButton6.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton6.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton6.UseVisualStyleBackColor = false;
            // 
            // ptpLiveDynamics
            // 
            this.ptpLiveDynamics.Controls.Add(this.outputLevelGroupBox);
            this.ptpLiveDynamics.Controls.Add(this.dynamicsControl);
            this.ptpLiveDynamics.Name = "ptpLiveDynamics";
            this.ptpLiveDynamics.NavFlatButton = this.propertyTabButton6;
            this.ptpLiveDynamics.NavIconId = null;
            this.ptpLiveDynamics.NavTextId = "IdDynamics";
            this.ptpLiveDynamics.Padding = new System.Windows.Forms.Padding(8, 4, 8, 8);
            this.ptpLiveDynamics.Size = new System.Drawing.Size(454, 408);
            // 
            // outputLevelGroupBox
            // 
            this.outputLevelGroupBox.BackColor = System.Drawing.Color.WhiteSmoke;
            this.outputLevelGroupBox.Controls.Add(this.liveCtrlHandleKnobOutput);
            this.outputLevelGroupBox.Location = new System.Drawing.Point(356, 4);
            this.outputLevelGroupBox.Name = "outputLevelGroupBox";
            this.outputLevelGroupBox.Size = new System.Drawing.Size(102, 106);
            this.outputLevelGroupBox.TabIndex = 10;
            this.outputLevelGroupBox.TabStop = false;
            this.outputLevelGroupBox.Text = "IdFinalTrim";
            // 
            // liveCtrlHandleKnobOutput
            // 
            this.liveCtrlHandleKnobOutput.Acceleration = 20;
            this.liveCtrlHandleKnobOutput.BackColor = System.Drawing.SystemColors.Control;
            this.liveCtrlHandleKnobOutput.DecimalPlaces = 2;
            this.liveCtrlHandleKnobOutput.IdWorld = 1;
            this.liveCtrlHandleKnobOutput.Increment = 0.25F;
            this.liveCtrlHandleKnobOutput.IsDeviceLiveControlUpdated = true;
            this.liveCtrlHandleKnobOutput.LiveControlMode = Teltetia.Gui.Controls.LiveControl.LiveCtrlHandleKnob.LiveTypes.LevelTrim;
            this.liveCtrlHandleKnobOutput.LiveControlTxEnabled = false;
            this.liveCtrlHandleKnobOutput.Location = new System.Drawing.Point(19, 15);
            this.liveCtrlHandleKnobOutput.MaxValue = 12D;
            this.liveCtrlHandleKnobOutput.MinValue = -24D;
            this.liveCtrlHandleKnobOutput.Name = "liveCtrlHandleKnobOutput";
            this.liveCtrlHandleKnobOutput.ShowInfinity = false;
            this.liveCtrlHandleKnobOutput.Size = new System.Drawing.Size(64, 84);
            this.liveCtrlHandleKnobOutput.TabIndex = 0;
            this.liveCtrlHandleKnobOutput.TopLabelVisible = false;
            this.liveCtrlHandleKnobOutput.TopString = "Text";
            this.liveCtrlHandleKnobOutput.Value = 12D;
            this.liveCtrlHandleKnobOutput.ValueOn0To255Scale = ((uint)(255u));
            this.liveCtrlHandleKnobOutput.ValueChanged += new Teltetia.Gui.Controls.ComboKnob.KnobValueChanged(this.OnLiveCtrlHandleOutputKnobValueChanged);
            // 
            // dynamicsControl
            // 
            this.dynamicsControl.AttackTime = 10D;
            this.dynamicsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dynamicsControl.DynamicsEnabled = false;
            this.dynamicsControl.IsDeviceLiveControlUpdated = true;
            this.dynamicsControl.LiveControlTxEnabled = false;
            this.dynamicsControl.LiveControlType = LiveFloatingPointDynamicsControl.LiveTypes.Standard;
            this.dynamicsControl.Location = new System.Drawing.Point(8, 4);
            this.dynamicsControl.Name = "dynamicsControl";
            this.dynamicsControl.Ratio = 2D;
            this.dynamicsControl.ReleaseTime = 1000D;
            this.dynamicsControl.Size = new System.Drawing.Size(438, 396);
            this.dynamicsControl.SoftKnee = false;
            this.dynamicsControl.SoftKneeVisible = false;
            this.dynamicsControl.TabIndex = 9;
            this.dynamicsControl.Threshold = 0D;
            this.dynamicsControl.Title = "Compressor/Limiter Parameters";
            // 
            // ptButtonCallActions
            // 
            this.ptButtonCallActions.Appearance = System.Windows.Forms.Appearance.Button;
            this.ptButtonCallActions.BackColor = System.Drawing.Color.Transparent;
            this.ptButtonCallActions.Checked = true;
            this.ptButtonCallActions.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.ptButtonCallActions.FlatAppearance.BorderSize = 0;
            this.ptButtonCallActions.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.ptButtonCallActions.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.ptButtonCallActions.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            this.ptButtonCallActions.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ptButtonCallActions.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.ptButtonCallActions.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.ptButtonCallActions.Location = new System.Drawing.Point(2, 312);
            this.ptButtonCallActions.Name = "ptButtonCallActions";
            this.ptButtonCallActions.Size = new System.Drawing.Size(75, 60);
            this.ptButtonCallActions.TabIndex = 7;
            this.ptButtonCallActions.TabStop = true;
            this.ptButtonCallActions.Text = "Call Actions";
            this.ptButtonCallActions.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ptButtonCallActions.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.ptButtonCallActions.UseVisualStyleBackColor = false;
            // 
            // securityPropertyTabButton
            // 
            this.securityPropertyTabButton.Appearance = System.Windows.Forms.Appearance.Button;
            this.securityPropertyTabButton.BackColor = System.Drawing.Color.Transparent;
            this.securityPropertyTabButton.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.securityPropertyTabButton.FlatAppearance.BorderSize = 0;
            this.securityPropertyTabButton.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.securityPropertyTabButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.securityPropertyTabButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            this.securityPropertyTabButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.securityPropertyTabButton.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.securityPropertyTabButton.Location = new System.Drawing.Point(2, 312);
            this.securityPropertyTabButton.Name = "securityPropertyTabButton";
            this.securityPropertyTabButton.Size = new System.Drawing.Size(75, 60);
            this.securityPropertyTabButton.TabIndex = 5;
            this.securityPropertyTabButton.Text = "IdSecurity";
            this.securityPropertyTabButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.securityPropertyTabButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.securityPropertyTabButton.UseVisualStyleBackColor = false;
            // 
            // ptpSecurity
            // 
            this.ptpSecurity.Controls.Add(this.securityPinPanel);
            this.ptpSecurity.Name = "ptpSecurity";
            this.ptpSecurity.NavFlatButton = this.securityPropertyTabButton;
            this.ptpSecurity.NavIconId = null;
            this.ptpSecurity.NavTextId = "IdSecurity";
            this.ptpSecurity.Padding = new System.Windows.Forms.Padding(4);
            this.ptpSecurity.Size = new System.Drawing.Size(962, 544);
            // 
            // securityPinPanel
            // 
            this.securityPinPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.securityPinPanel.Location = new System.Drawing.Point(4, 4);
            this.securityPinPanel.Name = "securityPinPanel";
            this.securityPinPanel.Size = new System.Drawing.Size(954, 536);
            this.securityPinPanel.TabIndex = 5;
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
            this.propertyTabButton4.TabIndex = 4;
            this.propertyTabButton4.Text = "IdVirtualControl";
            this.propertyTabButton4.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton4.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton4.UseVisualStyleBackColor = false;
            // 
            // ptpLiveVirtualControl
            // 
            this.ptpLiveVirtualControl.Controls.Add(this.groupBoxVirtualInputsLiveControl);
            this.ptpLiveVirtualControl.Name = "ptpLiveVirtualControl";
            this.ptpLiveVirtualControl.NavFlatButton = this.propertyTabButton4;
            this.ptpLiveVirtualControl.NavIconId = null;
            this.ptpLiveVirtualControl.NavTextId = "IdVirtualControl";
            this.ptpLiveVirtualControl.Padding = new System.Windows.Forms.Padding(8, 4, 8, 8);
            this.ptpLiveVirtualControl.Size = new System.Drawing.Size(454, 408);
            // 
            // groupBoxVirtualInputsLiveControl
            // 
            this.groupBoxVirtualInputsLiveControl.Controls.Add(this.virtualInputMeteringControl);
            this.groupBoxVirtualInputsLiveControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxVirtualInputsLiveControl.Location = new System.Drawing.Point(8, 4);
            this.groupBoxVirtualInputsLiveControl.Name = "groupBoxVirtualInputsLiveControl";
            this.groupBoxVirtualInputsLiveControl.Padding = new System.Windows.Forms.Padding(8, 4, 8, 8);
            this.groupBoxVirtualInputsLiveControl.Size = new System.Drawing.Size(438, 396);
            this.groupBoxVirtualInputsLiveControl.TabIndex = 2;
            this.groupBoxVirtualInputsLiveControl.TabStop = false;
            this.groupBoxVirtualInputsLiveControl.Text = "IdVirtualControlInputState";
            // 
            // virtualInputMeteringControl
            // 
            this.virtualInputMeteringControl.ChannelColumnLeftAligned = false;
            this.virtualInputMeteringControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.virtualInputMeteringControl.Location = new System.Drawing.Point(8, 18);
            this.virtualInputMeteringControl.Name = "virtualInputMeteringControl";
            this.virtualInputMeteringControl.Size = new System.Drawing.Size(422, 370);
            this.virtualInputMeteringControl.TabIndex = 0;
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
            this.propertyTabButton7.Location = new System.Drawing.Point(2, 2);
            this.propertyTabButton7.Name = "propertyTabButton7";
            this.propertyTabButton7.Size = new System.Drawing.Size(70, 60);
            this.propertyTabButton7.TabIndex = 5;
            this.propertyTabButton7.Text = "VoIP Network";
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
            this.propertyTabButton8.Location = new System.Drawing.Point(146, 2);
            this.propertyTabButton8.Name = "propertyTabButton8";
            this.propertyTabButton8.Size = new System.Drawing.Size(70, 60);
            this.propertyTabButton8.TabIndex = 6;
            this.propertyTabButton8.Text = "VoIP Statistics";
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
            this.propertyTabButton9.Location = new System.Drawing.Point(2, 126);
            this.propertyTabButton9.Name = "propertyTabButton9";
            this.propertyTabButton9.Size = new System.Drawing.Size(75, 60);
            this.propertyTabButton9.TabIndex = 9;
            this.propertyTabButton9.Text = "VoIP Cards";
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
            this.propertyTabButton10.Location = new System.Drawing.Point(2, 498);
            this.propertyTabButton10.Name = "propertyTabButton10";
            this.propertyTabButton10.Size = new System.Drawing.Size(75, 60);
            this.propertyTabButton10.TabIndex = 10;
            this.propertyTabButton10.Text = "General";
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
            this.propertyTabButton11.Location = new System.Drawing.Point(2, 250);
            this.propertyTabButton11.Name = "propertyTabButton11";
            this.propertyTabButton11.Size = new System.Drawing.Size(75, 60);
            this.propertyTabButton11.TabIndex = 12;
            this.propertyTabButton11.Text = "VoIP Lines";
            this.propertyTabButton11.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton11.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton11.UseVisualStyleBackColor = false;
            // 
            // propertyTabButton14
            // 
            this.propertyTabButton14.Appearance = System.Windows.Forms.Appearance.Button;
            this.propertyTabButton14.BackColor = System.Drawing.Color.Transparent;
            this.propertyTabButton14.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.propertyTabButton14.FlatAppearance.BorderSize = 0;
            this.propertyTabButton14.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.propertyTabButton14.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.propertyTabButton14.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            this.propertyTabButton14.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.propertyTabButton14.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.propertyTabButton14.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.propertyTabButton14.Location = new System.Drawing.Point(2, 126);
            this.propertyTabButton14.Name = "propertyTabButton14";
            this.propertyTabButton14.Size = new System.Drawing.Size(75, 60);
            this.propertyTabButton14.TabIndex = 13;
            this.propertyTabButton14.Text = "VoIP Lines";
            this.propertyTabButton14.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton14.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton14.UseVisualStyleBackColor = false;
            // 
            // callActionPropertyTabButton
            // 
            this.callActionPropertyTabButton.Appearance = System.Windows.Forms.Appearance.Button;
            this.callActionPropertyTabButton.BackColor = System.Drawing.Color.Transparent;
            this.callActionPropertyTabButton.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.callActionPropertyTabButton.FlatAppearance.BorderSize = 0;
            this.callActionPropertyTabButton.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.callActionPropertyTabButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.callActionPropertyTabButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            this.callActionPropertyTabButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.callActionPropertyTabButton.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.callActionPropertyTabButton.Location = new System.Drawing.Point(2, 126);
            this.callActionPropertyTabButton.Name = "callActionPropertyTabButton";
            this.callActionPropertyTabButton.Size = new System.Drawing.Size(75, 60);
            this.callActionPropertyTabButton.TabIndex = 2;
            this.callActionPropertyTabButton.Text = "IdCallActions";
            this.callActionPropertyTabButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.callActionPropertyTabButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.callActionPropertyTabButton.UseVisualStyleBackColor = false;
            // 
            // ptpCallActions
            // 
            this.ptpCallActions.Controls.Add(this.callActionConfigPanel);
            this.ptpCallActions.Name = "ptpCallActions";
            this.ptpCallActions.NavFlatButton = this.callActionPropertyTabButton;
            this.ptpCallActions.NavIconId = null;
            this.ptpCallActions.NavTextId = "IdCallActions";
            this.ptpCallActions.Padding = new System.Windows.Forms.Padding(4);
            this.ptpCallActions.Size = new System.Drawing.Size(962, 544);
            // 
            // callActionConfigPanel
            // 
            this.callActionConfigPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.callActionConfigPanel.Location = new System.Drawing.Point(4, 4);
            this.callActionConfigPanel.Name = "callActionConfigPanel";
            this.callActionConfigPanel.Size = new System.Drawing.Size(954, 536);
            this.callActionConfigPanel.TabIndex = 0;
            // 
            // groupBox10
            // 
            this.groupBox10.Location = new System.Drawing.Point(389, 12);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(423, 277);
            this.groupBox10.TabIndex = 25;
            this.groupBox10.TabStop = false;
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Location = new System.Drawing.Point(7, 23);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(137, 13);
            this.label51.TabIndex = 2;
            // 
            // comboBox43
            // 
            this.comboBox43.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox43.FormattingEnabled = true;
            this.comboBox43.Items.AddRange(new object[] {
            "SNTP",
            "Static"});
            this.comboBox43.Location = new System.Drawing.Point(162, 20);
            this.comboBox43.Name = "comboBox43";
            this.comboBox43.Size = new System.Drawing.Size(208, 21);
            this.comboBox43.TabIndex = 3;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(7, 50);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(74, 13);
            this.label23.TabIndex = 8;
            // 
            // textBox4
            // 
            this.textBox4.Location = new System.Drawing.Point(162, 47);
            this.textBox4.Name = "textBox4";
            this.textBox4.Size = new System.Drawing.Size(208, 20);
            this.textBox4.TabIndex = 9;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(7, 77);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(106, 13);
            this.label12.TabIndex = 10;
            // 
            // comboBox42
            // 
            this.comboBox42.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox42.FormattingEnabled = true;
            this.comboBox42.Items.AddRange(new object[] {
            "Disabled",
            "Enabled"});
            this.comboBox42.Location = new System.Drawing.Point(163, 74);
            this.comboBox42.Name = "comboBox42";
            this.comboBox42.Size = new System.Drawing.Size(208, 21);
            this.comboBox42.TabIndex = 11;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(7, 104);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(149, 13);
            this.label11.TabIndex = 12;
            // 
            // comboBox25
            // 
            this.comboBox25.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox25.FormattingEnabled = true;
            this.comboBox25.Items.AddRange(new object[] {
            "64",
            "1024"});
            this.comboBox25.Location = new System.Drawing.Point(162, 101);
            this.comboBox25.Name = "comboBox25";
            this.comboBox25.Size = new System.Drawing.Size(208, 21);
            this.comboBox25.TabIndex = 13;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(7, 131);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(56, 13);
            this.label10.TabIndex = 14;
            // 
            // comboBox3
            // 
            this.comboBox3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox3.FormattingEnabled = true;
            this.comboBox3.Items.AddRange(new object[] {
            "(GMT-08:00) Pacific Time (US & Canada)"});
            this.comboBox3.Location = new System.Drawing.Point(162, 128);
            this.comboBox3.Name = "comboBox3";
            this.comboBox3.Size = new System.Drawing.Size(208, 21);
            this.comboBox3.TabIndex = 15;
            // 
            // groupBox4
            // 
            this.groupBox4.Location = new System.Drawing.Point(11, 11);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(372, 278);
            this.groupBox4.TabIndex = 24;
            this.groupBox4.TabStop = false;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(7, 21);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(32, 13);
            this.label9.TabIndex = 0;
            // 
            // comboBox2
            // 
            this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Items.AddRange(new object[] {
            "Disabled"});
            this.comboBox2.Location = new System.Drawing.Point(163, 18);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(128, 21);
            this.comboBox2.TabIndex = 1;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(7, 49);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(45, 13);
            this.label8.TabIndex = 2;
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(163, 46);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(128, 20);
            this.textBox2.TabIndex = 3;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(7, 76);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(34, 13);
            this.label7.TabIndex = 4;
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            "Enabled"});
            this.comboBox1.Location = new System.Drawing.Point(163, 73);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(128, 21);
            this.comboBox1.TabIndex = 5;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(7, 103);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(42, 13);
            this.label6.TabIndex = 6;
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(163, 100);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(128, 20);
            this.textBox1.TabIndex = 7;
            // 
            // ipAddressControl15
            // 
            this.ipAddressControl15.AllowInternalTab = false;
            this.ipAddressControl15.AutoHeight = true;
            this.ipAddressControl15.BackColor = System.Drawing.SystemColors.Window;
            this.ipAddressControl15.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ipAddressControl15.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.ipAddressControl15.Location = new System.Drawing.Point(163, 127);
            this.ipAddressControl15.MinimumSize = new System.Drawing.Size(87, 20);
            this.ipAddressControl15.Name = "ipAddressControl15";
            this.ipAddressControl15.ReadOnly = false;
            this.ipAddressControl15.Size = new System.Drawing.Size(90, 20);
            this.ipAddressControl15.TabIndex = 8;
            this.ipAddressControl15.Text = "...";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(7, 130);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(59, 13);
            this.label5.TabIndex = 9;
            // 
            // ipAddressControl4
            // 
            this.ipAddressControl4.AllowInternalTab = false;
            this.ipAddressControl4.AutoHeight = true;
            this.ipAddressControl4.BackColor = System.Drawing.SystemColors.Window;
            this.ipAddressControl4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ipAddressControl4.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.ipAddressControl4.Location = new System.Drawing.Point(163, 154);
            this.ipAddressControl4.MinimumSize = new System.Drawing.Size(87, 20);
            this.ipAddressControl4.Name = "ipAddressControl4";
            this.ipAddressControl4.ReadOnly = false;
            this.ipAddressControl4.Size = new System.Drawing.Size(90, 20);
            this.ipAddressControl4.TabIndex = 10;
            this.ipAddressControl4.Text = "...";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(7, 157);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(68, 13);
            this.label4.TabIndex = 11;
            // 
            // ipAddressControl3
            // 
            this.ipAddressControl3.AllowInternalTab = false;
            this.ipAddressControl3.AutoHeight = true;
            this.ipAddressControl3.BackColor = System.Drawing.SystemColors.Window;
            this.ipAddressControl3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ipAddressControl3.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.ipAddressControl3.Location = new System.Drawing.Point(163, 181);
            this.ipAddressControl3.MinimumSize = new System.Drawing.Size(87, 20);
            this.ipAddressControl3.Name = "ipAddressControl3";
            this.ipAddressControl3.ReadOnly = false;
            this.ipAddressControl3.Size = new System.Drawing.Size(90, 20);
            this.ipAddressControl3.TabIndex = 12;
            this.ipAddressControl3.Text = "...";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(7, 184);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(50, 13);
            this.label3.TabIndex = 13;
            // 
            // ipAddressControl2
            // 
            this.ipAddressControl2.AllowInternalTab = false;
            this.ipAddressControl2.AutoHeight = true;
            this.ipAddressControl2.BackColor = System.Drawing.SystemColors.Window;
            this.ipAddressControl2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ipAddressControl2.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.ipAddressControl2.Location = new System.Drawing.Point(163, 208);
            this.ipAddressControl2.MinimumSize = new System.Drawing.Size(87, 20);
            this.ipAddressControl2.Name = "ipAddressControl2";
            this.ipAddressControl2.ReadOnly = false;
            this.ipAddressControl2.Size = new System.Drawing.Size(90, 20);
            this.ipAddressControl2.TabIndex = 14;
            this.ipAddressControl2.Text = "...";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 211);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(66, 13);
            this.label2.TabIndex = 15;
            // 
            // ipAddressControl1
            // 
            this.ipAddressControl1.AllowInternalTab = false;
            this.ipAddressControl1.AutoHeight = true;
            this.ipAddressControl1.BackColor = System.Drawing.SystemColors.Window;
            this.ipAddressControl1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ipAddressControl1.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.ipAddressControl1.Location = new System.Drawing.Point(163, 235);
            this.ipAddressControl1.MinimumSize = new System.Drawing.Size(87, 20);
            this.ipAddressControl1.Name = "ipAddressControl1";
            this.ipAddressControl1.ReadOnly = false;
            this.ipAddressControl1.Size = new System.Drawing.Size(90, 20);
            this.ipAddressControl1.TabIndex = 16;
            this.ipAddressControl1.Text = "...";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 238);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(81, 13);
            this.label1.TabIndex = 17;
            // 
            // liveCtrlTelcoDspLevelPanel
            // 
            this.liveCtrlTelcoDspLevelPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.liveCtrlTelcoDspLevelPanel.InputLevel = 0F;
            this.liveCtrlTelcoDspLevelPanel.Location = new System.Drawing.Point(5, 5);
            this.liveCtrlTelcoDspLevelPanel.Name = "liveCtrlTelcoDspLevelPanel";
            this.liveCtrlTelcoDspLevelPanel.PreambleLevel = 0F;
            this.liveCtrlTelcoDspLevelPanel.PromptLevel = 0F;
            this.liveCtrlTelcoDspLevelPanel.Size = new System.Drawing.Size(154, 464);
            this.liveCtrlTelcoDspLevelPanel.TabIndex = 2;
            // 
            // channelNavBarMeterSplitter
            // 
            this.channelNavBarMeterSplitter.BackColor = System.Drawing.Color.Black;
            this.channelNavBarMeterSplitter.Enabled = false;
            this.channelNavBarMeterSplitter.Location = new System.Drawing.Point(142, 0);
            this.channelNavBarMeterSplitter.Name = "channelNavBarMeterSplitter";
            this.channelNavBarMeterSplitter.Size = new System.Drawing.Size(1, 474);
            this.channelNavBarMeterSplitter.TabIndex = 21;
            this.channelNavBarMeterSplitter.TabStop = false;
            // 
            // dockingPanel
            // 
            this.dockingPanel.Controls.Add(this.liveCtrlTelcoDspLevelPanel);
            this.dockingPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dockingPanel.Location = new System.Drawing.Point(143, 0);
            this.dockingPanel.Name = "dockingPanel";
            this.dockingPanel.Padding = new System.Windows.Forms.Padding(5);
            this.dockingPanel.Size = new System.Drawing.Size(164, 474);
            this.dockingPanel.TabIndex = 22;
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
            this.propertyTabButton5.Location = new System.Drawing.Point(2, 374);
            this.propertyTabButton5.Name = "propertyTabButton5";
            this.propertyTabButton5.Size = new System.Drawing.Size(75, 60);
            this.propertyTabButton5.TabIndex = 8;
            this.propertyTabButton5.TabStop = true;
            this.propertyTabButton5.Text = "New Page";
            this.propertyTabButton5.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton5.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton5.UseVisualStyleBackColor = false;
            // 
            // generalConfigPanel
            // 
            this.generalConfigPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.generalConfigPanel.Location = new System.Drawing.Point(8, 4);
            this.generalConfigPanel.Name = "generalConfigPanel";
            this.generalConfigPanel.Size = new System.Drawing.Size(946, 532);
            this.generalConfigPanel.TabIndex = 1;
            
            // 
            // BaseTelcoDevicePropertyDialog
            // 
            this.ClientSize = new System.Drawing.Size(1067, 713);
            this.helpProvider.SetHelpKeyword(this, "Place Holder");
            this.helpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.KeywordIndex);
            this.Name = "BaseTelcoDevicePropertyDialog";
            this.helpProvider.SetShowHelp(this, true);

            this.tabLiveControl.ResumeLayout(false);
            this.gradientUserControl6.ResumeLayout(false);
            this.liveControlPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.propertyTabPage1.ResumeLayout(false);
            this.ptpPreambles.ResumeLayout(false);
            this.ptpVirtualControl.ResumeLayout(false);
            this.ptpVoicePrompts.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.navBarControl)).EndInit();
            this.ptpLiveFilters.ResumeLayout(false);
            this.ptpLiveDynamics.ResumeLayout(false);
            this.outputLevelGroupBox.ResumeLayout(false);
            this.ptpSecurity.ResumeLayout(false);
            this.ptpLiveVirtualControl.ResumeLayout(false);
            this.groupBoxVirtualInputsLiveControl.ResumeLayout(false);
            this.ptpCallActions.ResumeLayout(false);
            this.dockingPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// InitializeComponent never assigns this container, so Dispose finds it null here.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Teltetia.Gui.Base.PropertyTabButton preamblePropertyTabButton;
        private Teltetia.Gui.Base.PropertyTabButton virtualControlPropertyTabButton;
        private Teltetia.Gui.Base.PropertyTabButton voicePromptPropertyTabButton;
        private Teltetia.Gui.Base.PropertyTabButton propertyTabButton2;
        private DevExpress.XtraNavBar.NavBarGroup phoneLineNavBarGroup;
        /// <summary>
        /// The four line items are protected so derived dialogs can use them. Their order in
        /// navBarItems gives their line index.
        /// </summary>
        protected DevExpress.XtraNavBar.NavBarItem line1NavBarItem;
        protected DevExpress.XtraNavBar.NavBarItem line2NavBarItem;
        protected DevExpress.XtraNavBar.NavBarItem line3NavBarItem;
        protected DevExpress.XtraNavBar.NavBarItem line4NavBarItem;
        /// <summary>
        /// The channel items are registered with the nav bar but not linked into the line group and
        /// not in navBarItems.
        /// </summary>
        private DevExpress.XtraNavBar.NavBarItem navBarItemChannel1;
        private DevExpress.XtraNavBar.NavBarItem navBarItemChannel2;
        private DevExpress.XtraNavBar.NavBarItem navBarItemChannel3;
        private DevExpress.XtraNavBar.NavBarItem navBarItemChannel4;
        private Teltetia.Gui.Base.PropertyTabButton propertyTabButton3;
        private Teltetia.Gui.Base.PropertyTabButton propertyTabButtonLiveFilters;
        /// <summary>
        /// One EQ control shared by all lines. PopulateLiveControls and CommitDspControlData swap
        /// its contents per line.
        /// </summary>
        protected Teltetia.Gui.Controls.LiveControl.LiveFloatingPointRoomEqControl biquadEqControl;
        private Teltetia.Gui.Base.PropertyTabButton propertyTabButton6;
        /// <summary>
        /// One dynamics control shared by all lines, swapped in the same way as the EQ.
        /// </summary>
        protected Teltetia.Gui.Controls.LiveControl.LiveFloatingPointDynamicsControl dynamicsControl;
        private Teltetia.Gui.Base.PropertyTabButton ptButtonCallActions;
        private Teltetia.Gui.Base.PropertyTabButton securityPropertyTabButton;
        private Teltetia.Gui.Base.PropertyTabButton propertyTabButton4;
        private System.Windows.Forms.GroupBox groupBoxVirtualInputsLiveControl;
        /// <summary>
        /// The grid of 1000 virtual inputs, registered as a metering sink while metering is on.
        /// </summary>
        private Teltetia.Gui.Controls.IO_Monitoring.MeteredIOGridControl virtualInputMeteringControl;
        private Teltetia.Gui.Base.PropertyTabButton propertyTabButton7;
        private Teltetia.Gui.Base.PropertyTabButton propertyTabButton8;
        private Teltetia.Gui.Base.PropertyTabButton propertyTabButton9;
        private Teltetia.Gui.Base.PropertyTabButton propertyTabButton10;
        private Teltetia.Gui.Base.PropertyTabButton propertyTabButton11;
        private Teltetia.Gui.Base.PropertyTabButton propertyTabButton14;
        private Teltetia.Gui.Base.PropertyTabButton callActionPropertyTabButton;
        private System.Windows.Forms.GroupBox groupBox10;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.ComboBox comboBox43;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox textBox4;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ComboBox comboBox42;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox comboBox25;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox comboBox3;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox comboBox2;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox textBox1;
        private Teltetia.Win32Controls.IPAddressControl ipAddressControl15;
        private System.Windows.Forms.Label label5;
        private Teltetia.Win32Controls.IPAddressControl ipAddressControl4;
        private System.Windows.Forms.Label label4;
        private Teltetia.Win32Controls.IPAddressControl ipAddressControl3;
        private System.Windows.Forms.Label label3;
        private Teltetia.Win32Controls.IPAddressControl ipAddressControl2;
        private System.Windows.Forms.Label label2;
        private Teltetia.Win32Controls.IPAddressControl ipAddressControl1;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// The configuration and live tab pages are protected internal, so derived dialogs and this
        /// assembly can use them.
        /// </summary>
        protected internal Teltetia.Gui.Base.PropertyTabPage ptpPreambles;
        protected internal Teltetia.Gui.Base.PropertyTabPage ptpVirtualControl;
        protected internal Teltetia.Gui.Base.PropertyTabPage ptpVoicePrompts;
        protected internal Teltetia.Gui.Base.PropertyTabPage ptpSecurity;
        protected internal Teltetia.Gui.Base.PropertyTabPage ptpCallActions;
        protected internal Teltetia.Gui.Base.PropertyTabPage ptpLiveFilters;
        protected internal Teltetia.Gui.Base.PropertyTabPage ptpLiveDynamics;
        protected internal Teltetia.Gui.Base.PropertyTabPage ptpLiveVirtualControl;
        private Teltetia.Gui.Controls.DevicePanels.SecurityPinPanel securityPinPanel;
        /// <summary>
        /// Holds the input, prompt and preamble knobs for the selected line, and has a controller
        /// of its own in liveControllers.
        /// </summary>
        protected Teltetia.Gui.Controls.DevicePanels.LiveCtrlTelcoDspLevelPanel liveCtrlTelcoDspLevelPanel;
        /// <summary>
        /// Selecting a line item here moves the live controls to that line.
        /// </summary>
        protected DevExpress.XtraNavBar.NavBarControl navBarControl;
        protected Teltetia.Gui.Controls.DevicePanels.CallActionConfigPanel callActionConfigPanel;
        protected Teltetia.Gui.Controls.DevicePanels.VoicePromptConfigPanel voicePromptConfigPanel;
        protected Teltetia.Gui.Controls.DevicePanels.PreambleConfigPanel preambleConfigPanel;
        private System.Windows.Forms.Splitter channelNavBarMeterSplitter;
        private System.Windows.Forms.Panel dockingPanel;
        private Teltetia.Gui.Base.PropertyTabButton propertyTabButton5;
        /// <summary>
        /// Source of the line enable flags, line names and card count read by the refresh methods.
        /// </summary>
        protected Teltetia.Gui.Controls.DevicePanels.TelcoDeviceGeneralConfigPanel generalConfigPanel;
        private Teltetia.Gui.Controls.DevicePanels.DeviceVirtualControlInputPanel virtualControlInputPanel;
        private System.Windows.Forms.GroupBox outputLevelGroupBox;
        /// <summary>
        /// The output trim knob for the selected line. Its ValueChanged is wired in
        /// InitializeComponent.
        /// </summary>
        private Teltetia.Gui.Controls.LiveControl.LiveCtrlHandleKnob liveCtrlHandleKnobOutput;

        #endregion
    }
}
