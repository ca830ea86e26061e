/*
 * Runs a process-wide network layer for Teltetia devices. It picks a network path: raw CobraNet
 * capture through a RawNetworkDevice, or interworld tunnelling when InterworldService is
 * available. It starts and stops the dependent services, sends outgoing packets on the chosen
 * path, and matches incoming packets to the actions waiting for replies. InitialiseService hooks
 * the discovery, protocol, interworld and security events, and setting Online to true starts the
 * received-packet thread and picks the path. An outgoing action may wait in the discovery queue
 * until its device's MAC address is known, then sends. An action that needs a reply goes into the
 * pending receive queue, which the processor thread merges into the receive queue before it offers
 * each arriving packet to the oldest waiting action first.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Threading;
using System.Text;
using System.IO;

using Teltetia.Devices;
using Teltetia.Network.Protocols;
using Teltetia.Network.Settings;

using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Net.Security;


namespace Teltetia.Network.Services
{
	public static class NetworkService
	{
		#region Variables

		/// <summary>
		/// Default device type reported by a GUI; the InitialiseService overload that takes a
		/// DeviceTypeId replaces it before hooking up events.
		/// </summary>
		private static DeviceTypeId						_deviceTypeId				= new DeviceTypeId(DeviceType.GUI, 1);
		/// <summary>
		/// DoesAnActiveNetworkPathExistsToThisWorld compares against this world: only this world
		/// counts as reachable over CobraNet.
		/// </summary>
		private static byte								_localWorld					= 1;

		/// <summary>
		/// Guards the discovery queue below; it is held by OnDeviceDiscovered and
		/// RegisterTransmitAction and cleared under it when going offline.
		/// </summary>
		private static object							_discoveryQueueLock			= new object();
		/// <summary>
		/// Actions whose destination MAC address was unknown when they were sent; new entries go in
		/// at index 0 and stay until their device is discovered, their timeout passes or they
		/// finish.
		/// </summary>
		private static List<NetworkActionNeedingDiscovery> _networkActionNeedingDiscoveryQueue = new List<NetworkActionNeedingDiscovery>();

		/// <summary>
		/// When both receive locks are taken, this one is always taken first (ProcessReceivedPacket
		/// and ReceiveActionTimedout), which keeps the two from deadlocking.
		/// </summary>
		private static object							_receiveQueueLock			= new object();
		/// <summary>
		/// Actions being offered incoming packets; only the processor thread, the timeout path and
		/// the offline path change it.
		/// </summary>
		private static List<Teltetia.Network.NetworkActions.NetworkAction> _networkActionReceiveQueue	= new List<Teltetia.Network.NetworkActions.NetworkAction>();

		private static object							_pendingReceiveQueueLock	= new object();
		/// <summary>
		/// Staging list filled by RegisterReceiveAction under its own lock, so registering does not
		/// wait on the receive lock held while a packet is processed; it is merged into the receive
		/// queue at the start of every processed packet.
		/// </summary>
		private static List<Teltetia.Network.NetworkActions.NetworkAction> _pendingNetworkActionReceiveQueue = new List<Teltetia.Network.NetworkActions.NetworkAction>();

		private static RawNetworkDevice			_networkInterface			= null;

		/// <summary>
		/// Producer/consumer pair: the packet-received handler enqueues and signals the wait
		/// handle, and the processor thread dequeues and otherwise blocks on it.
		/// </summary>
		private static object							_receivedPacketsQueueLock	= new object();
		private static Queue<ReceivedPacket>			_receivedPacketsQueue		= new Queue<ReceivedPacket>();
		private static EventWaitHandle					_networkServiceReceivedPacketProcessorWaitHandle;
		/// <summary>
		/// Checked at the top of each processor loop; setting it alone does not stop a thread
		/// blocked in WaitOne, so the Online setter also signals the wait handle.
		/// </summary>
		private static bool								_stopNetworkServiceReceivedPacketProcessor = false;
		private static Thread							_networkServiceReceivedPacketProcessorThread;

		private static bool								_initialised				= false;

		/// <summary>
		/// Stays None until Online is set to true; the Online getter and SendPacket both switch on
		/// it.
		/// </summary>
		private static TeltetiaNetworkPaths				_activeNetworkPath			= TeltetiaNetworkPaths.None;
		/// <summary>
		/// Starts as Verified, so IsSecurityVerified reports true before any verification notice;
		/// going offline or a restriction notice sets Restricted.
		/// </summary>
		private static TeltetiaNetworkStates				_networkState				= TeltetiaNetworkStates.Verified;
		/// <summary>
		/// Null means no system password is in use; otherwise it holds a hash from
		/// ComputeSystemPasswordHash or the value taken from ConfigServerService.
		/// </summary>
		private static byte[]							_systemPasswordHash			= null;
		private static object							networkSecurityStateLock	= new object();
		/// <summary>
		/// Together with the paging flag, this decides whether RestartServices and StopServices
		/// touch the optional services; each call reads the flag's current value, not the value in
		/// force when the services were started.
		/// </summary>
		private static bool								alarmServiceIsEnabled		= false;
		private static bool								pagingServiceIsEnabled		= false;

		#endregion
		#region Network Security

		public static event EventHandler NetworkTakenOnline;
		public static event EventHandler NetworkTakenOffline;
		public static event EventHandler NetworkRestricted;
		public static event EventHandler NetworkSecurityVerified;
		public static event EventHandler NetworkSecurityVerificationFailed;
		public static event EventHandler ActiveNetworkPathChanged;
		public static event EventHandler SystemPasswordChanged;

		public static bool								IsSecurityVerified			{ get { if (_networkState == TeltetiaNetworkStates.Verified) return true; return false; } }
		public static bool								IsRestricted				{ get { if (_networkState == TeltetiaNetworkStates.Restricted) return true; return false; } }

		public static DeviceTypeId						GUIDeviceTypeId
		{
			get { return _deviceTypeId; }
			private set
			{
				_deviceTypeId = value;
			}
		}

        /// <summary>
        /// Swapping the interface stops capture on the old one first; the new one is only
        /// subscribed for capture errors and starts capturing later through StartNetworkInterface.
        /// </summary>
        public static RawNetworkDevice NetworkInterface
		{
			get
			{
				return _networkInterface;
			}

			set
			{
				if (_networkInterface != null && _networkInterface.IsCapturing)
				{
					_networkInterface.StopCapturing();
				}

				_networkInterface = value;

				if (_networkInterface != null)
				{
                    _networkInterface.OnCapturingError += new EventHandler(OnNetworkInterfaceCapturingError);
				}
			}
		}

		/// <summary>
		/// With no interface this returns six zero bytes, which SendPacket then stamps as the
		/// packet source.
		/// </summary>
		public static byte[] MACAddress
		{
			get
			{
				if (NetworkInterface != null)
				{
					return NetworkInterface.MACAddress;
				}
				else
				{
					return new byte[6];
				}
			}
		}

		public static string IPAddress
		{
			get
			{
				if (NetworkInterface != null)
				{
                    return NetworkInterface.NetworkInterfaceInfo.IPAddress;
				}
				else
				{
					return "No Active NIC";
				}
			}
		}

		public static byte								LocalWorldID
		{
			get
			{
				return _localWorld;
			}
            set
            {
                byte previousWorld = _localWorld;

                _localWorld = value;
            }
		}

		/// <summary>
		/// Over CobraNet the network counts as online only while the interface is capturing;
		/// tunnelling counts as online whenever it is the active path.
		/// </summary>
		public static bool Online
		{
			get
			{
				switch (ActiveNetworkPath)
				{
					case TeltetiaNetworkPaths.None:
						return false;

					case TeltetiaNetworkPaths.CobraNet:
						if (_networkInterface != null && _networkInterface.IsCapturing)
						{
							return true;
						}
						break;

					case TeltetiaNetworkPaths.InterworldTunnelling:
						return true;
				}

				return false;
			}

			// The whole transition runs under the security-state lock; the inner lock on the same
			// object does not deadlock because Monitor locks are reentrant, and the online or
			// offline event is raised only after the lock is released.
			set
			{
				lock (networkSecurityStateLock)
				{
					if (value == false)
					{
						// Packets still queued are dropped unprocessed.
						_receivedPacketsQueue.Clear();

						// Setting the flag and then signalling the handle lets a thread blocked in
						// WaitOne wake, see the flag and leave its loop; Join waits for that, so
						// no packet is being processed while the action queues are cleared below.
						_stopNetworkServiceReceivedPacketProcessor = true;

						if (_networkServiceReceivedPacketProcessorWaitHandle != null)
						{
							_networkServiceReceivedPacketProcessorWaitHandle.Set();
						}

						if (_networkServiceReceivedPacketProcessorThread != null)
						{
							_networkServiceReceivedPacketProcessorThread.Join();
						}

						lock (_discoveryQueueLock)
						{
							_networkActionNeedingDiscoveryQueue.Clear();
						}

						lock (_receiveQueueLock)
						{
							_networkActionReceiveQueue.Clear();
						}

						lock (_pendingReceiveQueueLock)
						{
							_pendingNetworkActionReceiveQueue.Clear();
						}

						// Dependent services are finalised before the interworld service, and
						// capture stops after both.
						StopServices();

						InterworldService.FinaliseService();

						// Now make the required changes

						switch (ActiveNetworkPath)
						{
							case TeltetiaNetworkPaths.CobraNet:
								StopNetworkInterface();
								break;

							case TeltetiaNetworkPaths.InterworldTunnelling:
								break;
						}

						_activeNetworkPath = TeltetiaNetworkPaths.None;

						lock (networkSecurityStateLock)
						{
							_networkState = TeltetiaNetworkStates.Restricted;
						}
					}
					else
					{
						// Each time the network goes online it gets a new wait handle and
						// processor thread; the auto-reset handle releases one WaitOne per Set,
						// and packets that arrive while the thread is busy are still handled
						// because the loop drains the queue before waiting.
						_receivedPacketsQueue.Clear();

						_stopNetworkServiceReceivedPacketProcessor = false;

						_networkServiceReceivedPacketProcessorWaitHandle = new EventWaitHandle(false, EventResetMode.AutoReset);
						_networkServiceReceivedPacketProcessorThread = new Thread(NetworkServiceReceivedPacketProcessor);
						_networkServiceReceivedPacketProcessorThread.Name = "Network Service Received Packet Processor";
						_networkServiceReceivedPacketProcessorThread.Start();

						// The interworld service restarts first so IsAvailable is current when the
						// path is chosen: tunnelling when it is available, otherwise raw CobraNet
						// capture.
						InterworldService.RestartService();
						InterworldService.NetworkTakenOnline();

						if (InterworldService.IsAvailable == false)
						{
							StartNetworkInterface();

							_activeNetworkPath = TeltetiaNetworkPaths.CobraNet;
						}
						else
						{
							_activeNetworkPath = TeltetiaNetworkPaths.InterworldTunnelling;
						}

						// Services restart only after a path is set, so anything they send goes
						// through SendPacket with an active path.
						RestartServices();
					}
				}

				if (value == true)
				{
					OnNetworkServiceTakenOnline();
				}
				else
				{
					OnNetworkServiceTakenOffline();
				}
			}
		}

		public static TeltetiaNetworkPaths ActiveNetworkPath
		{
			get
			{
				return _activeNetworkPath;
			}
		}

		public static bool SystemPasswordEntered
		{
			get
			{
				if (_systemPasswordHash == null)
					return false;

				return true;
			}
		}

		internal static byte[] SystemPasswordHash
		{
			get
			{
				return _systemPasswordHash;
			}
		}

		public static bool AlarmServiceEnabled		{ get { return alarmServiceIsEnabled; } set { alarmServiceIsEnabled = value; } }
		public static bool PagingServiceEnabled		{ get { return pagingServiceIsEnabled; } set { pagingServiceIsEnabled = value; } }

		#endregion
		#region Services

		/// <summary>
		/// Restarts the fixed set of services in a fixed order; Alarm and Paging restart only if
		/// their flags are set at the time of the call.
		/// </summary>
		private static void RestartServices()
		{
			DiscoveryService.RestartService();
			NetworkSemaphoreService.RestartService();
			ControlHandleService.RestartService();
			LiveControlService.RestartService();
			MeteringService.RestartService();
			TimesyncService.RestartService();
			EmergencyService.RestartService();
			ELDStatusService.RestartService();
			SystemMuteService.RestartService();
			ZoneService.RestartService();

			if (AlarmServiceEnabled)
			{
				AlarmService.RestartService();
			}

			if (PagingServiceEnabled)
			{
				PagingService.RestartService();
			}
		}

		/// <summary>
		/// Finalises the same services in the same order as RestartServices, with the same flag
		/// checks.
		/// </summary>
		private static void StopServices()
		{
			DiscoveryService.FinaliseService();
			NetworkSemaphoreService.FinaliseService();
			ControlHandleService.FinaliseService();
			LiveControlService.FinaliseService();
			MeteringService.FinaliseService();
			TimesyncService.FinaliseService();
			EmergencyService.FinaliseService();
			ELDStatusService.FinaliseService();
			SystemMuteService.FinaliseService();
			ZoneService.FinaliseService();

			if (AlarmServiceEnabled)
			{
				AlarmService.FinaliseService();
			}

			if (PagingServiceEnabled)
			{
				PagingService.FinaliseService();
			}
		}

		#endregion
		#region Event Handlers

		/// <summary>
		/// Moves between the two paths only when the current path is the other one; while offline
		/// (path None) an availability change does nothing, and the path-changed event fires only
		/// if the path really changed.
		/// </summary>
		private static void OnInterworldServiceStatusChanged(object sender, EventArgs e)
		{
			TeltetiaNetworkPaths previousNetworkPath = _activeNetworkPath;

			if (InterworldService.IsAvailable == false)
			{
				if (ActiveNetworkPath == TeltetiaNetworkPaths.InterworldTunnelling)
				{
					StartNetworkInterface();

					_activeNetworkPath = TeltetiaNetworkPaths.CobraNet;
				}
			}
			else
			{
				if (ActiveNetworkPath == TeltetiaNetworkPaths.CobraNet)
				{
					StopNetworkInterface();

					_activeNetworkPath = TeltetiaNetworkPaths.InterworldTunnelling;
				}
			}

			if (previousNetworkPath != _activeNetworkPath)
			{
				OnActiveNetworkPathChanged();
			}
		}

		/// <summary>
		/// Runs on each discovery event: it purges timed-out or finished actions and sends every
		/// waiting action aimed at the discovered device in that world.
		/// </summary>
		private static void OnDeviceDiscovered(DeviceDiscoveredEventArgs e)
		{
			lock (_discoveryQueueLock)
			{
				if (_networkActionNeedingDiscoveryQueue.Count > 0)
				{
					// Walking backwards means Remove shifts only entries already visited. Entries
					// expire only when some discovery event arrives, because nothing else scans
					// this list.
					for (int index = _networkActionNeedingDiscoveryQueue.Count - 1; index >= 0; index--)
					{
						NetworkActionNeedingDiscovery networkActionNeedingDiscovery = _networkActionNeedingDiscoveryQueue[index];

						// The deadline is fixed when the action is parked; for example, with a
						// 2000 ms discovery timeout, an action parked at 10:00:00.000 is dropped
						// on the first discovery event after 10:00:02.000.
						if ((networkActionNeedingDiscovery.DiscoveryTimeout < DateTime.Now) || (networkActionNeedingDiscovery.NetworkAction.IsFinished == true))
						{
							if (networkActionNeedingDiscovery.NetworkAction.IsFinished == true)
							{
								NetworkServiceConsole.LogToConsole(typeof(NetworkService), "NS: Removed finished action needing discovery for W:" + networkActionNeedingDiscovery.NetworkAction.World.ToString() + " " + networkActionNeedingDiscovery.NetworkAction.PacketToSend.DestinationDevice.ToString());
							}
							else
							{
								NetworkServiceConsole.LogToConsole(typeof(NetworkService), "NS: Timed out action needing discovery for W:" + networkActionNeedingDiscovery.NetworkAction.World.ToString() + " " + networkActionNeedingDiscovery.NetworkAction.PacketToSend.DestinationDevice.ToString());
							}

							_networkActionNeedingDiscoveryQueue.Remove(networkActionNeedingDiscovery);
						}
						else if ((e.World == networkActionNeedingDiscovery.NetworkAction.World) && (networkActionNeedingDiscovery.NetworkAction.PacketToSend.DestinationDevice == e.Device))
						{
							NetworkServiceConsole.LogToConsole(typeof(NetworkService), "NS: Discovered Device for waiting action in W:" + e.World.ToString() + " " + e.Device.ToString());

							// The action gets the discovered MAC address and its WaitingToSend bit
							// set before it is handed back to RegisterTransmitAction; that call
							// runs while the discovery lock is held, including its possible 100 ms
							// sleep.
							networkActionNeedingDiscovery.NetworkAction.PacketToSend.Destination = e.MACAddress;
							networkActionNeedingDiscovery.NetworkAction.SetStatusBit(NetworkActions.NetworkActionStatus.WaitingToSend);
							_networkActionNeedingDiscoveryQueue.Remove(networkActionNeedingDiscovery);

							RegisterTransmitAction(networkActionNeedingDiscovery.NetworkAction);
						}
					}
				}
			}
		}

		/// <summary>
		/// Only queues the packet and wakes the processor thread, so the thread raising the
		/// protocol event does no matching work; the wake relies on the wait handle created when
		/// the network went online.
		/// </summary>
		private static void OnKermitPacketArrived(object sender, byte world, BaseKermitPacket packet, KermitProtocolSubtypeNumbers packetSubType)
		{
			ReceivedPacket receivedPacket = new ReceivedPacket(world, packet);

			lock (_receivedPacketsQueueLock)
			{
				_receivedPacketsQueue.Enqueue(receivedPacket);
			}

			WakeupNetworkServiceReceivedPacketProcessor();
		}

		/// <summary>
		/// Going offline runs on its own background thread at raised priority, so the capture-error
		/// callback returns without waiting for the shutdown, which joins the processor thread and
		/// stops capture.
		/// </summary>
		private static void OnNetworkInterfaceCapturingError(object source, EventArgs e)
		{
			Thread networkStopThread = new Thread(TakeOffLine);
			networkStopThread.Name = "Network Service Stop Thread";
			networkStopThread.Priority = ThreadPriority.AboveNormal;
			networkStopThread.IsBackground = true;
			networkStopThread.Start();
		}

		private static void TakeOffLine()
		{
			Online = false;
		}

		#endregion
		#region Network Security Service Event Handlers

		/// <summary>
		/// A verification notice is applied only while online; when offline it is ignored and the
		/// state stays Restricted.
		/// </summary>
		private static void OnNetworkSecurityServiceNotificationOfNetworkSecurityVerfication(object sender, EventArgs e)
		{
			lock (networkSecurityStateLock)
			{
				if (Online == true)
				{
					_networkState = TeltetiaNetworkStates.Verified;
					OnNetworkSecurityVerified();
				}
			}
		}

		/// <summary>
		/// A failed verification raises the event but leaves the network state as it is.
		/// </summary>
		private static void OnNetworkSecuirtyServiceNotificationOfNetworkSecurityVerificationFailed(object sender, EventArgs e)
		{
			lock (networkSecurityStateLock)
			{
				if (Online == true)
				{
					OnNetworkSecurityVerificationFailed();
				}
			}
		}

		/// <summary>
		/// A restriction applies whether or not the network is online.
		/// </summary>
		private static void OnNetworkSecurityServiceNotificationOfNetworkRestriction(object sender, EventArgs e)
		{
			lock (networkSecurityStateLock)
			{
				_networkState = TeltetiaNetworkStates.Restricted;
				OnNetworkRestricted();
			}
		}

		#endregion
		#region Event Callers

		/// <summary>
		/// The event callers in this region pass a null sender because the service is static.
		/// </summary>
		private static void OnNetworkSecurityVerified()
		{
			if (NetworkSecurityVerified != null)
			{
				NetworkSecurityVerified(null, EventArgs.Empty);
			}
		}

		private static void OnNetworkSecurityVerificationFailed()
		{
			if (NetworkSecurityVerificationFailed != null)
			{
				NetworkSecurityVerificationFailed(null, EventArgs.Empty);
			}
		}

		private static void OnNetworkRestricted()
		{
			if (NetworkRestricted != null)
			{
				NetworkRestricted(null, EventArgs.Empty);
			}
		}

		private static void OnNetworkServiceTakenOnline()
		{
			if (NetworkTakenOnline != null)
			{
				NetworkTakenOnline(null, EventArgs.Empty);
			}
		}

		private static void OnActiveNetworkPathChanged()
		{
			NetworkServiceConsole.LogToConsole(typeof(NetworkService), "NS: Active Network Path Changed To: " + _activeNetworkPath.ToString());

			if (ActiveNetworkPathChanged != null)
			{
				ActiveNetworkPathChanged(null, EventArgs.Empty);
			}
		}

		private static void OnNetworkServiceTakenOffline()
		{
			if (NetworkTakenOffline != null)
			{
				NetworkTakenOffline(null, EventArgs.Empty);
			}
		}

		private static void OnSystemPasswordChanged()
		{
			if (SystemPasswordChanged != null)
			{
				SystemPasswordChanged(null, EventArgs.Empty);
			}
		}

		#endregion
		#region Starting/Stopping Networks

		private static void StopNetworkInterface()
		{
			if ((_networkInterface != null) && (_networkInterface.IsCapturing == true))
			{
				_networkInterface.StopCapturing();
				NetworkServiceConsole.LogToConsole(typeof(NetworkService), "Network Service - CobraNet Capturing Stopped...");
			}
		}

		/// <summary>
		/// The else branch runs both when capture is already on and when no interface is set; both
		/// cases log the same message.
		/// </summary>
		private static void StartNetworkInterface()
		{
			if ((_networkInterface != null) && (_networkInterface.IsCapturing == false))
			{
				_networkInterface.StartCapturing();
				NetworkServiceConsole.LogToConsole(typeof(NetworkService), "Network Service - CobraNet Capturing Started...");
			}
			else
			{
				NetworkServiceConsole.LogToConsole(typeof(NetworkService), "Network Service - CobraNet Capturing Unable to Be Started as Still Running??...");
			}
		}

		#endregion
		#region Initialising and Finalising

		/// <summary>
		/// Initialises operation of the Network Service, hooking it up to the discovery, protocol, interworld and network security
		/// services. If this service has already been initialised, this second (and subsequent) calls will be ignored.
		/// </summary>
		/// <param name="guiDeviceTypeId">
		/// This is used when in a GUI to specifiy what the GUIs device type is.
		/// It is not for use with devices that are acting as Audio Processors
		/// as the device type is already known in this case.
		/// </param>
		public static void InitialiseService(DeviceTypeId guiDeviceTypeId)
		{
			// The type id is stored before hooking up, so it is in place even when the service is
			// already initialised and the rest of the call does nothing.
			GUIDeviceTypeId = guiDeviceTypeId;
			InitialiseService();
		}

		/// <summary>
		/// Initialises operation of the Network Service, hooking it up to the discovery, protocol, interworld and network security
		/// services. If this service has already been initialised, this second (and subsequent) calls will be ignored.
		/// </summary>
		public static void InitialiseService()
		{
			// The guard makes repeat calls do nothing. The certificate callback is added to
			// ServicePointManager, so it applies to every HTTPS connection in the process.
			if (_initialised == false)
			{
				DiscoveryService.DeviceDiscovered						+= new DeviceDiscoveredHandler(OnDeviceDiscovered);
				KermitProtocolHandler.KermitPacketReceived				+= new KermitPacketArrivedHandler(OnKermitPacketArrived);
				InterworldService.InterworldServiceAvailabilityChanged	+= new EventHandler(OnInterworldServiceStatusChanged);
				
				NetworkSecurityService.NetworkRestricted				+= new EventHandler(OnNetworkSecurityServiceNotificationOfNetworkRestriction);
				NetworkSecurityService.NetworkSecurityVerified			+= new EventHandler(OnNetworkSecurityServiceNotificationOfNetworkSecurityVerfication);
				NetworkSecurityService.NetworkSecurityVerificationFailed += new EventHandler(OnNetworkSecuirtyServiceNotificationOfNetworkSecurityVerificationFailed);
				System.Net.ServicePointManager.ServerCertificateValidationCallback += new System.Net.Security.RemoteCertificateValidationCallback(Security.CertificateValidation.OnServerCertificateValidationCallback);

				_initialised = true;
			}
		}

		/// <summary>
		/// Stop method to provide complete control over the Network Service. It will not start automatically.
		/// </summary>
		public static void FinaliseService()
		{
			// Removing a handler through a new delegate instance works because delegate removal
			// compares target and method. This neither stops the processor thread nor stops
			// capture, but setting the path to None makes the Online getter report false.
			if (_initialised == true)
			{
				DiscoveryService.DeviceDiscovered													-= new DeviceDiscoveredHandler(OnDeviceDiscovered);

				StopServices();
				InterworldService.FinaliseService();
				InterworldService.FlushInterworldGateways();

				KermitProtocolHandler.KermitPacketReceived											-= new KermitPacketArrivedHandler(OnKermitPacketArrived);
				InterworldService.InterworldServiceAvailabilityChanged								-= new EventHandler(OnInterworldServiceStatusChanged);

				_activeNetworkPath = TeltetiaNetworkPaths.None;
				
				_systemPasswordHash = null;

				NetworkSecurityService.NetworkRestricted											-= new EventHandler(OnNetworkSecurityServiceNotificationOfNetworkRestriction);
				NetworkSecurityService.NetworkSecurityVerified										-= new EventHandler(OnNetworkSecurityServiceNotificationOfNetworkSecurityVerfication);
				NetworkSecurityService.NetworkSecurityVerificationFailed							-= new EventHandler(OnNetworkSecuirtyServiceNotificationOfNetworkSecurityVerificationFailed);
				System.Net.ServicePointManager.ServerCertificateValidationCallback					-= new System.Net.Security.RemoteCertificateValidationCallback(Security.CertificateValidation.OnServerCertificateValidationCallback);

				_initialised = false;
			}
		}

		/// <summary>
		/// Convenience method combining a stop and start to provide a single "restart service" method. 
		/// </summary>
		public static void RestartService()
		{
			// The GUI device type id survives a restart because the parameterless
			// InitialiseService leaves it untouched.
			FinaliseService();
			InitialiseService();
		}

		#endregion
		#region Receive/transmit queue handling

		/// <summary>
		/// Clearing WaitingForResponse first means that if the processor thread meets this action
		/// before it is removed, it prunes the action instead of offering it a packet. The action
		/// is looked for in the main receive list first and, if not there, removed from the pending
		/// list.
		/// </summary>
		internal static void ReceiveActionTimedout(NetworkActions.NetworkAction action)
		{
			if (_receivedPacketsQueue.Count > 0)
			{
				Console.WriteLine("Timing out and there are " + _receivedPacketsQueue.Count.ToString() + " packets waiting to be processed");
			}

			lock (_receiveQueueLock)
			{
				action.ClearStatusBit(NetworkActions.NetworkActionStatus.WaitingForResponse);

				if (_networkActionReceiveQueue.Contains(action))
				{
					_networkActionReceiveQueue.Remove(action);
					return;
				}

				lock (_pendingReceiveQueueLock)
				{
					_pendingNetworkActionReceiveQueue.Remove(action);
				}
			}
		}

		/// <summary>
		/// Only an action still waiting for a response is staged; any earlier received packet is
		/// cleared and the action goes in at index 0, so the pending list holds the newest first.
		/// </summary>
		public static void RegisterReceiveAction(NetworkActions.NetworkAction action)
		{
			lock (_pendingReceiveQueueLock)
			{
				if (action.IsWaitingForResponse == true)
				{
					action.PacketReceived = null;
					_pendingNetworkActionReceiveQueue.Insert(0, action);
				}
				else
				{
					NetworkServiceConsole.LogToConsole(typeof(NetworkService), "NS: action timed out before making pending receive queue...");
				}
			}
		}

		/// <summary>
		/// With a received-packet backlog, the caller sleeps 100 ms before sending.
		/// </summary>
		public static void RegisterTransmitAction(NetworkActions.NetworkAction action)
		{
			if (_receivedPacketsQueue.Count > 0)
			{
				Thread.Sleep(100);
			}

			if (action.IsWaitingToSend == true)
			{
				// When the MAC address is unknown, the action is parked with a discovery deadline
				// and nothing is sent; OnDeviceDiscovered later fills in the address and calls
				// back into this method.
				if (action.PacketToSend.NeedsMACAddress == true)
				{
					byte[] macAddress = DiscoveryService.GetDevicesMACAddress(action.World, action.PacketToSend.DestinationDevice);

					if (macAddress == null)
					{
						NetworkServiceConsole.LogToConsole(typeof(NetworkService), "NS: Need to discover for " + action.PacketToSend.DestinationDevice + " in World: " + action.World.ToString() + " Action: " + action.GetType().ToString() + " Packet: " + action.PacketToSend.GetType().ToString());

						lock (_discoveryQueueLock)
						{
							_networkActionNeedingDiscoveryQueue.Insert(0, new NetworkActionNeedingDiscovery(action, NetworkSettingsProvider.Settings.DiscoverOneDeviceTimeoutInMilliseconds));
						}

						return;
					}

					action.PacketToSend.Destination = macAddress;
				}

				// The receive action is registered before the packet goes out, so a reply that
				// arrives at once is already matched against it in the next merge of the pending
				// list.
				if (action.ResponseRequired == true)
				{
					action.SetStatusBit(NetworkActions.NetworkActionStatus.WaitingForResponse);

					RegisterReceiveAction(action);
				}

				action.ClearStatusBit(NetworkActions.NetworkActionStatus.WaitingToSend);

				SendPacket(action.World, action.PacketToSend);
			}
			else
			{
				NetworkServiceConsole.LogToConsole(typeof(NetworkService), "Trying to transmit and there is nothing to send: " + action.ToString());
			}
		}

		/// <summary>
		/// For example, with LocalWorldID 1 and an active CobraNet path, world 1 is reachable;
		/// world 2 is reachable only if it has interworld gateways and an open tunnel, whatever the
		/// active path is.
		/// </summary>
		public static bool DoesAnActiveNetworkPathExistsToThisWorld(byte world)
		{
			if ((world == LocalWorldID) && (_activeNetworkPath == TeltetiaNetworkPaths.CobraNet))
			{
				return true;
			}

			if (InterworldService.DoInterworldGatewaysExistForWorld(world) && InterworldService.IsInterworldTunnelOpenForWorld(world))
			{
				return true;
			}

			return false;
		}

        /// <summary>
        /// With no path the packet is discarded without a message. Over CobraNet the raw bytes go
        /// out whatever world is given; over tunnelling the packet needs gateways, an open tunnel
        /// and a supported packet type, and a closed tunnel drops it without a message.
        /// </summary>
        public static void SendPacket(byte world, BaseKermitPacket baseKermitPacket)
        {
            if (ActiveNetworkPath == TeltetiaNetworkPaths.None)
            {
                return;
            }

            baseKermitPacket.Source = MACAddress;

            switch (ActiveNetworkPath)
            {
                case TeltetiaNetworkPaths.CobraNet:
                    {
                        if (NetworkInterface != null)
                        {
                            NetworkInterface.SendPacket(baseKermitPacket.Bytes);
                        }
                        break;
                    }
                case TeltetiaNetworkPaths.InterworldTunnelling:
                default:
                    {
                        if (InterworldService.DoInterworldGatewaysExistForWorld(world) == true)
                        {
                            if (InterworldService.IsInterworldTunnelOpenForWorld(world) == true)
                            {
                                if (InterworldService.CheckWhetherPacketTypeIsSupportedViaInterworldTunnelling(world, baseKermitPacket) == true)
                                {
                                    InterworldService.SendPacketViaInterworldTunnelling(world, baseKermitPacket);
                                }
                                else
                                {
                                    Console.WriteLine("Packet dropped as protocol not enabled for World: " + world.ToString());
                                    Console.WriteLine(baseKermitPacket.ToString());
                                }
                            }
                        }
                        else
                        {
                            Console.WriteLine("Packet dropped as no path exists to World: " + world.ToString());
                            Console.WriteLine(baseKermitPacket.ToString());
                        }
                        break;
                    }
            }
        }

		/// <summary>
		/// Null or empty input gives null, meaning no password; otherwise this is the 16-byte MD5
		/// hash of the ASCII bytes, where .NET's ASCII encoding turns any non-ASCII character into
		/// '?' before hashing.
		/// </summary>
		internal static byte[] ComputeSystemPasswordHash(string systemPassword)
		{
			byte[] hash = null;

			if (string.IsNullOrEmpty(systemPassword))
			{
				hash = null;
			}
			else
			{
				MD5CryptoServiceProvider provider = new MD5CryptoServiceProvider();
				byte[] ideBytes = Encoding.ASCII.GetBytes(systemPassword);

				hash = provider.ComputeHash(ideBytes);
			}

			return hash;
		}

		/// <summary>
		/// The change event is raised even when the new hash equals the old one.
		/// </summary>
		public static void SpecifySystemPassword(string systemPassword)
		{
			_systemPasswordHash = ComputeSystemPasswordHash(systemPassword);

			if (_systemPasswordHash == null)
			{
				NetworkServiceConsole.LogToConsole(typeof(NetworkService), "No System Password in Use");
			}
			else
			{
				NetworkServiceConsole.LogToConsole(typeof(NetworkService), "System Password is in Use");
			}

			OnSystemPasswordChanged();
		}

		internal static void ActivateNewlyConfiguredSystemPassword()
		{
			NetworkServiceConsole.LogToConsole(typeof(NetworkService), "Switching to configured System Password");
			// The configured value is stored as the hash itself; no hashing happens here.
			_systemPasswordHash = ConfigServerService.SystemPassword;

			if (_systemPasswordHash == null)
			{
				NetworkServiceConsole.LogToConsole(typeof(NetworkService), "No System Password in Use");
			}
			else
			{
				NetworkServiceConsole.LogToConsole(typeof(NetworkService), "System Password is in Use");
			}

			OnSystemPasswordChanged();
		}

		#endregion
		#region Received Packet Processing done here

		private static void WakeupNetworkServiceReceivedPacketProcessor()
		{
			// The wait handle exists only after Online has been set to true.
			_networkServiceReceivedPacketProcessorWaitHandle.Set();
		}

		/// <summary>
		/// Each packet is dequeued under the lock but processed outside it, so
		/// OnKermitPacketArrived can keep queueing while a packet is matched; the thread blocks
		/// only when the queue is empty.
		/// </summary>
		private static void NetworkServiceReceivedPacketProcessor()
		{
			ReceivedPacket receivedPacket = null;
			bool reportExecutionTimeIssues = false;

			while (_stopNetworkServiceReceivedPacketProcessor == false)
			{
				receivedPacket = null;

				lock (_receivedPacketsQueueLock)
				{
					if (_receivedPacketsQueue.Count > 0)
					{
						receivedPacket = _receivedPacketsQueue.Dequeue();
					}
				}

				if (receivedPacket != null)
				{
					ProcessReceivedPacket(receivedPacket.World, receivedPacket.Packet);

					if (((DateTime.Now - receivedPacket.ArrivalTime).TotalMilliseconds > 0) && (reportExecutionTimeIssues == false))
					{
						reportExecutionTimeIssues = true;
					}
				}
				else
				{
					_networkServiceReceivedPacketProcessorWaitHandle.WaitOne();
					reportExecutionTimeIssues = false;
				}
			}
		}

		/// <summary>
		/// Only packets that implement ISourceDeviceSection are matched; a packet without a source
		/// device section is logged using the first six source bytes as a MAC address and then
		/// dropped.
		/// </summary>
		private static void ProcessReceivedPacket(byte world, BaseKermitPacket packet)
		{
			if (packet is ISourceDeviceSection)
			{
				if ((packet as ISourceDeviceSection).DeviceSection == null)
				{
					byte[] bytes = packet.Source;

					NetworkServiceConsole.LogToConsole(typeof(NetworkService), string.Format("Got a bad packet (missing Device Source Section) of type: " + packet.KermitProtocolSubType + " from {0:x2}:{1:x2}:{2:x2}:{3:x2}:{4:x2}:{5:x2}", bytes[0], bytes[1], bytes[2], bytes[3], bytes[4], bytes[5]));
					return;
				}

				DeviceTypeId receivedTypeId = (packet as ISourceDeviceSection).DeviceSection.DeviceTypeId;

				lock (_receiveQueueLock)
				{
					lock (_pendingReceiveQueueLock)
					{
						if (_pendingNetworkActionReceiveQueue.Count > 0)
						{
							// The staged actions go in at the front; since both lists keep the
							// newest first, the merged list runs from newest at index 0 to oldest
							// at the end.
							_networkActionReceiveQueue.InsertRange(0, _pendingNetworkActionReceiveQueue);
							_pendingNetworkActionReceiveQueue.Clear();
						}
					}

					if (_networkActionReceiveQueue.Count > 0)
					{
						// Scanning from the end offers each packet to the oldest action first, and
						// the first action that accepts it ends the scan, so one packet satisfies
						// at most one action. For example, with [C, B, A] and a packet that both A
						// and C accept, A gets it; actions no longer waiting are pruned only if
						// they come before the match.
						for (int index = _networkActionReceiveQueue.Count - 1; index >= 0; index--)
						{
							NetworkActions.NetworkAction action = _networkActionReceiveQueue[index];

							if (action.IsWaitingForResponse == true)
							{
								if (action.AttemptToProcessResponsePacket(receivedTypeId, packet) == true)
								{
									_networkActionReceiveQueue.Remove(action);
									break;
								}
							}
							else
							{
								_networkActionReceiveQueue.Remove(action);
								NetworkServiceConsole.LogToConsole(typeof(NetworkService), "############ Removed action " + action.ToString() + " " + DateTime.Now.Ticks.ToString());
							}
						}
					}
				}
			}
		}

		#endregion

        /// <summary>
        /// Only the first four bytes are checked; the array needs at least four of them, and for a
        /// 16-byte IPv6 address only its leading four bytes decide.
        /// </summary>
        public static bool IPAddressIsBlank(byte[] ipAddress)
        {
            if (ipAddress[0] == 0 && ipAddress[1] == 0 && ipAddress[2] == 0 && ipAddress[3] == 0)
                return true;

            return false;
        }

        /// <summary>
        /// The address bytes from GetAddressBytes go through the byte-array overload, so the same
        /// four-byte check applies.
        /// </summary>
        public static bool IPAddressIsBlank(System.Net.IPAddress ipAddress)
        {
            return IPAddressIsBlank(ipAddress.GetAddressBytes());
        }

		#region Subclasses

		/// <summary>
		/// The state checked by IsSecurityVerified and IsRestricted.
		/// </summary>
		private enum TeltetiaNetworkStates
		{
			Restricted,
			Verified,
		}

		/// <summary>
		/// Pairs a parked action with an absolute deadline, computed once from the current time
		/// plus the given milliseconds.
		/// </summary>
		private class NetworkActionNeedingDiscovery
		{
			#region Variables

			private NetworkActions.NetworkAction		_networkAction;
			private DateTime							_discoveryTimeout;

			#endregion
			#region Constructor

			public NetworkActionNeedingDiscovery(NetworkActions.NetworkAction action, int millisecondsForDiscovery)
			{
				NetworkAction = action;
				DiscoveryTimeout = DateTime.Now.AddMilliseconds(millisecondsForDiscovery);
			}

			#endregion
			#region Properties

			public DateTime DiscoveryTimeout
			{
				get { return _discoveryTimeout; }
				set { _discoveryTimeout = value; }
			}

			public NetworkActions.NetworkAction NetworkAction
			{
				get { return _networkAction; }
				set { _networkAction = value; }
			}
			#endregion
		}

		/// <summary>
		/// Holds one queued packet with the world it came from and the time it was queued; the time
		/// is taken in the constructor, inside OnKermitPacketArrived.
		/// </summary>
		private class ReceivedPacket
		{
			#region Variables

			private byte					_world;
			private BaseKermitPacket		_packet;
			private DateTime				_arrivalTime;

			#endregion
			#region constructor

			public ReceivedPacket(byte world, BaseKermitPacket packet)
			{
				World = world;
				Packet = packet;
				ArrivalTime = DateTime.Now;
			}

			#endregion
			#region Properties

			public byte World
			{
				get { return _world; }
				set { _world = value; }
			}

			public BaseKermitPacket Packet
			{
				get { return _packet; }
				private set { _packet = value; }
			}

			public DateTime ArrivalTime
			{
				get { return _arrivalTime; }
				private set { _arrivalTime = value; }
			}

			#endregion
		}

		#endregion
	}
}
