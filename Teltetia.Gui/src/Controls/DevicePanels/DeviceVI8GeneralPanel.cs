/*
 * Hosts one input channel panel for a VI8 device and relays its events. SetFormDetail hands the
 * panel the list returned by Clone on the device's input channels, so grid edits land in that
 * list; ApplyChanges then writes them into vi8.InputChannels. AddEventHandlers re-raises the
 * panel's Changing as this control's Changing and its Changed as InputChannelChanged.
 * RemoveEventHandlers undoes that subscription.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Teltetia.BusinessLayer.Clipboard;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Config;

namespace Teltetia.Gui.Controls.DevicePanels
{
    public partial class DeviceVI8GeneralPanel : UserControl
    {
        private int selectedIndex;
        private List<DeviceAudioInputChannel> inputChannelDataSource;

        private readonly CopyDeviceAudioInputChannel copyDeviceAudioInputChannel;

        public DeviceVI8GeneralPanel()
        {
            InitializeComponent();

            copyDeviceAudioInputChannel = new CopyDeviceAudioInputChannel();

            // Starts at -1, so SelectedChannel returns null until an in-range index is set.
            selectedIndex = -1;
        }

        public void AddEventHandlers()
        {
            deviceInputChannelPanel.Changing += OnInputChannelPanelChanging;
            deviceInputChannelPanel.Changed += OnInputChannelPanelChanged;
        }

        public void RemoveEventHandlers()
        {
            deviceInputChannelPanel.ReleaseEventHandlers();

            deviceInputChannelPanel.Changing -= OnInputChannelPanelChanging;
            deviceInputChannelPanel.Changed -= OnInputChannelPanelChanged;
       }

        public void SetFormDetail(VI8 vi8)
        {
            // The cast requires InputChannels to be a List at runtime, otherwise it throws.
            inputChannelDataSource = copyDeviceAudioInputChannel.Clone((List<DeviceAudioInputChannel>)vi8.InputChannels);

            deviceInputChannelPanel.LoadControl(inputChannelDataSource, vi8.World, vi8);
        }

        public void ApplyChanges(VI8 vi8)
        {
            deviceInputChannelPanel.ApplyChanges(vi8.InputChannels);
        }

        public List<ValidationMessage> ValidateFormDetails()
        {
            return deviceInputChannelPanel.PerformValidation();
        }

        public void ResetBundleChannels(DeviceTypeId deviceTypeId)
        {
            deviceInputChannelPanel.UpdateDeviceId(deviceTypeId.DeviceId);
            // The device id is pushed to the panel before repopulating the bundle channels for the
            // new device type.
            deviceInputChannelPanel.InputChannelSourceEditor.PopulateBundleChannels(deviceTypeId);

            // Redraws the grid after the repopulation.
            deviceInputChannelPanel.GridView.RefreshData();
        }

        public DeviceAudioInputChannel SelectedChannel
        {
            get
            {
                // Bounds check: with 3 channels, index 3 or -1 gives null instead of throwing.
                if (selectedIndex >= 0 && selectedIndex < inputChannelDataSource.Count)
                {
                    return inputChannelDataSource[selectedIndex];
                }

                return null;
            }
        }

        public List<DeviceAudioInputChannel> InputChannelDataSource
        {
            // Null until SetFormDetail has run.
            get { return inputChannelDataSource; }
        }

        private void OnInputChannelPanelChanging(object sender, EventArgs e)
        {
            OnChanging();
        }

        private void OnInputChannelPanelChanged(object sender, EventArgs e)
        {
            if(InputChannelChanged != null)
            {
                // Sender is this control, not the inner panel.
                InputChannelChanged(this, new EventArgs());
            }
        }

        public EventHandler Changing;
        private void OnChanging()
        {
            if (Changing != null)
            {
                Changing(this, new EventArgs());
            }
        }

        public EventHandler InputChannelChanged;
    }
}
