namespace Teltetia.Gui.Controls.DevicePanels
{
    partial class BaseDeviceControlInputPanel
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainGridControl = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.activeStateComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.inputEventTypeComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.thresholdSpinner = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.nameTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.descriptionTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.pageCodeComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.zonesComboBoxEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit();
            this.controlHandleComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.logicLevelComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.emergencyFaultsComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.emergencyZonesComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.monitoredLogicLevelComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.monitoredLogicLevelActiveStateComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.emergencyCodeComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.mainGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.idGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.nameGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.descriptionGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.logicLevelGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.activeStateGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.lowerThresholdGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.upperThresholdGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.logicEventTypeGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.inputEventValueGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.mainGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.activeStateComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.inputEventTypeComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.thresholdSpinner)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.descriptionTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pageCodeComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zonesComboBoxEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.controlHandleComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.logicLevelComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emergencyFaultsComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emergencyZonesComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.monitoredLogicLevelComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.monitoredLogicLevelActiveStateComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emergencyCodeComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // mainGridControl
            // 
            this.mainGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainGridControl.Location = new System.Drawing.Point(0, 0);
            this.mainGridControl.MainView = this.mainGridView;
            this.mainGridControl.Name = "mainGridControl";
            this.mainGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.activeStateComboBox,
            this.inputEventTypeComboBox,
            this.thresholdSpinner,
            this.nameTextEdit,
            this.descriptionTextEdit,
            this.pageCodeComboBox,
            this.zonesComboBoxEdit,
            this.controlHandleComboBox,
            this.logicLevelComboBox,
            this.emergencyFaultsComboBox,
            this.emergencyZonesComboBox,
            this.monitoredLogicLevelComboBox,
            this.monitoredLogicLevelActiveStateComboBox,
            this.emergencyCodeComboBox});
            this.mainGridControl.Size = new System.Drawing.Size(911, 263);
            this.mainGridControl.TabIndex = 16;
            this.mainGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mainGridView});
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.mainGridControl;
            this.gridView1.Name = "gridView1";
            // 
            // activeStateComboBox
            // 
            this.activeStateComboBox.AutoHeight = false;
            this.activeStateComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.activeStateComboBox.Name = "activeStateComboBox";
            this.activeStateComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // inputEventTypeComboBox
            // 
            this.inputEventTypeComboBox.AutoHeight = false;
            this.inputEventTypeComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.inputEventTypeComboBox.Name = "inputEventTypeComboBox";
            this.inputEventTypeComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // thresholdSpinner
            // 
            this.thresholdSpinner.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.thresholdSpinner.AutoHeight = false;
            this.thresholdSpinner.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.thresholdSpinner.IsFloatValue = false;
            this.thresholdSpinner.Mask.EditMask = "N00";
            this.thresholdSpinner.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.thresholdSpinner.MinValue = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.thresholdSpinner.Name = "thresholdSpinner";
            // 
            // nameTextEdit
            // 
            this.nameTextEdit.AutoHeight = false;
            this.nameTextEdit.MaxLength = 50;
            this.nameTextEdit.Name = "nameTextEdit";
            // 
            // descriptionTextEdit
            // 
            this.descriptionTextEdit.AutoHeight = false;
            this.descriptionTextEdit.MaxLength = 255;
            this.descriptionTextEdit.Name = "descriptionTextEdit";
            // 
            // pageCodeComboBox
            // 
            this.pageCodeComboBox.AutoHeight = false;
            this.pageCodeComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pageCodeComboBox.Name = "pageCodeComboBox";
            this.pageCodeComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // zonesComboBoxEdit
            // 
            this.zonesComboBoxEdit.AutoHeight = false;
            this.zonesComboBoxEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.zonesComboBoxEdit.Name = "zonesComboBoxEdit";
            // 
            // controlHandleComboBox
            // 
            this.controlHandleComboBox.AutoHeight = false;
            this.controlHandleComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.controlHandleComboBox.Name = "controlHandleComboBox";
            this.controlHandleComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // logicLevelComboBox
            // 
            this.logicLevelComboBox.AutoHeight = false;
            this.logicLevelComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.logicLevelComboBox.Name = "logicLevelComboBox";
            this.logicLevelComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // emergencyFaultsComboBox
            // 
            this.emergencyFaultsComboBox.AutoHeight = false;
            this.emergencyFaultsComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.emergencyFaultsComboBox.Name = "emergencyFaultsComboBox";
            this.emergencyFaultsComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // emergencyZonesComboBox
            // 
            this.emergencyZonesComboBox.AutoHeight = false;
            this.emergencyZonesComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.emergencyZonesComboBox.Name = "emergencyZonesComboBox";
            this.emergencyZonesComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // monitoredLogicLevelComboBox
            // 
            this.monitoredLogicLevelComboBox.AutoHeight = false;
            this.monitoredLogicLevelComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.monitoredLogicLevelComboBox.Name = "monitoredLogicLevelComboBox";
            this.monitoredLogicLevelComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // monitoredLogicLevelActiveStateComboBox
            // 
            this.monitoredLogicLevelActiveStateComboBox.AutoHeight = false;
            this.monitoredLogicLevelActiveStateComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.monitoredLogicLevelActiveStateComboBox.Name = "monitoredLogicLevelActiveStateComboBox";
            this.monitoredLogicLevelActiveStateComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // emergencyCodeComboBox
            // 
            this.emergencyCodeComboBox.AutoHeight = false;
            this.emergencyCodeComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.emergencyCodeComboBox.Name = "emergencyCodeComboBox";
            this.emergencyCodeComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // mainGridView
            // 
            this.mainGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.idGridColumn,
            this.nameGridColumn,
            this.descriptionGridColumn,
            this.logicLevelGridColumn,
            this.activeStateGridColumn,
            this.lowerThresholdGridColumn,
            this.upperThresholdGridColumn,
            this.logicEventTypeGridColumn,
            this.inputEventValueGridColumn});
            this.mainGridView.GridControl = this.mainGridControl;
            this.mainGridView.Name = "mainGridView";
            this.mainGridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.mainGridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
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
            this.idGridColumn.Width = 22;
            // 
            // nameGridColumn
            // 
            this.nameGridColumn.Caption = "IdName";
            this.nameGridColumn.ColumnEdit = this.nameTextEdit;
            this.nameGridColumn.FieldName = "Name";
            this.nameGridColumn.Name = "nameGridColumn";
            this.nameGridColumn.Visible = true;
            this.nameGridColumn.VisibleIndex = 1;
            this.nameGridColumn.Width = 126;
            // 
            // descriptionGridColumn
            // 
            this.descriptionGridColumn.Caption = "IdDescription";
            this.descriptionGridColumn.ColumnEdit = this.descriptionTextEdit;
            this.descriptionGridColumn.FieldName = "Description";
            this.descriptionGridColumn.Name = "descriptionGridColumn";
            this.descriptionGridColumn.Visible = true;
            this.descriptionGridColumn.VisibleIndex = 2;
            this.descriptionGridColumn.Width = 126;
            // 
            // logicLevelGridColumn
            // 
            this.logicLevelGridColumn.AppearanceCell.Options.UseTextOptions = true;
            this.logicLevelGridColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.logicLevelGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.logicLevelGridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.logicLevelGridColumn.Caption = "IdLogicLevel";
            this.logicLevelGridColumn.ColumnEdit = this.logicLevelComboBox;
            this.logicLevelGridColumn.FieldName = "LogicLevel";
            this.logicLevelGridColumn.Name = "logicLevelGridColumn";
            this.logicLevelGridColumn.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedCell;
            this.logicLevelGridColumn.Visible = true;
            this.logicLevelGridColumn.VisibleIndex = 3;
            this.logicLevelGridColumn.Width = 106;
            // 
            // activeStateGridColumn
            // 
            this.activeStateGridColumn.AppearanceCell.Options.UseTextOptions = true;
            this.activeStateGridColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.activeStateGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.activeStateGridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.activeStateGridColumn.Caption = "IdActiveState";
            this.activeStateGridColumn.ColumnEdit = this.activeStateComboBox;
            this.activeStateGridColumn.FieldName = "InputActionType";
            this.activeStateGridColumn.Name = "activeStateGridColumn";
            this.activeStateGridColumn.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedCell;
            this.activeStateGridColumn.Visible = true;
            this.activeStateGridColumn.VisibleIndex = 4;
            this.activeStateGridColumn.Width = 89;
            // 
            // lowerThresholdGridColumn
            // 
            this.lowerThresholdGridColumn.Caption = "IdThresholdLow";
            this.lowerThresholdGridColumn.ColumnEdit = this.thresholdSpinner;
            this.lowerThresholdGridColumn.FieldName = "ThresholdLow";
            this.lowerThresholdGridColumn.Name = "lowerThresholdGridColumn";
            this.lowerThresholdGridColumn.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedCell;
            this.lowerThresholdGridColumn.Visible = true;
            this.lowerThresholdGridColumn.VisibleIndex = 5;
            this.lowerThresholdGridColumn.Width = 84;
            // 
            // upperThresholdGridColumn
            // 
            this.upperThresholdGridColumn.Caption = "IdThresholdHigh";
            this.upperThresholdGridColumn.ColumnEdit = this.thresholdSpinner;
            this.upperThresholdGridColumn.FieldName = "ThresholdHigh";
            this.upperThresholdGridColumn.Name = "upperThresholdGridColumn";
            this.upperThresholdGridColumn.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedCell;
            this.upperThresholdGridColumn.Visible = true;
            this.upperThresholdGridColumn.VisibleIndex = 6;
            this.upperThresholdGridColumn.Width = 84;
            // 
            // logicEventTypeGridColumn
            // 
            this.logicEventTypeGridColumn.AppearanceCell.Options.UseTextOptions = true;
            this.logicEventTypeGridColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.logicEventTypeGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.logicEventTypeGridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.logicEventTypeGridColumn.Caption = "IdControlEvent";
            this.logicEventTypeGridColumn.ColumnEdit = this.inputEventTypeComboBox;
            this.logicEventTypeGridColumn.FieldName = "InputEventType";
            this.logicEventTypeGridColumn.Name = "logicEventTypeGridColumn";
            this.logicEventTypeGridColumn.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedCell;
            this.logicEventTypeGridColumn.Visible = true;
            this.logicEventTypeGridColumn.VisibleIndex = 7;
            this.logicEventTypeGridColumn.Width = 110;
            // 
            // inputEventValueGridColumn
            // 
            this.inputEventValueGridColumn.Caption = "IdAssignedValue";
            this.inputEventValueGridColumn.FieldName = "InputEventValue";
            this.inputEventValueGridColumn.Name = "inputEventValueGridColumn";
            this.inputEventValueGridColumn.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedCell;
            this.inputEventValueGridColumn.Visible = true;
            this.inputEventValueGridColumn.VisibleIndex = 8;
            this.inputEventValueGridColumn.Width = 146;
            // 
            // BaseDeviceControlInputPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainGridControl);
            this.Name = "BaseDeviceControlInputPanel";
            this.Size = new System.Drawing.Size(911, 263);
            ((System.ComponentModel.ISupportInitialize)(this.mainGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.activeStateComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.inputEventTypeComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.thresholdSpinner)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.descriptionTextEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pageCodeComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zonesComboBoxEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.controlHandleComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.logicLevelComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emergencyFaultsComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emergencyZonesComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.monitoredLogicLevelComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.monitoredLogicLevelActiveStateComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emergencyCodeComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainGridView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        protected DevExpress.XtraGrid.GridControl mainGridControl;
        protected DevExpress.XtraGrid.Views.Grid.GridView mainGridView;
        protected DevExpress.XtraGrid.Columns.GridColumn idGridColumn;
        protected DevExpress.XtraGrid.Columns.GridColumn nameGridColumn;
        protected DevExpress.XtraEditors.Repository.RepositoryItemTextEdit nameTextEdit;
        protected DevExpress.XtraGrid.Columns.GridColumn descriptionGridColumn;
        protected DevExpress.XtraEditors.Repository.RepositoryItemTextEdit descriptionTextEdit;
        protected DevExpress.XtraGrid.Columns.GridColumn logicLevelGridColumn;
        protected DevExpress.XtraEditors.Repository.RepositoryItemComboBox logicLevelComboBox;
        protected DevExpress.XtraGrid.Columns.GridColumn activeStateGridColumn;
        protected DevExpress.XtraEditors.Repository.RepositoryItemComboBox activeStateComboBox;
        protected DevExpress.XtraGrid.Columns.GridColumn lowerThresholdGridColumn;
        protected DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit thresholdSpinner;
        protected DevExpress.XtraGrid.Columns.GridColumn upperThresholdGridColumn;
        protected DevExpress.XtraGrid.Columns.GridColumn logicEventTypeGridColumn;
        protected DevExpress.XtraEditors.Repository.RepositoryItemComboBox inputEventTypeComboBox;
        protected DevExpress.XtraGrid.Columns.GridColumn inputEventValueGridColumn;
        protected DevExpress.XtraEditors.Repository.RepositoryItemComboBox pageCodeComboBox;
        protected DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit zonesComboBoxEdit;
        protected DevExpress.XtraEditors.Repository.RepositoryItemComboBox controlHandleComboBox;
        protected DevExpress.XtraEditors.Repository.RepositoryItemComboBox emergencyFaultsComboBox;
        protected DevExpress.XtraEditors.Repository.RepositoryItemComboBox emergencyZonesComboBox;
        protected DevExpress.XtraEditors.Repository.RepositoryItemComboBox monitoredLogicLevelComboBox;
        protected DevExpress.XtraEditors.Repository.RepositoryItemComboBox monitoredLogicLevelActiveStateComboBox;
        protected DevExpress.XtraEditors.Repository.RepositoryItemComboBox emergencyCodeComboBox;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
    }
}
