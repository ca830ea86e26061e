/*
 * Exception type for failures while saving a project, offering the standard message,
 * inner-exception and serialization-info constructors.
 */
using System;
using System.Runtime.Serialization;
using Teltetia.Core;

namespace Teltetia.BusinessLayer
{
    public class SaveProjectException : Exception
    {
        /// <summary>
        /// The parameterless form falls back to the default exception message.
        /// </summary>
        public SaveProjectException() : base()
        {
        }

        public SaveProjectException(string message): base(message)
        {
        }

        public SaveProjectException(string message, Exception inner): base(message, inner)
        {
        }

        protected SaveProjectException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
