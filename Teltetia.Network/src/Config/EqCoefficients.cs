namespace Teltetia.Network.Config
{
    /// <summary>
    /// Positions of the biquad coefficients in BiquadEq.GetDspConductorCoeffs, in the order the
    /// EQ blocks write them.
    /// </summary>
    public enum EqCoefficients
    {
        BiquadNumerator0 = 0,
        BiquadNumerator1 = 1,
        BiquadNumerator2 = 2,
        BiquadDenominator0 = 3,
        BiquadDenominator1 = 4,
    }
}
