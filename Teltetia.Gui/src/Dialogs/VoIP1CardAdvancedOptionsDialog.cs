/*
 * Edits the advanced settings of a VoIP1 card in four groups: provisioning server, Ethernet,
 * SIP/SIPS and QoS. The constructor builds the controls and fills the fixed lists. The caller then
 * passes an options object, with VLAN and DHCP flags, to SetFormDetail, which fills every control
 * and decides which ones are enabled. While the user edits, the four mode handlers switch
 * dependent controls on or off before raising Changing, and every other editor raises Changing
 * directly. SetEntityDetail copies every control back into the object kept from SetFormDetail,
 * disabled controls included, and ignoreEvents is the shared flag raised around each fill done
 * from code.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Controls;
using Teltetia.Resource;

namespace Teltetia.Gui.Dialogs
{
    /// <summary>
    /// Dialog for the advanced options of a VoIP1 card. SetFormDetail loads an options object into
    /// the controls, and SetEntityDetail writes the controls back into that same object. Changing
    /// is raised for each user edit.
    /// </summary>
    public class VoIP1CardAdvancedOptionsDialog : BaseWindowView
    {           
        /// <summary>
        /// This event is fired whenever changes in the form have been made by the user.
        /// </summary>
        public event EventHandler Changing;

        /// <summary>
        /// True while the dialog fills controls from code. Every handler checks it, so only user
        /// edits refresh dependent controls and raise Changing.
        /// </summary>
        private bool ignoreEvents;
        /// <summary>
        /// This is the object passed to SetFormDetail. SetEntityDetail updates it in place and does
        /// not make a copy.
        /// </summary>
        private VoIP1CardAdvancedOptions options;
        
        public VoIP1CardAdvancedOptionsDialog()
        {
            InitializeComponent();

            // InitializeComponent has to run first, because LayoutForm sets properties on the
            // controls it creates and would otherwise touch null fields.
            LayoutForm();
        }

        /// <summary>
        /// Applies the limits and fills every list control except the TFTP mode combo. That combo's
        /// items depend on the DHCP flag, so SetFormDetail builds its list on each call.
        /// </summary>
        private void LayoutForm()
        {
            // Binding the data sources here fires selection events before any options are loaded.
            // The flag keeps the handlers from casting SelectedValue or raising Changing at that
            // point.
            ignoreEvents = true;

            // TFTP Server
            tftpServerAddressTextBox.MaxLength = 63;

            // Root Cert File Name
            rootCertFileTextBox.MaxLength = 30;
            // Customised Cert File Name
            customisedCertFileTextBox.MaxLength = 30;
            // Cert File Name
            certFileTextBox.MaxLength = 30;
            // Private Key File Name
            privateKeyFileTextBox.MaxLength = 30;

            // The custom DHCP option number is limited to 128–254, the site-specific option range.
            // The designer sets the same bounds and an initial value of 128.
            dhcpCustomOptionSpinEdit.Properties.MinValue = 128;
            dhcpCustomOptionSpinEdit.Properties.MaxValue = 254;

            // Priority and precedence are 3-bit fields, so both run from 0 to 7.
            l2OtherUserPrioritySpinEdit.Properties.MinValue = 0;
            l2OtherUserPrioritySpinEdit.Properties.MaxValue = 7;

            l3OtherPrecedenceSpinEdit.Properties.MinValue = 0;
            l3OtherPrecedenceSpinEdit.Properties.MaxValue = 7;

            // Adding items selects nothing, so these seven combos have no selection until
            // SetFormDetail picks an item for each.
            PopulateBooleanComboBox(preferHostConfigComboBox);
            PopulateBooleanComboBox(padShortFrameComboBox);
            PopulateBooleanComboBox(acceptShortFrameComboBox);
            PopulateBooleanComboBox(l3OtherMinDelayComboBox);
            PopulateBooleanComboBox(l3OtherMaxThroughputComboBox);
            PopulateBooleanComboBox(l3OtherMaxReliabilityComboBox);
            PopulateBooleanComboBox(l3OtherMinCostComboBox);

            // Binding a non-empty list selects its first entry, so these six combos already hold a
            // value before any options are loaded.
            PopulateEnumComboBox(ethernetSpeedComboBox, typeof(EthernetSpeed));
            PopulateEnumComboBox(duplexComboBox, typeof(EthernetDuplex));
            PopulateEnumComboBox(sipTransportComboBox, typeof(SIPTransport));
            PopulateEnumComboBox(certPreferenceComboBox, typeof(VoIP1Certificate));
            PopulateEnumComboBox(qosModeComboBox, typeof(QoS));
            PopulateEnumComboBox(otherDiffServModeComboBox, typeof(QoSDiffServMode));

            ignoreEvents = false;
        }

        #region Private Methods
        /// <summary>
        /// Each combo gets exactly two items, Enabled and Disabled, as resource strings. Selection
        /// and readback both match on these strings, not on the item index.
        /// </summary>
        private void PopulateBooleanComboBox(ComboBox comboBox)
        {
            comboBox.Items.Add(Resources.IdEnabled);
            comboBox.Items.Add(Resources.IdDisabled);
        }

        /// <summary>
        /// ValueMember "Key" makes SelectedValue the enum value, which callers cast back to the
        /// enum type. DisplayMember "Value" shows the text paired with it.
        /// </summary>
        private void PopulateEnumComboBox(ComboBox comboBox, Type enumType)
        {
            // DisplayMember and ValueMember are set before DataSource so the binding uses them
            // straight away. The restricted TFTP list in SetFormDetail is built from
            // KeyValuePair<Enum, string>, whose Key and Value properties match these member names,
            // so it binds the same way.
            comboBox.DisplayMember = "Value";
            comboBox.ValueMember = "Key";
            comboBox.DataSource = EnumHelper.ToList(enumType);
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// This interface is called before the form is displayed to populate
        /// the data to the form.
        /// </summary>
        public void SetFormDetail(bool vlanEnable, bool dhcpEnable, VoIP1CardAdvancedOptions options)
        {
            // Only the reference is kept, so SetEntityDetail later writes into the caller's own
            // object. A null argument makes the first options read below throw, while the flag is
            // still set.
            this.options = options;

            // Setting the data sources and selections below fires SelectedIndexChanged and
            // TextChanged. The flag keeps those handlers from raising Changing or refreshing
            // controls part-way through the load.
            ignoreEvents = true;

            // The list is rebuilt on every call, so a restricted list from an earlier call with
            // DHCP off is replaced when DHCP is on.
            PopulateEnumComboBox(tftpServerModeComboBox, typeof(TFTPServerMode));
            // Without DHCP, the TFTP mode list shrinks to Disabled and a fixed address. Modes that
            // depend on DHCP are not offered in that case.
            if (!dhcpEnable)
            {
                // Keys are stored as Enum, so SelectedValue hands back the boxed TFTPServerMode
                // and the casts in this class still work.
                List<KeyValuePair<Enum, string>> list = new List<KeyValuePair<Enum, string>>();
                list.Add(new KeyValuePair<Enum, string>(TFTPServerMode.None, Teltetia.Core.EnumHelper.GetDescription(TFTPServerMode.None)));
                list.Add(new KeyValuePair<Enum, string>(TFTPServerMode.Static, Teltetia.Core.EnumHelper.GetDescription(TFTPServerMode.Static)));
                tftpServerModeComboBox.DataSource = list;
            }
            // A value that is not in the bound list leaves no selection. For example, with DHCP
            // off and a stored mode of Custom, the index becomes -1, and the block below falls
            // back to the first entry, None, which SetEntityDetail then writes back.
            tftpServerModeComboBox.SelectedValue = options.TftpServerMode;
            if (tftpServerModeComboBox.SelectedIndex < 0)
            {
                // The stored mode is not offered without DHCP, so the first offered mode is shown.
                tftpServerModeComboBox.SelectedIndex = 0;
            }
            // MaxLength limits only what the user types, so a longer stored address is still shown
            // in full and written back unchanged.
            tftpServerAddressTextBox.Text = options.TftpServerAddress;
            dhcpCustomOptionSpinEdit.Value = options.DhcpCustomOption;
            preferHostConfigComboBox.SelectedItem = options.PreferHostConfig ? Resources.IdEnabled : Resources.IdDisabled;

            ethernetSpeedComboBox.SelectedValue = options.EthernetSpeed;
            duplexComboBox.SelectedValue = options.Duplex;
            padShortFrameComboBox.SelectedItem = options.PadShortFrame ? Resources.IdEnabled : Resources.IdDisabled;
            acceptShortFrameComboBox.SelectedItem = options.AcceptShortFrame ? Resources.IdEnabled : Resources.IdDisabled;

            sipTransportComboBox.SelectedValue = options.SipTransport;
            certPreferenceComboBox.SelectedValue = options.CertificatePreference;
            rootCertFileTextBox.Text = options.RootCertificateFile;
            customisedCertFileTextBox.Text = options.CustomisedCertificateFile;
            certFileTextBox.Text = options.CertificateFile;
            privateKeyFileTextBox.Text = options.PrivateKeyFile;
            qosModeComboBox.SelectedValue = options.QoSMode;
            l2OtherUserPrioritySpinEdit.Value = options.L2OtherUserPriority;

            l3OtherPrecedenceSpinEdit.Value = options.L3OtherToS.Precedence;
            l3OtherMinDelayComboBox.SelectedItem = options.L3OtherToS.MinDelay ? Resources.IdEnabled : Resources.IdDisabled;
            l3OtherMaxThroughputComboBox.SelectedItem = options.L3OtherToS.MaxThroughput ? Resources.IdEnabled : Resources.IdDisabled;
            l3OtherMaxReliabilityComboBox.SelectedItem = options.L3OtherToS.MaxReliability ? Resources.IdEnabled : Resources.IdDisabled;
            l3OtherMinCostComboBox.SelectedItem = options.L3OtherToS.MinCost ? Resources.IdEnabled : Resources.IdDisabled;
            otherDiffServModeComboBox.SelectedValue = options.OtherDiffServMode;

            // Duplex can be edited only when a fixed speed is chosen. Under auto-negotiation the
            // link decides duplex itself.
            duplexComboBox.Enabled = options.EthernetSpeed != EthernetSpeed.SpeedAuto;
            // User priority is editable only when VLAN is enabled. The value applies only to
            // VLAN-tagged traffic.
            l2OtherUserPrioritySpinEdit.Enabled = vlanEnable;

            // The handlers are muted during the load, so enablement for the loaded modes has to be
            // applied explicitly here.
            RefreshTftpRelatedControls((TFTPServerMode)tftpServerModeComboBox.SelectedValue);
            RefreshSipsRelatedControls(options.SipTransport);
            RefreshQoSRelatedControls(options.QoSMode);

            ignoreEvents = false;
        }

        /// <summary>
        /// This interface is called when the Ok button is clicked on the main
        /// form to retrieve the entity.
        /// </summary>
        public void SetEntityDetail()
        {
            // This must follow SetFormDetail, because options is null until that call. Every combo
            // box must also have a selection, or the casts and ToString calls below throw.
            options.TftpServerMode = (TFTPServerMode)tftpServerModeComboBox.SelectedValue;
            // The address is copied whatever the TFTP mode is. Fields for modes that are not in
            // use therefore keep their values through a load and save.
            options.TftpServerAddress = tftpServerAddressTextBox.Text;
            // The spin edits hold decimals. Their minimum bounds (128, 0, 0) keep these casts to
            // uint from going negative.
            options.DhcpCustomOption = (uint)dhcpCustomOptionSpinEdit.Value;
            // The boolean combos store the localized strings, so each setting is read back by
            // comparing the text with Resources.IdEnabled.
            options.PreferHostConfig = preferHostConfigComboBox.SelectedItem.ToString().Equals(Resources.IdEnabled);

            options.EthernetSpeed = (EthernetSpeed)ethernetSpeedComboBox.SelectedValue;
            // Duplex is copied even when speed is auto-negotiated and the combo is disabled, so
            // the last fixed-speed choice is kept.
            options.Duplex = (EthernetDuplex)duplexComboBox.SelectedValue;
            options.PadShortFrame = padShortFrameComboBox.SelectedItem.ToString().Equals(Resources.IdEnabled);
            options.AcceptShortFrame = acceptShortFrameComboBox.SelectedItem.ToString().Equals(Resources.IdEnabled);

            options.SipTransport = (SIPTransport)sipTransportComboBox.SelectedValue;
            options.CertificatePreference = (VoIP1Certificate)certPreferenceComboBox.SelectedValue;
            options.RootCertificateFile = rootCertFileTextBox.Text;
            options.CustomisedCertificateFile = customisedCertFileTextBox.Text;
            options.CertificateFile = certFileTextBox.Text;
            options.PrivateKeyFile = privateKeyFileTextBox.Text;

            options.QoSMode = (QoS)qosModeComboBox.SelectedValue;
            // The user priority is copied even when VLAN is off and the spin edit is disabled.
            options.L2OtherUserPriority = (uint)l2OtherUserPrioritySpinEdit.Value;

            // The ToS values are written into the nested L3OtherToS object in place, and no new
            // object is made.
            options.L3OtherToS.Precedence = (uint)l3OtherPrecedenceSpinEdit.Value;
            options.L3OtherToS.MinDelay = l3OtherMinDelayComboBox.SelectedItem.ToString().Equals(Resources.IdEnabled);
            options.L3OtherToS.MaxThroughput = l3OtherMaxThroughputComboBox.SelectedItem.ToString().Equals(Resources.IdEnabled);
            options.L3OtherToS.MaxReliability = l3OtherMaxReliabilityComboBox.SelectedItem.ToString().Equals(Resources.IdEnabled);
            options.L3OtherToS.MinCost = l3OtherMinCostComboBox.SelectedItem.ToString().Equals(Resources.IdEnabled);
            options.OtherDiffServMode = (QoSDiffServMode)otherDiffServModeComboBox.SelectedValue;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Runs from SetFormDetail with the mode shown after loading, and from
        /// OnTftpServerModeChanging after each user pick.
        /// </summary>
        private void RefreshTftpRelatedControls(TFTPServerMode tftpServerMode)
        {
            // The address field applies only to TftpAddress, and the custom option number only to
            // TftpCustomOptions. Prefer-host-configuration applies to every mode except
            // TftpDisabled.
            tftpServerAddressTextBox.Enabled = tftpServerMode == TFTPServerMode.Static ? true : false;
            dhcpCustomOptionSpinEdit.Enabled = tftpServerMode == TFTPServerMode.Custom ? true : false;
            // With mode None all three controls are disabled. Static enables only the address and
            // prefer-host combo, and Custom enables only the option number and prefer-host combo.
            preferHostConfigComboBox.Enabled = tftpServerMode == TFTPServerMode.None ? false : true;
        }

        /// <summary>
        /// Runs from SetFormDetail with the stored transport, and from OnSipTransportModeChanging
        /// after each user pick.
        /// </summary>
        private void RefreshSipsRelatedControls(SIPTransport sipTransport)
        {
            // The certificate preference and the four file names apply only to SIPS over TLS. Any
            // other transport disables them but keeps their values.
            Boolean isEnableTcpSip = sipTransport == SIPTransport.TLS;

            certPreferenceComboBox.Enabled = isEnableTcpSip;
            rootCertFileTextBox.Enabled = isEnableTcpSip;
            customisedCertFileTextBox.Enabled = isEnableTcpSip;
            certFileTextBox.Enabled = isEnableTcpSip;
            privateKeyFileTextBox.Enabled = isEnableTcpSip;
        }

        /// <summary>
        /// Runs from SetFormDetail with the stored mode, and from OnQoSModeChanging after each user
        /// pick.
        /// </summary>
        private void RefreshQoSRelatedControls(QoS qosMode)
        {
            // Precedence and the four ToS flags are for FullTos, and the DiffServ mode is for
            // FullDiffServ. Any other QoS mode disables all of them.
            Boolean isEnableL3Tos = qosMode == QoS.ToS;
            // For example, QoS.ToS enables the precedence spin edit and the four flag combos,
            // QoS.DiffServ enables only the DiffServ combo, and any other mode leaves all six
            // disabled.
            Boolean isEnableL3DiffServ = qosMode == QoS.DiffServ;

            l3OtherPrecedenceSpinEdit.Enabled = isEnableL3Tos;
            l3OtherMinDelayComboBox.Enabled = isEnableL3Tos;
            l3OtherMaxThroughputComboBox.Enabled = isEnableL3Tos;
            l3OtherMaxReliabilityComboBox.Enabled = isEnableL3Tos;
            l3OtherMinCostComboBox.Enabled = isEnableL3Tos;
            otherDiffServModeComboBox.Enabled = isEnableL3DiffServ;
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Wired to SelectedIndexChanged of the TFTP mode combo. The combo is a drop-down list, so
        /// a user pick always leaves a selection for the cast.
        /// </summary>
        private void OnTftpServerModeChanging(object sender, EventArgs e)
        {
            if (!ignoreEvents)
            {
                // The enablement is refreshed before Changing is raised, so listeners already see
                // the controls in their new state.
                TFTPServerMode tftpServerMode = (TFTPServerMode)tftpServerModeComboBox.SelectedValue;
                RefreshTftpRelatedControls(tftpServerMode);
                OnChanging(sender, e);
            }
        }

        /// <summary>
        /// Wired to SelectedIndexChanged of the Ethernet speed combo. Only duplex depends on speed,
        /// so this handler uses no refresh method.
        /// </summary>
        private void OnEthernetSpeedChanging(object sender, EventArgs e)
        {
            if (!ignoreEvents)
            {
                EthernetSpeed ethernetSpeedMode = (EthernetSpeed)ethernetSpeedComboBox.SelectedValue;

                // This mirrors the rule applied on load: Duplex is disabled only for
                // auto-negotiation.
                duplexComboBox.Enabled = ethernetSpeedMode == EthernetSpeed.SpeedAuto ? false : true;
                OnChanging(sender, e);
            }
        }
       
        /// <summary>
        /// Wired to SelectedIndexChanged of the SIP transport combo. It enables or disables the
        /// certificate fields for the newly chosen transport.
        /// </summary>
        private void OnSipTransportModeChanging(object sender, EventArgs e)
        {
            if (!ignoreEvents)
            {
                SIPTransport sipTransportMode = (SIPTransport)sipTransportComboBox.SelectedValue;
                RefreshSipsRelatedControls(sipTransportMode);
                OnChanging(sender, e);
            }
        }

        /// <summary>
        /// Wired to SelectedIndexChanged of the QoS mode combo. It enables or disables the ToS and
        /// DiffServ fields for the newly chosen mode.
        /// </summary>
        private void OnQoSModeChanging(object sender, EventArgs e)
        {
            if (!ignoreEvents)
            {
                QoS qosMode = (QoS)qosModeComboBox.SelectedValue;
                RefreshQoSRelatedControls(qosMode);
                OnChanging(sender, e);
            }
        }

        private void OnChanging(object sender, EventArgs e)
        {
            // The designer also wires this method straight to text and selection changes, so the
            // flag is checked here as well as in the mode handlers.
            if (!ignoreEvents && Changing != null)
            {
                // The sender is always this dialog, never the control that changed.
                Changing(this, e);
            }
        }

        #endregion

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.TextBox privateKeyFileTextBox;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox certFileTextBox;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox customisedCertFileTextBox;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox rootCertFileTextBox;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.ComboBox certPreferenceComboBox;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.ComboBox sipTransportComboBox;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.GroupBox groupBox8;
        /// <summary>
        /// The designer sets IsFloatValue to false and the mask "d" on all three spin edits, so
        /// they hold whole numbers, and the uint casts in SetEntityDetail lose nothing.
        /// </summary>
        private DevExpress.XtraEditors.SpinEdit l3OtherPrecedenceSpinEdit;
        private DevExpress.XtraEditors.SpinEdit l2OtherUserPrioritySpinEdit;
        private System.Windows.Forms.ComboBox otherDiffServModeComboBox;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.ComboBox l3OtherMinCostComboBox;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.ComboBox l3OtherMaxReliabilityComboBox;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.ComboBox l3OtherMaxThroughputComboBox;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.ComboBox l3OtherMinDelayComboBox;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.ComboBox qosModeComboBox;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.ComboBox acceptShortFrameComboBox;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.ComboBox padShortFrameComboBox;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.ComboBox duplexComboBox;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.ComboBox ethernetSpeedComboBox;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.GroupBox groupBox6;
        private DevExpress.XtraEditors.SpinEdit dhcpCustomOptionSpinEdit;
        private System.Windows.Forms.TextBox tftpServerAddressTextBox;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.ComboBox tftpServerModeComboBox;
        private System.Windows.Forms.Label label24;
        private Teltetia.Gui.Controls.DialogButtons dialogButtons1;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControl layoutControl2;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox preferHostConfigComboBox;

        /// <summary>
        /// The components container is disposed only on an explicit Dispose call. The child
        /// controls are disposed by the base Dispose, which disposes every control in Controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a padded panel holds two layout controls. The left one stacks the
        /// provisioning, Ethernet and SIP groups, and the right one holds the QoS group, with the
        /// Ok and Cancel buttons docked at the bottom. It also wires each mode combo to its own
        /// handler and every other editor to OnChanging.
        /// </summary>
        private void InitializeComponent()
        {
            this.layoutControl2 = new DevExpress.XtraLayout.LayoutControl();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.l3OtherPrecedenceSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.l2OtherUserPrioritySpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.otherDiffServModeComboBox = new System.Windows.Forms.ComboBox();
            this.label19 = new System.Windows.Forms.Label();
            this.l3OtherMinCostComboBox = new System.Windows.Forms.ComboBox();
            this.label20 = new System.Windows.Forms.Label();
            this.l3OtherMaxReliabilityComboBox = new System.Windows.Forms.ComboBox();
            this.label41 = new System.Windows.Forms.Label();
            this.l3OtherMaxThroughputComboBox = new System.Windows.Forms.ComboBox();
            this.label40 = new System.Windows.Forms.Label();
            this.l3OtherMinDelayComboBox = new System.Windows.Forms.ComboBox();
            this.label39 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.qosModeComboBox = new System.Windows.Forms.ComboBox();
            this.label36 = new System.Windows.Forms.Label();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.acceptShortFrameComboBox = new System.Windows.Forms.ComboBox();
            this.label35 = new System.Windows.Forms.Label();
            this.padShortFrameComboBox = new System.Windows.Forms.ComboBox();
            this.label34 = new System.Windows.Forms.Label();
            this.duplexComboBox = new System.Windows.Forms.ComboBox();
            this.label33 = new System.Windows.Forms.Label();
            this.ethernetSpeedComboBox = new System.Windows.Forms.ComboBox();
            this.label32 = new System.Windows.Forms.Label();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.privateKeyFileTextBox = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.certFileTextBox = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.customisedCertFileTextBox = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.rootCertFileTextBox = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.certPreferenceComboBox = new System.Windows.Forms.ComboBox();
            this.label17 = new System.Windows.Forms.Label();
            this.sipTransportComboBox = new System.Windows.Forms.ComboBox();
            this.label18 = new System.Windows.Forms.Label();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.preferHostConfigComboBox = new System.Windows.Forms.ComboBox();
            this.dhcpCustomOptionSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.tftpServerAddressTextBox = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.tftpServerModeComboBox = new System.Windows.Forms.ComboBox();
            this.label24 = new System.Windows.Forms.Label();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.dialogButtons1 = new Teltetia.Gui.Controls.DialogButtons();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl2)).BeginInit();
            this.layoutControl2.SuspendLayout();
            this.groupBox8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.l3OtherPrecedenceSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.l2OtherUserPrioritySpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.groupBox6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dhcpCustomOptionSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // layoutControl2
            // 
            this.layoutControl2.Controls.Add(this.groupBox8);
            this.layoutControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl2.Location = new System.Drawing.Point(346, 4);
            this.layoutControl2.Name = "layoutControl2";
            this.layoutControl2.OptionsFocus.EnableAutoTabOrder = false;
            this.layoutControl2.Root = this.layoutControlGroup2;
            this.layoutControl2.Size = new System.Drawing.Size(316, 463);
            this.layoutControl2.TabIndex = 24;
            this.layoutControl2.Text = "layoutControl2";
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.l3OtherPrecedenceSpinEdit);
            this.groupBox8.Controls.Add(this.l2OtherUserPrioritySpinEdit);
            this.groupBox8.Controls.Add(this.otherDiffServModeComboBox);
            this.groupBox8.Controls.Add(this.label19);
            this.groupBox8.Controls.Add(this.l3OtherMinCostComboBox);
            this.groupBox8.Controls.Add(this.label20);
            this.groupBox8.Controls.Add(this.l3OtherMaxReliabilityComboBox);
            this.groupBox8.Controls.Add(this.label41);
            this.groupBox8.Controls.Add(this.l3OtherMaxThroughputComboBox);
            this.groupBox8.Controls.Add(this.label40);
            this.groupBox8.Controls.Add(this.l3OtherMinDelayComboBox);
            this.groupBox8.Controls.Add(this.label39);
            this.groupBox8.Controls.Add(this.label21);
            this.groupBox8.Controls.Add(this.label37);
            this.groupBox8.Controls.Add(this.qosModeComboBox);
            this.groupBox8.Controls.Add(this.label36);
            this.groupBox8.Location = new System.Drawing.Point(8, 0);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(308, 463);
            this.groupBox8.TabIndex = 9;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "IdQoS";
            // 
            // l3OtherPrecedenceSpinEdit
            // 
            this.l3OtherPrecedenceSpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.l3OtherPrecedenceSpinEdit.Location = new System.Drawing.Point(143, 73);
            this.l3OtherPrecedenceSpinEdit.Name = "l3OtherPrecedenceSpinEdit";
            this.l3OtherPrecedenceSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.l3OtherPrecedenceSpinEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.l3OtherPrecedenceSpinEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.l3OtherPrecedenceSpinEdit.Properties.IsFloatValue = false;
            this.l3OtherPrecedenceSpinEdit.Properties.Mask.EditMask = "d";
            this.l3OtherPrecedenceSpinEdit.Properties.MaxValue = new decimal(new int[] {
            7,
            0,
            0,
            0});
            this.l3OtherPrecedenceSpinEdit.Size = new System.Drawing.Size(150, 20);
            this.l3OtherPrecedenceSpinEdit.TabIndex = 5;
            this.l3OtherPrecedenceSpinEdit.TextChanged += new System.EventHandler(this.OnChanging);
            // 
            // l2OtherUserPrioritySpinEdit
            // 
            this.l2OtherUserPrioritySpinEdit.EditValue = new decimal(new int[] {
            7,
            0,
            0,
            0});
            this.l2OtherUserPrioritySpinEdit.Location = new System.Drawing.Point(143, 47);
            this.l2OtherUserPrioritySpinEdit.Name = "l2OtherUserPrioritySpinEdit";
            this.l2OtherUserPrioritySpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.l2OtherUserPrioritySpinEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.l2OtherUserPrioritySpinEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.l2OtherUserPrioritySpinEdit.Properties.IsFloatValue = false;
            this.l2OtherUserPrioritySpinEdit.Properties.Mask.EditMask = "d";
            this.l2OtherUserPrioritySpinEdit.Properties.MaxValue = new decimal(new int[] {
            7,
            0,
            0,
            0});
            this.l2OtherUserPrioritySpinEdit.Size = new System.Drawing.Size(150, 20);
            this.l2OtherUserPrioritySpinEdit.TabIndex = 3;
            this.l2OtherUserPrioritySpinEdit.TextChanged += new System.EventHandler(this.OnChanging);
            // 
            // otherDiffServModeComboBox
            // 
            this.otherDiffServModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.otherDiffServModeComboBox.FormattingEnabled = true;
            this.otherDiffServModeComboBox.Location = new System.Drawing.Point(143, 209);
            this.otherDiffServModeComboBox.Name = "otherDiffServModeComboBox";
            this.otherDiffServModeComboBox.Size = new System.Drawing.Size(150, 21);
            this.otherDiffServModeComboBox.TabIndex = 15;
            this.otherDiffServModeComboBox.SelectedIndexChanged += new System.EventHandler(this.OnChanging);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(8, 213);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(80, 13);
            this.label19.TabIndex = 14;
            this.label19.Text = "IdOtherDiffServ";
            // 
            // l3OtherMinCostComboBox
            // 
            this.l3OtherMinCostComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.l3OtherMinCostComboBox.FormattingEnabled = true;
            this.l3OtherMinCostComboBox.Location = new System.Drawing.Point(143, 182);
            this.l3OtherMinCostComboBox.Name = "l3OtherMinCostComboBox";
            this.l3OtherMinCostComboBox.Size = new System.Drawing.Size(150, 21);
            this.l3OtherMinCostComboBox.TabIndex = 13;
            this.l3OtherMinCostComboBox.SelectedIndexChanged += new System.EventHandler(this.OnChanging);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(8, 186);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(92, 13);
            this.label20.TabIndex = 12;
            this.label20.Text = "IdL3OtherMinCost";
            // 
            // l3OtherMaxReliabilityComboBox
            // 
            this.l3OtherMaxReliabilityComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.l3OtherMaxReliabilityComboBox.FormattingEnabled = true;
            this.l3OtherMaxReliabilityComboBox.Location = new System.Drawing.Point(143, 155);
            this.l3OtherMaxReliabilityComboBox.Name = "l3OtherMaxReliabilityComboBox";
            this.l3OtherMaxReliabilityComboBox.Size = new System.Drawing.Size(150, 21);
            this.l3OtherMaxReliabilityComboBox.TabIndex = 11;
            this.l3OtherMaxReliabilityComboBox.SelectedIndexChanged += new System.EventHandler(this.OnChanging);
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(8, 159);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(118, 13);
            this.label41.TabIndex = 10;
            this.label41.Text = "IdL3OtherMaxReliability";
            // 
            // l3OtherMaxThroughputComboBox
            // 
            this.l3OtherMaxThroughputComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.l3OtherMaxThroughputComboBox.FormattingEnabled = true;
            this.l3OtherMaxThroughputComboBox.Location = new System.Drawing.Point(143, 128);
            this.l3OtherMaxThroughputComboBox.Name = "l3OtherMaxThroughputComboBox";
            this.l3OtherMaxThroughputComboBox.Size = new System.Drawing.Size(150, 21);
            this.l3OtherMaxThroughputComboBox.TabIndex = 9;
            this.l3OtherMaxThroughputComboBox.SelectedIndexChanged += new System.EventHandler(this.OnChanging);
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(8, 132);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(129, 13);
            this.label40.TabIndex = 8;
            this.label40.Text = "IdL3OtherMaxThroughput";
            // 
            // l3OtherMinDelayComboBox
            // 
            this.l3OtherMinDelayComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.l3OtherMinDelayComboBox.FormattingEnabled = true;
            this.l3OtherMinDelayComboBox.Location = new System.Drawing.Point(143, 101);
            this.l3OtherMinDelayComboBox.Name = "l3OtherMinDelayComboBox";
            this.l3OtherMinDelayComboBox.Size = new System.Drawing.Size(150, 21);
            this.l3OtherMinDelayComboBox.TabIndex = 7;
            this.l3OtherMinDelayComboBox.SelectedIndexChanged += new System.EventHandler(this.OnChanging);
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(8, 105);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(98, 13);
            this.label39.TabIndex = 6;
            this.label39.Text = "IdL3OtherMinDelay";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(8, 77);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(112, 13);
            this.label21.TabIndex = 4;
            this.label21.Text = "IdL3OtherPrecedence";
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(8, 51);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(107, 13);
            this.label37.TabIndex = 2;
            this.label37.Text = "IdL2OtherUserPriority";
            // 
            // qosModeComboBox
            // 
            this.qosModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.qosModeComboBox.FormattingEnabled = true;
            this.qosModeComboBox.Location = new System.Drawing.Point(143, 20);
            this.qosModeComboBox.Name = "qosModeComboBox";
            this.qosModeComboBox.Size = new System.Drawing.Size(150, 21);
            this.qosModeComboBox.TabIndex = 1;
            this.qosModeComboBox.SelectedIndexChanged += new System.EventHandler(this.OnQoSModeChanging);
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(8, 24);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(43, 13);
            this.label36.TabIndex = 0;
            this.label36.Text = "IdMode";
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.CustomizationFormText = "layoutControlGroup2";
            this.layoutControlGroup2.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup2.GroupBordersVisible = false;
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem4});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup2.Size = new System.Drawing.Size(316, 463);
            this.layoutControlGroup2.Text = "layoutControlGroup2";
            this.layoutControlGroup2.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.groupBox8;
            this.layoutControlItem4.CustomizationFormText = "layoutControlItem4";
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Padding = new DevExpress.XtraLayout.Utils.Padding(8, 0, 0, 0);
            this.layoutControlItem4.Size = new System.Drawing.Size(316, 463);
            this.layoutControlItem4.Text = "layoutControlItem4";
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextToControlDistance = 0;
            this.layoutControlItem4.TextVisible = false;
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.groupBox7);
            this.layoutControl1.Controls.Add(this.groupBox9);
            this.layoutControl1.Controls.Add(this.groupBox6);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Left;
            this.layoutControl1.Location = new System.Drawing.Point(8, 4);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(2912, 562, 250, 350);
            this.layoutControl1.OptionsFocus.EnableAutoTabOrder = false;
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(338, 463);
            this.layoutControl1.TabIndex = 23;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.acceptShortFrameComboBox);
            this.groupBox7.Controls.Add(this.label35);
            this.groupBox7.Controls.Add(this.padShortFrameComboBox);
            this.groupBox7.Controls.Add(this.label34);
            this.groupBox7.Controls.Add(this.duplexComboBox);
            this.groupBox7.Controls.Add(this.label33);
            this.groupBox7.Controls.Add(this.ethernetSpeedComboBox);
            this.groupBox7.Controls.Add(this.label32);
            this.groupBox7.Location = new System.Drawing.Point(0, 137);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(338, 136);
            this.groupBox7.TabIndex = 8;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "IdNetworkEthernet";
            // 
            // acceptShortFrameComboBox
            // 
            this.acceptShortFrameComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.acceptShortFrameComboBox.FormattingEnabled = true;
            this.acceptShortFrameComboBox.Location = new System.Drawing.Point(175, 101);
            this.acceptShortFrameComboBox.Name = "acceptShortFrameComboBox";
            this.acceptShortFrameComboBox.Size = new System.Drawing.Size(150, 21);
            this.acceptShortFrameComboBox.TabIndex = 7;
            this.acceptShortFrameComboBox.SelectedIndexChanged += new System.EventHandler(this.OnChanging);
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(8, 105);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(104, 13);
            this.label35.TabIndex = 6;
            this.label35.Text = "IdAcceptShortFrame";
            // 
            // padShortFrameComboBox
            // 
            this.padShortFrameComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.padShortFrameComboBox.FormattingEnabled = true;
            this.padShortFrameComboBox.Location = new System.Drawing.Point(175, 74);
            this.padShortFrameComboBox.Name = "padShortFrameComboBox";
            this.padShortFrameComboBox.Size = new System.Drawing.Size(150, 21);
            this.padShortFrameComboBox.TabIndex = 5;
            this.padShortFrameComboBox.SelectedIndexChanged += new System.EventHandler(this.OnChanging);
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(8, 78);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(89, 13);
            this.label34.TabIndex = 4;
            this.label34.Text = "IdPadShortFrame";
            // 
            // duplexComboBox
            // 
            this.duplexComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.duplexComboBox.FormattingEnabled = true;
            this.duplexComboBox.Location = new System.Drawing.Point(175, 47);
            this.duplexComboBox.Name = "duplexComboBox";
            this.duplexComboBox.Size = new System.Drawing.Size(150, 21);
            this.duplexComboBox.TabIndex = 3;
            this.duplexComboBox.SelectedIndexChanged += new System.EventHandler(this.OnChanging);
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(8, 51);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(49, 13);
            this.label33.TabIndex = 2;
            this.label33.Text = "IdDuplex";
            // 
            // ethernetSpeedComboBox
            // 
            this.ethernetSpeedComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ethernetSpeedComboBox.FormattingEnabled = true;
            this.ethernetSpeedComboBox.Location = new System.Drawing.Point(175, 20);
            this.ethernetSpeedComboBox.Name = "ethernetSpeedComboBox";
            this.ethernetSpeedComboBox.Size = new System.Drawing.Size(150, 21);
            this.ethernetSpeedComboBox.TabIndex = 1;
            this.ethernetSpeedComboBox.SelectedIndexChanged += new System.EventHandler(this.OnEthernetSpeedChanging);
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(8, 24);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(87, 13);
            this.label32.TabIndex = 0;
            this.label32.Text = "IdEthernetSpeed";
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.privateKeyFileTextBox);
            this.groupBox9.Controls.Add(this.label13);
            this.groupBox9.Controls.Add(this.certFileTextBox);
            this.groupBox9.Controls.Add(this.label14);
            this.groupBox9.Controls.Add(this.customisedCertFileTextBox);
            this.groupBox9.Controls.Add(this.label15);
            this.groupBox9.Controls.Add(this.rootCertFileTextBox);
            this.groupBox9.Controls.Add(this.label16);
            this.groupBox9.Controls.Add(this.certPreferenceComboBox);
            this.groupBox9.Controls.Add(this.label17);
            this.groupBox9.Controls.Add(this.sipTransportComboBox);
            this.groupBox9.Controls.Add(this.label18);
            this.groupBox9.Location = new System.Drawing.Point(0, 275);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(338, 188);
            this.groupBox9.TabIndex = 10;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "IdSIPAndSIPSProtocols";
            // 
            // privateKeyFileTextBox
            // 
            this.privateKeyFileTextBox.Location = new System.Drawing.Point(175, 152);
            this.privateKeyFileTextBox.MaxLength = 30;
            this.privateKeyFileTextBox.Name = "privateKeyFileTextBox";
            this.privateKeyFileTextBox.Size = new System.Drawing.Size(150, 20);
            this.privateKeyFileTextBox.TabIndex = 11;
            this.privateKeyFileTextBox.TextChanged += new System.EventHandler(this.OnChanging);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(8, 156);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(111, 13);
            this.label13.TabIndex = 10;
            this.label13.Text = "IdPrivateKeyFileName";
            // 
            // certFileTextBox
            // 
            this.certFileTextBox.Location = new System.Drawing.Point(175, 126);
            this.certFileTextBox.MaxLength = 30;
            this.certFileTextBox.Name = "certFileTextBox";
            this.certFileTextBox.Size = new System.Drawing.Size(150, 20);
            this.certFileTextBox.TabIndex = 9;
            this.certFileTextBox.TextChanged += new System.EventHandler(this.OnChanging);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(8, 130);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(107, 13);
            this.label14.TabIndex = 8;
            this.label14.Text = "IdCertificateFileName";
            // 
            // customisedCertFileTextBox
            // 
            this.customisedCertFileTextBox.Location = new System.Drawing.Point(175, 100);
            this.customisedCertFileTextBox.MaxLength = 30;
            this.customisedCertFileTextBox.Name = "customisedCertFileTextBox";
            this.customisedCertFileTextBox.Size = new System.Drawing.Size(150, 20);
            this.customisedCertFileTextBox.TabIndex = 7;
            this.customisedCertFileTextBox.TextChanged += new System.EventHandler(this.OnChanging);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(8, 104);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(161, 13);
            this.label15.TabIndex = 6;
            this.label15.Text = "IdCustomisedCertificateFileName";
            // 
            // rootCertFileTextBox
            // 
            this.rootCertFileTextBox.Location = new System.Drawing.Point(175, 74);
            this.rootCertFileTextBox.MaxLength = 30;
            this.rootCertFileTextBox.Name = "rootCertFileTextBox";
            this.rootCertFileTextBox.Size = new System.Drawing.Size(150, 20);
            this.rootCertFileTextBox.TabIndex = 5;
            this.rootCertFileTextBox.TextChanged += new System.EventHandler(this.OnChanging);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(8, 78);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(130, 13);
            this.label16.TabIndex = 4;
            this.label16.Text = "IdRootCertificateFileName";
            // 
            // certPreferenceComboBox
            // 
            this.certPreferenceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.certPreferenceComboBox.FormattingEnabled = true;
            this.certPreferenceComboBox.Location = new System.Drawing.Point(175, 47);
            this.certPreferenceComboBox.Name = "certPreferenceComboBox";
            this.certPreferenceComboBox.Size = new System.Drawing.Size(150, 21);
            this.certPreferenceComboBox.TabIndex = 3;
            this.certPreferenceComboBox.SelectedIndexChanged += new System.EventHandler(this.OnChanging);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(8, 51);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(115, 13);
            this.label17.TabIndex = 2;
            this.label17.Text = "IdCertificatePreference";
            // 
            // sipTransportComboBox
            // 
            this.sipTransportComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sipTransportComboBox.FormattingEnabled = true;
            this.sipTransportComboBox.Location = new System.Drawing.Point(175, 20);
            this.sipTransportComboBox.Name = "sipTransportComboBox";
            this.sipTransportComboBox.Size = new System.Drawing.Size(150, 21);
            this.sipTransportComboBox.TabIndex = 1;
            this.sipTransportComboBox.SelectedIndexChanged += new System.EventHandler(this.OnSipTransportModeChanging);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(8, 24);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(61, 13);
            this.label18.TabIndex = 0;
            this.label18.Text = "IdTransport";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.label1);
            this.groupBox6.Controls.Add(this.preferHostConfigComboBox);
            this.groupBox6.Controls.Add(this.dhcpCustomOptionSpinEdit);
            this.groupBox6.Controls.Add(this.tftpServerAddressTextBox);
            this.groupBox6.Controls.Add(this.label22);
            this.groupBox6.Controls.Add(this.label23);
            this.groupBox6.Controls.Add(this.tftpServerModeComboBox);
            this.groupBox6.Controls.Add(this.label24);
            this.groupBox6.Location = new System.Drawing.Point(0, 0);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(338, 135);
            this.groupBox6.TabIndex = 7;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "IdNetworkProvisioningServer";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 103);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(128, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "IdPreferHostConfiguration";
            // 
            // preferHostConfigComboBox
            // 
            this.preferHostConfigComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.preferHostConfigComboBox.FormattingEnabled = true;
            this.preferHostConfigComboBox.Location = new System.Drawing.Point(175, 99);
            this.preferHostConfigComboBox.Name = "preferHostConfigComboBox";
            this.preferHostConfigComboBox.Size = new System.Drawing.Size(150, 21);
            this.preferHostConfigComboBox.TabIndex = 6;
            this.preferHostConfigComboBox.SelectedIndexChanged += new System.EventHandler(this.OnChanging);
            // 
            // dhcpCustomOptionSpinEdit
            // 
            this.dhcpCustomOptionSpinEdit.EditValue = new decimal(new int[] {
            128,
            0,
            0,
            0});
            this.dhcpCustomOptionSpinEdit.Location = new System.Drawing.Point(175, 73);
            this.dhcpCustomOptionSpinEdit.Name = "dhcpCustomOptionSpinEdit";
            this.dhcpCustomOptionSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dhcpCustomOptionSpinEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.dhcpCustomOptionSpinEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.dhcpCustomOptionSpinEdit.Properties.IsFloatValue = false;
            this.dhcpCustomOptionSpinEdit.Properties.Mask.EditMask = "d";
            this.dhcpCustomOptionSpinEdit.Properties.MaxValue = new decimal(new int[] {
            254,
            0,
            0,
            0});
            this.dhcpCustomOptionSpinEdit.Properties.MinValue = new decimal(new int[] {
            128,
            0,
            0,
            0});
            this.dhcpCustomOptionSpinEdit.Size = new System.Drawing.Size(150, 20);
            this.dhcpCustomOptionSpinEdit.TabIndex = 5;
            this.dhcpCustomOptionSpinEdit.TextChanged += new System.EventHandler(this.OnChanging);
            // 
            // tftpServerAddressTextBox
            // 
            this.tftpServerAddressTextBox.Location = new System.Drawing.Point(175, 47);
            this.tftpServerAddressTextBox.MaxLength = 63;
            this.tftpServerAddressTextBox.Name = "tftpServerAddressTextBox";
            this.tftpServerAddressTextBox.Size = new System.Drawing.Size(150, 20);
            this.tftpServerAddressTextBox.TabIndex = 3;
            this.tftpServerAddressTextBox.TextChanged += new System.EventHandler(this.OnChanging);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(8, 77);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(112, 13);
            this.label22.TabIndex = 4;
            this.label22.Text = "IdDHCPCustomOption";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(8, 51);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(112, 13);
            this.label23.TabIndex = 2;
            this.label23.Text = "IdTFTPServerAddress";
            // 
            // tftpServerModeComboBox
            // 
            this.tftpServerModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tftpServerModeComboBox.FormattingEnabled = true;
            this.tftpServerModeComboBox.Location = new System.Drawing.Point(175, 20);
            this.tftpServerModeComboBox.Name = "tftpServerModeComboBox";
            this.tftpServerModeComboBox.Size = new System.Drawing.Size(150, 21);
            this.tftpServerModeComboBox.TabIndex = 1;
            this.tftpServerModeComboBox.SelectedIndexChanged += new System.EventHandler(this.OnTftpServerModeChanging);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(8, 24);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(101, 13);
            this.label24.TabIndex = 0;
            this.label24.Text = "IdTFTPServerMode";
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.layoutControlItem3});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup1.Size = new System.Drawing.Size(338, 463);
            this.layoutControlGroup1.Text = "Root";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.groupBox6;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.MaxSize = new System.Drawing.Size(0, 135);
            this.layoutControlItem1.MinSize = new System.Drawing.Size(100, 135);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItem1.Size = new System.Drawing.Size(338, 135);
            this.layoutControlItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.groupBox7;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 135);
            this.layoutControlItem2.MaxSize = new System.Drawing.Size(0, 138);
            this.layoutControlItem2.MinSize = new System.Drawing.Size(100, 138);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 2, 0);
            this.layoutControlItem2.Size = new System.Drawing.Size(338, 138);
            this.layoutControlItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem2.Text = "layoutControlItem2";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.groupBox9;
            this.layoutControlItem3.CustomizationFormText = "layoutControlItem3";
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 273);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 2, 0);
            this.layoutControlItem3.Size = new System.Drawing.Size(338, 190);
            this.layoutControlItem3.Text = "layoutControlItem3";
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextToControlDistance = 0;
            this.layoutControlItem3.TextVisible = false;
            // 
            // dialogButtons1
            // 
            this.dialogButtons1.ButtonWidth = 75;
            this.dialogButtons1.DialogController = true;
            this.dialogButtons1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dialogButtons1.Location = new System.Drawing.Point(0, 467);
            this.dialogButtons1.Name = "dialogButtons1";
            this.dialogButtons1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.dialogButtons1.Size = new System.Drawing.Size(670, 37);
            this.dialogButtons1.TabIndex = 22;
            this.dialogButtons1.VisibleButtons = Teltetia.Gui.Controls.StandardButtons.Ok | Teltetia.Gui.Controls.StandardButtons.Cancel;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.layoutControl2);
            this.panel1.Controls.Add(this.layoutControl1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(8, 4, 8, 0);
            this.panel1.Size = new System.Drawing.Size(670, 467);
            this.panel1.TabIndex = 25;
            // 
            // VoIP1CardAdvancedOptionsDialog
            // 
            this.ClientSize = new System.Drawing.Size(670, 504);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.dialogButtons1);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(686, 542);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(686, 542);
            this.Name = "VoIP1CardAdvancedOptionsDialog";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Advanced VoIP Card Options";
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl2)).EndInit();
            this.layoutControl2.ResumeLayout(false);
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.l3OtherPrecedenceSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.l2OtherUserPrioritySpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dhcpCustomOptionSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
