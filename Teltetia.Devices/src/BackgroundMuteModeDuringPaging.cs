/*
 * How background audio behaves during paging, stored as a byte from zero.
 */
namespace Teltetia.Devices
{
    public enum BackgroundMuteModeDuringPaging : byte
    {
        Mute, 
        Duck,
        Vox
    }
}
