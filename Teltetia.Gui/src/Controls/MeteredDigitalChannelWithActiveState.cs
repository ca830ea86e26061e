/*
 * A metered digital channel that describes its state as active or inactive together with the line
 * level. Which level counts as active depends on activeStateHigh.
 */
using System;
using Teltetia.Resource;

namespace Teltetia.Gui.Controls
{
    [Serializable]
    public class MeteredDigitalChannelWithActiveState : MeteredDigitalChannel
    {
        private bool activeStateHigh;

        public MeteredDigitalChannelWithActiveState(string channelName, int channelNumber, bool input, bool activeStateHigh) :
            base(channelName, channelNumber, input)
        {
            this.activeStateHigh = activeStateHigh;
        }

        public override String CurrentStateAsAString
        {
            get
            {
                // CurrentState 0 means inactive, and any nonzero value means active. With
                // activeStateHigh true, 0 reads "Inactive (Low)" and 1 reads "Active (High)". With
                // activeStateHigh false the levels are swapped: 0 reads "Inactive (High)" and 5
                // reads "Active (Low)".
                if (activeStateHigh)
                {
                    if (CurrentState == 0)
                    {
                        return String.Format("{0} ({1})", Resources.IdInactive, Resources.IdLow);
                    }
                    return String.Format("{0} ({1})", Resources.IdActive, Resources.IdHigh);
                }

                if (CurrentState == 0)
                {
                    return String.Format("{0} ({1})", Resources.IdInactive, Resources.IdHigh);
                }
                return String.Format("{0} ({1})", Resources.IdActive, Resources.IdLow);
            }
        }
    }
}
