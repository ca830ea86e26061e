/*
 * Exception type signalling that a system limit has been exceeded, with the standard four
 * constructors; the protected one rebuilds it from serialization info.
 */
using System;
using System.Runtime.Serialization;
using Teltetia.Core;

namespace Teltetia.BusinessLayer
{
    [Serializable]
    public class SystemLimitsExceededException : Exception
    {
        /// <summary>
        /// With no message argument, the default base class message applies.
        /// </summary>
        public SystemLimitsExceededException()
            : base()
        {
        }

        public SystemLimitsExceededException(string message)
            : base(message)
        {
        }

        public SystemLimitsExceededException(string message, Exception inner)
            : base(message, inner)
        {
        }

        protected SystemLimitsExceededException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
