/*
 * Event data for a zone update. It packs its arguments into a ZoneState and exposes each value
 * through a read-only property, plus the ZoneState itself for handlers that want the whole
 * snapshot.
 */
using System;

namespace Teltetia.Network.Services.Zone
{
    public class ZoneUpdatedEventArgs : EventArgs
    {
        private ZoneState zoneState;

        /// <summary>
        /// Forwards every argument to ZoneState in the same positional order, so level becomes
        /// VolumeLevel and bundleChannel becomes BundleChannel.
        /// </summary>
        public ZoneUpdatedEventArgs(byte world, byte zone, byte level, bool backgroundMuted, bool zoneMuted, bool pageInhibited, bool allowPageInhibit, ushort bundle, byte bundleChannel)
        {
            zoneState = new ZoneState(world, zone, level, backgroundMuted, zoneMuted, pageInhibited, allowPageInhibit, bundle, bundleChannel);
        }

        public byte Zone
        {
            get
            {
                return this.zoneState.Zone;
            }
        }

        public byte World
        {
            get
            {
                return this.zoneState.World;
            }
        }

        public byte Level
        {
            get
            {
                return this.zoneState.VolumeLevel;
            }
        }

        public ushort Bundle
        {
            get
            {
                return this.zoneState.Bundle;
            }
        }

        public byte BundleChannel
        {
            get
            {
                return this.zoneState.BundleChannel;
            }
        }

        public bool BackgroundMuted
        {
            get
            {
                return this.zoneState.BackgroundMuted;
            }
        }

        public bool PageInhibited
        {
            get
            {
                return this.zoneState.PageInhibited;
            }
        }

        public bool AllowPageInhibit
        {
            get
            {
                return this.zoneState.AllowPageInhibit;
            }
        }

        public bool ZoneMuted
        {
            get
            {
                return this.zoneState.ZoneMuted;
            }
        }

        /// <summary>
        /// Returns the same instance on every call. ZoneState has only private setters, so handlers
        /// sharing it cannot change its values through its public members.
        /// </summary>
        public ZoneState ZoneState
        {
            get
            {
                return this.zoneState;
            }
        }

        /// <summary>
        /// Delegates to ZoneState, so the text matches the snapshot's own.
        /// </summary>
        public override string ToString()
        {
            return this.ZoneState.ToString();
        }
    }
}
