/*
 * Copies the settings shown in this property dialog back onto the MS-1 device object it was opened
 * for. The constructor that takes an MS1 passes the device to the base dialog, builds the controls
 * and keeps the device in a field. SetEntityDetail then writes every tab into that device in one
 * pass: the base details first, then network addresses, VoIP and SIP options, extensions, prompts,
 * PIN groups, email, routes, RS-232, preamble, LAN4 networking and the advanced jitter and QoS
 * values. The email, route and extension lists are kept in fields; the Can... properties read them
 * and the grid views to cap and gate adds, deletes and duplicates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Net;
using System.Windows.Forms;

using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Base;
using Teltetia.Gui.Controls;
using Teltetia.Gui.Security;
using Teltetia.Gui.Services;

namespace Teltetia.Gui.Dialogs
{
    /// <summary>
    /// Property dialog for an MS-1 hardware device.
    /// </summary>
    public partial class MS1PropertyDialog : HardwarePropertyViewDialog
    {
        #region Fields

        /// <summary>
        /// Email Notification data source.
        /// </summary>
        private List<EmailNotification> emailNotificationDataSource;

        /// <summary>
        /// VoipRoute data source.
        /// </summary>
        private List<VoIPRoute> voipRouteDataSource;

        /// <summary>
        /// VoIP extension data source.
        /// </summary>
        private List<VoIPExtension> voipExtensionDataSource;

        private PageCode defaultPageCode;

        private String voipExtensionOptionNotEditableReason;

        /// <summary>
        /// Device being edited. Only the MS1 constructor sets it, and SetEntityDetail writes every
        /// value into it, so a dialog built with the parameterless constructor leaves it null.
        /// </summary>
        private MS1 ms1;

        /// <summary>
        /// Designer container for components created by InitializeComponent.
        /// </summary>
        private IContainer components;

        private Teltetia.Gui.Base.PropertyTabPage propertyTabPage2;
        private Teltetia.Gui.Base.PropertyTabPage ptpVoipExtensions;
        protected internal Teltetia.Gui.Base.PropertyTabButton propertyTabButton2;
        private Teltetia.Gui.Base.PropertyTabButton propertyTabButton3;
        private Teltetia.Gui.Base.PropertyTabButton propertyTabButton4;
        private Teltetia.Gui.Base.PropertyTabButton ptButtonVoIPExtensions;
        private GroupBox _configGroupBox;
        private Label ipAddressLabel;
        /// <summary>
        /// Its address bytes become the device's control IP address in SetEntityDetail.
        /// </summary>
        private Teltetia.Win32Controls.IPAddressControl ipAddressIPAddressControl;
        private Teltetia.Gui.Base.PropertyTabPage ptpVoipAdvanced;
        private Teltetia.Gui.Controls.DevicePanels.DisabledPanel paVoipExtensionsDisabled;
        private GroupBox grpAllowedCodecs;
        private Button btnSelectAll;
        private CheckedListBox lsAllowedCodecs;
        private Button btnMoveDown;
        private Button btnMoveUp;
        private GroupBox grpQoS;
        private Panel paDiffServ;
        /// <summary>
        /// The selected text is parsed by name into DifferentiatedServicesCodePoint for RTP, so
        /// every item must spell an enum member.
        /// </summary>
        private ComboBox cboDscpForRtp;
        private Label label11;
        private Label label10;
        /// <summary>
        /// Parsed the same way as the RTP combo, into the DSCP used for signalling.
        /// </summary>
        private ComboBox cboDscpForSignalling;
        private Panel paTos;
        private CheckBox cbxMinCost;
        /// <summary>
        /// Its text goes through Convert.ToByte, so items must be whole numbers from 0 to 255.
        /// </summary>
        private ComboBox cboPrecedence;
        private CheckBox cbxReliability;
        private Label label9;
        private CheckBox cbxThroughput;
        /// <summary>
        /// This flag and the other three checkboxes in this panel are saved one-to-one into the
        /// Voip low-delay, throughput, reliability and min-cost flags.
        /// </summary>
        private CheckBox cbxLowDelay;
        /// <summary>
        /// Its text is parsed by name into the QoS enum when saved.
        /// </summary>
        private ComboBox cboQos;
        /// <summary>
        /// Saved into the Voip SendCompactS1Headers property.
        /// </summary>
        private CheckBox cbxSendCompactSIPHeaders;
        private Label label27;
        private Label label26;
        private Label label25;
        private Label label24;
        private Label label22;
        private Label label21;
        /// <summary>
        /// This and the registration, SIP T1 and RTP timeout spinners are truncated to int when
        /// saved.
        /// </summary>
        private NumericUpDown txtMaxJitter;
        private Label label20;
        private ComboBox cboDtmfMode;
        private Label label18;
        private NumericUpDown txtRtpTimeout;
        private Label label17;
        private NumericUpDown txtSipT1Timer;
        private Label label16;
        private NumericUpDown txtDefaultReg;
        private Label label15;
        private NumericUpDown txtMinReg;
        private Label label14;
        private NumericUpDown txtMaxReg;
        private Label label13;
        private Teltetia.Gui.Base.PropertyTabButton ptButtonVoIPAdvanced;
        private Teltetia.Gui.Base.PropertyTabPage ptpVoipOptions;
        private Teltetia.Gui.Base.PropertyTabButton ptButtonVoIPOptions;
        private Teltetia.Gui.Base.PropertyTabPage ptpVoipPrompts;
        private Teltetia.Gui.Controls.DevicePanels.DisabledPanel paVoipAdvancedDisabled;
        private Teltetia.Gui.Controls.DevicePanels.DisabledPanel paVoipPromptListDisabled;
        private Teltetia.Gui.Controls.DevicePanels.DisabledPanel paVoipOptionsDisabled;
        private Teltetia.Gui.Base.PropertyTabButton ptButtonVoIPPrompts;
        /// <summary>
        /// Saved as the device-wide VoipEnabled flag, separate from the Voip sub-object.
        /// </summary>
        private CheckBox cbxVoipEnabled;
        private GroupBox grpVoipGeneral;
        private Label label12;
        private CheckBox allowNonStandardG726CheckBox;
        private Teltetia.Gui.Base.PropertyTabPage ptpEmailNotification;
        private GroupBox emailNotificationGroupBox;
        private RadioButton relayViaSMTPRadioButton;
        private RadioButton directSendRadioButton;
        private CheckBox enableEmailNotificationCheckBox;
        private Teltetia.Gui.Base.PropertyTabButton ptButtonEmail;
        private GroupBox smtpSettingsGroupBox;
        private Label label19;
        private CheckBox useSMTPAuthenticationCheckBox;
        private GroupBox notificationSettingsGroupBox;
        private CheckBox useNonStandardSMTPPortCheckBox;
        private Label label29;
        private TextBox smtpPasswordTextBox;
        private Label label28;
        private TextBox smtpUsernameTextBox;
        private TextBox smtpServerTextBox;
        private Label label23;
        /// <summary>
        /// Its decimal value is converted to int for the SMTP port. The
        /// useNonStandardSMTPPortCheckBox state is saved beside it but does not change the value
        /// written.
        /// </summary>
        private NumericUpDown smtpPortNumericUpDown;

        /// <summary>
        /// Add email setting button.
        /// </summary>
        private Button addEmailButton;

        /// <summary>
        /// Remove email setting button.
        /// </summary>
        private Button removeEmailButton;

        /// <summary>
        /// Email edit button.
        /// </summary>
        private Button editEmailButton;

        /// <summary>
        /// Email notification data grid.
        /// </summary>
        private DevExpress.XtraGrid.GridControl emailNotificationGrid;

        /// <summary>
        /// Email notification grid view.
        /// </summary>
        private GridView emailNotificationGridView;

        /// <summary>
        /// Source email column.
        /// </summary>
        private GridColumn sourceEmailGridColumn;

        /// <summary>
        /// Destination email column.
        /// </summary>
        private GridColumn destinationEmailGridColumn;

        /// <summary>
        /// Frequency sent column.
        /// </summary>
        private GridColumn frequencyGridColumn;

        /// <summary>
        /// Source column.
        /// </summary>
        private GridColumn sourceGridColumn;

        /// <summary>
        /// Email notification panel.
        /// </summary>
        private Panel emailNotificationPanel;
        private Label label4;
        private Label label5;
        private Teltetia.Win32Controls.IPAddressControl txtVoipNetMask;
        /// <summary>
        /// With txtVoipNetMask and txtVoipGateway, supplies the bytes for the Voip address, mask
        /// and gateway.
        /// </summary>
        private Teltetia.Win32Controls.IPAddressControl txtVoipAddress;

        /// <summary>
        /// Attachment column.
        /// </summary>
        private GridColumn attachmentGridColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit defaultTextEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox frequencyCombo;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit repositoryItemCheckedComboBoxEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit attachmentCheckEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit sourcesCheckedComboBox;
        private Label label1;
        private TextBox txtPassword;
        private TextBox txtUserName;
        private Label label2;
        private Label label3;
        private Label label6;
        private Teltetia.Win32Controls.IPAddressControl txtVoipGateway;
        private ComboBox cboInsecure;
        private Label label7;
        private CheckBox cbxCanInvite;
        private CheckBox cbxQualify;
        private GroupBox grpSipUser;
        private GroupBox grpSipGeneral;
        private GroupBox voipRouteGroupBox;
        private DevExpress.XtraGrid.GridControl voipRouteGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView voipRouteGridView;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn9;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn10;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn11;
        private Panel voipRoutePanel;
        private Button addRouteButton;
        private Button deleteRouteButton;
        private GroupBox grpSecurity;
        /// <summary>
        /// SetEntityDetail copies only its checked items into the device's PIN groups, and each
        /// checked item must be a PinGroupItem.
        /// </summary>
        private ListView lvPinGroups;
        private MenuStrip extensionToolStrip;
        private ToolStripLabel extensionToolStripLabel;
        private ToolStripSeparator extensionToolStripSeparator;
        private ToolStripButton newExtensionButton;
        private ToolStripButton deleteExtensionButton;
        private DevExpress.XtraGrid.GridControl voipExtensionGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView voipExtensionGridView;
        private GridColumn extensionColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit extensionTextEdit;
        private DevExpress.XtraGrid.Columns.GridColumn pageCodeColumn;
        private GridColumn pagingModeColumn;
        private GridColumn ringDurationColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit;
        private GridColumn pinAccessColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit;
        private GridColumn welcomeColumn;
        private GridColumn pageNowColumn;
        private GridColumn pageRecordedColumn;
        private GridColumn hangUpColumn;
        private GridColumn continuousColumn;
        private ToolStripButton extensionWizardButton;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit pagingModeTextEdit;
        private Label label42;
        private Label label41;
        private Label label36;
        /// <summary>
        /// This and the other jitter-buffer and CoS spin edits are cast to uint when saved, so a
        /// negative value throws OverflowException.
        /// </summary>
        private DevExpress.XtraEditors.SpinEdit targetExtraSpinEdit;
        private DevExpress.XtraEditors.SpinEdit resyncThresholdSpinEdit;
        private DevExpress.XtraEditors.SpinEdit maxBufferSizeSpinEdit;
        /// <summary>
        /// SelectedValue is unboxed to QoSDiffServMode for RTP, so a selection must exist when
        /// saving.
        /// </summary>
        private ComboBox rtpQoSDiffServComboBox;
        private DevExpress.XtraEditors.SpinEdit rtpCoSPrioritySpinEdit;
        private Label label46;
        private Label label45;
        private Label label44;
        private Label label43;
        private Label label40;
        private Label label37;
        private Label label38;
        private Label label39;
        /// <summary>
        /// Like the RTP combo, its SelectedValue becomes the SIP QoSDiffServMode.
        /// </summary>
        private ComboBox sipQoSDiffServComboBox;
        private DevExpress.XtraEditors.SpinEdit sipCoSPrioritySpinEdit;
        /// <summary>
        /// Its SelectedValue is cast to JitterBufferMode when saved.
        /// </summary>
        private ComboBox jitterBufferComboBox;
        private Panel panelVoipNetwork;
        private ToolStripButton duplicateExtensionButton;
        private ContextMenuStrip extensionGridContextMenuStrip;
        private Panel panelVoIPUsers;
        private DevExpress.Utils.ToolTipController extensionGridToolTipController;
        private Label label8;
        private DevExpress.XtraGrid.Columns.GridColumn conferenceColumn;
        private GroupBox grpConference;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        /// <summary>
        /// Cast to byte for the DTMF tone wait timeout, so values above 255 throw
        /// OverflowException.
        /// </summary>
        private DevExpress.XtraEditors.SpinEdit spinDtmfTonesWaitPeriod;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit txtDtmfTones;
        /// <summary>
        /// Cast to byte for the SIP call limit; the fraction is dropped and values outside 0 to 255
        /// throw.
        /// </summary>
        private DevExpress.XtraEditors.SpinEdit spinCallLimit;
        private SplitContainer splitContainerVoIPOptions;
        private DevExpress.XtraLayout.LayoutControl layoutControlAdvancedRight;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupAdvancedRight;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemAllowedCodecs;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemQoS;
        private DevExpress.XtraLayout.LayoutControl layoutControlAdvancedLeft;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupAdvancedLeft;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemSipGeneral;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemConfSync;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemSipUser;
        private DevExpress.XtraLayout.LayoutControl layoutControlEmail;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupEmail;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemEmailSettings;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemSMTPSettings;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemNotificationSettings;
        private Label label30;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox pageCodeComboBox;
        private RadioButton radioBtnUseControlPort;
        /// <summary>
        /// Checked means the IP phone uses the dedicated VoIP port. It is saved as
        /// UseDedicatedVoIPPort and is also needed by CanAddRoute.
        /// </summary>
        private RadioButton radioBtnUseVoIPPort;

        /// <summary>
        /// VoIP network group box.
        /// </summary>
        private GroupBox grpVoIPNetwork;

        private Teltetia.Gui.Base.PropertyTabPage optionsTabPage;
        private GroupBox groupBox1;
        private ComboBox flowControlComboBox;
        private ComboBox dataBitsComboBox;
        private ComboBox parityComboBox;
        private ComboBox stopBitsComboBox;
        /// <summary>
        /// This and the other four serial combos have their SelectedValue unboxed to BaudRate,
        /// StopBits, Parity, DataBits and Handshake, so each needs a selection.
        /// </summary>
        private ComboBox baudRateComboBox;
        private Label label35;
        private Label label34;
        private Label label33;
        private Label label32;
        private Label label31;
        /// <summary>
        /// Saved as the device's RS232Enabled flag, independent of the serial settings beside it.
        /// </summary>
        private CheckBox enableRS232CheckBox;
        private Teltetia.Gui.Base.PropertyTabButton ptButtonOptions;
        private Panel panel1;
        /// <summary>
        /// Saved as the Voip AllowCallFromAnyUser flag.
        /// </summary>
        private CheckBox cbxAllowAllUsers;

        #endregion

        #region Properties

        /// <summary>
        /// Gets a value indicating whether can add extension.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CanAddExtension
        {
            // Allows a new extension only after the list exists and while it holds fewer than 1000
            // entries; for example 999 entries gives true and 1000 gives false.
            get { return voipExtensionDataSource != null && voipExtensionDataSource.Count < 1000; }
        }

        /// <summary>
        /// Gets a value indicating whether can delete extension.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CanDeleteExtension
        {
            // A selected row is enough, and so is a focused handle of zero or more, which marks a
            // data row; with no selection and a negative handle, deleting is off.
            get { return voipExtensionGridView.SelectedRowsCount > 0 || voipExtensionGridView.FocusedRowHandle >= 0; }
        }

        /// <summary>
        /// Gets a value indicating whether can duplicate extension.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CanDuplicateExtension
        {
            // Unlike delete, a focused row alone is not enough: at least one row must be selected,
            // and the list must stay below the same 1000-entry cap as CanAddExtension.
            get { return voipExtensionGridView.SelectedRowsCount > 0 && voipExtensionDataSource != null && voipExtensionDataSource.Count < 1000; }
        }

        /// <summary>
        /// Gets a value indicating whether can add Route.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CanAddRoute
        {
            // Routes are capped at 10 and can be added only while the dedicated VoIP port radio
            // button is checked; with the control port chosen this is false even for an empty
            // list.
            get { return voipRouteDataSource != null && voipRouteDataSource.Count < 10 && radioBtnUseVoIPPort.Checked == true; }
        }

        /// <summary>
        /// Gets a value indicating whether can delete Route.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CanDeleteRoute
        {
            // Same rule as CanDeleteExtension, applied to the route grid.
            get { return voipRouteGridView.SelectedRowsCount > 0 || voipRouteGridView.FocusedRowHandle >= 0; }
        }

        /// <summary>
        /// Gets a value indicating whether can add an email setting.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CanAddEmailSetting
        {
            // Email settings are capped below 50; a null list gives false.
            get { return emailNotificationDataSource != null && emailNotificationDataSource.Count < 50; }
        }

        /// <summary>
        /// Gets a value indicating whether can delete an email setting.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CanDeleteEmailSetting
        {
            // Same selection-or-focused-row rule as the other delete checks, on the email grid.
            get { return emailNotificationGridView.SelectedRowsCount > 0 || emailNotificationGridView.FocusedRowHandle >= 0; }
        }

        /// <summary>
        /// Voice prompt panel.
        /// </summary>
        private Teltetia.Gui.Controls.DevicePanels.VoicePromptPanel voicePromptPanel;

        /// <summary>
        /// Preamble options tab page.
        /// </summary>
        private PropertyTabPage preambleTabPage;

        /// <summary>
        /// Preamble panel.
        /// </summary>
        private PreamblePriorityPanel preamblePanel;
        private PropertyTabButton propertyTabButton5;
        private GroupBox liveStreamingNetworkConnectionLAN4GroupBox;

        /// <summary>
        /// Liwp networking panel.
        /// </summary>
        private Panel panelLiwpNetwork;
        private Label lan4IPAddressLabel;
        private Teltetia.Win32Controls.IPAddressControl ipLan4SubNetMaskAddressControl;
        private Label lan4GatewayLabel;
        /// <summary>
        /// With the subnet mask and gateway controls, supplies the three LAN4 addresses written at
        /// the end of SetEntityDetail.
        /// </summary>
        private Teltetia.Win32Controls.IPAddressControl ipLan4AddressControl;
        private Label lan4SubNetMaskLabel;
        private Teltetia.Win32Controls.IPAddressControl ipLan4GatewayAddressControl;
        private GroupBox advancedLiveInterworldPagingGroupBox;
        private RadioButton radioBtnUseControlPortForLiwp;
        /// <summary>
        /// Checked means live interworld paging uses its dedicated port; the other radio button
        /// means the control port is used.
        /// </summary>
        private RadioButton radioBtnUseLiwpPort;

        #endregion

        #region Constructors

        /// <summary>
        /// Builds only the controls. The device field stays null, so SetEntityDetail cannot run on
        /// a dialog made this way.
        /// </summary>
        public MS1PropertyDialog()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The base dialog gets the device first; the controls are built before the field is stored
        /// and before the help keyword and icon are applied.
        /// </summary>
        public MS1PropertyDialog(MS1 ms1)
            : base(ms1)
        {
            this.InitializeComponent();
            this.ms1 = ms1;
            // Ties F1 help for this dialog to the "MS-1" keyword.
            helpProvider.SetHelpKeyword(this, "MS-1");
            this.Icon = ImageService.GetIcon("MS1_32.ico");
            // Starts with no reason recorded for extension options being read-only.
            voipExtensionOptionNotEditableReason = string.Empty;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Set the entity details.
        /// </summary>
        public override void SetEntityDetail()
        {
            // The base class runs first, so the MS-1 specific assignments below are applied after
            // whatever the base writes.
            base.SetEntityDetail();

            // Each address control's bytes are wrapped in a new IPAddress; four bytes give an IPv4
            // address such as 192.168.1.10.
            ms1.ControlIPAddress = new IPAddress(this.ipAddressIPAddressControl.GetAddressBytes());
            ms1.Voip.IPAddress = new IPAddress(txtVoipAddress.GetAddressBytes());
            ms1.Voip.NetMask = new IPAddress(txtVoipNetMask.GetAddressBytes());
            ms1.Voip.Gateway = new IPAddress(txtVoipGateway.GetAddressBytes());

            //Port The IP phone connects to
            ms1.Voip.UseDedicatedVoIPPort = this.radioBtnUseVoIPPort.Checked;

            //Save voip Extensions
            SaveVoIPExtensions(ms1);

            //Save Prompts here
            voicePromptPanel.SetEntityDetail(ms1.VoIPPrompts, false);

            ms1.VoipEnabled = cbxVoipEnabled.Checked;
            ms1.Voip.Qualify = cbxQualify.Checked;
            // SelectedValue is unboxed straight to Insecure, so an empty selection throws instead
            // of saving a default.
            ms1.Voip.Insecure = (Insecure)cboInsecure.SelectedValue;
            ms1.Voip.CanInvite = cbxCanInvite.Checked;
            ms1.Voip.UserName = txtUserName.Text;
            ms1.Voip.Password = txtPassword.Text;
            // The decimal spinner value is truncated, so 4.9 becomes 4, and a value over 255
            // throws OverflowException.
            ms1.Voip.CallLimit = (byte)spinCallLimit.Value;
            ms1.Voip.AllowCallFromAnyUser = cbxAllowAllUsers.Checked;
            // Each registration time is truncated from decimal to int; the code does not check
            // that min, default and max are in order.
            ms1.Voip.MaxRegistrationTime = (int)txtMaxReg.Value;
            ms1.Voip.MinRegistrationTime = (int)txtMinReg.Value;
            ms1.Voip.DefaultRegistrationTime = (int)txtDefaultReg.Value;
            ms1.Voip.SipT1Timer = (int)txtSipT1Timer.Value;
            ms1.Voip.RtpTimeout = (int)txtRtpTimeout.Value;
            // Unboxed to DualToneMultiFrequency like the other SelectedValue reads, so a selection
            // is required.
            ms1.Voip.DtmfMode = (DualToneMultiFrequency)cboDtmfMode.SelectedValue;
            ms1.Voip.MaxJitterBuffer = (int)txtMaxJitter.Value;
            ms1.Voip.SendCompactS1Headers = cbxSendCompactSIPHeaders.Checked;
            // Enum.Parse is case-sensitive on names and throws ArgumentException for text that is
            // not a member name or a number.
            ms1.Voip.Qos = (QoS)Enum.Parse(typeof (QoS), cboQos.Text);
            // Text such as "5" becomes 5; non-numeric text throws FormatException and anything
            // over 255 throws OverflowException.
            ms1.Voip.IpPrecedence = Convert.ToByte(cboPrecedence.Text);
            ms1.Voip.LowDelay = cbxLowDelay.Checked;
            ms1.Voip.MaxThroughput = cbxThroughput.Checked;
            ms1.Voip.Reliability = cbxReliability.Checked;
            ms1.Voip.MinCost = cbxMinCost.Checked;
            // Both DSCP values are parsed by name from the combo text, so a typed or renamed entry
            // fails with ArgumentException.
            ms1.Voip.DscpForSignaling = (DifferentiatedServicesCodePoint)Enum.Parse(typeof (DifferentiatedServicesCodePoint), cboDscpForSignalling.Text);
            ms1.Voip.DscpForRtp = (DifferentiatedServicesCodePoint)Enum.Parse(typeof (DifferentiatedServicesCodePoint), cboDscpForRtp.Text);


            // Codec choices are saved after the QoS values and before the G.726 and DTMF tone
            // options.
            SaveCodecs(ms1);

            ms1.Voip.AllowNonStandardG726 = this.allowNonStandardG726CheckBox.Checked;
            ms1.Voip.DtmfTones = this.txtDtmfTones.Text;
            // Cast to byte, so a wait period over 255 throws OverflowException.
            ms1.Voip.DtmfTonesWaitTimeout = (byte)this.spinDtmfTonesWaitPeriod.Value;

            /* PinCode */
            ms1.Voip.PinCodeEnabled = true;

            ms1.PinGroups.Clear();

            // Initialize to new list to avoid overwritten data when add new PIN
            ms1.PinGroups = new BaseList<PinGroup>();

            // With PinCodeEnabled set just above, the checked PIN groups are copied here; a
            // checked item that is not a PinGroupItem makes the foreach cast throw
            // InvalidCastException.
            if (ms1.Voip.PinCodeEnabled)
            {
                foreach (PinGroupItem item in lvPinGroups.CheckedItems)
                {
                    ms1.PinGroups.Add(item.PinGroup);
                }
            }

            // Device Automatic Email Configuration
            ms1.Email.EmailNotificationEnabled = this.enableEmailNotificationCheckBox.Checked;
            // Only the direct-send button is tested, so if neither button is checked the method
            // falls back to relaying via SMTP.
            if (this.directSendRadioButton.Checked)
            {
                ms1.Email.EmailTransmissionMethod = EmailTransmissionMethods.DirectSend;
            }
            else
            {
                ms1.Email.EmailTransmissionMethod = EmailTransmissionMethods.RelayViaSMTP;
            }

            // SMTP Settings
            ms1.Email.SMTPServer = this.smtpServerTextBox.Text;
            ms1.Email.UseSMTPAuthentication = this.useSMTPAuthenticationCheckBox.Checked;
            ms1.Email.SMTPUsername = this.smtpUsernameTextBox.Text;
            ms1.Email.SMTPPassword = this.smtpPasswordTextBox.Text;
            // The authentication type is always written as ToBeDefined, whatever the UI shows.
            ms1.Email.SMTPAuthenticationType = SMTPAuthenticationTypes.ToBeDefined;
            ms1.Email.UseNonStandardSMTPPort = this.useNonStandardSMTPPortCheckBox.Checked;
            // Convert.ToInt32 rounds the decimal to the nearest integer, so 25 stays 25 and 25.5
            // becomes 26.
            ms1.Email.SMTPPort = Convert.ToInt32(this.smtpPortNumericUpDown.Value);

            // Email Notification
            ms1.Email.EmailNotifications.Clear();
            // The device list is rebuilt in grid order from the data source, which must be
            // non-null here or the foreach throws NullReferenceException.
            foreach (EmailNotification emailNotification in emailNotificationDataSource)
            {
                EmailNotification newEmailNotification = new EmailNotification(emailNotification.SourceEmail, emailNotification.DestinationEmail,
                    emailNotification.Frequency, emailNotification.GetSources(), emailNotification.Attachment);  // New memory allocation
                ms1.Email.EmailNotifications.Add(newEmailNotification);
            }

            // VoIP routes
            ms1.VoIPRoutes.Clear();
            // Routes are rebuilt the same way, one new VoIPRoute per grid row in order, and need a
            // non-null data source.
            foreach (VoIPRoute route in voipRouteDataSource)
            {
                VoIPRoute newRoute = new VoIPRoute(route.Network, route.SubnetMask, route.Gateway);     // New Memory Allocation
                ms1.VoIPRoutes.Add(newRoute);
            }

            // Setting RS-232 Port
            ms1.RS232Enabled = this.enableRS232CheckBox.Checked;
            // Each serial setting is unboxed from its combo's SelectedValue. StopBits, Parity and
            // Handshake are the System.IO.Ports types, so the combos must be bound to those enums.
            ms1.RS232Settings.BaudRate = (BaudRate)this.baudRateComboBox.SelectedValue;
            ms1.RS232Settings.StopBits = (StopBits)this.stopBitsComboBox.SelectedValue;
            ms1.RS232Settings.Parity = (Parity)this.parityComboBox.SelectedValue;
            ms1.RS232Settings.DataBits = (DataBits)this.dataBitsComboBox.SelectedValue;
            ms1.RS232Settings.FlowControl = (Handshake)this.flowControlComboBox.SelectedValue;

            // Save preamble settings.
            if (preamblePanel.DeviceRadioButton.Checked)
            {
                // The device radio button maps to Custom, the world button to World, and anything
                // else, including neither button checked, to Universe.
                ms1.PreambleMode = PreambleMode.Custom;
            }
            else if (preamblePanel.WorldRadioButton.Checked)
            {
                ms1.PreambleMode = PreambleMode.World;
            }
            else
            {
                ms1.PreambleMode = PreambleMode.Universe;
            }

            // Copy the entire preamble list over
            ms1.Preambles.Clear();
            // Clear followed by AddRange replaces the device's preambles with the panel's list, in
            // the panel's order.
            ms1.Preambles.AddRange(preamblePanel.GetPreambleList());

            //Network Configurations
            ms1.UseDedicatedLiveInterworldPagingPort = this.radioBtnUseLiwpPort.Checked;
            ms1.Lan4GatewayIPAddress = new IPAddress(ipLan4GatewayAddressControl.GetAddressBytes());
            ms1.Lan4IPAddress = new IPAddress(ipLan4AddressControl.GetAddressBytes());
            ms1.Lan4SubNetMaskIPAddress = new IPAddress(ipLan4SubNetMaskAddressControl.GetAddressBytes());

            //Advanced Configurations
            ms1.AdvancedLiveInterworldPagingConfig.JitterBufferMode = (JitterBufferMode)this.jitterBufferComboBox.SelectedValue;
            // The jitter-buffer size, resync threshold and target extra are cast from decimal to
            // uint, so negative values throw OverflowException.
            ms1.AdvancedLiveInterworldPagingConfig.JitterBufferMaxSize = (uint)this.maxBufferSizeSpinEdit.Value;
            ms1.AdvancedLiveInterworldPagingConfig.JitterBufferResyncThreshold = (uint)this.resyncThresholdSpinEdit.Value;
            ms1.AdvancedLiveInterworldPagingConfig.JitterBufferTargetExtra = (uint)this.targetExtraSpinEdit.Value;
            ms1.AdvancedLiveInterworldPagingConfig.SipL2CoSPriority = (uint)this.sipCoSPrioritySpinEdit.Value;
            // SIP and RTP each get a layer-2 CoS priority as uint and a layer-3 DiffServ mode
            // unboxed from their combo's SelectedValue.
            ms1.AdvancedLiveInterworldPagingConfig.SipL3QoSDiffserv = (QoSDiffServMode)this.sipQoSDiffServComboBox.SelectedValue;
            ms1.AdvancedLiveInterworldPagingConfig.RtpL2CoSPriority = (uint)this.rtpCoSPrioritySpinEdit.Value;
            ms1.AdvancedLiveInterworldPagingConfig.RtpL3QoSDiffserv = (QoSDiffServMode)this.rtpQoSDiffServComboBox.SelectedValue;
        }
        #endregion

    }
}
