namespace Teltetia.Gui.Dialogs
{
    partial class VoIP1PropertyDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private Teltetia.Gui.Base.PropertyTabPage ptpVoIPCards;
        private Teltetia.Gui.Base.PropertyTabButton voipCardPropertyTabButton;
        private System.Windows.Forms.ComboBox comboBox14;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.ComboBox comboBox15;
        private System.Windows.Forms.Label label52;
        private Teltetia.Gui.Base.PropertyTabPage ptpVoIPLines;
        private Teltetia.Gui.Base.PropertyTabButton voipLinePropertyTabButton;
        private Teltetia.Gui.Base.PropertyTabPage ptpLiveVoIPGeneral;
        private Teltetia.Gui.Base.PropertyTabButton propertyTabButton10;
        private Teltetia.Gui.Controls.DevicePanels.LiveCtrlVoIP1GeneralPanel liveCtrlVoIPGeneralPanel;
        private Teltetia.Gui.Base.PropertyTabPage ptpLiveVoIPNetwork;
        private Teltetia.Gui.Base.PropertyTabButton propertyTabButton11;
        private Teltetia.Gui.Controls.DevicePanels.VoIP1NetworkMeteringPanel networkMeteringPanel;
        private Teltetia.Gui.Controls.DevicePanels.VoIP1LineConfigPanel voipLineConfigPanel;
        private Teltetia.Gui.Controls.DevicePanels.VoIP1CardConfigPanel voipCardConfigPanel;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.comboBox14 = new System.Windows.Forms.ComboBox();
            this.label50 = new System.Windows.Forms.Label();
            this.comboBox15 = new System.Windows.Forms.ComboBox();
            this.label52 = new System.Windows.Forms.Label();
            this.voipCardPropertyTabButton = new Teltetia.Gui.Base.PropertyTabButton();
            this.ptpVoIPCards = new Teltetia.Gui.Base.PropertyTabPage();
            this.voipCardConfigPanel = new Teltetia.Gui.Controls.DevicePanels.VoIP1CardConfigPanel();
            this.voipLinePropertyTabButton = new Teltetia.Gui.Base.PropertyTabButton();
            this.ptpVoIPLines = new Teltetia.Gui.Base.PropertyTabPage();
            this.voipLineConfigPanel = new Teltetia.Gui.Controls.DevicePanels.VoIP1LineConfigPanel();
            this.propertyTabButton10 = new Teltetia.Gui.Base.PropertyTabButton();
            this.ptpLiveVoIPGeneral = new Teltetia.Gui.Base.PropertyTabPage();
            this.liveCtrlVoIPGeneralPanel = new Teltetia.Gui.Controls.DevicePanels.LiveCtrlVoIP1GeneralPanel();
            this.propertyTabButton11 = new Teltetia.Gui.Base.PropertyTabButton();
            this.ptpLiveVoIPNetwork = new Teltetia.Gui.Base.PropertyTabPage();
            this.networkMeteringPanel = new Teltetia.Gui.Controls.DevicePanels.VoIP1NetworkMeteringPanel();
            this.ptpLiveFilters.SuspendLayout();
            this.ptpLiveDynamics.SuspendLayout();
            this.tabLiveControl.SuspendLayout();
            this.liveControlPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.propertyTabPage1.SuspendLayout();
            this.ptpVoIPCards.SuspendLayout();
            this.ptpVoIPLines.SuspendLayout();
            this.ptpLiveVoIPGeneral.SuspendLayout();
            this.ptpLiveVoIPNetwork.SuspendLayout();
            this.SuspendLayout();
            // 
            // dynamicsControl
            // 
            this.dynamicsControl.Size = new System.Drawing.Size(714, 521);
            // 
            // ptpPreambles
            // 
            this.ptpPreambles.NavTextId = "Preambles";
            // 
            // ptpVirtualControl
            // 
            this.ptpVirtualControl.NavTextId = "Virtual Control";
            // 
            // ptpVoicePrompts
            // 
            this.ptpVoicePrompts.NavTextId = "Voice Prompts";
            // 
            // ptpSecurity
            // 
            this.ptpSecurity.NavTextId = "Security";
            // 
            // ptpCallActions
            // 
            this.ptpCallActions.NavTextId = "Call Actions";
            // 
            // ptpLiveFilters
            // 
            this.ptpLiveFilters.NavTextId = "Filters";
            // 
            // ptpLiveDynamics
            // 
            this.ptpLiveDynamics.NavTextId = "Dynamics";
            this.ptpLiveDynamics.Size = new System.Drawing.Size(730, 533);
            // 
            // ptpLiveVirtualControl
            // 
            this.ptpLiveVirtualControl.NavTextId = "Virtual Control";
            // 
            // tabAlarmsAndLogging
            // 
            this.tabAlarmsAndLogging.Appearance.PageClient.BackColor = System.Drawing.SystemColors.Control;
            this.tabAlarmsAndLogging.Appearance.PageClient.Options.UseBackColor = true;
            this.tabAlarmsAndLogging.Size = new System.Drawing.Size(1051, 607);
            // 
            // tabLiveControl
            // 
            this.tabLiveControl.Appearance.PageClient.BackColor = System.Drawing.SystemColors.Control;
            this.tabLiveControl.Appearance.PageClient.Options.UseBackColor = true;
            // 
            // propertyTabControl2
            // 
            this.propertyTabControl2.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.ptpLiveVoIPGeneral,
            this.ptpLiveVoIPNetwork});
            // 
            // tabControl
            // 
            this.tabControl.SelectedTabPage = this.tabMain;
            // 
            // tabMain
            // 
            this.tabMain.Appearance.PageClient.BackColor = System.Drawing.SystemColors.Control;
            this.tabMain.Appearance.PageClient.Options.UseBackColor = true;
            // 
            // propertyTabControl1
            // 
            this.propertyTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.ptpVoIPCards,
            this.ptpVoIPLines});
            // 
            // propertyTabPage1
            // 
            this.propertyTabPage1.NavTextId = "General";
            // 
            // propertyTabButton1
            // 
            base.propertyTabButton1.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            base.propertyTabButton1.FlatAppearance.BorderSize = 0;
            base.propertyTabButton1.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            base.propertyTabButton1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            base.propertyTabButton1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            base.propertyTabButton1.Text = "General";
            // 
            // comboBox14
            // 
            this.comboBox14.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox14.FormattingEnabled = true;
            this.comboBox14.Items.AddRange(new object[] {
            "Australia"});
            this.comboBox14.Location = new System.Drawing.Point(117, 19);
            this.comboBox14.Name = "comboBox14";
            this.comboBox14.Size = new System.Drawing.Size(131, 21);
            this.comboBox14.TabIndex = 14;
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Location = new System.Drawing.Point(11, 22);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(46, 13);
            this.label50.TabIndex = 13;
            this.label50.Text = "Country";
            // 
            // comboBox15
            // 
            this.comboBox15.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox15.FormattingEnabled = true;
            this.comboBox15.Items.AddRange(new object[] {
            "1",
            "2"});
            this.comboBox15.Location = new System.Drawing.Point(117, 46);
            this.comboBox15.Name = "comboBox15";
            this.comboBox15.Size = new System.Drawing.Size(131, 21);
            this.comboBox15.TabIndex = 6;
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.Location = new System.Drawing.Point(11, 49);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(100, 13);
            this.label52.TabIndex = 5;
            this.label52.Text = "VoIP Card Quantity";
            // 
            // voipCardPropertyTabButton
            // 
            this.voipCardPropertyTabButton.Appearance = System.Windows.Forms.Appearance.Button;
            this.voipCardPropertyTabButton.BackColor = System.Drawing.Color.Transparent;
            this.voipCardPropertyTabButton.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.voipCardPropertyTabButton.FlatAppearance.BorderSize = 0;
            this.voipCardPropertyTabButton.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.voipCardPropertyTabButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.voipCardPropertyTabButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            this.voipCardPropertyTabButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.voipCardPropertyTabButton.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.voipCardPropertyTabButton.Location = new System.Drawing.Point(2, 374);
            this.voipCardPropertyTabButton.Name = "voipCardPropertyTabButton";
            this.voipCardPropertyTabButton.Size = new System.Drawing.Size(75, 60);
            this.voipCardPropertyTabButton.TabIndex = 6;
            this.voipCardPropertyTabButton.Text = "IdVoIPNetwork";
            this.voipCardPropertyTabButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.voipCardPropertyTabButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.voipCardPropertyTabButton.UseVisualStyleBackColor = false;
            // 
            // ptpVoIPCards
            // 
            this.ptpVoIPCards.Controls.Add(this.voipCardConfigPanel);
            this.ptpVoIPCards.Name = "ptpVoIPCards";
            this.ptpVoIPCards.NavFlatButton = this.voipCardPropertyTabButton;
            this.ptpVoIPCards.NavIconId = null;
            this.ptpVoIPCards.NavTextId = "IdVoIPNetwork";
            this.ptpVoIPCards.Padding = new System.Windows.Forms.Padding(4);
            this.ptpVoIPCards.Size = new System.Drawing.Size(962, 544);
            // 
            // voipCardConfigPanel
            // 
            this.voipCardConfigPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.voipCardConfigPanel.Location = new System.Drawing.Point(4, 4);
            this.voipCardConfigPanel.Name = "voipCardConfigPanel";
            this.voipCardConfigPanel.Size = new System.Drawing.Size(954, 536);
            this.voipCardConfigPanel.TabIndex = 0;
            // 
            // voipLinePropertyTabButton
            // 
            this.voipLinePropertyTabButton.Appearance = System.Windows.Forms.Appearance.Button;
            this.voipLinePropertyTabButton.BackColor = System.Drawing.Color.Transparent;
            this.voipLinePropertyTabButton.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.voipLinePropertyTabButton.FlatAppearance.BorderSize = 0;
            this.voipLinePropertyTabButton.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.voipLinePropertyTabButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.voipLinePropertyTabButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            this.voipLinePropertyTabButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.voipLinePropertyTabButton.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.voipLinePropertyTabButton.Location = new System.Drawing.Point(2, 436);
            this.voipLinePropertyTabButton.Name = "voipLinePropertyTabButton";
            this.voipLinePropertyTabButton.Size = new System.Drawing.Size(75, 60);
            this.voipLinePropertyTabButton.TabIndex = 7;
            this.voipLinePropertyTabButton.Text = "IdVoIPExtensions";
            this.voipLinePropertyTabButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.voipLinePropertyTabButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.voipLinePropertyTabButton.UseVisualStyleBackColor = false;
            // 
            // ptpVoIPLines
            // 
            this.ptpVoIPLines.Controls.Add(this.voipLineConfigPanel);
            this.ptpVoIPLines.Name = "ptpVoIPLines";
            this.ptpVoIPLines.NavFlatButton = this.voipLinePropertyTabButton;
            this.ptpVoIPLines.NavIconId = null;
            this.ptpVoIPLines.NavTextId = "IdVoIPExtensions";
            this.ptpVoIPLines.Padding = new System.Windows.Forms.Padding(4);
            this.ptpVoIPLines.Size = new System.Drawing.Size(962, 544);
            // 
            // voipLineConfigPanel
            // 
            this.voipLineConfigPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.voipLineConfigPanel.Location = new System.Drawing.Point(4, 4);
            this.voipLineConfigPanel.Name = "voipLineConfigPanel";
            this.voipLineConfigPanel.Size = new System.Drawing.Size(954, 536);
            this.voipLineConfigPanel.TabIndex = 0;
            // 
            // propertyTabButton10
            // 
            this.propertyTabButton10.Appearance = System.Windows.Forms.Appearance.Button;
            this.propertyTabButton10.BackColor = System.Drawing.Color.Transparent;
            this.propertyTabButton10.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.propertyTabButton10.FlatAppearance.BorderSize = 0;
            this.propertyTabButton10.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.propertyTabButton10.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.propertyTabButton10.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            this.propertyTabButton10.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.propertyTabButton10.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.propertyTabButton10.Location = new System.Drawing.Point(218, 2);
            this.propertyTabButton10.Name = "propertyTabButton10";
            this.propertyTabButton10.Size = new System.Drawing.Size(70, 60);
            this.propertyTabButton10.TabIndex = 6;
            this.propertyTabButton10.Text = "IdVoIPGeneral";
            this.propertyTabButton10.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton10.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton10.UseVisualStyleBackColor = false;
            // 
            // ptpLiveVoIPGeneral
            // 
            this.ptpLiveVoIPGeneral.Controls.Add(this.liveCtrlVoIPGeneralPanel);
            this.ptpLiveVoIPGeneral.Name = "ptpLiveVoIPGeneral";
            this.ptpLiveVoIPGeneral.NavFlatButton = this.propertyTabButton10;
            this.ptpLiveVoIPGeneral.NavIconId = null;
            this.ptpLiveVoIPGeneral.NavTextId = "IdVoIPGeneral";
            this.ptpLiveVoIPGeneral.Padding = new System.Windows.Forms.Padding(8, 4, 8, 8);
            this.ptpLiveVoIPGeneral.Size = new System.Drawing.Size(730, 533);
            // 
            // liveCtrlVoIPGeneralPanel
            // 
            this.liveCtrlVoIPGeneralPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.liveCtrlVoIPGeneralPanel.Location = new System.Drawing.Point(8, 4);
            this.liveCtrlVoIPGeneralPanel.Name = "liveCtrlVoIPGeneralPanel";
            this.liveCtrlVoIPGeneralPanel.Size = new System.Drawing.Size(714, 521);
            this.liveCtrlVoIPGeneralPanel.TabIndex = 0;
            // 
            // propertyTabButton11
            // 
            this.propertyTabButton11.Appearance = System.Windows.Forms.Appearance.Button;
            this.propertyTabButton11.BackColor = System.Drawing.Color.Transparent;
            this.propertyTabButton11.Checked = true;
            this.propertyTabButton11.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.propertyTabButton11.FlatAppearance.BorderSize = 0;
            this.propertyTabButton11.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.propertyTabButton11.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.propertyTabButton11.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            this.propertyTabButton11.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.propertyTabButton11.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.propertyTabButton11.Location = new System.Drawing.Point(290, 2);
            this.propertyTabButton11.Name = "propertyTabButton11";
            this.propertyTabButton11.Size = new System.Drawing.Size(70, 60);
            this.propertyTabButton11.TabIndex = 7;
            this.propertyTabButton11.TabStop = true;
            this.propertyTabButton11.Text = "IdVoIPNetwork";
            this.propertyTabButton11.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton11.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton11.UseVisualStyleBackColor = false;
            // 
            // ptpLiveVoIPNetwork
            // 
            this.ptpLiveVoIPNetwork.Controls.Add(this.networkMeteringPanel);
            this.ptpLiveVoIPNetwork.Name = "ptpLiveVoIPNetwork";
            this.ptpLiveVoIPNetwork.NavFlatButton = this.propertyTabButton11;
            this.ptpLiveVoIPNetwork.NavIconId = null;
            this.ptpLiveVoIPNetwork.NavTextId = "IdVoIPNetwork";
            this.ptpLiveVoIPNetwork.Padding = new System.Windows.Forms.Padding(8);
            this.ptpLiveVoIPNetwork.Size = new System.Drawing.Size(730, 533);
            // 
            // networkMeteringPanel
            // 
            this.networkMeteringPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.networkMeteringPanel.Location = new System.Drawing.Point(8, 8);
            this.networkMeteringPanel.Name = "networkMeteringPanel";
            this.networkMeteringPanel.Size = new System.Drawing.Size(714, 517);
            this.networkMeteringPanel.TabIndex = 0;
            // 
            // VoIP1PropertyDialog
            // 
            this.ClientSize = new System.Drawing.Size(1067, 713);
            this.helpProvider.SetHelpKeyword(this, "Place Holder");
            this.helpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.KeywordIndex);
            this.Name = "VoIP1PropertyDialog";
            this.helpProvider.SetShowHelp(this, true);
            this.ptpLiveFilters.ResumeLayout(false);
            this.ptpLiveDynamics.ResumeLayout(false);
            this.tabLiveControl.ResumeLayout(false);
            this.liveControlPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.propertyTabPage1.ResumeLayout(false);
            this.ptpVoIPCards.ResumeLayout(false);
            this.ptpVoIPLines.ResumeLayout(false);
            this.ptpLiveVoIPGeneral.ResumeLayout(false);
            this.ptpLiveVoIPNetwork.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
