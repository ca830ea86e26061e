/*
 * Shows and edits a device's digital control inputs as grid rows, and adds emergency fault,
 * emergency zone alarm and emergency zone reset event types to those the base panel offers.
 * SetControlDetail fills a list that stays bound to the grid for the panel's lifetime. While the
 * user edits, the grid picks an editor for each cell: the event value editor follows the row's
 * event type, and the active-state list follows both the logic level and whether the event type
 * supports toggle. PerformValidation checks the rows, and ApplyChanges pushes each row into its
 * control input. Handlers subscribed in SetEventHandlers keep the rows and the buffered per-row
 * settings in step when emergency zones or messages change or are deleted, and RemoveEventHandlers
 * must undo them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Config;
using Teltetia.Resource;

namespace Teltetia.Gui.Controls.DevicePanels
{
    /// <summary>
    /// Grid panel for digital control inputs that adds the emergency event types, plus active-state
    /// editors that leave out toggle modes when the chosen event type cannot toggle.
    /// </summary>
    public class DeviceControlInputWithEmergencyPanel : BaseDeviceControlInputPanel
    {
        #region Private Members

        /// <summary>
        /// One list instance, bound to the grid in the constructor and never replaced.
        /// SetControlDetail clears and refills it, so the grid binding stays valid, and row indexes
        /// used by the buffer methods index into it.
        /// </summary>
        List<DigitalControlInputLogicEventProxy> dataSource;
        /// <summary>
        /// Popup editor for EmergencyZoneAlarm values; SetControlDetail gives it the device and its
        /// world before any row is edited.
        /// </summary>
        private RepositoryItemEmergencyZoneAlarmPopupEdit emergencyZoneAlarmPopupEdit;
        /// <summary>
        /// Active-state list for the HighRangeMonitored level when the event type does not support
        /// toggle; it holds only BistableActiveLow.
        /// </summary>
        private RepositoryItemComboBox monitoredLogicLevelActiveStateNoneToggleComboBox;
        /// <summary>
        /// Active-state list for the other logic levels when the event type does not support
        /// toggle; it holds BistableActiveLow and BistableActiveHigh.
        /// </summary>
        private RepositoryItemComboBox activeStateNoneToggleComboBox;
        #endregion Private Members

        public DeviceControlInputWithEmergencyPanel()
        {
            this.dataSource = new List<DigitalControlInputLogicEventProxy>();
            // Binding here, before any data arrives, means later changes to the list contents are
            // what the grid shows.
            this.mainGridControl.DataSource = this.dataSource;

            this.emergencyZoneAlarmPopupEdit = new RepositoryItemEmergencyZoneAlarmPopupEdit();

            this.monitoredLogicLevelActiveStateNoneToggleComboBox = new RepositoryItemComboBox();
            this.monitoredLogicLevelActiveStateNoneToggleComboBox.AutoHeight = false;
            this.monitoredLogicLevelActiveStateNoneToggleComboBox.Name = "monitoredLogicLevelActiveStateNoneToggleComboBox";
            // With the text editor disabled the user can only pick a listed item, so the cell
            // always holds one of the ControlInputTypeItem entries added in
            // PopulateControlWithCustomComboDataAndConfigureColumns.
            this.monitoredLogicLevelActiveStateNoneToggleComboBox.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.mainGridControl.RepositoryItems.Add(this.monitoredLogicLevelActiveStateNoneToggleComboBox);

            this.activeStateNoneToggleComboBox = new RepositoryItemComboBox();
            this.activeStateNoneToggleComboBox.AutoHeight = false;
            this.activeStateNoneToggleComboBox.Name = "activeStateNoneToggleComboBox";
            this.activeStateNoneToggleComboBox.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.mainGridControl.RepositoryItems.Add(this.activeStateNoneToggleComboBox);

        }

        /// <summary>
        /// Returns the list of control inputs.
        /// </summary>
        public List<DigitalControlInputLogicEventProxy> ControlInputs
        {
            // Returns the live bound list, not a copy, so index rowIndex here is the same row the
            // grid and the buffered settings use.
            get { return this.dataSource; }
        }

        /// <summary>
        /// Sets up the device control panel by arranging the user interface controls.
        /// </summary>
        protected override void LayoutControl()
        {
            base.LayoutControl();

            // The zone list is rebuilt every time the dropdown opens, so zones added to or removed
            // from the world since the last opening show up without other bookkeeping.
            this.emergencyZonesComboBox.QueryPopUp += OnEmergencyZonesComboBoxQueryPopUp;
            // Swaps the picked enum item for an EmergencyFaultLogicEvent before the grid stores
            // it, so the cell value has the same type as the other event values.
            this.emergencyFaultsComboBox.EditValueChanging += OnEmergencyFaultsComboBoxEditValueChanging;

            // A change of logic level may force the row's active state to a value valid for the
            // new level; see OnLogicLevelEditValueChanging.
            this.logicLevelComboBox.EditValueChanging += OnLogicLevelEditValueChanging;
        }



        /// <summary>
        /// Populate the main grid control combo box items.
        /// </summary>
        protected override void PopulateControlWithCustomComboDataAndConfigureColumns()
        {
            // The base fills its shared combos first; the lists below are then cleared and
            // refilled, so their contents here replace whatever the base put in.
            base.PopulateControlWithCustomComboDataAndConfigureColumns();

            this.emergencyFaultsComboBox.Items.Clear();
            this.emergencyFaultsComboBox.Items.AddRange(EnumComboBoxItem<EmergencyFaultTypes>.GetComboBoxArray());

            this.logicLevelComboBox.Items.Clear();
            // Four logic levels; the order added is the order shown in the dropdown.
            this.logicLevelComboBox.Items.Add(new DigitalControlInputLogicLevelTypeItem(DigitalControlInputThresholdLevels.HighRange));
            this.logicLevelComboBox.Items.Add(new DigitalControlInputLogicLevelTypeItem(DigitalControlInputThresholdLevels.ContactClosure));
            this.logicLevelComboBox.Items.Add(new DigitalControlInputLogicLevelTypeItem(DigitalControlInputThresholdLevels.HighRangeMonitored));
            this.logicLevelComboBox.Items.Add(new DigitalControlInputLogicLevelTypeItem(DigitalControlInputThresholdLevels.TTL));

            this.monitoredLogicLevelActiveStateComboBox.Items.Clear();
            // Monitored high range offers only active-low modes, bistable or toggle;
            // OnLogicLevelEditValueChanging and OnMainGridViewCustomRowCellEdit both rely on this
            // list.
            this.monitoredLogicLevelActiveStateComboBox.Items.Add(new ControlInputTypeItem(ControlInputModes.BistableActiveLow));
            this.monitoredLogicLevelActiveStateComboBox.Items.Add(new ControlInputTypeItem(ControlInputModes.ToggleActiveLow));

            // Item 0 of each none-toggle list is BistableActiveLow, which ConvertLogicEventType
            // uses as the fallback value.
            this.monitoredLogicLevelActiveStateNoneToggleComboBox.Items.Clear();
            this.monitoredLogicLevelActiveStateNoneToggleComboBox.Items.Add(new ControlInputTypeItem(ControlInputModes.BistableActiveLow));

            this.activeStateNoneToggleComboBox.Items.Clear();
            this.activeStateNoneToggleComboBox.Items.Add(new ControlInputTypeItem(ControlInputModes.BistableActiveLow));
            this.activeStateNoneToggleComboBox.Items.Add(new ControlInputTypeItem(ControlInputModes.BistableActiveHigh));


            this.inputEventTypeComboBox.Items.Clear();
            EnumComboBoxItem<LogicInputEventType> [] comboBoxItems = new EnumComboBoxItem<LogicInputEventType>[]
            {
                new EnumComboBoxItem<LogicInputEventType>(LogicInputEventType.None),
                new EnumComboBoxItem<LogicInputEventType>(LogicInputEventType.ControlHandle),
                new EnumComboBoxItem<LogicInputEventType>(LogicInputEventType.PageCode, Resources.IdPageCode),
                new EnumComboBoxItem<LogicInputEventType>(LogicInputEventType.UserInput),
                new EnumComboBoxItem<LogicInputEventType>(LogicInputEventType.SystemMute),
                new EnumComboBoxItem<LogicInputEventType>(LogicInputEventType.ZoneState),
                new EnumComboBoxItem<LogicInputEventType>(LogicInputEventType.EmergencyFault),
                new EnumComboBoxItem<LogicInputEventType>(LogicInputEventType.EmergencyZoneAlarm),
                new EnumComboBoxItem<LogicInputEventType>(LogicInputEventType.EmergencyZoneReset)

            };
            this.inputEventTypeComboBox.Items.AddRange(comboBoxItems);
            // Matching the row count to the item count shows all nine event types at once, with no
            // scrolling.
            this.inputEventTypeComboBox.DropDownRows = comboBoxItems.Length;


            // Threshold columns are hidden; this panel does not edit ThresholdLow or
            // ThresholdHigh.
            this.lowerThresholdGridColumn.Visible = false;
            this.upperThresholdGridColumn.Visible = false;
        }



        /// <summary>
        /// Override of this event to set emergencies
        /// </summary>
        protected override void SetEventHandlers()
        {
            // The three subscriptions here must mirror the three removals in RemoveEventHandlers;
            // a handler left attached keeps this panel referenced by the event source and still
            // reacting after the panel is gone.
            base.SetEventHandlers();
            ObserverService.EmergencyZoneDeleted += this.OnEmergencyZoneDeleted;
            ObserverService.EmergencyZoneUpdated += this.OnEmergencyZoneUpdated;

            ObserverService.EmergencyMessageDeleted += this.OnEmergencyMessageDeleted;

        }
    
        /// <summary>
        /// Unsubscribe from event handlers as this control goes out of scope.
        /// </summary>
        public override void RemoveEventHandlers()
        {
            // Removes exactly the handlers added in SetEventHandlers, in addition to whatever the
            // base removes.
            base.RemoveEventHandlers();
            ObserverService.EmergencyZoneDeleted -= this.OnEmergencyZoneDeleted;
            ObserverService.EmergencyZoneUpdated -= this.OnEmergencyZoneUpdated;

            ObserverService.EmergencyMessageDeleted -= this.OnEmergencyMessageDeleted;
        }




        /// <summary>
        /// Populate the grid control with the input data.
        /// </summary>
        /// <param name="device"></param>
        /// <param name="deviceInputs"></param>
        public void SetControlDetail(HardwareDevice device, List<DigitalControlInputLogicEventProxy> deviceInputs)
        {
            // The base setup runs first, and then the alarm popup receives the same device and its
            // world.
            this.SetControlDetail(device);

            // Without World and Device the alarm popup has nothing to offer for EmergencyZoneAlarm
            // rows.
            this.emergencyZoneAlarmPopupEdit.World = device.World;
            this.emergencyZoneAlarmPopupEdit.Device = device;

            // The caller's list object is not kept; its items are copied into the bound list, so
            // later changes to the caller's list do not reach the grid.
            this.dataSource.Clear();
            foreach (DigitalControlInputLogicEventProxy item in deviceInputs)
            {
                this.dataSource.Add(item);
            }
        }

        /// <summary>
        /// Override this control to write a cross check rule specific to logic event output control inputs
        /// </summary>
        /// <param name="device">The hardware device that which cross check rules are to be performed against.</param>
        /// <returns>A list of validation messages; empty list if no validations reported.</returns>
        public override List<ValidationMessage> PerformValidation(HardwareDevice device)
        {
            List<ValidationMessage> validationMessages = new List<ValidationMessage>();

            // Rows are numbered from 1 in messages; for example, the third row in the grid is
            // reported as input 3.
            int index = 1;
            foreach (DigitalControlInputLogicEventProxy controlLogicInput in this.dataSource)
            {
                // Validate the control input settings
                validationMessages.AddRange(ValidationRuleControlInputs.ValidateControlInputLogicEvent(device, 
                    controlLogicInput.InputEventType, controlLogicInput.InputEventValue, index, allowUnassignedControlInput: true));
                index++;
            }

            // Check that only one control input is assigned to system-mute
            if (this.GetNumberOfControlInputsAssignedToSystemMute() > 1)
            {
                // One error is added for the device, however many extra rows use SystemMute; for
                // example, three SystemMute rows still produce a single message.
                ValidationMessage message = new ValidationMessage(ValidationMessageType.Error, device, Resources.IdOnlyOneSystemMuteAllowedPerDevice);
                validationMessages.Add(message);
            }

            return validationMessages;
        }

        /// <summary>
        /// Applies the changes to the input event type and value.
        /// </summary>
        public override void ApplyChanges()
        {
            // Each proxy writes its edited values into its own control input. In the base proxy,
            // Execute rebuilds with availability checks: a previous control handle is released and
            // a newly chosen one is marked as used. A second ApplyChanges with no edits finds the
            // same handle and changes no availability.
            foreach (DigitalControlInputLogicEventProxy controlLogicInput in this.dataSource)
            {
                controlLogicInput.Execute();
            }
        }

        /// <summary>
        /// Return the number of control inputs assigned with event type SystemMute.
        /// </summary>
        /// <returns>The number of control input assigned with event type SystemMute</returns>
        public override int GetNumberOfControlInputsAssignedToSystemMute()
        {
            // Counts the proxies' current, possibly unapplied, event types, so validation sees the
            // edits as they are now.
            int controlInputsAssignedToSystemMute = 0;
            foreach (DigitalControlInputLogicEventProxy controlLogicInput in this.dataSource)
            {
                if (controlLogicInput.InputEventType == LogicInputEventType.SystemMute)
                {
                    controlInputsAssignedToSystemMute++;
                }
            }

            return controlInputsAssignedToSystemMute;
        }

        /// <summary>
        /// Buffer the event type and data.
        /// </summary>
        /// <param name="rowIndex">The row to set in the grid view.</param>
        public void BufferEventData(int rowIndex)
        {
            // Copies the row's event type and value into the parallel buffer lists at the same
            // index. If either buffer is too short, nothing happens; for example, with four
            // buffered entries a rowIndex of 4 is skipped.
            if (this.BufferedInputLogicTypeSettings.Count > rowIndex && this.BufferedInputLogicEventSettings.Count > rowIndex)
            {
                this.BufferedInputLogicTypeSettings[rowIndex] = this.ControlInputs[rowIndex].InputEventType;
                this.BufferedInputLogicEventSettings[rowIndex] = this.ControlInputs[rowIndex].InputEventValue;
            }
        }

        /// <summary>
        /// Unbuffer the event type and data.
        /// </summary>
        /// <param name="rowIndex">The row to set in the grid view.</param>
        public void UnBufferEventData(int rowIndex)
        {
            // Reverses BufferEventData for the same row, with the same length guard, putting the
            // buffered type and value back into the proxy.
            if (this.BufferedInputLogicTypeSettings.Count > rowIndex && this.BufferedInputLogicEventSettings.Count > rowIndex)
            {
                this.ControlInputs[rowIndex].InputEventType = this.BufferedInputLogicTypeSettings[rowIndex];
                this.ControlInputs[rowIndex].InputEventValue = this.BufferedInputLogicEventSettings[rowIndex];
            }
        }

        /// <summary>
        /// Count the number of times a control handle is used within the entire control input panel.
        /// </summary>
        /// <param name="handle">The control handle to check.</param>
        /// <returns>The number of times the handle is used within the entire control input panel.</returns>
        public override int CountControlHandleUsage(ControlHandle handle)
        {
            // Only rows whose value is a ControlHandleLogicEvent can count; rows of other event
            // types are ignored.
            int usageCount = 0;
            foreach (DigitalControlInputLogicEventProxy controlLogicInput in this.dataSource)
            {
                ControlHandleLogicEvent controlHandleLogicEvent = controlLogicInput.InputEventValue as ControlHandleLogicEvent;
                if (controlHandleLogicEvent != null)
                {
                    if (controlHandleLogicEvent.ControlHandle == handle)
                    {
                        ++usageCount;
                    }
                }
            }

            return usageCount;
        }

        #region Private Member Functions

        /// <summary>
        /// Remove a deleted emergency message from combobox if it was used by a logic event.
        /// </summary>
        private void OnEmergencyMessageDeleted(object sender, EmergencyMessageEventArgs e)
        {
            // PostEditor commits the cell being edited, so the reads below see the user's latest
            // choice and an open editor does not later write back a stale value.
            this.mainGridView.PostEditor();
            for (int rowIndex = 0; rowIndex < this.mainGridView.DataRowCount; rowIndex++)
            {
                // Rows are read through the grid by row index, and only emergency message events
                // are searched for the deleted message.
                EmergencyMessageLogicEvent logicEvent = this.mainGridView.GetRowCellValue(rowIndex, this.inputEventValueGridColumn) as EmergencyMessageLogicEvent;
                if (logicEvent != null)
                {
                    foreach (EmergencyMessage emergencyMessage in logicEvent.EmergencyMessages)
                    {
                        if (emergencyMessage == e.EmergencyMessage)
                        {
                            // The loop stops right after Remove, because enumeration over a
                            // standard .NET collection cannot continue once it has been modified;
                            // as a result only the first match per row is removed.
                            logicEvent.EmergencyMessages.Remove(emergencyMessage);
                            this.mainGridView.RefreshRowCell(rowIndex, this.inputEventValueGridColumn);
                            this.mainGridView.RefreshEditor(true);
                            break;
                        }
                    }
                }


                // The buffered value for the same row is cleaned too, so a later UnBufferEventData
                // cannot bring the deleted message back. Only buffer entries up to the grid's row
                // count are visited.
                if (this.bufferedInputLogicEventSettings.Count > rowIndex)
                {
                    logicEvent = this.bufferedInputLogicEventSettings[rowIndex] as EmergencyMessageLogicEvent;
                    if (logicEvent != null)
                    {
                        foreach (EmergencyMessage emergencyMessage in logicEvent.EmergencyMessages)
                        {
                            if (emergencyMessage == e.EmergencyMessage)
                            {
                                logicEvent.EmergencyMessages.Remove(emergencyMessage);
                                break;
                            }
                        }
                    }
                }
            }

        }




        /// <summary>
        /// Remove a deleted emergency zone from combobox if it was used by a logic event.
        /// This event doesn't occur very often so it's ok to loop through each entry in the
        /// grid view and the buffered settings.
        /// </summary>
        private void OnEmergencyZoneDeleted(object sender, UniverseEntityEventArgs e)
        {
            // Live grid rows are cleared and refreshed first; after that the buffered settings
            // have their zone cleared.
            this.GridView.PostEditor();
            // Zones are cleared on the bound proxies directly rather than through grid cells; both
            // alarm and reset events are checked, since either can hold the zone.
            EmergencyZone deletedZone = e.UniverseEntity as EmergencyZone;
            foreach (DigitalControlInputLogicEventProxy proxy in this.dataSource)
            {
                EmergencyZoneAlarmLogicEvent alarmEvent = proxy.InputEventValue as EmergencyZoneAlarmLogicEvent;
                if (alarmEvent != null && alarmEvent.EmergencyZone == deletedZone)
                {
                    alarmEvent.EmergencyZone = null;
                }

                EmergencyZoneResetLogicEvent resetEvent = proxy.InputEventValue as EmergencyZoneResetLogicEvent;
                if (resetEvent != null && resetEvent.EmergencyZone == deletedZone)
                {
                    resetEvent.EmergencyZone = null;
                }
            }

            // The rows just cleared now hold a null zone, and OnEmergencyZoneUpdated refreshes
            // every alarm or reset row whose zone is null or equals the entity, so these cells are
            // redrawn.
            this.OnEmergencyZoneUpdated(sender, e); 

            // Unlike the message handler, this walks the full buffer length, not just the grid's
            // row count.
            for (int rowIndex = 0; rowIndex < this.bufferedInputLogicEventSettings.Count; rowIndex++)
            { 
                EmergencyZoneAlarmLogicEvent alarmEvent = this.bufferedInputLogicEventSettings[rowIndex] as EmergencyZoneAlarmLogicEvent;
                if (alarmEvent != null)
                {
                    // Buffered alarm and reset events lose their reference to the deleted zone.
                    EmergencyZone emergencyZone = e.UniverseEntity as EmergencyZone;
                    if (alarmEvent.EmergencyZone == emergencyZone)
                    {
                        alarmEvent.EmergencyZone = null;
                    }
                }

                EmergencyZoneResetLogicEvent resetEvent = this.bufferedInputLogicEventSettings[rowIndex] as EmergencyZoneResetLogicEvent; 
                if (resetEvent != null)
                {
                    EmergencyZone emergencyZone = e.UniverseEntity as EmergencyZone;
                    if (resetEvent.EmergencyZone == emergencyZone)
                    {
                        resetEvent.EmergencyZone = null;
                    }
                }

            }
        }



        /// <summary>
        /// Refresh the grid cells whose logic event uses the updated emergency zone or no zone.
        /// This event doesn't occur very often so it's ok to loop through each entry in the
        /// grid view.
        /// </summary>
        private void OnEmergencyZoneUpdated(object sender, UniverseEntityEventArgs e)
        {
            // Commits any open cell edit before reading the type and value cells.
            this.GridView.PostEditor();
            for (int rowIndex = 0; rowIndex < this.GridView.DataRowCount; rowIndex++)
            {
                object _logicType = this.GridView.GetRowCellValue(rowIndex, this.logicEventTypeGridColumn);
                object _logicEvent = this.GridView.GetRowCellValue(rowIndex, this.inputEventValueGridColumn);

                // Unboxing cast; the type cell must hold a LogicInputEventType, and only alarm and
                // reset rows can be marked for refresh below.
                LogicInputEventType logicEventType = (LogicInputEventType)_logicType;

                bool editorIsNeedingRefresh = false;

                switch (logicEventType)
                {
                    case LogicInputEventType.EmergencyZoneAlarm:

                        System.Console.WriteLine(_logicEvent.GetType().ToString());

                        EmergencyZoneAlarmLogicEvent alarmEvent = _logicEvent as EmergencyZoneAlarmLogicEvent;
                        if (alarmEvent != null)
                        {
                            EmergencyZone emergencyZone = e.UniverseEntity as EmergencyZone;
                            // A row is redrawn when its zone is the updated one, or when it has no
                            // zone at all; a row pointing at some other zone is left alone.
                            if (alarmEvent.EmergencyZone == null || alarmEvent.EmergencyZone == emergencyZone)
                            {
                                editorIsNeedingRefresh = true;
                            }
                        }
                        break;

                    case LogicInputEventType.EmergencyZoneReset:
                        System.Console.WriteLine(_logicEvent.GetType().ToString());
                        EmergencyZoneResetLogicEvent resetEvent = _logicEvent as EmergencyZoneResetLogicEvent;
                        if (resetEvent != null)
                        {
                            EmergencyZone emergencyZone = e.UniverseEntity as EmergencyZone;
                            if (resetEvent.EmergencyZone == null || resetEvent.EmergencyZone == emergencyZone)
                            {
                                editorIsNeedingRefresh = true;
                            }
                        }
                        break;
                }

                // At most one refresh per row, after the type-specific checks have run.
                if (editorIsNeedingRefresh)
                {
                    this.GridView.RefreshRowCell(rowIndex, this.inputEventValueGridColumn);
                    this.GridView.RefreshEditor(true);
                }
            }
        }





        /// <summary>
        /// Preprocess the activeState column event handler.
        /// </summary>
        private void OnLogicLevelEditValueChanging(object sender, ChangingEventArgs e)
        {
            // The check only runs when a row switches to HighRangeMonitored from a different
            // level. It reads the focused row, because the level editor that raised the event is
            // on that row.
            DigitalControlInputLogicLevelTypeItem newItem = e.NewValue as DigitalControlInputLogicLevelTypeItem;
            DigitalControlInputLogicLevelTypeItem oldItem = e.OldValue as DigitalControlInputLogicLevelTypeItem;
            if (newItem.ItemType == DigitalControlInputThresholdLevels.HighRangeMonitored)
            {
                if (oldItem.ItemType != newItem.ItemType)
                {
                    // If the current active state is already in the monitored list it is kept.
                    // Otherwise it is reset: for example, BistableActiveHigh becomes
                    // BistableActiveLow when the level changes to HighRangeMonitored.
                    ControlInputTypeItem activeStateItem = this.mainGridView.GetRowCellValue(this.mainGridView.FocusedRowHandle, this.activeStateGridColumn) as ControlInputTypeItem; ;
                    foreach (ControlInputTypeItem item in this.monitoredLogicLevelActiveStateComboBox.Items)
                    {
                        if (activeStateItem.ItemType == item.ItemType)
                        {
                            return;
                        }

                    }

                    // Writing the cell directly updates the row's active state before the new
                    // logic level is stored.
                    this.mainGridView.SetRowCellValue(this.mainGridView.FocusedRowHandle, this.activeStateGridColumn, new ControlInputTypeItem(ControlInputModes.BistableActiveLow));
                }
            }
        }



        /// <summary>
        /// Handle to event when the grid view controls are about to be created for a newly selected cell value
        /// or an existing cell value is reselected for editing. Use this event to adjust the editor just before
        /// it is displayed.
        /// </summary>
        protected override void OnMainGridViewCustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            // After the base has chosen, only the active-state column gets an editor per row. For
            // example, ContactClosure with an event type that cannot toggle gets the
            // BistableActiveLow/BistableActiveHigh list, while HighRangeMonitored with toggle
            // support gets BistableActiveLow/ToggleActiveLow.
            base.OnMainGridViewCustomRowCellEdit(sender, e);
            if (e.Column == this.activeStateGridColumn)
            {
                object logicLevel = this.mainGridView.GetRowCellValue(e.RowHandle, this.logicLevelGridColumn);
                object _controlInputEventType = this.mainGridView.GetRowCellValue(e.RowHandle, this.logicEventTypeGridColumn);

                // With no logic level in the cell, the editor chosen by the base stays in place.
                if (logicLevel != null)
                {
                    DigitalControlInputLogicLevelTypeItem item = (DigitalControlInputLogicLevelTypeItem)logicLevel;
                    LogicInputEventType controlInputEventType = (LogicInputEventType)_controlInputEventType;
                    switch (item.ItemType)
                    {
                        case DigitalControlInputThresholdLevels.HighRangeMonitored:
                            if (!LogicEventManager.IsToggleSupported(controlInputEventType))
                            {
                                e.RepositoryItem = this.monitoredLogicLevelActiveStateNoneToggleComboBox;
                            }
                            else
                            {
                                e.RepositoryItem = this.monitoredLogicLevelActiveStateComboBox;
                            }
                            break;
                        case DigitalControlInputThresholdLevels.HighRange:
                        case DigitalControlInputThresholdLevels.ContactClosure:
                        case DigitalControlInputThresholdLevels.TTL:
                            if (!LogicEventManager.IsToggleSupported(controlInputEventType))
                            {
                                e.RepositoryItem = this.activeStateNoneToggleComboBox;
                            }
                            else
                            {
                                e.RepositoryItem = this.activeStateComboBox;
                            }
                            break;
                    }
                }
            }



        }


        /// <summary>
        /// Change the new value to a new instance of the event type for emergency fault types.
        /// </summary>
        private void OnEmergencyFaultsComboBoxEditValueChanging(object sender, ChangingEventArgs e)
        {
            // Each pick creates a new EmergencyFaultLogicEvent from the wrapped enum value, so
            // rows never share one fault event object.
            e.NewValue = new EmergencyFaultLogicEvent((e.NewValue as EnumComboBoxItem<EmergencyFaultTypes>).Value);
        }


        /// <summary>
        /// Convert the logic event type to a new instance.
        /// </summary>
        /// <param name="inputEventType">The logic event type to convert to.</param>
        /// <param name="rowHandle">The current row.</param>
        protected override void ConvertLogicEventType(LogicInputEventType inputEventType, int rowHandle)
        {
            // The row's proxy is changed in place, so the bound list and the grid see the new
            // value together.
            DigitalControlInputLogicEventProxy proxy =
                (DigitalControlInputLogicEventProxy)this.mainGridView.GetRow(rowHandle);

            // The three emergency types get a fresh, empty value (no fault, or null constructor
            // arguments), which the user then fills through that type's editor. Every other type
            // is handled by the base.
            switch (inputEventType)
            {

                case LogicInputEventType.EmergencyFault:
                    proxy.InputEventValue = new EmergencyFaultLogicEvent(EmergencyFaultTypes.None);
                    break;

                case LogicInputEventType.EmergencyZoneAlarm:
                    proxy.InputEventValue = new EmergencyZoneAlarmLogicEvent(null,null);
                    break;

                case LogicInputEventType.EmergencyZoneReset:
                    proxy.InputEventValue = new EmergencyZoneResetLogicEvent(null);
                    break;

                default:
                    base.ConvertLogicEventType(inputEventType, rowHandle);
                    break;
            }

            // switch the active state if none-toggle isn't supported
            if (!LogicEventManager.IsToggleSupported(inputEventType))
            {
                // When the new type cannot toggle, the active state must be in the matching
                // none-toggle list. For example, HighRangeMonitored with ToggleActiveLow falls
                // back to BistableActiveLow, while a TTL row with BistableActiveHigh is kept.
                object _controlInputEventType = this.mainGridView.GetRowCellValue(rowHandle, this.activeStateGridColumn);
                object logicLevel = this.mainGridView.GetRowCellValue(rowHandle, this.logicLevelGridColumn);
                if (_controlInputEventType != null && logicLevel != null)
                {
                    ControlInputTypeItem controlInputEventTypeItem = (ControlInputTypeItem)_controlInputEventType;
                    DigitalControlInputLogicLevelTypeItem logicLevelItem = (DigitalControlInputLogicLevelTypeItem)logicLevel;

                    // The list is picked by logic level, matching the choice made in
                    // OnMainGridViewCustomRowCellEdit.
                    RepositoryItemComboBox comboBox = logicLevelItem.ItemType == DigitalControlInputThresholdLevels.HighRangeMonitored ?
                        this.monitoredLogicLevelActiveStateNoneToggleComboBox : this.activeStateNoneToggleComboBox;

                    foreach (ControlInputTypeItem item in comboBox.Items)
                    {
                        if (controlInputEventTypeItem.ItemType == item.ItemType)
                        {
                            return;
                        }
                    }

                    // Item 0 is BistableActiveLow in both none-toggle lists, as filled in
                    // PopulateControlWithCustomComboDataAndConfigureColumns.
                    this.mainGridView.SetRowCellValue(rowHandle, this.activeStateGridColumn, comboBox.Items[0]);
                }
            }
        }


        /// <summary>
        /// Assigns a repository item for the input event type.
        /// </summary>
        /// <param name="eventType">The logic event type.</param>
        /// <param name="e">The custom row cell event arguments.</param>
        protected override void AssignRepositoryItemForInputEventType(LogicInputEventType eventType, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
        {
            // Chooses the value editor for the three emergency types; zone reset uses a plain
            // combo of reset events, and zone alarm uses the popup set up in SetControlDetail.
            switch (eventType)
            {
                case LogicInputEventType.EmergencyZoneReset:
                    e.RepositoryItem = this.emergencyZonesComboBox;
                    break;

                case LogicInputEventType.EmergencyZoneAlarm:
                    e.RepositoryItem = this.emergencyZoneAlarmPopupEdit;
                    break;

                case LogicInputEventType.EmergencyFault:
                    e.RepositoryItem = this.emergencyFaultsComboBox;
                    break;

                default:
                    base.AssignRepositoryItemForInputEventType(eventType, e);
                    break;
            }
        }


        /// <summary>
        /// This event is fired when the dropdown is about to open. 
        /// </summary>
        void OnEmergencyZonesComboBoxQueryPopUp(object sender, CancelEventArgs e)
        {
            // The dropdown that is opening is reached through sender, so the shared repository
            // item is not the one being modified here.
            ComboBoxEdit comboBox = sender as ComboBoxEdit;

            // Reset the emergency zone entries 
            comboBox.Properties.Items.Clear();
            // The first entry is a reset event with a null zone, so the user can pick no zone.
            comboBox.Properties.Items.Add(new EmergencyZoneResetLogicEvent(null));
            // One new reset event per zone in the world, so the list always matches the world's
            // current zones.
            foreach (EmergencyZone emergencyZone in this.world.EmergencyZones)
            {
                comboBox.Properties.Items.Add(new EmergencyZoneResetLogicEvent(emergencyZone));
            }
        }

        #endregion Private Member Functions
    }
}
