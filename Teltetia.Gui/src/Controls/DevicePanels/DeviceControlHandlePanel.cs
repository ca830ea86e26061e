using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Services;
using Teltetia.Resource;
using Teltetia.Gui.Commands;
using Teltetia.Network.Services;
using Teltetia.BusinessLayer.Managers;
using DevExpress.XtraEditors.Controls;

namespace Teltetia.Gui.Controls.DevicePanels
{
    public class DeviceControlHandlePanel : UserControl
    {
        private World world;
        private bool dirty;
        private BindingList<UpdatableControlHandle> controlHandles = new BindingList<UpdatableControlHandle>();
        private List<UpdatableControlHandle> deletedControlHandles = new List<UpdatableControlHandle>();

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripLabel controlHandleLabel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton newButton;
        private System.Windows.Forms.ToolStripButton deleteButton;
        private System.Windows.Forms.ToolStripButton duplicateButton;
        private DevExpress.XtraGrid.GridControl mainGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView mainGridView;
        private DevExpress.XtraGrid.Columns.GridColumn nameColumn;
        private DevExpress.XtraGrid.Columns.GridColumn descriptionColumn;
        private DevExpress.XtraGrid.Columns.GridColumn inputSourceColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit nameTextEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit descriptionTextEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox inputSourceComboBox;
        
        public event EventHandler Modified;

        /// <summary>
        /// Initializes a new instance of the DeviceControlHandlePanel class.
        /// </summary>
        public DeviceControlHandlePanel()
        {
            InitializeComponent();
            LayoutPanel();
        }

        /// <summary>
        /// Gets or sets a value indicating if any changes have been made in the network definition
        /// since the last save.
        /// </summary>
        public bool Dirty
        {
            get { return dirty;  }
            set { dirty = value; }
        }

        /// <summary>
        /// Gets or sets the associated world.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public World World
        {
            get { return world; }
            set 
            {
                world = value;
                // Assigning World rebuilds the grid from it straight away. The deleted-handle list
                // is cleared as part of that rebuild.
                FillControl();
            }
        }

        /// <summary>
        /// Gets the grid view.
        /// </summary>
        public DevExpress.XtraGrid.Views.Grid.GridView GridView
        {
            get { return this.mainGridView; }
        }

        /// <summary>
        /// Sets up the layout of the panel.
        /// </summary>
        private void LayoutPanel()
        {
            // Setup images on toolstrip buttons
            newButton.Image = (Image)ImageService.GetBitmap("new.bmp");
            duplicateButton.Image = (Image)ImageService.GetBitmap("copy.bmp");
            deleteButton.Image = (Image)ImageService.GetBitmap("delete.bmp");
            
            // Now setup controls
            inputSourceComboBox.Items.Clear();
            // Only these two sources are offered. Each is wrapped in an item so the list shows
            // readable text.
            inputSourceComboBox.Items.Add(new EnumComboBoxItem<ControlHandleInputSource>(ControlHandleInputSource.ControlInput));
            inputSourceComboBox.Items.Add(new EnumComboBoxItem<ControlHandleInputSource>(ControlHandleInputSource.SchedulerVTP));
            // This handler is attached in code rather than in InitializeComponent; it lets an
            // in-use source change be vetoed before the value is stored.
            this.inputSourceComboBox.EditValueChanging += new ChangingEventHandler(OnInputSourceChanging);

            // Set all resource strings
            ResourceService.SetResourceStrings(this);

            // Bind grid to control handle collection
            this.mainGrid.DataSource = controlHandles;
        }

        /// <summary>
        /// Enables/disables controls based on target state.
        /// </summary>
        private void EnableControls()
        {
            // Delete and Duplicate act on the focused row, so they are only enabled while at least
            // one row exists.
            this.deleteButton.Enabled = this.controlHandles.Count > 0;
            this.duplicateButton.Enabled = this.controlHandles.Count > 0;
        }

        /// <summary>
        /// Fills the control with the data in the World.
        /// </summary>
        private void FillControl()
        {
            // Fill the collections
            controlHandles.Clear();
            deletedControlHandles.Clear();
            if (this.World != null)
            {
                // Every handle in the World is wrapped with false as the second argument, while
                // new handles are created from the World alone. Handles wrapped here are later
                // tested with IsNew, which decides whether the in-use checks run.
                for (int i = 0; i < world.ControlHandles.Count; i++)
                {
                    UpdatableControlHandle uControlHandle = new UpdatableControlHandle(world.ControlHandles[i], false);
                    this.controlHandles.Add(uControlHandle);
                }
            }
            
            // Enable/disable controls based on state of items in list
            EnableControls();

            // Make sure the first row is selected
            if (this.mainGridView.DataRowCount > 0)
            {
                this.mainGridView.FocusedRowHandle = 0;
            }
        }

        /// <summary>
        /// Adds a new control handle to the system.
        /// </summary>
        private void NewControlHandle()
        {
            // Posting the active editor first commits any half-typed cell value to the focused
            // handle before a new row is added and focus moves.
            this.mainGridView.PostEditor();
            UpdatableControlHandle newControlHandle = new UpdatableControlHandle(this.world);
            
            // Create a default name
            int count = 1;
            newControlHandle.Name = string.Format("{0} {1}", Resources.IdNewControlHandle, this.controlHandles.Count + 1);
            bool duplicate = true;
            while (duplicate)
            {
                duplicate = false;
                // The loop restarts numbering at 1 and takes the first free suffix, so gaps left
                // by deletions are reused. For example, with "New 1" and "New 3" present it yields
                // "New 2", not "New 4". The name set before the loop is always overwritten here.
                newControlHandle.Name = string.Format("{0} {1}", Resources.IdNewControlHandle, count++);
                foreach (UpdatableControlHandle controlHandle in controlHandles)
                {
                    if (controlHandle.Name == newControlHandle.Name)
                    {
                        duplicate = true;
                        break;
                    }
                }
            }

            // Create a default description
            newControlHandle.Description = Resources.IdNewControlHandle;
            // A new handle inherits the input source of the focused row. When no row is focused it
            // defaults to EventHandler.
            UpdatableControlHandle curControlHandle = (this.mainGridView.GetRow(this.mainGridView.FocusedRowHandle) as UpdatableControlHandle);
            if (curControlHandle != null)
            {
                newControlHandle.InputSource = curControlHandle.InputSource;
            }
            else
            {
                newControlHandle.InputSource = ControlHandleInputSource.SchedulerVTP;
            }
            this.controlHandles.Add(newControlHandle);

            // Enable/disable controls
            EnableControls();
        }

        /// <summary>
        /// Duplicates the selected control handle.
        /// </summary>
        private void DuplicateControlHandle()
        {
            // Validate and post current grid row editor
            this.mainGridView.PostEditor();

            // Get the currently selected control handle
            UpdatableControlHandle controlHandle = (this.mainGridView.GetRow(this.mainGridView.FocusedRowHandle) as UpdatableControlHandle);
            if (controlHandle != null)
            {
                UpdatableControlHandle newControlHandle = controlHandle.CreateCopy(controlHandle.World);

                // Create a default name
                int count = 1;
                bool duplicate = true;
                while (duplicate)
                {
                    duplicate = false;
                    // The copy is given the same default naming scheme as a new handle, not a name
                    // derived from its source, so the first free numbered name is used.
                    newControlHandle.Name = string.Format("{0} {1}", Resources.IdNewControlHandle, count++);
                    foreach (UpdatableControlHandle curControlHandle in controlHandles)
                    {
                        if (curControlHandle.Name == newControlHandle.Name)
                        {
                            duplicate = true;
                            break;
                        }
                    }
                }
                this.controlHandles.Add(newControlHandle);

                // Enable/disable controls
                this.EnableControls();
            }
        }

        /// <summary>
        /// Deletes the selected control handle.
        /// </summary>
        private void DeleteControlHandle()
        {
            // Get the currently selected control handle
            UpdatableControlHandle controlHandle = (this.mainGridView.GetRow(this.mainGridView.FocusedRowHandle) as UpdatableControlHandle);
            if (controlHandle != null)
            {
                // Confirm delete if the control handle is in use
                if (!controlHandle.IsNew)
                {
                    if (ControlHandleManager.IsControlHandleUsed(controlHandle.ControlHandle, false, null))
                    {
                        if (!MessageService.AskQuestion(Resources.IdControlHandleInUseConfirmDelete, Resources.IdConfirmDelete))
                        {
                            return;
                        }
                    }
                }

                // Removed handles are kept in deletedControlHandles, flagged as deleted, so
                // ApplyChanges can execute their deletion on save. Removing from the bound list
                // also drops the row from the grid.
                this.controlHandles.Remove(controlHandle);
                controlHandle.IsDeleted = true;
                this.deletedControlHandles.Add(controlHandle);

                // Enable/disable controls
                this.EnableControls();
            }
        }

        /// <summary>
        /// Applies all the changes made in the panel to the World.
        /// </summary>
        public void ApplyChanges()
        {
            // Signal that a config change as been made
            ConfigServerService.ConfigChangeMade();

            // Delete deleted control handles
            foreach (UpdatableControlHandle controlHandle in this.deletedControlHandles)
            {
                controlHandle.Execute();
            }
            this.deletedControlHandles.Clear();

            // Add/update rest
            foreach (UpdatableControlHandle controlHandle in this.controlHandles)
            {
                controlHandle.Execute();
            }
        }

        /// <summary>
        /// Validates the data in the panel.
        /// </summary>
        /// <returns>Error string or null.</returns>
        public string ValidateControlDetails()
        {
            // Terminate data entry so that we are sure to catch the last column value (if possible?)
            this.mainGridView.CloseEditor();

            string error = null;

            // Validate name (mandatory, unique)
            for (int i = 0; i < this.mainGridView.DataRowCount; ++i)
            {
                // ToString is called on the cell value directly, so this relies on every row
                // having a non-null Name.
                if (string.IsNullOrWhiteSpace(this.mainGridView.GetRowCellValue(i, this.nameColumn).ToString()))
                {
                    error = Resources.IdPleaseEnterAValidControlHandleName;
                    // Make sure that the error is visible in the control as well as the dialog box
                    // This will select the control with the error in the dialog
                    this.mainGridView.FocusedRowHandle = i;
                    this.mainGridView.FocusedColumn = this.nameColumn;
                    this.mainGridView.ShowEditor();
                    break;
                }
            }

            return error;
        }

        /// <summary>
        /// Handles the change of control handle input source event
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event parameters.</param>
        private void OnInputSourceChanging(object sender, ChangingEventArgs e)
        {
            // The combo box yields an EnumComboBoxItem wrapper; it is unwrapped and written back
            // to e.NewValue so the bound InputSource property receives the plain enum value rather
            // than the item.
            ControlHandleInputSource newValue = ((EnumComboBoxItem<ControlHandleInputSource>)e.NewValue).Value;
            e.NewValue = newValue;

            // Check if the control handle is already used and therefore should not be changed (this is only checked for an existing CH)
            UpdatableControlHandle controlHandle = (this.mainGridView.GetRow(this.mainGridView.FocusedRowHandle) as UpdatableControlHandle);
            // Only an existing handle whose source actually changes is checked, so picking the
            // same value again or editing a handle not yet saved never triggers the in-use query
            // or the prompt.
            if (controlHandle != null && !controlHandle.IsNew && controlHandle.InputSource != newValue && ControlHandleManager.IsControlHandleUsed(controlHandle.ControlHandle, true, null))
            {
                // Cancelling the change leaves the cell at its previous source and skips
                // OnModified, so declining the prompt does not mark the panel dirty.
                if (!MessageService.AskQuestion(string.Format(Resources.IdControlHandleInUseConfirmChangeSource, GetOwnerText(controlHandle.ControlHandle)), Resources.IdConfirmChangeControlHandleSource))
                {
                    e.Cancel = true;
                }
            }

            // If the value change is allowed, then indicate that data has been made
            if (!e.Cancel)
            {
                OnModified();
            }
        }

        /// <summary>
        /// Handles the new button click event.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event parameters.</param>
        private void OnNewButtonClick(object sender, EventArgs e)
        {
            NewControlHandle();
            OnModified();
        }

        /// <summary>
        /// Handles the duplicate button click event.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event parameters.</param>
        private void OnDuplicateButtonClick(object sender, EventArgs e)
        {
            DuplicateControlHandle();
            OnModified();
        }

        /// <summary>
        /// Handles the delete button click event.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event parameters.</param>
        private void OnDeleteButtonClick(object sender, EventArgs e)
        {
            // The open editor is closed before deleting so a pending edit is not left attached to
            // the row being removed.
            this.mainGridView.CloseEditor();
            DeleteControlHandle();
            OnModified();
        }

        /// <summary>
        /// Handles the modified event.
        /// </summary>
        private void OnModified()
        {
            // Dirty is set before listeners are notified, so a Modified handler already sees Dirty
            // as true.
            this.Dirty = true;
            if (this.Modified != null)
            {
                this.Modified(this, new EventArgs());
            }
        }

        /// <summary>
        /// Gets the text that describes the owner of a physical control handle.
        /// </summary>
        /// <param name="handle">The control handle.</param>
        /// <returns>The owner text.</returns>
        private string GetOwnerText(ControlHandle handle)
        {
            string ownerText = string.Empty;
            // GetOwnerText casts the owner to HardwareDevice for a physical input and to
            // ControlHandleEvent otherwise. It is only called once IsControlHandleUsed has
            // reported the handle as used, which is when an owner is expected to exist.
            if (handle.InputSource == ControlHandleInputSource.ControlInput)
            {
                HardwareDevice device = ControlHandleManager.GetCurrentControlHandleOwner(handle) as HardwareDevice;
                ownerText = string.Format("\"{0} - {1}\"", device.GetDeviceTypeId(), device.Name);
            }
            else
            {
                ControlHandleEvent handleEvent = ControlHandleManager.GetCurrentControlHandleOwner(handle) as ControlHandleEvent;
                ownerText = string.Format("{0} \"{1}\"", Resources.IdControlHandleEvent, handleEvent.Name);
            }
            return ownerText;
        }
        
        /// <summary>
        /// Handles the key up event on the grid view.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event parameters.</param>
        private void OnGridViewKeyUp(object sender, KeyEventArgs e)
        {
            // Note: The CellValueChanging event will not get called unless we actually cause
            // a change to happen so we have to use the KeyUp event to determine any changes made
            // to the rows in the grid control
            // Handle the delete key
            if ((e.KeyCode == Keys.Delete) && (this.mainGridView.FocusedRowHandle > -1))
            {
                this.deleteButton.PerformClick();
            }
        }

        /// <summary>
        /// Handles the custom display text event on the Input Source combo box.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event parameters.</param>
        private void OnInputSourceComboBoxCustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            // The editor can hold either the raw enum (the value read from the row) or the wrapper
            // item (a value picked from the list), so both shapes are handled here.
            if (e.Value is ControlHandleInputSource)
            {
                e.DisplayText = EnumHelper.GetText((ControlHandleInputSource)e.Value);
            }
            else
            {
                e.DisplayText = ((EnumComboBoxItem<ControlHandleInputSource>)e.Value).Text;
            }
        }

        /// <summary>
        /// Handles the custom display text for grid columns.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event parameters.</param>
        private void OnMainGridViewCustomColumnDisplayText(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e)
        {
            // Check for the input source column
            if (e.Column == this.inputSourceColumn)
            {
                // The bound InputSource value is a raw enum, so its display text is mapped here to
                // the same localized text the combo box shows.
                e.DisplayText = EnumHelper.GetText((ControlHandleInputSource)e.Value);
            }
        }

        /// <summary>
        /// Handles the cell value changed event on the grid control.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event parameters.</param>
        private void OnMainGridViewCellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            OnModified();
        }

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

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.controlHandleLabel = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.newButton = new System.Windows.Forms.ToolStripButton();
            this.deleteButton = new System.Windows.Forms.ToolStripButton();
            this.duplicateButton = new System.Windows.Forms.ToolStripButton();
            this.mainGrid = new DevExpress.XtraGrid.GridControl();
            this.mainGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.nameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.nameTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.descriptionColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.descriptionTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.inputSourceColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.inputSourceComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.menuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mainGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.descriptionTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.inputSourceComboBox)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.controlHandleLabel,
            this.toolStripSeparator1,
            this.newButton,
            this.deleteButton,
            this.duplicateButton});
            this.menuStrip.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(601, 27);
            this.menuStrip.TabIndex = 0;
            this.menuStrip.Text = "toolStrip1";
            // 
            // controlHandleLabel
            // 
            this.controlHandleLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.controlHandleLabel.Name = "controlHandleLabel";
            this.controlHandleLabel.Size = new System.Drawing.Size(105, 20);
            this.controlHandleLabel.Text = "IdControlHandles";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 23);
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
            // duplicateButton
            // 
            this.duplicateButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.duplicateButton.Name = "duplicateButton";
            this.duplicateButton.Size = new System.Drawing.Size(71, 20);
            this.duplicateButton.Text = "IdDuplicate";
            this.duplicateButton.Click += new System.EventHandler(this.OnDuplicateButtonClick);
            // 
            // mainGrid
            // 
            this.mainGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainGrid.Location = new System.Drawing.Point(0, 27);
            this.mainGrid.MainView = this.mainGridView;
            this.mainGrid.Name = "mainGrid";
            this.mainGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.nameTextEdit,
            this.descriptionTextEdit,
            this.inputSourceComboBox});
            this.mainGrid.Size = new System.Drawing.Size(601, 438);
            this.mainGrid.TabIndex = 1;
            this.mainGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mainGridView});
            // 
            // mainGridView
            // 
            this.mainGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.nameColumn,
            this.descriptionColumn,
            this.inputSourceColumn});
            this.mainGridView.GridControl = this.mainGrid;
            this.mainGridView.Name = "mainGridView";
            this.mainGridView.OptionsBehavior.FocusLeaveOnTab = true;
            this.mainGridView.OptionsCustomization.AllowFilter = false;
            this.mainGridView.OptionsMenu.EnableColumnMenu = false;
            this.mainGridView.OptionsNavigation.AutoFocusNewRow = true;
            this.mainGridView.OptionsView.ShowGroupPanel = false;
            this.mainGridView.OptionsView.ShowIndicator = false;
            this.mainGridView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.mainGridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.nameColumn, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.mainGridView.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.OnMainGridViewCellValueChanging);
            this.mainGridView.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.OnMainGridViewCustomColumnDisplayText);
            this.mainGridView.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnGridViewKeyUp);
            // 
            // nameColumn
            // 
            this.nameColumn.Caption = "IdName";
            this.nameColumn.ColumnEdit = this.nameTextEdit;
            this.nameColumn.FieldName = "Name";
            this.nameColumn.Name = "nameColumn";
            this.nameColumn.Visible = true;
            this.nameColumn.VisibleIndex = 0;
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
            this.descriptionColumn.Visible = true;
            this.descriptionColumn.VisibleIndex = 1;
            // 
            // descriptionTextEdit
            // 
            this.descriptionTextEdit.AutoHeight = false;
            this.descriptionTextEdit.MaxLength = 255;
            this.descriptionTextEdit.Name = "descriptionTextEdit";
            // 
            // inputSourceColumn
            // 
            this.inputSourceColumn.AppearanceCell.Options.UseTextOptions = true;
            this.inputSourceColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.inputSourceColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.inputSourceColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.inputSourceColumn.Caption = "IdInputSource";
            this.inputSourceColumn.ColumnEdit = this.inputSourceComboBox;
            this.inputSourceColumn.FieldName = "InputSource";
            this.inputSourceColumn.Name = "inputSourceColumn";
            this.inputSourceColumn.Visible = true;
            this.inputSourceColumn.VisibleIndex = 2;
            // 
            // inputSourceComboBox
            // 
            this.inputSourceComboBox.AutoHeight = false;
            this.inputSourceComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.inputSourceComboBox.Name = "inputSourceComboBox";
            this.inputSourceComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.inputSourceComboBox.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.OnInputSourceComboBoxCustomDisplayText);
            // 
            // DeviceControlHandlePanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainGrid);
            this.Controls.Add(this.menuStrip);
            this.Name = "DeviceControlHandlePanel";
            this.Size = new System.Drawing.Size(601, 465);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mainGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.descriptionTextEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.inputSourceComboBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
