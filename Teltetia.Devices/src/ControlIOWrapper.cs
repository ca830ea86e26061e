using System;

namespace Teltetia.Devices
{
    /// <summary>
    /// This static class contains various static objects and methods for various control I/O functions.
    /// </summary>
    public static class ControlIoWrapper
    {
        #region Constants

        /// <summary>
        /// This constant defines the minimum allowable range for a control I/O (param1 and param2).
        /// </summary>
        public const int RangeMin = 0;

        /// <summary>
        /// This constant defines the maximum allowable range for a control I/O (param1 and param2).
        /// </summary>
        public const int RangeMax = 255;

        /// <summary>
        /// This constant defines the minimum allowable threshold for a control I/O (param3 and param4).
        /// </summary>
        public const int ThresholdMin = 0;

        /// <summary>
        /// This constant defines the maximum allowable threshold for a control I/O (param3 and param4).
        /// </summary>
        public const int ThresholdMax = 255;

        /// <summary>
        /// This constant defines the minimum allowable step size for a control I/O increment or decrement (param5).
        /// </summary>
        public const int StepSizeMin = 0;

        /// <summary>
        /// This constant defines the maximum allowable step size for a control I/O increment or decrement (param5).
        /// </summary>
        public const int StepSizeMax = 255;

        /// <summary>
        /// This constant defines the minimum allowable amount of time to wait between the
        /// io action and the reset (only applies to pulse actions) (param6).
        /// </summary>        
        public const int PulseTimeMin = 100;

        /// <summary>
        /// This constant defines the maximum allowable amount of time to wait between the
        /// io action and the reset (only applies to pulse actions) (param6).
        /// </summary>        
        public const int PulseTimeMax = 1000;

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns the string associated with the type.
        /// </summary>
        /// <param name="type">The type for which to find the string.</param>
        /// <returns>The string associated with the specified type; otherwise, empty string.</returns>
        public static string GetCtrlInputActionString(ControlInputModes type)
        {
            // Each mode maps to a resource string; an unlisted mode gives an empty string, so
            // callers should not take empty as a valid label.
            switch (type)
            {
                case ControlInputModes.ADC:
                    return Resources.IdCtrlInAdc;

                case ControlInputModes.BistableActiveHigh:                    
                    return Resources.IdCtrlInBistableHi;                    

                case ControlInputModes.BistableActiveLow:
                    return Resources.IdCtrlInBistableLo;

                case ControlInputModes.ToggleActiveHigh:
                    return Resources.IdCtrlInToggleHi;
                    
                case ControlInputModes.ToggleActiveLow:
                    return Resources.IdCtrlInToggleLo;

                case ControlInputModes.ModeUpActiveHigh:
                    return Resources.IdCtrlInIncrementHi;

                case ControlInputModes.ModeUpActiveLow:
                    return Resources.IdCtrlInIncrementLo;

                case ControlInputModes.ModeDownActiveHigh:
                    return Resources.IdCtrlInDecrementHi;
                    
                case ControlInputModes.ModeDownActiveLow:
                    return Resources.IdCtrlInDecrementLo;

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Returns the string associated with the type.
        /// </summary>
        /// <param name="type">The type for which to find the string.</param>
        /// <returns>The string associated with the specified type; otherwise, empty string.</returns>
        public static string GetCtrlOutputActionString(ControlOutputActionType type)
        {
            // Only five output actions have labels; any other value gives an empty string.
            switch (type)
            {
                case ControlOutputActionType.StaticHigh:
                    return Resources.IdCtrlOutStaticHigh;

                case ControlOutputActionType.StaticLow:
                    return Resources.IdCtrlOutStaticLow;

                case ControlOutputActionType.PulseHigh:
                    return Resources.IdCtrlOutPulseHi;

                case ControlOutputActionType.PulseLow:
                    return Resources.IdCtrlOutPulseLo;

                case ControlOutputActionType.MonitoredStaticLow:
                    return Resources.IdMonitoredActiveLow;

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// This method gets the minimum range value (param1) associated with the specified action type, if any.
        /// </summary>
        /// <param name="type">The type for which to find the minimum value range.</param>
        /// <returns>The minimum value range associated with the specified type; otherwise, 0.</returns>
        public static uint GetCtrlOutputMinimumRangeValue(ControlOutputType type)
        {
            // Every output type currently starts its range at 0, including unknown types.
            switch (type)
            {
                case ControlOutputType.Digital:
                    return 0;

                case ControlOutputType.Level:
                    return 0;

                case ControlOutputType.Source:
                    return 0;

                default:
                    return 0;
            }
        }

        /// <summary>
        /// This method gets the maximum range value (param2) associated with the specified action type, if any.
        /// </summary>
        /// <param name="type">The type for which to find the maximum value range.</param>
        /// <returns>The maximum value range associated with the specified type; otherwise, 0.</returns>
        public static uint GetCtrlOutputMaximumRangeValue(ControlOutputType type)
        {
            switch (type)
            {
                case ControlOutputType.Digital:
                    return 255;

                case ControlOutputType.Level:
                    return 255;

                case ControlOutputType.Source:
                    // Source outputs take the full 32-bit range instead of 0 to 255, so a Source
                    // value can lie outside ControlIoWrapper's RangeMax.
                    return UInt32.MaxValue;

                default:
                    // An unknown type gives a maximum of 0, equal to its minimum, which leaves
                    // only the value 0.
                    return 0;
            }
        }

        /// <summary>
        /// This method returns the low threshold for the specified control input type.
        /// </summary>
        /// <param name="type">The type for which to return the low threshold.</param>
        /// <returns>The low threshold, if param3 and param4 apply to the specified type; otherwise, 0.</returns>
        public static uint GetCtrlInputLowThreshold(ControlInputModes type)
        {
            // Every listed mode uses a low threshold of 50; only unknown modes get 0.
            switch (type)
            {
                case ControlInputModes.ADC:
                    return 50;

                case ControlInputModes.BistableActiveHigh:
                    return 50;

                case ControlInputModes.BistableActiveLow:
                    return 50;

                case ControlInputModes.ModeDownActiveHigh:
                    return 50;

                case ControlInputModes.ModeDownActiveLow:
                    return 50;

                case ControlInputModes.ModeUpActiveHigh:
                    return 50;

                case ControlInputModes.ModeUpActiveLow:
                    return 50;

                case ControlInputModes.ToggleActiveHigh:
                    return 50;

                case ControlInputModes.ToggleActiveLow:
                    return 50;

                default:
                    return 0;
            }
        }

        /// <summary>
        /// Gets the input action type based on the low and high scalars.
        /// </summary>
        /// <param name="low">The low scalar.</param>
        /// <param name="high">The high scalar.</param>
        /// <returns>The input action type.</returns>
        public static ControlInputModes GetInputActionType(uint low, uint high)
        {
            // Each mode is checked in turn against its low and high thresholds; since every mode
            // currently uses 50 and 180, the first check, ADC, matches any such pair and the later
            // checks are never reached.
            if ((GetCtrlInputLowThreshold(ControlInputModes.ADC) == low) &&
                (GetCtrlInputHighThreshold(ControlInputModes.ADC) == high))
            {
                return ControlInputModes.ADC;
            }

            if ((GetCtrlInputLowThreshold(ControlInputModes.BistableActiveHigh) == low) &&
                (GetCtrlInputHighThreshold(ControlInputModes.BistableActiveHigh) == high))
            {
                return ControlInputModes.BistableActiveHigh;
            }

            if ((GetCtrlInputLowThreshold(ControlInputModes.BistableActiveLow) == low) &&
                (GetCtrlInputHighThreshold(ControlInputModes.BistableActiveLow) == high))
            {
                return ControlInputModes.BistableActiveLow;
            }

            if ((GetCtrlInputLowThreshold(ControlInputModes.ModeDownActiveHigh) == low) &&
                (GetCtrlInputHighThreshold(ControlInputModes.ModeDownActiveHigh) == high))
            {
                return ControlInputModes.ModeDownActiveHigh;
            }

            if ((GetCtrlInputLowThreshold(ControlInputModes.ModeDownActiveLow) == low) &&
                (GetCtrlInputHighThreshold(ControlInputModes.ModeDownActiveLow) == high))
            {
                return ControlInputModes.ModeDownActiveLow;
            }

            if ((GetCtrlInputLowThreshold(ControlInputModes.ModeUpActiveHigh) == low) &&
                (GetCtrlInputHighThreshold(ControlInputModes.ModeUpActiveHigh) == high))
            {
                return ControlInputModes.ModeUpActiveHigh;
            }

            if ((GetCtrlInputLowThreshold(ControlInputModes.ModeUpActiveLow) == low) &&
                (GetCtrlInputHighThreshold(ControlInputModes.ModeUpActiveLow) == high))
            {
                return ControlInputModes.ModeUpActiveLow;
            }

            if ((GetCtrlInputLowThreshold(ControlInputModes.ToggleActiveHigh) == low) &&
                (GetCtrlInputHighThreshold(ControlInputModes.ToggleActiveHigh) == high))
            {
                return ControlInputModes.ToggleActiveHigh;
            }

            if ((GetCtrlInputLowThreshold(ControlInputModes.ToggleActiveLow) == low) &&
                (GetCtrlInputHighThreshold(ControlInputModes.ToggleActiveLow) == high))
            {
                return ControlInputModes.ToggleActiveLow;
            }

            // A pair that matches no mode also gives ADC, so the result cannot tell a match from a
            // miss.
            return ControlInputModes.ADC;
        }

        /// <summary>
        /// This method returns the high threshold for the specified control input type.
        /// </summary>
        /// <param name="type">The type for which to return the high threshold.</param>
        /// <returns>The high threshold, if param3 and param4 apply to the specified type; otherwise, 0.</returns>
        public static uint GetCtrlInputHighThreshold(ControlInputModes type)
        {
            // Every listed mode uses a high threshold of 180, together with the low threshold of
            // 50 giving a 130-unit band inside the 0 to 255 threshold range.
            switch (type)
            {
                case ControlInputModes.ADC:
                    return 180;

                case ControlInputModes.BistableActiveHigh:
                    return 180;

                case ControlInputModes.BistableActiveLow:
                    return 180;

                case ControlInputModes.ModeDownActiveHigh:
                    return 180;

                case ControlInputModes.ModeDownActiveLow:
                    return 180;

                case ControlInputModes.ModeUpActiveHigh:
                    return 180;

                case ControlInputModes.ModeUpActiveLow:
                    return 180;

                case ControlInputModes.ToggleActiveHigh:
                    return 180;

                case ControlInputModes.ToggleActiveLow:
                    return 180;

                default:
                    return 0;
            }
        }
        #endregion
    }
}
