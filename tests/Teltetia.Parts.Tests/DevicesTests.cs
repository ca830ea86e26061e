/*
 * Checks the device helpers through their public calls. Alarm codes are mapped to severities and
 * to the sub-id strings shown for them. Update packages are built from a details file plus a list
 * of image files, then read back. Each package test creates its inputs in a fresh folder, calls
 * CreateXPCBinFile, adds XPCBinFile.FileExtension to the path it passed, and only then calls the
 * readers on that full path. The second package test cuts the written file in half to see what the
 * file-name reader returns for a short package.
 */
using System.IO;
using Teltetia.Devices;
using Xunit;

namespace Teltetia.Parts.Tests
{
    public class DevicesTests
    {
        [Fact]
        public void AlarmSeveritiesAndSubIdsFollowTheTable()
        {
            // There is one code per expected severity, so the major, minor and unknown results are
            // each covered.
            Assert.Equal(AlarmSeverities.ALARM_TYPE_MAJOR, AlarmUtilites.MapAlarmCodeToSeverity(AlarmCodes.TELTETIA_ALARM_EMERGENCY));
            Assert.Equal(AlarmSeverities.ALARM_TYPE_MINOR, AlarmUtilites.MapAlarmCodeToSeverity(AlarmCodes.TTS1_MS1_PING_ALARM));
            Assert.Equal(AlarmSeverities.ALARM_TYPE_UNKNOWN, AlarmUtilites.MapAlarmCodeToSeverity(AlarmCodes.VA_THERMAL_ALARM));

            // Ping and port-fault sub-ids are 1-based hex; others stay plain decimal.
            Assert.Equal("10", AlarmUtilites.LocaliseSubId(AlarmCodes.TTS1_MS1_PING_ALARM, 15));
            // Sub-id 0 plus one gives 1, shown with two digits as 01, in the same way that 15 plus
            // one gives 16, shown in hex as 10 on the line above.
            Assert.Equal("01", AlarmUtilites.LocaliseSubId(AlarmCodes.LSI17_PORT_50_FAULT, 0));
            // Thermal codes are not localised, so 15 passes through unchanged.
            Assert.Equal("15", AlarmUtilites.LocaliseSubId(AlarmCodes.VA_THERMAL_ALARM, 15));
            // Port-fault codes accept localised sub-ids, but the power-fault code does not.
            Assert.True(AlarmUtilites.CodeSupportsLocalisedSubIds(AlarmCodes.LSI17_PORT_1_FAULT));
            Assert.False(AlarmUtilites.CodeSupportsLocalisedSubIds(AlarmCodes.LSI17_POWER_FAULT));
        }

        [Fact]
        public void XpcBinPackageIsWrittenAndReadBack()
        {
            string dir = TestFiles.NewFolder();
            string details = Path.Combine(dir, "details.bin");
            string image1 = Path.Combine(dir, "one.xm2");
            string image2 = Path.Combine(dir, "two.xm2");
            // The three payloads have different sizes so each can be told apart by its length when
            // it is read back.
            File.WriteAllBytes(details, TestFiles.Bytes(1000));
            File.WriteAllBytes(image1, TestFiles.Bytes(5000));
            File.WriteAllBytes(image2, TestFiles.Bytes(77));
            string list = Path.Combine(dir, "files.txt");
            // The list file holds full paths, one per line, but the package keeps only the file
            // names, as the file-name assertion below shows.
            File.WriteAllLines(list, new[] { image1, image2 });
            string package = Path.Combine(dir, "update");

            Assert.True(XPCBinFile.CreateXPCBinFile("Update", "all", "1.2.3", details, list, package));
            package += XPCBinFile.FileExtension;

            string description, allowed, version;
            Assert.True(XPCBinFile.ReadXPCBinHeader(package, out description, out allowed, out version));
            // The allowed value comes back in upper case, so "all" becomes "ALL".
            Assert.Equal(new[] { "Update", "ALL", "1.2.3" }, new[] { description, allowed, version });
            Assert.Equal(new[] { "one.xm2", "two.xm2" }, XPCBinFile.ReadXPCBinFilenames(package));

            // Each read sets length to the byte count of the data it returns, first 77 and then
            // 1000.
            int length = 0;
            Assert.Equal(File.ReadAllBytes(image2), XPCBinFile.ReadXPCBinBinary(package, "two.xm2", ref length));
            Assert.Equal(77, length);
            Assert.Equal(File.ReadAllBytes(details), XPCBinFile.ReadXPCBinPackageDetailsFileBinary(package, ref length));
            Assert.Equal(1000, length);
        }

        [Fact]
        public void ACutOffXpcBinPackageGivesNoFileList()
        {
            string dir = TestFiles.NewFolder();
            string details = Path.Combine(dir, "details.bin");
            string image = Path.Combine(dir, "one.xm2");
            File.WriteAllBytes(details, TestFiles.Bytes(1000));
            File.WriteAllBytes(image, TestFiles.Bytes(5000));
            string list = Path.Combine(dir, "files.txt");
            File.WriteAllLines(list, new[] { image });
            string package = Path.Combine(dir, "update");
            Assert.True(XPCBinFile.CreateXPCBinFile("Update", "all", "1.2.3", details, list, package));
            package += XPCBinFile.FileExtension;

            // A package copied only in part ends inside the image of its file.
            byte[] whole = File.ReadAllBytes(package);
            using (FileStream stream = File.Create(package))
            {
                // Only the first half of the bytes is kept, so the package is cut well short of
                // its end.
                stream.Write(whole, 0, whole.Length / 2);
            }
            // A short package yields null rather than a partial list.
            Assert.Null(XPCBinFile.ReadXPCBinFilenames(package));
        }
    }
}
