/*
 * Downloads a list of config blocks from one device, one after another, by starting a
 * ConfigBlockRetrievalAction for each GUID in list order. The state machine thread starts each
 * child and then waits on WaitHandle. OnConfigBlockRetrievalProgressChanged signals it when that
 * child finishes and adds any block the child got to ConfigBlocks. When the list is done, any
 * shortfall in retrieved blocks marks the action Failed. AbortAction wakes the waiting thread,
 * which aborts the current child and ends the loop.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Teltetia.Devices;
using Teltetia.Network.Config;
using Teltetia.Network.Services;

namespace Teltetia.Network.NetworkActions
{
    /// <summary>
    /// Requests a chain of blocks specifed in a list to download
    /// </summary>
    public class ConfigBlockRetrieveAllBlocksAction : NetworkAction, IConfigAction
    {
        private enum ConfigBlockRetrieveAllBlocksState
        {
            WaitingToExecute,
            WaitingForBlocksToDownload,
            Abort,
            Done
        }

        private DeviceTypeId _device;
        ConfigBlockRetrieveAllBlocksState _configBlockRetrieveAllBlocksState;
        ConfigBlockRetrievalAction _currentRetrievalAction;
        
        List<ConfigBlockBase> _configBlockList;
        List<ConfigBlockGUIDStructure> _guidList;

        /// <summary>
        /// Index into BlockGUIDList of the block being fetched; it moves on even when a child fails
        /// or is aborted.
        /// </summary>
        int _blockCounter;

        public ConfigBlockRetrieveAllBlocksAction(byte world, ConfigBlockRoot rootConfigBlock)
            : this(world, rootConfigBlock.GUIDs, new DeviceTypeId(rootConfigBlock.Device.DeviceType, rootConfigBlock.Device.Id))
        {
        }

        public ConfigBlockRetrieveAllBlocksAction(byte world, List<ConfigBlockGUIDStructure> configBlocks, DeviceTypeId device)
        {
            if (configBlocks == null) throw new ArgumentNullException("configBlocks");
            if (configBlocks.Count == 0) throw new ArgumentException("Cannot retrieve an empty guid list...");

            // A device equal to the default DeviceTypeId is rejected, as is a null or empty GUID
            // list.
            if (device == new DeviceTypeId()) throw new ArgumentException("Cannot be a blank device...");

            _device = device;

            World = world;
            _configBlockList = new List<ConfigBlockBase>(configBlocks.Count);
            // The caller's list is stored by reference, and BlockGUIDList returns that same list.
            _guidList = configBlocks;

        }

        public DeviceTypeId Device { get { return _device; } }
        public List<ConfigBlockGUIDStructure> BlockGUIDList { get { return _guidList; } }
        public List<ConfigBlockBase> ConfigBlocks { get { return _configBlockList; } }

        protected override void RunNetworkActionStateMachine()
        {
            // Main state machine
            while ((_configBlockRetrieveAllBlocksState != ConfigBlockRetrieveAllBlocksState.Done))
            {
                switch (_configBlockRetrieveAllBlocksState)
                {
                    // Registering with ConfigServerService happens once, before any child action
                    // is started.
                    case ConfigBlockRetrieveAllBlocksState.WaitingToExecute:
                        ConfigServerService.RegisterConfigAction(this);
                        ChangeConfigBlockRetrieveAllBlocksState(ConfigBlockRetrieveAllBlocksState.WaitingForBlocksToDownload);
                        break;
                    case ConfigBlockRetrieveAllBlocksState.WaitingForBlocksToDownload:
                        // Create a new action to retrieve the next block in the chain
                        _currentRetrievalAction = new ConfigBlockRetrievalAction(World, Device, BlockGUIDList[_blockCounter]);
                        // The handler is attached before ExecuteAsync, so a child that finishes at
                        // once still reaches the callback.
                        _currentRetrievalAction.ProgressChanged += new ProgressChangedHandler(OnConfigBlockRetrievalProgressChanged);
                        _currentRetrievalAction.ExecuteAsync();
                        NetworkServiceConsole.LogToConsole(this, "Requesting guid " + (_blockCounter + 1) + "/" + BlockGUIDList.Count + " : " + BlockGUIDList[_blockCounter].ToString());

                        // This has no timeout, so it waits until the child reports that it
                        // finished or AbortAction sets the handle. The child's own retry limit
                        // ends a device that stays silent.
                        WaitHandle.WaitOne();
                        // After an abort, the child is aborted and the counter still moves on.
                        // Because AbortAction already set Finished, the IsFinished check below
                        // ends the loop after this pass.
                        if (_configBlockRetrieveAllBlocksState == ConfigBlockRetrieveAllBlocksState.Abort)
                        {
                            NetworkServiceConsole.LogToConsole(this, "Aborted the action...");
                            _currentRetrievalAction.AbortAction();
                            SetStatusBit(NetworkActionStatus.Failed);
                        }

                        _blockCounter++;
                        if (_blockCounter >= BlockGUIDList.Count)
                        {
                            PercentageComplete = 100;
                            ChangeConfigBlockRetrieveAllBlocksState(ConfigBlockRetrieveAllBlocksState.Done);
                            // Blocks that came back null are not added, so a count below the GUID
                            // list marks the action Failed, although it still finishes.
                            if (ConfigBlocks.Count != BlockGUIDList.Count)
                            {
                                NetworkServiceConsole.LogToConsole(this, "Retrieved " + ConfigBlocks.Count + "/" + BlockGUIDList.Count);
                                SetStatusBit(NetworkActionStatus.Failed);
                            }
                            SetStatusBit(NetworkActionStatus.Finished);
                        }
                        else
                        {
                            // Progress is based on how many blocks have been done; for example,
                            // after 3 of 8 it is (int)37.5, which is 37.
                            PercentageComplete = (int)(100.0f * _blockCounter / BlockGUIDList.Count);
                        }
                        break;
                    case ConfigBlockRetrieveAllBlocksState.Abort:
                        ChangeConfigBlockRetrieveAllBlocksState(ConfigBlockRetrieveAllBlocksState.Done);
                        break;
                }

                if (IsFinished)
                {
                    // tidy up
                    ConfigServerService.UnregisterConfigAction(this);
                    return;
                }
            }
        }

        void OnConfigBlockRetrievalProgressChanged(object sender, NetworkActionStatus status, int percentComplete, string text)
        {
            lock (actionLock)
            {
                // Progress events from any earlier child, or reports that are not yet final, are
                // ignored; only the current child's finish counts.
                if (sender == _currentRetrievalAction && IsActionFinished(status))
                {
                    if (_currentRetrievalAction.ConfigBlock != null)
                    {
                        _configBlockList.Add(_currentRetrievalAction.ConfigBlock);
                    }
                    else
                    {
                        // We need to discard this action... It should also mean that the UI will have to react to this too no doubt...
                        NetworkServiceConsole.LogToConsole(this, "Got a null config block back from a Retrieve Action during RetrieveAllBlocks...!!!");
                        NetworkServiceConsole.LogToConsole(this, "GUID with no config block was: " + _currentRetrievalAction.ConfigBlockGUID.ToString());
                    }
                    // Clearing the reference keeps later events from this child from matching the
                    // check above.
                    _currentRetrievalAction = null;

                    WaitHandle.Set();
                }
            }
        }


        void ChangeConfigBlockRetrieveAllBlocksState(ConfigBlockRetrieveAllBlocksState newState)
        {
            _configBlockRetrieveAllBlocksState = newState;
        }

        public void AbortAction()
        {
            // Unlike the single-block action, this runs even if the action has already finished.
            ChangeConfigBlockRetrieveAllBlocksState(ConfigBlockRetrieveAllBlocksState.Abort);
            SetStatusBit(NetworkActionStatus.Failed);
            SetStatusBit(NetworkActionStatus.Finished);
            WaitHandle.Set();
        }
    }
}
