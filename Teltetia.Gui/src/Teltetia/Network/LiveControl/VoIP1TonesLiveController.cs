/*
 * Live-control controllers for a single VoIP1 line. The abstract base stores the world id, device
 * type id and line number set by SetControlDeviceTypeForLiveControl, plus the VoIP1LineLiveControl
 * that supplies the values. Each subclass builds its own configuration block from those values.
 * Each subclass also asks LiveControlService to send an update, but only when transmission is
 * enabled and the service allows this controller to send.
 */
using Teltetia.BusinessLayer;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Network.Config;
using Teltetia.Network.LiveControl;
using Teltetia.Network.Services;

namespace Teltetia.Network.LiveControl
{
    #region Class: VoIP1LiveController
    public abstract class VoIP1LiveController : ILiveController
    {
        protected byte worldId;
        protected DeviceTypeId deviceTypeId;
        protected byte lineNumber;
        protected bool liveControlTxEnabled;
        protected bool isDeviceUpdated;
        /// <summary>
        /// Supplies the values for GetLiveControlConfigBlock, so it must be assigned before a block
        /// is built.
        /// </summary>
        protected VoIP1LineLiveControl liveControl;

        public abstract ConfigBlockLiveControl GetLiveControlConfigBlock(int chanReq);
        public abstract void UpdateLiveControlValue();
        
        public VoIP1LiveController()
        {
        }

        public VoIP1LineLiveControl LiveControl
        {
            get { return liveControl; }
            set { liveControl = value; }
        }

        public void SetLiveControl(ConfigBlockLiveControl liveControlConfigBlock)
        {
            throw new System.NotImplementedException("This method shouldn't be called because it has no references to the actual user controls! The parent control should be responsible for setting the live control values.");
        }

        /// <summary>
        /// Narrowed to byte, so line numbers above 255 wrap; for example, 256 becomes 0.
        /// </summary>
        public void SetControlDeviceTypeForLiveControl(byte worldId, DeviceTypeId deviceTypeId, int lineNumber)
        {
            this.worldId = worldId;
            this.deviceTypeId = deviceTypeId;
            this.lineNumber = (byte)lineNumber;
        }

        /// <summary>
        /// The line number acts as the channel, and MultiChannelControl is false, so each
        /// controller serves one line.
        /// </summary>
        public int GetLiveControlChannel()
        {
            return this.lineNumber;
        }

        public DeviceTypeId GetLiveControlDevice()
        {
            return this.deviceTypeId;
        }

        public bool LiveControlTxEnabled
        {
            get { return liveControlTxEnabled; }
            set { liveControlTxEnabled = value; }
        }

        public bool MultiChannelControl
        {
            get { return false; }
        }

        public bool IsDeviceLiveControlUpdated
        {
            get { return isDeviceUpdated; }
            set { isDeviceUpdated = value; }
        }
    }
    #endregion

    #region Class: VoIP1TonesLiveController
    public class VoIP1TonesLiveController : VoIP1LiveController
    {
        /// <summary>
        /// The block uses the lineNumber argument, not the stored field, together with the stored
        /// device type and id and the current tone and DTMF values.
        /// </summary>
        public override ConfigBlockLiveControl GetLiveControlConfigBlock(int lineNumber)
        {
            return new ConfigBlockVoIP1LineTones(deviceTypeId.DeviceType, deviceTypeId.DeviceId, (byte)lineNumber, liveControl.CallProgressToneLevel, liveControl.DtmfOffTime, liveControl.DtmfOnTime, liveControl.DtmfViaSIPInfo, liveControl.LocalDtmfLevel, liveControl.LocalDtmfMute, liveControl.OutOfBandDtmfEnable, liveControl.OutOfBandDtmfPayload, Project.IsTeltetiaReleaseVersion);
        }

        public override void UpdateLiveControlValue()
        {
            // Both conditions must hold. The update is sent with the stored line number and the
            // VOIP_TONES type; the call-features controller below does the same with
            // VOIP_CALL_FEATURES.
            if (liveControlTxEnabled && LiveControlService.CanControlSendLiveControl(this))
            {
                LiveControlService.UpdateLiveControlValue(worldId, deviceTypeId, this, LiveControlType.VOIP_TONES, lineNumber);
            }
        }
    }
    #endregion

    #region Class: VoIP1CallFeaturesLiveController
    public class VoIP1CallFeaturesLiveController : VoIP1LiveController
    {
        public override ConfigBlockLiveControl GetLiveControlConfigBlock(int lineNumber)
        {
            // Builds the block from the auto-answer ring count, direct URL dialing and hold style.
            return new ConfigBlockVoIP1LineCallFeatures(deviceTypeId.DeviceType, deviceTypeId.DeviceId, (byte)lineNumber, liveControl.AutoAnswerRingCount, liveControl.DirectURLDialing, liveControl.RFC2543StyleHold, Project.IsTeltetiaReleaseVersion);
        }

        public override void UpdateLiveControlValue()
        {
            if (liveControlTxEnabled && LiveControlService.CanControlSendLiveControl(this))
            {
                LiveControlService.UpdateLiveControlValue(worldId, deviceTypeId, this, LiveControlType.VOIP_CALL_FEATURES, lineNumber);
            }
        }
    }
    #endregion
}
