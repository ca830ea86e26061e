using System.Collections.Generic;

namespace Teltetia.BusinessLayer.Algorithms.ImpedanceMonitoring
{
    internal class NegativeSlopeChange : DataPointDetails
    {
        /// <summary>
        /// Negative slope point determination
        /// </summary>
        /// <param name="centerFrequencyIndex">index of the point being considered as a center frequency for a band</param>
        /// <param name="tolerance">the amount of tolerance i.e. difference that we tolerate between the data to define a band</param>
        /// <param name="maxImpedance">maximum impendance in the whole data range which is considered</param>
        /// <param name="minImpedance">minimum impedance in the whole data range which is considered</param>
        public NegativeSlopeChange(int centerFrequencyIndex, float tolerance, Teltetia.Devices.ImpedanceMonitoringStimulusSource stimulusSource, List<ImpedancePoint> data, float maxImpedance, float minImpedance) :
            base(DataPointDetails.DataPointType.NegativeSlope, centerFrequencyIndex, stimulusSource, data, maxImpedance, minImpedance)
        {
            // Both sides falling: a point on a downward slope. The band edges are where the curve
            // reaches tolerance percent above or below the centre.
            if (this.RightGradient < 0 && this.LeftGradient < 0)
            {
                float toRight = float.NaN;
                for (int i = centerFrequencyIndex; i < data.Count; i++)
                {
                    // To the right the curve must fall by tolerance% of the centre value. For
                    // example centre 10 ohm at 20% needs a value <= 8.
                    if (data[centerFrequencyIndex].SmoothImpedance - data[i].SmoothImpedance >= ((data[centerFrequencyIndex].SmoothImpedance / 100) * tolerance))
                    {
                        toRight = data[i].Frequency - data[centerFrequencyIndex].Frequency;
                        break;
                    }
                }

                float toLeft = float.NaN;
                // Stops before index 0, so the first point can never mark the left edge. If no
                // edge is found the distance stays NaN for CalculateBandWidth.
                for (int i = centerFrequencyIndex; i > 0; i--)
                {
                    if (data[i].SmoothImpedance - data[centerFrequencyIndex].SmoothImpedance >= ((data[centerFrequencyIndex].SmoothImpedance / 100) * tolerance))
                    {
                        toLeft = data[centerFrequencyIndex].Frequency - data[i].Frequency;
                        break;
                    }
                }

                if (CalculateBandWidth(toLeft, toRight))
                {
                    //only if we have a right center frequency, bad frequencies will be filtered in next step
                    CalculateBandGradient(data);
                }
            }
        }
    }
}
