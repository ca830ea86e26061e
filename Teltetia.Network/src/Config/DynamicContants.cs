namespace Teltetia.Network.Config
{
    /// <summary>
    /// Encoding of DSP levels and gains in config blocks: (dB - DSPLevelMinDBLoc) * DSPDBConversionLoc
    /// as an unsigned 16-bit count, that is tenths of a dB above -100 dB.
    /// </summary>
    public static class DynamicContants
    {
        public const double DSPLevelMinDBLoc = -100.0;
        public const double DSPDBConversionLoc = 10.0;
    }
}
