using System;
using System.Collections.Generic;
using System.Timers;
using System.Windows.Forms;
using Teltetia.Network.Services;

namespace Teltetia.Gui
{
    /// <summary>
    /// Base throttler: Update and Refresh start the timer at most once, and the timer calls
    /// Execute, which does nothing in this class.
    /// </summary>
    public class ViewUpdateManager
    {
        protected Control view;
        protected System.Timers.Timer timer;
        protected const int fiftyMilliseconds = 50;
        protected bool updateAllNodes = false;
        protected bool waiting = false;
        protected List<int> InvalidatedAdapterIds = new List<int>();
        protected object lockObject = new object();

        protected delegate void method();

        #region Public Methods

        public ViewUpdateManager(Control view, int interval = fiftyMilliseconds)
        {
            this.view = view;
            timer = new System.Timers.Timer(interval);
            timer.Elapsed += new ElapsedEventHandler(timer_Elapsed);
            // Subscribes to a static event, which keeps this manager and its view reachable until
            // the handler is removed when the view is disposed.
            NetworkService.NetworkTakenOffline += new EventHandler(NetworkService_NetworkTakenOffline);
            view.Disposed += new EventHandler(view_Disposed);
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Expired
        /// </summary>
        void timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Derived classes that declare their own timer_Elapsed are not called; this handler is
            // the one wired to the timer.
            timer.Stop();

            Execute();

            waiting = false;
        }

        private void NetworkService_NetworkTakenOffline(object sender, EventArgs e)
        {
            if (timer != null)
            {
                timer.Stop();
                InvalidatedAdapterIds.Clear();
                waiting = false;
            }
        }

        private void view_Disposed(object sender, EventArgs e)
        {
            NetworkService.NetworkTakenOffline -= new EventHandler(NetworkService_NetworkTakenOffline);
        }

        #endregion

        protected virtual void Execute()
        {
        }

        /// <summary>
        /// Mark an adapter id as needing an update. 
        /// </summary>
        /// <param name="id">The Ivocia adapter id to be invalidated.</param>
        public virtual void MarkAdapterForViewUpdate(int id)
        {
        }

        /// <summary>
        /// Runs Execute at once on the calling thread, bypassing the throttle.
        /// </summary>
        public virtual void ForceUpdate()
        {
            Execute();
        }

        /// <summary>
        /// Force refreh all items.
        /// </summary>
        public virtual void ForceRefresh()
        {
            updateAllNodes = true;
            Execute();
        }

        /// <summary>
        /// Does nothing while a pass is already scheduled.
        /// </summary>
        public virtual void Update()
        {
            if (!waiting)
            {
                waiting = true;

                timer.Start();
            }
        }

        /// <summary>
        /// Refesh all items.
        /// </summary>
        public virtual void Refresh()
        {
            // The flag is only honoured by a derived Execute.
            updateAllNodes = true;

            if (!waiting)
            {
                waiting = true;

                timer.Start();
            }
        }
    }
}
