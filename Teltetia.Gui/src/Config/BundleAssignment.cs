using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Network;
using Teltetia.BusinessLayer.Managers;

namespace Teltetia.Gui.Config
{
    /// <summary>
    /// A <see cref="BundleAssignment"/> represents a CobraNet bundle which has been validated to fit within the resources of all of the CobraNet DSP which would encounter
    /// the bundle.  It represents the source of audio the bundle, the bundle number, and the bundle channel number.  Bundle assignments are usually returned as a
    /// Dictionary where the key is the <see cref="HardwareDevice"/> that is producing the bundle, and the value is the <see cref="BundleAssignment"/>.
    /// </summary>
    public class BundleAssignment
    {
        /// <summary>
        /// The three values are set only through the constructor and cannot be changed afterwards.
        /// </summary>
        private ushort _bundle;
        private byte _bundleChannel;
        private ANCProgramSource _ancSource;

        /// <summary>
        /// No checks are made on the source, bundle number or channel; null sources and any numeric
        /// values are stored as given.
        /// </summary>
        public BundleAssignment(
            ANCProgramSource ancSource, 
            ushort bundle, 
            byte bundleChannel)
        {
            this.ANCSource = ancSource;
            this.Bundle = bundle;
            this.BundleChannel = bundleChannel;
        }

        public ushort Bundle 
        {
            get
            {
                return _bundle;
            }
            private set
            {
                _bundle = value;
            }
        }

        public byte BundleChannel 
        {
            get
            {
                return _bundleChannel;
            }
            private set
            {
                _bundleChannel = value;
            }
        }

        public ANCProgramSource ANCSource 
        {
            get
            {
                return _ancSource;
            }
            private set
            {
                _ancSource = value;
            }
        }

    }
}
