/*
 * Edits one TTS1 entity in a tabbed property dialog. SetFormDetail copies the entity's control IP
 * address and nurse-call settings into the controls, and the UI handlers keep dependent controls
 * consistent and set ConfigModified. ValidateFormDetails gathers every problem into one message
 * window, and SetEntityDetail writes the controls back. The entity passed to the constructor is
 * held in tts1, and layout, loading, validation and the troubleshooting check all read it.
 * AddEventHandlers subscribes to static observer, network and device events, which forward
 * universe changes to the nurse-call control or re-evaluate the troubleshooting tab, and
 * RemoveEventHandlers undoes each subscription.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Ports;
using System.Net;
using System.Windows.Forms;
using Teltetia.Core;
using Teltetia.Core.Xml;
using Teltetia.Devices;
using Teltetia.Gui.Controls;
using Teltetia.Gui.Controls.LiveControl;
using Teltetia.Gui.Controls.NurseCall;
using Teltetia.Gui.Services;
using Teltetia.Network.Services;
using Teltetia.Win32Controls;

namespace Teltetia.Gui.Dialogs
{
    /// <summary>
    /// This is the property dialog for a TTS1. It edits the device's control IP address and its
    /// nurse-call serial link, protocol options, default voice and groups. It also shows a
    /// troubleshooting tab while the device is online and in sync.
    /// </summary>
    public class TTS1PropertyDialog : HardwarePropertyViewDialog
    {
        /// <summary>
        /// The entity being edited. It is read by LayoutForm, SetFormDetail, SetEntityDetail, both
        /// IP conflict checks and DisplayTroubleShootingInterface, and stays null when the
        /// parameterless constructor is used.
        /// </summary>
        private TTS1 tts1;
        /// <summary>
        /// Created in LayoutForm rather than in InitializeComponent, then placed on the
        /// troubleshooting tab in front of the troubleshooting interface.
        /// </summary>
        private DeviceNotRespondingLiveControlPanel deviceNotRespondingTroubleShootingInterface;
        private System.ComponentModel.IContainer components;
        private Teltetia.Gui.Base.PropertyTabButton propertyTabButton3;
        private Teltetia.Gui.Base.PropertyTabButton propertyTabButton4;
        private Teltetia.Gui.Base.PropertyTabButton propertyTabButton5;
        private System.Windows.Forms.GroupBox _configGroupBox;
        private System.Windows.Forms.Label label12;
        private Teltetia.Win32Controls.IPAddressControl ipAddressIPAddressControl;
        private System.Windows.Forms.Label ipAddressLabel;
        private Teltetia.Gui.Base.PropertyTabPage ptpNurseCall;
        private Teltetia.Gui.Base.PropertyTabButton ptbNurseCall;
        private Teltetia.Gui.Controls.NurseCallControl uxpNurseCallControl;
        private DevExpress.XtraTab.XtraTabPage tabNursecallTroubleShootingInterface;
        private System.Windows.Forms.GroupBox uxpNurseCallProtocolOptions;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.GroupBox uxpNurseCallOptions;
        private System.Windows.Forms.ComboBox uxpNurseCallProtocol;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox uxpFlowControl;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox uxpDataBits;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox uxpParity;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox uxpStopBits;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox uxpBaudRate;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox uxpDtrEnable;
        private System.Windows.Forms.CheckBox uxpRtsEnable;
        private Teltetia.Gui.Controls.NurseCall.NurseCallTroubleShootingInterface uxpNurseCallTroubleShootingInterface;
        private System.Windows.Forms.ComboBox uxpDefaultVoice;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox uxpTapLegacyMode;
        private System.Windows.Forms.CheckBox uxpNurseCallEnabled;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        private Teltetia.Gui.Base.GradientPanel panelNurseCallDisabled;
        private System.Windows.Forms.Label labelNurseCallDisabledDescription;
        private System.Windows.Forms.Label labelNurseCallDisabled;
        private System.Windows.Forms.NumericUpDown nurseCallProtocolOptionsFieldWidth;
        private System.Windows.Forms.CheckBox uxpNurseCallPassiveMode;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.GroupBox uxpNurseCallSerialPortOptions;
        private System.Windows.Forms.CheckBox uxpHeartBeatEnabled;

        /// <summary>
        /// Builds only the controls. tts1 stays null, so the methods that read it need the
        /// constructor that takes a TTS1.
        /// </summary>
        public TTS1PropertyDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// tts1 is stored after InitializeComponent, and the layout and field methods rely on it
        /// being set.
        /// </summary>
        public TTS1PropertyDialog(TTS1 tts1) : base(tts1)
        {
            InitializeComponent();
            this.tts1 = tts1;
            // Replaces the placeholder help keyword that InitializeComponent sets on the form.
            helpProvider.SetHelpKeyword(this, "TTS-1");
            
            Icon = ImageService.GetIcon("TTS1_32.ico");
            // Gives the dialog the same system control color that InitializeComponent gives the
            // tab pages.
            this.BackColor = SystemColors.Control; ;
        }

        #region Dialog Properties
        /// <summary>
        /// Runs the base layout first and then adjusts the General page, the title and the
        /// troubleshooting tab. The base class's own layout is not repeated here.
        /// </summary>
        protected override void LayoutForm()
        {
            base.LayoutForm();
            propertyTabPage1.NavTextId = Teltetia.Resource.Resources.IdGeneralMenu;
            propertyTabPage1.NavIconId = ImageService.GetBitmap24x24("general24.bmp");

            // Builds the title as the device name, a dash and the resource title. For example, a
            // device named Lobby gives "Lobby - " followed by the config title text.
            Text = string.Format("{0} - {1}", tts1.Name, Teltetia.Resource.Resources.IdTTSConfigTitle);
            // TTS1 has no audio live-control page, so that tab is hidden.
            HideAudioLiveControlTab();

            // Nurse call troubleshooting interface panel
            deviceNotRespondingTroubleShootingInterface = new DeviceNotRespondingLiveControlPanel();
            // The panel starts hidden. The troubleshooting interface receives it through
            // LayoutControl and decides when it shows.
            deviceNotRespondingTroubleShootingInterface.Visible = false;
            // Fill docking lets the panel cover the whole troubleshooting tab, in the same space
            // as the docked troubleshooting interface.
            deviceNotRespondingTroubleShootingInterface.Dock = DockStyle.Fill;
            deviceNotRespondingTroubleShootingInterface.Padding = new Padding(3,3,3,3);
            deviceNotRespondingTroubleShootingInterface.UseLocalLinkLabel.Visible = false;
            tabNursecallTroubleShootingInterface.Controls.Add(deviceNotRespondingTroubleShootingInterface);
            // BringToFront puts the panel above the interface, which the designer added to the
            // same tab, so the panel covers it whenever it is visible.
            deviceNotRespondingTroubleShootingInterface.BringToFront();
            // Called only after the panel is on the tab and docked, so the interface is given a
            // panel that is already placed.
            uxpNurseCallTroubleShootingInterface.LayoutControl(deviceNotRespondingTroubleShootingInterface);
        }
        #endregion

        #region Dialog Fields

        /// <summary>
        /// The address is stored as a new IPAddress built from the control's bytes, so the entity
        /// never shares an instance with the control.
        /// </summary>
        public override void SetEntityDetail()
        {
            base.SetEntityDetail();
            // The base class saves its fields first, and then the address and nurse-call settings
            // are copied from the controls.
            tts1.PrimaryIPAddress = new IPAddress(ipAddressIPAddressControl.GetAddressBytes());
            // SaveNurseCall reads every combo box's SelectedItem, so it relies on SetFormDetail
            // having filled those combos.
            SaveNurseCall(tts1);
        }

        public override void SetFormDetail()
        {
            base.SetFormDetail();
            // The stored address is shown through its bytes, the same form that SetEntityDetail
            // and the validators read back.
            ipAddressIPAddressControl.SetAddressBytes(tts1.PrimaryIPAddress.GetAddressBytes());
            // SetupNurseCall changes checkboxes and selections, and their handlers set
            // ConfigModified, which is why the flag is cleared at the end of this method.
            SetupNurseCall(tts1);
            ResourceService.SetResourceStrings(this);
            // Filling the controls above fires their changed handlers and sets ConfigModified. It
            // is reset here, last, so a freshly loaded form does not count as edited.
            ConfigModified = false;
        } 
        #endregion

        #region Event Handlers

        /// <summary>
        /// Every subscription here is to a static event. The services keep a reference to this
        /// dialog until RemoveEventHandlers runs the matching removals.
        /// </summary>
        protected override void AddEventHandlers()
        {
            base.AddEventHandlers();
            Teltetia.BusinessLayer.ObserverService.UniverseUpdated +=
                new EventHandler<Teltetia.BusinessLayer.UniverseEntityEventArgs>(OnObserverServiceUniverseUpdated);
            Teltetia.BusinessLayer.ObserverService.WorldUpdated +=
                new EventHandler<Teltetia.BusinessLayer.WorldEventArgs>(OnObserverServiceWorldUpdated);
            Teltetia.BusinessLayer.ObserverService.ZoneAdded +=
                new EventHandler<Teltetia.BusinessLayer.ZoneEventArgs>(OnObserverServiceZoneAdded);
            Teltetia.BusinessLayer.ObserverService.ZoneUpdated +=
                new EventHandler<Teltetia.BusinessLayer.ZoneEventArgs>(OnObserverServiceZoneUpdated);
            Teltetia.BusinessLayer.ObserverService.ZoneDeleted +=
                new EventHandler<Teltetia.BusinessLayer.ZoneEventArgs>(OnObserverServiceZoneDeleted);
            Teltetia.BusinessLayer.ObserverService.PageCodeAdded +=
                new EventHandler<Teltetia.BusinessLayer.PageCodeEventArgs>(OnObserverServicePageCodeAdded);
            Teltetia.BusinessLayer.ObserverService.PageCodeUpdated +=
                new EventHandler<Teltetia.BusinessLayer.PageCodeEventArgs>(OnObserverServicePageCodeUpdated);
            Teltetia.BusinessLayer.ObserverService.PageCodeDeleted +=
                new EventHandler<Teltetia.BusinessLayer.PageCodeEventArgs>(OnObserverServicePageCodeDeleted);
            Teltetia.Network.Services.NetworkService.NetworkTakenOffline +=
                new EventHandler(NetworkService_NetworkTakenOffline);
            // Subscribed as a method group. The removal below uses the same method on the same
            // instance, which compares equal.
            Teltetia.Network.Services.DeviceService.DeviceStatusUpdated += DeviceService_DeviceStatusUpdated;
            Teltetia.Network.Services.DeviceService.DeviceNetworkStateChanged +=
                new Teltetia.Network.Services.DeviceNetworkStateChangedHandler(DeviceService_DeviceNetworkStateChanged);
        }

        protected override void RemoveEventHandlers()
        {
            base.RemoveEventHandlers();
            // The nurse-call control's own subscriptions are released along with this dialog's.
            uxpNurseCallControl.ReleaseEventHandlers();
            // Removing with a newly created delegate still works, because delegate equality
            // compares the target and the method, not the delegate instance.
            Teltetia.BusinessLayer.ObserverService.UniverseUpdated -=
                new EventHandler<Teltetia.BusinessLayer.UniverseEntityEventArgs>(OnObserverServiceUniverseUpdated);
            Teltetia.BusinessLayer.ObserverService.WorldUpdated -=
                new EventHandler<Teltetia.BusinessLayer.WorldEventArgs>(OnObserverServiceWorldUpdated);
            Teltetia.BusinessLayer.ObserverService.ZoneAdded -=
                new EventHandler<Teltetia.BusinessLayer.ZoneEventArgs>(OnObserverServiceZoneAdded);
            Teltetia.BusinessLayer.ObserverService.ZoneUpdated -=
                new EventHandler<Teltetia.BusinessLayer.ZoneEventArgs>(OnObserverServiceZoneUpdated);
            Teltetia.BusinessLayer.ObserverService.ZoneDeleted -=
                new EventHandler<Teltetia.BusinessLayer.ZoneEventArgs>(OnObserverServiceZoneDeleted);
            Teltetia.BusinessLayer.ObserverService.PageCodeAdded -=
                new EventHandler<Teltetia.BusinessLayer.PageCodeEventArgs>(OnObserverServicePageCodeAdded);
            Teltetia.BusinessLayer.ObserverService.PageCodeUpdated -=
                new EventHandler<Teltetia.BusinessLayer.PageCodeEventArgs>(OnObserverServicePageCodeUpdated);
            Teltetia.BusinessLayer.ObserverService.PageCodeDeleted -=
                new EventHandler<Teltetia.BusinessLayer.PageCodeEventArgs>(OnObserverServicePageCodeDeleted);
            Teltetia.Network.Services.NetworkService.NetworkTakenOffline -=
                new EventHandler(NetworkService_NetworkTakenOffline);
            Teltetia.Network.Services.DeviceService.DeviceStatusUpdated -= DeviceService_DeviceStatusUpdated;
            Teltetia.Network.Services.DeviceService.DeviceNetworkStateChanged -=
                new Teltetia.Network.Services.DeviceNetworkStateChangedHandler(DeviceService_DeviceNetworkStateChanged);
        }

        private void DeviceService_DeviceStatusUpdated(DeviceStatusEventArgs e)
        {
            // Only the device type id is compared here. The network-state handler below also
            // checks the world.
            if (e.Device == tts1.GetDeviceTypeId())
            {
                // The tab is re-evaluated from the current service state. Nothing in the event
                // args besides the device id is used.
                DisplayTroubleShootingInterface();
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // Release message queue controls
            uxpNurseCallTroubleShootingInterface.Disconnect();
        }

        /// <summary>
        /// Every problem is collected into one message window. Returning false keeps the dialog
        /// open.
        /// </summary>
        protected override bool ValidateFormDetails()
        {
            // isValid becomes false only when at least one message was collected. The list starts
            // empty, so a form with no problems returns true without showing a window.
            var isValid = true;
            var validationMessages = new List<string>();

            // Error if invalid IP address
            var ipAddressValidationError = Teltetia.Gui.Config.ValidationToolIPAddressIsValid.Validate(new IPAddress(ipAddressIPAddressControl.GetAddressBytes()));

            // Validate returns null for an acceptable address and a message otherwise. A bad
            // address still goes on to the conflict checks below.
            if (ipAddressValidationError != null)
            {
                validationMessages.Add(ipAddressValidationError);
            }

            // Error if a TTS1 tries to use an IP already assigned to an MS1
            if (IsTTS1IPAlreadyInUseByAnMS1())
            {
                // Because of the else below, at most one of the two conflict messages is added. An
                // MS1 conflict hides a TTS1 conflict on the same address.
                validationMessages.Add(Teltetia.Resource.Resources.IdMS1ExistsInAnotherWorld);
            }

            // Error if there are 2 TTS1's in the same World with the same IP
            else if (IsTTS1IPAlreadyInUseByAnotherTTS1())
            {
                validationMessages.Add(Teltetia.Resource.Resources.IdTTS1ExistsInAnotherWorld);
            }

            // Nurse call validation
            if (uxpNurseCallEnabled.Checked)
            {
                // Notify if the protocol is set to passive mode, but the TTS1 is set for flow control where CTS/RTS is used.
                if (uxpNurseCallPassiveMode.Checked && uxpFlowControl.SelectedIndex != 0)
                {
                    // Index 0 is the first flow-control item. SetupNurseCall's index lookup treats
                    // the items as Handshake in Enum.GetValues order, where None comes first. For
                    // example, passive mode with XOnXOff at index 1 adds this message.
                    validationMessages.Add(Teltetia.Resource.Resources.IdNurseCallPassiveModeAndFlowControlMismatch);
                }

                // The nurse-call control's checks run only while nurse call is enabled. A disabled
                // nurse call is saved without being validated.
                validationMessages.AddRange(uxpNurseCallControl.ValidateFormDetails());
            }

            // Handle any validation messages
            if (validationMessages.Count > 0)
            {
                // ShowDialog is modal, so the messages are read and the window is closed before
                // false is returned.
                var val = new FormValidationWindow(validationMessages);
                val.ShowDialog();
                isValid = false;
            }

            return isValid;
        }

        // The network has been verified
        protected override void NetworkSecurityVerified()
        {
            base.NetworkSecurityVerified();
            // Once the network is verified, the tab is shown or hidden from the device's disabled
            // and sync state.
            DisplayTroubleShootingInterface();
        }

        protected override void NetworkServiceRestricted()
        {
            base.NetworkServiceRestricted();
            // The tab is hidden and its connection dropped whenever network service is restricted.
            tabNursecallTroubleShootingInterface.PageVisible = false;
            uxpNurseCallTroubleShootingInterface.Disconnect();
        }

        private void NetworkService_NetworkTakenOffline(object sender, EventArgs e)
        {
            // Any network going offline hides the tab and drops the troubleshooting connection,
            // whatever device is involved.
            tabNursecallTroubleShootingInterface.PageVisible = false;
            uxpNurseCallTroubleShootingInterface.Disconnect();
        }

        private void DeviceService_DeviceNetworkStateChanged(byte world, DeviceTypeId device, bool isOnline)
        {
            // Only transitions to online are handled here. Going offline hides the tab through the
            // NetworkTakenOffline and restricted handlers.
            if (isOnline && device == tts1.GetDeviceTypeId() && WorldId == world)
            {
                DisplayTroubleShootingInterface();
            }
        }
        #endregion

        #region Nurse Call Functions

        /// <summary>
        /// Fills every nurse-call control from tts. Combo items are added here, not in
        /// InitializeComponent, so the combos are empty until this runs. Setting Checked,
        /// SelectedIndex and Value fires the changed handlers, so the loading order below matters.
        /// </summary>
        public void SetupNurseCall(TTS1 tts)
        {
            // If this changes the box, OnNurseCallEnabledCheckedChanged enables the option groups.
            // For a TTS2 it may also check the heart-beat box, and the next line then overwrites
            // that with the stored value.
            uxpNurseCallEnabled.Checked = tts.NurseCallEnabled;
            uxpHeartBeatEnabled.Checked = tts.HeartBeatEnabled;

            // Baud Rate
            uxpBaudRate.Items.AddRange(EnumComboBoxItem<BaudRate>.GetComboBoxArray());
            // The index is looked up in Enum.GetValues order. It only picks the matching item
            // while the combo items are added in that same order. IndexOf gives -1 when the stored
            // value is not in the enum, and that leaves the combo with no selection.
            uxpBaudRate.SelectedIndex =
                new List<BaudRate>((BaudRate[])Enum.GetValues(typeof(BaudRate))).IndexOf(tts.NurseCallCommunicationsSettings.BaudRate);

            // Stop bits
            uxpStopBits.Items.Add(new EnumComboBoxItem<StopBits>(StopBits.One));
            uxpStopBits.Items.Add(new EnumComboBoxItem<StopBits>(StopBits.Two));
            // Only One and Two are offered. Any other stored StopBits value is shown as One and is
            // saved back as One.
            uxpStopBits.SelectedIndex = 0;
            if (tts.NurseCallCommunicationsSettings.StopBits == StopBits.Two)
            {
                uxpStopBits.SelectedIndex = 1;
            }

            // Parity
            uxpParity.Items.AddRange(EnumComboBoxItem<System.IO.Ports.Parity>.GetComboBoxArray());
            // Uses the same index lookup as the baud rate. Parity's Enum.GetValues order is None,
            // Odd, Even, Mark, Space, so a stored Parity.Even selects index 2.
            uxpParity.SelectedIndex =
                new List<Parity>((Parity[])Enum.GetValues(typeof(Parity))).IndexOf(tts.NurseCallCommunicationsSettings.Parity);

            // Data Bits
            uxpDataBits.Items.AddRange(EnumComboBoxItem<DataBits>.GetComboBoxArray());
            // Uses the same lookup for DataBits, so a value that is not in that enum leaves the
            // combo with no selection.
            uxpDataBits.SelectedIndex =
                new List<DataBits>((DataBits[])Enum.GetValues(typeof(DataBits))).IndexOf(tts.NurseCallCommunicationsSettings.DataBits);

            // RTS and DTR Enable
            uxpRtsEnable.Checked = tts.NurseCallCommunicationsSettings.RtsEnable;
            uxpDtrEnable.Checked = tts.NurseCallCommunicationsSettings.DtrEnable;
            // Loaded after the heart-beat box. A stored passive mode of true fires
            // OnActiveNurseCallModeCheckedChanged, which clears and locks the heart-beat box even
            // if HeartBeatEnabled was stored as true.
            uxpNurseCallPassiveMode.Checked = tts.NurseCallCommunicationsSettings.PassiveModeEnable;

            // Flow Control
            uxpFlowControl.Items.AddRange(EnumComboBoxItem<Handshake>.GetComboBoxArray());
            // Setting the index fires OnFlowControlChanged. A stored RequestToSend, at index 2,
            // clears and disables the RTS box loaded above, even when RtsEnable was stored as
            // true.
            uxpFlowControl.SelectedIndex =
                new List<Handshake>((Handshake[])Enum.GetValues(typeof(Handshake))).IndexOf(tts.NurseCallCommunicationsSettings.FlowControl);

            // Protocol Options
            uxpTapLegacyMode.Checked = tts.NurseCallCommunicationsSettings.RaulandLegacyMode;
            // The NumericUpDown range is 1 to 5. A stored width outside that range makes this
            // assignment throw ArgumentOutOfRangeException.
            nurseCallProtocolOptionsFieldWidth.Value = tts.NurseCallCommunicationsSettings.RaulandAreaFieldWidth;

            // Nurse call protocol
            foreach (var definition in Teltetia.BusinessLayer.Managers.NurseCallProtocolManager.GetProtocolDefinitionList())
            {
                // Each definition is added before the comparison, so IndexOf finds it in the list.
                uxpNurseCallProtocol.Items.Add(definition);
                if (tts.NurseCallCommunicationsSettings.NurseCallProtocol == definition.Protocol)
                {
                    // If no definition matches the stored protocol, the combo stays unselected and
                    // the nurse-call control below receives null as its protocol. Selecting here
                    // fires OnNurseCallProtocolSelectedIndexChanged before SetControlDetail has
                    // run.
                    uxpNurseCallProtocol.SelectedIndex = uxpNurseCallProtocol.Items.IndexOf(definition);
                }
            }

            // Default Voice
            foreach (var voice in Teltetia.BusinessLayer.Project.Universe.TTSVoices)
            {
                // A record is made for every voice, including the ones not added to the combo, so
                // the default-voice comparison below runs for all of them.
                var rec = new NurseCallRuleSettings.TTSVoiceRecord(voice);
                // Pholderry models only list Vivoka voices, and every other model only lists the
                // other voices.
                if (tts.Model == Teltetia.Core.TTSModel.TTS2 && voice.IsVivokaVoice)
                {
                    // A Vivoka voice and a Pholderry model, so just add the voice
                    uxpDefaultVoice.Items.Add(rec);
                }
                else if (tts.Model != Teltetia.Core.TTSModel.TTS2 && !voice.IsVivokaVoice)
                {
                    // A Microsoft voice and another model, so just add the voice
                    uxpDefaultVoice.Items.Add(rec);
                }

                // The stored default is searched across all voices, including ones filtered out
                // above. If it was filtered out, IndexOf returns -1 and the combo is left with no
                // selection.
                if (Teltetia.Core.TTSVoice.Compare(tts.DefaultNurseCallVoice, voice))
                {
                    // When more than one voice compares equal to the stored default, the last
                    // match wins. The selection also fires OnDefaultVoiceSelectedIndexChanged,
                    // which passes the voice to the nurse-call control.
                    uxpDefaultVoice.SelectedIndex = uxpDefaultVoice.Items.IndexOf(rec);
                }
            }

            // The last argument is true only for the Pholderry model.
            uxpNurseCallControl.SetControlDetail(
                World, 
                tts.NurseCallGroups, 
                uxpNurseCallProtocol.SelectedItem as NurseCallProtocolDefinition,
                tts.Model == Teltetia.Core.TTSModel.TTS2);


            // The troubleshooting interface is given the dialog's own TTS1, not the tts parameter.
            uxpNurseCallTroubleShootingInterface.SetControlDetail(this.tts1);

            // Display troubleshooting interface if needed
            DisplayTroubleShootingInterface();
        }

        /// <summary>
        /// The controls are copied into the entity. SelectedItem is expected to be set on every
        /// combo box except the default voice.
        /// </summary>
        public void SaveNurseCall(TTS1 tts)
        {
            // The saved NurseCallEnabled is the value that DisplayTroubleShootingInterface later
            // reads.
            tts.NurseCallEnabled = uxpNurseCallEnabled.Checked;
            tts.HeartBeatEnabled = uxpHeartBeatEnabled.Checked;
            // Values are taken from the selected EnumComboBoxItem, not from SelectedIndex, so the
            // order of the items does not affect what is saved.
            tts.NurseCallCommunicationsSettings.BaudRate = (uxpBaudRate.SelectedItem as EnumComboBoxItem<BaudRate>).Value;
            tts.NurseCallCommunicationsSettings.StopBits = (uxpStopBits.SelectedItem as EnumComboBoxItem<StopBits>).Value;
            tts.NurseCallCommunicationsSettings.Parity = (uxpParity.SelectedItem as EnumComboBoxItem<Parity>).Value;
            tts.NurseCallCommunicationsSettings.DataBits = (uxpDataBits.SelectedItem as EnumComboBoxItem<DataBits>).Value;
            tts.NurseCallCommunicationsSettings.RtsEnable = uxpRtsEnable.Checked;
            tts.NurseCallCommunicationsSettings.DtrEnable = uxpDtrEnable.Checked;
            tts.NurseCallCommunicationsSettings.FlowControl = (uxpFlowControl.SelectedItem as EnumComboBoxItem<Handshake>).Value;
            // Only the Protocol of the selected definition is stored, not the definition object.
            tts.NurseCallCommunicationsSettings.NurseCallProtocol = (uxpNurseCallProtocol.SelectedItem as NurseCallProtocolDefinition).Protocol;
            tts.NurseCallCommunicationsSettings.RaulandLegacyMode = uxpTapLegacyMode.Checked;
            // The decimal value is cast to int. The control has no decimal places, so the value is
            // whole.
            tts.NurseCallCommunicationsSettings.RaulandAreaFieldWidth = (int) nurseCallProtocolOptionsFieldWidth.Value;
            tts.NurseCallCommunicationsSettings.PassiveModeEnable = uxpNurseCallPassiveMode.Checked;
            // The groups are cleared and then refilled, so the list ends up holding exactly what
            // the nurse-call control returns.
            tts.NurseCallGroups.Clear();
            // SetEntityDetail on the nurse-call control supplies the group list that replaces the
            // entity's groups.
            tts.NurseCallGroups.AddRange(uxpNurseCallControl.SetEntityDetail());

            // Default voice
            var rec = uxpDefaultVoice.SelectedItem as NurseCallRuleSettings.TTSVoiceRecord;
            // With no selection, the stored default voice is kept. For example, a stored voice
            // that was filtered out for this model survives a save.
            if (rec != null)
                tts.DefaultNurseCallVoice = rec.Voice;
        }

        #endregion

        #region UI Event Handlers

        // Mark the form as modified, so that the save button can be activated
        private void MarkFormAsModified()
        {
            // Changes made while IgnoreModifiedFlags is set leave the save state untouched.
            if (!IgnoreModifiedFlags)
                ConfigModified = true;
        }

        private void DisplayTroubleShootingInterface()
        {
            // When the network is offline, the tab's visibility is left as it is.
            if (NetworkService.Online)
            {
                // Both lookups use the world id and device type id of the saved tts1, not any
                // value from the form.
                var deviceDisabled = Teltetia.Network.Services.DeviceService.IsDeviceDisabled(tts1.World.Id, tts1.GetDeviceTypeId());
                var configInSync = Teltetia.Network.Services.DeviceService.DoesDevicesConfigMatchLocalConfig(tts1.World.Id, tts1.GetDeviceTypeId());
                // The troubleshooting tab is shown only when nurse call is enabled in the saved
                // entity, the device is not disabled, and its config matches the local one.
                // Unsaved changes to the checkbox have no effect until they are saved.
                if (tts1.NurseCallEnabled && !deviceDisabled && configInSync)
                {
                    // PageVisible is assigned only when it changes, so a tab that is already
                    // visible is left untouched.
                    if (!tabNursecallTroubleShootingInterface.PageVisible)
                    {
                        tabNursecallTroubleShootingInterface.PageVisible = true;
                    }
                }
                else
                {
                    // When nurse call is off, the device is disabled, or the config is out of
                    // sync, the tab is hidden, but the connection is not dropped here.
                    tabNursecallTroubleShootingInterface.PageVisible = false;
                }
            }
        }

        private bool IsTTS1IPAlreadyInUseByAnMS1()
        {
            // The address comes from the control, so unsaved edits are checked as well.
            var address = new IPAddress(ipAddressIPAddressControl.GetAddressBytes());
            foreach (var w in Teltetia.BusinessLayer.Project.Universe.Worlds)
            {
                foreach (var ms1 in w.MS1s)
                {
                    // An MS1 whose ControlIPAddress equals IPAddress.Any never matches. Every
                    // world is scanned, not only this device's world.
                    if (!ms1.ControlIPAddress.Equals(IPAddress.Any) && ms1.ControlIPAddress.Equals(address))
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Runs the same scan over every world's TTS1s and skips this dialog's own entity by
        /// reference. Re-saving a device with its unchanged address therefore never reports a
        /// conflict with itself.
        /// </summary>
        private bool IsTTS1IPAlreadyInUseByAnotherTTS1()
        {
            var address = new IPAddress(ipAddressIPAddressControl.GetAddressBytes());
            foreach (var w in Teltetia.BusinessLayer.Project.Universe.Worlds)
            {
                foreach (var tts in w.TTS1s)
                {
                    // A TTS1 whose stored PrimaryIPAddress equals IPAddress.Any is skipped, just
                    // as in the MS1 check.
                    if (tts1 != tts && !tts.PrimaryIPAddress.Equals(IPAddress.Any) && tts.PrimaryIPAddress.Equals(address))
                        return true;
                }
            }
            return false;
        }

        private void OnIPAddressFieldChanged(object sender, FieldChangedEventArgs e)
        {
            // IP address edits are reported through the general config-changed path, not through
            // MarkFormAsModified.
            OnConfigGeneralChanged(sender, EventArgs.Empty);
        }

        private void OnTapLegacyModeCheckedChanged(object sender, EventArgs e)
        {
            // The area field width can only be edited while TAP legacy mode is off.
            nurseCallProtocolOptionsFieldWidth.Enabled = !uxpTapLegacyMode.Checked;
            MarkFormAsModified();
        }

        private void OnNurseCallEnabledCheckedChanged(object sender, EventArgs e)
        {
            // Enabling loops over the option group's children, which also enables uxpDefaultVoice,
            // label1, uxpNurseCallProtocol and label8 that InitializeComponent starts disabled.
            // The protocol combo and label8 stay hidden.
            if (uxpNurseCallEnabled.Checked)
            {
                // The disabled panel lies over the nurse-call page at full size. Hiding it reveals
                // the nurse-call control beneath.
                panelNurseCallDisabled.Visible = false;
                foreach (var c in uxpNurseCallOptions.Controls)
                {
                    ((Control)c).Enabled = true;
                }
                uxpNurseCallProtocolOptions.Enabled = true;
                // The serial-port and protocol-option groups start disabled in InitializeComponent
                // and are only switched on here.
                uxpNurseCallSerialPortOptions.Enabled = true;

                // Check the heart beat if this is a pholderry type not in passive mode
                if (tts1.Model == Core.TTSModel.TTS2 && !uxpNurseCallPassiveMode.Checked)
                {
                    // For Pholderry models, enabling nurse call also turns heart-beat monitoring
                    // on, unless passive mode keeps it off, and disabling it turns monitoring off.
                    // This also fires the heart-beat changed handler.
                    uxpHeartBeatEnabled.Checked = true;
                }
            }
            else
            {
                panelNurseCallDisabled.Visible = true;
                foreach (var c in uxpNurseCallOptions.Controls)
                {
                    ((Control)c).Enabled = false;
                }
                // The enable checkbox is one of the controls disabled in the loop above. It is
                // turned back on here so that nurse call can be re-enabled.
                uxpNurseCallEnabled.Enabled = true;
                // Turning a group off disables its children, but their individual Enabled values
                // are kept, for example the RTS lock set by flow control.
                uxpNurseCallProtocolOptions.Enabled = false;
                uxpNurseCallSerialPortOptions.Enabled = false;

                // Uncheck the heart beat if this is a pholderry type
                if (tts1.Model == Core.TTSModel.TTS2)
                {
                    // Models other than TTS2 keep the heart-beat box as it is when nurse call is
                    // turned off.
                    uxpHeartBeatEnabled.Checked = false;
                }
            }
            // This also runs during loading. SetFormDetail clears the flag once loading finishes.
            MarkFormAsModified();
        }

        private void OnHeartBeatEnabledCheckedChanged(object sender, EventArgs e)
        {
            MarkFormAsModified();
        }

        private void OnActiveNurseCallModeCheckedChanged(object sender, EventArgs e)
        {
            if (uxpNurseCallPassiveMode.Checked)
            {
                // Passive mode forces heart-beat monitoring off and locks the checkbox. Leaving
                // passive mode unlocks it but does not re-check it.
                uxpHeartBeatEnabled.Checked = false;
                // Clearing the box first fires OnHeartBeatEnabledCheckedChanged, then the box is
                // locked.
                uxpHeartBeatEnabled.Enabled = false;
            }
            else
            {
                uxpHeartBeatEnabled.Enabled = true;
            }
            MarkFormAsModified();
        }

        private void OnNurseCallControlModified()
        {
            // Raised by the nurse-call control's Modified event, which InitializeComponent wires
            // to this handler.
            MarkFormAsModified();
        }

        private void OnNurseCallProtocolSelectedIndexChanged(object sender, EventArgs e)
        {
            // The cast uses as, so the nurse-call control receives null when nothing is selected.
            uxpNurseCallControl.SelectedProtocolChanged(uxpNurseCallProtocol.SelectedItem as NurseCallProtocolDefinition);
            MarkFormAsModified();
        }

        private void OnNurseCallCommunicationsOptionsChanged(object sender, EventArgs e)
        {
            MarkFormAsModified();
        }

        private void OnFlowControlChanged(object sender, EventArgs e)
        {
            // The RTS is not allowed to be manually set if HardwareHandshake is selected
            var flow = uxpFlowControl.SelectedItem as EnumComboBoxItem<Handshake>;
            // Both RTS-based handshakes drive RTS themselves, so the manual RTS box is cleared and
            // locked for them.
            if (flow.Value == Handshake.RequestToSend || flow.Value == Handshake.RequestToSendXOnXOff)
            {
                // Unchecking fires OnNurseCallCommunicationsOptionsChanged for the RTS box before
                // this handler marks the form as modified itself.
                uxpRtsEnable.Checked = false;
                uxpRtsEnable.Enabled = false;
            }
            else
            {
                // Other handshakes only unlock the box. An RTS value cleared earlier stays cleared
                // until the user checks it again.
                uxpRtsEnable.Enabled = true;
            }
            MarkFormAsModified();
        }

        private void OnDefaultVoiceSelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when the selection is cleared. In that case the nurse-call
            // control keeps its previous default voice and the form is not marked as modified.
            if (uxpDefaultVoice.SelectedIndex > -1)
            {
                // The selected voice goes to the nurse-call control at once, before the dialog is
                // saved, and the entity is only updated by SaveNurseCall.
                uxpNurseCallControl.DefaultVoice = (uxpDefaultVoice.SelectedItem as Teltetia.Gui.Controls.NurseCallRuleSettings.TTSVoiceRecord).Voice;
                MarkFormAsModified();
            }
        }

        #endregion

        #region Universe Observable Event Handlers

        private void OnObserverServiceWorldUpdated(object sender, Teltetia.BusinessLayer.WorldEventArgs e)
        {
            // The observer handlers below forward each changed entity to the nurse-call control,
            // so its lists stay current while the dialog is open.
            uxpNurseCallControl.UpdateWorld(e.World);
        }

        private void OnObserverServiceZoneAdded(object sender, Teltetia.BusinessLayer.ZoneEventArgs e)
        {
            // Every added zone is passed on, unlike page codes, where only recorded announcements
            // are added.
            uxpNurseCallControl.AddZone(e.Zone);
        }

        private void OnObserverServiceZoneUpdated(object sender, Teltetia.BusinessLayer.ZoneEventArgs e)
        {
            uxpNurseCallControl.UpdateZone(e.Zone);
        }

        private void OnObserverServiceZoneDeleted(object sender, Teltetia.BusinessLayer.ZoneEventArgs e)
        {
            uxpNurseCallControl.DeleteZone(e.Zone);
        }

        private void OnObserverServicePageCodeAdded(object sender, Teltetia.BusinessLayer.PageCodeEventArgs e)
        {
            // Only recorded announcements are added. Updates and deletes are passed on for every
            // page code.
            if (e.PageCode.IsRecordedAnnouncement)
                uxpNurseCallControl.AddPageCode(e.PageCode);
        }

        private void OnObserverServicePageCodeUpdated(object sender, Teltetia.BusinessLayer.PageCodeEventArgs e)
        {
            uxpNurseCallControl.UpdatePageCode(e.PageCode);
        }

        private void OnObserverServicePageCodeDeleted(object sender, Teltetia.BusinessLayer.PageCodeEventArgs e)
        {
            // Deletes are passed on for every page code, including those that were never added
            // because they were not recorded announcements.
            uxpNurseCallControl.DeletePageCode(e.PageCode);
        }

        private void OnObserverServiceUniverseUpdated(object sender, Teltetia.BusinessLayer.UniverseEntityEventArgs e)
        {
            // The cast gives null when the updated entity is not a Universe.
            uxpNurseCallControl.UpdateUniverse(e.UniverseEntity as Teltetia.Core.Universe);
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // Only the components container is disposed here. The static event subscriptions are
            // released in RemoveEventHandlers, not in Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code
        /// <summary>
        /// Lays out the General page as four top-docked panels, whose locations place the IP
        /// address, nurse-call options, serial port and protocol options from top to bottom. It
        /// adds the nurse-call page and the hidden troubleshooting tab, and wires each control's
        /// change event to the handlers above. The serial-port and protocol groups, the
        /// default-voice combo and the protocol combo start disabled.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TTS1PropertyDialog));
            this.propertyTabButton5 = new Teltetia.Gui.Base.PropertyTabButton();
            this.propertyTabButton3 = new Teltetia.Gui.Base.PropertyTabButton();
            this.propertyTabButton4 = new Teltetia.Gui.Base.PropertyTabButton();
            this._configGroupBox = new System.Windows.Forms.GroupBox();
            this.label12 = new System.Windows.Forms.Label();
            this.ipAddressIPAddressControl = new Teltetia.Win32Controls.IPAddressControl();
            this.ipAddressLabel = new System.Windows.Forms.Label();
            this.ptbNurseCall = new Teltetia.Gui.Base.PropertyTabButton();
            this.ptpNurseCall = new Teltetia.Gui.Base.PropertyTabPage();
            this.panelNurseCallDisabled = new Teltetia.Gui.Base.GradientPanel();
            this.labelNurseCallDisabledDescription = new System.Windows.Forms.Label();
            this.labelNurseCallDisabled = new System.Windows.Forms.Label();
            this.uxpNurseCallControl = new Teltetia.Gui.Controls.NurseCallControl();
            this.tabNursecallTroubleShootingInterface = new DevExpress.XtraTab.XtraTabPage();
            this.uxpNurseCallTroubleShootingInterface = new Teltetia.Gui.Controls.NurseCall.NurseCallTroubleShootingInterface();
            this.uxpNurseCallOptions = new System.Windows.Forms.GroupBox();
            this.uxpNurseCallEnabled = new System.Windows.Forms.CheckBox();
            this.uxpDefaultVoice = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.uxpNurseCallProtocol = new System.Windows.Forms.ComboBox();
            this.uxpHeartBeatEnabled = new System.Windows.Forms.CheckBox();
            this.uxpNurseCallPassiveMode = new System.Windows.Forms.CheckBox();
            this.uxpDtrEnable = new System.Windows.Forms.CheckBox();
            this.uxpRtsEnable = new System.Windows.Forms.CheckBox();
            this.uxpFlowControl = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.uxpDataBits = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.uxpParity = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.uxpStopBits = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.uxpBaudRate = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.uxpNurseCallProtocolOptions = new System.Windows.Forms.GroupBox();
            this.nurseCallProtocolOptionsFieldWidth = new System.Windows.Forms.NumericUpDown();
            this.uxpTapLegacyMode = new System.Windows.Forms.CheckBox();
            this.label11 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.uxpNurseCallSerialPortOptions = new System.Windows.Forms.GroupBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.tabLiveControl.SuspendLayout();
            this.liveControlPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.propertyTabPage1.SuspendLayout();
            this._configGroupBox.SuspendLayout();
            this.ptpNurseCall.SuspendLayout();
            this.panelNurseCallDisabled.SuspendLayout();
            this.tabNursecallTroubleShootingInterface.SuspendLayout();
            this.uxpNurseCallOptions.SuspendLayout();
            this.uxpNurseCallProtocolOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nurseCallProtocolOptionsFieldWidth)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel4.SuspendLayout();
            this.uxpNurseCallSerialPortOptions.SuspendLayout();
            this.panel3.SuspendLayout();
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
            this.deviceStatusLabel.Location = new System.Drawing.Point(1104, 3);
            // 
            // tabLiveControl
            // 
            this.tabLiveControl.Appearance.PageClient.BackColor = System.Drawing.SystemColors.Control;
            this.tabLiveControl.Appearance.PageClient.Options.UseBackColor = true;
            this.tabLiveControl.Size = new System.Drawing.Size(775, 482);
            // 
            // propertyTabControl2
            // 
            this.propertyTabControl2.Size = new System.Drawing.Size(621, 476);
            // 
            // gradientUserControl6
            // 
            this.gradientUserControl6.Size = new System.Drawing.Size(144, 476);
            // 
            // liveControlPanel
            // 
            this.liveControlPanel.Size = new System.Drawing.Size(775, 482);
            // 
            // fillerPanel
            // 
            this.fillerPanel.Size = new System.Drawing.Size(4, 476);
            // 
            // tabControl
            // 
            this.tabControl.SelectedTabPage = this.tabMain;
            this.tabControl.Size = new System.Drawing.Size(1256, 687);
            this.tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabNursecallTroubleShootingInterface});
            this.tabControl.Controls.SetChildIndex(this.tabNursecallTroubleShootingInterface, 0);
            this.tabControl.Controls.SetChildIndex(this.tabAlarmsAndLogging, 0);
            this.tabControl.Controls.SetChildIndex(this.tabLiveControl, 0);
            this.tabControl.Controls.SetChildIndex(this.tabMain, 0);
            // 
            // tabMain
            // 
            this.tabMain.Appearance.PageClient.BackColor = System.Drawing.SystemColors.Control;
            this.tabMain.Appearance.PageClient.Options.UseBackColor = true;
            this.tabMain.Size = new System.Drawing.Size(1248, 659);
            // 
            // propertyTabControl1
            // 
            this.propertyTabControl1.Size = new System.Drawing.Size(1242, 598);
            this.propertyTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.ptpNurseCall});
            // 
            // propertyTabPage1
            // 
            this.propertyTabPage1.Controls.Add(this.panel4);
            this.propertyTabPage1.Controls.Add(this.panel3);
            this.propertyTabPage1.Controls.Add(this.panel2);
            this.propertyTabPage1.Controls.Add(this.panel1);
            this.propertyTabPage1.NavIconId = ((System.Drawing.Image)(resources.GetObject("propertyTabPage1.NavIconId")));
            this.propertyTabPage1.NavTextId = "IdGeneral";
            this.propertyTabPage1.Padding = new System.Windows.Forms.Padding(8);
            this.propertyTabPage1.Size = new System.Drawing.Size(1159, 596);
            // 
            // propertyTabButton1
            // 
            this.propertyTabButton1.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.propertyTabButton1.FlatAppearance.BorderSize = 0;
            this.propertyTabButton1.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.propertyTabButton1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.propertyTabButton1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            this.propertyTabButton1.Image = ((System.Drawing.Image)(resources.GetObject("propertyTabButton1.Image")));
            this.propertyTabButton1.Text = "IdGeneral";
            // 
            // deviceDialogStateIndicator
            // 
            this.deviceDialogStateIndicator.Size = new System.Drawing.Size(1254, 70);
            // 
            // deviceNameTextBox
            // 
            this.deviceNameTextBox.Size = new System.Drawing.Size(279, 20);
            // 
            // cbId
            // 
            this.cbId.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.cbId.Location = new System.Drawing.Point(1020, 23);
            this.cbId.Size = new System.Drawing.Size(215, 21);
            // 
            // descriptionTextBox
            // 
            this.descriptionTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.descriptionTextBox.Location = new System.Drawing.Point(294, 23);
            this.descriptionTextBox.Size = new System.Drawing.Size(716, 20);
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
            this.propertyTabButton5.Location = new System.Drawing.Point(2, 64);
            this.propertyTabButton5.Name = "propertyTabButton5";
            this.propertyTabButton5.Size = new System.Drawing.Size(70, 60);
            this.propertyTabButton5.TabIndex = 3;
            this.propertyTabButton5.Text = "IdTelephonePrompts";
            this.propertyTabButton5.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton5.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton5.UseVisualStyleBackColor = false;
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
            this.propertyTabButton3.Location = new System.Drawing.Point(3, 73);
            this.propertyTabButton3.Name = "propertyTabButton3";
            this.propertyTabButton3.Size = new System.Drawing.Size(64, 54);
            this.propertyTabButton3.TabIndex = 1;
            this.propertyTabButton3.TabStop = true;
            this.propertyTabButton3.Text = "IdEtap";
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
            this.propertyTabButton4.Location = new System.Drawing.Point(3, 143);
            this.propertyTabButton4.Name = "propertyTabButton4";
            this.propertyTabButton4.Size = new System.Drawing.Size(64, 54);
            this.propertyTabButton4.TabIndex = 2;
            this.propertyTabButton4.Text = "IdConfig";
            this.propertyTabButton4.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton4.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton4.UseVisualStyleBackColor = false;
            // 
            // _configGroupBox
            // 
            this._configGroupBox.Controls.Add(this.label12);
            this._configGroupBox.Controls.Add(this.ipAddressIPAddressControl);
            this._configGroupBox.Controls.Add(this.ipAddressLabel);
            this._configGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this._configGroupBox.Location = new System.Drawing.Point(0, 0);
            this._configGroupBox.Name = "_configGroupBox";
            this._configGroupBox.Size = new System.Drawing.Size(1143, 52);
            this._configGroupBox.TabIndex = 2;
            this._configGroupBox.TabStop = false;
            this._configGroupBox.Text = "IdControlNetworkSettings";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(205, 23);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(228, 13);
            this.label12.TabIndex = 2;
            this.label12.Text = "IdOnlyUsedForCommunicationsWithTheDevice";
            // 
            // ipAddressIPAddressControl
            // 
            this.ipAddressIPAddressControl.AllowInternalTab = false;
            this.ipAddressIPAddressControl.AutoHeight = true;
            this.ipAddressIPAddressControl.BackColor = System.Drawing.SystemColors.Window;
            this.ipAddressIPAddressControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ipAddressIPAddressControl.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.ipAddressIPAddressControl.Location = new System.Drawing.Point(109, 20);
            this.ipAddressIPAddressControl.MinimumSize = new System.Drawing.Size(90, 21);
            this.ipAddressIPAddressControl.Name = "ipAddressIPAddressControl";
            this.ipAddressIPAddressControl.ReadOnly = false;
            this.ipAddressIPAddressControl.Size = new System.Drawing.Size(90, 21);
            this.ipAddressIPAddressControl.TabIndex = 1;
            this.ipAddressIPAddressControl.Text = "...";
            this.ipAddressIPAddressControl.FieldChangedEvent += new System.EventHandler<Teltetia.Win32Controls.FieldChangedEventArgs>(this.OnIPAddressFieldChanged);
            // 
            // ipAddressLabel
            // 
            this.ipAddressLabel.AutoSize = true;
            this.ipAddressLabel.Location = new System.Drawing.Point(6, 23);
            this.ipAddressLabel.Name = "ipAddressLabel";
            this.ipAddressLabel.Size = new System.Drawing.Size(66, 13);
            this.ipAddressLabel.TabIndex = 0;
            this.ipAddressLabel.Text = "IdIPAddress";
            // 
            // ptbNurseCall
            // 
            this.ptbNurseCall.Appearance = System.Windows.Forms.Appearance.Button;
            this.ptbNurseCall.BackColor = System.Drawing.Color.Transparent;
            this.ptbNurseCall.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.ptbNurseCall.FlatAppearance.BorderSize = 0;
            this.ptbNurseCall.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.ptbNurseCall.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.ptbNurseCall.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            this.ptbNurseCall.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ptbNurseCall.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.ptbNurseCall.Image = ((System.Drawing.Image)(resources.GetObject("ptbNurseCall.Image")));
            this.ptbNurseCall.Location = new System.Drawing.Point(2, 64);
            this.ptbNurseCall.Name = "ptbNurseCall";
            this.ptbNurseCall.Size = new System.Drawing.Size(75, 60);
            this.ptbNurseCall.TabIndex = 1;
            this.ptbNurseCall.Text = "IdNurseCall";
            this.ptbNurseCall.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ptbNurseCall.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.ptbNurseCall.UseVisualStyleBackColor = false;
            // 
            // ptpNurseCall
            // 
            this.ptpNurseCall.Appearance.PageClient.BackColor = System.Drawing.SystemColors.Control;
            this.ptpNurseCall.Appearance.PageClient.Options.UseBackColor = true;
            this.ptpNurseCall.Controls.Add(this.panelNurseCallDisabled);
            this.ptpNurseCall.Controls.Add(this.uxpNurseCallControl);
            this.ptpNurseCall.Name = "ptpNurseCall";
            this.ptpNurseCall.NavFlatButton = this.ptbNurseCall;
            this.ptpNurseCall.NavIconId = ((System.Drawing.Image)(resources.GetObject("ptpNurseCall.NavIconId")));
            this.ptpNurseCall.NavTextId = "IdNurseCall";
            this.ptpNurseCall.Padding = new System.Windows.Forms.Padding(3);
            this.ptpNurseCall.Size = new System.Drawing.Size(686, 419);
            // 
            // panelNurseCallDisabled
            // 
            this.panelNurseCallDisabled.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelNurseCallDisabled.BorderColor = System.Drawing.Color.Black;
            this.panelNurseCallDisabled.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelNurseCallDisabled.Controls.Add(this.labelNurseCallDisabledDescription);
            this.panelNurseCallDisabled.Controls.Add(this.labelNurseCallDisabled);
            this.panelNurseCallDisabled.EndColor = System.Drawing.Color.Gold;
            this.panelNurseCallDisabled.GradientAngle = 45;
            this.panelNurseCallDisabled.GradientInset = 1;
            this.panelNurseCallDisabled.Location = new System.Drawing.Point(0, 0);
            this.panelNurseCallDisabled.Name = "panelNurseCallDisabled";
            this.panelNurseCallDisabled.ShadowColor = System.Drawing.Color.DarkGray;
            this.panelNurseCallDisabled.ShadowWidth = 0;
            this.panelNurseCallDisabled.Size = new System.Drawing.Size(1159, 598);
            this.panelNurseCallDisabled.StartColor = System.Drawing.Color.LightGoldenrodYellow;
            this.panelNurseCallDisabled.TabIndex = 1;
            this.panelNurseCallDisabled.UseGradient = true;
            // 
            // labelNurseCallDisabledDescription
            // 
            this.labelNurseCallDisabledDescription.AutoSize = true;
            this.labelNurseCallDisabledDescription.BackColor = System.Drawing.Color.Transparent;
            this.labelNurseCallDisabledDescription.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic);
            this.labelNurseCallDisabledDescription.Location = new System.Drawing.Point(20, 48);
            this.labelNurseCallDisabledDescription.Name = "labelNurseCallDisabledDescription";
            this.labelNurseCallDisabledDescription.Size = new System.Drawing.Size(155, 13);
            this.labelNurseCallDisabledDescription.TabIndex = 1;
            this.labelNurseCallDisabledDescription.Text = "IdNurseCallDisabledDescription";
            // 
            // labelNurseCallDisabled
            // 
            this.labelNurseCallDisabled.AutoSize = true;
            this.labelNurseCallDisabled.BackColor = System.Drawing.Color.Transparent;
            this.labelNurseCallDisabled.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.labelNurseCallDisabled.Location = new System.Drawing.Point(20, 20);
            this.labelNurseCallDisabled.Name = "labelNurseCallDisabled";
            this.labelNurseCallDisabled.Size = new System.Drawing.Size(134, 16);
            this.labelNurseCallDisabled.TabIndex = 0;
            this.labelNurseCallDisabled.Text = "IdNurseCallDisabled";
            // 
            // uxpNurseCallControl
            // 
            this.uxpNurseCallControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uxpNurseCallControl.Location = new System.Drawing.Point(3, 3);
            this.uxpNurseCallControl.Name = "uxpNurseCallControl";
            this.uxpNurseCallControl.Size = new System.Drawing.Size(680, 413);
            this.uxpNurseCallControl.TabIndex = 0;
            this.uxpNurseCallControl.Modified += new System.Action(this.OnNurseCallControlModified);
            // 
            // tabNursecallTroubleShootingInterface
            // 
            this.tabNursecallTroubleShootingInterface.Controls.Add(this.uxpNurseCallTroubleShootingInterface);
            this.tabNursecallTroubleShootingInterface.Name = "tabNursecallTroubleShootingInterface";
            this.tabNursecallTroubleShootingInterface.PageVisible = false;
            this.tabNursecallTroubleShootingInterface.Size = new System.Drawing.Size(775, 482);
            this.tabNursecallTroubleShootingInterface.Text = "IdNurseCallTroubleShootingInterface";
            // 
            // uxpNurseCallTroubleShootingInterface
            // 
            this.uxpNurseCallTroubleShootingInterface.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uxpNurseCallTroubleShootingInterface.Location = new System.Drawing.Point(0, 0);
            this.uxpNurseCallTroubleShootingInterface.Name = "uxpNurseCallTroubleShootingInterface";
            this.uxpNurseCallTroubleShootingInterface.Size = new System.Drawing.Size(775, 482);
            this.uxpNurseCallTroubleShootingInterface.TabIndex = 0;
            // 
            // uxpNurseCallOptions
            // 
            this.uxpNurseCallOptions.Controls.Add(this.uxpNurseCallEnabled);
            this.uxpNurseCallOptions.Controls.Add(this.uxpDefaultVoice);
            this.uxpNurseCallOptions.Controls.Add(this.label1);
            this.uxpNurseCallOptions.Controls.Add(this.label8);
            this.uxpNurseCallOptions.Controls.Add(this.uxpNurseCallProtocol);
            this.uxpNurseCallOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uxpNurseCallOptions.Location = new System.Drawing.Point(0, 6);
            this.uxpNurseCallOptions.Name = "uxpNurseCallOptions";
            this.uxpNurseCallOptions.Size = new System.Drawing.Size(1143, 73);
            this.uxpNurseCallOptions.TabIndex = 2;
            this.uxpNurseCallOptions.TabStop = false;
            this.uxpNurseCallOptions.Text = "IdNurseCallOptions";
            // 
            // uxpNurseCallEnabled
            // 
            this.uxpNurseCallEnabled.AutoSize = true;
            this.uxpNurseCallEnabled.Location = new System.Drawing.Point(8, 19);
            this.uxpNurseCallEnabled.Name = "uxpNurseCallEnabled";
            this.uxpNurseCallEnabled.Size = new System.Drawing.Size(113, 17);
            this.uxpNurseCallEnabled.TabIndex = 7;
            this.uxpNurseCallEnabled.Text = "IdEnableNurseCall";
            this.uxpNurseCallEnabled.UseVisualStyleBackColor = true;
            this.uxpNurseCallEnabled.CheckedChanged += new System.EventHandler(this.OnNurseCallEnabledCheckedChanged);
            // 
            // uxpDefaultVoice
            // 
            this.uxpDefaultVoice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uxpDefaultVoice.DropDownWidth = 250;
            this.uxpDefaultVoice.Enabled = false;
            this.uxpDefaultVoice.FormattingEnabled = true;
            this.uxpDefaultVoice.Location = new System.Drawing.Point(112, 41);
            this.uxpDefaultVoice.Name = "uxpDefaultVoice";
            this.uxpDefaultVoice.Size = new System.Drawing.Size(200, 21);
            this.uxpDefaultVoice.TabIndex = 9;
            this.uxpDefaultVoice.SelectedIndexChanged += new System.EventHandler(this.OnDefaultVoiceSelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Enabled = false;
            this.label1.Location = new System.Drawing.Point(6, 44);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 13);
            this.label1.TabIndex = 19;
            this.label1.Text = "IdDefaultVoice";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Enabled = false;
            this.label8.Location = new System.Drawing.Point(322, 44);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(101, 13);
            this.label8.TabIndex = 12;
            this.label8.Text = "IdNurseCallProtocol";
            this.label8.Visible = false;
            // 
            // uxpNurseCallProtocol
            // 
            this.uxpNurseCallProtocol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uxpNurseCallProtocol.Enabled = false;
            this.uxpNurseCallProtocol.FormattingEnabled = true;
            this.uxpNurseCallProtocol.Location = new System.Drawing.Point(429, 41);
            this.uxpNurseCallProtocol.Name = "uxpNurseCallProtocol";
            this.uxpNurseCallProtocol.Size = new System.Drawing.Size(200, 21);
            this.uxpNurseCallProtocol.TabIndex = 8;
            this.uxpNurseCallProtocol.Visible = false;
            this.uxpNurseCallProtocol.SelectedIndexChanged += new System.EventHandler(this.OnNurseCallProtocolSelectedIndexChanged);
            // 
            // uxpHeartBeatEnabled
            // 
            this.uxpHeartBeatEnabled.AutoSize = true;
            this.uxpHeartBeatEnabled.Location = new System.Drawing.Point(8, 204);
            this.uxpHeartBeatEnabled.Name = "uxpHeartBeatEnabled";
            this.uxpHeartBeatEnabled.Size = new System.Drawing.Size(178, 17);
            this.uxpHeartBeatEnabled.TabIndex = 20;
            this.uxpHeartBeatEnabled.Text = "IdEnableSerialCommsMonitoring";
            this.uxpHeartBeatEnabled.UseVisualStyleBackColor = true;
            this.uxpHeartBeatEnabled.CheckedChanged += new System.EventHandler(this.OnHeartBeatEnabledCheckedChanged);
            // 
            // uxpNurseCallPassiveMode
            // 
            this.uxpNurseCallPassiveMode.AutoSize = true;
            this.uxpNurseCallPassiveMode.Location = new System.Drawing.Point(8, 181);
            this.uxpNurseCallPassiveMode.Name = "uxpNurseCallPassiveMode";
            this.uxpNurseCallPassiveMode.Size = new System.Drawing.Size(130, 17);
            this.uxpNurseCallPassiveMode.TabIndex = 20;
            this.uxpNurseCallPassiveMode.Text = "IdEnablePassiveMode";
            this.uxpNurseCallPassiveMode.UseVisualStyleBackColor = true;
            this.uxpNurseCallPassiveMode.CheckedChanged += new System.EventHandler(this.OnActiveNurseCallModeCheckedChanged);
            // 
            // uxpDtrEnable
            // 
            this.uxpDtrEnable.AutoSize = true;
            this.uxpDtrEnable.Location = new System.Drawing.Point(112, 158);
            this.uxpDtrEnable.Name = "uxpDtrEnable";
            this.uxpDtrEnable.Size = new System.Drawing.Size(88, 17);
            this.uxpDtrEnable.TabIndex = 6;
            this.uxpDtrEnable.Text = "IdDTREnable";
            this.uxpDtrEnable.UseVisualStyleBackColor = true;
            this.uxpDtrEnable.CheckedChanged += new System.EventHandler(this.OnNurseCallCommunicationsOptionsChanged);
            // 
            // uxpRtsEnable
            // 
            this.uxpRtsEnable.AutoSize = true;
            this.uxpRtsEnable.Location = new System.Drawing.Point(8, 158);
            this.uxpRtsEnable.Name = "uxpRtsEnable";
            this.uxpRtsEnable.Size = new System.Drawing.Size(87, 17);
            this.uxpRtsEnable.TabIndex = 5;
            this.uxpRtsEnable.Text = "IdRTSEnable";
            this.uxpRtsEnable.UseVisualStyleBackColor = true;
            this.uxpRtsEnable.CheckedChanged += new System.EventHandler(this.OnNurseCallCommunicationsOptionsChanged);
            // 
            // uxpFlowControl
            // 
            this.uxpFlowControl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uxpFlowControl.FormattingEnabled = true;
            this.uxpFlowControl.Location = new System.Drawing.Point(112, 131);
            this.uxpFlowControl.Name = "uxpFlowControl";
            this.uxpFlowControl.Size = new System.Drawing.Size(200, 21);
            this.uxpFlowControl.TabIndex = 7;
            this.uxpFlowControl.SelectedIndexChanged += new System.EventHandler(this.OnFlowControlChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 134);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(74, 13);
            this.label7.TabIndex = 10;
            this.label7.Text = "IdFlowControl";
            // 
            // uxpDataBits
            // 
            this.uxpDataBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uxpDataBits.FormattingEnabled = true;
            this.uxpDataBits.Location = new System.Drawing.Point(112, 104);
            this.uxpDataBits.Name = "uxpDataBits";
            this.uxpDataBits.Size = new System.Drawing.Size(200, 21);
            this.uxpDataBits.TabIndex = 4;
            this.uxpDataBits.SelectedIndexChanged += new System.EventHandler(this.OnNurseCallCommunicationsOptionsChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 107);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(57, 13);
            this.label6.TabIndex = 8;
            this.label6.Text = "IdDataBits";
            // 
            // uxpParity
            // 
            this.uxpParity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uxpParity.FormattingEnabled = true;
            this.uxpParity.Location = new System.Drawing.Point(112, 77);
            this.uxpParity.Name = "uxpParity";
            this.uxpParity.Size = new System.Drawing.Size(200, 21);
            this.uxpParity.TabIndex = 3;
            this.uxpParity.SelectedIndexChanged += new System.EventHandler(this.OnNurseCallCommunicationsOptionsChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 80);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(45, 13);
            this.label5.TabIndex = 6;
            this.label5.Text = "IdParity";
            // 
            // uxpStopBits
            // 
            this.uxpStopBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uxpStopBits.FormattingEnabled = true;
            this.uxpStopBits.Location = new System.Drawing.Point(112, 50);
            this.uxpStopBits.Name = "uxpStopBits";
            this.uxpStopBits.Size = new System.Drawing.Size(200, 21);
            this.uxpStopBits.TabIndex = 2;
            this.uxpStopBits.SelectedIndexChanged += new System.EventHandler(this.OnNurseCallCommunicationsOptionsChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 53);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(56, 13);
            this.label4.TabIndex = 4;
            this.label4.Text = "IdStopBits";
            // 
            // uxpBaudRate
            // 
            this.uxpBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uxpBaudRate.FormattingEnabled = true;
            this.uxpBaudRate.Location = new System.Drawing.Point(112, 23);
            this.uxpBaudRate.Name = "uxpBaudRate";
            this.uxpBaudRate.Size = new System.Drawing.Size(200, 21);
            this.uxpBaudRate.TabIndex = 1;
            this.uxpBaudRate.SelectedIndexChanged += new System.EventHandler(this.OnNurseCallCommunicationsOptionsChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 26);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(64, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "IdBaudRate";
            // 
            // uxpNurseCallProtocolOptions
            // 
            this.uxpNurseCallProtocolOptions.Controls.Add(this.nurseCallProtocolOptionsFieldWidth);
            this.uxpNurseCallProtocolOptions.Controls.Add(this.uxpTapLegacyMode);
            this.uxpNurseCallProtocolOptions.Controls.Add(this.label11);
            this.uxpNurseCallProtocolOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uxpNurseCallProtocolOptions.Enabled = false;
            this.uxpNurseCallProtocolOptions.Location = new System.Drawing.Point(0, 6);
            this.uxpNurseCallProtocolOptions.Name = "uxpNurseCallProtocolOptions";
            this.uxpNurseCallProtocolOptions.Size = new System.Drawing.Size(1143, 77);
            this.uxpNurseCallProtocolOptions.TabIndex = 4;
            this.uxpNurseCallProtocolOptions.TabStop = false;
            this.uxpNurseCallProtocolOptions.Text = "IdNurseCallProtocolOptions";
            // 
            // nurseCallProtocolOptionsFieldWidth
            // 
            this.nurseCallProtocolOptionsFieldWidth.Location = new System.Drawing.Point(112, 42);
            this.nurseCallProtocolOptionsFieldWidth.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nurseCallProtocolOptionsFieldWidth.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nurseCallProtocolOptionsFieldWidth.Name = "nurseCallProtocolOptionsFieldWidth";
            this.nurseCallProtocolOptionsFieldWidth.Size = new System.Drawing.Size(65, 21);
            this.nurseCallProtocolOptionsFieldWidth.TabIndex = 7;
            this.nurseCallProtocolOptionsFieldWidth.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nurseCallProtocolOptionsFieldWidth.ValueChanged += new System.EventHandler(this.OnNurseCallCommunicationsOptionsChanged);
            // 
            // uxpTapLegacyMode
            // 
            this.uxpTapLegacyMode.AutoSize = true;
            this.uxpTapLegacyMode.Location = new System.Drawing.Point(8, 19);
            this.uxpTapLegacyMode.Name = "uxpTapLegacyMode";
            this.uxpTapLegacyMode.Size = new System.Drawing.Size(115, 17);
            this.uxpTapLegacyMode.TabIndex = 6;
            this.uxpTapLegacyMode.Text = "IdTAPLegacyMode";
            this.uxpTapLegacyMode.UseVisualStyleBackColor = true;
            this.uxpTapLegacyMode.CheckedChanged += new System.EventHandler(this.OnTapLegacyModeCheckedChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(6, 44);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(189, 13);
            this.label11.TabIndex = 0;
            this.label11.Text = "IdNurseCallProtocolOptionFieldWidth1";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this._configGroupBox);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(8, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1143, 52);
            this.panel1.TabIndex = 5;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.uxpNurseCallOptions);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(8, 60);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.panel2.Size = new System.Drawing.Size(1143, 79);
            this.panel2.TabIndex = 6;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.uxpNurseCallProtocolOptions);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(8, 379);
            this.panel4.Name = "panel4";
            this.panel4.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.panel4.Size = new System.Drawing.Size(1143, 83);
            this.panel4.TabIndex = 8;
            // 
            // uxpNurseCallSerialPortOptions
            // 
            this.uxpNurseCallSerialPortOptions.Controls.Add(this.uxpHeartBeatEnabled);
            this.uxpNurseCallSerialPortOptions.Controls.Add(this.uxpNurseCallPassiveMode);
            this.uxpNurseCallSerialPortOptions.Controls.Add(this.uxpBaudRate);
            this.uxpNurseCallSerialPortOptions.Controls.Add(this.label3);
            this.uxpNurseCallSerialPortOptions.Controls.Add(this.label4);
            this.uxpNurseCallSerialPortOptions.Controls.Add(this.uxpStopBits);
            this.uxpNurseCallSerialPortOptions.Controls.Add(this.label5);
            this.uxpNurseCallSerialPortOptions.Controls.Add(this.uxpDtrEnable);
            this.uxpNurseCallSerialPortOptions.Controls.Add(this.uxpParity);
            this.uxpNurseCallSerialPortOptions.Controls.Add(this.label6);
            this.uxpNurseCallSerialPortOptions.Controls.Add(this.uxpRtsEnable);
            this.uxpNurseCallSerialPortOptions.Controls.Add(this.uxpDataBits);
            this.uxpNurseCallSerialPortOptions.Controls.Add(this.uxpFlowControl);
            this.uxpNurseCallSerialPortOptions.Controls.Add(this.label7);
            this.uxpNurseCallSerialPortOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uxpNurseCallSerialPortOptions.Enabled = false;
            this.uxpNurseCallSerialPortOptions.Location = new System.Drawing.Point(0, 6);
            this.uxpNurseCallSerialPortOptions.Name = "uxpNurseCallSerialPortOptions";
            this.uxpNurseCallSerialPortOptions.Size = new System.Drawing.Size(1143, 234);
            this.uxpNurseCallSerialPortOptions.TabIndex = 7;
            this.uxpNurseCallSerialPortOptions.TabStop = false;
            this.uxpNurseCallSerialPortOptions.Text = "IdNurseCallSerialPortOptions";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.uxpNurseCallSerialPortOptions);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(8, 139);
            this.panel3.Name = "panel3";
            this.panel3.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.panel3.Size = new System.Drawing.Size(1143, 240);
            this.panel3.TabIndex = 7;
            // 
            // TTS1PropertyDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(1264, 765);
            this.helpProvider.SetHelpKeyword(this, "Place Holder");
            this.helpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.KeywordIndex);
            this.MinimumSize = new System.Drawing.Size(1010, 39);
            this.Name = "TTS1PropertyDialog";
            this.helpProvider.SetShowHelp(this, true);
            this.tabLiveControl.ResumeLayout(false);
            this.liveControlPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.propertyTabPage1.ResumeLayout(false);
            this._configGroupBox.ResumeLayout(false);
            this._configGroupBox.PerformLayout();
            this.ptpNurseCall.ResumeLayout(false);
            this.panelNurseCallDisabled.ResumeLayout(false);
            this.panelNurseCallDisabled.PerformLayout();
            this.tabNursecallTroubleShootingInterface.ResumeLayout(false);
            this.uxpNurseCallOptions.ResumeLayout(false);
            this.uxpNurseCallOptions.PerformLayout();
            this.uxpNurseCallProtocolOptions.ResumeLayout(false);
            this.uxpNurseCallProtocolOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nurseCallProtocolOptionsFieldWidth)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.uxpNurseCallSerialPortOptions.ResumeLayout(false);
            this.uxpNurseCallSerialPortOptions.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
