using System;
using Teltetia.Resource;

namespace Teltetia.Gui.Controls
{
    /// <summary>
    /// Sped up model/view controller model for virtual digital metered channels.  The model (MeteredVirtualDigitalChannel) stores the 
    /// meter/sample value, rather than the view (LMIR18Switch or IM16Switch).
    /// </summary>
    [Serializable]
    public class MeteredVirtualDigitalChannel : MeteredLogicIOChannel
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="channelNumber"></param>
        public MeteredVirtualDigitalChannel(int channelNumber)
            : base(channelNumber, LogicIOChannelTypes.VirtualDigitalInput)
        {

        }

        /// <summary>
        /// Returns the current state of the virtual digital input as an easily readable string.
        /// </summary>
        public override string CurrentStateAsAString
        {
            get
            {
                // The state is read once so that every comparison below sees the same value.
                uint currentState = CurrentState;
                // Only exactly 1 counts as active. Zero and every other value, such as a bit field
                // with several bits set, show as inactive.
                if (0 == currentState)
                {
                    return Resources.IdInactive;
                }
                else if (1 == currentState)
                {
                    return Resources.IdActive;
                }
                else
                {
                    return Resources.IdInactive;
                }
            }
        }

        /// <summary>
        /// Indicates whether the meter value is a sample (false) or is stored as a bit field (true).
        /// </summary>
        public override bool StoredAsBitField
        {
            get
            {
                // Virtual inputs report their meter as a bit field, unlike the base class default
                // of a sample.
                return true;
            }
        }

    }
}
