namespace Teltetia.Gui.Controls
{
    partial class VirtualInputsPanel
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
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            this.gridVirtualInputs = new DevExpress.XtraGrid.GridControl();
            this.viewVirtualInputs = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn10 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn11 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.virtualInputsNameTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.gridColumn12 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.virtualInputsDescriptionTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.gridColumn13 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.functionComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.gridColumn16 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.typeComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.gridColumn17 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.zoneComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.gridColumn18 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.messageComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.masterSlaveZoneComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.logicLevelComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.disabledComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.newRowButton = new System.Windows.Forms.ToolStripButton();
            this.deleteRowButton = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.gridVirtualInputs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewVirtualInputs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.virtualInputsNameTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.virtualInputsDescriptionTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.functionComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.typeComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zoneComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.messageComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.masterSlaveZoneComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.logicLevelComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.disabledComboBox)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridVirtualInputs
            // 
            this.gridVirtualInputs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridVirtualInputs.Location = new System.Drawing.Point(0, 25);
            this.gridVirtualInputs.MainView = this.viewVirtualInputs;
            this.gridVirtualInputs.Name = "gridVirtualInputs";
            this.gridVirtualInputs.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.zoneComboBox,
            this.masterSlaveZoneComboBox,
            this.messageComboBox,
            this.functionComboBox,
            this.logicLevelComboBox,
            this.typeComboBox,
            this.disabledComboBox,
            this.virtualInputsNameTextEdit,
            this.virtualInputsDescriptionTextEdit});
            this.gridVirtualInputs.Size = new System.Drawing.Size(796, 576);
            this.gridVirtualInputs.TabIndex = 5;
            this.gridVirtualInputs.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewVirtualInputs});
            // 
            // viewVirtualInputs
            // 
            this.viewVirtualInputs.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn10,
            this.gridColumn11,
            this.gridColumn12,
            this.gridColumn13,
            this.gridColumn16,
            this.gridColumn17,
            this.gridColumn18});
            this.viewVirtualInputs.GridControl = this.gridVirtualInputs;
            this.viewVirtualInputs.Name = "viewVirtualInputs";
            this.viewVirtualInputs.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.viewVirtualInputs.OptionsCustomization.AllowColumnMoving = false;
            this.viewVirtualInputs.OptionsCustomization.AllowFilter = false;
            this.viewVirtualInputs.OptionsCustomization.AllowGroup = false;
            this.viewVirtualInputs.OptionsCustomization.AllowQuickHideColumns = false;
            this.viewVirtualInputs.OptionsCustomization.AllowSort = false;
            this.viewVirtualInputs.OptionsMenu.EnableColumnMenu = false;
            this.viewVirtualInputs.OptionsMenu.EnableFooterMenu = false;
            this.viewVirtualInputs.OptionsMenu.EnableGroupPanelMenu = false;
            this.viewVirtualInputs.OptionsNavigation.AutoFocusNewRow = true;
            this.viewVirtualInputs.OptionsNavigation.AutoMoveRowFocus = false;
            this.viewVirtualInputs.OptionsView.ShowGroupPanel = false;
            this.viewVirtualInputs.OptionsView.ShowIndicator = false;
            this.viewVirtualInputs.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.viewVirtualInputs.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridView_CustomDrawCell);
            this.viewVirtualInputs.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.gridView_CustomRowCellEdit);
            this.viewVirtualInputs.KeyUp += new System.Windows.Forms.KeyEventHandler(this.viewVirtualInputs_KeyUp);
            // 
            // gridColumn10
            // 
            this.gridColumn10.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn10.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn10.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn10.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn10.Caption = "IdChannel";
            this.gridColumn10.FieldName = "Channel";
            this.gridColumn10.Name = "gridColumn10";
            this.gridColumn10.OptionsColumn.AllowEdit = false;
            this.gridColumn10.OptionsColumn.FixedWidth = true;
            this.gridColumn10.Visible = true;
            this.gridColumn10.VisibleIndex = 0;
            this.gridColumn10.Width = 60;
            // 
            // gridColumn11
            // 
            this.gridColumn11.Caption = "IdName";
            this.gridColumn11.ColumnEdit = this.virtualInputsNameTextEdit;
            this.gridColumn11.FieldName = "Name";
            this.gridColumn11.Name = "gridColumn11";
            this.gridColumn11.Visible = true;
            this.gridColumn11.VisibleIndex = 1;
            this.gridColumn11.Width = 62;
            // 
            // virtualInputsNameTextEdit
            // 
            this.virtualInputsNameTextEdit.AutoHeight = false;
            this.virtualInputsNameTextEdit.MaxLength = 30;
            this.virtualInputsNameTextEdit.Name = "virtualInputsNameTextEdit";
            this.virtualInputsNameTextEdit.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.textEdit_EditValueChanging);
            // 
            // gridColumn12
            // 
            this.gridColumn12.Caption = "IdDescription";
            this.gridColumn12.ColumnEdit = this.virtualInputsDescriptionTextEdit;
            this.gridColumn12.FieldName = "Description";
            this.gridColumn12.Name = "gridColumn12";
            this.gridColumn12.Visible = true;
            this.gridColumn12.VisibleIndex = 2;
            this.gridColumn12.Width = 167;
            // 
            // virtualInputsDescriptionTextEdit
            // 
            this.virtualInputsDescriptionTextEdit.AutoHeight = false;
            this.virtualInputsDescriptionTextEdit.MaxLength = 100;
            this.virtualInputsDescriptionTextEdit.Name = "virtualInputsDescriptionTextEdit";
            this.virtualInputsDescriptionTextEdit.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.textEdit_EditValueChanging);
            // 
            // gridColumn13
            // 
            this.gridColumn13.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn13.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn13.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn13.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn13.Caption = "IdFunction";
            this.gridColumn13.ColumnEdit = this.functionComboBox;
            this.gridColumn13.FieldName = "Function";
            this.gridColumn13.Name = "gridColumn13";
            this.gridColumn13.OptionsColumn.FixedWidth = true;
            this.gridColumn13.Visible = true;
            this.gridColumn13.VisibleIndex = 3;
            this.gridColumn13.Width = 70;
            // 
            // functionComboBox
            // 
            this.functionComboBox.AutoHeight = false;
            this.functionComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.functionComboBox.Name = "functionComboBox";
            this.functionComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.functionComboBox.EditValueChanged += new System.EventHandler(this.listFaultInputFunction_EditValueChanged);
            this.functionComboBox.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.listFaultInputFunction_EditValueChanging);
            this.functionComboBox.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.listFaultInputFunction_CustomDisplayText);
            // 
            // gridColumn16
            // 
            this.gridColumn16.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn16.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn16.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn16.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn16.Caption = "IdFaultType";
            this.gridColumn16.ColumnEdit = this.typeComboBox;
            this.gridColumn16.FieldName = "Type";
            this.gridColumn16.Name = "gridColumn16";
            this.gridColumn16.OptionsColumn.FixedWidth = true;
            this.gridColumn16.Visible = true;
            this.gridColumn16.VisibleIndex = 4;
            this.gridColumn16.Width = 125;
            // 
            // typeComboBox
            // 
            this.typeComboBox.AutoHeight = false;
            this.typeComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.typeComboBox.Name = "typeComboBox";
            this.typeComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.typeComboBox.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.listFaultInputType_EditValueChanging);
            this.typeComboBox.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.listFaultInputType_CustomDisplayText);
            // 
            // gridColumn17
            // 
            this.gridColumn17.Caption = "IdEmergencyZone";
            this.gridColumn17.ColumnEdit = this.zoneComboBox;
            this.gridColumn17.FieldName = "EmergencyZone";
            this.gridColumn17.Name = "gridColumn17";
            this.gridColumn17.OptionsColumn.FixedWidth = true;
            this.gridColumn17.Visible = true;
            this.gridColumn17.VisibleIndex = 5;
            this.gridColumn17.Width = 171;
            // 
            // zoneComboBox
            // 
            this.zoneComboBox.AutoHeight = false;
            this.zoneComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.zoneComboBox.Name = "zoneComboBox";
            this.zoneComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.zoneComboBox.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.repositoryComboBox_EditValueChanging);
            // 
            // gridColumn18
            // 
            this.gridColumn18.Caption = "IdEmergencyMessage";
            this.gridColumn18.ColumnEdit = this.messageComboBox;
            this.gridColumn18.FieldName = "EmergencyMessage";
            this.gridColumn18.Name = "gridColumn18";
            this.gridColumn18.OptionsColumn.FixedWidth = true;
            this.gridColumn18.Visible = true;
            this.gridColumn18.VisibleIndex = 6;
            this.gridColumn18.Width = 150;
            // 
            // messageComboBox
            // 
            this.messageComboBox.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.messageComboBox.AutoHeight = false;
            this.messageComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.messageComboBox.Name = "messageComboBox";
            this.messageComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.messageComboBox.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.repositoryComboBox_EditValueChanging);
            // 
            // masterSlaveZoneComboBox
            // 
            this.masterSlaveZoneComboBox.AutoHeight = false;
            this.masterSlaveZoneComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.masterSlaveZoneComboBox.Name = "masterSlaveZoneComboBox";
            this.masterSlaveZoneComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.masterSlaveZoneComboBox.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.repositoryComboBox_EditValueChanging);
            // 
            // logicLevelComboBox
            // 
            this.logicLevelComboBox.AutoHeight = false;
            this.logicLevelComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.logicLevelComboBox.Name = "logicLevelComboBox";
            this.logicLevelComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.logicLevelComboBox.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.listFaultInputLogicLevel_EditValueChanging);
            this.logicLevelComboBox.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.listFaultInputLogicLevel_CustomDisplayText);
            // 
            // disabledComboBox
            // 
            this.disabledComboBox.AppearanceDisabled.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.disabledComboBox.AppearanceDisabled.Options.UseForeColor = true;
            this.disabledComboBox.AutoHeight = false;
            this.disabledComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, false, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, null, true)});
            this.disabledComboBox.Name = "disabledComboBox";
            this.disabledComboBox.ReadOnly = true;
            this.disabledComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.toolStripSeparator1,
            this.newRowButton,
            this.deleteRowButton});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.ShowItemToolTips = false;
            this.toolStrip1.Size = new System.Drawing.Size(796, 25);
            this.toolStrip1.TabIndex = 6;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(93, 22);
            this.toolStripLabel1.Text = "IdVirtualInputs";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // newRowButton
            // 
            this.newRowButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.newRowButton.Name = "newRowButton";
            this.newRowButton.Size = new System.Drawing.Size(42, 22);
            this.newRowButton.Text = "IdNew";
            this.newRowButton.Click += new System.EventHandler(this.buttonNewRow_Click);
            // 
            // deleteRowButton
            // 
            this.deleteRowButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.deleteRowButton.Name = "deleteRowButton";
            this.deleteRowButton.Size = new System.Drawing.Size(52, 22);
            this.deleteRowButton.Text = "IdDelete";
            this.deleteRowButton.Click += new System.EventHandler(this.buttonDeleteRow_Click);
            // 
            // VirtualInputsPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridVirtualInputs);
            this.Controls.Add(this.toolStrip1);
            this.Name = "VirtualInputsPanel";
            this.Size = new System.Drawing.Size(796, 601);
            ((System.ComponentModel.ISupportInitialize)(this.gridVirtualInputs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewVirtualInputs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.virtualInputsNameTextEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.virtualInputsDescriptionTextEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.functionComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.typeComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zoneComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.messageComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.masterSlaveZoneComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.logicLevelComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.disabledComboBox)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraGrid.GridControl gridVirtualInputs;
        private DevExpress.XtraGrid.Views.Grid.GridView viewVirtualInputs;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn10;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn11;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit virtualInputsNameTextEdit;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn12;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit virtualInputsDescriptionTextEdit;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn13;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox functionComboBox;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn16;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox typeComboBox;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn17;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox zoneComboBox;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox masterSlaveZoneComboBox;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn18;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox messageComboBox;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox logicLevelComboBox;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox disabledComboBox;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton newRowButton;
        private System.Windows.Forms.ToolStripButton deleteRowButton;
    }
}
