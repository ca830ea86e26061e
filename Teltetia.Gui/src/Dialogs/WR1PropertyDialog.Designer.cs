using System.Collections.Generic;
using System.Windows.Forms;
using Teltetia.Core.Properties;
using Teltetia.Core;
using Teltetia.Gui.Base;
using Teltetia.Gui.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid;

namespace Teltetia.Gui.Dialogs
{
    partial class WR1PropertyDialog
    {
        private System.ComponentModel.IContainer components;
        private Label zoneStatusLabel;
        private GroupBox systemMuteGroupBox;
        private Label systemMuteLabel;
        private CheckBox inhibitPagingCheckBox;
        private CheckBox backgroundMutedCheckBox;
        private GroupBox pagingGroupBox;
        private ListBox currentlySelectedBackgroundChannelList;
        private GroupBox currentBackgroundGroupBox;
        private ZoneFader zoneFader;
        private PropertyTabPage propertyTabPage2;
        private ZoneDropDown zoneDropDown;
        private GroupBox zoneConfigGroupBox;
        private Panel selectedZonePanel;
        private Label selectedZoneLabel;
        private Teltetia.Gui.Controls.SecuredControls.SecuredCheckBox allowInhibitPagingCheckBox;
        protected internal PropertyTabButton propertyTabButton2;
        private GridControl backgroundChannelGrid;
        private GridView backgroundChannelGridView;
        private GridColumn gridColumn1;
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {            
            if (disposing
                && (components != null))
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WR1PropertyDialog));
            this.zoneConfigGroupBox = new System.Windows.Forms.GroupBox();
            this.backgroundChannelGrid = new DevExpress.XtraGrid.GridControl();
            this.backgroundChannelGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.selectedZonePanel = new System.Windows.Forms.Panel();
            this.selectedZoneLabel = new System.Windows.Forms.Label();
            this.zoneDropDown = new Teltetia.Gui.Controls.ZoneDropDown();
            this.propertyTabButton2 = new Teltetia.Gui.Base.PropertyTabButton();
            this.propertyTabPage2 = new Teltetia.Gui.Base.PropertyTabPage();
            this.currentBackgroundGroupBox = new System.Windows.Forms.GroupBox();
            this.currentlySelectedBackgroundChannelList = new System.Windows.Forms.ListBox();
            this.pagingGroupBox = new System.Windows.Forms.GroupBox();
            this.allowInhibitPagingCheckBox = new Teltetia.Gui.Controls.SecuredControls.SecuredCheckBox();
            this.zoneStatusLabel = new System.Windows.Forms.Label();
            this.inhibitPagingCheckBox = new System.Windows.Forms.CheckBox();
            this.systemMuteGroupBox = new System.Windows.Forms.GroupBox();
            this.systemMuteLabel = new System.Windows.Forms.Label();
            this.backgroundMutedCheckBox = new System.Windows.Forms.CheckBox();
            this.zoneFader = new Teltetia.Gui.Controls.ZoneFader();
            this.tabLiveControl.SuspendLayout();
            this.gradientUserControl6.SuspendLayout();
            this.liveControlPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.propertyTabPage1.SuspendLayout();
            this.zoneConfigGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.backgroundChannelGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.backgroundChannelGridView)).BeginInit();
            this.selectedZonePanel.SuspendLayout();
            this.propertyTabPage2.SuspendLayout();
            this.currentBackgroundGroupBox.SuspendLayout();
            this.pagingGroupBox.SuspendLayout();
            this.systemMuteGroupBox.SuspendLayout();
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
            this.deviceStatusLabel.Location = new System.Drawing.Point(682, 3);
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
            this.propertyTabControl2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.propertyTabControl2.Location = new System.Drawing.Point(95, 3);
            this.propertyTabControl2.Size = new System.Drawing.Size(677, 476);
            this.propertyTabControl2.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.propertyTabPage2});
            // 
            // gradientUserControl6
            // 
            this.gradientUserControl6.StartColor = System.Drawing.Color.Cornsilk;
            this.gradientUserControl6.EndColor = System.Drawing.Color.Tan;
            this.gradientUserControl6.Controls.Add(this.zoneFader);
            this.gradientUserControl6.Controls.Add(this.backgroundMutedCheckBox);
            this.gradientUserControl6.Size = new System.Drawing.Size(88, 476);
            // 
            // liveControlPanel
            // 
            this.liveControlPanel.Size = new System.Drawing.Size(775, 482);
            // 
            // fillerPanel
            // 
            this.fillerPanel.Location = new System.Drawing.Point(91, 3);
            this.fillerPanel.Size = new System.Drawing.Size(4, 476);
            // 
            // tabControl
            // 
            this.tabControl.SelectedTabPage = this.tabMain;
            this.tabControl.Size = new System.Drawing.Size(832, 404);
            this.tabControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.OnTabControlSelectedIndexChanged);
            // 
            // tabMain
            // 
            this.tabMain.Appearance.PageClient.BackColor = System.Drawing.SystemColors.Control;
            this.tabMain.Appearance.PageClient.Options.UseBackColor = true;
            this.tabMain.Size = new System.Drawing.Size(824, 376);
            this.tabMain.Text = "IdConfigurationSettings";
            // 
            // propertyTabControl1
            // 
            this.propertyTabControl1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.propertyTabControl1.Size = new System.Drawing.Size(818, 315);
            // 
            // propertyTabPage1
            // 
            this.propertyTabPage1.Controls.Add(this.zoneConfigGroupBox);
            this.propertyTabPage1.NavIconId = ((System.Drawing.Image)(resources.GetObject("propertyTabPage1.NavIconId")));
            this.propertyTabPage1.NavTextId = "IdGeneral";
            this.propertyTabPage1.Padding = new System.Windows.Forms.Padding(8);
            this.propertyTabPage1.Size = new System.Drawing.Size(735, 313);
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
            this.deviceDialogStateIndicator.Size = new System.Drawing.Size(830, 70);
            // 
            // deviceNameTextBox
            // 
            this.deviceNameTextBox.Size = new System.Drawing.Size(180, 20);
            // 
            // cbId
            // 
            this.cbId.Location = new System.Drawing.Point(673, 23);
            this.cbId.Size = new System.Drawing.Size(138, 21);
            // 
            // descriptionTextBox
            // 
            this.descriptionTextBox.Location = new System.Drawing.Point(195, 23);
            this.descriptionTextBox.Size = new System.Drawing.Size(468, 20);
            // 
            // zoneConfigGroupBox
            // 
            this.zoneConfigGroupBox.Controls.Add(this.backgroundChannelGrid);
            this.zoneConfigGroupBox.Controls.Add(this.selectedZonePanel);
            this.zoneConfigGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zoneConfigGroupBox.Location = new System.Drawing.Point(8, 8);
            this.zoneConfigGroupBox.Name = "zoneConfigGroupBox";
            this.zoneConfigGroupBox.Padding = new System.Windows.Forms.Padding(8);
            this.zoneConfigGroupBox.Size = new System.Drawing.Size(719, 297);
            this.zoneConfigGroupBox.TabIndex = 0;
            this.zoneConfigGroupBox.TabStop = false;
            this.zoneConfigGroupBox.Text = "IdZoneAssignment";
            // 
            // backgroundChannelGrid
            // 
            this.backgroundChannelGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.backgroundChannelGrid.Location = new System.Drawing.Point(8, 50);
            this.backgroundChannelGrid.MainView = this.backgroundChannelGridView;
            this.backgroundChannelGrid.Name = "backgroundChannelGrid";
            this.backgroundChannelGrid.Size = new System.Drawing.Size(703, 239);
            this.backgroundChannelGrid.TabIndex = 14;
            this.backgroundChannelGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.backgroundChannelGridView});
            // 
            // backgroundChannelGridView
            // 
            this.backgroundChannelGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1});
            this.backgroundChannelGridView.GridControl = this.backgroundChannelGrid;
            this.backgroundChannelGridView.Name = "backgroundChannelGridView";
            this.backgroundChannelGridView.OptionsBehavior.FocusLeaveOnTab = true;
            this.backgroundChannelGridView.OptionsCustomization.AllowColumnMoving = false;
            this.backgroundChannelGridView.OptionsCustomization.AllowFilter = false;
            this.backgroundChannelGridView.OptionsCustomization.AllowGroup = false;
            this.backgroundChannelGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.backgroundChannelGridView.OptionsCustomization.AllowSort = false;
            this.backgroundChannelGridView.OptionsDetail.ShowDetailTabs = false;
            this.backgroundChannelGridView.OptionsMenu.EnableColumnMenu = false;
            this.backgroundChannelGridView.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.backgroundChannelGridView.OptionsView.ShowDetailButtons = false;
            this.backgroundChannelGridView.OptionsView.ShowGroupPanel = false;
            this.backgroundChannelGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
            this.backgroundChannelGridView.OptionsView.ShowIndicator = false;
            this.backgroundChannelGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "IdAvailableBackgroundChannels";
            this.gridColumn1.FieldName = "DisplayName";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.OptionsColumn.AllowEdit = false;
            this.gridColumn1.OptionsColumn.AllowFocus = false;
            this.gridColumn1.OptionsColumn.ReadOnly = true;
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            // 
            // selectedZonePanel
            // 
            this.selectedZonePanel.Controls.Add(this.selectedZoneLabel);
            this.selectedZonePanel.Controls.Add(this.zoneDropDown);
            this.selectedZonePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.selectedZonePanel.Location = new System.Drawing.Point(8, 21);
            this.selectedZonePanel.Name = "selectedZonePanel";
            this.selectedZonePanel.Size = new System.Drawing.Size(703, 29);
            this.selectedZonePanel.TabIndex = 12;
            // 
            // selectedZoneLabel
            // 
            this.selectedZoneLabel.AutoSize = true;
            this.selectedZoneLabel.Location = new System.Drawing.Point(0, 3);
            this.selectedZoneLabel.Name = "selectedZoneLabel";
            this.selectedZoneLabel.Size = new System.Drawing.Size(83, 13);
            this.selectedZoneLabel.TabIndex = 0;
            this.selectedZoneLabel.Text = "IdSelectedZone";
            // 
            // zoneDropDown
            // 
            this.zoneDropDown.AllowNothingToBeSelected = true;
            this.zoneDropDown.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.zoneDropDown.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.zoneDropDown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.zoneDropDown.FormattingEnabled = true;
            this.zoneDropDown.HighlightUnselected = true;
            this.zoneDropDown.Items.AddRange(new object[] {
            "No Zones Available"});
            this.zoneDropDown.ItemsToShowInDropDown = ((System.Collections.IEnumerable)(resources.GetObject("zoneDropDown.ItemsToShowInDropDown")));
            this.zoneDropDown.Location = new System.Drawing.Point(83, 0);
            this.zoneDropDown.Name = "zoneDropDown";
            this.zoneDropDown.Size = new System.Drawing.Size(422, 21);
            this.zoneDropDown.TabIndex = 1;
            this.zoneDropDown.UnselectedHighlightColor = System.Drawing.Color.Red;
            this.zoneDropDown.SelectedIndexChanged += new System.EventHandler(this.OnZoneDropDownSelectedIndexChanged);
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
            this.propertyTabButton2.Location = new System.Drawing.Point(3, 3);
            this.propertyTabButton2.Name = "propertyTabButton2";
            this.propertyTabButton2.Size = new System.Drawing.Size(70, 60);
            this.propertyTabButton2.TabIndex = 0;
            this.propertyTabButton2.TabStop = true;
            this.propertyTabButton2.Text = "IdZone";
            this.propertyTabButton2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton2.UseVisualStyleBackColor = false;
            // 
            // propertyTabPage2
            // 
            this.propertyTabPage2.Controls.Add(this.currentBackgroundGroupBox);
            this.propertyTabPage2.Controls.Add(this.pagingGroupBox);
            this.propertyTabPage2.Controls.Add(this.systemMuteGroupBox);
            this.propertyTabPage2.Name = "propertyTabPage2";
            this.propertyTabPage2.NavFlatButton = this.propertyTabButton2;
            this.propertyTabPage2.NavIconId = null;
            this.propertyTabPage2.NavTextId = "IdZone";
            this.propertyTabPage2.Padding = new System.Windows.Forms.Padding(4);
            this.propertyTabPage2.Size = new System.Drawing.Size(675, 408);
            // 
            // currentBackgroundGroupBox
            // 
            this.currentBackgroundGroupBox.BackColor = System.Drawing.Color.WhiteSmoke;
            this.currentBackgroundGroupBox.Controls.Add(this.currentlySelectedBackgroundChannelList);
            this.currentBackgroundGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.currentBackgroundGroupBox.Location = new System.Drawing.Point(4, 89);
            this.currentBackgroundGroupBox.Name = "currentBackgroundGroupBox";
            this.currentBackgroundGroupBox.Padding = new System.Windows.Forms.Padding(10, 6, 10, 6);
            this.currentBackgroundGroupBox.Size = new System.Drawing.Size(667, 315);
            this.currentBackgroundGroupBox.TabIndex = 3;
            this.currentBackgroundGroupBox.TabStop = false;
            this.currentBackgroundGroupBox.Text = "IdCurrentBackground";
            // 
            // currentlySelectedBackgroundChannelList
            // 
            this.currentlySelectedBackgroundChannelList.DisplayMember = "DisplayName";
            this.currentlySelectedBackgroundChannelList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.currentlySelectedBackgroundChannelList.FormattingEnabled = true;
            this.currentlySelectedBackgroundChannelList.IntegralHeight = false;
            this.currentlySelectedBackgroundChannelList.Location = new System.Drawing.Point(10, 19);
            this.currentlySelectedBackgroundChannelList.Name = "currentlySelectedBackgroundChannelList";
            this.currentlySelectedBackgroundChannelList.Size = new System.Drawing.Size(647, 290);
            this.currentlySelectedBackgroundChannelList.TabIndex = 1;
            this.currentlySelectedBackgroundChannelList.SelectedIndexChanged += new System.EventHandler(this.OnBackgroundChannelListSelectedIndexChanged);
            // 
            // pagingGroupBox
            // 
            this.pagingGroupBox.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pagingGroupBox.Controls.Add(this.allowInhibitPagingCheckBox);
            this.pagingGroupBox.Controls.Add(this.zoneStatusLabel);
            this.pagingGroupBox.Controls.Add(this.inhibitPagingCheckBox);
            this.pagingGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.pagingGroupBox.Location = new System.Drawing.Point(4, 42);
            this.pagingGroupBox.Name = "pagingGroupBox";
            this.pagingGroupBox.Size = new System.Drawing.Size(667, 47);
            this.pagingGroupBox.TabIndex = 2;
            this.pagingGroupBox.TabStop = false;
            this.pagingGroupBox.Text = "IdZoneSettings";
            // 
            // allowInhibitPagingCheckBox
            // 
            this.allowInhibitPagingCheckBox.AutoSize = true;
            this.allowInhibitPagingCheckBox.Enabled = false;
            this.allowInhibitPagingCheckBox.Location = new System.Drawing.Point(10, 19);
            this.allowInhibitPagingCheckBox.Name = "allowInhibitPagingCheckBox";
            this.allowInhibitPagingCheckBox.Restricted = false;
            this.allowInhibitPagingCheckBox.Size = new System.Drawing.Size(113, 17);
            this.allowInhibitPagingCheckBox.TabIndex = 3;
            this.allowInhibitPagingCheckBox.Text = "IdAllowPageInhibit";
            this.allowInhibitPagingCheckBox.UseVisualStyleBackColor = true;
            this.allowInhibitPagingCheckBox.CheckedChanged += new System.EventHandler(this.OnAllowInhibitPagingCheckBoxCheckedChanged);
            // 
            // zoneStatusLabel
            // 
            this.zoneStatusLabel.AutoSize = true;
            this.zoneStatusLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.zoneStatusLabel.ForeColor = System.Drawing.Color.Red;
            this.zoneStatusLabel.Location = new System.Drawing.Point(321, 20);
            this.zoneStatusLabel.Name = "zoneStatusLabel";
            this.zoneStatusLabel.Size = new System.Drawing.Size(80, 13);
            this.zoneStatusLabel.TabIndex = 2;
            this.zoneStatusLabel.Text = "IdZoneInUse";
            this.zoneStatusLabel.Visible = false;
            // 
            // inhibitPagingCheckBox
            // 
            this.inhibitPagingCheckBox.AutoSize = true;
            this.inhibitPagingCheckBox.Location = new System.Drawing.Point(203, 19);
            this.inhibitPagingCheckBox.Name = "inhibitPagingCheckBox";
            this.inhibitPagingCheckBox.Size = new System.Drawing.Size(96, 17);
            this.inhibitPagingCheckBox.TabIndex = 0;
            this.inhibitPagingCheckBox.Text = "IdInhibitPaging";
            this.inhibitPagingCheckBox.UseVisualStyleBackColor = true;
            this.inhibitPagingCheckBox.CheckStateChanged += new System.EventHandler(this.OnInhibitPagingCheckboxCheckStateChanged);
            // 
            // systemMuteGroupBox
            // 
            this.systemMuteGroupBox.Controls.Add(this.systemMuteLabel);
            this.systemMuteGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.systemMuteGroupBox.Location = new System.Drawing.Point(4, 4);
            this.systemMuteGroupBox.Name = "systemMuteGroupBox";
            this.systemMuteGroupBox.Size = new System.Drawing.Size(667, 38);
            this.systemMuteGroupBox.TabIndex = 5;
            this.systemMuteGroupBox.TabStop = false;
            // 
            // systemMuteLabel
            // 
            this.systemMuteLabel.AutoSize = true;
            this.systemMuteLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.systemMuteLabel.ForeColor = System.Drawing.Color.Red;
            this.systemMuteLabel.Location = new System.Drawing.Point(6, 16);
            this.systemMuteLabel.Name = "systemMuteLabel";
            this.systemMuteLabel.Size = new System.Drawing.Size(132, 13);
            this.systemMuteLabel.TabIndex = 9;
            this.systemMuteLabel.Text = "IdSystemMuteIsActive";
            // 
            // backgroundMutedCheckBox
            // 
            this.backgroundMutedCheckBox.AutoSize = true;
            this.backgroundMutedCheckBox.Location = new System.Drawing.Point(4, 349);
            this.backgroundMutedCheckBox.Name = "backgroundMutedCheckBox";
            this.backgroundMutedCheckBox.Size = new System.Drawing.Size(83, 17);
            this.backgroundMutedCheckBox.TabIndex = 1;
            this.backgroundMutedCheckBox.Text = "IdMuteBGM";
            this.backgroundMutedCheckBox.UseVisualStyleBackColor = true;
            this.backgroundMutedCheckBox.CheckedChanged += new System.EventHandler(this.OnBackgroundMutedCheckboxCheckStateChanged);
            // 
            // zoneFader
            // 
            this.zoneFader.BottomBoxColour = System.Drawing.Color.MediumAquamarine;
            this.zoneFader.BottomString = "";
            this.zoneFader.DisplayMuted = true;
            this.zoneFader.FaderMutedString = "";
            this.zoneFader.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.zoneFader.IgnoreClamping = false;
            this.zoneFader.Location = new System.Drawing.Point(4, 2);
            this.zoneFader.Name = "zoneFader";
            this.zoneFader.Restricted = false;
            this.zoneFader.Size = new System.Drawing.Size(79, 341);
            this.zoneFader.TabIndex = 0;
            this.zoneFader.TopBoxColour = System.Drawing.Color.Thistle;
            this.zoneFader.TopString = "IdBGM";
            this.zoneFader.Value = 82;
            this.zoneFader.ValueOn0To255Scale = ((uint)(219u));
            this.zoneFader.Zone = null;
            this.zoneFader.ValueChanged += new Teltetia.Gui.Controls.FaderValueChanged(this.OnZoneFaderValueChanged);
            // 
            // WR1PropertyDialog
            // 
            this.ClientSize = new System.Drawing.Size(840, 482);
            this.helpProvider.SetHelpKeyword(this, "Place Holder");
            this.helpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.KeywordIndex);
            this.Name = "WR1PropertyDialog";
            this.helpProvider.SetShowHelp(this, true);
            this.tabLiveControl.ResumeLayout(false);
            this.gradientUserControl6.ResumeLayout(false);
            this.gradientUserControl6.PerformLayout();
            this.liveControlPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.propertyTabPage1.ResumeLayout(false);
            this.zoneConfigGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.backgroundChannelGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.backgroundChannelGridView)).EndInit();
            this.selectedZonePanel.ResumeLayout(false);
            this.selectedZonePanel.PerformLayout();
            this.propertyTabPage2.ResumeLayout(false);
            this.currentBackgroundGroupBox.ResumeLayout(false);
            this.pagingGroupBox.ResumeLayout(false);
            this.pagingGroupBox.PerformLayout();
            this.systemMuteGroupBox.ResumeLayout(false);
            this.systemMuteGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
