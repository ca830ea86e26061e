using System;
using Teltetia.Resource;

namespace Teltetia.Gui.Controls
{
    /// <summary>
    /// Sped up model/view controller model for Logic I/O (LIO) metered channels.  The model (MeteredLogicIOChannel) stores the meter/sample value, 
    /// rather than the view (AnalogIOControl, DigitalIOControl).
    /// </summary>
    [Serializable]
    public abstract class MeteredLogicIOChannel
    {
        /// <summary>
        /// Defines a LIO channel as an input.
        /// </summary>
        public const bool Input = true;

        /// <summary>
        /// Defines an LIO channel as an output.
        /// </summary>
        public const bool Output = false;

        // Number from 1 to 12 for LMIR18, or 1 to 6 for Logic Input or Logic Output
        private int channelNumber;
        // Hardware type: Analog LIO, Digital LIO, IM16 Digital Input or IM16 Switch
        private LogicIOChannelTypes channelType;
        /// <summary>
        /// A zero default means a new channel starts in the no-issue state, the same state that
        /// ResetCurrentState sets.
        /// </summary>
        private uint currentState;
        /// <summary>
        /// This field is protected so that subclasses with their own constructors can set the name
        /// without going through the base constructors.
        /// </summary>
        protected string channelName;

        /// <summary>
        /// Gets the string displaying the LIO channel's current state.  Implementing classes return a readable low/high,
        /// inactive/active or alarm/fault state for digital states, or a percentage for analog states.
        /// </summary>
        public abstract string CurrentStateAsAString
        {
            get;
        }


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="channelNumber">The channel number from 1 to 6.</param>
        /// <param name="channelType">The logical channel type (analog or digital, input output, etc.).</param>
        protected MeteredLogicIOChannel(int channelNumber, LogicIOChannelTypes channelType)
        {
            // The channel number is stored without any range check, so callers must supply a valid
            // number for the hardware.
            this.channelNumber = channelNumber;
            this.channelType = channelType;
        }


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="channelNumber">The channel number from 1 to 6.</param>
        /// <param name="channelType">The logical channel type (analog or digital, input output, etc.).</param>
        /// <param name="channelTypeString">The custom string to be used in place of the channel type string.</param>
        protected MeteredLogicIOChannel(int channelNumber, LogicIOChannelTypes channelType, string channelTypeString)
        {
            this.channelNumber = channelNumber;
            this.channelType = channelType;
            // When this value is non-empty, it overrides the enum-derived label in
            // ChannelTypeAsString.
            this.customChannelTypeString = channelTypeString;
        }


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="channelName">The actual workstation-assigned channel name.</param>
        /// <param name="channelNumber">The channel number from 1 to 6.</param>
        /// <param name="channelType">The logical channel type (analog or digital, input output, etc.).</param>
        protected MeteredLogicIOChannel(string channelName, int channelNumber, LogicIOChannelTypes channelType)
            : this(channelNumber, channelType)
        {
            // This constructor chains to the two-argument constructor first, so the number and
            // type are set before the name.
            this.channelName = channelName;
        }


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="channelName">The actual workstation-assigned channel name.</param>
        /// <param name="channelNumber">The channel number from 1 to 6.</param>
        /// <param name="channelType">The logical channel type (analog or digital, input output, etc.).</param>
        /// <param name="channelTypeString">The custom string to be used in place of the channel type string.</param>
        protected MeteredLogicIOChannel(string channelName, int channelNumber, LogicIOChannelTypes channelType, string channelTypeString)
            : this(channelNumber, channelType, channelTypeString)
        {
            // This constructor chains to the three-argument constructor, so the custom type string
            // is set as well as the name.
            this.channelName = channelName;
        }

        public int ChannelNumber
        {
            get { return this.channelNumber; }
        }

        public string ChannelName
        {
            get
            {
                // A null or empty name falls back to the channel number. For example, an unnamed
                // channel 3 displays as "3".
                if (!String.IsNullOrEmpty(channelName))
                    return channelName;
                else
                    return ChannelNumber.ToString();
            }
        }


        public LogicIOChannelTypes ChannelType
        {
            get { return this.channelType; }
        }


        /// <summary>
        /// The ChannelType returned as an easily comparable string.
        /// </summary>
        public string ChannelTypeAsString
        {
            get
            {
                // An empty custom string is treated the same as no custom string, so the label
                // comes from the enum.
                if (String.IsNullOrEmpty(customChannelTypeString))
                {
                    return GetStringForChannelType(channelType);
                }
                else
                    return this.customChannelTypeString;
            }
        }


        /// <summary>
        /// The current state of the LIO channel (0 is the default, all issues clear, non-zero if there's any issue being signaled by the LIO channel).
        /// </summary>
        public uint CurrentState
        {
            get { return this.currentState; }
            // The setter does not validate the value. Each subclass decides how to display
            // out-of-range values.
            set { this.currentState = value; }
        }
        /// <summary>
        /// Indicates whether the meter value is a sample (false) or is stored as a bit field (true).
        /// </summary>
        public virtual bool StoredAsBitField 
        {
            // By default the meter is treated as a sample. Subclasses override this to return true
            // for bit-field meters.
            get { return false; }
        }


        private string customChannelTypeString;

        /// <summary>
        /// Reset the current state to the initial condition (everything is okay).
        /// </summary>
        public void ResetCurrentState()
        {
            this.CurrentState = 0;
        }

        /// <summary>
        /// Gets the string corresponding to a channel type.
        /// </summary>
        /// <param name="channelType"></param>
        /// <returns></returns>
        public static string GetStringForChannelType(LogicIOChannelTypes channelType)
        {
            switch (channelType)
            {
                case LogicIOChannelTypes.AnalogInput:
                    return Resources.IdAnalogInput;

                case LogicIOChannelTypes.AnalogOutput:
                    return Resources.IdAnalogOutput;

                // The regular and IM16 digital inputs share one label, so their type strings
                // cannot be told apart.
                case LogicIOChannelTypes.DigitalInput:
                case LogicIOChannelTypes.IM16DigitalInput:
                    return Resources.IdDigitalInput;

                case LogicIOChannelTypes.VirtualDigitalInput:
                    return Resources.IdVirtualInput;

                case LogicIOChannelTypes.DigitalOutput:
                    return Resources.IdDigitalOutput;

                case LogicIOChannelTypes.IM16LEDOutput:
                    return Resources.IdAlarmFaultOutput;
                // Any enum value not listed here maps to unknown rather than throwing.
                default:
                    return Resources.IdUnknown;
            }
        }
    }
}
