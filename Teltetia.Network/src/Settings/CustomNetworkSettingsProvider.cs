/*
 * Holds a changeable copy of each network setting. Each instance field starts at the value
 * returned by the matching DefaultNetworkSettingsProvider property, read through one shared static
 * instance of that class. NetworkSettingsProvider deserializes this type from its settings file
 * and keeps the result only when Version is 1. It also writes a fresh instance out when asked to
 * save. Setters store whatever they are given with no range check, so a zero, negative or null
 * value passes straight through to the code that reads it.
 */
using System;

namespace Teltetia.Network.Settings
{
    /// <summary>
    /// The attribute opts the type into .NET runtime serialization, which stores fields rather than
    /// properties. That matters wherever a field name differs from its property name in more than
    /// letter case, as several below do.
    /// </summary>
    [Serializable()]
    public class CustomNetworkSettingsProvider : INetworkSettingsProvider
    {
        /// <summary>
        /// Starts at 1, the only value NetworkSettingsProvider.LoadFromDisk accepts. A loaded
        /// instance holding any other number is ignored, and the defaults are used instead.
        /// </summary>
        private int _version = 1;

        /// <summary>
        /// LoadFromDisk compares the getter's result with NetworkSettingsProvider.Version. The
        /// setter lets a loaded or edited instance carry another number, and that number then
        /// causes the whole instance to be discarded.
        /// </summary>
        public int Version
        {
            get
            {
                return _version;
            }
            set
            {
                _version = value;
            }
        }

        /// <summary>
        /// One DefaultNetworkSettingsProvider is shared by the type. It is initialised before its
        /// first use, which the instance field initialisers below trigger, so every field can copy
        /// from it. The default class has no setters, so every new instance starts from the same
        /// values.
        /// </summary>
        private static DefaultNetworkSettingsProvider defaults = new DefaultNetworkSettingsProvider();

        /// <summary>
        /// Starts at the default 50 ms. Each field below is seeded the same way, so an instance
        /// built through its constructor already holds a full set of default values before anything
        /// overwrites them.
        /// </summary>
        private int sharpPCAPPacketReceiveTimeoutInMilliseconds = defaults.SharpPCAPPacketReceiveTimeoutInMilliseconds;
        public int SharpPCAPPacketReceiveTimeoutInMilliseconds
        {
            get
            {
                return sharpPCAPPacketReceiveTimeoutInMilliseconds;
            }
            set
            {
                sharpPCAPPacketReceiveTimeoutInMilliseconds = value;
            }
        }

        /// <summary>
        /// Starts at 20 ms. It is kept independent of the 50 ms receive timeout above, even though
        /// both concern packet capture.
        /// </summary>
        private int pcapTimeoutInMilliseconds = defaults.PCAPTimeoutInMilliseconds;
        public int PCAPTimeoutInMilliseconds
        {
            get
            {
                return pcapTimeoutInMilliseconds;
            }
            set
            {
                pcapTimeoutInMilliseconds = value;
            }
        }

        /// <summary>
        /// Starts as the default capture filter expression. The setter accepts any string,
        /// including null or an empty one, without checking its syntax.
        /// </summary>
        private string pcapFilterString = defaults.PCAPFilterString;
        public string PCAPFilterString
        {
            get
            {
                return pcapFilterString;
            }
            set
            {
                pcapFilterString = value;
            }
        }

        /// <summary>
        /// Starts at 5. A zero or negative value is stored as given, and its meaning is left to
        /// whatever code reads it.
        /// </summary>
        private int cobraNetFirmwareImageRetryLimit = defaults.CobraNetFirmwareImageRetryLimit;

        public int CobraNetFirmwareImageRetryLimit
        {
            get
            {
                return cobraNetFirmwareImageRetryLimit;
            }
            set
            {
                cobraNetFirmwareImageRetryLimit = value;
            }
        }

        /// <summary>
        /// Starts at 2000 ms, that is 2 s.
        /// </summary>
        private int firmwareDownloadGeneralTimeoutInMilliseconds = defaults.FirmwareDownloadGeneralTimeoutInMilliseconds;

        public int FirmwareDownloadGeneralTimeoutInMilliseconds
        {
            get
            {
                return firmwareDownloadGeneralTimeoutInMilliseconds;
            }
            set
            {
                firmwareDownloadGeneralTimeoutInMilliseconds = value;
            }
        }

        /// <summary>
        /// Starts at 10000 ms, five times the 2000 ms general firmware timeout above.
        /// </summary>
        private int firmwareDownloadPrepareTimeoutInMilliseconds = defaults.FirmwareDownloadPrepareTimeoutInMilliseconds;

        public int FirmwareDownloadPrepareTimeoutInMilliseconds
        {
            get
            {
                return firmwareDownloadPrepareTimeoutInMilliseconds;
            }
            set
            {
                firmwareDownloadPrepareTimeoutInMilliseconds = value;
            }
        }

        /// <summary>
        /// Starts at 10000 ms like the prepare timeout, but the two fields are independent, so
        /// changing one does not move the other.
        /// </summary>
        private int firmwareDownloadRebootTimeoutInMilliseconds = defaults.FirmwareDownloadRebootTimeoutInMilliseconds;

        public int FirmwareDownloadRebootTimeoutInMilliseconds
        {
            get
            {
                return firmwareDownloadRebootTimeoutInMilliseconds;
            }
            set
            {
                firmwareDownloadRebootTimeoutInMilliseconds = value;
            }
        }

        /// <summary>
        /// Starts at 1024 bytes. Halving it to 512 would double the packet count for a given image:
        /// a 102400-byte image would take 200 packets instead of 100.
        /// </summary>
        private int firmwareDownloadImageDataPerPacketSizeInBytes = defaults.FirmwareDownloadImageDataPerPacketSizeInBytes;

        public int FirmwareDownloadImageDataPerPacketSizeInBytes
        {
            get
            {
                return firmwareDownloadImageDataPerPacketSizeInBytes;
            }
            set
            {
                firmwareDownloadImageDataPerPacketSizeInBytes = value;
            }
        }

        /// <summary>
        /// Starts at 15 retries, three times the firmware image retry limit above.
        /// </summary>
        private int firmwareDownloadGeneralRetryLimit = defaults.FirmwareDownloadGeneralRetryLimit;

        public int FirmwareDownloadGeneralRetryLimit
        {
            get
            {
                return firmwareDownloadGeneralRetryLimit;
            }
            set
            {
                firmwareDownloadGeneralRetryLimit = value;
            }
        }
        /// <summary>
        /// Starts at 10 concurrent transfers. The setter accepts 0 or less without complaint.
        /// </summary>
        private int maximumSimultaneousFirmwareTransfers = defaults.MaximumSimultaneousFirmwareTransfers;

        public int MaximumSimultaneousFirmwareTransfers
        {
            get
            {
                return maximumSimultaneousFirmwareTransfers;
            }
            set
            {
                maximumSimultaneousFirmwareTransfers = value;
            }
        }

        /// <summary>
        /// Starts at 60, the largest retry count among these settings.
        /// </summary>
        private int firmwareDownloadQueryAfterRebootRetryLimit = defaults.FirmwareDownloadQueryAfterRebootRetryLimit;

        public int FirmwareDownloadQueryAfterRebootRetryLimit
        {
            get
            {
                return firmwareDownloadQueryAfterRebootRetryLimit;
            }
            set
            {
                firmwareDownloadQueryAfterRebootRetryLimit = value;
            }
        }

        /// <summary>
        /// Starts at 200 ms. The read and write timeouts for this connection are separate fields
        /// that happen to share that starting value.
        /// </summary>
        private int interworldReadTimeoutInMilliseconds =  defaults.InterworldReadTimeoutInMilliseconds;
        public int InterworldReadTimeoutInMilliseconds
        {
            get
            {
                return interworldReadTimeoutInMilliseconds;
            }
            set
            {
                interworldReadTimeoutInMilliseconds = value;
            }
        }
        /// <summary>
        /// Starts at 200 ms, independent of the read timeout above.
        /// </summary>
        private int interworldWriteTimeoutInMilliseconds =  defaults.InterworldWriteTimeoutInMilliseconds;
        public int InterworldWriteTimeoutInMilliseconds
        {
            get
            {
                return interworldWriteTimeoutInMilliseconds;
            }
            set
            {
                interworldWriteTimeoutInMilliseconds = value;
            }
        }

        /// <summary>
        /// Starts at 5000 ms, 25 times the 200 ms read and write timeouts, so a slow connect is
        /// allowed far longer than a slow read.
        /// </summary>
        private int interworldSocketConnectionAttemptTimeoutInMilliseconds = defaults.InterworldSocketConnectionAttemptTimeoutInMilliseconds;
        public int InterworldSocketConnectionAttemptTimeoutInMilliseconds
        {
            get
            {
                return interworldSocketConnectionAttemptTimeoutInMilliseconds;
            }
            set
            {
                interworldSocketConnectionAttemptTimeoutInMilliseconds = value;
            }
        }
        /// <summary>
        /// Starts at 1500 ms. The matching retry limit is the next field.
        /// </summary>
        private int setDeviceIPAddressViaCobraNetTimeoutInMilliseconds =  defaults.SetDeviceIPAddressViaCobraNetTimeoutInMilliseconds;

        public int SetDeviceIPAddressViaCobraNetTimeoutInMilliseconds
        {
            get
            {
                return setDeviceIPAddressViaCobraNetTimeoutInMilliseconds;
            }
            set
            {
                setDeviceIPAddressViaCobraNetTimeoutInMilliseconds = value;
            }
        }
        /// <summary>
        /// Starts at 5 retries, the same count as the firmware image and device list limits, but
        /// each is stored on its own.
        /// </summary>
        private int setDeviceIPAddressViaCobraNetRetryLimit =  defaults.SetDeviceIPAddressViaCobraNetRetryLimit;

        public int SetDeviceIPAddressViaCobraNetRetryLimit
        {
            get
            {
                return setDeviceIPAddressViaCobraNetRetryLimit;
            }
            set
            {
                setDeviceIPAddressViaCobraNetRetryLimit = value;
            }
        }
        /// <summary>
        /// Starts at 3000 ms, that is 3 s.
        /// </summary>
        private int tcpSocketReadTimeoutInMilliseconds =  defaults.TCPSocketReadTimeoutInMilliseconds;
        public int TCPSocketReadTimeoutInMilliseconds
        {
            get
            {
                return tcpSocketReadTimeoutInMilliseconds;
            }
            set
            {
                tcpSocketReadTimeoutInMilliseconds = value;
            }
        }
        /// <summary>
        /// Starts at 600000 ms, 200 times the ordinary 3000 ms TCP read timeout above.
        /// </summary>
        private int tcpSocketReadTimeoutInMillisecondsAfterConfigSend = defaults.TCPSocketReadTimeoutInMillisecondsAfterConfigSend;
        public int TCPSocketReadTimeoutInMillisecondsAfterConfigSend
        {
            get
            {
                return tcpSocketReadTimeoutInMillisecondsAfterConfigSend;
            }
            set
            {
                tcpSocketReadTimeoutInMillisecondsAfterConfigSend = value;
            }
        }

        /// <summary>
        /// Starts at 3000 ms, the same as the TCP read timeout but stored separately.
        /// </summary>
        private int tcpSocketWriteTimeoutInMilliseconds =  defaults.TCPSocketWriteTimeoutInMilliseconds;
        public int TCPSocketWriteTimeoutInMilliseconds
        {
            get
            {
                return tcpSocketWriteTimeoutInMilliseconds;
            }
            set
            {
                tcpSocketWriteTimeoutInMilliseconds = value;
            }
        }
        /// <summary>
        /// Starts at 1000 ms, a third of the ordinary 3000 ms TCP read timeout.
        /// </summary>
        private int tcpSocketNonceReadGuidTimeoutInMilliseconds =  defaults.TCPSocketNonceReadGuidTimeoutInMilliseconds;
        public int TCPSocketNonceReadGuidTimeoutInMilliseconds
        {
            get
            {
                return tcpSocketNonceReadGuidTimeoutInMilliseconds;
            }
            set
            {
                tcpSocketNonceReadGuidTimeoutInMilliseconds = value;
            }
        }
        /// <summary>
        /// Starts at 10000 ms, that is 10 s.
        /// </summary>
        private int timeToWaitForAnInterworldConnectionToBeBrokenInMilliseconds = defaults.TimeToWaitForAnInterworldConnectionToBeBrokenInMilliseconds;
        public int TimeToWaitForAnInterworldConnectionToBeBrokenInMilliseconds
        {
            get
            {
                return timeToWaitForAnInterworldConnectionToBeBrokenInMilliseconds;
            }
            set
            {
                timeToWaitForAnInterworldConnectionToBeBrokenInMilliseconds = value;
            }
        }

        /// <summary>
        /// Starts at 100. Unlike most settings here, the name states no unit, so the unit is
        /// whatever the reading code applies.
        /// </summary>
        private int timeBetweenSuccessiveBroadcastDiscoveriesForAWorld = defaults.TimeBetweenSuccessiveBroadcastDiscoveriesForAWorld;
        public int TimeBetweenSuccessiveBroadcastDiscoveriesForAWorld
        {
            get
            {
                return timeBetweenSuccessiveBroadcastDiscoveriesForAWorld;
            }
            set
            {
                timeBetweenSuccessiveBroadcastDiscoveriesForAWorld = value;
            }
        }
        /// <summary>
        /// Starts at 60000 ms, one minute.
        /// </summary>
        private int broadcastDiscoveryTimeoutInMilliseconds =  defaults.BroadcastDiscoveryTimeoutInMilliseconds;

        public int BroadcastDiscoveryTimeoutInMilliseconds
        {
            get
            {
                return broadcastDiscoveryTimeoutInMilliseconds;
            }
            set
            {
                broadcastDiscoveryTimeoutInMilliseconds = value;
            }
        }
        /// <summary>
        /// Starts at 2000 ms, the same as the single-device discovery timeout two fields down.
        /// </summary>
        private int discoverDeviceListTimeoutInMilliseconds =   defaults.DiscoverDeviceListTimeoutInMilliseconds;
        public int DiscoverDeviceListTimeoutInMilliseconds
        {
            get
            {
                return discoverDeviceListTimeoutInMilliseconds;
            }
            set
            {
                discoverDeviceListTimeoutInMilliseconds = value;
            }
        }
        /// <summary>
        /// Starts at 2000 ms, stored apart from the list timeout so each can be tuned alone.
        /// </summary>
        private int discoverOneDeviceTimeoutInMilliseconds =  defaults.DiscoverOneDeviceTimeoutInMilliseconds;

        public int DiscoverOneDeviceTimeoutInMilliseconds
        {
            get
            {
                return discoverOneDeviceTimeoutInMilliseconds;
            }
            set
            {
                discoverOneDeviceTimeoutInMilliseconds = value;
            }
        }
        /// <summary>
        /// Starts at 5 retries for discovering a list, against 3 for one device in the next field.
        /// </summary>
        private int discoverDeviceListRetryLimit =   defaults.DiscoverDeviceListRetryLimit;

        public int DiscoverDeviceListRetryLimit
        {
            get
            {
                return discoverDeviceListRetryLimit;
            }
            set
            {
                discoverDeviceListRetryLimit = value;
            }
        }
        /// <summary>
        /// Starts at 3 retries.
        /// </summary>
        private int discoverOneDeviceRetryLimit =  defaults.DiscoverOneDeviceRetryLimit;

        public int DiscoverOneDeviceRetryLimit
        {
            get
            {
                return discoverOneDeviceRetryLimit;
            }
            set
            {
                discoverOneDeviceRetryLimit = value;
            }
        }
        /// <summary>
        /// Starts at 60000 ms, twelve times the 5000 ms device service timer period further down.
        /// </summary>
        private int timeBeforeDeviceServiceConsidersADeviceOfflineInMilliseconds =  defaults.TimeBeforeDeviceServiceConsidersADeviceOfflineInMilliseconds;

        public int TimeBeforeDeviceServiceConsidersADeviceOfflineInMilliseconds
        {
            get
            {
                return timeBeforeDeviceServiceConsidersADeviceOfflineInMilliseconds;
            }
            set
            {
                timeBeforeDeviceServiceConsidersADeviceOfflineInMilliseconds = value;
            }
        }
        /// <summary>
        /// Starts at 1500 ms. The field name lacks the EntireWorld part of its property's name, so
        /// a search for one name will not find the other.
        /// </summary>
        private int discoveryBroadcastGateTimeLimitInMilliseconds =  defaults.DiscoveryEntireWorldBroadcastGateTimeLimitInMilliseconds;

        public int DiscoveryEntireWorldBroadcastGateTimeLimitInMilliseconds
        {
            get
            {
                return discoveryBroadcastGateTimeLimitInMilliseconds;
            }
            set
            {
                discoveryBroadcastGateTimeLimitInMilliseconds = value;
            }
        }
        /// <summary>
        /// Starts at 2, the lowest concurrency cap among these settings.
        /// </summary>
        private int maximumSimultaneousLogRequests =  defaults.MaximumSimultaneousLogRequests;
        public int MaximumSimultaneousLogRequests
        {
            get
            {
                return maximumSimultaneousLogRequests;
            }
            set
            {
                maximumSimultaneousLogRequests = value;
            }
        }
        /// <summary>
        /// Starts at 2000 ms. The busy-device timeout in the next field starts higher, at 5000 ms.
        /// </summary>
        private int logRequestTimeoutInMilliseconds =  defaults.LogRequestTimeoutInMilliseconds;
        public int LogRequestTimeoutInMilliseconds
        {
            get
            {
                return logRequestTimeoutInMilliseconds;
            }
            set
            {
                logRequestTimeoutInMilliseconds = value;
            }
        }
        /// <summary>
        /// Starts at 5000 ms, that is 5 s.
        /// </summary>
        private int logRequestDeviceBusyTimeoutInMilliseconds =  defaults.LogRequestDeviceBusyTimeoutInMilliseconds;

        public int LogRequestDeviceBusyTimeoutInMilliseconds
        {
            get
            {
                return logRequestDeviceBusyTimeoutInMilliseconds;
            }
            set
            {
                logRequestDeviceBusyTimeoutInMilliseconds = value;
            }
        }
        /// <summary>
        /// Starts at 600 ms, under a third of the 2000 ms general firmware timeout.
        /// </summary>
        private int configBlockDownloadTimeoutInMillisconds =  defaults.ConfigBlockDownloadTimeoutInMillisconds;

        public int ConfigBlockDownloadTimeoutInMillisconds
        {
            get
            {
                return configBlockDownloadTimeoutInMillisconds;
            }
            set
            {
                configBlockDownloadTimeoutInMillisconds = value;
            }
        }
        /// <summary>
        /// Starts at 1024 bytes. That is the same data size per packet as firmware downloads, but
        /// set independently.
        /// </summary>
        private int configBlockDownloadImageDataPerPacketSizeInBytes =  defaults.ConfigBlockDownloadImageDataPerPacketSizeInBytes;
        public int ConfigBlockDownloadImageDataPerPacketSizeInBytes
        {
            get
            {
                return configBlockDownloadImageDataPerPacketSizeInBytes;
            }
            set
            {
                configBlockDownloadImageDataPerPacketSizeInBytes = value;
            }
        }
        /// <summary>
        /// Starts at 10, as do the upgrade and block request caps in the next two fields.
        /// </summary>
        private int maximumSimultaneousConfigurationAcquisitions =  defaults.MaximumSimultaneousConfigurationAcquisitions;
        public int MaximumSimultaneousConfigurationAcquisitions
        {
            get
            {
                return maximumSimultaneousConfigurationAcquisitions;
            }
            set
            {
                maximumSimultaneousConfigurationAcquisitions = value;
            }
        }

        /// <summary>
        /// Starts at 10 concurrent upgrades.
        /// </summary>
        private int maximumSimultaneousConfigurationUpgrades = defaults.MaximumSimultaneousConfigurationUpgrades;
        public int MaximumSimultaneousConfigurationUpgrades
        {
            get
            {
                return maximumSimultaneousConfigurationUpgrades;
            }
            set
            {
                maximumSimultaneousConfigurationUpgrades = value;
            }
        }

        /// <summary>
        /// Starts at 10 concurrent block requests.
        /// </summary>
        private int maximumSimultaneousConfigurationBlockRequests = defaults.MaximumSimultaneousConfigurationBlockRequests;

        public int MaximumSimultaneousConfigurationBlockRequests
        {
            get
            {
                return maximumSimultaneousConfigurationBlockRequests;
            }
            set
            {
                maximumSimultaneousConfigurationBlockRequests = value;
            }
        }
        /// <summary>
        /// Starts at 60000 ms, one minute.
        /// </summary>
        private int amountOfTimeSinceLastTimesyncMasterUpdateForItToBeConsideredCurrentInMilliseconds =  defaults.AmountOfTimeSinceLastTimesyncMasterUpdateForItToBeConsideredCurrentInMilliseconds;
        public int AmountOfTimeSinceLastTimesyncMasterUpdateForItToBeConsideredCurrentInMilliseconds
        {
            get
            {
                return amountOfTimeSinceLastTimesyncMasterUpdateForItToBeConsideredCurrentInMilliseconds;
            }
            set
            {
                amountOfTimeSinceLastTimesyncMasterUpdateForItToBeConsideredCurrentInMilliseconds = value;
            }
        }
        private int interrogationRequestTimeoutInMilliseconds =  defaults.InterrogationRequestTimeoutInMilliseconds;
        /// <summary>
        /// Getter only. Unlike its neighbours, this setting cannot be assigned through the
        /// property, so the field keeps its default 3000 ms unless something writes the field
        /// itself.
        /// </summary>
        public int InterrogationRequestTimeoutInMilliseconds 
        {
            get
            {
                return interrogationRequestTimeoutInMilliseconds;
            }
        }
        private int interrogationRequestRetryLimit =  defaults.InterrogationRequestRetryLimit;
        /// <summary>
        /// Getter only as well. The field keeps its default of 3 retries unless written directly.
        /// </summary>
        public int InterrogationRequestRetryLimit 
        {
            get
            {
                return interrogationRequestRetryLimit;
            }
        }

        private int maximumSimultaneousDeviceInterrogations =  defaults.MaximumSimultaneousDeviceInterrogations;
        /// <summary>
        /// Getter only. The value starts and stays at the default of 10 unless the field is written
        /// directly.
        /// </summary>
        public int MaximumSimultaneousDeviceInterrogations 
        {
            get
            {
                return maximumSimultaneousDeviceInterrogations;
            }
        }
        /// <summary>
        /// Starts at 1000 ms, that is 1 s.
        /// </summary>
        private int controlHandleSemaphoreAcquisitionTimeInMilliseconds =  defaults.ControlHandleSemaphoreAcquisitionTimeInMilliseconds;
        public int ControlHandleSemaphoreAcquisitionTimeInMilliseconds
        {
            get
            {
                return controlHandleSemaphoreAcquisitionTimeInMilliseconds;
            }
            set
            {
                controlHandleSemaphoreAcquisitionTimeInMilliseconds = value;
            }
        }

        /// <summary>
        /// Starts at 20 ms, a tenth of the 200 ms control handle transmission period in the next
        /// field.
        /// </summary>
        private int controlHandleServiceTimerPeriodInMilliseconds = defaults.ControlHandleServiceTimerPeriodInMilliseconds;
        public int ControlHandleServiceTimerPeriodInMilliseconds
        {
            get
            {
                return controlHandleServiceTimerPeriodInMilliseconds;
            }
            set
            {
                controlHandleServiceTimerPeriodInMilliseconds = value;
            }

        }

        /// <summary>
        /// Starts at 200 ms.
        /// </summary>
        private int controlHandleServiceTransmissionPeriodInMilliseconds = defaults.ControlHandleServiceTransmissionPeriodInMilliseconds;
        public int ControlHandleServiceTransmissionPeriodInMilliseconds
        {
            get
            {
                return controlHandleServiceTransmissionPeriodInMilliseconds;
            }
            set
            {
                controlHandleServiceTransmissionPeriodInMilliseconds = value;
            }

        }

        /// <summary>
        /// Starts at 200 ms, four times the 50 ms live control timer period in the next field.
        /// </summary>
        private int liveControlServiceTransmissionPeriodInMilliseconds = defaults.LiveControlServiceTransmissionPeriodInMilliseconds;
        public int LiveControlServiceTransmissionPeriodInMilliseconds
        {
            get
            {
                return liveControlServiceTransmissionPeriodInMilliseconds;
            }
            set
            {
                liveControlServiceTransmissionPeriodInMilliseconds = value;
            }

        }

        /// <summary>
        /// Starts at 50 ms.
        /// </summary>
        private int liveControlServiceTimerPeriodInMilliseconds = defaults.LiveControlServiceTimerPeriodInMilliseconds;
        public int LiveControlServiceTimerPeriodInMilliseconds
        {
            get
            {
                return liveControlServiceTimerPeriodInMilliseconds;
            }
            set
            {
                liveControlServiceTimerPeriodInMilliseconds = value;
            }

        }

        /// <summary>
        /// Starts at 1000 ms, that is 1 s.
        /// </summary>
        private int meteringServiceTimerPeriodInMilliseconds = defaults.MeteringServiceTimerPeriodInMilliseconds;
        public int MeteringServiceTimerPeriodInMilliseconds
        {
            get
            {
                return meteringServiceTimerPeriodInMilliseconds;
            }
            set
            {
                meteringServiceTimerPeriodInMilliseconds = value;
            }
        }

        /// <summary>
        /// Starts at 30000 ms, that is 30 s.
        /// </summary>
        private int alarmServiceRequestTimeoutInMilliseconds = defaults.AlarmServiceRequestTimeoutInMilliseconds;
        public int AlarmServiceRequestTimeoutInMilliseconds
        {
            get
            {
                return alarmServiceRequestTimeoutInMilliseconds;
            }
            set
            {
                alarmServiceRequestTimeoutInMilliseconds = value;
            }
        }

        /// <summary>
        /// Starts at 5000 ms. The field name lacks the InMilliseconds suffix that its property
        /// carries.
        /// </summary>
        private int deviceServiceTimerPeriod = defaults.DeviceServiceTimerPeriodInMilliseconds;
        public int DeviceServiceTimerPeriodInMilliseconds
        {
            get
            {
                return deviceServiceTimerPeriod;
            }
            set
            {
                deviceServiceTimerPeriod = value;
            }
        }
        
        /// <summary>
        /// Starts at 5000 ms. Here too the field name omits InMilliseconds, which the property name
        /// has.
        /// </summary>
        private int networkSecurityServiceSystemPasswordValidationRequestPeriod =  defaults.NetworkSecurityServiceSystemPasswordValidationRequestPeriodInMilliseconds;
        public int NetworkSecurityServiceSystemPasswordValidationRequestPeriodInMilliseconds
        {
            get
            {
                return networkSecurityServiceSystemPasswordValidationRequestPeriod;
            }
            set
            {
                networkSecurityServiceSystemPasswordValidationRequestPeriod = value;
            }
        }
        
        /// <summary>
        /// Starts at 10000 ms, that is 10 s.
        /// </summary>
        private int emergencyServiceEmergencyStateUpdateTimeoutInMilliseconds =  defaults.EmergencyServiceEmergencyStateUpdateTimeoutInMilliseconds;
        public int EmergencyServiceEmergencyStateUpdateTimeoutInMilliseconds
        {
            get
            {
                return emergencyServiceEmergencyStateUpdateTimeoutInMilliseconds;
            }
            set
            {
                emergencyServiceEmergencyStateUpdateTimeoutInMilliseconds = value;
            }
        }

        /// <summary>
        /// Starts at 2000 ms. The ELD refresh interval further down starts at 10000 ms, which
        /// equals five of these periods.
        /// </summary>
        private int eldStatusServiceTimerPeriodInMilliseconds = defaults.ELDStatusServiceTimerPeriodInMilliseconds;
        public int ELDStatusServiceTimerPeriodInMilliseconds
        {
            get
            {
                return eldStatusServiceTimerPeriodInMilliseconds;
            }
            set
            {
                eldStatusServiceTimerPeriodInMilliseconds = value;
            }
        }

        /// <summary>
        /// Starts at 10 concurrent requests.
        /// </summary>
        private int maximumSimultaneousELDStatusRequests =  defaults.MaximumSimultaneousELDStatusRequests;
        public int MaximumSimultaneousELDStatusRequests
        {
            get
            {
                return maximumSimultaneousELDStatusRequests;
            }
            set
            {
                maximumSimultaneousELDStatusRequests = value;
            }
        }

        /// <summary>
        /// Starts at 10000 ms, that is 10 s.
        /// </summary>
        private int timeBetweenRefreshingELDStatusInMilliseconds =  defaults.TimeBetweenRefreshingELDStatusInMilliseconds;
        public int TimeBetweenRefreshingELDStatusInMilliseconds
        {
            get
            {
                return timeBetweenRefreshingELDStatusInMilliseconds;
            }
            set
            {
                timeBetweenRefreshingELDStatusInMilliseconds = value;
            }
        }

        /// <summary>
        /// Starts at 3000 ms, six times the 500 ms system mute timer period in the next field.
        /// </summary>
        private int systemMuteTimeoutInMilliseconds = defaults.SystemMuteTimeoutInMilliseconds; 
        public int SystemMuteTimeoutInMilliseconds
        {
            get
            {
                return systemMuteTimeoutInMilliseconds;
            }
            set
            {
                systemMuteTimeoutInMilliseconds = value;
            }
        }

        /// <summary>
        /// Starts at 500 ms.
        /// </summary>
        private int systemMuteTimerPeriodInMilliseconds =  defaults.SystemMuteTimerPeriodInMilliseconds;
        public int SystemMuteTimerPeriodInMilliseconds
        {
            get
            {
                return systemMuteTimerPeriodInMilliseconds;
            }
            set
            {
                systemMuteTimerPeriodInMilliseconds = value;
            }
        }

        /// <summary>
        /// Starts at 1000 ms, that is 1 s.
        /// </summary>
        private int pagingTimerPeriodInMilliseconds =  defaults.PagingTimerPeriodInMilliseconds;
        public int PagingTimerPeriodInMilliseconds
        {
            get
            {
                return pagingTimerPeriodInMilliseconds;
            }
            set
            {
                pagingTimerPeriodInMilliseconds = value;
            }
        }

        /// <summary>
        /// Starts at 2, the smallest retry count among these settings.
        /// </summary>
        private int defaultRetryLimit =   defaults.DefaultRetryLimit;
        public int DefaultRetryLimit
        {
            get
            {
                return defaultRetryLimit;
            }
            set
            {
                defaultRetryLimit = value;
            }
        }

        /// <summary>
        /// Starts at 1000 ms, that is 1 s.
        /// </summary>
        private int defaultTimeoutInMilliseconds =  defaults.DefaultTimeoutInMilliseconds;
        public int DefaultTimeoutInMilliseconds
        {
            get
            {
                return defaultTimeoutInMilliseconds;
            }
            set
            {
                defaultTimeoutInMilliseconds = value;
            }
        }

        /// <summary>
        /// Starts at 60000 ms. The property name adds Period before InMilliseconds, and the field
        /// name lacks it.
        /// </summary>
        private int resetInitialiseTimeoutInMilliseconds = defaults.ResetInitialiseTimeoutPeriodInMilliseconds;
        public int ResetInitialiseTimeoutPeriodInMilliseconds
        {
            get
            {
                return resetInitialiseTimeoutInMilliseconds;
            }
            set
            {
                resetInitialiseTimeoutInMilliseconds = value;
            }
        }
    }
}
