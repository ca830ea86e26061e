using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using Teltetia.Network;
using Teltetia.Network.Config;
using Teltetia.Core.Xml;
using Teltetia.Core;
using Teltetia.BusinessLayer.Managers;
using Teltetia.BusinessLayer;
using Teltetia.Devices;

namespace Teltetia.Gui.Config
{
	/// <summary>
	/// This class is responsible for compiling a configuration tree for the specified world.
	/// The configuration tree is used to configure the network devices.
	/// </summary>
	public partial class ConfigurationCompiler
	{
		private void CreateMS1ConfigBlocks( Universe universe, WorldCompilation worldCompilation, ConfigStructureConfigID configId )
		{
			foreach ( MS1 ms1 in worldCompilation.World.MS1s )
			{
				List<ConfigBlockBase> configBlocks = new List<ConfigBlockBase>();
				// Convert.ToByte throws OverflowException if the playback channel count is outside
				// 0 to 255.
				ConfigBlockMS1 ms1ConfigBlock = new ConfigBlockMS1( DeviceType.MS1, ms1.Id, Convert.ToByte( ms1.NumberOfPlaybackChannels ), ms1.World.TimeZone, ms1.World.NtpServerAddress, Project.IsTeltetiaReleaseVersion );
				worldCompilation.MS1ConfigBlocks.Add( ms1ConfigBlock );
				AddWorldConfigBlock( worldCompilation, ms1ConfigBlock );
				AddToGuidList( configBlocks, ms1ConfigBlock );

				AddDescriptionBlock( worldCompilation, ms1, DeviceType.MS1, configBlocks );
				AddGeneralTimeoutBlocks( configBlocks );
				AddEmergencyPagingPriorityThresholdBlock( configBlocks );
				AddPagingDeviceTimeoutBlocks( configBlocks );
				AddToGuidList( configBlocks, worldCompilation.WorldDeviceListBlock );

				// Every station gets a bundle block built from its base bundle. The block is
				// registered in the world list as well as in this station's tree.
				ConfigBlockBundle bundleConfigBlock = new ConfigBlockBundle( ms1.BaseBundle, 1, DeviceType.MS1, ms1.Id, 1, Project.IsTeltetiaReleaseVersion );
				AddWorldConfigBlock( worldCompilation, bundleConfigBlock );
				AddToGuidList( configBlocks, bundleConfigBlock );

				// for ALL ms1 in the world add all the remote world configuration blocks under the target microphone station
				foreach ( ConfigBlockRemoteWorld wcb in remoteWorldConfigBlocks )
				{
					// Blocks for other worlds are shared unchanged by every station. Only this
					// world's own block is rebuilt per station, with the station's device type and
					// id in place of the shared one.
					if ( wcb.World != worldCompilation.World.Id )
					{
						AddToGuidList( configBlocks, wcb );
						continue;
					}
					// the local world block is copied for this microphone station
					ConfigBlockRemoteWorld copyConfigBlockRemoteWorld = new ConfigBlockRemoteWorld( wcb.World, ms1.GetDeviceTypeId(), wcb.Name, wcb.Description, wcb.MS1s, Project.IsTeltetiaReleaseVersion );
					AddWorldConfigBlock( worldCompilation, copyConfigBlockRemoteWorld );
					AddToGuidList( configBlocks, copyConfigBlockRemoteWorld );
				}
				
				// create the bgm list configuration
				foreach ( ConfigBlockBGMList configBlock in worldCompilation.ZoneBGMListConfigBlocks.Values )
				{
					AddToGuidList( configBlocks, configBlock );
				}

				// create the zone device list configuration data for all zones in this station
				foreach ( ConfigBlockZoneDeviceList configBlock in worldCompilation.ZoneDeviceListConfigBlocks.Values )
				{
					AddToGuidList( configBlocks, configBlock );
				}

				// create the zone definition configuration list
				ConfigBlockZoneDefinitionList zoneDefinitionList = new ConfigBlockZoneDefinitionList( new DeviceTypeId( DeviceType.MS1, ms1.Id ), worldCompilation.ListOfZoneIdNameAndDefaultStates, Project.IsTeltetiaReleaseVersion );
				AddWorldConfigBlock( worldCompilation, zoneDefinitionList );
				AddToGuidList( configBlocks, zoneDefinitionList );

				// create the paging code config blocks								
				foreach ( ConfigBlockPageCode configBlock in worldCompilation.PageCodeConfigBlocks.Values )
				{
					AddToGuidList( configBlocks, configBlock );
				}

				// create the emergency code config blocks								
				foreach ( ConfigBlockPageCode configBlock in worldCompilation.EmergencyPageCodeConfigBlocks.Values )
				{
					AddToGuidList( configBlocks, configBlock );
				}

				// create the paging code audio file list config blocks
				foreach ( ConfigBlockPageCodeAudioFileList configBlock in worldCompilation.PageCodeAudioFileListConfigBlocks.Values )
				{
					AddToGuidList( configBlocks, configBlock );
				}

				// create the paging code zone list config blocks
				foreach ( List<ConfigBlockPageCodeWorldZoneList> configBlockList in worldCompilation.PageCodeWorldZoneListConfigBlocks.Values )
				{
					foreach ( ConfigBlockPageCodeWorldZoneList configBlock in configBlockList )
					{
						AddToGuidList( configBlocks, configBlock );
					}
				}

				// create a emergency page code zone list config block
				foreach ( ConfigBlockPageCodeWorldZoneList configBlock in worldCompilation.EmergencyPageCodeWorldZoneListConfigBlocks.Values )
				{
					AddToGuidList( configBlocks, configBlock );
				}

				// create the audio file configuration list blocks which contain the filenames of
				// all the audio files to be used
				foreach ( ConfigBlockAudioFile configBlock in audioFileConfigBlocks.Values )
				{
					AddToGuidList( configBlocks, configBlock );
				}
				
				// create the control handle configuration lists
				foreach ( ConfigBlockControlHandle configBlock in worldCompilation.ControlHandleConfigBlocks )
				{
					AddToGuidList( configBlocks, configBlock );
				}

				// create the Audia background input configuration lists.
				foreach (ConfigBlockAudiaBackgroundInput configBlock in worldCompilation.AudiaBackgroundInputBlocks)
				{
					AddToGuidList(configBlocks, configBlock);
				}

				SortedPreambleList assignedPreambles = PreambleManager.GetAssignedPreambles( ms1 );
				CreatePreambleConfiguration( universe, worldCompilation, ms1, 0, assignedPreambles, ms1.PreambleMode, configBlocks );

				// create the pins Configuration
				if ( ms1.VoipEnabled )
				{
					List<ConfigStructurePinGroup> configStructurePinGroupList = new List<ConfigStructurePinGroup>();

					// add in the group info list
					foreach ( var pinGroup in ms1.PinGroups )
					{
						// now get the pin code as a decimal number
						ConfigStructurePinGroup pinGroupInfo = new ConfigStructurePinGroup( pinGroup.GroupId, pinGroup.PinCodeAsNumber );
						configStructurePinGroupList.Add( pinGroupInfo );

						// create the group defintion
						AddGroupDefinitionBlockToGuidList( universe, pinGroup, configBlocks );
					}

					// The lockout duration comes from the project-wide universe rather than from
					// the universe argument.
					ConfigBlockPins pinsConfigBlock = new ConfigBlockPins( ms1.GetDeviceTypeId(), true, configStructurePinGroupList, Project.Universe.PagingStationLockoutDuration, Project.IsTeltetiaReleaseVersion );
					AddWorldConfigBlock( worldCompilation, pinsConfigBlock );
					AddToGuidList( configBlocks, pinsConfigBlock );
				}

				// create the VI6 configurations
				foreach ( var vi6 in worldCompilation.VI6ConfigurationBlocks.Values )
				{
					AddToGuidList( configBlocks, vi6 );
				}

				AddToGuidList( configBlocks, worldCompilation.MessageServersConfigBlock );
				AddToGuidList( configBlocks, worldCompilation.PageLimitConfigBlock );
				AddToGuidList( configBlocks, worldCompilation.FeaturesConfigBlock );

				GenerateDeviceTableSizeConfigBlock( worldCompilation, DeviceType.MS1, ms1.Id, configBlocks );

				// system password config block
				AddSystemPasswordBlock( configBlocks );

				// The root block is created last, after configBlocks is complete, because it is
				// built from that list. Blocks added after this point would not be part of the
				// station's tree.
				ConfigBlockRoot configBlock_ms1 = new ConfigBlockRoot( configId, ms1.Name, DeviceType.MS1, ms1.Id, configBlocks, Project.IsTeltetiaReleaseVersion );
				AddWorldConfigBlock( worldCompilation, configBlock_ms1 );
			}
		}

		/// <summary>
		/// Builds one root tree per networked amplifier. Pairs are handled first, then every
		/// amplifier not already covered. Without the first pass, a secondary would get a
		/// standalone tree as well as its redundant one.
		/// </summary>
		private void CreateAmplifierConfigBlocks( WorldCompilation worldCompilation, ConfigStructureConfigID configId )
		{
			// build list networked amp list.  need to exclude slaves of any redundant amplifier
			List<NetworkedAmplifierProcessor> extractedNetworkedAmplifierList = new List<NetworkedAmplifierProcessor>();
			List<NetworkedAmplifierProcessor> networkedAmplifierList = worldCompilation.World.GetAmplifiers();

			// first make sure we handle any pairs of amplifiers set up as failover
			foreach ( NetworkedAmplifierProcessor amp in networkedAmplifierList )
			{
				// check if this is a redundant amplifier
				if ( amp.Secondary != null )
				{
					// The primary of a failover pair builds trees for both itself and its
					// secondary. That is why both go on the extracted list, so the second pass
					// does not compile the secondary again as a standalone device.
					CreateConfigBlocksForAnAmplifier( worldCompilation, configId, amp );

					extractedNetworkedAmplifierList.Add( amp );
					extractedNetworkedAmplifierList.Add( amp.Secondary );
				}
			}

			// extract the redundant amplifiers and process the orphans
			foreach ( var amp in networkedAmplifierList )
			{
				// Contains is a linear search, so each amplifier costs O(pairs). Any amplifier not
				// already handled as a primary or secondary gets its own tree.
				if ( extractedNetworkedAmplifierList.Contains( amp ) == false )
				{
					CreateConfigBlocksForAnAmplifier( worldCompilation, configId, amp );
				}
			}
		}

		/// <summary>
		/// Builds one root tree per primary VO4e from GetListOfPrimaryVO4es, plus one per secondary
		/// of a pair. The same two-pass pattern as the amplifier method applies, but only primaries
		/// are listed here.
		/// </summary>
		private void CreateVO4eConfigBlocks( WorldCompilation worldCompilation, ConfigStructureConfigID configId )
		{
			// build list networked VO4e list.  need to exclude slaves of any redundant vo4e
			List<NetworkedAmplifierProcessor> extractedNetworkedAmplifierList = new List<NetworkedAmplifierProcessor>();
			List<VO4e> networkedAmplifierList = new List<VO4e>( worldCompilation.World.GetListOfPrimaryVO4es() );

			// first make sure we handle any pairs of redundant vo4e
			foreach ( VO4e amp in networkedAmplifierList )
			{
				// check if this is a redundant vo4e
				if ( amp.Secondary != null )
				{
					CreateConfigBlocksForVO4e( worldCompilation, configId, amp );

					extractedNetworkedAmplifierList.Add( amp );
					extractedNetworkedAmplifierList.Add( amp.Secondary );
				}
			}

			// extract the redundant vo4e and process the orphans
			foreach ( var amp in networkedAmplifierList )
			{
				if ( extractedNetworkedAmplifierList.Contains( amp ) == false )
				{
					CreateConfigBlocksForVO4e( worldCompilation, configId, amp );
				}
			}
		}

		private void CreateConfigBlocksForAnAmplifier( WorldCompilation worldCompilation, ConfigStructureConfigID configId, NetworkedAmplifierProcessor amp )
		{
			// system control variables and control handles associated with this ampllifier will be added to the active block list used to initialize the device
			List<ConfigBlockBase> configBlocks = new List<ConfigBlockBase>();
			// system control variables and control handles associated with this ampllifier will be added to the redundant block list used to initialize the device
			// There might be no redundant blocks
			List<ConfigBlockBase> redundantConfigBlocks = new List<ConfigBlockBase>();
			// Both values stay 0 and default when there is no secondary. In that case they are
			// passed on but never used for a root block, because every redundant root is guarded
			// by a Secondary check.
			byte failoverId = GetFailoverId( amp );
			DeviceType failoverDeviceType = GetFailoverDeviceType( amp );
			List<ConfigStructureZoneInfo> zoneInformationList = new List<ConfigStructureZoneInfo>();

			// create configuration blocks suitable for any networked amplifier processor for both the primary and redundant amplifiers

			CreateConfigBlocksForNetworkedAmplifierProcessor( worldCompilation, configId,
				amp, configBlocks, redundantConfigBlocks, failoverId, failoverDeviceType, zoneInformationList );

			// add the control definition block to the world block list
			ConfigBlockZoneDefinitionList zoneDefinitionList = new ConfigBlockZoneDefinitionList( amp.GetDeviceTypeId(), zoneInformationList, Project.IsTeltetiaReleaseVersion );
			// The zone definition list is only added after
			// CreateConfigBlocksForNetworkedAmplifierProcessor has filled zoneInformationList, so
			// the order of these steps matters.
			AddWorldConfigBlock( worldCompilation, zoneDefinitionList );
			AddToGuidList( configBlocks, zoneDefinitionList );
			// The secondary receives the same zone information under its own device id, so both
			// units of the pair hold identical zone definitions.
			if ( amp.Secondary != null )
			{
				// add the control definition block to the world block list
				zoneDefinitionList = new ConfigBlockZoneDefinitionList( amp.Secondary.GetDeviceTypeId(), zoneInformationList, Project.IsTeltetiaReleaseVersion );
				AddWorldConfigBlock( worldCompilation, zoneDefinitionList );
				AddToGuidList( redundantConfigBlocks, zoneDefinitionList );
			}

			// finally create the root block and add it to the specified world block list
			ConfigBlockRoot configBlock_amplifier = new ConfigBlockRoot( configId, amp.Name, amp.DeviceType, amp.Id, configBlocks, Project.IsTeltetiaReleaseVersion );
			AddWorldConfigBlock( worldCompilation, configBlock_amplifier );
			if ( amp.Secondary != null )
			{
				// The redundant root is addressed with the failover type and id taken from the
				// secondary. It holds only the blocks collected in redundantConfigBlocks.
				configBlock_amplifier = new ConfigBlockRoot( configId, amp.Secondary.Name, failoverDeviceType, failoverId, redundantConfigBlocks, Project.IsTeltetiaReleaseVersion );
				AddWorldConfigBlock( worldCompilation, configBlock_amplifier );
			}
		}

		/// <summary>
		/// Like the amplifier case, but it also adds control I/O blocks and a bundle block. The
		/// secondary gets its own copies of these blocks.
		/// </summary>
		private void CreateConfigBlocksForVO4e( WorldCompilation worldCompilation, ConfigStructureConfigID configId, VO4e vo4e )
		{
			// system control variables and control handles associated with this ampllifier will be added to the active block list used to initialize the device
			List<ConfigBlockBase> configBlocks = new List<ConfigBlockBase>();
			// system control variables and control handles associated with this ampllifier will be added to the redundant block list used to initialize the device
			// There might be no redundant blocks
			List<ConfigBlockBase> redundantConfigBlocks = new List<ConfigBlockBase>();
			byte failoverId = GetFailoverId( vo4e );
			DeviceType failoverDeviceType = GetFailoverDeviceType( vo4e );
			List<ConfigStructureZoneInfo> zoneInformationList = new List<ConfigStructureZoneInfo>();

			// create configuration blocks suitable for any networked amplifier processor for both the primary and redundant amplifiers
			CreateConfigBlocksForNetworkedAmplifierProcessor( worldCompilation, configId,
				vo4e, configBlocks, redundantConfigBlocks, failoverId, failoverDeviceType, zoneInformationList );

			// create control input and output configuration blocks for this device. And, depending on the
			// type of vo4e, create configuration blocks for the individual device pins
			CreateControlIOConfigBlocksForADevice( worldCompilation, configId, configBlocks, zoneInformationList, vo4e, vo4e.ControlInputs, vo4e.ControlOutputs );

			if ( vo4e.Secondary != null )
			{
				// The secondary's control I/O pass fills a separate list that is then discarded.
				// Both zone definition blocks below are built from the primary's
				// zoneInformationList.
				List<ConfigStructureZoneInfo> secondaryZoneInformationList = new List<ConfigStructureZoneInfo>();

				// create control input and output configuration blocks for this device. And, depending on the
				// type of vo4e, create configuration blocks for the individual device pins
				CreateControlIOConfigBlocksForADevice( worldCompilation, configId, redundantConfigBlocks, secondaryZoneInformationList, vo4e.Secondary, vo4e.ControlInputs, vo4e.ControlOutputs );
			}

			// add the control definition block to the world block list
			ConfigBlockZoneDefinitionList zoneDefinitionList = new ConfigBlockZoneDefinitionList( vo4e.GetDeviceTypeId(), zoneInformationList, Project.IsTeltetiaReleaseVersion );
			AddWorldConfigBlock( worldCompilation, zoneDefinitionList );
			AddToGuidList( configBlocks, zoneDefinitionList );
			if ( vo4e.Secondary != null )
			{
				// add the control definition block to the world block list
				zoneDefinitionList = new ConfigBlockZoneDefinitionList( vo4e.Secondary.GetDeviceTypeId(), zoneInformationList, Project.IsTeltetiaReleaseVersion );
				AddWorldConfigBlock( worldCompilation, zoneDefinitionList );
				AddToGuidList( redundantConfigBlocks, zoneDefinitionList );
			}

			// Bundle number 0 is used when CobraNet output is disabled. The bundle block is still
			// always created and sent.
			ushort bundleNumber = 0;
			if ( vo4e.CobraNetOutputEnabled )
			{
				bundleNumber = BundleAllocation.GetAllocatedBundleNumber( DeviceType.VO4e, vo4e.Id, 2 );
			}

			ConfigBlockBundle bundleConfigBlock = new ConfigBlockBundle( bundleNumber, 1, DeviceType.VO4e, vo4e.Id, 1, Project.IsTeltetiaReleaseVersion );
			AddWorldConfigBlock( worldCompilation, bundleConfigBlock );
			AddToGuidList( configBlocks, bundleConfigBlock );

			if ( vo4e.Secondary != null )
			{
				// The secondary reuses the primary's bundle number but is addressed by failoverId.
				// The bundle's device type is fixed as VO4E, not taken from failoverDeviceType.
				bundleConfigBlock = new ConfigBlockBundle( bundleNumber, 1, DeviceType.VO4e, failoverId, 1, Project.IsTeltetiaReleaseVersion );
				AddWorldConfigBlock( worldCompilation, bundleConfigBlock );
				AddToGuidList( redundantConfigBlocks, bundleConfigBlock );
			}

			// finally create the root block and add it to the specified world block list
			ConfigBlockRoot configBlock_amplifier = new ConfigBlockRoot( configId, vo4e.Name, vo4e.DeviceType, vo4e.Id, configBlocks, Project.IsTeltetiaReleaseVersion );
			AddWorldConfigBlock( worldCompilation, configBlock_amplifier );
			if ( vo4e.Secondary != null )
			{
				configBlock_amplifier = new ConfigBlockRoot( configId, vo4e.Secondary.Name, failoverDeviceType, failoverId, redundantConfigBlocks, Project.IsTeltetiaReleaseVersion );
				AddWorldConfigBlock( worldCompilation, configBlock_amplifier );
			}
		}

		/// <summary>
		/// Returns the secondary's id, or 0 when there is no failover partner.
		/// </summary>
		private byte GetFailoverId( NetworkedAmplifierProcessor amp )
		{
			byte failoverDeviceId = 0;

			if ( amp.Secondary != null )
			{
				failoverDeviceId = amp.Secondary.Id;
			}

			return failoverDeviceId;
		}

		/// <summary>
		/// Returns the secondary's device type, or the enum default when there is no failover
		/// partner.
		/// </summary>
		private DeviceType GetFailoverDeviceType( NetworkedAmplifierProcessor amp )
		{
			DeviceType failoverDeviceType = default( DeviceType );

			if ( amp.Secondary != null )
			{
				failoverDeviceType = amp.Secondary.DeviceType;
			}

			return failoverDeviceType;
		}
	}
}
