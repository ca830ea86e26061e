/*
 * Exception type for failures while opening a project, with the standard constructors: no
 * arguments, a message, a message with an inner exception, and the serialization constructor that
 * rebuilds it from stored data.
 */
using System;
using System.Runtime.Serialization;
using Teltetia.Core;

namespace Teltetia.BusinessLayer
{
    [Serializable]
    public class OpenProjectException : Exception
    {
        public OpenProjectException()
            : base()
        {
        }

        public OpenProjectException(string message)
            : base(message)
        {
        }

        public OpenProjectException(string message, Exception inner)
            : base(message, inner)
        {
        }

        protected OpenProjectException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
