/*
 * Immutable snapshot of one zone's state in a world: volume level, mute and page inhibit flags,
 * and the bundle and channel shown with the BGM labels in its log text. Every value is set once by
 * the constructor, and ToString formats them for logs.
 */
namespace Teltetia.Network.Services.Zone
{
    public class ZoneState
    {
        private byte _world;
        private byte _zone;
        private bool _zoneMuted;
        private bool _backgroundMuted;
        private bool _pageInhibited;
        private bool _allowPageInhibit;
        /// <summary>
        /// Stored as received; no range is enforced.
        /// </summary>
        private byte _volumeLevel;
        private ushort _bundle;
        private byte _channel;

        /// <summary>
        /// Four bool parameters sit side by side in the order backgroundMuted, zoneMuted,
        /// pageInhibited, allowPageInhibit, which differs from the field order. Swapped positional
        /// arguments still compile, so callers must match this order exactly. channel is stored in
        /// the field behind BundleChannel.
        /// </summary>
        public ZoneState(byte world, byte zone, byte volumeLevel, bool backgroundMuted, bool zoneMuted, bool pageInhibited, bool allowPageInhibit, ushort bundle, byte channel)
        {
            this.World = world;
            this.Zone = zone;
            this.VolumeLevel = volumeLevel;
            this.BackgroundMuted = backgroundMuted;
            this.PageInhibited = pageInhibited;
            this.ZoneMuted = zoneMuted;
            this.AllowPageInhibit = allowPageInhibit;
            this.Bundle = bundle;
            this.BundleChannel = channel;
        }

        public byte Zone
        {
            get
            {
                return this._zone;
            }
            private set
            {
                this._zone = value;
            }
        }

        public byte World
        {
            get
            {
                return this._world;
            }
            private set
            {
                this._world = value;
            }
        }

        public byte VolumeLevel
        {
            get
            {
                return this._volumeLevel;
            }
            private set
            {
                this._volumeLevel = value;
            }
        }

        public ushort Bundle
        {
            get
            {
                return this._bundle;
            }
            private set
            {
                this._bundle = value;
            }
        }

        public byte BundleChannel
        {
            get
            {
                return this._channel;
            }
            private set
            {
                this._channel = value;
            }
        }

        public bool BackgroundMuted
        {
            get
            {
                return this._backgroundMuted;
            }
            private set
            {
                this._backgroundMuted = value;
            }
        }

        public bool PageInhibited
        {
            get
            {
                return this._pageInhibited;
            }
            private set
            {
                this._pageInhibited = value;
            }
        }

        public bool AllowPageInhibit
        {
            get
            {
                return this._allowPageInhibit;
            }
            private set
            {
                this._allowPageInhibit = value;
            }
        }

        public bool ZoneMuted
        {
            get
            {
                return this._zoneMuted;
            }
            private set
            {
                this._zoneMuted = value;
            }
        }

        /// <summary>
        /// Example: world 1, zone 4, level 20, all flags false, bundle 300 and channel 2 give
        /// "World: 1 | Zone: 4 | Level: 20 | BGM Mute: False | Page Inhibit: False | Zone Muted:
        /// False | Allow Page Inhibit: False | BGM Bundle: 300 | BGM Chan: 2".
        /// </summary>
        public override string ToString()
        {
            return "World: " + this.World.ToString() + " | Zone: " + this.Zone.ToString() +
                " | Level: " + this.VolumeLevel.ToString() + " | BGM Mute: " + this.BackgroundMuted.ToString() +
                " | Page Inhibit: " + this.PageInhibited.ToString() + " | Zone Muted: " + this.ZoneMuted.ToString() +
                " | Allow Page Inhibit: " + this.AllowPageInhibit.ToString() + " | BGM Bundle: " + this.Bundle.ToString()+
                " | BGM Chan: " + this.BundleChannel.ToString();
        }
    }
}
