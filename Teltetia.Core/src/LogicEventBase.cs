using System;

namespace Teltetia.Core
{
    /// <summary>
    /// A base class for all logic events.
    /// </summary>
    [Serializable]
    public abstract class LogicEventBase
    {
        /// <summary>
        /// Protected so only derived event types can be created.
        /// </summary>
        protected LogicEventBase()
        {
        }

        /// <summary>
        /// Initialises this instance.
        /// </summary>
        public virtual void Initialise()
        {
        }
    }
}
