/*
 * Exchanges the speaker EQ bands of LiveBiquadEqControlBase with floating-point speaker EQ config
 * blocks. Outgoing blocks take the current band list for a requested channel. Incoming blocks
 * replace the bands on the control's thread.
 */
using Teltetia.Network.Config;
using Teltetia.Network;
using Teltetia.Devices;
using Teltetia.BusinessLayer;

namespace Teltetia.Gui.Controls.LiveControl
{
    public class LiveFloatingPointSpeakerEqControl : LiveBiquadEqControlBase
    {
        #region ILiveController Members

        public override ConfigBlockLiveControl GetLiveControlConfigBlock(int chanReq)
        {
            // Targets the primary device with the requested channel. Convert.ToByte throws
            // OverflowException when chanReq is outside 0 to 255.
            return new ConfigBlockFloatingPointDSPSpeakerEQ(GetEqsAsList(), _deviceId.DeviceType, _deviceId.DeviceId, System.Convert.ToByte(chanReq), Project.IsTeltetiaReleaseVersion);
        }

        public override void SetLiveControl(ConfigBlockLiveControl liveControlConfigBlock)
        {
            // If the control is currently being created, this may not yet have a valid
            // window handle yet and may generate a cross-thread failure
            if (this.InvokeRequired)
            {
                // Queues this same call on the control's thread; the bands are replaced after this
                // call returns.
                this.BeginInvoke(new Teltetia.Network.LiveControl.LiveControlSetterDelegate(SetLiveControl), liveControlConfigBlock);
            }
            else
            {
                // Only a floating-point speaker EQ block is applied; a fixed-point one, any other
                // type, or null is ignored.
                if (liveControlConfigBlock as ConfigBlockFloatingPointDSPSpeakerEQ != null)
                {
                    ReplaceEqs(((ConfigBlockFloatingPointDSPSpeakerEQ)liveControlConfigBlock).GetCopyOfEqList());
                }

            }
        }
        #endregion

        #region IRedundantDeviceLiveController Members

        public override ConfigBlockLiveControl GetLiveControlConfigBlockForDevice(DeviceTypeId redundantDevice, int chanReq)
        {
            // Identical to GetLiveControlConfigBlock except that the block goes to
            // redundantDevice.
            return new ConfigBlockFloatingPointDSPSpeakerEQ(GetEqsAsList(), redundantDevice.DeviceType, redundantDevice.DeviceId, System.Convert.ToByte(chanReq), Project.IsTeltetiaReleaseVersion);
        }

        #endregion
    }
}
