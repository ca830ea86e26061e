using System;
using System.Collections.Generic;

using Teltetia.Devices.DspStructures;

namespace Teltetia.Gui.Controls
{
    /// <summary>
    /// Event arguments class for sending a list of eq structures to a control through 
    /// the user interface event handling mechanism.
    /// The source of the event and the list channels and their eq structures are provided.
    /// </summary>
    public sealed class BiquadEqListEventArgs : EventArgs
    {
        #region Private fields

        /// <summary>
        /// The list reference is stored as given, so changes a handler makes to it are seen by the
        /// sender too.
        /// </summary>
        private EventSource            _source;
        private List<BiquadEq>         _eqs;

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
        /// Gets or sets the list of biquad eq structures.
        /// </summary>
        /// <value>The eqs.</value>
        public List<BiquadEq> Eqs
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

        #endregion Public Properties

    }
}
