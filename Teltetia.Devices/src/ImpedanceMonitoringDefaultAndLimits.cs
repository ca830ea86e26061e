/*
 * Holds impedance-monitoring constants and per-device lookups for the VA8600 and the
 * VA8150CV/VA4300CV pair: level limits, default bands and bandwidths, frequency grids, start and
 * stop frequencies, and chart axis labels. The default bandwidth arrays are built once during type
 * initialization by calling GetBandWidthForToneGenerator on each default centre frequency. As a
 * result, each is index-aligned with its centre-frequency array and has GetBandCount entries.
 * GetBinFrequency snaps a frequency onto the device grid through IMPLDToolset, and
 * ELDDefaultAndLimits reuses the VA8600 grid and start frequency from here. Most lookups return 0,
 * null, false or an empty dictionary for other device types, with exceptions such as the -14 level
 * ceilings and the 25000 Hz stop frequency.
 */
using System.Collections.Generic;

namespace Teltetia.Devices
{
    public static class ImpedanceMonitoringDefaultAndLimits
    {
        #region Const/Static Fields

        // Measurement
        public const float VA8600IgnoreMinFrequencyWindowForImpedanceMonitoring = 1000f;
        /// <summary>
        /// Together with the minimum on the line above, this bounds a 1000–2000 Hz window for the
        /// VA8600.
        /// </summary>
        public const float VA8600IgnoreMaxFrequencyWindowForImpedanceMonitoring = 2000f;
        /// <summary>
        /// int.MaxValue held in a uint, 2147483647, so the value also fits a signed 32-bit integer.
        /// </summary>
        public const uint InitSequenceNumber = int.MaxValue;
        /// <summary>
        /// Programme audio levels in dB. The duck level is also the VA8600 default band tone level
        /// in GetDefaultBandToneLevel, and the mute level equals MinToneLevel and
        /// MinPinkNoiseLevel.
        /// </summary>
        public const float ProgrammAudioLevelForDuck = -30f;
        public const float ProgrammAudioLevelForMix = 0f;
        public const float ProgrammAudioLevelForMute = -100f;
        public const int SmoothingLoops = 25;
        /// <summary>
        /// LowImpedanceMaxValue matches the low band maximum nominal level of 100, while
        /// HighImpedanceMaxValue of 50000 is five times the high band maximum nominal level of
        /// 10000.
        /// </summary>
        public const int LowImpedanceMaxValue = 100;
        public const int HighImpedanceMaxValue = 50000;

        /// <summary>
        /// Frequency window where the measured amplitude for the 12 kHz horn should be ignored.
        /// The actual frequency varies a little bit, depending on the measurement frequency scale. 
        /// Therefore the 3000 Hz.
        /// </summary>
        public const float IgnoreMaxFrequencyHornForImpedanceMonitoring = 3000f;

        /// <summary>
        /// The sample count stored for a band for the smoothing (they vary a little bit).
        /// </summary>
        public const int BandSampleCountHistory = 10;

        // Minimal schedule time
        public const int MinScheduleRepeatingTimeMin = 5;

        // Low IM band defaults and limits
        public const int LowImpedanceMonitoringBandDefaultNominalLevel = 8;
        public const int LowImpedanceMonitoringBandMinNominalLevel = 1;
        public const int LowImpedanceMonitoringBandMaxNominalLevel = 100;

        // High IM band defaults and limits
        public const int HighImpedanceMonitoringBandDefaultNominalLevel = 100;
        /// <summary>
        /// The high band allows a nominal range 100 times wider than the low band (1–10000 against
        /// 1–100), with a default of 100 against 8.
        /// </summary>
        public const int HighImpedanceMonitoringBandMinNominalLevel = 1;
        public const int HighImpedanceMonitoringBandMaxNominalLevel = 10000;

        // Tolerance Limits
        public const int BandMinTolerance = 5;
        /// <summary>
        /// BandMinTolerance equals the value GetDefaultBandTolerance returns for supported devices,
        /// so the default sits at the bottom of the 5–50 range.
        /// </summary>
        public const int BandMaxTolerance = 50;

        // Common test signal and band defaults and limits
        public const float MinToneLevel = -100f;
        /// <summary>
        /// MinPinkNoiseLevel is also the fallback of GetDefaultPinkNoiseToneLevel for device types
        /// it does not name.
        /// </summary>
        public const float MinPinkNoiseLevel = -100f;
        public const int MinBandWidth = 1;
        public const int MaxBandWidth = 20000;

        // Common runtime control defaults and limits
        public const ushort MinTestPeriod = 0;
        /// <summary>
        /// ProgrammAudioPeriod of 150 lies halfway between MinTestPeriod and MaxTestPeriod.
        /// </summary>
        public const ushort MaxTestPeriod = 300;
        public const ushort ProgrammAudioPeriod = 150;

        // Measurement section length
        public const int SectionFrequencyListLength = 150;
 
        // Characterisation default and limits
        public const float AlgorithmBandBaseGradientPositiveSlope = 25f;
        public const float AlgorithmBandBaseGradientNegativeSlope = -68f;
        public const float AlgorithmTolerance = 5f;
        public const float AlgorithmMinFrequencyBandWidthRatio = 1.5F;
        public const float AlgorithmMaxFrequencyBandWidthRatio = 8F;

        #endregion

        #region Public Static Methods

        /// <summary>
        /// Only VA8150CV and VA4300CV get the lower -29 ceiling; every other type, supported or
        /// not, falls into the -14 branch.
        /// </summary>
        public static float GetMaxToneLevel(DeviceType deviceType)
        {
            if (deviceType == DeviceType.VA8150CV  || deviceType == DeviceType.VA4300CV)
            {
                return -29f;
            }
            else
            {
                // The 14 level is for the VA8600
                return -14f;
            }
        }

        /// <summary>
        /// Identical split to GetMaxToneLevel, so tone and pink noise share one ceiling on every
        /// device type.
        /// </summary>
        public static float GetMaxPinkNoiseLevel(DeviceType deviceType)
        {
            if (deviceType == DeviceType.VA8150CV || deviceType == DeviceType.VA4300CV)
            {
                return -29f;
            }
            else
            {
                // The 14 level is for the VA8600
                return -14f;
            }
        }

        public static uint GetBinFrequency(DeviceType deviceType, float centerFrequency)
        {
            // Uses the impedance-monitoring grid, which for VA8150CV/VA4300CV differs from the PLD
            // grid in ELDDefaultAndLimits. Example: 400 Hz on VA8600 lies between 398.4375 and
            // 421.875; the lower entry is 1.5625 away against 21.875, so 398 is returned. Types
            // with no grid pass null, and the input is just truncated to uint.
            return IMPLDToolset.GetBinFrequency(centerFrequency, ImpedanceMonitoringDefaultAndLimits.GetFrequencyList(deviceType));
        }

        /// <summary>
        /// bandwidth is in bins for VA8600 and VA8150 Nub! 
        /// Using the precalculated tick tables causes FD_IMPEDANCE_MEASUREMENT_BIN_OUT_OF_BAND_RANGE for VA8150 Nub!
        /// </summary>
        /// <param name="type">The DeviceType to be used with.</param>
        /// <param name="frequency">Center frequency of the band in Hertz.</param>
        /// <returns></returns>
        public static uint GetBandWidthForToneGenerator(DeviceType type, float frequency)
        {
            // The result depends on a per-device threshold from
            // GetHighFrequencyStartForToneGenerator. At or above it, VA8600 gives 187 and
            // VA8150CV/VA4300CV give 23; below it they give 23 and 2. The comparison is >=, so a
            // frequency exactly at the threshold takes the higher value. Other types return 0.
            switch (type)
            {
                case DeviceType.VA8600:

                    // The VA8600 threshold of 1184 falls between grid entries 1171.875 and 1312.5,
                    // where the grid changes from 23.4375 Hz steps to 187.5 Hz steps. The default
                    // centres 400 and 900 therefore give 23, and 3500 gives 187.
                    if (frequency >= ImpedanceMonitoringDefaultAndLimits.GetHighFrequencyStartForToneGenerator(type))
                    {
                        return 187;
                    }
                    else
                    {
                        return 23;
                    }

                case DeviceType.VA8150CV:
                case DeviceType.VA4300CV:
                    // The VA8150CV/VA4300CV threshold of 2414.1 sits just above grid entry
                    // 2414.06, so that entry still gets 2 and 2460.94 is the first to get 23. The
                    // defaults 400 and 900 give 2, while 3500 and 12000 give 23.
                    if (frequency >= ImpedanceMonitoringDefaultAndLimits.GetHighFrequencyStartForToneGenerator(type))
                    {
                        return 23;
                    }
                    return 2;

            }
            return 0;
        }

        /// <summary>
        /// Gets the default maximum frequency to determine the bandwidth of an IM Frequency.
        /// </summary>
        /// <param name="type">The DeviceType to be used with.</param>
        /// <returns></returns>
        public static float GetHighFrequencyStartForToneGenerator(DeviceType type)
        {
            // This method reads no static fields. That matters because the default bandwidth
            // arrays below reach it through GetBandWidthForToneGenerator while the type is still
            // being initialized.
            switch (type)
            {
                case DeviceType.VA8600:
                    return 1184f;

                case DeviceType.VA8150CV:
                case DeviceType.VA4300CV:
                    return 2414.1f;
            }

            return 0f;
        }

        /// <summary>
        /// Gets the default pink noise tone level for a device.
        /// </summary>
        /// <param name="type">Type of device.</param>
        /// <returns>The default pink noise tone level for a device.</returns>
        public static float GetDefaultPinkNoiseToneLevel(DeviceType type)
        {
            // VA8600 defaults 15 dB above VA8150CV/VA4300CV (-20 against -35); other types fall
            // back to MinPinkNoiseLevel, -100.
            switch (type)
            {
                case DeviceType.VA8600:
                    return -20.0f;
                case DeviceType.VA8150CV:
                case DeviceType.VA4300CV:
                    return -35.0f;
            }

            return MinPinkNoiseLevel;
        }

        /// <summary>
        /// Gets the offset in dB for converting a pink noise level to a tone level for a device.
        /// </summary>
        /// <param name="type">Type of device.</param>
        /// <returns>The default level offset in dB.</returns>
        public static float GetOffsetPinkNoiseToToneLevel(DeviceType type)
        {
            // Both supported branches return the same -10 dB; any other type gets 0, meaning no
            // offset.
            switch (type)
            {
                case DeviceType.VA8600:
                    return -10.0f;
                case DeviceType.VA8150CV:
                case DeviceType.VA4300CV:
                    return -10.0f;
            }

            return 0f;
        }

        public static bool IsSupportingImpedanceMonitoring(DeviceType deviceType)
        {
            // These are the same three device types named by every switch in this class.
            switch (deviceType)
            {
                case DeviceType.VA8600:
                case DeviceType.VA8150CV:
                case DeviceType.VA4300CV:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns a percentage tolerance of a bandwidth (tone or pink noise) to a band
        /// </summary>
        /// <param name="deviceType"></param>
        /// <returns></returns>
        public static byte GetDefaultBandTolerance(DeviceType deviceType)
        {
            // 5 per cent is BandMinTolerance, the lower end of the 5–50 tolerance range;
            // unsupported types get 0.
            switch (deviceType)
            {
                case DeviceType.VA8600:
                case DeviceType.VA8150CV:
                case DeviceType.VA4300CV:
                    return 5;
            }
            return 0;
        }

        /// <summary>
        /// Gets the levels for an impedance monitoring measurement information. For VA8600 the values are discrete numbers in dB.
        /// </summary>
        /// <param name="deviceType">The DeviceType to be used with.</param>
        /// <returns>The default band tone level in dB.</returns>
        public static float GetDefaultBandToneLevel(DeviceType deviceType)
        {
            // VA8150CV/VA4300CV default 20 dB lower than VA8600 (-50 against -30); other types get
            // 0.
            switch (deviceType)
            {
                case DeviceType.VA8600:
                    return ProgrammAudioLevelForDuck; // -30 dB
                case DeviceType.VA8150CV:
                case DeviceType.VA4300CV:
                    return -50f;
            }
            return 0f;
        }

        /// <summary>
        /// Returns the stored static array itself, so a write to an element changes the default for
        /// every later caller. Its length is 3 for VA8600 and 4 for VA8150CV/VA4300CV, matching
        /// GetBandCount, and element i is the width for centre i of GetDefaultCentreFrequency.
        /// Other types get null.
        /// </summary>
        public static uint[] GetDefaultBandWidth(DeviceType deviceType) 
        {
            // Default IM band frequencies
            switch (deviceType) 
            {
                case DeviceType.VA8600:
                    // VA8600 3 IM bands!
                    return VA8600ImpedanceMonitoringBandWidthDefault;
                case DeviceType.VA8150CV:
                case DeviceType.VA4300CV:
                    // VAXXXXCV 4 IM bands!
                    return VAXXXXCVImpedanceMonitoringBandWidthDefault;
            }
            return null;
        }

        /// <summary>
        /// The same ownership rule as GetDefaultBandWidth applies: the returned array is the shared
        /// static field. VA8600 gets 400, 900 and 3500 Hz, and VA8150CV/VA4300CV add a fourth band
        /// at 12000 Hz.
        /// </summary>
        public static uint[] GetDefaultCentreFrequency(DeviceType deviceType) 
        {
            // Default IM band frequencies
            switch (deviceType) 
            {
                case DeviceType.VA8600:
                    // VA8600 3 IM bands!
                    return VA8600ImpedanceMonitoringCentreFrequencyDefault;
                case DeviceType.VA8150CV:
                case DeviceType.VA4300CV:
                    // VAXXXXCV 4 IM bands!
                    return VAXXXXCVImpedanceMonitoringCentreFrequencyDefault;
            }
            return null;
        }

        /// <summary>
        /// Returns the shared grid array used for bin snapping, or null for other types.
        /// IMPLDToolset.GetBinFrequency accepts that null by returning the truncated input, but any
        /// caller that indexes the result must check for it first.
        /// </summary>
        public static float[] GetFrequencyList(DeviceType deviceType)
        {
            switch (deviceType)
            {
                case DeviceType.VA8600:
                    return VA8600ImpedanceMonitoringFrequencyList;
                case DeviceType.VA8150CV:
                case DeviceType.VA4300CV:
                    return VAXXXXCVImpedanceMonitoringFrequencyList;
            }
            return null;
        }

        /// <summary>
        /// VA8600 starts at 200 Hz, above its first grid entry of 23.4375, while VA8150CV/VA4300CV
        /// start at their first grid entry, 20 Hz. Other types return 0 before GetFrequencyList is
        /// indexed, which would otherwise fail on its null result.
        /// </summary>
        public static float GetStartFrequency(DeviceType deviceType)
        {
            switch (deviceType)
            {
                case DeviceType.VA8600:
                    return 200f;
                case DeviceType.VA8150CV:
                case DeviceType.VA4300CV:
                    return GetFrequencyList(deviceType)[0];
            }
            return 0f;
        }

        /// <summary>
        /// VA8600 stops at its last grid entry, 19875 Hz, and VA8150CV/VA4300CV at a fixed 22000
        /// Hz, above their top entry of 21585.9. Unlike the other lookups, unknown types get 25000
        /// rather than 0.
        /// </summary>
        public static float GetStopFrequency(DeviceType deviceType)
        {
            switch (deviceType)
            {
                case DeviceType.VA8600:
                    float[] frequencyList = VA8600ImpedanceMonitoringFrequencyList;
                    return frequencyList[frequencyList.Length - 1];
                case DeviceType.VA8150CV:
                case DeviceType.VA4300CV:
                    return 22000f;
            }

            return 25000f;
        }

        public static float GetAutoCharacterisationStopFrequency(DeviceType deviceType)
        {
            // Supported devices scan to a lower limit than their full stop frequency. Any other
            // type falls back to GetStopFrequency and so gets 25000.
            switch (deviceType)
            {
                case DeviceType.VA8600:
                    // 15 kHz covers all the band upper limits which exist on a VA8600
                    return 15000f;
                case DeviceType.VA8150CV:
                case DeviceType.VA4300CV:
                    // 17 kHz covers all the band upper limits which exist on a VA8150CV
                    return 17000f;
            }

            return GetStopFrequency(deviceType);
        }

        public static int GetBandCount(DeviceType deviceType)
        {
            // Must stay equal to the lengths of the default centre and bandwidth arrays: 3 for
            // VA8600 and 4 for VA8150CV/VA4300CV.
            switch (deviceType)
            {
                case DeviceType.VA8600:
                    return 3; // 3 bands
                case DeviceType.VA8150CV:
                case DeviceType.VA4300CV:
                    return 4; // 4 bands
            }
            return 0;
        }

        /// <summary>
        /// Returns if the device uses bins (true) for setting tone bandwidth or percent (false)
        /// </summary>
        /// <param name="deviceType"></param>
        /// <returns></returns>
        public static bool IsToneBandWidthABin(DeviceType deviceType)
        {
            // Unsupported types get false, the same as VA8600, so this result alone does not tell
            // an unsupported device from a percent-based one.
            switch (deviceType)
            {
                case DeviceType.VA8600:
                    return false;
                case DeviceType.VA8150CV:
                case DeviceType.VA4300CV:
                    return true;
            }
            return false;
        }

        public static Dictionary<int, string> GetFrequencyAxisScale(DeviceType deviceType)
        {
            // A fresh dictionary is created on every call. The supported types replace it with
            // their literal tables, and any other type receives it empty rather than null.
            Dictionary<int, string> frequencyAxisScale = new Dictionary<int, string>();

            switch (deviceType)
            {
                case DeviceType.VA8600:
                    // Keys are tick positions in Hz and values are their labels, with an empty
                    // string marking a tick without a label. The VA8600 scale starts at 200 Hz,
                    // matching GetStartFrequency.
                    frequencyAxisScale = new Dictionary<int, string>()
                    {
                        {200, "200 Hz"},
                        {300, "300 Hz"},
                        {400, ""},
                        {500, "500 Hz"},
                        {600, ""},
                        {700, ""},
                        {800, ""},
                        {900, ""},
                        {1000, "1 kHz"},
                        {2000, "2 kHz"},
                        {3000, "3 kHz"},
                        {4000, ""},
                        {5000, "5 kHz"},
                        {6000, ""},
                        {7000, ""},
                        {8000, ""},
                        {9000, ""},
                        {10000, "10 kHz"},
                        {20000, "20 kHz"},
                    };
                    break;
                case DeviceType.VA8150CV:
                case DeviceType.VA4300CV:
                    // The VA8150CV/VA4300CV scale reaches down to 20 Hz, the first entry of their
                    // grid, and from 200 Hz up repeats the VA8600 ticks.
                    frequencyAxisScale = new Dictionary<int, string>()
                    {
                        {20, "20 Hz"},
                        {30, "30 Hz"},
                        {40, ""},
                        {50, "50 Hz"},
                        {60, ""},
                        {70, ""},
                        {80, ""},
                        {90, ""},
                        {100, "100 Hz"},
                        {200, "200 Hz"},
                        {300, "300 Hz"},
                        {400, ""},
                        {500, "500 Hz"},
                        {600, ""},
                        {700, ""},
                        {800, ""},
                        {900, ""},
                        {1000, "1 kHz"},
                        {2000, "2 kHz"},
                        {3000, "3 kHz"},
                        {4000, ""},
                        {5000, "5 kHz"},
                        {6000, ""},
                        {7000, ""},
                        {8000, ""},
                        {9000, ""},
                        {10000, "10 kHz"},
                        {20000, "20 kHz"},
                    };
                    break;
            }

            return frequencyAxisScale;
        }
        #endregion

        #region Private Static Fields

        /// <summary>
        /// Default band centres in Hz for VA8600; index i pairs with index i of
        /// VA8600ImpedanceMonitoringBandWidthDefault.
        /// </summary>
        private static uint[] VA8600ImpedanceMonitoringCentreFrequencyDefault = { 400, 900, 3500 };

        /// <summary>
        /// Computed once during static initialization, giving { 23, 23, 187 }. Field initializers
        /// run in textual order, so this relies on GetBandWidthForToneGenerator reading no static
        /// fields. The centre values are repeated here as literals rather than read from the array
        /// above, so the two must be changed together.
        /// </summary>
        private static uint[] VA8600ImpedanceMonitoringBandWidthDefault = { GetBandWidthForToneGenerator(DeviceType.VA8600, 400),
            GetBandWidthForToneGenerator(DeviceType.VA8600, 900),
            GetBandWidthForToneGenerator(DeviceType.VA8600, 3500) };

        /// <summary>
        /// Frequency list in order of the discrete values of the device
        /// </summary>
        private static float[] VA8600ImpedanceMonitoringFrequencyList = 
        {
               23.4375f,   46.875f,  70.3125f,   93.75f, 117.1875f,   140.625f, 164.0625f,  187.5f, 210.9375f,  234.375f, 
              257.8125f,  281.25f,  304.6875f,  328.125f, 351.5625f,  375f,    398.4375f,  421.875f, 445.3125f,  468.75f, 
              492.1875f,  515.625f, 539.0625f,  562.5f,   585.9375f,  609.375f, 632.8125f,  656.25f, 679.6875f,  703.125f, 
              726.5625f,  750f,     773.4375f,  796.875f, 820.3125f,  843.75f, 867.1875f,  890.625f, 914.0625f,  937.5f, 
              960.9375f,  984.375f, 1007.8125f, 1031.25f, 1054.6875f, 1078.125f,1101.5625f, 1125f,  1148.4375f, 1171.875f,

             1312.5f, 1500f, 1687.5f, 1875f, 2062.5f, 2250f, 2437.5f, 2625f, 2812.5f, 3000f,
             3187.5f, 3375f, 3562.5f, 3750f, 3937.5f, 4125f, 4312.5f, 4500f, 4687.5f, 4875f,
             5062.5f, 5250f, 5437.5f, 5625f, 5812.5f, 6000f, 6187.5f, 6375f, 6562.5f, 6750f,
             6937.5f, 7125f, 7312.5f, 7500f, 7687.5f, 7875f, 8062.5f, 8250f, 8437.5f, 8625f,
             8812.5f, 9000f, 9187.5f, 9375f, 9562.5f, 9750f, 9937.5f, 10125f, 10312.5f, 10500f,
             10687.5f, 10875f, 11062.5f, 11250f, 11437.5f, 11625f, 11812.5f, 12000f, 12187.5f, 12375f,
             12562.5f, 12750f, 12937.5f, 13125f, 13312.5f, 13500f, 13687.5f, 13875f, 14062.5f, 14250f,
             14437.5f, 14625f, 14812.5f, 15000f, 15187.5f, 15375f, 15562.5f, 15750f, 15937.5f, 16125f,
             16312.5f, 16500f, 16687.5f, 16875f, 17062.5f, 17250f, 17437.5f, 17625f, 17812.5f, 18000f,
             18187.5f, 18375f, 18562.5f, 18750f, 18937.5f, 19125f, 19312.5f, 19500f, 19687.5f, 19875f
        };

        /// <summary>
        /// Default band centres in Hz for VA8150CV/VA4300CV; the fourth band at 12000 Hz is what
        /// gives these devices a band count of 4.
        /// </summary>
        private static uint[] VAXXXXCVImpedanceMonitoringCentreFrequencyDefault = { 400, 900, 3500, 12000 };

        /// <summary>
        /// Built with DeviceType.VA8150CV, but VA4300CV takes the same branch of
        /// GetBandWidthForToneGenerator, so one array serves both; the result is { 2, 2, 23, 23 }.
        /// </summary>
        private static uint[] VAXXXXCVImpedanceMonitoringBandWidthDefault = { GetBandWidthForToneGenerator(DeviceType.VA8150CV, 400),
            GetBandWidthForToneGenerator(DeviceType.VA8150CV, 900),
            GetBandWidthForToneGenerator(DeviceType.VA8150CV, 3500),
            GetBandWidthForToneGenerator(DeviceType.VA8150CV, 12000) };


        /// <summary>
        /// Frequency list in order of the discrete values of the device
        /// </summary>
        private static float[] VAXXXXCVImpedanceMonitoringFrequencyList = 
        {
            20f, 23.43750000f, 26.36718750f, 29.29687500f, 32.22656250f, 35.15625000f, 38.08593750f, 41.01562500f,
            43.94531250f, 46.87500000f, 49.80468750f, 52.73437500f, 55.66406250f, 58.59375000f, 61.52343750f, 64.45312500f,
            67.38281250f, 70.31250000f, 73.24218750f, 76.17187500f, 79.10156250f, 82.03125000f, 84.96093750f, 87.89062500f,
            90.82031250f, 93.75000000f, 96.67968750f, 99.60937500f, 102.53906250f, 105.46875000f, 108.39843750f, 111.32812500f,
            114.25781250f, 117.18750000f, 120.11718750f, 123.04687500f, 125.97656250f, 128.90625000f, 131.83593750f, 134.76562500f,
            137.69531250f, 140.62500000f, 143.55468750f, 146.48437500f, 149.41406250f, 152.34375000f, 155.27343750f, 158.20312500f,
            161.13281250f, 164.06250000f, 166.99218750f, 169.92187500f, 172.85156250f, 175.78125000f, 178.71093750f, 181.64062500f,
            184.57f, 190.43f, 193.359f, 196.289f, 199.219f, 205.078f, 208.008f, 210.938f,
            216.797f, 219.727f, 222.656f, 228.516f, 231.445f, 237.305f, 240.234f, 246.094f,
            249.023f, 254.883f, 260.742f, 263.672f, 269.531f, 275.391f, 278.32f, 284.18f,
            290.039f, 295.898f, 301.758f, 307.617f, 313.477f, 319.336f, 325.195f, 331.055f,
            336.914f, 342.773f, 348.633f, 357.422f, 363.281f, 369.141f, 375.66f, 383.789f,
            389.648f, 398.438f, 404.297f, 413.086f, 421.875f, 427.734f, 436.523f, 445.312f,
            454.102f, 462.891f, 471.68f, 480.469f, 489.258f, 498.047f, 506.836f, 515.625f,
            524.414f, 536.133f, 544.922f, 556.641f, 565.43f, 577.148f, 588.867f, 597.656f,
            609.375f, 621.094f, 632.812f, 644.531f, 656.25f, 670.898f, 682.617f, 694.336f,
            708.984f, 720.703f, 735.352f, 747.07f, 761.719f, 776.367f, 791.016f, 805.664f,
            820.312f, 837.891f, 852.539f, 867.188f, 884.766f, 902.344f, 916.992f, 934.57f,
            952.148f, 969.727f, 990.234f, 1007.81f, 1025.39f, 1045.9f, 1066.41f, 1083.98f,
            1104.49f, 1125f, 1148.44f, 1168.95f, 1189.45f, 1212.89f, 1236.33f, 1259.77f,
            1283.2f, 1306.64f, 1330.08f, 1356.45f, 1382.81f, 1406.25f, 1432.62f, 1461.91f,
            1488.28f, 1514.65f, 1543.95f, 1573.24f, 1602.54f, 1631.84f, 1664.06f, 1696.29f,
            1725.59f, 1757.81f, 1792.97f, 1825.2f, 1860.35f, 1895.51f, 1930.66f, 1965.82f,
            2003.91f, 2041.99f, 2080.08f, 2118.16f, 2159.18f, 2197.27f, 2238.28f, 2282.23f,
            2323.24f, 2367.19f, 2414.06f, 2460.94f, 2507.81f, 2554.69f, 2601.56f, 2648.44f,
            2695.31f, 2742.19f, 2789.06f, 2859.38f, 2906.25f, 2953.12f, 3023.44f, 3070.31f,
            3117.19f, 3187.5f, 3257.81f, 3304.69f, 3375f, 3421.88f, 3492.19f, 3562.5f,
            3632.81f, 3703.12f, 3773.44f, 3843.75f, 3914.06f, 3984.38f, 4054.69f, 4125f,
            4218.75f, 4289.06f, 4359.38f, 4453.12f, 4546.88f, 4617.19f, 4710.94f, 4804.69f,
            4875f, 4968.75f, 5062.5f, 5156.25f, 5273.44f, 5367.19f, 5460.94f, 5554.69f,
            5671.88f, 5765.62f, 5882.81f, 6000f, 6117.19f, 6210.94f, 6328.12f, 6445.31f,
            6585.94f, 6703.12f, 6820.31f, 6960.94f, 7078.12f, 7218.75f, 7359.38f, 7500f,
            7640.62f, 7781.25f, 7921.88f, 8062.5f, 8226.56f, 8367.19f, 8531.25f, 8695.31f,
            8859.38f, 9023.44f, 9187.5f, 9351.56f, 9539.06f, 9726.56f, 9890.62f, 10078.1f,
            10265.6f, 10453.1f, 10664.1f, 10851.6f, 11062.5f, 11273.4f, 11484.4f, 11695.3f,
            11906.2f, 12140.6f, 12375f, 12609.4f, 12843.8f, 13078.1f, 13312.5f, 13570.3f,
            13828.1f, 14085.9f, 14343.8f, 14625f, 14882.8f, 15164.1f, 15468.8f, 15750f,
            16031.2f, 16335.9f, 16640.6f, 16968.8f, 17273.4f, 17601.6f, 17929.7f, 18281.2f,
            18609.4f, 18960.9f, 19312.5f, 19687.5f, 20039.1f, 20414.1f, 20812.5f, 21187.5f,
            21585.9f
        };

        #endregion
    }
}
