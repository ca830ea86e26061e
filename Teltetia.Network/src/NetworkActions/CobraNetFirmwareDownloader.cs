/*
 * Downloads the CobraNet images (bootloader, DSP A and DSP B) held in an XBin firmware file to a
 * device, as one synchronous network action. RunNetworkActionStateMachine gets the device's
 * current firmware version, querying the device if none was supplied. It reads the file header,
 * loads each image whose header string differs from the device's version (or every image when
 * forced), and sends them strictly in the order bootloader, DSP A, DSP B. Each image goes through
 * a retried EmbeddedFirmwareImageDownloader. The image arrays and the byte total are shared with
 * the progress handler, which merges the sub-downloads into one percentage. The static
 * DoesCobraNetFirmwareRequireAnUpdate applies a similar header check to a known version without
 * running the action.
 */
using System;

using Teltetia.Devices;
using Teltetia.Network.Firmware;
using Teltetia.Network.Settings;

namespace Teltetia.Network.NetworkActions
{
    /// <summary>
    /// Class to download the CobraNet firmware to devices
    /// </summary>
    public class CobraNetFirmwareDownloader :
        NetworkAction
    {
        private CobranetFirmwareDownloaderStates cobraNetFirmwareDownloaderState;
        /// <summary>
        /// Passed to the version query. It stays null when the constructor without a MAC address is
        /// used.
        /// </summary>
        private byte[] macAddressForIdSwitchLessDevices;
        private Teltetia.Devices.DeviceTypeId device;
        private FirmwareVersion firmwareVersion;
        private bool forceCobraNetUpdate;

        /// <summary>
        /// Sum of the lengths of every image selected for sending. The progress handler uses it as
        /// the denominator, so it must be complete before the first image is sent.
        /// </summary>
        private int totalBytesOfCobraNetBinaryToBeSent;
        /// <summary>
        /// Null unless the bootloader was selected. Being non-null both causes the image to be sent
        /// and makes its full length count as already sent when later images report progress.
        /// </summary>
        private byte[] cobraNetBootloader;
        /// <summary>
        /// Hex value parsed from the header's bootloader string and handed to the image downloader
        /// with the image bytes.
        /// </summary>
        private UInt32 cobraNetBootloaderCRC32;
        private byte[] cobraNetDSPA;
        private UInt32 cobraNetDSPACRC32;
        private byte[] cobraNetDSPB;
        private UInt32 cobraNetDSPBCRC32;

        /// <summary>
        /// CobraNet firmware downloader for device types machine specific MAC addresses which do not have id switches
        /// </summary>
        /// <param name="firmwareFileName">Firmware Filename</param>
        /// <param name="world">World id of the hosting device</param>
        /// <param name="device">Device</param>
        /// <param name="macAddress"></param>
        /// <param name="forceCobraNetUpdate"></param>
        /// <param name="firmwareVersion"></param>
        public CobraNetFirmwareDownloader(
            string firmwareFileName,
            byte world,
            DeviceTypeId device,
            byte[] macAddress,
            bool forceCobraNetUpdate = false,
            FirmwareVersion firmwareVersion = null)
            : this(firmwareFileName, world, device, forceCobraNetUpdate, firmwareVersion)
        {
            // Set after the chained constructor has stored everything else. Without it the version
            // query runs with a null MAC address.
            this.macAddressForIdSwitchLessDevices = macAddress;
            this.SetStatusBit(NetworkActionStatus.Initialised);
        }

        /// <summary>
        /// XBin file read by both the header and the binary section reads. It is set only by the
        /// constructor.
        /// </summary>
        private string firmwareFilename = string.Empty;

        /// <summary>
        /// CobraNet firmware downloader.  The CobraNet firmware only applies to COBRANET devices.
        /// </summary>
        /// <param name="firmwareFilename">Firmware to download to the device</param>
        /// <param name="world">World of the hosting device</param>
        /// <param name="device">Device type to receive the firmware</param>
        /// <param name="forceCobraNetUpdate">Force the firmware on the device to be updated with the firmware in the file</param>
        /// <param name="firmwareVersion"></param>
        public CobraNetFirmwareDownloader(
            string firmwareFilename,
            byte world,
            DeviceTypeId device,
            bool forceCobraNetUpdate = false,
            FirmwareVersion firmwareVersion = null)
        {
            this.World = world;
            this.device = device;
            this.firmwareFilename = firmwareFilename;
            // Null means the state machine must query the device before it can compare versions. A
            // supplied value skips that query entirely.
            this.firmwareVersion = firmwareVersion;
            this.forceCobraNetUpdate = forceCobraNetUpdate;

            this.SetStatusBit(NetworkActionStatus.Initialised);
        }

        /// <summary>
        /// Device for which to update the firmware
        /// </summary>
        public DeviceTypeId Device
        {
            get { return device; }
        }

        /// <summary>
        /// The MAC address of the IOX being targeted (for Id switch less devices e.g. the IOX)
        /// </summary>
        public byte[] MACAddressForIdSwitchLessDevices
        {
            get { return this.macAddressForIdSwitchLessDevices; }
        }

        /// <summary>
        /// The firmware filename being used to update the device
        /// </summary>
        public string FirmwareFilename
        {
            get { return this.firmwareFilename; }
        }

        /// <summary>
        /// Firmware version currently loaded on the device.  In some cases if this version is already known it can be provided so that
        /// a QUERYVERSION request will not be sent (with machine specific MAC address devices if an IPQUERY is sent after a QUERYVERSION that
        /// 'screws up' the 'current' IP address.  The 'current' IP address needs to be the 'original' IP address that the device was found on
        /// in order for a firmware update to take place.  If an IPQUERY is sent then the IP address which the device is found on will be incorrect
        /// for sending firmware update commands to the device.
        /// </summary>
        public FirmwareVersion FirmwareVersion
        {
            get { return this.firmwareVersion; }
        }

        /// <summary>
        /// Flag set true if CobraNet update is forced
        /// </summary>
        public bool ForceCobraNetUpdate
        {
            get { return this.forceCobraNetUpdate; }
        }

        #region COBRANETFIRMWAREDOWNLOADER
        /// <summary>
        /// State machine for the Cobranet firmware downloader
        /// </summary>
        protected override void RunNetworkActionStateMachine()
        {
            // The version query runs only when no version was given. Its failing status is passed
            // straight through at 100% and nothing is read from the file.
            if (this.firmwareVersion == null)
            {
                QueryFirmwareVersionAction queryFirmwareVersionAction =
                    new QueryFirmwareVersionAction(this.World, this.device, this.MACAddressForIdSwitchLessDevices, true);
                queryFirmwareVersionAction.Execute();
                if (!NetworkAction.WasActionSuccessful(queryFirmwareVersionAction.StatusForSynchronousActions))
                {
                    UpdateProgressAndSetStatusBit(100, queryFirmwareVersionAction.StatusForSynchronousActions);
                    return;
                }
                this.firmwareVersion = queryFirmwareVersionAction.FirmwareVersion;
            }

            // After the three selection blocks this holds the type of the last image selected,
            // because the blocks run in send order. If nothing is selected it stays Boot, but no
            // image is sent.
            FirmwareImageType firmwareImageType = FirmwareImageType.Boot;
            bool firstCobraNetFirmwareImageToBeProgrammedIsBootloader = false;

            // Read the firmware header to determine what we have to do as it may include
            // Embedded and CobraNet firmware - check on our status when we finish
            string fileVersionString = string.Empty;
            string fileBootVersionString = string.Empty;
            string fileCobraNetBootloader = string.Empty;
            string fileCobraNetDSPA = string.Empty;
            string fileCobraNetDSPB = string.Empty;
            string cobraNetBootloaderString = string.Empty;
            string cobraNetDSPAString = string.Empty;
            string cobraNetDSPBString = string.Empty;
            uint fileSize = 0;

            // A false result means the header could not be read. All the version strings then stay
            // empty and the action fails.
            if (!XBinFile.ReadXBinHeader(
                this.FirmwareFilename,
                ref fileVersionString,
                ref fileBootVersionString,
                ref fileCobraNetBootloader,
                ref fileCobraNetDSPA,
                ref fileCobraNetDSPB,
                ref cobraNetBootloaderString,
                ref cobraNetDSPAString,
                ref cobraNetDSPBString,
                ref fileSize))
            {
                // Log the issue
                // 20:31:08.326: 10 @ 351573677 CNFD to IOX2 -> No file to send to???? IOX2
                NetworkServiceConsole.LogToConsole(this, "@ " + DateTime.Now.Ticks.ToString() + " CNFD to " + this.Device.ToString() + " -> FFFFFFFFFFFFF No file to send to???? " + this.Device.ToString());

                // Fails without calling UpdateProgressAndSetStatusBit, so the percentage is left
                // where it was.
                this.SetStatusBit(NetworkActionStatus.Finished | NetworkActionStatus.Failed);
                return;
            }

            // Selected when forced, or when the header has a bootloader string that differs,
            // case-sensitively, from the device's. If forced with an empty header string, the hex
            // parse below fails and the whole action fails.
            if ((ForceCobraNetUpdate) ||
                (!string.IsNullOrEmpty(cobraNetBootloaderString) && (firmwareVersion.CobraNetBootloader != cobraNetBootloaderString)))
            {
                // Retrieve the CobraNet bootloader
                long fileOffsetReadFrom = 0;
                string binaryImage = "Binary_CobraNetBoot";
                // Each section read starts at offset 0. The offset updated by ref is not reused,
                // so the three reads are independent. A null result means the section is missing
                // and the action fails.
                cobraNetBootloader = XBinFile.ReadXBinBinary(this.FirmwareFilename, binaryImage, ref fileOffsetReadFrom);
                if (cobraNetBootloader == null)
                {
                    UpdateProgressAndSetStatusBit(100, NetworkActionStatus.Finished | NetworkActionStatus.Failed);
                    return;
                }

                // The header string is read as hexadecimal, e.g. "1A2B3C4D" gives 0x1A2B3C4D. Any
                // non-hex text fails the action before any image is sent.
                if (!uint.TryParse(cobraNetBootloaderString, System.Globalization.NumberStyles.HexNumber, null, out this.cobraNetBootloaderCRC32))
                {
                    UpdateProgressAndSetStatusBit(100, NetworkActionStatus.Finished | NetworkActionStatus.Failed);
                    return;
                }
                totalBytesOfCobraNetBinaryToBeSent += cobraNetBootloader.Length;
                // Records that the bootloader is, so far, the last image selected. A later DSP
                // selection overwrites this.
                firmwareImageType = FirmwareImageType.Boot;
            }

            if (ForceCobraNetUpdate ||
                (!string.IsNullOrEmpty(cobraNetDSPAString) && (firmwareVersion.CobraNetDSPA != cobraNetDSPAString)))
            {
                // Retrieve the CobraNet DSP A firmware
                long fileOffsetReadFrom = 0;
                string binaryImage = "Binary_CobraNetDSPA";
                cobraNetDSPA = XBinFile.ReadXBinBinary(this.FirmwareFilename, binaryImage, ref fileOffsetReadFrom);
                if (cobraNetDSPA == null)
                {
                    UpdateProgressAndSetStatusBit(100, NetworkActionStatus.Finished | NetworkActionStatus.Failed);
                    return;
                }
                // TryParse writes its out value even on failure. A failed parse ends the action,
                // so the field's value then no longer matters.
                this.cobraNetDSPACRC32 = 0;
                if (!uint.TryParse(cobraNetDSPAString, System.Globalization.NumberStyles.HexNumber, null, out this.cobraNetDSPACRC32))
                {
                    UpdateProgressAndSetStatusBit(100, NetworkActionStatus.Finished | NetworkActionStatus.Failed);
                    return;
                }
                totalBytesOfCobraNetBinaryToBeSent += cobraNetDSPA.Length;
                firmwareImageType = FirmwareImageType.CobraNetDSPA;
            }

            if (ForceCobraNetUpdate ||
                (!string.IsNullOrEmpty(cobraNetDSPBString) && (firmwareVersion.CobraNetDSPB != cobraNetDSPBString)))
            {
                // Retrieve the CobraNet DSP B firmware
                long fileOffsetReadFrom = 0;
                string binaryImage = "Binary_CobraNetDSPB";
                cobraNetDSPB = XBinFile.ReadXBinBinary(this.FirmwareFilename, binaryImage, ref fileOffsetReadFrom);
                if (cobraNetDSPB == null)
                {
                    UpdateProgressAndSetStatusBit(100, NetworkActionStatus.Finished | NetworkActionStatus.Failed);
                    return;
                }
                this.cobraNetDSPBCRC32 = 0;
                if (!uint.TryParse(cobraNetDSPBString, System.Globalization.NumberStyles.HexNumber, null, out this.cobraNetDSPBCRC32))
                {
                    UpdateProgressAndSetStatusBit(100, NetworkActionStatus.Finished | NetworkActionStatus.Failed);
                    return;
                }
                totalBytesOfCobraNetBinaryToBeSent += cobraNetDSPB.Length;
                firmwareImageType = FirmwareImageType.CobraNetDSPB;
            }

            // Images are sent in fixed order, so a later image is sent only if every earlier
            // selected one succeeded.
            if (this.cobraNetBootloader != null)
            {
                // The flag becomes true only when this image is the last selected one. For
                // example, with bootloader and DSP A selected, the type is CobraNetDSPA, so the
                // bootloader is sent with false and DSP A with true.
                if (firmwareImageType == FirmwareImageType.Boot)
                {
                    firstCobraNetFirmwareImageToBeProgrammedIsBootloader = true;
                }

                // Attempts are numbered from 1 to the configured limit. If the limit is zero or
                // less the loop body never runs and this image is skipped without any failure.
                for (int retry = 1; retry <= Settings.NetworkSettingsProvider.Settings.CobraNetFirmwareImageRetryLimit; retry++)
                {
                    // A new downloader is built for every attempt, so each retry starts from fresh
                    // state with its own progress subscription. The same flag value is passed in
                    // two argument positions.
                    EmbeddedFirmwareImageDownloader binaryImageDownloader =
                        new EmbeddedFirmwareImageDownloader(
                            this.World,
                            this.device,
                            FirmwareImageType.Boot,
                            this.cobraNetBootloader,
                            this.cobraNetBootloaderCRC32,
                            firstCobraNetFirmwareImageToBeProgrammedIsBootloader,
                            true,
                            firstCobraNetFirmwareImageToBeProgrammedIsBootloader);
                    binaryImageDownloader.ProgressChanged += new ProgressChangedHandler(OnCobraNetFirmwareImageDownloaderProgressChanged);
                    binaryImageDownloader.Execute();
                    // The first successful attempt ends the retries. A failure on the final
                    // attempt reports that attempt's status at 100% and returns, so later images
                    // are never sent.
                    if (NetworkAction.WasActionSuccessful(binaryImageDownloader.StatusForSynchronousActions))
                    {
                        break;
                    }
                    else
                    {
                        if (retry == Settings.NetworkSettingsProvider.Settings.CobraNetFirmwareImageRetryLimit)
                        {
                            UpdateProgressAndSetStatusBit(100, binaryImageDownloader.StatusForSynchronousActions);
                            return;
                        }
                    }
                }
            }

            // Same retry pattern as the bootloader. Reaching this point means any selected
            // bootloader was programmed successfully.
            if (this.cobraNetDSPA != null)
            {
                if (firmwareImageType == FirmwareImageType.CobraNetDSPA)
                {
                    firstCobraNetFirmwareImageToBeProgrammedIsBootloader = true;
                }

                for (int retry = 1; retry <= Settings.NetworkSettingsProvider.Settings.CobraNetFirmwareImageRetryLimit; retry++)
                {
                    EmbeddedFirmwareImageDownloader binaryImageDownloader =
                        new EmbeddedFirmwareImageDownloader(
                            World,
                            device,
                            FirmwareImageType.CobraNetDSPA,
                            this.cobraNetDSPA,
                            this.cobraNetDSPACRC32,
                            firstCobraNetFirmwareImageToBeProgrammedIsBootloader,
                            true,
                            firstCobraNetFirmwareImageToBeProgrammedIsBootloader);
                    binaryImageDownloader.ProgressChanged += new ProgressChangedHandler(OnCobraNetFirmwareImageDownloaderProgressChanged);
                    binaryImageDownloader.Execute();
                    if (NetworkAction.WasActionSuccessful(binaryImageDownloader.StatusForSynchronousActions))
                    {
                        break;
                    }
                    else
                    {
                        if (retry == Settings.NetworkSettingsProvider.Settings.CobraNetFirmwareImageRetryLimit)
                        {
                            UpdateProgressAndSetStatusBit(100, binaryImageDownloader.StatusForSynchronousActions);
                            return;
                        }
                    }
                }
            }

            // Last image in the send order. Reaching here means any selected bootloader and DSP A
            // images were programmed successfully.
            if (this.cobraNetDSPB != null)
            {
                if (firmwareImageType == FirmwareImageType.CobraNetDSPB)
                {
                    firstCobraNetFirmwareImageToBeProgrammedIsBootloader = true;
                }

                for (int retry = 1; retry <= Settings.NetworkSettingsProvider.Settings.CobraNetFirmwareImageRetryLimit; retry++)
                {
                    EmbeddedFirmwareImageDownloader binaryImageDownloader =
                        new EmbeddedFirmwareImageDownloader(
                            World,
                            device,
                            FirmwareImageType.CobraNetDSPB,
                            this.cobraNetDSPB,
                            this.cobraNetDSPBCRC32,
                            firstCobraNetFirmwareImageToBeProgrammedIsBootloader,
                            true,
                            firstCobraNetFirmwareImageToBeProgrammedIsBootloader);
                    binaryImageDownloader.ProgressChanged += new ProgressChangedHandler(OnCobraNetFirmwareImageDownloaderProgressChanged);
                    binaryImageDownloader.Execute();
                    if (NetworkAction.WasActionSuccessful(binaryImageDownloader.StatusForSynchronousActions))
                    {
                        break;
                    }
                    else
                    {
                        if (retry == Settings.NetworkSettingsProvider.Settings.CobraNetFirmwareImageRetryLimit)
                        {
                            UpdateProgressAndSetStatusBit(100, binaryImageDownloader.StatusForSynchronousActions);
                            return;
                        }
                    }
                }
            }

            // Also reached when no image was selected, since the three send blocks are then
            // skipped.
            UpdateProgressAndSetStatusBit(100, NetworkActionStatus.Finished);
        }

        /// <summary>
        /// Turns a single image's percentage into overall progress across all selected images.
        /// Images sent earlier count as fully sent. For example, with a 1000-byte bootloader and a
        /// 3000-byte DSP A, DSP A at 50% gives 1500 + 1000 = 2500 bytes, and 2500 × 99 / 4000 =
        /// 61.875, which is truncated to 61.
        /// </summary>
        private void OnCobraNetFirmwareImageDownloaderProgressChanged(
            object sender,
            NetworkActionStatus status,
            int percentComplete,
            string text)
        {
            // Relies on the sender being the EmbeddedFirmwareImageDownloader that raised the
            // event, since its image type picks which array is scaled.
            EmbeddedFirmwareImageDownloader binaryImageDownloader = sender as EmbeddedFirmwareImageDownloader;

            int amountOfBinarySent = 0;

            switch (binaryImageDownloader.FirmwareImageType)
            {
                case FirmwareImageType.Boot:
                    // Integer arithmetic: multiplying before dividing by 100 keeps small
                    // percentages from rounding to zero bytes.
                    amountOfBinarySent = (percentComplete * cobraNetBootloader.Length) / 100;
                    break;
                case FirmwareImageType.CobraNetDSPA:
                    amountOfBinarySent = (percentComplete * cobraNetDSPA.Length) / 100;
                    // Only a selected bootloader is non-null, so only a bootloader that was
                    // actually sent is added to DSP A's progress.
                    if (cobraNetBootloader != null)
                    {
                        amountOfBinarySent += cobraNetBootloader.Length;
                    }
                    break;
                case FirmwareImageType.CobraNetDSPB:
                    // DSP B is sent last, so every earlier non-null image has already finished and
                    // counts in full.
                    amountOfBinarySent = (percentComplete * cobraNetDSPB.Length) / 100;
                    if (cobraNetBootloader != null)
                    {
                        amountOfBinarySent += cobraNetBootloader.Length;
                    }
                    if (cobraNetDSPA != null)
                    {
                        amountOfBinarySent += cobraNetDSPA.Length;
                    }
                    break;
            }

            // Scaled to 99 rather than 100, so this handler never reports completion. Only the
            // final UpdateProgressAndSetStatusBit call sets 100.
            PercentageComplete = (int)((((float)amountOfBinarySent * 99.0f) / (float)totalBytesOfCobraNetBinaryToBeSent));
        }

        /// <summary>
        /// Only writer of the state field.
        /// </summary>
        private void ChangeCobraNetFirmwareDownloaderState(CobranetFirmwareDownloaderStates newState)
        {
            cobraNetFirmwareDownloaderState = newState;
        }
        #endregion

        private enum CobranetFirmwareDownloaderStates
        {
            WaitingToExecute = 0,
            WaitingForBootloaderToUpdate = 1,
            WaitingForDSPAToUpdate = 2,
            WaitingForDSPBToUpdate = 3,
            Done = 4
        }

        /// <summary>
        /// Tells callers whether the file's CobraNet images differ from the given device version.
        /// It returns true when the header has any CobraNet string and the device's bootloader
        /// version is empty or unknown, or when any present header string differs
        /// case-insensitively from the matching device version. For example, header DSP A "0A0B"
        /// against device "0a0b" counts as equal.
        /// </summary>
        internal static bool DoesCobraNetFirmwareRequireAnUpdate(string firmwareFile, FirmwareVersion firmwareVersion)
        {
            string fileVersionString = string.Empty;
            string fileBootVersionString = string.Empty;
            string fileCobraNetBootloader = string.Empty;
            string fileCobraNetDSPA = string.Empty;
            string fileCobraNetDSPB = string.Empty;
            string cobraNetBootloaderString = string.Empty;
            string cobraNetDSPAString = string.Empty;
            string cobraNetDSPBString = string.Empty;
            uint fileSize = 0;

            // If the firmware header contains CobraNet firmware check to see if any of it is
            // different to what the device has already got
            if (Devices.XBinFile.ReadXBinHeader(
                firmwareFile,
                ref fileVersionString,
                ref fileBootVersionString,
                ref fileCobraNetBootloader,
                ref fileCobraNetDSPA,
                ref fileCobraNetDSPB,
                ref cobraNetBootloaderString,
                ref cobraNetDSPAString,
                ref cobraNetDSPBString,
                ref fileSize))
            {
                // Checked first, so a device with no known bootloader version needs an update
                // whenever the file has any CobraNet image, whatever the DSP versions are.
                if ((cobraNetBootloaderString != string.Empty
                    || !string.IsNullOrEmpty(cobraNetDSPAString)
                    || !string.IsNullOrEmpty(cobraNetDSPBString)) &&
                    (string.IsNullOrEmpty(firmwareVersion.CobraNetBootloader)
                    || firmwareVersion.CobraNetBootloader == FirmwareVersion.FirmwareVersionUnknown))
                {
                    return true;
                }
                else if (!string.IsNullOrEmpty(cobraNetBootloaderString) &&
                    (string.Compare(firmwareVersion.CobraNetBootloader, cobraNetBootloaderString, true) != 0))
                {
                    return true;
                }
                else if (!string.IsNullOrEmpty(cobraNetDSPAString) &&
                    (string.Compare(firmwareVersion.CobraNetDSPA, cobraNetDSPAString, true) != 0))
                {
                    return true;
                }
                else if (!string.IsNullOrEmpty(cobraNetDSPBString) &&
                    (string.Compare(firmwareVersion.CobraNetDSPB, cobraNetDSPBString, true) != 0))
                {
                    return true;
                }
            }
            // Also returned when the header cannot be read, so an unreadable file never reports
            // that an update is needed.
            return false;
        }
    }
}
