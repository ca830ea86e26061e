namespace Teltetia.Gui.Controls.DevicePanels
{
    partial class TelcoDeviceGeneralConfigPanel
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.power2FaultCheckBox = new System.Windows.Forms.CheckBox();
            this.cardQtyLabel = new System.Windows.Forms.Label();
            this.secondaryNetworkPortCheckBox = new System.Windows.Forms.CheckBox();
            this.cardQtyComboBox = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.countryComboBox = new System.Windows.Forms.ComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.telcoLineGridControl = new DevExpress.XtraGrid.GridControl();
            this.telcoLineGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.lineIdColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.lineEnableColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.lineEnableCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.lineNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.nameTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.lineDescriptionColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.descriptionTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.telcoLineGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.telcoLineGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lineEnableCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.descriptionTextEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.power2FaultCheckBox);
            this.groupBox1.Controls.Add(this.cardQtyLabel);
            this.groupBox1.Controls.Add(this.secondaryNetworkPortCheckBox);
            this.groupBox1.Controls.Add(this.cardQtyComboBox);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.countryComboBox);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(8);
            this.groupBox1.Size = new System.Drawing.Size(587, 124);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "IdGeneralOptions";
            // 
            // power2FaultCheckBox
            // 
            this.power2FaultCheckBox.AutoSize = true;
            this.power2FaultCheckBox.Location = new System.Drawing.Point(11, 97);
            this.power2FaultCheckBox.Name = "power2FaultCheckBox";
            this.power2FaultCheckBox.Size = new System.Drawing.Size(235, 17);
            this.power2FaultCheckBox.TabIndex = 10;
            this.power2FaultCheckBox.Text = "IdSecondaryPowerSupplyFaultTriggersAlarm";
            this.power2FaultCheckBox.UseVisualStyleBackColor = true;
            this.power2FaultCheckBox.CheckedChanged += new System.EventHandler(this.OnGeneralOptionValueChanged);
            // 
            // cardQtyLabel
            // 
            this.cardQtyLabel.AutoSize = true;
            this.cardQtyLabel.Location = new System.Drawing.Point(8, 51);
            this.cardQtyLabel.Name = "cardQtyLabel";
            this.cardQtyLabel.Size = new System.Drawing.Size(114, 13);
            this.cardQtyLabel.TabIndex = 3;
            this.cardQtyLabel.Text = "IdNumberOfVoIPCards";
            // 
            // secondaryNetworkPortCheckBox
            // 
            this.secondaryNetworkPortCheckBox.AutoSize = true;
            this.secondaryNetworkPortCheckBox.Location = new System.Drawing.Point(11, 74);
            this.secondaryNetworkPortCheckBox.Name = "secondaryNetworkPortCheckBox";
            this.secondaryNetworkPortCheckBox.Size = new System.Drawing.Size(184, 17);
            this.secondaryNetworkPortCheckBox.TabIndex = 8;
            this.secondaryNetworkPortCheckBox.Text = "IdSecondaryNetworkPortEnabled";
            this.secondaryNetworkPortCheckBox.UseVisualStyleBackColor = true;
            this.secondaryNetworkPortCheckBox.CheckedChanged += new System.EventHandler(this.OnGeneralOptionValueChanged);
            // 
            // cardQtyComboBox
            // 
            this.cardQtyComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cardQtyComboBox.FormattingEnabled = true;
            this.cardQtyComboBox.Location = new System.Drawing.Point(150, 47);
            this.cardQtyComboBox.Name = "cardQtyComboBox";
            this.cardQtyComboBox.Size = new System.Drawing.Size(120, 21);
            this.cardQtyComboBox.TabIndex = 2;
            this.cardQtyComboBox.SelectedIndexChanged += new System.EventHandler(this.OnInterfaceCardQuantityChanged);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(8, 24);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(97, 13);
            this.label14.TabIndex = 1;
            this.label14.Text = "IdCountryOrRegion";
            // 
            // countryComboBox
            // 
            this.countryComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.countryComboBox.FormattingEnabled = true;
            this.countryComboBox.Location = new System.Drawing.Point(150, 20);
            this.countryComboBox.Name = "countryComboBox";
            this.countryComboBox.Size = new System.Drawing.Size(120, 21);
            this.countryComboBox.TabIndex = 0;
            this.countryComboBox.SelectedIndexChanged += new System.EventHandler(this.OnGeneralOptionValueChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 124);
            this.panel1.MaximumSize = new System.Drawing.Size(0, 134);
            this.panel1.MinimumSize = new System.Drawing.Size(0, 134);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.panel1.Size = new System.Drawing.Size(587, 134);
            this.panel1.TabIndex = 5;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.telcoLineGridControl);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(0, 4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(8, 4, 8, 8);
            this.groupBox2.Size = new System.Drawing.Size(587, 130);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "IdLineOptions";
            // 
            // telcoLineGridControl
            // 
            this.telcoLineGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.telcoLineGridControl.Location = new System.Drawing.Point(8, 17);
            this.telcoLineGridControl.MainView = this.telcoLineGridView;
            this.telcoLineGridControl.Name = "telcoLineGridControl";
            this.telcoLineGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.lineEnableCheckEdit,
            this.nameTextEdit,
            this.descriptionTextEdit});
            this.telcoLineGridControl.Size = new System.Drawing.Size(571, 105);
            this.telcoLineGridControl.TabIndex = 8;
            this.telcoLineGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.telcoLineGridView});
            // 
            // telcoLineGridView
            // 
            this.telcoLineGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.lineIdColumn,
            this.lineEnableColumn,
            this.lineNameColumn,
            this.lineDescriptionColumn});
            this.telcoLineGridView.GridControl = this.telcoLineGridControl;
            this.telcoLineGridView.Name = "telcoLineGridView";
            this.telcoLineGridView.OptionsBehavior.FocusLeaveOnTab = true;
            this.telcoLineGridView.OptionsCustomization.AllowColumnMoving = false;
            this.telcoLineGridView.OptionsCustomization.AllowFilter = false;
            this.telcoLineGridView.OptionsCustomization.AllowGroup = false;
            this.telcoLineGridView.OptionsCustomization.AllowSort = false;
            this.telcoLineGridView.OptionsDetail.EnableMasterViewMode = false;
            this.telcoLineGridView.OptionsMenu.EnableColumnMenu = false;
            this.telcoLineGridView.OptionsView.ShowGroupPanel = false;
            this.telcoLineGridView.OptionsView.ShowIndicator = false;
            this.telcoLineGridView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.telcoLineGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.OnGridViewCustomDrawCell);
            this.telcoLineGridView.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.OnGridViewRowCellStyle);
            this.telcoLineGridView.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.OnGridViewShowingEditor);
            // 
            // lineIdColumn
            // 
            this.lineIdColumn.AppearanceCell.Options.UseTextOptions = true;
            this.lineIdColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lineIdColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.lineIdColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lineIdColumn.Caption = "IdId";
            this.lineIdColumn.FieldName = "LineNumber";
            this.lineIdColumn.MaxWidth = 31;
            this.lineIdColumn.MinWidth = 31;
            this.lineIdColumn.Name = "lineIdColumn";
            this.lineIdColumn.OptionsColumn.AllowFocus = false;
            this.lineIdColumn.OptionsColumn.FixedWidth = true;
            this.lineIdColumn.OptionsColumn.ReadOnly = true;
            this.lineIdColumn.Visible = true;
            this.lineIdColumn.VisibleIndex = 0;
            this.lineIdColumn.Width = 31;
            // 
            // lineEnableColumn
            // 
            this.lineEnableColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.lineEnableColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lineEnableColumn.Caption = "IdEnabled";
            this.lineEnableColumn.ColumnEdit = this.lineEnableCheckEdit;
            this.lineEnableColumn.FieldName = "Enabled";
            this.lineEnableColumn.MaxWidth = 60;
            this.lineEnableColumn.Name = "lineEnableColumn";
            this.lineEnableColumn.Visible = true;
            this.lineEnableColumn.VisibleIndex = 1;
            this.lineEnableColumn.Width = 60;
            // 
            // lineEnableCheckEdit
            // 
            this.lineEnableCheckEdit.AutoHeight = false;
            this.lineEnableCheckEdit.Caption = "Check";
            this.lineEnableCheckEdit.Name = "lineEnableCheckEdit";
            this.lineEnableCheckEdit.CheckedChanged += new System.EventHandler(this.OnLineEnableCheckEditCheckedChanged);
            // 
            // lineNameColumn
            // 
            this.lineNameColumn.Caption = "IdName";
            this.lineNameColumn.ColumnEdit = this.nameTextEdit;
            this.lineNameColumn.FieldName = "Name";
            this.lineNameColumn.Name = "lineNameColumn";
            this.lineNameColumn.Visible = true;
            this.lineNameColumn.VisibleIndex = 2;
            this.lineNameColumn.Width = 173;
            // 
            // nameTextEdit
            // 
            this.nameTextEdit.AutoHeight = false;
            this.nameTextEdit.Name = "nameTextEdit";
            this.nameTextEdit.EditValueChanged += new System.EventHandler(this.OnGeneralOptionValueChanged);
            // 
            // lineDescriptionColumn
            // 
            this.lineDescriptionColumn.Caption = "IdDescription";
            this.lineDescriptionColumn.ColumnEdit = this.descriptionTextEdit;
            this.lineDescriptionColumn.FieldName = "Description";
            this.lineDescriptionColumn.Name = "lineDescriptionColumn";
            this.lineDescriptionColumn.Visible = true;
            this.lineDescriptionColumn.VisibleIndex = 3;
            this.lineDescriptionColumn.Width = 253;
            // 
            // descriptionTextEdit
            // 
            this.descriptionTextEdit.AutoHeight = false;
            this.descriptionTextEdit.Name = "descriptionTextEdit";
            this.descriptionTextEdit.EditValueChanged += new System.EventHandler(this.OnGeneralOptionValueChanged);
            // 
            // TelcoDeviceGeneralConfigPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.groupBox1);
            this.Name = "TelcoDeviceGeneralConfigPanel";
            this.Size = new System.Drawing.Size(587, 283);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.telcoLineGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.telcoLineGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lineEnableCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.descriptionTextEdit)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox power2FaultCheckBox;
        private System.Windows.Forms.CheckBox secondaryNetworkPortCheckBox;
        private System.Windows.Forms.ComboBox cardQtyComboBox;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ComboBox countryComboBox;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox groupBox2;
        private DevExpress.XtraGrid.GridControl telcoLineGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView telcoLineGridView;
        private DevExpress.XtraGrid.Columns.GridColumn lineIdColumn;
        private DevExpress.XtraGrid.Columns.GridColumn lineEnableColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit lineEnableCheckEdit;
        private DevExpress.XtraGrid.Columns.GridColumn lineNameColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit nameTextEdit;
        private DevExpress.XtraGrid.Columns.GridColumn lineDescriptionColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit descriptionTextEdit;
        protected System.Windows.Forms.Label cardQtyLabel;
    }
}
