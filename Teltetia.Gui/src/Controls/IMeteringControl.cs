using Teltetia.Network.Metering;

namespace Teltetia.Gui.Controls
{
    /// <summary>
    /// Interface that metering controls must implement.
    /// </summary>
    public interface IMeteringControl
    {
        /// <summary>
        /// Sets metering data in the control.
        /// </summary>
        /// <param name="data">The data to set.</param>
        /// <param name="channel">The channel number.</param>
        /// <returns>True if this channel was available for a channel meter type, false if not.</returns>
        bool SetMeteringData(BaseMeteringData data, int channel);

        /// <summary>
        /// Resets the metering controls.
        /// </summary>
        void ResetMeteringData();
    }
}
