-- Project database (.vop) schema: every table and column the data-access classes of this part read or
-- write, in SQL Server Compact type names. Built into the TeltetiaProject template at build time.

CREATE TABLE [AudioFile] (
    [AudioFileId] integer PRIMARY KEY,
    [AudioFileNo] int,
    [FileName] nvarchar,
    [AudioFileType] tinyint
);

CREATE TABLE [BandData] (
    [ImpedanceMonitoringId] int,
    [DeviceKeyId] int,
    [DeviceTypeId] int,
    [Enable] bit,
    [CenterFrequency] int,
    [BandWidth] int,
    [NominalLevel] float,
    [Tolerance] tinyint,
    [ToneGeneratorLevel] float
);

CREATE TABLE [CallAction] (
    [PrimaryKey] integer PRIMARY KEY,
    [DeviceTypeId] int,
    [DeviceKeyId] int,
    [LineNumber] tinyint,
    [DeviceControlInputId] int,
    [ActionId] int,
    [Action] tinyint,
    [PageNowPrompt] bit,
    [PageEndingPrompt] bit,
    [PageRecordedPrompt] bit,
    [TransmitWhenHangUp] bit,
    [RepeatingPageAction] tinyint
);

CREATE TABLE [CobraNetReceiver] (
    [PrimaryKey] integer PRIMARY KEY,
    [Id] tinyint,
    [Enabled] bit,
    [Type] tinyint,
    [NonTeltetiaCobraNetDeviceId] int
);

CREATE TABLE [CobraNetReceiverAssignment] (
    [PrimaryKey] integer PRIMARY KEY,
    [CobraNetReceiverId] int,
    [DeviceId] tinyint,
    [DeviceType] tinyint,
    [NonTeltetiaBundleId] int
);

CREATE TABLE [CobraNetTransmitter] (
    [PrimaryKey] integer PRIMARY KEY,
    [Id] tinyint,
    [Enabled] bit,
    [Type] tinyint,
    [NonTeltetiaCobraNetDeviceId] int
);

CREATE TABLE [CobraNetTransmitterAssignment] (
    [PrimaryKey] integer PRIMARY KEY,
    [CobraNetTransmitterId] int,
    [DeviceId] tinyint,
    [DeviceType] tinyint,
    [Bundle] int,
    [BundleIndex] tinyint,
    [NonTeltetiaBundleId] int,
    [CobraNetBackgroundInputId] int
);

CREATE TABLE [ConfigVersion] (
    [ConfigVersionId] integer PRIMARY KEY,
    [Version] int,
    [SourceMachine] float,
    [ProjectCreationTime] datetime,
    [ProjectCompilationTime] datetime
);

CREATE TABLE [ControlHandle] (
    [ControlHandleId] integer PRIMARY KEY,
    [Description] nvarchar,
    [HandleId] int,
    [Name] nvarchar,
    [WorldId] int,
    [InitialValue] int,
    [InputSource] tinyint,
    [DefaultState] bit
);

CREATE TABLE [ControlHandleControlInput] (
    [PrimaryKey] integer PRIMARY KEY,
    [ControlHandleId] int,
    [DeviceControlInputId] int
);

CREATE TABLE [ControlHandleControlOutput] (
    [PrimaryKey] integer PRIMARY KEY,
    [ControlHandleId] int,
    [DeviceControlOutputId] int
);

CREATE TABLE [ControlOutput_DigitalOutputEvent] (
    [ControlHandleId] int,
    [DigitalOutputEventId] int
);

CREATE TABLE [Device_AudioInputChannel] (
    [DeviceAudioInputChannelId] integer PRIMARY KEY,
    [CompLimiter_Attack] float,
    [CompLimiter_Ratio] float,
    [CompLimiter_Release] float,
    [CompLimiter_Enabled] bit,
    [CompLimiter_Threshold] float,
    [CompLimiter_SoftKnee] bit,
    [Description] nvarchar,
    [DeviceKeyId] int,
    [DeviceTypeId] int,
    [Id] tinyint,
    [InputChannelTypeId] int,
    [InputGainTrim] float,
    [InputTypeId] int,
    [Name] nvarchar,
    [FinalLevelTrim] float,
    [Bundle] int,
    [BundleIndex] tinyint,
    [Channel] tinyint,
    [PhantomPower] bit,
    [PageCodeId] int,
    [EmergencyPageCodeId] int,
    [PreambleGainTrim] float,
    [SignalPresent] tinyint,
    [SourceType] tinyint,
    [VoxId] int,
    [AGCDynamics_Enabled] bit,
    [AGCDynamicsId] int
);

CREATE TABLE [Device_AudioOutputChannel] (
    [DeviceAudioOutputChannelId] integer PRIMARY KEY,
    [Id] tinyint,
    [DeviceKeyId] int,
    [PARMPriority] tinyint,
    [DeviceTypeId] int,
    [Name] nvarchar,
    [Description] nvarchar,
    [CompLimiter_Attack] float,
    [CompLimiter_Ratio] float,
    [CompLimiter_Release] float,
    [CompLimiter_Enabled] bit,
    [CompLimiter_Threshold] float,
    [PreDelay] float,
    [OutputType] int,
    [FinalLevelTrim] float,
    [ZoneId] int,
    [PostDynamicsLevelTrim] float,
    [CompLimiter_SoftKnee] bit,
    [PreDelay_Enabled] bit,
    [Ducker_Attack] float,
    [Ducker_Release] float,
    [Ducker_Threshold] float,
    [Ducker_Depth] float,
    [Ducker_HoldTime] float,
    [Ducker_Enabled] bit,
    [OutputLimiter_Enabled] bit,
    [TieCrossOverPair] bit,
    [PostDelay] float,
    [PostDelay_Enabled] bit,
    [EmergencyZoneId] int,
    [Power] int,
    [Impedance] tinyint,
    [BackupChannelId] int,
    [ReactivateWhenFaultInputClears] bit,
    [MuteWhileFaultActive] bit,
    [FaultInputActiveHigh] bit,
    [OutputSensitivity] int,
    [PostDelayUnit] tinyint,
    [ANC_Enabled] bit,
    [EldCount] int,
    [Gain] tinyint,
    [OutputChannelType] int,
    [ClusterElement] int,
    [CobranetInputEnabled] bit,
    [ELDType] tinyint
);

CREATE TABLE [Device_BiquadEq] (
    [DeviceBiquadEqId] integer PRIMARY KEY,
    [DeviceKeyId] int,
    [DeviceTypeId] int,
    [BiquadEqOrderId] int,
    [BiquadEqTypeId] int,
    [Frequency] float,
    [Gain] float,
    [IsActive] bit,
    [Q] float,
    [Id] tinyint,
    [DeviceAudioInputChannelId] int,
    [DeviceAudioOutputChannelId] int
);

CREATE TABLE [Device_ControlInput] (
    [DeviceControlInputId] integer PRIMARY KEY,
    [DeviceTypeId] int,
    [Id] int,
    [DeviceKeyId] int,
    [Name] nvarchar,
    [Description] nvarchar,
    [LogicInputEventType] tinyint,
    [StepSize] tinyint,
    [InputActionType] int,
    [MinRange] tinyint,
    [MaxRange] tinyint,
    [ThresholdLow] tinyint,
    [ThresholdHigh] tinyint
);

CREATE TABLE [Device_ControlOutput] (
    [DeviceControlOutputId] integer PRIMARY KEY,
    [DeviceTypeId] int,
    [Id] int,
    [DeviceKeyId] int,
    [Name] nvarchar,
    [Description] nvarchar,
    [OutputType] int,
    [LogicOutputEventType] tinyint,
    [PulseTime] int,
    [OutputActionType] int
);

CREATE TABLE [Device_Crossover] (
    [DeviceCrossoverId] integer PRIMARY KEY,
    [Id] tinyint,
    [DeviceAudioOutputChannelId] int,
    [Crossover_Type] int,
    [Crossover_Frequency] float,
    [Crossover_SubType] int,
    [Crossover_Enabled] bit,
    [Crossover_PhaseReverse] bit
);

CREATE TABLE [Device_EmergencyPageCode] (
    [DeviceEmergencyPageCodeId] integer PRIMARY KEY,
    [DeviceKeyId] int,
    [DeviceTypeId] int,
    [EmergencyPageCodeId] int,
    [InputKeyId] int
);

CREATE TABLE [Device_EmergencyZone] (
    [DeviceEmergencyZoneId] integer PRIMARY KEY,
    [DeviceTypeId] int,
    [DeviceKeyId] int,
    [EmergencyZoneId] int,
    [Name] nvarchar,
    [Description] nvarchar,
    [EmergencyMessageId] int
);

CREATE TABLE [Device_PageCode] (
    [devicePageCodeId] integer PRIMARY KEY,
    [DeviceKeyId] int,
    [DeviceTypeId] int,
    [PageCodeId] int,
    [InputKeyId] int
);

CREATE TABLE [Device_Preamble] (
    [Device_PreambleId] integer PRIMARY KEY,
    [AudioFileId] int,
    [DeviceKeyId] int,
    [DeviceTypeId] int,
    [PriorityId] int,
    [MaxPriority] tinyint
);

CREATE TABLE [Dictionary] (
    [DictionaryId] integer PRIMARY KEY,
    [Key] nvarchar,
    [Value] nvarchar
);

CREATE TABLE [DigitalControlInput] (
    [DeviceControlInputId] int,
    [LogicLevel] tinyint,
    [ActiveState] tinyint
);

CREATE TABLE [DigitalOutputEvent] (
    [DigitalOutputEventId] integer PRIMARY KEY,
    [DigitalOutputEventType] int,
    [RepeatModeType] int,
    [RepititionRate] int,
    [SetValue] tinyint
);

CREATE TABLE [DigitalSignageEvent] (
    [DigitalSignageEventId] integer PRIMARY KEY,
    [Duration] int,
    [SignageText] nvarchar
);

CREATE TABLE [ELD] (
    [ELDId] integer PRIMARY KEY,
    [MACAddress] nvarchar,
    [Location] nvarchar,
    [DeviceAudioOutputChannelId] int
);

CREATE TABLE [EmailNotification] (
    [EmailNotificationId] integer PRIMARY KEY,
    [MS1PrimaryKey] int,
    [SourceEmail] nvarchar,
    [DestinationEmail] nvarchar,
    [EmailNotificationFrequency] tinyint,
    [EmailNotificationAttachment] bit
);

CREATE TABLE [EmailNotificationConfigFile] (
    [EmailNotificationConfigFileId] integer PRIMARY KEY,
    [ConfigVersionId] int,
    [MessageBoxId] int,
    [DateOfGeneration] datetime,
    [EmailNotificationConfigFileInXML] image
);

CREATE TABLE [EmailNotificationSource] (
    [EmailNotificationId] int,
    [Source] nvarchar
);

CREATE TABLE [EmergencyFaultControlInput] (
    [PrimaryKey] integer PRIMARY KEY,
    [EmergencyFault] int,
    [DeviceControlInputId] int
);

CREATE TABLE [EmergencyIndicatorControlOutput] (
    [PrimaryKey] integer PRIMARY KEY,
    [DeviceControlOutputId] int,
    [EmergencyStatus] int,
    [LSIId] int
);

CREATE TABLE [EmergencyMessage] (
    [EmergencyMessageId] integer PRIMARY KEY,
    [Name] nvarchar,
    [WorldId] int,
    [SignageEnabled] bit,
    [SignageText] nvarchar
);

CREATE TABLE [EmergencyMessage_WaveFile] (
    [EmergencyMessageWaveFileId] integer PRIMARY KEY,
    [EmergencyMessageId] int,
    [AudioFileId] int,
    [PauseDurationInSeconds] int,
    [Order] int
);

CREATE TABLE [EmergencyMessageControlOutput] (
    [PrimaryKey] integer PRIMARY KEY,
    [DeviceControlOutputId] int,
    [EmergencyZoneId] int
);

CREATE TABLE [EmergencyMessageControlOutputMessages] (
    [PrimaryKey] integer PRIMARY KEY,
    [EmergencyMessageControlOutputId] int,
    [EmergencyMessageId] int
);

CREATE TABLE [EmergencyPageCode] (
    [EmergencyPageCodeId] integer PRIMARY KEY,
    [DelayedRelease] bit,
    [Name] nvarchar,
    [PlayPreamble] bit,
    [PriorityId] tinyint,
    [WorldId] int,
    [PageCode] smallint,
    [PageLengthType] tinyint,
    [CustomPageLength] int,
    [SignageEnabled] bit,
    [SignageText] nvarchar,
    [EmergencyPageCodeCategoryId] int,
    [StoreAndForward] bit
);

CREATE TABLE [EmergencyPageCode_EmergencyZone] (
    [EmergencyPageCodeZoneId] integer PRIMARY KEY,
    [EmergencyPageCodeId] int,
    [EmergencyZoneId] int
);

CREATE TABLE [EmergencyPageCodeCategory] (
    [EmergencyPageCodeCategoryId] integer PRIMARY KEY,
    [Name] nvarchar,
    [WorldId] int
);

CREATE TABLE [EmergencyPageCodeControlInput] (
    [PrimaryKey] integer PRIMARY KEY,
    [EmergencyCodeId] int,
    [DeviceControlInputId] int
);

CREATE TABLE [EmergencySystem] (
    [WorldId] int,
    [LSIId] int,
    [DeviceType] int,
    [DeviceId] int
);

CREATE TABLE [EmergencyZone] (
    [EmergencyZoneId] integer PRIMARY KEY,
    [WorldId] int,
    [AlertStateEmergencyMessageId] int,
    [DefaultEmergencyState] int,
    [Id] tinyint,
    [Name] nvarchar,
    [Description] nvarchar,
    [EmergencyZoneCategoryId] int,
    [PhasedEvacDelay] int,
    [EvacuationStateEmergencyMessageId] int
);

CREATE TABLE [EmergencyZoneAlarmControlInput] (
    [PrimaryKey] integer PRIMARY KEY,
    [EmergencyZoneId] int,
    [EmergencyMessageId] int,
    [DeviceControlInputId] int
);

CREATE TABLE [EmergencyZoneCategory] (
    [EmergencyZoneCategoryId] integer PRIMARY KEY,
    [Name] nvarchar,
    [WorldId] int
);

CREATE TABLE [EmergencyZoneResetControlInput] (
    [PrimaryKey] integer PRIMARY KEY,
    [EmergencyZoneId] int,
    [DeviceControlInputId] int
);

CREATE TABLE [EtapUser] (
    [EtapUserId] integer PRIMARY KEY,
    [Username] nvarchar,
    [Password] nvarchar,
    [Seed] nvarchar
);

CREATE TABLE [ETAPUserList] (
    [ETAPUserListId] integer PRIMARY KEY,
    [ConfigVersionId] int,
    [DateOfGeneration] datetime,
    [ETAPUserListInXML] image
);

CREATE TABLE [GPIO1] (
    [GPIO1Id] integer PRIMARY KEY,
    [Description] nvarchar,
    [Id] tinyint,
    [Name] nvarchar,
    [SecondaryNetworkAlarm] bit,
    [Aux1PowerAlarm] bit,
    [Aux2PowerAlarm] bit,
    [Poe1PowerAlarm] bit,
    [Poe2PowerAlarm] bit,
    [WorldId] int
);

CREATE TABLE [GPIO1IM16GInput] (
    [OptionModuleId] int,
    [DeviceControlInputId] int,
    [LogicLevel] int,
    [ActiveState] int
);

CREATE TABLE [GPIO1OptionModule] (
    [OptionModuleId] integer PRIMARY KEY,
    [GPIO1Id] int,
    [OptionModuleType] int
);

CREATE TABLE [IM16Input] (
    [IM16InputId] integer PRIMARY KEY,
    [OptionModuleId] int,
    [Channel] int,
    [Name] nvarchar,
    [Description] nvarchar,
    [Function] int,
    [Type] int,
    [LogicLevel] int,
    [ActiveState] int,
    [Zone] int,
    [Message] int,
    [UseAllSystemEmergencyZones] bit
);

CREATE TABLE [ImpedanceMonitoring] (
    [PrimaryKey] integer PRIMARY KEY,
    [OutputChannelId] int,
    [DeviceKeyId] int,
    [DeviceTypeId] int,
    [AdvancedSettings] bit,
    [EnableMonitoring] bit,
    [EnableAlarms] bit,
    [AveragingLengthInSamples] tinyint,
    [ScheduleEnable] bit,
    [StimulusSource] tinyint,
    [BackgroundEffect] tinyint,
    [SchedulePinkNoiseLevel] float,
    [ScheduleDays] tinyint,
    [ScheduleOccurrence] tinyint,
    [ScheduleStartTime] int,
    [ScheduleFinishTime] int,
    [ScheduleRepeatHours] tinyint,
    [ScheduleRepeatMinutes] tinyint,
    [SpeakerType] tinyint,
    [AssistedCommissioning] bit,
    [SuspendForHighPriorityAudio] bit,
    [ProgramAudioFirst] bit,
    [CommissioningEnable] bit
);

CREATE TABLE [InterworldLivePaging] (
    [WorldId] int,
    [MS1Id] int,
    [InterworldLivePagingSettingsXML] image,
    [PJSipConf] image,
    [ExtensionsConf] image
);

CREATE TABLE [IWCompression] (
    [PrimaryKey] integer PRIMARY KEY,
    [ConfigVersionId] int,
    [DateOfGeneration] datetime,
    [XmlData] image,
    [WorldId] int
);

CREATE TABLE [LogSettings] (
    [StartDate] nvarchar,
    [EndDate] nvarchar,
    [LUE] bit,
    [LogMode] nvarchar,
    [Window] nvarchar,
    [Grouping] nvarchar,
    [Filter] nvarchar
);

CREATE TABLE [LSI16eIndicatorMapping] (
    [LSIId] int,
    [IndicatorChannel] tinyint,
    [Order] int,
    [DeviceTypeId] int,
    [DeviceKeyId] int
);

CREATE TABLE [LSIConnectionNames] (
    [LSIId] int,
    [Id] int,
    [Name] nvarchar
);

CREATE TABLE [LSIOptionModule] (
    [OptionModuleId] integer PRIMARY KEY,
    [LSIId] int,
    [OptionModuleType] int
);

CREATE TABLE [LSIVirtualInput] (
    [LSIVirtualInputId] integer PRIMARY KEY,
    [LSIId] int,
    [Channel] int,
    [Name] nvarchar,
    [Description] nvarchar,
    [Function] int,
    [Type] int,
    [LogicLevel] int,
    [ActiveState] smallint,
    [Zone] int,
    [Message] int,
    [UseAllSystemEmergencyZones] bit
);

CREATE TABLE [MessageBox] (
    [MessageBoxId] integer PRIMARY KEY,
    [WorldId] int,
    [Id] tinyint,
    [Name] nvarchar,
    [Description] nvarchar,
    [NumberOfPlaybackChannels] int,
    [Bundle1] int,
    [Bundle2] int,
    [Bundle3] int,
    [Bundle4] int,
    [Bundle5] int,
    [Bundle6] int,
    [Bundle7] int,
    [Bundle8] int,
    [UseDedicatedVoIPPort] bit,
    [VoipAddress] nvarchar,
    [VoipNetMask] nvarchar,
    [VoipGateway] nvarchar,
    [ControlIPAddress] nvarchar,
    [UseDedicatedLiwpPort] bit,
    [Lan4GatewayIPAddress] nvarchar,
    [Lan4IPAddress] nvarchar,
    [Lan4SubNetMaskIPAddress] nvarchar,
    [UserName] nvarchar,
    [Password] nvarchar,
    [AllowCallFromAnyUser] bit,
    [CallLimit] tinyint,
    [Qualify] bit,
    [CanInvite] bit,
    [Insecure] tinyint,
    [MaxRegistrationTime] int,
    [MinRegistrationTime] int,
    [DefaultRegistrationTime] int,
    [SipT1Timer] int,
    [RtpTimeout] int,
    [DtmfMode] tinyint,
    [MaxJitterBuffer] int,
    [SendCompactS1Headers] bit,
    [Qos] tinyint,
    [IPPrecedence] tinyint,
    [LowDelay] bit,
    [Reliability] bit,
    [MaxThroughput] bit,
    [MinCost] bit,
    [DscpForRtp] tinyint,
    [AllowedCodecs] nvarchar,
    [DscpForSignaling] tinyint,
    [PinCodesEnabled] bit,
    [VoipEnabled] bit,
    [AllowNonStandardG726] bit,
    [DtmfTones] nvarchar,
    [DtmfTonesWaitTimeout] tinyint,
    [EmailNotificationEnabled] bit,
    [EmailTransmissionMethod] smallint,
    [SMTPServer] nvarchar,
    [UseSMTPAuthentication] bit,
    [SMTPUsername] nvarchar,
    [SMTPPassword] nvarchar,
    [UseNonStandardSMTPPort] bit,
    [SMTPPort] int,
    [RS232Enabled] bit,
    [BaudRate] int,
    [StopBits] int,
    [Parity] int,
    [DataBits] int,
    [FlowControl] int,
    [PreambleMode] tinyint,
    [IsExtendedHardware] bit,
    [LIWPJitterBufferMode] tinyint,
    [LIWPJitterMaxBuffer] int,
    [LIWPJitterResyncThreshold] int,
    [LIWPJitterTargetExtra] int,
    [LIWPSipL2CoSPriority] tinyint,
    [LIWPSipL3QoSDiffServ] tinyint,
    [LIWPRtpL2CoSPriority] tinyint,
    [LIWPRtpL3QoSDiffServ] tinyint
);

CREATE TABLE [MS1Pin] (
    [MS1PinId] integer PRIMARY KEY,
    [MS1Id] int,
    [PinGroupId] int
);

CREATE TABLE [Nap] (
    [NAPId] integer PRIMARY KEY,
    [Description] nvarchar,
    [Id] tinyint,
    [Name] nvarchar,
    [BackupNAPId] int,
    [BackupMode] tinyint,
    [WorldId] int,
    [ELDFaultTriggersFailover] bit,
    [SecondaryNetworkFaultTriggersAlarm] bit,
    [StopEmergencyMessageNoNetwork] bit,
    [ImpedanceMonitoringFaultTriggersFailover] bit,
    [SoftOverloadDetection] bit
);

CREATE TABLE [NonTeltetiaBundle] (
    [PrimaryKey] integer PRIMARY KEY,
    [Type] tinyint,
    [Bundle] int,
    [ChannelCount] tinyint,
    [WorldId] int,
    [Name] nvarchar,
    [Description] nvarchar
);

CREATE TABLE [NonTeltetiaCobraNetDevice] (
    [PrimaryKey] integer PRIMARY KEY,
    [Name] nvarchar,
    [Description] nvarchar,
    [Type] tinyint,
    [WorldId] int
);

CREATE TABLE [NonTeltetiaDeviceConfig] (
    [PrimaryKey] integer PRIMARY KEY,
    [ConfigVersionId] int,
    [DateOfGeneration] datetime,
    [XmlData] image,
    [WorldId] int
);

CREATE TABLE [NurseCallConfigFileList] (
    [NurseCallConfigFileListId] integer PRIMARY KEY,
    [ConfigVersionId] int,
    [WorldId] int,
    [DateOfGeneration] datetime,
    [NurseCallConfigFileListInXML] image
);

CREATE TABLE [NurseCallField] (
    [FieldId] integer PRIMARY KEY,
    [Index] int,
    [Name] nvarchar,
    [TapTransactionId] int
);

CREATE TABLE [NurseCallFieldMatch] (
    [MatchId] integer PRIMARY KEY,
    [MatchElement] int,
    [Prefix] nvarchar,
    [IsNumeric] bit,
    [Lower] nvarchar,
    [Upper] nvarchar,
    [Inverse] bit,
    [FieldId] int,
    [Count] int
);

CREATE TABLE [NurseCallGroup] (
    [NurseCallGroupId] integer PRIMARY KEY,
    [Name] nvarchar,
    [GroupId] int,
    [TTS1Id] int
);

CREATE TABLE [NurseCallRule] (
    [NurseCallRuleId] integer PRIMARY KEY,
    [Name] nvarchar,
    [PageCodeId] int,
    [PagingPriority] int,
    [PlayPreamble] bit,
    [VoiceName] nvarchar,
    [VoiceLanguage] nvarchar,
    [AutoRepeatEnabled] bit,
    [RepeatCount] int,
    [RepeatHours] int,
    [RepeatMinutes] int,
    [RepeatSeconds] int,
    [RuleId] int,
    [Enabled] bit,
    [GroupId] int
);

CREATE TABLE [NurseCallRuleZone] (
    [ZoneId] int,
    [RuleId] int
);

CREATE TABLE [NurseCallSequenceElement] (
    [ElementId] integer PRIMARY KEY,
    [Index] int,
    [ElementType] int,
    [Text] nvarchar,
    [FieldIndex] int,
    [AudioFileId] int,
    [RuleId] int
);

CREATE TABLE [NurseCallSequenceElementAudioFile] (
    [ElementAudioFileId] integer PRIMARY KEY,
    [Key] nvarchar,
    [AudioFileId] int,
    [ElementId] int
);

CREATE TABLE [NurseCallSequenceElementTextString] (
    [ElementTextStringId] integer PRIMARY KEY,
    [Key] nvarchar,
    [Text] nvarchar,
    [ElementId] int
);

CREATE TABLE [NurseCallTapTransaction] (
    [TapTransactionId] integer PRIMARY KEY,
    [Index] int,
    [RuleId] int
);

CREATE TABLE [PageCode] (
    [PageCodeId] integer PRIMARY KEY,
    [DelayedRelease] bit,
    [Name] nvarchar,
    [PreambleFlag] bit,
    [PriorityId] int,
    [WorldId] int,
    [PageNo] int,
    [RecordedAnnoucement] bit,
    [PageCodeCategoryId] int,
    [SignageEnabled] bit,
    [SignageText] nvarchar,
    [AutoRepeatEnabled] bit,
    [RepetitionCount] int,
    [RepetitionInterval] int,
    [InfinitePlayback] bit,
    [AllowInfinitePlayback] bit,
    [CanModifyRepetitionCount] bit,
    [CanModifyRepetitionInterval] bit,
    [IsRepetitionIntervalSecondBased] bit,
    [MinimumRepetitionCount] int,
    [MaximumRepetitionCount] int,
    [MinimumRepetitionInterval] int,
    [MaximumRepetitionInterval] int,
    [StoreAndForward] bit,
    [LivePageLengthType] tinyint,
    [CustomPageLength] int,
    [EnabledStreamLiveToRemoteWorlds] bit
);

CREATE TABLE [PageCode_WaveFile] (
    [PageCodeWaveFileId] integer PRIMARY KEY,
    [PageCodeId] int,
    [AudioFileId] int,
    [Order] int
);

CREATE TABLE [PageCode_Zone] (
    [PageCodeZoneId] integer PRIMARY KEY,
    [PageCodeId] int,
    [ZoneId] int
);

CREATE TABLE [PageCodeCategory] (
    [PageCodeCategoryId] integer PRIMARY KEY,
    [Name] nvarchar,
    [WorldId] int
);

CREATE TABLE [PageCodeControlInput] (
    [PrimaryKey] integer PRIMARY KEY,
    [PageCodeId] int,
    [DeviceControlInputId] int
);

CREATE TABLE [PageCodeDeviceControlOutput] (
    [PrimaryKey] integer PRIMARY KEY,
    [PageCodeId] int,
    [ZoneId] int,
    [DeviceControlOutputId] int
);

CREATE TABLE [PageCodeUserControlInput] (
    [PrimaryKey] integer PRIMARY KEY,
    [PageCodeId] int,
    [DeviceControlInputId] int
);

CREATE TABLE [PagingActivityDeviceControlOutput] (
    [PrimaryKey] integer PRIMARY KEY,
    [PagingPriorityId] tinyint,
    [DeviceControlOutputId] int,
    [ZoneId] int,
    [EmergencyZoneId] int,
    [PagingActivitySource] tinyint,
    [DeviceAudioChannelNumber] tinyint,
    [DeviceType] int,
    [DeviceId] int,
    [UseEmergencyMessagePriority] bit
);

CREATE TABLE [PagingStation] (
    [PagingStationId] integer PRIMARY KEY,
    [WorldId] int,
    [Id] tinyint,
    [Name] nvarchar,
    [Description] nvarchar,
    [DeviceTypeId] int,
    [StoreAndForwardPagingBundle] int,
    [PinCodeEnabled] bit,
    [IsEmergencyDevice] bit,
    [AuxPortMode] tinyint,
    [PTTSource] tinyint,
    [AudioSource] tinyint,
    [VM1PageCodeOption] tinyint,
    [VM1PageCodeId] int,
    [SecurityLockingMethod] tinyint,
    [RevertToRepeatScreenTimeout] tinyint,
    [PreambleMode] tinyint,
    [PageCodeAssignmentMode] tinyint
);

CREATE TABLE [PagingStationPin] (
    [PagingStationPinId] integer PRIMARY KEY,
    [PagingStationId] int,
    [PinGroupId] int
);

CREATE TABLE [PinGroup] (
    [PinGroupId] integer PRIMARY KEY,
    [Name] nvarchar,
    [Description] nvarchar,
    [PinCode] nvarchar,
    [GroupId] int
);

CREATE TABLE [PLD] (
    [PrimaryKey] integer PRIMARY KEY,
    [ChannelId] int,
    [Location] nvarchar,
    [CentreFrequency] float,
    [NominalImpedance] float,
    [Tolerance] float,
    [Level] float,
    [IsConfigured] bit
);

CREATE TABLE [POTS1] (
    [PrimaryKey] integer PRIMARY KEY,
    [WorldId] int,
    [DeviceId] tinyint,
    [Name] nvarchar,
    [Description] nvarchar,
    [SecondaryNetworkPortEnable] bit,
    [PowerSupply1FaultTriggersAlarm] bit,
    [PowerSupply2FaultTriggersAlarm] bit,
    [Country] int,
    [CardQty] tinyint
);

CREATE TABLE [POTS1Line] (
    [PrimaryKey] integer PRIMARY KEY,
    [POTS1KeyId] int,
    [LineNumber] tinyint,
    [Enabled] bit,
    [AGCEnable] bit,
    [AutoAnswer] bit,
    [DTMFToneOffDuration] int,
    [DTMFToneOnDuration] int,
    [LineEchoCancellation] bit,
    [HybridBalances1] tinyint,
    [HybridBalances2] tinyint,
    [HybridBalances3] tinyint,
    [HybridBalances4] tinyint,
    [HybridBalances5] tinyint,
    [HybridBalances6] tinyint,
    [HybridBalances7] tinyint,
    [HybridBalances8] tinyint,
    [WelcomePromptEnabled] bit,
    [ContinuousActionsEnabled] bit,
    [PreambleMode] tinyint,
    [EnablePinAccess] bit,
    [CompLimiter_Attack] float,
    [CompLimiter_Ratio] float,
    [CompLimiter_Release] float,
    [CompLimiter_Enabled] bit,
    [CompLimiter_Threshold] float,
    [CompLimiter_SoftKnee] bit,
    [LiveInputTrimLevel] float,
    [LivePreambleTrimLevel] float,
    [LivePromptTrimLevel] float,
    [LiveOutputTrimLevel] float,
    [LiveLocalDtmfLevel] float,
    [LiveRingToneLevel] float,
    [LiveAutoAnswerRingCount] tinyint,
    [LiveAutoDisconnect] tinyint,
    [Name] nvarchar,
    [Description] nvarchar,
    [CallerId] bit
);

CREATE TABLE [RecordedAnnouncementEvent] (
    [RecordedAnnouncementEventId] integer PRIMARY KEY,
    [PreambleFlag] bit,
    [PriorityId] int,
    [RepeatModeType] int,
    [RepetitionRate] int,
    [SignageEnabled] bit,
    [SignageText] nvarchar
);

CREATE TABLE [RS232Config] (
    [PrimaryKey] integer PRIMARY KEY,
    [ConfigVersionId] int,
    [DateOfGeneration] datetime,
    [XmlData] image,
    [MessageBoxId] int
);

CREATE TABLE [Schedule] (
    [ScheduleId] integer PRIMARY KEY,
    [ConfigVersionId] int,
    [WorldId] int,
    [DateOfGeneration] datetime,
    [ScheduleInXML] image
);

CREATE TABLE [ScheduleEvent] (
    [ScheduleEventId] integer PRIMARY KEY,
    [DaysofMonth_1st] bit,
    [DaysofMonth_2nd] bit,
    [DaysofMonth_3rd] bit,
    [DaysofMonth_4th] bit,
    [DaysofMonth_5th] bit,
    [DaysofMonth_6th] bit,
    [DaysofMonth_7th] bit,
    [DaysofMonth_8th] bit,
    [DaysofMonth_9th] bit,
    [DaysofMonth_10th] bit,
    [DaysofMonth_11th] bit,
    [DaysofMonth_12th] bit,
    [DaysofMonth_13th] bit,
    [DaysofMonth_14th] bit,
    [DaysofMonth_15th] bit,
    [DaysofMonth_16th] bit,
    [DaysofMonth_17th] bit,
    [DaysofMonth_18th] bit,
    [DaysofMonth_19th] bit,
    [DaysofMonth_20th] bit,
    [DaysofMonth_21st] bit,
    [DaysofMonth_22nd] bit,
    [DaysofMonth_23rd] bit,
    [DaysofMonth_24th] bit,
    [DaysofMonth_25th] bit,
    [DaysofMonth_26th] bit,
    [DaysofMonth_27th] bit,
    [DaysofMonth_28th] bit,
    [DaysofMonth_29th] bit,
    [DaysofMonth_30th] bit,
    [DaysofMonth_31st] bit,
    [DaysofWeek_Every] bit,
    [DaysofWeek_EveryWeekend] bit,
    [DaysofWeek_Sunday] bit,
    [DaysofWeek_Monday] bit,
    [DaysofWeek_Tuesday] bit,
    [DaysofWeek_Wednesday] bit,
    [DaysofWeek_Thursday] bit,
    [DaysofWeek_Friday] bit,
    [DaysofWeek_Saturday] bit,
    [Description] nvarchar,
    [Enabled] bit,
    [ScheduleEventIdKey] int,
    [ScheduleEventTypeId] int,
    [StartDate] datetime,
    [FinishDate] datetime,
    [UsingDaysOfWeek] bit,
    [WorldId] int,
    [MonthsofYear_Every] bit,
    [MonthsofYear_January] bit,
    [MonthsofYear_February] bit,
    [MonthsofYear_March] bit,
    [MonthsofYear_April] bit,
    [MonthsofYear_May] bit,
    [MonthsofYear_June] bit,
    [MonthsofYear_July] bit,
    [MonthsofYear_August] bit,
    [MonthsofYear_September] bit,
    [MonthsofYear_October] bit,
    [MonthsofYear_November] bit,
    [MonthsofYear_December] bit,
    [WeeksofMonth_1st] bit,
    [WeeksofMonth_2nd] bit,
    [WeeksofMonth_3rd] bit,
    [WeeksofMonth_4th] bit,
    [WeeksofMonth_5th] bit,
    [WeeksofMonth_Every] bit,
    [WeeksofMonth_Last] bit,
    [WeeksofMonth_2ndLast] bit,
    [WeeksofMonth_3rdLast] bit,
    [WeeksofMonth_4thLast] bit
);

CREATE TABLE [SpeakerEq] (
    [SpeakerEqId] integer PRIMARY KEY,
    [DeviceKeyId] int,
    [DeviceTypeId] int,
    [EqOrderId] int,
    [EqTypeId] int,
    [Frequency] float,
    [Gain] float,
    [IsActive] bit,
    [Q] float,
    [Id] int,
    [DeviceAudioOutputChannelId] int
);

CREATE TABLE [TelcoLinePinGroup] (
    [PrimaryKey] integer PRIMARY KEY,
    [DeviceTypeId] int,
    [DeviceKeyId] int,
    [LineNumber] tinyint,
    [PinGroupId] int
);

CREATE TABLE [TelcoLinePreamble] (
    [PrimaryKey] integer PRIMARY KEY,
    [DeviceTypeId] int,
    [DeviceKeyId] int,
    [LineNumber] tinyint,
    [AudioFileId] int,
    [MinPriority] tinyint,
    [MaxPriority] tinyint
);

CREATE TABLE [TelcoLineVoicePrompt] (
    [PrimaryKey] integer PRIMARY KEY,
    [DeviceTypeId] int,
    [DeviceKeyId] int,
    [LineNumber] tinyint,
    [PromptNumber] int,
    [PromptName] nvarchar,
    [AudioFileId] int
);

CREATE TABLE [TTS] (
    [TTSId] integer PRIMARY KEY,
    [Id] tinyint,
    [Name] nvarchar,
    [Description] nvarchar,
    [PrimaryIPAddress] nvarchar,
    [PrimaryNetmask] nvarchar,
    [WorldId] int,
    [Model] tinyint,
    [NurseCallProtocol] int,
    [NurseCallBaudRate] int,
    [NurseCallStopBits] int,
    [NurseCallParity] int,
    [NurseCallDataBits] int,
    [NurseCallDTREnable] bit,
    [NurseCallRTSEnable] bit,
    [NurseCallFlowControl] int,
    [NurseCallFieldWidth1] int,
    [NurseCallConfigXmlInBytes] image,
    [NurseCallDefaultVoiceName] nvarchar,
    [NurseCallDefaultVoiceLanguage] nvarchar,
    [NurseCallTapLegacyMode] bit,
    [NurseCallPassiveModeEnable] bit,
    [NurseCallEnabled] bit,
    [HeartBeatEnabled] bit
);

CREATE TABLE [TtsElement] (
    [ElementId] integer PRIMARY KEY,
    [SequenceId] int,
    [WaveFileId] int,
    [Text] nvarchar,
    [Order] int,
    [IsWave] bit,
    [IsTextReadOnly] bit,
    [IsList] bit,
    [TextLength] int,
    [TextMode] tinyint
);

CREATE TABLE [TtsSequence] (
    [SequenceId] integer PRIMARY KEY,
    [Name] nvarchar,
    [WorldId] int,
    [Preamble] bit,
    [Colour] int,
    [Scrolling] bit,
    [Priority] int,
    [VoiceName] nvarchar,
    [VoiceLanguage] nvarchar,
    [SignageEnabled] bit,
    [SignageText] nvarchar,
    [AutoRepeatEnabled] bit,
    [RepetitionCount] int,
    [RepetitionInterval] int,
    [AllowInfinitePlayback] bit,
    [InfinitePlayback] bit,
    [CanModifyRepetitionCount] bit,
    [CanModifyRepetitionInterval] bit,
    [IsRepetitionIntervalSecondBased] bit,
    [MinimumRepetitionCount] int,
    [MaximumRepetitionCount] int,
    [MinimumRepetitionInterval] int,
    [MaximumRepetitionInterval] int
);

CREATE TABLE [TtsSequence_Zone] (
    [SequenceZoneId] integer PRIMARY KEY,
    [SequenceId] int,
    [ZoneId] int
);

CREATE TABLE [TTSSequenceList] (
    [TTSSequenceListId] integer PRIMARY KEY,
    [ConfigVersionId] int,
    [WorldId] int,
    [DateOfGeneration] datetime,
    [TTSSequenceListInXML] image
);

CREATE TABLE [Universe] (
    [UniverseId] integer PRIMARY KEY,
    [Name] nvarchar,
    [Description] nvarchar,
    [MaxPageLength] int,
    [PriorityInteruption] bit,
    [EmergencyInteruption] bit,
    [EngagedArbitration] bit,
    [SecondAccurateSchedulingEnabled] bit,
    [WeekendDay1] int,
    [WeekendDay2] int,
    [CreationDate] datetime,
    [CancelDelay] int,
    [StoreDuration] int,
    [SourceMachine] float,
    [ConfigChangesMade] bit,
    [LiveControlChangesMade] bit,
    [PagingStationLockout] int,
    [SystemPasswordEnabled] bit,
    [DefaultUplinkQuality] tinyint,
    [DefaultDownlinkQuality] tinyint,
    [DefaultLinkQuality] tinyint,
    [EmergencyPriorityThreshold] tinyint,
    [MS1StoreDuration] int,
    [LiveStreamingInterworldPaging] bit,
    [EnableFtp] bit,
    [EnableFtpAnonymousUser] bit
);

CREATE TABLE [UniverseConfigBlock] (
    [UniverseConfigBlockId] integer PRIMARY KEY,
    [configVersionId] int,
    [ConfigBlock] image
);

CREATE TABLE [UniversePreamble] (
    [PrimaryKey] integer PRIMARY KEY,
    [MinPriority] tinyint,
    [MaxPriority] tinyint,
    [AudioFileId] int
);

CREATE TABLE [UserAudioInputEvent] (
    [UserAudioInputEventId] integer PRIMARY KEY,
    [DuckLevel] int,
    [SourceType] tinyint,
    [AudioInputChannelPrimaryKey] int,
    [BGMMode] int,
    [PriorityId] int,
    [Duration] int,
    [SignageEnabled] bit,
    [SignageText] nvarchar
);

CREATE TABLE [UserInputControlInput] (
    [PrimaryKey] integer PRIMARY KEY,
    [BGMMode] int,
    [PriorityId] int,
    [AudioInputChannelId] int,
    [DeviceControlInputId] int,
    [SignageText] nvarchar,
    [SignageEnabled] bit
);

CREATE TABLE [UserInputControlInputZones] (
    [PrimaryKey] integer PRIMARY KEY,
    [ZoneId] int,
    [UserInputControlInputId] int
);

CREATE TABLE [VA2060] (
    [PrimaryKey] integer PRIMARY KEY,
    [WorldId] int,
    [DeviceId] tinyint,
    [Name] nvarchar,
    [Description] nvarchar,
    [FailoverPrimaryKey] int,
    [FailoverMode] tinyint,
    [EldFaultTriggersFailover] bit,
    [SecondaryNetworkFaultTriggersAlarm] bit,
    [Aux1PowerFaultTriggersAlarm] bit,
    [Aux2PowerFaultTriggersAlarm] bit,
    [IsEmergencyDevice] bit,
    [Ch1GroundFaultTriggersAlarm] bit,
    [Ch2GroundFaultTriggersAlarm] bit,
    [StopEmergencyMessageNoNetwork] bit,
    [PsuFaultTriggersAlarm] bit
);

CREATE TABLE [VA4030] (
    [PrimaryKey] integer PRIMARY KEY,
    [WorldId] int,
    [DeviceId] tinyint,
    [Name] nvarchar,
    [Description] nvarchar,
    [FailoverPrimaryKey] int,
    [FailoverMode] tinyint,
    [EldFaultTriggersFailover] bit,
    [SecondaryNetworkFaultTriggersAlarm] bit,
    [Aux1PowerFaultTriggersAlarm] bit,
    [Aux2PowerFaultTriggersAlarm] bit,
    [IsEmergencyDevice] bit,
    [Ch1GroundFaultTriggersAlarm] bit,
    [Ch2GroundFaultTriggersAlarm] bit,
    [Ch3GroundFaultTriggersAlarm] bit,
    [Ch4GroundFaultTriggersAlarm] bit,
    [StopEmergencyMessageNoNetwork] bit,
    [PsuFaultTriggersAlarm] bit
);

CREATE TABLE [VA4300CV] (
    [PrimaryKey] integer PRIMARY KEY,
    [WorldId] int,
    [DeviceId] tinyint,
    [Name] nvarchar,
    [Description] nvarchar,
    [FailoverPrimaryKey] int,
    [FailoverMode] tinyint,
    [ELDFaultTriggersFailover] bit,
    [SecondaryNetworkFaultTriggersAlarm] bit,
    [StopEmergencyMessageNoNetwork] bit,
    [ImpedanceMonitoringFaultTriggersFailover] bit,
    [Channel1GroundFaultTriggersAlarm] bit,
    [Channel2GroundFaultTriggersAlarm] bit,
    [Channel3GroundFaultTriggersAlarm] bit,
    [Channel4GroundFaultTriggersAlarm] bit,
    [Aux1PowerFaultTriggersAlarm] bit,
    [Aux2PowerFaultTriggersAlarm] bit,
    [MainsPowerSupplyFaultTriggersAlarm] bit,
    [SoftOverloadDetection] bit
);

CREATE TABLE [VA8150CV] (
    [PrimaryKey] integer PRIMARY KEY,
    [WorldId] int,
    [DeviceId] tinyint,
    [Name] nvarchar,
    [Description] nvarchar,
    [FailoverPrimaryKey] int,
    [FailoverMode] tinyint,
    [ELDFaultTriggersFailover] bit,
    [SecondaryNetworkFaultTriggersAlarm] bit,
    [StopEmergencyMessageNoNetwork] bit,
    [ImpedanceMonitoringFaultTriggersFailover] bit,
    [Channel1GroundFaultTriggersAlarm] bit,
    [Channel2GroundFaultTriggersAlarm] bit,
    [Channel3GroundFaultTriggersAlarm] bit,
    [Channel4GroundFaultTriggersAlarm] bit,
    [Channel5GroundFaultTriggersAlarm] bit,
    [Channel6GroundFaultTriggersAlarm] bit,
    [Channel7GroundFaultTriggersAlarm] bit,
    [Channel8GroundFaultTriggersAlarm] bit,
    [Aux1PowerFaultTriggersAlarm] bit,
    [Aux2PowerFaultTriggersAlarm] bit,
    [MainsPowerSupplyFaultTriggersAlarm] bit,
    [SoftOverloadDetection] bit
);

CREATE TABLE [VI8] (
    [PrimaryKey] integer PRIMARY KEY,
    [Description] nvarchar,
    [DeviceId] tinyint,
    [Name] nvarchar,
    [StatusMonitoringEnabled] bit,
    [SecondaryNetworkFaultTriggersAlarm] bit,
    [SecondaryPSUFaultTriggersAlarm] bit,
    [WorldId] int,
    [Bundle] int,
    [SIConfig] tinyint,
    [SOConfig] tinyint
);

CREATE TABLE [VO4e] (
    [PrimaryKey] integer PRIMARY KEY,
    [WorldId] int,
    [DeviceId] tinyint,
    [Name] nvarchar,
    [Description] nvarchar,
    [FailoverPrimaryKey] int,
    [FailoverMode] tinyint,
    [EldFaultTriggersFailover] bit,
    [SecondaryNetworkFaultTriggersAlarm] bit,
    [StopEmergencyMessageNoNetwork] bit,
    [Poe1FaultTriggersAlarm] bit,
    [Poe2FaultTriggersAlarm] bit,
    [Aux1FaultTriggersAlarm] bit,
    [Aux2FaultTriggersAlarm] bit,
    [CobraNetOutputEnabled] bit,
    [ImpedanceMonitoring] bit
);

CREATE TABLE [VoIP1] (
    [PrimaryKey] integer PRIMARY KEY,
    [WorldId] int,
    [DeviceId] tinyint,
    [Name] nvarchar,
    [Description] nvarchar,
    [SecondaryNetworkPortEnable] bit,
    [PowerSupply1FaultTriggersAlarm] bit,
    [PowerSupply2FaultTriggersAlarm] bit,
    [Country] int,
    [VoIPCardQty] tinyint
);

CREATE TABLE [VoIP1Card] (
    [PrimaryKey] integer PRIMARY KEY,
    [DeviceId] int,
    [CardNo] int,
    [VLAN] bit,
    [VLANID] int,
    [DHCP] bit,
    [Domain] nvarchar,
    [IPAddress] nvarchar,
    [SubNetMask] nvarchar,
    [Gateway] nvarchar,
    [PrimaryDNS] nvarchar,
    [ScondaryDNS] nvarchar,
    [TimeSyncMode] tinyint,
    [SNTP] nvarchar,
    [TimeSyncInterval] int,
    [DaylightSaving] bit,
    [TimeZone] int,
    [SynchronisedTime] nvarchar
);

CREATE TABLE [VoIP1CardAdvanced] (
    [PrimaryKey] integer PRIMARY KEY,
    [CardId] int,
    [TFTPSvrMode] tinyint,
    [TFTPSvrAddr] nvarchar,
    [DHCPCustMode] int,
    [PreferHostConfig] bit,
    [EthernetSpeed] tinyint,
    [Duplex] tinyint,
    [PadShortFrame] bit,
    [ShortFrame] bit,
    [QoSMode] tinyint,
    [L2UserPriority] int,
    [L3Precedence] int,
    [L3MinDelay] bit,
    [L3MaxThroughput] bit,
    [L3MaxReliability] bit,
    [L3MinCost] bit,
    [DiffServMode] tinyint,
    [SipTransport] tinyint,
    [CertPref] tinyint,
    [RootCertFile] nvarchar,
    [CustomCertFile] nvarchar,
    [CertFile] nvarchar,
    [PrivateKeyFile] nvarchar
);

CREATE TABLE [VoIP1CodecPriority] (
    [PrimaryKey] integer PRIMARY KEY,
    [LineId] int,
    [Codec] tinyint,
    [Enable] bit,
    [Priority] int,
    [MinJitterBuffer] int,
    [MaxJitterBuffer] int
);

CREATE TABLE [VoIP1DSPGeneral] (
    [PrimaryKey] integer PRIMARY KEY,
    [LineId] int,
    [ReceiveLevel] float,
    [TransmitLevel] float,
    [DTMFOnTime] int,
    [DTMFOffTime] int,
    [LocalDTMFMute] bit,
    [LocalDTMFLevel] float,
    [CallProgressToneLevel] float,
    [OutOfBandDTMF] bit,
    [OutOfBandDTMFPayloadType] int,
    [DTMFviaSIPInfo] tinyint,
    [AutoAnswerRingCount] tinyint,
    [RFC2543StyleHold] bit,
    [DirectURLDialing] bit,
    [EnableVAD] bit,
    [VADThreshold] float
);

CREATE TABLE [VoIP1Line] (
    [PrimaryKey] integer PRIMARY KEY,
    [VoIP1KeyId] int,
    [VoIP1CardKeyId] int,
    [LineNumber] tinyint,
    [Enabled] bit,
    [WelcomePromptEnabled] bit,
    [ContinuousActionsEnabled] bit,
    [PreambleMode] tinyint,
    [EnablePinAccess] bit,
    [SipExtension] nvarchar,
    [SipDisplayName] nvarchar,
    [SipDomain] nvarchar,
    [AuthenticationUser] nvarchar,
    [AuthenticationPassword] nvarchar,
    [ProxyAddress] nvarchar,
    [ProxyPort] int,
    [ProxyVendor] tinyint,
    [OutboundProxyAddress] nvarchar,
    [OutboundProxyPort] int,
    [RegistrationExpiration] int,
    [SipSignalingPort] int,
    [SipT1Timer] int,
    [SipRetransmitTimeout] int,
    [SessionTimer] bit,
    [SessionRefresher] tinyint,
    [SessionExpiration] int,
    [MinSessionExpires] int,
    [Prack] tinyint,
    [Keyword] nvarchar,
    [CompLimiter_Attack] float,
    [CompLimiter_Ratio] float,
    [CompLimiter_Release] float,
    [CompLimiter_Enabled] bit,
    [CompLimiter_Threshold] float,
    [CompLimiter_SoftKnee] bit,
    [LiveInputTrimLevel] float,
    [LivePreambleTrimLevel] float,
    [LivePromptTrimLevel] float,
    [LiveOutputTrimLevel] float,
    [Name] nvarchar,
    [Description] nvarchar
);

CREATE TABLE [VoIP1LineAdvanced] (
    [PrimaryKey] integer PRIMARY KEY,
    [LineId] int,
    [AGCEnabled] bit,
    [CallerId] bit,
    [UseOneAudioFormat] bit,
    [TCPNoDelay] bit,
    [TCPProvideTimeStamp] bit,
    [TCPPAWSEnable] bit,
    [TCPRTTAlgorithmEnable] bit,
    [TCPUserPeerMSS] bit,
    [TCPPermitSACK] bit,
    [TCPSendSACK] bit,
    [TCPFastRetransmit] bit,
    [RTPPortStart] int,
    [RTPPortEnd] int,
    [StaticRTPPort] bit,
    [SRTP] tinyint,
    [EncodingRate] tinyint,
    [L2RTPUserPriority] int,
    [L2CallControlUserPriority] int,
    [L3RTPPrecedence] int,
    [L3RTPMinDelay] bit,
    [L3RTPMaxThroughput] bit,
    [L3RTPMaxReliability] bit,
    [L3RTPMinCost] bit,
    [L3CallControlPrecedence] int,
    [L3CallControlMinDelay] bit,
    [L3CallControlMaxThroughput] bit,
    [L3CallControlMaxReliability] bit,
    [L3CallControlMinCost] bit,
    [RTPTraffic] tinyint,
    [CallControlTraffic] tinyint,
    [KeepAliveMode] tinyint,
    [KeepAliveInterval] int,
    [NATStatic] bit,
    [NATStaticPublicAddress] nvarchar,
    [NATStaticRTPPort] int,
    [NATStaticSignallingPort] int,
    [STUNEnable] bit,
    [STUNServerPort] int,
    [STUNServerAddress] nvarchar
);

CREATE TABLE [VoIPExtension] (
    [VoIPExtensionId] integer PRIMARY KEY,
    [ExtensionNumber] nvarchar,
    [MessageBoxId] int,
    [MappedPageCodeId] int,
    [PinAccess] bit,
    [WelcomePrompt] bit,
    [PageNowPrompt] bit,
    [PageRecordedPrompt] bit,
    [TransmitWhenHangUp] bit,
    [ContinuousPaging] bit,
    [ConferenceSynchronisation] bit,
    [RingDuration] int
);

CREATE TABLE [VOIPPrompt] (
    [VOIPPromptId] integer PRIMARY KEY,
    [MessageBoxId] int,
    [AudioFileId] int,
    [PromptName] nvarchar,
    [VOIPPromptNumber] int
);

CREATE TABLE [VOIPPromptList] (
    [VOIPPromptListId] integer PRIMARY KEY,
    [ConfigVersionId] int,
    [MessageBoxId] int,
    [DateOfGeneration] datetime,
    [VOIPPromptListInXML] image
);

CREATE TABLE [VoIPRoute] (
    [VoIPRouteId] integer PRIMARY KEY,
    [MessageBoxId] int,
    [Network] nvarchar,
    [SubnetMask] nvarchar,
    [Gateway] nvarchar
);

CREATE TABLE [Vox] (
    [ID] integer PRIMARY KEY,
    [PeakEnabled] bit,
    [DetectorAttack] float,
    [DetectorRelease] float,
    [HoldAttack] float,
    [HoldRelease] float,
    [Threshold] float,
    [DebouncerDelayOn] int,
    [DebouncerDelayOff] int
);

CREATE TABLE [VTPAudioFile] (
    [VTPAudioFileId] integer PRIMARY KEY,
    [WorldId] int,
    [AudioFileId] int,
    [Order] int
);

CREATE TABLE [VTPAudioFileList] (
    [ConfigVersionId] int,
    [WorldId] int,
    [DateOfGeneration] datetime,
    [VTPAudioFileListXmlInBytes] image
);

CREATE TABLE [Wavefile_RecordedAnnouncementEvent] (
    [RecordedAnnouncementWaveFileId] integer PRIMARY KEY,
    [RecordedAnnouncementEventId] int,
    [AudioFileId] int,
    [Order] int
);

CREATE TABLE [WD16] (
    [WD16Id] integer PRIMARY KEY,
    [Id] tinyint,
    [WorldId] int,
    [Name] nvarchar,
    [Description] nvarchar,
    [IPAddress] nvarchar,
    [Netmask] nvarchar,
    [DefaultGateway] nvarchar,
    [HasLocalUPS] bit,
    [AdjacentEmergencyPagingStation] int,
    [UserName] nvarchar,
    [Password] nvarchar,
    [RS232Enabled] bit,
    [RS232IsLocal] bit,
    [TCPEnabled] bit,
    [VTPSystemFaultReset] bit,
    [IsEmergencyDevice] bit,
    [PoE1FaultAlarm] bit,
    [PoE2FaultAlarm] bit,
    [IsMaster] bit,
    [EnableSystemFaultReset] bit
);

CREATE TABLE [WI6] (
    [WI6Id] integer PRIMARY KEY,
    [Id] tinyint,
    [Description] nvarchar,
    [Name] nvarchar,
    [CH1RMPMode] bit,
    [CH2RMPMode] bit,
    [CH3RMPMode] bit,
    [CH4RMPMode] bit,
    [WorldId] int,
    [PreambleMode] tinyint
);

CREATE TABLE [WO4] (
    [WO4Id] integer PRIMARY KEY,
    [Id] tinyint,
    [WorldId] int,
    [Description] nvarchar,
    [Name] nvarchar,
    [CobraNetOutputEnabled] bit
);

CREATE TABLE [World] (
    [WorldId] integer PRIMARY KEY,
    [Id] tinyint,
    [UniverseId] int,
    [Name] nvarchar,
    [Description] nvarchar,
    [TimeZone] nvarchar,
    [NtpServer] nvarchar,
    [SystemMuteText] nvarchar,
    [ScheduleEnabled] bit,
    [UplinkQuality] tinyint,
    [DownlinkQuality] tinyint,
    [LinkQuality] tinyint,
    [CustomPreambles] bit,
    [MaxZoneId] tinyint,
    [NumberOfSimultaneousRegularPagesComputedAtLastCompile] tinyint
);

CREATE TABLE [WorldConfigBlock] (
    [WorldConfigBlockId] integer PRIMARY KEY,
    [WorldId] int,
    [ConfigBlock] image,
    [ConfigVersionId] int
);

CREATE TABLE [WorldPreamble] (
    [PrimaryKey] integer PRIMARY KEY,
    [MinPriority] tinyint,
    [MaxPriority] tinyint,
    [AudioFileId] int,
    [WorldId] int
);

CREATE TABLE [WS1] (
    [WS1Id] integer PRIMARY KEY,
    [Description] nvarchar,
    [Id] tinyint,
    [Name] nvarchar,
    [ZoneId] int,
    [worldId] int
);

CREATE TABLE [Zone] (
    [ZoneId] integer PRIMARY KEY,
    [DefaultLevel] float,
    [BackgroundLevel] float,
    [PagingLevel] float,
    [Description] nvarchar,
    [Id] tinyint,
    [Name] nvarchar,
    [PagingInhibited] bit,
    [Mute] bit,
    [WorldId] int,
    [VolRangeMin] int,
    [VolRangeMax] int,
    [AllowPageInhibit] bit,
    [ZoneCategoryId] int,
    [LocalInput] bit,
    [LocalInputName] nvarchar,
    [PageInhibitPriorityThreshold] tinyint
);

CREATE TABLE [Zone_BackgroundEvent] (
    [ZoneBackgroundEventId] integer PRIMARY KEY,
    [BackgroundEventId] int,
    [ZoneId] int,
    [SourceType] tinyint,
    [AudioInputChannelPrimaryKey] int
);

CREATE TABLE [Zone_RecordedAnnouncementEvent] (
    [RecordedAnnouncementEventId] int,
    [ZoneId] int
);

CREATE TABLE [Zone_UserAudioInputEvent] (
    [UserAudioInputEventZoneId] integer PRIMARY KEY,
    [UserAudioInputEventId] int,
    [ZoneId] int
);

CREATE TABLE [ZoneBackgroundChannels] (
    [PrimaryKey] integer PRIMARY KEY,
    [ZoneId] int,
    [AudioInputChannelPrimaryKey] int,
    [SourceType] tinyint
);

CREATE TABLE [ZoneCategory] (
    [ZoneCategoryId] integer PRIMARY KEY,
    [Name] nvarchar,
    [WorldId] int
);

CREATE TABLE [ZoneStateControlInput] (
    [PrimaryKey] integer PRIMARY KEY,
    [BackGroundSourceEnabled] bit,
    [VolumeLevelEnabled] bit,
    [ZoneMuteEnabled] bit,
    [BGMMuteEnabled] bit,
    [PageInhibitEnabled] bit,
    [AllowPageInhibitEnabled] bit,
    [BackgroundSourceId] int,
    [VolumeLevel] int,
    [ZoneMuted] bit,
    [BGMMuted] bit,
    [PageInhibit] bit,
    [AllowPageInhibit] bit,
    [DeviceControlInputId] int,
    [BackgroundSourceType] tinyint
);

CREATE TABLE [ZoneStateControlInputZones] (
    [PrimaryKey] integer PRIMARY KEY,
    [ZoneId] int,
    [ZoneStateControlInputId] int
);

-- Tables of AGCDynamicsDA, BackgroundEventDA, AudiaBackgroundInputDA and ANCDA.

CREATE TABLE [AGCDynamics] (
    [ID] integer PRIMARY KEY,
    [ThresholddBFullScale] float,
    [NoiseFloorSensitivitydB] float,
    [TargetLeveldBFullScale] float,
    [LimiterThresholdLinear] float,
    [HoldTimeSamples] int,
    [MaximumRateSamples] float,
    [MaximumGainChangedB] float,
    [MaximumGainChangedBNegative] float,
    [LimiterEnable] bit,
    [VoicingSwitch] bit,
    [NoiseFloorMinimumdBFullScale] float
);

CREATE TABLE [BackgroundEvent] (
    [BackgroundEventId] integer PRIMARY KEY
);

CREATE TABLE [AudiaBackgroundInput] (
    [AudiaBackgroundInputId] integer PRIMARY KEY,
    [WorldId] int,
    [Name] nvarchar,
    [Description] nvarchar,
    [Bundle] int
);

CREATE TABLE [AudiaBackgroundInputChannel] (
    [AudiaBackgroundInputChannelId] integer PRIMARY KEY,
    [AudiaBackgroundInputId] int,
    [BundleChannel] tinyint,
    [Name] nvarchar,
    [Active] bit
);

CREATE TABLE [ANC] (
    [ANCId] integer PRIMARY KEY,
    [WorldId] int,
    [Id] tinyint,
    [Name] nvarchar,
    [Description] nvarchar,
    [Bypass] bit,
    [EnableMicrophone1] bit,
    [EnableMicrophone2] bit,
    [PhantomPower1] bit,
    [PhantomPower2] bit,
    [Microphone1Gain] float,
    [Microphone2Gain] float,
    [NoiseThreshold] float,
    [RT60InMilliseconds] float,
    [MinimumCompensation] float,
    [MaximumCompensation] float,
    [NoiseFloor] float,
    [MaximumRampInRate] float,
    [MaximumRampOutRate] float,
    [RampInGainTau] float,
    [RampOutGainTau] float,
    [Ratio] float,
    [NoiseWeighting] int,
    [AmplifierDeviceType] int,
    [AmplifierPrimaryKey] int,
    [SourceType] int,
    [SourceChannelId] int
);
