/*
 * Immutable event data holding a channel identifier and whether PLD is enabled for it. Both values
 * are fixed by the constructor and exposed read-only.
 */
using System;

namespace Teltetia.Gui.Controls
{
    public class EnablePLDEventArg : EventArgs
    {
        private int channelId;
        private bool pldEnabled;

        public EnablePLDEventArg( int channelId, bool pldEnabled )
        {
            this.channelId  = channelId;
            this.pldEnabled = pldEnabled;
        }

        public int ChannelID
        {
            get
            {
                return this.channelId;
            }
        }

        public bool PldEnabled
        {
            get
            {
                return this.pldEnabled;
            }
        }
    }
}
