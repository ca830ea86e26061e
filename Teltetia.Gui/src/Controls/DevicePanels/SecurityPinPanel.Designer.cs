namespace Teltetia.Gui.Controls.DevicePanels {
    partial class SecurityPinPanel {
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
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.securityGridControl = new DevExpress.XtraGrid.GridControl();
            this.securityGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn17 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn18 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnLine1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.columnLine2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnLine3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnLine4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridView5 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.securityGridContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.callActionToolStrip = new System.Windows.Forms.MenuStrip();
            this.toolStripLabel5 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.checkBoxLine1Pins = new ToolStripCheckBox();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.checkBoxLine2Pins = new ToolStripCheckBox();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.checkBoxLine3Pins = new ToolStripCheckBox();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.checkBoxLine4Pins = new ToolStripCheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.securityGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.securityGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView5)).BeginInit();
            this.callActionToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // securityGridControl
            // 
            this.securityGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.securityGridControl.Location = new System.Drawing.Point(0, 27);
            this.securityGridControl.MainView = this.securityGridView;
            this.securityGridControl.Name = "securityGridControl";
            this.securityGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit});
            this.securityGridControl.Size = new System.Drawing.Size(765, 437);
            this.securityGridControl.TabIndex = 2;
            this.securityGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.securityGridView,
            this.gridView5});
            // 
            // securityGridView
            // 
            this.securityGridView.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.securityGridView.Appearance.HeaderPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.securityGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn17,
            this.gridColumn18,
            this.columnLine1,
            this.columnLine2,
            this.columnLine3,
            this.columnLine4});
            this.securityGridView.CustomizationFormBounds = new System.Drawing.Rectangle(2286, 273, 216, 192);
            this.securityGridView.GridControl = this.securityGridControl;
            this.securityGridView.Name = "securityGridView";
            this.securityGridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.securityGridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.securityGridView.OptionsBehavior.FocusLeaveOnTab = true;
            this.securityGridView.OptionsCustomization.AllowColumnMoving = false;
            this.securityGridView.OptionsCustomization.AllowFilter = false;
            this.securityGridView.OptionsCustomization.AllowGroup = false;
            this.securityGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.securityGridView.OptionsDetail.EnableMasterViewMode = false;
            this.securityGridView.OptionsMenu.EnableColumnMenu = false;
            this.securityGridView.OptionsView.ShowGroupPanel = false;
            this.securityGridView.OptionsView.ShowIndicator = false;
            this.securityGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.OnSecurityGridViewCustomDrawCell);
            this.securityGridView.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.OnSecurityGridViewPopupMenuShowing);
            this.securityGridView.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.OnSecurityGridViewShowingEditor);
            this.securityGridView.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.OnSecurityGridViewCellValueChanging);
            // 
            // gridColumn17
            // 
            this.gridColumn17.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn17.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.gridColumn17.Caption = "IdPinGroupName";
            this.gridColumn17.FieldName = "Name";
            this.gridColumn17.Name = "gridColumn17";
            this.gridColumn17.OptionsColumn.AllowEdit = false;
            this.gridColumn17.OptionsColumn.AllowFocus = false;
            this.gridColumn17.OptionsColumn.ReadOnly = true;
            this.gridColumn17.Visible = true;
            this.gridColumn17.VisibleIndex = 0;
            this.gridColumn17.Width = 100;
            // 
            // gridColumn18
            // 
            this.gridColumn18.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn18.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.gridColumn18.Caption = "IdPinDescription";
            this.gridColumn18.FieldName = "Description";
            this.gridColumn18.Name = "gridColumn18";
            this.gridColumn18.OptionsColumn.AllowEdit = false;
            this.gridColumn18.OptionsColumn.AllowFocus = false;
            this.gridColumn18.OptionsColumn.ReadOnly = true;
            this.gridColumn18.Visible = true;
            this.gridColumn18.VisibleIndex = 1;
            this.gridColumn18.Width = 157;
            // 
            // columnLine1
            // 
            this.columnLine1.AppearanceHeader.Options.UseTextOptions = true;
            this.columnLine1.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.columnLine1.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            this.columnLine1.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.columnLine1.Caption = "IdLine1";
            this.columnLine1.ColumnEdit = this.repositoryItemCheckEdit;
            this.columnLine1.FieldName = "EnabledForLine1";
            this.columnLine1.Name = "columnLine1";
            this.columnLine1.Visible = true;
            this.columnLine1.VisibleIndex = 2;
            this.columnLine1.Width = 126;
            // 
            // repositoryItemCheckEdit
            // 
            this.repositoryItemCheckEdit.AutoHeight = false;
            this.repositoryItemCheckEdit.Name = "repositoryItemCheckEdit";
            // 
            // columnLine2
            // 
            this.columnLine2.AppearanceCell.Options.UseTextOptions = true;
            this.columnLine2.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.columnLine2.AppearanceHeader.Options.UseTextOptions = true;
            this.columnLine2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.columnLine2.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            this.columnLine2.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.columnLine2.Caption = "IdLine2";
            this.columnLine2.ColumnEdit = this.repositoryItemCheckEdit;
            this.columnLine2.FieldName = "EnabledForLine2";
            this.columnLine2.Name = "columnLine2";
            this.columnLine2.Visible = true;
            this.columnLine2.VisibleIndex = 3;
            this.columnLine2.Width = 126;
            // 
            // columnLine3
            // 
            this.columnLine3.AppearanceCell.Options.UseTextOptions = true;
            this.columnLine3.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.columnLine3.AppearanceHeader.Options.UseTextOptions = true;
            this.columnLine3.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.columnLine3.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            this.columnLine3.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.columnLine3.Caption = "IdLine3";
            this.columnLine3.ColumnEdit = this.repositoryItemCheckEdit;
            this.columnLine3.FieldName = "EnabledForLine3";
            this.columnLine3.Name = "columnLine3";
            this.columnLine3.Visible = true;
            this.columnLine3.VisibleIndex = 4;
            this.columnLine3.Width = 126;
            // 
            // columnLine4
            // 
            this.columnLine4.AppearanceCell.Options.UseTextOptions = true;
            this.columnLine4.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.columnLine4.AppearanceHeader.Options.UseTextOptions = true;
            this.columnLine4.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.columnLine4.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            this.columnLine4.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.columnLine4.Caption = "IdLine4";
            this.columnLine4.ColumnEdit = this.repositoryItemCheckEdit;
            this.columnLine4.FieldName = "EnabledForLine4";
            this.columnLine4.Name = "columnLine4";
            this.columnLine4.Visible = true;
            this.columnLine4.VisibleIndex = 5;
            this.columnLine4.Width = 126;
            // 
            // gridView5
            // 
            this.gridView5.GridControl = this.securityGridControl;
            this.gridView5.Name = "gridView5";
            // 
            // securityGridContextMenuStrip
            // 
            this.securityGridContextMenuStrip.Name = "securityGridContextMenuStrip";
            this.securityGridContextMenuStrip.Size = new System.Drawing.Size(61, 4);
            // 
            // callActionToolStrip
            // 
            this.callActionToolStrip.BackColor = System.Drawing.SystemColors.Control;
            this.callActionToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel5,
            this.toolStripSeparator13,
            this.checkBoxLine1Pins,
            this.toolStripSeparator1,
            this.checkBoxLine2Pins,
            this.toolStripSeparator2,
            this.checkBoxLine3Pins,
            this.toolStripSeparator3,
            this.checkBoxLine4Pins});
            this.callActionToolStrip.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.callActionToolStrip.Location = new System.Drawing.Point(0, 0);
            this.callActionToolStrip.Name = "callActionToolStrip";
            this.callActionToolStrip.Padding = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.callActionToolStrip.Size = new System.Drawing.Size(765, 27);
            this.callActionToolStrip.TabIndex = 14;
            this.callActionToolStrip.Text = "toolStrip2";
            // 
            // toolStripLabel5
            // 
            this.toolStripLabel5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.toolStripLabel5.Name = "toolStripLabel5";
            this.toolStripLabel5.Size = new System.Drawing.Size(64, 20);
            this.toolStripLabel5.Text = "IdSecurity";
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(6, 23);
            // 
            // checkBoxLine1Pins
            // 
            this.checkBoxLine1Pins.Checked = false;
            this.checkBoxLine1Pins.Margin = new System.Windows.Forms.Padding(0);
            this.checkBoxLine1Pins.Name = "checkBoxLine1Pins";
            this.checkBoxLine1Pins.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.checkBoxLine1Pins.Size = new System.Drawing.Size(153, 23);
            this.checkBoxLine1Pins.Text = "IdEnableLine1PinCodes";
            this.checkBoxLine1Pins.CheckedChanged += new System.EventHandler(this.OnEnablePinCodesCheckedChanged);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 23);
            // 
            // checkBoxLine2Pins
            // 
            this.checkBoxLine2Pins.Checked = false;
            this.checkBoxLine2Pins.Margin = new System.Windows.Forms.Padding(0);
            this.checkBoxLine2Pins.Name = "checkBoxLine2Pins";
            this.checkBoxLine2Pins.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.checkBoxLine2Pins.Size = new System.Drawing.Size(153, 23);
            this.checkBoxLine2Pins.Text = "IdEnableLine2PinCodes";
            this.checkBoxLine2Pins.CheckedChanged += new System.EventHandler(this.OnEnablePinCodesCheckedChanged);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 23);
            // 
            // checkBoxLine3Pins
            // 
            this.checkBoxLine3Pins.Checked = false;
            this.checkBoxLine3Pins.Margin = new System.Windows.Forms.Padding(0);
            this.checkBoxLine3Pins.Name = "checkBoxLine3Pins";
            this.checkBoxLine3Pins.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.checkBoxLine3Pins.Size = new System.Drawing.Size(153, 23);
            this.checkBoxLine3Pins.Text = "IdEnableLine3PinCodes";
            this.checkBoxLine3Pins.CheckedChanged += new System.EventHandler(this.OnEnablePinCodesCheckedChanged);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 23);
            // 
            // checkBoxLine4Pins
            // 
            this.checkBoxLine4Pins.Checked = false;
            this.checkBoxLine4Pins.Margin = new System.Windows.Forms.Padding(0);
            this.checkBoxLine4Pins.Name = "checkBoxLine4Pins";
            this.checkBoxLine4Pins.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.checkBoxLine4Pins.Size = new System.Drawing.Size(153, 23);
            this.checkBoxLine4Pins.Text = "IdEnableLine4PinCodes";
            this.checkBoxLine4Pins.CheckedChanged += new System.EventHandler(this.OnEnablePinCodesCheckedChanged);
            // 
            // SecurityPinPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.securityGridControl);
            this.Controls.Add(this.callActionToolStrip);
            this.Name = "SecurityPinPanel";
            this.Size = new System.Drawing.Size(765, 464);
            ((System.ComponentModel.ISupportInitialize)(this.securityGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.securityGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView5)).EndInit();
            this.callActionToolStrip.ResumeLayout(false);
            this.callActionToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraGrid.GridControl securityGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView securityGridView;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn17;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn18;
        private DevExpress.XtraGrid.Columns.GridColumn columnLine1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit;
        private DevExpress.XtraGrid.Columns.GridColumn columnLine2;
        private DevExpress.XtraGrid.Columns.GridColumn columnLine3;
        private DevExpress.XtraGrid.Columns.GridColumn columnLine4;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView5;
        private System.Windows.Forms.ContextMenuStrip securityGridContextMenuStrip;
        private System.Windows.Forms.MenuStrip callActionToolStrip;
        private System.Windows.Forms.ToolStripLabel toolStripLabel5;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private ToolStripCheckBox checkBoxLine1Pins;
        private ToolStripCheckBox checkBoxLine2Pins;
        private ToolStripCheckBox checkBoxLine3Pins;
        private ToolStripCheckBox checkBoxLine4Pins;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
    }
}
