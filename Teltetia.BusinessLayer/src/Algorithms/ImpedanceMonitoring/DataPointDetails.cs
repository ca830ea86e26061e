/*
 * Measures a band of frequencies around one point of a smoothed impedance curve and rates it. The
 * main constructor records the centre frequency, the impedance range and the one-step slopes on
 * each side, leaving the band NaN. A subclass such as DropPoint then finds half-widths and calls
 * CalculateBandWidth, which sets width, validity and ratio. CurveSection must be set before
 * CutBandsOverCurveSections. That method and CutBandWith narrow the band and then recompute the
 * ratio and the band gradient, an angle in degrees measured against log frequency.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Teltetia.Devices;

namespace Teltetia.BusinessLayer.Algorithms.ImpedanceMonitoring
{
    public class DataPointDetails
    {
        #region Fields

        /// <summary>
        /// Slopes of SmoothImpedance per unit of frequency towards the next and previous data
        /// point; each stays NaN at the last or first index.
        /// </summary>
        private float rightGradient;
        private float leftGradient;
        /// <summary>
        /// Index of the centre in the constructor's ImpedancePoint list; later calls index their
        /// data and curve-section lists with this same value.
        /// </summary>
        protected int centreFrequencyIndex;
        protected float centreFrequency;
        /// <summary>
        /// Full width, centred on centreFrequency; NaN means no band, and both cutting methods then
        /// leave it unchanged.
        /// </summary>
        protected float bandWidth;
        private bool isValid;
        private float bandGradient;
        protected int curveSection;
        private DataPointType type;
        /// <summary>
        /// centreFrequency divided by bandWidth: centre 1000 with width 60 gives about 16.7.
        /// </summary>
        private float frequencyBandWidthRatio;
        private float maximumDelataImpedance;

        private ImpedanceMonitoringStimulusSource stimulusSource;

        #endregion

        #region Constructors

        public DataPointDetails(DataPointDetails other)
        {
            rightGradient = other.rightGradient;
            leftGradient = other.leftGradient;
            centreFrequencyIndex = other.centreFrequencyIndex;
            centreFrequency = other.centreFrequency;
            bandWidth = other.bandWidth;
            isValid = other.isValid;
            bandGradient = other.bandGradient;
            curveSection = other.curveSection;
            type = other.type;
            frequencyBandWidthRatio = other.frequencyBandWidthRatio;
            maximumDelataImpedance = other.maximumDelataImpedance;
            stimulusSource = other.stimulusSource;
        }

        /// <summary>
        /// Only the side gradients are computed here; width, ratio and band gradient stay NaN and
        /// isValid false until a subclass calls CalculateBandWidth.
        /// </summary>
        public DataPointDetails(DataPointType type, int centerFrequencyIndex, ImpedanceMonitoringStimulusSource stimulusSource, List<ImpedancePoint> data, float maximumImpedance, float minimumImpedance)
        {
            this.type = type;
            isValid = false;
            bandWidth = float.NaN;
            centreFrequencyIndex = centerFrequencyIndex;
            centreFrequency = data[centerFrequencyIndex].Frequency;
            rightGradient = float.NaN;
            leftGradient = float.NaN;
            bandGradient = float.NaN;
            frequencyBandWidthRatio = float.NaN;
            maximumDelataImpedance = maximumImpedance - minimumImpedance;
            this.stimulusSource = stimulusSource;
            CalculateGradients(data);
        }

        #endregion

        #region Data Point Properties

        public float RightGradient { get { return rightGradient; } }
        public float LeftGradient { get { return leftGradient; } }
        public int CentreFrequencyIndex { get { return centreFrequencyIndex; } }
        public float CentreFrequency { get { return centreFrequency; } }
        public float BandWidth { get { return bandWidth; } }

        public bool IsValid { get { return isValid; } }

        public float BandGradient { get { return bandGradient; } }

        public enum DataPointType
        {
            PositiveSlope,
            NegativeSlope,
            DropPoint
        };

        public int CurveSection
        {
            get { return curveSection; }
            set { curveSection = value; }
        }

        public float FrequencyBandWidthRatio
        {
            get { return frequencyBandWidthRatio; }
        }

        public DataPointType Type
        {
            get { return type; }
        }

        #endregion

        /// <summary>
        /// Narrows the band where a limit falls inside it on the wrong side of the centre: a
        /// maxFrequency between the left edge and the centre, or a minFrequency between the centre
        /// and the right edge, becomes a boundary 1 unit away. Centre 1000 and width 400 give edges
        /// 800 and 1200; maxFrequency 900 gives (1000 - 900 - 1) * 2 = 198. If both apply, the
        /// minFrequency result wins. A NaN width fails every comparison.
        /// </summary>
        public void CutBandWith(float minFrequency, float maxFrequency, List<ImpedancePoint> data)
        {
            bool cutLeftSite = false;

            float leftFrequency = centreFrequency - bandWidth / 2;
            float rightFrequency = centreFrequency + bandWidth / 2;

            if (leftFrequency < maxFrequency && maxFrequency < centreFrequency)
            {
                bandWidth = (centreFrequency - maxFrequency - 1) * 2;
                cutLeftSite = true;
            }

            if (rightFrequency > minFrequency && centreFrequency < minFrequency)
            {
                bandWidth = (minFrequency - centreFrequency - 1) * 2;
                cutLeftSite = true;
            }

            if (cutLeftSite)
            {
                // A limit within 1 unit of the centre leaves no room, so the band is dropped and
                // the point made invalid.
                if (bandWidth <= 0)
                {
                    isValid = false;
                    bandWidth = float.NaN;
                    frequencyBandWidthRatio = float.NaN;
                    bandGradient = float.NaN;
                }
                else
                {
                    frequencyBandWidthRatio = centreFrequency / bandWidth;
                    CalculateBandGradient(data);
                }
            }
        }

        /// <summary>
        /// Keeps each band edge inside this point's own section. When the entry at an edge index
        /// belongs to another section, the scan moves toward the centre to the first own-section
        /// entry and uses twice its distance from the centre as the width, if that is smaller.
        /// Returns true when either side shrank the band.
        /// </summary>
        public virtual bool CutBandsOverCurveSections(List<CurveSection> curveSections, List<ImpedancePoint> data, ImpedanceFrequencyAlgorithm algorithm)
        {
            bool isCut = false;

            if (!float.IsNaN(bandWidth))
            {
                int cutLeftSite = algorithm.GetIndexOfFrequency(centreFrequencyIndex, centreFrequency - bandWidth / 2);
                int cutRightSite = algorithm.GetIndexOfFrequency(centreFrequencyIndex, centreFrequency + bandWidth / 2);

                if (curveSections[cutLeftSite].Id != curveSection)
                {
                    // Only the first own-section entry counts. Example: centre 1000 at index 10,
                    // entry 9 in the same section at 950 gives 100, replacing a width of 300.
                    for (int i = cutLeftSite; i < centreFrequencyIndex; i++)
                    {
                        if (curveSections[i].Id == curveSection)
                        {
                            cutLeftSite = i;
                            float newBandWidth = 0;

                            newBandWidth = (CentreFrequency - algorithm.FrequencyList[cutLeftSite]) * 2;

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
                // The right edge is compared against the width the left side may already have
                // reduced.
                if (curveSections[cutRightSite].Id != curveSection)
                {
                    for (int i = cutRightSite; i > centreFrequencyIndex; i--)
                    {
                        if (curveSections[i].Id == curveSection)
                        {
                            cutRightSite = i;
                            float newBandWidth = 0;

                            newBandWidth = (algorithm.FrequencyList[cutRightSite] - CentreFrequency) * 2;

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

                if (isCut)
                {
                    frequencyBandWidthRatio = centreFrequency / bandWidth;
                    CalculateBandGradient(data);
                }
            }
            return isCut;
        }

        public override string ToString()
        {
            string infoString = type.ToString();

            infoString += ": IDX: " + centreFrequencyIndex.ToString() +
                "\t, Centre Frequency: " + centreFrequency.ToString() +
                "\t, Band Width: " + bandWidth.ToString();

            if (type != DataPointType.DropPoint)
            {
                infoString += "\t, Gradient: " + bandGradient.ToString();
            }

            infoString += "\t, Curve Section: " + curveSection.ToString();
            infoString += "\t, Frequency Band Width Ratio: " + frequencyBandWidthRatio.ToString();
            return infoString;
        }

        #region Calculations

        /// <summary>
        /// Both slopes use SmoothImpedance, not Impedance.
        /// </summary>
        protected void CalculateGradients(List<ImpedancePoint> data)
        {
            float y, x;

            if (CentreFrequencyIndex < data.Count - 1)
            {
                y = data[CentreFrequencyIndex + 1].SmoothImpedance - data[CentreFrequencyIndex].SmoothImpedance;
                x = data[CentreFrequencyIndex + 1].Frequency - data[CentreFrequencyIndex].Frequency;
                rightGradient = y / x;
            }

            if (CentreFrequencyIndex > 0)
            {
                y = data[CentreFrequencyIndex].SmoothImpedance - data[CentreFrequencyIndex - 1].SmoothImpedance;
                x = data[CentreFrequencyIndex].Frequency - data[CentreFrequencyIndex - 1].Frequency;
                leftGradient = y / x;
            }
        }

        /// <summary>
        /// Takes the smaller half-width, or whichever is not NaN, and doubles it: left 30 and right
        /// 50 give 60, right NaN and left 30 also 60, both NaN leave the point invalid.
        /// </summary>
        protected bool CalculateBandWidth(float leftBand, float rightBand)
        {
            bandWidth = rightBand;

            if (float.IsNaN(bandWidth))
            {
                bandWidth = leftBand;
            }


            if (!float.IsNaN(bandWidth) && !float.IsNaN(leftBand) && bandWidth > leftBand)
            {
                bandWidth = leftBand;
            }

            bandWidth = 2 * bandWidth;

            isValid = !float.IsNaN(bandWidth);

            if (isValid)
            {
                frequencyBandWidthRatio = centreFrequency / bandWidth;
            }

            return IsValid;
        }

        /// <summary>
        /// Angle of the band: the impedance change across it, scaled by 2 over the impedance range
        /// so the full range spans 2, divided by the decades it covers, passed through atan and
        /// given in degrees.
        /// </summary>
        protected void CalculateBandGradient(List<ImpedancePoint> data)
        {
            if (!float.IsNaN(bandWidth))
            {
                float y, x;
                float halfWidth = bandWidth / 2;
                int rightData = centreFrequencyIndex;
                int leftData = centreFrequencyIndex;

                float leftFrequency = centreFrequency - halfWidth;
                // Moves down to the first point at or below the left edge, stopping at index 0, so
                // rightData ends on the lower-frequency point.
                for (; rightData > 0; rightData--)
                {
                    if (data[rightData].Frequency <= leftFrequency)
                    {
                        break;
                    }
                }
                float rightFrequency = CentreFrequency + halfWidth;
                // Moves up to the first point at or above the right edge, stopping at the last
                // index.
                for (; leftData < data.Count() - 1; leftData++)
                {
                    if (data[leftData].Frequency >= rightFrequency)
                    {
                        break;
                    }
                }

                // Points at 900 and 1100 give about 0.087 decades; the same point on both sides
                // gives 0 and a NaN gradient.
                y = (float)(Math.Log10(data[leftData].Frequency) - Math.Log10(data[rightData].Frequency));

                if (y > 0 && maximumDelataImpedance > 0)
                {
                    float ohmFactor = 2 / maximumDelataImpedance;
                    // Impedances 40 and 60 with range 100 give x = 0.4; 0.4 / 0.087 is about 4.6,
                    // which atan turns into about 77.7 degrees.
                    x = (data[leftData].SmoothImpedance - data[rightData].SmoothImpedance) * ohmFactor;

                    bandGradient = x / y;

                    if (bandGradient != 0)
                    {
                        bandGradient = (float)Math.Atan(bandGradient) * 180 / (float)Math.PI;

                        // A sloped point whose angle has the opposite sign to its type becomes
                        // invalid; drop points keep either sign.
                        if (type == DataPointType.NegativeSlope && bandGradient > 0)
                        {
                            bandGradient = float.NaN;
                            isValid = false;
                        }
                        else if (type == DataPointType.PositiveSlope && bandGradient < 0)
                        {
                            bandGradient = float.NaN;
                            isValid = false;
                        }
                    }
                }
                else
                {
                    bandGradient = float.NaN;
                }
            }
            else
            {
                bandGradient = float.NaN;
            }
        }
    }
    #endregion
}
