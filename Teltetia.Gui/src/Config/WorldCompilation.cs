/*
 * Holds the configuration blocks compiled for one World, sorted by kind. Single blocks are kept as
 * properties, blocks that repeat as lists, and the rest in dictionaries keyed by zone id (byte),
 * page code (ushort), DeviceTypeId, EmergencyMessage or ANCProgramSource. Every collection is
 * created empty on first read, while single-block properties stay null until assigned. Nothing
 * here ties the collections together, so the list and dictionary forms of the same data must be
 * filled consistently by whoever writes them. ConfigDefinition sorts block GUIDs into universe or
 * world scope by block type and also identifies the raw audio block types.
 */
using System.Collections.Generic;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Network.Config;

namespace Teltetia.Gui.Config
{
    public class WorldCompilation
    {
        private World _world;

        /// <summary>
        /// A flat list of the world's blocks. Nothing here links it to the typed properties below;
        /// a block stored in one of them is not added to this list automatically, and the reverse
        /// is also true.
        /// </summary>
        private List<ConfigBlockBase> _worldConfigBlocks;
        /// <summary>
        /// The list and the dictionary of zone info are separate collections, so adding to one does
        /// not add to the other. The dictionary allows one entry per byte zone id, so at most 256
        /// zones.
        /// </summary>
        private List<ConfigStructureZoneInfo> _zoneIdNameAndDefaultStateList;
        private Dictionary<byte, ConfigStructureZoneInfo> _zoneIdNameAndDefaultStateDictionary;
        /// <summary>
        /// Same pairing as the zone info fields above: a list and an id-keyed dictionary that must
        /// be kept in step by the code that fills them.
        /// </summary>
        private List<ConfigStructureEmergencyZoneDefinition> _emergencyZoneDefinitionList;
        private Dictionary<byte, ConfigStructureEmergencyZoneDefinition> _emergencyZoneDefinitionDictionary;
        private ConfigBlockMSGServerList _messageServersConfigBlock;
        private ConfigBlockWorldDeviceList _worldDeviceListBlock;
        private ConfigBlockEmergencyMaster _emergencyMasterConfigBlock;
        private ConfigBlockPageLimit _pageLimitConfigBlock;
        private ConfigBlockSystemMuteText _systemMuteTextConfigBlock;

        private List<ConfigBlockMS1> _ms1ConfigBlocks;
        private List<ConfigBlockControlHandle> _controlHandleConfigBlocks;
        private List<ConfigBlockAudiaBackgroundInput> _audiaBackgroundInputBlocks;

        private Dictionary<byte, ConfigBlockZoneDeviceList> _zoneDeviceListConfigBlocks;
        private Dictionary<byte, ConfigBlockBGMList> _zoneBGMListConfigBlocks;
        private Dictionary<ushort, ConfigBlockPageCode> _pageCodeConfigBlocks;
        private Dictionary<ushort, ConfigBlockPageCodeAudioFileList> _pageCodeWavefileListConfigBlocks;
        /// <summary>
        /// A page code maps to a list of world zone list blocks. The emergency version,
        /// _emergencyPageCodeWorldZoneListConfigBlocks, holds only one block per page code.
        /// </summary>
        private Dictionary<ushort, List<ConfigBlockPageCodeWorldZoneList>> _pageCodeWorldZoneListConfigBlocks;
        private Dictionary<byte, ConfigBlockEmergencyZoneDeviceList> _emergencyZoneDeviceListConfigBlocks;
        private Dictionary<EmergencyMessage, ConfigBlockEmergencyMessage> _emergencyMessageConfigBlocks;
        private Dictionary<ushort, ConfigBlockPageCode> _emergencyPageCodeBlocks;
        private Dictionary<ushort, ConfigBlockPageCodeWorldZoneList> _emergencyPageCodeWorldZoneListConfigBlocks;

        /// <summary>
        /// ANC program sources are grouped per DeviceTypeId. _ancBundleAssignments uses
        /// ANCProgramSource itself as the key, so that type's equality and hash code decide whether
        /// two sources share one bundle assignment.
        /// </summary>
        private Dictionary<DeviceTypeId, List<ANCProgramSource>> _ancSourceList;
        private Dictionary<ANCProgramSource, BundleAssignment> _ancBundleAssignments;
        private Dictionary<DeviceTypeId, List<ConfigBlockANCMonitoringDefinition>> _ancMonitoringDefinitions;

        /// <summary>
        /// Same shape as _ancMonitoringDefinitions but a separate dictionary, so the same
        /// DeviceTypeId can appear in both with different lists.
        /// </summary>
        private Dictionary<DeviceTypeId, List<ConfigBlockANCMonitoringDefinition>> _amplifierANCMonitoringDefinitions;

        /// <summary>
        /// A set per emergency zone id, so adding the same block instance twice for a zone keeps
        /// only one copy.
        /// </summary>
        private Dictionary<byte, HashSet<ConfigBlockEmergencyMessage>> _emergencyMessageBlocksAssociatedWithAnEmergencyZone;

        /// <summary>
        /// At most one VI6 block per DeviceTypeId. Dictionary.Add throws on a second block for the
        /// same device, while the indexer silently replaces it.
        /// </summary>
        Dictionary<Teltetia.Devices.DeviceTypeId, ConfigBlockVI6> _vi6Blocks;
        private ConfigBlockWorldFeatures _featuresConfigBlock;
        private Dictionary<DeviceTypeId, ConfigBlockEmergencySubsystemMACAddress> _emergencySubsystemMACAddressConfigBlocks;

        /// <summary>
        /// Sets only World; every collection stays unallocated until it is first read.
        /// </summary>
        public WorldCompilation(World world)
        {
            World = world;
        }

        /// <summary>
        /// The public setter lets the world be replaced after construction. The collected blocks
        /// are not cleared when that happens.
        /// </summary>
        public World World { get { return _world; } set { _world = value; } }

        #region Config blocks
        /// <summary>
        /// Created empty on first read, so a reader never sees null, and assigning null only makes
        /// the next read create a new empty list. Every list and dictionary property in this class
        /// follows this pattern.
        /// </summary>
        public List<ConfigBlockBase> WorldConfigBlocks
        {
            get 
            {
                if (_worldConfigBlocks == null)
                {
                    _worldConfigBlocks = new List<ConfigBlockBase>();
                }
                return _worldConfigBlocks;
            }
            set { _worldConfigBlocks = value; }
        }

        /// <summary>
        /// These single-block properties have no default, so they read as null until a caller
        /// assigns them.
        /// </summary>
        public ConfigBlockMSGServerList MessageServersConfigBlock { get { return _messageServersConfigBlock; } set { _messageServersConfigBlock = value; } }
        public ConfigBlockWorldDeviceList WorldDeviceListBlock { get { return _worldDeviceListBlock; } set { _worldDeviceListBlock = value; } }
        public ConfigBlockEmergencyMaster EmergencyMasterConfigBlock { get { return _emergencyMasterConfigBlock; } set { _emergencyMasterConfigBlock = value; } }
        public ConfigBlockPageLimit PageLimitConfigBlock { get { return _pageLimitConfigBlock; } set { _pageLimitConfigBlock = value; } }
        public ConfigBlockWorldFeatures FeaturesConfigBlock { get { return _featuresConfigBlock; } set { _featuresConfigBlock = value; } }
        public ConfigBlockSystemMuteText SystemMuteTextConfigBlock { get { return _systemMuteTextConfigBlock; } set { _systemMuteTextConfigBlock = value; } }
        
        public List<ConfigStructureZoneInfo> ListOfZoneIdNameAndDefaultStates 
        {
            get 
            {
                if (_zoneIdNameAndDefaultStateList == null)
                {
                    _zoneIdNameAndDefaultStateList = new List<ConfigStructureZoneInfo>();
                }
                return _zoneIdNameAndDefaultStateList;
            }
            set { _zoneIdNameAndDefaultStateList = value; }
        }

        /// <summary>
        /// Keyed by byte zone id. A second info for an existing id replaces the first when written
        /// with the indexer, and throws ArgumentException when written with Add.
        /// </summary>
        public Dictionary<byte, ConfigStructureZoneInfo> ZoneIdNameAndDefaultStateDictionary 
        { 
            get 
            {
                if (_zoneIdNameAndDefaultStateDictionary == null)
                {
                    _zoneIdNameAndDefaultStateDictionary = new Dictionary<byte, ConfigStructureZoneInfo>();
                }
                return _zoneIdNameAndDefaultStateDictionary;
            }
            set { _zoneIdNameAndDefaultStateDictionary = value; }
        }
        public List<ConfigStructureEmergencyZoneDefinition> ListOfEmergencyZoneDefinitions 
        {
            get 
            {
                if (_emergencyZoneDefinitionList == null)
                {
                    _emergencyZoneDefinitionList = new List<ConfigStructureEmergencyZoneDefinition>();
                }
                return _emergencyZoneDefinitionList;
            }
            set { _emergencyZoneDefinitionList = value; }
        }
        public Dictionary<byte, ConfigStructureEmergencyZoneDefinition> EmergencyZoneDefinitionDictionary
        {
            get
            {
                if (_emergencyZoneDefinitionDictionary == null)
                {
                    _emergencyZoneDefinitionDictionary = new Dictionary<byte, ConfigStructureEmergencyZoneDefinition>();
                }
                return _emergencyZoneDefinitionDictionary;
            }
            set { _emergencyZoneDefinitionDictionary = value; }
        }

        public Dictionary<byte, ConfigBlockZoneDeviceList> ZoneDeviceListConfigBlocks
        {
            get 
            {
                if (_zoneDeviceListConfigBlocks == null)
                {
                    _zoneDeviceListConfigBlocks = new Dictionary<byte, ConfigBlockZoneDeviceList>();
                }
                return _zoneDeviceListConfigBlocks;
            }
            set { _zoneDeviceListConfigBlocks = value; }
        }

        public Dictionary<byte, ConfigBlockBGMList> ZoneBGMListConfigBlocks
        {
            get 
            {
                if (_zoneBGMListConfigBlocks == null)
                {
                    _zoneBGMListConfigBlocks = new Dictionary<byte, ConfigBlockBGMList>();
                }
                return _zoneBGMListConfigBlocks;
            }
            set { _zoneBGMListConfigBlocks = value; }
        }

        public Dictionary<ushort, ConfigBlockPageCode> PageCodeConfigBlocks 
        {
            get 
            {
                if (_pageCodeConfigBlocks == null)
                {
                    _pageCodeConfigBlocks = new Dictionary<ushort, ConfigBlockPageCode>();
                }
                return _pageCodeConfigBlocks;
            }
            set { _pageCodeConfigBlocks = value; }
        }

        public Dictionary<ushort, ConfigBlockPageCodeAudioFileList> PageCodeAudioFileListConfigBlocks
        {
            get 
            {
                if (_pageCodeWavefileListConfigBlocks == null)
                {
                    _pageCodeWavefileListConfigBlocks = new Dictionary<ushort, ConfigBlockPageCodeAudioFileList>();
                }
                return _pageCodeWavefileListConfigBlocks;
            }
            set { _pageCodeWavefileListConfigBlocks = value; }
        }

        /// <summary>
        /// The getter creates only the outer dictionary. The list for a page code not yet present
        /// does not exist, so code adding a block must create it when the key is missing.
        /// </summary>
        public Dictionary<ushort, List<ConfigBlockPageCodeWorldZoneList>> PageCodeWorldZoneListConfigBlocks 
        {
            get 
            {
                if (_pageCodeWorldZoneListConfigBlocks == null)
                {
                    _pageCodeWorldZoneListConfigBlocks = new Dictionary<ushort, List<ConfigBlockPageCodeWorldZoneList>>();
                }
                return _pageCodeWorldZoneListConfigBlocks;
            }
            set { _pageCodeWorldZoneListConfigBlocks = value; }
        }

        /// <summary>
        /// Maps an emergency zone id to the set of emergency message blocks linked to it. The same
        /// block can sit in the sets of several zones.
        /// </summary>
        public Dictionary<byte, HashSet<ConfigBlockEmergencyMessage>> EmergencyMessageBlocksAssociatedWithAnEmergencyZone
        {
            get
            {
                if (_emergencyMessageBlocksAssociatedWithAnEmergencyZone == null)
                {
                    _emergencyMessageBlocksAssociatedWithAnEmergencyZone = new Dictionary<byte, HashSet<ConfigBlockEmergencyMessage>>();
                }
                return _emergencyMessageBlocksAssociatedWithAnEmergencyZone;
            }
            set { _emergencyMessageBlocksAssociatedWithAnEmergencyZone = value; }
        }

        public Dictionary<ushort, ConfigBlockPageCode> EmergencyPageCodeConfigBlocks
        {
            get
            {
                if (_emergencyPageCodeBlocks == null)
                {
                    _emergencyPageCodeBlocks = new Dictionary<ushort, ConfigBlockPageCode>();
                }
                return _emergencyPageCodeBlocks;
            }
            set { _emergencyPageCodeBlocks = value; }
        }

        /// <summary>
        /// Unlike PageCodeWorldZoneListConfigBlocks, each emergency page code maps to a single
        /// block, so storing another block for the same code replaces the first or throws,
        /// depending on whether the indexer or Add is used.
        /// </summary>
        public Dictionary<ushort, ConfigBlockPageCodeWorldZoneList> EmergencyPageCodeWorldZoneListConfigBlocks
        {
            get
            {
                if (_emergencyPageCodeWorldZoneListConfigBlocks == null)
                {
                    _emergencyPageCodeWorldZoneListConfigBlocks = new Dictionary<ushort, ConfigBlockPageCodeWorldZoneList>();
                }
                return _emergencyPageCodeWorldZoneListConfigBlocks;
            }
            set { _emergencyPageCodeWorldZoneListConfigBlocks = value; }
        }


        public List<ConfigBlockMS1> MS1ConfigBlocks 
        {
            get 
            {
                if (_ms1ConfigBlocks == null)
                {
                    _ms1ConfigBlocks = new List<ConfigBlockMS1>();
                }
                return _ms1ConfigBlocks;
            }
            set { _ms1ConfigBlocks = value; }
        }

        public List<ConfigBlockControlHandle> ControlHandleConfigBlocks 
        {
            get 
            {
                if (_controlHandleConfigBlocks == null)
                {
                    _controlHandleConfigBlocks = new List<ConfigBlockControlHandle>();
                }
                return _controlHandleConfigBlocks;
            }
            set { _controlHandleConfigBlocks = value; }
        }
        public Dictionary<byte, ConfigBlockEmergencyZoneDeviceList> EmergencyZoneDeviceListConfigBlocks
        {
            get 
            {
                if (_emergencyZoneDeviceListConfigBlocks == null)
                {
                    _emergencyZoneDeviceListConfigBlocks = new Dictionary<byte, ConfigBlockEmergencyZoneDeviceList>();
                }
                return _emergencyZoneDeviceListConfigBlocks;
            }
            set { _emergencyZoneDeviceListConfigBlocks = value; }
        }

        /// <summary>
        /// Keyed by the EmergencyMessage value, so each message has at most one block per world.
        /// </summary>
        public Dictionary<EmergencyMessage, ConfigBlockEmergencyMessage> EmergencyMessageConfigBlocks
        {
            get 
            {
                if (_emergencyMessageConfigBlocks == null)
                {
                    _emergencyMessageConfigBlocks = new Dictionary<EmergencyMessage, ConfigBlockEmergencyMessage>();
                }
                return _emergencyMessageConfigBlocks;
            }
            set { _emergencyMessageConfigBlocks = value; }
        }

        public Dictionary<DeviceTypeId, List<ConfigBlockANCMonitoringDefinition>> ANCMonitoringDefinitions
        {
            get
            {
                if (_ancMonitoringDefinitions == null)
                {
                    _ancMonitoringDefinitions = new Dictionary<DeviceTypeId, List<ConfigBlockANCMonitoringDefinition>>();
                }
                return _ancMonitoringDefinitions;
            }
            set { _ancMonitoringDefinitions = value; }
        }

        public Dictionary<DeviceTypeId, List<ANCProgramSource>> ANCProgramSourceList
        {
            get
            {
                if (_ancSourceList == null)
                {
                    _ancSourceList = new Dictionary<DeviceTypeId, List<ANCProgramSource>>();
                }
                return _ancSourceList;
            }
            set { _ancSourceList = value; }
        }

        /// <summary>
        /// Keyed by ANCProgramSource instances. Looking up a source that is equal but not the same
        /// object succeeds only if ANCProgramSource defines value equality.
        /// </summary>
        public Dictionary<ANCProgramSource, BundleAssignment> ANCBundleAssignments
        {
            get
            {
                if (_ancBundleAssignments == null)
                {
                    _ancBundleAssignments = new Dictionary<ANCProgramSource, BundleAssignment>();
                }
                return _ancBundleAssignments;
            }
            set { _ancBundleAssignments = value; }
        }

        public Dictionary<DeviceTypeId, List<ConfigBlockANCMonitoringDefinition>> AmplifierANCMonitoringDefinitions
        {
            get
            {
                if (_amplifierANCMonitoringDefinitions == null)
                {
                    _amplifierANCMonitoringDefinitions = new Dictionary<DeviceTypeId, List<ConfigBlockANCMonitoringDefinition>>();
                }
                return _amplifierANCMonitoringDefinitions;
            }
            set { _amplifierANCMonitoringDefinitions = value; }
        }

        public List<ConfigBlockAudiaBackgroundInput> AudiaBackgroundInputBlocks
        {
            get 
            {
                if (_audiaBackgroundInputBlocks == null)
                {
                    _audiaBackgroundInputBlocks = new List<ConfigBlockAudiaBackgroundInput>();
                }
                return _audiaBackgroundInputBlocks;
            }
            set { _audiaBackgroundInputBlocks = value; }
        }

        public Dictionary<DeviceTypeId, ConfigBlockVI6> VI6ConfigurationBlocks
        {
            get
            {
                if (_vi6Blocks == null)
                {
                    _vi6Blocks = new Dictionary<DeviceTypeId, ConfigBlockVI6>();
                }
                return _vi6Blocks;
            }
            set { _vi6Blocks = value; }
        }


        /// <summary>
        /// One MAC address block per DeviceTypeId; a second block for the same device has to
        /// replace the first.
        /// </summary>
        public Dictionary<DeviceTypeId, ConfigBlockEmergencySubsystemMACAddress> EmergencySubsystemMACAddressConfigBlocks
        {
            get
            {
                if (_emergencySubsystemMACAddressConfigBlocks == null)
                {
                    _emergencySubsystemMACAddressConfigBlocks = new Dictionary<DeviceTypeId, ConfigBlockEmergencySubsystemMACAddress>();
                }
                return _emergencySubsystemMACAddressConfigBlocks;
            }
            set { _emergencySubsystemMACAddressConfigBlocks = value; }
        } 
        #endregion Config blocks
    }

    /// <summary>
    /// Decides the scope of a config block from its block type alone; no other part of the GUID is
    /// read.
    /// </summary>
    public static class ConfigDefinition
    {
        /// <summary>
        /// The exact complement of IsUniverseScopedConfigBlock, so any block type not listed in
        /// that switch counts as world scoped.
        /// </summary>
        public static bool IsWorldScopedConfigBlock(ConfigBlockGUIDStructure guid)
        {
            return !IsUniverseScopedConfigBlock(guid);
        }

        /// <summary>
        /// Example: a GUID whose BlockId.BlockType is BLOCK_AUDIOFILE matches a case and returns
        /// true, so IsWorldScopedConfigBlock returns false for it. Any type outside the listed
        /// cases falls through to false.
        /// </summary>
        public static bool IsUniverseScopedConfigBlock(ConfigBlockGUIDStructure guid)
        {
            switch (guid.BlockId.BlockType)
            {
                case ConfigBlockTypes.BLOCK_AUDIOFILE:
                case ConfigBlockTypes.BLOCK_SYSTEM_PASSWORD:
                case ConfigBlockTypes.BLOCK_RAWAUDIO:
                case ConfigBlockTypes.BLOCK_RAWAUDIO_DEPRECATED15:
                case ConfigBlockTypes.BLOCK_TIMEOUT:
                case ConfigBlockTypes.BLOCK_GROUP_DEFN:
                case ConfigBlockTypes.BLOCK_REMOTEWORLD:
                // The emergency paging priority threshold is compiled as a universal block.
                case ConfigBlockTypes.BLOCK_EMERGENCY_PRIORITY_THRESHOLD:
                    return true;
            }
            // Reached by every type not listed above; a newly added block type is therefore
            // treated as world scoped until it is added as a case.
            return false;
        }

        /// <summary>
        /// True only for the two raw audio types. BLOCK_AUDIOFILE returns false here even though it
        /// is universe scoped. Both raw types are also universe scoped, so a raw audio block passes
        /// both checks.
        /// </summary>
        public static bool IsARawAudioFileConfigBlock(ConfigBlockTypes configBlockType)
        {
            if (configBlockType == ConfigBlockTypes.BLOCK_RAWAUDIO || configBlockType == ConfigBlockTypes.BLOCK_RAWAUDIO_DEPRECATED15)
            {
                return true;
            }
            return false;
        }
    }
}
