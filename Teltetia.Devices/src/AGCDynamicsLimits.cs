/*
 * Holds lower and upper bounds for seven dynamics settings, one min/max pair each, as plain
 * mutable values. A new instance starts with every bound at zero. Each public property reads or
 * writes its backing field directly, with no checks or side effects. The class does not relate one
 * pair to another, so callers must fill in and interpret each pair themselves.
 */
namespace Teltetia.Devices
{
    /// <summary>
    /// The class only stores values and does not override equality, so two instances holding
    /// identical bounds still compare unequal by reference.
    /// </summary>
    public class AGCDynamicsLimits
    {
        /// <summary>
        /// Nothing enforces min &lt;= max in any pair: setting MinTargetLevel to 5 and
        /// MaxTargetLevel to 2 returns both unchanged.
        /// </summary>
        private float minTargetLevel;
        private float maxTargetLevel;
        private float minThresholdMinimum;
        private float maxThresholdMinimum;

        /// <summary>
        /// Hold time is the only pair stored as int, while the other six are float, so a fractional
        /// hold time cannot be kept here.
        /// </summary>
        private int minHoldTime;
        private int maxHoldTime;

        private float minGainMaximum;
        private float maxGainMaximum;

        private float minAttenuationMaximum;
        private float maxAttenuationMaximum;

        private float minGainRateAdjustmentMaximum;
        private float maxGainRateAdjustmentMaximum;

        private float minSpeechModeSNRMinimum;
        private float maxSpeechModeSNRMinimum;


        /// <summary>
        /// Zeroing every field matches the defaults C# already assigns, so a fresh instance reports
        /// 0 for each min and max, giving every range zero width until it is set.
        /// </summary>
        public AGCDynamicsLimits()
        {
            minTargetLevel = 0.0f;
            maxTargetLevel = 0.0f;
            minThresholdMinimum = 0.0f;
            maxThresholdMinimum = 0.0f;

            minHoldTime = 0;
            maxHoldTime = 0;

            minGainMaximum = 0.0f;
            maxGainMaximum = 0.0f;

            minAttenuationMaximum = 0.0f;
            maxAttenuationMaximum = 0.0f;

            minGainRateAdjustmentMaximum = 0.0f;
            maxGainRateAdjustmentMaximum = 0.0f;

            minSpeechModeSNRMinimum = 0.0f;
            maxSpeechModeSNRMinimum = 0.0f;
        }

        /// <summary>
        /// Each property passes straight through to its field and never clamps, so negative or NaN
        /// input is stored as given.
        /// </summary>
        public float MinTargetLevel
        {
            get
            {
                return minTargetLevel;
            }
            set
            {
                minTargetLevel = value;
            }
        }

        public float MaxTargetLevel
        {
            get
            {
                return maxTargetLevel;
            }
            set
            {
                maxTargetLevel = value;
            }
        }

        public float MinThresholdMinimum
        {
            get
            {
                return minThresholdMinimum;
            }
            set
            {
                minThresholdMinimum = value;
            }
        }


        public float MaxThresholdMinimum
        {
            get
            {
                return maxThresholdMinimum;
            }
            set
            {
                maxThresholdMinimum = value;
            }
        }


        public int MinHoldTime
        {
            get
            {
                return minHoldTime;
            }
            set
            {
                minHoldTime = value;
            }
        }


        public int MaxHoldTime
        {
            get
            {
                return maxHoldTime;
            }
            set
            {
                maxHoldTime = value;
            }
        }


        public float MinGainMaximum
        {
            get
            {
                return minGainMaximum;
            }
            set
            {
                minGainMaximum = value;
            }
        }


        public float MaxGainMaximum
        {
            get
            {
                return maxGainMaximum;
            }
            set
            {
                maxGainMaximum = value;
            }
        }


        public float MinAttenuationMaximum
        {
            get
            {
                return minAttenuationMaximum;
            }
            set
            {
                minAttenuationMaximum = value;
            }
        }


        public float MaxAttenuationMaximum
        {
            get
            {
                return maxAttenuationMaximum;
            }
            set
            {
                maxAttenuationMaximum = value;
            }
        }


        public float MinGainRateAdjustmentMaximum
        {
            get
            {
                return minGainRateAdjustmentMaximum;
            }
            set
            {
                minGainRateAdjustmentMaximum = value;
            }
        }


        public float MaxGainRateAdjustmentMaximum
        {
            get
            {
                return maxGainRateAdjustmentMaximum;
            }
            set
            {
                maxGainRateAdjustmentMaximum = value;
            }
        }


        public float MinSpeechModeSNRMinimum
        {
            get
            {
                return minSpeechModeSNRMinimum;
            }
            set
            {
                minSpeechModeSNRMinimum = value;
            }
        }


        /// <summary>
        /// This is the last of the seven pairs; like the rest, its getter returns whatever the
        /// setter last stored, or 0 if the setter was never called.
        /// </summary>
        public float MaxSpeechModeSNRMinimum
        {
            get
            {
                return maxSpeechModeSNRMinimum;
            }
            set
            {
                maxSpeechModeSNRMinimum = value;
            }
        }
    }
}
