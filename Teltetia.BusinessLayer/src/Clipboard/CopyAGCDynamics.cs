/*
 * Copies every automatic gain control setting from one AGCDynamics onto another, one value at a
 * time, by overriding the two-argument Copy of CopyBaseEntity<AGCDynamics>. The target keeps its
 * own object identity; only its settings change.
 */
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.BusinessLayer.Factories;
using Teltetia.BusinessLayer.Clipboard;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyAGCDynamics : CopyBaseEntity<AGCDynamics>
    {
        public CopyAGCDynamics()
            : base()
        {
        }

        /// <summary>
        /// The target must already exist; nothing is created or cleared. Any property later added
        /// to AGCDynamics keeps the target's old value until it is listed here. Both gain-change
        /// limits and both threshold forms (dB full scale and linear) are separate properties, so
        /// each is copied on its own line.
        /// </summary>
        public override void Copy(AGCDynamics source, AGCDynamics target)
        {
            target.HoldTimeSamples              = source.HoldTimeSamples;    
            target.LimiterEnable                = source.LimiterEnable;      
            target.MaximumGainChangedBNegative  = source.MaximumGainChangedBNegative;
            target.MaximumGainChangedB          = source.MaximumGainChangedB;
            target.MaximumRateSamples           = source.MaximumRateSamples; 
            target.NoiseFloorSensitivitydB      = source.NoiseFloorSensitivitydB; 
            target.ThresholddBFullScale         = source.ThresholddBFullScale;
            target.VoicingSwitch                = source.VoicingSwitch;      
            target.TargetLeveldBFullScale       = source.TargetLeveldBFullScale;
            target.LimiterThresholdLinear       = source.LimiterThresholdLinear;
            target.NoiseFloorMinimumdBFullScale = source.NoiseFloorMinimumdBFullScale;
        }
    }
}
