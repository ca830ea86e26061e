using System;
using System.Collections.Generic;
using System.Linq;
using Teltetia.Core;
using Teltetia.Devices;

namespace Teltetia.BusinessLayer.Algorithms.ImpedanceMonitoring
{
    /// <summary>
    /// Base for the per-device impedance analyses. Fill the data with AddData, then call Execute. A
    /// subclass supplies the log file postfix and the frequency list.
    /// </summary>
    public abstract class ImpedanceFrequencyAlgorithm
    {
        #region Members

        protected HardwareDevice device;
        protected bool writeLog;

        /// <summary>
        /// Kept in the order it was added. The index lookups and the section walk assume the
        /// frequencies rise with the index.
        /// </summary>
        protected List<ImpedancePoint> dataSource;      //the incomming data!
        protected List<DataPointDetails> resultDataPoints;
        protected List<DataPointDetails> bands;
        protected List<CurveSection> curveSections;

        protected string logFile;
        protected int channel;

        #endregion Members

        public abstract string LogFilePostFix
        {
            get;
        }

        public abstract float[] FrequencyList
        {
            get;
        }

        #region Constructor

        /// <summary>
        /// The lists start empty. Execute reads dataSource[0] and dataSource[startIndex], so data
        /// has to be added before it runs.
        /// </summary>
        public ImpedanceFrequencyAlgorithm(HardwareDevice device, int channel, bool writeLog)
        {
            this.device = device;
            dataSource = new List<ImpedancePoint>();
            resultDataPoints = new List<DataPointDetails>();
            curveSections = new List<CurveSection>();
            bands = new List<DataPointDetails>();
            logFile = string.Empty;
            this.channel = channel;
            this.writeLog = writeLog;
        }

        #endregion Constructor

        #region Public static methods

        /// <summary>
        /// Pass over the impedance lists a couple of times, each time overwritting an element
        /// with the average of the three that surround it, which results in a smoother set of data points.
        /// </summary>
        /// <param name="dataList">the list of Impedance or Frequency floats to smooth</param>
        /// <param name="dropPointIndex">the idx of the peak/drop point which needs to be isolated for the PLD calibration</param>
        /// <returns>The smoothed data points in a new List<float></returns>
        public static List<float> SmoothDataPoints(List<float> dataList, int dropPointIndex)
        {
            //Pass over the impedance lists a couple of times, each time overwritting an element
            //with the average of the three that surround it, which results in a smoother set of data points.

            List<float> calculatedList = new List<float>();

            // The work is done on a copy, so the caller's list is never changed.
            calculatedList.AddRange(dataList);
            // This sweep works in place, so each average already uses the new left neighbour. The
            // first and last elements are never changed.
            for (int i = 1; i < calculatedList.Count - 1; i++)
            {
                // The drop point keeps its raw value. That keeps the notch from being flattened
                // away, though its neighbours still pull toward it. An index of -1 or one past the
                // end excludes nothing.
                if (i != dropPointIndex)
                {
                    calculatedList[i] = (calculatedList[i] + calculatedList[i - 1] + calculatedList[i + 1]) / 3;
                }
            }

            //Same as above but with more loops (Smoothing)
            for (int j = 1; j < 25; j++)
            {
                for (int i = 1; i < calculatedList.Count - 1; i++)
                {
                    if (i != dropPointIndex)
                    {
                        calculatedList[i] = (calculatedList[i] + calculatedList[i - 1] + calculatedList[i + 1]) / 3;
                    }
                }
            }

            return calculatedList;
        }

        #endregion Public static methods

        #region Public methodes

        /// <summary>
        /// Writes Log file?
        /// </summary>
        public bool WriteLog
        {
            get
            {
                return writeLog;
            }
            set
            {
                writeLog = value;
            }
        }

        public List<ImpedancePoint> ImpedanceDataPoints
        {
            get
            {
                return dataSource;
            }
        }

        /// <summary>
        /// Method to set where to save the log file.
        /// As the file is a diagnostic a special file name is added to the path
        /// </summary>
        /// <returns></returns>
        public string GetLogFilePath()
        {
            //as the file is a diagnostic a special file name is added here
            if (logFile == string.Empty)
            {
                logFile = System.IO.Path.GetDirectoryName(Project.LogPath);
                logFile += System.IO.Path.DirectorySeparatorChar;

                // Device id in hex plus a timestamp to the second. Two runs for one device and
                // channel within the same second share a file name.
                logFile += string.Format("World_{0}_{1}_0x{2}_D_{3}",
                    device.World.Id,
                    device.GetDeviceTypeString(),
                    device.Id.ToString("X"),
                    System.DateTime.Now.ToString("yyyy_MM_dd_T_HH_mm_ss"));

                logFile += this.LogFilePostFix;

                logFile += string.Format("_CH_{0}", channel);
                logFile += ".txt";
            }
            return logFile;
        }

        /// <summary>
        /// adds impedance data values and the frequency to the list of addata values.
        /// $NOTE$: Over heads over calling this are similar to use of params, therefore
        ///         no reason to over load this method with many different implmentation.
        /// </summary>
        /// <param name="impedance">impedance values</param>
        /// <param name="frequency">frequency value</param>
        public void AddData(float impedance, float smoothImpedance, float frequency)
        {
            this.dataSource.Add(new ImpedancePoint(impedance, smoothImpedance, frequency));
        }

        /// <summary>
        /// adds the series of added Inpedance values and the frequency to the list of added values.
        /// $NOTE$: Over heads over calling this are similar to use of params, therefore
        ///         no reason to over load this method with many different implmentation.
        /// </summary>
        /// <param name="impedance">impedance values</param>
        /// <param name="frequency">frequencies</param>
        public void AddData(List<float> impedance, List<float> smoothImpedance, List<float> frequency)
        {
            //test is to ensure impeance and frequency have the same # of values
            if (impedance.Count == smoothImpedance.Count && smoothImpedance.Count == frequency.Count)
            {
                for (int i = 0; i < impedance.Count; i++)
                {
                    dataSource.Add(new ImpedancePoint(impedance[i], smoothImpedance[i], frequency[i]));
                }
            }
        }

        /// <summary>
        /// Executes the algorithm and populates the associated values.
        /// </summary>
        /// <returns>the lowest smoothed impedance in the allowed frequency range</returns>
        public float Execute(float tolerance, ImpedanceMonitoringStimulusSource stimulusSource, int startIndex)
        {
            // Bumped each time the smoothed curve changes direction. Every run of rising or
            // falling points gets its own id.
            int curveSectionID = 0;

            //used to record which section the point is part of.
            int sides = 0;

            //these values should only be used to create new DroPoints!
            float maxImpedance;

            float minImpedance;

            float lastSmoothImpedance;

            float currSmoothImpedance;

            // The bands list is not cleared here. Only the results and the sections are reset
            // between runs.
            ClearResult();
            //we'll use these to calculate band gradients
            maxImpedance = this.dataSource[0].SmoothImpedance;
            minImpedance = this.dataSource[0].SmoothImpedance;
            bool rangeFound = false;
            for (int i = 0; i < this.dataSource.Count; i++)
            {
                // Only points from the device start frequency up, and with allowed frequencies,
                // take part in the range sent to the point classifiers and in the returned
                // minimum.
                if (this.dataSource[i].Frequency >= ImpedanceMonitoringDefaultAndLimits.GetStartFrequency(device.DeviceType)
                    && Teltetia.BusinessLayer.Managers.ImpedanceMonitoringManager.IsFrequencyAllowed(device.DeviceType, this.dataSource[i].Frequency))
                {
                    if (!rangeFound || maxImpedance < this.dataSource[i].SmoothImpedance)
                    {
                        maxImpedance = this.dataSource[i].SmoothImpedance;
                    }

                    if (!rangeFound || minImpedance > this.dataSource[i].SmoothImpedance)
                    {
                        minImpedance = this.dataSource[i].SmoothImpedance;
                    }
                    rangeFound = true;
                }
            }

            // One entry per data point, so curveSections[i] lines up with dataSource[i]. Points
            // below startIndex keep id 0 and zero values.
            for (int i = 0; i < this.dataSource.Count; i++)
            {
                this.curveSections.Add(new CurveSection(0, 0.0f, 0.0f));
            }

            // With startIndex 0 there is no point before it. Comparing the point with itself then
            // starts the walk as falling (-1).
            lastSmoothImpedance = this.dataSource[startIndex].SmoothImpedance;
            if (startIndex > 0)
            {
                lastSmoothImpedance = this.dataSource[startIndex - 1].SmoothImpedance;
            }

            // The starting side is set from the step into startIndex. The first real change in
            // direction is then counted, not the initial state.
            sides = lastSmoothImpedance < this.dataSource[startIndex].SmoothImpedance ? 1 : -1;
            for (int i = startIndex; i < this.dataSource.Count; i++)
            {
                currSmoothImpedance = this.dataSource[i].SmoothImpedance;

                //for the first value we don't want to have an incremebnt, but for the rest we do
                //becuase the first value has no history that leads to it.
                if (lastSmoothImpedance < currSmoothImpedance)
                {
                    if (sides < 0)
                    {
                        sides = 1;
                        //if side has changed we want to change the cuve section, this identifies
                        //each line that shows up on the graph
                        curveSectionID++;
                    }
                }
                else
                {
                    if (sides > 0)
                    {
                        //change the side
                        sides = -1;
                        curveSectionID++;
                    }
                }

                lastSmoothImpedance = this.dataSource[i].SmoothImpedance;

                // Each point is checked as all three kinds. One index can produce several result
                // points, each tagged with the current section.
                DropPoint dropPoint = new DropPoint(i, tolerance, stimulusSource, dataSource, maxImpedance, minImpedance);
                if (dropPoint.IsValid == true)
                {
                    dropPoint.CurveSection = curveSectionID;
                    this.resultDataPoints.Add(dropPoint);
                }

                PositiveSlopeChange posSlopePoint = new PositiveSlopeChange(i, tolerance, stimulusSource, dataSource, maxImpedance, minImpedance);
                if (posSlopePoint.IsValid == true)
                {
                    posSlopePoint.CurveSection = curveSectionID;
                    this.resultDataPoints.Add(posSlopePoint);
                }

                NegativeSlopeChange negSlopePoint = new NegativeSlopeChange(i, tolerance, stimulusSource, dataSource, maxImpedance, minImpedance);
                if (negSlopePoint.IsValid == true)
                {
                    negSlopePoint.CurveSection = curveSectionID;
                    this.resultDataPoints.Add(negSlopePoint);
                }

                curveSections[i].Id = curveSectionID;
                curveSections[i].Frequency = dataSource[i].Frequency;
                curveSections[i].Impedance = dataSource[i].SmoothImpedance;
            }

            if (WriteLog == true)
            {
                WriteCurveSectionsAndFrequencies();
                WritePoints("All possible points", resultDataPoints);
            }

            // The filtered list is only written to the log. resultDataPoints still holds every
            // point, and that is what callers such as FindNotch read.
            List<DataPointDetails> cleanedResultDataPoints = new List<DataPointDetails>();
            //go through all the search data points and make sure that their bandwidth doesn't contain other curve sections an non-zero differences between peaks.
            //remove those that don't pass. So far this implementation does NOT choke the hardware.
            for (int i = 0; i < this.resultDataPoints.Count; i++)
            {
                if (this.resultDataPoints[i].CutBandsOverCurveSections(
                    this.curveSections, dataSource, this))
                {
                    cleanedResultDataPoints.Add(this.resultDataPoints[i]);
                }
            }

            if (WriteLog == true)
            {
                WritePoints("Cut Bands Covers over mutiple sections.\r\nBand they are directly on the border with their centre frequency of a curve secition are ignored but will be kicked out later\r\nin 'Remove all slope points they overlap more than 1 Curve Section with their band width'.",
                    cleanedResultDataPoints);
            }

            // This is the minimum within the allowed range, not over all the data.
            return minImpedance;
        }

        protected void ClearResult()
        {
            resultDataPoints.Clear();
            curveSections.Clear();
        }

        /// <summary>
        /// Searches from startIndex in the direction of the target. Going down it gives the last
        /// index with a frequency &lt;= target, or 0. Going up it gives the first index with a
        /// frequency &gt;= target, or the last index. So it only ever returns a valid index,
        /// provided the list is not empty.
        /// </summary>
        internal int GetIndexOfFrequency(int startIndex, float frequency)
        {
            if (dataSource[startIndex].Frequency > frequency)
            {
                for (int i = startIndex; i >= 0; i--)
                {
                    if (dataSource[i].Frequency <= frequency)
                    {
                        return i;
                    }
                }
                return 0;
            }
            else
            {
                for (int i = startIndex; i < this.dataSource.Count; i++)
                {
                    if (dataSource[i].Frequency >= frequency)
                    {
                        return i;
                    }
                }
                return dataSource.Count-1;
            }
        }

        /// <summary>
        /// Uses raw Impedance, not the smoothed value. The range startIndex..stopIndex is
        /// inclusive. The centre index and lowImpedance are not used here.
        /// </summary>
        protected virtual void CalculateNominalAndToleranceForDevice(bool lowImpedance, int centerIndex, int startIndex, int stopIndex, out float nominalLevel, out float tolerance)
        {
            float minImpedance = dataSource[startIndex].Impedance;
            float maxImpedance = dataSource[startIndex].Impedance;
            float impedanceErrorRange;

            for (int i = startIndex; i <= stopIndex; i++)
            {
                if (dataSource[i].Impedance < minImpedance)
                {
                    minImpedance = dataSource[i].Impedance;
                }
                if (dataSource[i].Impedance > maxImpedance)
                {
                    maxImpedance = dataSource[i].Impedance;
                }
            }

            // This default is always overwritten a few lines below. The effective tolerance comes
            // only from the spread.
            tolerance = ImpedanceMonitoringDefaultAndLimits.GetDefaultBandTolerance(device.DeviceType);
            nominalLevel = (maxImpedance + minImpedance) / 2;
            // The nominal is capped at 10000. Above the cap the percentage below is taken against
            // 10000, not the real midpoint.
            if (nominalLevel > 10000)
                nominalLevel = 10000;
            // Spread as a percentage of the nominal. For example min 7, max 9 gives nominal 8 and
            // (2*100)/8 = 25%, kept because it lies within 5..50. A nominal of 0 divides by zero.
            impedanceErrorRange = ((maxImpedance - minImpedance) * 100) / nominalLevel;
            // The tolerance is held between 5 and 50 percent.
            tolerance = impedanceErrorRange > 5 ? impedanceErrorRange : 5;

            if (tolerance > 50)
                tolerance = 50;
        }

        /// <summary>
        /// Used to output the baseline information about the curve sectsions and the frequnecy that defines it
        /// </summary>
        private void WriteCurveSectionsAndFrequencies()
        {
            // Opened in append mode, so several dumps pile up in the one file named by
            // GetLogFilePath.
            using (System.IO.StreamWriter writer = new System.IO.StreamWriter(GetLogFilePath(), true))
            {
                writer.WriteLine("=========== Curve Sections & Frequencies ==============");
                for (int i = 0; i < curveSections.Count; i++)
                {
                    writer.WriteLine("IDX: {0} , CurveSection {1}, Frequency {2}, Impedance {3}", i, this.curveSections[i].Id, this.curveSections[i].Frequency, this.curveSections[i].Impedance);
                }
                writer.WriteLine("===============================================");
            }
        }

        /// <summary>
        ///  Used to write out the information about which curve sections lay under the band that surronds the given point
        /// </summary>
        ///  <param name="title">string - name of teh section</param>
        /// <param name="dataPoints">List<DataPointDetails> - order folowed by method</param>
        protected void WritePoints(string title, List<DataPointDetails> dataPoints)
        {
            using (System.IO.StreamWriter writer = new System.IO.StreamWriter(GetLogFilePath(), true))
            {
                writer.WriteLine("=========== {0} ==============", title);
                foreach (DataPointDetails resultPoint in dataPoints)
                {
                    writer.WriteLine(resultPoint.ToString());
                }
                writer.WriteLine("===============================================");
            }
        }

        #endregion Helper methods
    }
}
