/*
 * Bridges a crossover EQ control and the live-control network layer for floating-point DSP
 * devices. The two Get methods pack the control's current low-pass and high-pass EQs into a
 * crossover config block for a device and channel, and SetLiveControl applies a received block
 * back to the control on the UI thread.
 */
using Teltetia.BusinessLayer;
using Teltetia.Network.Config;

namespace Teltetia.Gui.Controls.LiveControl
{
    public class LiveFloatingPointCrossoverEqControl : LiveCrossoverEqControlBase
    {
        public override ConfigBlockLiveControl GetLiveControlConfigBlock(int chanReq)
        {
            // Convert.ToByte throws OverflowException for a channel outside 0 to 255, so chanReq 3
            // becomes byte 3 but 256 fails.
            ConfigBlockDSPCrossoverBase liveEq = new ConfigBlockFloatingPointDSPCrossover(GetLPFChannelEq(chanReq), GetHPFChannelEq(chanReq), _devId.DeviceType, _devId.DeviceId, System.Convert.ToByte(chanReq), Project.IsTeltetiaReleaseVersion);
            return liveEq;
        }

        public override void SetLiveControl(ConfigBlockLiveControl liveControlConfigBlock)
        {
            if (InvokeRequired)
            {
                // BeginInvoke queues this same call on the control's UI thread and returns at
                // once; the queued call then runs with InvokeRequired false and reaches the update
                // below.
                BeginInvoke(new Network.LiveControl.LiveControlSetterDelegate(SetLiveControl), new object[] { liveControlConfigBlock });
                return;
            }

            ConfigBlockFloatingPointDSPCrossover liveEq = liveControlConfigBlock as ConfigBlockFloatingPointDSPCrossover;
            // Blocks of any other type make the as-cast yield null and are ignored.
            if (liveEq != null)
            {
                UpdateEqPair(liveEq.GetCopyOfLPF(), liveEq.GetCopyOfHPF(), (int)liveEq.GetChannelNumber());
            }
        }

        public override ConfigBlockLiveControl GetLiveControlConfigBlockForDevice(Teltetia.Devices.DeviceTypeId redundantDevice, int chanReq)
        {
            ConfigBlockDSPCrossoverBase liveEq = new ConfigBlockFloatingPointDSPCrossover(GetLPFChannelEq(chanReq), GetHPFChannelEq(chanReq), redundantDevice.DeviceType, redundantDevice.DeviceId, System.Convert.ToByte(chanReq), Project.IsTeltetiaReleaseVersion);
            return liveEq;
        }
    }
}
