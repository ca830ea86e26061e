using System;
using Teltetia.Resource;

namespace Teltetia.Gui.Controls
{
    /// <summary>
    /// Sped up model/view controller model for IM16 digital metered channels.  The model (MeteredIM16DigitalChannel) stores the 
    /// meter/sample value, rather than the view (IM16Switch).
    /// </summary>
    [Serializable]
    public class MeteredIM16DigitalChannel : MeteredLogicIOChannel
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="channelNumber"></param>
        public MeteredIM16DigitalChannel(int channelNumber)
            : base(channelNumber, LogicIOChannelTypes.IM16DigitalInput)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="channelName"></param>
        /// <param name="channelNumber"></param>
        public MeteredIM16DigitalChannel(string channelName, int channelNumber)
            : base(channelNumber, LogicIOChannelTypes.IM16DigitalInput)
        {
            this.channelName = channelName;
        }


        /// <summary>
        /// Returns the current state of the IM16 digital input as an easily readable string.
        /// </summary>
        public override string CurrentStateAsAString
        {
            get
            {
                // The state is read once so that every comparison below sees the same value.
                uint currentState = CurrentState;
                // Only exactly 1 reads as high. Every other value, including values above 1, reads
                // as low.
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
