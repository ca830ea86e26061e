using System;
using Teltetia.Resource;

namespace Teltetia.Gui.Controls
{
    /// <summary>
    /// Sped up model/view controller model for analog metered channels.  The model (MeteredAnalogChannel) stores the 
    /// meter/sample value, rather than the view (LMIR and IM16_6-Point Port).
    /// </summary>
    [Serializable]
    public class MeteredAnalogChannel : MeteredLogicIOChannel
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="channelNumber"></param>
        /// <param name="input"></param>
        public MeteredAnalogChannel(int channelNumber, bool input)
            : base(channelNumber, (LogicIOChannelTypes)(input ? LogicIOChannelTypes.AnalogInput : LogicIOChannelTypes.AnalogOutput))
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="channelNumber"></param>
        /// <param name="input"></param>
        /// <param name="channelType"></param>
        public MeteredAnalogChannel(int channelNumber, bool input, string channelType)
            : base(channelNumber, (LogicIOChannelTypes)(input ? LogicIOChannelTypes.AnalogInput : LogicIOChannelTypes.AnalogOutput), channelType)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="channelName"></param>
        /// <param name="channelNumber"></param>
        /// <param name="input"></param>
        public MeteredAnalogChannel(string channelName, int channelNumber, bool input)
            : base(channelName, channelNumber, (LogicIOChannelTypes)(input ? LogicIOChannelTypes.AnalogInput : LogicIOChannelTypes.AnalogOutput))
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="channelName"></param>
        /// <param name="channelNumber"></param>
        /// <param name="input"></param>
        /// <param name="channelType"></param>
        public MeteredAnalogChannel(string channelName, int channelNumber, bool input, string channelType)
            : base(channelName, channelNumber, (LogicIOChannelTypes)(input ? LogicIOChannelTypes.AnalogInput : LogicIOChannelTypes.AnalogOutput), channelType)
        {
        }


        /// <summary>
        /// Returns the current state of the analog I/O as an easily readable string.  All lines are treated as analog lines, 
        /// and the returned value is the ratio of the 8-bit raw 0-255 value to 255, as a percentage with no decimals.
        /// </summary>
        public override string CurrentStateAsAString
        {
            get
            {
                // 100/255 = 0.39215687
                if (CurrentState <= 255)
                {
                    return (0.39215687f * (float)(CurrentState)).ToString("N0");
                }
                else
                {
                    // Values above 255 cannot come from an 8-bit sample, so they are reported as
                    // invalid instead of as a percentage over 100.
                    return Resources.IdInvalid;
                }
            }
        }
    }
}
