/*
 * Carries compressor/limiter settings between LiveDynamicsControlBase and fixed-point config
 * blocks for live control. Sending builds a block from the current knee, enabled flag, ratio,
 * threshold, attack and release, with the numeric values narrowed to float. Receiving copies a
 * block's values back onto the control on the control's thread.
 */
using System;
using Teltetia.Network.Config;
using Teltetia.Network.Services;
using Teltetia.Network;
using Teltetia.Network.LiveControl;
using Teltetia.Devices;
using Teltetia.BusinessLayer;

namespace Teltetia.Gui.Controls.LiveControl
{
    public class LiveFixedPointDynamicsControl : LiveDynamicsControlBase
    {
        #region ILiveController Members

        public override ConfigBlockLiveControl GetLiveControlConfigBlock(int chanReq)
        {
            // The block targets the primary device and the requested channel. Convert.ToByte
            // throws OverflowException if chanReq is outside 0 to 255.
            return new ConfigBlockFixedPointDSPCompressorLimiter(SoftKnee, DynamicsEnabled, (float)Ratio, (float)Threshold, (float)AttackTime, (float)ReleaseTime, _deviceId.DeviceType, _deviceId.DeviceId, System.Convert.ToByte(chanReq), Project.IsTeltetiaReleaseVersion);
        }

        /// <summary>
        /// Updates the gui with the incoming live control information.
        /// </summary>
        /// <param name="liveControlBlock"></param>
        public override void SetLiveControl(ConfigBlockLiveControl liveControlBlock)
        {
            // If the control is currently being created, this may not yet have a valid
            // window handle yet and may generate a cross-thread failure
            if (this.InvokeRequired)
            {
                // BeginInvoke queues this method on the control's thread and returns at once, so
                // the update happens later.
                this.BeginInvoke(new LiveControlSetterDelegate(SetLiveControl), liveControlBlock);
            }
            else
            {
                // A null block, or one of another type, is ignored and the current settings stay.
                ConfigBlockFixedPointDSPCompressorLimiter dynamicsConfigBlock = liveControlBlock as ConfigBlockFixedPointDSPCompressorLimiter;
                if (dynamicsConfigBlock != null)
                {
                    AttackTime = dynamicsConfigBlock.Attack;
                    ReleaseTime = dynamicsConfigBlock.Release;
                    Ratio = dynamicsConfigBlock.Ratio;
                    Threshold = dynamicsConfigBlock.Threshold;
                    SoftKnee = dynamicsConfigBlock.SoftKnee;
                    DynamicsEnabled = dynamicsConfigBlock.Enabled;
                }
            }
        }
        #endregion

        #region IRedundantDeviceLiveController

        public override ConfigBlockLiveControl GetLiveControlConfigBlockForDevice(DeviceTypeId redundantDevice, int chanReq)
        {
            // Matches GetLiveControlConfigBlock except for the target device, which is
            // redundantDevice.
            return new ConfigBlockFixedPointDSPCompressorLimiter(SoftKnee, DynamicsEnabled, (float)Ratio, (float)Threshold, (float)AttackTime, (float)ReleaseTime, redundantDevice.DeviceType, redundantDevice.DeviceId, System.Convert.ToByte(chanReq), Project.IsTeltetiaReleaseVersion);
        }

        #endregion
    }
}
