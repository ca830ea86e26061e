using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Teltetia.Network.Config;
using Teltetia.Network.Firmware;
using Teltetia.Network.Settings;
using Teltetia.Network.Time;
using Teltetia.Network.NetworkInterface;
using Teltetia.Devices;

namespace Teltetia.Network.Services
{
    /// <summary>
    /// Every member is static, so the process holds one tracker; the nested status objects are its
    /// only instance state, and they live inside the shared _worlds dictionary.
    /// </summary>
    public static class DeviceService
    {
        // - Events
        #region Events

        public static event WorldStatusUpdatedHandler WorldStatusUpdated;
        /// <summary>
        /// Raised from several paths, including every discovery reply, a discovery failure for a
        /// configured device, a packet that brings a device back online, a flip of a device's
        /// config match flag, DeviceIdChanged, and the replay after security is verified.
        /// </summary>
        public static event DeviceStatusUpdatedHandler DeviceStatusUpdated;
        /// <summary>
        /// The bool argument is the new online state. Handlers can receive it both on a real
        /// transition and in the full replay after security verification, so the same value may
        /// arrive twice for one device.
        /// </summary>
        public static event DeviceNetworkStateChangedHandler DeviceNetworkStateChanged;
        /// <summary>
        /// Counterpart of DeviceNetworkStateChanged for devices tracked by MAC address; in this
        /// class it is raised only with true, from UpdateIdSwitchLessDeviceStatus, including once
        /// for each MAC seen for the first time.
        /// </summary>
        public static event DeviceWithoutIdNetworkStateChangedHandler IdSwitchLessDeviceNetworkStateChanged;
        /// <summary>
        /// Raised for each reply or duplicate report from an ID-switchless device once security is
        /// verified; its delegate type is nested under Device rather than declared in this
        /// namespace.
        /// </summary>
        public static event Device.IdSwitchLessDeviceStatusUpdatedHandler IdSwitchLessDeviceStatusUpdated;

        #endregion

        // - Private members
        #region Private Members

        private enum DeviceServiceState
        {
            /// <summary>
            /// Service-wide state. Network online and offline events swap between the Offline and
            /// Online forms while keeping whether a config exists; a finished compile moves
            /// OfflineWithoutConfig to OfflineWithConfig and OnlineWithoutConfig to
            /// OnlineCheckingConfig.
            /// </summary>
            OfflineWithoutConfig,
            OfflineWithConfig,
            OnlineWithoutConfig,
            OnlineCheckingConfig,
            /// <summary>
            /// Entered only from OnlineCheckingConfig, by CheckDeviceStatus, when
            /// CheckConfigValidityForUniverse returns true; a compile, a config change that needs
            /// compiling, RediscoverUniverse or going offline leaves it.
            /// </summary>
            OnlineConfigsMatch
        }

        /// <summary>
        /// Per-world match state. OnWorldStatusUpdated turns it into a bool for listeners: true for
        /// OnlineConfigsMatch, false for CheckingConfigs.
        /// </summary>
        private enum WorldConfigState
        {
            CheckingConfigs,
            OnlineConfigsMatch
        }

        // Internal classes used to track device status
        private class WorldDeviceStatus
        {
            /// <summary>
            /// Holds the same value as this object's key in _worlds; WorldIdChanged updates both
            /// together.
            /// </summary>
            private byte   _world;

            /// <summary>
            /// Devices in the loaded configuration. AddDevice, AddDevices and DeviceDeleted move
            /// one status object between this dictionary and DevicesNotInConfiguration instead of
            /// creating a new one, so its timestamps and reply data survive the move.
            /// </summary>
            private Dictionary<DeviceTypeId, DeviceStatus> _devices;
            /// <summary>
            /// Devices that replied but are not configured, plus configured devices that were
            /// deleted. Discovery replies and packets update them, but OnDeviceDiscoveryFailed
            /// ignores them and FindDeviceThatNeedsDiscovering never queries them.
            /// </summary>
            private Dictionary<DeviceTypeId, DeviceStatus> _devicesNotInConfiguration;
            /// <summary>
            /// Keyed by the text form of the MAC address from MACAddress.ToString; every lookup
            /// must use the same conversion or the keys will not match.
            /// </summary>
            private Dictionary<string, IdSwitchLessDeviceStatus> _idSwitchLessDevices;

            /// <summary>
            /// Time of the last broadcast discovery for this world. The default value,
            /// DateTime.MinValue, makes the world due at once in CheckDeviceStatus.
            /// </summary>
            private DateTime _lastDiscoverAllDevices;

            /// <summary>
            /// Whether every configured device in this world has been found running the current
            /// compiled config; only CheckConfigValidityForUniverse sets it to OnlineConfigsMatch.
            /// </summary>
            private WorldConfigState _state;

            /// <summary>
            /// A new world starts with empty dictionaries, in CheckingConfigs, with
            /// LastDiscoverAllDevices left at its default so the next CheckDeviceStatus broadcasts
            /// to it.
            /// </summary>
            public WorldDeviceStatus(byte world)
            {
                this.World = world;
                this.Devices = new Dictionary<DeviceTypeId, DeviceStatus>();
                this.DevicesNotInConfiguration = new Dictionary<DeviceTypeId, DeviceStatus>();
                this.IdSwitchLessDevices = new Dictionary<string, IdSwitchLessDeviceStatus>();

                this.State = WorldConfigState.CheckingConfigs;
            }

            public byte World
            {
                get { return _world;  }
                set { _world = value; }
            }

            public Dictionary<DeviceTypeId, DeviceStatus> Devices
            {
                get { return _devices;  }
                set { _devices = value; }
            }

            public Dictionary<DeviceTypeId, DeviceStatus> DevicesNotInConfiguration
            {
                get { return _devicesNotInConfiguration; }
                set { _devicesNotInConfiguration = value; }
            }

            public Dictionary<string, IdSwitchLessDeviceStatus> IdSwitchLessDevices
            {
                get { return _idSwitchLessDevices; }
                set { _idSwitchLessDevices = value; }
            }

            public DateTime LastDiscoverAllDevices
            {
                get { return _lastDiscoverAllDevices;  }
                set { _lastDiscoverAllDevices = value; }
            }

            public WorldConfigState State
            {
                get { return _state;  }
                set { _state = value; }
            }

            /// <summary>
            /// Resets only world-level state; the device dictionaries and their entries are left as
            /// they are, and ResetAllWorldsAndDeviceStatus resets those separately.
            /// </summary>
            public void Reset()
            {
                this.LastDiscoverAllDevices = new DateTime();
                this.State = WorldConfigState.CheckingConfigs;
            }
        }

        /// <summary>
        /// Per-device record, read and written under _deviceServiceLock. ConfigId, FirmwareVersion
        /// and OpMode come from the latest discovery reply and are null or zero until one arrives;
        /// the two timestamps decide IsOnline; the two flags tie into config checking and
        /// single-device discovery.
        /// </summary>
        private class DeviceStatus
        {
            #region Member Variables

            private byte               _world;

            private DeviceTypeId       _device;

            private FirmwareVersion    _firmwareVersion;
            private ConfigId           _configId;

            private OperatingModes     _opMode;

            /// <summary>
            /// KermitTime.TheEpoch serves as the never-heard-from marker: OnDeviceDiscoveryFailed
            /// and OnNetworkServiceSecurityVerified compare against it, and Reset(true) puts it
            /// back.
            /// </summary>
            private DateTime           _lastOnline = KermitTime.TheEpoch;
            /// <summary>
            /// Set on every reply and every discovery failure, while LastOnline is set only on
            /// replies and packets; whether the two are equal tells IsOnline whether the last event
            /// was a success.
            /// </summary>
            private DateTime           _timeOfLastUpdate = KermitTime.TheEpoch;

            /// <summary>
            /// True only while the reported ConfigId matches the locally compiled version and the
            /// full config for the device is present; written by the two CheckConfigValidity
            /// methods and cleared by Reset.
            /// </summary>
            private bool               _configMatchesLocallyCompiled;
            /// <summary>
            /// Keeps a device to one single-device discovery at a time; see
            /// CheckWhetherAnyDevicesNeedDiscovering.
            /// </summary>
            private bool               _beingQueried;

            private DeviceNetworkStates _networkState;

            #endregion

            #region Constructors

            /// <summary>
            /// Used for a device added from the configuration before anything is known about it, so
            /// ConfigId and FirmwareVersion stay null and FindDeviceThatNeedsDiscovering will pick
            /// it.
            /// </summary>
            public DeviceStatus(byte world, DeviceTypeId device)
            {
                this.World = world;
                this.Device = device;
            }

            /// <summary>
            /// Used when the first discovery reply arrives for an untracked device; the caller sets
            /// OpMode and the timestamps separately.
            /// </summary>
            public DeviceStatus(byte world, DeviceTypeId device, ConfigId config, FirmwareVersion firmware)
            {
                this.World = world;
                this.Device = device;
                this.ConfigId = config;
                this.FirmwareVersion = firmware;
            }

            #endregion

            #region Properties

            public byte World
            {
                get { return _world;  }
                set { _world = value; }
            }

            public ConfigId ConfigId
            {
                get { return _configId;  }
                set { _configId = value; }
            }

            public FirmwareVersion FirmwareVersion
            {
                get { return _firmwareVersion;  }
                set { _firmwareVersion = value; }
            }

            public DeviceTypeId Device
            {
                get { return _device;  }
                set { _device = value; }
            }

            public OperatingModes OpMode
            {
                get { return _opMode;  }
                set { _opMode = value; }
            }

            public bool ConfigMatchesLocallyCompiled
            {
                get { return _configMatchesLocallyCompiled;  }
                set { _configMatchesLocallyCompiled = value; }
            }

            public bool DeviceThinksConfigIsValid
            {
                // Reflects the device's own Configured bit, independent of whether its config
                // matches the local compile; ConfigMatchesLocallyCompiled holds that separate
                // result.
                get { return OperatingMode.IsOperatingModeBitSet(this.OpMode, OperatingModes.Configured); }
            }

            public bool IsOnline
            {
                // Online is derived from the age of the last reply, not stored. A device never
                // heard from keeps LastOnline at the epoch and so reads as offline.
                get 
                {
                    // Measured against local wall-clock time, so the result drifts from true to
                    // false with no update at all and two reads can differ.
                    TimeSpan onlineAge = DateTime.Now.Subtract(this.LastOnline);
                    // Equal timestamps mean the last update was a reply that also set LastOnline,
                    // so the device gets extra grace for a discovery round to finish. After a
                    // failed discovery TimeOfLastUpdate moves past LastOnline and only the plain
                    // threshold applies.
                    if (this.LastOnline == this.TimeOfLastUpdate)
                    {
                        // Twice the discovery budget: one single-device timeout per attempt, with
                        // the retry limit plus the first try. Example: a 500 ms timeout and a
                        // retry limit of 3 give 2000 ms on top of the offline threshold.
                        double twoDiscoveryAttempts = (NetworkSettingsProvider.Settings.DiscoverOneDeviceTimeoutInMilliseconds * (NetworkSettingsProvider.Settings.DiscoverDeviceListRetryLimit + 1));
                        // Example: a 3000 ms offline threshold, a 500 ms timeout and a retry limit
                        // of 3 give a limit of 3000 + 2000 = 5000 ms, so a reply 4 s ago still
                        // counts as online.
                        return (onlineAge.TotalMilliseconds < (NetworkSettingsProvider.Settings.TimeBeforeDeviceServiceConsidersADeviceOfflineInMilliseconds + twoDiscoveryAttempts)); 
                    }
                    else
                    {
                        // Same example after a failed discovery: the limit is just 3000 ms, so a
                        // last reply 4 s ago now counts as offline.
                        return (onlineAge.TotalMilliseconds < NetworkSettingsProvider.Settings.TimeBeforeDeviceServiceConsidersADeviceOfflineInMilliseconds);
                    }
                }
            }

            public DateTime LastOnline
            {
                get { return _lastOnline;  }
                set { _lastOnline = value; }
            }

            public DateTime TimeOfLastUpdate
            {
                get { return _timeOfLastUpdate;  }
                set { _timeOfLastUpdate = value; }
            }


            public bool BeingQueried
            {
                get { return _beingQueried;  }
                set { _beingQueried = value; }
            }

            /// <summary>
            /// This and the flag properties below each test one bit of the last reported OpMode;
            /// once Reset sets OpMode to zero, all of them read false.
            /// </summary>
            public bool LiveControlDiffersFromConfig
            {
                get { return OperatingMode.IsOperatingModeBitSet(this.OpMode, OperatingModes.LiveControlDirty); }
            }

            public bool IsEmergencyDevice
            {
                get { return OperatingMode.IsOperatingModeBitSet(this.OpMode, OperatingModes.EmergencyDevice); }
            }

            public bool IsAnEVariant
            {
                get { return OperatingMode.IsOperatingModeBitSet(this.OpMode, OperatingModes.IsAnEVariant); }
            }

            public bool IsNewHardware
            {
                get { return OperatingMode.IsOperatingModeBitSet(this.OpMode, OperatingModes.IsNewHardware); }
            }

            public bool IsTTS2
            {
                get { return OperatingMode.IsOperatingModeBitSet(this.OpMode, OperatingModes.IsTTS2Device); }
            }

            public bool DeviceIsDisabled
            {
                get { return OperatingMode.IsOperatingModeBitSet(this.OpMode, OperatingModes.Disabled); }
            }

            public bool DeviceIsUpdatingFirmware
            {
                get { return OperatingMode.IsOperatingModeBitSet(this.OpMode, OperatingModes.CodeUpdating); }
            }

            public bool DeviceIsWaitingForFirmwareToBeUpdated
            {
                get { return OperatingMode.IsOperatingModeBitSet(this.OpMode, OperatingModes.MCF5213HasNewFlash); }
            }

            public bool DeviceIsConfiguring
            {
                get { return OperatingMode.IsOperatingModeBitSet(this.OpMode, OperatingModes.Configuring); }
            }

            public bool ChassisIsActive
            {
                get { return OperatingMode.IsOperatingModeBitSet(this.OpMode, OperatingModes.ChassisIsActive); }
            }

            public DeviceNetworkStates NetworkState
            {
                get { return _networkState;  }
                set { _networkState = value; }
            }

            #endregion

            #region Public methods

            /// <summary>
            /// Builds the device text, then the config ID and firmware version separated by " | ",
            /// with placeholder text for both when ConfigId is null.
            /// </summary>
            public override string ToString()
            {
                return this.Device.ToString() + ": " + (this.ConfigId == null ? "No Config" : this.ConfigId.ToString()) + " | "
                                                        + (this.ConfigId == null ? "No FW Version" : this.FirmwareVersion.ToString());
            }

            /// <summary>
            /// Clears everything learned from replies. Passing false, as OnDeviceDiscoveryFailed
            /// does, keeps both timestamps; passing true, as the reset and offline paths do,
            /// returns the device to the never-heard-from state, so IsOnline is false and single
            /// discovery will pick it again.
            /// </summary>
            public void Reset(bool resetLastTimeOnlineAndLastUpdateTime)
            {
                _beingQueried = false;
                _firmwareVersion = null;
                _configId = null;
                _configMatchesLocallyCompiled = false;
                // Zero clears every operating-mode bit at once.
                _opMode = (OperatingModes)0;
                

                if(resetLastTimeOnlineAndLastUpdateTime)
                {
                    _timeOfLastUpdate = KermitTime.TheEpoch;
                    _lastOnline = KermitTime.TheEpoch;
                }
            }
            #endregion
        }

        /// <summary>
        /// Status record for devices without an ID switch, identified by MAC address instead of
        /// DeviceTypeId. It has no ConfigId, so these devices take no part in config checking;
        /// besides type and MAC, only firmware, op mode and online state are kept.
        /// </summary>
        public class IdSwitchLessDeviceStatus
        {
            #region Member Variables

            private byte _world;

            private DeviceType _deviceType;

            private FirmwareVersion _firmwareVersion;

            private OperatingModes _opMode;

            private DateTime _lastOnline = KermitTime.TheEpoch;
            private DateTime _timeOfLastUpdate = KermitTime.TheEpoch;

            private bool _beingQueried;

            private DeviceNetworkStates _networkState;

            /// <summary>
            /// The array passed in is kept by reference; GetListOfELDsFromWorld and
            /// GetAllsELDsInUniverse hand this same array to their callers.
            /// </summary>
            private byte[] _macAddress;

            #endregion

            #region Constructors

            /// <summary>
            /// Records a device by type and MAC before any firmware is known.
            /// </summary>
            public IdSwitchLessDeviceStatus(byte world, DeviceType deviceType, byte[] macAddress)
            {
                this.World = world;
                this.DeviceType = deviceType;
                this.DeviceMACAddress = macAddress;
            }

            /// <summary>
            /// Used by UpdateIdSwitchLessDeviceStatus for a MAC address seen for the first time.
            /// </summary>
            public IdSwitchLessDeviceStatus(byte world, DeviceType deviceType, byte[] macAddress, FirmwareVersion firmware)
            {
                this.World = world;
                this.DeviceType = deviceType;
                this.DeviceMACAddress = macAddress;
                this.FirmwareVersion = firmware;
            }

            #endregion

            #region Properties

            public byte World
            {
                get { return _world; }
                set { _world = value; }
            }

            public FirmwareVersion FirmwareVersion
            {
                get { return _firmwareVersion; }
                set { _firmwareVersion = value; }
            }

            public DeviceType DeviceType
            {
                get { return _deviceType; }
                set { _deviceType = value; }
            }

            public OperatingModes OpMode
            {
                get { return _opMode; }
                set { _opMode = value; }
            }

            public bool IsOnline
            {
                get
                {
                    // Uses the same settings and arithmetic as DeviceStatus, so both kinds of
                    // device go offline after the same age.
                    TimeSpan onlineAge = DateTime.Now.Subtract(this.LastOnline);
                    // Same grace rule as DeviceStatus.IsOnline: equal timestamps add the time for
                    // one full discovery with all retries before the device counts as offline.
                    if (this.LastOnline == this.TimeOfLastUpdate)
                    {
                        double twoDiscoveryAttempts = (NetworkSettingsProvider.Settings.DiscoverOneDeviceTimeoutInMilliseconds * (NetworkSettingsProvider.Settings.DiscoverDeviceListRetryLimit + 1));
                        return (onlineAge.TotalMilliseconds < (NetworkSettingsProvider.Settings.TimeBeforeDeviceServiceConsidersADeviceOfflineInMilliseconds + twoDiscoveryAttempts));
                    }
                    else
                    {
                        return (onlineAge.TotalMilliseconds < NetworkSettingsProvider.Settings.TimeBeforeDeviceServiceConsidersADeviceOfflineInMilliseconds);
                    }
                }
            }

            public DateTime LastOnline
            {
                get { return _lastOnline; }
                set { _lastOnline = value; }
            }

            public DateTime TimeOfLastUpdate
            {
                get { return _timeOfLastUpdate; }
                set { _timeOfLastUpdate = value; }
            }


            public bool BeingQueried
            {
                get { return _beingQueried; }
                set { _beingQueried = value; }
            }

            public bool DeviceIsUpdatingFirmware
            {
                get { return OperatingMode.IsOperatingModeBitSet(this.OpMode, OperatingModes.CodeUpdating); }
            }

            public DeviceNetworkStates NetworkState
            {
                get { return _networkState; }
                set { _networkState = value; }
            }

            public byte[] DeviceMACAddress
            {
                get { return _macAddress;  }
                set { _macAddress = value; }
            }

            #endregion

            #region Public methods

            public override string ToString()
            {
                // The MAC is turned to text with the same MACAddress.ToString helper that builds
                // the dictionary key.
                return this.DeviceType.ToString() + ": " + NetworkInterface.MACAddress.ToString(this.DeviceMACAddress) + " | "
                                                        + this.FirmwareVersion.ToString();
            }

            /// <summary>
            /// Same reset rule as DeviceStatus.Reset without the config fields; device type and MAC
            /// stay, so the entry is matched again by its next reply.
            /// </summary>
            public void Reset(bool resetLastTimeOnlineAndLastUpdateTime)
            {
                _beingQueried = false;
                _firmwareVersion = null;
                _opMode = (OperatingModes)0;

                if (resetLastTimeOnlineAndLastUpdateTime)
                {
                    _timeOfLastUpdate = KermitTime.TheEpoch;
                    _lastOnline = KermitTime.TheEpoch;
                }
            }
            #endregion
        }


        // 0 The state of the Device Service (which controls state of all worlds)
        private static DeviceServiceState _deviceServiceState = DeviceServiceState.OfflineWithoutConfig;

        // Timer
        private static object _deviceServiceTimerLock = new object();
        /// <summary>
        /// Created in InitialiseService but started only when the network goes online, and stopped
        /// on going offline or in FinaliseService; each Elapsed tick runs CheckDeviceStatus.
        /// </summary>
        private static System.Timers.Timer _deviceServiceTimer;

        // Lock - update this for any changes to device list or any operations to any change to lists.
        private static object _deviceServiceLock = new object();
        /// <summary>
        /// Serialises the raising of the public events, so listeners receive them one at a time.
        /// </summary>
        private static object _deviceServiceEventLock = new object();

        // Flags
        private static bool _initialised = false;
        /// <summary>
        /// Prevents double subscription if AttachDeviceDiscoveryEventHandlers runs twice;
        /// RemoveDeviceDiscoveryEventHandlers clears it so a restart attaches again.
        /// </summary>
        private static bool _deviceDiscoveryEventHandlersAttached = false;

        // Statics
        private static Dictionary<byte, WorldDeviceStatus> _worlds;
        /// <summary>
        /// _guiIsAReleaseVersion and _guiBuildNumber describe the running GUI;
        /// IsDeviceLiveControllable and WorldIsScheduleControllable compare them with the values
        /// stored in a device's ConfigId.
        /// </summary>
        private static bool _guiIsAReleaseVersion = false;
        private static uint _guiBuildNumber = 0;
        #endregion

        // - Init/Finalise
        #region // Init

        public static void InitialiseService()
        {
            // A second call while initialised does nothing. Each real initialisation builds a new
            // empty _worlds, so RestartService drops every tracked world and device.
            if (!_initialised)
            {
                _worlds = new Dictionary<byte, WorldDeviceStatus>();

                // The period is read from settings only here, so a changed setting takes effect
                // after RestartService.
                _deviceServiceTimer = new System.Timers.Timer((double)NetworkSettingsProvider.Settings.DeviceServiceTimerPeriodInMilliseconds);
                _deviceServiceTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnDeviceServiceTimerElapsed);

                // Network events drive the online and offline transitions and the security replay;
                // the timer is not started until NetworkTakenOnline arrives.
                NetworkService.NetworkTakenOnline += new EventHandler(OnNetworkServiceTakenOnline);
                NetworkService.NetworkTakenOffline += new EventHandler(OnNetworkServiceTakenOffline);
                NetworkService.NetworkSecurityVerified += new EventHandler(OnNetworkServiceSecurityVerified);

                ConfigServerService.ConfigServiceStateChanged += new EventHandler(OnConfigServiceStateChanged);

                // Discovery and message-server events feed the device update paths.
                AttachDeviceDiscoveryEventHandlers();

                _deviceServiceState = DeviceServiceState.OfflineWithoutConfig;
                _initialised = true;
            }
        }

        public static void FinaliseService()
        {
            // Only the timer and the subscriptions are undone; _worlds and the service state keep
            // their values until the next InitialiseService replaces them.
            if (_initialised)
            {
                _deviceServiceTimer.Stop();

                RemoveDeviceDiscoveryEventHandlers();

                // Removing a new delegate instance works because delegate equality compares target
                // and method, so it matches the one added in InitialiseService.
                NetworkService.NetworkTakenOnline -= new EventHandler(OnNetworkServiceTakenOnline);
                NetworkService.NetworkTakenOffline -= new EventHandler(OnNetworkServiceTakenOffline);
                NetworkService.NetworkSecurityVerified -= new EventHandler(OnNetworkServiceSecurityVerified);

                ConfigServerService.ConfigServiceStateChanged -= new EventHandler(OnConfigServiceStateChanged);

                _initialised = false;
            }
        }

        /// <summary>
        /// Re-subscribes every event, creates a new timer with the current period and starts from
        /// empty world data in OfflineWithoutConfig; the new timer stays stopped until the next
        /// NetworkTakenOnline.
        /// </summary>
        public static void RestartService()
        {
            FinaliseService();
            InitialiseService();
        }

        public static bool IsInitialised
        {
            get { return _initialised; }
        }

        public static uint GUIBuildNumber
        {
            get { return _guiBuildNumber; }
            set { _guiBuildNumber = value; }
        }

        public static bool GUIIsAReleaseVersion
        {
            get { return _guiIsAReleaseVersion; }
            set { _guiIsAReleaseVersion = value; }
        }
        #endregion

        // - Device Discovery Events Handling
        #region // Device Discovert Events Handling

        private static void AttachDeviceDiscoveryEventHandlers()
        {
            if (!_deviceDiscoveryEventHandlersAttached)
            {
                // A discovery reply, a failure and any packet from a tracked device all update the
                // same DeviceStatus entries.
                DiscoveryService.DeviceDiscovered += new DeviceDiscoveredHandler(OnDeviceDiscovered);
                DiscoveryService.DeviceDiscoveryFailed += new DeviceEventHandler(OnDeviceDiscoveryFailed);
                DiscoveryService.PacketReceivedFromDevice += new DeviceEventHandler(OnPacketRecievedFromDevice);
                DiscoveryService.DuplicateDeviceDetected += new DuplicateDeviceDetectedHandler(OnDuplicateDeviceDetected);

                MessageServerService.MS1Discovered += new MS1DiscoveredHandler(OnMessageServerDiscovered);
                // MS1 discovery failures reuse the general failure handler, so an MS1 is marked
                // offline the same way as other devices.
                MessageServerService.MS1DiscoveryFailed += new DeviceEventHandler(OnDeviceDiscoveryFailed);

                _deviceDiscoveryEventHandlersAttached = true;
            }
        }

        private static void RemoveDeviceDiscoveryEventHandlers()
        {
            if (_deviceDiscoveryEventHandlersAttached)
            {
                DiscoveryService.DeviceDiscovered -= new DeviceDiscoveredHandler(OnDeviceDiscovered);
                DiscoveryService.DeviceDiscoveryFailed -= new DeviceEventHandler(OnDeviceDiscoveryFailed);
                DiscoveryService.PacketReceivedFromDevice -= new DeviceEventHandler(OnPacketRecievedFromDevice);
                DiscoveryService.DuplicateDeviceDetected -= new DuplicateDeviceDetectedHandler(OnDuplicateDeviceDetected);

                MessageServerService.MS1Discovered -= new MS1DiscoveredHandler(OnMessageServerDiscovered);
                MessageServerService.MS1DiscoveryFailed -= new DeviceEventHandler(OnDeviceDiscoveryFailed);

                _deviceDiscoveryEventHandlersAttached = false;
            }
        }

        /// <summary>
        /// Applies one discovery reply. Under the lock it finds or creates the status, notes an
        /// offline-to-online transition and a config change, copies the reply data and stamps both
        /// times; outside the lock it rechecks the config and raises events.
        /// </summary>
        private static void UpdateDeviceStatus(DeviceDiscoveredEventArgs e)
        {
            // ID-switchless devices are keyed by MAC address, not by DeviceTypeId, so they are
            // tracked in a separate dictionary.
            if (Teltetia.Devices.Devices.DeviceIsIdSwitchless(e.Device))
            {
                UpdateIdSwitchLessDeviceStatus(e.World, e.Device.DeviceType, e.MACAddress, e.OpMode, e.FirmwareVersion);
                return;
            }

            bool configChanged = false;
            bool deviceNetworkStateChanged = false;
            DeviceStatus deviceStatus = null;

            lock (_deviceServiceLock)
            {
                // The lookup creates the world on its first reply, so a reply from an unknown
                // world adds it to _worlds, where CheckDeviceStatus finds it due for broadcast.
                WorldDeviceStatus worldStatus = GetWorldDeviceStatus(e.World);

                if (worldStatus.Devices.ContainsKey(e.Device))
                {
                    deviceStatus = worldStatus.Devices[e.Device];

                    // Read IsOnline before LastOnline is refreshed below. Otherwise the
                    // offline-to-online transition would never be seen.
                    if (!deviceStatus.IsOnline)
                    {
                        deviceNetworkStateChanged = true;
                    }

                    // A null stored ConfigId counts as a change, so the first reply after a reset
                    // always triggers a config check.
                    if ((deviceStatus.ConfigId == null) || !deviceStatus.ConfigId.IsEqualTo(e.ConfigId))
                    {
                        configChanged = true;
                    }

                    deviceStatus.FirmwareVersion = e.FirmwareVersion;
                    deviceStatus.ConfigId = e.ConfigId;
                    deviceStatus.OpMode = e.OpMode;
                    deviceStatus.BeingQueried = false;
                }
                else if (worldStatus.DevicesNotInConfiguration.ContainsKey(e.Device))
                {
                    // Unconfigured devices never set deviceNetworkStateChanged here, so only
                    // DeviceStatusUpdated reports their return.
                    deviceStatus = worldStatus.DevicesNotInConfiguration[e.Device];

                    if ((deviceStatus.ConfigId == null) || !deviceStatus.ConfigId.IsEqualTo(e.ConfigId))
                    {
                        configChanged = true;
                    }

                    deviceStatus.FirmwareVersion = e.FirmwareVersion;
                    deviceStatus.ConfigId = e.ConfigId;
                    deviceStatus.OpMode = e.OpMode;
                    deviceStatus.BeingQueried = false;
                }
                else
                {
                    // An unknown device is stored as not in configuration. AddDevice or AddDevices
                    // later moves it into Devices and keeps the same status object.
                    deviceStatus = new DeviceStatus(e.World, e.Device, e.ConfigId, e.FirmwareVersion);
                    // OpMode is set separately because neither constructor takes it.
                    deviceStatus.OpMode = e.OpMode;
                    configChanged = true;
                    worldStatus.DevicesNotInConfiguration.Add(e.Device, deviceStatus);
                }

                // Setting both times to the same instant gives IsOnline its extended grace window
                // until a failure moves TimeOfLastUpdate on.
                deviceStatus.LastOnline = DateTime.Now;
                deviceStatus.TimeOfLastUpdate = DateTime.Now;
            }

            // This runs outside _deviceServiceLock. CheckConfigValidityForDevice takes the lock
            // again itself.
            if (configChanged)
            {
                // For an unconfigured device this only takes the lock and returns, since
                // CheckConfigValidityForDevice changes configured devices only.
                CheckConfigValidityForDevice(e.World, e.Device);
            }

            // Events are withheld until network security is verified.
            // OnNetworkServiceSecurityVerified then replays the current state of every device.
            if (NetworkService.IsSecurityVerified)
            {
                if (deviceNetworkStateChanged)
                {
                    OnDeviceNetworkStateChanged(e.World, e.Device, true);
                }

                // Status is reported on every reply, not only on change, so listeners get the
                // latest firmware and op mode each time.
                OnDeviceStatusUpdated(e.World, deviceStatus);
            }
        }

        /// <summary>
        /// Looks up the configured entry first so that configured MS1 devices can be filtered out
        /// of generic discovery; every other reply goes to UpdateDeviceStatus.
        /// </summary>
        private static void OnDeviceDiscovered(DeviceDiscoveredEventArgs e)
        {
            bool isConfigured;
            DeviceTypeId device = default(DeviceTypeId);

            lock (_deviceServiceLock)
            {
                WorldDeviceStatus worldStatus = GetWorldDeviceStatus(e.World);
                isConfigured = worldStatus.Devices.ContainsKey(e.Device);
                if (isConfigured)
                {
                    // Takes the stored key rather than e.Device, so the MS1 test uses the
                    // configured entry's device type.
                    device = worldStatus.Devices[e.Device].Device;
                }
            }

            // Only devices already in the configured list are checked for MS1. An unconfigured MS1
            // still goes through the normal update.
            if (isConfigured)
            {
                if (device.DeviceType.Equals(DeviceType.MS1))
                {
                    // We don't consider 'MS1' devices as 'online' because they respond to broadcast discovery
                    // on ports 2067 and 2069.
                    return;
                }
                UpdateDeviceStatus(e);
            }
            else
            {
                UpdateDeviceStatus(e);
            }
        }

        /// <summary>
        /// Handles a failed single-device discovery from DiscoveryService or MessageServerService.
        /// Only configured devices are affected; for an unconfigured or unknown device deviceStatus
        /// stays null and no event is raised.
        /// </summary>
        private static void OnDeviceDiscoveryFailed(byte world, DeviceTypeId device)
        {
            bool deviceNetworkStateChanged = false;
            DeviceStatus deviceStatus = null;

            lock (_deviceServiceLock)
            {
                WorldDeviceStatus worldStatus = GetWorldDeviceStatus(world);

                if (worldStatus.Devices.ContainsKey(device))
                {
                    deviceStatus = worldStatus.Devices[device];

                    // An epoch LastOnline means the device has never replied since the last reset.
                    // Its failure is therefore not a transition.
                    if (deviceStatus.LastOnline != KermitTime.TheEpoch)
                    {
                        // Example: with a 3000 ms offline threshold, a failure 5 s after the last
                        // reply raises the event, while one 7 s after it does not.
                        TimeSpan offlineAge = DateTime.Now.Subtract(deviceStatus.LastOnline);
                        // A state-change event is raised only if the device was seen within twice
                        // the offline threshold. A device that has been silent longer was already
                        // reported offline, so a repeat event is suppressed.
                        if (offlineAge.TotalMilliseconds < (2 * NetworkSettingsProvider.Settings.TimeBeforeDeviceServiceConsidersADeviceOfflineInMilliseconds))
                        {
                            deviceNetworkStateChanged = true;
                        }
                    }

                    // TimeOfLastUpdate moves past LastOnline here, which takes IsOnline off the
                    // extended grace window.
                    deviceStatus.TimeOfLastUpdate = DateTime.Now;
                    deviceStatus.BeingQueried = false;
                    // Reset(false) clears firmware, config and op mode but keeps LastOnline, so
                    // the offline age above stays meaningful on the next failure.
                    deviceStatus.Reset(false);
                }
            }

            // The null check covers devices that were not in the configured list.
            if (NetworkService.IsSecurityVerified && (deviceStatus != null))
            {
                if (deviceNetworkStateChanged)
                {
                    OnDeviceNetworkStateChanged(world, device, false);
                }

                // Reports the cleared status, so listeners see null config and firmware and an op
                // mode of zero.
                OnDeviceStatusUpdated(deviceStatus.World, deviceStatus);
            }
        }

        /// <summary>
        /// Handles any received packet. Tracked devices, configured or not, have both times
        /// refreshed; a packet from an untracked device is ignored and no entry is created.
        /// </summary>
        private static void OnPacketRecievedFromDevice(byte world, DeviceTypeId device)
        {
            bool deviceNetworkStateChanged = false;
            DeviceStatus deviceStatus = null;

            lock (_deviceServiceLock)
            {
                WorldDeviceStatus worldStatus = GetWorldDeviceStatus(world);

                if (worldStatus.Devices.ContainsKey(device))
                {
                    deviceStatus = worldStatus.Devices[device];

                    if (!deviceStatus.IsOnline)
                    {
                        deviceNetworkStateChanged = true;
                    }

                    // Any packet counts as proof of life, but firmware and config are left
                    // unchanged. Only discovery replies update those.
                    deviceStatus.LastOnline = DateTime.Now;
                    deviceStatus.TimeOfLastUpdate = DateTime.Now;
                }
                else if (worldStatus.DevicesNotInConfiguration.ContainsKey(device))
                {
                    deviceStatus = worldStatus.DevicesNotInConfiguration[device];

                    if (!deviceStatus.IsOnline)
                    {
                        deviceNetworkStateChanged = true;
                    }

                    deviceStatus.LastOnline = DateTime.Now;
                    deviceStatus.TimeOfLastUpdate = DateTime.Now;
                }
            }

            if (NetworkService.IsSecurityVerified)
            {
                // This handler fires often, so the status event is sent only on an
                // offline-to-online transition.
                if (deviceNetworkStateChanged)
                {
                    OnDeviceNetworkStateChanged(world, device, true);
                    // deviceStatus is set whenever the flag is true, because the flag is raised
                    // only inside the branches that assign it.
                    OnDeviceStatusUpdated(world, deviceStatus);
                }
            }
        }

        /// <summary>
        /// An MS1 reply carries booleans rather than an op mode, so the equivalent flags are built
        /// here and the reply goes through the common update path. The IP address is not tracked.
        /// </summary>
        private static void OnMessageServerDiscovered(byte world, DeviceTypeId device, ConfigId configId, bool configIsValid, FirmwareVersion firmwareVersion, bool ftpsSupported)
        {
            // Starts with no flags, then adds Configured and SupportsFtps from the reply's
            // booleans.
            OperatingModes opMode = (OperatingModes)0;
            if (configIsValid)
            {
                // Plain assignment is enough because opMode is still zero at this point.
                opMode = OperatingModes.Configured;
            }

            if (ftpsSupported)
            {
                opMode |= OperatingModes.SupportsFtps;
            }

            // From here an MS1 reply is handled exactly like any other discovery reply, including
            // config checking and events.
            UpdateDeviceStatus(new DeviceDiscoveredEventArgs(world, device, null /*ipAddress*/, configId, firmwareVersion, opMode));
        }

        /// <summary>
        /// Only ID-switchless duplicates are recorded. They are keyed by MAC address, so each
        /// duplicate gets its own entry.
        /// </summary>
        private static void OnDuplicateDeviceDetected(Teltetia.Network.Services.DuplicateDeviceEventArgs e)
        {
            // Duplicates of devices with an ID switch are ignored here.
            if (Teltetia.Devices.Devices.DeviceIsIdSwitchless(e.Device))
            {
                UpdateIdSwitchLessDeviceStatus(e.World, e.Device.DeviceType, e.DuplicateMACAddress, e.DuplicateOpMode, e.DuplicateFirmwareVersion);
            }
        }

        /// <summary>
        /// Applies a reply from a MAC-keyed device. A new MAC creates an entry; a known one has
        /// firmware and op mode replaced. Both times are stamped equal, giving the same grace
        /// window as ID-based devices.
        /// </summary>
        private static void UpdateIdSwitchLessDeviceStatus(byte world, DeviceType device, byte[] macAddress, OperatingModes opMode, FirmwareVersion firmwareVersion)
        {
            bool deviceNetworkStateChanged = false;
            IdSwitchLessDeviceStatus deviceStatus = null;

            lock (_deviceServiceLock)
            {
                WorldDeviceStatus worldStatus = GetWorldDeviceStatus(world);

                // The key is the MAC address as text. The array itself would compare by reference
                // and never match a later reply.
                String macAsString = NetworkInterface.MACAddress.ToString(macAddress);
                if (worldStatus.IdSwitchLessDevices.ContainsKey(macAsString))
                {
                    deviceStatus = worldStatus.IdSwitchLessDevices[macAsString];

                    if (!deviceStatus.IsOnline)
                    {
                        deviceNetworkStateChanged = true;
                    }

                    // Only firmware and op mode come from the reply; device type and MAC stay as
                    // first recorded.
                    deviceStatus.FirmwareVersion = firmwareVersion;
                    deviceStatus.OpMode = opMode;
                    deviceStatus.BeingQueried = false;
                }
                else
                {
                    deviceStatus = new IdSwitchLessDeviceStatus(world, device, macAddress, firmwareVersion);
                    deviceStatus.OpMode = opMode;
                    worldStatus.IdSwitchLessDevices.Add(macAsString, deviceStatus);
                    // A MAC address seen for the first time always raises an online event.
                    deviceNetworkStateChanged = true;
                }

                deviceStatus.LastOnline = DateTime.Now;
                deviceStatus.TimeOfLastUpdate = DateTime.Now;
            }

            if (NetworkService.IsSecurityVerified)
            {
                if (deviceNetworkStateChanged)
                {
                    OnIdSwitchLessDeviceNetworkStateChanged(world, device, macAddress, true);
                }

                // Sent on every reply once security is verified, like DeviceStatusUpdated for
                // ID-based devices.
                OnIdSwitchLessDeviceStatusUpdated(world, deviceStatus);
            }
        }
        #endregion

        // - Event Handler for Network Events
        #region // Event Handler for Network Events

        private static void OnNetworkServiceSecurityVerified(object sender, EventArgs e)
        {
            // We don't have alter the state of the Device Service to online with configuration when security is verfied.
            // This is because the first device to respond, especially when the network service takes us online,
            // will have brought us online already.
            //
            // So recheck the device status when this event comes in and send events for all devices.

            Dictionary<byte, Dictionary<DeviceTypeId, DeviceStatus>> deviceStatus = new Dictionary<byte, Dictionary<DeviceTypeId, DeviceStatus>>();
            // Three snapshots are built under the lock: status objects and online flags per world,
            // and each world's match state.
            Dictionary<byte, Dictionary<DeviceTypeId, bool>> deviceNetworkState = new Dictionary<byte, Dictionary<DeviceTypeId, bool>>();
            Dictionary<byte, WorldConfigState> worldState = new Dictionary<byte, WorldConfigState>();

            lock (_deviceServiceLock)
            {
                // Every world is included even if none of its devices has replied, so
                // WorldStatusUpdated is replayed for each tracked world.
                foreach (WorldDeviceStatus worldStatus in _worlds.Values)
                {
                    deviceStatus.Add(worldStatus.World, new Dictionary<DeviceTypeId, DeviceStatus>());
                    deviceNetworkState.Add(worldStatus.World, new Dictionary<DeviceTypeId, bool>());

                    foreach (DeviceStatus status in worldStatus.Devices.Values)
                    {
                        // Devices never heard from since the last reset are skipped, so no offline
                        // event is sent for devices that were never online.
                        if ((status.TimeOfLastUpdate != KermitTime.TheEpoch) && (status.LastOnline != KermitTime.TheEpoch))
                        {
                            deviceStatus[worldStatus.World].Add(status.Device, status);
                            // IsOnline is evaluated now, under the lock, so the replay reports the
                            // state at snapshot time even if it changes before the events go out.
                            deviceNetworkState[worldStatus.World].Add(status.Device, status.IsOnline);
                        }
                    }

                    foreach (DeviceStatus status in worldStatus.DevicesNotInConfiguration.Values)
                    {
                        if ((status.TimeOfLastUpdate != KermitTime.TheEpoch) && (status.LastOnline != KermitTime.TheEpoch))
                        {
                            // Unconfigured devices that have replied are replayed too, so
                            // listeners also learn about devices outside the configuration.
                            deviceStatus[worldStatus.World].Add(status.Device, status);
                            deviceNetworkState[worldStatus.World].Add(status.Device, status.IsOnline);
                        }
                    }

                    worldState.Add(worldStatus.World, worldStatus.State);
                }

                // The event lock is taken only after the state lock is released, so a handler
                // that queries device state cannot deadlock against this thread.
            }

            // Holding the event lock across the whole replay keeps other events from interleaving
            // with it; each raiser below takes the same lock again, which the owning thread may
            // do.
            Monitor.Enter(_deviceServiceEventLock);

            // The snapshot is replayed outside _deviceServiceLock so that handlers may call back
            // into this service without deadlocking on the state lock.
            try
            {
                // Status events go first, then network state, then world state.
                foreach (byte world in deviceStatus.Keys)
                {
                    foreach (DeviceTypeId device in deviceStatus[world].Keys)
                    {
                        // The status object is the live one, so its values are read when the event
                        // is raised, not when the snapshot was taken.
                        OnDeviceStatusUpdated(world, deviceStatus[world][device]);
                    }
                }

                foreach (byte world in deviceNetworkState.Keys)
                {
                    foreach (DeviceTypeId device in deviceNetworkState[world].Keys)
                    {
                        OnDeviceNetworkStateChanged(world, device, deviceNetworkState[world][device]);
                    }
                }

                foreach (byte world in worldState.Keys)
                {
                    OnWorldStatusUpdated(world, worldState[world]);
                }
            }
            finally
            {
                Monitor.Exit(_deviceServiceEventLock);
            }

            // The snapshots are local, so clearing them only drops the references early.
            deviceStatus.Clear();
            deviceNetworkState.Clear();
            worldState.Clear();
        }

        /// <summary>
        /// Moves the service to the offline state matching whether a config exists, clears all
        /// device knowledge and stops the timer, all under the state lock.
        /// </summary>
        private static void OnNetworkServiceTakenOffline(object sender, EventArgs e)
        {
            lock (_deviceServiceLock)
            {
                // Offline states are left as they are, so a repeated offline event only repeats
                // the reset.
                switch (_deviceServiceState)
                {
                    case DeviceServiceState.OnlineCheckingConfig:
                    case DeviceServiceState.OnlineConfigsMatch:
                        ChangeDeviceServiceState(DeviceServiceState.OfflineWithConfig);
                        break;

                    case DeviceServiceState.OnlineWithoutConfig:
                        ChangeDeviceServiceState(DeviceServiceState.OfflineWithoutConfig);
                        break;

                    default:
                        break;
                }

                // ID-switchless devices are dropped entirely, not just reset. They are keyed only
                // by MAC address and are rebuilt from fresh replies.
                ForgetAboutAllIDSwitchlessDevices();

                // Configured and unconfigured entries are kept but return to the never-heard-from
                // state, so no stale device looks online while the network is down.
                ResetAllWorldsAndDeviceStatus();

                // Stop the Device Service Timer
                _deviceServiceTimer.Stop();
            }
        }

        /// <summary>
        /// Mirror of the offline handler: switch to the matching online state, clear stale
        /// knowledge, run one discovery pass, then start the timer.
        /// </summary>
        private static void OnNetworkServiceTakenOnline(object sender, EventArgs e)
        {
            lock (_deviceServiceLock)
            {
                // Online states are left as they are, so a repeated online event only repeats the
                // reset and discovery.
                switch (_deviceServiceState)
                {
                    case DeviceServiceState.OfflineWithoutConfig:
                        ChangeDeviceServiceState(DeviceServiceState.OnlineWithoutConfig);
                        break;

                    case DeviceServiceState.OfflineWithConfig:
                        ChangeDeviceServiceState(DeviceServiceState.OnlineCheckingConfig);
                        break;

                    default:
                        break;
                }

                // Clear all stale status before the first check. Otherwise devices from before
                // going offline would look current.
                ForgetAboutAllIDSwitchlessDevices();

                // The reset also returns each world's LastDiscoverAllDevices to its minimum, so
                // the CheckDeviceStatus call below finds every known world due. That call runs
                // while this method still holds _deviceServiceLock, so on this path its broadcasts
                // and any events it raises happen inside that lock.
                ResetAllWorldsAndDeviceStatus();

                // Discovery runs once immediately, before the timer starts, so devices already on
                // the network are found without waiting a whole timer period.
                CheckDeviceStatus();

                // Start Timer after check to discover all devices already present on the network (these should be RSP)
                _deviceServiceTimer.Start();
            }
        }

        #endregion

        // - Raising of the service's events
        #region // Event raisers

        private static void OnDeviceStatusUpdated(byte world, DeviceStatus deviceStatus)
        {
            // Builds the event arguments at raise time from the live status, so IsOnline is
            // computed now, and holds the event lock while listeners run.
            lock (_deviceServiceEventLock)
            {
                // With no listeners, no event arguments are built.
                if (DeviceStatusUpdated != null)
                {
                    DeviceStatusUpdated(new DeviceStatusEventArgs(world, deviceStatus.Device, deviceStatus.ConfigId, deviceStatus.FirmwareVersion,
                                                                  deviceStatus.IsOnline, deviceStatus.ConfigMatchesLocallyCompiled, deviceStatus.OpMode));
                }
            }
        }

        private static void OnDeviceNetworkStateChanged(byte world, DeviceTypeId device, bool isOnline)
        {
            lock (_deviceServiceEventLock)
            {
                if (DeviceNetworkStateChanged != null)
                {
                    DeviceNetworkStateChanged(world, device, isOnline);
                }
            }
        }

        private static void OnWorldStatusUpdated(byte world, WorldConfigState worldState)
        {
            lock (_deviceServiceEventLock)
            {
                if (WorldStatusUpdated != null)
                {
                    // Listeners receive only a bool: true when the world matches the compiled
                    // config.
                    WorldStatusUpdated(world, worldState == WorldConfigState.OnlineConfigsMatch);
                }
            }
        }

        private static void OnIdSwitchLessDeviceNetworkStateChanged(byte world, DeviceType deviceType, byte[] macAddress, bool isOnline)
        {
            // Same event-lock pattern as the other raisers.
            lock (_deviceServiceEventLock)
            {
                if (IdSwitchLessDeviceNetworkStateChanged != null)
                {
                    IdSwitchLessDeviceNetworkStateChanged(world, deviceType, macAddress, isOnline);
                }
            }
        }

        private static void OnIdSwitchLessDeviceStatusUpdated(byte world, IdSwitchLessDeviceStatus idSwitchLessDeviceStatus)
        {
            lock (_deviceServiceEventLock)
            {
                if (IdSwitchLessDeviceStatusUpdated != null)
                {
                    // IsOnline is computed at raise time from the record's timestamps.
                    IdSwitchLessDeviceStatusUpdated(new Device.IdSwitchLessDeviceStatusEventArgs(world, idSwitchLessDeviceStatus.DeviceType, idSwitchLessDeviceStatus.FirmwareVersion,
                                                                                                 idSwitchLessDeviceStatus.IsOnline, idSwitchLessDeviceStatus.OpMode, idSwitchLessDeviceStatus.DeviceMACAddress));
                }
            }
        }

        #endregion

        // - Timer events
        #region // Timer events

        private static void OnDeviceServiceTimerElapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Use a different lock here so that config2 changes do not block the timer events.
            if (Monitor.TryEnter(_deviceServiceTimerLock))
            {
                // TryEnter skips a tick while another is still running instead of queuing it; the
                // skipped tick is lost and the next one runs normally.
                try
                {
                    // CheckDeviceStatus takes _deviceServiceLock itself for its state changes.
                    CheckDeviceStatus();
                }
                finally
                {
                    Monitor.Exit(_deviceServiceTimerLock);
                }
            }
        }
        #endregion

        #region // Events to update config2 state machine and pages.

        /// <summary>
        /// Reacts to config-server state. A finished compile rechecks every device and reports each
        /// world; a config change that needs a new compile only drops a matching service back to
        /// checking.
        /// </summary>
        public static void OnConfigServiceStateChanged(object sender, EventArgs e)
        {
            // A new compile invalidates every world's match state, so every device is re-checked
            // against the new config version.
            if (ConfigServerService.State == ConfigState.Compiled)
            {
                List<WorldDeviceStatus> worldsToReport;

                lock (_deviceServiceLock)
                {
                    switch (_deviceServiceState)
                    {
                        // OfflineWithConfig and OnlineCheckingConfig are left as they are.
                        case DeviceServiceState.OfflineWithoutConfig:
                            ChangeDeviceServiceState(DeviceServiceState.OfflineWithConfig);
                            break;

                        // After a compile the match must be proven again by the timer's universe
                        // check.
                        case DeviceServiceState.OnlineConfigsMatch:
                        case DeviceServiceState.OnlineWithoutConfig:
                            ChangeDeviceServiceState(DeviceServiceState.OnlineCheckingConfig);
                            break;
                    }

                    // Worlds return to CheckingConfigs and LastDiscoverAllDevices goes back to its
                    // minimum value, which forces a broadcast on the next tick.
                    ResetAllWorldsStatus();

                    foreach (byte world in _worlds.Keys)
                    {
                        // The keys are copied to a list first because the check touches the same
                        // dictionaries.
                        List<DeviceTypeId> allDevices = new List<DeviceTypeId>();
                        allDevices.AddRange(_worlds[world].Devices.Keys);
                        allDevices.AddRange(_worlds[world].DevicesNotInConfiguration.Keys);

                        foreach (DeviceTypeId device in allDevices)
                        {
                            // Runs inside the outer lock; CheckConfigValidityForDevice locks
                            // again, which the same thread may do. Only configured devices have
                            // their match flag changed.
                            CheckConfigValidityForDevice(world, device);
                        }
                    }

                    // Every world is reported, and since ResetAllWorldsStatus just ran, each
                    // reports CheckingConfigs, which listeners receive as false.
                    worldsToReport = new List<WorldDeviceStatus>(_worlds.Values);
                }

                // Worlds are copied under the lock and reported outside it.
                foreach (WorldDeviceStatus world in worldsToReport)
                {
                    OnWorldStatusUpdated(world.World, world.State);
                }
            }
            else if (ConfigServerService.State == ConfigState.NeedsCompileForConfigChange)
            {
                // No event is raised on this path; listeners learn the new state from later
                // checks.
                lock (_deviceServiceLock)
                {
                    // States other than OnlineConfigsMatch and OnlineCheckingConfig are left
                    // unchanged.
                    switch (_deviceServiceState)
                    {
                        case DeviceServiceState.OnlineConfigsMatch:
                            ChangeDeviceServiceState(DeviceServiceState.OnlineCheckingConfig);
                            break;

                        // Already checking, so there is nothing more to do.
                        case DeviceServiceState.OnlineCheckingConfig:
                            return;
                    }
                }
            }
        }

        #endregion

        // - Private device management functions
        #region // Private device management functions

        private static WorldDeviceStatus GetWorldDeviceStatus(byte world)
        {
            // Asking about an unknown world creates an empty entry for it. Every lookup, even a
            // read-only query, can add a world.
            WorldDeviceStatus worldDeviceStatus = null;

            // Every caller here holds _deviceServiceLock, since the check and the add below are
            // not atomic on their own.
            if (_worlds.ContainsKey(world))
            {
                worldDeviceStatus = _worlds[world];
            }
            else
            {
                worldDeviceStatus = new WorldDeviceStatus(world);
                _worlds.Add(world, worldDeviceStatus);
            }

            return worldDeviceStatus;
        }

        /// <summary>
        /// Logs the old and new state, then switches; locking again is harmless because every
        /// caller shown already holds the lock.
        /// </summary>
        private static void ChangeDeviceServiceState(DeviceServiceState newState)
        {
            lock (_deviceServiceLock)
            {
                NetworkServiceConsole.LogToConsole(typeof(DeviceService), "DS: Device Service: " + _deviceServiceState.ToString() + " -> " + newState.ToString());
                _deviceServiceState = newState;
            }
        }

        /// <summary>
        /// Used after a compile: devices keep what they reported, and only the worlds return to
        /// CheckingConfigs and become due for broadcast.
        /// </summary>
        private static void ResetAllWorldsStatus()
        {
            lock (_deviceServiceLock)
            {
                foreach (WorldDeviceStatus worldStatus in _worlds.Values)
                {
                    worldStatus.Reset();
                }
            }
        }

        /// <summary>
        /// Full reset used on network transitions and by RediscoverUniverse: worlds return to
        /// CheckingConfigs and become due for broadcast, and every device returns to never heard
        /// from. Entries are kept, so configured devices remain candidates for single discovery.
        /// </summary>
        private static void ResetAllWorldsAndDeviceStatus()
        {
            lock (_deviceServiceLock)
            {
                foreach (WorldDeviceStatus world in _worlds.Values)
                {
                    world.Reset();

                    foreach (DeviceStatus device in world.Devices.Values)
                    {
                        device.Reset(true);
                    }

                    foreach (DeviceStatus device in world.DevicesNotInConfiguration.Values)
                    {
                        device.Reset(true);
                    }

                    // In the network handlers the ID-switchless dictionaries were just cleared, so
                    // this loop matters only for RediscoverUniverse, which keeps those entries.
                    foreach (IdSwitchLessDeviceStatus device in world.IdSwitchLessDevices.Values)
                    {
                        device.Reset(true);
                    }
                }
            }
        }

        /// <summary>
        /// Drops MAC-keyed entries entirely; the ELD lists stay empty until new replies arrive.
        /// </summary>
        private static void ForgetAboutAllIDSwitchlessDevices()
        {
            lock (_deviceServiceLock)
            {
                foreach (WorldDeviceStatus worldStatus in _worlds.Values)
                {
                    worldStatus.IdSwitchLessDevices.Clear();
                }
            }
        }

        // Add Devices, and get information about them from the network and check their configurations.
        public static void AddDevices(byte world, List<DeviceTypeId> devices)
        {
            // Adds every listed device under one lock; devices already configured are skipped.
            lock (_deviceServiceLock)
            {
                WorldDeviceStatus worldStatus = GetWorldDeviceStatus(world);

                // For now, just add the device to the device service without any configuration
                foreach (DeviceTypeId device in devices)
                {
                    // A device discovered before it was configured keeps its status object when
                    // moved, so its discovery data is not lost.
                    if (worldStatus.DevicesNotInConfiguration.ContainsKey(device))
                    {
                        // Add would throw if the device were already in Devices; the move relies
                        // on a key sitting in only one of the two dictionaries.
                        worldStatus.Devices.Add(device, worldStatus.DevicesNotInConfiguration[device]);
                        worldStatus.DevicesNotInConfiguration.Remove(device);
                    }
                    else if (!worldStatus.Devices.ContainsKey(device))
                    {
                        // A fresh record has null config and firmware, so
                        // FindDeviceThatNeedsDiscovering will query it on a later timer tick.
                        worldStatus.Devices.Add(device, new DeviceStatus(world, device));
                    }
                }

                // We don't initiate discovery here because this might be a part of a large load/compile operation
                // so we wait for the system to stabilize before doing so.

            }
        }

        /// <summary>
        /// Single-device form of AddDevices with the same move-or-create rule; for a device already
        /// configured it only logs.
        /// </summary>
        public static void AddDevice(byte world, DeviceTypeId device)
        {
            lock (_deviceServiceLock)
            {
                WorldDeviceStatus worldStatus = GetWorldDeviceStatus(world);

                if (worldStatus.DevicesNotInConfiguration.ContainsKey(device))
                {
                    worldStatus.Devices.Add(device, worldStatus.DevicesNotInConfiguration[device]);
                    worldStatus.DevicesNotInConfiguration.Remove(device);
                }
                else if (!worldStatus.Devices.ContainsKey(device))
                {
                    worldStatus.Devices.Add(device, new DeviceStatus(world, device));
                }

                NetworkServiceConsole.LogToConsole(typeof(DeviceService), "DS: Adding device to device service: " + world.ToString() + ": " + device.ToString());

            }
        }

        /// <summary>
        /// A device not in the configured list is ignored, so deleting twice is harmless.
        /// </summary>
        public static void DeviceDeleted(byte world, DeviceTypeId device)
        {
            lock (_deviceServiceLock)
            {
                WorldDeviceStatus worldStatus = GetWorldDeviceStatus(world);

                if (worldStatus.Devices.ContainsKey(device))
                {
                    // A deleted device is kept as not in configuration, so its last known state
                    // stays available if it is added back.
                    DeviceStatus deviceStatus = worldStatus.Devices[device];
                    worldStatus.Devices.Remove(device);
                    // The same object moves, so its last reply data stays readable through the
                    // accessors, which also search the unconfigured list.
                    worldStatus.DevicesNotInConfiguration.Add(device, deviceStatus);
                }
            }
        }

        /// <summary>
        /// Moves a device to a new ID: the entry under the old ID becomes unconfigured, the new ID
        /// is configured, then one status event reports the new ID's entry.
        /// </summary>
        public static void DeviceIdChanged(byte world, DeviceTypeId newDevice, byte oldId)
        {
            // The old key is rebuilt from the same device type with the previous ID.
            DeviceTypeId oldDevice = new DeviceTypeId(newDevice.DeviceType, oldId);
            DeviceStatus updatedDeviceStatus = null;

            lock (_deviceServiceLock)
            {
                // AddDevice does not move the old entry, so the new ID starts with a fresh status
                // unless it was already seen as unconfigured.
                DeviceDeleted(world, oldDevice);
                // If the new ID had already replied as unconfigured, its existing record moves
                // over with its data.
                AddDevice(world, newDevice);

                // The indexer throws if the entry is missing. AddDevice above guarantees that it
                // exists.
                updatedDeviceStatus = GetWorldDeviceStatus(world).Devices[newDevice];
            }

            // The check is always true after the indexer above; the event is raised even before
            // security is verified, unlike the discovery paths.
            if (updatedDeviceStatus != null)
            {
                OnDeviceStatusUpdated(world, updatedDeviceStatus);
            }
        }

        /// <summary>
        /// Only the configured list is checked; a device that has replied but is not configured
        /// returns false.
        /// </summary>
        public static bool IsDeviceInConfigurationListForWorld(byte world, DeviceTypeId device)
        {
            lock (_deviceServiceLock)
            {
                return GetWorldDeviceStatus(world).Devices.ContainsKey(device);
            }
        }

        /// <summary>
        /// Public form: resets the device, raises offline and status events, and starts
        /// rediscovery.
        /// </summary>
        public static void MarkDeviceAsOffline(byte world, DeviceTypeId device)
        {
            MarkDeviceAsOffline(world, device, true);
        }

        /// <summary>
        /// Forgets everything known about one device, tells listeners when asked, and at once
        /// queries it again through the service that handles its type.
        /// </summary>
        private static void MarkDeviceAsOffline(byte world, DeviceTypeId device, bool fireStateChangedEvents)
        {
            bool wasOnline = false;
            DeviceStatus deviceStatus = null;

            lock (_deviceServiceLock)
            {
                WorldDeviceStatus worldStatus = GetWorldDeviceStatus(world);

                if (worldStatus.Devices.ContainsKey(device))
                {
                    deviceStatus = worldStatus.Devices[device];
                }
                else if (worldStatus.DevicesNotInConfiguration.ContainsKey(device))
                {
                    deviceStatus = worldStatus.DevicesNotInConfiguration[device];
                }

                // Read IsOnline before Reset(true) puts the timestamps back to the epoch, which
                // would make it false.
                if ((deviceStatus != null) && deviceStatus.IsOnline)
                {
                    wasOnline = true;
                }

                // Reset(true) returns the device to never heard from, so
                // FindDeviceThatNeedsDiscovering can also pick it on a later tick if the immediate
                // query gets no reply.
                if (deviceStatus != null)
                {
                    deviceStatus.Reset(true);
                }
            }

            // A non-short-circuit & is used, but both operands are plain bools so the result is
            // the same.
            if (wasOnline & fireStateChangedEvents)
            {
                OnDeviceNetworkStateChanged(world, device, false);
            }

            if ((deviceStatus != null) & fireStateChangedEvents)
            {
                OnDeviceStatusUpdated(world, deviceStatus);
            }

            // After the reset, an immediate single-device discovery is started so the real state
            // is learned again. MS1 devices go through their own service.
            if (NetworkService.Online)
            {
                // The responsible service is told first that the device is offline, then asked to
                // discover it.
                if (device.DeviceType != DeviceType.MS1)
                {
                    DiscoveryService.MarkDeviceAsOffline(world, device);
                    DiscoveryService.DiscoverDevice(world, device);
                }
                else
                {
                    MessageServerService.MarkMS1AsOffline(world, device);
                    MessageServerService.DiscoverDevice(world, device);
                }
            }
        }

        /// <summary>
        /// Sends nothing itself: the reset makes every world due for broadcast on the next timer
        /// tick and makes every configured device a candidate for single discovery again.
        /// </summary>
        public static void RediscoverUniverse()
        {
            lock (_deviceServiceLock)
            {
                ResetAllWorldsAndDeviceStatus();

                // Rediscovery may find different configs, so a match already established must be
                // confirmed again.
                if (_deviceServiceState == DeviceServiceState.OnlineConfigsMatch)
                {
                    ChangeDeviceServiceState(DeviceServiceState.OnlineCheckingConfig);
                }
            }
        }

        /// <summary>
        /// This clears the MS1 and starts rediscovery without raising offline or status events.
        /// </summary>
        public static void RediscoverMS1(byte world, DeviceTypeId ms1)
        {
            // Events are suppressed only for the reset; a reply that later arrives through
            // MS1Discovered goes through UpdateDeviceStatus and raises the usual events.
            MarkDeviceAsOffline(world, ms1, false);
        }

        /// <summary>
        /// Renames a world in _worlds; the device records inside move with it unchanged.
        /// </summary>
        public static void WorldIdChanged(byte oldId, byte newId)
        {
            lock (_deviceServiceLock)
            {
                WorldDeviceStatus worldStatus = null;

                if (_worlds.ContainsKey(oldId))
                {
                    worldStatus = _worlds[oldId];
                    _worlds.Remove(oldId);
                }
                else
                {
                    // An unknown old ID starts an empty world under the new ID. If newId already
                    // exists, the indexer overwrites it.
                    worldStatus = new WorldDeviceStatus(newId);
                }

                // Keeps the object's own World in step with its new key.
                worldStatus.World = newId;
                _worlds[newId] = worldStatus;
            }
        }

        #endregion

        // - Access the state of the individual device and discovery state.
        #region // Device accessors

        public static ConfigId GetDeviceConfigId(byte world, DeviceTypeId device)
        {
            // Null when the device is unknown or has not reported a config since the last reset.
            ConfigId configId = null;

            lock (_deviceServiceLock)
            {
                WorldDeviceStatus worldStatus = GetWorldDeviceStatus(world);
                DeviceStatus deviceStatus = null;

                if (worldStatus.Devices.ContainsKey(device))
                {
                    deviceStatus = worldStatus.Devices[device];
                }
                else if (worldStatus.DevicesNotInConfiguration.ContainsKey(device))
                {
                    deviceStatus = worldStatus.DevicesNotInConfiguration[device];
                }

                if (deviceStatus != null)
                {
                    configId = deviceStatus.ConfigId;
                }
            }

            return configId;
        }

        /// <summary>
        /// Null when the device is unknown or has not reported firmware since the last reset.
        /// </summary>
        public static FirmwareVersion GetDeviceFirmwareVersion(byte world, DeviceTypeId device)
        {
            FirmwareVersion firmwareVersion = null;

            lock (_deviceServiceLock)
            {
                WorldDeviceStatus worldStatus = GetWorldDeviceStatus(world);
                DeviceStatus deviceStatus = null;

                if (worldStatus.Devices.ContainsKey(device))
                {
                    deviceStatus = worldStatus.Devices[device];
                }
                else if (worldStatus.DevicesNotInConfiguration.ContainsKey(device))
                {
                    deviceStatus = worldStatus.DevicesNotInConfiguration[device];
                }

                if (deviceStatus != null)
                {
                    firmwareVersion = deviceStatus.FirmwareVersion;
                }
            }

            return firmwareVersion;
        }

        /// <summary>
        /// MAC-keyed overload for ID-switchless devices; the MAC is converted to text the same way
        /// as when the entry was stored.
        /// </summary>
        public static FirmwareVersion GetDeviceFirmwareVersion(byte world, byte[] macAddress)
        {
            FirmwareVersion firmwareVersion = null;

            lock (_deviceServiceLock)
            {
                WorldDeviceStatus worldStatus = GetWorldDeviceStatus(world);
                String macAsString = NetworkInterface.MACAddress.ToString(macAddress);

                if (worldStatus.IdSwitchLessDevices.ContainsKey(macAsString))
                {
                    IdSwitchLessDeviceStatus deviceStatus = worldStatus.IdSwitchLessDevices[macAsString];

                    if (deviceStatus != null)
                    {
                        firmwareVersion = deviceStatus.FirmwareVersion;
                    }
                }
            }

            return firmwareVersion;
        }

        /// <summary>
        /// Reads the device's own Configured bit; false for unknown devices and for devices reset
        /// since their last reply.
        /// </summary>
        public static bool DoesDeviceThinkConfigIsValid(byte world, DeviceTypeId device)
        {
            bool thinksConfigIsValid = false;

            lock (_deviceServiceLock)
            {
                WorldDeviceStatus worldStatus = GetWorldDeviceStatus(world);
                DeviceStatus deviceStatus = null;

                if (worldStatus.Devices.ContainsKey(device))
                {
                    deviceStatus = worldStatus.Devices[device];
                }
                else if (worldStatus.DevicesNotInConfiguration.ContainsKey(device))
                {
                    deviceStatus = worldStatus.DevicesNotInConfiguration[device];
                }

                if (deviceStatus != null)
                {
                    thinksConfigIsValid = deviceStatus.DeviceThinksConfigIsValid;
                }
            }

            return thinksConfigIsValid;
        }

        // Used to update device selection in the TCP page
        public static bool DoesDevicesLiveControlDifferFromConfig(byte world, DeviceTypeId device)
        {
            // Reads the LiveControlDirty bit of the last reported op mode; false when the device
            // is unknown.
            bool liveControlDiffersFromConfig = false;

            lock (_deviceServiceLock)
            {
                WorldDeviceStatus worldStatus = GetWorldDeviceStatus(world);
                DeviceStatus deviceStatus = null;

                if (worldStatus.Devices.ContainsKey(device))
                {
                    deviceStatus = worldStatus.Devices[device];
                }
                else if (worldStatus.DevicesNotInConfiguration.ContainsKey(device))
                {
                    deviceStatus = worldStatus.DevicesNotInConfiguration[device];
                }

                if (deviceStatus != null)
                {
                    liveControlDiffersFromConfig = deviceStatus.LiveControlDiffersFromConfig;
                }
            }

            return liveControlDiffersFromConfig;
        }

        public static bool IsDeviceDisabled(byte world, DeviceTypeId device)
        {
            // Reads the Disabled bit; an unknown device reads as not disabled.
            bool deviceDisabled = false;

            lock (_deviceServiceLock)
            {
                WorldDeviceStatus worldStatus = GetWorldDeviceStatus(world);
                DeviceStatus deviceStatus = null;

                if (worldStatus.Devices.ContainsKey(device))
                {
                    deviceStatus = worldStatus.Devices[device];
                }
                else if (worldStatus.DevicesNotInConfiguration.ContainsKey(device))
                {
                    deviceStatus = worldStatus.DevicesNotInConfiguration[device];
                }

                if (deviceStatus != null)
                {
                    deviceDisabled = deviceStatus.DeviceIsDisabled;
                }
            }

            return deviceDisabled;
        }

        public static bool IsDeviceFirmwareUpdating(byte world, DeviceTypeId device)
        {
            // Reads the CodeUpdating bit of the last reply; false for unknown or reset devices.
            bool isUpdatingFirmware = false;

            lock (_deviceServiceLock)
            {
                WorldDeviceStatus worldStatus = GetWorldDeviceStatus(world);
                DeviceStatus deviceStatus = null;

                if (worldStatus.Devices.ContainsKey(device))
                {
                    deviceStatus = worldStatus.Devices[device];
                }
                else if (worldStatus.DevicesNotInConfiguration.ContainsKey(device))
                {
                    deviceStatus = worldStatus.DevicesNotInConfiguration[device];
                }

                if (deviceStatus != null)
                {
                    isUpdatingFirmware = deviceStatus.DeviceIsUpdatingFirmware;
                }
            }

            return isUpdatingFirmware;
        }

        public static bool IsDeviceWaitingForFirmwareUpdate(byte world, DeviceTypeId device)
        {
            // Reads the MCF5213HasNewFlash bit of the last reply.
            bool isWaitingForFirmware = false;

            lock (_deviceServiceLock)
            {
                WorldDeviceStatus worldStatus = GetWorldDeviceStatus(world);
                DeviceStatus deviceStatus = null;

                if (worldStatus.Devices.ContainsKey(device))
                {
                    deviceStatus = worldStatus.Devices[device];
                }
                else if (worldStatus.DevicesNotInConfiguration.ContainsKey(device))
                {
                    deviceStatus = worldStatus.DevicesNotInConfiguration[device];
                }

                if (deviceStatus != null)
                {
                    isWaitingForFirmware = deviceStatus.DeviceIsWaitingForFirmwareToBeUpdated;
                }
            }

            return isWaitingForFirmware;
        }

        public static bool IsDeviceConfiguring(byte world, DeviceTypeId device)
        {
            // Reads the Configuring bit of the last reply.
            bool isConfiguring = false;

            lock (_deviceServiceLock)
            {
                WorldDeviceStatus worldStatus = GetWorldDeviceStatus(world);
                DeviceStatus deviceStatus = null;

                if (worldStatus.Devices.ContainsKey(device))
                {
                    deviceStatus = worldStatus.Devices[device];
                }
                else if (worldStatus.DevicesNotInConfiguration.ContainsKey(device))
                {
                    deviceStatus = worldStatus.DevicesNotInConfiguration[device];
                }

                if (deviceStatus != null)
                {
                    isConfiguring = deviceStatus.DeviceIsConfiguring;
                }
            }

            return isConfiguring;
        }

        public static bool IsChassisActive(byte world, DeviceTypeId device)
        {
            // Reads the ChassisIsActive bit of the last reply.
            bool chassisIsActive = false;

            lock (_deviceServiceLock)
            {
                WorldDeviceStatus worldStatus = GetWorldDeviceStatus(world);
                DeviceStatus deviceStatus = null;

                if (worldStatus.Devices.ContainsKey(device))
                {
                    deviceStatus = worldStatus.Devices[device];
                }
                else if (worldStatus.DevicesNotInConfiguration.ContainsKey(device))
                {
                    deviceStatus = worldStatus.DevicesNotInConfiguration[device];
                }

                if (deviceStatus != null)
                {
                    chassisIsActive = deviceStatus.ChassisIsActive;
                }
            }

            return chassisIsActive;
        }

        public static bool IsDeviceAnEmergencyDevice(byte world, DeviceTypeId device)
        {
            // Reads the EmergencyDevice bit of the last reply.
            bool isAnEmergencyDevice = false;

            lock (_deviceServiceLock)
            {
                WorldDeviceStatus worldStatus = GetWorldDeviceStatus(world);
                DeviceStatus deviceStatus = null;

                if (worldStatus.Devices.ContainsKey(device))
                {
                    deviceStatus = worldStatus.Devices[device];
                }
                else if (worldStatus.DevicesNotInConfiguration.ContainsKey(device))
                {
                    deviceStatus = worldStatus.DevicesNotInConfiguration[device];
                }

                if (deviceStatus != null)
                {
                    isAnEmergencyDevice = deviceStatus.IsEmergencyDevice;
                }
            }

            return isAnEmergencyDevice;
        }

        public static bool IsTTS2Device(byte world, DeviceTypeId device)
        {
            // Reads the IsTTS2Device bit; IsDeviceTTS2 below gives the same result for the same
            // device.
            bool isTTS2Device = false;

            lock (_deviceServiceLock)
            {
                WorldDeviceStatus worldStatus = GetWorldDeviceStatus(world);
                DeviceStatus deviceStatus = null;

                if (worldStatus.Devices.ContainsKey(device))
                {
                    deviceStatus = worldStatus.Devices[device];
                }
                else if (worldStatus.DevicesNotInConfiguration.ContainsKey(device))
                {
                    deviceStatus = worldStatus.DevicesNotInConfiguration[device];
                }

                if (deviceStatus != null)
                {
                    isTTS2Device = deviceStatus.IsTTS2;
                }
            }

            return isTTS2Device;
        }

        public static bool IsDeviceAnEVariant(byte world, DeviceTypeId device)
        {
            // Reads the IsAnEVariant bit of the last reply.
            bool isAnEVariant = false;

            lock (_deviceServiceLock)
            {
                WorldDeviceStatus worldStatus = GetWorldDeviceStatus(world);
                DeviceStatus deviceStatus = null;

                if (worldStatus.Devices.ContainsKey(device))
                {
                    deviceStatus = worldStatus.Devices[device];
                }
                else if (worldStatus.DevicesNotInConfiguration.ContainsKey(device))
                {
                    deviceStatus = worldStatus.DevicesNotInConfiguration[device];
                }

                if (deviceStatus != null)
                {
                    isAnEVariant = deviceStatus.IsAnEVariant;
                }
            }

            return isAnEVariant;
        }

        public static bool IsDeviceNewHardware(byte world, DeviceTypeId device)
        {
            // Reads the IsNewHardware bit of the last reply.
            bool isNewHardware = false;

            lock (_deviceServiceLock)
            {
                WorldDeviceStatus worldStatus = GetWorldDeviceStatus(world);
                DeviceStatus deviceStatus = null;

                if (worldStatus.Devices.ContainsKey(device))
                {
                    deviceStatus = worldStatus.Devices[device];
                }
                else if (worldStatus.DevicesNotInConfiguration.ContainsKey(device))
                {
                    deviceStatus = worldStatus.DevicesNotInConfiguration[device];
                }

                if (deviceStatus != null)
                {
                    isNewHardware = deviceStatus.IsNewHardware;
                }
            }

            return isNewHardware;
        }


        public static bool IsDeviceTTS2(byte world, DeviceTypeId device)
        {
            // Same lookup and bit as IsTTS2Device.
            bool isTTS2 = false;

            lock (_deviceServiceLock)
            {
                WorldDeviceStatus worldStatus = GetWorldDeviceStatus(world);
                DeviceStatus deviceStatus = null;

                if (worldStatus.Devices.ContainsKey(device))
                {
                    deviceStatus = worldStatus.Devices[device];
                }
                else if (worldStatus.DevicesNotInConfiguration.ContainsKey(device))
                {
                    deviceStatus = worldStatus.DevicesNotInConfiguration[device];
                }

                if (deviceStatus != null)
                {
                    isTTS2 = deviceStatus.IsTTS2;
                }
            }

            return isTTS2;
        }

        /// <summary>
        /// Online is judged by IsOnline at the moment of the call; unknown devices count as
        /// offline.
        /// </summary>
        public static bool IsDeviceOnline(byte world, DeviceTypeId device)
        {
            bool isOnline = false;

            lock (_deviceServiceLock)
            {
                WorldDeviceStatus worldStatus = GetWorldDeviceStatus(world);
                DeviceStatus deviceStatus = null;

                if (worldStatus.Devices.ContainsKey(device))
                {
                    deviceStatus = worldStatus.Devices[device];
                }
                else if (worldStatus.DevicesNotInConfiguration.ContainsKey(device))
                {
                    deviceStatus = worldStatus.DevicesNotInConfiguration[device];
                }

                if (deviceStatus != null)
                {
                    isOnline = deviceStatus.IsOnline;
                }
            }

            return isOnline;
        }

        public static bool WasDeviceConfiguredWithAReleaseVersionOfTheGUI(byte world, DeviceTypeId device)
        {
            // Reads the release flag stored in the device's ConfigId; false when there is no
            // ConfigId.
            bool releaseConfigViewed = false;

            lock (_deviceServiceLock)
            {
                WorldDeviceStatus worldStatus = GetWorldDeviceStatus(world);
                DeviceStatus deviceStatus = null;

                if (worldStatus.Devices.ContainsKey(device))
                {
                    deviceStatus = worldStatus.Devices[device];
                }
                else if (worldStatus.DevicesNotInConfiguration.ContainsKey(device))
                {
                    deviceStatus = worldStatus.DevicesNotInConfiguration[device];
                }

                if ((deviceStatus != null) && (deviceStatus.ConfigId != null))
                {
                    releaseConfigViewed = deviceStatus.ConfigId.WasCreatedWithAReleaseVersion;
                }
            }

            return releaseConfigViewed;
        }

        public static uint GetGUIBuildNumberUsedToConfigureTheDevice(byte world, DeviceTypeId device)
        {
            // Zero when the device or its ConfigId is unknown.
            uint devConfigBuildNumber = 0;

            lock (_deviceServiceLock)
            {
                WorldDeviceStatus worldStatus = GetWorldDeviceStatus(world);
                DeviceStatus deviceStatus = null;

                if (worldStatus.Devices.ContainsKey(device))
                {
                    deviceStatus = worldStatus.Devices[device];
                }
                else if (worldStatus.DevicesNotInConfiguration.ContainsKey(device))
                {
                    deviceStatus = worldStatus.DevicesNotInConfiguration[device];
                }

                if ((deviceStatus != null) && (deviceStatus.ConfigId != null))
                {
                    devConfigBuildNumber = deviceStatus.ConfigId.GUIBuildNumber;
                }
            }

            return devConfigBuildNumber;
        }

        /// <summary>
        /// Tests SupportsFtps in the last known op mode; for an MS1 reply through
        /// MessageServerService that bit comes from its ftpsSupported flag.
        /// </summary>
        public static bool SupportsSsl(byte world, DeviceTypeId device)
        {
            return OperatingMode.IsOperatingModeBitSet(GetDevicesLastKnownOpMode(world, device), OperatingModes.SupportsFtps);
        }


        public static OperatingModes GetDevicesLastKnownOpMode(byte world, DeviceTypeId device)
        {
            // Zero, meaning no flags, when the device is unknown.
            OperatingModes opMode = (OperatingModes)0;

            lock (_deviceServiceLock)
            {
                WorldDeviceStatus worldStatus = GetWorldDeviceStatus(world);
                DeviceStatus deviceStatus = null;

                if (worldStatus.Devices.ContainsKey(device))
                {
                    deviceStatus = worldStatus.Devices[device];
                }
                else if (worldStatus.DevicesNotInConfiguration.ContainsKey(device))
                {
                    deviceStatus = worldStatus.DevicesNotInConfiguration[device];
                }

                if (deviceStatus != null)
                {
                    opMode = deviceStatus.OpMode;
                }
            }

            return opMode;
        }

        public static OperatingModes GetDevicesLastKnownOpMode(byte world, byte[] macAddress)
        {
            // MAC-keyed overload; zero when the MAC is not tracked.
            OperatingModes opMode = (OperatingModes)0;

            lock (_deviceServiceLock)
            {
                WorldDeviceStatus worldStatus = GetWorldDeviceStatus(world);
                String macAsString = NetworkInterface.MACAddress.ToString(macAddress);

                if (worldStatus.IdSwitchLessDevices.ContainsKey(macAsString))
                {
                    IdSwitchLessDeviceStatus deviceStatus = worldStatus.IdSwitchLessDevices[macAsString];

                    if (deviceStatus != null)
                    {
                        opMode = deviceStatus.OpMode;
                    }
                }
            }

            return opMode;
        }

        public static bool DoesDevicesConfigMatchLocalConfig(byte world, DeviceTypeId device)
        {
            // Returns the flag set by the last config check, not a fresh comparison.
            bool configMatchesLocallyCompiled = false;

            lock (_deviceServiceLock)
            {
                WorldDeviceStatus worldStatus = GetWorldDeviceStatus(world);
                DeviceStatus deviceStatus = null;

                if (worldStatus.Devices.ContainsKey(device))
                {
                    deviceStatus = worldStatus.Devices[device];
                }
                else if (worldStatus.DevicesNotInConfiguration.ContainsKey(device))
                {
                    deviceStatus = worldStatus.DevicesNotInConfiguration[device];
                }

                if (deviceStatus != null)
                {
                    configMatchesLocallyCompiled = deviceStatus.ConfigMatchesLocallyCompiled;
                }
            }

            return configMatchesLocallyCompiled;
        }
        #endregion

        // - Determine whether the system is online + configured (exchange data with devices)
        #region // State of the device service

        private static bool CheckConfigValidityForDevice(byte world, DeviceTypeId device)
        {
            // The version is read before the lock, so a compile that finishes in between is picked
            // up on the next check.
            ConfigId config = ConfigServerService.CurrentConfigVersion;

            // Updates one device's ConfigMatchesLocallyCompiled flag against the current compiled
            // version and raises no event itself.
            lock (_deviceServiceLock)
            {
                WorldDeviceStatus worldStatus = GetWorldDeviceStatus(world);

                // Unconfigured devices are never marked as matching.
                if (worldStatus.Devices.ContainsKey(device))
                {
                    // Example: a reply whose ConfigId equals the current version, with the full
                    // config present, sets the flag; if either test fails, the flag is cleared.
                    DeviceStatus devStatus = worldStatus.Devices[device];

                    // This uses Equals, while the universe check uses IsEqualTo. It also requires
                    // the full compiled config for the device to be present locally.
                    if ((devStatus.ConfigId != null) && (devStatus.ConfigId.Equals(config)) && (ConfigServerService.IsCompleteConfigPresentForDevice(devStatus.World, devStatus.Device)))
                    {
                        devStatus.ConfigMatchesLocallyCompiled = true;

                        return true;
                    }
                    else
                    {
                        devStatus.ConfigMatchesLocallyCompiled = false;
                    }
                }
            }

            // Every path returns true. Callers can rely only on the side effect on
            // ConfigMatchesLocallyCompiled.
            return true;
        }

        /// <summary>
        /// Walks every world not yet matching and decides, per world, whether all configured
        /// devices report a valid config equal to the current version with the full config present.
        /// Returns true only if every checked world passed and at least one world exists; worlds
        /// already matching do not count against it.
        /// </summary>
        private static bool CheckConfigValidityForUniverse()
        {
            // Starts true and is cleared by any failing world, so a pass in which every world was
            // already matching returns true.
            bool config_valid = true;
            // Read once before the lock, so every device in this pass is compared with the same
            // version.
            ConfigId config = ConfigServerService.CurrentConfigVersion;

            // Only devices and worlds whose state changes are collected, so their events can go
            // out after the lock is released.
            List<DeviceStatus> updatedDeviceStatus = new List<DeviceStatus>();
            List<WorldDeviceStatus> updatedWorldStatus = new List<WorldDeviceStatus>();

            lock (_deviceServiceLock)
            {
                foreach (WorldDeviceStatus world in _worlds.Values)
                {
                    // A world already matching is not re-checked. Only a reset, a compile or a
                    // rediscovery puts it back to CheckingConfigs.
                    if (world.State != WorldConfigState.OnlineConfigsMatch)
                    {
                        bool world_valid = true;
                        // A world with no configured devices passes at once. Example: a world
                        // holding only unconfigured devices is marked OnlineConfigsMatch on its
                        // first check.
                        foreach (DeviceStatus device in world.Devices.Values)
                        {
                            // Unlike CheckConfigValidityForDevice, this also needs the device's
                            // own Configured bit.
                            if ((device.ConfigId != null) && (device.DeviceThinksConfigIsValid) && (device.ConfigId.IsEqualTo(config) && ConfigServerService.IsCompleteConfigPresentForDevice(device.World, device.Device)))
                            {
                                // Recording before the flag is set means only devices going from
                                // not matching to matching are queued.
                                if (!device.ConfigMatchesLocallyCompiled)
                                {
                                    updatedDeviceStatus.Add(device);
                                }

                                device.ConfigMatchesLocallyCompiled = true;
                            }
                            else
                            {
                                if (device.ConfigMatchesLocallyCompiled)
                                {
                                    updatedDeviceStatus.Add(device);
                                }

                                device.ConfigMatchesLocallyCompiled = false;
                                config_valid = false;
                                world_valid = false;

                                // The first mismatch stops the scan of that world, and later
                                // devices keep their old flag. Each remaining world is still
                                // judged on its own devices in this pass.
                                break;        // No need to continue
                            }
                        }

                        if (world_valid)
                        {
                            // A world set here stays matching on later passes, since the outer
                            // test skips it.
                            world.State = WorldConfigState.OnlineConfigsMatch;
                            updatedWorldStatus.Add(world);
                        }
                    }
                }

                // With no worlds at all there is nothing to match, so the service does not report
                // OnlineConfigsMatch.
                if (_worlds.Count == 0)
                {
                    config_valid = false;
                }
            }

            // Events are raised after the lock is released. The lists hold only devices whose flag
            // actually flipped, so listeners are not flooded.
            foreach (DeviceStatus device in updatedDeviceStatus)
            {
                // Each event reports one device whose match flag changed in this pass.
                OnDeviceStatusUpdated(device.World, device);
            }

            foreach (WorldDeviceStatus world in updatedWorldStatus)
            {
                OnWorldStatusUpdated(world.World, world.State);
            }

            // CheckDeviceStatus moves the service to OnlineConfigsMatch when this is true.
            return config_valid;
        }

        #endregion

        // - Methods that require interaction with the state of all devices
        #region // Methods that require interaction with the state of all devices

        public static List<DeviceTypeId> GetListOfDevicesNotInConfigurationForWorldThatAreOnline(byte world)
        {
            // Online is judged per device at the time of the call; configured devices are not
            // included.
            List<DeviceTypeId> list = new List<DeviceTypeId>();

            lock (_deviceServiceLock)
            {
                WorldDeviceStatus status = GetWorldDeviceStatus(world);

                foreach (DeviceStatus device in status.DevicesNotInConfiguration.Values)
                {
                    if (device.IsOnline)
                    {
                        list.Add(device.Device);
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Lists every unconfigured device, online or not.
        /// </summary>
        public static List<DeviceTypeId> GetListOfDevicesNotInConfigurationForWorld(byte world)
        {
            List<DeviceTypeId> list = new List<DeviceTypeId>();

            lock (_deviceServiceLock)
            {
                WorldDeviceStatus status = GetWorldDeviceStatus(world);

                foreach (DeviceStatus device in status.DevicesNotInConfiguration.Values)
                {
                    list.Add(device.Device);
                }
            }

            return list;
        }

        /// <summary>
        /// True if any online device with a valid config, not disabled, is of a type
        /// TimesyncService reports as timesync capable.
        /// </summary>
        public static bool AreAnyTimesyncMasterCapableDevicesOnlineInWorld(byte world)
        {
            bool atLeastOneTimesyncMasterCapableDeviceIsOnline = false;

            lock (_deviceServiceLock)
            {
                WorldDeviceStatus worldStatus = GetWorldDeviceStatus(world);

                foreach (DeviceStatus status in worldStatus.Devices.Values)
                {
                    // Only configured devices with a valid config and not disabled count. The
                    // unconfigured list below is searched only if none is found here.
                    if (status.IsOnline && (status.ConfigId != null) && status.DeviceThinksConfigIsValid && !status.DeviceIsDisabled && TimesyncService.IsDeviceTypeTimesyncCapable(status.Device.DeviceType))
                    {
                        // Configured devices are logged only before security is verified; the
                        // unconfigured search below logs on every match.
                        if (!NetworkService.IsSecurityVerified)
                        {
                            NetworkServiceConsole.LogToConsole(typeof(DeviceService), "DS: Timesync capable device is online: " + status.Device.ToString());
                        }

                        atLeastOneTimesyncMasterCapableDeviceIsOnline = true;
                        break;
                    }
                }

                // If we still have not found a device, search for a device that is online but not in the config.
                if (!atLeastOneTimesyncMasterCapableDeviceIsOnline)
                {
                    foreach (DeviceStatus status in worldStatus.DevicesNotInConfiguration.Values)
                    {
                        if (status.IsOnline && (status.ConfigId != null) && status.DeviceThinksConfigIsValid && !status.DeviceIsDisabled && TimesyncService.IsDeviceTypeTimesyncCapable(status.Device.DeviceType))
                        {
                            NetworkServiceConsole.LogToConsole(typeof(DeviceService), "DS: Timesync capable device is online: " + status.Device.ToString());

                            atLeastOneTimesyncMasterCapableDeviceIsOnline = true;
                            break;
                        }
                    }
                }
            }

            return atLeastOneTimesyncMasterCapableDeviceIsOnline;
        }

        /// <summary>
        /// Defaults to online ELDs only.
        /// </summary>
        public static List<byte[]> GetListOfELDsFromWorld(byte world)
        {
            return GetListOfELDsFromWorld(world, true);
        }

        /// <summary>
        /// Collects the MAC arrays of ELD entries in one world; with onlineOnly false, offline ones
        /// are included too.
        /// </summary>
        public static List<byte[]> GetListOfELDsFromWorld(byte world, bool onlineOnly)
        {
            List<byte[]> eldsOnWorld = new List<byte[]>();

            lock (_deviceServiceLock)
            {
                WorldDeviceStatus worldStatus = GetWorldDeviceStatus(world);

                foreach (IdSwitchLessDeviceStatus deviceStatus in worldStatus.IdSwitchLessDevices.Values)
                {
                    if (deviceStatus.DeviceType == DeviceType.ELD)
                    {
                        if (!onlineOnly || deviceStatus.IsOnline)
                        {
                            eldsOnWorld.Add(deviceStatus.DeviceMACAddress);
                        }
                    }
                }
            }

            return eldsOnWorld;
        }

        /// <summary>
        /// Same filter as GetListOfELDsFromWorld over every world; each tracked world gets an
        /// entry, possibly with an empty list.
        /// </summary>
        internal static Dictionary<byte, List<byte[]>> GetAllsELDsInUniverse(bool onlineOnly)
        {
            Dictionary<byte, List<byte[]>> eldsOnAllWorlds = new Dictionary<byte, List<byte[]>>();

            lock (_deviceServiceLock)
            {
                foreach (byte world in _worlds.Keys)
                {
                    List<byte[]> eldsOnWorld = new List<byte[]>();

                    // The world is already in _worlds, so this lookup adds nothing while its keys
                    // are being enumerated.
                    WorldDeviceStatus worldStatus = GetWorldDeviceStatus(world);

                    foreach (IdSwitchLessDeviceStatus deviceStatus in worldStatus.IdSwitchLessDevices.Values)
                    {
                        if (deviceStatus.DeviceType == DeviceType.ELD)
                        {
                            if (!onlineOnly || deviceStatus.IsOnline)
                            {
                                eldsOnWorld.Add(deviceStatus.DeviceMACAddress);
                            }
                        }
                    }

                    eldsOnAllWorlds.Add(world, eldsOnWorld);
                }
            }

            return eldsOnAllWorlds;
        }

        /// <summary>
        /// True only for a single-world system with at most two configured devices, no configured
        /// MS1, and at most two counted devices sharing any one config version; every other case
        /// returns false.
        /// </summary>
        public static bool ThisIsASingleWorldConfirmedTimesyncMasterIncapableSystem()
        {
            // This is the threshold: more than 2 configured devices, or more than 2 devices
            // sharing one config version, rules the system out. Example: 3 devices with the same
            // ConfigId return false.
            int maxDevicesOnTimesyncusSystemMasterIncapableSystem = 2;

            lock (_deviceServiceLock)
            {
                // Only single-world systems qualify. Zero or several worlds return false.
                if (_worlds.Count == 1)
                {
                    foreach (WorldDeviceStatus worldStatus in _worlds.Values)
                    {
                        // Example: three configured devices return false here, before any config
                        // grouping.
                        if (worldStatus.Devices.Count > maxDevicesOnTimesyncusSystemMasterIncapableSystem)
                        {
                            return false;
                        }

                        // A dictionary lookup by ConfigId would depend on its hashing, so matching
                        // versions are found with IsEqualTo in the helper.
                        Dictionary<ConfigId, List<DeviceStatus>> configurationVersionsPresentInTheWord = new Dictionary<ConfigId, List<DeviceStatus>>();

                        foreach (DeviceStatus status in worldStatus.Devices.Values)
                        {
                            // Just for completeness, inculde the MS1 - though it is very unlikely that there would be one
                            // and 1, 2, or 3 devices on the system, given that T-Mic1(s) need ethernet to function properly.
                            if ((status.Device.DeviceType == DeviceType.MS1))
                            {
                                // A configured MS1 rules the system out; unconfigured devices are
                                // not tested for MS1.
                                return false;
                            }

                            AddDeviceStatusToConfigurationVersionsPresentInWorld(status, configurationVersionsPresentInTheWord);
                        }

                        // Unconfigured devices count toward the per-version totals. Example: two
                        // configured and one unconfigured device, all enabled with a valid config
                        // on the same version, give three and return false.
                        foreach (DeviceStatus status in worldStatus.DevicesNotInConfiguration.Values)
                        {
                            AddDeviceStatusToConfigurationVersionsPresentInWorld(status, configurationVersionsPresentInTheWord);
                        }

                        // For each configuration version, ensure there are not more than the threshold number of devices
                        // indicating this is a potential 'single world' system.
                        foreach (List<DeviceStatus> deviceList in configurationVersionsPresentInTheWord.Values)
                        {
                            if (deviceList.Count > maxDevicesOnTimesyncusSystemMasterIncapableSystem)
                            {
                                return false;
                            }
                        }

                        return true;        // We have iterated over all devices and determined me meet criteria.
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Files one device under an existing version that IsEqualTo accepts, or starts a new group
        /// keyed by its ConfigId.
        /// </summary>
        private static void AddDeviceStatusToConfigurationVersionsPresentInWorld(DeviceStatus deviceStatus, Dictionary<ConfigId, List<DeviceStatus>> configurationVersionsPresentInTheWord)
        {
            // Devices with an invalid config or that are disabled are not counted toward any
            // version.
            if (deviceStatus.DeviceThinksConfigIsValid && !deviceStatus.DeviceIsDisabled)
            {
                // Linear scan of the versions found so far; the first matching key wins.
                foreach (ConfigId configId in configurationVersionsPresentInTheWord.Keys)
                {
                    if (configId.IsEqualTo(deviceStatus.ConfigId))
                    {
                        configurationVersionsPresentInTheWord[configId].Add(deviceStatus);
                        return;
                    }
                }

                List<DeviceStatus> deviceStatuses = new List<DeviceStatus>();
                deviceStatuses.Add(deviceStatus);
                // The first device of a version supplies the key, so later devices on that version
                // are grouped under that object.
                configurationVersionsPresentInTheWord.Add(deviceStatus.ConfigId, deviceStatuses);
            }
        }
        #endregion

        // - Discovery of devices + convenience methods
        #region // Discovery of devices + convenience methods

        private static void CheckDeviceStatus()
        {
            // One timer pass: broadcast to worlds that are due, query configured devices still
            // missing data in the other worlds, and, while checking config, try to move the
            // service to OnlineConfigsMatch. Nothing happens while the network is offline.
            if (NetworkService.Online)
            {
                List<byte> worldsBeingDiscovered = new List<byte>();

                lock (_deviceServiceLock)
                {
                    foreach (WorldDeviceStatus world in _worlds.Values)
                    {
                        // A world is broadcast to at most once per broadcast timeout. A world
                        // reset to its minimum LastDiscoverAllDevices is always due.
                        if (DateTime.Now > world.LastDiscoverAllDevices.AddMilliseconds((double)NetworkSettingsProvider.Settings.BroadcastDiscoveryTimeoutInMilliseconds))
                        {
                            // The time is taken as the broadcast is scheduled, so the next
                            // broadcast to this world is due one timeout after this pass.
                            world.LastDiscoverAllDevices = DateTime.Now;
                            worldsBeingDiscovered.Add(world.World);
                        }
                    }
                }

                // Broadcasts are sent outside the state lock, so discovery replies on other
                // threads can update status meanwhile.
                foreach (byte world in worldsBeingDiscovered)
                {
                    Console.WriteLine("DS: Discovering all devices on World: " + world.ToString());
                    // Each world is broadcast to through both discovery services; replies come
                    // back through the attached handlers.
                    DiscoveryService.DiscoverAllDevices(world);
                    MessageServerService.DiscoverAllDevices(world);
                }

                lock (_deviceServiceLock)
                {
                    // No case matches in the offline states, so this block does nothing there.
                    switch (_deviceServiceState)
                    {
                        case DeviceServiceState.OnlineWithoutConfig:
                        case DeviceServiceState.OnlineCheckingConfig:
                        case DeviceServiceState.OnlineConfigsMatch:
                            // Worlds that were just broadcast to are skipped, because the
                            // broadcast already covers their devices.
                            CheckWhetherAnyDevicesNeedDiscovering(worldsBeingDiscovered);
                            break;
                    }

                    switch (_deviceServiceState)
                    {
                        // The config is checked only in this state. Once it matches, the state is
                        // kept until a compile, a reset or going offline moves it back.
                        case DeviceServiceState.OnlineCheckingConfig:

                            // CheckConfigValidityForUniverse raises its events while the outer
                            // lock here is still held.
                            if (CheckConfigValidityForUniverse())
                            {
                                ChangeDeviceServiceState(DeviceServiceState.OnlineConfigsMatch);
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Sends one single-device discovery for each configured device still missing data, in the
        /// worlds this pass did not broadcast to.
        /// </summary>
        private static void CheckWhetherAnyDevicesNeedDiscovering(List<byte> worldsBeingDiscovered)
        {
            if (NetworkService.Online)
            {
                lock (_deviceServiceLock)
                {
                    // The lock is already held by CheckDeviceStatus on the only call path shown;
                    // locking again is harmless.
                    DeviceStatus stillNeedsDiscovering = FindDeviceThatNeedsDiscovering(worldsBeingDiscovered);

                    // The loop ends because each device found is marked BeingQueried, and
                    // FindDeviceThatNeedsDiscovering skips those.
                    while (stillNeedsDiscovering != null)
                    {
                        // BeingQueried is cleared only by a reply, a failure or a reset, so each
                        // missing device gets one discovery at a time.
                        stillNeedsDiscovering.BeingQueried = true;
                        // MS1 devices are queried through MessageServerService, all others through
                        // DiscoveryService.
                        if (stillNeedsDiscovering.Device.DeviceType != DeviceType.MS1)
                        {
                            DiscoveryService.DiscoverDevice(stillNeedsDiscovering.World, stillNeedsDiscovering.Device);
                        }
                        else
                        {
                            MessageServerService.DiscoverDevice(stillNeedsDiscovering.World, stillNeedsDiscovering.Device);
                        }


                        stillNeedsDiscovering = FindDeviceThatNeedsDiscovering(worldsBeingDiscovered);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first configured device, in a world not in worldsBeingDiscovered, that lacks
        /// firmware, config or online state and is not already being queried; null when there is
        /// none. Each call scans from the beginning.
        /// </summary>
        private static DeviceStatus FindDeviceThatNeedsDiscovering(List<byte> worldsBeingDiscovered)
        {
            DeviceStatus deviceStatus = null;

            lock (_deviceServiceLock)
            {
                foreach (WorldDeviceStatus world in _worlds.Values)
                {
                    bool alreadyDiscovered = false;
                    // Linear search of the worlds broadcast to in this pass.
                    foreach (byte discoveredWord in worldsBeingDiscovered)
                    {
                        if (world.World == discoveredWord)
                        {
                            alreadyDiscovered = true;
                            break;
                        }
                    }

                    if (!alreadyDiscovered)
                    {
                        foreach (DeviceStatus device in world.Devices.Values)
                        {
                            // A device needs discovery if any of firmware, config or online state
                            // is unknown.
                            if ((device.FirmwareVersion == null) || (device.ConfigId == null) || !device.IsOnline)
                            {
                                if (!device.BeingQueried)
                                {
                                    deviceStatus = device;
                                    break;
                                }
                            }
                            else
                            {
                                // This clears the result only for devices that were already
                                // complete. A device that still needed discovery but was being
                                // queried leaves it unchanged.
                                deviceStatus = null;
                            }
                        }

                        if (deviceStatus != null)
                        {
                            return deviceStatus;
                        }
                    }
                }
            }

            return deviceStatus;
        }

        /// <summary>
        /// True only for a configured, online device whose ConfigId is blank, or is valid and was
        /// made by the same kind of GUI build at no newer a build number. Example: with a release
        /// GUI at build 120, a release config from build 118 passes, while one from build 121 or a
        /// non-blank non-release config fails.
        /// </summary>
        public static bool IsDeviceLiveControllable(byte world, DeviceTypeId device)
        {
            bool controlIsEnabled = false;

            // IsDeviceOnline locks on its own before this block; online is tested again inside the
            // lock on the configured entry.
            if (IsDeviceOnline(world, device))
            {
                lock (_deviceServiceLock)
                {
                    WorldDeviceStatus worldStatus = GetWorldDeviceStatus(world);

                    if (worldStatus.Devices.ContainsKey(device))
                    {
                        DeviceStatus deviceStatus = worldStatus.Devices[device];

                        if (deviceStatus.IsOnline && (deviceStatus.ConfigId != null))
                        {
                            // A blank config allows live control whatever the GUI build.
                            if (deviceStatus.ConfigId.IsBlank())
                            {
                                controlIsEnabled = true;
                            }
                            else if (deviceStatus.DeviceThinksConfigIsValid &&
                                (deviceStatus.ConfigId.WasCreatedWithAReleaseVersion == _guiIsAReleaseVersion) &&
                                (deviceStatus.ConfigId.GUIBuildNumber <= _guiBuildNumber))
                            {
                                controlIsEnabled = true;
                            }
                        }
                    }
                }
            }

            return controlIsEnabled;
        }

        // used to update zone selection state in the surface page - which is independent of the config file
        // used to update zone selection state in the Config Page which does determine what is in config
        public static bool IsDeviceZoneControllable(byte world, DeviceTypeId device)
        {
            // True only when no compile is pending for a config change, and the configured device
            // is online, considers its config valid and reports exactly the current version.
            bool controlIsEnabled = false;

            if (ConfigServerService.State != ConfigState.NeedsCompileForConfigChange)        // Match System tree result
            {
                lock (_deviceServiceLock)
                {
                    WorldDeviceStatus worldStatus = GetWorldDeviceStatus(world);

                    if (worldStatus.Devices.ContainsKey(device))
                    {
                        DeviceStatus deviceStatus = worldStatus.Devices[device];

                        // Zone control needs the device to run exactly the current compiled
                        // version, not just any config it considers valid.
                        if (deviceStatus.IsOnline && (deviceStatus.ConfigId != null) && deviceStatus.DeviceThinksConfigIsValid
                            && deviceStatus.ConfigId.Equals(ConfigServerService.CurrentConfigVersion))
                        {
                            // Only these two config-server states allow zone control; any other
                            // state not excluded above still gives false.
                            if ((ConfigServerService.State == ConfigState.NeedsCompileForLiveControlChange) || (ConfigServerService.State == ConfigState.Compiled))
                            {
                                controlIsEnabled = true;
                            }
                        }
                    }
                }
            }

            return controlIsEnabled;
        }

        /// <summary>
        /// World-level form: true when the world is in OnlineConfigsMatch and no compile for a
        /// config change is pending.
        /// </summary>
        private static bool WorldIsZoneControllable(byte world)
        {
            bool controlIsEnabled = false;

            if (ConfigServerService.State != ConfigState.NeedsCompileForConfigChange)        // Match System tree result
            {
                lock (_deviceServiceLock)
                {
                    WorldDeviceStatus worldStatus = GetWorldDeviceStatus(world);

                    // A world just created by the lookup starts in CheckingConfigs, so an unknown
                    // world gives false.
                    if ((worldStatus != null) && (worldStatus.State == WorldConfigState.OnlineConfigsMatch))
                    {
                        controlIsEnabled = true;
                    }
                }
            }

            return controlIsEnabled;
        }

        /// <summary>
        /// True as soon as one device passes IsDeviceZoneControllable; an empty list gives false.
        /// </summary>
        public static bool IsOneOfTheseDevicesZoneControllable(byte world, List<DeviceTypeId> devicesInZone)
        {
            foreach (DeviceTypeId device in devicesInZone)
            {
                if (IsDeviceZoneControllable(world, device))
                {
                    return true;
                }
            }

            return false;
        }

        // Used to update state of schedule in Edit > Schedule Control Pages
        public static bool WorldIsScheduleControllable(byte world)
        {
            bool controlIsEnabled = false;

            // Also excluded when the config server has no config at all.
            if ((ConfigServerService.State != ConfigState.NeedsCompileForConfigChange) && (ConfigServerService.State != ConfigState.NoConfigPresent))   // Match System tree result
            {
                lock (_deviceServiceLock)
                {
                    WorldDeviceStatus worldStatus = GetWorldDeviceStatus(world);

                    if (worldStatus != null)
                    {
                        // The time source and its ConfigId come from TimesyncService, not from
                        // this class's device records.
                        Time.TimeInWorld timeStatus = TimesyncService.GetTimeInWorld(world);
                        // Schedule control depends on an MS1 being the time source, with a config
                        // from a compatible GUI build.
                        if((timeStatus != null) &&
                            (timeStatus.SourceOfTime.DeviceType == DeviceType.MS1) &&
                            (timeStatus.ConfigId.WasCreatedWithAReleaseVersion == GUIIsAReleaseVersion) &&
                            (timeStatus.ConfigId.GUIBuildNumber <= GUIBuildNumber))
                        {
                            bool atLeastOneMS1Online = false;
                            bool allMS1sMatchConfig = true;

                            // Every MS1 listed for the world is checked; the result needs at least
                            // one of them online, and every online one valid and matching the
                            // local compile. Offline MS1 devices do not block it.
                            List<DeviceTypeId> ms1sOnWorld = MessageServerService.GetListOfMS1sInWorld(world);
                            foreach (DeviceTypeId ms1 in ms1sOnWorld)
                            {
                                // Each MS1 listed by MessageServerService must be in this world's
                                // configured devices, or the indexer throws.
                                DeviceStatus ms1Status = worldStatus.Devices[ms1];
                                if (ms1Status.IsOnline)
                                {
                                    atLeastOneMS1Online = true;

                                    // Example: two MS1 devices, one online and matching, one
                                    // offline, give true; if the online one has not matched the
                                    // local compile, false.
                                    if (!ms1Status.DeviceThinksConfigIsValid || !ms1Status.ConfigMatchesLocallyCompiled)
                                    {
                                        allMS1sMatchConfig = false;
                                    }
                                }
                            }

                            if (atLeastOneMS1Online && allMS1sMatchConfig)
                            {
                                controlIsEnabled = true;
                            }
                        }
                    }
                }
            }

            return controlIsEnabled;
        }
        #endregion

        #region // Shortcuts to grab things out of the UI

        /// <summary>
        /// Returns a new list on each call, so callers may change it without affecting later calls.
        /// </summary>
        internal static List<DeviceTypeId> GetListOfDevicesToDiscoverViaBroadcast()
        {
            // The ID is 0 for every type. The broadcast discovery covers each type as a whole, not
            // one unit.
            return new List<DeviceTypeId>()
                {
                new DeviceTypeId(DeviceType.DS4,        (byte)0),
                new DeviceTypeId(DeviceType.WS4,        (byte)0),
                new DeviceTypeId(DeviceType.DS10,       (byte)0),
                new DeviceTypeId(DeviceType.WS10,       (byte)0),
                new DeviceTypeId(DeviceType.ANC,        (byte)0),
                new DeviceTypeId(DeviceType.VI6,        (byte)0),
                new DeviceTypeId(DeviceType.VO4,        (byte)0),
                new DeviceTypeId(DeviceType.LSI,        (byte)0),
                new DeviceTypeId(DeviceType.VO4e,       (byte)0),
                new DeviceTypeId(DeviceType.WR1,        (byte)0),
                new DeviceTypeId(DeviceType.VA8600,     (byte)0),
                new DeviceTypeId(DeviceType.GPIO1,      (byte)0),
                new DeviceTypeId(DeviceType.TTS1,       (byte)0),
                new DeviceTypeId(DeviceType.VA4030,     (byte)0),
                new DeviceTypeId(DeviceType.VA2060,     (byte)0),
                new DeviceTypeId(DeviceType.VI8,        (byte)0),
                new DeviceTypeId(DeviceType.VoIP1,      (byte)0),
                new DeviceTypeId(DeviceType.MS1,        (byte)0),
                new DeviceTypeId(DeviceType.POTS1,      (byte)0),
                new DeviceTypeId(DeviceType.ELD,        (byte)0),
                new DeviceTypeId(DeviceType.VA8150CV,   (byte)0),
                new DeviceTypeId(DeviceType.VA4300CV,   (byte)0)
                };
        }
        #endregion
    }
}
