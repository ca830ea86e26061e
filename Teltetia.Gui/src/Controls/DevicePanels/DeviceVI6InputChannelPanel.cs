/*
 * Shows a device's audio input channels in an editable DevExpress grid and writes the edits back.
 * LoadControl copies each DeviceAudioInputChannel into a VI6InputChannelData row and binds the
 * rows to the grid. ApplyChanges later copies the edited rows back, matching them to channels by
 * number. While the user edits, OnCustomRowCellEdit picks each cell's editor from the row's paging
 * support and type, and the page-code list is rebuilt from the world each time it opens.
 * LayoutControl subscribes to ObserverService page-code notifications, and ReleaseEventHandlers
 * must later remove them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

using Teltetia.BusinessLayer;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Config;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Controls.DevicePanels
{
    /// <summary>
    /// Renders a form showing the device input channels.
    /// </summary>
    public class DeviceVI6InputChannelPanel : UserControl
    {
        /// <summary>
        /// Editor shown in the page-code cell of rows where no page code can be chosen;
        /// OnCustomRowCellEdit swaps it in for the combo box.
        /// </summary>
        private RepositoryItem emptyEditor;
        /// <summary>
        /// Marks "no page code" in the grid and in the dropdown. It is compared by reference, and
        /// ApplyChanges turns it into null. It is created in LayoutControl, so it must exist before
        /// LoadControl runs.
        /// </summary>
        private PageCode nonePageCode;
        /// <summary>
        /// Set by LoadControl and read when the page-code dropdown opens; null until then.
        /// </summary>
        private World world;
        /// <summary>
        /// Rows bound to the grid and edited in place; replaced on every LoadControl and null
        /// before the first one.
        /// </summary>
        private List<VI6InputChannelData> dataSource;

        private IContainer components;
        private GroupBox groupBox3;
        private GridControl mainGridControl;
        private GridView mainGridView;
        private GridColumn idGridColumn;
        private GridColumn nameGridColumn;
        private RepositoryItemTextEdit nameTextEdit;
        private GridColumn descriptionGridColumn;
        private RepositoryItemTextEdit descriptionTextEdit;
        private GridColumn inputTypeGridColumn;
        private RepositoryItemComboBox inputTypeComboBox;
        private GridColumn pageCodeGridColumn;
        private RepositoryItemComboBox pageCodeComboBox;
        /// <summary>
        /// Input type choices without Paging, used for channels that cannot page.
        /// </summary>
        private RepositoryItemComboBox reducedInputTypeComboBox;

        /// <summary>
        /// Constructor.
        /// </summary>
        public DeviceVI6InputChannelPanel()
        {
            InitializeComponent();
            if (!DesignMode)
            {
                LayoutControl();
            }
        }

        /// <summary>
        /// Raised from CellValueChanging, so one edit may raise it more than once.
        /// </summary>
        public event EventHandler AfterModified;

        /// <summary>
        /// Raised with the edited row after an input type value has been committed.
        /// </summary>
        public event Action<VI6InputChannelData> SelectedInputChannelTypeChanged;

        /// <summary>
        /// Raised with the edited row after a name value has been committed.
        /// </summary>
        public event Action<VI6InputChannelData> InputChannelNameChanged;

        /// <summary>
        /// Gets the data source bound to the list control.
        /// </summary>
        public List<VI6InputChannelData> DataSource
        {
            get
            {
                return dataSource;
            }
        }

        /// <summary>
        /// Retrieves the input type column.
        /// </summary>
        public GridColumn InputTypeGridColumn
        {
            get
            {
                return inputTypeGridColumn;
            }
        }

        /// <summary>
        /// Retrieves the page code column.
        /// </summary>
        public GridColumn PageCodeGridColumn
        {
            get
            {
                return pageCodeGridColumn;
            }
        }

        public GridView GridView
        {
            get
            {
                return mainGridView;
            }
        }

        /// <summary>
        /// Fills the type lists, creates the no-page-code marker and the empty editor, and
        /// subscribes to page-code notifications.
        /// </summary>
        private void LayoutControl()
        {
            ResourceService.SetResourceStrings(this);
            mainGridView.CellValueChanging += OnMainGridViewCellValueChanging;
            mainGridView.CellValueChanged += OnMainGridViewCellValueChanged;
            
            inputTypeComboBox.Items.Add(InputChannelType.Disabled);
            inputTypeComboBox.Items.Add(InputChannelType.User);
            inputTypeComboBox.Items.Add(InputChannelType.Paging);
            inputTypeComboBox.Items.Add(InputChannelType.Background);

            reducedInputTypeComboBox.Items.Add(InputChannelType.Disabled);
            reducedInputTypeComboBox.Items.Add(InputChannelType.User);
            reducedInputTypeComboBox.Items.Add(InputChannelType.Background);

            nonePageCode = new PageCode { Name = Resources.IdNone };
            emptyEditor = new RepositoryItem();
            // The empty editor is registered with the grid so that OnCustomRowCellEdit can assign
            // it to cells.
            mainGridControl.RepositoryItems.Add(emptyEditor);

            SetStaticEventHandlers();
        }
        
        /// <summary>
        /// These are static events, so they keep this panel referenced until ReleaseEventHandlers
        /// removes the handlers.
        /// </summary>
        private void SetStaticEventHandlers()
        {
            ObserverService.PageCodeUpdated += OnPageCodeUpdated;
            ObserverService.PageCodeDeleted += OnPageCodeDeleted;
        }

        /// <summary>
        /// Builds a fresh row list from the channels. For example, channel 3 with no page code gets
        /// the marker and paging support, and channel 5 gets the marker and no paging support.
        /// </summary>
        public void LoadControl(BaseList<DeviceAudioInputChannel> inputChannels, World world)
        {
            this.world = world;

            dataSource = new List<VI6InputChannelData>();
            foreach (DeviceAudioInputChannel channel in inputChannels)
            {
                VI6InputChannelData data = new VI6InputChannelData();
                data.Id = channel.ChannelNumber;
                data.Name = channel.Name;
                data.Description = channel.Description;
                data.InputChannelType = channel.InputChannelType;

                data.DeviceTypeId = channel.HardwareDevice.GetDeviceTypeId();
                if (channel.PageCode != null)
                {
                    data.AssignedPageCode = channel.PageCode;
                }
                else
                {
                    data.AssignedPageCode = nonePageCode;
                }
                // only first 4 channels support paging mode
                if (channel.ChannelNumber <= 4)
                {
                    data.SupportsPagingMode = true;
                }
                dataSource.Add(data);
            }

            mainGridControl.DataSource = dataSource;
        }

        /// <summary>
        /// Needs LoadControl first, because dataSource is null until then. For each row it scans
        /// every channel and updates all channels with the same number; channels without a row are
        /// left unchanged. A page code is written only when the row supports paging and holds a
        /// real code; otherwise null is written. The type is not checked here.
        /// </summary>
        public void ApplyChanges(BaseList<DeviceAudioInputChannel> inputChannels)
        {
            foreach (VI6InputChannelData data in dataSource)
            {
                for (int k = 0; k < inputChannels.Count; k++)
                {
                    if (data.Id == inputChannels[k].ChannelNumber)
                    {
                        DeviceAudioInputChannel channel = inputChannels[k];
                        channel.Name = data.Name;
                        channel.Description = data.Description;
                        channel.InputChannelType = data.InputChannelType;
                        if (data.SupportsPagingMode && data.AssignedPageCode != nonePageCode)
                        {
                            channel.PageCode = data.AssignedPageCode;
                        }
                        else
                        {
                            channel.PageCode = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Call this when the panel is discarded; Dispose does not remove these handlers.
        /// </summary>
        public void ReleaseEventHandlers()
        {
            ObserverService.PageCodeUpdated -= OnPageCodeUpdated;
            ObserverService.PageCodeDeleted -= OnPageCodeDeleted;
        }

        /// <summary>
        /// Generates a formatted input channel display name.
        /// </summary>
        /// <param name="channelNumber">Input channel's number.</param>
        /// <returns>A formatted string.</returns>
        public string FormatInputChannelName(int channelNumber)
        {
            // For example, channel 2 named Mic gives the channel resource text, then " 2 : Mic".
            return string.Format("{0} {1} : {2}", 
                Resources.IdChannel,
                channelNumber,
                GetInputChannelName(channelNumber));
        }
        
        /// <summary>
        /// Gets the input channel type shown in the given row.
        /// </summary>
        /// <param name="rowIndex">The row index of the input channel.</param>
        public InputChannelType GetInputChannelType(int rowIndex)
        {
            // rowIndex is a grid row handle; the cast assumes the row exists and holds a type.
            return (InputChannelType)mainGridView.GetRowCellValue(rowIndex, this.inputTypeGridColumn);
        }

        /// <summary>
        /// Gets the input channel's name.
        /// </summary>
        /// <param name="channelNumber">Input channel's number.</param>
        public string GetInputChannelName(int channelNumber)
        {
            // Assumes row handle equals channel number minus one, so channel 1 is row 0; the grid
            // disables sorting, grouping and filtering, which keeps rows in load order.
            return (string)mainGridView.GetRowCellValue(channelNumber - 1, nameGridColumn);
        }

        /// <summary>
        /// Fires while the editor value changes, before it is committed to the row.
        /// </summary>
        private void OnMainGridViewCellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            OnModified();
        }
        
        private void OnMainGridViewCellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // Commits the active editor so the row object already holds the new value when the
            // events are raised.
            mainGridView.PostEditor();
            VI6InputChannelData data = (VI6InputChannelData)mainGridView.GetRow(e.RowHandle);
            if (e.Column == inputTypeGridColumn)
            {
                if (SelectedInputChannelTypeChanged != null)
                {
                    SelectedInputChannelTypeChanged(data);
                }
            }
            else if (e.Column == nameGridColumn)
            {
                if (InputChannelNameChanged != null)
                {
                    InputChannelNameChanged(data);
                }
            }
        }
        
        private void OnModified()
        {
            if (AfterModified != null)
            {
                AfterModified(this, new EventArgs());
            }
        }

        /// <summary>
        /// Chooses the editor for each cell. Channels 1 to 4 get the full type list, and their
        /// page-code cell uses the combo box only while the type is Paging. Other channels get the
        /// reduced list and the empty page-code editor, so a channel like 5 can neither pick Paging
        /// nor a page code.
        /// </summary>
        private void OnCustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            VI6InputChannelData data = (VI6InputChannelData)mainGridView.GetRow(e.RowHandle);
            if (e.Column == pageCodeGridColumn)
            {
                if (data.SupportsPagingMode)
                {
                    if (data.InputChannelType == InputChannelType.Paging)
                    {
                        e.RepositoryItem = pageCodeComboBox;
                    }
                    else
                    {
                        e.RepositoryItem = emptyEditor;
                    }
                }
                else
                {
                    e.RepositoryItem = emptyEditor;
                }
            }
            else if (e.Column == inputTypeGridColumn)
            {
                if (data.SupportsPagingMode)
                {
                    e.RepositoryItem = inputTypeComboBox;
                }
                else
                {
                    e.RepositoryItem = reducedInputTypeComboBox;
                }
            }
        }

        /// <summary>
        /// Rebuilds the list on every open so it shows the world's current page codes. The
        /// no-page-code marker comes first, followed only by codes that the VI6 paging rule accepts
        /// for this world. It needs world to be set by LoadControl.
        /// </summary>
        private void OnPageCodeComboBoxQueryPopUp(object sender, CancelEventArgs e)
        {
            ComboBoxEdit combo = sender as ComboBoxEdit;
            combo.Properties.Items.Clear();
            combo.Properties.Items.Add(nonePageCode);

            foreach (PageCode pageCode in world.PageCodes)
            {
                if (ValidationRuleVI6PagingInputPageCodeSelection.DoesVI6InWorldSupportPagingUsingPageCode(world, pageCode))
                {
                    combo.Properties.Items.Add(pageCode);
                }
            }
        }

        private void OnInputTypeComboBoxSelectedIndexChangedHandler(object sender, EventArgs e)
        {
            // Commits the chosen type at once so the row changes immediately and the page-code
            // cell's editor follows without leaving the cell.
            mainGridView.PostEditor();
        }

        /// <summary>
        /// Rows are matched by reference to the updated page code and redrawn so its new name
        /// shows. PostEditor first commits any pending edit.
        /// </summary>
        private void OnPageCodeUpdated(object sender, PageCodeEventArgs e)
        {
            mainGridView.PostEditor();
            for (int i = 0; i < mainGridView.DataRowCount; i++)
            {
                VI6InputChannelData data = mainGridView.GetRow(i) as VI6InputChannelData;
                if (data != null && data.AssignedPageCode == e.PageCode)
                {
                    mainGridView.RefreshRowCell(i, this.pageCodeGridColumn);
                    mainGridView.RefreshEditor(true);
                }
            }
        }

        /// <summary>
        /// Rows that held the deleted code fall back to the marker, so ApplyChanges then writes
        /// null for them.
        /// </summary>
        private void OnPageCodeDeleted(object sender, PageCodeEventArgs e)
        {
            mainGridView.PostEditor();
            for (int i = 0; i < mainGridView.DataRowCount; i++)
            {
                VI6InputChannelData data = mainGridView.GetRow(i) as VI6InputChannelData;
                if (data != null && data.AssignedPageCode == e.PageCode)
                {
                    data.AssignedPageCode = nonePageCode;
                    mainGridView.RefreshRowCell(i, this.pageCodeGridColumn);
                    mainGridView.RefreshEditor(true);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Adding and deleting rows, sorting, grouping, filtering and column moving are turned off,
        /// which keeps one row per loaded channel in load order.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox3 = new GroupBox();
            this.mainGridControl = new GridControl();
            this.mainGridView = new GridView();
            this.idGridColumn = new GridColumn();
            this.nameGridColumn = new GridColumn();
            this.nameTextEdit = new RepositoryItemTextEdit();
            this.descriptionGridColumn = new GridColumn();
            this.descriptionTextEdit = new RepositoryItemTextEdit();
            this.inputTypeGridColumn = new GridColumn();
            this.inputTypeComboBox = new RepositoryItemComboBox();
            this.pageCodeGridColumn = new GridColumn();
            this.pageCodeComboBox = new RepositoryItemComboBox();
            this.reducedInputTypeComboBox = new RepositoryItemComboBox();
            this.groupBox3.SuspendLayout();
            ((ISupportInitialize)(this.mainGridControl)).BeginInit();
            ((ISupportInitialize)(this.mainGridView)).BeginInit();
            ((ISupportInitialize)(this.nameTextEdit)).BeginInit();
            ((ISupportInitialize)(this.descriptionTextEdit)).BeginInit();
            ((ISupportInitialize)(this.inputTypeComboBox)).BeginInit();
            ((ISupportInitialize)(this.pageCodeComboBox)).BeginInit();
            ((ISupportInitialize)(this.reducedInputTypeComboBox)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.mainGridControl);
            this.groupBox3.Dock = DockStyle.Fill;
            this.groupBox3.Location = new System.Drawing.Point(0, 0);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Padding = new Padding(8);
            this.groupBox3.Size = new System.Drawing.Size(572, 175);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "IdInputChannels";
            // 
            // mainGridControl
            // 
            this.mainGridControl.Dock = DockStyle.Fill;
            this.mainGridControl.Location = new System.Drawing.Point(8, 21);
            this.mainGridControl.MainView = this.mainGridView;
            this.mainGridControl.Name = "mainGridControl";
            this.mainGridControl.RepositoryItems.AddRange(new RepositoryItem[] {
                this.inputTypeComboBox,
                this.nameTextEdit,
                this.descriptionTextEdit,
                this.pageCodeComboBox,
                this.reducedInputTypeComboBox});
            this.mainGridControl.Size = new System.Drawing.Size(556, 146);
            this.mainGridControl.TabIndex = 17;
            this.mainGridControl.ViewCollection.AddRange(new BaseView[] {
                this.mainGridView});
            // 
            // mainGridView
            // 
            this.mainGridView.Columns.AddRange(new GridColumn[] {
                this.idGridColumn,
                this.nameGridColumn,
                this.descriptionGridColumn,
                this.inputTypeGridColumn,
                this.pageCodeGridColumn});
            this.mainGridView.GridControl = this.mainGridControl;
            this.mainGridView.Name = "mainGridView";
            this.mainGridView.OptionsBehavior.AllowAddRows = DefaultBoolean.False;
            this.mainGridView.OptionsBehavior.AllowDeleteRows = DefaultBoolean.False;
            this.mainGridView.OptionsBehavior.FocusLeaveOnTab = true;
            this.mainGridView.OptionsCustomization.AllowColumnMoving = false;
            this.mainGridView.OptionsCustomization.AllowFilter = false;
            this.mainGridView.OptionsCustomization.AllowGroup = false;
            this.mainGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.mainGridView.OptionsCustomization.AllowSort = false;
            this.mainGridView.OptionsMenu.EnableColumnMenu = false;
            this.mainGridView.OptionsView.ShowGroupPanel = false;
            this.mainGridView.OptionsView.ShowIndicator = false;
            this.mainGridView.CustomRowCellEdit += new CustomRowCellEditEventHandler(this.OnCustomRowCellEdit);
            // 
            // idGridColumn
            // 
            this.idGridColumn.AppearanceCell.Options.UseTextOptions = true;
            this.idGridColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            this.idGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.idGridColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.idGridColumn.Caption = "IdId";
            this.idGridColumn.FieldName = "Id";
            this.idGridColumn.MaxWidth = 25;
            this.idGridColumn.Name = "idGridColumn";
            this.idGridColumn.OptionsColumn.AllowEdit = false;
            this.idGridColumn.OptionsColumn.AllowFocus = false;
            this.idGridColumn.OptionsColumn.AllowMove = false;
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
            this.nameGridColumn.Width = 154;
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
            this.descriptionGridColumn.Width = 199;
            // 
            // descriptionTextEdit
            // 
            this.descriptionTextEdit.AutoHeight = false;
            this.descriptionTextEdit.MaxLength = 255;
            this.descriptionTextEdit.Name = "descriptionTextEdit";
            // 
            // inputTypeGridColumn
            // 
            this.inputTypeGridColumn.AppearanceCell.Options.UseTextOptions = true;
            this.inputTypeGridColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            this.inputTypeGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.inputTypeGridColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.inputTypeGridColumn.Caption = "IdInputType";
            this.inputTypeGridColumn.ColumnEdit = this.inputTypeComboBox;
            this.inputTypeGridColumn.FieldName = "InputChannelType";
            this.inputTypeGridColumn.Name = "inputTypeGridColumn";
            this.inputTypeGridColumn.ShowButtonMode = ShowButtonModeEnum.ShowAlways;
            this.inputTypeGridColumn.Visible = true;
            this.inputTypeGridColumn.VisibleIndex = 3;
            this.inputTypeGridColumn.Width = 88;
            // 
            // inputTypeComboBox
            // 
            this.inputTypeComboBox.AutoHeight = false;
            this.inputTypeComboBox.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            this.inputTypeComboBox.Name = "inputTypeComboBox";
            this.inputTypeComboBox.TextEditStyle = TextEditStyles.HideTextEditor;
            this.inputTypeComboBox.SelectedIndexChanged += new EventHandler(this.OnInputTypeComboBoxSelectedIndexChangedHandler);
            // 
            // pageCodeGridColumn
            // 
            this.pageCodeGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.pageCodeGridColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.pageCodeGridColumn.Caption = "IdPageCode";
            this.pageCodeGridColumn.ColumnEdit = this.pageCodeComboBox;
            this.pageCodeGridColumn.FieldName = "AssignedPageCode";
            this.pageCodeGridColumn.Name = "pageCodeGridColumn";
            this.pageCodeGridColumn.ShowButtonMode = ShowButtonModeEnum.ShowAlways;
            this.pageCodeGridColumn.Visible = true;
            this.pageCodeGridColumn.VisibleIndex = 4;
            this.pageCodeGridColumn.Width = 150;
            // 
            // pageCodeComboBox
            // 
            this.pageCodeComboBox.AutoHeight = false;
            this.pageCodeComboBox.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            this.pageCodeComboBox.Name = "pageCodeComboBox";
            this.pageCodeComboBox.TextEditStyle = TextEditStyles.HideTextEditor;
            this.pageCodeComboBox.QueryPopUp += new CancelEventHandler(this.OnPageCodeComboBoxQueryPopUp);
            // 
            // reducedInputTypeComboBox
            // 
            this.reducedInputTypeComboBox.AutoHeight = false;
            this.reducedInputTypeComboBox.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            this.reducedInputTypeComboBox.Name = "reducedInputTypeComboBox";
            this.reducedInputTypeComboBox.TextEditStyle = TextEditStyles.HideTextEditor;
            // 
            // DeviceVI6InputChannelPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.groupBox3);
            this.Name = "DeviceVI6InputChannelPanel";
            this.Size = new System.Drawing.Size(572, 175);
            this.groupBox3.ResumeLayout(false);
            ((ISupportInitialize)(this.mainGridControl)).EndInit();
            ((ISupportInitialize)(this.mainGridView)).EndInit();
            ((ISupportInitialize)(this.nameTextEdit)).EndInit();
            ((ISupportInitialize)(this.descriptionTextEdit)).EndInit();
            ((ISupportInitialize)(this.inputTypeComboBox)).EndInit();
            ((ISupportInitialize)(this.pageCodeComboBox)).EndInit();
            ((ISupportInitialize)(this.reducedInputTypeComboBox)).EndInit();
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// Represents the data type displayed in grid.
    /// </summary>
    [Serializable]
    public class VI6InputChannelData
    {
        private byte id;
        private string name = "";
        private string description = "";
        /// <summary>
        /// New rows start as Disabled until LoadControl copies the channel's type.
        /// </summary>
        private InputChannelType inputChannelType = InputChannelType.Disabled;
        /// <summary>
        /// Copied from the channel's hardware device in LoadControl; not read anywhere in this
        /// panel.
        /// </summary>
        private DeviceTypeId deviceTypeId;

        /// <summary>
        /// Null until set; LoadControl stores either the channel's page code or the panel's marker,
        /// which is compared by reference.
        /// </summary>
        private PageCode assignedPageCode;
        /// <summary>
        /// True only for rows that LoadControl built from channels numbered 4 or lower; it drives
        /// the editor choice and whether ApplyChanges keeps a page code.
        /// </summary>
        private bool supportsPagingMode;
        
        public VI6InputChannelData()
        {
        }

        public DeviceTypeId DeviceTypeId
        {
            get
            {
                return deviceTypeId;
            }
            set
            {
                deviceTypeId = value;
            }
        }

        /// <summary>
        /// Gets or sets the physical input channel's number.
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
        /// Gets or sets the physical device input channel's name.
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
        /// Gets or sets the physical device input channel's description.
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
        /// Gets or sets the physical device input channel's type.
        /// </summary>
        public InputChannelType InputChannelType
        {
            get
            {
                return inputChannelType;
            }
            set
            {
                inputChannelType = value;
            }
        }

        public PageCode AssignedPageCode
        {
            get
            {
                return assignedPageCode;
            }
            set
            {
                assignedPageCode = value;
            }
        }

        public bool SupportsPagingMode
        {
            get
            {
                return supportsPagingMode;
            }
            set
            {
                supportsPagingMode = value;
            }
        }
    }
}
