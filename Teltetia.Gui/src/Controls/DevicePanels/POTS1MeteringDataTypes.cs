using Teltetia.Network.Metering;

namespace Teltetia.Gui.Controls.DevicePanels
{
    /// <summary>
    /// The metering data a POTS1 line reports, named for the line and valued as the MeteringDataTypes they
    /// arrive as, so a value casts to MeteringDataTypes.
    /// </summary>
    public enum POTS1MeteringDataTypes : byte
    {
        POTS1LineReady = MeteringDataTypes.TelcoLineReady,
        POTS1LineRinging = MeteringDataTypes.TelcoLineRinging,
        POTS1LineInUse = MeteringDataTypes.TelcoLineInUse,
        POTS1LineFaultMessage = MeteringDataTypes.POTSLineFaultMessage,
        POTS1LineVoltage = MeteringDataTypes.POTSLineVoltage,
        POTS1LineCurrent = MeteringDataTypes.POTSLineCurrent
    }
}
