/*
 * Models one configurable biquad equalizer band and turns its settings into filter coefficients
 * for several downstream number formats. The property setters clamp Frequency, Gain and Q to
 * type-dependent ranges, and Gain and Q are judged against the Type held at the moment they are
 * set, so Type has to be set before them. CalculateCoeffs is the single place that derives the six
 * normalized coefficients from type, order, frequency, gain and Q. GetCoeffs,
 * GetDspConductorCoeffs, GetDspIIRConductorCoeffs and GetFloatingPointDSPCoeffs each call it and
 * then repack the result into their own layout. All four take the band's state from the private
 * fields rather than the properties.
 */
using System;

namespace Teltetia.Devices.DspStructures
{
    /// <summary>
    /// Every field is a double, enum or bool, so a serialized band carries its full state and
    /// MemberwiseClone gives an independent copy.
    /// </summary>
    [Serializable]
    public class BiquadEq
    {
        #region Fields

        /// <summary>
        /// Backing variable for Gain
        /// </summary>
        private double _gain;

        /// <summary>
        /// Backing variable for Frequency
        /// </summary>
        private double _frequency;

        /// <summary>
        /// Backing variable for Q
        /// </summary>
        private double _q;

        /// <summary>
        /// Backing variable for Type
        /// </summary>
        private BiquadEqTypes _type;

        /// <summary>
        /// Backing variable for Order
        /// </summary>
        private BiquadEqOrders _order;

        /// <summary>
        /// Backing variable for IsActive
        /// </summary>
        private bool _isActive;

        #endregion

        #region Public Properties

        /// <summary>
        /// Multiplies the 48000 Hz base rate in CalculateCoeffs when useAntiWarp is true, which
        /// gives an effective rate of 384000 Hz.
        /// </summary>
        public const Int32 AntiWarpFactor = 8;

        /// <summary>
        /// Changing Type does not re-clamp the Gain or Q that are already stored, so values set
        /// under the previous type stay as they were.
        /// </summary>
        public BiquadEqTypes Type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }

        /// <summary>
        /// Only the LowPass and HighPass branches of CalculateCoeffs read Order; for every other
        /// type it has no effect on the coefficients.
        /// </summary>
        public BiquadEqOrders Order
        {
            get
            {
                return _order;
            }
            set
            {
                _order = value;
            }
        }

        public double Frequency
        {
            get
            {
                return _frequency;
            }
            // Clamps to the range 20 to 20000 Hz, so setting 10 stores 20.0 and setting 25000
            // stores 20000.0, whatever the Type is.
            set
            {
                if (_frequency == value)
                {
                    return;
                }
                else if (value < 20.0)
                {
                    _frequency = 20.0;
                    return;
                }
                else if (value > 20000.0)
                {
                    _frequency = 20000.0;
                    return;
                }
                else
                {
                    _frequency = value;
                    return;
                }
            }
        }

        public double Gain
        {
            get
            {
                return _gain;
            }
            // The allowed range depends on the current Type, and the early return on an equal
            // value happens before any clamping.
            set
            {
                if (_gain == value)
                {
                    return;
                }
                switch (Type)
                {
                    case BiquadEqTypes.Parametric:
                    case BiquadEqTypes.HighShelf:
                    case BiquadEqTypes.LowShelf:
                        {
                            // Parametric and shelf bands accept plus or minus 12 dB, so setting 15
                            // stores 12.0 and setting -20 stores -12.0.
                            if (value > 12.0)
                            {
                                _gain = 12.0;
                                return;
                            }
                            else if (value < -12.0)
                            {
                                _gain = -12.0;
                                return;
                            }
                            else
                            {
                                _gain = value;
                                return;
                            }
                        }
                    // For LowPass and HighPass the requested value is ignored and -3 is stored;
                    // CalculateCoeffs does not use gain for these types.
                    case BiquadEqTypes.LowPass:
                    case BiquadEqTypes.HighPass:
                        {
                            _gain = -3.0;
                            break;
                        }
                    // AllPass and every type not listed above, Notch and BandPass included, store
                    // 0 no matter what value is passed.
                    case BiquadEqTypes.AllPass:
                    default:
                    {
                        _gain = 0.0;
                        break;
                    }
                }
            }
        }

        public double Q
        {
            get
            {
                return _q;
            }
            // Only Parametric, Notch, BandPass and AllPass store a value; for any other type the
            // assignment does nothing and the previous _q stays.
            set
            {
                if (_q == value)
                {
                    return;
                }
                switch (Type)
                {
                    case BiquadEqTypes.Parametric:
                    case BiquadEqTypes.Notch:
                    case BiquadEqTypes.BandPass:
                    case BiquadEqTypes.AllPass:
                    {
                            // Clamps to the range 0.1 to 14.424, so setting 20 stores 14.424 and
                            // setting 0.05 stores 0.1.
                            if (value > 14.424)
                            {
                                _q = 14.424;
                                return;
                            }
                            else if (value < 0.1)
                            {
                                _q = 0.1;
                                return;
                            }
                            else
                            {
                                _q = value;
                                return;
                            }
                    }
                }
            }
        }

        public bool IsActive
        {
            get
            {
                return _isActive;
            }
            // When the band is inactive, the coefficient getters return a flat filter if their
            // setFlatIfNotActive argument is true.
            set
            {
                if (value != _isActive)
                {
                    _isActive = value;
                }
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Frequency, Gain and Q are assigned before Type, so the clamping in the Gain and Q
        /// setters runs against whatever value the _type field holds at that point, the enum's
        /// default.
        /// </summary>
        public BiquadEq()
        {
            Frequency = 1000.0;
            Gain = 0.0;
            Q = 1.414;
            Type = BiquadEqTypes.Parametric;
            Order = BiquadEqOrders.Second;
            IsActive = false;
        }

        #endregion

        #region Copy

        /// <summary>
        /// MemberwiseClone makes a shallow copy, and that is a complete copy here because every
        /// field is a value type. A null argument throws NullReferenceException.
        /// </summary>
        public static BiquadEq Clone(BiquadEq eqToCopy)
        {
            return eqToCopy.MemberwiseClone() as BiquadEq;
        }

        /// <summary>
        /// Type is copied before Gain and Q so that their setters clamp against the copied type and
        /// not the old one. The values go through the setters, so a Q that the target's type
        /// rejects is not taken over.
        /// </summary>
        public void Copy(BiquadEq eqToCopy)
        {
            Frequency = eqToCopy.Frequency;
            Type = eqToCopy.Type;
            Gain = eqToCopy.Gain;
            Q = eqToCopy.Q;
            Order = eqToCopy.Order;
            IsActive = eqToCopy.IsActive;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Maps each known type to its Resources display string and returns an empty string for any
        /// value outside the enum cases.
        /// </summary>
        public static string GetBiquadEqTypeString(BiquadEqTypes type)
        {
            switch (type)
            {
                case BiquadEqTypes.Parametric:
                    {
                        return Resources.IdParametric;
                    }
                case BiquadEqTypes.LowShelf:
                    {
                        return Resources.IdLowShelf;
                    }
                case BiquadEqTypes.HighShelf:
                    {
                        return Resources.IdHighShelf;
                    }
                case BiquadEqTypes.Notch:
                    {
                        return Resources.IdNotch;
                    }
                case BiquadEqTypes.BandPass:
                    {
                        return Resources.IdBandPass;
                    }
                case BiquadEqTypes.LowPass:
                    {
                        return Resources.IdLowPass;
                    }
                case BiquadEqTypes.HighPass:
                    {
                        return Resources.IdHighPass;
                    }
                case BiquadEqTypes.AllPass:
                    {
                        return Resources.IdAllPass;
                    }
                default:
                    {
                        return string.Empty;
                    }
            }
        }

        /// <summary>
        /// Returns the Resources caption for the type setting itself, not for a particular type.
        /// </summary>
        public static string GetBiquadEqTypeString()
        {
            return Resources.IdEqType;
        }

        /// <summary>
        /// Only First and Second have strings; any other order value gives an empty string.
        /// </summary>
        public static string GetBiquadEqOrderString(BiquadEqOrders order)
        {
            switch (order)
            {
                case BiquadEqOrders.First:
                {
                        return Resources.IdFirst;
                }
                case BiquadEqOrders.Second:
                {
                        return Resources.IdSecond;
                }
                default:
                {
                        return string.Empty;
                }
            }
        }

        public static string GetBiquadEqOrderString()
        {
            return Resources.IdEqOrder;
        }

        /// <summary>
        /// Uses anti-warp, so these coefficients are computed for 384000 Hz instead of the 48000 Hz
        /// used by the three hardware-format getters.
        /// </summary>
        public double[] GetCoeffs()
        {
            return CalculateCoeffs(_type, _order, _frequency, _gain, _q, true);
        }

        /// <summary>
        /// Returns five integers laid out as a1, a2, b0, b1, b2, after dropping coeffs[0], which
        /// CalculateCoeffs normalizes to 1.
        /// </summary>
        public Int32[] GetDspConductorCoeffs(bool setFlatIfNotActive)
        {
            double[] coeffs;
            if (IsActive || !setFlatIfNotActive)
            {
                coeffs = CalculateCoeffs(_type, _order, _frequency, _gain, _q, false);
            }
            else
            {
                // Flat response: the feedback terms are zero and b0 is 1, so the output equals the
                // input.
                coeffs = new double[] { 1.0, 0.0, 0.0, 1.0, 0.0, 0.0 };
            }
            Int32[] confCoeffs = new Int32[5];

            // The denominator terms are scaled by Dsp.Frac2_30Factor and the numerator terms by
            // Dsp.Frac3_29Factor. If Convert.ToInt32 overflows, the entries already written keep
            // their values and the rest stay 0.
            try
            {
                confCoeffs[0] = Convert.ToInt32(coeffs[1] * Dsp.Frac2_30Factor);
                confCoeffs[1] = Convert.ToInt32(coeffs[2] * Dsp.Frac2_30Factor);
                confCoeffs[2] = Convert.ToInt32(coeffs[3] * Dsp.Frac3_29Factor);
                confCoeffs[3] = Convert.ToInt32(coeffs[4] * Dsp.Frac3_29Factor);
                confCoeffs[4] = Convert.ToInt32(coeffs[5] * Dsp.Frac3_29Factor);

            }
            catch (OverflowException)
            {
            }
            return confCoeffs;
        }

        /// <summary>
        /// Repacks the coefficients into five floats in a form where b0 has been factored out of b1
        /// and b2.
        /// </summary>
        public float[] GetDspIIRConductorCoeffs(bool setFlatIfNotActive)
        {
            double[] coeffs;

            // These name the positions in the coefficient array: i and j are a1 and a2, and k, l
            // and m are b0, b1 and b2.
            Int32 i = 1;
            Int32 j = 2;
            Int32 k = 3;
            Int32 l = 4;
            Int32 m = 5;

            if (IsActive || !setFlatIfNotActive)
            {
                coeffs = CalculateCoeffs(_type, _order, _frequency, _gain, _q, false);
            }
            else
            {
                coeffs = new double[] { 1.0, 0.0, 0.0, 1.0, 0.0, 0.0 };
            }

            float[] confCoeffs = new float[5];
            try
            {
                // Gives b1 - b0*a1, b2 - b0*a2, b0, -a2, -a1. With the flat set this is 0, 0, 1,
                // 0, 0.
                confCoeffs[0] = (float)(coeffs[l] - (coeffs[k] * coeffs[i]));
                confCoeffs[1] = (float)(coeffs[m] - (coeffs[k] * coeffs[j]));
                confCoeffs[2] = (float)(coeffs[k]);
                confCoeffs[3] = (float)(-1.0 * coeffs[j]);
                confCoeffs[4] = (float)(-1.0 * coeffs[i]);
            }
            catch (OverflowException)
            {
            }
            return confCoeffs;
        }

        /// <summary>
        /// Copies a1, a2, b0, b1, b2 into floats and negates the two feedback terms, giving -a1,
        /// -a2, b0, b1, b2.
        /// </summary>
        public float[] GetFloatingPointDSPCoeffs(bool setFlatIfNotActive)
        {
            float[] convCoeffs;
            if (IsActive || !setFlatIfNotActive)
            {
                double[] coeffs = CalculateCoeffs(_type, _order, _frequency, _gain, _q, false);
                convCoeffs = new float[5];

                for (Int32 i = 1; i < 6; i++)
                {
                    convCoeffs[i - 1] = (float)coeffs[i];
                }
                // Negates a1 and a2 so that the array is in the same form as the flat set below,
                // whose leading zeros and b0 of 1 pass the signal unchanged.
                convCoeffs[0] *= -1.0f;
                convCoeffs[1] *= -1.0f;
            }
            else
            {
                convCoeffs = new float[] { 0.0f, 0.0f, 1.0f, 0.0f, 0.0f };
            }
            return convCoeffs;


        }

        /// <summary>
        /// Returns six values ordered a0, a1, a2, b0, b1, b2, where a is the denominator and b the
        /// numerator, normalized so that a0 is 1. Types that use alpha are first prepared from the
        /// bandwidth-derived G, and LowPass and HighPass from the prewarped w.
        /// </summary>
        public static double[] CalculateCoeffs(BiquadEqTypes type, BiquadEqOrders order, double freq, double gain, double q, bool useAntiWarp)
        {

            double A = 0.0;
            double w0 = 0.0;

            double alpha = 0.0;
            double c0 = 0.0;
            double cosW0 = 0.0;
            double d = 0.0;
            double w = 0.0;
            double G = 0.0;
            double gbhp = 0.0;

            double fsEffective;

            double[] coeffs = new double[6];
            // At 48000 Hz a 1000 Hz band gives pi*freq/fs of about 0.0654; anti-warp divides that
            // angle by 8.
            if (useAntiWarp)
            {
                fsEffective = 48000.0 * BiquadEq.AntiWarpFactor;
            }
            else
            {
                fsEffective = 48000.0;
            }

            switch (type)
            {
                case BiquadEqTypes.Parametric:
                case BiquadEqTypes.HighShelf:
                case BiquadEqTypes.LowShelf:
                case BiquadEqTypes.Notch:
                case BiquadEqTypes.BandPass:
                case BiquadEqTypes.AllPass:
                    {
                        c0 = System.Math.Tan((Math.PI * freq) / fsEffective);
                        // The factor sqrt(1/q^2 + 4) - 1/q turns q into a bandwidth ratio; for q
                        // 1.414 it is about 1.414, so d is tan of pi/2 times freq/fs times that
                        // ratio.
                        d = System.Math.Tan((Math.PI / 2.0) * freq / fsEffective * (System.Math.Sqrt(1.0 / (q * q) + 4.0) - 1.0 / q));
                        gbhp = (c0 * c0) / d;
                        // For 1000 Hz and q 1.414 at 48000 Hz: c0 is about 0.06554, d about
                        // 0.04631, gbhp about 0.09276, so G is about 1.41, close to the q passed
                        // in.
                        G = c0 / (gbhp - d);
                        // A gain of 0 dB gives A = 1, and +12 dB gives 10^0.3, about 1.995.
                        A = System.Math.Pow(10.0, gain / 40.0);        // /40 for Peak/Notch
                        w0 = 2.0 * Math.PI * (freq / fsEffective);
                        alpha = Math.Sin(w0) / (2.0 * G);
                        cosW0 = System.Math.Cos(w0);
                        break;
                    }
                case BiquadEqTypes.LowPass:
                case BiquadEqTypes.HighPass:
                    {
                        // Prewarped cutoff. For 1000 Hz at 48000 Hz, w is about 0.0655.
                        w0 = System.Math.Tan(Math.PI * freq / fsEffective);
                        w = w0;
                        break;
                    }
            }

            switch (type)
            {
                // With A = 1 (0 dB gain), b0 equals a0 and b2 equals a2, so after normalization
                // the band is flat whatever its Q.
                case BiquadEqTypes.Parametric:
                    {
                        coeffs[0] = 1.0 + (alpha / A);          // a0
                        coeffs[1] = -2.0 * cosW0;               // a1
                        coeffs[2] = 1.0 - (alpha / A);          // a2
                        coeffs[3] = 1.0 + (alpha * A);          // b0
                        coeffs[4] = coeffs[1];                  // b1
                        coeffs[5] = 1.0 - (alpha * A);          // b2
                        break;

                    }
                // Builds a first-order shelf (a2 and b2 are 0) whatever Order says, with bsG as
                // the single pole coefficient. Gs is the linear amplitude, 10^(gain/20).
                case BiquadEqTypes.LowShelf:
                    {
                        double Gs = Math.Pow(10.0, gain / 20.0);
                        // For a cut, dividing c0 by Gs moves the corner so that the cut and boost
                        // shapes stay symmetric; for example, -6 dB gives Gs of about 0.501, which
                        // about doubles c0.
                        if (Gs < 1.0)
                        {
                            c0 /= Gs;
                        }
                        double bsG = (c0 - 1.0) / (c0 + 1.0);
                        coeffs[0] = 1.0;
                        coeffs[1] = bsG;
                        coeffs[2] = 0.0;
                        // These reduce to b0 = ((1+bsG)*Gs + (1-bsG))/2 and b1 = ((1+bsG)*Gs -
                        // (1-bsG))/2; with Gs = 1 they equal 1 and bsG, matching the denominator,
                        // so a 0 dB shelf is flat.
                        coeffs[3] = (((1.0 + bsG) / 2.0) * (Gs / 4.0) + ((1.0 - bsG) / 8.0)) * 4.0;
                        coeffs[4] = (((1.0 + bsG) / 2.0) * (Gs / 4.0) - ((1.0 - bsG) / 8.0)) * 4.0;
                        coeffs[5] = 0.0;
                        break;
                    }
                case BiquadEqTypes.HighShelf:
                    {
                        // The high shelf scales c0 down by Gs for cuts, mirroring the low-shelf
                        // division.
                        double Gs = Math.Pow(10.0, gain / 20.0);
                        if (Gs < 1.0)
                        {
                            c0 *= Gs;
                        }

                        double bsG = (c0 - 1.0) / (c0 + 1.0);
                        coeffs[0] = 1.0;
                        coeffs[1] = bsG;
                        coeffs[2] = 0.0;
                        coeffs[3] = (((1.0 + bsG) / 8.0) + (((1.0 - bsG) / 2.0) * (Gs / 4.0))) * 4.0;
                        coeffs[4] = (((1.0 + bsG) / 8.0) - (((1.0 - bsG) / 2.0) * (Gs / 4.0))) * 4.0;
                        coeffs[5] = 0.0;
                        break;
                    }
                case BiquadEqTypes.Notch:
                    {
                        coeffs[0] = 1.0 + alpha;
                        coeffs[1] = -2.0 * cosW0;
                        coeffs[2] = 1.0 - alpha;
                        coeffs[3] = 1.0;
                        coeffs[4] = -2.0 * cosW0;
                        coeffs[5] = 1.0;
                        break;
                    }
                case BiquadEqTypes.LowPass:
                    {
                        // First order is one pole and one zero at Nyquist (b0 = b1 = w); any other
                        // Order value takes the second-order branch.
                        if (order == BiquadEqOrders.First)
                        {
                            coeffs[0] = (1.0 + w);
                            coeffs[1] = (w - 1.0);
                            coeffs[2] = 0.0;
                            coeffs[3] = w;
                            coeffs[4] = w;
                            coeffs[5] = 0.0;
                        }
                        else
                        {
                            // Second-order section with sqrt(2) as the damping term. The numerator
                            // w^2, 2w^2, w^2 gives unity gain at DC once it is divided by a0.
                            coeffs[0] = (1.0 + (Math.Sqrt(2) * w) + (w * w));
                            coeffs[1] = ((2.0 * w * w) - 2.0);
                            coeffs[2] = (1 - (Math.Sqrt(2) * w) + (w * w));
                            coeffs[3] = (w * w);
                            coeffs[4] = (2.0 * coeffs[3]);
                            coeffs[5] = coeffs[3];
                        }
                        break;
                    }
                // Uses the same denominators as LowPass, with numerators 1, -1 or 1, -2, 1 that
                // place the zeros at DC.
                case BiquadEqTypes.HighPass:
                    {
                        if (order == BiquadEqOrders.First)
                        {
                            coeffs[0] = (1.0 + w);
                            coeffs[1] = (w - 1.0);
                            coeffs[2] = 0.0;

                            coeffs[3] = 1.0;
                            coeffs[4] = -1.0;
                            coeffs[5] = 0.0;
                        }
                        else
                        {
                            coeffs[0] = (1 + (Math.Sqrt(2) * w) + (w * w));
                            coeffs[1] = ((2.0 * w * w) - 2.0);
                            coeffs[2] = (1 - (Math.Sqrt(2) * w) + (w * w));

                            coeffs[3] = 1;
                            coeffs[4] = -2.0;
                            coeffs[5] = 1.0;
                        }
                        break;

                    }
                // b1 is 0 and b2 is -b0, so the section passes the band around freq and blocks DC
                // and Nyquist.
                case BiquadEqTypes.BandPass:
                    {
                        coeffs[0] = 1.0 + alpha;           // a0
                        coeffs[1] = -2.0 * cosW0;          // a1
                        coeffs[2] = 1.0 - alpha;           // a2
                        coeffs[3] = alpha;                 // b0
                        coeffs[4] = 0.0;                   // b1
                        coeffs[5] = -alpha;                // b2
                        break;
                    }
                // The numerator is the denominator reversed, which keeps the magnitude flat and
                // changes only the phase.
                case BiquadEqTypes.AllPass:
                    {
                        coeffs[0] = 1.0 + alpha;   // a0
                        coeffs[1] = -2.0 * cosW0;  // a1
                        coeffs[2] = 1.0 - alpha;   // a2
                        coeffs[3] = 1.0 - alpha;   // b0
                        coeffs[4] = -2.0 * cosW0;  // b1
                        coeffs[5] = 1.0 + alpha;   // b2
                        break;
                    }
                // Types not handled above get an all-zero numerator, so the section outputs
                // silence.
                default:
                    {
                        coeffs[0] = 1.0;
                        coeffs[1] = 0.0;
                        coeffs[2] = 0.0;
                        coeffs[3] = 0.0;
                        coeffs[4] = 0.0;
                        coeffs[5] = 0.0;
                        break;
                    }
            }


            // Divides through by a0 so the stored a0 is 1. If a0 is 0 the array is returned
            // unnormalized, which avoids a division by zero.
            if (coeffs[0] != 0.0)
            {
                coeffs[1] /= coeffs[0];
                coeffs[2] /= coeffs[0];
                coeffs[3] /= coeffs[0];
                coeffs[4] /= coeffs[0];
                coeffs[5] /= coeffs[0];
                coeffs[0] = 1.0;
            }

            return coeffs;
        }

        /// <summary>
        /// Frequency can always be adjusted, matching the Frequency setter, which clamps the same
        /// way for every type.
        /// </summary>
        public bool CanAdjustFrequency()
        {
            return true;
        }

        /// <summary>
        /// Matches the types for which the Gain setter keeps a caller's value; the other types
        /// force -3 or 0.
        /// </summary>
        public bool CanAdjustGain()
        {
            switch (_type)
            {
                case BiquadEqTypes.Parametric:
                case BiquadEqTypes.HighShelf:
                case BiquadEqTypes.LowShelf:
                    {
                        return true;
                    }
                default:
                    {
                        return false;
                    }
            }
        }

        /// <summary>
        /// Matches the types for which the Q setter stores a value at all.
        /// </summary>
        public bool CanAdjustQ()
        {
            switch (_type)
            {
                case BiquadEqTypes.Parametric:
                case BiquadEqTypes.Notch:
                case BiquadEqTypes.BandPass:
                case BiquadEqTypes.AllPass:
                    {
                        return true;
                    }
            }
            return false;
        }

        /// <summary>
        /// Only LowPass and HighPass read Order in CalculateCoeffs.
        /// </summary>
        public bool CanAdjustOrder()
        {
            switch (_type)
            {
                case BiquadEqTypes.LowPass:
                case BiquadEqTypes.HighPass:
                {
                        return true;
                }
            }
            return false;
        }

        #endregion



    }
}
