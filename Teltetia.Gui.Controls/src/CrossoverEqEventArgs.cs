using System;
using Teltetia.Devices.DspStructures;

namespace Teltetia.Gui.Controls
{
    /// <summary>
    /// Event arguments class for sending crossover EQ updates through to an event
    /// handling system. The structure provides a channel number, event source and
    /// the crossover EQ structure.
    /// </summary>
    public sealed class CrossoverEqEventArgs : EventArgs
    {
        #region Private fields

        /// <summary>
        /// Channel is a plain Int32 with no range check, so its meaning and valid range come from
        /// whoever raises the event.
        /// </summary>
        private EventSource   _source;
        private CrossoverEq   _eq;
        private Int32         _channel;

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
        /// Gets or sets the eq.
        /// </summary>
        /// <value>The eq.</value>
        public CrossoverEq Eq
        {
            get
            {
                return _eq;
            }

            set
            {
                _eq = value;
            }
        }

        /// <summary>
        /// Gets or sets the channel.
        /// </summary>
        /// <value>The channel.</value>
        public Int32 Channel
        {
            get
            {
                return _channel;
            }

            set
            {
                _channel = value;
            }
        }

        #endregion Public Properties
    }
}
