/*
 * Keeps a per-world table of message servers (MS1 devices) and keeps it in step with configuration
 * changes, discovery results and the Interworld gateway list. The outer dictionary is keyed by
 * world byte and the inner one by device id, and every access to it goes through
 * _messageServerServiceLock. Configuration calls add, mark, re-key or re-address entries and then
 * tell InterworldService about the gateway. DiscoverMS1 starts an asynchronous DiscoverMS1Action,
 * and its progress callback writes the retrieved version info back into the entry and raises the
 * public events. The GetLatest methods then pick the newest version of each kind across a world's
 * servers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

using Teltetia.Devices;
using Teltetia.Network.Config;
using Teltetia.Network.IP;

using Teltetia.Network.NetworkActions;

namespace Teltetia.Network.Services
{
	public static class MessageServerService
	{
		#region Constants

		/// <summary>
		/// Flags value built with bitwise OR: 15 of the 25 flags in AllProtocols, leaving out
		/// Paging, Zone, UserInput, Signage, DeviceConfig, VTP, TTSRequest, LogMonitor, Regression
		/// and InterworldPage.
		/// </summary>
		public const InterworldTunnelableProtocols DefaultProtocols = InterworldTunnelableProtocols.Logging | InterworldTunnelableProtocols.Discovery | InterworldTunnelableProtocols.Timesync
																	| InterworldTunnelableProtocols.Remote | InterworldTunnelableProtocols.IPConfig | InterworldTunnelableProtocols.LiveControl
																	| InterworldTunnelableProtocols.Alarm | InterworldTunnelableProtocols.CodeUpdate | InterworldTunnelableProtocols.Emergency
																	| InterworldTunnelableProtocols.NetworkSemaphore | InterworldTunnelableProtocols.ControlHandle | InterworldTunnelableProtocols.Metering
																	| InterworldTunnelableProtocols.ELD | InterworldTunnelableProtocols.SystemMute | InterworldTunnelableProtocols.DeviceInterrogation;

		/// <summary>
		/// Union of all 25 tunnelable protocol flags; nothing in this class reads it, and it is
		/// exposed for callers that want every protocol enabled.
		/// </summary>
		public const InterworldTunnelableProtocols AllProtocols   = InterworldTunnelableProtocols.Paging | InterworldTunnelableProtocols.Zone | InterworldTunnelableProtocols.UserInput
														          | InterworldTunnelableProtocols.Logging | InterworldTunnelableProtocols.Discovery | InterworldTunnelableProtocols.Signage
														          | InterworldTunnelableProtocols.Timesync | InterworldTunnelableProtocols.DeviceConfig | InterworldTunnelableProtocols.Remote
														          | InterworldTunnelableProtocols.IPConfig | InterworldTunnelableProtocols.VTP | InterworldTunnelableProtocols.TTSRequest
														          | InterworldTunnelableProtocols.LiveControl | InterworldTunnelableProtocols.LogMonitor | InterworldTunnelableProtocols.Alarm
														          | InterworldTunnelableProtocols.CodeUpdate | InterworldTunnelableProtocols.Emergency | InterworldTunnelableProtocols.NetworkSemaphore
														          | InterworldTunnelableProtocols.ControlHandle | InterworldTunnelableProtocols.Metering | InterworldTunnelableProtocols.Regression
														          | InterworldTunnelableProtocols.InterworldPage | InterworldTunnelableProtocols.ELD | InterworldTunnelableProtocols.SystemMute
														          | InterworldTunnelableProtocols.DeviceInterrogation;
		#endregion

		#region Locks

		/// <summary>
		/// Monitor lock guarding _ms1s and the entries in it; Monitor locks are re-entrant, so
		/// DiscoverMS1 can lock again while its caller already holds it.
		/// </summary>
		private static Object _messageServerServiceLock = new Object();

		#endregion

		#region Variables

		/// <summary>
		/// Starts as DefaultProtocols and is read only when a server is added while the network is
		/// online, so changing it does not re-enable protocols for worlds added earlier.
		/// </summary>
		private static InterworldTunnelableProtocols _protocolsToEnableForInterworld = DefaultProtocols;
		/// <summary>
		/// World byte to device id to entry; entries are never dropped when a server is deleted
		/// from config, only flagged, so lookups by id can still find deleted servers.
		/// </summary>
		private static Dictionary<byte, Dictionary<DeviceTypeId, MessageServer.MessageServerTableEntry>> _ms1s = new Dictionary<byte, Dictionary<DeviceTypeId, MessageServer.MessageServerTableEntry>>();

		/// <summary>
		/// Read outside the lock by the init and finalise methods, and written by them or directly
		/// through the Initialised setter.
		/// </summary>
		private static bool _initialised = false;

		#endregion

		#region Events

		/// <summary>
		/// Raised from the discovery callback, outside the lock, once a discovery succeeds and the
		/// device answered with the expected id.
		/// </summary>
		public static event MS1DiscoveredHandler              MS1Discovered;
		/// <summary>
		/// Raised after a discovery action finishes unsuccessfully, once the entry's version info
		/// has been cleared.
		/// </summary>
		public static event DeviceEventHandler                MS1DiscoveryFailed;
		/// <summary>
		/// Raised when the device at the configured address reports a different id, and only for
		/// entries still present in the GUI.
		/// </summary>
		public static event IPAddressDeviceMismatchHandler    MS1DiscoveryMismatch;

		#endregion

		#region Service Functions

		/// <summary>
		/// Clears the table of message servers and marks the service as initialised; no timers are set up here
		/// </summary>
		public static void InitialiseService()
		{
			if(!_initialised)
			{
				lock(_messageServerServiceLock)
				{
					_ms1s.Clear();

					_initialised = true;
				}
			}
		}

		/// <summary>
		/// Empties the table without touching the Interworld gateways that earlier Add calls
		/// registered; nothing here re-adds them later.
		/// </summary>
		public static void FinaliseService()
		{
			if(_initialised)
			{
				lock(_messageServerServiceLock)
				{
					_ms1s.Clear();

					_initialised = false;
				}
			}
		}

		/// <summary>
		/// Finalise then initialise, so every entry, with its discovery state and version info, is
		/// discarded and the table starts empty.
		/// </summary>
		public static void RestartService()
		{
			FinaliseService();
			InitialiseService();
		}

		/// <summary>
		/// The setter writes the flag alone; setting it true means a later InitialiseService skips
		/// its Clear.
		/// </summary>
		public static bool Initialised
		{
			get
			{
				return _initialised;
			}
			set
			{
				_initialised = value;
			}
		}

		#endregion

		#region Service-specifics

		/// <summary>
		/// Current flag set that MessageServerAddedToConfig passes to InterworldEnableProtocols.
		/// </summary>
		public static InterworldTunnelableProtocols ProtocolsToEnableForInterworld
		{
			get
			{
				return _protocolsToEnableForInterworld;
			}
		}

		/// <summary>
		/// Set the list of protocols that will be tunnelled over the universe for the local world
		/// </summary>
		public static void SpecifyInterworldTunnelProtocols(InterworldTunnelableProtocols protocolsToUseForInterworld)
		{
			// Written without the lock, and takes effect only on later MessageServerAddedToConfig
			// calls made while online.
			_protocolsToEnableForInterworld = protocolsToUseForInterworld;
		}

		/// <summary>
		/// Adding a server that is already in the table reuses its entry, keeping its discovery
		/// state and version info, and only refreshes the GUI flag and address. The gateway is
		/// added on every call, even for a re-add.
		/// </summary>
		public static void MessageServerAddedToConfig(byte world, DeviceTypeId ms1, IPAddress controlIP)
		{
			lock(_messageServerServiceLock)
			{
			    // A null address is stored and passed on as IPAddress.Any, so later string
			    // comparisons and gateway calls always get an object.
			    if (controlIP == null)
			    {
			        controlIP = IPAddress.Any;
			    }

				MessageServer.MessageServerTableEntry tableEntry = FindMS1TableEntry(world, ms1);
				if(tableEntry != null)
				{
					// Mark the entry as in the GUI
					tableEntry.IsPresentInGUI = true;
					// The entry gets a new IPAddress built from the bytes, so it does not hold the
					// caller's instance.
					tableEntry.ControlIP = new IPAddress(controlIP.GetAddressBytes());
				}
				else
				{
					tableEntry = new MessageServer.MessageServerTableEntry(world, ms1);
					tableEntry.IsPresentInGUI = true;
					tableEntry.ControlIP = new IPAddress(controlIP.GetAddressBytes());

					// A world's inner table is created lazily by the first server added to it.
					if(!_ms1s.ContainsKey(world))
					{
						_ms1s.Add(world, new Dictionary<DeviceTypeId, MessageServer.MessageServerTableEntry>());
					}
					_ms1s[world].Add(ms1, tableEntry);
				}
			}

			NetworkServiceConsole.LogToConsole(typeof(MessageServerService), "MSS: World: " + world + " MS1 : " + ms1.DeviceId + " " + controlIP + " added to MessageServerService");

			// Add a Gateway in the Interworld Library
			InterworldService.InterworldAddGateway(world, ms1, controlIP);

			// Only do this if we're online
			if(NetworkService.Online == true)
			{
				// Enable Interworld protocols for the specified world
				InterworldService.InterworldEnableProtocols(world, ProtocolsToEnableForInterworld);
			}
		}

		/// <summary>
		/// The entry stays in the table with IsPresentInGUI false, so rediscovery and
		/// GetListOfMS1sInWorld skip it while GetIPAddressForMS1 and the GetLatest methods still
		/// see it.
		/// </summary>
		public static void MessageServerDeletedFromConfig(byte world, DeviceTypeId ms1)
		{
			lock(_messageServerServiceLock)
			{
				MessageServer.MessageServerTableEntry tableEntry = FindMS1TableEntry(world, ms1);
				if(tableEntry != null)
				{
					tableEntry.IsPresentInGUI = false;
				}
			}

			NetworkServiceConsole.LogToConsole(typeof(MessageServerService), "MSS: World: " + world + " MS1 : " + ms1.DeviceId + " deleted from MessageBoxService");

			// Remove the Gateway from the Interworld library
			InterworldService.InterworldRemoveGateway(world, ms1);
		}

		/// <summary>
		/// Does nothing for a server that is not in the table; it does not add one. All follow-up
		/// work runs after the lock is released and only when the address actually changed.
		/// </summary>
		public static void MessageServerUpdatedInConfig(byte world, DeviceTypeId ms1, IPAddress controlIP)
		{
			bool ipUpdated         = false;
			string oldIp           = string.Empty;
			MessageServer.MessageServerTableEntry tableEntry = null;

			lock(_messageServerServiceLock)
			{
				if(controlIP == null)
				{
					controlIP = IPAddress.Any;
				}

				tableEntry = FindMS1TableEntry(world, ms1);
				if(tableEntry != null)
				{
					oldIp = tableEntry.ControlIP.ToString();
					if(tableEntry.ControlIP.ToString() != controlIP.ToString())
					{
						ipUpdated = true;

						tableEntry.ControlIP = new IPAddress(controlIP.GetAddressBytes());
					}
				}
			}

			if(ipUpdated)
			{
				
				// Only a server that had been discovered is rediscovered at its new address; an
				// undiscovered one waits for the next general discovery.
				if(tableEntry != null && tableEntry.HasBeenDiscovered)
				{
					DiscoverMS1(world, tableEntry);
				}

				NetworkServiceConsole.LogToConsole(typeof(MessageServerService), "MSS: World: " + world + " MS1 : " + ms1.DeviceId + " Changed from " + oldIp + " to " + controlIP + " in MessageServerService");

				// Update the gateway
				InterworldService.UpdateInterworldGateway(world, ms1, controlIP);
			}
		}

		/// <summary>
		/// Counts every entry in the world, including those deleted from config, since deletion
		/// only clears the GUI flag.
		/// </summary>
		public static bool MessageServersPresentInWorld(byte world)
		{
			bool worldPresent = false;
			lock(_messageServerServiceLock)
			{
				if(_ms1s.ContainsKey(world) == true && _ms1s[world].Count > 0)
				{
					worldPresent = true;
				}
			}

			return worldPresent;
		}

		/// <summary>
		/// Re-keys the entry under the new id, keeping its address and version info. The old id is
		/// rebuilt as an MS1-type DeviceTypeId from oldId.
		/// </summary>
		public static void MessageServerIdChanged(byte world, DeviceTypeId newMS1, byte oldId)
		{
			// Work out the old name
			DeviceTypeId oldMS1 = new DeviceTypeId(DeviceType.MS1, oldId);

			MessageServer.MessageServerTableEntry tableEntry = null;

			lock(_messageServerServiceLock)
			{
				// The world is indexed directly, so a table for this world must already exist
				// before this is called.
				Dictionary<DeviceTypeId, MessageServer.MessageServerTableEntry> worldTable = _ms1s[world];
				tableEntry = FindMS1TableEntry(world, oldMS1);
				if(tableEntry != null)
				{
					worldTable.Remove(oldMS1);

					// An entry already stored under the new id is dropped, so the renamed entry
					// replaces it.
					if(worldTable.ContainsKey(newMS1))
					{
						worldTable.Remove(newMS1);
					}
					// The entry's own MS1 field must follow the key, because the discovery
					// callback looks entries up by the id carried in the action.
					tableEntry.MS1 = newMS1;
                    tableEntry.HasBeenDiscovered = false;
					
					worldTable.Add(newMS1, tableEntry);
				}
			}

			if(tableEntry != null && tableEntry.HasBeenDiscovered)
			{

				DiscoverMS1(world, tableEntry);
			}


			NetworkServiceConsole.LogToConsole(typeof(MessageServerService), "MSS: World: " + world + " MS1 : " + newMS1.DeviceId + " ID changed from " + oldId);

			// Update the gateway
			InterworldService.UpdateInterworldGateway(world, oldMS1, newMS1);
		}

		/// <summary>
		/// Moves a world's whole table to a new key and, for each entry, removes its gateway under
		/// the old world and adds it again under the new one. Nothing happens, apart from the log
		/// line, if the old world has no table.
		/// </summary>
		public static void WorldIdChanged(byte oldId, byte newId)
		{
			lock(_messageServerServiceLock)
			{
				if(_ms1s.ContainsKey(oldId))
				{
					Dictionary<DeviceTypeId, MessageServer.MessageServerTableEntry> worldTable = _ms1s[oldId];

					// The inner table is moved as a whole, so entries keep their state; an
					// existing table under the new id is replaced.
					_ms1s.Remove(oldId);

					_ms1s[newId] = worldTable;

					foreach(MessageServer.MessageServerTableEntry tableEntry in worldTable.Values)
					{
						// Remove the MS1 from the Interworld library
						InterworldService.InterworldRemoveGateway(tableEntry.World, tableEntry.MS1);

						tableEntry.World = newId;

						// Add the MS1 again to the Interworld library
						InterworldService.InterworldAddGateway(tableEntry.World, tableEntry.MS1, tableEntry.ControlIP);
					}
				}
			}

			NetworkServiceConsole.LogToConsole(typeof(MessageServerService), "MSS: World Id Changed from : " + oldId + " to : " + newId);
		}

		/// <summary>
		/// Picks the entry whose schedule ConfigVersion HasANewerCompileTime reports as newest. For
		/// example, with entries holding null, v1 and a newer v2, the result goes null, then v1,
		/// then v2. An empty or unknown world gives null.
		/// </summary>
		public static ScheduleVersionInfo GetLatestScheduleVersionForWorld(byte world)
		{
			ScheduleVersionInfo scheduleInfo = null;

			lock(_messageServerServiceLock)
			{
				if(_ms1s.ContainsKey(world))
				{
					foreach(MessageServer.MessageServerTableEntry entry in _ms1s[world].Values)
					{
						// A null so far is replaced by whatever the next entry holds, so the first
						// non-null value becomes the starting candidate.
						if(scheduleInfo == null)
						{
							scheduleInfo = entry.ScheduleVersionInfo;
						}
						else if(entry.ScheduleVersionInfo != null)
						{
							// An entry never discovered, or whose discovery failed, holds null
							// here and is skipped; the other Latest methods
							// follow the same pattern.
							if(entry.ScheduleVersionInfo.ConfigVersion.HasANewerCompileTime(scheduleInfo.ConfigVersion))
							{
								scheduleInfo = entry.ScheduleVersionInfo;
							}
						}
					}
				}
			}

			return scheduleInfo;
		}

		/// <summary>
		/// Same selection as the schedule version, applied to each entry's VTP user list version.
		/// </summary>
		public static VTPUserListVersionInfo GetLatestVTPUserListVersionForWorld(byte world)
		{
			VTPUserListVersionInfo vtpUserListInfo = null;

			lock(_messageServerServiceLock)
			{
				if(_ms1s.ContainsKey(world))
				{
					foreach(MessageServer.MessageServerTableEntry entry in _ms1s[world].Values)
					{
						if(vtpUserListInfo == null)
						{
							vtpUserListInfo = entry.VTPUserListVersionInfo;
						}
						else if(entry.VTPUserListVersionInfo != null)
						{
							if(entry.VTPUserListVersionInfo.ConfigVersion.HasANewerCompileTime(vtpUserListInfo.ConfigVersion))
							{
								vtpUserListInfo = entry.VTPUserListVersionInfo;
							}
						}
					}
				}
			}
			return vtpUserListInfo;
		}

		/// <summary>
		/// Same selection, applied to the VoIP prompt list version stored by the discovery
		/// callback.
		/// </summary>
		public static VoIPConfigVersionInfo GetLatestVOIPPromptListVersionForWorld(byte world)
		{
			VoIPConfigVersionInfo voipPromptListInfo = null;

			lock(_messageServerServiceLock)
			{
				if(_ms1s.ContainsKey(world))
				{
					foreach(MessageServer.MessageServerTableEntry entry in _ms1s[world].Values)
					{
						if(voipPromptListInfo == null)
						{
							voipPromptListInfo = entry.VOIPPromptListVersionInfo;
						}
						else if(entry.VOIPPromptListVersionInfo != null)
						{
							if(entry.VOIPPromptListVersionInfo.ConfigVersion.HasANewerCompileTime(voipPromptListInfo.ConfigVersion))
							{
								voipPromptListInfo = entry.VOIPPromptListVersionInfo;
							}
						}
					}
				}
			}
			return voipPromptListInfo;
		}

		/// <summary>
		/// Same selection, applied to the TTS sequence list version.
		/// </summary>
		public static TTSSequenceListVersionInfo GetLatestTTSSequenceListVersionForWorld(byte world)
		{
			TTSSequenceListVersionInfo ttsSequenceListInfo = null;

			lock(_messageServerServiceLock)
			{
				if(_ms1s.ContainsKey(world))
				{
					foreach(MessageServer.MessageServerTableEntry entry in _ms1s[world].Values)
					{
						if(ttsSequenceListInfo == null)
						{
							ttsSequenceListInfo = entry.TTSSequenceListVersionInfo;
						}
						else if(entry.TTSSequenceListVersionInfo != null)
						{
							if(entry.TTSSequenceListVersionInfo.ConfigVersion.HasANewerCompileTime(ttsSequenceListInfo.ConfigVersion))
							{
								ttsSequenceListInfo = entry.TTSSequenceListVersionInfo;
							}
						}
					}
				}
			}
			return ttsSequenceListInfo;
		}

		/// <summary>
		/// Same selection, applied to the VTP audio file list version.
		/// </summary>
		public static VTPAudioFileListVersionInfo GetLatestVTPAudioFileListVersionForWorld(byte world)
		{
			VTPAudioFileListVersionInfo vtpAudioFileList = null;

			lock(_messageServerServiceLock)
			{
				if(_ms1s.ContainsKey(world))
				{
					foreach(MessageServer.MessageServerTableEntry entry in _ms1s[world].Values)
					{
						if(vtpAudioFileList == null)
						{
							vtpAudioFileList = entry.VTPAudioFileListVersionInfo;
						}
						else if(entry.VTPAudioFileListVersionInfo != null)
						{
							if(entry.VTPAudioFileListVersionInfo.ConfigVersion.HasANewerCompileTime(vtpAudioFileList.ConfigVersion))
							{
								vtpAudioFileList = entry.VTPAudioFileListVersionInfo;
							}
						}
					}
				}
			}
			return vtpAudioFileList;
		}

		#endregion
		#region InternalFunctions

        /// <summary>
        /// Starts discovery for each server of the world still present in the GUI; ones already
        /// being discovered are skipped inside DiscoverMS1.
        /// </summary>
        internal static void DiscoverAllDevices(byte world)
        {
			lock(_messageServerServiceLock)
			{
				if(_ms1s.ContainsKey(world))
				{
					foreach(MessageServer.MessageServerTableEntry tableEntry in _ms1s[world].Values)
					{
						if(tableEntry.IsPresentInGUI)
						{
							DiscoverMS1(world, tableEntry);
						}
					}
				}
			}
        }

		/// <summary>
		/// Same as DiscoverAllDevices but across every world in the table, all under one hold of
		/// the lock.
		/// </summary>
		internal static void RediscoverUniverse()
		{
			lock(_messageServerServiceLock)
			{
				foreach(byte world in _ms1s.Keys)
				{
					foreach(MessageServer.MessageServerTableEntry tableEntry in _ms1s[world].Values)
					{
						if(tableEntry.IsPresentInGUI)
						{
							DiscoverMS1(world, tableEntry);
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns a new list built under the lock, so later table changes do not alter it;
		/// deleted-from-config entries are left out.
		/// </summary>
		internal static List<DeviceTypeId> GetListOfMS1sInWorld(byte world)
		{
			List<DeviceTypeId> list = new List<DeviceTypeId>();

			lock(_messageServerServiceLock)
			{
				if(_ms1s.ContainsKey(world))
				{
					foreach(MessageServer.MessageServerTableEntry ms1 in _ms1s[world].Values)
					{
						if(ms1.IsPresentInGUI)
						{
							list.Add(ms1.MS1);
						}
					}
				}
			}

			return list;
		}

		/// <summary>
		/// Only clears HasBeenDiscovered; the stored version info stays, so the GetLatest methods
		/// still use it.
		/// </summary>
		internal static void MarkMS1AsOffline(byte world, DeviceTypeId ms1)
		{
			lock(_messageServerServiceLock)
			{
				// Just mark the MS1 of its status (will show up in the GUI)
				MessageServer.MessageServerTableEntry tableEntry = FindMS1TableEntry(world, ms1);
				if(tableEntry != null)
				{
					tableEntry.HasBeenDiscovered = false;
				}
			}
		}

        /// <summary>
        /// Unknown world or id is ignored; otherwise the usual in-progress guard in DiscoverMS1
        /// applies.
        /// </summary>
        internal static void DiscoverDevice(byte world, DeviceTypeId ms1)
        {
			lock(_messageServerServiceLock)
			{
				MessageServer.MessageServerTableEntry tableEntry = FindMS1TableEntry(world, ms1);

				if(tableEntry != null)
				{
					DiscoverMS1(world, tableEntry);
				}
			}
        }

        /// <summary>
        /// Returns the stored IPAddress instance, or null when the world or id is unknown; entries
        /// deleted from config still answer.
        /// </summary>
        internal static IPAddress GetIPAddressForMS1(byte world, DeviceTypeId device)
        {
            IPAddress addr = null;

            lock (_messageServerServiceLock)
            {
                if (_ms1s.ContainsKey(world))
                {
                    Dictionary<DeviceTypeId, MessageServer.MessageServerTableEntry> worldTable = _ms1s[world];
                    if (worldTable.ContainsKey(device))
                    {
                        addr = worldTable[device].ControlIP;
                    }
                }
            }

            return addr;
        }

		/// <summary>
		/// Returns null rather than throwing for a missing world or id, and takes no lock of its
		/// own, so the caller's lock guards the lookup.
		/// </summary>
		private static MessageServer.MessageServerTableEntry FindMS1TableEntry(byte world, DeviceTypeId ms1)
		{
			if(_ms1s.ContainsKey(world))
			{
				Dictionary<DeviceTypeId, MessageServer.MessageServerTableEntry> worldTable = _ms1s[world];
				if(worldTable.ContainsKey(ms1))
				{
					return worldTable[ms1];
				}
			}

			return null;
		}

		private static void RetrieveRCBFromMS1(byte world, DeviceTypeId ms1)
		{
		}

		private enum RemoteWorldListRetrievalState { WaitingToDiscoverAnMB1, RequestingRCBFromMB1, RequestingRemoteWorldListFromMB1, Retrieved };
		private static void ChangeRemoteWorldListRetrievalState(RemoteWorldListRetrievalState newState)
		{
		}

		/// <summary>
		/// IsBeingDiscovered allows at most one discovery action per entry at a time; the progress
		/// callback resets it when the action finishes.
		/// </summary>
		private static void DiscoverMS1(byte world, MessageServer.MessageServerTableEntry ms1TableEntry)
		{
			lock(_messageServerServiceLock)
			{
				if(ms1TableEntry.IsBeingDiscovered == false)
				{
					ms1TableEntry.IsBeingDiscovered = true;
					ms1TableEntry.HasBeenDiscovered = false;

					// Use the address that's stored in the config
					DiscoverMS1Action action = new DiscoverMS1Action(world, ms1TableEntry.MS1, ms1TableEntry.ControlIP);
					action.ProgressChanged += OnDiscoverMS1ProgressChanged;

					// Returns before discovery completes; results arrive through
					// OnDiscoverMS1ProgressChanged.
					action.ExecuteAsync();
				}
			}
		}

		/// <summary>
		/// On a finished, successful address request, stores the address the action obtained and
		/// moves the Interworld gateway to it; other progress reports are ignored.
		/// </summary>
		private static void OnMS1IPAddressRequestProgressChanged(object sender, NetworkActionStatus status, int percentComplete, string text)
		{
			MS1RequestIPUsingCobraNetAction action = (MS1RequestIPUsingCobraNetAction)sender;

			if(NetworkAction.IsActionFinished(status) && NetworkAction.WasActionSuccessful(status))
			{   
				lock(_messageServerServiceLock)
				{
					MessageServer.MessageServerTableEntry tableEntry = FindMS1TableEntry(action.World, action.MS1);
					if(tableEntry != null)
					{
						tableEntry.ControlIP = new IPAddress(action.ControlIPAddress);
						InterworldService.UpdateInterworldGateway(action.World, action.MS1, tableEntry.ControlIP);
					}
				}
			}
		}

		/// <summary>
		/// Intermediate progress is ignored. A finished action has three outcomes: success with the
		/// expected id, success with a different id, or failure.
		/// </summary>
		private static void OnDiscoverMS1ProgressChanged(object sender, NetworkActionStatus status, int percentComplete, string text)
		{
			try
			{
				DiscoverMS1Action action = sender as DiscoverMS1Action;

				if(NetworkAction.IsActionFinished(status))
				{
					if(NetworkAction.WasActionSuccessful(status))
					{
						// The device at the configured address must report the id it was asked
						// about; a different id is treated as a mismatch rather than a discovery.
						if(action.RetrievedDeviceTypeId == action.Device)
						{
							lock(_messageServerServiceLock)
							{
								MessageServer.MessageServerTableEntry tableEntry = FindMS1TableEntry(action.World, action.Device);
								if(tableEntry != null)
								{
									tableEntry.ScheduleVersionInfo                = action.ScheduleVersionInfo;
									tableEntry.VTPUserListVersionInfo             = action.VTPUserListVersionInfo;
									// Versions from this discovery overwrite the entry.
									// HasBeenDiscovered and the audio file list are also set in
									// this step.
									tableEntry.VOIPPromptListVersionInfo          = action.VoIPConfigFileVersionInfo;
									tableEntry.TTSSequenceListVersionInfo         = action.TTSSequenceListVersionInfo;
									tableEntry.EmailNotificationConfigVersionInfo = action.EmailNotificationConfigVersionInfo;
									tableEntry.VTPAudioFileListVersionInfo        = action.VTPAudioFileListVersionInfo;
									tableEntry.HasBeenDiscovered                  = true;

									tableEntry.IsBeingDiscovered                  = false;
								}
							}

							// The event is raised after the lock is released, with details taken
							// from the action rather than from the table.
							OnMS1Discovered(action.World, action.Device, action.ConfigVersion, action.ConfigIsValid, action.FirmwareVersion, action.FtpsSupported);
						}
						else
						{
							// In the mismatch case the entry is not marked discovered and keeps
							// any version info it had, and no event fires for servers deleted from
							// config.
							MessageServer.MessageServerTableEntry tableEntry = FindMS1TableEntry(action.World, action.Device);

							if(tableEntry != null)
							{
								tableEntry.IsBeingDiscovered = false;
								if(tableEntry.IsPresentInGUI)
								{
									OnMS1DiscoveryMismatch(action.World, action.IP, action.Device, action.RetrievedDeviceTypeId);
								}
							}
						}
					}
					else
					{
						// On failure the version fields are cleared so the GetLatest methods stop
						// using this server, and HasBeenDiscovered is left as it was.
						lock(_messageServerServiceLock)
						{
							MessageServer.MessageServerTableEntry tableEntry = FindMS1TableEntry(action.World, action.Device);
							if(tableEntry != null)
							{
								tableEntry.ScheduleVersionInfo                = null;
								tableEntry.VTPUserListVersionInfo             = null;
								tableEntry.VOIPPromptListVersionInfo          = null;
								tableEntry.TTSSequenceListVersionInfo         = null;
								tableEntry.EmailNotificationConfigVersionInfo = null;

								tableEntry.IsBeingDiscovered                  = false;
							}
						}

						OnMS1DiscoveryFailed(action.World, action.Device);
					}
				}
			}
			catch(Exception)
			{
				throw;
			}
		}
		#endregion

		#region Event Invocators

		/// <summary>
		/// Sender is passed as null, since this class is static.
		/// </summary>
		private static void OnMS1DiscoveryMismatch(byte world, IPAddress ip, DeviceTypeId specifiedDevice, DeviceTypeId actualDevice)
		{
			// The delegate is copied to a local first, so an unsubscribe between the null check
			// and the call cannot leave a null to invoke.
			IPAddressDeviceMismatchHandler handler = MS1DiscoveryMismatch;

			if(handler != null)
			{
				handler(null, new IPAddressDeviceMismatchEventArgs(world, ip, specifiedDevice, actualDevice));
			}
		}

		/// <summary>
		/// Forwards the discovery details unchanged to subscribers, using the same copy-then-check
		/// pattern.
		/// </summary>
		private static void OnMS1Discovered( byte world, DeviceTypeId device, ConfigId configVersion, bool configIsValid,
											 Network.Firmware.FirmwareVersion firmwareVersion, bool ftpsSupported)
		{
			MS1DiscoveredHandler handler = MS1Discovered;
			if(handler != null)
			{
				handler(world, device, configVersion, configIsValid, firmwareVersion, ftpsSupported);
			}
		}

		/// <summary>
		/// Notifies subscribers of the world and device whose discovery failed.
		/// </summary>
		private static void OnMS1DiscoveryFailed(byte world, DeviceTypeId mb1)
		{
			DeviceEventHandler handler = MS1DiscoveryFailed;

			if(handler != null)
			{
				handler(world, mb1);
			}
		}
		#endregion
	}
}
