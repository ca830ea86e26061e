using System;
using System.Collections.Generic;
using Teltetia.Devices.DspStructures;

namespace Teltetia.Gui.Controls
{
    #region ChannelEqPair definition

    /// <summary>
    /// Structure defining a pair of channel number and it's crossover EQ
    /// </summary>
    public sealed class ChannelCrossoverEq
    {
        #region Private fields

        /// <summary>
        /// Pairs one channel number with a crossover EQ, for lists where each EQ must stay tied to
        /// its channel.
        /// </summary>
        private Int32  channel;
        private CrossoverEq eq;

        #endregion

        #region Public Properties

        public Int32  Channel
        {
            get
            {
                return channel;
            }

            set
            {
                channel = value;
            }
        }

        public CrossoverEq Eq
        {
            get
            {
                return eq;
            }

            set
            {
                eq = value;
            }
        }

        #endregion Public Properties
    }

    #endregion 

    /// <summary>
    /// Event arguments class for sending crossover EQ updates through to an event
    /// handling system. The structure provides an event source, a list of crossover 
    /// eqs and a list of eqs associated with channel numbers.
    /// </summary>
    public sealed class CrossoverEqListEventArgs : EventArgs
    {
        #region Private fields

        private EventSource                _source;
        private List<CrossoverEq>          _eqs;
        /// <summary>
        /// Both lists are stored as given and are independent of each other; either may be null.
        /// </summary>
        private List<ChannelCrossoverEq>   _channelCrossoverEqs;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the source.
        /// </summary>
        /// <value>The source.</value>
        public EventSource Source
        {
            get
            {
                return _source;
            }

            set
            {
                _source = value;
            }
        }

        /// <summary>
        /// Gets or sets the list of crossover eqs.
        /// </summary>
        /// <value>The eqs.</value>
        public List<CrossoverEq> Eqs
        {
            get
            {
                return _eqs;
            }

            set
            {
                _eqs = value;
            }
        }

        /// <summary>
        /// Gets or sets the channel crossover eqs.
        /// </summary>
        /// <value>The channel crossover eqs.</value>
        public List<ChannelCrossoverEq> ChannelCrossoverEqs
        {
            get
            {
                return _channelCrossoverEqs;
            }

            set
            {
                _channelCrossoverEqs = value;
            }
        }

        #endregion Public Properties
    }
}
