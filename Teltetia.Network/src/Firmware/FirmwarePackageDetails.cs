/*
 * Holds a fixed description of a firmware package file: its full path, a description and a major
 * and minor version. The constructor sets all four values, and they are exposed read-only.
 */
namespace Teltetia.Network.Firmware
{
    public class FirmwarePackageDetails
    {
        private string description;
        private string filenameAndFullPath;
        private int minorVersion;
        private int majorVersion;

        public FirmwarePackageDetails(string filenameAndFullPath, string description,int majorVersion, int minorVersion)
        {
            this.filenameAndFullPath = filenameAndFullPath;
            this.description = description;
            this.majorVersion = majorVersion;
            this.minorVersion = minorVersion;
        }

        public string Description
        {
            get { return description; }
        }

        public string FilenameAndFullPath
        {
            get { return filenameAndFullPath; }
        }

        public int MajorVersion
        {
            get { return majorVersion; }
        }

        public int MinorVersion
        {
            get { return minorVersion; }
        }

        /// <summary>
        /// Formats as description, space, major.minor, then the path in parentheses with no space
        /// before it, e.g. "Main 2.5(pkg.bin)".
        /// </summary>
        public override string ToString()
        {
            return Description + " " + MajorVersion + "." + MinorVersion + "(" + FilenameAndFullPath + ")";
        }
    }
}
