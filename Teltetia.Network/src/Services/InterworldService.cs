/*
 * Keeps, for each world number, a set of gateways and at most one live tunnel socket to that
 * remote world, and records which protocol types may be forwarded through each tunnel. Callers
 * add, update, remove and mark gateways under the dictionary lock and then each connection's own
 * Lock, and wake a background manager thread through an auto-reset wait handle. NetworkTakenOnline
 * starts the manager thread and FinaliseService stops it. The thread sweeps worlds 1 to 255, opens
 * a TCP connection to the next untried gateway of any world that has no tunnel, and tears down
 * tunnels that never finish connecting. Socket manager events update connection state, refresh the
 * protocol mask snapshot and raise this class's public events. IsAvailable is recomputed after
 * changes, and its event fires only when the value flips.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using Teltetia.Network.IP;
using Teltetia.Network.Services.Interworld;
using Teltetia.Network.Protocols;
using Teltetia.BinaryUtils;
using Teltetia.Network.Settings;
using System.Net.Sockets;
using Teltetia.Devices;

namespace Teltetia.Network.Services
{
    public static class InterworldService
    {
        /// <summary>
        /// Guards _interworldConnections; where this class holds it together with a connection's
        /// Lock, this one is acquired first.
        /// </summary>
        private static object _interworldConnectionsLock = new object();
        /// <summary>
        /// Auto-reset, so each Set releases one WaitOne in the manager loop. A Set made while
        /// nothing is waiting stays signalled until the next WaitOne consumes it, so a wake-up sent
        /// mid-sweep is not lost.
        /// </summary>
        private static EventWaitHandle _waitHandle = new EventWaitHandle(false, EventResetMode.AutoReset);

        /// <summary>
        /// Result of the last UpdateInterworldServiceStatus: true when at least one world has a
        /// usable gateway.
        /// </summary>
        private static bool _isAvailable = false;
        /// <summary>
        /// Makes repeated InitialiseService or FinaliseService calls do nothing until the other one
        /// has run.
        /// </summary>
        private static bool _initialised = false;

        private static Thread _interworldThread = null;
        /// <summary>
        /// Checked by the manager loop on every world step and by its gateway retry loop.
        /// FinaliseService sets it before waking and joining the thread.
        /// </summary>
        private static bool _stopInterworldConnectionManager = false;

        private const int TimeToSleepToAllowInterworldTunnelsToConnectInMilliseconds = 5000;
        /// <summary>
        /// Longest end-of-sweep wait while any world has a tunnel, so connection timeouts are
        /// rechecked about every five seconds plus the sweep time.
        /// </summary>
        private const int TimeToSleepWhenThrottlingInMilliseconds = 5000;
        
        /// <summary>
        /// One connection per world number. An entry is created when a world's first gateway is
        /// added and is removed only when FlushInterworldGateways clears them all.
        /// </summary>
        private static Dictionary<byte, InterworldConnection> _interworldConnections = new Dictionary<byte, InterworldConnection>();

        /// <summary>
        /// Indexed by Kermit protocol type minus 0x10: type 0x10 maps to Paging, 0x11 to Zone and
        /// so on. The 26 entries cover types 0x10 to 0x29, and order matters because the position,
        /// not the name, decides the mapping.
        /// </summary>
        private static InterworldTunnelableProtocols[] _protocolTypesToInterworldTunneableProtocolsArray = new InterworldTunnelableProtocols[]
        {
            InterworldTunnelableProtocols.Paging, InterworldTunnelableProtocols.Zone, InterworldTunnelableProtocols.UserInput, InterworldTunnelableProtocols.Logging, 
            InterworldTunnelableProtocols.Discovery, InterworldTunnelableProtocols.Signage, InterworldTunnelableProtocols.Timesync, InterworldTunnelableProtocols.DeviceConfig, 
            InterworldTunnelableProtocols.Remote, InterworldTunnelableProtocols.IPConfig, InterworldTunnelableProtocols.VTP, InterworldTunnelableProtocols.TTSRequest,
            InterworldTunnelableProtocols.LiveControl, InterworldTunnelableProtocols.LogMonitor, InterworldTunnelableProtocols.Alarm, InterworldTunnelableProtocols.CodeUpdate,
            InterworldTunnelableProtocols.Emergency, InterworldTunnelableProtocols.NetworkSemaphore, InterworldTunnelableProtocols.ControlHandle, InterworldTunnelableProtocols.Metering,
            InterworldTunnelableProtocols.Regression, InterworldTunnelableProtocols.InterworldPage, InterworldTunnelableProtocols.ELD, InterworldTunnelableProtocols.Failover, 
            InterworldTunnelableProtocols.SystemMute, InterworldTunnelableProtocols.DeviceInterrogation
        };

        private static object _interworldProtocolMasksDictionaryLock = new object();
        /// <summary>
        /// Copy of each world's socket manager ProtocolMask, so packet checks can read it without
        /// taking the connection locks. It is zeroed on disconnect and emptied by FinaliseService.
        /// </summary>
        private static Dictionary<byte, InterworldTunnelableProtocols> _interworldProtocolMasks = new Dictionary<byte, InterworldTunnelableProtocols>();
        
        /// <summary>
        /// Changed only by InitialiseService, which forces it to false without raising the event,
        /// and by UpdateInterworldServiceStatus.
        /// </summary>
        internal static bool IsAvailable
        {
            get { return _isAvailable; }
            private set { _isAvailable = value; }
        }
        
        private static EventWaitHandle InterworldConnectionManagerWaitHandle
        {
            get { return _waitHandle; }
        }


        /// <summary>
        /// Adds the gateway, or replaces an existing entry for ms1 in that world, and then
        /// recomputes availability.
        /// </summary>
        public static void InterworldAddGateway(byte world, DeviceTypeId ms1, IPAddress controlIP)
        {
            UpdateInterworldGateway(world, ms1, controlIP);
            UpdateInterworldServiceStatus();
        }
        
        /// <summary>
        /// Renames a gateway from oldMS1 to newMS1 within a world that must already exist; an
        /// unknown world throws. The manager is woken so that it reconsiders the renamed gateway.
        /// </summary>
        internal static void UpdateInterworldGateway(byte world, DeviceTypeId oldMS1, DeviceTypeId newMS1)
        {
            InterworldConnection iwc = null;
            lock (_interworldConnectionsLock)
            {
                if (_interworldConnections.ContainsKey(world) == true)
                {
                    iwc = _interworldConnections[world];
                    lock (iwc.Lock)
                        iwc.UpdateWorldGateway(oldMS1, newMS1);
                }
                else
                    throw new Exception("Existing gateway not found??? BAD");
            }
            InterworldConnectionManagerWaitHandle.Set();
        }

        /// <summary>
        /// For a known world, any existing entry for ms1 is removed first, which drops the tunnel
        /// if that gateway was carrying it. An unknown world gets a new connection. The gateway is
        /// then added with the new IP, and the manager is woken so it can try the gateway on its
        /// next pass.
        /// </summary>
        public static void UpdateInterworldGateway(byte world, DeviceTypeId ms1, IPAddress newControlIP)
        {
            InterworldConnection iwc = null;
            lock (_interworldConnectionsLock)
            {
                if (_interworldConnections.ContainsKey(world) == true)
                {
                    iwc = _interworldConnections[world];
                    // Passing true skips the availability update here, because this method runs it
                    // once at the end.
                    InterworldRemoveGateway(world, ms1, true);
                }
                else
                    iwc = CreateNewInterworldConnection(world);
            }

            // Taken after the dictionary lock has been released, so the two locks are not held
            // together on this path.
            lock (iwc.Lock)
                iwc.AddWorldGateway(ms1, newControlIP);
            InterworldConnectionManagerWaitHandle.Set();

            UpdateInterworldServiceStatus();
        }

        /// <summary>
        /// Tears down the tunnel only if the given gateway is still the current one and a socket
        /// manager exists. The lost event and the wake-up happen either way.
        /// </summary>
        private static void DisconnectInterworldTunnel(InterworldConnection iwc, InterworldGateway gateway)
        {
            lock (iwc.Lock)
            {
                // The identity check stops a call about an older gateway from killing a tunnel
                // that has since moved to another gateway.
                if (iwc.CurrentGateway == gateway)
                {
                    //break out, kill socket and start listening for a new connection
                    if (iwc.SocketManager != null)
                    {
                        iwc.SocketManager.StopInterworldSocketManager();
                        iwc.ConnectedToRemoteWorld = false;
                        iwc.SocketManager = null;
                        iwc.CurrentGateway = null;
                    }
                }
            }
            // Callers may still hold the connection's Lock or the dictionary lock here, so
            // handlers of this event run while those locks are held.
            OnInterworldConnectionLost(null, new InterworldConnectionEventArg(iwc.World, gateway.MS1));
            InterworldConnectionManagerWaitHandle.Set();
        }

        /// <summary>
        /// Removes ms1 from the world's gateways, if the world is known. The tunnel is dropped only
        /// when the removed gateway was carrying it. When ignoreInterworldStatus is true, the
        /// caller must recompute availability itself.
        /// </summary>
        private static void InterworldRemoveGateway(byte world, DeviceTypeId ms1, bool ignoreInterworldStatus)
        {
            InterworldConnection iwc = null;
            lock (_interworldConnectionsLock)
            {
                if (_interworldConnections.ContainsKey(world) == true)
                    iwc = _interworldConnections[world];
            }
            if (iwc != null)
            {
                lock (iwc.Lock)
                {
                    InterworldGateway removedGateway = iwc.RemoveWorldGateway(ms1);
                    // The null check keeps a connection with no current gateway from being treated
                    // as a match when nothing was removed.
                    if ((iwc.CurrentGateway == removedGateway) && (iwc.CurrentGateway != null))
                        DisconnectInterworldTunnel(iwc, iwc.CurrentGateway);
                }
            }
            if (ignoreInterworldStatus == false)
                UpdateInterworldServiceStatus();
        }

        /// <summary>
        /// Removes a gateway from an interworld connection
        /// </summary>
        public static void InterworldRemoveGateway(byte world, DeviceTypeId ms1)
        {
            InterworldRemoveGateway(world, ms1, false);
        }

        /// <summary>
        /// Does nothing for an unknown world or one with no socket manager. Otherwise the request
        /// goes to the socket manager, and the manager's resulting ProtocolMask, rather than
        /// protocolMask itself, is copied into the snapshot used by packet checks.
        /// </summary>
        public static bool InterworldEnableProtocols(byte world, InterworldTunnelableProtocols protocolMask)
        {
            bool returnValue = false;
            InterworldConnection iwc = null;
            lock (_interworldConnectionsLock)
            {
                if (_interworldConnections.ContainsKey(world))
                    iwc = _interworldConnections[world];
            }
            if (iwc != null)
            {
                lock (iwc.Lock)
                {
                    if (iwc.SocketManager != null)
                    {
                        iwc.SocketManager.EnableInterworldProtocols(protocolMask);
                        NetworkServiceConsole.LogToConsole(typeof(InterworldService), string.Format("IWS: Requesting Protocols on World {0} - {1}", world, protocolMask));

                        // Lock order on this path is connection Lock, then the mask dictionary
                        // lock.
                        lock (_interworldProtocolMasksDictionaryLock)
                        {
                            if (!_interworldProtocolMasks.ContainsKey(world))
                                _interworldProtocolMasks.Add(world, iwc.SocketManager.ProtocolMask);
                            else
                                _interworldProtocolMasks[world] = iwc.SocketManager.ProtocolMask;
                        }
                    }
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Same flow as InterworldEnableProtocols, but the caller's mask is complemented before it
        /// is passed on, and the manager's resulting mask is then stored.
        /// </summary>
        public static bool InterworldDisableProtocols(byte world, InterworldTunnelableProtocols protocolMask)
        {
            bool returnValue = false;
            InterworldConnection iwc = null;
            lock (_interworldConnectionsLock)
            {
                if (_interworldConnections.ContainsKey(world))
                    iwc = _interworldConnections[world];
            }
            if (iwc != null)
            {
                lock (iwc.Lock)
                {
                    if (iwc.SocketManager != null)
                    {
                        // XOR with all ones flips every bit. For example, 0x00000005 becomes
                        // 0xFFFFFFFA, so both the socket manager and the log line receive the
                        // complement of the caller's mask.
                        protocolMask = protocolMask ^ (InterworldTunnelableProtocols)uint.MaxValue;    //reverse all bits in mask
                        iwc.SocketManager.DisableInterworldProtocols(protocolMask);                        
                        NetworkServiceConsole.LogToConsole(typeof(InterworldService), string.Format("IWS: Disabling Protocols on World {0} - {1}", world, protocolMask));
                        
                        lock (_interworldProtocolMasksDictionaryLock)
                        {
                            if (!_interworldProtocolMasks.ContainsKey(world))
                                _interworldProtocolMasks.Add(world, iwc.SocketManager.ProtocolMask);
                            else
                                _interworldProtocolMasks[world] = iwc.SocketManager.ProtocolMask;
                        }
                    }
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Holds only the dictionary lock; each connection is formatted without taking its own
        /// Lock.
        /// </summary>
        public static void InterworldLogStatusOfConnections()
        {
            lock (_interworldConnectionsLock)
            {
                foreach (InterworldConnection iwc in _interworldConnections.Values)
                {
                    NetworkServiceConsole.LogToConsole(typeof(InterworldService), string.Format("IWS: ----------------------------------------------- \r\n"));
                    NetworkServiceConsole.LogToConsole(typeof(InterworldService), iwc.ToLogString());
                    NetworkServiceConsole.LogToConsole(typeof(InterworldService), string.Format("IWS: ----------------------------------------------- \r\n"));
                }
            }
        }


        /// <summary>
        /// When the connection reports true for ms1, the tunnel through the current gateway is torn
        /// down. Availability is recomputed in every case, including for an unknown world.
        /// </summary>
        public static void MarkInterworldGatewayAsTemporarilyUnusable(byte world, DeviceTypeId ms1)
        {
            InterworldConnection iwc = null;
            lock (_interworldConnectionsLock)
            {
                if (_interworldConnections.ContainsKey(world) == true)
                    iwc = _interworldConnections[world];
            }
            if (iwc != null)
            {
                lock (iwc.Lock)
                {
                    if (iwc.MarkGatewayAsTemporarilyUnusable(ms1) == true)
                        DisconnectInterworldTunnel(iwc, iwc.CurrentGateway);
                }
            }
            UpdateInterworldServiceStatus();
        }

        /// <summary>
        /// Wakes the manager so a usable gateway can be tried before the end-of-sweep wait runs
        /// out.
        /// </summary>
        public static void MarkInterworldGatewayAsUsable(byte world, DeviceTypeId ms1)
        {
            InterworldConnection iwc = null;
            lock (_interworldConnectionsLock)
            {
                if (_interworldConnections.ContainsKey(world) == true)
                    iwc = _interworldConnections[world];
            }
            if (iwc != null)
            {
                lock (iwc.Lock)
                    iwc.MarkGatewayAsUsable(ms1);
                InterworldConnectionManagerWaitHandle.Set();
            }
            UpdateInterworldServiceStatus();
        }
        
        #region general methods

        /// <summary>
        /// Resets the state of each known connection but does not start the manager thread, which
        /// NetworkTakenOnline does.
        /// </summary>
        internal static void InitialiseService()
        {
            if (_initialised == false)
            {
                IsAvailable = false;
                NetworkServiceConsole.LogToConsole(typeof(InterworldService), "IWS: Interworld Service Started...");
                foreach (InterworldConnection iwc in _interworldConnections.Values)
                    iwc.ResetStateOfInterworldConnection();
                _initialised = true;
            }
        }

        /// <summary>
        /// FinaliseService runs first only when the service is initialised, so a restart from the
        /// stopped state just initialises.
        /// </summary>
        internal static void RestartService()
        {
            if (_initialised == true)
                FinaliseService();
            InitialiseService();
        }

        /// <summary>
        /// The flag is set, the thread woken and then joined before any connection is touched, so
        /// the manager cannot open a new socket while connections are being reset. The wake is
        /// needed because the thread may be blocked in the untimed WaitOne. Gateways are kept, but
        /// their HasBeenTried flags are cleared so the next start tries each of them again.
        /// </summary>
        internal static void FinaliseService()
        {
            if (_initialised == true)
            {
                _stopInterworldConnectionManager = true;
                if (_interworldThread != null)
                {
                    InterworldConnectionManagerWaitHandle.Set();
                    _interworldThread.Join();
                }
                lock (_interworldConnectionsLock)
                {
                    foreach (InterworldConnection iwc in _interworldConnections.Values)
                    {
                        lock (iwc.Lock)
                        {
                            if (iwc.SocketManager != null)
                            {
                                iwc.SocketManager.StopInterworldSocketManager();
                                iwc.SocketManager = null;
                            }
                            iwc.CurrentGateway = null;
                            iwc.ConnectedToRemoteWorld = false;
                            foreach (InterworldGateway gateway in iwc.Gateways)
                                gateway.HasBeenTried = false;
                        }
                    }
                }

                lock (_interworldProtocolMasksDictionaryLock)
                    _interworldProtocolMasks.Clear();

                NetworkServiceConsole.LogToConsole(typeof(InterworldService), "IWS: Interworld Service Stopped...");
                _initialised = false;
            }
        }

        /// <summary>
        /// Drops every connection, together with its gateways. With the dictionary empty,
        /// availability recomputes to false, and the event fires if it was true before.
        /// </summary>
        internal static void FlushInterworldGateways()
        {
            lock (_interworldConnectionsLock)
                _interworldConnections.Clear();
            UpdateInterworldServiceStatus();
        }

        /// <summary>
        /// Each call starts a new manager thread. The stop flag is cleared before Start so the new
        /// loop runs. As a background thread, it does not keep the process alive.
        /// </summary>
        internal static void NetworkTakenOnline()
        {
            lock (_interworldConnectionsLock)
            {
                _stopInterworldConnectionManager = false;
                _interworldThread = new Thread(new ThreadStart(InterworldConnectionManager));
                _interworldThread.Name = "Interworld Connection Manager";
                _interworldThread.Priority = ThreadPriority.Normal;
                _interworldThread.IsBackground = true;
                _interworldThread.Start();
            }
            UpdateInterworldServiceStatus();
        }

        #endregion general methods

        #region Functions that should only be accessed by classes in this assembly

        /// <summary>
        /// The packet's subtype is turned into a protocol type, mapped through the table and tested
        /// against the world's stored mask. Example: type 0x12 gives index 2, UserInput, and the
        /// result is true only if that bit is set. Types outside 0x10 to 0x29, and worlds with no
        /// stored mask, give false.
        /// </summary>
        internal static bool CheckWhetherPacketTypeIsSupportedViaInterworldTunnelling(byte world, BaseKermitPacket baseKermitPacket)
        {
            byte protocolSubType = (byte)BaseKermitPacket.GetKermitProtocolType(baseKermitPacket.ProtocolSubType);
            bool returnValue = false;
            lock (_interworldProtocolMasksDictionaryLock)
            {
                if (_interworldProtocolMasks.ContainsKey(world))
                {
                    int protocolMask = (int)_interworldProtocolMasks[world];
                    // Lower and upper bounds keep the index within the 26-entry table.
                    if ((protocolSubType >= 0x10) && (protocolSubType < _protocolTypesToInterworldTunneableProtocolsArray.Length + 0x10))
                    {
                        if ((protocolMask & ((int)(_protocolTypesToInterworldTunneableProtocolsArray[protocolSubType - 0x10]))) > 0)
                            returnValue = true;
                    }
                }
            }
            return returnValue;
        }

        /// <summary>
        /// If the world is unknown or has no socket manager, the packet is dropped without notice.
        /// The transmit happens while both the dictionary lock and the connection Lock are held.
        /// </summary>
        internal static void SendPacketViaInterworldTunnelling(byte world, BaseKermitPacket baseKermitPacket)
        {
            lock (_interworldConnectionsLock)
            {
                if (_interworldConnections.ContainsKey(world))
                {
                    InterworldConnection iwc = _interworldConnections[world];
                    lock (iwc.Lock)
                    {
                        if (iwc.SocketManager != null)
                        {
                            iwc.SocketManager.TransmitPacketToRemoteWorld(baseKermitPacket);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// True when the world has at least one gateway, whether or not any of them is usable or
        /// connected.
        /// </summary>
        internal static bool DoInterworldGatewaysExistForWorld(byte world)
        {
            bool returnValue = false;
            lock (_interworldConnectionsLock)
            {
                if (_interworldConnections.ContainsKey(world))
                {
                    InterworldConnection iwc = _interworldConnections[world];
                    lock (iwc.Lock)
                    {
                        if (iwc.Gateways.Count > 0)
                            returnValue = true;
                    }
                }
            }
            return returnValue;
        }

        /// <summary>
        /// In this class, ConnectedToRemoteWorld becomes true only in OnInterworldSocketConnected,
        /// and only when the tunnel connected within the timeout. So a socket that is open but
        /// still handshaking reports false.
        /// </summary>
        public static bool IsInterworldTunnelOpenForWorld(byte world)
        {
            bool returnValue = false;
            lock (_interworldConnectionsLock)
            {
                if (_interworldConnections.ContainsKey(world))
                {
                    InterworldConnection iwc = _interworldConnections[world];
                    lock (iwc.Lock)
                    {
                        returnValue = iwc.ConnectedToRemoteWorld;
                    }
                }
            }
            return returnValue;
        }

        /// <summary>
        /// True only when the world's current gateway has this ms1, which includes a tunnel that is
        /// still connecting.
        /// </summary>
        internal static bool IsInterworldTunnelInUse(byte world, DeviceTypeId ms1)
        {
            bool returnValue = false;
            lock (_interworldConnectionsLock)
            {
                if (_interworldConnections.ContainsKey(world))
                {
                    InterworldConnection iwc = _interworldConnections[world];
                    lock (iwc.Lock)
                    {
                        if (iwc.CurrentGateway != null)
                        {
                            if (iwc.CurrentGateway.MS1 == ms1)
                                returnValue = true;
                        }
                    }
                }
            }
            return returnValue;
        }

        #endregion

        #region private methods

        /// <summary>
        /// The caller must hold _interworldConnectionsLock and must have checked that the world is
        /// absent, because Dictionary.Add throws on a duplicate key.
        /// </summary>
        private static InterworldConnection CreateNewInterworldConnection(byte world)
        {
            InterworldConnection iwc = new InterworldConnection(world);
            _interworldConnections.Add(world, iwc);
            return iwc;
        }

        /// <summary>
        /// Clears the connection's tunnel state when its socket manager reports an error, then
        /// raises the lost event after the locks are released.
        /// </summary>
        private static void OnInterworldSocketError(object sender, EventArgs e)
        {
            InterworldSocketManager iwSocketManager = (InterworldSocketManager)sender;
            InterworldConnection iwc = null;
            InterworldConnectionEventArg args = null;
            lock (_interworldConnectionsLock)
            {
                if (_interworldConnections.ContainsKey(iwSocketManager.World))
                {
                    iwc = _interworldConnections[iwSocketManager.World];
                    args = new InterworldConnectionEventArg(
                        iwSocketManager.World,
                        iwSocketManager.InterworldTunnelDevice);
                    lock (iwc.Lock)
                    {
                        iwc.SocketManager.StopInterworldSocketManager();
                        iwc.SocketManager = null;
                        iwc.CurrentGateway = null;
                        iwc.ConnectedToRemoteWorld = false;
                    }   
                }
            }

            if (args != null)
                OnInterworldConnectionLost(sender, args);

            // Wakes the manager early only when the socket manager had identified a remote gateway
            // device. Otherwise the retry waits for the end of the sweep or for another Set.
            if (iwSocketManager.RemoteGatewayDevice.DeviceType != DeviceType.NONE)
            {
                InterworldConnectionManagerWaitHandle.Set();
            }
        }

        /// <summary>
        /// Keeps the list free of duplicates.
        /// </summary>
        private static void AddWorldToList(byte world, List<byte> list)
        {
            if (list.Contains(world) == false)
                list.Add(world);
        }
        /// <summary>
        /// Only checks that the current list is a subset of the previous one. Current {3} against
        /// previous {3, 7} gives true, and {3, 9} against {3} gives false. An empty current list
        /// gives true.
        /// </summary>
        private static bool WorldsInBothListsTheSame(List<byte> worldsWithoutATunnel, List<byte> worldsPreviouslyWithoutATunnel)
        {
            foreach (byte world in worldsWithoutATunnel)
            {
                if (worldsPreviouslyWithoutATunnel.Contains(world) == false)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Connects synchronously and returns null after the listed exceptions, closing the client
        /// first where it can. Exception types not listed are not caught here.
        /// </summary>
        private static TcpClient ConnectToInterworldServer(IPEndPoint ipEndPoint, byte world, DeviceTypeId ms1)
        {
            TcpClient tcpClient = new TcpClient();
            try
            {
                tcpClient.Connect(ipEndPoint);
            }
            catch (ArgumentNullException)
            {
                NetworkServiceConsole.LogToConsole(typeof(InterworldService), string.Format("IWS: IW: Gateway has no valid IP addresses?? World: {0} Device: {1}", world, ms1));
                tcpClient.Close();
                tcpClient = null;
            }
            catch (SocketException se)
            {
                NetworkServiceConsole.LogToConsole(typeof(InterworldService), string.Format("IWS: IW: Error connection to gateway: World: {0} Device: {1} ->{2}", world, ms1, se.SocketErrorCode));
                tcpClient.Close();
                tcpClient = null;
            }
            catch (ObjectDisposedException)
            {
                tcpClient = null;
            }
            return tcpClient;
        }
        

        /// <summary>
        /// Runs until the stop flag is set. Each pass handles one world, and after world 255 it
        /// decides how long to wait before starting again at world 1.
        /// </summary>
        private static void InterworldConnectionManager()
        {
            // World 0 is never swept: after 255 the byte wraps to 0, which ends the sweep.
            byte world = 1;
            
            List<byte> currentlyConnectedWorlds = new List<byte>(255);
            List<byte> worldsWithoutATunnel = new List<byte>(255);
            // Failed worlds from the last sweep, compared with this sweep's failures to decide
            // whether to pause before retrying.
            List<byte> worldsPreviouslyWithoutATunnel = new List<byte>(255);

            while (!_stopInterworldConnectionManager)
            {
                InterworldConnection iwc = null;
                lock (_interworldConnectionsLock)
                {
                    if (_interworldConnections.ContainsKey(world))
                        iwc = _interworldConnections[world];
                }
                if (iwc != null)
                {
                    // Monitor is used instead of lock because the Lock is released around the
                    // blocking connect and taken again. Every path below must call Exit exactly
                    // once per Enter.
                    Monitor.Enter(iwc.Lock);
                    if (iwc.Gateways.Count > 0)
                    {
                        // Only a world with neither a current gateway nor a socket manager gets a
                        // connection attempt. A tunnel that is still handshaking has both, so it
                        // goes to the else branch.
                        if ((iwc.CurrentGateway == null) && (iwc.SocketManager == null))
                        {
                            // Released because each iteration of the do loop enters the Lock again
                            // at its top.
                            Monitor.Exit(iwc.Lock);
                            //attempt to find a route
                            InterworldGateway gateway = null;
                            do
                            {
                                Monitor.Enter(iwc.Lock);

                                // A null result ends the do loop. Before that, every gateway's
                                // HasBeenTried flag is cleared so the next sweep can try them all
                                // again.
                                gateway = iwc.GetNextInterworldGateway();

                                if (gateway == null)
                                {
                                    //tried all gateways, better try again
                                    foreach (InterworldGateway untriedGateway in iwc.Gateways)
                                        untriedGateway.HasBeenTried = false;

                                    NetworkServiceConsole.LogToConsole(typeof(InterworldService), string.Format("IWS: Tried all gateways in world: {0}", iwc.World));
                                    AddWorldToList(world, worldsWithoutATunnel);
                                }
                                else
                                {
                                    //try to connect                                
                                    gateway.HasBeenTried = true;
                                    // The gateway is marked tried before connecting, so a failing
                                    // gateway is not picked again in this round. A blank IP is
                                    // skipped and reaches the Exit at the bottom of the loop.
                                    if (NetworkService.IPAddressIsBlank(gateway.ControlIP) == false)
                                    {

                                        IPEndPoint gatewayIpEndPoint = new IPEndPoint(gateway.ControlIP, MS1ServersSocketProtocol.InterworldPort);
                                        DeviceTypeId ms1 = gateway.MS1;
                                        // Released for the blocking connect so other threads can
                                        // change gateways meanwhile.
                                        Monitor.Exit(iwc.Lock);

                                        TcpClient tcpClient = ConnectToInterworldServer(gatewayIpEndPoint, world, ms1);
                                        // A continue in a do-while jumps to the condition. The
                                        // gateway is non-null, so the next gateway is tried, and
                                        // the Lock is already released here.
                                        if (tcpClient == null)
                                        {
                                            //failed to connect, get on with a new attempt
                                            continue;
                                        }
                                        else
                                        {
                                            Monitor.Enter(iwc.Lock);
                                            // The Lock was released, so the gateway may have been
                                            // removed, made unusable, or given a new MS1 or IP in
                                            // the meantime. If any check fails, the new TCP
                                            // connection is closed and the next gateway is tried.
                                            if (iwc.Gateways.Contains(gateway) && gateway.IsUsable && (gateway.MS1 == ms1) && gateway.ControlIP.Equals(gatewayIpEndPoint.Address))
                                            {
                                                NetworkServiceConsole.LogToConsole(typeof(InterworldService), string.Format("IWS: Connected to World: {0} on {1}", iwc.World, gatewayIpEndPoint.Address));
                                                // All four handlers are attached before ExecuteAsync
                                                // starts the manager, and CurrentGateway is set
                                                // before it starts as well.
                                                iwc.SocketManager = new InterworldSocketManager(world, gateway.MS1, tcpClient.GetStream());
                                                iwc.SocketManager.InterworldSocketDeviceMismatch += new IPAddressDeviceMismatchHandler(OnInterworldSocketDeviceMismatch);
                                                iwc.SocketManager.InterworldSocketError += new EventHandler(OnInterworldSocketError);
                                                iwc.SocketManager.InterworldSocketConnected += new EventHandler(OnInterworldSocketConnected);
                                                iwc.SocketManager.InterworldSocketDisconnected += new EventHandler(OnInterworldSocketDisconnected);
                                                iwc.CurrentGateway = gateway;
                                                iwc.SocketManager.ExecuteAsync();
                                                Monitor.Exit(iwc.Lock);
                                                AddWorldToList(world, currentlyConnectedWorlds);
                                                // The Lock has already been released, so the break
                                                // skips the Exit at the bottom of the loop.
                                                break; //Break out of here as soon as we find a working connection
                                            }
                                            else
                                            {
                                                Monitor.Exit(iwc.Lock);
                                                if (tcpClient.Connected == true)
                                                    tcpClient.Client.Disconnect(false);
                                                tcpClient.Close();
                                                continue;
                                            }
                                        }
                                    }
                                }
                                // Reached only for a null gateway or a blank IP, which are the
                                // paths that still hold the Lock.
                                Monitor.Exit(iwc.Lock);
                            } while ((gateway != null) && !_stopInterworldConnectionManager);
                        }
                        else
                        {
                            // An existing socket counts as a connected world only once its remote
                            // gateway device is known, which also makes it subject to the timeout
                            // check.
                            if ((iwc.SocketManager != null) && (iwc.SocketManager.RemoteGatewayDevice.DeviceType != DeviceType.NONE))
                            {
                                // Each world is visited once per sweep, so a plain Add cannot
                                // duplicate an entry here.
                                currentlyConnectedWorlds.Add(world);
                                // The age is measured from the connection attempt, not from the
                                // last traffic. A tunnel that has not connected within the
                                // configured timeout is torn down, and its world is retried on the
                                // next sweep.
                                if (!iwc.ConnectedToRemoteWorld && (DateTime.Now.Subtract(iwc.SocketManager.TimeOfConnectionAttempt).TotalMilliseconds > NetworkSettingsProvider.Settings.InterworldSocketConnectionAttemptTimeoutInMilliseconds))
                                {
                                    NetworkServiceConsole.LogToConsole(typeof(InterworldService), string.Format("IWS: Timing out Interworld Tunnel on World {0} due to inactivity", iwc.World));
                                    iwc.SocketManager.StopInterworldSocketManager();
                                    iwc.SocketManager = null;
                                    iwc.CurrentGateway = null;
                                    iwc.ConnectedToRemoteWorld = false;
                                    AddWorldToList(world, worldsWithoutATunnel);
                                }
                            }
                            Monitor.Exit(iwc.Lock);
                        }
                    }
                    else
                    {
                        Monitor.Exit(iwc.Lock);
                    }
                }

                // Relies on byte overflow wrapping 255 + 1 to 0 in the default unchecked context.
                world++;
                if (world == 0)
                {
                    // If any world is connected, wait up to five seconds. If only failures remain,
                    // pause five seconds only when they repeat last sweep's, so a sweep with newly
                    // failing worlds retries at once. If there is neither, wait until a Set
                    // arrives. Example: {2} fails against an empty previous list, so there is no
                    // wait; {2} fails again against {2}, so the wait is 5000 ms.
                    if (currentlyConnectedWorlds.Count > 0)
                    {
                        InterworldConnectionManagerWaitHandle.WaitOne(TimeToSleepWhenThrottlingInMilliseconds);
                    }
                    else if (worldsWithoutATunnel.Count > 0)
                    {
                        if (WorldsInBothListsTheSame(worldsWithoutATunnel, worldsPreviouslyWithoutATunnel) == true)
                        {
                            InterworldConnectionManagerWaitHandle.WaitOne(5000);
                        }
                    }
                    else
                    {
                        // Untimed wait, ended by any Set, including the one from FinaliseService.
                        InterworldConnectionManagerWaitHandle.WaitOne();
                    }
                    world = 1;
                    // The previous list gets this sweep's failures before the current lists are
                    // cleared for the next sweep.
                    worldsPreviouslyWithoutATunnel.Clear();
                    worldsPreviouslyWithoutATunnel.AddRange(worldsWithoutATunnel);
                    currentlyConnectedWorlds.Clear();
                    worldsWithoutATunnel.Clear();

                }
            }
        }
        
        /// <summary>
        /// Clears the tunnel state and zeroes the world's stored mask, so packet checks fail at
        /// once. Locks go dictionary, then connection, then mask. The lost event, the availability
        /// update and the wake-up that leads to reconnecting all happen after the locks are
        /// released.
        /// </summary>
        private static void OnInterworldSocketDisconnected(object sender, EventArgs e)
        {
            InterworldSocketManager iwSocketManager = (InterworldSocketManager)sender;
            lock (_interworldConnectionsLock)
            {
                InterworldConnection iwc = _interworldConnections[iwSocketManager.World];
                lock (iwc.Lock)
                {
                    iwc.CurrentGateway = null;
                    iwc.ConnectedToRemoteWorld = false;
                    iwc.SocketManager = null;
                    lock (_interworldProtocolMasksDictionaryLock)
                    {
                        if (!_interworldProtocolMasks.ContainsKey(iwc.World))
                            _interworldProtocolMasks.Add(iwc.World, 0x00);
                        else
                            _interworldProtocolMasks[iwc.World] = 0x00;
                    }
                }
            }

            NetworkServiceConsole.LogToConsole(typeof(InterworldService), string.Format("IWS: IW: Disconnected from World: {0} on {1}", iwSocketManager.World, iwSocketManager.InterworldTunnelDevice));
            InterworldConnectionEventArg args = new InterworldConnectionEventArg(
                iwSocketManager.World,
                iwSocketManager.InterworldTunnelDevice);
            OnInterworldConnectionLost(sender, args);
            UpdateInterworldServiceStatus();

            InterworldConnectionManagerWaitHandle.Set();
        }

        /// <summary>
        /// Accepts the tunnel only if it connected within the configured timeout. A late connection
        /// is logged and left with ConnectedToRemoteWorld false, so the manager's timeout check
        /// tears it down on a later sweep.
        /// </summary>
        private static void OnInterworldSocketConnected(object sender, EventArgs e)
        {
            InterworldSocketManager iwSocketManager = (InterworldSocketManager)sender;

            //check amount of time taken to establish a tunnel
            DateTime now = DateTime.Now;
            TimeSpan ts = now.Subtract(iwSocketManager.TimeOfConnectionAttempt);
            int length = (int)ts.TotalMilliseconds;
            // Example: with a 10000 ms setting, a tunnel that took 12000 ms is only logged.
            if (length < NetworkSettingsProvider.Settings.InterworldSocketConnectionAttemptTimeoutInMilliseconds)
            {
                //allocated time
                InterworldConnectionEventArg args = null;
                lock (_interworldConnectionsLock)
                {
                    InterworldConnection iwc = _interworldConnections[iwSocketManager.World];
                    args = new InterworldConnectionEventArg(
                        iwSocketManager.World,
                        iwc.CurrentGateway.MS1);
                    // Set while holding only the dictionary lock, not the connection's Lock.
                    iwc.ConnectedToRemoteWorld = true;
                }

                //now enable protocols
                iwSocketManager.EnableInterworldProtocols(MessageServerService.ProtocolsToEnableForInterworld);

                lock (_interworldProtocolMasksDictionaryLock)
                {
                    if (!_interworldProtocolMasks.ContainsKey(iwSocketManager.World))
                        _interworldProtocolMasks.Add(iwSocketManager.World, iwSocketManager.ProtocolMask);
                    else
                        _interworldProtocolMasks[iwSocketManager.World] = iwSocketManager.ProtocolMask;
                }

                OnInterworldConnectionEstablished(sender, args);
                UpdateInterworldServiceStatus();
            }
            else
            {
                NetworkServiceConsole.LogToConsole(typeof(InterworldService), string.Format("IWS: Connected Interworld Tunnel -> W:{0} {1} but took too long: {2}ms", iwSocketManager.World, iwSocketManager.InterworldTunnelDevice, length));
            }
        }

        /// <summary>
        /// Marks the current gateway unusable and writes its control IP into the event args for
        /// handlers. It then tears the tunnel down under the dictionary lock and raises the
        /// mismatch event after that lock is released.
        /// </summary>
        private static void OnInterworldSocketDeviceMismatch(object sender, IPAddressDeviceMismatchEventArgs e)
        {
            InterworldSocketManager iwSocketManager = (InterworldSocketManager)sender;
            lock (_interworldConnectionsLock)
            {
                InterworldConnection iwc = _interworldConnections[iwSocketManager.World];
                iwc.CurrentGateway.MarkAsUnusableBecauseOfDeviceMismatch();
                e.IPAddress = iwc.CurrentGateway.ControlIP;
                DisconnectInterworldTunnel(iwc, iwc.CurrentGateway);
            }
            OnInterworldConnectionMismatch(sender, e);
        }

        /// <summary>
        /// Availability is true when any connection has gateways and at least one usable one. The
        /// event is raised outside the lock, and only when the value changes. Example: marking the
        /// last usable gateway unusable flips true to false and fires once; later calls do not fire
        /// again.
        /// </summary>
        private static void UpdateInterworldServiceStatus()
        {
            bool fireAvailibilityChanged = false;
            bool newIsAvailableState = false;
            lock (_interworldConnectionsLock)
            {
                foreach (InterworldConnection iwc in _interworldConnections.Values)
                {
                    if (iwc.Gateways.Count > 0)
                    {
                        if (iwc.HasAtLeastOneUsableGateway())
                        {
                            newIsAvailableState = true;
                            break;
                        }
                    }
                }
                if (IsAvailable != newIsAvailableState)
                {
                    IsAvailable = newIsAvailableState;
                    fireAvailibilityChanged = true;
                }
            }
            if (fireAvailibilityChanged == true)
                OnInterworldServiceAvailabilityChanged();
        }

        #endregion

        #region events

        /// <summary>
        /// Static events, invoked synchronously on whichever thread triggered them: the manager
        /// thread, a socket manager callback, or a public caller.
        /// </summary>
        public static event EventHandler InterworldServiceAvailabilityChanged;
        public static event InterworldConnectionHandler InterworldConnectionEstablished;
        public static event InterworldConnectionHandler InterworldConnectionLost;
        public static event IPAddressDeviceMismatchHandler InterworldConnectionMismatch;

        /// <summary>
        /// Invokes the handlers only when subscribers exist, because calling a null delegate would
        /// throw.
        /// </summary>
        private static void OnInterworldConnectionEstablished(object src, InterworldConnectionEventArg e)
        {
            if (InterworldConnectionEstablished != null)
                InterworldConnectionEstablished(src, e);
        }
        private static void OnInterworldConnectionLost(object src, InterworldConnectionEventArg e)
        {
            if (InterworldConnectionLost != null)
                InterworldConnectionLost(src, e);
        }
        private static void OnInterworldServiceAvailabilityChanged()
        {
            // Sender is null because the service is static.
            if (InterworldServiceAvailabilityChanged != null)
                InterworldServiceAvailabilityChanged(null, EventArgs.Empty);
        }
        /// <summary>
        /// Handlers receive the args after the gateway's control IP has been written into them.
        /// </summary>
        private static void OnInterworldConnectionMismatch(object src, IPAddressDeviceMismatchEventArgs e)
        {
            if (InterworldConnectionMismatch != null)
                InterworldConnectionMismatch(src, e);
        }

        #endregion
    }
}
