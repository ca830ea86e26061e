/*
 * Copies a VoIP line's live control values onto an existing target. These are the receive and
 * transmit levels, DTMF timing, level and delivery options, auto answer, hold style, URL dialing
 * and voice activity detection. It then copies the codec list and the telco-line live control
 * settings. CopyVoIP1Line calls it from CopyLiveControl.
 */
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyVoIP1LineLiveControl : CopyBaseEntity<VoIP1LineLiveControl> 
    {
        private CopyVoIP1CodecInfo copyCodec = null;
        private CopyTelcoLineLiveControl copyLiveControl = null;

        public CopyVoIP1LineLiveControl() 
        {
            copyCodec = new CopyVoIP1CodecInfo();
            copyLiveControl = new CopyTelcoLineLiveControl();
        }

        public override void Copy(VoIP1LineLiveControl source, VoIP1LineLiveControl target) 
        {
            target.ReceiveLevel              = source.ReceiveLevel;
            target.TransmitLevel             = source.TransmitLevel;
            target.DtmfOnTime                = source.DtmfOnTime   ;
            target.DtmfOffTime               = source.DtmfOffTime ;
            target.LocalDtmfMute             = source.LocalDtmfMute  ;
            target.LocalDtmfLevel            = source.LocalDtmfLevel ;
            target.CallProgressToneLevel     = source.CallProgressToneLevel;
            target.OutOfBandDtmfEnable       = source.OutOfBandDtmfEnable;
            target.OutOfBandDtmfPayload      = source.OutOfBandDtmfPayload;
            target.DtmfViaSIPInfo            = source.DtmfViaSIPInfo;
            target.AutoAnswerRingCount       = source.AutoAnswerRingCount; 
            target.RFC2543StyleHold          = source.RFC2543StyleHold;
            target.DirectURLDialing          = source.DirectURLDialing;
            target.VadEnable                 = source.VadEnable;
            target.VadThreshold              = source.VadThreshold;

            // Codecs are copied into the target's existing Codecs object through the reused
            // CopyVoIP1CodecInfo.
            copyCodec.Copy(source.Codecs, target.Codecs);
            // The same pair of objects goes to the telco-line live control copier. It runs last,
            // so any property it also sets ends with its value.
            copyLiveControl.Copy(source, target);
        }
    }
}
