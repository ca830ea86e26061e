/*
 * Gives the rest of the program one place to query, write, read and reset the device event log,
 * forwarding most calls to DeviceLogDA. AddLog and Fill catch LogFileException and route it
 * through CheckException, which recovers from a corrupt log by recreating the log database and
 * from a full one by backing up the log file first and then recreating it. Any other log failure
 * is rethrown as an ApplicationException with a localized message.
 */
using System;
using System.Data;
using Teltetia.Core;
using Teltetia.DataLayer.Database;
using Teltetia.Devices;
using Teltetia.Network;
using Teltetia.Framework.Logging;
using Teltetia.Resource;

namespace Teltetia.BusinessLayer.Managers
{
    public static class DeviceLogManager
    {
        /// <summary>
        /// Returns whatever DeviceLogDA.GetFirstSeqNo reports for the world, type and device
        /// triple, with no exception handling, so LogFileException reaches the caller unchanged
        /// here.
        /// </summary>
        public static int GetFirstSequenceNumber(byte worldId, byte deviceType, byte deviceId)
        {
            return DeviceLogDA.GetFirstSeqNo(worldId, deviceType, deviceId);
        }

        public static int GetLastSequenceNumber(byte worldId, byte deviceType, byte deviceId)
        {
            return DeviceLogDA.GetLastSeqNo(worldId, deviceType, deviceId);
        }

        /// <summary>
        /// Resets the log by recreating the database through the same
        /// Project.CreateDeviceLogDatabase call that CheckException uses for recovery.
        /// </summary>
        public static void ClearLogs()
        {
            Project.CreateDeviceLogDatabase();
        }

        /// <summary>
        /// Returns the data layer's insert result; when a corrupt or full log is recovered instead,
        /// 0 is returned and the record passed in is not inserted again after recovery.
        /// </summary>
        public static int AddLog(byte worldId, string device, string deviceType, byte deviceId, int sequence,
                                 string category, int categoryId, DateTime eventTime, DateTime arrivalTime,
                                 byte severity, string message, byte deviceTypeValue)
        {
            try
            {
                // Negative sequence numbers are stored as 0, e.g. -5 becomes 0, while 0 and
                // positive values pass through as given.
                if(sequence < 0)
                    sequence = 0;
                return DeviceLogDA.InsertTableDirect(worldId, device, deviceType, deviceId, sequence, category, categoryId, eventTime, arrivalTime, severity, message, deviceTypeValue);

            }
            catch(Teltetia.DataLayer.Database.LogFileException ex)
            {
                CheckException(ex);
            }
            // Reached only after CheckException handled the exception without throwing, that is,
            // after a corrupt or full log was replaced.
            return 0;
        }

        public static void BeginRead(IProgress<ReadDataProgress> progressProvider, DataTable table, int maxRecords, DateTime startDate,
            DateTime endDate, bool ascendingOrder, bool sortByArrivalTime)
        {
            // The date range and both ordering flags are passed on together with the progress
            // reporter; EndRead forwards to the matching DeviceLogDA.EndRead.
            DeviceLogDA.BeginRead(progressProvider, startDate, endDate, ascendingOrder, sortByArrivalTime);
        }

        public static void EndRead()
        {
            DeviceLogDA.EndRead();
        }

        public static void Fill(LogDataTable table, int worldId, string deviceType, int deviceId, int maxRecords)
        {
            try
            {
                // If the log turns out corrupt or full, CheckException replaces it and the table
                // keeps whatever rows the data layer had placed in it before the failure.
                DeviceLogDA.Fill(table, worldId, deviceType, deviceId, maxRecords);
            }
            catch (LogFileException ex)
            {
                CheckException(ex);
            }
        }

        /// <summary>
        /// Decides between recovery and failure; the order of tests means a log flagged both
        /// corrupt and full is only recreated, without a backup.
        /// </summary>
        private static void CheckException(LogFileException ex)
        {
            if (ex.IsCorrupt)
            {
                Project.CreateDeviceLogDatabase();
            }
            else if(ex.IsFull)
            {
                // The backup must run before the database is recreated, otherwise the full log's
                // entries would be replaced before being saved.
                Project.BackupLogFile();
                Project.CreateDeviceLogDatabase();
            }
            else
                throw new ApplicationException(Resources.IdLoggingServiceError, ex);
        }
    }
}
