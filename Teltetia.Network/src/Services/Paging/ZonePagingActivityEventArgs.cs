/*
 * Carries the paging state of a single zone in one world to event handlers. It is either copied
 * from a Page along with that page's remaining time, or built with only a world and a zone.
 * PageIsActive tells these two forms apart by checking the page code, bundle and channel.
 */
using System;
using Teltetia.Devices;

namespace Teltetia.Network.Services.Paging
{
    public class ZonePagingActivityEventArgs : EventArgs
    {
        private byte world;
        private byte zone;
        private DeviceTypeId source;
        private ushort pageCode;
        private short eventHandle;
        private byte priority;
        private BackgroundMuteModeDuringPaging muteMode;
        private ushort bundle;
        private byte channel;
        private uint timeout;

        public ZonePagingActivityEventArgs(byte world, byte zone, DeviceTypeId source,
            ushort pageCode, short eventHandle, byte priority, BackgroundMuteModeDuringPaging muteMode,
            ushort bundle, byte channel, uint timeout)
        {
            this.world = world;
            this.zone = zone;
            this.source = source;
            this.pageCode = pageCode;
            this.eventHandle = eventHandle;
            this.priority = priority;
            this.muteMode = muteMode;
            this.bundle = bundle;
            this.channel = channel;
            this.timeout = timeout;
        }

        /// <summary>
        /// As with the zone-list form, Timeout receives the page's remaining seconds at the moment
        /// of construction rather than its configured timeout.
        /// </summary>
        public ZonePagingActivityEventArgs(byte world, byte zone, Page page) : this( world, zone, page.Source, page.PageCode,
            page.EventHandle, page.Priority, page.MuteMode, page.Bundle, page.Channel, page.PageLengthRemaining) 
        { }
        
        /// <summary>
        /// Page code, bundle and channel stay zero, so PageIsActive returns false, and every other
        /// page field reads as its default.
        /// </summary>
        public ZonePagingActivityEventArgs(byte world, byte zone) 
        {
            this.world = world;
            this.zone = zone;
        }

        public byte World
        {
            get { return world; }
        }

        public byte Zone
        {
            get { return zone; }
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

        public uint Timeout
        {
            get { return timeout; }
        }

        /// <summary>
        /// This follows the same rule as PagingActivityEventArgs: page code, bundle and channel
        /// must all be nonzero.
        /// </summary>
        public bool PageIsActive()
        {
            return PageCode != 0 && Bundle != 0 && Channel != 0;
        }
    }
}
