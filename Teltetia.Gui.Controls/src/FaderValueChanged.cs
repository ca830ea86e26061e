namespace Teltetia.Gui.Controls
{
    /// <summary>
    /// Represents the source of an event
    /// </summary>
    public enum EventSource
    {
        None,
        User,
        Programmatic
    }

    /// <summary>
    /// Passing the source lets handlers ignore programmatic changes and avoid feedback loops.
    /// </summary>
    public delegate void FaderValueChanged(object obj, EventSource src, double value);

}
