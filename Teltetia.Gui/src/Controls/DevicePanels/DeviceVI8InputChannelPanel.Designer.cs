namespace Teltetia.Gui.Controls.DevicePanels
{
    partial class DeviceVI8InputChannelPanel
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
            this.inputChannelGroupBox = new System.Windows.Forms.GroupBox();
            this.mainGridControl = new DevExpress.XtraGrid.GridControl();
            this.mainGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.idGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.nameGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.nameTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.descriptionGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.descriptionTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.inputSourceGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.signalPresentGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.signalPresentComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.pageCodeGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();

            this.inputChannelGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mainGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.descriptionTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.signalPresentComboBox)).BeginInit();
            this.SuspendLayout();
 
            // 
            // inputChannelGroupBox
            // 
            this.inputChannelGroupBox.Controls.Add(this.mainGridControl);
            this.inputChannelGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.inputChannelGroupBox.Location = new System.Drawing.Point(0, 0);
            this.inputChannelGroupBox.Name = "inputChannelGroupBox";
            this.inputChannelGroupBox.Padding = new System.Windows.Forms.Padding(8, 4, 8, 8);
            this.inputChannelGroupBox.Size = new System.Drawing.Size(572, 168);
            this.inputChannelGroupBox.TabIndex = 0;
            this.inputChannelGroupBox.TabStop = false;
            this.inputChannelGroupBox.Text = "IdInputChannels";
            // 
            // mainGridControl
            // 
            this.mainGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainGridControl.Location = new System.Drawing.Point(8, 17);
            this.mainGridControl.MainView = this.mainGridView;
            this.mainGridControl.Name = "mainGridControl";
            this.mainGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.nameTextEdit,
            this.descriptionTextEdit,
            this.signalPresentComboBox});
            this.mainGridControl.Size = new System.Drawing.Size(556, 143);
            this.mainGridControl.TabIndex = 0;
            this.mainGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mainGridView});
            // 
            // mainGridView
            // 
            this.mainGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.idGridColumn,
            this.nameGridColumn,
            this.descriptionGridColumn,
            this.inputSourceGridColumn,
            this.signalPresentGridColumn,
            this.pageCodeGridColumn});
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
            this.mainGridView.OptionsMenu.EnableColumnMenu = false;
            this.mainGridView.OptionsView.ShowDetailButtons = false;
            this.mainGridView.OptionsView.ShowGroupPanel = false;
            this.mainGridView.OptionsView.ShowIndicator = false;
            this.mainGridView.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.OnCustomRowCellEdit);
            this.mainGridView.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.OnMainGridViewCustomUnboundColumnData);
            // 
            // idGridColumn
            // 
            this.idGridColumn.AppearanceCell.Options.UseTextOptions = true;
            this.idGridColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.idGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.idGridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.idGridColumn.Caption = "IdId";
            this.idGridColumn.FieldName = "ChannelNumber";
            this.idGridColumn.MaxWidth = 25;
            this.idGridColumn.Name = "idGridColumn";
            this.idGridColumn.OptionsColumn.AllowEdit = false;
            this.idGridColumn.OptionsColumn.AllowFocus = false;
            this.idGridColumn.OptionsColumn.AllowMove = false;
            this.idGridColumn.Visible = true;
            this.idGridColumn.VisibleIndex = 0;
            this.idGridColumn.Width = 20;
            // 
            // nameGridColumn
            // 
            this.nameGridColumn.Caption = "IdName";
            this.nameGridColumn.ColumnEdit = this.nameTextEdit;
            this.nameGridColumn.FieldName = "Name";
            this.nameGridColumn.Name = "nameGridColumn";
            this.nameGridColumn.Visible = true;
            this.nameGridColumn.VisibleIndex = 1;
            this.nameGridColumn.Width = 100;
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
            this.descriptionGridColumn.Width = 100;
            // 
            // descriptionTextEdit
            // 
            this.descriptionTextEdit.AutoHeight = false;
            this.descriptionTextEdit.MaxLength = 99;
            this.descriptionTextEdit.Name = "descriptionTextEdit";
            // 
            // inputSourceGridColumn
            // 
            this.inputSourceGridColumn.AppearanceCell.Options.UseTextOptions = true;
            this.inputSourceGridColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.inputSourceGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.inputSourceGridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.inputSourceGridColumn.Caption = "IdSource";
            this.inputSourceGridColumn.FieldName = "SourceType";
            this.inputSourceGridColumn.MaxWidth = 230;
            this.inputSourceGridColumn.MinWidth = 75;
            this.inputSourceGridColumn.Name = "inputSourceGridColumn";
            this.inputSourceGridColumn.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.inputSourceGridColumn.Visible = true;
            this.inputSourceGridColumn.VisibleIndex = 3;
            this.inputSourceGridColumn.Width = 230;
            // 
            // signalPresentGridColumn
            // 
            this.signalPresentGridColumn.AppearanceCell.Options.UseTextOptions = true;
            this.signalPresentGridColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.signalPresentGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.signalPresentGridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.signalPresentGridColumn.Caption = "IdSignalPresent";
            this.signalPresentGridColumn.ColumnEdit = this.signalPresentComboBox;
            this.signalPresentGridColumn.FieldName = "SignalPresent";
            this.signalPresentGridColumn.MaxWidth = 100;
            this.signalPresentGridColumn.MinWidth = 10;
            this.signalPresentGridColumn.Name = "signalPresentGridColumn";
            this.signalPresentGridColumn.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.signalPresentGridColumn.Visible = true;
            this.signalPresentGridColumn.VisibleIndex = 4;
            this.signalPresentGridColumn.Width = 57;
            // 
            // signalPresentComboBox
            // 
            this.signalPresentComboBox.AutoHeight = false;
            this.signalPresentComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.signalPresentComboBox.Name = "signalPresentComboBox";
            this.signalPresentComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.signalPresentComboBox.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OnSignalPresentComboBoxEditValueChanging);
            this.signalPresentComboBox.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.OnSignalPresentComboBoxCustomDisplayText);
            // 
            // pageCodeGridColumn
            // 
            this.pageCodeGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.pageCodeGridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.pageCodeGridColumn.Caption = "IdEmergencePageCodeSlashPageCode";
            this.pageCodeGridColumn.FieldName = "pageCodeGridColumn";
            this.pageCodeGridColumn.Name = "pageCodeGridColumn";
            this.pageCodeGridColumn.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.pageCodeGridColumn.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.pageCodeGridColumn.Visible = true;
            this.pageCodeGridColumn.VisibleIndex = 5;
            this.pageCodeGridColumn.Width = 46;
            // 
            // DeviceVI8InputChannelPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.inputChannelGroupBox);
            this.Name = "DeviceVI8InputChannelPanel";
            this.Size = new System.Drawing.Size(572, 168);
            
            this.inputChannelGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mainGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.descriptionTextEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.signalPresentComboBox)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox inputChannelGroupBox;

        private DevExpress.XtraGrid.GridControl mainGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView mainGridView;
        private DevExpress.XtraGrid.Columns.GridColumn idGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn nameGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn descriptionGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn pageCodeGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn signalPresentGridColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox signalPresentComboBox;
        private DevExpress.XtraGrid.Columns.GridColumn inputSourceGridColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit nameTextEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit descriptionTextEdit;
    }
}
