using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Clipboard;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Commands;
using Teltetia.Gui.Config;
using Teltetia.Gui.Services;
using Teltetia.Gui.Wizards;
using Teltetia.Resource;

namespace Teltetia.Gui.Controls.DevicePanels
{
    public partial class DeviceVirtualControlInputPanel : UserControl
    {
        public event EventHandler Changing;
        public event EventHandler Changed;

        private DevExpress.XtraGrid.GridControl mainGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView mainGridView;
        private RepositoryItemComboBox pageCodeComboBox;
        private RepositoryItemComboBox emergencyCodeComboBox;
        private RepositoryItemComboBox inputEventTypeComboBox;

        private HardwareDevice device;
        private List<VirtualControlInputLogicEventProxy> dataSource;
        private BaseList<DeviceControlInput> controlInputs;
        
        /// <summary>
        /// Binds the grid once to a single list instance. Later loads clear and refill that same
        /// list, so the grid binding never has to be replaced.
        /// </summary>
        public DeviceVirtualControlInputPanel()
        {
            this.InitializeComponent();

            // Get references to the panel's controls.

            this.mainGridControl = this.baseControlInputPanel.GridControl;
            this.mainGridView = this.baseControlInputPanel.GridView;

            this.pageCodeComboBox = this.baseControlInputPanel.PageCodeComboBox;
            this.emergencyCodeComboBox = this.baseControlInputPanel.EmergencyCodeComboBox;
            this.inputEventTypeComboBox = this.baseControlInputPanel.InputEventTypeComboBox;

            // Setup initial data source.

            this.dataSource = new List<VirtualControlInputLogicEventProxy>();
            this.mainGridControl.DataSource = this.dataSource;
        }

        public List<VirtualControlInputLogicEventProxy> DataSource
        {
            get { return this.dataSource; }
        }

        [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public bool CanAddControlInput
        {
            get
            {
                // Only VoIP1 and POTS1 have a cap (1000 each). Any other device type keeps 0, so
                // adding is never allowed. SetControlDetail must run first, because this reads the
                // device.
                int maxControlInputs = 0;
                switch (this.device.DeviceType)
                {
                    case DeviceType.VoIP1: maxControlInputs = 1000; break;
                    case DeviceType.POTS1: maxControlInputs = 1000; break;
                }

                // Strictly less than the cap, so one more input still fits. With 999 inputs this
                // is true; with 1000 it is false.
                return (this.dataSource != null && this.dataSource.Count < maxControlInputs);
            }
        }

        [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public bool CanDeleteControlInput
        {
            // A negative handle means no data row is focused, for example on an empty grid.
            get { return (this.mainGridView.FocusedRowHandle >= 0); }
        }

        [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public bool CanDuplicateControlInput
        {
            // Duplication needs room for at least one new input and at least one selected row. The
            // duplicate loop rechecks the cap after each copy.
            get { return (this.CanAddControlInput && this.mainGridView.SelectedRowsCount > 0); }
        }

        [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public bool CanEnableWizard
        {
            get
            {
                // The wizard only opens when there is room to add and the world holds at least one
                // page code or emergency page code to offer.
                return (this.CanAddControlInput &&
                        (this.device.World.PageCodes.Count > 0 ||
                         this.device.World.EmergencyPageCodes.Count > 0));
            }
        }

        public void SetControlDetail(HardwareDevice device, BaseList<DeviceControlInput> controlInputs)
        {
            // Keeps the caller's list. SetEntityDetail() later writes removals and additions back
            // into it.
            this.device = device;
            this.controlInputs = controlInputs;

            this.baseControlInputPanel.SetControlDetail(device);
            
            // Clear down the data source ready to receive an updated list.
            this.dataSource.Clear();
            
            // Re-sort the control input list in ascending channel number order
            // so that the grid is set in this order.
            controlInputs.Sort(
                delegate(DeviceControlInput x, DeviceControlInput y)
                {
                    return x.ChannelNumber.CompareTo(y.ChannelNumber);
                });
            
            // Populate data source with current control input data.
            foreach (DeviceControlInput input in controlInputs)
            {
                // false marks these as existing inputs, so SetEntityDetail() will not add them to
                // the list a second time.
                this.dataSource.Add(new VirtualControlInputLogicEventProxy(input, false));
            }

            // Refresh the grid with the udpated data source.
            this.mainGridControl.RefreshDataSource();

            // Select the first row in the data source.
            if (this.mainGridView.RowCount > 0)
            {
                this.mainGridView.SelectRow(0);
            }

            // Set the initial toolbar button states.
            this.SetToolStripButtonStates();
        }

        public void SetEventHandlers()
        {
            // Handlers attached here must be detached in RemoveEventHandlers with the same
            // methods.
            this.pageCodeComboBox.QueryPopUp += new CancelEventHandler(this.OnPageCodeComboBoxQueryPopUp); ;
            this.emergencyCodeComboBox.QueryPopUp += new CancelEventHandler(this.OnEmergencyCodeComboBoxQueryPopUp);;
            this.inputEventTypeComboBox.EditValueChanged += new EventHandler(this.OnInputEventTypeComboBoxEditValueChanged);
            
            this.baseControlInputPanel.Changing += new EventHandler(this.OnBaseControlInputPanelChanging);
            this.baseControlInputPanel.Changed += new EventHandler(this.OnBaseControlInputPanelChanged);

            this.mainGridView.KeyDown += new KeyEventHandler(this.OnMainGridViewKeyDown);
            this.mainGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.OnMainGridViewFocusedRowChanged);
            this.mainGridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.OnMainGridViewSelectionChanged);

            // ObserverService events are static. They hold this panel until RemoveEventHandlers
            // runs.
            ObserverService.PageCodeAdded += new EventHandler<PageCodeEventArgs>(this.OnPageCodeAddedOrDeleted);
            ObserverService.PageCodeDeleted += new EventHandler<PageCodeEventArgs>(this.OnPageCodeAddedOrDeleted);
            ObserverService.EmergencyPageCodeAdded += new EventHandler<UniverseEntityEventArgs>(this.OnPageCodeAddedOrDeleted);
            ObserverService.EmergencyPageCodeDeleted += new EventHandler<UniverseEntityEventArgs>(this.OnPageCodeAddedOrDeleted);
        }

        /// <summary>
        /// Call this before the panel is discarded. Otherwise the static ObserverService handlers
        /// keep it alive and keep it receiving page code events.
        /// </summary>
        public void RemoveEventHandlers()
        {
            this.baseControlInputPanel.RemoveEventHandlers();

            this.pageCodeComboBox.QueryPopUp -= new CancelEventHandler(this.OnPageCodeComboBoxQueryPopUp);
            this.emergencyCodeComboBox.QueryPopUp -= new CancelEventHandler(this.OnEmergencyCodeComboBoxQueryPopUp);
            this.inputEventTypeComboBox.EditValueChanged -= new EventHandler(this.OnInputEventTypeComboBoxEditValueChanged);
            
            this.baseControlInputPanel.Changing -= new EventHandler(this.OnBaseControlInputPanelChanging);
            this.baseControlInputPanel.Changed -= new EventHandler(this.OnBaseControlInputPanelChanged);

            this.mainGridView.KeyDown -= new KeyEventHandler(this.OnMainGridViewKeyDown);
            this.mainGridView.FocusedRowChanged -= new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.OnMainGridViewFocusedRowChanged);
            this.mainGridView.SelectionChanged -= new DevExpress.Data.SelectionChangedEventHandler(this.OnMainGridViewSelectionChanged);

            ObserverService.PageCodeAdded -= new EventHandler<PageCodeEventArgs>(this.OnPageCodeAddedOrDeleted);
            ObserverService.PageCodeDeleted -= new EventHandler<PageCodeEventArgs>(this.OnPageCodeAddedOrDeleted);
            ObserverService.EmergencyPageCodeAdded -= new EventHandler<UniverseEntityEventArgs>(this.OnPageCodeAddedOrDeleted);
            ObserverService.EmergencyPageCodeDeleted -= new EventHandler<UniverseEntityEventArgs>(this.OnPageCodeAddedOrDeleted);
        }

        public void LayoutControl()
        {
            this.PopulateControlWithCustomComboDataAndConfigureColumns();
            
            // Configure the grid so that it permits multiple selection mode.
            this.mainGridView.OptionsSelection.MultiSelect = true;
            this.mainGridView.OptionsCustomization.AllowSort = true;

            // Set the button images.
            this.controlInputNewButton.Image = ImageService.GetBitmap("new.bmp");
            this.controlInputDeleteButton.Image = ImageService.GetBitmap("delete.bmp");
            this.controlInputDuplicateButton.Image = ImageService.GetBitmap("copy.bmp");
            this.controlInputWizardButton.Image = ImageService.GetBitmap("wizard.bmp");
        }

        public void PopulateControlWithCustomComboDataAndConfigureColumns()
        {
            // Populate the comboboxes with data.

            this.inputEventTypeComboBox.Items.Clear();
            this.inputEventTypeComboBox.Items.AddRange(
                new EnumComboBoxItem<LogicInputEventType>[]
                {
                    new EnumComboBoxItem<LogicInputEventType>(LogicInputEventType.None),
                    new EnumComboBoxItem<LogicInputEventType>(LogicInputEventType.PageCode),
                    new EnumComboBoxItem<LogicInputEventType>(LogicInputEventType.EmergencyPageCode),
                    new EnumComboBoxItem<LogicInputEventType>(LogicInputEventType.UserInput),                    
                    new EnumComboBoxItem<LogicInputEventType>(LogicInputEventType.ControlHandle),                    
                    new EnumComboBoxItem<LogicInputEventType>(LogicInputEventType.ZoneState),
                    new EnumComboBoxItem<LogicInputEventType>(LogicInputEventType.SystemMute),
                    new EnumComboBoxItem<LogicInputEventType>(LogicInputEventType.EmergencyPageCodeAllZones)                                                                                                
                });
            // Shows every event type at once without a scroll bar.
            this.inputEventTypeComboBox.DropDownRows = this.inputEventTypeComboBox.Items.Count;
            // Hide the unused columns.
            this.baseControlInputPanel.LogicLevelColumn.Visible = false;
            this.baseControlInputPanel.ActiveStateColumn.Visible = false;
            this.baseControlInputPanel.LowerThresholdColumn.Visible = false;
            this.baseControlInputPanel.UpperThresholdColumn.Visible = false;
        }

        /// <summary>
        /// Writes the grid's state back into the list given to SetControlDetail. Rows are matched
        /// to inputs by reference, not by channel or name.
        /// </summary>
        public void SetEntityDetail()
        {
            // Remove deleted control inputs.
            for (int i = this.controlInputs.Count - 1; i > -1; i--)
            {
                DeviceControlInput controlInput = this.controlInputs[i];
                VirtualControlInputLogicEventProxy item = this.dataSource.Find(delegate(VirtualControlInputLogicEventProxy p) { return (p.DeviceControlInput == controlInput); });
                
                if (item == null)
                {
                    this.controlInputs.RemoveAt(i);
                }
            }

            // Set new/updated control input data.
            foreach (VirtualControlInputLogicEventProxy proxy in this.dataSource)
            {
                // Each proxy is applied first, so new inputs are fully set up before they join the
                // list.
                proxy.Execute();

                // Only proxies created with isNew true (new, duplicated or wizard inputs) are
                // appended. Existing ones are already in the list.
                if (proxy.IsNew)
                {
                    controlInputs.Add(proxy.DeviceControlInput);
                }
            }
        }

        /// <summary>
        /// Clears the target list and fills it with fresh DeviceControlInput objects in grid order.
        /// The inputs the proxies wrap are not changed.
        /// </summary>
        public void SetEntityDetail(BaseList<DeviceControlInput> controlInputs)
        {
            controlInputs.Clear();

            foreach (VirtualControlInputLogicEventProxy proxy in this.dataSource)
            {
                DeviceControlInput controlInput = new DeviceControlInput();
                proxy.Execute(controlInput);

                controlInputs.Add(controlInput);
            }
        }


        /// <summary>
        /// Returns every message rather than stopping at the first. An empty list means no rule
        /// failed.
        /// </summary>
        public List<ValidationMessage> PerformValidation(HardwareDevice device)
        {
            List<ValidationMessage> validationMessages = new List<ValidationMessage>();
         
            // Perform custom validation on each control input proxy object point.
            foreach (VirtualControlInputLogicEventProxy proxy in this.dataSource)
            {
                validationMessages.AddRange(ValidationRuleControlInputs.ValidateControlInputLogicEvent(device,
                                                                                                        proxy.InputEventType,
                                                                                                        proxy.InputEventValue,
                                                                                                        proxy.ChannelNumber,
                                                                                                        false));
            }

            // System mute event can only be assigned once per device. Add a validation message if this is not the case.
            if (this.GetNumberOfControlInputsAssignedToSystemMute() > 1)
            {
                ValidationMessage message = new ValidationMessage(ValidationMessageType.Error, device, Resources.IdOnlyOneSystemMuteAllowedPerDevice);
                validationMessages.Add(message);
            }

            return validationMessages;
        }

        /// <summary>
        /// Handles additions and deletions for both page codes and emergency page codes.
        /// </summary>
        private void OnPageCodeAddedOrDeleted(object sender, EventArgs e)
        {
            // Commits any open cell edit before values are cleared, so a pending edit does not
            // overwrite the cleared value.
            this.mainGridView.PostEditor();

            // Ripple page code / emergency code changed events through to any bound
            // virtual control inputs.

            // If there are no page codes then unset the page code for any page code virtual inputs
            // against which one is set.
            if (this.device.World != null)
            {
                if (this.device.World.PageCodes != null && this.device.World.PageCodes.Count == 0)
                {
                    foreach (VirtualControlInputLogicEventProxy proxy in this.dataSource)
                    {
                        if (proxy.InputEventType == LogicInputEventType.PageCode && LogicEventManager.IsUserSuppliedPagingEvent(proxy.InputEventValue) == true)
                        {
                            PageCodeLogicEvent eventValue = proxy.InputEventValue as PageCodeLogicEvent;
                            if (eventValue != null)
                            {
                                eventValue.PageCode = null;
                            }
                        }
                    }
                }

                if (this.device.World.EmergencyPageCodes != null && this.device.World.EmergencyPageCodes.Count == 0)
                {
                    foreach (VirtualControlInputLogicEventProxy proxy in this.dataSource)
                    {
                        if (proxy.InputEventType == LogicInputEventType.EmergencyPageCode && LogicEventManager.IsUserSuppliedPagingEvent(proxy.InputEventValue) == true)
                        {
                            EmergencyPageCodeLogicEvent eventValue = proxy.InputEventValue as EmergencyPageCodeLogicEvent;
                            if (eventValue != null)
                            {
                                eventValue.EmergencyPageCode = null;
                            }
                        }
                    }
                }
            }

            // Refreshes the grid so cleared values show, and button states follow because
            // CanEnableWizard depends on the code counts.
            this.mainGridControl.RefreshDataSource();
            this.SetToolStripButtonStates();
        }

        private void OnPageCodeComboBoxQueryPopUp(object sender, CancelEventArgs e)
        {
            DevExpress.XtraEditors.ComboBoxEdit pageCodeComboBox = sender as DevExpress.XtraEditors.ComboBoxEdit;

            // Items are rebuilt on every open, so the list always reflects the world's current
            // page codes.
            pageCodeComboBox.Properties.Items.Clear();

            // Add an empty page code entry.
            PageCodeLogicEvent eventValue = new PageCodeLogicEvent(null);
            pageCodeComboBox.Properties.Items.Add(eventValue);


            // Only populate the combobox if there is at least one page code defined.
            if (this.device.World != null && this.device.World.PageCodes != null && this.device.World.PageCodes.Count > 0)
            {
                // Add a non user-deletable user entry.
                eventValue = new PageCodeLogicEvent(new PageCode() { PageNo = 0, Name = Resources.IdUser });
                pageCodeComboBox.Properties.Items.Add(eventValue);

                // Add entries for available page codes.
                foreach (PageCode pageCode in this.device.World.PageCodes)
                {
                    eventValue = new PageCodeLogicEvent(pageCode);
                    pageCodeComboBox.Properties.Items.Add(eventValue);
                }
            }
        }

        private void OnEmergencyCodeComboBoxQueryPopUp(object sender, CancelEventArgs e)
        {
            DevExpress.XtraEditors.ComboBoxEdit emergencyCodeComboBox = sender as DevExpress.XtraEditors.ComboBoxEdit;

            emergencyCodeComboBox.Properties.Items.Clear();

            // Add an empty emergency page code entry.
            EmergencyPageCodeLogicEvent eventValue = new EmergencyPageCodeLogicEvent(null);
            emergencyCodeComboBox.Properties.Items.Add(eventValue);

            // Only populate the combobox if there is at least one emergency page code defined.
            if (this.device.World.EmergencyPageCodes.Count > 0)
            {
                // Add a non user-deletable user entry.
                eventValue = new EmergencyPageCodeLogicEvent(new EmergencyPageCode() { Name = Resources.IdUser });
                emergencyCodeComboBox.Properties.Items.Add(eventValue);
            }

            // Add entries for available emergency page codes.
            if (this.device.World != null)
            {
                foreach (EmergencyPageCode emergencyPageCode in this.device.World.EmergencyPageCodes)
                {
                    eventValue = new EmergencyPageCodeLogicEvent(emergencyPageCode);
                    emergencyCodeComboBox.Properties.Items.Add(eventValue);
                }
            }
        }

        private void OnControlInputNewButtonClicked(object sender, EventArgs e)
        {
            // Create a new control input object.
            DeviceControlInput newControlInput = new DeviceControlInput();

            // Find next free control input channel
            newControlInput.ChannelNumber = this.FindFreeControlInputChannel();
            newControlInput.Name = string.Format("{0} {1}", Resources.IdVirtualControlInput, newControlInput.ChannelNumber);
            newControlInput.Description = newControlInput.Name;

            // true marks the input as new, so SetEntityDetail() adds it to the device's list.
            this.dataSource.Add(new VirtualControlInputLogicEventProxy(newControlInput, true));
            
            this.mainGridControl.RefreshDataSource();

            // Select the new grid row.
            int rowHandle = this.mainGridView.GetRowHandle(this.dataSource.Count - 1);
            this.mainGridView.ClearSelection();
            this.mainGridView.FocusedRowHandle = rowHandle;
            this.mainGridView.SelectRow(this.mainGridView.FocusedRowHandle);

            // Set the toolbar button states.
            this.SetToolStripButtonStates();
            this.OnChanged();
        }

        private void OnControlInputDuplicateButtonClicked(object sender, EventArgs e)
        {
            // Only execute if there are one or more rows currently selected.
            if (this.mainGridView.SelectedRowsCount > 0)
            {
                // Commits any open cell edit so the copies include it.
                this.mainGridView.PostEditor();

                // Loop through the selected grid rows, adding a copy of the corresponding control input to the data source.
                int[] selectedRowHandles = this.mainGridView.GetSelectedRows();
                foreach (int rowHandle in selectedRowHandles)
                {
                    VirtualControlInputLogicEventProxy proxy = this.mainGridView.GetRow(rowHandle) as VirtualControlInputLogicEventProxy;
                    // Each copy is added to the data source before the next one is made. This lets
                    // FindFreeControlInputChannel see it and give the next copy a different
                    // channel.
                    VirtualControlInputLogicEventProxy duplicateProxy = this.DuplicateVirtualControlInputProxy(proxy);
                    // Control handles need to be unique for each control input.
                    if (duplicateProxy.InputEventType == LogicInputEventType.ControlHandle)
                    {
                        ControlHandleLogicEvent copyEvent = duplicateProxy.InputEventValue as ControlHandleLogicEvent;
                        if (copyEvent != null && copyEvent.ControlHandle != null)
                        {
                            // The copy keeps its control handle. This asks the base panel to take
                            // that handle off the grid row that already uses it.
                            this.baseControlInputPanel.RemoveDuplicateControlHandleFromGrid(copyEvent.ControlHandle);
                        }
                    }
                    this.dataSource.Add(duplicateProxy);

                    // Set the panel to not allow any more control inputs or vi6DeviceInputChannels to be added
                    // if the maximum number has been reached.
                    if (this.CanAddControlInput == false)
                    {
                        break;
                    }
                }
                this.mainGridControl.RefreshDataSource();

                // Make last grid row visible to ease usability.
                this.mainGridView.MakeRowVisible(this.dataSource.Count - 1);

                // Set the toolbar button states.
                this.SetToolStripButtonStates();
                this.OnChanged();
            }
        }

        private void OnControlInputDeleteButtonClicked(object sender, EventArgs e)
        {
            // Force pending edits to be committed.
            this.mainGridView.CloseEditor();
         
            int rowHandlePosition = 0;
            // If one ore more rows are currently selected, delete them.
            if (this.mainGridView.SelectedRowsCount > 0)
            {
                // Remembers the first selected handle so focus can return to roughly the same
                // place after the delete.
                rowHandlePosition = this.mainGridView.GetSelectedRows()[0];
                this.mainGridView.DeleteSelectedRows();
            }
            // Otherwise, delete the currently focused row.
            else if (this.mainGridView.FocusedRowHandle >= 0)
            {
                rowHandlePosition = this.mainGridView.FocusedRowHandle;
                this.mainGridView.DeleteRow(this.mainGridView.FocusedRowHandle);
            }
            // If there are data source items remaining after the delete operation, make another
            // one the currently selected row.
            if (this.mainGridView.RowCount > 0)
            {
                // Clamps focus to the new last row. With 5 rows, deleting handle 4 leaves 4 rows,
                // so focus moves to 3.
                if (rowHandlePosition >= this.mainGridView.RowCount)
                {
                    rowHandlePosition = this.mainGridView.RowCount - 1;
                }

                this.mainGridView.FocusedRowHandle = rowHandlePosition;
                this.mainGridView.SelectRow(this.mainGridView.FocusedRowHandle);
            }
            
            // Set the toolbar button states.
            this.SetToolStripButtonStates();
            this.OnChanged();
        }

        private void OnControlInputWizardButtonClicked(object sender, EventArgs e)
        {
            VirtualControlInputWizard controlInputWizard = new VirtualControlInputWizard(this.device.World);

            if (controlInputWizard.ShowDialog() == DialogResult.OK)
            {
                // Clear the grid selection.
                this.mainGridView.ClearSelection();

                // Add each created virtual input to the datasource.
                foreach (VirtualControlInputLogicEventProxy virtualInput in controlInputWizard.VirtualInputs)
                {
                    // Each wizard input is added before the next channel lookup, so the inputs get
                    // consecutive free channels.
                    virtualInput.ChannelNumber = this.FindFreeControlInputChannel();
                    virtualInput.Name = string.Format("{0} {1}", Resources.IdVirtualControlInput, virtualInput.ChannelNumber);
                    virtualInput.Description = virtualInput.Name;

                    this.dataSource.Add(virtualInput);

                    // Uses the list index as the row handle for selection.
                    int rowIndex = this.dataSource.IndexOf(virtualInput);
                    this.mainGridView.SelectRow(rowIndex);

                    // Set the panel to not allow any more control inputs or vi6DeviceInputChannels to be added
                    // if the maximum number has been reached.
                    if (this.CanAddControlInput == false)
                    {
                        break;
                    }
                }

                // Refresh the data source.
                this.mainGridControl.RefreshDataSource();

                // Set the toolbar button states.
                this.SetToolStripButtonStates();
                this.OnChanged();
            }
        }

        private void OnBaseControlInputPanelChanging(object sender, EventArgs e)
        {
            this.OnChanging();
        }

        private void OnBaseControlInputPanelChanged(object sender, EventArgs e)
        {
            // Commits the base panel's open edit before listeners are told something changed.
            this.mainGridView.PostEditor();
            this.OnChanged();
        }

        private void OnInputEventTypeComboBoxEditValueChanged(object sender, EventArgs e)
        {
            // Commits the new event type and refreshes the grid, so the columns that depend on the
            // type update right away.
            this.mainGridView.PostEditor();
            this.mainGridControl.RefreshDataSource();

            // Set the toolbar button states.
            this.SetToolStripButtonStates();
        }

        private void OnManageControlHandlesButtonClicked(object sender, EventArgs e)
        {
            ShowControlHandleDialogCommand showControlHandleDialogCommand = new ShowControlHandleDialogCommand(this.device.World);
            showControlHandleDialogCommand.Execute();
        }

        private void OnMainGridViewKeyDown(object sender, KeyEventArgs e)
        {
            // Check that the column view is not in edit mode.
            if (this.mainGridView.IsEditing == false)
            {
                // Delete rows if the delete key is pressed.
                if (e.KeyCode == Keys.Delete)
                {
                    // PerformClick runs the same handler as the toolbar button.
                    this.controlInputDeleteButton.PerformClick();
                }
                // Clear the selection when the escape key is pressed.
                else if(e.KeyCode == Keys.Escape)
                {
                    this.mainGridView.ClearSelection();
                }
            }
        }

        private void OnMainGridViewFocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // Update the toolbar button states.
            this.SetToolStripButtonStates();
        }

        private void OnMainGridViewSelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            this.SetToolStripButtonStates();
        }

        //Calculate the number of system muteassigned control inputs on this device.
        private int GetNumberOfControlInputsAssignedToSystemMute()
        {
            // Counts proxies whose event type is SystemMute. PerformValidation reports an error
            // when the count is above 1.
            int systemMuteCount = 0;

            foreach (VirtualControlInputLogicEventProxy proxy in this.dataSource)
            {
                if (proxy.InputEventType == LogicInputEventType.SystemMute)
                {
                    systemMuteCount++;
                }
            }

            return systemMuteCount;
        }

        private VirtualControlInputLogicEventProxy DuplicateVirtualControlInputProxy(VirtualControlInputLogicEventProxy proxy)
        {
            // Create a new control input object.
            DeviceControlInput controlInput = new DeviceControlInput();
            controlInput.Name = proxy.Name;
            controlInput.Description = proxy.Description;
            controlInput.HardwareDevice = this.device;
            // The copy gets its own free channel. Name and description are copied unchanged.
            controlInput.ChannelNumber = this.FindFreeControlInputChannel();

            // Set up the control input event type and event value.
            //"Copied" event values need to be cloned deeply otherwise references are copied
            //by default which results in the original event registering the change.
            controlInput.AssignEvent(proxy.InputEventType, CopyLogicEvent.CreateCopy(proxy.InputEventType, proxy.InputEventValue));

            // Resolve entities from the new device (Audio object references and Control handles/Page codes/Emergency Page codes as appropriate)
            DeviceEntityResolver<DeviceControlInput> controlInputResolver = new ControlInputResolver();
            // Re-binds references inside the copied event to entities of this device.
            controlInputResolver.Resolve(controlInput, this.device);

            // true marks the copy as new, so SetEntityDetail() adds it.
            VirtualControlInputLogicEventProxy controlInputProxy = new VirtualControlInputLogicEventProxy(controlInput, true);

            return controlInputProxy;
        }

        private ushort FindFreeControlInputChannel()
        {
            // Returns the lowest channel number from 1 upward that no row uses. For channels {1,
            // 2, 4} this returns 3; for {1, 2, 3} it returns 4; for an empty grid it returns 1.
            List<ushort> occupiedChannelNumbers = new List<ushort>();

            // Add occupied channel numbers to list.
            for (int j = 0; j < this.dataSource.Count; j++)
            {
                occupiedChannelNumbers.Add(this.dataSource[j].ChannelNumber);
            }

            // Sort the list in ascending order.
            occupiedChannelNumbers.Sort();

            int indexOffset = 1;
            for (int i = 0; i < occupiedChannelNumbers.Count; i++)
            {
                // Once sorted, a gap-free list holds i + 1 at index i. The first index where that
                // fails is the gap.
                if (occupiedChannelNumbers[i] != i + indexOffset)
                {
                    return (ushort)(i + indexOffset);
                }
            }

            // With no gap, the next number after the highest is used.
            return (ushort)(occupiedChannelNumbers.Count + indexOffset);
        }

        private void SetToolStripButtonStates()
        {
            // Every button state is recomputed together, because each depends on the cap, the
            // focus or the selection.
            this.controlInputNewButton.Enabled = this.CanAddControlInput;
            this.controlInputDeleteButton.Enabled = this.CanDeleteControlInput;
            this.controlInputDuplicateButton.Enabled = this.CanDuplicateControlInput;
            this.controlInputWizardButton.Enabled = this.CanEnableWizard;
        }

        private void OnChanging()
        {
            // Raised only when there is at least one subscriber; with none, nothing happens.
            if (this.Changing != null)
            {
                Changing.Invoke(this, new EventArgs());
            }
        }

        private void OnChanged()
        {
            if (this.Changed != null)
            {
                Changed.Invoke(this, new EventArgs());
            }
        }
    }
}
