/*
 * Turns the ducker settings of LiveDuckerTableBase into fixed-point ducker config blocks for live
 * control, and applies such blocks back to the settings. Depth, attack and release are narrowed to
 * float when sent. Incoming blocks are moved onto the control's thread before they are applied.
 */
using System;
using Teltetia.Network.Services;
using Teltetia.Network;
using Teltetia.Network.Config;
using Teltetia.Network.LiveControl;
using Teltetia.Devices;
using Teltetia.BusinessLayer;

namespace Teltetia.Gui.Controls.LiveControl
{
    public class LiveFixedPointDuckerTable : LiveDuckerTableBase
    {
        #region ILiveController Members

        public override ConfigBlockLiveControl GetLiveControlConfigBlock(int chanReq)
        {
            // Addressed to the primary device but with the requested channel. A chanReq outside 0
            // to 255 makes Convert.ToByte throw OverflowException.
            return new ConfigBlockFixedPointDSPDucker((float)Depth, (float)Attack, (float)Release, DuckerEnabled, _deviceId.DeviceType, _deviceId.DeviceId, System.Convert.ToByte(chanReq), Project.IsTeltetiaReleaseVersion);
        }

        public override void SetLiveControl(ConfigBlockLiveControl liveControlConfigBlock)
        {
            // If the control is currently being created, this may not yet have a valid
            // window handle yet and may generate a cross-thread failure
            if (this.InvokeRequired)
            {
                // Queues this call again on the control's thread; it returns before any value is
                // set.
                this.BeginInvoke(new LiveControlSetterDelegate(SetLiveControl), liveControlConfigBlock);
            }
            else
            {
                ConfigBlockFixedPointDSPDucker dynamicsConfigBlock = (ConfigBlockFixedPointDSPDucker)liveControlConfigBlock;
                // A null block leaves depth, attack, release and the enabled flag as they are.
                if (dynamicsConfigBlock != null)
                {
                    Depth = dynamicsConfigBlock.Depth;
                    Attack = dynamicsConfigBlock.Attack;
                    Release = dynamicsConfigBlock.Release;
                    DuckerEnabled = dynamicsConfigBlock.Enabled;
                }
            }
        }
        #endregion

        #region IRedundantDeviceLiveController Members

        public override ConfigBlockLiveControl GetLiveControlConfigBlockForDevice(DeviceTypeId redundantDevice, int chanReq)
        {
            // Same block as GetLiveControlConfigBlock, but addressed to redundantDevice instead.
            return new ConfigBlockFixedPointDSPDucker((float)Depth, (float)Attack, (float)Release, DuckerEnabled, redundantDevice.DeviceType, redundantDevice.DeviceId, System.Convert.ToByte(chanReq), Project.IsTeltetiaReleaseVersion);
        }

        #endregion
    }
}
