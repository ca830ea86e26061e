namespace Teltetia.Gui.Controls.DevicePanels
{
    partial class CallActionLinePanel
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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
            this.callActionGridControl = new DevExpress.XtraGrid.GridControl();
            this.callActionGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.actionIdColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.actionIdSpinEdit = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.controlInputColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.controlInputComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.eventTypeColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.eventTypeTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.eventValueColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.eventValueTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.actionModeColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.actionComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.pageNowColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.optionCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.pageEndColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.pageRecordedColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.hangUpColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repeatingColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repeatingPageComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.disabledComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.callActionGridToolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.gridView7 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.callActionToolStrip = new System.Windows.Forms.MenuStrip();
            this.toolStripLabel5 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.callActionNewButton = new System.Windows.Forms.ToolStripButton();
            this.callActionDeleteButton = new System.Windows.Forms.ToolStripButton();
            this.callActionDuplicateButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.callActionWizardButton = new System.Windows.Forms.ToolStripButton();
            this.welcomPromptCheckBox = new ToolStripCheckBox();
            this.continuousActionsCheckBox = new ToolStripCheckBox();
            this.callActionGridContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.callActionGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.callActionGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.actionIdSpinEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.controlInputComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eventTypeTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eventValueTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.actionComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.optionCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repeatingPageComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.disabledComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView7)).BeginInit();
            this.callActionToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // disabledPanel
            // 
            this.disabledPanel.Size = new System.Drawing.Size(944, 450);
            // 
            // callActionGridControl
            // 
            this.callActionGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.callActionGridControl.Location = new System.Drawing.Point(0, 27);
            this.callActionGridControl.MainView = this.callActionGridView;
            this.callActionGridControl.Name = "callActionGridControl";
            this.callActionGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.optionCheckEdit,
            this.eventTypeTextEdit,
            this.controlInputComboBox,
            this.actionComboBox,
            this.repeatingPageComboBox,
            this.eventValueTextEdit,
            this.actionIdSpinEdit,
            this.disabledComboBox});
            this.callActionGridControl.Size = new System.Drawing.Size(944, 423);
            this.callActionGridControl.TabIndex = 14;
            this.callActionGridControl.ToolTipController = this.callActionGridToolTipController;
            this.callActionGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.callActionGridView,
            this.gridView7});
            // 
            // callActionGridView
            // 
            this.callActionGridView.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.callActionGridView.Appearance.HeaderPanel.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.callActionGridView.Appearance.HeaderPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.callActionGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.actionIdColumn,
            this.controlInputColumn,
            this.eventTypeColumn,
            this.eventValueColumn,
            this.actionModeColumn,
            this.pageNowColumn,
            this.pageEndColumn,
            this.pageRecordedColumn,
            this.hangUpColumn,
            this.repeatingColumn});
            this.callActionGridView.CustomizationFormBounds = new System.Drawing.Rectangle(2286, 273, 216, 192);
            this.callActionGridView.GridControl = this.callActionGridControl;
            this.callActionGridView.Name = "callActionGridView";
            this.callActionGridView.OptionsBehavior.FocusLeaveOnTab = true;
            this.callActionGridView.OptionsCustomization.AllowColumnMoving = false;
            this.callActionGridView.OptionsCustomization.AllowFilter = false;
            this.callActionGridView.OptionsCustomization.AllowGroup = false;
            this.callActionGridView.OptionsHint.ShowCellHints = false;
            this.callActionGridView.OptionsMenu.EnableColumnMenu = false;
            this.callActionGridView.OptionsSelection.MultiSelect = true;
            this.callActionGridView.OptionsView.ShowGroupPanel = false;
            this.callActionGridView.OptionsView.ShowIndicator = false;
            this.callActionGridView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.callActionGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.OnCallActionGridViewCustomDrawCell);
            this.callActionGridView.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.OnCallActionGridViewRowCellStyle);
            this.callActionGridView.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.OnCallActionGridViewCustomRowCellEdit);
            this.callActionGridView.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.OnCallActionGridViewPopupMenuShowing);
            this.callActionGridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.OnCallActionGridViewSelectionChanged);
            this.callActionGridView.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.OnCallActionGridViewShowingEditor);
            this.callActionGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.OnCallActionGridViewFocusedRowChanged);
            this.callActionGridView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.OnCallActionGridViewCellValueChanged);
            this.callActionGridView.CustomColumnSort += new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(this.OnCallActionGridViewCustomColumnSort);
            this.callActionGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnCallActionGridViewKeyDown);
            // 
            // actionIdColumn
            // 
            this.actionIdColumn.AppearanceCell.Options.UseTextOptions = true;
            this.actionIdColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.actionIdColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.actionIdColumn.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.actionIdColumn.Caption = "IdId";
            this.actionIdColumn.ColumnEdit = this.actionIdSpinEdit;
            this.actionIdColumn.FieldName = "ActionId";
            this.actionIdColumn.Name = "actionIdColumn";
            this.actionIdColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.actionIdColumn.Visible = true;
            this.actionIdColumn.VisibleIndex = 0;
            this.actionIdColumn.Width = 47;
            // 
            // actionIdSpinEdit
            // 
            this.actionIdSpinEdit.AutoHeight = false;
            this.actionIdSpinEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.actionIdSpinEdit.IsFloatValue = false;
            this.actionIdSpinEdit.Mask.EditMask = "d";
            this.actionIdSpinEdit.Name = "actionIdSpinEdit";
            this.actionIdSpinEdit.EditValueChanged += new System.EventHandler(this.OnCallActionGridViewCellEditValueChanged);
            // 
            // controlInputColumn
            // 
            this.controlInputColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.controlInputColumn.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.controlInputColumn.Caption = "IdVirtualControlInput";
            this.controlInputColumn.ColumnEdit = this.controlInputComboBox;
            this.controlInputColumn.FieldName = "ControlInputProxy";
            this.controlInputColumn.Name = "controlInputColumn";
            this.controlInputColumn.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.controlInputColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.controlInputColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.controlInputColumn.Visible = true;
            this.controlInputColumn.VisibleIndex = 1;
            this.controlInputColumn.Width = 182;
            // 
            // controlInputComboBox
            // 
            this.controlInputComboBox.AutoHeight = false;
            this.controlInputComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.controlInputComboBox.DropDownRows = 10;
            this.controlInputComboBox.Name = "controlInputComboBox";
            this.controlInputComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.controlInputComboBox.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.OnControlInputComboBoxQueryPopUp);
            this.controlInputComboBox.CloseUp += new DevExpress.XtraEditors.Controls.CloseUpEventHandler(this.OnControlInputComboBoxCloseUp);
            this.controlInputComboBox.Popup += new System.EventHandler(this.OnControlInputComboBoxPopup);
            this.controlInputComboBox.EditValueChanged += new System.EventHandler(this.OnComboBoxSelectionChanged);
            // 
            // eventTypeColumn
            // 
            this.eventTypeColumn.AppearanceCell.Options.UseTextOptions = true;
            this.eventTypeColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.eventTypeColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.eventTypeColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.eventTypeColumn.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.eventTypeColumn.Caption = "IdControlEvent";
            this.eventTypeColumn.ColumnEdit = this.eventTypeTextEdit;
            this.eventTypeColumn.FieldName = "InputEventType";
            this.eventTypeColumn.Name = "eventTypeColumn";
            this.eventTypeColumn.OptionsColumn.AllowEdit = false;
            this.eventTypeColumn.Visible = true;
            this.eventTypeColumn.VisibleIndex = 2;
            this.eventTypeColumn.Width = 118;
            // 
            // eventTypeTextEdit
            // 
            this.eventTypeTextEdit.AutoHeight = false;
            this.eventTypeTextEdit.Name = "eventTypeTextEdit";
            this.eventTypeTextEdit.ReadOnly = true;
            this.eventTypeTextEdit.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.OnControlEventTypeCustomDisplayText);
            // 
            // eventValueColumn
            // 
            this.eventValueColumn.AppearanceCell.Options.UseTextOptions = true;
            this.eventValueColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.eventValueColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.eventValueColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.eventValueColumn.Caption = "IdAssignedValue";
            this.eventValueColumn.ColumnEdit = this.eventValueTextEdit;
            this.eventValueColumn.FieldName = "InputEventValue";
            this.eventValueColumn.Name = "eventValueColumn";
            this.eventValueColumn.OptionsColumn.AllowEdit = false;
            this.eventValueColumn.Visible = true;
            this.eventValueColumn.VisibleIndex = 3;
            this.eventValueColumn.Width = 126;
            // 
            // eventValueTextEdit
            // 
            this.eventValueTextEdit.AutoHeight = false;
            this.eventValueTextEdit.Name = "eventValueTextEdit";
            this.eventValueTextEdit.ReadOnly = true;
            // 
            // actionModeColumn
            // 
            this.actionModeColumn.AppearanceCell.Options.UseTextOptions = true;
            this.actionModeColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.actionModeColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.actionModeColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.actionModeColumn.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.actionModeColumn.Caption = "IdAction";
            this.actionModeColumn.ColumnEdit = this.actionComboBox;
            this.actionModeColumn.FieldName = "Action";
            this.actionModeColumn.Name = "actionModeColumn";
            this.actionModeColumn.Visible = true;
            this.actionModeColumn.VisibleIndex = 4;
            this.actionModeColumn.Width = 82;
            // 
            // actionComboBox
            // 
            this.actionComboBox.AutoHeight = false;
            this.actionComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.actionComboBox.Name = "actionComboBox";
            this.actionComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.actionComboBox.EditValueChanged += new System.EventHandler(this.OnComboBoxSelectionChanged);
            // 
            // pageNowColumn
            // 
            this.pageNowColumn.AppearanceCell.Options.UseTextOptions = true;
            this.pageNowColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.pageNowColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.pageNowColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.pageNowColumn.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.pageNowColumn.Caption = "IdPageNow";
            this.pageNowColumn.ColumnEdit = this.optionCheckEdit;
            this.pageNowColumn.FieldName = "IsPageNowPromptEnabled";
            this.pageNowColumn.Name = "pageNowColumn";
            this.pageNowColumn.Visible = true;
            this.pageNowColumn.VisibleIndex = 5;
            this.pageNowColumn.Width = 57;
            // 
            // optionCheckEdit
            // 
            this.optionCheckEdit.AutoHeight = false;
            this.optionCheckEdit.Caption = "Check";
            this.optionCheckEdit.Name = "optionCheckEdit";
            this.optionCheckEdit.EditValueChanged += new System.EventHandler(this.OnCallActionGridViewCellEditValueChanged);
            // 
            // pageEndColumn
            // 
            this.pageEndColumn.AppearanceCell.Options.UseTextOptions = true;
            this.pageEndColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.pageEndColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.pageEndColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.pageEndColumn.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.pageEndColumn.Caption = "IdPageEnding";
            this.pageEndColumn.ColumnEdit = this.optionCheckEdit;
            this.pageEndColumn.FieldName = "IsPageEndingPromptEnabled";
            this.pageEndColumn.Name = "pageEndColumn";
            this.pageEndColumn.Visible = true;
            this.pageEndColumn.VisibleIndex = 6;
            this.pageEndColumn.Width = 69;
            // 
            // pageRecordedColumn
            // 
            this.pageRecordedColumn.AppearanceCell.Options.UseTextOptions = true;
            this.pageRecordedColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.pageRecordedColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.pageRecordedColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.pageRecordedColumn.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.pageRecordedColumn.Caption = "IdPageRecorded";
            this.pageRecordedColumn.ColumnEdit = this.optionCheckEdit;
            this.pageRecordedColumn.FieldName = "IsPageRecordedPromptEnabled";
            this.pageRecordedColumn.Name = "pageRecordedColumn";
            this.pageRecordedColumn.Visible = true;
            this.pageRecordedColumn.VisibleIndex = 7;
            this.pageRecordedColumn.Width = 83;
            // 
            // hangUpColumn
            // 
            this.hangUpColumn.AppearanceCell.Options.UseTextOptions = true;
            this.hangUpColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.hangUpColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.hangUpColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.hangUpColumn.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.hangUpColumn.Caption = "IdHangUp";
            this.hangUpColumn.ColumnEdit = this.optionCheckEdit;
            this.hangUpColumn.FieldName = "IsTransmitPageAfterHangUp";
            this.hangUpColumn.Name = "hangUpColumn";
            this.hangUpColumn.Visible = true;
            this.hangUpColumn.VisibleIndex = 8;
            this.hangUpColumn.Width = 56;
            // 
            // repeatingColumn
            // 
            this.repeatingColumn.AppearanceCell.Options.UseTextOptions = true;
            this.repeatingColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.repeatingColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.repeatingColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.repeatingColumn.Caption = "IdRepeatingPage";
            this.repeatingColumn.ColumnEdit = this.repeatingPageComboBox;
            this.repeatingColumn.FieldName = "RepeatingPageAction";
            this.repeatingColumn.Name = "repeatingColumn";
            this.repeatingColumn.Visible = true;
            this.repeatingColumn.VisibleIndex = 9;
            this.repeatingColumn.Width = 122;
            // 
            // repeatingPageComboBox
            // 
            this.repeatingPageComboBox.AutoHeight = false;
            this.repeatingPageComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repeatingPageComboBox.Name = "repeatingPageComboBox";
            this.repeatingPageComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.repeatingPageComboBox.EditValueChanged += new System.EventHandler(this.OnCallActionGridViewCellEditValueChanged);
            this.repeatingPageComboBox.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OnRepeatingPageComboBoxEditValueChanging);
            this.repeatingPageComboBox.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.OnRepeatingPageComboBoxCustomDisplayText);
            // 
            // disabledComboBox
            // 
            this.disabledComboBox.AppearanceDisabled.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.disabledComboBox.AppearanceDisabled.Options.UseForeColor = true;
            this.disabledComboBox.AutoHeight = false;
            this.disabledComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.disabledComboBox.Name = "disabledComboBox";
            this.disabledComboBox.ReadOnly = true;
            this.disabledComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // callActionGridToolTipController
            // 
            this.callActionGridToolTipController.Appearance.Options.UseTextOptions = true;
            this.callActionGridToolTipController.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.callActionGridToolTipController.AutoPopDelay = 50000;
            this.callActionGridToolTipController.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            this.callActionGridToolTipController.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.OnToolTipControllerGetActiveObjectInfo);
            // 
            // gridView7
            // 
            this.gridView7.GridControl = this.callActionGridControl;
            this.gridView7.Name = "gridView7";
            // 
            // callActionToolStrip
            // 
            this.callActionToolStrip.BackColor = System.Drawing.SystemColors.Control;
            this.callActionToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel5,
            this.toolStripSeparator13,
            this.callActionNewButton,
            this.callActionDeleteButton,
            this.callActionDuplicateButton,
            this.toolStripSeparator3,
            this.callActionWizardButton,
            this.welcomPromptCheckBox,
            this.continuousActionsCheckBox});
            this.callActionToolStrip.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.callActionToolStrip.Location = new System.Drawing.Point(0, 0);
            this.callActionToolStrip.Name = "callActionToolStrip";
            this.callActionToolStrip.Padding = new System.Windows.Forms.Padding(2);
            this.callActionToolStrip.Size = new System.Drawing.Size(944, 27);
            this.callActionToolStrip.TabIndex = 13;
            this.callActionToolStrip.Text = "toolStrip2";
            // 
            // toolStripLabel5
            // 
            this.toolStripLabel5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.toolStripLabel5.Name = "toolStripLabel5";
            this.toolStripLabel5.Size = new System.Drawing.Size(78, 20);
            this.toolStripLabel5.Text = "IdCallActions";
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(6, 23);
            // 
            // callActionNewButton
            // 
            this.callActionNewButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.callActionNewButton.Name = "callActionNewButton";
            this.callActionNewButton.Size = new System.Drawing.Size(45, 20);
            this.callActionNewButton.Text = "IdNew";
            this.callActionNewButton.Click += new System.EventHandler(this.OnCallActionNewButtonClicked);
            // 
            // callActionDeleteButton
            // 
            this.callActionDeleteButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.callActionDeleteButton.Name = "callActionDeleteButton";
            this.callActionDeleteButton.Size = new System.Drawing.Size(54, 20);
            this.callActionDeleteButton.Text = "IdDelete";
            this.callActionDeleteButton.Click += new System.EventHandler(this.OnCallActionDeleteButtonClicked);
            // 
            // callActionDuplicateButton
            // 
            this.callActionDuplicateButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.callActionDuplicateButton.Name = "callActionDuplicateButton";
            this.callActionDuplicateButton.Size = new System.Drawing.Size(71, 20);
            this.callActionDuplicateButton.Text = "IdDuplicate";
            this.callActionDuplicateButton.Click += new System.EventHandler(this.OnCallActionDuplicateButtonClicked);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 23);
            // 
            // callActionWizardButton
            // 
            this.callActionWizardButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.callActionWizardButton.Name = "callActionWizardButton";
            this.callActionWizardButton.Size = new System.Drawing.Size(112, 20);
            this.callActionWizardButton.Text = "IdCallActionWizard";
            this.callActionWizardButton.Click += new System.EventHandler(this.OnCallActionWizardButtonClicked);
            // 
            // welcomPromptCheckBox
            // 
            this.welcomPromptCheckBox.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.welcomPromptCheckBox.Checked = false;
            this.welcomPromptCheckBox.Margin = new System.Windows.Forms.Padding(0);
            this.welcomPromptCheckBox.Name = "welcomPromptCheckBox";
            this.welcomPromptCheckBox.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.welcomPromptCheckBox.Size = new System.Drawing.Size(130, 23);
            this.welcomPromptCheckBox.Text = "IdWelcomePrompt";
            this.welcomPromptCheckBox.CheckedChanged += new System.EventHandler(this.OnCallActionSettingCheckChanged);
            // 
            // continuousActionsCheckBox
            // 
            this.continuousActionsCheckBox.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.continuousActionsCheckBox.Checked = false;
            this.continuousActionsCheckBox.Margin = new System.Windows.Forms.Padding(0);
            this.continuousActionsCheckBox.Name = "continuousActionsCheckBox";
            this.continuousActionsCheckBox.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.continuousActionsCheckBox.Size = new System.Drawing.Size(142, 23);
            this.continuousActionsCheckBox.Text = "IdContinuousActions";
            this.continuousActionsCheckBox.CheckedChanged += new System.EventHandler(this.OnCallActionSettingCheckChanged);
            // 
            // callActionGridContextMenuStrip
            // 
            this.callActionGridContextMenuStrip.Name = "callActionGridContextMenuStrip";
            this.callActionGridContextMenuStrip.Size = new System.Drawing.Size(61, 4);
            // 
            // CallActionLinePanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.callActionGridControl);
            this.Controls.Add(this.callActionToolStrip);
            this.Name = "CallActionLinePanel";
            this.Size = new System.Drawing.Size(944, 450);
            this.Controls.SetChildIndex(this.disabledPanel, 0);
            this.Controls.SetChildIndex(this.callActionToolStrip, 0);
            this.Controls.SetChildIndex(this.callActionGridControl, 0);
            ((System.ComponentModel.ISupportInitialize)(this.callActionGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.callActionGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.actionIdSpinEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.controlInputComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eventTypeTextEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eventValueTextEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.actionComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optionCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repeatingPageComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.disabledComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView7)).EndInit();
            this.callActionToolStrip.ResumeLayout(false);
            this.callActionToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraGrid.GridControl callActionGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView callActionGridView;
        private DevExpress.XtraGrid.Columns.GridColumn actionIdColumn;
        private DevExpress.XtraGrid.Columns.GridColumn controlInputColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox controlInputComboBox;
        private DevExpress.XtraGrid.Columns.GridColumn eventTypeColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit eventTypeTextEdit;
        private DevExpress.XtraGrid.Columns.GridColumn eventValueColumn;
        private DevExpress.XtraGrid.Columns.GridColumn actionModeColumn;
        private DevExpress.XtraGrid.Columns.GridColumn pageNowColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit optionCheckEdit;
        private DevExpress.XtraGrid.Columns.GridColumn pageEndColumn;
        private DevExpress.XtraGrid.Columns.GridColumn pageRecordedColumn;
        private DevExpress.XtraGrid.Columns.GridColumn hangUpColumn;
        private DevExpress.XtraGrid.Columns.GridColumn repeatingColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repeatingPageComboBox;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox actionComboBox;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView7;
        private System.Windows.Forms.MenuStrip callActionToolStrip;
        private System.Windows.Forms.ToolStripLabel toolStripLabel5;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripButton callActionNewButton;
        private System.Windows.Forms.ToolStripButton callActionDeleteButton;
        private System.Windows.Forms.ToolStripButton callActionDuplicateButton;
        private System.Windows.Forms.ToolStripButton callActionWizardButton;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit eventValueTextEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit actionIdSpinEdit;
        private ToolStripCheckBox welcomPromptCheckBox;
        private ToolStripCheckBox continuousActionsCheckBox;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private DevExpress.Utils.ToolTipController callActionGridToolTipController;
        private System.Windows.Forms.ContextMenuStrip callActionGridContextMenuStrip;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox disabledComboBox;
    }
}
