/*
 * Immutable sample of the curve: raw impedance, smoothed impedance and frequency. DataPointDetails
 * and DropPoint compute slopes, bands and gradients from SmoothImpedance and Frequency.
 */
namespace Teltetia.BusinessLayer.Algorithms.ImpedanceMonitoring
{
    public class ImpedancePoint
    {
        private float impedance;
        private float smoothImpedance;
        private float frequency;

        public ImpedancePoint(float impedance, float smoothImpedance, float frequency)
        {
            this.frequency = frequency;
            this.impedance = impedance;
            this.smoothImpedance = smoothImpedance;
        }

        public float Impedance { get { return impedance; } }
        public float SmoothImpedance { get { return smoothImpedance; } }
        public float Frequency { get { return frequency; } }
    }

}
