using Teltetia.Gui.Wizards;
using Teltetia.Resource;

namespace Teltetia.Gui.ScheduleEventWizard
{
    /// <summary>
    /// Signage page of the schedule event wizard; the wizard only ever takes it out of the page
    /// list (the digital signage page carries the signage settings).
    /// </summary>
    public class SignagePage : BaseWizardPage
    {
        public SignagePage()
            : base(Resources.IdSignagePageHeading, Resources.IdSignagePageDescription)
        {
        }
    }
}
