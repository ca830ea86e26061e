namespace Teltetia.Gui.Controls
{
    /// <summary>
    /// Handler for an event raised when there has been an EQ list parameter
    /// created or changed.
    /// </summary>
    public delegate void BiquadEqListEventHandler(object sender, BiquadEqListEventArgs e);
}
