using System.Windows.Forms;
using Teltetia.Gui.Wizards;
using Teltetia.Resource;

namespace Teltetia.Gui.ScheduleEventWizard
{
    /// <summary>
    /// Last page of the schedule event wizard; Finish on it creates the event.
    /// </summary>
    public class FinishPage : BaseWizardPage
    {
        public FinishPage()
            : base(Resources.IdFinishPageHeading, Resources.IdFinishPageDescription)
        {
        }
    }
}
