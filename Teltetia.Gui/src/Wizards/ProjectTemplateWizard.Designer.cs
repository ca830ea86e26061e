namespace Teltetia.Gui.Wizards
{
    partial class ProjectTemplateWizard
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

        private void InitializeComponent()
        {
            this.wizardControl1 = new DevExpress.XtraWizard.WizardControl();
            this.welcomeWizardPage1 = new DevExpress.XtraWizard.WelcomeWizardPage();
            this.deleteTemplateButton = new DevExpress.XtraEditors.SimpleButton();
            this.loadTemplateButton = new DevExpress.XtraEditors.SimpleButton();
            this.templateGrid = new DevExpress.XtraGrid.GridControl();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.templateColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.templatePath = new DevExpress.XtraGrid.Columns.GridColumn();
            this.wizardPage1 = new DevExpress.XtraWizard.WizardPage();
            this.deviceTemplateGrid = new DevExpress.XtraGrid.GridControl();
            this.deviceTemplateGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.deviceTypeColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.deviceCountColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.deviceCountSpinEdit = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.deviceTypeCategory = new DevExpress.XtraGrid.Columns.GridColumn();
            this.completionWizardPage1 = new DevExpress.XtraWizard.CompletionWizardPage();
            this.setOutputChannelLevelCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.assignZoneToWR1CheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.assignZonesToOutputDevicesCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.assignZonesToBackgroundChannelsCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.assignEmergencyZonesToOutputsCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.assignEmergencyZonesToPageCodesCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.assignEmergencyPageCodesToPagingStationsCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.saveTemplateButton = new DevExpress.XtraEditors.SimpleButton();
            this.createVTPUserCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.assignPageCodesToPagingStationsCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.assignZonesToPageCodesCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.incrementalAssignmentCheckBox = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).BeginInit();
            this.wizardControl1.SuspendLayout();
            this.welcomeWizardPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.templateGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            this.wizardPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.deviceTemplateGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deviceTemplateGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deviceCountSpinEdit)).BeginInit();
            this.completionWizardPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.setOutputChannelLevelCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.assignZoneToWR1CheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.assignZonesToOutputDevicesCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.assignZonesToBackgroundChannelsCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.assignEmergencyZonesToOutputsCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.assignEmergencyZonesToPageCodesCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.assignEmergencyPageCodesToPagingStationsCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.createVTPUserCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.assignPageCodesToPagingStationsCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.assignZonesToPageCodesCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.incrementalAssignmentCheckBox.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // wizardControl1
            // 
            this.wizardControl1.Controls.Add(this.welcomeWizardPage1);
            this.wizardControl1.Controls.Add(this.wizardPage1);
            this.wizardControl1.Controls.Add(this.completionWizardPage1);
            this.wizardControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardControl1.Location = new System.Drawing.Point(0, 0);
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.welcomeWizardPage1,
            this.wizardPage1,
            this.completionWizardPage1});
            this.wizardControl1.Size = new System.Drawing.Size(619, 576);
            this.wizardControl1.Text = "Teltetia Project Wizard";
            this.wizardControl1.WizardStyle = DevExpress.XtraWizard.WizardStyle.WizardAero;
            this.wizardControl1.CancelClick += new System.ComponentModel.CancelEventHandler(this.OnWizardControlCancelClick);
            this.wizardControl1.FinishClick += new System.ComponentModel.CancelEventHandler(this.OnWizardControlFinishClick);
            // 
            // welcomeWizardPage1
            // 
            this.welcomeWizardPage1.Controls.Add(this.deleteTemplateButton);
            this.welcomeWizardPage1.Controls.Add(this.loadTemplateButton);
            this.welcomeWizardPage1.Controls.Add(this.templateGrid);
            this.welcomeWizardPage1.Name = "welcomeWizardPage1";
            this.welcomeWizardPage1.Size = new System.Drawing.Size(559, 414);
            this.welcomeWizardPage1.Text = "Welcome to the Teltetia Project Wizard";
            // 
            // deleteTemplateButton
            // 
            this.deleteTemplateButton.Location = new System.Drawing.Point(481, 32);
            this.deleteTemplateButton.Name = "deleteTemplateButton";
            this.deleteTemplateButton.Size = new System.Drawing.Size(75, 23);
            this.deleteTemplateButton.TabIndex = 2;
            this.deleteTemplateButton.Text = "Delete";
            this.deleteTemplateButton.Click += new System.EventHandler(this.OnDeleteTemplateButtonClick);
            // 
            // loadTemplateButton
            // 
            this.loadTemplateButton.Location = new System.Drawing.Point(481, 3);
            this.loadTemplateButton.Name = "loadTemplateButton";
            this.loadTemplateButton.Size = new System.Drawing.Size(75, 23);
            this.loadTemplateButton.TabIndex = 1;
            this.loadTemplateButton.Text = "Load";
            this.loadTemplateButton.Click += new System.EventHandler(this.OnLoadTemplateButtonClick);
            // 
            // templateGrid
            // 
            this.templateGrid.Dock = System.Windows.Forms.DockStyle.Left;
            this.templateGrid.Location = new System.Drawing.Point(0, 0);
            this.templateGrid.MainView = this.gridView2;
            this.templateGrid.Name = "templateGrid";
            this.templateGrid.Size = new System.Drawing.Size(475, 414);
            this.templateGrid.TabIndex = 0;
            this.templateGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView2});
            // 
            // gridView2
            // 
            this.gridView2.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.templateColumn,
            this.templatePath});
            this.gridView2.GridControl = this.templateGrid;
            this.gridView2.Name = "gridView2";
            this.gridView2.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView2.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView2.OptionsBehavior.Editable = false;
            this.gridView2.OptionsBehavior.FocusLeaveOnTab = true;
            this.gridView2.OptionsMenu.EnableColumnMenu = false;
            this.gridView2.OptionsView.ShowGroupPanel = false;
            this.gridView2.OptionsView.ShowIndicator = false;
            this.gridView2.DoubleClick += new System.EventHandler(this.OnGridView2DoubleClick);
            // 
            // templateColumn
            // 
            this.templateColumn.Caption = "Template";
            this.templateColumn.FieldName = "Name";
            this.templateColumn.Name = "templateColumn";
            this.templateColumn.OptionsColumn.AllowEdit = false;
            this.templateColumn.OptionsColumn.AllowFocus = false;
            this.templateColumn.Visible = true;
            this.templateColumn.VisibleIndex = 0;
            this.templateColumn.Width = 165;
            // 
            // templatePath
            // 
            this.templatePath.Caption = "Path";
            this.templatePath.FieldName = "DirectoryName";
            this.templatePath.Name = "templatePath";
            this.templatePath.OptionsColumn.AllowEdit = false;
            this.templatePath.OptionsColumn.AllowFocus = false;
            this.templatePath.Visible = true;
            this.templatePath.VisibleIndex = 1;
            this.templatePath.Width = 233;
            // 
            // wizardPage1
            // 
            this.wizardPage1.Controls.Add(this.deviceTemplateGrid);
            this.wizardPage1.DescriptionText = "Please select the configuration you need in the project";
            this.wizardPage1.Name = "wizardPage1";
            this.wizardPage1.Size = new System.Drawing.Size(559, 414);
            this.wizardPage1.Text = "Confguration Settings";
            // 
            // deviceTemplateGrid
            // 
            this.deviceTemplateGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.deviceTemplateGrid.Location = new System.Drawing.Point(0, 0);
            this.deviceTemplateGrid.MainView = this.deviceTemplateGridView;
            this.deviceTemplateGrid.Name = "deviceTemplateGrid";
            this.deviceTemplateGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.deviceCountSpinEdit});
            this.deviceTemplateGrid.Size = new System.Drawing.Size(559, 414);
            this.deviceTemplateGrid.TabIndex = 0;
            this.deviceTemplateGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.deviceTemplateGridView});
            // 
            // deviceTemplateGridView
            // 
            this.deviceTemplateGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.deviceTypeColumn,
            this.deviceCountColumn,
            this.deviceTypeCategory});
            this.deviceTemplateGridView.GridControl = this.deviceTemplateGrid;
            this.deviceTemplateGridView.GroupCount = 1;
            this.deviceTemplateGridView.GroupFormat = "[#image]{1} {2}";
            this.deviceTemplateGridView.Name = "deviceTemplateGridView";
            this.deviceTemplateGridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.deviceTemplateGridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.deviceTemplateGridView.OptionsBehavior.FocusLeaveOnTab = true;
            this.deviceTemplateGridView.OptionsMenu.EnableColumnMenu = false;
            this.deviceTemplateGridView.OptionsView.ShowGroupPanel = false;
            this.deviceTemplateGridView.OptionsView.ShowIndicator = false;
            this.deviceTemplateGridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.deviceTypeCategory, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // deviceTypeColumn
            // 
            this.deviceTypeColumn.Caption = "Item";
            this.deviceTypeColumn.FieldName = "KnownDeviceType";
            this.deviceTypeColumn.Name = "deviceTypeColumn";
            this.deviceTypeColumn.OptionsColumn.AllowEdit = false;
            this.deviceTypeColumn.OptionsColumn.AllowFocus = false;
            this.deviceTypeColumn.Visible = true;
            this.deviceTypeColumn.VisibleIndex = 0;
            this.deviceTypeColumn.Width = 175;
            // 
            // deviceCountColumn
            // 
            this.deviceCountColumn.Caption = "Value";
            this.deviceCountColumn.ColumnEdit = this.deviceCountSpinEdit;
            this.deviceCountColumn.FieldName = "Value";
            this.deviceCountColumn.Name = "deviceCountColumn";
            this.deviceCountColumn.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.deviceCountColumn.Visible = true;
            this.deviceCountColumn.VisibleIndex = 1;
            this.deviceCountColumn.Width = 410;
            // 
            // deviceCountSpinEdit
            // 
            this.deviceCountSpinEdit.AutoHeight = false;
            this.deviceCountSpinEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.deviceCountSpinEdit.IsFloatValue = false;
            this.deviceCountSpinEdit.Mask.EditMask = "n00";
            this.deviceCountSpinEdit.Name = "deviceCountSpinEdit";
            this.deviceCountSpinEdit.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OnDeviceCountSpinEditValueChanging);
            // 
            // deviceTypeCategory
            // 
            this.deviceTypeCategory.FieldName = "Category";
            this.deviceTypeCategory.FieldNameSortGroup = "GroupIndex";
            this.deviceTypeCategory.Name = "deviceTypeCategory";
            this.deviceTypeCategory.Visible = true;
            this.deviceTypeCategory.VisibleIndex = 2;
            // 
            // completionWizardPage1
            // 
            this.completionWizardPage1.Controls.Add(this.incrementalAssignmentCheckBox);
            this.completionWizardPage1.Controls.Add(this.setOutputChannelLevelCheckEdit);
            this.completionWizardPage1.Controls.Add(this.assignZoneToWR1CheckEdit);
            this.completionWizardPage1.Controls.Add(this.assignZonesToOutputDevicesCheckEdit);
            this.completionWizardPage1.Controls.Add(this.assignZonesToBackgroundChannelsCheckEdit);
            this.completionWizardPage1.Controls.Add(this.assignEmergencyZonesToOutputsCheckEdit);
            this.completionWizardPage1.Controls.Add(this.assignEmergencyZonesToPageCodesCheckEdit);
            this.completionWizardPage1.Controls.Add(this.assignEmergencyPageCodesToPagingStationsCheckEdit);
            this.completionWizardPage1.Controls.Add(this.saveTemplateButton);
            this.completionWizardPage1.Controls.Add(this.createVTPUserCheckEdit);
            this.completionWizardPage1.Controls.Add(this.assignPageCodesToPagingStationsCheckEdit);
            this.completionWizardPage1.Controls.Add(this.assignZonesToPageCodesCheckEdit);
            this.completionWizardPage1.Name = "completionWizardPage1";
            this.completionWizardPage1.Size = new System.Drawing.Size(559, 414);
            this.completionWizardPage1.Text = "Assignment Options";
            // 
            // setOutputChannelLevelCheckEdit
            // 
            this.setOutputChannelLevelCheckEdit.EditValue = true;
            this.setOutputChannelLevelCheckEdit.Location = new System.Drawing.Point(16, 292);
            this.setOutputChannelLevelCheckEdit.Name = "setOutputChannelLevelCheckEdit";
            this.setOutputChannelLevelCheckEdit.Properties.Caption = "Set Output Channel Level";
            this.setOutputChannelLevelCheckEdit.Size = new System.Drawing.Size(215, 17);
            this.setOutputChannelLevelCheckEdit.TabIndex = 10;
            // 
            // assignZoneToWR1CheckEdit
            // 
            this.assignZoneToWR1CheckEdit.EditValue = true;
            this.assignZoneToWR1CheckEdit.Location = new System.Drawing.Point(16, 229);
            this.assignZoneToWR1CheckEdit.Name = "assignZoneToWR1CheckEdit";
            this.assignZoneToWR1CheckEdit.Properties.Caption = "Assign Zone to WR-1";
            this.assignZoneToWR1CheckEdit.Size = new System.Drawing.Size(215, 17);
            this.assignZoneToWR1CheckEdit.TabIndex = 7;
            // 
            // assignZonesToOutputDevicesCheckEdit
            // 
            this.assignZonesToOutputDevicesCheckEdit.EditValue = true;
            this.assignZonesToOutputDevicesCheckEdit.Location = new System.Drawing.Point(16, 76);
            this.assignZonesToOutputDevicesCheckEdit.Name = "assignZonesToOutputDevicesCheckEdit";
            this.assignZonesToOutputDevicesCheckEdit.Properties.Caption = "Assign Zones to Output Devices";
            this.assignZonesToOutputDevicesCheckEdit.Size = new System.Drawing.Size(215, 17);
            this.assignZonesToOutputDevicesCheckEdit.TabIndex = 2;
            // 
            // assignZonesToBackgroundChannelsCheckEdit
            // 
            this.assignZonesToBackgroundChannelsCheckEdit.EditValue = true;
            this.assignZonesToBackgroundChannelsCheckEdit.Location = new System.Drawing.Point(16, 205);
            this.assignZonesToBackgroundChannelsCheckEdit.Name = "assignZonesToBackgroundChannelsCheckEdit";
            this.assignZonesToBackgroundChannelsCheckEdit.Properties.Caption = "Assign Zones to Background Channels";
            this.assignZonesToBackgroundChannelsCheckEdit.Size = new System.Drawing.Size(215, 17);
            this.assignZonesToBackgroundChannelsCheckEdit.TabIndex = 6;
            // 
            // assignEmergencyZonesToOutputsCheckEdit
            // 
            this.assignEmergencyZonesToOutputsCheckEdit.EditValue = true;
            this.assignEmergencyZonesToOutputsCheckEdit.Location = new System.Drawing.Point(16, 100);
            this.assignEmergencyZonesToOutputsCheckEdit.Name = "assignEmergencyZonesToOutputsCheckEdit";
            this.assignEmergencyZonesToOutputsCheckEdit.Properties.Caption = "Assign Emergency Zones to Output Devices";
            this.assignEmergencyZonesToOutputsCheckEdit.Size = new System.Drawing.Size(273, 17);
            this.assignEmergencyZonesToOutputsCheckEdit.TabIndex = 3;
            // 
            // assignEmergencyZonesToPageCodesCheckEdit
            // 
            this.assignEmergencyZonesToPageCodesCheckEdit.EditValue = true;
            this.assignEmergencyZonesToPageCodesCheckEdit.Location = new System.Drawing.Point(16, 38);
            this.assignEmergencyZonesToPageCodesCheckEdit.Name = "assignEmergencyZonesToPageCodesCheckEdit";
            this.assignEmergencyZonesToPageCodesCheckEdit.Properties.Caption = "Assign Emergency Zones to Page Codes";
            this.assignEmergencyZonesToPageCodesCheckEdit.Size = new System.Drawing.Size(215, 17);
            this.assignEmergencyZonesToPageCodesCheckEdit.TabIndex = 1;
            // 
            // assignEmergencyPageCodesToPagingStationsCheckEdit
            // 
            this.assignEmergencyPageCodesToPagingStationsCheckEdit.EditValue = true;
            this.assignEmergencyPageCodesToPagingStationsCheckEdit.Location = new System.Drawing.Point(16, 165);
            this.assignEmergencyPageCodesToPagingStationsCheckEdit.Name = "assignEmergencyPageCodesToPagingStationsCheckEdit";
            this.assignEmergencyPageCodesToPagingStationsCheckEdit.Properties.Caption = "Assign Emergency Page Codes to Paging Stations";
            this.assignEmergencyPageCodesToPagingStationsCheckEdit.Size = new System.Drawing.Size(327, 17);
            this.assignEmergencyPageCodesToPagingStationsCheckEdit.TabIndex = 5;
            // 
            // saveTemplateButton
            // 
            this.saveTemplateButton.Location = new System.Drawing.Point(18, 377);
            this.saveTemplateButton.Name = "saveTemplateButton";
            this.saveTemplateButton.Size = new System.Drawing.Size(119, 23);
            this.saveTemplateButton.TabIndex = 9;
            this.saveTemplateButton.Text = "Save Template";
            this.saveTemplateButton.Click += new System.EventHandler(this.OnSaveTemplateButtonClick);
            // 
            // createVTPUserCheckEdit
            // 
            this.createVTPUserCheckEdit.EditValue = true;
            this.createVTPUserCheckEdit.Location = new System.Drawing.Point(16, 268);
            this.createVTPUserCheckEdit.Name = "createVTPUserCheckEdit";
            this.createVTPUserCheckEdit.Properties.Caption = "Create VTP User";
            this.createVTPUserCheckEdit.Size = new System.Drawing.Size(215, 17);
            this.createVTPUserCheckEdit.TabIndex = 8;
            // 
            // assignPageCodesToPagingStationsCheckEdit
            // 
            this.assignPageCodesToPagingStationsCheckEdit.EditValue = true;
            this.assignPageCodesToPagingStationsCheckEdit.Location = new System.Drawing.Point(16, 141);
            this.assignPageCodesToPagingStationsCheckEdit.Name = "assignPageCodesToPagingStationsCheckEdit";
            this.assignPageCodesToPagingStationsCheckEdit.Properties.Caption = "Assign Page Codes to Paging Stations";
            this.assignPageCodesToPagingStationsCheckEdit.Size = new System.Drawing.Size(215, 17);
            this.assignPageCodesToPagingStationsCheckEdit.TabIndex = 4;
            // 
            // assignZonesToPageCodesCheckEdit
            // 
            this.assignZonesToPageCodesCheckEdit.EditValue = true;
            this.assignZonesToPageCodesCheckEdit.Location = new System.Drawing.Point(16, 14);
            this.assignZonesToPageCodesCheckEdit.Name = "assignZonesToPageCodesCheckEdit";
            this.assignZonesToPageCodesCheckEdit.Properties.Caption = "Assign Zones to Page Codes";
            this.assignZonesToPageCodesCheckEdit.Size = new System.Drawing.Size(215, 17);
            this.assignZonesToPageCodesCheckEdit.TabIndex = 0;
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.Filter = "Teltetia Template Files|*.vopt";
            // 
            // incrementalAssignmentCheckBox
            // 
            this.incrementalAssignmentCheckBox.EditValue = true;
            this.incrementalAssignmentCheckBox.Location = new System.Drawing.Point(16, 317);
            this.incrementalAssignmentCheckBox.Name = "incrementalAssignmentCheckBox";
            this.incrementalAssignmentCheckBox.Properties.Caption = "Assign Zones / Page Codes Incrementally";
            this.incrementalAssignmentCheckBox.Size = new System.Drawing.Size(243, 17);
            this.incrementalAssignmentCheckBox.TabIndex = 11;
            // 
            // ProjectTemplateWizard
            // 
            this.ClientSize = new System.Drawing.Size(619, 576);
            this.Controls.Add(this.wizardControl1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProjectTemplateWizard";
            this.ShowIcon = false;
            this.Text = "Teltetia Wizards";
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).EndInit();
            this.wizardControl1.ResumeLayout(false);
            this.welcomeWizardPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.templateGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            this.wizardPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.deviceTemplateGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deviceTemplateGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deviceCountSpinEdit)).EndInit();
            this.completionWizardPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.setOutputChannelLevelCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.assignZoneToWR1CheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.assignZonesToOutputDevicesCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.assignZonesToBackgroundChannelsCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.assignEmergencyZonesToOutputsCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.assignEmergencyZonesToPageCodesCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.assignEmergencyPageCodesToPagingStationsCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.createVTPUserCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.assignPageCodesToPagingStationsCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.assignZonesToPageCodesCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.incrementalAssignmentCheckBox.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraWizard.WizardControl wizardControl1;
        private DevExpress.XtraWizard.WelcomeWizardPage welcomeWizardPage1;
        private DevExpress.XtraWizard.WizardPage wizardPage1;
        private DevExpress.XtraGrid.GridControl deviceTemplateGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView deviceTemplateGridView;
        private DevExpress.XtraGrid.Columns.GridColumn deviceTypeColumn;
        private DevExpress.XtraGrid.Columns.GridColumn deviceCountColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit deviceCountSpinEdit;
        private DevExpress.XtraWizard.CompletionWizardPage completionWizardPage1;
        private DevExpress.XtraGrid.Columns.GridColumn deviceTypeCategory;
        private DevExpress.XtraEditors.CheckEdit assignPageCodesToPagingStationsCheckEdit;
        private DevExpress.XtraEditors.CheckEdit assignZonesToOutputDevicesCheckEdit;
        private DevExpress.XtraEditors.CheckEdit assignZonesToBackgroundChannelsCheckEdit;
        private DevExpress.XtraEditors.CheckEdit assignZonesToPageCodesCheckEdit;
        private DevExpress.XtraEditors.CheckEdit assignEmergencyPageCodesToPagingStationsCheckEdit;
        private DevExpress.XtraEditors.CheckEdit assignEmergencyZonesToPageCodesCheckEdit;
        private DevExpress.XtraEditors.CheckEdit assignZoneToWR1CheckEdit;
        private DevExpress.XtraEditors.CheckEdit createVTPUserCheckEdit;
        private DevExpress.XtraEditors.SimpleButton loadTemplateButton;
        private DevExpress.XtraGrid.GridControl templateGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraGrid.Columns.GridColumn templateColumn;
        private DevExpress.XtraGrid.Columns.GridColumn templatePath;
        private DevExpress.XtraEditors.SimpleButton saveTemplateButton;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private DevExpress.XtraEditors.CheckEdit assignEmergencyZonesToOutputsCheckEdit;
        private DevExpress.XtraEditors.SimpleButton deleteTemplateButton;
        private DevExpress.XtraEditors.CheckEdit setOutputChannelLevelCheckEdit;
        private DevExpress.XtraEditors.CheckEdit incrementalAssignmentCheckBox;
    }
}
