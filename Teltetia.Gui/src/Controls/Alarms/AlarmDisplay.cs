/*
 * Shows one device's alarms in a DevExpress grid. SetDevice stores the world id and device, then
 * asks AlarmService for the current alarm listing, but only when the device type is not NONE and
 * security is verified. LoadAlarmPanel then binds the listing to the grid, fits the columns,
 * subscribes to list changes and applies the default sort. The refresh button sends a new
 * alarm-state request. Cell colours and row tooltips are computed per row from the LocalisedAlarm
 * bound to it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Network;
using Teltetia.Network.Alarms;
using Teltetia.Network.Services;

namespace Teltetia.Gui.Controls.Alarms
{
    public partial class AlarmDisplay : UserControl
    {
        /// <summary>
        /// Holds only the Id byte of the Core.World given to SetDevice; it is sent together with
        /// Device in every alarm request.
        /// </summary>
        private byte world;
        private DeviceTypeId deviceTypeId;
        /// <summary>
        /// Stays null until SetDevice fetches a listing, and LoadAlarmPanel does nothing while it
        /// is null.
        /// </summary>
        private DeviceAlarmListing alarmListing;

        public AlarmDisplay()
        {
            InitializeComponent();

            // alarmListing is always null during construction, so this call binds nothing; binding
            // happens when SetDevice is called.
            LoadAlarmPanel();
        }

        private void LoadAlarmPanel()
        {
            // If we have a valid alarm listing, bind it to the grid
            if (alarmListing != null)
            {
                mainGrid.DataSource = alarmListing.Alarms;
                // Runs after DataSource is assigned, so column widths are measured against the
                // loaded alarms.
                mainGridView.BestFitColumns();

                alarmListing.Alarms.ListChanged += new ListChangedEventHandler(OnAlarmsListChanged);

                SetDefaultColumnSortOrder();
            }
        }

        private void SetDefaultColumnSortOrder()
        {
            // The begin/end pair lets the four sort changes apply as one update, and the finally
            // block ends the update even if a step throws.
            mainGridView.BeginDataUpdate();
            try
            {
                mainGridView.ClearSorting();

                // After ClearSorting, the order of these assignments gives the sort priority:
                // state first, then severity, alarm code and sub type.
                stateGridColumn.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                severityGridColumn.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                alarmGridColumn.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                alarmSubTypeGridColumn.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
            }
            finally
            {
                mainGridView.EndDataUpdate();
            }
        }

        /// <summary>
        /// Hidden stops the designer from writing this runtime value into InitializeComponent; the
        /// same holds for World.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DeviceTypeId Device
        {
            get { return deviceTypeId; }
            set { deviceTypeId = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public byte World
        {
            get { return world; }
            set { world = value; }
        }

        public void SetDevice(Core.World world, DeviceTypeId device)
        {
            this.World = world.Id;
            this.Device = device;

            // When either test fails, alarmListing keeps whatever value it already had, possibly
            // null, and LoadAlarmPanel below rebinds that value.
            if ((this.Device.DeviceType != DeviceType.NONE) && (NetworkService.IsSecurityVerified))
            {
                this.alarmListing = AlarmService.GetCurrentAlarmStateForDevice(this.World, this.Device);
            }

            LoadAlarmPanel();
        }

        private void RefreshAlarms()
        {
            // If the service is offline or security is not verified, a refresh click does nothing.
            if ((NetworkService.Online) && (NetworkService.IsSecurityVerified))
            {
                AlarmService.RequestAlarmState(this.World, this.Device);
            }
        }

        private void OnAlarmsListChanged(object sender, ListChangedEventArgs e)
        {
            // Only in-place item changes are handled; added, deleted and reset items leave the
            // focus alone.
            if (e.ListChangedType == ListChangedType.ItemChanged)
            {
                try
                {
                    // The item is looked up by e.OldIndex. An index outside the list throws
                    // ArgumentOutOfRangeException, which the empty catch swallows, so the focus
                    // stays where it was.
                    if (alarmListing.Alarms[e.OldIndex].State == AlarmStates.ALARM_BAD)
                    {
                        // Focus follows the direction of the state sort: the first row when
                        // ascending, the last when descending, and no move when unsorted.
                        switch (stateGridColumn.SortOrder)
                        {
                            case DevExpress.Data.ColumnSortOrder.Ascending:
                                mainGridView.MoveFirst();
                                break;

                            case DevExpress.Data.ColumnSortOrder.Descending:
                                mainGridView.MoveLast();
                                break;

                            case DevExpress.Data.ColumnSortOrder.None:
                                // Do nothing
                                break;
                        }
                    }
                }
                catch (ArgumentOutOfRangeException) { }
            }
        }

        private void OnRefreshAlarmsButtonClicked(object sender, EventArgs e)
        {
            RefreshAlarms();
        }

        private void OnMainGridViewRowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (e.CellValue != null)
            {
                // Rows that are not LocalisedAlarm, and cells with a null value, keep the default
                // appearance.
                LocalisedAlarm alarm = (mainGrid.FocusedView as GridView).GetRow(e.RowHandle) as LocalisedAlarm;

                if (alarm != null)
                {
                    // A bad alarm colours every cell of its row by severity: critical red, major
                    // orange, minor yellow. Other severities keep the default colour. The text
                    // colour in every branch is copied from the severity column's cell appearance.
                    if (alarm.State == AlarmStates.ALARM_BAD)
                    {
                        switch (alarm.Severity)
                        {
                            case AlarmSeverities.ALARM_TYPE_CRITICAL:
                                e.Appearance.ForeColor = severityGridColumn.AppearanceCell.ForeColor;
                                e.Appearance.BackColor = Gui.TrafficLightColors.RedColor;
                                break;

                            case AlarmSeverities.ALARM_TYPE_MAJOR:
                                e.Appearance.ForeColor = severityGridColumn.AppearanceCell.ForeColor;
                                e.Appearance.BackColor = Gui.TrafficLightColors.OrangeColor;
                                break;

                            case AlarmSeverities.ALARM_TYPE_MINOR:
                                e.Appearance.ForeColor = severityGridColumn.AppearanceCell.ForeColor;
                                e.Appearance.BackColor = Gui.TrafficLightColors.YellowColor;
                                break;
                        }
                    }
                    else if (alarm.State == AlarmStates.ALARM_GOOD)
                    {
                        // For a good alarm, only the state cell turns green and the other cells
                        // get the neutral colour. Alarms in any other state are left unstyled.
                        if (e.Column == stateGridColumn)
                        {
                            e.Appearance.ForeColor = severityGridColumn.AppearanceCell.ForeColor;
                            e.Appearance.BackColor = Gui.TrafficLightColors.GreenColor;
                        }
                        else
                        {
                            e.Appearance.ForeColor = severityGridColumn.AppearanceCell.ForeColor;
                            e.Appearance.BackColor = Gui.TrafficLightColors.NeutralColor;
                        }
                    }
                }
            }
        }

        private void OnToolTripControllerForMainGridGetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            // Check if needed previous info still exists
            if (e.Info == null && e.SelectedControl == mainGrid)
            {
                GridView view = mainGrid.FocusedView as GridView;
                GridHitInfo hitInfo = view.CalcHitInfo(e.ControlMousePosition);
                // Only data rows get a tooltip; headers and empty space get none.
                if (hitInfo.InRow)
                {
                    LocalisedAlarm alarm = view.GetRow(hitInfo.RowHandle) as LocalisedAlarm;

                    if (alarm != null)
                    {
                        string watermark = string.Empty;

                        // For example, with code text "A" and sub ID "3", the watermark is "A - 3"
                        // when the code supports localised sub IDs, and "A[3]" otherwise.
                        if (AlarmUtilites.CodeSupportsLocalisedSubIds(alarm.Code))
                        {
                            watermark = alarm.CodeAsString + " - " + alarm.SubIDAsString;
                        }
                        else
                        {
                            watermark = alarm.CodeAsString + "[" + alarm.SubIDAsString + "]";
                        }

                        // The alarm is passed as the object the tip belongs to, the verbose code
                        // text as the tip text, and the watermark as its title.
                        e.Info = new ToolTipControlInfo(alarm, alarm.CodeAsVerboseString, watermark);
                    }
                }
            }
        }
    }
}
