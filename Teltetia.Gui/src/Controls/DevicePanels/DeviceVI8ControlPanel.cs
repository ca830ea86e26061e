using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Commands;
using Teltetia.Gui.Config;
using DevExpress.Skins;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Repository;
using Teltetia.Resource;

namespace Teltetia.Gui.Controls.DevicePanels
{
    /// <summary>
    /// Form lists input and output properties specific to the VI8
    /// </summary>
    public partial class DeviceVI8ControlPanel : UserControl
    {
        private ControlInputOutputController controlInputOutputController;
        private VI8 device;
        private bool statusMonitoring;
        private const int controlInput9RowIndex = 8;
        private Color disabledTextForeColor;
        private Color disabledControlBackColor;
        private List<DeviceAudioInputChannel> inputChannels;
        private ControlOutputTypeItem monitoredActiveLow;
        private VI8SODaisyChainingConfiguraton soDaisyChainingConfiguration;
        private VI8SIDaisyChainingConfiguraton siDaisyChainingConfiguration;

        /// <summary>
        /// Event firing when changes are made
        /// </summary>
        public event EventHandler Changing;

        /// <summary>
        /// Constructor
        /// </summary>
        public DeviceVI8ControlPanel()
        {
            InitializeComponent();
            monitoredActiveLow = new ControlOutputTypeItem(ControlOutputActionType.MonitoredStaticLow);
            // The disabled colours are taken from the current skin, so greyed cells match the look
            // of disabled editors.
            Skin skin = CommonSkins.GetSkin(deviceControlInputPanel.GridView.GridControl.LookAndFeel);
            this.disabledTextForeColor = skin.Colors.GetColor(CommonColors.DisabledText);
            this.disabledControlBackColor = skin.Colors.GetColor(CommonColors.DisabledControl);
        }

        private void OnManageControlHandleButtonClick(object sender, EventArgs e)
        {
            // The dialog works on the device's World, so SetFormDetail must have run before the
            // button is used.
            new ShowControlHandleDialogCommand(device.World).Execute();
        }

        private void OnChanging(object sender, EventArgs e)
        {
            if (Changing != null)
                Changing(this, e);
        }



        /// <summary>
        /// When Input Channel is changed, only reset SignalPresent Input Nodes to no event selected and no event value
        /// These are logic events, not buffered and cannot be reverted.
        /// Then refresh all rows in the Control Input Grid View 
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">eventargs</param>
        public void OnInputChannelChanged(object sender, EventArgs e)
        {
            // Control input rows map one to one by index onto input channels. This assumes
            // ControlInputs has at least inputChannels.Count entries.
            for (int i = 0; i < inputChannels.Count; i++)
            {
                // Channels whose source type is EmergencyPagingMicAGC never take their control
                // input, so only a leftover SignalPresent event is cleared there.
                if (inputChannels[i].SourceType != InputChannelSourceTypes.EmergencyPagingMicAGC)
                {
                    if (inputChannels[i].SignalPresent == SignalPresentMode.ControlInput)
                    {
                        ResetControlInputLogicEvent(i);
                    }
                    // When signal presence comes back on, the event saved when it went off is put
                    // back, but only if one was saved.
                    if (inputChannels[i].SignalPresent == SignalPresentMode.Vox &&
                        deviceControlInputPanel.BufferedInputLogicTypeSettings[i] != LogicInputEventType.None)
                    {
                        deviceControlInputPanel.UnBufferEventData(i);
                    }
                }
                else
                {
                    if (deviceControlInputPanel.ControlInputs[i].InputEventType == LogicInputEventType.SignalPresent)
                    {
                        ResetControlInputLogicEvent(i);
                    }
                }

            }
            // Every row is refreshed because display text and cell colours are worked out per row
            // from the channel state at draw time.
            for (int i = 0; i < deviceControlInputPanel.GridView.RowCount; i++)
            {
                deviceControlInputPanel.GridView.RefreshRow(i);
            }
        }

        /// <summary>
        /// Set the Event Type logic column value to Status Monitoring if the user has enabled Status Monitoring
        /// Set the other columns display text to empty string
        /// </summary>
        private void OnControlInputGridViewCustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            // Set SI text in ID column
            if (e.Column == deviceControlInputPanel.IdColumn && e.ListSourceRowIndex == this.StatusInIndex)
            {
                e.DisplayText = this.StatusInText;
            }

            // The Logic Event Type cell keeps a label saying why it is locked. The other locked
            // cells show nothing.
            if (IsControlInputDisable(e.RowHandle, e.Column)) // row is control input of inputchannel preset or in status monitoring
            {
                if (e.Column == deviceControlInputPanel.LogicEventTypeColumn)
                {
                    // Row 8 can only be disabled here through status monitoring, so it gets the
                    // status monitoring label. Rows mapped to a channel get the signal-present
                    // label.
                    if (e.RowHandle != controlInput9RowIndex)
                    {
                        e.DisplayText = Resources.IdSignalPresent;
                    }
                    else
                    {
                        e.DisplayText = Resources.IdStatusMonitoring;
                    }
                }
                else
                {
                    e.DisplayText = string.Empty;
                }
            }
        }

        /// <summary>
        /// Make the apperance of Unavailable Cells Grey
        /// </summary>
        private void OnControlInputGridViewCustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            SetCellAppearance(e);
        }

        /// <summary>
        /// Make uneditable for certain cells
        /// </summary>
        private void OnControlInputGridViewShowingEditor(object sender, CancelEventArgs e)
        {
            // When event type or value is locked, this stops the editor from opening. ApplyChanges
            // sorts out any conflicting values later.
            if (deviceControlInputPanel.GridView.FocusedColumn == deviceControlInputPanel.LogicEventTypeColumn ||
                deviceControlInputPanel.GridView.FocusedColumn == deviceControlInputPanel.LogicEventValueColumn)
            {
                // Logic event typecolumn cannot be value changed when control input is used for status monitoring.
                // If user sets invalid settings with InputChannels, apply changes will performSetSensible, which will
                // change the logic to an appropriate logic setting.
                e.Cancel = IsControlInputDisable(deviceControlInputPanel.GridView.FocusedRowHandle);
            }
            else if (deviceControlInputPanel.GridView.FocusedRowHandle == controlInput9RowIndex) // SI
            {
                // Logic Level and Active State settings are greyed out when in Status Monitoring
                if (deviceControlInputPanel.GridView.FocusedColumn == deviceControlInputPanel.LogicLevelColumn ||
                    deviceControlInputPanel.GridView.FocusedColumn == deviceControlInputPanel.ActiveStateColumn)
                {
                    // On the Status In row, Logic Level and Active State stay locked while
                    // the row is used for status monitoring.
                    e.Cancel = ControlInputUsedInStatusMonitoring(controlInput9RowIndex);
                }
            }
        }

        /// <summary>
        /// Buffer the vi8 control input data (event type and event value)
        /// </summary>
        private void OnControlInputGridViewCellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (e.Column == deviceControlInputPanel.LogicEventTypeColumn ||
                e.Column == deviceControlInputPanel.LogicEventValueColumn)
            {
                // Every type or value edit is copied to the buffer, so a later reset can restore
                // the user's last choice.
                deviceControlInputPanel.BufferEventData(e.RowHandle);
            }
        }

        /// <summary>
        /// Event handle to a cell value changed closure
        /// </summary>
        private void OnControlOutputGridViewCellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (e.Column == deviceControlOutputPanel.LogicEventTypeColumn
                || e.Column == deviceControlOutputPanel.LogicEventValueColumn)
            {
                deviceControlOutputPanel.BufferEventData(e.RowHandle);
            }

            // The range check relies on the Monitored event types being consecutive in
            // LogicOutputEventType, from MonitoredActiveOnly to MonitoredNeonFlicker. Any of them
            // forces the active state to Pulsing.
            if (e.Column == deviceControlOutputPanel.LogicEventTypeColumn
                && (LogicOutputEventType)e.Value >= LogicOutputEventType.MonitoredActiveOnly
                && (LogicOutputEventType)e.Value <= LogicOutputEventType.MonitoredNeonFlicker)
            {
                var newControlOutputActionType = new ControlOutputTypeItem(ControlOutputActionType.PulseHigh);
                deviceControlOutputPanel.GridView.SetRowCellValue(e.RowHandle, deviceControlOutputPanel.ActiveStateColumn, newControlOutputActionType);
            }
        }

        /// <summary>
        /// Resetting Output Event Type ComboBox Items since probablility that
        /// rows are not editable.
        /// </summary>
        private void OnOutputEventTypeComboBoxQueryPopUp(object sender, CancelEventArgs e)
        {
            ComboBoxEdit eventTypeComboBox = sender as ComboBoxEdit;

            // The list is rebuilt on every popup because the allowed items depend on the focused
            // row.
            eventTypeComboBox.Properties.Items.Clear();

            // The six base items are always shown. Other rows also get the four Monitored items,
            // so the list shows 10 rows.
            var dropDownRows = 6; // initial number because not show MonitoredXXX Event

            // Show all Event Types except MonitoredXXX if Gridview Row is StatusOut.
            eventTypeComboBox.Properties.Items.Add(new EnumComboBoxItem<LogicOutputEventType>(LogicOutputEventType.None));
            eventTypeComboBox.Properties.Items.Add(new EnumComboBoxItem<LogicOutputEventType>(LogicOutputEventType.VolumeUp));
            eventTypeComboBox.Properties.Items.Add(new EnumComboBoxItem<LogicOutputEventType>(LogicOutputEventType.VolumeDown));
            eventTypeComboBox.Properties.Items.Add(new EnumComboBoxItem<LogicOutputEventType>(LogicOutputEventType.Fader));
            eventTypeComboBox.Properties.Items.Add(new EnumComboBoxItem<LogicOutputEventType>(LogicOutputEventType.SpecificScene));
            eventTypeComboBox.Properties.Items.Add(new EnumComboBoxItem<LogicOutputEventType>(LogicOutputEventType.Scene));

            // The Status Out row is not offered the Monitored event types.
            if (deviceControlOutputPanel.GridView.FocusedRowHandle != StatusOutIndex)
            {
                eventTypeComboBox.Properties.Items.Add(new EnumComboBoxItem<LogicOutputEventType>(LogicOutputEventType.MonitoredActiveOnly));
                eventTypeComboBox.Properties.Items.Add(new EnumComboBoxItem<LogicOutputEventType>(LogicOutputEventType.MonitoredProblemOnly));
                eventTypeComboBox.Properties.Items.Add(new EnumComboBoxItem<LogicOutputEventType>(LogicOutputEventType.MonitoredProblemFlicker));
                eventTypeComboBox.Properties.Items.Add(new EnumComboBoxItem<LogicOutputEventType>(LogicOutputEventType.MonitoredNeonFlicker));
                dropDownRows += 4;
            }

            deviceControlOutputPanel.OutputEventTypeComboBox.DropDownRows = dropDownRows;
        }

        /// <summary>
        /// Editting Output Event Type ComboBox Items after value typed
        /// </summary>
        private void OnOutputEventTypeComboBoxEditValueChanging(object sender, ChangingEventArgs e)
        {
            var focusedRowHandle = deviceControlOutputPanel.GridView.FocusedRowHandle;

            // The proxy is updated while the edit is still in progress, so the Active State cell
            // greys or ungreys at once, before the value is committed.
            if (focusedRowHandle < deviceControlOutputPanel.ControlOutputs.Count)
            {
                LogicOutputEventType newEventType = (LogicOutputEventType)e.NewValue;
                deviceControlOutputPanel.ControlOutputs[focusedRowHandle].OutputEventType = newEventType;

                deviceControlOutputPanel.GridView.RefreshRowCell(focusedRowHandle, deviceControlOutputPanel.ActiveStateColumn);
            }
        }

        /// <summary>
        /// Set Monitored Low to Active state if control out is used for status monitoring
        /// Set control output to non monitored active state if it was monitored active state
        /// </summary>
        private void OnOutputActiveStateComboBoxQueryPopUp(object sender, CancelEventArgs e)
        {
            ComboBoxEdit activeStateComboBox = sender as ComboBoxEdit;

            // The item is removed first so repeated popups never add it twice. Only the Status Out
            // row offers Monitored Active Low.
            if (activeStateComboBox.Properties.Items.Contains(monitoredActiveLow))
            {
                activeStateComboBox.Properties.Items.Remove(monitoredActiveLow);
            }

            if (deviceControlOutputPanel.GridView.FocusedRowHandle == StatusOutIndex)
            {
                activeStateComboBox.Properties.Items.Add(monitoredActiveLow);
            }
        }

        /// <summary>
        /// Make the apperance of Unavailable Cells Grey
        /// </summary>
        private void OnControlOutputGridViewCustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            SetCellAppearance(e);
        }

        /// <summary>
        /// Prevent Cell Editor from appearing on certain Cells
        /// </summary>
        private void ControlOutputGridViewShowingEditor(object sender, CancelEventArgs e)
        {
            // While monitoring is on, the Status Out row locks event type, value, pulse time and
            // active state. Its display text is blanked to match.
            if (ControlOutputUsedInStatusMonitoring(deviceControlOutputPanel.GridView.FocusedRowHandle)) // row is control output used for status monitoring 
            {
                if (deviceControlOutputPanel.GridView.FocusedColumn == deviceControlOutputPanel.LogicEventTypeColumn ||
                    deviceControlOutputPanel.GridView.FocusedColumn == deviceControlOutputPanel.LogicEventValueColumn ||
                    deviceControlOutputPanel.GridView.FocusedColumn == deviceControlOutputPanel.PulseTimeColumn ||
                    deviceControlOutputPanel.GridView.FocusedColumn == deviceControlOutputPanel.ActiveStateColumn)
                {
                    // Disable editing logic event type, event value, pulse time and active state cells if used for status monitoring 
                    e.Cancel = true;
                }
            }
            else if (deviceControlOutputPanel.GridView.FocusedColumn == deviceControlOutputPanel.ActiveStateColumn)
            {
                // The cell value is cast to LogicOutputEventType. This expects the event type
                // column to hold that enum.
                var eventType = (LogicOutputEventType)deviceControlOutputPanel.GridView.GetRowCellValue(deviceControlOutputPanel.GridView.FocusedRowHandle, deviceControlOutputPanel.LogicEventTypeColumn);
                if (eventType >= LogicOutputEventType.MonitoredActiveOnly
                    && eventType <= LogicOutputEventType.MonitoredNeonFlicker)
                {
                    e.Cancel = true;  // Cannot edit active state cell if logic event type is Monitored XXXX
                }
            }

        }

        /// <summary>
        /// Set output cell display text to empty text if it is not first row and SO is used for Status Monitoring.
        /// </summary>
        private void OnControlOutputGridViewCustomColumnDisplayText(Object sender, CustomColumnDisplayTextEventArgs e)
        {
            if (e.Column == deviceControlOutputPanel.IdColumn)
            {
                // ListSourceRowIndex is used here, so the "SO" label is placed by data row.
                if (e.ListSourceRowIndex == StatusOutIndex)
                {
                    e.DisplayText = this.StatusOutText;
                }
            }
            else if (ControlOutputUsedInStatusMonitoring(e.RowHandle)) // row is control output used for status monitoring
            {
                if (e.Column == deviceControlOutputPanel.LogicEventTypeColumn)
                {
                    e.DisplayText = Resources.IdStatusMonitoring;
                }
                else if (e.Column == deviceControlOutputPanel.LogicEventValueColumn
                    || e.Column == deviceControlOutputPanel.PulseTimeColumn
                    || e.Column == deviceControlOutputPanel.ActiveStateColumn)
                {
                    e.DisplayText = string.Empty;
                }
            }
        }
        /// <summary>
        /// Stores the VI8 reference in field. Stores device.ControlInputs in a row for each control input.
        /// </summary>
        /// <param name="vi8">The VI8</param>
        public void SetFormDetail(VI8 vi8)
        {
            // The controller is created here, so SetFormDetail must run before AddEventHandlers
            // and RemoveEventHandlers, which call into it.
            device = vi8;
            controlInputOutputController = new ControlInputOutputController(vi8.GetDeviceTypeId(), vi8.World, deviceControlInputPanel, deviceControlOutputPanel);

            deviceControlInputPanel.Entity = vi8;

            // One proxy is made per device control input, in device order, so a grid row index, a
            // proxy index and a buffer index all name the same input.
            List<DigitalControlInputLogicEventProxy> controlInputProxies = new List<DigitalControlInputLogicEventProxy>();

            foreach (var controlInput in vi8.ControlInputs)
            {
                DigitalControlInputLogicEventProxy proxy = new DigitalControlInputLogicEventProxy(controlInput);
                controlInputProxies.Add(proxy);
                // SignalPresent is buffered as None because it is not a choice of its own to
                // restore: it only follows from the matching input channel's signal-presence mode.
                if (controlInput.LogicEventType == LogicInputEventType.None
                || controlInput.LogicEventType == LogicInputEventType.SignalPresent)
                {
                    deviceControlInputPanel.BufferedInputLogicEventSettings.Add(new UnassignedLogicEvent());
                    deviceControlInputPanel.BufferedInputLogicTypeSettings.Add(LogicInputEventType.None);
                }
                else
                {
                    deviceControlInputPanel.BufferedInputLogicEventSettings.Add(controlInput.LogicEvent);
                    deviceControlInputPanel.BufferedInputLogicTypeSettings.Add(controlInput.LogicEventType);
                }
            }
            deviceControlInputPanel.SetControlDetail(vi8, controlInputProxies);

            // Input channel i drives control input row i. Rows whose channel has signal presence
            // set to NotPresent start cleared, and their earlier event is kept in the buffer.
            for (int i = 0; i < vi8.InputChannels.Count; i++)
            {
                if (vi8.InputChannels[i].SourceType != InputChannelSourceTypes.EmergencyPagingMicAGC &&
                    vi8.InputChannels[i].SignalPresent == SignalPresentMode.ControlInput)
                {
                    ResetControlInputLogicEvent(i);
                }
            }

            foreach (var controlOutput in vi8.ControlOutputs)
            {
                // The output buffers are filled before SetControlDetail, and before the Status Out
                // row is overwritten below, so indexes line up with vi8.ControlOutputs.
                if (controlOutput.LogicEventType == LogicOutputEventType.None)
                {
                    deviceControlOutputPanel.BufferedOutputLogicEventSettings.Add(new UnassignedLogicEvent());
                    deviceControlOutputPanel.BufferedOutputLogicTypeSettings.Add(LogicOutputEventType.None);
                }
                else
                {
                    deviceControlOutputPanel.BufferedOutputLogicEventSettings.Add(controlOutput.LogicEvent);
                    deviceControlOutputPanel.BufferedOutputLogicTypeSettings.Add(controlOutput.LogicEventType);
                }
            }
            deviceControlOutputPanel.SetControlDetail(vi8, vi8.ControlOutputs);

            // The Status Out row has no event of its own to restore while monitoring is on, so its
            // buffer entry holds an unassigned event.
            if (ControlOutputUsedInStatusMonitoring(StatusOutIndex))
            {
                deviceControlOutputPanel.BufferedOutputLogicEventSettings[StatusOutIndex] = new UnassignedLogicEvent();
                deviceControlOutputPanel.BufferedOutputLogicTypeSettings[StatusOutIndex] = LogicOutputEventType.None;
            }

            // The daisy chaining settings must be stored before StatusMonitoring is set, because
            // its setter reads siDaisyChainingConfiguration through
            // ControlInputUsedInStatusMonitoring.
            siDaisyChainingConfiguration = vi8.SIDaisyChainingConfiguration;
            soDaisyChainingConfiguration = vi8.SODaisyChainingConfiguration;
            // This is done last on purpose: the setter reads and resets the buffers and proxies
            // filled above.
            StatusMonitoring = vi8.StatusMonitoringEnabled;
        }

        /// <summary>
        /// Calls the ApplyChanges method on the ControlInputs and Control Outputs grids.
        /// </summary>
        /// <param name="vi8">The vi8</param>
        public void ApplyChanges(VI8 vi8)
        {
            // For a row shown as SignalPresent whose channel now has signal presence on, the
            // buffered event is restored. If none was buffered, the row is cleared.
            for (int i = 0; i < inputChannels.Count; i++)
            {
                if (deviceControlInputPanel.ControlInputs[i].InputEventType == LogicInputEventType.SignalPresent
                    && inputChannels[i].SourceType != InputChannelSourceTypes.EmergencyPagingMicAGC
                    && inputChannels[i].SignalPresent == SignalPresentMode.Vox)
                {
                    if (deviceControlInputPanel.BufferedInputLogicTypeSettings[i] != LogicInputEventType.None)
                    {
                        deviceControlInputPanel.UnBufferEventData(i);
                    }
                    else
                    {
                        deviceControlInputPanel.ControlInputs[i].InputEventType = LogicInputEventType.None;
                        deviceControlInputPanel.ControlInputs[i].InputEventValue = new UnassignedLogicEvent();
                    }
                }
            }

            // The Status Out row is saved with no event while it is used for monitoring.
            if (ControlOutputUsedInStatusMonitoring(StatusOutIndex))
            {
                deviceControlOutputPanel.ControlOutputs[StatusOutIndex].OutputEventType = LogicOutputEventType.None;
                deviceControlOutputPanel.ControlOutputs[StatusOutIndex].OutputEventValue = new UnassignedLogicEvent();
            }

            // Pending values are written to the proxies before either panel's ApplyChanges copies
            // them to the device.
            deviceControlOutputPanel.ApplyChanges(vi8, vi8.ControlOutputs);

            deviceControlInputPanel.ApplyChanges();
        }

        /// <summary>
        /// Add the event handlers for the events needed for a single formdetail on the grid controls.
        /// </summary>
        public void AddEventHandlers()
        {
            deviceControlInputPanel.Changing += OnChanging;
            deviceControlInputPanel.GridView.CustomDrawCell += OnControlInputGridViewCustomDrawCell;
            deviceControlInputPanel.GridView.ShowingEditor += OnControlInputGridViewShowingEditor;
            deviceControlInputPanel.GridView.CustomColumnDisplayText += OnControlInputGridViewCustomColumnDisplayText;
            deviceControlInputPanel.GridView.CellValueChanged += OnControlInputGridViewCellValueChanged;

            deviceControlOutputPanel.AfterModified += OnChanging;
            deviceControlOutputPanel.GridView.CustomDrawCell += OnControlOutputGridViewCustomDrawCell;
            deviceControlOutputPanel.GridView.ShowingEditor += ControlOutputGridViewShowingEditor;
            deviceControlOutputPanel.GridView.CustomColumnDisplayText += OnControlOutputGridViewCustomColumnDisplayText;
            deviceControlOutputPanel.OutputEventTypeComboBox.QueryPopUp += OnOutputEventTypeComboBoxQueryPopUp;
            deviceControlOutputPanel.OutputEventTypeComboBox.EditValueChanging += OnOutputEventTypeComboBoxEditValueChanging;
            deviceControlOutputPanel.GridView.CellValueChanged += OnControlOutputGridViewCellValueChanged;
            deviceControlOutputPanel.ActiveStateComboBox.QueryPopUp += OnOutputActiveStateComboBoxQueryPopUp;

            controlInputOutputController.AttachStaticEventHandlers();
        }

        /// <summary>
        /// Remove the event handlers for the events needed for a single formdetail on the grid controls.
        /// </summary>
        public void RemoveEventHandlers()
        {
            // Handlers added in AddEventHandlers to GridView and the combo boxes are not removed
            // one by one here. They rely on the panels' own release methods.
            deviceControlInputPanel.RemoveEventHandlers();
            deviceControlOutputPanel.ReleaseEventHandlers();

            deviceControlInputPanel.Changing -= OnChanging;
            deviceControlOutputPanel.AfterModified -= OnChanging;

            controlInputOutputController.ReleaseStaticEventHandlers();
        }

        /// <summary>
        /// Performs collecting the control validation errors from the basecontroller and also validation control input and output.
        /// </summary>
        /// <returns>The list of controlvalidation.</returns>
        public List<ValidationMessage> ValidateFormDetails()
        {
            // Every input whose channel is not EmergencyPagingMicAGC and has signal presence set
            // to ControlInput is set to SignalPresent with an unassigned value before validation
            // runs. This changes the proxies themselves, not a copy.
            for (int i = 0; i < inputChannels.Count; i++)
            {
                if (inputChannels[i].SourceType != InputChannelSourceTypes.EmergencyPagingMicAGC
                    && inputChannels[i].SignalPresent == SignalPresentMode.ControlInput)
                {
                    deviceControlInputPanel.ControlInputs[i].InputEventType = LogicInputEventType.SignalPresent;
                    deviceControlInputPanel.ControlInputs[i].InputEventValue = new UnassignedLogicEvent();
                }
            }

            List<ValidationMessage> validationMessages = deviceControlInputPanel.PerformValidation(device);

            // -- Validate loadups and status references    ---------------------
            for (int i = 0; i < deviceControlOutputPanel.ControlOutputs.Count; i++)
            {
                Zone zone = null;
                EmergencyZone emergencyZone = null;

                // Only a paging activity event can point to an output channel. A zone and
                // emergency zone are passed on only when that channel is found. Otherwise both
                // stay null.
                PagingActivityLogicEvent pagingActivity = deviceControlOutputPanel.GetLogicEvent(i) as PagingActivityLogicEvent;
                if (pagingActivity != null)
                {
                    DeviceAudioOutputChannel deviceAudioOutputChannel = pagingActivity.GetDeviceAudioOutputChannel(device.World);
                    if (deviceAudioOutputChannel != null)
                    {
                        zone = deviceAudioOutputChannel.Zone;
                        emergencyZone = deviceAudioOutputChannel.EmergencyZone;
                    }
                }

                // The output number passed to the validator is one-based. Row 0 is reported as
                // output 1.
                ValidationRuleControlOutput.ValidateControlOutput(device, deviceControlOutputPanel.GetLogicEvent(i), zone, emergencyZone, validationMessages,
                    i + 1, deviceControlOutputPanel.ControlOutputs[i].Name, false, Teltetia.BusinessLayer.Project.Universe.EmergencyPriorityThreshold, true);
            }

            return validationMessages;
        }

        /// <summary>
        /// Set the apprance of Unavailable Cells,
        /// </summary>
        private void SetCellAppearance(RowCellCustomDrawEventArgs e)
        {
            bool cellEnable = true;
            if (e.Column != null)
            {
                // One method serves both grids. The column tells which grid the cell belongs to.
                if (deviceControlInputPanel.GridView.Columns.Contains(e.Column))
                {
                    if (IsControlInputDisable(e.RowHandle, e.Column)) // row is control input of inputchannel preset or in status monitoring
                    {
                        e.Appearance.ForeColor = disabledTextForeColor;
                        e.Appearance.BackColor = disabledControlBackColor;
                        cellEnable = false;
                    }
                }
                else if (ControlOutputUsedInStatusMonitoring(e.RowHandle)) // row is control output used for status monitoring 
                {
                    if (e.Column == deviceControlOutputPanel.LogicEventTypeColumn
                       || e.Column == deviceControlOutputPanel.PulseTimeColumn
                       || e.Column == deviceControlOutputPanel.ActiveStateColumn)
                    {
                        // Disable Status Monitoring rows from being edited
                        e.Appearance.ForeColor = disabledTextForeColor;
                        e.Appearance.BackColor = disabledControlBackColor;
                        cellEnable = false;
                    }
                }
                else if (e.Column == deviceControlOutputPanel.ActiveStateColumn)
                {
                    // Cannot edit active state cell if logic event type is Monitored XXXX
                    var eventType = (LogicOutputEventType)deviceControlOutputPanel.GridView.GetRowCellValue(e.RowHandle, deviceControlOutputPanel.LogicEventTypeColumn);
                    if (eventType >= LogicOutputEventType.MonitoredActiveOnly
                       && eventType <= LogicOutputEventType.MonitoredNeonFlicker)
                    {
                        e.Appearance.ForeColor = disabledTextForeColor;
                        e.Appearance.BackColor = disabledControlBackColor;
                        cellEnable = false;
                    }
                }
            }

            // The dropdown button is drawn disabled to match the grey colours. Cells that are not
            // combo boxes are left alone.
            ComboBoxViewInfo buttonEditViewInfo = ((GridCellInfo)e.Cell).ViewInfo as ComboBoxViewInfo;
            if (buttonEditViewInfo != null && buttonEditViewInfo.RightButtons.Count > 0)
            {
                buttonEditViewInfo.RightButtons[0].State = cellEnable ? ObjectState.Normal : ObjectState.Disabled;
            }
        }

        /// <summary>
        /// Reset Control Input Logic Event Type and Event Value.
        /// Buffers old data if logic eventtype was monitoring logic eventtype
        /// </summary>
        /// <param name="rowHandle">Grid view row handle</param>
        private void ResetControlInputLogicEvent(int rowHandle)
        {
            // Out-of-range handles, including negative special row handles, do nothing.
            if (rowHandle >= 0 && rowHandle < deviceControlInputPanel.ControlInputs.Count)
            {
                // Only a real user choice is buffered. None and SignalPresent would overwrite a
                // buffered value with nothing to restore.
                if (deviceControlInputPanel.ControlInputs[rowHandle].InputEventType != LogicInputEventType.None
                  && deviceControlInputPanel.ControlInputs[rowHandle].InputEventType != LogicInputEventType.SignalPresent)
                {
                    deviceControlInputPanel.BufferEventData(rowHandle);
                }
                deviceControlInputPanel.ControlInputs[rowHandle].InputEventType = LogicInputEventType.None;
                deviceControlInputPanel.ControlInputs[rowHandle].InputEventValue = new UnassignedLogicEvent();
            }
        }

        private bool IsControlInputDisable(int rowIndex, GridColumn column = null)
        {
            // Rows below inputChannels.Count are locked by their channel. Status monitoring is
            // only checked for rows past the channels.
            if (rowIndex < inputChannels.Count)
            {
                // A null column means "any column", as used by the editor check.
                if (column == null || column == deviceControlInputPanel.LogicEventTypeColumn)
                {
                    SignalPresentMode signalPresent = inputChannels[rowIndex].SignalPresent;
                    InputChannelSourceTypes sourceType = inputChannels[rowIndex].SourceType;
                    if (signalPresent == SignalPresentMode.ControlInput
                      && sourceType != InputChannelSourceTypes.EmergencyPagingMicAGC)
                    {
                        return true;
                    }
                }
            }
            else if (ControlInputUsedInStatusMonitoring(rowIndex))
            {
                if (column == null || column == deviceControlInputPanel.LogicLevelColumn || column == deviceControlInputPanel.ActiveStateColumn || column == deviceControlInputPanel.LogicEventTypeColumn)
                {
                    return true;
                }
            }

            return false;
        }

        private bool ControlInputUsedInStatusMonitoring(int rowIndex)
        {
            // Status In counts as monitored only when monitoring is on and the SI daisy chaining
            // setting is StatusMonitoring.
            if (rowIndex == controlInput9RowIndex
                && statusMonitoring
                && siDaisyChainingConfiguration == VI8SIDaisyChainingConfiguraton.SIConnectedToAnotherSO)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reset Control Output Logic Event Type and Event Value.
        /// Buffers old data if logic eventtype was monitoring logic eventtype
        /// </summary>
        /// <param name="rowHandle">Grid view row handle</param> 
        private void ResetControlOutputLogicEvent(int rowHandle)
        {
            if (rowHandle >= 0 && rowHandle < deviceControlOutputPanel.ControlOutputs.Count)
            {
                // A None type is not buffered, so a buffered choice is not replaced by an empty
                // one.
                if (deviceControlOutputPanel.ControlOutputs[rowHandle].OutputEventType != LogicOutputEventType.None)
                {
                    deviceControlOutputPanel.BufferEventData(rowHandle);
                }
                deviceControlOutputPanel.ControlOutputs[rowHandle].OutputEventType = LogicOutputEventType.None;
                deviceControlOutputPanel.ControlOutputs[rowHandle].OutputEventValue = new UnassignedLogicEvent();
            }
        }

        private bool ControlOutputUsedInStatusMonitoring(int rowIndex)
        {
            // Unlike Status In, Status Out depends only on the monitoring flag and not on the SO
            // daisy chaining setting.
            if (StatusOutIndex == rowIndex && statusMonitoring)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Gets the list of ControlInputs.
        /// </summary>
        /// <value>List of ControlInputs.</value>
        public List<DigitalControlInputLogicEventProxy> ControlInputs
        {
            get { return deviceControlInputPanel.ControlInputs; }
        }

        /// <summary>
        /// Set Control input and Control Output control panels whether or not VI8 is used for status monitoring
        /// </summary>
        public bool StatusMonitoring
        {
            get
            {
                return this.statusMonitoring;
            }
            set
            {
                // The field must be updated before the checks below, which read it.
                this.statusMonitoring = value;

                if (this.ControlInputUsedInStatusMonitoring(controlInput9RowIndex))
                {
                    ResetControlInputLogicEvent(controlInput9RowIndex);
                }
                else
                {
                    // The buffered values are copied first because ResetControlInputLogicEvent may
                    // buffer the row's current values, which would overwrite what is being
                    // restored.
                    LogicInputEventType eventType = LogicInputEventType.None;
                    LogicEventBase logicEvent = null;
                    // The Count check covers the setter running before SetFormDetail has filled
                    // the buffers. In that case the row is only reset.
                    if (deviceControlInputPanel.BufferedInputLogicTypeSettings.Count > controlInput9RowIndex)
                    {
                        eventType = deviceControlInputPanel.BufferedInputLogicTypeSettings[controlInput9RowIndex];
                        logicEvent = deviceControlInputPanel.BufferedInputLogicEventSettings[controlInput9RowIndex];
                    }

                    ResetControlInputLogicEvent(controlInput9RowIndex);

                    // Restore the Input Event Type and Value as this was not cleared by the buffer method in ResetControlInputLogicEvent
                    if (deviceControlInputPanel.BufferedInputLogicTypeSettings.Count > controlInput9RowIndex)
                    {
                        deviceControlInputPanel.ControlInputs[controlInput9RowIndex].InputEventType = eventType;
                        deviceControlInputPanel.ControlInputs[controlInput9RowIndex].InputEventValue = logicEvent;
                    }

                }

                if (ControlOutputUsedInStatusMonitoring(StatusOutIndex))
                {
                    ResetControlOutputLogicEvent(StatusOutIndex);
                }
                else
                {
                    // Same save, reset and restore order as the input row above, here for the
                    // Status Out row.
                    LogicOutputEventType eventType = LogicOutputEventType.None;
                    LogicEventBase logicEvent = null;
                    if (deviceControlOutputPanel.BufferedOutputLogicTypeSettings.Count > StatusOutIndex)
                    {
                        eventType = deviceControlOutputPanel.BufferedOutputLogicTypeSettings[StatusOutIndex];
                        logicEvent = deviceControlOutputPanel.BufferedOutputLogicEventSettings[StatusOutIndex];
                    }

                    ResetControlOutputLogicEvent(StatusOutIndex);

                    // Restore the Output Event Type and Value as this was not cleared by the buffer method in ResetControlOutputLogicEvent
                    if (deviceControlOutputPanel.BufferedOutputLogicTypeSettings.Count > StatusOutIndex)
                    {
                        deviceControlOutputPanel.ControlOutputs[StatusOutIndex].OutputEventType = eventType;
                        deviceControlOutputPanel.ControlOutputs[StatusOutIndex].OutputEventValue = logicEvent;
                    }
                }

                // Row 8 is the Status In row, the same index as controlInput9RowIndex and
                // StatusInIndex.
                deviceControlInputPanel.GridView.RefreshRow(8);
                deviceControlOutputPanel.GridView.RefreshRow(StatusOutIndex);
            }
        }

        /// <summary>
        /// Set Daisy Chain Configuration
        /// </summary>
        public VI8SODaisyChainingConfiguraton SODaisyChainingConfiguraton
        {
            set { soDaisyChainingConfiguration = value; }
        }

        /// <summary>
        /// Set Daisy Chain Configuration
        /// </summary>
        public VI8SIDaisyChainingConfiguraton SIDaisyChainingConfiguraton
        {
            set { siDaisyChainingConfiguration = value; }
        }

        /// <summary>
        /// Sets the list of vi8 input channels
        /// </summary>
        public List<DeviceAudioInputChannel> InputChannels
        {
            set
            {
                inputChannels = value;
            }
        }

        /// <summary>
        /// Gets the index of Status Out control output grid entry
        /// </summary>
        public int StatusOutIndex { get { return 4; } }

        public string StatusOutText { get { return "SO"; } }

        /// <summary>
        /// Gets the index of Status In control input grid entry
        /// </summary>
        public int StatusInIndex { get { return 8; } }

        public string StatusInText { get { return "SI"; } }
    }
}
