namespace Teltetia.Gui.Dialogs
{
    partial class VoIP1LineAdvancedOptionsDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.xtraTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPageGeneral = new DevExpress.XtraTab.XtraTabPage();
            this.callFeaturesGroupBox = new System.Windows.Forms.GroupBox();
            this.useOneAudioCheckBox = new System.Windows.Forms.CheckBox();
            this.callerIdCheckBox = new System.Windows.Forms.CheckBox();
            this.xtraTabPageProtocol = new DevExpress.XtraTab.XtraTabPage();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tcpAdvancedGroupBox = new System.Windows.Forms.GroupBox();
            this.fastRetransmitCheckBox = new System.Windows.Forms.CheckBox();
            this.sendSackCheckBox = new System.Windows.Forms.CheckBox();
            this.permitSackCheckBox = new System.Windows.Forms.CheckBox();
            this.usePeerMssCheckBox = new System.Windows.Forms.CheckBox();
            this.rttAlgorithmCheckBox = new System.Windows.Forms.CheckBox();
            this.pawCheckBox = new System.Windows.Forms.CheckBox();
            this.provideTimeStampCheckBox = new System.Windows.Forms.CheckBox();
            this.noDelayCheckBox = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rtpGroupBox = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.rtpPortEndSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.rtpPortStartSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.encodingRateComboBox = new System.Windows.Forms.ComboBox();
            this.label17 = new System.Windows.Forms.Label();
            this.srtpComboBox = new System.Windows.Forms.ComboBox();
            this.label16 = new System.Windows.Forms.Label();
            this.staticRtpPortComboBox = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.xtraTabPageQos = new DevExpress.XtraTab.XtraTabPage();
            this.panel3 = new System.Windows.Forms.Panel();
            this.layer3TosGroupBox = new System.Windows.Forms.GroupBox();
            this.callControlMinCostComboBox = new System.Windows.Forms.ComboBox();
            this.label31 = new System.Windows.Forms.Label();
            this.callControlMaxReliabilityComboBox = new System.Windows.Forms.ComboBox();
            this.label30 = new System.Windows.Forms.Label();
            this.callControlMaxThroughputComboBox = new System.Windows.Forms.ComboBox();
            this.label29 = new System.Windows.Forms.Label();
            this.callControlMinDelayComboBox = new System.Windows.Forms.ComboBox();
            this.label28 = new System.Windows.Forms.Label();
            this.callControlPrecedenceSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.label27 = new System.Windows.Forms.Label();
            this.rtpMinCostComboBox = new System.Windows.Forms.ComboBox();
            this.label26 = new System.Windows.Forms.Label();
            this.rtpMaxReliabilityComboBox = new System.Windows.Forms.ComboBox();
            this.label25 = new System.Windows.Forms.Label();
            this.rtpMaxThroughputComboBox = new System.Windows.Forms.ComboBox();
            this.label24 = new System.Windows.Forms.Label();
            this.rtpMinDelayComboBox = new System.Windows.Forms.ComboBox();
            this.label23 = new System.Windows.Forms.Label();
            this.rtpPrecedenceSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.label22 = new System.Windows.Forms.Label();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.layer2GroupBox = new System.Windows.Forms.GroupBox();
            this.callControlPrioritySpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.label19 = new System.Windows.Forms.Label();
            this.rtpPrioritySpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.label18 = new System.Windows.Forms.Label();
            this.layer3DiffServGroupBox = new System.Windows.Forms.GroupBox();
            this.callControlTrafficComboBox = new System.Windows.Forms.ComboBox();
            this.rtpTrafficComboBox = new System.Windows.Forms.ComboBox();
            this.label20 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.xtraTabPageNAT = new DevExpress.XtraTab.XtraTabPage();
            this.layoutControl2 = new DevExpress.XtraLayout.LayoutControl();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.keepAliveIntervalSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.label33 = new System.Windows.Forms.Label();
            this.keepAliveModeComboBox = new System.Windows.Forms.ComboBox();
            this.label32 = new System.Windows.Forms.Label();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.stunServerPortSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.label39 = new System.Windows.Forms.Label();
            this.stunServerAddressTextBox = new System.Windows.Forms.TextBox();
            this.label40 = new System.Windows.Forms.Label();
            this.stunUseComboBox = new System.Windows.Forms.ComboBox();
            this.label41 = new System.Windows.Forms.Label();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.natSignallingPortSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.natRtpPortSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.natPublicAddressControl = new Teltetia.Win32Controls.IPAddressControl();
            this.label37 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.natStaticUseComboBox = new System.Windows.Forms.ComboBox();
            this.label35 = new System.Windows.Forms.Label();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.dialogButtons1 = new Teltetia.Gui.Controls.DialogButtons();
            this.panel4 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).BeginInit();
            this.xtraTabControl.SuspendLayout();
            this.xtraTabPageGeneral.SuspendLayout();
            this.callFeaturesGroupBox.SuspendLayout();
            this.xtraTabPageProtocol.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tcpAdvancedGroupBox.SuspendLayout();
            this.panel1.SuspendLayout();
            this.rtpGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rtpPortEndSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rtpPortStartSpinEdit.Properties)).BeginInit();
            this.xtraTabPageQos.SuspendLayout();
            this.panel3.SuspendLayout();
            this.layer3TosGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.callControlPrecedenceSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rtpPrecedenceSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            this.layer2GroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.callControlPrioritySpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rtpPrioritySpinEdit.Properties)).BeginInit();
            this.layer3DiffServGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            this.xtraTabPageNAT.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl2)).BeginInit();
            this.layoutControl2.SuspendLayout();
            this.groupBox7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.keepAliveIntervalSpinEdit.Properties)).BeginInit();
            this.groupBox9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.stunServerPortSpinEdit.Properties)).BeginInit();
            this.groupBox8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.natSignallingPortSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.natRtpPortSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // xtraTabControl
            // 
            this.xtraTabControl.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.xtraTabControl.Appearance.Options.UseBackColor = true;
            this.xtraTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl.Location = new System.Drawing.Point(8, 8);
            this.xtraTabControl.Name = "xtraTabControl";
            this.xtraTabControl.SelectedTabPage = this.xtraTabPageGeneral;
            this.xtraTabControl.Size = new System.Drawing.Size(624, 380);
            this.xtraTabControl.TabIndex = 0;
            this.xtraTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPageGeneral,
            this.xtraTabPageProtocol,
            this.xtraTabPageQos,
            this.xtraTabPageNAT});
            // 
            // xtraTabPageGeneral
            // 
            this.xtraTabPageGeneral.Controls.Add(this.callFeaturesGroupBox);
            this.xtraTabPageGeneral.Name = "xtraTabPageGeneral";
            this.xtraTabPageGeneral.Padding = new System.Windows.Forms.Padding(8, 4, 8, 8);
            this.xtraTabPageGeneral.Size = new System.Drawing.Size(616, 352);
            this.xtraTabPageGeneral.Text = "IdGeneral";
            // 
            // callFeaturesGroupBox
            // 
            this.callFeaturesGroupBox.Controls.Add(this.useOneAudioCheckBox);
            this.callFeaturesGroupBox.Controls.Add(this.callerIdCheckBox);
            this.callFeaturesGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.callFeaturesGroupBox.Location = new System.Drawing.Point(8, 4);
            this.callFeaturesGroupBox.Name = "callFeaturesGroupBox";
            this.callFeaturesGroupBox.Size = new System.Drawing.Size(600, 71);
            this.callFeaturesGroupBox.TabIndex = 3;
            this.callFeaturesGroupBox.TabStop = false;
            this.callFeaturesGroupBox.Text = "IdCallFeatures";
            // 
            // useOneAudioCheckBox
            // 
            this.useOneAudioCheckBox.AutoSize = true;
            this.useOneAudioCheckBox.Location = new System.Drawing.Point(11, 43);
            this.useOneAudioCheckBox.Name = "useOneAudioCheckBox";
            this.useOneAudioCheckBox.Size = new System.Drawing.Size(133, 17);
            this.useOneAudioCheckBox.TabIndex = 2;
            this.useOneAudioCheckBox.Text = "IdUseOneAudioFormat";
            this.useOneAudioCheckBox.UseVisualStyleBackColor = true;
            this.useOneAudioCheckBox.CheckedChanged += new System.EventHandler(this.OnChanging);
            // 
            // callerIdCheckBox
            // 
            this.callerIdCheckBox.AutoSize = true;
            this.callerIdCheckBox.Location = new System.Drawing.Point(11, 20);
            this.callerIdCheckBox.Name = "callerIdCheckBox";
            this.callerIdCheckBox.Size = new System.Drawing.Size(70, 17);
            this.callerIdCheckBox.TabIndex = 1;
            this.callerIdCheckBox.Text = "IdCallerId";
            this.callerIdCheckBox.UseVisualStyleBackColor = true;
            this.callerIdCheckBox.CheckedChanged += new System.EventHandler(this.OnChanging);
            // 
            // xtraTabPageProtocol
            // 
            this.xtraTabPageProtocol.Controls.Add(this.panel2);
            this.xtraTabPageProtocol.Controls.Add(this.panel1);
            this.xtraTabPageProtocol.Name = "xtraTabPageProtocol";
            this.xtraTabPageProtocol.Padding = new System.Windows.Forms.Padding(8, 4, 8, 8);
            this.xtraTabPageProtocol.Size = new System.Drawing.Size(616, 352);
            this.xtraTabPageProtocol.Text = "IdProtocol";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.tcpAdvancedGroupBox);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(8, 171);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(600, 117);
            this.panel2.TabIndex = 4;
            // 
            // tcpAdvancedGroupBox
            // 
            this.tcpAdvancedGroupBox.Controls.Add(this.fastRetransmitCheckBox);
            this.tcpAdvancedGroupBox.Controls.Add(this.sendSackCheckBox);
            this.tcpAdvancedGroupBox.Controls.Add(this.permitSackCheckBox);
            this.tcpAdvancedGroupBox.Controls.Add(this.usePeerMssCheckBox);
            this.tcpAdvancedGroupBox.Controls.Add(this.rttAlgorithmCheckBox);
            this.tcpAdvancedGroupBox.Controls.Add(this.pawCheckBox);
            this.tcpAdvancedGroupBox.Controls.Add(this.provideTimeStampCheckBox);
            this.tcpAdvancedGroupBox.Controls.Add(this.noDelayCheckBox);
            this.tcpAdvancedGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcpAdvancedGroupBox.Location = new System.Drawing.Point(0, 0);
            this.tcpAdvancedGroupBox.Name = "tcpAdvancedGroupBox";
            this.tcpAdvancedGroupBox.Size = new System.Drawing.Size(600, 117);
            this.tcpAdvancedGroupBox.TabIndex = 0;
            this.tcpAdvancedGroupBox.TabStop = false;
            this.tcpAdvancedGroupBox.Text = "IdSIPTCPAdvanced";
            // 
            // fastRetransmitCheckBox
            // 
            this.fastRetransmitCheckBox.AutoSize = true;
            this.fastRetransmitCheckBox.Location = new System.Drawing.Point(138, 89);
            this.fastRetransmitCheckBox.Name = "fastRetransmitCheckBox";
            this.fastRetransmitCheckBox.Size = new System.Drawing.Size(105, 17);
            this.fastRetransmitCheckBox.TabIndex = 7;
            this.fastRetransmitCheckBox.Text = "IdFastRetransmit";
            this.fastRetransmitCheckBox.UseVisualStyleBackColor = true;
            this.fastRetransmitCheckBox.CheckedChanged += new System.EventHandler(this.OnChanging);
            // 
            // sendSackCheckBox
            // 
            this.sendSackCheckBox.AutoSize = true;
            this.sendSackCheckBox.Location = new System.Drawing.Point(138, 66);
            this.sendSackCheckBox.Name = "sendSackCheckBox";
            this.sendSackCheckBox.Size = new System.Drawing.Size(88, 17);
            this.sendSackCheckBox.TabIndex = 5;
            this.sendSackCheckBox.Text = "IdSendSACK";
            this.sendSackCheckBox.UseVisualStyleBackColor = true;
            this.sendSackCheckBox.CheckedChanged += new System.EventHandler(this.OnChanging);
            // 
            // permitSackCheckBox
            // 
            this.permitSackCheckBox.AutoSize = true;
            this.permitSackCheckBox.Location = new System.Drawing.Point(138, 43);
            this.permitSackCheckBox.Name = "permitSackCheckBox";
            this.permitSackCheckBox.Size = new System.Drawing.Size(92, 17);
            this.permitSackCheckBox.TabIndex = 3;
            this.permitSackCheckBox.Text = "IdPermitSACK";
            this.permitSackCheckBox.UseVisualStyleBackColor = true;
            this.permitSackCheckBox.CheckedChanged += new System.EventHandler(this.OnChanging);
            // 
            // usePeerMssCheckBox
            // 
            this.usePeerMssCheckBox.AutoSize = true;
            this.usePeerMssCheckBox.Location = new System.Drawing.Point(138, 20);
            this.usePeerMssCheckBox.Name = "usePeerMssCheckBox";
            this.usePeerMssCheckBox.Size = new System.Drawing.Size(99, 17);
            this.usePeerMssCheckBox.TabIndex = 1;
            this.usePeerMssCheckBox.Text = "IdUsePeerMSS";
            this.usePeerMssCheckBox.UseVisualStyleBackColor = true;
            this.usePeerMssCheckBox.CheckedChanged += new System.EventHandler(this.OnChanging);
            // 
            // rttAlgorithmCheckBox
            // 
            this.rttAlgorithmCheckBox.AutoSize = true;
            this.rttAlgorithmCheckBox.Location = new System.Drawing.Point(11, 89);
            this.rttAlgorithmCheckBox.Name = "rttAlgorithmCheckBox";
            this.rttAlgorithmCheckBox.Size = new System.Drawing.Size(100, 17);
            this.rttAlgorithmCheckBox.TabIndex = 6;
            this.rttAlgorithmCheckBox.Text = "IdRTTAlgorithm";
            this.rttAlgorithmCheckBox.UseVisualStyleBackColor = true;
            this.rttAlgorithmCheckBox.CheckedChanged += new System.EventHandler(this.OnChanging);
            // 
            // pawCheckBox
            // 
            this.pawCheckBox.AutoSize = true;
            this.pawCheckBox.Location = new System.Drawing.Point(11, 66);
            this.pawCheckBox.Name = "pawCheckBox";
            this.pawCheckBox.Size = new System.Drawing.Size(67, 17);
            this.pawCheckBox.TabIndex = 4;
            this.pawCheckBox.Text = "IdPAWS";
            this.pawCheckBox.UseVisualStyleBackColor = true;
            this.pawCheckBox.CheckedChanged += new System.EventHandler(this.OnChanging);
            // 
            // provideTimeStampCheckBox
            // 
            this.provideTimeStampCheckBox.AutoSize = true;
            this.provideTimeStampCheckBox.Location = new System.Drawing.Point(11, 43);
            this.provideTimeStampCheckBox.Name = "provideTimeStampCheckBox";
            this.provideTimeStampCheckBox.Size = new System.Drawing.Size(124, 17);
            this.provideTimeStampCheckBox.TabIndex = 2;
            this.provideTimeStampCheckBox.Text = "IdProvideTimeStamp";
            this.provideTimeStampCheckBox.UseVisualStyleBackColor = true;
            this.provideTimeStampCheckBox.CheckedChanged += new System.EventHandler(this.OnChanging);
            // 
            // noDelayCheckBox
            // 
            this.noDelayCheckBox.AutoSize = true;
            this.noDelayCheckBox.Location = new System.Drawing.Point(11, 20);
            this.noDelayCheckBox.Name = "noDelayCheckBox";
            this.noDelayCheckBox.Size = new System.Drawing.Size(76, 17);
            this.noDelayCheckBox.TabIndex = 0;
            this.noDelayCheckBox.Text = "IdNoDelay";
            this.noDelayCheckBox.UseVisualStyleBackColor = true;
            this.noDelayCheckBox.CheckedChanged += new System.EventHandler(this.OnChanging);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rtpGroupBox);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(8, 4);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.panel1.Size = new System.Drawing.Size(600, 167);
            this.panel1.TabIndex = 3;
            // 
            // rtpGroupBox
            // 
            this.rtpGroupBox.Controls.Add(this.label1);
            this.rtpGroupBox.Controls.Add(this.rtpPortEndSpinEdit);
            this.rtpGroupBox.Controls.Add(this.rtpPortStartSpinEdit);
            this.rtpGroupBox.Controls.Add(this.encodingRateComboBox);
            this.rtpGroupBox.Controls.Add(this.label17);
            this.rtpGroupBox.Controls.Add(this.srtpComboBox);
            this.rtpGroupBox.Controls.Add(this.label16);
            this.rtpGroupBox.Controls.Add(this.staticRtpPortComboBox);
            this.rtpGroupBox.Controls.Add(this.label15);
            this.rtpGroupBox.Controls.Add(this.label13);
            this.rtpGroupBox.Controls.Add(this.label12);
            this.rtpGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtpGroupBox.Location = new System.Drawing.Point(0, 0);
            this.rtpGroupBox.Name = "rtpGroupBox";
            this.rtpGroupBox.Size = new System.Drawing.Size(600, 163);
            this.rtpGroupBox.TabIndex = 0;
            this.rtpGroupBox.TabStop = false;
            this.rtpGroupBox.Text = "IdRTPAndSRTP";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(280, 130);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(30, 13);
            this.label1.TabIndex = 10;
            this.label1.Text = "kbps";
            // 
            // rtpPortEndSpinEdit
            // 
            this.rtpPortEndSpinEdit.EditValue = new decimal(new int[] {
            4000,
            0,
            0,
            0});
            this.rtpPortEndSpinEdit.Location = new System.Drawing.Point(124, 46);
            this.rtpPortEndSpinEdit.Name = "rtpPortEndSpinEdit";
            this.rtpPortEndSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.rtpPortEndSpinEdit.Properties.IsFloatValue = false;
            this.rtpPortEndSpinEdit.Properties.Mask.EditMask = "d";
            this.rtpPortEndSpinEdit.Properties.MaxValue = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.rtpPortEndSpinEdit.Properties.MinValue = new decimal(new int[] {
            4000,
            0,
            0,
            0});
            this.rtpPortEndSpinEdit.Size = new System.Drawing.Size(150, 20);
            this.rtpPortEndSpinEdit.TabIndex = 3;
            this.rtpPortEndSpinEdit.TextChanged += new System.EventHandler(this.OnChanging);
            // 
            // rtpPortStartSpinEdit
            // 
            this.rtpPortStartSpinEdit.EditValue = new decimal(new int[] {
            4000,
            0,
            0,
            0});
            this.rtpPortStartSpinEdit.Location = new System.Drawing.Point(124, 20);
            this.rtpPortStartSpinEdit.Name = "rtpPortStartSpinEdit";
            this.rtpPortStartSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.rtpPortStartSpinEdit.Properties.IsFloatValue = false;
            this.rtpPortStartSpinEdit.Properties.Mask.EditMask = "d";
            this.rtpPortStartSpinEdit.Properties.MaxValue = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.rtpPortStartSpinEdit.Properties.MinValue = new decimal(new int[] {
            4000,
            0,
            0,
            0});
            this.rtpPortStartSpinEdit.Size = new System.Drawing.Size(150, 20);
            this.rtpPortStartSpinEdit.TabIndex = 1;
            this.rtpPortStartSpinEdit.TextChanged += new System.EventHandler(this.OnChanging);
            // 
            // encodingRateComboBox
            // 
            this.encodingRateComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.encodingRateComboBox.FormattingEnabled = true;
            this.encodingRateComboBox.Location = new System.Drawing.Point(124, 126);
            this.encodingRateComboBox.Name = "encodingRateComboBox";
            this.encodingRateComboBox.Size = new System.Drawing.Size(150, 21);
            this.encodingRateComboBox.TabIndex = 9;
            this.encodingRateComboBox.SelectedIndexChanged += new System.EventHandler(this.OnChanging);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(8, 130);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(110, 13);
            this.label17.TabIndex = 8;
            this.label17.Text = "IdG723EncodingRate";
            // 
            // srtpComboBox
            // 
            this.srtpComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.srtpComboBox.FormattingEnabled = true;
            this.srtpComboBox.Location = new System.Drawing.Point(124, 99);
            this.srtpComboBox.Name = "srtpComboBox";
            this.srtpComboBox.Size = new System.Drawing.Size(150, 21);
            this.srtpComboBox.TabIndex = 7;
            this.srtpComboBox.SelectedIndexChanged += new System.EventHandler(this.OnChanging);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(8, 103);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(45, 13);
            this.label16.TabIndex = 6;
            this.label16.Text = "IdSRTP";
            // 
            // staticRtpPortComboBox
            // 
            this.staticRtpPortComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.staticRtpPortComboBox.FormattingEnabled = true;
            this.staticRtpPortComboBox.Location = new System.Drawing.Point(124, 72);
            this.staticRtpPortComboBox.Name = "staticRtpPortComboBox";
            this.staticRtpPortComboBox.Size = new System.Drawing.Size(150, 21);
            this.staticRtpPortComboBox.TabIndex = 5;
            this.staticRtpPortComboBox.SelectedIndexChanged += new System.EventHandler(this.OnChanging);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(8, 76);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(84, 13);
            this.label15.TabIndex = 4;
            this.label15.Text = "IdStaticRTPPort";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(8, 50);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(54, 13);
            this.label13.TabIndex = 2;
            this.label13.Text = "IdPortEnd";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(8, 24);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(57, 13);
            this.label12.TabIndex = 0;
            this.label12.Text = "IdPortStart";
            // 
            // xtraTabPageQos
            // 
            this.xtraTabPageQos.Controls.Add(this.panel3);
            this.xtraTabPageQos.Controls.Add(this.layoutControl1);
            this.xtraTabPageQos.Name = "xtraTabPageQos";
            this.xtraTabPageQos.Padding = new System.Windows.Forms.Padding(8, 4, 8, 48);
            this.xtraTabPageQos.Size = new System.Drawing.Size(616, 352);
            this.xtraTabPageQos.Text = "IdQoS";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.layer3TosGroupBox);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(280, 4);
            this.panel3.Name = "panel3";
            this.panel3.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
            this.panel3.Size = new System.Drawing.Size(328, 300);
            this.panel3.TabIndex = 7;
            // 
            // layer3TosGroupBox
            // 
            this.layer3TosGroupBox.Controls.Add(this.callControlMinCostComboBox);
            this.layer3TosGroupBox.Controls.Add(this.label31);
            this.layer3TosGroupBox.Controls.Add(this.callControlMaxReliabilityComboBox);
            this.layer3TosGroupBox.Controls.Add(this.label30);
            this.layer3TosGroupBox.Controls.Add(this.callControlMaxThroughputComboBox);
            this.layer3TosGroupBox.Controls.Add(this.label29);
            this.layer3TosGroupBox.Controls.Add(this.callControlMinDelayComboBox);
            this.layer3TosGroupBox.Controls.Add(this.label28);
            this.layer3TosGroupBox.Controls.Add(this.callControlPrecedenceSpinEdit);
            this.layer3TosGroupBox.Controls.Add(this.label27);
            this.layer3TosGroupBox.Controls.Add(this.rtpMinCostComboBox);
            this.layer3TosGroupBox.Controls.Add(this.label26);
            this.layer3TosGroupBox.Controls.Add(this.rtpMaxReliabilityComboBox);
            this.layer3TosGroupBox.Controls.Add(this.label25);
            this.layer3TosGroupBox.Controls.Add(this.rtpMaxThroughputComboBox);
            this.layer3TosGroupBox.Controls.Add(this.label24);
            this.layer3TosGroupBox.Controls.Add(this.rtpMinDelayComboBox);
            this.layer3TosGroupBox.Controls.Add(this.label23);
            this.layer3TosGroupBox.Controls.Add(this.rtpPrecedenceSpinEdit);
            this.layer3TosGroupBox.Controls.Add(this.label22);
            this.layer3TosGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layer3TosGroupBox.Location = new System.Drawing.Point(8, 0);
            this.layer3TosGroupBox.Name = "layer3TosGroupBox";
            this.layer3TosGroupBox.Size = new System.Drawing.Size(320, 300);
            this.layer3TosGroupBox.TabIndex = 0;
            this.layer3TosGroupBox.TabStop = false;
            this.layer3TosGroupBox.Text = "IdLayer3TOS";
            // 
            // callControlMinCostComboBox
            // 
            this.callControlMinCostComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.callControlMinCostComboBox.FormattingEnabled = true;
            this.callControlMinCostComboBox.Location = new System.Drawing.Point(155, 261);
            this.callControlMinCostComboBox.Name = "callControlMinCostComboBox";
            this.callControlMinCostComboBox.Size = new System.Drawing.Size(150, 21);
            this.callControlMinCostComboBox.TabIndex = 19;
            this.callControlMinCostComboBox.SelectedIndexChanged += new System.EventHandler(this.OnChanging);
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(8, 265);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(104, 13);
            this.label31.TabIndex = 18;
            this.label31.Text = "IdCallControlMinCost";
            // 
            // callControlMaxReliabilityComboBox
            // 
            this.callControlMaxReliabilityComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.callControlMaxReliabilityComboBox.FormattingEnabled = true;
            this.callControlMaxReliabilityComboBox.Location = new System.Drawing.Point(155, 234);
            this.callControlMaxReliabilityComboBox.Name = "callControlMaxReliabilityComboBox";
            this.callControlMaxReliabilityComboBox.Size = new System.Drawing.Size(150, 21);
            this.callControlMaxReliabilityComboBox.TabIndex = 17;
            this.callControlMaxReliabilityComboBox.SelectedIndexChanged += new System.EventHandler(this.OnChanging);
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(8, 238);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(130, 13);
            this.label30.TabIndex = 16;
            this.label30.Text = "IdCallControlMaxReliability";
            // 
            // callControlMaxThroughputComboBox
            // 
            this.callControlMaxThroughputComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.callControlMaxThroughputComboBox.FormattingEnabled = true;
            this.callControlMaxThroughputComboBox.Location = new System.Drawing.Point(155, 207);
            this.callControlMaxThroughputComboBox.Name = "callControlMaxThroughputComboBox";
            this.callControlMaxThroughputComboBox.Size = new System.Drawing.Size(150, 21);
            this.callControlMaxThroughputComboBox.TabIndex = 15;
            this.callControlMaxThroughputComboBox.SelectedIndexChanged += new System.EventHandler(this.OnChanging);
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(8, 211);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(141, 13);
            this.label29.TabIndex = 14;
            this.label29.Text = "IdCallControlMaxThroughput";
            // 
            // callControlMinDelayComboBox
            // 
            this.callControlMinDelayComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.callControlMinDelayComboBox.FormattingEnabled = true;
            this.callControlMinDelayComboBox.Location = new System.Drawing.Point(155, 180);
            this.callControlMinDelayComboBox.Name = "callControlMinDelayComboBox";
            this.callControlMinDelayComboBox.Size = new System.Drawing.Size(150, 21);
            this.callControlMinDelayComboBox.TabIndex = 13;
            this.callControlMinDelayComboBox.SelectedIndexChanged += new System.EventHandler(this.OnChanging);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(8, 184);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(110, 13);
            this.label28.TabIndex = 12;
            this.label28.Text = "IdCallControlMinDelay";
            // 
            // callControlPrecedenceSpinEdit
            // 
            this.callControlPrecedenceSpinEdit.EditValue = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.callControlPrecedenceSpinEdit.Location = new System.Drawing.Point(155, 154);
            this.callControlPrecedenceSpinEdit.Name = "callControlPrecedenceSpinEdit";
            this.callControlPrecedenceSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.callControlPrecedenceSpinEdit.Properties.IsFloatValue = false;
            this.callControlPrecedenceSpinEdit.Properties.Mask.EditMask = "d";
            this.callControlPrecedenceSpinEdit.Properties.MaxValue = new decimal(new int[] {
            7,
            0,
            0,
            0});
            this.callControlPrecedenceSpinEdit.Size = new System.Drawing.Size(150, 20);
            this.callControlPrecedenceSpinEdit.TabIndex = 11;
            this.callControlPrecedenceSpinEdit.TextChanged += new System.EventHandler(this.OnChanging);
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(8, 158);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(124, 13);
            this.label27.TabIndex = 10;
            this.label27.Text = "IdCallControlPrecedence";
            // 
            // rtpMinCostComboBox
            // 
            this.rtpMinCostComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.rtpMinCostComboBox.FormattingEnabled = true;
            this.rtpMinCostComboBox.Location = new System.Drawing.Point(155, 127);
            this.rtpMinCostComboBox.Name = "rtpMinCostComboBox";
            this.rtpMinCostComboBox.Size = new System.Drawing.Size(150, 21);
            this.rtpMinCostComboBox.TabIndex = 9;
            this.rtpMinCostComboBox.SelectedIndexChanged += new System.EventHandler(this.OnChanging);
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(8, 131);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(76, 13);
            this.label26.TabIndex = 8;
            this.label26.Text = "IdRTPMinCost";
            // 
            // rtpMaxReliabilityComboBox
            // 
            this.rtpMaxReliabilityComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.rtpMaxReliabilityComboBox.FormattingEnabled = true;
            this.rtpMaxReliabilityComboBox.Location = new System.Drawing.Point(155, 100);
            this.rtpMaxReliabilityComboBox.Name = "rtpMaxReliabilityComboBox";
            this.rtpMaxReliabilityComboBox.Size = new System.Drawing.Size(150, 21);
            this.rtpMaxReliabilityComboBox.TabIndex = 7;
            this.rtpMaxReliabilityComboBox.SelectedIndexChanged += new System.EventHandler(this.OnChanging);
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(8, 104);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(102, 13);
            this.label25.TabIndex = 6;
            this.label25.Text = "IdRTPMaxReliability";
            // 
            // rtpMaxThroughputComboBox
            // 
            this.rtpMaxThroughputComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.rtpMaxThroughputComboBox.FormattingEnabled = true;
            this.rtpMaxThroughputComboBox.Location = new System.Drawing.Point(155, 73);
            this.rtpMaxThroughputComboBox.Name = "rtpMaxThroughputComboBox";
            this.rtpMaxThroughputComboBox.Size = new System.Drawing.Size(150, 21);
            this.rtpMaxThroughputComboBox.TabIndex = 5;
            this.rtpMaxThroughputComboBox.SelectedIndexChanged += new System.EventHandler(this.OnChanging);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(8, 77);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(113, 13);
            this.label24.TabIndex = 4;
            this.label24.Text = "IdRTPMaxThroughput";
            // 
            // rtpMinDelayComboBox
            // 
            this.rtpMinDelayComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.rtpMinDelayComboBox.FormattingEnabled = true;
            this.rtpMinDelayComboBox.Location = new System.Drawing.Point(155, 46);
            this.rtpMinDelayComboBox.Name = "rtpMinDelayComboBox";
            this.rtpMinDelayComboBox.Size = new System.Drawing.Size(150, 21);
            this.rtpMinDelayComboBox.TabIndex = 3;
            this.rtpMinDelayComboBox.SelectedIndexChanged += new System.EventHandler(this.OnChanging);
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(8, 50);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(82, 13);
            this.label23.TabIndex = 2;
            this.label23.Text = "IdRTPMinDelay";
            // 
            // rtpPrecedenceSpinEdit
            // 
            this.rtpPrecedenceSpinEdit.EditValue = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.rtpPrecedenceSpinEdit.Location = new System.Drawing.Point(155, 20);
            this.rtpPrecedenceSpinEdit.Name = "rtpPrecedenceSpinEdit";
            this.rtpPrecedenceSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.rtpPrecedenceSpinEdit.Properties.IsFloatValue = false;
            this.rtpPrecedenceSpinEdit.Properties.Mask.EditMask = "d";
            this.rtpPrecedenceSpinEdit.Properties.MaxValue = new decimal(new int[] {
            7,
            0,
            0,
            0});
            this.rtpPrecedenceSpinEdit.Size = new System.Drawing.Size(150, 20);
            this.rtpPrecedenceSpinEdit.TabIndex = 1;
            this.rtpPrecedenceSpinEdit.TextChanged += new System.EventHandler(this.OnChanging);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(8, 24);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(96, 13);
            this.label22.TabIndex = 0;
            this.label22.Text = "IdRTPPrecedence";
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.layer2GroupBox);
            this.layoutControl1.Controls.Add(this.layer3DiffServGroupBox);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Left;
            this.layoutControl1.Location = new System.Drawing.Point(8, 4);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsFocus.EnableAutoTabOrder = false;
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(272, 300);
            this.layoutControl1.TabIndex = 6;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // layer2GroupBox
            // 
            this.layer2GroupBox.Controls.Add(this.callControlPrioritySpinEdit);
            this.layer2GroupBox.Controls.Add(this.label19);
            this.layer2GroupBox.Controls.Add(this.rtpPrioritySpinEdit);
            this.layer2GroupBox.Controls.Add(this.label18);
            this.layer2GroupBox.Location = new System.Drawing.Point(0, 0);
            this.layer2GroupBox.Name = "layer2GroupBox";
            this.layer2GroupBox.Size = new System.Drawing.Size(272, 80);
            this.layer2GroupBox.TabIndex = 0;
            this.layer2GroupBox.TabStop = false;
            this.layer2GroupBox.Text = "IdLayer2";
            // 
            // callControlPrioritySpinEdit
            // 
            this.callControlPrioritySpinEdit.EditValue = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.callControlPrioritySpinEdit.Location = new System.Drawing.Point(108, 46);
            this.callControlPrioritySpinEdit.Name = "callControlPrioritySpinEdit";
            this.callControlPrioritySpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.callControlPrioritySpinEdit.Properties.IsFloatValue = false;
            this.callControlPrioritySpinEdit.Properties.Mask.EditMask = "d";
            this.callControlPrioritySpinEdit.Properties.MaxValue = new decimal(new int[] {
            7,
            0,
            0,
            0});
            this.callControlPrioritySpinEdit.Size = new System.Drawing.Size(150, 20);
            this.callControlPrioritySpinEdit.TabIndex = 3;
            this.callControlPrioritySpinEdit.TextChanged += new System.EventHandler(this.OnChanging);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(8, 50);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(97, 13);
            this.label19.TabIndex = 2;
            this.label19.Text = "IdCallControlPriority";
            // 
            // rtpPrioritySpinEdit
            // 
            this.rtpPrioritySpinEdit.EditValue = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.rtpPrioritySpinEdit.Location = new System.Drawing.Point(108, 20);
            this.rtpPrioritySpinEdit.Name = "rtpPrioritySpinEdit";
            this.rtpPrioritySpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.rtpPrioritySpinEdit.Properties.IsFloatValue = false;
            this.rtpPrioritySpinEdit.Properties.Mask.EditMask = "d";
            this.rtpPrioritySpinEdit.Properties.MaxValue = new decimal(new int[] {
            7,
            0,
            0,
            0});
            this.rtpPrioritySpinEdit.Size = new System.Drawing.Size(150, 20);
            this.rtpPrioritySpinEdit.TabIndex = 1;
            this.rtpPrioritySpinEdit.TextChanged += new System.EventHandler(this.OnChanging);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(8, 24);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(69, 13);
            this.label18.TabIndex = 0;
            this.label18.Text = "IdRTPPriority";
            // 
            // layer3DiffServGroupBox
            // 
            this.layer3DiffServGroupBox.Controls.Add(this.callControlTrafficComboBox);
            this.layer3DiffServGroupBox.Controls.Add(this.rtpTrafficComboBox);
            this.layer3DiffServGroupBox.Controls.Add(this.label20);
            this.layer3DiffServGroupBox.Controls.Add(this.label21);
            this.layer3DiffServGroupBox.Location = new System.Drawing.Point(0, 82);
            this.layer3DiffServGroupBox.Name = "layer3DiffServGroupBox";
            this.layer3DiffServGroupBox.Size = new System.Drawing.Size(272, 218);
            this.layer3DiffServGroupBox.TabIndex = 1;
            this.layer3DiffServGroupBox.TabStop = false;
            this.layer3DiffServGroupBox.Text = "IdLayer3DiffServ";
            // 
            // callControlTrafficComboBox
            // 
            this.callControlTrafficComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.callControlTrafficComboBox.FormattingEnabled = true;
            this.callControlTrafficComboBox.Location = new System.Drawing.Point(108, 47);
            this.callControlTrafficComboBox.Name = "callControlTrafficComboBox";
            this.callControlTrafficComboBox.Size = new System.Drawing.Size(150, 21);
            this.callControlTrafficComboBox.TabIndex = 3;
            this.callControlTrafficComboBox.SelectedIndexChanged += new System.EventHandler(this.OnChanging);
            // 
            // rtpTrafficComboBox
            // 
            this.rtpTrafficComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.rtpTrafficComboBox.FormattingEnabled = true;
            this.rtpTrafficComboBox.Location = new System.Drawing.Point(108, 20);
            this.rtpTrafficComboBox.Name = "rtpTrafficComboBox";
            this.rtpTrafficComboBox.Size = new System.Drawing.Size(150, 21);
            this.rtpTrafficComboBox.TabIndex = 1;
            this.rtpTrafficComboBox.SelectedIndexChanged += new System.EventHandler(this.OnChanging);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(8, 51);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(96, 13);
            this.label20.TabIndex = 2;
            this.label20.Text = "IdCallControlTraffic";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(8, 24);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(68, 13);
            this.label21.TabIndex = 0;
            this.label21.Text = "IdRTPTraffic";
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem2});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup1.Size = new System.Drawing.Size(272, 300);
            this.layoutControlGroup1.Text = "layoutControlGroup1";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.layer2GroupBox;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.MaxSize = new System.Drawing.Size(272, 80);
            this.layoutControlItem1.MinSize = new System.Drawing.Size(272, 80);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItem1.Size = new System.Drawing.Size(272, 80);
            this.layoutControlItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.layer3DiffServGroupBox;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 80);
            this.layoutControlItem2.MaxSize = new System.Drawing.Size(272, 0);
            this.layoutControlItem2.MinSize = new System.Drawing.Size(272, 26);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 2, 0);
            this.layoutControlItem2.Size = new System.Drawing.Size(272, 220);
            this.layoutControlItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem2.Text = "layoutControlItem2";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            // 
            // xtraTabPageNAT
            // 
            this.xtraTabPageNAT.Controls.Add(this.layoutControl2);
            this.xtraTabPageNAT.Name = "xtraTabPageNAT";
            this.xtraTabPageNAT.Padding = new System.Windows.Forms.Padding(8, 4, 8, 8);
            this.xtraTabPageNAT.Size = new System.Drawing.Size(616, 352);
            this.xtraTabPageNAT.Text = "IdNAT";
            // 
            // layoutControl2
            // 
            this.layoutControl2.Controls.Add(this.groupBox7);
            this.layoutControl2.Controls.Add(this.groupBox9);
            this.layoutControl2.Controls.Add(this.groupBox8);
            this.layoutControl2.Dock = System.Windows.Forms.DockStyle.Top;
            this.layoutControl2.Location = new System.Drawing.Point(8, 4);
            this.layoutControl2.Name = "layoutControl2";
            this.layoutControl2.OptionsFocus.EnableAutoTabOrder = false;
            this.layoutControl2.Root = this.layoutControlGroup2;
            this.layoutControl2.Size = new System.Drawing.Size(600, 331);
            this.layoutControl2.TabIndex = 14;
            this.layoutControl2.Text = "layoutControl2";
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.label2);
            this.groupBox7.Controls.Add(this.keepAliveIntervalSpinEdit);
            this.groupBox7.Controls.Add(this.label33);
            this.groupBox7.Controls.Add(this.keepAliveModeComboBox);
            this.groupBox7.Controls.Add(this.label32);
            this.groupBox7.Location = new System.Drawing.Point(0, 0);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(600, 83);
            this.groupBox7.TabIndex = 0;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "IdKeepAlive";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(249, 51);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(58, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "IdSeconds";
            // 
            // keepAliveIntervalSpinEdit
            // 
            this.keepAliveIntervalSpinEdit.EditValue = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.keepAliveIntervalSpinEdit.Location = new System.Drawing.Point(93, 47);
            this.keepAliveIntervalSpinEdit.Name = "keepAliveIntervalSpinEdit";
            this.keepAliveIntervalSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.keepAliveIntervalSpinEdit.Properties.IsFloatValue = false;
            this.keepAliveIntervalSpinEdit.Properties.Mask.EditMask = "d";
            this.keepAliveIntervalSpinEdit.Properties.MaxValue = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.keepAliveIntervalSpinEdit.Properties.MinValue = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.keepAliveIntervalSpinEdit.Size = new System.Drawing.Size(150, 20);
            this.keepAliveIntervalSpinEdit.TabIndex = 3;
            this.keepAliveIntervalSpinEdit.TextChanged += new System.EventHandler(this.OnChanging);
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(8, 51);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(51, 13);
            this.label33.TabIndex = 2;
            this.label33.Text = "IdInterval";
            // 
            // keepAliveModeComboBox
            // 
            this.keepAliveModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.keepAliveModeComboBox.FormattingEnabled = true;
            this.keepAliveModeComboBox.Location = new System.Drawing.Point(93, 20);
            this.keepAliveModeComboBox.Name = "keepAliveModeComboBox";
            this.keepAliveModeComboBox.Size = new System.Drawing.Size(150, 21);
            this.keepAliveModeComboBox.TabIndex = 1;
            this.keepAliveModeComboBox.SelectedIndexChanged += new System.EventHandler(this.OnChanging);
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(8, 24);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(43, 13);
            this.label32.TabIndex = 0;
            this.label32.Text = "IdMode";
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.stunServerPortSpinEdit);
            this.groupBox9.Controls.Add(this.label39);
            this.groupBox9.Controls.Add(this.stunServerAddressTextBox);
            this.groupBox9.Controls.Add(this.label40);
            this.groupBox9.Controls.Add(this.stunUseComboBox);
            this.groupBox9.Controls.Add(this.label41);
            this.groupBox9.Location = new System.Drawing.Point(0, 222);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(600, 109);
            this.groupBox9.TabIndex = 2;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "IdSTUN";
            // 
            // stunServerPortSpinEdit
            // 
            this.stunServerPortSpinEdit.EditValue = new decimal(new int[] {
            3478,
            0,
            0,
            0});
            this.stunServerPortSpinEdit.Location = new System.Drawing.Point(93, 73);
            this.stunServerPortSpinEdit.Name = "stunServerPortSpinEdit";
            this.stunServerPortSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.stunServerPortSpinEdit.Properties.IsFloatValue = false;
            this.stunServerPortSpinEdit.Properties.Mask.EditMask = "d";
            this.stunServerPortSpinEdit.Properties.MaxValue = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.stunServerPortSpinEdit.Properties.MinValue = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.stunServerPortSpinEdit.Size = new System.Drawing.Size(150, 20);
            this.stunServerPortSpinEdit.TabIndex = 5;
            this.stunServerPortSpinEdit.TextChanged += new System.EventHandler(this.OnChanging);
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(8, 77);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(66, 13);
            this.label39.TabIndex = 4;
            this.label39.Text = "IdServerPort";
            // 
            // stunServerAddressTextBox
            // 
            this.stunServerAddressTextBox.Location = new System.Drawing.Point(93, 47);
            this.stunServerAddressTextBox.Name = "stunServerAddressTextBox";
            this.stunServerAddressTextBox.Size = new System.Drawing.Size(150, 20);
            this.stunServerAddressTextBox.TabIndex = 3;
            this.stunServerAddressTextBox.Text = "0.0.0.0";
            this.stunServerAddressTextBox.TextChanged += new System.EventHandler(this.OnChanging);
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(8, 51);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(85, 13);
            this.label40.TabIndex = 2;
            this.label40.Text = "IdServerAddress";
            // 
            // stunUseComboBox
            // 
            this.stunUseComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.stunUseComboBox.FormattingEnabled = true;
            this.stunUseComboBox.Location = new System.Drawing.Point(93, 20);
            this.stunUseComboBox.Name = "stunUseComboBox";
            this.stunUseComboBox.Size = new System.Drawing.Size(150, 21);
            this.stunUseComboBox.TabIndex = 1;
            this.stunUseComboBox.SelectedIndexChanged += new System.EventHandler(this.OnStunUseComboBoxSelectedIndexChanged);
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(8, 24);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(35, 13);
            this.label41.TabIndex = 0;
            this.label41.Text = "IdUse";
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.natSignallingPortSpinEdit);
            this.groupBox8.Controls.Add(this.natRtpPortSpinEdit);
            this.groupBox8.Controls.Add(this.natPublicAddressControl);
            this.groupBox8.Controls.Add(this.label37);
            this.groupBox8.Controls.Add(this.label36);
            this.groupBox8.Controls.Add(this.label34);
            this.groupBox8.Controls.Add(this.natStaticUseComboBox);
            this.groupBox8.Controls.Add(this.label35);
            this.groupBox8.Location = new System.Drawing.Point(0, 85);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(600, 135);
            this.groupBox8.TabIndex = 1;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "IdNATStatic";
            // 
            // natSignallingPortSpinEdit
            // 
            this.natSignallingPortSpinEdit.EditValue = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.natSignallingPortSpinEdit.Location = new System.Drawing.Point(93, 99);
            this.natSignallingPortSpinEdit.Name = "natSignallingPortSpinEdit";
            this.natSignallingPortSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.natSignallingPortSpinEdit.Properties.IsFloatValue = false;
            this.natSignallingPortSpinEdit.Properties.Mask.EditMask = "d";
            this.natSignallingPortSpinEdit.Properties.MaxValue = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.natSignallingPortSpinEdit.Properties.MinValue = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.natSignallingPortSpinEdit.Size = new System.Drawing.Size(150, 20);
            this.natSignallingPortSpinEdit.TabIndex = 7;
            this.natSignallingPortSpinEdit.TextChanged += new System.EventHandler(this.OnChanging);
            // 
            // natRtpPortSpinEdit
            // 
            this.natRtpPortSpinEdit.EditValue = new decimal(new int[] {
            4000,
            0,
            0,
            0});
            this.natRtpPortSpinEdit.Location = new System.Drawing.Point(93, 73);
            this.natRtpPortSpinEdit.Name = "natRtpPortSpinEdit";
            this.natRtpPortSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.natRtpPortSpinEdit.Properties.IsFloatValue = false;
            this.natRtpPortSpinEdit.Properties.Mask.EditMask = "d";
            this.natRtpPortSpinEdit.Properties.MaxValue = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.natRtpPortSpinEdit.Properties.MinValue = new decimal(new int[] {
            4000,
            0,
            0,
            0});
            this.natRtpPortSpinEdit.Size = new System.Drawing.Size(150, 20);
            this.natRtpPortSpinEdit.TabIndex = 5;
            this.natRtpPortSpinEdit.TextChanged += new System.EventHandler(this.OnChanging);
            // 
            // natPublicAddressControl
            // 
            this.natPublicAddressControl.AllowInternalTab = false;
            this.natPublicAddressControl.AutoHeight = true;
            this.natPublicAddressControl.BackColor = System.Drawing.SystemColors.Window;
            this.natPublicAddressControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.natPublicAddressControl.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.natPublicAddressControl.Location = new System.Drawing.Point(93, 47);
            this.natPublicAddressControl.MinimumSize = new System.Drawing.Size(87, 20);
            this.natPublicAddressControl.Name = "natPublicAddressControl";
            this.natPublicAddressControl.ReadOnly = false;
            this.natPublicAddressControl.Size = new System.Drawing.Size(90, 20);
            this.natPublicAddressControl.TabIndex = 3;
            this.natPublicAddressControl.Text = "0.0.0.0";
            this.natPublicAddressControl.FieldChangedEvent += new System.EventHandler<Teltetia.Win32Controls.FieldChangedEventArgs>(this.OnNatPublicAddressChanged);
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(8, 103);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(80, 13);
            this.label37.TabIndex = 6;
            this.label37.Text = "IdSignallingPort";
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(8, 77);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(57, 13);
            this.label36.TabIndex = 4;
            this.label36.Text = "IdRTPPort";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(8, 51);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(83, 13);
            this.label34.TabIndex = 2;
            this.label34.Text = "IdPublicAddress";
            // 
            // natStaticUseComboBox
            // 
            this.natStaticUseComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.natStaticUseComboBox.FormattingEnabled = true;
            this.natStaticUseComboBox.Location = new System.Drawing.Point(93, 20);
            this.natStaticUseComboBox.Name = "natStaticUseComboBox";
            this.natStaticUseComboBox.Size = new System.Drawing.Size(150, 21);
            this.natStaticUseComboBox.TabIndex = 1;
            this.natStaticUseComboBox.SelectedIndexChanged += new System.EventHandler(this.OnNatStaticUseComboBoxSelectedIndexChanged);
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(8, 24);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(35, 13);
            this.label35.TabIndex = 0;
            this.label35.Text = "IdUse";
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.CustomizationFormText = "layoutControlGroup2";
            this.layoutControlGroup2.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup2.GroupBordersVisible = false;
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem3,
            this.layoutControlItem4,
            this.layoutControlItem5});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup2.Size = new System.Drawing.Size(600, 331);
            this.layoutControlGroup2.Text = "layoutControlGroup2";
            this.layoutControlGroup2.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.groupBox7;
            this.layoutControlItem3.CustomizationFormText = "layoutControlItem3";
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem3.MaxSize = new System.Drawing.Size(0, 83);
            this.layoutControlItem3.MinSize = new System.Drawing.Size(100, 83);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItem3.Size = new System.Drawing.Size(600, 83);
            this.layoutControlItem3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem3.Text = "layoutControlItem3";
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextToControlDistance = 0;
            this.layoutControlItem3.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.groupBox8;
            this.layoutControlItem4.CustomizationFormText = "layoutControlItem4";
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 83);
            this.layoutControlItem4.MaxSize = new System.Drawing.Size(0, 137);
            this.layoutControlItem4.MinSize = new System.Drawing.Size(100, 137);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 2, 0);
            this.layoutControlItem4.Size = new System.Drawing.Size(600, 137);
            this.layoutControlItem4.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem4.Text = "layoutControlItem4";
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextToControlDistance = 0;
            this.layoutControlItem4.TextVisible = false;
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.groupBox9;
            this.layoutControlItem5.CustomizationFormText = "layoutControlItem5";
            this.layoutControlItem5.Location = new System.Drawing.Point(0, 220);
            this.layoutControlItem5.MinSize = new System.Drawing.Size(100, 22);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 2, 0);
            this.layoutControlItem5.Size = new System.Drawing.Size(600, 111);
            this.layoutControlItem5.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem5.Text = "layoutControlItem5";
            this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem5.TextToControlDistance = 0;
            this.layoutControlItem5.TextVisible = false;
            // 
            // dialogButtons1
            // 
            this.dialogButtons1.ButtonWidth = 75;
            this.dialogButtons1.DialogController = true;
            this.dialogButtons1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dialogButtons1.Location = new System.Drawing.Point(0, 388);
            this.dialogButtons1.Name = "dialogButtons1";
            this.dialogButtons1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.dialogButtons1.Size = new System.Drawing.Size(640, 37);
            this.dialogButtons1.TabIndex = 7;
            this.dialogButtons1.VisibleButtons = ((Teltetia.Gui.Controls.StandardButtons)((Teltetia.Gui.Controls.StandardButtons.Ok | Teltetia.Gui.Controls.StandardButtons.Cancel)));
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.xtraTabControl);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Padding = new System.Windows.Forms.Padding(8, 8, 8, 0);
            this.panel4.Size = new System.Drawing.Size(640, 388);
            this.panel4.TabIndex = 8;
            // 
            // VoIP1LineAdvancedOptionsDialog
            // 
            this.ClientSize = new System.Drawing.Size(640, 425);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.dialogButtons1);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(656, 463);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(656, 463);
            this.Name = "VoIP1LineAdvancedOptionsDialog";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Advanced VoIP Line Options";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).EndInit();
            this.xtraTabControl.ResumeLayout(false);
            this.xtraTabPageGeneral.ResumeLayout(false);
            this.callFeaturesGroupBox.ResumeLayout(false);
            this.callFeaturesGroupBox.PerformLayout();
            this.xtraTabPageProtocol.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.tcpAdvancedGroupBox.ResumeLayout(false);
            this.tcpAdvancedGroupBox.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.rtpGroupBox.ResumeLayout(false);
            this.rtpGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rtpPortEndSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rtpPortStartSpinEdit.Properties)).EndInit();
            this.xtraTabPageQos.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.layer3TosGroupBox.ResumeLayout(false);
            this.layer3TosGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.callControlPrecedenceSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rtpPrecedenceSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            this.layer2GroupBox.ResumeLayout(false);
            this.layer2GroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.callControlPrioritySpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rtpPrioritySpinEdit.Properties)).EndInit();
            this.layer3DiffServGroupBox.ResumeLayout(false);
            this.layer3DiffServGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            this.xtraTabPageNAT.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl2)).EndInit();
            this.layoutControl2.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.keepAliveIntervalSpinEdit.Properties)).EndInit();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.stunServerPortSpinEdit.Properties)).EndInit();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.natSignallingPortSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.natRtpPortSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            this.panel4.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraTab.XtraTabControl xtraTabControl;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageGeneral;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageProtocol;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageQos;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageNAT;
        private System.Windows.Forms.GroupBox rtpGroupBox;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ComboBox staticRtpPortComboBox;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ComboBox srtpComboBox;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.ComboBox encodingRateComboBox;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.GroupBox layer2GroupBox;
        private System.Windows.Forms.Label label18;
        private DevExpress.XtraEditors.SpinEdit rtpPrioritySpinEdit;
        private DevExpress.XtraEditors.SpinEdit callControlPrioritySpinEdit;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.GroupBox layer3DiffServGroupBox;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.ComboBox rtpTrafficComboBox;
        private System.Windows.Forms.ComboBox callControlTrafficComboBox;
        private System.Windows.Forms.GroupBox layer3TosGroupBox;
        private DevExpress.XtraEditors.SpinEdit rtpPrecedenceSpinEdit;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.ComboBox rtpMinDelayComboBox;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.ComboBox rtpMaxThroughputComboBox;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.ComboBox rtpMaxReliabilityComboBox;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.ComboBox rtpMinCostComboBox;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.ComboBox callControlMinDelayComboBox;
        private System.Windows.Forms.Label label28;
        private DevExpress.XtraEditors.SpinEdit callControlPrecedenceSpinEdit;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.ComboBox callControlMaxThroughputComboBox;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.ComboBox callControlMaxReliabilityComboBox;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.ComboBox callControlMinCostComboBox;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.ComboBox keepAliveModeComboBox;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.ComboBox natStaticUseComboBox;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.TextBox stunServerAddressTextBox;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.ComboBox stunUseComboBox;
        private System.Windows.Forms.Label label41;
        private Teltetia.Gui.Controls.DialogButtons dialogButtons1;
        private DevExpress.XtraEditors.SpinEdit rtpPortEndSpinEdit;
        private DevExpress.XtraEditors.SpinEdit rtpPortStartSpinEdit;
        private DevExpress.XtraEditors.SpinEdit keepAliveIntervalSpinEdit;
        private Teltetia.Win32Controls.IPAddressControl natPublicAddressControl;
        private DevExpress.XtraEditors.SpinEdit natSignallingPortSpinEdit;
        private DevExpress.XtraEditors.SpinEdit natRtpPortSpinEdit;
        private DevExpress.XtraEditors.SpinEdit stunServerPortSpinEdit;
        private System.Windows.Forms.GroupBox callFeaturesGroupBox;
        private System.Windows.Forms.CheckBox useOneAudioCheckBox;
        private System.Windows.Forms.CheckBox callerIdCheckBox;
        private System.Windows.Forms.GroupBox tcpAdvancedGroupBox;
        private System.Windows.Forms.CheckBox usePeerMssCheckBox;
        private System.Windows.Forms.CheckBox rttAlgorithmCheckBox;
        private System.Windows.Forms.CheckBox pawCheckBox;
        private System.Windows.Forms.CheckBox provideTimeStampCheckBox;
        private System.Windows.Forms.CheckBox noDelayCheckBox;
        private System.Windows.Forms.CheckBox fastRetransmitCheckBox;
        private System.Windows.Forms.CheckBox sendSackCheckBox;
        private System.Windows.Forms.CheckBox permitSackCheckBox;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private System.Windows.Forms.Panel panel3;
        private DevExpress.XtraLayout.LayoutControl layoutControl2;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel4;
    }
}
