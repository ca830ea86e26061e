using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Data.SqlServerCe.Management;
using Teltetia.Core;
using Teltetia.Resource;
using Teltetia.Framework.ExceptionManagement;
using Teltetia.Framework;
using Teltetia.Framework.Logging;

namespace Teltetia.DataLayer.Database
{
    public static class DeviceLogDA
    {
        /// <summary>
        /// One reader instance shared by all callers; BeginRead and EndRead drive it.
        /// </summary>
        private static readonly LogReaderDA logReader = new LogReaderDA();

        /// <summary>
        /// Insert event records into [Log].
        /// </summary>
        public static int InsertTableDirect(byte worldId, string device, string deviceType, byte deviceId, int sequence,
            string category, int categoryId, DateTime eventTime, DateTime arrivalTime,
            byte severity, string message, byte deviceTypeValue)
        {
            int returnValue = 0;
            try
            {
                DatabaseManager dbSQL = DatabaseFactory.GetDatabase("Logging.Database");

                // With TableDirect, the command text is the table name, not a SQL statement.
                using (SqlCeCommand cmd = dbSQL.CreateCommand("Log"))
                {
                    // The [Log] table is always opened in " SeekOrderedCursor " database mode, not including an Identity column.
                    // Adding new records to the table-direct DataTable will automatically ordered them in the datastore.
                    // [EventTime] variable is set here is for better reading speed when using the table-direct SqlCeDataReader to read log data.
                    cmd.CommandType = CommandType.TableDirect;

                    using (SqlCeResultSet rs = cmd.ExecuteResultSet(ResultSetOptions.Updatable))
                    {
                        // The ordinals follow the [Log] column order. Ordinal 0 is the identity
                        // column and is not set here. Reordering columns in the table breaks these
                        // calls.
                        SqlCeUpdatableRecord record = rs.CreateRecord();
                        record.SetByte(1, worldId);
                        record.SetString(2, device);
                        record.SetString(3, deviceType);
                        record.SetByte(4, deviceId);
                        record.SetInt32(5, sequence);
                        record.SetString(6, category);
                        record.SetInt32(7, categoryId);
                        record.SetDateTime(8, eventTime); // event time in UTC
                        record.SetDateTime(9, arrivalTime); // arrival time in UTC (eventTime + any IP connection delay)
                        record.SetByte(10, severity);
                        record.SetString(11, message);
                        record.SetByte(12, deviceTypeValue);
                        // PositionOnInsertedRow leaves the result set on the new row, so ordinal 0
                        // then yields the identity the store generated.
                        rs.Insert(record, DbInsertOptions.PositionOnInsertedRow);
                        returnValue = rs.GetInt32(0); // [Identity]
                    }
                }
            }
            catch (SqlCeException exception)
            {
                LogFileException ex = new LogFileException(exception);
                // A duplicate key returns 0 rather than failing, so a record sent twice is stored
                // once.
                if (ex.IsDuplicateKey)
                {
                    // Quite OK, may be a network error resend
                    return 0;
                }
                else if (ex.IsInvalidBufferSize)
                {
                    // An invalid buffer size also returns 0 without being logged, and the record
                    // is dropped.
                    return 0;
                }
                else
                {
                    ExceptionManager.LogException(ex);
                    // Rethrows the wrapped exception, not the original SqlCeException.
                    throw ex;
                }
            }
            return returnValue;
        }


        /// <summary>
        /// Reads up to maxRecords log records of one device
        /// </summary>
        public static void Fill(LogDataTable table, int worldId, string deviceType, int deviceId, int maxRecords)
        {
            try
            {
                DatabaseManager dbSQL = DatabaseFactory.GetDatabase("Logging.Database");

                using (SqlCeCommand cmd = dbSQL.CreateCommand("Log"))
                {
                    cmd.CommandType = CommandType.TableDirect;         
                    // SetRange with Match requires all three key values in the index's column
                    // order: world, device type, device id.
                    cmd.IndexName = "IX_World_DeviceType_DeviceId";
                    cmd.SetRange(DbRangeOptions.Match, new object[] { worldId, deviceType, deviceId }, null);

                    using (SqlCeDataReader dataReader = dbSQL.ExecuteReader(cmd))
                    {
                        int index = 0;
                        while (dataReader.Read())
                        {
                            LogDataRow dataRow = table.NewLogsRow();
                            LogReaderDA.FillDataRow(dataReader, dataRow);

                            table.Rows.Add(dataRow);

                            index++;
                            // Stops after maxRecords rows. A value of 0 or less still adds one
                            // row, because the test runs after the first add.
                            if (index >= maxRecords)
                                break;
                        }
                    }
                    // Marks the loaded rows unchanged so they are not seen as pending inserts.
                    table.AcceptChanges();
                }
            }
            catch (SqlCeException exception)
            {
                ExceptionManager.LogException(exception);
                throw new LogFileException(exception);
            }
        }

        public static void BeginRead(IProgress<ReadDataProgress> progressProvider, DateTime startDate, DateTime endDate, bool ascendingOrder, bool sortByArrivalTime)
        {
            logReader.Start(progressProvider, startDate, endDate, ascendingOrder, sortByArrivalTime);
        }

        public static void EndRead()
        {
            logReader.Stop();
        }


        /// <summary>
        /// Read last sequence number for a particular Device, to be used for polling after connect.
        /// This queries the actual data set, not the DataTable, because on startup the DataTable is empty.
        /// </summary>
        public static int GetLastSeqNo(byte worldId, byte deviceType, byte deviceId)
        {
            // Returns 0 when the device has no log rows, as MAX over no rows yields DBNull. It
            // cannot be told apart from a stored sequence of 0.
            int returnValue = 0;
            try
            {
                DatabaseManager dbSQL = DatabaseFactory.GetDatabase("Logging.Database");

                using (SqlCeCommand cmd = dbSQL.CreateCommand("SELECT MAX(Sequence) FROM [Log] WHERE DeviceTypeAsByte = @DeviceTypeAsByte AND DeviceId = @DeviceId AND WorldId = @WorldId"))
                {
                    // @ DeviceTypeAsByte is the "R2" mask added to [log].[DeviceTypeAsByte] column
                    cmd.Parameters.AddWithValue("@DeviceTypeAsByte", deviceType);
                    cmd.Parameters.AddWithValue("@DeviceId", deviceId);
                    cmd.Parameters.AddWithValue("@WorldId", worldId);

                    object result = dbSQL.ExecuteScalar(cmd);

                    if (result != DBNull.Value)
                    {
                        returnValue = Convert.ToInt32(result);
                    }
                }
            }
            catch (SqlCeException exception)
            {
                ExceptionManager.LogException(exception);
                throw new LogFileException(exception);
            }
            return returnValue;
        }


        /// <summary>
        /// Mirror of GetLastSeqNo using MIN; returns 0 when the device has no rows.
        /// </summary>
        public static int GetFirstSeqNo(byte worldId, byte deviceType, byte deviceId)
        {
            int returnValue = 0;
            try
            {
                DatabaseManager dbSQL = DatabaseFactory.GetDatabase("Logging.Database");

                using (SqlCeCommand cmd = dbSQL.CreateCommand("SELECT MIN(Sequence) FROM [Log] WHERE DeviceTypeAsByte = @DeviceTypeAsByte AND DeviceId = @DeviceId AND WorldId = @WorldId"))
                {
                    // @DeviceTypeAsByte is the "R2" mask added to [log].[DeviceTypeAsByte] column
                    cmd.Parameters.AddWithValue("@DeviceTypeAsByte", deviceType);
                    cmd.Parameters.AddWithValue("@DeviceId", deviceId);
                    cmd.Parameters.AddWithValue("@WorldId", worldId);

                    object result = dbSQL.ExecuteScalar(cmd);

                    if (result != DBNull.Value)
                    {
                        returnValue = Convert.ToInt32(result);
                    }
                }
            }
            catch (SqlCeException exception)
            {
                ExceptionManager.LogException(exception);
                throw new LogFileException(exception);
            }
            return returnValue;
        }

    } // class DeviceLogDA
}
