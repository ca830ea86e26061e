using System;
using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.Devices;

namespace Teltetia.Gui.Config
{
    /// <summary>
    /// This class holds the transmitters and likely available receivers, and a reference to a <see cref="NonTeltetiaCobraNetDeviceType"/>.  This is used when attempting to determine
    /// how much DSP usage is going to be introduced by available non-teltetia CobraNET devices.  The <see cref="BackgroundConfigurationForWorld"/> uses this class to generate a board cost
    /// which describes the number of clock cycles that will be transmitted by the CobraNET module for each bundle, which helps determine which boards can best handle the workload of giving
    /// audio to certain devices.
    /// </summary>
    public class NonTeltetiaDeviceCobraNetModule
    {
        /// <summary>
        /// The index of the module that this instance represents.
        /// </summary>
        int moduleIndex;
        /// <summary>
        /// The type of non-teltetia CobraNET module that this instance represents.
        /// </summary>
        NonTeltetiaCobraNetDeviceType type;
        /// <summary>
        /// The transmitters which are likely connected to cables attached to this module.
        /// </summary>
        List<CobraNetTransmitter> transmitters;
        /// <summary>
        /// The receivers which are likely connected to cables attached to this module.
        /// </summary>
        List<CobraNetReceiver> receivers;

        /// <summary>
        /// Constructor for <see cref="NonTeltetiaDeviceCobraNetModule"/> which populates two fields.
        /// </summary>
        /// <param name="type">The type of non-teltetia CobraNET module that this instance will represent.</param>
        /// <param name="moduleIndex">The index of the module that this instance represents.</param>
        public NonTeltetiaDeviceCobraNetModule(NonTeltetiaCobraNetDeviceType type, int moduleIndex)
        {
            // Both lists start empty and are filled by callers through the returned list
            // references.
            this.transmitters = new List<CobraNetTransmitter>();
            this.receivers = new List<CobraNetReceiver>();
            // The type and index are fixed at construction; only the lists' contents change
            // afterwards.
            this.type = type;
            this.moduleIndex = moduleIndex;
        }

        /// <summary>
        /// Property which returns the type of non-teltetia CobraNET device.
        /// </summary>
        public NonTeltetiaCobraNetDeviceType Type
        {
            get
            {
                return type;
            }
        }

        /// <summary>
        /// Property which returns the <see cref="CobraNetTransmitter"/> instances likely to be assigned to this CobraNet module.
        /// </summary>
        public List<CobraNetTransmitter> Transmitters
        {
            get
            {
                return transmitters;
            }
        }

        /// <summary>
        /// Property which returns the <see cref="CobraNetReceiver"/> instances likely to be assigned to this CobraNet module.
        /// </summary>
        public List<CobraNetReceiver> Receivers
        {
            get
            {
                return receivers;
            }
        }

        /// <summary>
        /// Property which returns the index of the module that this instance is based on.
        /// </summary>
        public int ModuleIndex
        {
            get
            {
                return moduleIndex;
            }
        }
    }
}
