/*
 * Holds one frequency together with four impedance values: overall, pink-noise, smoothed
 * pink-noise and tone-generator. The static SmoothDataPoints fills the smoothed pink-noise value
 * across a whole list by handing the raw pink-noise values to ImpedanceMonitoringAlgorithm and
 * writing the results back by position. SetDataPoint overwrites one point's values with another's
 * in place.
 */
using System.Collections.Generic;
using Teltetia.BusinessLayer.Algorithms.ImpedanceMonitoring;
using Teltetia.BusinessLayer;

namespace Teltetia.Gui.Controls
{
    public class ImpedanceChartDataPoint
    {
        private float impedance;
        private float frequency;
        private float pinkNoiseTestImpedance;
        private float pinkNoiseTestSmoothImpedance;
        private float toneGeneratorTestImpedance;

        /// <summary>
        /// Smooths the PinkNoiseTestImpedance values and writes the results into
        /// PinkNoiseTestSmoothImpedance in list order.
        /// </summary>
        public static void SmoothDataPoints(List<ImpedanceChartDataPoint> dataList)
        {
            // Gathers the raw pink-noise values in list order, so index k of the smoothed result
            // maps back to dataList[k]; Impedance and ToneGeneratorTestImpedance are neither read
            // nor changed.
            List<float> unsmoothedImpedances = new List<float>();
            for (int k = 0; k < dataList.Count; k++)
            {
                unsmoothedImpedances.Add(dataList[k].PinkNoiseTestImpedance);
            }

            List<float> smoothImpedances = ImpedanceMonitoringAlgorithm.SmoothDataPoints(unsmoothedImpedances);
            // Loops over the smoothed count rather than dataList.Count, so if fewer values come
            // back, the trailing points keep their previous smoothed value.
            for (int k = 0; k < smoothImpedances.Count; k++)
            {
                dataList[k].PinkNoiseTestSmoothImpedance = smoothImpedances[k];
            }
        }

        /// <summary>
        /// Takes frequency first, ahead of the impedance values, so the argument order differs from
        /// the order the fields are declared in.
        /// </summary>
        public ImpedanceChartDataPoint(float frequency, float impedance, float pinkNoiseTestImpedance, float pinkNoiseTestSmoothImpedance, float toneGeneratorTestImpedance)
        {
            this.frequency = frequency;
            this.impedance = impedance;
            this.pinkNoiseTestImpedance = pinkNoiseTestImpedance;
            this.pinkNoiseTestSmoothImpedance = pinkNoiseTestSmoothImpedance;
            this.toneGeneratorTestImpedance = toneGeneratorTestImpedance;
        }

        public float Impedance
        {
            get { return impedance; }
            set { impedance = value; }
        }

        public float PinkNoiseTestImpedance
        {
            get { return pinkNoiseTestImpedance; }
            set { pinkNoiseTestImpedance = value; }
        }

        public float PinkNoiseTestSmoothImpedance
        {
            get { return pinkNoiseTestSmoothImpedance; }
            set { pinkNoiseTestSmoothImpedance = value; }
        }

        public float ToneGeneratorTestImpedance
        {
            get { return toneGeneratorTestImpedance; }
            set { toneGeneratorTestImpedance = value; }
        }

        public float Frequency
        {
            get { return frequency; }
            set { frequency = value; }
        }

        /// <summary>
        /// Copies all five values into this instance rather than replacing it, so any code already
        /// holding a reference to this point sees the new values.
        /// </summary>
        public void SetDataPoint(ImpedanceChartDataPoint other)
        {
            frequency = other.frequency;
            impedance = other.impedance;
            pinkNoiseTestImpedance = other.pinkNoiseTestImpedance;
            pinkNoiseTestSmoothImpedance = other.pinkNoiseTestSmoothImpedance;
            toneGeneratorTestImpedance = other.toneGeneratorTestImpedance;
        }
    }
}
