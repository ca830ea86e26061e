/*
 * Keeps one shared instance of each GUI command as a public static field, so every caller that
 * reads a field gets the same object instead of building its own. The instances are built by
 * static field initializers, which the runtime runs in textual order during type initialization.
 * If any constructor throws there, every field of the class becomes unreachable through a
 * TypeInitializationException. Several command classes are built more than once with a different
 * constructor argument (a boolean, a Core.TTSModel value or a clipboard paste object), and each
 * instance gets its own field. The fields are not readonly, so assigning one replaces the instance
 * for every later reader.
 */
using Teltetia.Gui.Commands;

namespace Teltetia.Gui.Services
{
    /// <summary>
    /// Static and without methods, so all of its state is the fields below. Any field may be read
    /// first: the first read initializes every field, not just the one asked for, so the cost of
    /// all the constructors is paid on that first access.
    /// </summary>
    public static class CommandCacheService
    {
        #region General

        /// <summary>
        /// Every command in the General region is built with a parameterless constructor, so these
        /// fields differ from one another only by class.
        /// </summary>
        public static ApplicationLoginCommand ApplicationLogin = new ApplicationLoginCommand();
        public static ApplicationExitCommand ApplicationExit = new ApplicationExitCommand();
        public static CreateProjectCommand ProjectCreate = new CreateProjectCommand();
        public static OpenProjectCommand ProjectOpen = new OpenProjectCommand();
        public static CloseProjectCommand ProjectClose = new CloseProjectCommand();
        public static SaveProjectAsCommand ProjectSaveAs = new SaveProjectAsCommand();
        public static SaveProjectCommand ProjectSave = new SaveProjectCommand();
        public static ExportBundleCommand ProjectExportBundle = new ExportBundleCommand();
        public static ExportAudioOnlyBundleCommand ProjectExportAudioBundle = new ExportAudioOnlyBundleCommand();
        public static ImportBundleCommand ProjectImportBundle = new ImportBundleCommand();
        public static ValidateBundleCommand ProjectValidateBundle = new ValidateBundleCommand();

        /// <summary>
        /// A single instance serves recent-project opening. Any state it keeps is shared by every
        /// place that reads RecentProjects.
        /// </summary>
        public static ProjectOpenRecentProjectCommand RecentProjects = new ProjectOpenRecentProjectCommand();

        /// <summary>
        /// These are the general clipboard commands. The per-device PasteSpecial fields further
        /// down are separate PasteSpecialCommand objects, each wrapping its own clipboard paste
        /// object.
        /// </summary>
        public static CutCommand Cut = new CutCommand();
        public static CopyCommand Copy = new CopyCommand();
        public static PasteCommand Paste = new PasteCommand();


        /// <summary>
        /// Online and offline are two separate classes with one field each, so neither instance
        /// knows about the other's state.
        /// </summary>
        public static TakeNetworkOnlineCommand NetworkOnline = new TakeNetworkOnlineCommand();
        public static TakeNetworkOfflineCommand NetworkOffline = new TakeNetworkOfflineCommand();

        public static ShowLogViewerCommand ShowLogViewer = new ShowLogViewerCommand();
        /// <summary>
        /// The field names here differ from their classes: AquireConfig holds
        /// ExtractConfigurationIntoProjectCommand and UpdateConfig holds
        /// SendProjectConfigurationCommand. Search by field name when tracing callers.
        /// </summary>
        public static ExtractConfigurationIntoProjectCommand AquireConfig = new ExtractConfigurationIntoProjectCommand();
        public static SendProjectConfigurationCommand UpdateConfig = new SendProjectConfigurationCommand();
        /// <summary>
        /// The field has the same name as its type. C# allows this, and inside this class a bare
        /// ShowAudioFileManager can bind to either, with the compiler choosing by how the name is
        /// used.
        /// </summary>
        public static ShowAudioFileManager ShowAudioFileManager = new ShowAudioFileManager();
        public static ValidateProjectCommand ProjectValidateConfiguration = new ValidateProjectCommand();
        public static CompileProjectCommand ProjectCompileConfiguration = new CompileProjectCommand();
        /// <summary>
        /// The Gui.Commands qualifier names the same namespace the using directive already imports,
        /// so the resulting type is unchanged.
        /// </summary>
        public static ShowOptionsDialogCommand ShowProjectOptions = new Gui.Commands.ShowOptionsDialogCommand();
        public static UpgradeFirmwareCommand UpgradeFirmware = new UpgradeFirmwareCommand();

        public static SetWorldTimeCommand SetWorldTime = new SetWorldTimeCommand();

        public static ShowControlHandleDialogCommand ShowControlHandles = new ShowControlHandleDialogCommand();
        public static ShowAutoRepeatMessagesDialogCommand ShowAutoRepeatMessages = new ShowAutoRepeatMessagesDialogCommand();
        public static ShowNonTeltetiaDevicesDialogCommand ShowNonTeltetiaDevices = new ShowNonTeltetiaDevicesDialogCommand();

        public static ShowManageSecurityUsersDialogCommand ManageUsers = new ShowManageSecurityUsersDialogCommand();
        public static ShowManageSecurityRolesDialogCommand ManageRoles = new ShowManageSecurityRolesDialogCommand();
        public static ShowTTSVoiceManagerDialogCommand TTSVoiceManager = new ShowTTSVoiceManagerDialogCommand();

        public static HelpCommand HelpContents = new HelpCommand();
        public static AboutCommand HelpAbout = new AboutCommand();

        #endregion

        #region Reporting

        /// <summary>
        /// Each report is its own class and instance, built without arguments.
        /// </summary>
        public static ReportWorldDevicesCommand WorldDeviceReport = new ReportWorldDevicesCommand();
        public static ReportZoneOutputChannelsCommand ZoneOutputChannelReport = new ReportZoneOutputChannelsCommand();
        public static ReportPageCodeZonesCommand PageCodeZoneReport = new ReportPageCodeZonesCommand();
        public static ReportEmergencyPageCodeZonesCommand EmergencyPageCodeZoneReport = new ReportEmergencyPageCodeZonesCommand();
        public static ReportPagingPriorityCommand PagingPriorityReport = new ReportPagingPriorityCommand();
        public static ReportNonTeltetiaDevicesCommand NonTeltetiaDevicesReport = new ReportNonTeltetiaDevicesCommand();

        /// <summary>
        /// Unlike the fields above, these two are named with a Command suffix rather than a Report
        /// suffix.
        /// </summary>
        public static ReportEmergencySystemsCommand EmergencySystemsCommand = new ReportEmergencySystemsCommand();
        public static ReportEmergencyZonesCommand EmergencyZonesCommand = new ReportEmergencyZonesCommand();

        #endregion

        #region Device Maintenance

        /// <summary>
        /// Device maintenance commands are all parameterless, one instance per class.
        /// </summary>
        public static AcknowledgeAlarmsCommand AcknowledgeAlarms = new AcknowledgeAlarmsCommand();
        public static RediscoverAllDevicesCommand RediscoverAllDevices = new RediscoverAllDevicesCommand();
        /// <summary>
        /// The two MS1 IP configuration commands are distinct classes, not one class with a flag,
        /// so changing one leaves the other untouched.
        /// </summary>
        public static ConfigureMS1IPSettingsViaCobraNetCommand ConfigureMS1IPSettingsViaCobraNet = new ConfigureMS1IPSettingsViaCobraNetCommand();
        public static ConfigureMS1IPSettingsViaIPCommand ConfigureMS1IPSettingsViaIP = new ConfigureMS1IPSettingsViaIPCommand();
        public static ResetInitialiseMS1Command ResetInitialiseMS1 = new ResetInitialiseMS1Command();
        public static ResetInitialiseTTS1Command ResetInitialiseTTS1 = new ResetInitialiseTTS1Command();
        public static ResetTTS1IPConfigurationToDefaultCommand ResetTTS1IPConfigurationToDefault = new ResetTTS1IPConfigurationToDefaultCommand();    
        public static RetrieveMS1SystemLogFileCommand RetrieveMS1SystemLogFile = new RetrieveMS1SystemLogFileCommand();
        public static RetrieveMS1VoIPLogFileCommand RetrieveMS1VoIPLogFile = new RetrieveMS1VoIPLogFileCommand();
        public static ResetSystemPasswordCommand ResetSystemPassword = new ResetSystemPasswordCommand();
        public static ChangeSystemPasswordCommand ChangeSystemPassword = new ChangeSystemPasswordCommand();
        public static ConfigureTTS1IPSettingsCommand ConfigureTTS1IPSettings = new ConfigureTTS1IPSettingsCommand();

        public static ShowDiscoveredDevicesWindowCommand ShowDiscoveredDevices = new ShowDiscoveredDevicesWindowCommand();
        public static ShowDuplicateDevicesWindowCommand ShowDuplicateDevices = new ShowDuplicateDevicesWindowCommand();
        public static RunTeltetiaMS1DeviceMaintenanceCommand RunMS1DeviceMaintenanceTool = new RunTeltetiaMS1DeviceMaintenanceCommand();

        #endregion

        #region EWS4 SubSystem

        /// <summary>
        /// Despite the region name, this region holds the add, edit, delete, paste and convert
        /// commands for every device family below, grouped one block per family.
        /// </summary>
        public static EditUniverseCommand EditUniverse = new EditUniverseCommand();

        public static AddWorldCommand AddWorld = new AddWorldCommand();
        public static EditWorldCommand EditWorld = new EditWorldCommand();
        public static DeleteWorldCommand DeleteWorld = new DeleteWorldCommand();
        /// <summary>
        /// PasteSpecialCommand is a single class. Its behaviour per device comes from the
        /// BusinessLayer.Clipboard object passed in, so each device block builds a new
        /// PasteSpecialCommand around its own paste object.
        /// </summary>
        public static PasteSpecialCommand WorldPasteSpecial = new PasteSpecialCommand(new BusinessLayer.Clipboard.PasteWorld()); 

        /// <summary>
        /// This block uses the WS4 command classes with true. The block starting at AddWS4 uses the
        /// same classes with false, so the argument alone separates the two sets of instances.
        /// </summary>
        public static AddWS4Command AddEWS4 = new AddWS4Command(true);
        public static EditWS4Command EditEWS4 = new EditWS4Command(true);
        public static ProjectDeleteWS4 DeleteEWS4 = new ProjectDeleteWS4(true);
        /// <summary>
        /// The toggle built with true is named ConvertToWS4, and the one built with false
        /// (ConvertToEWS4) sits in the false block. Each toggle field names the other variant of
        /// the block it belongs to.
        /// </summary>
        public static ToggleWS4EmergencyModeCommand ConvertToWS4 = new ToggleWS4EmergencyModeCommand(true);

        /// <summary>
        /// Same pattern as the WS4 pair: true here, false in the block starting at AddWS10, and the
        /// toggle named for the opposite block.
        /// </summary>
        public static AddWS10Command AddEWS10 = new AddWS10Command(true);
        public static EditWS10Command EditEWS10 = new EditWS10Command(true);
        public static DeleteWS10Command DeleteEWS10 = new DeleteWS10Command(true);
        public static ToggleWS10EmergencyModeCommand ConvertToWS10 = new ToggleWS10EmergencyModeCommand(true);

        /// <summary>
        /// Here false comes first: the MS1 block passes false and the MS1e block passes true.
        /// ConvertToMS1e is built with false and ConvertToMS1 with true. MS1PasteSpecial is the one
        /// paste field for both blocks.
        /// </summary>
        public static AddMS1Command AddMS1 = new AddMS1Command(false);
        public static EditMS1Command EditMS1 = new EditMS1Command(false);
        public static DeleteMS1Command DeleteMS1 = new DeleteMS1Command(false);
        public static PasteSpecialCommand MS1PasteSpecial = new PasteSpecialCommand(new BusinessLayer.Clipboard.PasteMS1()); 
        public static ToggleMS1ExtendedHardwareModeCommand ConvertToMS1e = new ToggleMS1ExtendedHardwareModeCommand(false);

        public static AddMS1Command AddMS1e = new AddMS1Command(true);
        public static EditMS1Command EditMS1e = new EditMS1Command(true);
        public static DeleteMS1Command DeleteMS1e = new DeleteMS1Command(true);
        public static ToggleMS1ExtendedHardwareModeCommand ConvertToMS1 = new ToggleMS1ExtendedHardwareModeCommand(true);

        /// <summary>
        /// TTS variants are chosen by TTSModel rather than a flag: the TTS1, the TTS1e and the TTS2
        /// all share the TTS1 command classes. The delete command takes no
        /// model, so DeleteTTS1, DeleteTTS1e and DeleteTTS2 are built the same way.
        /// </summary>
        public static AddTTS1Command AddTTS1 = new AddTTS1Command(Core.TTSModel.TTS1);
        /// <summary>
        /// Add, edit, web interface and log retrieval each take the Core.TTSModel value, so TTS1
        /// here, TTS1e and TTS2 below get distinct instances of the same classes.
        /// </summary>
        public static EditTTS1Command EditTTS1 = new EditTTS1Command(Core.TTSModel.TTS1);
        public static DeleteTTS1Command DeleteTTS1 = new DeleteTTS1Command();
        public static OpenTTS1WebInterface OpenTTS1WebInterface = new OpenTTS1WebInterface(Core.TTSModel.TTS1);
        public static PasteSpecialCommand TTS1PasteSpecial = new PasteSpecialCommand(new BusinessLayer.Clipboard.PasteTTS1());
        /// <summary>
        /// The extended-hardware toggle takes a boolean, not a TTSModel. ConvertToTTS1e is built
        /// with false and ConvertToTTS1 with true.
        /// </summary>
        public static ToggleTTS1ExtendedHardwareModeCommand ConvertToTTS1e = new ToggleTTS1ExtendedHardwareModeCommand(false);
        public static RetrieveTTS1LogFileCommand RetrieveTTS1LogFile = new RetrieveTTS1LogFileCommand(Core.TTSModel.TTS1);

        public static AddTTS1Command AddTTS1e = new AddTTS1Command(Core.TTSModel.TTS1e);
        public static EditTTS1Command EditTTS1e = new EditTTS1Command(Core.TTSModel.TTS1e);
        public static DeleteTTS1Command DeleteTTS1e = new DeleteTTS1Command();
        public static OpenTTS1WebInterface OpenTTS1eWebInterface = new OpenTTS1WebInterface(Core.TTSModel.TTS1e);
        /// <summary>
        /// This wraps a new PasteTTS1 object, the same class as TTS1PasteSpecial, so the two fields
        /// are separate objects built the same way.
        /// </summary>
        public static PasteSpecialCommand TTS1ePasteSpecial = new PasteSpecialCommand(new BusinessLayer.Clipboard.PasteTTS1());
        public static ToggleTTS1ExtendedHardwareModeCommand ConvertToTTS1 = new ToggleTTS1ExtendedHardwareModeCommand(true);
        public static RetrieveTTS1LogFileCommand RetrieveTTS1eLogFile = new RetrieveTTS1LogFileCommand(Core.TTSModel.TTS1e);

        /// <summary>
        /// The TTS2 block has no paste-special or toggle field, only add, edit, delete, web
        /// interface and log retrieval.
        /// </summary>
        public static AddTTS1Command AddTTS2 = new AddTTS1Command(Core.TTSModel.TTS2);
        public static EditTTS1Command EditTTS2 = new EditTTS1Command(Core.TTSModel.TTS2);
        public static DeleteTTS1Command DeleteTTS2 = new DeleteTTS1Command();
        public static OpenTTS1WebInterface OpenTTS2WebInterface = new OpenTTS1WebInterface(Core.TTSModel.TTS2);
        public static RetrieveTTS1LogFileCommand RetrieveTTS2LogFile = new RetrieveTTS1LogFileCommand(Core.TTSModel.TTS2);

        /// <summary>
        /// DS4 and DS10 commands take no arguments; each block pairs them with its own paste
        /// object.
        /// </summary>
        public static AddDS4Command AddDS4 = new AddDS4Command();
        public static EditDS4Command EditDS4 = new EditDS4Command();
        public static DeleteDS4Command DeleteDS4 = new DeleteDS4Command();
        public static PasteSpecialCommand DS4PasteSpecialCommand = new PasteSpecialCommand(new BusinessLayer.Clipboard.PasteDS4());

        public static AddDS10Command AddDS10 = new AddDS10Command();
        public static EditDS10Command EditDS10 = new EditDS10Command();
        public static DeleteDS10Command DeleteDS10 = new DeleteDS10Command();
        public static PasteSpecialCommand DS10PasteSpecial = new PasteSpecialCommand(new BusinessLayer.Clipboard.PasteDS10());

        public static AddWS4Command AddWS4 = new AddWS4Command(false);
        public static EditWS4Command EditWS4 = new EditWS4Command(false);
        public static ProjectDeleteWS4 DeleteWS4 = new ProjectDeleteWS4(false);
        public static ToggleWS4EmergencyModeCommand ConvertToEWS4 = new ToggleWS4EmergencyModeCommand(false);
        public static PasteSpecialCommand WS4PasteSpecial = new PasteSpecialCommand(new BusinessLayer.Clipboard.PasteWS4()); 

        public static AddWS10Command AddWS10 = new AddWS10Command(false);
        public static EditWS10Command EditWS10 = new EditWS10Command(false);
        public static DeleteWS10Command DeleteWS10 = new DeleteWS10Command(false);
        public static ToggleWS10EmergencyModeCommand ConvertToEWS10 = new ToggleWS10EmergencyModeCommand(false);
        public static PasteSpecialCommand WS10PasteSpecial = new PasteSpecialCommand(new BusinessLayer.Clipboard.PasteWS10());

        /// <summary>
        /// VA2060 commands take a boolean, including link and unlink, which gives the false and
        /// true blocks distinct link instances. VA2060PasteSpecial sits in the true block.
        /// </summary>
        public static AddVA2060Command AddVA2060 = new AddVA2060Command(false);
        public static EditVA2060Command EditVA2060 = new EditVA2060Command(false);
        public static DeleteVA2060Command DeleteVA2060 = new DeleteVA2060Command(false);
        public static LinkVA2060sCommand AddVA2060Link = new LinkVA2060sCommand(false);
        public static UnlinkVA2060sCommand RemoveVA2060Link = new UnlinkVA2060sCommand(false);
        public static ToggleVA2060EmergencyModeCommand ConvertToVA2060e = new ToggleVA2060EmergencyModeCommand(false);

        public static AddVA2060Command AddVA2060e = new AddVA2060Command(true);
        public static EditVA2060Command EditVA2060e = new EditVA2060Command(true);
        public static DeleteVA2060Command DeleteVA2060e = new DeleteVA2060Command(true);
        public static LinkVA2060sCommand AddVA2060eLink = new LinkVA2060sCommand(true);
        public static UnlinkVA2060sCommand RemoveVA2060eLink = new UnlinkVA2060sCommand(true);
        public static ToggleVA2060EmergencyModeCommand ConvertToVA2060 = new ToggleVA2060EmergencyModeCommand(true);
        public static PasteSpecialCommand VA2060PasteSpecial = new PasteSpecialCommand(new BusinessLayer.Clipboard.PasteVA2060());

        /// <summary>
        /// VA4030 add, edit, delete and toggle take a boolean, but link and unlink take none.
        /// AddVA4030Link and AddVA4030eLink are therefore built identically, and so are the two
        /// unlink fields.
        /// </summary>
        public static AddVA4030Command AddVA4030 = new AddVA4030Command(false);
        public static EditVA4030Command EditVA4030 = new EditVA4030Command(false);
        public static DeleteVA4030Command DeleteVA4030 = new DeleteVA4030Command(false);
        public static LinkVA4030sCommand AddVA4030Link = new LinkVA4030sCommand();
        public static UnlinkVA4030sCommand RemoveVA4030Link = new UnlinkVA4030sCommand();
        public static ToggleVA4030EmergencyModeCommand ConvertToVA4030e = new ToggleVA4030EmergencyModeCommand(false);
        /// <summary>
        /// The VA4030 paste field sits in the false block, whereas the VA2060 paste field sits in
        /// the true block.
        /// </summary>
        public static PasteSpecialCommand VA4030PasteSpecial = new PasteSpecialCommand(new BusinessLayer.Clipboard.PasteVA4030());

        public static AddVA4030Command AddVA4030e = new AddVA4030Command(true);
        public static EditVA4030Command EditVA4030e = new EditVA4030Command(true);
        public static DeleteVA4030Command DeleteVA4030e = new DeleteVA4030Command(true);
        public static LinkVA4030sCommand AddVA4030eLink = new LinkVA4030sCommand();
        public static UnlinkVA4030sCommand RemoveVA4030eLink = new UnlinkVA4030sCommand();
        public static ToggleVA4030EmergencyModeCommand ConvertToVA4030 = new ToggleVA4030EmergencyModeCommand(true);

        /// <summary>
        /// VA8600 has a single parameterless block with no emergency variant or toggle.
        /// </summary>
        public static AddVA8600Command AddVA8600 = new AddVA8600Command();
        public static EditVA8600Command EditVA8600 = new EditVA8600Command();
        public static DeleteVA8600Command DeleteVA8600 = new DeleteVA8600Command();
        public static LinkVA8600sCommand AddVA8600Link = new LinkVA8600sCommand();
        public static UnlinkVA8600sCommand RemoveVA8600Link = new UnlinkVA8600sCommand();
        public static PasteSpecialCommand VA8600PasteSpecial = new PasteSpecialCommand(new BusinessLayer.Clipboard.PasteVA8600());

        public static AddVA8150CVCommand AddVA8150CV = new AddVA8150CVCommand();
        public static EditVA8150CVCommand EditVA8150CV = new EditVA8150CVCommand();
        public static DeleteVA8150CVCommand DeleteVA8150CV = new DeleteVA8150CVCommand();
        public static LinkVA8150CVsCommand AddVA8150CVLink = new LinkVA8150CVsCommand();
        public static UnlinkVA8150CVsCommand RemoveVA8150CVLink = new UnlinkVA8150CVsCommand();
        public static PasteSpecialCommand VA8150CVPasteSpecial = new PasteSpecialCommand(new BusinessLayer.Clipboard.PasteVA8150CV());
        /// <summary>
        /// ResetInitialiseDeviceCommand is built without arguments for ResetVA8150CV,
        /// ResetVA4300CV, ResetVI8, ResetVoIP1 and ResetPOTS1. These are five separate instances,
        /// and nothing passed here ties one to its device.
        /// </summary>
        public static ResetInitialiseDeviceCommand ResetVA8150CV = new ResetInitialiseDeviceCommand();

        public static AddVA4300CVCommand AddVA4300CV = new AddVA4300CVCommand();
        public static EditVA4300CVCommand EditVA4300CV = new EditVA4300CVCommand();
        public static DeleteVA4300CVCommand DeleteVA4300CV = new DeleteVA4300CVCommand();
        public static LinkVA4300CVsCommand AddVA4300CVLink = new LinkVA4300CVsCommand();
        public static UnlinkVA4300CVsCommand RemoveVA4300CVLink = new UnlinkVA4300CVsCommand();
        public static PasteSpecialCommand VA4300CVPasteSpecial = new PasteSpecialCommand(new BusinessLayer.Clipboard.PasteVA4300CV());
        public static ResetInitialiseDeviceCommand ResetVA4300CV = new ResetInitialiseDeviceCommand();

        /// <summary>
        /// AddLSI uses the parameterless constructor and AddLSI16e passes true. The toggle and web
        /// interface fields in this block pass false explicitly. The field names AddLSI and
        /// OpenLS16WebInterface are spelled differently from their classes.
        /// </summary>
        public static AddLSI16Command AddLSI = new AddLSI16Command();
        public static EditLSI16Command EditLSI16 = new EditLSI16Command();
        public static DeleteLSI16Command DeleteLSI16 = new DeleteLSI16Command();
        /// <summary>
        /// Two delete commands exist per LSI16 variant: DeleteLSI16 and DeleteLSI16AndSubDevices
        /// are distinct classes with separate instances.
        /// </summary>
        public static DeleteLSI16AndSubDevicesCommand DeleteLSI16AndSubDevices = new DeleteLSI16AndSubDevicesCommand();
        public static ToggleLSI16EmergencyModeCommand ConvertToLSI16e = new ToggleLSI16EmergencyModeCommand(false);
        public static OpenLSI16WebInterface OpenLS16WebInterface = new OpenLSI16WebInterface(false);
        public static PasteSpecialCommand LSIPasteSpecial = new PasteSpecialCommand(new BusinessLayer.Clipboard.PasteLSI()); 
        /// <summary>
        /// The field shares its name with its type, as ShowAudioFileManager does, so a bare name
        /// inside this class can bind to either.
        /// </summary>
        public static SetLSIMasterCommand SetLSIMasterCommand = new SetLSIMasterCommand();

        public static AddLSI16Command AddLSI16e = new AddLSI16Command(true);
        public static EditLSI16Command EditLSI16e = new EditLSI16Command(true);
        public static DeleteLSI16Command DeleteLSI16e = new DeleteLSI16Command(true);
        public static DeleteLSI16AndSubDevicesCommand DeleteLSI16eAndSubDevices = new DeleteLSI16AndSubDevicesCommand(true);
        public static OpenLSI16WebInterface OpenLS16eWebInterface = new OpenLSI16WebInterface(true);
        public static ToggleLSI16EmergencyModeCommand ConvertToLSI16 = new ToggleLSI16EmergencyModeCommand(true);

        /// <summary>
        /// VO4 and VO4e use separate classes rather than a flag, and only the VO4e block has link
        /// and unlink commands.
        /// </summary>
        public static AddVO4Command AddVO4 = new AddVO4Command();
        public static EditVO4Command EditVO4 = new EditVO4Command();
        public static DeleteVO4Command DeleteVO4 = new DeleteVO4Command();
        public static PasteSpecialCommand VO4PasteSpecial = new PasteSpecialCommand(new BusinessLayer.Clipboard.PasteVO4());

        public static AddVO4eCommand AddVO4e = new AddVO4eCommand();
        public static EditVO4eCommand EditVO4e = new EditVO4eCommand();
        public static DeleteVO4eCommand DeleteVO4e = new DeleteVO4eCommand();
        public static LinkVO4esCommand AddVO4eLink = new LinkVO4esCommand();
        public static UnlinkVO4esCommand RemoveVO4eLink = new UnlinkVO4esCommand();
        public static PasteSpecialCommand VO4ePasteSpecial = new PasteSpecialCommand(new BusinessLayer.Clipboard.PasteVO4e());

        /// <summary>
        /// VI6 and VI8 are built without arguments. Only VI8 has a reset instance.
        /// </summary>
        public static AddVI6Command AddVI6 = new AddVI6Command();
        public static EditVI6Command EditVI6 = new EditVI6Command();
        public static DeleteVI6Command DeleteVI6 = new DeleteVI6Command();
        public static PasteSpecialCommand VI6PasteSpecial = new PasteSpecialCommand(new BusinessLayer.Clipboard.PasteVI6());

        public static AddVI8Command AddVI8 = new AddVI8Command();
        public static EditVI8Command EditVI8 = new EditVI8Command();
        public static DeleteVI8Command DeleteVI8 = new DeleteVI8Command();
        public static PasteSpecialCommand VI8PasteSpecial = new PasteSpecialCommand(new BusinessLayer.Clipboard.PasteVI8());
        public static ResetInitialiseDeviceCommand ResetVI8 = new ResetInitialiseDeviceCommand();

        /// <summary>
        /// WR1 and ANC1 follow the plain add, edit, delete and paste pattern. Their field names
        /// (AddANC, EditANC, DeleteANC, ANCPasteSpecial) drop the 1 used in the class names.
        /// </summary>
        public static AddWR1Command AddWR1 = new AddWR1Command();
        public static EditWR1Command EditWR1 = new EditWR1Command();
        public static DeleteWR1Command DeleteWR1 = new DeleteWR1Command();
        public static PasteSpecialCommand WR1PasteSpecial = new PasteSpecialCommand(new BusinessLayer.Clipboard.PasteWR1());
        
        public static AddANC1Command AddANC = new AddANC1Command();
        public static EditANC1Command EditANC = new EditANC1Command();
        public static DeleteANC1Command DeleteANC = new DeleteANC1Command();
        public static PasteSpecialCommand ANCPasteSpecial = new PasteSpecialCommand(new BusinessLayer.Clipboard.PasteANC());

        public static AddGPIO1Command AddGPIO1 = new AddGPIO1Command();
        /// <summary>
        /// Built exactly like AddGPIO1 but as a separate object. Any state one of the two keeps is
        /// not seen by the other, and only the reference tells them apart.
        /// </summary>
        public static AddGPIO1Command AddGPIO1InEmergencySubSystem = new AddGPIO1Command();
        public static EditGPIO1Command EditGPIO1 = new EditGPIO1Command();
        public static DeleteGPIO1Command DeleteGPIO1 = new DeleteGPIO1Command();
        public static PasteSpecialCommand GPIO1PasteSpecial = new PasteSpecialCommand(new BusinessLayer.Clipboard.PasteGPIO1()); 

        /// <summary>
        /// VoIP1 and POTS1 each get add, edit, delete, paste and their own
        /// ResetInitialiseDeviceCommand instance.
        /// </summary>
        public static AddVoIP1Command AddVoIP1 = new AddVoIP1Command();
        public static EditVoIP1Command EditVoIP1 = new EditVoIP1Command();
        public static DeleteVoIP1Command DeleteVoIP1 = new DeleteVoIP1Command();
        public static PasteSpecialCommand VoIP1PasteSpecial = new PasteSpecialCommand(new BusinessLayer.Clipboard.PasteVoIP1());
        public static ResetInitialiseDeviceCommand ResetVoIP1 = new ResetInitialiseDeviceCommand();

        public static AddPOTS1Command AddPOTS1 = new AddPOTS1Command();
        public static EditPOTS1Command EditPOTS1 = new EditPOTS1Command();
        public static DeletePOTS1Command DeletePOTS1 = new DeletePOTS1Command();
        public static PasteSpecialCommand POTS1PasteSpecial = new PasteSpecialCommand(new BusinessLayer.Clipboard.PastePOTS1());
        public static ResetInitialiseDeviceCommand ResetPOTS1 = new ResetInitialiseDeviceCommand();

        #endregion

        #region Configuration Validation Commands

        /// <summary>
        /// The validation commands are parameterless. Each initializer spans two lines but still
        /// runs in the same textual order as the other fields.
        /// </summary>
        public static ConfigValidationJumpToLocationOfMessageCommand ValidationJumpToLocationOfMessage =
            new ConfigValidationJumpToLocationOfMessageCommand();

        public static ConfigValidationAutoCorrectCommand ValidationAutoCorrect =
            new ConfigValidationAutoCorrectCommand();

        #endregion



        #region  Project Objects

        /// <summary>
        /// The Project Objects region holds these four instances, each field named the same as its
        /// type.
        /// </summary>
        public static SmokeTest1 SmokeTest1 = new SmokeTest1();
        public static SmokeTest2 SmokeTest2 = new SmokeTest2();

        public static SmokeTest5 SmokeTest5 = new SmokeTest5();
        public static SmokeTest6 SmokeTest6 = new SmokeTest6();

        #endregion

    }
}
