using System;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Teltetia.Network.Services;

namespace Teltetia.Gui
{
    /// <summary>
    /// Throttles tree repaints: marks arriving within one timer interval, 50 ms by default, are
    /// merged into one invalidate-and-refresh pass.
    /// </summary>
    public class TreeListUpdateManager : ViewUpdateManager
    {
        delegate void Delegate_InvalidateTreeNodes(bool allNodes);

        /// <summary>
        /// Returns this controller's view, typed to a TreeList.
        /// This is only used internally by subclasses for convenient typed access.
        /// </summary>
        protected TreeList View
        {
            get { return view as TreeList; }
            set { view = value; }
        }

        #region Public Methods

        public TreeListUpdateManager(TreeList treeList, int time = 50)
            : base(treeList, time)
        {
        }

        /// <summary>
        /// Mark an ivocia adapter id as needing an update. This will cause the UI to invalidate the node represented
        /// by the adapter. This is usually faster than issuing updates to all nodes.
        /// </summary>
        /// <param name="id">The Ivocia adapter id to be invalidated.</param>
        public override void MarkAdapterForViewUpdate(int id)
        {
            // Checked outside the lock, so two threads can both pass and add the same id; the
            // duplicate only costs a second invalidate.
            if (!InvalidatedAdapterIds.Contains(id))
            {
                lock (lockObject)
                {
                    InvalidatedAdapterIds.Add(id);
                }
            }
        }

        public override void ForceUpdate()
        {
            Execute();
        }

        public override void ForceRefresh()
        {
            // Unlike Refresh, this repaints immediately on the calling thread instead of waiting
            // for the timer.
            updateAllNodes = true;
            Execute();
        }

        public override void Update()
        {
            // Only the first call in a quiet period starts the timer; later calls before it fires
            // fold into that pass.
            if (!waiting)
            {
                waiting = true;

                timer.Start();
            }
        }

        public override void Refresh()
        {
            // Set before the waiting check, so a full refresh requested while a pass is already
            // scheduled is still picked up by that pass.
            updateAllNodes = true;

            if (!waiting)
            {
                waiting = true;

                timer.Start();
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Invalidate tree nodes. Use only in the UI thread! To invalidate from another thread, use InvalidateTreeNodes.
        /// </summary>
        /// <param name="allNodes">Set to true to invalidate all nodes. False will only invalidate the 
        /// nodes found in InvalidatedAdapterIds.</param>
        private void InvalidateTreeNodesInUIThread(bool allNodes)
        {
            lock (lockObject)
            try
            {
                // A full invalidate makes the per-id list unnecessary, and the finally block
                // empties it either way.
                if (allNodes)
                {
                    View.InvalidateNodes();
                }
                else
                {
                    foreach (int id in InvalidatedAdapterIds)
                    {
                        // The id may no longer match a node; any InvalidOperationException is
                        // handled below by scheduling a full refresh.
                        TreeListNode node = View.FindNodeByKeyID(id);
                        View.InvalidateNode(node);
                    }
                }
            }
            catch (System.InvalidOperationException)
            {
                // When many objects are quickly created and destroyed, there are sometimes
                // collisions in the identifiers that are assigned to each object.
                // In this case, the identifier of the destroyed object is assigned to the
                // object that is being created. This used to mean that any adapter events
                // that were waiting to be processed for the destroyed object would be
                // applied to the new object. When this occured, it would often cause a
                // "parent == null && prevParent != null" assertion to fail in TreeListNodeCollection,
                // causing an InvalidOperationException.
                //
                // The current implementation avoids most such collisions, but the possibility
                // remains.  In such cases, we refresh the whole tree to make sure no nodes are
                // erroneously still listed as exisiting.
                updateAllNodes = true;
            }
            finally
            {
                // Always cleared, even after a failure, so a bad id is not retried on every later
                // pass.
                InvalidatedAdapterIds.Clear();
            }
        }

        /// <summary>
        /// Invalidate nodes in a thread-safe way, by switching to the UI thread if necessary.
        /// If you are calling this method, you probably forgot to use Update() instead of Invalidate().
        /// </summary>
        /// <param name="allNodes">Set to true to invalidate all nodes. False will only invalidate the 
        /// nodes found in InvalidatedAdapterIds.</param>
        private void InvalidateTreeNodes(bool allNodes = false)
        {
            if (View.InvokeRequired)
            {
                // Posted rather than invoked, so the caller holding lockObject in Execute does not
                // wait on the UI thread.
                View.BeginInvoke(new Delegate_InvalidateTreeNodes(this.InvalidateTreeNodesInUIThread), allNodes);
            }
            else
            {
                InvalidateTreeNodesInUIThread(allNodes);
            }
        }

        /// <summary>
        /// Stops pending repaints when the network goes offline and drops the marked ids.
        /// </summary>
        private void NetworkService_NetworkTakenOffline(object sender, EventArgs e)
        {
            if (timer != null)
            {
                timer.Stop();
                InvalidatedAdapterIds.Clear();
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Expired
        /// </summary>
        void timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Stopped first so the timer fires only once per scheduled pass.
            timer.Stop();

            Execute();

            // Cleared only after Execute, so Update calls made during the pass do not start a
            // second timer.
            waiting = false;
        }

        #endregion

        /// <summary>
        /// Runs on the timer thread or the caller's thread; all UI work is marshalled through
        /// BeginInvoke.
        /// </summary>
        protected override void Execute()
        {
            lock (lockObject)
            {
                if (updateAllNodes)
                {
                    updateAllNodes = false;
                    InvalidateTreeNodes(true);
                    // Ids marked before the full pass are dropped, since the full invalidate
                    // already covers them.
                    InvalidatedAdapterIds.Clear();
                }
                else
                {
                    InvalidateTreeNodes(false);
                }
                // The Refresh is queued after the invalidate, so the control repaints after the
                // nodes are invalidated.
                view.BeginInvoke(new ViewUpdateManager.method(this.view.Refresh));
            }
        }
    }
}
