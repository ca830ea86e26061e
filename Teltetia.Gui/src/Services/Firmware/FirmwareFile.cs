using System;
using Teltetia.Devices;
using Teltetia.Network.Firmware;
using Teltetia.Network.Services;

namespace Teltetia.Gui.Services.Firmware
{
    /// <summary>
    /// Describes one firmware file and its image versions; versions are strings that are converted
    /// to dates for comparison.
    /// </summary>
    public class FirmwareFile
    {
        #region Private Properties

        private FirmwareFileTypes firmwareFileType;
        private DeviceType deviceType;

        #endregion

        #region Public Properties

        public string Filename;
        public string Description;
        public string AllowedDevices;
        public string PrimaryImageVersion;
        public string BootloaderVersion;
        public string SecondaryImageVersion;
        public string CobraNetBootloaderCRC32;
        public string CobraNetDSPACRC32;
        public string CobraNetDSPBCRC32;

        /// <summary>
        /// This is the memory location for this version of the firmware that will allow a device
        /// to softreboot into. The bootloader must jump to this location to execute the new firmware.
        /// </summary>
        public uint SoftRebootJumpLocation;
        #endregion

        public FirmwareFile(string filename)
        {
            Filename = filename;
        }

        /// <summary>
        /// This will be unspecified for a device that doesn't have matching 
        /// device key information within the file.
        /// </summary>
        public DeviceType DeviceType
        {
            get { return deviceType; }
            set { deviceType = value; }
        }

        public FirmwareFileTypes FirmwareFileType
        {
            get { return firmwareFileType; }
            set { firmwareFileType = value; }
        }

        public override string ToString()
        {
            string versions = string.Empty;

            // Host firmware gets the bootloader prefix and CobraNet CRC suffix, giving "boot |
            // primary | CobraNet: a:b:c"; other types show only the primary version.
            switch (FirmwareFileType)
            {
                case FirmwareFileTypes.EmbeddedDevice:
                    versions = versions + BootloaderVersion + " | ";
                    break;
                case FirmwareFileTypes.PCBasedDevice:
                    break;
                default:
                    break;
            }

            versions += PrimaryImageVersion;


            switch (FirmwareFileType)
            {
                case FirmwareFileTypes.EmbeddedDevice:
                    versions = versions + " | CobraNet: " + CobraNetBootloaderCRC32 + ":" + CobraNetDSPACRC32 + ":" + CobraNetDSPBCRC32;
                    break;
                case FirmwareFileTypes.PCBasedDevice:
                    break;
                default:
                    break;
            }

            return versions;
        }

        /// <summary>
        /// Compares this file against versions reported by a device. CobraNet files compare the
        /// primary image only; host files compare the bootloader first and the primary image only
        /// when bootloaders are equal. Any other type is never newer.
        /// </summary>
        public bool IsNewerThan(FirmwareVersion firmwareVersion)
        {
            DateTime firmwareVersionTime = FirmwareVersion.ConvertVersionStringToDateTime(firmwareVersion.Firmware);
            DateTime primaryImageTime = FirmwareVersion.ConvertVersionStringToDateTime(PrimaryImageVersion);

            switch (FirmwareFileType)
            {
                case FirmwareFileTypes.PCBasedDevice:
                    if (primaryImageTime > firmwareVersionTime)
                    {
                        return true;
                    }
                    break;
                case FirmwareFileTypes.EmbeddedDevice:
                    DateTime bootloaderVersionTime = FirmwareVersion.ConvertVersionStringToDateTime(BootloaderVersion);
                    DateTime deviceBootloaderTime = FirmwareVersion.ConvertVersionStringToDateTime(firmwareVersion.Bootloader);

                    // A newer bootloader wins even if the primary image is older.
                    if (bootloaderVersionTime > deviceBootloaderTime)
                    {
                        return true;
                    }
                    else if (bootloaderVersionTime == deviceBootloaderTime)
                    {
                        if (primaryImageTime > firmwareVersionTime)
                        {
                            return true;
                        }
                    }
                    break;
                default:
                    break;
            }

            return false;
        }

        /// <summary>
        /// For host firmware with equal bootloaders, neither image may be older and at least one
        /// must be strictly newer.
        /// </summary>
        public bool IsNewerThan(DateTime otherBootloader, DateTime otherPrimary, DateTime otherSecondary)
        {
            DateTime myPrimary = FirmwareVersion.ConvertVersionStringToDateTime(PrimaryImageVersion);

            switch (FirmwareFileType)
            {
                case FirmwareFileTypes.PCBasedDevice:
                    if (myPrimary > otherPrimary)
                    {
                        return true;
                    }
                    break;
                case FirmwareFileTypes.EmbeddedDevice:
                    DateTime myBootloader = FirmwareVersion.ConvertVersionStringToDateTime(BootloaderVersion);
                    DateTime mySecondary = FirmwareVersion.ConvertVersionStringToDateTime(SecondaryImageVersion);

                    // A newer bootloader alone makes this newer, whatever the image versions.
                    if (myBootloader == otherBootloader)
                    {
                        if ((myPrimary > otherPrimary && mySecondary >= otherSecondary) ||
                            (myPrimary >= otherPrimary && mySecondary > otherSecondary))
                        {
                            return true;
                        }
                    }
                    else if (myBootloader > otherBootloader)
                    {
                        return true;
                    }
                    break;
                default:
                    break;
            }

            return false;
        }



        /// <summary>
        /// Determines if this firmware file contains the same host firmware as another version. 
        /// </summary>
        public bool ContainsTheSameHostFirmware(FirmwareVersion firmwareVersion)
        {
            // We check the host firmware only. So no checking Cobranet version.

            if (string.Compare(BootloaderVersion, firmwareVersion.Bootloader, true) == 0 &&
                string.Compare(PrimaryImageVersion, firmwareVersion.Firmware, true) == 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Determines if this firmware file contains the same cobranet firmware as another version. 
        /// </summary>
        public bool ContainsTheSameCobraNetFirmware(FirmwareVersion firmwareVersion)
        {
            // All three CRCs must match, ignoring case.
            if (string.Compare(CobraNetBootloaderCRC32, firmwareVersion.CobraNetBootloader, true) == 0 &&
               string.Compare(CobraNetDSPACRC32, firmwareVersion.CobraNetDSPA, true) == 0 &&
               string.Compare(CobraNetDSPBCRC32, firmwareVersion.CobraNetDSPB, true) == 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Determines if this firmware file contains any cobranet firmware. 
        /// </summary>
        public bool ContainsCobraNetFirmware()
        {
            if (!string.IsNullOrEmpty(CobraNetBootloaderCRC32))
            {
                return true;
            }

            if (!string.IsNullOrEmpty(CobraNetDSPACRC32))
            {
                return true;
            }

            if (!string.IsNullOrEmpty(CobraNetDSPBCRC32))
            {
                return true;
            }
            return false;
        }

        #region Static Methods

        /// <summary>
        /// Determines if 2 firmware files have the same host firmware
        /// </summary>
        public static bool ContainsTheSameHostFirmware(FirmwareFile fileA, FirmwareFile fileB)
        {

            // We check the host firmware only. So no checking Cobranet version.

            if (string.Compare(fileA.BootloaderVersion, fileB.BootloaderVersion, true) == 0 &&
                string.Compare(fileA.PrimaryImageVersion, fileB.PrimaryImageVersion, true) == 0 &&
                string.Compare(fileA.SecondaryImageVersion, fileB.SecondaryImageVersion, true) == 0)
            {
                return true;
            }

            return false;
        }
        #endregion
    }
}
