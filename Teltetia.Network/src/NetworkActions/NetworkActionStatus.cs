using System;

namespace Teltetia.Network.NetworkActions
{
    /// <summary>
    /// Bit flags, so a status may combine states; Failed can appear along with a more specific
    /// failure bit.
    /// </summary>
    [Flags]
    public enum NetworkActionStatus
    {
        Initialised = 0x00000001,
        Started     = 0x00000002,
        WaitingToSend = 0x00000004,
        WaitingForResponse = 0x00000008,
        Finished    = 0x00000010,
        Failed      = 0x00000020,
        FailedTooManyRetries = 0x00000040,
        FailedDestinationOffline = 0x00000080,
        /// <summary>
        /// Bits kept for a percentage; HasProgressRelatedStatusFieldChanged masks them off.
        /// </summary>
        Percentages = 0x7F000000,
    }
}
