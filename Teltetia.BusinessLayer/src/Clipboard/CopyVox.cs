/*
 * Copies the eight voice-activated switch settings from a source Vox onto an existing target: peak
 * mode, detector and hold attack and release times, threshold, and the on and off debounce delays.
 */
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyVox : CopyBaseEntity<Vox> 
    {
        public CopyVox() { }

        public override void Copy(Vox source, Vox target)
        {
            target.PeakEnabled = source.PeakEnabled;
            target.DetectorAttack = source.DetectorAttack;
            target.DetectorRelease = source.DetectorRelease;
            target.HoldAttack = source.HoldAttack;
            target.HoldRelease = source.HoldRelease;
            target.Threshold = source.Threshold;
            target.DebouncerDelayOff = source.DebouncerDelayOff;
            target.DebouncerDelayOn = source.DebouncerDelayOn;
        }
    }
}
