/*
 * Exchanges the speaker EQ bands of LiveBiquadEqControlBase with fixed-point speaker EQ config
 * blocks. Outgoing blocks take the current band list for a requested channel. Incoming blocks
 * replace the bands, after being moved onto the control's thread.
 */
using Teltetia.Network;
using Teltetia.Network.Config;
using Teltetia.Devices;
using Teltetia.BusinessLayer;

namespace Teltetia.Gui.Controls.LiveControl
{
    public class LiveFixedPointSpeakerEqControl : LiveBiquadEqControlBase
    {
        #region ILiveController Members

        public override Network.Config.ConfigBlockLiveControl GetLiveControlConfigBlock(int chanReq)
        {
            // Addressed to the primary device and chanReq. A chanReq outside 0 to 255 makes
            // Convert.ToByte throw OverflowException.
            return new ConfigBlockFixedPointDSPSpeakerEQ(GetEqsAsList(), _deviceId.DeviceType, _deviceId.DeviceId, System.Convert.ToByte(chanReq), Project.IsTeltetiaReleaseVersion);
        }

        public override void SetLiveControl(ConfigBlockLiveControl liveControlConfigBlock)
        {
            // If the control is currently being created, this may not yet have a valid
            // window handle yet and may generate a cross-thread failure
            if (this.InvokeRequired)
            {
                // BeginInvoke re-enters this method on the control's thread and returns at once.
                this.BeginInvoke(new Teltetia.Network.LiveControl.LiveControlSetterDelegate(SetLiveControl), liveControlConfigBlock);
            }
            else
            {
                // Only a fixed-point speaker EQ block changes the bands; null and other block
                // types are ignored.
                if (liveControlConfigBlock as ConfigBlockFixedPointDSPSpeakerEQ != null)
                {
                    ReplaceEqs(((ConfigBlockFixedPointDSPSpeakerEQ)liveControlConfigBlock).GetCopyOfEqList());
                }

            }
        }
        #endregion

        #region IRedundantDeviceLiveController Members

        public override ConfigBlockLiveControl GetLiveControlConfigBlockForDevice(DeviceTypeId redundantDevice, int chanReq)
        {
            // Same as GetLiveControlConfigBlock, but addressed to redundantDevice.
            return new ConfigBlockFixedPointDSPSpeakerEQ(GetEqsAsList(), redundantDevice.DeviceType, redundantDevice.DeviceId, System.Convert.ToByte(chanReq), Project.IsTeltetiaReleaseVersion);
        }

        #endregion
    }
}
