/*
 * Byte-backed, serializable enum of the template kinds a wizard can create, each tagged with a
 * System.ComponentModel Description attribute that holds its display text. Members are numbered 0
 * to 36 in declaration order, so a stored value depends on position, and adding a member anywhere
 * but the end changes the numbers of all members after it.
 */
using System;
using System.ComponentModel;

namespace Teltetia.Gui.Wizards
{
    /// <summary>
    /// The types of templates a wizard can create.
    /// </summary>
    [Serializable]
    public enum WizardTemplateType : byte
    {
        /// <summary>
        /// DS4 is the only explicit value; each later member is one above the member before it.
        /// </summary>
        [Description("DS-4")]
        DS4 = 0,
        [Description("WS-4")]
        WS4,
        [Description("DS-10")]
        DS10,
        [Description("WS-10")]
        WS10,
        [Description("EWS-4")]
        EWS4,
        [Description("EWS-10")]
        EWS10,
        [Description("VI-6")]
        VI6,
        [Description("VI-8")]
        VI8,
        [Description("POTS1")]
        POTS1,
        [Description("VoIP1")]
        VoIP1,
        /// <summary>
        /// Description text need not match the member name: ANC is shown as ANC-1, so map through
        /// the attribute rather than Enum.ToString or Enum.Parse.
        /// </summary>
        [Description("ANC-1")]
        ANC,
        [Description("WR-1")]
        WR1,
        [Description("LS1-16")]
        LSI,
        [Description("LS1-16e")]
        LSI16e,
        [Description("VO-4")]
        VO4,
        [Description("VA-8600")]
        VA8600,
        [Description("VA-8150CV")]
        VA8150CV,
        [Description("VA-4300CV")]
        VA4300CV,
        [Description("VA-4030")]
        VA4030,
        [Description("VA-4030e")]
        VA4030e,
        [Description("VA-2060")]
        VA2060,
        [Description("VA-2060e")]
        VA2060e,
        [Description("TTS-1")]
        TTS1,
        [Description("MS-1")]
        MS1,
        [Description("Zones")]
        Zones,
        [Description("Page Codes")]
        PageCodes,
        [Description("Emergency Zones")]
        EmergencyZones,
        [Description("Emergency Page Codes")]
        EmergencyPageCodes,
        [Description("Recorded Announcements")]
        RecordedAnnouncements,
        [Description("Background Events")]
        BackgroundEvents,
        [Description("Control Handle Events")]
        ControlHandleEvents,
        [Description("Control Input Events")]
        ControlInputEvents,
        [Description("TTS Sequences")]
        TTSSequences,
        [Description("Output Channel Level")]
        OutputChannelLevel,
        [Description("MS-1e")]
        MS1e,
        [Description("TTS-1e")]
        TTS1e,
        /// <summary>
        /// TTS2 is 36, the highest value, well within the byte range.
        /// </summary>
        [Description("TTS-2")]
        TTS2
    }
}
