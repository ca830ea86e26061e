/*
 * Read-only source of the network layer's tuning numbers: timeouts, timer periods, retry limits,
 * packet sizes, caps on simultaneous work, and the PCAP capture filter. Members are grouped by
 * subsystem. Every member is an int getter except PCAPFilterString, so nothing here checks ranges,
 * and each implementer chooses the values.
 */
namespace Teltetia.Network.Settings
{
    public interface INetworkSettingsProvider
    {
        /// <summary>
        /// Packet capture settings for SharpPCAP; PCAPFilterString is the only string member of the
        /// interface.
        /// </summary>
        int SharpPCAPPacketReceiveTimeoutInMilliseconds { get; }
        int PCAPTimeoutInMilliseconds { get; }
        string PCAPFilterString { get; }

        /// <summary>
        /// Firmware download tuning: a general timeout, separate waits for the prepare and reboot
        /// phases, image bytes per packet, retry limits, and a cap on parallel transfers.
        /// </summary>
        int FirmwareDownloadGeneralTimeoutInMilliseconds { get; }
        int FirmwareDownloadPrepareTimeoutInMilliseconds { get; }
        int FirmwareDownloadRebootTimeoutInMilliseconds { get; }
        /// <summary>
        /// For comparison, a Kermit packet payload tops out at
        /// KermitProtocols.KERMIT_PACKET_MAX_DATA_PAYLOAD_LENGTH, which is 1496 bytes.
        /// </summary>
        int FirmwareDownloadImageDataPerPacketSizeInBytes { get; }
        int FirmwareDownloadGeneralRetryLimit { get; }
        int FirmwareDownloadQueryAfterRebootRetryLimit { get; }
        int MaximumSimultaneousFirmwareTransfers { get; }
        int CobraNetFirmwareImageRetryLimit { get; }

        /// <summary>
        /// Socket timeouts; reads after a config send have their own value, separate from ordinary
        /// TCP reads.
        /// </summary>
        int InterworldReadTimeoutInMilliseconds { get; }
        int InterworldWriteTimeoutInMilliseconds { get; }
        int InterworldSocketConnectionAttemptTimeoutInMilliseconds { get; }
        int TCPSocketReadTimeoutInMilliseconds { get; }
        int TCPSocketReadTimeoutInMillisecondsAfterConfigSend { get; }
        int TCPSocketWriteTimeoutInMilliseconds { get; }
        int TCPSocketNonceReadGuidTimeoutInMilliseconds { get; }

        int TimeToWaitForAnInterworldConnectionToBeBrokenInMilliseconds { get; }

        int SetDeviceIPAddressViaCobraNetTimeoutInMilliseconds { get; }
        int SetDeviceIPAddressViaCobraNetRetryLimit { get; }

        int DefaultRetryLimit { get; }
        int DefaultTimeoutInMilliseconds { get; }

        /// <summary>
        /// Discovery spacing and timeouts; the spacing member's name gives no unit, unlike the
        /// others.
        /// </summary>
        int TimeBetweenSuccessiveBroadcastDiscoveriesForAWorld { get; }
        int BroadcastDiscoveryTimeoutInMilliseconds { get; }
        int DiscoverDeviceListTimeoutInMilliseconds { get; }
        int DiscoverOneDeviceTimeoutInMilliseconds { get; }

        int DiscoverDeviceListRetryLimit { get; }
        int DiscoverOneDeviceRetryLimit { get; }

        int TimeBeforeDeviceServiceConsidersADeviceOfflineInMilliseconds { get; }

        int DiscoveryEntireWorldBroadcastGateTimeLimitInMilliseconds { get; }

        int MaximumSimultaneousLogRequests { get; }
        int LogRequestTimeoutInMilliseconds { get; }
        int LogRequestDeviceBusyTimeoutInMilliseconds { get; }

        /// <summary>
        /// Configuration transfer: a timeout and block bytes per packet, with separate caps for
        /// acquisitions, upgrades and block requests.
        /// </summary>
        int ConfigBlockDownloadTimeoutInMillisconds { get; }
        int ConfigBlockDownloadImageDataPerPacketSizeInBytes { get; }
        int MaximumSimultaneousConfigurationAcquisitions { get; }
        int MaximumSimultaneousConfigurationUpgrades { get; }
        int MaximumSimultaneousConfigurationBlockRequests { get; }

        int AmountOfTimeSinceLastTimesyncMasterUpdateForItToBeConsideredCurrentInMilliseconds { get; }
        
        int InterrogationRequestTimeoutInMilliseconds { get; }
        int InterrogationRequestRetryLimit { get; }
        int MaximumSimultaneousDeviceInterrogations { get; }

        int ControlHandleSemaphoreAcquisitionTimeInMilliseconds { get; }

        /// <summary>
        /// Control handle and live control each take a timer period and a transmission period in
        /// milliseconds, as two separate values.
        /// </summary>
        int ControlHandleServiceTimerPeriodInMilliseconds { get; }
        int ControlHandleServiceTransmissionPeriodInMilliseconds { get; }

        int LiveControlServiceTimerPeriodInMilliseconds { get; }
        int LiveControlServiceTransmissionPeriodInMilliseconds { get; }
        
        int MeteringServiceTimerPeriodInMilliseconds { get; }

        int AlarmServiceRequestTimeoutInMilliseconds { get; }

        int DeviceServiceTimerPeriodInMilliseconds { get; }

        int NetworkSecurityServiceSystemPasswordValidationRequestPeriodInMilliseconds { get; }

        int EmergencyServiceEmergencyStateUpdateTimeoutInMilliseconds { get; }

        /// <summary>
        /// ELD status polling: a timer period, a cap on requests and a refresh interval.
        /// </summary>
        int ELDStatusServiceTimerPeriodInMilliseconds { get; }
        int MaximumSimultaneousELDStatusRequests { get; }
        int TimeBetweenRefreshingELDStatusInMilliseconds { get; }

        int SystemMuteTimeoutInMilliseconds { get; }
        int SystemMuteTimerPeriodInMilliseconds { get; }

        int PagingTimerPeriodInMilliseconds { get; }

        int ResetInitialiseTimeoutPeriodInMilliseconds { get; }
    }
}
