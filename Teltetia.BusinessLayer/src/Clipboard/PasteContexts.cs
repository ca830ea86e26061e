using System;

namespace Teltetia.BusinessLayer.Clipboard
{
    /// <summary>
    /// Each member is a single bit so contexts can be combined with bitwise OR. New members need
    /// the next unused bit, and None must stay 0 so that HasFlag and mask tests work. 1 &lt;&lt; 14
    /// is 16384.
    /// </summary>
    [Flags]
    public enum PasteContexts
    {
        None = 0,
        ConfigurationSettings = 1 << 0,             // BGM, pre-amp, FOH, EVA
        AudioAndLiveControl = 1 << 1,               // Source Settings, Firmware Settings, Audio Settings, Noisegate, Power Down Mics
        Preambles = 1 << 2,                         // Contains messages/content only (names and DMT settings handled in Zones tab);
        PageCodes = 1 << 3,                         // Contain Zone, Preamble, Tone, and Messages (not recorded voice playback source only) Details, Tests, Custom Pages, Duck Outputs
        Zones = 1 << 4,                             // Contains Zone names and DMT settings
        ControlInputs = 1 << 5,                     // Contrains Control Input data (does not contian Name, Thresholds or On, Test; includes Control Input Polarity)
        ControlOutputs = 1 << 6,                    // Contains Control Output data (but does not contain Name)
        PagingStationAudio = 1 << 7,                // Contains Paging Station Audio (MCS only)
        VoIPConfiguration = 1 << 8,                 // Contains VoIP Configuration and Default Modes
        Schedule = 1 << 9,                          // Schedule tab within Events and Scheduling Tab
        Sequences  = 1 << 10,                       // Sequences tab within Events and Scheduling Tab
        Email = 1 << 11,                            // Events and Schedule tab Email section
        SecurityPins = 1 << 12,                     // Events and Schedule tab SiteCom modes (landing plan)
        VoicePrompts = 1 << 13,                     // Events and Schedule tab Voice Prompts section
        VirtualControlInputsAndCallActions = 1 << 14,// Content in the Virtual Control Inputs header and corresponding Call Actions panel
    }
}
