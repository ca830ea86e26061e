/*
 * Pulls configuration from MS1 devices in every world of a universe extraction, in three phases
 * that always run in this order: outstanding audio files, then per-world items such as the TTS
 * sequence list, schedule and per-device configs, then the universe-wide VTP user list. Each phase
 * has a scheduler that starts network actions asynchronously, up to a concurrency cap shared by
 * all worlds. Each action's ProgressChanged handler records the outcome, frees its transfer and
 * calls that scheduler again. A phase moves on only when every world is marked complete and
 * ActiveMS1Transfers is empty. Shared state is guarded by the universe ConfigLock, taken before a
 * world's ConfigLock whenever both are held. Progress and status text leave through two events,
 * with world 0 carrying universe-wide progress: up to 90 during the audio phase and 100 when the
 * run ends.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Teltetia.BusinessLayer;
using Teltetia.Core;
using Teltetia.Core.Xml;
using Teltetia.Devices;
using Teltetia.Framework.Xml;
using Teltetia.Gui.Config;
using Teltetia.Gui.Config.Extraction;
using Teltetia.Gui.Controls;
using Teltetia.Network;
using Teltetia.Network.AudioFiles;
using Teltetia.Network.Config;
using Teltetia.Network.FTP;
using Teltetia.Network.NetworkActions;
using Teltetia.Network.Services;
using Teltetia.Network.Settings;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
    /// <summary>
    /// Execute only starts the work and returns. Every later step runs inside network action
    /// callbacks, so the end of the run is seen only as the world 0 progress event with value 100
    /// from the universe phase. Failures of single devices or files are reported through the status
    /// event and never stop the run; the affected item is retried on another MS1 where the flow
    /// allows it, or is given up.
    /// </summary>
    public class ConfigAcquireMS1AndTTSConfigurationFilesCommand : BaseCommand
    {
        /// <summary>
        /// Raised with the command, a world id and a percentage. The audio phase and the universe
        /// phase report under world 0. The per-world phase reports under each world's own Id, using
        /// ComputeWorldAcquirePercentageComplete or 100 when that world is done.
        /// </summary>
        public event ConfigProgressChangedEventHandler ConfigAcquisitionProgressChanged;
        /// <summary>
        /// Raised with the command, a world id, a message and an error flag. Every acquire or parse
        /// failure in this class sets the flag. The only message sent with the flag cleared is the
        /// notice that no audio files are needed.
        /// </summary>
        public event ConfigTransferNewStatusStringHandler ConfigAquisitionNewStatusString;

        /// <summary>
        /// Share of overall progress given to the audio phase. Delivered files move world 0 from 0
        /// toward this value, and the per-world phase opens by reporting exactly this value. That
        /// report happens even when the audio phase was skipped, so listeners always see it before
        /// per-world progress.
        /// </summary>
        private const float PercentageForAudioFiles = 90.0f;
        private const float PercentageForVTPUserList = 10.0f;

        /// <summary>
        /// A static initializer, so it is read from the network settings once for the type and not
        /// re-read for later runs. Every start path compares ActiveMS1Transfers.Count with it and
        /// returns without starting anything at or above it. Work left unstarted this way is picked
        /// up on the next callback that frees a slot.
        /// </summary>
        private static int MaximumNumberOfSimultaneousAcquisitions = NetworkSettingsProvider.Settings.MaximumSimultaneousConfigurationAcquisitions;

        /// <summary>
        /// Set through the constructor that takes an extraction. Execute, every scheduler and every
        /// handler dereference it, so a command must be built with that constructor before Execute
        /// is called.
        /// </summary>
        private UniverseConfigExtraction _universeConfigExtraction;
        /// <summary>
        /// Transfers with a network action in flight, across all worlds and phases, shared by all
        /// three schedulers. Its Count is what the cap is tested against. Each phase hands over to
        /// the next only when the Count is zero, checked under the universe lock.
        /// </summary>
        private List<MS1Transfer> _activeMS1Transfers;
        /// <summary>
        /// Filled by ProcessUniversalMS1ConfigFiles with every world and device whose VTP user list
        /// version matches the universe's. StartExtractingVTPUserList draws candidates from it. It
        /// stays null when no MS1 matches.
        /// </summary>
        private UniverseConfigFileToAcquire _etapUserListToAcquire;
        /// <summary>
        /// The candidate whose VTP user list request is in flight, or null. The universe scheduler
        /// starts a request only while this is null, so at most one VTP user list request runs at a
        /// time. The handler clears it after every attempt.
        /// </summary>
        private DeviceStatus _ms1BeingTriedForVTPUserList;
        /// <summary>
        /// For each world id, the outstanding audio files that world holds, keyed by
        /// FilenameAndRelativePath. The same AudioFileToAcquire object sits in the map of every
        /// world that has the file. Its BeingAcquired flag is therefore shared: a file claimed by
        /// one world's action is skipped by the others until it is released.
        /// </summary>
        private Dictionary<Byte, Dictionary<string, AudioFileToAcquire>> _audioFilesToAcquireFromWorld;
        /// <summary>
        /// Number of pending audio files when Execute starts, kept as the denominator of audio
        /// progress. It is set only on the path where the count is above zero, and only that path
        /// leads to the audio handler that divides by it.
        /// </summary>
        private int _numberOfAudioFilesToRetrieveFromUniverse;
        /// <summary>
        /// Records which files each RetrieveAudioFilesAction claimed, so its handler can release
        /// the files that were asked for but not delivered. The handler removes the entry when the
        /// action finishes.
        /// </summary>
        private Dictionary<RetrieveAudioFilesAction, List<RemoteAudioFile>> _audioFilesRequestedByAction = new Dictionary<RetrieveAudioFilesAction, List<RemoteAudioFile>>();

        public ConfigAcquireMS1AndTTSConfigurationFilesCommand()
        {
            // Name and Category are set here; the constructor that takes an extraction chains to
            // this one first, so both constructors give the same name and category.
            Name = "Acquire MS1 And TTSConfiguration Files";
            Category = Resources.IdCommandsConfig;
        }

        public ConfigAcquireMS1AndTTSConfigurationFilesCommand(UniverseConfigExtraction universeExtraction)
            : this()
        {
            // The private setter means the extraction cannot be swapped after construction from
            // outside the class.
            UniverseExtraction = universeExtraction;
        }

        public UniverseConfigExtraction UniverseExtraction
        {
            get { return _universeConfigExtraction; }
            private set { _universeConfigExtraction = value; }
        }

        public List<MS1Transfer> ActiveMS1Transfers
        {
            get
            {
                // Created on first read, and created again if the setter stored null, so callers
                // always get a list. Handlers remove their transfer from whatever list this
                // returns. A list replaced while actions are in flight would no longer hold those
                // transfers.
                if (_activeMS1Transfers == null)
                {
                    _activeMS1Transfers = new List<MS1Transfer>();
                }

                return _activeMS1Transfers;
            }
            set { _activeMS1Transfers = value; }
        }

        /// <summary>
        /// Starts the run and returns at once. When audio files are pending it begins the audio
        /// phase. Otherwise it reports that none are needed and goes straight to the per-world
        /// phase. Nothing is awaited here; every later step happens in callbacks.
        /// </summary>
        public override void Execute()
        {
            base.Execute();

            // Work starts only when there is more than one world or the first world has at least
            // one MS1. A universe whose single world has no MS1s raises no events at all. The test
            // reads Worlds[0], so the universe must hold at least one world.
            if ((Project.Universe.Worlds.Count > 1) ||
                (Project.Universe.Worlds[0].MS1s.Count > 0))
            {
                if (_universeConfigExtraction.RemoteAudioFilesToRetrieve.Count > 0)
                {
                    // Stored before any action starts, because the audio handler divides by this
                    // count to turn the files still pending into a percentage.
                    _numberOfAudioFilesToRetrieveFromUniverse = _universeConfigExtraction.RemoteAudioFilesToRetrieve.Count;

                    BeginRetrievingAudioFilesFromUniverse();
                }
                else
                {
                    // Sent under world 0 with the error flag cleared, as an informational message
                    // for the whole universe rather than for one world.
                    OnConfigAquisitionNewStatusString(0, Resources.IdNoAudioFilesNeedToBeRetrieved, false);

                    // Skipping the audio phase still goes through
                    // BeginRetrievingWorldBasedMS1ConfigFiles, so world 0 still receives its 90
                    // percent report.
                    BeginRetrievingWorldBasedMS1ConfigFiles();
                }
            }
        }

        private void GenerateListOfAudioFilesThatCanBeRetrievedFromEachWorld()
        {
            // The map is rebuilt from scratch under the universe lock, so it reflects the pending
            // files at the moment the audio phase begins.
            lock (UniverseExtraction.ConfigLock)
            {
                _audioFilesToAcquireFromWorld = new Dictionary<byte, Dictionary<string, AudioFileToAcquire>>();

                foreach (var world in UniverseExtraction.WorldExtractions.Values)
                {
                    var audioFilesToAcquire = new Dictionary<string, AudioFileToAcquire>();

                    foreach (var audioFileToAcquireFromUniverse in UniverseExtraction.RemoteAudioFilesToRetrieve.Values)
                    {
                        // A file goes into a world's map when that world's id is a key of
                        // WorldsWithAudioFile. Example: file A is held by worlds 1 and 2 and file
                        // B only by world 2. World 1 then maps to {A} and world 2 to {A, B}, and
                        // both maps share the same A object.
                        if (audioFileToAcquireFromUniverse.WorldsWithAudioFile.ContainsKey(world.World.Id))
                        {
                            audioFilesToAcquire.Add(audioFileToAcquireFromUniverse.RemoteAudioFile.FilenameAndRelativePath, audioFileToAcquireFromUniverse);
                        }
                    }

                    // Every world extraction gets an entry, even an empty one.
                    // BeginAcquireForNextMS1InWorld and the audio handler index this map by world
                    // id, and an empty entry lets a world with no files be marked complete instead
                    // of failing the lookup.
                    _audioFilesToAcquireFromWorld.Add(world.World.Id, audioFilesToAcquire);
                }
            }
        }

        /// <summary>
        /// Enters the audio phase. The per-world file map must exist before scheduling, because
        /// BeginAcquireForNextMS1InWorld indexes it by world id.
        /// </summary>
        private void BeginRetrievingAudioFilesFromUniverse()
        {
            GenerateListOfAudioFilesThatCanBeRetrievedFromEachWorld();

            foreach (var world in UniverseExtraction.WorldExtractions.Values)
            {
                // Each phase starts every world from the same state: its MS1 transfers reset, not
                // complete, and no active transfer. Without this, a world left complete by an
                // earlier phase would be skipped by the new scheduler. The same three steps open
                // the per-world and universe phases.
                world.ResetMS1TransfersForMS1sWithLatestConfigVersion();
                world.TransferFromWorldIsCompleted = false;
                world.ActiveMS1Transfer = null;
            }

            // This first pass starts as many world transfers as the cap allows. Every later pass
            // is triggered by a finished audio action.
            ExtractAudioFilesFromUniverse();
        }

        /// <summary>
        /// Scheduler of the audio phase, called once at the start and again from each finished
        /// audio action. Each incomplete world without an active transfer gets a chance to start
        /// one. When every world is complete and nothing is in flight, the per-world phase begins.
        /// </summary>
        private void ExtractAudioFilesFromUniverse()
        {
            bool allTransfersFromWorldsAreComplete = true;

            foreach (var world in UniverseExtraction.WorldExtractions.Values)
            {
                // Returning at the cap also skips the completion check below. That is harmless,
                // because a slot is full, and the action in it will call this method again when it
                // finishes.
                if (ActiveMS1Transfers.Count >= MaximumNumberOfSimultaneousAcquisitions)
                {
                    return;
                }

                if (!world.TransferFromWorldIsCompleted)
                {
                    // A world with its own transfer in flight is left alone, so each world has at
                    // most one audio action at a time.
                    if (world.ActiveMS1Transfer == null)
                    {
                        BeginAcquireForNextMS1InWorld(world);
                    }
                }

                // Completion is read again after the start attempt, because
                // BeginAcquireForNextMS1InWorld can mark the world complete itself, for example
                // when its map is already empty.
                if (!world.TransferFromWorldIsCompleted)
                {
                    allTransfersFromWorldsAreComplete = false;
                }
            }

            if (allTransfersFromWorldsAreComplete == true)
            {
                // The active count is checked under the universe lock. A world can be complete
                // while another world's action is still running with files this world skipped, and
                // the phase must not change until that action has finished.
                lock (UniverseExtraction.ConfigLock)
                {
                    if (ActiveMS1Transfers.Count == 0)
                    {
                        BeginRetrievingWorldBasedMS1ConfigFiles();
                    }
                }
            }
        }

        /// <summary>
        /// True when at least one file in the map is unclaimed. False for an empty map, or when
        /// every file is claimed by an action that is still in flight.
        /// </summary>
        private bool CanAnyAudioFilesBeRetrievedAtThisTime(Dictionary<string, AudioFileToAcquire> audioFiles)
        {
            foreach (AudioFileToAcquire fileToAcquire in audioFiles.Values)
            {
                if (fileToAcquire.BeingAcquired == false)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Picks the world's first MS1 in WaitingToTry, claims every unclaimed file the world
        /// holds, and starts one RetrieveAudioFilesAction for them. The world's audio phase ends
        /// when its map is empty, when every file is claimed elsewhere, or when no MS1 is left to
        /// try while unclaimed files remain.
        /// </summary>
        private void BeginAcquireForNextMS1InWorld(WorldConfigExtraction worldConfigExtraction)
        {
            List<RemoteAudioFile> audioFilesToTryToAcquireFromThisMS1 = null;

            // The universe lock is taken before the world lock, the same order used throughout the
            // class. Claim flags and ActiveMS1Transfers change only inside it.
            lock (UniverseExtraction.ConfigLock)
            {
                // The cap is tested again under the lock, because the caller's test ran without it
                // and another thread may have added a transfer since then.
                if (ActiveMS1Transfers.Count < MaximumNumberOfSimultaneousAcquisitions)
                {
                    lock (worldConfigExtraction.ConfigLock)
                    {
                        // Files are removed from this map whenever any world delivers them. A
                        // count of zero therefore means every file this world held has already
                        // arrived, whichever world fetched it.
                        if (_audioFilesToAcquireFromWorld[worldConfigExtraction.World.Id].Count > 0)
                        {
                            // Console lines in this class are diagnostics only and change no
                            // state.
                            Console.WriteLine("Need to get: " + _audioFilesToAcquireFromWorld[worldConfigExtraction.World.Id].Count + " files from World: " + worldConfigExtraction.World.Id);

                            MS1Transfer nextMS1ToTry = null;

                            // MS1s are tried in list order. A chosen MS1 leaves WaitingToTry, and
                            // the handler puts it back only after a successful action. A failed
                            // MS1 keeps its failed mark, so it is not chosen again in this phase.
                            foreach (var ms1Transfer in worldConfigExtraction.MS1sWithLatestConfigVersion)
                            {
                                if (ms1Transfer.State == MS1Transfer.TransferState.WaitingToTry)
                                {
                                    nextMS1ToTry = ms1Transfer;
                                    break;
                                }
                            }

                            // With an MS1 to try, the world either starts an action or, if nothing
                            // is unclaimed, finishes. Without one, it either gives up or waits.
                            if (nextMS1ToTry != null)
                            {
                                audioFilesToTryToAcquireFromThisMS1 = new List<RemoteAudioFile>();

                                foreach (var audioFileToTryToRetrieve in _audioFilesToAcquireFromWorld[worldConfigExtraction.World.Id].Values)
                                {
                                    // Claiming sets BeingAcquired on the shared object, so other
                                    // worlds' maps see it at once. Files already claimed by
                                    // another world's action are left to that action.
                                    if (audioFileToTryToRetrieve.BeingAcquired == false)
                                    {
                                        audioFileToTryToRetrieve.BeingAcquired = true;
                                        audioFilesToTryToAcquireFromThisMS1.Add(audioFileToTryToRetrieve.RemoteAudioFile);
                                    }
                                }

                                // Example: a world holding A, B and C, where B is being fetched
                                // through another world, requests A and C from this MS1. Both are
                                // now claimed until this action finishes.
                                if (audioFilesToTryToAcquireFromThisMS1.Count > 0)
                                {
                                    Console.WriteLine("Trying to get " + audioFilesToTryToAcquireFromThisMS1.Count + " audio files from this World: " + worldConfigExtraction.World.Id + " from: " + nextMS1ToTry.MS1.GetDeviceTypeId());

                                    // Moving the MS1 off WaitingToTry keeps the next search from
                                    // picking it while its action runs.
                                    nextMS1ToTry.State = MS1Transfer.TransferState.TransferringAudioFiles;

                                    // The world's slot and the shared list are both filled before
                                    // the action starts. A completion that arrives early waits on
                                    // the universe lock held here, and then finds both set when it
                                    // clears them.
                                    worldConfigExtraction.ActiveMS1Transfer = nextMS1ToTry;
                                    ActiveMS1Transfers.Add(nextMS1ToTry);

                                    // SSL support is looked up for this world and MS1, and
                                    // GetCredentials returns the username, password and port that
                                    // match that choice.
                                    bool useSsl = DeviceService.SupportsSsl(worldConfigExtraction.World.Id, nextMS1ToTry.MS1.GetDeviceTypeId());

                                    string username;
                                    string password;
                                    int port;

                                    FTPConnection.GetCredentials(useSsl, out username, out password, out port);

                                    var network = new RetrieveAudioFilesAction(worldConfigExtraction.World.Id,
                                                                                      nextMS1ToTry.MS1.GetDeviceTypeId(),
                                                                                      nextMS1ToTry.MS1.ControlIPAddress,
                                                                                      port,
                                                                                      username,
                                                                                      password,
                                                                                      useSsl,
                                                                                      audioFilesToTryToAcquireFromThisMS1);
                                    // Recorded before ExecuteAsync so the handler always finds the
                                    // claimed list, however quickly the action finishes.
                                    _audioFilesRequestedByAction[network] = audioFilesToTryToAcquireFromThisMS1;
                                    // The handler is attached before the action starts, so even a
                                    // quick completion is delivered to it.
                                    network.ProgressChanged += OnRetrieveAudioFilesActionProgressChanged;
                                    network.ExecuteAsync();
                                }
                                else
                                {
                                    Console.WriteLine("No audio files to get at this time from World: " + worldConfigExtraction.World.Id);

                                    // Every remaining file is claimed by another world's action,
                                    // so this world has nothing of its own to request and is
                                    // marked complete. A world marked complete is not scheduled
                                    // again in this phase, even if those files are later released.
                                    worldConfigExtraction.TransferFromWorldIsCompleted = true;
                                }
                            }
                            else
                            {
                                // No MS1 in this world is left to try. If unclaimed files remain,
                                // the world gives them up and reports one failure. If every file
                                // is claimed elsewhere, the world stays incomplete with no
                                // transfer, and the next pass looks at it again after those files
                                // arrive or are released.
                                if (CanAnyAudioFilesBeRetrievedAtThisTime(_audioFilesToAcquireFromWorld[worldConfigExtraction.World.Id]))
                                {
                                    worldConfigExtraction.TransferFromWorldIsCompleted = true;
                                    OnConfigAquisitionNewStatusString(worldConfigExtraction.World.Id, Resources.IdFailedToAcquireAudioFilesFrom + " " + Resources.IdWorld + " " + worldConfigExtraction.World.Id, true);
                                }
                            }
                        }
                        else
                        {
                            // Reached when other worlds' actions have already delivered everything
                            // this world held.
                            Console.WriteLine("Gotten all files from World: " + worldConfigExtraction.World.Id);

                            worldConfigExtraction.TransferFromWorldIsCompleted = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handler for audio actions. It acts only on a finished status and ignores intermediate
        /// reports. Under the universe lock it records delivered files, releases undelivered
        /// claims, frees the transfer, raises world 0 progress and re-runs the audio scheduler.
        /// </summary>
        private void OnRetrieveAudioFilesActionProgressChanged(object sender, NetworkActionStatus status, int percentComplete, String text)
        {
            var networkAction = sender as RetrieveAudioFilesAction;

            if (NetworkAction.IsActionFinished(status))
            {
                lock (UniverseExtraction.ConfigLock)
                {
                    // The action carries the world id and MS1 it was started with. These locate
                    // the world extraction and the transfer to free.
                    var world = UniverseExtraction.WorldExtractions[networkAction.World];
                    MS1Transfer transfer = world.GetMS1Transfer(networkAction.MS1);

                    if (NetworkAction.WasActionSuccessful(status))
                    {
                        Console.WriteLine("Retrieved: " + networkAction.FilesRetrieved.Count);

                        // Each delivered file is added to RetrievedAudioFiles, removed from the
                        // universe's pending set and removed from every world's map, so no world
                        // asks for it again.
                        foreach (var fileRetrieved in networkAction.FilesRetrieved)
                        {
                            _universeConfigExtraction.RetrievedAudioFiles.Add(fileRetrieved);

                            _universeConfigExtraction.RemoteAudioFilesToRetrieve.Remove(fileRetrieved.RemoteAudioFile.FilenameAndRelativePath);

                            // The ContainsKey test limits the removal to worlds that actually list
                            // the file.
                            foreach (var world2 in _audioFilesToAcquireFromWorld.Keys)
                            {
                                if (_audioFilesToAcquireFromWorld[world2].ContainsKey(fileRetrieved.RemoteAudioFile.FilenameAndRelativePath))
                                {
                                    _audioFilesToAcquireFromWorld[world2].Remove(fileRetrieved.RemoteAudioFile.FilenameAndRelativePath);
                                }
                            }
                        }
                    }
                    else
                    {
                        // The failure is reported against the MS1 and its world. Files this action
                        // delivered before failing are not recorded on this path.
                        OnConfigAquisitionNewStatusString(networkAction.World, Resources.IdFailedToAcquireAudioFilesFrom + " " + networkAction.MS1, true);

                        // On failure, the MS1 is marked failed with the world and the user is
                        // told. The files this action claimed are released below.
                        world.MarkMS1TransferFailed(networkAction.MS1);
                    }

                    List<RemoteAudioFile> filesRequested;

                    // TryGetValue protects against an action with no record. Removing the entry
                    // keeps the map from growing over the run.
                    if (_audioFilesRequestedByAction.TryGetValue(networkAction, out filesRequested))
                    {
                        _audioFilesRequestedByAction.Remove(networkAction);

                        // Files that were requested but not delivered are released, so this or
                        // another world can request them again.
                        foreach (var fileRequested in filesRequested)
                        {
                            AudioFileToAcquire fileToAcquire;

                            // Only this world's map is searched. Delivered files are already gone
                            // from it, so what is still found is exactly the undelivered part.
                            // Clearing BeingAcquired on the shared object frees each file for
                            // every world that holds it.
                            if (_audioFilesToAcquireFromWorld[networkAction.World].TryGetValue(fileRequested.FilenameAndRelativePath, out fileToAcquire))
                            {
                                fileToAcquire.BeingAcquired = false;
                            }
                        }
                    }

                    // The transfer is removed from the cap list and the world's slot is cleared
                    // before rescheduling, so this world and others can start again in the call
                    // below.
                    ActiveMS1Transfers.Remove(transfer);
                    world.ActiveMS1Transfer = null;

                    // The transfer state is set to WaitingToTry after success only. A failed MS1
                    // keeps its failed mark.
                    if (NetworkAction.WasActionSuccessful(status))
                    {
                        transfer.State = MS1Transfer.TransferState.WaitingToTry;
                    }

                    // Zero means every file this world held is now retrieved, by this action or by
                    // another world's. A world with files still pending stays open for the
                    // scheduler.
                    if (_audioFilesToAcquireFromWorld[networkAction.World].Count == 0)
                    {
                        world.TransferFromWorldIsCompleted = true;
                    }

                    // World 0 progress comes from the files still pending. With 20 at the start
                    // and 5 left, 90 × 15 / 20 = 67.5, truncated to 67. Failed files stay pending,
                    // so progress moves only when files are delivered.
                    OnConfigAcquisitionProgressChanged(0, (int)(PercentageForAudioFiles * (_numberOfAudioFilesToRetrieveFromUniverse - _universeConfigExtraction.RemoteAudioFilesToRetrieve.Count) / _numberOfAudioFilesToRetrieveFromUniverse));

                    // Called while the universe lock is held. C# locks can be re-entered by the
                    // thread that holds them, so the scheduler's own locking does not block here.
                    ExtractAudioFilesFromUniverse();
                }
            }
        }

        /// <summary>
        /// Reports whether the world still has outstanding audio files in its map, read under the
        /// universe lock.
        /// </summary>
        private bool WorldContainsAnyAudioFilesToRetrieve(byte world)
        {
            bool containsAnyAudioFilesToRetrieve = false;

            // The lock keeps the count from being read while a handler is removing delivered
            // files.
            lock (_universeConfigExtraction.ConfigLock)
            {
                var worldConfig = _universeConfigExtraction.WorldExtractions[world];

                if (_audioFilesToAcquireFromWorld[world].Count > 0)
                {
                    containsAnyAudioFilesToRetrieve = true;
                }
            }

            return containsAnyAudioFilesToRetrieve;
        }

        /// <summary>
        /// Enters the per-world phase. World 0 is set to the full audio share first, then every
        /// world is reset and the per-world scheduler runs.
        /// </summary>
        private void BeginRetrievingWorldBasedMS1ConfigFiles()
        {
            // Reported even when the audio phase was skipped, so world 0 always passes through 90
            // before per-world progress begins.
            OnConfigAcquisitionProgressChanged(0, (int)PercentageForAudioFiles);

            foreach (var world in UniverseExtraction.WorldExtractions.Values)
            {
                // The reset is needed here because the audio phase left worlds marked complete and
                // MS1s in states from audio transfers.
                world.ResetMS1TransfersForMS1sWithLatestConfigVersion();
                world.TransferFromWorldIsCompleted = false;
                world.ActiveMS1Transfer = null;
            }

            ExtractWorldBasedMS1ConfigFilesFromUniverse();
        }

        /// <summary>
        /// Scheduler of the per-world phase, re-run by every per-world handler after a finished
        /// action. Each incomplete world without an active transfer starts its next outstanding
        /// item. When all worlds are complete and no transfer is active, the universe phase begins.
        /// </summary>
        private void ExtractWorldBasedMS1ConfigFilesFromUniverse()
        {
            bool allTransfersFromWorldsAreComplete = true;

            foreach (var world in UniverseExtraction.WorldExtractions.Values)
            {
                // As in the audio scheduler, stopping at the cap leaves later worlds for the next
                // callback that frees a slot.
                if (ActiveMS1Transfers.Count >= MaximumNumberOfSimultaneousAcquisitions)
                {
                    return;
                }

                lock (UniverseExtraction.ConfigLock)
                lock (world.ConfigLock)
                {
                    // The check and the start happen under the universe lock and then the world's
                    // lock, so a completion handler for the same world cannot clear
                    // ActiveMS1Transfer in between.
                    if ((world.TransferFromWorldIsCompleted == false) && (world.ActiveMS1Transfer == null))
                    {
                        // This starts at most one item for the world. The world marks itself
                        // complete inside this call when nothing is outstanding.
                        StartExtractingMS1ConfigFiles(world);
                    }
                }

                // Read after the start attempt, because StartExtractingMS1ConfigFiles sets the
                // flag when the world has nothing outstanding.
                if (world.TransferFromWorldIsCompleted == false)
                {
                    allTransfersFromWorldsAreComplete = false;
                }
            }

            if (allTransfersFromWorldsAreComplete == true)
            {
                lock (UniverseExtraction.ConfigLock)
                {
                    // The count is checked under the lock, as in the audio phase, so the universe
                    // phase starts only after every per-world action has finished, not merely
                    // after every world has been marked complete.
                    if (ActiveMS1Transfers.Count == 0)
                    {
                        BeginRetrievingUniverseBasedMS1ConfigFiles();
                    }
                }
            }
        }

        /// <summary>
        /// Starts the next outstanding item for the world, in a fixed order: TTS sequence list,
        /// schedule, VTP audio file list, VoIP, e-mail, interworld compression, RS-232, nurse call,
        /// non-Teltetia devices, then live interworld paging. An item is outstanding while it is
        /// requested and neither retrieved nor marked failed. When nothing is outstanding, the
        /// world is marked complete at 100 percent.
        /// </summary>
        private void StartExtractingMS1ConfigFiles(WorldConfigExtraction worldConfigExtraction)
        {
            // A single item is outstanding while it is requested, not yet stored and not given up.
            // The handlers for single items leave the stored field null on a failed or unparsable
            // attempt. The item therefore stays outstanding, and the next pass tries another MS1,
            // until no MS1 is left and its give-up flag is set.
            if (worldConfigExtraction.RetrieveTTSSequenceList &&
                worldConfigExtraction.RetrievedTTSSequenceList == null &&
                !worldConfigExtraction.FailedToRetrieveTTSSequenceList)
            {
                Console.WriteLine("Still need to get TTS from World: " + worldConfigExtraction.World.Id);
                StartExtractingTTSSequenceList(worldConfigExtraction);
            }
            else if (worldConfigExtraction.RetrieveSchedule &&
                     worldConfigExtraction.RetrievedSchedule == null &&
                     !worldConfigExtraction.FailedToRetrieveSchedule)
            {
                Console.WriteLine("Still need to get Schedule from World: " + worldConfigExtraction.World.Id);
                StartExtractingSchedule(worldConfigExtraction);
            }
            else if (worldConfigExtraction.RetrieveVTPAudioFileList &&
                     worldConfigExtraction.RetrievedVTPAudioFileList == null &&
                     !worldConfigExtraction.FailedToRetrieveVTPAudioFileList)
            {
                Console.WriteLine("Still need to get VTP Audio File List from World: " + worldConfigExtraction.World.Id);
                StartExtractingVTPAudioFileList(worldConfigExtraction);
            }
            else if (worldConfigExtraction.RetrieveVoIPConfigFiles.Count > 0 &&
                     worldConfigExtraction.RetrieveVoIPConfigFiles.Count >
                     worldConfigExtraction.FailedToRetrieveVoIPConfigFiles.Count +
                     worldConfigExtraction.RetrievedVoIPConfigFiles.Count)
            {
                // Per-device items compare counts: an item is outstanding while it has fewer
                // outcomes, retrieved plus failed, than requested devices. Example: 3 VoIP devices
                // with 1 retrieved and 1 failed gives 3 > 2, so one more request starts. Once all
                // 3 have outcomes the chain moves on to e-mail.
                Console.WriteLine("Still need to get VoIP Config from World: " + worldConfigExtraction.World.Id);
                StartExtractingVoIPConfigFiles(worldConfigExtraction);
            }
            else if (worldConfigExtraction.RetrieveEmailNotificationConfigFiles.Count > 0 &&
                     worldConfigExtraction.RetrieveEmailNotificationConfigFiles.Count >
                     worldConfigExtraction.FailedToRetrieveEmailNotificationConfigFiles.Count +
                     worldConfigExtraction.RetrievedEmailNotificationConfigFiles.Count)
            {
                Console.WriteLine("Still need to get Email Notification from World: " + worldConfigExtraction.World.Id);
                StartExtractingEmailNotificationConfigFiles(worldConfigExtraction);
            }
            else if (worldConfigExtraction.RetrieveInterworldCompression &&
                     worldConfigExtraction.RetrievedIWCompressionProxyList == null &&
                     !worldConfigExtraction.FailedToRetrieveInterworldConfigFile)
            {
                Console.WriteLine("Still need to get interworld compression from World: " + worldConfigExtraction.World.Id);
                StartExtractingInterworldCompression(worldConfigExtraction);
            }
            else if (worldConfigExtraction.RetrieveRS232ConfigFiles.Count > 0 &&
                    worldConfigExtraction.RetrieveRS232ConfigFiles.Count >
                    worldConfigExtraction.FailedToRetrieveRS232ConfigFiles.Count +
                    worldConfigExtraction.RetrievedRS232ConfigFiles.Count)
            {
                Console.WriteLine("Still need to get RS-232 from World: " + worldConfigExtraction.World.Id);
                StartExtractingRS232Config(worldConfigExtraction);
            }
            else if (worldConfigExtraction.RetrieveNurseCallConfigFiles.Count > 0 &&
                    worldConfigExtraction.RetrieveNurseCallConfigFiles.Count >
                    worldConfigExtraction.FailedToRetrieveNurseCallConfigFiles.Count +
                    worldConfigExtraction.RetrievedNurseCallConfigFiles.Count &&
                    worldConfigExtraction.FailedToRetrieveNurseCallConfigFileList == false)
            {
                // The list-level flag is set only when no MS1 in the world could be tried for
                // nurse call. Once it is set, the item ends even with devices still outstanding,
                // which keeps the failure recursion from coming back here.
                Console.WriteLine("Still need to get Nurse Call config from World: " + worldConfigExtraction.World.Id);
                StartExtractingNurseCallConfig(worldConfigExtraction);
            }
            else if (worldConfigExtraction.RetrieveNonTeltetiaDeviceList.Count > 0 &&
                    worldConfigExtraction.RetrieveNonTeltetiaDeviceList.Count >
                    worldConfigExtraction.FailedToRetrieveNonTeltetiaDeviceList.Count +
                    worldConfigExtraction.RetrievedNonTeltetiaDeviceList.Count)
            {
                Console.WriteLine("Still need to get Non Teltetia Device configuration from World: " + worldConfigExtraction.World.Id);
                StartExtractingNonTeltetiaDeviceConfig(worldConfigExtraction);
            }
            else if (worldConfigExtraction.RetrieveLiveInterworldPagingConfigFiles.Count > 0 &&
                    worldConfigExtraction.RetrieveLiveInterworldPagingConfigFiles.Count >
                    worldConfigExtraction.FailedToRetrieveLiveInterworldPagingConfigFiles.Count +
                    worldConfigExtraction.RetrievedLiveInterworldPagingConfigFiles.Count)
            {
                Console.WriteLine("Still need to get Live Interworld Paging configuration from World: " + worldConfigExtraction.World.Id);
                StartExtractingLiveInterworldPagingConfigFiles(worldConfigExtraction);
            }
            else
            {
                // Reached only when every item is retrieved, given up or not requested. The world
                // then reports 100 for itself, a value ComputeWorldAcquirePercentageComplete never
                // returns.
                worldConfigExtraction.TransferFromWorldIsCompleted = true;
                OnConfigAcquisitionProgressChanged(worldConfigExtraction.World.Id, 100);
            }
        }

        private void StartExtractingTTSSequenceList(WorldConfigExtraction worldConfigExtraction)
        {
            // Starts the TTS sequence list request on the world's first MS1 in WaitingToTry. The
            // MS1's state is not changed here, so it stays first choice for later items unless a
            // failure handler marks it. When no MS1 qualifies, the item is given up and the chain
            // moves on.
            lock (UniverseExtraction.ConfigLock)
            {
                if (ActiveMS1Transfers.Count >= MaximumNumberOfSimultaneousAcquisitions)
                {
                    // Returning at the cap leaves the world's slot empty and the world incomplete,
                    // so the scheduler tries this item again after the next finished action.
                    return;
                }

                lock (worldConfigExtraction.ConfigLock)
                {
                    MS1Transfer transfer = null;

                    foreach (var ms1Transfer in worldConfigExtraction.MS1sWithLatestConfigVersion)
                    {
                        if (ms1Transfer.State == MS1Transfer.TransferState.WaitingToTry)
                        {
                            transfer = ms1Transfer;
                            break;
                        }
                    }

                    if (transfer != null)
                    {
                        // The world's slot and the shared list are filled before the action
                        // starts. The handler clears both before it re-runs the scheduler.
                        worldConfigExtraction.ActiveMS1Transfer = transfer;
                        ActiveMS1Transfers.Add(transfer);

                        Console.WriteLine(string.Format("Extracting TTS from: {0}: {1}", worldConfigExtraction.World.Id, transfer.MS1.GetDeviceTypeId()));

                        bool useSsl = DeviceService.SupportsSsl(worldConfigExtraction.World.Id, transfer.MS1.GetDeviceTypeId());

                        string username;
                        string password;
                        int port;

                        FTPConnection.GetCredentials(useSsl, out username, out password, out port);

                        // The action is kept on the transfer, and the handler finds the transfer
                        // again through the action's World and Device.
                        transfer.NetworkAction = new TTSSequenceListRequestAction(worldConfigExtraction.World.Id,
                                                                                  transfer.MS1.GetDeviceTypeId(),
                                                                                  transfer.MS1.ControlIPAddress,
                                                                                  port,
                                                                                  username,
                                                                                  password,
                                                                                  useSsl);
                        // The handler is attached before ExecuteAsync so that a fast completion is
                        // not missed.
                        transfer.NetworkAction.ProgressChanged += OnRequestTTSSequenceListActionProgressChanged;
                        transfer.NetworkAction.ExecuteAsync();
                    }
                    else // We need to mark this transfer as failed, because none of the MS-1's are reachable
                    {
                        worldConfigExtraction.FailedToRetrieveTTSSequenceList = true;

                        Console.WriteLine("Failed to get TTS from: " + worldConfigExtraction.World.Id);

                        OnConfigAquisitionNewStatusString(worldConfigExtraction.World.Id, Resources.IdFailedToAcquireTTSSequenceListFrom + " " + Resources.IdWorld + " " + worldConfigExtraction.World.Id, true);
                        // Progress is raised right after giving up, because a give-up flag counts
                        // as a completed item in the percentage.
                        OnConfigAcquisitionProgressChanged(worldConfigExtraction.World.Id, ComputeWorldAcquirePercentageComplete(worldConfigExtraction));

                        // Recursion moves to the next outstanding item while both locks are still
                        // held. Each give-up on this path sets a flag that removes its item from
                        // the chain, so the recursion ends after at most one step per item.
                        StartExtractingMS1ConfigFiles(worldConfigExtraction);
                    }
                }
            }
        }

        private void StartExtractingVTPAudioFileList(WorldConfigExtraction worldConfigExtraction)
        {
            // Same first-WaitingToTry flow as the TTS sequence list, for the VTP audio file list,
            // including the give-up and recursion when no MS1 qualifies.
            lock (UniverseExtraction.ConfigLock)
            {
                if (ActiveMS1Transfers.Count >= MaximumNumberOfSimultaneousAcquisitions)
                {
                    return;
                }

                lock (worldConfigExtraction.ConfigLock)
                {
                    MS1Transfer transfer = null;

                    foreach (var ms1Transfer in worldConfigExtraction.MS1sWithLatestConfigVersion)
                    {
                        if (ms1Transfer.State == MS1Transfer.TransferState.WaitingToTry)
                        {
                            transfer = ms1Transfer;
                            break;
                        }
                    }

                    if (transfer != null)
                    {
                        worldConfigExtraction.ActiveMS1Transfer = transfer;
                        ActiveMS1Transfers.Add(transfer);

                        Console.WriteLine(string.Format("Extracting VTP Audio Files from: {0}: {1}", worldConfigExtraction.World.Id, transfer.MS1.GetDeviceTypeId()));

                        bool useSsl = DeviceService.SupportsSsl(worldConfigExtraction.World.Id, transfer.MS1.GetDeviceTypeId());

                        string username;
                        string password;
                        int port;

                        FTPConnection.GetCredentials(useSsl, out username, out password, out port);


                        transfer.NetworkAction = new VTPAudioFileListRequestAction(worldConfigExtraction.World.Id,
                                                                                    transfer.MS1.GetDeviceTypeId(),
                                                                                    transfer.MS1.ControlIPAddress,
                                                                                    port,
                                                                                    username,
                                                                                    password,
                                                                                    useSsl);
                        transfer.NetworkAction.ProgressChanged += OnRequestVTPAudioFileListActionProgressChanged;
                        transfer.NetworkAction.ExecuteAsync();
                    }
                    else // We need to mark this transfer as failed, because none of the MS-1's are reachable
                    {
                        worldConfigExtraction.FailedToRetrieveVTPAudioFileList = true;

                        Console.WriteLine("Failed to get VTP Audio Files List from: " + worldConfigExtraction.World.Id);

                        OnConfigAquisitionNewStatusString(worldConfigExtraction.World.Id, Resources.IdFailedToAcquireVTPAudioFileListFrom + " " + Resources.IdWorld + " " + worldConfigExtraction.World.Id, true);
                        OnConfigAcquisitionProgressChanged(worldConfigExtraction.World.Id, ComputeWorldAcquirePercentageComplete(worldConfigExtraction));

                        StartExtractingMS1ConfigFiles(worldConfigExtraction);
                    }
                }
            }
        }

        private void StartExtractingNonTeltetiaDeviceConfig(WorldConfigExtraction worldConfigExtraction)
        {
            // Per-device flow. It finds the first device in RetrieveNonTeltetiaDeviceList with no
            // outcome yet and requests that device's config through the device's own MS1 transfer.
            // It does not look at WaitingToTry. Each request ends as retrieved or failed for its
            // device, so every device is asked only once.
            lock (UniverseExtraction.ConfigLock)
            {
                if (ActiveMS1Transfers.Count >= MaximumNumberOfSimultaneousAcquisitions)
                {
                    return;
                }

                lock (worldConfigExtraction.ConfigLock)
                {
                    // Unequal counts mean at least one device has no outcome yet. Equal counts
                    // skip the loop, and nothing is started.
                    if (worldConfigExtraction.RetrieveNonTeltetiaDeviceList.Count !=
                        worldConfigExtraction.FailedToRetrieveNonTeltetiaDeviceList.Count +
                        worldConfigExtraction.RetrievedNonTeltetiaDeviceList.Count)
                    {
                        foreach (var device in worldConfigExtraction.RetrieveNonTeltetiaDeviceList)
                        {
                            // A device with an outcome in either collection is skipped, so a
                            // failed device is not asked again.
                            if (!worldConfigExtraction.RetrievedNonTeltetiaDeviceList.ContainsKey(device) &&
                                !worldConfigExtraction.FailedToRetrieveNonTeltetiaDeviceList.Contains(device))
                            {
                                // We have a device that needs its non Teltetia device configuration.
                                var transfer = worldConfigExtraction.GetMS1Transfer(device);

                                if (ActiveMS1Transfers.Count >= MaximumNumberOfSimultaneousAcquisitions)
                                {
                                    return;
                                }

                                // The world's slot and the shared list are filled before the
                                // request, as in the single-item flows.
                                worldConfigExtraction.ActiveMS1Transfer = transfer;
                                ActiveMS1Transfers.Add(transfer);

                                Console.WriteLine(string.Format("Extracting Non Teltetia Device Config from: {0}: {1}", worldConfigExtraction.World.Id, transfer.MS1.GetDeviceTypeId()));

                                bool useSsl = DeviceService.SupportsSsl(worldConfigExtraction.World.Id, transfer.MS1.GetDeviceTypeId());

                                string username;
                                string password;
                                int port;

                                FTPConnection.GetCredentials(useSsl, out username, out password, out port);

                                // The device id is passed instead of the MS1 type id, so the
                                // handler's Device names the device whose outcome it records and
                                // whose transfer it frees.
                                transfer.NetworkAction = new MS1NonTeltetiaDeviceConfigRequestAction(worldConfigExtraction.World.Id,
                                                                                       device,
                                                                                       transfer.MS1.ControlIPAddress,
                                                                                       port,
                                                                                       username,
                                                                                       password,
                                                                                       useSsl);

                                transfer.NetworkAction.ProgressChanged += OnRequestNonTeltetiaDeviceConfigProgressChanged;
                                transfer.NetworkAction.ExecuteAsync();
                                // Breaking after one start keeps a single action per world. The
                                // next device is requested after this one's handler re-runs the
                                // scheduler.
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same per-device flow as the non-Teltetia device config, for RS-232 config.
        /// </summary>
        private void StartExtractingRS232Config(WorldConfigExtraction worldConfigExtraction)
        {
            // The universe lock is taken before the world lock here as well, which keeps the lock
            // order the same as in every other start method.
            lock (UniverseExtraction.ConfigLock)
            {
                if (ActiveMS1Transfers.Count >= MaximumNumberOfSimultaneousAcquisitions)
                {
                    return;
                }

                lock (worldConfigExtraction.ConfigLock)
                {
                    if (worldConfigExtraction.RetrieveRS232ConfigFiles.Count !=
                        worldConfigExtraction.FailedToRetrieveRS232ConfigFiles.Count +
                        worldConfigExtraction.RetrievedRS232ConfigFiles.Count)
                    {
                        foreach (var device in worldConfigExtraction.RetrieveRS232ConfigFiles)
                        {
                            // Devices that already have an outcome are skipped, so each RS-232
                            // device is requested only once per run.
                            if (!worldConfigExtraction.RetrievedRS232ConfigFiles.ContainsKey(device) &&
                                !worldConfigExtraction.FailedToRetrieveRS232ConfigFiles.Contains(device))
                            {
                                // We have a device that needs its RS232 configuration.
                                var transfer = worldConfigExtraction.GetMS1Transfer(device);

                                if (ActiveMS1Transfers.Count >= MaximumNumberOfSimultaneousAcquisitions)
                                {
                                    return;
                                }

                                worldConfigExtraction.ActiveMS1Transfer = transfer;
                                ActiveMS1Transfers.Add(transfer);

                                Console.WriteLine(string.Format("Extracting RS-232 Config from: {0}: {1}", worldConfigExtraction.World.Id, transfer.MS1.GetDeviceTypeId()));

                                bool useSsl = DeviceService.SupportsSsl(worldConfigExtraction.World.Id, transfer.MS1.GetDeviceTypeId());

                                string username;
                                string password;
                                int port;

                                FTPConnection.GetCredentials(useSsl, out username, out password, out port);

                                // The device id goes to the action, so the completion is recorded
                                // and freed against that device's transfer.
                                transfer.NetworkAction = new MS1RS232ConfigRequestAction(worldConfigExtraction.World.Id,
                                                                                       device,
                                                                                       transfer.MS1.ControlIPAddress,
                                                                                       port,
                                                                                       username,
                                                                                       password,
                                                                                       useSsl);

                                transfer.NetworkAction.ProgressChanged += OnRequestRS232ConfigProgressChanged;
                                transfer.NetworkAction.ExecuteAsync();
                                // One request per call; the handler re-runs the scheduler, which
                                // returns here for the next device.
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Nurse call config is fetched through the first WaitingToTry MS1, not through each
        /// device. Only the first outstanding device is requested per call, on this transfer, and
        /// the action passes the device as its last argument.
        /// </summary>
        private void StartExtractingNurseCallConfig(WorldConfigExtraction worldConfigExtraction)
        {
            // The cap is tested under the universe lock before any MS1 is chosen, as in the other
            // start methods.
            lock (UniverseExtraction.ConfigLock)
            {
                if (ActiveMS1Transfers.Count >= MaximumNumberOfSimultaneousAcquisitions)
                {
                    return;
                }

                lock (worldConfigExtraction.ConfigLock)
                {
                    MS1Transfer transfer = null;

                    foreach (var ms1Transfer in worldConfigExtraction.MS1sWithLatestConfigVersion)
                    {
                        if (ms1Transfer.State == MS1Transfer.TransferState.WaitingToTry)
                        {
                            transfer = ms1Transfer;
                            break;
                        }
                    }

                    // When an MS1 qualifies, it holds the world's slot for the nurse call request.
                    if (transfer != null)
                    {
                        worldConfigExtraction.ActiveMS1Transfer = transfer;
                        ActiveMS1Transfers.Add(transfer);

                        // The requesting MS1's type id is used for the SSL lookup and passed as
                        // the action's device, while the nurse call device goes last. The handler
                        // records the outcome under the action's TTS property and frees the
                        // transfer found through Device.
                        var ms1Device = transfer.MS1.GetDeviceTypeId();

                        if (worldConfigExtraction.RetrieveNurseCallConfigFiles.Count !=
                            worldConfigExtraction.FailedToRetrieveNurseCallConfigFiles.Count +
                        worldConfigExtraction.RetrievedNurseCallConfigFiles.Count)
                        {
                            // Only one outstanding device is requested per call, so the transfer
                            // holds one action at a time.
                            foreach (var device in worldConfigExtraction.RetrieveNurseCallConfigFiles)
                            {
                                // Devices that already have an outcome are passed over, so the
                                // first device still waiting is the one requested.
                                if (worldConfigExtraction.RetrievedNurseCallConfigFiles.ContainsKey(device) ||
                                    worldConfigExtraction.FailedToRetrieveNurseCallConfigFiles.Contains(device))
                                {
                                    continue;
                                }

                                Console.WriteLine(string.Format("Extracting Nurse Call Config from: {0}: {1}", worldConfigExtraction.World.Id, ms1Device));

                                bool useSsl = DeviceService.SupportsSsl(worldConfigExtraction.World.Id, ms1Device);

                                string username;
                                string password;
                                int port;

                                FTPConnection.GetCredentials(useSsl, out username, out password, out port);


                                transfer.NetworkAction = new NurseCallConfigRequestAction(worldConfigExtraction.World.Id,
                                                                                            ms1Device,
                                                                                            transfer.MS1.ControlIPAddress,
                                                                                            port,
                                                                                            username,
                                                                                            password,
                                                                                            useSsl,
                                                                                            device);
                                transfer.NetworkAction.ProgressChanged += OnRequestNurseCallConfigProgressChanged;
                                transfer.NetworkAction.ExecuteAsync();
                                break;
                            }
                        }
                    }
                    else // We need to mark this transfer as failed, because none of the MS-1's are reachable
                    {
                        // Setting the list-level flag ends the nurse call item in
                        // StartExtractingMS1ConfigFiles, so the recursion below moves on to the
                        // next item.
                        worldConfigExtraction.FailedToRetrieveNurseCallConfigFileList = true;

                        Console.WriteLine("Failed to get Nurse Call from: " + worldConfigExtraction.World.Id);

                        OnConfigAquisitionNewStatusString(worldConfigExtraction.World.Id, Resources.IdFailedToAcquireNurseCallConfigFrom + " " + Resources.IdWorld + " " + worldConfigExtraction.World.Id, true);
                        OnConfigAcquisitionProgressChanged(worldConfigExtraction.World.Id, ComputeWorldAcquirePercentageComplete(worldConfigExtraction));

                        // Recursion continues the chain while both locks are held, the same
                        // pattern as the other give-up paths.
                        StartExtractingMS1ConfigFiles(worldConfigExtraction);
                    }
                }
            }
        }

        private void StartExtractingSchedule(WorldConfigExtraction worldConfigExtraction)
        {
            // Same first-WaitingToTry flow as the TTS sequence list, for the schedule, including
            // the give-up and recursion when no MS1 qualifies.
            lock (UniverseExtraction.ConfigLock)
            {
                if (ActiveMS1Transfers.Count >= MaximumNumberOfSimultaneousAcquisitions)
                {
                    return;
                }

                lock (worldConfigExtraction.ConfigLock)
                {
                    MS1Transfer transfer = null;

                    foreach (var ms1Transfer in worldConfigExtraction.MS1sWithLatestConfigVersion)
                    {
                        if (ms1Transfer.State == MS1Transfer.TransferState.WaitingToTry)
                        {
                            transfer = ms1Transfer;
                            break;
                        }
                    }

                    if (transfer != null)
                    {
                        worldConfigExtraction.ActiveMS1Transfer = transfer;
                        ActiveMS1Transfers.Add(transfer);

                        Console.WriteLine("Extracting Schedule from: " + worldConfigExtraction.World.Id + ": " + transfer.MS1.GetDeviceTypeId());

                        bool useSsl = DeviceService.SupportsSsl(worldConfigExtraction.World.Id, transfer.MS1.GetDeviceTypeId());

                        string username;
                        string password;
                        int port;

                        FTPConnection.GetCredentials(useSsl, out username, out password, out port);

                        transfer.NetworkAction = new ScheduleRequestAction(worldConfigExtraction.World.Id,
                                                                              transfer.MS1.GetDeviceTypeId(),
                                                                              transfer.MS1.ControlIPAddress,
                                                                              port,
                                                                              username,
                                                                              password,
                                                                              useSsl);

                        transfer.NetworkAction.ProgressChanged += OnScheduleRequestActionProgressChanged;
                        transfer.NetworkAction.ExecuteAsync();
                    }
                    else // We need to mark this transfer as failed, because none of the MS-1's are reachable
                    {
                        worldConfigExtraction.FailedToRetrieveSchedule = true;

                        Console.WriteLine("Failed to get Schedule from: " + worldConfigExtraction.World.Id);

                        OnConfigAquisitionNewStatusString(worldConfigExtraction.World.Id, Resources.IdFailedToAcquireScheduleFrom + " " + Resources.IdWorld + " " + worldConfigExtraction.World.Id, true);
                        OnConfigAcquisitionProgressChanged(worldConfigExtraction.World.Id, ComputeWorldAcquirePercentageComplete(worldConfigExtraction));

                        StartExtractingMS1ConfigFiles(worldConfigExtraction);
                    }
                }
            }
        }

        private void StartExtractingInterworldCompression(WorldConfigExtraction worldConfigExtraction)
        {
            // Same first-WaitingToTry flow as the TTS sequence list, for the interworld
            // compression config.
            lock (UniverseExtraction.ConfigLock)
            {
                if (ActiveMS1Transfers.Count >= MaximumNumberOfSimultaneousAcquisitions)
                {
                    return;
                }

                lock (worldConfigExtraction.ConfigLock)
                {
                    MS1Transfer transfer = null;

                    foreach (var ms1Transfer in worldConfigExtraction.MS1sWithLatestConfigVersion)
                    {
                        if (ms1Transfer.State == MS1Transfer.TransferState.WaitingToTry)
                        {
                            transfer = ms1Transfer;
                            break;
                        }
                    }

                    if (transfer != null)
                    {
                        worldConfigExtraction.ActiveMS1Transfer = transfer;
                        ActiveMS1Transfers.Add(transfer);

                        Console.WriteLine(string.Format("Extracting Interworld compression from: {0}: {1}", worldConfigExtraction.World.Id, transfer.MS1.GetDeviceTypeId()));

                        bool useSsl = DeviceService.SupportsSsl(worldConfigExtraction.World.Id, transfer.MS1.GetDeviceTypeId());

                        string username;
                        string password;
                        int port;

                        FTPConnection.GetCredentials(useSsl, out username, out password, out port);

                        transfer.NetworkAction = new MS1InterworldCompressionConfigRequestAction(worldConfigExtraction.World.Id,
                                                                                             transfer.MS1.GetDeviceTypeId(),
                                                                                             transfer.MS1.ControlIPAddress,
                                                                                             port,
                                                                                             username,
                                                                                             password,
                                                                                             useSsl);

                        transfer.NetworkAction.ProgressChanged += OnIWCompressionRequestActionProgressChanged;
                        transfer.NetworkAction.ExecuteAsync();
                    }
                    else // We need to mark this transfer as failed, because none of the MS-1's are reachable
                    {
                        worldConfigExtraction.FailedToRetrieveInterworldConfigFile = true;

                        Console.WriteLine(string.Format("Failed to get interworld config from: {0}", worldConfigExtraction.World.Id));

                        OnConfigAquisitionNewStatusString(worldConfigExtraction.World.Id, Resources.IdFailedToAcquireInterworldCompressionFrom + " " + Resources.IdWorld + " " + worldConfigExtraction.World.Id, true);
                        OnConfigAcquisitionProgressChanged(worldConfigExtraction.World.Id, ComputeWorldAcquirePercentageComplete(worldConfigExtraction));

                        StartExtractingMS1ConfigFiles(worldConfigExtraction);
                    }
                }
            }
        }

        /// <summary>
        /// Same per-device flow as the non-Teltetia device config, for VoIP config.
        /// </summary>
        private void StartExtractingVoIPConfigFiles(WorldConfigExtraction worldConfigExtraction)
        {
            // The cap is tested under the universe lock before any device is examined.
            lock (UniverseExtraction.ConfigLock)
            {
                if (ActiveMS1Transfers.Count >= MaximumNumberOfSimultaneousAcquisitions)
                {
                    return;
                }

                lock (worldConfigExtraction.ConfigLock)
                {
                    // Equal counts mean every VoIP device already has an outcome, and nothing is
                    // started.
                    if (worldConfigExtraction.RetrieveVoIPConfigFiles.Count !=
                        worldConfigExtraction.FailedToRetrieveVoIPConfigFiles.Count +
                        worldConfigExtraction.RetrievedVoIPConfigFiles.Count)
                    {
                        foreach (var device in worldConfigExtraction.RetrieveVoIPConfigFiles)
                        {
                            if (!worldConfigExtraction.RetrievedVoIPConfigFiles.ContainsKey(device) &&
                                !worldConfigExtraction.FailedToRetrieveVoIPConfigFiles.Contains(device))
                            {
                                // We have a device that needs its VoIP configuration.
                                var transfer = worldConfigExtraction.GetMS1Transfer(device);

                                if (ActiveMS1Transfers.Count >= MaximumNumberOfSimultaneousAcquisitions)
                                {
                                    return;
                                }

                                worldConfigExtraction.ActiveMS1Transfer = transfer;
                                ActiveMS1Transfers.Add(transfer);

                                Console.WriteLine("Extracting VoIP Config from: " + worldConfigExtraction.World.Id + ": " + transfer.MS1.GetDeviceTypeId());

                                bool useSsl = DeviceService.SupportsSsl(worldConfigExtraction.World.Id, transfer.MS1.GetDeviceTypeId());

                                string username;
                                string password;
                                int port;

                                FTPConnection.GetCredentials(useSsl, out username, out password, out port);

                                // The device id is passed so that the handler stores the parsed
                                // file under that device and frees its transfer.
                                transfer.NetworkAction = new VoIPConfigRequestAction(worldConfigExtraction.World.Id,
                                                                                       device,
                                                                                       transfer.MS1.ControlIPAddress,
                                                                                       port,
                                                                                       username,
                                                                                       password,
                                                                                       useSsl);

                                transfer.NetworkAction.ProgressChanged += OnRequestVoIPConfigProgressChanged;
                                transfer.NetworkAction.ExecuteAsync();
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same per-device flow as the non-Teltetia device config, for live interworld paging
        /// config.
        /// </summary>
        private void StartExtractingLiveInterworldPagingConfigFiles(WorldConfigExtraction worldConfigExtraction)
        {
            // The cap is tested under the universe lock before any device is examined.
            lock (UniverseExtraction.ConfigLock)
            {
                if (ActiveMS1Transfers.Count >= MaximumNumberOfSimultaneousAcquisitions)
                {
                    return;
                }

                lock (worldConfigExtraction.ConfigLock)
                {
                    if (worldConfigExtraction.RetrieveLiveInterworldPagingConfigFiles.Count !=
                        worldConfigExtraction.FailedToRetrieveLiveInterworldPagingConfigFiles.Count +
                        worldConfigExtraction.RetrievedLiveInterworldPagingConfigFiles.Count)
                    {
                        foreach (var device in worldConfigExtraction.RetrieveLiveInterworldPagingConfigFiles)
                        {
                            if (!worldConfigExtraction.RetrievedLiveInterworldPagingConfigFiles.ContainsKey(device) &&
                                !worldConfigExtraction.FailedToRetrieveLiveInterworldPagingConfigFiles.Contains(device))
                            {
                                // We have a device that needs its Live Interworld Paging configuration.
                                var transfer = worldConfigExtraction.GetMS1Transfer(device);

                                if (ActiveMS1Transfers.Count >= MaximumNumberOfSimultaneousAcquisitions)
                                {
                                    return;
                                }

                                worldConfigExtraction.ActiveMS1Transfer = transfer;
                                ActiveMS1Transfers.Add(transfer);

                                Console.WriteLine("Extracting Live Interworld Paging Config from: " + worldConfigExtraction.World.Id + ": " + transfer.MS1.GetDeviceTypeId());

                                bool useSsl = DeviceService.SupportsSsl(worldConfigExtraction.World.Id, transfer.MS1.GetDeviceTypeId());

                                string username;
                                string password;
                                int port;

                                FTPConnection.GetCredentials(useSsl, out username, out password, out port);

                                // The device id is passed so that the handler records the outcome
                                // under that device and frees its transfer.
                                transfer.NetworkAction = new LiveInterworldPagingConfigRequestAction(worldConfigExtraction.World.Id,
                                                                                       device,
                                                                                       transfer.MS1.ControlIPAddress,
                                                                                       port,
                                                                                       username,
                                                                                       password,
                                                                                       useSsl);

                                transfer.NetworkAction.ProgressChanged += OnRequestLiveInterworldPagingConfigProgressChanged;
                                transfer.NetworkAction.ExecuteAsync();
                                break;
                            }
                        }
                    }
                }
            }
        }

        private void OnRequestVoIPConfigProgressChanged(object sender, NetworkActionStatus status, int percentComplete, String text)
        {
            // Per-device completion for VoIP. A parsed file is stored under the device. A null
            // parse or a failed action records the device as failed. Either way the count check in
            // StartExtractingMS1ConfigFiles sees one more outcome, so the device is not requested
            // again.
            var networkAction = (VoIPConfigRequestAction)sender;

            // Intermediate progress reports are ignored; only a finished status changes state.
            if (NetworkAction.IsActionFinished(status))
            {
                var world = UniverseExtraction.WorldExtractions[networkAction.World];
                MS1Transfer transfer = world.GetMS1Transfer(networkAction.Device);

                if (NetworkAction.WasActionSuccessful(status))
                {
                    // RunDeSerialization returning null is treated as a parse failure and reported
                    // with the parse message, not the acquire message.
                    var voIPConfigFile = GenericXmlStreamer.RunDeSerialization<VoIPConfigXmlProxy>(networkAction.RetrievedVOIPConfigFile);

                    if (voIPConfigFile != null)
                    {
                        // The two older values Yes and Very mean the same as InvitePort and are
                        // stored as InvitePort.
                        if ((voIPConfigFile.VoIPConfig.Insecure == Insecure.Yes) ||
                            (voIPConfigFile.VoIPConfig.Insecure == Insecure.Very))
                        {
                            voIPConfigFile.VoIPConfig.Insecure = Insecure.InvitePort;
                        }

                        // The world lock is held only for the write and is released before the
                        // universe lock is taken below, so the two are never nested the other way
                        // round.
                        lock (world.ConfigLock)
                        {
                            world.RetrievedVoIPConfigFiles.Add(networkAction.Device, voIPConfigFile);
                        }
                    }
                    else
                    {
                        lock (world.ConfigLock)
                        {
                            world.FailedToRetrieveVoIPConfigFiles.Add(networkAction.Device);
                        }

                        OnConfigAquisitionNewStatusString(networkAction.World, Resources.IdFailedToParseVoIPConfigListFrom + " " + networkAction.Device, true);
                    }
                }
                else
                {
                    lock (world.ConfigLock)
                    {
                        world.FailedToRetrieveVoIPConfigFiles.Add(networkAction.Device);
                    }

                    OnConfigAquisitionNewStatusString(networkAction.World, Resources.IdFailedToAcquireVoIPConfigListFrom + " " + networkAction.Device, true);
                }

                // Progress is computed after the outcome is recorded, so this device already
                // counts toward it.
                OnConfigAcquisitionProgressChanged(world.World.Id, ComputeWorldAcquirePercentageComplete(world));

                // The slot is freed and the scheduler re-run within one hold of the universe lock,
                // so the freed capacity is offered to waiting worlds before any other handler
                // changes the count.
                lock (UniverseExtraction.ConfigLock)
                {
                    ActiveMS1Transfers.Remove(transfer);
                    world.ActiveMS1Transfer = null;
                    ExtractWorldBasedMS1ConfigFilesFromUniverse();
                }
            }
        }

        private void OnRequestLiveInterworldPagingConfigProgressChanged(object sender, NetworkActionStatus status, int percentComplete, String text)
        {
            // Same outcome recording as the VoIP handler, for live interworld paging, without any
            // value rewriting.
            var networkAction = (LiveInterworldPagingConfigRequestAction)sender;

            if (NetworkAction.IsActionFinished(status))
            {
                var world = UniverseExtraction.WorldExtractions[networkAction.World];
                MS1Transfer transfer = world.GetMS1Transfer(networkAction.Device);

                if (NetworkAction.WasActionSuccessful(status))
                {
                    // A null result from the deserializer leads to the failed branch below and a
                    // parse message for the device.
                    var liveConfigFile = GenericXmlStreamer.RunDeSerialization<LiveInterworldPagingConfigXMLProxy>(networkAction.RetrievedLiveInterworldPagingConfigFile);

                    if (liveConfigFile != null)
                    {
                        lock (world.ConfigLock)
                        {
                            world.RetrievedLiveInterworldPagingConfigFiles.Add(networkAction.Device, liveConfigFile);
                        }
                    }
                    else
                    {
                        lock (world.ConfigLock)
                        {
                            world.FailedToRetrieveLiveInterworldPagingConfigFiles.Add(networkAction.Device);
                        }

                        OnConfigAquisitionNewStatusString(networkAction.World, Resources.IdFailedToParseLiveInterworldPagingConfigFileFrom + " " + networkAction.Device, true);
                    }
                }
                else
                {
                    lock (world.ConfigLock)
                    {
                        world.FailedToRetrieveLiveInterworldPagingConfigFiles.Add(networkAction.Device);
                    }

                    OnConfigAquisitionNewStatusString(networkAction.World, Resources.IdFailedToAcquireLiveInterworldPagingConfigFileFrom + " " + networkAction.Device, true);
                }

                OnConfigAcquisitionProgressChanged(world.World.Id, ComputeWorldAcquirePercentageComplete(world));

                // As in the other per-device handlers, the transfer is freed and the per-world
                // scheduler re-run under the universe lock.
                lock (UniverseExtraction.ConfigLock)
                {
                    ActiveMS1Transfers.Remove(transfer);
                    world.ActiveMS1Transfer = null;
                    ExtractWorldBasedMS1ConfigFilesFromUniverse();
                }
            }
        }

        /// <summary>
        /// Same per-device flow as the non-Teltetia device config, for e-mail notification config.
        /// </summary>
        private void StartExtractingEmailNotificationConfigFiles(WorldConfigExtraction worldConfigExtraction)
        {
            // The cap is tested under the universe lock before any device is examined.
            lock (UniverseExtraction.ConfigLock)
            {
                if (ActiveMS1Transfers.Count >= MaximumNumberOfSimultaneousAcquisitions)
                {
                    return;
                }

                lock (worldConfigExtraction.ConfigLock)
                {
                    if (worldConfigExtraction.RetrieveEmailNotificationConfigFiles.Count !=
                        worldConfigExtraction.FailedToRetrieveEmailNotificationConfigFiles.Count +
                        worldConfigExtraction.RetrievedEmailNotificationConfigFiles.Count)
                    {
                        foreach (var device in worldConfigExtraction.RetrieveEmailNotificationConfigFiles)
                        {
                            if (!worldConfigExtraction.RetrievedEmailNotificationConfigFiles.ContainsKey(device) &&
                                !worldConfigExtraction.FailedToRetrieveEmailNotificationConfigFiles.Contains(device))
                            {
                                // We have a device that needs its Email configuration.
                                var transfer = worldConfigExtraction.GetMS1Transfer(device);

                                if (ActiveMS1Transfers.Count >= MaximumNumberOfSimultaneousAcquisitions)
                                {
                                    return;
                                }

                                worldConfigExtraction.ActiveMS1Transfer = transfer;
                                ActiveMS1Transfers.Add(transfer);

                                Console.WriteLine("Extracting Email Notification Config from: " + worldConfigExtraction.World.Id + ": " + transfer.MS1.GetDeviceTypeId());

                                bool useSsl = DeviceService.SupportsSsl(worldConfigExtraction.World.Id, transfer.MS1.GetDeviceTypeId());

                                string username;
                                string password;
                                int port;

                                FTPConnection.GetCredentials(useSsl, out username, out password, out port);

                                // The device id is passed so that the handler records the outcome
                                // under that device and frees its transfer.
                                transfer.NetworkAction = new EmailNotificationConfigRequestAction(worldConfigExtraction.World.Id,
                                                                                       device,
                                                                                       transfer.MS1.ControlIPAddress,
                                                                                       port,
                                                                                       username,
                                                                                       password,
                                                                                       useSsl);

                                transfer.NetworkAction.ProgressChanged += OnRequestEmailNotificationConfigProgressChanged;
                                transfer.NetworkAction.ExecuteAsync();
                                break;
                            }
                        }
                    }
                }
            }
        }

        private void OnRequestEmailNotificationConfigProgressChanged(object sender, NetworkActionStatus status, int percentComplete, String text)
        {
            // Per-device completion for e-mail notification config, with the same record, report
            // and reschedule steps as the VoIP handler.
            var networkAction = (EmailNotificationConfigRequestAction)sender;

            if (NetworkAction.IsActionFinished(status))
            {
                var world = UniverseExtraction.WorldExtractions[networkAction.World];
                MS1Transfer transfer = world.GetMS1Transfer(networkAction.Device);

                if (NetworkAction.WasActionSuccessful(status))
                {
                    EmailNotificationConfigXMLProxy emailConfigFile = null;

                    // A null payload is never passed to the deserializer. It leaves the result
                    // null and ends as a parse failure for the device.
                    if (networkAction.RetrievedEmailNotificationConfig != null)
                    {
                        emailConfigFile = GenericXmlStreamer.RunDeSerialization<EmailNotificationConfigXMLProxy>(networkAction.RetrievedEmailNotificationConfig);
                    }

                    if (emailConfigFile != null)
                    {
                        lock (world.ConfigLock)
                        {
                            world.RetrievedEmailNotificationConfigFiles.Add(networkAction.Device, emailConfigFile);
                        }
                    }
                    else
                    {
                        lock (world.ConfigLock)
                        {
                            world.FailedToRetrieveEmailNotificationConfigFiles.Add(networkAction.Device);
                        }

                        OnConfigAquisitionNewStatusString(networkAction.World, Resources.IdFailedToParseEmailNotificationConfigFrom + " " + networkAction.Device, true);
                    }
                }
                else
                {
                    lock (world.ConfigLock)
                    {
                        world.FailedToRetrieveEmailNotificationConfigFiles.Add(networkAction.Device);
                    }

                    OnConfigAquisitionNewStatusString(networkAction.World, Resources.IdFailedToAcquireEmailNotificationConfigFrom + " " + networkAction.Device, true);
                }

                OnConfigAcquisitionProgressChanged(world.World.Id, ComputeWorldAcquirePercentageComplete(world));

                // The per-world scheduler runs under the universe lock once the transfer is freed.
                lock (UniverseExtraction.ConfigLock)
                {
                    ActiveMS1Transfers.Remove(transfer);
                    world.ActiveMS1Transfer = null;
                    ExtractWorldBasedMS1ConfigFilesFromUniverse();
                }
            }
        }

        private void OnRequestTTSSequenceListActionProgressChanged(object sender, NetworkActionStatus status, int percentComplete, String text)
        {
            // Single-item completion. The result is stored directly on the world. On a null parse
            // or a failed action, the MS1 is marked failed and the list stays null, so the item
            // remains outstanding and the next pass tries the next MS1 in WaitingToTry. Only
            // StartExtractingTTSSequenceList sets the give-up flag, once no MS1 is left.
            var networkAction = sender as TTSSequenceListRequestAction;

            if (NetworkAction.IsActionFinished(status))
            {
                var world = UniverseExtraction.WorldExtractions[networkAction.World];
                MS1Transfer transfer = world.GetMS1Transfer(networkAction.Device);

                if (NetworkAction.WasActionSuccessful(status))
                {
                    // A parse failure stores null here, which is exactly what keeps the item
                    // outstanding in the chain.
                    world.RetrievedTTSSequenceList = GenericXmlStreamer.RunDeSerialization<TTSSequenceListXMLProxy>(networkAction.RetrievedTTSSequenceList);

                    if (world.RetrievedTTSSequenceList == null)
                    {
                        world.MarkMS1TransferFailed(networkAction.Device);

                        OnConfigAquisitionNewStatusString(networkAction.World, Resources.IdFailedToParseTTSSequenceListFrom + " " + networkAction.Device, true);
                    }

                    // The percentage counts only stored lists or give-up flags, so a failed
                    // attempt leaves it unchanged until a retry succeeds or the item is given up.
                    OnConfigAcquisitionProgressChanged(networkAction.World, ComputeWorldAcquirePercentageComplete(world));
                }
                else
                {
                    world.MarkMS1TransferFailed(networkAction.Device);

                    OnConfigAquisitionNewStatusString(networkAction.World, Resources.IdFailedToAcquireTTSSequenceListFrom + " " + networkAction.Device, true);
                    OnConfigAcquisitionProgressChanged(networkAction.World, ComputeWorldAcquirePercentageComplete(world));
                }

                // Rescheduling re-enters StartExtractingMS1ConfigFiles for this world, which
                // either retries on another MS1 or moves on to the next item.
                lock (UniverseExtraction.ConfigLock)
                {
                    ActiveMS1Transfers.Remove(transfer);
                    world.ActiveMS1Transfer = null;
                    ExtractWorldBasedMS1ConfigFilesFromUniverse();
                }
            }
        }

        private void OnRequestNonTeltetiaDeviceConfigProgressChanged(object sender, NetworkActionStatus status, int percentComplete, String text)
        {
            // Per-device completion for the config of non-Teltetia devices, with the same record,
            // report and reschedule steps as the other per-device handlers.
            var networkAction = sender as MS1NonTeltetiaDeviceConfigRequestAction;

            if (NetworkAction.IsActionFinished(status))
            {
                var world = UniverseExtraction.WorldExtractions[networkAction.World];
                MS1Transfer transfer = world.GetMS1Transfer(networkAction.Device);

                if (NetworkAction.WasActionSuccessful(status))
                {
                    NonTeltetiaDeviceConfig nonTeltetiaDeviceConfigFile = null;

                    if (networkAction.RetrievedNonTeltetiaDeviceConfig != null)
                    {
                        // The payload is kept as raw bytes in NonTeltetiaDeviceConfig without
                        // parsing. Only a null payload takes the parse-failure branch.
                        nonTeltetiaDeviceConfigFile = new NonTeltetiaDeviceConfig {XmlBytes = networkAction.RetrievedNonTeltetiaDeviceConfig};
                    }

                    if (nonTeltetiaDeviceConfigFile != null)
                    {
                        lock (world.ConfigLock)
                        {
                            world.RetrievedNonTeltetiaDeviceList.Add(networkAction.Device, nonTeltetiaDeviceConfigFile);
                        }
                    }
                    else
                    {
                        lock (world.ConfigLock)
                        {
                            world.FailedToRetrieveNonTeltetiaDeviceList.Add(networkAction.Device);
                        }

                        OnConfigAquisitionNewStatusString(networkAction.World, Resources.IdFailedToParseNonTeltetiaDeviceConfigFrom + " " + networkAction.Device, true);
                    }
                }
                else
                {
                    lock (world.ConfigLock)
                    {
                        world.FailedToRetrieveNonTeltetiaDeviceList.Add(networkAction.Device);
                    }

                    OnConfigAquisitionNewStatusString(networkAction.World, Resources.IdFailedToAcquireNonTeltetiaDeviceConfigFrom + " " + networkAction.Device, true);
                }

                OnConfigAcquisitionProgressChanged(world.World.Id, ComputeWorldAcquirePercentageComplete(world));

                lock (UniverseExtraction.ConfigLock)
                {
                    ActiveMS1Transfers.Remove(transfer);
                    world.ActiveMS1Transfer = null;
                    ExtractWorldBasedMS1ConfigFilesFromUniverse();
                }
            }
        }

        private void OnRequestRS232ConfigProgressChanged(object sender, NetworkActionStatus status, int percentComplete, String text)
        {
            // Same steps as the e-mail handler, with RS232XmlProxy as the parsed type.
            var networkAction = sender as MS1RS232ConfigRequestAction;

            if (NetworkAction.IsActionFinished(status))
            {
                var world = UniverseExtraction.WorldExtractions[networkAction.World];
                MS1Transfer transfer = world.GetMS1Transfer(networkAction.Device);

                if (NetworkAction.WasActionSuccessful(status))
                {
                    RS232XmlProxy rs232ConfigFile = null;

                    if (networkAction.RetrievedRS232Config != null)
                    {
                        // Only a non-null payload is deserialized; a null one falls through to the
                        // parse-failure branch.
                        rs232ConfigFile = GenericXmlStreamer.RunDeSerialization<RS232XmlProxy>(networkAction.RetrievedRS232Config);
                    }

                    if (rs232ConfigFile != null)
                    {
                        lock (world.ConfigLock)
                        {
                            world.RetrievedRS232ConfigFiles.Add(networkAction.Device, rs232ConfigFile);
                        }
                    }
                    else
                    {
                        lock (world.ConfigLock)
                        {
                            world.FailedToRetrieveRS232ConfigFiles.Add(networkAction.Device);
                        }

                        OnConfigAquisitionNewStatusString(networkAction.World, Resources.IdFailedToParseRS232ConfigFrom + " " + networkAction.Device, true);
                    }
                }
                else
                {
                    lock (world.ConfigLock)
                    {
                        world.FailedToRetrieveRS232ConfigFiles.Add(networkAction.Device);
                    }

                    OnConfigAquisitionNewStatusString(networkAction.World, Resources.IdFailedToAcquireRS232ConfigFrom + " " + networkAction.Device, true);
                }

                OnConfigAcquisitionProgressChanged(world.World.Id, ComputeWorldAcquirePercentageComplete(world));

                lock (UniverseExtraction.ConfigLock)
                {
                    ActiveMS1Transfers.Remove(transfer);
                    world.ActiveMS1Transfer = null;
                    ExtractWorldBasedMS1ConfigFilesFromUniverse();
                }
            }
        }

        private void OnRequestNurseCallConfigProgressChanged(object sender, NetworkActionStatus status, int percentComplete, String text)
        {
            // Per-device completion for nurse call config, keyed by the action's TTS value.
            var networkAction = sender as NurseCallConfigRequestAction;

            if (NetworkAction.IsActionFinished(status))
            {
                var world = UniverseExtraction.WorldExtractions[networkAction.World];
                MS1Transfer transfer = world.GetMS1Transfer(networkAction.Device);

                if (NetworkAction.WasActionSuccessful(status))
                {
                    NurseCallConfigXMLProxy nurseCallConfigFile = null;

                    if (networkAction.RetrievedNurseCallConfig != null)
                    {
                        nurseCallConfigFile = GenericXmlStreamer.RunDeSerialization<NurseCallConfigXMLProxy>(networkAction.RetrievedNurseCallConfig);
                    }

                    if (nurseCallConfigFile != null)
                    {
                        lock (world.ConfigLock)
                        {
                            // Both writes are guarded, so a repeated outcome for the same key
                            // neither replaces a stored file nor adds a second failure entry. A
                            // second entry would make the count test in
                            // StartExtractingMS1ConfigFiles see one outcome too many.
                            if (!world.RetrievedNurseCallConfigFiles.ContainsKey(networkAction.TTS))
                            {
                                world.RetrievedNurseCallConfigFiles[networkAction.TTS] = nurseCallConfigFile;
                            }
                        }
                    }
                    else
                    {
                        lock (world.ConfigLock)
                        {
                            if (!world.FailedToRetrieveNurseCallConfigFiles.Contains(networkAction.TTS))
                            {
                                world.FailedToRetrieveNurseCallConfigFiles.Add(networkAction.TTS);
                            }
                        }

                        OnConfigAquisitionNewStatusString(networkAction.World, Resources.IdFailedToParseNurseCallConfigFrom + " " + networkAction.Device, true);
                    }
                }
                else
                {
                    lock (world.ConfigLock)
                    {
                        if (!world.FailedToRetrieveNurseCallConfigFiles.Contains(networkAction.TTS))
                        {
                            world.FailedToRetrieveNurseCallConfigFiles.Add(networkAction.TTS);
                        }
                    }

                    OnConfigAquisitionNewStatusString(networkAction.World, Resources.IdFailedToAcquireNurseCallConfigFrom + " " + networkAction.Device, true);
                }

                OnConfigAcquisitionProgressChanged(world.World.Id, ComputeWorldAcquirePercentageComplete(world));

                // The transfer found through the requesting MS1 is freed here, and the scheduler
                // then requests the next nurse call device, if any.
                lock (UniverseExtraction.ConfigLock)
                {
                    ActiveMS1Transfers.Remove(transfer);
                    world.ActiveMS1Transfer = null;
                    ExtractWorldBasedMS1ConfigFilesFromUniverse();
                }
            }
        }

        private void OnRequestVTPAudioFileListActionProgressChanged(object sender, NetworkActionStatus status, int percentComplete, String text)
        {
            // Same retry behaviour as the TTS sequence list handler: a null parse or a failed
            // action marks the MS1 failed and leaves the list outstanding for the next MS1.
            var networkAction = sender as VTPAudioFileListRequestAction;

            if (NetworkAction.IsActionFinished(status))
            {
                var world = UniverseExtraction.WorldExtractions[networkAction.World];
                MS1Transfer transfer = world.GetMS1Transfer(networkAction.Device);

                if (NetworkAction.WasActionSuccessful(status))
                {
                    world.RetrievedVTPAudioFileList = GenericXmlStreamer.RunDeSerialization<VTPAudioFileListXmlProxy>(networkAction.RetrievedVTPAudioFileList);

                    if (world.RetrievedVTPAudioFileList == null)
                    {
                        world.MarkMS1TransferFailed(networkAction.Device);

                        OnConfigAquisitionNewStatusString(networkAction.World, Resources.IdFailedToParseVTPAudioFileListFrom + " " + networkAction.Device, true);
                    }

                    OnConfigAcquisitionProgressChanged(networkAction.World, ComputeWorldAcquirePercentageComplete(world));
                }
                else
                {
                    world.MarkMS1TransferFailed(networkAction.Device);

                    OnConfigAquisitionNewStatusString(networkAction.World, Resources.IdFailedToAcquireVTPAudioFileListFrom + " " + networkAction.Device, true);
                    OnConfigAcquisitionProgressChanged(networkAction.World, ComputeWorldAcquirePercentageComplete(world));
                }

                // Freeing and rescheduling under the universe lock lets the chain try the next MS1
                // or move on to the next item.
                lock (UniverseExtraction.ConfigLock)
                {
                    ActiveMS1Transfers.Remove(transfer);
                    world.ActiveMS1Transfer = null;
                    ExtractWorldBasedMS1ConfigFilesFromUniverse();
                }
            }
        }

        private void OnScheduleRequestActionProgressChanged(object sender, NetworkActionStatus status, int percentComplete, String text)
        {
            // Same retry behaviour as the TTS sequence list handler, for the schedule.
            var networkAction = sender as ScheduleRequestAction;

            if (NetworkAction.IsActionFinished(status))
            {
                var world = UniverseExtraction.WorldExtractions[networkAction.World];
                MS1Transfer transfer = world.GetMS1Transfer(networkAction.Device);

                if (NetworkAction.WasActionSuccessful(status))
                {
                    world.RetrievedSchedule = GenericXmlStreamer.RunDeSerialization<ScheduleXMLProxy>(networkAction.RetrievedSchedule);

                    if (world.RetrievedSchedule == null)
                    {
                        world.MarkMS1TransferFailed(networkAction.Device);

                        OnConfigAquisitionNewStatusString(networkAction.World, Resources.IdFailedToParseScheduleFrom + " " + networkAction.Device, true);
                    }

                    OnConfigAcquisitionProgressChanged(networkAction.World, ComputeWorldAcquirePercentageComplete(world));
                }
                else
                {
                    world.MarkMS1TransferFailed(networkAction.Device);

                    OnConfigAquisitionNewStatusString(networkAction.World, Resources.IdFailedToAcquireScheduleFrom + " " + networkAction.Device, true);
                    OnConfigAcquisitionProgressChanged(networkAction.World, ComputeWorldAcquirePercentageComplete(world));
                }

                lock (UniverseExtraction.ConfigLock)
                {
                    ActiveMS1Transfers.Remove(transfer);
                    world.ActiveMS1Transfer = null;
                    ExtractWorldBasedMS1ConfigFilesFromUniverse();
                }
            }
        }

        private void OnIWCompressionRequestActionProgressChanged(object sender, NetworkActionStatus status, int percentComplete, String text)
        {
            // Same retry behaviour as the TTS sequence list handler, for interworld compression.
            var networkAction = sender as MS1InterworldCompressionConfigRequestAction;

            if (NetworkAction.IsActionFinished(status))
            {
                var world = UniverseExtraction.WorldExtractions[networkAction.World];
                MS1Transfer transfer = world.GetMS1Transfer(networkAction.Device);

                if (NetworkAction.WasActionSuccessful(status))
                {
                    // A null payload yields null directly without calling the deserializer, and
                    // then takes the same failed-MS1 path as a parse failure.
                    world.RetrievedIWCompressionProxyList = networkAction.RetrievedIWCompressionConfig == null ? null : GenericXmlStreamer.RunDeSerialization<InterworldCompressionXmlProxyList>(networkAction.RetrievedIWCompressionConfig);

                    if (world.RetrievedIWCompressionProxyList == null)
                    {
                        world.MarkMS1TransferFailed(networkAction.Device);

                        OnConfigAquisitionNewStatusString(networkAction.World, Resources.IdFailedToParseInterworldCompressionFrom + " " + networkAction.Device, true);
                    }

                    OnConfigAcquisitionProgressChanged(networkAction.World, ComputeWorldAcquirePercentageComplete(world));
                }
                else
                {
                    world.MarkMS1TransferFailed(networkAction.Device);

                    OnConfigAquisitionNewStatusString(networkAction.World, Resources.IdFailedToAcquireInterworldCompressionFrom + " " + networkAction.Device, true);
                    OnConfigAcquisitionProgressChanged(networkAction.World, ComputeWorldAcquirePercentageComplete(world));
                }

                lock (UniverseExtraction.ConfigLock)
                {
                    ActiveMS1Transfers.Remove(transfer);
                    world.ActiveMS1Transfer = null;
                    ExtractWorldBasedMS1ConfigFilesFromUniverse();
                }
            }
        }

        private void BeginRetrievingUniverseBasedMS1ConfigFiles()
        {
            // Enters the universe phase. Worlds are reset as in the earlier phases, candidate
            // devices for the VTP user list are collected, and then the universe scheduler runs.
            // No per-world progress is raised in this phase.
            foreach (var world in UniverseExtraction.WorldExtractions.Values)
            {
                world.ResetMS1TransfersForMS1sWithLatestConfigVersion();
                world.TransferFromWorldIsCompleted = false;
                world.ActiveMS1Transfer = null;
            }

            // The candidates must be collected before the scheduler runs, because
            // StartExtractingVTPUserList reads them.
            ProcessUniversalMS1ConfigFiles();
            ExtractUniverseBasedMS1ConfigFilesFromUniverse();
        }

        private void ProcessUniversalMS1ConfigFiles()
        {
            // Collects into _etapUserListToAcquire every MS1, across all worlds, whose VTP user
            // list version matches the universe's. The first match creates the object and later
            // matches are added to it.
            foreach (var world in UniverseExtraction.WorldExtractions.Values)
            {
                // When the VTP user list is not requested, no candidates are collected, and the
                // universe scheduler finishes at once.
                if (UniverseExtraction.RetrieveVTPUserList)
                {
                    foreach (var ms1 in world.MS1sWithLatestConfigVersion)
                    {
                        if (ms1.VTPUserListVersionInfo.HasTheSameVersionAs(UniverseExtraction.VTPUserListVersion))
                        {
                            if (_etapUserListToAcquire == null)
                            {
                                _etapUserListToAcquire = new UniverseConfigFileToAcquire(world.World.Id, ms1.MS1.GetDeviceTypeId());
                            }
                            else
                            {
                                _etapUserListToAcquire.AddAdditionalDevice(world.World.Id, ms1.MS1.GetDeviceTypeId());
                            }
                        }
                    }
                }
            }
        }

        private void ExtractUniverseBasedMS1ConfigFilesFromUniverse()
        {
            // Scheduler of the universe phase. The VTP user list is outstanding while requested,
            // not stored and not given up, and only one request runs at a time. When nothing is
            // outstanding and no transfer is active, world 0 receives 100, the last event of the
            // run.
            bool configExtractionIsComplete = true;

            if (UniverseExtraction.RetrieveVTPUserList == true && UniverseExtraction.RetrievedVTPUserList == null && !UniverseExtraction.FailedToRetrieveVTPUserList)
            {
                // At the cap the method returns. The finished action that frees a slot calls this
                // scheduler again through its own handler only when it is a VTP request; the other
                // handlers re-run their own phase's scheduler.
                if (ActiveMS1Transfers.Count >= MaximumNumberOfSimultaneousAcquisitions)
                {
                    return;
                }

                // Null means no request is in flight. The handler clears it after each attempt, so
                // a retry can start from here.
                if (_ms1BeingTriedForVTPUserList == null)
                {
                    StartExtractingVTPUserList();
                }

                // Read after the start attempt. If no candidate was left,
                // StartExtractingVTPUserList has just set the flag, and the run can finish in this
                // same call.
                if (!UniverseExtraction.FailedToRetrieveVTPUserList)
                {
                    configExtractionIsComplete = false;
                }
            }

            if (configExtractionIsComplete == true)
            {
                lock (UniverseExtraction.ConfigLock)
                {
                    // Zero active transfers is required, so the final 100 is not raised while a
                    // request is still in flight.
                    if (ActiveMS1Transfers.Count == 0)
                    {
                        OnConfigAcquisitionProgressChanged(0, 100);
                    }
                }
            }
        }

        private void StartExtractingVTPUserList()
        {
            // Takes an available candidate, marks it unavailable so it is not tried twice, and
            // starts the request through that device's MS1 transfer. When no candidate is
            // available, or none were collected, the list is given up.
            lock (UniverseExtraction.ConfigLock)
            {
                if (ActiveMS1Transfers.Count >= MaximumNumberOfSimultaneousAcquisitions)
                {
                    return;
                }

                DeviceStatus ms1 = null;

                if (_etapUserListToAcquire != null)
                {
                    foreach (var worldIntKey in _etapUserListToAcquire.DevicesWithFile.Keys)
                    {
                        foreach (var deviceStatus in _etapUserListToAcquire.DevicesWithFile[worldIntKey])
                        {
                            if (deviceStatus.Available)
                            {
                                ms1 = deviceStatus;
                                break;
                            }
                        }
                    }
                }

                if (ms1 != null)
                {
                    // Clearing Available before the request starts is what lets a failed or
                    // unparsable attempt move on to a different candidate next time.
                    ms1.Available = false;
                    MS1Transfer transfer = UniverseExtraction.WorldExtractions[ms1.World].GetMS1Transfer(ms1.Device);
                    // The transfer is added to the shared list so it counts against the cap. The
                    // world's ActiveMS1Transfer slot is not filled; the request is tracked by
                    // _ms1BeingTriedForVTPUserList instead.
                    ActiveMS1Transfers.Add(transfer);

                    _ms1BeingTriedForVTPUserList = ms1;

                    Console.WriteLine("Extracting VTP from: " + ms1.World + ": " + transfer.MS1.GetDeviceTypeId());

                    // SSL support and credentials are looked up for the candidate's own world and
                    // MS1, as in the per-world flows.
                    bool useSsl = DeviceService.SupportsSsl(transfer.MS1.World.Id, transfer.MS1.GetDeviceTypeId());

                    string username;
                    string password;
                    int port;

                    FTPConnection.GetCredentials(useSsl, out username, out password, out port);

                    transfer.NetworkAction = new VTPUserListRequestAction(transfer.MS1.World.Id,
                                                                              transfer.MS1.GetDeviceTypeId(),
                                                                              transfer.MS1.ControlIPAddress,
                                                                              port,
                                                                              username,
                                                                              password,
                                                                              useSsl);

                    transfer.NetworkAction.ProgressChanged += OnVTPUserListRequestActionProgressChanged;
                    transfer.NetworkAction.ExecuteAsync();
                }
                else
                {
                    Console.WriteLine("Failed to get VTP");

                    // The give-up is seen by ExtractUniverseBasedMS1ConfigFilesFromUniverse as
                    // soon as this call returns, which lets the run finish.
                    UniverseExtraction.FailedToRetrieveVTPUserList = true;
                }
            }
        }

        private void OnVTPUserListRequestActionProgressChanged(object sender, NetworkActionStatus status, int percentComplete, String text)
        {
            // Stores the parsed list under the universe lock. A failed action or a null parse
            // leaves the list null without setting the give-up flag, so the scheduler tries the
            // next available candidate. A stored list ends the phase once no transfer is active.
            var networkAction = (VTPUserListRequestAction)sender;

            if (NetworkAction.IsActionFinished(status))
            {
                var world = UniverseExtraction.WorldExtractions[networkAction.World];
                MS1Transfer transfer = world.GetMS1Transfer(networkAction.Device);

                if (NetworkAction.WasActionSuccessful(status))
                {
                    lock (UniverseExtraction.ConfigLock)
                    {
                        UniverseExtraction.RetrievedVTPUserList = GenericXmlStreamer.RunDeSerialization<ETAPUserListXMLProxy>(networkAction.RetrievedVTPUserList);
                    }

                    // Null here means the deserializer could not read the retrieved file; only the
                    // parse message is sent, and the retry happens through the scheduler below.
                    if (UniverseExtraction.RetrievedVTPUserList == null)
                    {
                        OnConfigAquisitionNewStatusString(networkAction.World, Resources.IdFailedToParseVTPUserListFrom + " " + networkAction.Device, true);
                    }
                }
                else
                {
                    OnConfigAquisitionNewStatusString(networkAction.World, Resources.IdFailedToAcquireVTPUserListFrom + " " + networkAction.Device, true);
                }

                lock (UniverseExtraction.ConfigLock)
                {
                    ActiveMS1Transfers.Remove(transfer);
                    world.ActiveMS1Transfer = null;
                    // Clearing this lets the scheduler called next start another attempt if the
                    // list is still outstanding.
                    _ms1BeingTriedForVTPUserList = null;
                    ExtractUniverseBasedMS1ConfigFilesFromUniverse();
                }
            }
        }

        /// <summary>
        /// Returns the world's progress as 99 × completed / requested. Both retrieved and failed
        /// items count as completed. For example, 3 of 5 gives 99 × 3 / 5 = 59. The 99 cap leaves
        /// 100 for the completion in StartExtractingMS1ConfigFiles. Nurse call and non-Teltetia
        /// devices count as one item each, while VoIP, e-mail, RS-232 and live paging count one per
        /// device.
        /// </summary>
        private int ComputeWorldAcquirePercentageComplete(WorldConfigExtraction worldConfigExtraction)
        {
            // Each per-device outcome adds one to completed and each requested device adds one to
            // the total. A world that has only VoIP devices therefore reaches 99 once every device
            // has an outcome. The 100 comes only from StartExtractingMS1ConfigFiles.
            int totalCompleted = worldConfigExtraction.FailedToRetrieveVoIPConfigFiles.Count + worldConfigExtraction.RetrievedVoIPConfigFiles.Count +
                                worldConfigExtraction.FailedToRetrieveEmailNotificationConfigFiles.Count + worldConfigExtraction.RetrievedEmailNotificationConfigFiles.Count +
                                worldConfigExtraction.FailedToRetrieveRS232ConfigFiles.Count + worldConfigExtraction.RetrievedRS232ConfigFiles.Count +
                                worldConfigExtraction.FailedToRetrieveLiveInterworldPagingConfigFiles.Count + worldConfigExtraction.RetrievedLiveInterworldPagingConfigFiles.Count;

            int totalNumberOfFilesToRetrieve = worldConfigExtraction.RetrieveVoIPConfigFiles.Count +
                                               worldConfigExtraction.RetrieveEmailNotificationConfigFiles.Count +
                                               worldConfigExtraction.RetrieveRS232ConfigFiles.Count +
                                               worldConfigExtraction.RetrieveLiveInterworldPagingConfigFiles.Count;

            // Each requested single item adds one to the total, and one to completed once its
            // result is stored or its give-up flag is set. Failed attempts that will be retried
            // add nothing.
            if (worldConfigExtraction.RetrieveSchedule)
            {
                totalNumberOfFilesToRetrieve++;

                if (worldConfigExtraction.RetrievedSchedule != null ||
                    worldConfigExtraction.FailedToRetrieveSchedule)
                {
                    totalCompleted++;
                }
            }

            if (worldConfigExtraction.RetrieveTTSSequenceList)
            {
                totalNumberOfFilesToRetrieve++;

                if (worldConfigExtraction.RetrievedTTSSequenceList != null ||
                    worldConfigExtraction.FailedToRetrieveTTSSequenceList)
                {
                    totalCompleted++;
                }
            }

            if (worldConfigExtraction.RetrieveVTPAudioFileList)
            {
                totalNumberOfFilesToRetrieve++;

                if (worldConfigExtraction.RetrievedVTPAudioFileList != null ||
                    worldConfigExtraction.FailedToRetrieveVTPAudioFileList)
                {
                    totalCompleted++;
                }
            }

            if (worldConfigExtraction.RetrieveNurseCallConfigFileList)
            {
                totalNumberOfFilesToRetrieve++;

                if (worldConfigExtraction.RetrievedNurseCallConfigFileList != null || worldConfigExtraction.FailedToRetrieveNurseCallConfigFileList)
                {
                    totalCompleted++;
                }
            }

            if (worldConfigExtraction.RetrieveInterworldCompression)
            {
                totalNumberOfFilesToRetrieve++;

                if (worldConfigExtraction.RetrievedIWCompressionProxyList != null ||
                    worldConfigExtraction.FailedToRetrieveInterworldConfigFile)
                {
                    totalCompleted++;
                }
            }

            if (worldConfigExtraction.RetrieveNonTeltetiaDeviceConfig)
            {
                totalNumberOfFilesToRetrieve++;

                if (worldConfigExtraction.RetrievedNonTeltetiaDeviceList != null ||
                    worldConfigExtraction.FailedToRetrieveNonTeltetiaDeviceConfig)
                {
                    totalCompleted++;
                }
            }

            // Computed in float and truncated: 2 of 3 gives 99 × 2 / 3 = 66.
            return (int)(99.0F * totalCompleted / totalNumberOfFilesToRetrieve);
        }

        public void OnConfigAcquisitionProgressChanged(byte world, int progress)
        {
            // The subscriber test comes first, so raising with no listener attached does nothing.
            if (ConfigAcquisitionProgressChanged != null)
            {
                ConfigAcquisitionProgressChanged(this, world, progress);
            }
        }

        public void OnConfigAquisitionNewStatusString(byte world, String message, bool error)
        {
            // The subscriber test comes first, so raising with no listener attached does nothing.
            if (ConfigAquisitionNewStatusString != null)
            {
                ConfigAquisitionNewStatusString(this, world, message, error);
            }
        }
    }
}
