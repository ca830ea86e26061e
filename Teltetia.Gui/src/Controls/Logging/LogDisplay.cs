/*
 * Shows one device's log in five columns, newest first. SetDevice stores the world and device,
 * reloads the stored rows from DeviceLoggingService sorted by time, and subscribes once to
 * LogUpdated. Later events for the same world and device that are marked new are moved to the UI
 * thread and inserted at the top. Each item's Tag holds its entry time, which the sort uses.
 * DetachEventHandlers, also called on dispose, drops the subscription, and a later SetDevice
 * attaches it again.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Logging;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Controls.Logging
{
    /// <summary>
    /// Lists the log of one device, newest first: the entries already stored by the device logging
    /// service when the device is set, then each new entry the service retrieves for it.
    /// </summary>
    public class LogDisplay : UserControl
    {
        private byte world;
        private DeviceTypeId device = DeviceTypeId.Empty;
        /// <summary>
        /// Keeps repeated SetDevice calls from subscribing more than once.
        /// </summary>
        private bool eventHandlersAttached;

        private ListView logListView;
        private ColumnHeader timeColumn;
        private ColumnHeader severityColumn;
        private ColumnHeader categoryColumn;
        private ColumnHeader sequenceColumn;
        private ColumnHeader messageColumn;

        public LogDisplay()
        {
            InitializeComponent();
        }

        public DeviceTypeId Device
        {
            get { return device; }
        }

        /// <summary>
        /// Shows the stored log of the device and follows its new entries from now on.
        /// </summary>
        public void SetDevice(byte world, DeviceTypeId device)
        {
            this.world = world;
            this.device = device;

            // Cleared first, so switching devices never mixes two logs.
            EmptyLogList();
            List<ListViewItem> items = new List<ListViewItem>();
            foreach (LogDataRow row in DeviceLoggingService.GetDeviceLogs(world, device).Rows)
            {
                items.Add(CreateItem(row.EventTime, row.Severity.ToString(), row.Category, row.Sequence, row.Message));
            }
            // Tags are compared in reverse, so later times come first; List.Sort is not stable, so
            // the order of entries with equal times is not fixed.
            items.Sort(CompareNewestFirst);
            logListView.Items.AddRange(items.ToArray());

            if (!eventHandlersAttached)
            {
                DeviceLoggingService.LogUpdated += OnLogUpdated;
                eventHandlersAttached = true;
            }
        }

        public void EmptyLogList()
        {
            logListView.Items.Clear();
        }

        public void DetachEventHandlers()
        {
            if (eventHandlersAttached)
            {
                DeviceLoggingService.LogUpdated -= OnLogUpdated;
                eventHandlersAttached = false;
            }
        }

        private void OnLogUpdated(object sender, LogUpdatedEventArgs e)
        {
            // Filtering happens on the calling thread, before any marshalling. Events for another
            // world or device, or events not marked new, are dropped.
            if (e.World != world || e.Device != device || !e.IsNew)
            {
                return;
            }
            if (InvokeRequired)
            {
                // Comes back on the UI thread with the same arguments, and the filter runs again
                // there.
                BeginInvoke(new LogFileEntriesHandler(OnLogUpdated), sender, e);
                return;
            }
            // The control may have been disposed between BeginInvoke and this call running.
            if (IsDisposed)
            {
                return;
            }

            logListView.BeginUpdate();
            foreach (LogFileEntryEx entry in e.LogEntries)
            {
                // Each entry is inserted at index 0, so a batch A, B, C ends up as C, B, A above
                // the older rows.
                logListView.Items.Insert(0, CreateItem(entry.TimeOfEntry, entry.Severity.ToString(), entry.CategoryAsString, entry.SequenceNumber, entry.Message));
            }
            logListView.EndUpdate();
        }

        private static ListViewItem CreateItem(DateTime time, string severity, string category, uint sequence, string message)
        {
            // "G" gives the current culture's short date with long time.
            ListViewItem item = new ListViewItem(new string[] { time.ToString("G"), severity, category, sequence.ToString(), message });
            item.Tag = time;
            return item;
        }

        private static int CompareNewestFirst(ListViewItem x, ListViewItem y)
        {
            // Comparing y to x reverses the order, so 10:05 sorts before 10:00.
            return ((DateTime)y.Tag).CompareTo((DateTime)x.Tag);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                DetachEventHandlers();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.logListView = new ListView();
            this.timeColumn = new ColumnHeader();
            this.severityColumn = new ColumnHeader();
            this.categoryColumn = new ColumnHeader();
            this.sequenceColumn = new ColumnHeader();
            this.messageColumn = new ColumnHeader();
            this.SuspendLayout();
            // 
            // logListView
            // 
            this.logListView.Columns.AddRange(new ColumnHeader[] { this.timeColumn, this.severityColumn, this.categoryColumn, this.sequenceColumn, this.messageColumn });
            this.logListView.Dock = DockStyle.Fill;
            this.logListView.FullRowSelect = true;
            this.logListView.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.logListView.Name = "logListView";
            this.logListView.View = View.Details;
            this.timeColumn.Text = Resources.IdTime;
            this.timeColumn.Width = 140;
            this.severityColumn.Text = Resources.IdSeverity;
            this.severityColumn.Width = 80;
            this.categoryColumn.Text = Resources.IdCategory;
            this.categoryColumn.Width = 120;
            this.sequenceColumn.Text = Resources.IdSequence;
            this.sequenceColumn.Width = 70;
            this.messageColumn.Text = Resources.IdMessage;
            this.messageColumn.Width = 400;
            // 
            // LogDisplay
            // 
            this.Controls.Add(this.logListView);
            this.Name = "LogDisplay";
            this.Size = new System.Drawing.Size(777, 241);
            this.ResumeLayout(false);
        }
    }
}
