/*
 * Edits one paging station in a tabbed dialog: page codes and emergency page codes, preambles, PIN
 * security groups, the aux port, options, and the input channel's gain, final trim,
 * compressor/limiter and five-band EQ. SetFormDetail copies the entity into the controls and uses
 * the station's kind (preset or not, emergency or not) to choose which tab pages and page-code
 * panels appear. SetEntityDetail copies the controls back, and ValidateFormDetails separately
 * checks preamble priority ranges. The EQ bands are edited in a private copy held by inputChannel,
 * which live-control replies also refresh, so the entity's bands change only when SetEntityDetail
 * runs. The live-control overrides address five channel-1 DSP blocks of this station, the metering
 * overrides drive the input meter, and ObserverService pin group events keep the security list
 * current while the dialog is open.
 */
#region Using directives

using Teltetia.Core;
using Teltetia.Gui.Base;
using Teltetia.Gui.Controls;
using Teltetia.Gui.Controls.LiveControl;
using Teltetia.Gui.Security;
using Teltetia.Gui.Services;
using Teltetia.Network;
using Teltetia.Network.Config;
using Teltetia.Network.Metering;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Teltetia.Devices.DspStructures;
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Devices;
using Teltetia.Gui.Controls.DevicePanels;

#endregion

namespace Teltetia.Gui.Dialogs
{
    /// <summary>
    /// Paging Station Properties Dialog
    /// </summary>
    public class PagingStationPropertyDialog : HardwarePropertyViewDialog
    {
        /// <summary>
        /// This class holds the five working EQ bands edited on the Filters page, apart from the
        /// entity.
        /// </summary>
        private class InputAudioChannel
        {
            /// <summary>
            /// Five slots, one per EQ band. SetFormDetail fills them and hands the same objects to
            /// uxpBiquadEqControl, OnLiveControlBlockRequestReceived overwrites them from the
            /// device, and SetEntityDetail copies them back into the entity's five bands.
            /// </summary>
            public BiquadEq[] BiquadEqs = new BiquadEq[5];

            /// <summary>
            /// Constructor
            /// </summary>
            public InputAudioChannel()
            {
            }
        }

        #region Private Data Members
        private System.Drawing.Color highlightColor = System.Drawing.Color.Salmon;

        // The expected PagingStation is passed in to the ctor
        private PagingStation pagingStation;
        
        // Required designer variable
        private System.ComponentModel.IContainer components = null;

        // used while live biquad filter control is in edit mode
        private InputAudioChannel inputChannel = new InputAudioChannel();
        /// <summary>
        /// The Filters and Dynamics pages are placed in propertyTabControl2 by InitializeComponent,
        /// not in propertyTabControl1, so SetFormDetail's page removal and re-adding does not touch
        /// them.
        /// </summary>
        private PropertyTabPage ptpQuadEQ;
        private PropertyTabButton propertyTabButton3;
        private PropertyTabPage ptpCompLimiter;
        private PropertyTabButton propertyTabButton4;
        private PropertyTabButton propertyTabButton5;
        /// <summary>
        /// Edits the five band objects in inputChannel, which SetFormDetail passes in through
        /// AddEqs.
        /// </summary>
        private LiveFixedPointRoomEqControl uxpBiquadEqControl;
        private LiveFixedPointDynamicsControl uxpDynamicsControl;
        private System.Windows.Forms.GroupBox gbFinalTrim;
        private LiveCtrlHandleKnob uxpFinalTrim;
        private PropertyTabPage ptpPageCodes;
        private PropertyTabButton propertyTabButton2;
        /// <summary>
        /// Holds both the four fixed preset codes and the ten button-based assignments, depending
        /// on station kind and assignment mode. Its PageCode1 to PageCode9 and PageCode0 map to
        /// list indexes 0 to 9.
        /// </summary>
        private DevicePageCodePanel uxpPresetPageCodes;
        /// <summary>
        /// Shown only in page-code-based mode. Its Device is the station itself, and ApplyChanges
        /// writes its edits directly into that device.
        /// </summary>
        private DeviceAllowedPageCodePanel uxpAllowedPageCodes;
        private PropertyTabPage ptpEmergencyPageCodes;
        private PropertyTabButton propertyTabButton6;
        private DeviceEmergencyPageCodePanel uxpPresetEmergencyPageCodes;
        private DeviceAllowedEmergencyPageCodePanel uxpAllowedEmergencyPageCodes;
        /// <summary>
        /// Preamble level knob. InitializeComponent sets its range to -12..+12 in steps of 1 and
        /// wires its ValueChanged to OnPreambleLevelChanged.
        /// </summary>
        private LiveCtrlHandleKnob uxpPreambleLevelLiveCtrlHandleKnob;
        private PropertyTabPage ptpAuxPort;
        private PropertyTabButton propertyTabButton7;
        private DevicePagingStationAuxPortPanel uxpAuxPortPanel;
        private PropertyTabPage ptpOptions;
        private PropertyTabButton propertyTabButton8;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label uxpRepeatScreenSwitchTimeout;
        private System.Windows.Forms.Label uxpSeconds;
        private DevExpress.XtraEditors.SpinEdit uxpSpinEdit;
        /// <summary>
        /// Combines the input gain knob with the input level meter. The knob's value becomes
        /// InputGainTrim, and the meter is fed by OnMeteringDataArrived.
        /// </summary>
        private LiveCtrlMeterKnobMultiChannel uxpLiveCtrlMeterKnob;
        private PreamblePriorityPanel preamblePanel;
        private PropertyTabPage securityTabPage;
        private System.Windows.Forms.GroupBox grpSecurity;
        private System.Windows.Forms.ListView uxpPinGroups;
        private System.Windows.Forms.CheckBox uxpPinSecurity;
        private PropertyTabButton propertyTabButton9;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.MenuStrip pageCodeAssignmentMenu;
        private System.Windows.Forms.ToolStripLabel _pageCodesLabel;
        private System.Windows.Forms.ToolStripSeparator _seperator;
        /// <summary>
        /// One of the two radio buttons choosing page-code-based or button-based assignment.
        /// SetEntityDetail reads which one is checked to choose the assignment mode it saves.
        /// </summary>
        private ToolStripRadioButton pageCodeBasedAssignmentRadioButton;
        private ToolStripRadioButton pageCodeButtonBasedAssignmentRadioButton;
        private System.Windows.Forms.MenuStrip emergencyPageCodeAssignmentMenuStrip;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private ToolStripRadioButton emergencyPageCodeBasedAssignmentRadioButton;
        private ToolStripRadioButton emergencyPageCodeButtonBasedAssignmentRadioButton;
        /// <summary>
        /// Starts true and is cleared by OnPinSecurityVisibleChanged. While it is true,
        /// PinGroupItemChecked does not mark the configuration as modified.
        /// </summary>
        private bool initPinSecurityPanel = true;
        #endregion

        #region Constructors and Destructor

        /// <summary>
        /// Parameterless constructor for preset creation
        /// </summary>
        public PagingStationPropertyDialog()
        {
            // With this constructor pagingStation stays null; only the designer setup runs.
            InitializeComponent();
        }
        
        /// <summary>
        /// Constructor for editing
        /// </summary>
        /// <param name="pagingStation">Paging station instance</param>
        public PagingStationPropertyDialog(PagingStation pagingStation) : base(pagingStation)
        {
            // The designer components must exist before the station is stored; the field is read
            // by the later lifecycle overrides.
            InitializeComponent();

            // Record the PagingStation instance.
            this.pagingStation = pagingStation;
            
            // Set the icon.
            Icon = ImageService.GetIcon("pd6.ico", new Size(16, 16));
            // The form background is set to the system control colour for the editing case only.
            BackColor = SystemColors.Control;
        }

        /// <summary>
        /// Lay out the form when in non-design mode
        /// </summary>
        protected override void LayoutForm()
        {
            // The base layout runs first, then this override adds the station-specific navigation
            // text, icons and control ranges.
            base.LayoutForm();

            // The navigation icons and texts come from ImageService and the resource strings, so
            // this setup runs only outside the designer.
            if (!DesignMode)
            {
                // Nav button tab page for Preambles
                propertyTabPage1.NavTextId = Teltetia.Resource.Resources.IdPreambles;
                // The Preambles page's navigation icon is replaced here; InitializeComponent's
                // icon for it comes from the form's resources.
                propertyTabPage1.NavIconId = ImageService.GetBitmap24x24("wav_24.png");

                // Nav button tab page for Pagecodes
                ptpPageCodes.NavTextId = Teltetia.Resource.Resources.IdPageCodes;
                ptpPageCodes.NavIconId = ImageService.GetBitmap24x24("pagecodes24.bmp");

                // Nav button tab page for VAM1
                ptpAuxPort.NavTextId = Teltetia.Resource.Resources.IdAuxPort;
                ptpAuxPort.NavIconId = ImageService.GetBitmap24x24("aux_24.png");

                // Nav button tab page for Options
                ptpOptions.NavTextId = Teltetia.Resource.Resources.IdOptions;
                ptpOptions.NavIconId = ImageService.GetBitmap24x24("general24.bmp");

                // Nav button tab page for Biquad EQs
                ptpQuadEQ.NavTextId = Teltetia.Resource.Resources.IdFilters;
                ptpQuadEQ.NavIconId = ImageService.GetBitmap24x24("eq24.bmp");
                // The drag handlers attached here are detached again in RemoveEventHandlers.
                ptpQuadEQ.NavFlatButton.TabDragStart += new EventHandler(OnButtonTabFiltersDragStart);

                // Nav button tab page for Comp/Limiter
                ptpCompLimiter.NavTextId = Teltetia.Resource.Resources.IdDynamics;
                ptpCompLimiter.NavIconId = ImageService.GetBitmap24x24("compressor24.bmp");
                ptpCompLimiter.NavFlatButton.TabDragStart += new EventHandler(OnButtonTabDynamicsDragStart);

                // Nav button tab page for Emergency Pagecodes
                ptpEmergencyPageCodes.NavIconId = ImageService.GetBitmap24x24("pagecodes24.bmp");

                // The Security page gets an icon only; its text stays the designer's "IdSecurity".
                securityTabPage.NavIconId = ImageService.GetBitmap24x24("voip_security_24.png");

                // Setup the labels
                gbFinalTrim.Text = Teltetia.Resource.Resources.IdFinalTrim;
                
                // Setup the knobs
                uxpFinalTrim.MinValue = -24;
                // The final trim runs from -24 to 0, lowering the designer's maximum of 12. The
                // designer's initial value of 12 is replaced by the entity's value in
                // SetFormDetail.
                uxpFinalTrim.MaxValue = 0;
                uxpFinalTrim.ShowInfinity = false;

                // The inner knob is switched to the mic pre-gain live type, which matches the
                // BLOCK_MICPRE_GAIN replies routed to it in OnLiveControlBlockRequestReceived.
                uxpLiveCtrlMeterKnob.GetLiveCtrlKnob().LiveControlMode = LiveCtrlHandleKnob.LiveTypes.MicPreGain;
                uxpLiveCtrlMeterKnob.Padding = new Padding(0);
                uxpLiveCtrlMeterKnob.TopText = Teltetia.Resource.Resources.IdInput;
                // The input gain knob runs from -20 to +10 in steps of 1, replacing the designer's
                // 0–100 range in 0.25 steps.
                uxpLiveCtrlMeterKnob.KnobMin = -20;
                uxpLiveCtrlMeterKnob.KnobMax = +10;
                uxpLiveCtrlMeterKnob.KnobShowInfinity = false;
                uxpLiveCtrlMeterKnob.KnobIncrement = 1;

                // Setup the spin edit.
                uxpSpinEdit.Properties.MinValue = 1;
                // The repeat-screen timeout is limited to 1..100, with a label in seconds.
                // SetEntityDetail casts the value to ushort, and any value in this range fits.
                uxpSpinEdit.Properties.MaxValue = 100;

                // Setup dynamics control.
                uxpDynamicsControl.SoftKneeVisible = true;

                // Redraws the form so that the new navigation texts, icons and ranges show at
                // once.
                Refresh();

                // LoadPinGroups later sets the header style to Clickable again, so the style shown
                // depends on which of the two runs last.
                uxpPinGroups.HeaderStyle = ColumnHeaderStyle.None;
                // Preamble audio files are limited to 20 × 1000 ms, which is 20 seconds.
                preamblePanel.MaxAudioFileLengthInMilliseconds = 20 * 1000;
            }
        }

        /// <summary>
        /// Add the event handlers. Override base to add device dialog event handlers 
        /// for adding new preamble..
        /// </summary>
        protected override void AddEventHandlers()
        {
            // The base handlers are attached first, and this override adds the station-specific
            // ones.
            base.AddEventHandlers();

            // Control events
            uxpFinalTrim.ValueChanged += OnFinalTrimValueChanged;
            // The dynamics, EQ and input gain controls all report through the shared live-control
            // handler, which is separate from the configuration-change handler used below.
            uxpDynamicsControl.DynamicsChanged += new EventHandler(OnLiveControlGeneralChanged);
            uxpBiquadEqControl.EqChanged += new EventHandler(OnLiveControlGeneralChanged);
            uxpLiveCtrlMeterKnob.ValueChanged += OnLiveControlGeneralChanged;
            // Preamble changes go through OnPreamblePanelModified, which also re-evaluates whether
            // the panel may be edited.
            preamblePanel.Modified += OnPreamblePanelModified;

            // Pagecode events
            uxpPresetPageCodes.AfterModified += OnConfigGeneralChanged;
            // All four page-code panels report through the configuration-change handler, whichever
            // of them is visible.
            uxpAllowedPageCodes.AfterModified += OnConfigGeneralChanged;
            uxpPresetEmergencyPageCodes.AfterModified += OnConfigGeneralChanged;
            uxpAllowedEmergencyPageCodes.AfterModified += OnConfigGeneralChanged;

            // AuxPort events
            uxpAuxPortPanel.AfterModified += new EventHandler(OnConfigGeneralChanged);
          
            // PIN security events
            this.uxpPinSecurity.CheckedChanged += new EventHandler(cbxPinSecurity_CheckedChanged);

            // Device database change events
             ObserverService.PinGroupAdded += OnPinGroupAdded;
             // These three ObserverService subscriptions are removed again in RemoveEventHandlers.
             // The pin group list's ItemChecked handler is attached in LoadPinGroups instead of
             // here.
             ObserverService.PinGroupDeleted += OnPinGroupDeleted;
             ObserverService.PinGroupUpdated += OnPinGroupUpdated;
        }

        /// <summary>
        /// Remove the event handlers from the reference event handlers
        /// </summary>
        protected override void RemoveEventHandlers()
        {
            // The base removal runs first, then the panels release their own internal handlers
            // before this dialog's subscriptions are undone.
            base.RemoveEventHandlers();

            // Release page code event handlers.
            uxpPresetPageCodes.ReleaseEventHandlers();
            // Each panel's ReleaseEventHandlers undoes the panel's own internal subscriptions,
            // while the AfterModified removals further down undo this dialog's subscriptions.
            uxpAllowedPageCodes.ReleaseEventHandlers();
            uxpPresetEmergencyPageCodes.ReleaseEventHandlers();
            uxpAllowedEmergencyPageCodes.ReleaseEventHandlers();

            // Release the aux port panel event handlers
            uxpAuxPortPanel.ReleaseEventHandlers();

            // Release preamble slot event handlers
            preamblePanel.RemoveEventHandlers();
            
            // Remove events for nav button drags.
            ptpQuadEQ.NavFlatButton.TabDragStart -= OnButtonTabFiltersDragStart;
            // These drag handlers were attached in LayoutForm.
            ptpCompLimiter.NavFlatButton.TabDragStart -= OnButtonTabDynamicsDragStart;

            // Remove control event handlers.
            uxpFinalTrim.ReleaseEventHandlers();
            // The knob's own handlers are released before this dialog's ValueChanged subscription
            // is removed.
            uxpFinalTrim.ValueChanged -= OnFinalTrimValueChanged;
            uxpDynamicsControl.DynamicsChanged -= OnLiveControlGeneralChanged;
            uxpBiquadEqControl.EqChanged -= OnLiveControlGeneralChanged;
            uxpLiveCtrlMeterKnob.ValueChanged -= OnLiveControlGeneralChanged;
            uxpLiveCtrlMeterKnob.ReleaseEventHandlers();
            uxpPreambleLevelLiveCtrlHandleKnob.ReleaseEventHandlers();
            preamblePanel.Modified -= OnConfigGeneralChanged;

            // Release page code event handlers
            uxpPresetPageCodes.AfterModified -= OnConfigGeneralChanged;
            uxpPresetEmergencyPageCodes.AfterModified -= OnConfigGeneralChanged;
            uxpAllowedPageCodes.AfterModified -= OnConfigGeneralChanged;
            uxpAllowedEmergencyPageCodes.AfterModified -= OnConfigGeneralChanged;

            // Release PIN security event handlers
            uxpPinSecurity.CheckedChanged -= cbxPinSecurity_CheckedChanged;
            // The ItemChecked handler being removed here was attached in LoadPinGroups.
            uxpPinGroups.ItemChecked -= this.PinGroupItemChecked;
            // These undo the ObserverService subscriptions made in AddEventHandlers.
            ObserverService.PinGroupAdded -= OnPinGroupAdded;
            ObserverService.PinGroupDeleted -= OnPinGroupDeleted;
            ObserverService.PinGroupUpdated -= OnPinGroupUpdated;
            
            uxpPresetPageCodes.ReleaseEventHandlers();

        }

        #endregion
              
        /// <summary>
        /// Populate the local data from the entity.
        /// </summary>
        public override void SetFormDetail()
        {
            // Call the base.
            base.SetFormDetail();
            
            // Load the class from the entity class.
            uxpPinSecurity.Checked = pagingStation.PinCodeEnabled;
            // The pin group list can be used only while PIN security is ticked;
            // cbxPinSecurity_CheckedChanged keeps the two in step afterwards.
            uxpPinGroups.Enabled = uxpPinSecurity.Checked;
            // LoadPinGroups may untick and disable PIN security again when the universe has no pin
            // groups.
            LoadPinGroups(pagingStation);

            // Setup page code controls visibility
            uxpAllowedPageCodes.Visible = false;
            // All four page-code panels start hidden, and the branches below make visible only the
            // ones that suit this station.
            uxpAllowedEmergencyPageCodes.Visible = false;
            uxpPresetPageCodes.Visible = false;
            uxpPresetEmergencyPageCodes.Visible = false;

            // Remove all volatile DropSite tab pages
            propertyTabControl1.RemovePage(propertyTabPage1);
            // Every page of propertyTabControl1 that depends on the station's kind is removed here
            // and added back below, so a page not suited to this station stays out.
            propertyTabControl1.RemovePage(securityTabPage);
            propertyTabControl1.RemovePage(ptpEmergencyPageCodes);
            propertyTabControl1.RemovePage(ptpPageCodes);
            propertyTabControl1.RemovePage(ptpAuxPort);
            propertyTabControl1.RemovePage(ptpOptions);
            // Invalidate, Refresh and ResetToolStrip bring the tab control and its navigation
            // strip up to date after the removals.
            propertyTabControl1.Invalidate();
            propertyTabControl1.Refresh();
            propertyTabControl1.ResetToolStrip();

            // Preset stations always use the four-button panels, with fixed code slots 0–3 and no
            // choice of assignment mode. The PageCodes and EmergencyPageCodes lists must each have
            // at least four entries.
            if (pagingStation is PagingStationPreset)
            {
                // A preset station shows only one of its two page-code lists, chosen by its
                // emergency flag.
                PagingStationPreset pagingStationPreset = (PagingStationPreset)pagingStation;

                if (pagingStationPreset.IsEmergencyPagingStation)
                {
                    // The panel's World is assigned before its four codes are loaded from list
                    // positions 0 to 3.
                    uxpPresetEmergencyPageCodes.World = pagingStation.World;
                    uxpPresetEmergencyPageCodes.EmergencyPageCode1 = pagingStationPreset.EmergencyPageCodes[0].EmergencyPageCode;
                    uxpPresetEmergencyPageCodes.EmergencyPageCode2 = pagingStationPreset.EmergencyPageCodes[1].EmergencyPageCode;
                    uxpPresetEmergencyPageCodes.EmergencyPageCode3 = pagingStationPreset.EmergencyPageCodes[2].EmergencyPageCode;
                    uxpPresetEmergencyPageCodes.EmergencyPageCode4 = pagingStationPreset.EmergencyPageCodes[3].EmergencyPageCode;
                    uxpPresetEmergencyPageCodes.Visible = true;
                    propertyTabControl1.AddPage(ptpEmergencyPageCodes);
                }
                else
                {
                    // Preset the page code panel.
                    uxpPresetPageCodes.World = pagingStation.World;
                    // The panel type and group box are set explicitly, because the NoPresets
                    // branch of the same panel uses the ten-button type without a group box.
                    uxpPresetPageCodes.PanelType = DevicePageCodePanel.DevicePageCodePanelTypes.FourButton;
                    uxpPresetPageCodes.ShowGroupBox = true;
                    uxpPresetPageCodes.PageCode1 = pagingStationPreset.PageCodes[0].PageCode;
                    uxpPresetPageCodes.PageCode2 = pagingStationPreset.PageCodes[1].PageCode;
                    uxpPresetPageCodes.PageCode3 = pagingStationPreset.PageCodes[2].PageCode;
                    uxpPresetPageCodes.PageCode4 = pagingStationPreset.PageCodes[3].PageCode;
                    uxpPresetPageCodes.Visible = true;

                    // Only the page-code page is added for a non-emergency preset; the emergency
                    // page stays removed.
                    propertyTabControl1.AddPage(ptpPageCodes);
                }

                // Hide assignment menu strips.
                pageCodeAssignmentMenu.Visible = false;
                // There is no assignment-mode choice for preset stations, so both radio button
                // strips are hidden.
                emergencyPageCodeAssignmentMenuStrip.Visible = false;
            }
            else if (pagingStation is PagingStationNoPresets)
            {
                // A NoPresets station carries both an assignment mode and ten button slots, and
                // the page shows the panel that matches the mode.
                PagingStationNoPresets pagingStationNoPresets = (PagingStationNoPresets)pagingStation;
                
                if (pagingStationNoPresets.IsEmergencyPagingStation)
                {
                    // Stations without presets use the ten-button layout. The emergency panel's
                    // slots 1–9 and 0 map to ButtonBased assignments 0–9, so the assignments list
                    // must hold ten entries.
                    uxpPresetEmergencyPageCodes.PanelType = DeviceEmergencyPageCodePanel.DeviceEmergencyPageCodePanelTypes.TenButton;
                    uxpPresetEmergencyPageCodes.ShowGroupBox = false;
                    uxpPresetEmergencyPageCodes.World = pagingStation.World;

                    // The allowed-codes panel is bound to the station itself, so its ApplyChanges
                    // later writes into this device.
                    uxpAllowedEmergencyPageCodes.Device = pagingStationNoPresets;
                    uxpAllowedEmergencyPageCodes.ShowGroupBox = false;
                    uxpAllowedEmergencyPageCodes.Visible = true;

                    propertyTabControl1.AddPage(ptpEmergencyPageCodes);

                    // In button-based mode the ten emergency slots are loaded into the panel; for
                    // example, slot index 9 fills EmergencyPageCode0.
                    if (pagingStationNoPresets.PageCodeAssignmentMode == PageCodeAssignmentModes.ButtonBasedAssignment)
                    {
                        uxpPresetEmergencyPageCodes.EmergencyPageCode1 = pagingStationNoPresets.ButtonBasedEmergencyPageCodeAssignments[0].EmergencyPageCode;
                        uxpPresetEmergencyPageCodes.EmergencyPageCode2 = pagingStationNoPresets.ButtonBasedEmergencyPageCodeAssignments[1].EmergencyPageCode;
                        uxpPresetEmergencyPageCodes.EmergencyPageCode3 = pagingStationNoPresets.ButtonBasedEmergencyPageCodeAssignments[2].EmergencyPageCode;
                        uxpPresetEmergencyPageCodes.EmergencyPageCode4 = pagingStationNoPresets.ButtonBasedEmergencyPageCodeAssignments[3].EmergencyPageCode;
                        uxpPresetEmergencyPageCodes.EmergencyPageCode5 = pagingStationNoPresets.ButtonBasedEmergencyPageCodeAssignments[4].EmergencyPageCode;
                        uxpPresetEmergencyPageCodes.EmergencyPageCode6 = pagingStationNoPresets.ButtonBasedEmergencyPageCodeAssignments[5].EmergencyPageCode;
                        uxpPresetEmergencyPageCodes.EmergencyPageCode7 = pagingStationNoPresets.ButtonBasedEmergencyPageCodeAssignments[6].EmergencyPageCode;
                        uxpPresetEmergencyPageCodes.EmergencyPageCode8 = pagingStationNoPresets.ButtonBasedEmergencyPageCodeAssignments[7].EmergencyPageCode;
                        uxpPresetEmergencyPageCodes.EmergencyPageCode9 = pagingStationNoPresets.ButtonBasedEmergencyPageCodeAssignments[8].EmergencyPageCode;
                        uxpPresetEmergencyPageCodes.EmergencyPageCode0 = pagingStationNoPresets.ButtonBasedEmergencyPageCodeAssignments[9].EmergencyPageCode;
                        
                        // This will check the radio button, only need to show one panel form
                        emergencyPageCodeButtonBasedAssignmentRadioButton.Checked = true;
                        uxpPresetEmergencyPageCodes.Visible = true;
                    }
                    else
                    {
                        // This will check the radio button, only need to show one panel form
                        emergencyPageCodeBasedAssignmentRadioButton.Checked = true;
                        uxpAllowedEmergencyPageCodes.Visible = true;
                    }
                }
                else
                {
                    // The ten-button panel is configured and its page added before the mode test,
                    // so both modes share the same page.
                    uxpPresetPageCodes.PanelType = DevicePageCodePanel.DevicePageCodePanelTypes.TenButton;
                    uxpPresetPageCodes.World = pagingStation.World;
                    uxpPresetPageCodes.ShowGroupBox = false;
                    uxpAllowedPageCodes.ShowGroupBox = false;
                    uxpAllowedPageCodes.Device = pagingStationNoPresets;
                    propertyTabControl1.AddPage(ptpPageCodes);

                    // Button-based mode loads all ten slots, with index 9 going to PageCode0, the
                    // tenth button.
                    if (pagingStationNoPresets.PageCodeAssignmentMode == PageCodeAssignmentModes.ButtonBasedAssignment)
                    {
                        uxpPresetPageCodes.PageCode1 = pagingStationNoPresets.ButtonBasedPageCodeAssignments[0].PageCode;
                        uxpPresetPageCodes.PageCode2 = pagingStationNoPresets.ButtonBasedPageCodeAssignments[1].PageCode;
                        uxpPresetPageCodes.PageCode3 = pagingStationNoPresets.ButtonBasedPageCodeAssignments[2].PageCode;
                        uxpPresetPageCodes.PageCode4 = pagingStationNoPresets.ButtonBasedPageCodeAssignments[3].PageCode;
                        uxpPresetPageCodes.PageCode5 = pagingStationNoPresets.ButtonBasedPageCodeAssignments[4].PageCode;
                        uxpPresetPageCodes.PageCode6 = pagingStationNoPresets.ButtonBasedPageCodeAssignments[5].PageCode;
                        uxpPresetPageCodes.PageCode7 = pagingStationNoPresets.ButtonBasedPageCodeAssignments[6].PageCode;
                        uxpPresetPageCodes.PageCode8 = pagingStationNoPresets.ButtonBasedPageCodeAssignments[7].PageCode;
                        uxpPresetPageCodes.PageCode9 = pagingStationNoPresets.ButtonBasedPageCodeAssignments[8].PageCode;
                        uxpPresetPageCodes.PageCode0 = pagingStationNoPresets.ButtonBasedPageCodeAssignments[9].PageCode;

                        // This will check the radio button, only need to show one panel form 
                        pageCodeButtonBasedAssignmentRadioButton.Checked = true;
                        uxpPresetPageCodes.Visible = true;
                    }
                    else
                    {
                        // This will check the radio button, only need to show one panel form
                        pageCodeBasedAssignmentRadioButton.Checked = true;
                        uxpAllowedPageCodes.Visible = true;
                    }
                }
            }
                       
            // The Preambles, Security and Aux Port pages are added for every station kind, after
            // the page-code page.
            propertyTabControl1.AddPage(propertyTabPage1);
            propertyTabControl1.AddPage(securityTabPage);
            propertyTabControl1.AddPage(ptpAuxPort);
            // The Options page is not added for emergency stations.
            if(!pagingStation.IsEmergencyPagingStation)
                propertyTabControl1.AddPage(ptpOptions);

            // Set revert to repeat screen timeout
            uxpSpinEdit.Value = (decimal)pagingStation.RevertToRepeatScreenTimeout;

            // Setup the Aux Port Panel tab page 
            uxpAuxPortPanel.BindEnumDescriptionToComboBox(pagingStation.IsEmergencyPagingStation);
            // The page code combo box uses the station's world for the specific page code
            // selection that follows.
            uxpAuxPortPanel.PageCodeComboBox.World = pagingStation.World;
            uxpAuxPortPanel.AuxPortMode = pagingStation.AuxPortMode;
            uxpAuxPortPanel.PTTSource = pagingStation.PTTSource;
            uxpAuxPortPanel.AudioSource = pagingStation.AudioSource;
            uxpAuxPortPanel.VAM1PageCodeOption = pagingStation.VAM1PageCodeOption;
            uxpAuxPortPanel.VAM1SpecificPageCode = pagingStation.VAM1PageCode;
            uxpAuxPortPanel.SecurityLockingMethod = pagingStation.SecurityLockingMethod;

            // Setup paging station input level control.
            uxpLiveCtrlMeterKnob.KnobValue = pagingStation.InputChannel.InputGainTrim;
            uxpLiveCtrlMeterKnob.World = pagingStation.World;
            uxpFinalTrim.Value = pagingStation.InputChannel.FinalLevelTrim;
            uxpFinalTrim.World = pagingStation.World;
            
            // This null check guards the field, which is otherwise set in its initializer.
            if (this.inputChannel == null)
            {
                this.inputChannel = new InputAudioChannel();
            }

            // Setup dynamics control
            uxpDynamicsControl.AttackTime = pagingStation.InputChannel.CompLimiterAttack;
            // The six compressor/limiter settings are loaded one by one from the input channel,
            // including the soft knee shown by LayoutForm.
            uxpDynamicsControl.Ratio = pagingStation.InputChannel.CompLimiterRatio;
            uxpDynamicsControl.ReleaseTime = pagingStation.InputChannel.CompLimiterRelease;
            uxpDynamicsControl.Threshold = pagingStation.InputChannel.CompLimiterThreshold;
            uxpDynamicsControl.DynamicsEnabled = pagingStation.InputChannel.CompLimiterEnabled;
            uxpDynamicsControl.SoftKnee = pagingStation.InputChannel.CompLimiterSoftKnee;

            // Setup the biquad EQ control
            for (int i = 0; i < 5; ++i)
            {
                // Band objects are created lazily and then reused, so the EQ control and
                // live-control updates keep references to the same five objects.
                if (this.inputChannel.BiquadEqs[i] == null)
                {
                    this.inputChannel.BiquadEqs[i] = new BiquadEq();
                }
                
                // Values are copied field by field into the local bands, so edits stay off the
                // entity until SetEntityDetail copies them back.
                inputChannel.BiquadEqs[i].Frequency = pagingStation.InputChannel.BiquadEqs[i].Frequency;
                inputChannel.BiquadEqs[i].Gain = pagingStation.InputChannel.BiquadEqs[i].Gain;
                inputChannel.BiquadEqs[i].IsActive = pagingStation.InputChannel.BiquadEqs[i].IsActive;
                inputChannel.BiquadEqs[i].Order = pagingStation.InputChannel.BiquadEqs[i].Order;
                inputChannel.BiquadEqs[i].Q = pagingStation.InputChannel.BiquadEqs[i].Q;
                inputChannel.BiquadEqs[i].Type = pagingStation.InputChannel.BiquadEqs[i].Type;
            }

            // Copy in new eqs (data copied to values above).
            uxpBiquadEqControl.ClearEqs();
            // The EQ control is cleared first and then given the five local band objects, so its
            // edits land in inputChannel and not in the entity.
            uxpBiquadEqControl.AddEqs(inputChannel.BiquadEqs);
            // Filter presets are loaded from and saved to the application's configured preset
            // location.
            uxpBiquadEqControl.PresetDirectoryName = SettingsService.ApplicationSettings.Environment.PresetLocation;

            // Setup preamble level
            uxpPreambleLevelLiveCtrlHandleKnob.Value = pagingStation.InputChannel.PreambleGainTrim;

            // Only Device mode leaves preamble editing enabled; World and Universe modes show
            // shared preambles read-only.
            if (pagingStation.PreambleMode == PreambleMode.Custom)
            {
                // PreambleMode.Custom is shown as the Device radio button. SetEntityDetail maps
                // Device back to Custom, World to World, and any other state to Universe.
                preamblePanel.DeviceRadioButton.Checked = true;
            }
            else if (pagingStation.PreambleMode == PreambleMode.World)
            {
                preamblePanel.WorldRadioButton.Checked = true;
                preamblePanel.AllowEditing = false;
            }
            else
            {
                preamblePanel.UniverseRadioButton.Checked = true; 
                preamblePanel.AllowEditing = false;
            }

            // This will copy the set of preambles in from the paging server
            preamblePanel.SetPreambleList(pagingStation.Preambles);

            // Update the text to the object name.
            if (pagingStation is DS4)
            {
                // Each of the four station types gets its own icon, title suffix and help keyword.
                // For example, a WS4 emergency station named "Lobby" is titled "Lobby - " followed
                // by the IdEWS4ConfigTitle text.
                Icon = ImageService.GetIcon("DeskStation_32.ico");
                this.Text = $"{pagingStation.Name} - {Teltetia.Resource.Resources.IdDS4ConfigTitle}";
                helpProvider.SetHelpKeyword(this, "DS-4");
            }
            else if (pagingStation is DS10)
            {
                this.Icon = ImageService.GetIcon("DeskStation_32.ico");
                this.Text = $"{pagingStation.Name} - {Teltetia.Resource.Resources.IdDS10ConfigTitle}";
                helpProvider.SetHelpKeyword(this, "DS-10");
            }
            else if (pagingStation is WS4)
            {
                this.Icon = ImageService.GetIcon("WallStation_32.ico", new System.Drawing.Size(16, 16));
                this.Text = $"{pagingStation.Name} - {(pagingStation.IsEmergencyPagingStation ? Teltetia.Resource.Resources.IdEWS4ConfigTitle : Teltetia.Resource.Resources.IdWS4ConfigTitle)}";
                helpProvider.SetHelpKeyword(this, "WS-4");
            }
            else if (pagingStation is WS10)
            {
                this.Icon = ImageService.GetIcon("WallStation_32.ico", new System.Drawing.Size(16, 16));
                this.Text = $"{pagingStation.Name} - {(pagingStation.IsEmergencyPagingStation ? Teltetia.Resource.Resources.IdEWS10ConfigTitle : Teltetia.Resource.Resources.IdWS10ConfigTitle)}";
                helpProvider.SetHelpKeyword(this, "WS-10");
            }
            // The page opened first matches the kind of page codes this station carries, since
            // only one of the two page-code pages is added.
            if (pagingStation.IsEmergencyPagingStation)
            {
                // The matching page-code page is opened first.
                propertyTabControl1.ActivatePage(ptpEmergencyPageCodes);
            }
            else
            {
                propertyTabControl1.ActivatePage(ptpPageCodes);
            }

            // Loading the controls raises change events that set the modified flags, so both flags
            // are cleared last to mark the form as unchanged.
            ConfigModified = false;  // Force into a not modified state
            LiveControlModified = false;
        }

        /// <summary>
        /// Validate data.
        /// </summary>
        /// <returns></returns>
        protected override bool ValidateFormDetails()
        {           
            // valid starts true and is cleared only by a failed check; the errors list collects
            // the messages shown to the user.
            bool valid = true;

            // The message list is kept apart from valid, so several checks can each add a message
            // before one window shows them all.
            var validationErrors = new List<string>();

            // validate preamble priority ranges
            if (this.preamblePanel.DeviceRadioButton.Checked)
            {
                // Priority ranges are checked only for Device preambles, since World and Universe
                // preambles are shown read-only.
                if (!PreambleManager.ValidatePreambleRanges(preamblePanel.GetPreambleList()))
                {
                    validationErrors.Add(Teltetia.Resource.Resources.IdPreamblePrioritiesHaveConflictingRanges);
                    valid = false;
                }
            }

            // All collected errors are shown together in one window before false is returned.
            if (validationErrors.Count > 0)
            {
                // The validation window is shown modally, so the method returns false only after
                // the user has closed it.
                var form = new FormValidationWindow(validationErrors);
                form.ShowDialog();
            }

            return (valid);
        }

        /// <summary>
        /// Copy the local data to the entity.
        /// </summary>
        public override void SetEntityDetail()
        {
            // Call the base.
            base.SetEntityDetail();

            // The base copy runs first, then this dialog's stored station is passed to the
            // overridable write-back.
            SetEntityDetail(pagingStation);
        }

        /// <summary>
        /// The entity is passed in as a parameter so that subclasses can override the write-back. A
        /// station that is not a PagingStationPreset is treated as PagingStationNoPresets.
        /// </summary>
        protected virtual void SetEntityDetail(PagingStation pagingStation)
        {
            // Preset stations write back only the four fixed codes of whichever list, emergency or
            // normal, SetFormDetail showed.
            if (pagingStation is PagingStationPreset)
            {
                PagingStationPreset presetStation = pagingStation as PagingStationPreset;

                if (presetStation.IsEmergencyPagingStation)
                {
                    // Panel slots 1 to 4 map to list positions 0 to 3, matching how SetFormDetail
                    // loaded them.
                    presetStation.EmergencyPageCodes[0].EmergencyPageCode = this.uxpPresetEmergencyPageCodes.EmergencyPageCode1;
                    presetStation.EmergencyPageCodes[1].EmergencyPageCode = this.uxpPresetEmergencyPageCodes.EmergencyPageCode2;
                    presetStation.EmergencyPageCodes[2].EmergencyPageCode = this.uxpPresetEmergencyPageCodes.EmergencyPageCode3;
                    presetStation.EmergencyPageCodes[3].EmergencyPageCode = this.uxpPresetEmergencyPageCodes.EmergencyPageCode4;
                }
                else
                {
                    presetStation.PageCodes[0].PageCode = this.uxpPresetPageCodes.PageCode1;
                    presetStation.PageCodes[1].PageCode = this.uxpPresetPageCodes.PageCode2;
                    presetStation.PageCodes[2].PageCode = this.uxpPresetPageCodes.PageCode3;
                    presetStation.PageCodes[3].PageCode = this.uxpPresetPageCodes.PageCode4;
                }
            }
            else
            {
                // In this branch the station is taken as a NoPresets station, whose saved
                // assignment mode follows the radio buttons.
                PagingStationNoPresets presetStation = pagingStation as PagingStationNoPresets;

                if (presetStation.IsEmergencyPagingStation)
                {
                    // The checked radio button decides which of the two panels is the source of
                    // truth when saving.
                    if (emergencyPageCodeBasedAssignmentRadioButton.Checked)
                    {
                        // Page-code mode is stored on the station first, then the allowed panel's
                        // own edits are applied.
                        presetStation.PageCodeAssignmentMode = PageCodeAssignmentModes.PageCodeBasedAssignment;
                        // In page-code mode the allowed-codes panel writes its own changes into
                        // the device; the button assignments are left as they were.
                        uxpAllowedEmergencyPageCodes.ApplyChanges();
                    }
                    else
                    {
                        // Button-based mode writes all ten slots; panel slot 0 goes to index 9,
                        // matching the loading order in SetFormDetail.
                        presetStation.PageCodeAssignmentMode = PageCodeAssignmentModes.ButtonBasedAssignment;
                        presetStation.ButtonBasedEmergencyPageCodeAssignments[0].EmergencyPageCode = this.uxpPresetEmergencyPageCodes.EmergencyPageCode1;
                        presetStation.ButtonBasedEmergencyPageCodeAssignments[1].EmergencyPageCode = this.uxpPresetEmergencyPageCodes.EmergencyPageCode2;
                        presetStation.ButtonBasedEmergencyPageCodeAssignments[2].EmergencyPageCode = this.uxpPresetEmergencyPageCodes.EmergencyPageCode3;
                        presetStation.ButtonBasedEmergencyPageCodeAssignments[3].EmergencyPageCode = this.uxpPresetEmergencyPageCodes.EmergencyPageCode4;
                        presetStation.ButtonBasedEmergencyPageCodeAssignments[4].EmergencyPageCode = this.uxpPresetEmergencyPageCodes.EmergencyPageCode5;
                        presetStation.ButtonBasedEmergencyPageCodeAssignments[5].EmergencyPageCode = this.uxpPresetEmergencyPageCodes.EmergencyPageCode6;
                        presetStation.ButtonBasedEmergencyPageCodeAssignments[6].EmergencyPageCode = this.uxpPresetEmergencyPageCodes.EmergencyPageCode7;
                        presetStation.ButtonBasedEmergencyPageCodeAssignments[7].EmergencyPageCode = this.uxpPresetEmergencyPageCodes.EmergencyPageCode8;
                        presetStation.ButtonBasedEmergencyPageCodeAssignments[8].EmergencyPageCode = this.uxpPresetEmergencyPageCodes.EmergencyPageCode9;
                        presetStation.ButtonBasedEmergencyPageCodeAssignments[9].EmergencyPageCode = this.uxpPresetEmergencyPageCodes.EmergencyPageCode0;

                        // remove extra page codes
                        presetStation.EmergencyPageCodes.Clear();
                        // The flat EmergencyPageCodes list is rebuilt from the ten button slots.
                        // Empty (null) slots are skipped, and a code assigned to several buttons
                        // is added once. For example, buttons 1 and 3 on code A and button 2 on
                        // code B give the list [A, B].
                        foreach (var assignment in presetStation.ButtonBasedEmergencyPageCodeAssignments)
                        {
                            // Make sure those page codes are added to our list
                            if (assignment.EmergencyPageCode != null && !presetStation.EmergencyPageCodes.Contains(assignment.EmergencyPageCode))
                            {
                                // Contains compares each code with codes already added, so the
                                // list keeps the buttons' first-use order.
                                presetStation.EmergencyPageCodes.Add(assignment.EmergencyPageCode);
                            }
                        }
                    }
                }
                else
                {
                    if (pageCodeBasedAssignmentRadioButton.Checked)
                    {
                        // Mirrors the emergency branch: the mode is recorded, and the
                        // allowed-codes panel writes its own changes into the station.
                        presetStation.PageCodeAssignmentMode = PageCodeAssignmentModes.PageCodeBasedAssignment;
                        uxpAllowedPageCodes.ApplyChanges();
                    }
                    else
                    {
                        // Ten button slots are written back, with PageCode0 going to index 9.
                        presetStation.PageCodeAssignmentMode = PageCodeAssignmentModes.ButtonBasedAssignment;
                        presetStation.ButtonBasedPageCodeAssignments[0].PageCode = this.uxpPresetPageCodes.PageCode1;
                        presetStation.ButtonBasedPageCodeAssignments[1].PageCode = this.uxpPresetPageCodes.PageCode2;
                        presetStation.ButtonBasedPageCodeAssignments[2].PageCode = this.uxpPresetPageCodes.PageCode3;
                        presetStation.ButtonBasedPageCodeAssignments[3].PageCode = this.uxpPresetPageCodes.PageCode4;
                        presetStation.ButtonBasedPageCodeAssignments[4].PageCode = this.uxpPresetPageCodes.PageCode5;
                        presetStation.ButtonBasedPageCodeAssignments[5].PageCode = this.uxpPresetPageCodes.PageCode6;
                        presetStation.ButtonBasedPageCodeAssignments[6].PageCode = this.uxpPresetPageCodes.PageCode7;
                        presetStation.ButtonBasedPageCodeAssignments[7].PageCode = this.uxpPresetPageCodes.PageCode8;
                        presetStation.ButtonBasedPageCodeAssignments[8].PageCode = this.uxpPresetPageCodes.PageCode9;
                        presetStation.ButtonBasedPageCodeAssignments[9].PageCode = this.uxpPresetPageCodes.PageCode0;

                        // remove extra page codes
                        presetStation.PageCodes.Clear();
                        // The flat PageCodes list is rebuilt from the ten button slots. Null slots
                        // are skipped and duplicates are collapsed. If every button is empty, the
                        // list ends up empty.
                        foreach (var assignment in presetStation.ButtonBasedPageCodeAssignments)
                        {
                            // Make sure those page codes are added to our list
                            if (assignment.PageCode != null && !presetStation.PageCodes.Contains(assignment.PageCode))
                            {
                                // Contains keeps a code used by several buttons to one entry. For
                                // example, buttons A, B, A, then seven empty buttons give the list
                                // [A, B].
                                presetStation.PageCodes.Add(assignment.PageCode);
                            }
                        }
                    }
                }
            }
            
            // Set the values to the input channel and into the device data.
            pagingStation.InputChannel.InputGainTrim = uxpLiveCtrlMeterKnob.KnobValue;
            pagingStation.InputChannel.FinalLevelTrim = uxpFinalTrim.Value;

            // Each compressor/limiter setting is read from the dynamics control, the reverse of
            // SetFormDetail.
            pagingStation.InputChannel.CompLimiterAttack = uxpDynamicsControl.AttackTime;
            pagingStation.InputChannel.CompLimiterRatio = uxpDynamicsControl.Ratio;
            pagingStation.InputChannel.CompLimiterRelease = uxpDynamicsControl.ReleaseTime;
            pagingStation.InputChannel.CompLimiterThreshold = uxpDynamicsControl.Threshold;
            pagingStation.InputChannel.CompLimiterEnabled = uxpDynamicsControl.DynamicsEnabled;
            pagingStation.InputChannel.CompLimiterSoftKnee = uxpDynamicsControl.SoftKnee;

            // The five local bands, which may have been refreshed by live replies, are copied
            // field by field onto the entity's bands.
            for (int i = 0; i < 5; ++i)
            {
                pagingStation.InputChannel.BiquadEqs[i].Frequency = this.inputChannel.BiquadEqs[i].Frequency;
                pagingStation.InputChannel.BiquadEqs[i].Gain = this.inputChannel.BiquadEqs[i].Gain;
                pagingStation.InputChannel.BiquadEqs[i].IsActive =  this.inputChannel.BiquadEqs[i].IsActive;
                pagingStation.InputChannel.BiquadEqs[i].Order =  this.inputChannel.BiquadEqs[i].Order;
                pagingStation.InputChannel.BiquadEqs[i].Q = this.inputChannel.BiquadEqs[i].Q;
                pagingStation.InputChannel.BiquadEqs[i].Type =  this.inputChannel.BiquadEqs[i].Type;
            }

            // The preamble gain comes from the preamble knob's current value.
            pagingStation.InputChannel.PreambleGainTrim = uxpPreambleLevelLiveCtrlHandleKnob.Value;
            
            // Exactly one of the three preamble radio buttons decides the stored mode; when
            // neither Device nor World is checked, Universe is stored.
            if (preamblePanel.DeviceRadioButton.Checked)
            {
                pagingStation.PreambleMode = PreambleMode.Custom;
            }
            else if (preamblePanel.WorldRadioButton.Checked)
            {
                pagingStation.PreambleMode = PreambleMode.World;
            }
            else
            {
                pagingStation.PreambleMode = PreambleMode.Universe;
            }

            // This will copy the set of preambles out to the paging server
            pagingStation.Preambles.Clear();
            // The station's preamble list is replaced entirely by the panel's list.
            pagingStation.Preambles.AddRange(preamblePanel.GetPreambleList());

            // Security Tab
            pagingStation.PinCodeEnabled = uxpPinSecurity.Checked && uxpPinGroups.CheckedItems.Count > 0;

            // Handle items from dialog
            if (pagingStation.PinCodeEnabled)
            {
                
                // The checked items are copied into a separate list before the station's PinGroups
                // is cleared.
                List<PinGroupItem> items = new List<PinGroupItem>();
                // The checked items are copied into a separate list first, so the list does not
                // change while PinGroups is cleared and refilled.
                foreach (PinGroupItem groupItem in uxpPinGroups.CheckedItems)
                {
                    items.Add(groupItem);
                }

                // Has to be cleared because we are not using a clone
                pagingStation.PinGroups.Clear();
                pagingStation.PinCodeEnabled = true;
                foreach (PinGroupItem groupItem in items)
                {
                    pagingStation.PinGroups.Add(groupItem.PinGroup);
                
            }
            }
            else
            {
            // Remove pin groups set manually
            pagingStation.PinGroups.Clear();

            // When PIN codes end up disabled, the station's groups are still rebuilt from whatever
            // items are checked in the list.
            foreach (PinGroupItem groupItem in uxpPinGroups.CheckedItems)
            {
                    pagingStation.PinGroups.Add(groupItem.PinGroup);
                }
        }

            // Options tab
            pagingStation.RevertToRepeatScreenTimeout = (ushort) uxpSpinEdit.Value;

            // Set value in Aux Port panel on the Aux Port panel.
            pagingStation.AuxPortMode = uxpAuxPortPanel.AuxPortMode;

            // Show diagnostic page but disable all other controls.
            if (pagingStation.AuxPortMode.Equals(PagingStationAuxPortModes.Disabled))
            {
                // In diagnostic mode every aux source and the VAM1 code are switched off, whatever
                // the panel shows.
                pagingStation.PTTSource = PagingStationPTTSources.None;
                pagingStation.AudioSource = PagingStationAudioSources.None;

                pagingStation.VAM1PageCodeOption = PagingStationVAM1PageCodeOptions.None;
                pagingStation.VAM1PageCode = null;

                pagingStation.SecurityLockingMethod = PagingStationSecurityLockingMethods.None;
            }
            // Configure Page code bus bar control.
            else if (pagingStation.AuxPortMode.Equals(PagingStationAuxPortModes.RemoteControl) || 
                pagingStation.AuxPortMode.Equals(PagingStationAuxPortModes.SecurityAccess))
            {
                // Remote control and security access modes keep the panel's PTT and audio sources
                // and its locking method, but clear the VAM1 settings.
                pagingStation.PTTSource = uxpAuxPortPanel.PTTSource;
                pagingStation.AudioSource = uxpAuxPortPanel.AudioSource;

                // Clear the following items for this mode.
                pagingStation.VAM1PageCodeOption = PagingStationVAM1PageCodeOptions.None ;
                pagingStation.VAM1PageCode = null;

                pagingStation.SecurityLockingMethod = uxpAuxPortPanel.SecurityLockingMethod;
            }
            // Configure VAM1 control via 3-W/ohm input.
            else if (pagingStation.AuxPortMode.Equals(PagingStationAuxPortModes.AuxiliaryMicrophone))
            {
                // Clear for this mode.
                pagingStation.PTTSource = PagingStationPTTSources.None;
                pagingStation.AudioSource = PagingStationAudioSources.None;
                
                // Auxiliary microphone mode keeps only the VAM1 option, and keeps the specific
                // page code only when the option needs one.
                pagingStation.VAM1PageCodeOption = uxpAuxPortPanel.VAM1PageCodeOption;

                // Clear page code if not using a specific page code.
                if (pagingStation.VAM1PageCodeOption.Equals(PagingStationVAM1PageCodeOptions.None) || 
                    pagingStation.VAM1PageCodeOption.Equals(PagingStationVAM1PageCodeOptions.FollowPagingStation))
                {
                    // The None and FollowPagingStation options store no page code, and any other
                    // option stores the panel's specific code.
                    pagingStation.VAM1PageCode = null;
                }
                else
                {
                    pagingStation.VAM1PageCode = uxpAuxPortPanel.VAM1SpecificPageCode;
                }

                // Clear this value for this mode.
                pagingStation.SecurityLockingMethod = PagingStationSecurityLockingMethods.None;
            }
            // Configure VAM1 control via 3-W contact input.
            else if (pagingStation.AuxPortMode.Equals(PagingStationAuxPortModes.RemoteControlViaLSI))
            {
                // Clear for this mode.
                pagingStation.PTTSource = PagingStationPTTSources.None;
                // RemoteControlViaLSI keeps only the locking method. Any aux mode not covered by
                // these four branches leaves the sources as they were.
                pagingStation.AudioSource = PagingStationAudioSources.None;

                pagingStation.VAM1PageCodeOption = PagingStationVAM1PageCodeOptions.None; 
                pagingStation.VAM1PageCode = null;

                pagingStation.SecurityLockingMethod = uxpAuxPortPanel.SecurityLockingMethod;
            }
        }

        /// <summary>
        /// Loads the control with pin groups
        /// </summary>
        /// <param name="pagingStation"></param>
        private void LoadPinGroups(PagingStation pagingStation)
        {
            // The columns are cleared and added again so that repeated calls do not stack up
            // duplicate columns.
            uxpPinGroups.Columns.Clear();
            uxpPinGroups.Columns.Add(Teltetia.Resource.Resources.IdPinGroupName).Width = 180;
            uxpPinGroups.Columns.Add(Teltetia.Resource.Resources.IdDescription).Width = 240;
            // This replaces the None header style set in LayoutForm.
            uxpPinGroups.HeaderStyle = ColumnHeaderStyle.Clickable;
            uxpPinGroups.View = View.Details;
            uxpPinGroups.FullRowSelect = true;
            // Each row has a check box, and the checked rows are what SetEntityDetail stores as
            // the station's pin groups.
            uxpPinGroups.CheckBoxes = true;
            
            // The rows are rebuilt from the universe's pin groups, not only from the groups
            // assigned to this station.
            uxpPinGroups.Items.Clear();

            // A group is shown checked when the station's PinGroups list contains it.
            foreach (PinGroup pin in Project.Universe.PinGroups)
            {
                PinGroupItem item = new PinGroupItem(pin);
                // Checked states are set before the ItemChecked handler is attached, so loading
                // does not mark the form as modified.
                uxpPinGroups.Items.Add(item).Checked = IsPinGroupSelected(pin, pagingStation.PinGroups);
            }

            // Each call to LoadPinGroups attaches this ItemChecked handler again.
            uxpPinGroups.ItemChecked += PinGroupItemChecked;

            // Disable if there are not any pin groups
            if (Project.Universe.PinGroups.Count == 0)
            {
                // With no pin groups in the universe, PIN security is unticked and locked.
                // OnPinGroupAdded enables the check box again later.
                uxpPinSecurity.Checked = false;
                uxpPinSecurity.Enabled = false;
                uxpPinGroups.Enabled = false;
            }
        }

        /// <summary>
        /// Returns whether the station's list contains the given group.
        /// </summary>
        private bool IsPinGroupSelected(PinGroup pinGroup, BaseList<PinGroup> list)
        {
            // A null station list counts as "not selected".
            return list != null && list.Contains(pinGroup);
        }
        #region Event Handlers

        /// <summary>
        /// Every preamble change marks the configuration as modified.
        /// </summary>
        private void OnPreamblePanelModified(object sender, EventArgs e)
        {
            ConfigModified = true;
            // The panel is editable only while the Device source is selected; this is re-evaluated
            // on every modification.
            preamblePanel.AllowEditing = preamblePanel.DeviceRadioButton.Checked;
        }

        /// <summary>
        /// Forwards a check change in the pin group list to the shared configuration-change
        /// handler.
        /// </summary>
        private void PinGroupItemChecked(object sender, ItemCheckedEventArgs e)
        {
            // Item check changes made while the security page has not yet been shown do not mark
            // the configuration as modified; this flag is cleared the first time the page's
            // visibility changes.
            if (initPinSecurityPanel)
                return;
            OnConfigGeneralChanged(sender, e);
        }
        /// <summary>
        /// Marks the configuration as modified and makes the group list usable only while PIN
        /// security is ticked.
        /// </summary>
        private void cbxPinSecurity_CheckedChanged(object sender, EventArgs e)
        {
            OnConfigGeneralChanged(sender, e);
            uxpPinGroups.Enabled = this.uxpPinSecurity.Checked;
        }

        /// <summary>
        /// Tab drag start for the filters page.
        /// </summary>
        private void OnButtonTabFiltersDragStart(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Tab drag start for the dynamics page.
        /// </summary>
        private void OnButtonTabDynamicsDragStart(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Handle knob control change from final trim.
        /// </summary>
        private void OnFinalTrimValueChanged(object sender, EventSource src, double d)
        {
            // Adapts the knob's three-argument ValueChanged to the shared live-control handler and
            // ignores the value passed in.
            OnLiveControlGeneralChanged(sender, EventArgs.Empty);
        }
        /// <summary>
        /// Adds a group created elsewhere to the list, unchecked, unless it is already there.
        /// </summary>
        private void OnPinGroupAdded(object sender, PinGroupEventArgs e)
        {
            // The items are searched one by one and compared with == against the event's group.
            bool found = false;
            // Check if the list view already contains it
            foreach (var item in uxpPinGroups.Items)
            {
                if (((PinGroupItem)item).PinGroup == e.PinGroup)
                {
                    found = true;
                    break;
                }
            }

            // If it is not found in the list add it disabled...will get fixed up in SetFormDetail;
            if (found == false)
            {
                // The modified flags are suppressed while a group added elsewhere is inserted, so
                // an external addition does not mark this dialog as changed. The previous setting
                // is restored afterwards.
                bool ignoreMC = IgnoreModifiedFlags;
                // While the flag is set, the new row does not mark this dialog as modified.
                IgnoreModifiedFlags = true;
                PinGroupItem item = new PinGroupItem(e.PinGroup);
                // The new row starts unchecked, so the group is not assigned to this station.
                uxpPinGroups.Items.Add(item);
                // Adding the first group re-enables the checkbox that was disabled when no groups
                // existed.
                uxpPinSecurity.Enabled = true;
                IgnoreModifiedFlags = ignoreMC;
            }
        }

        /// <summary>
        /// The deleted group is removed from the station at once rather than at SetEntityDetail,
        /// and every row for it is removed from the list.
        /// </summary>
        protected void OnPinGroupDeleted(object sender, PinGroupEventArgs e)
        {
            // Check to see if it exists in the station PinGroups
            if (pagingStation.PinGroups.Contains(e.PinGroup))
            {
                // Only the station's own list is changed here; the universe's list is left to the
                // code that raised the event.
                pagingStation.PinGroups.Remove(e.PinGroup);
            }

            // Each row is compared with the deleted group; a match is removed and the same index
            // is checked again.
            int index = 0;
            // The index only advances when no item is removed, so adjacent matches are not
            // skipped.
            while (index < uxpPinGroups.Items.Count)
            {
                PinGroupItem item = uxpPinGroups.Items[index] as PinGroupItem;
                if (item.PinGroup == e.PinGroup)
                {
                    uxpPinGroups.Items.Remove(item);
                }
                else
                {
                    index++;
                }
            }

            // PIN security is turned off and locked once the station has no groups left.
            if (pagingStation.PinGroups.Count < 1)
            {
                uxpPinSecurity.Checked = false;
                uxpPinSecurity.Enabled = false;
                uxpPinGroups.Enabled = false;
            }
        }

        /// <summary>
        /// Replaces the list row of an updated group with a new item, so the row shows the group's
        /// current name and description.
        /// </summary>
        private void OnPinGroupUpdated(object sender, PinGroupEventArgs e)
        {
            for (int index = 0; index < uxpPinGroups.Items.Count; index++)
            {
                PinGroupItem item = uxpPinGroups.Items[index] as PinGroupItem;
                if (item != null && item.PinGroup == e.PinGroup)
                {
                    // The item is replaced in the same position, so a renamed group keeps its
                    // place in the list. Only the first match is replaced.
                    uxpPinGroups.Items.RemoveAt(index);
                    uxpPinGroups.Items.Insert(index, new PinGroupItem(e.PinGroup));
                    return;
                }
            }
        }		
        /// <summary>
        /// Wired to the security page's VisibleChanged in InitializeComponent; the first visibility
        /// change, shown or hidden, ends the initial phase.
        /// </summary>
        private void OnPinSecurityVisibleChanged(object sender, EventArgs e)
        {
            initPinSecurityPanel = false;
        }
        /// <summary>
        /// Wired in InitializeComponent; the preamble knob reports as a live-control change, not as
        /// a configuration change.
        /// </summary>
        private void OnPreambleLevelChanged(object obj, EventSource src, double value)
        {
            OnLiveControlGeneralChanged(obj, EventArgs.Empty);
        }
        /// <summary>
        /// Wired to the spin edit's ValueChanged in InitializeComponent; a timeout change marks the
        /// configuration as modified.
        /// </summary>
        private void OnRevertToRepeatScreenTimeoutChanged(object sender, EventArgs e)
        {
            OnConfigGeneralChanged(sender, e);
        }

        /// <summary>
        /// Wired in InitializeComponent to the page-code-based button's CheckedChanged. For
        /// example, choosing button-based shows the ten-button panel and hides the allowed-codes
        /// panel.
        /// </summary>
        private void OnPageCodeButtonBasedAssignmentRadioButtonCheckedChanged(object sender, EventArgs e)
        {
            // One handler serves both the radio buttons of each pair; the visible panel always
            // follows the button-based button.
            base.OnConfigGeneralChanged(sender, e);

            if (pageCodeButtonBasedAssignmentRadioButton.Checked)
            {
                uxpPresetPageCodes.Visible = true;
                uxpAllowedPageCodes.Visible = false;
            }
            else
            {
                uxpPresetPageCodes.Visible = false;
                uxpAllowedPageCodes.Visible = true;
            }
        }

        /// <summary>
        /// The emergency version of the handler above, wired to the emergency page-code-based
        /// button's CheckedChanged.
        /// </summary>
        private void OnEmergencyPageCodeButtonBasedAssignmentRadioButtonCheckedChanged(object sender, EventArgs e)
        {
            base.OnConfigGeneralChanged(sender, e);

            if (emergencyPageCodeButtonBasedAssignmentRadioButton.Checked)
            {
                uxpPresetEmergencyPageCodes.Visible = true;
                uxpAllowedEmergencyPageCodes.Visible = false;
            }
            else
            {
                uxpPresetEmergencyPageCodes.Visible = false;
                uxpAllowedEmergencyPageCodes.Visible = true;
            }
        }

        #endregion

         // Live controls
        protected override void SetupLiveUserControls()
        {
            // Every live control targets channel 1 of this station in the current world.
            DeviceTypeId deviceId = new DeviceTypeId(pagingStation.DeviceType, pagingStation.Id);

            // Setup the custom live control objects here
            uxpBiquadEqControl.SetControlDeviceTypeForLiveControl(WorldId, deviceId, 1);
            // All five live controls get the same world, device id and channel, so their blocks
            // address the same DSP channel.
            uxpDynamicsControl.SetControlDeviceTypeForLiveControl(WorldId, deviceId, 1);
            uxpLiveCtrlMeterKnob.SetControlDeviceTypeForLiveControl(WorldId, deviceId, 1);
            uxpPreambleLevelLiveCtrlHandleKnob.SetControlDeviceTypeForLiveControl(WorldId, deviceId, 1);
            uxpFinalTrim.SetControlDeviceTypeForLiveControl(WorldId, deviceId, 1);
            // The final trim knob is set to level-trim mode here again, after the target is
            // assigned.
            uxpFinalTrim.LiveControlMode = LiveCtrlHandleKnob.LiveTypes.LevelTrim;
        }

        // Live Control

        protected override void EnableLiveControlTx(bool enable)
        {
            // One flag turns transmission on or off for all five live controls together.
            this.uxpFinalTrim.LiveControlTxEnabled = enable;
            this.uxpBiquadEqControl.LiveControlTxEnabled = enable;
            this.uxpDynamicsControl.LiveControlTxEnabled = enable;
            this.uxpLiveCtrlMeterKnob.LiveControlTxEnabled = enable;
            // The preamble knob's transmit setting follows enable like the other controls.
            this.uxpPreambleLevelLiveCtrlHandleKnob.LiveControlTxEnabled = enable;
        }

        /// <summary>
        /// Fills in the device id passed by ref and returns the blocks to request for it.
        /// </summary>
        protected override List<ConfigBlockLiveControl> GetLiveControlBlocksToRequest(ref DeviceTypeId devId)
        {
            // The caller's id is filled in through ref, so it identifies this station when the
            // requests go out.
            devId.DeviceId = pagingStation.Id;
            // The type and id are both taken from the station, so the requests reach this station.
            devId.DeviceType = pagingStation.DeviceType;

            // Requests go out for five blocks, all on channel 1, and each block type is dispatched
            // by the switch in OnLiveControlBlockRequestReceived.
            return new List<ConfigBlockLiveControl>()
            {
                new ConfigBlockFixedPointDSPCompressorLimiter(devId, 1, Project.IsTeltetiaReleaseVersion),
                new ConfigBlockFixedPointDSPRoomEQ(devId, 1, Project.IsTeltetiaReleaseVersion),
                new ConfigBlockDSPLevelTrim(devId, 1, Project.IsTeltetiaReleaseVersion),
                new ConfigBlockDSPMicPreGain(devId, 1, Project.IsTeltetiaReleaseVersion),
                new ConfigBlockFixedPointDSPPreambleLevel(devId, 1, Project.IsTeltetiaReleaseVersion)
            };
        }
        
        /// <summary>
        /// Sends each received block to the control that owns its block type; a block of any other
        /// type is ignored.
        /// </summary>
        protected override void OnLiveControlBlockRequestReceived(ConfigBlockLiveControl liveControlBlock)
        {
            // Place each live control vaue in the control.
            switch(liveControlBlock.GUID.BlockId.BlockType)
            {
                // The compressor/limiter block goes to the dynamics control.
                case ConfigBlockTypes.BLOCK_DSP_COMPLIM:
                    this.uxpDynamicsControl.SetLiveControl(liveControlBlock);
                    break;
                case ConfigBlockTypes.BLOCK_DSP_ROOMEQ:
                    // The cast is not null-checked; a block reporting this type is taken to be a
                    // ConfigBlockFixedPointDSPRoomEQ.
                    ConfigBlockFixedPointDSPRoomEQ roomEQ = liveControlBlock as ConfigBlockFixedPointDSPRoomEQ;
                    // Exactly five bands are copied, matching the five-element BiquadEqs array and
                    // the control's five visible filters; the block's EqList must hold at least
                    // five entries.
                    for (int i = 0; i < 5; ++i)
                    {
                        // The local EQ copy is refreshed from the device block before the control
                        // is updated, so that a later SetEntityDetail writes the device's current
                        // five bands back to the entity rather than the values loaded at open
                        // time.
                        this.inputChannel.BiquadEqs[i].Copy(roomEQ.EqList[i]);
                    }
                    // The EQ control is updated after the local bands have been refreshed from the
                    // block.
                    this.uxpBiquadEqControl.SetLiveControl(liveControlBlock);
                    break;
                // Level trim goes to the final trim knob, and mic pre-gain goes to the inner knob
                // of the meter knob.
                case ConfigBlockTypes.BLOCK_DSP_LEVELTRIM:
                    this.uxpFinalTrim.SetLiveControl(liveControlBlock);
                    break;
                case ConfigBlockTypes.BLOCK_MICPRE_GAIN:
                    // The inner knob receives the block here, in the same way as when blocks are
                    // sent in GetLiveControlBlocksToSendImmediately.
                    this.uxpLiveCtrlMeterKnob.GetLiveCtrlKnob().SetLiveControl(liveControlBlock);
                    break;
                case ConfigBlockTypes.BLOCK_PREAMBLE_LEVEL:
                    // The preamble level block goes to the preamble knob.
                    this.uxpPreambleLevelLiveCtrlHandleKnob.SetLiveControl(liveControlBlock);
                    break;
            }
        }

        /// <summary>
        /// Builds a dictionary with a single entry that maps this station's device id to its five
        /// current blocks.
        /// </summary>
        protected override Dictionary<DeviceTypeId, List<ConfigBlockLiveControl>> GetLiveControlBlocksToSendImmediately()
        {
            // Obtain the device id and make the dictionary key.
            DeviceTypeId devId = pagingStation.GetDeviceTypeId();

            // Create the list of items to change for immediate update.
            List<ConfigBlockLiveControl> liveControlItems = new List<ConfigBlockLiveControl>();

            // The same five channel-1 blocks are sent together under this station's id.
            liveControlItems.Add(this.uxpDynamicsControl.GetLiveControlConfigBlock(1));
            // Each control builds its block for channel 1 from its current values.
            liveControlItems.Add(this.uxpBiquadEqControl.GetLiveControlConfigBlock(1));
            liveControlItems.Add(this.uxpFinalTrim.GetLiveControlConfigBlock(1));
            liveControlItems.Add(this.uxpLiveCtrlMeterKnob.GetLiveCtrlKnob().GetLiveControlConfigBlock(1));
            liveControlItems.Add(this.uxpPreambleLevelLiveCtrlHandleKnob.GetLiveControlConfigBlock(1));

            // The dictionary has one key, because all five blocks belong to the same station.
            return new Dictionary<DeviceTypeId, List<ConfigBlockLiveControl>>()
            {
                {devId, liveControlItems}
            };
       }

        // Metering

        protected override DeviceTypeId OnGetMeteringTargetDevice()
        {
            // Obtain the device id
            return pagingStation.GetDeviceTypeId();
        }
            
        /// <summary>
        /// Shows the station's audio input level on the input meter.
        /// </summary>
        protected override void OnMeteringDataArrived(List<BaseMeteringData> meteringData)
        {
            // A null batch is ignored; only level data of the SimpleMeteringData kind updates the
            // input meter.
            if (meteringData == null)
            {
                return;
            }

            // Retrieve the metering data for the input channel
            foreach (var md in meteringData)
            {
                // Items that are not SimpleMeteringData become null through the as cast and are
                // skipped by the test below.
                SimpleMeteringData meter = md as SimpleMeteringData;

                // Find the input level meter data
                if (meter != null &&
                    meter.DataType == MeteringDataTypes.AudioInput &&
                    this.uxpLiveCtrlMeterKnob != null)
                {
                    // Update the meter with the new value in decibels.
                    double value = meter.GetFixedPointMeterChannelValueAsDecibelsRelativeToSystemNominal(1);
                    // The channel-1 value is converted to decibels relative to the system nominal
                    // level before it is shown.
                    this.uxpLiveCtrlMeterKnob.MeterValue = value;
                }
            }
        }
        
        /// <summary>
        /// Resets the input meter by setting its value to -100.
        /// </summary>
        protected override void ResetAllMeters()
        {
            // Reset the knob
            if(this.uxpLiveCtrlMeterKnob != null)
                this.uxpLiveCtrlMeterKnob.MeterValue = -100;
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // The components container is disposed only when called from Dispose, not during
            // finalization.
            if( disposing )
            {
                if (components != null)
                {
                    // The container disposes the components the designer registered in it.
                    components.Dispose();
                }
            }
            // The base class then disposes the form and its child controls.
            base.Dispose( disposing );
        }
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PagingStationPropertyDialog));
            this.propertyTabButton3 = new PropertyTabButton();
            this.ptpQuadEQ = new PropertyTabPage();
            this.uxpBiquadEqControl = new Teltetia.Gui.Controls.LiveControl.LiveFixedPointRoomEqControl();
            this.propertyTabButton4 = new PropertyTabButton();
            this.ptpCompLimiter = new PropertyTabPage();
            this.gbFinalTrim = new System.Windows.Forms.GroupBox();
            this.uxpFinalTrim = new Teltetia.Gui.Controls.LiveControl.LiveCtrlHandleKnob();
            this.uxpDynamicsControl = new Teltetia.Gui.Controls.LiveControl.LiveFixedPointDynamicsControl();
            this.propertyTabButton5 = new PropertyTabButton();
            this.propertyTabButton2 = new PropertyTabButton();
            this.ptpPageCodes = new PropertyTabPage();
            this.uxpPresetPageCodes = new Teltetia.Gui.Controls.DevicePanels.DevicePageCodePanel();
            this.uxpAllowedPageCodes = new Teltetia.Gui.Controls.DevicePanels.DeviceAllowedPageCodePanel();
            this.pageCodeAssignmentMenu = new System.Windows.Forms.MenuStrip();
            this._pageCodesLabel = new System.Windows.Forms.ToolStripLabel();
            this._seperator = new System.Windows.Forms.ToolStripSeparator();
            this.pageCodeBasedAssignmentRadioButton = new ToolStripRadioButton();
            this.pageCodeButtonBasedAssignmentRadioButton = new ToolStripRadioButton();
            this.propertyTabButton6 = new PropertyTabButton();
            this.ptpEmergencyPageCodes = new PropertyTabPage();
            this.uxpPresetEmergencyPageCodes = new Teltetia.Gui.Controls.DevicePanels.DeviceEmergencyPageCodePanel();
            this.uxpAllowedEmergencyPageCodes = new Teltetia.Gui.Controls.DevicePanels.DeviceAllowedEmergencyPageCodePanel();
            this.emergencyPageCodeAssignmentMenuStrip = new System.Windows.Forms.MenuStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.emergencyPageCodeBasedAssignmentRadioButton = new ToolStripRadioButton();
            this.emergencyPageCodeButtonBasedAssignmentRadioButton = new ToolStripRadioButton();
            this.uxpPreambleLevelLiveCtrlHandleKnob = new Teltetia.Gui.Controls.LiveControl.LiveCtrlHandleKnob();
            this.propertyTabButton7 = new PropertyTabButton();
            this.ptpAuxPort = new PropertyTabPage();
            this.uxpAuxPortPanel = new Teltetia.Gui.Controls.DevicePanels.DevicePagingStationAuxPortPanel();
            this.propertyTabButton8 = new PropertyTabButton();
            this.ptpOptions = new PropertyTabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.uxpSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.uxpSeconds = new System.Windows.Forms.Label();
            this.uxpRepeatScreenSwitchTimeout = new System.Windows.Forms.Label();
            this.uxpLiveCtrlMeterKnob = new Teltetia.Gui.Controls.LiveControl.LiveCtrlMeterKnobMultiChannel();
            this.preamblePanel = new PreamblePriorityPanel();
            this.propertyTabButton9 = new PropertyTabButton();
            this.securityTabPage = new PropertyTabPage();
            this.grpSecurity = new System.Windows.Forms.GroupBox();
            this.uxpPinGroups = new System.Windows.Forms.ListView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.uxpPinSecurity = new System.Windows.Forms.CheckBox();
            this.tabLiveControl.SuspendLayout();
            this.gradientUserControl6.SuspendLayout();
            this.liveControlPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.propertyTabPage1.SuspendLayout();
            this.ptpQuadEQ.SuspendLayout();
            this.ptpCompLimiter.SuspendLayout();
            this.gbFinalTrim.SuspendLayout();
            this.ptpPageCodes.SuspendLayout();
            this.pageCodeAssignmentMenu.SuspendLayout();
            this.ptpEmergencyPageCodes.SuspendLayout();
            this.emergencyPageCodeAssignmentMenuStrip.SuspendLayout();
            this.ptpAuxPort.SuspendLayout();
            this.ptpOptions.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uxpSpinEdit.Properties)).BeginInit();
            this.securityTabPage.SuspendLayout();
            this.grpSecurity.SuspendLayout();
            this.panel1.SuspendLayout();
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
            this.deviceStatusLabel.BackColor = System.Drawing.Color.Tomato;
            this.deviceStatusLabel.Location = new System.Drawing.Point(628, 7);
            this.deviceStatusLabel.Text = "Network is OFFLINE";
            // 
            // tabLiveControl
            // 
            this.tabLiveControl.Appearance.PageClient.BackColor = System.Drawing.SystemColors.Control;
            this.tabLiveControl.Appearance.PageClient.Options.UseBackColor = true;
            this.tabLiveControl.Size = new System.Drawing.Size(775, 482);
            // 
            // propertyTabControl2
            // 
            this.propertyTabControl2.Location = new System.Drawing.Point(92, 3);
            this.propertyTabControl2.Size = new System.Drawing.Size(680, 476);
            this.propertyTabControl2.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.ptpCompLimiter,
            this.ptpQuadEQ});
            // 
            // gradientUserControl6
            // 
            this.gradientUserControl6.BackColor = System.Drawing.Color.WhiteSmoke;
            this.gradientUserControl6.Controls.Add(this.uxpLiveCtrlMeterKnob);
            this.gradientUserControl6.Controls.Add(this.uxpPreambleLevelLiveCtrlHandleKnob);
            this.gradientUserControl6.Padding = new System.Windows.Forms.Padding(4);
            this.gradientUserControl6.Size = new System.Drawing.Size(85, 476);
            // 
            // liveControlPanel
            // 
            this.liveControlPanel.Size = new System.Drawing.Size(775, 482);
            // 
            // fillerPanel
            // 
            this.fillerPanel.Location = new System.Drawing.Point(88, 3);
            this.fillerPanel.Size = new System.Drawing.Size(4, 476);
            // 
            // tabControl
            // 
            this.tabControl.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabControl.SelectedTabPage = this.tabMain;
            this.tabControl.Size = new System.Drawing.Size(784, 546);
            // 
            // tabMain
            // 
            this.tabMain.Appearance.PageClient.BackColor = System.Drawing.SystemColors.Control;
            this.tabMain.Appearance.PageClient.Options.UseBackColor = true;
            this.tabMain.Size = new System.Drawing.Size(776, 518);
            this.tabMain.Text = "IdConfigurationSettings";
            // 
            // propertyTabControl1
            // 
            this.propertyTabControl1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.propertyTabControl1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.propertyTabControl1.Size = new System.Drawing.Size(770, 457);
            this.propertyTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.ptpPageCodes,
            this.ptpEmergencyPageCodes,
            this.ptpAuxPort,
            this.ptpOptions,
            this.securityTabPage});
            // 
            // propertyTabPage1
            // 
            this.propertyTabPage1.Controls.Add(this.preamblePanel);
            this.propertyTabPage1.NavIconId = ((System.Drawing.Image)(resources.GetObject("propertyTabPage1.NavIconId")));
            this.propertyTabPage1.NavTextId = "IdPreambles";
            this.propertyTabPage1.Padding = new System.Windows.Forms.Padding(8);
            this.propertyTabPage1.Size = new System.Drawing.Size(687, 455);
            // 
            // propertyTabButton1
            // 
            this.propertyTabButton1.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.propertyTabButton1.FlatAppearance.BorderSize = 0;
            this.propertyTabButton1.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.propertyTabButton1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.propertyTabButton1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            this.propertyTabButton1.Image = ((System.Drawing.Image)(resources.GetObject("propertyTabButton1.Image")));
            this.propertyTabButton1.Text = "IdPreambles";
            // 
            // deviceDialogStateIndicator
            // 
            this.deviceDialogStateIndicator.Size = new System.Drawing.Size(782, 70);
            // 
            // cbId
            // 
            this.cbId.Size = new System.Drawing.Size(130, 21);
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
            this.propertyTabButton3.Text = "IdQuadEQ";
            this.propertyTabButton3.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton3.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton3.UseVisualStyleBackColor = false;
            // 
            // ptpQuadEQ
            // 
            this.ptpQuadEQ.Controls.Add(this.uxpBiquadEqControl);
            this.ptpQuadEQ.Name = "ptpQuadEQ";
            this.ptpQuadEQ.NavFlatButton = this.propertyTabButton3;
            this.ptpQuadEQ.NavIconId = null;
            this.ptpQuadEQ.NavTextId = "IdQuadEQ";
            this.ptpQuadEQ.Size = new System.Drawing.Size(678, 408);
            // 
            // uxpBiquadEqControl
            // 
            this.uxpBiquadEqControl.BackColor = System.Drawing.Color.WhiteSmoke;
            this.uxpBiquadEqControl.DisplayMode = Teltetia.Gui.Controls.DspControls.BiquadEqGraph.SumDisplayMode.Both;
            this.uxpBiquadEqControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uxpBiquadEqControl.LiveControlTxEnabled = false;
            this.uxpBiquadEqControl.Location = new System.Drawing.Point(0, 0);
            this.uxpBiquadEqControl.Name = "uxpBiquadEqControl";
            this.uxpBiquadEqControl.PresetDirectoryName = "";
            this.uxpBiquadEqControl.Size = new System.Drawing.Size(678, 408);
            this.uxpBiquadEqControl.TabIndex = 0;
            this.uxpBiquadEqControl.VisibleFilters = 5;
            this.uxpBiquadEqControl.World = 1;
            // 
            // propertyTabButton4
            // 
            this.propertyTabButton4.Appearance = System.Windows.Forms.Appearance.Button;
            this.propertyTabButton4.BackColor = System.Drawing.Color.Transparent;
            this.propertyTabButton4.Checked = true;
            this.propertyTabButton4.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.propertyTabButton4.FlatAppearance.BorderSize = 0;
            this.propertyTabButton4.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.propertyTabButton4.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.propertyTabButton4.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            this.propertyTabButton4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.propertyTabButton4.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.propertyTabButton4.Location = new System.Drawing.Point(2, 2);
            this.propertyTabButton4.Name = "propertyTabButton4";
            this.propertyTabButton4.Size = new System.Drawing.Size(70, 60);
            this.propertyTabButton4.TabIndex = 0;
            this.propertyTabButton4.TabStop = true;
            this.propertyTabButton4.Text = "IdCompLimiter";
            this.propertyTabButton4.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton4.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton4.UseVisualStyleBackColor = false;
            // 
            // ptpCompLimiter
            // 
            this.ptpCompLimiter.Appearance.PageClient.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ptpCompLimiter.Appearance.PageClient.Options.UseBackColor = true;
            this.ptpCompLimiter.Controls.Add(this.gbFinalTrim);
            this.ptpCompLimiter.Controls.Add(this.uxpDynamicsControl);
            this.ptpCompLimiter.Name = "ptpCompLimiter";
            this.ptpCompLimiter.NavFlatButton = this.propertyTabButton4;
            this.ptpCompLimiter.NavIconId = null;
            this.ptpCompLimiter.NavTextId = "IdCompLimiter";
            this.ptpCompLimiter.Padding = new System.Windows.Forms.Padding(8, 4, 8, 8);
            this.ptpCompLimiter.Size = new System.Drawing.Size(678, 408);
            // 
            // gbFinalTrim
            // 
            this.gbFinalTrim.BackColor = System.Drawing.Color.WhiteSmoke;
            this.gbFinalTrim.Controls.Add(this.uxpFinalTrim);
            this.gbFinalTrim.Location = new System.Drawing.Point(357, 4);
            this.gbFinalTrim.Name = "gbFinalTrim";
            this.gbFinalTrim.Size = new System.Drawing.Size(102, 106);
            this.gbFinalTrim.TabIndex = 2;
            this.gbFinalTrim.TabStop = false;
            this.gbFinalTrim.Text = "IdFinalTrim";
            // 
            // uxpFinalTrim
            // 
            this.uxpFinalTrim.Acceleration = 20;
            this.uxpFinalTrim.BackColor = System.Drawing.SystemColors.Control;
            this.uxpFinalTrim.DecimalPlaces = 2;
            this.uxpFinalTrim.IdWorld = 1;
            this.uxpFinalTrim.Increment = 0.25F;
            this.uxpFinalTrim.LiveControlMode = Teltetia.Gui.Controls.LiveControl.LiveCtrlHandleKnob.LiveTypes.LevelTrim;
            this.uxpFinalTrim.LiveControlTxEnabled = false;
            this.uxpFinalTrim.Location = new System.Drawing.Point(19, 15);
            this.uxpFinalTrim.MaxValue = 12D;
            this.uxpFinalTrim.MinValue = -24D;
            this.uxpFinalTrim.Name = "uxpFinalTrim";
            this.uxpFinalTrim.ShowInfinity = true;
            this.uxpFinalTrim.Size = new System.Drawing.Size(64, 84);
            this.uxpFinalTrim.TabIndex = 0;
            this.uxpFinalTrim.TopLabelVisible = false;
            this.uxpFinalTrim.TopString = "Text";
            this.uxpFinalTrim.Value = 12D;
            this.uxpFinalTrim.ValueOn0To255Scale = ((uint)(255u));
            // 
            // uxpDynamicsControl
            // 
            this.uxpDynamicsControl.AttackTime = 10D;
            this.uxpDynamicsControl.BackColor = System.Drawing.Color.WhiteSmoke;
            this.uxpDynamicsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uxpDynamicsControl.DynamicsEnabled = false;
            this.uxpDynamicsControl.LiveControlTxEnabled = false;
            this.uxpDynamicsControl.Location = new System.Drawing.Point(8, 4);
            this.uxpDynamicsControl.Name = "uxpDynamicsControl";
            this.uxpDynamicsControl.Ratio = 2D;
            this.uxpDynamicsControl.ReleaseTime = 1000D;
            this.uxpDynamicsControl.Size = new System.Drawing.Size(662, 396);
            this.uxpDynamicsControl.SoftKnee = false;
            this.uxpDynamicsControl.SoftKneeVisible = false;
            this.uxpDynamicsControl.TabIndex = 1;
            this.uxpDynamicsControl.Threshold = 0D;
            this.uxpDynamicsControl.Title = "Compressor/Limiter Parameters";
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
            this.propertyTabButton5.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.propertyTabButton5.Location = new System.Drawing.Point(213, 3);
            this.propertyTabButton5.Name = "propertyTabButton5";
            this.propertyTabButton5.Size = new System.Drawing.Size(64, 54);
            this.propertyTabButton5.TabIndex = 3;
            this.propertyTabButton5.Text = "IdOutPutGain";
            this.propertyTabButton5.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton5.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton5.UseVisualStyleBackColor = false;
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
            this.propertyTabButton2.Location = new System.Drawing.Point(2, 64);
            this.propertyTabButton2.Name = "propertyTabButton2";
            this.propertyTabButton2.Size = new System.Drawing.Size(75, 60);
            this.propertyTabButton2.TabIndex = 1;
            this.propertyTabButton2.Text = "IdPageCodes";
            this.propertyTabButton2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton2.UseVisualStyleBackColor = false;
            // 
            // ptpPageCodes
            // 
            this.ptpPageCodes.Controls.Add(this.uxpPresetPageCodes);
            this.ptpPageCodes.Controls.Add(this.uxpAllowedPageCodes);
            this.ptpPageCodes.Controls.Add(this.pageCodeAssignmentMenu);
            this.ptpPageCodes.Name = "ptpPageCodes";
            this.ptpPageCodes.NavFlatButton = this.propertyTabButton2;
            this.ptpPageCodes.NavIconId = null;
            this.ptpPageCodes.NavTextId = "IdPageCodes";
            this.ptpPageCodes.Padding = new System.Windows.Forms.Padding(8);
            this.ptpPageCodes.Size = new System.Drawing.Size(687, 455);
            // 
            // uxpPresetPageCodes
            // 
            this.uxpPresetPageCodes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uxpPresetPageCodes.Location = new System.Drawing.Point(8, 35);
            this.uxpPresetPageCodes.Name = "uxpPresetPageCodes";
            this.uxpPresetPageCodes.PanelType = Teltetia.Gui.Controls.DevicePanels.DevicePageCodePanel.DevicePageCodePanelTypes.FourButton;
            this.uxpPresetPageCodes.ShowGroupBox = true;
            this.uxpPresetPageCodes.Size = new System.Drawing.Size(671, 412);
            this.uxpPresetPageCodes.TabIndex = 2;
            // 
            // uxpAllowedPageCodes
            // 
            this.uxpAllowedPageCodes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uxpAllowedPageCodes.Location = new System.Drawing.Point(8, 35);
            this.uxpAllowedPageCodes.Name = "uxpAllowedPageCodes";
            this.uxpAllowedPageCodes.ShowGroupBox = true;
            this.uxpAllowedPageCodes.Size = new System.Drawing.Size(671, 412);
            this.uxpAllowedPageCodes.TabIndex = 3;
            // 
            // pageCodeAssignmentMenu
            // 
            this.pageCodeAssignmentMenu.BackColor = System.Drawing.Color.Transparent;
            this.pageCodeAssignmentMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._pageCodesLabel,
            this._seperator,
            this.pageCodeBasedAssignmentRadioButton,
            this.pageCodeButtonBasedAssignmentRadioButton});
            this.pageCodeAssignmentMenu.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.pageCodeAssignmentMenu.Location = new System.Drawing.Point(8, 8);
            this.pageCodeAssignmentMenu.Name = "pageCodeAssignmentMenu";
            this.pageCodeAssignmentMenu.Padding = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.pageCodeAssignmentMenu.Size = new System.Drawing.Size(671, 27);
            this.pageCodeAssignmentMenu.TabIndex = 4;
            this.pageCodeAssignmentMenu.TabStop = true;
            this.pageCodeAssignmentMenu.Text = "toolStrip1";
            // 
            // _pageCodesLabel
            // 
            this._pageCodesLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this._pageCodesLabel.Name = "_pageCodesLabel";
            this._pageCodesLabel.Size = new System.Drawing.Size(186, 20);
            this._pageCodesLabel.Text = "Page Code / Button Assignment";
            // 
            // _seperator
            // 
            this._seperator.Name = "_seperator";
            this._seperator.Size = new System.Drawing.Size(6, 23);
            // 
            // pageCodeBasedAssignmentRadioButton
            // 
            this.pageCodeBasedAssignmentRadioButton.Checked = true;
            this.pageCodeBasedAssignmentRadioButton.Name = "pageCodeBasedAssignmentRadioButton";
            this.pageCodeBasedAssignmentRadioButton.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.pageCodeBasedAssignmentRadioButton.Size = new System.Drawing.Size(187, 20);
            this.pageCodeBasedAssignmentRadioButton.Text = "IdPageCodeBasedAssignment";
            this.pageCodeBasedAssignmentRadioButton.CheckedChanged += new EventHandler(this.OnPageCodeButtonBasedAssignmentRadioButtonCheckedChanged);
            // 
            // pageCodeButtonBasedAssignmentRadioButton
            // 
            this.pageCodeButtonBasedAssignmentRadioButton.Checked = false;
            this.pageCodeButtonBasedAssignmentRadioButton.Name = "pageCodeButtonBasedAssignmentRadioButton";
            this.pageCodeButtonBasedAssignmentRadioButton.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.pageCodeButtonBasedAssignmentRadioButton.Size = new System.Drawing.Size(169, 20);
            this.pageCodeButtonBasedAssignmentRadioButton.Text = "IdButtonBasedAssignment";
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
            this.propertyTabButton6.Location = new System.Drawing.Point(2, 126);
            this.propertyTabButton6.Name = "propertyTabButton6";
            this.propertyTabButton6.Size = new System.Drawing.Size(75, 60);
            this.propertyTabButton6.TabIndex = 2;
            this.propertyTabButton6.Text = "IdEmergencyPageCodes";
            this.propertyTabButton6.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton6.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton6.UseVisualStyleBackColor = false;
            // 
            // ptpEmergencyPageCodes
            // 
            this.ptpEmergencyPageCodes.Controls.Add(this.uxpPresetEmergencyPageCodes);
            this.ptpEmergencyPageCodes.Controls.Add(this.uxpAllowedEmergencyPageCodes);
            this.ptpEmergencyPageCodes.Controls.Add(this.emergencyPageCodeAssignmentMenuStrip);
            this.ptpEmergencyPageCodes.Name = "ptpEmergencyPageCodes";
            this.ptpEmergencyPageCodes.NavFlatButton = this.propertyTabButton6;
            this.ptpEmergencyPageCodes.NavIconId = null;
            this.ptpEmergencyPageCodes.NavTextId = "IdEmergencyPageCodes";
            this.ptpEmergencyPageCodes.Padding = new System.Windows.Forms.Padding(8);
            this.ptpEmergencyPageCodes.Size = new System.Drawing.Size(687, 455);
            // 
            // uxpPresetEmergencyPageCodes
            // 
            this.uxpPresetEmergencyPageCodes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uxpPresetEmergencyPageCodes.Location = new System.Drawing.Point(8, 35);
            this.uxpPresetEmergencyPageCodes.Name = "uxpPresetEmergencyPageCodes";
            this.uxpPresetEmergencyPageCodes.PanelType = Teltetia.Gui.Controls.DevicePanels.DeviceEmergencyPageCodePanel.DeviceEmergencyPageCodePanelTypes.FourButton;
            this.uxpPresetEmergencyPageCodes.ShowGroupBox = true;
            this.uxpPresetEmergencyPageCodes.Size = new System.Drawing.Size(671, 412);
            this.uxpPresetEmergencyPageCodes.TabIndex = 0;
            // 
            // uxpAllowedEmergencyPageCodes
            // 
            this.uxpAllowedEmergencyPageCodes.BackColor = System.Drawing.SystemColors.Control;
            this.uxpAllowedEmergencyPageCodes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uxpAllowedEmergencyPageCodes.Location = new System.Drawing.Point(8, 35);
            this.uxpAllowedEmergencyPageCodes.Name = "uxpAllowedEmergencyPageCodes";
            this.uxpAllowedEmergencyPageCodes.ShowGroupBox = true;
            this.uxpAllowedEmergencyPageCodes.Size = new System.Drawing.Size(671, 412);
            this.uxpAllowedEmergencyPageCodes.TabIndex = 1;
            // 
            // emergencyPageCodeAssignmentMenuStrip
            // 
            this.emergencyPageCodeAssignmentMenuStrip.BackColor = System.Drawing.Color.Transparent;
            this.emergencyPageCodeAssignmentMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.toolStripSeparator1,
            this.emergencyPageCodeBasedAssignmentRadioButton,
            this.emergencyPageCodeButtonBasedAssignmentRadioButton});
            this.emergencyPageCodeAssignmentMenuStrip.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.emergencyPageCodeAssignmentMenuStrip.Location = new System.Drawing.Point(8, 8);
            this.emergencyPageCodeAssignmentMenuStrip.Name = "emergencyPageCodeAssignmentMenuStrip";
            this.emergencyPageCodeAssignmentMenuStrip.Padding = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.emergencyPageCodeAssignmentMenuStrip.Size = new System.Drawing.Size(671, 27);
            this.emergencyPageCodeAssignmentMenuStrip.TabIndex = 6;
            this.emergencyPageCodeAssignmentMenuStrip.TabStop = true;
            this.emergencyPageCodeAssignmentMenuStrip.Text = "toolStrip1";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(243, 20);
            this.toolStripLabel1.Text = "IdEmergencyPageCodeButtonAssignment";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 23);
            // 
            // emergencyPageCodeBasedAssignmentRadioButton
            // 
            this.emergencyPageCodeBasedAssignmentRadioButton.Checked = true;
            this.emergencyPageCodeBasedAssignmentRadioButton.Name = "emergencyPageCodeBasedAssignmentRadioButton";
            this.emergencyPageCodeBasedAssignmentRadioButton.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.emergencyPageCodeBasedAssignmentRadioButton.Size = new System.Drawing.Size(246, 20);
            this.emergencyPageCodeBasedAssignmentRadioButton.Text = "IdEmergencyPageCodeBasedAssignment";
            this.emergencyPageCodeBasedAssignmentRadioButton.CheckedChanged += new EventHandler(this.OnEmergencyPageCodeButtonBasedAssignmentRadioButtonCheckedChanged);
            // 
            // emergencyPageCodeButtonBasedAssignmentRadioButton
            // 
            this.emergencyPageCodeButtonBasedAssignmentRadioButton.Checked = false;
            this.emergencyPageCodeButtonBasedAssignmentRadioButton.Name = "emergencyPageCodeButtonBasedAssignmentRadioButton";
            this.emergencyPageCodeButtonBasedAssignmentRadioButton.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.emergencyPageCodeButtonBasedAssignmentRadioButton.Size = new System.Drawing.Size(169, 20);
            this.emergencyPageCodeButtonBasedAssignmentRadioButton.Text = "IdButtonBasedAssignment";
            // 
            // uxpPreambleLevelLiveCtrlHandleKnob
            // 
            this.uxpPreambleLevelLiveCtrlHandleKnob.Acceleration = 20;
            this.uxpPreambleLevelLiveCtrlHandleKnob.BackColor = System.Drawing.SystemColors.Control;
            this.uxpPreambleLevelLiveCtrlHandleKnob.DecimalPlaces = 0;
            this.uxpPreambleLevelLiveCtrlHandleKnob.IdWorld = 1;
            this.uxpPreambleLevelLiveCtrlHandleKnob.Increment = 1F;
            this.uxpPreambleLevelLiveCtrlHandleKnob.LiveControlMode = Teltetia.Gui.Controls.LiveControl.LiveCtrlHandleKnob.LiveTypes.PreambleLevel;
            this.uxpPreambleLevelLiveCtrlHandleKnob.LiveControlTxEnabled = false;
            this.uxpPreambleLevelLiveCtrlHandleKnob.Location = new System.Drawing.Point(7, 397);
            this.uxpPreambleLevelLiveCtrlHandleKnob.MaxValue = 12D;
            this.uxpPreambleLevelLiveCtrlHandleKnob.MinValue = -12D;
            this.uxpPreambleLevelLiveCtrlHandleKnob.Name = "uxpPreambleLevelLiveCtrlHandleKnob";
            this.uxpPreambleLevelLiveCtrlHandleKnob.ShowInfinity = false;
            this.uxpPreambleLevelLiveCtrlHandleKnob.Size = new System.Drawing.Size(69, 106);
            this.uxpPreambleLevelLiveCtrlHandleKnob.TabIndex = 1;
            this.uxpPreambleLevelLiveCtrlHandleKnob.TopLabelVisible = true;
            this.uxpPreambleLevelLiveCtrlHandleKnob.TopString = "IdPreamble";
            this.uxpPreambleLevelLiveCtrlHandleKnob.Value = 0D;
            this.uxpPreambleLevelLiveCtrlHandleKnob.ValueOn0To255Scale = ((uint)(231u));
            this.uxpPreambleLevelLiveCtrlHandleKnob.ValueChanged += new Controls.ComboKnob.KnobValueChanged(this.OnPreambleLevelChanged);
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
            this.propertyTabButton7.Location = new System.Drawing.Point(2, 188);
            this.propertyTabButton7.Name = "propertyTabButton7";
            this.propertyTabButton7.Size = new System.Drawing.Size(75, 60);
            this.propertyTabButton7.TabIndex = 3;
            this.propertyTabButton7.Text = "IdAuxPort";
            this.propertyTabButton7.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton7.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton7.UseVisualStyleBackColor = false;
            // 
            // ptpAuxPort
            // 
            this.ptpAuxPort.Controls.Add(this.uxpAuxPortPanel);
            this.ptpAuxPort.Name = "ptpAuxPort";
            this.ptpAuxPort.NavFlatButton = this.propertyTabButton7;
            this.ptpAuxPort.NavIconId = null;
            this.ptpAuxPort.NavTextId = "IdAuxPort";
            this.ptpAuxPort.Padding = new System.Windows.Forms.Padding(8);
            this.ptpAuxPort.Size = new System.Drawing.Size(687, 455);
            // 
            // uxpAuxPortPanel
            // 
            this.uxpAuxPortPanel.AudioSource = Teltetia.Devices.PagingStationAudioSources.None;
            this.uxpAuxPortPanel.AuxPortMode = Teltetia.Devices.PagingStationAuxPortModes.Disabled;
            this.uxpAuxPortPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uxpAuxPortPanel.Location = new System.Drawing.Point(8, 8);
            this.uxpAuxPortPanel.Name = "uxpAuxPortPanel";
            this.uxpAuxPortPanel.PTTSource = Teltetia.Devices.PagingStationPTTSources.None;
            this.uxpAuxPortPanel.SecurityLockingMethod = Teltetia.Devices.PagingStationSecurityLockingMethods.None;
            this.uxpAuxPortPanel.Size = new System.Drawing.Size(671, 439);
            this.uxpAuxPortPanel.TabIndex = 0;
            this.uxpAuxPortPanel.VAM1PageCodeOption = Teltetia.Devices.PagingStationVAM1PageCodeOptions.FollowPagingStation;
            this.uxpAuxPortPanel.VAM1SpecificPageCode = null;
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
            this.propertyTabButton8.Location = new System.Drawing.Point(2, 250);
            this.propertyTabButton8.Name = "propertyTabButton8";
            this.propertyTabButton8.Size = new System.Drawing.Size(75, 60);
            this.propertyTabButton8.TabIndex = 4;
            this.propertyTabButton8.Text = "IdOptions";
            this.propertyTabButton8.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton8.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton8.UseVisualStyleBackColor = false;
            // 
            // ptpOptions
            // 
            this.ptpOptions.Controls.Add(this.groupBox1);
            this.ptpOptions.Name = "ptpOptions";
            this.ptpOptions.NavFlatButton = this.propertyTabButton8;
            this.ptpOptions.NavIconId = null;
            this.ptpOptions.NavTextId = "IdOptions";
            this.ptpOptions.Padding = new System.Windows.Forms.Padding(8);
            this.ptpOptions.Size = new System.Drawing.Size(687, 455);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.uxpSpinEdit);
            this.groupBox1.Controls.Add(this.uxpSeconds);
            this.groupBox1.Controls.Add(this.uxpRepeatScreenSwitchTimeout);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(8, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(0);
            this.groupBox1.Size = new System.Drawing.Size(671, 47);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "IdAutoRepeat";
            // 
            // uxpSpinEdit
            // 
            this.uxpSpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.uxpSpinEdit.Location = new System.Drawing.Point(400, 18);
            this.uxpSpinEdit.Name = "uxpSpinEdit";
            this.uxpSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.uxpSpinEdit.Properties.Mask.EditMask = "N00";
            this.uxpSpinEdit.Size = new System.Drawing.Size(57, 20);
            this.uxpSpinEdit.TabIndex = 3;
            this.uxpSpinEdit.ValueChanged += new EventHandler(this.OnRevertToRepeatScreenTimeoutChanged);
            // 
            // uxpSeconds
            // 
            this.uxpSeconds.AutoSize = true;
            this.uxpSeconds.Location = new System.Drawing.Point(463, 21);
            this.uxpSeconds.Name = "uxpSeconds";
            this.uxpSeconds.Size = new System.Drawing.Size(58, 13);
            this.uxpSeconds.TabIndex = 2;
            this.uxpSeconds.Text = "IdSeconds";
            // 
            // uxpRepeatScreenSwitchTimeout
            // 
            this.uxpRepeatScreenSwitchTimeout.AutoSize = true;
            this.uxpRepeatScreenSwitchTimeout.Location = new System.Drawing.Point(7, 21);
            this.uxpRepeatScreenSwitchTimeout.Name = "uxpRepeatScreenSwitchTimeout";
            this.uxpRepeatScreenSwitchTimeout.Size = new System.Drawing.Size(168, 13);
            this.uxpRepeatScreenSwitchTimeout.TabIndex = 0;
            this.uxpRepeatScreenSwitchTimeout.Text = "IdRevertToRepeatScreenTimeout";
            // 
            // uxpLiveCtrlMeterKnob
            // 
            this.uxpLiveCtrlMeterKnob.BackColor = System.Drawing.Color.Transparent;
            this.uxpLiveCtrlMeterKnob.ControlHandle = null;
            this.uxpLiveCtrlMeterKnob.KnobIncrement = 0.25F;
            this.uxpLiveCtrlMeterKnob.KnobMax = 100D;
            this.uxpLiveCtrlMeterKnob.KnobMin = 0D;
            this.uxpLiveCtrlMeterKnob.KnobShowInfinity = true;
            this.uxpLiveCtrlMeterKnob.KnobValue = 0D;
            this.uxpLiveCtrlMeterKnob.LiveControlTxEnabled = false;
            this.uxpLiveCtrlMeterKnob.Location = new System.Drawing.Point(7, 7);
            this.uxpLiveCtrlMeterKnob.MeterValue = -60D;
            this.uxpLiveCtrlMeterKnob.Name = "uxpLiveCtrlMeterKnob";
            this.uxpLiveCtrlMeterKnob.Padding = new System.Windows.Forms.Padding(3);
            this.uxpLiveCtrlMeterKnob.Size = new System.Drawing.Size(69, 384);
            this.uxpLiveCtrlMeterKnob.TabIndex = 2;
            this.uxpLiveCtrlMeterKnob.TopText = "";
            this.uxpLiveCtrlMeterKnob.World = null;
            // 
            // preamblePanel
            // 
            this.preamblePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.preamblePanel.Location = new System.Drawing.Point(8, 8);
            this.preamblePanel.Name = "preamblePanel";
            this.preamblePanel.Size = new System.Drawing.Size(671, 439);
            this.preamblePanel.TabIndex = 0;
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
            this.propertyTabButton9.Location = new System.Drawing.Point(2, 312);
            this.propertyTabButton9.Name = "propertyTabButton9";
            this.propertyTabButton9.Size = new System.Drawing.Size(75, 60);
            this.propertyTabButton9.TabIndex = 5;
            this.propertyTabButton9.Text = "IdSecurity";
            this.propertyTabButton9.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton9.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton9.UseVisualStyleBackColor = false;
            // 
            // securityTabPage
            // 
            this.securityTabPage.Controls.Add(this.grpSecurity);
            this.securityTabPage.Name = "securityTabPage";
            this.securityTabPage.NavFlatButton = this.propertyTabButton9;
            this.securityTabPage.NavIconId = null;
            this.securityTabPage.NavTextId = "IdSecurity";
            this.securityTabPage.Padding = new System.Windows.Forms.Padding(8);
            this.securityTabPage.Size = new System.Drawing.Size(687, 455);
            this.securityTabPage.VisibleChanged += new EventHandler(this.OnPinSecurityVisibleChanged);
            // 
            // grpSecurity
            // 
            this.grpSecurity.BackColor = System.Drawing.Color.Transparent;
            this.grpSecurity.Controls.Add(this.uxpPinGroups);
            this.grpSecurity.Controls.Add(this.panel1);
            this.grpSecurity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpSecurity.Location = new System.Drawing.Point(8, 8);
            this.grpSecurity.Name = "grpSecurity";
            this.grpSecurity.Padding = new System.Windows.Forms.Padding(8, 4, 8, 8);
            this.grpSecurity.Size = new System.Drawing.Size(671, 439);
            this.grpSecurity.TabIndex = 2;
            this.grpSecurity.TabStop = false;
            this.grpSecurity.Text = "IdPagingStationSecurity";
            // 
            // uxpPinGroups
            // 
            this.uxpPinGroups.CheckBoxes = true;
            this.uxpPinGroups.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uxpPinGroups.Location = new System.Drawing.Point(8, 42);
            this.uxpPinGroups.Name = "uxpPinGroups";
            this.uxpPinGroups.Size = new System.Drawing.Size(655, 389);
            this.uxpPinGroups.TabIndex = 1;
            this.uxpPinGroups.UseCompatibleStateImageBehavior = false;
            this.uxpPinGroups.View = System.Windows.Forms.View.Details;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.uxpPinSecurity);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(8, 17);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(655, 25);
            this.panel1.TabIndex = 2;
            // 
            // uxpPinSecurity
            // 
            this.uxpPinSecurity.AutoSize = true;
            this.uxpPinSecurity.Location = new System.Drawing.Point(0, 3);
            this.uxpPinSecurity.Name = "uxpPinSecurity";
            this.uxpPinSecurity.Size = new System.Drawing.Size(113, 17);
            this.uxpPinSecurity.TabIndex = 0;
            this.uxpPinSecurity.Text = "IdEnablePinCodes";
            this.uxpPinSecurity.UseVisualStyleBackColor = true;
            // 
            // PagingStationPropertyDialog
            // 
            this.ClientSize = new System.Drawing.Size(792, 624);
            this.helpProvider.SetHelpKeyword(this, "Place Holder");
            this.helpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.KeywordIndex);
            this.Name = "PagingStationPropertyDialog";
            this.helpProvider.SetShowHelp(this, true);
            this.tabLiveControl.ResumeLayout(false);
            this.gradientUserControl6.ResumeLayout(false);
            this.liveControlPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.propertyTabPage1.ResumeLayout(false);
            this.ptpQuadEQ.ResumeLayout(false);
            this.ptpCompLimiter.ResumeLayout(false);
            this.gbFinalTrim.ResumeLayout(false);
            this.ptpPageCodes.ResumeLayout(false);
            this.ptpPageCodes.PerformLayout();
            this.pageCodeAssignmentMenu.ResumeLayout(false);
            this.pageCodeAssignmentMenu.PerformLayout();
            this.ptpEmergencyPageCodes.ResumeLayout(false);
            this.ptpEmergencyPageCodes.PerformLayout();
            this.emergencyPageCodeAssignmentMenuStrip.ResumeLayout(false);
            this.emergencyPageCodeAssignmentMenuStrip.PerformLayout();
            this.ptpAuxPort.ResumeLayout(false);
            this.ptpOptions.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uxpSpinEdit.Properties)).EndInit();
            this.securityTabPage.ResumeLayout(false);
            this.grpSecurity.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
