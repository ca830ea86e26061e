using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Net;

using Teltetia.Devices;
using Teltetia.Network.Protocols;
using Teltetia.Network.Threading;
using Teltetia.Network.Time;

using Teltetia.Network.Protocols.AlarmProtocol;
using Teltetia.Network.NetworkActions;
using Teltetia.Network.Alarms;
using System.Threading;
using Teltetia.Network.Settings;

#region Namespace AlarmService

namespace Teltetia.Network.Services
{
    // AlarmService replaces AlarmNotificationService.  It becomes a trusted/private component of the framework library.
    // Before it was accesible and could be used to raise events.  We want to disallow this.

    // It attaches itself to the packet arrivals ... when alarm state packets come in, we dispatch them to the appropriate subscribers.
	public static class AlarmService
	{
		#region Data members

		private static bool _initialised = false;
		private static object _alarmNotificationServiceLock = new object();
		private static bool _alarmRequiresAcknowledgement = false;
		private delegate void DeviceAlarmUpdater(byte world, DeviceTypeId device, List<AlarmRecord> newAlarms);
		// Dictionary of devices, sorted by world and device type. Every device alarms in a world and of a type ...
        private static Dictionary<byte, Dictionary<DeviceTypeId, DeviceAlarmListing>> _alarmDictionary;

		#region Synchronization Data
		private static ISynchronizeInvoke synchronizationObject = null;
		private static EventWaitHandle _alarmRequestManagerWaitHandle;
		private static bool _alarmRequestsPending = false;
		private static bool _stopAlarmRequestManager = false;
		#endregion
		#endregion

		#region Events

		public static event EventHandler AllAlarmsAcknowledged;
		public static event EventHandler AlarmsAcknowledgementIsRequired;
		public static event DeviceAlarmSummaryStateChangedHandler DeviceAlarmSummaryStateChanged;

		#endregion

		#region Initialisation and Finalisation

		/// <summary>
		/// Safe to call repeatedly; handlers are attached only while not initialised. The flag is
		/// set after the lock is released.
		/// </summary>
		internal static void InitialiseService()
		{
			if (!_initialised)
			{
				lock (_alarmNotificationServiceLock)
				{
                    // Create the device listing
                    if (_alarmDictionary == null)
                    {
                        _alarmDictionary = new Dictionary<byte, Dictionary<DeviceTypeId, DeviceAlarmListing>>();
                    }

					// If we're running under this method, it's because we're starting the alarm service...
					_alarmRequiresAcknowledgement = false;

					//make sure we are attached to the appropriate events
					AlarmProtocolHandler.NewAlarmPacketArrived += OnNewAlarmPacketArrived;
					AlarmProtocolHandler.AlarmQueryReplyPacketArrived += OnAlarmQueryReplyPacketArrived;

					DeviceService.DeviceNetworkStateChanged += OnDeviceNetworkStateChanged;
					NetworkService.NetworkRestricted += OnNetworkRestricted;
					NetworkService.NetworkSecurityVerified += OnNetworkSecurityVerified;
				}

				_initialised = true;
			}
		}

		/// <summary>
		/// Stops the re-request loop before clearing listings, then detaches handlers so no late
		/// packet refills the dictionary.
		/// </summary>
		internal static void FinaliseService()
		{
			if (_initialised)
			{
				StopAlarmRequestManager();

				lock (_alarmNotificationServiceLock)
				{
					foreach (Dictionary<DeviceTypeId, DeviceAlarmListing> deviceDict in _alarmDictionary.Values)
					{
						foreach (DeviceAlarmListing device in deviceDict.Values)
						{
							device.ClearAlarms();
						}
					}
                    _alarmDictionary.Clear();
				}

				// make sure that we aren't attached to the appropriate events
				AlarmProtocolHandler.NewAlarmPacketArrived -= OnNewAlarmPacketArrived;
				AlarmProtocolHandler.AlarmQueryReplyPacketArrived -= OnAlarmQueryReplyPacketArrived;

				DeviceService.DeviceNetworkStateChanged -= OnDeviceNetworkStateChanged;
				NetworkService.NetworkRestricted -= OnNetworkRestricted;
				NetworkService.NetworkSecurityVerified -= OnNetworkSecurityVerified;

				_alarmRequiresAcknowledgement = false;

				_initialised = false;
			}
		}

		internal static void RestartService()
		{
			FinaliseService();
			InitialiseService();
		}

		public static void SpecifySynchronizationObject(ISynchronizeInvoke syncObject)
		{
			SynchronizationObject = syncObject;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Events fire only on a change of value: true raises AlarmsAcknowledgementIsRequired and
		/// false raises AllAlarmsAcknowledged.
		/// </summary>
		public static bool AlarmRequiresNotification
		{
			get { return _alarmRequiresAcknowledgement; }
			private set
			{
				if (_alarmRequiresAcknowledgement != value)
				{
					_alarmRequiresAcknowledgement = value;
					if (!_alarmRequiresAcknowledgement)
					{
						OnAllAlarmsAcknowledged();
					}
					else
					{
						OnAlarmsAcknowledgementIsRequired();
					}
				}
			}
		}

		public static ISynchronizeInvoke SynchronizationObject
		{
			get { return synchronizationObject; }
			private set { synchronizationObject = value; }
		}

		#endregion

		#region Public and notification event methods

		/// <summary>
		/// Stamps TimeOfLastRequest before sending, so the manager loop treats the device as
		/// awaiting a reply until TimeOfLastUpdate passes it.
		/// </summary>
		public static void RequestAlarmState(byte world, DeviceTypeId device)
		{
			if (DoesDeviceTypeSupportAlarms(device))
			{
                lock (_alarmNotificationServiceLock)
                {
                    // Register the time of the last alarm request
                    GetDeviceAlarmListingForDevice(world, device).TimeOfLastRequest = DateTime.Now;
                }

                // Alarms for this type are queried through its IP address; if no address is known,
                // nothing is sent, but the request time is still recorded and the manager will
                // retry.
                if( device.DeviceType==DeviceType.MS1 )
                {
                    IPAddress deviceIpAddress=MessageServerService.GetIPAddressForMS1(world, device);

                    if(deviceIpAddress!=null)
                    {
                        new MS1AlarmRequestAction(world, device, deviceIpAddress, KermitTime.TheEpoch).ExecuteAsync();
                    }
                }
                else
                {
				    new AlarmRequestAction(world, device, KermitTime.TheEpoch).ExecuteAsync();
                }
                StartAlarmRequestManager();
			}
			else
			{
				// Types without alarm support are reported as normal at once, without any network
				// request.
				OnDeviceAlarmSummaryStateChanged(world, device, AlarmStates.ALARM_GOOD);
			}
		}

		public static void AcknowledgeAllAlarms()
		{
			lock (_alarmNotificationServiceLock)
			{
				AlarmRequiresNotification = false;
			}
		}

		/// <summary>
		/// Always returns a listing, creating an empty one if none exists; the first lookup while
		/// online and verified also starts a request.
		/// </summary>
		public static DeviceAlarmListing GetCurrentAlarmStateForDevice(byte world, DeviceTypeId device)
		{
			DeviceAlarmListing currentStateOfDevice = null;

			lock (_alarmNotificationServiceLock)
			{
                currentStateOfDevice = GetDeviceAlarmListingForDevice(world, device);

                // If we haven't found this device's alarm status before and we're online, request the alarm state of this device...
                if (currentStateOfDevice.AlarmSummaryState == AlarmStates.ALARM_UNKNOWN && 
                    NetworkService.Online && NetworkService.IsSecurityVerified)
                {
                    // Runs with the service lock held; the Monitor lock is re-entrant, so the
                    // nested lock in RequestAlarmState does not block.
                    RequestAlarmState(world, device);
                }
			}

			return currentStateOfDevice;
		}

		public static AlarmStates GetCurrentAlarmSummaryStateForDevice(byte world, DeviceTypeId device)
		{
			if (!DoesDeviceTypeSupportAlarms(device))
			{
				return AlarmStates.ALARM_GOOD;
			}
			else
			{
				DeviceAlarmListing listing = GetCurrentAlarmStateForDevice(world, device);
				if (listing != null)
				{
					return listing.AlarmSummaryState;
				}
				else
				{
					return AlarmStates.ALARM_DEVICE_DISABLED;
				}
			}
		}

        /// <summary>
        /// Update the alarms for a tartet device in a given world
        /// </summary>
        /// <param name="world">Target world</param>
        /// <param name="device">Target device</param>
        /// <param name="newAlarms">List of alarm states</param>
		private static void UpdateAlarmsForDevice(byte world, DeviceTypeId device, List<AlarmRecord> newAlarms)
		{
			bool stateChanged = false;
			AlarmStates alarmState;

			lock (_alarmNotificationServiceLock)
			{
                // The listing is updated under the lock, but the event is raised after the lock is
                // released so subscribers do not run under it.
                DeviceAlarmListing alarmListingForTargetDevice = GetDeviceAlarmListingForDevice(world, device);

				stateChanged = alarmListingForTargetDevice.UpdateAlarms(newAlarms);
				alarmState = alarmListingForTargetDevice.AlarmSummaryState;
			}

			// When the alarm state changes, fire an event
			if (stateChanged)
			{
				OnDeviceAlarmSummaryStateChanged(world, device, alarmState);
			}
		}

        /// <summary>
        /// Creates world and device entries on demand. Callers must hold
        /// _alarmNotificationServiceLock because the dictionaries are not thread-safe.
        /// </summary>
        private static DeviceAlarmListing GetDeviceAlarmListingForDevice(byte world, DeviceTypeId device)
        {
            // If the dictionary doesn't contain a listing for this world yet, add one...
            if(!_alarmDictionary.ContainsKey(world))
            {
                _alarmDictionary.Add(world, new Dictionary<DeviceTypeId,DeviceAlarmListing> ());
            }

            var deviceAlarmListing=_alarmDictionary[world];

            if (deviceAlarmListing.ContainsKey(device))
            {
                return deviceAlarmListing[device];
            }
            else
            {
                var newDeviceAlarmListing=new DeviceAlarmListing(world, device);
                deviceAlarmListing.Add(device,newDeviceAlarmListing);
                return newDeviceAlarmListing;
            }
        }

		public static bool DoesDeviceTypeSupportAlarms(DeviceTypeId device)
		{
			switch (device.DeviceType)
			{
				case DeviceType.GUI:
				case DeviceType.WR1:
				case DeviceType.NONE:
					return false;
			}
			//otherwise, they do support alarms
			return true;
		}

		/// <summary>
		/// Alarm data is dropped while the service is stopped or the device is not in the world's
		/// configuration list.
		/// </summary>
		private static void UpdatedAlarmInformationArrived(byte world, DeviceTypeId device, List<AlarmRecord> alarms)
		{
			//Only update the list when we are active...
			if (_initialised)
			{
				// Don't perform tasks on settings dialog device types...
				if (DeviceService.IsDeviceInConfigurationListForWorld(world, device))
				{
					// if the system is ignoring alarms, there is no need to check to see if we need any acknowledgements
					if (!_alarmRequiresAcknowledgement)
					{
						// first, let's find out if our alarm condition requires notification
						// we do this by checking to see if the device sent in any alarms that
						// were "active" and for which we have not been acknowledged...
						foreach (AlarmRecord alarm in alarms)
						{
							if (alarm.State == AlarmStates.ALARM_BAD)
							{
								// we need to notify the operator about this issue; so we set the variable
								// which will indicate this...
								AlarmRequiresNotification = true;
								break;
							}
						}
					}
					//now that we know whether we need to notify or not, we can set the alarms for this device...
					UpdateAlarmsForDevice(world, device, alarms);
				}
			}
		}

		/// <summary>
		/// Marshals to the synchronization object's thread when one is set, by re-posting this same
		/// method.
		/// </summary>
		internal static void OnUpdatedAlarmInformationArrivedFromTheNetwork(byte world, DeviceTypeId device, List<AlarmRecord> alarms)
		{
			ISynchronizeInvoke synchronizeInvoke = SynchronizationObject;

			if (synchronizeInvoke!=null && synchronizeInvoke.InvokeRequired)
			{
				synchronizeInvoke.BeginInvoke(new Action<byte, DeviceTypeId, List<AlarmRecord>>(OnUpdatedAlarmInformationArrivedFromTheNetwork), new object[] { world, device, alarms });
			}
			else
			{
				UpdatedAlarmInformationArrived(world, device, alarms);
			}
		}

		
		
        private static void OnNewAlarmPacketArrived(object sender, byte world, BaseKermitPacket packet, KermitProtocolSubtypeNumbers packetSubType)
		{
			NewAlarmPacket newAlarmPacket=packet as NewAlarmPacket;

			if(newAlarmPacket!=null && newAlarmPacket.AlarmSection!=null)
			{
				// Given the alarm information from the device (in newAlarmPacket.AlarmSection.AlarmList), 
				// update all registered subscribers...
				OnUpdatedAlarmInformationArrivedFromTheNetwork(world, newAlarmPacket.DeviceSection.DeviceTypeId, newAlarmPacket.AlarmSection.AlarmList);
			}
		}

		private static void OnAlarmQueryReplyPacketArrived(object sender, byte world, BaseKermitPacket packet, KermitProtocolSubtypeNumbers packetSubType)
		{
			ISynchronizeInvoke synchronizeInvoke = SynchronizationObject;

			if (synchronizeInvoke != null && synchronizeInvoke.InvokeRequired)
			{
				synchronizeInvoke.BeginInvoke(new KermitPacketArrivedHandler(OnAlarmQueryReplyPacketArrived), new object[] { sender, world, packet, packetSubType });
			}
			else
			{
				AlarmQueryReplyPacket alarmQueryReplyPacket = packet as AlarmQueryReplyPacket;

				if (alarmQueryReplyPacket != null && alarmQueryReplyPacket.AlarmSection != null)
				{
					// Given the alarm information from the device (in alarmQueryReplyPacket.AlarmSection.AlarmList), 
					// update all registered subscribers...
					UpdatedAlarmInformationArrived(world, alarmQueryReplyPacket.DeviceSection.DeviceTypeId, alarmQueryReplyPacket.AlarmSection.AlarmList);
				}
			}
		}

        /// <summary>
        /// Being offline and not being in the configuration list both take the else branch, so
        /// either one marks the device offline.
        /// </summary>
        private static void OnDeviceNetworkStateChanged(byte world, DeviceTypeId device, bool isOnline)
		{
			ISynchronizeInvoke synchronizeInvoke = SynchronizationObject;

			if (synchronizeInvoke != null && synchronizeInvoke.InvokeRequired)
			{
				synchronizeInvoke.BeginInvoke(new DeviceNetworkStateChangedHandler(OnDeviceNetworkStateChanged), new object[] { world, device, isOnline });
				return;
			}

			// If alarm service hasn't been initialized, just exit...
			if (!_initialised)
			{
				return;
			}

			// If the device is in our configuration list, respond appropriately...
			if (isOnline && DeviceService.IsDeviceInConfigurationListForWorld(world, device))
			{
				// Mark device as online and request an alarm status (which will generate an event with the device status...)
                lock (_alarmNotificationServiceLock)
                {
				    // Old alarms are cleared before the fresh request, so stale entries do not
				    // survive a reconnect.
				    GetDeviceAlarmListingForDevice(world, device).ClearAlarms();
                }
				// When a device comes online or on an update...
				RequestAlarmState(world, device);
			}
			else
			{
				//mark device as offline
				
				lock (_alarmNotificationServiceLock)
				{
					GetDeviceAlarmListingForDevice(world, device).MarkDeviceAsOffline();
				}
                
				OnDeviceAlarmSummaryStateChanged(world, device, AlarmStates.ALARM_DEVICE_OFFLINE);
			}
		}

		/// <summary>
		/// Re-requests all known alarm-capable devices that are online. The requests are issued
		/// while the service lock is held.
		/// </summary>
		private static void OnNetworkSecurityVerified(object sender, EventArgs e)
		{
			lock (_alarmNotificationServiceLock)
			{
				foreach (Dictionary<DeviceTypeId, DeviceAlarmListing> deviceDict in _alarmDictionary.Values)
				{
					foreach (DeviceAlarmListing device in deviceDict.Values)
					{
						if (DeviceService.IsDeviceOnline(device.World, device.Device))
						{
							if (DoesDeviceTypeSupportAlarms(device.Device))
							{
								RequestAlarmState(device.World, device.Device);
							}
						}
					}
				}
			}
		}

		private static void OnNetworkRestricted(object sender, EventArgs e)
		{
			ISynchronizeInvoke synchronizeInvoke = SynchronizationObject;

			if (synchronizeInvoke != null && synchronizeInvoke.InvokeRequired)
			{
				synchronizeInvoke.BeginInvoke(new EventHandler(OnNetworkRestricted), new object[] { sender, e });
				return;
			}

			if (_initialised)
			{
				//loop through and mark all devices as offline
				lock (_alarmNotificationServiceLock)
				{
                    foreach (Dictionary<DeviceTypeId, DeviceAlarmListing> deviceDict in _alarmDictionary.Values)
					{
						foreach (DeviceAlarmListing device in deviceDict.Values)
						{
							device.MarkDeviceAsOffline();
						}
					}

					// Called while holding the lock; it only sets a flag and signals the handle,
					// so it does not wait for the loop.
					StopAlarmRequestManager();
				}
			}
		}

		private static void OnDeviceAlarmSummaryStateChanged(byte world, DeviceTypeId device, AlarmStates summaryState)
		{
			if (DeviceAlarmSummaryStateChanged != null)
			{
				DeviceAlarmSummaryStateChanged(new AlarmEventArgs(world,device, summaryState));
			}
		}

		private static void OnAllAlarmsAcknowledged()
		{
			if (AllAlarmsAcknowledged != null)
			{
				AllAlarmsAcknowledged(null, EventArgs.Empty);
			}
		}

		private static void OnAlarmsAcknowledgementIsRequired()
		{
			if (AlarmsAcknowledgementIsRequired != null)
			{
				AlarmsAcknowledgementIsRequired(null, EventArgs.Empty);
			}
		}

		#endregion

		/// <summary>
		/// Only one manager loop runs at a time: a non-null handle means it is running, and the
		/// loop sets the handle back to null when it exits.
		/// </summary>
		private static void StartAlarmRequestManager()
		{
			lock (_alarmNotificationServiceLock)
			{
				// Setting the pending flag keeps an already running loop from exiting on this
				// pass.
				_alarmRequestsPending = true;

				if (_alarmRequestManagerWaitHandle == null)
				{
					_stopAlarmRequestManager = false;
					_alarmRequestManagerWaitHandle = new EventWaitHandle(false, EventResetMode.AutoReset);

					ThreadPool.QueueUserWorkItem(RunAlarmRequestManager);
				}
			}
		}

		/// <summary>
		/// The handle is read without the lock; if the loop has just cleared it, the stop signal is
		/// lost and only the flag remains.
		/// </summary>
		private static void StopAlarmRequestManager()
		{
			// If the alarm request manager is running, signal it to stop.
			if (_alarmRequestManagerWaitHandle != null)
			{
				_stopAlarmRequestManager = true;

				if (_alarmRequestManagerWaitHandle != null)
				{
					_alarmRequestManagerWaitHandle.Set();
				}
			}
		}

		/// <summary>
		/// Every pass re-sends requests to online devices whose last request is newer than their
		/// last update and is older than the timeout. It sleeps until the earliest next due time,
		/// capped at one timeout, and exits when nothing is pending.
		/// </summary>
		public static void RunAlarmRequestManager(object state)
		{
			while (!_stopAlarmRequestManager)
			{
				// Cleared before scanning; a device still waiting, or a StartAlarmRequestManager
				// call during the pass, sets it again.
				_alarmRequestsPending = false;

				DateTime currentTime = DateTime.Now;
				DateTime nextWakeTime = DateTime.Now;
				nextWakeTime += TimeSpan.FromMilliseconds(NetworkSettingsProvider.Settings.AlarmServiceRequestTimeoutInMilliseconds);

				lock (_alarmNotificationServiceLock)
				{
                    // Determine which device or devices need a re-request depending on when it was requested last...
                    foreach (Dictionary<DeviceTypeId, DeviceAlarmListing> deviceDict in _alarmDictionary.Values)
                    {
                        foreach (DeviceAlarmListing device in deviceDict.Values)
                        {
                            // Only requst the state for a device if that device is online, and the last time requested was older than the
                            // TimeOfLastUpdate...
                            if (DeviceService.IsDeviceOnline(device.World, device.Device) && device.TimeOfLastRequest > device.TimeOfLastUpdate)
                            {
                                // Example: with a 5000 ms timeout and a request at 10:00:00.000, a
                                // re-send is due at 10:00:05.000.
                                currentTime = device.TimeOfLastRequest;
                                DateTime nextRequestTime = currentTime.AddMilliseconds(NetworkSettingsProvider.Settings.AlarmServiceRequestTimeoutInMilliseconds);

                                if (nextRequestTime <= DateTime.Now)
                                {
                                    // The re-sent request sets a new TimeOfLastRequest, so the
                                    // device stays pending until a reply updates it.
                                    RequestAlarmState(device.World, device.Device);
                                    currentTime = DateTime.Now;
                                    nextRequestTime = currentTime.AddMilliseconds(NetworkSettingsProvider.Settings.AlarmServiceRequestTimeoutInMilliseconds);
                                }

                                _alarmRequestsPending = true;

                                // Update the next timer to reply if necessary
                                if (nextRequestTime < nextWakeTime)
                                {
                                    nextWakeTime = nextRequestTime;
                                }
                            }
                        }
                    }
                }

				lock (_alarmNotificationServiceLock)
				{
					if (!_alarmRequestsPending)
					{
						break;
					}
				}

				// A due time already past gives a negative value and the loop repeats without
				// waiting.
				int millisecondsToSleep = (int)nextWakeTime.Subtract(DateTime.Now).TotalMilliseconds;

				if (millisecondsToSleep > 0)
				{
					// Wait until it's time to fire an event...
					_alarmRequestManagerWaitHandle.WaitOne(millisecondsToSleep);
				}
				else if (millisecondsToSleep == 0 && nextWakeTime != DateTime.Now)
				{
					// Yield for 50 msecs since we weren't fast enough to keep up
					_alarmRequestManagerWaitHandle.WaitOne(50);
				}
			}

			// Clearing the handle lets the next StartAlarmRequestManager call start a new loop.
			_alarmRequestManagerWaitHandle = null;
		}
	}

	#region EventArgs Classes

	#region AlarmEventArgs

	public class AlarmEventArgs : EventArgs
	{
		#region Public methods and properties

		public AlarmEventArgs(byte world, DeviceTypeId device, AlarmStates state)
		{
			this.World = world;
			this.Device = device;
			this.State = state;
		}

		public DeviceTypeId Device
		{
			get { return _device; }
			private set { _device = value; }
		}

		public AlarmStates State
		{
			get { return _state; }
			private set { _state = value; }
		}

		public byte World
		{
			get { return _world; }
			private set { _world = value; }
		}
		#endregion

		#region Data members

		private byte _world;
		private DeviceTypeId _device;
		private AlarmStates _state;

		#endregion
	}
	#endregion

	#region AlarmAcknowledgeEventArgs

	public class AlarmAcknowledgeEventArgs : EventArgs
	{
	}
	#endregion

	#endregion
}

#endregion
