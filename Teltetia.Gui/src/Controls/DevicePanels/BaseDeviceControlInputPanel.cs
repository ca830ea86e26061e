/*
 * Shows one grid row per control input channel, where the user edits the name, description, logic
 * level, active state, thresholds, event type and event value. The event value cell holds a
 * LogicEventBase object, and the editor for that cell is chosen per row from the row's event type.
 * Changing the event type swaps in a new, empty value object. The control listens to
 * ObserverService notifications about control handles, page codes, emergency page codes, VI6
 * devices, zones and background sources. When one arrives, it refreshes or clears the matching
 * references in the grid rows and in the two buffered lists, which use the same index as the grid
 * rows. Set VI6DeviceInputChannelPanel and Entity, then call SetControlDetail before the popups
 * open, and call RemoveEventHandlers to detach from ObserverService.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using Teltetia.Core;
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Devices;
using Teltetia.Gui.Config;
using Teltetia.Gui.Services;
using Teltetia.Resource;
using Convert = System.Convert;

namespace Teltetia.Gui.Controls.DevicePanels
{
    public partial class BaseDeviceControlInputPanel : UserControl
    {
        #region Members
        /// <summary>
        /// Set only by SetControlDetail, from device.World, and null until then. It is the source
        /// of the page codes, control handles, zones and emergency zones listed in the popups. The
        /// page code popup checks it for null, but the control handle and zones popups read it
        /// directly, so SetControlDetail has to run before a user opens those.
        /// </summary>
        protected World world;
        /// <summary>
        /// Held here and also passed on to both popup editors by the Entity setter, so the three
        /// always get the same value through that setter.
        /// </summary>
        protected UniverseEntity entity;
        /// <summary>
        /// Compared in OnControlHandleAvailabilityChanged so that availability notices raised for
        /// this same device are ignored and only other devices can take a handle away from this
        /// grid.
        /// </summary>
        protected HardwareDevice hardwareDevice;

        /// <summary>
        /// Editor used for the value cell of UserInput rows. It gets Entity, World and per-channel
        /// updates from the VI6 panel handlers.
        /// </summary>
        protected RepositoryItemUserInputPopupEdit userInputPopupEdit;
        /// <summary>
        /// Editor used for the value cell of ZoneState rows. SetControlDetail gives it the world
        /// and, when a VI6 panel is set, the panel's channel data.
        /// </summary>
        protected RepositoryItemZoneStatePopupEdit zoneStatePopupEdit;

        /// <summary>
        /// Plain repository item given to rows whose event type has nothing to pick: None,
        /// SystemMute, EmergencyPageCodeAllZones and EmergencyZoneReset.
        /// </summary>
        private RepositoryItem emptyEditor;

        /// <summary>
        /// List of logic events kept next to the grid. Every cleanup handler treats index i as the
        /// same channel as grid data row i. An index is skipped once it is past Count, and only
        /// indexes below DataRowCount are visited.
        /// </summary>
        protected List<LogicEventBase> bufferedInputLogicEventSettings;
        /// <summary>
        /// Event types at the same indexes as the buffered events. OnZoneDeleted and
        /// OnPageCodeUpdated read this list, not the grid, to decide how to handle a buffered
        /// entry, so both lists must stay the same length as the rows they mirror.
        /// </summary>
        protected List<LogicInputEventType> bufferedInputLogicTypeSettings;

        /// <summary>
        /// Panel whose SelectedInputChannelTypeChanged event is wired up by the
        /// VI6DeviceInputChannelPanel setter. SetControlDetail also reads its DataSource.
        /// </summary>
        protected DeviceVI6InputChannelPanel vi6DeviceInputChannelPanel;
        #endregion

        #region Construction
        /// <summary>
        /// The order inside the constructor matters. InitializeComponent creates the grid and its
        /// editors, the popups must exist before the Entity setter can pass values to them, and the
        /// buffers must exist before SetEventHandlers hooks handlers that index them.
        /// </summary>
        public BaseDeviceControlInputPanel()
        {
            this.InitializeComponent();

            this.userInputPopupEdit = new RepositoryItemUserInputPopupEdit();

            this.zoneStatePopupEdit = new RepositoryItemZoneStatePopupEdit();

            this.emptyEditor = new RepositoryItem();

            // Only emptyEditor is added to the grid's repository here. The two popup editors are
            // handed to cells straight from AssignRepositoryItemForInputEventType.
            this.mainGridControl.RepositoryItems.Add(emptyEditor);

            // Both lists start empty, so each Count check in the handlers skips the buffered
            // update until derived code fills the lists.
            this.bufferedInputLogicEventSettings = new List<LogicEventBase>();
            this.bufferedInputLogicTypeSettings = new List<LogicInputEventType>();

            // SetEventHandlers is virtual, so an override in a derived class runs here, before
            // that class's own constructor body. The override must not rely on fields that
            // constructor sets.
            SetEventHandlers();
        }
        #endregion

        #region BufferedInputLogicEventSettings and BufferedInputLogicTypeSettings Property
        /// <summary>
        /// BufferedInputLogicEventSettings property
        /// </summary>
        public List<LogicEventBase> BufferedInputLogicEventSettings
        {
            // Returns the live list, not a copy. Code that fills it is filling the same list the
            // ObserverService handlers clean up.
            get { return this.bufferedInputLogicEventSettings; }
        }

        /// <summary>
        /// BufferedInputLogicTypeSettings property
        /// </summary>
        public List<LogicInputEventType> BufferedInputLogicTypeSettings
        {
            // Also the live list. Its entries must line up index for index with
            // BufferedInputLogicEventSettings.
            get { return this.bufferedInputLogicTypeSettings; }
        }
        #endregion

        #region VI6DeviceInputChannelPanel Property
        public DeviceVI6InputChannelPanel VI6DeviceInputChannelPanel
        {
            get { return this.vi6DeviceInputChannelPanel; }
            // Detaches from the old panel before storing the new one. Assigning the same panel
            // again unsubscribes and resubscribes, so the handler is never attached twice.
            // Assigning null just detaches.
            set
            {
                // remove the old event registration
                if (this.vi6DeviceInputChannelPanel != null)
                {
                    this.vi6DeviceInputChannelPanel.SelectedInputChannelTypeChanged -= new Action<VI6InputChannelData>(OnDeviceInputChannelPanelSelectedInputChannelTypeChanged);
                }
                this.vi6DeviceInputChannelPanel = value;
                if (this.vi6DeviceInputChannelPanel != null)
                {
                    this.vi6DeviceInputChannelPanel.SelectedInputChannelTypeChanged += new Action<VI6InputChannelData>(OnDeviceInputChannelPanelSelectedInputChannelTypeChanged);
                }
            }
        }
        #endregion

        #region Entity Property
        public UniverseEntity Entity 
        { 
            get { return this.entity; } 
            // Always set through this property rather than the field, so the popup editors see the
            // same entity as this control.
            set
            {
                this.entity = value;
                this.userInputPopupEdit.Entity = value;
                this.zoneStatePopupEdit.Entity = value;
            }
        }
        #endregion

        #region GridControl Property
        /// <summary>
        /// Getter for the GridControl
        /// </summary>
        public GridControl GridControl
        {
            // Gives owners the grid itself, for example to bind the list of row proxies.
            get { return this.mainGridControl;  }
        }
        #endregion

        #region GridView Property
        /// <summary>
        /// Getter for the GridView 
        /// </summary>
        public GridView GridView
        {
            // The only view that holds rows. Every loop in this class walks its DataRowCount.
            get { return this.mainGridView;  }
        }
        #endregion

        #region LogicEventTypeColumn Property
        /// <summary>
        /// Property that gets the GridColumn of the LogicEventTypeColumn
        /// </summary>
        public GridColumn LogicEventTypeColumn
        {
            // Column bound to the InputEventType field and edited with inputEventTypeComboBox. A
            // change in this column goes through OnMainGridViewCellValueChanging, which replaces
            // the row's event value.
            get { return this.logicEventTypeGridColumn; }
        }
        #endregion

        #region LogicEventValueColumn Property
        /// <summary>
        /// Property that gets the GridColumn of the LogicEventValue
        /// </summary>
        public GridColumn LogicEventValueColumn
        {
            // Column bound to InputEventValue. It has no fixed editor, because
            // OnMainGridViewCustomRowCellEdit chooses one per row, and it is the column every
            // notification handler scans.
            get { return this.inputEventValueGridColumn; }
        }
        #endregion

        #region LogicLevelColumn Property
        /// <summary>
        /// Property that gets the GridColumn of the LogicLevel
        /// </summary>
        public GridColumn LogicLevelColumn
        {
            // Column bound to LogicLevel and edited with logicLevelComboBox. Its items are not
            // filled by this base class.
            get { return this.logicLevelGridColumn; }
        }
        #endregion

        #region ActiveStateColumnn Property
        /// <summary>
        /// Property that gets the GridColumn of the ActiveState
        /// </summary>
        public GridColumn ActiveStateColumn
        {
            // Column bound to the InputActionType field, not to a field named ActiveState.
            // PopulateControlWithCustomComboDataAndConfigureColumns fills its combo with four
            // ControlInputModes items.
            get { return this.activeStateGridColumn; }
        }
        #endregion

        #region IdColumn Property
        /// <summary>
        /// Property that gets the GridColumn of the IdColumn
        /// </summary>
        public GridColumn IdColumn
        {
            // Column bound to ChannelNumber. It cannot be edited or focused, so it shows the row's
            // channel only.
            get { return this.idGridColumn; }
        }
        #endregion

        #region LowerThresholdColumn Property
        /// <summary>
        /// Property that gets the GridColumn of the LowerThreshold
        /// </summary>
        public GridColumn LowerThresholdColumn
        {
            // Column bound to ThresholdLow. It shares thresholdSpinner with the upper column:
            // whole numbers from 15 to 100, and null is allowed. OnMainGridViewCellValueChanged
            // keeps this value no higher than ThresholdHigh.
            get { return this.lowerThresholdGridColumn; }
        }
        #endregion

        #region UpperThresholdColumn Property
        /// <summary>
        /// Property that gets the GridColumn of the UpperThreshold
        /// </summary>
        public GridColumn UpperThresholdColumn
        {
            // Column bound to ThresholdHigh, using the same spinner and range.
            // OnMainGridViewCellValueChanged keeps it no lower than ThresholdLow.
            get { return this.upperThresholdGridColumn; }
        }
        #endregion

        #region PageCodeColumn Property
        /// <summary>
        /// Editor shared by PageCode and PreRecordedPageCode rows. OnPageCodeComboBoxQueryPopUp
        /// clears and rebuilds its dropdown list each time it opens.
        /// </summary>
        public RepositoryItemComboBox PageCodeComboBox
        {
            get { return this.pageCodeComboBox; }
        }
        #endregion

        #region PageCodeColumn Property
        /// <summary>
        /// Editor for EmergencyPageCode rows, picked in AssignRepositoryItemForInputEventType.
        /// </summary>
        public RepositoryItemComboBox EmergencyCodeComboBox
        {
            get { return this.emergencyCodeComboBox; }
        }
        #endregion

        #region InputEventTypeCombobBox Property
        /// <summary>
        /// Editor for the event type column. Derived classes add the event types allowed for their
        /// device, and the base handlers unwrap EnumComboBoxItem values and set the display text.
        /// </summary>
        public RepositoryItemComboBox InputEventTypeComboBox
        {
            get { return this.inputEventTypeComboBox; }
        }
        #endregion

        #region Events
        /// <summary>
        /// Event that is raised when something happens to the control
        /// </summary>
        public event EventHandler Changing;

        /// <summary>
        /// Event that is raised when something has changed in the control
        /// </summary>
        public event EventHandler Changed;

        #endregion

        #region Methods
        /// <summary>
        /// Overridden OnLoad function, so we can layout the control
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // Base OnLoad runs first so the Load event is raised as usual. Columns and combos are
            // then set up at load time, not in the constructor.
            base.OnLoad(e);
            LayoutControl();
        }

        /// <summary>
        /// Method that is called when the control is loaded so that we can layout the grid
        /// </summary>
        protected virtual void LayoutControl()
        {
            // Overrides add their device-specific combo items in this call. The base version must
            // still run for the active state items and the resource strings.
            PopulateControlWithCustomComboDataAndConfigureColumns();

            // Set TextEditor lenghts
            this.nameTextEdit.MaxLength = 30;
            // Together with the line above, these limits replace the 50 and 255 characters set in
            // InitializeComponent. Once this runs, names stop at 30 characters and descriptions at
            // 99.
            this.descriptionTextEdit.MaxLength = 99;
        }

        /// <summary>
        /// Function that populates the logic event type combobox with data. This function needs to be overriden in the derived classes
        /// because the different devices require different combobox items in the logic event type combobox.
        /// </summary>
        protected virtual void PopulateControlWithCustomComboDataAndConfigureColumns()
        {
            // Resource strings are applied to this control before items are added, so an override
            // that calls the base method gets this step too.
            ResourceService.SetResourceStrings(this);

            #region Active States
            // Cleared first so that a second load does not add the four modes twice.
            activeStateComboBox.Items.Clear();
            activeStateComboBox.Items.Add(new ControlInputTypeItem(ControlInputModes.BistableActiveHigh));
            activeStateComboBox.Items.Add(new ControlInputTypeItem(ControlInputModes.BistableActiveLow));
            activeStateComboBox.Items.Add(new ControlInputTypeItem(ControlInputModes.ToggleActiveHigh));
            activeStateComboBox.Items.Add(new ControlInputTypeItem(ControlInputModes.ToggleActiveLow));
            #endregion

        }

        /// <summary>
        /// Function that sets the event handlers for the control
        /// </summary>
        protected virtual void SetEventHandlers()
        {
            // Observer Events
            ObserverService.VI6Deleted += new EventHandler<Teltetia.BusinessLayer.UniverseEntityEventArgs>(OnVI6Deleted);
            ObserverService.VI6Updated += new EventHandler<Teltetia.BusinessLayer.UniverseEntityEventArgs>(OnVI6Updated);
            ObserverService.PageCodeUpdated += new EventHandler<Teltetia.BusinessLayer.PageCodeEventArgs>(OnPageCodeUpdated);
            ObserverService.PageCodeDeleted += new EventHandler<Teltetia.BusinessLayer.PageCodeEventArgs>(OnPageCodeDeleted);
            ObserverService.EmergencyPageCodeUpdated += new EventHandler<Teltetia.BusinessLayer.UniverseEntityEventArgs>(OnEmergencyPageCodeUpdated);
            ObserverService.EmergencyPageCodeDeleted += new EventHandler<Teltetia.BusinessLayer.UniverseEntityEventArgs>(OnEmergencyPageCodeDeleted);
            ObserverService.ControlHandleDeleted += new EventHandler<UniverseEntityEventArgs>(OnControlHandleDeleted);
            ObserverService.ControlHandleUpdated += new EventHandler<UniverseEntityEventArgs>(OnControlHandleUpdated);
            ObserverService.ControlHandleAvailabilityChanged += new EventHandler<ControlHandleAvailabilityEventArgs>(OnControlHandleAvailabilityChanged);
            ObserverService.ControlHandleInputSourceChanged += new EventHandler<ControlHandleInputSourceEventArgs>(OnControlHandleInputSourceChanged);
            ObserverService.ZoneAdded += new EventHandler<ZoneEventArgs>(OnZoneAdded);
            ObserverService.ZoneUpdated += new EventHandler<ZoneEventArgs>(OnZoneUpdated);
            ObserverService.ZoneDeleted += new EventHandler<ZoneEventArgs>(OnZoneDeleted);
            ObserverService.ZoneBackgroundSourceEntityDeleted += new EventHandler<UniverseEntityEventArgs>(OnZoneBackgroundSourceAfterDeleted);

            // Control Events
            this.inputEventTypeComboBox.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(OnInputEventTypeComboBoxCustomDisplayText);
            // Unwraps EnumComboBoxItem so the cell stores the bare LogicInputEventType.
            // OnMainGridViewCellValueChanging and OnZoneUpdated rely on that when they unbox the
            // cell value.
            this.inputEventTypeComboBox.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(OnInputEventTypeComboBoxEditValueChanging);
            this.inputEventTypeComboBox.EditValueChanged += new EventHandler(OnInputEventTypeComboBoxEditValueChanged);
            // Chooses the value cell's editor from each row's event type, because the single value
            // column holds objects of different kinds.
            this.mainGridView.CustomRowCellEdit += new CustomRowCellEditEventHandler(OnMainGridViewCustomRowCellEdit);
            this.mainGridView.PopupMenuShowing += new PopupMenuShowingEventHandler(OnMainGridViewPopupMenuShowing);
            this.mainGridView.CellValueChanged += new CellValueChangedEventHandler(OnMainGridViewCellValueChanged);
            // Fires before the new value is committed. Here an event type change replaces the
            // row's value object.
            this.mainGridView.CellValueChanging += new CellValueChangedEventHandler(OnMainGridViewCellValueChanging);
            this.mainGridView.KeyDown += new KeyEventHandler(OnMainGridViewKeyDown);
            this.mainGridView.FocusedRowChanged += new FocusedRowChangedEventHandler(OnMainGridViewFocusedRowChanged);
            // Each QueryPopUp handler below rebuilds its list from world when the dropdown opens,
            // so newly added or removed items show up without a separate refresh.
            this.zonesComboBoxEdit.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(OnZonesComboBoxEditEditValueChanging);
            this.zonesComboBoxEdit.QueryPopUp += new System.ComponentModel.CancelEventHandler(OnZonesComboBoxEditQueryPopUp);
            this.pageCodeComboBox.QueryPopUp += new System.ComponentModel.CancelEventHandler(OnPageCodeComboBoxQueryPopUp);
            // Lets a control handle picked in one row be removed from every other row before the
            // new value is stored.
            this.controlHandleComboBox.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(OnControlHandleComboBoxEditValueChanging);
            this.controlHandleComboBox.QueryPopUp += new System.ComponentModel.CancelEventHandler(OnControlHandleComboBoxQueryPopUp);
        }

        /// <summary>
        /// Function that removes the Event Handlers
        /// </summary>
        public virtual void RemoveEventHandlers()
        {
            // Observer Events
            ObserverService.VI6Deleted -= new EventHandler<Teltetia.BusinessLayer.UniverseEntityEventArgs>(OnVI6Deleted);
            // Each subscription made in SetEventHandlers is removed here with a delegate to the
            // same method, which delegate equality matches. Any subscription added to
            // SetEventHandlers needs its pair here, or ObserverService keeps calling into this
            // control.
            ObserverService.VI6Updated -= new EventHandler<Teltetia.BusinessLayer.UniverseEntityEventArgs>(OnVI6Updated);
            ObserverService.PageCodeUpdated -= new EventHandler<Teltetia.BusinessLayer.PageCodeEventArgs>(OnPageCodeUpdated);
            ObserverService.PageCodeDeleted -= new EventHandler<Teltetia.BusinessLayer.PageCodeEventArgs>(OnPageCodeDeleted);
            ObserverService.EmergencyPageCodeUpdated -= new EventHandler<Teltetia.BusinessLayer.UniverseEntityEventArgs>(OnEmergencyPageCodeUpdated);
            ObserverService.EmergencyPageCodeDeleted -= new EventHandler<Teltetia.BusinessLayer.UniverseEntityEventArgs>(OnEmergencyPageCodeDeleted);
            ObserverService.ControlHandleDeleted -= new EventHandler<UniverseEntityEventArgs>(OnControlHandleDeleted);
            ObserverService.ControlHandleUpdated -= new EventHandler<UniverseEntityEventArgs>(OnControlHandleUpdated);
            ObserverService.ControlHandleAvailabilityChanged -= new EventHandler<ControlHandleAvailabilityEventArgs>(OnControlHandleAvailabilityChanged);
            ObserverService.ControlHandleInputSourceChanged -= new EventHandler<ControlHandleInputSourceEventArgs>(OnControlHandleInputSourceChanged);
            ObserverService.ZoneAdded -= new EventHandler<ZoneEventArgs>(OnZoneAdded);
            ObserverService.ZoneUpdated -= new EventHandler<ZoneEventArgs>(OnZoneUpdated);
            ObserverService.ZoneDeleted -= new EventHandler<ZoneEventArgs>(OnZoneDeleted);
            ObserverService.ZoneBackgroundSourceEntityDeleted -= new EventHandler<UniverseEntityEventArgs>(OnZoneBackgroundSourceAfterDeleted);

            // Control Events
            this.inputEventTypeComboBox.CustomDisplayText -= new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(OnInputEventTypeComboBoxCustomDisplayText);
            this.inputEventTypeComboBox.EditValueChanging -= new DevExpress.XtraEditors.Controls.ChangingEventHandler(OnInputEventTypeComboBoxEditValueChanging);
            this.inputEventTypeComboBox.EditValueChanged -= new EventHandler(OnInputEventTypeComboBoxEditValueChanged);
            this.mainGridView.CustomRowCellEdit -= new CustomRowCellEditEventHandler(OnMainGridViewCustomRowCellEdit);
            this.mainGridView.PopupMenuShowing -= new PopupMenuShowingEventHandler(OnMainGridViewPopupMenuShowing);
            this.mainGridView.CellValueChanged -= new CellValueChangedEventHandler(OnMainGridViewCellValueChanged);
            this.mainGridView.CellValueChanging -= new CellValueChangedEventHandler(OnMainGridViewCellValueChanging);
            this.mainGridView.KeyDown -= new KeyEventHandler(OnMainGridViewKeyDown);
            this.mainGridView.FocusedRowChanged -= new FocusedRowChangedEventHandler(OnMainGridViewFocusedRowChanged);
            this.zonesComboBoxEdit.EditValueChanging -= new DevExpress.XtraEditors.Controls.ChangingEventHandler(OnZonesComboBoxEditEditValueChanging);
            this.zonesComboBoxEdit.QueryPopUp -= new System.ComponentModel.CancelEventHandler(OnZonesComboBoxEditQueryPopUp);
            this.pageCodeComboBox.QueryPopUp -= new System.ComponentModel.CancelEventHandler(OnPageCodeComboBoxQueryPopUp);
            this.controlHandleComboBox.EditValueChanging -= new DevExpress.XtraEditors.Controls.ChangingEventHandler(OnControlHandleComboBoxEditValueChanging);
            this.controlHandleComboBox.QueryPopUp -= new System.ComponentModel.CancelEventHandler(OnControlHandleComboBoxQueryPopUp);
        }

        /// <summary>
        /// Method that performs custom validation. This method should be overriden from the derived class
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        public virtual List<ValidationMessage> PerformValidation(HardwareDevice device)
        {
            // The base class throws, so each derived panel whose validation is used must override
            // this method.
            throw new NotImplementedException("Should be overriden in child class!");
        }

        /// <summary>
        /// Function that applies the GUI settings. Should be overriden in the derived classes
        /// </summary>
        public virtual void ApplyChanges()
        {
        }

        /// <summary>
        /// Throws in the base class like PerformValidation. A derived class must supply the count
        /// before any caller asks for it.
        /// </summary>
        public virtual int GetNumberOfControlInputsAssignedToSystemMute()
        {
            throw new NotImplementedException("Should be overriden in child class!");
        }

        /// <summary>
        /// Method that gets all the LogicEvents from the GUI
        /// </summary>
        /// <returns></returns>
        public virtual List<LogicEventBase> GetLogicEvents()
        {
            // Rows whose value is not a LogicEventBase are left out. ConvertLogicEventType sets
            // SystemMute and EmergencyPageCodeAllZones rows to null, so with four rows, one of
            // them SystemMute, the list has three entries and its indexes no longer match row
            // indexes.
            List<LogicEventBase> eventlist = new List<LogicEventBase>();

            for (int i = 0; i < mainGridView.DataRowCount; i++)
            {
                LogicEventBase logicEventBase = mainGridView.GetRowCellValue(i, inputEventValueGridColumn) as LogicEventBase;
                if (logicEventBase != null)
                {
                    eventlist.Add(logicEventBase);
                }
            }

            return eventlist;
        }

        /// <summary>
        /// Method that counts the control handle usage (from the GUI)
        /// </summary>
        public virtual int CountControlHandleUsage(ControlHandle handle)
        {
            // Throws in the base class. Derived panels that are asked for handle usage must
            // override it.
            throw new NotImplementedException("Should be overriden in child class!");
        }

        #region Event Handlers
        /// <summary>
        /// Method that gets called when a control handle is updated
        /// </summary>
        private void OnControlHandleUpdated(object sender, Teltetia.BusinessLayer.UniverseEntityEventArgs e)
        {
            // PostEditor first writes any open cell edit back to its row, so the loop compares the
            // value the user just picked, not the one stored before.
            mainGridView.PostEditor();
            for (int i = 0; i < mainGridView.DataRowCount; i++)
            {
                ControlHandleLogicEvent controlHandleLogicEvent = mainGridView.GetRowCellValue(i, inputEventValueGridColumn) as ControlHandleLogicEvent;
                // Matches the handle with ==. Only matching rows are refreshed, so their display
                // text follows the updated handle. Nothing about the event object changes, so the
                // buffered list is left alone.
                if (controlHandleLogicEvent != null && controlHandleLogicEvent.ControlHandle == e.UniverseEntity)
                {
                    mainGridView.RefreshRowCell(i, inputEventValueGridColumn);
                    mainGridView.RefreshEditor(true);
                }
            }
        }

        /// <summary>
        /// Method that gets called when a control handle is deleted
        /// </summary>
        private void OnControlHandleDeleted(object sender, Teltetia.BusinessLayer.UniverseEntityEventArgs e)
        {
            // Saves any open edit, then clears the deleted handle from grid rows and buffered
            // entries. Every ControlHandle row is refreshed, not just the rows that matched.
            mainGridView.PostEditor();
            for (int i = 0; i < mainGridView.DataRowCount; i++)
            {
                // Get the control handle id
                ControlHandleLogicEvent controlHandleEvent = mainGridView.GetRowCellValue(i, inputEventValueGridColumn) as ControlHandleLogicEvent;
                if (controlHandleEvent != null)
                {
                    if (controlHandleEvent.ControlHandle == e.UniverseEntity)
                    {
                        controlHandleEvent.ControlHandle = null;
                    }
                    mainGridView.RefreshRowCell(i, inputEventValueGridColumn);
                    mainGridView.RefreshEditor(true);
                }

                // Update buffered
                if (bufferedInputLogicEventSettings.Count > i)
                {
                    // Buffered entry i is checked only for indexes below the grid's row count and
                    // the list's Count, and is cleared the same way as the grid row.
                    controlHandleEvent = bufferedInputLogicEventSettings[i] as ControlHandleLogicEvent;
                    if (controlHandleEvent != null && controlHandleEvent.ControlHandle == e.UniverseEntity)
                    {
                        controlHandleEvent.ControlHandle = null;
                    }
                }
            }
        }

        private void OnControlHandleInputSourceChanged(object sender, ControlHandleInputSourceEventArgs e)
        {
            // Once a handle's input source is no longer ControlInput, it is dropped from rows
            // here. That matches the control handle popup, which lists only ControlInput handles.
            if (e.InputSource != ControlHandleInputSource.ControlInput)
            {
                // see if the control handle is already assigned somewhere else, if so then we need to remove it
                RemoveDuplicateControlHandleFromGrid(e.ControlHandle);
            }
        }

        private void OnControlHandleAvailabilityChanged(object sender, ControlHandleAvailabilityEventArgs e)
        {
            // When another device reports that a handle is no longer available, it is cleared from
            // this grid. Reports raised for this control's own hardwareDevice are ignored.
            if (e.Available == false && e.HardwareDevice != hardwareDevice)
            {
                // see if the control handle is already assigned somewhere else, if so then we need to remove it
                RemoveDuplicateControlHandleFromGrid(e.ControlHandle);
            }
        }

        /// <summary>
        /// This event handler removes the audio input channel reference if the background source entity is removed
        /// </summary>
        private void OnZoneBackgroundSourceAfterDeleted(object sender, UniverseEntityEventArgs e)
        {
            // A deleted background source is matched through its AudioInputChannel, and any zone
            // state event whose BackgroundSource is that channel is set to null in both the grid
            // rows and the buffered list. This handler neither posts the editor nor refreshes
            // cells.
            ZoneBackgroundSourceEntity backgroundSource = e.UniverseEntity as ZoneBackgroundSourceEntity;
            if (backgroundSource != null)
            {
                for (int i = 0; i < mainGridView.DataRowCount; i++)
                {
                    ZoneStateLogicEvent zoneStateLogicEvent = mainGridView.GetRowCellValue(i, inputEventValueGridColumn) as ZoneStateLogicEvent;
                    if (zoneStateLogicEvent != null)
                    {
                        if (zoneStateLogicEvent.BackgroundSource == backgroundSource.AudioInputChannel)
                        {
                            zoneStateLogicEvent.BackgroundSource = null;
                        }
                    }

                    if (bufferedInputLogicEventSettings.Count > i)
                    {
                        zoneStateLogicEvent = bufferedInputLogicEventSettings[i] as ZoneStateLogicEvent;
                        if (zoneStateLogicEvent != null)
                        {
                            if (zoneStateLogicEvent.BackgroundSource == backgroundSource.AudioInputChannel)
                            {
                                zoneStateLogicEvent.BackgroundSource = null;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Method that gets called when a zone is added; hides the editor if we are editing the LogicEventValue column
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnZoneAdded(object sender, ZoneEventArgs e)
        {
            // Hide the editor if we are editing the eventvalue column
            HideEditorIfEditingEventValueColumn();
        }

        private void OnZoneUpdated(object sender, ZoneEventArgs e)
        {
            // Each row's InputEventType cell must hold a LogicInputEventType, because the unboxing
            // cast below throws on null. UserInput rows are matched as UserInputLogicEvent, and
            // ZoneState rows as ZoneLogicEventBase, which covers ZoneStateLogicEvent. Other types
            // are skipped. Rows whose Zones contain the updated zone are only refreshed.
            mainGridView.PostEditor();
            for (int i = 0; i < mainGridView.DataRowCount; i++)
            {
                // Get Event Type from Grid
                object eventTypeRow = mainGridView.GetRowCellValue(i, logicEventTypeGridColumn);
                object eventValueRow = mainGridView.GetRowCellValue(i, inputEventValueGridColumn);
                LogicInputEventType eventType = (LogicInputEventType)eventTypeRow;

                switch (eventType)
                {
                    case LogicInputEventType.UserInput:
                        {
                            UserInputLogicEvent logicEvent = eventValueRow as UserInputLogicEvent;
                            if (logicEvent != null && logicEvent.Zones != null && logicEvent.Zones.Contains(e.Zone) == true)
                            {
                                mainGridView.RefreshRowCell(i, inputEventValueGridColumn);
                                mainGridView.RefreshEditor(true);
                            }
                        }
                        break;

                    case LogicInputEventType.ZoneState:
                        {
                            ZoneLogicEventBase logicEvent = eventValueRow as ZoneLogicEventBase;
                            if (logicEvent != null && logicEvent.Zones != null && logicEvent.Zones.Contains(e.Zone) == true)
                            {
                                mainGridView.RefreshRowCell(i, inputEventValueGridColumn);
                                mainGridView.RefreshEditor(true);
                            }
                        }
                        break;
                }

            }

            // Hide the editor if we are editing the eventvalue column
            HideEditorIfEditingEventValueColumn();
        }

        private void OnZoneDeleted(object sender, ZoneEventArgs e)
        {
            // Removes the deleted zone from the Zones list of UserInput and ZoneState rows and
            // refreshes them. For example, Zones {A, Z} becomes {A} when Z is deleted. Removing
            // the last zone leaves an empty list, not null.
            mainGridView.PostEditor();
            for (int i = 0; i < mainGridView.DataRowCount; i++)
            {
                // Get Event Type from Grid
                object eventTypeRow = mainGridView.GetRowCellValue(i, logicEventTypeGridColumn);
                object eventValueRow = mainGridView.GetRowCellValue(i, inputEventValueGridColumn);
                LogicInputEventType eventType = (LogicInputEventType)eventTypeRow;

                switch (eventType)
                {
                    case LogicInputEventType.UserInput:
                        {
                            UserInputLogicEvent logicEvent = eventValueRow as UserInputLogicEvent;
                            if (logicEvent != null)
                            {
                                if (logicEvent.Zones != null && logicEvent.Zones.Contains(e.Zone) == true)
                                {
                                    logicEvent.Zones.Remove(e.Zone);
                                }
                                mainGridView.RefreshRowCell(i, inputEventValueGridColumn);
                                mainGridView.RefreshEditor(true);
                            }
                        }
                        break;

                    case LogicInputEventType.ZoneState:
                        {
                            ZoneLogicEventBase logicEvent = eventValueRow as ZoneLogicEventBase;
                            if (logicEvent != null)
                            {
                                if (logicEvent.Zones != null && logicEvent.Zones.Contains(e.Zone) == true)
                                {
                                    logicEvent.Zones.Remove(e.Zone);
                                }
                                mainGridView.RefreshRowCell(i, inputEventValueGridColumn);
                                mainGridView.RefreshEditor(true);
                            }
                        }
                        break;
                }

                // Buffered entries are classified by bufferedInputLogicTypeSettings, not by the
                // grid's type cell, so this step runs only when both buffered lists reach index i.
                if (bufferedInputLogicEventSettings.Count > i && bufferedInputLogicTypeSettings.Count > i)
                {
                    eventType = bufferedInputLogicTypeSettings[i];
                    switch (eventType)
                    {
                        case LogicInputEventType.UserInput:
                            {
                                UserInputLogicEvent logicEvent = bufferedInputLogicEventSettings[i] as UserInputLogicEvent;
                                if (logicEvent != null && logicEvent.Zones != null && logicEvent.Zones.Contains(e.Zone) == true)
                                {
                                    logicEvent.Zones.Remove(e.Zone);
                                }
                            }
                            break;

                        case LogicInputEventType.ZoneState:
                            {
                                ZoneLogicEventBase logicEvent = bufferedInputLogicEventSettings[i] as ZoneLogicEventBase;
                                if (logicEvent != null && logicEvent.Zones != null && logicEvent.Zones.Contains(e.Zone) == true)
                                {
                                    logicEvent.Zones.Remove(e.Zone);
                                }
                            }
                            break;
                    }
                }
            }

            // Hide the editor if we are editing the eventvalue column
            HideEditorIfEditingEventValueColumn();
        }

        /// <summary>
        /// Method that hides the editor if the we are editing the event value columnn (in preparation for a refresh of the grid)
        /// </summary>
        private void HideEditorIfEditingEventValueColumn()
        {
            // Closes the open editor on the value column, so the next time it opens it is built
            // from current data and not from a list taken before the change.
            if (mainGridView.FocusedColumn == this.inputEventValueGridColumn)
            {
                mainGridView.HideEditor();
            }
        }

        /// <summary>
        /// Method that gets called when a VI6 is updated
        /// </summary>
        private void OnVI6Updated(object sender, Teltetia.BusinessLayer.UniverseEntityEventArgs e)
        {
            // Each of the VI6's input channels is passed to UpdateReferencedInputChannels, which
            // either refreshes or clears the rows that point to it.
            VI6 vi6 = e.UniverseEntity as VI6;
            if (vi6 != null)
            {
                foreach (DeviceAudioInputChannel inputChannel in vi6.InputChannels)
                {
                    UpdateReferencedInputChannels(sender, inputChannel);
                }
            }
        }

        /// <summary>
        /// Method that gets called when a VI6 is deleted
        /// </summary>
        private void OnVI6Deleted(object sender, Teltetia.BusinessLayer.UniverseEntityEventArgs e)
        {
            // Every input channel of the deleted VI6 is cleared from grid rows and buffered
            // entries.
            VI6 vi6 = e.UniverseEntity as VI6;
            if (vi6 != null)
            {
                foreach (DeviceAudioInputChannel inputChannel in vi6.InputChannels)
                {
                    DeleteReferencedInputChannels(sender, inputChannel);
                }
            }
        }

        /// <summary>
        /// Method that updates the input channel combo box and values
        /// </summary>
        private void UpdateReferencedInputChannels(object sender, DeviceAudioInputChannel inputChannel)
        {
            // First check to see if this input channel is still of type local user input. It could have been changed, in which case we need to delete 
            // any references
            if (inputChannel.InputChannelType != InputChannelType.User)
            {
                // A channel whose type is no longer User is handled like a deleted one, and its
                // references are cleared. Otherwise the matching rows are only refreshed.
                DeleteReferencedInputChannels(sender, inputChannel);
                return;
            }

            mainGridView.PostEditor();
            for (int i = 0; i < mainGridView.DataRowCount; i++)
            {
                UserInputLogicEvent logicEvent = mainGridView.GetRowCellValue(i, inputEventValueGridColumn) as UserInputLogicEvent;
                if (logicEvent != null && logicEvent.InputChannel == inputChannel)
                {
                    mainGridView.RefreshRowCell(i, inputEventValueGridColumn);
                    mainGridView.RefreshEditor(true);
                }
            }
        }

        /// <summary>
        /// Method that clears the references to the input channel and refreshes the values
        /// </summary>
        private void DeleteReferencedInputChannels(object sender, DeviceAudioInputChannel inputChannel)
        {
            // Matches the channel with == and sets it to null in both grid rows and buffered
            // entries. Every UserInput row is refreshed, whether or not it matched.
            mainGridView.PostEditor();
            for (int i = 0; i < mainGridView.DataRowCount; i++)
            {
                UserInputLogicEvent logicEvent = mainGridView.GetRowCellValue(i, inputEventValueGridColumn) as UserInputLogicEvent;
                if (logicEvent != null)
                {
                    if (logicEvent.InputChannel == inputChannel)
                    {
                        logicEvent.InputChannel = null;
                    }
                    mainGridView.RefreshRowCell(i, inputEventValueGridColumn);
                    mainGridView.RefreshEditor(true);
                }

                if (bufferedInputLogicEventSettings.Count > i)
                {
                    logicEvent = bufferedInputLogicEventSettings[i] as UserInputLogicEvent;
                    if (logicEvent != null && logicEvent.InputChannel == inputChannel)
                    {
                        logicEvent.InputChannel = null;
                    }
                }
            }
        }

        /// <summary>
        /// Method that gets called when a PageCode is updated
        /// </summary>
        private void OnPageCodeUpdated(object sender, PageCodeEventArgs e)
        {
            // For rows that point to the updated page code and whose type is PageCode, the event
            // is passed to LogicEventManager.ValidatePreRecordedPageCodeEventValue.
            // PreRecordedPageCode rows also hold a PageCodeLogicEvent but are left out by this
            // type check. Every page code row is refreshed afterwards.
            mainGridView.PostEditor();
            for (int i = 0; i < mainGridView.DataRowCount; i++)
            {
                PageCodeLogicEvent pageCode = mainGridView.GetRowCellValue(i, inputEventValueGridColumn) as PageCodeLogicEvent;
                if (pageCode != null)
                {
                    if (pageCode.PageCode == e.PageCode)
                    {
                        if ((LogicInputEventType)mainGridView.GetRowCellValue(i, logicEventTypeGridColumn) == LogicInputEventType.PageCode)
                        {
                            LogicEventManager.ValidatePreRecordedPageCodeEventValue(pageCode);
                        }
                    }

                    mainGridView.RefreshRowCell(i, inputEventValueGridColumn);
                    mainGridView.RefreshEditor(true);
                }

                if (bufferedInputLogicEventSettings.Count > i && bufferedInputLogicTypeSettings.Count > i)
                {
                    pageCode = bufferedInputLogicEventSettings[i] as PageCodeLogicEvent;
                    if (pageCode != null)
                    {
                        if (pageCode.PageCode == e.PageCode)
                        {
                            // The buffered entry is checked against its own buffered type, so it
                            // is treated the same way as its grid row only while both lists match
                            // the grid.
                            if (bufferedInputLogicTypeSettings[i] == LogicInputEventType.PageCode)
                            {
                                LogicEventManager.ValidatePreRecordedPageCodeEventValue(pageCode);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Event that gets raised when a page code event AND PageCode assignment is deleted.
        /// </summary>
        protected virtual void OnPageCodeDeleted(object sender, PageCodeEventArgs e)
        {
            // Virtual so derived panels can add to it. The base version sets matching page codes
            // to null in grid rows and buffered entries and refreshes every page code row.
            mainGridView.PostEditor();
            for (int i = 0; i < mainGridView.DataRowCount; i++)
            {
                PageCodeLogicEvent pageCodeEvent = mainGridView.GetRowCellValue(i, inputEventValueGridColumn) as PageCodeLogicEvent;
                if (pageCodeEvent != null)
                {
                    if (pageCodeEvent.PageCode == e.PageCode)
                    {
                        pageCodeEvent.PageCode = null;
                    }
                    mainGridView.RefreshRowCell(i, inputEventValueGridColumn);
                    mainGridView.RefreshEditor(true);
                }

                if (bufferedInputLogicEventSettings.Count > i)
                {
                    pageCodeEvent = bufferedInputLogicEventSettings[i] as PageCodeLogicEvent;
                    if (pageCodeEvent != null)
                    {
                        if (pageCodeEvent.PageCode == e.PageCode)
                        {
                            pageCodeEvent.PageCode = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Event that gets raised when an emergency page code is updated.
        /// </summary>
        protected void OnEmergencyPageCodeUpdated(object sender, UniverseEntityEventArgs e)
        {
            // The updated entity is not compared here. Every EmergencyPageCode row is refreshed
            // whichever emergency page code changed.
            mainGridView.PostEditor();
            for (int i = 0; i < mainGridView.DataRowCount; i++)
            {
                EmergencyPageCodeLogicEvent emergencyCode = mainGridView.GetRowCellValue(i, inputEventValueGridColumn) as EmergencyPageCodeLogicEvent;
                if (emergencyCode != null)
                {
                    mainGridView.RefreshRowCell(i, inputEventValueGridColumn);
                    mainGridView.RefreshEditor(true);
                }
            }
        }

        /// <summary>
        /// Event that gets raised when an emergency page code event AND EmergencyPageCode assignment is deleted.
        /// </summary>
        protected virtual void OnEmergencyPageCodeDeleted(object sender, UniverseEntityEventArgs e)
        {
            // Matches by the deleted entity, sets it to null in grid and buffered entries, and
            // refreshes every emergency page code row.
            mainGridView.PostEditor();
            for (int i = 0; i < mainGridView.DataRowCount; i++)
            {
                EmergencyPageCodeLogicEvent emergencyCodeEvent = mainGridView.GetRowCellValue(i, inputEventValueGridColumn) as EmergencyPageCodeLogicEvent;
                if (emergencyCodeEvent != null)
                {
                    if (emergencyCodeEvent.EmergencyPageCode == e.UniverseEntity)
                    {
                        emergencyCodeEvent.EmergencyPageCode = null;
                    }
                    mainGridView.RefreshRowCell(i, inputEventValueGridColumn);
                    mainGridView.RefreshEditor(true);
                }

                if (bufferedInputLogicEventSettings.Count > i)
                {
                    emergencyCodeEvent = bufferedInputLogicEventSettings[i] as EmergencyPageCodeLogicEvent;
                    if (emergencyCodeEvent != null)
                    {
                        if (emergencyCodeEvent.EmergencyPageCode == e.UniverseEntity)
                        {
                            emergencyCodeEvent.EmergencyPageCode = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Method that updates the user input channel item when the current input channel in the VI6 input channel panel changes.
        /// </summary>
        private void OnDeviceInputChannelPanelCurrentInputChannelChanged(VI6InputChannelData inputChannelData)
        {
            // Saves any open edit, then updates the user input popup's item for this channel Id. A
            // null argument is ignored.
            mainGridView.PostEditor();
            if (inputChannelData != null)
            {
                userInputPopupEdit.UpdateChannelItem(inputChannelData.Id, inputChannelData);
            }
        }

        private void OnDeviceInputChannelPanelSelectedInputChannelTypeChanged(VI6InputChannelData inputChannelData)
        {
            // Updates the popup's channel item first, then removes row references to the channel
            // if its new type is not User. The argument is read without a null check.
            userInputPopupEdit.UpdateChannelItem(inputChannelData.Id, inputChannelData);
            RemoveInputChannelReferences(inputChannelData.Id, inputChannelData.InputChannelType);
        }

        private void OnMainGridViewCellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            // If the EventType changed, then convert the event type.
            if (e.Column.FieldName == "InputEventType")
            {
                // e.Value is the new type, not yet committed, and must be a LogicInputEventType,
                // which the EditValueChanging unwrap provides. The row's old value object is
                // thrown away even when switching between PageCode and PreRecordedPageCode.
                LogicInputEventType inputEventType = (LogicInputEventType)e.Value;
                ConvertLogicEventType(inputEventType, e.RowHandle);

                // Refresh the LogicEventValue editor when the eventtype is changed
                mainGridView.RefreshRowCell(e.RowHandle, inputEventValueGridColumn);
            }

            // Raised for every cell edit, not only for event type changes.
            OnChanging();
        }

        /// <summary>
        /// Method that converts the LogicEventType
        /// </summary>
        /// <param name="inputEventType"></param>
        /// <param name="rowHandle"></param>
        protected virtual void ConvertLogicEventType(LogicInputEventType inputEventType, int rowHandle)
        {
            // The direct cast throws if the row is not a BaseDeviceInputLogicEventProxy. A new
            // enum value needs a case here and in AssignRepositoryItemForInputEventType, or the
            // default branch throws.
            BaseDeviceInputLogicEventProxy proxy = (BaseDeviceInputLogicEventProxy)mainGridView.GetRow(rowHandle);

            switch (inputEventType)
            {
                case LogicInputEventType.ControlHandle:
                    proxy.InputEventValue = new ControlHandleLogicEvent(null);
                    break;

                case LogicInputEventType.PageCode:
                    proxy.InputEventValue = new PageCodeLogicEvent(null);
                    break;

                case LogicInputEventType.PreRecordedPageCode:
                    proxy.InputEventValue = new PageCodeLogicEvent(null);
                    break;

                case LogicInputEventType.EmergencyPageCode:
                    proxy.InputEventValue = new EmergencyPageCodeLogicEvent(null);
                    break;

                case LogicInputEventType.EmergencyPageCodeAllZones:
                    // These types carry no value object. GetLogicEvents skips such rows because
                    // their value is null.
                    proxy.InputEventValue = null;
                    break;

                case LogicInputEventType.UserInput:
                    proxy.InputEventValue = new UserInputLogicEvent(null);
                    break;

                case LogicInputEventType.None:
                    // None and EmergencyZoneReset get an UnassignedLogicEvent, not null, so
                    // GetLogicEvents still returns an entry for them.
                    proxy.InputEventValue = new UnassignedLogicEvent();
                    break;

                case LogicInputEventType.SystemMute:
                    proxy.InputEventValue = null;
                    break;

                case LogicInputEventType.ZoneState:
                    // ZoneStateLogicEvent accept null SortedZoneList 
                    proxy.InputEventValue = new ZoneStateLogicEvent(null);
                    break;

                case LogicInputEventType.EmergencyZoneReset:
                    proxy.InputEventValue = new UnassignedLogicEvent();
                    break;
                
                default:
                    throw new NotImplementedException("Unsupported Logic Event Type: " + inputEventType.ToString());
            }
        }

        private void OnMainGridViewCellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (e.Column.FieldName == "ThresholdLow" || e.Column.FieldName == "ThresholdHigh")
            {
                // Both thresholds are read as bytes, and Convert.ToByte turns a null cell into 0.
                // If the user sets low to 80 while high is 60, low is set back to 60. If high is
                // set to 20 while low is 40, high becomes 40.
                byte changedValue = Convert.ToByte(e.Value);
                if (e.Column.FieldName == "ThresholdLow")
                {
                    byte highValue = Convert.ToByte(mainGridView.GetRowCellValue(e.RowHandle, "ThresholdHigh"));
                    if (changedValue > highValue)
                    {
                        // SetRowCellValue raises CellValueChanged again. On that second pass the
                        // two values are equal, so nothing more is changed and OnChanged is raised
                        // a second time.
                        mainGridView.SetRowCellValue(e.RowHandle, "ThresholdLow", highValue);
                    }
                }
                else
                {
                    byte lowValue = Convert.ToByte(mainGridView.GetRowCellValue(e.RowHandle, "ThresholdLow"));
                    if (changedValue < lowValue)
                    {
                        mainGridView.SetRowCellValue(e.RowHandle, "ThresholdHigh", lowValue);
                    }
                }
            }

            // Raised after every committed cell change, including the clamping rewrite above.
            OnChanged();
        }

        /// <summary>
        /// Method that gets called when the grid pops up it's context menu
        /// </summary>
        private void OnMainGridViewPopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            // Make sure we disallow popping up the gridview's default context menu
            e.Allow = false;
        }

        /// <summary>
        /// Method that gets called when the InputEventType combobox value has changed
        /// </summary>
        protected virtual void OnInputEventTypeComboBoxEditValueChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Method that gets called when the InputEventType combobox editvalue is to be changed
        /// </summary>
        private void OnInputEventTypeComboBoxEditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            // Only the custom databinding for the combobox will return an instance of the EnumComboBoxItem    
            // otherwise it will simply the value we want.
            EnumComboBoxItem<LogicInputEventType> eventTypeComboBoxItem = e.NewValue as EnumComboBoxItem<LogicInputEventType>;
            // Any other value is left as it is, so a plain LogicInputEventType passes through
            // unchanged.
            if (eventTypeComboBoxItem != null)
            {
                e.NewValue = eventTypeComboBoxItem.Value;
            }
        }

        /// <summary>
        /// Method that sets the display text of the inputeventvalue description
        /// </summary>
        private void OnInputEventTypeComboBoxCustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
        {
            // PageCode is shown with the Resources.IdPageCode text instead of its enum
            // description. Every other enum value uses EnumHelper.GetDescription, and wrapped
            // items show their own Text.
            if (e.Value is LogicInputEventType)
            {
                if ((LogicInputEventType)e.Value == LogicInputEventType.PageCode)
                {
                    e.DisplayText = Resources.IdPageCode;
                    return;
                }

                e.DisplayText = Teltetia.Core.EnumHelper.GetDescription((LogicInputEventType)e.Value);
            }
            else if (e.Value is EnumComboBoxItem<LogicInputEventType>)
            {
                e.DisplayText = (e.Value as EnumComboBoxItem<LogicInputEventType>).Text;
            }
        }

        /// <summary>
        /// Method that restricts the type of editor per cell depending on eventtype combobox value
        /// </summary>
        protected virtual void OnMainGridViewCustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            // Only the value column is handled. Rows that are not a BaseDeviceInputLogicEventProxy
            // keep whatever editor the grid would use otherwise.
            if (e.Column.FieldName == inputEventValueGridColumn.FieldName)
            {
                BaseDeviceInputLogicEventProxy eventType = mainGridView.GetRow(e.RowHandle) as BaseDeviceInputLogicEventProxy;
                if (eventType != null)
                {
                    AssignRepositoryItemForInputEventType(eventType.InputEventType, e);
                }
            }
        }

        /// <summary>
        /// Method that assigns the repository item for the inputeventtype
        /// </summary>
        /// <param name="eventType"></param>
        /// <param name="e"></param>
        protected virtual void AssignRepositoryItemForInputEventType(LogicInputEventType eventType, CustomRowCellEditEventArgs e)
        {
            // PageCode and PreRecordedPageCode share pageCodeComboBox, and the four types without
            // a value share emptyEditor. An event type with no case here throws when the grid asks
            // for that cell's editor.
            switch (eventType)
            {
                case LogicInputEventType.ControlHandle:
                    e.RepositoryItem = controlHandleComboBox;
                    break;

                case LogicInputEventType.PageCode:
                    e.RepositoryItem = pageCodeComboBox;
                    break;

                case LogicInputEventType.PreRecordedPageCode:
                    e.RepositoryItem = pageCodeComboBox;
                    break;

                case LogicInputEventType.EmergencyPageCode:
                    e.RepositoryItem = emergencyCodeComboBox;
                    break;

                case LogicInputEventType.UserInput:
                    e.RepositoryItem = userInputPopupEdit;
                    break;

                case LogicInputEventType.ZoneState:
                    e.RepositoryItem = zoneStatePopupEdit;
                    break;

                case LogicInputEventType.None:
                    e.RepositoryItem = emptyEditor;
                    break;

                case LogicInputEventType.SystemMute:
                    e.RepositoryItem = emptyEditor;
                    break;

                case LogicInputEventType.EmergencyPageCodeAllZones:
                    e.RepositoryItem = emptyEditor;
                    break;

                case LogicInputEventType.EmergencyZoneReset:
                    e.RepositoryItem = emptyEditor;
                    break;

                default:
                    throw new NotImplementedException("Unsupported Logic Event Type: " + eventType.ToString());
            }
        }

        /// <summary>
        /// Method that gets called when an pagecode combobox pops up (we need to update the list here, that is why we have to do it this way)
        /// </summary>
        protected virtual void OnPageCodeComboBoxQueryPopUp(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The sender is the in-place ComboBoxEdit. Its item list is cleared and rebuilt each
            // time it opens, so it follows the world's current page codes.
            DevExpress.XtraEditors.ComboBoxEdit comboBox = sender as DevExpress.XtraEditors.ComboBoxEdit;
            comboBox.Properties.Items.Clear();

            // Add blank first
            PageCodeLogicEvent pageCodeEvent = new PageCodeLogicEvent(null);
            // A PageCodeLogicEvent with no page code goes first so the user can clear the
            // selection.
            comboBox.Properties.Items.Add(pageCodeEvent);

            // Add Pagecodes
            if (world != null)
            {
                foreach (PageCode pageCode in world.PageCodes)
                {
                    if (pageCode.IsRecordedAnnouncement)
                    {
                        // Only recorded announcements are listed. One is left out only when
                        // AutoRepeat is set, enabled and infinite. A null AutoRepeat, a disabled
                        // one or a finite one keeps the page code in the list.
                        if (pageCode.AutoRepeat == null || pageCode.AutoRepeat.Enabled == false || pageCode.AutoRepeat.IsInfinitePlayback == false)
                        {
                            pageCodeEvent = new PageCodeLogicEvent(pageCode);
                            comboBox.Properties.Items.Add(pageCodeEvent);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Method that gets called when the control handle editvalue is about to be changed
        /// </summary>
        private void OnControlHandleComboBoxEditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            // Before the new value is stored, the handle is cleared from every row, including the
            // old value of the row being edited. After the new value is stored, the handle sits in
            // at most one row of this grid. Picking the blank item skips this step.
            ControlHandleLogicEvent controlHandleEvent = e.NewValue as ControlHandleLogicEvent;
            if (controlHandleEvent != null && controlHandleEvent.ControlHandle != null)
            {
                RemoveDuplicateControlHandleFromGrid(controlHandleEvent.ControlHandle);
            }
        }

        /// <summary>
        /// Method that gets called when the control handle combobox pops up
        /// </summary>
        private void OnControlHandleComboBoxQueryPopUp(object sender, System.ComponentModel.CancelEventArgs e)
        {
            DevExpress.XtraEditors.ComboBoxEdit comboBox = sender as DevExpress.XtraEditors.ComboBoxEdit;
            comboBox.Properties.Items.Clear();

            // Add blank first
            ControlHandleLogicEvent controlHandleEvent = new ControlHandleLogicEvent(null);
            comboBox.Properties.Items.Add(controlHandleEvent);

            // Reads world without a null check, so SetControlDetail must have run. Only handles
            // whose input source is ControlInput are offered, after a blank entry.
            foreach (ControlHandle controlHandle in world.ControlHandles)
            {
                if (controlHandle.InputSource == ControlHandleInputSource.ControlInput)
                {
                    controlHandleEvent = new ControlHandleLogicEvent(controlHandle);
                    comboBox.Properties.Items.Add(controlHandleEvent);
                }
            }
        }

        /// <summary>
        /// Method that gets called when the zones combobox pops up
        /// </summary>
        private void OnZonesComboBoxEditQueryPopUp(object sender, System.ComponentModel.CancelEventArgs e)
        {
            DevExpress.XtraEditors.CheckedComboBoxEdit comboBox = sender as DevExpress.XtraEditors.CheckedComboBoxEdit;
            // A new SortedZoneList is built from world.Zones each time the popup opens, so it
            // shows zones added or removed since the last opening.
            comboBox.Properties.DataSource = new Teltetia.Core.SortedZoneList(world.Zones);
        }

        /// <summary>
        /// Method that gets called when the zones value is changing in the combobox
        /// </summary>
        private void OnZonesComboBoxEditEditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            // The checked zones are collected from the repository item's Items, in their list
            // order. If none are checked, the list becomes null instead of an empty list.
            SortedZoneList zoneList = new SortedZoneList();
            foreach (DevExpress.XtraEditors.Controls.CheckedListBoxItem item in zonesComboBoxEdit.Items)
            {
                if (item.CheckState == CheckState.Checked)
                {
                    zoneList.Add((Teltetia.Core.Zone)item.Value);
                }
            }

            if (zoneList.Count == 0)
            {
                zoneList = null;
            }

            // Get Event Type from Grid
            LogicInputEventType eventType = (LogicInputEventType)mainGridView.GetFocusedRowCellValue(logicEventTypeGridColumn);
            switch (eventType)
            {
                case LogicInputEventType.ZoneState:
                    e.NewValue = new ZoneStateLogicEvent(zoneList);
                    break;
            }
        }

        /// <summary>
        /// Method that gets called when the emergency zones combobox pops up
        /// </summary>
        private void OnEmergencyZonesComboBoxQueryPopUp(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Rebuilds the list with a blank EmergencyZoneResetLogicEvent first, then one
            // EmergencyZoneResetLogicEvent for each emergency zone in world.
            DevExpress.XtraEditors.ComboBoxEdit comboBox = sender as DevExpress.XtraEditors.ComboBoxEdit;
            comboBox.Properties.Items.Clear();

            // Add blank first
            comboBox.Properties.Items.Add(new EmergencyZoneResetLogicEvent(null));

            foreach (Teltetia.Core.EmergencyZone emergencyZone in world.EmergencyZones)
            {
                comboBox.Properties.Items.Add(new EmergencyZoneResetLogicEvent(emergencyZone));
            }

            comboBox.Properties.Items.AddRange(new List<EmergencyZone>(world.EmergencyZones));           
        }
        #endregion

        /// <summary>
        /// Method that gets called when the grid view has a keydown event
        /// </summary>
        protected virtual void OnMainGridViewKeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Virtual method that is called when the focused row has changed on the grid view
        /// </summary>
        protected virtual void OnMainGridViewFocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
        }

        /// <summary>
        /// Method that sets the control hardware device, which we need in this user control
        /// </summary>
        /// <param name="device"></param>
        public void SetControlDetail(HardwareDevice device)
        {
            // If VI6DeviceInputChannelPanel is already set, the zone state popup gets the panel's
            // channel data. The panel therefore has to be assigned before this call for that popup
            // to see VI6 channels.
            this.hardwareDevice = device;
            world = device.World;
            userInputPopupEdit.World = world;
            zoneStatePopupEdit.World = world;
            if (vi6DeviceInputChannelPanel != null)
            {
                zoneStatePopupEdit.ZoneStateControl.VI6InputChannels = vi6DeviceInputChannelPanel.DataSource;
            }
        }

        /// <summary>
        /// Method that removes a control handle from the grid if it exists - this is done when the control handle is assigned somewhere else
        /// </summary>
        /// <param name="handle"></param>
        public void RemoveDuplicateControlHandleFromGrid(ControlHandle handle)
        {
            // Public, so other panels can call it, and it is also reached from the availability,
            // input source and control handle combo handlers. OnChanging is raised once for each
            // grid row actually cleared. Buffered entries are cleared without raising it.
            mainGridView.PostEditor();
            for (int i = 0; i < mainGridView.DataRowCount; i++)
            {
                ControlHandleLogicEvent handleEvent = mainGridView.GetRowCellValue(i, inputEventValueGridColumn) as ControlHandleLogicEvent;
                if (handleEvent != null)
                {
                    if (handleEvent.ControlHandle == handle)
                    {
                        handleEvent.ControlHandle = null;

                        OnChanging();
                    }
                    mainGridView.RefreshRowCell(i, inputEventValueGridColumn);
                    mainGridView.RefreshEditor(true);
                }

                if (bufferedInputLogicEventSettings.Count > i)
                {
                    handleEvent = bufferedInputLogicEventSettings[i] as ControlHandleLogicEvent;
                    if (handleEvent != null && handleEvent.ControlHandle == handle)
                    {
                        handleEvent.ControlHandle = null;
                    }
                }
            }
        }

        /// <summary>
        /// Function that raises the Changing Event
        /// </summary>
        protected void OnChanging()
        {
            // Checked for null because raising an event that has no subscribers would throw. A new
            // EventArgs is passed each time.
            if (Changing != null)
            {
                Changing(this, new EventArgs());
            }
        }

        /// <summary>
        /// Function that raises the Changed Event
        /// </summary>
        protected void OnChanged()
        {
            // Same null check as OnChanging. Subscribers get this control as sender.
            if (Changed != null)
            {
                Changed(this, new EventArgs());
            }
        }

        #region Private Methods
        /// <summary>
        /// Method that removes input channel assignments when the channel is no longer a local user input
        /// </summary>
        private void RemoveInputChannelReferences(int channelId, InputChannelType channelType)
        {
            // Channels are matched by ChannelNumber against channelId, not by reference. When
            // channelType is User nothing is changed. For example, if channel 3 switches to a
            // non-User type, each row whose channel number is 3 is cleared and raises OnChanging,
            // and matching buffered entries are cleared too.
            mainGridView.PostEditor();
            for (int i = 0; i < mainGridView.DataRowCount; i++)
            {
                UserInputLogicEvent logicEvent = mainGridView.GetRowCellValue(i, inputEventValueGridColumn) as UserInputLogicEvent;
                if (logicEvent != null && logicEvent.InputChannel != null && logicEvent.InputChannel.ChannelNumber == channelId && channelType != InputChannelType.User)
                {
                    logicEvent.InputChannel = null;
                    mainGridView.RefreshRowCell(i, inputEventValueGridColumn);
                    mainGridView.RefreshEditor(true);
                    OnChanging();
                }

                if (bufferedInputLogicEventSettings.Count > i)
                {
                    logicEvent = bufferedInputLogicEventSettings[i] as UserInputLogicEvent;
                    if (logicEvent != null && logicEvent.InputChannel != null && logicEvent.InputChannel.ChannelNumber == channelId && channelType != InputChannelType.User)
                    {
                        logicEvent.InputChannel = null;
                    }
                }
            }
        }
        #endregion

        #endregion

        #region IDisposable overrides
        /// <summary>
        /// Necessary IDisposable method (triggered by containing control!)
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Disposes only the components container and the base control. ObserverService
            // subscriptions are not removed here, so RemoveEventHandlers has to be called to
            // detach them.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
