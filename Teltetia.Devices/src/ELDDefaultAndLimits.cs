/*
 * Maps each device type to its PLD and ELD capabilities and limits. These cover which ELD types it
 * accepts, the allowed PLD centre frequency range, the drop-point impedance ceiling, default and
 * limit tone levels, and the frequency grid used to snap a PLD centre frequency. Most lookups fall
 * back to 0, null, false, an empty list or -100 for device types they do not name, so callers
 * should confirm support first with SupportsPLDs or GetSupportedELDType. Bin snapping goes through
 * IMPLDToolset.GetBinFrequency. The VA8600 grid comes from ImpedanceMonitoringDefaultAndLimits and
 * the VA8150CV/VA4300CV grid from the PLD2 table at the end of this class.
 */
using System;
using System.Collections.Generic;

namespace Teltetia.Devices
{
    public static class ELDDefaultAndLimits
    {
        /// <summary>
        /// Returned by GetMaximumNumberOfELDs for every device type, whichever branch of its switch
        /// is taken.
        /// </summary>
        public const int MaximumELD1sPerOutputChannel = 15;

        public const float PLDTolerance = 20f;
        public const float PLDBandWidthSideRatio = 1f;

        /// <summary>
        /// Drop-point impedance ceilings read by GetMaxPldImpedance: 60 for VA8600, and for
        /// VA8150CV/VA4300CV either 50 or, when the additional impedance range is enabled, 100.
        /// </summary>
        public const float PLDDropPointMaxImpedanceForVA8600 = 60f;
        public const float PLDDropPointMaxImpedanceForQuantum = 50f;
        public const float PLDDropPointMaxImpedanceForQuantumHighIMRange = 100f;

        /// <summary>
        /// Limits read by GetMinPldCentreFrequency and GetMaxPldCentreFrequency. The PLD1 pair
        /// applies to VA8600 and the PLD2 pair to VA8150CV/VA4300CV, giving allowed ranges of
        /// 15000–20000 Hz and 17500–21100 Hz.
        /// </summary>
        public const float PLD1MinCentreFrequency = 15000f;
        public const float PLD2MinCentreFrequency = 17500f;
        public const float PLD1MaxCentreFrequency = 20000f;   // Set to 20kHz for backwards compatibility
        public const float PLD2MaxCentreFrequency = 21100f;

        /// <summary>
        /// Same value that ImpedanceMonitoringDefaultAndLimits.GetBandWidthForToneGenerator returns
        /// for VA8600 at frequencies of 1184 Hz and above.
        /// </summary>
        public const UInt32 PLDBandWidth = 187; 

        /// <summary>
        /// Determines if a DeviceType supports PLD
        /// </summary>
        /// <param name="deviceType">The input device type for which the information will be returned</param>
        /// <returns>true if the device type supports ELD</returns>
        public static bool SupportsPLDs(DeviceType deviceType)
        {
            // Only the three device types that also have a frequency grid in GetFrequencyList
            // report PLD support. VA8600 is accepted here but is not a PLD2 device.
            switch (deviceType)
            {
                case DeviceType.VA8600:
                case DeviceType.VA8150CV:
                case DeviceType.VA4300CV:
                    return true;
            }
            return false;
        }

        public static bool SupportsPLD2(DeviceType type)
        {
            // VA8600 gets false here even though SupportsPLDs accepts it, because it uses PLD1;
            // this split matches the PLD entry that GetSupportedELDType adds for each type.
            if (type == DeviceType.VA8150CV || type == DeviceType.VA4300CV)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public static bool IsPLD(ELDType type)
        {
            // ELDs and Tone are the non-PLD members; any value other than PLD1 or PLD2 gives
            // false.
            if (type == ELDType.PLD1 || type == ELDType.PLD2)
            {
                return true;
            }
            return false;
        }

        public static float GetMinPldCentreFrequency(DeviceType type)
        {
            // The 0 returned for any other type is not a real limit, so range checks against it
            // only make sense after SupportsPLDs has returned true.
            switch (type)
            {
                case DeviceType.VA8600:
                    return PLD1MinCentreFrequency;
                case DeviceType.VA8150CV:
                case DeviceType.VA4300CV:
                    return PLD2MinCentreFrequency;
            }
            return 0;
        }

        public static float GetMaxPldCentreFrequency(DeviceType type)
        {
            // An unsupported type gets 0 here as well, so its minimum and maximum are both 0 and
            // no centre frequency above 0 would pass a range check.
            switch (type)
            {
                case DeviceType.VA8600:
                    return PLD1MaxCentreFrequency;
                case DeviceType.VA8150CV:
                case DeviceType.VA4300CV:
                    return PLD2MaxCentreFrequency;
            }
            return 0;
        }

        public static float[] GetFrequencyList(DeviceType deviceType)
        {
            // VA8600 reuses its 150-entry impedance-monitoring grid, which tops out at 19875 Hz.
            // VA8150CV/VA4300CV use the dedicated PLD2 table instead of their impedance-monitoring
            // grid. Other types get null, which GetBinFrequency treats as having no grid.
            switch (deviceType)
            {
                case DeviceType.VA8600:
                    return ImpedanceMonitoringDefaultAndLimits.GetFrequencyList(DeviceType.VA8600);
                case DeviceType.VA8150CV:
                case DeviceType.VA4300CV:
                    return QuantumImpedanceMonitoringFrequenciesOfInterestForPLD2;
            }
            return null;
        }

        public static uint GetBinFrequency(DeviceType deviceType, float centerFrequency)
        {
            // Snaps to the nearest grid entry; a tie goes to the lower entry, values outside the
            // grid clamp to its first or last entry, and the chosen float is truncated to uint.
            // Example for VA8150CV at 19000 Hz: the first entry above is 19007.8125 and the one
            // below is 18984.375, at distances 7.8125 and 15.625, so 19007 is returned. For
            // VA8600, 20000 Hz lies above the grid top and yields 19875. For a type with no grid,
            // the input itself is truncated.
            return IMPLDToolset.GetBinFrequency(centerFrequency, GetFrequencyList(deviceType));
        }


        public static float GetStartFrequency(DeviceType deviceType)
        {
            // VA8600 takes the impedance-monitoring start of 200 Hz, not a PLD grid entry, while
            // VA8150CV/VA4300CV take the first PLD2 entry, 15000 Hz. Other types return 0 before
            // any indexing, so the null list GetFrequencyList gives them is never dereferenced.
            switch (deviceType)
            {
                case DeviceType.VA8600:
                    return ImpedanceMonitoringDefaultAndLimits.GetStartFrequency(deviceType);
                case DeviceType.VA8150CV:
                case DeviceType.VA4300CV:
                    return GetFrequencyList(deviceType)[0];
            }
            return 0;
        }

        public static float GetMaxPldImpedance(DeviceType type, bool supportAdditionalImpedanceRange)
        {
            // The boolean only matters for VA8150CV/VA4300CV; VA8600 gets 60 whatever its value,
            // and unsupported types get 0.
            switch (type)
            {
                case DeviceType.VA8600:
                    return PLDDropPointMaxImpedanceForVA8600;

                case DeviceType.VA8150CV:
                case DeviceType.VA4300CV:
                    return (supportAdditionalImpedanceRange) ? PLDDropPointMaxImpedanceForQuantumHighIMRange : PLDDropPointMaxImpedanceForQuantum;
            }

            return 0;
        }

        public static float GetPLDCentreFrequencyDefault(DeviceType type)
        {
            // The same 19000 Hz is returned for every device type; it lies inside both the VA8600
            // range of 15000–20000 Hz and the VA8150CV/VA4300CV range of 17500–21100 Hz.
            return 19000f;
        }

        public static float GetPLDToneLevelDefault(DeviceType type)
        {
            // VO4e shares the -55 branch with the labels that follow, because the blank line does
            // not end the case group. These are the same device types to which GetSupportedELDType
            // gives ELDs and Tone.
            switch (type)
            {
                case DeviceType.VO4e:

                case DeviceType.VA8600:
                case DeviceType.VA4030:
                case DeviceType.VA2060:
                case DeviceType.VA8150CV:
                case DeviceType.VA4300CV:
                    return -55f;
            }

            return -100f;
        }

        public static float GetPilotToneMinFrequency()
        {
            // The pilot tone frequency range of 1000 to 22000 Hz is the same for every device, so
            // these two methods take no device type.
            return 1000f;
        }

        public static float GetPilotToneMaxFrequency()
        {
            return 22000f;
        }

        public static float GetPilotToneMinLevel(DeviceType type)
        {
            // Only VA8600 has a raised minimum of -55; every other type, including
            // VA8150CV/VA4300CV, gets -100.
            switch (type)
            {
                case DeviceType.VA8600:
                    return -55f;
            }

            return -100f;
        }

        public static float GetPilotToneMaxLevel(DeviceType type)
        {
            // Same split and values as ImpedanceMonitoringDefaultAndLimits.GetMaxToneLevel: -29
            // for VA8150CV/VA4300CV and -14 for every other type, not just VA8600.
            if (type == DeviceType.VA8150CV || type == DeviceType.VA4300CV)
            {
                return -29f;
            }
            else
            {
                return -14f;
            }
        }

        /// <summary>
        /// This method returns the ELDTypes supported by a device type. 
        /// </summary>
        /// <returns></returns>
        public static List<ELDType> GetSupportedELDType(DeviceType type)
        {
            // A new list is built on every call, so callers may modify it; an unknown type gets an
            // empty list, never null.
            List<ELDType> supportedELDTypes = new List<ELDType>();

            // This first switch adds the PLD variant, so when present it is always element 0.
            // VA8600 yields PLD1, ELDs, Tone and VA8150CV/VA4300CV yield PLD2, ELDs, Tone.
            switch (type)
            {
                case DeviceType.VA8600:
                    supportedELDTypes.Add(ELDType.PLD1);
                    break;
                case DeviceType.VA8150CV:
                case DeviceType.VA4300CV:
                    supportedELDTypes.Add(ELDType.PLD2);
                    break;
            }

            // The second switch adds ELDs and Tone together. VO4e, VA4030 and VA2060 get only
            // these two, with VO4e joining the group through the blank-line fall-through.
            switch (type)
            {
                case DeviceType.VO4e:

                case DeviceType.VA8600:
                case DeviceType.VA4030:
                case DeviceType.VA2060:
                case DeviceType.VA8150CV:
                case DeviceType.VA4300CV:
                    supportedELDTypes.Add(ELDType.ELDs);
                    supportedELDTypes.Add(ELDType.Tone);
                    break;
            }

            return supportedELDTypes;
        }

        public static int GetMaximumNumberOfELDs(DeviceType type)
        {
            // Every branch, default included, returns the same constant, so the result is 15 for
            // any type.
            switch (type)
            {
                case DeviceType.VA8600:
                    return MaximumELD1sPerOutputChannel;
                case DeviceType.VA8150CV:
                    return MaximumELD1sPerOutputChannel;
                case DeviceType.VA4300CV:
                    return MaximumELD1sPerOutputChannel;
                default:
                    return MaximumELD1sPerOutputChannel;
            }
        }

        /// <summary>
        /// Ascending grid of 321 entries from 15000 to 22500 Hz in steps of 23.4375 Hz, used as the
        /// VA8150CV/VA4300CV PLD bin list. GetBinFrequency stops at the first entry greater than
        /// the target, so the order must stay ascending. The grid runs past PLD2MaxCentreFrequency
        /// (21100), so only its lower part is reachable by an in-range centre frequency.
        /// GetFrequencyList returns this array itself, so a write to an element changes every later
        /// lookup.
        /// </summary>
        public static float[] QuantumImpedanceMonitoringFrequenciesOfInterestForPLD2 = 
        {
            15000.00000f,  15023.43750f,   15046.87500f,  15070.31250f,
            15093.75000f,  15117.18750f,   15140.62500f,  15164.06250f,   15187.50000f,  15210.93750f,  15234.37500f,  15257.81250f,
            15281.25000f,  15304.68750f,   15328.12500f,  15351.56250f,   15375.00000f,  15398.43750f,  15421.87500f,  15445.31250f,
            15468.75000f,  15492.18750f,   15515.62500f,  15539.06250f,   15562.50000f,  15585.93750f,  15609.37500f,  15632.81250f,
            15656.25000f,  15679.68750f,   15703.12500f,  15726.56250f,   15750.00000f,  15773.43750f,  15796.87500f,  15820.31250f,
            15843.75000f,  15867.18750f,   15890.62500f,  15914.06250f,   15937.50000f,  15960.93750f,  15984.37500f,  16007.81250f,
            16031.25000f,  16054.68750f,   16078.12500f,  16101.56250f,   16125.00000f,  16148.43750f,  16171.87500f,  16195.31250f,
            16218.75000f,  16242.18750f,   16265.62500f,  16289.06250f,   16312.50000f,  16335.93750f,  16359.37500f,  16382.81250f,
            16406.25000f,  16429.68750f,   16453.12500f,  16476.56250f,   16500.00000f,  16523.43750f,  16546.87500f,  16570.31250f,
            16593.75000f,  16617.18750f,   16640.62500f,  16664.06250f,   16687.50000f,  16710.93750f,  16734.37500f,  16757.81250f,
            16781.25000f,  16804.68750f,   16828.12500f,  16851.56250f,   16875.00000f,  16898.43750f,  16921.87500f,  16945.31250f,
            16968.75000f,  16992.18750f,   17015.62500f,  17039.06250f,   17062.50000f,  17085.93750f,  17109.37500f,  17132.81250f,
            17156.25000f,  17179.68750f,   17203.12500f,  17226.56250f,   17250.00000f,  17273.43750f,  17296.87500f,  17320.31250f,
            17343.75000f,  17367.18750f,   17390.62500f,  17414.06250f,   17437.50000f,  17460.93750f,  17484.37500f,  17507.81250f,
            17531.25000f,  17554.68750f,   17578.12500f,  17601.56250f,   17625.00000f,  17648.43750f,  17671.87500f,  17695.31250f,
            17718.75000f,  17742.18750f,   17765.62500f,  17789.06250f,   17812.50000f,  17835.93750f,  17859.37500f,  17882.81250f,
            17906.25000f,  17929.68750f,   17953.12500f,  17976.56250f,   18000.00000f,  18023.43750f,  18046.87500f,  18070.31250f,
            18093.75000f,  18117.18750f,   18140.62500f,  18164.06250f,   18187.50000f,  18210.93750f,  18234.37500f,  18257.81250f,
            18281.25000f,  18304.68750f,   18328.12500f,  18351.56250f,   18375.00000f,  18398.43750f,  18421.87500f,  18445.31250f,
            18468.75000f,  18492.18750f,   18515.62500f,  18539.06250f,   18562.50000f,  18585.93750f,  18609.37500f,  18632.81250f,
            18656.25000f,  18679.68750f,   18703.12500f,  18726.56250f,   18750.00000f,  18773.43750f,  18796.87500f,  18820.31250f,
            18843.75000f,  18867.18750f,   18890.62500f,  18914.06250f,   18937.50000f,  18960.93750f,  18984.37500f,  19007.81250f,
            19031.25000f,  19054.68750f,   19078.12500f,  19101.56250f,   19125.00000f,  19148.43750f,  19171.87500f,  19195.31250f,
            19218.75000f,  19242.18750f,   19265.62500f,  19289.06250f,   19312.50000f,  19335.93750f,  19359.37500f,  19382.81250f,
            19406.25000f,  19429.68750f,   19453.12500f,  19476.56250f,   19500.00000f,  19523.43750f,  19546.87500f,  19570.31250f,
            19593.75000f,  19617.18750f,   19640.62500f,  19664.06250f,   19687.50000f,  19710.93750f,  19734.37500f,  19757.81250f,
            19781.25000f,  19804.68750f,   19828.12500f,  19851.56250f,   19875.00000f,  19898.43750f,  19921.87500f,  19945.31250f,
            19968.75000f,  19992.18750f,   20015.62500f,  20039.06250f,   20062.50000f,  20085.93750f,  20109.37500f,  20132.81250f,
            20156.25000f,  20179.68750f,   20203.12500f,  20226.56250f,   20250.00000f,  20273.43750f,  20296.87500f,  20320.31250f,
            20343.75000f,  20367.18750f,   20390.62500f,  20414.06250f,   20437.50000f,  20460.93750f,  20484.37500f,  20507.81250f,
            20531.25000f,  20554.68750f,   20578.12500f,  20601.56250f,   20625.00000f,  20648.43750f,  20671.87500f,  20695.31250f,
            20718.75000f,  20742.18750f,   20765.62500f,  20789.06250f,   20812.50000f,  20835.93750f,  20859.37500f,  20882.81250f,
            20906.25000f,  20929.68750f,   20953.12500f,  20976.56250f,   21000.00000f,  21023.43750f,  21046.87500f,  21070.31250f,
            21093.75000f,  21117.18750f,   21140.62500f,  21164.06250f,   21187.50000f,  21210.93750f,  21234.37500f,  21257.81250f,
            21281.25000f,  21304.68750f,   21328.12500f,  21351.56250f,   21375.00000f,  21398.43750f,  21421.87500f,  21445.31250f,
            21468.75000f,  21492.18750f,   21515.62500f,  21539.06250f,   21562.50000f,  21585.93750f,  21609.37500f,  21632.81250f,
            21656.25000f,  21679.68750f,   21703.12500f,  21726.56250f,   21750.00000f,  21773.43750f,  21796.87500f,  21820.31250f,
            21843.75000f,  21867.18750f,   21890.62500f,  21914.06250f,   21937.50000f,  21960.93750f,  21984.37500f,  22007.81250f,
            22031.25000f,  22054.68750f,   22078.12500f,  22101.56250f,   22125.00000f,  22148.43750f,  22171.87500f,  22195.31250f,
            22218.75000f,  22242.18750f,   22265.62500f,  22289.06250f,   22312.50000f,  22335.93750f,  22359.37500f,  22382.81250f,
            22406.25000f,  22429.68750f,   22453.12500f,  22476.56250f,   22500.00000f 
        };
    }
}
