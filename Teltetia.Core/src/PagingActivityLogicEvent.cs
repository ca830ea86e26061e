/*
 * Describes a paging activity logic event: a priority, plus a source that says which of the other
 * fields matters. The source can point to a device id with a one-based audio channel, a zone, or
 * an emergency zone. IsSameDevice and GetDeviceAudioOutputChannel act only when the source is
 * Device; the latter resolves the device through a World and picks its output channel. ToString
 * builds a one-line summary: a priority part, which can be replaced by the emergency-messages
 * wording, followed by a part that depends on the source. Initialise returns every field to its
 * default, including priority 1 and source Device.
 */
using System;
using Teltetia.Devices;
using Teltetia.Resource;

namespace Teltetia.Core
{
    [Serializable]
    public class PagingActivityLogicEvent : LogicEventBase
    {
        #region Members
        byte priority;
        DeviceTypeId deviceTypeId;
        PagingActivitySource pagingActivitySource;
        Zone zone;
        /// <summary>
        /// A one-based channel number, where 0 means no channel; GetDeviceAudioOutputChannel
        /// subtracts one from it to index the device's channel list.
        /// </summary>
        byte audioChannelNumber;
        EmergencyZone emergencyZone;
        /// <summary>
        /// When this is true, ToString shows the emergency-messages wording in place of the numeric
        /// priority.
        /// </summary>
        bool useEmergencyMessagePriority;
        #endregion // Members

        /// <summary>
        /// Constructor
        /// </summary>
        public PagingActivityLogicEvent( byte priority )
        {
            // Only the priority is set here; the other fields keep their type defaults until they
            // are set through the properties or by Initialise.
            this.priority = priority;
        }

        #region Properties
        public byte Priority
        {
            get { return this.priority; }
            set { this.priority = value; }
        }

        public DeviceTypeId DeviceTypeId
        {
            get { return this.deviceTypeId; }
            set { this.deviceTypeId = value; }
        }

        public PagingActivitySource PagingActivitySource
        {
            get { return this.pagingActivitySource; }
            set { this.pagingActivitySource = value; }
        }

        /// <summary>
        /// The zone involved.
        /// Is null when PagingActivitySource is not Zone.
        /// </summary>
        public Zone Zone
        {
            get { return this.zone; }
            set { this.zone = value; }
        }

        /// <summary>
        /// The emergency zone involved.
        /// Is null when PagingActivitySource is not EmergencyZone.
        /// </summary>
        public EmergencyZone EmergencyZone
        {
            get { return emergencyZone; }
            set { emergencyZone = value; }
        }

        public byte AudioChannelNumber
        {
            get { return audioChannelNumber; }
            set { audioChannelNumber = value; }
        }

        public bool UseEmergencyMessagePriority
        {
            get { return this.useEmergencyMessagePriority; }
            set { this.useEmergencyMessagePriority = value; }
        }

        #endregion // Properties

        /// <summary>
        /// Initialises this instance.
        /// </summary>
        public override void Initialise()
        {
            base.Initialise();

            // The priority resets to 1, not to the byte default of 0.
            this.priority = 1;
            this.zone = null;
            this.emergencyZone = null;
            this.audioChannelNumber = 0;
            this.deviceTypeId = default( DeviceTypeId );
            this.pagingActivitySource = PagingActivitySource.Device;
            this.useEmergencyMessagePriority = false;
        }

        /// <summary>
        /// Compares the device to the device type ID.
        /// Returns false if the PagingActivitySource is not 'Device'.
        /// </summary>
        public bool IsSameDevice( DeviceTypeId compareDeviceTypeId )
        {
            if ( this.pagingActivitySource == PagingActivitySource.Device )
            {
                if ( this.deviceTypeId == compareDeviceTypeId )
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Get the device audio output channel that this logic event is associated to.
        /// </summary>
        /// <param name="world">The world to resolve the device from.</param>
        /// <returns>The device audio output channel.</returns>
        public DeviceAudioOutputChannel GetDeviceAudioOutputChannel( World world )
        {
            // This stays null unless all of these hold: the source is Device, the device id is not
            // Empty, the channel number is at least 1, and the device found is one of the two
            // types handled below.
            DeviceAudioOutputChannel outputChannel = null;

            if ( this.pagingActivitySource == PagingActivitySource.Device )
            {
                // A channel number of 0 counts as unset, which also keeps the index below from
                // becoming -1.
                if ( this.deviceTypeId != DeviceTypeId.Empty && this.audioChannelNumber > 0 )
                {
                    // If no device is found, the as-casts below give null, and outputChannel stays
                    // null.
                    HardwareDevice device = world.FindHardwareDeviceFromDeviceTypeId( this.deviceTypeId );
                    // Example: AudioChannelNumber 2 gives index 1, which selects the second output
                    // channel.
                    int audioChannelIndex = this.audioChannelNumber - 1;
                    NetworkedAmplifierProcessor networkedDevice = device as NetworkedAmplifierProcessor;
                    if ( networkedDevice != null )
                    {
                        outputChannel = networkedDevice.OutputChannels[audioChannelIndex];
                    }
                    // This is tested separately from the networked amplifier case, so if a device
                    // matched both casts, this assignment would run last and win.
                    VO4 vo4Device = device as VO4;
                    if ( vo4Device != null )
                    {
                        outputChannel = vo4Device.OutputChannels[audioChannelIndex];
                    }

                }
            }

            return outputChannel;
        }

        /// <summary>
        /// Return a string summarising the event.
        /// </summary>
        public override string ToString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            // The priority part always comes first and ends in a semicolon, and each source part
            // below starts with a space.
            if (this.useEmergencyMessagePriority)
            { 
                sb.AppendFormat("{0} '{1}';", Resources.IdPriority, Resources.IdEmergencyMessages);
            }
            else
            {
                sb.AppendFormat("{0} {1};", Resources.IdPriority, this.priority);
            }


            // Source values that have no case here add nothing after the priority part.
            switch (this.pagingActivitySource)
            {
                case PagingActivitySource.Device:

                    // An Empty device id adds nothing, so the text is only the priority part.
                    if (this.deviceTypeId != DeviceTypeId.Empty)
                    {
                        // The device part is the device type text, a colon and the device id in
                        // hex, followed by the channel resource text and the one-based channel
                        // number.
                        string deviceInfo = string.Format( "{0}:{1}",
                            Teltetia.Devices.Devices.GetDeviceString( this.deviceTypeId.DeviceType ),
                            this.deviceTypeId.DeviceIdToHexString() );

                        sb.AppendFormat( " {0}; {1} {2};", deviceInfo, Resources.IdChannel, this.audioChannelNumber );
                    }
                    break;
                
                case PagingActivitySource.AudioOutput:
                    // No particular output is named for AudioOutput, only this fixed resource
                    // text.
                    sb.AppendFormat(" {0};", Resources.IdCorrespondingAudioOutput);
                    break;

                case PagingActivitySource.Zone:
                    if (this.zone != null)
                    {
                        sb.AppendFormat(" {0};", this.zone.ToString());
                    }
                    break;

                case PagingActivitySource.EmergencyZone:
                    if (this.emergencyZone != null)
                {
                    sb.AppendFormat(" {0};", this.emergencyZone.ToString());
                }
                    break;
            }

            return sb.ToString();
        }
    }
}
