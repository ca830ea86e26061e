using Teltetia.Gui.Services;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Teltetia.Gui.Controls
{
    partial class NonTeltetiaDevicesPanel
    {
        private System.Windows.Forms.GroupBox groupBox1;
        private DevExpress.XtraGrid.GridControl deviceGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView deviceGridView;
        private DevExpress.XtraGrid.Columns.GridColumn nameColumn;
        private DevExpress.XtraGrid.Columns.GridColumn descriptionColumn;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ToolStripButton newDeviceButton;
        private System.Windows.Forms.ToolStripButton deleteDeviceButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripLabel devicesLabel;
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripButton bundlesButton;
        private GroupBox groupBox3;
        private DevExpress.XtraGrid.GridControl transmitterGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView transmitterGridView;
        private DevExpress.XtraGrid.Columns.GridColumn txIdColumn;
        private DevExpress.XtraGrid.Columns.GridColumn txTypeColumn;
        private DevExpress.XtraGrid.Columns.GridColumn txAssignmentColumn;
        private DevExpress.XtraGrid.Columns.GridColumn txEnableColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox txTypeComboBox;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit txEnableCheckEdit;
        private DevExpress.XtraGrid.Columns.GridColumn txBundleChannelsColumn;
        private DevExpress.XtraGrid.GridControl receiverGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView receiverGridView;
        private DevExpress.XtraGrid.Columns.GridColumn rxIdColumn;
        private DevExpress.XtraGrid.Columns.GridColumn rxEnableColumn;
        private DevExpress.XtraGrid.Columns.GridColumn rxTypeColumn;
        private DevExpress.XtraGrid.Columns.GridColumn rxAssignmentColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit rxEnableCheckEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox rxTypeComboBox;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit nameTextEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit descriptionTextEdit;
        private DevExpress.XtraGrid.Columns.GridColumn rxBundleChannelsColumn;
        private DevExpress.XtraLayout.LayoutControl layoutControlRight;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private Panel panel3;
        private Panel panel2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox txAssignedValueComboBox;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox txDisabledComboBox;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox rxAssignedValueComboBox;
        private ToolStripButton autoAssignButton;
        private ToolStripSeparator toolStripSeparator2;
        private DevExpress.Utils.ToolTipController toolTipController;
        private DevExpress.XtraGrid.Columns.GridColumn rxBundleNumberColumn;
        private DevExpress.XtraGrid.Columns.GridColumn txBundleNumberColumn;
        private DevExpress.XtraGrid.Columns.GridColumn deviceTypeColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox deviceTypeComboBox;
        private DevExpress.XtraGrid.Columns.GridColumn txChannelCountColumn;
        private DevExpress.XtraGrid.Columns.GridColumn rxChannelCountColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox rxDisabledComboBox;
        private GroupBox groupBox4;
        private Label localInputLabel;
        private TextBox backgroundInputTextBox;
        private Label cobraNetInputLabel;
        private TextBox localInputTextBox;
        private Label vi8InputLabel;
        private TextBox vi8InputTextBox;
        private Label bundleTransmitterLabel;
        private TextBox bundleTxTextBox;
        private GroupBox groupBox5;
        private TextBox bundleRxTextBox;
        private Label label7;
        private TextBox cobraNetOutputTextBox;
        private Label label8;
        private DevExpress.XtraLayout.LayoutControl layoutControlLeft;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private Panel panel1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private Panel panel4;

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
            this.components = new System.ComponentModel.Container();
            this.deviceGrid = new DevExpress.XtraGrid.GridControl();
            this.deviceGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.nameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.nameTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.descriptionColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.descriptionTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.deviceTypeColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.deviceTypeComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.txChannelCountColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.rxChannelCountColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.transmitterGrid = new DevExpress.XtraGrid.GridControl();
            this.transmitterGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.txIdColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.txEnableColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.txEnableCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.txTypeColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.txTypeComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.txAssignmentColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.txAssignedValueComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.txBundleNumberColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.txBundleChannelsColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.txDisabledComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.devicesLabel = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.newDeviceButton = new System.Windows.Forms.ToolStripButton();
            this.deleteDeviceButton = new System.Windows.Forms.ToolStripButton();
            this.bundlesButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.autoAssignButton = new System.Windows.Forms.ToolStripButton();
            this.layoutControlRight = new DevExpress.XtraLayout.LayoutControl();
            this.panel3 = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.receiverGrid = new DevExpress.XtraGrid.GridControl();
            this.receiverGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.rxIdColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.rxEnableColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.rxEnableCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.rxTypeColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.rxTypeComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.rxAssignmentColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.rxAssignedValueComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.rxBundleNumberColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.rxBundleChannelsColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.rxDisabledComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.bundleTransmitterLabel = new System.Windows.Forms.Label();
            this.bundleTxTextBox = new System.Windows.Forms.TextBox();
            this.vi8InputLabel = new System.Windows.Forms.Label();
            this.vi8InputTextBox = new System.Windows.Forms.TextBox();
            this.backgroundInputTextBox = new System.Windows.Forms.TextBox();
            this.cobraNetInputLabel = new System.Windows.Forms.Label();
            this.localInputTextBox = new System.Windows.Forms.TextBox();
            this.localInputLabel = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.bundleRxTextBox = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cobraNetOutputTextBox = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.layoutControlLeft = new DevExpress.XtraLayout.LayoutControl();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.deviceGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deviceGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.descriptionTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deviceTypeComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.transmitterGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.transmitterGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txEnableCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txTypeComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txAssignedValueComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txDisabledComboBox)).BeginInit();
            this.menuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlRight)).BeginInit();
            this.layoutControlRight.SuspendLayout();
            this.panel3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.receiverGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.receiverGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rxEnableCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rxTypeComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rxAssignedValueComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rxDisabledComboBox)).BeginInit();
            this.panel2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlLeft)).BeginInit();
            this.layoutControlLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            this.SuspendLayout();
            // 
            // deviceGrid
            // 
            this.deviceGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.deviceGrid.Location = new System.Drawing.Point(8, 17);
            this.deviceGrid.MainView = this.deviceGridView;
            this.deviceGrid.Name = "deviceGrid";
            this.deviceGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.nameTextEdit,
            this.descriptionTextEdit,
            this.deviceTypeComboBox});
            this.deviceGrid.Size = new System.Drawing.Size(529, 581);
            this.deviceGrid.TabIndex = 1;
            this.deviceGrid.ToolTipController = this.toolTipController;
            this.deviceGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.deviceGridView});
            // 
            // deviceGridView
            // 
            this.deviceGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.nameColumn,
            this.descriptionColumn,
            this.deviceTypeColumn,
            this.txChannelCountColumn,
            this.rxChannelCountColumn});
            this.deviceGridView.GridControl = this.deviceGrid;
            this.deviceGridView.Name = "deviceGridView";
            this.deviceGridView.OptionsBehavior.FocusLeaveOnTab = true;
            this.deviceGridView.OptionsCustomization.AllowColumnMoving = false;
            this.deviceGridView.OptionsCustomization.AllowFilter = false;
            this.deviceGridView.OptionsCustomization.AllowGroup = false;
            this.deviceGridView.OptionsMenu.EnableColumnMenu = false;
            this.deviceGridView.OptionsSelection.MultiSelect = true;
            this.deviceGridView.OptionsView.ShowDetailButtons = false;
            this.deviceGridView.OptionsView.ShowGroupPanel = false;
            this.deviceGridView.OptionsView.ShowIndicator = false;
            this.deviceGridView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowOnlyInEditor;
            this.deviceGridView.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.OnDeviceGridViewRowCellStyle);
            this.deviceGridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.OnDeviceGridViewSelectionChanged);
            this.deviceGridView.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.OnGridViewCellValueChanging);
            this.deviceGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnDeviceGridViewKeyDown);
            // 
            // nameColumn
            // 
            this.nameColumn.Caption = "IdName";
            this.nameColumn.ColumnEdit = this.nameTextEdit;
            this.nameColumn.FieldName = "Name";
            this.nameColumn.Name = "nameColumn";
            this.nameColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.nameColumn.Visible = true;
            this.nameColumn.VisibleIndex = 0;
            this.nameColumn.Width = 119;
            // 
            // nameTextEdit
            // 
            this.nameTextEdit.AutoHeight = false;
            this.nameTextEdit.MaxLength = 50;
            this.nameTextEdit.Name = "nameTextEdit";
            // 
            // descriptionColumn
            // 
            this.descriptionColumn.Caption = "IdDescription";
            this.descriptionColumn.ColumnEdit = this.descriptionTextEdit;
            this.descriptionColumn.FieldName = "Description";
            this.descriptionColumn.Name = "descriptionColumn";
            this.descriptionColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.descriptionColumn.Visible = true;
            this.descriptionColumn.VisibleIndex = 1;
            this.descriptionColumn.Width = 109;
            // 
            // descriptionTextEdit
            // 
            this.descriptionTextEdit.AutoHeight = false;
            this.descriptionTextEdit.MaxLength = 255;
            this.descriptionTextEdit.Name = "descriptionTextEdit";
            // 
            // deviceTypeColumn
            // 
            this.deviceTypeColumn.AppearanceCell.Options.UseTextOptions = true;
            this.deviceTypeColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.deviceTypeColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.deviceTypeColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.deviceTypeColumn.Caption = "IdType";
            this.deviceTypeColumn.ColumnEdit = this.deviceTypeComboBox;
            this.deviceTypeColumn.FieldName = "Type";
            this.deviceTypeColumn.Name = "deviceTypeColumn";
            this.deviceTypeColumn.Visible = true;
            this.deviceTypeColumn.VisibleIndex = 2;
            this.deviceTypeColumn.Width = 148;
            // 
            // deviceTypeComboBox
            // 
            this.deviceTypeComboBox.AutoHeight = false;
            this.deviceTypeComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.deviceTypeComboBox.Name = "deviceTypeComboBox";
            this.deviceTypeComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.deviceTypeComboBox.EditValueChanged += new System.EventHandler(this.OnDeviceTypeComboBoxEditValueChanged);
            this.deviceTypeComboBox.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OnDeviceTypeComboBoxEditValueChanging);
            this.deviceTypeComboBox.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.OnDeviceTypeComboBoxCustomDisplayText);
            // 
            // txChannelCountColumn
            // 
            this.txChannelCountColumn.AppearanceCell.Options.UseTextOptions = true;
            this.txChannelCountColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txChannelCountColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.txChannelCountColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txChannelCountColumn.Caption = "IdTransmitChannels";
            this.txChannelCountColumn.FieldName = "TransmitChannelCount";
            this.txChannelCountColumn.Name = "txChannelCountColumn";
            this.txChannelCountColumn.OptionsColumn.AllowEdit = false;
            this.txChannelCountColumn.OptionsColumn.AllowFocus = false;
            this.txChannelCountColumn.OptionsColumn.ReadOnly = true;
            this.txChannelCountColumn.Visible = true;
            this.txChannelCountColumn.VisibleIndex = 3;
            // 
            // rxChannelCountColumn
            // 
            this.rxChannelCountColumn.AppearanceCell.Options.UseTextOptions = true;
            this.rxChannelCountColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.rxChannelCountColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.rxChannelCountColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.rxChannelCountColumn.Caption = "IdReceiveChannels";
            this.rxChannelCountColumn.FieldName = "ReceiveChannelCount";
            this.rxChannelCountColumn.Name = "rxChannelCountColumn";
            this.rxChannelCountColumn.OptionsColumn.AllowEdit = false;
            this.rxChannelCountColumn.OptionsColumn.AllowFocus = false;
            this.rxChannelCountColumn.OptionsColumn.ReadOnly = true;
            this.rxChannelCountColumn.Visible = true;
            this.rxChannelCountColumn.VisibleIndex = 4;
            this.rxChannelCountColumn.Width = 78;
            // 
            // toolTipController
            // 
            this.toolTipController.AutoPopDelay = 50000;
            this.toolTipController.InitialDelay = 100;
            this.toolTipController.ReshowDelay = 50;
            this.toolTipController.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            this.toolTipController.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.OnToolTipControllerGetActiveObjectInfo);
            // 
            // transmitterGrid
            // 
            this.transmitterGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.transmitterGrid.Location = new System.Drawing.Point(8, 17);
            this.transmitterGrid.MainView = this.transmitterGridView;
            this.transmitterGrid.Name = "transmitterGrid";
            this.transmitterGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.txTypeComboBox,
            this.txEnableCheckEdit,
            this.txAssignedValueComboBox,
            this.txDisabledComboBox});
            this.transmitterGrid.Size = new System.Drawing.Size(739, 344);
            this.transmitterGrid.TabIndex = 1;
            this.transmitterGrid.ToolTipController = this.toolTipController;
            this.transmitterGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.transmitterGridView});
            // 
            // transmitterGridView
            // 
            this.transmitterGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.txIdColumn,
            this.txEnableColumn,
            this.txTypeColumn,
            this.txAssignmentColumn,
            this.txBundleNumberColumn,
            this.txBundleChannelsColumn});
            this.transmitterGridView.GridControl = this.transmitterGrid;
            this.transmitterGridView.Name = "transmitterGridView";
            this.transmitterGridView.OptionsBehavior.FocusLeaveOnTab = true;
            this.transmitterGridView.OptionsCustomization.AllowColumnMoving = false;
            this.transmitterGridView.OptionsCustomization.AllowFilter = false;
            this.transmitterGridView.OptionsCustomization.AllowGroup = false;
            this.transmitterGridView.OptionsCustomization.AllowSort = false;
            this.transmitterGridView.OptionsMenu.EnableColumnMenu = false;
            this.transmitterGridView.OptionsView.ShowGroupPanel = false;
            this.transmitterGridView.OptionsView.ShowIndicator = false;
            this.transmitterGridView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowOnlyInEditor;
            this.transmitterGridView.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.OnTransmitterGridViewRowCellStyle);
            this.transmitterGridView.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.OnGridViewCustomRowCellEdit);
            this.transmitterGridView.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.OnGridViewShowingEditor);
            this.transmitterGridView.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.OnGridViewCellValueChanging);
            // 
            // txIdColumn
            // 
            this.txIdColumn.AppearanceCell.Options.UseTextOptions = true;
            this.txIdColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txIdColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.txIdColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txIdColumn.Caption = "IdId";
            this.txIdColumn.FieldName = "Id";
            this.txIdColumn.Name = "txIdColumn";
            this.txIdColumn.OptionsColumn.AllowFocus = false;
            this.txIdColumn.OptionsColumn.FixedWidth = true;
            this.txIdColumn.OptionsColumn.ReadOnly = true;
            this.txIdColumn.Visible = true;
            this.txIdColumn.VisibleIndex = 0;
            this.txIdColumn.Width = 31;
            // 
            // txEnableColumn
            // 
            this.txEnableColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.txEnableColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txEnableColumn.Caption = "IdEnabled";
            this.txEnableColumn.ColumnEdit = this.txEnableCheckEdit;
            this.txEnableColumn.FieldName = "Enabled";
            this.txEnableColumn.Name = "txEnableColumn";
            this.txEnableColumn.OptionsColumn.FixedWidth = true;
            this.txEnableColumn.Visible = true;
            this.txEnableColumn.VisibleIndex = 1;
            this.txEnableColumn.Width = 56;
            // 
            // txEnableCheckEdit
            // 
            this.txEnableCheckEdit.AutoHeight = false;
            this.txEnableCheckEdit.Caption = "Check";
            this.txEnableCheckEdit.Name = "txEnableCheckEdit";
            this.txEnableCheckEdit.EditValueChanged += new System.EventHandler(this.OnTransmitterEnableCheckEditValueChanged);
            // 
            // txTypeColumn
            // 
            this.txTypeColumn.AppearanceCell.Options.UseTextOptions = true;
            this.txTypeColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txTypeColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.txTypeColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txTypeColumn.Caption = "IdType";
            this.txTypeColumn.ColumnEdit = this.txTypeComboBox;
            this.txTypeColumn.FieldName = "Type";
            this.txTypeColumn.Name = "txTypeColumn";
            this.txTypeColumn.OptionsColumn.FixedWidth = true;
            this.txTypeColumn.Visible = true;
            this.txTypeColumn.VisibleIndex = 2;
            this.txTypeColumn.Width = 176;
            // 
            // txTypeComboBox
            // 
            this.txTypeComboBox.AutoHeight = false;
            this.txTypeComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txTypeComboBox.Name = "txTypeComboBox";
            this.txTypeComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.txTypeComboBox.EditValueChanged += new System.EventHandler(this.OnTransmitterTypeComboBoxEditValueChanged);
            this.txTypeComboBox.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OnTransmitterTypeComboBoxEditValueChanging);
            this.txTypeComboBox.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.OnTransmitterTypeComboBoxCustomDisplayText);
            // 
            // txAssignmentColumn
            // 
            this.txAssignmentColumn.Caption = "IdAssignedValue";
            this.txAssignmentColumn.ColumnEdit = this.txAssignedValueComboBox;
            this.txAssignmentColumn.FieldName = "Assignment";
            this.txAssignmentColumn.Name = "txAssignmentColumn";
            this.txAssignmentColumn.Visible = true;
            this.txAssignmentColumn.VisibleIndex = 3;
            this.txAssignmentColumn.Width = 298;
            // 
            // txAssignedValueComboBox
            // 
            this.txAssignedValueComboBox.AutoHeight = false;
            this.txAssignedValueComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txAssignedValueComboBox.Name = "txAssignedValueComboBox";
            this.txAssignedValueComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.txAssignedValueComboBox.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.OnTransmitterAssignedValueComboBoxQueryPopUp);
            this.txAssignedValueComboBox.CloseUp += new DevExpress.XtraEditors.Controls.CloseUpEventHandler(this.OnTransmitterAssignedValueComboBoxCloseUp);
            this.txAssignedValueComboBox.Popup += new System.EventHandler(this.OnTransmitterAssignedValueComboBoxPopup);
            this.txAssignedValueComboBox.EditValueChanged += new System.EventHandler(this.OnTransmitterAssignedValueComboBoxEditValueChanged);
            this.txAssignedValueComboBox.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OnTransmitterAssignedValueComboBoxEditValueChanging);
            // 
            // txBundleNumberColumn
            // 
            this.txBundleNumberColumn.AppearanceCell.Options.UseTextOptions = true;
            this.txBundleNumberColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txBundleNumberColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.txBundleNumberColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txBundleNumberColumn.Caption = "IdBundleNumber";
            this.txBundleNumberColumn.FieldName = "BundleNumber";
            this.txBundleNumberColumn.Name = "txBundleNumberColumn";
            this.txBundleNumberColumn.OptionsColumn.AllowEdit = false;
            this.txBundleNumberColumn.OptionsColumn.AllowFocus = false;
            this.txBundleNumberColumn.OptionsColumn.FixedWidth = true;
            this.txBundleNumberColumn.OptionsColumn.ReadOnly = true;
            this.txBundleNumberColumn.Visible = true;
            this.txBundleNumberColumn.VisibleIndex = 4;
            this.txBundleNumberColumn.Width = 89;
            // 
            // txBundleChannelsColumn
            // 
            this.txBundleChannelsColumn.AppearanceCell.Options.UseTextOptions = true;
            this.txBundleChannelsColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txBundleChannelsColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.txBundleChannelsColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txBundleChannelsColumn.Caption = "IdBundleSize";
            this.txBundleChannelsColumn.FieldName = "ChannelCount";
            this.txBundleChannelsColumn.Name = "txBundleChannelsColumn";
            this.txBundleChannelsColumn.OptionsColumn.AllowEdit = false;
            this.txBundleChannelsColumn.OptionsColumn.AllowFocus = false;
            this.txBundleChannelsColumn.OptionsColumn.FixedWidth = true;
            this.txBundleChannelsColumn.OptionsColumn.ReadOnly = true;
            this.txBundleChannelsColumn.Visible = true;
            this.txBundleChannelsColumn.VisibleIndex = 5;
            this.txBundleChannelsColumn.Width = 85;
            // 
            // txDisabledComboBox
            // 
            this.txDisabledComboBox.AutoHeight = false;
            this.txDisabledComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txDisabledComboBox.Name = "txDisabledComboBox";
            this.txDisabledComboBox.ReadOnly = true;
            this.txDisabledComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.txDisabledComboBox.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.OnTransmitterTypeComboBoxCustomDisplayText);
            // 
            // menuStrip
            // 
            this.menuStrip.BackColor = System.Drawing.Color.Transparent;
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.devicesLabel,
            this.toolStripSeparator1,
            this.newDeviceButton,
            this.deleteDeviceButton,
            this.bundlesButton,
            this.toolStripSeparator2,
            this.autoAssignButton});
            this.menuStrip.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Padding = new System.Windows.Forms.Padding(2);
            this.menuStrip.Size = new System.Drawing.Size(1308, 27);
            this.menuStrip.TabIndex = 4;
            this.menuStrip.TabStop = true;
            this.menuStrip.Text = "toolStrip1";
            // 
            // devicesLabel
            // 
            this.devicesLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.devicesLabel.Name = "devicesLabel";
            this.devicesLabel.Size = new System.Drawing.Size(166, 20);
            this.devicesLabel.Text = "IdNonTeltetiaCobraNetDevices";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 23);
            // 
            // newDeviceButton
            // 
            this.newDeviceButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.newDeviceButton.Name = "newDeviceButton";
            this.newDeviceButton.Size = new System.Drawing.Size(45, 20);
            this.newDeviceButton.Text = "IdNew";
            this.newDeviceButton.Click += new System.EventHandler(this.OnAddNewDeviceButtonClicked);
            // 
            // deleteDeviceButton
            // 
            this.deleteDeviceButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.deleteDeviceButton.Name = "deleteDeviceButton";
            this.deleteDeviceButton.Size = new System.Drawing.Size(54, 20);
            this.deleteDeviceButton.Text = "IdDelete";
            this.deleteDeviceButton.Click += new System.EventHandler(this.OnDeleteDeviceButtonClicked);
            // 
            // bundlesButton
            // 
            this.bundlesButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.bundlesButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.bundlesButton.Name = "bundlesButton";
            this.bundlesButton.Size = new System.Drawing.Size(115, 20);
            this.bundlesButton.Text = "IdNonTeltetiaBundles";
            this.bundlesButton.Click += new System.EventHandler(this.OnNonTeltetiaBundlesButtonClicked);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 23);
            // 
            // autoAssignButton
            // 
            this.autoAssignButton.Name = "autoAssignButton";
            this.autoAssignButton.Size = new System.Drawing.Size(82, 20);
            this.autoAssignButton.Text = "IdAutoAssign";
            this.autoAssignButton.Click += new System.EventHandler(this.OnAutoAssignButtonClicked);
            // 
            // layoutControlRight
            // 
            this.layoutControlRight.Controls.Add(this.panel3);
            this.layoutControlRight.Controls.Add(this.panel2);
            this.layoutControlRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlRight.Location = new System.Drawing.Point(545, 27);
            this.layoutControlRight.Name = "layoutControlRight";
            this.layoutControlRight.Root = this.layoutControlGroup1;
            this.layoutControlRight.Size = new System.Drawing.Size(763, 746);
            this.layoutControlRight.TabIndex = 6;
            this.layoutControlRight.Text = "layoutControl1";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.groupBox2);
            this.panel3.Location = new System.Drawing.Point(8, 377);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(755, 369);
            this.panel3.TabIndex = 8;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.receiverGrid);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(8, 4, 8, 8);
            this.groupBox2.Size = new System.Drawing.Size(755, 369);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "IdReceiverAssignment";
            // 
            // receiverGrid
            // 
            this.receiverGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.receiverGrid.Location = new System.Drawing.Point(8, 17);
            this.receiverGrid.MainView = this.receiverGridView;
            this.receiverGrid.Name = "receiverGrid";
            this.receiverGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.rxTypeComboBox,
            this.rxEnableCheckEdit,
            this.rxAssignedValueComboBox,
            this.rxDisabledComboBox});
            this.receiverGrid.Size = new System.Drawing.Size(739, 344);
            this.receiverGrid.TabIndex = 2;
            this.receiverGrid.ToolTipController = this.toolTipController;
            this.receiverGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.receiverGridView});
            // 
            // receiverGridView
            // 
            this.receiverGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.rxIdColumn,
            this.rxEnableColumn,
            this.rxTypeColumn,
            this.rxAssignmentColumn,
            this.rxBundleNumberColumn,
            this.rxBundleChannelsColumn});
            this.receiverGridView.GridControl = this.receiverGrid;
            this.receiverGridView.Name = "receiverGridView";
            this.receiverGridView.OptionsBehavior.FocusLeaveOnTab = true;
            this.receiverGridView.OptionsCustomization.AllowColumnMoving = false;
            this.receiverGridView.OptionsCustomization.AllowFilter = false;
            this.receiverGridView.OptionsCustomization.AllowGroup = false;
            this.receiverGridView.OptionsCustomization.AllowSort = false;
            this.receiverGridView.OptionsMenu.EnableColumnMenu = false;
            this.receiverGridView.OptionsView.ShowGroupPanel = false;
            this.receiverGridView.OptionsView.ShowIndicator = false;
            this.receiverGridView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowOnlyInEditor;
            this.receiverGridView.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.OnReceiverGridViewRowCellStyle);
            this.receiverGridView.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.OnGridViewCustomRowCellEdit);
            this.receiverGridView.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.OnGridViewShowingEditor);
            this.receiverGridView.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.OnGridViewCellValueChanging);
            // 
            // rxIdColumn
            // 
            this.rxIdColumn.AppearanceCell.Options.UseTextOptions = true;
            this.rxIdColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.rxIdColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.rxIdColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.rxIdColumn.Caption = "IdId";
            this.rxIdColumn.FieldName = "Id";
            this.rxIdColumn.Name = "rxIdColumn";
            this.rxIdColumn.OptionsColumn.AllowFocus = false;
            this.rxIdColumn.OptionsColumn.FixedWidth = true;
            this.rxIdColumn.OptionsColumn.ReadOnly = true;
            this.rxIdColumn.Visible = true;
            this.rxIdColumn.VisibleIndex = 0;
            this.rxIdColumn.Width = 31;
            // 
            // rxEnableColumn
            // 
            this.rxEnableColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.rxEnableColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.rxEnableColumn.Caption = "IdEnabled";
            this.rxEnableColumn.ColumnEdit = this.rxEnableCheckEdit;
            this.rxEnableColumn.FieldName = "Enabled";
            this.rxEnableColumn.Name = "rxEnableColumn";
            this.rxEnableColumn.OptionsColumn.FixedWidth = true;
            this.rxEnableColumn.Visible = true;
            this.rxEnableColumn.VisibleIndex = 1;
            this.rxEnableColumn.Width = 56;
            // 
            // rxEnableCheckEdit
            // 
            this.rxEnableCheckEdit.AutoHeight = false;
            this.rxEnableCheckEdit.Caption = "Check";
            this.rxEnableCheckEdit.Name = "rxEnableCheckEdit";
            this.rxEnableCheckEdit.EditValueChanged += new System.EventHandler(this.OnReceiverEnableCheckEditValueChanged);
            // 
            // rxTypeColumn
            // 
            this.rxTypeColumn.AppearanceCell.Options.UseTextOptions = true;
            this.rxTypeColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.rxTypeColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.rxTypeColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.rxTypeColumn.Caption = "IdType";
            this.rxTypeColumn.ColumnEdit = this.rxTypeComboBox;
            this.rxTypeColumn.FieldName = "Type";
            this.rxTypeColumn.Name = "rxTypeColumn";
            this.rxTypeColumn.OptionsColumn.FixedWidth = true;
            this.rxTypeColumn.Visible = true;
            this.rxTypeColumn.VisibleIndex = 2;
            this.rxTypeColumn.Width = 176;
            // 
            // rxTypeComboBox
            // 
            this.rxTypeComboBox.AutoHeight = false;
            this.rxTypeComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.rxTypeComboBox.Name = "rxTypeComboBox";
            this.rxTypeComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.rxTypeComboBox.EditValueChanged += new System.EventHandler(this.OnReceiverTypeComboBoxEditValueChanged);
            this.rxTypeComboBox.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OnReceiverTypeComboBoxEditValueChanging);
            this.rxTypeComboBox.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.OnReceiverTypeComboBoxCustomDisplayText);
            // 
            // rxAssignmentColumn
            // 
            this.rxAssignmentColumn.Caption = "IdAssignedValue";
            this.rxAssignmentColumn.ColumnEdit = this.rxAssignedValueComboBox;
            this.rxAssignmentColumn.FieldName = "Assignment";
            this.rxAssignmentColumn.Name = "rxAssignmentColumn";
            this.rxAssignmentColumn.Visible = true;
            this.rxAssignmentColumn.VisibleIndex = 3;
            this.rxAssignmentColumn.Width = 298;
            // 
            // rxAssignedValueComboBox
            // 
            this.rxAssignedValueComboBox.AutoHeight = false;
            this.rxAssignedValueComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.rxAssignedValueComboBox.Name = "rxAssignedValueComboBox";
            this.rxAssignedValueComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.rxAssignedValueComboBox.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.OnReceiverAssignedValueComboBoxQueryPopUp);
            this.rxAssignedValueComboBox.CloseUp += new DevExpress.XtraEditors.Controls.CloseUpEventHandler(this.OnReceiverAssignedValueComboBoxCloseUp);
            this.rxAssignedValueComboBox.Popup += new System.EventHandler(this.OnReceiverAssignedValueComboBoxPopup);
            this.rxAssignedValueComboBox.EditValueChanged += new System.EventHandler(this.OnReceiverAssignedValueComboBoxEditValueChanged);
            this.rxAssignedValueComboBox.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OnReceiverAssignedValueComboBoxEditValueChanging);
            // 
            // rxBundleNumberColumn
            // 
            this.rxBundleNumberColumn.AppearanceCell.Options.UseTextOptions = true;
            this.rxBundleNumberColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.rxBundleNumberColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.rxBundleNumberColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.rxBundleNumberColumn.Caption = "IdBundleNumber";
            this.rxBundleNumberColumn.FieldName = "BundleNumber";
            this.rxBundleNumberColumn.Name = "rxBundleNumberColumn";
            this.rxBundleNumberColumn.OptionsColumn.AllowEdit = false;
            this.rxBundleNumberColumn.OptionsColumn.AllowFocus = false;
            this.rxBundleNumberColumn.OptionsColumn.FixedWidth = true;
            this.rxBundleNumberColumn.OptionsColumn.ReadOnly = true;
            this.rxBundleNumberColumn.Visible = true;
            this.rxBundleNumberColumn.VisibleIndex = 4;
            this.rxBundleNumberColumn.Width = 89;
            // 
            // rxBundleChannelsColumn
            // 
            this.rxBundleChannelsColumn.AppearanceCell.Options.UseTextOptions = true;
            this.rxBundleChannelsColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.rxBundleChannelsColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.rxBundleChannelsColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.rxBundleChannelsColumn.Caption = "IdBundleSize";
            this.rxBundleChannelsColumn.FieldName = "ChannelCount";
            this.rxBundleChannelsColumn.Name = "rxBundleChannelsColumn";
            this.rxBundleChannelsColumn.OptionsColumn.AllowEdit = false;
            this.rxBundleChannelsColumn.OptionsColumn.AllowFocus = false;
            this.rxBundleChannelsColumn.OptionsColumn.FixedWidth = true;
            this.rxBundleChannelsColumn.OptionsColumn.ReadOnly = true;
            this.rxBundleChannelsColumn.Visible = true;
            this.rxBundleChannelsColumn.VisibleIndex = 5;
            this.rxBundleChannelsColumn.Width = 85;
            // 
            // rxDisabledComboBox
            // 
            this.rxDisabledComboBox.AutoHeight = false;
            this.rxDisabledComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.rxDisabledComboBox.Name = "rxDisabledComboBox";
            this.rxDisabledComboBox.ReadOnly = true;
            this.rxDisabledComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.rxDisabledComboBox.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.OnReceiverTypeComboBoxCustomDisplayText);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.groupBox3);
            this.panel2.Location = new System.Drawing.Point(8, 4);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(755, 369);
            this.panel2.TabIndex = 7;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.transmitterGrid);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox3.Location = new System.Drawing.Point(0, 0);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Padding = new System.Windows.Forms.Padding(8, 4, 8, 8);
            this.groupBox3.Size = new System.Drawing.Size(755, 369);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "IdTransmitterAssignment";
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem2,
            this.layoutControlItem3});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(763, 746);
            this.layoutControlGroup1.Text = "layoutControlGroup1";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.panel2;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Padding = new DevExpress.XtraLayout.Utils.Padding(8, 0, 4, 0);
            this.layoutControlItem2.Size = new System.Drawing.Size(763, 373);
            this.layoutControlItem2.Text = "layoutControlItem2";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.panel3;
            this.layoutControlItem3.CustomizationFormText = "layoutControlItem3";
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 373);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Padding = new DevExpress.XtraLayout.Utils.Padding(8, 0, 4, 0);
            this.layoutControlItem3.Size = new System.Drawing.Size(763, 373);
            this.layoutControlItem3.Text = "layoutControlItem3";
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextToControlDistance = 0;
            this.layoutControlItem3.TextVisible = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.deviceGrid);
            this.groupBox1.Location = new System.Drawing.Point(0, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(8, 4, 8, 8);
            this.groupBox1.Size = new System.Drawing.Size(545, 606);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "IdNonTeltetiaCobraNetDevices";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.bundleTransmitterLabel);
            this.groupBox4.Controls.Add(this.bundleTxTextBox);
            this.groupBox4.Controls.Add(this.vi8InputLabel);
            this.groupBox4.Controls.Add(this.vi8InputTextBox);
            this.groupBox4.Controls.Add(this.backgroundInputTextBox);
            this.groupBox4.Controls.Add(this.cobraNetInputLabel);
            this.groupBox4.Controls.Add(this.localInputTextBox);
            this.groupBox4.Controls.Add(this.localInputLabel);
            this.groupBox4.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBox4.Location = new System.Drawing.Point(0, 0);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(275, 132);
            this.groupBox4.TabIndex = 11;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "IdCobraNetBundlesForTransmitters";
            // 
            // bundleTransmitterLabel
            // 
            this.bundleTransmitterLabel.AutoSize = true;
            this.bundleTransmitterLabel.Location = new System.Drawing.Point(8, 102);
            this.bundleTransmitterLabel.Name = "bundleTransmitterLabel";
            this.bundleTransmitterLabel.Size = new System.Drawing.Size(96, 13);
            this.bundleTransmitterLabel.TabIndex = 18;
            this.bundleTransmitterLabel.Text = "IdNonTeltetiaBundle";
            // 
            // bundleTxTextBox
            // 
            this.bundleTxTextBox.Location = new System.Drawing.Point(154, 98);
            this.bundleTxTextBox.Name = "bundleTxTextBox";
            this.bundleTxTextBox.ReadOnly = true;
            this.bundleTxTextBox.Size = new System.Drawing.Size(102, 20);
            this.bundleTxTextBox.TabIndex = 17;
            this.bundleTxTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // vi8InputLabel
            // 
            this.vi8InputLabel.AutoSize = true;
            this.vi8InputLabel.Location = new System.Drawing.Point(8, 76);
            this.vi8InputLabel.Name = "vi8InputLabel";
            this.vi8InputLabel.Size = new System.Drawing.Size(134, 13);
            this.vi8InputLabel.TabIndex = 16;
            this.vi8InputLabel.Text = "IdVI8CobraNetPagingInput";
            // 
            // vi8InputTextBox
            // 
            this.vi8InputTextBox.Location = new System.Drawing.Point(154, 72);
            this.vi8InputTextBox.Name = "vi8InputTextBox";
            this.vi8InputTextBox.ReadOnly = true;
            this.vi8InputTextBox.Size = new System.Drawing.Size(102, 20);
            this.vi8InputTextBox.TabIndex = 15;
            this.vi8InputTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // backgroundInputTextBox
            // 
            this.backgroundInputTextBox.Location = new System.Drawing.Point(154, 20);
            this.backgroundInputTextBox.Name = "backgroundInputTextBox";
            this.backgroundInputTextBox.ReadOnly = true;
            this.backgroundInputTextBox.Size = new System.Drawing.Size(102, 20);
            this.backgroundInputTextBox.TabIndex = 14;
            this.backgroundInputTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // cobraNetInputLabel
            // 
            this.cobraNetInputLabel.AutoSize = true;
            this.cobraNetInputLabel.Location = new System.Drawing.Point(8, 24);
            this.cobraNetInputLabel.Name = "cobraNetInputLabel";
            this.cobraNetInputLabel.Size = new System.Drawing.Size(143, 13);
            this.cobraNetInputLabel.TabIndex = 13;
            this.cobraNetInputLabel.Text = "IdCobraNetBackgroundInput";
            // 
            // localInputTextBox
            // 
            this.localInputTextBox.Location = new System.Drawing.Point(154, 46);
            this.localInputTextBox.Name = "localInputTextBox";
            this.localInputTextBox.ReadOnly = true;
            this.localInputTextBox.Size = new System.Drawing.Size(102, 20);
            this.localInputTextBox.TabIndex = 12;
            this.localInputTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // localInputLabel
            // 
            this.localInputLabel.AutoSize = true;
            this.localInputLabel.Location = new System.Drawing.Point(8, 50);
            this.localInputLabel.Name = "localInputLabel";
            this.localInputLabel.Size = new System.Drawing.Size(111, 13);
            this.localInputLabel.TabIndex = 0;
            this.localInputLabel.Text = "IdLocalCobraNetInput";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.bundleRxTextBox);
            this.groupBox5.Controls.Add(this.label7);
            this.groupBox5.Controls.Add(this.cobraNetOutputTextBox);
            this.groupBox5.Controls.Add(this.label8);
            this.groupBox5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox5.Location = new System.Drawing.Point(8, 0);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(262, 132);
            this.groupBox5.TabIndex = 19;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "IdCobraNetBundlesForReceivers";
            // 
            // bundleRxTextBox
            // 
            this.bundleRxTextBox.Location = new System.Drawing.Point(110, 46);
            this.bundleRxTextBox.Name = "bundleRxTextBox";
            this.bundleRxTextBox.ReadOnly = true;
            this.bundleRxTextBox.Size = new System.Drawing.Size(102, 20);
            this.bundleRxTextBox.TabIndex = 14;
            this.bundleRxTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(8, 50);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(93, 13);
            this.label7.TabIndex = 13;
            this.label7.Text = "Non-Teltetia Bundle";
            // 
            // cobraNetOutputTextBox
            // 
            this.cobraNetOutputTextBox.Location = new System.Drawing.Point(110, 20);
            this.cobraNetOutputTextBox.Name = "cobraNetOutputTextBox";
            this.cobraNetOutputTextBox.ReadOnly = true;
            this.cobraNetOutputTextBox.Size = new System.Drawing.Size(102, 20);
            this.cobraNetOutputTextBox.TabIndex = 12;
            this.cobraNetOutputTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(8, 24);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(93, 13);
            this.label8.TabIndex = 0;
            this.label8.Text = "IdCobraNetOutput";
            // 
            // layoutControlLeft
            // 
            this.layoutControlLeft.Controls.Add(this.panel1);
            this.layoutControlLeft.Controls.Add(this.groupBox1);
            this.layoutControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.layoutControlLeft.Location = new System.Drawing.Point(0, 27);
            this.layoutControlLeft.Name = "layoutControlLeft";
            this.layoutControlLeft.Root = this.layoutControlGroup2;
            this.layoutControlLeft.Size = new System.Drawing.Size(545, 746);
            this.layoutControlLeft.TabIndex = 20;
            this.layoutControlLeft.Text = "layoutControl1";
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.CustomizationFormText = "layoutControlGroup2";
            this.layoutControlGroup2.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.layoutControlGroup2.GroupBordersVisible = false;
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem4});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup2.Size = new System.Drawing.Size(545, 746);
            this.layoutControlGroup2.Text = "layoutControlGroup2";
            this.layoutControlGroup2.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.groupBox1;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 4, 0);
            this.layoutControlItem1.Size = new System.Drawing.Size(545, 610);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel4);
            this.panel1.Controls.Add(this.groupBox4);
            this.panel1.Location = new System.Drawing.Point(0, 614);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(545, 132);
            this.panel1.TabIndex = 21;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.groupBox5);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(275, 0);
            this.panel4.Name = "panel4";
            this.panel4.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
            this.panel4.Size = new System.Drawing.Size(270, 132);
            this.panel4.TabIndex = 12;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.panel1;
            this.layoutControlItem4.CustomizationFormText = "layoutControlItem4";
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 610);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 4, 0);
            this.layoutControlItem4.Size = new System.Drawing.Size(545, 136);
            this.layoutControlItem4.Text = "layoutControlItem4";
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextToControlDistance = 0;
            this.layoutControlItem4.TextVisible = false;
            // 
            // NonTeltetiaDevicesPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControlRight);
            this.Controls.Add(this.layoutControlLeft);
            this.Controls.Add(this.menuStrip);
            this.Name = "NonTeltetiaDevicesPanel";
            this.Size = new System.Drawing.Size(1308, 773);
            ((System.ComponentModel.ISupportInitialize)(this.deviceGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deviceGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.descriptionTextEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deviceTypeComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.transmitterGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.transmitterGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txEnableCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txTypeComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txAssignedValueComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txDisabledComboBox)).EndInit();
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlRight)).EndInit();
            this.layoutControlRight.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.receiverGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.receiverGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rxEnableCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rxTypeComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rxAssignedValueComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rxDisabledComboBox)).EndInit();
            this.panel2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlLeft)).EndInit();
            this.layoutControlLeft.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
