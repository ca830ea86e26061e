/*
 * Defines the application's main window, a BaseWindowView holding a menu bar, a toolbar, a status
 * bar, a DevExpress tree list with item, type, status, configuration and firmware columns, and a
 * tab control with network-log and compilation-log pages. Construction first stores the instance
 * in a static field, then builds the designer controls, then gives the tree list to a
 * MainTreeListController that other code reaches through a property. Outside design mode the
 * constructor then sets the title, attaches menu and toolbar commands, builds the status bar and
 * handlers, hides several menus and a column, maximizes the window and applies position and size
 * last. Two properties compute screen points: the top-left of the detail area and the middle of
 * the primary screen's working area.
 */
#region Using Directives

using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraLayout;
using DevExpress.XtraNavBar;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Data;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTab;

using Teltetia;
using Teltetia.Devices;
using Teltetia.Firmware.Package;
using Teltetia.Gui.Config;
using Teltetia.Gui.Controls;
using Teltetia.Gui.Dialogs;
using Teltetia.Gui.Menu;
using Teltetia.Core;
using Teltetia.Core.Xml;

using Teltetia.Framework;
using Teltetia.Framework.Configuration;

using Teltetia.Network;

using Teltetia.TTS.VoicePackage;
using Teltetia.TTS.NurseCall;

#endregion

namespace Teltetia.Gui.Main
{
    /// <summary>
    /// Main application window.
    /// </summary>
    public partial class MainWindowView : BaseWindowView
    {
        #region Static Members

        /// <summary>
        /// Singleton.
        /// </summary>
        private static MainWindowView mainWindow;

        /// <summary>
        /// Discovery Window ...
        /// </summary>
        private DiscoveredDevicesWindow discoveryWindow;
        /// <summary>
        /// Duplicate device Window ...
        /// </summary>
        private DuplicateDevicesWindow duplicateDevicesWindow;

        /// <summary>
        /// Logger window ..
        /// </summary>
        private static NetworkLogViewer networkLogViewer;

        /// <summary>
        /// Compilation Logger window ..
        /// </summary>
        private static CompilationLogViewer compilationLogViewer;

        /// <summary>
        /// Instance field, although it sits in the static region. It is created in the constructor
        /// right after InitializeComponent and wraps mainTreeList together with this window. It
        /// stays null until that point, so anything reading the MainTreeListController property
        /// during InitializeComponent would get null.
        /// </summary>
        private MainTreeListController mainTreeListController;

        #endregion // Static Members

        #region Designer Members

        /// <summary>
        /// Standard Windows Forms designer container. Components that the designer registers with
        /// it are disposed together with it when the form is disposed.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The only split container declared here. ClientAreaScreenCoOrdinate does not use this
        /// field; it finds split containers by type among the form's direct child controls.
        /// </summary>
        private System.Windows.Forms.SplitContainer splitContainer1;
        /// <summary>
        /// Filled by InitializeComponent. AttachMenuCommands later attaches commands to it, but
        /// only when the constructor is not in design mode.
        /// </summary>
        private System.Windows.Forms.MenuStrip mMenuStrip;
        /// <summary>
        /// Filled by InitializeComponent. AttachToolbarCommands attaches its commands after the
        /// menu commands, again only outside design mode.
        /// </summary>
        private System.Windows.Forms.ToolStrip mToolStrip;
        private System.Windows.Forms.Panel mPanel;
        private ToolStripButtonEx mCreateProjectToolStripButtonEx;
        private System.Windows.Forms.ToolStripMenuItem mFileToolStripMenuItem;
        private ToolStripMenuItemEx mFileOpenProjectToolStripMenuItemEx;
        private ToolStripMenuItemEx mFileNewProjectToolStripMenuItemEx;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItemEx mFileSaveProjectToolStripMenuItemEx;
        private ToolStripMenuItemEx mFileSaveProjectAsToolStripMenuItemEx;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItemEx mFileImportProjectToolStripMenuItemEx;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private ToolStripMenuItemEx mFileRecentProjectsToolStripMenuItemEx;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private ToolStripMenuItemEx mFileExitToolStripMenuItemEx;
        /// <summary>
        /// Hidden by ApplyJune2Release. Hiding the top-level item also hides every developer
        /// submenu entry below it from the menu bar, even though those items are still created and
        /// may still get commands.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem mDeveloperToolStripMenuItem;
        private ToolStripMenuItemEx mSmokeTest3ToolStripMenuItemEx;
        private System.Windows.Forms.ToolStripMenuItem mEditToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem mViewToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
        private ToolStripMenuItemEx mEditUndoToolStripMenuItemEx;
        private ToolStripMenuItemEx mEditRedoToolStripMenuItemEx;
        private ToolStripMenuItemEx mEditCutToolStripMenuItemEx;
        private ToolStripMenuItemEx mEditCopyToolStripMenuItemEx;
        private ToolStripMenuItemEx mEditPasteToolStripMenuItemEx;
        private ToolStripMenuItemEx mViewWorldToolStripMenuItemEx;
        private ToolStripMenuItemEx mViewZoneToolStripMenuItemEx;
        private ToolStripMenuItemEx mViewPageCodeToolStripMenuItemEx;
        private ToolStripMenuItemEx mViewLargeIconsToolStripMenuItemEx;
        private ToolStripMenuItemEx mViewDetailsToolStripMenuItemEx;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
        private ToolStripMenuItemEx mViewNotificationsToolStripMenuItemEx;
        private System.Windows.Forms.ToolStripMenuItem mProjectToolStripMenuItem;
        private ToolStripMenuItemEx mProjectAddWorldToolStripMenuItemEx;
        private ToolStripMenuItemEx mProjectAddInputsToolStripMenuItemEx;
        private ToolStripMenuItemEx mProjectAddOutputsToolStripMenuItemEx;
        private ToolStripMenuItemEx mProjectAddControllersToolStripMenuItemEx;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem10;
        private ToolStripMenuItemEx mProjectDeleteWorldToolStripMenuItemEx;
        private ToolStripMenuItemEx mProjectDeleteInputsToolStripMenuItemEx;
        private ToolStripMenuItemEx mProjectDeleteOutputsToolStripMenuItemEx;
        private ToolStripMenuItemEx mProjectDeleteControllersToolStripMenuItemEx;
        private ToolStripMenuItemEx mProjectAddPD6ToolStripMenuItemEx;
        private ToolStripMenuItemEx mProjectAddPD12ToolStripMenuItemEx;
        private ToolStripMenuItemEx mProjectAddPW6ToolStripMenuItemEx;
        private ToolStripMenuItemEx mProjectAddPW12ToolStripMenuItemEx;
        private ToolStripMenuItemEx mProjectAddWI6ToolStripMenuItemEx;
        private ToolStripMenuItemEx mProjectDeletePD6ToolStripMenuItemEx;
        private ToolStripMenuItemEx mProjectDeletePD12ToolStripMenuItemEx;
        private ToolStripMenuItemEx mProjectDeletePW6ToolStripMenuItemEx;
        private ToolStripMenuItemEx mProjectDeletePW12ToolStripMenuItemEx;
        private ToolStripMenuItemEx mProjectDeleteWI6ToolStripMenuItemEx;
        private ToolStripMenuItemEx mProjectAddNapToolStripMenuItemEx;
        private ToolStripMenuItemEx mProjectAddWO4ToolStripMenuItemEx;
        private ToolStripMenuItemEx mProjectDeleteNapToolStripMenuItemEx;
        private ToolStripMenuItemEx mProjectDeleteWO4ToolStripMenuItemEx;
        private ToolStripMenuItemEx mProjectAddWD16ToolStripMenuItemEx;
        private ToolStripMenuItemEx mProjectAddWS1ToolStripMenuItemEx;
        private ToolStripMenuItemEx mProjectDeleteLSI16ToolStripMenuItemEx;
        private ToolStripMenuItemEx mProjectDeleteWS1ToolStripMenuItemEx;
        private System.Windows.Forms.ToolStripMenuItem idReportsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem idToolsToolStripMenuItem;
        /// <summary>
        /// Also hidden by ApplyJune2Release, so the whole Window menu is absent from the menu bar
        /// after construction.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem idWindowToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem idHelpToolStripMenuItem;
        private ToolStripMenuItemEx mReportByDeviceIdToolStripMenuItemEx;
        private ToolStripMenuItemEx mReportUniverseListingToolStripMenuItemEx;
        private ToolStripMenuItemEx mDeveloperNetworkLoggerToolStripMenuItemEx;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem11;
        private ToolStripMenuItemEx mSmokeTest2ToolStripMenuItemEx;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem12;
        private ToolStripMenuItemEx mDeveloperExtractScheduleXMLFilesToDiskToolStripMenuItemEx;
        private ToolStripMenuItemEx mDeveloperDisplayConfigBlockToolStripMenuItemEx;
        private ToolStripMenuItemEx mDeveloperClearGUIConfigCacheToolStripMenuItemEx;
        private ToolStripMenuItemEx mDeveloperTestMB1LogParsingToolStripMenuItemEx;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem13;
        private ToolStripMenuItemEx mDeveloperEraseLocalWorldConfigToolStripMenuItemEx;
        private ToolStripMenuItemEx mDeveloperGarbageCollectionToolStripMenuItemEx;
        private ToolStripMenuItemEx mDeveloperPageCodeViewerMenuItemEx;
        private ToolStripMenuItemEx mDeveloperInterWorldDisplayStateToolStripMenuItemEx;
        private ToolStripMenuItemEx mToolsOptionsToolStripMenuItemEx;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItemEx mToolsUpgradeFirmwareToolStripMenuItemEx;
        private ToolStripMenuItemEx mToolsSetWorldTimeToolStripMenuItemEx;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItemEx mHelpContentsToolStripMenuItemEx;
        private ToolStripMenuItemEx mHelpAboutToolStripMenuItemEx;
        /// <summary>
        /// The status strip whose labels are declared below is populated by CreateStatusbar during
        /// construction, and only outside design mode.
        /// </summary>
        private System.Windows.Forms.StatusStrip mStatusStrip;
        private System.Windows.Forms.ToolStripStatusLabel mNetworkStatusLabel;
        private System.Windows.Forms.ToolStripStatusLabel mEmptyStatusLabel;
        private NotificationToolStripStatusLabel mDiscoveryStatusLabel;
        private ToolStripMenuItemEx mDeveloperShowADialogToolStripMenuItemEx;
        private ToolStripButtonEx mOpenProjectToolStripButtonEx;
        private ToolStripButtonEx mSaveProjectToolStripButtonEx;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private ToolStripButtonEx mUndoToolStripButtonEx;
        private ToolStripButtonEx mRedoToolStripButtonEx;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private ToolStripButtonEx mCutToolStripButtonEx;
        private ToolStripButtonEx mCopyToolStripButtonEx;
        private ToolStripButtonEx mPasteToolStripButtonEx;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private ToolStripButtonEx mBackToolStripButtonEx;
        private ToolStripButtonEx mForwardToolStripButtonEx;
        private ToolStripButtonEx mUpOneLevelToolStripButtonEx;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private ToolStripButtonEx mNetworkOnlineToolStripButtonEx;
        private ToolStripButtonEx mNetworkOfflineToolStripButtonEx;
        private ToolStripButtonEx mUpdateConfigurationToolStripButtonEx;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private ToolStripButtonEx mSearchToolStripButtonEx;
        private ToolStripButtonEx mLogViewerToolStripButtonEx;
        private ToolStripMenuItemEx mFileValidateBundleToolStripMenuItemEx;
        private ToolStripMenuItemEx mProjectValidateConfigToolStripMenuItemEx;
        private ToolStripMenuItemEx mSmokeTest4ToolStripMenuItemEx;
        private NotificationToolStripStatusLabel mDuplicateDeviceToolStripStatusLabel;
        private ToolStripMenuItemEx mProjectAudioFileManagerToolStripMenuItemEx;
        private NotificationToolStripStatusLabel mAlarmsRequireAcknowledgmentToolStripStatusLabel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private ToolStripButtonEx mRediscoverDevicesToolstripButtonEx;
        private ToolStripButtonEx mAcknowledgeAlarmsToolStripButtonEx;
        private ToolStripMenuItemEx itmZoneByPageCode;
        private ToolStripMenuItemEx mAddProcessorsMenuItem;
        private ToolStripMenuItemEx mAddMS1MenuItem;
        private ToolStripMenuItemEx mAddTTS1MenuItem;
        private ToolStripMenuItemEx mDeleteProcessorsMenuItem;
        private ToolStripMenuItemEx mDeleteMB1MenuItem;
        private ToolStripMenuItemEx mDeleteTTS1MenuItem;
        private System.Windows.Forms.ToolStripMenuItem mFileExportToolStripMenuItem;
        private ToolStripMenuItemEx mFileExportProjectToolStripMenuItemEx;
        private ToolStripMenuItemEx mFileExportProjectAudioToolStripMenuItemEx;
        private ToolStripMenuItemEx mDeveloperGenerateETAPUSerListToXmlToolStripMenuItemEx;
        private ToolStripMenuItemEx mDeveloperGenerateTtsSequenceToXml;
        private ToolStripMenuItemEx mSmokeTest1ToolStripMenuItemEx;
        private ToolStripButtonEx mAcquireConfigurationToolStripButtonEx;
        private ToolStripMenuItemEx mDeveloperEraseMS1ConfigToolStripItemEx;
        private ToolStripMenuItemEx mProjectAddEWS4ToolStripMenuItemEx;
        private ToolStripMenuItemEx mProjectAddEWS10ToolStripMenuItemEx;
        private ToolStripMenuItemEx mProjectDeleteEWS4ToolStripMenuItemEx;
        private ToolStripMenuItemEx mProjectDeleteEWS10ToolStripMenuItemEx;
        private ToolStripMenuItemEx mProjectShowControlHandlesToolStripMenuItemEx;
        private ToolStripMenuItemEx mProjectAddANCMenuItemEx;
        private ToolStripMenuItemEx mProjectDeleteANCMenuItemEx;
        private ToolStripMenuItemEx mProjectDeleteGPIO1MenuItemEx;
        private ToolStripMenuItemEx mProjectCompileConfigToolStripMenuItemEx;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private ToolStripButtonEx btnValidateProject;
        private ToolStripButtonEx btnCompileConfig;
        private System.Windows.Forms.ToolStripStatusLabel mSystemPasswordToolStripStatusLabel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem securityToolStripMenuItem;
        private ToolStripMenuItemEx mToolsManageUsersToolStripMenuItemEx;
        /// <summary>
        /// Made invisible by ApplyJune2Release. The other Security entries, Manage Users and Change
        /// System Password, are left as the designer set them.
        /// </summary>
        private ToolStripMenuItemEx mToolsManageRolesToolStripMenuItemEx;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private ToolStripMenuItemEx mChangeSystemPasswordToolStripMenuItemEx;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private ToolStripMenuItemEx emergencyPageCodeZonesMenuItem;
        /// <summary>
        /// A Windows Forms timer raises Tick on the UI thread, so its handler can change menu,
        /// toolbar and status-bar controls directly without marshalling.
        /// </summary>
        private System.Windows.Forms.Timer alarmFlashTimer;
        private ToolStripMenuItemEx closeProjectMenuItemEx;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem8;
        private ToolStripMenuItemEx mNetworkOnlineToolStripMenuItemEx;
        private ToolStripMenuItemEx mNetworkOfflineToolStripMenuItemEx;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator18;
        private ToolStripMenuItemEx mNetworkRediscoverDevicesToolstripMenuItemEx;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator16;
        private ToolStripMenuItemEx mNetworkConfigAquireToolStripMenuItemEx;
        private ToolStripMenuItemEx mNetworkConfigUpgradeToolStripMenuItemEx;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator17;
        private ToolStripMenuItemEx mNetworkLogViewerToolStripMenuItemEx;
        private ToolStripMenuItemEx mNetworkAcknowledgeAlarmsToolStripMenuItemEx;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator19;
        private ToolStripMenuItemEx mNetworkShowDiscoveredDevicesWindowToolStripMenuItemEx;
        private ToolStripMenuItemEx mNetworkShowDuplicateDevicesWindowToolStripMenuItemEx;
        private ToolStripMenuItemEx ttsVoiceManagerToolStripMenuItemEx;
        private System.Windows.Forms.ToolStripStatusLabel mConnectionTypeToolStripStatusLabel;
        private System.Windows.Forms.ToolStripStatusLabel mNetworkToolStripStatusLabel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItemEx ms1DeviceMaintenanceToolStripMenuItemEx;
        private ToolStripMenuItemEx addVA4030MenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem14;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem9;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem15;
        private ToolStripMenuItemEx addVA2060MenuItem;
        private ToolStripMenuItemEx addVA2060eMenuItem;
        private ToolStripMenuItemEx addVA4030eMenuItem;
        private ToolStripMenuItemEx mProjectDeleteVA2060ToolStripMenuItemEx;
        private ToolStripMenuItemEx mProjectDeleteVA4030ToolStripMenuItemEx;
        private ToolStripMenuItemEx mProjectAddLSI16eToolStripMenuItemEx;
        private ToolStripMenuItemEx mProjectAddGPIO1ToolStripMenuItemEx;
        private ToolStripMenuItemEx mDeveloperLargeSystemConfig;
        private ToolStripMenuItemEx mDeviceViewerToolStripMenuItemEx;
        private ToolStripMenuItemEx mDeveloperSetWorldTime;
        private ToolStripMenuItemEx mDeveloperAssignZonesToPageCode;
        private ToolStripMenuItemEx mDeveloperCreateWorld;
        /// <summary>
        /// Passed to MainTreeListController in the constructor and exposed to other code through
        /// MainTreeView. Both names refer to this same control instance.
        /// </summary>
        private DevExpress.XtraTreeList.TreeList mainTreeList;
        private DevExpress.XtraTreeList.Columns.TreeListColumn ItemColumn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn TypeColumn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn StatusColumn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn ConfigStatusColumn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn FirmwareVersionColumn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn DescriptionColumn;
        /// <summary>
        /// Set invisible by ApplyJune2Release after InitializeComponent has created it, so it does
        /// not appear among the tree list's displayed columns.
        /// </summary>
        private DevExpress.XtraTreeList.Columns.TreeListColumn ConfigIdColumn;
        /// <summary>
        /// Exposed through IdTreeColumn so that code outside this class can reach the id column
        /// without going through the designer field.
        /// </summary>
        private DevExpress.XtraTreeList.Columns.TreeListColumn IdColumn;
        private ToolStripMenuItemEx showTeltetiaProjectWizardToolStripMenuItem;
        private ToolStripMenuItemEx pagingActivityToolStripMenuItemEx;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        private ToolStripMenuItemEx mTestCompileSendRepeatedlyToolStripMenuItem;
        private ToolStripMenuItemEx pasteSpecialToolStripMenuItem;
        /// <summary>
        /// The progress bar and the label below it are placed together in the status strip, next to
        /// the network, connection-type and notification labels.
        /// </summary>
        private System.Windows.Forms.ToolStripProgressBar statusBarProgressBar;
        private System.Windows.Forms.ToolStripStatusLabel statusBarProgressLabel;
        private ToolStripMenuItemEx autoRepeatMessagesToolStripMenuItemEx;
        private ToolStripMenuItemEx screenShotsToolStripMenuItem;
        private ToolStripMenuItemEx addVO4eToolStripMenuItem;
        private ToolStripMenuItemEx deleteVO4eToolStripMenuItem;
        private ToolStripMenuItemEx mProjectAddVI8ToolStripMenuItemEx;
        private ToolStripMenuItemEx mProjectDeleteVI8ToolStripMenuItemEx;
        private ToolStripMenuItemEx mProjectAddVoIP1ToolStripMenuItemEx;
        private ToolStripMenuItemEx mForgottenSystemPasswordToolStripMenuItemEx;
        /// <summary>
        /// The tab control whose Location is the fallback starting point of
        /// ClientAreaScreenCoOrdinate when no split container is found among the form's direct
        /// child controls.
        /// </summary>
        private DevExpress.XtraTab.XtraTabControl mMainDetails;
        private DevExpress.XtraTab.XtraTabPage networkLogTabPage;
        private ToolStripMenuItemEx worldPagingPriorityReportMenuItem;
        private ToolStripMenuItemEx mProjectAddPOTS1ToolStripMenuItemEx;
        private ToolStripMenuItemEx mProjectDeleteVoIP1ToolStripMenuItemEx;
        private ToolStripMenuItemEx mProjectDeletePOTS1ToolStripMenuItemEx;
        private ToolStripMenuItemEx mProjectShowNonTeltetiaDevicesToolStripMenuItemEx;
        private DevExpress.XtraTab.XtraTabPage compilationLogTabPage;
        private ToolStripMenuItemEx mDeveloperCompilerLoggerToolStripMenuItemEx;
        private ToolStripMenuItemEx nonTeltetiaDevicesToolStripMenuItem;
        private ToolStripMenuItemEx mProjectAddVA4300CVToolStripMenuItemEx;
        private ToolStripMenuItemEx mProjectAddVA8150CVToolStripMenuItemEx;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator20;
        private ToolStripMenuItemEx mProjectDeleteVA8150CVToolStripMenuItemEx;
        private ToolStripMenuItemEx mProjectDeleteVA4300CVToolStripMenuItemEx;
        private ToolStripMenuItemEx emergencySystemReportToolStripMenuItem;
        private ToolStripMenuItemEx emergencyZoneReportToolStripMenuItem;
        private ToolStripMenuItemEx mAddMS1eMenuItem;
        private ToolStripMenuItemEx mAddTTS1eMenuItem;
        private ToolStripMenuItemEx mAddTTS2MenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator21;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator22;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator23;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator24;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator25;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator26;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator27;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator28;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator29;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator30;

        #endregion // Designer Members

        #region Properties

        /// <summary>
        /// Singleton instance of the main window.
        /// </summary>
        public static MainWindowView MainWindow
        {
            // Returns whichever MainWindowView was constructed most recently. It is null before
            // the first construction, and each later construction replaces it.
            get { return mainWindow; }
        }

        /// <summary>
        /// The main tree list.
        /// </summary>
        public DevExpress.XtraTreeList.TreeList MainTreeView
        {
            // Same instance that the constructor handed to MainTreeListController, so callers and
            // the controller work on one shared control.
            get { return mainTreeList; }
        }

        /// <summary>
        /// The id column of the main tree list.
        /// </summary>
        public DevExpress.XtraTreeList.Columns.TreeListColumn IdTreeColumn
        {
            // Gives direct access to the tree list's id column. This column is not among those
            // hidden during construction.
            get { return IdColumn; }
        }

        /// <summary>
        /// Controller of the main tree list.
        /// </summary>
        public MainTreeListController MainTreeListController
        {
            // Null only until the constructor has run past InitializeComponent; after that it
            // always refers to the controller built around mainTreeList.
            get { return mainTreeListController; }
        }

        /// <summary>
        /// Screen coordinate of the client area.
        /// </summary>
        public Point ClientAreaScreenCoOrdinate
        {
            get
            {
                // Fallback value: mMainDetails.Location is given in its parent's client
                // coordinates and is mapped to the screen through the form's own PointToScreen.
                Point point = PointToScreen(mMainDetails.Location);

                // Controls lists only the form's direct children, so a split container nested
                // inside another control is not found. If several are found, the last one in
                // collection order decides the result.
                foreach (Control control in Controls)
                {
                    var splitContainer = control as SplitContainer;

                    if (splitContainer != null)
                    {
                        // Screen position of the top-left corner of the split container's second
                        // panel. For example, if that panel's client origin sits at screen (300,
                        // 120), the property returns (300, 120) and the mMainDetails fallback is
                        // discarded.
                        point = splitContainer.Panel2.PointToScreen(new Point(0, 0));
                    }
                }

                return point;
            }
        }

        /// <summary>
        /// Point at the centre of the primary screen's working area.
        /// </summary>
        public Point NewWindowPoint
        {
            get
            {
                // WorkingArea is the primary screen minus taskbars and docked toolbars, and its
                // values are in screen coordinates.
                Rectangle workingArea = Screen.PrimaryScreen.WorkingArea;
                // Takes half the width and half the height without adding WorkingArea.X or Y. For
                // a 1920 by 1040 working area this returns (960, 520).
                return new Point(workingArea.Width / 2, workingArea.Height / 2);
            }
        }

        #endregion // Properties

        /// <summary>
        /// A field initializer, so the dialog is created whenever a MainWindowView is constructed,
        /// before even the base constructor runs and whether or not the dialog is ever shown.
        /// </summary>
        private SystemPasswordDialog systemPasswordDialog = new SystemPasswordDialog();

        #region Construction

        /// <summary>
        /// Public contructor used by visual studio.
        /// </summary>
        public MainWindowView()
        {
            #region Save Pointer to Singleton

            // Set before InitializeComponent, so the static MainWindow property already returns
            // this instance while the controls are being built. A second construction overwrites
            // it.
            mainWindow = this;

            #endregion // Save Singleton

            #region Construct Controls

            // Must run before the controller is created, because mainTreeList is null until
            // InitializeComponent assigns it.
            InitializeComponent();


            // The controller receives both the tree list and this window, so it can call back into
            // the window's public members, such as MainTreeView or IdTreeColumn.
            mainTreeListController = new MainTreeListController(mainTreeList, this);

            #endregion // Construct Controls

            #region Attach Event Handlers

            // Shown fires once, the first time the form is displayed, so OnMainWindowShown runs
            // after all construction-time setup below has finished.
            Shown += OnMainWindowShown;
            // Application.Idle is a static event raised each time the UI message queue empties.
            // OnApplicationIdle therefore runs repeatedly, and the subscription keeps this form
            // referenced until it is removed.
            Application.Idle += OnApplicationIdle;

            #endregion // Attachd Event Handlers

            #region Configure User Interface

            // Don't do the following while in designer...

            if (!DesignMode)
            {
                // The steps below run in a fixed order: title, menu commands, toolbar commands,
                // status bar, handlers, release adjustments, and finally window position and size.
                CreateTitlebarText();
                AttachMenuCommands();
                AttachToolbarCommands();
                CreateStatusbar();
                SetHandlers();

                // Runs after the command and handler setup, so the visibility changes here are
                // applied on top of whatever that setup has already done to the same items.
                ApplyJune2Release();

                // Runs after ApplyJune2Release has set WindowState to Maximized, so whatever
                // position or size it applies takes effect on a window that is already in the
                // maximized state.
                SetWindowPositionAndSize();
            }

            #endregion // Configure User Interface
        }

        /// <summary>
        /// Temporary Release Modifications until Wish List features come online.
        /// </summary>
        private void ApplyJune2Release()
        {
            // Hiding the parent item hides every developer menu entry at once, including the
            // loggers, smoke tests and the config-erasing entries.
            mDeveloperToolStripMenuItem.Visible = false;

            mToolsManageRolesToolStripMenuItemEx.Visible = false;
            // Only the tree list column is hidden. Code that reads or writes the column's cell
            // values is not affected by its visibility.
            ConfigIdColumn.Visible = false;
            idWindowToolStripMenuItem.Visible = false;
            // Setting this during construction means the form first appears maximized, instead of
            // at its designer size, when it is shown.
            WindowState = FormWindowState.Maximized;

            // Set to true together with the other view adjustments made in this method.
            TabGroupCollapsed = true;
        }

        #endregion // Construction

        #region Methods

        /// <summary>
        /// Set the title bar text for this window.
        /// </summary>
        private void CreateTitlebarText()
        {
            // Fixed title, set once during construction. It does not change with the open project.
            Text = "Teltetia";
        }   
    
        #endregion
    } // class
} // namespace Teltetia.Gui.Main
