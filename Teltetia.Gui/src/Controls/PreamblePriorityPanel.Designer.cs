namespace Teltetia.Gui.Controls
{
    partial class PreamblePriorityPanel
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
            this.mainGrid = new DevExpress.XtraGrid.GridControl();
            this.mainGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.minPriorityColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.minSpinEdit = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.maxPriorityColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.maxSpinEdit = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.audioFileColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.audioFileComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.audioLengthColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mainMenu = new System.Windows.Forms.MenuStrip();
            this.preambleLabel = new System.Windows.Forms.ToolStripLabel();
            this.preambleSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.universeRadioButton = new Teltetia.Gui.Controls.ToolStripRadioButton();
            this.universeSeperator = new System.Windows.Forms.ToolStripSeparator();
            this.worldRadioButton = new Teltetia.Gui.Controls.ToolStripRadioButton();
            this.worldSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.deviceRadioButton = new Teltetia.Gui.Controls.ToolStripRadioButton();
            this.deviceSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.newButton = new System.Windows.Forms.ToolStripButton();
            this.deleteButton = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.mainGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.minSpinEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxSpinEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.audioFileComboBox)).BeginInit();
            this.mainMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainGrid
            // 
            this.mainGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainGrid.Location = new System.Drawing.Point(0, 27);
            this.mainGrid.MainView = this.mainGridView;
            this.mainGrid.Name = "mainGrid";
            this.mainGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.audioFileComboBox,
            this.minSpinEdit,
            this.maxSpinEdit});
            this.mainGrid.Size = new System.Drawing.Size(489, 224);
            this.mainGrid.TabIndex = 2;
            this.mainGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mainGridView});
            // 
            // mainGridView
            // 
            this.mainGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.minPriorityColumn,
            this.maxPriorityColumn,
            this.audioFileColumn,
            this.audioLengthColumn});
            this.mainGridView.GridControl = this.mainGrid;
            this.mainGridView.Name = "mainGridView";
            this.mainGridView.OptionsBehavior.FocusLeaveOnTab = true;
            this.mainGridView.OptionsCustomization.AllowColumnMoving = false;
            this.mainGridView.OptionsCustomization.AllowFilter = false;
            this.mainGridView.OptionsCustomization.AllowGroup = false;
            this.mainGridView.OptionsCustomization.AllowSort = false;
            this.mainGridView.OptionsMenu.EnableColumnMenu = false;
            this.mainGridView.OptionsMenu.EnableFooterMenu = false;
            this.mainGridView.OptionsNavigation.UseTabKey = false;
            this.mainGridView.OptionsSelection.MultiSelect = true;
            this.mainGridView.OptionsView.ShowFooter = true;
            this.mainGridView.OptionsView.ShowGroupPanel = false;
            this.mainGridView.OptionsView.ShowIndicator = false;
            this.mainGridView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.mainGridView.CustomDrawFooterCell += new DevExpress.XtraGrid.Views.Grid.FooterCellCustomDrawEventHandler(this.OnCustomDrawFooterCell);
            this.mainGridView.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.OnMainGridViewCellValueChanging);
            this.mainGridView.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.OnGridViewCustomColumnDisplayText);
            // 
            // minPriorityColumn
            // 
            this.minPriorityColumn.AppearanceCell.Options.UseTextOptions = true;
            this.minPriorityColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.minPriorityColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.minPriorityColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.minPriorityColumn.Caption = "IdMinPriority";
            this.minPriorityColumn.ColumnEdit = this.minSpinEdit;
            this.minPriorityColumn.FieldName = "MinPriority";
            this.minPriorityColumn.Name = "minPriorityColumn";
            this.minPriorityColumn.OptionsColumn.AllowMove = false;
            this.minPriorityColumn.Visible = true;
            this.minPriorityColumn.VisibleIndex = 0;
            this.minPriorityColumn.Width = 65;
            // 
            // minSpinEdit
            // 
            this.minSpinEdit.AutoHeight = false;
            this.minSpinEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.minSpinEdit.IsFloatValue = false;
            this.minSpinEdit.Mask.EditMask = "N00";
            this.minSpinEdit.MaxValue = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.minSpinEdit.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.minSpinEdit.Name = "minSpinEdit";
            // 
            // maxPriorityColumn
            // 
            this.maxPriorityColumn.AppearanceCell.Options.UseTextOptions = true;
            this.maxPriorityColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.maxPriorityColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.maxPriorityColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.maxPriorityColumn.Caption = "IdMaxPriority";
            this.maxPriorityColumn.ColumnEdit = this.maxSpinEdit;
            this.maxPriorityColumn.FieldName = "MaxPriority";
            this.maxPriorityColumn.Name = "maxPriorityColumn";
            this.maxPriorityColumn.OptionsColumn.AllowMove = false;
            this.maxPriorityColumn.UnboundType = DevExpress.Data.UnboundColumnType.Bound;
            this.maxPriorityColumn.Visible = true;
            this.maxPriorityColumn.VisibleIndex = 1;
            this.maxPriorityColumn.Width = 65;
            // 
            // maxSpinEdit
            // 
            this.maxSpinEdit.AutoHeight = false;
            this.maxSpinEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.maxSpinEdit.IsFloatValue = false;
            this.maxSpinEdit.Mask.EditMask = "N00";
            this.maxSpinEdit.MaxValue = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.maxSpinEdit.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.maxSpinEdit.Name = "maxSpinEdit";
            // 
            // audioFileColumn
            // 
            this.audioFileColumn.AppearanceCell.Options.UseTextOptions = true;
            this.audioFileColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.audioFileColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.audioFileColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.audioFileColumn.Caption = "IdPreamble";
            this.audioFileColumn.ColumnEdit = this.audioFileComboBox;
            this.audioFileColumn.FieldName = "AudioFile";
            this.audioFileColumn.Name = "audioFileColumn";
            this.audioFileColumn.OptionsColumn.AllowMove = false;
            this.audioFileColumn.Visible = true;
            this.audioFileColumn.VisibleIndex = 2;
            this.audioFileColumn.Width = 306;
            // 
            // audioFileComboBox
            // 
            this.audioFileComboBox.AutoHeight = false;
            this.audioFileComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.audioFileComboBox.Name = "audioFileComboBox";
            this.audioFileComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.audioFileComboBox.EditValueChanged += new System.EventHandler(this.OnAudioFileComboBoxEditValueChanged);
            this.audioFileComboBox.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OnAudioFileComboBoxEditValueChanging);
            // 
            // audioLengthColumn
            // 
            this.audioLengthColumn.AppearanceCell.Options.UseTextOptions = true;
            this.audioLengthColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.audioLengthColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.audioLengthColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.audioLengthColumn.Caption = "IdLength";
            this.audioLengthColumn.FieldName = "Length";
            this.audioLengthColumn.Name = "audioLengthColumn";
            this.audioLengthColumn.OptionsColumn.AllowEdit = false;
            this.audioLengthColumn.OptionsColumn.AllowFocus = false;
            this.audioLengthColumn.OptionsColumn.AllowMove = false;
            this.audioLengthColumn.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum)});
            this.audioLengthColumn.Visible = true;
            this.audioLengthColumn.VisibleIndex = 3;
            // 
            // mainMenu
            // 
            this.mainMenu.BackColor = System.Drawing.Color.Transparent;
            this.mainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.preambleLabel,
            this.preambleSeparator,
            this.universeRadioButton,
            this.universeSeperator,
            this.worldRadioButton,
            this.worldSeparator,
            this.deviceRadioButton,
            this.deviceSeparator,
            this.newButton,
            this.deleteButton});
            this.mainMenu.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.mainMenu.Location = new System.Drawing.Point(0, 0);
            this.mainMenu.Name = "mainMenu";
            this.mainMenu.Padding = new System.Windows.Forms.Padding(2);
            this.mainMenu.Size = new System.Drawing.Size(489, 27);
            this.mainMenu.TabIndex = 1;
            this.mainMenu.TabStop = true;
            this.mainMenu.Text = "toolStrip1";
            // 
            // preambleLabel
            // 
            this.preambleLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.preambleLabel.Name = "preambleLabel";
            this.preambleLabel.Size = new System.Drawing.Size(79, 20);
            this.preambleLabel.Text = "IdPreambles";
            // 
            // preambleSeparator
            // 
            this.preambleSeparator.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.preambleSeparator.Name = "preambleSeparator";
            this.preambleSeparator.Size = new System.Drawing.Size(6, 23);
            // 
            // universeRadioButton
            // 
            this.universeRadioButton.Checked = false;
            this.universeRadioButton.Name = "universeRadioButton";
            this.universeRadioButton.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.universeRadioButton.Size = new System.Drawing.Size(84, 20);
            this.universeRadioButton.Text = "IdUniverse";
            this.universeRadioButton.CheckedChanged += new System.EventHandler(this.OnRadioButtonCheckedChanged);
            // 
            // universeSeperator
            // 
            this.universeSeperator.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.universeSeperator.Name = "universeSeperator";
            this.universeSeperator.Size = new System.Drawing.Size(6, 23);
            // 
            // worldRadioButton
            // 
            this.worldRadioButton.Checked = false;
            this.worldRadioButton.Name = "worldRadioButton";
            this.worldRadioButton.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
            this.worldRadioButton.Size = new System.Drawing.Size(75, 20);
            this.worldRadioButton.Text = "IdWorld";
            this.worldRadioButton.CheckedChanged += new System.EventHandler(this.OnRadioButtonCheckedChanged);
            // 
            // worldSeparator
            // 
            this.worldSeparator.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.worldSeparator.Name = "worldSeparator";
            this.worldSeparator.Size = new System.Drawing.Size(6, 23);
            // 
            // deviceRadioButton
            // 
            this.deviceRadioButton.Checked = false;
            this.deviceRadioButton.Name = "deviceRadioButton";
            this.deviceRadioButton.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
            this.deviceRadioButton.Size = new System.Drawing.Size(78, 20);
            this.deviceRadioButton.Text = "IdDevice";
            this.deviceRadioButton.CheckedChanged += new System.EventHandler(this.OnRadioButtonCheckedChanged);
            // 
            // deviceSeparator
            // 
            this.deviceSeparator.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.deviceSeparator.Name = "deviceSeparator";
            this.deviceSeparator.Size = new System.Drawing.Size(6, 23);
            // 
            // newButton
            // 
            this.newButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.newButton.Name = "newButton";
            this.newButton.Size = new System.Drawing.Size(45, 20);
            this.newButton.Text = "IdNew";
            this.newButton.Click += new System.EventHandler(this.OnNewButtonClick);
            // 
            // deleteButton
            // 
            this.deleteButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Size = new System.Drawing.Size(54, 20);
            this.deleteButton.Text = "IdDelete";
            this.deleteButton.Click += new System.EventHandler(this.OnDeleteButtonClick);
            // 
            // PreamblePriorityPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainGrid);
            this.Controls.Add(this.mainMenu);
            this.Name = "PreamblePriorityPanel";
            this.Size = new System.Drawing.Size(489, 251);
            ((System.ComponentModel.ISupportInitialize)(this.mainGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.minSpinEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxSpinEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.audioFileComboBox)).EndInit();
            this.mainMenu.ResumeLayout(false);
            this.mainMenu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private DevExpress.XtraGrid.GridControl mainGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView mainGridView;
        private DevExpress.XtraGrid.Columns.GridColumn minPriorityColumn;
        private DevExpress.XtraGrid.Columns.GridColumn maxPriorityColumn;
        private DevExpress.XtraGrid.Columns.GridColumn audioFileColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox audioFileComboBox;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit minSpinEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit maxSpinEdit;
        private System.Windows.Forms.MenuStrip mainMenu;
        private System.Windows.Forms.ToolStripLabel preambleLabel;
        private System.Windows.Forms.ToolStripSeparator universeSeperator;
        private System.Windows.Forms.ToolStripButton newButton;
        private System.Windows.Forms.ToolStripButton deleteButton;
        private DevExpress.XtraGrid.Columns.GridColumn audioLengthColumn;
        private System.Windows.Forms.ToolStripSeparator preambleSeparator;
        private Teltetia.Gui.Controls.ToolStripRadioButton universeRadioButton;
        private Teltetia.Gui.Controls.ToolStripRadioButton worldRadioButton;
        private System.Windows.Forms.ToolStripSeparator worldSeparator;
        private Teltetia.Gui.Controls.ToolStripRadioButton deviceRadioButton;
        private System.Windows.Forms.ToolStripSeparator deviceSeparator;
    }
}
