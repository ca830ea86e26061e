using System;
using System.ComponentModel;
using System.IO.Ports;

namespace Teltetia.Devices
{
    /// <summary>
    /// This enum lists the configurable averaging lengths for a Speaker Monitoring channel.
    /// </summary>
    public enum ImpedanceMonitoringAveragingLength { [Description("2")] Byte2 = 0, [Description("4")] Byte4, [Description("8")] Byte8 };

    /// <summary>
    /// This enum lists the configured background effects for a Speaker Monitoring channel.
    /// </summary>
    public enum ImpedanceMonitoringBackgroundEffect { [Description("IdDuck")] Duck = 0, [Description("IdMute")] Mute, [Description("IdMix")] Mix };

    /// <summary>
    /// This enum lists the occurence modes for the Speaker Monitoring test.
    /// </summary>
    public enum ImpedanceMonitoringOccurence { [Description("IdOnceOnly")] OnlyOnce = 0, [Description("IdMultipleTimesPerDay")] Interval = 1, [Description("IdContinuously")] Continuously = 2 };

    /// <summary>
    /// This enum lists the return codes
    /// </summary>
    public enum ImpedanceMonitoringReturnCodes { Failed = 0, OK = 1 };

    /// <summary>
    /// This enum lists the type of speakers against which a Speaker Level Supervision channel can be configured to monitor
    /// </summary>
    public enum ImpedanceMonitoringSpeakerTypes { [Description("IdOneWaySpeakerPortedEnclosure")] OneWayPortedEnclosure = 0, [Description("IdOneWaySpeakerOpenBaffle")] OneWayOpenBaffle, [Description("IdTwoWaySpeakerPortedEnclosure")] TwoWayPortedEnclosure, [Description("IdTwoWaySpeakerOpenBaffle")] TwoWayOpenBaffle, [Description("IdHorn")] Horn, Constant70V };

    /// <summary>
    /// This enum lists the different audio source types against which a Speaker Level Supervision channel can be configured to route its test signal.
    /// </summary>
    public enum ImpedanceMonitoringStimulusSource { [Description("IdToneGenerator")] ToneGenerator = 0, [Description("IdPinkNoiseGenerator")] PinkNoiseGenerator, [Description("IdProgramAudio")] ProgramAudio, [Description("IdChirp")] Chirp };

    /// <summary>
    /// This enum lists the input channel source types.
    /// </summary>
    public enum InputChannelSourceTypes {  Analog = 0, CobraNet, Disabled, EmergencyPagingMicAGC, }; 

    /// <summary>
    /// This enum lists the channel types for an Input Channel (inputs towards the audio system).
    /// </summary>
    public enum InputChannelType { Background = 1, User, Paging, Disabled }

    /// <summary>
    /// This enum lists the different input level types.
    /// </summary>
    public enum InputLevelType {MicLine, Line} 

    /// <summary>
    /// This enum lists the jitter buffer modes.
    /// </summary>
    public enum JitterBufferMode { [Description("IdDisabled")] Disabled = 0, [Description("IdFixed")] Fixed, [Description("IdAdaptive")] Adaptive }

    /// <summary>
    /// This enum lists the LSI16 local port modes.
    /// </summary>
    public enum LSI16VTPModes : byte
    {
        /// <summary>
        /// The underlying type is byte, so the values 0 to 4 fit one byte. Members are numbered by
        /// position, so inserting a member shifts every later value.
        /// </summary>
        None,
        TCPOnly,
        RS232Local,
        TCPAndRS232Local,
        RS232RemoteControlViaLSI16
    };

    /// <summary>
    /// This enum lists the 'status' and 'fault' indicators
    /// </summary>
    public enum LSI16eIndicators : int
    {
        /// <summary>
        /// This is the only member. It starts at 2, so 0 and 1 are not named.
        /// </summary>
        FirstIndicatorGroup = 2
    }

    /// <summary>
    /// This enum lists the return codes
    /// </summary>
    public enum LSIFaultReturnCodes { Failed = 0, AllOK = 1 };

    /// <summary>
    /// This enum lists the features
    /// </summary>
    public enum LSIFeaturesType : int
    {
        /// <summary>
        /// Values follow declaration order: 0, 1 and 2.
        /// </summary>
        RemoteSystemFaultReset,
        EnablePoEAlarms,
        EnableSystemFaultReset
    }

    /// <summary>
    /// This enum lists the LSI input active logic states.
    /// </summary>
    public enum LSIInputActiveLogicStates { Low = 0, High = 1 };

    /// <summary>
    /// This enum lists the LSI input counts.
    /// </summary>
    public enum LSIInputCounts : int
    {
        /// <summary>
        /// LSI and RemoteConnections both equal 4. Converting the number 4 back to a name can give
        /// either one.
        /// </summary>
        LSI = 4, // Ms have 4 zones
        VirtualInputs = 500,
        RemoteConnections = 4,
        IM16 = 16, // Ms support up to 16 IM16s
        HardwareDevicesPerIM16LEDIndicator=5
    }

    /// <summary>
    /// This enum lists the LSI input functions.
    /// </summary>
    public enum LSIInputFunctions : int { Disabled = 0, Alarm = 1, Fault = 2, Reset = 3, ResetAll = 4, SilenceAll = 5 };

    /// <summary>
    /// This enum lists the LSI input type.
    /// </summary>
    public enum LSIInputType {Virtual = 0, IM16 = 1}

    /// <summary>
    /// This enum lists the LSI Inputs.
    /// </summary>
    public enum LSIInputs : byte { Unused = 0, ZoneAlarm = 1, ZoneSilence, ZoneReset, SilenceAll, ResetAll, Fault, ControlInput, SilenceAllSystem, ResetAllSystem}

    /// <summary>
    /// This enum lists the LSI option module types.
    /// </summary>
    public enum LSIOptionModuleType : int
    {
        IM16 = 0
    }

    /// <summary>
    /// This enum lists the LSI output counts.
    /// </summary>
    public enum LSIOutputCounts: int { IM16 = 16 }

    /// <summary>
    /// This enum lists the LSI outputs.
    /// </summary>
    public enum LSIOutputs { NotUsed = 0, Sounder = 1, Fault = 2, VoiceAlarm = 3, PSUFault = 4, ProtectionFault = 5, TXPathFault = 6, FaultResetInput = 7 };

    /// <summary>
    /// This enum lists the remote handles.
    /// </summary>
    public enum LSIRemoteHandles : uint
    {
        /// <summary>
        /// This is a fixed handle number, not an index.
        /// </summary>
        ClearSystemFault = 10011
    }

    /// <summary>
    /// This enum lists the directions for an LSI slave command.
    /// </summary>
    public enum LSISlaveCommands : byte 
    { 
        /// <summary>
        /// Numbered by position: 0 resets the system fault, 1 resets all and 2 mutes all. Changing
        /// the order changes the byte values.
        /// </summary>
        SystemFaultReset = 0, 
        ResetAll, 
        MuteAll 
    }

    /// <summary>
    /// This enum lists the connection quality levels on a Link channel
    /// </summary>
    public enum LinkQuality { Low = 0, Medium = 1, High = 2, Default = 3 };

    /// <summary>
    /// This enum lists the types of time limits that can be placed on usage of live devices.
    /// </summary>
    public enum LivePageLengthType { Universe = 1, Infinite, Custom };

    /// <summary>
    /// This enum lists the settings available for Local Audio Input bundles/channels.
    /// </summary>
    public enum LocalAudioInputBundleSettings { Bundle = 0, Channel = 1};

    /// <summary>
    /// This enum lists the recognized Logic Input Event types
    /// </summary>
    [Serializable]
    public enum LogicInputEventType
    {
        /// <summary>
        /// The enum is serializable and every value is written out explicitly. Keep the existing
        /// numbers when adding members, and append any new member at the end.
        /// </summary>
        [Description("IdNone")]  None = 0,
        [Description("IdControlHandle")] ControlHandle = 1,
        [Description("IdPreRecordedPageCode")] PreRecordedPageCode = 2,
        [Description("IdUserInput")] UserInput = 3,
        [Description("IdSystemMute")] SystemMute = 4,
        [Description("IdZoneState")] ZoneState = 5,
        [Description("IdEmergencyFault")] EmergencyFault = 6,
        [Description("IdEmergencyZoneAlarm")] EmergencyZoneAlarm = 7,
        [Description("IdEmergencyZoneReset")] EmergencyZoneReset = 8,
        [Description("IdEmergencyPageCode")] EmergencyPageCode = 9,
        [Description("IdPageCode")] PageCode = 10,
        [Description("IdCancelRepeatingPage")]CancelRepeatingPage = 11,
        [Description("IdSignalPresent")]SignalPresent = 12,
        [Description("IdEmergencyPageCodeAllZones")] EmergencyPageCodeAllZones = 13,
    }

    /// <summary>
    /// This enum lists the recognized Logic Output Event types
    /// </summary>
    [Serializable]
    public enum LogicOutputEventType
    {
        /// <summary>
        /// The enum is serializable with explicit values. New members take the next unused number.
        /// </summary>
        [Description("IdNone")] None = 0,
        [Description("IdPagingActivity")] PagingActivity = 1,
        [Description("IdControlHandle")] ControlHandle = 2,
        [Description("IdEmergencyMessage")] EmergencyMessage = 3,
        [Description("IdEmergencyIndicator")] EmergencyIndicator = 4,
        [Description("IdPageCode")] PageCode = 5,
        [Description("IdChannelActive")] ChannelActive = 6,
        [Description("IdBarrierGatewayFault")] BarrierGatewayFault = 7,
        [Description("IdSystemTrouble")] SystemTrouble = 8,
        [Description("IdAudioSystemFault")] AudioSystemFault = 9,
        [Description("IdSystemInAlarm")] SystemInAlarm = 10,
        [Description("IdHardwareFaults")] HardwareFaults = 11,
        [Description("IdSystemOperational")] SystemOperational = 12,
        [Description("IdDSPComplexPlaybackStatus")] DSPComplexPlaybackStatus = 13,
        [Description("IdNetworkFaults")] NetworkFaults = 14,
        [Description("IdSIPRegistered")] SIPRegistered = 15,
        [Description("IdCallActive")] CallActive = 16,
        [Description("IdCallHold")] CallHold = 17,
        [Description("IdCallRinging")] CallRinging = 18,
        [Description("IdCallIdle")] CallIdle = 19,
        [Description("IdVolumeUp")] VolumeUp = 20,
        [Description("IdVolumeDown")] VolumeDown = 21,
        [Description("IdFader")] Fader = 22,
        [Description("IdSpecificScene")] SpecificScene = 23,
        [Description("IdScene")] Scene = 24,
        // The VI8 panel treats MonitoredActiveOnly to MonitoredNeonFlicker as one range.
        [Description("IdMonitoredActiveOnly")] MonitoredActiveOnly = 25,
        [Description("IdMonitoredProblemOnly")] MonitoredProblemOnly = 26,
        [Description("IdMonitoredProblemFlicker")] MonitoredProblemFlicker = 27,
        [Description("IdMonitoredNeonFlicker")] MonitoredNeonFlicker = 28,
    }

    /// <summary>
    /// This enum lists the VoIP route maximums.
    /// </summary>
    public enum MS1VoIPLimits : int
    {
        /// <summary>
        /// These are upper bounds. Up to 10 additional VoIP routes and 1000 extensions are allowed.
        /// </summary>
        MaximumNumberOfAdditionalVoIPRoutes = 10,
        MaximumNumberOfExtensions = 1000
    }

    /// <summary>
    /// This enum lists the maximum Id values for Teltetia devices.
    /// </summary>
    public enum MaximumId : byte { VA8600 = 255, VA8150CV = 255, VA4300CV = 255, VA4030 = 255, VA2060 = 255, DS4 = 255, WS4 = 255, DS10 = 255, WS10 = 255, I6 = 255, I8 = 255, O4 = 255, LSI = 255, MS1 = 255, TTS1 = 255, WR1 = 255, VO4e = 255, GUI = 1, ANC = 255, GPIO1 = 255, VI8 = 255, VoIP1 = 255, POTS1 = 255, Zone = 255, EmergencyZone = 255, World = 255 };

    /// <summary>
    /// This enum lists the minimum Id values for Teltetia devices.
    /// </summary>
    public enum MinimumId : byte
    {
        /// <summary>
        /// Every device type has the same value, 1. When several members share a number,
        /// Enum.ToString and Enum.GetName may return any one of those names. Read limits through
        /// the member name, and do not map a number back to a name.
        /// </summary>
        VA8600 = 1,
        VA8150CV = 1,
        VA4300CV = 1,
        VA4030 = 1,
        VA2060 = 1,
        DS4 = 1,
        WS4 = 1,
        DS10 = 1,
        WS10 = 1,
        I6 = 1,
        I8 = 1,
        O4 = 1,
        LSI = 1,
        MS1 = 1,
        TTS1 = 1,
        WR1 = 1,
        GUI = 1,
        VO4e = 1,
        ANC = 1,
        GPIO1 = 1,
        VI8 = 1,
        VoIP1 = 1,
        POTS1 = 1,
        Zone = 1,
        EmergencyZone = 1,
        World = 1,
    };

    /// <summary>
    /// This enum lists the muting modes options available system-wide.
    /// </summary>
    public enum MuteMode { PageInhibit = 1, BGMMute = 2};

    /// <summary>
    /// This enum lists the remote handles tht are implemented by VAXXXX audio power amplifiers.
    /// </summary>
    public enum NetworkAmplifierRemoteHandles : uint
    {
        /// <summary>
        /// The handle numbers are fixed uint values. The 9000 range here is separate from Reset =
        /// 1, and the numbers are not consecutive.
        /// </summary>
        Reset = 1,
        SimulateCardFault = 9001,
        SimulateChassisFault = 9002,
        BandDataClearHistory = 9082,
        detectPLD = 9090,
        stopDetectingPLD = 9091
    }

    /// <summary>
    /// Max is last and acts as the member count. It equals 4, which is the count of the four
    /// members before it. Add any new weighting before Max so the count stays right.
    /// </summary>
    public enum NoiseWeightings { None = 0, A, [Description("IdITYR468")] ITUR468, UserSelectable,Max}

    public enum NonTeltetiaCobraNetDeviceType
    {
        /// <summary>
        /// The values are explicit from 0 to 4. Audia has no Description.
        /// </summary>
        [Description("IdTesiraOneCard")]  TesiraOneCard = 0,
        [Description("IdTesiraTwoCards")]  TesiraTwoCards =1,
        Audia = 2,
        [Description("IdOtherCM1Based")] OtherCM1Based = 3,
        [Description("IdOtherCM2Based")] OtherCM2Based = 4
    }

    public static class NurseCallDefaults
    {
        /// <summary>
        /// These are the default RS-232 settings. The handshake default is RequestToSend, and RTS
        /// and DTR are both enabled by default.
        /// </summary>
        public const BaudRate RS232BaudRate = BaudRate.Baud9600;
        public const StopBits RS232StopBits = StopBits.One;
        public const Parity RS232Parity = Parity.None;
        public const DataBits RS232DataBits = DataBits.Eight;
        public const bool RS232RtsEnable = true;
        public const bool RS232DtrEnable = true;
        public const Handshake RS232FlowControl = Handshake.RequestToSend;
        public const NurseCallProtocol Protocol = NurseCallProtocol.RaulandResponder;
        /// <summary>
        /// This is a field width for the area field, given as a number of characters. Its default
        /// is 5.
        /// </summary>
        public const Int32 RaulandAreaFieldWidth = 5;
        public const bool RaulandLegacyMode = false;
        public const bool PassiveModeEnable = false;
        public const string VoiceName = "Jill";
        public const string VoiceLanguage = "en-US";
        /// <summary>
        /// This registry path is the same as TTSMonitoringDefaults.TTS1RegistryKey. Change both
        /// together.
        /// </summary>
        public const string TTS1RegistryKey = "SOFTWARE\\Teltetia\\TTS-1";
        public const string NurseCallServiceEnableKeyValueName = "Nurse Call Service Enable";
        public const string NurseCallServiceUrl = "net.tcp://{0}:7001/NurseCallService";
    }

    /// <summary>
    /// This enum lists the nurse call protocols.
    /// </summary>
    public enum NurseCallProtocol { [Description("IdNone")] None = 0, [Description("IdRaulandResponderIVV")] RaulandResponder };

    /// <summary>
    /// This enum lists the nurse call request types.
    /// </summary>
    public enum NurseCallRequestType
    {
        /// <summary>
        /// None is 0, the default for a field of this type that has not been set.
        /// </summary>
        None = 0,
        NurseCallSequence,
        RecordedAnnouncement
    }

    /// <summary>
    /// This enum lists the nurse call sequence element types.
    /// </summary>
    public enum NurseCallSequenceElementType 
    {
        /// <summary>
        /// The "FromField" kinds take their text or file from a field, and the "RangeFromField"
        /// kinds take a range within that field.
        /// </summary>
        None = 0,
        Text,
        TextFromField,
        TextRangeFromField,
        AudioFile,
        AudioFileFromField,
        AudioFileRangeFromField 
    }

    /// <summary>
    /// This enum lists the operating modes.
    /// </summary>
    [Flags]
    public enum OperatingModes : uint
    {
        /// <summary>
        /// Each member is a single bit, so a device reports several states at once, for example
        /// 0x00000086 = Configured | Operational | OnNetwork. Test with a mask (mode &amp; Busy) !=
        /// 0 rather than equality. Max is also a bit of its own (0x00002000), so it can be set
        /// alongside the others. Bits 0x00004000 to 0x00200000 and 0x20000000 are not assigned. A
        /// new member must take one of these free bits so it does not overlap an existing one.
        /// </summary>
        ID0 = 0x00000001,	        // Unconfigured
        Configured = 0x00000002,	// The device has been uniquely enumerated (the master has issued an Id0 CommitId command)
        Operational = 0x00000004,
        Busy = 0x00000008,
        Emergency = 0x00000010,	    // There is an emergency cable fault, or speaker fault
        CodeUpdating = 0x00000020,	// The device is busy executing a code update
        Configuring = 0x00000040,	// The device is busy processing a configuration file
        OnNetwork = 0x00000080,	    // The device is on the network
        Testing = 0x00000100,	    // The device is busy
        /// <summary>
        /// "Bit 9" here is 0x00000200, counting from bit 0 = ID0.
        /// </summary>
        TimeSynced = 0x00000200,	// The device shall set its OperatingMode bit 9 if its time has been synced at least once since its last power-up.
        PinLocked = 0x00000400,	    // This bit is used for headphone jack pin 4
        Disabled = 0x00000800,	
        Reset = 0x00001000,	
        Max = 0x00002000,
        SupportsFtps = 0x00400000,
        IsNewHardware = 0x00800000,		// The VA8600 shall set this bit.  SetBits: The VA8600 sets this bit during product initialization, which is after Auto Id occurs.
        IsAnEVariant = 0x01000000,
        ChassisIsActive = 0x02000000,	// This device has acquired its chassis id, and is forwarding messages
        WaitingForFirmwareUpdate = 0x04000000,  // The VA8600's MCF5213 has been updated with new code and a reset is needed
        MCF5213HasNewFlash = 0x08000000, 	    // The VA8600's MCF5213 has had a flash update and a reset is needed
        IsTTS2Device = 0x10000000,	            // This device is a TTS-2 device
        LiveControlDirty = 0x40000000, 	// The VA8600 has sent the last of its control object updates, and has gone to sleep until a live control link is used.
        EmergencyDevice = 0x80000000  	// This device is the current Emergency Device
    };

    /// <summary>
    /// This enum lists the output channel type value.
    /// </summary>
    public enum OutputChannelTypeValue { Smart = 0, Dumb }

    /// <summary>
    /// This enum lists the output sensitivities that are offered as optins to the user.
    /// </summary>
    public enum OutputSensitivityType {Unity = 0, Minus10, Plus4, Minus6}

    /// <summary>
    /// This enum lists the POTS channel auto disconnection options.
    /// </summary>
    public enum POTS1AutoDisconnection
    {
        [Description("None")] None = 1,
        [Description("Loop Drop")] LoopDrop = 2,
        [Description("Call Progress")] CallProcess = 3,
        [Description("Loop Drop + Call Progress")] LoopDropAndCallProcess = 4
    };

    /// <summary>
    /// This enum lists the POTS country code options.
    /// </summary>
    public enum POTS1CountryCode : uint
    {
        /// <summary>
        /// These numbers are not the same as VoIP1CountryCode for the same country. From Cyprus
        /// onward they differ, for example Cyprus is 13 here and 14 there. Convert between the two
        /// enums by name, never by casting the number. The Description text is the display name for
        /// members whose identifier needs an underscore.
        /// </summary>
        Invalid_CountryCode = 0,
        Argentina = 1,
        Australia = 2,
        Austria = 3,
        Bahrain = 4,
        Belgium = 5,
        Brazil = 6,
        Bulgaria = 7,
        Canada = 8,
        Chile = 9,
        China = 10,
        Colombia = 11,
        Croatia = 12,
        Cyprus = 13,
        [Description("Czech Republic")] Czech_Republic = 14,
        Denmark = 15,
        Ecuador = 16,
        Egypt = 17,
        [Description("El Salvador")]El_Salvador = 18,
        Finland = 19,
        France = 20,
        Germany = 21,
        Greece = 22,
        Guam = 23,
        [Description("Hong Kong")]Hong_Kong = 24,
        Hungary = 25,
        Iceland = 26,
        India = 27,
        Indonesia = 28,
        Ireland = 29,
        Israel = 30,
        Italy = 31,
        Japan = 32,
        Jordan = 33,
        Kazakhstan = 34,
        Kuwait = 35,
        Latvia = 36,
        Lebanon = 37,
        Luxembourg = 38,
        Macao = 39,
        Malaysia = 40,
        Malta = 41,
        Mexico = 42,
        Morocco = 43,
        Netherlands = 44,
        [Description("New Zealand")] New_Zealand = 45,
        Nigeria = 46,
        Norway = 47,
        Oman = 48,
        Pakistan = 49,
        Peru = 50,
        Philippines = 51,
        Poland = 52,
        Portugal=53,
        Romania = 54,
        Russia = 55,
        [Description("Saudi Arabia")]
        Saudi_Arabia = 56,
        Singapore = 57,
        Slovakia = 58,
        Slovenia = 59,
        [Description("South Africa")]
        South_Africa = 60,
        [Description("South Korea")]
        South_Korea = 61,
        Spain = 62,
        Sweden = 63,
        Switzerland = 64,
        Syria = 65,
        Taiwan = 66,
        TBR21 = 67,
        Thailand = 68,
        UAE=69,
        [Description("United Kingdom")]United_Kingdom=70,
        USA=71,
        Yemen=72,
        AgencyDependent = 73
    };

    /// <summary>
    /// This class lists the POTS limits that are recognized by the device.
    /// </summary>
    public static class POTS1Limits
    {
        /// <summary>
        /// Each pair gives a lower and an upper bound for the setting. The hybrid balance range 0
        /// to 255 matches one byte.
        /// </summary>
        public const int HybridBalanceMin = 0, HybridBalanceMax = 255;
        /// <summary>
        /// The minimum off time (80) is larger than the minimum on time (40). Check each value
        /// against its own pair.
        /// </summary>
        public const int DtmfToneOffDurationMin = 80, DtmfToneOffDurationMax = 1000;
        public const int DtmfToneOnDurationMin = 40, DtmfToneOnDurationMax = 1000;
    }


    /// <summary>
    /// This enum lists the POTS line fault states.
    /// </summary>
    public enum POTS1LineFaultMessage :byte
    {
        /// <summary>
        /// The value is stored as a byte. NoFault is 0, so any non-zero value is a fault.
        /// </summary>
        [Description("No Fault")] NoFault = 0,
        [Description("Overcurrent Fault")] Overcurrent = 1,
        [Description("Undervoltage Fault")] Undervoltage = 2,
        [Description("Undercurrent Fault")] Undercurrent = 3,
        [Description("Overvoltage Fault")] Overvoltage = 4,
        [Description("Polarity Reversal Fault")] PolarityReversal = 5
    }

    /// <summary>
    /// This enum lists the POTS ring count options.
    /// </summary>
    public enum POTS1RingCount
    {
        /// <summary>
        /// Here the value equals the number of rings, from 1 to 5. No member has the value 0.
        /// </summary>
        [Description("1 Ring")] Ring1 = 1,
        [Description("2 Rings")] Ring2 = 2,
        [Description("3 Rings")] Ring3 = 3,
        [Description("4 Rings")] Ring4 = 4,
        [Description("5 Rings")] Ring5 = 5,
    };

    /// <summary>
    /// This enum lists the Page Active relay action types.
    /// </summary>
    public enum PageActiveRelayActionType : byte
    {
        /// <summary>
        /// This has the same shape and values as SystemFaultActionType. The two enums are separate
        /// types and need a cast to convert.
        /// </summary>
        StaticHigh = 0,
        StaticLow,
        PulseHigh,
        PulseLow
    }

    /// <summary>
    /// This enum lists the number of paging inputs channels on VISIs.
    /// </summary>
    public enum PagingInputChannels : int
    {
        /// <summary>
        /// The value is the channel count: VI6 has 4 paging inputs and VI8 has 8.
        /// </summary>
        VI6 = 4,
        VI8 = 8
    }

    /// <summary>
    /// This enum lists the priority levels of pages.
    /// </summary>
    public enum PagingPriority : byte { None = 0, Low, Medium, High, Urgent, EmergencyLow, EmergencyMedium, EmergencyHigh, EmergencyUrgent}

    /// <summary>
    /// This enum lists the paging station audio source states.
    /// </summary>
    public enum PagingStationAudioSources : byte
    {
        /// <summary>
        /// None is 0, so a byte that has not been set reads as None.
        /// </summary>
        None = 0,
        Local,
        Remote
    };

    /// <summary>
    /// This enum lists the paging station auxiliary port modes.
    /// </summary>
    public enum PagingStationAuxPortModes : byte
    {
        /// <summary>
        /// The Description values are resource keys, not display text.
        /// </summary>
        [Description("IdPagingStationAuxPortDisabledMode")] Disabled = 0,
        [Description("IdRemoteControl")]  RemoteControl,
        [Description("IdAuxiliaryMicrophone")] AuxiliaryMicrophone,
        [Description("IdPagingStationAuxPortSecurityAccessMode")] SecurityAccess,
        [Description("IdRS232RemoteControlViaLSI16")] RemoteControlViaLSI
    };

    /// <summary>
    /// This enum lists the paging station PTT sources.
    /// </summary>
    public enum PagingStationPTTSources : byte
    {
        /// <summary>
        /// None is 0, and Serial is 3.
        /// </summary>
        None = 0,
        Local,
        Discrete,
        Serial
    };

    /// <summary>
    /// This enum lists the paging station security locking methods.
    /// </summary>
    public enum PagingStationSecurityLockingMethods : byte 
    {
        /// <summary>
        /// None is 0.
        /// </summary>
        None = 0,
        Discrete,
        Serial
    };

    /// <summary>
    /// This enum lists the paging station VAM-1 page code options.
    /// </summary>
    public enum PagingStationVAM1PageCodeOptions : byte
    {
        /// <summary>
        /// None is 0. The other options are numbered 1 to 3 in declaration order.
        /// </summary>
        None = 0,
        FollowPagingStation,
        UseSpecificPageCode,
        UseExclusivePageCode
    }

    /// <summary>
    /// This enum lists the default power capacities in watts.
    /// </summary>
    public enum PowerCapabilitiesInWatts : int { VA8600=2400, VA8150CV = 1200, VA4300CV=1200  };

    /// <summary>
    /// This enum lists the preamble modes.
    /// </summary>
    [Serializable]
    public enum PreambleMode : byte { Universe = 0, World, Custom };

    /// <summary>
    /// This enum lists the number of predefined page codes for each model.
    /// </summary>
    public enum PredefinedPageCodeCount: int
    {
        /// <summary>
        /// The value is the page-code count itself (4 or 10), not an index.
        /// </summary>
        xS4 = 4,
        xS10 = 10
    }

    /// <summary>
    /// This enum lists the QoS modes.
    /// </summary>
    public enum QoS { ToS = 1, DiffServ}

    /// <summary>
    /// This enum lists the DiffServ QoS modes.
    /// </summary>
    public enum QoSDiffServMode { CS0 = 1, CS1, AF11, AF12, AF13, CS2, AF21, AF22, AF23, CS3, AF31, AF32, AF33, CS4, AF41, AF42, AF43, CS5, EF, CS6, CS7 }

    /// <summary>
    /// This enum lists the actions that can be taken while idle, and a page was coming through that had the 'Repeated' bit set.
    /// </summary>
    public enum RepeatingPageAction : byte
    { 
        /// <summary>
        /// NoRepetition is 2 and sits between Cancel and Abort. Keep these numbers fixed.
        /// </summary>
        None = 0, 
        Cancel = 1, 
        [Description("IdNoRepetition")]  NoRepetition = 2, 
        Abort = 3, 
        User = 4,
        AllActions = 5
    }

    /// <summary>
    /// This enum lists the SIP registration status.
    /// </summary>
    public enum SIPRegistrationStatus : byte { [Description("IdInvalidStatus")] InvalidStatus = 0, Unregistered = 1, Registered = 2 };

    /// <summary>
    /// This enum lists the SIP transports.
    /// </summary>
    public enum SIPTransport { UDP = 1, TCP, TLS }

    /// <summary>
    /// This enum lists the available SMTP authentication modes.
    /// </summary>
    public enum SMTPAuthenticationTypes {ToBeDefined = 0}

    /// <summary>
    /// This enum lists the defaults for the SMTP.
    /// </summary>
    public enum SMTPConstants { None = 0, Port = 25 }

    /// <summary>
    /// This enum lists the Schedule Event repeat modes.
    /// </summary>
    public enum ScheduleEventRepeatMode { Once = 0, RepeatEveryXMins, PlayOneMessageEveryXMins }

    /// <summary>
    /// This enum lists the various types of events that can be scheudled for playback. 
    /// </summary>
    public enum ScheduleEventType
    { 
        Background = 0, 
        UserAudioInput = 1, 
        /// <summary>
        /// This numbering is not the same as ScheduleEventTypeValue. For example,
        /// RecordedAnnouncement is 3 here and 1 there, and Background is 0 here and 2 there.
        /// Convert between them by name.
        /// </summary>
        ControlHandle = 2,
        RecordedAnnouncement = 3,
        DigitalSignage = 4,
    };

    /// <summary>
    /// This enum lists the various types of events that can be scheudled for playback. 
    /// </summary>
    public enum ScheduleEventTypeValue
    {
        /// <summary>
        /// The values start at 1, so 0 is not a member.
        /// </summary>
        RecordedAnnouncement = 1,
        Background = 2,
        UserAudioInput = 3,
        DigitalOutput  = 4
    };

    /// <summary>
    /// This enum lists the signal present report modes.
    /// </summary>
    public enum SignalPresentMode { ControlInput = 0, Vox }

    /// <summary>
    /// This enum lists the sound file format options.
    /// </summary>
    [FlagsAttribute]
    public enum SoundFileInfo : uint
    {
        /// <summary>
        /// The value is packed into three fields. The low 16 bits hold the sample encoding
        /// (SF_FORMAT_SUBMASK), bits 16 to 27 hold the container (SF_FORMAT_TYPEMASK) and bits 28
        /// to 29 hold the byte order (SF_FORMAT_ENDMASK). For example, WAV with 16-bit PCM is
        /// 0x010000 | 0x0002 = 0x010002, and 0x010002 &amp; SF_FORMAT_TYPEMASK gives back 0x010000.
        /// Container values are counters, not single bits: AU (0x030000) contains the WAV bit
        /// (0x010000). HasFlag(SF_FORMAT_WAV) is therefore true for AU. Compare the masked field
        /// for equality instead.
        /// </summary>
        SF_FORMAT_WAV = 0x010000,
        SF_FORMAT_AIFF = 0x020000,
        SF_FORMAT_AU = 0x030000,
        SF_FORMAT_RAW = 0x040000,
        SF_FORMAT_PAF = 0x050000,
        SF_FORMAT_SVX = 0x060000,
        SF_FORMAT_NIST = 0x070000,
        SF_FORMAT_VOC = 0x080000,
        SF_FORMAT_IRCAM = 0x0A0000,
        SF_FORMAT_W64 = 0x0B0000,
        SF_FORMAT_MAT4 = 0x0C0000,
        SF_FORMAT_MAT5 = 0x0D0000,
        SF_FORMAT_PVF = 0x0E0000,
        SF_FORMAT_XI = 0x0F0000,
        SF_FORMAT_HTK = 0x100000,
        SF_FORMAT_SDS = 0x110000,
        SF_FORMAT_AVR = 0x120000,
        SF_FORMAT_WAVEX = 0x130000,
        SF_FORMAT_SD2 = 0x160000,
        SF_FORMAT_FLAC = 0x170000,
        SF_FORMAT_CAF = 0x180000,
        SF_FORMAT_WVE = 0x190000,
        SF_FORMAT_OGG = 0x200000,
        SF_FORMAT_MPC2K = 0x210000,
        SF_FORMAT_RF64 = 0x220000,
        SF_FORMAT_PCM_S8 = 0x0001,
        SF_FORMAT_PCM_16 = 0x0002,
        SF_FORMAT_PCM_24 = 0x0003,
        SF_FORMAT_PCM_32 = 0x0004,
        SF_FORMAT_PCM_U8 = 0x0005,
        SF_FORMAT_FLOAT = 0x0006,
        SF_FORMAT_DOUBLE = 0x0007,
        SF_FORMAT_ULAW = 0x0010,
        SF_FORMAT_ALAW = 0x0011,
        SF_FORMAT_IMA_ADPCM = 0x0012,
        SF_FORMAT_MS_ADPCM = 0x0013,
        SF_FORMAT_GSM610 = 0x0020,
        SF_FORMAT_VOX_ADPCM = 0x0021,
        SF_FORMAT_G721_32 = 0x0030,
        SF_FORMAT_G723_24 = 0x0031,
        SF_FORMAT_G723_40 = 0x0032,
        SF_FORMAT_DWVW_12 = 0x0040,
        SF_FORMAT_DWVW_16 = 0x0041,
        SF_FORMAT_DWVW_24 = 0x0042,
        SF_FORMAT_DWVW_N = 0x0043,
        SF_FORMAT_DPCM_8 = 0x0050,
        SF_FORMAT_DPCM_16 = 0x0051,
        SF_FORMAT_VORBIS = 0x0060,
        /// <summary>
        /// SF_ENDIAN_FILE is zero. A masked result of 0 means "file default", not "no byte order
        /// given", and HasFlag(SF_ENDIAN_FILE) is true for every value.
        /// </summary>
        SF_ENDIAN_FILE = 0x00000000,
        SF_ENDIAN_LITTLE = 0x10000000,
        SF_ENDIAN_BIG = 0x20000000,
        SF_ENDIAN_CPU = 0x30000000,
        /// <summary>
        /// The three masks do not overlap, and together they cover every member above. A new member
        /// must stay inside one field.
        /// </summary>
        SF_FORMAT_SUBMASK = 0x0000FFFF,
        SF_FORMAT_TYPEMASK = 0x0FFF0000,
        SF_FORMAT_ENDMASK = 0x30000000,
        /// <summary>
        /// The names the interworld compression settings use: FLAC carries 16-bit PCM, which FLAC
        /// always keeps lossless, so Codec_Lossless adds no bits; Ogg carries Vorbis.
        /// </summary>
        FLAC = SF_FORMAT_FLAC,
        Codec_PCM = SF_FORMAT_PCM_16,
        Codec_Lossless = 0x00000000,
        OggContainer = SF_FORMAT_OGG,
        Codec_Vorbis = SF_FORMAT_VORBIS,
    }

    /// <summary>
    /// This enum lists the system fault action types.
    /// </summary>
    public enum SystemFaultActionType : byte
    {
        /// <summary>
        /// This has the same values as PageActiveRelayActionType, but it is a separate type.
        /// </summary>
        StaticHigh = 0,
        StaticLow,
        PulseHigh,
        PulseLow
    }

    /// <summary>
    /// This enum lists the limits on system mute features.
    /// </summary>
    public enum SystemMuteLimits : byte
    {
        /// <summary>
        /// At most 2 source devices are allowed, each with 1 mute input, which gives at most 2
        /// inputs in all.
        /// </summary>
        MaximumNumberOfSystemMuteSourceDevices = 2,
        MaximumNumberOfSystemMuteInputsPerSource = 1
    }

    /// <summary>
    /// This enum lists the TFTP modes.
    /// </summary>
    public enum TFTPServerMode { None = 1, Static, [Description("DHCP 66")] DHCP66, Custom }

    /// <summary>
    /// This is a class to house the registry keys postfixes
    /// </summary>
    public static class TTSMonitoringDefaults
    {
        /// <summary>
        /// This registry path is the same as NurseCallDefaults.TTS1RegistryKey.
        /// </summary>
        public const string TTS1RegistryKey = "SOFTWARE\\Teltetia\\TTS-1";
        public const string TTSMonitoringServiceEnableKeyValueName = "Monitoring Service Enable";
        public const string TTSUpdatingEnableKeyValueName = "TTS Updating Enable";
        /// <summary>
        /// These are adapter names. Port 1 maps to "Connection 4" and port 2 to "Connection 3".
        /// </summary>
        public const string TTSPortName1 = "Local Area Connection 4";
        public const string TTSPortName2 = "Local Area Connection 3";

        /// <summary>
        /// These are thresholds, compared as float.
        /// </summary>
        public const float MaxTemp = 65.0f;
        public const float MinFanSpeed = 3000;
        /// <summary>
        /// This is an index, not a count.
        /// </summary>
        public const Int32 CPUFanIndex = 1;

    }

    /// <summary>
    /// This enum lists the various types of time synchornisation modes
    /// </summary>
    public enum TimeSynchronisationMode { [Description("Sync To Teltetia World Time")] SyncToHost = 1, SNTP }

    /// <summary>
    /// This enum lists the UPS types.
    /// </summary>
    public enum UPSType : byte { APC = 0, NonAPC };

    /// <summary>
    /// This enum lists the return codes
    /// </summary>
    public enum VAXXXXFaultReturnCodes { Failed = 0, AllOK = 1, Busy = 2, Again = 3, NotConfigured = 4 };

    /// <summary>
    /// This enum lists the daisy chaining configuration for the SI connector on VISI.
    /// </summary>
    public enum VI8SIDaisyChainingConfiguraton {[Description("IdAControlInputOrUnused")] SIConnectedToCIorUnused = 0, [Description("IdMonitoringSOOfAnotherVI8")] SIConnectedToAnotherSO};

    /// <summary>
    /// This enum lists the daisy chaining configuraton for the SO connector on VISI.
    /// </summary>
    public enum VI8SODaisyChainingConfiguraton {[Description("IdAFirePanel")]   FirePanel = 0, [Description("IdSIOfAnotherVI8InAMonitoredDaisyChain")] SoConnectedToAnotherSI};

    /// <summary>
    /// This enum lists the valid certificates.
    /// </summary>
    public enum VoIP1Certificate 
    {
        [Description("IdFullyVerify")]  FullyVerify = 1,
        Trust,
        Keyword,
        [Description("IdAcceptAll")] AcceptAll
    };

    /// <summary>
    /// This enum lists the valid codecs.
    /// </summary>
    public enum VoIP1Codec : byte
    {
        /// <summary>
        /// The values start at 1, so default(VoIP1Codec), which is 0, is not a member.
        /// </summary>
        [Description("G.722")] G722 = 1,
        [Description("G.711U")] G711U, 
        [Description("G.711A")]  G711A,
        [Description("G.729AB")] G729AB, 
        [Description("G.723.1")] G7231
    };

    /// <summary>
    /// This enum lists the VoIP country codes.
    /// </summary>
    public enum VoIP1CountryCode : uint
    {
        /// <summary>
        /// This numbering differs from POTS1CountryCode, because Cuba, Iraq, Sri Lanka, Turkey,
        /// Ukraine, Vietnam and User_Defined shift the later values. Do not cast between the two
        /// enums.
        /// </summary>
        Invalid_CountryCode = 0,
        Argentina = 1,
        Australia = 2,
        Austria = 3,
        Bahrain = 4,
        Belgium = 5,
        Brazil = 6,
        Bulgaria = 7,
        Canada = 8,
        Chile = 9,
        China = 10,
        Colombia = 11,
        Croatia = 12,
        Cuba = 13,
        Cyprus = 14,
        [Description("Czech Republic")]Czech_republic = 15,
        Denmark = 16,
        Ecuador = 17,
        Egypt = 18,
        [Description("El Salvador")]El_Salvador = 19,
        Finland = 20,
        France = 21,
        Germany = 22,
        Greece = 23,
        Guam = 24,
        [Description("Hong Kong")] Hong_Kong = 25,
        Hungary = 26,
        Iceland = 27,
        India = 28,
        Indonesia = 29,
        Iraq = 30,
        Ireland = 31,
        Israel = 32,
        Italy = 33,
        Japan = 34,
        Jordan = 35,
        Kazakhstan = 36,
        Kuwait = 37,
        Latvia = 38,
        Lebanon = 39,
        Luxembourg = 40,
        Macao = 41,
        Malaysia = 42,
        Malta = 43,
        Mexico = 44,
        Morocco = 45,
        Netherlands = 46,
        [Description("New Zealand")]New_Zealand = 47,
        Nigeria = 48,
        Norway = 49,
        Oman = 50,
        Pakistan = 51,
        Peru = 52,
        Philippines = 53,
        Poland = 54,
        Portugal = 55,
        Romania = 56,
        Russia = 57,
        [Description("Saudi Arabia")]Saudi_Arabia = 58,
        Singapore = 59,
        Slovakia = 60,
        Slovenia = 61,
        [Description("South Africa")]South_Africa = 62,
        [Description("South Korea")]South_Korea = 63,
        Spain = 64,
        [Description("Sri Lanka")]Sri_Lanka = 65,    
        Sweden = 66,
        Switzerland = 67,
        Syria = 68,
        Taiwan = 69,
        Thailand = 70,
        Turkey = 71,
        Ukraine = 72,
        UAE = 73,
        [Description("United Kingdom")] United_Kingdom = 74,
        USA = 75,
        Vietnam = 76,
        Yemen = 77,
        [Description("User Defined")]User_Defined = 78,
        AgencyDependent = 79
    };

    /// <summary>
    /// This enum lists the DTMF SIP INFO method options.
    /// </summary>
    public enum VoIP1DTMFSIPInfo 
    { 
        /// <summary>
        /// The values start at 1, so default(VoIP1DTMFSIPInfo), which is 0, is not a member.
        /// </summary>
        Off = 1, 
        Normal, 
        Simple 
    }

    /// <summary>
    /// This enum lists the encoding rates.
    /// </summary>
    public enum VoIP1EncodingRate 
    {
        /// <summary>
        /// Only two rates exist. The Description text is the rate shown to the user.
        /// </summary>
        [Description("5.3")]Rate5Point3 = 1, 
        [Description("6.3")]Rate6Point3 
    }

    /// <summary>
    /// This enum lists the keep alive modes.
    /// </summary>
    public enum VoIP1KeepAliveMode 
    { 
        /// <summary>
        /// None is 1 here, not 0. A zero value is not a member.
        /// </summary>
        None = 1, 
        Options, 
        Register, 
        CRLF 
    }

    /// <summary>
    /// This enum lists the PRACK options.
    /// </summary>
    public enum VoIP1Prack 
    { 
        /// <summary>
        /// None is 1, not 0.
        /// </summary>
        None = 1,
        Supported, 
        Required
    }

    /// <summary>
    /// This enum lists the proxy vendors.
    /// </summary>
    public enum VoIP1ProxyVendor 
    { 
        /// <summary>
        /// Generic is 1. The other vendors follow in order from 2 to 8.
        /// </summary>
        Generic = 1, 
        [Description("Avaya SEC")] AvayaSEC, 
        [Description("Avaya SM")]AvayaSM, 
        [Description("Avaya IP Office")]AvayaIPOffice,
        [Description("Avaya CS 1000")]AvayaCS1000,
        Cisco, 
        ShoreTel,
        Lync
    }

    /// <summary>
    /// This enum lists the number of rings that can be configured on the VO4e.
    /// </summary>
    public enum VoIP1RingCount 
    { 
        /// <summary>
        /// The stored value is one more than the ring count: Immediately = 1, Ring1 = 2, Ring3 = 4.
        /// POTS1RingCount, by contrast, stores the ring count itself.
        /// </summary>
        Immediately = 1, 
        [Description("1 Ring")] Ring1,
        [Description("2 Rings")] Ring2, 
        [Description("3 Rings")] Ring3, 
    }

    /// <summary>
    /// This enum lists the SRTP options.
    /// </summary>
    public enum VoIP1SRTP 
    { 
        /// <summary>
        /// Disabled is 1. The options get stricter as the value rises, up to Required = 4.
        /// </summary>
        Disabled = 1, 
        Allowed, 
        Preferred, 
        Required 
    };

    /// <summary>
    /// This enum lists the session refresher options.
    /// </summary>
    public enum VoIP1SessionRefresher 
    { 
        /// <summary>
        /// The values start at 1.
        /// </summary>
        Auto = 1, 
        UAS, 
        UAC, 
        Local, 
        Peer 
    };

    /// <summary>
    /// This enum lists the various levels of volumes supported by the WS-1
    /// </summary>
    public enum WS1DefaultLevels 
    { 
        /// <summary>
        /// These are the bounds of the volume range: 0 is the minimum and 100 is the maximum.
        /// </summary>
        Minimum = 0, 
        Maximum = 100
    };

    /// <summary>
    /// This enum lists the world features.
    /// </summary>
    public enum WorldFeaturesType : int 
    { 
        /// <summary>
        /// The values are 0 and 1, in declaration order.
        /// </summary>
        ZoneSplitId, 
        liveInterworldStreamingLinkQuality 
    }

    /// <summary>
    /// This enum lists the zone mute mode bits.
    /// </summary>
    public enum ZoneMuteModeMask : int
    {
        /// <summary>
        /// These are mask bits. BackgroundMuted takes 2 only because it follows 1. A member added
        /// after it would get 3, which overlaps both bits, so give any new member an explicit power
        /// of two.
        /// </summary>
        PagingInhibited = 1,
        BackgroundMuted,
    }

}
