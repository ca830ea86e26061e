/*
 * A digital control input that can hold a reference to a GPIO1 option module. The constructor
 * leaves that reference null, and this class never sets it itself.
 */
using System;

using Teltetia.Devices;
using Teltetia.Resource;

namespace Teltetia.Core
{
    [Serializable]
    public class IM16GInput : DigitalControlInput
    {
        #region Member Variables
        private GPIO1OptionModule optionModule;
        #endregion

        public IM16GInput()
        {
        }

        #region Public Method
        public GPIO1OptionModule OptionModule
        {
            get { return optionModule; }
            set { optionModule = value; }
        }
        #endregion
    }
}
