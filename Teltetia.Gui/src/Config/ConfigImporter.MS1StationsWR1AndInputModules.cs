/*
 * Copies settings from a parsed device configuration into the matching objects of the current
 * world, with one method pair per device kind. The Root variant only copies the root block's name.
 * The Config variant also walks the root block's GUID list, fetches each referenced child block
 * with GetConfigBlock, applies the block types it recognises, and marks many of the consumed
 * blocks as processed. Shared passes for descriptions, zones and page codes run before the
 * per-block loops. Each method ends by handing the objects it changed to
 * UpdateCoreCommand.Execute.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Commands;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Firmware.Package;
using Teltetia.Gui.Controls;
using Teltetia.Network;
using Teltetia.Network.Config;
using Teltetia.Resource;
using Teltetia.TTS.VoicePackage;

namespace Teltetia.Gui.Config
{
	public partial class ConfigImporter
	{
		/// <summary>
		/// Runs the shared passes for descriptions, background inputs, zones and page codes first,
		/// in that order. It then dispatches each child block of the MS-1 root by its block type.
		/// </summary>
		private void ProcessMS1Config(WorldConfigExtraction worldConfigExtraction, ConfigBlockRoot rootBlock)
		{
			// MS-1: extract the world-level settings from the MS-1 and store them on the world itself.
			World currentWorld = worldConfigExtraction.World;
			// The MS-1 is looked up by the root block's full device type id, while every other
			// device in this file is looked up by its device id alone.
			MS1 mixerStack = GetWorldMS1(currentWorld, rootBlock.Device.DeviceTypeId, true);

			ProcessDescriptionsInRootConfigBlock(worldConfigExtraction, mixerStack, rootBlock);

			ProcessAudiaBackgroundInputsInRootConfigBlock(worldConfigExtraction, rootBlock);

			ProcessZonesInRootConfigBlock(worldConfigExtraction, rootBlock);

			ProcessPageCodesInRootConfigBlock(worldConfigExtraction, rootBlock);

			// Each GUID entry names one child block, and its BlockType picks the branch. Entries
			// of any other type fall through every branch and are neither applied nor marked
			// processed here.
			foreach(ConfigBlockGUIDStructure guidStructure in rootBlock.GUIDs)
			{
				if(guidStructure.BlockId.BlockType == ConfigBlockTypes.BLOCK_MS1)
				{
					// The as cast yields null when the fetched block is not of the expected class,
					// so such an entry is skipped and left unmarked.
					ConfigBlockMS1 ms1ConfigBlock = GetConfigBlock(worldConfigExtraction, guidStructure) as ConfigBlockMS1;
					if(ms1ConfigBlock != null)
					{
						// NTP server and time zone are stored on the world rather than on the
						// MS-1, so they hold for the whole world.
						currentWorld.NtpServerAddress = ms1ConfigBlock.NTPServer;
						currentWorld.TimeZone = ms1ConfigBlock.TimeZone;
						MarkAsProcessed(ms1ConfigBlock);
					}
				}
				else if(guidStructure.BlockId.BlockType == ConfigBlockTypes.BLOCK_BUNDLE)
				{
					// Bundle assignment
					ConfigBlockBundle bundleConfigBlock = GetConfigBlock(worldConfigExtraction, guidStructure) as ConfigBlockBundle;
					if(bundleConfigBlock != null)
					{
						// Channel picks the MS-1 bundle slot: 1 goes to BaseBundle, and 2 to 8 go
						// to Bundle2 to Bundle8. Any other channel value changes nothing, but the
						// block is still marked processed. Convert.ToUInt16 throws
						// OverflowException for a bundle value outside 0 to 65535.
						switch(bundleConfigBlock.Channel)
						{
						case 1:
							mixerStack.BaseBundle = Convert.ToUInt16(bundleConfigBlock.Bundle);
							break;
						case 2:
							mixerStack.Bundle2 = Convert.ToUInt16(bundleConfigBlock.Bundle);
							break;
						case 3:
							mixerStack.Bundle3 = Convert.ToUInt16(bundleConfigBlock.Bundle);
							break;
						case 4:
							mixerStack.Bundle4 = Convert.ToUInt16(bundleConfigBlock.Bundle);
							break;
						case 5:
							mixerStack.Bundle5 = Convert.ToUInt16(bundleConfigBlock.Bundle);
							break;
						case 6:
							mixerStack.Bundle6 = Convert.ToUInt16(bundleConfigBlock.Bundle);
							break;
						case 7:
							mixerStack.Bundle7 = Convert.ToUInt16(bundleConfigBlock.Bundle);
							break;
						case 8:
							mixerStack.Bundle8 = Convert.ToUInt16(bundleConfigBlock.Bundle);
							break;
						}
						MarkAsProcessed(bundleConfigBlock);
					}
				}
				else if(guidStructure.BlockId.BlockType == ConfigBlockTypes.BLOCK_PINS)
				{
					// MS-1 pin configuration
					ConfigBlockPins pinsConfigBlock = GetConfigBlock(worldConfigExtraction, guidStructure) as ConfigBlockPins;
					if(pinsConfigBlock != null)
					{
						// The current and the pre-v15 pin blocks go through the same pin-group
						// handler into the same target list. Either format ends up in
						// mixerStack.PinGroups.
						ProcessPinGroupConfigStructures(pinsConfigBlock.PinGroups, mixerStack.PinGroups);
						MarkAsProcessed(pinsConfigBlock);
					}
				}
				else if(guidStructure.BlockId.BlockType == ConfigBlockTypes.BLOCK_PINS_DEPRECATEDV15)
				{
					// MS-1 pin configuration for previous versions.
					ConfigBlockPinsLegacy15 pinsConfigBlock = GetConfigBlock(worldConfigExtraction, guidStructure) as ConfigBlockPinsLegacy15;
					if(pinsConfigBlock != null)
					{
						ProcessPinGroupConfigStructures(pinsConfigBlock.PinGroups, mixerStack.PinGroups);
						MarkAsProcessed(pinsConfigBlock);
					}
				}
				else if(guidStructure.BlockId.BlockType == ConfigBlockTypes.BLOCK_PREAMBLE_MAP)
				{
					// Preamble map
					ConfigBlockPreambleMap preambleMapConfigBlock = GetConfigBlock(worldConfigExtraction, guidStructure) as ConfigBlockPreambleMap;
					if(preambleMapConfigBlock != null)
					{
						// The world's custom-preamble flag is overwritten by every preamble map
						// block met, so the last such block read decides it.
						worldConfigExtraction.World.CustomPreambles = preambleMapConfigBlock.WorldUsesCustomPreambles;

						mixerStack.PreambleMode = preambleMapConfigBlock.PreambleMode;
						// The mode chooses the list that is filled. Universe fills the
						// project-wide universe list. World fills the world's own list when the
						// world uses custom preambles, and the universe list otherwise. Any other
						// mode fills the MS-1's own list. For example, mode World with
						// WorldUsesCustomPreambles false writes to Project.Universe.Preambles.
						if(preambleMapConfigBlock.PreambleMode == PreambleMode.Universe)
						{
							ProcessPreambleBlocks(preambleMapConfigBlock, Project.Universe.Preambles);
						}
						else if(preambleMapConfigBlock.PreambleMode == PreambleMode.World)
						{
							if(preambleMapConfigBlock.WorldUsesCustomPreambles == true)
							{
								ProcessPreambleBlocks(preambleMapConfigBlock, worldConfigExtraction.World.Preambles);
							}
							else
							{
								ProcessPreambleBlocks(preambleMapConfigBlock, Project.Universe.Preambles);
							}
						}
						else
						{
							ProcessPreambleBlocks(preambleMapConfigBlock, mixerStack.Preambles);
						}
						MarkAsProcessed(preambleMapConfigBlock);
					}
				}
				else if(guidStructure.BlockId.BlockType == ConfigBlockTypes.BLOCK_PREAMBLE_MAP_DEPRECATED15)
				{
					// Preamble map for pre-v15 configs.
					ConfigBlockPreambleMapLegacyV15 legacyPreambleMapConfigBlock = GetConfigBlock(worldConfigExtraction, guidStructure) as ConfigBlockPreambleMapLegacyV15;
					if(legacyPreambleMapConfigBlock != null)
					{
						// Each legacy preamble is converted and appended to the MS-1's own list,
						// and the mode is set to World on every pass. An empty legacy list leaves
						// the mode unchanged.
						foreach(ConfigStructurePreambleLegacyV15 preambleOld in legacyPreambleMapConfigBlock.Preambles)
						{
							Preamble preamble = CreatePreambleFromLegacyPreambleConfigStructure(preambleOld);
							mixerStack.PreambleMode = PreambleMode.World;
							mixerStack.Preambles.Add(preamble);
						}
						MarkAsProcessed(legacyPreambleMapConfigBlock);
					}
				}
			}

			// The world is committed before the MS-1, and only after every block in the loop has
			// been applied.
			UpdateCoreCommand.Execute(currentWorld, true);
			UpdateCoreCommand.Execute(mixerStack, true);
		}

		private void ProcessWS4Root(WorldConfigExtraction worldConfigExtraction, ConfigBlockRoot rootBlock)
		{
			World currentWorld = worldConfigExtraction.World;
			// The emergency flag is worked out from the extraction and the root block, then passed
			// on to the station lookup.
			bool isEmergencyPagingStation = this.IsEmergencyPagingStation(worldConfigExtraction, rootBlock);
			// WS4 expects the preset station class here, whereas WS10 below expects
			// PagingStationNoPresets.
			PagingStationPreset paging = GetWorldPagingStation(currentWorld, new DeviceTypeId(DeviceType.WS4, rootBlock.Device.Id), isEmergencyPagingStation, true) as PagingStationPreset;
			paging.Name = rootBlock.Name;
			UpdateCoreCommand.Execute(paging, true);
		}

		private void ProcessWS4Config(WorldConfigExtraction worldConfigExtraction, ConfigBlockRoot rootBlock)
		{
			World currentWorld = worldConfigExtraction.World;
			bool isEmergencyPagingStation = this.IsEmergencyPagingStation(worldConfigExtraction, rootBlock);
			PagingStationPreset paging = GetWorldPagingStation(currentWorld, new DeviceTypeId(DeviceType.WS4, rootBlock.Device.Id), isEmergencyPagingStation, true) as PagingStationPreset;
			ProcessDescriptionsInRootConfigBlock(worldConfigExtraction, paging, rootBlock);
			// Descriptions are applied first, then the common paging-station root data, then the
			// XS4 blocks with the emergency flag passed through. The station is committed once at
			// the end.
			ProcessPagingStationRoot(worldConfigExtraction, rootBlock, paging);
			ProcessXS4(worldConfigExtraction, paging, rootBlock, isEmergencyPagingStation);
			UpdateCoreCommand.Execute(paging, true);
		}

		private void ProcessWS10Root(WorldConfigExtraction worldConfigExtraction, ConfigBlockRoot rootBlock)
		{
			World currentWorld = worldConfigExtraction.World;
			bool isEmergencyPagingStation = this.IsEmergencyPagingStation(worldConfigExtraction, rootBlock);
			PagingStationNoPresets paging = GetWorldPagingStation(currentWorld, new DeviceTypeId(DeviceType.WS10, rootBlock.Device.Id), isEmergencyPagingStation, true) as PagingStationNoPresets;
			paging.Name = rootBlock.Name;
			UpdateCoreCommand.Execute(paging, true);
		}

		private void ProcessWS10Config(WorldConfigExtraction worldConfigExtraction, ConfigBlockRoot rootBlock)
		{
			World currentWorld = worldConfigExtraction.World;
			bool isEmergencyPagingStation = this.IsEmergencyPagingStation(worldConfigExtraction, rootBlock);
			PagingStationNoPresets paging = GetWorldPagingStation(currentWorld, new DeviceTypeId(DeviceType.WS10, rootBlock.Device.Id), isEmergencyPagingStation, true) as PagingStationNoPresets;
			ProcessDescriptionsInRootConfigBlock(worldConfigExtraction, paging, rootBlock);
			ProcessPagingStationRoot(worldConfigExtraction, rootBlock, paging);
			// Follows the same sequence as the WS4 version but uses ProcessXS10 for the device
			// blocks.
			ProcessXS10(worldConfigExtraction, paging, rootBlock, isEmergencyPagingStation);
			UpdateCoreCommand.Execute(paging, true);
		}

		private void ProcessDS4Root(WorldConfigExtraction worldConfigExtraction, ConfigBlockRoot rootBlock)
		{
			World currentWorld = worldConfigExtraction.World;
			// DS4 always passes false as the emergency flag. The hard cast throws
			// InvalidCastException if the lookup returns another station class.
			DS4 paging = (DS4)GetWorldPagingStation(currentWorld, new DeviceTypeId(DeviceType.DS4, rootBlock.Device.Id), false, true);
			paging.Name = rootBlock.Name;
			UpdateCoreCommand.Execute(paging, true);
		}

		private void ProcessDS4Config(WorldConfigExtraction worldConfigExtraction, ConfigBlockRoot rootBlock)
		{
			World currentWorld = worldConfigExtraction.World;
			DS4 paging = (DS4)GetWorldPagingStation(currentWorld, new DeviceTypeId(DeviceType.DS4, rootBlock.Device.Id), false, true);
			ProcessDescriptionsInRootConfigBlock(worldConfigExtraction, paging, rootBlock);
			ProcessPagingStationRoot(worldConfigExtraction, rootBlock, paging);
			// DS4 shares the XS4 block handling with WS4, always with the emergency flag false.
			ProcessXS4(worldConfigExtraction, paging, rootBlock, false);
			UpdateCoreCommand.Execute(paging, true);
		}

		private void ProcessDS10Root(WorldConfigExtraction worldConfigExtraction, ConfigBlockRoot rootBlock)
		{
			World currentWorld = worldConfigExtraction.World;
			DS10 paging = (DS10)GetWorldPagingStation(currentWorld, new DeviceTypeId(DeviceType.DS10, rootBlock.Device.Id), false, true);
			paging.Name = rootBlock.Name;
			UpdateCoreCommand.Execute(paging, true);
		}

		private void ProcessDS10Config(WorldConfigExtraction worldConfigExtraction, ConfigBlockRoot rootBlock)
		{
			World currentWorld = worldConfigExtraction.World;
			DS10 paging = (DS10)GetWorldPagingStation(currentWorld, new DeviceTypeId(DeviceType.DS10, rootBlock.Device.Id), false, true);
			ProcessDescriptionsInRootConfigBlock(worldConfigExtraction, paging, rootBlock);
			ProcessPagingStationRoot(worldConfigExtraction, rootBlock, paging);
			// DS10 shares the XS10 block handling with WS10, always with the emergency flag false.
			ProcessXS10(worldConfigExtraction, paging, rootBlock, false);
			UpdateCoreCommand.Execute(paging, true);
		}

		private void ProcessWR1Root(WorldConfigExtraction worldConfigExtraction, ConfigBlockRoot rootBlock)
		{
			World currentWorld = worldConfigExtraction.World;
			Teltetia.Core.WR1 wr1 = GetWorldWR1(currentWorld, rootBlock.Device.Id, true);
			wr1.Name = rootBlock.Name;
			UpdateCoreCommand.Execute(wr1, true);
		}

		private void ProcessWR1Config(WorldConfigExtraction worldConfigExtraction, ConfigBlockRoot rootBlock)
		{
			World currentWorld = worldConfigExtraction.World;
			Teltetia.Core.WR1 wr1 = GetWorldWR1(currentWorld, rootBlock.Device.Id, true);
			ProcessDescriptionsInRootConfigBlock(worldConfigExtraction, wr1, rootBlock);

			ProcessZonesInRootConfigBlock(worldConfigExtraction, rootBlock);

			// Handles the WR1 settings block and system mute text, and ignores the end marker.
			// Other block types are skipped.
			foreach(ConfigBlockGUIDStructure guidStructure in rootBlock.GUIDs)
			{
				if(guidStructure.BlockId.BlockType == ConfigBlockTypes.BLOCK_WR1)
				{
					ConfigBlockWR1 wr1ConfigBlock = GetConfigBlock(worldConfigExtraction, guidStructure) as ConfigBlockWR1;
					if(wr1ConfigBlock != null)
					{
						// The block's zone number is resolved to a zone of the world. The level,
						// mute, inhibit and volume-range settings read from the WR1 block are
						// stored on that zone, not on the WR1 itself.
						Teltetia.Core.Zone handler = GetZoneReferenceCreatingIfNecessary(currentWorld, wr1ConfigBlock.Zone);

						handler.BackgroundLevel = wr1ConfigBlock.Level;
						handler.BackgroundMuted = wr1ConfigBlock.BackgroundMuted;
						handler.PagingInhibited = wr1ConfigBlock.PageInhibited;

						handler.VolumeRangeMax = wr1ConfigBlock.MaximumLevel;
						handler.VolumeRangeMin = wr1ConfigBlock.MinimumLevel;

						handler.AllowPagingInhibit = wr1ConfigBlock.AllowPageInhibit;

						// The zone is committed here on its own because the commit at the end of
						// the method covers only the WR1. If several WR1 blocks appear, the zone
						// from the last one stays linked.
						UpdateCoreCommand.Execute(handler, true);

						wr1.Zone = handler;
					}
				}
				else if(guidStructure.BlockId.BlockType == ConfigBlockTypes.BLOCK_ENDMARK)
				{
					// Do nothing.
				}
				else if(guidStructure.BlockId.BlockType == ConfigBlockTypes.BLOCK_SYSTEM_MUTE_TEXT && !CheckIfProcessed(guidStructure))
				{
					// The condition above skips entries already marked processed, so mute text
					// consumed earlier in the import is not overwritten by this device's copy.
					ConfigBlockSystemMuteText oldSystemMuteConfigBlock = GetConfigBlock(worldConfigExtraction, guidStructure) as ConfigBlockSystemMuteText;
					if(oldSystemMuteConfigBlock != null)
					{
						// Add the mute text from the device to the world.
						// Sometimes the WR1 only ships with the mute text configured, so we need to take it from the device in that case
						worldConfigExtraction.World.SystemMuteText = oldSystemMuteConfigBlock.SystemMuteText;
						MarkAsProcessed(oldSystemMuteConfigBlock);
					}
				}
			}

			UpdateCoreCommand.Execute(wr1, true);
		}

		private void ProcessVI6Root(WorldConfigExtraction worldConfigExtraction, ConfigBlockRoot rootBlock)
		{
			World currentWorld = worldConfigExtraction.World;
			Teltetia.Core.VI6 vi6 = GetWorldVI6(currentWorld, rootBlock.Device.Id, true);
			vi6.Name = rootBlock.Name;
			UpdateCoreCommand.Execute(vi6, true);
		}

		private void ProcessVI6Config(WorldConfigExtraction worldConfigExtraction, ConfigBlockRoot rootBlock)
		{
			World currentWorld = worldConfigExtraction.World;
			Teltetia.Core.VI6 vi6 = GetWorldVI6(currentWorld, rootBlock.Device.Id, true);
			ProcessDescriptionsInRootConfigBlock(worldConfigExtraction, vi6, rootBlock);

			ProcessZonesInRootConfigBlock(worldConfigExtraction, rootBlock);

			// Old versions just have bundle assignments for this device.
			foreach(ConfigBlockGUIDStructure bundleGuidStructure in rootBlock.GUIDs)
			{
				// A plain bundle block puts every input channel on that one bundle. Each channel's
				// bundle channel equals its own channel number, so input 3 goes out on bundle
				// channel 3.
				if(bundleGuidStructure.BlockId.BlockType == ConfigBlockTypes.BLOCK_BUNDLE)
				{
					ConfigBlockBundle bundleConfigBlock = GetConfigBlock(worldConfigExtraction, bundleGuidStructure) as ConfigBlockBundle;
					if(bundleConfigBlock != null)
					{
						foreach(Teltetia.Core.DeviceAudioInputChannel audioInputChannel in vi6.InputChannels)
						{
							// Bundle that we are sending from this input channel.
							audioInputChannel.Bundle = bundleConfigBlock.Bundle;

							// The bundle channel that this channel is outgoing on.
							audioInputChannel.BundleChannel = audioInputChannel.ChannelNumber;
						}
						MarkAsProcessed(bundleConfigBlock);
					}
				}
				else if(bundleGuidStructure.BlockId.BlockType == ConfigBlockTypes.BLOCK_VI6)
				{
					// CobraNet output bundles with sub-bundles.
					ConfigBlockVI6 bundleConfigBlock = GetConfigBlock(worldConfigExtraction, bundleGuidStructure) as ConfigBlockVI6;
					// This VI6 block is not marked processed here; the same entry is read again in
					// the later loop for channel types. Only transmitters with ChannelsInBundle
					// above zero are looked at.
					if(bundleConfigBlock != null)
					{
						List<ConfigStructureCobraNetTransmitter> transmitters = new List<ConfigStructureCobraNetTransmitter>();

						transmitters.Add(bundleConfigBlock.Transmitter1);
						transmitters.Add(bundleConfigBlock.Transmitter2);
						transmitters.Add(bundleConfigBlock.Transmitter3);
						transmitters.Add(bundleConfigBlock.Transmitter4);

						foreach(ConfigStructureCobraNetTransmitter transmitter in transmitters)
						{
							if(transmitter.ChannelsInBundle > 0)
							{
								// Bundle that we are outputting to.
								for(int i = 0; i < transmitter.SubMapForTransmitter.Length; ++i)
								{
									// Slot i of the sub-map names the input channel feeding bundle
									// channel i + 1, and 0 marks an empty slot. For example,
									// SubMap[2] = 5 routes input channel 5 to this transmitter's
									// bundle on bundle channel 3. An input named in several slots
									// or transmitters keeps the last one visited.
									byte source = transmitter.SubMapForTransmitter[i];
									if(source > 0)
									{
										// The map for this transmitter has this value as its source.
										foreach(Teltetia.Core.DeviceAudioInputChannel audioInputChannel in vi6.InputChannels)
										{
											if(audioInputChannel.ChannelNumber == source)
											{
												audioInputChannel.Bundle = transmitter.Bundle;

												// The bundle channel that this channel is routed to. Note there is always only one.
												audioInputChannel.BundleChannel = (byte)(i + 1);
												break;
											}
										}
									}
								}
							}
						}
					}
				}
			}

			// DA-1s.
			foreach(Teltetia.Core.DeviceAudioInputChannel inputChannel in vi6.InputChannels)
			{
				// Per-channel audio input processing runs after the bundle assignments above have
				// been written to the channels.
				ProcessAudioInputChannel(worldConfigExtraction, rootBlock, inputChannel, inputChannel.ChannelNumber);
			}

			// Background inputs and zone routing
			ProcessBackgroundInputChannelZoneAssignmentsInRootConfigBlock(worldConfigExtraction, rootBlock);

			// Page codes
			ProcessPageCodesInRootConfigBlock(worldConfigExtraction, rootBlock);

			// Control inputs
			for(int i = 0; i < vi6.ControlInputs.Count; ++i)
			{
				Teltetia.Core.DeviceControlInput input = vi6.ControlInputs[i];
				ProcessControlInput(worldConfigExtraction, rootBlock, input, input.ChannelNumber);
			}

			// Control outputs
			for(int i = 0; i < vi6.ControlOutputs.Count; ++i)
			{
				Teltetia.Core.DeviceControlOutput output = vi6.ControlOutputs[i];
				// Each control output is handled with the whole output list and its own index as
				// well as its channel number. The VI8 version passes the same arguments.
				ProcessControlOutput(worldConfigExtraction, rootBlock, output, output.ChannelNumber, vi6.ControlOutputs, i, false);
			}

			// A second pass over the same GUID list applies channel types, phantom power,
			// preambles and PX6 page codes after all the per-channel processing above.
			foreach (ConfigBlockGUIDStructure chTypeGuidStructure in rootBlock.GUIDs)
			{
				if (chTypeGuidStructure.BlockId.BlockType == ConfigBlockTypes.BLOCK_VI6)
				{
					ConfigBlockVI6 vi6ConfigBlock = GetConfigBlock(worldConfigExtraction, chTypeGuidStructure) as ConfigBlockVI6;
					if (vi6ConfigBlock != null)
					{
						// Channel types are written by fixed index, CH1Type to index 0 through
						// CH6Type to index 5, so the VI6 must have at least six input channels.
						// The legacy block is applied the same way.
						vi6.InputChannels[0].InputChannelType = vi6ConfigBlock.CH1Type;
						vi6.InputChannels[1].InputChannelType = vi6ConfigBlock.CH2Type;
						vi6.InputChannels[2].InputChannelType = vi6ConfigBlock.CH3Type;
						vi6.InputChannels[3].InputChannelType = vi6ConfigBlock.CH4Type;
						vi6.InputChannels[4].InputChannelType = vi6ConfigBlock.CH5Type;
						vi6.InputChannels[5].InputChannelType = vi6ConfigBlock.CH6Type;
					}
				}
				else if (chTypeGuidStructure.BlockId.BlockType == ConfigBlockTypes.BLOCK_VI6_DEPRECATED)
				{
					ConfigBlockVI6Legacy15 vi6ConfigBlock = GetConfigBlock(worldConfigExtraction, chTypeGuidStructure) as ConfigBlockVI6Legacy15;
					if (vi6ConfigBlock != null)
					{
						vi6.InputChannels[0].InputChannelType = vi6ConfigBlock.CH1Type;
						vi6.InputChannels[1].InputChannelType = vi6ConfigBlock.CH2Type;
						vi6.InputChannels[2].InputChannelType = vi6ConfigBlock.CH3Type;
						vi6.InputChannels[3].InputChannelType = vi6ConfigBlock.CH4Type;
						vi6.InputChannels[4].InputChannelType = vi6ConfigBlock.CH5Type;
						vi6.InputChannels[5].InputChannelType = vi6ConfigBlock.CH6Type;
					}
				}
				else if (chTypeGuidStructure.BlockId.BlockType == ConfigBlockTypes.BLOCK_MIC_PHANTOM)
				{
					ConfigBlockMicPhantomPower microphonePhantomPower = GetConfigBlock(worldConfigExtraction, chTypeGuidStructure) as ConfigBlockMicPhantomPower;
					if (microphonePhantomPower != null)
					{
						// The phantom-power block names a 1-based channel, which is turned into a
						// 0-based index here; channel 1 writes InputChannels[0].
						int channel = microphonePhantomPower.GetChannelNumber();
						vi6.InputChannels[channel - 1].PhantomPower = microphonePhantomPower.PhantomPower;
					}
				}
				else if (chTypeGuidStructure.BlockId.BlockType == ConfigBlockTypes.BLOCK_PREAMBLE_MAP)
				{
					// Preamble map
					ConfigBlockPreambleMap preambleMapConfigBlock = GetConfigBlock(worldConfigExtraction, chTypeGuidStructure) as ConfigBlockPreambleMap;
					if (preambleMapConfigBlock != null)
					{
						// Works the same way as the MS-1 preamble handling, but the VI6's own list
						// is the target for modes other than Universe and World.
						worldConfigExtraction.World.CustomPreambles = preambleMapConfigBlock.WorldUsesCustomPreambles;

						vi6.PreambleMode = preambleMapConfigBlock.PreambleMode;
						if(preambleMapConfigBlock.PreambleMode == PreambleMode.Universe)
						{
							ProcessPreambleBlocks(preambleMapConfigBlock, Project.Universe.Preambles);
						}
						else if(preambleMapConfigBlock.PreambleMode == PreambleMode.World)
						{
							if(preambleMapConfigBlock.WorldUsesCustomPreambles == true)
							{
								ProcessPreambleBlocks(preambleMapConfigBlock, worldConfigExtraction.World.Preambles);
							}
							else
							{
								ProcessPreambleBlocks(preambleMapConfigBlock, Project.Universe.Preambles);
							}
						}
						else
						{
							ProcessPreambleBlocks(preambleMapConfigBlock, vi6.Preambles);
						}
						MarkAsProcessed(preambleMapConfigBlock);
					}
				}
				else if(chTypeGuidStructure.BlockId.BlockType == ConfigBlockTypes.BLOCK_PREAMBLE_MAP_DEPRECATED15)
				{
					// Preamble map
					ConfigBlockPreambleMapLegacyV15 legacyPreambleMapConfigBlock = GetConfigBlock(worldConfigExtraction, chTypeGuidStructure) as ConfigBlockPreambleMapLegacyV15;
					if(legacyPreambleMapConfigBlock != null)
					{
						// Each legacy preamble is appended to the VI6's own list and the mode is
						// set to World, as in the MS-1 version.
						foreach(ConfigStructurePreambleLegacyV15 preambleOld in legacyPreambleMapConfigBlock.Preambles)
						{
							Preamble preamble = CreatePreambleFromLegacyPreambleConfigStructure(preambleOld);
							vi6.PreambleMode = PreambleMode.World;
							vi6.Preambles.Add(preamble);
						}
						MarkAsProcessed(legacyPreambleMapConfigBlock);
					}
				}

				else if(chTypeGuidStructure.BlockId.BlockType == ConfigBlockTypes.BLOCK_PX6)
				{
					// A PX6 block is read through the xS4 block class. Its PageCodes array holds
					// one page number per input channel, in channel order.
					ConfigBlockxS4 page = GetConfigBlock(worldConfigExtraction, chTypeGuidStructure) as ConfigBlockxS4;
					if(page != null)
					{
						// Channel CH takes PageCodes[CH - 1], so a three-entry array sets channels
						// 1 to 3 and leaves the rest untouched. Each matched channel is committed
						// at once.
						for(int CH = 1; CH <= page.PageCodes.Length; CH++)
						{
							foreach (Teltetia.Core.DeviceAudioInputChannel inputChannel in vi6.InputChannels)
							{
								if (inputChannel.ChannelNumber == CH)
								{
									inputChannel.PageCode = currentWorld.FindPageCodeByPageNo(page.PageCodes[CH - 1]);
									UpdateCoreCommand.Execute(inputChannel, true);
									break;
								}
							}
						}
					}
				}
			}

			// The VI6 itself is committed last, after every pass above.
			UpdateCoreCommand.Execute(vi6, true);
		}

		private void ProcessVI8Root(WorldConfigExtraction worldConfigExtraction, ConfigBlockRoot rootBlock)
		{
			World currentWorld = worldConfigExtraction.World;
			Teltetia.Core.VI8 vi8 = GetWorldVI8(currentWorld, rootBlock.Device.Id, true);
			vi8.Name = rootBlock.Name;
			UpdateCoreCommand.Execute(vi8, true);
		}

		private void ProcessVI8Config(WorldConfigExtraction worldConfigExtraction, ConfigBlockRoot rootBlock)
		{
			World currentWorld = worldConfigExtraction.World;
			Teltetia.Core.VI8 vi8 = GetWorldVI8(currentWorld, rootBlock.Device.Id, true);
			ProcessDescriptionsInRootConfigBlock(worldConfigExtraction, vi8, rootBlock);

			ProcessZonesInRootConfigBlock(worldConfigExtraction, rootBlock);

			ProcessPageCodesInRootConfigBlock(worldConfigExtraction, rootBlock);

			// DA-1s.
			foreach(Teltetia.Core.DeviceAudioInputChannel inputChannel in vi8.InputChannels)
			{
				ProcessAudioInputChannel(worldConfigExtraction, rootBlock, inputChannel, inputChannel.ChannelNumber);
			}

			// Output bundles
			foreach(ConfigBlockGUIDStructure guidStructure in rootBlock.GUIDs)
			{
				if(guidStructure.BlockId.BlockType == ConfigBlockTypes.BLOCK_BUNDLE)
				{
					ConfigBlockBundle bundleConfigBlock = GetConfigBlock(worldConfigExtraction, guidStructure) as ConfigBlockBundle;
					if(bundleConfigBlock != null)
					{
						// Either this block is for a specific channel, or it is for the entire device.
						int channelIndex = bundleConfigBlock.Channel - 1;
						// Channel is 1-based. A value from 1 to the channel count sets that
						// input's bundle and bundle channel, so Channel 3 writes InputChannels[2].
						// A value of 0 gives index -1 and, like any value past the count, sets the
						// device-wide bundle instead.
						if(channelIndex >= 0 && channelIndex < vi8.InputChannels.Count)
						{
							// Per-channel
							vi8.InputChannels[channelIndex].Bundle = bundleConfigBlock.Bundle;
							vi8.InputChannels[channelIndex].BundleChannel = bundleConfigBlock.BundleChannel;
						}
						else
						{
							// Device-wide
							vi8.Bundle = bundleConfigBlock.Bundle;
						}
						MarkAsProcessed(bundleConfigBlock);
					}
				}
			}

			// Control inputs
			for(int i = 0; i < vi8.ControlInputs.Count; ++i)
			{
				Teltetia.Core.DigitalControlInput input = vi8.ControlInputs[i];
				// VI8 control inputs are digital and go through ProcessDigitalControlInput, which
				// also receives the list index.
				ProcessDigitalControlInput(worldConfigExtraction, rootBlock, input, input.ChannelNumber, i);
			}

			// Control outputs
			for(int i = 0; i < vi8.ControlOutputs.Count; ++i)
			{
				Teltetia.Core.DeviceControlOutput output = vi8.ControlOutputs[i];
				ProcessControlOutput(worldConfigExtraction, rootBlock, output, output.ChannelNumber, vi8.ControlOutputs, i, false);
			}

			foreach(ConfigBlockGUIDStructure chTypeGuidStructure in rootBlock.GUIDs)
			{
				if(chTypeGuidStructure.BlockId.BlockType == ConfigBlockTypes.BLOCK_VI8)
				{
					ConfigBlockVI8 vi8ConfigBlock = GetConfigBlock(worldConfigExtraction, chTypeGuidStructure) as ConfigBlockVI8;
					if(vi8ConfigBlock != null)
					{
						// Copies the monitoring, daisy-chain and secondary-fault alarm settings to
						// the VI8. This block is not marked processed.
						vi8.StatusMonitoringEnabled = vi8ConfigBlock.StatusMonitoringEnabled;
						vi8.SIDaisyChainingConfiguration = vi8ConfigBlock.SIDaisyChainingConfiguration;
						vi8.SODaisyChainingConfiguration = vi8ConfigBlock.SODaisyChainingConfiguration;
						vi8.SecondaryPSUFaultTriggersAlarm = vi8ConfigBlock.SecondaryPSUFaultTriggersAlarm;
						vi8.SecondaryNetworkFaultTriggersAlarm = vi8ConfigBlock.SecondaryNetworkFaultTriggersAlarm;
					}
				}
				if(chTypeGuidStructure.BlockId.BlockType == ConfigBlockTypes.BLOCK_PAGING_INPUT)
				{
					ConfigBlockPagingInput pagingType = GetConfigBlock(worldConfigExtraction, chTypeGuidStructure) as ConfigBlockPagingInput;
					if(pagingType != null)
					{
						// The input channel comes from the specific block id rather than the block
						// body, converted from 1-based to a 0-based index.
						int channel = ConfigBlockBase.GetDeviceItemFromSpecificId(chTypeGuidStructure.BlockId.SpecificBlockId) - 1;
						vi8.InputChannels[channel].SourceType = pagingType.SourceType;
						vi8.InputChannels[channel].SignalPresent = pagingType.SignalPresentMode;

						// Page codes are adjusted by 1000 for emergency ones.
						if(pagingType.PageCodeNo > (int)ConfigOffsets.EmergencyPageCodeOffset)
						{
							// A page number above the emergency offset refers to an emergency page
							// code, and subtracting the offset gives its number. With the offset
							// of 1000 noted above, 1003 looks up emergency code 3. A value equal
							// to the offset or below takes the normal page-code path.
							ushort pageCodeNo = (ushort)(pagingType.PageCodeNo - (int)ConfigOffsets.EmergencyPageCodeOffset);

							vi8.InputChannels[channel].EmergencyPageCode = currentWorld.FindEmergencyPageCodeByPageNo(pageCodeNo);
						}
						else
						{
							vi8.InputChannels[channel].PageCode = currentWorld.FindPageCodeByPageNo(pagingType.PageCodeNo);
						}
					}
				}
			}

			// The VI8 is committed once, after both passes over the block list.
			UpdateCoreCommand.Execute(vi8, true);
		}
	}
}
