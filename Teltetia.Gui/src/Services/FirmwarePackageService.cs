/*
 * Keeps, for each device type, a list of firmware packages read from .pkg files in a Packages
 * folder beside the executable. InitialiseService sets that folder path and must run before
 * ParseFirmwarePackageRepository can find anything, because the path stays null until then.
 * Parsing empties the dictionary, deserialises each package file, and keeps those that pass their
 * authenticity check and name a known device type. It files each one through AddPackageToList,
 * which replaces an entry of the same description only with a higher version.
 * GetAvailableFirmwarePackagesForDeviceType reads the result; FinaliseService and RestartService
 * empty it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using Teltetia.Devices;
using Teltetia.Framework.Xml;


using Teltetia.Network.Firmware;

using Teltetia.Firmware.Package;

namespace Teltetia.Gui.Services
{
    static public partial class FirmwarePackageService
    {
        static public void InitialiseService()
        {
            // Repeated calls do nothing until FinaliseService resets the flag, so the path and
            // dictionary are set up once per cycle.
            if (!_initialised)
            {
                // GetDirectoryName returns the folder without a trailing separator, and the
                // leading backslash of the subdirectory constant supplies it, giving <executable
                // folder>\Packages.
                RepositoryPath = System.IO.Path.GetDirectoryName(Application.ExecutablePath) + FirmwarePackageSubDirectory;

                // Replaces the dictionary created at field initialisation, so lists returned
                // earlier by GetAvailableFirmwarePackagesForDeviceType are no longer part of the
                // service.
                _deviceFirmwarePackageDictionary = new Dictionary<DeviceType, List<FirmwarePackageDetails>>();

                _initialised = true;
            }
        }

        static public void FinaliseService()
        {
            if (_initialised)
            {
                // Clearing drops the per-type lists from the service but not from callers that
                // already hold them.
                _deviceFirmwarePackageDictionary.Clear();

                _initialised = false;
            }
        }

        static public void RestartService()
        {
            // Finalising first resets the flag, which lets InitialiseService run its setup again.
            FinaliseService();
            InitialiseService();
        }


        static public bool Initialised
        {
            get { return _initialised; }
        }

        static public string RepositoryPath
        {
            get { return _firmwarePackageRepositoryPath; }
            private set { _firmwarePackageRepositoryPath = value; }
        }

        static public void ParseFirmwarePackageRepository()
        {
            // Emptying first makes a rescan rebuild the lists from disk rather than merge with
            // earlier results. This step happens outside the lock.
            if (_deviceFirmwarePackageDictionary != null)
            {
                _deviceFirmwarePackageDictionary.Clear();
            }

            // Directory.Exists is false for a null path, so before InitialiseService sets
            // RepositoryPath nothing is scanned and the lists stay empty.
            if (Directory.Exists(RepositoryPath))
            {
                // Concurrent rescans take turns on this lock for the scan itself.
                lock (_firmwarePackageServiceLock)
                {
                    RecursivelyParseFirmwarePackageRepositoryFolders(RepositoryPath);
                }
            }
        }

        static private void RecursivelyParseFirmwarePackageRepositoryFolders(string baseFolderName)
        {
            // Only files directly in the given folder are read; subfolders are not entered.
            foreach (string fileName in Directory.GetFiles(baseFolderName))
            {
                // The match is case-sensitive, so a file ending in .PKG is not read.
                if (fileName.EndsWith(FirmwarePackageFileExtension))
                {
                    FirmwarePackage xmlContainingFirmwareDataObject = GenericXmlStreamer.RunDeSerialization<FirmwarePackage>(fileName);

                    // A null result is skipped without a log line, as is a package whose device
                    // type is not recognised.
                    if (xmlContainingFirmwareDataObject != null)
                    {
                        if (xmlContainingFirmwareDataObject.ValidatePackageAuthenticity())
                        {
                            DeviceType deviceType = DeviceType.NONE;
                            if (ExtractDeviceTypeFromString(xmlContainingFirmwareDataObject.DeviceType, out deviceType))
                            {
                                FirmwarePackageDetails packageDetails = new FirmwarePackageDetails(fileName, xmlContainingFirmwareDataObject.Description, xmlContainingFirmwareDataObject.MajorVersion, xmlContainingFirmwareDataObject.MinorVersion);

                                AddPackageToList(deviceType, packageDetails);
                            }
                        }
                        else 
                        {
                            // Log failure
                            Console.WriteLine("FPS: Skipping invalid package: " + fileName);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the device type a package names, e.g. "MS1"; false if it names no known type.
        /// </summary>
        static bool ExtractDeviceTypeFromString(string deviceTypeName, out DeviceType deviceType)
        {
            // TryParse ignores case and also accepts plain numbers such as "99"; IsDefined then
            // rejects any value that is not a declared member.
            return Enum.TryParse(deviceTypeName, true, out deviceType) && Enum.IsDefined(typeof(DeviceType), deviceType);
        }

        static void AddPackageToList(DeviceType deviceType, FirmwarePackageDetails newPackageDetails)
        {
            List<FirmwarePackageDetails> firmwarePackageDetailsList = null;

            // Each device type gets its list on first use, and that same list object is kept and
            // extended afterwards.
            if (_deviceFirmwarePackageDictionary.ContainsKey(deviceType))
            {
                firmwarePackageDetailsList = _deviceFirmwarePackageDictionary[deviceType];
            }
            else
            {
                firmwarePackageDetailsList = new List<FirmwarePackageDetails>();
                _deviceFirmwarePackageDictionary.Add(deviceType, firmwarePackageDetailsList);
            }

            // run through each item matching by name
            // if it matches by name skip if we have a higher version
            // if we have a lower version, then replace the old one
            for (int i = (firmwarePackageDetailsList.Count - 1); i >= 0; i--)
            {
                FirmwarePackageDetails item = firmwarePackageDetailsList[i];

                if (item.Description == newPackageDetails.Description)
                {
                    if (newPackageDetails.MajorVersion > item.MajorVersion)
                    {
                        Console.WriteLine(string.Format("FPS: Replacing {0}.{1} with {2}.{3}: {4}", item.MajorVersion, item.MinorVersion, newPackageDetails.MajorVersion, newPackageDetails.MinorVersion, newPackageDetails.FilenameAndFullPath));    
                        // remove the old package
                        firmwarePackageDetailsList.Remove(item);

                        // add the new package to the list
                        firmwarePackageDetailsList.Add(newPackageDetails);

                        return;
                    }
                    else if (newPackageDetails.MajorVersion == item.MajorVersion)
                    {
                        if (newPackageDetails.MinorVersion > item.MinorVersion)
                        {
                            Console.WriteLine(string.Format("FPS: Replacing {0}.{1} with {2}.{3}: {4}", item.MajorVersion, item.MinorVersion, newPackageDetails.MajorVersion, newPackageDetails.MinorVersion, newPackageDetails.FilenameAndFullPath));    

                            // remove the old package
                            firmwarePackageDetailsList.Remove(item);
        
                            // add the new package to the list
                            firmwarePackageDetailsList.Add(newPackageDetails);

                            return;
                        }
                        else
                        {
                            // Equal versions land here too, so of two packages with the same
                            // description and version, the one read first is kept.
                            Console.WriteLine(string.Format("FPS: A newer version than {0}.{1} exists: {2}.{3}: {4}", newPackageDetails.MajorVersion, newPackageDetails.MinorVersion, item.MajorVersion, item.MinorVersion, newPackageDetails.FilenameAndFullPath));    
 
                            return;
                        }

                    }
                    else 
                    {
                        Console.WriteLine(string.Format("FPS: A newer version than {0}.{1} exists: {2}.{3}: {4}", newPackageDetails.MajorVersion, newPackageDetails.MinorVersion, item.MajorVersion, item.MinorVersion, newPackageDetails.FilenameAndFullPath));    
                        return; 
                    }
                }
            }


            // Reached when no entry shares the description, whether or not the list already holds
            // other packages.
            Console.WriteLine("FPS: Adding the package to an empty list: " + newPackageDetails.FilenameAndFullPath);    

            // add the new package to the list
            firmwarePackageDetailsList.Add(newPackageDetails);
        }


        static public List<FirmwarePackageDetails> GetAvailableFirmwarePackagesForDeviceType(DeviceType deviceType)
        {
            // The stored list itself is returned, so changes a caller makes to it change the
            // service's contents. An unknown type gets a new empty list on each call.
            if (_deviceFirmwarePackageDictionary.ContainsKey(deviceType))
            {
                return _deviceFirmwarePackageDictionary[deviceType];
            }
            return new List<FirmwarePackageDetails>();
        }

        /// <summary>
        /// Created here as well as in InitialiseService, so lookups and AddPackageToList work on an
        /// empty dictionary even before initialisation.
        /// </summary>
        static Dictionary<DeviceType, List<FirmwarePackageDetails>> _deviceFirmwarePackageDictionary = new Dictionary<DeviceType, List<FirmwarePackageDetails>>();

        static private bool _initialised = false;
        static private object _firmwarePackageServiceLock = new object();

        public const string FirmwarePackageSubDirectory = "\\Packages";
        public const string FirmwarePackageFileExtension = ".pkg";

        static private string _firmwarePackageRepositoryPath = null;
    }
}
