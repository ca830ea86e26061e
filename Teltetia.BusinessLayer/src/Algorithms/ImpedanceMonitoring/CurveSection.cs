/*
 * Holds one point of a curve as an integer Id, a frequency and an impedance, all settable after
 * construction; DataPointDetails.CutBandsOverCurveSections reads a list of these by frequency
 * index and compares each Id with a point's section.
 */
namespace Teltetia.BusinessLayer.Algorithms.ImpedanceMonitoring
{
    public class CurveSection
    {
        private int id;
        private float frequency;
        private float impedance;

        public CurveSection(int id, float frequency, float impedance)
        {
            this.id = id;
            this.frequency = frequency;
            this.impedance = impedance;
        }

        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        public float Frequency
        {
            get { return frequency; }
            set { frequency = value; }
        }

        public float Impedance
        {
            get { return impedance; }
            set { impedance = value; }
        }
    }
}
