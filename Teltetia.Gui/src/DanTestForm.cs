/*
 * Provides a developer test window whose buttons and handlers exercise parts of the networking,
 * audio-file, configuration and metering layers, mostly reporting results to the console. The
 * constructor builds the designer controls, subscribes five audio-file events to handlers that
 * print each change, and then sets up the meters. Most button handlers build one network action
 * with a fixed world number, device type and address, and start it with either Execute or
 * ExecuteAsync. For audio files, the file-listing progress handler starts a retrieval action once
 * the listing succeeds. The retrieval action's progress handler then moves itself onto the UI
 * thread before it sets the progress bar, and the audio-file update handler does the same. Other
 * handlers print network interface details, write compiled schedule XML for each world to disk, or
 * print a compressor-limiter config block after computing its CRC.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Teltetia.AudioFiles;
using Teltetia.BinaryUtils;
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.AudioFiles;
using Teltetia.Gui.Controls;
using Teltetia.Gui.Controls.IO_Monitoring;
using Teltetia.Gui.Controls.Meters;
using Teltetia.Gui.Controls.SecuredControls;
using Teltetia.Gui.Services;
using Teltetia.Network;
using Teltetia.Network.AudioFiles;
using Teltetia.Network.Config;
using Teltetia.Network.FTP;
using Teltetia.Network.Metering;
using Teltetia.Network.NetworkActions;
using Teltetia.Network.Protocols;
using Teltetia.Network.Services;
using Teltetia.Network.Services.Paging;
using Teltetia.Network.Threading;
using Teltetia.Network.VTP;
using Teltetia.Network.Protocols.LoggingProtocol;
using Teltetia.Network.Protocols.Sections;
                        

namespace Teltetia.Gui
{
    public partial class DanTestForm : BaseWindowView, IMACLevelMeteringSink
    {
        #region Fields
        /// <summary>
        /// Address of the device that OnGetFileListingProgressChanged targets when it builds its
        /// RetrieveAudioFilesAction, parsed at that point with IPAddress.Parse.
        /// </summary>
        private string mb1w1 = "10.21.12.157";

        private DeviceTypeId deviceHavingItsLogRead;

        private List<LogEntrySection> retrievedLogEntries;
        /// <summary>
        /// Auto-reset handle created unsignalled: each Set releases a single waiting thread and
        /// then returns the handle to the unsignalled state.
        /// </summary>
        private EventWaitHandle waitHandle = new EventWaitHandle(false, EventResetMode.AutoReset);
        /// <summary>
        /// Built during form construction, before the constructor body and InitializeComponent run;
        /// the user name and password come from environment variables, and
        /// Environment.GetEnvironmentVariable returns null for any that are not set.
        /// </summary>
        VTPSession session = new VTPSession(IPAddress.Parse("10.21.12.234"), 8020, Environment.GetEnvironmentVariable("VTP_USER"), Environment.GetEnvironmentVariable("VTP_PASSWORD"));

        private bool attachedPagingEvent;
        private Meter[] lowMeters;
        private Meter[] highMeters;
        private int historicalIndex;
        private SymbolFilteringResults symbolFilterResults;
        private bool meteringAttached;
        private RMSMeteringSink rmsMeteringSink;
        private List<AutoRepeatMessage> activeAutoRepeatMessages;
        private bool sink1Attached;
        /// <summary>
        /// Six bytes, the length of a 48-bit hardware (MAC) address.
        /// </summary>
        private byte[] macAddress = new byte[6];
        /// <summary>
        /// Fixed 40-character history buffer; highHistory on the next line has the same size.
        /// </summary>
        private char[] lowHistory = new char[40];
        private char[] highHistory = new char[40];
        /// <summary>
        /// Initialised at construction so the list exists before any results are added or bound.
        /// </summary>
        private List<SymbolDecodeResults> decodeResults = new List<SymbolDecodeResults>();
        private List<SymbolFilteringResults> dataSourceForFilteringResults = new List<SymbolFilteringResults>();
        /// <summary>
        /// Both sinks use the same GUI device id, 239, and differ only in their third
        /// argument, 1 and 170.
        /// </summary>
        private MeteringSink sink1 = new MeteringSink(NetworkService.LocalWorldID, new DeviceTypeId(DeviceType.GUI, 239), 1u, "Developer Test Form");
        /// <summary>
        /// Both sinks take NetworkService.LocalWorldID as it reads when the form is constructed, so
        /// a later change to that value does not reach them.
        /// </summary>
        private MeteringSink sink2 = new MeteringSink(NetworkService.LocalWorldID, new DeviceTypeId(DeviceType.GUI, 239), 170u, "Developer Test Form");

        /// <summary>
        /// Designer-owned container for components that need disposal along with the form.
        /// </summary>
        private IContainer components;
        private TextBox textBox;
        private StatusStrip statusStrip1;
        private FlashingToolStripStatusLabel flashingToolStripStatusLabelTest;
        private Button startFlashButton;
        private Button stopFlashButton;
        private Button setTimeButton;
        private Button bigTestButton;
        private ProgressBar progressBar;
        private Button smallButton;
        private ProgressBarEx progressBarEx1;
        private TrackBar trackBar1;
        private Button logConfigServiceButton;
        private Button testTCPActionButton;
        private Button uxpGenerateScheduleXml;
        private Button testButtonA;
        private Button testButtonB;
        private Button testButtonC;
        private Button testButtonD;
        private Button button1;
        private Button logAllConfigBlocksButton;
        private Button disconnectButton;
        private Button button4;
        private SecuredButton securedButton;
        private Button enableSecuredButton;
        private Button restrictSecuredButton;
        private SecuredListBox securedListBox1;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private Button button2;
        private MeteredIOGridControl ioGridControl2;
        private Button button5;
        private Button button3;
        private TabPage tabPage3;
        private GridControl zoneActivityGridControl;
        private GridView gridView1;
        private Panel panel1;
        private Button listenToPagingButton;
        private GridColumn worldGridColumn;
        private GridColumn sourceGridColumn;
        private GridColumn pageCodeColumn;
        private GridColumn eventHandleGridColumn;
        private GridColumn zoneGridColumn;
        private GridColumn priorityColumn;
        private GridColumn muteModeColumn;
        private GridColumn bundleGridColumn;
        private GridColumn channelGridColumn;
        private GridColumn timeoutColumn;
        private SplitContainer splitContainer1;
        private Panel panel3;
        private Label label2;
        private GridControl pagingActivityGridControl;
        private GridView gridView2;
        private GridColumn gridColumn1;
        private GridColumn gridColumn2;
        private GridColumn gridColumn3;
        private GridColumn gridColumn4;
        private GridColumn gridColumn5;
        private GridColumn gridColumn6;
        private GridColumn gridColumn7;
        private GridColumn gridColumn8;
        private GridColumn gridColumn9;
        private GridColumn gridColumn10;
        private Panel panel2;
        private Label label1;
        private TabPage tabPage4;
        private Button meteringButton;
        private Label label3;
        private TextBox macAddressTextBox;
        private Meter meter21;
        private Meter meter20;
        private Meter meter19;
        private Meter meter18;
        private Meter meter17;
        private Meter meter16;
        private Meter meter15;
        private Meter meter14;
        private Meter meter13;
        private Meter meter12;
        private Meter meter11;
        private Meter meter10;
        private Meter meter9;
        private Meter meter8;
        private Meter meter6;
        private Meter meter7;
        private Meter meter5;
        private Meter meter4;
        private Meter meter3;
        private Meter meter2;
        private Meter meter1;
        private Meter meter40;
        private Meter meter41;
        private Meter meter42;
        private Meter meter22;
        private Meter meter23;
        private Meter meter24;
        private Meter meter25;
        private Meter meter26;
        private Meter meter27;
        private Meter meter28;
        private Meter meter29;
        private Meter meter30;
        private Meter meter31;
        private Meter meter32;
        private Meter meter33;
        private Meter meter34;
        private Meter meter35;
        private Meter meter36;
        private Meter meter37;
        private Meter meter38;
        private Meter meter39;
        private Meter highSumMeter;
        private Meter lowSumMeter;
        private Label label5;
        private NumericUpDown largestBelievableValueNumericUpDown;
        private Label label4;
        private NumericUpDown smallestBelievableValueNumericUpDown;
        private Meter highADCRMSMeter;
        private Meter lowADCRMSMeter;
        private TabPage tabPage5;
        private NumericUpDown willsDeviceIdNumericUpDown;
        private ComboBox willsDeviceTypeComboBox;
        private Button willsAttachDetachButton;
        private Meter willsMeter1;
        private Meter willsMeter4;
        private Meter willsMeter3;
        private Meter willsMeter2;
        private Label lowMaxLabel;
        private Label lowMinLabel;
        private Label highMaxLabel;
        private Label highMinLabel;
        private Label highSumSquaredLabel;
        private Label lowSumSquaredLabel;
        private GridControl symbolDecodeGridControl;
        private GridView symbolDecodeGridView;
        private GridColumn symbolDecodeGridColumn1;
        private GridColumn symbolDecodeGridColumn2;
        private GridColumn symbolDecodeGridColumn3;
        private GridColumn symbolDecodeGridColumn4;
        private GridColumn symbolDecodeGridColumn5;
        private GridColumn symbolDecodeGridColumn6;
        private GridColumn symbolDecodeGridColumn7;
        private GridColumn symbolDecodeGridColumn8;
        private GridColumn symbolDecodeGridColumn9;
        private GridColumn symbolDecodeGridColumn10;
        private Label label7;
        private Label label6;
        private Label highRangeSymbolDecodeLabel;
        private Label lowRangeSymbolDecodeLabel;
        private Label highRangeSuccessRatioLabel;
        private Label lowRangeSuccessRatioLabel;
        private Label label11;
        private Label label10;
        private Label label9;
        private Label label8;
        private GridControl symbolFilterGridControl;
        private GridView symbolFilerGridView;
        private GridColumn gridColumn11;
        private GridColumn gridColumn12;
        private GridColumn gridColumn13;
        private GridColumn gridColumn14;
        private GridColumn gridColumn15;
        private GridColumn gridColumn16;
        private GridColumn gridColumn17;
        private GridColumn gridColumn18;
        private GridColumn gridColumn19;
        private GridColumn gridColumn20;
        private TabPage tabPage6;
        private Button queryRepeatingAnnouncementsButton;
        private GridControl autoRepeatGridControl;
        private GridView autoRepeatGridView;
        private GridColumn gridColumn21;
        private GridColumn gridColumn22;
        private GridColumn gridColumn23;
        private GridColumn gridColumn24;
        private Button cancelAllButton;
        private Button cancelButton;
        private GroupBox groupBox1;
        private TabPage tabPage7;
        private GroupBox outputChannelConfigurationGroupBox;
        private ComboBox outputChannelComboBox;
        private GroupBox impedanceMonitoringModeGroupBox;
        private RadioButton scheduledTestingRadioButton;
        private RadioButton commissioningRadioButton;
        private CheckBox enableImpedanceMonitoringCheckBox;
        private GroupBox groupBox9;
        private CheckBox enableStimulusCheckBox;
        private ComboBox stimulusTypeComboBox;
        private ComboBox backgroundEffectComboBox;
        private Label backgroundEffectLabel;
        private Label dbLabel;
        private Label stimulusLevelLabel;
        private SpinEdit stimulusLevelSpinEdit;
        private Label stimulusTypeLabel;
        private RadioButton assistedRadioButton;
        private RadioButton manualRadioButton;
        private GroupBox groupBox7;
        private Label statusLabel;
        private ProgressBar progressBar3;
        private Button button11;
        private Label label16;
        private GroupBox scheduleGroupBox;
        private Label daysToPerformTestingLabel;
        private CheckBox enableAlarmsCheckBox;
        private SpinEdit minutesSpinEdit;
        private Label minutesLabel;
        private SpinEdit hoursSpinEdit;
        private Label repeatingEveryLabel;
        private Label occurenceLabel;
        private ComboBox occurenceComboBox;
        private CheckedListBoxControl daysCheckedListBox;
        private Label startingTimeLabel;
        private DateTimePicker finishDateTimePicker;
        private Label finishingTimeLabel;
        private DateTimePicker startDateTimePicker;
        private GroupBox stimulusForScheduledTestingGroupBox;
        private ComboBox stimulusTypeForScheduledTestingComboBox;
        private ComboBox backgroundEffectForScheduledTestingComboBox;
        private Label backgroundEffectForScheduledTestingLabel;
        private Label dbForScheduledTestingLabel;
        private Label stimulusLevelForScheduledTestingLabel;
        private SpinEdit stimulusLevelForScheduledTestingSpinEdit;
        private Label stimulusTypeForScheduledTestingLabel;
        private Label averagingLengthlabel;
        private ComboBox averagingLengthComboBox;
        private GroupBox advancedSettingsGroupBox;
        private Button startAutoCharactisationButton;
        private CheckBox advancedSettingsCheckBox;
        private ComboKnob pinkNoiseComboKnob;
        private Label label12;
        private Button button7;
        private Button button6;
        private Label hoursLabel;
        private Button button8;
        private Button button9;
        #endregion

        #region Constructors
        /// <summary>
        /// InitializeComponent runs first, so the designer controls exist before the meter setup
        /// calls at the end need them. The event subscriptions sit between the two.
        /// </summary>
        public DanTestForm()
        {
            InitializeComponent();
            // Each of the five audio-file handlers below only writes a line to the console
            // describing the change.
            AudioFileService.AudioFileAdded += new AudioFileEventHandler(OnAudioFileAdded);
            AudioFileService.AudioFileDeleted += new AudioFileEventHandler(OnAudioFileDeleted);
            AudioFileService.AudioFileLocationChanged += new AudioFileEventHandler(OnAudioFileLocationChanged);
            AudioFileService.AudioFileMoved += new AudioFileChangedEventHandler(OnAudioFileMoved);
            AudioFileService.AudioFileRenamed += new AudioFileChangedEventHandler(OnAudioFileRenamed);
            InitMeters();
            InitWillsRMSMeter();
        }

        /// <summary>
        /// Receives both the old and new status, so the console line shows the file before and
        /// after the rename.
        /// </summary>
        private void OnAudioFileRenamed(AudioFileStatus previousAudioFile, AudioFileStatus newAudioFile)
        {
            Console.WriteLine("Renamed: " + previousAudioFile.ToString() + " to " + newAudioFile.ToString());
        }

        /// <summary>
        /// Same shape as the rename handler, with both statuses printed for a move.
        /// </summary>
        private void OnAudioFileMoved(AudioFileStatus previousAudioFile, AudioFileStatus newAudioFile)
        {
            Console.WriteLine("Moved: " + previousAudioFile.ToString() + " to " + newAudioFile.ToString());
        }

        private void OnAudioFileLocationChanged(AudioFileStatus audioFile)
        {
            // Prints the file together with its new location.
            Console.WriteLine("Location Changed: " + audioFile.ToString() + " : " + audioFile.Location.ToString());
        }

        private void OnAudioFileDeleted(AudioFileStatus audioFile)
        {
            Console.WriteLine("Deleted: " + audioFile.ToString());
        }

        private void OnAudioFileAdded(AudioFileStatus audioFile)
        {
            Console.WriteLine("Added: " + audioFile.ToString());
        }
        #endregion

        
        #region Methods
        /// <summary>
        /// Passes closing straight to the base window, keeping whatever closing behaviour
        /// BaseWindowView defines.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
        }

        private void OnAcquireClicked(object sender, EventArgs e)
        {
        }

        private void OnAcquireFailedClicked(object sender, EventArgs e)
        {
        }

        private void OnAcquireCompletedClicked(object sender, EventArgs e)
        {
        }

        private void OnDownloadStartedClicked(object sender, EventArgs e)
        {
        }

        private void OnDownloadFailedClicked(object sender, EventArgs e)
        {
        }

        private void OnDownloadCompleteClicked(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Tells the config server service that a configuration change has been made.
        /// </summary>
        private void OnCompileChangeClicked(object sender, EventArgs e)
        {
            ConfigServerService.ConfigChangeMade();
        }

        /// <summary>
        /// Tells the config server service that a live-control change has been made, as distinct
        /// from the compiled configuration change above.
        /// </summary>
        private void OnLiveControlChangeClicked(object sender, EventArgs e)
        {
            ConfigServerService.LiveControlChangeMade();
        }

        private void OnOfflineClicked(object sender, EventArgs e)
        {
        }

        private void OnOnlineClicked(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Starts the status-strip label flashing; the stop handler below ends it through
        /// StopFlashing.
        /// </summary>
        private void OnStartFlashButtonClicked(object sender, EventArgs e)
        {
            flashingToolStripStatusLabelTest.StartFlashing();
        }

        private void OnStopFlashButtonClicked(object sender, EventArgs e) 
        {
            flashingToolStripStatusLabelTest.StopFlashing();
        }

        /// <summary>
        /// Builds a set-world-time action for world 1; the cast to NetworkThread gives access to
        /// ExecuteAsync, so the action runs off the UI thread.
        /// </summary>
        private void SetTimeButtonClicked(object sender, EventArgs e)
        {
            ((NetworkThread)new SetWorldTimeAction(1)).ExecuteAsync();
        }

        /// <summary>
        /// Checks whether the action has finished; the result is not kept.
        /// </summary>
        private void OnRCbActionProgressChanged(object sender, NetworkActionStatus status, int percentComplete, string text) 
        {
            NetworkAction.IsActionFinished(status);            
        }

        /// <summary>
        /// Prints the host and domain name, the number of network interfaces, and for each
        /// interface its description, type and hardware address. Each address byte prints as two
        /// upper-case hex digits separated by hyphens; for example, bytes 0x00, 0x1A, 0x2B print as
        /// 00-1A-2B.
        /// </summary>
        private void OnBigTestButtonClicked(object sender, EventArgs e)
        {
            IPGlobalProperties computerProperties = IPGlobalProperties.GetIPGlobalProperties();
            NetworkInterface[] nics = NetworkInterface.GetAllNetworkInterfaces();

            Console.WriteLine("Interface information for {0}.{1}     ",
                    computerProperties.HostName, computerProperties.DomainName);
            // Guards against a null or empty interface array before the count line and loop run.
            if (nics == null || nics.Length < 1)
            {
                Console.WriteLine("  No network interfaces found.");
                return;
            }

            Console.WriteLine("  Number of interfaces .................... : {0}", nics.Length);
            foreach (NetworkInterface adapter in nics)
            {                
                // The IP properties are fetched for each adapter, but only the description, type
                // and physical address are printed.
                IPInterfaceProperties properties = adapter.GetIPProperties();                
                Console.WriteLine();
                Console.WriteLine(adapter.Description);
                // Padding an empty string with '=' gives an underline exactly as long as the
                // description above it.
                Console.WriteLine(String.Empty.PadLeft(adapter.Description.Length, '='));
                Console.WriteLine("  Interface type .......................... : {0}", adapter.NetworkInterfaceType);
                Console.Write("  Physical address ........................ : ");
                PhysicalAddress address = adapter.GetPhysicalAddress();
                // An adapter that reports no address bytes prints an empty value after the label,
                // because the loop body never runs.
                byte[] bytes = address.GetAddressBytes();
                // The hyphen test compares against the last index, so no separator follows the
                // final byte.
                for (int i = 0; i < bytes.Length; i++)
                {
                    // Display the physical address in hexadecimal.
                    Console.Write("{0}", bytes[i].ToString("X2"));
                    // Insert a hyphen after each byte, unless we are at the end of the 
                    // address.
                    if (i != bytes.Length - 1)
                    {
                        Console.Write("-");
                    }
                }
                Console.WriteLine();
            }
        }

        /// <summary>
        /// Pads the input with zero bytes up to a multiple of four before computing the CRC. For
        /// example, 10 bytes gives (10 / 4 + 1) * 4 = 12, so bytes 10 and 11 are zero. Input
        /// already a multiple of four, including an empty array, is passed through without copying.
        /// </summary>
        private UInt32 ComputeAudioCRC(byte[] data)
        {
            byte[] data2 = data;
            if (data.Length % 4 != 0)
            {
                // Integer division truncates, so adding one and multiplying by four rounds the
                // length up to the next multiple of four.
                data2 = new byte[(data.Length / 4 + 1) * 4];
                // Only the original bytes are copied; the new array's trailing bytes keep their
                // default value of zero.
                Array.Copy(data, data2, data.Length);
            }

            return CRC32.ComputeCRCInLittleEndian(data2, false);
        }

        /// <summary>
        /// Progress may arrive on a non-UI thread. In that case the handler re-posts itself with
        /// the same arguments through BeginInvoke and returns, and the re-posted call runs on the
        /// UI thread, where InvokeRequired is false.
        /// </summary>
        private void OnUpdateAudioFilesActionProgressChanged(object sender, NetworkActionStatus status, int percentComplete, string text)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new ProgressChangedHandler(OnUpdateAudioFilesActionProgressChanged), sender, status, percentComplete, text);
                return;
            }
            Console.WriteLine("Progress: " + percentComplete);
            // ProgressBar.Value must lie within the bar's Minimum to Maximum range; a value
            // outside it throws ArgumentOutOfRangeException.
            progressBar.Value = percentComplete;
        }

        /// <summary>
        /// Queries the installed packages of TTS1 device 1 in world 1, using Execute rather than
        /// the ExecuteAsync that other handlers use.
        /// </summary>
        private void OnSmallTestButtonClicked(object sender, EventArgs e)
        {
             ((NetworkAction)new TTS1QueryInstalledPackagesAction(1, new DeviceTypeId(DeviceType.TTS1, 1), IPAddress.Parse("10.21.12.61"))).Execute();
        }

        /// <summary>
        /// Chains two actions. Once the file listing has finished successfully, every listed file
        /// is gathered and a retrieval action is started for those files. The handler does not
        /// marshal to the UI thread and touches no controls itself.
        /// </summary>
        private void OnGetFileListingProgressChanged(object sender, NetworkActionStatus status, int percentComplete, string text)
        {
            // The direct cast requires the sender to be an AudioFileListRequestAction; any other
            // sender throws InvalidCastException.
            AudioFileListRequestAction action = (AudioFileListRequestAction) sender;
            // Both checks are needed: a finished status can also mean failure, and on failure no
            // retrieval is started.
            if (NetworkAction.IsActionFinished(status) && NetworkAction.WasActionSuccessful(status))
            {
                // Files are gathered in a fixed order: preambles first, then recorded
                // announcements, then emergency announcements, then VOIP prompts.
                List<RemoteAudioFile> files = new List<RemoteAudioFile>();
                // Preambles
                foreach (var file in action.RetreivedMB1AudioFileList.Preambles)
                { 
                    files.Add(file);
                }
                foreach (var file in action.RetreivedMB1AudioFileList.RecordedAnnouncements)
                {                      
                    files.Add(file);
                }
                foreach (var file in action.RetreivedMB1AudioFileList.EmergencyAnnouncements)
                {                      
                    files.Add(file);
                }
                foreach (var file in action.RetreivedMB1AudioFileList.VOIPPrompts)
                {                     
                    files.Add(file);
                }

                string username;
                string password;
                int port;
                // The FTP user name, password and port all come back through out parameters and
                // are passed straight into the retrieval action.
                FTPConnection.GetCredentials(true, out username, out password, out port);

                // Targets MS1 device 1 in world 1 at the mb1w1 address, with the FTP port and
                // credentials obtained above and the combined file list.
                RetrieveAudioFilesAction retrieveAudioFilesAction = new RetrieveAudioFilesAction(1, new DeviceTypeId(DeviceType.MS1, 1), IPAddress.Parse(mb1w1), port, username, password, true, files);
                // The progress handler is attached before the action starts, so no update raised
                // after ExecuteAsync is missed.
                retrieveAudioFilesAction.ProgressChanged += OnGetFilesProgressChanged;
                ((NetworkThread)retrieveAudioFilesAction).ExecuteAsync();
            }
        }

        /// <summary>
        /// Uses the same marshalling pattern as the audio-file update handler: off the UI thread it
        /// re-posts itself with BeginInvoke and returns, so the progress bar is only touched on the
        /// UI thread.
        /// </summary>
        private void OnGetFilesProgressChanged(object sender, NetworkActionStatus status, int percentComplete, string text)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new ProgressChangedHandler(OnGetFilesProgressChanged), sender, status, percentComplete, text);
                return;
            }
            progressBar.Value = percentComplete;
            RetrieveAudioFilesAction action = (RetrieveAudioFilesAction)sender;
            // The success check is made only after the action reports that it has finished.
            if (NetworkAction.IsActionFinished(status))
            {
                NetworkAction.WasActionSuccessful(status);
            }
        }

        /// <summary>
        /// Mirrors the track bar position onto the custom progress bar's Percentage.
        /// </summary>
        private void OnTrackbarValueChanged(object sender, EventArgs e)
        {
            progressBarEx1.Percentage = trackBar1.Value;
        }

        private void OnLogConfigServiceButtonClicked(object sender, EventArgs e)
        {
        }

        private void OnTestTCPActionButtonClicked(object sender, EventArgs e)
        {
        }

       /// <summary>
       /// BindingList raises ListChanged on each add or removal, so grids bound to these lists
       /// refresh without manual reloads.
       /// </summary>
       private BindingList<PagingActivityEventArgs> pagingActivity = new BindingList<PagingActivityEventArgs>();
       private BindingList<ZonePagingActivityEventArgs> zoneActivity = new BindingList<ZonePagingActivityEventArgs>();       
 
        /// <summary>
        /// For each world in the project, compiles the schedule XML with the application version
        /// and the current time, then writes that world's compiled bytes to a file named after its
        /// id. For example, world id 3 produces Schedule3.xml in the fixed development folder.
        /// </summary>
        private void uxpGenerateScheduleXml_Click(object sender, EventArgs e)
        {
            foreach (World world in Project.Universe.Worlds)
            {
                // Compilation must happen first, because the write below reads
                // world.Schedule.ScheduleXMLInBytes.
                ScheduleManager.CompileScheduleXML(world, Teltetia.Gui.Services.AssemblyInfoService.VersionNumber, DateTime.Now);
                // File.Create overwrites any existing file of the same name, and throws
                // DirectoryNotFoundException if the target folder does not exist.
                System.IO.FileStream fs = System.IO.File.Create(@"C:\Development\Schedule" + world.Id.ToString() + ".xml");
                fs.Write(world.Schedule.ScheduleXMLInBytes, 0, world.Schedule.ScheduleXMLInBytes.Length);
                fs.Close();
            }
        }

        /// <summary>
        /// Queries the installed voices of TTS1 device 1 in world 1 and runs the action with
        /// Execute.
        /// </summary>
        private void OnTestButtonAClicked(object sender, EventArgs e)
        {
            NetworkAction action = new TTS1QueryInstalledVoicesAction(1, new DeviceTypeId(DeviceType.TTS1, 1), IPAddress.Parse("10.21.12.148"));
            action.Execute();
        }

        /// <summary>
        /// Checks whether the action has finished; the result is not kept.
        /// </summary>
        private void OnQueryVersionProgressChanged(object sender, NetworkActionStatus status, int percentComplete, string text)
        {
            NetworkAction.IsActionFinished(status);
        }

        /// <summary>
        /// Logs success or failure to the network service console only once the action has
        /// finished; intermediate progress reports are ignored.
        /// </summary>
        private void OnGetAllBlocksProgressChanged(object sender, NetworkActionStatus status, int percentComplete, string text)
        {
            if (NetworkAction.IsActionFinished(status))
            {
                if (NetworkAction.WasActionSuccessful(status))
                {
                    NetworkServiceConsole.LogToConsole(this, "WoRKED!");
                }
                else
                {
                    NetworkServiceConsole.LogToConsole(this, "Failed...........");
                }
            }
        }

        private void Callback(IAsyncResult ar)
        {
        }

        /// <summary>
        /// Checks whether the action has finished; the result is not kept.
        /// </summary>
        private void OnProgressChanged(object sender, NetworkActionStatus status, int percentComplete, string text)
        {
            NetworkAction.IsActionFinished(status);
        }  
        #endregion

        /// <summary>
        /// Builds a floating-point compressor-limiter config block for a Hum device. It computes
        /// the block's CRC and then prints the block's string form to the console.
        /// </summary>
        private void OnTestButtonBClicked(object sender, EventArgs e)
        {
            ConfigBlockFloatingPointDSPCompressorLimiter k = new ConfigBlockFloatingPointDSPCompressorLimiter(false, false, 11.9f, -2.6f, 10, 1000, DeviceType.Hum, 1, 1, Project.IsTeltetiaReleaseVersion);
                     // ComputeCRC runs before ToString, so the printed block reflects the state
                     // after the CRC has been computed.
                     k.ComputeCRC();
            Console.WriteLine(k.ToString());
        }

        #region Action Events

        /// <summary>
        /// Prints every log entry section carried by a logged-event packet. The handler expects the
        /// packet to be a LoggedEventPacket: for any other type the as-cast yields null and the
        /// foreach throws NullReferenceException. World and subtype are received but not used in
        /// the output.
        /// </summary>
        private void OnLoggedPacketArrived(object sender, byte world, BaseKermitPacket packet, KermitProtocolSubtypeNumbers packetSubType)
        {
            // Entries print in the order the packet holds them, one console line per section.
            foreach (var entry in (packet as LoggedEventPacket).LogEntrySections)
            {
                Console.WriteLine(entry.ToString());
            }
        }
        #endregion        
    }
}
