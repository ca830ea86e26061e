/*
 * Imports configuration retrieved from network devices into the project's universe and worlds.
 * Import first does the block-level import between ConfigServerService.BeginConfigUpdate and
 * EndConfigUpdate. Universe blocks are processed first. Then each world's feature, root and
 * unreferenced blocks are collected and handed to the config server with a world config id taken
 * from the TTS sequence list. Last, the universe blocks go in with a universe id and a VTP user
 * list id. Once the update is closed and the last compile saved, the retrieved device
 * configuration files are applied universe-wide and then world by world, each stage raising a
 * progress event with a fixed percentage.
 */
using System;
using System.Collections.Generic;
using System.Net;
using Teltetia.Core;
using Teltetia.Network;
using Teltetia.Network.Config;
using Teltetia.Network.Services;
using Teltetia.Gui.Services;
using Teltetia.BusinessLayer;
using Teltetia.Framework.Xml;
using Teltetia.BusinessLayer.Managers;
using Teltetia.BusinessLayer.Commands;
using Teltetia.Core.Xml;
using Teltetia.Devices;
using Teltetia.Gui.Commands.AudioFiles;
using System.Linq;
using System.ComponentModel;
using Teltetia.Gui.AudioFiles;
namespace Teltetia.Gui.Config
{
	public partial class ConfigImporter
	{
		/// <summary>
		/// Percentages passed as the second argument of OnImportProgressChanged; the per-world file
		/// stages report 50 through 100 in the order ProcessWorldBasedMS1ConfigurationFiles runs
		/// them.
		/// </summary>
		private const int ImportProgressForWorldRootBlockImport = 90;
		private const int ImportProgressForUniversalBlockImport = 80;
		private const int ImportProgressForSchedule = 50;
		private const int ImportProgressForInterworldCompression = 55;
		private const int ImportProcessForTTSVoiceList = 60;
		private const int ImportProgressForTTSSequenceList = 65;
		private const int ImportProgressForNurseCallConfig = 70;
		private const int ImportProgressForVTPAudioFileList = 75;
		private const int ImportProgressForVoIPConfiguration = 80;
		private const int ImportProgressForEmailNotificationConfiguration = 85;
		private const int ImportProgressForRS232Configuration = 90;
		private const int ImportProgressForNonTeltetiaDeviceConfiguration = 95;
		private const int ImportProgressForLiveInterworldPagingConfiguration = 100;
		private const byte LegacyEmergencyPriorityThresholdValue = 5;
		private const byte LegacyPageInhibitPriorityThreshold = 3;
		/// <summary>
		/// Backing field of UniverseConfigExtraction; Import and
		/// ProcessUniversalMS1ConfigurationFiles read it both directly and through the property, so
		/// both always see the same extraction.
		/// </summary>
		private UniverseConfigExtraction _universeTransfer;
		/// <summary>
		/// Raised through OnImportProgressChanged; the world argument is 0 for universe-wide stages
		/// and the world's Id for per-world stages.
		/// </summary>
		public event ConfigProgressChangedEventHandler ImportProgressChanged;

		/// <summary>
		/// Shared by the per-world block processing steps that Import calls, and cleared at the
		/// start of each world's pass so entries recorded for one world never carry over to the
		/// next.
		/// </summary>
		private Dictionary<string, ConfigBlockBase> _configBlocksProcessedInWorld = new Dictionary<string, ConfigBlockBase>();

		/// <summary>
		/// The extraction is fixed for the importer's lifetime because the property setter is
		/// private and only the constructor assigns it.
		/// </summary>
		public ConfigImporter(UniverseConfigExtraction universeTransfer)
		{
			this.UniverseConfigExtraction = universeTransfer;
		}

		public UniverseConfigExtraction UniverseConfigExtraction
		{
			get
			{
				return _universeTransfer;
			}
			private set
			{
				_universeTransfer = value;
			}
		}

		/// <summary>
		/// Runs the whole import; the block import is bracketed so the config update is always
		/// ended, and the file-based stages run only if the block import did not throw.
		/// </summary>
		public void Import()
		{
			try
			{
				// Paired with EndConfigUpdate in the finally block, so the update is closed even
				// when any step below throws.
				ConfigServerService.BeginConfigUpdate();
				// The universe id is worked out from the extractions before any block is processed
				// and is passed to ImportUniverseConfigBlocks at the end.
				var universeId = ExtractConfigurationId();
				var importedUniverseConfigBlocks = ProcessUniverseBlocks();
				ProcessAllBlocksForUniverseSettings(importedUniverseConfigBlocks);
				// Universe stage progress is reported with world 0 once universe settings have
				// been applied from the imported blocks.
				OnImportProgressChanged(0,ImportProgressForUniversalBlockImport);
				foreach (var extraction in UniverseConfigExtraction.WorldExtractions.Values)
				{
					_configBlocksProcessedInWorld.Clear();
					ProcessFeaturesInWorld(extraction);
					ProcessAllRootBlocksInWorld(extraction);
					ProcessAnyUnreferencedBlocksInWorld(extraction);
					// Gathers every extracted block of the world, not only the roots, so
					// ImportWorldConfigBlocks receives both the root list and the full set.
					var allWorldBlocks = new List<ConfigBlockBase>();
					foreach (var configBlock in extraction.ExtractedConfigBlocks.Values)
					{
						allWorldBlocks.Add(configBlock);
					}
					
					// Stays null when fetching the TTS sequence list failed, or when neither a
					// retrieved list nor existing sequence list XML is present; null is passed on
					// as is.
					ConfigId worldId = null;

					if (extraction.FailedToRetrieveTTSSequenceList == false)
					{
						if (extraction.RetrievedTTSSequenceList != null)
						{
							worldId = extraction.RetrievedTTSSequenceList.ConfigId;
							// TTS1 devices are created or updated from the retrieved list here,
							// before the world's blocks are sent to the config server.
							ImportTTS1s(extraction);
						}
						else if (extraction.World.TTSSequenceList.TTSSequenceListXML != null)
						{
							worldId = extraction.World.TTSSequenceList.TTSSequenceListXML.ConfigId;
						}
					}

					ConfigServerService.ImportWorldConfigBlocks(extraction.World.Id,extraction.RootConfigBlocks,allWorldBlocks,worldId);
				}

			    // Same choice as the world id: the retrieved list's ConfigId, else the stored
			    // version's ConfigVersion, and null if retrieval failed or neither exists.
			    ConfigId vtpUserId = null;
                if (_universeTransfer.FailedToRetrieveVTPUserList == false)
                {
                    if (_universeTransfer.RetrievedVTPUserList != null)
                    {
                        vtpUserId = _universeTransfer.RetrievedVTPUserList.ConfigId;
                    }
                    else if (_universeTransfer.VTPUserListVersion != null)
                    {
                        vtpUserId = _universeTransfer.VTPUserListVersion.ConfigVersion;
                    }
                }

                ConfigServerService.ImportUniverseConfigBlocks(importedUniverseConfigBlocks,universeId,vtpUserId);	
				
			}
			catch (Exception ex)
			{
				// Logs the full exception text, then rethrows with the stack kept; the finally
				// block still ends the config update.
				NetworkServiceConsole.LogToConsole(this,ex.ToString());
				throw;
			}
			finally
			{
				ConfigServerService.EndConfigUpdate();
			}
			
			// Reached only when the block import succeeded, because the catch rethrows.
			Teltetia.BusinessLayer.Project.Universe.LastConfig.SaveLastCompile();

			
			// Universe-wide VTP users are imported before any world's files are applied.
			ProcessUniversalMS1ConfigurationFiles();
			foreach (var extraction in UniverseConfigExtraction.WorldExtractions.Values)
			{
				ProcessWorldBasedMS1ConfigurationFiles(extraction);
				// Worlds with no MS1 devices get the offline networked amplifier processor update
				// after their files are applied.
				if (extraction.World.MS1s.Count == 0)
				{
					UpdateOfflinePrimaryNetworkedAmplifierProcessorConfiguration(extraction);
				}
			}

			// Final 100 percent is reported with world 0 after every world has been processed.
			OnImportProgressChanged(0, ImportProgressForLiveInterworldPagingConfiguration);
		}

		/// <summary>
		/// Chooses the newest configuration id, starting from a default ConfigId. With several
		/// worlds, or a first world that has MS1s, it compares the first up-to-date MS1 of each
		/// world by compile time. Otherwise it scans the single world's root blocks. Example: root
		/// blocks with compilation times 10, 30 and 20 keep the 30 block, because 20 is not greater
		/// than 30; ties keep the earlier block since the test is strictly greater.
		/// </summary>
		private ConfigId ExtractConfigurationId()
		{
			var configId = new ConfigId();
			if (
				Teltetia.BusinessLayer.Project.Universe.Worlds.Count > 1 ||
				Teltetia.BusinessLayer.Project.Universe.Worlds[0].MS1s.Count > 0)
			{
				//New World
				foreach (var extraction in UniverseConfigExtraction.WorldExtractions.Values)
				{
					if (extraction.MS1sWithLatestConfigVersion.Count > 0)
					{
						// Only the first entry of each world's list is compared; a world with an
						// empty list is skipped.
						var upgraded = extraction.MS1sWithLatestConfigVersion[0];
						if (upgraded.ConfigVersion != null)
						{
							if (upgraded.ConfigVersion.HasANewerCompileTime(configId))
							{
								// A new ConfigId is built from the version rather than keeping the
								// version object itself.
								configId = new ConfigId(upgraded.ConfigVersion);

							}
						}
					}
				}
			}
			else
			{
				//Old World
				foreach (var rootConfigBlock in UniverseConfigExtraction.WorldExtractions[Teltetia.BusinessLayer.Project.Universe.Worlds[0].Id].RootConfigBlocks)
				{
					if (rootConfigBlock.ConfigIdStructure.CompilationTime  > configId.ProjectCompilationTime)
					{
						configId = new ConfigId(rootConfigBlock.ConfigIdStructure.ConfigId);
					}
				}
			}
			return configId;
		}

		/// <summary>
		/// Applies each kind of retrieved file only when it was retrieved, but reports progress for
		/// every stage regardless, so the percentage always climbs through all stages for each
		/// world.
		/// </summary>
		private void ProcessWorldBasedMS1ConfigurationFiles(WorldConfigExtraction worldConfigExtraction)
		{
			if (worldConfigExtraction.RetrievedSchedule != null)
			{
				// Existing events are cleared first so imported events replace them instead of
				// being appended; the XML update runs only after the events are rebuilt.
				worldConfigExtraction.World.ScheduleEvents.Clear();
				ImportSchedule(worldConfigExtraction);
				ScheduleManager.UpdateWorldFromImportedXML(worldConfigExtraction.World, worldConfigExtraction.RetrievedSchedule);	
			}
			OnImportProgressChanged(worldConfigExtraction.World.Id,ImportProgressForSchedule);

			// Interworld compression settings are updated only when a proxy list was retrieved.
			if (worldConfigExtraction.RetrievedIWCompressionProxyList != null)
			{
				InterworldCompressionManager.UpdateXml(worldConfigExtraction.World,
				                                       worldConfigExtraction.RetrievedIWCompressionProxyList);	
			}
            OnImportProgressChanged(worldConfigExtraction.World.Id, ImportProgressForInterworldCompression);

			if (worldConfigExtraction.RetrievedTTSVoiceList != null)
			{
				ImportTTSVoiceList(worldConfigExtraction);	
			}
			OnImportProgressChanged(worldConfigExtraction.World.Id, ImportProcessForTTSVoiceList);

			if (worldConfigExtraction.RetrievedTTSSequenceList != null)
			{
				// Sequences are cleared before rebuilding, for the same reason as schedule events.
				worldConfigExtraction.World.TTSSequences.Clear();
				ImportTTSSequenceList(worldConfigExtraction);
				TTSSequenceListManager.UpdateWorldFromImportedXML(worldConfigExtraction.World.TTSSequenceList, worldConfigExtraction.RetrievedTTSSequenceList);
			}
			OnImportProgressChanged(worldConfigExtraction.World.Id, ImportProgressForTTSSequenceList);

			if (worldConfigExtraction.RetrievedNurseCallConfigFiles != null)
			{
			    // Recorded announcement files are resolved without adding them to the universe;
			    // this list is what nurse call groups are matched against.
			    var compatibleAudioFiles = new List<AudioFile>();
			    var audioFileStatuses = AudioFileService.GetAvailableAudioFilesOfType(AudioFileTypes.RecordedAnnouncements);
			    foreach (var audioFileStatus in audioFileStatuses)
			    {
			        compatibleAudioFiles.Add(AudioFileService.GetAudioFileWithoutAddingToUniverse(audioFileStatus));
			    }

                //First import all nurse call config files
				foreach (var pair in worldConfigExtraction.RetrievedNurseCallConfigFiles)
				{
					// Nurse call files are keyed by device; a file whose device id matches no TTS1
					// in the world is ignored.
					var tts1 = worldConfigExtraction.World.TTS1s.Find(x=>x.Id == pair.Key.DeviceId);
					if (tts1 != null)
					{
                        tts1.NurseCallConfigXmlProxy = pair.Value;
						// The serialized bytes are stored next to the proxy, so both always come
						// from the same file.
						tts1.NurseCallConfigurationXmlInBytes = GenericXmlStreamer.RunSerializationToBytes(tts1.NurseCallConfigXmlProxy);
						tts1.NurseCallEnabled = tts1.NurseCallConfigXmlProxy.NurseCallEnabled;
                        tts1.HeartBeatEnabled = tts1.NurseCallConfigXmlProxy.HeartBeatEnable;

                        tts1.NurseCallCommunicationsSettings = NurseCallConfigManager.GetNurseCallCommunicationsSettings(tts1.NurseCallConfigXmlProxy);
                        // Passive mode overrides the heartbeat flag read from the file above, so
                        // this check must come after that assignment.
                        if(tts1.NurseCallCommunicationsSettings.PassiveModeEnable)
                            tts1.HeartBeatEnabled = false;

                        tts1.NurseCallGroups = NurseCallConfigManager.GetNurseCallGroups(worldConfigExtraction.World, compatibleAudioFiles, tts1.NurseCallConfigXmlProxy);
					    var voice = Teltetia.BusinessLayer.Project.Universe.TTSVoices.Find(tts1.NurseCallConfigXmlProxy.DefaultVoiceName, tts1.NurseCallConfigXmlProxy.DefaultLanguage);
					    // If the named voice and language are not found, the TTS1 keeps its
					    // current default voice.
					    if (voice != null)
					    {
					        tts1.DefaultNurseCallVoice = voice;
					    }
					}
				}
			    // The world's nurse call file list is updated after every TTS1 has taken its own
			    // file.
			    NurseCallConfigManager.UpdateWorldFromImportedXML(worldConfigExtraction.World.NurseCallConfigFileList, worldConfigExtraction.RetrievedNurseCallConfigFileList);
			}

			OnImportProgressChanged(worldConfigExtraction.World.Id, ImportProgressForNurseCallConfig);

			if (worldConfigExtraction.RetrievedVTPAudioFileList != null)
			{
				VTPAudioFileListManager.UpdateWorldFromImportedXML(worldConfigExtraction.World, worldConfigExtraction.RetrievedVTPAudioFileList);	
			}

			OnImportProgressChanged(worldConfigExtraction.World.Id, ImportProgressForVTPAudioFileList);

			// Each VoIP file is applied to the MS1 with the key's device id and then committed
			// with UpdateCoreCommand; the email, RS232 and live interworld paging loops below
			// follow the same pattern.
			foreach (var deviceTypeId in worldConfigExtraction.RetrievedVoIPConfigFiles.Keys)
			{
				var retrievedMS1 = worldConfigExtraction.World.FindMS1ById(deviceTypeId.DeviceId);
				var configFile = worldConfigExtraction.RetrievedVoIPConfigFiles[deviceTypeId];
				VoIPConfigurationFileManager.UpdateMS1FromImportedXML(retrievedMS1, configFile);
				UpdateCoreCommand.Execute(retrievedMS1, true);
			}

			OnImportProgressChanged(worldConfigExtraction.World.Id, ImportProgressForVoIPConfiguration);

			foreach (var deviceTypeId in worldConfigExtraction.RetrievedEmailNotificationConfigFiles.Keys)
			{
				var retrievedMS1 = worldConfigExtraction.World.FindMS1ById(deviceTypeId.DeviceId);
				var configFile = worldConfigExtraction.RetrievedEmailNotificationConfigFiles[deviceTypeId];
				EmailNotificationManager.UpdateWorldFromImportedXML(retrievedMS1, configFile);
				UpdateCoreCommand.Execute(retrievedMS1, true);
			}

			OnImportProgressChanged(worldConfigExtraction.World.Id, ImportProgressForEmailNotificationConfiguration);

			foreach (var deviceTypeId in worldConfigExtraction.RetrievedRS232ConfigFiles.Keys)
			{
				var retrievedMS1 = worldConfigExtraction.World.FindMS1ById(deviceTypeId.DeviceId);
				var configFile = worldConfigExtraction.RetrievedRS232ConfigFiles[deviceTypeId];
				RS232Manager.UpdateXml(retrievedMS1, configFile);
				UpdateCoreCommand.Execute(retrievedMS1, true);
			}

			OnImportProgressChanged(worldConfigExtraction.World.Id,ImportProgressForRS232Configuration);

            // Non-Teltetia device lists are applied to the world from their raw XML bytes, one per
            // key, with no UpdateCoreCommand step.
            foreach (var deviceTypeId in worldConfigExtraction.RetrievedNonTeltetiaDeviceList.Keys)
            {
                var deviceList = worldConfigExtraction.RetrievedNonTeltetiaDeviceList[deviceTypeId];
                NonTeltetiaCobraNetDeviceManager.UpdateFromXml(worldConfigExtraction.World, deviceList.XmlBytes);
            }

		    OnImportProgressChanged(worldConfigExtraction.World.Id, ImportProgressForNonTeltetiaDeviceConfiguration);

            foreach (var deviceTypeId in worldConfigExtraction.RetrievedLiveInterworldPagingConfigFiles.Keys)
			{
                var retrievedMS1 = worldConfigExtraction.World.FindMS1ById(deviceTypeId.DeviceId);
                var configFile =worldConfigExtraction.RetrievedLiveInterworldPagingConfigFiles[deviceTypeId];
                LiveInterworldPagingManager.UpdateMS1FromImportedXML(retrievedMS1, configFile);
				UpdateCoreCommand.Execute(retrievedMS1, true);
			}


			OnImportProgressChanged(worldConfigExtraction.World.Id, ImportProgressForLiveInterworldPagingConfiguration );
		}

		private void ImportTTSVoiceList(WorldConfigExtraction worldConfigExtraction)
		{

		}

		/// <summary>
		/// Each TTS1 block is looked up in the world by id and has its name, description, model and
		/// address overwritten before the change is committed.
		/// </summary>
		private void ImportTTS1s(WorldConfigExtraction worldConfigExtraction)
		{
			if (worldConfigExtraction.RetrievedTTSSequenceList.TTS1s != null)
			{
				foreach (var tts1ConfigBlock in worldConfigExtraction.RetrievedTTSSequenceList.TTS1s)
				{
					var tts1 = GetWorldTTS1(worldConfigExtraction.World, tts1ConfigBlock.Id, true);
					tts1.Name = tts1ConfigBlock.Name;
					tts1.Description = tts1ConfigBlock.Description;
					// IsNewHardware true gives TTS1, false gives TTS2.
					tts1.Model = tts1ConfigBlock.IsNewHardware ? TTSModel.TTS1 : TTSModel.TTS2;
					// IPAddress.Parse throws FormatException on text that is not an address; since
					// this runs inside Import's try, the error is logged, rethrown, and the config
					// update still ends.
					tts1.PrimaryIPAddress = System.Net.IPAddress.Parse(tts1ConfigBlock.IPAddress);
					UpdateCoreCommand.Execute(tts1, true);
				}
			}
		}

		/// <summary>
		/// Builds a new world sequence for each retrieved sequence, copying its settings, elements
		/// and zones; the caller clears the world's sequences first, so nothing here checks for
		/// duplicates.
		/// </summary>
		private void ImportTTSSequenceList(WorldConfigExtraction worldConfigExtraction)
		{
			var world = worldConfigExtraction.World;
			foreach (var sequence in worldConfigExtraction.RetrievedTTSSequenceList.Sequences)
			{
				var worldSequence = new TTSSequence();
				worldSequence.Colour = sequence.Colour;
				worldSequence.Name = sequence.Name;
				worldSequence.Preamble = sequence.Preamble;
				// Convert.ToByte throws if the priority cannot be represented as a byte.
				worldSequence.Priority = Convert.ToByte(sequence.Priority);
				worldSequence.Scrolling = sequence.Scrolling;
				// The sequence's Name fills both Name and SequenceName.
				worldSequence.SequenceName = sequence.Name;
				worldSequence.Voice = Teltetia.BusinessLayer.Project.Universe.TTSVoices.Find(sequence.Voice.Name, sequence.Voice.Language);
				worldSequence.AutoRepeat.Enabled = sequence.AutoRepeatEnabled;
				worldSequence.AutoRepeat.RepetitionCount = sequence.RepetitionCount;
				worldSequence.AutoRepeat.RepetitionInterval = sequence.RepetitionInterval;
				worldSequence.AutoRepeat.AllowInfinitePlayback = sequence.AllowInfinitePlayback;
				worldSequence.AutoRepeat.IsInfinitePlayback = sequence.IsInfinitePlayback;
				worldSequence.AutoRepeat.CanModifyRepetitionCount = sequence.CanModifyRepetitionCount;
				worldSequence.AutoRepeat.CanModifyRepetitionInterval = sequence.CanModifyRepetitionInterval;
				worldSequence.AutoRepeat.IsRepetitionIntervalSecondBased = sequence.IsRepetitionIntervalSecondBased;
				worldSequence.AutoRepeat.MinimumRepetitionCount = sequence.MinimumRepetitionCount;
				worldSequence.AutoRepeat.MaximumRepetitionCount = sequence.MaximumRepetitionCount;
				worldSequence.AutoRepeat.MinimumRepetitionInterval = sequence.MinimumRepetitionInterval;
				worldSequence.AutoRepeat.MaximumRepetitionInterval = sequence.MaximumRepetitionInterval;
				worldSequence.World = world;
				// The sequence is added to the world before its elements and zones are filled in.
				world.TTSSequences.Add(worldSequence);

				foreach (var sequenceElement in sequence.Elements)
				{
					var worldSequenceElement = new TTSElement(worldSequence, sequenceElement);
					if (sequenceElement.IsAudioFile)
					{
						// Audio elements are resolved to project audio files by filename and
						// relative path; unlike recorded announcement events, nothing is pulled
						// from the repository here.
						worldSequenceElement.AudioFile = AudioFileManager.FindAudioFileByFilenameAndRelativePath(sequenceElement.AudioFilenameAndRelativePath);
					}
					worldSequence.Elements.Add(worldSequenceElement);
				}

				foreach (var zone in sequence.Zones)
				{
					// Zones are resolved through GetZoneReferenceCreatingIfNecessary, the same
					// lookup the schedule events use.
					worldSequence.Zones.Add(new TTSSequenceZone(worldSequence, GetZoneReferenceCreatingIfNecessary(world, zone.ZoneId)));
				}
			}
		}

	   
        /// <summary>
        /// Dispatches each retrieved event to an importer by its event type; types not listed in
        /// the switch are skipped silently.
        /// </summary>
        private void ImportSchedule(WorldConfigExtraction worldConfigExtraction)
		{
            foreach (var schedulerEntryBlock in worldConfigExtraction.RetrievedSchedule.ScheduleEvents)
            {
                switch (schedulerEntryBlock.ScheduleEventType)
                {
                    case ScheduleEventType.Background:
                        ImportBackgroundEvent(worldConfigExtraction.World, schedulerEntryBlock as BackgroundEventXmlProxy);
                        break;
                    case ScheduleEventType.ControlHandle:
                        ImportControlHandleEvent(worldConfigExtraction.World, schedulerEntryBlock as ControlHandleEventXmlProxy);
                        break;
                    case ScheduleEventType.RecordedAnnouncement:
                        ImportRecordedAnnouncementEvent(worldConfigExtraction.World, schedulerEntryBlock as RecordedAnnouncementEventXmlProxyBase);
                        break;
                    case ScheduleEventType.UserAudioInput:
                        ImportUserAudioInputEvent(worldConfigExtraction.World, schedulerEntryBlock as UserAudioInputEventXmlProxyBase);
                        break;
                    
                }
            }
		    // The world's scheduler flag is taken from the retrieved schedule after all its events
		    // are imported.
		    worldConfigExtraction.World.SchedulerEnabled = worldConfigExtraction.RetrievedSchedule.SchedulerEnabled;
		}

        /// <summary>
        /// Array.Copy copies the whole source array into the event's existing arrays; it throws
        /// ArgumentException if a source array is longer than its destination.
        /// </summary>
        private void ImportCommonScheduleEventProperties(World world, ScheduleEvent scheduleEvent, ScheduleEventXmlProxy scheduleEventXMLProxy)
        {
            Array.Copy(scheduleEventXMLProxy.ActiveDaysofMonth, scheduleEvent.ActiveDaysOfMonth, scheduleEventXMLProxy.ActiveDaysofMonth.Length);
            Array.Copy(scheduleEventXMLProxy.ActiveDaysofWeek, scheduleEvent.ActiveDaysOfWeek, scheduleEventXMLProxy.ActiveDaysofWeek.Length);
            Array.Copy(scheduleEventXMLProxy.ActiveMonths, scheduleEvent.ActiveMonthsOfYear, scheduleEventXMLProxy.ActiveMonths.Length);
            Array.Copy(scheduleEventXMLProxy.ActiveWeeks, scheduleEvent.ActiveWeeksOfMonth, scheduleEventXMLProxy.ActiveWeeks.Length);

            scheduleEvent.Description = scheduleEventXMLProxy.Description;
            scheduleEvent.Enabled = scheduleEventXMLProxy.Enabled;
            scheduleEvent.FinishDate = scheduleEventXMLProxy.FinishDateTime;
            scheduleEvent.StartDate = scheduleEventXMLProxy.StartDateTime;
            scheduleEvent.UsingDaysOfWeek = scheduleEventXMLProxy.UsingDaysOfWeek;
            scheduleEvent.World = world;
        }

        /// <summary>
        /// Each event importer adds the event to the world first, fills it in, and commits it with
        /// UpdateCoreCommand only after its lists are complete.
        /// </summary>
        private void ImportBackgroundEvent(World world, BackgroundEventXmlProxy backgroundEventXmlProxy)
        {
            var scheduleEvent = new BackgroundEvent();
            world.ScheduleEvents.Add(scheduleEvent);
            ImportCommonScheduleEventProperties(world, scheduleEvent, backgroundEventXmlProxy);
            foreach (var backgroundZoneList in backgroundEventXmlProxy.BackgroundZoneAssignmentList)
            {
                // The input channel is found by bundle and bundle channel, and each zone is
                // resolved or created, giving one source-zone pair per list entry.
                var inputChannel = world.FindAudioInputChannelByBundle(backgroundZoneList.Bundle, backgroundZoneList.BundleChannel);
                var zone = GetZoneReferenceCreatingIfNecessary(world, backgroundZoneList.Zone);
                scheduleEvent.BackgroundZoneAssignmentList.Add(new BackgroundEventSourceZone(zone, inputChannel));
            }
            UpdateCoreCommand.Execute(scheduleEvent, true);
        }

        private void ImportRecordedAnnouncementEvent(World world, RecordedAnnouncementEventXmlProxyBase recordedAnnouncementEventXmlProxy)
        {
            var scheduleEvent = new RecordedAnnouncementEvent();
            world.ScheduleEvents.Add(scheduleEvent);
            ImportCommonScheduleEventProperties(world, scheduleEvent, recordedAnnouncementEventXmlProxy);
            // A 1.6 proxy's priority is used as is; an older proxy's priority goes through
            // ConvertDeprecatedPagingPriority; any other proxy type leaves the priority at its
            // default.
            var xmlProxy1Point6 = recordedAnnouncementEventXmlProxy as RecordedAnnouncementEventXmlProxy1Point6;
            if (xmlProxy1Point6 != null)
            {
                scheduleEvent.Priority = xmlProxy1Point6.Priority;
            }
            else
            {
                var proxy = recordedAnnouncementEventXmlProxy as RecordedAnnouncementEventXmlProxy;
                if (proxy != null)
                {
                    scheduleEvent.Priority = ConvertDeprecatedPagingPriority(proxy.Priority);
                }
            }

            scheduleEvent.PreambleFlag = recordedAnnouncementEventXmlProxy.PreambleFlag;
            scheduleEvent.RepeatMode = recordedAnnouncementEventXmlProxy.RepeatMode;
            scheduleEvent.RepetitionRate = recordedAnnouncementEventXmlProxy.RepetitionRate;

            foreach (var audioFile in recordedAnnouncementEventXmlProxy.AudioFileList)
            {
                var chosenAudioFile = AudioFileManager.FindAudioFileByFilenameAndRelativePath(audioFile.FilenameAndRelativePath);
                // A file not yet in the project is looked up in the repository, brought into the
                // system if found there, and searched again; if it is still missing the entry is
                // dropped.
                if (chosenAudioFile == null)
                {
                    var audioFileStatus = AudioFileService.GetAudioFileStatus(audioFile.FilenameAndRelativePath);
                    if (audioFileStatus != null)
                    {
                        new UseAudioFileFromRepositoryInSystemCommand(audioFileStatus).Execute();
                    }
                    chosenAudioFile = AudioFileManager.FindAudioFileByFilenameAndRelativePath(audioFile.FilenameAndRelativePath);
                }

                if (chosenAudioFile != null)
                {
                    scheduleEvent.AnnouncementList.Add(new RecordedAnnouncementAudioFile(chosenAudioFile, audioFile.Order));
                }
            }

            foreach (var zone in recordedAnnouncementEventXmlProxy.ZoneList)
            {
                var worldZone = GetZoneReferenceCreatingIfNecessary(world,zone.Zone);
                scheduleEvent.ZoneList.Add(new RecordedAnnouncementEventZone(worldZone));
            }

            UpdateCoreCommand.Execute(scheduleEvent, true);
        }

        private void ImportUserAudioInputEvent(World world, UserAudioInputEventXmlProxyBase userAudioInputEventXmlProxy)
        {
            var scheduleEvent = new UserAudioInputEvent();
            world.ScheduleEvents.Add(scheduleEvent);
            ImportCommonScheduleEventProperties(world, scheduleEvent, userAudioInputEventXmlProxy);
            var xmlProxy1Point6 = userAudioInputEventXmlProxy as UserAudioInputEventXmlProxy1Point6;
            if (xmlProxy1Point6 != null)
            {
                scheduleEvent.Priority = xmlProxy1Point6.Priority;
            }
            else
            {
                var proxy = userAudioInputEventXmlProxy as UserAudioInputEventXmlProxy;
                if (proxy != null)
                {
                    scheduleEvent.Priority = ConvertDeprecatedPagingPriority(proxy.Priority);
                }
            }

            
            scheduleEvent.BackgroundMode = userAudioInputEventXmlProxy.BGMMode;
            // Clamps the duck level to the range -100 to -3. Example: 0 gives -3, -150 gives -100,
            // and -20 is kept as -20.
            if (userAudioInputEventXmlProxy.DuckLevel > -3)
            {
                scheduleEvent.DuckLevel = -3;
            }
            else if (userAudioInputEventXmlProxy.DuckLevel < -100)
            {
                scheduleEvent.DuckLevel = -100;
            }
            else
            {
                scheduleEvent.DuckLevel = userAudioInputEventXmlProxy.DuckLevel;
            }
            
            scheduleEvent.Duration = userAudioInputEventXmlProxy.Duration;

            // The as cast yields null when the channel found is not a DeviceAudioInputChannel.
            scheduleEvent.InputChannel = world.FindAudioInputChannelByBundle(userAudioInputEventXmlProxy.Bundle, userAudioInputEventXmlProxy.BundleChannel) as DeviceAudioInputChannel;

            foreach (var zone in userAudioInputEventXmlProxy.UserInputZoneList)
            {
                var worldZone = GetZoneReferenceCreatingIfNecessary(world, zone.Zone);

                scheduleEvent.ZoneList.Add(new UserAudioInputEventZone(worldZone));
            }

            UpdateCoreCommand.Execute(scheduleEvent, true);
        }

        private void ImportControlHandleEvent(World world, ControlHandleEventXmlProxy controlHandleEventXmlProxy)
        {
            var scheduleEvent = new ControlHandleEvent();
            world.ScheduleEvents.Add(scheduleEvent);
            ImportCommonScheduleEventProperties(world, scheduleEvent, controlHandleEventXmlProxy);
            scheduleEvent.ControlHandleEventType = controlHandleEventXmlProxy.ControlHandleEventType;
            scheduleEvent.RepeatMode = controlHandleEventXmlProxy.RepeatMode;
            scheduleEvent.RepetitionRate = controlHandleEventXmlProxy.RepetitionRate;
            scheduleEvent.SetValue = controlHandleEventXmlProxy.SetValue;

            foreach (var controlHandleEventXmlProxyControlHandle in controlHandleEventXmlProxy.ControlHandleList)
            {
                // Control handles that come back null are not added to the event.
                var controlHandleEventControlHandle = GetControlHandleCreatingIfNecessary(world, controlHandleEventXmlProxyControlHandle.ControlHandleId);
                if (controlHandleEventControlHandle != null)
                {
                    scheduleEvent.ControlHandleList.Add(new ControlHandleEventControlHandle(controlHandleEventControlHandle));
                }
            }

            UpdateCoreCommand.Execute(scheduleEvent, true);
        }

        /// <summary>
        /// Adds VTP users from the universe-wide retrieved list, then updates the universe from
        /// that list's XML; nothing happens when no list was retrieved.
        /// </summary>
        private void ProcessUniversalMS1ConfigurationFiles()
        {
            if (UniverseConfigExtraction.RetrievedVTPUserList != null)
            {
                foreach (var etapUser in UniverseConfigExtraction.RetrievedVTPUserList.ETAPUsers)
                {
                    if(!String.IsNullOrEmpty(etapUser.UsernamePasswordString))
                    {
                        // Each entry is expected to hold username, encrypted password and seed
                        // separated by colons; empty entries and those with fewer than three parts
                        // are skipped, and any parts after the third are ignored.
                        var splitUserAndPass = etapUser.UsernamePasswordString.Split(':');
                        if(splitUserAndPass.Length>2)
                        {
                            var username = splitUserAndPass[0];
                            var encryptedPassword = splitUserAndPass[1];
                            var seed = splitUserAndPass[2];
                            // Usernames already in the universe are not added again, so
                            // re-importing the same list does not duplicate users.
                            if(!DoesVTPUsernameExist(username))
                            {
                                var vtpUser = new VTPUser();
                                vtpUser.Name = username;
                                vtpUser.EncryptedPassword = encryptedPassword;
                                vtpUser.Seed = seed;
                                Teltetia.BusinessLayer.Project.Universe.VTPUsers.Add(vtpUser);
                            }
                        }
                    }
                }

                // Runs after the users are added, for every retrieved list, even when every entry
                // was skipped.
                VTPUserListManager.UpdateUniverseFromImportedXML(UniverseConfigExtraction.RetrievedVTPUserList);
            }
           

        }

	}
}
