/*
 * Implements IAudioInputChannel for an input that belongs to no device. Every member except the
 * name returns a fixed value, and the name given to the constructor serves as Name, DisplayName
 * and the ToString text.
 */
using System;

using Teltetia.Devices;
using Teltetia.Framework;
using Teltetia.Resource;

namespace Teltetia.Core
{
    /// <summary>
    /// Fixed channel with bundle 0, bundle channel 1 and id 1; only the name varies.
    /// </summary>
    public class LocalAudioInputChannel : IAudioInputChannel
    {
        #region Place Holder Properties

        String name;

        /// <summary>
        /// The name is stored with no null check, so a null name passes unchanged to Name,
        /// DisplayName and ToString.
        /// </summary>
        public LocalAudioInputChannel(String channelName)
        {
            name = channelName;
        }

        public String Name
        {
            get { return (name); }
        }

        public String DisplayName
        {
            get { return (name); }
        }

        public UInt16 Bundle
        {
            get { return 0; }
        }

        public Byte BundleChannel
        {
            get { return 1; }
        }

        public byte UniqueChannelId
        {
            get { return (1); }
        }

        public InputChannelType InputChannelType
        {
            get { return InputChannelType.Background; }
        }

        public InputChannelSourceTypes SourceType
        {
            get 
            {                
                // Returns Disabled for every instance, even though InputChannelType reports
                // Background.
                return (InputChannelSourceTypes.Disabled);
            }
        }

        public String DeviceSource
        {
            get 
            {
                // Text comes from the resources, not from the channel name, so it is the same for
                // every instance.
                return (Resources.IdLocalInput);
            }
        }

        public DeviceTypeId DeviceTypeId
        {
	        get
            {
                // Reports no device type, as this input belongs to no device.
                return DeviceTypeId.Empty;
            }
        }

        public override string ToString()
        {
            return (name);
        }
        #endregion
    }
}
