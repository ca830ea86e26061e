/*
 * Carries a snapshot of paging activity across a set of zones in one world to event handlers,
 * either copied from a Page or built from separate values. ZonesString formats the zones for
 * display, and PageIsActive tells a live page apart from arguments built with only a world and
 * zones.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Teltetia.Devices;

namespace Teltetia.Network.Services.Paging
{
    public class PagingActivityEventArgs : EventArgs
    {
        private byte world;
        private List<byte> zones;
        private DeviceTypeId source;
        private ushort pageCode;
        private short eventHandle;
        private byte priority;
        private BackgroundMuteModeDuringPaging muteMode;
        private ushort bundle;
        private byte channel;
        private uint timeout;

        public PagingActivityEventArgs(byte world, List<byte> zones, DeviceTypeId source,
            ushort pageCode, short eventHandle, byte priority, BackgroundMuteModeDuringPaging muteMode,
            ushort bundle, byte channel, uint timeout)
        {
            this.world = world;
            this.zones = zones;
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
        /// The timeout slot is filled from PageLengthRemaining, not from the page's own Timeout, so
        /// Timeout here holds the seconds that were left when these arguments were built.
        /// </summary>
        public PagingActivityEventArgs(byte world, Page page) : this( world, page.Zones, page.Source, page.PageCode,
            page.EventHandle, page.Priority, page.MuteMode, page.Bundle, page.Channel, page.PageLengthRemaining) 
        { }

        /// <summary>
        /// Every other field stays zero or default, so PageIsActive always returns false for
        /// arguments built this way.
        /// </summary>
        public PagingActivityEventArgs(byte world, List<byte> zones) 
        {
            this.world = world;
            this.zones = zones;
        }

        public byte World
        {
            get { return world; }
        }

        public List<byte> Zones
        {
            get { return zones; }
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
        public string ZonesString
        {
            get 
            {
                // For zones 1, 2 and 3 the loop builds "1, 2, 3, " and TrimEnd strips the trailing
                // separator to give "1, 2, 3"; an empty list gives an empty string. Zones must not
                // be null here.
                StringBuilder sb = new StringBuilder();
                foreach(byte zone in Zones)
                    sb.AppendFormat("{0}, ", zone);

                return sb.ToString().TrimEnd(new char[] { ',', ' '});
            }
        }

        public bool PageIsActive()
        {
            // If any one of the three is zero, the page counts as inactive.
            return PageCode != 0 && Bundle != 0 && Channel != 0;
        }
    }
}
