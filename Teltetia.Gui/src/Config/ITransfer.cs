namespace Teltetia.Gui.Config
{
    /// <summary>
    /// A transfer of configuration to one device (MS1Transfer, TTS1Transfer); ConfigDownloadCommand
    /// keeps the transfers in progress in one list, whatever the device.
    /// </summary>
    public interface ITransfer
    {
    }
}
