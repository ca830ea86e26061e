namespace Teltetia.Gui.Controls.DevicePanels
{
    partial class LiveCtrlVoIP1GeneralPanel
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LiveCtrlVoIP1GeneralPanel));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dtmfViaSipInfoComboBox = new System.Windows.Forms.ComboBox();
            this.label47 = new System.Windows.Forms.Label();
            this.autoAnswerRingCountComboBox = new System.Windows.Forms.ComboBox();
            this.label61 = new System.Windows.Forms.Label();
            this.oobDtmfComboBox = new System.Windows.Forms.ComboBox();
            this.label45 = new System.Windows.Forms.Label();
            this.groupBox30 = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.sentRtpPacketsTextBox = new System.Windows.Forms.TextBox();
            this.receivedRtpPacketTextBox = new System.Windows.Forms.TextBox();
            this.packetSizeTextBox = new System.Windows.Forms.TextBox();
            this.codecUsedTextBox = new System.Windows.Forms.TextBox();
            this.label129 = new System.Windows.Forms.Label();
            this.label131 = new System.Windows.Forms.Label();
            this.label133 = new System.Windows.Forms.Label();
            this.label135 = new System.Windows.Forms.Label();
            this.groupBox17 = new System.Windows.Forms.GroupBox();
            this.sipRegTextBox = new System.Windows.Forms.TextBox();
            this.lineInUseTextBox = new System.Windows.Forms.TextBox();
            this.ringingTextBox = new System.Windows.Forms.TextBox();
            this.lineReadyTextBox = new System.Windows.Forms.TextBox();
            this.label79 = new System.Windows.Forms.Label();
            this.label66 = new System.Windows.Forms.Label();
            this.label63 = new System.Windows.Forms.Label();
            this.label64 = new System.Windows.Forms.Label();
            this.groupBox14 = new System.Windows.Forms.GroupBox();
            this.voipCodecGrid = new DevExpress.XtraGrid.GridControl();
            this.voipCodecGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnUse = new DevExpress.XtraGrid.Columns.GridColumn();
            this.useCodecCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridColumnCodec = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnJitterBufferMin = new DevExpress.XtraGrid.Columns.GridColumn();
            this.minJitterComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.gridColumnJitterBufferMax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.maxJitterComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.toolStripCodec = new System.Windows.Forms.MenuStrip();
            this.extensionToolStripLabel = new System.Windows.Forms.ToolStripLabel();
            this.extensionToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.moveUpButton = new System.Windows.Forms.ToolStripButton();
            this.moveDownButton = new System.Windows.Forms.ToolStripButton();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControl2 = new DevExpress.XtraLayout.LayoutControl();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.groupBox1.SuspendLayout();
            this.groupBox30.SuspendLayout();
            this.groupBox17.SuspendLayout();
            this.groupBox14.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.voipCodecGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.voipCodecGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.useCodecCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.minJitterComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxJitterComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.toolStripCodec.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl2)).BeginInit();
            this.layoutControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dtmfViaSipInfoComboBox);
            this.groupBox1.Controls.Add(this.label47);
            this.groupBox1.Controls.Add(this.autoAnswerRingCountComboBox);
            this.groupBox1.Controls.Add(this.label61);
            this.groupBox1.Controls.Add(this.oobDtmfComboBox);
            this.groupBox1.Controls.Add(this.label45);
            this.groupBox1.Location = new System.Drawing.Point(0, 132);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.groupBox1.Size = new System.Drawing.Size(249, 177);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "IdLineControl";
            // 
            // dtmfViaSipInfoComboBox
            // 
            this.dtmfViaSipInfoComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dtmfViaSipInfoComboBox.FormattingEnabled = true;
            this.dtmfViaSipInfoComboBox.Location = new System.Drawing.Point(137, 47);
            this.dtmfViaSipInfoComboBox.Name = "dtmfViaSipInfoComboBox";
            this.dtmfViaSipInfoComboBox.Size = new System.Drawing.Size(100, 21);
            this.dtmfViaSipInfoComboBox.TabIndex = 15;
            this.dtmfViaSipInfoComboBox.SelectedIndexChanged += new System.EventHandler(this.OnVoIPTonesChanged);
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(8, 51);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(96, 13);
            this.label47.TabIndex = 14;
            this.label47.Text = "IdDTMFViaSIPInfo";
            // 
            // autoAnswerRingCountComboBox
            // 
            this.autoAnswerRingCountComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.autoAnswerRingCountComboBox.FormattingEnabled = true;
            this.autoAnswerRingCountComboBox.Location = new System.Drawing.Point(137, 74);
            this.autoAnswerRingCountComboBox.Name = "autoAnswerRingCountComboBox";
            this.autoAnswerRingCountComboBox.Size = new System.Drawing.Size(100, 21);
            this.autoAnswerRingCountComboBox.TabIndex = 1;
            this.autoAnswerRingCountComboBox.SelectedIndexChanged += new System.EventHandler(this.OnVoIPCallFeaturesChanged);
            // 
            // label61
            // 
            this.label61.AutoSize = true;
            this.label61.Location = new System.Drawing.Point(8, 78);
            this.label61.Name = "label61";
            this.label61.Size = new System.Drawing.Size(123, 13);
            this.label61.TabIndex = 0;
            this.label61.Text = "IdAutoAnswerRingCount";
            // 
            // oobDtmfComboBox
            // 
            this.oobDtmfComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.oobDtmfComboBox.FormattingEnabled = true;
            this.oobDtmfComboBox.Location = new System.Drawing.Point(137, 20);
            this.oobDtmfComboBox.Name = "oobDtmfComboBox";
            this.oobDtmfComboBox.Size = new System.Drawing.Size(100, 21);
            this.oobDtmfComboBox.TabIndex = 11;
            this.oobDtmfComboBox.SelectedIndexChanged += new System.EventHandler(this.OnVoIPTonesChanged);
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(8, 24);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(99, 13);
            this.label45.TabIndex = 10;
            this.label45.Text = "IdOutOfBandDTMF";
            // 
            // groupBox30
            // 
            this.groupBox30.Controls.Add(this.label5);
            this.groupBox30.Controls.Add(this.sentRtpPacketsTextBox);
            this.groupBox30.Controls.Add(this.receivedRtpPacketTextBox);
            this.groupBox30.Controls.Add(this.packetSizeTextBox);
            this.groupBox30.Controls.Add(this.codecUsedTextBox);
            this.groupBox30.Controls.Add(this.label129);
            this.groupBox30.Controls.Add(this.label131);
            this.groupBox30.Controls.Add(this.label133);
            this.groupBox30.Controls.Add(this.label135);
            this.groupBox30.Location = new System.Drawing.Point(8, 0);
            this.groupBox30.Name = "groupBox30";
            this.groupBox30.Size = new System.Drawing.Size(466, 130);
            this.groupBox30.TabIndex = 0;
            this.groupBox30.TabStop = false;
            this.groupBox30.Text = "IdCallStatistics";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(240, 50);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(29, 13);
            this.label5.TabIndex = 17;
            this.label5.Text = "Idms";
            // 
            // sentRtpPacketsTextBox
            // 
            this.sentRtpPacketsTextBox.Location = new System.Drawing.Point(134, 98);
            this.sentRtpPacketsTextBox.Name = "sentRtpPacketsTextBox";
            this.sentRtpPacketsTextBox.ReadOnly = true;
            this.sentRtpPacketsTextBox.Size = new System.Drawing.Size(100, 20);
            this.sentRtpPacketsTextBox.TabIndex = 7;
            this.sentRtpPacketsTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // receivedRtpPacketTextBox
            // 
            this.receivedRtpPacketTextBox.Location = new System.Drawing.Point(134, 72);
            this.receivedRtpPacketTextBox.Name = "receivedRtpPacketTextBox";
            this.receivedRtpPacketTextBox.ReadOnly = true;
            this.receivedRtpPacketTextBox.Size = new System.Drawing.Size(100, 20);
            this.receivedRtpPacketTextBox.TabIndex = 5;
            this.receivedRtpPacketTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // packetSizeTextBox
            // 
            this.packetSizeTextBox.Location = new System.Drawing.Point(134, 46);
            this.packetSizeTextBox.Name = "packetSizeTextBox";
            this.packetSizeTextBox.ReadOnly = true;
            this.packetSizeTextBox.Size = new System.Drawing.Size(100, 20);
            this.packetSizeTextBox.TabIndex = 3;
            this.packetSizeTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // codecUsedTextBox
            // 
            this.codecUsedTextBox.Location = new System.Drawing.Point(134, 20);
            this.codecUsedTextBox.Name = "codecUsedTextBox";
            this.codecUsedTextBox.ReadOnly = true;
            this.codecUsedTextBox.Size = new System.Drawing.Size(100, 20);
            this.codecUsedTextBox.TabIndex = 1;
            this.codecUsedTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label129
            // 
            this.label129.AutoSize = true;
            this.label129.Location = new System.Drawing.Point(8, 102);
            this.label129.Margin = new System.Windows.Forms.Padding(5);
            this.label129.Name = "label129";
            this.label129.Size = new System.Drawing.Size(99, 13);
            this.label129.TabIndex = 6;
            this.label129.Text = "IdSentRTPPackets";
            // 
            // label131
            // 
            this.label131.AutoSize = true;
            this.label131.Location = new System.Drawing.Point(8, 76);
            this.label131.Margin = new System.Windows.Forms.Padding(5);
            this.label131.Name = "label131";
            this.label131.Size = new System.Drawing.Size(123, 13);
            this.label131.TabIndex = 4;
            this.label131.Text = "IdReceivedRTPPackets";
            // 
            // label133
            // 
            this.label133.AutoSize = true;
            this.label133.Location = new System.Drawing.Point(8, 50);
            this.label133.Margin = new System.Windows.Forms.Padding(5);
            this.label133.Name = "label133";
            this.label133.Size = new System.Drawing.Size(70, 13);
            this.label133.TabIndex = 2;
            this.label133.Text = "IdPacketSize";
            // 
            // label135
            // 
            this.label135.AutoSize = true;
            this.label135.Location = new System.Drawing.Point(8, 24);
            this.label135.Margin = new System.Windows.Forms.Padding(5);
            this.label135.Name = "label135";
            this.label135.Size = new System.Drawing.Size(72, 13);
            this.label135.TabIndex = 0;
            this.label135.Text = "IdCodecUsed";
            // 
            // groupBox17
            // 
            this.groupBox17.Controls.Add(this.sipRegTextBox);
            this.groupBox17.Controls.Add(this.lineInUseTextBox);
            this.groupBox17.Controls.Add(this.ringingTextBox);
            this.groupBox17.Controls.Add(this.lineReadyTextBox);
            this.groupBox17.Controls.Add(this.label79);
            this.groupBox17.Controls.Add(this.label66);
            this.groupBox17.Controls.Add(this.label63);
            this.groupBox17.Controls.Add(this.label64);
            this.groupBox17.Location = new System.Drawing.Point(0, 0);
            this.groupBox17.Name = "groupBox17";
            this.groupBox17.Size = new System.Drawing.Size(249, 130);
            this.groupBox17.TabIndex = 0;
            this.groupBox17.TabStop = false;
            this.groupBox17.Text = "IdLineStatus";
            // 
            // sipRegTextBox
            // 
            this.sipRegTextBox.Location = new System.Drawing.Point(137, 98);
            this.sipRegTextBox.Name = "sipRegTextBox";
            this.sipRegTextBox.ReadOnly = true;
            this.sipRegTextBox.Size = new System.Drawing.Size(100, 20);
            this.sipRegTextBox.TabIndex = 7;
            this.sipRegTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lineInUseTextBox
            // 
            this.lineInUseTextBox.Location = new System.Drawing.Point(137, 72);
            this.lineInUseTextBox.Name = "lineInUseTextBox";
            this.lineInUseTextBox.ReadOnly = true;
            this.lineInUseTextBox.Size = new System.Drawing.Size(100, 20);
            this.lineInUseTextBox.TabIndex = 5;
            this.lineInUseTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // ringingTextBox
            // 
            this.ringingTextBox.Location = new System.Drawing.Point(137, 46);
            this.ringingTextBox.Name = "ringingTextBox";
            this.ringingTextBox.ReadOnly = true;
            this.ringingTextBox.Size = new System.Drawing.Size(100, 20);
            this.ringingTextBox.TabIndex = 3;
            this.ringingTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lineReadyTextBox
            // 
            this.lineReadyTextBox.Location = new System.Drawing.Point(137, 20);
            this.lineReadyTextBox.Name = "lineReadyTextBox";
            this.lineReadyTextBox.ReadOnly = true;
            this.lineReadyTextBox.Size = new System.Drawing.Size(100, 20);
            this.lineReadyTextBox.TabIndex = 1;
            this.lineReadyTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label79
            // 
            this.label79.AutoSize = true;
            this.label79.Location = new System.Drawing.Point(8, 102);
            this.label79.Margin = new System.Windows.Forms.Padding(5);
            this.label79.Name = "label79";
            this.label79.Size = new System.Drawing.Size(89, 13);
            this.label79.TabIndex = 6;
            this.label79.Text = "IdSIPRegistration";
            // 
            // label66
            // 
            this.label66.AutoSize = true;
            this.label66.Location = new System.Drawing.Point(8, 76);
            this.label66.Margin = new System.Windows.Forms.Padding(5);
            this.label66.Name = "label66";
            this.label66.Size = new System.Drawing.Size(64, 13);
            this.label66.TabIndex = 4;
            this.label66.Text = "IdLineInUse";
            // 
            // label63
            // 
            this.label63.AutoSize = true;
            this.label63.Location = new System.Drawing.Point(8, 24);
            this.label63.Margin = new System.Windows.Forms.Padding(5);
            this.label63.Name = "label63";
            this.label63.Size = new System.Drawing.Size(67, 13);
            this.label63.TabIndex = 0;
            this.label63.Text = "IdLineReady";
            // 
            // label64
            // 
            this.label64.AutoSize = true;
            this.label64.Location = new System.Drawing.Point(8, 50);
            this.label64.Margin = new System.Windows.Forms.Padding(5);
            this.label64.Name = "label64";
            this.label64.Size = new System.Drawing.Size(52, 13);
            this.label64.TabIndex = 2;
            this.label64.Text = "IdRinging";
            // 
            // groupBox14
            // 
            this.groupBox14.Controls.Add(this.voipCodecGrid);
            this.groupBox14.Controls.Add(this.toolStripCodec);
            this.groupBox14.Location = new System.Drawing.Point(8, 132);
            this.groupBox14.Name = "groupBox14";
            this.groupBox14.Padding = new System.Windows.Forms.Padding(8, 4, 8, 8);
            this.groupBox14.Size = new System.Drawing.Size(466, 177);
            this.groupBox14.TabIndex = 2;
            this.groupBox14.TabStop = false;
            this.groupBox14.Text = "IdVoiceCodec";
            // 
            // voipCodecGrid
            // 
            this.voipCodecGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.voipCodecGrid.Location = new System.Drawing.Point(8, 44);
            this.voipCodecGrid.MainView = this.voipCodecGridView;
            this.voipCodecGrid.Name = "voipCodecGrid";
            this.voipCodecGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.useCodecCheckEdit,
            this.minJitterComboBox,
            this.maxJitterComboBox});
            this.voipCodecGrid.Size = new System.Drawing.Size(450, 125);
            this.voipCodecGrid.TabIndex = 1;
            this.voipCodecGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.voipCodecGridView,
            this.gridView1});
            // 
            // voipCodecGridView
            // 
            this.voipCodecGridView.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.voipCodecGridView.Appearance.HeaderPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.voipCodecGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnUse,
            this.gridColumnCodec,
            this.gridColumnJitterBufferMin,
            this.gridColumnJitterBufferMax});
            this.voipCodecGridView.CustomizationFormBounds = new System.Drawing.Rectangle(2286, 273, 216, 192);
            this.voipCodecGridView.GridControl = this.voipCodecGrid;
            this.voipCodecGridView.Name = "voipCodecGridView";
            this.voipCodecGridView.OptionsBehavior.FocusLeaveOnTab = true;
            this.voipCodecGridView.OptionsCustomization.AllowColumnMoving = false;
            this.voipCodecGridView.OptionsCustomization.AllowFilter = false;
            this.voipCodecGridView.OptionsCustomization.AllowGroup = false;
            this.voipCodecGridView.OptionsCustomization.AllowSort = false;
            this.voipCodecGridView.OptionsMenu.EnableColumnMenu = false;
            this.voipCodecGridView.OptionsView.ShowGroupPanel = false;
            this.voipCodecGridView.OptionsView.ShowIndicator = false;
            // 
            // gridColumnUse
            // 
            this.gridColumnUse.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnUse.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnUse.Caption = "IdUse";
            this.gridColumnUse.ColumnEdit = this.useCodecCheckEdit;
            this.gridColumnUse.FieldName = "Enable";
            this.gridColumnUse.Name = "gridColumnUse";
            this.gridColumnUse.Visible = true;
            this.gridColumnUse.VisibleIndex = 0;
            this.gridColumnUse.Width = 33;
            // 
            // useCodecCheckEdit
            // 
            this.useCodecCheckEdit.AutoHeight = false;
            this.useCodecCheckEdit.Caption = "Check";
            this.useCodecCheckEdit.Name = "useCodecCheckEdit";
            this.useCodecCheckEdit.CheckedChanged += new System.EventHandler(this.OnUseCodecCheckEditCheckedChanged);
            // 
            // gridColumnCodec
            // 
            this.gridColumnCodec.Caption = "IdCodec";
            this.gridColumnCodec.FieldName = "Name";
            this.gridColumnCodec.Name = "gridColumnCodec";
            this.gridColumnCodec.OptionsColumn.AllowEdit = false;
            this.gridColumnCodec.OptionsColumn.AllowFocus = false;
            this.gridColumnCodec.OptionsColumn.ReadOnly = true;
            this.gridColumnCodec.Visible = true;
            this.gridColumnCodec.VisibleIndex = 1;
            this.gridColumnCodec.Width = 84;
            // 
            // gridColumnJitterBufferMin
            // 
            this.gridColumnJitterBufferMin.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumnJitterBufferMin.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnJitterBufferMin.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnJitterBufferMin.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnJitterBufferMin.Caption = "IdJitterBufferMin";
            this.gridColumnJitterBufferMin.ColumnEdit = this.minJitterComboBox;
            this.gridColumnJitterBufferMin.FieldName = "MinJitterBuffer";
            this.gridColumnJitterBufferMin.Name = "gridColumnJitterBufferMin";
            this.gridColumnJitterBufferMin.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.gridColumnJitterBufferMin.Visible = true;
            this.gridColumnJitterBufferMin.VisibleIndex = 2;
            this.gridColumnJitterBufferMin.Width = 118;
            // 
            // minJitterComboBox
            // 
            this.minJitterComboBox.AutoHeight = false;
            this.minJitterComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.minJitterComboBox.DropDownRows = 10;
            this.minJitterComboBox.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.minJitterComboBox.Name = "minJitterComboBox";
            this.minJitterComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.minJitterComboBox.SelectedIndexChanged += new System.EventHandler(this.OnJitterComboBoxSelectedIndexChanged);
            this.minJitterComboBox.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.OnMinJitterBufferComboBoxQueryPopUp);
            // 
            // gridColumnJitterBufferMax
            // 
            this.gridColumnJitterBufferMax.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumnJitterBufferMax.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnJitterBufferMax.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnJitterBufferMax.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnJitterBufferMax.Caption = "IdJitterBufferMax";
            this.gridColumnJitterBufferMax.ColumnEdit = this.maxJitterComboBox;
            this.gridColumnJitterBufferMax.FieldName = "MaxJitterBuffer";
            this.gridColumnJitterBufferMax.Name = "gridColumnJitterBufferMax";
            this.gridColumnJitterBufferMax.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.gridColumnJitterBufferMax.Visible = true;
            this.gridColumnJitterBufferMax.VisibleIndex = 3;
            this.gridColumnJitterBufferMax.Width = 104;
            // 
            // maxJitterComboBox
            // 
            this.maxJitterComboBox.AutoHeight = false;
            this.maxJitterComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.maxJitterComboBox.DropDownRows = 10;
            this.maxJitterComboBox.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.maxJitterComboBox.Name = "maxJitterComboBox";
            this.maxJitterComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.maxJitterComboBox.SelectedIndexChanged += new System.EventHandler(this.OnJitterComboBoxSelectedIndexChanged);
            this.maxJitterComboBox.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.OnMaxJitterButterComboBoxQueryPopUp);
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.voipCodecGrid;
            this.gridView1.Name = "gridView1";
            // 
            // toolStripCodec
            // 
            this.toolStripCodec.BackColor = System.Drawing.SystemColors.Control;
            this.toolStripCodec.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.extensionToolStripLabel,
            this.extensionToolStripSeparator,
            this.moveUpButton,
            this.moveDownButton});
            this.toolStripCodec.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.toolStripCodec.Location = new System.Drawing.Point(8, 17);
            this.toolStripCodec.Name = "toolStripCodec";
            this.toolStripCodec.Padding = new System.Windows.Forms.Padding(2);
            this.toolStripCodec.Size = new System.Drawing.Size(450, 27);
            this.toolStripCodec.TabIndex = 0;
            this.toolStripCodec.Text = "toolStrip2";
            // 
            // extensionToolStripLabel
            // 
            this.extensionToolStripLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.extensionToolStripLabel.Name = "extensionToolStripLabel";
            this.extensionToolStripLabel.Size = new System.Drawing.Size(102, 20);
            this.extensionToolStripLabel.Text = "IdCodecPriorities";
            // 
            // extensionToolStripSeparator
            // 
            this.extensionToolStripSeparator.Name = "extensionToolStripSeparator";
            this.extensionToolStripSeparator.Size = new System.Drawing.Size(6, 23);
            // 
            // moveUpButton
            // 
            this.moveUpButton.Image = ((System.Drawing.Image)(resources.GetObject("moveUpButton.Image")));
            this.moveUpButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.moveUpButton.Name = "moveUpButton";
            this.moveUpButton.Size = new System.Drawing.Size(82, 20);
            this.moveUpButton.Text = "IdMoveUp";
            this.moveUpButton.Click += new System.EventHandler(this.OnMoveUpButtonClicked);
            // 
            // moveDownButton
            // 
            this.moveDownButton.Image = ((System.Drawing.Image)(resources.GetObject("moveDownButton.Image")));
            this.moveDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.moveDownButton.Name = "moveDownButton";
            this.moveDownButton.Size = new System.Drawing.Size(98, 20);
            this.moveDownButton.Text = "IdMoveDown";
            this.moveDownButton.Click += new System.EventHandler(this.OnMoveDownButtonClicked);
            // 
            // layoutControl1
            // 
            this.layoutControl1.AutoScroll = false;
            this.layoutControl1.Controls.Add(this.groupBox30);
            this.layoutControl1.Controls.Add(this.groupBox14);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(249, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsFocus.EnableAutoTabOrder = false;
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(474, 350);
            this.layoutControl1.TabIndex = 18;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem4,
            this.layoutControlItem6});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new System.Drawing.Size(474, 350);
            this.layoutControlGroup1.Text = "layoutControlGroup1";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.groupBox30;
            this.layoutControlItem4.CustomizationFormText = "layoutControlItem4";
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem4.MaxSize = new System.Drawing.Size(0, 130);
            this.layoutControlItem4.MinSize = new System.Drawing.Size(1, 130);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Padding = new DevExpress.XtraLayout.Utils.Padding(8, 0, 0, 0);
            this.layoutControlItem4.Size = new System.Drawing.Size(474, 130);
            this.layoutControlItem4.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem4.Text = "layoutControlItem4";
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextToControlDistance = 0;
            this.layoutControlItem4.TextVisible = false;
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.groupBox14;
            this.layoutControlItem6.CustomizationFormText = "layoutControlItem6";
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 130);
            this.layoutControlItem6.MaxSize = new System.Drawing.Size(0, 179);
            this.layoutControlItem6.MinSize = new System.Drawing.Size(1, 179);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Padding = new DevExpress.XtraLayout.Utils.Padding(8, 0, 2, 0);
            this.layoutControlItem6.Size = new System.Drawing.Size(474, 220);
            this.layoutControlItem6.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem6.Text = "layoutControlItem6";
            this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem6.TextToControlDistance = 0;
            this.layoutControlItem6.TextVisible = false;
            // 
            // layoutControl2
            // 
            this.layoutControl2.AutoScroll = false;
            this.layoutControl2.Controls.Add(this.groupBox17);
            this.layoutControl2.Controls.Add(this.groupBox1);
            this.layoutControl2.Dock = System.Windows.Forms.DockStyle.Left;
            this.layoutControl2.Location = new System.Drawing.Point(0, 0);
            this.layoutControl2.Name = "layoutControl2";
            this.layoutControl2.OptionsFocus.EnableAutoTabOrder = false;
            this.layoutControl2.Root = this.layoutControlGroup2;
            this.layoutControl2.Size = new System.Drawing.Size(249, 350);
            this.layoutControl2.TabIndex = 17;
            this.layoutControl2.Text = "layoutControl2";
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.CustomizationFormText = "layoutControlGroup2";
            this.layoutControlGroup2.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup2.GroupBordersVisible = false;
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem2});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup2.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup2.Size = new System.Drawing.Size(249, 350);
            this.layoutControlGroup2.Text = "layoutControlGroup2";
            this.layoutControlGroup2.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.groupBox17;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.MaxSize = new System.Drawing.Size(249, 130);
            this.layoutControlItem1.MinSize = new System.Drawing.Size(249, 130);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItem1.Size = new System.Drawing.Size(249, 130);
            this.layoutControlItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.groupBox1;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 130);
            this.layoutControlItem2.MaxSize = new System.Drawing.Size(249, 179);
            this.layoutControlItem2.MinSize = new System.Drawing.Size(249, 179);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 2, 0);
            this.layoutControlItem2.Size = new System.Drawing.Size(249, 220);
            this.layoutControlItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem2.Text = "layoutControlItem2";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            // 
            // LiveCtrlVoIP1GeneralPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Controls.Add(this.layoutControl2);
            this.Name = "LiveCtrlVoIP1GeneralPanel";
            this.Size = new System.Drawing.Size(723, 350);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox30.ResumeLayout(false);
            this.groupBox30.PerformLayout();
            this.groupBox17.ResumeLayout(false);
            this.groupBox17.PerformLayout();
            this.groupBox14.ResumeLayout(false);
            this.groupBox14.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.voipCodecGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.voipCodecGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.useCodecCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.minJitterComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxJitterComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.toolStripCodec.ResumeLayout(false);
            this.toolStripCodec.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl2)).EndInit();
            this.layoutControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox dtmfViaSipInfoComboBox;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.ComboBox oobDtmfComboBox;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.GroupBox groupBox30;
        private System.Windows.Forms.Label label129;
        private System.Windows.Forms.Label label131;
        private System.Windows.Forms.Label label133;
        private System.Windows.Forms.Label label135;
        private System.Windows.Forms.GroupBox groupBox17;
        private System.Windows.Forms.Label label79;
        private System.Windows.Forms.Label label66;
        private System.Windows.Forms.Label label63;
        private System.Windows.Forms.Label label64;
        private System.Windows.Forms.GroupBox groupBox14;
        private DevExpress.XtraGrid.GridControl voipCodecGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView voipCodecGridView;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnUse;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit useCodecCheckEdit;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnCodec;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnJitterBufferMin;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox minJitterComboBox;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnJitterBufferMax;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private System.Windows.Forms.MenuStrip toolStripCodec;
        private System.Windows.Forms.ToolStripLabel extensionToolStripLabel;
        private System.Windows.Forms.ToolStripSeparator extensionToolStripSeparator;
        private System.Windows.Forms.ToolStripButton moveUpButton;
        private System.Windows.Forms.ToolStripButton moveDownButton;
        private System.Windows.Forms.ComboBox autoAnswerRingCountComboBox;
        private System.Windows.Forms.Label label61;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.LayoutControl layoutControl2;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private System.Windows.Forms.TextBox lineReadyTextBox;
        private System.Windows.Forms.TextBox lineInUseTextBox;
        private System.Windows.Forms.TextBox ringingTextBox;
        private System.Windows.Forms.TextBox sipRegTextBox;
        private System.Windows.Forms.TextBox sentRtpPacketsTextBox;
        private System.Windows.Forms.TextBox receivedRtpPacketTextBox;
        private System.Windows.Forms.TextBox packetSizeTextBox;
        private System.Windows.Forms.TextBox codecUsedTextBox;
        private System.Windows.Forms.Label label5;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox maxJitterComboBox;
    }
}
