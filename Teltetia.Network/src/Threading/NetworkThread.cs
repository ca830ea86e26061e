using System;
using System.Threading;

namespace Teltetia.Network.Threading
{
    /// <summary>
    /// Base class for all network transactions
    /// </summary>
    public abstract class NetworkThread
    {
        #region Private data members

        private EventWaitHandle _eventWaitHandle;
        protected Thread _thread;
        private bool _hasBeenRun = false;
        protected bool _wasRunAsynchronously = false;
        private int startupDelayInMilliseconds;

        #endregion

        #region Data members and helper methods

        protected const string _challengeResponse = "CHALLENGE_RESPONSE_PLACEHOLDER";

        /// <summary>
        /// Created on first use as an auto-reset handle, so each Set releases one waiter.
        /// </summary>
        protected EventWaitHandle WaitHandle
        {
            get
            {
                if (_eventWaitHandle == null)
                {
                    _eventWaitHandle = new EventWaitHandle(false, EventResetMode.AutoReset);
                }

                return _eventWaitHandle;
            }
        }

        /// <summary>
        /// Derived types return true to allow ResetAction to clear the has-run flag.
        /// </summary>
        protected virtual bool CanBeReset
        {
            get { return false; }
        }

        protected int StartupDelayInMilliseconds
        {
            get { return this.startupDelayInMilliseconds; }
        }

        /// <summary>
        /// The delay is stored before starting, so RunThread sleeps for it on the action's thread rather
        /// than blocking the caller.
        /// </summary>
        public virtual void ExecuteAsync(int delayInMilliseconds)
        {
            this.startupDelayInMilliseconds = delayInMilliseconds;

            ExecuteAsync();
        }

        public virtual void ExecuteAsync()
        {
            // Throws InvalidOperationException if the action has already run and has not been
            // reset.
            CheckToSeeIfActionCanBeExecuted();
            _hasBeenRun = true;
            _wasRunAsynchronously = true;
            // Each run gets its own background thread: a pool thread is reused, and a thread's name
            // can be set only once.
            new Thread(RunThread) { IsBackground = true }.Start(this);
        }

        /// <summary>
        /// Overrides should call this base first to record the thread and apply the startup delay.
        /// </summary>
        protected virtual void RunThread(object state)
        {
            _thread = Thread.CurrentThread;

            // If there was a specified delay, then delay...
            if (this.startupDelayInMilliseconds > 0)
            {
                Thread.Sleep(this.startupDelayInMilliseconds);
            }
        }

        protected void CheckToSeeIfActionCanBeExecuted()
        {
            if (_hasBeenRun)
            {
                throw new InvalidOperationException("Cannot re-run an action unless it has been reset!");
            }
        }

        public virtual void ResetAction()
        {
            if (CanBeReset)
            {
                _hasBeenRun = false;
            }
        }

        protected virtual void CleanupEventWaitHandle()
        {
        }

        #endregion
    }
}
