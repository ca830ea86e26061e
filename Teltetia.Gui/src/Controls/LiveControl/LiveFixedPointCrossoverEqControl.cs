/*
 * Sends and receives a crossover's low-pass and high-pass EQ pair as fixed-point config blocks for
 * a live-controlled device. LiveCrossoverEqControlBase handles the editing and keeps track of the
 * device. Outgoing blocks are built for the requested channel, and incoming blocks are applied on
 * the control's thread.
 */
using Teltetia.Devices;
using Teltetia.Network.Config;
using Teltetia.Network;
using Teltetia.BusinessLayer;

namespace Teltetia.Gui.Controls.LiveControl
{
    public class LiveFixedPointCrossoverEqControl : LiveCrossoverEqControlBase
    {
        #region ILiveController Members

        public override ConfigBlockLiveControl GetLiveControlConfigBlock(int chanReq)
        {
            // Takes the LPF and HPF of chanReq and addresses the block to the primary device
            // _devId. Convert.ToByte throws OverflowException for a chanReq outside 0 to 255.
            return new ConfigBlockFixedPointDSPCrossover(GetLPFChannelEq(chanReq), GetHPFChannelEq(chanReq), _devId.DeviceType, _devId.DeviceId, System.Convert.ToByte(chanReq), Project.IsTeltetiaReleaseVersion);
        }

        public override void SetLiveControl(ConfigBlockLiveControl liveControlConfigBlock)
        {
            // If the control is currently being created, this may not yet have a valid
            // window handle yet and may generate a cross-thread failure
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Teltetia.Network.LiveControl.LiveControlSetterDelegate(SetLiveControl), liveControlConfigBlock);
            }
            else
            {
                if (liveControlConfigBlock as ConfigBlockFixedPointDSPCrossover != null)
                {
                    ConfigBlockFixedPointDSPCrossover crossConfigBlock = (ConfigBlockFixedPointDSPCrossover)liveControlConfigBlock;
                    // The channel is taken from the block itself, so the update goes to whatever
                    // channel the device reported, not to a fixed one.
                    UpdateEqPair(crossConfigBlock.GetCopyOfLPF(), crossConfigBlock.GetCopyOfHPF(), (int)crossConfigBlock.GetChannelNumber());
                }
            }
        }
        #endregion

        #region IRedundantDeviceLiveController Members

        public override ConfigBlockLiveControl GetLiveControlConfigBlockForDevice(DeviceTypeId redundantDevice, int chanReq)
        {
            // Identical to GetLiveControlConfigBlock, except that the block is addressed to
            // redundantDevice.
            return new ConfigBlockFixedPointDSPCrossover(GetLPFChannelEq(chanReq), GetHPFChannelEq(chanReq), redundantDevice.DeviceType, redundantDevice.DeviceId, System.Convert.ToByte(chanReq), Project.IsTeltetiaReleaseVersion);
        }

        #endregion
    }
}
