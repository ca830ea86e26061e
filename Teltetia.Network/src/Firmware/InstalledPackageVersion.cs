/*
 * Holds a fixed description and a major and minor version number for an installed package, set
 * once in the constructor and exposed read-only.
 */
namespace Teltetia.Network.Firmware
{
    public class InstalledPackageVersion
    {
        private string description;
        private int majorVersion;
        private int minorVersion;

        public InstalledPackageVersion(string description, int majorNumber, int minorNumber)
        {
            this.description = description;
            majorVersion = majorNumber;
            minorVersion = minorNumber;
        }

        public string Description
        {
            get { return description; }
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
        /// Formats as description, space, major.minor, e.g. "Core 3.1"; a null description yields "
        /// 3.1".
        /// </summary>
        public override string ToString()
        {
            return Description + " " + MajorVersion + "." + MinorVersion;
        }
    }
}
