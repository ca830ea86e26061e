using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Teltetia.Gui.Wizards
{
    /// <summary>
    /// One page of a WizardDialog. The dialog shows the page's heading and description above it,
    /// and asks CanMoveNext and CanMovePrevious before it changes page.
    /// </summary>
    public class BaseWizardPage : UserControl
    {
        private string pageHeading;
        private string pageDescription;

        public BaseWizardPage()
            : this(string.Empty, string.Empty)
        {
        }

        public BaseWizardPage(string heading, string description)
        {
            this.pageHeading = heading;
            this.pageDescription = description;
            Size = new System.Drawing.Size(694, 458);
        }

        /// <summary>
        /// Raised when a choice on the page changes what the wizard holds (e.g. the event type).
        /// </summary>
        public event EventHandler StateChanged;

        [Browsable(false)]
        public string PageHeading
        {
            get { return pageHeading; }
        }

        [Browsable(false)]
        public string PageDescription
        {
            get { return pageDescription; }
        }

        [Browsable(false)]
        public virtual bool CanMoveNext
        {
            get { return true; }
        }

        [Browsable(false)]
        public virtual bool CanMovePrevious
        {
            get { return true; }
        }

        /// <summary>
        /// Places a control on the page; a Text of the form "IdXxx" is replaced by the resource
        /// string when the wizard shows the page.
        /// </summary>
        protected T AddControl<T>(T control, string text, int x, int y, int width, int height) where T : Control
        {
            control.Text = text;
            control.Location = new System.Drawing.Point(x, y);
            control.Size = new System.Drawing.Size(width, height);
            Controls.Add(control);
            return control;
        }

        protected void OnStateChanged()
        {
            if (StateChanged != null)
            {
                StateChanged(this, EventArgs.Empty);
            }
        }
    }
}
