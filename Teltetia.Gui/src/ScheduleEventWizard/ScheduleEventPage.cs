using System;
using System.ComponentModel;
using System.Windows.Forms;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Dialogs;
using Teltetia.Gui.Wizards;
using Teltetia.Resource;

namespace Teltetia.Gui.ScheduleEventWizard
{
    /// <summary>
    /// First page of the schedule event wizard: the choice of event type. Each choice raises
    /// StateChanged, on which the wizard rebuilds its page list for that type.
    /// </summary>
    public class ScheduleEventPage : BaseWizardPage
    {
        private static readonly ScheduleEventType[] eventTypes =
        {
            ScheduleEventType.RecordedAnnouncement,
            ScheduleEventType.Background,
            ScheduleEventType.UserAudioInput,
            ScheduleEventType.ControlHandle,
            ScheduleEventType.DigitalSignage
        };

        private static readonly string[] eventTypeNames =
        {
            "IdRecordedAnnouncementEvent", "IdBackgroundEvent", "IdUserAudioInputEvent", "IdControlHandleEvent", "IdDigitalSignageEvent"
        };

        private static readonly string[] eventTypeDescriptions =
        {
            "IdRecordedAnnouncementEventDescription", "IdBackgroundEventDescription", "IdUserAudioInputEventDescription", "IdDigitalOutputEventDescription", "IdDigitalSignageEventDescription"
        };

        private RadioButton[] typeRadioButtons = new RadioButton[eventTypes.Length];
        private bool typeChosen;

        public ScheduleEventPage()
            : base(Resources.IdScheduleEventPageHeading, Resources.IdScheduleEventPageDescription)
        {
            for (int index = 0; index < eventTypes.Length; index++)
            {
                typeRadioButtons[index] = AddControl(new RadioButton(), eventTypeNames[index], 42, 30 + index * 80, 600, 20);
                typeRadioButtons[index].CheckedChanged += OnTypeCheckedChanged;
                AddControl(new Label(), eventTypeDescriptions[index], 60, 52 + index * 80, 600, 48);
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public World World { get; set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WorldPropertyDialog WorldDialog { get; set; }

        /// <summary>
        /// The chosen type; setting it checks the matching choice, as the user would.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ScheduleEventType ScheduleEventType
        {
            get
            {
                int index = Array.FindIndex(typeRadioButtons, radioButton => radioButton.Checked);
                return index < 0 ? eventTypes[0] : eventTypes[index];
            }
            set
            {
                typeRadioButtons[Array.IndexOf(eventTypes, value)].Checked = true;
            }
        }

        /// <summary>
        /// The wizard cannot go on until a type has been chosen, because the event is built then.
        /// </summary>
        public override bool CanMoveNext
        {
            get { return typeChosen; }
        }

        private void OnTypeCheckedChanged(object sender, EventArgs e)
        {
            if (((RadioButton)sender).Checked)
            {
                typeChosen = true;
                OnStateChanged();
            }
        }
    }
}
