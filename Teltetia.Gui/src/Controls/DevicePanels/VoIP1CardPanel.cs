/*
 * Edits the network, time and advanced options of one VoIP1Card. LayoutControl fills the combo
 * boxes and must run before any card is loaded, because loading selects items by value and the
 * properties that read the selections fail when nothing is selected. SetControlDetail keeps the
 * card and copies its values into the controls while ignoreEvents is set; SetEntityDetail later
 * writes the controls back into a card, either the kept one, a new one or a clipboard copy.
 * Advanced options live in a private copy that the options dialog edits and that is copied again
 * into the card when written. User edits go to OnChanging, and VLAN, QoS, SIP transport and
 * time-sync mode changes also raise their own events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Windows.Forms;

using Teltetia.BusinessLayer.Clipboard;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Config;
using Teltetia.Gui.Dialogs;
using Teltetia.Resource;

namespace Teltetia.Gui.Controls.DevicePanels
{
    public partial class VoIP1CardPanel : BaseTelcoDeviceEntityPanel
    {
        #region Events
        /// <summary>
        /// Raised only from the VLAN combo's handler; while a subscriber is attached, the VLAN ID
        /// editor's enabled state is updated before it fires.
        /// </summary>
        public event EventHandler VLanEnableChanging;
        /// <summary>
        /// Raised after the advanced options dialog closes with OK and the QoS mode read afterwards
        /// differs from the one read before it opened.
        /// </summary>
        public event EventHandler QoSModeChanging;
        public event EventHandler SipTransportChanging;
        /// <summary>
        /// Raised after OnChanging when the user picks another time-sync mode and the dependent
        /// controls have been refreshed.
        /// </summary>
        public event EventHandler TimeSyncModeChanging;
        #endregion Events

        #region Private Members
        /// <summary>
        /// The entity passed to the last SetControlDetail(DeviceEntity); it is the target of
        /// SetEntityDetail() and supplies CardNumber to validation messages, so it must be set
        /// before those are used.
        /// </summary>
        VoIP1Card card;
        /// <summary>
        /// Working copy of the card's advanced options, kept apart from card.AdvancedOptions so
        /// dialog edits do not reach the entity until SetEntityDetail copies them back.
        /// </summary>
        VoIP1CardAdvancedOptions advancedCardOptions;
        #endregion Private Members

        #region Public Properties
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool VLanEnable
        {
            get
            {
                // Compares the displayed text with Resources.IdEnabled; if no item is selected,
                // SelectedItem is null and the ToString call throws.
                return vlanEnableComboBox.SelectedItem.ToString().Equals(Resources.IdEnabled);
            }
        }
        
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool DhcpEnable
        {
            get
            {
                return dhcpComboBox.SelectedItem.ToString().Equals(Resources.IdEnabled);
            }
        }
 
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public QoS QoSMode
        {
            // Reads the working copy, so it reflects dialog edits that have not yet been written
            // to the entity.
            get { return advancedCardOptions.QoSMode; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SIPTransport SipTransport
        {
            get { return advancedCardOptions.SipTransport; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TimeSynchronisationMode TimeSyncMode
        {
            // The combo is bound to a list of KeyValuePair<Enum, string> items, so the selected
            // pair is unboxed and its key cast back to the enum.
            get { return (TimeSynchronisationMode)((KeyValuePair<Enum, string>)timeSyncModeComboBox.SelectedItem).Key; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public VoIP1Card CurrentVoIPCardConfig
        {
            get
            {
                // Each read builds a new card holding only what SetEntityDetail writes;
                // HardwareDevice and CardNumber are left unset, unlike CopyClipboard.
                VoIP1Card card = new VoIP1Card();

                SetEntityDetail(card);

                return card;
            }
        }
        #endregion Public Properties

        #region Constructor
        public VoIP1CardPanel()
        {
            InitializeComponent();

            disabledPanel.DisabledText = Resources.IdVoIPCardDisabled;
            disabledPanel.DisabledDescription = Resources.IdVoIPCardDisabledDescription;
        }
        #endregion Constructor

        #region User Interface
        public override void LayoutControl()
        {
            // Set so the handlers that test ignoreEvents skip the selection changes raised while
            // the lists are bound below.
            ignoreEvents = true;

            vlanIdSpinEdit.Properties.MinValue = VoIP1Limits.VlanIdMin;
            vlanIdSpinEdit.Properties.MaxValue = VoIP1Limits.VlanIdMax;
            domainTextBox.MaxLength = 30;
            sntpAddressTextBox.MaxLength = 63;

            // Each boolean combo holds the two resource strings that VLanEnable, DhcpEnable and
            // SetControlDetail compare against.
            PopulateBooleanComboBox(vlanEnableComboBox);
            PopulateBooleanComboBox(dhcpComboBox);
            PopulateBooleanComboBox(dayLightSavingComboBox);
            PopulateEnumComboBox(timeSyncModeComboBox, typeof(TimeSynchronisationMode));
            // SetEntityDetail unboxes the selected interval as uint, so the list items must be
            // uint values.
            timeSyncIntervalComboBox.DataSource = Manager.VoIP1.TimeSyncIntervals;
            // SetControlDetail selects a zone by index TimeZone - 1, so the list order must match
            // zone numbers from 1 upward: a card with TimeZone 5 selects index 4, whose ZoneNumber
            // is written back on save.
            timeZoneComboBox.DataSource = Manager.VoIP1.TelcoTimeZones;
            
            ignoreEvents = false;
        }

        public override void SetControlDetail(DeviceEntity entity)
        {
            // An entity of another type leaves card null and the controls unchanged.
            card = entity as VoIP1Card;

            if (card != null)
            {
                SetControlDetail(card);
            }
        }

        public override void SetEntityDetail()
        {
            // Writes into the entity last loaded, so SetControlDetail must have received a
            // VoIP1Card first.
            SetEntityDetail(card);
        }

        public override List<string> PerformValidation()
        {
            List<string> messages = new List<string>();

            string message = null;

            // While the disabled panel is shown no checks run and an empty list is returned.
            if (!IsDisabledPanelVisible)
            {
                IPAddress address = ipAddressControl.GetAddress();
                IPAddress subnet = netMaskAddressControl.GetAddress();
                IPAddress gateway = gatewayAddressControl.GetAddress();

                // The address, mask and gateway are only checked for static addressing; with DHCP
                // they are disabled and not validated.
                if (!DhcpEnable)
                {
                    message = ValidationToolIPAddressAndSubnetMaskAndGatewayAreValid.Validate(address, subnet, gateway);

                    if (message != null)
                    {
                        message = String.Format("{0} {1}: {2}", Resources.IdCard, card.CardNumber, message);
                        messages.Add(message);
                    }
                }

                IPAddress primaryDns = primaryDnsAddressControl.GetAddress();

                if (!primaryDns.Equals(IPAddress.Any))
                {
                    message = ValidationToolIPAddressIsValid.Validate(primaryDns);

                    if (message != null)
                    {
                        message = String.Format("{0} {1}: {2} {3}", Resources.IdCard, card.CardNumber, Resources.IdPrimaryDNS, message);
                        messages.Add(message);
                    }
                    else if (!DhcpEnable && !address.Equals(IPAddress.Any))
                    {
                        if (primaryDns.Equals(address))
                        {
                            messages.Add(String.Format(Resources.IdVoIPCardLevelAddressMustBeDifferentFromCardIPAddress, card.CardNumber, Resources.IdPrimaryDNS, primaryDns, address));
                        }
                        else if(gateway.Equals(IPAddress.Any) && !ValidationToolIPAddressIsOnSubnet.Validate(primaryDns, address, subnet))
                        {
                            messages.Add(String.Format(Resources.IdVoIPCardLevelAddressMustBeInSubnetAsCardIPAddress, card.CardNumber, Resources.IdPrimaryDNS, primaryDns, address));
                        }
                    }
                }

                IPAddress secondaryDns = secondaryDnsAddressControl.GetAddress();
                
                // Follows the same rules as the primary DNS block, after first requiring a primary
                // DNS.
                if (!secondaryDns.Equals(IPAddress.Any))
                {
                    if (primaryDns.Equals(IPAddress.Any))
                    {
                        // This message carries no card number prefix and does not stop the
                        // remaining secondary DNS checks.
                        messages.Add(Resources.IdVoIPCardPrimaryDNSMustNotBeEmptyIfSecondaryDNSIsConfigured);
                    }

                    message = ValidationToolIPAddressIsValid.Validate(secondaryDns);

                    if (message != null)
                    {
                        message = String.Format("{0} {1}: {2} {3}", Resources.IdCard, card.CardNumber, Resources.IdSecondaryDNS, message);
                        messages.Add(message);
                    }
                    else if (!DhcpEnable && !address.Equals(IPAddress.Any))
                    {
                        if (secondaryDns.Equals(address))
                        {
                            messages.Add(String.Format(Resources.IdVoIPCardLevelAddressMustBeDifferentFromCardIPAddress, card.CardNumber, Resources.IdSecondaryDNS, secondaryDns, address));
                        }
                        else if (gateway.Equals(IPAddress.Any) && !ValidationToolIPAddressIsOnSubnet.Validate(secondaryDns, address, subnet))
                        {
                            messages.Add(String.Format(Resources.IdVoIPCardLevelAddressMustBeInSubnetAsCardIPAddress, card.CardNumber, Resources.IdSecondaryDNS, secondaryDns, address));
                        }
                    }
                }

                // Both must be set before they are compared, so two unset fields never count as
                // duplicates.
                if (!primaryDns.Equals(IPAddress.Any) && !secondaryDns.Equals(IPAddress.Any))
                {
                    if (primaryDns.Equals(secondaryDns))
                    {
                        messages.Add(Resources.IdVoIPCardSecondaryDNSMustBeDifferentFromPrimaryDNS);
                    }
                }

                // The SNTP address is only checked in SNTP mode, where its text box is enabled.
                if (this.TimeSyncMode == TimeSynchronisationMode.SNTP)
                {
                    string sntpAddress = sntpAddressTextBox.Text;

                    // An empty SNTP address is accepted with DHCP on and rejected with static
                    // addressing.
                    if (String.IsNullOrEmpty(sntpAddress))
                    {
                        if (!DhcpEnable)
                        {
                            message = String.Format(Resources.IdVoIPCardSNTPAddressMustBeConfigured, card.CardNumber);
                            messages.Add(message);
                        }
                    }
                    else
                    {
                        // The initial value is always replaced, since an out argument must be
                        // assigned by the called method.
                        IPAddress sntpIPAddress = IPAddress.Any;
                        message = ValidationToolNetworkAddressStringIsValid.Validate(sntpAddress, Resources.IdSNTPAddress, out sntpIPAddress);

                        if (message != null)
                        {
                            message = String.Format("{0} {1}: {2}", Resources.IdCard, card.CardNumber, message);
                            messages.Add(message);
                        }
                        else if (!DhcpEnable && !address.Equals(IPAddress.Any) && !sntpIPAddress.Equals(IPAddress.Any))
                        {
                            if (sntpIPAddress.Equals(address))
                            {
                                messages.Add(String.Format(Resources.IdVoIPCardLevelAddressMustBeDifferentFromCardIPAddress, card.CardNumber, Resources.IdSNTPAddress, sntpIPAddress, address));
                            }
                            else if(gateway.Equals(IPAddress.Any) && !ValidationToolIPAddressIsOnSubnet.Validate(sntpIPAddress, address, subnet))
                            {
                                messages.Add(String.Format(Resources.IdVoIPCardLevelAddressMustBeInSubnetAsCardIPAddress, card.CardNumber, Resources.IdSNTPAddress, sntpIPAddress, address));
                            }
                        }
                    }
                }

                // The TFTP address comes from the advanced options copy, not from a control on
                // this panel, and is only checked in Static mode.
                if (advancedCardOptions.TftpServerMode == TFTPServerMode.Static)
                {
                    string tftpAddress = advancedCardOptions.TftpServerAddress;

                    IPAddress tftpIPAddress = IPAddress.Any;
                    message = ValidationToolNetworkAddressStringIsValid.Validate(tftpAddress, Resources.IdTFTPServerAddress, out tftpIPAddress);

                    if (message != null)
                    {
                        message = String.Format("{0} {1}: {2}", Resources.IdCard, card.CardNumber, message);
                        messages.Add(message);
                    }
                    else if (!DhcpEnable && !address.Equals(IPAddress.Any) && !tftpIPAddress.Equals(IPAddress.Any))
                    {
                        if (tftpIPAddress.Equals(address))
                        {
                            messages.Add(String.Format(Resources.IdVoIPCardLevelAddressMustBeDifferentFromCardIPAddress, card.CardNumber, Resources.IdTFTPServerAddress, tftpIPAddress, address));
                        }
                        else if(gateway.Equals(IPAddress.Any) && !ValidationToolIPAddressIsOnSubnet.Validate(tftpIPAddress, address, subnet))
                        {
                            messages.Add(String.Format(Resources.IdVoIPCardLevelAddressMustBeInSubnetAsCardIPAddress, card.CardNumber, Resources.IdTFTPServerAddress, tftpIPAddress, address));
                        }
                    }
                }

                // Both of these certificate preferences need at least one of the root or
                // customised certificate files.
                if (advancedCardOptions.CertificatePreference == VoIP1Certificate.FullyVerify || 
                    advancedCardOptions.CertificatePreference == VoIP1Certificate.Trust)
                {
                    if (String.IsNullOrEmpty(advancedCardOptions.RootCertificateFile) &&
                        String.IsNullOrEmpty(advancedCardOptions.CustomisedCertificateFile))
                    {
                        message = String.Format(Resources.IdVoIPCardRootOrCustomisedCertificateFileMustBeConfigured, card.CardNumber);
                        messages.Add(message);
                    }
                }

                // Any configured certificate or key file requires a TFTP server mode other than
                // None.
                if (!String.IsNullOrEmpty(advancedCardOptions.RootCertificateFile) ||
                    !String.IsNullOrEmpty(advancedCardOptions.CustomisedCertificateFile) ||
                    !String.IsNullOrEmpty(advancedCardOptions.CertificateFile) ||
                    !String.IsNullOrEmpty(advancedCardOptions.PrivateKeyFile))
                {
                    if (advancedCardOptions.TftpServerMode == TFTPServerMode.None)
                    {
                        message = String.Format(Resources.IdVoIPCardTFTPServerMustBeEnabledForCertificateDownload, card.CardNumber);
                        messages.Add(message);
                    }
                }
            }

            // An empty list means the panel passed every check.
            return messages;
        }

        public override BaseClipboardData CopyClipboard()
        {
            // Keeps the current card's HardwareDevice and CardNumber but takes all other values
            // from the controls, so edits not yet saved are copied too.
            VoIP1Card voipCard = new VoIP1Card();
            voipCard.HardwareDevice = card.HardwareDevice;
            voipCard.CardNumber = card.CardNumber;

            this.SetEntityDetail(voipCard);

            return new VoIPCardClipboardData(voipCard);
        }

        public override void PasteClipboard(BaseClipboardData clipboardData)
        {
            VoIPCardClipboardData voipCardClipboardData = clipboardData as VoIPCardClipboardData;

            if (voipCardClipboardData != null)
            {
                // Loading runs with change events suppressed, so OnChanging is raised afterwards
                // to report the pasted values as an edit.
                this.SetControlDetail(voipCardClipboardData.Card);
                this.OnChanging();
            }
        }

        public override void ShowOrHideDisabledPanel(bool show)
        {
            // The layout and the button panel are hidden while the disabled panel is shown and
            // shown again when it is hidden.
            layoutControl.Visible = show == false;

            panel.Visible = show == false;
            panel.BringToFront();

            base.ShowOrHideDisabledPanel(show);
        }

        void SetControlDetail(VoIP1Card card)
        {
            ignoreEvents = true;

            // The options are copied so the dialog and panel never edit the object owned by the
            // card.
            CopyVoIP1CardAdvancedOptions copy = new CopyVoIP1CardAdvancedOptions();
            advancedCardOptions = copy.Copy(card.AdvancedOptions);

            vlanEnableComboBox.SelectedItem = card.VlanEnable ? Resources.IdEnabled : Resources.IdDisabled;
            vlanIdSpinEdit.Value = card.VlanId;
            dhcpComboBox.SelectedItem = card.DhcpEnable ? Resources.IdEnabled : Resources.IdDisabled;
            domainTextBox.Text = card.Domain;
            ipAddressControl.SetAddress(card.IPAddress);
            netMaskAddressControl.SetAddress(card.SubnetMask);
            gatewayAddressControl.SetAddress(card.Gateway);
            primaryDnsAddressControl.SetAddress(card.PrimaryDns);
            secondaryDnsAddressControl.SetAddress(card.SecondaryDns);
            // Matches the enum against the Key member set up in PopulateEnumComboBox.
            timeSyncModeComboBox.SelectedValue = card.TimeSynchronisationMode;
            sntpAddressTextBox.Text = card.SntpAddress;
            dayLightSavingComboBox.SelectedItem = card.DaylightSavingEnable ? Resources.IdEnabled : Resources.IdDisabled;
            // Selects by equality with the boxed uint, so an interval missing from the list leaves
            // no selection.
            timeSyncIntervalComboBox.SelectedItem = card.TimeSynchronisationInterval;
            timeZoneComboBox.SelectedIndex = card.TimeZone - 1;

            // Set here directly because ignoreEvents stops OnVLanEnableChanging from doing it
            // during the load.
            vlanIdSpinEdit.Enabled = card.VlanEnable;

            // Called explicitly for the same reason: the DHCP and time-sync handlers return early
            // while ignoreEvents is true.
            RefreshDhcpRelatedControls(card.DhcpEnable);
            RefreshTimeSyncRelatedControls(card.TimeSynchronisationMode);

            ignoreEvents = false;
        }

        void SetEntityDetail(VoIP1Card card)
        {
            card.VlanEnable = this.VLanEnable;
            // The spin edit accepts whole numbers only and is limited to the VoIP1Limits range, so
            // the decimal converts to uint without a fraction.
            card.VlanId = (uint)vlanIdSpinEdit.Value;
            card.DhcpEnable = this.DhcpEnable;
            card.Domain = domainTextBox.Text;
            card.IPAddress = ipAddressControl.GetAddress();
            card.SubnetMask = netMaskAddressControl.GetAddress();
            card.Gateway = gatewayAddressControl.GetAddress();
            card.PrimaryDns = primaryDnsAddressControl.GetAddress();
            card.SecondaryDns = secondaryDnsAddressControl.GetAddress();
            card.TimeSynchronisationMode = this.TimeSyncMode;
            card.SntpAddress = sntpAddressTextBox.Text;
            card.DaylightSavingEnable = dayLightSavingComboBox.SelectedItem.ToString().Equals(Resources.IdEnabled);
            // Unboxing throws if no interval is selected or the item is not a uint.
            card.TimeSynchronisationInterval = (uint)timeSyncIntervalComboBox.SelectedItem;
            // A missing selection makes the as-cast return null and the ZoneNumber read throw.
            card.TimeZone = (timeZoneComboBox.SelectedItem as TelcoTimeZone).ZoneNumber;
            // Copied again so the entity and this panel do not share one options object after
            // saving.
            card.AdvancedOptions = new CopyVoIP1CardAdvancedOptions().Copy(advancedCardOptions);
        }

        void PopulateBooleanComboBox(ComboBox comboBox)
        {
            // Items are appended, so the combo must be filled only once.
            comboBox.Items.Add(Resources.IdEnabled);
            comboBox.Items.Add(Resources.IdDisabled);
        }

        void PopulateEnumComboBox(ComboBox comboBox, Type enumType)
        {
            // Display and value members are set before DataSource so the bound KeyValuePair items
            // show their Value and select by Key.
            comboBox.DisplayMember = "Value";
            comboBox.ValueMember = "Key";
            comboBox.DataSource = EnumHelper.ToList(enumType);
        }

        void RefreshDhcpRelatedControls(bool dhcpEnable)
        {
            // Only the address, mask and gateway depend on DHCP; domain and DNS fields stay
            // editable.
            ipAddressControl.Enabled = !dhcpEnable;
            netMaskAddressControl.Enabled = !dhcpEnable;
            gatewayAddressControl.Enabled = !dhcpEnable;
        }

        void RefreshTimeSyncRelatedControls(TimeSynchronisationMode timeSyncMode)
        {
            // All four time settings are editable only in SNTP mode and are disabled in every
            // other mode.
            bool synchronise = timeSyncMode == TimeSynchronisationMode.SNTP;

            sntpAddressTextBox.Enabled = synchronise;
            dayLightSavingComboBox.Enabled = synchronise;
            timeSyncIntervalComboBox.Enabled = synchronise;
            timeZoneComboBox.Enabled = synchronise;
        }
        #endregion User Interface

        #region Event Handling
        void OnAdvancedCardOptionsButtonClicked(object sender, EventArgs e)
        {
            // Captured before the dialog opens so they can be compared with the working copy after
            // dialog.SetEntityDetail().
            QoS qos = this.advancedCardOptions.QoSMode;
            SIPTransport sipTransport = this.advancedCardOptions.SipTransport;

            VoIP1CardAdvancedOptionsDialog dialog = new VoIP1CardAdvancedOptionsDialog();
            dialog.SetFormDetail(this.VLanEnable, this.DhcpEnable, this.advancedCardOptions);
            // Forwards the dialog's Changing notifications to this panel's OnChanging while it is
            // open.
            dialog.Changing += OnVoIPCardOptionValueChanged;

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                dialog.Changing -= OnVoIPCardOptionValueChanged;
                // Applied only on OK; other results leave the working copy as it was passed to the
                // dialog.
                dialog.SetEntityDetail();

                if (this.advancedCardOptions.QoSMode != qos)
                {
                    OnQoSModeChanging();
                }

                if (this.advancedCardOptions.SipTransport != sipTransport)
                {
                    OnSipTransportChanging();
                }
            }
        }

        void OnVLanEnableChanging(object sender, EventArgs e)
        {
            if (!ignoreEvents)
            {
                if (VLanEnableChanging != null)
                {
                    // Reads the new selection, so the VLAN ID editor is enabled only when VLAN is
                    // Enabled.
                    vlanIdSpinEdit.Enabled = this.VLanEnable;

                    VLanEnableChanging(this, e);
                }
            }
        }

        void OnQoSModeChanging()
        {
            if (!ignoreEvents)
            {
                if (QoSModeChanging != null)
                {
                    QoSModeChanging(this, new EventArgs());
                }
            }
        }

        void OnSipTransportChanging()
        {
            if (!ignoreEvents)
            {
                if (SipTransportChanging != null)
                {
                    SipTransportChanging(this, new EventArgs());
                }
            }
        }

        void OnDhcpEnableChanging(object sender, EventArgs e)
        {
            if (!ignoreEvents)
            {
                // DhcpEnable already reflects the new selection when SelectedIndexChanged fires.
                RefreshDhcpRelatedControls(DhcpEnable);

                OnChanging();
            }
        }

        void OnTimeSyncModeChanging(object sender, EventArgs e)
        {
            if (!ignoreEvents)
            {
                // Controls are refreshed before OnChanging and the mode event, so subscribers see
                // the new enabled state.
                RefreshTimeSyncRelatedControls(TimeSyncMode);

                OnChanging();

                if (TimeSyncModeChanging != null)
                {
                    TimeSyncModeChanging(this, new EventArgs());
                }
            }
        }

        void OnVoIPCardOptionValueChanged(object sender, EventArgs e)
        {
            // Shared by the text boxes, the spin edit and the time combos; it does not test
            // ignoreEvents itself.
            OnChanging();
        }

        void OnIPAddressControlFieldChangedEvent(object sender, Win32Controls.FieldChangedEventArgs e)
        {
            // Fires on each changed field of any of the five IP address controls.
            OnChanging();
        }
        #endregion Event Handling
    }
}
