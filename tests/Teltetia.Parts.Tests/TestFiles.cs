/*
 * Creates a uniquely named folder under the system temp path and builds repeatable byte arrays for
 * the tests.
 */
using System;
using System.IO;

namespace Teltetia.Parts.Tests
{
    /// <summary>
    /// Temporary folders and data for the tests.
    /// </summary>
    internal static class TestFiles
    {
        public static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "teltetia-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        public static byte[] Bytes(int count)
        {
            var data = new byte[count];
            // Seeding with the length means equal lengths always give equal bytes within one
            // runtime.
            new Random(count).NextBytes(data);
            return data;
        }
    }
}
