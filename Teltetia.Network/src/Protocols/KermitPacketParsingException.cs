namespace Teltetia.Network.Protocols
{
    using System;

    /// <summary>
    /// A received frame claims to be a Kermit packet but its header or sections cannot be read.
    /// </summary>
    public class KermitPacketParsingException : Exception
    {
        public KermitPacketParsingException(string message)
            : base(message)
        {
        }
    }
}
