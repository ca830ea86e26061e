using System;
using Teltetia.Network.Config;
using Teltetia.Network.Services.NetworkSecurity;

namespace Teltetia.Network.Services
{
    /// <summary>
    /// Service which provides functionality related to password protection of a system.
    /// </summary>
    public static class NetworkSecurityService
    {
        #region Fields

        /// <summary>
        /// Password management service controlling selection of a password from different sources and comparing with network.
        /// </summary>
        private static NetworkSecurityManager _networkSecurityManager = null;

        /// <summary>
        /// Specifies whether service has been initialised.
        /// </summary>
        private static bool _initialised = false;

        /// <summary>
        /// Mutex for flags.
        /// </summary>
        private static object _networkSecurityServiceLock = new object();

        /// <summary>
        /// Specifies whether network is secured by user password validation.
        /// </summary>
        private static bool _systemIsSecured = false;

        /// <summary>
        /// Key to be specified to unlock whole system should user password be lost (requires physical access to switch - released to authorised integrator software only)
        /// </summary>
        /// <remarks>CAUTION: Should only ever be set when device states are not being modified!</remarks>
        private static byte[] _unlockKey = null;

        /// <summary>
        /// Configuration ID for the device currently broadcasting _unlockKey.
        /// </summary>
        private static ConfigId _configIdForUnlockKey = null;

        #endregion

        #region Constants and Enums

        /// <summary>
        /// Minimum allowed length of a system password, in characters.
        /// </summary>
        public const int MinimumPasswordLength = 3;

        #endregion

        #region Public Events

        /// <summary>
        /// Event is fired when network security has been verified.
        /// </summary>
        internal static event EventHandler NetworkSecurityVerified;

        /// <summary>
        /// Event is fired when network has be set back in restricted mode.
        /// </summary>
        internal static event EventHandler NetworkRestricted;

        /// <summary>
        /// Event is fired when an attempt is made to verify the password unsuccessfully.
        /// </summary>
        internal static event EventHandler NetworkSecurityVerificationFailed;

        #endregion


        #region Public Methods

        /// <summary>
        /// Calling again while initialised does nothing; each handler is subscribed only once, so
        /// events are never raised twice.
        /// </summary>
        public static void InitialiseService()
        {
            if (!_initialised)
            {
                // Initialise password management service.
                _networkSecurityManager = new NetworkSecurityManager();
                // Handlers are attached before ExecuteAsync starts the manager, so a result it
                // reports is always delivered here.
                _networkSecurityManager.SystemPasswordVerified += OnNetworkSecurityManagerSystemPasswordVerified;
                _networkSecurityManager.SystemPasswordVerificationFailed += OnNetworkSecurityManagerSystemPasswordVerificationFailed;
                _networkSecurityManager.ExecuteAsync();

                // Catch Network being taken offline.
                NetworkService.NetworkTakenOffline += OnNetworkServiceTakenOffline;               
 
                // Catch timesync changes to check backdoor possibility.
                TimesyncService.TimeInWorldUpdated += OnTimeInWorldUpdated;  

                // Initialise system password service back in restricted mode.
                OnNetworkRestricted();

                // Service has now been initialised.
                _initialised = true;
            }
        }

        /// <summary>
        /// Handlers added in InitialiseService are detached here, so a later InitialiseService
        /// never leaves duplicate subscriptions. Calling it when not initialised does nothing.
        /// </summary>
        public static void FinaliseService()
        {
            if (_initialised)
            {
                // No longer eed to catch Network being taken offline.
                NetworkService.NetworkTakenOffline -= OnNetworkServiceTakenOffline;

                // No longer need to catch timesync changes.
                TimesyncService.TimeInWorldUpdated -= OnTimeInWorldUpdated;  
 
                // Abort system password operations.
                _networkSecurityManager.Abort();

                // Ensure unlock key cleared.
                _unlockKey = null;
                // The key and its ConfigId are always cleared together, so BackdoorUnlockKeyInUse
                // reads false after finalising.
                _configIdForUnlockKey = null;

                _initialised = false;
            }
        }

        /// <summary>
        /// Finalise always runs first, so the manager is aborted and the unlock key dropped before
        /// a new manager is created.
        /// </summary>
        public static void RestartService()
        {
            // Complete restart for use at startup of each configured or unconfigured device
            FinaliseService();
            InitialiseService();
        }
        #endregion

        #region Properties

        /// <summary>
        /// Flag which is true if the service has been initialised.
        /// </summary>
        public static bool Initialised
        {
            get { return _initialised; }
        }


        #endregion



        #region Event Handling

        private static void OnNetworkServiceTakenOffline(object sender, EventArgs e)
        {
            // The manager is restarted before restricted mode is announced, so a fresh
            // verification follows the network coming back.
            _networkSecurityManager.Restart();
            OnNetworkRestricted();
        }

        private static void OnNetworkSecurityManagerSystemPasswordVerificationFailed(object sender, EventArgs e)
        {
            // A failed attempt puts the network back in restricted mode before the failure event
            // is raised, so failure listeners already see the restricted state.
            OnNetworkRestricted();
            OnNetworkSecurityVerificationFailed();
        }

        private static void OnNetworkSecurityManagerSystemPasswordVerified(object sender, EventArgs e)
        {
            // The flag is copied from the manager before the verified event fires, so handlers
            // read the current SystemIsSecured value.
            SystemIsSecured = _networkSecurityManager.SystemIsSecured;
            OnNetworkSecurityVerified();
        }

        private static void OnTimeInWorldUpdated(byte world, Teltetia.Devices.DeviceTypeId device, DateTime localGUITimeOfLastUpdate, DateTime timeInWorldAtLastUpdate, ConfigId configIdOfTimeSyncMaster)
        {
            // If this ever becomes active, the local device will have received authenticatd time sync - might have become a TSync Master which would be a problem if using master Backdoor
            if (world == NetworkService.LocalWorldID)
            {
                lock (_networkSecurityServiceLock)
                {
                    // Only a different time-sync master clears the key; a repeat update naming the
                    // same device as master leaves the key in place. The null check means nothing
                    // happens when no key is held.
                    if (!configIdOfTimeSyncMaster.IsEqualTo(ConfigIdForUnlockKey)
                        && UnlockKey != null)
                    {
                        // Clear Backdoor
                        Console.WriteLine("Clearing Backdoor for: " + ConfigIdForUnlockKey.ToString());
                        UnlockKey = null;
                        ConfigIdForUnlockKey = null;
                        // After the key and its ConfigId are cleared, the manager is asked to
                        // authenticate again, so it re-evaluates access with no unlock key
                        // present.
                        _networkSecurityManager.AuthenticateSuppliedBackdoor();
                    }
                }
            }
        }

        #endregion
        #region Public Properties

/// <summary>
        /// Flag which is true if the network is secured due to a valid password having been supplied.
        /// </summary>
        public static bool SystemIsSecured
        {
            get
            {
                return _systemIsSecured;
            }
            private set
            {
                _systemIsSecured = value;
            }
        }


        /// <summary>
        /// True only while an unlock key is held; it becomes false again after FinaliseService or
        /// after a different time-sync master appears.
        /// </summary>
        public static bool BackdoorUnlockKeyInUse
        {
            get
            {
                return (UnlockKey != null);
            }
        }

        internal static byte[] UnlockKey
        {
            get
            {
                return _unlockKey;
            }
            set
            {
                _unlockKey = value;
            }
        }

        internal static ConfigId ConfigIdForUnlockKey
        {
            get
            {
                return _configIdForUnlockKey;
            }

            set
            {
                _configIdForUnlockKey = value;
            }
        }

        #endregion

        #region Utility

        public static void SpecifySystemPasswordUnlock(byte[] unlockKey, ConfigId configIdForUnlockKey)
        {
            lock (_networkSecurityServiceLock)
            {
                // Key and ConfigId are set together under the lock, so OnTimeInWorldUpdated never
                // sees a key paired with the previous device's ConfigId.
                UnlockKey = unlockKey;
                ConfigIdForUnlockKey = configIdForUnlockKey;

                // Authentication is requested only after both values are stored, so the manager
                // sees the new pair. This dereferences the manager, so the service must have been
                // initialised first.
                _networkSecurityManager.AuthenticateSuppliedBackdoor();
            }
        }

        #endregion

        #region Firing Events

        /// <summary>
        /// Fires the <see cref="NetworkSecurityVerified"/> event.
        /// </summary>
        private static void OnNetworkSecurityVerified()
        {
            // With no subscribers the event is null, so this check keeps raising it with no
            // listeners from throwing. Handlers receive a null sender because the class is static.
            if (NetworkSecurityVerified != null)
            {
                NetworkSecurityVerified(null, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Fires the <see cref="NetworkSecurityVerificationFailed"/> event.
        /// </summary>
        private static void OnNetworkSecurityVerificationFailed()
        {
            if (NetworkSecurityVerificationFailed != null)
            {
                NetworkSecurityVerificationFailed(null, EventArgs.Empty);
            }
        }


        /// <summary>
        /// Fires the <see cref="NetworkRestricted"/> event.
        /// </summary>
        private static void OnNetworkRestricted()
        {
            if (NetworkRestricted != null)
            {
                NetworkRestricted(null, EventArgs.Empty);
            }
        }

        #endregion
    }
}
