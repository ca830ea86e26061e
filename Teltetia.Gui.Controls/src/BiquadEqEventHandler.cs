namespace Teltetia.Gui.Controls
{
    /// <summary>
    /// Handler for an event raised when there has been a Biquad EQ parameter
    /// created or changed.
    /// </summary>
    public delegate void BiquadEqEventHandler(object sender, BiquadEqEventArgs e);
}
