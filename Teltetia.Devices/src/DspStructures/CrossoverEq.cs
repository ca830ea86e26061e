/*
 * Holds the settings of one crossover filter (type, low- or high-pass, corner frequency clamped to
 * 20–20000 Hz, polarity invert, active flag) and turns them into coefficients in three forms:
 * unnormalized double-precision stages from CalculateCoeffs or GetCoeffs, a two-section
 * fixed-point set from GetDspConductorCoeffs, and a 20-float block of four biquads from
 * GetFloatingPointDSPCoeffs. Every coefficient method reads the current property values at call
 * time, and nothing is cached between calls. GetCoeffs ignores IsActive and Phase180, the
 * fixed-point path honors both, and the float path honors IsActive only. Static helpers map filter
 * types to and from Resources strings.
 */
using System;

namespace Teltetia.Devices.DspStructures
{
    /// <summary>
    /// Class for a crossover EQ.  This represents a single EQ, not a bank of them.
    /// </summary>
    [Serializable]
    public class CrossoverEq
    {
        public const int AntiWarpFactor = 8;

        /// <summary>
        /// Every write to _frequency goes through the Frequency setter, so the 20–20000 Hz clamp
        /// governs it once the constructor has run.
        /// </summary>
        double _frequency;
        CrossoverEqTypes _type = CrossoverEqTypes.Butterworth2;
        CrossoverEqSubTypes _subType= CrossoverEqSubTypes.LowPass;
        bool _phase180;
        bool _isActive;

        public CrossoverEq()
        {
            // Set through the property so that the clamp runs; the backing field starts at 0, so
            // 1000 differs from it and is stored.
            Frequency = 1000;
            Type = CrossoverEqTypes.Butterworth2;
            SubType = CrossoverEqSubTypes.LowPass;
            IsActive = false;
        }

        /// <summary>
        /// Gets or sets the type of EQ.  
        /// </summary>
        public CrossoverEqTypes Type
        {
            get
            {
                return _type;
            }
            set
            {
                // Early return on an unchanged value; the setter has no other side effect, so this
                // only skips a redundant write.
                if (_type == value)
                {
                    return;
                }

                _type = value;
            }
        }

        /// <summary>
        /// Gets or sets the Subtype of EQ.  
        /// </summary>
        public CrossoverEqSubTypes SubType
        {
            get
            {
                return _subType;
            }
            set
            {
                if (_subType == value)
                {
                    return;
                }

                _subType = value;
            }
        }

        /// <summary>
        /// Gets or sets the frequency of the EQ, in Hz.  The value is limited to the 
        /// 20-20,000Hz range.
        /// </summary>
        public double Frequency
        {
            get
            {
                return _frequency;
            }
            set
            {
                // An unchanged value returns before the range check; because stored values have
                // already passed that check, nothing out of range gets in this way.
                if (_frequency == value)
                {
                    return;
                }

                // We can assume we're limited to 20-20,000Hz range
                if (value < 20)
                {
                    // Out-of-range values are pinned rather than rejected: 5 stores 20 and 25000
                    // stores 20000, while exactly 20 or 20000 reach the last branch unchanged.
                    _frequency = 20;
                    return;
                }
                else if (value > 20000)
                {
                    _frequency = 20000;
                    return;
                }
                else
                {
                    _frequency = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the signal is inverted.
        /// </summary>
        public bool Phase180
        {
            get
            {
                return _phase180;
            }
            set
            {
                if (_phase180 == value)
                {
                    return;
                }

                _phase180 = value;
            }
        }

        /// <summary>
		/// Gets or sets whether the EQ is active.
		/// </summary>
        public bool IsActive
        {
            get
            {
                return _isActive;
            }
            set
            {
                if (value != _isActive)
                {
                    _isActive = value;
                }
            }
        }

        /// <summary>
        /// A null source yields null instead of an exception; otherwise a default instance is built
        /// and every property is then overwritten through Copy.
        /// </summary>
        public static CrossoverEq Clone(CrossoverEq eqToCopy)
        {
            if (eqToCopy == null)
            {
                return null;
            }

            CrossoverEq copy = new CrossoverEq();
            copy.Copy(eqToCopy);
            return copy;
        }

        /// <summary>
        /// Copies the state from another object.
        /// </summary>
        /// <param name="eqToCopy"></param>
        public void Copy(CrossoverEq eqToCopy)
        {
            // eqToCopy is dereferenced without a null check, so a null argument throws
            // NullReferenceException here; assigning through the setters reapplies the frequency
            // clamp, which leaves an already clamped source value as it is.
            Frequency = eqToCopy.Frequency;
            Type = eqToCopy.Type;
            SubType = eqToCopy.SubType;
            Phase180 = eqToCopy.Phase180;
            IsActive = eqToCopy.IsActive;
        }

        /// <summary>
        /// Any value outside the eight listed types yields string.Empty instead of throwing.
        /// </summary>
        public static string GetCrossoverEqTypeString(CrossoverEqTypes type)
        {
            switch (type)
            {
                case CrossoverEqTypes.Butterworth1:
                    return Resources.IdButterworth1st;
                case CrossoverEqTypes.Butterworth2:
                    return Resources.IdButterworth2nd;
                case CrossoverEqTypes.Butterworth3:
                    return Resources.IdButterworth3rd;
                case CrossoverEqTypes.Butterworth4:
                    return Resources.IdButterworth4th;
                case CrossoverEqTypes.Bessel2:
                    return Resources.IdBessel2nd;
                case CrossoverEqTypes.Bessel3:
                    return Resources.IdBessel3rd;
                case CrossoverEqTypes.Bessel4:
                    return Resources.IdBessel4th;                
                case CrossoverEqTypes.LinkwitzRiley4:
                    return Resources.IdLinkwitzRiley4th;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Tests each Resources name in turn with a case-insensitive ordinal comparison and returns
        /// the first match; an unmatched string throws ArgumentOutOfRangeException, and a null
        /// argument throws NullReferenceException at the first Equals call.
        /// </summary>
        public static CrossoverEqTypes GetCrossoverEqTypeFromString(string type)
        {
            if (type.Equals(Resources.IdButterworth1st, StringComparison.OrdinalIgnoreCase))
            {
                return CrossoverEqTypes.Butterworth1;
            }
            if (type.Equals(Resources.IdButterworth2nd, StringComparison.OrdinalIgnoreCase))
            {
                return CrossoverEqTypes.Butterworth2;
            }
            if (type.Equals(Resources.IdButterworth3rd, StringComparison.OrdinalIgnoreCase))
            {
                return CrossoverEqTypes.Butterworth3;
            }
            if (type.Equals(Resources.IdButterworth4th, StringComparison.OrdinalIgnoreCase))
            {
                return CrossoverEqTypes.Butterworth4;
            }
            if (type.Equals(Resources.IdLinkwitzRiley4th, StringComparison.OrdinalIgnoreCase))
            {
                return CrossoverEqTypes.LinkwitzRiley4;
            }
            if (type.Equals(Resources.IdBessel2nd, StringComparison.OrdinalIgnoreCase))
            {
                return CrossoverEqTypes.Bessel2;
            }
            if (type.Equals(Resources.IdBessel3rd, StringComparison.OrdinalIgnoreCase))
            {
                return CrossoverEqTypes.Bessel3;
            }
            if (type.Equals(Resources.IdBessel4th, StringComparison.OrdinalIgnoreCase))
            {
                return CrossoverEqTypes.Bessel4;
            }
            throw new ArgumentOutOfRangeException("type");
        }

        /// <summary>
        /// This overload takes no type and returns the IdEqType resource string, not the name of a
        /// particular filter type.
        /// </summary>
        public static string GetCrossoverEqTypeString()
        {
            return Resources.IdEqType;
        }

        /// <summary>
        /// Subtypes other than LowPass and HighPass yield string.Empty.
        /// </summary>
        public static string GetCrossoverEqSubTypeString(CrossoverEqSubTypes subtype)
        {
            switch (subtype)
            {
                case CrossoverEqSubTypes.LowPass:
                    return Resources.IdLowPass;
                case CrossoverEqSubTypes.HighPass:
                    return Resources.IdHighPass;
                default:
                    return string.Empty;
            }
        }
        
        public static string GetCrossoverEqOrderString()
        {
            return Resources.IdEqOrder;
        }
        /// <summary>
        /// Passes the raw fields to CalculateCoeffs, so the result depends only on type, subtype
        /// and frequency; IsActive and Phase180 do not change it.
        /// </summary>
        public FilterStage[] GetCoeffs()
        {
            return CalculateCoeffs(_type, _subType, _frequency);
        }

        /// <summary>
        /// Frequency.ToString() uses the current culture, so the decimal separator in this text can
        /// vary with the machine's locale.
        /// </summary>
        public override string ToString()
        {
            return Type.ToString() + " " + SubType.ToString() + " " + Frequency.ToString() + "Hz  Invert: " + Phase180.ToString() + " Active: " + IsActive.ToString();
        }
                
        /// <summary>
        /// One filter section: A0–A2 are the denominator (feedback) terms and B0–B2 the numerator
        /// terms, left unnormalized so A0 is generally not 1; first-order stages keep A2 and B2 at
        /// zero.
        /// </summary>
        public struct FilterStage
        {
            public double A0;
            public double A1;
            public double A2;
            public double B0;
            public double B1;
            public double B2;
        }

        /// <summary>
        /// Allocates the stage array from the type, then fills it: Butterworth1 gets one
        /// first-order stage, Butterworth2 and Bessel2 one second-order stage, Butterworth3 and
        /// Bessel3 a first-order plus a second-order stage, and the fourth-order types two
        /// second-order stages. Every stage is designed at the same freq with its own alpha and q.
        /// An unknown subtype leaves every allocated stage all zero, and an unknown type gets a
        /// single pass-through stage.
        /// </summary>
        public static FilterStage[] CalculateCoeffs(CrossoverEqTypes type, CrossoverEqSubTypes subtype, double freq)
        {
            // Allocate the right amount of space
            FilterStage[] stages = AllocateCoeffSize(type);
            
            switch (type)
            {
                case CrossoverEqTypes.Bessel2:
                    switch (subtype)
                    {
                        case CrossoverEqSubTypes.LowPass:
                            CalcFuncLpf2nd(freq, 1, 0.5773502588272095, out stages[0]);
                            break;
                        case CrossoverEqSubTypes.HighPass:
                            CalcFuncHpf2nd(freq, 1, 0.5773502588272095, out stages[0]);
                            break;
                    }
                    break;
                case CrossoverEqTypes.Bessel3:
                    switch (subtype)
                    {
                        case CrossoverEqSubTypes.LowPass:
                            // The two stages use different alpha values, so their corners sit
                            // apart from freq; low-pass multiplies z by alpha and high-pass
                            // divides by it, mirroring the offset.
                            CalcFuncLpf1st(freq, 0.9375044703483582, out stages[0]);
                            CalcFuncLpf2nd(freq, 1.0236215591430664, 0.6907282471656799, out stages[1]);
                            break;
                        case CrossoverEqSubTypes.HighPass:
                            CalcFuncHpf1st(freq, 0.9375044703483582, out stages[0]);
                            CalcFuncHpf2nd(freq, 1.0236215591430664, 0.6907282471656799, out stages[1]);
                            break;
                    }
                    break;
                case CrossoverEqTypes.Bessel4:
                    switch (subtype)
                    {
                        case CrossoverEqSubTypes.LowPass:
                            CalcFuncLpf2nd(freq, 0.9328774213790894, 0.5222082138061523, out stages[0]);
                            CalcFuncLpf2nd(freq, 1.0461182594299316, 0.8051365613937378, out stages[1]);
                            break;
                        case CrossoverEqSubTypes.HighPass:
                            CalcFuncHpf2nd(freq, 0.9328774213790894, 0.5222082138061523, out stages[0]);
                            CalcFuncHpf2nd(freq, 1.0461182594299316, 0.8051365613937378, out stages[1]);
                            break;
                    }
                    break;
                case CrossoverEqTypes.Butterworth1:
                    switch (subtype)
                    {
                        case CrossoverEqSubTypes.LowPass:
                            CalcFuncLpf1st(freq, 1, out stages[0]);
                            break;
                        case CrossoverEqSubTypes.HighPass:
                            CalcFuncHpf1st(freq, 1, out stages[0]);
                            break;
                    }
                    break;
                case CrossoverEqTypes.Butterworth2:
                    switch (subtype)
                    {
                        case CrossoverEqSubTypes.LowPass:
                            CalcFuncLpf2nd(freq, 1, 0.70710700750350952, out stages[0]);
                            break;
                        case CrossoverEqSubTypes.HighPass:
                            CalcFuncHpf2nd(freq, 1, 0.70710700750350952, out stages[0]);
                            break;
                    }
                    break;
                case CrossoverEqTypes.Butterworth3:
                    switch (subtype)
                    {
                        case CrossoverEqSubTypes.LowPass:
                            CalcFuncLpf1st(freq, 1, out stages[0]);
                            // Butterworth3 splits into a first-order stage and a second-order
                            // stage with q 1.0, both at the nominal freq since alpha is 1.
                            CalcFuncLpf2nd(freq, 1, 1.0, out stages[1]);
                            break;
                        case CrossoverEqSubTypes.HighPass:
                            CalcFuncHpf1st(freq, 1, out stages[0]);
                            CalcFuncHpf2nd(freq, 1, 1.0, out stages[1]);
                            break;
                    }
                    break;
                case CrossoverEqTypes.Butterworth4:
                    switch (subtype)
                    {
                        case CrossoverEqSubTypes.LowPass:
                            CalcFuncLpf2nd(freq, 1, 0.54119598865509033, out stages[0]);
                            CalcFuncLpf2nd(freq, 1, 1.3065630197525024, out stages[1]);
                            break;
                        case CrossoverEqSubTypes.HighPass:
                            CalcFuncHpf2nd(freq, 1, 0.54119598865509033, out stages[0]);
                            CalcFuncHpf2nd(freq, 1, 1.3065630197525024, out stages[1]);
                            break;
                    }
                    break;
                case CrossoverEqTypes.LinkwitzRiley4:
                    switch (subtype)
                    {
                        case CrossoverEqSubTypes.LowPass:
                            // Both stages are identical to the Butterworth2 section, so the
                            // cascade's response is that section's response squared.
                            CalcFuncLpf2nd(freq, 1, 0.70710700750350952, out stages[0]);
                            CalcFuncLpf2nd(freq, 1, 0.70710700750350952, out stages[1]);
                            break;
                        case CrossoverEqSubTypes.HighPass:
                            CalcFuncHpf2nd(freq, 1, 0.70710700750350952, out stages[0]);
                            CalcFuncHpf2nd(freq, 1, 0.70710700750350952, out stages[1]);
                            break;
                    }
                    break;
                default:
                    //unity
                    stages[0].A0 = 1;
                    // An unlisted type falls to AllocateCoeffSize's default branch, so the array
                    // has length one and stages[0] exists; A0 = B0 = 1 with every other term zero
                    // divides out to a gain of 1.
                    stages[0].B0 = 1;
                    break;
            }

            return stages;
        }

        /// <summary>
        /// The counts here must match what CalculateCoeffs writes for each type: two for the third-
        /// and fourth-order types, one for Butterworth1, Butterworth2, Bessel2 and anything
        /// unlisted. Writing stages[1] into a one-element array would throw
        /// IndexOutOfRangeException.
        /// </summary>
        private static FilterStage[] AllocateCoeffSize(CrossoverEqTypes type)
        {
            switch (type)
            {
                case CrossoverEqTypes.Butterworth3:
                case CrossoverEqTypes.Butterworth4:
                case CrossoverEqTypes.Bessel3:
                case CrossoverEqTypes.Bessel4:
                case CrossoverEqTypes.LinkwitzRiley4:
                    return CreateFilterStages(2);
                case CrossoverEqTypes.Butterworth1:
                default:
                    return CreateFilterStages(1);
            }
        }
        
        /// <summary>
        /// Each slot starts as an all-zero FilterStage, which CalculateCoeffs relies on for stages
        /// or fields it leaves unwritten.
        /// </summary>
        private static FilterStage[] CreateFilterStages(int numStages)
        {
            FilterStage[] stages = new FilterStage[numStages];
            for (int n = 0; n < numStages; n++)
            {
                FilterStage stage = new FilterStage();
                stages[n] = stage;
            }

            return stages;
        }

        /// <summary>
        /// z is the tangent of freq times a fixed constant, scaled by alpha. Evaluating at DC (sum
        /// of B over sum of A) gives 2z / 2z = 1 for any z, so the stage has unit gain at zero
        /// frequency.
        /// </summary>
        private static void CalcFuncLpf1st(double freq, double alpha, out FilterStage stage)
        {
            double z = Math.Tan(freq * 8.181230868723419e-06) * alpha;
            stage.A0 = 1.0 + z;
            stage.A1 = z - 1.0;
            stage.A2 = 0.0;
            stage.B0 = z;
            stage.B1 = z;
            stage.B2 = 0.0;
        }
        
        /// <summary>
        /// Same z as the first-order case, with q dividing z in A0 and A2. At DC both coefficient
        /// sums equal 4·z², so the gain there is 1 whatever q is.
        /// </summary>
        private static void CalcFuncLpf2nd(double freq, double alpha, double q, out FilterStage stage)
        {
            double z = Math.Tan(freq * 8.181230868723419e-06) * alpha;
            double zSqr = z * z;
            double zAndQ = z / q;
            
            stage.A0 = 1.0 + zAndQ + zSqr;
            stage.A1 = 2.0 * zSqr - 2.0; 
            stage.A2 = 1.0 - zAndQ + zSqr;
            stage.B0 = zSqr;
            stage.B1 = 2.0 * zSqr;
            stage.B2 = zSqr;
        }

        /// <summary>
        /// Here alpha divides z instead of multiplying it. The numerator 1, -1 sums to 0, giving a
        /// zero at DC, and at Nyquist (alternating sum) both sides equal 2, giving unit gain.
        /// </summary>
        private static void CalcFuncHpf1st(double freq, double alpha, out FilterStage stage)
        {
            double z = Math.Tan(freq * 8.181230868723419e-06) / alpha;

            stage.A0 = 1 + z;
            stage.A1 = z - 1.0;
            stage.A2 = 0.0;
            stage.B0 = 1;
            stage.B1 = -1;
            stage.B2 = 0.0;
        }

        /// <summary>
        /// Same denominator as CalcFuncLpf2nd; the numerator 1, -2, 1 sums to 0 at DC, and at
        /// Nyquist both alternating sums equal 4, so the gain there is 1.
        /// </summary>
        private static void CalcFuncHpf2nd(double freq, double alpha, double q, out FilterStage stage)
        {
            double z = Math.Tan(freq * 8.181230868723419e-06) / alpha;
            double zSqr = z * z;
            double zAndQ = z / q;

            stage.A0 = 1.0 + zAndQ + zSqr;
            stage.A1 = 2.0 * zSqr - 2.0;
            stage.A2 = 1.0 - zAndQ + zSqr;
            stage.B0 = 1;
            stage.B1 = -2.0;
            stage.B2 = 1.0;
        }
        
        /// <summary>
        /// Fills exactly two sections for a fixed-point target: per stage, A1 holds the pole term,
        /// B1 the cosine of the section frequency and B0Shift a kind code (-1 bypass, 0 first
        /// order, 1 second order). Stages consume the filter order as they go, two for a
        /// second-order section and one for a first-order one, and nothing left means bypass. So
        /// order 4 gives two second-order stages, order 3 a second-order then a first-order stage,
        /// and orders 1 and 2 one section then a bypass. k_out holds the overall gain.
        /// </summary>
        public void GetDspConductorCoeffs(out int[] A1Frac, out int[] B1Frac, out int[] B0Shift, out int k_out)
        {
            int stageCount = 2;

            // Declare variables.
            double[] A1 = new double[stageCount];
            double[] B1 = new double[stageCount];
            A1Frac          = new int[stageCount];
            B1Frac          = new int[stageCount];
            B0Shift         = new int[stageCount];

            double k;

            double omegaMin = 3.272492347489368e-07;
            double omegaMax = 2.8797932657906435;

            // Angular frequency with a fixed 48000 divisor: 1000 Hz gives 2π/48 ≈ 0.1309 rad, and
            // the 20–20000 Hz range maps to about 0.0026–2.618 rad, inside the omegaMin–omegaMax
            // bounds.
            double fcRad = 2.0 * Math.PI * (Frequency / 48000.0);

            // Limit angular frequency of the eq.
            if (fcRad < omegaMin)
            {
                fcRad = omegaMin;;
            }
            else if (fcRad > omegaMax)
            {
                fcRad = omegaMax;
            }

            // Declare local variables.
            int order;                         // Filter order of basic subfilters
            int stage;                         // Subfilter iterator

            double gain_dB;
            double inv;
            double residual;
            double q = 0.0f;                // Q-factor of 2nd order section

            // Get order number of eq.
            order = GetEqOrder();

            // Calculate local order iterator. For bypass local order is 0.
            int orderLocal = order;
            // An inactive filter makes both stages bypass, yet B1 still carries the cosine of the
            // frequency and k_out still reflects Phase180.
            if (!IsActive)
            {
                orderLocal = 0;
            }
            
            // With the gain fixed at 0 dB, k is 10^0 = 1 before the sign flip, so k_out is plus or
            // minus Dsp.Frac2_30Factor rounded to an int.
            gain_dB = 0.0f;
            
            // Calculate eq gain.
            k = Math.Pow(10.0, gain_dB / 20.0);

            // Phase invert if required.
            if (Phase180)
            {
                k = k * -1.0;
            }

            // Calculate eq coefficients.
            for (stage = 0; stage < stageCount; stage++)
            {
                // fcRadTmp restarts from the clamped fcRad on every pass, so the per-stage Bessel
                // scaling does not compound across stages.
                double fcRadTmp = fcRad;
                switch (Type)
                {
                    // Modify frequency if needed for Bessel sections.
                    case CrossoverEqTypes.Bessel2:
                    case CrossoverEqTypes.Bessel3:
                    case CrossoverEqTypes.Bessel4:
                        // All three Bessel norm factors are below 1, so low-pass sections move
                        // down and high-pass sections move up. This result is not clamped here;
                        // only the first- and second-order branches below clamp again, so a bypass
                        // stage uses it unclamped.
                        if (SubType == CrossoverEqSubTypes.LowPass)
                        {
                            fcRadTmp *= GetBesselNormMinus3Factor();
                        }
                        else
                        {
                            fcRadTmp /= GetBesselNormMinus3Factor();
                        }
                        break;
                }
                
                if (orderLocal == 0)
                {
                    // Calculate bypass coefficients;
                    A1[stage] = 0.0;
                    B1[stage] = Math.Cos(fcRadTmp);
                    B0Shift[stage] = -1;
                }
                else if (orderLocal == 1)
                {
                    // Calculate first order coefficients.
                    switch (Type)
                    {
                        // Modify frequency if needed for Bessel sections.
                        case CrossoverEqTypes.Bessel2:
                        case CrossoverEqTypes.Bessel3:
                        case CrossoverEqTypes.Bessel4:
                        // Among Bessel types only an active Bessel3 reaches this branch, at stage
                        // 1 after its second-order stage, so the factor applied is the stage-1
                        // value 2.32218535460.
                        if (SubType == CrossoverEqSubTypes.LowPass)
                            {
                                fcRadTmp *= GetBesselFreqFirstOrderFactor(stage);
                            }
                            else
                            {
                                fcRadTmp /= GetBesselFreqFirstOrderFactor(stage);
                            }
                            // Scaling can leave the range: a Bessel3 low-pass at 20000 Hz gives
                            // 2.618 × 0.5696 × 2.3222 ≈ 3.463 rad, which is pinned to omegaMax.
                            if (fcRadTmp < omegaMin)
                            { 
                                fcRadTmp = omegaMin; 
                            }
                            else if (fcRadTmp > omegaMax) 
                            { 
                                fcRadTmp = omegaMax; 
                            }
                            break;
                    }

                    // First-order pole term. Example at 1000 Hz (0.1309 rad): cos ≈ 0.99144 and
                    // sin ≈ 0.13053 give 0.12197 / -0.13909 ≈ -0.877.
                    A1[stage] = (Math.Cos(fcRadTmp) + Math.Sin(fcRadTmp) - 1.0) / (Math.Cos(fcRadTmp) - Math.Sin(fcRadTmp) - 1.0);
                    B1[stage] = Math.Cos(fcRadTmp);
                    B0Shift[stage] = 0;

                    // This order section is out.
                    orderLocal--;
                }
                else
                {
                    // Reset Q-factor
                    q = 0.0;

                    // Calculate higher order coefficients.
                    switch (Type)
                    {
                        // Modify frequency if needed for Bessel sections.
                        case CrossoverEqTypes.Bessel2:
                        case CrossoverEqTypes.Bessel3:
                        case CrossoverEqTypes.Bessel4:
                            // Calculate Q-factor
                            q = GetBesselDampingFactor(order, stage);

                            // Second-order Bessel sections take both q and a frequency multiplier
                            // from tables indexed by order and stage; for example Bessel4 stage 1
                            // uses q 1.24140593010 and multiplier 3.3893657927 on top of the
                            // 0.473055319 norm factor, about 1.603 overall for a low-pass.
                            if (SubType == CrossoverEqSubTypes.LowPass)
                            {
                                fcRadTmp *= GetBesselFreqFactor(order, stage);
                            }
                            else
                            {
                                fcRadTmp /= GetBesselFreqFactor(order, stage);
                            }
                            
                            if (fcRadTmp < omegaMin)
                            { 
                                fcRadTmp = omegaMin; 
                            }
                            else if (fcRadTmp > omegaMax)
                            { 
                                fcRadTmp = omegaMax;
                            }
                            break;

                        // Calculate Q-factor.
                        case CrossoverEqTypes.Butterworth1:
                        case CrossoverEqTypes.Butterworth2:
                        case CrossoverEqTypes.Butterworth3:
                        case CrossoverEqTypes.Butterworth4:
                            // Butterworth damping from each section's pole angle. Order 2, stage
                            // 0: sin(π/4) gives q ≈ 1.414; order 3, stage 0: sin(π/6) gives q = 1;
                            // order 4 gives sin(3π/8), q ≈ 1.848, at stage 0 and sin(π/8), q ≈
                            // 0.765, at stage 1. Butterworth1 never gets here because its single
                            // order goes to the first-order branch.
                            q = 2.0 * Math.Sin((Math.PI * (1 + (2 * (((order / 2) - 1) - stage)))) / (2 * order));
                            break;

                        case CrossoverEqTypes.LinkwitzRiley4:
                            // Order 4 halves to case 2 in the lookup, so both stages use
                            // 1.4142135624.
                            q = GetLinkwitzRileyDampingFactor(order, stage);
                            break;
                    }

                    // q·sin(fcRadTmp) is added to and subtracted from 2 in turn. Example,
                    // Butterworth2 at 1000 Hz: 1.4142 × 0.1305 ≈ 0.1846, so A1 ≈ 1.8154 / 2.1846 ≈
                    // 0.831.
                    inv = 2.0 + (q * Math.Sin(fcRadTmp));
                    residual = (2.0 - (q * Math.Sin(fcRadTmp))) / inv;

                    A1[stage] = residual;

                    // Above π/2 rad, which is 12000 Hz at the 48000 divisor before any Bessel
                    // scaling, A1 changes sign.
                    if (fcRadTmp > Math.PI / 2.0)
                    {
                        A1[stage] = -1.0 * A1[stage];
                    }

                    B1[stage] = Math.Cos(fcRadTmp);
                    B0Shift[stage] = 1;
                    
                    // Higher orders comes in twos
                    orderLocal = orderLocal - 2;
                }
            }

            // Convert.ToInt32 rounds to the nearest integer (ties to even) and throws
            // OverflowException if the scaled value falls outside the int range.
            k_out = Convert.ToInt32(k * Dsp.Frac2_30Factor);

            for (stage = 0; stage < stageCount; stage++)
            {
                // Same conversion for each stage; B0Shift needs none because it already holds an
                // int code.
                A1Frac[stage] = Convert.ToInt32(A1[stage] * Dsp.Frac1_31Factor);
                B1Frac[stage] = Convert.ToInt32(B1[stage] * Dsp.Frac1_31Factor);
            }
        }

        /// <summary>
        /// Unlisted types map to order 0, which makes both sections bypass in
        /// GetDspConductorCoeffs.
        /// </summary>
        private int GetEqOrder()
        {
            switch (Type)
            {
                // 1 (One)
                case CrossoverEqTypes.Butterworth1:
                    return 1;

                // 2 (Two)
                case CrossoverEqTypes.Butterworth2:
                case CrossoverEqTypes.Bessel2:
                    return 2;

                // 3 (Three)
                case CrossoverEqTypes.Butterworth3:
                case CrossoverEqTypes.Bessel3:
                    return 3;
                
                // 4 (Four)
                case CrossoverEqTypes.Butterworth4:
                case CrossoverEqTypes.Bessel4:
                case CrossoverEqTypes.LinkwitzRiley4:
                    return 4;

                default:
                    return 0;
            }
        }

        /// <summary>
        /// Non-Bessel types return 0.0, but the only calls sit inside the Bessel cases, so that
        /// zero never scales or divides fcRadTmp.
        /// </summary>
        private double GetBesselNormMinus3Factor()
        {
            switch (Type)
            {
                # region Bessel
                case CrossoverEqTypes.Bessel2:
                    return 0.7344008871;

                case CrossoverEqTypes.Bessel3:
                    return 0.5695823537;

                case CrossoverEqTypes.Bessel4:
                    return 0.473055319;
                #endregion

                default:
                    return 0.0;
            }
        }

        /// <summary>
        /// Indexed by stage alone; GetDspConductorCoeffs passes only 0 or 1, and any value outside
        /// 0–3 gives 1.0.
        /// </summary>
        private static double GetBesselFreqFirstOrderFactor(int biquadNumber)
        {
            switch (biquadNumber)
            {
                case 0:
                    return 1.0;
                case 1:
                    return 2.32218535460;
                case 2:
                    return 3.64673859530;
                case 3:
                    return 4.97178685860;
                default:
                    return 1.0;
            }
        }

        /// <summary>
        /// Only order 4 has a non-zero second-stage entry; for order 3, stage 1 returns 0.0,
        /// matching the caller's use of the first-order branch for that stage.
        /// </summary>
        private static double GetBesselDampingFactor(int order, int biquadNumber)
        {
            switch (order)
            {
                case 0: return 0.0;
                case 1:
                    if (biquadNumber == 0) return 1.0;
                    else return 0.0;
                case 2:
                    if (biquadNumber == 0) return 1.7320508076;
                    else return 0.0;
                case 3:
                    if (biquadNumber == 0) return 1.4470803599;
                    else return 0.0;
                case 4:
                    if(biquadNumber == 0) return 1.9159489237;
                    else return 1.24140593010;
                default: 
                    return 0.0;
            }
        }

        /// <summary>
        /// Same order and stage indexing as GetBesselDampingFactor; every non-zero multiplier is at
        /// least 1, so in the low-pass case it raises a section above the norm-scaled frequency.
        /// </summary>
        private static double GetBesselFreqFactor(int order, int biquadNumber)
        {
            switch (order)
            {
                case 0: return 0.0;
                case 1:
                    if (biquadNumber == 0) return 1.0;
                    else return 0.0;
                case 2:
                    if (biquadNumber == 0) return 1.7320508076;
                    else return 0.0;
                case 3:
                    if (biquadNumber == 0) return 2.54154140110;
                    else return 0.0;
                case 4:
                    if (biquadNumber == 0) return 3.0232649388;
                    else return 3.3893657927;
                default: 
                    return 0.0;
            }
        }

        /// <summary>
        /// Switches on order / 2, so orders 2 and 3 share case 1 and orders 4 and 5 share case 2;
        /// in case 1 only stage 0 gets a non-zero value.
        /// </summary>
        private static double GetLinkwitzRileyDampingFactor(int order, int biquadNumber)
        {
            switch (order / 2)
            {
                case 0: return 0.0;
                case 1:
                    if (biquadNumber == 0) return 2.0;
                    else return 0.0;
                case 2: return 1.4142135624;
                default:
                    return 0.0;
            }
        }

        /// <summary>
        /// Writes a 20-float block of up to four biquads: LinkwitzRiley4 and the Butterworth types
        /// go to their builders, Bessel types throw NotImplementedException, and any other value
        /// leaves numBiquads 0 and filterCoeffs null.
        /// </summary>
        public void GetFloatingPointDSPCoeffs(out byte numBiquads, out float[] filterCoeffs)
        {
            numBiquads = 0;
            filterCoeffs = null;

            switch(Type)
            {
                case CrossoverEqTypes.LinkwitzRiley4:
                    ComputeLinkwitzRileyFilterCoeffs(4, out numBiquads, out filterCoeffs);
                    break;

                case CrossoverEqTypes.Butterworth1:
                    ComputeButterworthFilterCoeffs(1, out numBiquads, out filterCoeffs);
                    break;

                case CrossoverEqTypes.Butterworth2:
                    ComputeButterworthFilterCoeffs(2, out numBiquads, out filterCoeffs);
                    break;

                case CrossoverEqTypes.Butterworth3:
                    ComputeButterworthFilterCoeffs(3, out numBiquads, out filterCoeffs);
                    break;

                case CrossoverEqTypes.Butterworth4:
                    ComputeButterworthFilterCoeffs(4, out numBiquads, out filterCoeffs);
                    break;

                case CrossoverEqTypes.Bessel2:
                case CrossoverEqTypes.Bessel3:
                case CrossoverEqTypes.Bessel4:
                    throw new NotImplementedException("Bessel is not supported in firmware!!!");
			}
        }
 
        /// <summary>
        /// Four sections of five values each; the builders place section n at indices 5n to 5n+4.
        /// </summary>
        public const int LengthOfFloatingPointFilterCoeffs = 20;

        /// <summary>
        /// Each section is stored as two feedback values followed by three feedforward values, and
        /// unused sections are filled as pass-through 0, 0, 1, 0, 0. An inactive filter returns
        /// before any of that, leaving numberOfBiquads 0 and all 20 values 0.
        /// </summary>
        private void ComputeButterworthFilterCoeffs(int order, out byte numberOfBiquads, out float[] filterCoeffs)
        {
            filterCoeffs = new float[LengthOfFloatingPointFilterCoeffs];
            numberOfBiquads = 0;
            bool isOddOrder;

            int oddOrderAdd = 0;

            if (!IsActive)
            {
                order = 0;
                return;
            }

            // The sign selects the response: -1 for high-pass, 1 for low-pass; another subtype
            // leaves 0, and Math.Pow(x, 0) then makes centerF 1.
            int hpLp = 0;
            if(SubType == CrossoverEqSubTypes.HighPass)
            {
                hpLp = -1;
            }
            else if(SubType == CrossoverEqSubTypes.LowPass)
            {
                hpLp = 1;
            }
            // tan(π·Frequency/48000) for low-pass and its reciprocal for high-pass; 12000 Hz gives
            // tan(π/4) = 1 for both.
            float centerF = (float)Math.Pow(
                (float)Math.Tan(
                        (float)((float)(2 * 3.1415927f * Frequency / 48000) / 2f)
                        ), 
                    hpLp);

            // Check if is odd order
            int numberOfSOs; // Number of second order filters.

            // Odd orders get one first-order section ahead of the second-order ones: order 3 gives
            // one second-order section plus oddOrderAdd 1, and order 4 gives two second-order
            // sections.
            if (order % 2 > 0)
            {
                // This is odd order filter.
                isOddOrder = true;
                numberOfSOs = (order - 1) / 2;
                oddOrderAdd = 1;
            }
            else
            {
                // This is even order filter.
                isOddOrder = false;
                numberOfSOs = order / 2;
                oddOrderAdd = 0;
            }

            // Constants
            float epsilon = (float)Math.Pow(Math.Pow(10, 0/(float)10) - 1, 1/(2*order));
            float vOrder = centerF / epsilon;

            float vOrderSqr = vOrder * vOrder;

            // Check if is odd order
            float alpha;
            
            float b0;
            float d1_1;
            float d1_2;

            float b;
            
            float d2_1;
            float d2_2;

            if (isOddOrder)
            {
                // If is odd order filter, let us calculate the 1st order section first.
                alpha = vOrder / (1 + vOrder);

                // First-order section in slot 0. Example at vOrder 1: alpha is 0.5, so d1_1 is 0,
                // b0 is 0.5, and the second feedforward value is ±0.5 depending on the subtype.
                d1_1 = (float)(-hpLp*(2.0f*alpha -1.0f));
                d1_2 = 0.0f;
                
                b0 = (float)alpha;

                b = (float)(hpLp*alpha);
                
                // Save it.
                filterCoeffs[0] = d1_1;
                filterCoeffs[1] = d1_2;
                filterCoeffs[2] = b0;
                filterCoeffs[3] = b;    
                filterCoeffs[4] = 0;
            }
            
            // i counts down while the slot index numberOfSOs - i + oddOrderAdd counts up from
            // oddOrderAdd. phi always lies between π/2 and π (order 2: 3π/4; order 4: 7π/8 then
            // 5π/8), so cos(phi) is negative and the shared denominator 1 - 2·v·cos(phi) + v²
            // stays positive for positive v.
            for(int i = numberOfSOs; i > 0; i--)
            {
                float phi = (float)(Math.PI*(float)((float)(order-1) + 2*i)/(2*(float)order));

                // Example, order 2 low-pass at 12000 Hz (v = 1, cos(phi) ≈ -0.7071): the
                // denominator is ≈ 3.4142, so d2_2 = b0 ≈ 0.2929, d2_1 = 0, the second feedback
                // value ≈ -0.1716 and b ≈ 0.5858.
                d2_2 = vOrderSqr/(1.0f - 2*vOrder * (float)Math.Cos(phi) + vOrderSqr);
                d2_1 = -hpLp * (2.0f * vOrderSqr - 2.0f) / (1 - (2.0f*vOrder*(float)Math.Cos(phi)) + vOrderSqr);
                b0 = d2_2;
                b = 2.0f*hpLp*b0;

                filterCoeffs[(numberOfSOs - i + oddOrderAdd) * 5] = d2_1;
                filterCoeffs[(numberOfSOs - i + oddOrderAdd) * 5 + 1] = -(1+ (2.0f*vOrder*(float)Math.Cos(phi)) + vOrderSqr)/(1 - (2.0f*vOrder*(float)Math.Cos(phi)) + vOrderSqr);
                filterCoeffs[(numberOfSOs - i + oddOrderAdd) * 5 + 2] = b0;
                filterCoeffs[(numberOfSOs - i + oddOrderAdd) * 5 + 3] = b;
                filterCoeffs[(numberOfSOs - i + oddOrderAdd) * 5 + 4] = b0;
            }

            // Orders 1 and 2 give one section, and orders 3 and 4 give two.
            numberOfBiquads = (byte)(numberOfSOs + oddOrderAdd);

            if (numberOfBiquads < 4)
            {
                // Pads the remaining slots up to four with pass-through sections, so all 20 values
                // describe a complete cascade.
                for (int i = 0; i < 4 - numberOfBiquads; i++)
                {
                    filterCoeffs[(numberOfBiquads + i) * 5] = 0;
                    filterCoeffs[(numberOfBiquads + i) * 5 + 1] = 0;
                    filterCoeffs[(numberOfBiquads + i) * 5 + 2] = 1;
                    filterCoeffs[(numberOfBiquads + i) * 5 + 3] = 0;
                    filterCoeffs[(numberOfBiquads + i) * 5 + 4] = 0;
                }
            }
            
            //Volume normalization
            float volume = 1;
            // Indices numberOfBiquads·5 - 3 through - 1 are the three feedforward values of the
            // last real section; with volume 1 they stay unchanged.
            filterCoeffs[(numberOfBiquads * 5) - 3] = filterCoeffs[(numberOfBiquads * 5) - 3] * volume;
            filterCoeffs[(numberOfBiquads * 5) - 2] = filterCoeffs[(numberOfBiquads * 5) - 2] * volume;
            filterCoeffs[(numberOfBiquads * 5) - 1] = filterCoeffs[(numberOfBiquads * 5) - 1] * volume;

		}

        /// <summary>
        /// Applies the same section formulas at half the order (LWOrder), then repeats those
        /// sections once more behind themselves, so the result is that half-order filter applied
        /// twice.
        /// </summary>
        private void ComputeLinkwitzRileyFilterCoeffs(int order, out byte numberOfBiquads, out float[] filterCoeffs)
        {
            filterCoeffs = new float[LengthOfFloatingPointFilterCoeffs];
            numberOfBiquads = 0;
            bool isOddOrder;

            int oddOrderAdd = 0;

            if (!IsActive)
            {
                order = 0;
                return;
            }

            int hpLp = 0;
            if(SubType == CrossoverEqSubTypes.HighPass)
            {
                hpLp = -1;
            }
            else if(SubType == CrossoverEqSubTypes.LowPass)
            {
                hpLp = 1;
            }
            float centerF = (float)Math.Pow(
                (float)Math.Tan(
                        (float)((float)(2 * 3.1415927f * Frequency / 48000) / 2.0f)
                        ), 
                    hpLp);

            // The only caller passes 4, so LWOrder is 2: one second-order section with phi 3π/4,
            // the same as Butterworth order 2.
            int LWOrder = order / 2;

            // Check if is odd order
            int numberOfSOs;

            if (LWOrder % 2 > 0)
            {
                // This is odd order filter.
                isOddOrder = true;
                numberOfSOs = (LWOrder - 1) / 2;
                oddOrderAdd = 1;
            }
            else
            {
                // This is even order filter.
                isOddOrder = false;
                numberOfSOs = LWOrder / 2;
                oddOrderAdd = 0;
            }

            // Constants
            float epsilon = (float)Math.Pow(Math.Pow(10, 0/(float)10) - 1, 1/(2*LWOrder));
            float vOrder = centerF / epsilon;

            float vOrderSqr = vOrder * vOrder;

            // Check if is odd order
            float alpha;
            
            float b0;
            float d1_1;
            float d1_2;

            float b;
            
            float d2_1;
            float d2_2;

            // Reached only for an odd LWOrder; with the order 4 passed by
            // GetFloatingPointDSPCoeffs, this branch is skipped.
            if (isOddOrder)
            {
                // If is odd order filter, let us calculate the 1st order section first.
                alpha = vOrder / (1 + vOrder);

                d1_1 = (float)(-hpLp*(2.0f*alpha -1.0f));
                d1_2 = 0.0f;
                
                b0 = (float)alpha;

                b = (float)(hpLp*alpha);
                
                // Save it.
                filterCoeffs[0] = d1_1;
                filterCoeffs[1] = d1_2;
                filterCoeffs[2] = b0;
                filterCoeffs[3] = b;    
                filterCoeffs[4] = 0;
            }
            
            for(int i = numberOfSOs; i > 0; i--)
            {
                float phi = (float)(Math.PI*(float)((float)(LWOrder-1) + 2*i)/(2*(float)LWOrder));

                d2_2 = vOrderSqr/(1.0f - 2*vOrder * (float)Math.Cos(phi) + vOrderSqr);
                d2_1 = -hpLp * (2.0f * vOrderSqr - 2.0f) / (1 - (2.0f*vOrder*(float)Math.Cos(phi)) + vOrderSqr);
                b0 = d2_2;
                
                b = 2.0f*hpLp*b0;

                filterCoeffs[(numberOfSOs - i + oddOrderAdd) * 5] = d2_1;
                filterCoeffs[(numberOfSOs - i + oddOrderAdd) * 5 + 1] = -(1+ (2.0f*vOrder*(float)Math.Cos(phi)) + vOrderSqr)/(1 - (2.0f*vOrder*(float)Math.Cos(phi)) + vOrderSqr);
                filterCoeffs[(numberOfSOs - i + oddOrderAdd) * 5 + 2] = b0;
                filterCoeffs[(numberOfSOs - i + oddOrderAdd) * 5 + 3] = b;
                filterCoeffs[(numberOfSOs - i + oddOrderAdd) * 5 + 4] = b0;
            }

            //
            // Do LR specific stuff...
            // 
            for (int i = 0; i < ((LWOrder/2) + oddOrderAdd) * 5; i++)
            {
                // Copies the first LWOrder/2 + oddOrderAdd sections, five values each, into the
                // slots right after them; for LWOrder 2 that moves indices 0–4 into 5–9, and
                // source and destination do not overlap.
                filterCoeffs[((LWOrder/2) + oddOrderAdd) * 5 + i] = filterCoeffs[i];
            }

            // Twice the half-order section count: 2 for order 4, which leaves two pass-through
            // slots to pad.
            numberOfBiquads = (byte)((numberOfSOs + oddOrderAdd) * 2);

            if (numberOfBiquads < 4)
            {
                for (int i = 0; i < 4 - numberOfBiquads; i++)
                {
                    filterCoeffs[(numberOfBiquads + i) * 5] = 0;
                    filterCoeffs[(numberOfBiquads + i) * 5 + 1] = 0;
                    filterCoeffs[(numberOfBiquads + i) * 5 + 2] = 1;
                    filterCoeffs[(numberOfBiquads + i) * 5 + 3] = 0;
                    filterCoeffs[(numberOfBiquads + i) * 5 + 4] = 0;
                }
            }
            
            //Volume normalization
            float volume = 1;
            // Touches the feedforward values of the last real section, which for order 4 is the
            // copy in slot 1; volume 1 leaves them as they are.
            filterCoeffs[(numberOfBiquads * 5) - 3] = filterCoeffs[(numberOfBiquads * 5) - 3] * volume;
            filterCoeffs[(numberOfBiquads * 5) - 2] = filterCoeffs[(numberOfBiquads * 5) - 2] * volume;
            filterCoeffs[(numberOfBiquads * 5) - 1] = filterCoeffs[(numberOfBiquads * 5) - 1] * volume;
		}
    }
}
