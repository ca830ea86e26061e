using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Teltetia.BusinessLayer.Clipboard;
using Teltetia.BusinessLayer.Properties;
using Teltetia.Core;
using Teltetia.Core.Xml;
using Teltetia.Devices;
using Teltetia.Framework.Xml;
using System.Net;

namespace Teltetia.BusinessLayer.Managers
{
    /// <summary>
    /// Builds the per-device live interworld paging files: settings XML, pjsip.conf and
    /// extensions.conf. Peer relationships are derived from page codes whose zones lie in other
    /// worlds.
    /// </summary>
    public static class LiveInterworldPagingManager
    {
        /// <summary>
        /// Use the XML file file that comes off an HC-MSiX as the proper configuration for the MS1e.  This goes through all the confif and builds MS1e.LiveInterworldPagingConfigFile
        /// </summary>
        public static void UpdateMS1FromImportedXML(MS1 ms1e, LiveInterworldPagingConfigXMLProxy importedXML)
        {
            // The Universe Wide config isn't currently stored in the XML file so we'll turn it on and let it flood out to all the Worlds and MS1es
            Project.Universe.EnabledLiveStreamInterWorldPaging = importedXML.LiveStreamingInterWorldPagingEnabled;

            // LAN2, 3
            ms1e.UseDedicatedLiveInterworldPagingPort = importedXML.UseDedicatedLiwpPort;
            // Each address is changed only when its string parses. An unparsable or null value
            // leaves the device's existing address untouched, and IPAddress.Any is never assigned.
            IPAddress address = IPAddress.Any;
            if (IPAddress.TryParse(importedXML.IPAddress, out address))
            {
                ms1e.Lan4IPAddress = address;
            }
            address = IPAddress.Any;
            if (IPAddress.TryParse(importedXML.Netmask, out address))
            {
                ms1e.Lan4SubNetMaskIPAddress = address;
            }
            address = IPAddress.Any;
            if (IPAddress.TryParse(importedXML.Gateway, out address))
            {
                ms1e.Lan4GatewayIPAddress = address;
            }

            // Advanced Config
            new CopyAdvancedLiveInterworldPagingConfig().Copy(importedXML.AdvancedConfig, ms1e.AdvancedLiveInterworldPagingConfig);

            // XML and Bytes- set both so that we're in perfect sync in case this is starting from a new project
            ms1e.LiveInterworldPagingConfigFile.InterworldLivePagingSettingsXML = importedXML;
            // The object and its serialized bytes are set together so the two stay in sync.
            ms1e.LiveInterworldPagingConfigFile.InterworldLivePagingSettingsXMLInBytes = GenericXmlStreamer.RunSerializationToBytes(importedXML);
        }

        /// <summary>
        /// Order matters here. Peer IDs and the incoming and outgoing maps must be complete before
        /// any device file is generated. A single shared SIP password is created per compile, so
        /// all generated peers match each other only within one compile.
        /// </summary>
        public static void CompileXml(Universe universe, uint guiBuildNumber, DateTime generationTime)
        {
            // Pre-compile the PJ SIP portion of this per MS1e; this is going to be used for all outgoing peers unless that peer is either 1) on the Control LAN or 2) an MS1 (not an MS1e)
            // doesn't support LIWP.  For those two situations, we'll just use the standard PJ SIP data
            Dictionary<World, Dictionary<MS1, String>> extendedHardwareMS1ePeerIdsByWorld = new Dictionary<World, Dictionary<MS1, String>>();
            // Only extended-hardware devices get peer IDs. A world with none has no entry in this
            // map, and the outgoing generator treats a missing entry as having no peers.
            foreach (World world in universe.Worlds)
            {
                foreach (MS1 ms1 in world.MS1s)
                {
                    if (ms1.IsExtendedHardware)
                    {
                        if (!extendedHardwareMS1ePeerIdsByWorld.ContainsKey(world))
                        {
                            extendedHardwareMS1ePeerIdsByWorld[world] = new Dictionary<MS1, string>();    
                        }
                        extendedHardwareMS1ePeerIdsByWorld[world].Add(ms1, GetPeerID(ms1));
                    }
                }
            }

            // Create a global data structure to hold who is going to get this file.  For example, World1 might be streaming audio to RemoteWorlds 3, 4, and 5.  The file we're generating for
            // World1 needs to know the MS1e IP address and PJSIP Name for World3s, 4s, and 5s MS1e devices that are running LI Paging.  Build up this file once so that we're not O(n^2).
            Dictionary<World, List<World>> peerWorldsByWorld = new Dictionary<World, List<World>>();

            // Another truly unfortunate nested ugly data structure. For World1, RemoteWorld2, and PageCode 21, this dictionary holds a list of all Zones that will need to receive page 21 live audio
            // when it shows up at World2.
            Dictionary<World, Dictionary<World, Dictionary<PageCode, List<Zone>>>> destinationZonesForPageCodesBySourceWorldandDestinationWorld = new Dictionary<World, Dictionary<World, Dictionary<PageCode, List<Zone>>>>();

            // Build up the data structures above.  This is a two pass operation since PageCodes and Zones need to both be complete before we walk to the right Page Code and Zone.               
            foreach (World world in universe.Worlds)
            {
                // Only page codes flagged to stream live count, and only zones in a world other
                // than the page code's own. A page code whose zones are all local adds nothing.
                foreach (PageCode sourcePageCodeThatIsStreamingToRemoteWorlds in world.PageCodes)
                {
                    if (sourcePageCodeThatIsStreamingToRemoteWorlds.StreamLiveToRemoteWorlds)
                    {
                        foreach (Zone destinationZoneForPageCodeOriginatinAtAnotherWorld in sourcePageCodeThatIsStreamingToRemoteWorlds.Zones)
                        {
                            if (destinationZoneForPageCodeOriginatinAtAnotherWorld.World != world)
                            {
                                // Within that world, the thing to note is that page 109 needs to go 2-6 (3,5 are skipped)
                                if (!destinationZonesForPageCodesBySourceWorldandDestinationWorld.ContainsKey(destinationZoneForPageCodeOriginatinAtAnotherWorld.World))
                                {
                                    // First time through, neither World nor RemoteWorld ID are in the outer data structure so we create the base tier
                                    destinationZonesForPageCodesBySourceWorldandDestinationWorld[destinationZoneForPageCodeOriginatinAtAnotherWorld.World] = new Dictionary<World, Dictionary<PageCode, List<Zone>>>();
                                }

                                // The outer key is the destination world, then the source world,
                                // then the page code. For example, page 21 at World1 with zones 4
                                // and 6 at World2 becomes [World2][World1][21] = {4, 6}.
                                Dictionary<World, Dictionary<PageCode, List<Zone>>> sourcePageCodesForRemoteWorlds = destinationZonesForPageCodesBySourceWorldandDestinationWorld[destinationZoneForPageCodeOriginatinAtAnotherWorld.World];

                                // One tier up- after flattening out the GUI structure (Build Locations by comms structure, page codes, zones), we're going to say that the page code goes from 
                                // World X Page Code Y to Remote World Z. Within that world, the thing to note is that in Page Code Y there is another instance on a remote world that should receive it.
                                if (!sourcePageCodesForRemoteWorlds.ContainsKey(sourcePageCodeThatIsStreamingToRemoteWorlds.World))
                                {
                                    // First time through, neither World nor RemoteWorld ID are in the outer data structure so we create the base tier
                                    sourcePageCodesForRemoteWorlds.Add(sourcePageCodeThatIsStreamingToRemoteWorlds.World, new Dictionary<PageCode,List<Zone>>());
                                }

                                // The source key is the page code's own World. It is assumed to
                                // equal the world being iterated.
                                Dictionary<PageCode, List<Zone>> destinationZonesForPageCodesBySourceWorld = sourcePageCodesForRemoteWorlds[sourcePageCodeThatIsStreamingToRemoteWorlds.World];
                                if (!destinationZonesForPageCodesBySourceWorld.ContainsKey(sourcePageCodeThatIsStreamingToRemoteWorlds))
                                {                                    
                                    destinationZonesForPageCodesBySourceWorld.Add(sourcePageCodeThatIsStreamingToRemoteWorlds, new List<Zone>());
                                }

                                // Zones are not de-duplicated. A zone listed twice on the page
                                // code is written twice.
                                destinationZonesForPageCodesBySourceWorld[sourcePageCodeThatIsStreamingToRemoteWorlds].Add(destinationZoneForPageCodeOriginatinAtAnotherWorld);


                                // We're also going to add the generation of the IP address data here since we're generating it exactly once when used
                                if (!peerWorldsByWorld.ContainsKey(world))
                                {
                                    // Peering is recorded in both directions. The sender needs the
                                    // receiver's devices and the receiver needs the sender's, so
                                    // both lists are updated. The Contains checks keep each world
                                    // listed only once.
                                    peerWorldsByWorld.Add(world, new List<World>());
                                }

                                // Page code for Remote World (X)
                                if (!peerWorldsByWorld[world].Contains(destinationZoneForPageCodeOriginatinAtAnotherWorld.World))
                                {
                                    peerWorldsByWorld[world].Add(destinationZoneForPageCodeOriginatinAtAnotherWorld.World);
                                }

                                // World that needs the audio
                                if (!peerWorldsByWorld.ContainsKey(destinationZoneForPageCodeOriginatinAtAnotherWorld.World))
                                {
                                    peerWorldsByWorld.Add(destinationZoneForPageCodeOriginatinAtAnotherWorld.World, new List<World>());
                                }

                                if (!peerWorldsByWorld[destinationZoneForPageCodeOriginatinAtAnotherWorld.World].Contains(world))
                                {
                                    peerWorldsByWorld[destinationZoneForPageCodeOriginatinAtAnotherWorld.World].Add(world);
                                }
                            }
                        }
                    }
                }
            }

            // Incoming Config - Build up the data structure to send to each world
            Dictionary<World, List<RemoteSourceWorldXMLProxy>> incomingPagingConfigurationForWorlds = new Dictionary<World,List<RemoteSourceWorldXMLProxy>>();
            Dictionary<World, List<RemoteDestinationWorldXMLProxy>> outgoingPagingConfigurationForWorlds = new Dictionary<World, List<RemoteDestinationWorldXMLProxy>>();
            // Every world gets an entry in both maps, even an empty one. The per-device loop below
            // indexes these maps directly and would throw on a missing key.
            foreach (World world in universe.Worlds)
            {
                if (destinationZonesForPageCodesBySourceWorldandDestinationWorld.ContainsKey(world))
                {
                    List<RemoteSourceWorldXMLProxy> incomingPagingConfigurationForWorld = GenerateIncomingPageCodeInformationUsedByLiveInterworldPagingService(destinationZonesForPageCodesBySourceWorldandDestinationWorld[world]);
                    incomingPagingConfigurationForWorlds.Add(world, incomingPagingConfigurationForWorld);
                }
                else
                {
                    // If there is no incoming data for this world, just send an empty construct
                    incomingPagingConfigurationForWorlds.Add(world, new List<RemoteSourceWorldXMLProxy>());
                }

                // Outgoing Config
                if (peerWorldsByWorld.ContainsKey(world))             
                { 
                    List<RemoteDestinationWorldXMLProxy> outgoingPagingConfigurationForWorld = GenerateOutgoingPeerInformationUsedByLiveInterworldPagingService(peerWorldsByWorld[world], 
                                                                                                                                                              extendedHardwareMS1ePeerIdsByWorld);
                    outgoingPagingConfigurationForWorlds.Add(world, outgoingPagingConfigurationForWorld);
                }
                else
                {
                    // If there is no incoming data for this world, just send an empty construct
                    outgoingPagingConfigurationForWorlds.Add(world, new List<RemoteDestinationWorldXMLProxy>());
                }
            }

            // Compile up files on a per MS1e basis
            String peerSipPasswordForAllWorlds = Guid.NewGuid().ToString();
            // The password is a fresh GUID on every compile. All devices must be regenerated
            // together, or older files will carry a different password.
            foreach (World world in universe.Worlds)
            {
                foreach (MS1 ms1 in world.MS1s)
                { 
                    CompileLiveInterworldPagingXMLForMS1e(universe, ms1, guiBuildNumber, generationTime, incomingPagingConfigurationForWorlds[world], outgoingPagingConfigurationForWorlds[world]);

                    // Generate the PJSIP Peer data fragment for this MS1
                    List<World> peerWorlds = null;                
                    String peerConfigurationStringsForMS1esInThisWorld = String.Empty;
                    // This branch always runs because peerWorlds was just set to null, so the peer
                    // string is rebuilt for each device.
                    if (peerWorlds == null)
                    {
                        // Get a list of all the worlds that we care about for this peer
                        if (peerWorldsByWorld.ContainsKey(world))
                        {
                            peerWorlds = peerWorldsByWorld[world];
                        }
                        else
                        {
                            // If there is no incoming data for this world, just send an empty construct
                            peerWorlds = new List<World>();
                        }

                        // Generate the PeerID string that will be used for PJ
                        peerConfigurationStringsForMS1esInThisWorld = GeneratePJSIPPeerConfigurationStringsForWorld(ms1, peerWorlds, peerSipPasswordForAllWorlds);
                    }
                    // Called even when there are no peers. With paging disabled this writes the
                    // placeholder transport-only file instead.
                    GenerateLiveInterworldPagingPJSipConfForMS1e(universe, ms1, peerSipPasswordForAllWorlds, peerConfigurationStringsForMS1esInThisWorld);

                    // And the extensions conf for the dialplan that will be used to page out live interworld paging audio
                    GenerateLiveInterworldPagingExtensionsConfForMS1e(ms1);
                }
            }
        }

        /// <summary>
        /// This method is used to cleanup the XML and LivePage / StoreAndForward settings before a build by applying 'business rules simultaneously across
        /// all XML files
        /// </summary>
        public static void ResolveInterworldLivePagingSettings()
        {
            // Constrain VoIP to off if LIWP is turned on universe wide
            foreach (World world in Project.Universe.Worlds)
            {
                // With universe-wide live paging on, VoIP is forced off on every device. With it
                // off, live streaming is cleared and cross-world page codes fall back to
                // store-and-forward.
                if (Project.Universe.EnabledLiveStreamInterWorldPaging)
                {
                    foreach (Teltetia.Core.MS1 ms1 in world.MS1s)
                    {
                        ms1.VoipEnabled = false;
                    }
                }
                else
                {
                    // If Interworld live audio paging isn't on, then make sure that we're not streaming in parallel to this world
                    foreach (PageCode pageCode in world.PageCodes)
                    {
                        pageCode.StreamLiveToRemoteWorlds = false;

                        // Any Zone in another world forces Store and Forward for this Page Code
                        foreach (Zone pageCodeZone in pageCode.Zones)
                        {
                            // One foreign zone is enough. The loop stops at the first one, and a
                            // page code already set to store-and-forward is left as it is.
                            if (pageCodeZone.World != pageCode.World && !pageCode.StoreAndForward)
                            {
                                pageCode.StoreAndForward = true;
                                break;
                            }
                        }
                    }
                }                    
            }           
        }

        #region Private Methods for Manager

        /// <summary>
        /// Compiles up all the necessary information into the configXMLFile field on the passed in MS1e instance
        /// </summary>
        /// <param name="ms1e"></param>
        private static void CompileLiveInterworldPagingXMLForMS1e(Universe universe, MS1 ms1e, uint guiBuildNumber, DateTime generationTime,
                                                                  List<RemoteSourceWorldXMLProxy> incomingPagingConfigurationForWorld, List<RemoteDestinationWorldXMLProxy> outgoingPagingConfigurationForWorld)
        {
            // One file per MS1e- some of the data (like peer configuration) will be then used by individual MS1es to construct PJSIP configs
            LiveInterworldPagingConfigXMLProxy livePagingConfigXMLproxy = new LiveInterworldPagingConfigXMLProxy();

            // Update base class stuff
            livePagingConfigXMLproxy.DateOfGeneration = generationTime;
            livePagingConfigXMLproxy.ProjectCompilationTime = universe.LastConfig.ConfigVersion.ProjectCompilationTime;
            livePagingConfigXMLproxy.ProjectCreationTime = universe.LastConfig.ConfigVersion.ProjectCreationTime;
            livePagingConfigXMLproxy.SourceMachine = universe.LastConfig.ConfigVersion.SourceMachine;
            livePagingConfigXMLproxy.ConfigVersionNumber = universe.LastConfig.ConfigVersion.Version;
            livePagingConfigXMLproxy.WasCreatedInAReleaseVersion = Project.IsTeltetiaReleaseVersion;
            livePagingConfigXMLproxy.GUIVersionNumber = guiBuildNumber;

            // Live Paging And LAN2/3
            livePagingConfigXMLproxy.LiveStreamingInterWorldPagingEnabled = universe.EnabledLiveStreamInterWorldPaging;
            livePagingConfigXMLproxy.UseDedicatedLiwpPort = ms1e.UseDedicatedLiveInterworldPagingPort;
            // Addresses are written as strings, and UpdateMS1FromImportedXML parses them back when
            // the file is imported.
            livePagingConfigXMLproxy.IPAddress = ms1e.Lan4IPAddress.ToString();
            livePagingConfigXMLproxy.Netmask = ms1e.Lan4SubNetMaskIPAddress.ToString();
            livePagingConfigXMLproxy.Gateway = ms1e.Lan4GatewayIPAddress.ToString();            
            new CopyAdvancedLiveInterworldPagingConfig().Copy(ms1e.AdvancedLiveInterworldPagingConfig, livePagingConfigXMLproxy.AdvancedConfig);

            // PJSIP Data Used by Outbound Interworld Live Audio Paging
            livePagingConfigXMLproxy.IncomingPagingConfiguration = incomingPagingConfigurationForWorld;
            livePagingConfigXMLproxy.OutgoingPagingConfiguration = outgoingPagingConfigurationForWorld;

            // Set XML config file details
            ms1e.LiveInterworldPagingConfigFile.InterworldLivePagingSettingsXML = livePagingConfigXMLproxy;
            ms1e.LiveInterworldPagingConfigFile.InterworldLivePagingSettingsXMLInBytes = GenericXmlStreamer.RunSerializationToBytes(livePagingConfigXMLproxy);
        }

        private static void GenerateLiveInterworldPagingPJSipConfForMS1e(Universe universe, MS1 ms1e, String password, String peerConfigurationStringsForMS1esInThisWorld)
        { 
            String pjSipFileContents = String.Empty;
            // The transport binds to LAN4 when a dedicated port is used, otherwise to the control
            // address. The outgoing peer list and the endpoint fragment use the same choice, so
            // the two ends agree.
            if (universe.EnabledLiveStreamInterWorldPaging)
            {
                // Pull the pjsip transport fragment and fill it in
                String localIPAddress = ms1e.UseDedicatedLiveInterworldPagingPort ? ms1e.Lan4IPAddress.ToString() : ms1e.ControlIPAddress.ToString();
                String localID = GetPeerID(ms1e);
                StringBuilder transportFragment = new StringBuilder(Encoding.ASCII.GetString(Resources.pjsipTransportFragmentLiveInterworldPaging));
                transportFragment.Replace("<IPAddress>", localIPAddress);
                transportFragment.Replace("<SipCoSPriority>", ms1e.AdvancedLiveInterworldPagingConfig.SipL2CoSPriority.ToString());
                // DiffServ names are lowercased before being substituted into pjsip.conf.
                transportFragment.Replace("<SipQoSDiffServ>", ms1e.AdvancedLiveInterworldPagingConfig.SipL3QoSDiffserv.ToString().ToLower());

                // PJSIP Auth fragment for outgoing messages
                StringBuilder authFragment = new StringBuilder(Encoding.ASCII.GetString(Resources.pjsipAuthFragmentLiveInterworldPaging));
                authFragment.Replace("<AuthName>", "out_auth");
                authFragment.Replace("<UserName>", localID);
                authFragment.Replace("<Password>", password);

                // Combine Transport, NAT, and Auth fragments - life lesson of using correct escape character order
                StringBuilder localPJSipFragment = new StringBuilder(transportFragment.ToString());
                localPJSipFragment.AppendLine();
                localPJSipFragment.AppendLine();
                localPJSipFragment.AppendLine(authFragment.ToString());
                localPJSipFragment.AppendLine();
                localPJSipFragment.AppendLine(peerConfigurationStringsForMS1esInThisWorld);
                localPJSipFragment.Replace("<HostName>", localID);
                localPJSipFragment.Replace("<Codecs>", GetQualityStringForMS1e(universe, ms1e));
                localPJSipFragment.Replace("<CoSPriority>", ms1e.AdvancedLiveInterworldPagingConfig.RtpL2CoSPriority.ToString());
                localPJSipFragment.Replace("<QoSDiffServ>", ms1e.AdvancedLiveInterworldPagingConfig.RtpL3QoSDiffserv.ToString().ToLower());
                pjSipFileContents = localPJSipFragment.ToString();
            }
            else
            {
                // Write an empty pjsip.conf config file that just populates a transport so that pjsip stops saying that it can't bind 127.0.0.1 / 0.0.0.0
                // This means we'll get Address already in use errors because we're binding to the default port repeatedly, but that's only in the log files not standard output
                pjSipFileContents = "[transport-udp] \r\n type = transport \r\n protocol = udp \r\n bind = 127.0.0.1\r\n";
            }

            // Both configs are now filled in for PJSIP, write them to the MS1es- in the case that NO stuff is enabled (including LI Paging), that means all the PJ SIP fragments can be empty
            ms1e.LiveInterworldPagingConfigFile.PJSipConfInBytes = Encoding.ASCII.GetBytes(pjSipFileContents);
        }

        private static void GenerateLiveInterworldPagingExtensionsConfForMS1e(MS1 ms1e)
        {
            // Pull the extensions.conf fragment and update it 

            StringBuilder fragmentToUpdate = new StringBuilder(Encoding.ASCII.GetString(Resources.liveInterworldPagingExtensions));

            // Start mediastreamer session
            fragmentToUpdate.Replace("<JitterBufferMode>", ms1e.AdvancedLiveInterworldPagingConfig.JitterBufferMode.ToString().ToLower());            
            // Adaptive mode takes no explicit settings. Other modes get "max,resync,targetExtra"
            // as a comma-separated list in that order.
            if (ms1e.AdvancedLiveInterworldPagingConfig.JitterBufferMode == JitterBufferMode.Adaptive)
            {
                fragmentToUpdate.Replace("<JitterBufferSettings>", String.Empty);                
            }
            else
            {
                fragmentToUpdate.Replace("<JitterBufferSettings>", ms1e.AdvancedLiveInterworldPagingConfig.JitterBufferMaxSize + "," +
                                                                   ms1e.AdvancedLiveInterworldPagingConfig.JitterBufferResyncThreshold + "," +
                                                                   ms1e.AdvancedLiveInterworldPagingConfig.JitterBufferTargetExtra);
            }

            ms1e.LiveInterworldPagingConfigFile.ExtensionsConfInBytes = Encoding.ASCII.GetBytes(fragmentToUpdate.ToString());
        }        

        // Creates a generic structure that contains all of the PageCodes incoming from a World, and the System Group names on that world that need that Page Code
        private static List<RemoteSourceWorldXMLProxy> GenerateIncomingPageCodeInformationUsedByLiveInterworldPagingService(Dictionary<World, Dictionary<PageCode, List<Zone>>> destinationsZonesForAllPageCodesDestinedForThisWorld)
        {
            List<RemoteSourceWorldXMLProxy> remoteWorldsForCurrentMS1e = new List<RemoteSourceWorldXMLProxy>();
            foreach (World sourceWorld in destinationsZonesForAllPageCodesDestinedForThisWorld.Keys)
            {
                // Create the object for the current remote world
                RemoteSourceWorldXMLProxy remoteWorldProxy = new RemoteSourceWorldXMLProxy();
                remoteWorldProxy.Id = sourceWorld.Id;
                remoteWorldProxy.PageCodes = new List<PageCodeXMLProxy>();

                Dictionary<PageCode, List<Zone>> destinationZonesForPageCodeForSourceWorld = destinationsZonesForAllPageCodesDestinedForThisWorld[sourceWorld];
                foreach (PageCode destinationPageCodeForRemoteWorld in destinationZonesForPageCodeForSourceWorld.Keys)
                {                    
                    // For each page code, fill in the remote world metadata
                    PageCodeXMLProxy pageCodeMetadata = new PageCodeXMLProxy();
                    pageCodeMetadata.PageNo = destinationPageCodeForRemoteWorld.PageNo;
                    pageCodeMetadata.PageName = destinationPageCodeForRemoteWorld.Name;
                    pageCodeMetadata.Priority = destinationPageCodeForRemoteWorld.PagingPriority;
                    // Length defaults to the universe maximum. Only Custom overrides it, and
                    // Infinite is signalled by the flag while still carrying the maximum.
                    pageCodeMetadata.IsInfiniteLengthPage = (destinationPageCodeForRemoteWorld.LivePageLengthType == LivePageLengthType.Infinite);
                    pageCodeMetadata.PageLengthInSeconds = Project.Universe.MaxPageLength;
                    if (destinationPageCodeForRemoteWorld.LivePageLengthType == LivePageLengthType.Custom)
                    {
                        pageCodeMetadata.PageLengthInSeconds = destinationPageCodeForRemoteWorld.CustomPageLength;
                    }

                    // For each source page on a remote world, add all the zone IDs from that remote world
                    pageCodeMetadata.Zones = new List<byte>();
                    foreach (Zone zone in destinationZonesForPageCodeForSourceWorld[destinationPageCodeForRemoteWorld])
                    {
                        // Zone IDs are bytes and only mean something within the destination world.
                        pageCodeMetadata.Zones.Add(zone.Id);
                    }

                    // Package up this page code in XML
                    remoteWorldProxy.PageCodes.Add(pageCodeMetadata);
                }
                remoteWorldsForCurrentMS1e.Add(remoteWorldProxy);
            }
            return remoteWorldsForCurrentMS1e;
        }

        private static List<RemoteDestinationWorldXMLProxy> GenerateOutgoingPeerInformationUsedByLiveInterworldPagingService(List<World> destinationWorlds, Dictionary<World, Dictionary<MS1, String>> peerIdsByWorld)
        {
            List<RemoteDestinationWorldXMLProxy> remoteWorlds = new List<RemoteDestinationWorldXMLProxy>();
            foreach (World destinationWorld in destinationWorlds)
            {
                // Every MS1e that is on the other side of a Live Interworld Paging link will send back PJSIP information
                RemoteDestinationWorldXMLProxy remoteWorld = new RemoteDestinationWorldXMLProxy();
                remoteWorld.Id = destinationWorld.Id;

                List<MS1ePeerXMLProxy> remoteWorldMS1eProxies = new List<MS1ePeerXMLProxy>();
                Dictionary<MS1, string> remoteMS1eIdsByMs1e;
                // A destination world without extended hardware still appears in the list, with an
                // empty peer list.
                if (!peerIdsByWorld.TryGetValue(destinationWorld, out remoteMS1eIdsByMs1e))
                {
                    // A world without any MS1e has no peers to offer
                    remoteMS1eIdsByMs1e = new Dictionary<MS1, string>();
                }
                foreach (MS1 remoteMS1e in remoteMS1eIdsByMs1e.Keys)
                {
                    // Point to point calls always go to the MS1e, never the web interface
                    MS1ePeerXMLProxy peerProxy = new MS1ePeerXMLProxy();
                    peerProxy.Id = remoteMS1e.Id;
                    // Uses the same dedicated-port choice of address as the transport of the
                    // remote device.
                    peerProxy.IPAddress = remoteMS1e.UseDedicatedLiveInterworldPagingPort ? remoteMS1e.Lan4IPAddress.ToString() : remoteMS1e.ControlIPAddress.ToString();
                    peerProxy.PeerId = remoteMS1eIdsByMs1e[remoteMS1e];

                    remoteWorldMS1eProxies.Add(peerProxy);
                }                

                // Add all the remote info to the XML write in list
                remoteWorld.MS1ePeerIds = remoteWorldMS1eProxies;
                remoteWorlds.Add(remoteWorld);
            }            
            return remoteWorlds;
        }

        /// <summary>
        /// One block of registration, AOR, identify, auth and endpoint is emitted per
        /// extended-hardware device in each peer world. A peer world with none contributes an empty
        /// string.
        /// </summary>
        private static String GeneratePJSIPPeerConfigurationStringsForWorld(MS1 sourceMS1, IEnumerable<World> destinationWorldsForLiveInterworldPaging, String password)
        {
            // Start assuming we have at least one peer destination and aggregate PJSIP peer configurations from there
            StringBuilder sb = new StringBuilder();

            String baseAORFragment = Encoding.ASCII.GetString(Resources.pjsipAORFragmentLiveInterworldPaging);
            String identifyFragment = Encoding.ASCII.GetString(Resources.pjsipIdentifyFragmentLiveInterworldPaging);
            String outAuthFragment = Encoding.ASCII.GetString(Resources.pjsipAuthFragmentLiveInterworldPaging);
            String endPointFragment = Encoding.ASCII.GetString(Resources.pjsipEndPointFragmentLiveInterworldPaging);            
            String registrationFragment = Encoding.ASCII.GetString(Resources.pjsipRegistrationFragmentLiveInterworldPaging);

            // For all MS1e instances, build up the PJ peer fragments
            foreach (World destinationWorld in destinationWorldsForLiveInterworldPaging)
            {
                foreach (MS1 ms1 in destinationWorld.MS1s)
                {
                    if (ms1.IsExtendedHardware)
                    {
                        // Map from MS1ID to PJSIP ID on both sides.
                        String remotePeerName = GetPeerID(ms1);
                        String remotePeerIPAddress = ms1.UseDedicatedLiveInterworldPagingPort ? ms1.Lan4IPAddress.ToString() : ms1.ControlIPAddress.ToString();

                        // This method assumed that we're only generating the PJ aggregated string for a single source PJ config for a single MS1e- these have the strings where we'll plug PeerNames
                        StringBuilder aorFragment = new StringBuilder(baseAORFragment);
                        aorFragment.Replace("<PeerName>", remotePeerName);

                        StringBuilder identifyStrings = new StringBuilder(identifyFragment);
                        identifyStrings.Replace("<PeerName>", remotePeerName);
                        identifyStrings.Replace("<PeerIPAddress>", remotePeerIPAddress);

                        StringBuilder outputAuthFragment = new StringBuilder(outAuthFragment);
                        outputAuthFragment.Replace("<AuthName>", remotePeerName);
                        outputAuthFragment.Replace("<UserName>", remotePeerName);
                        outputAuthFragment.Replace("<Password>", password);

                        StringBuilder endpointFragment = new StringBuilder(endPointFragment);
                        endpointFragment.Replace("<PeerName>", remotePeerName);
                        // The endpoint carries the local source device's address, not the remote
                        // peer's address.
                        endpointFragment.Replace("<IPAddress>", sourceMS1.UseDedicatedLiveInterworldPagingPort ? sourceMS1.Lan4IPAddress.ToString() : sourceMS1.ControlIPAddress.ToString());

                        StringBuilder registrationString = new StringBuilder(registrationFragment);
                        registrationString.Replace("<PeerName>", remotePeerName);
                        registrationString.Replace("<PeerIPAddress>", remotePeerIPAddress);

                        // Aggregate all the strings together- these will be stored in one massive pjsip.conf file under the hood- build up all fragments since there may be many
                        sb.AppendLine();
                        sb.AppendLine(registrationString.ToString());
                        sb.AppendLine();
                        sb.AppendLine(aorFragment.ToString());
                        sb.AppendLine();
                        sb.AppendLine(identifyStrings.ToString());
                        sb.AppendLine();
                        sb.AppendLine(outputAuthFragment.ToString());
                        sb.AppendLine();
                        sb.AppendLine(endpointFragment.ToString());
                        sb.AppendLine();

                    }
                    
                }
            }
            return sb.ToString();
        }

        private static string GetPeerID(MS1 ms1e)
        {
            // Yields IDs such as "peer_3_7" for world 3, device 7. IDs stay unique only while
            // device IDs are unique within a world.
            return string.Format("peer_{0}_{1}", ms1e.World.Id, ms1e.Id);
        }

        private static String GetQualityStringForMS1e(Universe universe, MS1 ms1e)
        { 
            // The rules are as follow:
            // 1) If there is a dedicated interworld paging port, always use the World code for the Downlink Quality.  This doesn't affect Control Uplink quality, but Multicast Downlink
            // 2) If there is no dedicated interworld paging port, default to whatever BTW say regardless of which upstream Routers are using.  The rationale
            // for this is that we don't know which direction the RTP is flowing in upstream, so we need to apply the same rules as Control
            // Uplink   = World(Uplink) --> If that's Default, go up a level to Universe, and if THAT is default, put it to slin48
            // Downlink = World(Downlink) --> If that's Default, go up a level to Universe, and if THAT is default, put it to slin48
            // Then- take the minimum of (World (Uplink), World (Downlink)) to always instruct the MS1e to choose the lowest quality available
            LinkQuality deviceLinkQuality;

            // Skip everything and overrule out both and take the World quality instead
            if (ms1e.UseDedicatedLiveInterworldPagingPort)
            {
                // With a dedicated port, the world's single LinkQuality setting is used, not the
                // uplink and downlink settings.
                deviceLinkQuality = ms1e.World.LinkQuality;
                if (deviceLinkQuality == LinkQuality.Default)
                {
                    deviceLinkQuality = universe.DefaultLinkQuality;
                }
            }
            else
            {
                LinkQuality worldUpQuality = ms1e.World.UplinkQuality;
                if (worldUpQuality == LinkQuality.Default)
                {
                    worldUpQuality = universe.DefaultUplinkQuality;
                }

                LinkQuality worldDownQuality = ms1e.World.DownlinkQuality;
                if (worldDownQuality == LinkQuality.Default)
                {
                    worldDownQuality = universe.DefaultDownlinkQuality;
                }

                // Takes the numerically lower of uplink and downlink, so the enum order is assumed
                // to run from low to high quality.
                deviceLinkQuality = (LinkQuality)(Math.Min((int)worldUpQuality, (int)worldDownQuality));
            }

            // Each quality lists its codecs from highest to lowest. A value with no matching case,
            // including Default left unresolved, returns an empty codec string.
            switch (deviceLinkQuality)
            {
                case LinkQuality.Low:
                    return "ulaw";
                case LinkQuality.Medium:
                    return 
                        "slin,ulaw";
                case LinkQuality.High:
                    return "slin48,slin,ulaw";
            }

            return "";
        }

        #endregion
    }
}
