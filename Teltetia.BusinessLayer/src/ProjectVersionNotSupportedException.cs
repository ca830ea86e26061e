/*
 * Exception raised when a project's database version is not supported, optionally recording that
 * version and whether it is newer or older.
 */
using System;
using System.Runtime.Serialization;
using Teltetia.Core;

namespace Teltetia.BusinessLayer
{
    [Serializable]
    public class ProjectVersionNotSupportedException : Exception
    {
        public ProjectVersionNotSupportedException()
            : base()
        {
        }

        public ProjectVersionNotSupportedException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Only this constructor sets the version fields; with the others they stay null and false,
        /// so IsSame reports true.
        /// </summary>
        public ProjectVersionNotSupportedException(string message, string databaseVersion, bool isNewer, bool isOlder)
            : base(message)
        {
            this.databaseVersion = databaseVersion;
            this.isNewer = isNewer;
            this.isOlder = isOlder;
        }

        public ProjectVersionNotSupportedException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Restores only the base exception state; the version fields keep their defaults.
        /// </summary>
        protected ProjectVersionNotSupportedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        bool isNewer;
        public bool IsNewer
        {
            get { return this.isNewer; }
        }

        bool isOlder;
        public bool IsOlder
        {
            get { return this.isOlder; }
        }

        /// <summary>
        /// True only when neither flag is set; if both flags are passed as true, IsSame is false.
        /// </summary>
        public bool IsSame
        {
            get { return !this.isNewer && !this.isOlder; }
        }

        string databaseVersion;
        public string DatabaseVersion
        {
            get { return this.databaseVersion; }
        }
    }
}
