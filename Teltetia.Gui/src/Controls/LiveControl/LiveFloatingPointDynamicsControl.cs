/*
 * Exchanges compressor/limiter settings between a dynamics control and floating-point DSP devices.
 * LiveControlType, set by the owner, picks which of two config block classes the Get methods build
 * from SoftKnee, DynamicsEnabled, Ratio, Threshold and the attack and release times. Both Get
 * methods share that switch and differ only in whether _deviceId or a given device is addressed.
 * SetLiveControl runs on the UI thread and copies a received block's values back into the control.
 */
using System.Windows.Forms;
using DevExpress.XtraCharts;
using Teltetia.BusinessLayer;
using Teltetia.Network.Config;

namespace Teltetia.Gui.Controls.LiveControl
{
    public class LiveFloatingPointDynamicsControl : LiveDynamicsControlBase
    {
        public enum LiveTypes
        {
            Standard,
            TesiraCompatible
        }

        /// <summary>
        /// Defaults to Standard, so a control whose type is never set sends the plain
        /// compressor/limiter block.
        /// </summary>
        private LiveTypes liveControlType = LiveTypes.Standard;

        public LiveTypes LiveControlType
        {
            get
            {
                return liveControlType;
            }

            set
            {
                liveControlType = value;
            }
        }

        public override ConfigBlockLiveControl GetLiveControlConfigBlock(int chanReq)
        {
            ConfigBlockDSPCompressorLimiterBase liveDynamicsControl = null;

            // Both enum members are handled; only a value cast from outside them leaves the block
            // null, so null is returned.
            switch (liveControlType)
            {
                case LiveTypes.Standard:
                    // The control's values are narrowed to float for the block, and chanReq must
                    // fit in a byte or Convert.ToByte throws OverflowException.
                    liveDynamicsControl = new ConfigBlockFloatingPointDSPCompressorLimiter(SoftKnee, DynamicsEnabled, (float)Ratio, (float)Threshold, (float)AttackTime, (float)ReleaseTime, _deviceId.DeviceType, _deviceId.DeviceId, System.Convert.ToByte(chanReq), Project.IsTeltetiaReleaseVersion);
                    break;

                case LiveTypes.TesiraCompatible:
                    liveDynamicsControl = new ConfigBlockFloatingPointDSPCompressorLimiterTesira(SoftKnee, DynamicsEnabled, (float)Ratio, (float)Threshold, (float)AttackTime, (float)ReleaseTime, _deviceId.DeviceType, _deviceId.DeviceId, System.Convert.ToByte(chanReq), Project.IsTeltetiaReleaseVersion);
                    break;
            }

            return liveDynamicsControl;
        }

        public override void SetLiveControl(ConfigBlockLiveControl liveControlBlock)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Network.LiveControl.LiveControlSetterDelegate(SetLiveControl), new object[] { liveControlBlock });
                return;
            }

            // Casting to the shared base accepts both the standard and the Tesira-compatible
            // block, whatever LiveControlType is set to; other block types are ignored.
            ConfigBlockDSPCompressorLimiterBase liveEq = liveControlBlock as ConfigBlockDSPCompressorLimiterBase;
            if (liveEq != null)
            {
                AttackTime = liveEq.Attack;
                ReleaseTime = liveEq.Release;
                Ratio = liveEq.Ratio;
                Threshold = liveEq.Threshold;

                SoftKnee = liveEq.SoftKnee;
                DynamicsEnabled = liveEq.Enabled;
            }
        }

        public override ConfigBlockLiveControl GetLiveControlConfigBlockForDevice(Teltetia.Devices.DeviceTypeId redundantDevice, int chanReq)
        {
            ConfigBlockDSPCompressorLimiterBase liveDynamicsControl = null;

            // Repeats the switch in GetLiveControlConfigBlock with the other device's type and id,
            // so a type added to one switch reaches the other only if added there too.
            switch (liveControlType)
            {
                case LiveTypes.Standard:
                    liveDynamicsControl = new ConfigBlockFloatingPointDSPCompressorLimiter(SoftKnee, DynamicsEnabled, (float)Ratio, (float)Threshold, (float)AttackTime, (float)ReleaseTime, redundantDevice.DeviceType, redundantDevice.DeviceId, System.Convert.ToByte(chanReq), Project.IsTeltetiaReleaseVersion);
                    break;

                case LiveTypes.TesiraCompatible:
                    liveDynamicsControl = new ConfigBlockFloatingPointDSPCompressorLimiterTesira(SoftKnee, DynamicsEnabled, (float)Ratio, (float)Threshold, (float)AttackTime, (float)ReleaseTime, redundantDevice.DeviceType, redundantDevice.DeviceId, System.Convert.ToByte(chanReq), Project.IsTeltetiaReleaseVersion);
                    break;
            }

            return liveDynamicsControl;
        }
    }
}
