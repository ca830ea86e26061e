namespace Teltetia.Network.LiveControl
{
    /// <summary>
    /// These are the possible types of live control values. The ordering of
    /// these has to match the LIVECONTROL_TYPE definition on the device, or bad things will
    /// happen.
    /// </summary>
    public enum LiveControlType
    {
        /// <summary>
        /// Values are implicit and start at zero, so inserting or reordering members shifts every
        /// later number sent to the device; append only before DSP_EOL.
        /// </summary>
        DSP_ALS,
        DSP_COMPLIM,
        DSP_CROSSOVER,
        DSP_DELAY,
        DSP_DUCKER,
        DSP_ROOMEQ,
        DSP_SPEAKEREQ,
        DSP_FEATUREENABLE,
        DSP_LEVELTRIM,
        DSP_OUTPUTLEVEL,
        OUTPUT_SENS,
        MICPRE_GAIN,
        PHANTOM_POWER,
        DSP_AM600_GAIN,
        PREAMBLE_LEVEL,
        ANC,
        DSP_PROMPTTRIM,
        VOIP_SYNC_TIME,
        VOIP_VOICE_FEATURES,
        VOIP_TONES,
        VOIP_CALL_FEATURES,
        POTS_LINE_CONTROL,
        DSP_AGCDYNAMICS,
        DSP_VOX,
        DSP_IMPEDANCE_MONITORING,
        DSP_BANDDATA,
        DSP_IMPEDANCE_MONITORING_SCHEDULEDTEST,
        DSP_EOL
    };
}
