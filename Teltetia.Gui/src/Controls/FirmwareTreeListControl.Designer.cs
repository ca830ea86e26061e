using System;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;

namespace Teltetia.Gui.Controls
{
    partial class FirmwareTreeListControl
    {
        #region IDisposable Members
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Components designer generated code
        private System.ComponentModel.IContainer components = null;
        private TreeList treeList;
        private TreeListColumn itemColumn;
        private TreeListColumn idColumn;
        private TreeListColumn selectedFirmwareVersionColumn;
        private TreeListColumn progressColumn;
        private RepositoryItemProgressBar progressBar;
        private RepositoryItemComboBox firmwareComboBox;
        private RepositoryItemTextEdit repositoryItemTextEdit;
        private TreeListColumn deviceTypeColumn;
        private TreeListColumn configurationStatusColumn;
        private TreeListColumn firmwareVersionColumn;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.treeList = new DevExpress.XtraTreeList.TreeList();
            this.itemColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.idColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.deviceTypeColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.configurationStatusColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.firmwareVersionColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.selectedFirmwareVersionColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.firmwareComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.progressColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.progressBar = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.repositoryItemTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.treeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.firmwareComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // treeList
            // 
            this.treeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.itemColumn,
            this.idColumn,
            this.deviceTypeColumn,
            this.configurationStatusColumn,
            this.firmwareVersionColumn,
            this.selectedFirmwareVersionColumn,
            this.progressColumn});
            this.treeList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeList.Location = new System.Drawing.Point(0, 0);
            this.treeList.Name = "treeList";
            this.treeList.OptionsMenu.EnableColumnMenu = false;
            this.treeList.OptionsMenu.EnableFooterMenu = false;
            this.treeList.OptionsView.ShowIndicator = false;
            this.treeList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.progressBar,
            this.firmwareComboBox,
            this.repositoryItemTextEdit});
            this.treeList.Size = new System.Drawing.Size(565, 237);
            this.treeList.TabIndex = 0;
            // 
            // itemColumn
            // 
            this.itemColumn.Caption = "IdItem";
            this.itemColumn.FieldName = "ItemText";
            this.itemColumn.Name = "itemColumn";
            this.itemColumn.OptionsColumn.AllowEdit = false;
            this.itemColumn.OptionsColumn.AllowFocus = false;
            this.itemColumn.OptionsColumn.AllowMove = false;
            this.itemColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.itemColumn.OptionsColumn.ReadOnly = true;
            this.itemColumn.OptionsColumn.ShowInCustomizationForm = false;
            this.itemColumn.Visible = true;
            this.itemColumn.VisibleIndex = 0;
            this.itemColumn.Width = 175;
            // 
            // idColumn
            // 
            this.idColumn.AppearanceCell.Options.UseTextOptions = true;
            this.idColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.idColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.idColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.idColumn.Caption = "IdId";
            this.idColumn.FieldName = "DeviceIdText";
            this.idColumn.Name = "idColumn";
            this.idColumn.OptionsColumn.AllowEdit = false;
            this.idColumn.OptionsColumn.AllowFocus = false;
            this.idColumn.OptionsColumn.AllowMove = false;
            this.idColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.idColumn.OptionsColumn.FixedWidth = true;
            this.idColumn.OptionsColumn.ReadOnly = true;
            this.idColumn.OptionsColumn.ShowInCustomizationForm = false;
            this.idColumn.Visible = true;
            this.idColumn.VisibleIndex = 1;
            this.idColumn.Width = 50;
            // 
            // deviceTypeColumn
            // 
            this.deviceTypeColumn.AppearanceCell.Options.UseTextOptions = true;
            this.deviceTypeColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.deviceTypeColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.deviceTypeColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.deviceTypeColumn.Caption = "IdType";
            this.deviceTypeColumn.FieldName = "DeviceTypeText";
            this.deviceTypeColumn.Name = "deviceTypeColumn";
            this.deviceTypeColumn.OptionsColumn.AllowEdit = false;
            this.deviceTypeColumn.OptionsColumn.AllowFocus = false;
            this.deviceTypeColumn.OptionsColumn.AllowMove = false;
            this.deviceTypeColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.deviceTypeColumn.OptionsColumn.FixedWidth = true;
            this.deviceTypeColumn.OptionsColumn.ReadOnly = true;
            this.deviceTypeColumn.OptionsColumn.ShowInCustomizationForm = false;
            this.deviceTypeColumn.Visible = true;
            this.deviceTypeColumn.VisibleIndex = 2;
            // 
            // configurationStatusColumn
            // 
            this.configurationStatusColumn.AppearanceCell.Options.UseTextOptions = true;
            this.configurationStatusColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.configurationStatusColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.configurationStatusColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.configurationStatusColumn.Caption = "IdConfigurationStatus";
            this.configurationStatusColumn.FieldName = "ConfigStatusText";
            this.configurationStatusColumn.Name = "configurationStatusColumn";
            this.configurationStatusColumn.OptionsColumn.AllowEdit = false;
            this.configurationStatusColumn.OptionsColumn.AllowFocus = false;
            this.configurationStatusColumn.OptionsColumn.AllowMove = false;
            this.configurationStatusColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.configurationStatusColumn.OptionsColumn.ReadOnly = true;
            this.configurationStatusColumn.OptionsColumn.ShowInCustomizationForm = false;
            this.configurationStatusColumn.Visible = true;
            this.configurationStatusColumn.VisibleIndex = 3;
            this.configurationStatusColumn.Width = 300;
            // 
            // firmwareVersionColumn
            // 
            this.firmwareVersionColumn.AppearanceCell.Options.UseTextOptions = true;
            this.firmwareVersionColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.firmwareVersionColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.firmwareVersionColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.firmwareVersionColumn.Caption = "IdFirmwareVersion";
            this.firmwareVersionColumn.FieldName = "FirmwareVersionText";
            this.firmwareVersionColumn.Name = "firmwareVersionColumn";
            this.firmwareVersionColumn.OptionsColumn.AllowEdit = false;
            this.firmwareVersionColumn.OptionsColumn.AllowFocus = false;
            this.firmwareVersionColumn.OptionsColumn.AllowMove = false;
            this.firmwareVersionColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.firmwareVersionColumn.OptionsColumn.ReadOnly = true;
            this.firmwareVersionColumn.OptionsColumn.ShowInCustomizationForm = false;
            this.firmwareVersionColumn.Visible = true;
            this.firmwareVersionColumn.VisibleIndex = 4;
            this.firmwareVersionColumn.Width = 300;
            // 
            // selectedFirmwareVersionColumn
            // 
            this.selectedFirmwareVersionColumn.AppearanceCell.Options.UseTextOptions = true;
            this.selectedFirmwareVersionColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.selectedFirmwareVersionColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.selectedFirmwareVersionColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.selectedFirmwareVersionColumn.Caption = "IdSelectedFirmwareVersion";
            this.selectedFirmwareVersionColumn.ColumnEdit = this.firmwareComboBox;
            this.selectedFirmwareVersionColumn.FieldName = "SelectedFirmwareData";
            this.selectedFirmwareVersionColumn.Name = "selectedFirmwareVersionColumn";
            this.selectedFirmwareVersionColumn.OptionsColumn.AllowMove = false;
            this.selectedFirmwareVersionColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.selectedFirmwareVersionColumn.OptionsColumn.ShowInCustomizationForm = false;
            this.selectedFirmwareVersionColumn.Visible = true;
            this.selectedFirmwareVersionColumn.VisibleIndex = 5;
            this.selectedFirmwareVersionColumn.Width = 300;
            // 
            // firmwareComboBox
            // 
            this.firmwareComboBox.AutoHeight = false;
            this.firmwareComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.firmwareComboBox.Name = "firmwareComboBox";
            this.firmwareComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // progressColumn
            // 
            this.progressColumn.AllowIncrementalSearch = false;
            this.progressColumn.AppearanceCell.Options.UseTextOptions = true;
            this.progressColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.progressColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.progressColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.progressColumn.Caption = "IdProgress";
            this.progressColumn.FieldName = "Progress";
            this.progressColumn.Name = "progressColumn";
            this.progressColumn.OptionsColumn.AllowEdit = false;
            this.progressColumn.OptionsColumn.AllowFocus = false;
            this.progressColumn.OptionsColumn.AllowMove = false;
            this.progressColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.progressColumn.OptionsColumn.AllowSort = false;
            this.progressColumn.OptionsColumn.ReadOnly = true;
            this.progressColumn.OptionsColumn.ShowInCustomizationForm = false;
            this.progressColumn.Visible = true;
            this.progressColumn.VisibleIndex = 6;
            this.progressColumn.Width = 300;
            // 
            // progressBar
            // 
            this.progressBar.Name = "progressBar";
            // 
            // repositoryItemTextEdit
            // 
            this.repositoryItemTextEdit.AutoHeight = false;
            this.repositoryItemTextEdit.Name = "repositoryItemTextEdit";
            this.repositoryItemTextEdit.ReadOnly = true;
            // 
            // FirmwareTreeListControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.treeList);
            this.Name = "FirmwareTreeListControl";
            this.Size = new System.Drawing.Size(565, 237);
            ((System.ComponentModel.ISupportInitialize)(this.treeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.firmwareComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
