/*
 * Picks a limited set of impedance bands from a frequency sweep. Execute trims dataSource to the
 * device's auto-characterisation stop frequency, resets the filter limits and runs the base sweep
 * from the device start frequency. Filter takes the base class's resultDataPoints and passes them
 * through a fixed chain of frequency, gradient, band-width-ratio and curve-section filters. It
 * then splits the points into a low and a high region, removes overlapping bands, and picks drop
 * and slope bands alternately until bandCount is reached. The chosen bands stay in bands, read
 * through BandsResult, and CalculateNominalAndTolerance turns one band's frequency range into a
 * nominal level and tolerance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Teltetia.Core;
using Teltetia.Devices;

namespace Teltetia.BusinessLayer.Algorithms.ImpedanceMonitoring
{
    public class ImpedanceMonitoringAlgorithm : ImpedanceFrequencyAlgorithm
    {
        #region Global Fields

        ///////////////////////////////////////////////////////////////////////
        ///
        /// Contains algorithm paramaters. 
        /// 
        ///////////////////////////////////////////////////////////////////////

        // Algorithm Parameters.
        public static float BaseGradientPositiveSlope;
        /// <summary>
        /// Both gradient limits are static, so every instance shares one pair of values. The
        /// constructor and ReadSettings each set them back to 25 and -68, and FilterGradients uses
        /// them as the highest BandGradient a slope of each sign may have.
        /// </summary>
        public static float BaseGradientNegativeSlope;

        /// <summary>
        /// Written to the log header by WriteHeader; Execute hands its own tolerance argument
        /// straight to the base Execute.
        /// </summary>
        private float tolerance;

        /// <summary>
        /// Inclusive bounds on a point's FrequencyBandWidthRatio: FilterFrequencyBandWidthRatio
        /// keeps 1.5 and 8 themselves but drops 1.4 or 8.1.
        /// </summary>
        private float minFrequencyBandWidthRatio;
        private float maxFrequencyBandWidthRatio;

        /// <summary>
        /// Upper limit on how many bands Filter leaves in bands; drop bands are added without
        /// checking it, and the list is trimmed back to this count at the end.
        /// </summary>
        private int bandCount;

        #endregion

        #region Constructor

        ///////////////////////////////////////////////////////////////////////
        ///
        /// ImpedanceMonitoringAlgorithm()
        /// 
        /// ctor()
        ///
        ///////////////////////////////////////////////////////////////////////

        public ImpedanceMonitoringAlgorithm(HardwareDevice device, int bandCount, int channel, bool writeLog)
            : base(device, channel, writeLog)
        {
            // Fill the Global Fields with algo-specific values.
            this.bandCount = bandCount;

            // Setting the statics here also changes the limits seen by every other existing
            // instance.
            ImpedanceMonitoringAlgorithm.BaseGradientPositiveSlope = 25f;
            ImpedanceMonitoringAlgorithm.BaseGradientNegativeSlope = -68f;
            this.tolerance = 5f;
            this.minFrequencyBandWidthRatio = 1.5f;
            this.maxFrequencyBandWidthRatio = 8f;
        }

        #endregion

        #region Static Methods

        ///////////////////////////////////////////////////////////////////////
        ///
        /// SmoothDataPoints()
        /// 
        /// Wraps ImpedanceFrequencyAlgorithm.SmoothDataPoints() using 2 args
        /// with a version using 1 arg.
        /// 
        ///////////////////////////////////////////////////////////////////////

        public static List<float> SmoothDataPoints(List<float> dataList)
        {
            // Calls BaseClass.SmoothDataPoints(List<float>, int) function.
            return ImpedanceFrequencyAlgorithm.SmoothDataPoints(dataList, -1);
        }

        #endregion

        #region Overriden Functions

        ///////////////////////////////////////////////////////////////////////
        ///
        /// LogFilePostFix
        /// 
        /// Overrides BaseClass.LogFilePostFix getter.
        /// 
        ///////////////////////////////////////////////////////////////////////

        public override string LogFilePostFix
        {
            get { return "_IMAutoCharacterisation"; }
        }

        ///////////////////////////////////////////////////////////////////////
        ///
        /// FrequencyList
        /// 
        /// Overrides BaseClass.FrequencyList and uses
        /// ImpedanceMonitoringDefaultAndLimits.GetFrequencyList to get the full
        /// list of frequencies (by device type).
        /// 
        ///////////////////////////////////////////////////////////////////////

        public override float[] FrequencyList
        {
            get 
            { 
                // Looked up by device type on each read rather than stored.
                return ImpedanceMonitoringDefaultAndLimits.GetFrequencyList(device.DeviceType); 
            }
        }

        /// <summary>
        /// This is the live list Filter rebuilds, so read it after Filter returns; a list obtained
        /// before a later Filter call is cleared by that call and then replaced.
        /// </summary>
        public List<DataPointDetails> BandsResult
        {
            get 
            { 
                return bands; 
            }
        }

        ///////////////////////////////////////////////////////////////////////
        ///
        /// Execute()
        /// 
        /// Runs BaseClass.Execute() from the device's start frequency.
        /// 
        ///////////////////////////////////////////////////////////////////////

        public float Execute(float tolerance, ImpedanceMonitoringStimulusSource stimulusSource)
        {
            this.tolerance = tolerance;

            // Restores the gradient limits and band-width ratio bounds to their defaults, so
            // values changed since construction do not carry into this run.
            ReadSettings();

            // Ensure we don't measure past Autochar frequency.
            dataSource.RemoveAll(OverAutoCharacterisationFrequency);

            // The header is written after ReadSettings, so it records the gradient and ratio
            // limits this run filters with.
            if (WriteLog)
                WriteHeader();

            // The start index is found by searching from index 0 after the RemoveAll above, so it
            // refers to the trimmed dataSource.
            return this.Execute(tolerance, stimulusSource, GetIndexOfFrequency(0, ImpedanceMonitoringDefaultAndLimits.GetStartFrequency(device.DeviceType)));
        }

        #endregion

        #region public methods

        public void Filter(ImpedanceMonitoringSpeakerTypes speakerType)
        {
            // Clearing first empties any list a caller got earlier from BandsResult, before bands
            // is replaced by the filter results below.
            bands.Clear();

            // Save all result points to bands.
            foreach (DataPointDetails resultPoint in this.resultDataPoints)
                bands.Add(new DataPointDetails(resultPoint));

            // CheckFrequency calls CutBandWith on each point, so any adjustment that makes to a
            // kept point carries into every later filter.
            bands = FilterFrequency(bands, speakerType);
            if (WriteLog)
                WritePoints("Removed Datapoints in invalid Frequencies", bands);

            bands = FilterGradients(bands);
            if (WriteLog)
                WritePoints(string.Format("Removed all Datapoints which have gradient < {0} or > {1}", BaseGradientNegativeSlope, BaseGradientPositiveSlope), bands);


            bands = FilterFrequencyBandWidthRatio(bands);
            if (WriteLog)
                WritePoints(string.Format("Removed all Datapoints which do not have Centre Frequency to Band Width Ratio between {0} - {1}", minFrequencyBandWidthRatio, maxFrequencyBandWidthRatio), bands);

            // Drop points survive only if their band starts in their own curve section and ends in
            // the next; the slope filter after this needs both edges inside the slope's own
            // section.
            bands = FilterDropPointsCurveSections(bands);
            if (WriteLog)
                WritePoints("Remove all Drop Points they overlap more than 2 Curve Section with their band width", bands);

            bands = FilterSlopePointsCurveSection(bands);
            if (WriteLog)
                WritePoints("Remove all slope points they overlap more than 1 Curve Section with their band width", bands);

            // Remove Top order drop points
            if (speakerType == ImpedanceMonitoringSpeakerTypes.OneWayOpenBaffle ||
                speakerType == ImpedanceMonitoringSpeakerTypes.OneWayPortedEnclosure ||
                speakerType == ImpedanceMonitoringSpeakerTypes.Horn)
            {

                // For these speaker types no drop point reaches the split below, so only slope
                // bands can be chosen.
                bands = RemoveDropPoints(bands);
                if (WriteLog)
                {
                    if (speakerType == ImpedanceMonitoringSpeakerTypes.OneWayOpenBaffle)
                        WritePoints("Remove Drop Points for 'One Way Open Baffle'", bands);
                    else if (speakerType == ImpedanceMonitoringSpeakerTypes.OneWayPortedEnclosure)
                        WritePoints("Remove Drop Points for 'One Way Ported Enclosure'", bands);
                    else if (speakerType == ImpedanceMonitoringSpeakerTypes.Horn)
                        WritePoints("Remove Drop Points for 'Horn'", bands);
                }
            }

            // Separate Lower Frequency Datapoints and High Frequency Drop Points
            List<DataPointDetails> lowerFrequencyPoints = new List<DataPointDetails>();
            // This list receives every point type in the high region; CleanOverlappingBand
            // separates drops from slopes later.
            List<DataPointDetails> higherFrequencyDropPoints = new List<DataPointDetails>();

            // For devices other than VA8600 the split is at the tone generator's high-frequency
            // start, and a point exactly at that frequency counts as high.
            foreach (DataPointDetails tem in bands)
            {
                // For 12W, ignore points between 1000 and 2000
                if (device.DeviceType == DeviceType.VA8600)
                {
                    // On VA8600, points with a centre strictly between 1000 and 2000 go into
                    // neither list and are discarded.
                    if (tem.CentreFrequency <= 1000)
                        lowerFrequencyPoints.Add(tem);
                    else if (tem.CentreFrequency >= 2000)
                        higherFrequencyDropPoints.Add(tem);
                }
                else if (tem.CentreFrequency < ImpedanceMonitoringDefaultAndLimits.GetHighFrequencyStartForToneGenerator(device.DeviceType))
                    lowerFrequencyPoints.Add(tem);
                else
                    higherFrequencyDropPoints.Add(tem);
            }

            if (WriteLog)
            {
                WritePoints("Lower Frequency Data Points", lowerFrequencyPoints);
                WritePoints("Higher Frequency Drop Points", higherFrequencyDropPoints);
            }

            // Remove Drop Points from the lower frequency data points.
            lowerFrequencyPoints = RemoveDropPoints(lowerFrequencyPoints);
            if (WriteLog)
                WritePoints("Remove Drop Point in lower Frequency Data Points", lowerFrequencyPoints);

            // Find bands in lower frequency.
            List<DataPointDetails> lowerFrequencySlopeBands, lowerFrequencyDropBands;
            // The low region holds no drop points after the removal above, so
            // lowerFrequencyDropBands comes back empty and every drop band in the result comes
            // from the high region.
            CleanOverlappingBand(DataPointsComparer.SortType.Gradient_FrequencyToBandWidthRatioPriorPositiveSlope, lowerFrequencyPoints,
                out lowerFrequencySlopeBands, out lowerFrequencyDropBands);

            // Leaves one slope per curve section: the first one in the
            // Section_Gradient_FrequencyToBandWidthRatio order.
            lowerFrequencySlopeBands = CleanSlopesInSameSection(lowerFrequencySlopeBands);

            List<DataPointDetails> lowerFrequencyPointsResult = new List<DataPointDetails>();
            lowerFrequencyPointsResult.AddRange(lowerFrequencySlopeBands);
            lowerFrequencyPointsResult.AddRange(lowerFrequencyDropBands);

            if (WriteLog)
                WritePoints("Removed overlapping Data Points in lower frequency", lowerFrequencyPointsResult);

            // Find bands in higher frequency.
            List<DataPointDetails> higherFrequencySlopeBands, higherFrequencyDropBands;
            // The high region is sorted with the negative-slope priority, and its drop points win
            // over any slope they overlap.
            CleanOverlappingBand(DataPointsComparer.SortType.Gradient_FrequencyToBandWidthRatioPriorNegativeSlope, higherFrequencyDropPoints,
                out higherFrequencySlopeBands, out higherFrequencyDropBands);

            higherFrequencySlopeBands = CleanSlopesInSameSection(higherFrequencySlopeBands);
            List<DataPointDetails> higherFrequencyPointsResult = new List<DataPointDetails>();
            higherFrequencyPointsResult.AddRange(higherFrequencySlopeBands);
            higherFrequencyPointsResult.AddRange(higherFrequencyDropBands);

            if (WriteLog)
                WritePoints("Removed overlapping Data Points in higher frequency and give droppoint priority", higherFrequencyPointsResult);

            // Select Final Bands
            bands.Clear();

            // Considering the restriction that only 1 positive slope and 1 negative slope allowed in low and high frequency region respectively.
            lowerFrequencySlopeBands = LeaveMaxOneOfType(DataPointDetails.DataPointType.PositiveSlope, lowerFrequencySlopeBands);
            lowerFrequencyPointsResult.Clear();
            lowerFrequencyPointsResult.AddRange(lowerFrequencySlopeBands);
            lowerFrequencyPointsResult.AddRange(lowerFrequencyDropBands);

            if (WriteLog)
                WritePoints("Removed all but one positive slopes in low frequency", lowerFrequencyPointsResult);

            higherFrequencySlopeBands = LeaveMaxOneOfType(DataPointDetails.DataPointType.NegativeSlope, higherFrequencySlopeBands);
            higherFrequencyPointsResult.Clear();
            higherFrequencyPointsResult.AddRange(higherFrequencySlopeBands);
            higherFrequencyPointsResult.AddRange(higherFrequencyDropBands);

            if (WriteLog)
                WritePoints("Removed all but one negative slopes in high frequency", higherFrequencyPointsResult);

            // Drops are added first, alternating low then high by index. The two counters record
            // how many bands each region has contributed so far, counting drops and slopes alike;
            // e.g. no low drops and three high drops give counts 0 and 3.
            int maxSize = lowerFrequencyDropBands.Count;
            if (maxSize < higherFrequencyDropBands.Count)
                maxSize = higherFrequencyDropBands.Count;

            int lowerFrequencyDropsCount = 0;
            int higherFrequencyDropsCount = 0;
            for (int i = 0; i < maxSize; i++)
            {
                if (i < lowerFrequencyDropBands.Count)
                {
                    bands.Add(lowerFrequencyDropBands[i]);
                    lowerFrequencyDropsCount++;
                }
                if (i < higherFrequencyDropBands.Count)
                {
                    bands.Add(higherFrequencyDropBands[i]);
                    higherFrequencyDropsCount++;
                }
            }

            // Fill the left with slope points
            maxSize = lowerFrequencySlopeBands.Count;
            if (maxSize < higherFrequencySlopeBands.Count)
                maxSize = higherFrequencySlopeBands.Count;

            int lowFreqSlopePointer = 0;
            int highFreqSlopePointer = 0;
            // Each pass adds a slope to the region that has contributed fewer bands, or one from
            // each region when they are level. When the weaker region has no slopes left, the
            // other region's slopes are added instead. For example, with bandCount 4, two high
            // drops and low slopes a and b: pass one adds a (counts 1 and 2, 3 bands), pass two
            // adds b (2 and 2, 4 bands), and the loop stops.
            for (int i = 0; (lowFreqSlopePointer < lowerFrequencySlopeBands.Count || highFreqSlopePointer < higherFrequencySlopeBands.Count) && bands.Count < bandCount; i++)
            {
                if (lowerFrequencyDropsCount < higherFrequencyDropsCount &&
                    lowFreqSlopePointer < lowerFrequencySlopeBands.Count)
                {
                    bands.Add(lowerFrequencySlopeBands[lowFreqSlopePointer]);
                    lowFreqSlopePointer++;
                    lowerFrequencyDropsCount++;
                }
                else if (lowerFrequencyDropsCount > higherFrequencyDropsCount &&
                    highFreqSlopePointer < higherFrequencySlopeBands.Count)
                {
                    bands.Add(higherFrequencySlopeBands[highFreqSlopePointer]);
                    highFreqSlopePointer++;
                    higherFrequencyDropsCount++;
                }
                else
                {
                    // When the counts are equal, one pass can add two slopes and take bands one
                    // past bandCount. The trim that follows removes from the end, so the
                    // last-added bands are dropped before the final sort by centre frequency.
                    if (lowFreqSlopePointer < lowerFrequencySlopeBands.Count)
                    {
                        bands.Add(lowerFrequencySlopeBands[lowFreqSlopePointer]);
                        lowFreqSlopePointer++;
                        lowerFrequencyDropsCount++;
                    }

                    if (highFreqSlopePointer < higherFrequencySlopeBands.Count)
                    {
                        bands.Add(higherFrequencySlopeBands[highFreqSlopePointer]);
                        highFreqSlopePointer++;
                        higherFrequencyDropsCount++;
                    }
                }       
            }

            // Remove last band when over target bands count.
            for (int i = bands.Count; i > bandCount; i--)
                bands.RemoveAt(bands.Count - 1);

            // Sort the result bands by frequency.
            bands.Sort(new DataPointsComparer(DataPointsComparer.SortType.CentreFrequency));
        }

        /// <summary>
        /// Band edges are centre ± BandWidth / 2, searched from the point's own centre index; e.g.
        /// centre 1000 with BandWidth 400 gives edges at 800 and 1200.
        /// </summary>
        public void CalculateNominalAndTolerance(bool lowImpedance, DataPointDetails data, out float nominalLevel, out float tolerance)
        {
            int startIndex = GetIndexOfFrequency(data.CentreFrequencyIndex, data.CentreFrequency - data.BandWidth / 2);
            int stopIndex = GetIndexOfFrequency(data.CentreFrequencyIndex, data.CentreFrequency + data.BandWidth / 2);

            CalculateNominalAndToleranceForDevice(lowImpedance, data.CentreFrequencyIndex, startIndex, stopIndex, out nominalLevel, out tolerance);
        }

        /// <summary>
        /// Does the same for a band given as plain numbers, so the centre index is first found by
        /// searching from index 0.
        /// </summary>
        public void CalculateNominalAndTolerance(bool lowImpedance, float centreFrequency, float bandWidth, out float nominalLevel, out float tolerance)
        {
            int centreIndex = GetIndexOfFrequency(0, centreFrequency);
            int startIndex = GetIndexOfFrequency(centreIndex, centreFrequency - bandWidth / 2);
            int stopIndex = GetIndexOfFrequency(centreIndex, centreFrequency + bandWidth / 2);

            CalculateNominalAndToleranceForDevice(lowImpedance, centreIndex, startIndex, stopIndex, out nominalLevel, out tolerance);
        }

        #endregion

        #region private functions

        ///////////////////////////////////////////////////////////////////////
        ///
        /// OverAutoCharacterisationFrequency()
        /// 
        /// Predicate used by Execute() to drop points above the
        /// auto characterisation stop frequency.
        /// 
        ///////////////////////////////////////////////////////////////////////

        private bool OverAutoCharacterisationFrequency(ImpedancePoint item)
        {
            // The test is strictly greater, so a point exactly at the stop frequency is kept.
            return item.Frequency > ImpedanceMonitoringDefaultAndLimits.GetAutoCharacterisationStopFrequency(device.DeviceType);
        }

        private void WriteHeader()
        {
            // Any earlier log at this path is deleted so each run's log begins with this header. A
            // failed delete is only reported on the console, and the code still goes on to open
            // the writer.
            if (File.Exists(GetLogFilePath()))
            {
                try
                {
                    File.Delete(GetLogFilePath());
                }
                catch (Exception ex)
                {
                    System.Console.WriteLine(ex.Message);
                }
            }

            using (StreamWriter sw = new StreamWriter(GetLogFilePath()))
            {
                sw.WriteLine("=========== Settings ==============");
                sw.WriteLine("Tolerance: {0}", tolerance);
                sw.WriteLine("PositiveSlopeGradient: {0}", BaseGradientPositiveSlope);
                sw.WriteLine("NegativeSlopeGradient: {0}", BaseGradientNegativeSlope);
                sw.WriteLine("MinCentreFrequencyToBandWidthRation: {0}", minFrequencyBandWidthRatio);
                sw.WriteLine("MaxCentreFrequencyToBandWidthRation: {0}", maxFrequencyBandWidthRatio);
                sw.WriteLine("===================================");
            }
        }

        /// <summary>
        /// NOTE: (THIS WILL WIPE MANUAL SETTINGS)
        /// Re-set values for members
        /// </summary>
        private void ReadSettings()
        {
            // NOTE: For these (below), see ctor().
            ImpedanceMonitoringAlgorithm.BaseGradientPositiveSlope = 25f;
            ImpedanceMonitoringAlgorithm.BaseGradientNegativeSlope = -68f;

            this.tolerance = 5f;

            this.minFrequencyBandWidthRatio = 1.5f;
            this.maxFrequencyBandWidthRatio = 8f;
        }

        /// <summary>
        /// Both CalculateNominalAndTolerance overloads reach this method with the band edges
        /// already turned into indexes, and this override changes only that index range before
        /// calling the base method.
        /// </summary>
        protected override void CalculateNominalAndToleranceForDevice(bool lowImpedance, int centerIndex, int startIndex, int stopIndex, out float nominalLevel, out float tolerance)
        {
            // Use the centre bin only where the tone band width is a single bin.
            if (ImpedanceMonitoringDefaultAndLimits.IsToneBandWidthABin(device.DeviceType))
            {
                startIndex = centerIndex;
                stopIndex = centerIndex;
            }

            base.CalculateNominalAndToleranceForDevice(lowImpedance, centerIndex, startIndex, stopIndex, out nominalLevel, out tolerance);
        }

        /// <summary>
        /// Rejects bands that reach into excluded frequencies. The edges are read after the
        /// CutBandWith calls, so any change those calls make to the centre or width is taken into
        /// account. For a Horn, a band whose lower edge is at or below 3000 fails; e.g. centre 3500
        /// with BandWidth 1200 gives a lower edge of 2900.
        /// </summary>
        bool CheckFrequency(DataPointDetails slope, ImpedanceMonitoringSpeakerTypes speakerType)
        {
            //Cut by current speaker type
            if (speakerType == ImpedanceMonitoringSpeakerTypes.Horn)
            {
                slope.CutBandWith(0, 3000, this.dataSource);
                float low = slope.CentreFrequency - slope.BandWidth / 2;
                if (low <= 3000)
                    return false;
            }
            else
            {
                if (device.DeviceType == DeviceType.VA8600)
                    slope.CutBandWith(1000, 2000, this.dataSource);

                slope.CutBandWith(0, ImpedanceMonitoringDefaultAndLimits.GetStartFrequency(this.device.DeviceType), this.dataSource);
                float low = slope.CentreFrequency - slope.BandWidth / 2;
                float high = slope.CentreFrequency + slope.BandWidth / 2;
                // On VA8600 a band also fails if it touches 1000–2000 at all, with both edges
                // inclusive; e.g. a band from 1900 to 2600 fails.
                if (device.DeviceType == DeviceType.VA8600 && low <= 2000 && high >= 1000)
                    return false;
                // For every speaker type except Horn, a lower edge at or below the device start
                // frequency fails.
                if (low <= ImpedanceMonitoringDefaultAndLimits.GetStartFrequency(this.device.DeviceType))
                    return false;
            }

            // Points that pass the range checks still fail if IsValid is false.
            return slope.IsValid;
        }

        List<DataPointDetails> FilterFrequency(List<DataPointDetails> list, ImpedanceMonitoringSpeakerTypes speakerType)
        {
            List<DataPointDetails> result = new List<DataPointDetails>();
            foreach (DataPointDetails item in list)
            {
                if (CheckFrequency(item, speakerType))
                {
                    result.Add(item);
                }
            }

            return result;
        }

        List<DataPointDetails> FilterGradients(List<DataPointDetails> list)
        {
            List<DataPointDetails> result = new List<DataPointDetails>();
            foreach (DataPointDetails item in list)
            {
                // With the default limits, a negative slope is kept only when its BandGradient is
                // at or below -68 (e.g. -70 kept, -50 dropped). A positive slope is kept only when
                // its BandGradient is at or below 25 (e.g. 20 kept, 30 dropped). Drop points are
                // not checked here.
                if (item.Type == DataPointDetails.DataPointType.NegativeSlope &&
                    item.BandGradient > BaseGradientNegativeSlope)
                {
                    continue;
                }
                else if (item.Type == DataPointDetails.DataPointType.PositiveSlope &&
                    item.BandGradient > BaseGradientPositiveSlope)
                {
                    continue;
                }

                result.Add(item);
            }

            return result;
        }

        List<DataPointDetails> FilterFrequencyBandWidthRatio(List<DataPointDetails> list)
        {
            List<DataPointDetails> result = new List<DataPointDetails>();
            foreach (DataPointDetails item in list)
            {
                if (item.FrequencyBandWidthRatio >= minFrequencyBandWidthRatio &&
                    item.FrequencyBandWidthRatio <= maxFrequencyBandWidthRatio)
                        result.Add(item);
            }
            return result;
        }

        List<DataPointDetails> FilterDropPointsCurveSections(List<DataPointDetails> list)
        {
            List<DataPointDetails> result = new List<DataPointDetails>();
            foreach (DataPointDetails item in list)
            {
                if (item.Type == DataPointDetails.DataPointType.DropPoint)
                {
                    int startIndex = GetIndexOfFrequency(item.CentreFrequencyIndex, item.CentreFrequency - item.BandWidth / 2);
                    int stopIndex = GetIndexOfFrequency(item.CentreFrequencyIndex, item.CentreFrequency + item.BandWidth / 2);
                    // An index below 0, or at or past dataSource.Count, rejects the point, and the
                    // lookups assume curveSections has an entry for each dataSource index. For
                    // example, a drop point in section 3 is kept only if its lower edge falls in
                    // section 3 and its upper edge in section 4.
                    if (startIndex >= 0 &&
                        stopIndex < dataSource.Count &&
                        item.CurveSection == curveSections[startIndex].Id &&
                        item.CurveSection + 1 == curveSections[stopIndex].Id)
                    {
                        result.Add(item);
                    }
                }
                else
                    result.Add(item);

            }
            return result;
        }

        List<DataPointDetails> FilterSlopePointsCurveSection(List<DataPointDetails> list)
        {
            List<DataPointDetails> result = new List<DataPointDetails>();
            foreach (DataPointDetails item in list)
            {
                if (item.Type == DataPointDetails.DataPointType.NegativeSlope ||
                    item.Type == DataPointDetails.DataPointType.PositiveSlope)
                {
                    int startIndex = GetIndexOfFrequency(item.CentreFrequencyIndex, item.CentreFrequency - item.BandWidth / 2);
                    int stopIndex = GetIndexOfFrequency(item.CentreFrequencyIndex, item.CentreFrequency + item.BandWidth / 2);
                    // A slope is kept only when both of its edges lie in its own curve section;
                    // with its upper edge in the next section, it is removed.
                    if (startIndex >= 0 &&
                        stopIndex < dataSource.Count &&
                        item.CurveSection == curveSections[startIndex].Id &&
                        item.CurveSection == curveSections[stopIndex].Id)
                    {
                        result.Add(item);
                    }
                }
                else
                    result.Add(item);

            }
            return result;
        }

        /// <summary>
        /// Keeps every non-drop point in order; an empty list gives an empty list.
        /// </summary>
        List<DataPointDetails> RemoveDropPoints(List<DataPointDetails> list)
        {
            List<DataPointDetails> result = new List<DataPointDetails>();
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].Type != DataPointDetails.DataPointType.DropPoint)
                {
                    result.Add(list[i]);
                }
            }

            return result;
        }

        /// <summary>
        /// Greedy selection: after sorting, the head is kept and every remaining point whose band
        /// overlaps it is discarded, repeating until nothing is left. The sort and removals work on
        /// the list passed in, which ends up empty. Bands that only touch do not overlap because
        /// both tests are strict, so [80,120] and [120,150] are both kept.
        /// </summary>
        List<DataPointDetails> CleanOverlapping(DataPointsComparer.SortType sortingType, List<DataPointDetails> list)
        {
            list.Sort(new DataPointsComparer(sortingType));
            List<DataPointDetails> result = new List<DataPointDetails>();
            // Runs until list is empty; each pass removes at least the head, so the loop ends.
            for (int i = list.Count; i > 0; i = list.Count)
            {
                // Take 1st element and run remaining list to find all overlapping with
                // 1st element. Remove all these overlapping element and then take the 2nd element
                // repeat same till list is empty.
                if (list.Count > 0)
                {
                    DataPointDetails dataPoint = list[0];
                    float low1 = dataPoint.CentreFrequency - dataPoint.BandWidth / 2;
                    float high1 = dataPoint.CentreFrequency + dataPoint.BandWidth / 2;

                    result.Add(dataPoint);
                    list.RemoveAt(0);

                    List<int> overlappingIndexList = new List<int>();
                    for (int j = 0; j < list.Count; j++)
                    {
                        float low2 = list[j].CentreFrequency - list[j].BandWidth / 2;
                        float high2 = list[j].CentreFrequency + list[j].BandWidth / 2;
                        if (low2 < high1 && high2 > low1)
                        {
                            overlappingIndexList.Add(j);
                        }
                    }

                    // Indexes are removed from last to first so that each removal leaves the
                    // earlier stored indexes valid.
                    for (int j = overlappingIndexList.Count - 1; j >= 0; j--)
                        list.RemoveAt(overlappingIndexList[j]);
                }
            }

            return result;
        }

        /// <summary>
        /// Drop points win over slopes. Overlapping drops are reduced first, any slope whose band
        /// overlaps a kept drop is discarded, and only then are the surviving slopes reduced using
        /// sortType. slopes and drops are new lists, and list itself is only read.
        /// </summary>
        void CleanOverlappingBand(DataPointsComparer.SortType sortType, List<DataPointDetails> list, out List<DataPointDetails> slopes, out List<DataPointDetails> drops)
        {
            List<DataPointDetails> remainingPoints = new List<DataPointDetails>();
            slopes = new List<DataPointDetails>();
            drops = new List<DataPointDetails>();

            // First separate slope and drops
            foreach (DataPointDetails item in list)
            {
                if (item.Type == DataPointDetails.DataPointType.DropPoint)
                    drops.Add(item);
                else
                    remainingPoints.Add(item);
            }

            // Clean overlapping drops with same priority
            drops = CleanOverlapping(DataPointsComparer.SortType.Gradient_FrequencyToBandWidthRatio, drops);

            foreach (DataPointDetails item in remainingPoints)
            {
                float low1 = item.CentreFrequency - item.BandWidth / 2;
                float high1 = item.CentreFrequency + item.BandWidth / 2;
                bool overlap = false;
                foreach (DataPointDetails droppoint in drops)
                {
                    float low2 = droppoint.CentreFrequency - droppoint.BandWidth / 2;
                    float high2 = droppoint.CentreFrequency + droppoint.BandWidth / 2;
                    if (low1 < high2 && high1 > low2)
                    {
                        overlap = true;
                        break;
                    }
                }

                if (!overlap)
                    slopes.Add(item);
            }
            // Clean overlapping slopes
            slopes = CleanOverlapping(sortType, slopes);
        }

        /// <summary>
        /// Keeps the first point of each run of equal CurveSection after sorting, so it relies on
        /// the comparer putting points of one section next to each other. The list passed in is
        /// sorted in place, and an empty list gives an empty result.
        /// </summary>
        List<DataPointDetails> CleanSlopesInSameSection(List<DataPointDetails> list)
        {
            List<DataPointDetails> cleanList = new List<DataPointDetails>();
            if (list.Count > 0)
            {
                list.Sort(new DataPointsComparer(DataPointsComparer.SortType.Section_Gradient_FrequencyToBandWidthRatio));

                DataPointDetails prior = list[0];
                cleanList.Add(prior);
                for (int i = 1; i < list.Count; i++)
                {
                    if (prior.CurveSection != list[i].CurveSection)
                    {
                        prior = list[i];
                        cleanList.Add(prior);
                    }
                }
            }

            return cleanList;
        }

        /// <summary>
        /// Keeps the first point of the given type in list order, plus every point of another type;
        /// e.g. [Pos a, Neg b, Pos c] with PositiveSlope gives [a, b].
        /// </summary>
        List<DataPointDetails> LeaveMaxOneOfType(DataPointDetails.DataPointType type, List<DataPointDetails> list)
        {
            List<DataPointDetails> newList = new List<DataPointDetails>();
            bool removed = false;
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].Type == type)
                {
                    if (!removed)
                    {
                        removed = true;
                        newList.Add(list[i]);
                    }
                }
                else
                    newList.Add(list[i]);
            }

            return newList;
        }

        #endregion
    }
}
