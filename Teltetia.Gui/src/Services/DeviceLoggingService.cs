#region Using Directives

using System;
using System.Collections.Generic;
using System.IO;

using Teltetia.BusinessLayer;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Commands;
using Teltetia.Gui.Logging;
using Teltetia.Network.Logging;
using Teltetia.Network.NetworkActions;
using Teltetia.Network.Protocols;
using Teltetia.Network.Protocols.LoggingProtocol;
using Teltetia.Network.Protocols.Sections;
using Teltetia.Network.Services;
using Teltetia.Network.Time;
using Teltetia.Resource;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Network.Settings;

#endregion

namespace Teltetia.Gui.Services
{
    /// <summary>
    /// This class provides support for the application to query logging information from the devices via the
    /// network.  To request a device log use the RequestDeviceLog method, or it will happen automatically when
    /// you connect to a device.  To get the stored log for a device, use GetDeviceLogs.
    /// </summary>
    public static class DeviceLoggingService
    {
        #region Fields

        private static readonly int MaximumSimultaneousLogRequests = NetworkSettingsProvider.Settings.MaximumSimultaneousLogRequests;
        /// <summary>
        /// The limit, in days, for the timestamp checks. 1825 is 5 × 365, which is five years
        /// without leap days. Both checks use a strict greater-than, so a gap of exactly 1825.0
        /// days still counts as valid.
        /// </summary>
        private static int NumberOfDaysBeforeATimeStampIsConsideredInvalid = 1825;

        public static object LogDatabaseAccessLock = new object();

        private static bool initialised;

        private static readonly object logChangedEventLock = new object();

        private static readonly object logRetrievalEventLock = new object();

        // THe queue of logging requests.
        private static Dictionary<byte, WorldLogRequest> worldLogRequests;
        private static Queue<LogRequest> pendingLogRequestQueue;
        private static List<LogRequestAction> currentlyRunningLogRequestActions;

        // The objects to use for locking.
        private static readonly object worldLogRequestsLock = new object();
        private static readonly object logRequestQueueLock = new object();

        // Flag to indicate if currently downloading from MS1.
        private static bool downloadingLogsFromMS1 = false;

        #endregion

        #region Public Events

        /// <summary>
        /// This event is raised when new log data is retrieved.
        /// </summary>
        public static event LogFileEntriesHandler LogUpdated;

        /// <summary>
        /// This event is raised when all running log requests have finished.
        /// </summary>
        public static event EventHandler DeviceLogRetrievalComplete;

        public static event ProgressChangedHandler DeviceLogRetrievalProgress;

        /// <summary>
        /// This event is raised when log files are deleted.
        /// </summary>
        public static event LogFileDeletionHandler DeviceLogDeleted;

        public static event LogFileUpdateCompletedHandler LogFileUpdateCompleted;

        // Events to the client controls ...

        /// <summary>
        /// The event that is raised when we are about to start downloading logs from an MS1 device.
        /// </summary>
        public static event MS1LogRetrievalBeginHandler MS1LogRetrievalBegin;

        /// <summary>
        /// The event when the download of logs from MS1 has completed.
        /// </summary>
        public static event MS1LogRetrievalEndHandler MS1LogRetrievalEnd;

        /// <summary>
        /// The event when the download of logs from MS1 has an ftp file picked up in it's folder.
        /// </summary>
        public static event MS1LogRequestStatusHandler MS1LogRequestStatus;

        #endregion

        #region Public Properties

        /// <summary>
        /// Checks if we are downloading logs.
        /// </summary>
        public static bool IsDownloading
        {
            get
            {
                // True while any device download is running or an MS1 system log import is in
                // progress.
                return currentlyRunningLogRequestActions.Count > 0 || downloadingLogsFromMS1;
            }
        }

        /// <summary>
        /// The event when an MS1 system log request reports progress.
        /// </summary>
        public static event Action<object, NetworkActionStatus, int, string> LogRequestProgressChanged;

        /// <summary>
        /// Returns true if the service has been initialised.
        /// </summary>
        public static bool Initialised
        {
            get
            {
                return initialised;
            }
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Initialises the logging service.
        /// </summary>
        public static void InitialiseService()
        {
            // Repeated calls do nothing until FinaliseService has run, so handlers are never
            // attached twice.
            if (initialised == false)
            {
                pendingLogRequestQueue = new Queue<LogRequest>();
                worldLogRequests = new Dictionary<byte, WorldLogRequest>();
                currentlyRunningLogRequestActions = new List<LogRequestAction>();

                AttachEventHandlers();

                initialised = true;

            }
        }

        /// <summary>
        /// Finalises the logging service.
        /// </summary>
        public static void FinaliseService()
        {
            if (initialised)
            {
                ReleaseEventHandlers();

                // Running actions are aborted before the lists are cleared. Clearing first would
                // leave those actions running with nothing tracking them.
                lock (logRequestQueueLock)
                {
                    foreach (LogRequestAction action in currentlyRunningLogRequestActions)
                    {
                        action.Abort();
                    }

                    currentlyRunningLogRequestActions.Clear();
                    pendingLogRequestQueue.Clear();
                }

                lock (worldLogRequestsLock)
                {
                    worldLogRequests.Clear();
                }

                // We don't want to delete the logs of non current worlds so on the close of Teltetia don't delete any logs.
                DeviceLogManager.EndRead();

                initialised = false;
            }
        }

        /// <summary>
        /// Finalise then initialise, giving new queues and status maps so that every device is
        /// queried again.
        /// </summary>
        public static void Restart()
        {
            FinaliseService();
            InitialiseService();
        }

        /// <summary>
        /// Returns a reference to a log history table for the given world and
        /// device ID.   If not returned log information isn't available.
        /// </summary>
        /// <param name="world"></param>
        /// <param name="device"></param>
        /// <returns></returns>
        public static LogDataTable GetDeviceLogs(byte world, DeviceTypeId device)
        {
            LogDataTable resultTable = new LogDataTable();

            try
            {
                // The number of rows returned is capped by the viewer's maximum-records setting.
                // On a handled error, the empty table is returned.
                DeviceLogManager.Fill(resultTable, world, device.DeviceType.ToString(), (int)device.DeviceId, SettingsService.ApplicationSettings.Environment.DeviceLogViewerMaxRecords);
            }
            catch (ApplicationException ex)
            {
                HandleException(Resources.IdLoggingServiceError, ex);
            }

            return resultTable;
        }

        /// <summary>
        /// Deletes all stored device logs.
        /// </summary>
        public static void ResetLogs()
        {
            DeleteLogFiles();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Register for any new log data or network state connections for devices.
        /// </summary>
        private static void AttachEventHandlers()
        {
            // Attach to the protocol handler to be informed of new log packets ...

            LoggingProtocolHandler.NewLogEntryPacketArrived += OnNewLogEntryArrived;
            LoggingProtocolHandler.LoggedEntryPacketArrived += OnLoggedEntryArrived;

            // Register to be informed of device network state changed events ...

            DeviceService.DeviceNetworkStateChanged += OnDeviceNetworkStateChanged;

            // Register to be informed of core entities added so we can request their logs ...

            ObserverService.CoreEntityAdded += OnCoreEntityAdded;

            // MS1 progress and FTP status are passed straight through to the screens' own events.
            MS1SystemLogRequestAction.LogRequestProgressChanged += MS1SystemLogRequestAction_LogRequestProgressChanged;
            FTPFileRequestAction.FtpFileRequestStatus += MS1SystemLogRequestAction_FtpFileRequestStatus;
        }

        private static void MS1SystemLogRequestAction_LogRequestProgressChanged(object sender, NetworkActionStatus status, int percentComplete, string text)
        {
            if (LogRequestProgressChanged != null)
            {
                LogRequestProgressChanged(sender, status, percentComplete, text);
            }
        }

        private static void MS1SystemLogRequestAction_FtpFileRequestStatus(DeviceTypeId _device)
        {
            if (MS1LogRequestStatus != null)
            {
                MS1LogRequestStatus(_device);
            }
        }

        /// <summary>
        /// Detach from any events.
        /// </summary>
        private static void ReleaseEventHandlers()
        {
            LoggingProtocolHandler.LoggedEntryPacketArrived -= OnLoggedEntryArrived;
            LoggingProtocolHandler.NewLogEntryPacketArrived -= OnNewLogEntryArrived;

            // Stop being informed of device network state changed events ...

            DeviceService.DeviceNetworkStateChanged -= OnDeviceNetworkStateChanged;

            // Stop being informed of core entities added ...

            ObserverService.CoreEntityAdded -= OnCoreEntityAdded;

            MS1SystemLogRequestAction.LogRequestProgressChanged -= MS1SystemLogRequestAction_LogRequestProgressChanged;
            FTPFileRequestAction.FtpFileRequestStatus -= MS1SystemLogRequestAction_FtpFileRequestStatus;

            // Clearing LogUpdated under the lock that OnLogUpdated uses stops a raise from racing
            // with the clear. Only LogUpdated is cleared; the other public events keep their
            // subscribers across a restart.
            lock (logChangedEventLock)
            {
                LogUpdated = null;
            }
        }

        /// <summary>
        /// Writes only while the network is online. It returns true only when a row id above 0
        /// comes back. A database error shuts the service down and returns false.
        /// </summary>
        public static bool AddLogEntryToNewLogs(LogFileEntryEx log)
        {
            bool succeeded = false;

            if (NetworkService.Online)
            {
                try
                {
                   
                    if (DeviceLogManager.AddLog(
                        (byte)log.WorldId,
                        string.Format("{0}: {1}", log.DeviceType, log.DeviceIdInHex),  // DeviceNameAndID
                        log.DeviceType.ToString(),      // DeviceType as text
                        log.Device.DeviceId,              // DeviceId
                        (int)log.SequenceNumber,         // Sequence Number
                        log.Category.ToString(),        // TextVersion of Category
                        (int)log.Category,              // Category number.
                        log.TimeOfEntry,                // Time when the event occurred.
                        log.ArrivalTime,                // Arrival time (time received by Teltetia)
                        (byte)log.Severity,            // severity of log entry as a number.
                        log.Message,                    // Message
                        (byte)log.DeviceType            // DeviceTypeId as raw number.
                        ) > 0)
                    {
                        succeeded = true;
                    }

                }
                catch (ApplicationException ex)
                {
                    HandleException(Resources.IdLoggingServiceError, ex);
                }
            }

            return succeeded;
        }

        //Only handles one event at a time, called when adding an event
        public static int AddNewLogEntryToNewLogs(LogFileEntryEx log)
        {
            int id = 0;

            try
            {

                id = DeviceLogManager.AddLog(
                    (byte)log.WorldId,
                    string.Format("{0}: {1}", log.DeviceType, log.DeviceIdInHex),  // DeviceNameAndID
                    log.DeviceType.ToString(),      // DeviceType as text
                    log.Device.DeviceId,              // DeviceId
                    (int)log.SequenceNumber,         // Sequence Number
                    log.Category.ToString(),        // TextVersion of Category
                    (int)log.Category,              // Category number.
                    log.TimeOfEntry,                // Time when the event occurred.
                    log.ArrivalTime,                // Arrival time (time received by Teltetia)
                    (byte)log.Severity,            // severity of log entry as a number.
                    log.Message,                    // Message
                    (byte)log.DeviceType            // DeviceTypeId as raw number.
                    );

            }
            catch (ApplicationException ex)
            {
                HandleException(Resources.IdLoggingServiceError, ex);
            }

            return id;
        }

        /// <summary>
        /// Each insert is made under LogDatabaseAccessLock. Only entries that got a positive row id
        /// are passed on, with that id copied in. No event is raised when nothing was stored.
        /// </summary>
        private static void WriteLogEvents(byte world, DeviceTypeId device, List<LogFileEntry> logs, bool isNew)
        {
            List<LogFileEntryEx> newLogs = new List<LogFileEntryEx>();

            foreach (LogFileEntry log in logs)
            {
                LogFileEntryEx newLog = new LogFileEntryEx((int)world, log);

                int newEntryId = 0;

                lock (LogDatabaseAccessLock)
                {
                    newEntryId = AddNewLogEntryToNewLogs(newLog);
                }

                if (newEntryId > 0)
                {
                    newLog.ID = newEntryId;
                    newLogs.Add(newLog);
                }
            }

            if (newLogs.Count > 0)
            {
                OnLogUpdated(world, device, newLogs, isNew);
            }
        }

        /// <summary>
        /// Raise the LogUpdated event.
        /// </summary>
        private static void OnLogUpdated(byte world, DeviceTypeId device, List<LogFileEntryEx> logEntries, bool isNew)
        {
            lock (logChangedEventLock)
            {
                if (LogUpdated != null)
                {
                    LogUpdated(null, new LogUpdatedEventArgs(world, device, logEntries, isNew));

                    if (currentlyRunningLogRequestActions.Count == 0)
                    {
                        if (LogFileUpdateCompleted != null)
                        {
                            LogFileUpdateCompleted();
                        }
                    }
                }
            }
        }

        private static void OnDeviceRetrievalComplete()
        {
            lock (logRetrievalEventLock)
            {
                if (DeviceLogRetrievalComplete != null)
                {
                    DeviceLogRetrievalComplete(null, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Delete the stored log files.
        /// </summary>
        private static void DeleteLogFiles()
        {
            try
            {
                DeviceLogManager.ClearLogs();

                // Raise the event to inform everyone that the log files have been cleared ...

                if (DeviceLogDeleted != null)
                {
                    DeviceLogDeleted();
                }
            }
            catch (ApplicationException ex)
            {
                HandleException(Resources.IdLoggingServiceError, ex);
            }
            catch (IOException ex)
            {
                HandleException(Resources.IdLoggingServiceError, ex);
            }
            catch (UnauthorizedAccessException ex)
            {
                HandleException(Resources.IdLoggingServiceError, ex);
            }
        }

        /// <summary>
        /// Process the arrival of a new log.
        /// </summary>
        private static void OnLoggedEntryArrived(object sender, byte world, BaseKermitPacket packet, KermitProtocolSubtypeNumbers packetSubType)
        {
            // A packet of another type here would make loggedEvents null. Each section is
            // converted and its time corrected before any of them is written, so they are stored
            // as one batch.
            LoggedEventPacket loggedEvents = packet as LoggedEventPacket;

            List<LogFileEntry> logFileEntries = new List<LogFileEntry>();

            foreach (LogEntrySection logEntrySection in loggedEvents.LogEntrySections)
            {
                LogFileEntry logFileEntry = loggedEvents.ToLogFileEntry(logEntrySection);
                ProcessTimestampInLogFileEntry(world, logFileEntry);
                logFileEntries.Add(logFileEntry);
            }

            // Write the log entry to the log files so we can restore the last log on a new instance ...

            WriteLogEvents(world, loggedEvents.DeviceSection.DeviceTypeId, logFileEntries, false);
        }

        /// <summary>
        /// Process the arrival of a new log event.
        /// </summary>
        private static void OnNewLogEntryArrived(object sender, byte world, BaseKermitPacket packet, KermitProtocolSubtypeNumbers packetSubType)
        {
            NewLogEntryPacket newLogEntry = packet as NewLogEntryPacket;

            List<LogFileEntry> logFileEntries = new List<LogFileEntry>();

            // A new-entry packet holds exactly one entry. It is marked new (isNew true), unlike
            // entries that are downloaded on request.
            LogFileEntry logFileEntry = newLogEntry.ToLogFileEntry();
            ProcessTimestampInLogFileEntry(world, logFileEntry);
            logFileEntries.Add(logFileEntry);

            // Write the log entry to the log files so we can restore the last log on a new instance ...

            WriteLogEvents(world, newLogEntry.DeviceSection.DeviceTypeId, logFileEntries, true);
        }

        /// <summary>
        /// When a device is back online, we want to update it's log file.
        /// </summary>
        /// <param name="world"></param>
        /// <param name="device"></param>
        /// <param name="isOnline"></param>
        private static void OnDeviceNetworkStateChanged(byte world, DeviceTypeId device, bool isOnline)
        {
            if (isOnline)
            {
                RequestDeviceLog(world, device);
            }
        }

        /// <summary>
        /// When a core entity is added, see if it is a hardware device and request it's log.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void OnCoreEntityAdded(object sender, UniverseEntityEventArgs e)
        {
            // Only hardware devices that are already online get a request at this point. Devices
            // that are offline are picked up later by the online event.
            HardwareDevice hardwareDevice = e.UniverseEntity as HardwareDevice;

            if (hardwareDevice != null)
            {
                byte world = hardwareDevice.World.Id;
                DeviceTypeId device = hardwareDevice.GetDeviceTypeId();

                if (DeviceService.IsDeviceOnline(world, device))
                {
                    RequestDeviceLog(world, device);
                }
            }
        }

        /// <summary>
        /// Import the MS1 system log file.
        /// </summary>
        /// <param name="device">The MS1 device to import the log file from.</param>
        /// <param name="partial">Whether only part of the log is imported.</param>
        public static void ImportMS1SystemLog(MS1 device, bool partial = false)
        {
            // The import runs only when the retrieve command can execute. The flag is set before
            // Execute so that IsDownloading is already true while the import runs.
            if (CommandCacheService.RetrieveMS1SystemLogFile.CanExecute)
            {
                var importMS1SystemLogFileCommand = new ImportMS1SystemLogFileCommand(device.World, device, partial);
                importMS1SystemLogFileCommand.Complete += ImportMS1SystemLogFileCommand_Complete;

                if (MS1LogRetrievalBegin != null)
                {
                    MS1LogRetrievalBegin();
                }
                downloadingLogsFromMS1 = true;
                importMS1SystemLogFileCommand.Execute();
            }
        }

        private static void ImportMS1SystemLogFileCommand_Complete(object sender, EventArgs e)
        {
            downloadingLogsFromMS1 = false;

            // We need to inform the client that we are finished and that we can lift the progress bar ...
            if (MS1LogRetrievalEnd != null)
            {
                MS1LogRetrievalEnd();
            }
        }

        public static void RequestDeviceLog(byte world, DeviceTypeId device)
        {
            RequestDeviceLog(world, device, false);
        }

        public static void RequestFullDeviceLog(byte world, DeviceTypeId device)
        {
            RequestDeviceLog(world, device, true);
        }

        /// <summary>
        /// Queues at most one download per device until that device's status is reset, unless
        /// forceRequest is set. Requests are skipped entirely on the InterworldTunnelling network path. The
        /// world lock is released before the queue lock is taken, so the two are never held in that
        /// order here.
        /// </summary>
        private static void RequestDeviceLog(byte world, DeviceTypeId device, bool forceRequest)
        {
            if (NetworkService.ActiveNetworkPath == TeltetiaNetworkPaths.InterworldTunnelling)
            {
                return;
            }

            DeviceLogRetrievalStatus deviceRetrievalStatus = null;
            LogRequest logRequest = null;

            lock (worldLogRequestsLock)
            {
                WorldLogRequest worldLogRequest = GetWorldLogRequest(world);

                if (worldLogRequest != null)
                {
                    if (worldLogRequest.Devices.ContainsKey(device) == false)
                    {
                        deviceRetrievalStatus = new DeviceLogRetrievalStatus(device);
                        worldLogRequest.Devices.Add(device, deviceRetrievalStatus);
                    }
                    else
                    {
                        deviceRetrievalStatus = worldLogRequest.Devices[device];
                    }

                    // Queue a new request if we haven't tried to query it.
                    if (deviceRetrievalStatus.IsBeenQueried == false || forceRequest == true)
                    {
                        logRequest = new LogRequest(world, device, forceRequest);
                        deviceRetrievalStatus.IsBeenQueried = true;
                    }
                }
            }
            // Queue new log request.
            if (logRequest != null)
            {
                AddNewLogRequestToQueue(logRequest);
            }
        }

        /// <summary>
        /// Adds a new log request to the queue and starts executing it, if possible.
        /// </summary>
        /// <param name="newLogRequest"></param>
        private static void AddNewLogRequestToQueue(LogRequest newLogRequest)
        {
            // Adds a new log retrieval request to the queue.
            lock (logRequestQueueLock)
            {
                // A duplicate of a request that is still pending is dropped. Duplicates are only
                // checked against the pending queue, not against requests that are already
                // running.
                foreach (LogRequest request in pendingLogRequestQueue)
                {
                    if (request.IsTheSameRequestAs(newLogRequest))
                    {
                        return;
                    }
                }
                pendingLogRequestQueue.Enqueue(newLogRequest);
            }
            // The queue is serviced outside the lock above. ServiceLogRequestQueue takes the same
            // lock again, which is allowed because Monitor locks are re-entrant.
            ServiceLogRequestQueue();
        }

        /// <summary>
        /// Services the pending log request queue.
        /// </summary>
        private static void ServiceLogRequestQueue()
        {
            // Starts pending requests until the number running reaches
            // MaximumSimultaneousLogRequests. The world lock is taken inside the queue lock here.
            // If that limit is 0 or less, nothing ever starts.
            lock (logRequestQueueLock)
            {
                // If we are still limited on the number of simulateous requests we can have and we have requests pending execute them.
                while (currentlyRunningLogRequestActions.Count < MaximumSimultaneousLogRequests && pendingLogRequestQueue.Count > 0)
                {
                    LogRequest nextRequest = pendingLogRequestQueue.Dequeue();
                    bool verifyRequest = false;

                    // Check that the device we are querying actually exists before issuing the request ...

                    WorldLogRequest worldLogRequest = null;

                    // A request whose world or device no longer exists is discarded. Its status
                    // entry is also removed, so re-adding the device later queues it again.
                    lock (worldLogRequestsLock)
                    {
                        worldLogRequest = GetWorldLogRequest(nextRequest.World);

                        if (worldLogRequest != null)
                        {
                            if (worldLogRequest.World.FindHardwareDeviceFromDeviceTypeId(nextRequest.Device) != null)
                            {
                                verifyRequest = true;
                            }
                            else
                            {
                                // Remove it as it obviously doesn't exist any more.
                                if (worldLogRequest.Devices.ContainsKey(nextRequest.Device))
                                {
                                    worldLogRequest.Devices.Remove(nextRequest.Device);
                                }
                            }
                        }
                    }

                    if (verifyRequest)
                    {
                        LogRequestAction logRequestAction = null;

                        // Create a request based on whether we are doing first-time (by date) or additional log requests (sequence number).
                        if (nextRequest.FullLogRetrieval == false)
                        {
                            uint lastSequenceNumber = GetLastSequenceNumber(nextRequest.World, nextRequest.Device);
                            uint firstSequenceNumber = GetFirstSequenceNumber(nextRequest.World, nextRequest.Device);
                            logRequestAction = new LogRequestAction(nextRequest.World, nextRequest.Device, KermitTime.TheEpoch, firstSequenceNumber, KermitTime.TheEpoch, lastSequenceNumber);
                        }
                        else
                        {
                            logRequestAction = new LogRequestAction(nextRequest.World, nextRequest.Device);
                        }

                        logRequestAction.ProgressChanged += OnLogRequestProgressChanged;

                        lock (currentlyRunningLogRequestActions)
                        {
                            currentlyRunningLogRequestActions.Add(logRequestAction);
                        }

                        // Because ExecuteAsync is called while the queue lock is held, a
                        // completion that arrives on another thread waits for this loop to finish
                        // before removing its action.
                        logRequestAction.ExecuteAsync();
                    }
                }
            }
        }

        /// <summary>
        /// Must be called with worldLogRequestsLock held, because it adds to the dictionary on
        /// first use. It returns null when the world is not in the current universe, and in that
        /// case no entry is created.
        /// </summary>
        private static WorldLogRequest GetWorldLogRequest(byte worldId)
        {
            WorldLogRequest worldLogRequest = null;
            World world = Project.Universe.GetWorldById(worldId);

            if (world != null)
            {
                if (worldLogRequests.ContainsKey(worldId) == false)
                {
                    worldLogRequests.Add(worldId, new WorldLogRequest(world));
                }
                worldLogRequest = worldLogRequests[worldId];
            }
            return worldLogRequest;
        }

        /// <summary>
        /// Returns the last sequence number for a given device.
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        private static uint GetLastSequenceNumber(byte world, DeviceTypeId device)
        {
            // Returns 0 when there are no stored entries (a negative value from the manager) and
            // when an error occurs.
            uint lastSequenceNumber = 0;

            try
            {
                int number = DeviceLogManager.GetLastSequenceNumber(world, (byte)device.DeviceType, device.DeviceId);
                if (number < 0)
                {
                    lastSequenceNumber = 0;
                }
                else
                {
                    lastSequenceNumber = Convert.ToUInt32(number);
                }
            }
            catch (ApplicationException ex)
            {
                HandleException(Resources.IdLoggingServiceError, ex);
            }
            catch (OverflowException ex)
            {
                MessageService.ShowError("Overflow Exception!", ex);
            }

            return lastSequenceNumber;
        }

        /// <summary>
        /// Returns the first sequence number for a given device.
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        private static uint GetFirstSequenceNumber(byte world, DeviceTypeId device)
        {
            uint firstSequenceNumber = 0;

            try
            {
                int number = DeviceLogManager.GetFirstSequenceNumber(world, (byte)device.DeviceType, device.DeviceId);
                if (number < 0)
                {
                    firstSequenceNumber = 0;
                }
                else
                {
                    firstSequenceNumber = Convert.ToUInt32(number);
                }
            }
            catch (ApplicationException ex)
            {
                HandleException(Resources.IdLoggingServiceError, ex);
            }
            catch (OverflowException ex)
            {
                HandleException("Overflow Exception!", ex);
            }

            return firstSequenceNumber;
        }

        /// <summary>
        /// Every handled database or overflow error shuts the service down. After that, the service
        /// stays stopped until InitialiseService or Restart is called.
        /// </summary>
        private static void HandleException(string text, Exception ex)
        {
            MessageService.ShowError(text, ex);
            FinaliseService();
        }

        /// <summary>
        /// Raised when a log request has progress.
        /// </summary>
        private static void OnLogRequestProgressChanged(object sender, NetworkActionStatus status, int percentComplete, string text)
        {
            int newPercentComplete = percentComplete;

            if (NetworkAction.IsActionFinished(status))
            {
                newPercentComplete = 100;
            }

            // Event to alert any controls that monitor progress AND status.
            if (DeviceLogRetrievalProgress != null)
            {
                DeviceLogRetrievalProgress(sender, status, newPercentComplete, text);
            }

            if (NetworkAction.IsActionFinished(status))
            {
                // One of the log requests has finished, so remove it from the list.

                LogRequestAction logRequestAction = sender as LogRequestAction;

                lock (logRequestQueueLock)
                {
                    currentlyRunningLogRequestActions.Remove(logRequestAction);
                }

                // If the log request was unsuccessful, set it so it gets requeried.

                if (!NetworkAction.WasActionSuccessful(status))
                {
                    lock (worldLogRequestsLock)
                    {
                        WorldLogRequest worldLogRequest = GetWorldLogRequest(logRequestAction.World);

                        if (worldLogRequest != null && worldLogRequest.Devices.ContainsKey(logRequestAction.Device))
                        {
                            DeviceLogRetrievalStatus deviceRetrievalStatus = worldLogRequest.Devices[logRequestAction.Device];
                            deviceRetrievalStatus.IsBeenQueried = false;
                            deviceRetrievalStatus.RetrievedSuccessfully = false;
                        }
                    }
                }

                // Service the queue of pending requests.
                ServiceLogRequestQueue();

                if (currentlyRunningLogRequestActions.Count == 0)
                {
                    OnDeviceRetrievalComplete();
                }
            }
        }

        /// <summary>
        /// Corrects an entry's device timestamp before it is stored. If this PC's clock and the
        /// world's synchronised time agree to within the limit, the world time is used as the
        /// reference: an entry more than the limit before or after it is replaced by the world
        /// time. If the two clocks disagree by more than the limit, the world time is not used and
        /// the arrival time is taken instead.
        /// </summary>
        private static void ProcessTimestampInLogFileEntry(byte world, LogFileEntry logFileEntry)
        {
                DateTime timeInWorld = TimesyncService.GetCurrentTimeInWorld(world);

                // Only the "too old" direction is tested here, so a world time far ahead of the PC
                // clock still counts as usable. Example: PC clock 2020-01-01 and world time
                // 2014-01-01 differ by more than 1825 days, so the arrival time is used.
                if (!TimestampIsTooOld(DateTime.Now, timeInWorld))
                {
                    if (TimestampIsTooOld(timeInWorld, logFileEntry.TimeOfEntry) || TimestampIsTooNew(timeInWorld, logFileEntry.TimeOfEntry))
                    {
                        // The entry keeps a time near when it was received rather than a time five
                        // or more years out.
                        logFileEntry.TimeOfEntry = timeInWorld;
                    }
                }
                else
                {
                    logFileEntry.TimeOfEntry = logFileEntry.ArrivalTime;
                }
        }

        /// <summary>
        /// True when the time to check is more than the limit after the base time. Example: base
        /// 2020-01-01 and check 2025-01-02 give 1828 days, so it returns true.
        /// </summary>
        private static bool TimestampIsTooNew(DateTime baseTime, DateTime timeToCheck)
        {
            if (timeToCheck.Subtract(baseTime).TotalDays > NumberOfDaysBeforeATimeStampIsConsideredInvalid)
            {
                return true;
            }
            return false;

        }

        /// <summary>
        /// True when the time to check is more than the limit before the base time. It is the
        /// mirror of TimestampIsTooNew, with the subtraction reversed.
        /// </summary>
        private static bool TimestampIsTooOld(DateTime baseTime, DateTime timeToCheck)
        {
            if (baseTime.Subtract(timeToCheck).TotalDays > NumberOfDaysBeforeATimeStampIsConsideredInvalid)
            {
                return true;
            }
            return false;
        }
        #endregion
    }
}
