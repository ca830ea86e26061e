using Teltetia.Resource;
using System;

namespace Teltetia.Core
{
    /// <summary>
    /// Placeholder event for inputs with nothing assigned; its summary is always the "none" text.
    /// </summary>
    [Serializable]
    public class UnassignedLogicEvent : LogicEventBase
    {
        #region Methods

        /// <summary>
        /// Return a string summarising the event.
        /// </summary>
        public override string ToString()
        {
            return Resources.IdNone;
        }
        #endregion // Methods
    }
}
