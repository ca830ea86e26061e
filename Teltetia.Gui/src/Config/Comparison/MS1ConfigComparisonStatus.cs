using Teltetia.Gui.Config.Extraction;
using Teltetia.Devices;
using Teltetia.Network.Config;
using Teltetia.Network.Time;
using System;

namespace Teltetia.Gui.Config.Comparison
{
    /// <summary>
    /// Comparison status for a "Multi Stream 1" device.
    /// </summary>
    public class MS1ConfigComparisonStatus : DeviceConfigComparisonStatus
    {
        /// <summary>
        /// The voip configuration file comparison
        /// </summary>
        private MS1ConfigFileComparisonStatus _voipConfigFileComparison;
        /// <summary>
        /// The email notification configuration file comparison
        /// </summary>
        private MS1ConfigFileComparisonStatus _emailNotificationConfigFileComparison;

        /// <summary>
        /// Initializes a new instance of the <see cref="MS1ConfigComparisonStatus" /> class.
        /// </summary>
        /// <param name="world">The world.</param>
        /// <param name="rootBlock">The root block.</param>
        /// <param name="voipConfigFileComparison">The voip configuration file comparison.</param>
        /// <param name="emailNotificationConfigFileComparison">The email notification configuration file comparison.</param>
        public MS1ConfigComparisonStatus(byte world, ConfigBlockRoot rootBlock,
            MS1ConfigFileComparisonStatus voipConfigFileComparison,
            MS1ConfigFileComparisonStatus emailNotificationConfigFileComparison)
            : base(world, rootBlock)
        {
            // Either file comparison may be null; nothing here checks them.
            VoIPConfigFileComparison = voipConfigFileComparison;
            EmailNotificationConfigFileComparison = emailNotificationConfigFileComparison;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MS1ConfigComparisonStatus" /> class.
        /// </summary>
        /// <param name="world">The world.</param>
        /// <param name="device">The device.</param>
        public MS1ConfigComparisonStatus(byte world, DeviceTypeId device)
            : base(world, device)
        {
        }

        /// <summary>
        /// Gets the voip comparison status for the VoIP configuration file.
        /// </summary>
        /// <value>The voip configuration file comparison.</value>
        public MS1ConfigFileComparisonStatus VoIPConfigFileComparison
        {
            // Null when the device-only constructor was used. It can only be set through the
            // constructor.
            get { return _voipConfigFileComparison; }
            private set { _voipConfigFileComparison = value; }
        }

        /// <summary>
        /// Gets the email notification configuration file comparison.
        /// </summary>
        /// <value>The email notification configuration file comparison.</value>
        public MS1ConfigFileComparisonStatus EmailNotificationConfigFileComparison
        {
            get { return _emailNotificationConfigFileComparison; }
            private set { _emailNotificationConfigFileComparison = value; }
        }
    }
}
