/*
 * Retrieves configuration blocks from devices for a universe extraction and reports progress and
 * status through two events. When the project has exactly one world with no MS1s, Execute
 * registers every device in a per-device table and starts up to the configured number of
 * single-block retrievals. Each retrieval's completion handler records the result, frees the
 * device and calls GetNextConfigBlock again, so the pipeline refills itself until the queues are
 * drained. In every other case, ExtractConfigurationFromMS1s starts batched transfers from MS1s in
 * each world up to the same limit, and each finished transfer frees its slot and re-runs that
 * scheduler. Queue state lives in the extraction objects and is guarded by their ConfigLock
 * objects, with _deviceListLock guarding the device table; world id 0 carries universe-wide
 * progress.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Teltetia.BusinessLayer;
using Teltetia.Core;
using Teltetia.Gui.Config;
using Teltetia.Gui.Config.Extraction;
using Teltetia.Network;
using Teltetia.Network.Config;
using Teltetia.Network.FTP;
using Teltetia.Network.NetworkActions;
using Teltetia.Network.Services;
using Teltetia.Network.Threading;
using Teltetia.Resource;
using Teltetia.Network.Settings;
using Teltetia.Devices;

namespace Teltetia.Gui.Commands
{
    /// <summary>
    /// One instance holds the state of one acquisition run: the device table, the active transfer
    /// list and a one-shot completion flag all live in instance fields and are never reset here.
    /// </summary>
    public class ConfigAcquireSpecifiedConfigBlocksCommand : BaseCommand
    {
        #region Private Members

        /// <summary>
        /// Every path through Execute dereferences this, so it must be supplied through the
        /// constructor that takes it before Execute runs.
        /// </summary>
        private UniverseConfigExtraction _universeExtraction;

        /// <summary>
        /// Holds the MS1 transfers now in flight on the MS1 path; its count is compared against the
        /// maximum to cap concurrency.
        /// </summary>
        private List<MS1Transfer> _activeMS1Transfers;

        /// <summary>
        /// Static initializer, so the setting is read once when the type is first used. It caps
        /// both the single-block retrievals primed in Execute and the active MS1 transfers.
        /// </summary>
        private static int MaximumNumberOfSimultaneousAcquisitions =
             NetworkSettingsProvider.Settings.MaximumSimultaneousConfigurationAcquisitions;

        /// <summary>
        /// Guards _deviceStatusHashtable and the DeviceStatus.Available flags changed while a
        /// device is being chosen. Where both are taken, it is always nested inside
        /// UniverseExtraction.ConfigLock, never the other way round.
        /// </summary>
        private object _deviceListLock = new object();

        /// <summary>
        /// The only world extraction on the single-world path, set in Execute; it stays null on the
        /// MS1 path.
        /// </summary>
        private WorldConfigExtraction _singleWorldConfigExtraction;

        /// <summary>
        /// One entry per device id, holding its in-use flag and error count. Entries are only
        /// created by MarkDeviceAsBeingAvailableForTransfer, so an indexer lookup for a device
        /// never registered in Execute throws KeyNotFoundException.
        /// </summary>
        private Dictionary<DeviceTypeId, Gui.Commands.Config.DeviceAcquireStatus> _deviceStatusHashtable = new Dictionary<DeviceTypeId, Gui.Commands.Config.DeviceAcquireStatus>();

        /// <summary>
        /// Used to indicate that the progress event indicating that we are complete when we have failed blocks has been fired.
        /// This is used to ensure that the event isn't fired multiple times in the case where we end up in the top level "if"
        /// in the GetNextConfigBlock() routine.  So we wait until that if is entered once to set this status... and then
        /// we don't fire it again.
        /// </summary>
        private bool _firedProgressEventCompleteWhenBlocksFailed = false;

        #endregion

        #region Events

        /// <summary>
        /// Raised with a world id and a percentage; the id 0 is used for the universe as a whole.
        /// </summary>
        public event ConfigProgressChangedEventHandler ConfigAcquisitionProgressChanged;

        /// <summary>
        /// Raised with a world id, a message and a flag that is true for failures.
        /// </summary>
        public event ConfigTransferNewStatusStringHandler ConfigAquisitionNewStatusString;

        #endregion

        #region Constructors

        /// <summary>
        /// Sets only the display name and category; the extraction stays null until the other
        /// constructor or the property setter supplies it.
        /// </summary>
        public ConfigAcquireSpecifiedConfigBlocksCommand()
        {
            Name = "Acquire Specified Config Blocks";
            Category = Resources.IdCommandsConfig;
        }

        /// <summary>
        /// Chains to the parameterless constructor so name and category are set before the
        /// extraction is stored.
        /// </summary>
        public ConfigAcquireSpecifiedConfigBlocksCommand(UniverseConfigExtraction universeExtraction)
            : this()
        {
            _universeExtraction = universeExtraction;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// The setter is private, so only this class can replace the extraction.
        /// </summary>
        public UniverseConfigExtraction UniverseExtraction
        {
            get { return _universeExtraction; }
            private set { _universeExtraction = value; }
        }

        /// <summary>
        /// Created on first read with a capacity equal to the concurrency limit. A null assigned
        /// through the setter is replaced by a fresh list on the next read.
        /// </summary>
        public List<MS1Transfer> ActiveMS1Transfers
        {
            get
            {
                if (this._activeMS1Transfers == null)
                {
                    this._activeMS1Transfers = new List<MS1Transfer>(MaximumNumberOfSimultaneousAcquisitions);
                }

                return _activeMS1Transfers;
            }

            set { _activeMS1Transfers = value; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Picks the direct single-world path or the MS1 path, then either primes retrievals or
        /// reports completion at once.
        /// </summary>
        public override void Execute()
        {
            // Lets the base command do its own work before any retrieval starts.
            base.Execute();

            // Exactly one world with no MS1s takes the direct path. Several worlds, no worlds, or
            // a world with MS1s all go to the MS1 path in the else branch.
            if ((Project.Universe.Worlds.Count == 1) && (Project.Universe.Worlds[0].MS1s.Count == 0))
            {
                // Takes the first world extraction and breaks, since this path expects only one
                // world.
                foreach (WorldConfigExtraction worldExtraction in this.UniverseExtraction.WorldExtractions.Values)
                {
                    _singleWorldConfigExtraction = worldExtraction;
                    break;
                }

                // Logs the combined queue size, e.g. 3 universe blocks plus 5 world blocks gives
                // "Retrieving 8 unique blocks...".
                NetworkServiceConsole.LogToConsole(typeof(ConfigAcquireSpecifiedConfigBlocksCommand), "Retrieving " +
                   (this.UniverseExtraction.UniverseBlocksToRetrieve.Count + _singleWorldConfigExtraction.ConfigBlocksToRetrieve.Count).ToString() + " unique blocks...");

                //
                // Go through MS1 Ranked devices, add all of the devices to the hashtable
                //
                foreach (ConfigBlockRoot rootConfigBlock in _singleWorldConfigExtraction.RootConfigBlocks)
                {
                    // Registers each root block's device so that later lookups in the selection
                    // methods find an entry for it.
                    this.MarkDeviceAsBeingAvailableForTransfer(rootConfigBlock.Device.DeviceTypeId);
                }

                //
                // Go through the Devices in the Universe Extraction
                //
                foreach (UniverseConfigBlockToAcquire universeBlock in this.UniverseExtraction.UniverseBlocksToRetrieve)
                {
                    // Adds devices that hold universe blocks in this world. A device already
                    // registered only has IsInUse cleared, so repeats are harmless.
                    foreach (DeviceStatus deviceStatus in universeBlock.DevicesWithBlock[_singleWorldConfigExtraction.World.Id])
                    {
                        this.MarkDeviceAsBeingAvailableForTransfer(deviceStatus.Device);
                    }
                }

                //There is no update to be had if we have transferred everything.
                if ((this.UniverseExtraction.UniverseBlocksToRetrieve.Count == 0) &&
                    (_singleWorldConfigExtraction.ConfigBlocksToRetrieve.Count == 0))
                {
                    // Nothing is queued, so success is reported and no retrieval is started.
                    this.OnConfigAquisitionNewStatusString(_singleWorldConfigExtraction.World.Id,
                        Resources.IdSuccessfullyRetrievedAllConfigBlocks,
                        false);
                }
                else
                {
                    //Get the next block to retrieve
                    for (int i = 0; i < MaximumNumberOfSimultaneousAcquisitions; i++)
                    {
                        // Each true result has started one asynchronous retrieval; false means
                        // nothing can be started now, so priming stops. E.g. with a limit of 4 and
                        // two startable blocks, two retrievals start and the third call returns
                        // false.
                        if (!GetNextConfigBlock())
                        {
                            break;
                        }
                    }
                }

                if (this.UniverseExtraction.UniverseBlocksToRetrieve.Count == 0)
                {
                    // An empty universe queue gets no completion handler calls for universe
                    // blocks, so 100 is reported for universe id 0 here.
                    this.OnConfigAcquisitionProgressChanged(0, 100);
                }

                if (_singleWorldConfigExtraction.ConfigBlocksToRetrieve.Count == 0)
                {
                    // Likewise for an empty world queue, reported under the world's own id.
                    this.OnConfigAcquisitionProgressChanged(_singleWorldConfigExtraction.World.Id, 100);
                }
            }
            else
            {
                this.StartExtractionForMS1BasedSystems();
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Picks one block and one free device under ConfigLock, preferring universe blocks over
        /// world blocks, and starts the retrieval outside the lock. Blocks left with no usable
        /// device are moved to the unable lists along the way. It returns true only when a
        /// retrieval was started. When the queues end up empty with some failures, it raises the
        /// final messages exactly once.
        /// </summary>
        private bool GetNextConfigBlock()
        {
            bool found = false;
            ConfigBlockGUIDStructure nextRequestedGUID = null;
            DeviceStatus deviceToTalkTo = null;
            lock (UniverseExtraction.ConfigLock)
            {
                // Iterates backwards so that removing the current block further down shifts only
                // entries that have already been visited, and the loop can keep going.
                for (int i = UniverseExtraction.UniverseBlocksToRetrieve.Count - 1; i >= 0; i--)
                {
                    UniverseConfigBlockToAcquire configBlockToAcquire = UniverseExtraction.UniverseBlocksToRetrieve[i];
                    // Blocks already assigned to a running retrieval are skipped.
                    if (!configBlockToAcquire.BeingAcquired)
                    {
                        // A non-null result has already been reserved: its table entry is marked
                        // in use and its Available flag is cleared.
                        deviceToTalkTo = GetDeviceToTryNextForUniverseConfigBlock(configBlockToAcquire);

                        if (deviceToTalkTo != null)
                        {
                            // Marked before the lock is released, so a concurrent call from
                            // another completion handler cannot pick the same block.
                            configBlockToAcquire.BeingAcquired = true;
                            nextRequestedGUID = configBlockToAcquire.GUID;
                            break;
                        }
                        else
                        {
                            // Decides whether the block could still be served later. A device
                            // counts when its per-block Available flag is true and its table entry
                            // is either in use or available. For example, a device busy with
                            // another block counts, so the block stays queued until that device is
                            // freed.
                            bool atLeastOneDeviceExists = false;

                            foreach (byte world in configBlockToAcquire.DevicesWithBlock.Keys)
                            {
                                foreach (DeviceStatus deviceStatus in configBlockToAcquire.DevicesWithBlock[world])
                                {
                                    if (deviceStatus.Available)
                                    {
                                        atLeastOneDeviceExists = true;

                                        // Nested inside ConfigLock, the same order the device
                                        // selection helpers use.
                                        lock (_deviceListLock)
                                        {
                                            Gui.Commands.Config.DeviceAcquireStatus devAcquireStat = _deviceStatusHashtable[deviceStatus.Device];

                                            if (!devAcquireStat.IsInUse && !devAcquireStat.IsAvailable)
                                            {
                                                atLeastOneDeviceExists = false;
                                            }
                                        }

                                        // Stops scanning this world's devices once a qualifying
                                        // one is found.
                                        if (atLeastOneDeviceExists)
                                        {
                                            break;
                                        }
                                    }
                                }
                            }

                            //We've tried all of the devices... Still couldn't get it.
                            if (!atLeastOneDeviceExists)
                            {
                                // Moves the block to the unable list and reports it under universe
                                // id 0. The backward loop makes this removal safe during
                                // iteration.
                                this.UniverseExtraction.UniverseBlocksToRetrieve.Remove(configBlockToAcquire);
                                this.UniverseExtraction.UniverseBlocksUnableToRetrieve.Add(configBlockToAcquire);
                                this.OnConfigAquisitionNewStatusString(
                                    0,
                                    Resources.IdUnableToRetrieveUniverseConfiguration + " : " + configBlockToAcquire.GUID.ToString(), true);
                            }

                        }

                    }
                }

                //We didn't find a Universe Block... so lets see if there are any World Scoped blocks that we can get...
                if (nextRequestedGUID == null)
                {
                    // World blocks are only considered when no universe block was started. GUIDs
                    // of hopeless blocks are collected here and removed after the loop, because
                    // removing from a Dictionary while enumerating its Keys throws
                    // InvalidOperationException.
                    List<string> configBlocksThatCantBeRetreived = new List<string>();

                    foreach (string guid in _singleWorldConfigExtraction.ConfigBlocksToRetrieve.Keys)
                    {
                        WorldConfigBlockToAcquire configBlockToAcquire = _singleWorldConfigExtraction.ConfigBlocksToRetrieve[guid];
                        // Same selection and reservation rule as for universe blocks, but over a
                        // flat device list.
                        if (!configBlockToAcquire.BeingAcquired)
                        {
                            deviceToTalkTo = GetDeviceToTryNextForWorldConfigBlock(configBlockToAcquire);

                            if (deviceToTalkTo != null)
                            {
                                // Set while ConfigLock is still held, for the same reason as for
                                // universe blocks.
                                configBlockToAcquire.BeingAcquired = true;
                                nextRequestedGUID = configBlockToAcquire.GUID;
                                break;
                            }
                            else
                            {
                                // Same test as for universe blocks: a device with Available set
                                // counts unless its table entry is neither in use nor available.
                                bool atLeastOneDeviceExists = false;

                                foreach (DeviceStatus deviceStatus in configBlockToAcquire.DevicesWithBlock)
                                {
                                    if (deviceStatus.Available)
                                    {
                                        atLeastOneDeviceExists = true;

                                        lock (_deviceListLock)
                                        {
                                            Gui.Commands.Config.DeviceAcquireStatus devAcquireStat = _deviceStatusHashtable[deviceStatus.Device];

                                            if (!devAcquireStat.IsInUse && !devAcquireStat.IsAvailable)
                                            {
                                                atLeastOneDeviceExists = false;
                                            }

                                        }

                                        if (atLeastOneDeviceExists)
                                        {
                                            break;
                                        }
                                    }
                                }

                                //We've tried all of the devices... Still couldn't get it.
                                if (!atLeastOneDeviceExists)
                                {
                                    // Recorded for removal after enumeration; the block is added
                                    // to the unable collection and reported right away.
                                    configBlocksThatCantBeRetreived.Add(guid);
                                   
                                    this._singleWorldConfigExtraction.ConfigBlocksUnableToBeRetrieved.Add(configBlockToAcquire);
                                    this.OnConfigAquisitionNewStatusString(
                                        this._singleWorldConfigExtraction.World.Id,
                                        Resources.IdUnableToRetrieveWorldConfiguration + " : " + configBlockToAcquire.GUID.ToString(),
                                        true);
                                }

                            }
                        }
                    }



                    // Deferred removal of blocks that no device can serve, done once enumeration
                    // of the dictionary has finished.
                    foreach (string guid in configBlocksThatCantBeRetreived)
                    {
                        _singleWorldConfigExtraction.ConfigBlocksToRetrieve.Remove(guid);
                    }
                }
            }

            // Only reached with deviceToTalkTo non-null, because a GUID is set only when a device
            // was reserved.
            if (nextRequestedGUID != null)
            {
                found = true;

                // The action targets the reserved device's world and id and asks for the single
                // chosen GUID.
                ConfigBlockRetrievalAction action = new ConfigBlockRetrievalAction(
                    deviceToTalkTo.World,
                    deviceToTalkTo.Device,
                    nextRequestedGUID);

                // Subscribed before ExecuteAsync so that no progress report is missed. The handler
                // in turn calls this method again, which keeps the pipeline going.
                action.ProgressChanged += new ProgressChangedHandler(this.OnRegularConfigBlockRetrievalProgressChanged);
                action.ExecuteAsync();
            }
            else
            {
                // Final reporting only happens once both queues are empty; while blocks remain, a
                // later completion will call this method again.
                if (_universeExtraction.UniverseBlocksToRetrieve.Count + _singleWorldConfigExtraction.ConfigBlocksToRetrieve.Count == 0)
                {
                    if (_universeExtraction.UniverseBlocksUnableToRetrieve.Count > 0 || 
                        _singleWorldConfigExtraction.ConfigBlocksUnableToBeRetrieved.Count > 0)
                    {
                        // One-shot flag: several completion handlers can reach this branch, and
                        // only the first one raises the final messages.
                        if (!this._firedProgressEventCompleteWhenBlocksFailed)
                        {
                            _firedProgressEventCompleteWhenBlocksFailed = true;

                            if (_universeExtraction.UniverseBlocksUnableToRetrieve.Count > 0 ||
                                _singleWorldConfigExtraction.ConfigBlocksUnableToBeRetrieved.Count > 0)
                            {
                                OnConfigAquisitionNewStatusString(
                                    _singleWorldConfigExtraction.World.Id,
                                    Resources.IdAnErrorOccurredThatPreventedTheRetrievalOfAllConfigurationBlocks,
                                    true);
                            }
                            else
                            {
                                OnConfigAquisitionNewStatusString(
                                    _singleWorldConfigExtraction.World.Id,
                                    Resources.IdSuccessfullyRetrievedAllConfigBlocks,
                                    false);
                            }

                            // Both the universe id 0 and the world get 100, so progress shows as
                            // finished even though some blocks failed.
                            OnConfigAcquisitionProgressChanged(0, 100);
                            OnConfigAcquisitionProgressChanged(_singleWorldConfigExtraction.World.Id, 100);
                        }
                    }
                }
            }

            // False when nothing could be started, which also ends the priming loop in Execute.
            return found;
        }

        /// <summary>
        /// Scans worlds, then the devices in each world, for the first device whose per-block
        /// Available flag and table IsAvailable are both true, and reserves it. Clearing Available
        /// means this block never picks the same device again, and nothing in this command sets it
        /// back. Each device is therefore tried at most once per block, and once all have been
        /// tried the block lands in the unable list. Returns null if no device qualifies.
        /// </summary>
        private DeviceStatus GetDeviceToTryNextForUniverseConfigBlock(UniverseConfigBlockToAcquire universeBlock)
        {
            DeviceStatus deviceToTalkTo = null;
            lock (_deviceListLock)
            {
                foreach (byte world in universeBlock.DevicesWithBlock.Keys)
                {
                    foreach (DeviceStatus deviceStatus in universeBlock.DevicesWithBlock[world])
                    {
                        if (deviceStatus.Available)
                        {
                            // The indexer throws if this device was never registered in Execute.
                            Gui.Commands.Config.DeviceAcquireStatus status = _deviceStatusHashtable[deviceStatus.Device];

                            if (status.IsAvailable)
                            {
                                // Marks the device busy in the table, so other blocks skip it
                                // until a completion handler frees it.
                                this.MarkDeviceAsBeingInUse(status.Device);
                                deviceToTalkTo = deviceStatus;
                                deviceStatus.Available = false;
                                break;
                            }
                        }
                    }

                    // Stops scanning the remaining worlds once a device has been reserved.
                    if (deviceToTalkTo != null)
                        break;
                }
            }

            return deviceToTalkTo;
        }

        /// <summary>
        /// Same selection and reservation rule as the universe version, over the block's single
        /// device list.
        /// </summary>
        private DeviceStatus GetDeviceToTryNextForWorldConfigBlock(WorldConfigBlockToAcquire configBlock)
        {
            DeviceStatus deviceToTalkTo = null;
            lock (_deviceListLock)
            {
                foreach (DeviceStatus deviceStatus in configBlock.DevicesWithBlock)
                {
                    if (deviceStatus.Available)
                    {
                        Gui.Commands.Config.DeviceAcquireStatus status = _deviceStatusHashtable[deviceStatus.Device];

                        // A device busy with another block fails this test, so the next listed
                        // device is tried.
                        if (status.IsAvailable)
                        {
                            this.MarkDeviceAsBeingInUse(status.Device);
                            deviceToTalkTo = deviceStatus;
                            deviceStatus.Available = false;
                            break;
                        }
                    }
                }
            }

            return deviceToTalkTo;
        }

        /// <summary>
        /// Completion handler for single-block retrievals; intermediate progress reports are
        /// ignored. On success the block moves from its queue to the extracted collection and the
        /// device is freed. On failure the device's error count rises, the device is freed and
        /// BeingAcquired is cleared so another device can be tried. In both cases progress is
        /// reported and GetNextConfigBlock refills the freed slot.
        /// </summary>
        private void OnRegularConfigBlockRetrievalProgressChanged(object sender, NetworkActionStatus status, int percentComplete, string text)
        {
            // Only subscribed on ConfigBlockRetrievalAction instances, so the cast matches.
            ConfigBlockRetrievalAction action = (ConfigBlockRetrievalAction)sender;
            if (NetworkAction.IsActionFinished(status))
            {
                if (NetworkAction.WasActionSuccessful(status))
                {
                    lock (_universeExtraction.ConfigLock)
                    {
                        // The block's scope is read from its GUID and decides which queue and
                        // extracted collection are updated.
                        if (ConfigDefinition.IsUniverseScopedConfigBlock(action.ConfigBlockGUID))
                        {
                            //Remove it from the blocks that we're supposed to be retreiving
                            UniverseConfigBlockToAcquire completedUniverseRetreiveStruct = null;
                            foreach (UniverseConfigBlockToAcquire univConfigBlockAquireStruct in this._universeExtraction.UniverseBlocksToRetrieve)
                            {
                                // GUIDs are matched by their string forms.
                                if (univConfigBlockAquireStruct.GUID.ToString() == action.ConfigBlockGUID.ToString())
                                {
                                    completedUniverseRetreiveStruct = univConfigBlockAquireStruct;
                                    break;
                                }
                            }

                            if (completedUniverseRetreiveStruct != null)
                            {
                                this._universeExtraction.UniverseBlocksToRetrieve.Remove(completedUniverseRetreiveStruct);
                            }

                            //Now add it to the completed list
                            _universeExtraction.ExtractedUniverseBlocks.Add(action.ConfigBlockGUID.ToString(), action.ConfigBlock);

                            NetworkServiceConsole.LogToConsole(this, "Finished getting universe block: " + completedUniverseRetreiveStruct.GUID.ToString());
                        }
                        else
                        {
                            string guidString = action.ConfigBlockGUID.ToString();

                            // The key check covers a block that is no longer queued.
                            if (_singleWorldConfigExtraction.ConfigBlocksToRetrieve.ContainsKey(guidString))
                            {
                                _singleWorldConfigExtraction.ConfigBlocksToRetrieve.Remove(guidString);
                            }
                            
                            // Dictionary.Add throws ArgumentException if the same GUID was already
                            // extracted.
                            _singleWorldConfigExtraction.ExtractedConfigBlocks.Add(action.ConfigBlockGUID.ToString(), action.ConfigBlock);
                        }
                    }

                    // Taken after ConfigLock is released, so ConfigLock is never acquired while
                    // _deviceListLock is held.
                    lock (_deviceListLock)
                    {
                        this.MarkDeviceAsBeingAvailableForTransfer(action.Device);
                    }
                }
                else
                {
                    // Logs the failed GUID together with the device it was requested from.
                    NetworkServiceConsole.LogToConsole(this, "Unsuccessful Retrieval: " + action.ConfigBlockGUID.ToString() + " from: " + action.Device.ToString());

                    //Acquire failure
                    lock (_deviceListLock)
                    {
                        // The device is freed for other blocks, but its per-block Available flag
                        // stays cleared, so this block moves on to a different device.
                        this.IncrementErrorCountForDevice(action.Device);
                        this.MarkDeviceAsBeingAvailableForTransfer(action.Device);
                    }

                    if (ConfigDefinition.IsUniverseScopedConfigBlock(action.ConfigBlockGUID))
                    {
                        //Remove it from the blocks that we're supposed to be retreiving
                        UniverseConfigBlockToAcquire completedUniverseRetreiveStruct = null;

                        lock (_universeExtraction.ConfigLock)
                        {
                            foreach (UniverseConfigBlockToAcquire univConfigBlockAquireStruct in this._universeExtraction.UniverseBlocksToRetrieve)
                            {
                                if (univConfigBlockAquireStruct.GUID.ToString() == action.ConfigBlockGUID.ToString())
                                {
                                    completedUniverseRetreiveStruct = univConfigBlockAquireStruct;
                                    break;
                                }
                            }

                            //Mark it as not being acquired any more.
                            if (completedUniverseRetreiveStruct != null)
                            {
                                // With BeingAcquired cleared, the next GetNextConfigBlock call can
                                // pick this block again with another device.
                                completedUniverseRetreiveStruct.BeingAcquired = false;
                            }
                        }
                    }
                    else
                    {
                        lock (_universeExtraction.ConfigLock)
                        {
                            string guid = action.ConfigBlockGUID.ToString();
                            // The key check covers a block that was already removed from the
                            // queue.
                            if (_singleWorldConfigExtraction.ConfigBlocksToRetrieve.ContainsKey(guid))
                            {
                                _singleWorldConfigExtraction.ConfigBlocksToRetrieve[guid].BeingAcquired = false;
                            }
                        }
                    }
                }

                // The percentage is extracted divided by extracted plus queued plus unable. E.g. 3
                // extracted, 1 queued and 0 unable gives 300/4 = 75.
                if(ConfigDefinition.IsUniverseScopedConfigBlock(action.ConfigBlockGUID))
                {
                    //Compute the percentage complete
                    int universePercentageComplete = (int)(100f * _universeExtraction.ExtractedUniverseBlocks.Count / (_universeExtraction.ExtractedUniverseBlocks.Count + _universeExtraction.UniverseBlocksToRetrieve.Count + _universeExtraction.UniverseBlocksUnableToRetrieve.Count));

                    OnConfigAcquisitionProgressChanged(0, universePercentageComplete);
                }
                else
                {
                    // Same formula for the world's collections, reported under the action's world.
                    int worldPercentageComplete = (int)(100f * _singleWorldConfigExtraction.ExtractedConfigBlocks.Count /
    (_singleWorldConfigExtraction.ExtractedConfigBlocks.Count + _singleWorldConfigExtraction.ConfigBlocksToRetrieve.Count + _singleWorldConfigExtraction.ConfigBlocksUnableToBeRetrieved.Count));
                    OnConfigAcquisitionProgressChanged(action.World, worldPercentageComplete);
                }

                // Called after both success and failure, so each finished retrieval tries to start
                // exactly one more, keeping the number running near the limit.
                this.GetNextConfigBlock();
            }
        }

        /// <summary>
        /// Clears the in-use flag of a known device, or creates its table entry on first sight. The
        /// callers in the completion handler hold _deviceListLock; the seeding in Execute runs
        /// before any retrieval starts.
        /// </summary>
        private void MarkDeviceAsBeingAvailableForTransfer(DeviceTypeId device)
        {
            if (this._deviceStatusHashtable.ContainsKey(device))
            {
                this._deviceStatusHashtable[device].IsInUse = false;
            }
            else
            {
                Gui.Commands.Config.DeviceAcquireStatus deviceAcquireStatus =
                    new Gui.Commands.Config.DeviceAcquireStatus(
                        0,
                        device);
                
                _deviceStatusHashtable.Add(device, deviceAcquireStatus);
            }
        }

        /// <summary>
        /// Throws KeyNotFoundException for a device with no table entry; callers hold
        /// _deviceListLock.
        /// </summary>
        private void MarkDeviceAsBeingInUse(DeviceTypeId device)
        {
            _deviceStatusHashtable[device].IsInUse = true;
        }

        /// <summary>
        /// Same lookup rule as MarkDeviceAsBeingInUse; callers also free the device right after
        /// this.
        /// </summary>
        private void IncrementErrorCountForDevice(DeviceTypeId device)
        {
            _deviceStatusHashtable[device].ErrorCount++;
        }

        /// <summary>
        /// Here is where we determine the best way to transfer the defined Universe Configuration.
        /// </summary>
        private void StartExtractionForMS1BasedSystems()
        {
            //
            // Now build up the allowed MS1 devices to transfer to for each world.
            // We build this list first so that it can be updated into the Extraction instance
            // before the extraction starts happening for real.
            //
            foreach (WorldConfigExtraction worldConfigExtraction in this.UniverseExtraction.WorldExtractions.Values)
            {
                // Each world's MS1 transfer list is reset before scheduling so that the extraction
                // selects MS1s from a fresh state.
                worldConfigExtraction.ResetMS1Transfers();
            }                       
            
            // Starts the first round; later rounds are started by
            // OnMS1ConfigBlockExtractionProgressChanged.
            this.ExtractConfigurationFromMS1s();
        }

        /// <summary>
        /// Scheduler for the MS1 path, re-entered after every finished transfer. It walks the
        /// worlds in dictionary order, starting transfers until the concurrency cap is reached, so
        /// earlier worlds fill the slots first. Universe-wide 100 is reported only when no
        /// transfers are active and every world is marked complete.
        /// </summary>
        private void ExtractConfigurationFromMS1s()
        {
            bool worldExtractionsAreCompleted = true;

            lock (UniverseExtraction.ConfigLock)
            {
                //
                // We only allow the maximum number of MS1s to be extracting at once.
                // So build up a list of posibilities and keep going until we are at that limit.
                //
                foreach (WorldConfigExtraction worldConfigExtraction in this.UniverseExtraction.WorldExtractions.Values)
                {
                    // Returning at the cap skips the completion report, which is fine because a
                    // running transfer will call this method again when it ends.
                    if (ActiveMS1Transfers.Count >= MaximumNumberOfSimultaneousAcquisitions)
                    {
                        // Set before returning, though the value is not read after the early
                        // return.
                        worldExtractionsAreCompleted = false;
                        return;
                    }
                         
                    //
                    // We only care if we have not transferred everything for a specific World.
                    //
                    if (worldConfigExtraction.TransferFromWorldIsCompleted == false)
                    {
                        //
                        // OK, bring addition MS1 Transfer attempts until we are maxed out
                        // from all Worlds being extracted.  It goes in order, so the first
                        // world with blocks gets all of the MS1 transfer attempts first.
                        // Go through all worlds until we are done.
                        //
                        BeginAcquireForNextMS1InWorld(worldConfigExtraction);
                    }

                    // Read again after BeginAcquireForNextMS1InWorld, because that call may set
                    // the world complete.
                    if (worldConfigExtraction.TransferFromWorldIsCompleted == false)
                    {
                        worldExtractionsAreCompleted = false;
                    }                    
                }

                // This is the only place on the MS1 path that reports 100 for the universe;
                // ComputeOverallAcquirePercentageComplete stops at 99.
                if ((ActiveMS1Transfers.Count == 0) && (worldExtractionsAreCompleted == true))
                {
                    this.OnConfigAcquisitionProgressChanged(0, 100);
                    Console.WriteLine("Universe 100%");
                }
                else
                {
                    Console.WriteLine("Universe is not done: " + ActiveMS1Transfers.Count.ToString() + " noWorldConfigExtractionsRemaining = " + worldExtractionsAreCompleted.ToString());
                }
            }
        }

        /// <summary>
        /// True when any queued universe block is not yet extracted and lists this world. Extracted
        /// universe blocks stay in the queue on the MS1 path, hence the check against
        /// ExtractedUniverseBlocks.
        /// </summary>
        private bool WorldHasUniversalBlocksLeftToRetrieve(World world)
        {
            foreach (UniverseConfigBlockToAcquire universeBlock in UniverseExtraction.UniverseBlocksToRetrieve)
            {
                if (!UniverseExtraction.ExtractedUniverseBlocks.ContainsKey(universeBlock.GUID.ToString()))
                {
                    if (universeBlock.Worlds.Contains(world.Id))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// True when any queued world GUID is missing from the extracted collection.
        /// </summary>
        private bool WorldHasWorldBlocksLeftToRetrieve(WorldConfigExtraction worldConfigExtraction)
        {
            foreach (string guid in worldConfigExtraction.ConfigBlocksToRetrieve.Keys)
            {
                if (!worldConfigExtraction.ExtractedConfigBlocks.ContainsKey(guid))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Starts at most one MS1 transfer for the world per call. It holds the universe ConfigLock
        /// and then the world's ConfigLock, marks the world complete when nothing is left, builds
        /// the GUID list, picks the next MS1 and starts a batched retrieval from it.
        /// </summary>
        private void BeginAcquireForNextMS1InWorld(WorldConfigExtraction worldConfigExtraction)
        {
            lock (UniverseExtraction.ConfigLock)
            {
                // Checked again under the lock, since a completion handler may have filled the
                // last slot in the meantime.
                if (ActiveMS1Transfers.Count >= MaximumNumberOfSimultaneousAcquisitions)
                    return;

                lock (worldConfigExtraction.ConfigLock)
                {
                    // Nothing is left for this world, so it is marked complete, reported at 100,
                    // and no transfer starts.
                    if (!WorldHasUniversalBlocksLeftToRetrieve(worldConfigExtraction.World) && !WorldHasWorldBlocksLeftToRetrieve(worldConfigExtraction))
                    {
                        Console.WriteLine("World: " + worldConfigExtraction.World.Id + " has no universal blocks left and no World blocks to retrieve");
                        worldConfigExtraction.TransferFromWorldIsCompleted = true;
                        OnConfigAcquisitionProgressChanged(worldConfigExtraction.World.Id, 100);
                        return;
                    }

                    // Every returned GUID is marked BeingAcquired, so a second transfer in the
                    // same or another world does not request it again.
                    List<string> guidsToTransfer = GenerateListofGUIDFilenames(worldConfigExtraction.World.Id,
                        UniverseExtraction.UniverseBlocksToRetrieve,
                        worldConfigExtraction.ConfigBlocksToRetrieve);

                    //Check to make sure we still have blocks left to transfer
                    if (guidsToTransfer.Count > 0)
                    {
                        // Returns null when the world has no MS1 left to try.
                        MS1Transfer nextMS1 = worldConfigExtraction.GetNextMS1ToTransferWith();

                        if (nextMS1 != null)
                        {
                            //Now, the GetNextMS1ToTransferWith() might possibly skip a few that have errored out,
                            //but still payed attention to the error count.  This way we are always still only doing
                            //the configured number of MS1 Transfers.
                            ActiveMS1Transfers.Add(nextMS1);


                            // Logs which MS1 is being tried and in which world.
                            Console.WriteLine("Trying: " + nextMS1.MS1.GetDeviceTypeId().ToString() + " in World: " + worldConfigExtraction.World.Id.ToString());
                            //Create the Network action
                            bool useSsl = DeviceService.SupportsSsl(worldConfigExtraction.World.Id, nextMS1.MS1.GetDeviceTypeId());

                            string username;
                            string password;
                            int port;

                            // Username, password and port are chosen according to whether the MS1
                            // supports SSL.
                            FTPConnection.GetCredentials(useSsl, out username, out password, out port);

                            // One action requests the whole GUID list from the MS1's control
                            // address.
                            nextMS1.NetworkAction = new ConfigServerRetrieveConfigurationAction(
                                worldConfigExtraction.World.Id,
                                nextMS1.MS1.GetDeviceTypeId(),
                                nextMS1.MS1.ControlIPAddress,
                                port,
                                username,
                                password,
                                useSsl,
                                guidsToTransfer);

                            // The MS1 is marked as transferring while the action runs.
                            nextMS1.State = MS1Transfer.TransferState.TransferringConfigBlocks;

                            // Subscribed before the action starts, so the completion report always
                            // reaches the handler.
                            nextMS1.NetworkAction.ProgressChanged += new ProgressChangedHandler(OnMS1ConfigBlockExtractionProgressChanged);
                            //Begin it...                    
                            nextMS1.NetworkAction.ExecuteAsync();
                        }
                        else
                        {
                            // With no MS1 left to try, the world is marked complete so the
                            // scheduler stops returning to it.
                            worldConfigExtraction.TransferFromWorldIsCompleted = true;
                            Console.WriteLine("No one left to try in World: " + worldConfigExtraction.World.Id);

                            //
                            // It is possible that there were no MS1 transfers at all, because
                            // the MS1s have been marked as unresponsive and we cannot try to
                            // transfer to it anymore.  In this instance, we need to notify
                            // the user that this could be a problem.
                            //

                            //
                            // If there are still blocks left to transfer, this World cannot continue
                            // on because the MS1s that had all of the blocks are now unavailable.
                            // We notify the user that this is not a full transfer 
                            //
                            if (worldConfigExtraction.ConfigBlocksToRetrieve.Count > 0)
                            {
                                // Reported as an error under the world's id, followed by 100 so
                                // the world's progress ends.
                                OnConfigAquisitionNewStatusString(worldConfigExtraction.World.Id,
                                    Resources.IdFailedToRetrieveConfigBlocksForWorld + " " + worldConfigExtraction.World.Id,
                                    true);

                                OnConfigAcquisitionProgressChanged(worldConfigExtraction.World.Id, 100);
                            }
                        }
                    }
                    else
                    {
                        // All remaining blocks are already in flight with other transfers. The
                        // world is not marked complete, so a later scheduling pass tries again.
                        Console.WriteLine("No blocks available from World: " + worldConfigExtraction.World.Id);                        
                    }
                }
            }
        }

        /// <summary>
        /// This routine builds the list of GUIDs that still need transferring and marks them as being acquired.
        /// It first adds the World GUIDs, then the Universe GUIDs that are available in the given World.
        /// </summary>
        private List<string> GenerateListofGUIDFilenames(
            byte world,
            List<UniverseConfigBlockToAcquire> universeBlocks,
            Dictionary<string, WorldConfigBlockToAcquire> worldBlocksToAcquire)
        {
            // World GUIDs are added first, then universe GUIDs, in that order.
            List<string> blocksToGetWithUniverseBlockFirst = new List<string>();
            
            // World blocks are marked without taking a lock here; BeginAcquireForNextMS1InWorld
            // calls this while holding the world's ConfigLock.
            foreach (string guid in worldBlocksToAcquire.Keys)
            {
                WorldConfigBlockToAcquire worldBlockToAcquire = worldBlocksToAcquire[guid];
                if (!worldBlockToAcquire.BeingAcquired)
                {
                    worldBlockToAcquire.BeingAcquired = true;
                    blocksToGetWithUniverseBlockFirst.Add(guid);
                }
            }

            lock (UniverseExtraction.ConfigLock)
            {
                foreach (UniverseConfigBlockToAcquire blocksToAcquire in universeBlocks)
                {
                    // A universe block is included only if it is not already in flight and this
                    // world holds it, so it is requested from the first world whose transfer
                    // reaches it.
                    if (!blocksToAcquire.BeingAcquired &&
                        blocksToAcquire.Worlds.Contains(world))
                    {
                        Console.WriteLine("Getting: " + blocksToAcquire.GUID.ToString() + " from World: " + world.ToString());
                        blocksToAcquire.BeingAcquired = true;
                        blocksToGetWithUniverseBlockFirst.Add(blocksToAcquire.GUID.ToString());
                    }
                }
            }

            return blocksToGetWithUniverseBlockFirst;
        }

        /// <summary>
        /// Completion handler for a batched MS1 transfer. On success every received block is filed
        /// by scope and the MS1 is marked complete. On failure the MS1 is marked failed and each
        /// requested GUID is released for other MS1s. Either way progress is reported, the transfer
        /// leaves the active list and the scheduler runs again.
        /// </summary>
        private void OnMS1ConfigBlockExtractionProgressChanged(object sender, NetworkActionStatus status, int percentComplete, string text)
        {
            ConfigServerRetrieveConfigurationAction action = (ConfigServerRetrieveConfigurationAction)sender;            

            if (NetworkAction.IsActionFinished(status))
            {
                // Returns null for a world that is not in WorldExtractions.
                WorldConfigExtraction worldExtraction = GetWorldConfigExtractionForWorld(action.World);
                MS1Transfer worldMS1Transfer = worldExtraction.GetMS1Transfer(action.MS1);

                if (NetworkAction.WasActionSuccessful(status))
                {
                    //Get all of the blocks we have and see if any of them are missed.
                    foreach (ConfigBlockBase block in action.RetreivedConfigBlocks.Values)
                    {
                        // Scope is decided from each received block's GUID.
                        if (ConfigDefinition.IsUniverseScopedConfigBlock(block.GUID))
                        {
                            lock (UniverseExtraction.ConfigLock)
                            {
                                //
                                // If we have an Audio File Configuration Block, we need to be able
                                // to de-encapsulate it into the raw audio file it represents.  So put
                                // it into the list here for now and we will write to disk and un-encapsulate later.
                                //
                                if (block.GUID.BlockId.BlockType == ConfigBlockTypes.BLOCK_AUDIOFILE)
                                {
                                    // The as cast yields null if the block is not a
                                    // ConfigBlockAudioFile.
                                    this.UniverseExtraction.AudioFileConfigBlocks.Add(block as ConfigBlockAudioFile);
                                }

                                // Dictionary.Add throws ArgumentException if this GUID was already
                                // extracted.
                                UniverseExtraction.ExtractedUniverseBlocks.Add(block.GUID.ToString(), block);
                            }
                        }
                        else
                        {
                            lock (worldExtraction.ConfigLock)
                            {
                                // Taken under the world's own ConfigLock; the same Add rule
                                // applies for a repeated GUID.
                                worldExtraction.ExtractedConfigBlocks.Add(block.GUID.ToString(), block);
                            }
                        }
                    }

                    // Logs the MS1 whose transfer succeeded.
                    Console.WriteLine("MS1 " + action.MS1.ToString() + " was successful");

                    //This MS1 has completed transferring, and transferred the least count possible
                    //to the working model...  So it is either idle, or has no more of the stuff we need
                    worldExtraction.MarkMS1TransferComplete(action.MS1);

                    // Universe-wide progress stays at or below 99 here.
                    this.OnConfigAcquisitionProgressChanged(0, ComputeOverallAcquirePercentageComplete());
                }
                else
                {
                    //
                    // Put the configuration blocks back into the list so that other MS1s can 
                    // try to retrieve these configuration guids
                    //
                    worldExtraction.MarkMS1TransferFailed(action.MS1);
                    // The failure is reported under the world the transfer ran in.
                    OnConfigAquisitionNewStatusString(action.World, Resources.IdFailedToRetrieveConfigBlocksFrom + " " + action.MS1.ToString(), true);

                    this.OnConfigAcquisitionProgressChanged(0, ComputeOverallAcquirePercentageComplete());

                    Console.WriteLine("MS1 " + action.MS1.ToString() + " failed");

                    // Each requested GUID is looked up first among queued universe blocks, then
                    // among the world's blocks, and its BeingAcquired flag is cleared so a later
                    // transfer can request it.
                    foreach (string guid in action.ConfigBlocks)
                    {
                        bool foundGUID = false;

                        lock (UniverseExtraction.ConfigLock)
                        {                            
                            foreach (UniverseConfigBlockToAcquire configBlock in UniverseExtraction.UniverseBlocksToRetrieve)
                            {
                                if (guid == configBlock.GUID.ToString())
                                {
                                    configBlock.BeingAcquired = false;
                                    foundGUID = true;
                                    break;
                                }
                            }
                        }

                        // Only GUIDs not matched as universe blocks are looked up in the world's
                        // queue.
                        if (!foundGUID)
                        {
                            lock (worldExtraction.ConfigLock)
                            {
                                if (worldExtraction.ConfigBlocksToRetrieve.ContainsKey(guid))
                                    worldExtraction.ConfigBlocksToRetrieve[guid].BeingAcquired = false;
                            }
                        }
                    }
                }

                // World progress is scaled to 99 and divided by the world's queued blocks, which
                // stay queued once extracted; a world with no world blocks reports 99.
                OnConfigAcquisitionProgressChanged(worldExtraction.World.Id, worldExtraction.ConfigBlocksToRetrieve.Count == 0 ? 99 : (int)(99f * (worldExtraction.ExtractedConfigBlocks.Count + worldExtraction.ConfigBlocksUnableToBeRetrieved.Count)
                    / worldExtraction.ConfigBlocksToRetrieve.Count));

                //Modify the sets of threads that are going.
                lock (UniverseExtraction.ConfigLock)
                {
                    // The transfer is removed to free its slot before the scheduler runs. The C#
                    // lock is re-entrant on the same thread, so ExtractConfigurationFromMS1s can
                    // take ConfigLock again inside this block.
                    ActiveMS1Transfers.Remove(worldMS1Transfer);
                    ExtractConfigurationFromMS1s();
                }
            }
        }

        /// <summary>
        /// This routine adds up all of the to-extract and extracted
        /// blocks in the universe, and returns the percentage complete
        /// BUT only returns until 99... 100 is only brought up on automatic from ExtractConfigurationFromMS1s()-->OnConfigAcquisitionProgressChanged(0, 100)
        /// </summary>
        private int ComputeOverallAcquirePercentageComplete()
        {
            // Blocks stay queued on the MS1 path, so the ratio climbs as extraction proceeds. E.g.
            // 4 world blocks and 2 universe blocks extracted out of 10 and 2 queued gives 99*6/12
            // = 49.
            int extractedCounter = 0;
            int toRetrieveCounter = 0;
            
            foreach (WorldConfigExtraction worldExtraction in UniverseExtraction.WorldExtractions.Values)
            {
                extractedCounter += worldExtraction.ExtractedConfigBlocks.Values.Count;
                toRetrieveCounter += worldExtraction.ConfigBlocksToRetrieve.Count;
            }

            extractedCounter += UniverseExtraction.ExtractedUniverseBlocks.Count;
            toRetrieveCounter += UniverseExtraction.UniverseBlocksToRetrieve.Count;

            Console.WriteLine("Retrieved " + extractedCounter.ToString() + " / " + toRetrieveCounter.ToString() + " from Universe");
            // Float arithmetic, truncated by the int cast; 6 of 12 gives 49.5, which becomes 49.
            return (int)(99f * extractedCounter / toRetrieveCounter);
        }
        

        /// <summary>
        /// Returns null when the world id has no extraction.
        /// </summary>
        private WorldConfigExtraction GetWorldConfigExtractionForWorld(byte world)
        {
            if (UniverseExtraction.WorldExtractions.ContainsKey(world))
            {
                return UniverseExtraction.WorldExtractions[world];
            }
            return null;
        }

        #endregion

        #region Protected Events

        /// <summary>
        /// Raises the event only when it has subscribers; id 0 means the universe.
        /// </summary>
        public void OnConfigAcquisitionProgressChanged(byte world, int progress)
        {
            if (ConfigAcquisitionProgressChanged != null)
                ConfigAcquisitionProgressChanged(this, world, progress);
        }

        /// <summary>
        /// Raises the event only when it has subscribers; the error flag marks failure messages.
        /// </summary>
        public void OnConfigAquisitionNewStatusString(byte world, string message, bool error)
        {
            if (ConfigAquisitionNewStatusString != null)
                ConfigAquisitionNewStatusString(this, world, message, error);
        }

        #endregion
    }
}
