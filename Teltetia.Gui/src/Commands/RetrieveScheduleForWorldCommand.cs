using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Framework.Xml;
using Teltetia.Gui.Dialogs;
using Teltetia.Network.Config;
using Teltetia.Network.FTP;
using Teltetia.Network.NetworkActions;
using Teltetia.Network.Services;
using Teltetia.Network.Threading;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
    /// <summary>
    /// Queries every online message server of a world for its schedule version, then downloads and
    /// deserializes the newest schedule while a blocking dialog shows progress.
    /// </summary>
    public class RetrieveScheduleForWorldCommand : BaseCommand
    {
        /// <summary>
        /// Phase weights of the overall bar; they sum to 100.
        /// </summary>
        private const float OverallPercentageForQueryPhase = 20.0f;
        private const float OverallPercentageForRetrievalPhase = 70.0f;
        private const float OverallPercentageForSerializationPhase = 10.0f;

        public RetrieveScheduleForWorldCommand()
            : base()
        {
            this.Name = "Retrieve World Schedule";
            this.Category = Resources.IdConfig;
        }

        public RetrieveScheduleForWorldCommand(World world)
            : this()
        {
            this.World = world;
        }

        public World World
        {
            get { return this._world; }
            private set { this._world = value; }
        }

        private BlockingProgressDialogWithItemDetail BlockingProgressDialog
        {
            get { return this._blockingDialog; }
            set { this._blockingDialog = value; }
        }

        public ScheduleXMLProxy RetreivedSchedule
        {
            get { return this._retrievedSchedule; }
            private set { this._retrievedSchedule = value; }
        }

        public byte[] RetrievedScheduleInBytes
        {
            get { return this._retrievedScheduleInBytes; }
            private set { this._retrievedScheduleInBytes = value; }
        }

        public bool WasSuccessfullyQueriedAndRetrieved
        {
            get { return this._wasSuccessfullyQueriedAndRetrieved; }
            private set { this._wasSuccessfullyQueriedAndRetrieved = value; }
        }

        public bool SchedulerIsEnabled
        {
            get { return this._schedulerIsEnabled; }
            private set { this._schedulerIsEnabled = value; }
        }

        /// <summary>
        /// Executes this instance.
        /// </summary>
        public override void Execute()
        {
            base.Execute();

            // Commence a BlockingProgressDialogWithItemDetail
            this.BlockingProgressDialog = new BlockingProgressDialogWithItemDetail(Resources.IdQueryingMessageServerScheduleVersions,
                                                                                   Resources.IdOverallScheduleRetrievalProgress,
                                                                                   this.BeginScheduleRetrieval);

            // OK means a schedule was retrieved; the dialog result is set by CloseDialog in the
            // callbacks.
            if (this.BlockingProgressDialog.ShowDialog() == DialogResult.OK)
            {
                // We were successful in querying all the MS1s and got the latest schedule
                this.WasSuccessfullyQueriedAndRetrieved = true;
            }
            else
            {
                this.WasSuccessfullyQueriedAndRetrieved = false;
            }

            this.BlockingProgressDialog.Dispose();
        }

        /// <summary>
        /// This method will kick off an asynchronous query to all online MS1s against a device in the world.
        /// The results of that query will be used to determine which MS1 has the most recent schedule and
        /// we shall attempt to retrieve it from that MS1
        /// </summary>
        private void BeginScheduleRetrieval()
        {
            lock (this._scheduleRetrievalLock)
            {
                // State is reset under the lock because query callbacks may start arriving while
                // this loop is still issuing queries.
                this._scheduleVersionsInWorld = new Dictionary<MS1, MS1ScheduleVersion>();

                this._numberOfMS1sBeingQueried = 0;
                this._numberOfMS1sFailedDuringQuery = 0;
                this._numberOfMS1sSuccessfulDuringQuery = 0;

                foreach (MS1 m in this.World.MS1s)
                {
                    // Determine if the MS1 is online
                    if (DeviceService.IsDeviceOnline(this.World.Id, m.GetDeviceTypeId()))
                    {
                        // The count is raised before each query starts, so a callback can never
                        // see completed equal to the total before all queries are issued, as the
                        // callback also takes this lock.
                        this._numberOfMS1sBeingQueried++;

                        // Asynchronously query for the version information against the MS1 devices
                        SchedulerQueryVersionInfoAction action = new SchedulerQueryVersionInfoAction(this.World.Id, m.GetDeviceTypeId(), m.ControlIPAddress);
                        action.ProgressChanged += this.OnQueryScheduleVersionActionProgressChanged;
                        // If no server is online, no callback fires, so RetrieveNewestSchedule is
                        // called after the loop instead.
                        action.ExecuteAsync();
                    }
                }

                if (this._numberOfMS1sBeingQueried == 0)
                {
                    this.RetrieveNewestSchedule();
                }
            }
        }

        /// <summary>
        /// Collects the schedule version reported by each MS1 and, once all have answered,
        /// retrieves the most recent schedule
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="status"></param>
        /// <param name="percentComplete"></param>
        /// <param name="text"></param>
        private void OnQueryScheduleVersionActionProgressChanged(object sender, NetworkActionStatus status, int percentComplete, string text)
        {
            SchedulerQueryVersionInfoAction action = sender as SchedulerQueryVersionInfoAction;

            if (NetworkAction.IsActionFinished(status))
            {
                lock (this._scheduleRetrievalLock)
                {
                    if (NetworkAction.WasActionSuccessful(status))
                    {
                        this._numberOfMS1sSuccessfulDuringQuery++;

                        // Get the MS1
                        MS1 which = this.World.FindMS1ById(action.Device.DeviceId);

                        // Add throws if the same server reports twice, since the dictionary is
                        // keyed by server.
                        this._scheduleVersionsInWorld.Add(which, new MS1ScheduleVersion(which, action.ScheduleVersion, action.SchedulerEnabled));
                    }
                    else
                    {
                        this._numberOfMS1sFailedDuringQuery++;
                    }

                    // Item progress is the share of answered queries, e.g. 3 answered of 4 gives
                    // 75.
                    this.SetItemProgress((int)((((float)this._numberOfMS1sFailedDuringQuery + (float)this._numberOfMS1sSuccessfulDuringQuery) / (float)this._numberOfMS1sBeingQueried) * 100));

                    // Query phase fills up to 20 percent overall, e.g. item progress 75 gives 15.
                    // This reads ItemProgress, which may not yet reflect the value just set if
                    // that set was posted with BeginInvoke.
                    this.SetOverallProgress((int)((OverallPercentageForQueryPhase) * (float)this.BlockingProgressDialog.ItemProgress / 100.0f));

                    // Only the last answer, success or failure, starts the retrieval step.
                    if ((this._numberOfMS1sFailedDuringQuery + this._numberOfMS1sSuccessfulDuringQuery) == this._numberOfMS1sBeingQueried)
                    {
                        // We have queried all the MS1s.  Last step: retrieve the newest schedule
                        this.RetrieveNewestSchedule();
                    }
                }
            }
        }

        private void OnScheduleRequestProgressChanged(object sender, NetworkActionStatus status, int percentComplete, string text)
        {
            ScheduleRequestAction action = sender as ScheduleRequestAction;
            this.SetItemProgress(percentComplete);
            // Retrieval fills 20 to 90 percent overall, e.g. 50 percent downloaded gives 20 + 35 =
            // 55.
            this.SetOverallProgress((int)(OverallPercentageForQueryPhase) + (int)(OverallPercentageForRetrievalPhase * (float)percentComplete / 100.0f));

            if (NetworkAction.IsActionFinished(status))
            {
                if (NetworkAction.WasActionSuccessful(status))
                {
                    this.RetrievedScheduleInBytes = action.RetrievedSchedule;
                    if (this.RetrievedScheduleInBytes != null)
                    {
                        this.SetDialogMessage(Resources.IdProcessingSchedule);
                        this.SetItemProgressMarquee();

                        // Deserialize the file
                        this.RetreivedSchedule = GenericXmlStreamer.RunDeSerialization<ScheduleXMLProxy>(this.RetrievedScheduleInBytes);
                    }
                    else
                    {
                        // A successful request with no bytes yields an empty schedule rather than
                        // null.
                        this.RetreivedSchedule = new ScheduleXMLProxy();
                    }

                    this.SetOverallProgress(100);
                    this.BlockingProgressDialog.CloseDialog(true);
                }
                else
                {
                    // Try to download again from another MS1 that has a write lock
                    this.RetrieveNewestSchedule();
                }
            }
        }

        private void RetrieveNewestSchedule()
        {
            this.SetDialogMessage(Resources.IdRetrievingLatestScheduleForWorld);
            this.SetItemProgress(0);

            MS1 ms1ToRetrieveFrom = this.FindMS1WithLatestSchedule();
            if (ms1ToRetrieveFrom != null)
            {
                // Marked before the download starts so a failure retry will not pick the same
                // server again.
                this._scheduleVersionsInWorld[ms1ToRetrieveFrom].HasBeenTried = true;
                this.SchedulerIsEnabled = this._scheduleVersionsInWorld[ms1ToRetrieveFrom].SchedulerIsEnabled;

                // Get the credentials to retrieve the file
                bool isSecure = DeviceService.SupportsSsl(this.World.Id, ms1ToRetrieveFrom.GetDeviceTypeId());

                string username, password;
                int port;
                // Credentials and port depend on whether the server supports SSL.
                FTPConnection.GetCredentials(isSecure, out username, out password, out port);

                // Start a thread to retrieve the schedule
                ScheduleRequestAction action = new ScheduleRequestAction(this.World.Id, ms1ToRetrieveFrom.GetDeviceTypeId(), ms1ToRetrieveFrom.ControlIPAddress, port, username, password, isSecure);
                action.ProgressChanged += this.OnScheduleRequestProgressChanged;
                action.ExecuteAsync();
            }
            else
            {
                // Closes with false both when at least one server answered but none offered a
                // usable schedule, and when no query succeeded.
                if (this._numberOfMS1sSuccessfulDuringQuery > 0)
                {
                    // There are MS1s online in the network but we don't have the write lock to the schedule file
                    // therefore we consider this action *not* successful
                    this.BlockingProgressDialog.CloseDialog(false);
                }
                else
                {
                    // There are no MS1s online in the network therefore we don't consider this an error, albeit
                    // un-retrieved schedule.
                    this.BlockingProgressDialog.CloseDialog(false);
                }
            }
        }

        /// <summary>
        /// Picks the untried server with a present schedule whose config version is newest; with
        /// equal config versions a server wins if its generation date or its scheduler-enabled
        /// change date is later and neither is earlier.
        /// </summary>
        private MS1 FindMS1WithLatestSchedule()
        {
            MS1 ms1WithLatestSchedule = null;

            foreach (MS1 m in this._scheduleVersionsInWorld.Keys)
            {
                MS1ScheduleVersion version = this._scheduleVersionsInWorld[m];
                if (!version.HasBeenTried &&
                    version.ScheduleVersionInfo.IsPresent())
                {
                    if (ms1WithLatestSchedule == null)
                    {
                        // We haven't found anything to which we can compare yet
                        ms1WithLatestSchedule = m;
                    }
                    else
                    {
                        MS1ScheduleVersion currentLeader = this._scheduleVersionsInWorld[ms1WithLatestSchedule];
                        // With equal config versions, a candidate newer in one of the two dates
                        // and older in neither replaces the leader.
                        if (version.ScheduleVersionInfo.ConfigVersion.IsEqualTo(currentLeader.ScheduleVersionInfo.ConfigVersion))
                        {
                            if (version.ScheduleVersionInfo.DateOfGeneration >= currentLeader.ScheduleVersionInfo.DateOfGeneration &&
                                version.ScheduleVersionInfo.DateScheduleEnabledWasLastChanged >= currentLeader.ScheduleVersionInfo.DateScheduleEnabledWasLastChanged &&
                                !version.ScheduleVersionInfo.HasTheSameVersionAs(currentLeader.ScheduleVersionInfo))
                            {
                                // We have a newer schedule with the same config version
                                ms1WithLatestSchedule = m;
                            }
                        }
                        else if (version.ScheduleVersionInfo.ConfigVersion.HasANewerCompileTime(currentLeader.ScheduleVersionInfo.ConfigVersion))
                        {
                            // We have a newer config version
                            ms1WithLatestSchedule = m;
                        }
                    }
                }
            }

            return ms1WithLatestSchedule;
        }

        private void SetItemProgress(int progress)
        {
            // Network callbacks arrive off the UI thread, so dialog updates are posted with
            // BeginInvoke and run later in order.
            if (this.BlockingProgressDialog.InvokeRequired)
            {
                this.BlockingProgressDialog.BeginInvoke(new Action<int>(this.SetItemProgress), progress);
            }
            else
            {
                this.BlockingProgressDialog.ItemProgress = progress;
            }
        }

        private void SetOverallProgress(int progress)
        {
            if (this.BlockingProgressDialog.InvokeRequired)
            {
                this.BlockingProgressDialog.BeginInvoke(new Action<int>(this.SetOverallProgress), progress);
            }
            else
            {
                this.BlockingProgressDialog.OverallProgress = progress;
            }
        }

        private void SetDialogMessage(string message)
        {
            if (this.BlockingProgressDialog.InvokeRequired)
            {
                this.BlockingProgressDialog.BeginInvoke(new Action<string>(this.SetDialogMessage), message);
            }
            else
            {
                this.BlockingProgressDialog.DialogMessage = message;
            }
        }

        private void SetItemProgressMarquee()
        {
            if (this.BlockingProgressDialog.InvokeRequired)
            {
                this.BlockingProgressDialog.BeginInvoke(new MethodInvoker(this.SetItemProgressMarquee));
            }
            else
            {
                this.BlockingProgressDialog.ItemProgressBarStyle = ProgressBarStyle.Marquee;
            }
        }

        private World _world = null;
        private BlockingProgressDialogWithItemDetail _blockingDialog = null;

        private byte[] _retrievedScheduleInBytes = null;
        private ScheduleXMLProxy _retrievedSchedule = null;

        private bool _wasSuccessfullyQueriedAndRetrieved = false;

        private bool _schedulerIsEnabled = false;

        private Dictionary<MS1, MS1ScheduleVersion> _scheduleVersionsInWorld = null;
        private object _scheduleRetrievalLock = new object();

        private int _numberOfMS1sBeingQueried = 0;
        private int _numberOfMS1sFailedDuringQuery = 0;
        private int _numberOfMS1sSuccessfulDuringQuery = 0;

        /// <summary>
        /// This class represents a particular MS1 and its schedule version information as reported back
        /// by the MS1
        /// </summary>
        private class MS1ScheduleVersion
        {
            public MS1ScheduleVersion(MS1 ms1, ScheduleVersionInfo scheduleVersionInfo, bool schedulerIsEnabled)
            {
                this.MS1 = ms1;
                this.ScheduleVersionInfo = scheduleVersionInfo;
                this.SchedulerIsEnabled = schedulerIsEnabled;
            }

            public MS1 MS1
            {
                get { return this._ms1; }
                set { this._ms1 = value;  }
            }

            public bool HasBeenTried
            {
                get { return this._hasBeenTried; }
                set { this._hasBeenTried = value; }
            }

            public ScheduleVersionInfo ScheduleVersionInfo
            {
                get { return this._scheduleVersionInfo; }
                set { this._scheduleVersionInfo = value; }
            }

            public bool SchedulerIsEnabled
            {
                get { return this._schedulerIsEnabled; }
                set { this._schedulerIsEnabled = value; }
            }

            private ScheduleVersionInfo _scheduleVersionInfo = null;
            private bool _schedulerIsEnabled = false;
            private bool _hasBeenTried = false;

            private MS1 _ms1 = null;
        }
    }
}
