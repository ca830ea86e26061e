/*
 * Edits one VoIP1Line through text boxes, spin edits and combo boxes that are built in code, one
 * row at a time. SetControlDetail copies a line into the controls and SetEntityDetail copies the
 * controls back into it. CurrentVoIPLineConfig does the same into a fresh line, which is what the
 * clipboard uses. The line's advanced options live in a copy held by the panel: the advanced
 * dialog edits that copy, and SetEntityDetail copies it out again. The combo boxes have items for
 * SelectedValue to match only after LayoutControl has bound them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Teltetia.BusinessLayer.Clipboard;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Dialogs;
using Teltetia.Resource;

namespace Teltetia.Gui.Controls.DevicePanels
{
    /// <summary>
    /// VoIP 1 line setup panel: the SIP account, proxy and session settings of one line, with the
    /// line's advanced options edited in VoIP1LineAdvancedOptionsDialog. The card-level VLAN, QoS
    /// and transport settings are handed in by the owner so the dialog can grey out what does not
    /// apply.
    /// </summary>
    public class VoIP1LinePanel : BaseTelcoDeviceEntityPanel
    {
        /// <summary>
        /// Spin edit maxima. 65535 is the highest TCP/UDP port, and UInt32.MaxValue lets the time
        /// fields hold any uint, so the (uint) casts in SetEntityDetail stay in range.
        /// </summary>
        private const decimal MaxPort = 65535;
        private const decimal MaxTime = UInt32.MaxValue;

        /// <summary>
        /// The line last loaded by SetControlDetail(DeviceEntity). It supplies the identity fields
        /// and the validation prefix, and it is null when the entity given was not a VoIP1Line.
        /// </summary>
        private VoIP1Line line;
        /// <summary>
        /// The panel's own copy of the line's advanced options. It starts as a new object, so the
        /// dialog and validation have something to work on before any line is loaded.
        /// </summary>
        private VoIP1LineAdvancedOptions advancedOptions = new VoIP1LineAdvancedOptions();
        /// <summary>
        /// Card-level settings set by the owner. The panel only passes them on to the advanced
        /// options dialog.
        /// </summary>
        private bool vlanEnable;
        private QoS qosMode;
        private SIPTransport sipTransport;

        private TableLayoutPanel layoutPanel;
        private TextBox extensionTextBox;
        private TextBox displayNameTextBox;
        private TextBox domainTextBox;
        private TextBox authenticationUserTextBox;
        private TextBox authenticationPasswordTextBox;
        private TextBox proxyAddressTextBox;
        private NumericUpDown proxyPortSpinEdit;
        private ComboBox proxyVendorComboBox;
        private TextBox outboundProxyAddressTextBox;
        private NumericUpDown outboundProxyPortSpinEdit;
        private NumericUpDown registrationExpirationSpinEdit;
        private NumericUpDown signallingPortSpinEdit;
        private NumericUpDown t1TimerSpinEdit;
        private NumericUpDown retransmitTimeoutSpinEdit;
        private CheckBox sessionTimerCheckBox;
        private ComboBox sessionRefresherComboBox;
        private NumericUpDown sessionExpirationSpinEdit;
        private NumericUpDown minimumSessionExpirationSpinEdit;
        private ComboBox prackComboBox;
        private TextBox sipsKeywordTextBox;
        private Button advancedButton;

        public VoIP1LinePanel()
        {
            InitializeComponent();
        }

        #region Public Properties

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool VLanEnable
        {
            get { return vlanEnable; }
            set { vlanEnable = value; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public QoS QoSMode
        {
            get { return qosMode; }
            set { qosMode = value; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SIPTransport SipTransport
        {
            get { return sipTransport; }
            set { sipTransport = value; }
        }

        /// <summary>
        /// A new line built from the current controls each time it is read.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public VoIP1Line CurrentVoIPLineConfig
        {
            // No control holds the hardware device, line number or card, so these come from the
            // loaded line; everything else is read from the controls, and each read returns a
            // separate object.
            get
            {
                VoIP1Line current = new VoIP1Line();
                if (line != null)
                {
                    current.HardwareDevice = line.HardwareDevice;
                    current.LineNumber = line.LineNumber;
                    current.VoIPCard = line.VoIPCard;
                }
                SetEntityDetail(current);
                return current;
            }
        }

        #endregion

        #region BaseTelcoDeviceEntityPanel

        public override void LayoutControl()
        {
            // ignoreEvents is set around the binding, because binding selects the first item of
            // each list and so raises SelectedIndexChanged.
            ignoreEvents = true;
            PopulateEnumComboBox(proxyVendorComboBox, typeof(VoIP1ProxyVendor));
            PopulateEnumComboBox(sessionRefresherComboBox, typeof(VoIP1SessionRefresher));
            PopulateEnumComboBox(prackComboBox, typeof(VoIP1Prack));
            ignoreEvents = false;
        }

        public override void SetControlDetail(DeviceEntity entity)
        {
            // An entity of another type leaves line null. The controls then keep their old values,
            // and SetEntityDetail() and PerformValidation do nothing.
            line = entity as VoIP1Line;
            if (line != null)
            {
                SetControlDetail(line);
            }
        }

        public override void SetEntityDetail()
        {
            SetEntityDetail(line);
        }

        public override List<string> PerformValidation()
        {
            List<string> messages = new List<string>();
            // Checks run only when a line is loaded and IsDisabledPanelVisible is false; otherwise
            // an empty list comes back.
            if (!IsDisabledPanelVisible && line != null)
            {
                string prefix = String.Format("{0} {1}: ", Resources.IdVoIPLine, line.LineNumber);
                // All is true for an empty string, so a blank extension passes; any other
                // character, such as '-' or a space, fails.
                if (!extensionTextBox.Text.All(Char.IsLetterOrDigit))
                {
                    messages.Add(prefix + Resources.IdVoIPLineInvalidSIPExtension);
                }
                // The user name and password must be both blank or both filled. Only the user name
                // is trimmed, so user "  " with password "x" fails, while user "u1" with password
                // " " passes.
                if ((authenticationUserTextBox.Text.Trim().Length == 0) != (authenticationPasswordTextBox.Text.Length == 0))
                {
                    messages.Add(prefix + Resources.IdVoIPLineAuthenticationUserNameOrPasswordIsBlank);
                }
                // The RTP range is checked on the panel's copy of the advanced options, which
                // already holds the dialog's latest edits before they are written to the line.
                if (advancedOptions.RTPPortStart > advancedOptions.RTPPortEnd)
                {
                    messages.Add(prefix + Resources.IdVoIPLineInvalidRTPPortRange);
                }
            }
            return messages;
        }

        public override BaseClipboardData CopyClipboard()
        {
            return new VoIPLineClipboardData(CurrentVoIPLineConfig);
        }

        public override void PasteClipboard(BaseClipboardData clipboardData)
        {
            VoIPLineClipboardData lineData = clipboardData as VoIPLineClipboardData;
            if (lineData != null)
            {
                // Only the controls and the advanced options take the pasted values. The line
                // field keeps the line being edited, so SetEntityDetail writes the pasted settings
                // into that line under its own identity.
                SetControlDetail(lineData.Line);
                // Raised after SetControlDetail has put ignoreEvents back to its earlier value.
                OnChanging();
            }
        }

        #endregion

        #region Implementation

        private static void PopulateEnumComboBox(ComboBox comboBox, Type enumType)
        {
            // Items from EnumHelper.ToList are shown by their Value member and selected by their
            // Key member, so SelectedValue reads and takes the Key.
            comboBox.DisplayMember = "Value";
            comboBox.ValueMember = "Key";
            comboBox.DataSource = EnumHelper.ToList(enumType);
        }

        private static void SetSpinValue(NumericUpDown spinEdit, uint value)
        {
            // NumericUpDown throws when Value is set outside Minimum..Maximum, so the value is
            // clamped first: 70000 set into a port edit with maximum 65535 becomes 65535.
            spinEdit.Value = Math.Max(spinEdit.Minimum, Math.Min(spinEdit.Maximum, value));
        }

        private void SetControlDetail(VoIP1Line source)
        {
            // The caller's ignoreEvents state is saved and restored rather than cleared, so a
            // caller that had already set it keeps it set.
            bool previousIgnoreEvents = ignoreEvents;
            ignoreEvents = true;

            // Null strings become empty strings, so the text boxes, and later the line, never hold
            // null here.
            extensionTextBox.Text = source.SipExtension ?? String.Empty;
            displayNameTextBox.Text = source.SipDisplayName ?? String.Empty;
            domainTextBox.Text = source.SipDomain ?? String.Empty;
            authenticationUserTextBox.Text = source.AuthenticationUser ?? String.Empty;
            authenticationPasswordTextBox.Text = source.AuthenticationPassword ?? String.Empty;
            proxyAddressTextBox.Text = source.ProxyAddress ?? String.Empty;
            SetSpinValue(proxyPortSpinEdit, source.ProxyPort);
            proxyVendorComboBox.SelectedValue = source.ProxyVendor;
            outboundProxyAddressTextBox.Text = source.OutboundProxyAddress ?? String.Empty;
            SetSpinValue(outboundProxyPortSpinEdit, source.OutboundProxyPort);
            SetSpinValue(registrationExpirationSpinEdit, source.RegistrationExpiration);
            SetSpinValue(signallingPortSpinEdit, source.SipSignallingPort);
            SetSpinValue(t1TimerSpinEdit, source.SipT1Timer);
            SetSpinValue(retransmitTimeoutSpinEdit, source.SipRetransmitTimeout);
            sessionTimerCheckBox.Checked = source.SessionTimerEnable;
            sessionRefresherComboBox.SelectedValue = source.SessionRefresher;
            SetSpinValue(sessionExpirationSpinEdit, source.SessionExpiration);
            SetSpinValue(minimumSessionExpirationSpinEdit, source.SessionMinimumExpiration);
            prackComboBox.SelectedValue = source.Prack;
            sipsKeywordTextBox.Text = source.SipsKeyword ?? String.Empty;
            // A copy is kept so that dialog edits leave the source's options alone until
            // SetEntityDetail copies them out. A source without options gets a new default object.
            advancedOptions = source.AdvancedOptions == null ? new VoIP1LineAdvancedOptions() : new CopyVoIP1LineAdvancedOptions().Copy(source.AdvancedOptions);

            // Called directly because CheckedChanged, and with it OnSessionTimerCheckedChanged,
            // does not fire when Checked keeps its value.
            UpdateSessionControls();
            ignoreEvents = previousIgnoreEvents;
        }

        private void SetEntityDetail(VoIP1Line target)
        {
            if (target == null)
            {
                return;
            }
            target.SipExtension = extensionTextBox.Text;
            target.SipDisplayName = displayNameTextBox.Text;
            target.SipDomain = domainTextBox.Text;
            target.AuthenticationUser = authenticationUserTextBox.Text;
            target.AuthenticationPassword = authenticationPasswordTextBox.Text;
            target.ProxyAddress = proxyAddressTextBox.Text;
            target.ProxyPort = (uint)proxyPortSpinEdit.Value;
            // With no item selected, the target keeps its vendor; for CurrentVoIPLineConfig that
            // is whatever a new VoIP1Line holds. The refresher and Prack below follow the same
            // rule.
            if (proxyVendorComboBox.SelectedValue != null)
            {
                target.ProxyVendor = (VoIP1ProxyVendor)proxyVendorComboBox.SelectedValue;
            }
            target.OutboundProxyAddress = outboundProxyAddressTextBox.Text;
            target.OutboundProxyPort = (uint)outboundProxyPortSpinEdit.Value;
            target.RegistrationExpiration = (uint)registrationExpirationSpinEdit.Value;
            target.SipSignallingPort = (uint)signallingPortSpinEdit.Value;
            target.SipT1Timer = (uint)t1TimerSpinEdit.Value;
            target.SipRetransmitTimeout = (uint)retransmitTimeoutSpinEdit.Value;
            target.SessionTimerEnable = sessionTimerCheckBox.Checked;
            if (sessionRefresherComboBox.SelectedValue != null)
            {
                target.SessionRefresher = (VoIP1SessionRefresher)sessionRefresherComboBox.SelectedValue;
            }
            target.SessionExpiration = (uint)sessionExpirationSpinEdit.Value;
            target.SessionMinimumExpiration = (uint)minimumSessionExpirationSpinEdit.Value;
            if (prackComboBox.SelectedValue != null)
            {
                target.Prack = (VoIP1Prack)prackComboBox.SelectedValue;
            }
            target.SipsKeyword = sipsKeywordTextBox.Text;
            // A copy again, so the line and the panel never share one options object, and later
            // dialog edits do not reach the line until the next SetEntityDetail.
            target.AdvancedOptions = new CopyVoIP1LineAdvancedOptions().Copy(advancedOptions);
        }

        private void UpdateSessionControls()
        {
            // The refresher and both expiration fields are greyed out unless the session timer is
            // checked.
            sessionRefresherComboBox.Enabled = sessionTimerCheckBox.Checked;
            sessionExpirationSpinEdit.Enabled = sessionTimerCheckBox.Checked;
            minimumSessionExpirationSpinEdit.Enabled = sessionTimerCheckBox.Checked;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Shared by every text box, spin edit and combo box added through the row helpers, and so
        /// raised by any edit in them.
        /// </summary>
        private void OnValueChanged(object sender, EventArgs e)
        {
            OnChanging();
        }

        private void OnSessionTimerCheckedChanged(object sender, EventArgs e)
        {
            UpdateSessionControls();
            OnChanging();
        }

        /// <summary>
        /// The dialog edits the options held by this panel; they reach the line with the other
        /// settings in SetEntityDetail.
        /// </summary>
        private void OnAdvancedButtonClick(object sender, EventArgs e)
        {
            using (VoIP1LineAdvancedOptionsDialog dialog = new VoIP1LineAdvancedOptionsDialog())
            {
                bool changed = false;
                // Set by any Changing event of the dialog. OnChanging below is then raised only
                // for OK after at least one edit; OK with no edit, and Cancel, raise nothing here.
                dialog.Changing += delegate { changed = true; };
                dialog.SetFormDetail(vlanEnable, qosMode, sipTransport, advancedOptions);
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    dialog.SetEntityDetail();
                    if (changed)
                    {
                        OnChanging();
                    }
                }
            }
        }

        #endregion

        #region Component Designer generated code

        private TextBox AddTextRow(string label, bool password)
        {
            TextBox textBox = new TextBox();
            textBox.Width = 220;
            if (password)
            {
                textBox.UseSystemPasswordChar = true;
            }
            textBox.TextChanged += OnValueChanged;
            AddRow(label, textBox);
            return textBox;
        }

        private NumericUpDown AddNumberRow(string label, decimal maximum)
        {
            NumericUpDown spinEdit = new NumericUpDown();
            // Minimum stays at the NumericUpDown default of 0, so every number row accepts 0 up to
            // the given maximum.
            spinEdit.Maximum = maximum;
            spinEdit.Width = 120;
            spinEdit.ValueChanged += OnValueChanged;
            AddRow(label, spinEdit);
            return spinEdit;
        }

        private ComboBox AddComboRow(string label)
        {
            ComboBox comboBox = new ComboBox();
            comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox.Width = 220;
            comboBox.SelectedIndexChanged += OnValueChanged;
            AddRow(label, comboBox);
            return comboBox;
        }

        private void AddRow(string label, Control control)
        {
            Label caption = new Label();
            caption.AutoSize = true;
            caption.Anchor = AnchorStyles.Left;
            caption.Text = label;
            // RowCount is the next free row before the increment, so rows appear in the order the
            // calls are made in InitializeComponent.
            layoutPanel.Controls.Add(caption, 0, layoutPanel.RowCount);
            layoutPanel.Controls.Add(control, 1, layoutPanel.RowCount);
            layoutPanel.RowCount++;
        }

        /// <summary>
        /// Builds the grid in on-screen order: captions go in column 0 and editors in column 1, and
        /// the advanced button sits alone in column 1 of the last row.
        /// </summary>
        private void InitializeComponent()
        {
            this.layoutPanel = new TableLayoutPanel();
            this.layoutPanel.SuspendLayout();
            this.SuspendLayout();
            this.layoutPanel.AutoScroll = true;
            this.layoutPanel.ColumnCount = 2;
            this.layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.layoutPanel.Dock = DockStyle.Fill;
            this.layoutPanel.Name = "layoutPanel";
            this.layoutPanel.Padding = new Padding(4);
            this.layoutPanel.RowCount = 0;

            this.extensionTextBox = AddTextRow(Resources.IdExtension, false);
            this.displayNameTextBox = AddTextRow(Resources.IdDisplayName, false);
            this.domainTextBox = AddTextRow(Resources.IdDomain, false);
            this.authenticationUserTextBox = AddTextRow(Resources.IdAuthenticationUserName, false);
            this.authenticationPasswordTextBox = AddTextRow(Resources.IdAuthenticationPassword, true);
            this.proxyAddressTextBox = AddTextRow(Resources.IdProxyAddress, false);
            this.proxyPortSpinEdit = AddNumberRow(Resources.IdProxyPort, MaxPort);
            this.proxyVendorComboBox = AddComboRow(Resources.IdProxyVendor);
            this.outboundProxyAddressTextBox = AddTextRow(Resources.IdOutboundProxyAddress, false);
            this.outboundProxyPortSpinEdit = AddNumberRow(Resources.IdOutboundProxyPort, MaxPort);
            this.registrationExpirationSpinEdit = AddNumberRow(Resources.IdRegistrationExpiration, MaxTime);
            this.signallingPortSpinEdit = AddNumberRow(Resources.IdSignallingPort, MaxPort);
            this.t1TimerSpinEdit = AddNumberRow(Resources.IdSipT1Timer, MaxTime);
            this.retransmitTimeoutSpinEdit = AddNumberRow(Resources.IdRetransmitTimeout, MaxTime);

            this.sessionTimerCheckBox = new CheckBox();
            this.sessionTimerCheckBox.AutoSize = true;
            this.sessionTimerCheckBox.CheckedChanged += OnSessionTimerCheckedChanged;
            AddRow(Resources.IdSessionTimer, this.sessionTimerCheckBox);

            this.sessionRefresherComboBox = AddComboRow(Resources.IdSessionRefresher);
            this.sessionExpirationSpinEdit = AddNumberRow(Resources.IdSessionExpiration, MaxTime);
            this.minimumSessionExpirationSpinEdit = AddNumberRow(Resources.IdMinimumSessionExpiration, MaxTime);
            this.prackComboBox = AddComboRow(Resources.IdPrack);
            this.sipsKeywordTextBox = AddTextRow(Resources.IdSIPSKeyword, false);

            this.advancedButton = new Button();
            this.advancedButton.AutoSize = true;
            this.advancedButton.Text = Resources.IdVoIPAdvanced;
            this.advancedButton.Click += OnAdvancedButtonClick;
            this.layoutPanel.Controls.Add(this.advancedButton, 1, this.layoutPanel.RowCount);
            this.layoutPanel.RowCount++;

            this.Controls.Add(this.layoutPanel);
            this.Name = "VoIP1LinePanel";
            this.Size = new Size(836, 417);
            this.layoutPanel.ResumeLayout(false);
            this.layoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
