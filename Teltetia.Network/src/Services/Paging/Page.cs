/*
 * Holds one page's routing details, priority and timing, and answers what a zone needs to know
 * about it: whether another page is the same one, which outranks which, how long it has left and
 * whether it has expired. Timing rests on timeOfLastUpdate and timeout together, because each call
 * to UpdateFromNewPageInformation restarts the clock with the newer timeout, so a page stays alive
 * while refreshes keep arriving. A timeout of zero means the page never expires by time.
 */
using System;
using System.Collections.Generic;
using Teltetia.Devices;

namespace Teltetia.Network.Services.Paging
{
    public class Page
    {
        private byte world;
        private DeviceTypeId source;
        private ushort pageCode;
        private short eventHandle;
        private byte priority;
        private BackgroundMuteModeDuringPaging muteMode;
        private ushort bundle;
        private byte channel;
        private uint timeout;
        /// <summary>
        /// The caller's own list instance is stored, so later changes made by the caller show
        /// through Zones.
        /// </summary>
        private List<byte> zones;

        private DateTime timeOfLastUpdate;
        private DateTime timeThatPageWasCreated;

        public Page(byte world, DeviceTypeId source, ushort pageCode, short eventHandle,
            byte priority, ushort bundle, byte channel, BackgroundMuteModeDuringPaging muteMode, uint timeout, List<byte> zones)
        {
            this.world = world;
            this.source = source;
            this.pageCode = pageCode;
            this.eventHandle = eventHandle;
            this.priority = priority;
            this.muteMode = muteMode;
            this.bundle = bundle;
            this.channel = channel;
            this.timeout = timeout;
            this.timeThatPageWasCreated = DateTime.Now;
            this.timeOfLastUpdate = DateTime.Now;
            this.zones = zones;
        }

        /// <summary>
        /// This shorter form leaves bundle, channel, mute mode and timeout at their defaults and
        /// timeOfLastUpdate unset, so Timeout is zero and HasTimedOut reports false until an update
        /// supplies a nonzero timeout.
        /// </summary>
        public Page(byte world, DeviceTypeId source, ushort pageCode, short eventHandle,
            byte priority, List<byte> zones)
        {
            this.world = world;
            this.source = source;
            this.pageCode = pageCode;
            this.eventHandle = eventHandle;
            this.priority = priority;
            this.zones = zones;
            this.timeThatPageWasCreated = DateTime.Now;
        }

        public byte World
        {
            get { return world; }
        }

        public DeviceTypeId Source
        {
            get { return source; }
        }

        public ushort PageCode
        {
            get { return pageCode; }
        }

        public short EventHandle
        {
            get { return eventHandle; }
        }

        public byte Priority
        {
            get { return priority; }
        }

        public BackgroundMuteModeDuringPaging MuteMode
        {
            get { return muteMode; }
        }

        public ushort Bundle
        {
            get { return bundle; }
        }

        public byte Channel
        {
            get { return channel; }
        }

        public uint PageLengthRemaining
        {
            get
            {
                // Once the deadline has passed this gives zero rather than a negative number.
                double secondsRemaining = (TimeOfLastUpdate.AddSeconds(Timeout) - DateTime.Now).TotalSeconds;
                // The cast truncates: with a 30 second timeout and the last update 10.4 seconds
                // ago, the 19.6 seconds left become 19.
                uint pageLengthRemaining = secondsRemaining > 0 ? (uint)secondsRemaining : 0;
                return pageLengthRemaining;
            }
        }

        public uint Timeout
        {
            get { return timeout; }
        }

        public List<byte> Zones
        {
            get { return zones; }
        }

        public DateTime TimeOfLastUpdate
        {
            get { return timeOfLastUpdate; }
        }

        /// <summary>
        /// Only the timeout and the refresh time are taken from the new information; priority,
        /// zones and the other fields keep their first values.
        /// </summary>
        public void UpdateFromNewPageInformation(Page newInformationForThisPage)
        {
            this.timeout = newInformationForThisPage.Timeout;
            timeOfLastUpdate = DateTime.Now;
        }

        /// <summary>
        /// Identity is world, source and event handle only, so a later report with a different page
        /// code or priority still counts as the same page.
        /// </summary>
        public bool IsTheSamePage(Page anotherPage)
        {
            if (this.World == anotherPage.World &&
                this.Source == anotherPage.Source &&
                this.EventHandle == anotherPage.EventHandle)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The comparison is strict, so equal priorities return false both ways, which sets the tie
        /// rules in ZoneStatus.
        /// </summary>
        public bool HasHigherPriorityThan(Page page)
        {
            if (this.Priority > page.Priority)
                return true;

            return false;
        }

        public bool HasTimedOut()
        {
            if (Timeout != 0)
            {
                // The bound is inclusive: with a 10 second timeout, the page counts as timed out
                // once 10 seconds have passed since the last update.
                if (DateTime.Now.Subtract(timeOfLastUpdate).TotalSeconds >= Timeout)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
