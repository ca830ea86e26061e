using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Teltetia.Devices;
using Teltetia.Gui.Base;
using Teltetia.Gui.Controls;
using Teltetia.Gui.Controls.DevicePanels;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;

namespace Teltetia.Gui.Dialogs
{
	public partial class MS1PropertyDialog : HardwarePropertyViewDialog
	{
		/// <summary>
		/// Designer layout for the MS1 property dialog; control texts starting with "Id" are
		/// resource keys, not display text.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MS1PropertyDialog));
			this.defaultTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.frequencyCombo = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			this.repositoryItemCheckedComboBoxEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit();
			this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.propertyTabButton2 = new Teltetia.Gui.Base.PropertyTabButton();
			this.propertyTabPage2 = new Teltetia.Gui.Base.PropertyTabPage();
			this.ptpVoipExtensions = new Teltetia.Gui.Base.PropertyTabPage();
			this.voipExtensionGrid = new DevExpress.XtraGrid.GridControl();
			this.voipExtensionGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.extensionColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.extensionTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.pageCodeColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.pageCodeComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			this.pagingModeColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.pagingModeTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.ringDurationColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemSpinEdit = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
			this.pinAccessColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.welcomeColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.pageNowColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.pageRecordedColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.hangUpColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.continuousColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.conferenceColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.extensionGridToolTipController = new DevExpress.Utils.ToolTipController(this.components);
			this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.extensionToolStrip = new System.Windows.Forms.MenuStrip();
			this.extensionToolStripLabel = new System.Windows.Forms.ToolStripLabel();
			this.extensionToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.newExtensionButton = new System.Windows.Forms.ToolStripButton();
			this.deleteExtensionButton = new System.Windows.Forms.ToolStripButton();
			this.duplicateExtensionButton = new System.Windows.Forms.ToolStripButton();
			this.extensionWizardButton = new System.Windows.Forms.ToolStripButton();
			this.ptButtonVoIPExtensions = new Teltetia.Gui.Base.PropertyTabButton();
			this.propertyTabButton3 = new Teltetia.Gui.Base.PropertyTabButton();
			this.propertyTabButton4 = new Teltetia.Gui.Base.PropertyTabButton();
			this._configGroupBox = new System.Windows.Forms.GroupBox();
			this.label12 = new System.Windows.Forms.Label();
			this.ipAddressIPAddressControl = new Teltetia.Win32Controls.IPAddressControl();
			this.ipAddressLabel = new System.Windows.Forms.Label();
			this.ptButtonVoIPAdvanced = new Teltetia.Gui.Base.PropertyTabButton();
			this.ptpVoipAdvanced = new Teltetia.Gui.Base.PropertyTabPage();
			this.layoutControlAdvancedRight = new DevExpress.XtraLayout.LayoutControl();
			this.grpAllowedCodecs = new System.Windows.Forms.GroupBox();
			this.allowNonStandardG726CheckBox = new System.Windows.Forms.CheckBox();
			this.btnSelectAll = new System.Windows.Forms.Button();
			this.lsAllowedCodecs = new System.Windows.Forms.CheckedListBox();
			this.btnMoveDown = new System.Windows.Forms.Button();
			this.btnMoveUp = new System.Windows.Forms.Button();
			this.grpQoS = new System.Windows.Forms.GroupBox();
			this.label8 = new System.Windows.Forms.Label();
			this.paDiffServ = new System.Windows.Forms.Panel();
			this.cboDscpForRtp = new System.Windows.Forms.ComboBox();
			this.label11 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.cboDscpForSignalling = new System.Windows.Forms.ComboBox();
			this.paTos = new System.Windows.Forms.Panel();
			this.cbxMinCost = new System.Windows.Forms.CheckBox();
			this.cboPrecedence = new System.Windows.Forms.ComboBox();
			this.cbxReliability = new System.Windows.Forms.CheckBox();
			this.label9 = new System.Windows.Forms.Label();
			this.cbxThroughput = new System.Windows.Forms.CheckBox();
			this.cbxLowDelay = new System.Windows.Forms.CheckBox();
			this.cboQos = new System.Windows.Forms.ComboBox();
			this.layoutControlGroupAdvancedRight = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItemAllowedCodecs = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItemQoS = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlAdvancedLeft = new DevExpress.XtraLayout.LayoutControl();
			this.grpConference = new System.Windows.Forms.GroupBox();
			this.label30 = new System.Windows.Forms.Label();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.spinDtmfTonesWaitPeriod = new DevExpress.XtraEditors.SpinEdit();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.txtDtmfTones = new DevExpress.XtraEditors.TextEdit();
			this.grpSipGeneral = new System.Windows.Forms.GroupBox();
			this.txtMaxReg = new System.Windows.Forms.NumericUpDown();
			this.label13 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.txtMinReg = new System.Windows.Forms.NumericUpDown();
			this.cbxSendCompactSIPHeaders = new System.Windows.Forms.CheckBox();
			this.label15 = new System.Windows.Forms.Label();
			this.label27 = new System.Windows.Forms.Label();
			this.txtDefaultReg = new System.Windows.Forms.NumericUpDown();
			this.label26 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.label25 = new System.Windows.Forms.Label();
			this.txtSipT1Timer = new System.Windows.Forms.NumericUpDown();
			this.label24 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.label22 = new System.Windows.Forms.Label();
			this.txtRtpTimeout = new System.Windows.Forms.NumericUpDown();
			this.label21 = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.txtMaxJitter = new System.Windows.Forms.NumericUpDown();
			this.cboDtmfMode = new System.Windows.Forms.ComboBox();
			this.label20 = new System.Windows.Forms.Label();
			this.grpSipUser = new System.Windows.Forms.GroupBox();
			this.cbxAllowAllUsers = new System.Windows.Forms.CheckBox();
			this.spinCallLimit = new DevExpress.XtraEditors.SpinEdit();
			this.cbxQualify = new System.Windows.Forms.CheckBox();
			this.cbxCanInvite = new System.Windows.Forms.CheckBox();
			this.label3 = new System.Windows.Forms.Label();
			this.cboInsecure = new System.Windows.Forms.ComboBox();
			this.label7 = new System.Windows.Forms.Label();
			this.layoutControlGroupAdvancedLeft = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItemSipGeneral = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItemConfSync = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItemSipUser = new DevExpress.XtraLayout.LayoutControlItem();
			this.ptButtonVoIPOptions = new Teltetia.Gui.Base.PropertyTabButton();
			this.ptpVoipOptions = new Teltetia.Gui.Base.PropertyTabPage();
			this.splitContainerVoIPOptions = new System.Windows.Forms.SplitContainer();
			this.grpSecurity = new System.Windows.Forms.GroupBox();
			this.lvPinGroups = new System.Windows.Forms.ListView();
			this.voipRouteGroupBox = new System.Windows.Forms.GroupBox();
			this.voipRouteGrid = new DevExpress.XtraGrid.GridControl();
			this.voipRouteGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.gridColumn9 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemTextEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.gridColumn10 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn11 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.voipRoutePanel = new System.Windows.Forms.Panel();
			this.addRouteButton = new System.Windows.Forms.Button();
			this.deleteRouteButton = new System.Windows.Forms.Button();
			this.ptButtonVoIPPrompts = new Teltetia.Gui.Base.PropertyTabButton();
			this.ptpVoipPrompts = new Teltetia.Gui.Base.PropertyTabPage();
			this.voicePromptPanel = new Teltetia.Gui.Controls.DevicePanels.VoicePromptPanel();
			this.cbxVoipEnabled = new System.Windows.Forms.CheckBox();
			this.grpVoipGeneral = new System.Windows.Forms.GroupBox();
			this.panelVoIPUsers = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.txtUserName = new System.Windows.Forms.TextBox();
			this.radioBtnUseControlPort = new System.Windows.Forms.RadioButton();
			this.radioBtnUseVoIPPort = new System.Windows.Forms.RadioButton();
			this.panelVoipNetwork = new System.Windows.Forms.Panel();
			this.label5 = new System.Windows.Forms.Label();
			this.txtVoipNetMask = new Teltetia.Win32Controls.IPAddressControl();
			this.label6 = new System.Windows.Forms.Label();
			this.txtVoipAddress = new Teltetia.Win32Controls.IPAddressControl();
			this.label4 = new System.Windows.Forms.Label();
			this.txtVoipGateway = new Teltetia.Win32Controls.IPAddressControl();
			this.ptButtonEmail = new Teltetia.Gui.Base.PropertyTabButton();
			this.ptpEmailNotification = new Teltetia.Gui.Base.PropertyTabPage();
			this.layoutControlEmail = new DevExpress.XtraLayout.LayoutControl();
			this.emailNotificationGroupBox = new System.Windows.Forms.GroupBox();
			this.relayViaSMTPRadioButton = new System.Windows.Forms.RadioButton();
			this.directSendRadioButton = new System.Windows.Forms.RadioButton();
			this.enableEmailNotificationCheckBox = new System.Windows.Forms.CheckBox();
			this.notificationSettingsGroupBox = new System.Windows.Forms.GroupBox();
			this.emailNotificationGrid = new DevExpress.XtraGrid.GridControl();
			this.emailNotificationGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.sourceEmailGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.destinationEmailGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.frequencyGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.sourceGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.sourcesCheckedComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit();
			this.attachmentGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.attachmentCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.emailNotificationPanel = new System.Windows.Forms.Panel();
			this.editEmailButton = new System.Windows.Forms.Button();
			this.addEmailButton = new System.Windows.Forms.Button();
			this.removeEmailButton = new System.Windows.Forms.Button();
			this.smtpSettingsGroupBox = new System.Windows.Forms.GroupBox();
			this.smtpPortNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.useNonStandardSMTPPortCheckBox = new System.Windows.Forms.CheckBox();
			this.label29 = new System.Windows.Forms.Label();
			this.smtpPasswordTextBox = new System.Windows.Forms.TextBox();
			this.label28 = new System.Windows.Forms.Label();
			this.smtpUsernameTextBox = new System.Windows.Forms.TextBox();
			this.smtpServerTextBox = new System.Windows.Forms.TextBox();
			this.label23 = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.useSMTPAuthenticationCheckBox = new System.Windows.Forms.CheckBox();
			this.layoutControlGroupEmail = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItemEmailSettings = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItemSMTPSettings = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItemNotificationSettings = new DevExpress.XtraLayout.LayoutControlItem();
			this.extensionGridContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.grpVoIPNetwork = new System.Windows.Forms.GroupBox();
			this.ptButtonOptions = new Teltetia.Gui.Base.PropertyTabButton();
			this.optionsTabPage = new Teltetia.Gui.Base.PropertyTabPage();
			this.advancedLiveInterworldPagingGroupBox = new System.Windows.Forms.GroupBox();
			this.label46 = new System.Windows.Forms.Label();
			this.label45 = new System.Windows.Forms.Label();
			this.label44 = new System.Windows.Forms.Label();
			this.label43 = new System.Windows.Forms.Label();
			this.rtpQoSDiffServComboBox = new System.Windows.Forms.ComboBox();
			this.rtpCoSPrioritySpinEdit = new DevExpress.XtraEditors.SpinEdit();
			this.targetExtraSpinEdit = new DevExpress.XtraEditors.SpinEdit();
			this.resyncThresholdSpinEdit = new DevExpress.XtraEditors.SpinEdit();
			this.maxBufferSizeSpinEdit = new DevExpress.XtraEditors.SpinEdit();
			this.label42 = new System.Windows.Forms.Label();
			this.label41 = new System.Windows.Forms.Label();
			this.label36 = new System.Windows.Forms.Label();
			this.sipCoSPrioritySpinEdit = new DevExpress.XtraEditors.SpinEdit();
			this.sipQoSDiffServComboBox = new System.Windows.Forms.ComboBox();
			this.jitterBufferComboBox = new System.Windows.Forms.ComboBox();
			this.label37 = new System.Windows.Forms.Label();
			this.label38 = new System.Windows.Forms.Label();
			this.label39 = new System.Windows.Forms.Label();
			this.label40 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.flowControlComboBox = new System.Windows.Forms.ComboBox();
			this.dataBitsComboBox = new System.Windows.Forms.ComboBox();
			this.parityComboBox = new System.Windows.Forms.ComboBox();
			this.stopBitsComboBox = new System.Windows.Forms.ComboBox();
			this.baudRateComboBox = new System.Windows.Forms.ComboBox();
			this.label35 = new System.Windows.Forms.Label();
			this.label34 = new System.Windows.Forms.Label();
			this.label33 = new System.Windows.Forms.Label();
			this.label32 = new System.Windows.Forms.Label();
			this.label31 = new System.Windows.Forms.Label();
			this.enableRS232CheckBox = new System.Windows.Forms.CheckBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.propertyTabButton5 = new Teltetia.Gui.Base.PropertyTabButton();
			this.preambleTabPage = new Teltetia.Gui.Base.PropertyTabPage();
			this.preamblePanel = new Teltetia.Gui.Controls.PreamblePriorityPanel();
			this.liveStreamingNetworkConnectionLAN4GroupBox = new System.Windows.Forms.GroupBox();
			this.radioBtnUseControlPortForLiwp = new System.Windows.Forms.RadioButton();
			this.radioBtnUseLiwpPort = new System.Windows.Forms.RadioButton();
			this.panelLiwpNetwork = new System.Windows.Forms.Panel();
			this.lan4IPAddressLabel = new System.Windows.Forms.Label();
			this.ipLan4SubNetMaskAddressControl = new Teltetia.Win32Controls.IPAddressControl();
			this.lan4GatewayLabel = new System.Windows.Forms.Label();
			this.ipLan4AddressControl = new Teltetia.Win32Controls.IPAddressControl();
			this.lan4SubNetMaskLabel = new System.Windows.Forms.Label();
			this.ipLan4GatewayAddressControl = new Teltetia.Win32Controls.IPAddressControl();
			((System.Windows.Forms.Control)(this.tabLiveControl)).SuspendLayout();
			this.liveControlPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
			((System.Windows.Forms.Control)(this.tabControl)).SuspendLayout();
			((System.Windows.Forms.Control)(this.propertyTabPage1)).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.defaultTextEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.frequencyCombo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckedComboBoxEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
			((System.Windows.Forms.Control)(this.ptpVoipExtensions)).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.voipExtensionGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.voipExtensionGridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.extensionTextEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pageCodeComboBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pagingModeTextEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			this.extensionToolStrip.SuspendLayout();
			this._configGroupBox.SuspendLayout();
			((System.Windows.Forms.Control)(this.ptpVoipAdvanced)).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlAdvancedRight)).BeginInit();
			((System.Windows.Forms.Control)(this.layoutControlAdvancedRight)).SuspendLayout();
			this.grpAllowedCodecs.SuspendLayout();
			this.grpQoS.SuspendLayout();
			this.paDiffServ.SuspendLayout();
			this.paTos.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupAdvancedRight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAllowedCodecs)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemQoS)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlAdvancedLeft)).BeginInit();
			((System.Windows.Forms.Control)(this.layoutControlAdvancedLeft)).SuspendLayout();
			this.grpConference.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.spinDtmfTonesWaitPeriod.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtDtmfTones.Properties)).BeginInit();
			this.grpSipGeneral.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtMaxReg)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMinReg)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtDefaultReg)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSipT1Timer)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtRtpTimeout)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMaxJitter)).BeginInit();
			this.grpSipUser.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.spinCallLimit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupAdvancedLeft)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSipGeneral)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemConfSync)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSipUser)).BeginInit();
			((System.Windows.Forms.Control)(this.ptpVoipOptions)).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerVoIPOptions)).BeginInit();
			this.splitContainerVoIPOptions.Panel1.SuspendLayout();
			this.splitContainerVoIPOptions.Panel2.SuspendLayout();
			this.splitContainerVoIPOptions.SuspendLayout();
			this.grpSecurity.SuspendLayout();
			this.voipRouteGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.voipRouteGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.voipRouteGridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).BeginInit();
			this.voipRoutePanel.SuspendLayout();
			((System.Windows.Forms.Control)(this.ptpVoipPrompts)).SuspendLayout();
			this.grpVoipGeneral.SuspendLayout();
			this.panelVoIPUsers.SuspendLayout();
			this.panelVoipNetwork.SuspendLayout();
			((System.Windows.Forms.Control)(this.ptpEmailNotification)).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlEmail)).BeginInit();
			((System.Windows.Forms.Control)(this.layoutControlEmail)).SuspendLayout();
			this.emailNotificationGroupBox.SuspendLayout();
			this.notificationSettingsGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.emailNotificationGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emailNotificationGridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sourcesCheckedComboBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.attachmentCheckEdit)).BeginInit();
			this.emailNotificationPanel.SuspendLayout();
			this.smtpSettingsGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.smtpPortNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupEmail)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemEmailSettings)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSMTPSettings)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNotificationSettings)).BeginInit();
			this.grpVoIPNetwork.SuspendLayout();
			((System.Windows.Forms.Control)(this.optionsTabPage)).SuspendLayout();
			this.advancedLiveInterworldPagingGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.rtpCoSPrioritySpinEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.targetExtraSpinEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.resyncThresholdSpinEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.maxBufferSizeSpinEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sipCoSPrioritySpinEdit.Properties)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.Windows.Forms.Control)(this.preambleTabPage)).SuspendLayout();
			this.liveStreamingNetworkConnectionLAN4GroupBox.SuspendLayout();
			this.panelLiwpNetwork.SuspendLayout();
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
			this.deviceStatusLabel.Location = new System.Drawing.Point(749, 2);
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
			this.tabControl.Size = new System.Drawing.Size(900, 687);
			// 
			// tabMain
			// 
			this.tabMain.Appearance.PageClient.BackColor = System.Drawing.SystemColors.Control;
			this.tabMain.Appearance.PageClient.Options.UseBackColor = true;
			this.tabMain.Size = new System.Drawing.Size(892, 659);
			// 
			// propertyTabControl1
			// 
			this.propertyTabControl1.Size = new System.Drawing.Size(886, 598);
			this.propertyTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
																								this.preambleTabPage,
																								this.ptpVoipExtensions,
																								this.ptpVoipOptions,
																								this.ptpVoipPrompts,
																								this.ptpVoipAdvanced,
																								this.ptpEmailNotification,
																								this.optionsTabPage});
			// 
			// propertyTabPage1
			// 
			this.propertyTabPage1.Controls.Add(this.liveStreamingNetworkConnectionLAN4GroupBox);
			this.propertyTabPage1.Controls.Add(this.panel1);
			this.propertyTabPage1.Controls.Add(this.grpVoipGeneral);
			this.propertyTabPage1.Controls.Add(this._configGroupBox);
			this.propertyTabPage1.NavIconId = ((System.Drawing.Image)(resources.GetObject("propertyTabPage1.NavIconId")));
			this.propertyTabPage1.NavTextId = "IdGeneral";
			this.propertyTabPage1.Padding = new System.Windows.Forms.Padding(8);
			this.propertyTabPage1.Size = new System.Drawing.Size(803, 596);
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
			this.deviceDialogStateIndicator.Size = new System.Drawing.Size(898, 70);
			// 
			// deviceNameTextBox
			// 
			this.deviceNameTextBox.Size = new System.Drawing.Size(196, 20);
			// 
			// cbId
			// 
			this.cbId.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cbId.IsSingleSwitch = true;
			this.cbId.Location = new System.Drawing.Point(728, 23);
			this.cbId.Size = new System.Drawing.Size(151, 21);
			// 
			// descriptionTextBox
			// 
			this.descriptionTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.descriptionTextBox.Location = new System.Drawing.Point(211, 23);
			this.descriptionTextBox.Size = new System.Drawing.Size(507, 20);
			// 
			// defaultTextEdit
			// 
			this.defaultTextEdit.AutoHeight = false;
			this.defaultTextEdit.MaxLength = 200;
			this.defaultTextEdit.Name = "defaultTextEdit";
			// 
			// frequencyCombo
			// 
			this.frequencyCombo.AutoHeight = false;
			this.frequencyCombo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																										 new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.frequencyCombo.Name = "frequencyCombo";
			this.frequencyCombo.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			// 
			// repositoryItemCheckedComboBoxEdit1
			// 
			this.repositoryItemCheckedComboBoxEdit1.AutoHeight = false;
			this.repositoryItemCheckedComboBoxEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																															new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemCheckedComboBoxEdit1.Name = "repositoryItemCheckedComboBoxEdit1";
			// 
			// repositoryItemCheckEdit1
			// 
			this.repositoryItemCheckEdit1.AutoHeight = false;
			this.repositoryItemCheckEdit1.Caption = "Check";
			this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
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
			this.propertyTabButton2.Location = new System.Drawing.Point(3, 3);
			this.propertyTabButton2.Name = "propertyTabButton2";
			this.propertyTabButton2.Size = new System.Drawing.Size(64, 54);
			this.propertyTabButton2.TabIndex = 0;
			this.propertyTabButton2.Text = "IdWS1Zone";
			this.propertyTabButton2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.propertyTabButton2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.propertyTabButton2.UseVisualStyleBackColor = false;
			// 
			// propertyTabPage2
			// 
			this.propertyTabPage2.Name = "propertyTabPage2";
			this.propertyTabPage2.NavFlatButton = this.propertyTabButton2;
			this.propertyTabPage2.NavIconId = null;
			this.propertyTabPage2.NavTextId = "IdWS1Zone";
			this.propertyTabPage2.Size = new System.Drawing.Size(761, 433);
			// 
			// ptpVoipExtensions
			// 
			this.ptpVoipExtensions.Controls.Add(this.voipExtensionGrid);
			this.ptpVoipExtensions.Controls.Add(this.extensionToolStrip);
			this.ptpVoipExtensions.Name = "ptpVoipExtensions";
			this.ptpVoipExtensions.NavFlatButton = this.ptButtonVoIPExtensions;
			this.ptpVoipExtensions.NavIconId = null;
			this.ptpVoipExtensions.NavTextId = "IdVoIPExtensions";
			this.ptpVoipExtensions.Padding = new System.Windows.Forms.Padding(4);
			this.ptpVoipExtensions.Size = new System.Drawing.Size(686, 419);
			// 
			// voipExtensionGrid
			// 
			this.voipExtensionGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.voipExtensionGrid.Location = new System.Drawing.Point(4, 31);
			this.voipExtensionGrid.MainView = this.voipExtensionGridView;
			this.voipExtensionGrid.Name = "voipExtensionGrid";
			this.voipExtensionGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
																													  this.extensionTextEdit,
																													  this.repositoryItemCheckEdit,
																													  this.repositoryItemSpinEdit,
																													  this.pagingModeTextEdit,
																													  this.pageCodeComboBox});
			this.voipExtensionGrid.Size = new System.Drawing.Size(678, 384);
			this.voipExtensionGrid.TabIndex = 1;
			this.voipExtensionGrid.ToolTipController = this.extensionGridToolTipController;
			this.voipExtensionGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
																											 this.voipExtensionGridView,
																											 this.gridView1});
			// 
			// voipExtensionGridView
			// 
			this.voipExtensionGridView.Appearance.HeaderPanel.Options.UseTextOptions = true;
			this.voipExtensionGridView.Appearance.HeaderPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.voipExtensionGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
																										 this.extensionColumn,
																										 this.pageCodeColumn,
																										 this.pagingModeColumn,
																										 this.ringDurationColumn,
																										 this.pinAccessColumn,
																										 this.welcomeColumn,
																										 this.pageNowColumn,
																										 this.pageRecordedColumn,
																										 this.hangUpColumn,
																										 this.continuousColumn,
																										 this.conferenceColumn});
			this.voipExtensionGridView.CustomizationFormBounds = new System.Drawing.Rectangle(2286, 273, 216, 192);
			this.voipExtensionGridView.GridControl = this.voipExtensionGrid;
			this.voipExtensionGridView.Name = "voipExtensionGridView";
			this.voipExtensionGridView.OptionsBehavior.FocusLeaveOnTab = true;
			this.voipExtensionGridView.OptionsCustomization.AllowColumnMoving = false;
			this.voipExtensionGridView.OptionsCustomization.AllowFilter = false;
			this.voipExtensionGridView.OptionsCustomization.AllowGroup = false;
			this.voipExtensionGridView.OptionsMenu.EnableColumnMenu = false;
			this.voipExtensionGridView.OptionsSelection.MultiSelect = true;
			this.voipExtensionGridView.OptionsView.ShowGroupPanel = false;
			this.voipExtensionGridView.OptionsView.ShowIndicator = false;
			this.voipExtensionGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.OnExtensionGridViewCustomDrawCell);
			this.voipExtensionGridView.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.OnExtensionGridViewPopupMenuShowing);
			this.voipExtensionGridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.OnGridViewSelectionChanged);
			this.voipExtensionGridView.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.OnExtensionGridViewShowingEditor);
			this.voipExtensionGridView.CustomColumnSort += new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(this.OnExtensionGridViewCustomColumnSort);
			this.voipExtensionGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnGridViewKeyDown);
			// 
			// extensionColumn
			// 
			this.extensionColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.extensionColumn.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.extensionColumn.Caption = "IdExtension";
			this.extensionColumn.ColumnEdit = this.extensionTextEdit;
			this.extensionColumn.FieldName = "Extension";
			this.extensionColumn.Name = "extensionColumn";
			this.extensionColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			this.extensionColumn.Visible = true;
			this.extensionColumn.VisibleIndex = 0;
			this.extensionColumn.Width = 58;
			// 
			// extensionTextEdit
			// 
			this.extensionTextEdit.AutoHeight = false;
			this.extensionTextEdit.Mask.BeepOnError = true;
			this.extensionTextEdit.Mask.EditMask = @"\d{1,15}";
			this.extensionTextEdit.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
			this.extensionTextEdit.MaxLength = 15;
			this.extensionTextEdit.Name = "extensionTextEdit";
			this.extensionTextEdit.EditValueChanged += new System.EventHandler(this.OnExtensionOptionValueChanged);
			// 
			// pageCodeColumn
			// 
			this.pageCodeColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.pageCodeColumn.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.pageCodeColumn.Caption = "IdMappedPageCode";
			this.pageCodeColumn.ColumnEdit = this.pageCodeComboBox;
			this.pageCodeColumn.FieldName = "MappedPageCode";
			this.pageCodeColumn.Name = "pageCodeColumn";
			this.pageCodeColumn.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
			this.pageCodeColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
			this.pageCodeColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
			this.pageCodeColumn.Visible = true;
			this.pageCodeColumn.VisibleIndex = 1;
			this.pageCodeColumn.Width = 115;
			// 
			// pageCodeComboBox
			// 
			this.pageCodeComboBox.AutoHeight = false;
			this.pageCodeComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																										  new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.pageCodeComboBox.DropDownRows = 10;
			this.pageCodeComboBox.Name = "pageCodeComboBox";
			this.pageCodeComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.pageCodeComboBox.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.OnPageCodeComboBoxQueryPopUp);
			this.pageCodeComboBox.EditValueChanged += new System.EventHandler(this.OnExtensionOptionValueChanged);
			// 
			// pagingModeColumn
			// 
			this.pagingModeColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.pagingModeColumn.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.pagingModeColumn.Caption = "IdPagingMode";
			this.pagingModeColumn.ColumnEdit = this.pagingModeTextEdit;
			this.pagingModeColumn.FieldName = "PagingMode";
			this.pagingModeColumn.Name = "pagingModeColumn";
			this.pagingModeColumn.OptionsColumn.AllowEdit = false;
			this.pagingModeColumn.Visible = true;
			this.pagingModeColumn.VisibleIndex = 2;
			this.pagingModeColumn.Width = 77;
			// 
			// pagingModeTextEdit
			// 
			this.pagingModeTextEdit.AutoHeight = false;
			this.pagingModeTextEdit.Name = "pagingModeTextEdit";
			this.pagingModeTextEdit.ReadOnly = true;
			// 
			// ringDurationColumn
			// 
			this.ringDurationColumn.AppearanceCell.Options.UseTextOptions = true;
			this.ringDurationColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.ringDurationColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.ringDurationColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.ringDurationColumn.Caption = "IdRingDuration";
			this.ringDurationColumn.ColumnEdit = this.repositoryItemSpinEdit;
			this.ringDurationColumn.FieldName = "RingDuration";
			this.ringDurationColumn.Name = "ringDurationColumn";
			this.ringDurationColumn.Visible = true;
			this.ringDurationColumn.VisibleIndex = 3;
			this.ringDurationColumn.Width = 79;
			// 
			// repositoryItemSpinEdit
			// 
			this.repositoryItemSpinEdit.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.repositoryItemSpinEdit.AutoHeight = false;
			this.repositoryItemSpinEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																											   new DevExpress.XtraEditors.Controls.EditorButton()});
			this.repositoryItemSpinEdit.IsFloatValue = false;
			this.repositoryItemSpinEdit.Mask.EditMask = "N00";
			this.repositoryItemSpinEdit.MaxValue = new System.Decimal(new int[] {
																					60,
																					0,
																					0,
																					0});
			this.repositoryItemSpinEdit.Name = "repositoryItemSpinEdit";
			this.repositoryItemSpinEdit.EditValueChanged += new System.EventHandler(this.OnExtensionOptionValueChanged);
			// 
			// pinAccessColumn
			// 
			this.pinAccessColumn.AppearanceCell.Options.UseTextOptions = true;
			this.pinAccessColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.pinAccessColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.pinAccessColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.pinAccessColumn.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.pinAccessColumn.Caption = "IdPinAccess";
			this.pinAccessColumn.ColumnEdit = this.repositoryItemCheckEdit;
			this.pinAccessColumn.FieldName = "IsPinAccessEnabled";
			this.pinAccessColumn.Name = "pinAccessColumn";
			this.pinAccessColumn.Visible = true;
			this.pinAccessColumn.VisibleIndex = 4;
			this.pinAccessColumn.Width = 62;
			// 
			// repositoryItemCheckEdit
			// 
			this.repositoryItemCheckEdit.AutoHeight = false;
			this.repositoryItemCheckEdit.Caption = "Check";
			this.repositoryItemCheckEdit.Name = "repositoryItemCheckEdit";
			this.repositoryItemCheckEdit.EditValueChanged += new System.EventHandler(this.OnExtensionOptionValueChanged);
			// 
			// welcomeColumn
			// 
			this.welcomeColumn.AppearanceCell.Options.UseTextOptions = true;
			this.welcomeColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.welcomeColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.welcomeColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.welcomeColumn.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.welcomeColumn.Caption = "IdWelcome";
			this.welcomeColumn.ColumnEdit = this.repositoryItemCheckEdit;
			this.welcomeColumn.FieldName = "IsWelcomePromptEnabled";
			this.welcomeColumn.Name = "welcomeColumn";
			this.welcomeColumn.Visible = true;
			this.welcomeColumn.VisibleIndex = 5;
			this.welcomeColumn.Width = 53;
			// 
			// pageNowColumn
			// 
			this.pageNowColumn.AppearanceCell.Options.UseTextOptions = true;
			this.pageNowColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.pageNowColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.pageNowColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.pageNowColumn.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.pageNowColumn.Caption = "IdPageNow";
			this.pageNowColumn.ColumnEdit = this.repositoryItemCheckEdit;
			this.pageNowColumn.FieldName = "IsPageNowPromptEnabled";
			this.pageNowColumn.Name = "pageNowColumn";
			this.pageNowColumn.Visible = true;
			this.pageNowColumn.VisibleIndex = 6;
			this.pageNowColumn.Width = 61;
			// 
			// pageRecordedColumn
			// 
			this.pageRecordedColumn.AppearanceCell.Options.UseTextOptions = true;
			this.pageRecordedColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.pageRecordedColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.pageRecordedColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.pageRecordedColumn.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.pageRecordedColumn.Caption = "IdPageRecorded";
			this.pageRecordedColumn.ColumnEdit = this.repositoryItemCheckEdit;
			this.pageRecordedColumn.FieldName = "IsPageRecordedPromptEnabled";
			this.pageRecordedColumn.Name = "pageRecordedColumn";
			this.pageRecordedColumn.Visible = true;
			this.pageRecordedColumn.VisibleIndex = 7;
			this.pageRecordedColumn.Width = 85;
			// 
			// hangUpColumn
			// 
			this.hangUpColumn.AppearanceCell.Options.UseTextOptions = true;
			this.hangUpColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.hangUpColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.hangUpColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.hangUpColumn.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.hangUpColumn.Caption = "IdHangUp";
			this.hangUpColumn.ColumnEdit = this.repositoryItemCheckEdit;
			this.hangUpColumn.FieldName = "IsTransmitPageAfterHangUp";
			this.hangUpColumn.Name = "hangUpColumn";
			this.hangUpColumn.Visible = true;
			this.hangUpColumn.VisibleIndex = 8;
			this.hangUpColumn.Width = 55;
			// 
			// continuousColumn
			// 
			this.continuousColumn.AppearanceCell.Options.UseTextOptions = true;
			this.continuousColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.continuousColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.continuousColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.continuousColumn.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.continuousColumn.Caption = "IdContinuous";
			this.continuousColumn.ColumnEdit = this.repositoryItemCheckEdit;
			this.continuousColumn.FieldName = "IsContinuousPaging";
			this.continuousColumn.Name = "continuousColumn";
			this.continuousColumn.Visible = true;
			this.continuousColumn.VisibleIndex = 9;
			this.continuousColumn.Width = 74;
			// 
			// conferenceColumn
			// 
			this.conferenceColumn.AppearanceCell.Options.UseTextOptions = true;
			this.conferenceColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.conferenceColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.conferenceColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.conferenceColumn.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.conferenceColumn.Caption = "IdConference";
			this.conferenceColumn.ColumnEdit = this.repositoryItemCheckEdit;
			this.conferenceColumn.FieldName = "IsConferenceSyncRequired";
			this.conferenceColumn.Name = "conferenceColumn";
			this.conferenceColumn.Visible = true;
			this.conferenceColumn.VisibleIndex = 10;
			this.conferenceColumn.Width = 76;
			// 
			// extensionGridToolTipController
			// 
			this.extensionGridToolTipController.Appearance.Options.UseTextOptions = true;
			this.extensionGridToolTipController.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.extensionGridToolTipController.AutoPopDelay = 10000;
			this.extensionGridToolTipController.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
			this.extensionGridToolTipController.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.OnToolTipControllerGetActiveObjectInfo);
			// 
			// gridView1
			// 
			this.gridView1.GridControl = this.voipExtensionGrid;
			this.gridView1.Name = "gridView1";
			// 
			// extensionToolStrip
			// 
			this.extensionToolStrip.BackColor = System.Drawing.SystemColors.Control;
			this.extensionToolStrip.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.extensionToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
																								this.extensionToolStripLabel,
																								this.extensionToolStripSeparator,
																								this.newExtensionButton,
																								this.deleteExtensionButton,
																								this.duplicateExtensionButton,
																								this.extensionWizardButton});
			this.extensionToolStrip.Location = new System.Drawing.Point(4, 4);
			this.extensionToolStrip.Name = "extensionToolStrip";
			this.extensionToolStrip.Padding = new System.Windows.Forms.Padding(2);
			this.extensionToolStrip.Size = new System.Drawing.Size(678, 27);
			this.extensionToolStrip.TabIndex = 6;
			this.extensionToolStrip.Text = "toolStrip2";
			// 
			// extensionToolStripLabel
			// 
			this.extensionToolStripLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.extensionToolStripLabel.Name = "extensionToolStripLabel";
			this.extensionToolStripLabel.Size = new System.Drawing.Size(80, 20);
			this.extensionToolStripLabel.Text = "IdExtensions";
			// 
			// extensionToolStripSeparator
			// 
			this.extensionToolStripSeparator.Name = "extensionToolStripSeparator";
			this.extensionToolStripSeparator.Size = new System.Drawing.Size(6, 23);
			// 
			// newExtensionButton
			// 
			this.newExtensionButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.newExtensionButton.Name = "newExtensionButton";
			this.newExtensionButton.Size = new System.Drawing.Size(42, 20);
			this.newExtensionButton.Text = "IdNew";
			this.newExtensionButton.Click += new System.EventHandler(this.OnAddExtensionButtonClicked);
			// 
			// deleteExtensionButton
			// 
			this.deleteExtensionButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.deleteExtensionButton.Name = "deleteExtensionButton";
			this.deleteExtensionButton.Size = new System.Drawing.Size(52, 20);
			this.deleteExtensionButton.Text = "IdDelete";
			this.deleteExtensionButton.Click += new System.EventHandler(this.OnRemoveExtensionButtonClicked);
			// 
			// duplicateExtensionButton
			// 
			this.duplicateExtensionButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.duplicateExtensionButton.Name = "duplicateExtensionButton";
			this.duplicateExtensionButton.Size = new System.Drawing.Size(65, 20);
			this.duplicateExtensionButton.Text = "IdDuplicate";
			this.duplicateExtensionButton.Click += new System.EventHandler(this.OnDuplicateExtensionButtonClicked);
			// 
			// extensionWizardButton
			// 
			this.extensionWizardButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.extensionWizardButton.Name = "extensionWizardButton";
			this.extensionWizardButton.Size = new System.Drawing.Size(101, 20);
			this.extensionWizardButton.Text = "IdExtensionWizard";
			this.extensionWizardButton.Click += new System.EventHandler(this.OnExtensionWizardButtonClicked);
			// 
			// ptButtonVoIPExtensions
			// 
			this.ptButtonVoIPExtensions.Appearance = System.Windows.Forms.Appearance.Button;
			this.ptButtonVoIPExtensions.BackColor = System.Drawing.Color.Transparent;
			this.ptButtonVoIPExtensions.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
			this.ptButtonVoIPExtensions.FlatAppearance.BorderSize = 0;
			this.ptButtonVoIPExtensions.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
			this.ptButtonVoIPExtensions.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
			this.ptButtonVoIPExtensions.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
			this.ptButtonVoIPExtensions.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ptButtonVoIPExtensions.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.ptButtonVoIPExtensions.Location = new System.Drawing.Point(2, 126);
			this.ptButtonVoIPExtensions.Name = "ptButtonVoIPExtensions";
			this.ptButtonVoIPExtensions.Size = new System.Drawing.Size(75, 60);
			this.ptButtonVoIPExtensions.TabIndex = 0;
			this.ptButtonVoIPExtensions.Text = "IdVoIPExtensions";
			this.ptButtonVoIPExtensions.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.ptButtonVoIPExtensions.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.ptButtonVoIPExtensions.UseVisualStyleBackColor = false;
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
			this._configGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
			this._configGroupBox.Location = new System.Drawing.Point(8, 8);
			this._configGroupBox.Name = "_configGroupBox";
			this._configGroupBox.Size = new System.Drawing.Size(787, 52);
			this._configGroupBox.TabIndex = 0;
			this._configGroupBox.TabStop = false;
			this._configGroupBox.Text = "IdControlNetworkSettings";
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(217, 23);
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
			this.ipAddressIPAddressControl.Location = new System.Drawing.Point(118, 20);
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
			this.ipAddressLabel.Location = new System.Drawing.Point(9, 23);
			this.ipAddressLabel.Name = "ipAddressLabel";
			this.ipAddressLabel.Size = new System.Drawing.Size(66, 13);
			this.ipAddressLabel.TabIndex = 0;
			this.ipAddressLabel.Text = "IdIPAddress";
			// 
			// ptButtonVoIPAdvanced
			// 
			this.ptButtonVoIPAdvanced.Appearance = System.Windows.Forms.Appearance.Button;
			this.ptButtonVoIPAdvanced.BackColor = System.Drawing.Color.Transparent;
			this.ptButtonVoIPAdvanced.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
			this.ptButtonVoIPAdvanced.FlatAppearance.BorderSize = 0;
			this.ptButtonVoIPAdvanced.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
			this.ptButtonVoIPAdvanced.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
			this.ptButtonVoIPAdvanced.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
			this.ptButtonVoIPAdvanced.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ptButtonVoIPAdvanced.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.ptButtonVoIPAdvanced.Location = new System.Drawing.Point(2, 312);
			this.ptButtonVoIPAdvanced.Name = "ptButtonVoIPAdvanced";
			this.ptButtonVoIPAdvanced.Size = new System.Drawing.Size(75, 60);
			this.ptButtonVoIPAdvanced.TabIndex = 0;
			this.ptButtonVoIPAdvanced.Text = "IdVoIPAdvanced";
			this.ptButtonVoIPAdvanced.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.ptButtonVoIPAdvanced.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.ptButtonVoIPAdvanced.UseVisualStyleBackColor = false;
			// 
			// ptpVoipAdvanced
			// 
			this.ptpVoipAdvanced.Controls.Add(this.layoutControlAdvancedRight);
			this.ptpVoipAdvanced.Controls.Add(this.layoutControlAdvancedLeft);
			this.ptpVoipAdvanced.Name = "ptpVoipAdvanced";
			this.ptpVoipAdvanced.NavFlatButton = this.ptButtonVoIPAdvanced;
			this.ptpVoipAdvanced.NavIconId = null;
			this.ptpVoipAdvanced.NavTextId = "IdVoIPAdvanced";
			this.ptpVoipAdvanced.Padding = new System.Windows.Forms.Padding(8);
			this.ptpVoipAdvanced.Size = new System.Drawing.Size(686, 419);
			// 
			// layoutControlAdvancedRight
			// 
			this.layoutControlAdvancedRight.AutoScroll = false;
			this.layoutControlAdvancedRight.Controls.Add(this.grpAllowedCodecs);
			this.layoutControlAdvancedRight.Controls.Add(this.grpQoS);
			this.layoutControlAdvancedRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.layoutControlAdvancedRight.Location = new System.Drawing.Point(397, 8);
			this.layoutControlAdvancedRight.Name = "layoutControlAdvancedRight";
			this.layoutControlAdvancedRight.OptionsFocus.EnableAutoTabOrder = false;
			this.layoutControlAdvancedRight.Root = this.layoutControlGroupAdvancedRight;
			this.layoutControlAdvancedRight.Size = new System.Drawing.Size(281, 403);
			this.layoutControlAdvancedRight.TabIndex = 1;
			this.layoutControlAdvancedRight.Text = "layoutControl3";
			// 
			// grpAllowedCodecs
			// 
			this.grpAllowedCodecs.Controls.Add(this.allowNonStandardG726CheckBox);
			this.grpAllowedCodecs.Controls.Add(this.btnSelectAll);
			this.grpAllowedCodecs.Controls.Add(this.lsAllowedCodecs);
			this.grpAllowedCodecs.Controls.Add(this.btnMoveDown);
			this.grpAllowedCodecs.Controls.Add(this.btnMoveUp);
			this.grpAllowedCodecs.Location = new System.Drawing.Point(8, 0);
			this.grpAllowedCodecs.Name = "grpAllowedCodecs";
			this.grpAllowedCodecs.Size = new System.Drawing.Size(273, 227);
			this.grpAllowedCodecs.TabIndex = 3;
			this.grpAllowedCodecs.TabStop = false;
			this.grpAllowedCodecs.Text = "IdAllowedCodecs";
			// 
			// allowNonStandardG726CheckBox
			// 
			this.allowNonStandardG726CheckBox.AutoSize = true;
			this.allowNonStandardG726CheckBox.Location = new System.Drawing.Point(14, 194);
			this.allowNonStandardG726CheckBox.Name = "allowNonStandardG726CheckBox";
			this.allowNonStandardG726CheckBox.Size = new System.Drawing.Size(149, 17);
			this.allowNonStandardG726CheckBox.TabIndex = 4;
			this.allowNonStandardG726CheckBox.Text = "IdAllowNonStandardG726";
			this.allowNonStandardG726CheckBox.UseVisualStyleBackColor = true;
			this.allowNonStandardG726CheckBox.CheckedChanged += new System.EventHandler(this.OnAllowNonStandardG726CheckBoxCheckedChanged);
			// 
			// btnSelectAll
			// 
			this.btnSelectAll.Location = new System.Drawing.Point(140, 165);
			this.btnSelectAll.Name = "btnSelectAll";
			this.btnSelectAll.Size = new System.Drawing.Size(75, 23);
			this.btnSelectAll.TabIndex = 3;
			this.btnSelectAll.Text = "IdSelectAll";
			this.btnSelectAll.UseVisualStyleBackColor = true;
			this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
			// 
			// lsAllowedCodecs
			// 
			this.lsAllowedCodecs.FormattingEnabled = true;
			this.lsAllowedCodecs.Items.AddRange(new object[] {
																 "a-law",
																 "u-law",
																 "GSM",
																 "SPEEX",
																 "G. 726",
																 "ADPCM",
																 "LPC",
																 "10",
																 "G. 729"});
			this.lsAllowedCodecs.Location = new System.Drawing.Point(14, 19);
			this.lsAllowedCodecs.Name = "lsAllowedCodecs";
			this.lsAllowedCodecs.Size = new System.Drawing.Size(120, 164);
			this.lsAllowedCodecs.TabIndex = 0;
			this.lsAllowedCodecs.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lsAllowedCodecs_ItemCheck);
			// 
			// btnMoveDown
			// 
			this.btnMoveDown.Location = new System.Drawing.Point(140, 47);
			this.btnMoveDown.Name = "btnMoveDown";
			this.btnMoveDown.Size = new System.Drawing.Size(75, 23);
			this.btnMoveDown.TabIndex = 2;
			this.btnMoveDown.Text = "IdMoveDown";
			this.btnMoveDown.UseVisualStyleBackColor = true;
			this.btnMoveDown.Click += new System.EventHandler(this.btnMoveDown_Click);
			// 
			// btnMoveUp
			// 
			this.btnMoveUp.Location = new System.Drawing.Point(140, 19);
			this.btnMoveUp.Name = "btnMoveUp";
			this.btnMoveUp.Size = new System.Drawing.Size(75, 23);
			this.btnMoveUp.TabIndex = 1;
			this.btnMoveUp.Text = "IdMoveUp";
			this.btnMoveUp.UseVisualStyleBackColor = true;
			this.btnMoveUp.Click += new System.EventHandler(this.btnMoveUp_Click);
			// 
			// grpQoS
			// 
			this.grpQoS.Controls.Add(this.label8);
			this.grpQoS.Controls.Add(this.paDiffServ);
			this.grpQoS.Controls.Add(this.paTos);
			this.grpQoS.Controls.Add(this.cboQos);
			this.grpQoS.Location = new System.Drawing.Point(8, 230);
			this.grpQoS.Name = "grpQoS";
			this.grpQoS.Size = new System.Drawing.Size(273, 214);
			this.grpQoS.TabIndex = 4;
			this.grpQoS.TabStop = false;
			this.grpQoS.Text = "IdQoS";
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(11, 23);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(65, 13);
			this.label8.TabIndex = 0;
			this.label8.Text = "IdQoSModel";
			// 
			// paDiffServ
			// 
			this.paDiffServ.Controls.Add(this.cboDscpForRtp);
			this.paDiffServ.Controls.Add(this.label11);
			this.paDiffServ.Controls.Add(this.label10);
			this.paDiffServ.Controls.Add(this.cboDscpForSignalling);
			this.paDiffServ.Location = new System.Drawing.Point(232, 46);
			this.paDiffServ.Name = "paDiffServ";
			this.paDiffServ.Size = new System.Drawing.Size(245, 100);
			this.paDiffServ.TabIndex = 3;
			// 
			// cboDscpForRtp
			// 
			this.cboDscpForRtp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboDscpForRtp.FormattingEnabled = true;
			this.cboDscpForRtp.Items.AddRange(new object[] {
															   "ef",
															   "cs0",
															   "cs1",
															   "cs2",
															   "cs3",
															   "cs4",
															   "cs5",
															   "cs6",
															   "cs7",
															   "af11",
															   "af12",
															   "af13",
															   "af21",
															   "af22",
															   "af23",
															   "af31",
															   "af32",
															   "af33",
															   "af41",
															   "af42",
															   "af43"});
			this.cboDscpForRtp.Location = new System.Drawing.Point(116, 31);
			this.cboDscpForRtp.Name = "cboDscpForRtp";
			this.cboDscpForRtp.Size = new System.Drawing.Size(99, 21);
			this.cboDscpForRtp.TabIndex = 3;
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(5, 33);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(73, 13);
			this.label11.TabIndex = 2;
			this.label11.Text = "IdDscpForRtp";
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(5, 6);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(100, 13);
			this.label10.TabIndex = 0;
			this.label10.Text = "IdDscpForSignalling";
			// 
			// cboDscpForSignalling
			// 
			this.cboDscpForSignalling.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboDscpForSignalling.FormattingEnabled = true;
			this.cboDscpForSignalling.Items.AddRange(new object[] {
																	  "ef",
																	  "cs0",
																	  "cs1",
																	  "cs2",
																	  "cs3",
																	  "cs4",
																	  "cs5",
																	  "cs6",
																	  "cs7",
																	  "af11",
																	  "af12",
																	  "af13",
																	  "af21",
																	  "af22",
																	  "af23",
																	  "af31",
																	  "af32",
																	  "af33",
																	  "af41",
																	  "af42",
																	  "af43"});
			this.cboDscpForSignalling.Location = new System.Drawing.Point(116, 3);
			this.cboDscpForSignalling.Name = "cboDscpForSignalling";
			this.cboDscpForSignalling.Size = new System.Drawing.Size(99, 21);
			this.cboDscpForSignalling.TabIndex = 1;
			// 
			// paTos
			// 
			this.paTos.Controls.Add(this.cbxMinCost);
			this.paTos.Controls.Add(this.cboPrecedence);
			this.paTos.Controls.Add(this.cbxReliability);
			this.paTos.Controls.Add(this.label9);
			this.paTos.Controls.Add(this.cbxThroughput);
			this.paTos.Controls.Add(this.cbxLowDelay);
			this.paTos.Location = new System.Drawing.Point(6, 46);
			this.paTos.Name = "paTos";
			this.paTos.Size = new System.Drawing.Size(220, 144);
			this.paTos.TabIndex = 2;
			// 
			// cbxMinCost
			// 
			this.cbxMinCost.AutoSize = true;
			this.cbxMinCost.Location = new System.Drawing.Point(8, 101);
			this.cbxMinCost.Name = "cbxMinCost";
			this.cbxMinCost.Size = new System.Drawing.Size(74, 17);
			this.cbxMinCost.TabIndex = 5;
			this.cbxMinCost.Text = "IdMinCost";
			this.cbxMinCost.UseVisualStyleBackColor = true;
			this.cbxMinCost.CheckedChanged += new System.EventHandler(this.cbxLowDelay_CheckedChanged);
			// 
			// cboPrecedence
			// 
			this.cboPrecedence.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboPrecedence.FormattingEnabled = true;
			this.cboPrecedence.Items.AddRange(new object[] {
															   "0",
															   "1",
															   "2",
															   "3",
															   "4",
															   "5",
															   "6",
															   "7"});
			this.cboPrecedence.Location = new System.Drawing.Point(116, 3);
			this.cboPrecedence.Name = "cboPrecedence";
			this.cboPrecedence.Size = new System.Drawing.Size(99, 21);
			this.cboPrecedence.TabIndex = 1;
			// 
			// cbxReliability
			// 
			this.cbxReliability.AutoSize = true;
			this.cbxReliability.Location = new System.Drawing.Point(8, 78);
			this.cbxReliability.Name = "cbxReliability";
			this.cbxReliability.Size = new System.Drawing.Size(81, 17);
			this.cbxReliability.TabIndex = 4;
			this.cbxReliability.Text = "IdReliability";
			this.cbxReliability.UseVisualStyleBackColor = true;
			this.cbxReliability.CheckedChanged += new System.EventHandler(this.cbxLowDelay_CheckedChanged);
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(5, 6);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(83, 13);
			this.label9.TabIndex = 0;
			this.label9.Text = "IdIPPrecedence";
			// 
			// cbxThroughput
			// 
			this.cbxThroughput.AutoSize = true;
			this.cbxThroughput.Location = new System.Drawing.Point(8, 55);
			this.cbxThroughput.Name = "cbxThroughput";
			this.cbxThroughput.Size = new System.Drawing.Size(112, 17);
			this.cbxThroughput.TabIndex = 3;
			this.cbxThroughput.Text = "IdMaxThroughput";
			this.cbxThroughput.UseVisualStyleBackColor = true;
			this.cbxThroughput.CheckedChanged += new System.EventHandler(this.cbxLowDelay_CheckedChanged);
			// 
			// cbxLowDelay
			// 
			this.cbxLowDelay.AutoSize = true;
			this.cbxLowDelay.Location = new System.Drawing.Point(8, 33);
			this.cbxLowDelay.Name = "cbxLowDelay";
			this.cbxLowDelay.Size = new System.Drawing.Size(82, 17);
			this.cbxLowDelay.TabIndex = 2;
			this.cbxLowDelay.Text = "IdLowDelay";
			this.cbxLowDelay.UseVisualStyleBackColor = true;
			this.cbxLowDelay.CheckedChanged += new System.EventHandler(this.cbxLowDelay_CheckedChanged);
			// 
			// cboQos
			// 
			this.cboQos.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboQos.FormattingEnabled = true;
			this.cboQos.Items.AddRange(new object[] {
														"IdToS",
														"IdDiffServ"});
			this.cboQos.Location = new System.Drawing.Point(122, 20);
			this.cboQos.Name = "cboQos";
			this.cboQos.Size = new System.Drawing.Size(99, 21);
			this.cboQos.TabIndex = 1;
			this.cboQos.SelectedIndexChanged += new System.EventHandler(this.cboQos_SelectedIndexChanged);
			// 
			// layoutControlGroupAdvancedRight
			// 
			this.layoutControlGroupAdvancedRight.CustomizationFormText = "layoutControlGroup2";
			this.layoutControlGroupAdvancedRight.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.layoutControlGroupAdvancedRight.GroupBordersVisible = false;
			this.layoutControlGroupAdvancedRight.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
																											   this.layoutControlItemAllowedCodecs,
																											   this.layoutControlItemQoS});
			this.layoutControlGroupAdvancedRight.Location = new System.Drawing.Point(0, 0);
			this.layoutControlGroupAdvancedRight.Name = "layoutControlGroupAdvancedRight";
			this.layoutControlGroupAdvancedRight.OptionsItemText.TextToControlDistance = 5;
			this.layoutControlGroupAdvancedRight.Size = new System.Drawing.Size(281, 444);
			this.layoutControlGroupAdvancedRight.Text = "layoutControlGroupAdvancedRight";
			this.layoutControlGroupAdvancedRight.TextVisible = false;
			// 
			// layoutControlItemAllowedCodecs
			// 
			this.layoutControlItemAllowedCodecs.Control = this.grpAllowedCodecs;
			this.layoutControlItemAllowedCodecs.CustomizationFormText = "layoutControlItemAllowedCodecs";
			this.layoutControlItemAllowedCodecs.FillControlToClientArea = false;
			this.layoutControlItemAllowedCodecs.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItemAllowedCodecs.MaxSize = new System.Drawing.Size(0, 227);
			this.layoutControlItemAllowedCodecs.MinSize = new System.Drawing.Size(274, 227);
			this.layoutControlItemAllowedCodecs.Name = "layoutControlItemAllowedCodecs";
			this.layoutControlItemAllowedCodecs.Padding = new DevExpress.XtraLayout.Utils.Padding(8, 0, 0, 0);
			this.layoutControlItemAllowedCodecs.Size = new System.Drawing.Size(281, 227);
			this.layoutControlItemAllowedCodecs.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.layoutControlItemAllowedCodecs.Text = "layoutControlItemAllowedCodecs";
			this.layoutControlItemAllowedCodecs.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItemAllowedCodecs.TextToControlDistance = 0;
			this.layoutControlItemAllowedCodecs.TextVisible = false;
			// 
			// layoutControlItemQoS
			// 
			this.layoutControlItemQoS.Control = this.grpQoS;
			this.layoutControlItemQoS.CustomizationFormText = "layoutControlItemQoS";
			this.layoutControlItemQoS.FillControlToClientArea = false;
			this.layoutControlItemQoS.Location = new System.Drawing.Point(0, 227);
			this.layoutControlItemQoS.MaxSize = new System.Drawing.Size(0, 217);
			this.layoutControlItemQoS.MinSize = new System.Drawing.Size(220, 217);
			this.layoutControlItemQoS.Name = "layoutControlItemQoS";
			this.layoutControlItemQoS.Padding = new DevExpress.XtraLayout.Utils.Padding(8, 0, 3, 0);
			this.layoutControlItemQoS.Size = new System.Drawing.Size(281, 217);
			this.layoutControlItemQoS.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.layoutControlItemQoS.Text = "layoutControlItemQoS";
			this.layoutControlItemQoS.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItemQoS.TextToControlDistance = 0;
			this.layoutControlItemQoS.TextVisible = false;
			// 
			// layoutControlAdvancedLeft
			// 
			this.layoutControlAdvancedLeft.AutoScroll = false;
			this.layoutControlAdvancedLeft.Controls.Add(this.grpConference);
			this.layoutControlAdvancedLeft.Controls.Add(this.grpSipGeneral);
			this.layoutControlAdvancedLeft.Controls.Add(this.grpSipUser);
			this.layoutControlAdvancedLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.layoutControlAdvancedLeft.Location = new System.Drawing.Point(8, 8);
			this.layoutControlAdvancedLeft.Name = "layoutControlAdvancedLeft";
			this.layoutControlAdvancedLeft.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(2653, 298, 250, 350);
			this.layoutControlAdvancedLeft.OptionsFocus.EnableAutoTabOrder = false;
			this.layoutControlAdvancedLeft.Root = this.layoutControlGroupAdvancedLeft;
			this.layoutControlAdvancedLeft.Size = new System.Drawing.Size(389, 403);
			this.layoutControlAdvancedLeft.TabIndex = 0;
			this.layoutControlAdvancedLeft.Text = "layoutControl2";
			// 
			// grpConference
			// 
			this.grpConference.Controls.Add(this.label30);
			this.grpConference.Controls.Add(this.labelControl2);
			this.grpConference.Controls.Add(this.spinDtmfTonesWaitPeriod);
			this.grpConference.Controls.Add(this.labelControl1);
			this.grpConference.Controls.Add(this.txtDtmfTones);
			this.grpConference.Location = new System.Drawing.Point(0, 366);
			this.grpConference.Name = "grpConference";
			this.grpConference.Size = new System.Drawing.Size(389, 78);
			this.grpConference.TabIndex = 2;
			this.grpConference.TabStop = false;
			this.grpConference.Text = "IdConferenceSynchronisation";
			// 
			// label30
			// 
			this.label30.AutoSize = true;
			this.label30.Location = new System.Drawing.Point(255, 48);
			this.label30.Name = "label30";
			this.label30.Size = new System.Drawing.Size(57, 13);
			this.label30.TabIndex = 4;
			this.label30.Text = "IdSeconds";
			// 
			// labelControl2
			// 
			this.labelControl2.Location = new System.Drawing.Point(13, 48);
			this.labelControl2.Name = "labelControl2";
			this.labelControl2.Size = new System.Drawing.Size(122, 13);
			this.labelControl2.TabIndex = 2;
			this.labelControl2.Text = "IdDtmfTonesWaitTimeout";
			// 
			// spinDtmfTonesWaitPeriod
			// 
			this.spinDtmfTonesWaitPeriod.EditValue = new decimal(new int[] {
																			   1,
																			   0,
																			   0,
																			   0});
			this.spinDtmfTonesWaitPeriod.Location = new System.Drawing.Point(149, 45);
			this.spinDtmfTonesWaitPeriod.Name = "spinDtmfTonesWaitPeriod";
			this.spinDtmfTonesWaitPeriod.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.spinDtmfTonesWaitPeriod.Properties.Appearance.Options.UseFont = true;
			this.spinDtmfTonesWaitPeriod.Properties.Appearance.Options.UseTextOptions = true;
			this.spinDtmfTonesWaitPeriod.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.spinDtmfTonesWaitPeriod.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																														  new DevExpress.XtraEditors.Controls.EditorButton()});
			this.spinDtmfTonesWaitPeriod.Properties.IsFloatValue = false;
			this.spinDtmfTonesWaitPeriod.Properties.Mask.EditMask = "N00";
			this.spinDtmfTonesWaitPeriod.Properties.MaxValue = new System.Decimal(new int[] {
																								180,
																								0,
																								0,
																								0});
			this.spinDtmfTonesWaitPeriod.Properties.MinValue = new System.Decimal(new int[] {
																								1,
																								0,
																								0,
																								0});
			this.spinDtmfTonesWaitPeriod.Size = new System.Drawing.Size(100, 20);
			this.spinDtmfTonesWaitPeriod.TabIndex = 3;
			// 
			// labelControl1
			// 
			this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelControl1.Location = new System.Drawing.Point(13, 22);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(62, 13);
			this.labelControl1.TabIndex = 0;
			this.labelControl1.Text = "IdDtmfTones";
			// 
			// txtDtmfTones
			// 
			this.txtDtmfTones.Location = new System.Drawing.Point(149, 19);
			this.txtDtmfTones.Name = "txtDtmfTones";
			this.txtDtmfTones.Properties.Appearance.Options.UseTextOptions = true;
			this.txtDtmfTones.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.txtDtmfTones.Properties.Mask.BeepOnError = true;
			this.txtDtmfTones.Properties.Mask.EditMask = "\\d{1,16}";
			this.txtDtmfTones.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
			this.txtDtmfTones.Size = new System.Drawing.Size(100, 20);
			this.txtDtmfTones.TabIndex = 1;
			// 
			// grpSipGeneral
			// 
			this.grpSipGeneral.Controls.Add(this.txtMaxReg);
			this.grpSipGeneral.Controls.Add(this.label13);
			this.grpSipGeneral.Controls.Add(this.label14);
			this.grpSipGeneral.Controls.Add(this.txtMinReg);
			this.grpSipGeneral.Controls.Add(this.cbxSendCompactSIPHeaders);
			this.grpSipGeneral.Controls.Add(this.label15);
			this.grpSipGeneral.Controls.Add(this.label27);
			this.grpSipGeneral.Controls.Add(this.txtDefaultReg);
			this.grpSipGeneral.Controls.Add(this.label26);
			this.grpSipGeneral.Controls.Add(this.label16);
			this.grpSipGeneral.Controls.Add(this.label25);
			this.grpSipGeneral.Controls.Add(this.txtSipT1Timer);
			this.grpSipGeneral.Controls.Add(this.label24);
			this.grpSipGeneral.Controls.Add(this.label17);
			this.grpSipGeneral.Controls.Add(this.label22);
			this.grpSipGeneral.Controls.Add(this.txtRtpTimeout);
			this.grpSipGeneral.Controls.Add(this.label21);
			this.grpSipGeneral.Controls.Add(this.label18);
			this.grpSipGeneral.Controls.Add(this.txtMaxJitter);
			this.grpSipGeneral.Controls.Add(this.cboDtmfMode);
			this.grpSipGeneral.Controls.Add(this.label20);
			this.grpSipGeneral.Location = new System.Drawing.Point(0, 128);
			this.grpSipGeneral.Name = "grpSipGeneral";
			this.grpSipGeneral.Size = new System.Drawing.Size(389, 235);
			this.grpSipGeneral.TabIndex = 1;
			this.grpSipGeneral.TabStop = false;
			this.grpSipGeneral.Text = "IdSipGeneral";
			// 
			// txtMaxReg
			// 
			this.txtMaxReg.Location = new System.Drawing.Point(149, 23);
			this.txtMaxReg.Maximum = new System.Decimal(new int[] {
																	  65535,
																	  0,
																	  0,
																	  0});
			this.txtMaxReg.Name = "txtMaxReg";
			this.txtMaxReg.Size = new System.Drawing.Size(100, 21);
			this.txtMaxReg.TabIndex = 1;
			this.txtMaxReg.Value = new System.Decimal(new int[] {
																	3600,
																	0,
																	0,
																	0});
			this.txtMaxReg.ValueChanged += new System.EventHandler(this.OnMB1NetworkConnectionTypeSelectedValueChanged);
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(10, 25);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(78, 13);
			this.label13.TabIndex = 0;
			this.label13.Text = "IdMaxRegTime";
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(10, 53);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(74, 13);
			this.label14.TabIndex = 3;
			this.label14.Text = "IdMinRegTime";
			// 
			// txtMinReg
			// 
			this.txtMinReg.Location = new System.Drawing.Point(149, 49);
			this.txtMinReg.Maximum = new System.Decimal(new int[] {
																	  65535,
																	  0,
																	  0,
																	  0});
			this.txtMinReg.Name = "txtMinReg";
			this.txtMinReg.Size = new System.Drawing.Size(100, 21);
			this.txtMinReg.TabIndex = 4;
			this.txtMinReg.Value = new System.Decimal(new int[] {
																	60,
																	0,
																	0,
																	0});
			this.txtMinReg.ValueChanged += new System.EventHandler(this.OnMB1NetworkConnectionTypeSelectedValueChanged);
			// 
			// cbxSendCompactSIPHeaders
			// 
			this.cbxSendCompactSIPHeaders.AutoSize = true;
			this.cbxSendCompactSIPHeaders.Location = new System.Drawing.Point(14, 209);
			this.cbxSendCompactSIPHeaders.Name = "cbxSendCompactSIPHeaders";
			this.cbxSendCompactSIPHeaders.Size = new System.Drawing.Size(158, 17);
			this.cbxSendCompactSIPHeaders.TabIndex = 20;
			this.cbxSendCompactSIPHeaders.Text = "IdSendCompactSIPHeaders";
			this.cbxSendCompactSIPHeaders.UseVisualStyleBackColor = true;
			this.cbxSendCompactSIPHeaders.CheckedChanged += new System.EventHandler(this.cbxLowDelay_CheckedChanged);
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.Location = new System.Drawing.Point(10, 79);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(93, 13);
			this.label15.TabIndex = 6;
			this.label15.Text = "IdDefaultRegTime";
			// 
			// label27
			// 
			this.label27.AutoSize = true;
			this.label27.Location = new System.Drawing.Point(254, 79);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(57, 13);
			this.label27.TabIndex = 8;
			this.label27.Text = "IdSeconds";
			// 
			// txtDefaultReg
			// 
			this.txtDefaultReg.Location = new System.Drawing.Point(149, 75);
			this.txtDefaultReg.Maximum = new System.Decimal(new int[] {
																		  65535,
																		  0,
																		  0,
																		  0});
			this.txtDefaultReg.Name = "txtDefaultReg";
			this.txtDefaultReg.Size = new System.Drawing.Size(100, 21);
			this.txtDefaultReg.TabIndex = 7;
			this.txtDefaultReg.Value = new System.Decimal(new int[] {
																		120,
																		0,
																		0,
																		0});
			this.txtDefaultReg.ValueChanged += new System.EventHandler(this.OnMB1NetworkConnectionTypeSelectedValueChanged);
			// 
			// label26
			// 
			this.label26.AutoSize = true;
			this.label26.Location = new System.Drawing.Point(254, 53);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(57, 13);
			this.label26.TabIndex = 5;
			this.label26.Text = "IdSeconds";
			// 
			// label16
			// 
			this.label16.AutoSize = true;
			this.label16.Location = new System.Drawing.Point(10, 105);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(69, 13);
			this.label16.TabIndex = 9;
			this.label16.Text = "IdSipT1Timer";
			// 
			// label25
			// 
			this.label25.AutoSize = true;
			this.label25.Location = new System.Drawing.Point(254, 27);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(57, 13);
			this.label25.TabIndex = 2;
			this.label25.Text = "IdSeconds";
			// 
			// txtSipT1Timer
			// 
			this.txtSipT1Timer.Location = new System.Drawing.Point(149, 101);
			this.txtSipT1Timer.Maximum = new System.Decimal(new int[] {
																		  15000,
																		  0,
																		  0,
																		  0});
			this.txtSipT1Timer.Name = "txtSipT1Timer";
			this.txtSipT1Timer.Size = new System.Drawing.Size(100, 21);
			this.txtSipT1Timer.TabIndex = 10;
			this.txtSipT1Timer.Value = new System.Decimal(new int[] {
																		500,
																		0,
																		0,
																		0});
			this.txtSipT1Timer.ValueChanged += new System.EventHandler(this.OnMB1NetworkConnectionTypeSelectedValueChanged);
			// 
			// label24
			// 
			this.label24.AutoSize = true;
			this.label24.Location = new System.Drawing.Point(254, 131);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(57, 13);
			this.label24.TabIndex = 14;
			this.label24.Text = "IdSeconds";
			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.Location = new System.Drawing.Point(10, 131);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(72, 13);
			this.label17.TabIndex = 12;
			this.label17.Text = "IdRtpTimeout";
			// 
			// label22
			// 
			this.label22.AutoSize = true;
			this.label22.Location = new System.Drawing.Point(254, 105);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(41, 13);
			this.label22.TabIndex = 11;
			this.label22.Text = "IdMsec";
			// 
			// txtRtpTimeout
			// 
			this.txtRtpTimeout.Location = new System.Drawing.Point(149, 127);
			this.txtRtpTimeout.Maximum = new System.Decimal(new int[] {
																		  32367,
																		  0,
																		  0,
																		  0});
			this.txtRtpTimeout.Name = "txtRtpTimeout";
			this.txtRtpTimeout.Size = new System.Drawing.Size(100, 21);
			this.txtRtpTimeout.TabIndex = 13;
			this.txtRtpTimeout.Value = new System.Decimal(new int[] {
																		60,
																		0,
																		0,
																		0});
			this.txtRtpTimeout.ValueChanged += new System.EventHandler(this.OnMB1NetworkConnectionTypeSelectedValueChanged);
			// 
			// label21
			// 
			this.label21.AutoSize = true;
			this.label21.Location = new System.Drawing.Point(254, 155);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(41, 13);
			this.label21.TabIndex = 17;
			this.label21.Text = "IdMsec";
			// 
			// label18
			// 
			this.label18.AutoSize = true;
			this.label18.Location = new System.Drawing.Point(11, 183);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(66, 13);
			this.label18.TabIndex = 18;
			this.label18.Text = "IdDtmfMode";
			// 
			// txtMaxJitter
			// 
			this.txtMaxJitter.Location = new System.Drawing.Point(149, 153);
			this.txtMaxJitter.Maximum = new System.Decimal(new int[] {
																		2147483647,
																		0,
																		0,
																		0});
			this.txtMaxJitter.Name = "txtMaxJitter";
			this.txtMaxJitter.Size = new System.Drawing.Size(100, 21);
			this.txtMaxJitter.TabIndex = 16;
			this.txtMaxJitter.Value = new System.Decimal(new int[] {
																	  200,
																	  0,
																	  0,
																	  0});
			this.txtMaxJitter.ValueChanged += new System.EventHandler(this.OnMB1NetworkConnectionTypeSelectedValueChanged);
			// 
			// cboDtmfMode
			// 
			this.cboDtmfMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboDtmfMode.FormattingEnabled = true;
			this.cboDtmfMode.Items.AddRange(new object[] {
															 "Rfc 2833",
															 "Inband",
															 "Info",
															 "Auto"});
			this.cboDtmfMode.Location = new System.Drawing.Point(149, 179);
			this.cboDtmfMode.Name = "cboDtmfMode";
			this.cboDtmfMode.Size = new System.Drawing.Size(99, 21);
			this.cboDtmfMode.TabIndex = 19;
			this.cboDtmfMode.SelectedIndexChanged += new System.EventHandler(this.OnMB1NetworkConnectionTypeSelectedValueChanged);
			// 
			// label20
			// 
			this.label20.AutoSize = true;
			this.label20.Location = new System.Drawing.Point(10, 157);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(92, 13);
			this.label20.TabIndex = 15;
			this.label20.Text = "IdMaxJitterBuffer";
			// 
			// grpSipUser
			// 
			this.grpSipUser.Controls.Add(this.cbxAllowAllUsers);
			this.grpSipUser.Controls.Add(this.spinCallLimit);
			this.grpSipUser.Controls.Add(this.cbxQualify);
			this.grpSipUser.Controls.Add(this.cbxCanInvite);
			this.grpSipUser.Controls.Add(this.label3);
			this.grpSipUser.Controls.Add(this.cboInsecure);
			this.grpSipUser.Controls.Add(this.label7);
			this.grpSipUser.Location = new System.Drawing.Point(0, 0);
			this.grpSipUser.Name = "grpSipUser";
			this.grpSipUser.Size = new System.Drawing.Size(389, 125);
			this.grpSipUser.TabIndex = 0;
			this.grpSipUser.TabStop = false;
			this.grpSipUser.Text = "IdSipUser";
			// 
			// cbxAllowAllUsers
			// 
			this.cbxAllowAllUsers.AutoSize = true;
			this.cbxAllowAllUsers.Location = new System.Drawing.Point(148, 77);
			this.cbxAllowAllUsers.Name = "cbxAllowAllUsers";
			this.cbxAllowAllUsers.Size = new System.Drawing.Size(143, 17);
			this.cbxAllowAllUsers.TabIndex = 5;
			this.cbxAllowAllUsers.Text = "IdAllowCallFromAnyUser";
			this.cbxAllowAllUsers.UseVisualStyleBackColor = true;
			this.cbxAllowAllUsers.CheckedChanged += new System.EventHandler(this.OnAllowCallFromAnyUserCheckedChanged);
			// 
			// spinCallLimit
			// 
			this.spinCallLimit.EditValue = new decimal(new int[] {
																	 1,
																	 0,
																	 0,
																	 0});
			this.spinCallLimit.Location = new System.Drawing.Point(148, 21);
			this.spinCallLimit.Name = "spinCallLimit";
			this.spinCallLimit.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.spinCallLimit.Properties.Appearance.Options.UseFont = true;
			this.spinCallLimit.Properties.Appearance.Options.UseTextOptions = true;
			this.spinCallLimit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.spinCallLimit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																												   new DevExpress.XtraEditors.Controls.EditorButton()});
			this.spinCallLimit.Properties.IsFloatValue = false;
			this.spinCallLimit.Properties.Mask.EditMask = "N00";
			this.spinCallLimit.Properties.MaxValue = new System.Decimal(new int[] {
																					  20,
																					  0,
																					  0,
																					  0});
			this.spinCallLimit.Properties.MinValue = new System.Decimal(new int[] {
																					  1,
																					  0,
																					  0,
																					  0});
			this.spinCallLimit.Size = new System.Drawing.Size(100, 20);
			this.spinCallLimit.TabIndex = 1;
			// 
			// cbxQualify
			// 
			this.cbxQualify.AutoSize = true;
			this.cbxQualify.Location = new System.Drawing.Point(14, 77);
			this.cbxQualify.Name = "cbxQualify";
			this.cbxQualify.Size = new System.Drawing.Size(70, 17);
			this.cbxQualify.TabIndex = 4;
			this.cbxQualify.Text = "IdQualify";
			this.cbxQualify.UseVisualStyleBackColor = true;
			// 
			// cbxCanInvite
			// 
			this.cbxCanInvite.AutoSize = true;
			this.cbxCanInvite.Location = new System.Drawing.Point(14, 100);
			this.cbxCanInvite.Name = "cbxCanInvite";
			this.cbxCanInvite.Size = new System.Drawing.Size(83, 17);
			this.cbxCanInvite.TabIndex = 6;
			this.cbxCanInvite.Text = "IdCanInvite";
			this.cbxCanInvite.UseVisualStyleBackColor = true;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(10, 24);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(55, 13);
			this.label3.TabIndex = 0;
			this.label3.Text = "IdCallLimit";
			// 
			// cboInsecure
			// 
			this.cboInsecure.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboInsecure.FormattingEnabled = true;
			this.cboInsecure.Items.AddRange(new object[] {
															 "IdNo",
															 "IdVery",
															 "IdYes",
															 "IdInvite",
															 "IdPort"});
			this.cboInsecure.Location = new System.Drawing.Point(149, 50);
			this.cboInsecure.Name = "cboInsecure";
			this.cboInsecure.Size = new System.Drawing.Size(99, 21);
			this.cboInsecure.TabIndex = 3;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(10, 53);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(59, 13);
			this.label7.TabIndex = 2;
			this.label7.Text = "IdInsecure";
			// 
			// layoutControlGroupAdvancedLeft
			// 
			this.layoutControlGroupAdvancedLeft.CustomizationFormText = "layoutControlGroup1";
			this.layoutControlGroupAdvancedLeft.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.layoutControlGroupAdvancedLeft.GroupBordersVisible = false;
			this.layoutControlGroupAdvancedLeft.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
																											 this.layoutControlItemSipGeneral,
																											 this.layoutControlItemConfSync,
																											 this.layoutControlItemSipUser});
			this.layoutControlGroupAdvancedLeft.Location = new System.Drawing.Point(0, 0);
			this.layoutControlGroupAdvancedLeft.Name = "layoutControlGroupAdvancedLeft";
			this.layoutControlGroupAdvancedLeft.OptionsItemText.TextToControlDistance = 5;
			this.layoutControlGroupAdvancedLeft.Size = new System.Drawing.Size(389, 444);
			this.layoutControlGroupAdvancedLeft.Text = "layoutControlGroupAdvancedLeft";
			this.layoutControlGroupAdvancedLeft.TextVisible = false;
			// 
			// layoutControlItemSipGeneral
			// 
			this.layoutControlItemSipGeneral.Control = this.grpSipGeneral;
			this.layoutControlItemSipGeneral.CustomizationFormText = "layoutControlItemSipGeneral";
			this.layoutControlItemSipGeneral.FillControlToClientArea = false;
			this.layoutControlItemSipGeneral.Location = new System.Drawing.Point(0, 125);
			this.layoutControlItemSipGeneral.MaxSize = new System.Drawing.Size(389, 238);
			this.layoutControlItemSipGeneral.MinSize = new System.Drawing.Size(389, 238);
			this.layoutControlItemSipGeneral.Name = "layoutControlItemSipGeneral";
			this.layoutControlItemSipGeneral.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 3, 0);
			this.layoutControlItemSipGeneral.Size = new System.Drawing.Size(389, 238);
			this.layoutControlItemSipGeneral.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.layoutControlItemSipGeneral.Text = "layoutControlItemSipGeneral";
			this.layoutControlItemSipGeneral.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItemSipGeneral.TextToControlDistance = 0;
			this.layoutControlItemSipGeneral.TextVisible = false;
			// 
			// layoutControlItemConfSync
			// 
			this.layoutControlItemConfSync.Control = this.grpConference;
			this.layoutControlItemConfSync.CustomizationFormText = "layoutControlItemConfSync";
			this.layoutControlItemConfSync.FillControlToClientArea = false;
			this.layoutControlItemConfSync.Location = new System.Drawing.Point(0, 363);
			this.layoutControlItemConfSync.MaxSize = new System.Drawing.Size(389, 81);
			this.layoutControlItemConfSync.MinSize = new System.Drawing.Size(389, 81);
			this.layoutControlItemConfSync.Name = "layoutControlItemConfSync";
			this.layoutControlItemConfSync.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 3, 0);
			this.layoutControlItemConfSync.Size = new System.Drawing.Size(389, 81);
			this.layoutControlItemConfSync.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.layoutControlItemConfSync.Text = "layoutControlItemConfSync";
			this.layoutControlItemConfSync.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItemConfSync.TextToControlDistance = 0;
			this.layoutControlItemConfSync.TextVisible = false;
			// 
			// layoutControlItemSipUser
			// 
			this.layoutControlItemSipUser.Control = this.grpSipUser;
			this.layoutControlItemSipUser.CustomizationFormText = "layoutControlItemSipUser";
			this.layoutControlItemSipUser.FillControlToClientArea = false;
			this.layoutControlItemSipUser.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItemSipUser.MaxSize = new System.Drawing.Size(389, 125);
			this.layoutControlItemSipUser.MinSize = new System.Drawing.Size(389, 125);
			this.layoutControlItemSipUser.Name = "layoutControlItemSipUser";
			this.layoutControlItemSipUser.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.layoutControlItemSipUser.Size = new System.Drawing.Size(389, 125);
			this.layoutControlItemSipUser.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.layoutControlItemSipUser.Text = "layoutControlItemSipUser";
			this.layoutControlItemSipUser.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItemSipUser.TextToControlDistance = 0;
			this.layoutControlItemSipUser.TextVisible = false;
			// 
			// ptButtonVoIPOptions
			// 
			this.ptButtonVoIPOptions.Appearance = System.Windows.Forms.Appearance.Button;
			this.ptButtonVoIPOptions.BackColor = System.Drawing.Color.Transparent;
			this.ptButtonVoIPOptions.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
			this.ptButtonVoIPOptions.FlatAppearance.BorderSize = 0;
			this.ptButtonVoIPOptions.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
			this.ptButtonVoIPOptions.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
			this.ptButtonVoIPOptions.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
			this.ptButtonVoIPOptions.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ptButtonVoIPOptions.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.ptButtonVoIPOptions.Location = new System.Drawing.Point(2, 188);
			this.ptButtonVoIPOptions.Name = "ptButtonVoIPOptions";
			this.ptButtonVoIPOptions.Size = new System.Drawing.Size(75, 60);
			this.ptButtonVoIPOptions.TabIndex = 0;
			this.ptButtonVoIPOptions.Text = "IdVoIPOptions";
			this.ptButtonVoIPOptions.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.ptButtonVoIPOptions.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.ptButtonVoIPOptions.UseVisualStyleBackColor = false;
			// 
			// ptpVoipOptions
			// 
			this.ptpVoipOptions.Controls.Add(this.splitContainerVoIPOptions);
			this.ptpVoipOptions.Name = "ptpVoipOptions";
			this.ptpVoipOptions.NavFlatButton = this.ptButtonVoIPOptions;
			this.ptpVoipOptions.NavIconId = null;
			this.ptpVoipOptions.NavTextId = "IdVoIPOptions";
			this.ptpVoipOptions.Padding = new System.Windows.Forms.Padding(8);
			this.ptpVoipOptions.Size = new System.Drawing.Size(686, 419);
			// 
			// splitContainerVoIPOptions
			// 
			this.splitContainerVoIPOptions.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainerVoIPOptions.Location = new System.Drawing.Point(8, 8);
			this.splitContainerVoIPOptions.Name = "splitContainerVoIPOptions";
			this.splitContainerVoIPOptions.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainerVoIPOptions.Panel1
			// 
			this.splitContainerVoIPOptions.Panel1.Controls.Add(this.grpSecurity);
			// 
			// splitContainerVoIPOptions.Panel2
			// 
			this.splitContainerVoIPOptions.Panel2.Controls.Add(this.voipRouteGroupBox);
			this.splitContainerVoIPOptions.Size = new System.Drawing.Size(670, 403);
			this.splitContainerVoIPOptions.SplitterDistance = 139;
			this.splitContainerVoIPOptions.TabIndex = 10;
			// 
			// grpSecurity
			// 
			this.grpSecurity.BackColor = System.Drawing.Color.Transparent;
			this.grpSecurity.Controls.Add(this.lvPinGroups);
			this.grpSecurity.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grpSecurity.Location = new System.Drawing.Point(0, 0);
			this.grpSecurity.Name = "grpSecurity";
			this.grpSecurity.Padding = new System.Windows.Forms.Padding(8);
			this.grpSecurity.Size = new System.Drawing.Size(670, 139);
			this.grpSecurity.TabIndex = 0;
			this.grpSecurity.TabStop = false;
			this.grpSecurity.Text = "IdVoIPSecurity";
			// 
			// lvPinGroups
			// 
			this.lvPinGroups.CheckBoxes = true;
			this.lvPinGroups.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvPinGroups.Location = new System.Drawing.Point(8, 22);
			this.lvPinGroups.Name = "lvPinGroups";
			this.lvPinGroups.Size = new System.Drawing.Size(654, 109);
			this.lvPinGroups.TabIndex = 0;
			this.lvPinGroups.UseCompatibleStateImageBehavior = false;
			this.lvPinGroups.View = System.Windows.Forms.View.Details;
			// 
			// voipRouteGroupBox
			// 
			this.voipRouteGroupBox.Controls.Add(this.voipRouteGrid);
			this.voipRouteGroupBox.Controls.Add(this.voipRoutePanel);
			this.voipRouteGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.voipRouteGroupBox.Location = new System.Drawing.Point(0, 0);
			this.voipRouteGroupBox.Name = "voipRouteGroupBox";
			this.voipRouteGroupBox.Padding = new System.Windows.Forms.Padding(8);
			this.voipRouteGroupBox.Size = new System.Drawing.Size(670, 260);
			this.voipRouteGroupBox.TabIndex = 0;
			this.voipRouteGroupBox.TabStop = false;
			this.voipRouteGroupBox.Text = "IdAdditionalVoIPRoutes";
			// 
			// voipRouteGrid
			// 
			this.voipRouteGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.voipRouteGrid.Location = new System.Drawing.Point(8, 22);
			this.voipRouteGrid.MainView = this.voipRouteGridView;
			this.voipRouteGrid.Name = "voipRouteGrid";
			this.voipRouteGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
																												  this.repositoryItemTextEdit2});
			this.voipRouteGrid.Size = new System.Drawing.Size(654, 201);
			this.voipRouteGrid.TabIndex = 0;
			this.voipRouteGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
																										 this.voipRouteGridView});
			// 
			// voipRouteGridView
			// 
			this.voipRouteGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
																									 this.gridColumn9,
																									 this.gridColumn10,
																									 this.gridColumn11});
			this.voipRouteGridView.GridControl = this.voipRouteGrid;
			this.voipRouteGridView.Name = "voipRouteGridView";
			this.voipRouteGridView.OptionsBehavior.FocusLeaveOnTab = true;
			this.voipRouteGridView.OptionsCustomization.AllowColumnMoving = false;
			this.voipRouteGridView.OptionsCustomization.AllowFilter = false;
			this.voipRouteGridView.OptionsCustomization.AllowGroup = false;
			this.voipRouteGridView.OptionsMenu.EnableColumnMenu = false;
			this.voipRouteGridView.OptionsSelection.MultiSelect = true;
			this.voipRouteGridView.OptionsView.ShowGroupPanel = false;
			this.voipRouteGridView.OptionsView.ShowIndicator = false;
			this.voipRouteGridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.OnGridViewSelectionChanged);
			this.voipRouteGridView.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.OnGridViewCellValueChanging);
			this.voipRouteGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnGridViewKeyDown);
			// 
			// gridColumn9
			// 
			this.gridColumn9.Caption = "IdDestinationNetwork";
			this.gridColumn9.ColumnEdit = this.repositoryItemTextEdit2;
			this.gridColumn9.FieldName = "Network";
			this.gridColumn9.Name = "gridColumn9";
			this.gridColumn9.Visible = true;
			this.gridColumn9.VisibleIndex = 0;
			this.gridColumn9.Width = 489;
			// 
			// repositoryItemTextEdit2
			// 
			this.repositoryItemTextEdit2.AutoHeight = false;
			this.repositoryItemTextEdit2.MaxLength = 15;
			this.repositoryItemTextEdit2.Name = "repositoryItemTextEdit2";
			// 
			// gridColumn10
			// 
			this.gridColumn10.Caption = "IdSubnetMask";
			this.gridColumn10.ColumnEdit = this.repositoryItemTextEdit2;
			this.gridColumn10.FieldName = "SubnetMask";
			this.gridColumn10.Name = "gridColumn10";
			this.gridColumn10.Visible = true;
			this.gridColumn10.VisibleIndex = 1;
			this.gridColumn10.Width = 500;
			// 
			// gridColumn11
			// 
			this.gridColumn11.Caption = "IdGateway";
			this.gridColumn11.ColumnEdit = this.repositoryItemTextEdit2;
			this.gridColumn11.FieldName = "Gateway";
			this.gridColumn11.Name = "gridColumn11";
			this.gridColumn11.Visible = true;
			this.gridColumn11.VisibleIndex = 2;
			this.gridColumn11.Width = 503;
			// 
			// voipRoutePanel
			// 
			this.voipRoutePanel.Controls.Add(this.addRouteButton);
			this.voipRoutePanel.Controls.Add(this.deleteRouteButton);
			this.voipRoutePanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.voipRoutePanel.Location = new System.Drawing.Point(8, 223);
			this.voipRoutePanel.Name = "voipRoutePanel";
			this.voipRoutePanel.Size = new System.Drawing.Size(654, 29);
			this.voipRoutePanel.TabIndex = 1;
			// 
			// addRouteButton
			// 
			this.addRouteButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.addRouteButton.Location = new System.Drawing.Point(498, 5);
			this.addRouteButton.Name = "addRouteButton";
			this.addRouteButton.Size = new System.Drawing.Size(75, 23);
			this.addRouteButton.TabIndex = 0;
			this.addRouteButton.Text = "IdAdd";
			this.addRouteButton.UseVisualStyleBackColor = true;
			this.addRouteButton.Click += new System.EventHandler(this.OnAddVoIPRouteButtonClicked);
			// 
			// deleteRouteButton
			// 
			this.deleteRouteButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.deleteRouteButton.Location = new System.Drawing.Point(579, 5);
			this.deleteRouteButton.Name = "deleteRouteButton";
			this.deleteRouteButton.Size = new System.Drawing.Size(75, 23);
			this.deleteRouteButton.TabIndex = 1;
			this.deleteRouteButton.Text = "IdDelete";
			this.deleteRouteButton.UseVisualStyleBackColor = true;
			this.deleteRouteButton.Click += new System.EventHandler(this.OnRemoveVoIPRouteButtonClicked);
			// 
			// ptButtonVoIPPrompts
			// 
			this.ptButtonVoIPPrompts.Appearance = System.Windows.Forms.Appearance.Button;
			this.ptButtonVoIPPrompts.BackColor = System.Drawing.Color.Transparent;
			this.ptButtonVoIPPrompts.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
			this.ptButtonVoIPPrompts.FlatAppearance.BorderSize = 0;
			this.ptButtonVoIPPrompts.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
			this.ptButtonVoIPPrompts.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
			this.ptButtonVoIPPrompts.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
			this.ptButtonVoIPPrompts.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ptButtonVoIPPrompts.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.ptButtonVoIPPrompts.Location = new System.Drawing.Point(2, 250);
			this.ptButtonVoIPPrompts.Name = "ptButtonVoIPPrompts";
			this.ptButtonVoIPPrompts.Size = new System.Drawing.Size(75, 60);
			this.ptButtonVoIPPrompts.TabIndex = 0;
			this.ptButtonVoIPPrompts.Text = "IdVoIPPrompts";
			this.ptButtonVoIPPrompts.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.ptButtonVoIPPrompts.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.ptButtonVoIPPrompts.UseVisualStyleBackColor = false;
			// 
			// ptpVoipPrompts
			// 
			this.ptpVoipPrompts.Controls.Add(this.voicePromptPanel);
			this.ptpVoipPrompts.Name = "ptpVoipPrompts";
			this.ptpVoipPrompts.NavFlatButton = this.ptButtonVoIPPrompts;
			this.ptpVoipPrompts.NavIconId = null;
			this.ptpVoipPrompts.NavTextId = "IdVoIPPrompts";
			this.ptpVoipPrompts.Padding = new System.Windows.Forms.Padding(4);
			this.ptpVoipPrompts.Size = new System.Drawing.Size(686, 419);
			// 
			// voicePromptPanel
			// 
			this.voicePromptPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.voicePromptPanel.Location = new System.Drawing.Point(4, 4);
			this.voicePromptPanel.Name = "voicePromptPanel";
			this.voicePromptPanel.Size = new System.Drawing.Size(678, 411);
			this.voicePromptPanel.TabIndex = 0;
			// 
			// cbxVoipEnabled
			// 
			this.cbxVoipEnabled.AutoSize = true;
			this.cbxVoipEnabled.Location = new System.Drawing.Point(9, 19);
			this.cbxVoipEnabled.Name = "cbxVoipEnabled";
			this.cbxVoipEnabled.Size = new System.Drawing.Size(90, 17);
			this.cbxVoipEnabled.TabIndex = 0;
			this.cbxVoipEnabled.Text = "IdEnableVoIP";
			this.cbxVoipEnabled.UseVisualStyleBackColor = true;
			this.cbxVoipEnabled.CheckedChanged += new System.EventHandler(this.OnVoIPEnabledCheckedChanged);
			// 
			// grpVoipGeneral
			// 
			this.grpVoipGeneral.Controls.Add(this.panelVoIPUsers);
			this.grpVoipGeneral.Controls.Add(this.cbxVoipEnabled);
			this.grpVoipGeneral.Dock = System.Windows.Forms.DockStyle.Top;
			this.grpVoipGeneral.Location = new System.Drawing.Point(8, 60);
			this.grpVoipGeneral.Name = "grpVoipGeneral";
			this.grpVoipGeneral.Size = new System.Drawing.Size(787, 100);
			this.grpVoipGeneral.TabIndex = 2;
			this.grpVoipGeneral.TabStop = false;
			this.grpVoipGeneral.Text = "IdVoIPGeneral";
			// 
			// panelVoIPUsers
			// 
			this.panelVoIPUsers.Controls.Add(this.label1);
			this.panelVoIPUsers.Controls.Add(this.label2);
			this.panelVoIPUsers.Controls.Add(this.txtPassword);
			this.panelVoIPUsers.Controls.Add(this.txtUserName);
			this.panelVoIPUsers.Location = new System.Drawing.Point(3, 42);
			this.panelVoIPUsers.Name = "panelVoIPUsers";
			this.panelVoIPUsers.Size = new System.Drawing.Size(279, 51);
			this.panelVoIPUsers.TabIndex = 13;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(3, 4);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(82, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "IdSIPUserName";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(3, 30);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(79, 13);
			this.label2.TabIndex = 2;
			this.label2.Text = "IdSIPPassword";
			// 
			// txtPassword
			// 
			this.txtPassword.Location = new System.Drawing.Point(112, 27);
			this.txtPassword.MaxLength = 79;
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.Size = new System.Drawing.Size(127, 21);
			this.txtPassword.TabIndex = 3;
			this.txtPassword.UseSystemPasswordChar = true;
			// 
			// txtUserName
			// 
			this.txtUserName.Location = new System.Drawing.Point(112, 1);
			this.txtUserName.MaxLength = 79;
			this.txtUserName.Name = "txtUserName";
			this.txtUserName.Size = new System.Drawing.Size(127, 21);
			this.txtUserName.TabIndex = 1;
			// 
			// radioBtnUseControlPort
			// 
			this.radioBtnUseControlPort.AutoSize = true;
			this.radioBtnUseControlPort.Location = new System.Drawing.Point(9, 19);
			this.radioBtnUseControlPort.Name = "radioBtnUseControlPort";
			this.radioBtnUseControlPort.Size = new System.Drawing.Size(108, 17);
			this.radioBtnUseControlPort.TabIndex = 0;
			this.radioBtnUseControlPort.TabStop = true;
			this.radioBtnUseControlPort.Text = "IdUseControlPort";
			this.radioBtnUseControlPort.UseVisualStyleBackColor = true;
			this.radioBtnUseControlPort.CheckedChanged += new System.EventHandler(this.OnPortSelectionForVoIPChanged);
			// 
			// radioBtnUseVoIPPort
			// 
			this.radioBtnUseVoIPPort.AutoSize = true;
			this.radioBtnUseVoIPPort.Location = new System.Drawing.Point(9, 42);
			this.radioBtnUseVoIPPort.Name = "radioBtnUseVoIPPort";
			this.radioBtnUseVoIPPort.Size = new System.Drawing.Size(159, 17);
			this.radioBtnUseVoIPPort.TabIndex = 1;
			this.radioBtnUseVoIPPort.TabStop = true;
			this.radioBtnUseVoIPPort.Text = "IdUseDedicatedPortForVoIP";
			this.radioBtnUseVoIPPort.UseVisualStyleBackColor = true;
			this.radioBtnUseVoIPPort.CheckedChanged += new System.EventHandler(this.OnPortSelectionForVoIPChanged);
			// 
			// panelVoipNetwork
			// 
			this.panelVoipNetwork.Controls.Add(this.label5);
			this.panelVoipNetwork.Controls.Add(this.txtVoipNetMask);
			this.panelVoipNetwork.Controls.Add(this.label6);
			this.panelVoipNetwork.Controls.Add(this.txtVoipAddress);
			this.panelVoipNetwork.Controls.Add(this.label4);
			this.panelVoipNetwork.Controls.Add(this.txtVoipGateway);
			this.panelVoipNetwork.Location = new System.Drawing.Point(3, 65);
			this.panelVoipNetwork.Name = "panelVoipNetwork";
			this.panelVoipNetwork.Size = new System.Drawing.Size(279, 77);
			this.panelVoipNetwork.TabIndex = 13;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(3, 4);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(66, 13);
			this.label5.TabIndex = 0;
			this.label5.Text = "IdIPAddress";
			// 
			// txtVoipNetMask
			// 
			this.txtVoipNetMask.AllowInternalTab = false;
			this.txtVoipNetMask.AutoHeight = true;
			this.txtVoipNetMask.BackColor = System.Drawing.SystemColors.Window;
			this.txtVoipNetMask.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.txtVoipNetMask.Cursor = System.Windows.Forms.Cursors.IBeam;
			this.txtVoipNetMask.Location = new System.Drawing.Point(112, 26);
			this.txtVoipNetMask.MinimumSize = new System.Drawing.Size(90, 21);
			this.txtVoipNetMask.Name = "txtVoipNetMask";
			this.txtVoipNetMask.ReadOnly = false;
			this.txtVoipNetMask.Size = new System.Drawing.Size(90, 21);
			this.txtVoipNetMask.TabIndex = 3;
			this.txtVoipNetMask.Text = "...";
			this.txtVoipNetMask.FieldChangedEvent += new System.EventHandler<Teltetia.Win32Controls.FieldChangedEventArgs>(this.OnIPAddressFieldChanged);
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(3, 56);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(60, 13);
			this.label6.TabIndex = 4;
			this.label6.Text = "IdGateway";
			// 
			// txtVoipAddress
			// 
			this.txtVoipAddress.AllowInternalTab = false;
			this.txtVoipAddress.AutoHeight = true;
			this.txtVoipAddress.BackColor = System.Drawing.SystemColors.Window;
			this.txtVoipAddress.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.txtVoipAddress.Cursor = System.Windows.Forms.Cursors.IBeam;
			this.txtVoipAddress.Location = new System.Drawing.Point(112, 0);
			this.txtVoipAddress.MinimumSize = new System.Drawing.Size(90, 21);
			this.txtVoipAddress.Name = "txtVoipAddress";
			this.txtVoipAddress.ReadOnly = false;
			this.txtVoipAddress.Size = new System.Drawing.Size(90, 21);
			this.txtVoipAddress.TabIndex = 1;
			this.txtVoipAddress.Text = "...";
			this.txtVoipAddress.FieldChangedEvent += new System.EventHandler<Teltetia.Win32Controls.FieldChangedEventArgs>(this.OnIPAddressFieldChanged);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(3, 30);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(75, 13);
			this.label4.TabIndex = 2;
			this.label4.Text = "IdSubnetMask";
			// 
			// txtVoipGateway
			// 
			this.txtVoipGateway.AllowInternalTab = false;
			this.txtVoipGateway.AutoHeight = true;
			this.txtVoipGateway.BackColor = System.Drawing.SystemColors.Window;
			this.txtVoipGateway.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.txtVoipGateway.Cursor = System.Windows.Forms.Cursors.IBeam;
			this.txtVoipGateway.Location = new System.Drawing.Point(112, 52);
			this.txtVoipGateway.MinimumSize = new System.Drawing.Size(90, 21);
			this.txtVoipGateway.Name = "txtVoipGateway";
			this.txtVoipGateway.ReadOnly = false;
			this.txtVoipGateway.Size = new System.Drawing.Size(90, 21);
			this.txtVoipGateway.TabIndex = 5;
			this.txtVoipGateway.Text = "...";
			this.txtVoipGateway.FieldChangedEvent += new System.EventHandler<Teltetia.Win32Controls.FieldChangedEventArgs>(this.OnIPAddressFieldChanged);
			// 
			// ptButtonEmail
			// 
			this.ptButtonEmail.Appearance = System.Windows.Forms.Appearance.Button;
			this.ptButtonEmail.BackColor = System.Drawing.Color.Transparent;
			this.ptButtonEmail.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
			this.ptButtonEmail.FlatAppearance.BorderSize = 0;
			this.ptButtonEmail.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
			this.ptButtonEmail.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
			this.ptButtonEmail.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
			this.ptButtonEmail.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ptButtonEmail.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.ptButtonEmail.Location = new System.Drawing.Point(2, 374);
			this.ptButtonEmail.Name = "ptButtonEmail";
			this.ptButtonEmail.Size = new System.Drawing.Size(75, 60);
			this.ptButtonEmail.TabIndex = 0;
			this.ptButtonEmail.Text = "IdEmailNotification";
			this.ptButtonEmail.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.ptButtonEmail.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.ptButtonEmail.UseVisualStyleBackColor = false;
			// 
			// ptpEmailNotification
			// 
			this.ptpEmailNotification.Controls.Add(this.layoutControlEmail);
			this.ptpEmailNotification.Name = "ptpEmailNotification";
			this.ptpEmailNotification.NavFlatButton = this.ptButtonEmail;
			this.ptpEmailNotification.NavIconId = null;
			this.ptpEmailNotification.NavTextId = "IdEmailNotification";
			this.ptpEmailNotification.Padding = new System.Windows.Forms.Padding(8);
			this.ptpEmailNotification.Size = new System.Drawing.Size(686, 419);
			// 
			// layoutControlEmail
			// 
			this.layoutControlEmail.AutoScroll = false;
			this.layoutControlEmail.Controls.Add(this.emailNotificationGroupBox);
			this.layoutControlEmail.Controls.Add(this.notificationSettingsGroupBox);
			this.layoutControlEmail.Controls.Add(this.smtpSettingsGroupBox);
			this.layoutControlEmail.Dock = System.Windows.Forms.DockStyle.Fill;
			this.layoutControlEmail.Location = new System.Drawing.Point(8, 8);
			this.layoutControlEmail.Name = "layoutControlEmail";
			this.layoutControlEmail.OptionsFocus.EnableAutoTabOrder = false;
			this.layoutControlEmail.Root = this.layoutControlGroupEmail;
			this.layoutControlEmail.Size = new System.Drawing.Size(670, 403);
			this.layoutControlEmail.TabIndex = 3;
			this.layoutControlEmail.Text = "layoutControl4";
			// 
			// emailNotificationGroupBox
			// 
			this.emailNotificationGroupBox.Controls.Add(this.relayViaSMTPRadioButton);
			this.emailNotificationGroupBox.Controls.Add(this.directSendRadioButton);
			this.emailNotificationGroupBox.Controls.Add(this.enableEmailNotificationCheckBox);
			this.emailNotificationGroupBox.Location = new System.Drawing.Point(0, 0);
			this.emailNotificationGroupBox.Name = "emailNotificationGroupBox";
			this.emailNotificationGroupBox.Size = new System.Drawing.Size(670, 60);
			this.emailNotificationGroupBox.TabIndex = 0;
			this.emailNotificationGroupBox.TabStop = false;
			this.emailNotificationGroupBox.Text = "IdEmailSettings";
			// 
			// relayViaSMTPRadioButton
			// 
			this.relayViaSMTPRadioButton.AutoSize = true;
			this.relayViaSMTPRadioButton.Location = new System.Drawing.Point(305, 23);
			this.relayViaSMTPRadioButton.Name = "relayViaSMTPRadioButton";
			this.relayViaSMTPRadioButton.Size = new System.Drawing.Size(102, 17);
			this.relayViaSMTPRadioButton.TabIndex = 2;
			this.relayViaSMTPRadioButton.TabStop = true;
			this.relayViaSMTPRadioButton.Text = "IdRelayViaSMTP";
			this.relayViaSMTPRadioButton.UseVisualStyleBackColor = true;
			this.relayViaSMTPRadioButton.CheckedChanged += new System.EventHandler(this.OnEmailTransmissionTypeRadioButtonsCheckChanged);
			// 
			// directSendRadioButton
			// 
			this.directSendRadioButton.AutoSize = true;
			this.directSendRadioButton.Location = new System.Drawing.Point(197, 23);
			this.directSendRadioButton.Name = "directSendRadioButton";
			this.directSendRadioButton.Size = new System.Drawing.Size(87, 17);
			this.directSendRadioButton.TabIndex = 1;
			this.directSendRadioButton.TabStop = true;
			this.directSendRadioButton.Text = "IdDirectSend";
			this.directSendRadioButton.UseVisualStyleBackColor = true;
			this.directSendRadioButton.CheckedChanged += new System.EventHandler(this.OnEmailTransmissionTypeRadioButtonsCheckChanged);
			// 
			// enableEmailNotificationCheckBox
			// 
			this.enableEmailNotificationCheckBox.AutoSize = true;
			this.enableEmailNotificationCheckBox.Location = new System.Drawing.Point(11, 24);
			this.enableEmailNotificationCheckBox.Name = "enableEmailNotificationCheckBox";
			this.enableEmailNotificationCheckBox.Size = new System.Drawing.Size(146, 17);
			this.enableEmailNotificationCheckBox.TabIndex = 0;
			this.enableEmailNotificationCheckBox.Text = "IdEnableEmailNotification";
			this.enableEmailNotificationCheckBox.UseVisualStyleBackColor = true;
			this.enableEmailNotificationCheckBox.CheckedChanged += new System.EventHandler(this.OnEnableEmailNotificationsCheckboxCheckedChanged);
			// 
			// notificationSettingsGroupBox
			// 
			this.notificationSettingsGroupBox.Controls.Add(this.emailNotificationGrid);
			this.notificationSettingsGroupBox.Controls.Add(this.emailNotificationPanel);
			this.notificationSettingsGroupBox.Location = new System.Drawing.Point(0, 203);
			this.notificationSettingsGroupBox.Name = "notificationSettingsGroupBox";
			this.notificationSettingsGroupBox.Padding = new System.Windows.Forms.Padding(8);
			this.notificationSettingsGroupBox.Size = new System.Drawing.Size(670, 241);
			this.notificationSettingsGroupBox.TabIndex = 2;
			this.notificationSettingsGroupBox.TabStop = false;
			this.notificationSettingsGroupBox.Text = "IdNotificationSettings";
			// 
			// emailNotificationGrid
			// 
			this.emailNotificationGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.emailNotificationGrid.Location = new System.Drawing.Point(8, 22);
			this.emailNotificationGrid.MainView = this.emailNotificationGridView;
			this.emailNotificationGrid.Name = "emailNotificationGrid";
			this.emailNotificationGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
																														  this.attachmentCheckEdit,
																														  this.sourcesCheckedComboBox});
			this.emailNotificationGrid.Size = new System.Drawing.Size(654, 183);
			this.emailNotificationGrid.TabIndex = 0;
			this.emailNotificationGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
																												 this.emailNotificationGridView});
			// 
			// emailNotificationGridView
			// 
			this.emailNotificationGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
																											 this.sourceEmailGridColumn,
																											 this.destinationEmailGridColumn,
																											 this.frequencyGridColumn,
																											 this.sourceGridColumn,
																											 this.attachmentGridColumn});
			this.emailNotificationGridView.GridControl = this.emailNotificationGrid;
			this.emailNotificationGridView.Name = "emailNotificationGridView";
			this.emailNotificationGridView.OptionsBehavior.FocusLeaveOnTab = true;
			this.emailNotificationGridView.OptionsCustomization.AllowColumnMoving = false;
			this.emailNotificationGridView.OptionsCustomization.AllowFilter = false;
			this.emailNotificationGridView.OptionsCustomization.AllowGroup = false;
			this.emailNotificationGridView.OptionsCustomization.AllowQuickHideColumns = false;
			this.emailNotificationGridView.OptionsMenu.EnableColumnMenu = false;
			this.emailNotificationGridView.OptionsSelection.MultiSelect = true;
			this.emailNotificationGridView.OptionsView.ShowGroupPanel = false;
			this.emailNotificationGridView.OptionsView.ShowIndicator = false;
			this.emailNotificationGridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.OnGridViewSelectionChanged);
			this.emailNotificationGridView.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.OnGridViewCellValueChanging);
			this.emailNotificationGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnGridViewKeyDown);
			// 
			// sourceEmailGridColumn
			// 
			this.sourceEmailGridColumn.Caption = "IdSourceEmail";
			this.sourceEmailGridColumn.ColumnEdit = this.defaultTextEdit;
			this.sourceEmailGridColumn.FieldName = "SourceEmail";
			this.sourceEmailGridColumn.Name = "sourceEmailGridColumn";
			this.sourceEmailGridColumn.Visible = true;
			this.sourceEmailGridColumn.VisibleIndex = 0;
			this.sourceEmailGridColumn.Width = 127;
			// 
			// destinationEmailGridColumn
			// 
			this.destinationEmailGridColumn.Caption = "IdDestinationEmail";
			this.destinationEmailGridColumn.ColumnEdit = this.defaultTextEdit;
			this.destinationEmailGridColumn.FieldName = "DestinationEmail";
			this.destinationEmailGridColumn.Name = "destinationEmailGridColumn";
			this.destinationEmailGridColumn.Visible = true;
			this.destinationEmailGridColumn.VisibleIndex = 1;
			this.destinationEmailGridColumn.Width = 155;
			// 
			// frequencyGridColumn
			// 
			this.frequencyGridColumn.AppearanceCell.Options.UseTextOptions = true;
			this.frequencyGridColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.frequencyGridColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.frequencyGridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.frequencyGridColumn.Caption = "IdFrequency";
			this.frequencyGridColumn.ColumnEdit = this.frequencyCombo;
			this.frequencyGridColumn.FieldName = "Frequency";
			this.frequencyGridColumn.Name = "frequencyGridColumn";
			this.frequencyGridColumn.Visible = true;
			this.frequencyGridColumn.VisibleIndex = 2;
			this.frequencyGridColumn.Width = 111;
			// 
			// sourceGridColumn
			// 
			this.sourceGridColumn.AppearanceCell.Options.UseTextOptions = true;
			this.sourceGridColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.sourceGridColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.sourceGridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.sourceGridColumn.Caption = "IdSources";
			this.sourceGridColumn.ColumnEdit = this.sourcesCheckedComboBox;
			this.sourceGridColumn.FieldName = "Sources";
			this.sourceGridColumn.Name = "sourceGridColumn";
			this.sourceGridColumn.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
			this.sourceGridColumn.Visible = true;
			this.sourceGridColumn.VisibleIndex = 3;
			this.sourceGridColumn.Width = 179;
			// 
			// sourcesCheckedComboBox
			// 
			this.sourcesCheckedComboBox.AutoHeight = false;
			this.sourcesCheckedComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																												new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.sourcesCheckedComboBox.Name = "sourcesCheckedComboBox";
			// 
			// attachmentGridColumn
			// 
			this.attachmentGridColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.attachmentGridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.attachmentGridColumn.Caption = "IdAttachment";
			this.attachmentGridColumn.ColumnEdit = this.attachmentCheckEdit;
			this.attachmentGridColumn.FieldName = "Attachment";
			this.attachmentGridColumn.Name = "attachmentGridColumn";
			this.attachmentGridColumn.Visible = true;
			this.attachmentGridColumn.VisibleIndex = 4;
			this.attachmentGridColumn.Width = 85;
			// 
			// attachmentCheckEdit
			// 
			this.attachmentCheckEdit.AutoHeight = false;
			this.attachmentCheckEdit.Caption = "Check";
			this.attachmentCheckEdit.Name = "attachmentCheckEdit";
			// 
			// emailNotificationPanel
			// 
			this.emailNotificationPanel.Controls.Add(this.editEmailButton);
			this.emailNotificationPanel.Controls.Add(this.addEmailButton);
			this.emailNotificationPanel.Controls.Add(this.removeEmailButton);
			this.emailNotificationPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.emailNotificationPanel.Location = new System.Drawing.Point(8, 205);
			this.emailNotificationPanel.Name = "emailNotificationPanel";
			this.emailNotificationPanel.Size = new System.Drawing.Size(654, 28);
			this.emailNotificationPanel.TabIndex = 1;
			// 
			// editEmailButton
			// 
			this.editEmailButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.editEmailButton.Location = new System.Drawing.Point(417, 5);
			this.editEmailButton.Name = "editEmailButton";
			this.editEmailButton.Size = new System.Drawing.Size(75, 23);
			this.editEmailButton.TabIndex = 0;
			this.editEmailButton.Text = "IdEdit";
			this.editEmailButton.UseVisualStyleBackColor = true;
			this.editEmailButton.Visible = false;
			this.editEmailButton.Click += new System.EventHandler(this.OnEditEmailNotificationButtonClicked);
			// 
			// addEmailButton
			// 
			this.addEmailButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.addEmailButton.Location = new System.Drawing.Point(498, 5);
			this.addEmailButton.Name = "addEmailButton";
			this.addEmailButton.Size = new System.Drawing.Size(75, 23);
			this.addEmailButton.TabIndex = 1;
			this.addEmailButton.Text = "IdAdd";
			this.addEmailButton.UseVisualStyleBackColor = true;
			this.addEmailButton.Click += new System.EventHandler(this.OnAddEmailNotificationButtonClicked);
			// 
			// removeEmailButton
			// 
			this.removeEmailButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.removeEmailButton.Location = new System.Drawing.Point(579, 5);
			this.removeEmailButton.Name = "removeEmailButton";
			this.removeEmailButton.Size = new System.Drawing.Size(75, 23);
			this.removeEmailButton.TabIndex = 2;
			this.removeEmailButton.Text = "IdDelete";
			this.removeEmailButton.UseVisualStyleBackColor = true;
			this.removeEmailButton.Click += new System.EventHandler(this.OnRemoveEmailNotificationButtonClicked);
			// 
			// smtpSettingsGroupBox
			// 
			this.smtpSettingsGroupBox.Controls.Add(this.smtpPortNumericUpDown);
			this.smtpSettingsGroupBox.Controls.Add(this.useNonStandardSMTPPortCheckBox);
			this.smtpSettingsGroupBox.Controls.Add(this.label29);
			this.smtpSettingsGroupBox.Controls.Add(this.smtpPasswordTextBox);
			this.smtpSettingsGroupBox.Controls.Add(this.label28);
			this.smtpSettingsGroupBox.Controls.Add(this.smtpUsernameTextBox);
			this.smtpSettingsGroupBox.Controls.Add(this.smtpServerTextBox);
			this.smtpSettingsGroupBox.Controls.Add(this.label23);
			this.smtpSettingsGroupBox.Controls.Add(this.label19);
			this.smtpSettingsGroupBox.Controls.Add(this.useSMTPAuthenticationCheckBox);
			this.smtpSettingsGroupBox.Location = new System.Drawing.Point(0, 63);
			this.smtpSettingsGroupBox.Name = "smtpSettingsGroupBox";
			this.smtpSettingsGroupBox.Size = new System.Drawing.Size(670, 137);
			this.smtpSettingsGroupBox.TabIndex = 1;
			this.smtpSettingsGroupBox.TabStop = false;
			this.smtpSettingsGroupBox.Text = "IdSMTPSettings";
			// 
			// smtpPortNumericUpDown
			// 
			this.smtpPortNumericUpDown.Location = new System.Drawing.Point(417, 75);
			this.smtpPortNumericUpDown.Maximum = new System.Decimal(new int[] {
																				  65535,
																				  0,
																				  0,
																				  0});
			this.smtpPortNumericUpDown.Minimum = new System.Decimal(new int[] {
																				  1,
																				  0,
																				  0,
																				  0});
			this.smtpPortNumericUpDown.Name = "smtpPortNumericUpDown";
			this.smtpPortNumericUpDown.Size = new System.Drawing.Size(87, 21);
			this.smtpPortNumericUpDown.TabIndex = 9;
			this.smtpPortNumericUpDown.Value = new System.Decimal(new int[] {
																				25,
																				0,
																				0,
																				0});
			this.smtpPortNumericUpDown.ValueChanged += new System.EventHandler(this.OnSMTPPortNumberChanged);
			// 
			// useNonStandardSMTPPortCheckBox
			// 
			this.useNonStandardSMTPPortCheckBox.AutoSize = true;
			this.useNonStandardSMTPPortCheckBox.Location = new System.Drawing.Point(353, 52);
			this.useNonStandardSMTPPortCheckBox.Name = "useNonStandardSMTPPortCheckBox";
			this.useNonStandardSMTPPortCheckBox.Size = new System.Drawing.Size(137, 17);
			this.useNonStandardSMTPPortCheckBox.TabIndex = 7;
			this.useNonStandardSMTPPortCheckBox.Text = "IdUseNonStandardPort";
			this.useNonStandardSMTPPortCheckBox.UseVisualStyleBackColor = true;
			this.useNonStandardSMTPPortCheckBox.CheckedChanged += new System.EventHandler(this.OnUseNonStandardSMTPPortCheckBoxCheckedChanged);
			// 
			// label29
			// 
			this.label29.AutoSize = true;
			this.label29.Location = new System.Drawing.Point(376, 78);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(37, 13);
			this.label29.TabIndex = 8;
			this.label29.Text = "IdPort";
			// 
			// smtpPasswordTextBox
			// 
			this.smtpPasswordTextBox.Location = new System.Drawing.Point(100, 101);
			this.smtpPasswordTextBox.MaxLength = 100;
			this.smtpPasswordTextBox.Name = "smtpPasswordTextBox";
			this.smtpPasswordTextBox.Size = new System.Drawing.Size(205, 21);
			this.smtpPasswordTextBox.TabIndex = 6;
			this.smtpPasswordTextBox.UseSystemPasswordChar = true;
			this.smtpPasswordTextBox.TextChanged += new System.EventHandler(this.OnSMTPPasswordChanged);
			// 
			// label28
			// 
			this.label28.AutoSize = true;
			this.label28.Location = new System.Drawing.Point(30, 104);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(63, 13);
			this.label28.TabIndex = 5;
			this.label28.Text = "IdPassword";
			// 
			// smtpUsernameTextBox
			// 
			this.smtpUsernameTextBox.Location = new System.Drawing.Point(100, 75);
			this.smtpUsernameTextBox.MaxLength = 100;
			this.smtpUsernameTextBox.Name = "smtpUsernameTextBox";
			this.smtpUsernameTextBox.Size = new System.Drawing.Size(205, 21);
			this.smtpUsernameTextBox.TabIndex = 4;
			this.smtpUsernameTextBox.TextChanged += new System.EventHandler(this.OnSMTPUsernameChanged);
			// 
			// smtpServerTextBox
			// 
			this.smtpServerTextBox.Location = new System.Drawing.Point(100, 24);
			this.smtpServerTextBox.MaxLength = 200;
			this.smtpServerTextBox.Name = "smtpServerTextBox";
			this.smtpServerTextBox.Size = new System.Drawing.Size(405, 21);
			this.smtpServerTextBox.TabIndex = 1;
			this.smtpServerTextBox.TextChanged += new System.EventHandler(this.OnSMTPServerChanged);
			// 
			// label23
			// 
			this.label23.AutoSize = true;
			this.label23.Location = new System.Drawing.Point(8, 27);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(75, 13);
			this.label23.TabIndex = 0;
			this.label23.Text = "IdSMTPServer";
			// 
			// label19
			// 
			this.label19.AutoSize = true;
			this.label19.Location = new System.Drawing.Point(30, 78);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(66, 13);
			this.label19.TabIndex = 3;
			this.label19.Text = "IdUserName";
			// 
			// useSMTPAuthenticationCheckBox
			// 
			this.useSMTPAuthenticationCheckBox.AutoSize = true;
			this.useSMTPAuthenticationCheckBox.Location = new System.Drawing.Point(11, 52);
			this.useSMTPAuthenticationCheckBox.Name = "useSMTPAuthenticationCheckBox";
			this.useSMTPAuthenticationCheckBox.Size = new System.Drawing.Size(124, 17);
			this.useSMTPAuthenticationCheckBox.TabIndex = 2;
			this.useSMTPAuthenticationCheckBox.Text = "IdUseAuthentication";
			this.useSMTPAuthenticationCheckBox.UseVisualStyleBackColor = true;
			this.useSMTPAuthenticationCheckBox.CheckedChanged += new System.EventHandler(this.OnUseSMTPAuthenticationCheckBoxCheckedChanged);
			// 
			// layoutControlGroupEmail
			// 
			this.layoutControlGroupEmail.CustomizationFormText = "layoutControlGroupEmail";
			this.layoutControlGroupEmail.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.layoutControlGroupEmail.GroupBordersVisible = false;
			this.layoutControlGroupEmail.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
																									   this.layoutControlItemEmailSettings,
																									   this.layoutControlItemSMTPSettings,
																									   this.layoutControlItemNotificationSettings});
			this.layoutControlGroupEmail.Location = new System.Drawing.Point(0, 0);
			this.layoutControlGroupEmail.Name = "layoutControlGroupEmail";
			this.layoutControlGroupEmail.OptionsItemText.TextToControlDistance = 5;
			this.layoutControlGroupEmail.Size = new System.Drawing.Size(670, 444);
			this.layoutControlGroupEmail.Text = "layoutControlGroupEmail";
			this.layoutControlGroupEmail.TextVisible = false;
			// 
			// layoutControlItemEmailSettings
			// 
			this.layoutControlItemEmailSettings.Control = this.emailNotificationGroupBox;
			this.layoutControlItemEmailSettings.CustomizationFormText = "layoutControlItemEmailSettings";
			this.layoutControlItemEmailSettings.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItemEmailSettings.MaxSize = new System.Drawing.Size(0, 60);
			this.layoutControlItemEmailSettings.MinSize = new System.Drawing.Size(295, 60);
			this.layoutControlItemEmailSettings.Name = "layoutControlItemEmailSettings";
			this.layoutControlItemEmailSettings.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.layoutControlItemEmailSettings.Size = new System.Drawing.Size(670, 60);
			this.layoutControlItemEmailSettings.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.layoutControlItemEmailSettings.Text = "layoutControlItemEmailSettings";
			this.layoutControlItemEmailSettings.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItemEmailSettings.TextToControlDistance = 0;
			this.layoutControlItemEmailSettings.TextVisible = false;
			// 
			// layoutControlItemSMTPSettings
			// 
			this.layoutControlItemSMTPSettings.Control = this.smtpSettingsGroupBox;
			this.layoutControlItemSMTPSettings.CustomizationFormText = "layoutControlItemSMTPSettings";
			this.layoutControlItemSMTPSettings.Location = new System.Drawing.Point(0, 60);
			this.layoutControlItemSMTPSettings.MaxSize = new System.Drawing.Size(0, 140);
			this.layoutControlItemSMTPSettings.MinSize = new System.Drawing.Size(295, 140);
			this.layoutControlItemSMTPSettings.Name = "layoutControlItemSMTPSettings";
			this.layoutControlItemSMTPSettings.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 3, 0);
			this.layoutControlItemSMTPSettings.Size = new System.Drawing.Size(670, 140);
			this.layoutControlItemSMTPSettings.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.layoutControlItemSMTPSettings.Text = "layoutControlItemSMTPSettings";
			this.layoutControlItemSMTPSettings.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItemSMTPSettings.TextToControlDistance = 0;
			this.layoutControlItemSMTPSettings.TextVisible = false;
			// 
			// layoutControlItemNotificationSettings
			// 
			this.layoutControlItemNotificationSettings.Control = this.notificationSettingsGroupBox;
			this.layoutControlItemNotificationSettings.CustomizationFormText = "layoutControlItemNotificationSettings";
			this.layoutControlItemNotificationSettings.Location = new System.Drawing.Point(0, 200);
			this.layoutControlItemNotificationSettings.MinSize = new System.Drawing.Size(295, 244);
			this.layoutControlItemNotificationSettings.Name = "layoutControlItemNotificationSettings";
			this.layoutControlItemNotificationSettings.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 3, 0);
			this.layoutControlItemNotificationSettings.Size = new System.Drawing.Size(670, 244);
			this.layoutControlItemNotificationSettings.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.layoutControlItemNotificationSettings.Text = "layoutControlItemNotificationSettings";
			this.layoutControlItemNotificationSettings.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItemNotificationSettings.TextToControlDistance = 0;
			this.layoutControlItemNotificationSettings.TextVisible = false;
			// 
			// extensionGridContextMenuStrip
			// 
			this.extensionGridContextMenuStrip.Name = "extensionGridContextMenuStrip";
			this.extensionGridContextMenuStrip.Size = new System.Drawing.Size(61, 4);
			// 
			// grpVoIPNetwork
			// 
			this.grpVoIPNetwork.Controls.Add(this.radioBtnUseControlPort);
			this.grpVoIPNetwork.Controls.Add(this.radioBtnUseVoIPPort);
			this.grpVoIPNetwork.Controls.Add(this.panelVoipNetwork);
			this.grpVoIPNetwork.Dock = System.Windows.Forms.DockStyle.Top;
			this.grpVoIPNetwork.Location = new System.Drawing.Point(0, 3);
			this.grpVoIPNetwork.Name = "grpVoIPNetwork";
			this.grpVoIPNetwork.Padding = new System.Windows.Forms.Padding(3, 6, 3, 3);
			this.grpVoIPNetwork.Size = new System.Drawing.Size(787, 147);
			this.grpVoIPNetwork.TabIndex = 0;
			this.grpVoIPNetwork.TabStop = false;
			this.grpVoIPNetwork.Text = "IdVoIPNetworkSettings";
			// 
			// ptButtonOptions
			// 
			this.ptButtonOptions.Appearance = System.Windows.Forms.Appearance.Button;
			this.ptButtonOptions.BackColor = System.Drawing.Color.Transparent;
			this.ptButtonOptions.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
			this.ptButtonOptions.FlatAppearance.BorderSize = 0;
			this.ptButtonOptions.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
			this.ptButtonOptions.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
			this.ptButtonOptions.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
			this.ptButtonOptions.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ptButtonOptions.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.ptButtonOptions.Location = new System.Drawing.Point(2, 436);
			this.ptButtonOptions.Name = "ptButtonOptions";
			this.ptButtonOptions.Size = new System.Drawing.Size(75, 60);
			this.ptButtonOptions.TabIndex = 0;
			this.ptButtonOptions.Text = "IdOptions";
			this.ptButtonOptions.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.ptButtonOptions.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.ptButtonOptions.UseVisualStyleBackColor = false;
			// 
			// optionsTabPage
			// 
			this.optionsTabPage.Controls.Add(this.advancedLiveInterworldPagingGroupBox);
			this.optionsTabPage.Controls.Add(this.groupBox1);
			this.optionsTabPage.Name = "optionsTabPage";
			this.optionsTabPage.NavFlatButton = this.ptButtonOptions;
			this.optionsTabPage.NavIconId = null;
			this.optionsTabPage.NavTextId = "IdOptions";
			this.optionsTabPage.Padding = new System.Windows.Forms.Padding(8);
			this.optionsTabPage.Size = new System.Drawing.Size(686, 419);
			// 
			// advancedLiveInterworldPagingGroupBox
			// 
			this.advancedLiveInterworldPagingGroupBox.Controls.Add(this.label46);
			this.advancedLiveInterworldPagingGroupBox.Controls.Add(this.label45);
			this.advancedLiveInterworldPagingGroupBox.Controls.Add(this.label44);
			this.advancedLiveInterworldPagingGroupBox.Controls.Add(this.label43);
			this.advancedLiveInterworldPagingGroupBox.Controls.Add(this.rtpQoSDiffServComboBox);
			this.advancedLiveInterworldPagingGroupBox.Controls.Add(this.rtpCoSPrioritySpinEdit);
			this.advancedLiveInterworldPagingGroupBox.Controls.Add(this.targetExtraSpinEdit);
			this.advancedLiveInterworldPagingGroupBox.Controls.Add(this.resyncThresholdSpinEdit);
			this.advancedLiveInterworldPagingGroupBox.Controls.Add(this.maxBufferSizeSpinEdit);
			this.advancedLiveInterworldPagingGroupBox.Controls.Add(this.label42);
			this.advancedLiveInterworldPagingGroupBox.Controls.Add(this.label41);
			this.advancedLiveInterworldPagingGroupBox.Controls.Add(this.label36);
			this.advancedLiveInterworldPagingGroupBox.Controls.Add(this.sipCoSPrioritySpinEdit);
			this.advancedLiveInterworldPagingGroupBox.Controls.Add(this.sipQoSDiffServComboBox);
			this.advancedLiveInterworldPagingGroupBox.Controls.Add(this.jitterBufferComboBox);
			this.advancedLiveInterworldPagingGroupBox.Controls.Add(this.label37);
			this.advancedLiveInterworldPagingGroupBox.Controls.Add(this.label38);
			this.advancedLiveInterworldPagingGroupBox.Controls.Add(this.label39);
			this.advancedLiveInterworldPagingGroupBox.Controls.Add(this.label40);
			this.advancedLiveInterworldPagingGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.advancedLiveInterworldPagingGroupBox.Location = new System.Drawing.Point(8, 194);
			this.advancedLiveInterworldPagingGroupBox.Name = "advancedLiveInterworldPagingGroupBox";
			this.advancedLiveInterworldPagingGroupBox.Size = new System.Drawing.Size(670, 136);
			this.advancedLiveInterworldPagingGroupBox.TabIndex = 11;
			this.advancedLiveInterworldPagingGroupBox.TabStop = false;
			this.advancedLiveInterworldPagingGroupBox.Text = "IdAdvancedLiveInterworldPagingSettings";
			this.advancedLiveInterworldPagingGroupBox.Visible = false;
			// 
			// label46
			// 
			this.label46.AutoSize = true;
			this.label46.Location = new System.Drawing.Point(325, 78);
			this.label46.Name = "label46";
			this.label46.Size = new System.Drawing.Size(98, 13);
			this.label46.TabIndex = 31;
			this.label46.Text = "IdRtpL2CoSPriority";
			// 
			// label45
			// 
			this.label45.AutoSize = true;
			this.label45.Location = new System.Drawing.Point(325, 104);
			this.label45.Name = "label45";
			this.label45.Size = new System.Drawing.Size(104, 13);
			this.label45.TabIndex = 30;
			this.label45.Text = "IdRtpL3QoSDiffServ";
			// 
			// label44
			// 
			this.label44.AutoSize = true;
			this.label44.Location = new System.Drawing.Point(325, 51);
			this.label44.Name = "label44";
			this.label44.Size = new System.Drawing.Size(101, 13);
			this.label44.TabIndex = 29;
			this.label44.Text = "IdSipL3QoSDiffServ";
			// 
			// label43
			// 
			this.label43.AutoSize = true;
			this.label43.Location = new System.Drawing.Point(325, 25);
			this.label43.Name = "label43";
			this.label43.Size = new System.Drawing.Size(95, 13);
			this.label43.TabIndex = 28;
			this.label43.Text = "IdSipL2CoSPriority";
			// 
			// rtpQoSDiffServComboBox
			// 
			this.rtpQoSDiffServComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.rtpQoSDiffServComboBox.FormattingEnabled = true;
			this.rtpQoSDiffServComboBox.Location = new System.Drawing.Point(436, 100);
			this.rtpQoSDiffServComboBox.Name = "rtpQoSDiffServComboBox";
			this.rtpQoSDiffServComboBox.Size = new System.Drawing.Size(121, 21);
			this.rtpQoSDiffServComboBox.TabIndex = 27;
			this.rtpQoSDiffServComboBox.SelectedIndexChanged += new System.EventHandler(this.OnAdvancedLiveInterworldPagingSettingChanged);
			// 
			// rtpCoSPrioritySpinEdit
			// 
			this.rtpCoSPrioritySpinEdit.EditValue = new decimal(new int[] {
																			  6,
																			  0,
																			  0,
																			  0});
			this.rtpCoSPrioritySpinEdit.Location = new System.Drawing.Point(436, 74);
			this.rtpCoSPrioritySpinEdit.Name = "rtpCoSPrioritySpinEdit";
			this.rtpCoSPrioritySpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																														 new DevExpress.XtraEditors.Controls.EditorButton()});
			this.rtpCoSPrioritySpinEdit.Properties.IsFloatValue = false;
			this.rtpCoSPrioritySpinEdit.Properties.Mask.EditMask = "d";
			this.rtpCoSPrioritySpinEdit.Size = new System.Drawing.Size(121, 20);
			this.rtpCoSPrioritySpinEdit.TabIndex = 26;
			this.rtpCoSPrioritySpinEdit.TextChanged += new System.EventHandler(this.OnAdvancedLiveInterworldPagingSettingChanged);
			// 
			// targetExtraSpinEdit
			// 
			this.targetExtraSpinEdit.EditValue = new decimal(new int[] {
																		   6,
																		   0,
																		   0,
																		   0});
			this.targetExtraSpinEdit.Location = new System.Drawing.Point(107, 99);
			this.targetExtraSpinEdit.Name = "targetExtraSpinEdit";
			this.targetExtraSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																														new DevExpress.XtraEditors.Controls.EditorButton()});
			this.targetExtraSpinEdit.Properties.IsFloatValue = false;
			this.targetExtraSpinEdit.Properties.Mask.EditMask = "d";
			this.targetExtraSpinEdit.Size = new System.Drawing.Size(121, 20);
			this.targetExtraSpinEdit.TabIndex = 25;
			this.targetExtraSpinEdit.TextChanged += new System.EventHandler(this.OnAdvancedLiveInterworldPagingSettingChanged);
			// 
			// resyncThresholdSpinEdit
			// 
			this.resyncThresholdSpinEdit.EditValue = new decimal(new int[] {
																			   6,
																			   0,
																			   0,
																			   0});
			this.resyncThresholdSpinEdit.Location = new System.Drawing.Point(107, 73);
			this.resyncThresholdSpinEdit.Name = "resyncThresholdSpinEdit";
			this.resyncThresholdSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																														 new DevExpress.XtraEditors.Controls.EditorButton()});
			this.resyncThresholdSpinEdit.Properties.IsFloatValue = false;
			this.resyncThresholdSpinEdit.Properties.Mask.EditMask = "d";
			this.resyncThresholdSpinEdit.Size = new System.Drawing.Size(121, 20);
			this.resyncThresholdSpinEdit.TabIndex = 24;
			this.resyncThresholdSpinEdit.TextChanged += new System.EventHandler(this.OnAdvancedLiveInterworldPagingSettingChanged);
			// 
			// maxBufferSizeSpinEdit
			// 
			this.maxBufferSizeSpinEdit.EditValue = new decimal(new int[] {
																			 6,
																			 0,
																			 0,
																			 0});
			this.maxBufferSizeSpinEdit.Location = new System.Drawing.Point(107, 47);
			this.maxBufferSizeSpinEdit.Name = "maxBufferSizeSpinEdit";
			this.maxBufferSizeSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																														 new DevExpress.XtraEditors.Controls.EditorButton()});
			this.maxBufferSizeSpinEdit.Properties.IsFloatValue = false;
			this.maxBufferSizeSpinEdit.Properties.Mask.EditMask = "d";
			this.maxBufferSizeSpinEdit.Size = new System.Drawing.Size(121, 20);
			this.maxBufferSizeSpinEdit.TabIndex = 23;
			this.maxBufferSizeSpinEdit.TextChanged += new System.EventHandler(this.OnAdvancedLiveInterworldPagingSettingChanged);
			// 
			// label42
			// 
			this.label42.AutoSize = true;
			this.label42.Location = new System.Drawing.Point(234, 77);
			this.label42.Name = "label42";
			this.label42.Size = new System.Drawing.Size(31, 13);
			this.label42.TabIndex = 22;
			this.label42.Text = "msec";
			// 
			// label41
			// 
			this.label41.AutoSize = true;
			this.label41.Location = new System.Drawing.Point(234, 103);
			this.label41.Name = "label41";
			this.label41.Size = new System.Drawing.Size(31, 13);
			this.label41.TabIndex = 21;
			this.label41.Text = "msec";
			// 
			// label36
			// 
			this.label36.AutoSize = true;
			this.label36.Location = new System.Drawing.Point(234, 51);
			this.label36.Name = "label36";
			this.label36.Size = new System.Drawing.Size(31, 13);
			this.label36.TabIndex = 20;
			this.label36.Text = "msec";
			// 
			// sipCoSPrioritySpinEdit
			// 
			this.sipCoSPrioritySpinEdit.EditValue = new decimal(new int[] {
																			  6,
																			  0,
																			  0,
																			  0});
			this.sipCoSPrioritySpinEdit.Location = new System.Drawing.Point(436, 21);
			this.sipCoSPrioritySpinEdit.Name = "sipCoSPrioritySpinEdit";
			this.sipCoSPrioritySpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																														 new DevExpress.XtraEditors.Controls.EditorButton()});
			this.sipCoSPrioritySpinEdit.Properties.IsFloatValue = false;
			this.sipCoSPrioritySpinEdit.Properties.Mask.EditMask = "d";
			this.sipCoSPrioritySpinEdit.Size = new System.Drawing.Size(121, 20);
			this.sipCoSPrioritySpinEdit.TabIndex = 19;
			this.sipCoSPrioritySpinEdit.TextChanged += new System.EventHandler(this.OnAdvancedLiveInterworldPagingSettingChanged);
			// 
			// sipQoSDiffServComboBox
			// 
			this.sipQoSDiffServComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.sipQoSDiffServComboBox.FormattingEnabled = true;
			this.sipQoSDiffServComboBox.Location = new System.Drawing.Point(436, 47);
			this.sipQoSDiffServComboBox.Name = "sipQoSDiffServComboBox";
			this.sipQoSDiffServComboBox.Size = new System.Drawing.Size(121, 21);
			this.sipQoSDiffServComboBox.TabIndex = 17;
			this.sipQoSDiffServComboBox.SelectedIndexChanged += new System.EventHandler(this.OnAdvancedLiveInterworldPagingSettingChanged);
			// 
			// jitterBufferComboBox
			// 
			this.jitterBufferComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.jitterBufferComboBox.FormattingEnabled = true;
			this.jitterBufferComboBox.Location = new System.Drawing.Point(107, 20);
			this.jitterBufferComboBox.Name = "jitterBufferComboBox";
			this.jitterBufferComboBox.Size = new System.Drawing.Size(121, 21);
			this.jitterBufferComboBox.TabIndex = 2;
			this.jitterBufferComboBox.SelectedIndexChanged += new System.EventHandler(this.OnJitterBufferComboBoxSelectedIndexChanged);
			// 
			// label37
			// 
			this.label37.AutoSize = true;
			this.label37.Location = new System.Drawing.Point(9, 103);
			this.label37.Name = "label37";
			this.label37.Size = new System.Drawing.Size(75, 13);
			this.label37.TabIndex = 7;
			this.label37.Text = "IdTargetExtra";
			// 
			// label38
			// 
			this.label38.AutoSize = true;
			this.label38.Location = new System.Drawing.Point(9, 77);
			this.label38.Name = "label38";
			this.label38.Size = new System.Drawing.Size(99, 13);
			this.label38.TabIndex = 5;
			this.label38.Text = "IdResyncThreshold";
			// 
			// label39
			// 
			this.label39.AutoSize = true;
			this.label39.Location = new System.Drawing.Point(9, 51);
			this.label39.Name = "label39";
			this.label39.Size = new System.Drawing.Size(56, 13);
			this.label39.TabIndex = 3;
			this.label39.Text = "IdMaxSize";
			// 
			// label40
			// 
			this.label40.AutoSize = true;
			this.label40.Location = new System.Drawing.Point(9, 24);
			this.label40.Name = "label40";
			this.label40.Size = new System.Drawing.Size(72, 13);
			this.label40.TabIndex = 1;
			this.label40.Text = "IdJitterBuffer";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.flowControlComboBox);
			this.groupBox1.Controls.Add(this.dataBitsComboBox);
			this.groupBox1.Controls.Add(this.parityComboBox);
			this.groupBox1.Controls.Add(this.stopBitsComboBox);
			this.groupBox1.Controls.Add(this.baudRateComboBox);
			this.groupBox1.Controls.Add(this.label35);
			this.groupBox1.Controls.Add(this.label34);
			this.groupBox1.Controls.Add(this.label33);
			this.groupBox1.Controls.Add(this.label32);
			this.groupBox1.Controls.Add(this.label31);
			this.groupBox1.Controls.Add(this.enableRS232CheckBox);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox1.Location = new System.Drawing.Point(8, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(670, 186);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "IdRS232PortSettings";
			// 
			// flowControlComboBox
			// 
			this.flowControlComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.flowControlComboBox.FormattingEnabled = true;
			this.flowControlComboBox.Location = new System.Drawing.Point(107, 150);
			this.flowControlComboBox.Name = "flowControlComboBox";
			this.flowControlComboBox.Size = new System.Drawing.Size(121, 21);
			this.flowControlComboBox.TabIndex = 10;
			this.flowControlComboBox.SelectedIndexChanged += new System.EventHandler(this.OnBaudRateComboBoxSelectedIndexChanged);
			// 
			// dataBitsComboBox
			// 
			this.dataBitsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.dataBitsComboBox.FormattingEnabled = true;
			this.dataBitsComboBox.Location = new System.Drawing.Point(107, 123);
			this.dataBitsComboBox.Name = "dataBitsComboBox";
			this.dataBitsComboBox.Size = new System.Drawing.Size(121, 21);
			this.dataBitsComboBox.TabIndex = 8;
			this.dataBitsComboBox.SelectedIndexChanged += new System.EventHandler(this.OnBaudRateComboBoxSelectedIndexChanged);
			// 
			// parityComboBox
			// 
			this.parityComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.parityComboBox.FormattingEnabled = true;
			this.parityComboBox.Location = new System.Drawing.Point(107, 96);
			this.parityComboBox.Name = "parityComboBox";
			this.parityComboBox.Size = new System.Drawing.Size(121, 21);
			this.parityComboBox.TabIndex = 6;
			this.parityComboBox.SelectedIndexChanged += new System.EventHandler(this.OnBaudRateComboBoxSelectedIndexChanged);
			// 
			// stopBitsComboBox
			// 
			this.stopBitsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.stopBitsComboBox.FormattingEnabled = true;
			this.stopBitsComboBox.Location = new System.Drawing.Point(107, 69);
			this.stopBitsComboBox.Name = "stopBitsComboBox";
			this.stopBitsComboBox.Size = new System.Drawing.Size(121, 21);
			this.stopBitsComboBox.TabIndex = 4;
			this.stopBitsComboBox.SelectedIndexChanged += new System.EventHandler(this.OnBaudRateComboBoxSelectedIndexChanged);
			// 
			// baudRateComboBox
			// 
			this.baudRateComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.baudRateComboBox.FormattingEnabled = true;
			this.baudRateComboBox.Location = new System.Drawing.Point(107, 42);
			this.baudRateComboBox.Name = "baudRateComboBox";
			this.baudRateComboBox.Size = new System.Drawing.Size(121, 21);
			this.baudRateComboBox.TabIndex = 2;
			this.baudRateComboBox.SelectedIndexChanged += new System.EventHandler(this.OnBaudRateComboBoxSelectedIndexChanged);
			// 
			// label35
			// 
			this.label35.AutoSize = true;
			this.label35.Location = new System.Drawing.Point(9, 154);
			this.label35.Name = "label35";
			this.label35.Size = new System.Drawing.Size(67, 13);
			this.label35.TabIndex = 9;
			this.label35.Text = "Flow Control";
			// 
			// label34
			// 
			this.label34.AutoSize = true;
			this.label34.Location = new System.Drawing.Point(9, 127);
			this.label34.Name = "label34";
			this.label34.Size = new System.Drawing.Size(57, 13);
			this.label34.TabIndex = 7;
			this.label34.Text = "IdDataBits";
			// 
			// label33
			// 
			this.label33.AutoSize = true;
			this.label33.Location = new System.Drawing.Point(9, 100);
			this.label33.Name = "label33";
			this.label33.Size = new System.Drawing.Size(45, 13);
			this.label33.TabIndex = 5;
			this.label33.Text = "IdParity";
			// 
			// label32
			// 
			this.label32.AutoSize = true;
			this.label32.Location = new System.Drawing.Point(9, 73);
			this.label32.Name = "label32";
			this.label32.Size = new System.Drawing.Size(56, 13);
			this.label32.TabIndex = 3;
			this.label32.Text = "IdStopBits";
			// 
			// label31
			// 
			this.label31.AutoSize = true;
			this.label31.Location = new System.Drawing.Point(9, 46);
			this.label31.Name = "label31";
			this.label31.Size = new System.Drawing.Size(64, 13);
			this.label31.TabIndex = 1;
			this.label31.Text = "IdBaudRate";
			// 
			// enableRS232CheckBox
			// 
			this.enableRS232CheckBox.AutoSize = true;
			this.enableRS232CheckBox.Location = new System.Drawing.Point(9, 19);
			this.enableRS232CheckBox.Name = "enableRS232CheckBox";
			this.enableRS232CheckBox.Size = new System.Drawing.Size(99, 17);
			this.enableRS232CheckBox.TabIndex = 0;
			this.enableRS232CheckBox.Text = "IdEnableRS232";
			this.enableRS232CheckBox.UseVisualStyleBackColor = true;
			this.enableRS232CheckBox.CheckedChanged += new System.EventHandler(this.OnEnableRS232CheckedChanged);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.grpVoIPNetwork);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(8, 160);
			this.panel1.Name = "panel1";
			this.panel1.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
			this.panel1.Size = new System.Drawing.Size(787, 150);
			this.panel1.TabIndex = 7;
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
			this.propertyTabButton5.Location = new System.Drawing.Point(2, 64);
			this.propertyTabButton5.Name = "propertyTabButton5";
			this.propertyTabButton5.Size = new System.Drawing.Size(75, 60);
			this.propertyTabButton5.TabIndex = 0;
			this.propertyTabButton5.Text = "IdPreambles";
			this.propertyTabButton5.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.propertyTabButton5.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.propertyTabButton5.UseVisualStyleBackColor = false;
			// 
			// preambleTabPage
			// 
			this.preambleTabPage.Controls.Add(this.preamblePanel);
			this.preambleTabPage.Name = "preambleTabPage";
			this.preambleTabPage.NavFlatButton = this.propertyTabButton5;
			this.preambleTabPage.NavIconId = null;
			this.preambleTabPage.NavTextId = "IdPreambles";
			this.preambleTabPage.Padding = new System.Windows.Forms.Padding(4);
			this.preambleTabPage.Size = new System.Drawing.Size(686, 419);
			// 
			// preamblePanel
			// 
			this.preamblePanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.preamblePanel.Location = new System.Drawing.Point(4, 4);
			this.preamblePanel.Name = "preamblePanel";
			this.preamblePanel.Size = new System.Drawing.Size(678, 411);
			this.preamblePanel.TabIndex = 3;
			// 
			// liveStreamingNetworkConnectionLAN4GroupBox
			// 
			this.liveStreamingNetworkConnectionLAN4GroupBox.Controls.Add(this.radioBtnUseControlPortForLiwp);
			this.liveStreamingNetworkConnectionLAN4GroupBox.Controls.Add(this.radioBtnUseLiwpPort);
			this.liveStreamingNetworkConnectionLAN4GroupBox.Controls.Add(this.panelLiwpNetwork);
			this.liveStreamingNetworkConnectionLAN4GroupBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.liveStreamingNetworkConnectionLAN4GroupBox.Location = new System.Drawing.Point(8, 310);
			this.liveStreamingNetworkConnectionLAN4GroupBox.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
			this.liveStreamingNetworkConnectionLAN4GroupBox.Name = "liveStreamingNetworkConnectionLAN4GroupBox";
			this.liveStreamingNetworkConnectionLAN4GroupBox.Size = new System.Drawing.Size(787, 147);
			this.liveStreamingNetworkConnectionLAN4GroupBox.TabIndex = 8;
			this.liveStreamingNetworkConnectionLAN4GroupBox.TabStop = false;
			this.liveStreamingNetworkConnectionLAN4GroupBox.Text = "IdLiveStreamingNetworkSettings";
			// 
			// radioBtnUseControlPortForLiwp
			// 
			this.radioBtnUseControlPortForLiwp.AutoSize = true;
			this.radioBtnUseControlPortForLiwp.Location = new System.Drawing.Point(9, 19);
			this.radioBtnUseControlPortForLiwp.Name = "radioBtnUseControlPortForLiwp";
			this.radioBtnUseControlPortForLiwp.Size = new System.Drawing.Size(108, 17);
			this.radioBtnUseControlPortForLiwp.TabIndex = 0;
			this.radioBtnUseControlPortForLiwp.TabStop = true;
			this.radioBtnUseControlPortForLiwp.Text = "IdUseControlPort";
			this.radioBtnUseControlPortForLiwp.UseVisualStyleBackColor = true;
			this.radioBtnUseControlPortForLiwp.CheckedChanged += new System.EventHandler(this.OnPortSelectionForLiwpChanged);
			// 
			// radioBtnUseLiwpPort
			// 
			this.radioBtnUseLiwpPort.AutoSize = true;
			this.radioBtnUseLiwpPort.Location = new System.Drawing.Point(9, 42);
			this.radioBtnUseLiwpPort.Name = "radioBtnUseLiwpPort";
			this.radioBtnUseLiwpPort.Size = new System.Drawing.Size(158, 17);
			this.radioBtnUseLiwpPort.TabIndex = 1;
			this.radioBtnUseLiwpPort.TabStop = true;
			this.radioBtnUseLiwpPort.Text = "IdUseDedicatedPortForLiwp";
			this.radioBtnUseLiwpPort.UseVisualStyleBackColor = true;
			this.radioBtnUseLiwpPort.CheckedChanged += new System.EventHandler(this.OnPortSelectionForLiwpChanged);
			// 
			// panelLiwpNetwork
			// 
			this.panelLiwpNetwork.Controls.Add(this.lan4IPAddressLabel);
			this.panelLiwpNetwork.Controls.Add(this.ipLan4SubNetMaskAddressControl);
			this.panelLiwpNetwork.Controls.Add(this.lan4GatewayLabel);
			this.panelLiwpNetwork.Controls.Add(this.ipLan4AddressControl);
			this.panelLiwpNetwork.Controls.Add(this.lan4SubNetMaskLabel);
			this.panelLiwpNetwork.Controls.Add(this.ipLan4GatewayAddressControl);
			this.panelLiwpNetwork.Location = new System.Drawing.Point(3, 65);
			this.panelLiwpNetwork.Name = "panelLiwpNetwork";
			this.panelLiwpNetwork.Size = new System.Drawing.Size(279, 77);
			this.panelLiwpNetwork.TabIndex = 13;
			// 
			// lan4IPAddressLabel
			// 
			this.lan4IPAddressLabel.AutoSize = true;
			this.lan4IPAddressLabel.Location = new System.Drawing.Point(3, 4);
			this.lan4IPAddressLabel.Name = "lan4IPAddressLabel";
			this.lan4IPAddressLabel.Size = new System.Drawing.Size(66, 13);
			this.lan4IPAddressLabel.TabIndex = 0;
			this.lan4IPAddressLabel.Text = "IdIPAddress";
			// 
			// ipLan4SubNetMaskAddressControl
			// 
			this.ipLan4SubNetMaskAddressControl.AllowInternalTab = false;
			this.ipLan4SubNetMaskAddressControl.AutoHeight = true;
			this.ipLan4SubNetMaskAddressControl.BackColor = System.Drawing.SystemColors.Window;
			this.ipLan4SubNetMaskAddressControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.ipLan4SubNetMaskAddressControl.Cursor = System.Windows.Forms.Cursors.IBeam;
			this.ipLan4SubNetMaskAddressControl.Location = new System.Drawing.Point(112, 26);
			this.ipLan4SubNetMaskAddressControl.MinimumSize = new System.Drawing.Size(90, 21);
			this.ipLan4SubNetMaskAddressControl.Name = "ipLan4SubNetMaskAddressControl";
			this.ipLan4SubNetMaskAddressControl.ReadOnly = false;
			this.ipLan4SubNetMaskAddressControl.Size = new System.Drawing.Size(90, 21);
			this.ipLan4SubNetMaskAddressControl.TabIndex = 3;
			this.ipLan4SubNetMaskAddressControl.Text = "...";
			this.ipLan4SubNetMaskAddressControl.FieldChangedEvent += new System.EventHandler<Teltetia.Win32Controls.FieldChangedEventArgs>(this.OnIPAddressFieldChanged);
			// 
			// lan4GatewayLabel
			// 
			this.lan4GatewayLabel.AutoSize = true;
			this.lan4GatewayLabel.Location = new System.Drawing.Point(3, 56);
			this.lan4GatewayLabel.Name = "lan4GatewayLabel";
			this.lan4GatewayLabel.Size = new System.Drawing.Size(60, 13);
			this.lan4GatewayLabel.TabIndex = 4;
			this.lan4GatewayLabel.Text = "IdGateway";
			// 
			// ipLan4AddressControl
			// 
			this.ipLan4AddressControl.AllowInternalTab = false;
			this.ipLan4AddressControl.AutoHeight = true;
			this.ipLan4AddressControl.BackColor = System.Drawing.SystemColors.Window;
			this.ipLan4AddressControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.ipLan4AddressControl.Cursor = System.Windows.Forms.Cursors.IBeam;
			this.ipLan4AddressControl.Location = new System.Drawing.Point(112, 0);
			this.ipLan4AddressControl.MinimumSize = new System.Drawing.Size(90, 21);
			this.ipLan4AddressControl.Name = "ipLan4AddressControl";
			this.ipLan4AddressControl.ReadOnly = false;
			this.ipLan4AddressControl.Size = new System.Drawing.Size(90, 21);
			this.ipLan4AddressControl.TabIndex = 1;
			this.ipLan4AddressControl.Text = "...";
			this.ipLan4AddressControl.FieldChangedEvent += new System.EventHandler<Teltetia.Win32Controls.FieldChangedEventArgs>(this.OnIPAddressFieldChanged);
			// 
			// lan4SubNetMaskLabel
			// 
			this.lan4SubNetMaskLabel.AutoSize = true;
			this.lan4SubNetMaskLabel.Location = new System.Drawing.Point(3, 30);
			this.lan4SubNetMaskLabel.Name = "lan4SubNetMaskLabel";
			this.lan4SubNetMaskLabel.Size = new System.Drawing.Size(75, 13);
			this.lan4SubNetMaskLabel.TabIndex = 2;
			this.lan4SubNetMaskLabel.Text = "IdSubnetMask";
			// 
			// ipLan4GatewayAddressControl
			// 
			this.ipLan4GatewayAddressControl.AllowInternalTab = false;
			this.ipLan4GatewayAddressControl.AutoHeight = true;
			this.ipLan4GatewayAddressControl.BackColor = System.Drawing.SystemColors.Window;
			this.ipLan4GatewayAddressControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.ipLan4GatewayAddressControl.Cursor = System.Windows.Forms.Cursors.IBeam;
			this.ipLan4GatewayAddressControl.Location = new System.Drawing.Point(112, 52);
			this.ipLan4GatewayAddressControl.MinimumSize = new System.Drawing.Size(90, 21);
			this.ipLan4GatewayAddressControl.Name = "ipLan4GatewayAddressControl";
			this.ipLan4GatewayAddressControl.ReadOnly = false;
			this.ipLan4GatewayAddressControl.Size = new System.Drawing.Size(90, 21);
			this.ipLan4GatewayAddressControl.TabIndex = 5;
			this.ipLan4GatewayAddressControl.Text = "...";
			this.ipLan4GatewayAddressControl.FieldChangedEvent += new System.EventHandler<Teltetia.Win32Controls.FieldChangedEventArgs>(this.OnIPAddressFieldChanged);
			// 
			// MS1PropertyDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(908, 765);
			this.helpProvider.SetHelpKeyword(this, "Place Holder");
			this.helpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.KeywordIndex);
			this.Name = "MS1PropertyDialog";
			this.helpProvider.SetShowHelp(this, true);
			this.Controls.SetChildIndex(this.tabControl, 0);
			this.Controls.SetChildIndex(this.deviceStatusLabel, 0);
			((System.Windows.Forms.Control)(this.tabLiveControl)).ResumeLayout(false);
			this.liveControlPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
			((System.Windows.Forms.Control)(this.tabControl)).ResumeLayout(false);
			((System.Windows.Forms.Control)(this.propertyTabPage1)).ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.defaultTextEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.frequencyCombo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckedComboBoxEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
			((System.Windows.Forms.Control)(this.ptpVoipExtensions)).ResumeLayout(false);
			((System.Windows.Forms.Control)(this.ptpVoipExtensions)).PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.voipExtensionGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.voipExtensionGridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.extensionTextEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pageCodeComboBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pagingModeTextEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			this.extensionToolStrip.ResumeLayout(false);
			this.extensionToolStrip.PerformLayout();
			this._configGroupBox.ResumeLayout(false);
			this._configGroupBox.PerformLayout();
			((System.Windows.Forms.Control)(this.ptpVoipAdvanced)).ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.layoutControlAdvancedRight)).EndInit();
			((System.Windows.Forms.Control)(this.layoutControlAdvancedRight)).ResumeLayout(false);
			this.grpAllowedCodecs.ResumeLayout(false);
			this.grpAllowedCodecs.PerformLayout();
			this.grpQoS.ResumeLayout(false);
			this.grpQoS.PerformLayout();
			this.paDiffServ.ResumeLayout(false);
			this.paDiffServ.PerformLayout();
			this.paTos.ResumeLayout(false);
			this.paTos.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupAdvancedRight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAllowedCodecs)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemQoS)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlAdvancedLeft)).EndInit();
			((System.Windows.Forms.Control)(this.layoutControlAdvancedLeft)).ResumeLayout(false);
			this.grpConference.ResumeLayout(false);
			this.grpConference.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.spinDtmfTonesWaitPeriod.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtDtmfTones.Properties)).EndInit();
			this.grpSipGeneral.ResumeLayout(false);
			this.grpSipGeneral.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtMaxReg)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMinReg)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtDefaultReg)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSipT1Timer)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtRtpTimeout)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMaxJitter)).EndInit();
			this.grpSipUser.ResumeLayout(false);
			this.grpSipUser.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.spinCallLimit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupAdvancedLeft)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSipGeneral)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemConfSync)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSipUser)).EndInit();
			((System.Windows.Forms.Control)(this.ptpVoipOptions)).ResumeLayout(false);
			this.splitContainerVoIPOptions.Panel1.ResumeLayout(false);
			this.splitContainerVoIPOptions.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainerVoIPOptions)).EndInit();
			this.splitContainerVoIPOptions.ResumeLayout(false);
			this.grpSecurity.ResumeLayout(false);
			this.voipRouteGroupBox.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.voipRouteGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.voipRouteGridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).EndInit();
			this.voipRoutePanel.ResumeLayout(false);
			((System.Windows.Forms.Control)(this.ptpVoipPrompts)).ResumeLayout(false);
			this.grpVoipGeneral.ResumeLayout(false);
			this.grpVoipGeneral.PerformLayout();
			this.panelVoIPUsers.ResumeLayout(false);
			this.panelVoIPUsers.PerformLayout();
			this.panelVoipNetwork.ResumeLayout(false);
			this.panelVoipNetwork.PerformLayout();
			((System.Windows.Forms.Control)(this.ptpEmailNotification)).ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.layoutControlEmail)).EndInit();
			((System.Windows.Forms.Control)(this.layoutControlEmail)).ResumeLayout(false);
			this.emailNotificationGroupBox.ResumeLayout(false);
			this.emailNotificationGroupBox.PerformLayout();
			this.notificationSettingsGroupBox.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.emailNotificationGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emailNotificationGridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sourcesCheckedComboBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.attachmentCheckEdit)).EndInit();
			this.emailNotificationPanel.ResumeLayout(false);
			this.smtpSettingsGroupBox.ResumeLayout(false);
			this.smtpSettingsGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.smtpPortNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupEmail)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemEmailSettings)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSMTPSettings)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNotificationSettings)).EndInit();
			this.grpVoIPNetwork.ResumeLayout(false);
			this.grpVoIPNetwork.PerformLayout();
			((System.Windows.Forms.Control)(this.optionsTabPage)).ResumeLayout(false);
			this.advancedLiveInterworldPagingGroupBox.ResumeLayout(false);
			this.advancedLiveInterworldPagingGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.rtpCoSPrioritySpinEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.targetExtraSpinEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.resyncThresholdSpinEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.maxBufferSizeSpinEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sipCoSPrioritySpinEdit.Properties)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.panel1.ResumeLayout(false);
			((System.Windows.Forms.Control)(this.preambleTabPage)).ResumeLayout(false);
			this.liveStreamingNetworkConnectionLAN4GroupBox.ResumeLayout(false);
			this.liveStreamingNetworkConnectionLAN4GroupBox.PerformLayout();
			this.panelLiwpNetwork.ResumeLayout(false);
			this.panelLiwpNetwork.PerformLayout();
			this.ResumeLayout(false);

		}
	}
}
