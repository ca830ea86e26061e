using System;
using System.Collections.Generic;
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
            List<string> errors = new List<string>();

            if (autoRepeat.Enabled)
            {
                // With infinite playback the repetition count has no meaning, so its checks are
                // skipped.
                if (!autoRepeat.IsInfinitePlayback)
                {
                    // Repetitions
                    if ((autoRepeat.RepetitionCount < 1) ||
                        (autoRepeat.RepetitionCount > 9999))
                    {
                        errors.Add(string.Format(Resources.IdErrAutoRepeatRepetitionCountMustBeWithinFirmwareLimits, 
                            autoRepeat.RepetitionCount,
                            1, 9999));
                    }
                }
                // The minimum and maximum apply only when the user may change the count at run
                // time. Each must lie within the firmware range.
                if (autoRepeat.CanModifyRepetitionCount)
                {
                    if ((autoRepeat.MinimumRepetitionCount < 1) ||
                        (autoRepeat.MinimumRepetitionCount > 9999))
                    {
                        errors.Add(string.Format(Resources.IdErrAutoRepeatMinimumRepetitionCountMustBeWithinFirmwareLimits, 
                            autoRepeat.MinimumRepetitionCount,
                            1, 9999));
                    }

                    if ((autoRepeat.MaximumRepetitionCount < 1) ||
                        (autoRepeat.MaximumRepetitionCount > 9999))
                    {
                        errors.Add(string.Format(Resources.IdErrAutoRepeatMaximumRepetitionCountMustBeWithinFirmwareLimits, 
                            autoRepeat.MaximumRepetitionCount,
                            1, 9999));
                    }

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
                if ((autoRepeat.RepetitionInterval < 0) ||
                    (autoRepeat.RepetitionInterval > 43200))
                {
                    errors.Add(string.Format(Resources.IdErrAutoRepeatRepetitionIntervalMustBeWithinFirmwareLimits, 
                        autoRepeat.RepetitionInterval,
                        0, 43200));
                }
                if (autoRepeat.CanModifyRepetitionInterval)
                {
                    if ((autoRepeat.MinimumRepetitionInterval < 0) ||
                        (autoRepeat.MinimumRepetitionInterval > 43200))
                    {
                        errors.Add(string.Format(Resources.IdErrAutoRepeatMinimumRepetitionIntervalMustBeWithinFirmwareLimits, 
                            autoRepeat.MinimumRepetitionInterval,
                            0, 43200));
                    }

                    if ((autoRepeat.MaximumRepetitionInterval < 0) ||
                        (autoRepeat.MaximumRepetitionInterval > 43200))
                    {
                        errors.Add(string.Format(Resources.IdErrAutoRepeatMaximumRepetitionIntervalMustBeWithinFirmwareLimits, 
                            autoRepeat.MaximumRepetitionInterval,
                            0, 43200));
                    }

                    // Unlike the count check, this one applies even with infinite playback.
                    if ((autoRepeat.RepetitionInterval < autoRepeat.MinimumRepetitionInterval) ||
                        (autoRepeat.RepetitionInterval > autoRepeat.MaximumRepetitionInterval))
                    {
                        errors.Add(String.Format(Resources.IdErrAutoRepeatRepetitionIntervalMustBeWithinConfiguredLimits,
                            autoRepeat.RepetitionInterval, autoRepeat.MinimumRepetitionInterval, autoRepeat.MaximumRepetitionInterval));
                    }
                }
            }
            return errors;
        }
    }
}
