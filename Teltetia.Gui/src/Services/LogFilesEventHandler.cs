/*
 * Delegate types for log callbacks: one takes a sender and LogUpdatedEventArgs, one takes a
 * DeviceTypeId, and the rest take no arguments.
 */
namespace Teltetia.Gui.Services
{
    public delegate void LogFileEntriesHandler(object sender, LogUpdatedEventArgs e);
    public delegate void LogFileUpdateCompletedHandler();
    public delegate void LogFileDeletionHandler();
    public delegate void MS1LogRetrievalBeginHandler();
    public delegate void MS1LogRetrievalEndHandler();
    public delegate void MS1LogRequestStatusHandler(Teltetia.Devices.DeviceTypeId _device);

}
