/*
 * Sorts raw frames received on a network device into Kermit packets and hands each one to its
 * protocol handlers. A frame is dropped when its bytes 6 to 11 equal this machine's MAC address.
 * Otherwise it is treated as multicast when its first five bytes match a fixed prefix and byte 5
 * lies in 16 to 43, or as unicast when it only passes the Kermit packet check.
 * DetermineExactKermitPacketType reads the subtype, builds the matching packet class and calls
 * that subtype's handler first; the receiver then passes the same object to KermitProtocolHandler.
 * Devices created by NetworkInterfaces.SelectDevice get LocalWorldClassifyKermitPacket as their
 * receive callback, so their frames enter here with the local world ID.
 */
using System;
using Teltetia.Network.Protocols;
using Teltetia.Network.Protocols.CodeUpdateProtocol;
using Teltetia.Network.Protocols.ANCProtocol;
using Teltetia.Network.Protocols.ConfigProtocol;
using Teltetia.Network.Protocols.AlarmProtocol;
using Teltetia.Network.Protocols.ControlHandleProtocol;
using Teltetia.Network.Protocols.DeviceInterrogationProtocol;
using Teltetia.Network.Protocols.DiscoveryProtocol;
using Teltetia.Network.Protocols.EmergencyProtocol;
using Teltetia.Network.Protocols.ELDProtocol;
using Teltetia.Network.Protocols.IPConfigProtocol;
using Teltetia.Network.Protocols.LiveControlProtocol;
using Teltetia.Network.Protocols.LoggingProtocol;
using Teltetia.Network.Protocols.MeteringProtocol;
using Teltetia.Network.Protocols.NetworkSemaphoreProtocol;
using Teltetia.Network.Protocols.PagingProtocol;
using Teltetia.Network.Protocols.RemoteProtocol;
using Teltetia.Network.Protocols.TimesyncProtocol;
using Teltetia.Network.Protocols.LiveInterworldPaging;
using Teltetia.Network.Protocols.SystemMuteProtocol;
using Teltetia.Network.Services;

namespace Teltetia.Network
{
    /// <summary>
    /// All members are static and the class keeps no fields, so calls from several devices share no
    /// state inside this class itself.
    /// </summary>
    public static class KermitPacketReceiver
    {
        /// <summary>
        /// Has the callback shape that NetworkInterfaces.SelectDevice hands to each new
        /// RawNetworkDevice, so every frame such a device receives comes through here.
        /// </summary>
        public static void LocalWorldClassifyKermitPacket(RawNetworkDevice device, RawNetworkPacket packet)
        {
            // Fixes the world argument to NetworkService.LocalWorldID; world is then passed
            // unchanged to every handler the frame reaches.
            ClassifyKermitPacket(device, NetworkService.LocalWorldID, packet);
        }

        /// <summary>
        /// Decides whether a raw frame is Kermit traffic and whether it arrived by multicast or
        /// unicast, then dispatches it; frames that match neither branch are ignored without error.
        /// Only the non-Kermit multicast case throws to the caller, because
        /// DetermineExactKermitPacketType catches its own failures and returns null.
        /// </summary>
        public static void ClassifyKermitPacket(RawNetworkDevice device, byte world, RawNetworkPacket packet)
        {
            // Ignore packets sent from this machine
            byte[] destIP = packet.Bytes;
            // destIP refers to the whole frame buffer, not just an address. Read as an Ethernet
            // frame, bytes 6 to 11 are the source MAC, so a match with NetworkService.MACAddress
            // marks a frame this machine sent. This indexing runs outside any try block, so a
            // frame shorter than 12 bytes raises IndexOutOfRangeException to the caller.
            if (destIP[6] == NetworkService.MACAddress[0] &&
                destIP[7] == NetworkService.MACAddress[1] &&
                destIP[8] == NetworkService.MACAddress[2] &&
                destIP[9] == NetworkService.MACAddress[3] &&
                destIP[10] == NetworkService.MACAddress[4] &&
                destIP[11] == NetworkService.MACAddress[5])
            {
                // Returning here, before any parsing, keeps self-sent frames away from every
                // protocol handler and from the parsing exception further down.
                return;
            }

            // Stays null unless a branch below classifies the frame; the object assigned here is
            // what both the subtype handler and KermitProtocolHandler receive.
            BaseKermitPacket kermitPacket = null;
            // All of the first five destination bytes must match this fixed prefix for the
            // multicast branch. Any mismatch, such as a first byte of 0, sends the frame to the
            // unicast check in the else-if instead.
            if (
                // If the sent to address is a Kermit address (indicating multicast )
                (destIP[0] == 1) &&
                (destIP[1] == 96) &&
                (destIP[2] == 43) &&
                (destIP[3] == 255) &&
                (destIP[4] == 133))
            {
                // and it IS one of the multicast addresses
                // (aka - not the first byte of the Unicast Kermit IP address... 
                if (destIP[5] <= 15 || destIP[5] >= 44)
                {
                    // Only byte 5 values 16 through 43 continue. For example, 15 or 44 return here
                    // unclassified, while 20 goes on to parsing. Frames under the prefix but
                    // outside that range are dropped without any check of their payload.
                    return;
                }

                // Parse packet
                if (!BaseKermitPacket.IsKermitPacket(packet.Bytes))
                {
                    // Inside the accepted multicast range, a failed IsKermitPacket check is thrown
                    // to the caller of ClassifyKermitPacket. In the unicast branch the same failed
                    // check simply ends the method.
                    throw new KermitPacketParsingException(
                        "Packet has been sent to a Kermit MAC Address but is not a valid Kermit Packet. Bad Tx?");
                }
                // Passing true makes an unknown subtype get logged rather than quietly ignored.
                // The throw for that case is caught by the callee's own catch, so it never reaches
                // this method.
                kermitPacket = DetermineExactKermitPacketType(world, device, packet, true);
                // Null means the subtype has no packet class here, or building or handling it
                // threw; in either case the general handler is skipped.
                if (kermitPacket != null)
                {
                    // Kermit protocol handler
                    KermitProtocolHandler.OnKermitPacketReceived(world, device, kermitPacket);
                }
            }
            else if (
                // The packet is a Kermit Payload
                BaseKermitPacket.IsKermitPacket(packet.Bytes))
            {
                // Classify it
                kermitPacket = DetermineExactKermitPacketType(world, device, packet, true);
                // Same null check as the multicast branch: listed subtypes without a packet class,
                // unknown subtypes and failed parses all stop here.
                if (kermitPacket != null)
                {
                    // Assigned after DetermineExactKermitPacketType has already called the subtype
                    // handler, so the flag is set only for KermitProtocolHandler and later
                    // readers. The multicast branch never assigns it.
                    kermitPacket.WasUnicast = true;
                    // Second dispatch of the same object, which always comes after the subtype
                    // handler that ran inside DetermineExactKermitPacketType.
                    KermitProtocolHandler.OnKermitPacketReceived(world, device, kermitPacket);
                }
            }
        }

        /// <summary>
        /// Determines the specific Kermit packet type of a raw packet
        /// and passes it to its protocol handler.
        /// </summary>
        private static BaseKermitPacket DetermineExactKermitPacketType(
            byte world,
            RawNetworkDevice device,
            RawNetworkPacket packet,
            bool throwExceptionOnUnknownPackets)
        {
            // Remains null for subtypes whose case only breaks, for unknown subtypes and whenever
            // the catch runs; a null result tells ClassifyKermitPacket not to dispatch further.
            BaseKermitPacket kermitPacket = null;
            // The try covers the subtype read, the packet construction and the handler call. An
            // exception from any of them is caught, optionally logged and turned into a null
            // result instead of propagating.
            try
            {
                // Reads the subtype from the raw bytes; if this read throws, the catch below
                // treats it like any other failure.
                KermitProtocolSubtypeNumbers packetType = BaseKermitPacket.GetKermitProtocolSubType(packet.Bytes);
                
                // Every handled case takes the same two steps: build the packet class from the
                // full raw bytes, then call its handler with world, device and the new object.
                // Whatever kermitPacket holds after the switch is the method's result.
                switch (packetType)
                {
                    // The five code update subtypes all go to CodeUpdateProtocolHandler, each with
                    // its own entry point.
                    case KermitProtocolSubtypeNumbers.CodeUpdateData:
                        kermitPacket = new CodeUpdateDataPacket(packet.Bytes);
                        CodeUpdateProtocolHandler.OnCodeUpdateDataPacketArrived(world, device, kermitPacket);
                        break;
                    case KermitProtocolSubtypeNumbers.CodeUpdateDone:
                        kermitPacket = new CodeUpdateDonePacket(packet.Bytes);
                        CodeUpdateProtocolHandler.OnCodeUpdateDonePacketArrived(world, device, kermitPacket);
                        break;
                    case KermitProtocolSubtypeNumbers.CodeUpdateQuery:
                        kermitPacket = new CodeUpdateQueryPacket(packet.Bytes);
                        CodeUpdateProtocolHandler.OnCodeUpdateQueryPacketArrived(world, device, kermitPacket);
                        break;
                    case KermitProtocolSubtypeNumbers.CodeUpdateReply:
                        kermitPacket = new CodeUpdateReplyPacket(packet.Bytes);
                        CodeUpdateProtocolHandler.OnCodeUpdateReplyPacketArrived(world, device, kermitPacket);
                        break;
                    case KermitProtocolSubtypeNumbers.CodeUpdateRequest:
                        kermitPacket = new CodeUpdateRequestPacket(packet.Bytes);
                        CodeUpdateProtocolHandler.OnCodeUpdateRequestPacketArrived(world, device, kermitPacket);
                        break;
                    case KermitProtocolSubtypeNumbers.ConfigAck:
                        kermitPacket = new ConfigSequenceAckPacket(packet.Bytes);
                        ConfigProtocolHandler.OnConfigSequenceAckPacketArrived(world, device, kermitPacket);
                        break;
                    case KermitProtocolSubtypeNumbers.ConfigBid:
                        kermitPacket = new ConfigBidPacket(packet.Bytes);
                        ConfigProtocolHandler.OnConfigBidPacketArrived(world, device, kermitPacket);
                        break;
                    // IP address configuration subtypes go to IPConfigProtocolHandler, while the
                    // other config subtypes above and below go to ConfigProtocolHandler.
                    case KermitProtocolSubtypeNumbers.ConfigIPAddress:
                        kermitPacket = new ConfigIPAddressPacket(packet.Bytes);
                        IPConfigProtocolHandler.OnConfigIPAddressPacketArrived(world, device, kermitPacket);
                        break;
                    case KermitProtocolSubtypeNumbers.ConfigIPResponse:
                        kermitPacket = new ConfigIPResponsePacket(packet.Bytes);
                        IPConfigProtocolHandler.OnConfigIPResponsePacketArrived(world, device, kermitPacket);
                        break;
                    case KermitProtocolSubtypeNumbers.DeviceInterrogationRequest:
                        kermitPacket = new DeviceInterrogationRequestPacket(packet.Bytes);
                        DeviceInterrogationProtocolHandler.OnConfigDeviceInterrogationResponsePacketArrived(world, device, kermitPacket);
                        break;
                    case KermitProtocolSubtypeNumbers.DeviceInterrogationResponse:
                        kermitPacket = new DeviceInterrogationResponsePacket(packet.Bytes);
                        DeviceInterrogationProtocolHandler.OnConfigDeviceInterrogationResponsePacketArrived(world, device, kermitPacket);
                        break;
                    case KermitProtocolSubtypeNumbers.ControlHandleAck:
                        kermitPacket = new ControlHandleAckPacket(packet.Bytes);
                        ControlHandleProtocolHandler.OnControlHandleAckPacketArrived(world, device, kermitPacket);
                        break;
                    case KermitProtocolSubtypeNumbers.ControlHandleReply:
                        kermitPacket = new ControlHandleReplyPacket(packet.Bytes);
                        ControlHandleProtocolHandler.OnControlHandleReplyPacketArrived(world, device, kermitPacket);
                        break;
                    case KermitProtocolSubtypeNumbers.ControlHandleRequest:
                        kermitPacket = new ControlHandleRequestPacket(packet.Bytes);
                        ControlHandleProtocolHandler.OnControlHandleRequestPacketArrived(world, device, kermitPacket);
                        break;
                    case KermitProtocolSubtypeNumbers.ControlHandleSet:
                        kermitPacket = new ControlHandleSetPacket(packet.Bytes);
                        ControlHandleProtocolHandler.OnControlHandleSetPacketArrived(world, device, kermitPacket);
                        break;
                    case KermitProtocolSubtypeNumbers.RemoteAck:
                        kermitPacket = new RemoteAckPacket(packet.Bytes);
                        RemoteProtocolHandler.OnRemoteAckPacketArrived(world, device, kermitPacket);
                        break;
                    case KermitProtocolSubtypeNumbers.RemoteSet:
                        kermitPacket = new RemoteSetPacket(packet.Bytes);
                        RemoteProtocolHandler.OnRemoteSetPacketArrived(world, device, kermitPacket);
                        break;
                    case KermitProtocolSubtypeNumbers.RemoteDataReply:
                        kermitPacket = new RemoteDataReplyPacket(packet.Bytes);
                        RemoteProtocolHandler.OnRemoteDataReplyPacketArrived(world, device, kermitPacket);
                        break;
                    // DebugTest packets are routed to RemoteProtocolHandler together with the
                    // Remote subtypes rather than to a handler of their own.
                    case KermitProtocolSubtypeNumbers.DebugTest:
                        kermitPacket = new DebugTestPacket(packet.Bytes);
                        RemoteProtocolHandler.OnDebugTestPacketArrived(world, device, kermitPacket);
                        break;
                    case KermitProtocolSubtypeNumbers.DeviceConfig:
                        kermitPacket = new DeviceConfigPacket(packet.Bytes);
                        ConfigProtocolHandler.OnDeviceConfigPacketArrived(world, device, kermitPacket);
                        break;
                    case KermitProtocolSubtypeNumbers.DeviceConfigRequest:
                        kermitPacket = new ConfigRequestPacket(packet.Bytes);
                        ConfigProtocolHandler.OnConfigRequestPacketArrived(world, device, kermitPacket);
                        break;
                    case KermitProtocolSubtypeNumbers.DiscoveryReply:
                        kermitPacket = new DiscoveryReplyPacket(packet.Bytes);
                        DiscoveryProtocolHandler.OnDiscoveryReplyPacketArrived(world, device, kermitPacket);
                        break;
                    case KermitProtocolSubtypeNumbers.DiscoveryRequest:
                        kermitPacket = new DiscoveryRequestPacket(packet.Bytes);
                        DiscoveryProtocolHandler.OnDiscoveryRequestPacketArrived(world, device, kermitPacket);
                        break;
                    case KermitProtocolSubtypeNumbers.LiveControlRequest:
                        kermitPacket = new LiveControlRequestPacket(packet.Bytes);
                        LiveControlProtocolHandler.OnLiveControlRequestPacketArrived(world, device, kermitPacket);
                        break;
                    case KermitProtocolSubtypeNumbers.LiveControlValues:
                        kermitPacket = new LiveControlValuesPacket(packet.Bytes);
                        LiveControlProtocolHandler.OnLiveControlValuesPacketArrived(world, device, kermitPacket);
                        break;
                    case KermitProtocolSubtypeNumbers.LiveControlAck:
                        kermitPacket = new LiveControlAckPacket(packet.Bytes);
                        LiveControlProtocolHandler.OnLiveControlAckPacketArrived(world, device, kermitPacket);
                        break;
                    case KermitProtocolSubtypeNumbers.LivePageActivity:
                        kermitPacket = new PagingActivityPacket(packet.Bytes);
                        PagingProtocolHandler.OnPagingActivityPacketArrived(world, device, kermitPacket);
                        break;
                    case KermitProtocolSubtypeNumbers.LivePageEnd:
                        kermitPacket = new PagingEndPacket(packet.Bytes);
                        PagingProtocolHandler.OnPagingEndPacketArrived(world, device, kermitPacket);
                        break;
                    case KermitProtocolSubtypeNumbers.LoggedEvent:
                        kermitPacket = new LoggedEventPacket(packet.Bytes);
                        LoggingProtocolHandler.OnLoggedEntryPacketArrived(world, device, kermitPacket);
                        break;
                    case KermitProtocolSubtypeNumbers.LogNewEntry:
                        kermitPacket = new NewLogEntryPacket(packet.Bytes);
                        LoggingProtocolHandler.OnNewLogEntryPacketArrived(world, device, kermitPacket);
                        break;
                    // LogRetrieve is recognised but neither built nor handled: kermitPacket stays
                    // null, so the method returns null and no exception is raised even when
                    // throwExceptionOnUnknownPackets is true.
                    case KermitProtocolSubtypeNumbers.LogRetrieve:
                        break;
                    case KermitProtocolSubtypeNumbers.LogEmpty:
                        kermitPacket = new LogEmptyPacket(packet.Bytes);
                        LoggingProtocolHandler.OnLogEmptyPacketArrived(world, device, kermitPacket);
                        break;
                    // The system password request and reply subtypes are handled by
                    // TimesyncProtocolHandler, alongside the timestamp subtype further down.
                    case KermitProtocolSubtypeNumbers.SystemPasswordReply:
                        kermitPacket = new SystemPasswordReplyPacket(packet.Bytes);
                        TimesyncProtocolHandler.OnSystemPasswordReplyPacketArrived(world, device, kermitPacket);
                        break;
                    case KermitProtocolSubtypeNumbers.SystemPasswordRequest:
                        kermitPacket = new SystemPasswordRequestPacket(packet.Bytes);
                        TimesyncProtocolHandler.OnSystemPasswordRequestPacketArrived(world, device, kermitPacket);
                        break;
                    case KermitProtocolSubtypeNumbers.NetSemaphoreRequest:
                        kermitPacket = new NetworkSemaphorePacket(packet.Bytes);
                        NetworkSemaphoreProtocolHandler.OnNetworkSemaphorePacketArrived(world, device,
                                                                                                  kermitPacket);
                        break;
                    case KermitProtocolSubtypeNumbers.ANCLevelSet:
                        kermitPacket = new ANCLevelSetPacket(packet.Bytes);
                        ANCProtocolHandler.OnANCSetLevelPacketArrived(world, device,
                                                                                                  kermitPacket);
                        break;
                    // Like LogRetrieve, MeteringRequest and MeteringEnd only break; of the
                    // metering subtypes, only MeteringData below produces a packet.
                    case KermitProtocolSubtypeNumbers.MeteringRequest:
                        break;
                    case KermitProtocolSubtypeNumbers.AlarmUpdate:
                        kermitPacket = new NewAlarmPacket(packet.Bytes);
                        AlarmProtocolHandler.OnNewAlarmPacketArrived(world, device,
                                                                                                          kermitPacket);
                        break;
                    case KermitProtocolSubtypeNumbers.AlarmQuery:
                        kermitPacket = new AlarmRequestPacket(packet.Bytes);
                        AlarmProtocolHandler.OnAlarmRequestPacketArrived(world, device,
                                                                     kermitPacket);
                        break;
                    case KermitProtocolSubtypeNumbers.AlarmQueryReply:
                        kermitPacket = new AlarmQueryReplyPacket(packet.Bytes);
                        AlarmProtocolHandler.OnAlarmQueryReplyPacketArrived(world, device,
                                                                     kermitPacket);
                        break;
                    case KermitProtocolSubtypeNumbers.TimeSyncTimestamp:
                        kermitPacket = new TimesyncTimestampPacket(packet.Bytes);
                        TimesyncProtocolHandler.OnTimesyncTimestampPacketArrived(world, device,
                                                                     kermitPacket);
                        break;
                    case KermitProtocolSubtypeNumbers.MeteringData:
                        kermitPacket = new MeteringDataPacket(packet.Bytes);
                        MeteringProtocolHandler.OnMeteringDataPacketArrived(world, device,
                                                                     kermitPacket);
                        break;
                    case KermitProtocolSubtypeNumbers.MeteringEnd:
                        break;                      
                    case KermitProtocolSubtypeNumbers.EmergencyCommand:
                        kermitPacket = new EmergencyCommandPacket(packet.Bytes);
                        EmergencyProtocolHandler.OnEmergencyCommandPacketArrived(world, device,
                                                                     kermitPacket);
                        break;
                    case KermitProtocolSubtypeNumbers.EmergencyResponse:
                        kermitPacket = new EmergencyResponsePacket(packet.Bytes);
                        EmergencyProtocolHandler.OnEmergencyResponsePacketArrived(world, device,
                                                                     kermitPacket);
                        break;
                    case KermitProtocolSubtypeNumbers.ELDStatusRequest:
                        kermitPacket = new ELDStatusRequestPacket(packet.Bytes);
                        ELDProtocolHandler.OnELDStatusRequestPacketArrived(world, device,
                                                                     kermitPacket);
                        break;
                    case KermitProtocolSubtypeNumbers.ELDStatusReply:
                        kermitPacket = new ELDStatusReplyPacket(packet.Bytes);
                        ELDProtocolHandler.OnELDStatusReplyPacketArrived(world, device,
                                                                     kermitPacket);
                        break;
                    // From here through SchedulerVersionReply most subtypes only break, apart from
                    // SystemMuteCommand and the four LiveInterworldPage subtypes. Listing them
                    // keeps them out of the default case, so they return null without being logged
                    // as unknown.
                    case KermitProtocolSubtypeNumbers.RegressionRead:
                        break;
                    case KermitProtocolSubtypeNumbers.RegressionWrite:
                        break;
                    case KermitProtocolSubtypeNumbers.RegressionValue:
                        break;
                    case KermitProtocolSubtypeNumbers.VTPRequest:
                        break;
                    case KermitProtocolSubtypeNumbers.VTPRequestAck:
                        break;
                    case KermitProtocolSubtypeNumbers.VTPReply:
                        break;
                    case KermitProtocolSubtypeNumbers.VTPReplyAck:
                        break;
                    case KermitProtocolSubtypeNumbers.EmergencySlaveLSICommand:
                        break;
                    case KermitProtocolSubtypeNumbers.EmergencySlaveLSIAck:
                        break;
                    case KermitProtocolSubtypeNumbers.SystemMuteCommand:
                        kermitPacket = new SystemMuteCommandPacket(packet.Bytes);
                        // Interworld paging is dispatched to LiveInterworldPagingProtocol, which does
                        // not follow the ...ProtocolHandler naming used elsewhere.
                        SystemMuteProtocolHandler.OnSystemMuteCommandPacketArrived(world, device,
                                                                     kermitPacket);
                        break;
                    // The four live interworld paging subtypes go to LiveInterworldPagingProtocol,
                    // each with its own entry point.
                    case KermitProtocolSubtypeNumbers.LiveInterworldPageRequest:
                        kermitPacket = new LiveInterworldPagingRequestPacket(packet.Bytes);
                        LiveInterworldPagingProtocol.OnLiveInterworldPagingRequestPacketArrived(world, device,
                                                                     kermitPacket);
                        break;
                    case KermitProtocolSubtypeNumbers.LiveInterworldPageRequestAck:
                        kermitPacket = new LiveInterworldPagingRequestAckPacket(packet.Bytes);
                        LiveInterworldPagingProtocol.OnLiveInterworldPagingRequestAckPacketPacketArrived(world, device,
                                                                     kermitPacket);
                        break;
                    case KermitProtocolSubtypeNumbers.LiveInterworldPageStatus:
                        kermitPacket = new LiveInterworldPagingSetupStatusPacket(packet.Bytes);
                        LiveInterworldPagingProtocol.OnLiveInterworldPagingSetupStatusPacketArrived(world, device,
                                                                     kermitPacket);
                        break;
                    case KermitProtocolSubtypeNumbers.LiveInterworldPageEnd:
                        kermitPacket = new LiveInterworldPagingPageEndPacket(packet.Bytes);
                        LiveInterworldPagingProtocol.OnLiveInterworldPagingPageEndPacketArrived(world, device,
                                                                     kermitPacket);
                        break;
                    // These remaining subtypes, down to SchedulerVersionReply, are recognised
                    // without being handled and yield null.
                    case KermitProtocolSubtypeNumbers.IWorldPageReq:
                        break;
                    case KermitProtocolSubtypeNumbers.IWorldPageAck:
                        break;
                    case KermitProtocolSubtypeNumbers.IWorldPageData:
                        break;
                    case KermitProtocolSubtypeNumbers.IWorldPageDAck:
                        break;
                    case KermitProtocolSubtypeNumbers.UserInputDevReq:
                        break;
                    case KermitProtocolSubtypeNumbers.UserInputDevAck:
                        break;
                    case KermitProtocolSubtypeNumbers.UserInputETAPData:
                        break;
                    case KermitProtocolSubtypeNumbers.UserInputETAPReply:
                        break;
                    case KermitProtocolSubtypeNumbers.EmergencyZoneRequest:
                        break;
                    case KermitProtocolSubtypeNumbers.EmergencyZoneAck:
                        break;
                    case KermitProtocolSubtypeNumbers.EmergencyLivePage:
                        break;
                    case KermitProtocolSubtypeNumbers.EmergencyLivePageAck:
                        break;
                    case KermitProtocolSubtypeNumbers.ELDDecodedValue:
                        break;
                    case KermitProtocolSubtypeNumbers.ELDDecodedAck:
                        break;
                    case KermitProtocolSubtypeNumbers.FailoverRequest:
                        break;
                    case KermitProtocolSubtypeNumbers.FailoverReply:
                        break;
                    case KermitProtocolSubtypeNumbers.SchedulerVersionRequest:
                        break;
                    case KermitProtocolSubtypeNumbers.SchedulerVersionReply:
                        break;
                    // Reached only for subtype values that have no case above.
                    default:
                        if (throwExceptionOnUnknownPackets)
                        {
                            // This throw happens inside the try, so the catch below takes it at
                            // once. For example, with the flag true, an unknown subtype is thrown,
                            // caught, written as two console lines and returned as null, the same
                            // outcome as a failed parse.
                            throw new KermitPacketParsingException(
                                "No knowledge of Kermit packet type: " + packetType.ToString());
                        }
                        break;
                }

                // Returning here skips the trailing return; when kermitPacket is null, control
                // falls through to the same null result.
                if (kermitPacket != null)
                    return kermitPacket;
            }
            catch (Exception e)
            {
                // Clears any packet built before the failure, such as one whose constructor
                // succeeded but whose handler threw, so that object is never passed on to
                // KermitProtocolHandler.
                kermitPacket = null;
                // With the flag false, errors are swallowed with no log at all. Both calls in
                // ClassifyKermitPacket pass true, so every caught failure from them is logged.
                if (throwExceptionOnUnknownPackets)
                {
                    // Writes a short message and then the full exception text, including its stack
                    // trace, to the network service console under this class's type.
                    NetworkServiceConsole.LogToConsole(typeof(KermitPacketReceiver), "Error determining packet contents");
                    NetworkServiceConsole.LogToConsole(typeof(KermitPacketReceiver), e.ToString());
                }
            }
            // Common exit for every outcome that does not dispatch further: subtypes that only
            // break, unknown subtypes and caught exceptions.
            return null;
        }
    }
}
