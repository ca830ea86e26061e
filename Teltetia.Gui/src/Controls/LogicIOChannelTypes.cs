namespace Teltetia.Gui.Controls
{
    /// <summary>
    /// The Logic IO Channel type.
    /// </summary>
    public enum LogicIOChannelTypes
    {
        /// <summary>
        /// Names the kinds of logic IO channels a control can show or edit.
        /// </summary>
        AnalogInput,
        AnalogOutput,
        DigitalInput,
        DigitalOutput,
        IM16DigitalInput,
        VirtualDigitalInput,
        IM16LEDOutput,
        ParmDigitalOutput
    }
}
