/*
 * Wizard page for a digital signage event. It hosts a DigitalSignagePanel and exposes the panel's
 * duration and text as its own properties, keeping no copy of them. Dispose has the panel release
 * its event handlers before the page itself is disposed.
 */
using System.ComponentModel;
using Teltetia.Gui.Controls;
using Teltetia.Gui.Wizards;
using Teltetia.Resource;

namespace Teltetia.Gui.ScheduleEventWizard
{
    /// <summary>
    /// Text and duration of a digital signage event, on the digital signage panel.
    /// </summary>
    public class DigitalSignagePage : BaseWizardPage
    {
        private DigitalSignagePanel digitalSignagePanel;

        public DigitalSignagePage()
            : base(Resources.IdSignagePageHeading, Resources.IdSignagePageDescription)
        {
            // The panel fills the page body at 42,10 with a size of 600 by 430.
            digitalSignagePanel = AddControl(new DigitalSignagePanel(), string.Empty, 42, 10, 600, 430);
        }

        /// <summary>
        /// In seconds; 0 is forever.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Duration
        {
            // Both accessors go straight to the panel, so the value is whatever the panel holds
            // when it is read.
            get { return digitalSignagePanel.Duration; }
            set { digitalSignagePanel.Duration = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string SignageText
        {
            get { return digitalSignagePanel.SignageText; }
            set { digitalSignagePanel.SignageText = value; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The handlers are released only on an explicit Dispose, and before base.Dispose
                // runs.
                digitalSignagePanel.ReleaseEventHandlers();
            }
            base.Dispose(disposing);
        }
    }
}
