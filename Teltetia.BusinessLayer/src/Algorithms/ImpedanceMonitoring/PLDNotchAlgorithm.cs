using System;
using System.Collections.Generic;
using System.Linq;
using Teltetia.Core;
using Teltetia.Devices;

namespace Teltetia.BusinessLayer.Algorithms.ImpedanceMonitoring
{
    /// <summary>
    /// Determines the frequency of a Notch in a list of points for ELD2.
    /// </summary>
    public class PLDNotchAlgorithm : ImpedanceFrequencyAlgorithm
    {
        #region Constructor

        /// <summary>
        /// Constructor for ELD2
        /// </summary>
        /// <param name="device"></param>
        /// <param name="bandCount">two side band OR just one sided band</param>
        /// <param name="writeLog">flag to write log</param>
        public PLDNotchAlgorithm(HardwareDevice device, int bandCount, int channel, bool writeLog)
            : base(device, channel, writeLog)
        {
        }

        #endregion Constructor

        #region public static methods

        /// <summary>
        /// Smooth the data points specifically for the PLD 2.
        /// discover the lowest impedance value and hope that it is a Notch Point
        /// </summary>
        /// <param name="dataList">the list of Impedance or Frequency floats to smooth</param>
        /// <returns>The smoothed data points in a new List<float></returns>
        public static List<float> SmoothDataPoints(List<float> dataList)
        {
            //Pass over the impedance lists a couple of times, each time overwritting an element
            //with the average of the three that surround it, which results in a smoother set of data points.
            //Go through the valid points in the array to find the one with the lowest impedance same as PLD1
            //that will be our WTB
            //Find the Lowest Impedance and hope that it is a notch!
            int lowImpedancePoint = 0;
            // Finds the first occurrence of the lowest raw value. A minimum at index 0 or at the
            // last index is not held fixed by the smoothing, since the end elements are never
            // changed anyway.
            float lowImpedance = dataList[0];
            for (int i = 0; i < dataList.Count; i++)
            {

                if (lowImpedance > dataList[i])
                {
                    lowImpedance = dataList[i];
                    lowImpedancePoint = i;
                }
            }
            // Written to the console whether or not logging is on.
            Console.WriteLine("PLD Notch lowest point {0} Ohm at index {1}", lowImpedance, lowImpedancePoint);

            return SmoothDataPoints(dataList, lowImpedancePoint);
        }

        #endregion Public static methods

        #region Public methodes

        public override string LogFilePostFix
        {
            get
            {
                return "_PLDCalibration";
            }
        }

        public override float[] FrequencyList
        {
            get
            {
                return Teltetia.Devices.ELDDefaultAndLimits.GetFrequencyList(device.DeviceType);
            }
        }

        #endregion Constructor

        #region Helper methods

        /// <summary>
        /// Finds the drop point with the most balanced band as the notch.
        /// </summary>
        /// <param name="centreFrequency">the center frequency found</param>
        /// <param name="lowestImpedance">the lowest impedance</param>
        /// <returns>true if found a valid center frequency, false otherwise.</returns>
        public bool FindNotch(Teltetia.Devices.DeviceType deviceType, out float centreFrequency, out float lowestImpedance)
        {
            // These start values are overwritten straight away by ReadSettings.
            centreFrequency = 0;
            float pldTolerance = 20;
            float pldBandWidthSideRatio = 1;
            float pldMaxImpedance = ELDDefaultAndLimits.GetMaxPldImpedance(deviceType, Project.Universe.ProjectInfo.SupportAdditionalImpedanceRangeOnChannelsMonitoredByPLD2);
            float pldMinCentreFrequency = ELDDefaultAndLimits.GetMinPldCentreFrequency(deviceType);
            float pldMaxCentreFrequency = ELDDefaultAndLimits.GetMaxPldCentreFrequency(deviceType); 

            ReadSettings(deviceType, out pldTolerance, out pldBandWidthSideRatio, out pldMaxImpedance, out pldMinCentreFrequency, out pldMaxCentreFrequency);
            if (WriteLog == true)
            {
                // WriteHeader deletes any existing log file before writing, so it has to run
                // before any other log output in this run.
                WriteHeader(pldTolerance, pldBandWidthSideRatio, pldMaxImpedance, pldMinCentreFrequency, pldMaxCentreFrequency);

                WriteDataSourceValues();
            }

            // Runs from the first index at or above the ELD start frequency. resultDataPoints is
            // used below without the section-overlap filtering from Execute.
            lowestImpedance = Execute(pldTolerance, Teltetia.Devices.ImpedanceMonitoringStimulusSource.ProgramAudio);

            //cleaned-up band results
            if (this.resultDataPoints.Count > 0)
            {
                //use the general purpose cleaned-up results from the algorithm to seperate out the drop points which only should be possible PLD choice
                List<DropPoint> dropPointsAvailable = new List<DropPoint>();
                foreach (DataPointDetails dataPointDetail in resultDataPoints)
                {
                    if (dataPointDetail.Type == DataPointDetails.DataPointType.DropPoint)
                    {
                        // Type DropPoint is taken to mean the object is a DropPoint. If it were
                        // not, the "as" cast would add null and the loop below would throw.
                        dropPointsAvailable.Add(dataPointDetail as DropPoint);
                    }
                }

                if (dropPointsAvailable.Count > 0)
                {
                    DropPoint PLDDropPoint = null;

                    float mostBalanced = pldBandWidthSideRatio;

                    foreach(DropPoint pldCandidateDropPoint in dropPointsAvailable)
                    {
                        // Both bands must be non-zero, so the ratio below never divides by zero.
                        if( dataSource[pldCandidateDropPoint.CentreFrequencyIndex].SmoothImpedance <= pldMaxImpedance
                            && pldCandidateDropPoint.CentreFrequency >= pldMinCentreFrequency 
                            && pldCandidateDropPoint.CentreFrequency <= pldMaxCentreFrequency
                            && pldCandidateDropPoint.RightBand != 0
                            && pldCandidateDropPoint.LeftBand != 0)
                        {
                            float currentBalance;
                            // The smaller side over the larger gives a balance in 0..1, where 1
                            // means symmetric. For example bands 40 and 50 give 0.8.
                            if (pldCandidateDropPoint.LeftBand > pldCandidateDropPoint.RightBand)
                            {
                                currentBalance = pldCandidateDropPoint.RightBand / pldCandidateDropPoint.LeftBand;
                            }
                            else
                            {
                                currentBalance = pldCandidateDropPoint.LeftBand / pldCandidateDropPoint.RightBand;
                            }

                            // Keeps the candidate closest to the ratio, so the first of several
                            // equally balanced candidates wins. With ratio 1, a balance of 0 is
                            // never better than the start value.
                            if (mostBalanced > (pldBandWidthSideRatio - currentBalance))
                            {
                                mostBalanced = (pldBandWidthSideRatio - currentBalance);

                                if(mostBalanced <= pldBandWidthSideRatio)
                                {
                                    PLDDropPoint = pldCandidateDropPoint;
                                }
                            }
                        }
                    }
                    

                    if (PLDDropPoint != null)
                    {
                        centreFrequency = PLDDropPoint.CentreFrequency;

                        if (WriteLog == true)
                        {
                            List<DataPointDetails> results = new List<DataPointDetails>();
                            results.Add(PLDDropPoint);
                            WritePoints("PLD found Drop Point", results);
                        }
                        return true;
                    }
                }
            }

            return false;
        }


        /// <summary>
        /// Writes DataSource index and current and frequency values to the log file
        /// </summary>
        private void WriteDataSourceValues()
        {
            using (System.IO.StreamWriter writer = new System.IO.StreamWriter(GetLogFilePath(), true))
            {
                writer.WriteLine("=========== FW IM Values ==============");
                for (int i = 0; i < dataSource.Count; i++)
                {
                    writer.WriteLine("IDX: {0} , Impedance {1}, Frequency {2}", i, this.dataSource[i].Impedance, this.dataSource[i].Frequency);
                }
                writer.WriteLine("===============================================");
            }
        }

        public float Execute(float tolerance, Teltetia.Devices.ImpedanceMonitoringStimulusSource stimulusSource)
        {
            // The start frequency comes from ELDDefaultAndLimits, which may differ from the filter
            // limit used inside the base Execute.
            int startIndex = GetIndexOfFrequency(0, ELDDefaultAndLimits.GetStartFrequency(device.DeviceType));
            return Execute(tolerance, stimulusSource, startIndex);
        }


        /// <summary>
        /// The pldMaxImpedance argument is ignored. ReadSettings replaces it with the device limit
        /// before the comparison.
        /// </summary>
        public bool CalculateNominal(Teltetia.Devices.DeviceType deviceType, bool lowImpedance, float centreFrequency, float bandWidth, float pldMaxImpedance, out float nominalImpedance)
        {
            int centerIndex = GetIndexOfFrequency(0, centreFrequency);
            // The band edges are searched from the centre outward, and each is clamped to the data
            // range.
            int startIndex =  GetIndexOfFrequency(centerIndex, centreFrequency - (bandWidth / 2));
            int stopIndex = GetIndexOfFrequency(centerIndex, centreFrequency + (bandWidth / 2));
            float nominal;     
            float tolerance;

            CalculateNominalAndToleranceForDevice(lowImpedance, centerIndex, startIndex, stopIndex, out nominal, out tolerance);
            nominalImpedance = nominal;

            float pldTolerance = 20;
            float pldBandWidthSideRatio = 1;
            float pldMinCentreFrequency = ELDDefaultAndLimits.GetMinPldCentreFrequency(deviceType);
            float pldMaxCentreFrequency = ELDDefaultAndLimits.GetMaxPldCentreFrequency(deviceType); 
            ReadSettings(deviceType, out pldTolerance, out pldBandWidthSideRatio, out pldMaxImpedance, out pldMinCentreFrequency, out pldMaxCentreFrequency);

            // Passes when the nominal does not exceed the device maximum for PLD impedance.
            return pldMaxImpedance >= nominalImpedance;
        }

        private void WriteHeader(float pldTolerance, float pldBandWidthSideRation, float pldMaxImpedance, float pldMinCentreFrequency, float pldMaxCentreFrequency)
        {
            //first check to see if file is there and delate it.
            if (System.IO.File.Exists(GetLogFilePath()))
            {
                // If the delete fails the message is printed only, and the writer below overwrites
                // the file anyway.
                try
                {
                    System.IO.File.Delete(GetLogFilePath());
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                }
            }

            //use the file given, or use a default one with an appropriate postfix in the correct location.
            using (System.IO.StreamWriter writer = new System.IO.StreamWriter(GetLogFilePath()))
            {
                writer.WriteLine("=========== Settings ==============");
                writer.WriteLine("PLDTolerance: {0}", pldTolerance);
                writer.WriteLine("PLDBandWidthSideRatio: {0}", pldBandWidthSideRation);
                writer.WriteLine("PLDMaxImpedance: {0}", pldMaxImpedance);
                writer.WriteLine("PLDMinCentreFrequency: {0}", pldMinCentreFrequency);
                writer.WriteLine("PLDMaxCentreFrequency: {0}", pldMaxCentreFrequency);
                writer.WriteLine("===================================");
            }
        }

        /// <summary>
        /// Fixed values: tolerance 20 percent and ratio 1. The limits come from the device type and
        /// the project setting for the extra PLD2 impedance range.
        /// </summary>
        private void ReadSettings(Teltetia.Devices.DeviceType deviceType, out float pldTolerance, out float pldBandWidthRation, out float pldMaxImpedance, out float pldMinCentreFrequency, out float pldMaxCentreFrequency)
        {
            pldTolerance = 20;
            pldBandWidthRation = 1;

            pldMaxImpedance = ELDDefaultAndLimits.GetMaxPldImpedance(deviceType, Project.Universe.ProjectInfo.SupportAdditionalImpedanceRangeOnChannelsMonitoredByPLD2);
            pldMinCentreFrequency = ELDDefaultAndLimits.GetMinPldCentreFrequency(deviceType);
            pldMaxCentreFrequency = ELDDefaultAndLimits.GetMaxPldCentreFrequency(deviceType);
        }

        #endregion Helper methods
    }
}
