/*
 * Lets a user edit a networked amplifier's channel, DSP and failover settings in a dialog, then
 * writes the edits back to the amplifier. PopulateControls converts each amplifier output channel
 * into an editable AmplifierOutputChannel, keeps them in outputChannelDataSource, and passes that
 * same list to the config, level, failover level, ducker, delay and (when line monitoring is
 * supported) impedance panels. UpdateChannelConfiguration goes the other way: it asks the panels
 * to SetEntityDetail, copies the list back channel by channel, and then rebuilds failover links
 * and group or multiway zone assignments. The failover mode chosen with the radio buttons, read
 * through GetSelectedFailoverMode, decides which failover, test and ground-fault controls are
 * shown or enabled. PopulateControls must run before UpdateChannelConfiguration,
 * AnyParmPrioritySelected or the per-channel helpers, because they all index into the list it
 * builds.
 */
#region Using directives
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraNavBar;
using DevExpress.XtraTab;

using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Compression;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Base;
using Teltetia.Gui.Controls;
using Teltetia.Gui.Controls.Alarms;
using Teltetia.Gui.Controls.DevicePanels;
using Teltetia.Gui.Controls.IO_Monitoring;
using Teltetia.Gui.Controls.LiveControl;
using Teltetia.Gui.Controls.Logging;
using Teltetia.Network.LiveControl;
using Teltetia.Network.Metering;
using Teltetia.Network.Services;
using Teltetia.Resource;

#endregion

namespace Teltetia.Gui.Dialogs
{
    public partial class BaseAmplifierDialog : HardwarePropertyViewDialog
    {
        #region Constant Data

        private const int failoverLevelLiveControlTabIndex = 3;
        private const int failoverLevelAlarmsAndLoggingTabIndex = 5;
        private const int inputChannelDspOffset = 4;
        #endregion

        #region Private Data

        private string parTypeText;
        /// <summary>
        /// While true, AssignDynamicControlValuesToCache copies nothing, so changes to the dynamics
        /// control are not written into the cached channel data.
        /// </summary>
        private bool ignoreDynamicControlChangeEvents = false;
        /// <summary>
        /// The four panel lists are created empty by both constructors.
        /// </summary>
        private List<LiveControlUnavailableControlPanel> liveControlUnavailableControlPanelList;
        private int impedanceMonitoringLiveControlUnavailableControlPanelIndex;
        private int eldLiveControlUnavailableControlPanelIndex;
        private List<DeviceOrLocalLiveControlPanel> deviceOrLocalLiveControlPanelList;
        private List<DeviceNotRespondingLiveControlPanel> deviceNotRespondingLiveControlPanelList;
        private List<TransmitLiveControlPanel> transmitLiveControlPanelList;
        /// <summary>
        /// Stays null unless PopulateControls finds a SmallAmplifier that is an E variant.
        /// UpdateChannelConfiguration reads it only under that same test.
        /// </summary>
        private List<AmplifierInputChannel> inputChannelDataSource = null;
        /// <summary>
        /// Null when the parameterless designer constructor is used, so Amplifier and the members
        /// that rely on it have nothing to work on in that case.
        /// </summary>
        private NetworkedAmplifierProcessor amplifier;
        /// <summary>
        /// The three controllers are created only by the constructor that takes an amplifier. The
        /// biquad and speaker EQ controllers both use the DSP_ROOMEQ control type.
        /// </summary>
        private LiveMeterMultiChannelController biquadEqController;
        private LiveMeterMultiChannelController dynamicsController;
        private LiveMeterMultiChannelController speakerEqController;
        /// <summary>
        /// Backs IsLineMonitoringSupported. Both constructors set it false, and while it is false
        /// every call to the impedance monitoring panel in this class is skipped.
        /// </summary>
        private bool lineMonitoringSupported;
        /// <summary>
        /// Rebuilt by PopulateControls with one entry per amplifier output channel, in the same
        /// index order as Amplifier.OutputChannels.
        /// </summary>
        protected List<AmplifierOutputChannel> outputChannelDataSource;      //< A place to store and update the data during editing on this tab
        private MeteringSink failoverMeteringSink;

        #endregion

        #region Designer Components

        protected DeviceDiagnosticPanel deviceDiagnosticPanel;
        private System.ComponentModel.IContainer components;
        protected ELDAssignmentControl eldAssignmentControl;
        private DevExpress.XtraTab.XtraTabPage eldAssignmentTabPage;
        private DevExpress.XtraNavBar.NavBarControl navBarControl;
        private DevExpress.XtraNavBar.NavBarItem navBarItem1;
        private DevExpress.XtraNavBar.NavBarItem navBarItem2;
        private DevExpress.XtraNavBar.NavBarItem navBarItem3;
        private DevExpress.XtraNavBar.NavBarItem navBarItem4;
        private DevExpress.XtraNavBar.NavBarGroup outputNavBarGroup;
        private DevExpress.XtraNavBar.NavBarItem navBarItem5;
        private DevExpress.XtraNavBar.NavBarItem navBarItem6;
        private DevExpress.XtraNavBar.NavBarItem navBarItem7;
        private DevExpress.XtraNavBar.NavBarItem navBarItem8;
        private PropertyTabPage duckerTabPage;
        private PropertyTabButton duckerTabButton;
        private PropertyTabPage filtersTabPage;
        private PropertyTabButton filtersTabButton;
        private PropertyTabPage dynamicsTabPage;
        private PropertyTabButton dynamicsTabButton;
        private PropertyTabPage speakerEqTabPage;
        private PropertyTabButton speakerEqTabButton;
        private PropertyTabPage delayTabPage;
        private PropertyTabButton delayTabButton;
        private DevExpress.XtraTab.XtraTabPage tabLevelLiveControl;
        private DeviceDspDuckerPanel duckerPanel;
        protected DeviceDspDelayPanel delayPanel;
        private LiveFloatingPointRoomEqControl biquadEqControl;
        private LiveFloatingPointSpeakerEqControl speakerEqControl;
        private LiveFloatingPointDynamicsControl dynamicsControl;
        private DevExpress.XtraTab.XtraTabPage tabFailoverLevelLiveControl;
        protected DevExpress.XtraTab.XtraTabPage tabFailoverAlarmsAndLogging;
        private DevExpress.XtraTab.XtraTabPage tabTestLiveControl;
        protected System.Windows.Forms.Label failoverStatusLabel;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private AlarmDisplay failoverAlarmDisplay;
        private LogDisplay failoverLogDisplay;
        private DeviceOutputLevelPanel outputFailoverLevelPanel;
        private DeviceAnalogInputPanel analogInputPanel;
        private System.Windows.Forms.GroupBox groupBoxControlStateSecondary;
        private MeteredIOGridControl failoverMeteredIOGridControl;
        private System.Windows.Forms.GroupBox groupBoxControlStatePrimary;
        private MeteredIOGridControl primaryMeteredIOGridControl;
        private System.Windows.Forms.Panel failoverPanel;
        private System.Windows.Forms.GroupBox powerCyclingGroupBox;
        private System.Windows.Forms.Button secondaryResetButton;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Button primaryResetButton;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Button triggerDeviceFailoverButton;
        private System.Windows.Forms.Label label22;
        private CustomBorderedPanel failoverSeparationPanel;
        private System.Windows.Forms.Label label21;
        private CustomBorderedPanel triggerDevicePanel;
        private System.Windows.Forms.GroupBox speakerEqGroupBox;
        private System.Windows.Forms.ComboBox speakerEqElementComboBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox testTabFailoverComboBox;
        private System.Windows.Forms.Button testTabFailoverChannelButton;
        private PropertyTabPage crossoverTabPage;
        private PropertyTabButton propertyTabButton2;
        private LiveFloatingPointCrossoverEqControl crossoverEqControl;
        protected DevExpress.XtraTab.XtraTabPage tabAnalogInputs;
        protected DeviceAmplifierConfigPanel configPanel;
        protected DeviceOutputLevelPanel outputLevelPanel;
        protected System.Windows.Forms.GroupBox failoverOptionsGroupBox;
        /// <summary>
        /// The channel 2 and channel 4 ground-fault boxes are shown or hidden per failover mode by
        /// SetupFailoverControls.
        /// </summary>
        protected System.Windows.Forms.CheckBox chan1GroundFaultTriggersAlarmCheckBox;
        private PropertyTabButton propertyTabButton3;
        protected System.Windows.Forms.CheckBox chan4GroundFaultTriggersAlarmCheckBox;
        protected System.Windows.Forms.CheckBox chan3GroundFaultTriggersAlarmCheckBox;
        protected System.Windows.Forms.CheckBox chan2GroundFaultTriggersAlarmCheckBox;
        protected PropertyTabPage optionsTabPage;
        protected System.Windows.Forms.GroupBox channelGroundFaultOptionsGroupBox;
        /// <summary>
        /// One radio button per failover mode. AssignFailoverRadioButton checks the one that
        /// matches the amplifier, and SetupFailoverControls decides which are visible.
        /// </summary>
        protected System.Windows.Forms.RadioButton sevenToOneRadioButton;
        protected System.Windows.Forms.RadioButton three2OneRadioButton;
        protected System.Windows.Forms.RadioButton chassisRadioButton;
        protected System.Windows.Forms.RadioButton one2OneRadioButton;
        protected System.Windows.Forms.RadioButton standAloneRadioButton;
        protected System.Windows.Forms.GroupBox generalFaultOptionsGroupBox;
        protected System.Windows.Forms.CheckBox poe1FaultTriggersAlarmCheckbox;
        protected System.Windows.Forms.CheckBox poe2FaultTriggersAlarmCheckbox;
        protected System.Windows.Forms.CheckBox aux1PowerFaultTriggersAlarmCheckBox;
        protected System.Windows.Forms.CheckBox secondaryNetworkFaultTriggersAlarmCheckbox;
        protected System.Windows.Forms.CheckBox eldTriggersFailoverFaultCheckbox;
        protected System.Windows.Forms.CheckBox psuFaultTriggersAlarmCheckBox;
        protected System.Windows.Forms.CheckBox aux2PowerFaultTriggersAlarmCheckBox;
        protected System.Windows.Forms.CheckBox stopEmergencyLossOfNetworkCheckbox;
        protected System.Windows.Forms.Panel panel1;
        protected System.Windows.Forms.Panel panelGroundFaultOptions;
        protected System.Windows.Forms.Panel panel2;
        protected DevExpress.XtraTab.XtraTabPage impedanceTabPage;
        protected DeviceImpedanceMonitoringPanel deviceImpedanceMonitoringPanel;
        protected System.Windows.Forms.CheckBox impedanceMonitoringFaultTriggersFailoverCheckBox;
        protected System.Windows.Forms.CheckBox softOverloadDetectionCheckBox;
        protected DevExpress.XtraTab.XtraTabPage diagnosticTabPage;

        #endregion

        #region Public Constructors and Destructors

        /// <summary>
        /// Constructor for use with the Designer when editing.
        /// </summary>
        public BaseAmplifierDialog()
        {
			// Designer path: no amplifier is stored and no live meter controllers are created, so
			// only the panel lists and flags are prepared.
			InitializeComponent();

            if (this.DesignMode)
                AddDiagnosticPanel();

            IsLineMonitoringSupported = false;
            liveControlUnavailableControlPanelList = new List<LiveControlUnavailableControlPanel>();
            deviceOrLocalLiveControlPanelList      = new List<DeviceOrLocalLiveControlPanel>();
            deviceNotRespondingLiveControlPanelList= new List<DeviceNotRespondingLiveControlPanel>();
            transmitLiveControlPanelList           = new List<TransmitLiveControlPanel>();
            impedanceMonitoringLiveControlUnavailableControlPanelIndex = 0;
        }

        /// <summary>
        /// Normal usage, constructor that takes an amplifier object.
        /// </summary>
        public BaseAmplifierDialog(NetworkedAmplifierProcessor amplifier)
            : base(amplifier)
        {
			// Must run before the controllers below, because they wrap biquadEqControl,
			// dynamicsControl and speakerEqControl, which are still null until the designer code
			// creates them.
			InitializeComponent();

            this.amplifier = amplifier;

            biquadEqController = new LiveMeterMultiChannelController(biquadEqControl, LiveControlType.DSP_ROOMEQ);
            dynamicsController = new LiveMeterMultiChannelController(dynamicsControl, LiveControlType.DSP_COMPLIM);
            speakerEqController = new LiveMeterMultiChannelController(speakerEqControl, LiveControlType.DSP_ROOMEQ);

            liveControlUnavailableControlPanelList = new List<LiveControlUnavailableControlPanel>();
            deviceOrLocalLiveControlPanelList      = new List<DeviceOrLocalLiveControlPanel>();
            deviceNotRespondingLiveControlPanelList= new List<DeviceNotRespondingLiveControlPanel>();
            transmitLiveControlPanelList           = new List<TransmitLiveControlPanel>();
            IsLineMonitoringSupported = false;
            impedanceMonitoringLiveControlUnavailableControlPanelIndex = 0;
            eldLiveControlUnavailableControlPanelIndex = 0;
        }

        #endregion

        #region Public Properties
        /// <summary>
        /// Virtual so a derived dialog can return a different impedance panel. Every impedance call
        /// in this class goes through this property rather than the field.
        /// </summary>
        protected virtual DeviceImpedanceMonitoringPanel ImpedanceMonitoringPanel
        {
            get { return deviceImpedanceMonitoringPanel; }
        }
        /// <summary>
        /// Getter for a variable to access the amplifier object that was passed in. 
        /// </summary>
        public NetworkedAmplifierProcessor Amplifier
        {
            get { return amplifier; }
        }

        /// <summary>
        /// Getter to determine if the 3 to 1 failover mode is selected in the UI
        /// </summary>
        public bool ChassisFailoverSelected
        {
            // Reads the amplifier, not the radio buttons: true whenever an amplifier with a
            // Secondary is attached, false when either is null.
            get { return Amplifier != null && Amplifier.Secondary != null; }
        }

        /// <summary>
        /// Getter to determine if the chassis will perform a failover or not
        /// </summary>
        public bool FailoverActive
        {
            // Read from the UI: true whenever any radio button other than standalone is checked.
            get { return standAloneRadioButton.Checked != true; }
        }
        /// <summary>
        /// Getter to retrieve the failover mode from the Amplifier object
        /// </summary>
        public DeviceTypeId FailoverAmpDeviceTypeId
        {
            get
            {
                // A default DeviceTypeId is returned when there is no amplifier or it has no
                // secondary.
                DeviceTypeId result = new DeviceTypeId();

                NetworkedAmplifierProcessor secondary = null;
                if (Amplifier != null)
                    secondary = Amplifier.Secondary;

                if (secondary != null)
                    result = secondary.GetDeviceTypeId();

                return result;
            }
        }

        //Getters for internal components
        protected NavBarControl NavBar { get { return navBarControl; } }
        protected DeviceAmplifierConfigPanel ConfigPanel { get { return configPanel; } }
        protected DeviceOutputLevelPanel OutputLevelPanel { get { return outputLevelPanel; } }
        protected DeviceOutputLevelPanel OutputFailoverLevelPanel { get { return outputFailoverLevelPanel; } }

        /// <summary>
        /// Set after construction to turn on the impedance monitoring paths in PopulateControls,
        /// UpdateChannelConfiguration and UpdateELDFailoverStatus.
        /// </summary>
        public bool IsLineMonitoringSupported
        {
            get { return lineMonitoringSupported; }
            set { lineMonitoringSupported = value; }
        }

        public string PageActiveRelayTypeText
        {
            get { return parTypeText; }
            set { parTypeText = value; }
        }
        #endregion

        #region Private Functions

        private void AddDiagnosticPanel()
        {
        }

        /// <summary>
        /// Method used to update the Test tab to reflect the current state of this amplifier
        /// </summary>
        private void UpdateTestTab()
        {
            // Takes the mode from the radio buttons, not from the amplifier, so the Test tab
            // reflects unsaved choices.
            AmplifierFailoverMode selectedFailoverMode = GetSelectedFailoverMode();

            LoadFailoverChannelCombo();

            // Disable the failover channel test when no failover channel is available
            testTabFailoverChannelButton.Enabled = (testTabFailoverComboBox.SelectedItem != null);
            // The channel combo is enabled exactly when its test button is, which requires the
            // freshly loaded combo to have a selected item.
            testTabFailoverComboBox.Enabled = testTabFailoverChannelButton.Enabled;
            // Triggering device failover and resetting the secondary are possible only in Chassis
            // mode.
            triggerDeviceFailoverButton.Enabled = (selectedFailoverMode == AmplifierFailoverMode.Chassis);
            secondaryResetButton.Enabled = (selectedFailoverMode == AmplifierFailoverMode.Chassis);

            // The resource key is "Id" plus the mode's enum name; for example, One2One looks up
            // "IdOne2One", and the text from the IdFailover resource follows it after a space.
            label21.Text = string.Format("{0} {1}", Resources.ResourceManager.GetString("Id"+selectedFailoverMode.ToString()), Resources.IdFailover);
        }

        /// <summary>
        /// Method used to configure the Failover tab controls based on the current failover settings.
        /// </summary>
        protected virtual void SetupFailoverControls()
        {
            AmplifierFailoverMode selectedFailoverMode = GetSelectedFailoverMode();

            // The per-channel failover column in the config grid is hidden for Chassis and
            // Standalone and shown for every other mode.
            this.configPanel.FailoverColumn.Visible = (selectedFailoverMode != AmplifierFailoverMode.Chassis &&
                                                       selectedFailoverMode != AmplifierFailoverMode.Standalone);

            // Here the amplifier's stored mode is used, not the selected one: a device already in
            // Chassis mode shows only the chassis radio button and cannot be switched to
            // standalone.
            bool deviceInFormalFailoverMode = (this.amplifier.FailoverMode == AmplifierFailoverMode.Chassis);
            standAloneRadioButton.Enabled = !(this.amplifier.FailoverMode == AmplifierFailoverMode.Chassis);
            one2OneRadioButton.Visible = !deviceInFormalFailoverMode;
            // Three-to-one and seven-to-one are offered only outside Chassis mode and only for the
            // VA8600 device type.
            three2OneRadioButton.Visible = (deviceInFormalFailoverMode == false && (this.amplifier.DeviceType == Teltetia.Devices.DeviceType.VA8600 || this.amplifier.DeviceType == Teltetia.Devices.DeviceType.VA8600));
            sevenToOneRadioButton.Visible = (deviceInFormalFailoverMode == false && this.amplifier.DeviceType == Teltetia.Devices.DeviceType.VA8600);
            chassisRadioButton.Visible = deviceInFormalFailoverMode;

            // Captures the previous enabled state. A box that goes from disabled to enabled is
            // checked by default, a disabled box is cleared, and a box that stays enabled keeps
            // the user's value. Example: switching from Standalone to One2One enables the box and
            // checks it.
            bool turnOnCheckBoxes = !this.eldTriggersFailoverFaultCheckbox.Enabled; // if enabled goes from false to true, 
            this.eldTriggersFailoverFaultCheckbox.Enabled = (selectedFailoverMode != AmplifierFailoverMode.Standalone);
            if (!this.eldTriggersFailoverFaultCheckbox.Enabled)
                this.eldTriggersFailoverFaultCheckbox.Checked = false;
            else
            if (turnOnCheckBoxes)
                this.eldTriggersFailoverFaultCheckbox.Checked = true;


            // Same default rule as the ELD box above, applied to the impedance monitoring failover
            // box.
            turnOnCheckBoxes = !this.impedanceMonitoringFaultTriggersFailoverCheckBox.Enabled; // if enabled goes from false to true, 
            this.impedanceMonitoringFaultTriggersFailoverCheckBox.Enabled = (selectedFailoverMode != AmplifierFailoverMode.Standalone);
            if (!this.impedanceMonitoringFaultTriggersFailoverCheckBox.Enabled)
                this.impedanceMonitoringFaultTriggersFailoverCheckBox.Checked = false;
            else
            if (turnOnCheckBoxes)
                this.impedanceMonitoringFaultTriggersFailoverCheckBox.Checked = true;


            // One2One hides the channel 2 and 4 ground-fault boxes, and Three2One hides only
            // channel 4. Every other mode shows channel 2, and shows channel 4 only on a VA8600.
            switch (selectedFailoverMode)
            {
                case AmplifierFailoverMode.One2One:
                    chan2GroundFaultTriggersAlarmCheckBox.Visible = false;
                    chan4GroundFaultTriggersAlarmCheckBox.Visible = false;
                    break;

                case AmplifierFailoverMode.Three2One:
                    chan2GroundFaultTriggersAlarmCheckBox.Visible = true;
                    chan4GroundFaultTriggersAlarmCheckBox.Visible = false;
                    break;

                default:
                    chan2GroundFaultTriggersAlarmCheckBox.Visible = true;
                    chan4GroundFaultTriggersAlarmCheckBox.Visible = (this.amplifier.DeviceType == Teltetia.Devices.DeviceType.VA8600);
                    break;
            }
        }

        /// <summary>
        /// Method used to update the ELD, PLD status of ELD on the tabs to reflect this amplifier's failover state (used after loading parameters)
        /// </summary>
        protected void UpdateELDFailoverStatus()
        {
            // Both the impedance panel and the ELD assignment control receive the mode currently
            // selected in the UI, not the one stored on the amplifier.
            AmplifierFailoverMode SelectedFailoverMode = GetSelectedFailoverMode();

            if (IsLineMonitoringSupported == true)
            {
                // Only when NetworkService reports security as verified are the panels told to
                // show their configuration-not-matching state.
                if (NetworkService.IsSecurityVerified == true)
                {
                    this.ImpedanceMonitoringPanel.ShowConfigurationNotMatching(true);
                }

                this.ImpedanceMonitoringPanel.FailoverMode = SelectedFailoverMode;
            }

            // The ELD control is updated only if it supports PLD or ELD.
            if (this.eldAssignmentControl.SupportPLD == true || this.eldAssignmentControl.SupportELD == true)
            {
                if (NetworkService.IsSecurityVerified == true)
                {
                    this.eldAssignmentControl.ShowConfigurationNotMatching(true);
                }

                this.eldAssignmentControl.FailoverMode = SelectedFailoverMode;
            }
        }

        // Update cached channel data after bench controls are changed.
        private void AssignDynamicControlValuesToCache(int index)
        {
            // index is the zero-based output channel position in outputChannelDataSource. All six
            // compressor/limiter values are copied from the control together, or none are while
            // the ignore flag is set.
            if (!ignoreDynamicControlChangeEvents)
            {
                outputChannelDataSource[index].CompLimitRatio = dynamicsControl.Ratio;
                outputChannelDataSource[index].CompLimitAttack = dynamicsControl.AttackTime;
                outputChannelDataSource[index].CompLimitRelease = dynamicsControl.ReleaseTime;
                outputChannelDataSource[index].CompLimitThreshold = dynamicsControl.Threshold;
                outputChannelDataSource[index].CompLimitEnabled = dynamicsControl.DynamicsEnabled;
                outputChannelDataSource[index].CompLimitSoftKnee = dynamicsControl.SoftKnee;

            }
        }

        /// <summary>
        /// Function to assign UI control values to the Amplifier that is associated with this dialog.
        /// </summary>
        private void UpdateChannelConfiguration()
        {
            // The panels' SetEntityDetail calls run before the per-channel copy below.
            duckerPanel.SetEntityDetail();
            delayPanel.SetEntityDetail();
            outputLevelPanel.SetEntityDetail();
            if (IsLineMonitoringSupported == true)
            {
                this.ImpedanceMonitoringPanel.SetEntityDetail();
            }

            // Channel numbers passed to eldAssignmentControl are one-based: index 0 is channel 1,
            // index 1 is channel 2, and so on.
            for (byte i = 0; i < Amplifier.OutputChannels.Count; i++)
            {
                byte amplifierOutputChannelNumber = Convert.ToByte(i + 1);
                // Copies the edited cache entry into the live amplifier channel at the same index.
                AmplifierOutputChannel.CopyTo(outputChannelDataSource[(int)i], Amplifier.OutputChannels[i]);

                // EldCount is written for every channel, but ELDType and Pld only when the control
                // supports PLD or ELD.
                Amplifier.OutputChannels[(int)i].EldCount = this.eldAssignmentControl.GetEldCount(amplifierOutputChannelNumber);

                if (eldAssignmentControl.SupportPLD == true || eldAssignmentControl.SupportELD == true)
                {
                    Amplifier.OutputChannels[(int)i].ELDType = this.eldAssignmentControl.GetELDType(amplifierOutputChannelNumber);
                    Amplifier.OutputChannels[(int)i].Pld = this.eldAssignmentControl.GetPLD(amplifierOutputChannelNumber);
                }
            }

            // Runs after the copy loop because it copies Zone, EmergencyZone and PerformANC from
            // the channels that were just updated.
            UpdateFailoverConfiguration();

            // Input channels are written back only for an E-variant SmallAmplifier, the same case
            // in which PopulateControls built inputChannelDataSource with one entry per input
            // channel.
            SmallAmplifier smallAmplifier = Amplifier as SmallAmplifier;
            if (smallAmplifier != null && smallAmplifier.IsAnEVariant == true)
            {
                analogInputPanel.SetEntityDetail();
                for (int i = 0; i < inputChannelDataSource.Count; i++)
                {
                    AmplifierInputChannel.CopyTo(inputChannelDataSource[i], smallAmplifier.InputChannels[i]);
                }
            }
        }

        /// <summary>
        /// Update the configuration of the channel in this device to use failover 
        /// </summary>
        private void UpdateFailoverConfiguration()
        {
            // First reset the failover after looping through all the channels
            for (int i = 0; i < Amplifier.OutputChannels.Count; i++)
            {
                // Every failover link is cleared first, so a channel whose failover box was
                // unchecked loses its backup instead of keeping the old one.
                Amplifier.OutputChannels[i].FailoverChannel = null;
            }

            // When the amplifier has a secondary, its FailoverMode is left untouched and no
            // in-amplifier links are built; only the group and multiway sync below runs.
            if (ChassisFailoverSelected == false)
            {
                Amplifier.FailoverMode = GetSelectedFailoverMode();

                // Only One2One pairs channels inside this amplifier. The other modes store the
                // mode without creating any channel links here.
                if (Amplifier.FailoverMode == AmplifierFailoverMode.One2One)
                {
                    for (Int32 i = 0; i < Amplifier.OutputChannels.Count; i++)
                    {
                        // Row i must be a failover row and row i-1's failover box must be checked.
                        // Example: if index 1 is a failover row and index 0 is checked, channel 1
                        // (index 0) gets channel 2 (index 1) as its FailoverChannel.
                        if (this.configPanel.IsFailoverRow(i) && this.configPanel.GetFailoverCheckBoxValue(i - 1))
                        {
                            Amplifier.OutputChannels[i-1].FailoverChannel = Amplifier.OutputChannels[i];

                            // The backup channel takes on the primary's zone, emergency zone,
                            // PerformANC and LocalCobraNetInputEnabled values.
                            Amplifier.OutputChannels[i-1].FailoverChannel.Zone = Amplifier.OutputChannels[i-1].Zone;
                            Amplifier.OutputChannels[i-1].FailoverChannel.EmergencyZone = Amplifier.OutputChannels[i-1].EmergencyZone;
                            Amplifier.OutputChannels[i-1].FailoverChannel.PerformANC = Amplifier.OutputChannels[i-1].PerformANC;
                            Amplifier.OutputChannels[i-1].FailoverChannel.LocalCobraNetInputEnabled = Amplifier.OutputChannels[i-1].LocalCobraNetInputEnabled;
                        }
                    }
                }
            }

            // Runs in every mode, including when the chassis branch above was skipped.
            EnsureAllGroupsAndMultiwaysHaveTheSameAssignments();
        }

        /// <summary>
        /// Scans the config panel's rows that are not failover rows and have their failover box
        /// checked, and returns the first non-null Zone found there. It returns null when no such
        /// row has a zone.
        /// </summary>
        private Zone FindFirstPrimaryChannelZone()
        {
            Zone zone = null;

            for (int i = 0; i < Amplifier.OutputChannels.Count; i++)
            {
                if (this.configPanel.IsFailoverRow(i) == false)
                    if (this.configPanel.GetFailoverCheckBoxValue(i) == true)
                        if (this.configPanel.DataSource[i].Zone != null)
                        {
                            zone = this.configPanel.DataSource[i].Zone;
                            break;
                        }
            }

            return zone;
        }

        /// <summary>
        /// Same scan as FindFirstPrimaryChannelZone, but it returns the first non-null
        /// EmergencyZone.
        /// </summary>
        private EmergencyZone FindFirstPrimaryChannelEmergencyZone()
        {
            EmergencyZone emergencyZone = null;

            for (int i = 0; i < Amplifier.OutputChannels.Count; i++)
            {
                if (this.configPanel.IsFailoverRow(i) == false)
                    if (this.configPanel.GetFailoverCheckBoxValue(i) == true)
                        if (this.configPanel.DataSource[i].EmergencyZone != null)
                        {
                            emergencyZone = this.configPanel.DataSource[i].EmergencyZone;
                            break;
                        }
            }

            return emergencyZone;
        }

        private void EnsureAllGroupsAndMultiwaysHaveTheSameAssignments()
        {
            // Records each group or multiway type already handled, so its values are spread only
            // once, taken from its lowest-indexed member.
            List<AudioOutputChannelTypes> uniqueChannelList = new List<AudioOutputChannelTypes>();
            for (int i = 0; i < Amplifier.OutputChannels.Count; i++)   // for-each output channel
            {
                AudioOutputChannelTypes channelType = Amplifier.OutputChannels[i].OutputChannelType;

                DeviceAudioOutputChannel changedAmpOutputChannel = Amplifier.OutputChannels[i];

                // Plain Channel outputs are never synced. Only the first channel of each other
                // type triggers the copy.
                if (channelType != AudioOutputChannelTypes.Channel && uniqueChannelList.Contains(channelType) == false)
                {
                    uniqueChannelList.Add(channelType);

                    // See if there are any other channels of the same group/multiway type and set the zone assignments
                    // equal to whatever the first one of this type was set to.
                    List<int> channels = this.configPanel.GetChannelNumbersForGroupOrMultiway(channelType);
                    for (int j = 0; j < channels.Count; j++)
                    {
                        // The config panel returns one-based channel numbers, so 1 is subtracted
                        // to get the list index.
                        int matchingChannel = channels[j] - 1;

                        if (matchingChannel != i)
                        {
                            // Example: if channels 2 and 4 share a multiway type, index 1 is met
                            // first, so its Zone, EmergencyZone and PerformANC are copied to index
                            // 3.
                            Amplifier.OutputChannels[matchingChannel].Zone = changedAmpOutputChannel.Zone;
                            Amplifier.OutputChannels[matchingChannel].EmergencyZone = changedAmpOutputChannel.EmergencyZone;
                            Amplifier.OutputChannels[matchingChannel].PerformANC = changedAmpOutputChannel.PerformANC;
                        }
                    }
                }
            }

            // Clear the zone assignments of channels that no ANC program source uses.
            List<int> zoneAssignedOutputChannelNumbers = new List<int>();
            // Gathers the channel numbers of every output channel that appears in any program
            // source the manager generates for this amplifier.
            foreach (ANCProgramSource ancProgramSource in NetworkedAmplifierProcessorManager.GenerateANCProgramSourceListForNetworkedAmplifierProcessor(Amplifier))
            {
                foreach (DeviceAudioOutputChannel outputChannel in ancProgramSource.OutputChannels)
                {
                    zoneAssignedOutputChannelNumbers.Add(outputChannel.ChannelNumber);
                }
            }

            // Channels are matched by ChannelNumber, not by list index.
            foreach (DeviceAudioOutputChannel outputChannel in Amplifier.OutputChannels)
            {
                if (zoneAssignedOutputChannelNumbers.Contains(outputChannel.ChannelNumber) == false)
                {
                    // This runs after the group sync, so it can also clear values that were just
                    // copied to a group member no program source uses.
                    outputChannel.Zone = null;
                    outputChannel.EmergencyZone = null;
                    outputChannel.PerformANC = false;
                }
            }
        }

        /// <summary>
        /// Method to gather and return the input channel data of the given amplifier.
        /// </summary>
        private List<AmplifierInputChannel> GetAmplifierInputChannels(SmallAmplifier emergencyAmplifier)
        {
            List<AmplifierInputChannel> result = new List<AmplifierInputChannel>();

            // Convert each input channel of the amplifier
            for (int i = 0; i < emergencyAmplifier.InputChannels.Count; i++)
            {
                // One converted entry per input channel, in the amplifier's order.
                // UpdateChannelConfiguration relies on this order when it copies entry i back to
                // InputChannels[i].
                AmplifierInputChannel item = AmplifierInputChannel.ConvertFrom(emergencyAmplifier.InputChannels[i]);
                result.Add(item);
            }

            return result;
        }
        /// <summary>
        /// True as soon as any cached output channel has a nonzero ParmPriority, and false for an
        /// empty list. It needs PopulateControls to have built the list first.
        /// </summary>
        private bool AnyParmPrioritySelected()
        {
            foreach (AmplifierOutputChannel outputChannel in outputChannelDataSource)
            {
                if (outputChannel.ParmPriority != 0)
                    return true;
            }
            return false;
        }
        /// <summary>
        /// index is a zero-based output channel. For a multiway channel, the element combo lists
        /// the cached data of every member of that multiway by its ClusterElement. Otherwise the
        /// combo is unbound and its group box hidden.
        /// </summary>
        private void PopulateSpeakerEqMultiwayControls(int index)
        {
            AudioOutputChannelTypes channelType = ConfigPanel.GetOutputChannelType(index);

            if (ConfigPanel.IsMultiwayChannel(channelType))
            {
                List<int> channels = ConfigPanel.GetChannelNumbersForGroupOrMultiway(channelType);
                List<AmplifierOutputChannel> channelList = new List<AmplifierOutputChannel>();
                for (int i = 0; i < channels.Count; i++)
                {
                    // Channel numbers from the config panel are one-based and are turned into
                    // zero-based cache indexes.
                    int matchingChannel = channels[i] - 1;
                    channelList.Add(outputChannelDataSource[matchingChannel]);
                }

                speakerEqElementComboBox.DisplayMember = "ClusterElement";
                speakerEqElementComboBox.DataSource = channelList;
                speakerEqGroupBox.Visible = true;
            }
            else
            {
                speakerEqElementComboBox.DataSource = null;
                speakerEqGroupBox.Visible = false;
            }
        }
        private void PopulateControls()
        {
            // The failover radio button is set from the amplifier's stored mode before any panel
            // is bound.
            AssignFailoverRadioButton(amplifier.FailoverMode);
            // set up the output channel data
            outputChannelDataSource = new List<AmplifierOutputChannel>();
            for (int channelNumber = 0; channelNumber < Amplifier.OutputChannels.Count; channelNumber++)
            {
                AmplifierOutputChannel item = AmplifierOutputChannel.ConvertFrom(Amplifier.OutputChannels[channelNumber]);

                outputChannelDataSource.Add(item);
            }

            // The same list instance is handed to every panel below. The config panel also
            // receives the stored failover mode and the device type id.
            configPanel.SetControlDetail(Amplifier.World, Amplifier.GetDeviceTypeId(), outputChannelDataSource, Amplifier.FailoverMode);
            outputLevelPanel.SetControlDetail(Amplifier.World, outputChannelDataSource);
            outputFailoverLevelPanel.SetControlDetail(Amplifier.World, outputChannelDataSource);
            duckerPanel.SetControlDetail(outputChannelDataSource);
            delayPanel.SetControlDetail(outputChannelDataSource);
            // The impedance panel is bound, and given the stored mode, only when line monitoring
            // is supported.
            if (IsLineMonitoringSupported == true)
            {
                ImpedanceMonitoringPanel.SetControlDetail(outputChannelDataSource, amplifier);
                ImpedanceMonitoringPanel.FailoverMode = amplifier.FailoverMode;
            }

            SmallAmplifier smallAmplifier = Amplifier as SmallAmplifier;
            // Input channels are cached and bound only for an E-variant SmallAmplifier; otherwise
            // inputChannelDataSource keeps its previous value.
            if (smallAmplifier != null && smallAmplifier.IsAnEVariant)
            {
                this.inputChannelDataSource = GetAmplifierInputChannels(smallAmplifier);
                analogInputPanel.SetControlDetail(inputChannelDataSource);
            }
        }

        private void AssignFailoverRadioButton(AmplifierFailoverMode failoverMode)
        {
            // Standalone and any mode without its own case fall through to the standalone radio
            // button.
            switch (failoverMode)
            {
                case AmplifierFailoverMode.One2One:
                    this.one2OneRadioButton.Checked = true;
                    break;
                case AmplifierFailoverMode.Chassis:
                    this.chassisRadioButton.Checked = true;
                    break;
                case AmplifierFailoverMode.Three2One:
                    this.three2OneRadioButton.Checked = true;
                    break;
                case AmplifierFailoverMode.Seven2One:
                    this.sevenToOneRadioButton.Checked = true;
                    break;
                default:
                    standAloneRadioButton.Checked = true;
                    break;
            }
        }
        #endregion
    }
}
