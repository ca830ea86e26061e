/*
 * Carries ducker settings between a ducker table control and floating-point DSP devices. The Get
 * methods copy Depth, Attack, Release and the enabled flag into a ducker config block addressed to
 * a device and channel, and SetLiveControl writes a received block's values back into those
 * properties on the UI thread.
 */
using Teltetia.BusinessLayer;
using Teltetia.Network.Config;

namespace Teltetia.Gui.Controls.LiveControl
{
    public class LiveFloatingPointDuckerTable : LiveDuckerTableBase
    {
        public override ConfigBlockLiveControl GetLiveControlConfigBlock(int chanReq)
        {
            ConfigBlockFloatingPointDSPDucker liveDucker = new ConfigBlockFloatingPointDSPDucker((float)Depth, (float)Attack, (float)Release, DuckerEnabled, _deviceId.DeviceType, _deviceId.DeviceId, System.Convert.ToByte(chanReq), Project.IsTeltetiaReleaseVersion);
            return liveDucker;
        }

        public override void SetLiveControl(ConfigBlockLiveControl liveControlConfigBlock)
        {
            if (InvokeRequired)
            {
                // Queues the same call on the UI thread and returns, so the property writes below
                // never run on a network thread.
                BeginInvoke(new Network.LiveControl.LiveControlSetterDelegate(SetLiveControl), new object[] { liveControlConfigBlock });
                return;
            }

            // A direct cast throws InvalidCastException for a block of another type; only a null
            // argument reaches the skipped branch.
            ConfigBlockFloatingPointDSPDucker liveDucker = (ConfigBlockFloatingPointDSPDucker)liveControlConfigBlock;
            if (liveDucker != null)
            {
                Depth = liveDucker.Depth;
                Attack = liveDucker.Attack;
                Release = liveDucker.Release;
                DuckerEnabled = liveDucker.Enabled;
            }
        }

        public override ConfigBlockLiveControl GetLiveControlConfigBlockForDevice(Teltetia.Devices.DeviceTypeId redundantDevice, int chanReq)
        {
            // Builds the same block as GetLiveControlConfigBlock, but for the given device rather
            // than _deviceId.
            ConfigBlockFloatingPointDSPDucker liveDucker = new ConfigBlockFloatingPointDSPDucker((float)Depth, (float)Attack, (float)Release, DuckerEnabled, redundantDevice.DeviceType, redundantDevice.DeviceId, System.Convert.ToByte(chanReq), Project.IsTeltetiaReleaseVersion);
            return liveDucker;
        }
    }
}
