/*
 * Turns device settings from the project model into configuration blocks for VoIP1 lines and
 * cards, for digital control inputs, and for GPIO1 devices. Each builder copies model properties
 * into nested ConfigStructure values, wraps them in a ConfigBlock, and registers the block twice:
 * in the WorldCompilation and in a per-device list that the caller passes in. For each GPIO1, the
 * control output blocks are built first and the digital input blocks second. Both steps share one
 * block list and one local zone list. Its zone list, LSI-related blocks, GPIO1 block and system
 * blocks come after them, and a root block that wraps the whole list is built last.
 */
using System;
using System.Collections.Generic;
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Compression;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Network.Config;
using Teltetia.TTS.VoicePackage;
using Teltetia.Framework;


namespace Teltetia.Gui.Config
{
    public partial class ConfigurationCompiler
    {
        #region VoIP1

        /// <summary>
        /// Builds the single ConfigBlockVoIP1Line for one line of a VoIP1 device, identified by the
        /// device's type, its id and the line number. NAT, SIP, TCP, RTP, call-feature and QoS
        /// settings are each copied into their own structure and handed to the block constructor
        /// together. Nothing is validated or converted here, so values reach the block exactly as
        /// the model holds them.
        /// </summary>
        private void CreateVoIP1LineConfigBlock(VoIP1 voip1, VoIP1Line line, WorldCompilation worldCompilation, List<ConfigBlockBase> guidList)
        {

            // NAT
            ConfigStructureVoIP1LineNat natConfig = new ConfigStructureVoIP1LineNat
                {
                    KeepAliveInterval = line.AdvancedOptions.KeepAliveInterval,
                    KeepAliveMode = line.AdvancedOptions.KeepAliveMode,
                    NatPublicAddress = line.AdvancedOptions.NATStaticPublicAddress,
                    NatRtpPort = line.AdvancedOptions.NATStaticRTPPort,
                    NatSignallingPort = line.AdvancedOptions.NATStaticSignalingPort,
                    NatStaticEnable = line.AdvancedOptions.NATStaticEnable,
                    StunEnable = line.AdvancedOptions.STUNEnable,
                    StunServerAddress = line.AdvancedOptions.STUNServerAddress,
                    StunServerPort = line.AdvancedOptions.STUNServerPort                    
                };

            // Sip
            ConfigStructureVoIP1LineSipInfo sip = new ConfigStructureVoIP1LineSipInfo
                {
                    AuthPassword = line.AuthenticationPassword,
                    AuthUser = line.AuthenticationUser,
                    DisplayName = line.SipDisplayName,
                    Domain = line.SipDomain,
                    ExtensionName = line.SipExtension,
                    OutboundProxyAddress = line.OutboundProxyAddress,
                    OutboundProxyPort = line.OutboundProxyPort,
                    ProxyAddress = line.ProxyAddress,
                    ProxyPort = line.ProxyPort,
                    ProxyVendor = line.ProxyVendor,
                    Prack = line.Prack,
                    RegistrationExpiration = line.RegistrationExpiration,
                    RetransmitTimeout = line.SipRetransmitTimeout,
                    SessionExpiration = line.SessionExpiration,
                    SessionMinimumExpiration = line.SessionMinimumExpiration,
                    SessionRefresher = line.SessionRefresher,
                    SessionTimerEnable = line.SessionTimerEnable,
                    SignallingPort = line.SipSignallingPort,
                    T1Timer = line.SipT1Timer                    
                };

            // TCP
            ConfigStructureVoIP1LineTcpInfo tcpConfig = new ConfigStructureVoIP1LineTcpInfo
                {
                    FastRetransmit = line.AdvancedOptions.TCPFastRetransmit,
                    NoDelay = line.AdvancedOptions.TCPNoDelay,
                    PawEnable = line.AdvancedOptions.TCPPawEnable,
                    ProvideTimeStamp = line.AdvancedOptions.TCPProvideTimeStamp,
                    RttAlgorithmEnable = line.AdvancedOptions.TCPRttAlgorithmEnable,
                    SackPermit = line.AdvancedOptions.TCPPermitSACK,
                    SackSend = line.AdvancedOptions.TCPSendSACK,
                    UsePeerMss = line.AdvancedOptions.TCPUsePeerMSS                    
                };

            // RTP
            ConfigStructureVoIP1LineRtpInfo rtpConfig = new ConfigStructureVoIP1LineRtpInfo
                {
                    EncodingRate = line.AdvancedOptions.EncodingRate,
                    PortEnd = line.AdvancedOptions.RTPPortEnd,
                    PortStart = line.AdvancedOptions.RTPPortStart,
                    SRTP = line.AdvancedOptions.SRTP,
                    StaticRtpPortEnable = line.AdvancedOptions.StaticRTPPortEnable                    
                };

            // Call features
            ConfigStructureVoIP1LineCallFeatures callFeaturesConfig = new ConfigStructureVoIP1LineCallFeatures
                {
                    CallerIdEnable = line.AdvancedOptions.CallerIdEnable,
                    UseOneAudioFormat = line.AdvancedOptions.UseOneAudioFormat                    
                };


            // QOS
            ConfigStructureQoSToS callControlToSConfig = new ConfigStructureQoSToS
                {
                    MaxReliability = line.AdvancedOptions.L3CallControlToS.MaxReliability,
                    MaxThroughput = line.AdvancedOptions.L3CallControlToS.MaxThroughput,
                    MinCost = line.AdvancedOptions.L3CallControlToS.MinCost,
                    MinDelay = line.AdvancedOptions.L3CallControlToS.MinDelay,
                    Precedence = line.AdvancedOptions.L3CallControlToS.Precedence
                };

            // Same shape as the call-control ToS above, but read from L3RTPToS. Two separate
            // instances are built so call signalling and RTP media can carry different ToS bits.
            ConfigStructureQoSToS rtpToSConfig = new ConfigStructureQoSToS
                {
                    MaxReliability = line.AdvancedOptions.L3RTPToS.MaxReliability,
                    MaxThroughput = line.AdvancedOptions.L3RTPToS.MaxThroughput,
                    MinCost = line.AdvancedOptions.L3RTPToS.MinCost,
                    MinDelay = line.AdvancedOptions.L3RTPToS.MinDelay,
                    Precedence = line.AdvancedOptions.L3RTPToS.Precedence
                };


            // Combines the layer-2 priorities, the DiffServ settings and the two ToS structures,
            // so both ToS objects must exist before this point.
            ConfigStructureVoIP1LineQoS qosConfig = new ConfigStructureVoIP1LineQoS
                {
                    L2CallControlPriority = line.AdvancedOptions.L2CallControlUserPriority,
                    L2RtpPriority = line.AdvancedOptions.L2RTPUserPriority,
                    L3CallControlDiffServ = line.AdvancedOptions.L3CallControlTraffic,
                    L3RtpDiffServ = line.AdvancedOptions.L3RTPTraffic,
                    L3CallControlToS = callControlToSConfig,
                    L3RtpToS = rtpToSConfig                    
                };


            // Our ConfigBlockVoIP1Line
            ConfigBlockVoIP1Line configBlockVoIp1Line = new ConfigBlockVoIP1Line(voip1.DeviceType, voip1.Id, line.LineNumber,
                line.Enabled, line.Name, line.Description, line.SipsKeyword, sip, tcpConfig, rtpConfig, callFeaturesConfig, qosConfig, natConfig,
                Project.IsTeltetiaReleaseVersion);

            // The block is added to the world-wide compilation and also to the caller's per-device
            // list. Leaving out either call drops the block from that collection.
            AddWorldConfigBlock(worldCompilation, configBlockVoIp1Line);
            // guidList belongs to the caller, and this method only appends to it.
            AddToGuidList(guidList, configBlockVoIp1Line);

        }

        /// <summary>
        /// Builds the ConfigBlockVoIP1Card for one card. The country comes from the parent VoIP1
        /// device rather than the card, and the SIP transport is passed to the block directly
        /// instead of inside a structure. The network, time, TFTP, Ethernet, QoS and SIPS
        /// structures are filled from the card and its AdvancedOptions.
        /// </summary>
        private void CreateVoIP1CardConfigBlocks(VoIP1 voip1, VoIP1Card card, WorldCompilation worldCompilation, List<ConfigBlockBase> guidList)
        {

 
            // Network general
            ConfigStructureVoIP1CardNetworkGeneral networkGeneralConfig = new ConfigStructureVoIP1CardNetworkGeneral
                {
                    DhcpEnable = card.DhcpEnable,
                    DnsPrimary = card.PrimaryDns,
                    DnsSecondary = card.SecondaryDns,
                    Domain = card.Domain,
                    Gateway = card.Gateway,
                    IPAddress = card.IPAddress,
                    Netmask = card.SubnetMask,
                    VlanEnable = card.VlanEnable,
                    VlanId = card.VlanId                    
                };

            // Network time
            ConfigStructureVoIP1CardNetworkTime networkTime = new ConfigStructureVoIP1CardNetworkTime
                {
                    DayLigthSavingEnable = card.DaylightSavingEnable,
                    SntpAddress = card.SntpAddress,
                    TimeSyncMode = card.TimeSynchronisationMode,
                    TimeSyncInterval = card.TimeSynchronisationInterval,
                    TimeZone = (UInt32) card.TimeZone
                };

            // TFTP and DHCP custom-option settings all come from the card's AdvancedOptions, not
            // from the card's basic network fields above.
            ConfigStructureVoIP1CardNetworkTftp networkTftp = new ConfigStructureVoIP1CardNetworkTftp
                {
                    DhcpCustomOption = card.AdvancedOptions.DhcpCustomOption,
                    TftpServerAddress = card.AdvancedOptions.TftpServerAddress,
                    TftpServerMode = card.AdvancedOptions.TftpServerMode,
                    PreferHostConfig = card.AdvancedOptions.PreferHostConfig,
                };

            // Ethernet link settings: duplex, speed, and how short frames are handled.
            ConfigStructureVoIP1CardNetworkEthernet networkEthernet = new ConfigStructureVoIP1CardNetworkEthernet
                {
                    AcceptShortFrame = card.AdvancedOptions.AcceptShortFrame,
                    Duplex = card.AdvancedOptions.Duplex,
                    Speed = card.AdvancedOptions.EthernetSpeed,
                    PadShortFrame = card.AdvancedOptions.PadShortFrame                    
                };

            // ToS bits for the card's traffic in the "other" category. They come from L3OtherToS
            // and are nested in the card QoS structure below.
            ConfigStructureQoSToS l3ToS = new ConfigStructureQoSToS
                {
                    MaxReliability = card.AdvancedOptions.L3OtherToS.MaxReliability,
                    MaxThroughput = card.AdvancedOptions.L3OtherToS.MaxThroughput,
                    MinCost = card.AdvancedOptions.L3OtherToS.MinCost,
                    MinDelay = card.AdvancedOptions.L3OtherToS.MinDelay,
                    Precedence = card.AdvancedOptions.L3OtherToS.Precedence
                };

            // The card QoS groups the QoS mode, the DiffServ mode, the layer-2 priority and the
            // ToS structure built just above.
            ConfigStructureVoIP1CardQoS qosConfig = new ConfigStructureVoIP1CardQoS
                {
                    OtherDiffServ = card.AdvancedOptions.OtherDiffServMode,
                    OtherL2UserPriority = card.AdvancedOptions.L2OtherUserPriority,
                    QoSMode = card.AdvancedOptions.QoSMode,
                    OtherL3ToS = l3ToS                    
                };


            // SIPS settings are file references and a preference value copied unchanged from
            // AdvancedOptions.
            ConfigStructureVoIP1CardSips sipsConfig = new ConfigStructureVoIP1CardSips
                {
                    CertificateFile = card.AdvancedOptions.CertificateFile,
                    CertificatePreference = card.AdvancedOptions.CertificatePreference,
                    CustomisedCertificateFile = card.AdvancedOptions.CustomisedCertificateFile,
                    PrivateKeyFile = card.AdvancedOptions.PrivateKeyFile,
                    RootCertificateFile = card.AdvancedOptions.RootCertificateFile                    
                };


            // The card block is keyed by the VoIP1 device type and id plus the card number, so
            // each card of a device yields its own block.
            ConfigBlockVoIP1Card configBlockVoIP1Card = new ConfigBlockVoIP1Card(voip1.DeviceType, voip1.Id, card.CardNumber, voip1.Country,
                card.AdvancedOptions.SipTransport, networkGeneralConfig, networkTime, networkTftp, networkEthernet, qosConfig, sipsConfig,
                Project.IsTeltetiaReleaseVersion);

            // Registered in the world compilation and in the caller's list, like the line block.
            AddWorldConfigBlock(worldCompilation, configBlockVoIP1Card);
            AddToGuidList(guidList, configBlockVoIP1Card);

        }

        #endregion


        #region LSI Control Inputs

        /// <summary>
        /// Builds one ConfigBlockControlInput per digital input, plus one contact-closure block and
        /// one VI8 or IM16 inputs block for the whole device. While looping, it gathers 16-bit
        /// masks in which bit i belongs to the input at list index i, and it fills an LSI input
        /// entry for each index. It returns true when at least one input is bound to an emergency
        /// fault, zone alarm or zone reset event; the GPIO1 builder uses this to mark the device as
        /// emergency-related.
        /// </summary>
        private Boolean CreateDigitalControlInputBlocks(WorldCompilation worldCompilation, List<ConfigBlockBase> guidList, List<ConfigStructureZoneInfo> localZoneInfo, HardwareDevice device, List<DigitalControlInput> digitalControlInputs)
        {

            // Only set by the three emergency cases in the switch, and never cleared once set.
            Boolean hasZoneAttributedToLogicEvent = false;

            // Bit i is set for every input whose logic level is not TTL, so contact-closure inputs
            // set it too.
            UInt16 thresholdLevelMask = 0;
            // Bit i is set only for ContactClosure inputs. This mask later feeds the
            // ConfigBlockContactClosure.
            UInt16 invertedThresholdLevelMask = 0;
            // Bit i is set only for TTL inputs, so it never shares a bit with thresholdLevelMask.
            // For example, if input 0 is ContactClosure and input 2 is TTL, thresholdLevelMask is
            // 0x0001, invertedThresholdLevelMask is 0x0001 and this mask is 0x0004.
            UInt16 infraredThresholdLevelMask = 0;
            // Set only by the emergency cases when the active state is High or ToggleHigh; Low and
            // ToggleLow leave the bit clear.
            UInt16 alwaysActiveLogicMask = 0;
            // One entry per input, at the same index as the input. Each case in the switch below
            // fills its entry; an event type not listed there leaves the entry null.
            ConfigStructureLSIInputConfig[] lsiInputConfig = new ConfigStructureLSIInputConfig[digitalControlInputs.Count];

            // The masks are UInt16, so bit positions exist only for input indices 0 to 15.
            for (int inputIndex = 0; inputIndex < digitalControlInputs.Count; inputIndex++)
            {

                // Inputs are read by index, so their order in the list fixes their bit positions
                // and their array slots.
                DigitalControlInput digitalControlInput = digitalControlInputs[inputIndex];

                // Stays 0 unless the event case creates or looks up a selected block; 0 is what
                // the control input block receives when nothing is selected.
                UInt32 selectorConfigBlockId = 0;

                // Any level other than TTL counts as a raised threshold here.
                if (digitalControlInput.LogicLevel != DigitalControlInputThresholdLevels.TTL)
                {
                    thresholdLevelMask |= (UInt16) (1 << inputIndex);
                }

                // ContactClosure inputs set both this bit and the threshold bit above.
                if (digitalControlInput.LogicLevel == DigitalControlInputThresholdLevels.ContactClosure)
                {
                    invertedThresholdLevelMask |= (UInt16) (1 << inputIndex);
                }

                // if IR selected, set infrared / ambient light bit
                if (digitalControlInput.LogicLevel == DigitalControlInputThresholdLevels.TTL)
                {
                    // The TTL test mirrors the first check, so every input sets exactly one of
                    // this bit and the threshold bit.
                    infraredThresholdLevelMask |= (UInt16) (1 << inputIndex);
                }


                // For emergency system inputs, set the corresponding bit
                switch (digitalControlInput.LogicEventType)
                {
                    // Relies on LogicEvent being an EmergencyFaultLogicEvent whenever
                    // LogicEventType is EmergencyFault, because the result of the as-cast is used
                    // without a null check.
                    case LogicInputEventType.EmergencyFault:

                        //
                        // Emergency System Fault input
                        //
                        EmergencyFaultLogicEvent faultLogicEvent = digitalControlInput.LogicEvent as EmergencyFaultLogicEvent;
                        // The fault type is narrowed to a byte and stored in the slot that zone
                        // cases use for a zone number; the zone state is fixed at Off.
                        lsiInputConfig[inputIndex] = new ConfigStructureLSIInputConfig(digitalControlInput.Name, digitalControlInput.Description, LSIInputs.Fault, (byte) faultLogicEvent.FaultType, EmergencyZoneStates.Off);
                        // Active-high states, static or toggling, mark the input in
                        // alwaysActiveLogicMask.
                        if (digitalControlInput.ActiveState == DigitalControlInputActiveLogicStates.High || digitalControlInput.ActiveState == DigitalControlInputActiveLogicStates.ToggleHigh)
                        {
                            alwaysActiveLogicMask |= (UInt16) (1 << inputIndex);
                        }

                        // Marks the device as emergency-related for the caller.
                        hasZoneAttributedToLogicEvent = true;

                        // No selector block is created for fault inputs, so selectorConfigBlockId
                        // stays 0.
                        break;

                    // Relies on LogicEvent being an EmergencyZoneAlarmLogicEvent, for the same
                    // reason as the fault case.
                    case LogicInputEventType.EmergencyZoneAlarm:

                        //
                        // Emergency Zone Alarm input
                        //

                        EmergencyZoneAlarmLogicEvent zoneAlarmLogicEvent = digitalControlInput.LogicEvent as EmergencyZoneAlarmLogicEvent;

                        // The default of Off is always replaced by one of the two branches below.
                        EmergencyZoneStates messageId = EmergencyZoneStates.Off;
                        // A mute message maps straight to the Mute state and needs no message
                        // block.
                        if (zoneAlarmLogicEvent.EmergencyMessage.IsMuteMessage)
                        {
                            messageId = EmergencyZoneStates.Mute;
                        }
                        else
                        {
                            // The message id comes from the block already compiled for this
                            // emergency message. EmergencyMessageConfigBlocks must therefore hold
                            // an entry for every non-mute message used by an input before this
                            // method runs.
                            messageId = (EmergencyZoneStates) worldCompilation.EmergencyMessageConfigBlocks[zoneAlarmLogicEvent.EmergencyMessage].MessageId;
                        }

                        // The zone number is offset by MaxZoneId and then cast to byte. For
                        // example, zone 3 with MaxZoneId 64 gives 67; a sum above 255 wraps in the
                        // cast.
                        lsiInputConfig[inputIndex] = new ConfigStructureLSIInputConfig(digitalControlInput.Name, digitalControlInput.Description, LSIInputs.ZoneAlarm, (byte) (zoneAlarmLogicEvent.EmergencyZone.Id + worldCompilation.World.MaxZoneId), messageId);
                        // Same active-high rule as the fault case.
                        if (digitalControlInput.ActiveState == DigitalControlInputActiveLogicStates.High || digitalControlInput.ActiveState == DigitalControlInputActiveLogicStates.ToggleHigh)
                        {
                            alwaysActiveLogicMask |= (UInt16) (1 << inputIndex);
                        }
                        // Zone alarm inputs also mark the device as emergency-related.
                        hasZoneAttributedToLogicEvent = true;
                        break;

                    // Relies on LogicEvent being an EmergencyZoneResetLogicEvent, as in the other
                    // emergency cases.
                    case LogicInputEventType.EmergencyZoneReset:

                        //
                        // Emergency Zone Acknowledge / Reset input
                        //
                        EmergencyZoneResetLogicEvent zoneResetLogicEvent = digitalControlInput.LogicEvent as EmergencyZoneResetLogicEvent;
                        // Uses the same offset zone number as the alarm case, with the ZoneSilence
                        // input kind and the state fixed at Off.
                        lsiInputConfig[inputIndex] = new ConfigStructureLSIInputConfig(digitalControlInput.Name, digitalControlInput.Description, LSIInputs.ZoneSilence, (byte) (zoneResetLogicEvent.EmergencyZone.Id + worldCompilation.World.MaxZoneId), EmergencyZoneStates.Off);
                        // Same active-high rule as the other emergency cases.
                        if (digitalControlInput.ActiveState == DigitalControlInputActiveLogicStates.High || digitalControlInput.ActiveState == DigitalControlInputActiveLogicStates.ToggleHigh)
                        {
                            alwaysActiveLogicMask |= (UInt16) (1 << inputIndex);
                        }
                        // The third and last case that sets the emergency flag.
                        hasZoneAttributedToLogicEvent = true;

                        break;


                    // The non-emergency cases from here on write a neutral LSI entry (ZoneSilence,
                    // 0, Off) and may attach a selector block instead.
                    case LogicInputEventType.ControlHandle:

                        //
                        // Control Handle input
                        //
                        lsiInputConfig[inputIndex] = new ConfigStructureLSIInputConfig(digitalControlInput.Name, digitalControlInput.Description, LSIInputs.ZoneSilence, 0, EmergencyZoneStates.Off);

                        // Relies on LogicEvent being a ControlHandleLogicEvent.
                        ControlHandleLogicEvent controlHandleLogicEvent = digitalControlInput.LogicEvent as ControlHandleLogicEvent;
                        // An input with no control handle assigned produces no extra blocks and
                        // keeps selector id 0.
                        if (controlHandleLogicEvent.ControlHandle != null)
                        {
                            // The helper builds its blocks into the same world compilation and
                            // guid list, and returns the id that the control input block points
                            // to.
                            selectorConfigBlockId = CreateConfigurationBlocksForAControlHandleControlInputEvent(worldCompilation, guidList, controlHandleLogicEvent);
                        }
                        
                        // Leaves the switch without touching alwaysActiveLogicMask or the
                        // emergency flag.
                        break;

                    // Page code inputs follow the same pattern as control handles.
                    case LogicInputEventType.PageCode:

                        //
                        // Page Code input
                        //
                        lsiInputConfig[inputIndex] = new ConfigStructureLSIInputConfig(digitalControlInput.Name, digitalControlInput.Description, LSIInputs.ZoneSilence, 0, EmergencyZoneStates.Off);
                        // Relies on LogicEvent being a PageCodeLogicEvent.
                        PageCodeLogicEvent pageCodeLogicEvent = digitalControlInput.LogicEvent as PageCodeLogicEvent;

                        // With no page code assigned, no blocks are created and the selector stays
                        // 0.
                        if (pageCodeLogicEvent.PageCode != null)
                        {
                            // The returned id becomes this input's selector.
                            selectorConfigBlockId = CreateConfigurationBlocksForAPageCodeControlInputEvent(worldCompilation, guidList, pageCodeLogicEvent);
                        }

                        // No emergency flag is set for page codes.
                        break;

                    // Zone state inputs are the only case that receives the shared localZoneInfo
                    // list.
                    case LogicInputEventType.ZoneState:

                        //
                        // Zone State input
                        //
                        lsiInputConfig[inputIndex] = new ConfigStructureLSIInputConfig(digitalControlInput.Name, digitalControlInput.Description, LSIInputs.ZoneSilence, 0, EmergencyZoneStates.Off);
                        // Relies on LogicEvent being a ZoneStateLogicEvent. There is no null guard
                        // on the event's target, unlike the control handle and page code cases.
                        ZoneStateLogicEvent zoneStateLogicEvent = digitalControlInput.LogicEvent as ZoneStateLogicEvent;
                        // Receives the device and channel number along with localZoneInfo, which
                        // the GPIO1 caller inspects afterwards to decide whether to emit a zone
                        // list.
                        selectorConfigBlockId = CreateConfigurationBlocksForAZoneStateControlInputEvent(
                            worldCompilation,
                            guidList,
                            localZoneInfo,
                            device,
                            digitalControlInput.ChannelNumber,
                            zoneStateLogicEvent);
                        // The selector is whatever id the helper returns.
                        break;

                    // User inputs also get device- and channel-specific blocks from their helper.
                    case LogicInputEventType.UserInput:

                        //
                        // User Input
                        //
                        lsiInputConfig[inputIndex] = new ConfigStructureLSIInputConfig(digitalControlInput.Name, digitalControlInput.Description, LSIInputs.ZoneSilence, 0, EmergencyZoneStates.Off);
                        // Relies on LogicEvent being a UserInputLogicEvent.
                        UserInputLogicEvent userInputLogicEvent = digitalControlInput.LogicEvent as UserInputLogicEvent;
                        // Unlike the zone state helper, this one gets no localZoneInfo.
                        selectorConfigBlockId = CreateConfigurationBlocksForAUserInputControlInputEvent(worldCompilation, guidList, device, digitalControlInput.ChannelNumber, userInputLogicEvent);

                        // Only the selector is set here.
                        break;

                    // An input with no event still gets a neutral LSI entry and a control input
                    // block, with selector 0.
                    case LogicInputEventType.None:
                        //
                        // None input
                        //
                        lsiInputConfig[inputIndex] = new ConfigStructureLSIInputConfig(digitalControlInput.Name, digitalControlInput.Description, LSIInputs.ZoneSilence, 0, EmergencyZoneStates.Off);
                        // Nothing else is recorded for this input.
                        break;
                    // No block is created; the selector is the computed id of the paging-input
                    // block for the same device and channel.
                    case LogicInputEventType.SignalPresent:
                        lsiInputConfig[inputIndex] = new ConfigStructureLSIInputConfig(digitalControlInput.Name, digitalControlInput.Description, LSIInputs.ZoneSilence, 0, EmergencyZoneStates.Off);
                        // GetSpecificIdForDeviceAndChannel is used only to work out the id here,
                        // not to create a block.
                        selectorConfigBlockId = ConfigBlockPagingInput.GetSpecificIdForDeviceAndChannel(device.DeviceType, device.Id, digitalControlInput.ChannelNumber);
                        break;
                    // Emergency page code inputs get only the neutral LSI entry: no selector, no
                    // mask bit and no emergency flag.
                    case LogicInputEventType.EmergencyPageCode:
                        lsiInputConfig[inputIndex] = new ConfigStructureLSIInputConfig(digitalControlInput.Name, digitalControlInput.Description, LSIInputs.ZoneSilence, 0, EmergencyZoneStates.Off);
                        // After this case, the switch is done.
                        break;
                }


                // Active Logic for SW or SI
                ControlInputModes activeLogic = ControlInputModes.ADC;
                // If the active state matches none of the four cases below, activeLogic keeps its
                // ADC default.
                switch (digitalControlInput.ActiveState)
                {
                    // High maps to the non-toggling active-high mode.
                    case DigitalControlInputActiveLogicStates.High:
                        activeLogic = ControlInputModes.ModeUpActiveHigh;
                        break;
                    // Low maps to the non-toggling active-low mode.
                    case DigitalControlInputActiveLogicStates.Low:
                        activeLogic = ControlInputModes.ModeUpActiveLow;
                        break;
                    // The toggle states map to the bistable modes.
                    case DigitalControlInputActiveLogicStates.ToggleHigh:
                        activeLogic = ControlInputModes.BistableActiveHigh;
                        break;
                    // ToggleLow maps to bistable active-low.
                    case DigitalControlInputActiveLogicStates.ToggleLow:
                        activeLogic = ControlInputModes.BistableActiveLow;
                        break;
                }



                // Configuration block selector for LOG or PRI
                ConfigBlockControlInput configBlockControlInput = new ConfigBlockControlInput(
                    device.DeviceType,
                    device.Id,
                    digitalControlInput.ChannelNumber,
                    (byte) digitalControlInput.ChannelNumber,
                    selectorConfigBlockId,
                    digitalControlInput.LogicEventType,
                    activeLogic,
                    0,
                    255,
                    ControlInputThreshold.Low,
                    ControlInputThreshold.High,
                    0,
                    digitalControlInput.Name,
                    digitalControlInput.Description,
                    Project.IsTeltetiaReleaseVersion);

                // Every input gets its own control input block, built from its channel number, the
                // selector found above, its event type and the mode chosen above, and registered
                // before the next input is handled.
                AddWorldConfigBlock(worldCompilation, configBlockControlInput);
                // It is also added to the per-device list passed in by the caller.
                AddToGuidList(guidList, configBlockControlInput);
            }


            // Contact Closure

            ConfigBlockContactClosure configBlockContactClosure = new ConfigBlockContactClosure(
                device.DeviceType,
                device.Id,
                invertedThresholdLevelMask,
                Project.IsTeltetiaReleaseVersion);

            // Built after the loop because it needs the complete inverted mask. One
            // contact-closure block is emitted per device, whatever its type.
            AddWorldConfigBlock(worldCompilation, configBlockContactClosure);
            // It lands in the same per-device list as the input blocks.
            AddToGuidList(guidList, configBlockContactClosure);


            // A VI8 gets the VI8 inputs block, and every other device type, GPIO1 included, gets
            // the IM16 inputs block. Both take the same three masks and the LSI entry array.
            if (device.DeviceType == DeviceType.VI8)
            {
                ConfigBlockVI8Inputs configBlockVI8Inputs = new ConfigBlockVI8Inputs(
                device.DeviceType,
                device.Id,
                thresholdLevelMask,
                infraredThresholdLevelMask,
                alwaysActiveLogicMask,
                lsiInputConfig,
                Project.IsTeltetiaReleaseVersion);

                // The VI8 block is registered in both collections.
                AddWorldConfigBlock(worldCompilation, configBlockVI8Inputs);
                AddToGuidList(guidList, configBlockVI8Inputs);
                
            }
            else
            {
                ConfigBlockIM16Inputs configBlockIM16Inputs = new ConfigBlockIM16Inputs(
                    device.DeviceType,
                    device.Id,
                    thresholdLevelMask,
                    infraredThresholdLevelMask,
                    alwaysActiveLogicMask,
                    lsiInputConfig,
                    Project.IsTeltetiaReleaseVersion);

                // Likewise for the IM16 block.
                AddWorldConfigBlock(worldCompilation, configBlockIM16Inputs);
                AddToGuidList(guidList, configBlockIM16Inputs);
            }


            // True if any input is bound to an emergency fault, zone alarm or zone reset event.
            return hasZoneAttributedToLogicEvent;
        }

        #endregion
        
        #region GPIO1

        /// <summary>
        /// For each GPIO1 in the world, collects every block for that device in one list, then
        /// wraps the list in a ConfigBlockRoot tagged with configId. Most blocks are also
        /// registered in the world compilation. The root block must be built last, because it takes
        /// the list only after everything has been added.
        /// </summary>
        private void CreateGPIO1ConfigBlocks(WorldCompilation worldCompilation, ConfigStructureConfigID configId)
        {

            // Each GPIO1 starts with a fresh block list, zone list and emergency flag, so nothing
            // carries over between devices.
            foreach (GPIO1 gpio1 in worldCompilation.World.GPIO1s)
            {
                // Every block created for this device is appended here and ends up inside the root
                // block at the end of the loop body.
                List<ConfigBlockBase> compilationLsiConfigBlock = new List<ConfigBlockBase>();
                // Set to true by emergency output events or emergency inputs. It controls the
                // ConfigBlock60849 flag and the MAC block further down.
                bool emergencyDevice = false;

                // Shared by the output and input builders. The zone list block below is emitted
                // only if they add entries.
                List<ConfigStructureZoneInfo> localZoneInfo = new List<ConfigStructureZoneInfo>();
                // Outputs are compiled before inputs, and both write into the same list and the
                // same zone info.
                CreateControlOutputBlocksForADevice(
                    worldCompilation,
                    compilationLsiConfigBlock,
                    localZoneInfo,
                    gpio1,
                    gpio1.ControlOutputs);

                // Scans the outputs for an event that makes the device emergency-related.
                foreach (DeviceControlOutput controlOutput in gpio1.ControlOutputs)
                {
                    switch (controlOutput.LogicEventType)
                    {
                        // An AudioSystemFault or SystemInAlarm output marks the device as an
                        // emergency device.
                        case LogicOutputEventType.AudioSystemFault:
                        case LogicOutputEventType.SystemInAlarm:
                            emergencyDevice = true;
                            break;
                    }
                    // Once the flag is set, the loop stops early because further outputs cannot
                    // change it.
                    if (emergencyDevice)
                    {
                        break;
                    }

                }

                // Requires the GPIO1's option module to be an IM16G, since its Inputs are read
                // without a null check.
                IM16G im16 = gpio1.OptionModule as IM16G;

                // The inputs are copied into a new list before being handed over. Their order sets
                // the bit positions in the masks built by the input method.
                BaseList<DigitalControlInput> inputs = new BaseList<DigitalControlInput>();
                inputs.AddRange(im16.Inputs);


                // Input compilation can also mark the device as emergency, but never clears a flag
                // already set by the outputs.
                if (CreateDigitalControlInputBlocks(
                    worldCompilation,
                    compilationLsiConfigBlock,
                    localZoneInfo,
                    gpio1,
                    inputs))
                {
                    emergencyDevice = true;
                }

                
                // A zone list block is created only when the output or input builders added zone
                // entries; with none, no block is produced.
                if (localZoneInfo.Count > 0)
                {
                    ConfigBlockZoneDefinitionList zoneList = new ConfigBlockZoneDefinitionList(
                        gpio1.GetDeviceTypeId(),
                        localZoneInfo,
                        Project.IsTeltetiaReleaseVersion);

                    // Here the block is added to the device list before it is registered in the
                    // world; both registrations happen.
                    AddToGuidList(compilationLsiConfigBlock, zoneList);
                    AddWorldConfigBlock(worldCompilation, zoneList);
                }


                // Looks for the LSI16 assigned to this GPIO1 in the emergency system
                // configuration.
                LSI assignedLSI16 = worldCompilation.World.EmergencySystemConfiguration.GetLSI16ForDevice(gpio1);

                // Without an assigned LSI16, the master found by LSI16Manager is used instead.
                if (assignedLSI16 == null)
                {
                    //try to get the master to configure as well
                    assignedLSI16 = LSI16Manager.GetMaster(worldCompilation.World);
                    //without a master the network id stays zero
                }

                // Stays 0 when neither an assigned LSI16 nor a master exists.
                byte assignedLSIId = 0;
                if (assignedLSI16 != null)
                {
                    assignedLSIId = assignedLSI16.Id;
                }

                // Carries the emergency flag, the GPIO1 id, the chosen LSI id (or 0) and the
                // world's MaxZoneId.
                ConfigBlock60849 configBlock60849 = new ConfigBlock60849(
                    emergencyDevice,
                    DeviceType.GPIO1,
                    gpio1.Id,
                    assignedLSIId,
                    gpio1.World.MaxZoneId,
                    Project.IsTeltetiaReleaseVersion);

                // Registered in the world compilation, then appended to the device list.
                AddWorldConfigBlock(worldCompilation, configBlock60849);

                AddToGuidList(compilationLsiConfigBlock, configBlock60849);

                // The MAC block is attached only when the device is emergency-related and an LSI16
                // was found.
                if (emergencyDevice && assignedLSI16 != null)
                {
                    // Taken from blocks already compiled, keyed by the LSI16's device type id, so
                    // an entry must exist for that LSI16 before this method runs.
                    ConfigBlockEmergencySubsystemMACAddress emergencyMAC = worldCompilation.EmergencySubsystemMACAddressConfigBlocks[assignedLSI16.GetDeviceTypeId()];
                    // This block is only appended to the device list, not registered in the world
                    // again.
                    AddToGuidList(compilationLsiConfigBlock, emergencyMAC);
                }

                // Holds which power-supply and secondary-network faults on this GPIO1 trigger an
                // alarm.
                ConfigBlockGPIO1 gpio = new ConfigBlockGPIO1(
                    gpio1.Id,
                    gpio1.SecondaryNetworkFaultTriggersAlarm,
                    gpio1.Poe1PowerSupplyFaultTriggersAlarm,
                    gpio1.Poe2PowerSupplyFaultTriggersAlarm,
                    gpio1.Aux1PowerSupplyFaultTriggersAlarm,
                    gpio1.Aux2PowerSupplyFaultTriggersAlarm,
                    Project.IsTeltetiaReleaseVersion);

                // Registered in both collections like the other device blocks.
                AddWorldConfigBlock(worldCompilation, gpio);
                AddToGuidList(compilationLsiConfigBlock, gpio);

                // Add general system configurations
                AddSystemPasswordBlock(compilationLsiConfigBlock);
                // The description block is the only one of these shared system blocks that takes
                // the world compilation and the device.
                AddDescriptionBlock(worldCompilation, gpio1, DeviceType.GPIO1, compilationLsiConfigBlock);
                // Timeout and emergency paging threshold blocks are added to every GPIO1's list in
                // the same way.
                AddGeneralTimeoutBlocks(compilationLsiConfigBlock);
                AddEmergencyPagingPriorityThresholdBlock(compilationLsiConfigBlock);

                // Called after the device's other blocks are already in the list.
                GenerateDeviceTableSizeConfigBlock(worldCompilation, DeviceType.GPIO1, gpio1.Id, compilationLsiConfigBlock);

                // The root block takes the finished list, the configuration id and the device's
                // name, type and id.
                ConfigBlockRoot configBlockRoot = new ConfigBlockRoot(
                    configId,
                    gpio1.Name,
                    DeviceType.GPIO1,
                    gpio1.Id,
                    compilationLsiConfigBlock,
                    Project.IsTeltetiaReleaseVersion);

                // The root is registered only in the world compilation; it is not added to any
                // device list.
                AddWorldConfigBlock(worldCompilation, configBlockRoot);

            }
        }

        #endregion

    }
}
