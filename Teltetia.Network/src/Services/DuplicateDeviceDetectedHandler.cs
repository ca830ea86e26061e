/*
 * Callback that receives DuplicateDeviceEventArgs for a detected duplicate device.
 */
namespace Teltetia.Network.Services
{
    public delegate void DuplicateDeviceDetectedHandler(DuplicateDeviceEventArgs e);
}
