namespace Teltetia.Devices
{
    /// <summary>
    /// Each block of 1000 values are associated with a different ID group. The table assigns starting
    /// values and end values to each group. This then allows an alarm value to be resolved as unit
    /// of that group backwards from the alarm ID.
    /// </summary>
    public enum AlarmsBase : ushort
    {
        //IDs all global

        /// <summary>
        /// Start length of the alarm ID range asssociated with the device base.
        /// </summary>
        GLOBAL_ALARM_BASE = 0,

        /// <summary>
        /// End length of the alarm ID range asssociated with the device base.
        /// </summary>
        GLOBAL_ALARM_END = (INPUT_ALARM_BASE - 1),

        //inputs DS,WS
        INPUT_ALARM_BASE = 1000,
        /// <summary>
        /// Each END is defined as the next BASE minus one, so the ranges never overlap. The group
        /// of a code is the block whose BASE and END enclose it. For example, 9005 falls in the VA
        /// block, offset 5.
        /// </summary>
        INPUT_ALARM_END = (OUTPUT_ALARM_BASE - 1),

        //outputs DS
        OUTPUT_ALARM_BASE = 2000,
        /// <summary>
        /// OUTPUT_ALARM_END comes from MS1_ALARM_BASE, so it is 2999.
        /// </summary>
        OUTPUT_ALARM_END = (MS1_ALARM_BASE - 1),

        MS1_ALARM_BASE = 3000,
        MS1_ALARM_END = (PXY_ALARM_BASE - 1),

        PXY_ALARM_BASE = 4000,
        PXY_ALARM_END = (DS4_ALARM_BASE - 1),

        //Device Aliases
        DS4_ALARM_BASE = 5000,
        DS4_ALARM_END = (DS10_ALARM_BASE - 1),
        DS10_ALARM_BASE = 6000,
        DS10_ALARM_END = (WS4_ALARM_BASE - 1),
        WS4_ALARM_BASE = 7000,
        WS4_ALARM_END = (WS10_ALARM_BASE - 1),
        WS10_ALARM_BASE = 8000,
        WS10_ALARM_END = (VA_ALARM_BASE - 1),
        VA_ALARM_BASE = 9000,
        VA_ALARM_END = (LSI_ALARM_BASE - 1),
        /// <summary>
        /// Firmware expects the LSI block at this base. Moving it would change every LSI code.
        /// </summary>
        LSI_ALARM_BASE = 10000, 
        LSI_ALARM_END = (I6_ALARM_BASE - 1),
        I6_ALARM_BASE = 11000,
        I6_ALARM_END = (O4_ALARM_BASE - 1),
        O4_ALARM_BASE = 12000,
        O4_ALARM_END = (WR1_ALARM_BASE - 1),
        WR1_ALARM_BASE = 13000,
        WR1_ALARM_END = (CONTROL_ALARM_BASE - 1),

		CONTROL_ALARM_BASE = 14000,
		CONTROL_ALARM_END = (ANC_ALARM_BASE - 1),

        ANC_ALARM_BASE = 15000,
        ANC_ALARM_END = (ELD_ALARM_BASE - 1),
        ELD_ALARM_BASE = 16000,
        ELD_ALARM_END = (TTS1_ALARM_BASE - 1),

		TTS1_ALARM_BASE = 17000,
		TTS1_ALARM_END = (GPIO1_ALARM_BASE - 1),
		GPIO1_ALARM_BASE = 18000,
		GPIO1_ALARM_END = (VI8_ALARM_BASE - 1),
		VI8_ALARM_BASE = 19000,
		VI8_ALARM_END = (TELCO_ALARM_BASE - 1),
		TELCO_ALARM_BASE = 20000,
		TELCO_ALARM_END = (LAST_ALARM - 1),


        /// <summary>
        /// LAST_ALARM must stay within the ushort maximum of 65535. It also bounds TELCO_ALARM_END.
        /// </summary>
        LAST_ALARM = 21000
    }
}
