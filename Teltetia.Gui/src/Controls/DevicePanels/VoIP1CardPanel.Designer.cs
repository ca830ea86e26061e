namespace Teltetia.Gui.Controls.DevicePanels
{
    partial class VoIP1CardPanel
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.networkGeneralGroupBox = new System.Windows.Forms.GroupBox();
            this.vlanIdSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.secondaryDnsAddressControl = new Teltetia.Win32Controls.IPAddressControl();
            this.label4 = new System.Windows.Forms.Label();
            this.primaryDnsAddressControl = new Teltetia.Win32Controls.IPAddressControl();
            this.label5 = new System.Windows.Forms.Label();
            this.gatewayAddressControl = new Teltetia.Win32Controls.IPAddressControl();
            this.label6 = new System.Windows.Forms.Label();
            this.netMaskAddressControl = new Teltetia.Win32Controls.IPAddressControl();
            this.label7 = new System.Windows.Forms.Label();
            this.ipAddressControl = new Teltetia.Win32Controls.IPAddressControl();
            this.domainTextBox = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.dhcpComboBox = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.vlanEnableComboBox = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.networkdTimeGroupBox = new System.Windows.Forms.GroupBox();
            this.label25 = new System.Windows.Forms.Label();
            this.timeZoneComboBox = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.timeSyncIntervalComboBox = new System.Windows.Forms.ComboBox();
            this.label23 = new System.Windows.Forms.Label();
            this.dayLightSavingComboBox = new System.Windows.Forms.ComboBox();
            this.label51 = new System.Windows.Forms.Label();
            this.sntpAddressTextBox = new System.Windows.Forms.TextBox();
            this.label84 = new System.Windows.Forms.Label();
            this.timeSyncModeComboBox = new System.Windows.Forms.ComboBox();
            this.label85 = new System.Windows.Forms.Label();
            this.advancedOptionsButton = new System.Windows.Forms.Button();
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.layoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.networkGeneralLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.networkTimeLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.panel = new System.Windows.Forms.Panel();
            this.networkGeneralGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.vlanIdSpinEdit.Properties)).BeginInit();
            this.networkdTimeGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.networkGeneralLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.networkTimeLayoutControlItem)).BeginInit();
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // disabledPanel
            // 
            this.disabledPanel.Size = new System.Drawing.Size(826, 309);
            // 
            // networkGeneralGroupBox
            // 
            this.networkGeneralGroupBox.Controls.Add(this.vlanIdSpinEdit);
            this.networkGeneralGroupBox.Controls.Add(this.label3);
            this.networkGeneralGroupBox.Controls.Add(this.secondaryDnsAddressControl);
            this.networkGeneralGroupBox.Controls.Add(this.label4);
            this.networkGeneralGroupBox.Controls.Add(this.primaryDnsAddressControl);
            this.networkGeneralGroupBox.Controls.Add(this.label5);
            this.networkGeneralGroupBox.Controls.Add(this.gatewayAddressControl);
            this.networkGeneralGroupBox.Controls.Add(this.label6);
            this.networkGeneralGroupBox.Controls.Add(this.netMaskAddressControl);
            this.networkGeneralGroupBox.Controls.Add(this.label7);
            this.networkGeneralGroupBox.Controls.Add(this.ipAddressControl);
            this.networkGeneralGroupBox.Controls.Add(this.domainTextBox);
            this.networkGeneralGroupBox.Controls.Add(this.label8);
            this.networkGeneralGroupBox.Controls.Add(this.dhcpComboBox);
            this.networkGeneralGroupBox.Controls.Add(this.label9);
            this.networkGeneralGroupBox.Controls.Add(this.label10);
            this.networkGeneralGroupBox.Controls.Add(this.vlanEnableComboBox);
            this.networkGeneralGroupBox.Controls.Add(this.label11);
            this.networkGeneralGroupBox.Location = new System.Drawing.Point(0, 0);
            this.networkGeneralGroupBox.Name = "networkGeneralGroupBox";
            this.networkGeneralGroupBox.Size = new System.Drawing.Size(262, 264);
            this.networkGeneralGroupBox.TabIndex = 34;
            this.networkGeneralGroupBox.TabStop = false;
            this.networkGeneralGroupBox.Text = "IdNetworkGeneral";
            // 
            // vlanIdSpinEdit
            // 
            this.vlanIdSpinEdit.EditValue = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.vlanIdSpinEdit.Location = new System.Drawing.Point(98, 47);
            this.vlanIdSpinEdit.Name = "vlanIdSpinEdit";
            this.vlanIdSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.vlanIdSpinEdit.Properties.IsFloatValue = false;
            this.vlanIdSpinEdit.Properties.Mask.EditMask = "d";
            this.vlanIdSpinEdit.Properties.MaxValue = new decimal(new int[] {
            4094,
            0,
            0,
            0});
            this.vlanIdSpinEdit.Size = new System.Drawing.Size(150, 20);
            this.vlanIdSpinEdit.TabIndex = 3;
            this.vlanIdSpinEdit.ValueChanged += new System.EventHandler(this.OnVoIPCardOptionValueChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 234);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(90, 13);
            this.label3.TabIndex = 16;
            this.label3.Text = "IdSecondaryDNS";
            // 
            // secondaryDnsAddressControl
            // 
            this.secondaryDnsAddressControl.AllowInternalTab = false;
            this.secondaryDnsAddressControl.AutoHeight = true;
            this.secondaryDnsAddressControl.BackColor = System.Drawing.SystemColors.Window;
            this.secondaryDnsAddressControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.secondaryDnsAddressControl.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.secondaryDnsAddressControl.Location = new System.Drawing.Point(98, 230);
            this.secondaryDnsAddressControl.MinimumSize = new System.Drawing.Size(87, 20);
            this.secondaryDnsAddressControl.Name = "secondaryDnsAddressControl";
            this.secondaryDnsAddressControl.ReadOnly = false;
            this.secondaryDnsAddressControl.Size = new System.Drawing.Size(90, 20);
            this.secondaryDnsAddressControl.TabIndex = 17;
            this.secondaryDnsAddressControl.Text = "0.0.0.0";
            this.secondaryDnsAddressControl.FieldChangedEvent += new System.EventHandler<Teltetia.Win32Controls.FieldChangedEventArgs>(this.OnIPAddressControlFieldChangedEvent);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 208);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(73, 13);
            this.label4.TabIndex = 14;
            this.label4.Text = "IdPrimaryDNS";
            // 
            // primaryDnsAddressControl
            // 
            this.primaryDnsAddressControl.AllowInternalTab = false;
            this.primaryDnsAddressControl.AutoHeight = true;
            this.primaryDnsAddressControl.BackColor = System.Drawing.SystemColors.Window;
            this.primaryDnsAddressControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.primaryDnsAddressControl.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.primaryDnsAddressControl.Location = new System.Drawing.Point(98, 204);
            this.primaryDnsAddressControl.MinimumSize = new System.Drawing.Size(87, 20);
            this.primaryDnsAddressControl.Name = "primaryDnsAddressControl";
            this.primaryDnsAddressControl.ReadOnly = false;
            this.primaryDnsAddressControl.Size = new System.Drawing.Size(90, 20);
            this.primaryDnsAddressControl.TabIndex = 15;
            this.primaryDnsAddressControl.Text = "0.0.0.0";
            this.primaryDnsAddressControl.FieldChangedEvent += new System.EventHandler<Teltetia.Win32Controls.FieldChangedEventArgs>(this.OnIPAddressControlFieldChangedEvent);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(8, 182);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(58, 13);
            this.label5.TabIndex = 12;
            this.label5.Text = "IdGateway";
            // 
            // gatewayAddressControl
            // 
            this.gatewayAddressControl.AllowInternalTab = false;
            this.gatewayAddressControl.AutoHeight = true;
            this.gatewayAddressControl.BackColor = System.Drawing.SystemColors.Window;
            this.gatewayAddressControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.gatewayAddressControl.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.gatewayAddressControl.Location = new System.Drawing.Point(98, 178);
            this.gatewayAddressControl.MinimumSize = new System.Drawing.Size(87, 20);
            this.gatewayAddressControl.Name = "gatewayAddressControl";
            this.gatewayAddressControl.ReadOnly = false;
            this.gatewayAddressControl.Size = new System.Drawing.Size(90, 20);
            this.gatewayAddressControl.TabIndex = 13;
            this.gatewayAddressControl.Text = "0.0.0.0";
            this.gatewayAddressControl.FieldChangedEvent += new System.EventHandler<Teltetia.Win32Controls.FieldChangedEventArgs>(this.OnIPAddressControlFieldChangedEvent);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(8, 156);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(76, 13);
            this.label6.TabIndex = 10;
            this.label6.Text = "IdSubnetMask";
            // 
            // netMaskAddressControl
            // 
            this.netMaskAddressControl.AllowInternalTab = false;
            this.netMaskAddressControl.AutoHeight = true;
            this.netMaskAddressControl.BackColor = System.Drawing.SystemColors.Window;
            this.netMaskAddressControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.netMaskAddressControl.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.netMaskAddressControl.Location = new System.Drawing.Point(98, 152);
            this.netMaskAddressControl.MinimumSize = new System.Drawing.Size(87, 20);
            this.netMaskAddressControl.Name = "netMaskAddressControl";
            this.netMaskAddressControl.ReadOnly = false;
            this.netMaskAddressControl.Size = new System.Drawing.Size(90, 20);
            this.netMaskAddressControl.TabIndex = 11;
            this.netMaskAddressControl.Text = "0.0.0.0";
            this.netMaskAddressControl.FieldChangedEvent += new System.EventHandler<Teltetia.Win32Controls.FieldChangedEventArgs>(this.OnIPAddressControlFieldChangedEvent);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(8, 130);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(64, 13);
            this.label7.TabIndex = 8;
            this.label7.Text = "IdIPAddress";
            // 
            // ipAddressControl
            // 
            this.ipAddressControl.AllowInternalTab = false;
            this.ipAddressControl.AutoHeight = true;
            this.ipAddressControl.BackColor = System.Drawing.SystemColors.Window;
            this.ipAddressControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ipAddressControl.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.ipAddressControl.Location = new System.Drawing.Point(98, 126);
            this.ipAddressControl.MinimumSize = new System.Drawing.Size(87, 20);
            this.ipAddressControl.Name = "ipAddressControl";
            this.ipAddressControl.ReadOnly = false;
            this.ipAddressControl.Size = new System.Drawing.Size(90, 20);
            this.ipAddressControl.TabIndex = 9;
            this.ipAddressControl.Text = "0.0.0.0";
            this.ipAddressControl.FieldChangedEvent += new System.EventHandler<Teltetia.Win32Controls.FieldChangedEventArgs>(this.OnIPAddressControlFieldChangedEvent);
            // 
            // domainTextBox
            // 
            this.domainTextBox.Location = new System.Drawing.Point(98, 100);
            this.domainTextBox.Name = "domainTextBox";
            this.domainTextBox.Size = new System.Drawing.Size(150, 20);
            this.domainTextBox.TabIndex = 7;
            this.domainTextBox.TextChanged += new System.EventHandler(this.OnVoIPCardOptionValueChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(8, 104);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(52, 13);
            this.label8.TabIndex = 6;
            this.label8.Text = "IdDomain";
            // 
            // dhcpComboBox
            // 
            this.dhcpComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dhcpComboBox.FormattingEnabled = true;
            this.dhcpComboBox.Location = new System.Drawing.Point(98, 73);
            this.dhcpComboBox.Name = "dhcpComboBox";
            this.dhcpComboBox.Size = new System.Drawing.Size(150, 21);
            this.dhcpComboBox.TabIndex = 5;
            this.dhcpComboBox.SelectedIndexChanged += new System.EventHandler(this.OnDhcpEnableChanging);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(8, 77);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(46, 13);
            this.label9.TabIndex = 4;
            this.label9.Text = "IdDHCP";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(8, 51);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(55, 13);
            this.label10.TabIndex = 2;
            this.label10.Text = "IdVLANID";
            // 
            // vlanEnableComboBox
            // 
            this.vlanEnableComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.vlanEnableComboBox.FormattingEnabled = true;
            this.vlanEnableComboBox.Location = new System.Drawing.Point(98, 20);
            this.vlanEnableComboBox.Name = "vlanEnableComboBox";
            this.vlanEnableComboBox.Size = new System.Drawing.Size(150, 21);
            this.vlanEnableComboBox.TabIndex = 1;
            this.vlanEnableComboBox.SelectedIndexChanged += new System.EventHandler(this.OnVLanEnableChanging);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(8, 24);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(44, 13);
            this.label11.TabIndex = 0;
            this.label11.Text = "IdVLAN";
            // 
            // networkdTimeGroupBox
            // 
            this.networkdTimeGroupBox.Controls.Add(this.label25);
            this.networkdTimeGroupBox.Controls.Add(this.timeZoneComboBox);
            this.networkdTimeGroupBox.Controls.Add(this.label12);
            this.networkdTimeGroupBox.Controls.Add(this.timeSyncIntervalComboBox);
            this.networkdTimeGroupBox.Controls.Add(this.label23);
            this.networkdTimeGroupBox.Controls.Add(this.dayLightSavingComboBox);
            this.networkdTimeGroupBox.Controls.Add(this.label51);
            this.networkdTimeGroupBox.Controls.Add(this.sntpAddressTextBox);
            this.networkdTimeGroupBox.Controls.Add(this.label84);
            this.networkdTimeGroupBox.Controls.Add(this.timeSyncModeComboBox);
            this.networkdTimeGroupBox.Controls.Add(this.label85);
            this.networkdTimeGroupBox.Location = new System.Drawing.Point(270, 0);
            this.networkdTimeGroupBox.Name = "networkdTimeGroupBox";
            this.networkdTimeGroupBox.Size = new System.Drawing.Size(556, 264);
            this.networkdTimeGroupBox.TabIndex = 35;
            this.networkdTimeGroupBox.TabStop = false;
            this.networkdTimeGroupBox.Text = "IdNetworkTime";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(316, 104);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(58, 13);
            this.label25.TabIndex = 8;
            this.label25.Text = "IdSeconds";
            // 
            // timeZoneComboBox
            // 
            this.timeZoneComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.timeZoneComboBox.FormattingEnabled = true;
            this.timeZoneComboBox.Location = new System.Drawing.Point(160, 127);
            this.timeZoneComboBox.Name = "timeZoneComboBox";
            this.timeZoneComboBox.Size = new System.Drawing.Size(360, 21);
            this.timeZoneComboBox.TabIndex = 10;
            this.timeZoneComboBox.SelectedIndexChanged += new System.EventHandler(this.OnVoIPCardOptionValueChanged);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(8, 131);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(64, 13);
            this.label12.TabIndex = 9;
            this.label12.Text = "IdTimeZone";
            // 
            // timeSyncIntervalComboBox
            // 
            this.timeSyncIntervalComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.timeSyncIntervalComboBox.FormattingEnabled = true;
            this.timeSyncIntervalComboBox.Location = new System.Drawing.Point(160, 100);
            this.timeSyncIntervalComboBox.Name = "timeSyncIntervalComboBox";
            this.timeSyncIntervalComboBox.Size = new System.Drawing.Size(150, 21);
            this.timeSyncIntervalComboBox.TabIndex = 7;
            this.timeSyncIntervalComboBox.SelectedIndexChanged += new System.EventHandler(this.OnVoIPCardOptionValueChanged);
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(8, 104);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(149, 13);
            this.label23.TabIndex = 6;
            this.label23.Text = "IdTimeSynchronisationInterval";
            // 
            // dayLightSavingComboBox
            // 
            this.dayLightSavingComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dayLightSavingComboBox.FormattingEnabled = true;
            this.dayLightSavingComboBox.Location = new System.Drawing.Point(160, 73);
            this.dayLightSavingComboBox.Name = "dayLightSavingComboBox";
            this.dayLightSavingComboBox.Size = new System.Drawing.Size(150, 21);
            this.dayLightSavingComboBox.TabIndex = 5;
            this.dayLightSavingComboBox.SelectedIndexChanged += new System.EventHandler(this.OnVoIPCardOptionValueChanged);
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Location = new System.Drawing.Point(8, 77);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(114, 13);
            this.label51.TabIndex = 4;
            this.label51.Text = "IdDayLightSavingTime";
            // 
            // sntpAddressTextBox
            // 
            this.sntpAddressTextBox.Location = new System.Drawing.Point(160, 47);
            this.sntpAddressTextBox.Name = "sntpAddressTextBox";
            this.sntpAddressTextBox.Size = new System.Drawing.Size(150, 20);
            this.sntpAddressTextBox.TabIndex = 3;
            this.sntpAddressTextBox.TextChanged += new System.EventHandler(this.OnVoIPCardOptionValueChanged);
            // 
            // label84
            // 
            this.label84.AutoSize = true;
            this.label84.Location = new System.Drawing.Point(8, 51);
            this.label84.Name = "label84";
            this.label84.Size = new System.Drawing.Size(83, 13);
            this.label84.TabIndex = 2;
            this.label84.Text = "IdSNTPAddress";
            // 
            // timeSyncModeComboBox
            // 
            this.timeSyncModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.timeSyncModeComboBox.FormattingEnabled = true;
            this.timeSyncModeComboBox.Location = new System.Drawing.Point(160, 20);
            this.timeSyncModeComboBox.Name = "timeSyncModeComboBox";
            this.timeSyncModeComboBox.Size = new System.Drawing.Size(150, 21);
            this.timeSyncModeComboBox.TabIndex = 1;
            this.timeSyncModeComboBox.SelectedIndexChanged += new System.EventHandler(this.OnTimeSyncModeChanging);
            // 
            // label85
            // 
            this.label85.AutoSize = true;
            this.label85.Location = new System.Drawing.Point(8, 24);
            this.label85.Name = "label85";
            this.label85.Size = new System.Drawing.Size(141, 13);
            this.label85.TabIndex = 0;
            this.label85.Text = "IdTimeSynchronisationMode";
            // 
            // advancedOptionsButton
            // 
            this.advancedOptionsButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.advancedOptionsButton.Location = new System.Drawing.Point(664, 6);
            this.advancedOptionsButton.Name = "advancedOptionsButton";
            this.advancedOptionsButton.Size = new System.Drawing.Size(162, 23);
            this.advancedOptionsButton.TabIndex = 0;
            this.advancedOptionsButton.Text = "IdAdvancedVoIPCardOptions";
            this.advancedOptionsButton.UseVisualStyleBackColor = true;
            this.advancedOptionsButton.Click += new System.EventHandler(this.OnAdvancedCardOptionsButtonClicked);
            // 
            // layoutControl
            // 
            this.layoutControl.AutoScroll = false;
            this.layoutControl.Controls.Add(this.networkdTimeGroupBox);
            this.layoutControl.Controls.Add(this.networkGeneralGroupBox);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.layoutControl.Location = new System.Drawing.Point(0, 0);
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.OptionsFocus.EnableAutoTabOrder = false;
            this.layoutControl.Root = this.layoutControlGroup;
            this.layoutControl.Size = new System.Drawing.Size(826, 264);
            this.layoutControl.TabIndex = 37;
            this.layoutControl.Text = "layoutControl1";
            // 
            // layoutControlGroup
            // 
            this.layoutControlGroup.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup.DefaultLayoutType = DevExpress.XtraLayout.Utils.LayoutType.Horizontal;
            this.layoutControlGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup.GroupBordersVisible = false;
            this.layoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.networkGeneralLayoutControlItem,
            this.networkTimeLayoutControlItem});
            this.layoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup.Name = "layoutControlGroup";
            this.layoutControlGroup.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup.Size = new System.Drawing.Size(826, 264);
            this.layoutControlGroup.Text = "layoutControlGroup";
            this.layoutControlGroup.TextVisible = false;
            // 
            // networkGeneralLayoutControlItem
            // 
            this.networkGeneralLayoutControlItem.Control = this.networkGeneralGroupBox;
            this.networkGeneralLayoutControlItem.CustomizationFormText = "layoutControlItem1";
            this.networkGeneralLayoutControlItem.Location = new System.Drawing.Point(0, 0);
            this.networkGeneralLayoutControlItem.MaxSize = new System.Drawing.Size(262, 264);
            this.networkGeneralLayoutControlItem.MinSize = new System.Drawing.Size(262, 264);
            this.networkGeneralLayoutControlItem.Name = "networkGeneralLayoutControlItem";
            this.networkGeneralLayoutControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.networkGeneralLayoutControlItem.Size = new System.Drawing.Size(262, 264);
            this.networkGeneralLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.networkGeneralLayoutControlItem.Text = "networkGeneralLayoutControlItem";
            this.networkGeneralLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.networkGeneralLayoutControlItem.TextToControlDistance = 0;
            this.networkGeneralLayoutControlItem.TextVisible = false;
            // 
            // networkTimeLayoutControlItem
            // 
            this.networkTimeLayoutControlItem.Control = this.networkdTimeGroupBox;
            this.networkTimeLayoutControlItem.CustomizationFormText = "layoutControlItem2";
            this.networkTimeLayoutControlItem.Location = new System.Drawing.Point(262, 0);
            this.networkTimeLayoutControlItem.Name = "networkTimeLayoutControlItem";
            this.networkTimeLayoutControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(8, 0, 0, 0);
            this.networkTimeLayoutControlItem.Size = new System.Drawing.Size(564, 264);
            this.networkTimeLayoutControlItem.Text = "networkTimeLayoutControlItem";
            this.networkTimeLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.networkTimeLayoutControlItem.TextToControlDistance = 0;
            this.networkTimeLayoutControlItem.TextVisible = false;
            // 
            // panel
            // 
            this.panel.Controls.Add(this.advancedOptionsButton);
            this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel.Location = new System.Drawing.Point(0, 264);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(826, 45);
            this.panel.TabIndex = 38;
            // 
            // VoIP1CardPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.panel);
            this.Controls.Add(this.layoutControl);
            this.Name = "VoIP1CardPanel";
            this.Size = new System.Drawing.Size(826, 309);
            this.Controls.SetChildIndex(this.disabledPanel, 0);
            this.Controls.SetChildIndex(this.layoutControl, 0);
            this.Controls.SetChildIndex(this.panel, 0);
            this.networkGeneralGroupBox.ResumeLayout(false);
            this.networkGeneralGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.vlanIdSpinEdit.Properties)).EndInit();
            this.networkdTimeGroupBox.ResumeLayout(false);
            this.networkdTimeGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.networkGeneralLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.networkTimeLayoutControlItem)).EndInit();
            this.panel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        private System.Windows.Forms.GroupBox networkGeneralGroupBox;
        private System.Windows.Forms.Label label3;
        private Teltetia.Win32Controls.IPAddressControl secondaryDnsAddressControl;
        private System.Windows.Forms.Label label4;
        private Teltetia.Win32Controls.IPAddressControl primaryDnsAddressControl;
        private System.Windows.Forms.Label label5;
        private Teltetia.Win32Controls.IPAddressControl gatewayAddressControl;
        private System.Windows.Forms.Label label6;
        private Teltetia.Win32Controls.IPAddressControl netMaskAddressControl;
        private System.Windows.Forms.Label label7;
        private Teltetia.Win32Controls.IPAddressControl ipAddressControl;
        private System.Windows.Forms.TextBox domainTextBox;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox dhcpComboBox;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox vlanEnableComboBox;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.GroupBox networkdTimeGroupBox;
        private System.Windows.Forms.ComboBox timeZoneComboBox;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ComboBox timeSyncIntervalComboBox;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.ComboBox dayLightSavingComboBox;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.TextBox sntpAddressTextBox;
        private System.Windows.Forms.Label label84;
        private System.Windows.Forms.ComboBox timeSyncModeComboBox;
        private System.Windows.Forms.Label label85;
        private System.Windows.Forms.Button advancedOptionsButton;
        private DevExpress.XtraLayout.LayoutControl layoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup;
        private DevExpress.XtraLayout.LayoutControlItem networkGeneralLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem networkTimeLayoutControlItem;
        private System.Windows.Forms.Panel panel;
        private DevExpress.XtraEditors.SpinEdit vlanIdSpinEdit;
        private System.Windows.Forms.Label label25;
    }
}
