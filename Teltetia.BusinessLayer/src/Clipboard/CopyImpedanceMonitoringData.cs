/*
 * Copies impedance monitoring settings onto an existing target object: monitoring and alarm
 * switches, stimulus and averaging, the schedule, speaker type and commissioning flags, then the
 * per-band data through CopyBandData. The target's ScheduleDays array and Bands list are kept and
 * filled in place, not replaced.
 */
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyImpedanceMonitoringData : CopyBaseEntity<ImpedanceMonitoringData>
    {
        private CopyBandData copyBandData;

        public CopyImpedanceMonitoringData()
        {
            copyBandData = new CopyBandData();
        }

        public override void Copy(ImpedanceMonitoringData source, ImpedanceMonitoringData target)
        {
            target.AdvancedSettings = source.AdvancedSettings;
            target.EnableMonitoring = source.EnableMonitoring;
            target.EnableAlarms = source.EnableAlarms;
            target.ScheduleEnable = source.ScheduleEnable;
            target.AveragingLengthInSamples = source.AveragingLengthInSamples;
            target.StimulusSource = source.StimulusSource;
            target.BackgroundEffect = source.BackgroundEffect;
            target.ScheduleOccurrence = source.ScheduleOccurrence;
            // Copies element by element into the target's existing array. The target array must be
            // at least as long as the source array.
            for (int i = 0; i < source.ScheduleDays.Length; i++)
                target.ScheduleDays[i] = source.ScheduleDays[i];
            target.ScheduleStartTime = source.ScheduleStartTime;
            target.ScheduleFinishTime = source.ScheduleFinishTime;
            target.ScheduleRepeatHours = source.ScheduleRepeatHours;
            target.ScheduleRepeatMinutes = source.ScheduleRepeatMinutes;
            target.SpeakerType = source.SpeakerType;
            target.SchedulePinkNoiseLevel = source.SchedulePinkNoiseLevel;
            target.AssistedCommissioning = source.AssistedCommissioning;
            target.CommissioningEnable = source.CommissioningEnable;
            target.ProgramAudioFirst = source.ProgramAudioFirst;
            target.SuspendForHighPriorityAudio = source.SuspendForHighPriorityAudio;
            // Bands are copied only when both lists have the same count. For example, a source
            // with 4 bands and a target with 3 leaves all 3 target bands unchanged.
            if (source.Bands.Count == target.Bands.Count)
            {
                this.copyBandData.Copy(source.Bands, target.Bands);
            }
        }
    }
}
