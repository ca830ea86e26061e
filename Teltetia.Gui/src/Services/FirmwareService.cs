/*
 * Builds and queries a static catalogue of device firmware. InitialiseService creates one
 * firmware-information entry and one mapping list per DeviceType, then loads version mappings from
 * an optional XML file in the Firmware folder beside the executable and from the built-in resource
 * map. ParseFirmwareRepositoryFolder restarts the service, which rebuilds that state, then walks
 * the folder tree, reads the headers of .xbin and .xpcbin files and files each one under every
 * device it lists. The lookups then report which firmware files exist per device, which mapping
 * matches a device's reported bootloader, firmware and CobraNet values, and whether that mapping
 * belongs to the running GUI version. All state lives in static fields, so every lookup sees
 * whatever the last initialise or scan left behind.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Framework.Xml;
using Teltetia.Gui.Properties;
using Teltetia.Gui.Services.Firmware;
using Teltetia.Network.Firmware;
using Teltetia.Network.Services;

namespace Teltetia.Gui.Services
{
    public static class FirmwareService
    {
        /// <summary>
        /// Appended directly to the executable's folder rather than joined with Path.Combine, which
        /// is why it keeps its leading backslash.
        /// </summary>
        public const string FirmwareSubDirectory = @"\Firmware";
        public const string EmbeddedDeviceFirmwareFileExtension = ".xbin";
        public const string PCBasedDeviceFirmwareFileExtension = ".xpcbin";
        public const string FirmwareVersionMappingFileName = "TeltetiaFirmwareMap.xml";

        /// <summary>
        /// Guards the rebuild of both per-device dictionaries and the folder scan that fills
        /// deviceFirmwareVersionDictionary.
        /// </summary>
        private static object firmwareServiceLock = new object();

        private static string firmwareRepositoryPath = string.Empty;

        private static Dictionary<DeviceType, DeviceFirmwareInformation> deviceFirmwareVersionDictionary =
            new Dictionary<DeviceType, DeviceFirmwareInformation>();

        /// <summary>
        /// Within each device type, entries from the custom file come first and built-in entries
        /// follow; FindFirmwareMapping keeps the last match, so this order decides which entry
        /// wins.
        /// </summary>
        private static Dictionary<DeviceType, List<DeviceFirmwareMapping>> firmwareMappings =
            new Dictionary<DeviceType, List<DeviceFirmwareMapping>>();

        /// <summary>
        /// Maps a GUI version number to its display string; the built-in map is written last, so if
        /// the custom file gives version 7 display "A" and the built-in map gives "B", the result
        /// is "B".
        /// </summary>
        private static readonly Dictionary<uint, string> releaseVersionMappings =
            new Dictionary<uint, string>();

        /// <summary>
        /// Holds the keys of releaseVersionMappings, copied at the end of initialisation in the
        /// dictionary's enumeration order; the property below hands out this same list instance.
        /// </summary>
        private static readonly List<uint> releaseVersions = new List<uint>();
        
        public static List<uint> ReleaseVersions
        {
            get { return releaseVersions; }
        }
        
        /// <summary>
        /// Set only after every load step completes, so an exception while reading either map
        /// leaves it false and the next call reloads everything.
        /// </summary>
        private static bool initialised;

        public static void InitialiseService()
        {
            if (!initialised)
            {
                lock (firmwareServiceLock)
                {
                    deviceFirmwareVersionDictionary.Clear();
                    firmwareMappings.Clear();
                    // Seeding every enum value here lets the map loading and the folder scan index
                    // both dictionaries by device type without checking for missing keys.
                    foreach (DeviceType deviceType in Enum.GetValues(typeof(DeviceType)))
                    {
                        deviceFirmwareVersionDictionary.Add(deviceType, new DeviceFirmwareInformation(deviceType));
                        firmwareMappings.Add(deviceType, new List<DeviceFirmwareMapping>());
                    }
                }

                releaseVersionMappings.Clear();
                releaseVersions.Clear();

                RepositoryPath = Path.GetDirectoryName(Application.ExecutablePath) + FirmwareSubDirectory;

                var customFirmwareMappingFilePath = Path.Combine(RepositoryPath, FirmwareVersionMappingFileName);
                if (File.Exists(customFirmwareMappingFilePath))
                {
                    // Entries from the optional custom file are added without any duplicate check.
                    var customFirmwareMappingList = GenericXmlStreamer.RunDeSerialization<List<DeviceFirmwareMapping>>(customFirmwareMappingFilePath);
                    if (customFirmwareMappingList != null)
                    {
                        foreach (var deviceFirmwareMapping in customFirmwareMappingList)
                        {
                            firmwareMappings[deviceFirmwareMapping.DeviceType].Add(deviceFirmwareMapping);
                            releaseVersionMappings[deviceFirmwareMapping.GuiVersion] = deviceFirmwareMapping.DisplayVersion;
                        }
                    }
                }

                var firmwareMappingList = GenericXmlStreamer.RunDeSerialization<List<DeviceFirmwareMapping>>(Resources.TeltetiaFirmwareMap);
                foreach (var deviceFirmwareMapping in firmwareMappingList)
                {
                    // A built-in entry is skipped when the list already holds one with the same
                    // GUI, display and firmware versions, such as a copy in the custom file; the
                    // display string is still written below either way.
                    if (!firmwareMappings[deviceFirmwareMapping.DeviceType].Exists(x=>x.GuiVersion == deviceFirmwareMapping.GuiVersion
                            && x.DisplayVersion == deviceFirmwareMapping.DisplayVersion
                            && x.FirmwareVersion == deviceFirmwareMapping.FirmwareVersion))
                    {
                        firmwareMappings[deviceFirmwareMapping.DeviceType].Add(deviceFirmwareMapping);
                    }
                    releaseVersionMappings[deviceFirmwareMapping.GuiVersion] = deviceFirmwareMapping.DisplayVersion;
                }

                foreach (KeyValuePair<uint, string> kvp in releaseVersionMappings)
                {
                    releaseVersions.Add(kvp.Key);
                }

                initialised = true;
            }
        }

        /// <summary>
        /// Only clears the flag; the loaded data stays until InitialiseService runs again and
        /// clears it.
        /// </summary>
        public static void FinaliseService()
        {
            if (initialised)
            {
                initialised = false;
            }
        }

        /// <summary>
        /// Forces a full reload, because InitialiseService does nothing while the flag is still
        /// set.
        /// </summary>
        public static void RestartService()
        {
            FinaliseService();
            InitialiseService();
        }

        #region Public properties and methodds

        public static bool Initialised
        {
            get { return initialised; }
        }

        public static string RepositoryPath
        {
            get { return firmwareRepositoryPath; }
            private set { firmwareRepositoryPath = value; }
        }

        public static void ParseFirmwareRepositoryFolder()
        {
            // Restarting first discards the files found by any earlier scan, so files removed from
            // disk no longer appear in the results.
            RestartService();
            if (Directory.Exists(RepositoryPath))
            {
                lock (firmwareServiceLock)
                {
                    RecursivelyParseFirmwareRepositoryFolders(RepositoryPath);
                }
            }
        }

        private static void RecursivelyParseFirmwareRepositoryFolders(string baseFolderName)
        {
            // The files of a folder are handled before its subfolders, which gives a depth-first
            // walk of the tree.
            string[] files = Directory.GetFiles(baseFolderName);
            foreach (string filename in files)
            {
                // The extension checks below are exact, case-sensitive matches; a file with any
                // other extension reaches the final else and is skipped.
                FirmwareFile file = new FirmwareFile(filename);
                // Check if the file is an .XBin file
                if (Path.GetExtension(filename) == EmbeddedDeviceFirmwareFileExtension)
                {
                    // Read the header information of the file and add it to the device dictionary
                    if (!XBinFile.ReadXBinHeader(file.Filename, ref file.Description, ref file.AllowedDevices, ref file.BootloaderVersion, ref file.PrimaryImageVersion, ref file.SecondaryImageVersion, ref file.CobraNetBootloaderCRC32, ref file.CobraNetDSPACRC32, ref file.CobraNetDSPBCRC32, ref file.SoftRebootJumpLocation))
                    {
                        // Error parsing firmware file
                        Console.WriteLine(@"Error parsing firmware file: " + filename);
                        // A header that fails to read skips the file entirely, so it is not added
                        // to any device.
                        continue;
                    }
                    else
                    {
                        // Working fine
                        file.FirmwareFileType = FirmwareFileTypes.EmbeddedDevice;
                    }
                }
                else if (Path.GetExtension(filename) == PCBasedDeviceFirmwareFileExtension)
                {
                    if (!XPCBinFile.ReadXPCBinHeader(file.Filename, out file.Description, out file.AllowedDevices, out file.PrimaryImageVersion))
                    {
                        // Error parsing PC-based firmware file
                        Console.WriteLine(@"Error parsing PC firmware file: " + filename);
                        continue;
                    }
                    else
                    {
                        file.FirmwareFileType = FirmwareFileTypes.PCBasedDevice;
                    }
                }
                else
                {
                    continue;
                }

                // Splits on commas and spaces; a list written as "A, B" yields an empty entry
                // between the two names, which is still passed to GetDeviceType.
                string[] devices = file.AllowedDevices.Split(new char[] {','," "[0] });
                foreach (var device in devices)
                {
                    var deviceType = Devices.Devices.GetDeviceType(device);
                    // The same FirmwareFile object is added to the information of every device it
                    // names.
                    deviceFirmwareVersionDictionary[deviceType].AddFirmwareVersion(file);
                }
            }
            foreach (string directory in Directory.GetDirectories(baseFolderName))
            {
                RecursivelyParseFirmwareRepositoryFolders(directory);
            }
        }

        public static FirmwareFile GetLatestVersionOfFirmwareForDeviceType(DeviceType deviceType)
        {
            FirmwareFile firmware = null;

            lock (deviceFirmwareVersionDictionary)
            {
                // The result stays null only when the device type is not a key; after
                // initialisation every DeviceType value is one.
                if (deviceFirmwareVersionDictionary.ContainsKey(deviceType))
                {
                    firmware = deviceFirmwareVersionDictionary[deviceType].LatestVersion;
                }
            }

            return firmware;
        }

        public static List<FirmwareFile> GetAllVersionsOfFirmwareForDeviceType(DeviceType deviceType)
        {
            List<FirmwareFile> firmware = null;

            lock (deviceFirmwareVersionDictionary)
            {
                if (deviceFirmwareVersionDictionary.ContainsKey(deviceType))
                {
                    firmware = deviceFirmwareVersionDictionary[deviceType].FirmwareVersions;
                }
            }
            return firmware;
        }

        /// <summary>
        /// Checks every mapping for the device type without breaking early, so it returns the last
        /// one that matches, or null when none does.
        /// </summary>
        public static DeviceFirmwareMapping FindFirmwareMapping(DeviceType deviceType, string bootloaderVersion, string firmwareVersion, string cobraNetBootCrc32, string cobraNetDSPACrc32, string cobraNetDSPBCrc32)
        {
            DeviceFirmwareMapping matchedMapping=null;
            if (firmwareMappings.ContainsKey(deviceType))
            {
                foreach (var deviceFirmwareMapping in firmwareMappings[deviceType])
                {
                    // CobraNet devices compare all six values against mappings that carry CobraNet
                    // data, and only firmware and bootloader against mappings that do not.
                    if (Devices.Devices.IsCobraNetDevice(deviceType))
                    {
                        if (deviceFirmwareMapping.HasCobranetData())
                        {
                            if (deviceFirmwareMapping.CompareTo(deviceType, firmwareVersion, bootloaderVersion, cobraNetBootCrc32, cobraNetDSPACrc32, cobraNetDSPBCrc32))
                            {
                                    matchedMapping = deviceFirmwareMapping;
                            }
                        }
                        else
                        {
                            if (deviceFirmwareMapping.CompareTo(deviceType, firmwareVersion, bootloaderVersion))
                            {
                                matchedMapping = deviceFirmwareMapping;
                            }
                        }
                    }
                    else
                    {
                        // These four types match on firmware and bootloader; every other
                        // non-CobraNet type matches on firmware alone, so its bootloader and
                        // CobraNet arguments are ignored.
                        switch (deviceType)
                        {
                            case DeviceType.Cs5000:
                            case DeviceType.D1404Av2:
                            case DeviceType.IPN1001:
                            case DeviceType.CiNet:
                                if (deviceFirmwareMapping.CompareTo(deviceType, firmwareVersion, bootloaderVersion))
                                {
                                    matchedMapping = deviceFirmwareMapping;
                                }
                                break;

                            default:
                                if (deviceFirmwareMapping.CompareTo(deviceType, firmwareVersion))
                                {
                                    matchedMapping = deviceFirmwareMapping;
                                }
                                break;
                        }
                    }
                }
            }
            return matchedMapping;
        }

        public static bool IsFirmwareCurrent(DeviceType deviceType, FirmwareVersion firmwareVersion)
        {
            DeviceFirmwareMapping matchedDeviceFirmwareMapping = FindFirmwareMapping(deviceType, firmwareVersion.Bootloader, firmwareVersion.Firmware, firmwareVersion.CobraNetBootloader, firmwareVersion.CobraNetDSPA, firmwareVersion.CobraNetDSPB);
            // Firmware counts as current only when it matches a mapping whose GuiVersion equals
            // this application's version number; a combination with no mapping counts as not
            // current.
            return (matchedDeviceFirmwareMapping != null && matchedDeviceFirmwareMapping.GuiVersion == AssemblyInfoService.VersionNumber);
        }

        public static bool IsFirmwareCurrent(World world, bool ignoreOfflineDevices)
        {
            List<HardwareDevice> deviceList = world.GetListOfAllDevices();

            // Returns false at the first device that fails, and true for a world with no devices.
            foreach (HardwareDevice device in deviceList)
            {
                // When ignoreOfflineDevices is false, every device is checked, offline ones
                // included.
                if (!ignoreOfflineDevices || DeviceService.IsDeviceOnline(world.Id, device.GetDeviceTypeId()))
                {
                    FirmwareVersion firmwareVersion = DeviceService.GetDeviceFirmwareVersion(world.Id, device.GetDeviceTypeId());
                    if (firmwareVersion != null)
                    {
                        if (!IsFirmwareCurrent(device.DeviceType, firmwareVersion))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        // A device that reports no firmware version makes the whole world count as
                        // not current.
                        return false;
                    }
                }
            }

            return true;
        }

        public static bool IsAReleaseVersion(uint versionNumber)
        {
            // Searches the list built during initialisation, so it returns false for every version
            // before InitialiseService has run.
            return releaseVersions.Contains(versionNumber);
        }

        public static string GetVersionDisplayString(uint versionNumber)
        {
            // Returns null for a version that neither the custom file nor the built-in map listed.
            if(releaseVersionMappings.ContainsKey(versionNumber))
            {
                return releaseVersionMappings[versionNumber];
            }
            return null;
        }
        
        #endregion
    }
}
