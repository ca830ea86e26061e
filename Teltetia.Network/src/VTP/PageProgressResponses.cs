namespace Teltetia.Network.VTP
{
    /// <summary>
    /// None is 0, the default before any response arrives.
    /// </summary>
    public enum PageProgressResponses
    {
        None,
        NewRequest,
        Active,
        DuplicateId,    // Responses used to signal to the gui that a user provided id 'whatever' needs changing.
        Failed,
        Cancelled,
        Overridden,
        Timeout,
        Complete,
        Truncated,
        AutoRepeatWaiting,
        AutoRepeatComplete,
    }
}
