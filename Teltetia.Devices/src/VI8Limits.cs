namespace Teltetia.Devices
{
    /// <summary>
    /// This static class contains various limits for VI* devices.
    /// </summary>
    public static class VI8Limits
    {
        #region Private Membes

        /// <summary>
        /// This field contains an AGCDynamicsLimits object defining the limits associated with the Automatic Gain Control Dynamics
        /// settings.
        /// </summary>
        private static AGCDynamicsLimits agsDynamicsLimits;

        /// <summary>
        /// This field contains a VoxLimit object defining the limits associated with the VOX Limits.
        /// </summary>
        private static VoxLimits voxLimits;

        #endregion

        #region Ctors/Dtor

        /// <summary>
        /// This static constructor initializes the VI8Limits class.
        /// </summary>
        static VI8Limits()
        {
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// This property returns an AGCDynamicsLimits object that defines the valid ranges for the Automatic Gain Control objects.
        /// </summary>
        public static AGCDynamicsLimits AGCDynamics
        {
            get
            {
                // The limits object is built on first access and cached; the check is not locked,
                // so two threads reading at once may each build one, with identical values.
                if (agsDynamicsLimits == null)
                {
                    // The values below overwrite the ones the VoxLimits-style defaults would give,
                    // so these assignments are the ones callers see.
                    agsDynamicsLimits = new AGCDynamicsLimits();
                    agsDynamicsLimits.MinTargetLevel = -30.0f;
                    agsDynamicsLimits.MaxTargetLevel = 10.0f;
                    agsDynamicsLimits.MinThresholdMinimum = -60.0f;
                    agsDynamicsLimits.MaxThresholdMinimum = 0.0f;
                    agsDynamicsLimits.MinHoldTime = 0;
                    // Hold time is an integer count, unlike the float dB-style limits around it;
                    // 350000 is the upper bound as stored.
                    agsDynamicsLimits.MaxHoldTime = 350000;
                    agsDynamicsLimits.MinGainMaximum = 0.0f;
                    agsDynamicsLimits.MaxGainMaximum = 30.0f;
                    agsDynamicsLimits.MinAttenuationMaximum = 0.0f;
                    agsDynamicsLimits.MaxAttenuationMaximum = 30.0f;
                    agsDynamicsLimits.MinGainRateAdjustmentMaximum = 0.0f;
                    agsDynamicsLimits.MaxGainRateAdjustmentMaximum = 15.0f;
                    agsDynamicsLimits.MinSpeechModeSNRMinimum = 10.0f;
                    agsDynamicsLimits.MaxSpeechModeSNRMinimum = 50.0f;
                }

                // The same instance is returned on every later call, so a caller that changes a
                // property changes the limits for every other caller too.
                return agsDynamicsLimits;
            }
        }


        /// <summary>
        /// This property returns a VoxLimits object that defines the valid ranges for the Voice-Operated mic audio inputs.
        /// </summary>
        public static VoxLimits Vox
        {
            get
            {
                // Built once and cached like AGCDynamics, and shares the same unlocked
                // first-access behaviour.
                if (voxLimits == null)
                {
                    voxLimits = new VoxLimits();
                    // These repeat the VoxLimits constructor defaults, so changing one place
                    // without the other leaves the constructor and this property out of step.
                    voxLimits.MinThreshold = -100.0f;
                    voxLimits.MaxThreshold = 18.0f;
                    voxLimits.MinDebouncerOffDelay = 0;
                    voxLimits.MaxDebouncerOffDelay = 60000;
                    voxLimits.MinDebouncerOnDelay = 0;
                    voxLimits.MaxDebouncerOnDelay = 60000;
                }

                // The shared cached instance is returned, so setting a property here alters it for
                // all later readers.
                return voxLimits;
            }
        }

        /// <summary>
        /// This field defines the final trim slider minimum.
        /// </summary>
        public static double FinalTrimMinValue
        {
            get
            {
                // Computed on each read rather than stored, so the value cannot be changed at run
                // time.
                return -24;
            }
        }

        /// <summary>
        /// This field defines the final trim slider maximum.
        /// </summary>
        public static double FinalTrimMaxValue
        {
            get
            {
                return 12;
            }
        }

        /// <summary>
        /// This field defines the input gain trim slider minimum.
        /// </summary>
        public static double InputGainTrimMinValue
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// This field defines the input gain trim slider maximum.
        /// </summary>
        public static double InputGainTrimMaxValue
        {
            get
            {
                // Input gain trim runs from 0 to 66, a span of 66 units with no negative part,
                // unlike the final trim of -24 to 12.
                return 66;
            }
        }

        #endregion
    }

    /// <summary>
    /// This class defines the limits for the threshold, the on debouncer, and the off debouncer within the
    /// VOX1 audio input.
    /// </summary>
    public class VoxLimits
    {
        #region Private Members

        /// <summary>
        /// This field contains the minimum threshold for the VOX audio input.
        /// </summary>
        private float minThreshold;

        /// <summary>
        /// This field contains the maximum threshold for the VOX audio input.
        /// </summary>
        private float maxThreshold;

        /// <summary>
        /// This field contains the minimum on debouncer for the VOX audio input.
        /// </summary>
        private int minDebouncerOnDelay;

        /// <summary>
        /// This field contains the maximum on debouncer for the VOX audio input.
        /// </summary>
        private int maxDebouncerOnDelay;

        /// <summary>
        /// This field contains the minimum off debouncer for the VOX audio input.
        /// </summary>
        private int minDebouncerOffDelay;

        /// <summary>
        /// This field contains the maximum off debouncer for the VOX audio input.
        /// </summary>
        private int maxDebouncerOffDelay;

        #endregion

        #region Ctors/Dtor

        /// <summary>
        /// This constructor instantiates a VoxLimits object with the appropriate default limits.
        /// </summary>
        public VoxLimits()
        {
            // Set the limits for the Vox threshold range.
            minThreshold = -100;
            // The threshold range -100 to 18 spans 118 units.
            maxThreshold = 18;

            // Set the limits the on-debouncer delay in milliseconds.
            minDebouncerOnDelay = 0;
            // Delays are in milliseconds, so 60000 is one minute.
            maxDebouncerOnDelay = 60000;

            // Set the limits the off-debouncer delay in milliseconds.
            minDebouncerOffDelay = 0;
            maxDebouncerOffDelay = 60000;
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// This property gets and sets the minimum threshold for the VOX audio input.
        /// </summary>
        public float MinThreshold
        {
            get { return minThreshold; }
            set { minThreshold = value; }
        }

        /// <summary>
        /// This property gets and sets the maximum threshold for the VOX audio input.
        /// </summary>
        public float MaxThreshold
        {
            get { return maxThreshold; }
            set { maxThreshold = value; }
        }

        /// <summary>
        /// This property gets and sets the minimum on debouncer for the VOX audio input.
        /// </summary>
        public int MinDebouncerOnDelay
        {
            get { return minDebouncerOnDelay; }
            set { minDebouncerOnDelay = value; }
        }

        /// <summary>
        /// This property gets and sets the maximum on debouncer for the VOX audio input.
        /// </summary>
        public int MaxDebouncerOnDelay
        {
            get { return maxDebouncerOnDelay; }
            set { maxDebouncerOnDelay = value; }
        }

        /// <summary>
        /// This property gets and sets the minimum off debouncer for the VOX audio input.
        /// </summary>
        public int MinDebouncerOffDelay
        {
            get { return minDebouncerOffDelay; }
            set { minDebouncerOffDelay = value; }
        }

        /// <summary>
        /// This property gets and sets the maximum off debouncer for the VOX audio input.
        /// </summary>
        public int MaxDebouncerOffDelay
        {
            get { return maxDebouncerOffDelay; }
            set { maxDebouncerOffDelay = value; }
        }
        #endregion
    }
}
