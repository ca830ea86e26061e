/*
 * Abstract base for GPIO1 option modules that records only which module type an instance is. The
 * protected constructor means instances come only from subclasses.
 */
using System;

using Teltetia.Devices;

namespace Teltetia.Core
{
    [Serializable]
    public abstract class GPIO1OptionModule : UniverseEntity
    {
        private GPIO1OptionModuleTypes optionModuleType;

        public GPIO1OptionModuleTypes OptionModuleType
        {
            get { return this.optionModuleType; }
            set { this.optionModuleType = value; }
        }

        protected GPIO1OptionModule()
        {
        }
    }
}
