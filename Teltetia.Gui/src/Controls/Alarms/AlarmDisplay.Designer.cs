namespace Teltetia.Gui.Controls.Alarms
{
    partial class AlarmDisplay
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            this.alarmLabel = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.refreshAlarmsButton = new System.Windows.Forms.Button();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mainGrid = new DevExpress.XtraGrid.GridControl();
            this.mainGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.stateGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.alarmGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.alarmSubTypeGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.severityGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.errorCountGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.lastUpdatedGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.localLastUpdatedGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.toolTipControllerForMainGrid = new DevExpress.Utils.ToolTipController(this.components);
            this.persistentRepository1 = new DevExpress.XtraEditors.Repository.PersistentRepository(this.components);
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mainGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // alarmLabel
            // 
            this.alarmLabel.AutoSize = true;
            this.alarmLabel.Location = new System.Drawing.Point(3, 8);
            this.alarmLabel.Name = "alarmLabel";
            this.alarmLabel.Size = new System.Drawing.Size(47, 13);
            this.alarmLabel.TabIndex = 1;
            this.alarmLabel.Text = "IdAlarms";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.refreshAlarmsButton);
            this.panel1.Controls.Add(this.alarmLabel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(890, 30);
            this.panel1.TabIndex = 2;
            // 
            // refreshAlarmsButton
            // 
            this.refreshAlarmsButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.refreshAlarmsButton.Location = new System.Drawing.Point(812, 3);
            this.refreshAlarmsButton.Name = "refreshAlarmsButton";
            this.refreshAlarmsButton.Size = new System.Drawing.Size(75, 23);
            this.refreshAlarmsButton.TabIndex = 2;
            this.refreshAlarmsButton.Text = "IdRefresh";
            this.refreshAlarmsButton.UseVisualStyleBackColor = true;
            this.refreshAlarmsButton.Click += new System.EventHandler(this.OnRefreshAlarmsButtonClicked);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn1.DataPropertyName = "StateAsString";
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewTextBoxColumn1.FillWeight = 10F;
            this.dataGridViewTextBoxColumn1.HeaderText = "IdState";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn2.DataPropertyName = "CodeAsString";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn2.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewTextBoxColumn2.FillWeight = 10F;
            this.dataGridViewTextBoxColumn2.HeaderText = "IdDevice";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn3.DataPropertyName = "SubIDAsString";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn3.DefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewTextBoxColumn3.FillWeight = 10F;
            this.dataGridViewTextBoxColumn3.HeaderText = "IdId";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn4.DataPropertyName = "TimeRemoteAsString";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn4.DefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewTextBoxColumn4.FillWeight = 25F;
            this.dataGridViewTextBoxColumn4.HeaderText = "IdAlarm";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn5.DataPropertyName = "TimeLocalAsString";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn5.DefaultCellStyle = dataGridViewCellStyle5;
            this.dataGridViewTextBoxColumn5.FillWeight = 25F;
            this.dataGridViewTextBoxColumn5.HeaderText = "IdAlarmSubType";
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn6.DataPropertyName = "TimeRemoteAsString";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn6.DefaultCellStyle = dataGridViewCellStyle6;
            this.dataGridViewTextBoxColumn6.FillWeight = 10F;
            this.dataGridViewTextBoxColumn6.HeaderText = "IdRemoteLastUpdated";
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn7
            // 
            this.dataGridViewTextBoxColumn7.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn7.DataPropertyName = "TimeLocalAsString";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn7.DefaultCellStyle = dataGridViewCellStyle7;
            this.dataGridViewTextBoxColumn7.FillWeight = 20F;
            this.dataGridViewTextBoxColumn7.HeaderText = "IdLocalLastUpdated";
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            this.dataGridViewTextBoxColumn7.ReadOnly = true;
            // 
            // mainGrid
            // 
            this.mainGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainGrid.Location = new System.Drawing.Point(0, 30);
            this.mainGrid.MainView = this.mainGridView;
            this.mainGrid.Name = "mainGrid";
            this.mainGrid.Size = new System.Drawing.Size(890, 271);
            this.mainGrid.TabIndex = 3;
            this.mainGrid.ToolTipController = this.toolTipControllerForMainGrid;
            this.mainGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mainGridView});
            // 
            // mainGridView
            // 
            this.mainGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.stateGridColumn,
            this.alarmGridColumn,
            this.alarmSubTypeGridColumn,
            this.severityGridColumn,
            this.errorCountGridColumn,
            this.lastUpdatedGridColumn,
            this.localLastUpdatedGridColumn});
            this.mainGridView.GridControl = this.mainGrid;
            this.mainGridView.Name = "mainGridView";
            this.mainGridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.mainGridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.mainGridView.OptionsBehavior.Editable = false;
            this.mainGridView.OptionsBehavior.FocusLeaveOnTab = true;
            this.mainGridView.OptionsCustomization.AllowColumnMoving = false;
            this.mainGridView.OptionsCustomization.AllowGroup = false;
            this.mainGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.mainGridView.OptionsFilter.AllowColumnMRUFilterList = false;
            this.mainGridView.OptionsFilter.AllowFilterEditor = false;
            this.mainGridView.OptionsFilter.AllowMRUFilterList = false;
            this.mainGridView.OptionsFind.AllowFindPanel = false;
            this.mainGridView.OptionsMenu.EnableColumnMenu = false;
            this.mainGridView.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.mainGridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.mainGridView.OptionsView.ShowGroupPanel = false;
            this.mainGridView.OptionsView.ShowIndicator = false;
            this.mainGridView.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.OnMainGridViewRowCellStyle);
            // 
            // stateGridColumn
            // 
            this.stateGridColumn.AppearanceCell.Options.UseTextOptions = true;
            this.stateGridColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.stateGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.stateGridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.stateGridColumn.Caption = "IdState";
            this.stateGridColumn.FieldName = "StateAsString";
            this.stateGridColumn.Name = "stateGridColumn";
            this.stateGridColumn.OptionsColumn.AllowFocus = false;
            this.stateGridColumn.OptionsFilter.FilterPopupMode = DevExpress.XtraGrid.Columns.FilterPopupMode.CheckedList;
            this.stateGridColumn.Visible = true;
            this.stateGridColumn.VisibleIndex = 0;
            // 
            // alarmGridColumn
            // 
            this.alarmGridColumn.AppearanceCell.Options.UseTextOptions = true;
            this.alarmGridColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.alarmGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.alarmGridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.alarmGridColumn.Caption = "IdAlarm";
            this.alarmGridColumn.FieldName = "CodeAsString";
            this.alarmGridColumn.Name = "alarmGridColumn";
            this.alarmGridColumn.OptionsColumn.AllowFocus = false;
            this.alarmGridColumn.OptionsFilter.FilterPopupMode = DevExpress.XtraGrid.Columns.FilterPopupMode.CheckedList;
            this.alarmGridColumn.Visible = true;
            this.alarmGridColumn.VisibleIndex = 1;
            // 
            // alarmSubTypeGridColumn
            // 
            this.alarmSubTypeGridColumn.AppearanceCell.Options.UseTextOptions = true;
            this.alarmSubTypeGridColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.alarmSubTypeGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.alarmSubTypeGridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.alarmSubTypeGridColumn.Caption = "IdAlarmSubType";
            this.alarmSubTypeGridColumn.FieldName = "SubIDAsString";
            this.alarmSubTypeGridColumn.Name = "alarmSubTypeGridColumn";
            this.alarmSubTypeGridColumn.OptionsColumn.AllowFocus = false;
            this.alarmSubTypeGridColumn.OptionsFilter.FilterPopupMode = DevExpress.XtraGrid.Columns.FilterPopupMode.CheckedList;
            this.alarmSubTypeGridColumn.Visible = true;
            this.alarmSubTypeGridColumn.VisibleIndex = 2;
            // 
            // severityGridColumn
            // 
            this.severityGridColumn.AppearanceCell.Options.UseTextOptions = true;
            this.severityGridColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.severityGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.severityGridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.severityGridColumn.Caption = "IdSeverity";
            this.severityGridColumn.FieldName = "SeverityAsString";
            this.severityGridColumn.Name = "severityGridColumn";
            this.severityGridColumn.OptionsColumn.AllowFocus = false;
            this.severityGridColumn.OptionsFilter.FilterPopupMode = DevExpress.XtraGrid.Columns.FilterPopupMode.CheckedList;
            this.severityGridColumn.Visible = true;
            this.severityGridColumn.VisibleIndex = 3;
            // 
            // errorCountGridColumn
            // 
            this.errorCountGridColumn.AppearanceCell.Options.UseTextOptions = true;
            this.errorCountGridColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.errorCountGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.errorCountGridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.errorCountGridColumn.Caption = "IdErrorCount";
            this.errorCountGridColumn.FieldName = "TransitionCountAsString";
            this.errorCountGridColumn.Name = "errorCountGridColumn";
            this.errorCountGridColumn.OptionsColumn.AllowFocus = false;
            this.errorCountGridColumn.OptionsFilter.AllowFilter = false;
            this.errorCountGridColumn.Visible = true;
            this.errorCountGridColumn.VisibleIndex = 4;
            // 
            // lastUpdatedGridColumn
            // 
            this.lastUpdatedGridColumn.AppearanceCell.Options.UseTextOptions = true;
            this.lastUpdatedGridColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lastUpdatedGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.lastUpdatedGridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lastUpdatedGridColumn.Caption = "IdRemoteLastUpdated";
            this.lastUpdatedGridColumn.FieldName = "TimeRemoteAsString";
            this.lastUpdatedGridColumn.Name = "lastUpdatedGridColumn";
            this.lastUpdatedGridColumn.OptionsColumn.AllowFocus = false;
            this.lastUpdatedGridColumn.OptionsFilter.AllowFilter = false;
            this.lastUpdatedGridColumn.Visible = true;
            this.lastUpdatedGridColumn.VisibleIndex = 5;
            // 
            // localLastUpdatedGridColumn
            // 
            this.localLastUpdatedGridColumn.AppearanceCell.Options.UseTextOptions = true;
            this.localLastUpdatedGridColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.localLastUpdatedGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.localLastUpdatedGridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.localLastUpdatedGridColumn.Caption = "IdLocalLastUpdated";
            this.localLastUpdatedGridColumn.FieldName = "TimeLocalAsString";
            this.localLastUpdatedGridColumn.Name = "localLastUpdatedGridColumn";
            this.localLastUpdatedGridColumn.OptionsColumn.AllowFocus = false;
            this.localLastUpdatedGridColumn.OptionsFilter.AllowFilter = false;
            this.localLastUpdatedGridColumn.Visible = true;
            this.localLastUpdatedGridColumn.VisibleIndex = 6;
            // 
            // toolTipControllerForMainGrid
            // 
            this.toolTipControllerForMainGrid.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.OnToolTripControllerForMainGridGetActiveObjectInfo);
            // 
            // AlarmDisplay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainGrid);
            this.Controls.Add(this.panel1);
            this.DoubleBuffered = true;
            this.Name = "AlarmDisplay";
            this.Size = new System.Drawing.Size(890, 301);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mainGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainGridView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private System.Windows.Forms.Label alarmLabel;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button refreshAlarmsButton;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;

        private DevExpress.XtraGrid.GridControl mainGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView mainGridView;
        private DevExpress.XtraGrid.Columns.GridColumn stateGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn alarmGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn alarmSubTypeGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn severityGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn errorCountGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn lastUpdatedGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn localLastUpdatedGridColumn;
        private DevExpress.Utils.ToolTipController toolTipControllerForMainGrid;
        private DevExpress.XtraEditors.Repository.PersistentRepository persistentRepository1;
    }
}
