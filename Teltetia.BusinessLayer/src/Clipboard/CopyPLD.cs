/*
 * Copies a PLD's centre frequency, location, nominal impedance, tolerance, configured flag and
 * level onto another PLD.
 */
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyPLD : CopyBaseEntity<PLD>
    {
        public override void Copy(PLD source, PLD target)
        {
            target.CentreFrequency = source.CentreFrequency;
            target.Location = source.Location;
            target.NominalImpedance = source.NominalImpedance;
            target.Tolerance = source.Tolerance;
            target.IsConfigured = source.IsConfigured;
            target.Level = source.Level;
        }
    }
}
