using System;
using System.Data;
using Teltetia.Network.Logging;

namespace Teltetia.Core
{
    /// <summary>
    /// A row in the Log data table
    /// </summary>
    public class LogDataRow : DataRow
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="rowBuilder">the row builder</param>
        public LogDataRow(DataRowBuilder rowBuilder)
            : base(rowBuilder)
        {
            // Cached once; the cast holds because LogDataTable.NewRowFromBuilder is what builds
            // these rows.
            this.logDataTable = (LogDataTable)this.Table;
        }

        /// <summary>
        /// Gets/sets the log Id
        /// </summary>
        public int LogId
        {
            // Casts unbox directly, so a DBNull cell throws InvalidCastException; every typed
            // getter here requires the column to be set first.
            get { return (int)this[this.logDataTable.LogIdColumn]; }
            set { this[this.logDataTable.LogIdColumn] = value; }
        }

        /// <summary>
        /// Gets/sets the world id
        /// </summary>
        public byte WorldId
        {
            // The column type is byte, so the stored value must be a byte exactly; a boxed int in
            // the cell would make this unbox fail.
            get { return (byte)this[this.logDataTable.WorldIdColumn]; }
            set { this[this.logDataTable.WorldIdColumn] = value; }
        }

        /// <summary>
        /// Gets/sets the device
        /// </summary>
        public string Device
        {
            get { return (string)this[this.logDataTable.DeviceColumn]; }
            set { this[this.logDataTable.DeviceColumn] = value; }
        }

        /// <summary>
        /// Gets/sets the device type
        /// </summary>
        public string DeviceType
        {
            get { return (string)this[this.logDataTable.DeviceTypeColumn]; }
            set { this[this.logDataTable.DeviceTypeColumn] = value; }
        }

        /// <summary>
        /// Gets/sets the device id
        /// </summary>
        public byte DeviceId
        {
            get { return (byte)this[this.logDataTable.DeviceIdColumn]; }
            set { this[this.logDataTable.DeviceIdColumn] = value; }
        }

        /// <summary>
        /// Gets/sets the sequence
        /// </summary>
        public uint Sequence
        {
            // Stored as uint, so the sequence wraps at 4294967295 rather than going negative.
            get { return (uint)this[this.logDataTable.SequenceColumn]; }
            set { this[this.logDataTable.SequenceColumn] = value; }
        }

        /// <summary>
        /// Gets/sets the event category
        /// </summary>
        public string Category
        {
            get { return (string)this[this.logDataTable.CategoryColumn]; }
            set { this[this.logDataTable.CategoryColumn] = value; }
        }

        /// <summary>
        /// Gets/sets the event categoryid
        /// </summary>
        public int CategoryId
        {
            get { return (int)this[this.logDataTable.CategoryIdColumn]; }
            set { this[this.logDataTable.CategoryIdColumn] = value; }
        }

        /// <summary>
        /// Gets/sets the event time stamp
        /// </summary>
        public DateTime EventTime
        {
            // The table keeps event time and arrival time apart, so device clock and receipt time
            // can be compared.
            get { return (DateTime)this[this.logDataTable.EventTimeColumn]; }
            set { this[this.logDataTable.EventTimeColumn] = value; }
        }

        /// <summary>
        /// Gets/sets the arrival time stamp
        /// </summary>
        public DateTime ArrivalTime
        {
            get { return (DateTime)this[this.logDataTable.ArrivalTimeColumn]; }
            set { this[this.logDataTable.ArrivalTimeColumn] = value; }
        }

        /// <summary>
        /// Gets/sets the severity
        /// </summary>
        public LogEventSeverity Severity
        {
            // The column holds the enum type itself, so the value unboxes straight to
            // LogEventSeverity.
            get { return (LogEventSeverity)this[this.logDataTable.SeverityColumn]; }
            set { this[this.logDataTable.SeverityColumn] = value; }
        }

        /// <summary>
        /// Gets/sets the message
        /// </summary>
        public string Message
        {
            get { return (string)this[this.logDataTable.MessageColumn]; }
            set { this[this.logDataTable.MessageColumn] = value; }
        }

        private LogDataTable logDataTable;
    }

    /// <summary>
    /// A data table in the Log data table
    /// </summary>
    public class LogDataTable : DataTable
    {
        #region Columns
        /// <summary>
        /// The LOG ID column name
        /// </summary>
        public const string LogIdColumnName = "LogId";

        /// <summary>
        /// The WORLD ID column name
        /// </summary>
        public const string WorldIdColumnName = "WorldId";

        /// <summary>
        /// The DEVICE column name
        /// </summary>
        public const string DeviceColumnName = "Device";

        /// <summary>
        /// The DEVICETYPE column name
        /// </summary>
        public const string DeviceTypeColumnName = "DeviceType";

        /// <summary>
        /// The DEVICEID column name
        /// </summary>
        public const string DeviceIdColumnName = "DeviceId";

        /// <summary>
        /// The SEQUENCE column name
        /// </summary>
        public const string SequenceColumnName = "Sequence";

        /// <summary>
        /// The EVENTCATEGORY column name
        /// </summary>
        public const string CategoryColumnName = "Category";

        /// <summary>
        /// The EVENTCATEGORYID column name
        /// </summary>
        public const string CategoryIdColumnName = "CategoryId";

        /// <summary>
        /// The EVENTTIME column name
        /// </summary>
        public const string EventTimeColumnName = "EventTime";

        /// <summary>
        /// The ARRIVALTIME column name
        /// </summary>
        public const string ArrivalTimeColumnName = "ArrivalTime";

        /// <summary>
        /// The SEVERITY column name
        /// </summary>
        public const string SeverityColumnName = "Severity";

        /// <summary>
        /// The MESSAGE column name
        /// </summary>
        public const string MessageColumnName = "Message";
        
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public LogDataTable()
        {
            // The table name "Log" is what a containing DataSet or its XML uses to find this
            // table.
            this.TableName = "Log";

            // Column order follows Add order; code reading cells by index depends on this
            // sequence.
            this.logIdColumn = new DataColumn(LogDataTable.LogIdColumnName, typeof(Int32));
            this.Columns.Add(this.logIdColumn);

            this.worldIdColumn = new DataColumn(LogDataTable.WorldIdColumnName, typeof(byte));
            this.Columns.Add(this.worldIdColumn);

            this.deviceColumn = new DataColumn(LogDataTable.DeviceColumnName, typeof(string));
            this.Columns.Add(this.deviceColumn);

            this.deviceTypeColumn = new DataColumn(LogDataTable.DeviceTypeColumnName, typeof(string));
            this.Columns.Add(this.deviceTypeColumn);

            this.deviceIdColumn = new DataColumn(LogDataTable.DeviceIdColumnName, typeof(byte));
            this.Columns.Add(this.deviceIdColumn);

            this.sequenceColumn = new DataColumn(LogDataTable.SequenceColumnName, typeof(uint));
            this.Columns.Add(this.sequenceColumn);

            this.categoryColumn = new DataColumn(LogDataTable.CategoryColumnName, typeof(string));
            this.Columns.Add(this.categoryColumn);

            this.categoryIdColumn = new DataColumn(LogDataTable.CategoryIdColumnName, typeof(int));
            this.Columns.Add(this.categoryIdColumn);

            this.eventTimeColumn = new DataColumn(LogDataTable.EventTimeColumnName, typeof(DateTime));
            this.Columns.Add(this.eventTimeColumn);

            this.arrivalTimeColumn = new DataColumn(LogDataTable.ArrivalTimeColumnName, typeof(DateTime));
            this.Columns.Add(this.arrivalTimeColumn);

            // An enum-typed column lets rows keep the severity value without converting it to an
            // integer.
            this.severityColumn = new DataColumn(LogDataTable.SeverityColumnName, typeof(LogEventSeverity));
            this.Columns.Add(this.severityColumn);

            this.messageColumn = new DataColumn(LogDataTable.MessageColumnName, typeof(string));
            this.Columns.Add(this.messageColumn);
        }

        /// <summary>
        /// Gets the LOGID column
        /// </summary>
        public DataColumn LogIdColumn
        {
            get { return this.logIdColumn; }
        }

        /// <summary>
        /// Gets the WORLDID column
        /// </summary>
        public DataColumn WorldIdColumn
        {
            get { return this.worldIdColumn; }
        }

        /// <summary>
        /// Gets the DEVICE column
        /// </summary>
        public DataColumn DeviceColumn
        {
            get { return this.deviceColumn; }
        }

        /// <summary>
        /// Gets the DEVICETYPE column
        /// </summary>
        public DataColumn DeviceTypeColumn
        {
            get { return this.deviceTypeColumn; }
        }

        /// <summary>
        /// Gets the DEVICEID column
        /// </summary>
        public DataColumn DeviceIdColumn
        {
            get { return this.deviceIdColumn; }
        }

        /// <summary>
        /// Gets the SEQUENCE column
        /// </summary>
        public DataColumn SequenceColumn
        {
            get { return this.sequenceColumn; }
        }

        /// <summary>
        /// Gets the CATEGORY column
        /// </summary>
        public DataColumn CategoryColumn
        {
            get { return this.categoryColumn; }
        }

        /// <summary>
        /// Gets the CATEGORYID column
        /// </summary>
        public DataColumn CategoryIdColumn
        {
            get { return this.categoryIdColumn; }
        }

        /// <summary>
        /// Gets the EVENTTIME column
        /// </summary>
        public DataColumn EventTimeColumn
        {
            get { return this.eventTimeColumn; }
        }

        /// <summary>
        /// Gets the ARRIVALTIME column
        /// </summary>
        public DataColumn ArrivalTimeColumn
        {
            get { return this.arrivalTimeColumn; }
        }

        /// <summary>
        /// Gets the SEVERITY column
        /// </summary>
        public DataColumn SeverityColumn
        {
            get { return this.severityColumn; }
        }

        /// <summary>
        /// Gets the MESSAGE column
        /// </summary>
        public DataColumn MessageColumn
        {
            get { return this.messageColumn; }
        }

        /// <summary>
        /// Create an empty row
        /// </summary>
        /// <param name="builder"></param>
        /// <returns></returns>
        protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
        {
            // Hooks DataTable row creation so NewRow and loads produce LogDataRow instances.
            return new LogDataRow(builder);
        }

        /// <summary>
        /// Creates a new row.
        /// </summary>
        /// <returns></returns>
        public LogDataRow NewLogsRow()
        {
            // The cast holds only because of the NewRowFromBuilder override; the row still has to
            // be added to Rows by the caller.
            return (LogDataRow)this.NewRow();
        }

        private DataColumn logIdColumn;
        
        private DataColumn worldIdColumn;

        private DataColumn deviceColumn;

        private DataColumn deviceTypeColumn;

        private DataColumn deviceIdColumn;

        private DataColumn sequenceColumn;

        private DataColumn categoryColumn;

        private DataColumn categoryIdColumn;

        private DataColumn eventTimeColumn;

        private DataColumn arrivalTimeColumn;

        private DataColumn severityColumn;

        private DataColumn messageColumn;
    }
}
