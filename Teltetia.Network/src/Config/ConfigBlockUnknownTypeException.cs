/*
 * Exception type for an unrecognized config block type; each of its three constructors only
 * forwards to the matching ApplicationException constructor.
 */
using System;

using Teltetia.Network;

namespace Teltetia.Network.Config
{
    public class ConfigBlockUnknownTypeException : ApplicationException
    {
        public ConfigBlockUnknownTypeException() : base() { }
        public ConfigBlockUnknownTypeException(string message) : base(message) { }
        public ConfigBlockUnknownTypeException(string message, Exception innerException) : base(message, innerException) { }
    }
}
