/*
 * Exception type signalling that a project from a beta release is not supported, with the usual
 * four constructors, including the protected one that rebuilds the exception during
 * deserialization.
 */
using System;
using System.Runtime.Serialization;
using Teltetia.Core;

namespace Teltetia.BusinessLayer
{
    [Serializable]
    public class ProjectBetaReleaseNotSupportedException : Exception
    {
        public ProjectBetaReleaseNotSupportedException()
            : base()
        {
        }

        public ProjectBetaReleaseNotSupportedException(string message)
            : base(message)
        {
        }

        public ProjectBetaReleaseNotSupportedException(string message, Exception inner)
            : base(message, inner)
        {
        }

        protected ProjectBetaReleaseNotSupportedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
