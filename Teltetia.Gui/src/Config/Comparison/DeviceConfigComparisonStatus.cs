using Teltetia.Devices;
using Teltetia.Gui.Config.Extraction;
using Teltetia.Network.Config;
using System.Collections.Generic;

namespace Teltetia.Gui.Config.Comparison
{
    /// <summary>
    /// Comparison status for a device.
    /// </summary>
    public class DeviceConfigComparisonStatus
    {
        /// <summary>
        /// The status
        /// </summary>
        private ConfigComparisonStatus _status;
        /// <summary>
        /// The action
        /// </summary>
        private ConfigImportActionTypes _action;
        /// <summary>
        /// The root block
        /// </summary>
        private ConfigBlockRoot _rootBlock;
        /// <summary>
        /// The device
        /// </summary>
        private DeviceTypeId _device;
        /// <summary>
        /// The world identifier
        /// </summary>
        private byte _world;
        /// <summary>
        /// The network configuration blocks
        /// </summary>
        private List<ConfigBlockGUIDStructure> _networkConfigBlocks;
        /// <summary>
        /// The gui configuration blocks
        /// </summary>
        private List<ConfigBlockGUIDStructure> _guiConfigBlocks;
        /// <summary>
        /// The common configuration blocks
        /// </summary>
        private List<ConfigBlockGUIDStructure> _commonConfigBlocks;

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceConfigComparisonStatus" /> class.
        /// </summary>
        /// <param name="world">The world.</param>
        /// <param name="rootBlock">The root block.</param>
        public DeviceConfigComparisonStatus(byte world, ConfigBlockRoot rootBlock)
        {
            // rootBlock and its Device must be non-null. Status and ImportAction are left at their
            // enum default, value 0, in this constructor.
            _world = world;
            _rootBlock = rootBlock;
            _device = rootBlock.Device.DeviceTypeId;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceConfigComparisonStatus" /> class.
        /// </summary>
        /// <param name="world">The world.</param>
        /// <param name="device">The device.</param>
        public DeviceConfigComparisonStatus(byte world, DeviceTypeId device)
        {
            // No root block is given, so RootBlock stays null. Callers must use Device and World
            // instead.
            _world = world;
            _device = device;
            // A device without a local root block starts as UnconfiguredNetwork with no import
            // action.
            this.Status = ConfigComparisonStatus.UnconfiguredNetwork;
            this.ImportAction = ConfigImportActionTypes.NoAction;
        }

        /// <summary>
        /// Gets or sets the world.
        /// </summary>
        /// <value>The world.</value>
        public byte World
        {
            get { return _world; }
            set { _world = value; }
        }

        /// <summary>
        /// Gets or sets the comparison status between the local and remote configurations.
        /// </summary>
        /// <value>The status.</value>
        public ConfigComparisonStatus Status
        {
            get { return _status; }
            set { _status = value; }
        }

        /// <summary>
        /// Gets or sets the action for the local config block indicated by this comparison.
        /// </summary>
        /// <value>The action.</value>
        public ConfigImportActionTypes ImportAction
        {
            get { return _action; }
            set { _action = value; }
        }

        /// <summary>
        /// Gets the local root configuration block.
        /// </summary>
        /// <value>The root block.</value>
        public ConfigBlockRoot RootBlock
        {
            get { return _rootBlock; }
        }

        /// <summary>
        /// Gets the device this comparison is for.
        /// </summary>
        /// <value>The device.</value>
        public DeviceTypeId Device
        {
            get { return _device; }
        }

        /// <summary>
        /// Gets or sets the network configuration blocks.
        /// </summary>
        /// <value>The network configuration blocks.</value>
        public List<ConfigBlockGUIDStructure> NetworkConfigBlocks
        {
            get
            {
                // The block lists are created lazily so each one is empty rather than null until
                // it is filled or replaced.
                if (_networkConfigBlocks == null)
                {
                    _networkConfigBlocks = new List<ConfigBlockGUIDStructure>();
                }
                return _networkConfigBlocks;
            }
            set { _networkConfigBlocks = value; }
        }

        /// <summary>
        /// Gets or sets the common configuration blocks.
        /// </summary>
        /// <value>The common configuration blocks.</value>
        public List<ConfigBlockGUIDStructure> CommonConfigBlocks
        {
            get
            {
                if (_commonConfigBlocks == null)
                {
                    _commonConfigBlocks = new List<ConfigBlockGUIDStructure>();
                }
                return _commonConfigBlocks;
            }
            set { _commonConfigBlocks = value; }
        }

        /// <summary>
        /// Gets or sets the gui configuration blocks.
        /// </summary>
        /// <value>The gui configuration blocks.</value>
        public List<ConfigBlockGUIDStructure> GUIConfigBlocks
        {
            get
            {
                if (_guiConfigBlocks == null)
                {
                    _guiConfigBlocks = new List<ConfigBlockGUIDStructure>();
                }
                return _guiConfigBlocks;
            }
            set { _guiConfigBlocks = value; }
        }
    }
}
