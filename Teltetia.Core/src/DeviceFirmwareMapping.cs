/*
 * Describes one known firmware combination for a device type: firmware, boot loader and display
 * version strings, a numeric GUI version and three CobraNet CRC strings. The CompareTo overloads
 * check reported values against the mapping at three growing levels of detail. Each requires an
 * exact DeviceType match and compares strings case-insensitively. ToString and ToVerboseString
 * format the mapping for display, and the verbose form adds the CRCs only when they are present.
 */
using System;

using Teltetia.Devices;

namespace Teltetia.Core
{
    [Serializable]
    public class DeviceFirmwareMapping
    {
        #region Member Variables

        private DeviceType deviceType;
        private String bootLoaderVersion;
        private String firmwareVersion;
        private String displayVersion;
        private uint guiVersion;
        private String cobraNetBootCrc32;
        private String cobraNetDSPACrc32;
        private String cobraNetDSPBCrc32;

        #endregion

        /// <summary>
        /// Sets only the device type, to NONE. Every string stays null and guiVersion stays 0, so
        /// CompareTo fails for any other device type until DeviceType is set.
        /// </summary>
        public DeviceFirmwareMapping()
        {
            this.deviceType = DeviceType.NONE;
        }

        /// <summary>
        /// The firmware version comes before the boot loader version here, the reverse of the field
        /// order. Swapping them at a call site still compiles but stores the two values crosswise.
        /// </summary>
        public DeviceFirmwareMapping(DeviceType deviceType, String firmwareVersion, String bootLoaderVersion,
            String cobraNetBootCrc32, String cobraNetDSPACrc32, String cobraNetDSPBCrc32,
            String displayVersion, uint guiVersion)
        {
            this.deviceType = deviceType;
            this.firmwareVersion = firmwareVersion;
            this.bootLoaderVersion = bootLoaderVersion;
            this.cobraNetBootCrc32 = cobraNetBootCrc32;
            this.cobraNetDSPACrc32 = cobraNetDSPACrc32;
            this.cobraNetDSPBCrc32 = cobraNetDSPBCrc32;
            this.displayVersion = displayVersion;
            this.guiVersion = guiVersion;
        }

        public DeviceType DeviceType
        {
            get { return deviceType; }
            set { deviceType = value; }
        }

        public String FirmwareVersion
        {
            get { return firmwareVersion; }
            set { firmwareVersion = value; }
        }

        public String BootLoaderVersion
        {
            get { return bootLoaderVersion; }
            set { bootLoaderVersion = value; }
        }

        public String DisplayVersion
        {
            get { return displayVersion; }
            set { displayVersion = value; }
        }

        public uint GuiVersion
        {
            get { return guiVersion; }
            set { guiVersion = value; }
        }

        public String CobraNetBootCrc32
        {
            get { return cobraNetBootCrc32; }
            set { cobraNetBootCrc32 = value; }
        }

        public String CobraNetDSPACrc32
        {
            get { return cobraNetDSPACrc32; }
            set { cobraNetDSPACrc32 = value; }
        }

        public String CobraNetDSPBCrc32
        {
            get { return cobraNetDSPBCrc32; }
            set { cobraNetDSPBCrc32 = value; }
        }

        /// <summary>
        /// True when at least one of the three CRC strings is non-null and non-empty. A mapping
        /// that has only version data returns false.
        /// </summary>
        public Boolean HasCobranetData()
        {
            if (!String.IsNullOrEmpty(cobraNetBootCrc32) ||
                !String.IsNullOrEmpty(cobraNetDSPACrc32) ||
                !String.IsNullOrEmpty(cobraNetDSPBCrc32))
                return true;

            return false;
        }

        /// <summary>
        /// String.Compare with ignoreCase true treats "V2.1a" and "v2.1A" as equal. A null argument
        /// matches only a null stored value and never an empty string.
        /// </summary>
        public Boolean CompareTo(DeviceType deviceType, String firmwareVersion)
        {
            if (deviceType == this.deviceType && String.Compare(firmwareVersion, this.firmwareVersion, true) == 0)
                return true;

            return false;
        }

        public Boolean CompareTo(DeviceType deviceType, String firmwareVersion, String bootLoaderVersion)
        {
            if (deviceType == this.deviceType && 
                String.Compare(firmwareVersion, this.firmwareVersion, true) == 0 &&
                String.Compare(bootLoaderVersion, this.bootLoaderVersion, true) == 0)
                return true;

            return false;
        }

        /// <summary>
        /// The CRCs are also compared case-insensitively, so a stored "ab12" matches a reported
        /// "AB12". Any single mismatch, including null against a non-null value, gives false.
        /// </summary>
        public Boolean CompareTo(DeviceType deviceType, String firmwareVersion, String bootLoaderVersion,
            String cobraNetBootCrc32, String cobraNetDSPACrc32, String cobraNetDSPBCrc32)
        {
            if (deviceType == this.deviceType && 
                String.Compare(firmwareVersion, this.firmwareVersion, true) == 0 &&
                String.Compare(bootLoaderVersion, this.bootLoaderVersion, true) == 0 &&
                String.Compare(cobraNetBootCrc32, this.cobraNetBootCrc32, true) == 0 &&
                String.Compare(cobraNetDSPACrc32, this.cobraNetDSPACrc32, true) == 0 &&
                String.Compare(cobraNetDSPBCrc32, this.cobraNetDSPBCrc32, true) == 0)
                return true;

            return false;
        }

        /// <summary>
        /// With boot loader "1.0", firmware "2.3" and display "2.3b", this yields "1.0 | 2.3
        /// (2.3b)". Without a boot loader version it yields "2.3 (2.3b)". A null value is formatted
        /// as empty text.
        /// </summary>
        public override string ToString()
        {
            if (!String.IsNullOrEmpty(bootLoaderVersion) && !String.IsNullOrEmpty(bootLoaderVersion))
                return String.Format("{0} | {1} ({2})", bootLoaderVersion, firmwareVersion, displayVersion);

            return String.Format("{0} ({1})", firmwareVersion, displayVersion);
        }

        /// <summary>
        /// A null CRC becomes an empty string before upper-casing, so the CRCs "ab12", null and
        /// "cd34" give "1.0 | 2.3 (2.3b) | CN [AB12::CD34]". If the boot loader version is empty or
        /// no CRC is set, this falls back to ToString.
        /// </summary>
        public String ToVerboseString()
        {
            if (!String.IsNullOrEmpty(bootLoaderVersion) && this.HasCobranetData())
                return String.Format("{0} | {1} ({2}) | CN [{3}:{4}:{5}]", bootLoaderVersion, firmwareVersion, displayVersion,
                    (cobraNetBootCrc32 ?? String.Empty).ToUpper(), (cobraNetDSPACrc32 ?? String.Empty).ToUpper(), (cobraNetDSPBCrc32 ?? String.Empty).ToUpper());

            return this.ToString();
        }
    }
}
