/*
 * Wizard page with a text box for the event's description and a check box for whether the event
 * starts enabled. Its two properties read and write those controls directly, so the values live
 * only in the controls.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Teltetia.Gui.Wizards;
using Teltetia.Resource;

namespace Teltetia.Gui.ScheduleEventWizard
{
    /// <summary>
    /// The event's description and whether it starts enabled.
    /// </summary>
    public class DescriptionPage : BaseWizardPage
    {
        private TextBox descriptionTextBox;
        private CheckBox enabledCheckBox;

        public DescriptionPage()
            : base(Resources.IdDescription, Resources.IdDescriptionPageDescription)
        {
            AddControl(new Label(), "IdEnterTheDescription", 42, 30, 600, 20);
            // Only the text box and the check box are kept in fields, because only they are read
            // back; the labels never change.
            descriptionTextBox = AddControl(new TextBox(), string.Empty, 42, 55, 600, 20);
            AddControl(new Label(), "IdEnableTheScheduleEventDescription", 42, 100, 600, 20);
            enabledCheckBox = AddControl(new CheckBox(), "IdEnableScheduleEvent", 42, 125, 600, 20);
            // A new event starts enabled unless the user clears the box or ScheduleEventEnabled is
            // set to false.
            enabledCheckBox.Checked = true;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Description
        {
            // Returns the text as typed, whether it is empty or not.
            get { return descriptionTextBox.Text; }
            set { descriptionTextBox.Text = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ScheduleEventEnabled
        {
            get { return enabledCheckBox.Checked; }
            set { enabledCheckBox.Checked = value; }
        }
    }
}
