/*
 * Reads rows from the Log table of the logging database on a background worker and streams them in
 * batches to a progress receiver. Start records the date range, sort column and direction, then
 * launches the worker. OnDoWork runs the query, fills a shared table and hands off a copy every
 * 10000 rows before clearing it. OnRunWorkerCompleted sends whatever rows remain, with the
 * finished flag set. Stop requests cancellation, which the read loop checks before each row.
 */
using Teltetia.Core;
using Teltetia.Framework.Logging;
using Teltetia.Network.Logging;
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.SqlServerCe;

namespace Teltetia.DataLayer.Database {
    internal class LogReaderDA {
        /// <summary>
        /// Holds only the current batch. It is cleared after each progress report and at the start
        /// of each run.
        /// </summary>
        readonly LogDataTable dataTable;
        private DbDataReader reader;

        /// <summary>
        /// Running count for the whole read, sent with every report, unlike the batch table.
        /// </summary>
        private int totalRecords;
        private DateTime startDate;
        private DateTime endDate;
        private string orderByColumn;        // sort by
        private string orderBy;           // desc/asc
        private readonly BackgroundWorker backgroundWorker;
        private readonly string[] selectColumns;
        private IProgress<ReadDataProgress> progressProvider;

        /// <summary>
        /// Batch size: rows are reported in chunks of this many.
        /// </summary>
        private const int reportProgressCount = 10000;

		private const string tableName = "Log";
        private const string ascendingOrderCommand = "ASC";
        private const string descendingOrderCommand = "DESC";

        public LogReaderDA() {
            dataTable = new LogDataTable();
            selectColumns = new string[] { "LogId", "WorldId", "Device", "DeviceType", "DeviceId", "Sequence", "Category", "CategoryId", "EventTime", "ArrivalTime", "Severity", "Message" };

            // Cancellation support is enabled so that Stop can call CancelAsync without it
            // throwing.
            backgroundWorker = new BackgroundWorker { WorkerSupportsCancellation = true };
            backgroundWorker.DoWork += OnDoWork;
            backgroundWorker.RunWorkerCompleted += OnRunWorkerCompleted;
        }

        public bool Reading {
            get { return backgroundWorker.IsBusy; }
        }

        private void ReportProgress(DataTable dataTable, bool finished, string errorMessage = null) {
            if (progressProvider != null) {
                // The table is copied because the receiver may handle the report later, on another
                // thread, while the worker clears and refills the original.
                DataTable clonedTable = dataTable.Copy();
                ReadDataProgress progress = new ReadDataProgress(clonedTable, totalRecords, finished, errorMessage);
                progressProvider.Report(progress);
            }
        }

        private void OnDoWork(object sender, DoWorkEventArgs e) {
            totalRecords = 0;
            int accumulatedRecords = 0;
            dataTable.Rows.Clear();
            DatabaseManager database = DatabaseFactory.GetDatabase("Logging.Database");
            string columns = string.Join(",", selectColumns);

            // The read is capped at 100000 rows. The sort column and direction are placed into the
            // text rather than bound as parameters, and Start only ever sets them from fixed
            // values.
            string sql = string.Format("SELECT TOP(" + 100000 + ") {0} FROM [{1}] WHERE [{2}] >= @startDate AND [{2}] < @endDate ORDER BY [{2}] {3}", columns, tableName, orderByColumn, orderBy);
            SqlCeCommand query = database.CreateCommand(string.Format(sql, orderByColumn, orderBy));
            query.Parameters.Add("@startDate", startDate);
            // The end bound is exclusive and one day past endDate, so with a midnight endDate
            // every row from that whole day is included.
            query.Parameters.Add("@endDate", endDate.AddDays(1));

            using (reader = database.ExecuteReader(query)) {
                while (reader.Read()) {
                    // Cancellation is checked before each row. Rows already in the table are still
                    // sent by the completion handler.
                    if (backgroundWorker.CancellationPending) {
                        break;
                    }

                    totalRecords++;
                    accumulatedRecords++;
                    LogDataRow row = dataTable.NewLogsRow();
                    FillDataRow(reader, row);
                    dataTable.Rows.Add(row);

                    // Report progress
                    if (accumulatedRecords == reportProgressCount) {
                        ReportProgress(dataTable, false);
                        dataTable.Rows.Clear();
                        accumulatedRecords = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Runs after the read ends, whether it completed, was cancelled or threw. The leftover
        /// batch is always sent with finished set, plus the error message if the worker failed.
        /// </summary>
        private void OnRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            if (e.Error != null) {
                ReportProgress(dataTable, true, e.Error.Message);
            } else {
                ReportProgress(dataTable, true);
            }
        }

        /// <summary>
        /// Reads columns by position, so the indexes must follow the order in selectColumns. Each
        /// cast requires the stored type to match exactly, and a NULL value cannot be cast to these
        /// types.
        /// </summary>
        public static void FillDataRow(DbDataReader reader, LogDataRow row) {
            object[] readerData = new object[12];
            reader.GetValues(readerData);
            row.LogId = (int)reader[0];
            row.WorldId = (byte)reader[1];
            row.Device = (string)reader[2];
            row.DeviceType = (string)reader[3];
            row.DeviceId = (byte)reader[4];
            int signedSequence = (int)reader[5];
            if (signedSequence < 0) {
                row.Sequence = (uint)signedSequence;
            } else {
                row.Sequence = (uint)signedSequence;
            }
            row.Category = (string)reader[6];
            row.CategoryId = (int)reader[7];
            row.EventTime = (DateTime)reader[8];
            row.ArrivalTime = (DateTime)reader[9];
            row.Severity = (LogEventSeverity)reader[10];
            row.Message = (string)reader[11];
        }

        /// <summary>
        /// Ignored while a read is running, so a second call neither restarts nor changes the
        /// running query. The fields set here are read by the worker thread.
        /// </summary>
        public void Start(IProgress<ReadDataProgress> progressProvider, DateTime startDate, DateTime endDate, bool ascendingOrder, bool sortByArrivalTime) {
            if (!backgroundWorker.IsBusy) {
                this.progressProvider = progressProvider;
                this.startDate = startDate;
                this.endDate = endDate;
                orderBy = ascendingOrder ? ascendingOrderCommand : descendingOrderCommand;
                orderByColumn = (sortByArrivalTime ? "ArrivalTime" : "EventTime");
                try {
                    backgroundWorker.RunWorkerAsync();
                } catch (InvalidOperationException ex) {
                    ReportProgress(dataTable, true, ex.Message);
                }
            }
        }

        /// <summary>
        /// Only requests cancellation. The worker stops at its next row check, and the completion
        /// handler still reports.
        /// </summary>
        public void Stop() {
            backgroundWorker.CancelAsync();
        }
    }
}
