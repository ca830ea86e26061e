/*
 * Tracks which pages are live in each world and which page each zone is carrying, based on paging
 * protocol packets, and raises events when pages start, end or change a zone's active page.
 * Activity packets are turned into Page objects, merged into a per-world list and then offered to
 * each listed zone's ZoneStatus. End packets and a periodic timer remove pages from both tables.
 * One lock object guards both tables, and event arguments are gathered under it while the events
 * themselves are raised after it is released. InitialiseService must run first, because it creates
 * the tables and subscribes the packet handlers.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using Teltetia.Network.Protocols;
using Teltetia.Network.Protocols.PagingProtocol;
using Teltetia.Network.Services.Paging;
using Teltetia.Network.Settings;

namespace Teltetia.Network.Services
{
    public static class PagingService
    {
        //This is the time since the last update (paging start or end) for a page before the 
        //page is considered to be time out.
        private static int PagingTransmitterTimeoutInMilliseconds = 10000;

        //Timer that periodically checks for stale page information
        private static Timer pagingActivityTimer;

        //lock object for paging activity tables
        private static object pagingActivityTableLock = new object();
        
        /// <summary>
        /// Set only at the end of InitialiseService and cleared in FinaliseService, so repeated
        /// initialise or finalise calls do not subscribe or unsubscribe the handlers twice.
        /// </summary>
        private static bool initialised = false;

        /// <summary>
        /// Keyed by world, then zone; each ZoneStatus holds the pages applied to that zone and
        /// exposes its ActivePage. GetZoneStatusFor creates entries on demand, and nothing here
        /// removes them.
        /// </summary>
        private static Dictionary<byte, Dictionary<byte, ZoneStatus>> activePagesByWorldAndZone;

        /// <summary>
        /// Per-world list of pages still considered live; GetPageListForWorld creates the list for
        /// a world on first use.
        /// </summary>
        private static Dictionary<byte, List<Page>> activePagesByWorld;

        internal static void InitialiseService()
        {
            if (!initialised)
            {
                lock(pagingActivityTableLock)
                {
                    // The tables are replaced on every initialise, so a restart drops all known
                    // pages without raising PageEnded or zone events.
                    activePagesByWorldAndZone = new Dictionary<byte, Dictionary<byte, ZoneStatus>>();
                    activePagesByWorld = new Dictionary<byte, List<Page>>();
                }

                //Add event handlers
                PagingProtocolHandler.PagingActivityPacketArrived += OnPagingActivityPacketArrived;
                PagingProtocolHandler.PagingEndPacketArrived += OnPagingEndPacketArrived;

                // The timer is created once and reused across restarts; its interval is read from
                // settings only here, so a restart keeps the first period.
                if (pagingActivityTimer == null)
                {
                    pagingActivityTimer = new Timer();
                    pagingActivityTimer.Elapsed += new ElapsedEventHandler(OnPagingActivityTimerElapsed);
                    pagingActivityTimer.Interval = NetworkSettingsProvider.Settings.PagingTimerPeriodInMilliseconds;
                }
                pagingActivityTimer.Start();
                initialised = true;
            }
        }

        internal static void FinaliseService()
        {
            if (initialised)
            {
                initialised = false;
                StopPagingActivityTimer();

                //Remove event handlers
                PagingProtocolHandler.PagingActivityPacketArrived -= OnPagingActivityPacketArrived;
                PagingProtocolHandler.PagingEndPacketArrived -= OnPagingEndPacketArrived;
            }
        }

        internal static void RestartService()
        {
            // FinaliseService clears the initialised flag, so the following InitialiseService runs
            // in full and resets the tables.
            FinaliseService();
            InitialiseService();
        }

        internal static bool Initialised
        {
            get { return initialised; }
        }

        /// <summary>
        /// This event fires when the activepage for a Zone has changed.
        /// </summary>
        public static event ZonePagingActivityHandler ActivePageInZoneChanged;

        /// <summary>
        /// This event fires when a new page has started.
        /// </summary>
        public static event PagingActivityHandler PageStarted;

        public static event PagingActivityHandler PageEnded;

        /// <summary>
        /// This function handles incoming PagingActivityPackets
        /// </summary>
        private static void OnPagingActivityPacketArrived(object sender, byte world, BaseKermitPacket packet, KermitProtocolSubtypeNumbers packetSubType)
        {
            // The cast assumes this event is only raised with a PagingActivityPacket; any other
            // packet type throws InvalidCastException.
            PagingActivityPacket p = (PagingActivityPacket)packet;

            // One packet can carry several page events, and each becomes its own Page.
            List<Page> pages = GetPageInformationFromPacket(world, p);
            
            //Record page information in the active page list.
            lock (pagingActivityTableLock)
            {
                foreach (Page newPage in pages)
                {
                    List<Page> activePages = GetPageListForWorld(world);

                    //Determine if this is already a known page
                    bool pageIsKnown = false;
                    // There is no break, so every stored entry matching the new page is refreshed.
                    // The stored entry is updated in place, but the later zone and event steps use
                    // the newly built Page instance.
                    foreach (Page activePage in activePages)
                    {
                        if (activePage.IsTheSamePage(newPage))
                        {
                            activePage.UpdateFromNewPageInformation(newPage);
                            pageIsKnown = true;
                        }
                    }

                    if (!pageIsKnown)
                    {
                        //Add page information to the world list
                        activePages.Add(newPage);
                    }
                }
            }

            List<ZonePagingActivityEventArgs> zoneUpdateList = new List<ZonePagingActivityEventArgs>();
            List<PagingActivityEventArgs> pageStartList = new List<PagingActivityEventArgs>();

            //Populate the active page information to the relevant zones
            foreach (Page page in pages)
            {
                bool pageAppliedToZone = false;
                // The lock is taken per zone, so other threads can change the tables between zones
                // of the same page.
                foreach (byte zone in page.Zones)
                {
                    lock (pagingActivityTableLock)
                    {
                        ZoneStatus zs = GetZoneStatusFor(world, zone);
                        // If a zone accepts the page but its ActivePage is some other page, the
                        // page still counts toward PageStarted, yet no zone event is queued for
                        // that zone.
                        if (zs.UpdatePagingActivityInThisZone(page))
                        {
                            //If this page has changed the active page, generate the event
                            if (zs.ActivePage == page)
                            {
                                zoneUpdateList.Add(new ZonePagingActivityEventArgs(world, zone, page));
                            }
                            pageAppliedToZone = true;
                        }
                    }
                }

                // PageStarted is queued only for pages that at least one zone accepted; a page
                // accepted by no zone is stored in the world list silently.
                if (pageAppliedToZone)
                {
                    //Add the paging event to the event list for event firing
                    PagingActivityEventArgs pageStart = new PagingActivityEventArgs(world, page);
                    pageStartList.Add(pageStart);
                }
            }

            // Zone events are raised before page-start events, and both run with the lock
            // released, so handlers can call back into the service.
            FireActivePageInZonesChangedEvent(zoneUpdateList);
            if (pageStartList.Count > 0)
            {
                foreach (PagingActivityEventArgs i in pageStartList)
                {
                    FirePageStarted(i);
                }
            }
        }

        private static void OnPagingEndPacketArrived(object sender, byte world, BaseKermitPacket packet, KermitProtocolSubtypeNumbers packetSubType)
        {
            // An end packet describes a single page and carries only the device type, page code,
            // event handle, priority and zones.
            PagingEndPacket p = (PagingEndPacket)packet;

            Page page = GetPageInformationFromPacket(world, p);
            
            //Update active zone information
            List<ZonePagingActivityEventArgs> zoneUpdateList = new List<ZonePagingActivityEventArgs>();
            lock (pagingActivityTableLock)
            {
                //Remove the page from the world page list
                List<Page> activePages = GetPageListForWorld(world);

                // The first match is removed and the loop breaks at once, because changing a List
                // during foreach invalidates its enumerator.
                foreach (Page activePage in activePages)
                {
                    if (activePage.IsTheSamePage(page))
                    {
                        activePages.Remove(activePage);
                        break;
                    }
                }

                //Remove the page from the zone paging lists
                foreach (byte zone in page.Zones)
                {
                    ZoneStatus zs = GetZoneStatusFor(world, zone);
                    // When the zone reports a change, the event carries the zone's new active
                    // page, or uses the two-argument form when no page is left in the zone.
                    if (zs.RemovePageToThisZone(page))
                    {
                        if (zs.ActivePage != null)
                        {
                            zoneUpdateList.Add(new ZonePagingActivityEventArgs(world, zone, zs.ActivePage));
                        }
                        else
                        {
                            zoneUpdateList.Add(new ZonePagingActivityEventArgs(world, zone));
                        }
                    }
                }
            }

            FireActivePageInZonesChangedEvent(zoneUpdateList);
            // PageEnded is raised even when the ended page was never in the active list.
            FirePageEnded(new PagingActivityEventArgs(world, page));
        }

        private static void OnPagingActivityTimerElapsed(object sender, ElapsedEventArgs e)
        {
            List<PagingActivityEventArgs> endedPages = new List<PagingActivityEventArgs>();
            List<ZonePagingActivityEventArgs> zonesToEvent = new List<ZonePagingActivityEventArgs>();

            lock (pagingActivityTableLock)
            {
                // Only the per-world lists change inside this loop, and GetZoneStatusFor touches
                // the other dictionary, so enumerating these keys stays valid.
                foreach (byte world in activePagesByWorld.Keys)
                {
                    List<Page> activePages = activePagesByWorld[world];
                    // Walking backwards lets RemoveAt run without skipping the element that shifts
                    // into the removed slot.
                    for (int i = activePages.Count - 1; i >= 0; --i)
                    {
                        Page page = activePages[i];

                        // A page ends either when its own HasTimedOut says so or when no update
                        // has arrived within PagingTransmitterTimeoutInMilliseconds.
                        if (page.HasTimedOut() || (DateTime.Now.Subtract(page.TimeOfLastUpdate).TotalMilliseconds > PagingTransmitterTimeoutInMilliseconds))
                        {
                            activePages.RemoveAt(i);
                            endedPages.Add(new PagingActivityEventArgs(world, page));

                            foreach (byte zone in page.Zones)
                            {
                                // This thread already holds the same lock; C# locks are re-entrant
                                // for their owning thread, so this does not block.
                                lock (pagingActivityTableLock)
                                {
                                    ZoneStatus zs = GetZoneStatusFor(world, zone);
                                    if (zs.RemovePageToThisZone(page))
                                    {
                                        if (zs.ActivePage != null)
                                        {
                                            zonesToEvent.Add(new ZonePagingActivityEventArgs(world, zone, zs.ActivePage));
                                        }
                                        else
                                        {
                                            zonesToEvent.Add(new ZonePagingActivityEventArgs(world, zone));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            FireActivePageInZonesChangedEvent(zonesToEvent);
            foreach (PagingActivityEventArgs i in endedPages)
            {
                FirePageEnded(i);
            }
        }

        /// <summary>
        /// Each argument is delivered in list order, and the subscriber check is repeated per item;
        /// with no subscribers, nothing happens.
        /// </summary>
        private static void FireActivePageInZonesChangedEvent(List<ZonePagingActivityEventArgs> zoneActivityList)
        {
            foreach(ZonePagingActivityEventArgs args in zoneActivityList)
            {
                if (ActivePageInZoneChanged != null)
                {
                    ActivePageInZoneChanged(args);
                }
            }
        }

        private static void FirePageStarted(PagingActivityEventArgs page)
        {
            if ((page != null) && (PageStarted != null))
            {
                PageStarted(page);
            }
        }

        private static void FirePageEnded(PagingActivityEventArgs page)
        {
            if ((page != null) && (PageEnded != null))
            {
                PageEnded(page);
            }
        }

        /// <summary>
        /// Missing world and zone entries are created, so a ZoneStatus is always returned, even for
        /// a zone first seen in an end packet or a timeout.
        /// </summary>
        private static ZoneStatus GetZoneStatusFor(byte world, byte zone)
        {
            lock (pagingActivityTableLock)
            {
                if (!activePagesByWorldAndZone.ContainsKey(world))
                {
                    activePagesByWorldAndZone.Add(world, new Dictionary<byte, ZoneStatus>());
                }
                Dictionary<byte, ZoneStatus> zoneList = activePagesByWorldAndZone[world];
                if (!zoneList.ContainsKey(zone))
                {
                    ZoneStatus newZoneStatus = new ZoneStatus(world, zone);
                    zoneList.Add(zone, newZoneStatus);
                }
                return zoneList[zone];
            }
        }

        private static List<Page> GetPageListForWorld(byte world)
        {
            lock (pagingActivityTableLock)
            {
                if (!activePagesByWorld.ContainsKey(world))
                {
                    activePagesByWorld.Add(world, new List<Page>());
                }
                return activePagesByWorld[world];
            }
        }

        /// <summary>
        /// Retrieves all Page Information from the passed packet and assembles it into Page objects for easier 
        /// handling.
        /// </summary>
        /// <param name="world">The world the page arrived on.</param>
        /// <param name="packet">The packet containing page information.</param>
        /// <returns>The parsed Page objects containing all relevant page information from the packet.</returns>
        private static List<Page> GetPageInformationFromPacket(byte world, PagingActivityPacket packet)
        {
            List<Page> pages = new List<Page>();
            // Every Page shares the packet's source device type, while the other fields come from
            // that page event's own sections.
            foreach(PageEventDetails ped in packet.PageEvents)
            {
                Page newPage = new Page(world,
                    packet.SourceDeviceSection.DeviceTypeId,
                    ped.PageCodeSection.PageCode,
                    ped.EventHandleSection.EventHandle,
                    ped.EventHandleSection.Priority,
                    ped.BundleIdSection.Bundle,
                    ped.BundleIdSection.Channel,
                    ped.MutemodeSection.Mutemode,
                    ped.TimeStampSection.TimeAsTimeT,
                    ped.ZoneListSection.ZoneList);
                pages.Add(newPage);
            }
            return pages;
        }
        private static Page GetPageInformationFromPacket(byte world, PagingEndPacket packet)
        {
            return new Page(world,
                    packet.SourceDeviceSection.DeviceTypeId,
                    packet.PageCodeSection.PageCode,
                    packet.EventHandleSection.EventHandle,
                    packet.EventHandleSection.Priority,
                    packet.ZoneListSection.ZoneList);
        }

        /// <summary>
        /// Stops the timer that is checking for stale page information
        /// </summary>
        private static void StopPagingActivityTimer()
        {
            // Called only from FinaliseService while initialised is true, after InitialiseService
            // has created the timer.
            pagingActivityTimer.Stop();
        }
    }
}
