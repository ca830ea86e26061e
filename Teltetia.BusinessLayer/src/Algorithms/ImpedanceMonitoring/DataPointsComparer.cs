/*
 * Orders data points purely by centre frequency or by a chain of keys. For every other sort type,
 * two points of the same sloped type are first ordered by how far their band gradient lies from
 * the base gradient for that slope, nearer first. Only when those distances are equal, or for drop
 * points and mixed types, does the sort type decide: by curve section, by type priority, and
 * finally by FrequencyBandWidthRatio, smallest first.
 */
using System;
using System.Collections.Generic;

namespace Teltetia.BusinessLayer.Algorithms.ImpedanceMonitoring
{
    class DataPointsComparer : IComparer<DataPointDetails>
    {
        public enum SortType
        {
            Gradient_FrequencyToBandWidthRatio,
            Section_Gradient_FrequencyToBandWidthRatio,
            CentreFrequency,
            Gradient_FrequencyToBandWidthRatioPriorPositiveSlope,
            Gradient_FrequencyToBandWidthRatioPriorNegativeSlope
        }

        SortType sortType;

        public DataPointsComparer(SortType sortType)
        {
            this.sortType = sortType;
        }

        public int Compare(DataPointDetails x, DataPointDetails y)
        {
            if (sortType == SortType.CentreFrequency)
            {
                return x.CentreFrequency.CompareTo(y.CentreFrequency);
            }

            if (x.Type == y.Type)
            {
                if (x.Type == DataPointDetails.DataPointType.PositiveSlope || x.Type == DataPointDetails.DataPointType.NegativeSlope)
                {
                    // Distance is absolute, so a point 5 degrees below the base sorts before one 7
                    // degrees above it.
                    float xGradient = x.BandGradient - ImpedanceMonitoringAlgorithm.BaseGradientPositiveSlope;
                    float yGradient = y.BandGradient - ImpedanceMonitoringAlgorithm.BaseGradientPositiveSlope;

                    if (x.Type == DataPointDetails.DataPointType.NegativeSlope)
                    {
                        xGradient = x.BandGradient - ImpedanceMonitoringAlgorithm.BaseGradientNegativeSlope;
                        yGradient = y.BandGradient - ImpedanceMonitoringAlgorithm.BaseGradientNegativeSlope;
                    }

                    if (xGradient < 0)
                    {
                        xGradient *= (-1);
                    }

                    if (yGradient < 0)
                    {
                        yGradient *= (-1);
                    }

                    if (xGradient != yGradient)
                    {
                        return xGradient.CompareTo(yGradient);
                    }
                }
            }

            switch (sortType)
            {
                case SortType.Gradient_FrequencyToBandWidthRatio:
                    // A smaller ratio, meaning a wider band relative to its frequency, comes
                    // first.
                    return x.FrequencyBandWidthRatio.CompareTo(y.FrequencyBandWidthRatio);

                // Section order therefore only applies after equal gradient distances, or to drop
                // points and mixed types.
                case SortType.Section_Gradient_FrequencyToBandWidthRatio:
                    if (x.CurveSection != y.CurveSection)
                    {
                        return x.CurveSection.CompareTo(y.CurveSection);
                    }
                    return x.FrequencyBandWidthRatio.CompareTo(y.FrequencyBandWidthRatio);


                // Mixed types rank drop points first, then negative slopes, then positive slopes,
                // whichever argument holds which type.
                case SortType.Gradient_FrequencyToBandWidthRatioPriorNegativeSlope:
                    if (x.Type != y.Type)
                    {
                        switch (x.Type)
                        {
                            case DataPointDetails.DataPointType.DropPoint:
                                return -1;
                            case DataPointDetails.DataPointType.NegativeSlope:
                                if (y.Type == DataPointDetails.DataPointType.PositiveSlope)
                                {
                                    return -1;
                                }
                                else
                                {
                                    return 1;
                                }
                            case DataPointDetails.DataPointType.PositiveSlope:
                                return 1;
                        }
                    }
                    return x.FrequencyBandWidthRatio.CompareTo(y.FrequencyBandWidthRatio);

                // Same as above with slope priorities swapped: drop points, then positive, then
                // negative slopes.
                case SortType.Gradient_FrequencyToBandWidthRatioPriorPositiveSlope:
                    if (x.Type != y.Type)
                    {
                        switch (x.Type)
                        {
                            case DataPointDetails.DataPointType.DropPoint:
                                return -1;
                            case DataPointDetails.DataPointType.PositiveSlope:
                                if (y.Type == DataPointDetails.DataPointType.NegativeSlope)
                                {
                                    return -1;
                                }
                                else
                                {
                                    return 1;
                                }
                            case DataPointDetails.DataPointType.NegativeSlope:
                                return 1;
                        }
                    }
                    return x.FrequencyBandWidthRatio.CompareTo(y.FrequencyBandWidthRatio);
            }
            // Reached only for a value outside the listed sort types, treating the pair as equal.
            return 0;
        }
    }

}
