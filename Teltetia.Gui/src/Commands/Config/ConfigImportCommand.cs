/*
 * Imports a server-supplied configuration extraction on a background worker, then decides whether
 * the imported project must be recompiled. The worker first turns retrieved raw audio blocks into
 * wave files and saves them to the local audio repository. Next it brings repository audio files
 * into the system, then runs ConfigImporter, and finally compares the resulting universe against
 * the server's current config version and the GUI build. Import progress is scaled into 0–80 and
 * the check phase reports 100 through ConfigImportProgressChanged. UniverseConfigExtraction must
 * be set before Execute, because every work step reads it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Teltetia.BusinessLayer;
using Teltetia.Gui.Commands.AudioFiles;
using Teltetia.Gui.Config;
using Teltetia.Network;
using Teltetia.Network.Config;
using Teltetia.AudioFiles;

namespace Teltetia.Gui.Commands.Config
{
    /// <summary>
    /// This loads in the device configuration provided by the server according to its
    /// configuration management.
    /// </summary>
    public class ConfigImportCommand : BaseCommand
    {

        /// <summary>
        /// Upper bound of the import phase in reported progress; OnConfigImportProgressChanged
        /// scales the importer's 0–100 into 0–80.
        /// </summary>
        private const int PercentageAfterImport = 80;
        /// <summary>
        /// Reported once for each world after its check, and once more when the whole check ends.
        /// </summary>
        private const int PercentageAfterCheckingImport = 100;

        private UniverseConfigExtraction _configUniverseTransfer;
        private BackgroundWorker _backgroundWorker;

        /// <summary>
        /// The event handler invoked when the progress is changed.
        /// </summary>
        public event ConfigProgressChangedEventHandler ConfigImportProgressChanged;

        /// <summary>
        /// Constructs the ConfigImportCommand.
        /// </summary>
        public ConfigImportCommand()
        {
            this.Name = Resource.Resources.IdImport;
            this.Category = Resource.Resources.IdCommandsConfig;
        }

        /// <summary>
        /// Constructs the ConfigImportCommand with the given pre-populated extraction.
        /// </summary>
        public ConfigImportCommand(UniverseConfigExtraction universeExtraction)
            : this()
        {
            // Chains to the parameterless constructor so Name and Category are still set.
            _configUniverseTransfer = universeExtraction;
        }

        /// <summary>
        /// The pre-populated extracted universe data.
        /// </summary>
        public UniverseConfigExtraction UniverseConfigExtraction
        {
            get
            {
                return _configUniverseTransfer;
            }
            set
            {
                _configUniverseTransfer = value;
            }
        }

        /// <summary>
        /// The background worker doing the import.
        /// </summary>
        public BackgroundWorker BackgroundWorker
        {
            get
            {
                return _backgroundWorker;
            }
            set
            {
                _backgroundWorker = value;
            }
        }

        /// <summary>
        /// Start an import command.
        /// </summary>
        public override void Execute()
        {
            base.Execute();

            // Each Execute creates a fresh worker and stores it in the public BackgroundWorker
            // property.
            BackgroundWorker = new BackgroundWorker();
            BackgroundWorker.DoWork += new DoWorkEventHandler(OnBackgroundWorkerDoWork);
            BackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnBackgroundWorkerCompleted);
            BackgroundWorker.RunWorkerAsync();
        }

        private void OnBackgroundWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                // Wraps the worker's exception as the inner exception. It surfaces on whichever
                // thread raises RunWorkerCompleted, not on the worker thread.
                throw new Exception("Error during Configuration Import", e.Error);
            }
        }

        private void OnBackgroundWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            // Retrieved audio is saved to the repository first because the second loop of
            // ProcessAudioFilesThatExistLocally looks those files up by path. The importer then
            // runs with the audio in place. The validity check comes last because it inspects
            // Project.Universe as the import left it.
            ProcessRetrievedAudioFiles();

            ProcessAudioFilesThatExistLocally();

            var importer = new ConfigImporter(UniverseConfigExtraction);
            // The importer is local, so its progress handler lives only as long as this import.
            importer.ImportProgressChanged += new ConfigProgressChangedEventHandler(OnConfigImportProgressChanged);
            importer.Import();

            CheckValidityOfConfigurationImport();
        }

        private void ProcessRetrievedAudioFiles()
        {
            if (UniverseConfigExtraction.ExtractedAudioFileConfigBlocks.Count > 0)
            {
                // For each audio-file block, a linear scan of ExtractedUniverseBlocks finds the
                // first ConfigBlockRawAudio with the same BlockId.Id. The work is the number of
                // audio blocks times the number of universe blocks.
                foreach (ConfigBlockAudioFile audioFileConfigBlock in UniverseConfigExtraction.ExtractedAudioFileConfigBlocks)
                {
                    ConfigBlockRawAudio rawAudioBlock = null;
                    foreach (ConfigBlockBase block in UniverseConfigExtraction.ExtractedUniverseBlocks.Values)
                    {
                        var candidateRawAudioBlock = block as ConfigBlockRawAudio;
                        if (candidateRawAudioBlock != null && audioFileConfigBlock.GUID.BlockId.Id == candidateRawAudioBlock.GUID.BlockId.Id)
                        {
                            rawAudioBlock = candidateRawAudioBlock;
                            break;
                        }
                    }

                    // Audio-file blocks with no matching raw audio block are skipped without any
                    // message.
                    if (rawAudioBlock != null)
                    {
                        // The sample rate comes from the audio file type, and the type is also
                        // passed as a byte.
                        byte[] fileData = TeltetiaWaveFile.GenerateWaveFileFromRawData(rawAudioBlock.AudioData,
                                                                                    true,
                                                                                    Services.AudioFileService.GetSampleRateForAudioFileType(rawAudioBlock.AudioFileType),
                                                                                    (byte)rawAudioBlock.AudioFileType,
                                                                                    string.Empty);

                        // The CRC covers the whole generated byte array, header included, and is
                        // recorded with the length below.
                        uint crcAndWavHeader = BinaryUtils.CRC32.ComputeCRC(fileData, true);

                        var remoteAudioFile = new Network.AudioFiles.RemoteAudioFile(audioFileConfigBlock.FilenameAndRelativePath,
                                                                                     (uint)fileData.Length,
                                                                                     crcAndWavHeader);

                        // Appends to the same RetrievedAudioFiles list that is saved below and
                        // walked again in ProcessAudioFilesThatExistLocally.
                        UniverseConfigExtraction.RetrievedAudioFiles.Add(new Network.AudioFiles.RetrievedAudioFile(remoteAudioFile, ref fileData));
                    }
                }
            }

            //This saves the Raw Audio and audio file information to the local server...
            if (UniverseConfigExtraction.RetrievedAudioFiles.Count > 0)
            {
                // Saves every entry in RetrievedAudioFiles, including any that were already in the
                // list before this method added its own.
                Services.AudioFileService.ImportRetrievedFilesIntoLocalRepository(UniverseConfigExtraction.RetrievedAudioFiles);
            }
        }

        /// <summary>
        /// THis method finds all of the Audio Files and Regenerates the File System AUdio Files to be sent back to the server...
        /// </summary>
        public void ProcessAudioFilesThatExistLocally()
        {
            // A block is brought into the system only when no core AudioFile has its path yet and
            // the GUI repository has a status for that path. Blocks already known to the business
            // layer, or absent from the repository, are left alone.
            foreach (ConfigBlockAudioFile audioFileConfigBlock in UniverseConfigExtraction.AudioFileConfigBlocks)
            {
                Core.AudioFile matchingAudioFile = BusinessLayer.Managers.AudioFileManager.FindAudioFileByFilenameAndRelativePath(audioFileConfigBlock.FilenameAndRelativePath);

                if (matchingAudioFile == null)
                {
                    var audioFileAlreadyOnGui = Services.AudioFileService.GetAudioFileStatus(audioFileConfigBlock.FilenameAndRelativePath);
                    if (audioFileAlreadyOnGui != null)
                    {
                        var cmd = new UseAudioFileFromRepositoryInSystemCommand(audioFileAlreadyOnGui);
                        cmd.Execute();
                    }
                }
            }

            // Unlike the first loop, every retrieved file the repository knows is passed to the
            // command, whether or not a core AudioFile already exists for it. Each command runs
            // synchronously on the worker thread.
            foreach (var audioFile in UniverseConfigExtraction.RetrievedAudioFiles)
            {
                var audioFileAlreadyOnGui = Services.AudioFileService.GetAudioFileStatus(audioFile.RemoteAudioFile.FilenameAndRelativePath);
                if (audioFileAlreadyOnGui != null)
                {
                    var cmd = new UseAudioFileFromRepositoryInSystemCommand(audioFileAlreadyOnGui);
                    cmd.Execute();
                }
            }
        }

        private void CheckValidityOfConfigurationImport()
        {
            bool needsANewConfigCompilation = false;

            bool multiWorldOrMS1Present = false;
            // Worlds must hold at least one entry, since Worlds[0] is read whenever the count is
            // not above 1. For example, one world with no MS1s gives false, while two worlds give
            // true whatever their MS1s.
            if (Project.Universe.Worlds.Count > 1 || Project.Universe.Worlds[0].MS1s.Count > 0)
            {
                multiWorldOrMS1Present = true;
            }

            foreach (Core.World world in Project.Universe.Worlds)
            {
                // After the first world needing a recompile, later worlds skip the check, but
                // progress is still reported for every world.
                if (!needsANewConfigCompilation && CheckConfigurationValidityOfWorldAndWhetherARecompileIsNeeded(world, multiWorldOrMS1Present))
                {
                    needsANewConfigCompilation = true;
                }

                OnConfigImportProcessProgressChanged(world.Id, PercentageAfterCheckingImport);
            }

            // Stops at the first universe audio file that has no status or is not present locally;
            // one such file is enough to force a recompile.
            foreach (Core.AudioFile audioFile in Project.Universe.AudioFiles)
            {
                var afs = Services.AudioFileService.GetAudioFileStatus(audioFile);// Find the same file on the file system

                if (afs == null || !afs.IsPresentLocally)
                {
                    NetworkServiceConsole.LogToConsole(this, "Recompile Needed: " + audioFile.FilenameAndRelativePath + " not found locally..");
                    needsANewConfigCompilation = true;
                    break;
                }
            }

            // The user-list checks run only if nothing so far needs a recompile. The list must
            // exist when there are multiple worlds or MS1s. A list that exists must carry the
            // server's current config id and version number.
            if (!needsANewConfigCompilation)
            {
                if (multiWorldOrMS1Present && Project.Universe.VTPUserList.VTPUserListXML == null)
                {
                    NetworkServiceConsole.LogToConsole(this, "Recompile Needed: ETAP User List Missing");
                    needsANewConfigCompilation = true;
                }
                else if (Project.Universe.VTPUserList.VTPUserListXML != null)
                {
                    if (!Network.Services.ConfigServerService.CurrentConfigVersion.IsEqualTo
                                        (Project.Universe.VTPUserList.VTPUserListXML.ConfigId)
                                        || Project.Universe.VTPUserList.VTPUserListXML.ConfigVersionNumber != Network.Services.ConfigServerService.VersionNo)
                    {
                        NetworkServiceConsole.LogToConsole(this, "Recompile Needed: ETAP User List Config Version Mismatch: "
                                                                        + Project.Universe.VTPUserList.VTPUserListXML.ConfigId +
                                                                        " Version: " + Project.Universe.VTPUserList.VTPUserListXML.ConfigVersionNumber + " vs " +
                                                                        Network.Services.ConfigServerService.CurrentConfigVersion + " Version: " +
                                                                        Network.Services.ConfigServerService.VersionNo);
                        needsANewConfigCompilation = true;
                    }
                }
            }

            // Checked whatever the earlier results were. For example, a configuration compiled by
            // GUI build 120 and opened in build 125 needs a recompile.
            if (Network.Services.ConfigServerService.CurrentConfigVersion.GUIBuildNumber < Services.AssemblyInfoService.VersionNumber)
            {
                NetworkServiceConsole.LogToConsole(this, "Recompile Needed: GUI version is newer than the version that compiled the configuration - GUI: " +
                                    Services.AssemblyInfoService.VersionNumber + " Compilation: " +
                                                Network.Services.ConfigServerService.CurrentConfigVersion.GUIBuildNumber);
                needsANewConfigCompilation = true;
            }

            if (needsANewConfigCompilation)
            {
                // Exactly one of the two branches runs, so ConfigChangeMade always ends the check
                // set, either true or false.
                MarkProjectAsRequiringACompilation();
            }
            else
            {
                //NOTE: Needed for the online/offline State check that determines whether or not displays become read-only...
                Project.Universe.ConfigChangeMade = false;
            }

            // The final report carries world value 0 and 100, after the per-world reports.
            OnConfigImportProcessProgressChanged(0, PercentageAfterCheckingImport);
        }

        private bool CheckConfigurationValidityOfWorldAndWhetherARecompileIsNeeded(Core.World world, bool multiWorldOrMS1sPresent)
        {
            // Returns true at the first failing rule, logging the reason, in this order: an MS1
            // when there are multiple worlds or MS1s; complete device config on the server; at
            // least one device; schedule presence and version; TTS sequence list presence and
            // version; non-Teltetia device config version; each MS1's VoIP and email settings; and
            // finally full validation. Presence rules apply only when multiWorldOrMS1sPresent is
            // true, while version rules apply whenever the item exists.
            if (multiWorldOrMS1sPresent && world.MS1s.Count == 0)
            {
                NetworkServiceConsole.LogToConsole(this,
                                                   "Recompile Needed: Multiworld Requires an MS1 - World: " +
                                                   world.Id);
                return true;
            }

            //Check that there are at least some basic output devices before further compilation is carried out...
            List<Core.HardwareDevice> hardwareDevices = world.GetListOfAllDevices();

            // An empty device list skips this loop and is caught by the count check that follows.
            foreach (Core.HardwareDevice device in hardwareDevices)
            {
                if (!Network.Services.ConfigServerService.IsCompleteConfigPresentForDevice(world.Id, device.GetDeviceTypeId()))
                {
                    //Recompile Needed!
                    NetworkServiceConsole.LogToConsole(this,
                                                       "Recompile Needed: Config Is Incomplete for World: " +
                                                       world.Id + " Device: " + device.GetDeviceTypeId());
                    return true;
                }
            }

            if (hardwareDevices.Count == 0)
            {
                NetworkServiceConsole.LogToConsole(this,
                                                   "Recompile Needed: World's Need at Least 1 Device To Make Sense in World: " +
                                                   world.Id);
                return true;
            }

            if (multiWorldOrMS1sPresent && world.Schedule.ScheduleXML == null)
            {
                NetworkServiceConsole.LogToConsole(this, "Recompile Needed: Schedule Missing From World: "
                                                         + world.Id);
                return true;
            }

            if (world.Schedule.ScheduleXML != null)
            {
                if (!Network.Services.ConfigServerService.CurrentConfigVersion.IsEqualTo
                                                            (world.Schedule.ScheduleXML.ConfigId)
                                                            ||
                                                            world.Schedule.ScheduleXML.ConfigVersionNumber != Network.Services.ConfigServerService.VersionNo)
                {
                    NetworkServiceConsole.LogToConsole(this, "Recompile Needed: Schedule Config Version Mismatch: "
                                                             + world.Schedule.ScheduleXML.ConfigId +
                                                             " Version: " + world.Schedule.ScheduleXML.ConfigVersionNumber + " vs " +
                                                             Network.Services.ConfigServerService.CurrentConfigVersion + " Version: " +
                                                             Network.Services.ConfigServerService.VersionNo + " In World: " +
                                                             world.Id.ToString());
                    return true;
                }
            }

            //RULE: Recompile if outgmoing ETAP list is empty regardless of whether ETAP is enabled or not...
            if (multiWorldOrMS1sPresent && world.TTSSequenceList.TTSSequenceListXML == null)
            {
                NetworkServiceConsole.LogToConsole(this, "Recompile Needed: TTS Sequence List From World: " + world.Id);
                return true;
            }

            if (world.TTSSequenceList.TTSSequenceListXML != null)
            {
                if (!Teltetia.Network.Services.ConfigServerService.CurrentConfigVersion.IsEqualTo
                                        (world.TTSSequenceList.TTSSequenceListXML.ConfigId) 
                                        || world.TTSSequenceList.TTSSequenceListXML.ConfigVersionNumber 
                                        != Teltetia.Network.Services.ConfigServerService.VersionNo)
                {
                    NetworkServiceConsole.LogToConsole(this, "Recompile Needed: TTS Sequence List Version Mismatch: "
                                                             + world.TTSSequenceList.TTSSequenceListXML.ConfigId +
                                                             " Version: " + world.TTSSequenceList.TTSSequenceListXML.ConfigVersionNumber + " vs " +
                                                            Network.Services.ConfigServerService.CurrentConfigVersion + " Version: " +
                                                            Network.Services.ConfigServerService.VersionNo + " In World: " +
                                                            world.Id.ToString());
                    return true;
                }
            }

            // Checked only when there are multiple worlds or MS1s, and compared directly against
            // Proxy with no presence test first.
            if (multiWorldOrMS1sPresent &&
                (!Network.Services.ConfigServerService.CurrentConfigVersion.IsEqualTo(world.NonTeltetiaDeviceConfig.Proxy.ConfigId) ||
                world.NonTeltetiaDeviceConfig.Proxy.ConfigVersionNumber != Network.Services.ConfigServerService.VersionNo))
            {
                NetworkServiceConsole.LogToConsole(this, string.Format("Recompile Needed: Non Teltetia Device Configuration Version Mismatch: {0} Version: {1} vs {2} Version: {3} In World: {4}", world.NonTeltetiaDeviceConfig.Proxy.ConfigId, world.NonTeltetiaDeviceConfig.Proxy.ConfigVersionNumber, Network.Services.ConfigServerService.CurrentConfigVersion, Network.Services.ConfigServerService.VersionNo, world.Id));
                return true;
            }


            // The VoIP and email rules apply to each MS1 whatever the multi-world flag is, but the
            // loop only runs for worlds that have MS1s.
            foreach (Core.MS1 ms1 in world.MS1s)
            {
                if (ms1.VoIPConfigFile.VoIPConfigFileXmlProxy == null)
                {
                    NetworkServiceConsole.LogToConsole(this, "Recompile Needed: VoIP Config From World: " + world.Id);
                    return true;
                }

                if (ms1.VoIPConfigFile.VoIPConfigFileXmlProxy != null)
                {
                    if (!Network.Services.ConfigServerService.CurrentConfigVersion.IsEqualTo
                                            (ms1.VoIPConfigFile.VoIPConfigFileXmlProxy.ConfigId) 
                                            || ms1.VoIPConfigFile.VoIPConfigFileXmlProxy.ConfigVersionNumber 
                                            != Network.Services.ConfigServerService.VersionNo)
                    {
                        NetworkServiceConsole.LogToConsole(this, "Recompile Needed: VoIP Config File Version Mismatch: "
                                                                + ms1.VoIPConfigFile.VoIPConfigFileXmlProxy.ConfigId +
                                                                " Version: " + ms1.VoIPConfigFile.VoIPConfigFileXmlProxy.ConfigVersionNumber + " vs " +
                                                                Network.Services.ConfigServerService.CurrentConfigVersion + " Version: " +
                                                                Network.Services.ConfigServerService.VersionNo + " In World: " +
                                                                world.Id.ToString());
                        return true;
                    }
                }

                if (ms1.Email.ConfigFile.EmailNotificationSettingsXML == null)
                {
                    NetworkServiceConsole.LogToConsole(this, "Recompile Needed: Email Notification From World: " + world.Id);
                    return true;
                }

                if (ms1.Email.ConfigFile.EmailNotificationSettingsXML != null)
                {
                    if (!Network.Services.ConfigServerService.CurrentConfigVersion.IsEqualTo(ms1.Email.ConfigFile.EmailNotificationSettingsXML.ConfigId) 
                        || ms1.Email.ConfigFile.EmailNotificationSettingsXML.ConfigVersionNumber 
                        != Network.Services.ConfigServerService.VersionNo)
                    {
                        NetworkServiceConsole.LogToConsole(this, "Recompile Needed: Email Notification Config File Version Mismatch: "
                                                            + ms1.Email.ConfigFile.EmailNotificationSettingsXML.ConfigId +
                                                            " Version: " + ms1.Email.ConfigFile.EmailNotificationSettingsXML.ConfigVersionNumber + " vs " +
                                                            Network.Services.ConfigServerService.CurrentConfigVersion + " Version: " +
                                                            Network.Services.ConfigServerService.VersionNo + " In World: " +
                                                            world.Id.ToString());
                        return true;
                    }
                }
            }

            // Full validation runs only for a world that passed every rule above. Only Error
            // messages force a recompile, and the first one found ends the check.
            ConfigValidateCommand validateCmd = new ConfigValidateCommand();
            validateCmd.Execute();

            foreach (ValidationMessage message in validateCmd.ValidationMessageList)
            {
                if (message.MessageType == ValidationMessageType.Error)
                {
                    NetworkServiceConsole.LogToConsole(this, "Recompile Needed: Validation failed: " + message.Message);
                    return true;
                }
            }

            return false;
        }

        private void MarkProjectAsRequiringACompilation()
        {
            // Sets the flag, updates the core with the universe, then notifies the config server
            // service, in that order.
            Project.Universe.ConfigChangeMade = true;
            Teltetia.BusinessLayer.Commands.UpdateCoreCommand.Execute(Project.Universe, true);
            Teltetia.Network.Services.ConfigServerService.ConfigChangeMade();
        }

        private void OnConfigImportProgressChanged(object source, byte world, int progress)
        {
            // Scales the importer's percentage into the import band: 50 gives 80 × 0.5 = 40, 33
            // gives 26.4, truncated to 26, and 100 gives 80.
            OnConfigImportProcessProgressChanged(world, (int)(PercentageAfterImport * ((float)progress / 100)));
        }

        private void OnConfigImportProcessProgressChanged(byte world, int progress)
        {
            // The null check covers having no subscribers. Check-phase reports are raised on the
            // worker thread, so a subscriber that updates UI must marshal the call itself.
            if (ConfigImportProgressChanged != null)
            {
                ConfigImportProgressChanged(this, world, progress);
            }
        }

    }
}
