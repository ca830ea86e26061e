/*
 * Imports per-device settings from an extracted world configuration into the in-memory model:
 * VoIP1 lines and cards, Telco control inputs, GPIO1 and ANC devices, and XS4 and XS10 paging
 * stations. Each method finds or creates its target object by line, card, channel, key or device
 * id. It fetches the typed block through GetConfigBlock and copies the block's fields across.
 * VoIP1 and GPIO1 parameter blocks are also passed to MarkAsProcessed. Page codes and emergency
 * page codes are resolved against the World by page number, with emergency numbers first reduced
 * by ConfigOffsets.EmergencyPageCodeOffset. Page code entries and the GPIO1, XS10 and ANC devices
 * are committed through UpdateCoreCommand.Execute.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using Teltetia.Core;
using Teltetia.Core.Xml;
using Teltetia.Devices;
using Teltetia.Network;
using Teltetia.Network.Config;
using Teltetia.BusinessLayer.Commands;
using DevExpress.XtraEditors;

namespace Teltetia.Gui.Config
{
    public partial class ConfigImporter
    {
        #region VoIP1 "Device" Specific ConfigBlock Processing

        /// <summary>
        /// Processes config blocks for a single line of a VoIP1 Device.
        /// </summary>
        /// <param name="worldConfigExtraction">Object containing the extracted world config.</param>
        /// <param name="guid">The guid of the config block to process.</param>
        /// <param name="device">The VoIP1 device to update.</param>
        private void ProcessVoIP1LineConfigBlock(WorldConfigExtraction worldConfigExtraction, ConfigBlockGUIDStructure guid, VoIP1 device)
        {
            // The channel part of the block's specific id selects the line. The line, voice, tone
            // and call blocks of one channel therefore all resolve to the same VoIP1Line.
            byte lineNumber = ConfigBlockBase.GetDeviceChannelFromSpecificId(guid.BlockId.SpecificBlockId);

            // Linear search by LineNumber. The first match wins, so if the device already held two
            // lines with the same number, only the first would be updated.
            VoIP1Line line = null;
            foreach (VoIP1Line configuredLine in device.Lines)
            {
                if (configuredLine.LineNumber == lineNumber)
                {
                    line = configuredLine;
                    break;
                }
            }

            // A line seen for the first time is created with only its owning device and number
            // set, then appended to device.Lines. Whichever of the four block kinds arrives first
            // for a channel creates the line, and the later ones reuse it.
            if (line == null)
            {
                line = new VoIP1Line();
                line.HardwareDevice = device;
                line.LineNumber = lineNumber;
                device.Lines.Add(line);
            }

            // The voice, tone and call branches write into this live-control object. The main line
            // block writes to the line itself and its AdvancedOptions. The as-cast yields null
            // when LiveControl holds another type.
            VoIP1LineLiveControl lineLiveControl = line.LiveControl as VoIP1LineLiveControl;

            // The block type selects one of four branches. A block of any other type still causes
            // the line to be found or created, but copies nothing into it.
            if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_VOIP1_LINE)
            {
                // The as-cast gives null when the block is absent from the extraction or is of an
                // unexpected class. In that case the block is neither marked nor copied, and the
                // line keeps its previous values.
                ConfigBlockVoIP1Line voipLineConfig = GetConfigBlock(worldConfigExtraction, guid) as ConfigBlockVoIP1Line;
                if (voipLineConfig != null)
                {
                    // Marking happens only once the block has been obtained with the expected
                    // type, so blocks skipped by the null check stay unmarked.
                    MarkAsProcessed(voipLineConfig);
                    // Every value below overwrites what an existing line held; nothing is merged
                    // with prior settings.
                    line.Enabled = voipLineConfig.Enable;
                    line.Name = voipLineConfig.Name;
                    line.Description = voipLineConfig.Description;

                    //Placing ip packets inside a envelope
                    line.SipsKeyword                = voipLineConfig.SipsKeyword;

                    // Sip Stack
                    line.SipExtension               = voipLineConfig.Sip.ExtensionName;
                    line.SipDisplayName             = voipLineConfig.Sip.DisplayName;
                    line.SipDomain                  = voipLineConfig.Sip.Domain;
                    line.AuthenticationUser         = voipLineConfig.Sip.AuthUser;
                    line.AuthenticationPassword     = voipLineConfig.Sip.AuthPassword;
                    line.ProxyAddress               = voipLineConfig.Sip.ProxyAddress;
                    line.ProxyPort                  = voipLineConfig.Sip.ProxyPort;
                    line.ProxyVendor                = voipLineConfig.Sip.ProxyVendor;
                    line.OutboundProxyAddress       = voipLineConfig.Sip.OutboundProxyAddress;
                    line.OutboundProxyPort          = voipLineConfig.Sip.OutboundProxyPort;
                    line.RegistrationExpiration     = voipLineConfig.Sip.RegistrationExpiration;
                    // line.REGISTER            -> Phone is sending the REGISTER message so it is not part of the configuration
                    line.SipSignallingPort          = voipLineConfig.Sip.SignallingPort;
                    line.SipT1Timer                 = voipLineConfig.Sip.T1Timer;
                    line.SipRetransmitTimeout       = voipLineConfig.Sip.RetransmitTimeout;
                    line.SessionTimerEnable         = voipLineConfig.Sip.SessionTimerEnable;
                    line.SessionRefresher           = voipLineConfig.Sip.SessionRefresher;
                    line.SessionExpiration          = voipLineConfig.Sip.SessionExpiration;
                    line.SessionMinimumExpiration   = voipLineConfig.Sip.SessionMinimumExpiration;
                    line.Prack                      = voipLineConfig.Sip.Prack;

                    // Advanced Options
                    line.AdvancedOptions.CallerIdEnable     = voipLineConfig.CallFeatures.CallerIdEnable;
                    line.AdvancedOptions.UseOneAudioFormat  = voipLineConfig.CallFeatures.UseOneAudioFormat;

                    // TCP
                    line.AdvancedOptions.TCPFastRetransmit      = voipLineConfig.Tcp.FastRetransmit;
                    line.AdvancedOptions.TCPNoDelay             = voipLineConfig.Tcp.NoDelay;
                    line.AdvancedOptions.TCPPawEnable           = voipLineConfig.Tcp.PawEnable;
                    line.AdvancedOptions.TCPProvideTimeStamp    = voipLineConfig.Tcp.ProvideTimeStamp;
                    line.AdvancedOptions.TCPRttAlgorithmEnable  = voipLineConfig.Tcp.RttAlgorithmEnable;
                    line.AdvancedOptions.TCPPermitSACK          = voipLineConfig.Tcp.SackPermit;
                    line.AdvancedOptions.TCPSendSACK            = voipLineConfig.Tcp.SackSend;
                    line.AdvancedOptions.TCPUsePeerMSS          = voipLineConfig.Tcp.UsePeerMss;

                    // RTP
                    line.AdvancedOptions.EncodingRate           = voipLineConfig.Rtp.EncodingRate;
                    line.AdvancedOptions.RTPPortEnd             = voipLineConfig.Rtp.PortEnd;
                    line.AdvancedOptions.RTPPortStart           = voipLineConfig.Rtp.PortStart;
                    line.AdvancedOptions.SRTP                   = voipLineConfig.Rtp.SRTP;
                    line.AdvancedOptions.StaticRTPPortEnable    = voipLineConfig.Rtp.StaticRtpPortEnable;

                    // QOS
                    line.AdvancedOptions.L3CallControlToS.MaxReliability    = voipLineConfig.QoS.L3CallControlToS.MaxReliability;
                    line.AdvancedOptions.L3CallControlToS.MaxThroughput     = voipLineConfig.QoS.L3CallControlToS.MaxThroughput;
                    line.AdvancedOptions.L3CallControlToS.MinCost           = voipLineConfig.QoS.L3CallControlToS.MinCost;
                    line.AdvancedOptions.L3CallControlToS.MinDelay          = voipLineConfig.QoS.L3CallControlToS.MinDelay;
                    line.AdvancedOptions.L3CallControlToS.Precedence        = voipLineConfig.QoS.L3CallControlToS.Precedence;

                    line.AdvancedOptions.L3RTPToS.MaxReliability            = voipLineConfig.QoS.L3RtpToS.MaxReliability;
                    line.AdvancedOptions.L3RTPToS.MaxThroughput             = voipLineConfig.QoS.L3RtpToS.MaxThroughput;
                    line.AdvancedOptions.L3RTPToS.MinCost                   = voipLineConfig.QoS.L3RtpToS.MinCost;
                    line.AdvancedOptions.L3RTPToS.MinDelay                  = voipLineConfig.QoS.L3RtpToS.MinDelay;
                    line.AdvancedOptions.L3RTPToS.Precedence                = voipLineConfig.QoS.L3RtpToS.Precedence;

                    line.AdvancedOptions.L2CallControlUserPriority          = voipLineConfig.QoS.L2CallControlPriority;
                    line.AdvancedOptions.L2RTPUserPriority                  = voipLineConfig.QoS.L2RtpPriority;
                    line.AdvancedOptions.L3CallControlTraffic               = voipLineConfig.QoS.L3CallControlDiffServ;
                    line.AdvancedOptions.L3RTPTraffic                       = voipLineConfig.QoS.L3RtpDiffServ;

                    // Nat
                    line.AdvancedOptions.KeepAliveInterval      = voipLineConfig.Nat.KeepAliveInterval;
                    line.AdvancedOptions.KeepAliveMode          = voipLineConfig.Nat.KeepAliveMode;
                    // Static NAT and STUN values are copied regardless of their enable flags, so
                    // addresses and ports are preserved even when the feature is switched off.
                    line.AdvancedOptions.NATStaticPublicAddress = voipLineConfig.Nat.NatPublicAddress;
                    line.AdvancedOptions.NATStaticRTPPort       = voipLineConfig.Nat.NatRtpPort;
                    line.AdvancedOptions.NATStaticSignalingPort = voipLineConfig.Nat.NatSignallingPort;
                    line.AdvancedOptions.NATStaticEnable        = voipLineConfig.Nat.NatStaticEnable;
                    line.AdvancedOptions.STUNEnable             = voipLineConfig.Nat.StunEnable;
                    line.AdvancedOptions.STUNServerAddress      = voipLineConfig.Nat.StunServerAddress;
                    line.AdvancedOptions.STUNServerPort         = voipLineConfig.Nat.StunServerPort;
                }
            }
            else if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_VOIP1_LINE_VOICE)
            {
                ConfigBlockVoIP1LineVoiceFeatures voipLineVoiceFeaturesConfig = GetConfigBlock(worldConfigExtraction, guid) as ConfigBlockVoIP1LineVoiceFeatures;
                if (voipLineVoiceFeaturesConfig != null)
                {
                    MarkAsProcessed(voipLineVoiceFeaturesConfig);

                    // Voice activity detection settings go to the live-control object, not to the
                    // line.
                    lineLiveControl.VadEnable = voipLineVoiceFeaturesConfig.VadEnable;
                    lineLiveControl.VadThreshold = voipLineVoiceFeaturesConfig.VadThreshold;

                    // The codec list is cleared and rebuilt, so the block's order replaces the
                    // existing list entirely. A block with no codecs leaves the line with an empty
                    // list, and duplicate entries in the block stay duplicated.
                    lineLiveControl.Codecs.Clear();
                    foreach (ConfigStructureVoIP1LineCodec structureCodec in voipLineVoiceFeaturesConfig.Codecs)
                    {
                        // Each entry becomes a fresh VoIP1CodecInfo carrying its enable flag and
                        // its minimum and maximum jitter buffer; existing codec objects are not
                        // reused.
                        VoIP1CodecInfo codec = new VoIP1CodecInfo();
                        codec.Codec             = structureCodec.Codec;
                        codec.Enable            = structureCodec.Enable;
                        codec.MaxJitterBuffer   = structureCodec.MaxJitterBuffer;
                        codec.MinJitterBuffer   = structureCodec.MinJitterBuffer;
                        lineLiveControl.Codecs.Add(codec);
                    }
                }
            }
            else if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_VOIP1_LINE_TONES)
            {
                ConfigBlockVoIP1LineTones voipLineTonesConfig = GetConfigBlock(worldConfigExtraction, guid) as ConfigBlockVoIP1LineTones;
                if (voipLineTonesConfig != null)
                {
                    MarkAsProcessed(voipLineTonesConfig);

                    // Tone and DTMF settings are copied one to one; the block's
                    // OutOfBandDtmfPayloadType is stored in OutOfBandDtmfPayload.
                    lineLiveControl.CallProgressToneLevel   = voipLineTonesConfig.CallProgressToneLevel;
                    lineLiveControl.DtmfOffTime             = voipLineTonesConfig.DtmfOffTime;
                    lineLiveControl.DtmfOnTime              = voipLineTonesConfig.DtmfOnTime;
                    lineLiveControl.DtmfViaSIPInfo          = voipLineTonesConfig.DtmfViaSIPInfo;
                    lineLiveControl.LocalDtmfLevel          = voipLineTonesConfig.LocalDtmfLevel;
                    lineLiveControl.LocalDtmfMute           = voipLineTonesConfig.LocalDtmfMute;
                    lineLiveControl.OutOfBandDtmfEnable     = voipLineTonesConfig.OutOfBandDtmfEnable;
                    lineLiveControl.OutOfBandDtmfPayload    = voipLineTonesConfig.OutOfBandDtmfPayloadType;
                }
            }
            else if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_VOIP1_LINE_CALL)
            {
                ConfigBlockVoIP1LineCallFeatures voipLineCallFeatureConfig = GetConfigBlock(worldConfigExtraction, guid) as ConfigBlockVoIP1LineCallFeatures;
                if (voipLineCallFeatureConfig != null)
                {
                    MarkAsProcessed(voipLineCallFeatureConfig);

                    // Only these three call features come from this block; any other live-control
                    // settings are left as they were.
                    lineLiveControl.AutoAnswerRingCount = voipLineCallFeatureConfig.AutoAnswerRingCount;
                    lineLiveControl.DirectURLDialing    = voipLineCallFeatureConfig.DirectUrlDialing;
                    lineLiveControl.RFC2543StyleHold    = voipLineCallFeatureConfig.Rfc2543StyleHold;
                }
            }
        }

        /// <summary>
        /// Processes config blocks for a TelcoDevice.
        /// </summary>
        /// <param name="worldConfigExtraction">Object containing the extracted world config.</param>
        /// <param name="guid">The guid of the config block to process.</param>
        /// <param name="world">The world the device belongs to.</param>
        /// <param name="device">The Telco device to update.</param>
        private void ProcessTelcoDeviceVirtualControlInputBlock(WorldConfigExtraction worldConfigExtraction, ConfigBlockGUIDStructure guid, World world, TelcoDevice device, List<ConfigBlockControlInput> controlInputBlocks)
        {
            // The item part of the specific id is the control input's channel number. It is a
            // ushort here, whereas VoIP1 lines and cards use a byte channel.
            ushort deviceItem = ConfigBlockBase.GetDeviceItemFromSpecificId(guid.BlockId.SpecificBlockId);

            // Find-or-create by ChannelNumber, as for VoIP1 lines. A new control input gets only
            // its channel number before being appended to device.ControlInputs.
            DeviceControlInput controlInput = null;
            foreach (DeviceControlInput configuredControlInput in device.ControlInputs)
            {
                if (configuredControlInput.ChannelNumber == deviceItem)
                {
                    controlInput = configuredControlInput;
                    break;
                }
            }

            if (controlInput == null)
            {
                controlInput = new DeviceControlInput();
                controlInput.ChannelNumber = deviceItem;
                device.ControlInputs.Add(controlInput);
            }

            // All three handled block kinds share the control input located above. Any other block
            // type is ignored once the input exists.
            switch (guid.BlockId.BlockType)
            {
                case ConfigBlockTypes.BLOCK_CONTROL_INPUT:
                    // After the generic processing, the same block is fetched again and appended
                    // to the caller-owned controlInputBlocks list for the later control output
                    // pass. A missing or mistyped block is not added, and processing the same guid
                    // twice adds it twice.
                    ProcessControlInputBlock(worldConfigExtraction, guid, world, controlInput);

                    // Save control input block for processing control output
                    ConfigBlockControlInput controlInputBlock = GetConfigBlock(worldConfigExtraction, guid) as ConfigBlockControlInput;
                    if (controlInputBlock != null)
                    {
                        controlInputBlocks.Add(controlInputBlock);
                    }
                    break;
                case ConfigBlockTypes.BLOCK_INCHAN_USER:
                    // User audio input events and zone state input events are delegated to their
                    // own processors, each receiving the same world and control input.
                    ProcessUserAudioInputEventBlock(worldConfigExtraction, guid, world, controlInput);
                    break;
                case ConfigBlockTypes.BLOCK_ZONE_STATE_INPUT_EVENT:
                    ProcessZoneStateInputEventBlock(worldConfigExtraction, guid, world, controlInput);
                    break;
            }
        }

        /// <summary>
        /// Processes config blocks for a single card of a VoIP1 Device.
        /// </summary>
        /// <param name="worldConfigExtraction">Object containing the extracted world config.</param>
        /// <param name="guid">The guid of the config block to process.</param>
        /// <param name="device">The VoIP1 device to update.</param>
        private void ProcessVoIP1CardConfigBlock(WorldConfigExtraction worldConfigExtraction, ConfigBlockGUIDStructure guid, VoIP1 device)
        {
            // Card blocks use the same channel field as line blocks, read here as the card number.
            byte cardNumber = ConfigBlockBase.GetDeviceChannelFromSpecificId(guid.BlockId.SpecificBlockId);

            // Find-or-create by CardNumber. A new card gets its owning device and number and is
            // appended to device.Cards before any settings are copied.
            VoIP1Card card = null;
            foreach (VoIP1Card configuredCard in device.Cards)
            {
                if (configuredCard.CardNumber == cardNumber)
                {
                    card = configuredCard;
                    break;
                }
            }

            if (card == null)
            {
                card = new VoIP1Card();                
                card.HardwareDevice = device;
                card.CardNumber = cardNumber;
                device.Cards.Add(card);
            }

            // Only BLOCK_VOIP1_CARD is handled; any other block type leaves the card as found or
            // just created.
            if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_VOIP1_CARD)
            {
                ConfigBlockVoIP1Card voIP1CardConfig = GetConfigBlock(worldConfigExtraction, guid) as ConfigBlockVoIP1Card;
                if (voIP1CardConfig != null)
                {
                    MarkAsProcessed(voIP1CardConfig);

                    // Country is stored on the device rather than on the card. With several card
                    // blocks, the one processed last decides it: if card 1 carries one country and
                    // card 2 another, and card 2 is processed second, the device ends with card
                    // 2's value.
                    device.Country = voIP1CardConfig.Country;

                    // Network Options - General
                    card.DhcpEnable         = voIP1CardConfig.NetworkGeneral.DhcpEnable;
                    // The DHCP flag and the static addressing are both copied, so the IP address,
                    // mask, gateway and DNS values survive even when DhcpEnable is set.
                    card.PrimaryDns         = voIP1CardConfig.NetworkGeneral.DnsPrimary;
                    card.SecondaryDns       = voIP1CardConfig.NetworkGeneral.DnsSecondary;
                    card.Domain             = voIP1CardConfig.NetworkGeneral.Domain;
                    card.Gateway            = voIP1CardConfig.NetworkGeneral.Gateway;
                    card.IPAddress          = voIP1CardConfig.NetworkGeneral.IPAddress;
                    card.SubnetMask         = voIP1CardConfig.NetworkGeneral.Netmask;
                    card.VlanEnable         = voIP1CardConfig.NetworkGeneral.VlanEnable;
                    card.VlanId             = voIP1CardConfig.NetworkGeneral.VlanId;

                    // Network Options - Time
                    card.DaylightSavingEnable           = voIP1CardConfig.NetworkTime.DayLigthSavingEnable;
                    card.SntpAddress                    = voIP1CardConfig.NetworkTime.SntpAddress;
                    card.TimeSynchronisationMode        = voIP1CardConfig.NetworkTime.TimeSyncMode;
                    card.TimeSynchronisationInterval    = voIP1CardConfig.NetworkTime.TimeSyncInterval;
                    // TimeZone is the only field in this block that is converted with an explicit
                    // int cast before being stored on the card.
                    card.TimeZone                       = (int)voIP1CardConfig.NetworkTime.TimeZone;

                    // Network Options - Tftp
                    card.AdvancedOptions.DhcpCustomOption   = voIP1CardConfig.NetworkTftp.DhcpCustomOption;
                    card.AdvancedOptions.TftpServerAddress  = voIP1CardConfig.NetworkTftp.TftpServerAddress;
                    card.AdvancedOptions.TftpServerMode     = voIP1CardConfig.NetworkTftp.TftpServerMode;
                    card.AdvancedOptions.PreferHostConfig   = voIP1CardConfig.NetworkTftp.PreferHostConfig;

                    // Network Options - Ethernet
                    card.AdvancedOptions.AcceptShortFrame   = voIP1CardConfig.NetworkEthernet.AcceptShortFrame;
                    card.AdvancedOptions.Duplex             = voIP1CardConfig.NetworkEthernet.Duplex;
                    card.AdvancedOptions.EthernetSpeed      = voIP1CardConfig.NetworkEthernet.Speed;
                    card.AdvancedOptions.PadShortFrame      = voIP1CardConfig.NetworkEthernet.PadShortFrame;

                    // QoS
                    card.AdvancedOptions.QoSMode                        = voIP1CardConfig.QoS.QoSMode;
                    card.AdvancedOptions.L2OtherUserPriority            = voIP1CardConfig.QoS.OtherL2UserPriority;

                    // As on the line, the ToS flags are written into the existing L3OtherToS
                    // object one field at a time.
                    card.AdvancedOptions.L3OtherToS.MaxReliability      = voIP1CardConfig.QoS.OtherL3ToS.MaxReliability;
                    card.AdvancedOptions.L3OtherToS.MaxThroughput       = voIP1CardConfig.QoS.OtherL3ToS.MaxThroughput;
                    card.AdvancedOptions.L3OtherToS.MinCost             = voIP1CardConfig.QoS.OtherL3ToS.MinCost;
                    card.AdvancedOptions.L3OtherToS.MinDelay            = voIP1CardConfig.QoS.OtherL3ToS.MinDelay;
                    card.AdvancedOptions.L3OtherToS.Precedence          = voIP1CardConfig.QoS.OtherL3ToS.Precedence;

                    // ToS/ DffServ
                    card.AdvancedOptions.OtherDiffServMode              = voIP1CardConfig.QoS.OtherDiffServ;

                    // SIP Transport Stack
                    card.AdvancedOptions.SipTransport                   = voIP1CardConfig.SipTransport;

                    // SIPS
                    card.AdvancedOptions.CertificateFile                = voIP1CardConfig.Sips.CertificateFile;
                    // The SIPS settings are file references copied as given; no file is opened
                    // here.
                    card.AdvancedOptions.CertificatePreference          = voIP1CardConfig.Sips.CertificatePreference;
                    card.AdvancedOptions.CustomisedCertificateFile      = voIP1CardConfig.Sips.CustomisedCertificateFile;
                    card.AdvancedOptions.PrivateKeyFile                 = voIP1CardConfig.Sips.PrivateKeyFile;
                    card.AdvancedOptions.RootCertificateFile            = voIP1CardConfig.Sips.RootCertificateFile;

                }
            }
        }
        
        #endregion

        #region IM16G Device Specific ConfigBlock Processing

        /// <summary>
        /// Handles the GPIO1 root block alone. The device is fetched by the root block's device id,
        /// with true passed to GetWorldGPIO1, given the root block's name and committed. Inputs,
        /// outputs and alarm flags are applied in ProcessGPIO1Config.
        /// </summary>
        private void ProcessGPIO1Root(WorldConfigExtraction worldConfigExtraction, ConfigBlockRoot rootBlock)
        {
            World world = worldConfigExtraction.World;
            GPIO1 device = GetWorldGPIO1(world, rootBlock.Device.Id, true);

            device.Name = rootBlock.Name;
            UpdateCoreCommand.Execute(device, true);
        }

        /// <summary>
        /// Applies a GPIO1 root block in a fixed order: descriptions, zones and page codes first,
        /// then each digital input, then each control output, then any GPIO1 parameter block, and
        /// finally a single commit of the device.
        /// </summary>
        private void ProcessGPIO1Config(WorldConfigExtraction worldConfigExtraction, ConfigBlockRoot rootBlock)
        {
            World world = worldConfigExtraction.World;
            GPIO1 device = GetWorldGPIO1(world, rootBlock.Device.Id, true);

            // The digital inputs live on the option module, cast to IM16G, while the control
            // outputs belong to the GPIO1 itself.
            IM16G optionModule = device.OptionModule as IM16G;

            ProcessDescriptionsInRootConfigBlock(worldConfigExtraction, device, rootBlock);
            ProcessZonesInRootConfigBlock(worldConfigExtraction, rootBlock);
            ProcessPageCodesInRootConfigBlock(worldConfigExtraction, rootBlock);

            // Each input is handed over with both its ChannelNumber and its index i in Inputs.
            for (int i = 0; i < optionModule.Inputs.Count; i++)
            {
                DigitalControlInput input = optionModule.Inputs[i];
                ProcessDigitalControlInput(worldConfigExtraction, rootBlock, input, input.ChannelNumber, i);
            }

            for (int i = 0; i < device.ControlOutputs.Count; i++)
            {
                DeviceControlOutput output = device.ControlOutputs[i];
                // Outputs additionally pass the whole ControlOutputs list and their index, with a
                // final false argument.
                ProcessControlOutput(worldConfigExtraction, rootBlock, output, output.ChannelNumber, device.ControlOutputs, i, false);
            }

            //
            // Process GPIO1 Parameter Block
            //
            foreach (ConfigBlockGUIDStructure blockPointer in rootBlock.GUIDs)
            {
                if (blockPointer.BlockId.BlockType == ConfigBlockTypes.BLOCK_GPIO1)
                {
                    ConfigBlockGPIO1 gpio1 = GetConfigBlock(worldConfigExtraction, blockPointer) as ConfigBlockGPIO1;
                    if (gpio1 != null)
                    {
                        // The block says primary and secondary where the device says 1 and 2.
                        // Primary PoE maps to Poe1, secondary auxiliary power maps to Aux2, and so
                        // on.
                        device.SecondaryNetworkFaultTriggersAlarm = gpio1.SecondaryNetworkGeneratesAlarm;
                        device.Poe1PowerSupplyFaultTriggersAlarm = gpio1.PrimaryPoEGeneratesAlarm;
                        device.Poe2PowerSupplyFaultTriggersAlarm = gpio1.SecondaryPoEGeneratesAlarm;
                        device.Aux1PowerSupplyFaultTriggersAlarm = gpio1.PrimaryAuxPowerGeneratesAlarm;
                        device.Aux2PowerSupplyFaultTriggersAlarm = gpio1.SecondaryAuxPowerGeneratesAlarm;

                        // This block is marked after its fields are copied, whereas the VoIP1
                        // blocks are marked before.
                        MarkAsProcessed(gpio1);
                    }
                }
            }


            // One commit after all steps, so the alarm flags and every other change made to the
            // device object reach UpdateCoreCommand together.
            UpdateCoreCommand.Execute(device, true);
        }

        #endregion

        #region PagingStation Device Specific ConfigBlock Processing

        /// <summary>
        /// Maps the keys of an XS4 paging station from BLOCK_PX6 blocks in its root block. Key n
        /// (1-based) takes the page number at index n-1 of the block's PageCodes array. That number
        /// is resolved against the world as a page code, or as an emergency page code for emergency
        /// stations.
        /// </summary>
        private void ProcessXS4(WorldConfigExtraction worldConfigExtraction, PagingStationPreset device, ConfigBlockRoot rootBlock, bool isEmergencyPagingStation)
        {
            World world = worldConfigExtraction.World;

            foreach (ConfigBlockGUIDStructure blockPointer in rootBlock.GUIDs)
            {
                // XS4 data arrives in blocks of type BLOCK_PX6, read as ConfigBlockxS4; other
                // block types in the root are ignored by this method.
                if (blockPointer.BlockId.BlockType == ConfigBlockTypes.BLOCK_PX6)
                {
                    ConfigBlockxS4 xs4 = GetConfigBlock(worldConfigExtraction, blockPointer) as ConfigBlockxS4;
                    if (xs4 != null)
                    {
                        //
                        // If an XS4 is an emergency paging station, it requires emergency page codes
                        // to be configured.  However, since page codes and, by extension, emergency pages
                        // are created by Loader processing, there is no guarantee that all emergency page codes
                        // actually exist at this point.
                        // As its access to the list of emergency page codes is programmatic, the system
                        // effectively assumes that they all exist.  Consequently, null errors are generated
                        // by the code.  What we do here is to ensure that the emergency page codes on the missing
                        // page code positions are null.  This will cause the system to reject the device.  Obviously,
                        // a fix for any flaw in the emergency page code definition process might allow the device to
                        // be imported.
                        //
                        if (!isEmergencyPagingStation)
                        {
                            DevicePageCode pageCode = null;
                            // Index i maps to key i+1. For example, a four-entry PageCodes array
                            // fills keys 1 to 4, creating any DevicePageCode not yet on the
                            // device.
                            for (int i = 0; i < xs4.PageCodes.Length; i++)
                            {
                                // Reset for every key so a match found for the previous key cannot
                                // carry over to this one.
                                pageCode = null;
                                foreach (DevicePageCode configuredPageCode in device.PageCodes)
                                {
                                    if (configuredPageCode.InputKeyId == i + 1)
                                    {
                                        pageCode = configuredPageCode;
                                        break;
                                    }
                                }

                                if (pageCode == null)
                                {
                                    pageCode = new DevicePageCode(Convert.ToByte(i + 1));
                                    device.PageCodes.Add(pageCode);
                                }

                                // The lookup result is stored even when it is null. A page number
                                // with no matching page code in the world therefore clears the key
                                // instead of keeping an older assignment.
                                PageCode activePageCode = world.FindPageCodeByPageNo(xs4.PageCodes[i]);
                                pageCode.PageCode = activePageCode;
                                // Each key's entry is committed on its own inside the loop; the
                                // device object itself is not committed in this method.
                                UpdateCoreCommand.Execute(pageCode, true);
                            }
                        }
                        else
                        {
                            DeviceEmergencyPageCode deviceEmergencyPageCode = null;
                            for (int i = 0; i < xs4.PageCodes.Length; i++)
                            {
                                deviceEmergencyPageCode = null;
                                // Emergency page numbers in the block include
                                // ConfigOffsets.EmergencyPageCodeOffset, which is subtracted
                                // before the lookup and the result truncated to ushort. A stored
                                // number equal to the offset plus 5 is looked up as 5.
                                ushort paseNoWithoutOffset = (ushort)(xs4.PageCodes[i] - (int)ConfigOffsets.EmergencyPageCodeOffset);
                                foreach (DeviceEmergencyPageCode configuredPageCode in device.EmergencyPageCodes)
                                {
                                    if (configuredPageCode.InputKeyId == i + 1)
                                    {
                                        deviceEmergencyPageCode = configuredPageCode;
                                        break;
                                    }
                                }

                                if (deviceEmergencyPageCode == null)
                                {
                                    deviceEmergencyPageCode = new DeviceEmergencyPageCode(Convert.ToByte(i + 1));
                                    device.EmergencyPageCodes.Add(deviceEmergencyPageCode);
                                }

                                // As on the normal path, a null result is stored, leaving that key
                                // without an emergency page code.
                                EmergencyPageCode activePageCode = world.FindEmergencyPageCodeByPageNo(paseNoWithoutOffset);
                                deviceEmergencyPageCode.EmergencyPageCode = activePageCode;
                                UpdateCoreCommand.Execute(deviceEmergencyPageCode, true);
                            }
                        }
                    }
                }
            }

            // VAM1 page code pageno is 3 for XS10 and 2 for XS4."
            if (device.VAM1PageCodeOption == PagingStationVAM1PageCodeOptions.UseExclusivePageCode)
            {
                // This runs once after all blocks, whether or not any BLOCK_PX6 block was found.
                device.VAM1PageCodeOption = PagingStationVAM1PageCodeOptions.FollowPagingStation;
                // No need to remove VAM1 page code from Device.PageCodes because there won't be one in the list.
            }
        }

        /// <summary>
        /// Builds the page code setup of an XS10 from its root block, which may hold page code
        /// blocks in current or deprecated format, BLOCK_PX12 button blocks, or both. Each GUID is
        /// handled independently, and the device is committed once at the end.
        /// </summary>
        private void ProcessXS10(WorldConfigExtraction worldConfigExtraction, PagingStationNoPresets xs10Device, ConfigBlockRoot rootBlock, bool isEmergencyPagingStation)
        {
            World world = worldConfigExtraction.World;

            // Page-code-based assignment is the default. It becomes button-based as soon as any
            // BLOCK_PX12 block is read successfully, and nothing in this loop switches it back.
            xs10Device.PageCodeAssignmentMode = PageCodeAssignmentModes.PageCodeBasedAssignment;

            // Fix workshop issues as follows:
            //  The following workshop issues are due to the fact that a user may have multiple levels of configuration 
            //  blocks for an XS10 microphone, and the processing behavior has defferent assumptions as to the order by 
            //  which the system processes the configuration blocks.  Sloppy code may have been written in the past.  
            //  Since the order of processing isn't the same, unexpected issues may arise.
            // 
            // NOTE that the level of paging stations are:
            //  xs10Device.PageCodes - the device diagram configuration sheet - send to target
            //  xs10Device.ButtonBasedPageCodeAssignments - used page code - pre-thirteen method of setting page codes
            //
            foreach (ConfigBlockGUIDStructure blockPointer in rootBlock.GUIDs)
            {
                // Zero means no page code block was found for this GUID. It is reset for every
                // GUID so a number from an earlier block is never reused.
                ushort pageNoWithOffset = 0;

                if (blockPointer.BlockId.BlockType == ConfigBlockTypes.BLOCK_PAGECODE_BASIC)
                {
                    ConfigBlockPageCode block = GetConfigBlock(worldConfigExtraction, blockPointer) as ConfigBlockPageCode;
                    if (block != null)
                    {
                        pageNoWithOffset = block.PageNo;
                    }
                }
                else if (blockPointer.BlockId.BlockType == ConfigBlockTypes.BLOCK_PAGECODE_BASIC_DEPRECATED14)
                {
                    ConfigBlockPageCodeLegacyV14 block = GetConfigBlock(worldConfigExtraction, blockPointer) as ConfigBlockPageCodeLegacyV14;
                    if (block != null)
                    {
                        // The deprecated format supplies the same PageNo and is treated
                        // identically from here on.
                        pageNoWithOffset = block.PageNo;
                    }
                }
                else if (blockPointer.BlockId.BlockType == ConfigBlockTypes.BLOCK_PX12)
                {
                    // Button blocks are of type BLOCK_PX12, read as ConfigBlockxS10; they leave
                    // pageNoWithOffset at zero, so they never add to the device-level lists.
                    ConfigBlockxS10 xs10 = GetConfigBlock(worldConfigExtraction, blockPointer) as ConfigBlockxS10;
                    if (xs10 != null)
                    {
                        xs10Device.PageCodeAssignmentMode = PageCodeAssignmentModes.ButtonBasedAssignment;  // To support released software version

                        //
                        // If an XS10 is an emergency paging station, it requires emergency page codes
                        // to be configured.  However, since page codes and, by extension, emergency pages
                        // are created by Loader processing, there is no guarantee that all emergency page codes
                        // actually exist at this point.
                        // As its access to the list of emergency page codes is programmatic, the system
                        // effectively assumes that they all exist.  Consequently, null errors are generated
                        // by the code.  What we do here is to ensure that the emergency page codes on the missing
                        // page code positions are null.  This will cause the system to reject the device.  Obviously,
                        // a fix for any flaw in the emergency page code definition process might allow the device to
                        // be imported.
                        //
                        if (!isEmergencyPagingStation)
                        {
                            DevicePageCode devicePageCode = null;
                            // Index 0 of PageCodes is reserved for the VAM1 page code, so buttons
                            // run from index 1 and match InputKeyId equal to i, not i+1 as on the
                            // XS4. Unlike the XS4, no assignment is created here. An entry for
                            // each key is expected to exist already in
                            // ButtonBasedPageCodeAssignments.
                            for (int i = 1; i < xs10.PageCodes.Length; i++)
                            {
                                devicePageCode = null;
                                foreach (DevicePageCode configuredPageCode in xs10Device.ButtonBasedPageCodeAssignments)
                                {
                                    if (configuredPageCode.InputKeyId == i)
                                    {
                                        devicePageCode = configuredPageCode;
                                        break;
                                    }
                                }

                                // A page number with no match in the world stores null on that
                                // button.
                                PageCode activePageCode = world.FindPageCodeByPageNo(xs10.PageCodes[i]);
                                devicePageCode.PageCode = activePageCode;
                                UpdateCoreCommand.Execute(devicePageCode, true);
                            }

                            // Index 0 goes to the last element of ButtonBasedPageCodeAssignments.
                            // With PageCodes [a, b, c, d], buttons 1 to 3 get b, c and d, and the
                            // final assignment gets a.
                            PageCode vam1PageCode = world.FindPageCodeByPageNo(xs10.PageCodes[0]);
                            xs10Device.ButtonBasedPageCodeAssignments[xs10Device.ButtonBasedPageCodeAssignments.Count - 1].PageCode = vam1PageCode;
                            UpdateCoreCommand.Execute(xs10Device.ButtonBasedPageCodeAssignments[xs10Device.ButtonBasedPageCodeAssignments.Count - 1], true);
                        }
                        else
                        {
                            DeviceEmergencyPageCode deviceEmergencyPageCode = null;
                            for (int i = 1; i < xs10.PageCodes.Length; i++)
                            {
                                deviceEmergencyPageCode = null;
                                // Same offset removal as on the XS4. This path mirrors the normal
                                // one using ButtonBasedEmergencyPageCodeAssignments, again without
                                // creating entries.
                                ushort paseNoWithoutOffset = (ushort)(xs10.PageCodes[i] - (int)ConfigOffsets.EmergencyPageCodeOffset);
                                foreach (DeviceEmergencyPageCode configuredPageCode in xs10Device.ButtonBasedEmergencyPageCodeAssignments)
                                {
                                    if (configuredPageCode.InputKeyId == i)
                                    {
                                        deviceEmergencyPageCode = configuredPageCode;
                                        break;
                                    }
                                }

                                EmergencyPageCode activePageCode = world.FindEmergencyPageCodeByPageNo(paseNoWithoutOffset);
                                deviceEmergencyPageCode.EmergencyPageCode = activePageCode;
                                UpdateCoreCommand.Execute(deviceEmergencyPageCode, true);
                            }

                            // The VAM1 entry at index 0 also has the offset removed and lands on
                            // the last emergency assignment.
                            EmergencyPageCode vam1PageCode = world.FindEmergencyPageCodeByPageNo((ushort)(xs10.PageCodes[0] - (int)ConfigOffsets.EmergencyPageCodeOffset));
                            xs10Device.ButtonBasedEmergencyPageCodeAssignments[xs10Device.ButtonBasedEmergencyPageCodeAssignments.Count - 1].EmergencyPageCode = vam1PageCode;
                            UpdateCoreCommand.Execute(xs10Device.ButtonBasedEmergencyPageCodeAssignments[xs10Device.ButtonBasedEmergencyPageCodeAssignments.Count - 1], true);
                        }
                    }
                }

                //
                // If a page code block was found, add its page code to the paging station.
                //
                if (pageNoWithOffset != 0)
                {
                    // Page code blocks add to the device-level lists. Numbers not found in the
                    // world and page codes already present are skipped, so repeated blocks for one
                    // page number add it once.
                    if (!isEmergencyPagingStation)
                    {
                        PageCode pageCode = world.FindPageCodeByPageNo(pageNoWithOffset);
                        if (pageCode != null && ! xs10Device.PageCodes.Contains(pageCode))
                        {
                            xs10Device.PageCodes.Add(pageCode);
                        }
                    }
                    else
                    {
                        // Emergency numbers are looked up without the offset, exactly as on the
                        // button path.
                        ushort pageNoWithoutOffset = (ushort)(pageNoWithOffset - (int)ConfigOffsets.EmergencyPageCodeOffset);
                        EmergencyPageCode pageCode = world.FindEmergencyPageCodeByPageNo(pageNoWithoutOffset);
                        if (pageCode != null && !xs10Device.EmergencyPageCodes.Contains(pageCode))
                        {
                            xs10Device.EmergencyPageCodes.Add(pageCode);
                        }
                    }
                }
            }

            //
            // VAM1 page code pageno is 3 for XS10 and 2 for XS4."
            //
            if (xs10Device.VAM1PageCodeOption == PagingStationVAM1PageCodeOptions.UseExclusivePageCode)
            {
                // Besides switching the option, the XS10 path also drops VAM1PageCode from
                // PageCodes, which the XS4 path has no need to do.
                xs10Device.VAM1PageCodeOption = PagingStationVAM1PageCodeOptions.FollowPagingStation;

                // Remove VAM1 PageCode from the PageCodes list.  It's only required for an XS4.
                xs10Device.PageCodes.Remove(xs10Device.VAM1PageCode);
            }

            // A single commit covers the assignment mode, the VAM1 option and the device-level
            // page code lists; button assignments were committed individually inside the loop.
            UpdateCoreCommand.Execute(xs10Device, true);
        }
        #endregion

        #region ANC Device Specific ConfigBlock Processing

        /// <summary>
        /// Mirrors the GPIO1 root handler. The ANC device is fetched by the root block's device id
        /// through GetWorldANC1 with true passed, given the root block's name and committed.
        /// </summary>
        private void ProcessANCRoot(WorldConfigExtraction worldConfigExtraction, ConfigBlockRoot rootBlock)
        {
            World world = worldConfigExtraction.World;
            ANC device = GetWorldANC1(world, rootBlock.Device.Id, true);

            device.Name = rootBlock.Name;
            UpdateCoreCommand.Execute(device, true);
        }
        #endregion
    }
}
