using System;
using System.Collections.Generic;


namespace Teltetia.Core
{
    /// <summary>
    /// Defines a list of entities.
    /// </summary>
    [Serializable]
    public class BaseList<T> : List<T> where T : BaseEntity
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public BaseList()
        {
        }
    }
}
