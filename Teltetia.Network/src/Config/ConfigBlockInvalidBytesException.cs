/*
 * Exception type for config block bytes judged invalid; each of its three constructors only
 * forwards to the matching ApplicationException constructor.
 */
using System;

namespace Teltetia.Network.Config
{
    public class ConfigBlockInvalidBytesException : ApplicationException
    {
        public ConfigBlockInvalidBytesException() : base() { }
        public ConfigBlockInvalidBytesException(string message) : base(message) { }
        public ConfigBlockInvalidBytesException(string message, Exception innerException) : base(message, innerException) { }
    }
}
