/*
 * Hosts a user-input editor as the drop-down of a popup container edit. Each time the popup opens,
 * it offers the user-type audio input channels of every VI6 in the world, then loads the cell's
 * current event. For the VI6 that is the current entity, channel data pushed in through
 * UpdateChannelItem overrides each matching channel's name and user-type status. On close, the
 * control is validated and its event becomes the cell value.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using Teltetia.Core;
using Teltetia.Gui.Controls.DevicePanels;

namespace Teltetia.Gui.Controls
{
    public class RepositoryItemUserInputPopupEdit : DialogRepositoryItemPopupContainerEdit
    {
        private UserInputControl userInputControl;

        private World world;
        private UniverseEntity entity;

        /// <summary>
        /// Pending channel data for the current entity, keyed by channel number, filled by
        /// UpdateChannelItem and read when the popup opens.
        /// </summary>
        Dictionary<int, VI6InputChannelData> inputChannelItems;

        public RepositoryItemUserInputPopupEdit()
            : base()
        {
            inputChannelItems = new Dictionary<int, VI6InputChannelData>();

            userInputControl = new UserInputControl();
            userInputControl.Dock = DockStyle.Fill;

            SetPopupControl(userInputControl, new System.Drawing.Size(290, 272));

            this.QueryPopUp += new CancelEventHandler(OnQueryPopUp);
            this.QueryResultValue += new DevExpress.XtraEditors.Controls.QueryResultValueEventHandler(OnQueryResultValue);
        }

        private void OnQueryResultValue(object sender, DevExpress.XtraEditors.Controls.QueryResultValueEventArgs e)
        {
            // Runs validation on the editor's child controls before LogicEvent is read, so pending
            // edits are validated before the result is taken.
            userInputControl.ValidateChildren();
            e.Value = userInputControl.LogicEvent;
        }

        private void OnQueryPopUp(object sender, CancelEventArgs e)
        {
            // A null edit value casts to null, so the control is then loaded with no event.
            UserInputLogicEvent userInputLogicEvent = (UserInputLogicEvent)((DevExpress.XtraEditors.PopupContainerEdit)sender).EditValue;

            if (world != null)
            {
                // Channels and world are set before LogicEvent so that the event is shown against
                // the current channel list.
                PopulateInputChannels();
                userInputControl.World = world;
            }

            userInputControl.LogicEvent = userInputLogicEvent;
        }

        private void PopulateInputChannels()
        {
            List<DeviceAudioInputChannel> inputChannels = new List<DeviceAudioInputChannel>();

            foreach (VI6 vi6 in world.VI6s)
            {
                foreach (DeviceAudioInputChannel inputChannel in vi6.InputChannels)
                {
                    bool add = false;
                    if (inputChannel.InputChannelType == Teltetia.Devices.InputChannelType.User)
                    {
                        add = true;
                    }

                    // Only the entity's own VI6 takes overrides, matched by reference.
                    if (entity == vi6)
                    {
                        if (inputChannelItems.ContainsKey((int)inputChannel.ChannelNumber))
                        {
                            VI6InputChannelData inputChannelItem = inputChannelItems[(int)inputChannel.ChannelNumber];

                            // This writes the overridden name onto the world's channel object
                            // itself, not onto a copy made here.
                            inputChannel.Name = inputChannelItem.Name;
                            // The override decides inclusion regardless of the channel's own type.
                            // For example, channel 3 stored as User but overridden with another
                            // type is left out, and the reverse case is added.
                            add = inputChannelItem.InputChannelType == Teltetia.Devices.InputChannelType.User;
                        }
                    }
                    if (add)
                    {
                        inputChannels.Add(inputChannel);
                    }
                }
            }

            // A new list is built on every popup, so channels added to or removed from the world
            // since the last open are reflected.
            userInputControl.InputChannels = inputChannels;
        }

        #region Properties

        public World World
        {
            get { return world; }
            set { world = value; }
        }

        public UniverseEntity Entity
        {
            get { return entity; }
            set { entity = value; }
        }

        /// <summary>
        /// A null channelItem is ignored. A repeated channelId replaces the earlier entry, so the
        /// latest data for a channel wins.
        /// </summary>
        public void UpdateChannelItem(int channelId, VI6InputChannelData channelItem)
        {
            if (channelItem != null)
            {
                if (inputChannelItems.ContainsKey(channelId))
                {
                    inputChannelItems[channelId] = channelItem;
                }
                else
                {
                    inputChannelItems.Add(channelId, channelItem);
                }
            }
        }

        #endregion

    }
}
