/*
 * Pushes an XBIN firmware file to one embedded device as a synchronous network action. The state
 * machine queries the running firmware. UpdateDeviceFirmware then reads the XBIN header, compares
 * versions and picks the images to write. PerformFirmwareUpdateCycle streams those images through
 * EmbeddedFirmwareImageDownloader child actions, and their progress events are rescaled into one
 * overall percentage. A device that cannot always program its bootloader and runs from code bank 1
 * needs two passes: first image 2 is written with a soft reboot jump location, then a sleep covers
 * the reboot, then a second query and update. Fields such as haveRebootedDuringTwoPartCycle and
 * secondaryFirmwareImageLength carry state between those passes.
 */
using System;
using System.Linq;
using System.Threading;

using Teltetia.Devices;
using Teltetia.Network.Firmware;
using Teltetia.Network.Services;
using Teltetia.Network.Protocols;
using Teltetia.Network.Settings;
using Teltetia.Network.Threading;
using Teltetia.BinaryUtils;

namespace Teltetia.Network.NetworkActions
{
    public class EmbeddedHostFirmwareDownloader : NetworkAction, IFirmwareDownloader
    {
        /// <summary>
        /// Wraps the bare device type in a DeviceTypeId with id 1. That id passes the id-zero check
        /// in UpdateDeviceFirmware without supportProgrammingToIdZero. The MAC address is stored
        /// only after the chained constructor has run.
        /// </summary>
        public EmbeddedHostFirmwareDownloader(string firmwareFileName, byte world, DeviceType deviceType, byte[] macAddress, 
            bool deviceCanAlwaysProgramBootloader, EmbeddedHostFirmwareUpdateTypes firmwareUpdateToPerform)
            : this(firmwareFileName, world, new DeviceTypeId(deviceType, 1), deviceCanAlwaysProgramBootloader, firmwareUpdateToPerform)
        {
            this.MACAddressForIdSwitchLessDevices = macAddress;
        }

        /// <summary>
        /// Takes a full DeviceTypeId instead. This overload leaves supportProgrammingToIdZero
        /// false, so a device id of 0 makes the update fail when it runs.
        /// </summary>
        internal EmbeddedHostFirmwareDownloader(string firmwareFileName, byte world, DeviceTypeId device, byte[] macAddress,
            bool deviceCanAlwaysProgramBootloader, EmbeddedHostFirmwareUpdateTypes firmwareUpdateToPerform)
            : this(firmwareFileName, world, device, deviceCanAlwaysProgramBootloader, firmwareUpdateToPerform)
        {
            this.MACAddressForIdSwitchLessDevices = macAddress;
        }

        /// <summary>
        /// The percentage complete that we report for the first stage of a three stage firmware update
        /// </summary>
        const float PROGRESS_FOR_FIRST_STAGE_OF_THREE_STAGE_FIRMWARE_UPDATE   = 40.0f;
        /// <summary>
        /// Ceiling for every figure computed in UpdateProgress; 100 is set only when
        /// UpdateDeviceFirmware finishes the last pass.
        /// </summary>
        const float PROGRESS_UP_TO_CODE_UPDATE_COMPLETED                      = 95.0f;

        /// <summary>
        /// Starts as WaitingToExecute, the enum's first member, so the first state machine
        /// iteration queries the device; only Done ends the loop.
        /// </summary>
        FirmwareDownloadState firmwareDownloaderState;

        string firmwareFileName;

        DeviceTypeId device;

        byte[] macAddressForIdSwitchLessDevices;

        /// <summary>
        /// When false, a device id of 0 makes UpdateDeviceFirmware fail at once; only the
        /// six-argument public constructor sets it.
        /// </summary>
        bool supportProgrammingToIdZero;

        EmbeddedHostFirmwareUpdateTypes firmwareUpdateToPerform;

        /// <summary>
        /// Plan for the current pass. None means the XBIN header still has to be read and the
        /// images chosen, Boot means the bootloader is being replaced, and Image1 or Image2 means
        /// only that code image is written. It is reset to None between the two passes.
        /// </summary>
        FirmwareImageType firmwareImageUpdateType = FirmwareImageType.None;
        /// <summary>
        /// Which image the next child downloader writes; PerformFirmwareUpdateCycle moves it from
        /// Boot to a code image once the bootloader is written.
        /// </summary>
        FirmwareImageType currentImageTypeBeingDownloaded = FirmwareImageType.None;

        byte[] firmwareImage;
        long firmwareImageLength;
        /// <summary>
        /// Length of the image written in the first of two passes, kept so progress after the
        /// reboot counts that work as already done.
        /// </summary>
        long secondaryFirmwareImageLength;

        byte[] bootImage;
        long bootImageLength;

        /// <summary>
        /// Set after the first pass of the two-pass cycle. It is passed to the version query and
        /// makes a repeated image 2 pass fail.
        /// </summary>
        bool haveRebootedDuringTwoPartCycle;
        bool deviceCanAlwaysProgramBootLoader;

        FirmwareVersion runningFirmwareVersion;

        /// <summary>
        /// Filled only when the device reports CodeBank1, and then compared with the XBIN image 2
        /// version.
        /// </summary>
        string runningImage2Version = string.Empty;

        // Values extracted from XBIN file.
        string xbinBLVersion = string.Empty;
        string xbinImage1Version = string.Empty;
        string xbinImage2Version = string.Empty;
        string xbinCobraNetBootloaderCRC32 = string.Empty;
        string xbinCobraNetDSPACRC32 = string.Empty;
        string xbinCobraNetDSPBCRC32 = string.Empty;
        string xbinDescription = string.Empty;
        string xbinAllowedDevices = string.Empty;

        /// <summary>
        /// Resume address sent to the device only when image 2 is written ahead of a reboot; every
        /// other download uses 0.
        /// </summary>
        uint xbinSoftRebootJumpLocation;

        /// <summary>
        /// All other constructors chain to this one. A null file name throws at once, but a missing
        /// or unreadable file is only found when the header is read during execution.
        /// </summary>
        public EmbeddedHostFirmwareDownloader(string firmwareFileName, byte world, DeviceTypeId device,
            bool deviceCanAlwaysProgramBootloader, EmbeddedHostFirmwareUpdateTypes firmwareUpdateToPerform)
        {
            if (firmwareFileName == null)
            {
                throw new ArgumentNullException("firmwareFileName");
            }

            World = world;
            this.device = device;
            this.firmwareFileName = firmwareFileName;
            this.firmwareUpdateToPerform = firmwareUpdateToPerform;
            this.deviceCanAlwaysProgramBootLoader = deviceCanAlwaysProgramBootloader;

            SetStatusBit(NetworkActionStatus.Initialised);
        }

        /// <summary>
        /// The only overload that lets device id 0 be programmed.
        /// </summary>
        public EmbeddedHostFirmwareDownloader(string firmwareFileName, byte world, DeviceTypeId device,
            bool deviceCanAlwaysProgramBootloader, bool supportProgrammingToIdZero, EmbeddedHostFirmwareUpdateTypes firmwareUpdateToPerform)
            : this (firmwareFileName, world, device, deviceCanAlwaysProgramBootloader, firmwareUpdateToPerform)
        {
            this.supportProgrammingToIdZero = supportProgrammingToIdZero;
        }

        public DeviceTypeId Device
        {
            get
            {
                return (device);
            }
        }

        public byte[] MACAddressForIdSwitchLessDevices
        {
            get
            {
                return (macAddressForIdSwitchLessDevices);
            }

            private set
            {
                macAddressForIdSwitchLessDevices = value;
            }
        }

        public string FirmwareFileName
        {
            get
            {
                return (firmwareFileName);
            }
        }

        public EmbeddedHostFirmwareUpdateTypes FirmwareUpdateToPerform
        {
            get
            {
                return (firmwareUpdateToPerform);
            }
        }

        private FirmwareImageType FirmwareImageUpdateType
        {
            get
            {
                return (firmwareImageUpdateType);
            }

            set
            {
                firmwareImageUpdateType = value;
            }
        }

        private FirmwareImageType CurrentImageBeingDownloaded
        {
            get
            {
                return (currentImageTypeBeingDownloaded);
            }

            set
            {
                currentImageTypeBeingDownloaded = value;
            }
        }

        private string XBinFirmwareDescription
        {
            get
            {
                return (xbinDescription);
            }
        }

        private string XBinBootLoaderVersion
        {
            get
            {
                return (xbinBLVersion);
            }
        }

        private string XBinImage1Version
        {
            get
            {
                return (xbinImage1Version);
            }
        }
        
        private string XBinImage2Version
        {
            get
            {
                return (xbinImage2Version);
            }
        }

        private uint XBinSoftRebootJumpLocation
        {
            get
            {
                return (xbinSoftRebootJumpLocation);
            }
        }

        /// <summary>
        /// Runs a QueryFirmwareVersionAction synchronously and keeps the reported version for the
        /// bootloader and image comparisons. On failure the child's status bits are copied here,
        /// and false makes the state machine finish.
        /// </summary>
        private bool QueryDeviceFirmwareVersion()
        {
            QueryFirmwareVersionAction versionAction = new QueryFirmwareVersionAction(World, Device, MACAddressForIdSwitchLessDevices,
                haveRebootedDuringTwoPartCycle);

            versionAction.Execute();

            if (WasActionSuccessful(versionAction.StatusForSynchronousActions))
            {
                runningFirmwareVersion = versionAction.FirmwareVersion;

                // When the device reports CodeBank1, its reported firmware string is stored as
                // runningImage2Version, the value the bank 1 path later compares with
                // XBinImage2Version.
                if (versionAction.FirmwareVersion.FlashBank == FlashBank.CodeBank1)
                {
                    runningImage2Version = versionAction.FirmwareVersion.Firmware;
                }

                return (true);
            }
            else
            {
                SetStatusBit(versionAction.StatusForSynchronousActions);

                return (false);
            }
        }
       
        /// <summary>
        /// Decides what to write on each pass, runs one PerformFirmwareUpdateCycle, then either
        /// schedules the second pass or finishes. Every early return sets the Finished status bit.
        /// </summary>
        private void UpdateDeviceFirmware()
        {            
            // If the device doesn't have a valid device type, then we can't send the firmware to it.
            if (Device.DeviceType == DeviceType.NONE || (Device.DeviceId == 0 && supportProgrammingToIdZero == false))
            {
                // Device id 0 is also rejected here unless supportProgrammingToIdZero was passed
                // to the constructor.
                NetworkServiceConsole.LogToConsole(this, "@ " + DateTime.Now.Ticks + " FD to " + Device.ToString() + " -> DDDDDDDDDDDD No device to tx to???? " + Device.ToString());
                SetStatusBit(NetworkActionStatus.Finished | NetworkActionStatus.Failed);
                return;
            }
            
            // If we didn't have to force a firmware update cycle then the the firmware download file needs to be
            // opened and checked, respectively.
            if (FirmwareImageUpdateType == FirmwareImageType.None)
            {
                // Read the XBIN header from the file.
                if (XBinFile.ReadXBinHeader(FirmwareFileName,
                    ref xbinDescription, ref xbinAllowedDevices, ref xbinBLVersion, ref xbinImage1Version, ref xbinImage2Version, 
                    ref xbinCobraNetBootloaderCRC32, ref xbinCobraNetDSPACRC32, ref xbinCobraNetDSPBCRC32, ref xbinSoftRebootJumpLocation) == false)
                {
                    NetworkServiceConsole.LogToConsole(this, "@ " + DateTime.Now.Ticks + " FD to " + Device.ToString() + " -> FFFFFFFFFFFFF No file to send to???? " + Device.ToString());
                    SetStatusBit(NetworkActionStatus.Finished | NetworkActionStatus.Failed);
                    return;
                }

                // The bootloader path is taken when ForceBootloaderAndMain is requested, or when
                // the XBIN bootloader version is strictly newer than the running one, whatever the
                // update mode is.
                if (FirmwareUpdateToPerform == EmbeddedHostFirmwareUpdateTypes.ForceBootloaderAndMain || IsFirmwareVersionNewer(XBinBootLoaderVersion, runningFirmwareVersion.Bootloader) == true)
                {
                    FirmwareImageUpdateType = FirmwareImageType.Boot;

                    // Some embedded devices have the ability to program their boot loader, and some don't.
                    // Read the images accordingly
                    if (deviceCanAlwaysProgramBootLoader == true)
                    {
                        // A device that can always program its bootloader gets everything in one
                        // pass. The bootloader goes first, then the code image for the bank it is
                        // not running from: running bank 2 means Image1, anything else means
                        // Image2.
                        CurrentImageBeingDownloaded = FirmwareImageType.Boot;

                        bootImage = XBinFile.ReadXBinBinary(FirmwareFileName, "Binary_BootLoader", ref bootImageLength);  

                        // We are currently running in either image 1 or image 2, so we need to send the image that we aren't running in first
                        if (runningFirmwareVersion.FlashBank == FlashBank.CodeBank2)
                        {
                            firmwareImage = XBinFile.ReadXBinBinary(FirmwareFileName, "Binary_Image1", ref firmwareImageLength);
                        }
                        else
                        {
                            firmwareImage = XBinFile.ReadXBinBinary(FirmwareFileName, "Binary_Image2", ref firmwareImageLength);
                        }

                        if (bootImage == null || firmwareImage == null)
                        {
                            NetworkServiceConsole.LogToConsole(this, "@ " + DateTime.Now.Ticks + " FD to " + Device.ToString() + " -> IIIIIIIIIIIIIIIII Can't read images???? " + Device.ToString());
                            SetStatusBit(NetworkActionStatus.Finished | NetworkActionStatus.Failed);
                            return;
                        }
                    }
                    else
                    {
                        // Otherwise the update takes two passes. From bank 1 this pass writes only
                        // Image2. Because FirmwareImageUpdateType stays Boot, the check after the
                        // cycle then schedules a reboot and a second pass.
                        if (runningFirmwareVersion.FlashBank == FlashBank.CodeBank1)
                        {
                            CurrentImageBeingDownloaded = FirmwareImageType.Image2;

                            firmwareImage = XBinFile.ReadXBinBinary(FirmwareFileName, "Binary_Image2", ref firmwareImageLength);

                            if (firmwareImage == null)
                            {
                                NetworkServiceConsole.LogToConsole(this, "@ " + DateTime.Now.Ticks + " FD to " + Device.ToString() + " -> IIIIIIIIIIIIIIIII Can't read images???? " + Device.ToString());
                                SetStatusBit(NetworkActionStatus.Finished | NetworkActionStatus.Failed);
                                return;
                            }
                        }
                        else
                        {
                            // Reached when the device does not report bank 1, including the second
                            // pass after a successful reboot: the bootloader and then Image1 are
                            // written in one cycle.
                            CurrentImageBeingDownloaded = FirmwareImageType.Boot;

                            bootImage = XBinFile.ReadXBinBinary(FirmwareFileName, "Binary_BootLoader", ref bootImageLength);
                            firmwareImage = XBinFile.ReadXBinBinary(FirmwareFileName, "Binary_Image1", ref firmwareImageLength);

                            if (bootImage == null || firmwareImage == null)
                            {
                                NetworkServiceConsole.LogToConsole(this, "@ " + DateTime.Now.Ticks + " FD to " + Device.ToString() + " -> IIIIIIIIIIIIIIIII Can't read images???? " + Device.ToString());
                                SetStatusBit(NetworkActionStatus.Finished | NetworkActionStatus.Failed);
                                return;
                            }
                        }
                    }
                }
                else
                {
                    // No bootloader change, so only the code image for the bank that is not
                    // running is considered.
                    if (FirmwareUpdateToPerform == EmbeddedHostFirmwareUpdateTypes.ForceMainOnly)
                    {
                        StatusString = "Explicitly not updating bootloader";
                    }
                    else
                    {
                        StatusString = "No reason to update bootloader as it is newer";
                    }
                    PercentageComplete = PercentageComplete;

                    // We are currently running in either image 1 or image 2, so we need to send the image that we aren't running in first
                    if (runningFirmwareVersion.FlashBank == FlashBank.CodeBank1)
                    {
                        // Both forcing modes always write. BasedOnVersionNumbers writes only if
                        // the XBIN image 2 version is strictly newer, so an equal version ends the
                        // action at 100 percent without sending anything.
                        if ((FirmwareUpdateToPerform == EmbeddedHostFirmwareUpdateTypes.ForceMainOnly) ||
                            (FirmwareUpdateToPerform == EmbeddedHostFirmwareUpdateTypes.ForceBootloaderAndMain) ||
                            ((FirmwareUpdateToPerform == EmbeddedHostFirmwareUpdateTypes.BasedOnVersionNumbers) && (IsFirmwareVersionNewer(XBinImage2Version, runningImage2Version) == true)))
                        {
                            FirmwareImageUpdateType = FirmwareImageType.Image2;
                            CurrentImageBeingDownloaded = FirmwareImageType.Image2;

                            firmwareImage = XBinFile.ReadXBinBinary(FirmwareFileName, "Binary_Image2", ref firmwareImageLength);

                            if (firmwareImage == null)
                            {
                                NetworkServiceConsole.LogToConsole(this, "@ " + DateTime.Now.Ticks + " FD to " + Device.ToString() + " -> IIIIIIIIIIIIIIIII Can't read images???? " + Device.ToString());
                                SetStatusBit(NetworkActionStatus.Finished | NetworkActionStatus.Failed);
                                return;
                            }
                        }
                        else
                        {
                            StatusString = "No reason to flash code image 2 as it is already newer";
                            // Setting Finished is what ends the state machine loop here; the
                            // download state is not changed.
                            UpdateProgressAndSetStatusBit(100, NetworkActionStatus.Finished);
                            return;
                        }
                    }
                    else
                    {
                        // We are currently running in either image 1 or image 2, so we need to send the image that we aren't running in first
                        if ((FirmwareUpdateToPerform == EmbeddedHostFirmwareUpdateTypes.ForceMainOnly) ||
                            (FirmwareUpdateToPerform == EmbeddedHostFirmwareUpdateTypes.ForceBootloaderAndMain) ||
                            ((FirmwareUpdateToPerform == EmbeddedHostFirmwareUpdateTypes.BasedOnVersionNumbers) && (IsFirmwareVersionNewer(XBinImage1Version, runningFirmwareVersion.Firmware) == true)))
                        {
                            FirmwareImageUpdateType = FirmwareImageType.Image1;
                            CurrentImageBeingDownloaded = FirmwareImageType.Image1;

                            firmwareImage = XBinFile.ReadXBinBinary(FirmwareFileName, "Binary_Image1", ref firmwareImageLength);

                            if (firmwareImage == null)
                            {
                                NetworkServiceConsole.LogToConsole(this, "@ " + DateTime.Now.Ticks + " FD to " + Device.ToString() + " -> IIIIIIIIIIIIIIIII Can't read images???? " + Device.ToString());
                                SetStatusBit(NetworkActionStatus.Finished | NetworkActionStatus.Failed);
                                return;
                            }
                        }
                        else
                        {
                            StatusString = "No reason to flash code image 1 as it is already newer";
                            ChangeFirmwareDownloadState(FirmwareDownloadState.Done);
                            UpdateProgressAndSetStatusBit(100, NetworkActionStatus.Finished);
                            return;
                        }
                    }
                }
            }

            // The cycle may advance FirmwareImageUpdateType and CurrentImageBeingDownloaded. The
            // pair Boot and Image2 is left only by the first pass of a two-pass update, which is
            // what the check below detects.
            PerformFirmwareUpdateCycle();

            // Have we just loaded code into image 2?  if so, then we need to reboot and perform the update again and update corresponding flags
            if ((FirmwareImageUpdateType == FirmwareImageType.Boot) &&
                (CurrentImageBeingDownloaded == FirmwareImageType.Image2))
            {
                // If the device still reported bank 1 after the reboot, the second pass chose
                // Image2 again; that ends the action as failed instead of looping.
                if (haveRebootedDuringTwoPartCycle == true)
                {
                    StatusString = "FATAL ERROR: Failed because we didn't reboot to image 2, when we should have..";
                    SetStatusBit(NetworkActionStatus.Finished | NetworkActionStatus.Failed);
                    return;
                }

                haveRebootedDuringTwoPartCycle = true;

                // Back to None so the next pass rereads the XBIN header and recomputes the plan
                // against the version the device reports after rebooting.
                FirmwareImageUpdateType = FirmwareImageType.None;

                // Gives the second pass a fresh retry budget.
                ResetRetryCounter();

                // Blocks this thread for the configured reboot time before the state machine
                // queries the device again.
                Thread.Sleep(NetworkSettingsProvider.Settings.FirmwareDownloadRebootTimeoutInMilliseconds);

                // Do another firmware cycle for the rest of the the code image
                ChangeFirmwareDownloadState(FirmwareDownloadState.WaitingToExecute);

                // Keeps image 2's length before the second pass overwrites firmwareImageLength
                // with Image1's.
                secondaryFirmwareImageLength = firmwareImageLength;
            }
            else
            {
                // Single-pass updates and the second pass of a two-pass update end here.
                ChangeFirmwareDownloadState(FirmwareDownloadState.Done);

                UpdateProgressAndSetStatusBit(100, NetworkActionStatus.Finished);
            }
        }

        /// <summary>
        /// Writes the bootloader first when CurrentImageBeingDownloaded is Boot, then the chosen
        /// code image, each through a synchronous EmbeddedFirmwareImageDownloader. If a child
        /// fails, its status is copied here and the remaining image is not sent.
        /// </summary>
        private void PerformFirmwareUpdateCycle()
        {
            uint imageJumpLocation = 0;

            // If we're downloading image1, that may overwrite the image2 code that allows us to reboot into an app
            // to continue the rest of the firmware update. This is reported by the device on a bootloader QuerySW reply
            // so make sure to always zero out imageJumpLocation unless we are rebooting back into an app afterwards
            if ((FirmwareImageUpdateType == FirmwareImageType.Boot) &&
                (CurrentImageBeingDownloaded == FirmwareImageType.Image2))
            {
                // Extract the resuming point from the xbin header
                imageJumpLocation = XBinSoftRebootJumpLocation;
            }

            // Do the boot loader first if necessary - if we are going to be programming more than just the boot loader, the percentages
            // that we will set will have to be different
            if (CurrentImageBeingDownloaded == FirmwareImageType.Boot)
            {
                // The bootloader write uses jump location 0 and false for all three flags. The
                // code-image write below passes true, true, false for them.
                EmbeddedFirmwareImageDownloader downloader = new EmbeddedFirmwareImageDownloader(World, Device, MACAddressForIdSwitchLessDevices,
                    CurrentImageBeingDownloaded, bootImage, 0, false, false, false);

                // Routed through UpdateProgress, which turns this child's percentage into the
                // overall figure.
                downloader.ProgressChanged += OnBootloaderImageDownloaderProgressChanged;

                downloader.Execute();

                if (WasActionSuccessful(downloader.StatusForSynchronousActions) == false)
                {
                    SetStatusBit(downloader.StatusForSynchronousActions);
                    return;
                }

                // If the device can always program it's boot loader, then we need to download the main code afterwards, before rebooting
                if (deviceCanAlwaysProgramBootLoader == true)
                {
                    // Moving FirmwareImageUpdateType off Boot here switches UpdateProgress to its
                    // code-image formula and stops the check after the cycle from scheduling a
                    // reboot.
                    if (runningFirmwareVersion.FlashBank == FlashBank.CodeBank1)
                    {
                        FirmwareImageUpdateType = FirmwareImageType.Image2;
                        CurrentImageBeingDownloaded = FirmwareImageType.Image2;
                    }
                    else
                    {
                        FirmwareImageUpdateType = FirmwareImageType.Image1;
                        CurrentImageBeingDownloaded = FirmwareImageType.Image1;
                    }
                }
                else
                {
                    // For a device that cannot always program its bootloader, Image1 follows the
                    // bootloader, and the check after the cycle then finishes the action.
                    FirmwareImageUpdateType = FirmwareImageType.Image1;
                    CurrentImageBeingDownloaded = FirmwareImageType.Image1;
                }
            }

            // Carries imageJumpLocation, which is non-zero only on the first pass of a two-pass
            // update.
            EmbeddedFirmwareImageDownloader downloader2 = new EmbeddedFirmwareImageDownloader(World, Device, MACAddressForIdSwitchLessDevices,
                CurrentImageBeingDownloaded, firmwareImage, imageJumpLocation, true, true, false);

            downloader2.ProgressChanged += OnMainCodeImageDownloaderProgressChanged;

            downloader2.Execute();

            if (WasActionSuccessful(downloader2.StatusForSynchronousActions) == false)
            {
                SetStatusBit(downloader2.StatusForSynchronousActions);
                return;
            }
        }

        void OnBootloaderImageDownloaderProgressChanged(object sender, NetworkActionStatus status, int percentComplete, string text)
        {
            UpdateProgress(percentComplete);
        }

        void OnMainCodeImageDownloaderProgressChanged(object sender, NetworkActionStatus status, int percentComplete, string text)
        {
            UpdateProgress(percentComplete);
        }

        /// <summary>
        /// Maps a child downloader's percentage onto the whole update. Images are weighted by byte
        /// length, so larger images take a larger share of the 95 percent reached before
        /// completion.
        /// </summary>
        private void UpdateProgress(int percentComplete)
        {
            if (deviceCanAlwaysProgramBootLoader == true)
            {
                if (FirmwareImageUpdateType == FirmwareImageType.Boot)
                {
                    // Example: bootloader 20000 bytes, code image 80000 bytes, child at 50
                    // percent: 95 * 10000 / 100000 = 9.5, truncated to 9.
                    PercentageComplete = (int)((PROGRESS_UP_TO_CODE_UPDATE_COMPLETED * ((percentComplete * bootImageLength) / 100.0f)) / (bootImageLength + firmwareImageLength));
                }
                else
                {
                    // Same sizes with the code image at 50 percent: 95 * (20000 + 40000) / 100000
                    // = 57. With no bootloader read, bootImageLength is 0 and this reduces to 0.95
                    // times the child's percentage.
                    PercentageComplete = (int)((PROGRESS_UP_TO_CODE_UPDATE_COMPLETED * (bootImageLength + ((percentComplete * firmwareImageLength) / 100.0f))) / (bootImageLength + firmwareImageLength));
                }
            }
            else
            {
                if (FirmwareImageUpdateType == FirmwareImageType.Boot && CurrentImageBeingDownloaded == FirmwareImageType.Image2)
                {
                    // The first pass of the two-pass update fills 0 to 40 percent; for example, 50
                    // percent of image 2 shows as 20.
                    PercentageComplete = (int)(PROGRESS_FOR_FIRST_STAGE_OF_THREE_STAGE_FIRMWARE_UPDATE * percentComplete / 100.0f);
                }
                else if (FirmwareImageUpdateType == FirmwareImageType.Boot && CurrentImageBeingDownloaded == FirmwareImageType.Boot && haveRebootedDuringTwoPartCycle == false)
                {
                    PercentageComplete = (int)((PROGRESS_UP_TO_CODE_UPDATE_COMPLETED * (percentComplete / 100.0f)) / (bootImageLength + firmwareImageLength));
                }
                else
                {
                    // After the reboot, image 2 (secondaryFirmwareImageLength) counts as already
                    // written, and the total covers all three writes.
                    if (haveRebootedDuringTwoPartCycle == true)
                    {
                        int result = 0;

                        if (FirmwareImageUpdateType == FirmwareImageType.Boot)
                        {
                            // Example: bootloader 20000, Image1 80000, image 2 80000, bootloader
                            // at 50 percent: 95 * (10000 + 80000) / 180000 = 47.5, shown as 47.
                            result = (int)((PROGRESS_UP_TO_CODE_UPDATE_COMPLETED * (((percentComplete) * ((float)bootImageLength / 100.0f) + secondaryFirmwareImageLength))) / (bootImageLength + firmwareImageLength + secondaryFirmwareImageLength));
                        }
                        else
                        {
                            // Same sizes with Image1 at 50 percent: 95 * (20000 + 40000 + 80000) /
                            // 180000 = 73.9, shown as 73.
                            result = (int)(PROGRESS_UP_TO_CODE_UPDATE_COMPLETED * ((float)(bootImageLength + (percentComplete) * ((float)firmwareImageLength / 100.0f) + secondaryFirmwareImageLength)) / (bootImageLength + firmwareImageLength + secondaryFirmwareImageLength));
                        }

                        // Only raises the figure, so moving from the first-pass scale to this one
                        // cannot make the reported progress go backwards.
                        if (result > this.PercentageComplete)
                        {
                            PercentageComplete = result;
                        }
                    }
                    else
                    {
                        // A bootloader already read in this pass means the code image counts after
                        // it; otherwise the child's percentage is simply scaled to 95.
                        if (bootImage != null)
                        {
                            PercentageComplete = (int)((PROGRESS_UP_TO_CODE_UPDATE_COMPLETED * (bootImageLength + (percentComplete) * ((float)firmwareImageLength / 100.0f))) / (bootImageLength + firmwareImageLength));
                        }
                        else
                        {
                            PercentageComplete = (int)(PROGRESS_UP_TO_CODE_UPDATE_COMPLETED * (percentComplete / 100.0f));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Loops while the download state is not Done. A pass that schedules a reboot leaves the
        /// state as WaitingToExecute, so the loop queries and updates again. Any step that sets
        /// Finished ends the loop by returning.
        /// </summary>
        protected override void RunNetworkActionStateMachine()
        {
            while (firmwareDownloaderState != FirmwareDownloadState.Done)
            {
                switch (firmwareDownloaderState)
                {
                    case FirmwareDownloadState.WaitingToExecute:
                        if ( QueryDeviceFirmwareVersion() == true )
                        {
                            UpdateDeviceFirmware();
                        }
                        else
                        {
                            // The query has already copied its failure bits; Finished stops the
                            // loop.
                            SetStatusBit(NetworkActionStatus.Finished);
                            ChangeFirmwareDownloadState(FirmwareDownloadState.Done);
                        }
                        break;
                    default:
                        break;
                }

                if (IsFinished == true)
                {
                    return;
                }
            }
        }
        
        /// <summary>
        /// Checks to see if the newVersion is newer than the existingVersion, or not
        /// </summary>
        /// <param name="newVersion">The new version to check </param>
        /// <param name="existingVersion">The existing version to check against</param>
        /// <returns>True if newVersion is newer than existingVersion</returns>
        public bool IsFirmwareVersionNewer(string newVersion, string existingVersion)
        {
            // Logs the raw strings and their converted dates before comparing.
            NetworkServiceConsole.LogToConsole(this, "@ " + DateTime.Now.Ticks + " FD to " + Device.ToString() + " -> Download version: " + newVersion + " vs. device version: " + existingVersion);

            NetworkServiceConsole.LogToConsole(this, "@ " + DateTime.Now.Ticks + " FD to " + Device.ToString() + " -> Download version: " 
                + FirmwareVersion.ConvertVersionStringToDateTime(newVersion).ToLongDateString() + " " + FirmwareVersion.ConvertVersionStringToDateTime(newVersion).ToLongTimeString());
            NetworkServiceConsole.LogToConsole(this, "@ " + DateTime.Now.Ticks + " FD to " + Device.ToString() + " -> Device version: " 
                + FirmwareVersion.ConvertVersionStringToDateTime(existingVersion).ToLongDateString() + " " + FirmwareVersion.ConvertVersionStringToDateTime(existingVersion).ToLongTimeString());

            // Both strings go through FirmwareVersion.ConvertVersionStringToDateTime. Only a
            // strictly later date returns true, so an identical version is not written.
            if (FirmwareVersion.ConvertVersionStringToDateTime(newVersion) > FirmwareVersion.ConvertVersionStringToDateTime(existingVersion))
            {
                return (true);
            }

            return (false);
        }

        private void ChangeFirmwareDownloadState(FirmwareDownloadState newState)
        {
            firmwareDownloaderState = newState;
        }

        /// <summary>
        /// WaitingToExecute runs one query and update pass; Done ends RunNetworkActionStateMachine.
        /// </summary>
        private enum FirmwareDownloadState
        {
            WaitingToExecute,
            Done
        }

        /// <summary>
        /// Exposes this same object as a NetworkAction for IFirmwareDownloader callers.
        /// </summary>
        public NetworkAction NetworkAction
        {
            get { return this; }
        }
    }
}
