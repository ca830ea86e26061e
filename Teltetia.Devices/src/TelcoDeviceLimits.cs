namespace Teltetia.Devices
{
    /// <summary>
    /// This class defines the defined inital values for the telco regarding call actions,
    /// live control, and analog audio.
    /// </summary>
    public static class TelcoDeviceLimits
    {
        /// <summary>
        /// This defines the minimum value allowed for a call action id.
        /// </summary>
        public const int CallActionIdMin = 1;

        /// <summary>
        /// This defines the maximum value allowed for a call action id.
        /// </summary>
        public const int CallActionIdMax = 9999;

        /// <summary>
        /// This defines the maximum number of call actions that a network is allowed to contain.
        /// </summary>
        public const int MaximumNumberOfCallActions = 1000;

        /// <summary>
        /// This field defines the minimum reference level allowed for the level within the live control knob.
        /// </summary>
        public const float LiveControlKnobLevelMin = -100f;
        
        /// <summary>
        /// This field defines the maximum reference level allowed for the level within the level within the live control knob.
        /// </summary>
        public const float LiveControlKnobLevelMax = 12f;
        
        /// <summary>
        /// This field defines the size of the increment for the level within the live control knob.
        /// </summary>
        public const float LiveControlKnobLevelIncrement = 0.5f;

        /// <summary>
        /// This field defines the minimum level for a tone audio source.
        /// </summary>
        public static readonly decimal ToneLevelMin = -100;

        /// <summary>
        /// This field defines the maximum level for a tone audio source.
        /// </summary>
        public static readonly decimal ToneLevelMax = 0;
    }
}
