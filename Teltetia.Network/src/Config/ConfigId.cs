/*
 * Identifies a configuration by five values: the machine that made it, when its project was
 * created and compiled, whether a release build made it, and a GUI build number. The object is
 * read-only after construction. It is filled by the main constructor, copied field by field from
 * another id, or left in the blank state that IsBlank detects. IsEqualTo, Equals and GetHashCode
 * use the same five fields and pass both times through KermitTime.ConvertToTimeTFromDateTime
 * first, so DateTimes that convert to the same value count as equal. HasANewerCompileTime compares
 * the converted compile times alone.
 */
using System;
using Teltetia.Network.Time;

namespace Teltetia.Network.Config
{
    public class ConfigId
    {
        public uint SourceMachineId
        {
            get
            {
                return sourceMachineId;
            }
        }
        public DateTime ProjectCreationTime
        {
            get
            {
                return projectCreationTime;
            }
        }
        public DateTime ProjectCompilationTime
        {
            get
            {
                return projectCompilationTime; 
            }
        }
        public bool WasCreatedWithAReleaseVersion
        {
            get
            {
                return wasCreatedWithAReleaseVersion;
            }
        }

        public uint GUIBuildNumber
        {
            get
            {
                return guiBuildNumber;
            }
        }

        //------- Creation of IDs ---------------
        public ConfigId(uint sourceMachineId, DateTime projectCreationTime, DateTime projectCompilationTime, bool wasCreatedWithAReleaseVersion, uint guiBuildNumber = 0)
        {
            this.sourceMachineId = sourceMachineId;
            this.projectCreationTime = projectCreationTime;
            this.projectCompilationTime = projectCompilationTime;
            this.wasCreatedWithAReleaseVersion = wasCreatedWithAReleaseVersion;
            this.guiBuildNumber = guiBuildNumber;
        }

        /// <summary>
        /// Copies the five values; a null argument throws NullReferenceException before any field
        /// is set.
        /// </summary>
        public ConfigId(ConfigId configId) : this(configId.SourceMachineId, configId.ProjectCreationTime, configId.ProjectCompilationTime, configId.WasCreatedWithAReleaseVersion, configId.GUIBuildNumber)
        {
        }

        /// <summary>
        /// Leaves both times at KermitTime.TheEpoch and the other fields at zero or false, so
        /// IsBlank returns true for this id.
        /// </summary>
        public ConfigId()
        {

        }

        public bool IsBlank()
        {
            // All five fields must be at their defaults. Any single non-default value, such as a
            // GUI build number of 1, makes the id non-blank.
            if (sourceMachineId == 0 && projectCreationTime == KermitTime.TheEpoch && projectCompilationTime == KermitTime.TheEpoch && !wasCreatedWithAReleaseVersion && guiBuildNumber == 0)
            {
                return true;
            }

            return false;
        }

        public bool HasANewerCompileTime(ConfigId otherId)
        {
            // True only when this id's converted compile time is strictly later. Equal times give
            // false, and a null otherId throws.
            if (KermitTime.ConvertToTimeTFromDateTime(otherId.ProjectCompilationTime) < KermitTime.ConvertToTimeTFromDateTime(projectCompilationTime))
            {
                return true;
            }

            return false;
        }

        public bool IsEqualTo(ConfigId otherId)
        {
            // A null argument gives false here rather than throwing.
            if (otherId != null && otherId.SourceMachineId == sourceMachineId &&
                KermitTime.ConvertToTimeTFromDateTime(otherId.ProjectCreationTime) == KermitTime.ConvertToTimeTFromDateTime(projectCreationTime) &&
                KermitTime.ConvertToTimeTFromDateTime(otherId.ProjectCompilationTime) == KermitTime.ConvertToTimeTFromDateTime(projectCompilationTime) &&
                otherId.WasCreatedWithAReleaseVersion == wasCreatedWithAReleaseVersion && otherId.GUIBuildNumber == guiBuildNumber)
            {
                return true;
            }

            return false;
        }

        public override string ToString()
        {
            // The machine id prints as eight upper-case hex digits, so 26 becomes 0000001A. In the
            // custom date formats, '/' and ':' are replaced by the current culture's separators,
            // so the text can vary from one machine to another.
            return SourceMachineId.ToString("X8") + ": " + projectCreationTime.ToString("HH:mm:ss dd/MM/yy") + " | " + projectCompilationTime.ToString("HH:mm:ss dd/MM/yy") +
                (wasCreatedWithAReleaseVersion ? " Release Build: " : " Beta Build: ") + guiBuildNumber.ToString();
        }

        public override bool Equals(object obj)
        {
            ConfigId otherId = obj as ConfigId;

            if(otherId != null)
            {
                return SourceMachineId == otherId.SourceMachineId
                    && KermitTime.ConvertToTimeTFromDateTime(ProjectCreationTime) == KermitTime.ConvertToTimeTFromDateTime(otherId.ProjectCreationTime)
                    && KermitTime.ConvertToTimeTFromDateTime(ProjectCompilationTime) == KermitTime.ConvertToTimeTFromDateTime(otherId.ProjectCompilationTime)
                    && WasCreatedWithAReleaseVersion == otherId.WasCreatedWithAReleaseVersion
                    && GUIBuildNumber == otherId.GUIBuildNumber;
            }

            // For anything that is not a ConfigId this falls back to object equality. That is
            // always false here, since obj is then either null or not this instance.
            return base.Equals(obj);
        }
        /// <summary>
        /// Hashes the same fields as Equals, with times taken after time_t conversion, so two
        /// ConfigIds that are equal hash the same.
        /// </summary>
        public override int GetHashCode()
        {
            // unchecked lets the multiply-and-add wrap on overflow instead of throwing when the
            // build checks arithmetic.
            unchecked
            {
                int hash = sourceMachineId.GetHashCode();
                hash = hash * 31 + KermitTime.ConvertToTimeTFromDateTime(projectCreationTime).GetHashCode();
                hash = hash * 31 + KermitTime.ConvertToTimeTFromDateTime(projectCompilationTime).GetHashCode();
                hash = hash * 31 + wasCreatedWithAReleaseVersion.GetHashCode();
                hash = hash * 31 + guiBuildNumber.GetHashCode();
                return hash;
            }
        }

        /// <summary>
        /// Both times start at KermitTime.TheEpoch, which is the value IsBlank tests for.
        /// </summary>
        private DateTime              projectCompilationTime              = KermitTime.TheEpoch;
        private DateTime              projectCreationTime                 = KermitTime.TheEpoch;
        private uint                  sourceMachineId;
        private uint                  guiBuildNumber;
        private bool                  wasCreatedWithAReleaseVersion;
    }
}
