namespace Teltetia.Gui.Firmware
{
    /// <summary>
    /// Used to set the firmware update form mode
    /// </summary>
    public enum FirmwareViewMode
    {
        /// <summary>
        /// The stages the firmware update form moves through, passed to ChangeView.
        /// </summary>
        SelectFirmware,
        DownloadFirmware,
        SelectMoreFirmware,
        WaitingForRestart
    }
}
