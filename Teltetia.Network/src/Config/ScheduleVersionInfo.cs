/*
 * Extends the configuration file version with the scheduler's enabled flag and the date that flag
 * last changed. Against another ScheduleVersionInfo, both the base version and the change date
 * must agree for IsNewerThan and HasTheSameVersionAs; against any other ConfigFileVersion the base
 * comparison alone decides. IsPresent treats an instance whose dates all equal
 * Network.Time.KermitTime.TheEpoch and whose source machine id is zero as absent.
 */
using System;

namespace Teltetia.Network.Config
{
    public class ScheduleVersionInfo : ConfigFileVersion
    {
        private bool _schedulerEnabled;
        private DateTime _dateScheduleEnabledWasLastChanged;

        #region Constructors

        public ScheduleVersionInfo()
        {
        }

        public ScheduleVersionInfo(ConfigId configVersion, DateTime dateOfGeneration, bool schedulerEnabled, DateTime dateScheduleEnabledWasLastChanged) : base(configVersion, dateOfGeneration)
        {
            SchedulerEnabled = schedulerEnabled;
            DateScheduleEnabledWasLastChanged = dateScheduleEnabledWasLastChanged;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns true if the scheduler is enabled.
        /// </summary>
        public bool SchedulerEnabled
        {
            get
            {
                return _schedulerEnabled;
            }
            set
            {
                _schedulerEnabled = value;
            }
        }

        /// <summary>
        /// Returns the date that the scheduler enabled status was last changed.
        /// </summary>
        public DateTime DateScheduleEnabledWasLastChanged
        {
            get
            {
                return _dateScheduleEnabledWasLastChanged;
            }
            set
            {
                _dateScheduleEnabledWasLastChanged = value;
            }
        }

        /// <summary>
        /// Needs both a newer base version and a strictly later change date; if the dates are equal
        /// the result is false even when the base is newer.
        /// </summary>
        public override bool IsNewerThan(ConfigFileVersion configFileVersion)
        {
            ScheduleVersionInfo rhs = configFileVersion as ScheduleVersionInfo;
            if (rhs != null)
            {
                if (!base.IsNewerThan(rhs))
                {
                    return false;
                }

                if (DateScheduleEnabledWasLastChanged <= rhs.DateScheduleEnabledWasLastChanged)
                {
                    return false;
                }

                return true;
            }

            // Falls back to the base comparison when the other version is not a
            // ScheduleVersionInfo, null included.
            return base.IsNewerThan(configFileVersion);
        }

        /// <summary>
        /// Same version means the base agrees and the change dates are exactly equal; the enabled
        /// flag itself is not compared.
        /// </summary>
        public override bool HasTheSameVersionAs(ConfigFileVersion configFileVersion)
        {
            ScheduleVersionInfo rhs = configFileVersion as ScheduleVersionInfo;
            if (rhs != null)
            {
                if (!base.HasTheSameVersionAs(rhs))
                {
                    return false;
                }

                if (DateScheduleEnabledWasLastChanged != rhs.DateScheduleEnabledWasLastChanged)
                {
                    return false;
                }

                return true;
            }

            return base.HasTheSameVersionAs(configFileVersion);
        }

        public override string ToString()
        {
            return ConfigVersion.ToString() + " " + DateOfGeneration.ToLongDateString() + " Enabled: " + SchedulerEnabled.ToString() + " @  " + DateScheduleEnabledWasLastChanged.ToLongDateString() + DateScheduleEnabledWasLastChanged.ToLongDateString();
        }

        /// <summary>
        /// Any single date away from the epoch, or a non-zero source machine id, makes this true.
        /// The scheduler flag is not checked, so an enabled scheduler with every date at the epoch
        /// and a zero source id still reads as absent.
        /// </summary>
        public bool IsPresent()
        {
            if (ConfigVersion.ProjectCompilationTime != Network.Time.KermitTime.TheEpoch)
            {
                return true;
            }
            if (ConfigVersion.ProjectCreationTime != Network.Time.KermitTime.TheEpoch)
            {
                return true;
            }
            if (ConfigVersion.SourceMachineId != 0)
            {
                return true;
            }
            if (DateOfGeneration != Network.Time.KermitTime.TheEpoch)
        {
            return true;
            }
            if (DateScheduleEnabledWasLastChanged != Network.Time.KermitTime.TheEpoch)
            {
                return true;
            }
            return false;
        }
        #endregion
    }
}
