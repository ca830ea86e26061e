/*
 * Copies one impedance monitoring band's enable flag, centre frequency, bandwidth, nominal
 * impedance, tolerance and tone generator level onto another band. CopyImpedanceMonitoringData
 * hands it whole band lists.
 */
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyBandData : CopyBaseEntity<ImpedanceMonitoringBandData>
    {
        public override void Copy(ImpedanceMonitoringBandData source, ImpedanceMonitoringBandData target)
        {
            target.Enabled = source.Enabled;
            target.CentreFrequency = source.CentreFrequency;
            target.BandWidth = source.BandWidth;
            target.NominalImpedance = source.NominalImpedance;
            target.Tolerance = source.Tolerance;
            target.ToneGeneratorLevel = source.ToneGeneratorLevel;
        }
    }
}
