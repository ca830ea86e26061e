/*
 * Checks that DeviceFirmwareInformation picks its latest version by the files' image versions, not
 * by the order in which they are added. HostFile builds an embedded-device firmware file with a
 * fixed bootloader version and the given primary and secondary image versions.
 */
using Teltetia.Devices;
using Teltetia.Gui.Services.Firmware;
using Teltetia.Network.Firmware;
using Xunit;

namespace Teltetia.Gui.Tests
{
    public class FirmwareTests
    {
        private static FirmwareFile HostFile(string name, string primary, string secondary)
        {
            return new FirmwareFile(name)
            {
                FirmwareFileType = FirmwareFileTypes.EmbeddedDevice,
                BootloaderVersion = "Jul 17 2015, 00:01:44",
                PrimaryImageVersion = primary,
                SecondaryImageVersion = secondary,
            };
        }

        [Fact]
        public void AnOlderHostFileFoundAfterANewerOneDoesNotBecomeTheLatest()
        {
            // As the repository scan adds the files of one device type, the newer one first.
            var information = new DeviceFirmwareInformation(DeviceType.MS1);
            FirmwareFile newer = HostFile("new.XBin", "Mar 02 2016, 10:00:00", "Jan 05 2016, 10:00:00");
            information.AddFirmwareVersion(newer);
            // This file has the same secondary image but an older primary image. It is kept in the
            // list, but the newer file stays the latest.
            information.AddFirmwareVersion(HostFile("old.XBin", "Feb 01 2016, 10:00:00", "Jan 05 2016, 10:00:00"));

            Assert.Same(newer, information.LatestVersion);
            Assert.Equal(2, information.FirmwareVersions.Count);
        }
    }
}
