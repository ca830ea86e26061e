/*
 * Rebuilds a World's model from extracted device configuration blocks and supplies the
 * lookup-or-create helpers that import relies on. A root block lists its child blocks by GUID, and
 * GetConfigBlock resolves each GUID through the extraction's block dictionary. The Process methods
 * copy zone, background-music and control-handle data into the World, commit entities with
 * UpdateCoreCommand and call MarkAsProcessed, so later CheckIfProcessed tests skip those blocks.
 * Zone definitions are read before background-music lists, which attach input channels to zones.
 * The CreatingIfNecessary and GetWorld helpers search the model first and create a placeholder
 * only on a miss (for devices, only when createIfNotFound is true).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Teltetia.AudioFiles;
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Commands;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Network;
using Teltetia.Gui.Controls;
using Teltetia.Network.Config;
using Teltetia.Resource;

namespace Teltetia.Gui.Config
{
   public partial class ConfigImporter
   {
      #region --- Core Methods ---

      /// <summary>
      /// Makes three passes over the root block's GUID list in a fixed order. The first applies
      /// zone definitions in any of three formats. The second ensures zones named by page-code
      /// lists exist. The third attaches background-music input channels to zones.
      /// </summary>
      private void ProcessZonesInRootConfigBlock( WorldConfigExtraction worldConfigExtraction, ConfigBlockRoot rootBlock )
      {
         World importedWorldInstance = worldConfigExtraction.World;

         // Get zone list.
         foreach ( ConfigBlockGUIDStructure guid in rootBlock.GUIDs )
         {
            // A block already marked processed is skipped, so a zone list reached by GUID more
            // than once is applied only once.
            if ( !CheckIfProcessed( guid ) )
            {
               if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_ZONEDEF_LIST)
               {
                  // GetConfigBlock returns null when the GUID has no extracted block, and the as
                  // cast yields null on a type mismatch. Either way the GUID is skipped without
                  // error.
                  ConfigBlockZoneDefinitionList blockZoneDefinitionList = GetConfigBlock( worldConfigExtraction, guid ) as ConfigBlockZoneDefinitionList;
                  if ( blockZoneDefinitionList != null )
                  {
                     foreach ( ConfigStructureZoneInfo zoneInfo in blockZoneDefinitionList.Zones )
                     {
                        // An existing zone is updated in place, and an unknown id gets a
                        // placeholder first. Every field from the block overwrites the model
                        // before UpdateCoreCommand commits the zone.
                        Zone zone = GetZoneReferenceCreatingIfNecessary( importedWorldInstance, zoneInfo.Id );
                        zone.Name = zoneInfo.Name;
                        zone.Description = zoneInfo.Description;
                        zone.LocalInput = zoneInfo.LocalInput;
                        zone.LocalInputName = zoneInfo.LocalInputName;
                        zone.PageInhibitPriorityThreshold = zoneInfo.PageInhibitPriorityThreshold;
                        UpdateCoreCommand.Execute( zone, true );
                     }
                     // Marking happens only after every zone in the list has been applied, so a
                     // block that failed to resolve stays unmarked.
                     MarkAsProcessed( blockZoneDefinitionList );
                  }
               }
               else if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_ZONEDEF_LIST_DEPRECATED15)
               {
                  // The V15 format still carries the local input settings, which are copied as
                  // they are.
                  ConfigBlockZoneDefinitionListLegacy15 blockZoneDefinitionList = GetConfigBlock( worldConfigExtraction, guid ) as ConfigBlockZoneDefinitionListLegacy15;
                  if ( blockZoneDefinitionList != null )
                  {
                     foreach ( ConfigStructureZoneInfoLegacyV15 zoneInfo in blockZoneDefinitionList.Zones )
                     {
                        Zone zone = GetZoneReferenceCreatingIfNecessary( importedWorldInstance, zoneInfo.Id );
                        zone.Name = zoneInfo.Name;
                        zone.Description = zoneInfo.Description;
                        zone.LocalInput = zoneInfo.LocalInput;
                        zone.LocalInputName = zoneInfo.LocalInputName;
                        // Explicitly set the priority threshold for legacy zone when read off the wire.
                        zone.PageInhibitPriorityThreshold = LegacyPageInhibitPriorityThreshold;
                        UpdateCoreCommand.Execute( zone, true );
                     }
                     MarkAsProcessed( blockZoneDefinitionList );
                  }
               }
               else if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_ZONEDEF_LIST_DEPRECATED)
               {
                  // The oldest format holds only id, name and description. Local input is cleared
                  // and the legacy threshold applied, overwriting any earlier values on an
                  // existing zone.
                  ConfigBlockLegacyZoneDefinitionList blockZoneDefinitionList = GetConfigBlock( worldConfigExtraction, guid ) as ConfigBlockLegacyZoneDefinitionList;
                  if ( blockZoneDefinitionList != null )
                  {
                     foreach ( ConfigStructureLegacyZoneInfo zoneInfo in blockZoneDefinitionList.Zones )
                     {
                        Zone zone = GetZoneReferenceCreatingIfNecessary( importedWorldInstance, zoneInfo.Id );
                        zone.Name = zoneInfo.Name;
                        zone.Description = zoneInfo.Description;
                        zone.LocalInput = false;
                        zone.LocalInputName = "";
                        zone.PageInhibitPriorityThreshold = LegacyPageInhibitPriorityThreshold;
                        UpdateCoreCommand.Execute( zone, true );
                     }
                     MarkAsProcessed( blockZoneDefinitionList );
                  }
               }
            }
         }

         // Get page code world zone definition blocks.  We do this to confirm that any zones referenced
         // in page codes exist.
         foreach ( ConfigBlockGUIDStructure guid in rootBlock.GUIDs )
         {
            // Page-code lists are not copied into the model and are not marked processed here.
            if ( !CheckIfProcessed( guid ) && guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_PAGECODE_WORLDZONE_LIST)
            {
               ConfigBlockPageCodeWorldZoneList blockPageCodeWorldZoneList = GetConfigBlock( worldConfigExtraction, guid ) as ConfigBlockPageCodeWorldZoneList;
               if ( blockPageCodeWorldZoneList != null && blockPageCodeWorldZoneList.World == 0)   // Tied to Universe.
               {
                  foreach ( byte zoneId in blockPageCodeWorldZoneList.Zonelist )
                  {
                     // The returned zone is discarded; the call is made only to add placeholders
                     // for ids 1 to MaxZoneId. Ids outside that range return null and add nothing.
                     GetZoneReferenceCreatingIfNecessary( importedWorldInstance, zoneId );
                  }
               }
            }
         }

         // Get BGM lists.  We do this separately last after all zones have been confirmed to
         // exist so that all bundle and bundle channel shared zone assignments can be matched up
         // properly.
         foreach ( ConfigBlockGUIDStructure guid in rootBlock.GUIDs )
         {
            // BGM blocks are never marked processed in this method, so
            // ProcessBackgroundInputChannelZoneAssignmentsInRootConfigBlock can read the same
            // blocks again. The duplicate check below keeps that second read from adding a channel
            // twice.
            if ( !CheckIfProcessed( guid ) && guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_BGM_LIST)
            {
               ConfigBlockBGMList blockBgmList = GetConfigBlock( worldConfigExtraction, guid ) as ConfigBlockBGMList;
               if ( blockBgmList != null )
               {
                  Zone zone = GetZoneReferenceCreatingIfNecessary( importedWorldInstance, blockBgmList.Zone );
                  foreach ( ConfigStructureBGMSource bgmSource in blockBgmList.BGMSources )
                  {
                     // Only the exact pair bundle 0, channel 1 is skipped. Any other pair, such as
                     // bundle 0 channel 2 or bundle 3 channel 1, is looked up among the world's
                     // input channels.
                     if (bgmSource.Bundle != 0 || bgmSource.BundleChannel != 1)
                     {
                        // A source with no matching input channel in the world is dropped without
                        // error.
                        IAudioInputChannel matchedAudioInputChannel = importedWorldInstance.FindAudioInputChannelByBundle( bgmSource.Bundle, bgmSource.BundleChannel );
                        if ( matchedAudioInputChannel != null )
                        {
                           bool alreadyAdded = false;
                           // Linear scan comparing channel references, so a zone keeps at most one
                           // entry per input channel even when several sources or blocks resolve
                           // to the same channel.
                           foreach ( ZoneBackgroundSourceEntity bgEntity in zone.BackgroundChannels )
                           {
                              if ( bgEntity.AudioInputChannel == matchedAudioInputChannel )
                              {
                                 alreadyAdded = true;
                                 break;
                              }
                           }
                           if ( !alreadyAdded )
                           {
                              zone.BackgroundChannels.Add( ZoneBackgroundChannelCollection.CreateZoneBackgroundSourceEntity( matchedAudioInputChannel ) );
                           }
                        }
                     }
                  }
               }
            }
         }
      }

      /// <summary>
      /// Repeats the BGM pass on its own, without the CheckIfProcessed test, so it applies every
      /// BGM list in the root block, including those the zone pass already handled. Because
      /// unmatched sources are dropped and duplicates are filtered, calling it after more input
      /// channels exist adds only channels that are newly matched.
      /// </summary>
      private void ProcessBackgroundInputChannelZoneAssignmentsInRootConfigBlock( WorldConfigExtraction worldConfigExtraction, ConfigBlockRoot rootBlock )
      {
         World importedWorldInstance = worldConfigExtraction.World;

         // Get BGM lists.  We do this separately last after all zones have been confirmed to
         // exist so that all bundle and bundle channel shared zone assignments can be matched up
         // properly.
         foreach ( ConfigBlockGUIDStructure guid in rootBlock.GUIDs )
         {
            if ( guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_BGM_LIST )
            {
               ConfigBlockBGMList blockBgmList = GetConfigBlock( worldConfigExtraction, guid ) as ConfigBlockBGMList;
               if ( blockBgmList != null )
               {
                  Zone zone = GetZoneReferenceCreatingIfNecessary( importedWorldInstance, blockBgmList.Zone );
                  foreach ( ConfigStructureBGMSource bgmSource in blockBgmList.BGMSources )
                  {
                     if ( bgmSource.Bundle != 0 ||
                          bgmSource.BundleChannel != 1 )
                     {
                        IAudioInputChannel matchedAudioInputChannel = importedWorldInstance.FindAudioInputChannelByBundle( bgmSource.Bundle, bgmSource.BundleChannel );
                        if ( matchedAudioInputChannel != null )
                        {
                           bool alreadyAdded = false;
                           foreach ( ZoneBackgroundSourceEntity bgEntity in zone.BackgroundChannels )
                           {
                              if ( bgEntity.AudioInputChannel == matchedAudioInputChannel )
                              {
                                 alreadyAdded = true;
                                 break;
                              }
                           }
                           if ( !alreadyAdded )
                           {
                              zone.BackgroundChannels.Add( ZoneBackgroundChannelCollection.CreateZoneBackgroundSourceEntity( matchedAudioInputChannel ) );
                           }
                        }
                     }
                  }
               }
            }
         }
      }

      /// <summary>
      /// Routes each control-handle GUID to the current or V12 handler according to its block type
      /// and ignores other block types. The handlers mark their blocks processed, so running this
      /// again over the same root skips handles already imported.
      /// </summary>
      private void ProcessControlHandlesInRootConfigBlock( WorldConfigExtraction worldConfigExtraction, ConfigBlockRoot rootBlock )
      {
         foreach (ConfigBlockGUIDStructure guid in rootBlock.GUIDs)
         {
            if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_CONTROL_HANDLE)
            {
               if ( !CheckIfProcessed( guid ) )
               {
                  ConfigBlockControlHandle blockControlHandle = GetConfigBlock( worldConfigExtraction, guid ) as ConfigBlockControlHandle;
                  if ( blockControlHandle != null )
                  {
                     ProcessControlHandleBlock( worldConfigExtraction, blockControlHandle );
                  }
               }
            }
            else if ( guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_CONTROL_HANDLE_DEPRECATEDV12 )
            {
               if ( !CheckIfProcessed( guid ) )
               {
                  ConfigBlockControlHandleLegacyV12 blockControlHandle = GetConfigBlock( worldConfigExtraction, guid ) as ConfigBlockControlHandleLegacyV12;
                  if ( blockControlHandle != null )
                  {
                     ProcessDeprecatedV12ControlHandleBlock( worldConfigExtraction, blockControlHandle );
                  }
               }
            }
         }
      }

      /// <summary>
      /// Finds or creates the handle by ControlHandleId, overwrites its fields and commits it.
      /// MarkAsProcessed comes last, so if an earlier step throws, the block stays unmarked.
      /// </summary>
      private void ProcessControlHandleBlock( WorldConfigExtraction worldConfigExtraction, ConfigBlockControlHandle controlHandleBlock )
      {
         World importedWorldInstance  = worldConfigExtraction.World;
         ControlHandle importedControlHandle = GetControlHandleCreatingIfNecessary( importedWorldInstance, controlHandleBlock.ControlHandleId );

         // Update control handle information.
         importedControlHandle.Name         = controlHandleBlock.Name;
         importedControlHandle.InitialValue = controlHandleBlock.InitialValue;
         // The wire value is cast through int to the model enum, so the two enums must keep
         // matching numeric values. As in the V12 path, the InputSource property is assigned
         // directly.
         importedControlHandle.InputSource = ( ControlHandleInputSource ) ( int ) controlHandleBlock.InputSource;
         importedControlHandle.Description  = controlHandleBlock.Description;
         UpdateCoreCommand.Execute( importedControlHandle, true );

         MarkAsProcessed(controlHandleBlock);
      }

      /// <summary>
      /// The V12 format has no description. An existing handle keeps its description, and a newly
      /// created one keeps the placeholder text from GetControlHandleCreatingIfNecessary.
      /// </summary>
      private void ProcessDeprecatedV12ControlHandleBlock( WorldConfigExtraction worldConfigExtraction, ConfigBlockControlHandleLegacyV12 controlHandleBlock )
      {
         World importedWorldInstance  = worldConfigExtraction.World;
         ControlHandle importedControlHandle = GetControlHandleCreatingIfNecessary( importedWorldInstance, controlHandleBlock.ControlHandleId );

         // Update control handle information.
         importedControlHandle.Name         = controlHandleBlock.Name;
         importedControlHandle.InitialValue = controlHandleBlock.InitialValue;
         importedControlHandle.InputSource  = ( ControlHandleInputSource ) ( int ) controlHandleBlock.InputSource;
         UpdateCoreCommand.Execute( importedControlHandle, true );
         MarkAsProcessed( controlHandleBlock );
      }

      /// <summary>
      /// Extracted blocks are keyed by the GUID's string form, so a lookup succeeds only if
      /// ToString produces the same text that was used to fill the dictionary. A missing key
      /// returns null instead of throwing.
      /// </summary>
      private ConfigBlockBase GetConfigBlock( WorldConfigExtraction worldConfigExtraction, ConfigBlockGUIDStructure guid )
      {
         ConfigBlockBase blockBase = null;
         if ( worldConfigExtraction.ExtractedConfigBlocks.ContainsKey( guid.ToString() ) )
         {
            blockBase = worldConfigExtraction.ExtractedConfigBlocks[guid.ToString()];
         }
         return blockBase;
      }

      /// <summary>
      /// Returns the first root block whose device id compares equal to the argument, or null when
      /// that device was not extracted.
      /// UpdateOfflinePrimaryNetworkedAmplifierProcessorConfiguration relies on that null to spot
      /// unconfigured primaries.
      /// </summary>
      private ConfigBlockRoot GetRootConfigBlockForDevice( WorldConfigExtraction worldConfigExtraction, DeviceTypeId device )
      {
         foreach (ConfigBlockRoot rootConfig in worldConfigExtraction.RootConfigBlocks)
         {
            if (rootConfig.Device.DeviceTypeId == device)
            {
               return rootConfig;
            }
         }
         return null;
      }

      /// <summary>
      /// Searches the universe-level blocks in _universeTransfer instead of a world extraction.
      /// Each call linearly scans every extracted universe block and returns the first group
      /// definition with the given GroupId, or null.
      /// </summary>
      private ConfigBlockGroupDefinition GetGroupDefinitionConfigurationBlock( UInt16 groupId )
      {
         foreach ( ConfigBlockBase block in _universeTransfer.ExtractedUniverseBlocks.Values )
         {
            ConfigBlockGroupDefinition configBlock = block as ConfigBlockGroupDefinition;
            if (configBlock != null)
            {
               if (configBlock.GroupId == groupId)
               {
                  return configBlock;
               }
            }
         }
         return null;
      }

      /// <summary>
      /// The placeholder is added to world.ControlHandles but is not committed here. The Process
      /// methods commit it with UpdateCoreCommand after filling in the block's values.
      /// </summary>
      private ControlHandle GetControlHandleCreatingIfNecessary(World world, uint handleId)
      {
         ControlHandle controlHandle = world.FindControlHandleByHandleId(handleId );
         if ( controlHandle == null )
         {
            // Create the control handle.
            controlHandle = new ControlHandle
                            {
                               Name = Resources.IdImportedControlHandle, 
                               Description = Resources.IdThisControlHandleWasDiscoveredViaAConfigurationExtraction,
                            };
            controlHandle.World        = world;
            controlHandle.HandleId = handleId;
            world.ControlHandles.Add( controlHandle );
         }

         return controlHandle;
      }

      /// <summary>
      /// Lookup only: returns null when no handle has the id and never creates one.
      /// </summary>
      private ControlHandle GetControlHandle( World world, UInt32 handleId)
      {
         return world.FindControlHandleByHandleId(handleId);
      }

      /// <summary>
      /// Matches by name first, then by pin code. When only the pin code matches, the existing
      /// group is returned with its own name unchanged; for example, asking for name B with a code
      /// already used by group A returns A. A new group is created and added to the universe only
      /// when neither matches.
      /// </summary>
      private PinGroup GetPinGroupReferenceCreatingIfNecessary( string name, string pinCode )
      {
         PinGroup pinGroup = PinGroupManager.FindPinGroupByName( name );
         if ( pinGroup == null )
         {
            // Check to see if this pin code exists within another group.
            pinGroup = PinGroupManager.FindPinGroupByPinCode( pinCode );
            if ( pinGroup == null )
            {
               // Group to create.
               pinGroup = PinGroupManager.Create();
               pinGroup.PinCode = pinCode;
               pinGroup.Name = name;
               PinGroupManager.AddPinGroupToUniverse( pinGroup );
            }
         }

         return pinGroup;
      }

      /// <summary>
      /// An id of 0 never creates a world, so it yields null when no such world exists. Because id
      /// is a byte, the upper bound of 255 always holds. A new world gets the system maximum zone
      /// id, which bounds zone creation in GetZoneReferenceCreatingIfNecessary.
      /// </summary>
      private World GetWorldReferenceCreatingIfNecessary(byte id)
      {
         World world = Project.Universe.GetWorldById( id );
         if ( world == null )
         {
            if ( id >= 1 && id <= 255 )
            {
               // Create the imported World instance.
               world = new World
                       {
                          Id = id,
                          Name = Resources.IdImportedWorld,
                          Description = Resources.IdThisWorldWasDiscoveredViaAConfigurationExtraction,
                          MaxZoneId = (byte)SystemLimits.MaxZoneId,
                       };
               Manager.World.AddExistingWorldToUniverse( world );
            }
         }

         return world;
      }

      /// <summary>
      /// Creates zones only for ids from 1 to world.MaxZoneId and returns null otherwise. A new
      /// zone's inhibit threshold sits one below the universe emergency threshold, so a threshold
      /// of 100 gives 99. Convert.ToByte throws OverflowException when that threshold is 0.
      /// </summary>
      private Zone GetZoneReferenceCreatingIfNecessary( World world, byte id)
      {
         Zone zone = world.FindZoneById( id );
         if ( zone == null )
         {
            if (id >= 1 && id <= world.MaxZoneId)
            {
               // Create the imported Zone instance.
               zone = new Zone
                      {
                         World = world,
                         Id = id,
                         Name = Resources.IdImportedZone,
                         Description = Resources.IdThisZoneWasDiscoveredViaAConfigurationExtraction,
                         LocalInput = false,
                         LocalInputName = "",
                         Category = world.ZoneCategories.DefaultCategory,
                         PageInhibitPriorityThreshold = Convert.ToByte(Project.Universe.EmergencyPriorityThreshold - 1),
                      };
               world.Zones.Add( zone );
            }
         }

         return zone;
      }

      /// <summary>
      /// Emergency zones use the byte ids above the normal zones: the incoming id minus MaxZoneId
      /// gives the emergency zone id. With MaxZoneId 200, id 205 maps to emergency zone 5, the
      /// valid range is 1 to 55, and id 200 maps to 0 and returns null. An id below MaxZoneId makes
      /// the difference negative, and Convert.ToByte rejects it with OverflowException.
      /// </summary>
      private EmergencyZone GetEmergencyZoneReferenceCreatingIfNecessary( World world, byte id)
      {
         EmergencyZone zone = null;

         // Get the emergency zone Id
         byte emergencyZoneId = Convert.ToByte(id - world.MaxZoneId);
         byte emergencyZoneIdRange = Convert.ToByte(byte.MaxValue - world.MaxZoneId);
         // The lower bound is strict, so the mapped id must be greater than 0.
         if ( emergencyZoneId > 0 && emergencyZoneId <= emergencyZoneIdRange )
         {
            zone = world.FindEmergencyZoneById( emergencyZoneId );
            if ( zone == null )
            {
               // Create the imported Emergency Zone instance.
               zone = new EmergencyZone
                      {
                         World = world,
                         Id = emergencyZoneId,
                         Name = Resources.IdImportedZone,
                         Description = Resources.IdThisZoneWasDiscoveredViaAConfigurationExtraction,
                         Category = world.EmergencyZoneCategories.DefaultCategory,
                      };
               world.EmergencyZones.Add( zone );
            }
         }

         return zone;
      }

      /// <summary>
      /// Any id is accepted. An unknown id gets a placeholder named from Resources and added to
      /// world.EmergencyMessages, with no description set.
      /// </summary>
      private EmergencyMessage GetEmergencyMessageReferenceCreatingIfNecessary( World world, UInt16 id )
      {
         EmergencyMessage emergencyMessage = world.FindEmergencyMessage( id );
         if ( emergencyMessage == null )
         {
            // Create the imported Emergency Message instance.
            emergencyMessage = new EmergencyMessage
                               {
                                  MessageId = id,
                                  Name = Resources.IdImportedEmergencyMessage,
                                  World = world
                               };
            world.EmergencyMessages.Add( emergencyMessage );
         }

         return emergencyMessage;
      }

      /// <summary>
      /// Names compare ordinally ignoring case, so "Admin" and "admin" count as the same user. An
      /// empty user list gives false.
      /// </summary>
      private bool DoesVTPUsernameExist( string username )
      {
         bool exists = false;

         for ( int i = 0; i < Project.Universe.VTPUsers.Count; i++ )
         {
            if ( Project.Universe.VTPUsers[i].Name.Equals( username, StringComparison.OrdinalIgnoreCase ) )
            {
               exists = true;
               break;
            }
         }

         return exists;
      }


      /// <summary>
      /// Handles primaries in chassis failover mode that have no root block of their own. When
      /// their secondary was extracted, the secondary's root block is run through the per-device
      /// processor against the primary, so the primary takes on the secondary's configuration.
      /// Primaries in other failover modes, primaries with their own root block and primaries
      /// without a secondary are left unchanged.
      /// </summary>
      private void UpdateOfflinePrimaryNetworkedAmplifierProcessorConfiguration( WorldConfigExtraction worldConfigExtraction )
      {
         // We may have a dual unit amplifier/processor that is offline.
         List<NetworkedAmplifierProcessor> nonConfiguredDualUnit = worldConfigExtraction.World.GetPrimaryNetworkedAmplifierProcessors();
         foreach (NetworkedAmplifierProcessor nonConfigured in nonConfiguredDualUnit)
         {
            if (nonConfigured.FailoverMode == AmplifierFailoverMode.Chassis)
            {
               // First check to see if it's already been configured, if it has, then we don't need to dig any deeper into this one.
               DeviceTypeId nonConfiguredDevice = nonConfigured.GetDeviceTypeId();
               ConfigBlockRoot rootConfig = GetRootConfigBlockForDevice( worldConfigExtraction, nonConfiguredDevice );
               if (rootConfig == null && nonConfigured.Secondary != null)
               {
                  // In this case it couldn't be configured, but it does exist as a part of a multi Amplifier/Processor unit and the secondary one did get extracted.
                  // So copy the configuration from the secondary to the primary.
                  DeviceTypeId secondaryDeviceId = nonConfigured.Secondary.GetDeviceTypeId();
                  rootConfig = GetRootConfigBlockForDevice(worldConfigExtraction, secondaryDeviceId);
                  if (rootConfig != null)
                  {
                     // Searches again by the secondary's device id, processes the first matching
                     // root block and then stops.
                     foreach ( ConfigBlockRoot otherDeviceRootConfigBlock in worldConfigExtraction.RootConfigBlocks )
                     {
                        if ( otherDeviceRootConfigBlock.Device.DeviceTypeId == secondaryDeviceId )
                        {
                           // VO4e units go through the VO4e processor, which receives the primary
                           // cast to VO4e. Every other type uses the generic amplifier/processor
                           // path.
                           if ( otherDeviceRootConfigBlock.Device.DeviceType == DeviceType.VO4e )
                           {
                              this.ProcessVO4eConfig( worldConfigExtraction, otherDeviceRootConfigBlock, nonConfigured as VO4e );
                           }
                           else
                           {
                              this.ProcessNetworkedAmplifierProcessorConfig( worldConfigExtraction, otherDeviceRootConfigBlock, nonConfigured );
                           }
                           
                           break;
                        }
                     }
                  }
               }
            }
         }
      }

      /// <summary>
      /// Maps the old priority enum onto the numeric byte scale. Low through Urgent keep their enum
      /// values. The emergency levels sit at and just above the universe emergency threshold, so a
      /// threshold of 100 makes EmergencyLow through EmergencyUrgent 100, 101, 102 and 103. None
      /// and any unlisted value give 0.
      /// </summary>
      private byte ConvertDeprecatedPagingPriority(PagingPriority deprecatedPriority)
      {
         byte translatedPriority = 0;
         switch (deprecatedPriority)
         {
            case PagingPriority.None:
               break;
            case PagingPriority.Low:
            case PagingPriority.Medium:
            case PagingPriority.High:
            case PagingPriority.Urgent:
               translatedPriority = (byte)deprecatedPriority;
               break;
            case PagingPriority.EmergencyLow:
               translatedPriority = Project.Universe.EmergencyPriorityThreshold;
               break;
            case PagingPriority.EmergencyMedium:
               translatedPriority = (byte)(Project.Universe.EmergencyPriorityThreshold + 1);
               break;
            case PagingPriority.EmergencyHigh:
               translatedPriority = (byte)(Project.Universe.EmergencyPriorityThreshold + 2);
               break;
            case PagingPriority.EmergencyUrgent:
               translatedPriority = (byte)(Project.Universe.EmergencyPriorityThreshold + 3);
               break;
         }

         return translatedPriority;
      }

      #endregion

      #region --- Support Methods ---

      /// <summary>
      /// Chooses the lookup by device type. Networked amplifier/processor types and MS1 receive the
      /// whole DeviceTypeId, while the others receive only the numeric id. WS4 and WS10 created
      /// here are never emergency stations; GetWorldPagingStation is the path that passes that
      /// flag. Unknown types throw NotImplementedException instead of returning null.
      /// </summary>
      private HardwareDevice GetWorldHardwareDevice( World world, DeviceTypeId deviceToGet, bool createIfNotFound )
      {
         switch ( deviceToGet.DeviceType )
         {
            case DeviceType.ANC:
               return GetWorldANC1( world, deviceToGet.DeviceId, createIfNotFound );
            case DeviceType.DS4:
               return GetWorldDS4(world, deviceToGet.DeviceId, createIfNotFound);
            case DeviceType.DS10:
               return GetWorldDS10(world, deviceToGet.DeviceId, createIfNotFound);
            case DeviceType.WS4:
               return GetWorldWS4(world, deviceToGet.DeviceId, createIfNotFound, false);
            case DeviceType.WS10:
               return GetWorldWS10(world, deviceToGet.DeviceId, createIfNotFound, false);
            case DeviceType.VO4e:
            case DeviceType.VA8600:
            case DeviceType.VA4030:
            case DeviceType.VA2060:
            case DeviceType.VA8150CV:
            case DeviceType.VA4300CV:
               return GetWorldNetworkedAmplifierProcessor(world, deviceToGet, createIfNotFound);
            case DeviceType.VI6:
               return GetWorldVI6(world, deviceToGet.DeviceId, createIfNotFound);
            case DeviceType.VI8:
               return GetWorldVI8( world, deviceToGet.DeviceId, createIfNotFound );
            case DeviceType.VO4:
               return GetWorldVO4(world, deviceToGet.DeviceId, createIfNotFound);
            case DeviceType.WR1:
               return GetWorldWR1(world, deviceToGet.DeviceId, createIfNotFound);
            case DeviceType.GPIO1:
               return GetWorldGPIO1(world, deviceToGet.DeviceId, createIfNotFound);
            case DeviceType.MS1:
               return GetWorldMS1(world, deviceToGet, createIfNotFound);
            case DeviceType.TTS1:
               return GetWorldTTS1(world, deviceToGet.DeviceId, createIfNotFound);
            case DeviceType.VoIP1:
               return GetWorldVoIP1(world, deviceToGet.DeviceId, createIfNotFound);
            case DeviceType.POTS1:
               return GetWorldPOTS1(world, deviceToGet.DeviceId, createIfNotFound);
            default:
               throw new NotImplementedException("Configuration importer doesn't know how to find this device? " + deviceToGet.ToString() );
         }
      }

      /// <summary>
      /// Only the four paging station types resolve; any other type returns null even when
      /// createIfNotFound is true. The emergency flag affects only WS4 and WS10, and only when a
      /// new device is created, because an existing one is returned as found.
      /// </summary>
      private PagingStation GetWorldPagingStation( World world, DeviceTypeId pagingStation, bool isEmergencyPagingStation, bool createIfNotFound )
      {
         switch ( pagingStation.DeviceType )
         {
            case DeviceType.DS4:
               return GetWorldDS4(world, pagingStation.DeviceId, createIfNotFound);
            case DeviceType.DS10:
               return GetWorldDS10(world, pagingStation.DeviceId, createIfNotFound);
            case DeviceType.WS4:
               return GetWorldWS4( world, pagingStation.DeviceId, createIfNotFound, isEmergencyPagingStation );
            case DeviceType.WS10:
               return GetWorldWS10( world, pagingStation.DeviceId, createIfNotFound, isEmergencyPagingStation );
            default:
               return null;
         }
      }

      /// <summary>
      /// Searches the world's list linearly and returns the first entry with a matching Id. On a
      /// miss it creates the device through the type's manager with the same id and attaches it to
      /// the world, or returns null when createIfNotFound is false. The other GetWorld helpers
      /// below follow the same steps.
      /// </summary>
      private DS4 GetWorldDS4( World world, byte id, bool createIfNotFound )
      {
         foreach (DS4 ds4 in world.DS4s)
         {
            if (ds4.Id == id)
            {
               return ds4;
            }
         }
         if (createIfNotFound)
         {
            var newDS4 = Manager.DS4.CreateWithId( id );
            Manager.DS4.AddExistingDeviceToWorld( world, newDS4 );
            return newDS4;
         }
         return null;  // Not found.
      }

      private DS10 GetWorldDS10( World world, byte id, bool createIfNotFound)
      {
         foreach (DS10 ds10 in world.DS10s)
         {
            if (ds10.Id == id)
            {
               return ds10;
            }
         }
         if (createIfNotFound)
         {
            var newDS10 = Manager.DS10.CreateWithId( id );
            Manager.DS10.AddExistingDeviceToWorld( world, newDS10 );
            return newDS10;
         }
         return null;  // Not found
      }

      /// <summary>
      /// isEmergencyPagingStation reaches only CreateWithId, so an existing WS4 is returned
      /// whatever its emergency setting.
      /// </summary>
      private WS4 GetWorldWS4( World world, byte id, bool createIfNotFound, bool isEmergencyPagingStation)
      {
         foreach (WS4 ws4 in world.WS4s)
         {
            if (ws4.Id == id)
            {
               return ws4;
            }
         }
         if (createIfNotFound)
         {
            var newWS4 = Manager.WS4.CreateWithId( isEmergencyPagingStation, id );
            Manager.WS4.AddExistingDeviceToWorld( world, newWS4 );
            return newWS4;
         }
         return null;  // Not found.
      }

      /// <summary>
      /// As with WS4, the emergency flag applies only when a new WS10 is created.
      /// </summary>
      private WS10 GetWorldWS10( World world, byte id, bool createIfNotFound, bool isEmergencyPagingStation)
      {
         foreach (WS10 ws10 in world.WS10s)
         {
            if (ws10.Id == id)
            {
               return ws10;
            }
         }
         if (createIfNotFound)
         {            
            var newWS10 = Manager.WS10.CreateWithId( isEmergencyPagingStation, id );
            Manager.WS10.AddExistingDeviceToWorld( world, newWS10 );
            return newWS10;
         }
         return null;  // Not found.
      }

      /// <summary>
      /// Same lookup-or-create steps over world.VI6s.
      /// </summary>
      private VI6 GetWorldVI6( World world, byte id, bool createIfNotFound)
      {
         foreach (VI6 VI6 in world.VI6s)
         {
            if (VI6.Id == id)
            {
               return VI6;
            }
         }
         if (createIfNotFound)
         {
            var newVI6 = Manager.VI6.CreateWithId( id );
            Manager.VI6.AddExistingDeviceToWorld( world, newVI6 );
            return newVI6;
         }
         return null;  // Not found.
      }

      /// <summary>
      /// Same lookup-or-create steps over world.VI8s.
      /// </summary>
      private VI8 GetWorldVI8( World world, byte id, bool createIfNotFound )
      {
         foreach ( VI8 vi8 in world.VI8s )
         {
            if ( vi8.Id == id )
            {
               return vi8;
            }
         }

         if ( createIfNotFound )
         {            
            var newVi8 = Manager.VI8.CreateWithId( id );
            Manager.VI8.AddExistingDeviceToWorld( world, newVi8 );
            return newVi8;
         }
         
         return null;  // Not found.
      }

      /// <summary>
      /// Same lookup-or-create steps over world.VO4s.
      /// </summary>
      private VO4 GetWorldVO4( World world, byte id, bool createIfNotFound)
      {
         foreach (VO4 VO4 in world.VO4s)
         {
            if (VO4.Id == id)
            {
               return VO4;
            }
         }
         if (createIfNotFound)
         {
            var newVO4 = Manager.VO4.CreateWithId( id );
            Manager.VO4.AddExistingDeviceToWorld( world, newVO4 );
            return newVO4;
         }
         return null;  // Not found.
      }

      /// <summary>
      /// Same lookup-or-create steps over world.VoIP1s, creating through Manager.VoIP1.
      /// </summary>
      private VoIP1 GetWorldVoIP1(World world, byte id, bool createIfNotFound)
      {
         foreach (VoIP1 item in world.VoIP1s)
         {
            if (item.Id == id)
            {
               return item;
            }
         }
         if (createIfNotFound)
         {            
            var newVoIP1 = Manager.VoIP1.CreateWithId( id );
            Manager.VoIP1.AddExistingDeviceToWorld( world, newVoIP1 );
            return newVoIP1;
         }
         return null;  // Not found.
      }

      #endregion
  }
}
