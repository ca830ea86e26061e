namespace Teltetia.Gui.Controls.DevicePanels
{
    partial class DeviceAmplifierConfigPanel
    {
        private System.ComponentModel.IContainer components;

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
            this.components = new System.ComponentModel.Container();
            this.mainPanel = new DevExpress.XtraEditors.PanelControl();
            this.assignmentGroupBox = new DevExpress.XtraEditors.GroupControl();
            this.bottomGrid = new DevExpress.XtraGrid.GridControl();
            this.bottomGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.assignmentIdColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ancColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ancCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.zoneColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.zoneComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.emergencyZoneColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.emergencyZoneComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.cobraNetInputEnabledColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.bottomGridViewTypeColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.bottomGridViewTypeTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.generalGroupBox = new DevExpress.XtraEditors.GroupControl();
            this.topGrid = new DevExpress.XtraGrid.GridControl();
            this.topGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.idColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.failoverColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.failoverCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.nameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.nameTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.descriptionColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.descriptionTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.typeColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.typeComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.elementColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.elementComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.powerColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.powerComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.outputColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.outputComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.levelColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gainComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.parmColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.topGridContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.duplicateThisColumnMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bottomGridContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.bottomGridDuplicateThisColumnMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.assignZonesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.assignEmergencyZonesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.assignZonesStartFromMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cobraNetEnabledCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).BeginInit();
            this.mainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.assignmentGroupBox)).BeginInit();
            this.assignmentGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bottomGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bottomGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ancCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zoneComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emergencyZoneComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bottomGridViewTypeTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.generalGroupBox)).BeginInit();
            this.generalGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.topGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.topGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.failoverCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.descriptionTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.typeComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.elementComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.powerComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.outputComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gainComboBox)).BeginInit();
            this.topGridContextMenuStrip.SuspendLayout();
            this.bottomGridContextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cobraNetEnabledCheckEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            this.mainPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.mainPanel.Controls.Add(this.assignmentGroupBox);
            this.mainPanel.Controls.Add(this.generalGroupBox);
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(0, 0);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Padding = new System.Windows.Forms.Padding(2);
            this.mainPanel.Size = new System.Drawing.Size(580, 487);
            this.mainPanel.TabIndex = 13;
            // 
            // assignmentGroupBox
            // 
            this.assignmentGroupBox.Controls.Add(this.bottomGrid);
            this.assignmentGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.assignmentGroupBox.Location = new System.Drawing.Point(2, 183);
            this.assignmentGroupBox.Name = "assignmentGroupBox";
            this.assignmentGroupBox.Padding = new System.Windows.Forms.Padding(8);
            this.assignmentGroupBox.Size = new System.Drawing.Size(576, 302);
            this.assignmentGroupBox.TabIndex = 2;
            this.assignmentGroupBox.Text = "IdAssignment";
            // 
            // bottomGrid
            // 
            this.bottomGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bottomGrid.Location = new System.Drawing.Point(12, 27);
            this.bottomGrid.MainView = this.bottomGridView;
            this.bottomGrid.Name = "bottomGrid";
            this.bottomGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.ancCheckEdit,
            this.zoneComboBox,
            this.emergencyZoneComboBox,
            this.bottomGridViewTypeTextEdit,
            this.cobraNetEnabledCheckEdit});
            this.bottomGrid.Size = new System.Drawing.Size(552, 262);
            this.bottomGrid.TabIndex = 0;
            this.bottomGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.bottomGridView});
            // 
            // bottomGridView
            // 
            this.bottomGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.assignmentIdColumn,
            this.ancColumn,
            this.zoneColumn,
            this.emergencyZoneColumn,
            this.cobraNetInputEnabledColumn,
            this.bottomGridViewTypeColumn});
            this.bottomGridView.GridControl = this.bottomGrid;
            this.bottomGridView.Name = "bottomGridView";
            this.bottomGridView.OptionsBehavior.FocusLeaveOnTab = true;
            this.bottomGridView.OptionsCustomization.AllowColumnMoving = false;
            this.bottomGridView.OptionsCustomization.AllowFilter = false;
            this.bottomGridView.OptionsCustomization.AllowGroup = false;
            this.bottomGridView.OptionsCustomization.AllowSort = false;
            this.bottomGridView.OptionsMenu.EnableColumnMenu = false;
            this.bottomGridView.OptionsView.ShowGroupPanel = false;
            this.bottomGridView.OptionsView.ShowIndicator = false;
            this.bottomGridView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.bottomGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.OnBottomGridViewCustomDrawCell);
            this.bottomGridView.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.OnShowingButtonGridEditor);
            this.bottomGridView.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.OnGridViewCellValueChanging);
            this.bottomGridView.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.OnBottomGridViewCustomUnboundColumnData);
            this.bottomGridView.CustomRowFilter += new DevExpress.XtraGrid.Views.Base.RowFilterEventHandler(this.OnBottomGridViewCustomRowFilter);
            // 
            // assignmentIdColumn
            // 
            this.assignmentIdColumn.AppearanceCell.Options.UseTextOptions = true;
            this.assignmentIdColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.assignmentIdColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.assignmentIdColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.assignmentIdColumn.Caption = "IdId";
            this.assignmentIdColumn.FieldName = "ChannelId";
            this.assignmentIdColumn.MaxWidth = 31;
            this.assignmentIdColumn.MinWidth = 31;
            this.assignmentIdColumn.Name = "assignmentIdColumn";
            this.assignmentIdColumn.OptionsColumn.AllowFocus = false;
            this.assignmentIdColumn.OptionsColumn.FixedWidth = true;
            this.assignmentIdColumn.OptionsColumn.ReadOnly = true;
            this.assignmentIdColumn.Visible = true;
            this.assignmentIdColumn.VisibleIndex = 0;
            this.assignmentIdColumn.Width = 31;
            // 
            // ancColumn
            // 
            this.ancColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.ancColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ancColumn.Caption = "IdANC";
            this.ancColumn.ColumnEdit = this.ancCheckEdit;
            this.ancColumn.FieldName = "PerformAnc";
            this.ancColumn.MaxWidth = 60;
            this.ancColumn.Name = "ancColumn";
            this.ancColumn.Visible = true;
            this.ancColumn.VisibleIndex = 1;
            this.ancColumn.Width = 60;
            // 
            // ancCheckEdit
            // 
            this.ancCheckEdit.AutoHeight = false;
            this.ancCheckEdit.Caption = "";
            this.ancCheckEdit.Name = "ancCheckEdit";
            // 
            // zoneColumn
            // 
            this.zoneColumn.Caption = "IdZone";
            this.zoneColumn.ColumnEdit = this.zoneComboBox;
            this.zoneColumn.FieldName = "Zone";
            this.zoneColumn.Name = "zoneColumn";
            this.zoneColumn.Visible = true;
            this.zoneColumn.VisibleIndex = 2;
            this.zoneColumn.Width = 173;
            // 
            // zoneComboBox
            // 
            this.zoneComboBox.AutoHeight = false;
            this.zoneComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.zoneComboBox.Name = "zoneComboBox";
            this.zoneComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.zoneComboBox.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.OnZonesComboBoxEditQueryPopUp);
            this.zoneComboBox.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.OnZoneComboBoxCustomDisplayText);
            // 
            // emergencyZoneColumn
            // 
            this.emergencyZoneColumn.Caption = "IdEmergencyZone";
            this.emergencyZoneColumn.ColumnEdit = this.emergencyZoneComboBox;
            this.emergencyZoneColumn.FieldName = "EmergencyZone";
            this.emergencyZoneColumn.Name = "emergencyZoneColumn";
            this.emergencyZoneColumn.Visible = true;
            this.emergencyZoneColumn.VisibleIndex = 3;
            this.emergencyZoneColumn.Width = 253;
            // 
            // emergencyZoneComboBox
            // 
            this.emergencyZoneComboBox.AutoHeight = false;
            this.emergencyZoneComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.emergencyZoneComboBox.Name = "emergencyZoneComboBox";
            this.emergencyZoneComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.emergencyZoneComboBox.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.OnEmergencyZonesComboBoxEditQueryPopUp);
            this.emergencyZoneComboBox.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.OnEmergencyZoneComboBoxCustomDisplayText);
            // 
            // cobraNetInputEnabledColumn
            // 
            this.cobraNetInputEnabledColumn.Caption = "IdEnableCobraNetInput";
            this.cobraNetInputEnabledColumn.ColumnEdit = this.cobraNetEnabledCheckEdit;
            this.cobraNetInputEnabledColumn.FieldName = "CobraNetInputEnabled";
            this.cobraNetInputEnabledColumn.Name = "cobraNetInputEnabledColumn";
            this.cobraNetInputEnabledColumn.Visible = true;
            this.cobraNetInputEnabledColumn.VisibleIndex = 4;
            // 
            // bottomGridViewTypeColumn
            // 
            this.bottomGridViewTypeColumn.AppearanceCell.Options.UseTextOptions = true;
            this.bottomGridViewTypeColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.bottomGridViewTypeColumn.Caption = "IdType";
            this.bottomGridViewTypeColumn.ColumnEdit = this.bottomGridViewTypeTextEdit;
            this.bottomGridViewTypeColumn.FieldName = "bottomGridViewTypeColumn";
            this.bottomGridViewTypeColumn.Name = "bottomGridViewTypeColumn";
            this.bottomGridViewTypeColumn.OptionsColumn.AllowFocus = false;
            this.bottomGridViewTypeColumn.OptionsColumn.ReadOnly = true;
            this.bottomGridViewTypeColumn.UnboundType = DevExpress.Data.UnboundColumnType.String;
            // 
            // bottomGridViewTypeTextEdit
            // 
            this.bottomGridViewTypeTextEdit.AutoHeight = false;
            this.bottomGridViewTypeTextEdit.Name = "bottomGridViewTypeTextEdit";
            // 
            // generalGroupBox
            // 
            this.generalGroupBox.Controls.Add(this.topGrid);
            this.generalGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.generalGroupBox.Location = new System.Drawing.Point(2, 2);
            this.generalGroupBox.Name = "generalGroupBox";
            this.generalGroupBox.Padding = new System.Windows.Forms.Padding(8);
            this.generalGroupBox.Size = new System.Drawing.Size(576, 181);
            this.generalGroupBox.TabIndex = 0;
            this.generalGroupBox.Text = "IdGeneral";
            // 
            // topGrid
            // 
            this.topGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.topGrid.Location = new System.Drawing.Point(12, 27);
            this.topGrid.MainView = this.topGridView;
            this.topGrid.Name = "topGrid";
            this.topGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.failoverCheckEdit,
            this.typeComboBox,
            this.elementComboBox,
            this.outputComboBox,
            this.powerComboBox,
            this.descriptionTextEdit,
            this.nameTextEdit,
            this.gainComboBox});
            this.topGrid.Size = new System.Drawing.Size(552, 141);
            this.topGrid.TabIndex = 0;
            this.topGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.topGridView});
            // 
            // topGridView
            // 
            this.topGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.idColumn,
            this.failoverColumn,
            this.nameColumn,
            this.descriptionColumn,
            this.typeColumn,
            this.elementColumn,
            this.powerColumn,
            this.outputColumn,
            this.levelColumn,
            this.parmColumn});
            this.topGridView.GridControl = this.topGrid;
            this.topGridView.Name = "topGridView";
            this.topGridView.OptionsBehavior.FocusLeaveOnTab = true;
            this.topGridView.OptionsCustomization.AllowColumnMoving = false;
            this.topGridView.OptionsCustomization.AllowFilter = false;
            this.topGridView.OptionsCustomization.AllowGroup = false;
            this.topGridView.OptionsCustomization.AllowSort = false;
            this.topGridView.OptionsMenu.EnableColumnMenu = false;
            this.topGridView.OptionsView.ShowGroupPanel = false;
            this.topGridView.OptionsView.ShowIndicator = false;
            this.topGridView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.topGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.OnTopGridViewCustomDrawCell);
            this.topGridView.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.OnTopGridViewCustomRowCellEdit);
            this.topGridView.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.OnTopGridViewShowingEditor);
            this.topGridView.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.OnGridViewCellValueChanging);
            this.topGridView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.OnGridViewCellValueChanged);
            // 
            // idColumn
            // 
            this.idColumn.AppearanceCell.Options.UseTextOptions = true;
            this.idColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.idColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.idColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.idColumn.Caption = "IdId";
            this.idColumn.FieldName = "ChannelId";
            this.idColumn.MaxWidth = 31;
            this.idColumn.MinWidth = 31;
            this.idColumn.Name = "idColumn";
            this.idColumn.OptionsColumn.AllowFocus = false;
            this.idColumn.OptionsColumn.FixedWidth = true;
            this.idColumn.OptionsColumn.ReadOnly = true;
            this.idColumn.Visible = true;
            this.idColumn.VisibleIndex = 0;
            this.idColumn.Width = 31;
            // 
            // failoverColumn
            // 
            this.failoverColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.failoverColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.failoverColumn.Caption = "IdFailover";
            this.failoverColumn.ColumnEdit = this.failoverCheckEdit;
            this.failoverColumn.FieldName = "Failover";
            this.failoverColumn.MaxWidth = 60;
            this.failoverColumn.Name = "failoverColumn";
            this.failoverColumn.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            this.failoverColumn.Visible = true;
            this.failoverColumn.VisibleIndex = 1;
            this.failoverColumn.Width = 32;
            // 
            // failoverCheckEdit
            // 
            this.failoverCheckEdit.AutoHeight = false;
            this.failoverCheckEdit.Caption = "Check";
            this.failoverCheckEdit.Name = "failoverCheckEdit";
            this.failoverCheckEdit.EditValueChanged += new System.EventHandler(this.OnFailoverEditValueChanged);
            // 
            // nameColumn
            // 
            this.nameColumn.Caption = "IdName";
            this.nameColumn.ColumnEdit = this.nameTextEdit;
            this.nameColumn.FieldName = "Name";
            this.nameColumn.Name = "nameColumn";
            this.nameColumn.Visible = true;
            this.nameColumn.VisibleIndex = 2;
            this.nameColumn.Width = 58;
            // 
            // nameTextEdit
            // 
            this.nameTextEdit.AutoHeight = false;
            this.nameTextEdit.MaxLength = 50;
            this.nameTextEdit.Name = "nameTextEdit";
            this.nameTextEdit.EditValueChanged += new System.EventHandler(this.OnNameEditValueChanged);
            // 
            // descriptionColumn
            // 
            this.descriptionColumn.Caption = "IdDescription";
            this.descriptionColumn.ColumnEdit = this.descriptionTextEdit;
            this.descriptionColumn.FieldName = "Description";
            this.descriptionColumn.Name = "descriptionColumn";
            this.descriptionColumn.Visible = true;
            this.descriptionColumn.VisibleIndex = 3;
            this.descriptionColumn.Width = 120;
            // 
            // descriptionTextEdit
            // 
            this.descriptionTextEdit.AutoHeight = false;
            this.descriptionTextEdit.MaxLength = 255;
            this.descriptionTextEdit.Name = "descriptionTextEdit";
            // 
            // typeColumn
            // 
            this.typeColumn.AppearanceCell.Options.UseTextOptions = true;
            this.typeColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.typeColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.typeColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.typeColumn.Caption = "IdType";
            this.typeColumn.ColumnEdit = this.typeComboBox;
            this.typeColumn.FieldName = "OutputChannelType";
            this.typeColumn.Name = "typeColumn";
            this.typeColumn.Visible = true;
            this.typeColumn.VisibleIndex = 4;
            this.typeColumn.Width = 35;
            // 
            // typeComboBox
            // 
            this.typeComboBox.AutoHeight = false;
            this.typeComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.typeComboBox.Items.AddRange(new object[] {
            "Channel",
            "Group 1",
            "Group 2",
            "Group 3",
            "Group 4",
            "Multiway 1",
            "Multiway 2",
            "Multiway 3",
            "Multiway 4"});
            this.typeComboBox.Name = "typeComboBox";
            this.typeComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.typeComboBox.EditValueChanged += new System.EventHandler(this.OnTypeComboBoxEditValueChanged);
            // 
            // elementColumn
            // 
            this.elementColumn.AppearanceCell.Options.UseTextOptions = true;
            this.elementColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.elementColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.elementColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.elementColumn.Caption = "IdElement";
            this.elementColumn.ColumnEdit = this.elementComboBox;
            this.elementColumn.FieldName = "ClusterElement";
            this.elementColumn.Name = "elementColumn";
            this.elementColumn.Visible = true;
            this.elementColumn.VisibleIndex = 5;
            this.elementColumn.Width = 36;
            // 
            // elementComboBox
            // 
            this.elementComboBox.AutoHeight = false;
            this.elementComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.elementComboBox.Items.AddRange(new object[] {
            "LF",
            "MF",
            "MF1",
            "MF2",
            "HF"});
            this.elementComboBox.Name = "elementComboBox";
            this.elementComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.elementComboBox.EditValueChanged += new System.EventHandler(this.OnTypeComboBoxEditValueChanged);
            // 
            // powerColumn
            // 
            this.powerColumn.AppearanceCell.Options.UseTextOptions = true;
            this.powerColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.powerColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.powerColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.powerColumn.Caption = "IdPower";
            this.powerColumn.ColumnEdit = this.powerComboBox;
            this.powerColumn.FieldName = "PowerLevel";
            this.powerColumn.Name = "powerColumn";
            this.powerColumn.Visible = true;
            this.powerColumn.VisibleIndex = 6;
            this.powerColumn.Width = 62;
            // 
            // powerComboBox
            // 
            this.powerComboBox.AutoHeight = false;
            this.powerComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.powerComboBox.Items.AddRange(new object[] {
            "100W",
            "200W",
            "300W",
            "400W",
            "500W",
            "600W"});
            this.powerComboBox.Name = "powerComboBox";
            this.powerComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // outputColumn
            // 
            this.outputColumn.AppearanceCell.Options.UseTextOptions = true;
            this.outputColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.outputColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.outputColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.outputColumn.Caption = "IdOutput";
            this.outputColumn.ColumnEdit = this.outputComboBox;
            this.outputColumn.FieldName = "Impedance";
            this.outputColumn.Name = "outputColumn";
            this.outputColumn.Visible = true;
            this.outputColumn.VisibleIndex = 7;
            this.outputColumn.Width = 39;
            // 
            // outputComboBox
            // 
            this.outputComboBox.AutoHeight = false;
            this.outputComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.outputComboBox.Items.AddRange(new object[] {
            "4 Ohms",
            "6 Ohms",
            "8 Ohms",
            "70V",
            "100V"});
            this.outputComboBox.Name = "outputComboBox";
            this.outputComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // levelColumn
            // 
            this.levelColumn.AppearanceCell.Options.UseTextOptions = true;
            this.levelColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.levelColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.levelColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.levelColumn.Caption = "IdLevel";
            this.levelColumn.ColumnEdit = this.gainComboBox;
            this.levelColumn.FieldName = "OutputSensitivity";
            this.levelColumn.Name = "levelColumn";
            this.levelColumn.Visible = true;
            this.levelColumn.VisibleIndex = 8;
            this.levelColumn.Width = 40;
            // 
            // gainComboBox
            // 
            this.gainComboBox.AutoHeight = false;
            this.gainComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.gainComboBox.Name = "gainComboBox";
            this.gainComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // parmColumn
            // 
            this.parmColumn.AppearanceCell.Options.UseTextOptions = true;
            this.parmColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.parmColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.parmColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.parmColumn.Caption = "IdPARPriority";
            this.parmColumn.FieldName = "ParmPriority";
            this.parmColumn.MinWidth = 55;
            this.parmColumn.Name = "parmColumn";
            this.parmColumn.Visible = true;
            this.parmColumn.VisibleIndex = 9;
            this.parmColumn.Width = 97;
            // 
            // topGridContextMenuStrip
            // 
            this.topGridContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.duplicateThisColumnMenuItem});
            this.topGridContextMenuStrip.Name = "contextMenuStrip1";
            this.topGridContextMenuStrip.Size = new System.Drawing.Size(196, 26);
            // 
            // duplicateThisColumnMenuItem
            // 
            this.duplicateThisColumnMenuItem.Name = "duplicateThisColumnMenuItem";
            this.duplicateThisColumnMenuItem.Size = new System.Drawing.Size(195, 22);
            this.duplicateThisColumnMenuItem.Text = "Duplicate This Column";
            this.duplicateThisColumnMenuItem.Click += new System.EventHandler(this.OnDuplicateColumnToolStripMenuItemClick);
            // 
            // bottomGridContextMenuStrip
            // 
            this.bottomGridContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bottomGridDuplicateThisColumnMenuItem,
            this.assignZonesMenuItem,
            this.assignEmergencyZonesMenuItem,
            this.assignZonesStartFromMenuItem});
            this.bottomGridContextMenuStrip.Name = "bottomGridContextMenuStrip";
            this.bottomGridContextMenuStrip.Size = new System.Drawing.Size(236, 92);
            // 
            // bottomGridDuplicateThisColumnMenuItem
            // 
            this.bottomGridDuplicateThisColumnMenuItem.Name = "bottomGridDuplicateThisColumnMenuItem";
            this.bottomGridDuplicateThisColumnMenuItem.Size = new System.Drawing.Size(235, 22);
            this.bottomGridDuplicateThisColumnMenuItem.Text = "Duplicate This Column";
            this.bottomGridDuplicateThisColumnMenuItem.Click += new System.EventHandler(this.OnBottomGridDuplicateThisColumnMenuItemClick);
            // 
            // assignZonesMenuItem
            // 
            this.assignZonesMenuItem.Name = "assignZonesMenuItem";
            this.assignZonesMenuItem.Size = new System.Drawing.Size(235, 22);
            this.assignZonesMenuItem.Text = "Auto Assign Zones";
            this.assignZonesMenuItem.Click += new System.EventHandler(this.OnAssignZonesMenuItemClick);
            // 
            // assignEmergencyZonesMenuItem
            // 
            this.assignEmergencyZonesMenuItem.Name = "assignEmergencyZonesMenuItem";
            this.assignEmergencyZonesMenuItem.Size = new System.Drawing.Size(235, 22);
            this.assignEmergencyZonesMenuItem.Text = "Auto Assign Emergency Zones";
            this.assignEmergencyZonesMenuItem.Click += new System.EventHandler(this.OnAssignEmergencyZonesMenuItemClick);
            // 
            // assignZonesStartFromMenuItem
            // 
            this.assignZonesStartFromMenuItem.Name = "assignZonesStartFromMenuItem";
            this.assignZonesStartFromMenuItem.Size = new System.Drawing.Size(235, 22);
            this.assignZonesStartFromMenuItem.Text = "Assign Zones From...";
            // 
            // cobraNetEnabledCheckEdit
            // 
            this.cobraNetEnabledCheckEdit.AutoHeight = false;
            this.cobraNetEnabledCheckEdit.Caption = "";
            this.cobraNetEnabledCheckEdit.GlyphAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.cobraNetEnabledCheckEdit.Name = "cobraNetEnabledCheckEdit";
            this.cobraNetEnabledCheckEdit.CheckedChanged += new System.EventHandler(this.OnCobraNetEnabledCheckEditCheckedChanged);
            // 
            // DeviceAmplifierConfigPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainPanel);
            this.Name = "DeviceAmplifierConfigPanel";
            this.Size = new System.Drawing.Size(580, 487);
            ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).EndInit();
            this.mainPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.assignmentGroupBox)).EndInit();
            this.assignmentGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bottomGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bottomGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ancCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zoneComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emergencyZoneComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bottomGridViewTypeTextEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.generalGroupBox)).EndInit();
            this.generalGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.topGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.topGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.failoverCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.descriptionTextEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.typeComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.elementComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.powerComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.outputComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gainComboBox)).EndInit();
            this.topGridContextMenuStrip.ResumeLayout(false);
            this.bottomGridContextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cobraNetEnabledCheckEdit)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl mainPanel;
        private DevExpress.XtraEditors.GroupControl assignmentGroupBox;
        private DevExpress.XtraGrid.GridControl bottomGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView bottomGridView;
        private DevExpress.XtraGrid.Columns.GridColumn assignmentIdColumn;
        private DevExpress.XtraGrid.Columns.GridColumn ancColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit ancCheckEdit;
        private DevExpress.XtraGrid.Columns.GridColumn zoneColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox zoneComboBox;
        private DevExpress.XtraGrid.Columns.GridColumn emergencyZoneColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox emergencyZoneComboBox;
        private DevExpress.XtraEditors.GroupControl generalGroupBox;
        private DevExpress.XtraGrid.GridControl topGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView topGridView;
        private DevExpress.XtraGrid.Columns.GridColumn idColumn;
        private DevExpress.XtraGrid.Columns.GridColumn failoverColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit failoverCheckEdit;
        private DevExpress.XtraGrid.Columns.GridColumn nameColumn;
        private DevExpress.XtraGrid.Columns.GridColumn descriptionColumn;
        private DevExpress.XtraGrid.Columns.GridColumn typeColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox typeComboBox;
        private DevExpress.XtraGrid.Columns.GridColumn elementColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox elementComboBox;
        private DevExpress.XtraGrid.Columns.GridColumn powerColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox powerComboBox;
        private DevExpress.XtraGrid.Columns.GridColumn outputColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox outputComboBox;
        private DevExpress.XtraGrid.Columns.GridColumn parmColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit nameTextEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit descriptionTextEdit;
        private DevExpress.XtraGrid.Columns.GridColumn bottomGridViewTypeColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit bottomGridViewTypeTextEdit;
        private System.Windows.Forms.ContextMenuStrip topGridContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem duplicateThisColumnMenuItem;
        private System.Windows.Forms.ContextMenuStrip bottomGridContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem assignZonesMenuItem;
        private System.Windows.Forms.ToolStripMenuItem assignEmergencyZonesMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bottomGridDuplicateThisColumnMenuItem;
        private System.Windows.Forms.ToolStripMenuItem assignZonesStartFromMenuItem;
        private DevExpress.XtraGrid.Columns.GridColumn levelColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox gainComboBox;
        private DevExpress.XtraGrid.Columns.GridColumn cobraNetInputEnabledColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit cobraNetEnabledCheckEdit;
    }
}
