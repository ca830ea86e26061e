using System;
using Teltetia.Devices.DspStructures;

namespace Teltetia.Gui.Controls
{
    /// <summary>
    /// Event arguments class for sending EQ updates through to an event handling 
    /// system. The structure provides an event source and the biquad structure.
    /// </summary>
    public sealed class BiquadEqEventArgs : EventArgs
    {
        #region Private fields

        /// <summary>
        /// Source and Eq are plain settable fields with no checks, so either may be left unset by
        /// whoever raises the event.
        /// </summary>
        private EventSource _source;
        private BiquadEq    _eq;

        #endregion


        #region Public Properties

        /// <summary>
        /// Gets or sets the event source.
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
        /// Gets or sets the biquad eq.
        /// </summary>
        /// <value>The eq.</value>
        public BiquadEq Eq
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

        #endregion Public Properties
    }
}
