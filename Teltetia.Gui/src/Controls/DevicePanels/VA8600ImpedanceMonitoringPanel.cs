namespace Teltetia.Gui.Controls.DevicePanels
{
    /// <summary>
    /// Line impedance monitoring panel of the VA8600 property dialog; it works as the generic
    /// amplifier panel does.
    /// </summary>
    public class VA8600ImpedanceMonitoringPanel : DeviceImpedanceMonitoringPanel
    {
    }
}
