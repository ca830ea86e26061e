namespace Teltetia.Gui.Controls
{
    partial class VoiceSpeedPanel
    {
        ///<summary> 
        /// Required designer variable.
        ///</summary>
        private System.ComponentModel.IContainer components = null;

        ///<summary> 
        /// Clean up any resources being used.
        ///</summary>
        ///<param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.voiceSpeedGroupBox = new System.Windows.Forms.GroupBox();
            this.voiceSpeedGridControl = new DevExpress.XtraGrid.GridControl();
            this.voiceSpeedGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.voiceNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.tts2Column = new DevExpress.XtraGrid.Columns.GridColumn();
            this.descriptionColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.languageColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.speedColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.speedSpinEdit = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.nameTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.voiceSpeedGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.voiceSpeedGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.voiceSpeedGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.speedSpinEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // voiceSpeedGroupBox
            // 
            this.voiceSpeedGroupBox.Controls.Add(this.voiceSpeedGridControl);
            this.voiceSpeedGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.voiceSpeedGroupBox.Location = new System.Drawing.Point(0, 0);
            this.voiceSpeedGroupBox.Name = "voiceSpeedGroupBox";
            this.voiceSpeedGroupBox.Size = new System.Drawing.Size(676, 455);
            this.voiceSpeedGroupBox.TabIndex = 0;
            this.voiceSpeedGroupBox.TabStop = false;
            this.voiceSpeedGroupBox.Text = "IdVoiceSpeed";
            // 
            // voiceSpeedGridControl
            // 
            this.voiceSpeedGridControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.voiceSpeedGridControl.Location = new System.Drawing.Point(6, 19);
            this.voiceSpeedGridControl.MainView = this.voiceSpeedGridView;
            this.voiceSpeedGridControl.Name = "voiceSpeedGridControl";
            this.voiceSpeedGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.nameTextEdit,
            this.speedSpinEdit});
            this.voiceSpeedGridControl.Size = new System.Drawing.Size(664, 430);
            this.voiceSpeedGridControl.TabIndex = 1;
            this.voiceSpeedGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.voiceSpeedGridView});
            // 
            // voiceSpeedGridView
            // 
            this.voiceSpeedGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.voiceNameColumn,
            this.tts2Column,
            this.descriptionColumn,
            this.languageColumn,
            this.speedColumn});
            this.voiceSpeedGridView.GridControl = this.voiceSpeedGridControl;
            this.voiceSpeedGridView.Name = "voiceSpeedGridView";
            this.voiceSpeedGridView.OptionsBehavior.FocusLeaveOnTab = true;
            this.voiceSpeedGridView.OptionsCustomization.AllowColumnMoving = false;
            this.voiceSpeedGridView.OptionsCustomization.AllowFilter = false;
            this.voiceSpeedGridView.OptionsCustomization.AllowGroup = false;
            this.voiceSpeedGridView.OptionsCustomization.AllowSort = false;
            this.voiceSpeedGridView.OptionsMenu.EnableColumnMenu = false;
            this.voiceSpeedGridView.OptionsView.ShowGroupPanel = false;
            this.voiceSpeedGridView.OptionsView.ShowIndicator = false;
            this.voiceSpeedGridView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            // 
            // voiceNameColumn
            // 
            this.voiceNameColumn.Caption = "IdName";
            this.voiceNameColumn.FieldName = "Name";
            this.voiceNameColumn.Name = "voiceNameColumn";
            this.voiceNameColumn.OptionsColumn.AllowEdit = false;
            this.voiceNameColumn.Visible = true;
            this.voiceNameColumn.VisibleIndex = 0;
            this.voiceNameColumn.Width = 89;
            // 
            // descriptionColumn
            // 
            this.descriptionColumn.Caption = "IdDescription";
            this.descriptionColumn.FieldName = "Description";
            this.descriptionColumn.Name = "descriptionColumn";
            this.descriptionColumn.OptionsColumn.AllowEdit = false;
            this.descriptionColumn.Visible = true;
            this.descriptionColumn.VisibleIndex = 1;
            this.descriptionColumn.Width = 290;
            // 
            // languageColumn
            // 
            this.languageColumn.Caption = "IdLanguage";
            this.languageColumn.FieldName = "Language";
            this.languageColumn.Name = "languageColumn";
            this.languageColumn.OptionsColumn.AllowEdit = false;
            this.languageColumn.Visible = true;
            this.languageColumn.VisibleIndex = 2;
            this.languageColumn.Width = 118;
            // 
            // tts2Column
            // 
            this.tts2Column.AppearanceCell.Options.UseTextOptions = true;
            this.tts2Column.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.tts2Column.AppearanceHeader.Options.UseTextOptions = true;
            this.tts2Column.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.tts2Column.Caption = "IdTTS2";
            this.tts2Column.FieldName = "TTS2";
            this.tts2Column.Name = "tts2NameColumn";
            this.tts2Column.OptionsColumn.AllowEdit = false;
            this.tts2Column.Visible = true;
            this.tts2Column.VisibleIndex = 3;
            this.tts2Column.Width = 89;
            // 
            // speedColumn
            // 
            this.speedColumn.AppearanceCell.Options.UseTextOptions = true;
            this.speedColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.speedColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.speedColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.speedColumn.Caption = "IdSpeed";
            this.speedColumn.ColumnEdit = this.speedSpinEdit;
            this.speedColumn.FieldName = "Speed";
            this.speedColumn.Name = "speedColumn";
            this.speedColumn.Visible = true;
            this.speedColumn.VisibleIndex = 4;
            this.speedColumn.Width = 74;
            // 
            // speedSpinEdit
            // 
            this.speedSpinEdit.AutoHeight = false;
            this.speedSpinEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.speedSpinEdit.IsFloatValue = false;
            this.speedSpinEdit.Mask.EditMask = "N00";
            this.speedSpinEdit.MaxValue = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.speedSpinEdit.MinValue = new decimal(new int[] {
            6,
            0,
            0,
            -2147483648});
            this.speedSpinEdit.Name = "speedSpinEdit";
            this.speedSpinEdit.ValueChanged += new System.EventHandler(this.OnChanged);
            // 
            // nameTextEdit
            // 
            this.nameTextEdit.AutoHeight = false;
            this.nameTextEdit.MaxLength = 50;
            this.nameTextEdit.Name = "nameTextEdit";
            // 
            // VoiceSpeedPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.voiceSpeedGroupBox);
            this.Name = "VoiceSpeedPanel";
            this.Size = new System.Drawing.Size(676, 455);
            this.voiceSpeedGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.voiceSpeedGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.voiceSpeedGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.speedSpinEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextEdit)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.GroupBox voiceSpeedGroupBox;
        private DevExpress.XtraGrid.GridControl voiceSpeedGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView voiceSpeedGridView;
        private DevExpress.XtraGrid.Columns.GridColumn voiceNameColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit nameTextEdit;
        private DevExpress.XtraGrid.Columns.GridColumn tts2Column;
        private DevExpress.XtraGrid.Columns.GridColumn speedColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit speedSpinEdit;
        private DevExpress.XtraGrid.Columns.GridColumn descriptionColumn;
        private DevExpress.XtraGrid.Columns.GridColumn languageColumn;
    }
}
