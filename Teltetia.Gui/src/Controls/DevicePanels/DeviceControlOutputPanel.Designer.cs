namespace Teltetia.Gui.Controls.DevicePanels
{
    partial class DeviceControlOutputPanel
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
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.mainGridControl = new DevExpress.XtraGrid.GridControl();
            this.mainGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.idGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.nameGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.nameTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.descriptionGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.descriptionTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.activeStateGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.activeStateComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.pulseTimeGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.pulseTimeSpinner = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.logicEventTypeGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.outputEventTypeComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.outputEventValueGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.controlHandleComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.disabledSpinEdit = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mainGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.descriptionTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.activeStateComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pulseTimeSpinner)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.outputEventTypeComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.controlHandleComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.disabledSpinEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.mainGridControl);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox3.Location = new System.Drawing.Point(0, 0);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Padding = new System.Windows.Forms.Padding(8, 4, 8, 8);
            this.groupBox3.Size = new System.Drawing.Size(911, 263);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "IdControlOutputs";
            // 
            // mainGridControl
            // 
            this.mainGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainGridControl.Location = new System.Drawing.Point(8, 17);
            this.mainGridControl.MainView = this.mainGridView;
            this.mainGridControl.Name = "mainGridControl";
            this.mainGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.activeStateComboBox,
            this.outputEventTypeComboBox,
            this.pulseTimeSpinner,
            this.nameTextEdit,
            this.descriptionTextEdit,
            this.controlHandleComboBox,
            this.disabledSpinEdit});
            this.mainGridControl.Size = new System.Drawing.Size(895, 238);
            this.mainGridControl.TabIndex = 17;
            this.mainGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mainGridView});
            // 
            // mainGridView
            // 
            this.mainGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.idGridColumn,
            this.nameGridColumn,
            this.descriptionGridColumn,
            this.activeStateGridColumn,
            this.pulseTimeGridColumn,
            this.logicEventTypeGridColumn,
            this.outputEventValueGridColumn});
            this.mainGridView.GridControl = this.mainGridControl;
            this.mainGridView.Name = "mainGridView";
            this.mainGridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.mainGridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.mainGridView.OptionsBehavior.FocusLeaveOnTab = true;
            this.mainGridView.OptionsCustomization.AllowColumnMoving = false;
            this.mainGridView.OptionsCustomization.AllowFilter = false;
            this.mainGridView.OptionsCustomization.AllowGroup = false;
            this.mainGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.mainGridView.OptionsCustomization.AllowSort = false;
            this.mainGridView.OptionsView.ShowGroupPanel = false;
            this.mainGridView.OptionsView.ShowIndicator = false;
            // 
            // idGridColumn
            // 
            this.idGridColumn.AppearanceCell.Options.UseTextOptions = true;
            this.idGridColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.idGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.idGridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.idGridColumn.Caption = "IdId";
            this.idGridColumn.FieldName = "ChannelNumber";
            this.idGridColumn.Name = "idGridColumn";
            this.idGridColumn.OptionsColumn.AllowEdit = false;
            this.idGridColumn.OptionsColumn.AllowFocus = false;
            this.idGridColumn.OptionsColumn.AllowMove = false;
            this.idGridColumn.Visible = true;
            this.idGridColumn.VisibleIndex = 0;
            this.idGridColumn.Width = 25;
            // 
            // nameGridColumn
            // 
            this.nameGridColumn.Caption = "IdName";
            this.nameGridColumn.ColumnEdit = this.nameTextEdit;
            this.nameGridColumn.FieldName = "Name";
            this.nameGridColumn.Name = "nameGridColumn";
            this.nameGridColumn.Visible = true;
            this.nameGridColumn.VisibleIndex = 1;
            this.nameGridColumn.Width = 139;
            // 
            // nameTextEdit
            // 
            this.nameTextEdit.AutoHeight = false;
            this.nameTextEdit.MaxLength = 50;
            this.nameTextEdit.Name = "nameTextEdit";
            // 
            // descriptionGridColumn
            // 
            this.descriptionGridColumn.Caption = "IdDescription";
            this.descriptionGridColumn.ColumnEdit = this.descriptionTextEdit;
            this.descriptionGridColumn.FieldName = "Description";
            this.descriptionGridColumn.Name = "descriptionGridColumn";
            this.descriptionGridColumn.Visible = true;
            this.descriptionGridColumn.VisibleIndex = 2;
            this.descriptionGridColumn.Width = 179;
            // 
            // descriptionTextEdit
            // 
            this.descriptionTextEdit.AutoHeight = false;
            this.descriptionTextEdit.MaxLength = 255;
            this.descriptionTextEdit.Name = "descriptionTextEdit";
            // 
            // activeStateGridColumn
            // 
            this.activeStateGridColumn.AppearanceCell.Options.UseTextOptions = true;
            this.activeStateGridColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.activeStateGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.activeStateGridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.activeStateGridColumn.Caption = "IdActiveState";
            this.activeStateGridColumn.ColumnEdit = this.activeStateComboBox;
            this.activeStateGridColumn.FieldName = "OutputActionType";
            this.activeStateGridColumn.Name = "activeStateGridColumn";
            this.activeStateGridColumn.Visible = true;
            this.activeStateGridColumn.VisibleIndex = 3;
            this.activeStateGridColumn.Width = 120;
            // 
            // activeStateComboBox
            // 
            this.activeStateComboBox.AutoHeight = false;
            this.activeStateComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.activeStateComboBox.Name = "activeStateComboBox";
            this.activeStateComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // pulseTimeGridColumn
            // 
            this.pulseTimeGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.pulseTimeGridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.pulseTimeGridColumn.Caption = "IdPulseTime";
            this.pulseTimeGridColumn.ColumnEdit = this.pulseTimeSpinner;
            this.pulseTimeGridColumn.FieldName = "PulseTime";
            this.pulseTimeGridColumn.Name = "pulseTimeGridColumn";
            this.pulseTimeGridColumn.Visible = true;
            this.pulseTimeGridColumn.VisibleIndex = 4;
            this.pulseTimeGridColumn.Width = 95;
            // 
            // pulseTimeSpinner
            // 
            this.pulseTimeSpinner.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.pulseTimeSpinner.AutoHeight = false;
            this.pulseTimeSpinner.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.pulseTimeSpinner.IsFloatValue = false;
            this.pulseTimeSpinner.Mask.EditMask = "N00";
            this.pulseTimeSpinner.MaxValue = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.pulseTimeSpinner.MinValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.pulseTimeSpinner.Name = "pulseTimeSpinner";
            // 
            // logicEventTypeGridColumn
            // 
            this.logicEventTypeGridColumn.AppearanceCell.Options.UseTextOptions = true;
            this.logicEventTypeGridColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.logicEventTypeGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.logicEventTypeGridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.logicEventTypeGridColumn.Caption = "IdControlEvent";
            this.logicEventTypeGridColumn.ColumnEdit = this.outputEventTypeComboBox;
            this.logicEventTypeGridColumn.FieldName = "OutputEventType";
            this.logicEventTypeGridColumn.Name = "logicEventTypeGridColumn";
            this.logicEventTypeGridColumn.Visible = true;
            this.logicEventTypeGridColumn.VisibleIndex = 5;
            this.logicEventTypeGridColumn.Width = 123;
            // 
            // outputEventTypeComboBox
            // 
            this.outputEventTypeComboBox.AutoHeight = false;
            this.outputEventTypeComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.outputEventTypeComboBox.Name = "outputEventTypeComboBox";
            this.outputEventTypeComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // outputEventValueGridColumn
            // 
            this.outputEventValueGridColumn.Caption = "IdAssignedValue";
            this.outputEventValueGridColumn.FieldName = "OutputEventValue";
            this.outputEventValueGridColumn.Name = "outputEventValueGridColumn";
            this.outputEventValueGridColumn.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.outputEventValueGridColumn.Visible = true;
            this.outputEventValueGridColumn.VisibleIndex = 6;
            this.outputEventValueGridColumn.Width = 171;
            // 
            // controlHandleComboBox
            // 
            this.controlHandleComboBox.AutoHeight = false;
            this.controlHandleComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.controlHandleComboBox.Name = "controlHandleComboBox";
            this.controlHandleComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // disabledSpinEdit
            // 
            this.disabledSpinEdit.AutoHeight = false;
            this.disabledSpinEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, false, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, null, true)});
            this.disabledSpinEdit.Name = "disabledSpinEdit";
            this.disabledSpinEdit.ReadOnly = true;
            this.disabledSpinEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // DeviceControlOutputPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox3);
            this.Name = "DeviceControlOutputPanel";
            this.Size = new System.Drawing.Size(911, 263);
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mainGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.descriptionTextEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.activeStateComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pulseTimeSpinner)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.outputEventTypeComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.controlHandleComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.disabledSpinEdit)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox3;
        private DevExpress.XtraGrid.GridControl mainGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView mainGridView;
        private DevExpress.XtraGrid.Columns.GridColumn idGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn nameGridColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit nameTextEdit;
        private DevExpress.XtraGrid.Columns.GridColumn descriptionGridColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit descriptionTextEdit;
        private DevExpress.XtraGrid.Columns.GridColumn activeStateGridColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox activeStateComboBox;
        private DevExpress.XtraGrid.Columns.GridColumn pulseTimeGridColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit pulseTimeSpinner;
        private DevExpress.XtraGrid.Columns.GridColumn logicEventTypeGridColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox outputEventTypeComboBox;
        private DevExpress.XtraGrid.Columns.GridColumn outputEventValueGridColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox controlHandleComboBox;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit disabledSpinEdit;
    }
}
