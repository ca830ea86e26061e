using System;

namespace Teltetia.Gui.Main
{
    /// <summary>
    /// Base of the dialogs that the main window creates once and shows again on demand, and whose
    /// one-line summary it shows in its status bar.
    /// </summary>
    public class BasePopupDialog : BaseWindowView
    {
        private string summaryString = String.Empty;

        /// <summary>
        /// Raised each time the summary is recounted.
        /// </summary>
        public event EventHandler SummaryStringUpdated;

        /// <summary>
        /// One-line summary of the dialog's contents.
        /// </summary>
        public string SummaryString
        {
            get { return summaryString; }
            protected set { summaryString = value; }
        }

        protected void OnSummaryStringUpdated()
        {
            EventHandler handler = SummaryStringUpdated;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
