using Teltetia.Core;
using Teltetia.Devices;

namespace Teltetia.Gui.Controls.DevicePanels
{
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "This is a large user control.")]
    partial class DeviceOuputChannel4Panel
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.mainGridControl = new DevExpress.XtraGrid.GridControl();
            this.mainGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.idGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.nameGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.nameTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.descriptionGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.descriptionTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.zoneGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.zoneComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.gainColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gainComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mainGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.descriptionTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zoneComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gainComboBox)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.mainGridControl);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(8);
            this.groupBox1.Size = new System.Drawing.Size(774, 282);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "IdOutputChannels";
            // 
            // mainGridControl
            // 
            this.mainGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainGridControl.Location = new System.Drawing.Point(8, 21);
            this.mainGridControl.MainView = this.mainGridView;
            this.mainGridControl.Name = "mainGridControl";
            this.mainGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.zoneComboBox,
            this.nameTextEdit,
            this.descriptionTextEdit,
            this.gainComboBox});
            this.mainGridControl.Size = new System.Drawing.Size(758, 253);
            this.mainGridControl.TabIndex = 18;
            this.mainGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mainGridView});
            // 
            // mainGridView
            // 
            this.mainGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.idGridColumn,
            this.nameGridColumn,
            this.descriptionGridColumn,
            this.zoneGridColumn,
            this.gainColumn});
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
            this.mainGridView.OptionsMenu.EnableColumnMenu = false;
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
            this.idGridColumn.FieldName = "Id";
            this.idGridColumn.MaxWidth = 25;
            this.idGridColumn.Name = "idGridColumn";
            this.idGridColumn.OptionsColumn.AllowEdit = false;
            this.idGridColumn.OptionsColumn.AllowFocus = false;
            this.idGridColumn.OptionsColumn.AllowMove = false;
            this.idGridColumn.OptionsColumn.FixedWidth = true;
            this.idGridColumn.Visible = true;
            this.idGridColumn.VisibleIndex = 0;
            this.idGridColumn.Width = 25;
            // 
            // nameGridColumn
            // 
            this.nameGridColumn.Caption = "IdName";
            this.nameGridColumn.ColumnEdit = this.nameTextEdit;
            this.nameGridColumn.FieldName = "Name";
            this.nameGridColumn.Name = "nameGridColumn";
            this.nameGridColumn.Visible = true;
            this.nameGridColumn.VisibleIndex = 1;
            this.nameGridColumn.Width = 200;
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
            this.descriptionGridColumn.Width = 231;
            // 
            // descriptionTextEdit
            // 
            this.descriptionTextEdit.AutoHeight = false;
            this.descriptionTextEdit.MaxLength = 255;
            this.descriptionTextEdit.Name = "descriptionTextEdit";
            // 
            // zoneGridColumn
            // 
            this.zoneGridColumn.AppearanceCell.Options.UseTextOptions = true;
            this.zoneGridColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.zoneGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.zoneGridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.zoneGridColumn.Caption = "IdZone";
            this.zoneGridColumn.ColumnEdit = this.zoneComboBox;
            this.zoneGridColumn.FieldName = "Zone";
            this.zoneGridColumn.Name = "zoneGridColumn";
            this.zoneGridColumn.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.OnlyInEditor;
            this.zoneGridColumn.Visible = true;
            this.zoneGridColumn.VisibleIndex = 3;
            this.zoneGridColumn.Width = 200;
            // 
            // zoneComboBox
            // 
            this.zoneComboBox.AutoHeight = false;
            this.zoneComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.zoneComboBox.Name = "zoneComboBox";
            this.zoneComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // gainColumn
            // 
            this.gainColumn.AppearanceCell.Options.UseTextOptions = true;
            this.gainColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gainColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.gainColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gainColumn.Caption = "IdLevel";
            this.gainColumn.ColumnEdit = this.gainComboBox;
            this.gainColumn.FieldName = "OutputSensitivity";
            this.gainColumn.Name = "gainColumn";
            this.gainColumn.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.OnlyInEditor;
            this.gainColumn.Visible = true;
            this.gainColumn.VisibleIndex = 4;
            this.gainColumn.Width = 110;
            // 
            // gainComboBox
            // 
            this.gainComboBox.AutoHeight = false;
            this.gainComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.gainComboBox.Name = "gainComboBox";
            this.gainComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // DeviceOuputChannel4Panel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "DeviceOuputChannel4Panel";
            this.Size = new System.Drawing.Size(774, 282);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mainGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.descriptionTextEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zoneComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gainComboBox)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private DevExpress.XtraGrid.GridControl mainGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView mainGridView;      
        private DevExpress.XtraGrid.Columns.GridColumn idGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn nameGridColumn;       
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit nameTextEdit;
        private DevExpress.XtraGrid.Columns.GridColumn descriptionGridColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit descriptionTextEdit;
        private DevExpress.XtraGrid.Columns.GridColumn zoneGridColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox zoneComboBox;
        private DevExpress.XtraGrid.Columns.GridColumn gainColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox gainComboBox;
    }

    internal class OutputChannelData
    {
        private string name;
        private byte id;
        private string description;
        private Zone zone;
        private OutputSensitivityType outputSensitivity;

        /// <summary>
        /// Initializes a new instance of the <see cref="OutputChannelData"/> class.
        /// </summary>
        public OutputChannelData()
        {
        }

        /// <summary>
        /// Gets or sets the id of the output channel.
        /// </summary>
        public byte Id
        {
            get
            {
                return id;
            }

            set
            {
                id = value;
            }
        }
       
        /// <summary>
        /// Gets or sets the name of the output channel.
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        /// <summary>
        /// Gets or sets the description of the output channel.
        /// </summary>
        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                description = value;
            }
        }

        /// <summary>
        /// Gets or sets the zone assigned to the output channel.
        /// </summary>
        public Zone Zone
        {
            get
            {
                return zone;
            }
            set
            {
                zone = value;
            }
        }
        /// <summary>
        /// Gets or sets the gain level of the output channel.
        /// </summary>
        public OutputSensitivityType OutputSensitivity
        {
            get
            {
                return outputSensitivity;
            }
            set
            {
                outputSensitivity = value;
            }
        }
    }
}
