/*
 * ELD source choices, each tagged with a display-text key.
 */
using System;
using System.ComponentModel;

namespace Teltetia.Devices
{
	[Serializable]
	public enum ELDType
	{
        [Description("IdEld1s")]
        ELDs = 0,   // The ELD1's, not the system ELD
        [Description("IdPLD1")] PLD1,
        [Description("IdPLD2")] PLD2,
        [Description("IdTone")] Tone,
        /// <summary>
        /// None is 4, so an unset field defaults to ELDs, not None.
        /// </summary>
        [Description("IdNone")] None
    }
}
