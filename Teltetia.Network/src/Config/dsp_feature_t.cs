namespace Teltetia.Network.Config
{
    /// <summary>
    /// User visible DSP features
    /// </summary>
    public enum dsp_feature_t : byte
    {
        DSP_PROXIMITY_COMPENSATION = 0,
        /// <summary>
        /// Takes the implicit value 1.
        /// </summary>
        DSP_OUTPUT_LIMITER
    }
}
