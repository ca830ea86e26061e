using System;
using System.Net;
using System.IO;
using System.Collections.Generic;

using Teltetia.Devices;
using Teltetia.Network.Firmware;

namespace Teltetia.Network.NetworkActions
{
    /// <summary>
    /// Sends firmware to a device, then any add-on packages newer than those installed, optionally
    /// after asking the device what it has.
    /// </summary>
    public class PCFirmwareAndPackageDownloader : NetworkAction, IFirmwareDownloader
    {
        #region Private Members
        //********************************************************************************************************
        // How much of the total progress bar should represent checking for package updates
        //********************************************************************************************************
        private const float ProgressForQueryStage = 10;

        //********************************************************************************************************
        // How much of the total progress bar should represent pre-installing packages 
        //********************************************************************************************************
        private const float ProgressForPackageUpgradeStage = 45;

        //********************************************************************************************************
        // How much of the total progress bar should represent downloading the firmware package
        //********************************************************************************************************
        private const float ProgressForFirmwareDownloadStage = 45;

        //********************************************************************************************************
        // States being used internally while downloading both Updates/Packages to the Device
        //********************************************************************************************************
        private enum FirmwareAndPackageDownloaderStates
        {
            QueryingPackageInformation,
            DownloadingUpgradePackages,
            DownloadingFirmware,
            Done
        }

        /// <summary>
        /// Starts at QueryingPackageInformation, the first enum value, unless the constructor skips
        /// to firmware.
        /// </summary>
        private FirmwareAndPackageDownloaderStates firmwareAndPackageDownloaderState;

        //********************************************************************************************************
        // Firmware Downloader which sends the Firmware upgrade to the Device
        // This is class is instantiated with a known IP Address and port Number so that it can connect to the
        // correct Device.  It is also always used to upload the firmware upgrade file as it is always present
        // for all Device connection use cases.
        //********************************************************************************************************

        private PCFirmwareDownloader downloader;

        //********************************************************************************************************
        // Queries what package files are currently installed on the Device
        //********************************************************************************************************
        private QueryInstalledPackagesAction querier;

        //********************************************************************************************************
        // Sends the upgrade package currently being installed to the Device
        //********************************************************************************************************
        private PCPackageDownloader packageDownloader;

        //********************************************************************************************************
        // All packages which are available for installing on the Device.
        //********************************************************************************************************
        private List<FirmwarePackageDetails> availablePackages;

        //********************************************************************************************************
        // The list of packages which need to be upgraded on the Device, will always be a subset of availablePackages
        //********************************************************************************************************
        private List<FirmwarePackageDetails> packagesToUpgrade;

        //********************************************************************************************************
        // What package is currently being installed on the Device from the packagesToUpgrade list.
        //********************************************************************************************************
        private int packageUpgradeIndex;

        //********************************************************************************************************
        // Flags for determining whether the various stages of a firmware upgrade are successful or not 
        //********************************************************************************************************
        private bool packageDownloadNeeded;
        /// <summary>
        /// Once set, no packages are sent after the firmware step.
        /// </summary>
        private bool firmwareUpdateFailed;
        #endregion

        //********************************************************************************************************
        // If there are no packages available, or no querier is given, the package query is skipped and the
        // firmware upgrade is sent first when the action runs.
        //********************************************************************************************************
        public PCFirmwareAndPackageDownloader(
            QueryInstalledPackagesAction querier,
            List<FirmwarePackageDetails> availablePackages,
            PCFirmwareDownloader downloader)
        {
            this.querier = querier;
            this.availablePackages = availablePackages;
            this.downloader = downloader;

            World = downloader.World;
            packagesToUpgrade = new List<FirmwarePackageDetails>();

            // With no packages or no querier there is nothing to compare, so the run starts at the
            // firmware upload.
            if (this.availablePackages.Count == 0 || querier == null)
            {
                ChangeFirmwareAndPackageDownloaderState(FirmwareAndPackageDownloaderStates.DownloadingFirmware);
            }
        }

        protected override void RunNetworkActionStateMachine()
        {
            // The base run goes first, before any stage starts.
            base.RunNetworkActionStateMachine();
            while (firmwareAndPackageDownloaderState != FirmwareAndPackageDownloaderStates.Done)
            {
                switch (firmwareAndPackageDownloaderState)
                {
                    case FirmwareAndPackageDownloaderStates.QueryingPackageInformation:
                        // Each stage waits on WaitHandle until its progress handler sets it; the
                        // handler also picks the next state, so the loop does not advance state
                        // here.
                        querier.ProgressChanged += OnQueryInstalledPackagesProgressChanged;
                        querier.ExecuteAsync();
                        WaitHandle.WaitOne();
                        break;

                    case FirmwareAndPackageDownloaderStates.DownloadingFirmware:
                        downloader.ProgressChanged += OnFirmwareDownloaderProgressChanged;
                        downloader.ExecuteAsync();
                        WaitHandle.WaitOne();
                        // Packages are always tried after the firmware wait; a failed firmware
                        // upload leaves firmwareUpdateFailed set and no package is sent.
                        ChangeFirmwareAndPackageDownloaderState(FirmwareAndPackageDownloaderStates.DownloadingUpgradePackages);
                        break;

                    case FirmwareAndPackageDownloaderStates.DownloadingUpgradePackages:
                        // With the firmware failed no package is sent and the run ends; the action
                        // has already been marked finished and failed.
                        if (!firmwareUpdateFailed)
                        {
                            if (packageUpgradeIndex < packagesToUpgrade.Count)
                            {
                                string filename = Path.GetFileName(packagesToUpgrade[packageUpgradeIndex].FilenameAndFullPath);
                                string remotePath = string.Format("{0}/{1}", downloader.RemoteDevicePath, filename);
                                // The whole package file is read into memory before upload; a
                                // missing file throws here.
                                byte[] fileBytes = File.ReadAllBytes(packagesToUpgrade[packageUpgradeIndex].FilenameAndFullPath);

                                // This is the creation of the upgrade package downloader.  When it has been instantiated, 
                                // the code will wait until it has completed the attempt to download the package before resuming execution.
                                packageDownloader = new PCPackageDownloader(World, Device,
                                        downloader.IPAddress, downloader.PortNumber,
                                        downloader.UserName, downloader.Password, downloader.EnableSsl,
                                        fileBytes, remotePath);
                                packageDownloader.ProgressChanged += OnPackageDownloaderProgressChanged;

                                // The index moves on before the upload so a failed package is not
                                // tried again.
                                packageUpgradeIndex++;
                                packageDownloader.ExecuteAsync();
                                WaitHandle.WaitOne();
                            }
                            else
                            {
                                ChangeFirmwareAndPackageDownloaderState(FirmwareAndPackageDownloaderStates.Done);
                            }
                        }
                        else
                        {
                            ChangeFirmwareAndPackageDownloaderState(FirmwareAndPackageDownloaderStates.Done);
                        }
                        break;
                }
            }
            // The final 100 goes through stage mapping, so in the Done state it shows as the full
            // bar. Only then, once the packages are sent or one has failed, is the action marked
            // finished, unless a failed query or firmware upload already marked it.
            UpdateActionProgress(100);
            if (!IsFinished)
            {
                SetStatusBit(NetworkActionStatus.Finished);
            }
        }

        //********************************************************************************************************
        // This method is run after querying the installed packages version numbers has completed.  If the query
        // was successful, any packages which are out of date will be marked to be package updated.  From there the
        // code will proceed to the firmware download stage.  
        //********************************************************************************************************

        private void OnQueryInstalledPackagesProgressChanged(object sender, NetworkActionStatus status, int percentComplete, string text)
        {
            // Only a finished query is handled; earlier progress reports are ignored.
            if (IsActionFinished(status))
            {
                // This call is to convert the partial progress from the package query to the progress bar increment.
                UpdateActionProgress(100);
                if (WasActionSuccessful(status))
                {
                    CheckWhichPackagesNeedUpdating(querier.InstalledPackages);
                    if (packagesToUpgrade.Count > 0)
                    {
                        packageDownloadNeeded = true;
                    }
                    ChangeFirmwareAndPackageDownloaderState(FirmwareAndPackageDownloaderStates.DownloadingFirmware);
                }
                else
                {
                    // A failed query ends the whole action before any firmware is sent.
                    SetStatusBit(NetworkActionStatus.Finished | NetworkActionStatus.Failed);
                    ChangeFirmwareAndPackageDownloaderState(FirmwareAndPackageDownloaderStates.Done);
                }
                // Wakes the run loop, which then acts on the state set above.
                WaitHandle.Set();
            }
        }

        //********************************************************************************************************
        // This method is the method which looks at versions of packages installed on the Device, and compares them 
        // with versions available.   Minor/Major comparison is done so that a package which the Device already
        // has in the same or a newer version is not sent again.
        //********************************************************************************************************
        private void CheckWhichPackagesNeedUpdating(List<InstalledPackageVersion> installedPackages)
        {
            foreach (FirmwarePackageDetails availablePackage in availablePackages)
            {
                if (IsPackageNewer(availablePackage, installedPackages))
                {
                    // Keeps each package only once even if this runs more than once.
                    if (!packagesToUpgrade.Contains(availablePackage))
                    {
                        packagesToUpgrade.Add(availablePackage);
                    }
                }
            }
        }

        //********************************************************************************************************
        // This method is used to check if an available package needs to have an upgrade on the Device
        // this is used to compare whether the version installed on the Device is older than the package available.
        //********************************************************************************************************
        private bool IsPackageNewer(FirmwarePackageDetails availablePackage, List<InstalledPackageVersion> installedPackages)
        {
            // A package not installed on the device counts as needing to be sent.
            bool isUpdateAvailable = true;
            foreach (InstalledPackageVersion installedPackage in installedPackages)
            {
                // Find the matching package based on Description.
                if (availablePackage.Description.Equals(installedPackage.Description, StringComparison.OrdinalIgnoreCase))
                {
                    if (installedPackage.MajorVersion > availablePackage.MajorVersion)
                    {
                        isUpdateAvailable = false;
                        break;
                    }

                    // Equal major and an installed minor at or above the available one means
                    // nothing is sent; for example installed 2.3 against available 2.1.
                    if (installedPackage.MajorVersion == availablePackage.MajorVersion && installedPackage.MinorVersion >= availablePackage.MinorVersion)
                    {
                        isUpdateAvailable = false;
                        break;
                    }
                    // Matching name but older installed version keeps the update flag true.
                    break;
                }
            }
            return isUpdateAvailable;
        }

        //********************************************************************************************************
        // This method is in charge of progress bar updates while 1 or more packages are sent to the Device.
        // If a package fails, no further packages are sent.
        //********************************************************************************************************
        private void OnPackageDownloaderProgressChanged(object sender, NetworkActionStatus status, int percentComplete, string text)
        {
            UpdateActionProgress(percentComplete);

            if (IsActionFinished(status))
            {
                if (!WasActionSuccessful(status))
                {
                    SetStatusBit(NetworkActionStatus.Failed);
                    // One failed package stops the rest: Done ends the run loop.
                    ChangeFirmwareAndPackageDownloaderState(FirmwareAndPackageDownloaderStates.Done);
                }
                WaitHandle.Set();
            }
        }

        //********************************************************************************************************
        // This method is in charge of the download of the actual firmware upgrade code (not libraries or 3rdparty
        // apps).   When it has finished, the upgrade packages (if any) are sent next; if it failed, no packages
        // are sent.
        //********************************************************************************************************
        private void OnFirmwareDownloaderProgressChanged(object sender, NetworkActionStatus status, int percentComplete, string text)
        {
            UpdateActionProgress(percentComplete);
            if (IsActionFinished(status))
            {
                // The state is changed before WaitHandle is set so the run loop sees the package
                // stage when it wakes. A successful upload leaves the action running for the
                // packages; the run marks it finished once they are sent.
                ChangeFirmwareAndPackageDownloaderState(FirmwareAndPackageDownloaderStates.DownloadingUpgradePackages);
                if (!WasActionSuccessful(status))
                {
                    firmwareUpdateFailed = true;
                    SetStatusBit(NetworkActionStatus.Finished | NetworkActionStatus.Failed);
                }
                WaitHandle.Set();
            }
        }

        //********************************************************************************************************
        // This method handles the progress signal range given to each download action type, based on what type of use 
        // case this is.   When no packages need to be upgraded, the progress of the current stage is used directly.
        // Otherwise the progress is mapped into fixed ranges for the query and the package upgrade stages.
        //********************************************************************************************************
        private void UpdateActionProgress(int progressOfCurrentStage)
        {
            // With no packages to send, each stage reports its own 0 to 100 directly.
            if (!packageDownloadNeeded)
            {
                PercentageComplete = progressOfCurrentStage;
            }
            else
            {
                switch (firmwareAndPackageDownloaderState)
                {
                    case FirmwareAndPackageDownloaderStates.QueryingPackageInformation:
                        // The query takes the first 10 percent; 50 percent of the query shows as
                        // 5.
                        PercentageComplete = (int)(ProgressForQueryStage * progressOfCurrentStage / 100f);
                        break;

                    case FirmwareAndPackageDownloaderStates.DownloadingUpgradePackages:
                        // packageUpgradeIndex / packagesToUpgrade.Count is integer division.
                        PercentageComplete = (int)(ProgressForQueryStage + ProgressForPackageUpgradeStage * (packageUpgradeIndex / packagesToUpgrade.Count + progressOfCurrentStage / 100f));
                        break;

                    case FirmwareAndPackageDownloaderStates.Done:
                        // Done maps into the last 45 percent, so 100 here gives 100.
                        PercentageComplete = (int)((ProgressForQueryStage + ProgressForPackageUpgradeStage) + ProgressForFirmwareDownloadStage * progressOfCurrentStage / 100f);
                        break;
                }
            }
        }

        //********************************************************************************************************
        // This method changes the current state of the downloader.
        //********************************************************************************************************
        private void ChangeFirmwareAndPackageDownloaderState(FirmwareAndPackageDownloaderStates newState)
        {
            firmwareAndPackageDownloaderState = newState;
        }

        #region NetworkAction used for Running UI and Service Commands
        /// <summary>
        /// Gives callers through IFirmwareDownloader the action itself.
        /// </summary>
        public NetworkAction NetworkAction
        {
            get { return this; }
        }

        #endregion

        /// <summary>
        /// The device is the firmware downloader's device; no device is kept here.
        /// </summary>
        public Teltetia.Devices.DeviceTypeId Device
        {
            get { return downloader.Device; }
        }

    }
}
