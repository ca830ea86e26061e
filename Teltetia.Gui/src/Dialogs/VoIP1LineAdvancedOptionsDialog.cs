/*
 * Shows and edits one VoIP line's advanced options on four tabs: call features, RTP/SRTP, QoS and
 * NAT. The constructor builds the controls, then LayoutForm sets spin ranges and fills the
 * drop-downs. SetFormDetail copies a VoIP1LineAdvancedOptions object into the controls and keeps a
 * reference to it. SetEntityDetail later writes the controls back into that same object, so
 * SetFormDetail must be called first. Editor changes reach OnChanging, which raises Changing
 * unless ignoreEvents is set. The NAT static and STUN "use" drop-downs exclude each other and
 * enable or disable their own fields.
 */
using System;
using System.Windows.Forms;

using Teltetia.Core;
using Teltetia.Core.Xml;
using Teltetia.Devices;
using Teltetia.Resource;
using Teltetia.Win32Controls;

namespace Teltetia.Gui.Dialogs
{
    /// <summary>
    /// Allows the user to select advanced VoIP options for a line.
    /// </summary>
    public partial class VoIP1LineAdvancedOptionsDialog : BaseWindowView
    {
        #region Private Fields

        /// <summary>
        /// While true, OnChanging and the NAT and STUN handlers do nothing. It is set around
        /// programmatic filling so that selection and value changes made by code neither raise
        /// Changing nor run the NAT and STUN mutual-exclusion logic.
        /// </summary>
        private bool ignoreEvents;
        /// <summary>
        /// Set by SetFormDetail and written into by SetEntityDetail. The dialog edits the caller's
        /// object in place, and SetEntityDetail needs this reference to be set.
        /// </summary>
        private VoIP1LineAdvancedOptions options;

        #endregion

        #region Public Events

        /// <summary>
        /// The event that is called when an option has changed.
        /// </summary>
        public event EventHandler Changing;

        #endregion
        
        #region Public Methods

        /// <summary>
        /// Initializes a new instance of the VoIP1LineAdvancedOptionsDialog class.
        /// </summary>
        public VoIP1LineAdvancedOptionsDialog()
        {
            InitializeComponent();
            LayoutForm();
        }

        #endregion

        #region Private Methods
        
        private void LayoutForm()
        {
            ignoreEvents = true;

            // These repeat the spin limits also given in InitializeComponent. The priority and
            // precedence editors get an explicit minimum of 0 here.
            rtpPortStartSpinEdit.Properties.MinValue = 4000;
            rtpPortStartSpinEdit.Properties.MaxValue = 65535;
            rtpPortEndSpinEdit.Properties.MinValue = 4000;
            rtpPortEndSpinEdit.Properties.MaxValue = 65535;

            rtpPrioritySpinEdit.Properties.MinValue = 0;
            rtpPrioritySpinEdit.Properties.MaxValue = 7;
            callControlPrioritySpinEdit.Properties.MinValue = 0;
            callControlPrioritySpinEdit.Properties.MaxValue = 7;

            rtpPrecedenceSpinEdit.Properties.MinValue = 0;
            rtpPrecedenceSpinEdit.Properties.MaxValue = 7;
            callControlPrecedenceSpinEdit.Properties.MinValue = 0;
            callControlPrecedenceSpinEdit.Properties.MaxValue = 7;

            keepAliveIntervalSpinEdit.Properties.MinValue = 20;
            keepAliveIntervalSpinEdit.Properties.MaxValue = 300;

            natRtpPortSpinEdit.Properties.MinValue = 4000;
            natRtpPortSpinEdit.Properties.MaxValue = 65535;

            natSignallingPortSpinEdit.Properties.MinValue = 2000;
            natSignallingPortSpinEdit.Properties.MaxValue = 65535;

            stunServerPortSpinEdit.Properties.MinValue = 2000;
            stunServerPortSpinEdit.Properties.MaxValue = 65535;
            // Caps the STUN server address text at 63 characters, so the value written back by
            // SetEntityDetail is never longer.
            stunServerAddressTextBox.MaxLength = 63;

            // Starts hidden. OnKeyDown toggles it with Ctrl+Shift+F12. SetFormDetail and
            // SetEntityDetail still load and save its check boxes while it is hidden.
            tcpAdvancedGroupBox.Visible = false;

            // These drop-downs hold the two resource strings rather than booleans. Their state is
            // read by comparing the selected item's text with Resources.IdEnabled.
            PopulateBooleanComboBox(staticRtpPortComboBox);
            PopulateBooleanComboBox(rtpMinDelayComboBox);
            PopulateBooleanComboBox(rtpMaxThroughputComboBox);
            PopulateBooleanComboBox(rtpMaxReliabilityComboBox);
            PopulateBooleanComboBox(rtpMinCostComboBox);
            PopulateBooleanComboBox(callControlMinDelayComboBox);
            PopulateBooleanComboBox(callControlMaxThroughputComboBox);
            PopulateBooleanComboBox(callControlMaxReliabilityComboBox);
            PopulateBooleanComboBox(callControlMinCostComboBox);
            PopulateBooleanComboBox(natStaticUseComboBox);
            PopulateBooleanComboBox(stunUseComboBox);
            // Enum-backed drop-downs are data-bound, so SetFormDetail selects by SelectedValue and
            // SetEntityDetail casts SelectedValue back to the enum type.
            PopulateEnumComboBox(srtpComboBox, typeof(VoIP1SRTP));
            PopulateEnumComboBox(encodingRateComboBox, typeof(VoIP1EncodingRate));
            PopulateEnumComboBox(rtpTrafficComboBox, typeof(QoSDiffServMode));
            PopulateEnumComboBox(callControlTrafficComboBox, typeof(QoSDiffServMode));
            PopulateEnumComboBox(keepAliveModeComboBox, typeof(VoIP1KeepAliveMode));

            ignoreEvents = false;
        }

        private void PopulateBooleanComboBox(ComboBox comboBox)
        {
            // Items are added in a fixed order: Enabled at index 0, Disabled at index 1.
            comboBox.Items.Add(Resources.IdEnabled);
            comboBox.Items.Add(Resources.IdDisabled);
        }

        private void PopulateEnumComboBox(ComboBox comboBox, Type enumType)
        {
            // Binds each list item's Key as the selected value and its Value as the shown text,
            // using the list built by EnumHelper.ToList.
            comboBox.DisplayMember = "Value";
            comboBox.ValueMember = "Key";
            comboBox.DataSource = EnumHelper.ToList(enumType);
        }

        /// <summary>
        /// Set the values from the line to the form.
        /// </summary>
        /// <param name="vlanEnable">Indicates whether or not VLAN is enabled.</param>
        /// <param name="qosMode">The quality of service mode.</param>
        /// <param name="sipTransport">The transport type.</param>
        /// <param name="options">The line options.</param>
        public void SetFormDetail(bool vlanEnable, 
                                  QoS qosMode, 
                                  SIPTransport sipTransport, 
                                  VoIP1LineAdvancedOptions options)
        {
            // Keeps the caller's object so that SetEntityDetail later writes into the same
            // instance.
            this.options = options;

            // Suppresses the handlers while each control is set. For that reason the enabled
            // states at the end of this method are set directly instead of through the NAT and
            // STUN handlers.
            ignoreEvents = true;
            
            callerIdCheckBox.Checked = options.CallerIdEnable;
            useOneAudioCheckBox.Checked = options.UseOneAudioFormat;
            
            rtpPortStartSpinEdit.Value = options.RTPPortStart;
            rtpPortEndSpinEdit.Value = options.RTPPortEnd;
            // Picks the shared resource string so that SetEntityDetail's text comparison
            // round-trips the flag, for example true becomes IdEnabled, which reads back as true.
            staticRtpPortComboBox.SelectedItem = options.StaticRTPPortEnable ? Resources.IdEnabled : Resources.IdDisabled;
            srtpComboBox.SelectedValue = options.SRTP;
            encodingRateComboBox.SelectedValue = options.EncodingRate;

            noDelayCheckBox.Checked = options.TCPNoDelay;
            provideTimeStampCheckBox.Checked = options.TCPProvideTimeStamp;
            pawCheckBox.Checked = options.TCPPawEnable;
            rttAlgorithmCheckBox.Checked = options.TCPRttAlgorithmEnable;
            usePeerMssCheckBox.Checked = options.TCPUsePeerMSS;
            permitSackCheckBox.Checked = options.TCPPermitSACK;
            sendSackCheckBox.Checked = options.TCPSendSACK;
            fastRetransmitCheckBox.Checked = options.TCPFastRetransmit;

            rtpPrioritySpinEdit.Value = options.L2RTPUserPriority;
            callControlPrioritySpinEdit.Value = options.L2CallControlUserPriority;
            rtpTrafficComboBox.SelectedValue = options.L3RTPTraffic;
            callControlTrafficComboBox.SelectedValue = options.L3CallControlTraffic;
            rtpPrecedenceSpinEdit.Value = options.L3RTPToS.Precedence;
            rtpMinDelayComboBox.SelectedItem = options.L3RTPToS.MinDelay ? Resources.IdEnabled : Resources.IdDisabled;
            rtpMaxThroughputComboBox.SelectedItem = options.L3RTPToS.MaxThroughput ? Resources.IdEnabled : Resources.IdDisabled;
            rtpMaxReliabilityComboBox.SelectedItem = options.L3RTPToS.MaxReliability ? Resources.IdEnabled : Resources.IdDisabled;
            rtpMinCostComboBox.SelectedItem = options.L3RTPToS.MinCost ? Resources.IdEnabled : Resources.IdDisabled;
            callControlPrecedenceSpinEdit.Value = options.L3CallControlToS.Precedence;
            callControlMinDelayComboBox.SelectedItem = options.L3CallControlToS.MinDelay ? Resources.IdEnabled : Resources.IdDisabled;
            callControlMaxThroughputComboBox.SelectedItem = options.L3CallControlToS.MaxThroughput ? Resources.IdEnabled : Resources.IdDisabled;
            callControlMaxReliabilityComboBox.SelectedItem = options.L3CallControlToS.MaxReliability ? Resources.IdEnabled : Resources.IdDisabled;
            callControlMinCostComboBox.SelectedItem = options.L3CallControlToS.MinCost ? Resources.IdEnabled : Resources.IdDisabled;

            keepAliveModeComboBox.SelectedValue = options.KeepAliveMode;
            keepAliveIntervalSpinEdit.Value = options.KeepAliveInterval;

            natStaticUseComboBox.SelectedItem = options.NATStaticEnable ? Resources.IdEnabled : Resources.IdDisabled;
            natPublicAddressControl.SetAddress(options.NATStaticPublicAddress);
            natRtpPortSpinEdit.Value = options.NATStaticRTPPort;
            natSignallingPortSpinEdit.Value = options.NATStaticSignalingPort;

            stunUseComboBox.SelectedItem = options.STUNEnable ? Resources.IdEnabled : Resources.IdDisabled;
            stunServerAddressTextBox.Text = options.STUNServerAddress;
            stunServerPortSpinEdit.Value = options.STUNServerPort;

            // Repeats the enabling that OnNatStaticUseComboBoxSelectedIndexChanged and
            // OnStunUseComboBoxSelectedIndexChanged would do, because those handlers are
            // suppressed here.
            natPublicAddressControl.Enabled = options.NATStaticEnable;
            natRtpPortSpinEdit.Enabled = options.NATStaticEnable;
            natSignallingPortSpinEdit.Enabled = options.NATStaticEnable;
            stunServerPortSpinEdit.Enabled = options.STUNEnable;
            stunServerAddressTextBox.Enabled = options.STUNEnable;

            // The SRTP choice can be edited only when the transport is not TLS.
            srtpComboBox.Enabled = sipTransport != SIPTransport.TLS;
            layer2GroupBox.Enabled = vlanEnable;
            // At most one of the two layer-3 groups is enabled, depending on the QoS mode. Any
            // other mode leaves both disabled, while their values are still saved.
            layer3DiffServGroupBox.Enabled = qosMode == QoS.DiffServ;
            layer3TosGroupBox.Enabled = qosMode == QoS.ToS;

            ignoreEvents = false;
        }

        /// <summary>
        /// Set the values from the form to the line.
        /// </summary>
        public void SetEntityDetail()
        {
            // Copies every control into options with no validation of its own. Disabled or hidden
            // controls are saved as well, so their last values persist.
            options.CallerIdEnable = callerIdCheckBox.Checked;
            options.UseOneAudioFormat = useOneAudioCheckBox.Checked;
            
            // The spin editors hold decimals with IsFloatValue off. The cast turns them into
            // whole-number uints within the ranges set in LayoutForm.
            options.RTPPortStart = (uint)rtpPortStartSpinEdit.Value;
            options.RTPPortEnd = (uint)rtpPortEndSpinEdit.Value;
            // True only when the selected item's text equals Resources.IdEnabled. Any other item
            // yields false.
            options.StaticRTPPortEnable = staticRtpPortComboBox.SelectedItem.ToString().Equals(Resources.IdEnabled);
            options.SRTP = (VoIP1SRTP)srtpComboBox.SelectedValue;
            options.EncodingRate = (VoIP1EncodingRate)encodingRateComboBox.SelectedValue;

            options.TCPNoDelay = noDelayCheckBox.Checked;
            options.TCPProvideTimeStamp = provideTimeStampCheckBox.Checked;
            options.TCPPawEnable = pawCheckBox.Checked;
            options.TCPRttAlgorithmEnable = rttAlgorithmCheckBox.Checked;
            options.TCPUsePeerMSS = usePeerMssCheckBox.Checked;
            options.TCPPermitSACK = permitSackCheckBox.Checked;
            options.TCPSendSACK = sendSackCheckBox.Checked;
            options.TCPFastRetransmit = fastRetransmitCheckBox.Checked;

            options.L2RTPUserPriority = (uint)rtpPrioritySpinEdit.Value;
            options.L2CallControlUserPriority = (uint)callControlPrioritySpinEdit.Value;
            options.L3RTPTraffic = (QoSDiffServMode)rtpTrafficComboBox.SelectedValue;
            options.L3CallControlTraffic = (QoSDiffServMode)callControlTrafficComboBox.SelectedValue;
            options.L3RTPToS.Precedence = (uint)rtpPrecedenceSpinEdit.Value;
            options.L3RTPToS.MinDelay = rtpMinDelayComboBox.SelectedItem.ToString().Equals(Resources.IdEnabled);
            options.L3RTPToS.MaxThroughput = rtpMaxThroughputComboBox.SelectedItem.ToString().Equals(Resources.IdEnabled);
            options.L3RTPToS.MaxReliability = rtpMaxReliabilityComboBox.SelectedItem.ToString().Equals(Resources.IdEnabled);
            options.L3RTPToS.MinCost = rtpMinCostComboBox.SelectedItem.ToString().Equals(Resources.IdEnabled);
            options.L3CallControlToS.Precedence = (uint)callControlPrecedenceSpinEdit.Value;
            options.L3CallControlToS.MinDelay = callControlMinDelayComboBox.SelectedItem.ToString().Equals(Resources.IdEnabled);
            options.L3CallControlToS.MaxThroughput = callControlMaxThroughputComboBox.SelectedItem.ToString().Equals(Resources.IdEnabled);
            options.L3CallControlToS.MaxReliability = callControlMaxReliabilityComboBox.SelectedItem.ToString().Equals(Resources.IdEnabled);
            options.L3CallControlToS.MinCost = callControlMinCostComboBox.SelectedItem.ToString().Equals(Resources.IdEnabled);

            options.KeepAliveMode = (VoIP1KeepAliveMode)keepAliveModeComboBox.SelectedValue;
            options.KeepAliveInterval = (uint)keepAliveIntervalSpinEdit.Value;

            options.NATStaticEnable = natStaticUseComboBox.SelectedItem.ToString().Equals(Resources.IdEnabled);
            options.NATStaticPublicAddress = natPublicAddressControl.GetAddress();
            options.NATStaticRTPPort = (uint)natRtpPortSpinEdit.Value;
            options.NATStaticSignalingPort = (uint)natSignallingPortSpinEdit.Value;

            options.STUNEnable = stunUseComboBox.SelectedItem.ToString().Equals(Resources.IdEnabled);
            options.STUNServerAddress = stunServerAddressTextBox.Text;
            options.STUNServerPort = (uint)stunServerPortSpinEdit.Value;
        }

        private void OnNatStaticUseComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            if (!ignoreEvents)
            {
                // Reads both drop-downs after the change to find a conflict where both are
                // enabled.
                var natStaticEnable = natStaticUseComboBox.SelectedItem.ToString().Equals(Resources.IdEnabled);
                var stunEnable = stunUseComboBox.SelectedItem.ToString().Equals(Resources.IdEnabled);

                if (natStaticEnable && stunEnable)
                {
                    // This assignment fires OnStunUseComboBoxSelectedIndexChanged at once, because
                    // ignoreEvents is false. Example: with STUN on, the user turns NAT on. Here
                    // nat=true and stun=true, so STUN is set to Disabled. The nested STUN handler
                    // then sees nat=true and stun=false, has no conflict, disables the STUN fields
                    // and raises Changing. Control returns here, the NAT fields are enabled, and
                    // Changing is raised a second time.
                    stunUseComboBox.SelectedItem = Resources.IdDisabled;
                }

                natPublicAddressControl.Enabled = natStaticEnable;
                natRtpPortSpinEdit.Enabled = natStaticEnable;
                natSignallingPortSpinEdit.Enabled = natStaticEnable;
                
                // Forwards to OnChanging, since this drop-down is not wired to it directly.
                OnChanging(sender, e);
            }
        }

        private void OnStunUseComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            if (!ignoreEvents)
            {
                var natStaticEnable = natStaticUseComboBox.SelectedItem.ToString().Equals(Resources.IdEnabled);
                var stunEnable = stunUseComboBox.SelectedItem.ToString().Equals(Resources.IdEnabled);
                
                if (natStaticEnable && stunEnable)
                {
                    // Mirrors the NAT handler: this re-enters
                    // OnNatStaticUseComboBoxSelectedIndexChanged, which finds no conflict,
                    // disables the NAT fields and raises Changing before this handler raises it
                    // again.
                    natStaticUseComboBox.SelectedItem = Resources.IdDisabled;
                }

                stunServerPortSpinEdit.Enabled = stunEnable;
                stunServerAddressTextBox.Enabled = stunEnable;

                OnChanging(sender, e);
            }
        }
        

        private void OnNatPublicAddressChanged(object sender, FieldChangedEventArgs e)
        {
            // Passes the address control's FieldChangedEventArgs through unchanged as the Changing
            // arguments.
            OnChanging(sender, e);
        }

        private void OnChanging(object sender, EventArgs e)
        {
            // Raises Changing with the dialog itself as sender, not the edited control. It is
            // skipped during programmatic loads or when nothing is subscribed.
            if (!ignoreEvents && Changing != null)
            {
                Changing(this, e);
            }
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview on the form lets this see keys pressed in any child control. Only
            // Ctrl+Shift+F12 toggles the TCP group; other keys pass through untouched.
            if (e.Control && e.Shift && e.KeyCode == Keys.F12)
            {
                tcpAdvancedGroupBox.Visible = !tcpAdvancedGroupBox.Visible;
            }
        }
        #endregion
    }
}
