using Teltetia.Devices;
using System;
using Teltetia.Network.Time;

namespace Teltetia.Gui.Config.Comparison
{
    /// <summary>
    /// Class TTS1ConfigComparisonStatus. Configuration comparison for TTS1 speech synthesis engine.
    /// </summary>
    public class TTS1ConfigComparisonStatus : DeviceConfigComparisonStatus
    {
        /// <summary>
        /// The date of file generation
        /// </summary>
        private DateTime dateOfGeneration;
        /// <summary>
        /// Gets or sets the date of file generation.
        /// </summary>
        /// <value>The date of generation.</value>
        public DateTime DateOfGeneration 
        {
            // Public setter, unlike the read-only fields of the base class.
            get { return dateOfGeneration; }
            set { dateOfGeneration = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TTS1ConfigComparisonStatus" /> class.
        /// </summary>
        /// <param name="world">The world.</param>
        /// <param name="device">The device.</param>
        /// <param name="dateOfGeneration">The date of generation.</param>
        public TTS1ConfigComparisonStatus(byte world, DeviceTypeId device, DateTime dateOfGeneration)
            : base(world, device)
        {
            // Status and ImportAction come from the base constructor as UnconfiguredNetwork and
            // NoAction.
            this.dateOfGeneration = dateOfGeneration;
        }
    }
}
