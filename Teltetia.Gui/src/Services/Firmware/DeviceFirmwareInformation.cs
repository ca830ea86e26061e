using System;
using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.Network.Firmware;
using Teltetia.Devices;

namespace Teltetia.Gui.Services.Firmware
{
    /// <summary>
    /// Collects the distinct firmware files for one device type and tracks which of them is newest.
    /// </summary>
    public class DeviceFirmwareInformation
    {
        private DeviceType _deviceType;
        private List<FirmwareFile> _firmwareVersions;
        private FirmwareFile _latestVersion;

        public DeviceFirmwareInformation(DeviceType deviceType)
        {
            DeviceType = deviceType;
        }
        
        /// <summary>
        /// Device model type
        /// </summary>
        public DeviceType DeviceType
        {
            get { return _deviceType; }
            set { _deviceType = value; }
        }

        /// <summary>
        /// This is a reference to the latest version that is possible with no hardware limitations for this device.
        /// </summary>
        public FirmwareFile LatestVersion
        {
            get { return _latestVersion; }
            set { _latestVersion = value; }
        }

        /// <summary>
        /// All firmware versions this device may use
        /// </summary>
        public List<FirmwareFile> FirmwareVersions
        {
            // Created on first access so a null list from serialization or the setter is never
            // returned.
            get
            {
                if (_firmwareVersions == null)
                {
                    _firmwareVersions = new List<FirmwareFile>();
                }
                return _firmwareVersions;
            }
            set { _firmwareVersions = value; }
        }

        /// <summary>
        /// This should only be added to when we are constructing this device and we are looking for the latest
        /// version that we support with a specific device hardware.
        /// </summary>
        public void AddFirmwareVersion(FirmwareFile newFirmwareVersion)
        {
            // Duplicates are matched on bootloader, primary and secondary versions, ignoring case;
            // a duplicate is neither added nor considered for latest.
            foreach (FirmwareFile existingFirmwareVersion in FirmwareVersions)
            {
                // first check that we don't already contain this firmware version
                if (FirmwareFile.ContainsTheSameHostFirmware(existingFirmwareVersion, newFirmwareVersion))
                {
                    return;
                }
            }
        	
            //didn't find the firmware version so add it
            FirmwareVersions.Add(newFirmwareVersion);

            //if we don't have a latest version yet then set the latest version as the one we just added
            if (LatestVersion == null)
            {
                // The first file added becomes the latest without any comparison.
                LatestVersion = newFirmwareVersion;
                return;
            }

            //update the latest version if it isn't as new as the one we just added
            DateTime bootloaderVersion = FirmwareVersion.ConvertVersionStringToDateTime(newFirmwareVersion.BootloaderVersion);
            DateTime primaryVersion = FirmwareVersion.ConvertVersionStringToDateTime(newFirmwareVersion.PrimaryImageVersion);
            DateTime secondaryVersion = FirmwareVersion.ConvertVersionStringToDateTime(newFirmwareVersion.SecondaryImageVersion);
            // The new file replaces the latest whenever the latest is not strictly newer, so with
            // equal versions the later-added file wins. The comparison follows the latest file's
            // firmware type.
            if (!LatestVersion.IsNewerThan(bootloaderVersion, primaryVersion, secondaryVersion))
            {
                LatestVersion = newFirmwareVersion;
            }

        }
    }
}
