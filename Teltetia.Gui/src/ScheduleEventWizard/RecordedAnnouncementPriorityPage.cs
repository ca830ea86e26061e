/*
 * Shows a wizard page where the user sets a recorded announcement's priority in a spin box bounded
 * to 1 through 255, and exposes that value as a byte through Priority.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Teltetia.Gui.Wizards;
using Teltetia.Resource;

namespace Teltetia.Gui.ScheduleEventWizard
{
    /// <summary>
    /// The paging priority of a recorded announcement event.
    /// </summary>
    public class RecordedAnnouncementPriorityPage : BaseWizardPage
    {
        private NumericUpDown priorityUpDown;

        public RecordedAnnouncementPriorityPage()
            : base(Resources.IdRecordedAnnouncementPriorityPageHeading, Resources.IdRecordedAnnouncementPriorityPageDescription)
        {
            AddControl(new Label(), "IdScheduleWizardRecordedAnnouncementSelectPriority", 42, 10, 600, 30);
            AddControl(new Label(), "IdPriority", 42, 45, 150, 20);
            priorityUpDown = AddControl(new NumericUpDown(), string.Empty, 200, 43, 80, 20);
            priorityUpDown.Minimum = 1;
            priorityUpDown.Maximum = byte.MaxValue;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public byte Priority
        {
            get { return (byte)priorityUpDown.Value; }
            // Math.Max raises 0 to the minimum of 1. No byte is above the maximum of 255, so no
            // upper clamp is needed here, and the byte cast in the getter cannot overflow.
            set { priorityUpDown.Value = System.Math.Max(priorityUpDown.Minimum, value); }
        }
    }
}
