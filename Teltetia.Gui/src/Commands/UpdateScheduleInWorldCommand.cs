/*
 * Pushes a world's schedule and scheduler on/off state to every MS1 in it while a modal progress
 * dialog blocks the UI. Execute shows the dialog and hands it BeginScheduleUpdateProcess. Each
 * phase (optional generation, upload, notification, scheduler state) starts network actions
 * asynchronously, and the completion handler that finds the current phase finished starts the
 * next. A dictionary keyed by device holds each MS1's state, changed by every handler under
 * _scheduleUpdateLock. Failed devices keep the Failed state and are fed through later phases by
 * calling the handler directly, so phase completion still counts them.
 */
using System.Collections.Generic;
using Teltetia.BusinessLayer;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Dialogs;
using Teltetia.Network.FTP;
using Teltetia.Network.NetworkActions;
using Teltetia.Network.Services;
using Teltetia.Network.Threading;
using Teltetia.Resource;
using System;

namespace Teltetia.Gui.Commands
{
    public class UpdateScheduleInWorldCommand : BaseCommand
    {
        /// <summary>
        /// Weights of the four phases in the overall bar, summing to 100; the handlers' hard-coded
        /// bases of 20, 60 and 80 are running totals of these weights.
        /// </summary>
        private const float OverallPercentageForGenerationPhase = 20.0f;
        private const float OverallPercentageForUpdatePhase = 40.0f;
        private const float OverallPercentageForNotificationPhase = 20.0f;
        private const float OverallPercentageForUpdateOfSchedulerStatePhase = 20.0f;

        private World _world;
        private BlockingProgressDialogWithItemDetail _blockingDialog;
        private bool _wasSuccessful;
        /// <summary>
        /// Created on first read; the Contains checks in the handlers add each failed MS1 only
        /// once.
        /// </summary>
        private List<MS1> _failedDevices;
        private ScheduleUpdateTypes _updateType;
        private bool _schedulerEnabled;
        private bool _regenerateScheduleXML;
        /// <summary>
        /// Per-device state for the current run, keyed by DeviceTypeId, which the handlers look up
        /// with each action's Device.
        /// </summary>
        private Dictionary<DeviceTypeId, MS1UpdateStatus> _ms1UpdateStates; 

        /// <summary>
        /// Guards the state map, FailedDevices and both flags against concurrent completion
        /// callbacks. Nested use works because C# lock is re-entrant on one thread: handlers call
        /// BeginSchedulerStateUpdate and each other while holding it.
        /// </summary>
        private object _scheduleUpdateLock = new object();

        /// <summary>
        /// Let the scheduler state phase start, and the dialog close, only once. When every device
        /// has failed, each direct handler call in a row finds the phase complete.
        /// </summary>
        private bool _schedulerStatePhaseStarted;
        private bool _dialogClosed;

        /// <summary>
        /// One MS1's progress through a run; Failed is terminal and counts as finished in every
        /// phase.
        /// </summary>
        private enum ScheduleUpdateStates
        {
            WaitingToUpdateSchedule = 0,
            UpdatedSchedule = 1,
            WaitingToNotifyMS1OfScheduleUpdate = 2,
            NotifiedMS1OfScheduleUpdate = 3,
            WaitingToUpdateSchedulerState = 4,
            UpdatedSchedulerState = 5,
            Done = 6,
            Failed = 7
        }

        /// <summary>
        /// Pairs an MS1 with its current state, which the handlers advance phase by phase.
        /// </summary>
        private class MS1UpdateStatus 
        {
            private ScheduleUpdateStates _updateState;
            private MS1 _ms1;

            public MS1UpdateStatus(MS1 ms1, ScheduleUpdateStates initialState)
            {
                MS1 = ms1;
                UpdateState = initialState;
            }

            /// <summary>
            /// Computed from the MS1 on every read.
            /// </summary>
            public DeviceTypeId DeviceTypeId
            {
                get
                {
                    return MS1.GetDeviceTypeId();
                }
            }

            public MS1 MS1
            {
                get { return _ms1; }
                private set { _ms1 = value; }
            }

            public ScheduleUpdateStates UpdateState
            {
                get { return _updateState; }
                set { _updateState = value; }
            }
        }

        public UpdateScheduleInWorldCommand()
        {
            Name = "Update World Schedule";
            Category = Resources.IdConfig;           
        }

        /// <summary>
        /// schedulerIsEnabled is the value sent in the last phase, regenerateScheduleXML decides
        /// whether the schedule is rebuilt before upload, and updateType picks the phases.
        /// </summary>
        public UpdateScheduleInWorldCommand(World world, bool schedulerIsEnabled, bool regenerateScheduleXML, ScheduleUpdateTypes updateType)
            : this()
        {
            World = world;
            SchedulerEnabled = schedulerIsEnabled;
            UpdateType = updateType;
            RegenerateScheduleXML = regenerateScheduleXML;
        }

        public World World
        {
            get { return _world; }
            private set { _world = value; }
        }

        private BlockingProgressDialogWithItemDetail BlockingProgressDialog
        {
            get { return _blockingDialog; }
            set { _blockingDialog = value; }
        }

        public bool WasSuccessful
        {
            get { return _wasSuccessful; }
            private set { _wasSuccessful = value; }
        }

        public List<MS1> FailedDevices
        {
            get
            {
                if (_failedDevices == null)
                {
                    _failedDevices = new List<MS1>();
                }
                return _failedDevices;
            }
            private set { _failedDevices = value; }
        }

        public ScheduleUpdateTypes UpdateType
        {
            get { return _updateType; }
            private set { _updateType = value; }
        }

        public bool SchedulerEnabled
        {
            get { return _schedulerEnabled; }
            private set { _schedulerEnabled = value; }
        }

        public bool RegenerateScheduleXML
        {
            get { return _regenerateScheduleXML; }
            private set { _regenerateScheduleXML = value; }
        }

        /// <summary>
        /// Blocks until the dialog closes; WasSuccessful is true only for an OK result. A new
        /// dialog is built for each call and disposed after it closes.
        /// </summary>
        public override void Execute()
        {
            base.Execute();           
            //Create base dialog
            BlockingProgressDialog = new BlockingProgressDialogWithItemDetail(Resources.IdUpdatingSchedule, Resources.IdOverallScheduleUpdateProgress, BeginScheduleUpdateProcess);
            //show dialog
            if (BlockingProgressDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                WasSuccessful = true;
            }
            else
            {
                WasSuccessful = false;
            }             
            BlockingProgressDialog.Dispose();
        }

        private void BeginScheduleUpdateProcess()
        {
            // Kept for any update type not listed; for such a type the second switch starts no
            // phase.
            ScheduleUpdateStates initialState = ScheduleUpdateStates.WaitingToUpdateSchedule;
            //Determine initial state of MS1s based on scheduler update type
            switch (UpdateType)
            {
                case ScheduleUpdateTypes.ScheduleAndSchedulerState:
                    initialState = ScheduleUpdateStates.WaitingToUpdateSchedule;
                    break;
                case ScheduleUpdateTypes.SchedulerStateOnly:
                    initialState = ScheduleUpdateStates.WaitingToUpdateSchedulerState;
                    break;
            }
            //build dictionary of update state for each MS1 in world
            _ms1UpdateStates = new Dictionary<DeviceTypeId, MS1UpdateStatus>();
            // The map and both once-only flags are reset so the command can run again.
            _schedulerStatePhaseStarted = false;
            _dialogClosed = false;
            foreach (MS1 ms1 in World.MS1s)
            {
                // Dictionary.Add throws if two MS1s report the same DeviceTypeId.
                _ms1UpdateStates.Add(ms1.GetDeviceTypeId(), new MS1UpdateStatus(ms1, initialState));
            }
            //Start appropriate update process based on scheduler update type
            switch (UpdateType)
            {
                case ScheduleUpdateTypes.ScheduleAndSchedulerState:
                    //Regenerate schedule if appropriate
                    if (RegenerateScheduleXML)
                    {
                        BeginScheduleGeneration();
                    }
                    else
                    {
                        // The upload sends World.Schedule as it stands, and overall progress
                        // starts at the upload phase's 20% base.
                        BeginScheduleUpdate();
                    }
                    
                    break;
                case ScheduleUpdateTypes.SchedulerStateOnly:
                    BeginSchedulerStateUpdate();
                    break;
            }
        }

        /// <summary>
        /// Shows an indeterminate item bar while generating; the upload starts from the progress
        /// handler.
        /// </summary>
        private void BeginScheduleGeneration()
        {
            SetDialogMessage(Resources.IdGeneratingScheduleForWorld);
            SetItemProgressBarStyle(System.Windows.Forms.ProgressBarStyle.Marquee);
            GenerateScheduleForWorldCommand scheduleGenCommand = new GenerateScheduleForWorldCommand(World);
            
            scheduleGenCommand.ProgressChanged += OnScheduleGenerationProgressChanged;

            scheduleGenCommand.Execute();
        }

        private void OnScheduleGenerationProgressChanged(object sender, int progress, string message, CommandStates state)
        {
            // Generation fills the first 20%: 50 gives (int)(20*50/100) = 10.
            SetOverallProgress((int)(OverallPercentageForGenerationPhase * progress / 100.0f));

            // Only exactly 100 moves on, restoring the block-style item bar first.
            if (progress == 100)
            {
                SetItemProgressBarStyle(System.Windows.Forms.ProgressBarStyle.Blocks);
                BeginScheduleUpdate();
            }
        }

        /// <summary>
        /// Starts one ScheduleUpdateAction per MS1, with FTP credentials chosen by whether the
        /// device supports SSL. The loop holds the lock, so no completion callback can change
        /// states or test completion until every action has started.
        /// </summary>
        private void BeginScheduleUpdate()
        {
            SetDialogMessage(Resources.IdUpdatingAllSchedulerConfig);
            SetItemProgress(0);
            lock (_scheduleUpdateLock)
            {
                foreach (MS1 ms1 in World.MS1s)
                {
                    bool useSsl = DeviceService.SupportsSsl(World.Id, ms1.GetDeviceTypeId());
                    string userName, password;
                    int port;
                    FTPConnection.GetCredentials(useSsl, out userName, out password, out port);

                    ScheduleUpdateAction action = new ScheduleUpdateAction(World.Id, ms1.GetDeviceTypeId(),
                             ms1.ControlIPAddress, port, userName, password, useSsl, World.Schedule.ScheduleXMLInBytes);
                    action.ProgressChanged += OnScheduleUpdateProgressChanged;
                    action.ExecuteAsync();
                }
                // With no MS1s no callback will ever arrive, so the dialog closes as a failure
                // here.
                if (_ms1UpdateStates.Count == 0)
                {
                    BlockingProgressDialog.CloseDialog(false);
                }
            }
        }

        /// <summary>
        /// Only finished actions matter: each moves its device to UpdatedSchedule or Failed, and
        /// the callback that completes the phase starts notification.
        /// </summary>
        void OnScheduleUpdateProgressChanged(object sender, NetworkActionStatus status, int percentComplete, string text)
        {
            ScheduleUpdateAction action = sender as ScheduleUpdateAction;

            //When a schedule update has finished updating, either because it failed or suceeded...
            if (NetworkAction.IsActionFinished(status))
            {
                // Progress example: with 4 devices and 2 finished, item progress is 50 and overall
                // is 20 + (int)(40*50/100) = 40.
                lock (_scheduleUpdateLock)
                {
                    //If it succeeded, mark state as pending notification
                    if (NetworkAction.WasActionSuccessful(status))
                    {
                        _ms1UpdateStates[action.Device].UpdateState = ScheduleUpdateStates.UpdatedSchedule;
                    }
                    else
                    {
                        //Mark state as error
                        _ms1UpdateStates[action.Device].UpdateState = ScheduleUpdateStates.Failed;
                        //Report failed devices
                        MS1 failedMS1 = World.FindMS1ById(action.Device.DeviceId);
                        if (!FailedDevices.Contains(failedMS1))
                        {
                            FailedDevices.Add(failedMS1);
                        }
                    }
                    //Update overall item progress
                    SetItemProgress(ComputeProgressOfPhase(ScheduleUpdateStates.UpdatedSchedule));
                    //Update overall progress
                    //Overall = ( basePercentageForPreviousPhase ) + (ItemProgress / 100) * (percentageForThisPhase)
                    SetOverallProgress(20 + (int)(OverallPercentageForUpdatePhase * BlockingProgressDialog.ItemProgress / 100.0f));

                    // Earlier callbacks only update progress; the one that sees every device done
                    // or failed starts notification.
                    if (IsPhaseComplete(ScheduleUpdateStates.UpdatedSchedule))
                    {
                        //Transition to notification stage
                        SetDialogMessage(Resources.IdNotifyingMessageServersOfScheduleUpdate);
                        SetItemProgress(0);

                        foreach (MS1UpdateStatus status1 in _ms1UpdateStates.Values)
                        {
                            // Built even for failed devices, because the direct call below needs
                            // it as sender to identify the device.
                            ScheduleUpdateCompletedAction updateCompletedAction = new ScheduleUpdateCompletedAction(World.Id, status1.DeviceTypeId, status1.MS1.ControlIPAddress);
                            if (status1.UpdateState != ScheduleUpdateStates.Failed)
                            {
                                status1.UpdateState = ScheduleUpdateStates.WaitingToNotifyMS1OfScheduleUpdate;
                                updateCompletedAction.ProgressChanged += OnScheduleUpdateCompletedProgressChanged;
                                updateCompletedAction.ExecuteAsync();
                            }
                            else
                            {
                                //Finish manually
                                OnScheduleUpdateCompletedProgressChanged(updateCompletedAction, NetworkActionStatus.Finished, 100, String.Empty);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Percentage at completedState or Failed, truncated: 3 devices with one updated and one
        /// failed give (int)(100*2/3) = 66.
        /// </summary>
        private int ComputeProgressOfPhase(ScheduleUpdateStates completedState)
        {
            int numDone = 0;
            int numTotal = 0;
            foreach (MS1UpdateStatus status in _ms1UpdateStates.Values)
            {
                numTotal++;
                //We're done if we're in the desired state, or if it is in an error state
                if (status.UpdateState == completedState || status.UpdateState == ScheduleUpdateStates.Failed)
                {
                    numDone++;
                }
            }

            return (int)(100.0f * numDone / numTotal);
        }

        /// <summary>
        /// Failed counts as finished, and an empty map returns true.
        /// </summary>
        private bool IsPhaseComplete(ScheduleUpdateStates completedState)
        {
            foreach (MS1UpdateStatus status in _ms1UpdateStates.Values)
            {
                //We're done if we're in the desired state, or if it is in an error state
                if (status.UpdateState != completedState && status.UpdateState != ScheduleUpdateStates.Failed)
                {
                   return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Mirrors the upload handler over the 60–80% band, then starts the scheduler state phase.
        /// </summary>
        private void OnScheduleUpdateCompletedProgressChanged(object sender, NetworkActionStatus status, int percentComplete, string text)
        {
            ScheduleUpdateCompletedAction action = sender as ScheduleUpdateCompletedAction;

            //When a notification has finished updating, either because it failed or suceeded...
            if (NetworkAction.IsActionFinished(status))
            {
                lock (_scheduleUpdateLock)
                {
                    //If it succeeded, mark state as notified
                    if (NetworkAction.WasActionSuccessful(status))
                    {
                        // A failed server sent through the synthetic success path in the
                        // notification phase arrives here reporting success. It keeps its
                        // Failed state and remains in FailedDevices.
                        if (_ms1UpdateStates[action.Device].UpdateState != ScheduleUpdateStates.Failed)
                        {
                            _ms1UpdateStates[action.Device].UpdateState = ScheduleUpdateStates.NotifiedMS1OfScheduleUpdate;
                        }
                    }
                    else
                    {
                        //Mark state as error
                        _ms1UpdateStates[action.Device].UpdateState = ScheduleUpdateStates.Failed;
                        //Report failed devices
                        MS1 failedMS1 = World.FindMS1ById(action.Device.DeviceId);
                        if (!FailedDevices.Contains(failedMS1))
                        {
                            FailedDevices.Add(failedMS1);
                        }
                    }
                    //Update overall item progress
                    SetItemProgress(ComputeProgressOfPhase(ScheduleUpdateStates.NotifiedMS1OfScheduleUpdate));
                    //Update overall progress
                    //Overall = ( basePercentageForPreviousPhase ) + (ItemProgress / 100) * (percentageForThisPhase)
                    SetOverallProgress(60 + (int)(OverallPercentageForNotificationPhase * BlockingProgressDialog.ItemProgress / 100.0f));

                    if (!_schedulerStatePhaseStarted && IsPhaseComplete(ScheduleUpdateStates.NotifiedMS1OfScheduleUpdate))
                    {
                        _schedulerStatePhaseStarted = true;
                        //Transition to scheduler enabled/disabled phase
                        BeginSchedulerStateUpdate();
                    }
                }
            }
        }

        /// <summary>
        /// Sends SchedulerEnabled to every device not Failed. For SchedulerStateOnly all devices
        /// start in WaitingToUpdateSchedulerState; otherwise this runs from the notification
        /// handler, which already holds the lock. Failed devices go straight to the handler with a
        /// Finished status so they count toward the phase.
        /// </summary>
        private void BeginSchedulerStateUpdate()
        {
            SetDialogMessage(Resources.IdSendingNewSchedulerStateToAllSchedulers);
            SetItemProgress(0);
            lock (_scheduleUpdateLock)
            {
                foreach (MS1UpdateStatus status in _ms1UpdateStates.Values)
                {
                    SchedulerSetEnabledAction action = new SchedulerSetEnabledAction(World.Id, status.DeviceTypeId, status.MS1.ControlIPAddress, SchedulerEnabled);
                    if (status.UpdateState != ScheduleUpdateStates.Failed)
                    {
                        status.UpdateState = ScheduleUpdateStates.WaitingToUpdateSchedulerState;
                        action.ProgressChanged += OnSchedulerStateProgressChanged;
                        action.ExecuteAsync();
                    }
                    else
                    {
                        OnSchedulerStateProgressChanged(action, NetworkActionStatus.Finished, 100, string.Empty);
                    }
                }
                // Same empty-world case as in BeginScheduleUpdate.
                if (_ms1UpdateStates.Count == 0)
                {
                    BlockingProgressDialog.CloseDialog(false);
                }
            }
        }

        /// <summary>
        /// Completes one device's scheduler state update and closes the dialog once every device is
        /// done or failed.
        /// </summary>
        void OnSchedulerStateProgressChanged(object sender, NetworkActionStatus status, int percentComplete, string text)
        {
            SchedulerSetEnabledAction action = sender as SchedulerSetEnabledAction;

            if (NetworkAction.IsActionFinished(status))
            {
                lock (_scheduleUpdateLock)
                {
                    if (NetworkAction.WasActionSuccessful(status))
                    {
                        // A Failed device sent through the direct call reports success but keeps
                        // Failed.
                        if (_ms1UpdateStates[action.Device].UpdateState != ScheduleUpdateStates.Failed)
                        {
                            _ms1UpdateStates[action.Device].UpdateState = ScheduleUpdateStates.UpdatedSchedulerState;
                        }
                    }
                    else
                    {
                        _ms1UpdateStates[action.Device].UpdateState = ScheduleUpdateStates.Failed;
                        //Report failed devices
                        MS1 failedMS1 = World.FindMS1ById(action.Device.DeviceId);
                        if (!FailedDevices.Contains(failedMS1))
                        {
                            FailedDevices.Add(failedMS1);
                        }
                    }
                    //Update overall item progress
                    SetItemProgress(ComputeProgressOfPhase(ScheduleUpdateStates.UpdatedSchedulerState));
                    //Update overall progress
                    //Overall = ( basePercentageForPreviousPhase ) + (ItemProgress / 100) * (percentageForThisPhase)
                    if (UpdateType == ScheduleUpdateTypes.ScheduleAndSchedulerState)
                    {
                        // After the three earlier phases this one fills 80–100%.
                        SetOverallProgress(80+ (int)(OverallPercentageForUpdateOfSchedulerStatePhase * BlockingProgressDialog.ItemProgress / 100.0f));
                    }
                    else
                    {
                        // In SchedulerStateOnly this is the only phase, scaled by its 20 weight
                        // with no base: item 100 gives overall 20.
                        SetOverallProgress((int)(OverallPercentageForUpdateOfSchedulerStatePhase * BlockingProgressDialog.ItemProgress / 100.0f));
                    }
                    

                    // The dialog closes as OK if at least one device reached
                    // UpdatedSchedulerState, and as a failure if every device failed.
                    if (!_dialogClosed && IsPhaseComplete(ScheduleUpdateStates.UpdatedSchedulerState))
                    {
                        _dialogClosed = true;
                        //Determine if anything actually updated successfully
                        foreach (MS1UpdateStatus updateStatus in _ms1UpdateStates.Values)
                        {
                            if (updateStatus.UpdateState == ScheduleUpdateStates.UpdatedSchedulerState)
                            {
                                BlockingProgressDialog.CloseDialog(true);
                                return;
                            }
                        }
                        //Nothing worked out, close dialog with error
                        BlockingProgressDialog.CloseDialog(false);
                    }
                }
            }
        }

        /// <summary>
        /// Callable from network callback threads: when InvokeRequired it re-posts itself to the
        /// dialog's thread with BeginInvoke and returns without waiting, so the value lands later
        /// on that thread.
        /// </summary>
        private void SetItemProgress(int progress)
        {
            if (BlockingProgressDialog.InvokeRequired)
            {
                BlockingProgressDialog.BeginInvoke((Action<int>)SetItemProgress, new object[] { progress });
                return;
            }

            BlockingProgressDialog.ItemProgress = progress;
        }

        /// <summary>
        /// Same marshalling as SetItemProgress, for the overall bar.
        /// </summary>
        private void SetOverallProgress(int progress)
        {
            if (BlockingProgressDialog.InvokeRequired)
            {
                BlockingProgressDialog.BeginInvoke((Action<int>)SetOverallProgress, new object[] { progress });
                return;
            }

            BlockingProgressDialog.OverallProgress = progress;

            
        }

        private void SetDialogMessage(string message)
        {
            if (BlockingProgressDialog.InvokeRequired)
            {
                BlockingProgressDialog.BeginInvoke((Action<string>)SetDialogMessage, new object[] { message });
                return;
            }

            BlockingProgressDialog.DialogMessage = message;
        }

        private void SetItemProgressBarStyle(System.Windows.Forms.ProgressBarStyle style)
        {
            if (BlockingProgressDialog.InvokeRequired)
            {
                BlockingProgressDialog.BeginInvoke((Action<System.Windows.Forms.ProgressBarStyle>)SetItemProgressBarStyle, new object[] { style });
                return;
            }

            BlockingProgressDialog.ItemProgressBarStyle = style;
        }

    }
}
