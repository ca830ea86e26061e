using System;
using System.Timers;
using System.Windows.Forms;

namespace Teltetia.Gui
{
    /// <summary>
    /// Base class for the large family of controller classes in Teltetia.
    /// </summary>
    public class Controller
    {
        /// <summary>
        /// Every view call in this class must be on the UI thread; the public setters below marshal
        /// themselves.
        /// </summary>
        protected Control view;
        protected ViewUpdateManager viewUpdateManager;

        /// <summary>
        /// Each controller owns its own event queue.
        /// </summary>
        protected NetworkEventManager networkEventManager = new NetworkEventManager();

        /// <summary>
        /// 100 ms interval; this class never subscribes to or starts it.
        /// </summary>
        protected System.Timers.Timer NetworkEventsHandlerTimer = new System.Timers.Timer(100);

        public Controller(Control view)
        {
            this.view = view;
        }

        /// <summary>
        /// Enable or disable the user interface.
        /// </summary>
        public virtual void EnableControl(bool enable)
        {
            // Invoke blocks the calling thread until the UI thread has applied the change.
            if (view.InvokeRequired)
            {
                view.Invoke(new Action<bool>(EnableControl), enable);
            }
            else
            {
                // Setting Enabled only when it differs avoids a redundant EnabledChanged event.
                if (view.Enabled != enable)
                    view.Enabled = enable;
            }
        }

        /// <summary>
        /// Set the visibility of this view.
        /// </summary>
        public virtual void SetVisibility(bool visible)
        {
            if (view.InvokeRequired)
            {
                view.Invoke(new Action<bool>(SetVisibility), visible);
            }
            else
            {
                view.Visible = visible;
            }
        }

        /// <summary>
        /// Set the AdapterManager if needed.
        /// </summary>
        protected void AssignAdapterManager()
        {
        }

        /// <summary>
        /// Activate the UI in this view.
        /// </summary>
        protected virtual void Activate()
        {
            // Subscribes the handlers; Deactivate must remove the same ones, or handlers stack up
            // and run twice after a second Activate.
            view.MouseDoubleClick += OnView_DoubleClick;
            view.Click += view_Click;
            view.MouseUp += OnViewMouseUp;
            view.KeyDown += OnViewKeyDown;
        }

        /// <summary>
        /// Deactivate the UI in this view.
        /// </summary>
        protected virtual void Deactivate()
        {
            view.MouseDoubleClick -= OnView_DoubleClick;
            view.Click -= view_Click;
            view.MouseUp -= OnViewMouseUp;
            view.KeyDown -= OnViewKeyDown;
        }

        /// <summary>
        /// Occurs when a key is pressed in the TreeTable.
        /// </summary>
        protected virtual void OnViewKeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Occurs when the right mouse button is released in the TreeTable.
        /// </summary>
        protected virtual void OnViewMouseUp(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Occurs when the left mouse button is double-clicked.
        /// </summary>
        protected virtual void OnView_DoubleClick(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Occurs when the view is clicked.
        /// </summary>
        protected virtual void view_Click(object sender, EventArgs e)
        {
        }
    }
}
