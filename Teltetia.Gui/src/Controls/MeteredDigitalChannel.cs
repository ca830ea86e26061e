using System;
using Teltetia.Resource;

namespace Teltetia.Gui.Controls
{
    /// <summary>
    /// Sped up model/view controller model for digital metered channels.  The model (MeteredDigitalChannel) stores the 
    /// meter/sample value, rather than the view (LMIR18 and I&amp;M Switch).
    /// </summary>
    [Serializable]
    public class MeteredDigitalChannel : MeteredLogicIOChannel
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="channelNumber"></param>
        /// <param name="input"></param>
        public MeteredDigitalChannel(int channelNumber, bool input)
            : base(channelNumber, (LogicIOChannelTypes)(input ? LogicIOChannelTypes.DigitalInput : LogicIOChannelTypes.DigitalOutput))
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="channelNumber"></param>
        /// <param name="input"></param>
        /// <param name="channelType"></param>
        public MeteredDigitalChannel(int channelNumber, bool input, string channelType)
            : base(channelNumber, (LogicIOChannelTypes)(input ? LogicIOChannelTypes.DigitalInput : LogicIOChannelTypes.DigitalOutput), channelType)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="channelName"></param>
        /// <param name="channelNumber"></param>
        /// <param name="input"></param>
        public MeteredDigitalChannel(string channelName, int channelNumber, bool input)
            : base(channelName, channelNumber, (LogicIOChannelTypes)(input ? LogicIOChannelTypes.DigitalInput : LogicIOChannelTypes.DigitalOutput))
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="channelName"></param>
        /// <param name="channelNumber"></param>
        /// <param name="input"></param>
        /// <param name="channelType"></param>
        public MeteredDigitalChannel(string channelName, int channelNumber, bool input, string channelType)
            : base(channelName, channelNumber, (LogicIOChannelTypes)(input ? LogicIOChannelTypes.DigitalInput : LogicIOChannelTypes.DigitalOutput), channelType)
        {
        }

        /// <summary>
        /// Returns the current state of the digital I/O as an easily readable string.
        /// </summary>
        public override string CurrentStateAsAString
        {
            get
            {
                // The state is read once so that every comparison below sees the same value.
                uint currentState = CurrentState;
                // Only exactly 1 reads as high. Zero and any other value read as low, the same as
                // the IM16 digital input.
                if (0 == currentState)
                {
                    return Resources.IdLow;
                }
                else if (1 == currentState)
                {
                    return Resources.IdHigh;
                }
                else
                {
                    return Resources.IdLow;
                }
            }
        }
    }
}
