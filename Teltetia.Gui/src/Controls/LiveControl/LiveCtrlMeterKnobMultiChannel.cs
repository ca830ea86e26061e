using Teltetia.Devices;
using Teltetia.Network.Config;

namespace Teltetia.Gui.Controls.LiveControl
{
    /// <summary>
    /// A meter with a live-control knob whose target channel is chosen at run time, so one knob can
    /// serve the channel currently selected on a multi-channel device.
    /// </summary>
    public class LiveCtrlMeterKnobMultiChannel : LiveCtrlMeterKnob
    {
        public LiveCtrlMeterKnobMultiChannel()
        {
        }

        public LiveCtrlHandleKnob Knob
        {
            get { return GetLiveCtrlKnob(); }
        }

        public float KnobIncrement
        {
            get { return Increment; }
            set { Increment = value; }
        }

        public bool IsDeviceLiveControlUpdated
        {
            get { return Knob.IsDeviceLiveControlUpdated; }
            set { Knob.IsDeviceLiveControlUpdated = value; }
        }

        public void SetControlDeviceTypeForLiveControl(byte worldId, DeviceTypeId deviceId, int channel)
        {
            Knob.SetControlDeviceTypeForLiveControl(worldId, deviceId, channel);
        }

        public void SetLiveControl(ConfigBlockLiveControl liveControlBlock)
        {
            Knob.SetLiveControl(liveControlBlock);
        }

        public int GetLiveControlChannel()
        {
            return Knob.GetLiveControlChannel();
        }
    }
}
