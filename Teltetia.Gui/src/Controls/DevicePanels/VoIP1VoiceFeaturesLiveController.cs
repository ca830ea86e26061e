/*
 * Builds the voice-features config block for one VoIP1 line from the current live-control values,
 * and asks LiveControlService to send an update of that kind. Each codec entry is copied field by
 * field into a config structure. The resulting list goes into the block together with the VAD
 * enable flag and threshold, the device type and id, and the line number.
 */
using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.Network.Config;
using Teltetia.Network.LiveControl;
using Teltetia.Network.Services;
using Teltetia.BusinessLayer;
using System;

namespace Teltetia.Gui.Controls.DevicePanels
{
    public class VoIP1VoiceFeaturesLiveController : VoIP1LiveController
    {
        public override ConfigBlockLiveControl GetLiveControlConfigBlock(int lineNumber)
        {
            // Convert the codec list into a list of codec config items.
            List<ConfigStructureVoIP1LineCodec> configCodecs = new List<ConfigStructureVoIP1LineCodec>();
            // A null codec list produces a block with an empty codec list rather than an error.
            if (liveControl.Codecs != null)
            {
                // Codecs must hold a List<VoIP1CodecInfo>; the explicit cast throws
                // InvalidCastException for any other type.
                foreach (VoIP1CodecInfo codecInfo in (List<VoIP1CodecInfo>)liveControl.Codecs)
                {
                    ConfigStructureVoIP1LineCodec configCodec = new ConfigStructureVoIP1LineCodec();
                    configCodec.Codec = codecInfo.Codec;
                    configCodec.Enable = codecInfo.Enable;
                    configCodec.MaxJitterBuffer = codecInfo.MaxJitterBuffer;
                    configCodec.MinJitterBuffer = codecInfo.MinJitterBuffer;
                    configCodecs.Add(configCodec);
                }
            }

            // Create a message block from the resulting list.
            return new ConfigBlockVoIP1LineVoiceFeatures(this.deviceTypeId.DeviceType, this.deviceTypeId.DeviceId, (byte)lineNumber,
                liveControl.VadEnable, liveControl.VadThreshold, configCodecs, Project.IsTeltetiaReleaseVersion);
        }

        public override void UpdateLiveControlValue()
        {
            // Only send the update if live control transmission is enabled and this control may send it.
            if (this.liveControlTxEnabled && LiveControlService.CanControlSendLiveControl(this))
            {
                // Nothing is sent when transmission is disabled or the service refuses this
                // controller; the controller passes itself so the service can read its values.
                LiveControlService.UpdateLiveControlValue(this.worldId, this.deviceTypeId, this, LiveControlType.VOIP_VOICE_FEATURES, (int)this.lineNumber);
            }
        }
    }
}
