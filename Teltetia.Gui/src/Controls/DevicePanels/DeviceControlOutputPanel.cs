/*
 * Edits a hardware device's control outputs in a DevExpress grid, with one row per output, each
 * wrapped in an UpdatableDeviceControlOutput held in a list the grid is bound to. SetControlDetail
 * fills that list and gives the world and device to the popup editors. Grid events then pick an
 * editor for each cell, and when a row's event type changes they reset its event value to a fresh
 * default of the new type. ApplyChanges calls Execute on each row. Handlers on the static
 * ObserverService repaint or clear rows, and the parallel buffer lists, when entities they point
 * at are updated or deleted. The constructor subscribes those handlers, so ReleaseEventHandlers
 * has to run before the panel is dropped, or the static events keep the instance reachable and it
 * keeps reacting.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System.ComponentModel;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using Teltetia.BusinessLayer;
using Teltetia.Core;
using Teltetia.Gui.Services;
using Teltetia.Gui.Models;
using DevExpress.Skins;
using Teltetia.Network.Emergency;
using Teltetia.Devices;

namespace Teltetia.Gui.Controls.DevicePanels
{
    public partial class DeviceControlOutputPanel : System.Windows.Forms.UserControl
    {        
        /// <summary>
        /// Comes from the device passed to SetControlDetail and stays null until that call. The
        /// control handle popup and the EmergencyIndicator branch of the cell-change handler read
        /// it, so they need SetControlDetail to have run first.
        /// </summary>
        World world;
        /// <summary>
        /// The device whose outputs are being edited. It is also handed to every popup editor and
        /// checked for VO4 when a row is switched to PagingActivity.
        /// </summary>
        HardwareDevice hardwareDevice;

        /// <summary>
        /// These popup editors are built here in code rather than in InitializeComponent.
        /// CustomRowCellEdit assigns them per row, and SetControlDetail sets their World and
        /// Device.
        /// </summary>
        RepositoryItemEmergencyMessagePopupEdit emergencyMessagePopupEdit;
        RepositoryItemEmergencyIndicatorPopupEdit emergencyIndicatorPopupEdit;
        RepositoryItemPagingActivityPopupEdit pagingActivityPopupEdit;
        RepositoryItemPageCodeZonePopupEdit pageCodeZonePopupEdit;

        /// <summary>
        /// The grid is bound to this one list instance, so reloads clear and refill it instead of
        /// replacing it. ControlOutputs hands the same instance to callers.
        /// </summary>
        List<UpdatableDeviceControlOutput> dataSource;
        bool showChannelActive;
        /// <summary>
        /// A plain RepositoryItem used as the value-column editor for rows whose event type has no
        /// dedicated editor, for example None or ChannelActive.
        /// </summary>
        RepositoryItem emptyEditor;

        /// <summary>
        /// These two lists run in parallel with the grid rows, by row index. This class never adds
        /// to or removes from them; it only overwrites or reads existing slots. Outside code has to
        /// size them, and every access checks Count first.
        /// </summary>
        protected List<LogicEventBase> bufferedOutputLogicEventSettings;
        protected List<LogicOutputEventType> bufferedOutputLogicTypeSettings;

        /// <summary>
        /// Raised by OnModified after any grid cell value change, not just changes to the event
        /// type.
        /// </summary>
        public event EventHandler AfterModified;

        /// <summary>
        /// The order matters. InitializeComponent creates the designer editors that LayoutControl
        /// then fills and wires, the grid is bound before emptyEditor is registered, and the static
        /// subscriptions come last, once all state they touch exists.
        /// </summary>
        public DeviceControlOutputPanel()
            : base()
        {
            InitializeComponent();

            this.emergencyMessagePopupEdit = new RepositoryItemEmergencyMessagePopupEdit();
            this.emergencyIndicatorPopupEdit = new RepositoryItemEmergencyIndicatorPopupEdit();
            this.pagingActivityPopupEdit = new RepositoryItemPagingActivityPopupEdit();
            this.pageCodeZonePopupEdit = new RepositoryItemPageCodeZonePopupEdit();

            this.dataSource = new List<UpdatableDeviceControlOutput>();
            // Binds to the still-empty list; later rows appear by mutating this same list.
            this.mainGridControl.DataSource = dataSource;

            this.emptyEditor = new RepositoryItem();
            // Registering it with the grid control puts it in the grid's repository next to the
            // designer editors.
            this.mainGridControl.RepositoryItems.Add(emptyEditor);
            this.LayoutControl();

            //-------------------------
            // Initialise buffer lists
            //-------------------------
            this.bufferedOutputLogicEventSettings = new List<LogicEventBase>();
            this.bufferedOutputLogicTypeSettings = new List<LogicOutputEventType>();

            // Subscribes to static ObserverService events. Each subscription is undone only by
            // ReleaseEventHandlers.
            SetStaticEventHandlers();
        }

        /// <summary>
        /// Exposes the inner view and editors so hosting code can adjust columns and items
        /// directly.
        /// </summary>
        public DevExpress.XtraGrid.Views.Grid.GridView GridView { get { return this.mainGridView; } }
        public DevExpress.XtraEditors.Repository.RepositoryItemComboBox OutputEventTypeComboBox { get { return this.outputEventTypeComboBox; } }
        public RepositoryItemEmergencyMessagePopupEdit EmergencyMessagePopupEdit { get { return this.emergencyMessagePopupEdit; } }

        /// <summary>
        /// Returns the live bound list, not a copy. Index i matches grid row handle i because
        /// sorting, grouping and filtering are turned off in InitializeComponent.
        /// </summary>
        public List<UpdatableDeviceControlOutput> ControlOutputs { get { return this.dataSource; } }

        /// <summary>
        /// Toggles whether ChannelActive is offered in the event type dropdown. It does not change
        /// rows that already hold ChannelActive.
        /// </summary>
        public bool ShowChannelActive
        {
            get { return this.showChannelActive; }
            set
            {
                this.showChannelActive = value;

                // Contains and Remove receive a fresh EnumComboBoxItem. Finding the existing entry
                // therefore depends on how that type compares items. The Contains guard stops a
                // second ChannelActive entry when true is set twice.
                if (showChannelActive)
                {
                    if (!this.outputEventTypeComboBox.Items.Contains(new EnumComboBoxItem<LogicOutputEventType>(LogicOutputEventType.ChannelActive))) this.outputEventTypeComboBox.Items.Add(new EnumComboBoxItem<LogicOutputEventType>(LogicOutputEventType.ChannelActive));
                }
                else
                {
                    if (this.outputEventTypeComboBox.Items.Contains(new EnumComboBoxItem<LogicOutputEventType>(LogicOutputEventType.ChannelActive))) this.outputEventTypeComboBox.Items.Remove(new EnumComboBoxItem< LogicOutputEventType>(LogicOutputEventType.ChannelActive));
                }
            }
        }

        #region Public Properties

        /// <summary>
        /// Column and editor accessors for hosting code. Changing them changes the live grid.
        /// </summary>
        public DevExpress.XtraGrid.Columns.GridColumn IdColumn { get { return this.idGridColumn; } }
        public DevExpress.XtraGrid.Columns.GridColumn LogicEventTypeColumn { get { return this.logicEventTypeGridColumn; } }
        public DevExpress.XtraGrid.Columns.GridColumn LogicEventValueColumn { get { return this.outputEventValueGridColumn; } }
        public DevExpress.XtraGrid.Columns.GridColumn PulseTimeColumn { get { return this.pulseTimeGridColumn; } }
        public DevExpress.XtraGrid.Columns.GridColumn ActiveStateColumn { get { return this.activeStateGridColumn; } }
        public DevExpress.XtraEditors.Repository.RepositoryItemComboBox ActiveStateComboBox { get { return this.activeStateComboBox; } }

		/// <summary>
		/// Return the live buffer lists, so callers can size and fill them in place.
		/// </summary>
		public List<LogicEventBase> BufferedOutputLogicEventSettings { get { return this.bufferedOutputLogicEventSettings; } }
        public List<LogicOutputEventType> BufferedOutputLogicTypeSettings { get { return this.bufferedOutputLogicTypeSettings; } }
        #endregion

        #region Private Methods

        /// <summary>
        /// Runs once from the constructor. Calling it again would subscribe every handler a second
        /// time. It overrides the designer's text limits, lowering Name from 50 to 30 characters
        /// and Description from 255 to 99, then fills both combo boxes and wires the grid events.
        /// </summary>
        private void LayoutControl()
        {
            // Applies localized text to the panel. Captions such as IdName are set in
            // InitializeComponent and are replaced here.
            ResourceService.SetResourceStrings(this);

            //-------------
            // Name Column
            //-------------
            nameTextEdit.MaxLength  = 30;

            //--------------------
            // Description Column
            //--------------------
            descriptionTextEdit.MaxLength = 99;

            //--------------
            // State Column
            //--------------
            this.activeStateComboBox.Items.Clear();
            // Four action types in a fixed order. SetControlDetail appends Flash after them for
            // VIP devices.
            this.activeStateComboBox.Items.Add(new ControlOutputTypeItem(ControlOutputActionType.StaticLow));
            this.activeStateComboBox.Items.Add(new ControlOutputTypeItem(ControlOutputActionType.StaticHigh));
            this.activeStateComboBox.Items.Add(new ControlOutputTypeItem(ControlOutputActionType.PulseLow));
            this.activeStateComboBox.Items.Add(new ControlOutputTypeItem(ControlOutputActionType.PulseHigh));
            // Posting at once writes the new active state to the row. The PulseTime cell can then
            // restyle and switch between the live spinner and the read-only one without the user
            // leaving the cell.
            this.activeStateComboBox.EditValueChanged += new EventHandler(OnActiveStateComboBoxEditValueChanged);
            
            //-------------------
            // Event Type Column
            //-------------------
            this.outputEventTypeComboBox.Items.Clear();
            // Cells hold a bare enum while dropdown entries are wrappers, so the display text
            // handler has to cover both shapes.
            this.outputEventTypeComboBox.CustomDisplayText += new CustomDisplayTextEventHandler(OnOutputEventTypeComboBoxCustomDisplayText);
            // ChannelActive is left out here. Only the ShowChannelActive setter adds it.
            this.outputEventTypeComboBox.Items.Add(new EnumComboBoxItem<LogicOutputEventType>(LogicOutputEventType.None));
            this.outputEventTypeComboBox.Items.Add(new EnumComboBoxItem<LogicOutputEventType>(LogicOutputEventType.PagingActivity));
            this.outputEventTypeComboBox.Items.Add(new EnumComboBoxItem<LogicOutputEventType>(LogicOutputEventType.ControlHandle));
            this.outputEventTypeComboBox.Items.Add(new EnumComboBoxItem<LogicOutputEventType>(LogicOutputEventType.EmergencyMessage));
            this.outputEventTypeComboBox.Items.Add(new EnumComboBoxItem<LogicOutputEventType>(LogicOutputEventType.EmergencyIndicator));
            this.outputEventTypeComboBox.Items.Add(new EnumComboBoxItem<LogicOutputEventType>(LogicOutputEventType.PageCode));
            // Unwraps the chosen item to its enum before it is stored, so the bound
            // OutputEventType property and OnMainGridViewCellValueChanging both see a
            // LogicOutputEventType.
            this.outputEventTypeComboBox.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(OnOutputEventTypeComboBoxEditValueChanging);
            
            //-------------
            // Grid Events
            //-------------
            this.mainGridView.CustomRowCellEdit += new CustomRowCellEditEventHandler(OnMainGridViewCustomRowCellEdit);
            // Suppresses the grid's right-click menus.
            this.mainGridView.PopupMenuShowing += new PopupMenuShowingEventHandler(OnMainGridViewPopupGridMenuShowing);
            // CellValueChanging is raised while the user edits, before the row is committed.
            // e.Value carries the new value.
            this.mainGridView.CellValueChanging += new CellValueChangedEventHandler(OnMainGridViewCellValueChanging);
            // Stops editing of PulseTime unless the row's active state is a pulse type.
            this.mainGridView.ShowingEditor += new CancelEventHandler(OnMainGridViewShowingEditor);
            this.mainGridView.RowCellStyle += new RowCellStyleEventHandler(OnMainGridViewRowCellStyle);
            this.mainGridView.ShowButtonMode = ShowButtonModeEnum.ShowAlways;

            //--------------
            // ControHandle
            //--------------
            this.controlHandleComboBox.QueryPopUp += new CancelEventHandler(OnControlHandleComboBoxQueryPopUp);

		}

        /// <summary>
        /// Subscribes to static events, so the publisher holds a reference to this instance until
        /// ReleaseEventHandlers removes it. Any new subscription here needs a matching removal
        /// there.
        /// </summary>
        private void SetStaticEventHandlers()
        {
            ObserverService.EmergencyZoneDeleted += new EventHandler<UniverseEntityEventArgs>(OnEmergencyZoneDeleted);
            ObserverService.EmergencyMessageDeleted += new EventHandler<EmergencyMessageEventArgs>(OnEmergencyMessageDeleted);
            ObserverService.ControlHandleDeleted += new EventHandler<UniverseEntityEventArgs>(OnControlHandleDeleted);
            ObserverService.ControlHandleUpdated += new EventHandler<UniverseEntityEventArgs>(OnControlHandleUpdated);
            ObserverService.ZoneDeleted += new EventHandler<ZoneEventArgs>(OnZoneDeleted);
            ObserverService.ZoneUpdated += new EventHandler<ZoneEventArgs>(OnZoneUpdated);
            ObserverService.PageCodeUpdated += new EventHandler<PageCodeEventArgs>(OnPageCodeUpdated);
            ObserverService.PageCodeDeleted += new EventHandler<PageCodeEventArgs>(OnPageCodeDeleted);
            ObserverService.PageCodeZoneDeleted += new EventHandler<PageCodeZoneEventArgs>(OnPageCodeZoneDeleted);

            // The Updated and Deleted events of these seven device types all go to one handler,
            // which only re-checks whether paging activity rows still point at an existing device.
            ObserverService.VA2060Updated += new EventHandler<UniverseEntityEventArgs>(this.OnPagingActivityDeviceUpdated);
            ObserverService.VA4030Updated += new EventHandler<UniverseEntityEventArgs>(this.OnPagingActivityDeviceUpdated);
            ObserverService.VA8600Updated += new EventHandler<UniverseEntityEventArgs>(this.OnPagingActivityDeviceUpdated);
            ObserverService.VA8150CVUpdated += new EventHandler<UniverseEntityEventArgs>(this.OnPagingActivityDeviceUpdated);
            ObserverService.VA4300CVUpdated += new EventHandler<UniverseEntityEventArgs>(this.OnPagingActivityDeviceUpdated);
            ObserverService.VO4eUpdated += new EventHandler<UniverseEntityEventArgs>(this.OnPagingActivityDeviceUpdated);
            ObserverService.VO4Updated += new EventHandler<UniverseEntityEventArgs>(this.OnPagingActivityDeviceUpdated);
            ObserverService.VA2060Deleted += new EventHandler<UniverseEntityEventArgs>(this.OnPagingActivityDeviceUpdated);
            ObserverService.VA4030Deleted += new EventHandler<UniverseEntityEventArgs>(this.OnPagingActivityDeviceUpdated);
            ObserverService.VA8600Deleted += new EventHandler<UniverseEntityEventArgs>(this.OnPagingActivityDeviceUpdated);
            ObserverService.VA8150CVDeleted += new EventHandler<UniverseEntityEventArgs>(this.OnPagingActivityDeviceUpdated);
            ObserverService.VA4300CVDeleted += new EventHandler<UniverseEntityEventArgs>(this.OnPagingActivityDeviceUpdated);
            ObserverService.VO4eDeleted += new EventHandler<UniverseEntityEventArgs>(this.OnPagingActivityDeviceUpdated);
            ObserverService.VO4Deleted += new EventHandler<UniverseEntityEventArgs>(this.OnPagingActivityDeviceUpdated); 
		}

		/// <summary>
		/// Mirrors SetStaticEventHandlers line for line. Removal works because a new delegate to
		/// the same method on the same instance compares equal to the one that was added.
		/// </summary>
		public void ReleaseEventHandlers()
        {
            ObserverService.EmergencyZoneDeleted -= new EventHandler<UniverseEntityEventArgs>(OnEmergencyZoneDeleted);
            ObserverService.EmergencyMessageDeleted -= new EventHandler<EmergencyMessageEventArgs>(OnEmergencyMessageDeleted);
            ObserverService.ControlHandleDeleted -= new EventHandler<UniverseEntityEventArgs>(OnControlHandleDeleted);
            ObserverService.ControlHandleUpdated -= new EventHandler<UniverseEntityEventArgs>(OnControlHandleUpdated);
            ObserverService.ZoneDeleted -= new EventHandler<ZoneEventArgs>(OnZoneDeleted);
            ObserverService.ZoneUpdated -= new EventHandler<ZoneEventArgs>(OnZoneUpdated);
            ObserverService.PageCodeUpdated -= new EventHandler<PageCodeEventArgs>(OnPageCodeUpdated);
            ObserverService.PageCodeDeleted -= new EventHandler<PageCodeEventArgs>(OnPageCodeDeleted);
            ObserverService.PageCodeZoneDeleted -= new EventHandler<PageCodeZoneEventArgs>(OnPageCodeZoneDeleted);

            ObserverService.VA2060Updated -= new EventHandler<UniverseEntityEventArgs>(this.OnPagingActivityDeviceUpdated);
            ObserverService.VA4030Updated -= new EventHandler<UniverseEntityEventArgs>(this.OnPagingActivityDeviceUpdated);
            ObserverService.VA8600Updated -= new EventHandler<UniverseEntityEventArgs>(this.OnPagingActivityDeviceUpdated);
            ObserverService.VA8150CVUpdated -= new EventHandler<UniverseEntityEventArgs>(this.OnPagingActivityDeviceUpdated);
            ObserverService.VA4300CVUpdated -= new EventHandler<UniverseEntityEventArgs>(this.OnPagingActivityDeviceUpdated);
            ObserverService.VO4eUpdated -= new EventHandler<UniverseEntityEventArgs>(this.OnPagingActivityDeviceUpdated);
            ObserverService.VO4Updated -= new EventHandler<UniverseEntityEventArgs>(this.OnPagingActivityDeviceUpdated);
            ObserverService.VA2060Deleted -= new EventHandler<UniverseEntityEventArgs>(this.OnPagingActivityDeviceUpdated);
            ObserverService.VA4030Deleted -= new EventHandler<UniverseEntityEventArgs>(this.OnPagingActivityDeviceUpdated);
            ObserverService.VA8600Deleted -= new EventHandler<UniverseEntityEventArgs>(this.OnPagingActivityDeviceUpdated);
            ObserverService.VA8150CVDeleted -= new EventHandler<UniverseEntityEventArgs>(this.OnPagingActivityDeviceUpdated);
            ObserverService.VA4300CVDeleted -= new EventHandler<UniverseEntityEventArgs>(this.OnPagingActivityDeviceUpdated);
            ObserverService.VO4eDeleted -= new EventHandler<UniverseEntityEventArgs>(this.OnPagingActivityDeviceUpdated);
            ObserverService.VO4Deleted -= new EventHandler<UniverseEntityEventArgs>(this.OnPagingActivityDeviceUpdated);
        }

		/// <summary>
		/// Requires a non-null device, since device.World is read straight away. The method clears
		/// and rebuilds the bound rows, then gives the world and device to the popup editors. The
		/// grid is not told to refresh here, so any refresh of the view is left to the caller.
		/// </summary>
		public void SetControlDetail(HardwareDevice device, BaseList<DeviceControlOutput> outputs)
		{
			this.hardwareDevice = device;
			this.world = device.World;
			// Clearing first makes a repeated call replace the rows instead of appending to them.
			this.dataSource.Clear();
			foreach (var output in outputs)
			{
				// An EmergencyIndicator output whose LSI is no longer in the world is pointed at
				// the master from LSI16Manager. The fix is made on the source output's logic
				// event, before wrapping.
				if (output.LogicEventType == LogicOutputEventType.EmergencyIndicator)
				{
					var emergencyIndicatorLogicEvent = output.LogicEvent as EmergencyIndicatorLogicEvent;

					// The as-cast yields null if the type says EmergencyIndicator but the event
					// object is of another class. Such rows are wrapped unchanged.
					if (emergencyIndicatorLogicEvent != null)
					{
						var selectedLSI = emergencyIndicatorLogicEvent.LSI;

						if (!device.World.LSIs.Contains(selectedLSI))
						{
							emergencyIndicatorLogicEvent.LSI = BusinessLayer.Managers.LSI16Manager.GetMaster(device.World);
                        }
					}
                }

				// Each output gets a wrapper, so edits in the grid go to the wrapper until
				// ApplyChanges calls Execute.
				var updatableLogicDestinationIndex = new UpdatableDeviceControlOutput(output);
				this.dataSource.Add(updatableLogicDestinationIndex);
			}

			// The emergency indicator editor gets no World here, only the Device below.
			this.emergencyMessagePopupEdit.World = this.world;
			this.pagingActivityPopupEdit.World = this.world;
			this.pageCodeZonePopupEdit.World = this.world;

            this.emergencyMessagePopupEdit.Device = hardwareDevice; 
            this.emergencyIndicatorPopupEdit.Device = hardwareDevice;
			this.pagingActivityPopupEdit.Device = hardwareDevice;
            this.pageCodeZonePopupEdit.Device = hardwareDevice;

            // For VIP devices, Flash is appended as a fifth active state after the four added in
            // LayoutControl.
            if (device.DeviceType == DeviceType.VIP)
            {
                this.activeStateComboBox.Items.Add(new ControlOutputTypeItem(ControlOutputActionType.Flash));
            }
		}

		/// <summary>
		/// Commits the grid's edits by calling Execute on each row wrapper in list order. An empty
		/// list does nothing.
		/// </summary>
		public void ApplyChanges(HardwareDevice hardwareDevice, BaseList<DeviceControlOutput> sourceCollection)
        {
            foreach (var updatableDeviceControlOutput in this.dataSource)
            {
                updatableDeviceControlOutput.Execute();
            }
        }

		/// <summary>
		/// Reads straight from the bound list. An index outside 0 to Count-1 makes the List indexer
		/// throw ArgumentOutOfRangeException.
		/// </summary>
		public LogicEventBase GetLogicEvent(int index)
		{
			var updatableLogicDestinationIndex = dataSource[index];
			return updatableLogicDestinationIndex.OutputEventValue;
		}

		/// <summary>
		/// Same indexing and range rule as GetLogicEvent, returning the row's event type instead.
		/// </summary>
		public LogicOutputEventType GetLogicEventType(int index)
		{
			var updatableLogicDestinationIndex = dataSource[index];
			return updatableLogicDestinationIndex.OutputEventType;
		}

		/// <summary>
		/// Saves a row's current event type and value into the slot with the same index. The value
		/// is a reference to the same LogicEventBase object, not a copy. If either list is too
		/// short, nothing happens. Example: with four buffered entries, rowIndex 4 is skipped.
		/// </summary>
		public void BufferEventData(int rowIndex)
        {
            if (this.BufferedOutputLogicEventSettings.Count > rowIndex && this.BufferedOutputLogicTypeSettings.Count > rowIndex)
            {
                this.BufferedOutputLogicEventSettings[rowIndex] = this.ControlOutputs[rowIndex].OutputEventValue;
                this.BufferedOutputLogicTypeSettings[rowIndex] = this.ControlOutputs[rowIndex].OutputEventType;
            }
        }

        /// <summary>
        /// Writes the buffered type and value back onto the wrapper directly. This bypasses the
        /// grid's CellValueChanging handler, so the value is not reset to a type default and
        /// AfterModified is not raised. The view is not refreshed here either.
        /// </summary>
        public void UnBufferEventData(int rowIndex)
        {
            if (this.BufferedOutputLogicEventSettings.Count > rowIndex && this.BufferedOutputLogicTypeSettings.Count > rowIndex)
            {
                this.ControlOutputs[rowIndex].OutputEventType = this.BufferedOutputLogicTypeSettings[rowIndex];
                this.ControlOutputs[rowIndex].OutputEventValue = this.BufferedOutputLogicEventSettings[rowIndex];
            }
        }

        /// <summary>
        /// Copying to a local first would guard against the last subscriber leaving between the
        /// null check and the call. This form reads the field twice.
        /// </summary>
        private void OnModified()
        {
            if (this.AfterModified != null)
            {
                this.AfterModified(this, new EventArgs());
            }
        }


        #endregion

        #region Private Event Handlers

        /// <summary>
        /// Commits the combo selection to the row at once instead of waiting for the cell to lose
        /// focus.
        /// </summary>
        private void OnActiveStateComboBoxEditValueChanged(object sender, EventArgs e)
        {
            this.mainGridView.PostEditor();
        }

        /// <summary>
        /// e.NewValue arrives as the EnumComboBoxItem wrapper and is replaced by its Value. Any
        /// other kind of object would make the as-cast give null and the property access throw.
        /// </summary>
        private void OnOutputEventTypeComboBoxEditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            e.NewValue = (e.NewValue as EnumComboBoxItem<LogicOutputEventType>).Value;
        }

        /// <summary>
        /// Committed cell values are bare enums after the unwrap above and are shown by their
        /// GetDescription text. Anything else is treated as a wrapper from the dropdown list and
        /// shown by its Text.
        /// </summary>
        private void OnOutputEventTypeComboBoxCustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            if (e.Value is LogicOutputEventType)
            {
                e.DisplayText = ((LogicOutputEventType)e.Value).GetDescription();
            }
            else
            {
                e.DisplayText = (e.Value as EnumComboBoxItem<LogicOutputEventType>).Text;
            }
        }

        /// <summary>
        /// Shows PulseTime in normal text colour only on rows whose active state is PulseHigh or
        /// PulseLow, and in the skin's disabled colour otherwise. Example: a StaticLow row gets
        /// DisabledText. The cast assumes the OutputActionType cell holds a ControlOutputTypeItem.
        /// </summary>
        private void OnMainGridViewRowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (e.Column.FieldName == "PulseTime")
            {
                // Colours come from the grid's current skin, so the normal and greyed text follow
                // the active look and feel.
                DevExpress.Skins.Skin currentSkin = CommonSkins.GetSkin(this.mainGridControl.LookAndFeel);

                ControlOutputTypeItem selectedActiveStateComboBoxItem = (ControlOutputTypeItem)this.mainGridView.GetRowCellValue(e.RowHandle, this.activeStateGridColumn);

                if (selectedActiveStateComboBoxItem.ItemType == ControlOutputActionType.PulseHigh || selectedActiveStateComboBoxItem.ItemType == ControlOutputActionType.PulseLow)
                {
                 
                    e.Appearance.ForeColor = currentSkin.Colors.GetColor(DevExpress.Skins.CommonColors.ControlText);
                }
                else
                {
                    e.Appearance.ForeColor = currentSkin.Colors.GetColor(DevExpress.Skins.CommonColors.DisabledText);
                }
            }
        }

        /// <summary>
        /// Works with the read-only disabledSpinEdit: even if an editor would open, non-pulse rows
        /// cannot edit PulseTime.
        /// </summary>
        private void OnMainGridViewShowingEditor(object sender, CancelEventArgs e)
        {
            if (this.mainGridView.FocusedColumn.FieldName == "PulseTime")
            {
                e.Cancel = !IsPulseTimeSelected();
            }
        }

        /// <summary>
        /// Checks the focused row only, since it serves ShowingEditor. A missing or
        /// non-ControlOutputTypeItem active state counts as not pulse and returns false.
        /// </summary>
        private bool IsPulseTimeSelected()
        {
            bool showPulseTimeDropDown = false;

            ControlOutputTypeItem selectedActiveStateComboBoxItem = this.mainGridView.GetRowCellValue(this.mainGridView.FocusedRowHandle, this.activeStateGridColumn) as ControlOutputTypeItem;
            if (selectedActiveStateComboBoxItem != null)
            {
                if (selectedActiveStateComboBoxItem.ItemType == ControlOutputActionType.PulseHigh || selectedActiveStateComboBoxItem.ItemType == ControlOutputActionType.PulseLow)
                {
                    showPulseTimeDropDown = true;
                }
            }

            return showPulseTimeDropDown;
        }

        

        /// <summary>
        /// When a row's event type changes, its value is replaced with a fresh default of the new
        /// type, so a value of the old type never stays behind. The value cell is then repainted so
        /// CustomRowCellEdit can pick the matching editor. Every column change, not only this one,
        /// raises AfterModified.
        /// </summary>
        private void OnMainGridViewCellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            if (e.Column.FieldName == "OutputEventType")
            {
                var selectedDeviceControlOutput = (UpdatableDeviceControlOutput)this.mainGridView.GetRow(e.RowHandle);
                // A direct unbox is safe here only because
                // OnOutputEventTypeComboBoxEditValueChanging has already swapped the wrapper for
                // its enum.
                var selectedEventTypeComboBoxItem = (LogicOutputEventType)e.Value;

                switch (selectedEventTypeComboBoxItem)
                {
                    case LogicOutputEventType.ControlHandle:
                        selectedDeviceControlOutput.OutputEventValue = new ControlHandleLogicEvent(null);
                        break;
                    case LogicOutputEventType.EmergencyMessage:
                        selectedDeviceControlOutput.OutputEventValue = new EmergencyMessageLogicEvent(null, null);
                        break;
                    case LogicOutputEventType.EmergencyIndicator:
                        // Prefers the LSI this device is configured for and falls back to the
                        // world's master when none is found.
                        LSI selectedLSI = this.world.EmergencySystemConfiguration.GetLSI16ForDevice(this.hardwareDevice);
                        if (selectedLSI == null)
                        {
                            selectedLSI = BusinessLayer.Managers.LSI16Manager.GetMaster(this.hardwareDevice.World);
                        }

                        selectedDeviceControlOutput.OutputEventValue = new EmergencyIndicatorLogicEvent(EmergencyStatus.None, selectedLSI);
                        break;
                    case LogicOutputEventType.PagingActivity:
                        // Defaults the paging activity argument to 1. A VO4 device also has its
                        // source set to AudioOutput.
                        var activityLogicEvent = new PagingActivityLogicEvent((byte)1);
                        if (hardwareDevice is VO4)
                        {
                            activityLogicEvent.PagingActivitySource = PagingActivitySource.AudioOutput;
                        }
                        selectedDeviceControlOutput.OutputEventValue = activityLogicEvent;
                        break;
                    case LogicOutputEventType.PageCode:
                        selectedDeviceControlOutput.OutputEventValue = new PageCodeZoneLogicEvent(null, null);
                        break;
                    // None and ChannelActive both get an UnassignedLogicEvent rather than null, so
                    // the row still holds a logic event object.
                    case LogicOutputEventType.None:
                    case LogicOutputEventType.ChannelActive:
                        selectedDeviceControlOutput.OutputEventValue = new UnassignedLogicEvent();
                        break;
                    // These four types are not in the dropdown that LayoutControl builds. They are
                    // reached only if other code adds them, and they leave the value null.
                    case LogicOutputEventType.HardwareFaults:
					case LogicOutputEventType.SystemOperational:
					case LogicOutputEventType.DSPComplexPlaybackStatus:
                    case LogicOutputEventType.NetworkFaults:
                        selectedDeviceControlOutput.OutputEventValue = null;
                        break;
                    // Any other type throws. A new enum member offered in the dropdown needs its
                    // own case here.
                    default:
                        throw new NotImplementedException("Unsupported Logic Event Type: " + (selectedEventTypeComboBoxItem));
                }

                this.mainGridView.RefreshRowCell(e.RowHandle, this.outputEventValueGridColumn);
            }

            this.OnModified();
        }

        /// <summary>
        /// Turns off the grid's context menus, including the column header and row menus.
        /// </summary>
        private void OnMainGridViewPopupGridMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            e.Allow = false; //will disable the popup menu
        }

        /// <summary>
        /// Chooses the editor for each cell on its own. The value column follows the row's event
        /// type, and every type without a dedicated editor gets emptyEditor. PulseTime gets the
        /// spinner, which takes whole numbers from 50 to 10000, for pulse states, and the read-only
        /// disabledSpinEdit otherwise. If the active state is not a ControlOutputTypeItem,
        /// PulseTime keeps the column's own editor.
        /// </summary>
        private void OnMainGridViewCustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            if (e.Column.FieldName == outputEventValueGridColumn.FieldName)
            {
                var selectedUpdatableDeviceControlOutput = (UpdatableDeviceControlOutput)this.mainGridView.GetRow(e.RowHandle);

                switch (selectedUpdatableDeviceControlOutput.OutputEventType)
                {
                    case LogicOutputEventType.ControlHandle:
                        e.RepositoryItem = this.controlHandleComboBox;
                        break;

                    case LogicOutputEventType.EmergencyMessage:
                        e.RepositoryItem = this.emergencyMessagePopupEdit as RepositoryItem;
                        break;

                    case LogicOutputEventType.EmergencyIndicator:
                        e.RepositoryItem = this.emergencyIndicatorPopupEdit as RepositoryItem;
                        break;

                    case LogicOutputEventType.PagingActivity:
                        e.RepositoryItem = this.pagingActivityPopupEdit as RepositoryItem;
                        break;

                    case LogicOutputEventType.PageCode:
                        e.RepositoryItem = this.pageCodeZonePopupEdit as RepositoryItem;
                        break;

                    default:
                        e.RepositoryItem = this.emptyEditor;
                        break;
                }
            }

            if (e.Column.FieldName == "PulseTime")
            {
                ControlOutputTypeItem selectedActiveStateComboBoxItem = this.mainGridView.GetRowCellValue(e.RowHandle, this.activeStateGridColumn) as ControlOutputTypeItem;
                if (selectedActiveStateComboBoxItem != null)
                {
                    if (selectedActiveStateComboBoxItem.ItemType == ControlOutputActionType.PulseHigh || selectedActiveStateComboBoxItem.ItemType == ControlOutputActionType.PulseLow)
                    {
                        e.RepositoryItem = this.pulseTimeSpinner;
                    }
                    else
                    {
                        e.RepositoryItem = this.disabledSpinEdit;
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the list on every open, so it always matches world.ControlHandles. The first
        /// entry wraps a null handle and works as the none choice. Every entry is a new
        /// ControlHandleLogicEvent, and choosing one stores that object in the row. It needs world,
        /// which SetControlDetail sets.
        /// </summary>
        private void OnControlHandleComboBoxQueryPopUp(object sender, CancelEventArgs e)
        {
            ComboBoxEdit editor = sender as ComboBoxEdit;
            editor.Properties.Items.Clear();

            ControlHandleLogicEvent noneControlHandleLogicEvent = new ControlHandleLogicEvent(null);
            editor.Properties.Items.Add(noneControlHandleLogicEvent);

            foreach (var cu in this.world.ControlHandles)
            {
                ControlHandleLogicEvent controlHandleLogicEvent = new ControlHandleLogicEvent(cu);
                editor.Properties.Items.Add(controlHandleLogicEvent);
            }
        }

        /// <summary>
        /// PostEditor commits an open edit first, so cell reads see it. Rows are walked by handle
        /// from 0 to DataRowCount-1, which matches list indices because sorting, grouping and
        /// filtering are disabled. Only rows whose handle is the same object as the updated entity
        /// are repainted.
        /// </summary>
        private void OnControlHandleUpdated(object sender, UniverseEntityEventArgs e)
        {
            this.mainGridView.PostEditor();

            for (int i = 0; i < this.mainGridView.DataRowCount; i++)
            {
                ControlHandleLogicEvent logicEvent = this.mainGridView.GetRowCellValue(i, this.outputEventValueGridColumn) as ControlHandleLogicEvent;
                if (logicEvent != null)
                {
                    if (logicEvent.ControlHandle == e.UniverseEntity)
                    {
                        this.mainGridView.RefreshRowCell(i, this.outputEventValueGridColumn);
                        this.mainGridView.RefreshEditor(true);
                    }
                }
            }
        }

        /// <summary>
        /// In the grid, every row whose value is a ControlHandleLogicEvent is repainted, whichever
        /// handle it holds. Only the buffered events are compared with the deleted handle and have
        /// it set to null.
        /// </summary>
        private void OnControlHandleDeleted(object sender, UniverseEntityEventArgs e)
        {
            this.mainGridView.PostEditor();

            for (int i=0; i < this.mainGridView.DataRowCount; i++)
            {
                //--------------------------------
                // Control outputs logic settings
                //--------------------------------
                ControlHandleLogicEvent logicEvent = this.mainGridView.GetRowCellValue(i, this.outputEventValueGridColumn) as ControlHandleLogicEvent;
                if (logicEvent != null)
                {
                    this.mainGridView.RefreshRowCell(i, this.outputEventValueGridColumn);
                    this.mainGridView.RefreshEditor(true);
                }

                // The buffer may be shorter than the row list, so each slot is checked before use.
                if (this.bufferedOutputLogicEventSettings.Count > i)
                {
                    //-------------------------------
                    // Control outputs buffer values
                    //-------------------------------
                    logicEvent = this.bufferedOutputLogicEventSettings[i] as ControlHandleLogicEvent;

                    if (logicEvent != null)
                    {
                        if (logicEvent.ControlHandle == e.UniverseEntity)
                        {
                            logicEvent.ControlHandle = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Repaints value cells whose PageCodeZoneLogicEvent refers to the updated page code by
        /// reference, so the changed page code shows without reloading.
        /// </summary>
        private void OnPageCodeUpdated(object sender, PageCodeEventArgs e)
        {
            this.mainGridView.PostEditor();

            for (int i = 0; i < this.mainGridView.DataRowCount; i++)
            {
                PageCodeZoneLogicEvent logicEvent = this.mainGridView.GetRowCellValue(i, this.outputEventValueGridColumn) as PageCodeZoneLogicEvent;
                if (logicEvent != null)
                {
                    if (logicEvent.PageCode == e.PageCode)
                    {
                        this.mainGridView.RefreshRowCell(i, this.outputEventValueGridColumn);
                        this.mainGridView.RefreshEditor(true);
                    }
                }
            }

        }

        /// <summary>
        /// Repaints every grid row holding a PageCodeZoneLogicEvent. Buffered events that match the
        /// deleted page code by reference have PageCode set to null.
        /// </summary>
        private void OnPageCodeDeleted(object sender, PageCodeEventArgs e)
        {
            this.mainGridView.PostEditor();

            for (int i=0; i < this.mainGridView.DataRowCount; i++)
            {
                //--------------------------------
                // Control outputs logic settings
                //--------------------------------
                PageCodeZoneLogicEvent logicEvent = this.mainGridView.GetRowCellValue(i, this.outputEventValueGridColumn) as PageCodeZoneLogicEvent;
                if (logicEvent != null)
                {
                    this.mainGridView.RefreshRowCell(i, this.outputEventValueGridColumn);
                    this.mainGridView.RefreshEditor(true);
                }

                if (this.bufferedOutputLogicEventSettings.Count > i)
                {
                    //-------------------------------
                    // Control outputs buffer values
                    //-------------------------------
                    logicEvent = this.bufferedOutputLogicEventSettings[i] as PageCodeZoneLogicEvent;

                    if (logicEvent != null)
                    {
                        if (logicEvent.PageCode == e.PageCode)
                        {
                            logicEvent.PageCode = null;
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Unlike the page code case, grid rows are changed here too. Any PageCodeZoneLogicEvent,
        /// in a row or in the buffer, whose Zone is the deleted zone has Zone set to null, and
        /// affected rows are repainted.
        /// </summary>
        private void OnPageCodeZoneDeleted(object sender, PageCodeZoneEventArgs e)
        {
            this.mainGridView.PostEditor();

            for (int i=0; i < this.mainGridView.DataRowCount; i++)
            {
                //--------------------------------
                // Control outputs logic settings
                //--------------------------------
                PageCodeZoneLogicEvent logicEvent = this.mainGridView.GetRowCellValue(i, this.outputEventValueGridColumn) as PageCodeZoneLogicEvent;
                if (logicEvent != null)
                {
                    if (logicEvent.Zone == e.Zone)
                    {
                        logicEvent.Zone = null;

                        this.mainGridView.RefreshRowCell(i, this.outputEventValueGridColumn);
                        this.mainGridView.RefreshEditor(true);
                    }
                }

                if (this.bufferedOutputLogicEventSettings.Count > i)
                {
                    //-------------------------------
                    // Control outputs buffer values
                    //-------------------------------
                    logicEvent = this.bufferedOutputLogicEventSettings[i] as PageCodeZoneLogicEvent;

                    if (logicEvent != null)
                    {
                        if (logicEvent.Zone == e.Zone)
                        {
                            logicEvent.Zone = null;
                        }
                    }

                }
            }

        }

        /// <summary>
        /// Resets paging activity rows whose event has DeviceTypeId.DeviceType 0, or names a device
        /// the world can no longer find, to a fresh PagingActivityLogicEvent(1). The change goes
        /// through SetRowCellValue, unlike the in-place edits in the other handlers. The buffer
        /// lists are not touched.
        /// </summary>
        private void OnPagingActivityDeviceUpdated(object sender, UniverseEntityEventArgs e)
        {
            for (var j = 0; j < this.mainGridView.RowCount; j++)
            {
                // The type check makes sure the cell holds the enum before it is unboxed. The loop
                // bound is RowCount, not DataRowCount.
                var ev = this.mainGridView.GetRowCellValue(j, this.LogicEventTypeColumn);
                if (ev.GetType() == typeof(LogicOutputEventType) && (LogicOutputEventType)ev == LogicOutputEventType.PagingActivity)
                {
                    var pec = this.mainGridView.GetRowCellValue(j, this.LogicEventValueColumn) as PagingActivityLogicEvent;
                    if (pec != null && (pec.DeviceTypeId.DeviceType == 0 || this.world.FindHardwareDeviceFromDeviceTypeId(pec.DeviceTypeId) == null))
                    {
                        this.mainGridView.SetRowCellValue(j, this.outputEventValueGridColumn, new PagingActivityLogicEvent(1));
                        this.mainGridView.PostEditor();
                    }
                }
            }
        }

        /// <summary>
        /// Repaints value cells whose PageCodeZoneLogicEvent refers to the updated zone by
        /// reference.
        /// </summary>
        private void OnZoneUpdated(object sender, ZoneEventArgs e)
        {
            this.mainGridView.PostEditor();

            for (int i = 0; i < this.mainGridView.DataRowCount; i++)
            {
                PageCodeZoneLogicEvent logicEvent = this.mainGridView.GetRowCellValue(i, this.outputEventValueGridColumn) as PageCodeZoneLogicEvent;
                if (logicEvent != null)
                {
                    if (logicEvent.Zone == e.Zone)
                    {
                        this.mainGridView.RefreshRowCell(i, this.outputEventValueGridColumn);
                        this.mainGridView.RefreshEditor(true);
                    }
                }
            }
        }

        /// <summary>
        /// A deleted zone may be referenced by two kinds of event. Both PageCodeZoneLogicEvent and
        /// PagingActivityLogicEvent lose a matching Zone, in the grid rows and in the buffered
        /// slots.
        /// </summary>
        private void OnZoneDeleted(object sender, ZoneEventArgs e)
        {
            this.mainGridView.PostEditor();

            for (int i=0; i < this.mainGridView.DataRowCount; i++)
            {
                //--------------------------------
                // Control outputs logic settings
                //--------------------------------
                object theLogicEvent = this.mainGridView.GetRowCellValue(i, this.outputEventValueGridColumn);
                // One cell value is tested against both event classes. At most one cast succeeds,
                // so at most one branch runs per row.
                PageCodeZoneLogicEvent pageCodeZoneLogicEvent = theLogicEvent as PageCodeZoneLogicEvent;
                if (pageCodeZoneLogicEvent != null && pageCodeZoneLogicEvent.Zone == e.Zone)
                {
                    pageCodeZoneLogicEvent.Zone = null;
                    this.mainGridView.RefreshRowCell(i, this.outputEventValueGridColumn);
                    this.mainGridView.RefreshEditor(true);
                }

                PagingActivityLogicEvent pagingActivityLogicEvent = theLogicEvent as PagingActivityLogicEvent;
                if (pagingActivityLogicEvent != null && pagingActivityLogicEvent.Zone == e.Zone)
                {
                    pagingActivityLogicEvent.Zone = null;
                    this.mainGridView.RefreshRowCell(i, this.outputEventValueGridColumn);
                    this.mainGridView.RefreshEditor(true);
                }

                //-------------------------------
                // Control outputs buffer values
                //-------------------------------
                if (this.bufferedOutputLogicEventSettings.Count > i)
                {
                    pageCodeZoneLogicEvent = this.bufferedOutputLogicEventSettings[i] as PageCodeZoneLogicEvent;
                    if (pageCodeZoneLogicEvent != null && pageCodeZoneLogicEvent.Zone == e.Zone)
                    {
                        pageCodeZoneLogicEvent.Zone = null;
                    }

                    pagingActivityLogicEvent = this.bufferedOutputLogicEventSettings[i] as PagingActivityLogicEvent;
                    if (pagingActivityLogicEvent != null && pagingActivityLogicEvent.Zone == e.Zone)
                    {
                        pagingActivityLogicEvent.Zone = null;
                    }
                }
            }
        }

        /// <summary>
        /// Removes the deleted message from each matching event's EmergencyMessages, in the grid
        /// and in the buffer. A null list is skipped.
        /// </summary>
        private void OnEmergencyMessageDeleted(object sender, EmergencyMessageEventArgs e)
        {
            this.mainGridView.PostEditor();

            for (int i=0; i < this.mainGridView.DataRowCount; i++)
            {
                //--------------------------------
                // Control outputs logic settings
                //--------------------------------
                EmergencyMessageLogicEvent logicEvent = this.mainGridView.GetRowCellValue(i, this.outputEventValueGridColumn) as EmergencyMessageLogicEvent;
                if (logicEvent != null && logicEvent.EmergencyMessages != null)
                {
                    // Only the first match is removed. The break right after Remove stops the
                    // foreach from going on over the collection it has just changed.
                    foreach (EmergencyMessage message in logicEvent.EmergencyMessages)
                    {
                        if (message == e.EmergencyMessage)
                        {
                            logicEvent.EmergencyMessages.Remove(message);

                            this.mainGridView.RefreshRowCell(i, this.outputEventValueGridColumn);
                            this.mainGridView.RefreshEditor(true);
                            break;
                        }
                    }
                }


                //-------------------------------
                // Control outputs buffer values
                //-------------------------------
                if (this.bufferedOutputLogicEventSettings.Count > i)
                {
                    logicEvent = this.bufferedOutputLogicEventSettings[i] as EmergencyMessageLogicEvent;
                    if (logicEvent != null && logicEvent.EmergencyMessages != null)
                    {
                        foreach (EmergencyMessage message in logicEvent.EmergencyMessages)
                        {
                            if (message == e.EmergencyMessage)
                            {
                                logicEvent.EmergencyMessages.Remove(message);
                                break;
                            }
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Handles a deleted emergency zone. An EmergencyMessageLogicEvent referring to it loses
        /// both the zone and its whole message list, while a PagingActivityLogicEvent loses only
        /// EmergencyZone. The same clearing is applied to buffered slots.
        /// </summary>
        private void OnEmergencyZoneDeleted(object sender, UniverseEntityEventArgs e)
        {
            this.mainGridView.PostEditor();

            for (int i=0; i < this.mainGridView.DataRowCount; i++)
            {
                //--------------------------------
                // Control outputs logic settings
                //--------------------------------
                object theLogicEvent = this.mainGridView.GetRowCellValue(i, this.outputEventValueGridColumn);
                EmergencyMessageLogicEvent emergencyMessageLogicEvent = theLogicEvent as EmergencyMessageLogicEvent;
                PagingActivityLogicEvent pagingActivityLogicEvent = theLogicEvent as PagingActivityLogicEvent;

                if (emergencyMessageLogicEvent != null && emergencyMessageLogicEvent.EmergencyZone == e.UniverseEntity)
                {
                    emergencyMessageLogicEvent.EmergencyZone = null;
                    // Messages are cleared together with the zone, leaving the event with neither
                    // a zone nor messages.
                    emergencyMessageLogicEvent.EmergencyMessages = null;

                    this.mainGridView.RefreshRowCell(i, this.outputEventValueGridColumn);
                    this.mainGridView.RefreshEditor(true);
                }

                if (pagingActivityLogicEvent != null && pagingActivityLogicEvent.EmergencyZone == e.UniverseEntity)
                {
                    pagingActivityLogicEvent.EmergencyZone = null;
                    this.mainGridView.RefreshRowCell(i, this.outputEventValueGridColumn);
                    this.mainGridView.RefreshEditor(true);
                }


                //-------------------------------
                // Control outputs buffer values
                //-------------------------------
                if (this.bufferedOutputLogicEventSettings.Count > i)
                {
                    emergencyMessageLogicEvent = this.bufferedOutputLogicEventSettings[i] as EmergencyMessageLogicEvent;
                    if (emergencyMessageLogicEvent != null && emergencyMessageLogicEvent.EmergencyZone == e.UniverseEntity)
                    {
                        emergencyMessageLogicEvent.EmergencyZone = null;
                        emergencyMessageLogicEvent.EmergencyMessages = null;
                    }

                    // A buffered slot holds a single event, so at most one of these two casts
                    // matches it.
                    pagingActivityLogicEvent = this.bufferedOutputLogicEventSettings[i] as PagingActivityLogicEvent;
                    if (pagingActivityLogicEvent != null && pagingActivityLogicEvent.EmergencyZone == e.UniverseEntity)
                    {
                        pagingActivityLogicEvent.EmergencyZone = null;
                    }
                }
            }
        }

        #endregion
    }
}
