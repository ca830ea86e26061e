using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;
using Teltetia.Devices;
using Teltetia.Network.Config;
using Teltetia.Network.NetworkActions;
using Teltetia.Network.NetworkInterface;
using Teltetia.Network.Protocols;
using Teltetia.Network.Protocols.TimesyncProtocol;
using Teltetia.Network.Settings;
using Teltetia.Network.Threading;
using Teltetia.Network.Time;

namespace Teltetia.Network.Services.NetworkSecurity
{
    /// <summary>
    /// This guy is meant to replace the ol' clocking workflow, gathering up the Network Password endorsement process
    /// Instead of verifying the whole configuration, just verify enough of it to form a secure communcation channel.
    /// A mini-staging process if you will.
    /// The also take over the responsibility of handling the Network State
    /// </summary>
    class NetworkSecurityManager: NetworkThread, IAbortable
    {
        /// <summary>
        /// The time to wait if we can't find someone to ask if they're the timesync master via IP. (If this thing is a timesync master via CobraNET)
        /// This is increased when we know someone is still being configured.. We want them to do their thing before we go forward.
        /// </summary>
        public static int GracePeriodToWaitIfWeCantFindSomeoneToAskViaIP = 2000;

        /// <summary>
        /// When a timesync race condition is detected (multiple devices simultaneously on the network.)
        /// Always wait up to two seconds for the timesync master to NACK and say you're not... then take both on data and race away.
        /// </summary>
        public static int AmountOfTimeGivenToAllowTimeSyncNegotiation = 2000;

        /// <summary>
        /// The amount of time to wait for a timesync master to respond on a cobranet device.
        /// </summary>
        public static int MaximumTimeAllowedForTimesyncMasterToRespond = 5000;

        /// <summary>
        /// The amount of time to wait for new messages before determining that everybody on the network is known.  Or deciding the system is completely code-less.
        /// </summary>
        public static int MaximumTimeAllowedForDeviceDiscovery = 15000;

        /// <summary>
        /// The various states the play.
        /// </summary>
        enum NetworkSecurityManagerStates
        {
            WaitingToExecute,                                                                                               // We're still initing and not yet ready to do anything.
            WaitingForNetworkToGoOnline,                                                                                    // We're waiting for this network to be known as being active.
            WaitingForTimeSyncMasterToRespondFromACobraNetNetwork,                                                          // We don't have a timesync master and are waiting for TM to grab us one.
            WaitingForTimeSyncMasterToBeFoundInAnInterworldTunnelBasedNetwork,                                              // We are still trying to find someone to validate against.
            RequestingTimeViaIP,                                                                                            // We're requesting the time via IP
            TimeSyncMasterHasRespondedInACobraNetNetwork,                                                                   // A Timesync Master Has responded to TM, now we take their word on their configversion.
            TimeSyncMasterHasRespondedInAInterworldTunnelBasedNetwork,                                                      // A Timesync Master has responded to us, (And we take their configuration password as truth)
            WaitingForVerificationOfSystemPasswordFromDeviceViaCobraNet,                                                    // We're checking the password against the timesync master via cobranet.
            WaitingForVerificationOfSystemPasswordFromDeviceViaIP,                                                          // We're checkign the password against the timesync master via IP.
            WaitingForAllPossibleDevicesToBeDiscovered,                                                                     // Even though we found a "blank" network.. Still need to confirm this....
            BackdoorActivated,                                                                                              // We have found someone in our world, but it didnt match, but our backdoor unlock's allowing us in.
            SystemPasswordVerified,                                                                                         // YAY we're goods.
            SystemPasswordVerificationFailed,                                                                               // YAY we're errgs.
            Aborting
        };

        /// <summary>
        /// The state that we're in.
        /// </summary>
        private NetworkSecurityManagerStates _networkSecurityManagerState;

        /// <summary>
        /// Something that can be locked on to know that you're not crossing state change boundaries...
        /// </summary>
        private object _networkSecurityManagerLock = new object();

        /// <summary>
        /// The number of times you've tried something.
        /// </summary>
        private int _retryCounter;

        /// <summary>
        /// Keep track of whether our Network->NetworkSecurityManager event handlers have been attached.
        /// </summary>
        private Boolean _networkEventHandlersAttached;

        /// <summary>
        /// How long we should wait for the wait handle to be signaled - essentially our state-wide timeout.  
        /// 0 means no waiting, -1 means infinite.
        /// </summary>
        private int _timeoutForWaitHandle;

        /// <summary>
        /// The IAbortable-providing Action that we're currently running... if any.
        /// </summary>
        private IAbortable _currentlyRunningAction;

        /// <summary>
        /// The network path that was active the last time we were checking things.
        /// </summary>
        private TeltetiaNetworkPaths _activeNetworkPath;

        /// <summary>
        /// Our (Statefule) retry counter.  Have to keep track of if we retry something..
        /// </summary>
        private int RetryCounter
        {
            get { return _retryCounter; }
            set { _retryCounter = value; }
        }

        /// <summary>
        /// When the TimeSyncMasterHasResponded event arrives, this is the time in the world for this local world.
        /// It is in the form of a TimeInWorld complex-datatype so we have all the necessary bits
        /// </summary>
        private TimeInWorld _provisionalTimeInLocalWorld;

        /// <summary>
        /// This is our confirmed time in local world - once we've passeid policy around it will be set back to null...
        /// </summary>
        private TimeInWorld _timeInLocalWorld;

        /// <summary>
        /// The time in local world.. Null if we don't know.. which should never happen.
        /// </summary>
        private TimeInWorld TimeInLocalWorld
        {
            get { return _timeInLocalWorld; }
            set { _timeInLocalWorld = value; }
        }

        /// <summary>
        /// The provisional version of the TimeInWorld.
        /// </summary>
        private TimeInWorld ProvisionalTimeInLocalWorld
        {
            get { return _provisionalTimeInLocalWorld; }
            set { _provisionalTimeInLocalWorld = value; }
        }

        /// <summary>
        /// The Validation Path..
        /// </summary>
        private TeltetiaNetworkPaths ActiveNetworkPath
        {
            get { return _activeNetworkPath; }
            set { _activeNetworkPath = value; }
        }

        /// <summary>
        /// The list of devices we will have to check via IP if we decide that the NSM is a Secondary master (configured)
        /// </summary>
        private Dictionary<DeviceTypeId, TimeSyncRequestStatus> _devicesToCheckViaIP;

        /// <summary>
        /// The lazily instantiated Dictionary of devices to check via IP
        /// </summary>
        private Dictionary<DeviceTypeId, TimeSyncRequestStatus> DevicesToCheckViaIP
        {
            get
            {
                if (_devicesToCheckViaIP == null)
                {
                    _devicesToCheckViaIP = new Dictionary<DeviceTypeId, TimeSyncRequestStatus>();
                }
                return _devicesToCheckViaIP;
            }
        }

        /// <summary>
        /// The last device we checked via IP.
        /// </summary>
        private TimeSyncRequestStatus _deviceBeingCheckedViaIP;

        /// <summary>
        /// The last device we checked via IP.
        /// </summary>
        private TimeSyncRequestStatus DeviceBeingCheckedViaIP
        {
            get { return _deviceBeingCheckedViaIP; }
            set { _deviceBeingCheckedViaIP = value; }
        }

        /// <summary>
        /// Whether or not the system is secured via a password
        /// </summary>
        private Boolean _systemIsSecured;

        /// <summary>
        /// Whether or not the system is secured via passwords.
        /// True, if the timesync master says it is.
        /// False if there's no timesync master - (because its cobranet and doesnt matter.) or if the master doesnt reply.
        /// </summary>
        public Boolean SystemIsSecured
        {
            get { return _systemIsSecured; }
            private set { _systemIsSecured = value; }
        }

        /// <summary>
        /// Called when the system's password has been... validated... that we can unlock and do some work
        /// </summary>
        public event EventHandler SystemPasswordVerified;

        /// <summary>
        /// Called when the system's password has failed verification
        /// </summary>
        public event EventHandler SystemPasswordVerificationFailed;

        /// <summary>
        /// our thread main loop.
        /// </summary>
        /// <param name="state"></param>
        protected override void RunThread(Object state)
        {
            base.RunThread(state);

            this._thread.Name = "Network Security Manager";

            AttachNetworkEventHandlers();

            while (true)// we do most of the time.  HAH
            {
                lock (_networkSecurityManagerLock)
                {
                    switch (_networkSecurityManagerState)
                    {
                        case NetworkSecurityManagerStates.WaitingToExecute:
                            NetworkServiceConsole.LogToConsole(typeof(NetworkSecurityManager), "NSM: (Re)Starting");
                            // With an infinite wait, the next pass into
                            // WaitingForNetworkToGoOnline happens only after a Set, from
                            // NetworkTakenOnline, a restart or an abort.
                            _timeoutForWaitHandle = -1;
                            ChangeNetworkSecurityManagerState(NetworkSecurityManagerStates.WaitingForNetworkToGoOnline);
                            break;

                        case NetworkSecurityManagerStates.WaitingForNetworkToGoOnline:
                            // Once the network path changes, we restart basically
                            ActiveNetworkPath = NetworkService.ActiveNetworkPath;

                            // This records the NIC status as the baseline that
                            // OnNetworkInterfaceNetworkAddressChanged compares against. Only a
                            // change away from this value to Up forces a restart.
                            stateOfCobraNetNIC = GetTheStateOfTheCobraNetNIC();  // we need to record the NIC state to restart the cycle if they hooks cat5 back in

                            // wait for the network to come online
                            // then depending on the result of the active network path - do stuff...
                            switch (ActiveNetworkPath)
                            {
                                case TeltetiaNetworkPaths.CobraNet:
                                    // This sends the first CobraNet request and sets a 5000 ms
                                    // wait with the counter at 1. A TimeInWorldUpdated event for
                                    // the local world moves the state on before the timeout.
                                    RequestTimeFromLocalWorldViaCobraNet();
                                    ChangeNetworkSecurityManagerState(NetworkSecurityManagerStates.WaitingForTimeSyncMasterToRespondFromACobraNetNetwork);
                                    break;

                                default:       // this is everything that's nonCobraNet
                                    // The candidate list is rebuilt on every pass so MS1s added
                                    // since the last pass are picked up and every HasBeenTried
                                    // flag starts false. Dictionary.Add throws on a duplicate key,
                                    // so the world's MS1 list must not repeat a device.
                                    DevicesToCheckViaIP.Clear();

                                    // add in all the MS1s local to this world.. in no order
                                    foreach (DeviceTypeId device in MessageServerService.GetListOfMS1sInWorld(NetworkService.LocalWorldID))
                                    {
                                        DevicesToCheckViaIP.Add(device, new TimeSyncRequestStatus(NetworkService.LocalWorldID, device));
                                    }

                                    // The state is set before the first check. When a device is
                                    // found, the loop keeps working through the remaining devices
                                    // from this state.
                                    ChangeNetworkSecurityManagerState(NetworkSecurityManagerStates.WaitingForTimeSyncMasterToBeFoundInAnInterworldTunnelBasedNetwork);

                                    ResetRetryCounter();

                                    // start checking via IP...
                                    if (CheckNextDeviceViaIPToSeeIfItsTheTimeSyncMaster() == false)
                                    {
                                        NetworkServiceConsole.LogToConsole(typeof(NetworkSecurityManager), "NSM: Failed to find someone to check via IP, waiting for someone to be added...");
                                        // With nobody to ask, the loop waits 2000 ms and then
                                        // re-enters WaitingForNetworkToGoOnline, which rebuilds
                                        // the MS1 list.
                                        _timeoutForWaitHandle = GracePeriodToWaitIfWeCantFindSomeoneToAskViaIP;
                                        ChangeNetworkSecurityManagerState(NetworkSecurityManagerStates.WaitingForNetworkToGoOnline);
                                    }
                                    break;
                            }
                            break;

                        case NetworkSecurityManagerStates.WaitingForTimeSyncMasterToRespondFromACobraNetNetwork:
                            // ask again if we've not retried too many times..
                            RequestTimeFromLocalWorldViaCobraNet();

                            // RequestTimeFromLocalWorldViaCobraNet has already incremented the
                            // counter, so the test counts requests sent. With a limit of 3,
                            // requests go out at counts 1, 2, 3 and 4, each followed by a 5000 ms
                            // wait, before the switch to discovery. The reset below keeps the
                            // check after the switch from also restarting the process.
                            if (RetryCounter > NetworkSettingsProvider.Settings.DefaultRetryLimit)
                            {
                                // so we get another shot at what we thought we were told to do..
                                ResetRetryCounter();

                                // switch to waiting for people to be discovered
                                NetworkServiceConsole.LogToConsole(typeof(NetworkSecurityManager), "NSM: Failed to find a Time Sync Master... Waiting to allow device discovery");
                                // Discovery gets one 15000 ms window. The state only re-runs when
                                // that wait expires or when OnTimeInWorldUpdated signals early.
                                _timeoutForWaitHandle = MaximumTimeAllowedForDeviceDiscovery;
                                ChangeNetworkSecurityManagerState(NetworkSecurityManagerStates.WaitingForAllPossibleDevicesToBeDiscovered);
                            }
                            break;

                        case NetworkSecurityManagerStates.WaitingForTimeSyncMasterToBeFoundInAnInterworldTunnelBasedNetwork:

                            // Attempt to check a loop of all of the devices until we've got no devices left.
                            if (CheckNextDeviceViaIPToSeeIfItsTheTimeSyncMaster() == false)
                            {
                                // only if we have an interworld tunnel connected is it even worth doing this!
                                if (InterworldService.IsInterworldTunnelOpenForWorld(NetworkService.LocalWorldID))
                                {
                                    NetworkServiceConsole.LogToConsole(typeof(NetworkSecurityManager), "NSM: Checked all devices via IP and can't find TimeSync Master... Switching to CobraNet checking via the Interworld Tunnel...");
                                    ResetRetryCounter();
                                    RequestTimeFromLocalWorldViaCobraNet();
                                    ChangeNetworkSecurityManagerState(NetworkSecurityManagerStates.WaitingForTimeSyncMasterToRespondFromACobraNetNetwork);
                                }
                                else
                                {
                                    NetworkServiceConsole.LogToConsole(typeof(NetworkSecurityManager), "NSM: Failed to find someone to check via IP (Interworld Tunnel is not open...), waiting for an MS-1(e) to be added...");
                                    _timeoutForWaitHandle = GracePeriodToWaitIfWeCantFindSomeoneToAskViaIP;
                                    ChangeNetworkSecurityManagerState(NetworkSecurityManagerStates.WaitingForNetworkToGoOnline);
                                }
                            }
                            break;

                        case NetworkSecurityManagerStates.TimeSyncMasterHasRespondedInACobraNetNetwork:
                            // whatever's in the TimeInLocalWorld at the device has to be where it came from...  
                            TimeInLocalWorld = TimesyncService.GetTimeInWorld(NetworkService.LocalWorldID);
                            
                            if (TimeInLocalWorld.ConfigId != null)
                            {
                                VerifySystemPasswordUsingCobraNet();
                                ChangeNetworkSecurityManagerState(NetworkSecurityManagerStates.WaitingForVerificationOfSystemPasswordFromDeviceViaCobraNet);
                            }
                            else
                            {
                                //Atlas 40340
                                _timeoutForWaitHandle = 0;
                                ChangeNetworkSecurityManagerState(NetworkSecurityManagerStates.WaitingForTimeSyncMasterToRespondFromACobraNetNetwork);
                            }
                            break;

                        case NetworkSecurityManagerStates.TimeSyncMasterHasRespondedInAInterworldTunnelBasedNetwork:
                            // DeviceBeingCheckedViaIP is still the master found by the IP check.
                            // The IP validation uses it for both logging and addressing.
                            VerifySystemPasswordUsingIP();
                            ChangeNetworkSecurityManagerState(NetworkSecurityManagerStates.WaitingForVerificationOfSystemPasswordFromDeviceViaIP);
                            break;

                        case NetworkSecurityManagerStates.WaitingForAllPossibleDevicesToBeDiscovered:
                            // With no timesync-capable device online after the discovery window,
                            // the world is treated as master-less and the password counts as
                            // verified without any device check.
                            if (DeviceService.AreAnyTimesyncMasterCapableDevicesOnlineInWorld(NetworkService.LocalWorldID) == false)
                            {
                                // this is a bonadfide downstream cobranet network..
                                NetworkServiceConsole.LogToConsole(typeof(NetworkSecurityManager), "NSM: We've verified that either no-one out is configured or any that are, aren't timesync capable..  (ie. a blank [or a gooad as blank] system)");

                                // change condition to allow it.
                                _timeoutForWaitHandle = -1;

                                // A null TimeInLocalWorld marks the verified state as master-less.
                                // OnTimeInWorldUpdated restarts verification when any master later
                                // appears.
                                _timeInLocalWorld = null;
                                ChangeNetworkSecurityManagerState(NetworkSecurityManagerStates.SystemPasswordVerified);
                                OnSystemPasswordVerified();
                            }
                            else
                            {
                                // since we are waiting for a set time, and havent gotten one - one of two things is happening
                                // either our validation knocked up a timesync master (MCM, MS-1 or Perhaps downstream cobranet Client?) at which point restart the verification process
                                // or someone has come online under an IP only condiiton (essentially a break in the race) - and thus proceed with that condition
                                if (ProvisionalTimeInLocalWorld != null)
                                {
                                    NetworkServiceConsole.LogToConsole(typeof(NetworkSecurityManager), "NSM: A provisional TimeSync master exists, verifying against them");
                                    // TimeInLocalWorld and ProvisionalTimeInLocalWorld now refer
                                    // to the same object. OnTimeInWorldUpdated relies on that to
                                    // spot a confirmed master taking over during validation.
                                    TimeInLocalWorld = ProvisionalTimeInLocalWorld;
                                    VerifySystemPasswordUsingCobraNet();
                                    ChangeNetworkSecurityManagerState(NetworkSecurityManagerStates.WaitingForVerificationOfSystemPasswordFromDeviceViaCobraNet);
                                }
                                else
                                {
                                    NetworkServiceConsole.LogToConsole(typeof(NetworkSecurityManager), "NSM: Someone has come online while we were waiting, begin things again");
                                    RestartVerificationProcess();
                                }
                            }
                            break;

                        case NetworkSecurityManagerStates.Aborting:
                            NetworkServiceConsole.LogToConsole(typeof(NetworkSecurityManager), "NSM: Aborting Network Security Manager....");
                            // Handlers are detached before the thread returns so no event can
                            // touch this instance afterwards.
                            RemoveNetworkEventHandlers();
                            CleanupEventWaitHandle();
                            return;         // this is how you exit the thread..  yay!
                    }
                }

                // This runs after the lock is released and on every pass, whatever the state. Any
                // path that bumps RetryCounter past DefaultRetryLimit without resetting it falls
                // back to WaitingForNetworkToGoOnline here.
                if (RetryCounter > NetworkSettingsProvider.Settings.DefaultRetryLimit)
                {
                    NetworkServiceConsole.LogToConsole(typeof(NetworkSecurityManager), "NSM: Retry limit exceeded.. Restarting");
                    RestartVerificationProcess();
                }

                // The wait sits outside the lock so event handlers can take the lock, change state
                // and call Set to wake this loop early. A timeout of -1 waits until some handler
                // signals, 0 moves straight to the next pass, and any other value is a poll
                // interval in milliseconds.
                WaitHandle.WaitOne(_timeoutForWaitHandle);
            }
        }

        /// <summary>
        /// The state of the cobranet nic.  We are just polling this thing.
        /// </summary>
        OperationalStatus stateOfCobraNetNIC = OperationalStatus.Unknown;

        /// <summary>
        /// Return whether or not the cobranet nic is still up.
        /// Since the event method NetworkChange.NetworkAddressChanged has a nasty echo effect, the upstream 
        /// event method OnNetworkInterfaceNetworkAddressChanged is what resets the state of the NSM and the other 
        /// device bits.. This just identifies that the NIC we're currently on is only connected or not..
        /// </summary>
        /// <returns></returns>
        private System.Net.NetworkInformation.OperationalStatus GetTheStateOfTheCobraNetNIC()
        {
            // The CobraNet NIC is identified by matching its MAC address to
            // NetworkService.MACAddress, not by name or index.
            foreach (System.Net.NetworkInformation.NetworkInterface networkInterface in System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces())
            {
                Byte[] macAddressForThisInterface = networkInterface.GetPhysicalAddress().GetAddressBytes();

                // test to see if this is the cobranet address
                if (MACAddress.IsTheSameMACAddress(NetworkService.MACAddress, macAddressForThisInterface))
                {
                    return networkInterface.OperationalStatus;
                }
            }
            // Unknown is returned when no interface matches. This value also differs from Up, so a
            // NIC appearing later still counts as a change to Up.
            return OperationalStatus.Unknown;
        }

        /// <summary>
        /// Restart the verification process.
        /// Invoked when we detect not-okay situations.
        /// Things like a.) NIC Change, b.) Network Path Change (and thus IP / CobraNet only) 
        /// </summary>
        private void RestartVerificationProcess()
        {
            NetworkServiceConsole.LogToConsole(typeof(NetworkSecurityManager), "NSM: Restarting the Verification Process");
            lock (_networkSecurityManagerLock)
            {
                // we're going to cancel out of the current action.
                if (_currentlyRunningAction != null)
                {
                    // The aborted action's completion callback is ignored because each handler
                    // checks that sender is still _currentlyRunningAction.
                    _currentlyRunningAction.Abort();        // this will cancel out whatever we're currently doing.  This action gets picked back up in one of the _currently_cooking_events_
                    _currentlyRunningAction = null;
                }

                // A zero timeout plus the Set below makes the thread run
                // WaitingForNetworkToGoOnline at once. Any timeout a caller set just before this
                // call is overwritten.
                _timeoutForWaitHandle = 0;
                // Both time records are cleared so the next cycle cannot validate against a master
                // found before the restart.
                ProvisionalTimeInLocalWorld = null;
                TimeInLocalWorld = null;
                DeviceBeingCheckedViaIP = null;

                ResetRetryCounter();
                // A restart never goes through WaitingToExecute, so it does not wait for
                // NetworkTakenOnline.
                ChangeNetworkSecurityManagerState(NetworkSecurityManagerStates.WaitingForNetworkToGoOnline);

                // Set is needed because the loop may be blocked in an infinite wait.
                WaitHandle.Set();
            }
        }

        /// <summary>
        /// This is the public version of the above that callers call when the backdoor is entered.
        /// </summary>
        public void AuthenticateSuppliedBackdoor()
        {
            NetworkServiceConsole.LogToConsole(typeof(NetworkSecurityManager), "NSM: Backdoor unlock entered, trying to use it");
            RestartVerificationProcess();
        }

        /// <summary>
        /// Tell the NSM to start over.  This is what gets invoked when the configuration updates.
        /// </summary>
        public void Restart()
        {
            lock (_networkSecurityManagerLock)
            {
                // we're going to cancel out of the current action.
                if (_currentlyRunningAction != null)
                {
                    // The aborted action's completion callback is ignored because each handler
                    // checks that sender is still _currentlyRunningAction.
                    _currentlyRunningAction.Abort();
                    _currentlyRunningAction = null;
                }
 
                ResetRetryCounter();
                // WaitingToExecute sets an infinite wait after moving on. The following pass then
                // waits for NetworkTakenOnline or another Set.
                ChangeNetworkSecurityManagerState(NetworkSecurityManagerStates.WaitingToExecute);
                WaitHandle.Set();
            }
        }

        /// <summary>
        /// This is the request time via CobraNet for local world (the way we do it in NSM - and there should no longer be access to something in another world...)
        /// </summary>
        private void RequestTimeFromLocalWorldViaCobraNet()
        {
            // Each call sets a 5000 ms response window and counts as one retry against
            // DefaultRetryLimit.
            _timeoutForWaitHandle = NetworkSecurityManager.MaximumTimeAllowedForTimesyncMasterToRespond;
            RetryCounter += 1;
            new GetWorldTimeAction(NetworkService.LocalWorldID).ExecuteAsync();
        }

        /// <summary>
        /// Validate the system password against a device that implements the security officer role in CobraNet
        /// </summary>
        private void VerifySystemPasswordUsingCobraNet()
        {
            // There is no timeout while validating. The loop sleeps until the action's progress
            // handler signals.
            _timeoutForWaitHandle = -1;
            NetworkServiceConsole.LogToConsole(typeof(NetworkSecurityManager), "NSM: Verifying Password on: " + TimeInLocalWorld.SourceOfTime.ToString());
           
            byte[] systemPasswordHash = NetworkService.SystemPasswordHash;
            // When an unlock key is set, it is sent in place of the system password hash. A
            // success is then reported as BackdoorActivated.
            if (NetworkSecurityService.UnlockKey != null)
            {
                NetworkServiceConsole.LogToConsole(typeof(NetworkSecurityManager), "NSM: Using Backdoor Unlock");
                systemPasswordHash = NetworkSecurityService.UnlockKey;
            }

            var action = new ValidateSystemPasswordUsingCobraNetAction(NetworkService.LocalWorldID, TimeInLocalWorld.SourceOfTime, systemPasswordHash);
            // The action is recorded before it is started so its completion callback passes the
            // sender == _currentlyRunningAction check.
            _currentlyRunningAction = action;
            action.ProgressChanged += OnValidateSystemPasswordUsingCobraNetActionProgressChanged;
            action.ExecuteAsync();
        }

        /// <summary>
        /// Try to check the next device in the Dictionary of Devices we're going to spam with IPs.  Returns true if it was able to proceed, false if there's no-one left.
        /// </summary>
        /// <returns></returns>
        private Boolean CheckNextDeviceViaIPToSeeIfItsTheTimeSyncMaster()
        {
            // go through all the entries that we havent queried with IP yet.. until we either can't find any devices to ask, or someone generated a wasnt successful result.
            // starting out sucessfull might be necessary when a cobranet thing comes online, but then no-one from the interworld tunnel comes..
            TimeSyncRequestStatus nextDevice = null;
            // Dictionary value order is not defined, so devices are tried in no particular order.
            // The first untried entry is the one taken.
            foreach (TimeSyncRequestStatus status in DevicesToCheckViaIP.Values)
            {
                if (status.HasBeenTried == false)
                {
                    nextDevice = status;
                    break;     // bails on going through the entire list of tries...
                }
            }

            if (nextDevice != null)
            {
                DeviceBeingCheckedViaIP = nextDevice;
                CheckIfDeviceIsTimeSyncMasterViaIP();
                // The device is marked as tried after its check has started. It is not asked again
                // in this pass even if it has no IP address or does not answer.
                nextDevice.HasBeenTried = true;
                return true;
            }
            else
            {
                // we're out of devices to check.. 
                return false;
            }
        }

        /// <summary>
        /// Check the DeviceBeingCheckedViaIP to see if it's the time sync master
        /// </summary>
        private void CheckIfDeviceIsTimeSyncMasterViaIP()
        {
            // figure out how to talk to whoever we're going to talk to...
            System.Net.IPAddress targetedDeviceIPAddress = GetIPAddressForDevice(DeviceBeingCheckedViaIP.World, DeviceBeingCheckedViaIP.Device);

            // if it has an IP address, gotahead to the contact stage
            if (targetedDeviceIPAddress != null)
            {
                NetworkServiceConsole.LogToConsole(typeof(NetworkSecurityManager), "NSM: Checking W:" + DeviceBeingCheckedViaIP.World.ToString() + " " + DeviceBeingCheckedViaIP.Device.ToString() + " @ " + targetedDeviceIPAddress.ToString() + " to see if it's the TimeSync Master");
                MS1RequestTimeSyncInformation action = new MS1RequestTimeSyncInformation(DeviceBeingCheckedViaIP.World, DeviceBeingCheckedViaIP.Device, targetedDeviceIPAddress);
                _currentlyRunningAction = action;
                action.ProgressChanged += OnRequestTimeSyncInformationProgressChanged;
                action.ExecuteAsync();
                // This waits indefinitely. OnRequestTimeSyncInformationProgressChanged signals
                // when the request finishes.
                _timeoutForWaitHandle = -1;
            }
            else
            {
                NetworkServiceConsole.LogToConsole(typeof(NetworkSecurityManager), "NSM: Can't check W:" + DeviceBeingCheckedViaIP.World.ToString() + " " + DeviceBeingCheckedViaIP.Device.ToString() + " as it has no IP????");
                DeviceBeingCheckedViaIP.WasSuccessful = false;
                DeviceBeingCheckedViaIP = null;
                // A device without an address is skipped. A zero timeout lets the loop move on to
                // the next device immediately.
                _timeoutForWaitHandle = 0;
            }
        }

        /// <summary>
        /// This function takes a DeviceTypeId and figures out how to talk to it over IP  (where that happens to be...)
        /// </summary>
        /// <param name="world"></param>
        /// <param name="device"></param>
        /// <returns></returns>
        private System.Net.IPAddress GetIPAddressForDevice(byte world, DeviceTypeId device)
        {
            switch (device.DeviceType)
            {
                case DeviceType.MS1:
                // Only MS1 devices resolve to an IP address. Every other device type returns null
                // and is skipped as unreachable.
                return MessageServerService.GetIPAddressForMS1(world, device);
            }
            return null;
        }

        /// <summary>
        /// Validate the system password against a device that implements the security officer role in IP
        /// </summary>
        private void VerifySystemPasswordUsingIP()
        {
            _timeoutForWaitHandle = -1;
            NetworkServiceConsole.LogToConsole(typeof(NetworkSecurityManager), "NSM: Verifying Password Via IP Using W:" + DeviceBeingCheckedViaIP.World.ToString() + " " + DeviceBeingCheckedViaIP.Device.ToString());

            byte[] systemPasswordHash = NetworkService.SystemPasswordHash;
            if (NetworkSecurityService.UnlockKey != null)
            {
                NetworkServiceConsole.LogToConsole(typeof(NetworkSecurityManager), "NSM: Using Backdoor Unlock");
                systemPasswordHash = NetworkSecurityService.UnlockKey;
            }

            // The address is resolved again here rather than reused from the time-sync check.
            var action = new MS1ValidateSystemPasswordAction(DeviceBeingCheckedViaIP.World, DeviceBeingCheckedViaIP.Device, GetIPAddressForDevice(DeviceBeingCheckedViaIP.World, DeviceBeingCheckedViaIP.Device), systemPasswordHash);
            _currentlyRunningAction = action;
            action.ProgressChanged += OnValidateSystemPasswordViaIPActionChanged;
            action.ExecuteAsync();
        }


        /// <summary>
        /// This gets invoked when the network systme indicates it has been reconfigured and we need to assume a new configversion and all the admun data that goes with it.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnNetworkServiceTakenOnline(Object sender, EventArgs e)
        {
            lock (_networkSecurityManagerLock)
            {
                switch (_networkSecurityManagerState)
                {
                    // In this state only the Set matters. It wakes an infinite or grace-period
                    // wait so the loop re-reads the active path and starts checking.
                    case NetworkSecurityManagerStates.WaitingForNetworkToGoOnline:
                        // we have to wait for the network security manager to pick up the configversion and all that jazz.. and say we're good..
                        // there's only one time when this might not be necessary.. that's for secured configurations... where the new config could be the same as the old config.. and yea its probably already been decoded
                        // e.g. password change in the same setup...  or the setup didnt change
                        WaitHandle.Set();

                        // we're waiting for a timeout to occur so that we can wait for someone to come online...  who might already have that password...  so perhaps its logic would bright out the decoded configuration
                        // IF you came up t a timesync tunnel alread open.. then you'd stay there...
                        break;

                    case NetworkSecurityManagerStates.BackdoorActivated:
                        break;
                }
            }
        }

        /// <summary>
        /// This gets invoked when the network security system tells us the network path has changed and we need to begin the verification process anew
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnNetworkServiceActiveNetworkPathChanged(Object sender, EventArgs e)
        {
            lock (_networkSecurityManagerLock)
            {
                NetworkServiceConsole.LogToConsole(typeof(NetworkSecurityManager), "NSM: Network Path Changed");
                RestartVerificationProcess();
            }
        }

        /// <summary>
        /// This gets invoked when the system password gets changed (usually via config download)  to start the timesync password verification process again
        /// This won't get invoked during the part of the show when we're changing the system password over (that happens quickly w/ no config messed up
        /// for the gap the system password gets invalidated during...)
        /// Only invoked when the the system password changes RANDOMLY... like when you've just changed your configuration....
        /// </summary>
        private void OnSystemPasswordChanged(Object sender, EventArgs e)
        {
            NetworkServiceConsole.LogToConsole(typeof(NetworkSecurityManager), "NSM: System Password Changed");

            lock (_networkSecurityManagerLock)
            {
                switch (_networkSecurityManagerState)
                {
                    // during these conditions - changing the timesync password is okay (no-devicelevel work is in progress)
                    case NetworkSecurityManagerStates.WaitingToExecute:
                    case NetworkSecurityManagerStates.WaitingForNetworkToGoOnline:
                    case NetworkSecurityManagerStates.WaitingForTimeSyncMasterToRespondFromACobraNetNetwork:
                    case NetworkSecurityManagerStates.WaitingForTimeSyncMasterToBeFoundInAnInterworldTunnelBasedNetwork:
                    case NetworkSecurityManagerStates.RequestingTimeViaIP:
                    case NetworkSecurityManagerStates.TimeSyncMasterHasRespondedInACobraNetNetwork:
                    case NetworkSecurityManagerStates.TimeSyncMasterHasRespondedInAInterworldTunnelBasedNetwork:
                    case NetworkSecurityManagerStates.WaitingForAllPossibleDevicesToBeDiscovered:
                    case NetworkSecurityManagerStates.Aborting:
                        // no action needed... this can happen for a number of reasons.. such as a config wipe from the timesync master for instance...
                        // only during this time is someone actually changing their configuration and needing to set the online password
                        // if you're happily configured in a timesync situation and someone comes on w/ the wrong password, you should leave!
                        break;

                    // A password change while a check is in flight makes that check meaningless,
                    // so it is abandoned and restarted.
                    case NetworkSecurityManagerStates.WaitingForVerificationOfSystemPasswordFromDeviceViaCobraNet:
                    case NetworkSecurityManagerStates.WaitingForVerificationOfSystemPasswordFromDeviceViaIP:
                        // we want to note that if you get here at one time, you're stuck in verify ville... this shouldnt happen for secured systems because your device can be proven to be good...
                        RestartVerificationProcess();
                        break;

                    // in these conditions, you need to restart re-verification..
                    case NetworkSecurityManagerStates.BackdoorActivated:
                        // this should never be hit as a part of the normal update process as the device will bail out of the "BackdoorActivated" state when the potential causes of configuration changes occur..  essentially, it'll restart before it can update itself
                        // however, there could be cause of double bookkeeping when the backdoor is activated "locally" and nonlocal components that aren't wired into the loaclis such as the blue light special....
                        RestartVerificationProcess();
                        break;

                    // Once a result has been reported, a new password has to be checked again
                    // against the master.
                    case NetworkSecurityManagerStates.SystemPasswordVerified:
                    case NetworkSecurityManagerStates.SystemPasswordVerificationFailed:
                        // in this case, dont forget to restart the verificaiton process...
                        RestartVerificationProcess();
                        break;
                }
            }
        }


        /// <summary>
        /// When this method is invoked, this network has been downloaded to or is otherwise being aware of its network
        /// </summary>
        /// <param name="world"></param>
        /// <param name="device"></param>
        /// <param name="localGUITimeOfLastUpdate"></param>
        /// <param name="timeInWorldAtLastUpdate"></param>
        /// <param name="configIdOfTimeSyncMaster"></param>
        private void OnTimeInWorldUpdated(byte world, DeviceTypeId device, DateTime localGUITimeOfLastUpdate, DateTime timeInWorldAtLastUpdate, ConfigId configIdOfTimeSyncMaster)
        {
            // Updates for other worlds are ignored. Only the local world's master decides the
            // password.
            if (world == NetworkService.LocalWorldID) // only update when it's us...
            {
                lock (_networkSecurityManagerLock)
                {
                    switch (_networkSecurityManagerState)
                    {
                        case NetworkSecurityManagerStates.WaitingForTimeSyncMasterToRespondFromACobraNetNetwork:
                            ChangeNetworkSecurityManagerState(NetworkSecurityManagerStates.TimeSyncMasterHasRespondedInACobraNetNetwork);
                            // The state change happens under the lock before the loop wakes, so
                            // the loop's next pass sees the responded state.
                            WaitHandle.Set();
                            break;

                        case NetworkSecurityManagerStates.WaitingForAllPossibleDevicesToBeDiscovered:
                            // This ends the discovery wait early so the loop can re-evaluate
                            // against the devices now online.
                            WaitHandle.Set();
                            break;

                        case NetworkSecurityManagerStates.WaitingForVerificationOfSystemPasswordFromDeviceViaCobraNet:
                            // the provisional master maybe changed while we were checking it... (we're checking that and the source of time is different otherwise its the confirmed...)
                            if (TimeInLocalWorld == ProvisionalTimeInLocalWorld && device != TimeInLocalWorld.SourceOfTime)
                            {
                                NetworkServiceConsole.LogToConsole(typeof(NetworkSecurityManager), "NSM: A Confirmed Timesync Master has been discovered while we were validating against a Provisional one, restarting");
                                RestartVerificationProcess();
                            }
                            break;

                        case NetworkSecurityManagerStates.BackdoorActivated:
                        case NetworkSecurityManagerStates.SystemPasswordVerified:
                        case NetworkSecurityManagerStates.SystemPasswordVerificationFailed:
                            // A null here means verification finished with no master. Any master
                            // appearing now forces a full re-verification.
                            if (TimeInLocalWorld == null)
                            {
                                NetworkServiceConsole.LogToConsole(typeof(NetworkSecurityManager), "NSM: New Timesync Master Detected in Previosuly Timesync Master-less System: " + device.ToString());
                                RestartVerificationProcess();
                            }
                            else if (device != TimeInLocalWorld.SourceOfTime || configIdOfTimeSyncMaster.IsEqualTo(TimeInLocalWorld.ConfigId) == false)
                            {
                                if (device != TimeInLocalWorld.SourceOfTime)
                                {
                                    NetworkServiceConsole.LogToConsole(typeof(NetworkSecurityManager), "NSM: Timesync Master Changed From: " + TimeInLocalWorld.SourceOfTime.ToString() + " to: " + device.ToString());

                                    // we need to restart the NSM.. unless it's the case that the configversions match....  (cuz then the system bookkeepers don't need to be flipped...)
                                    // if the configversions arent the same and the timesync master is the same, then the BackdoorActivated condition still needs to be restarted!!! because we're in a password change..
                                    if (configIdOfTimeSyncMaster.IsEqualTo(TimeInLocalWorld.ConfigId))
                                    {
                                        NetworkServiceConsole.LogToConsole(typeof(NetworkSecurityManager), "NSM: However the Configuration Version Is Unchanged So Nothing Changes!");
                                        TimeInLocalWorld = TimesyncService.GetTimeInWorld(NetworkService.LocalWorldID);
                                    }
                                    else
                                    {
                                        // it's the case that the downloaded configuration is the actual configuration we should be using.. so switch to the bookkeeping states we gathered in the staging phase..
                                        if (configIdOfTimeSyncMaster.IsEqualTo(TimeInLocalWorld.ConfigId) == false && ConfigServerService.CurrentConfigVersion != null &&  ConfigServerService.CurrentConfigVersion.IsEqualTo(configIdOfTimeSyncMaster))
                                        {
                                            NetworkServiceConsole.LogToConsole(typeof(NetworkSecurityManager), "NSM: Configuration Download Detected, Switching To Newly Configured Password...");
                                            NetworkService.ActivateNewlyConfiguredSystemPassword();
                                        }
                                        else
                                        {
                                            RestartVerificationProcess();
                                        }
                                    }
                                }
                                else
                                {
                                    NetworkServiceConsole.LogToConsole(typeof(NetworkSecurityManager), "NSM: Timesync Master's Configuration Version Changed...");

                                    // we need to restart the NSM.. unless it's the case that the configversions match....  (cuz then the system bookkeepers don't need to be flipped...)
                                    // if the configversions arent the same and the timesync master is the same, then the BackdoorActivated condition still needs to be restarted!!! because we're in a password change..

                                    // it's the case that the downloaded configuration is the actual configuration we should be using.. so switch to the bookkeeping states we gathered in the staging phase..
                                    if (ConfigServerService.CurrentConfigVersion != null && ConfigServerService.CurrentConfigVersion.IsEqualTo(configIdOfTimeSyncMaster))
                                    {
                                        NetworkServiceConsole.LogToConsole(typeof(NetworkSecurityManager), "NSM: Configuration Download Detected, Switching To Newly Configured Password...");
                                        NetworkService.ActivateNewlyConfiguredSystemPassword();
                                    }
                                    else
                                    {
                                        RestartVerificationProcess();
                                    }
                                }
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// When we receive a point-to-point timesync master response, figure out what we want to do with it...
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="world"></param>
        /// <param name="packet"></param>
        /// <param name="packetSubType"></param>
        private void OnTimesyncTimestampProtocolPacketArrived(object sender, byte world, BaseKermitPacket packet, KermitProtocolSubtypeNumbers packetSubType)
        {
            if (world == NetworkService.LocalWorldID) // only during local world are we really interested in the password..
            {
                TimesyncTimestampPacket producedTimestampPacket = (TimesyncTimestampPacket)packet;
                // Only non-ack timestamp packets carrying both an acknowledge section and a config
                // id section are used. Others are ignored.
                if (producedTimestampPacket.AcknowledgeSection != null && producedTimestampPacket.ConfigIdSection != null && producedTimestampPacket.AcknowledgeSection.IsAck == false)
                {
                    // if the packet is a response, stash it if you havent gotten a squadder we know about (e.g. there hasnt been a heartbeat that set it)... or we are verifying against a provisional
                    lock (_networkSecurityManagerLock)
                    {
                        // A restart happens only during CobraNet validation against a provisional
                        // master, when a different device reports a different config id. Otherwise
                        // the packet replaces the provisional record.
                        if (ProvisionalTimeInLocalWorld != null && ProvisionalTimeInLocalWorld.SourceOfTime != producedTimestampPacket.DeviceSection.DeviceTypeId && ProvisionalTimeInLocalWorld.ConfigId.IsEqualTo(producedTimestampPacket.ConfigIdSection.ConfigId) == false && _networkSecurityManagerState == NetworkSecurityManagerStates.WaitingForVerificationOfSystemPasswordFromDeviceViaCobraNet)
                        {
                            // so by being here, since its ordinarily only coming from the Provisional Configid... (I think i can lock this out as a condition...)
                            NetworkServiceConsole.LogToConsole(typeof(NetworkSecurityManager), "NSM: Provisional Timesync Master changed whilst being queried, restarting...");
                            // The restart clears ProvisionalTimeInLocalWorld, so the next cycle
                            // cannot reuse the replaced provisional master.
                            RestartVerificationProcess();   // important to note that this zeroes out the provisional masters crap...
                        }
                        else
                        {
                            TimeInWorld nuggetOInfo = new TimeInWorld();
                            nuggetOInfo.ConfigId = producedTimestampPacket.ConfigIdSection.ConfigId;
                            nuggetOInfo.LocalGUITimeOfLastUpdate = DateTime.Now;
                            nuggetOInfo.SourceOfTime = producedTimestampPacket.DeviceSection.DeviceTypeId;
                            // Seconds is converted as a time_t count of seconds since the Unix
                            // epoch.
                            nuggetOInfo.TimeInWorldAtLastUpdate = KermitTime.ConvertToDateTimeFromTimeT(producedTimestampPacket.TimesyncSection.Seconds);
                            nuggetOInfo.World = world;
                            // This is recorded in every state, but it is only read during
                            // discovery and during CobraNet validation.
                            ProvisionalTimeInLocalWorld = nuggetOInfo;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This gets invoked when the network address goes up or down
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnNetworkInterfaceNetworkAddressChanged(object sender, EventArgs e)
        {
            // we are watching like a hawk for an IP address change on the cobranet interface.. and when it happens, we take it and do stuff if the change
            // is of the online/offline variety
            lock (_networkSecurityManagerLock)
            {
                OperationalStatus networkInterfaceStatus = GetTheStateOfTheCobraNetNIC();
                // Only a real change in status is acted on. Repeated address-change events with
                // the same status do nothing.
                if (networkInterfaceStatus != stateOfCobraNetNIC)
                {
                    // Only a transition to Up restarts verification. Going down just updates the
                    // recorded status.
                    if (networkInterfaceStatus == OperationalStatus.Up)
                    {
                        // this is only necessary when the NIC changed from not being up to actually being up.
                        // NetworkService does is's own thing which gets it into the WaitingForNetworkToGoOnline / change opmode loop, but we need to shake the bones again to prevent hotplugging 
                        NetworkServiceConsole.LogToConsole(typeof(NetworkSecurityManager), "NSM: CobraNET NIC has just become active, force a re-verification to prevent hot-plugging");
                        RestartVerificationProcess();
                    }
                    stateOfCobraNetNIC = networkInterfaceStatus;
                }
            }
        }

        /// <summary>
        /// This gets invoked when the ValidateSystemPassworUsingCobraNetAction is called
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="status"></param>
        /// <param name="percentComplete"></param>
        /// <param name="text"></param>
        private void OnValidateSystemPasswordUsingCobraNetActionProgressChanged(object sender, NetworkActionStatus status, int percentComplete, string text)
        {
            // The check on sender drops completions from actions that were aborted or replaced.
            // Only the action currently being waited on can change state.
            if (NetworkAction.IsActionFinished(status) && _currentlyRunningAction == sender)
            {
                lock (_networkSecurityManagerLock)
                {
                    ValidateSystemPasswordUsingCobraNetAction action = (ValidateSystemPasswordUsingCobraNetAction)sender;
                    if (NetworkAction.WasActionSuccessful(status))
                    {
                        // A device that cannot yet be trusted is still negotiating mastership.
                        // That outcome neither verifies nor fails the password, and the whole
                        // check is repeated.
                        if (action.DeviceCanBeTrusted)
                        {
                            if (action.SystemPasswordVerified)
                            {
                                SystemIsSecured = action.SystemIsSecured;
                                NetworkServiceConsole.LogToConsole(typeof(NetworkSecurityManager), "NSM: Password Verified via CobraNet");

                                // if you're in the local world and the unlock key is enabled - it's bookkeeping time... (this occurs when you drag a device over from a different configuration...)
                                if (NetworkSecurityService.UnlockKey != null)
                                {
                                    // A success with the unlock key still raises
                                    // SystemPasswordVerified. Only the state records that the
                                    // unlock key was used.
                                    ChangeNetworkSecurityManagerState(NetworkSecurityManagerStates.BackdoorActivated);
                                }
                                else
                                {
                                    ChangeNetworkSecurityManagerState(NetworkSecurityManagerStates.SystemPasswordVerified);
                                }
                                OnSystemPasswordVerified();
                            }
                            else
                            {
                                NetworkServiceConsole.LogToConsole(typeof(NetworkSecurityManager), "NSM: Password Verification Failed via CobraNet - Due to Bad Password");
                                ChangeNetworkSecurityManagerState(NetworkSecurityManagerStates.SystemPasswordVerificationFailed);
                                OnSystemPasswordVerificationFailed();
                            }
                        }
                        else
                        {
                            // so this is the adarer in the timesync system..  if you help me as a timesync master as beign a timesync master..  I'm going to wait...
                            NetworkServiceConsole.LogToConsole(typeof(NetworkSecurityManager), "NSM: Password Unable To Be Verified Since Timesync Master Being Negotiated");
                            _timeoutForWaitHandle = NetworkSecurityManager.AmountOfTimeGivenToAllowTimeSyncNegotiation;
                            RestartVerificationProcess();
                        }
                    }
                    else
                    {
                        NetworkServiceConsole.LogToConsole(typeof(NetworkSecurityManager), "NSM: Password Verification Failed via CobraNet - Due to Lack of Response");
                        // No response from the device counts as a failure, just like a wrong
                        // password. Both raise SystemPasswordVerificationFailed.
                        ChangeNetworkSecurityManagerState(NetworkSecurityManagerStates.SystemPasswordVerificationFailed);
                        OnSystemPasswordVerificationFailed();
                    }
                    _currentlyRunningAction = null;
                }
                // Set runs after the lock is released so the woken loop can take the lock straight
                // away.
                WaitHandle.Set();
            }
        }

        /// <summary>
        /// This gets invoked when the RequestTimeSyncInformation action has completed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="status"></param>
        /// <param name="percentComplete"></param>
        /// <param name="text"></param>
        private void OnRequestTimeSyncInformationProgressChanged(object sender, NetworkActionStatus status, int percentComplete, string text)
        {
            if (NetworkAction.IsActionFinished(status) && _currentlyRunningAction == sender)
            {
                lock (_networkSecurityManagerLock)
                {
                    MS1RequestTimeSyncInformation action = (MS1RequestTimeSyncInformation)sender;

                    // is this DBCVI's response? (maybe they are on another tab...)
                    if (DeviceBeingCheckedViaIP != null && DeviceBeingCheckedViaIP.Device == action.Device)
                    {
                        if (NetworkAction.WasActionSuccessful(status))
                        {
                            DeviceBeingCheckedViaIP.WasSuccessful = true;
                            // DeviceBeingCheckedViaIP is kept when the device is master, because
                            // the next state validates against it.
                            if (action.IsTimeSyncMaster)
                            {
                                TimeInLocalWorld = action.TimeInWorld;
                                // The IP answer is also passed to TimesyncService, which can raise
                                // TimeInWorldUpdated for the local world.
                                TimesyncService.UpdateTimeInLocalWorldFromIP(action.TimeInWorld);
                                ChangeNetworkSecurityManagerState(NetworkSecurityManagerStates.TimeSyncMasterHasRespondedInAInterworldTunnelBasedNetwork);
                            }
                            else
                            {
                                // Clearing the device lets the loop, still in the find state, ask
                                // the next untried device.
                                DeviceBeingCheckedViaIP = null;
                            }
                        }
                        else  // not a successful response from the device
                        {
                            DeviceBeingCheckedViaIP.WasSuccessful = false;
                            DeviceBeingCheckedViaIP = null;
                        }
                    }
                    _currentlyRunningAction = null;
                }
                WaitHandle.Set();
            }
        }

        /// <summary>
        /// This gets invoked when the ValidateSystemPasswordViaIPAction has returned some datum..
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="status"></param>
        /// <param name="percentComplete"></param>
        /// <param name="text"></param>
        private void OnValidateSystemPasswordViaIPActionChanged(object sender, NetworkActionStatus status, int percentComplete, string text)
        {
            if (NetworkAction.IsActionFinished(status) && _currentlyRunningAction == sender)
            {
                lock (_networkSecurityManagerLock)
                {
                    MS1ValidateSystemPasswordAction action = (MS1ValidateSystemPasswordAction)sender;

                    if (NetworkAction.WasActionSuccessful(status))
                    {
                        if (action.SystemPasswordVerified)
                        {
                            SystemIsSecured = action.SystemIsSecured;

                            NetworkServiceConsole.LogToConsole(typeof(NetworkSecurityManager), "NSM: Password Verified via IP");

                            // if you're in the local world and the unlock key is enabled - it's bookkeeping time... (this occurs when you drag a device over from a different configuration...)
                            if (NetworkSecurityService.UnlockKey != null)
                            {
                                ChangeNetworkSecurityManagerState(NetworkSecurityManagerStates.BackdoorActivated);
                            }
                            else
                            {
                                ChangeNetworkSecurityManagerState(NetworkSecurityManagerStates.SystemPasswordVerified);
                            }
                            OnSystemPasswordVerified();
                        } 
                        else 
                        {
                            NetworkServiceConsole.LogToConsole(typeof(NetworkSecurityManager), "NSM: Password Verification Failed via IP - Due to Bad Password");
                            ChangeNetworkSecurityManagerState(NetworkSecurityManagerStates.SystemPasswordVerificationFailed);
                            OnSystemPasswordVerificationFailed();
                        }
                    } 
                    else 
                    {
                        NetworkServiceConsole.LogToConsole(typeof(NetworkSecurityManager), "NSM: Password Verification Failed via IP - Due to Lack of Response");
                        ChangeNetworkSecurityManagerState(NetworkSecurityManagerStates.SystemPasswordVerificationFailed);
                        OnSystemPasswordVerificationFailed();
                    }
                    _currentlyRunningAction = null;
                }
                WaitHandle.Set();
            }
        }

        /// <summary>
        /// This method invokes the SystemPasswordVerified event.  Isnt' that bloody obvious?
        /// </summary>
        private void OnSystemPasswordVerified()
        {
            // With no subscribers the event field is null, so raising it is skipped.
            if (SystemPasswordVerified != null)
            {
                SystemPasswordVerified(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Called when the system's password verification fails
        /// </summary>
        private void OnSystemPasswordVerificationFailed()
        {
            if (SystemPasswordVerificationFailed != null)
            {
                SystemPasswordVerificationFailed(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// This function resets the retry counter.
        /// </summary>
        private void ResetRetryCounter()
        {
            RetryCounter = 0;
        }

        /// <summary>
        /// Attach the needed write-through network event handlers so that when other parts of the system change something we react to it.
        /// </summary>
        private void AttachNetworkEventHandlers()
        {
            // The flag keeps handlers from being attached twice, which would run each handler
            // twice per event.
            if (_networkEventHandlersAttached == false)
            {
                System.Net.NetworkInformation.NetworkChange.NetworkAddressChanged += new System.Net.NetworkInformation.NetworkAddressChangedEventHandler(OnNetworkInterfaceNetworkAddressChanged);
                TimesyncService.TimeInWorldUpdated += new TimeInWorldUpdatedHandler(OnTimeInWorldUpdated);
                TimesyncProtocolHandler.TimesyncTimestampPacketArrived += new KermitPacketArrivedHandler(OnTimesyncTimestampProtocolPacketArrived);
                NetworkService.ActiveNetworkPathChanged += new EventHandler(OnNetworkServiceActiveNetworkPathChanged);
                NetworkService.NetworkTakenOnline += new EventHandler(OnNetworkServiceTakenOnline);
                NetworkService.SystemPasswordChanged += new EventHandler(OnSystemPasswordChanged);
                _networkEventHandlersAttached = true;
            }
        }

        /// <summary>
        /// Remove the needed write-through network event handlers.
        /// </summary>
        private void RemoveNetworkEventHandlers()
        {
            if (_networkEventHandlersAttached)
            {
                // A new delegate for the same target and method compares equal, so -= removes the
                // handler added in AttachNetworkEventHandlers.
                System.Net.NetworkInformation.NetworkChange.NetworkAddressChanged -= new System.Net.NetworkInformation.NetworkAddressChangedEventHandler(OnNetworkInterfaceNetworkAddressChanged);
                TimesyncService.TimeInWorldUpdated -= new TimeInWorldUpdatedHandler(OnTimeInWorldUpdated);
                TimesyncProtocolHandler.TimesyncTimestampPacketArrived -= new KermitPacketArrivedHandler(OnTimesyncTimestampProtocolPacketArrived);
                NetworkService.ActiveNetworkPathChanged -= new EventHandler(OnNetworkServiceActiveNetworkPathChanged);
                NetworkService.NetworkTakenOnline -= new EventHandler(OnNetworkServiceTakenOnline);
                NetworkService.SystemPasswordChanged -= new EventHandler(OnSystemPasswordChanged);
                _networkEventHandlersAttached = false;
            }
        }

        /// <summary>
        /// A simple wrapped to change the direction of state change so it's easier to debug...
        /// </summary>
        /// <param name="newState"></param>
        private void ChangeNetworkSecurityManagerState(NetworkSecurityManagerStates newState)
        {
            // Every state change goes through here. It takes no lock itself, so callers must
            // already hold _networkSecurityManagerLock.
            _networkSecurityManagerState = newState;
        }

        /// <summary>
        /// Abort the process
        /// </summary>
        public void Abort()
        {
            lock (_networkSecurityManagerLock)
            {
                // The Aborting state is handled on the thread's next pass, which detaches handlers
                // and exits. Set wakes that pass even from an infinite wait.
                ChangeNetworkSecurityManagerState(NetworkSecurityManagerStates.Aborting);
                WaitHandle.Set();
            }
        }

    }
}
