/*
 * Loads device log entries into a grid on a log viewer form for a chosen date range and
 * event-or-arrival mode, and can also append live entries that the logging service pushes. The
 * constructor restores session state and binds a LogDataTable to the grid. On the first Shown
 * event it attaches handlers to the form and to static services, then calls ApplyFilter.
 * ApplyFilter disables the controls, clears the table and starts DeviceLogManager.BeginRead, whose
 * reports add rows through the progress handler; the final report ends loading and re-enables the
 * controls. Live entries are queued under logQueueLock, drained on a countdown and marshalled to
 * the UI thread. Session state is saved on closing, and on close the handlers are detached and any
 * read is ended.
 */
namespace Teltetia.Gui.Logging
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using DevExpress.Data;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    using Teltetia.BusinessLayer;
    using Teltetia.BusinessLayer.Managers;
    using Teltetia.Core;
    using Teltetia.Devices;
    using Teltetia.Framework.Logging;
    using Teltetia.Gui.Services;
    using Teltetia.Gui.Settings;
    using Teltetia.Network;
    using Teltetia.Network.Logging;
    using Teltetia.Network.NetworkActions;
    using Teltetia.Network.Services;
    using Teltetia.Resource;

    /// <summary>
    /// Holds no controls of its own: it works only through the LogViewer's public controls and the
    /// static NetworkService, DeviceLoggingService, DeviceLogManager and Project objects.
    /// </summary>
    public class LogViewerController
    {
        /// <summary>
        /// Filled by UpdateTitle with the viewer title resource and the long-date text of the start
        /// and end pickers.
        /// </summary>
        private const string titleFormatString = "{0} - [{1} - {2}]";

        private readonly LogViewer logViewer;
        /// <summary>
        /// The table bound to the grid, so every visible row lives here; it gets rows from read
        /// progress reports and from live batches, and only the live path trims it to
        /// MaxRecordNumberToRead.
        /// </summary>
        private LogDataTable dataSource;
        /// <summary>
        /// Batches of converted live entries waiting to reach the grid; every enqueue and dequeue
        /// happens inside logQueueLock because the logging service and the UI side touch it from
        /// different calls.
        /// </summary>
        private Queue<LogDataTable> liveLogs;
        private readonly Object logQueueLock = new Object();
        /// <summary>
        /// Gates both the queueing of new live entries and the countdown drain; it is copied into
        /// session data on closing.
        /// </summary>
        private bool liveUpdatesEnabled;
        /// <summary>
        /// Started by the first live update while it is idle; its completion drains all batches
        /// queued in the meantime, so a burst of updates reaches the grid together.
        /// </summary>
        private TeltetiaCountdown refreshCountdown;
        /// <summary>
        /// Progress&lt;T&gt; raises ProgressChanged on the SynchronizationContext that was current
        /// when it was constructed, here inside Initialise, so read reports come back on the thread
        /// that built the controller.
        /// </summary>
        private Progress<ReadDataProgress> progressProvider; 

        public LogViewerController(LogViewer logViewer)
            {
            // The viewer must be assigned before Initialise, since every step there goes through
            // it.
            this.logViewer = logViewer;
            Initialise();
            }

        /// <summary>
        /// Order matters: the queue and table exist before ApplySessionData drains queued live logs
        /// and sets the grid filter. Control handlers are not attached yet, so restoring radio
        /// indexes and dates here fires no reload and no settings save.
        /// </summary>
        private void Initialise()
            {
            this.refreshCountdown = new TeltetiaCountdown(250);
            this.liveLogs = new Queue<LogDataTable>();
            this.dataSource = new LogDataTable();

            logViewer.GridControl.DataSource = this.dataSource;
            // Both network-dependent buttons start in the current security state; EnableControls
            // and OnNetworkSecurityVerified adjust them later.
            logViewer.RequestDeviceLogsToolStripButton.Enabled = NetworkService.IsSecurityVerified;
            logViewer.ShowLiveUpdatesToolStripButton.Enabled = NetworkService.IsSecurityVerified;

            HideProgressControls();
            ApplySessionData();
            UpdateTitle();

            // All other subscriptions and the first load wait for the form to appear; see
            // OnLogViewerShown.
            logViewer.Shown += OnLogViewerShown;

            // Created after ApplySessionData, so it is in place before the first ApplyFilter
            // passes it to BeginRead.
            progressProvider = new Progress<ReadDataProgress>();
            }

        /// <summary>
        /// Called once from OnLogViewerShown. Several subscriptions are to static services, which
        /// keep this controller reachable and calling it until ReleaseEventHandlers runs on
        /// FormClosed.
        /// </summary>
        private void AttachEventHandlers()
            {
            // Adittional GUI Updating Event Handlers
            this.refreshCountdown.CountdownComplete += OnRefreshCountdownComplete;
            logViewer.GridView.CustomDrawCell += OnGridCustomDrawCell;
            logViewer.GridView.ShowFilterPopupCheckedListBox += this.OnLogGridControllerShowFilterPopupCheckedListBox;

            logViewer.GridView.ColumnFilterChanged += this.OnColumnFilterChanged;

            logViewer.GridView.CustomDrawGroupRow += this.OnCustomDrawGroupRow;
            logViewer.ShowLiveUpdatesToolStripButton.Click += OnShowLiveUpdatesToolStripMenuItemClicked;
            logViewer.RequestDeviceLogsToolStripButton.Click += OnRequestAllDeviceLogsToolStripMenuItemClicked;
            logViewer.ExportToolStripButton.Click += OnExportLogToolstripMenuItemClicked;
            logViewer.ClearAllLocalLogsToolStripButton.Click += OnClearAllLocalLogsToolStripMenuItemClicked;
            logViewer.FormClosed += OnLogViewerClosed;
            logViewer.FormClosing += this.OnLogViewerClosing;
            logViewer.TimeWindowRadioGroup.SelectedIndexChanged += OnTimeWindowOptionChanged;
            logViewer.Resize += OnLogViewerResize;
            logViewer.StartDateTimePicker.ValueChanged += this.OnStartDateTimeChanged;
            logViewer.EndDateTimePicker.ValueChanged += this.OnEndDateTimeChanged;
            logViewer.ModeRadioGroup.SelectedIndexChanged += this.OnModeRadioGroupChanged;
            logViewer.ApplyFilterButton.Click += this.OnApplyFilter;
            logViewer.CancelToolStripButton.Click += this.OnCancellationRequested;

            // Log setting panel event handlers
            LogSettingsPanel.LogSettingsChanged += OnLogSettingsPanelChanged;

            // Network Service Event Handlers
            NetworkService.NetworkSecurityVerified += OnNetworkSecurityVerified;
            // Restriction shares the handler because the handler reads the current
            // IsSecurityVerified flag, so one method covers both transitions.
            NetworkService.NetworkRestricted += OnNetworkSecurityVerified;

            // Logging Service Event Handlers
            DeviceLoggingService.DeviceLogRetrievalComplete += OnDeviceLogRetrievalComplete;
            DeviceLoggingService.DeviceLogRetrievalProgress += OnDeviceLogRetrievalProgress;
            DeviceLoggingService.MS1LogRetrievalBegin += this.OnMS1LogRetrievalBegin;
            DeviceLoggingService.MS1LogRetrievalEnd += this.OnMS1LogRetrievalEnd;
            DeviceLoggingService.MS1LogRequestStatus += this.OnMS1LogRequestStatus;
            DeviceLoggingService.LogUpdated += OnLoggingServiceLogUpdated;

            // Progress Event Handlers
            progressProvider.ProgressChanged += OnReadLogsProgressChanged;
            }

        /// <summary>
        /// Runs on FormClosed so that the static services and the countdown stop calling into a
        /// closed form.
        /// </summary>
        private void ReleaseEventHandlers()
            {
            // Adittional GUI Updating Event Handlers
            this.refreshCountdown.CountdownComplete -= this.OnRefreshCountdownComplete;
            logViewer.GridView.CustomDrawCell -= this.OnGridCustomDrawCell;
            logViewer.GridView.ShowFilterPopupCheckedListBox -= this.OnLogGridControllerShowFilterPopupCheckedListBox;
            logViewer.GridView.ColumnFilterChanged -= this.OnColumnFilterChanged;
            logViewer.ShowLiveUpdatesToolStripButton.Click -= this.OnShowLiveUpdatesToolStripMenuItemClicked;
            logViewer.RequestDeviceLogsToolStripButton.Click -= this.OnRequestAllDeviceLogsToolStripMenuItemClicked;
            logViewer.ExportToolStripButton.Click -= this.OnExportLogToolstripMenuItemClicked;
            logViewer.ClearAllLocalLogsToolStripButton.Click -= this.OnClearAllLocalLogsToolStripMenuItemClicked;
            logViewer.FormClosed -= this.OnLogViewerClosed;
            logViewer.TimeWindowRadioGroup.SelectedIndexChanged -= this.OnTimeWindowOptionChanged;
            logViewer.Resize -= this.OnLogViewerResize;
            logViewer.StartDateTimePicker.ValueChanged -= this.OnStartDateTimeChanged;
            logViewer.EndDateTimePicker.ValueChanged -= this.OnEndDateTimeChanged;
            logViewer.ModeRadioGroup.SelectedIndexChanged -= this.OnModeRadioGroupChanged;
            logViewer.ApplyFilterButton.Click -= this.OnApplyFilter;
            logViewer.CancelToolStripButton.Click -= this.OnCancellationRequested;

            // Log setting panel event handlers
            LogSettingsPanel.LogSettingsChanged -= this.OnLogSettingsPanelChanged;

            // Network Service Event Handlers
            NetworkService.NetworkSecurityVerified -= this.OnNetworkSecurityVerified;
            NetworkService.NetworkRestricted -= this.OnNetworkSecurityVerified;

            // Logging Service Event Handlers
            DeviceLoggingService.DeviceLogRetrievalComplete -= this.OnDeviceLogRetrievalComplete;
            DeviceLoggingService.DeviceLogRetrievalProgress -= this.OnDeviceLogRetrievalProgress;
            DeviceLoggingService.MS1LogRetrievalBegin -= this.OnMS1LogRetrievalBegin;
            DeviceLoggingService.MS1LogRetrievalEnd -= this.OnMS1LogRetrievalEnd;
            DeviceLoggingService.MS1LogRequestStatus -= this.OnMS1LogRequestStatus;
            DeviceLoggingService.LogUpdated -= this.OnLoggingServiceLogUpdated;

            // Progress Event Handlers
            progressProvider.ProgressChanged -= this.OnReadLogsProgressChanged;
            }

        /// <summary>
        /// Appends one batch of live rows to the grid table, always on the UI thread. A row is kept
        /// only if its event time, or its arrival time in arrival mode, evaluates as Within the
        /// picker range. After each add the table is trimmed to the configured maximum.
        /// </summary>
        private void ProcessLiveUpdate(LogDataTable liveUpdates)
            {
            // A ConstraintException or InvalidOperationException ends the batch silently: rows
            // added before it stay, and the rest of the batch is dropped.
            try
                {
                // Check if we are required to change threads
                if (logViewer.InvokeRequired)
                    {
                    // BeginInvoke posts and returns at once, so a caller holding logQueueLock does
                    // not wait on the UI thread; batches are still applied in posting order.
                    logViewer.BeginInvoke(new Action<LogDataTable>(ProcessLiveUpdate), liveUpdates);
                    return;
                    }

                // Without verified security the batch is discarded, not put back on the queue.
                if (NetworkService.IsSecurityVerified)
                    {
                    bool addedLiveUpdates = false;
                    foreach (LogDataRow liveRow in liveUpdates.Rows)
                        {
                        // The range is rebuilt for each row from the live picker values, so a date
                        // change takes effect in the middle of a batch.
                        DateRange range = new DateRange();
                        range.StartDate = logViewer.StartDateTimePicker.Value;
                        range.EndDate = logViewer.EndDateTimePicker.Value;
                        if (range.Evaluate(logViewer.FilterMode == FilterMode.EventDate ? liveRow.EventTime : liveRow.ArrivalTime) == DateRange.Level.Within)
                            {
                            dataSource.Rows.Add(liveRow.ItemArray);
                            // The oldest rows in table order are dropped, not the oldest by time.
                            // For example, with a cap of N and N+1 rows after an add, removeCount
                            // is 1 and the row at index 0 goes.
                            if (dataSource.Rows.Count > LogViewerInfo.MaxRecordNumberToRead)
                                {
                                int removeCount = dataSource.Rows.Count - LogViewerInfo.MaxRecordNumberToRead;
                                for (int i = 0; i < removeCount; i++)
                                    {
                                    dataSource.Rows.RemoveAt(0);
                                    }
                                }
                            addedLiveUpdates = true;
                            }
                        }

                    // Scrolling and re-enabling happen only when at least one row was kept. While
                    // a download runs, EnableControls is skipped so the download's disabled state
                    // holds.
                    if (addedLiveUpdates)
                        {
                        ScrollIntoPosition();
                        if (Teltetia.Gui.Services.DeviceLoggingService.IsDownloading == false)
                            {
                            EnableControls();
                            }
                        }
                    }
                }
            catch (ConstraintException)
                {
                }
            catch (InvalidOperationException)
                {
                }
            }

        /// <summary>
        /// Shows a status text in both the progress panel description and the progress label; the
        /// caption is always the please-wait resource. Calls from other threads are posted to the
        /// UI thread.
        /// </summary>
        private void ShowProgressControls(bool showProgressPanel, string status = "")
            {
            if (logViewer.InvokeRequired)
                {
                logViewer.BeginInvoke(new Action<bool, string>(this.ShowProgressControls), showProgressPanel, status);
                return;
                }

            logViewer.ProgressPanel.Caption = Resources.IdPleaseWait;
            logViewer.ProgressPanel.Description = status;
            logViewer.ProgressPanel.Visible = showProgressPanel;
            logViewer.ProgressLabel.Text = status;
            }

        /// <summary>
        /// Besides hiding the panel and bar, it rewrites the label with the current time, so the
        /// label shows when the last load or download finished.
        /// </summary>
        private void HideProgressControls()
            {
            if (logViewer.InvokeRequired)
                {
                logViewer.BeginInvoke(new Action(this.HideProgressControls));
                return;
                }
            logViewer.ProgressBar.Visible = false;
            logViewer.ProgressLabel.Text = string.Format(Resources.IdLastUpdateTime, DateTime.Now);
            logViewer.ProgressPanel.Visible = false;
            }

        /// <summary>
        /// Copies a service log entry into a typed grid row. The display Device column pairs the
        /// type with the hex id, while DeviceType and DeviceId hold separate values for filtering.
        /// </summary>
        private static void ConvertToDataRow(LogFileEntryEx entry, LogDataRow row)
            {
            row.LogId = entry.ID;
            row.WorldId = (byte)entry.WorldId;
            row.Device = string.Format("{0}: {1}", entry.DeviceType, entry.DeviceIdInHex);
            row.DeviceType = entry.DeviceType.ToString();
            // The id text is parsed as a decimal byte, so non-numeric text or a value above 255
            // makes byte.Parse throw.
            row.DeviceId = byte.Parse(entry.DeviceId);
            row.Sequence = entry.SequenceNumber;
            row.Category = entry.CategoryAsString;
            row.CategoryId = (int)entry.Category;
            row.EventTime = entry.TimeOfEntry;
            row.ArrivalTime = entry.ArrivalTime;
            row.Severity = entry.Severity;
            row.Message = entry.Message;
            }

        /// <summary>
        /// Scrolls so that the newest rows are in view. If the first sort column is ArrivalTime or
        /// EventTime, ascending goes to the bottom and descending to the top. Any other sort column
        /// leaves the position alone. With no sort, insertion order is assumed and the view goes to
        /// the bottom.
        /// </summary>
        private void ScrollIntoPosition()
            {
            GridView gridView = logViewer.GridView;

            if (gridView.SortedColumns.Count > 0)
                {
                GridColumn column = gridView.SortedColumns[0];

                if ((column.FieldName == "ArrivalTime") || (column.FieldName == "EventTime"))
                    {
                    if (column.SortOrder == ColumnSortOrder.Ascending)
                        {
                        // The row count is used as a top index at or past the last row to bring
                        // the end of the list into view.
                        gridView.TopRowIndex = dataSource.Rows.Count;
                        }
                    else if (column.SortOrder == ColumnSortOrder.Descending)
                        {
                        gridView.TopRowIndex = 0;
                        }
                    }
                }
            else
                {
                gridView.TopRowIndex = dataSource.Rows.Count;
                }
            }

        // Setup date range controls to reflect the desired time frame.
        private void SetDateRange(TimeWindow window)
            {
            // The fixed windows recompute both pickers from today and lock the date panel. Custom
            // keeps the current picker values and unlocks them. Once handlers are attached, each
            // assignment raises ValueChanged, which keeps start no later than end and saves
            // settings.
            switch (window)
                {
                case TimeWindow.LastWeek:
                    // LastWeek starts on the Sunday before the current week and spans 7 days. For
                    // example, on a Wednesday (DayOfWeek 3) it starts 10 days back and ends 6 days
                    // after that start.
                    logViewer.StartDateTimePicker.Value = System.DateTime.Today.AddDays(((int)System.DateTime.Today.DayOfWeek + 7) * -1);
                    logViewer.EndDateTimePicker.Value = logViewer.StartDateTimePicker.Value.AddDays(6);
                    logViewer.DateRangePanel.Enabled = false;
                    break;

                case TimeWindow.ThisWeek:
                    // ThisWeek starts on this week's Sunday (DayOfWeek 0) and also spans 7 days,
                    // so on a Wednesday it starts 3 days back.
                    logViewer.StartDateTimePicker.Value = System.DateTime.Today.AddDays((int)System.DateTime.Today.DayOfWeek * -1);
                    logViewer.EndDateTimePicker.Value = logViewer.StartDateTimePicker.Value.AddDays(6);
                    logViewer.DateRangePanel.Enabled = false;
                    break;

                case TimeWindow.Today:
                    // Start and end are both today at midnight.
                    logViewer.StartDateTimePicker.Value = System.DateTime.Today;
                    logViewer.EndDateTimePicker.Value = logViewer.StartDateTimePicker.Value;
                    logViewer.DateRangePanel.Enabled = false;
                    break;

                case TimeWindow.Custom:
                    logViewer.DateRangePanel.Enabled = true;
                    break;

                default:
                    // Reached for any value outside the four handled windows, including a bad
                    // stored Window during ApplySessionData.
                    throw new Exception("Unknown TimeWindow.");
                }
            }

        // Filter and populate the datagrid.
        private void ApplyFilter()
            {
            // Controls are disabled even when no read starts. If the service is not initialised or
            // a download is running, they stay off until a later ApplyFilter, such as the one
            // after a download completes, finishes its read.
            this.DisableControls();

            if (DeviceLoggingService.Initialised && !Teltetia.Gui.Services.DeviceLoggingService.IsDownloading)
                {
                this.ClearGrid();
                this.UpdateTitle();

                // BeginLoadData suspends notifications, index maintenance and constraints while
                // the progress handler adds rows; the matching EndLoadData runs on the final
                // progress report.
                dataSource.BeginLoadData();
                logViewer.CancelToolStripButton.Enabled = true;
                // Gets an empty copy of the schema as a template, the sort direction matching the
                // grid's initial sort, and whether to select by arrival instead of event time;
                // results come back through progressProvider.
                DeviceLogManager.BeginRead(this.progressProvider, this.dataSource.Clone(), 0,
                    logViewer.StartDateTimePicker.Value, logViewer.EndDateTimePicker.Value,
                    SettingsService.ApplicationSettings.Log.LogViewerDefaultViewAscending,
                    logViewer.FilterMode == FilterMode.ArrivalDate);
                }
            }

        /// <summary>
        /// Turning live updates on first drains any batches left in the queue; turning them off
        /// leaves the queue as it is. The flag is set only after the drain.
        /// </summary>
        private void SetLiveUpdates(bool value)
            {
            if (value)
                {
                lock (this.logQueueLock)
                    {
                    // On a non-UI thread each call only posts its batch, so the lock is held just
                    // for the dequeuing.
                    while (this.liveLogs.Count > 0)
                        {
                        ProcessLiveUpdate(this.liveLogs.Dequeue());
                        }
                    }
                }
            liveUpdatesEnabled = value;
            }

        private void UpdateTitle()
            {
            // ToLongDateString uses the current culture, so the title follows the user's date
            // format.
            logViewer.Text = string.Format(LogViewerController.titleFormatString, Resources.IdLogViewer, logViewer.StartDateTimePicker.Value.ToLongDateString(),
                logViewer.EndDateTimePicker.Value.ToLongDateString());
            }

        private void ClearGrid()
            {
            // Clear removes the rows and keeps the schema and the grid binding.
            dataSource.Clear();
            }

        /// <summary>
        /// Re-enables the filter controls. The network buttons are turned on only when security is
        /// verified and some world has devices; they are not switched off here, so after
        /// DisableControls they stay off unless both hold.
        /// </summary>
        private void EnableControls()
            {
            if (logViewer.InvokeRequired)
                {
                logViewer.BeginInvoke(new Action(this.EnableControls));
                return;
                }

            logViewer.ModeRadioGroup.Enabled = true;
            logViewer.TimeWindowRadioGroup.Enabled = true;
            logViewer.EndDateTimePicker.Enabled = true;
            logViewer.StartDateTimePicker.Enabled = true;
            logViewer.ApplyFilterButton.Enabled = true;

            // Only allow system monitor to be request if there are devices in the project
            bool deviceAvailable = false;
            if (NetworkService.IsSecurityVerified)
                {
                foreach (World world in Project.Universe.Worlds)
                    {
                    if (world.HasDevices())
                        {
                        deviceAvailable = true;
                        break;
                        }
                    }

                if (deviceAvailable)
                    {
                    logViewer.RequestDeviceLogsToolStripButton.Enabled = true;
                    logViewer.ShowLiveUpdatesToolStripButton.Enabled = true;
                    }
                }

            // The button text doubles as the stored live-mode state, shared with the toggle
            // handler and ApplySessionData. EnableControls therefore also drains the queue
            // whenever live mode is on.
            if (logViewer.ShowLiveUpdatesToolStripButton.Text == Resources.IdStopLiveUpdates)
                {
                SetLiveUpdates(true);
                }
            else
                {
                SetLiveUpdates(false);
                }

            // Export and clear-all are offered only when the table has at least one row.
            logViewer.ExportToolStripButton.Enabled = dataSource.Rows.Count > 0;
            logViewer.ClearAllLocalLogsToolStripButton.Enabled = logViewer.ExportToolStripButton.Enabled;
            }

        /// <summary>
        /// Disables every interactive control, including Cancel. ApplyFilter turns Cancel back on
        /// once a read has actually started.
        /// </summary>
        private void DisableControls()
            {
            if ( logViewer.InvokeRequired )
                {
                logViewer.BeginInvoke( new Action( this.DisableControls ) );
                return;
                }

            logViewer.ExportToolStripButton.Enabled = false;
            logViewer.ModeRadioGroup.Enabled = false;
            logViewer.TimeWindowRadioGroup.Enabled = false;
            logViewer.EndDateTimePicker.Enabled = false;
            logViewer.StartDateTimePicker.Enabled = false;
            logViewer.ApplyFilterButton.Enabled = false;
            logViewer.ClearAllLocalLogsToolStripButton.Enabled = false;
            logViewer.RequestDeviceLogsToolStripButton.Enabled = false;
            logViewer.ShowLiveUpdatesToolStripButton.Enabled = false;
            logViewer.CancelToolStripButton.Enabled = false;
            }

        private string GetFilter()
            {
            // The grid's active filter criteria string, stored with the session data.
            return logViewer.GridView.ActiveFilterString;
            }

        /// <summary>
        /// Posted to the UI thread when needed, because ApplySessionData may run before the form
        /// handle belongs to the calling thread.
        /// </summary>
        private void SetFilter(string filterString)
            {
            if (logViewer.InvokeRequired)
                {
                logViewer.BeginInvoke(new Action<string>(this.SetFilter), filterString);
                return;
                }

            logViewer.GridView.ActiveFilterString = filterString;
            }

        /// <summary>
        /// Only updates the in-memory LogViewerInfo from the current controls; this method does not
        /// call Project.SaveSettings.
        /// </summary>
        private void SaveSessionData()
            {
            Project.Universe.ProjectInfo.LogViewerInfo.Range.StartDate = logViewer.StartDateTimePicker.Value;
            Project.Universe.ProjectInfo.LogViewerInfo.Range.EndDate = logViewer.EndDateTimePicker.Value;
            Project.Universe.ProjectInfo.LogViewerInfo.Mode = logViewer.FilterMode;
            Project.Universe.ProjectInfo.LogViewerInfo.Window = logViewer.TimeWindow;
            Project.Universe.ProjectInfo.LogViewerInfo.LiveUpdatesEnabled = liveUpdatesEnabled;
            Project.Universe.ProjectInfo.LogViewerInfo.Filter = GetFilter();
            }

        /// <summary>
        /// Restores the live flag, grid filter, initial sort, window, mode and dates. Radio indexes
        /// are set from enum values, so the radio item order must match the TimeWindow and
        /// FilterMode enums.
        /// </summary>
        private void ApplySessionData()
            {
            this.SetLiveUpdates(Project.Universe.ProjectInfo.LogViewerInfo.LiveUpdatesEnabled);
            this.SetFilter(Project.Universe.ProjectInfo.LogViewerInfo.Filter);

            // The initial sort on ArrivalTime follows the same setting ApplyFilter passes to
            // BeginRead, so the grid order matches the read order and ScrollIntoPosition picks the
            // right end.
            if (SettingsService.ApplicationSettings.Log.LogViewerDefaultViewAscending)
                {
                logViewer.GridView.SortInfo.Add(logViewer.ArrivalTimeColumn, ColumnSortOrder.Ascending);
                }
            else
                {
                logViewer.GridView.SortInfo.Add(logViewer.ArrivalTimeColumn, ColumnSortOrder.Descending);
                }

            logViewer.TimeWindowRadioGroup.SelectedIndex = (int)Project.Universe.ProjectInfo.LogViewerInfo.Window;
            logViewer.ModeRadioGroup.SelectedIndex = (int)Project.Universe.ProjectInfo.LogViewerInfo.Mode;

            this.SetDateRange(Project.Universe.ProjectInfo.LogViewerInfo.Window);

            // SetDateRange leaves the pickers alone for Custom, so the stored range is applied
            // here. For fixed windows the stored dates are ignored and recomputed from today.
            if (Project.Universe.ProjectInfo.LogViewerInfo.Window == TimeWindow.Custom)
                {
                logViewer.StartDateTimePicker.Value = Project.Universe.ProjectInfo.LogViewerInfo.Range.StartDate;
                logViewer.EndDateTimePicker.Value = Project.Universe.ProjectInfo.LogViewerInfo.Range.EndDate;
                }

            // The button text is set from the restored flag because EnableControls later reads the
            // text, not the flag.
            if (this.liveUpdatesEnabled)
                {
                logViewer.ShowLiveUpdatesToolStripButton.Text = Resources.IdStopLiveUpdates;
                }
            else
                {
                logViewer.ShowLiveUpdatesToolStripButton.Text = Resources.IdShowLiveUpdates;
                }
            }

        /// <summary>
        /// Writes a header line of column names and then one line per row. Every field but the last
        /// is followed by a space and the delimiter, so three columns A, B, C with "|" give "A |B
        /// |C". Values use their default string form.
        /// </summary>
        private static void WriteLogAsText(LogDataTable dataTable, string filePath, string delimiter)
            {
            try
                {
                int i = 0;
                // Passing false overwrites any existing file.
                using (StreamWriter sw = new StreamWriter(filePath, false))
                    {
                    // The loop stops one short, leaving i on the last column, which is then
                    // written without a trailing delimiter; the row loop below does the same.
                    for (i = 0; i < dataTable.Columns.Count - 1; i++)
                        {
                        sw.Write(string.Format("{0} {1}", dataTable.Columns[i].ColumnName, delimiter));
                        }

                    sw.Write(dataTable.Columns[i].ColumnName);
                    sw.WriteLine();

                    foreach (DataRow row in dataTable.Rows)
                        {
                        object[] items = row.ItemArray;

                        for (i = 0; i < items.Length - 1; i++)
                            {
                            sw.Write(string.Format("{0} {1}", items[i], delimiter));
                            }

                        sw.Write(items[i].ToString());
                        sw.WriteLine();
                        }
                    }
                }
            catch (Exception ex)
                {
                // Any failure, such as an unwritable path, is shown to the user instead of
                // propagating, and a partly written file may remain.
                MessageService.ShowError(ex.Message);
                }
            }

        #region Event Handlers

        private void OnLogViewerResize(object sender, EventArgs e)
            {
            // Centres the progress panel using integer division; a client width of 800 and a panel
            // width of 300 give a left edge of 250.
            logViewer.ProgressPanel.Left = (logViewer.ClientSize.Width - logViewer.ProgressPanel.Width) / 2;
            logViewer.ProgressPanel.Top = (logViewer.ClientSize.Height - logViewer.ProgressPanel.Height) / 2;
            }

        /// <summary>
        /// Handles each report from BeginRead by copying its rows into the bound table by value.
        /// The panel appears only for more than 9999 records; smaller loads only update the label.
        /// On the final report, loading ends, the view scrolls and the controls come back.
        /// </summary>
        private void OnReadLogsProgressChanged(object sender, ReadDataProgress e)
            {
            try
                {
                bool showProgressPanel = e.RecordCount > 9999;
                ShowProgressControls(showProgressPanel, string.Format(Resources.IdFoundNRecords, e.RecordCount));

                foreach (DataRow row in e.DataTable.Rows)
                    {
                    dataSource.Rows.Add(row.ItemArray);
                    }

                // After the form is disposed, the finishing steps are skipped, though the report's
                // rows were still added above.
                if (e.Finished && logViewer.IsDisposed == false)
                    {
                    logViewer.CancelToolStripButton.Enabled = false;
                    ShowProgressControls(showProgressPanel, string.Format(Resources.IdFoundNRecords, e.RecordCount));
                    // DoEvents lets the form repaint with each status text before the blocking
                    // EndLoadData call.
                    Application.DoEvents();
                    ShowProgressControls(showProgressPanel, Resources.IdRefreshingData);
                    Application.DoEvents();
                    dataSource.EndLoadData();
                    ScrollIntoPosition();
                    HideProgressControls();
                    EnableControls();
                    // A reader error arrives with the final report and is shown as information
                    // only after the grid is usable again.
                    if (string.IsNullOrWhiteSpace(e.ErrorMessage) == false)
                        {
                        MessageService.ShowInformation(e.ErrorMessage);
                        }
                    }
                }
            catch (ConstraintException ex)
                {
                // On failure the panel is hidden and the controls return, so the user is not left
                // with a locked form.
                HideProgressControls();
                EnableControls();
                MessageService.ShowError(ex.Message);
                }
            catch (InvalidOperationException ex)
                {
                HideProgressControls();
                EnableControls();
                MessageService.ShowError(ex.Message);
                }
            }

        private void OnShowLiveUpdatesToolStripMenuItemClicked(object sender, System.EventArgs e)
            {
            // Any text other than the show-label counts as on, so a click switches it off.
            if (logViewer.ShowLiveUpdatesToolStripButton.Text != Resources.IdShowLiveUpdates)
                {
                logViewer.ShowLiveUpdatesToolStripButton.Text = Resources.IdShowLiveUpdates;
                this.SetLiveUpdates(false);
                }
            else
                {
                logViewer.ShowLiveUpdatesToolStripButton.Text = Resources.IdStopLiveUpdates;
                this.SetLiveUpdates(true);
                }

            // Saves the project settings straight away, so the live choice persists even without
            // closing the viewer.
            Project.SaveSettings();
            }

        private void OnRefreshCountdownComplete(object sender, EventArgs e)
            {
            if (liveUpdatesEnabled)
                {
                // The inner loop drains under the lock; the outer loop runs again if more batches
                // were queued between drains. If live updates are off when the countdown ends,
                // batches wait for SetLiveUpdates(true).
                while (liveLogs.Count > 0)
                    {
                    lock (this.logQueueLock)
                        {
                        while (liveLogs.Count > 0)
                            {
                            ProcessLiveUpdate(liveLogs.Dequeue());
                            }
                        }
                    }
                }
            }

        private void OnLoggingServiceLogUpdated(object sender, LogUpdatedEventArgs e)
            {
            // Entries that are not new, or that arrive while live updates are off, are never
            // queued.
            if (e.IsNew && liveUpdatesEnabled)
                {
                // Conversion happens outside the lock into a table of its own, so the lock covers
                // only the enqueue.
                LogDataTable tempLogDataTable = new LogDataTable();

                foreach (LogFileEntryEx entry in e.LogEntries)
                    {
                    LogDataRow row = tempLogDataTable.NewLogsRow();
                    ConvertToDataRow(entry, row);
                    tempLogDataTable.Rows.Add(row);
                    }

                lock (logQueueLock)
                    {
                    liveLogs.Enqueue(tempLogDataTable);
                    }

                // Only an idle countdown is started, so three updates within one countdown period
                // become three batches drained by a single completion.
                if (!refreshCountdown.IsRunning)
                    {
                    refreshCountdown.Start();
                    }
                }
            }

        /// <summary>
        /// Replaces the labels of the Severity column's filter list with readable names; values
        /// other than Normal and Fault keep their default text.
        /// </summary>
        private void OnLogGridControllerShowFilterPopupCheckedListBox(object sender, FilterPopupCheckedListBoxEventArgs e)
            {
            // Set display text of the Severity fields
            if (e.Column == logViewer.SeverityColumn)
                {
                foreach (DevExpress.XtraEditors.Controls.CheckedListBoxItem item in e.CheckedComboBox.Items)
                    {
                    if ((byte)((FilterItem)item.Value).Value == (byte)LogEventSeverity.Normal)
                        {
                        item.Description = "Normal";
                        }
                    else if ((byte)((FilterItem)item.Value).Value == (byte)LogEventSeverity.Fault)
                        {
                        item.Description = "Fault";
                        }
                    }
                }
            }

        /// <summary>
        /// Runs for each drawn cell. Cells whose row handle does not give a LogDataRow are left
        /// alone. Severity cells show Fault or Normal, with any non-Fault value shown as Normal.
        /// Unselected fault rows alternate between two light red shades by row-handle parity;
        /// selected rows keep the selection colours.
        /// </summary>
        private void OnGridCustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
            {
            LogDataRow theData = logViewer.GridView.GetDataRow(e.RowHandle) as LogDataRow;
            if (theData != null)
                {
                if (theData.Severity == LogEventSeverity.Fault)
                    {
                    // Set display text
                    if (e.Column == logViewer.SeverityColumn)
                        {
                        e.DisplayText = "Fault";
                        }

                    if (logViewer.GridView.IsRowSelected(e.RowHandle) == false)
                        {
                        if (e.RowHandle % 2 == 0)
                            {
                            e.Appearance.BackColor = e.Appearance.BackColor2 = Color.FromArgb(0xFF, 0xFF, 0xE9, 0xE9);
                            e.Appearance.ForeColor = Color.DimGray;
                            }
                        else
                            {
                            e.Appearance.BackColor = e.Appearance.BackColor2 = Color.FromArgb(0xFF, 0xFF, 0xD8, 0xD8);
                            e.Appearance.ForeColor = Color.DimGray;
                            }
                        }
                    }
                else
                    {
                    // Set display text
                    if (e.Column == logViewer.SeverityColumn)
                        {
                        e.DisplayText = "Normal";
                        }
                    }
                }
            }

        private void OnLogSettingsPanelChanged()
            {
            // Any change on the log settings panel reloads the grid.
            ApplyFilter();
            }

        private void OnLogViewerShown(object sender, EventArgs e)
            {
            // Handlers, including the progress handler, must be attached before the first read
            // starts, or its reports would reach no one.
            AttachEventHandlers();
            ApplyFilter();
            }

        private void OnLogViewerClosing(object sender, FormClosingEventArgs e)
            {
            // Saved while closing, when the controls still hold their values.
            SaveSessionData();
            }

        private void OnLogViewerClosed(object sender, FormClosedEventArgs e)
            {
            // Handlers are released before the read is ended, so no later progress or service
            // event reaches the closed form.
            ReleaseEventHandlers();
            this.OnCancellationRequested(this, e);
            HideProgressControls();
            }

        private void OnRequestAllDeviceLogsToolStripMenuItemClicked(object sender, System.EventArgs e)
            {
            // Does nothing while a download runs. Otherwise it clears the stored logs and the
            // grid, then requests logs from every world. The controls stay disabled until the
            // retrieval-complete or MS-1 end events reload the grid.
            if (DeviceLoggingService.IsDownloading == false)
                {
                DisableControls();

                DeviceLogManager.ClearLogs();
                ClearGrid();

                if (NetworkService.IsSecurityVerified)
                    {
                    foreach (World world in Project.Universe.Worlds)
                        {
                        if (world.MS1s.Count > 0)
                            {
                            // NOTE: if one MS-1 is online, the network service automatically gets the log from all MS1s
                            DeviceLoggingService.ImportMS1SystemLog(world.MS1s[0], false);
                            }
                        else
                            {
                            // Worlds without an MS-1 get a full log request for each device.
                            foreach (Teltetia.Core.HardwareDevice device in world.GetListOfAllDevices())
                                {
                                DeviceLoggingService.RequestFullDeviceLog(world.Id, device.GetDeviceTypeId());
                                }
                            }
                        }
                    }
                }
            }

        private void OnExportLogToolstripMenuItemClicked(object sender, System.EventArgs e)
            {
            if (logViewer.SaveFileDialog.ShowDialog() == DialogResult.OK)
                {
                // FilterIndex is one-based, so the first file type writes XML and any other writes
                // pipe-delimited text.
                if (logViewer.SaveFileDialog.FilterIndex == 1)
                    {
                    dataSource.WriteXml(logViewer.SaveFileDialog.FileName);
                    }
                else
                    {
                    WriteLogAsText(dataSource, logViewer.SaveFileDialog.FileName, "|");
                    }
                }
            }

        /// <summary>
        /// Posted to the UI thread when needed. During a download the buttons are left alone, so
        /// the download's disabled state holds.
        /// </summary>
        private void OnNetworkSecurityVerified(object sender, EventArgs e)
            {
            if (logViewer.InvokeRequired)
                {
                logViewer.BeginInvoke(new EventHandler(OnNetworkSecurityVerified), sender, e);
                return;
                }
            else
                {
                if (Teltetia.Gui.Services.DeviceLoggingService.IsDownloading == false)
                    {
                    logViewer.RequestDeviceLogsToolStripButton.Enabled = NetworkService.IsSecurityVerified;
                    logViewer.ShowLiveUpdatesToolStripButton.Enabled = NetworkService.IsSecurityVerified;
                    }
                }
            }

        private void OnClearAllLocalLogsToolStripMenuItemClicked(object sender, System.EventArgs e)
            {
            if (Teltetia.Gui.Services.DeviceLoggingService.IsDownloading == false)
                {
                // Only after confirmation is the store reset, under the service's database lock so
                // the reset does not interleave with other users of that lock. ApplyFilter then
                // reloads the now empty store, and its final report re-enables the controls.
                if (MessageService.AskQuestion(Resources.IdAreYouSureThatYouWantToClearAllLocalLogs, Resources.IdClearAllLocalLogs))
                    {
                    // Reset database.
                    DisableControls();
                    lock (Teltetia.Gui.Services.DeviceLoggingService.LogDatabaseAccessLock)
                        {
                        DeviceLoggingService.ResetLogs();
                        }
                    ApplyFilter();
                    }
                }
            }

        private void OnTimeWindowOptionChanged(object sender, System.EventArgs e)
            {
            // The radio index is cast straight to TimeWindow, so the radio item order must match
            // the enum.
            TimeWindow timeRange = (TimeWindow)(sender as DevExpress.XtraEditors.RadioGroup).SelectedIndex;
            SetDateRange(timeRange);
            Project.SaveSettings();

            // Custom only unlocks the pickers; the user picks dates and presses Apply.
            if (timeRange != TimeWindow.Custom)
                {
                ApplyFilter();
                }
            }

        private void OnApplyFilter(object sender, EventArgs e)
            {
            ApplyFilter();
            }

        private void OnModeRadioGroupChanged(object sender, EventArgs e)
            {
            // Mode changes reload at once, since both the read and the live filtering depend on
            // it.
            logViewer.ApplyFilterButton.Enabled = true;
            Project.SaveSettings();
            ApplyFilter();
            }

        private void OnEndDateTimeChanged(object sender, EventArgs e)
            {
            // Keeps start no later than end by moving the other picker; for example, with start on
            // the 10th, setting end to the 5th moves start to the 5th. That assignment raises the
            // start picker's handler, which finds the order valid and only saves. Neither date
            // change reloads the grid.
            if (logViewer.EndDateTimePicker.Value < logViewer.StartDateTimePicker.Value)
                {
                logViewer.StartDateTimePicker.Value = logViewer.EndDateTimePicker.Value;
                }
            Project.SaveSettings();
            }

        private void OnStartDateTimeChanged(object sender, EventArgs e)
            {
            // This is the mirror of the end-date rule: a start date after the end pushes the end
            // forward to match.
            if (logViewer.EndDateTimePicker.Value < logViewer.StartDateTimePicker.Value)
                {
                logViewer.EndDateTimePicker.Value = logViewer.StartDateTimePicker.Value;
                }
            Project.SaveSettings();
            }

        private void OnCancellationRequested(object sender, EventArgs e)
            {
            // Stops a running read; it also runs on close.
            DeviceLogManager.EndRead();
            }

        private void OnCustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
            {
            // Severity group headers show only the enum name, such as Fault, instead of the
            // default group text.
            GridGroupRowInfo groupRowInfo = e.Info as GridGroupRowInfo;
            if (groupRowInfo != null && groupRowInfo.Column == logViewer.SeverityColumn)
                {
                LogEventSeverity value;
                value = (LogEventSeverity)logViewer.GridView.GetGroupRowValue(e.RowHandle);
                groupRowInfo.GroupText = value.ToString();
                }
            }

        private void OnColumnFilterChanged(object sender, EventArgs e)
            {
            ColumnView thegrid = sender as ColumnView;
            if (thegrid != null)
                {
                // A filter text over the limit is reported and not saved, though the grid keeps
                // applying it; a shorter text saves the settings.
                if (thegrid.FilterPanelText != null)
                    {
                    if (thegrid.FilterPanelText.Length > Teltetia.BusinessLayer.SystemLimits.MaxLogFilterLength)
                        {
                        MessageService.ShowInformation(string.Format(Teltetia.Resource.Resources.IdLogFilterTooLong, Teltetia.BusinessLayer.SystemLimits.MaxLogFilterLength));
                        }
                    else
                        {
                        Project.SaveSettings();
                        }
                    }
                }
            }

        private void OnDeviceLogRetrievalProgress(object sender, NetworkActionStatus status, int percentComplete, string text)
            {
            if (logViewer.InvokeRequired)
                {
                logViewer.BeginInvoke(new Action<object, NetworkActionStatus, int, string>(this.OnDeviceLogRetrievalProgress), sender, status, percentComplete, text);
                return;
                }

            // The percentage and text from the service are not shown; the panel displays a fixed
            // downloading message.
            ShowProgressControls(true, Resources.IdDownloadingLogsFromDevices);
            }

        private void OnDeviceLogRetrievalComplete(object sender, EventArgs e)
            {
            if (logViewer.InvokeRequired)
                {
                logViewer.BeginInvoke(new Action<object, EventArgs>(this.OnDeviceLogRetrievalComplete), sender, e);
                return;
                }

            // Once retrieval completes, the grid is reloaded from the store, which now holds the
            // downloaded logs.
            HideProgressControls();

            ApplyFilter();
            }

        private void OnMS1LogRequestStatus(DeviceTypeId device)
            {
            if (logViewer.InvokeRequired)
                {
                logViewer.BeginInvoke(new Action<DeviceTypeId>(this.OnMS1LogRequestStatus), device);
                return;
                }

            // Each MS-1 status disables the controls and names the device by its type string and
            // hex id.
            this.DisableControls();
            string str = string.Format("{0}: {1}", Teltetia.Devices.Devices.GetDeviceString(device.DeviceType), device.DeviceIdToHexString());
            ShowProgressControls(true, string.Format(Teltetia.Resource.Resources.IdDownloadingLogsFrom, str));
            }

        private void OnMS1LogRetrievalEnd()
            {
            if (logViewer.InvokeRequired)
                {
                logViewer.BeginInvoke(new Action(this.OnMS1LogRetrievalEnd));
                return;
                }
            // Ends an MS-1 download the same way as a device retrieval: the progress is hidden and
            // the grid is reloaded.
            HideProgressControls();
            ApplyFilter();
            }

        private void OnMS1LogRetrievalBegin()
            {
            if (logViewer.InvokeRequired)
                {
                logViewer.BeginInvoke(new Action(this.OnMS1LogRetrievalBegin));
                return;
                }
            // Shows the same downloading message as device retrieval progress.
            this.ShowProgressControls(true, Teltetia.Resource.Resources.IdDownloadingLogsFromDevices);
            }

        #endregion
        }
    }
