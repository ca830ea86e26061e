/*
 * Copies the POTS1-only live control levels: local DTMF level, ring tone level, auto-answer ring
 * count and auto-disconnect. It then hands the same pair to CopyTelcoLineLiveControl for the
 * fields shared by all telco lines.
 */
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyPOTS1LineLiveControl : CopyBaseEntity<POTS1LineLiveControl>
    {

        private CopyTelcoLineLiveControl copyLiveControl;

        public CopyPOTS1LineLiveControl()
        {
            this.copyLiveControl = new CopyTelcoLineLiveControl();
        }

        public override void Copy(POTS1LineLiveControl source, POTS1LineLiveControl target)
        {
            target.LocalDtmfLevel = source.LocalDtmfLevel;
            target.RingToneLevel = source.RingToneLevel;
            target.AutoAnswerRingCount = source.AutoAnswerRingCount;
            target.AutoDisconnect = source.AutoDisconnect;
            this.copyLiveControl.Copy(source, target);
        }
    }
}
