/*
 * Copies telco line live control settings onto another instance: name, compressor/limiter
 * parameters, and the input, preamble, prompt and output trim levels. The biquad EQ bands are then
 * copied by CopyDeviceBiquadEq into the target's existing list.
 */
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyTelcoLineLiveControl : CopyBaseEntity<TelcoLineLiveControl>
    {
        private CopyDeviceBiquadEq copyBiquadEq;

        public CopyTelcoLineLiveControl()
        {
            this.copyBiquadEq = new CopyDeviceBiquadEq();
        }

        public override void Copy(TelcoLineLiveControl source, TelcoLineLiveControl target)
        {
            target.Name = source.Name;
            target.CompLimitEnable = source.CompLimitEnable;
            target.CompLimitAttack = source.CompLimitAttack;
            target.CompLimitRelease = source.CompLimitRelease;
            target.CompLimitThreshold = source.CompLimitThreshold;
            target.CompLimitRatio = source.CompLimitRatio;
            target.CompLimitSoftKnee = source.CompLimitSoftKnee;
            target.InputTrimLevel = source.InputTrimLevel;
            target.PreambleTrimLevel = source.PreambleTrimLevel;
            target.PromptTrimLevel = source.PromptTrimLevel;
            target.OutputTrimLevel = source.OutputTrimLevel;
            // The EQ list is handed to its copier rather than assigned, so the target keeps its
            // own list object.
            this.copyBiquadEq.Copy(source.BiquadEqs, target.BiquadEqs);
        }
    }
}
