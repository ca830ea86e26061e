using System;
using Teltetia.Devices;

namespace Teltetia.Core
{
    /// <summary>
    /// Defines an abstract base class which all background zone sources are derived from.
    /// </summary>
    [Serializable]
    public abstract class ZoneBackgroundSourceEntity : UniverseEntity
    {
        /// <summary>
        /// Derived classes supply both the key and the channel.
        /// </summary>
        public abstract int AudioInputChannelPrimaryKey { get; }

        public abstract IAudioInputChannel AudioInputChannel { get; set; }
    }
}
