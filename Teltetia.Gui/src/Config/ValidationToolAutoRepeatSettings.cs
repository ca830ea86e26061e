/*
 * Collects readable error messages for an auto-repeat setting by checking its repetition count and
 * repetition interval against the firmware system limits and against each other. The count and the
 * interval get parallel blocks. Each block checks the current value against the firmware range.
 * Only when that value may be modified does it also check the configured minimum and maximum
 * against the firmware range, and the current value against that configured pair.
 */
using System;
using System.Collections.Generic;
using Teltetia.Devices;
using Teltetia.Resource;

namespace Teltetia.Gui.Config
{
    public static class ValidationToolAutoRepeatSettings
    {
        /// <summary>
        /// Returns every error at once rather than stopping at the first. A disabled auto-repeat
        /// always yields an empty list.
        /// </summary>
        public static List<string> Validate(Teltetia.Core.AutoRepeat autoRepeat)
        {
            // Each failed check appends one message in the order the checks run, so a single bad
            // value can produce several entries. An empty list means the setting passed.
            List<string> errors = new List<string>();

            // When auto-repeat is off nothing below runs, so out-of-range stored values are not
            // reported at all.
            if (autoRepeat.Enabled)
            {
                // With infinite playback the repetition count has no meaning, so its checks are
                // skipped.
                if (!autoRepeat.IsInfinitePlayback)
                {
                    // Repetitions
                    if ((autoRepeat.RepetitionCount < FirmwareSystemLimits.MinimumRepetitionCount) ||
                        (autoRepeat.RepetitionCount > FirmwareSystemLimits.MaximumRepetitionCount))
                    {
                        // Format arguments are the offending value, then the firmware minimum and
                        // maximum. string.Format throws if the resource text uses a placeholder
                        // beyond index 2.
                        errors.Add(string.Format(Resources.IdErrAutoRepeatRepetitionCountMustBeWithinFirmwareLimits, 
                            autoRepeat.RepetitionCount,
                            FirmwareSystemLimits.MinimumRepetitionCount, FirmwareSystemLimits.MaximumRepetitionCount));
                    }
                }
                // The minimum and maximum apply only when the user may change the count at run
                // time. Each must lie within the firmware range.
                if (autoRepeat.CanModifyRepetitionCount)
                {
                    // Bounds are inclusive, so a minimum equal to either firmware limit passes.
                    // This block never compares the minimum with the maximum; an inverted pair
                    // shows up only in the configured-range check when playback is finite.
                    if ((autoRepeat.MinimumRepetitionCount < FirmwareSystemLimits.MinimumRepetitionCount) ||
                        (autoRepeat.MinimumRepetitionCount > FirmwareSystemLimits.MaximumRepetitionCount))
                    {
                        errors.Add(string.Format(Resources.IdErrAutoRepeatMinimumRepetitionCountMustBeWithinFirmwareLimits, 
                            autoRepeat.MinimumRepetitionCount,
                            FirmwareSystemLimits.MinimumRepetitionCount, FirmwareSystemLimits.MaximumRepetitionCount));
                    }

                    if ((autoRepeat.MaximumRepetitionCount < FirmwareSystemLimits.MinimumRepetitionCount) ||
                        (autoRepeat.MaximumRepetitionCount > FirmwareSystemLimits.MaximumRepetitionCount))
                    {
                        errors.Add(string.Format(Resources.IdErrAutoRepeatMaximumRepetitionCountMustBeWithinFirmwareLimits, 
                            autoRepeat.MaximumRepetitionCount,
                            FirmwareSystemLimits.MinimumRepetitionCount, FirmwareSystemLimits.MaximumRepetitionCount));
                    }

                    // The infinite-playback test is repeated here because this block sits outside
                    // the earlier one. The configured minimum and maximum are still checked
                    // against firmware even when the count itself is ignored.
                    if (!autoRepeat.IsInfinitePlayback)
                    {
                        // The set count must lie between the configured minimum and maximum. For
                        // example, 5 passes with a minimum of 2 and a maximum of 10. An inverted
                        // minimum and maximum make every count fail.
                        if ((autoRepeat.RepetitionCount < autoRepeat.MinimumRepetitionCount) ||
                            (autoRepeat.RepetitionCount > autoRepeat.MaximumRepetitionCount))
                        {
                            errors.Add(string.Format(Resources.IdErrAutoRepeatRepetitionCountMustBeWithinConfiguredLimits, 
                                autoRepeat.RepetitionCount, autoRepeat.MinimumRepetitionCount, autoRepeat.MaximumRepetitionCount));
                        }
                    }

                }

                // Repetition Interval
                if ((autoRepeat.RepetitionInterval < FirmwareSystemLimits.MinimumRepetitionInterval) ||
                    (autoRepeat.RepetitionInterval > FirmwareSystemLimits.MaximumRepetitionInterval))
                {
                    // Whenever auto-repeat is enabled, the interval is checked with no
                    // infinite-playback exemption.
                    errors.Add(string.Format(Resources.IdErrAutoRepeatRepetitionIntervalMustBeWithinFirmwareLimits, 
                        autoRepeat.RepetitionInterval,
                        FirmwareSystemLimits.MinimumRepetitionInterval, FirmwareSystemLimits.MaximumRepetitionInterval));
                }
                // This block mirrors the count block, and each check adds its message
                // independently. For example, an interval of 0 with a firmware minimum of 1 and a
                // configured minimum of 1 yields both the firmware message and the
                // configured-range message.
                if (autoRepeat.CanModifyRepetitionInterval)
                {
                    if ((autoRepeat.MinimumRepetitionInterval < FirmwareSystemLimits.MinimumRepetitionInterval) ||
                        (autoRepeat.MinimumRepetitionInterval > FirmwareSystemLimits.MaximumRepetitionInterval))
                    {
                        errors.Add(string.Format(Resources.IdErrAutoRepeatMinimumRepetitionIntervalMustBeWithinFirmwareLimits, 
                            autoRepeat.MinimumRepetitionInterval,
                            FirmwareSystemLimits.MinimumRepetitionInterval, FirmwareSystemLimits.MaximumRepetitionInterval));
                    }

                    if ((autoRepeat.MaximumRepetitionInterval < FirmwareSystemLimits.MinimumRepetitionInterval) ||
                        (autoRepeat.MaximumRepetitionInterval > FirmwareSystemLimits.MaximumRepetitionInterval))
                    {
                        errors.Add(string.Format(Resources.IdErrAutoRepeatMaximumRepetitionIntervalMustBeWithinFirmwareLimits, 
                            autoRepeat.MaximumRepetitionInterval,
                            FirmwareSystemLimits.MinimumRepetitionInterval, FirmwareSystemLimits.MaximumRepetitionInterval));
                    }

                    // Unlike the count check, this one applies even with infinite playback.
                    if ((autoRepeat.RepetitionInterval < autoRepeat.MinimumRepetitionInterval) ||
                        (autoRepeat.RepetitionInterval > autoRepeat.MaximumRepetitionInterval))
                    {
                        // Arguments are the value and the configured minimum and maximum, not the
                        // firmware bounds.
                        errors.Add(String.Format(Resources.IdErrAutoRepeatRepetitionIntervalMustBeWithinConfiguredLimits,
                            autoRepeat.RepetitionInterval, autoRepeat.MinimumRepetitionInterval, autoRepeat.MaximumRepetitionInterval));
                    }
                }
            }
            // The result may be empty but is never null.
            return errors;
        }
    }
}
