namespace Teltetia.Gui.Controls
{
    /// <summary>
    /// Handler for an event raised when there has been a Crossover EQ parameter
    /// created or changed.
    /// </summary>
    public delegate void CrossoverEqEventHandler(object sender, CrossoverEqEventArgs e);
}
