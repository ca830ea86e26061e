/*
 * Builds a data point at a local minimum of the smoothed impedance and sizes its band by how far
 * the curve climbs on each side. A band is only searched for when the slope rises to the right and
 * falls to the left; otherwise the NaN band and invalid state set by the base constructor remain.
 * Its cutting override keeps the left edge in the point's own section but lets the right edge
 * reach into the next section.
 */
using System.Collections.Generic;
using Teltetia.Devices;

namespace Teltetia.BusinessLayer.Algorithms.ImpedanceMonitoring
{
    class DropPoint : DataPointDetails
    {
        private float rightBand;
        private float leftBand;

        public DropPoint(int centerFrequencyIndex, float tolerance, ImpedanceMonitoringStimulusSource stimulusSource, List<ImpedancePoint> data, float maxImpedance, float minImpedance)
            : base(DataPointType.DropPoint, centerFrequencyIndex, stimulusSource, data, maxImpedance, minImpedance)
        {
            if (RightGradient > 0 && LeftGradient < 0)
            {
                rightBand = float.NaN;

                for (int i = centerFrequencyIndex; i < data.Count; i++)
                {
                    // Threshold is tolerance percent of the centre impedance: centre 8 and
                    // tolerance 25 give 2, so the first point at 10 or more ends the search. The
                    // scan starts at the centre, so tolerance 0 gives a half-width of 0.
                    if (data[i].SmoothImpedance - data[centerFrequencyIndex].SmoothImpedance >= data[centerFrequencyIndex].SmoothImpedance / 100 * tolerance)
                    {
                        rightBand = data[i].Frequency - data[centerFrequencyIndex].Frequency;
                        break;
                    }
                }

                leftBand = float.NaN;

                // The loop stops before index 0, so the first data point is never tested and
                // leftBand can stay NaN.
                for (int i = centerFrequencyIndex; i > 0; i--)
                {
                    if (data[i].SmoothImpedance - data[centerFrequencyIndex].SmoothImpedance >= data[centerFrequencyIndex].SmoothImpedance / 100 * tolerance)
                    {
                        leftBand = data[centerFrequencyIndex].Frequency - data[i].Frequency;
                        break;
                    }
                }

                // Sets bandWidth to twice the smaller distance found, or twice the only one.
                CalculateBandWidth(leftBand, rightBand);
            }
        }

        public override bool CutBandsOverCurveSections(List<CurveSection> curveSections, List<ImpedancePoint> data, ImpedanceFrequencyAlgorithm algorithm)
        {
            bool isCut = false;

            if (!float.IsNaN(BandWidth))
            {
                int cutLeftSite = algorithm.GetIndexOfFrequency(centreFrequencyIndex, centreFrequency - bandWidth / 2);
                int cutRightSite = algorithm.GetIndexOfFrequency(centreFrequencyIndex, centreFrequency + bandWidth / 2);

                // Works as in the base class, but the new half-width is stored in rightBand.
                if (curveSections[cutLeftSite].Id != curveSection)
                {
                    for (int i = cutLeftSite; i < centreFrequencyIndex; i++)
                    {
                        if (curveSections[i].Id == curveSection)
                        {
                            cutLeftSite = i;
                            rightBand = CentreFrequency - algorithm.FrequencyList[cutLeftSite];
                            float newBandWidth = rightBand * 2;

                            if (bandWidth > newBandWidth)
                            {
                                bandWidth = newBandWidth;
                                isCut = true;
                                break;
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
                }
                // Tested against section curveSection + 1; an edge beyond it is pulled back to
                // that section's highest-index entry below the edge.
                if (curveSections[cutRightSite].Id != curveSection + 1)
                {
                    for (int i = cutRightSite; i > centreFrequencyIndex; i--)
                    {
                        if (curveSections[i].Id == curveSection + 1)
                        {
                            cutRightSite = i;
                            leftBand = algorithm.FrequencyList[cutRightSite] - CentreFrequency;
                            float newBandWidth = leftBand * 2;

                            if (bandWidth > newBandWidth)
                            {
                                bandWidth = newBandWidth;
                                isCut = true;
                                break;
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
                }

                // Only the band gradient is recomputed, and the drop-point type skips its sign
                // checks.
                if (isCut)
                {
                    CalculateBandGradient(data);
                }

            }
            return isCut;
        }

        public float RightBand { get { return rightBand; } }
        public float LeftBand { get { return leftBand; } }
    }
}
