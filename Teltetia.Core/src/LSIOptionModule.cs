using System;
using Teltetia.Devices;

namespace Teltetia.Core
{
    /// <summary>
    /// Base class for LSI option modules
    /// </summary>
    [Serializable]
    public abstract class LSIOptionModule : UniverseEntity
    {
        /// <summary>
        /// gets or sets the LSI installed option module 
        /// </summary>
        public LSIOptionModuleType OptionModuleType
        {
            get { return optionModuleType; }
            set { optionModuleType = value; }
        }

        LSIOptionModuleType optionModuleType;
    }
}
