/*
 * Supplies the built-in value of each setting that CustomNetworkSettingsProvider copies. Each
 * value sits in a private field initialiser and is exposed through a get-only property, grouped
 * into regions for packet capture, firmware update, device communication, discovery, logging,
 * configuration and services. NetworkSettingsProvider falls back to a new instance when it finds
 * no acceptable custom file. Nothing here can change after construction, so altering a default
 * means editing its initialiser, which also moves the starting value of the matching custom field.
 */
using System;

namespace Teltetia.Network.Settings
{
    [Serializable]
    public class DefaultNetworkSettingsProvider : INetworkSettingsProvider
    {
        /// <summary>
        /// Does nothing. Every value comes from the field initialisers, which run before this body.
        /// </summary>
        public DefaultNetworkSettingsProvider()
        {

        }

        #region Packet Capture Settings
        /// <summary>
        /// 50 ms, more than twice the 20 ms PCAP timeout below. The two are separate settings.
        /// </summary>
        private int sharpPCAPPacketReceiveTimeoutInMilliseconds = 50;
        public int SharpPCAPPacketReceiveTimeoutInMilliseconds 
        {
            get
            {
                return sharpPCAPPacketReceiveTimeoutInMilliseconds;
            }
        }

        /// <summary>
        /// 20 ms.
        /// </summary>
        private int pcapTimeoutInMilliseconds = 20;
        public int PCAPTimeoutInMilliseconds 
        {
            get
            {
                return pcapTimeoutInMilliseconds;
            }
        }
        /// <summary>
        /// A pcap filter expression. It admits only frames of the listed EtherType, then drops
        /// frames sent to either of the two listed destination addresses. It also drops frames
        /// whose first four bytes match the four listed values; in an Ethernet frame those bytes
        /// begin the destination address.
        /// </summary>
        private string pcapFilterString = "ether proto 0x8819 and not ether dst 01:60:2B:FF:FF:00 and not ether dst 01:60:2B:FF:FF:01 and not (ether[0]=0x01 and ether[1]=0x60 and ether[2]=0x2B and ether[3]=0xFE)";
        public string PCAPFilterString
        {
            get
            {
                return pcapFilterString;
            }
        }
        #endregion

        #region Firmware Update Settings
        /// <summary>
        /// Five retries, the same count the CobraNet IP address and device list retry limits use.
        /// Each is a separate field, so changing one leaves the others alone.
        /// </summary>
        private int cobraNetFirmwareImageRetryLimit = 5;

        public int CobraNetFirmwareImageRetryLimit
        {
            get
            {
                return cobraNetFirmwareImageRetryLimit;
            }
        }

        /// <summary>
        /// 2000 ms, that is 2 s.
        /// </summary>
        private int firmwareDownloadGeneralTimeoutInMilliseconds = 2000;

        public int FirmwareDownloadGeneralTimeoutInMilliseconds
        {
            get
            {
                return firmwareDownloadGeneralTimeoutInMilliseconds;
            }
        }

        /// <summary>
        /// 10000 ms, five times the 2000 ms general firmware timeout.
        /// </summary>
        private int firmwareDownloadPrepareTimeoutInMilliseconds =10000;

        public int FirmwareDownloadPrepareTimeoutInMilliseconds
        {
            get
            {
                return firmwareDownloadPrepareTimeoutInMilliseconds;
            }
        }

        /// <summary>
        /// Also 10000 ms, set independently of the prepare timeout even though the numbers match.
        /// </summary>
        private int firmwareDownloadRebootTimeoutInMilliseconds = 10000;

        public int FirmwareDownloadRebootTimeoutInMilliseconds
        {
            get
            {
                return firmwareDownloadRebootTimeoutInMilliseconds;
            }
        }

        /// <summary>
        /// 1024 bytes. At this size a 102400-byte image would span 100 packets. Configuration block
        /// downloads use the same size in a field of their own.
        /// </summary>
        private int firmwareDownloadImageDataPerPacketSizeInBytes = 1024;

        public int FirmwareDownloadImageDataPerPacketSizeInBytes
        {
            get
            {
                return firmwareDownloadImageDataPerPacketSizeInBytes;
            }
        }

        /// <summary>
        /// 15 retries, three times the 5 allowed by the firmware image retry limit.
        /// </summary>
        private int firmwareDownloadGeneralRetryLimit = 15;

        public int FirmwareDownloadGeneralRetryLimit
        {
            get
            {
                return firmwareDownloadGeneralRetryLimit;
            }
        }
        /// <summary>
        /// At most 10 transfers at once, the same cap used by the configuration, interrogation and
        /// ELD limits below.
        /// </summary>
        private int maximumSimultaneousFirmwareTransfers = 10;

        public int MaximumSimultaneousFirmwareTransfers
        {
            get
            {
                return maximumSimultaneousFirmwareTransfers;
            }
        }

        /// <summary>
        /// 60 retries, the largest retry count in this class.
        /// </summary>
        private int firmwareDownloadQueryAfterRebootRetryLimit = 60;

        public int FirmwareDownloadQueryAfterRebootRetryLimit
        {
            get
            {
                return firmwareDownloadQueryAfterRebootRetryLimit;
            }
        }


        #endregion

        #region Device Network Communication

        /// <summary>
        /// 200 ms for reads. The next field gives writes the same 200 ms.
        /// </summary>
        private int interworldReadTimeoutInMilliseconds = 200;
        public int InterworldReadTimeoutInMilliseconds
        {
            get
            {
                return interworldReadTimeoutInMilliseconds;
            }
        }

        private int interworldWriteTimeoutInMilliseconds = 200;
        public int InterworldWriteTimeoutInMilliseconds 
        {
            get
            {
                return interworldWriteTimeoutInMilliseconds;
            }
        }

        /// <summary>
        /// 5000 ms to establish a socket, 25 times the 200 ms read and write timeouts.
        /// </summary>
        private int interworldSocketConnectionAttemptTimeoutInMilliseconds = 5000;
        public int InterworldSocketConnectionAttemptTimeoutInMilliseconds
        {
            get
            {
                return interworldSocketConnectionAttemptTimeoutInMilliseconds;
            }
        }

        /// <summary>
        /// 3000 ms, matching the TCP write timeout two fields down.
        /// </summary>
        private int tcpSocketReadTimeoutInMilliseconds = 3000;
        public int TCPSocketReadTimeoutInMilliseconds 
        {
            get
            {
                return tcpSocketReadTimeoutInMilliseconds;
            }
        }
        /// <summary>
        /// 200 times the ordinary 3000 ms read timeout above.
        /// </summary>
        private int tcpSocketReadTimeoutInMillisecondsAfterConfigSend = 600000; //10 mins
        public int TCPSocketReadTimeoutInMillisecondsAfterConfigSend
        {
            get
            {
                return tcpSocketReadTimeoutInMillisecondsAfterConfigSend;
            }
        }

        private int tcpSocketWriteTimeoutInMilliseconds = 3000;
        public int TCPSocketWriteTimeoutInMilliseconds 
        {
            get
            {
                return tcpSocketWriteTimeoutInMilliseconds;
            }
        }
        /// <summary>
        /// 1000 ms, a third of the ordinary TCP read timeout.
        /// </summary>
        private int tcpSocketNonceReadGuidTimeoutInMilliseconds = 1000;
        public int TCPSocketNonceReadGuidTimeoutInMilliseconds 
        {
            get
            {
                return tcpSocketNonceReadGuidTimeoutInMilliseconds;
            }
        }
        /// <summary>
        /// 10000 ms, that is 10 s.
        /// </summary>
        private int timeToWaitForAnInterworldConnectionToBeBrokenInMilliseconds = 10000;
        public int TimeToWaitForAnInterworldConnectionToBeBrokenInMilliseconds
        {
            get
            {
                return timeToWaitForAnInterworldConnectionToBeBrokenInMilliseconds;
            }
        }

        /// <summary>
        /// 1500 ms, the same number as the discovery broadcast gate limit.
        /// </summary>
        private int setDeviceIPAddressViaCobraNetTimeoutInMilliseconds = 1500;

        public int SetDeviceIPAddressViaCobraNetTimeoutInMilliseconds
        {
            get
            {
                return setDeviceIPAddressViaCobraNetTimeoutInMilliseconds;
            }
        }

        private int setDeviceIPAddressViaCobraNetRetryLimit = 5;

        public int SetDeviceIPAddressViaCobraNetRetryLimit
        {
            get
            {
                return setDeviceIPAddressViaCobraNetRetryLimit;
            }
        }

        #endregion

        #region Device Discovery
        /// <summary>
        /// The same 60000 ms as the offline threshold, the timesync currency window and the reset
        /// timeout.
        /// </summary>
        private int broadcastDiscoveryTimeoutInMilliseconds = 60000; //One Minute
        public int BroadcastDiscoveryTimeoutInMilliseconds 
        {
            get
            {
                return broadcastDiscoveryTimeoutInMilliseconds;
            }
         
        }

        /// <summary>
        /// 100. Unlike most names here, this one states no unit.
        /// </summary>
        private int timeBetweenSuccessiveBroadcastDiscoveriesForAWorld = 100;
        public int TimeBetweenSuccessiveBroadcastDiscoveriesForAWorld 
        {
            get
            {
                return timeBetweenSuccessiveBroadcastDiscoveriesForAWorld;
            }
        }
        /// <summary>
        /// 2000 ms, the same as the single-device timeout in the next field.
        /// </summary>
        private int discoverDeviceListTimeoutInMilliseconds = 2000;
        public int DiscoverDeviceListTimeoutInMilliseconds 
        {
            get
            {
                return discoverDeviceListTimeoutInMilliseconds;
            }
        }
        private int discoverOneDeviceTimeoutInMilliseconds = 2000;

        public int DiscoverOneDeviceTimeoutInMilliseconds
        {
            get
            {
                return discoverOneDeviceTimeoutInMilliseconds;
            }
        }
        /// <summary>
        /// 5 retries for a list, against 3 for a single device in the next field.
        /// </summary>
        private int discoverDeviceListRetryLimit = 5;

        public int DiscoverDeviceListRetryLimit
        {
            get
            {
                return discoverDeviceListRetryLimit;
            }
        }
        private int discoverOneDeviceRetryLimit = 3;

        public int DiscoverOneDeviceRetryLimit
        {
            get
            {
                return discoverOneDeviceRetryLimit;
            }
        }

        /// <summary>
        /// 60000 ms, twelve times the 5000 ms DeviceServiceTimerPeriodInMilliseconds value.
        /// </summary>
        private int timeBeforeDeviceServiceConsidersADeviceOfflineInMilliseconds = 60000;
        public int TimeBeforeDeviceServiceConsidersADeviceOfflineInMilliseconds
        {
            get
            {
                return timeBeforeDeviceServiceConsidersADeviceOfflineInMilliseconds;
            }
        }

        /// <summary>
        /// 1500 ms. The field name omits the EntireWorld part of its property's name.
        /// </summary>
        private int discoveryBroadcastGateTimeLimitInMilliseconds = 1500;

        public int DiscoveryEntireWorldBroadcastGateTimeLimitInMilliseconds
        {
            get
            {
                return discoveryBroadcastGateTimeLimitInMilliseconds;
            }
        }

        #endregion

        #region Logging
        /// <summary>
        /// At most 2 log requests at once, the lowest concurrency cap in this class.
        /// </summary>
        private int maximumSimultaneousLogRequests = 2;
        public int MaximumSimultaneousLogRequests
        {
            get
            {
                return maximumSimultaneousLogRequests;
            }
        }
        /// <summary>
        /// 2000 ms, with a longer 5000 ms allowance for a busy device in the next field.
        /// </summary>
        private int logRequestTimeoutInMilliseconds = 2000;
        public int LogRequestTimeoutInMilliseconds
        {
            get
            {
                return logRequestTimeoutInMilliseconds;
            }

        }

        private int logRequestDeviceBusyTimeoutInMilliseconds = 5000;

        public int LogRequestDeviceBusyTimeoutInMilliseconds
        {
            get
            {
                return logRequestDeviceBusyTimeoutInMilliseconds;
            }
        }

        #endregion

        #region Configuration
        /// <summary>
        /// 600 ms, under a third of the 2000 ms general firmware timeout.
        /// </summary>
        private int configBlockDownloadTimeoutInMillisconds = 600;

        public int ConfigBlockDownloadTimeoutInMillisconds
        {
            get
            {
                return configBlockDownloadTimeoutInMillisconds;
            }
        }

        /// <summary>
        /// 1024 bytes, the same packet data size as firmware downloads.
        /// </summary>
        private int configBlockDownloadImageDataPerPacketSizeInBytes = 1024;
        public int ConfigBlockDownloadImageDataPerPacketSizeInBytes
        {
            get
            {
                return configBlockDownloadImageDataPerPacketSizeInBytes;
            }
        }


        /// <summary>
        /// Up to 10 at once, like the upgrade and block request caps in the next two fields.
        /// </summary>
        private int maximumSimultaneousConfigurationAcquisitions = 10;
        public int MaximumSimultaneousConfigurationAcquisitions
        {
            get
            {
                return maximumSimultaneousConfigurationAcquisitions;
            }
        }

        private int maximumSimultaneousConfigurationUpgrades = 10;
        public int MaximumSimultaneousConfigurationUpgrades
        {
            get
            {
                return maximumSimultaneousConfigurationUpgrades;
            }
        }
        private int maximumSimultaneousConfigurationBlockRequests = 10;
        public int MaximumSimultaneousConfigurationBlockRequests
        {
            get
            {
                return maximumSimultaneousConfigurationBlockRequests;
            }
        }

        /// <summary>
        /// 60000 ms, one minute.
        /// </summary>
        private int amountOfTimeSinceLastTimesyncMasterUpdateForItToBeConsideredCurrentInMilliseconds = 60000;
        public int AmountOfTimeSinceLastTimesyncMasterUpdateForItToBeConsideredCurrentInMilliseconds 
        {
            get
            {
                return amountOfTimeSinceLastTimesyncMasterUpdateForItToBeConsideredCurrentInMilliseconds;
            }
        }
        /// <summary>
        /// 3000 ms, paired with the 3 retries in the next field.
        /// </summary>
        private int interrogationRequestTimeoutInMilliseconds = 3000;
        public int InterrogationRequestTimeoutInMilliseconds {
            get
            {
                return interrogationRequestTimeoutInMilliseconds;
            }
        }

        private int interrogationRequestRetryLimit = 3;
        public int InterrogationRequestRetryLimit 
        {
            get
            {
                return interrogationRequestRetryLimit;
            }
        }

        private int maximumSimultaneousDeviceInterrogations = 10;
        public int MaximumSimultaneousDeviceInterrogations 
        {
            get
            {
                return maximumSimultaneousDeviceInterrogations;
            }
        }

        #endregion

        #region Network Services
        /// <summary>
        /// 1000 ms, that is 1 s.
        /// </summary>
        private int controlHandleSemaphoreAcquisitionTimeInMilliseconds = 1000;
        public int ControlHandleSemaphoreAcquisitionTimeInMilliseconds 
        {
            get
            {
                return controlHandleSemaphoreAcquisitionTimeInMilliseconds;
            }
        }

        /// <summary>
        /// 20 ms, a tenth of the 200 ms control handle transmission period.
        /// </summary>
        private int controlHandleServiceTimerPeriodInMilliseconds = 20;
        public int ControlHandleServiceTimerPeriodInMilliseconds 
        {
            get
            {
                return controlHandleServiceTimerPeriodInMilliseconds;
            }
            
        }

        /// <summary>
        /// 200 ms. The live control timer period below is 50 ms, a quarter of this.
        /// </summary>
        private int liveControlServiceTransmissionPeriodInMilliseconds = 200;
        public int LiveControlServiceTransmissionPeriodInMilliseconds 
        {
            get
            {
                return liveControlServiceTransmissionPeriodInMilliseconds;
            }
        }

        private int controlHandleServiceTransmissionPeriodInMilliseconds = 200;
        public int ControlHandleServiceTransmissionPeriodInMilliseconds
        {
            get
            {
                return controlHandleServiceTransmissionPeriodInMilliseconds;
            }
        }

        private int liveControlServiceTimerPeriodInMilliseconds = 50;
        public int LiveControlServiceTimerPeriodInMilliseconds 
        {
            get
            {
                return liveControlServiceTimerPeriodInMilliseconds;
            }
        }

        /// <summary>
        /// 1000 ms, that is 1 s.
        /// </summary>
        private int meteringServiceTimerPeriodInMilliseconds = 1000;
        public int MeteringServiceTimerPeriodInMilliseconds 
        {
            get
            {
                return meteringServiceTimerPeriodInMilliseconds;
            }
        }

        /// <summary>
        /// 30000 ms, that is 30 s.
        /// </summary>
        private int alarmServiceRequestTimeoutInMilliseconds = 30000;
        public int AlarmServiceRequestTimeoutInMilliseconds 
        {
            get
            {
                return alarmServiceRequestTimeoutInMilliseconds;
            }
        }

        /// <summary>
        /// 5000 ms, the same number as the password validation period in the next field.
        /// </summary>
        private int deviceServiceTimerPeriodInMilliseconds = 5000;
        public int DeviceServiceTimerPeriodInMilliseconds 
        {
            get
            {
                return deviceServiceTimerPeriodInMilliseconds;
            }
        }

        private int networkSecurityServiceSystemPasswordValidationRequestPeriodInMilliseconds = 5000;
        public int NetworkSecurityServiceSystemPasswordValidationRequestPeriodInMilliseconds
        {
            get
            {
                return networkSecurityServiceSystemPasswordValidationRequestPeriodInMilliseconds;
            }
        }

        private int emergencyServiceEmergencyStateUpdateTimeoutInMilliseconds = 10000;
        public int EmergencyServiceEmergencyStateUpdateTimeoutInMilliseconds
        {
            get
            {
                return emergencyServiceEmergencyStateUpdateTimeoutInMilliseconds;
            }
        }

        /// <summary>
        /// 2000 ms. The refresh interval two fields down is 10000 ms, which equals five of these
        /// periods.
        /// </summary>
        private int eldStatusServiceTimerPeriodInMilliseconds = 2000;
        public int ELDStatusServiceTimerPeriodInMilliseconds 
        {
            get
            {
                return eldStatusServiceTimerPeriodInMilliseconds;
            }
        }

        private int maximumSimultaneousELDStatusRequests = 10;
        public int MaximumSimultaneousELDStatusRequests 
        {
            get
            {
                return maximumSimultaneousELDStatusRequests;
            }
        }

        private int timeBetweenRefreshingELDStatusInMilliseconds =10000;
        public int TimeBetweenRefreshingELDStatusInMilliseconds 
        {
            get
            {
                return timeBetweenRefreshingELDStatusInMilliseconds;
            }
        }

        /// <summary>
        /// Six times the 500 ms system mute timer period below.
        /// </summary>
        private int systemMuteTimeoutInMilliseconds = 3000; //3 Seconds 
        public int SystemMuteTimeoutInMilliseconds 
        {
            get
            {
                return systemMuteTimeoutInMilliseconds;
            }
        }

        private int systemMuteTimerPeriodInMilliseconds = 500;
        public int SystemMuteTimerPeriodInMilliseconds
        {
            get
            {
                return systemMuteTimerPeriodInMilliseconds;
            }
        }

        private int pagingTimerPeriodInMilliseconds = 1000;
        public int PagingTimerPeriodInMilliseconds 
        {
            get
            {
                return pagingTimerPeriodInMilliseconds;
            }
        }

        /// <summary>
        /// 2, the smallest retry count in this class.
        /// </summary>
        private int defaultRetryLimit = 2;
        public int DefaultRetryLimit
        {
            get
            {
                return defaultRetryLimit;
            }
        }

        /// <summary>
        /// 1000 ms, that is 1 s.
        /// </summary>
        private int defaultTimeoutInMilliseconds = 1000;
        public int DefaultTimeoutInMilliseconds
        {
            get
            {
                return defaultTimeoutInMilliseconds;
            }
        }

        /// <summary>
        /// The field name drops the word Period that its property carries.
        /// </summary>
        private int resetInitialiseTimeoutInMilliseconds =  60000; //One Minute 
        public int ResetInitialiseTimeoutPeriodInMilliseconds
        {
            get
            {
                return resetInitialiseTimeoutInMilliseconds;
            }
        }

        #endregion
    }
}
