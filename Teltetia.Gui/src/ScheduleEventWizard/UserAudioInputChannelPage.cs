/*
 * Lets the user pick which of a world's user audio input channels the event plays. The World
 * setter fills a drop-down with that world's channels. InputChannel reads or selects one of them,
 * and CanMoveNext holds the wizard back with a message while none is selected. Set World before
 * InputChannel, because a channel that is not yet in the list cannot be selected.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Teltetia.Core;
using Teltetia.Gui.Wizards;
using Teltetia.Resource;

namespace Teltetia.Gui.ScheduleEventWizard
{
    /// <summary>
    /// The world's user audio input channel that the event plays.
    /// </summary>
    public class UserAudioInputChannelPage : BaseWizardPage
    {
        private ComboBox inputChannelComboBox;

        public UserAudioInputChannelPage()
            : base(Resources.IdUserAudioInputChannelPageHeading, Resources.IdUserAudioInputChannelPageDescription)
        {
            AddControl(new Label(), "IdSelectUserAudioInputChannelDescription", 42, 10, 600, 30);
            AddControl(new Label(), "IdInputChannel", 42, 45, 150, 20);
            inputChannelComboBox = AddControl(new ComboBox(), string.Empty, 200, 43, 400, 20);
            // DropDownList allows no typed text, so the selection is always one of the listed
            // channels or nothing.
            inputChannelComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public World World
        {
            set
            {
                // Clearing first makes a second World assignment replace the list rather than
                // append to it, and it also drops any earlier selection.
                inputChannelComboBox.Items.Clear();
                foreach (IAudioInputChannel channel in value.GetListOfUserAudioInputChannels())
                {
                    inputChannelComboBox.Items.Add(channel);
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IAudioInputChannel InputChannel
        {
            // The as cast gives null when nothing is selected, which is the case CanMoveNext
            // checks.
            get { return inputChannelComboBox.SelectedItem as IAudioInputChannel; }
            set { inputChannelComboBox.SelectedItem = value; }
        }

        /// <summary>
        /// A user audio input event must have an input channel.
        /// </summary>
        public override bool CanMoveNext
        {
            get
            {
                // The message is shown on every read of CanMoveNext while no channel is selected,
                // not only once.
                if (InputChannel == null)
                {
                    Services.MessageService.ShowInformation(Resources.IdUserAudioInputEventMustHaveInputChannel);
                    return false;
                }
                return true;
            }
        }
    }
}
