/*
 * Copies a crossover's type, subtype, frequency, enabled flag and phase-reverse flag onto another
 * crossover. The Id is copied as well, so the target takes the source's identity.
 */
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyDeviceCrossover : CopyBaseEntity<DeviceCrossover>
    {
        public override void Copy(DeviceCrossover source, DeviceCrossover target)
        {
            target.Id = source.Id;
            target.CrossoverType = source.CrossoverType;
            target.CrossoverFrequency = source.CrossoverFrequency;
            target.CrossoverSubType = source.CrossoverSubType;
            target.CrossoverEnabled = source.CrossoverEnabled;
            target.CrossoverPhaseReverse = source.CrossoverPhaseReverse;
        }
    }
}
