using System.Collections.Generic;

namespace Teltetia.BusinessLayer.Algorithms.ImpedanceMonitoring
{
    internal class PositiveSlopeChange : DataPointDetails
    {
        /// <summary>
        /// Positive slope point determination
        /// </summary>
        /// <param name="centerFrequencyIndex">index of the point being considered as a center frequency for a band</param>
        /// <param name="tolerance">the amount of tolerance i.e. difference that we tolerate between the data to define a band</param>
        /// <param name="maxImpedance">maximum impendance in the whole data range which is considered</param>
        /// <param name="minImpedance">minimum impedance in the whole data range which is considered</param>
        public PositiveSlopeChange(int centerFrequencyIndex, float tolerance, Teltetia.Devices.ImpedanceMonitoringStimulusSource stimulusSource, List<ImpedancePoint> data, float maxImpedance, float minImpedance) :
            base(DataPointDetails.DataPointType.PositiveSlope, centerFrequencyIndex, stimulusSource, data, maxImpedance, minImpedance)
        {
            // Both sides rising: a point on an upward slope. The band is the distance to where the
            // curve has moved by tolerance percent of the centre value.
            if (this.RightGradient > 0 && this.LeftGradient > 0)
            {
                float toRight = float.NaN;
                for (int i = centerFrequencyIndex; i < data.Count; i++)
                {
                    // To the right the curve must rise by tolerance% of the centre value. For
                    // example centre 10 ohm at 20% needs a value >= 12.
                    if (data[i].SmoothImpedance - data[centerFrequencyIndex].SmoothImpedance >= ((data[centerFrequencyIndex].SmoothImpedance / 100) * tolerance))
                    {
                        toRight = data[i].Frequency - data[centerFrequencyIndex].Frequency;
                        break;
                    }
                }

                float toLeft = float.NaN;
                // Stops before index 0, so the first point is never a left edge. If no edge is
                // found the distance stays NaN.
                for (int i = centerFrequencyIndex; i > 0; i--)
                {
                    if (data[centerFrequencyIndex].SmoothImpedance - data[i].SmoothImpedance >= ((data[centerFrequencyIndex].SmoothImpedance / 100) * tolerance))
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
