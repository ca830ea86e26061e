using Teltetia.Resource;
using Teltetia.Core;
namespace Teltetia.Gui.Dialogs
{
    partial class LSIPropertyDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Teltetia.Gui.Controls.LiveControl.TestControlOutPanel testControlOutPanel1;
        private System.Windows.Forms.Label lIpAddr;
        private System.Windows.Forms.GroupBox ipConfigurationGroupBox;
        private Teltetia.Win32Controls.IPAddressControl uxpSubnetMask;
        private System.Windows.Forms.Label label1;
        private Teltetia.Win32Controls.IPAddressControl uxpIpAddress1;
        private System.Windows.Forms.GroupBox adjacentPagingStationGroupBox;

        private Teltetia.Gui.Controls.AdjacentEmergencyPagingStationsComboBox uxpAdjacentEmergencyPagingStation;
        private System.Windows.Forms.Label label3;
        private Teltetia.Gui.Base.PropertyTabPage ptpEmergencyInputZones;
        private Teltetia.Gui.Controls.DevicePanels.DeviceEmergencyInputZonesPanel uxpEmergencyInputZones;
        private Teltetia.Gui.Base.PropertyTabButton ptbEmergencyInputZones;
        private System.Windows.Forms.GroupBox vtpSecurityGroupBox;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.Label laPassword;
        private System.Windows.Forms.Label laUserName;
        private Teltetia.Gui.Base.PropertyTabButton propertyTabButton2;
        private Teltetia.Gui.Base.PropertyTabPage ptpIM16LiveControl;
        private Teltetia.Gui.Base.PropertyTabButton propertyTabButton3;
        private System.Windows.Forms.GroupBox im16ConfigGroupBox;
        private Teltetia.Win32Controls.IPAddressControl uxpGatewayIPAddressControl;
        private System.Windows.Forms.Label label8;
        private Teltetia.Gui.Base.PropertyTabPage ptpLSILiveControl;
        private Teltetia.Gui.Base.PropertyTabButton propertyTabButton4;
        private System.Windows.Forms.GroupBox groupBoxLSIInputsLiveControl;
        private Teltetia.Gui.Controls.IO_Monitoring.MeteredIOGridControl lsiMeteringControl;
        private Teltetia.Gui.Base.PropertyTabPage ptpVirtualInputs;
        private Teltetia.Gui.Base.PropertyTabButton ptbVirtualInputs; 
        private System.Windows.Forms.GroupBox connectionTypeGroupBox;
        private System.Windows.Forms.GroupBox generalOptionsGroupBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox tcpConnectionGroupBox;
        private System.Windows.Forms.TextBox tcpName4;
        private System.Windows.Forms.TextBox tcpName3;
        private System.Windows.Forms.TextBox tcpName2;
        private System.Windows.Forms.TextBox tcpName1;
        private System.Windows.Forms.CheckBox cbConnection4;
        private System.Windows.Forms.CheckBox cbConnection3;
        private System.Windows.Forms.CheckBox cbConnection2;
        private System.Windows.Forms.CheckBox cbConnection1;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private Teltetia.Gui.Base.PropertyTabPage ptpVirtualInputsLiveControl;
        private System.Windows.Forms.GroupBox groupBoxVirtualInputsLiveControl;
        private Teltetia.Gui.Controls.IO_Monitoring.MeteredIOGridControl virtualInputMeteringControl;
        private Teltetia.Gui.Base.PropertyTabButton propertyTabButton5;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.GroupBox groupBoxIM16LiveControl;
        private Teltetia.Gui.Controls.IO_Monitoring.MeteredIOGridControl im16MeteringControl;
        private System.Windows.Forms.GroupBox groupBoxIM16LiveControl2;
        private Teltetia.Gui.Controls.IO_Monitoring.MeteredIOGridControl im16MeteringControl2;
        private Teltetia.Gui.Controls.VirtualInputsPanel virtualInputsPanel;
        private Teltetia.Gui.Controls.IM16InputPanel im16InputPanel;
        private Teltetia.Gui.Base.PropertyTabPage ptpGPIO1IndicatorsPropertyTabPage;
        private Teltetia.Gui.Base.PropertyTabButton ptbGPIO1Indicators;
        private System.Windows.Forms.GroupBox gpioIndicatorsGroupBox;
        private DevExpress.XtraGrid.GridControl lsi16eIndicatorMappingGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView lsi16eIndicatorMappingGridView;
        private DevExpress.XtraGrid.Columns.GridColumn channelGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn deviceAColumn;
        private DevExpress.XtraGrid.Columns.GridColumn deviceBColumn;
        private DevExpress.XtraGrid.Columns.GridColumn deviceCColumn;
        private DevExpress.XtraGrid.Columns.GridColumn deviceDColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox gpio1RepositoryItemComboBox;
        private DevExpress.XtraGrid.Columns.GridColumn deviceEColumn;
        private System.Windows.Forms.GroupBox resetFaultOptionsGroupBox;
        private System.Windows.Forms.CheckBox cbRemoteSystemFaultReset;
        private System.Windows.Forms.GroupBox remoteSystemFaultGroupBox;
        private System.Windows.Forms.Label resetSystemFaultNoteLabel;
        private System.Windows.Forms.Button resetSystemFaultButton;
        private System.Windows.Forms.CheckBox poe1FaultTriggersAlarmCheckBox;
        private System.Windows.Forms.CheckBox poe2FaultTriggersAlarmCheckBox;
        private System.Windows.Forms.CheckBox systemFaultResetCheckBox;
        private Teltetia.Gui.Controls.AdjacentEmergencyPagingStationsComboBox vtpConnectionTypeDropDown;
         
         

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.testControlOutPanel1 = new Teltetia.Gui.Controls.LiveControl.TestControlOutPanel();
            this.lIpAddr = new System.Windows.Forms.Label();
            this.ipConfigurationGroupBox = new System.Windows.Forms.GroupBox();
            this.uxpGatewayIPAddressControl = new Teltetia.Win32Controls.IPAddressControl();
            this.label8 = new System.Windows.Forms.Label();
            this.uxpSubnetMask = new Teltetia.Win32Controls.IPAddressControl();
            this.label1 = new System.Windows.Forms.Label();
            this.uxpIpAddress1 = new Teltetia.Win32Controls.IPAddressControl();
            this.label3 = new System.Windows.Forms.Label();
            this.adjacentPagingStationGroupBox = new System.Windows.Forms.GroupBox();
            this.uxpAdjacentEmergencyPagingStation = new Teltetia.Gui.Controls.AdjacentEmergencyPagingStationsComboBox();
            this.ptbEmergencyInputZones = new Teltetia.Gui.Base.PropertyTabButton();
            this.ptpEmergencyInputZones = new Teltetia.Gui.Base.PropertyTabPage();
            this.im16ConfigGroupBox = new System.Windows.Forms.GroupBox();
            this.im16InputPanel = new Teltetia.Gui.Controls.IM16InputPanel();
            this.uxpEmergencyInputZones = new Teltetia.Gui.Controls.DevicePanels.DeviceEmergencyInputZonesPanel();
            this.vtpSecurityGroupBox = new System.Windows.Forms.GroupBox();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.laPassword = new System.Windows.Forms.Label();
            this.laUserName = new System.Windows.Forms.Label();
            this.propertyTabButton2 = new Teltetia.Gui.Base.PropertyTabButton();
            this.propertyTabButton3 = new Teltetia.Gui.Base.PropertyTabButton();
            this.ptpIM16LiveControl = new Teltetia.Gui.Base.PropertyTabPage();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.groupBoxIM16LiveControl = new System.Windows.Forms.GroupBox();
            this.im16MeteringControl = new Teltetia.Gui.Controls.IO_Monitoring.MeteredIOGridControl();
            this.groupBoxIM16LiveControl2 = new System.Windows.Forms.GroupBox();
            this.im16MeteringControl2 = new Teltetia.Gui.Controls.IO_Monitoring.MeteredIOGridControl();
            this.propertyTabButton4 = new Teltetia.Gui.Base.PropertyTabButton();
            this.ptpLSILiveControl = new Teltetia.Gui.Base.PropertyTabPage();
            this.remoteSystemFaultGroupBox = new System.Windows.Forms.GroupBox();
            this.resetSystemFaultNoteLabel = new System.Windows.Forms.Label();
            this.resetSystemFaultButton = new System.Windows.Forms.Button();
            this.groupBoxLSIInputsLiveControl = new System.Windows.Forms.GroupBox();
            this.lsiMeteringControl = new Teltetia.Gui.Controls.IO_Monitoring.MeteredIOGridControl();
            this.ptbVirtualInputs = new Teltetia.Gui.Base.PropertyTabButton();
            this.ptpVirtualInputs = new Teltetia.Gui.Base.PropertyTabPage();
            this.virtualInputsPanel = new Teltetia.Gui.Controls.VirtualInputsPanel();
            this.connectionTypeGroupBox = new System.Windows.Forms.GroupBox();
            this.vtpConnectionTypeDropDown = new Teltetia.Gui.Controls.AdjacentEmergencyPagingStationsComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.generalOptionsGroupBox = new System.Windows.Forms.GroupBox();
            this.poe2FaultTriggersAlarmCheckBox = new System.Windows.Forms.CheckBox();
            this.poe1FaultTriggersAlarmCheckBox = new System.Windows.Forms.CheckBox();
            this.tcpConnectionGroupBox = new System.Windows.Forms.GroupBox();
            this.cbConnection4 = new System.Windows.Forms.CheckBox();
            this.cbConnection3 = new System.Windows.Forms.CheckBox();
            this.cbConnection2 = new System.Windows.Forms.CheckBox();
            this.cbConnection1 = new System.Windows.Forms.CheckBox();
            this.tcpName4 = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.tcpName3 = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tcpName2 = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tcpName1 = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.propertyTabButton5 = new Teltetia.Gui.Base.PropertyTabButton();
            this.ptpVirtualInputsLiveControl = new Teltetia.Gui.Base.PropertyTabPage();
            this.groupBoxVirtualInputsLiveControl = new System.Windows.Forms.GroupBox();
            this.virtualInputMeteringControl = new Teltetia.Gui.Controls.IO_Monitoring.MeteredIOGridControl();
            this.ptbGPIO1Indicators = new Teltetia.Gui.Base.PropertyTabButton();
            this.ptpGPIO1IndicatorsPropertyTabPage = new Teltetia.Gui.Base.PropertyTabPage();
            this.gpioIndicatorsGroupBox = new System.Windows.Forms.GroupBox();
            this.lsi16eIndicatorMappingGridControl = new DevExpress.XtraGrid.GridControl();
            this.lsi16eIndicatorMappingGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.channelGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.deviceAColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gpio1RepositoryItemComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.deviceBColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.deviceCColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.deviceDColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.deviceEColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.resetFaultOptionsGroupBox = new System.Windows.Forms.GroupBox();
            this.systemFaultResetCheckBox = new System.Windows.Forms.CheckBox();
            this.cbRemoteSystemFaultReset = new System.Windows.Forms.CheckBox();
            this.tabLiveControl.SuspendLayout();
            this.liveControlPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.propertyTabPage1.SuspendLayout();
            this.ipConfigurationGroupBox.SuspendLayout();
            this.adjacentPagingStationGroupBox.SuspendLayout();
            this.ptpEmergencyInputZones.SuspendLayout();
            this.im16ConfigGroupBox.SuspendLayout();
            this.vtpSecurityGroupBox.SuspendLayout();
            this.ptpIM16LiveControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.groupBoxIM16LiveControl.SuspendLayout();
            this.groupBoxIM16LiveControl2.SuspendLayout();
            this.ptpLSILiveControl.SuspendLayout();
            this.remoteSystemFaultGroupBox.SuspendLayout();
            this.groupBoxLSIInputsLiveControl.SuspendLayout();
            this.ptpVirtualInputs.SuspendLayout();
            this.connectionTypeGroupBox.SuspendLayout();
            this.generalOptionsGroupBox.SuspendLayout();
            this.tcpConnectionGroupBox.SuspendLayout();
            this.ptpVirtualInputsLiveControl.SuspendLayout();
            this.groupBoxVirtualInputsLiveControl.SuspendLayout();
            this.ptpGPIO1IndicatorsPropertyTabPage.SuspendLayout();
            this.gpioIndicatorsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lsi16eIndicatorMappingGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lsi16eIndicatorMappingGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gpio1RepositoryItemComboBox)).BeginInit();
            this.resetFaultOptionsGroupBox.SuspendLayout();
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
            this.deviceStatusLabel.Location = new System.Drawing.Point(1001, 7);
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
            this.propertyTabControl2.Size = new System.Drawing.Size(621, 476);
            this.propertyTabControl2.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.ptpLSILiveControl,
            this.ptpIM16LiveControl,
            this.ptpVirtualInputsLiveControl});
            // 
            // gradientUserControl6
            // 
            this.gradientUserControl6.Size = new System.Drawing.Size(144, 476);
            this.gradientUserControl6.Visible = false;
            // 
            // liveControlPanel
            // 
            this.liveControlPanel.Size = new System.Drawing.Size(775, 482);
            // 
            // fillerPanel
            // 
            this.fillerPanel.Size = new System.Drawing.Size(4, 476);
            this.fillerPanel.Visible = false;
            // 
            // tabControl
            // 
            this.tabControl.SelectedTabPage = this.tabMain;
            this.tabControl.Size = new System.Drawing.Size(1158, 655);
            // 
            // tabMain
            // 
            this.tabMain.Appearance.PageClient.BackColor = System.Drawing.SystemColors.Control;
            this.tabMain.Appearance.PageClient.Options.UseBackColor = true;
            this.tabMain.Size = new System.Drawing.Size(1150, 627);
            // 
            // propertyTabControl1
            // 
            this.propertyTabControl1.Size = new System.Drawing.Size(1144, 566);
            this.propertyTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.ptpEmergencyInputZones,
            this.ptpVirtualInputs,
            this.ptpGPIO1IndicatorsPropertyTabPage});
            // 
            // propertyTabPage1
            // 
            this.propertyTabPage1.Appearance.PageClient.BackColor = System.Drawing.Color.WhiteSmoke;
            this.propertyTabPage1.Appearance.PageClient.Options.UseBackColor = true;
            this.propertyTabPage1.Controls.Add(this.resetFaultOptionsGroupBox);
            this.propertyTabPage1.Controls.Add(this.vtpSecurityGroupBox);
            this.propertyTabPage1.Controls.Add(this.tcpConnectionGroupBox);
            this.propertyTabPage1.Controls.Add(this.ipConfigurationGroupBox);
            this.propertyTabPage1.Controls.Add(this.connectionTypeGroupBox);
            this.propertyTabPage1.Controls.Add(this.generalOptionsGroupBox);
            this.propertyTabPage1.Controls.Add(this.adjacentPagingStationGroupBox);
 
            this.propertyTabPage1.NavTextId = "IdGeneral";
            this.propertyTabPage1.Padding = new System.Windows.Forms.Padding(8);
            this.propertyTabPage1.Size = new System.Drawing.Size(1061, 564);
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
            this.helpProvider.SetHelpKeyword(this.deviceDialogStateIndicator, "LSIe");
            this.helpProvider.SetShowHelp(this.deviceDialogStateIndicator, true);
            this.deviceDialogStateIndicator.Size = new System.Drawing.Size(1156, 70);
            // 
            // deviceNameTextBox
            // 
            this.deviceNameTextBox.Size = new System.Drawing.Size(256, 20);
            // 
            // cbId
            // 
            this.cbId.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbId.Location = new System.Drawing.Point(939, 23);
            this.cbId.Size = new System.Drawing.Size(198, 21);
            // 
            // descriptionTextBox
            // 
            this.descriptionTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.descriptionTextBox.Location = new System.Drawing.Point(271, 23);
            this.descriptionTextBox.Size = new System.Drawing.Size(658, 20);
            // 
            // testControlOutPanel1
            // 
            this.testControlOutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.testControlOutPanel1.Location = new System.Drawing.Point(10, 6);
            this.testControlOutPanel1.Name = "testControlOutPanel1";
            this.testControlOutPanel1.Size = new System.Drawing.Size(1189, 512);
            this.testControlOutPanel1.TabIndex = 0;
            this.testControlOutPanel1.WorldId = 0;
            // 
            // lIpAddr
            // 
            this.lIpAddr.AutoSize = true;
            this.lIpAddr.Location = new System.Drawing.Point(6, 24);
            this.lIpAddr.Name = "lIpAddr";
            this.lIpAddr.Size = new System.Drawing.Size(66, 13);
            this.lIpAddr.TabIndex = 0;
            this.lIpAddr.Text = "IdIPAddress";
            // 
            // ipConfigurationGroupBox
            // 
            this.ipConfigurationGroupBox.Controls.Add(this.uxpGatewayIPAddressControl);
            this.ipConfigurationGroupBox.Controls.Add(this.label8);
            this.ipConfigurationGroupBox.Controls.Add(this.uxpSubnetMask);
            this.ipConfigurationGroupBox.Controls.Add(this.label1);
            this.ipConfigurationGroupBox.Controls.Add(this.uxpIpAddress1);
            this.ipConfigurationGroupBox.Controls.Add(this.lIpAddr);
            this.ipConfigurationGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.ipConfigurationGroupBox.Location = new System.Drawing.Point(8, 162);
            this.ipConfigurationGroupBox.Margin = new System.Windows.Forms.Padding(10, 10, 3, 3);
            this.ipConfigurationGroupBox.Name = "ipConfigurationGroupBox";
            this.ipConfigurationGroupBox.Padding = new System.Windows.Forms.Padding(10);
            this.ipConfigurationGroupBox.Size = new System.Drawing.Size(1045, 108);
            this.ipConfigurationGroupBox.TabIndex = 1;
            this.ipConfigurationGroupBox.TabStop = false;
            this.ipConfigurationGroupBox.Text = "IdIPConfiguration";
            // 
            // uxpGatewayIPAddressControl
            // 
            this.uxpGatewayIPAddressControl.AllowInternalTab = false;
            this.uxpGatewayIPAddressControl.AutoHeight = true;
            this.uxpGatewayIPAddressControl.BackColor = System.Drawing.SystemColors.Window;
            this.uxpGatewayIPAddressControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.uxpGatewayIPAddressControl.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.uxpGatewayIPAddressControl.Location = new System.Drawing.Point(191, 75);
            this.uxpGatewayIPAddressControl.MinimumSize = new System.Drawing.Size(90, 21);
            this.uxpGatewayIPAddressControl.Name = "uxpGatewayIPAddressControl";
            this.uxpGatewayIPAddressControl.ReadOnly = false;
            this.uxpGatewayIPAddressControl.Size = new System.Drawing.Size(90, 21);
            this.uxpGatewayIPAddressControl.TabIndex = 5;
            this.uxpGatewayIPAddressControl.Text = "...";
            this.uxpGatewayIPAddressControl.FieldChangedEvent += new System.EventHandler<Teltetia.Win32Controls.FieldChangedEventArgs>(this.OnIPAddressControlFieldChangedEvent);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 78);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(60, 13);
            this.label8.TabIndex = 4;
            this.label8.Text = "IdGateway";
            // 
            // uxpSubnetMask
            // 
            this.uxpSubnetMask.AllowInternalTab = false;
            this.uxpSubnetMask.AutoHeight = true;
            this.uxpSubnetMask.BackColor = System.Drawing.SystemColors.Window;
            this.uxpSubnetMask.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.uxpSubnetMask.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.uxpSubnetMask.Location = new System.Drawing.Point(191, 48);
            this.uxpSubnetMask.MinimumSize = new System.Drawing.Size(90, 21);
            this.uxpSubnetMask.Name = "uxpSubnetMask";
            this.uxpSubnetMask.ReadOnly = false;
            this.uxpSubnetMask.Size = new System.Drawing.Size(90, 21);
            this.uxpSubnetMask.TabIndex = 3;
            this.uxpSubnetMask.Text = "...";
            this.uxpSubnetMask.FieldChangedEvent += new System.EventHandler<Teltetia.Win32Controls.FieldChangedEventArgs>(this.OnIPAddressControlFieldChangedEvent);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 51);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(75, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "IdSubnetMask";
            // 
            // uxpIpAddress1
            // 
            this.uxpIpAddress1.AllowInternalTab = false;
            this.uxpIpAddress1.AutoHeight = true;
            this.uxpIpAddress1.BackColor = System.Drawing.SystemColors.Window;
            this.uxpIpAddress1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.uxpIpAddress1.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.uxpIpAddress1.Location = new System.Drawing.Point(191, 21);
            this.uxpIpAddress1.MinimumSize = new System.Drawing.Size(90, 21);
            this.uxpIpAddress1.Name = "uxpIpAddress1";
            this.uxpIpAddress1.ReadOnly = false;
            this.uxpIpAddress1.Size = new System.Drawing.Size(90, 21);
            this.uxpIpAddress1.TabIndex = 1;
            this.uxpIpAddress1.Text = "...";
            this.uxpIpAddress1.FieldChangedEvent += new System.EventHandler<Teltetia.Win32Controls.FieldChangedEventArgs>(this.OnIPAddressControlFieldChangedEvent);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 27);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(136, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "IdEmergencyPagingStation";
            // 
            // adjacentPagingStationGroupBox
            // 
            this.adjacentPagingStationGroupBox.Controls.Add(this.uxpAdjacentEmergencyPagingStation);
            this.adjacentPagingStationGroupBox.Controls.Add(this.label3);
            this.adjacentPagingStationGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.adjacentPagingStationGroupBox.Location = new System.Drawing.Point(8, 8);
            this.adjacentPagingStationGroupBox.Name = "adjacentPagingStationGroupBox";
            this.adjacentPagingStationGroupBox.Size = new System.Drawing.Size(1045, 54);
            this.adjacentPagingStationGroupBox.TabIndex = 0;
            this.adjacentPagingStationGroupBox.TabStop = false;
            this.adjacentPagingStationGroupBox.Text = "IdAdjacentEmergencyPagingStations";
            // 
            // uxpAdjacentEmergencyPagingStation
            // 
            this.uxpAdjacentEmergencyPagingStation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uxpAdjacentEmergencyPagingStation.FormattingEnabled = true;
            this.uxpAdjacentEmergencyPagingStation.Location = new System.Drawing.Point(191, 24);
            this.uxpAdjacentEmergencyPagingStation.Name = "uxpAdjacentEmergencyPagingStation";
            this.uxpAdjacentEmergencyPagingStation.SelectedPagingStation = null;
            this.uxpAdjacentEmergencyPagingStation.Size = new System.Drawing.Size(246, 21);
            this.uxpAdjacentEmergencyPagingStation.TabIndex = 1;
            // 
            // ptbEmergencyInputZones
            // 
            this.ptbEmergencyInputZones.Appearance = System.Windows.Forms.Appearance.Button;
            this.ptbEmergencyInputZones.BackColor = System.Drawing.Color.Transparent;
            this.ptbEmergencyInputZones.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.ptbEmergencyInputZones.FlatAppearance.BorderSize = 0;
            this.ptbEmergencyInputZones.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.ptbEmergencyInputZones.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.ptbEmergencyInputZones.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            this.ptbEmergencyInputZones.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ptbEmergencyInputZones.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.ptbEmergencyInputZones.Location = new System.Drawing.Point(2, 64);
            this.ptbEmergencyInputZones.Name = "ptbEmergencyInputZones";
            this.ptbEmergencyInputZones.Size = new System.Drawing.Size(75, 60);
            this.ptbEmergencyInputZones.TabIndex = 5;
            this.ptbEmergencyInputZones.Text = "IdLSI16eInputs";
            this.ptbEmergencyInputZones.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ptbEmergencyInputZones.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.ptbEmergencyInputZones.UseVisualStyleBackColor = false;
            // 
            // ptpEmergencyInputZones
            // 
            this.ptpEmergencyInputZones.Controls.Add(this.im16ConfigGroupBox);
            this.ptpEmergencyInputZones.Controls.Add(this.uxpEmergencyInputZones);
            this.ptpEmergencyInputZones.Name = "ptpEmergencyInputZones";
            this.ptpEmergencyInputZones.NavFlatButton = this.ptbEmergencyInputZones;
            this.ptpEmergencyInputZones.NavIconId = null;
            this.ptpEmergencyInputZones.NavTextId = "IdLSI16eInputs";
            this.ptpEmergencyInputZones.Padding = new System.Windows.Forms.Padding(8);
            this.ptpEmergencyInputZones.Size = new System.Drawing.Size(686, 419);
            // 
            // im16ConfigGroupBox
            // 
            this.im16ConfigGroupBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.im16ConfigGroupBox.Controls.Add(this.im16InputPanel);
            this.im16ConfigGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.im16ConfigGroupBox.Location = new System.Drawing.Point(8, 142);
            this.im16ConfigGroupBox.Name = "im16ConfigGroupBox";
            this.im16ConfigGroupBox.Padding = new System.Windows.Forms.Padding(8);
            this.im16ConfigGroupBox.Size = new System.Drawing.Size(670, 374);
            this.im16ConfigGroupBox.TabIndex = 0;
            this.im16ConfigGroupBox.TabStop = false;
            this.im16ConfigGroupBox.Text = "IdIM16FaultInputs";
            // 
            // im16InputPanel
            // 
            this.im16InputPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.im16InputPanel.Location = new System.Drawing.Point(8, 22);
            this.im16InputPanel.Name = "im16InputPanel";
            this.im16InputPanel.Size = new System.Drawing.Size(654, 344);
            this.im16InputPanel.TabIndex = 0;
            // 
            // uxpEmergencyInputZones
            // 
            this.uxpEmergencyInputZones.Dock = System.Windows.Forms.DockStyle.Top;
            this.uxpEmergencyInputZones.IgnoreModified = false;
            this.uxpEmergencyInputZones.Location = new System.Drawing.Point(8, 8);
            this.uxpEmergencyInputZones.Modified = false;
            this.uxpEmergencyInputZones.Name = "uxpEmergencyInputZones";
            this.uxpEmergencyInputZones.Size = new System.Drawing.Size(670, 134);
            this.uxpEmergencyInputZones.TabIndex = 0;
            // 
            // vtpSecurityGroupBox
            // 
            this.vtpSecurityGroupBox.Controls.Add(this.txtPassword);
            this.vtpSecurityGroupBox.Controls.Add(this.txtUserName);
            this.vtpSecurityGroupBox.Controls.Add(this.laPassword);
            this.vtpSecurityGroupBox.Controls.Add(this.laUserName);
            this.vtpSecurityGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.vtpSecurityGroupBox.Enabled = false;
            this.vtpSecurityGroupBox.Location = new System.Drawing.Point(8, 406);
            this.vtpSecurityGroupBox.Name = "vtpSecurityGroupBox";
            this.vtpSecurityGroupBox.Size = new System.Drawing.Size(1045, 85);
            this.vtpSecurityGroupBox.TabIndex = 2;
            this.vtpSecurityGroupBox.TabStop = false;
            this.vtpSecurityGroupBox.Text = "IdVtpTcpSecurity";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(191, 52);
            this.txtPassword.MaxLength = 16;
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(246, 21);
            this.txtPassword.TabIndex = 3;
            this.txtPassword.UseSystemPasswordChar = true;
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(191, 25);
            this.txtUserName.MaxLength = 16;
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(246, 21);
            this.txtUserName.TabIndex = 1;
            // 
            // laPassword
            // 
            this.laPassword.AutoSize = true;
            this.laPassword.Location = new System.Drawing.Point(6, 55);
            this.laPassword.Name = "laPassword";
            this.laPassword.Size = new System.Drawing.Size(63, 13);
            this.laPassword.TabIndex = 2;
            this.laPassword.Text = "IdPassword";
            // 
            // laUserName
            // 
            this.laUserName.AutoSize = true;
            this.laUserName.Location = new System.Drawing.Point(6, 28);
            this.laUserName.Name = "laUserName";
            this.laUserName.Size = new System.Drawing.Size(66, 13);
            this.laUserName.TabIndex = 0;
            this.laUserName.Text = "IdUserName";
            // 
            // propertyTabButton2
            // 
            this.propertyTabButton2.Appearance = System.Windows.Forms.Appearance.Button;
            this.propertyTabButton2.BackColor = System.Drawing.Color.Transparent;
            this.propertyTabButton2.Checked = true;
            this.propertyTabButton2.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.propertyTabButton2.FlatAppearance.BorderSize = 0;
            this.propertyTabButton2.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.propertyTabButton2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.propertyTabButton2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            this.propertyTabButton2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.propertyTabButton2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.propertyTabButton2.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.propertyTabButton2.Location = new System.Drawing.Point(2, 126);
            this.propertyTabButton2.Name = "propertyTabButton2";
            this.propertyTabButton2.Size = new System.Drawing.Size(75, 60);
            this.propertyTabButton2.TabIndex = 6;
            this.propertyTabButton2.TabStop = true;
            this.propertyTabButton2.Text = "IdIM16";
            this.propertyTabButton2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton2.UseVisualStyleBackColor = false;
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
            this.propertyTabButton3.TabIndex = 1;
            this.propertyTabButton3.Text = "IdIM16";
            this.propertyTabButton3.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton3.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton3.UseVisualStyleBackColor = false;
            // 
            // ptpIM16LiveControl
            // 
            this.ptpIM16LiveControl.Controls.Add(this.splitContainer1);
            this.ptpIM16LiveControl.Name = "ptpIM16LiveControl";
            this.ptpIM16LiveControl.NavFlatButton = this.propertyTabButton3;
            this.ptpIM16LiveControl.NavIconId = null;
            this.ptpIM16LiveControl.NavTextId = "IdIM16";
            this.ptpIM16LiveControl.Padding = new System.Windows.Forms.Padding(8);
            this.ptpIM16LiveControl.Size = new System.Drawing.Size(619, 408);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(8, 8);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.groupBoxIM16LiveControl);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.groupBoxIM16LiveControl2);
            this.splitContainer1.Size = new System.Drawing.Size(603, 392);
            this.splitContainer1.SplitterDistance = 281;
            this.splitContainer1.TabIndex = 2;
            // 
            // groupBoxIM16LiveControl
            // 
            this.groupBoxIM16LiveControl.Controls.Add(this.im16MeteringControl);
            this.groupBoxIM16LiveControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxIM16LiveControl.Location = new System.Drawing.Point(0, 0);
            this.groupBoxIM16LiveControl.Name = "groupBoxIM16LiveControl";
            this.groupBoxIM16LiveControl.Padding = new System.Windows.Forms.Padding(8);
            this.groupBoxIM16LiveControl.Size = new System.Drawing.Size(281, 392);
            this.groupBoxIM16LiveControl.TabIndex = 1;
            this.groupBoxIM16LiveControl.TabStop = false;
            this.groupBoxIM16LiveControl.Text = "IdInputState";
            // 
            // im16MeteringControl
            // 
            this.im16MeteringControl.ChannelColumnLeftAligned = false;
            this.im16MeteringControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.im16MeteringControl.Location = new System.Drawing.Point(8, 22);
            this.im16MeteringControl.Name = "im16MeteringControl";
            this.im16MeteringControl.Size = new System.Drawing.Size(265, 362);
            this.im16MeteringControl.TabIndex = 1;
            // 
            // groupBoxIM16LiveControl2
            // 
            this.groupBoxIM16LiveControl2.Controls.Add(this.im16MeteringControl2);
            this.groupBoxIM16LiveControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxIM16LiveControl2.Location = new System.Drawing.Point(0, 0);
            this.groupBoxIM16LiveControl2.Name = "groupBoxIM16LiveControl2";
            this.groupBoxIM16LiveControl2.Padding = new System.Windows.Forms.Padding(8);
            this.groupBoxIM16LiveControl2.Size = new System.Drawing.Size(318, 392);
            this.groupBoxIM16LiveControl2.TabIndex = 2;
            this.groupBoxIM16LiveControl2.TabStop = false;
            this.groupBoxIM16LiveControl2.Text = "IdOutputState";
            // 
            // im16MeteringControl2
            // 
            this.im16MeteringControl2.ChannelColumnLeftAligned = false;
            this.im16MeteringControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.im16MeteringControl2.Location = new System.Drawing.Point(8, 22);
            this.im16MeteringControl2.Name = "im16MeteringControl2";
            this.im16MeteringControl2.Size = new System.Drawing.Size(302, 362);
            this.im16MeteringControl2.TabIndex = 1;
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
            this.propertyTabButton4.TabIndex = 2;
            this.propertyTabButton4.TabStop = true;
            this.propertyTabButton4.Text = "IdLSI";
            this.propertyTabButton4.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton4.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton4.UseVisualStyleBackColor = false;
            // 
            // ptpLSILiveControl
            // 
            this.ptpLSILiveControl.Controls.Add(this.remoteSystemFaultGroupBox);
            this.ptpLSILiveControl.Controls.Add(this.groupBoxLSIInputsLiveControl);
            this.ptpLSILiveControl.Name = "ptpLSILiveControl";
            this.ptpLSILiveControl.NavFlatButton = this.propertyTabButton4;
            this.ptpLSILiveControl.NavIconId = null;
            this.ptpLSILiveControl.NavTextId = "IdLSI";
            this.ptpLSILiveControl.Padding = new System.Windows.Forms.Padding(8);
            this.ptpLSILiveControl.Size = new System.Drawing.Size(619, 408);
            // 
            // remoteSystemFaultGroupBox
            // 
            this.remoteSystemFaultGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.remoteSystemFaultGroupBox.Controls.Add(this.resetSystemFaultNoteLabel);
            this.remoteSystemFaultGroupBox.Controls.Add(this.resetSystemFaultButton);
            this.remoteSystemFaultGroupBox.Enabled = false;
            this.remoteSystemFaultGroupBox.Location = new System.Drawing.Point(8, 335);
            this.remoteSystemFaultGroupBox.Name = "remoteSystemFaultGroupBox";
            this.remoteSystemFaultGroupBox.Size = new System.Drawing.Size(603, 63);
            this.remoteSystemFaultGroupBox.TabIndex = 2;
            this.remoteSystemFaultGroupBox.TabStop = false;
            this.remoteSystemFaultGroupBox.Text = "IdRemoteSystemFaultReset";
            // 
            // resetSystemFaultNoteLabel
            // 
            this.resetSystemFaultNoteLabel.AutoSize = true;
            this.resetSystemFaultNoteLabel.Location = new System.Drawing.Point(152, 29);
            this.resetSystemFaultNoteLabel.Name = "resetSystemFaultNoteLabel";
            this.resetSystemFaultNoteLabel.Size = new System.Drawing.Size(127, 13);
            this.resetSystemFaultNoteLabel.TabIndex = 1;
            this.resetSystemFaultNoteLabel.Text = "IdResetSystemFaultNote";
            // 
            // resetSystemFaultButton
            // 
            this.resetSystemFaultButton.Location = new System.Drawing.Point(8, 24);
            this.resetSystemFaultButton.Name = "resetSystemFaultButton";
            this.resetSystemFaultButton.Size = new System.Drawing.Size(136, 23);
            this.resetSystemFaultButton.TabIndex = 0;
            this.resetSystemFaultButton.Text = "IdResetSystemFault";
            this.resetSystemFaultButton.UseVisualStyleBackColor = true;
            this.resetSystemFaultButton.Click += new System.EventHandler(this.OnClickResetSystemFault);
            // 
            // groupBoxLSIInputsLiveControl
            // 
            this.groupBoxLSIInputsLiveControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxLSIInputsLiveControl.Controls.Add(this.lsiMeteringControl);
            this.groupBoxLSIInputsLiveControl.Location = new System.Drawing.Point(8, 8);
            this.groupBoxLSIInputsLiveControl.Name = "groupBoxLSIInputsLiveControl";
            this.groupBoxLSIInputsLiveControl.Padding = new System.Windows.Forms.Padding(8);
            this.groupBoxLSIInputsLiveControl.Size = new System.Drawing.Size(603, 327);
            this.groupBoxLSIInputsLiveControl.TabIndex = 1;
            this.groupBoxLSIInputsLiveControl.TabStop = false;
            this.groupBoxLSIInputsLiveControl.Text = "IdInputOutputState";
            // 
            // lsiMeteringControl
            // 
            this.lsiMeteringControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.lsiMeteringControl.ChannelColumnLeftAligned = false;
            this.lsiMeteringControl.Location = new System.Drawing.Point(8, 22);
            this.lsiMeteringControl.Name = "lsiMeteringControl";
            this.lsiMeteringControl.Size = new System.Drawing.Size(587, 297);
            this.lsiMeteringControl.TabIndex = 0;
            // 
            // ptbVirtualInputs
            // 
            this.ptbVirtualInputs.Appearance = System.Windows.Forms.Appearance.Button;
            this.ptbVirtualInputs.BackColor = System.Drawing.Color.Transparent;
            this.ptbVirtualInputs.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.ptbVirtualInputs.FlatAppearance.BorderSize = 0;
            this.ptbVirtualInputs.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.ptbVirtualInputs.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.ptbVirtualInputs.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            this.ptbVirtualInputs.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ptbVirtualInputs.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.ptbVirtualInputs.Location = new System.Drawing.Point(2, 126);
            this.ptbVirtualInputs.Name = "ptbVirtualInputs";
            this.ptbVirtualInputs.Size = new System.Drawing.Size(75, 60);
            this.ptbVirtualInputs.TabIndex = 7;
            this.ptbVirtualInputs.Text = "IdVirtualInputs";
            this.ptbVirtualInputs.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ptbVirtualInputs.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.ptbVirtualInputs.UseVisualStyleBackColor = false;
            // 
            // ptpVirtualInputs
            // 
            this.ptpVirtualInputs.Controls.Add(this.virtualInputsPanel);
            this.ptpVirtualInputs.Name = "ptpVirtualInputs";
            this.ptpVirtualInputs.NavFlatButton = this.ptbVirtualInputs;
            this.ptpVirtualInputs.NavIconId = null;
            this.ptpVirtualInputs.NavTextId = "IdVirtualInputs";
            this.ptpVirtualInputs.Padding = new System.Windows.Forms.Padding(4);
            this.ptpVirtualInputs.Size = new System.Drawing.Size(686, 419);
            // 
            // virtualInputsPanel
            // 
            this.virtualInputsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.virtualInputsPanel.Location = new System.Drawing.Point(4, 4);
            this.virtualInputsPanel.Name = "virtualInputsPanel";
            this.virtualInputsPanel.Size = new System.Drawing.Size(678, 411);
            this.virtualInputsPanel.TabIndex = 0;
            // 
            // connectionTypeGroupBox
            // 
            this.connectionTypeGroupBox.Controls.Add(this.vtpConnectionTypeDropDown);
            this.connectionTypeGroupBox.Controls.Add(this.label2);
            this.connectionTypeGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.connectionTypeGroupBox.Location = new System.Drawing.Point(8, 112);
            this.connectionTypeGroupBox.Name = "connectionTypeGroupBox";
            this.connectionTypeGroupBox.Size = new System.Drawing.Size(1045, 50);
            this.connectionTypeGroupBox.TabIndex = 3;
            this.connectionTypeGroupBox.TabStop = false;
            this.connectionTypeGroupBox.Text = "IdConnectionType";
            // 
            // vtpConnectionTypeDropDown
            // 
            this.vtpConnectionTypeDropDown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.vtpConnectionTypeDropDown.FormattingEnabled = true;
            this.vtpConnectionTypeDropDown.Location = new System.Drawing.Point(190, 20);
            this.vtpConnectionTypeDropDown.Name = "vtpConnectionTypeDropDown";
            this.vtpConnectionTypeDropDown.SelectedPagingStation = null;
            this.vtpConnectionTypeDropDown.Size = new System.Drawing.Size(246, 21);
            this.vtpConnectionTypeDropDown.TabIndex = 4;
            this.vtpConnectionTypeDropDown.SelectedIndexChanged += new System.EventHandler(this.OnVTPConnectionTypeSelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 23);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "IdType";
            // 
            // generalOptionsGroupBox
            // 
            this.generalOptionsGroupBox.Controls.Add(this.poe2FaultTriggersAlarmCheckBox);
            this.generalOptionsGroupBox.Controls.Add(this.poe1FaultTriggersAlarmCheckBox);
            this.generalOptionsGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.generalOptionsGroupBox.Location = new System.Drawing.Point(8, 62);
            this.generalOptionsGroupBox.Name = "generalOptionsGroupBox";
            this.generalOptionsGroupBox.Size = new System.Drawing.Size(1045, 50);
            this.generalOptionsGroupBox.TabIndex = 4;
            this.generalOptionsGroupBox.TabStop = false;
            this.generalOptionsGroupBox.Text = "IdGeneralOptions";
            // 
            // poe2FaultTriggersAlarmCheckBox
            // 
            this.poe2FaultTriggersAlarmCheckBox.AutoSize = true;
            this.poe2FaultTriggersAlarmCheckBox.Location = new System.Drawing.Point(190, 22);
            this.poe2FaultTriggersAlarmCheckBox.Name = "poe2FaultTriggersAlarmCheckBox";
            this.poe2FaultTriggersAlarmCheckBox.Size = new System.Drawing.Size(150, 17);
            this.poe2FaultTriggersAlarmCheckBox.TabIndex = 7;
            this.poe2FaultTriggersAlarmCheckBox.Text = "IdPoE2FaultTriggersAlarm";
            this.poe2FaultTriggersAlarmCheckBox.UseVisualStyleBackColor = true;
            // 
            // poe1FaultTriggersAlarmCheckBox
            // 
            this.poe1FaultTriggersAlarmCheckBox.AutoSize = true;
            this.poe1FaultTriggersAlarmCheckBox.Location = new System.Drawing.Point(9, 22);
            this.poe1FaultTriggersAlarmCheckBox.Name = "poe1FaultTriggersAlarmCheckBox";
            this.poe1FaultTriggersAlarmCheckBox.Size = new System.Drawing.Size(150, 17);
            this.poe1FaultTriggersAlarmCheckBox.TabIndex = 6;
            this.poe1FaultTriggersAlarmCheckBox.Text = "IdPoE1FaultTriggersAlarm";
            this.poe1FaultTriggersAlarmCheckBox.UseVisualStyleBackColor = true;
            // 
            // tcpConnectionGroupBox
            // 
            this.tcpConnectionGroupBox.Controls.Add(this.cbConnection4);
            this.tcpConnectionGroupBox.Controls.Add(this.cbConnection3);
            this.tcpConnectionGroupBox.Controls.Add(this.cbConnection2);
            this.tcpConnectionGroupBox.Controls.Add(this.cbConnection1);
            this.tcpConnectionGroupBox.Controls.Add(this.tcpName4);
            this.tcpConnectionGroupBox.Controls.Add(this.label9);
            this.tcpConnectionGroupBox.Controls.Add(this.tcpName3);
            this.tcpConnectionGroupBox.Controls.Add(this.label6);
            this.tcpConnectionGroupBox.Controls.Add(this.tcpName2);
            this.tcpConnectionGroupBox.Controls.Add(this.label5);
            this.tcpConnectionGroupBox.Controls.Add(this.tcpName1);
            this.tcpConnectionGroupBox.Controls.Add(this.label4);
            this.tcpConnectionGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.tcpConnectionGroupBox.Location = new System.Drawing.Point(8, 270);
            this.tcpConnectionGroupBox.Name = "tcpConnectionGroupBox";
            this.tcpConnectionGroupBox.Size = new System.Drawing.Size(1045, 136);
            this.tcpConnectionGroupBox.TabIndex = 7;
            this.tcpConnectionGroupBox.TabStop = false;
            this.tcpConnectionGroupBox.Text = "IdMonitoredTCPConnections";
            // 
            // cbConnection4
            // 
            this.cbConnection4.AutoSize = true;
            this.cbConnection4.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbConnection4.Location = new System.Drawing.Point(169, 104);
            this.cbConnection4.Name = "cbConnection4";
            this.cbConnection4.Size = new System.Drawing.Size(15, 14);
            this.cbConnection4.TabIndex = 11;
            this.cbConnection4.UseVisualStyleBackColor = true;
            this.cbConnection4.CheckedChanged += new System.EventHandler(this.cbConnection4_CheckedChanged);
            // 
            // cbConnection3
            // 
            this.cbConnection3.AutoSize = true;
            this.cbConnection3.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbConnection3.Location = new System.Drawing.Point(169, 77);
            this.cbConnection3.Name = "cbConnection3";
            this.cbConnection3.Size = new System.Drawing.Size(15, 14);
            this.cbConnection3.TabIndex = 10;
            this.cbConnection3.UseVisualStyleBackColor = true;
            this.cbConnection3.CheckedChanged += new System.EventHandler(this.cbConnection3_CheckedChanged);
            // 
            // cbConnection2
            // 
            this.cbConnection2.AutoSize = true;
            this.cbConnection2.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbConnection2.Location = new System.Drawing.Point(169, 50);
            this.cbConnection2.Name = "cbConnection2";
            this.cbConnection2.Size = new System.Drawing.Size(15, 14);
            this.cbConnection2.TabIndex = 9;
            this.cbConnection2.UseVisualStyleBackColor = true;
            this.cbConnection2.CheckedChanged += new System.EventHandler(this.cbConnection2_CheckedChanged);
            // 
            // cbConnection1
            // 
            this.cbConnection1.AutoSize = true;
            this.cbConnection1.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbConnection1.Location = new System.Drawing.Point(169, 23);
            this.cbConnection1.Name = "cbConnection1";
            this.cbConnection1.Size = new System.Drawing.Size(15, 14);
            this.cbConnection1.TabIndex = 8;
            this.cbConnection1.UseVisualStyleBackColor = true;
            this.cbConnection1.CheckedChanged += new System.EventHandler(this.cbConnection1_CheckedChanged);
            // 
            // tcpName4
            // 
            this.tcpName4.Location = new System.Drawing.Point(190, 101);
            this.tcpName4.MaxLength = 30;
            this.tcpName4.Name = "tcpName4";
            this.tcpName4.Size = new System.Drawing.Size(246, 21);
            this.tcpName4.TabIndex = 7;
            this.tcpName4.TextChanged += new System.EventHandler(this.connectionNames_TextChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 104);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(77, 13);
            this.label9.TabIndex = 6;
            this.label9.Text = "IdConnection4";
            // 
            // tcpName3
            // 
            this.tcpName3.Location = new System.Drawing.Point(190, 74);
            this.tcpName3.MaxLength = 30;
            this.tcpName3.Name = "tcpName3";
            this.tcpName3.Size = new System.Drawing.Size(246, 21);
            this.tcpName3.TabIndex = 5;
            this.tcpName3.TextChanged += new System.EventHandler(this.connectionNames_TextChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 77);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(77, 13);
            this.label6.TabIndex = 4;
            this.label6.Text = "IdConnection3";
            // 
            // tcpName2
            // 
            this.tcpName2.Location = new System.Drawing.Point(190, 47);
            this.tcpName2.MaxLength = 30;
            this.tcpName2.Name = "tcpName2";
            this.tcpName2.Size = new System.Drawing.Size(246, 21);
            this.tcpName2.TabIndex = 3;
            this.tcpName2.TextChanged += new System.EventHandler(this.connectionNames_TextChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 50);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(77, 13);
            this.label5.TabIndex = 2;
            this.label5.Text = "IdConnection2";
            // 
            // tcpName1
            // 
            this.tcpName1.Location = new System.Drawing.Point(190, 20);
            this.tcpName1.MaxLength = 30;
            this.tcpName1.Name = "tcpName1";
            this.tcpName1.Size = new System.Drawing.Size(246, 21);
            this.tcpName1.TabIndex = 1;
            this.tcpName1.TextChanged += new System.EventHandler(this.connectionNames_TextChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 23);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(77, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "IdConnection1";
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
            this.propertyTabButton5.Location = new System.Drawing.Point(146, 2);
            this.propertyTabButton5.Name = "propertyTabButton5";
            this.propertyTabButton5.Size = new System.Drawing.Size(70, 60);
            this.propertyTabButton5.TabIndex = 3;
            this.propertyTabButton5.Text = "IdVirtualInputs";
            this.propertyTabButton5.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton5.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton5.UseVisualStyleBackColor = false;
            // 
            // ptpVirtualInputsLiveControl
            // 
            this.ptpVirtualInputsLiveControl.Controls.Add(this.groupBoxVirtualInputsLiveControl);
            this.ptpVirtualInputsLiveControl.Name = "ptpVirtualInputsLiveControl";
            this.ptpVirtualInputsLiveControl.NavFlatButton = this.propertyTabButton5;
            this.ptpVirtualInputsLiveControl.NavIconId = null;
            this.ptpVirtualInputsLiveControl.NavTextId = "IdVirtualInputs";
            this.ptpVirtualInputsLiveControl.Padding = new System.Windows.Forms.Padding(8);
            this.ptpVirtualInputsLiveControl.Size = new System.Drawing.Size(619, 408);
            // 
            // groupBoxVirtualInputsLiveControl
            // 
            this.groupBoxVirtualInputsLiveControl.Controls.Add(this.virtualInputMeteringControl);
            this.groupBoxVirtualInputsLiveControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxVirtualInputsLiveControl.Location = new System.Drawing.Point(8, 8);
            this.groupBoxVirtualInputsLiveControl.Name = "groupBoxVirtualInputsLiveControl";
            this.groupBoxVirtualInputsLiveControl.Padding = new System.Windows.Forms.Padding(8);
            this.groupBoxVirtualInputsLiveControl.Size = new System.Drawing.Size(603, 392);
            this.groupBoxVirtualInputsLiveControl.TabIndex = 1;
            this.groupBoxVirtualInputsLiveControl.TabStop = false;
            this.groupBoxVirtualInputsLiveControl.Text = "IdInputState";
            // 
            // virtualInputMeteringControl
            // 
            this.virtualInputMeteringControl.ChannelColumnLeftAligned = false;
            this.virtualInputMeteringControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.virtualInputMeteringControl.Location = new System.Drawing.Point(8, 22);
            this.virtualInputMeteringControl.Name = "virtualInputMeteringControl";
            this.virtualInputMeteringControl.Size = new System.Drawing.Size(587, 362);
            this.virtualInputMeteringControl.TabIndex = 0;
            // 
            // ptbGPIO1Indicators
            // 
            this.ptbGPIO1Indicators.Appearance = System.Windows.Forms.Appearance.Button;
            this.ptbGPIO1Indicators.BackColor = System.Drawing.Color.Transparent;
            this.ptbGPIO1Indicators.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.ptbGPIO1Indicators.FlatAppearance.BorderSize = 0;
            this.ptbGPIO1Indicators.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.ptbGPIO1Indicators.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.ptbGPIO1Indicators.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            this.ptbGPIO1Indicators.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ptbGPIO1Indicators.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.ptbGPIO1Indicators.Location = new System.Drawing.Point(2, 188);
            this.ptbGPIO1Indicators.Name = "ptbGPIO1Indicators";
            this.ptbGPIO1Indicators.Size = new System.Drawing.Size(75, 60);
            this.ptbGPIO1Indicators.TabIndex = 8;
            this.ptbGPIO1Indicators.Text = "IdGPIO1Indicators";
            this.ptbGPIO1Indicators.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ptbGPIO1Indicators.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.ptbGPIO1Indicators.UseVisualStyleBackColor = false;
            // 
            // ptpGPIO1IndicatorsPropertyTabPage
            // 
            this.ptpGPIO1IndicatorsPropertyTabPage.Controls.Add(this.gpioIndicatorsGroupBox);
            this.ptpGPIO1IndicatorsPropertyTabPage.Name = "ptpGPIO1IndicatorsPropertyTabPage";
            this.ptpGPIO1IndicatorsPropertyTabPage.NavFlatButton = this.ptbGPIO1Indicators;
            this.ptpGPIO1IndicatorsPropertyTabPage.NavIconId = null;
            this.ptpGPIO1IndicatorsPropertyTabPage.NavTextId = "IdGPIO1Indicators";
            this.ptpGPIO1IndicatorsPropertyTabPage.Padding = new System.Windows.Forms.Padding(8);
            this.ptpGPIO1IndicatorsPropertyTabPage.Size = new System.Drawing.Size(686, 419);
            // 
            // gpioIndicatorsGroupBox
            // 
            this.gpioIndicatorsGroupBox.Controls.Add(this.lsi16eIndicatorMappingGridControl);
            this.gpioIndicatorsGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gpioIndicatorsGroupBox.Location = new System.Drawing.Point(8, 8);
            this.gpioIndicatorsGroupBox.Name = "gpioIndicatorsGroupBox";
            this.gpioIndicatorsGroupBox.Padding = new System.Windows.Forms.Padding(8);
            this.gpioIndicatorsGroupBox.Size = new System.Drawing.Size(670, 403);
            this.gpioIndicatorsGroupBox.TabIndex = 2;
            this.gpioIndicatorsGroupBox.TabStop = false;
            this.gpioIndicatorsGroupBox.Text = "IdGPIO1Indicators";
            // 
            // lsi16eIndicatorMappingGridControl
            // 
            this.lsi16eIndicatorMappingGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lsi16eIndicatorMappingGridControl.Location = new System.Drawing.Point(8, 22);
            this.lsi16eIndicatorMappingGridControl.MainView = this.lsi16eIndicatorMappingGridView;
            this.lsi16eIndicatorMappingGridControl.Name = "lsi16eIndicatorMappingGridControl";
            this.lsi16eIndicatorMappingGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.gpio1RepositoryItemComboBox});
            this.lsi16eIndicatorMappingGridControl.Size = new System.Drawing.Size(654, 373);
            this.lsi16eIndicatorMappingGridControl.TabIndex = 1;
            this.lsi16eIndicatorMappingGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.lsi16eIndicatorMappingGridView});
            // 
            // lsi16eIndicatorMappingGridView
            // 
            this.lsi16eIndicatorMappingGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.channelGridColumn,
            this.deviceAColumn,
            this.deviceBColumn,
            this.deviceCColumn,
            this.deviceDColumn,
            this.deviceEColumn});
            this.lsi16eIndicatorMappingGridView.GridControl = this.lsi16eIndicatorMappingGridControl;
            this.lsi16eIndicatorMappingGridView.Name = "lsi16eIndicatorMappingGridView";
            this.lsi16eIndicatorMappingGridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.lsi16eIndicatorMappingGridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.lsi16eIndicatorMappingGridView.OptionsCustomization.AllowColumnMoving = false;
            this.lsi16eIndicatorMappingGridView.OptionsCustomization.AllowColumnResizing = false;
            this.lsi16eIndicatorMappingGridView.OptionsCustomization.AllowFilter = false;
            this.lsi16eIndicatorMappingGridView.OptionsCustomization.AllowGroup = false;
            this.lsi16eIndicatorMappingGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.lsi16eIndicatorMappingGridView.OptionsCustomization.AllowSort = false;
            this.lsi16eIndicatorMappingGridView.OptionsDetail.AllowZoomDetail = false;
            this.lsi16eIndicatorMappingGridView.OptionsDetail.EnableMasterViewMode = false;
            this.lsi16eIndicatorMappingGridView.OptionsDetail.ShowDetailTabs = false;
            this.lsi16eIndicatorMappingGridView.OptionsFilter.AllowColumnMRUFilterList = false;
            this.lsi16eIndicatorMappingGridView.OptionsFind.AllowFindPanel = false;
            this.lsi16eIndicatorMappingGridView.OptionsMenu.EnableColumnMenu = false;
            this.lsi16eIndicatorMappingGridView.OptionsMenu.EnableFooterMenu = false;
            this.lsi16eIndicatorMappingGridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.lsi16eIndicatorMappingGridView.OptionsMenu.ShowAutoFilterRowItem = false;
            this.lsi16eIndicatorMappingGridView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.lsi16eIndicatorMappingGridView.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.lsi16eIndicatorMappingGridView.OptionsSelection.UseIndicatorForSelection = false;
            this.lsi16eIndicatorMappingGridView.OptionsView.ShowDetailButtons = false;
            this.lsi16eIndicatorMappingGridView.OptionsView.ShowGroupPanel = false;
            this.lsi16eIndicatorMappingGridView.OptionsView.ShowIndicator = false;
            this.lsi16eIndicatorMappingGridView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            // 
            // channelGridColumn
            // 
            this.channelGridColumn.AppearanceCell.Options.UseTextOptions = true;
            this.channelGridColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.channelGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.channelGridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.channelGridColumn.Caption = "IdIndicator";
            this.channelGridColumn.FieldName = "IndicatorChannel";
            this.channelGridColumn.Name = "channelGridColumn";
            this.channelGridColumn.OptionsColumn.AllowEdit = false;
            this.channelGridColumn.OptionsColumn.FixedWidth = true;
            this.channelGridColumn.Visible = true;
            this.channelGridColumn.VisibleIndex = 0;
            // 
            // deviceAColumn
            // 
            this.deviceAColumn.AppearanceCell.Options.UseTextOptions = true;
            this.deviceAColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.deviceAColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.deviceAColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.deviceAColumn.Caption = "IdA";
            this.deviceAColumn.ColumnEdit = this.gpio1RepositoryItemComboBox;
            this.deviceAColumn.FieldName = "DeviceA";
            this.deviceAColumn.Name = "deviceAColumn";
            this.deviceAColumn.Visible = true;
            this.deviceAColumn.VisibleIndex = 1;
            this.deviceAColumn.Width = 190;
            // 
            // gpio1RepositoryItemComboBox
            // 
            this.gpio1RepositoryItemComboBox.AutoHeight = false;
            this.gpio1RepositoryItemComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.gpio1RepositoryItemComboBox.ImmediatePopup = true;
            this.gpio1RepositoryItemComboBox.Name = "gpio1RepositoryItemComboBox";
            this.gpio1RepositoryItemComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.gpio1RepositoryItemComboBox.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.OnGPIO1ComboBoxQueryPopUp);
            this.gpio1RepositoryItemComboBox.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OnGPIO1ComboBoxEditValueChanging);
            this.gpio1RepositoryItemComboBox.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.OnGPIO1ComboxBoxCustomDisplayText);
            // 
            // deviceBColumn
            // 
            this.deviceBColumn.AppearanceCell.Options.UseTextOptions = true;
            this.deviceBColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.deviceBColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.deviceBColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.deviceBColumn.Caption = "IdB";
            this.deviceBColumn.ColumnEdit = this.gpio1RepositoryItemComboBox;
            this.deviceBColumn.FieldName = "DeviceB";
            this.deviceBColumn.Name = "deviceBColumn";
            this.deviceBColumn.Visible = true;
            this.deviceBColumn.VisibleIndex = 2;
            this.deviceBColumn.Width = 190;
            // 
            // deviceCColumn
            // 
            this.deviceCColumn.AppearanceCell.Options.UseTextOptions = true;
            this.deviceCColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.deviceCColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.deviceCColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.deviceCColumn.Caption = "IdC";
            this.deviceCColumn.ColumnEdit = this.gpio1RepositoryItemComboBox;
            this.deviceCColumn.FieldName = "DeviceC";
            this.deviceCColumn.Name = "deviceCColumn";
            this.deviceCColumn.Visible = true;
            this.deviceCColumn.VisibleIndex = 3;
            this.deviceCColumn.Width = 190;
            // 
            // deviceDColumn
            // 
            this.deviceDColumn.AppearanceCell.Options.UseTextOptions = true;
            this.deviceDColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.deviceDColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.deviceDColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.deviceDColumn.Caption = "IdD";
            this.deviceDColumn.ColumnEdit = this.gpio1RepositoryItemComboBox;
            this.deviceDColumn.FieldName = "DeviceD";
            this.deviceDColumn.Name = "deviceDColumn";
            this.deviceDColumn.Visible = true;
            this.deviceDColumn.VisibleIndex = 4;
            this.deviceDColumn.Width = 190;
            // 
            // deviceEColumn
            // 
            this.deviceEColumn.AppearanceCell.Options.UseTextOptions = true;
            this.deviceEColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.deviceEColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.deviceEColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.deviceEColumn.Caption = "IdE";
            this.deviceEColumn.ColumnEdit = this.gpio1RepositoryItemComboBox;
            this.deviceEColumn.FieldName = "DeviceE";
            this.deviceEColumn.Name = "deviceEColumn";
            this.deviceEColumn.Visible = true;
            this.deviceEColumn.VisibleIndex = 5;
            this.deviceEColumn.Width = 196;
            // 
            // resetFaultOptionsGroupBox
            // 
            this.resetFaultOptionsGroupBox.Controls.Add(this.systemFaultResetCheckBox);
            this.resetFaultOptionsGroupBox.Controls.Add(this.cbRemoteSystemFaultReset);
            this.resetFaultOptionsGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.resetFaultOptionsGroupBox.Location = new System.Drawing.Point(8, 491);
            this.resetFaultOptionsGroupBox.Name = "resetFaultOptionsGroupBox";
            this.resetFaultOptionsGroupBox.Size = new System.Drawing.Size(1045, 57);
            this.resetFaultOptionsGroupBox.TabIndex = 8;
            this.resetFaultOptionsGroupBox.TabStop = false;
            this.resetFaultOptionsGroupBox.Text = "IdResetFaultOptions";
            // 
            // systemFaultResetCheckBox
            // 
            this.systemFaultResetCheckBox.AutoSize = true;
            this.systemFaultResetCheckBox.Location = new System.Drawing.Point(206, 23);
            this.systemFaultResetCheckBox.Name = "systemFaultResetCheckBox";
            this.systemFaultResetCheckBox.Size = new System.Drawing.Size(234, 17);
            this.systemFaultResetCheckBox.TabIndex = 1;
            this.systemFaultResetCheckBox.Text = "IdResetOnMasterTriggersResetOnAllSlaves";
            this.systemFaultResetCheckBox.UseVisualStyleBackColor = true;
            // 
            // cbRemoteSystemFaultReset
            // 
            this.cbRemoteSystemFaultReset.AutoSize = true;
            this.cbRemoteSystemFaultReset.Location = new System.Drawing.Point(8, 23);
            this.cbRemoteSystemFaultReset.Name = "cbRemoteSystemFaultReset";
            this.cbRemoteSystemFaultReset.Size = new System.Drawing.Size(192, 17);
            this.cbRemoteSystemFaultReset.TabIndex = 0;
            this.cbRemoteSystemFaultReset.Text = "IdEnableRemoteSystemFaultReset";
            this.cbRemoteSystemFaultReset.UseVisualStyleBackColor = true;            
            // 
            // LSIPropertyDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(1166, 733);
            this.helpProvider.SetHelpKeyword(this, "Place Holder");
            this.helpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.KeywordIndex);
            this.Name = "LSIPropertyDialog";
            this.helpProvider.SetShowHelp(this, true);
            this.tabLiveControl.ResumeLayout(false);
            this.liveControlPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.propertyTabPage1.ResumeLayout(false);
            this.ipConfigurationGroupBox.ResumeLayout(false);
            this.ipConfigurationGroupBox.PerformLayout();
            this.adjacentPagingStationGroupBox.ResumeLayout(false);
            this.adjacentPagingStationGroupBox.PerformLayout();
            this.ptpEmergencyInputZones.ResumeLayout(false);
            this.im16ConfigGroupBox.ResumeLayout(false);
            this.vtpSecurityGroupBox.ResumeLayout(false);
            this.vtpSecurityGroupBox.PerformLayout();
            this.ptpIM16LiveControl.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.groupBoxIM16LiveControl.ResumeLayout(false);
            this.groupBoxIM16LiveControl2.ResumeLayout(false);
            this.ptpLSILiveControl.ResumeLayout(false);
            this.remoteSystemFaultGroupBox.ResumeLayout(false);
            this.remoteSystemFaultGroupBox.PerformLayout();
            this.groupBoxLSIInputsLiveControl.ResumeLayout(false);
            this.ptpVirtualInputs.ResumeLayout(false);
            this.connectionTypeGroupBox.ResumeLayout(false);
            this.connectionTypeGroupBox.PerformLayout();
            this.generalOptionsGroupBox.ResumeLayout(false);
            this.generalOptionsGroupBox.PerformLayout();
            this.tcpConnectionGroupBox.ResumeLayout(false);
            this.tcpConnectionGroupBox.PerformLayout();
            this.ptpVirtualInputsLiveControl.ResumeLayout(false);
            this.groupBoxVirtualInputsLiveControl.ResumeLayout(false);
            this.ptpGPIO1IndicatorsPropertyTabPage.ResumeLayout(false);
            this.gpioIndicatorsGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lsi16eIndicatorMappingGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lsi16eIndicatorMappingGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gpio1RepositoryItemComboBox)).EndInit();
            this.resetFaultOptionsGroupBox.ResumeLayout(false);
            this.resetFaultOptionsGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
