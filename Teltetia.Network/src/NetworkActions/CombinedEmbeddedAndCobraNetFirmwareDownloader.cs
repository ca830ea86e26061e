using System.Threading;

using Teltetia.Network.Firmware;
using Teltetia.Network.Settings;
using Teltetia.Devices;

namespace Teltetia.Network.NetworkActions
{
    /// <summary>
    /// Class to download the firmware to the devices
    /// </summary>
    public class CombinedEmbeddedAndCobraNetFirmwareDownloader :
        NetworkAction,
        IFirmwareDownloader
    {
        private CombinedEmbeddedAndCobraNetFirmwareDownloaderStates combinedEmbeddedAndCobraNetFirmwareDownloaderState;
        private byte[] macAddressForIdSwitchLessDevices;
        private Teltetia.Devices.DeviceTypeId device;
        private bool deviceCanAlwaysProgramBootloader;
        private EmbeddedHostFirmwareUpdateTypes firmwareUpdateToPerform;
        private bool forceCobraNetUpdate;
        private bool cobraNetUpdateIsRequired;

        /// <summary>
        /// Firmware downloader requires the firmware filename, world of the host device containing the device
        /// being updated with a firmware or the firmware filename and device type and the MAC address for
        /// devices without id switches e.g. eCNs or the QIO.
        /// </summary>
        /// <param name="firmwareFileName">Firmware to download to the device</param>
        /// <param name="world">World containing the device to receive the firmware</param>
        /// <param name="deviceType">Device type which will receive the firmware</param>
        /// <param name="macAddress">MAC address of devices which have no id switches, otherwise set as 0L</param>
        /// <param name="deviceCanAlwaysProgramBootloader">Flag denoting whether the bootloader can always be programmed</param>
        /// <param name="firmwareUpdateToPerform"></param>
        /// <param name="forceCobraNetUpdate"></param>
        public CombinedEmbeddedAndCobraNetFirmwareDownloader(
            string firmwareFileName,
            byte world,
            DeviceType deviceType,
            byte[] macAddress,
            bool deviceCanAlwaysProgramBootloader,
            EmbeddedHostFirmwareUpdateTypes firmwareUpdateToPerform,
            bool forceCobraNetUpdate = false)
            : this(firmwareFileName, world, new DeviceTypeId(deviceType, 1), deviceCanAlwaysProgramBootloader, firmwareUpdateToPerform, forceCobraNetUpdate)
        {
            this.macAddressForIdSwitchLessDevices = macAddress;
        }

        /// <summary>
        /// Firmware downloader requires the firmware filename, world of the host device containing the device
        /// being updated with a firmware or the firmware filename and device type and the MAC address for
        /// devices without id switches e.g. eCNs or the QIO.
        /// </summary>
        /// <param name="firmwareFileName">Firmware to download to the device</param>
        /// <param name="world">World containing the device to receive the firmware</param>
        /// <param name="device">Kermit device to receive the firmware (If Id switch type is not 1 result is unpredictable)</param>
        /// <param name="macAddress">MAC address of devices which have no id switches, otherwise set as 0L</param>
        /// <param name="deviceCanAlwaysProgramBootloader">Flag denoting whether the device can always be programmed</param>
        /// <param name="firmwareUpdateToPerform"></param>
        /// <param name="forceCobraNetUpdate"></param>
        public CombinedEmbeddedAndCobraNetFirmwareDownloader(
            string firmwareFileName,
            byte world,
            DeviceTypeId device,
            byte[] macAddress,
            bool deviceCanAlwaysProgramBootloader,
            EmbeddedHostFirmwareUpdateTypes firmwareUpdateToPerform,
            bool forceCobraNetUpdate = false)
            : this(firmwareFileName, world, device, deviceCanAlwaysProgramBootloader, firmwareUpdateToPerform, forceCobraNetUpdate)
        {
            this.macAddressForIdSwitchLessDevices = macAddress;
        }

        string firmwareFilename = string.Empty;

        /// <summary>
        /// Firmware downloader requires the firmware filename, world of the host device containing the device
        /// being updated with a firmware or the firmware filename and device type and the MAC address for
        /// devices without id switches e.g. eCNs or the QIO.
        /// </summary>
        /// <param name="firmwareFilename">Firmware to download to the device</param>
        /// <param name="world">World containing the device to receive the firmware</param>
        /// <param name="device">Kermit device to receive the firmware</param>
        /// <param name="deviceCanAlwaysProgramBootloader">Flag denoting whether the device can always be programmed</param>
        /// <param name="firmwareUpdateToPerform"></param>
        /// <param name="forceCobraNetUpdate"></param>
        public CombinedEmbeddedAndCobraNetFirmwareDownloader(
            string firmwareFilename,
            byte world,
            DeviceTypeId device,
            bool deviceCanAlwaysProgramBootloader,
            EmbeddedHostFirmwareUpdateTypes firmwareUpdateToPerform,
            bool forceCobraNetUpdate = false)
        {
            this.World = world;
            this.device = device;
            this.firmwareFilename = firmwareFilename;
            this.deviceCanAlwaysProgramBootloader = deviceCanAlwaysProgramBootloader;
            this.firmwareUpdateToPerform = firmwareUpdateToPerform;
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
        /// The MAC address of device being targeted (for Id switch less devices e.g. eCNs and QIO)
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
        /// Flag denoting whether the device can always be programmed
        /// </summary>
        public bool DeviceCanAlwaysProgramBootloader
        {
            get { return deviceCanAlwaysProgramBootloader; }
        }

        /// <summary>
        /// Type of the update being performed
        /// </summary>
        public EmbeddedHostFirmwareUpdateTypes FirmwareUpdateToPerform
        {
            get { return firmwareUpdateToPerform; }
        }

        /// <summary>
        /// Flag set true if CobraNet update is forced
        /// </summary>
        public bool ForceCobraNetUpdate
        {
            get { return this.forceCobraNetUpdate; }
        }

        /// <summary>
        /// Flag set true if CobraNet update was required
        /// </summary>
        public bool CobraNetUpdateIsRequired
        {
            get { return this.cobraNetUpdateIsRequired; }
        }

        #region COMBINEDEMBEDDEDANDCOBRANETFIRMWAREDOWNLOADER
        /// <summary>
        /// State machine for the Cobranet firmware downloader
        /// </summary>
        protected override void RunNetworkActionStateMachine()
        {
            // A forced update skips the version query and always runs the CobraNet stage.
            if (this.ForceCobraNetUpdate)
            {
                this.cobraNetUpdateIsRequired = true;
            }
            else
            {
                // The last argument here is false, unlike the query made by the CobraNet
                // downloader itself.
                QueryFirmwareVersionAction queryFirmwareVersionAction =
                    new QueryFirmwareVersionAction(this.World, this.device, this.MACAddressForIdSwitchLessDevices, false);
                queryFirmwareVersionAction.Execute();
                if (!WasActionSuccessful(queryFirmwareVersionAction.StatusForSynchronousActions))
                {
                    UpdateProgressAndSetStatusBit(100, queryFirmwareVersionAction.StatusForSynchronousActions);
                    return;
                }

                if (CobraNetFirmwareDownloader.DoesCobraNetFirmwareRequireAnUpdate(this.FirmwareFilename, queryFirmwareVersionAction.FirmwareVersion))
                {
                    this.cobraNetUpdateIsRequired = true;
                }
            }

            // The embedded host firmware is always updated first. A failure here stops the action
            // before any CobraNet image is sent.
            EmbeddedHostFirmwareDownloader embeddedHostFirmwareDownloader =
                new EmbeddedHostFirmwareDownloader(
                    this.FirmwareFilename,
                    this.World,
                    this.Device,
                    this.MACAddressForIdSwitchLessDevices,
                    this.DeviceCanAlwaysProgramBootloader,
                    this.FirmwareUpdateToPerform);
            embeddedHostFirmwareDownloader.ProgressChanged += new ProgressChangedHandler(OnEmbeddedHostFirmwareDownloaderProgressChanged);

            embeddedHostFirmwareDownloader.Execute();
            if (!NetworkAction.WasActionSuccessful(embeddedHostFirmwareDownloader.StatusForSynchronousActions))
            {
                UpdateProgressAndSetStatusBit(100, embeddedHostFirmwareDownloader.StatusForSynchronousActions);
                return;
            }

            // If CobraNet firmware is to be downloaded then let's do that now
            if (cobraNetUpdateIsRequired)
            {
                // Sleep to let the embedded host firmware take over
                Thread.Sleep(NetworkSettingsProvider.Settings.FirmwareDownloadRebootTimeoutInMilliseconds);
                // A pause for the reboot timeout blocks this thread before this point. No version
                // is passed here, so the CobraNet downloader queries the device itself after the
                // reboot.
                CobraNetFirmwareDownloader cobraNetFirmwareDownloader =
                    new CobraNetFirmwareDownloader(this.FirmwareFilename, this.World, this.Device, this.MACAddressForIdSwitchLessDevices, this.ForceCobraNetUpdate);
                cobraNetFirmwareDownloader.ProgressChanged += new ProgressChangedHandler(OnCobraNetFirmwareDownloaderProgressChanged);

                cobraNetFirmwareDownloader.Execute();
                if (!NetworkAction.WasActionSuccessful(cobraNetFirmwareDownloader.StatusForSynchronousActions))
                {
                    UpdateProgressAndSetStatusBit(100, cobraNetFirmwareDownloader.StatusForSynchronousActions);
                    return;
                }
            }

            UpdateProgressAndSetStatusBit(100, NetworkActionStatus.Finished);
        }

        /// <summary>
        /// The embedded stage is given 0 to 49% when a CobraNet update follows, and 0 to 99%
        /// otherwise. Example: 50% reports as 24 or 49.
        /// </summary>
        private void OnEmbeddedHostFirmwareDownloaderProgressChanged(
            object sender,
            NetworkActionStatus status,
            int percentComplete,
            string text)
        {
            float percentageOfTotalUpdateToAssignToEmbeddedUpdate = 99;
            if (this.cobraNetUpdateIsRequired)
            {
                percentageOfTotalUpdateToAssignToEmbeddedUpdate = 49;
            }
            PercentageComplete = (int)((percentComplete * percentageOfTotalUpdateToAssignToEmbeddedUpdate) / 100);
        }

        private void OnCobraNetFirmwareDownloaderProgressChanged(
            object sender,
            NetworkActionStatus status,
            int percentComplete,
            string text)
        {
            // The CobraNet stage maps onto 49 to 99%. 100% comes only from the final status
            // update.
            PercentageComplete = 49 + ((percentComplete * 50) / 100);
        }

        private void ChangeCobraNetFirmwareDownloaderState(CombinedEmbeddedAndCobraNetFirmwareDownloaderStates newState)
        {
            combinedEmbeddedAndCobraNetFirmwareDownloaderState = newState;
        }
        #endregion

        #region PUBLICINTERFACES
        /// <summary>
        /// NetworkAction interface for IFirmwareDownloader
        /// </summary>
        public NetworkAction NetworkAction
        {
            // The action itself is returned so that callers of IFirmwareDownloader can execute it
            // and read its status.
            get { return this; }
        }
        #endregion

        private enum CombinedEmbeddedAndCobraNetFirmwareDownloaderStates
        {
            WaitingToExecute = 0,
            WaitingForEmbeddedFirmwareToUpdate = 1,
            WaitingForCobraNetFirmwareToUpdate = 2,
            Done = 3
        }
    }
}
