namespace Teltetia.Gui.Controls.ELDControl
{
    //used in the elddriver for detecting ELD.  Keep the same values
    internal enum PLDStatus
    {
        /// <summary>
        /// Bit flags set by the ELD driver; the values must match the driver exactly.
        /// </summary>
        None = 0x00,
        NeedCalibration = 0x10,
        Calibrated = 0x20,
        Connected = 0x40,
        Fault = 0x80
    }
    //Keep same values as driver
    internal enum PLDDetectionStatus
    {
        /// <summary>
        /// Calibration steps in driver order; the values must stay the same as the driver's.
        /// </summary>
        NeedCalibration = 0,
        Failed,
        InProgressStep1,
        InProgressStep2,
        CalibrationFinished,
        Calibrated
    }
}
