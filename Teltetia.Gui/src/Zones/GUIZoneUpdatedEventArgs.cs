/*
 * Event data for a zone state update. The constructor turns the world, zone and bundle numbers in
 * a ZoneState into project objects, while the level and flag properties read straight from the
 * kept ZoneState. World, Zone and the background channel are looked up only once, at construction.
 */
using System;

using Teltetia.BusinessLayer;
using Teltetia.Core;
using Teltetia.Network.Services.Zone;

namespace Teltetia.Gui.Zones
{
    public class GUIZoneUpdatedEventArgs : EventArgs
    {
        private World                   _world;
        private Zone                    _zone;
        private IAudioInputChannel      _backgroundInputChannel;
        private ZoneState               zoneState;
        

        public GUIZoneUpdatedEventArgs(ZoneState z)
        {
            // World must be found first, because the zone and the channel are both looked up
            // through it.
            World = Project.Universe.GetWorldById(z.World);
            Zone = World.FindZoneById(z.Zone);
            // The background channel is named by a bundle plus a channel within that bundle.
            // ToString shows a null result as no background channel.
            BackgroundInputChannel = World.FindAudioInputChannelByBundle(z.Bundle, z.BundleChannel);
            zoneState = z;
        }

        public Zone Zone
        {
            get
            {
                return _zone;
            }
            private set
            {
                _zone = value;
            }
        }

        public World World
        {
            get
            {
                return _world;
            }
            private set
            {
                _world = value;
            }
        }

        /// <summary>
        /// Read from the stored ZoneState on each access, like the other state flags.
        /// </summary>
        public byte VolumeLevel
        {
            get
            {
                return zoneState.VolumeLevel;
            }
        }

        public IAudioInputChannel BackgroundInputChannel
        {
            get
            {
                return _backgroundInputChannel;
            }
            private set
            {
                _backgroundInputChannel = value;
            }
        }

        public bool BackgroundMuted
        {
            get
            {
                return zoneState.BackgroundMuted;
            }
        }

        public bool PageInhibited
        {
            get
            {
                return zoneState.PageInhibited;
            }
        }

        public bool AllowPageInhibit
        {
            get
            {
                return zoneState.AllowPageInhibit;
            }
        }

        public bool ZoneMuted
        {
            get
            {
                return zoneState.ZoneMuted;
            }
        }

        public ZoneState ZoneState
        {
            get
            {
                return zoneState;
            }
        }


        /// <summary>
        /// Builds a one-line summary for tracing. For example, zone 3 at level 12 with no channel
        /// found gives "Zone 3 | Level: 12 | BGM Mute: False | ... | BGM Chan: None".
        /// </summary>
        public override string ToString()
        {
            return "Zone " + Zone.Id.ToString() + 
                " | Level: " + VolumeLevel.ToString() +
                " | BGM Mute: " + BackgroundMuted.ToString() +
                " | Page Inhibit: " + PageInhibited.ToString() +
                " | Zone Muted: " + ZoneMuted.ToString() +
                " | Allow Page Inhibit: " + AllowPageInhibit.ToString() +
                " | BGM Chan: " + (BackgroundInputChannel != null ? BackgroundInputChannel.Name.ToString() : "None");
        }
    }
}
