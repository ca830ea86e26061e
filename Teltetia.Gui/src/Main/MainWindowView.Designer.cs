namespace Teltetia.Gui.Main
{
    partial class MainWindowView
    {
        /// <summary>
        /// Initializes the components.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainWindowView));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.mainTreeList = new DevExpress.XtraTreeList.TreeList();
            this.ItemColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.IdColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.TypeColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.StatusColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.ConfigStatusColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.FirmwareVersionColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.DescriptionColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.ConfigIdColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.mMainDetails = new DevExpress.XtraTab.XtraTabControl();
            this.networkLogTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.compilationLogTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.mStatusStrip = new System.Windows.Forms.StatusStrip();
            this.mNetworkToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.mNetworkStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.mSystemPasswordToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.mConnectionTypeToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusBarProgressLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusBarProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.mEmptyStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.mAlarmsRequireAcknowledgmentToolStripStatusLabel = new Teltetia.Gui.Controls.NotificationToolStripStatusLabel();
            this.mDuplicateDeviceToolStripStatusLabel = new Teltetia.Gui.Controls.NotificationToolStripStatusLabel();
            this.mDiscoveryStatusLabel = new Teltetia.Gui.Controls.NotificationToolStripStatusLabel();
            this.mMenuStrip = new System.Windows.Forms.MenuStrip();
            this.mFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mFileNewProjectToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mFileOpenProjectToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.closeProjectMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mFileSaveProjectToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mFileSaveProjectAsToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.mFileImportProjectToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mFileExportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mFileExportProjectToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mFileExportProjectAudioToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mFileValidateBundleToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.mFileRecentProjectsToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.mFileExitToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mEditToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mEditUndoToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mEditRedoToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.mEditCutToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mEditCopyToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mEditPasteToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.pasteSpecialToolStripMenuItem = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mProjectValidateConfigToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mProjectCompileConfigToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.mProjectAddWorldToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mProjectAddInputsToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mProjectAddPD6ToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mProjectAddPW6ToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.toolStripSeparator22 = new System.Windows.Forms.ToolStripSeparator();
            this.mProjectAddPD12ToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mProjectAddPW12ToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.toolStripSeparator23 = new System.Windows.Forms.ToolStripSeparator();
            this.mProjectAddWI6ToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mProjectAddVI8ToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.toolStripSeparator24 = new System.Windows.Forms.ToolStripSeparator();
            this.mProjectAddEWS4ToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mProjectAddEWS10ToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.toolStripSeparator25 = new System.Windows.Forms.ToolStripSeparator();
            this.mProjectAddPOTS1ToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mProjectAddVoIP1ToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mProjectAddOutputsToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mProjectAddNapToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.toolStripSeparator21 = new System.Windows.Forms.ToolStripSeparator();
            this.mProjectAddWO4ToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.addVO4eToolStripMenuItem = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.toolStripMenuItem14 = new System.Windows.Forms.ToolStripSeparator();
            this.addVA2060MenuItem = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.addVA2060eMenuItem = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripSeparator();
            this.addVA4030MenuItem = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.addVA4030eMenuItem = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.mProjectAddVA4300CVToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mProjectAddVA8150CVToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mProjectAddControllersToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mProjectAddANCMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mProjectAddGPIO1ToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mProjectAddWD16ToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mProjectAddLSI16eToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mProjectAddWS1ToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mAddProcessorsMenuItem = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mAddMS1MenuItem = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mAddMS1eMenuItem = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mAddTTS1MenuItem = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mAddTTS1eMenuItem = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mAddTTS2MenuItem = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripSeparator();
            this.mProjectDeleteWorldToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mProjectDeleteInputsToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mProjectDeletePD6ToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mProjectDeletePW6ToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.toolStripSeparator26 = new System.Windows.Forms.ToolStripSeparator();
            this.mProjectDeletePD12ToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mProjectDeletePW12ToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.toolStripSeparator27 = new System.Windows.Forms.ToolStripSeparator();
            this.mProjectDeleteWI6ToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mProjectDeleteVI8ToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.toolStripSeparator28 = new System.Windows.Forms.ToolStripSeparator();
            this.mProjectDeleteEWS4ToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mProjectDeleteEWS10ToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.toolStripSeparator29 = new System.Windows.Forms.ToolStripSeparator();
            this.mProjectDeletePOTS1ToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mProjectDeleteVoIP1ToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mProjectDeleteOutputsToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mProjectDeleteNapToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.toolStripSeparator30 = new System.Windows.Forms.ToolStripSeparator();
            this.mProjectDeleteWO4ToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.deleteVO4eToolStripMenuItem = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.toolStripMenuItem15 = new System.Windows.Forms.ToolStripSeparator();
            this.mProjectDeleteVA2060ToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mProjectDeleteVA4030ToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.toolStripSeparator20 = new System.Windows.Forms.ToolStripSeparator();
            this.mProjectDeleteVA8150CVToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mProjectDeleteVA4300CVToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mProjectDeleteControllersToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mProjectDeleteANCMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mProjectDeleteGPIO1MenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mProjectDeleteLSI16ToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mProjectDeleteWS1ToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mDeleteProcessorsMenuItem = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mDeleteMB1MenuItem = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mDeleteTTS1MenuItem = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mViewWorldToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mViewZoneToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mViewPageCodeToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.mViewLargeIconsToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mViewDetailsToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
            this.mViewNotificationsToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
            this.mNetworkOnlineToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mNetworkOfflineToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
            this.mNetworkRediscoverDevicesToolstripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this.mNetworkConfigAquireToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mNetworkConfigUpgradeToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
            this.mNetworkLogViewerToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mNetworkAcknowledgeAlarmsToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.toolStripSeparator19 = new System.Windows.Forms.ToolStripSeparator();
            this.mNetworkShowDiscoveredDevicesWindowToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mNetworkShowDuplicateDevicesWindowToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mDeveloperToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pagingActivityToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.mDeveloperNetworkLoggerToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mDeveloperCompilerLoggerToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mDeveloperEraseMS1ConfigToolStripItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mDeveloperInterWorldDisplayStateToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mDeveloperLargeSystemConfig = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mDeveloperSetWorldTime = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mDeveloperAssignZonesToPageCode = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mDeveloperCreateWorld = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.toolStripMenuItem11 = new System.Windows.Forms.ToolStripSeparator();
            this.mSmokeTest1ToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mSmokeTest2ToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mSmokeTest3ToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mSmokeTest4ToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.toolStripMenuItem12 = new System.Windows.Forms.ToolStripSeparator();
            this.mDeveloperExtractScheduleXMLFilesToDiskToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mDeveloperGenerateTtsSequenceToXml = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mDeveloperGenerateETAPUSerListToXmlToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mDeveloperDisplayConfigBlockToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mDeveloperClearGUIConfigCacheToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mDeveloperTestMB1LogParsingToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.toolStripMenuItem13 = new System.Windows.Forms.ToolStripSeparator();
            this.mDeveloperEraseLocalWorldConfigToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mDeveloperGarbageCollectionToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mDeveloperShowADialogToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mDeveloperPageCodeViewerMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mDeviceViewerToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.showTeltetiaProjectWizardToolStripMenuItem = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mTestCompileSendRepeatedlyToolStripMenuItem = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.screenShotsToolStripMenuItem = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.idToolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mToolsOptionsToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.mToolsUpgradeFirmwareToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.mToolsSetWorldTimeToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mProjectAudioFileManagerToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mProjectShowControlHandlesToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.ttsVoiceManagerToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.autoRepeatMessagesToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mProjectShowNonTeltetiaDevicesToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.ms1DeviceMaintenanceToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.securityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mToolsManageUsersToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mToolsManageRolesToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.mChangeSystemPasswordToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mForgottenSystemPasswordToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.idReportsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mReportByDeviceIdToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mReportUniverseListingToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.itmZoneByPageCode = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.emergencyPageCodeZonesMenuItem = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.worldPagingPriorityReportMenuItem = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.nonTeltetiaDevicesToolStripMenuItem = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.emergencySystemReportToolStripMenuItem = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.emergencyZoneReportToolStripMenuItem = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.idWindowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.idHelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mHelpContentsToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.mHelpAboutToolStripMenuItemEx = new Teltetia.Gui.Menu.ToolStripMenuItemEx();
            this.mToolStrip = new System.Windows.Forms.ToolStrip();
            this.mCreateProjectToolStripButtonEx = new Teltetia.Gui.Menu.ToolStripButtonEx();
            this.mOpenProjectToolStripButtonEx = new Teltetia.Gui.Menu.ToolStripButtonEx();
            this.mSaveProjectToolStripButtonEx = new Teltetia.Gui.Menu.ToolStripButtonEx();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.mUndoToolStripButtonEx = new Teltetia.Gui.Menu.ToolStripButtonEx();
            this.mRedoToolStripButtonEx = new Teltetia.Gui.Menu.ToolStripButtonEx();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.mCutToolStripButtonEx = new Teltetia.Gui.Menu.ToolStripButtonEx();
            this.mCopyToolStripButtonEx = new Teltetia.Gui.Menu.ToolStripButtonEx();
            this.mPasteToolStripButtonEx = new Teltetia.Gui.Menu.ToolStripButtonEx();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mSearchToolStripButtonEx = new Teltetia.Gui.Menu.ToolStripButtonEx();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.mBackToolStripButtonEx = new Teltetia.Gui.Menu.ToolStripButtonEx();
            this.mForwardToolStripButtonEx = new Teltetia.Gui.Menu.ToolStripButtonEx();
            this.mUpOneLevelToolStripButtonEx = new Teltetia.Gui.Menu.ToolStripButtonEx();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.btnValidateProject = new Teltetia.Gui.Menu.ToolStripButtonEx();
            this.btnCompileConfig = new Teltetia.Gui.Menu.ToolStripButtonEx();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.mNetworkOnlineToolStripButtonEx = new Teltetia.Gui.Menu.ToolStripButtonEx();
            this.mNetworkOfflineToolStripButtonEx = new Teltetia.Gui.Menu.ToolStripButtonEx();
            this.mAcquireConfigurationToolStripButtonEx = new Teltetia.Gui.Menu.ToolStripButtonEx();
            this.mUpdateConfigurationToolStripButtonEx = new Teltetia.Gui.Menu.ToolStripButtonEx();
            this.mLogViewerToolStripButtonEx = new Teltetia.Gui.Menu.ToolStripButtonEx();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.mRediscoverDevicesToolstripButtonEx = new Teltetia.Gui.Menu.ToolStripButtonEx();
            this.mAcknowledgeAlarmsToolStripButtonEx = new Teltetia.Gui.Menu.ToolStripButtonEx();
            this.mPanel = new System.Windows.Forms.Panel();
            this.alarmFlashTimer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mainTreeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mMainDetails)).BeginInit();
            this.mMainDetails.SuspendLayout();
            this.mStatusStrip.SuspendLayout();
            this.mMenuStrip.SuspendLayout();
            this.mToolStrip.SuspendLayout();
            this.mPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.mainTreeList);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.mMainDetails);
            this.splitContainer1.Size = new System.Drawing.Size(918, 505);
            this.splitContainer1.SplitterDistance = 656;
            this.splitContainer1.TabIndex = 1;
            // 
            // mainTreeList
            // 
            this.mainTreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.ItemColumn,
            this.IdColumn,
            this.TypeColumn,
            this.StatusColumn,
            this.ConfigStatusColumn,
            this.FirmwareVersionColumn,
            this.DescriptionColumn,
            this.ConfigIdColumn});
            this.mainTreeList.ColumnPanelRowHeight = 23;
            this.mainTreeList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainTreeList.Location = new System.Drawing.Point(0, 0);
            this.mainTreeList.Name = "mainTreeList";
            this.mainTreeList.OptionsBehavior.AllowExpandOnDblClick = false;
            this.mainTreeList.OptionsMenu.EnableColumnMenu = false;
            this.mainTreeList.OptionsView.ShowIndicator = false;
            this.mainTreeList.Size = new System.Drawing.Size(656, 505);
            this.mainTreeList.TabIndex = 1;
            // 
            // ItemColumn
            // 
            this.ItemColumn.AppearanceCell.Options.UseTextOptions = true;
            this.ItemColumn.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.ItemColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.ItemColumn.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.ItemColumn.Caption = "IdItem";
            this.ItemColumn.FieldName = "Item";
            this.ItemColumn.MinWidth = 200;
            this.ItemColumn.Name = "ItemColumn";
            this.ItemColumn.OptionsColumn.AllowEdit = false;
            this.ItemColumn.OptionsColumn.AllowFocus = false;
            this.ItemColumn.OptionsColumn.AllowMove = false;
            this.ItemColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.ItemColumn.OptionsColumn.ReadOnly = true;
            this.ItemColumn.OptionsColumn.ShowInCustomizationForm = false;
            this.ItemColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.ItemColumn.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.ItemColumn.Visible = true;
            this.ItemColumn.VisibleIndex = 0;
            this.ItemColumn.Width = 270;
            // 
            // IdColumn
            // 
            this.IdColumn.AppearanceCell.Options.UseTextOptions = true;
            this.IdColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.IdColumn.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.IdColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.IdColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.IdColumn.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.IdColumn.Caption = "IdId";
            this.IdColumn.FieldName = "HexId";
            this.IdColumn.MinWidth = 30;
            this.IdColumn.Name = "IdColumn";
            this.IdColumn.OptionsColumn.AllowEdit = false;
            this.IdColumn.OptionsColumn.AllowFocus = false;
            this.IdColumn.OptionsColumn.AllowMove = false;
            this.IdColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.IdColumn.OptionsColumn.FixedWidth = true;
            this.IdColumn.OptionsColumn.ReadOnly = true;
            this.IdColumn.OptionsColumn.ShowInCustomizationForm = false;
            this.IdColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.IdColumn.Visible = true;
            this.IdColumn.VisibleIndex = 1;
            this.IdColumn.Width = 30;
            // 
            // TypeColumn
            // 
            this.TypeColumn.AppearanceCell.Options.UseTextOptions = true;
            this.TypeColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.TypeColumn.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.TypeColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.TypeColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.TypeColumn.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.TypeColumn.Caption = "IdType";
            this.TypeColumn.FieldName = "Type";
            this.TypeColumn.MinWidth = 60;
            this.TypeColumn.Name = "TypeColumn";
            this.TypeColumn.OptionsColumn.AllowEdit = false;
            this.TypeColumn.OptionsColumn.AllowFocus = false;
            this.TypeColumn.OptionsColumn.AllowMove = false;
            this.TypeColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.TypeColumn.OptionsColumn.FixedWidth = true;
            this.TypeColumn.OptionsColumn.ReadOnly = true;
            this.TypeColumn.OptionsColumn.ShowInCustomizationForm = false;
            this.TypeColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.TypeColumn.Visible = true;
            this.TypeColumn.VisibleIndex = 2;
            this.TypeColumn.Width = 60;
            // 
            // StatusColumn
            // 
            this.StatusColumn.AppearanceCell.Options.UseTextOptions = true;
            this.StatusColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.StatusColumn.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.StatusColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.StatusColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.StatusColumn.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.StatusColumn.Caption = "IdStatus";
            this.StatusColumn.FieldName = "Status";
            this.StatusColumn.MinWidth = 65;
            this.StatusColumn.Name = "StatusColumn";
            this.StatusColumn.OptionsColumn.AllowEdit = false;
            this.StatusColumn.OptionsColumn.AllowFocus = false;
            this.StatusColumn.OptionsColumn.AllowMove = false;
            this.StatusColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.StatusColumn.OptionsColumn.FixedWidth = true;
            this.StatusColumn.OptionsColumn.ReadOnly = true;
            this.StatusColumn.OptionsColumn.ShowInCustomizationForm = false;
            this.StatusColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.StatusColumn.Visible = true;
            this.StatusColumn.VisibleIndex = 4;
            this.StatusColumn.Width = 65;
            // 
            // ConfigStatusColumn
            // 
            this.ConfigStatusColumn.AppearanceCell.Options.UseTextOptions = true;
            this.ConfigStatusColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ConfigStatusColumn.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.ConfigStatusColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.ConfigStatusColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ConfigStatusColumn.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.ConfigStatusColumn.Caption = "IdConfigurationStatus";
            this.ConfigStatusColumn.FieldName = "ConfigStatus";
            this.ConfigStatusColumn.MinWidth = 220;
            this.ConfigStatusColumn.Name = "ConfigStatusColumn";
            this.ConfigStatusColumn.OptionsColumn.AllowEdit = false;
            this.ConfigStatusColumn.OptionsColumn.AllowFocus = false;
            this.ConfigStatusColumn.OptionsColumn.AllowMove = false;
            this.ConfigStatusColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.ConfigStatusColumn.OptionsColumn.ReadOnly = true;
            this.ConfigStatusColumn.OptionsColumn.ShowInCustomizationForm = false;
            this.ConfigStatusColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.ConfigStatusColumn.Visible = true;
            this.ConfigStatusColumn.VisibleIndex = 5;
            this.ConfigStatusColumn.Width = 290;
            // 
            // FirmwareVersionColumn
            // 
            this.FirmwareVersionColumn.AppearanceCell.Options.UseTextOptions = true;
            this.FirmwareVersionColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.FirmwareVersionColumn.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.FirmwareVersionColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.FirmwareVersionColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.FirmwareVersionColumn.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.FirmwareVersionColumn.Caption = "IdFirmwareVersion";
            this.FirmwareVersionColumn.FieldName = "FirmwareVersion";
            this.FirmwareVersionColumn.MinWidth = 100;
            this.FirmwareVersionColumn.Name = "FirmwareVersionColumn";
            this.FirmwareVersionColumn.OptionsColumn.AllowEdit = false;
            this.FirmwareVersionColumn.OptionsColumn.AllowFocus = false;
            this.FirmwareVersionColumn.OptionsColumn.AllowMove = false;
            this.FirmwareVersionColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.FirmwareVersionColumn.OptionsColumn.ReadOnly = true;
            this.FirmwareVersionColumn.OptionsColumn.ShowInCustomizationForm = false;
            this.FirmwareVersionColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.FirmwareVersionColumn.Visible = true;
            this.FirmwareVersionColumn.VisibleIndex = 7;
            this.FirmwareVersionColumn.Width = 100;
            // 
            // DescriptionColumn
            // 
            this.DescriptionColumn.AppearanceCell.Options.UseTextOptions = true;
            this.DescriptionColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.DescriptionColumn.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.DescriptionColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.DescriptionColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.DescriptionColumn.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.DescriptionColumn.Caption = "IdDescription";
            this.DescriptionColumn.FieldName = "Description";
            this.DescriptionColumn.MinWidth = 220;
            this.DescriptionColumn.Name = "DescriptionColumn";
            this.DescriptionColumn.OptionsColumn.AllowEdit = false;
            this.DescriptionColumn.OptionsColumn.AllowFocus = false;
            this.DescriptionColumn.OptionsColumn.AllowMove = false;
            this.DescriptionColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.DescriptionColumn.OptionsColumn.ReadOnly = true;
            this.DescriptionColumn.OptionsColumn.ShowInCustomizationForm = false;
            this.DescriptionColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.DescriptionColumn.Visible = true;
            this.DescriptionColumn.VisibleIndex = 3;
            this.DescriptionColumn.Width = 270;
            // 
            // ConfigIdColumn
            // 
            this.ConfigIdColumn.AppearanceCell.Options.UseTextOptions = true;
            this.ConfigIdColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ConfigIdColumn.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.ConfigIdColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.ConfigIdColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ConfigIdColumn.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.ConfigIdColumn.Caption = "IdConfigId";
            this.ConfigIdColumn.FieldName = "ConfigId";
            this.ConfigIdColumn.MinWidth = 220;
            this.ConfigIdColumn.Name = "ConfigIdColumn";
            this.ConfigIdColumn.OptionsColumn.AllowEdit = false;
            this.ConfigIdColumn.OptionsColumn.AllowFocus = false;
            this.ConfigIdColumn.OptionsColumn.AllowMove = false;
            this.ConfigIdColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.ConfigIdColumn.OptionsColumn.ReadOnly = true;
            this.ConfigIdColumn.OptionsColumn.ShowInCustomizationForm = false;
            this.ConfigIdColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.ConfigIdColumn.Visible = true;
            this.ConfigIdColumn.VisibleIndex = 6;
            this.ConfigIdColumn.Width = 250;
            // 
            // mMainDetails
            // 
            this.mMainDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mMainDetails.HeaderButtons = DevExpress.XtraTab.TabButtons.Close;
            this.mMainDetails.HeaderButtonsShowMode = DevExpress.XtraTab.TabButtonShowMode.WhenNeeded;
            this.mMainDetails.Location = new System.Drawing.Point(0, 0);
            this.mMainDetails.Name = "mMainDetails";
            this.mMainDetails.SelectedTabPage = this.networkLogTabPage;
            this.mMainDetails.Size = new System.Drawing.Size(258, 505);
            this.mMainDetails.TabIndex = 1;
            this.mMainDetails.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.networkLogTabPage,
            this.compilationLogTabPage});
            this.mMainDetails.CloseButtonClick += new System.EventHandler(this.mMainDetails_CloseButtonClick);
            // 
            // networkLogTabPage
            // 
            this.networkLogTabPage.Name = "networkLogTabPage";
            this.networkLogTabPage.PageVisible = false;
            this.networkLogTabPage.Size = new System.Drawing.Size(250, 477);
            this.networkLogTabPage.Text = "Network Console Log";
            // 
            // compilationLogTabPage
            // 
            this.compilationLogTabPage.Name = "compilationLogTabPage";
            this.compilationLogTabPage.PageVisible = false;
            this.compilationLogTabPage.Size = new System.Drawing.Size(250, 477);
            this.compilationLogTabPage.Text = "Compiler Output Log";
            // 
            // mStatusStrip
            // 
            this.mStatusStrip.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.mStatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mNetworkToolStripStatusLabel,
            this.mNetworkStatusLabel,
            this.mSystemPasswordToolStripStatusLabel,
            this.mConnectionTypeToolStripStatusLabel,
            this.statusBarProgressLabel,
            this.statusBarProgressBar,
            this.mEmptyStatusLabel,
            this.mAlarmsRequireAcknowledgmentToolStripStatusLabel,
            this.mDuplicateDeviceToolStripStatusLabel,
            this.mDiscoveryStatusLabel});
            this.mStatusStrip.Location = new System.Drawing.Point(0, 554);
            this.mStatusStrip.Name = "mStatusStrip";
            this.mStatusStrip.Size = new System.Drawing.Size(918, 22);
            this.mStatusStrip.TabIndex = 1;
            this.mStatusStrip.Text = "statusStrip1";
            // 
            // mNetworkToolStripStatusLabel
            // 
            this.mNetworkToolStripStatusLabel.Name = "mNetworkToolStripStatusLabel";
            this.mNetworkToolStripStatusLabel.Size = new System.Drawing.Size(57, 17);
            this.mNetworkToolStripStatusLabel.Text = "IdNetwork";
            // 
            // mNetworkStatusLabel
            // 
            this.mNetworkStatusLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.mNetworkStatusLabel.Margin = new System.Windows.Forms.Padding(3, 3, 0, 2);
            this.mNetworkStatusLabel.Name = "mNetworkStatusLabel";
            this.mNetworkStatusLabel.Size = new System.Drawing.Size(85, 17);
            this.mNetworkStatusLabel.Text = "Network Status";
            this.mNetworkStatusLabel.Click += new System.EventHandler(this.OnNetworkStatusLabelClicked);
            // 
            // mSystemPasswordToolStripStatusLabel
            // 
            this.mSystemPasswordToolStripStatusLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.mSystemPasswordToolStripStatusLabel.Margin = new System.Windows.Forms.Padding(3, 3, 0, 2);
            this.mSystemPasswordToolStripStatusLabel.Name = "mSystemPasswordToolStripStatusLabel";
            this.mSystemPasswordToolStripStatusLabel.Size = new System.Drawing.Size(84, 17);
            this.mSystemPasswordToolStripStatusLabel.Text = "Security Status";
            this.mSystemPasswordToolStripStatusLabel.Click += new System.EventHandler(this.OnSystemPasswordToolStripStatusClicked);
            // 
            // mConnectionTypeToolStripStatusLabel
            // 
            this.mConnectionTypeToolStripStatusLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.mConnectionTypeToolStripStatusLabel.Margin = new System.Windows.Forms.Padding(3, 3, 0, 2);
            this.mConnectionTypeToolStripStatusLabel.Name = "mConnectionTypeToolStripStatusLabel";
            this.mConnectionTypeToolStripStatusLabel.Size = new System.Drawing.Size(92, 17);
            this.mConnectionTypeToolStripStatusLabel.Text = "Connection Type";
            // 
            // statusBarProgressLabel
            // 
            this.statusBarProgressLabel.DoubleClickEnabled = true;
            this.statusBarProgressLabel.Margin = new System.Windows.Forms.Padding(3, 3, 0, 2);
            this.statusBarProgressLabel.Name = "statusBarProgressLabel";
            this.statusBarProgressLabel.Size = new System.Drawing.Size(57, 17);
            this.statusBarProgressLabel.Text = "No Project";
            this.statusBarProgressLabel.DoubleClick += new System.EventHandler(this.OnStatusBarProjectDoubleClick);
            // 
            // statusBarProgressBar
            // 
            this.statusBarProgressBar.Name = "statusBarProgressBar";
            this.statusBarProgressBar.Size = new System.Drawing.Size(100, 18);
            this.statusBarProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.statusBarProgressBar.Visible = false;
            // 
            // mEmptyStatusLabel
            // 
            this.mEmptyStatusLabel.Name = "mEmptyStatusLabel";
            this.mEmptyStatusLabel.Size = new System.Drawing.Size(61, 17);
            this.mEmptyStatusLabel.Spring = true;
            // 
            // mAlarmsRequireAcknowledgmentToolStripStatusLabel
            // 
            this.mAlarmsRequireAcknowledgmentToolStripStatusLabel.BackColor = System.Drawing.SystemColors.Control;
            this.mAlarmsRequireAcknowledgmentToolStripStatusLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.mAlarmsRequireAcknowledgmentToolStripStatusLabel.FlashBackColor = System.Drawing.SystemColors.Control;
            this.mAlarmsRequireAcknowledgmentToolStripStatusLabel.FlashForeColor = System.Drawing.Color.Black;
            this.mAlarmsRequireAcknowledgmentToolStripStatusLabel.FlashInverval = 500;
            this.mAlarmsRequireAcknowledgmentToolStripStatusLabel.ForeColor = System.Drawing.Color.Black;
            this.mAlarmsRequireAcknowledgmentToolStripStatusLabel.Name = "mAlarmsRequireAcknowledgmentToolStripStatusLabel";
            this.mAlarmsRequireAcknowledgmentToolStripStatusLabel.Size = new System.Drawing.Size(173, 17);
            this.mAlarmsRequireAcknowledgmentToolStripStatusLabel.Text = "Alarms Require Acknowledgement";
            // 
            // mDuplicateDeviceToolStripStatusLabel
            // 
            this.mDuplicateDeviceToolStripStatusLabel.BackColor = System.Drawing.SystemColors.Control;
            this.mDuplicateDeviceToolStripStatusLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.mDuplicateDeviceToolStripStatusLabel.FlashBackColor = System.Drawing.SystemColors.Control;
            this.mDuplicateDeviceToolStripStatusLabel.FlashForeColor = System.Drawing.Color.Black;
            this.mDuplicateDeviceToolStripStatusLabel.FlashInverval = 500;
            this.mDuplicateDeviceToolStripStatusLabel.ForeColor = System.Drawing.Color.Black;
            this.mDuplicateDeviceToolStripStatusLabel.Margin = new System.Windows.Forms.Padding(3, 3, 0, 2);
            this.mDuplicateDeviceToolStripStatusLabel.Name = "mDuplicateDeviceToolStripStatusLabel";
            this.mDuplicateDeviceToolStripStatusLabel.Size = new System.Drawing.Size(142, 17);
            this.mDuplicateDeviceToolStripStatusLabel.Text = "Duplicate Devices Detected";
            this.mDuplicateDeviceToolStripStatusLabel.Click += new System.EventHandler(this.OnDuplicateDeviceToolStripStatusLabelClicked);
            // 
            // mDiscoveryStatusLabel
            // 
            this.mDiscoveryStatusLabel.BackColor = System.Drawing.SystemColors.Control;
            this.mDiscoveryStatusLabel.FlashBackColor = System.Drawing.SystemColors.Control;
            this.mDiscoveryStatusLabel.FlashForeColor = System.Drawing.Color.Black;
            this.mDiscoveryStatusLabel.FlashInverval = 500;
            this.mDiscoveryStatusLabel.ForeColor = System.Drawing.Color.Black;
            this.mDiscoveryStatusLabel.Margin = new System.Windows.Forms.Padding(3, 3, 0, 2);
            this.mDiscoveryStatusLabel.Name = "mDiscoveryStatusLabel";
            this.mDiscoveryStatusLabel.Size = new System.Drawing.Size(134, 17);
            this.mDiscoveryStatusLabel.Text = "Discovered Devices Status";
            this.mDiscoveryStatusLabel.Click += new System.EventHandler(this.OnDiscoveryStatusClicked);
            // 
            // mMenuStrip
            // 
            this.mMenuStrip.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.mMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mFileToolStripMenuItem,
            this.mEditToolStripMenuItem,
            this.mProjectToolStripMenuItem,
            this.mViewToolStripMenuItem,
            this.toolStripMenuItem8,
            this.mDeveloperToolStripMenuItem,
            this.idToolsToolStripMenuItem,
            this.securityToolStripMenuItem,
            this.idReportsToolStripMenuItem,
            this.idWindowToolStripMenuItem,
            this.idHelpToolStripMenuItem});
            this.mMenuStrip.Location = new System.Drawing.Point(0, 0);
            this.mMenuStrip.Name = "mMenuStrip";
            this.mMenuStrip.Size = new System.Drawing.Size(918, 24);
            this.mMenuStrip.TabIndex = 2;
            this.mMenuStrip.Text = "menuStrip1";
            // 
            // mFileToolStripMenuItem
            // 
            this.mFileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mFileNewProjectToolStripMenuItemEx,
            this.mFileOpenProjectToolStripMenuItemEx,
            this.closeProjectMenuItemEx,
            this.toolStripMenuItem1,
            this.mFileSaveProjectToolStripMenuItemEx,
            this.mFileSaveProjectAsToolStripMenuItemEx,
            this.toolStripMenuItem2,
            this.mFileImportProjectToolStripMenuItemEx,
            this.mFileExportToolStripMenuItem,
            this.mFileValidateBundleToolStripMenuItemEx,
            this.toolStripMenuItem3,
            this.mFileRecentProjectsToolStripMenuItemEx,
            this.toolStripMenuItem4,
            this.mFileExitToolStripMenuItemEx});
            this.mFileToolStripMenuItem.Name = "mFileToolStripMenuItem";
            this.mFileToolStripMenuItem.Size = new System.Drawing.Size(45, 20);
            this.mFileToolStripMenuItem.Text = "IdFile";
            // 
            // mFileNewProjectToolStripMenuItemEx
            // 
            this.mFileNewProjectToolStripMenuItemEx.Command = null;
            this.mFileNewProjectToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mFileNewProjectToolStripMenuItemEx.Name = "mFileNewProjectToolStripMenuItemEx";
            this.mFileNewProjectToolStripMenuItemEx.Size = new System.Drawing.Size(150, 22);
            this.mFileNewProjectToolStripMenuItemEx.Text = "New Project";
            // 
            // mFileOpenProjectToolStripMenuItemEx
            // 
            this.mFileOpenProjectToolStripMenuItemEx.Command = null;
            this.mFileOpenProjectToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mFileOpenProjectToolStripMenuItemEx.Name = "mFileOpenProjectToolStripMenuItemEx";
            this.mFileOpenProjectToolStripMenuItemEx.Size = new System.Drawing.Size(150, 22);
            this.mFileOpenProjectToolStripMenuItemEx.Text = "Open Project";
            // 
            // closeProjectMenuItemEx
            // 
            this.closeProjectMenuItemEx.Command = null;
            this.closeProjectMenuItemEx.DropDownOpeningHandler = null;
            this.closeProjectMenuItemEx.Name = "closeProjectMenuItemEx";
            this.closeProjectMenuItemEx.Size = new System.Drawing.Size(150, 22);
            this.closeProjectMenuItemEx.Text = "Close Project";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(147, 6);
            // 
            // mFileSaveProjectToolStripMenuItemEx
            // 
            this.mFileSaveProjectToolStripMenuItemEx.Command = null;
            this.mFileSaveProjectToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mFileSaveProjectToolStripMenuItemEx.Name = "mFileSaveProjectToolStripMenuItemEx";
            this.mFileSaveProjectToolStripMenuItemEx.Size = new System.Drawing.Size(150, 22);
            this.mFileSaveProjectToolStripMenuItemEx.Text = "Save Project";
            // 
            // mFileSaveProjectAsToolStripMenuItemEx
            // 
            this.mFileSaveProjectAsToolStripMenuItemEx.Command = null;
            this.mFileSaveProjectAsToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mFileSaveProjectAsToolStripMenuItemEx.Name = "mFileSaveProjectAsToolStripMenuItemEx";
            this.mFileSaveProjectAsToolStripMenuItemEx.Size = new System.Drawing.Size(150, 22);
            this.mFileSaveProjectAsToolStripMenuItemEx.Text = "Save Project As";
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(147, 6);
            // 
            // mFileImportProjectToolStripMenuItemEx
            // 
            this.mFileImportProjectToolStripMenuItemEx.Command = null;
            this.mFileImportProjectToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mFileImportProjectToolStripMenuItemEx.Name = "mFileImportProjectToolStripMenuItemEx";
            this.mFileImportProjectToolStripMenuItemEx.Size = new System.Drawing.Size(150, 22);
            this.mFileImportProjectToolStripMenuItemEx.Text = "IdImportZip";
            // 
            // mFileExportToolStripMenuItem
            // 
            this.mFileExportToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mFileExportProjectToolStripMenuItemEx,
            this.mFileExportProjectAudioToolStripMenuItemEx});
            this.mFileExportToolStripMenuItem.Name = "mFileExportToolStripMenuItem";
            this.mFileExportToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.mFileExportToolStripMenuItem.Text = "IdExportZip";
            // 
            // mFileExportProjectToolStripMenuItemEx
            // 
            this.mFileExportProjectToolStripMenuItemEx.Command = null;
            this.mFileExportProjectToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mFileExportProjectToolStripMenuItemEx.Name = "mFileExportProjectToolStripMenuItemEx";
            this.mFileExportProjectToolStripMenuItemEx.Size = new System.Drawing.Size(177, 22);
            this.mFileExportProjectToolStripMenuItemEx.Text = "IdExportProjectAudio";
            // 
            // mFileExportProjectAudioToolStripMenuItemEx
            // 
            this.mFileExportProjectAudioToolStripMenuItemEx.Command = null;
            this.mFileExportProjectAudioToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mFileExportProjectAudioToolStripMenuItemEx.Name = "mFileExportProjectAudioToolStripMenuItemEx";
            this.mFileExportProjectAudioToolStripMenuItemEx.Size = new System.Drawing.Size(177, 22);
            this.mFileExportProjectAudioToolStripMenuItemEx.Text = "IdExportAudioOnly";
            // 
            // mFileValidateBundleToolStripMenuItemEx
            // 
            this.mFileValidateBundleToolStripMenuItemEx.Command = null;
            this.mFileValidateBundleToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mFileValidateBundleToolStripMenuItemEx.Name = "mFileValidateBundleToolStripMenuItemEx";
            this.mFileValidateBundleToolStripMenuItemEx.Size = new System.Drawing.Size(150, 22);
            this.mFileValidateBundleToolStripMenuItemEx.Text = "IdValidateZip";
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(147, 6);
            // 
            // mFileRecentProjectsToolStripMenuItemEx
            // 
            this.mFileRecentProjectsToolStripMenuItemEx.Command = null;
            this.mFileRecentProjectsToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mFileRecentProjectsToolStripMenuItemEx.Name = "mFileRecentProjectsToolStripMenuItemEx";
            this.mFileRecentProjectsToolStripMenuItemEx.Size = new System.Drawing.Size(150, 22);
            this.mFileRecentProjectsToolStripMenuItemEx.Text = "Recent Projects";
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(147, 6);
            // 
            // mFileExitToolStripMenuItemEx
            // 
            this.mFileExitToolStripMenuItemEx.Command = null;
            this.mFileExitToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mFileExitToolStripMenuItemEx.Name = "mFileExitToolStripMenuItemEx";
            this.mFileExitToolStripMenuItemEx.Size = new System.Drawing.Size(150, 22);
            this.mFileExitToolStripMenuItemEx.Text = "E&xit";
            // 
            // mEditToolStripMenuItem
            // 
            this.mEditToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mEditUndoToolStripMenuItemEx,
            this.mEditRedoToolStripMenuItemEx,
            this.toolStripMenuItem5,
            this.mEditCutToolStripMenuItemEx,
            this.mEditCopyToolStripMenuItemEx,
            this.mEditPasteToolStripMenuItemEx,
            this.pasteSpecialToolStripMenuItem});
            this.mEditToolStripMenuItem.Name = "mEditToolStripMenuItem";
            this.mEditToolStripMenuItem.Size = new System.Drawing.Size(47, 20);
            this.mEditToolStripMenuItem.Text = "IdEdit";
            this.mEditToolStripMenuItem.DropDownOpening += new System.EventHandler(this.OnEditMenuItemOpening);
            // 
            // mEditUndoToolStripMenuItemEx
            // 
            this.mEditUndoToolStripMenuItemEx.Command = null;
            this.mEditUndoToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mEditUndoToolStripMenuItemEx.Enabled = false;
            this.mEditUndoToolStripMenuItemEx.Name = "mEditUndoToolStripMenuItemEx";
            this.mEditUndoToolStripMenuItemEx.Size = new System.Drawing.Size(144, 22);
            this.mEditUndoToolStripMenuItemEx.Text = "IdUndo";
            this.mEditUndoToolStripMenuItemEx.Visible = false;
            // 
            // mEditRedoToolStripMenuItemEx
            // 
            this.mEditRedoToolStripMenuItemEx.Command = null;
            this.mEditRedoToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mEditRedoToolStripMenuItemEx.Name = "mEditRedoToolStripMenuItemEx";
            this.mEditRedoToolStripMenuItemEx.Size = new System.Drawing.Size(144, 22);
            this.mEditRedoToolStripMenuItemEx.Text = "IdRedo";
            this.mEditRedoToolStripMenuItemEx.Visible = false;
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(141, 6);
            this.toolStripMenuItem5.Visible = false;
            // 
            // mEditCutToolStripMenuItemEx
            // 
            this.mEditCutToolStripMenuItemEx.Command = null;
            this.mEditCutToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mEditCutToolStripMenuItemEx.Name = "mEditCutToolStripMenuItemEx";
            this.mEditCutToolStripMenuItemEx.Size = new System.Drawing.Size(144, 22);
            this.mEditCutToolStripMenuItemEx.Text = "IdCut";
            // 
            // mEditCopyToolStripMenuItemEx
            // 
            this.mEditCopyToolStripMenuItemEx.Command = null;
            this.mEditCopyToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mEditCopyToolStripMenuItemEx.Name = "mEditCopyToolStripMenuItemEx";
            this.mEditCopyToolStripMenuItemEx.Size = new System.Drawing.Size(144, 22);
            this.mEditCopyToolStripMenuItemEx.Text = "IdCopy";
            // 
            // mEditPasteToolStripMenuItemEx
            // 
            this.mEditPasteToolStripMenuItemEx.Command = null;
            this.mEditPasteToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mEditPasteToolStripMenuItemEx.Name = "mEditPasteToolStripMenuItemEx";
            this.mEditPasteToolStripMenuItemEx.Size = new System.Drawing.Size(144, 22);
            this.mEditPasteToolStripMenuItemEx.Text = "IdPaste";
            // 
            // pasteSpecialToolStripMenuItem
            // 
            this.pasteSpecialToolStripMenuItem.Command = null;
            this.pasteSpecialToolStripMenuItem.DropDownOpeningHandler = null;
            this.pasteSpecialToolStripMenuItem.Name = "pasteSpecialToolStripMenuItem";
            this.pasteSpecialToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
            this.pasteSpecialToolStripMenuItem.Text = "IdPasteSpecial";
            // 
            // mProjectToolStripMenuItem
            // 
            this.mProjectToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mProjectValidateConfigToolStripMenuItemEx,
            this.mProjectCompileConfigToolStripMenuItemEx,
            this.toolStripSeparator10,
            this.mProjectAddWorldToolStripMenuItemEx,
            this.mProjectAddInputsToolStripMenuItemEx,
            this.mProjectAddOutputsToolStripMenuItemEx,
            this.mProjectAddControllersToolStripMenuItemEx,
            this.mAddProcessorsMenuItem,
            this.toolStripMenuItem10,
            this.mProjectDeleteWorldToolStripMenuItemEx,
            this.mProjectDeleteInputsToolStripMenuItemEx,
            this.mProjectDeleteOutputsToolStripMenuItemEx,
            this.mProjectDeleteControllersToolStripMenuItemEx,
            this.mDeleteProcessorsMenuItem});
            this.mProjectToolStripMenuItem.Name = "mProjectToolStripMenuItem";
            this.mProjectToolStripMenuItem.Size = new System.Drawing.Size(63, 20);
            this.mProjectToolStripMenuItem.Text = "IdProject";
            // 
            // mProjectValidateConfigToolStripMenuItemEx
            // 
            this.mProjectValidateConfigToolStripMenuItemEx.Command = null;
            this.mProjectValidateConfigToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mProjectValidateConfigToolStripMenuItemEx.Name = "mProjectValidateConfigToolStripMenuItemEx";
            this.mProjectValidateConfigToolStripMenuItemEx.Size = new System.Drawing.Size(187, 22);
            this.mProjectValidateConfigToolStripMenuItemEx.Text = "IdValidateConfiguration";
            // 
            // mProjectCompileConfigToolStripMenuItemEx
            // 
            this.mProjectCompileConfigToolStripMenuItemEx.Command = null;
            this.mProjectCompileConfigToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mProjectCompileConfigToolStripMenuItemEx.Name = "mProjectCompileConfigToolStripMenuItemEx";
            this.mProjectCompileConfigToolStripMenuItemEx.Size = new System.Drawing.Size(187, 22);
            this.mProjectCompileConfigToolStripMenuItemEx.Text = "IdCompileConfiguration";
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(184, 6);
            // 
            // mProjectAddWorldToolStripMenuItemEx
            // 
            this.mProjectAddWorldToolStripMenuItemEx.Command = null;
            this.mProjectAddWorldToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mProjectAddWorldToolStripMenuItemEx.Name = "mProjectAddWorldToolStripMenuItemEx";
            this.mProjectAddWorldToolStripMenuItemEx.Size = new System.Drawing.Size(187, 22);
            this.mProjectAddWorldToolStripMenuItemEx.Text = "IdAddWorld";
            // 
            // mProjectAddInputsToolStripMenuItemEx
            // 
            this.mProjectAddInputsToolStripMenuItemEx.Command = null;
            this.mProjectAddInputsToolStripMenuItemEx.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mProjectAddPD6ToolStripMenuItemEx,
            this.mProjectAddPW6ToolStripMenuItemEx,
            this.toolStripSeparator22,
            this.mProjectAddPD12ToolStripMenuItemEx,
            this.mProjectAddPW12ToolStripMenuItemEx,
            this.toolStripSeparator23,
            this.mProjectAddWI6ToolStripMenuItemEx,
            this.mProjectAddVI8ToolStripMenuItemEx,
            this.toolStripSeparator24,
            this.mProjectAddEWS4ToolStripMenuItemEx,
            this.mProjectAddEWS10ToolStripMenuItemEx,
            this.toolStripSeparator25,
            this.mProjectAddPOTS1ToolStripMenuItemEx,
            this.mProjectAddVoIP1ToolStripMenuItemEx});
            this.mProjectAddInputsToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mProjectAddInputsToolStripMenuItemEx.Name = "mProjectAddInputsToolStripMenuItemEx";
            this.mProjectAddInputsToolStripMenuItemEx.Size = new System.Drawing.Size(187, 22);
            this.mProjectAddInputsToolStripMenuItemEx.Text = "IdAddInputs";
            // 
            // mProjectAddPD6ToolStripMenuItemEx
            // 
            this.mProjectAddPD6ToolStripMenuItemEx.Command = null;
            this.mProjectAddPD6ToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mProjectAddPD6ToolStripMenuItemEx.Name = "mProjectAddPD6ToolStripMenuItemEx";
            this.mProjectAddPD6ToolStripMenuItemEx.Size = new System.Drawing.Size(137, 22);
            this.mProjectAddPD6ToolStripMenuItemEx.Text = "IdAddPD6";
            // 
            // mProjectAddPW6ToolStripMenuItemEx
            // 
            this.mProjectAddPW6ToolStripMenuItemEx.Command = null;
            this.mProjectAddPW6ToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mProjectAddPW6ToolStripMenuItemEx.Name = "mProjectAddPW6ToolStripMenuItemEx";
            this.mProjectAddPW6ToolStripMenuItemEx.Size = new System.Drawing.Size(137, 22);
            this.mProjectAddPW6ToolStripMenuItemEx.Text = "IdAddPW6";
            // 
            // toolStripSeparator22
            // 
            this.toolStripSeparator22.Name = "toolStripSeparator22";
            this.toolStripSeparator22.Size = new System.Drawing.Size(134, 6);
            // 
            // mProjectAddPD12ToolStripMenuItemEx
            // 
            this.mProjectAddPD12ToolStripMenuItemEx.Command = null;
            this.mProjectAddPD12ToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mProjectAddPD12ToolStripMenuItemEx.Name = "mProjectAddPD12ToolStripMenuItemEx";
            this.mProjectAddPD12ToolStripMenuItemEx.Size = new System.Drawing.Size(137, 22);
            this.mProjectAddPD12ToolStripMenuItemEx.Text = "IdAddPD12";
            // 
            // mProjectAddPW12ToolStripMenuItemEx
            // 
            this.mProjectAddPW12ToolStripMenuItemEx.Command = null;
            this.mProjectAddPW12ToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mProjectAddPW12ToolStripMenuItemEx.Name = "mProjectAddPW12ToolStripMenuItemEx";
            this.mProjectAddPW12ToolStripMenuItemEx.Size = new System.Drawing.Size(137, 22);
            this.mProjectAddPW12ToolStripMenuItemEx.Text = "IdAddPW12";
            // 
            // toolStripSeparator23
            // 
            this.toolStripSeparator23.Name = "toolStripSeparator23";
            this.toolStripSeparator23.Size = new System.Drawing.Size(134, 6);
            // 
            // mProjectAddWI6ToolStripMenuItemEx
            // 
            this.mProjectAddWI6ToolStripMenuItemEx.Command = null;
            this.mProjectAddWI6ToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mProjectAddWI6ToolStripMenuItemEx.Name = "mProjectAddWI6ToolStripMenuItemEx";
            this.mProjectAddWI6ToolStripMenuItemEx.Size = new System.Drawing.Size(137, 22);
            this.mProjectAddWI6ToolStripMenuItemEx.Text = "IdAddVI6";
            // 
            // mProjectAddVI8ToolStripMenuItemEx
            // 
            this.mProjectAddVI8ToolStripMenuItemEx.Command = null;
            this.mProjectAddVI8ToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mProjectAddVI8ToolStripMenuItemEx.Name = "mProjectAddVI8ToolStripMenuItemEx";
            this.mProjectAddVI8ToolStripMenuItemEx.Size = new System.Drawing.Size(137, 22);
            this.mProjectAddVI8ToolStripMenuItemEx.Text = "IdAddVI8";
            // 
            // toolStripSeparator24
            // 
            this.toolStripSeparator24.Name = "toolStripSeparator24";
            this.toolStripSeparator24.Size = new System.Drawing.Size(134, 6);
            // 
            // mProjectAddEWS4ToolStripMenuItemEx
            // 
            this.mProjectAddEWS4ToolStripMenuItemEx.Command = null;
            this.mProjectAddEWS4ToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mProjectAddEWS4ToolStripMenuItemEx.Name = "mProjectAddEWS4ToolStripMenuItemEx";
            this.mProjectAddEWS4ToolStripMenuItemEx.Size = new System.Drawing.Size(137, 22);
            this.mProjectAddEWS4ToolStripMenuItemEx.Text = "IdAddEWS4";
            // 
            // mProjectAddEWS10ToolStripMenuItemEx
            // 
            this.mProjectAddEWS10ToolStripMenuItemEx.Command = null;
            this.mProjectAddEWS10ToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mProjectAddEWS10ToolStripMenuItemEx.Name = "mProjectAddEWS10ToolStripMenuItemEx";
            this.mProjectAddEWS10ToolStripMenuItemEx.Size = new System.Drawing.Size(137, 22);
            this.mProjectAddEWS10ToolStripMenuItemEx.Text = "IdAddEWS10";
            // 
            // toolStripSeparator25
            // 
            this.toolStripSeparator25.Name = "toolStripSeparator25";
            this.toolStripSeparator25.Size = new System.Drawing.Size(134, 6);
            // 
            // mProjectAddPOTS1ToolStripMenuItemEx
            // 
            this.mProjectAddPOTS1ToolStripMenuItemEx.Command = null;
            this.mProjectAddPOTS1ToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mProjectAddPOTS1ToolStripMenuItemEx.Name = "mProjectAddPOTS1ToolStripMenuItemEx";
            this.mProjectAddPOTS1ToolStripMenuItemEx.Size = new System.Drawing.Size(137, 22);
            this.mProjectAddPOTS1ToolStripMenuItemEx.Text = "IdAddPOTS1";
            // 
            // mProjectAddVoIP1ToolStripMenuItemEx
            // 
            this.mProjectAddVoIP1ToolStripMenuItemEx.Command = null;
            this.mProjectAddVoIP1ToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mProjectAddVoIP1ToolStripMenuItemEx.Name = "mProjectAddVoIP1ToolStripMenuItemEx";
            this.mProjectAddVoIP1ToolStripMenuItemEx.Size = new System.Drawing.Size(137, 22);
            this.mProjectAddVoIP1ToolStripMenuItemEx.Text = "IdAddVoIP1";
            // 
            // mProjectAddOutputsToolStripMenuItemEx
            // 
            this.mProjectAddOutputsToolStripMenuItemEx.Command = null;
            this.mProjectAddOutputsToolStripMenuItemEx.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mProjectAddNapToolStripMenuItemEx,
            this.toolStripSeparator21,
            this.mProjectAddWO4ToolStripMenuItemEx,
            this.addVO4eToolStripMenuItem,
            this.toolStripMenuItem14,
            this.addVA2060MenuItem,
            this.addVA2060eMenuItem,
            this.toolStripMenuItem9,
            this.addVA4030MenuItem,
            this.addVA4030eMenuItem,
            this.toolStripSeparator15,
            this.mProjectAddVA4300CVToolStripMenuItemEx,
            this.mProjectAddVA8150CVToolStripMenuItemEx});
            this.mProjectAddOutputsToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mProjectAddOutputsToolStripMenuItemEx.Name = "mProjectAddOutputsToolStripMenuItemEx";
            this.mProjectAddOutputsToolStripMenuItemEx.Size = new System.Drawing.Size(187, 22);
            this.mProjectAddOutputsToolStripMenuItemEx.Text = "IdAddOutputs";
            // 
            // mProjectAddNapToolStripMenuItemEx
            // 
            this.mProjectAddNapToolStripMenuItemEx.Command = null;
            this.mProjectAddNapToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mProjectAddNapToolStripMenuItemEx.Name = "mProjectAddNapToolStripMenuItemEx";
            this.mProjectAddNapToolStripMenuItemEx.Size = new System.Drawing.Size(153, 22);
            this.mProjectAddNapToolStripMenuItemEx.Text = "IdAddNap";
            // 
            // toolStripSeparator21
            // 
            this.toolStripSeparator21.Name = "toolStripSeparator21";
            this.toolStripSeparator21.Size = new System.Drawing.Size(150, 6);
            // 
            // mProjectAddWO4ToolStripMenuItemEx
            // 
            this.mProjectAddWO4ToolStripMenuItemEx.Command = null;
            this.mProjectAddWO4ToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mProjectAddWO4ToolStripMenuItemEx.Name = "mProjectAddWO4ToolStripMenuItemEx";
            this.mProjectAddWO4ToolStripMenuItemEx.Size = new System.Drawing.Size(153, 22);
            this.mProjectAddWO4ToolStripMenuItemEx.Text = "IdAddWO4";
            // 
            // addVO4eToolStripMenuItem
            // 
            this.addVO4eToolStripMenuItem.Command = null;
            this.addVO4eToolStripMenuItem.DropDownOpeningHandler = null;
            this.addVO4eToolStripMenuItem.Name = "addVO4eToolStripMenuItem";
            this.addVO4eToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.addVO4eToolStripMenuItem.Text = "IdAddVO4e";
            // 
            // toolStripMenuItem14
            // 
            this.toolStripMenuItem14.Name = "toolStripMenuItem14";
            this.toolStripMenuItem14.Size = new System.Drawing.Size(150, 6);
            // 
            // addVA2060MenuItem
            // 
            this.addVA2060MenuItem.Command = null;
            this.addVA2060MenuItem.DropDownOpeningHandler = null;
            this.addVA2060MenuItem.Name = "addVA2060MenuItem";
            this.addVA2060MenuItem.Size = new System.Drawing.Size(153, 22);
            this.addVA2060MenuItem.Text = "IdAddVA2060";
            // 
            // addVA2060eMenuItem
            // 
            this.addVA2060eMenuItem.Command = null;
            this.addVA2060eMenuItem.DropDownOpeningHandler = null;
            this.addVA2060eMenuItem.Name = "addVA2060eMenuItem";
            this.addVA2060eMenuItem.Size = new System.Drawing.Size(153, 22);
            this.addVA2060eMenuItem.Text = "IdAddVA2060e";
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            this.toolStripMenuItem9.Size = new System.Drawing.Size(150, 6);
            // 
            // addVA4030MenuItem
            // 
            this.addVA4030MenuItem.Command = null;
            this.addVA4030MenuItem.DropDownOpeningHandler = null;
            this.addVA4030MenuItem.Name = "addVA4030MenuItem";
            this.addVA4030MenuItem.Size = new System.Drawing.Size(153, 22);
            this.addVA4030MenuItem.Text = "IdAddVA4030";
            // 
            // addVA4030eMenuItem
            // 
            this.addVA4030eMenuItem.Command = null;
            this.addVA4030eMenuItem.DropDownOpeningHandler = null;
            this.addVA4030eMenuItem.Name = "addVA4030eMenuItem";
            this.addVA4030eMenuItem.Size = new System.Drawing.Size(153, 22);
            this.addVA4030eMenuItem.Text = "IdAddVA4030e";
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            this.toolStripSeparator15.Size = new System.Drawing.Size(150, 6);
            // 
            // mProjectAddVA4300CVToolStripMenuItemEx
            // 
            this.mProjectAddVA4300CVToolStripMenuItemEx.Command = null;
            this.mProjectAddVA4300CVToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mProjectAddVA4300CVToolStripMenuItemEx.Name = "mProjectAddVA4300CVToolStripMenuItemEx";
            this.mProjectAddVA4300CVToolStripMenuItemEx.Size = new System.Drawing.Size(153, 22);
            this.mProjectAddVA4300CVToolStripMenuItemEx.Text = "IdAddVA4300CV";
            // 
            // mProjectAddVA8150CVToolStripMenuItemEx
            // 
            this.mProjectAddVA8150CVToolStripMenuItemEx.Command = null;
            this.mProjectAddVA8150CVToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mProjectAddVA8150CVToolStripMenuItemEx.Name = "mProjectAddVA8150CVToolStripMenuItemEx";
            this.mProjectAddVA8150CVToolStripMenuItemEx.Size = new System.Drawing.Size(153, 22);
            this.mProjectAddVA8150CVToolStripMenuItemEx.Text = "IdAddVA8150CV";
            // 
            // mProjectAddControllersToolStripMenuItemEx
            // 
            this.mProjectAddControllersToolStripMenuItemEx.Command = null;
            this.mProjectAddControllersToolStripMenuItemEx.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mProjectAddANCMenuItemEx,
            this.mProjectAddGPIO1ToolStripMenuItemEx,
            this.mProjectAddWD16ToolStripMenuItemEx,
            this.mProjectAddLSI16eToolStripMenuItemEx,
            this.mProjectAddWS1ToolStripMenuItemEx});
            this.mProjectAddControllersToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mProjectAddControllersToolStripMenuItemEx.Name = "mProjectAddControllersToolStripMenuItemEx";
            this.mProjectAddControllersToolStripMenuItemEx.Size = new System.Drawing.Size(187, 22);
            this.mProjectAddControllersToolStripMenuItemEx.Text = "IdAddControllers";
            // 
            // mProjectAddANCMenuItemEx
            // 
            this.mProjectAddANCMenuItemEx.Command = null;
            this.mProjectAddANCMenuItemEx.DropDownOpeningHandler = null;
            this.mProjectAddANCMenuItemEx.Name = "mProjectAddANCMenuItemEx";
            this.mProjectAddANCMenuItemEx.Size = new System.Drawing.Size(136, 22);
            this.mProjectAddANCMenuItemEx.Text = "IdAddANC";
            // 
            // mProjectAddGPIO1ToolStripMenuItemEx
            // 
            this.mProjectAddGPIO1ToolStripMenuItemEx.Command = null;
            this.mProjectAddGPIO1ToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mProjectAddGPIO1ToolStripMenuItemEx.Name = "mProjectAddGPIO1ToolStripMenuItemEx";
            this.mProjectAddGPIO1ToolStripMenuItemEx.Size = new System.Drawing.Size(136, 22);
            this.mProjectAddGPIO1ToolStripMenuItemEx.Text = "IdAddGPIO1";
            // 
            // mProjectAddWD16ToolStripMenuItemEx
            // 
            this.mProjectAddWD16ToolStripMenuItemEx.Command = null;
            this.mProjectAddWD16ToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mProjectAddWD16ToolStripMenuItemEx.Name = "mProjectAddWD16ToolStripMenuItemEx";
            this.mProjectAddWD16ToolStripMenuItemEx.Size = new System.Drawing.Size(136, 22);
            this.mProjectAddWD16ToolStripMenuItemEx.Text = "IdAddLSI16";
            // 
            // mProjectAddLSI16eToolStripMenuItemEx
            // 
            this.mProjectAddLSI16eToolStripMenuItemEx.Command = null;
            this.mProjectAddLSI16eToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mProjectAddLSI16eToolStripMenuItemEx.Name = "mProjectAddLSI16eToolStripMenuItemEx";
            this.mProjectAddLSI16eToolStripMenuItemEx.Size = new System.Drawing.Size(136, 22);
            this.mProjectAddLSI16eToolStripMenuItemEx.Text = "IdAddLSI16e";
            // 
            // mProjectAddWS1ToolStripMenuItemEx
            // 
            this.mProjectAddWS1ToolStripMenuItemEx.Command = null;
            this.mProjectAddWS1ToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mProjectAddWS1ToolStripMenuItemEx.Name = "mProjectAddWS1ToolStripMenuItemEx";
            this.mProjectAddWS1ToolStripMenuItemEx.Size = new System.Drawing.Size(136, 22);
            this.mProjectAddWS1ToolStripMenuItemEx.Text = "IdAddWS1";
            // 
            // mAddProcessorsMenuItem
            // 
            this.mAddProcessorsMenuItem.Command = null;
            this.mAddProcessorsMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mAddMS1MenuItem,
            this.mAddMS1eMenuItem,
            this.mAddTTS1MenuItem,
            this.mAddTTS1eMenuItem,
            this.mAddTTS2MenuItem});
            this.mAddProcessorsMenuItem.DropDownOpeningHandler = null;
            this.mAddProcessorsMenuItem.Name = "mAddProcessorsMenuItem";
            this.mAddProcessorsMenuItem.Size = new System.Drawing.Size(187, 22);
            this.mAddProcessorsMenuItem.Text = "IdAddProcessors";
            // 
            // mAddMS1MenuItem
            // 
            this.mAddMS1MenuItem.Command = null;
            this.mAddMS1MenuItem.DropDownOpeningHandler = null;
            this.mAddMS1MenuItem.Name = "mAddMS1MenuItem";
            this.mAddMS1MenuItem.Size = new System.Drawing.Size(133, 22);
            this.mAddMS1MenuItem.Text = "IdAddMS1";
            // 
            // mAddMS1eMenuItem
            // 
            this.mAddMS1eMenuItem.Command = null;
            this.mAddMS1eMenuItem.DropDownOpeningHandler = null;
            this.mAddMS1eMenuItem.Name = "mAddMS1eMenuItem";
            this.mAddMS1eMenuItem.Size = new System.Drawing.Size(133, 22);
            this.mAddMS1eMenuItem.Text = "IdAddMS1e";
            // 
            // mAddTTS1MenuItem
            // 
            this.mAddTTS1MenuItem.Command = null;
            this.mAddTTS1MenuItem.DropDownOpeningHandler = null;
            this.mAddTTS1MenuItem.Name = "mAddTTS1MenuItem";
            this.mAddTTS1MenuItem.Size = new System.Drawing.Size(133, 22);
            this.mAddTTS1MenuItem.Text = "IdAddTTS1";
            // 
            // mAddTTS1eMenuItem
            // 
            this.mAddTTS1eMenuItem.Command = null;
            this.mAddTTS1eMenuItem.DropDownOpeningHandler = null;
            this.mAddTTS1eMenuItem.Name = "mAddTTS1eMenuItem";
            this.mAddTTS1eMenuItem.Size = new System.Drawing.Size(133, 22);
            this.mAddTTS1eMenuItem.Text = "IdAddTTS1e";
            // 
            // mAddTTS2MenuItem
            // 
            this.mAddTTS2MenuItem.Command = null;
            this.mAddTTS2MenuItem.DropDownOpeningHandler = null;
            this.mAddTTS2MenuItem.Name = "mAddTTS2MenuItem";
            this.mAddTTS2MenuItem.Size = new System.Drawing.Size(133, 22);
            this.mAddTTS2MenuItem.Text = "IdAddTTS2";
            // 
            // toolStripMenuItem10
            // 
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            this.toolStripMenuItem10.Size = new System.Drawing.Size(184, 6);
            // 
            // mProjectDeleteWorldToolStripMenuItemEx
            // 
            this.mProjectDeleteWorldToolStripMenuItemEx.Command = null;
            this.mProjectDeleteWorldToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mProjectDeleteWorldToolStripMenuItemEx.Name = "mProjectDeleteWorldToolStripMenuItemEx";
            this.mProjectDeleteWorldToolStripMenuItemEx.Size = new System.Drawing.Size(187, 22);
            this.mProjectDeleteWorldToolStripMenuItemEx.Text = "IdDeleteWorld";
            // 
            // mProjectDeleteInputsToolStripMenuItemEx
            // 
            this.mProjectDeleteInputsToolStripMenuItemEx.Command = null;
            this.mProjectDeleteInputsToolStripMenuItemEx.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mProjectDeletePD6ToolStripMenuItemEx,
            this.mProjectDeletePW6ToolStripMenuItemEx,
            this.toolStripSeparator26,
            this.mProjectDeletePD12ToolStripMenuItemEx,
            this.mProjectDeletePW12ToolStripMenuItemEx,
            this.toolStripSeparator27,
            this.mProjectDeleteWI6ToolStripMenuItemEx,
            this.mProjectDeleteVI8ToolStripMenuItemEx,
            this.toolStripSeparator28,
            this.mProjectDeleteEWS4ToolStripMenuItemEx,
            this.mProjectDeleteEWS10ToolStripMenuItemEx,
            this.toolStripSeparator29,
            this.mProjectDeletePOTS1ToolStripMenuItemEx,
            this.mProjectDeleteVoIP1ToolStripMenuItemEx});
            this.mProjectDeleteInputsToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mProjectDeleteInputsToolStripMenuItemEx.Name = "mProjectDeleteInputsToolStripMenuItemEx";
            this.mProjectDeleteInputsToolStripMenuItemEx.Size = new System.Drawing.Size(187, 22);
            this.mProjectDeleteInputsToolStripMenuItemEx.Text = "IdDeleteInputs";
            // 
            // mProjectDeletePD6ToolStripMenuItemEx
            // 
            this.mProjectDeletePD6ToolStripMenuItemEx.Command = null;
            this.mProjectDeletePD6ToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mProjectDeletePD6ToolStripMenuItemEx.Name = "mProjectDeletePD6ToolStripMenuItemEx";
            this.mProjectDeletePD6ToolStripMenuItemEx.Size = new System.Drawing.Size(149, 22);
            this.mProjectDeletePD6ToolStripMenuItemEx.Text = "IdDeletePD6";
            // 
            // mProjectDeletePW6ToolStripMenuItemEx
            // 
            this.mProjectDeletePW6ToolStripMenuItemEx.Command = null;
            this.mProjectDeletePW6ToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mProjectDeletePW6ToolStripMenuItemEx.Name = "mProjectDeletePW6ToolStripMenuItemEx";
            this.mProjectDeletePW6ToolStripMenuItemEx.Size = new System.Drawing.Size(149, 22);
            this.mProjectDeletePW6ToolStripMenuItemEx.Text = "IdDeletePW6";
            // 
            // toolStripSeparator26
            // 
            this.toolStripSeparator26.Name = "toolStripSeparator26";
            this.toolStripSeparator26.Size = new System.Drawing.Size(146, 6);
            // 
            // mProjectDeletePD12ToolStripMenuItemEx
            // 
            this.mProjectDeletePD12ToolStripMenuItemEx.Command = null;
            this.mProjectDeletePD12ToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mProjectDeletePD12ToolStripMenuItemEx.Name = "mProjectDeletePD12ToolStripMenuItemEx";
            this.mProjectDeletePD12ToolStripMenuItemEx.Size = new System.Drawing.Size(149, 22);
            this.mProjectDeletePD12ToolStripMenuItemEx.Text = "IdDeletePD12";
            // 
            // mProjectDeletePW12ToolStripMenuItemEx
            // 
            this.mProjectDeletePW12ToolStripMenuItemEx.Command = null;
            this.mProjectDeletePW12ToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mProjectDeletePW12ToolStripMenuItemEx.Name = "mProjectDeletePW12ToolStripMenuItemEx";
            this.mProjectDeletePW12ToolStripMenuItemEx.Size = new System.Drawing.Size(149, 22);
            this.mProjectDeletePW12ToolStripMenuItemEx.Text = "IdDeletePW12";
            // 
            // toolStripSeparator27
            // 
            this.toolStripSeparator27.Name = "toolStripSeparator27";
            this.toolStripSeparator27.Size = new System.Drawing.Size(146, 6);
            // 
            // mProjectDeleteWI6ToolStripMenuItemEx
            // 
            this.mProjectDeleteWI6ToolStripMenuItemEx.Command = null;
            this.mProjectDeleteWI6ToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mProjectDeleteWI6ToolStripMenuItemEx.Name = "mProjectDeleteWI6ToolStripMenuItemEx";
            this.mProjectDeleteWI6ToolStripMenuItemEx.Size = new System.Drawing.Size(149, 22);
            this.mProjectDeleteWI6ToolStripMenuItemEx.Text = "IdDeleteVI6";
            // 
            // mProjectDeleteVI8ToolStripMenuItemEx
            // 
            this.mProjectDeleteVI8ToolStripMenuItemEx.Command = null;
            this.mProjectDeleteVI8ToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mProjectDeleteVI8ToolStripMenuItemEx.Name = "mProjectDeleteVI8ToolStripMenuItemEx";
            this.mProjectDeleteVI8ToolStripMenuItemEx.Size = new System.Drawing.Size(149, 22);
            this.mProjectDeleteVI8ToolStripMenuItemEx.Text = "IdDeleteVI8";
            // 
            // toolStripSeparator28
            // 
            this.toolStripSeparator28.Name = "toolStripSeparator28";
            this.toolStripSeparator28.Size = new System.Drawing.Size(146, 6);
            // 
            // mProjectDeleteEWS4ToolStripMenuItemEx
            // 
            this.mProjectDeleteEWS4ToolStripMenuItemEx.Command = null;
            this.mProjectDeleteEWS4ToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mProjectDeleteEWS4ToolStripMenuItemEx.Name = "mProjectDeleteEWS4ToolStripMenuItemEx";
            this.mProjectDeleteEWS4ToolStripMenuItemEx.Size = new System.Drawing.Size(149, 22);
            this.mProjectDeleteEWS4ToolStripMenuItemEx.Text = "IdDeleteEWS4";
            // 
            // mProjectDeleteEWS10ToolStripMenuItemEx
            // 
            this.mProjectDeleteEWS10ToolStripMenuItemEx.Command = null;
            this.mProjectDeleteEWS10ToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mProjectDeleteEWS10ToolStripMenuItemEx.Name = "mProjectDeleteEWS10ToolStripMenuItemEx";
            this.mProjectDeleteEWS10ToolStripMenuItemEx.Size = new System.Drawing.Size(149, 22);
            this.mProjectDeleteEWS10ToolStripMenuItemEx.Text = "IdDeleteEWS10";
            // 
            // toolStripSeparator29
            // 
            this.toolStripSeparator29.Name = "toolStripSeparator29";
            this.toolStripSeparator29.Size = new System.Drawing.Size(146, 6);
            // 
            // mProjectDeletePOTS1ToolStripMenuItemEx
            // 
            this.mProjectDeletePOTS1ToolStripMenuItemEx.Command = null;
            this.mProjectDeletePOTS1ToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mProjectDeletePOTS1ToolStripMenuItemEx.Name = "mProjectDeletePOTS1ToolStripMenuItemEx";
            this.mProjectDeletePOTS1ToolStripMenuItemEx.Size = new System.Drawing.Size(149, 22);
            this.mProjectDeletePOTS1ToolStripMenuItemEx.Text = "IdDeletePOTS1";
            // 
            // mProjectDeleteVoIP1ToolStripMenuItemEx
            // 
            this.mProjectDeleteVoIP1ToolStripMenuItemEx.Command = null;
            this.mProjectDeleteVoIP1ToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mProjectDeleteVoIP1ToolStripMenuItemEx.Name = "mProjectDeleteVoIP1ToolStripMenuItemEx";
            this.mProjectDeleteVoIP1ToolStripMenuItemEx.Size = new System.Drawing.Size(149, 22);
            this.mProjectDeleteVoIP1ToolStripMenuItemEx.Text = "IdDeleteVoIP1";
            // 
            // mProjectDeleteOutputsToolStripMenuItemEx
            // 
            this.mProjectDeleteOutputsToolStripMenuItemEx.Command = null;
            this.mProjectDeleteOutputsToolStripMenuItemEx.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mProjectDeleteNapToolStripMenuItemEx,
            this.toolStripSeparator30,
            this.mProjectDeleteWO4ToolStripMenuItemEx,
            this.deleteVO4eToolStripMenuItem,
            this.toolStripMenuItem15,
            this.mProjectDeleteVA2060ToolStripMenuItemEx,
            this.mProjectDeleteVA4030ToolStripMenuItemEx,
            this.toolStripSeparator20,
            this.mProjectDeleteVA8150CVToolStripMenuItemEx,
            this.mProjectDeleteVA4300CVToolStripMenuItemEx});
            this.mProjectDeleteOutputsToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mProjectDeleteOutputsToolStripMenuItemEx.Name = "mProjectDeleteOutputsToolStripMenuItemEx";
            this.mProjectDeleteOutputsToolStripMenuItemEx.Size = new System.Drawing.Size(187, 22);
            this.mProjectDeleteOutputsToolStripMenuItemEx.Text = "IdDeleteOutputs";
            // 
            // mProjectDeleteNapToolStripMenuItemEx
            // 
            this.mProjectDeleteNapToolStripMenuItemEx.Command = null;
            this.mProjectDeleteNapToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mProjectDeleteNapToolStripMenuItemEx.Name = "mProjectDeleteNapToolStripMenuItemEx";
            this.mProjectDeleteNapToolStripMenuItemEx.Size = new System.Drawing.Size(165, 22);
            this.mProjectDeleteNapToolStripMenuItemEx.Text = "IdDeleteNap";
            // 
            // toolStripSeparator30
            // 
            this.toolStripSeparator30.Name = "toolStripSeparator30";
            this.toolStripSeparator30.Size = new System.Drawing.Size(162, 6);
            // 
            // mProjectDeleteWO4ToolStripMenuItemEx
            // 
            this.mProjectDeleteWO4ToolStripMenuItemEx.Command = null;
            this.mProjectDeleteWO4ToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mProjectDeleteWO4ToolStripMenuItemEx.Name = "mProjectDeleteWO4ToolStripMenuItemEx";
            this.mProjectDeleteWO4ToolStripMenuItemEx.Size = new System.Drawing.Size(165, 22);
            this.mProjectDeleteWO4ToolStripMenuItemEx.Text = "IdDeleteWO4";
            // 
            // deleteVO4eToolStripMenuItem
            // 
            this.deleteVO4eToolStripMenuItem.Command = null;
            this.deleteVO4eToolStripMenuItem.DropDownOpeningHandler = null;
            this.deleteVO4eToolStripMenuItem.Name = "deleteVO4eToolStripMenuItem";
            this.deleteVO4eToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
            this.deleteVO4eToolStripMenuItem.Text = "IdDeleteVO4e";
            // 
            // toolStripMenuItem15
            // 
            this.toolStripMenuItem15.Name = "toolStripMenuItem15";
            this.toolStripMenuItem15.Size = new System.Drawing.Size(162, 6);
            // 
            // mProjectDeleteVA2060ToolStripMenuItemEx
            // 
            this.mProjectDeleteVA2060ToolStripMenuItemEx.Command = null;
            this.mProjectDeleteVA2060ToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mProjectDeleteVA2060ToolStripMenuItemEx.Name = "mProjectDeleteVA2060ToolStripMenuItemEx";
            this.mProjectDeleteVA2060ToolStripMenuItemEx.Size = new System.Drawing.Size(165, 22);
            this.mProjectDeleteVA2060ToolStripMenuItemEx.Text = "IdDeleteVA2060";
            // 
            // mProjectDeleteVA4030ToolStripMenuItemEx
            // 
            this.mProjectDeleteVA4030ToolStripMenuItemEx.Command = null;
            this.mProjectDeleteVA4030ToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mProjectDeleteVA4030ToolStripMenuItemEx.Name = "mProjectDeleteVA4030ToolStripMenuItemEx";
            this.mProjectDeleteVA4030ToolStripMenuItemEx.Size = new System.Drawing.Size(165, 22);
            this.mProjectDeleteVA4030ToolStripMenuItemEx.Text = "IdDeleteVA4030";
            // 
            // toolStripSeparator20
            // 
            this.toolStripSeparator20.Name = "toolStripSeparator20";
            this.toolStripSeparator20.Size = new System.Drawing.Size(162, 6);
            // 
            // mProjectDeleteVA8150CVToolStripMenuItemEx
            // 
            this.mProjectDeleteVA8150CVToolStripMenuItemEx.Command = null;
            this.mProjectDeleteVA8150CVToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mProjectDeleteVA8150CVToolStripMenuItemEx.Name = "mProjectDeleteVA8150CVToolStripMenuItemEx";
            this.mProjectDeleteVA8150CVToolStripMenuItemEx.Size = new System.Drawing.Size(165, 22);
            this.mProjectDeleteVA8150CVToolStripMenuItemEx.Text = "IdDeleteVA8150CV";
            // 
            // mProjectDeleteVA4300CVToolStripMenuItemEx
            // 
            this.mProjectDeleteVA4300CVToolStripMenuItemEx.Command = null;
            this.mProjectDeleteVA4300CVToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mProjectDeleteVA4300CVToolStripMenuItemEx.Name = "mProjectDeleteVA4300CVToolStripMenuItemEx";
            this.mProjectDeleteVA4300CVToolStripMenuItemEx.Size = new System.Drawing.Size(165, 22);
            this.mProjectDeleteVA4300CVToolStripMenuItemEx.Text = "IdDeleteVA4300CV";
            // 
            // mProjectDeleteControllersToolStripMenuItemEx
            // 
            this.mProjectDeleteControllersToolStripMenuItemEx.Command = null;
            this.mProjectDeleteControllersToolStripMenuItemEx.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mProjectDeleteANCMenuItemEx,
            this.mProjectDeleteGPIO1MenuItemEx,
            this.mProjectDeleteLSI16ToolStripMenuItemEx,
            this.mProjectDeleteWS1ToolStripMenuItemEx});
            this.mProjectDeleteControllersToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mProjectDeleteControllersToolStripMenuItemEx.Name = "mProjectDeleteControllersToolStripMenuItemEx";
            this.mProjectDeleteControllersToolStripMenuItemEx.Size = new System.Drawing.Size(187, 22);
            this.mProjectDeleteControllersToolStripMenuItemEx.Text = "IdDeleteControllers";
            // 
            // mProjectDeleteANCMenuItemEx
            // 
            this.mProjectDeleteANCMenuItemEx.Command = null;
            this.mProjectDeleteANCMenuItemEx.DropDownOpeningHandler = null;
            this.mProjectDeleteANCMenuItemEx.Name = "mProjectDeleteANCMenuItemEx";
            this.mProjectDeleteANCMenuItemEx.Size = new System.Drawing.Size(152, 22);
            this.mProjectDeleteANCMenuItemEx.Text = "IdDeleteANC";
            // 
            // mProjectDeleteGPIO1MenuItemEx
            // 
            this.mProjectDeleteGPIO1MenuItemEx.Command = null;
            this.mProjectDeleteGPIO1MenuItemEx.DropDownOpeningHandler = null;
            this.mProjectDeleteGPIO1MenuItemEx.Name = "mProjectDeleteGPIO1MenuItemEx";
            this.mProjectDeleteGPIO1MenuItemEx.Size = new System.Drawing.Size(152, 22);
            this.mProjectDeleteGPIO1MenuItemEx.Text = "IdDeleteGPIO1";
            // 
            // mProjectDeleteLSI16ToolStripMenuItemEx
            // 
            this.mProjectDeleteLSI16ToolStripMenuItemEx.Command = null;
            this.mProjectDeleteLSI16ToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mProjectDeleteLSI16ToolStripMenuItemEx.Name = "mProjectDeleteLSI16ToolStripMenuItemEx";
            this.mProjectDeleteLSI16ToolStripMenuItemEx.Size = new System.Drawing.Size(152, 22);
            this.mProjectDeleteLSI16ToolStripMenuItemEx.Text = "IdDeleteLSI16";
            // 
            // mProjectDeleteWS1ToolStripMenuItemEx
            // 
            this.mProjectDeleteWS1ToolStripMenuItemEx.Command = null;
            this.mProjectDeleteWS1ToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mProjectDeleteWS1ToolStripMenuItemEx.Name = "mProjectDeleteWS1ToolStripMenuItemEx";
            this.mProjectDeleteWS1ToolStripMenuItemEx.Size = new System.Drawing.Size(152, 22);
            this.mProjectDeleteWS1ToolStripMenuItemEx.Text = "IdDeleteWS1";
            // 
            // mDeleteProcessorsMenuItem
            // 
            this.mDeleteProcessorsMenuItem.Command = null;
            this.mDeleteProcessorsMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mDeleteMB1MenuItem,
            this.mDeleteTTS1MenuItem});
            this.mDeleteProcessorsMenuItem.DropDownOpeningHandler = null;
            this.mDeleteProcessorsMenuItem.Name = "mDeleteProcessorsMenuItem";
            this.mDeleteProcessorsMenuItem.Size = new System.Drawing.Size(187, 22);
            this.mDeleteProcessorsMenuItem.Text = "IdDeleteProcessors";
            // 
            // mDeleteMB1MenuItem
            // 
            this.mDeleteMB1MenuItem.Command = null;
            this.mDeleteMB1MenuItem.DropDownOpeningHandler = null;
            this.mDeleteMB1MenuItem.Name = "mDeleteMB1MenuItem";
            this.mDeleteMB1MenuItem.Size = new System.Drawing.Size(139, 22);
            this.mDeleteMB1MenuItem.Text = "IdDeleteMB1";
            // 
            // mDeleteTTS1MenuItem
            // 
            this.mDeleteTTS1MenuItem.Command = null;
            this.mDeleteTTS1MenuItem.DropDownOpeningHandler = null;
            this.mDeleteTTS1MenuItem.Name = "mDeleteTTS1MenuItem";
            this.mDeleteTTS1MenuItem.Size = new System.Drawing.Size(139, 22);
            this.mDeleteTTS1MenuItem.Text = "IdDeleteTTS1";
            // 
            // mViewToolStripMenuItem
            // 
            this.mViewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mViewWorldToolStripMenuItemEx,
            this.mViewZoneToolStripMenuItemEx,
            this.mViewPageCodeToolStripMenuItemEx,
            this.toolStripMenuItem6,
            this.mViewLargeIconsToolStripMenuItemEx,
            this.mViewDetailsToolStripMenuItemEx,
            this.toolStripMenuItem7,
            this.mViewNotificationsToolStripMenuItemEx});
            this.mViewToolStripMenuItem.Name = "mViewToolStripMenuItem";
            this.mViewToolStripMenuItem.Size = new System.Drawing.Size(51, 20);
            this.mViewToolStripMenuItem.Text = "IdView";
            this.mViewToolStripMenuItem.Visible = false;
            // 
            // mViewWorldToolStripMenuItemEx
            // 
            this.mViewWorldToolStripMenuItemEx.Command = null;
            this.mViewWorldToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mViewWorldToolStripMenuItemEx.Name = "mViewWorldToolStripMenuItemEx";
            this.mViewWorldToolStripMenuItemEx.Size = new System.Drawing.Size(169, 22);
            this.mViewWorldToolStripMenuItemEx.Text = "IdWorldView";
            // 
            // mViewZoneToolStripMenuItemEx
            // 
            this.mViewZoneToolStripMenuItemEx.Command = null;
            this.mViewZoneToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mViewZoneToolStripMenuItemEx.Name = "mViewZoneToolStripMenuItemEx";
            this.mViewZoneToolStripMenuItemEx.Size = new System.Drawing.Size(169, 22);
            this.mViewZoneToolStripMenuItemEx.Text = "IdZoneView";
            // 
            // mViewPageCodeToolStripMenuItemEx
            // 
            this.mViewPageCodeToolStripMenuItemEx.Command = null;
            this.mViewPageCodeToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mViewPageCodeToolStripMenuItemEx.Name = "mViewPageCodeToolStripMenuItemEx";
            this.mViewPageCodeToolStripMenuItemEx.Size = new System.Drawing.Size(169, 22);
            this.mViewPageCodeToolStripMenuItemEx.Text = "IdPageCodeView";
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(166, 6);
            // 
            // mViewLargeIconsToolStripMenuItemEx
            // 
            this.mViewLargeIconsToolStripMenuItemEx.Command = null;
            this.mViewLargeIconsToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mViewLargeIconsToolStripMenuItemEx.Name = "mViewLargeIconsToolStripMenuItemEx";
            this.mViewLargeIconsToolStripMenuItemEx.Size = new System.Drawing.Size(169, 22);
            this.mViewLargeIconsToolStripMenuItemEx.Text = "IdLargeIcons";
            // 
            // mViewDetailsToolStripMenuItemEx
            // 
            this.mViewDetailsToolStripMenuItemEx.Command = null;
            this.mViewDetailsToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mViewDetailsToolStripMenuItemEx.Name = "mViewDetailsToolStripMenuItemEx";
            this.mViewDetailsToolStripMenuItemEx.Size = new System.Drawing.Size(169, 22);
            this.mViewDetailsToolStripMenuItemEx.Text = "IdDetails";
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size(166, 6);
            // 
            // mViewNotificationsToolStripMenuItemEx
            // 
            this.mViewNotificationsToolStripMenuItemEx.Command = null;
            this.mViewNotificationsToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mViewNotificationsToolStripMenuItemEx.Name = "mViewNotificationsToolStripMenuItemEx";
            this.mViewNotificationsToolStripMenuItemEx.Size = new System.Drawing.Size(169, 22);
            this.mViewNotificationsToolStripMenuItemEx.Text = "IdShowNotifications";
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mNetworkOnlineToolStripMenuItemEx,
            this.mNetworkOfflineToolStripMenuItemEx,
            this.toolStripSeparator18,
            this.mNetworkRediscoverDevicesToolstripMenuItemEx,
            this.toolStripSeparator16,
            this.mNetworkConfigAquireToolStripMenuItemEx,
            this.mNetworkConfigUpgradeToolStripMenuItemEx,
            this.toolStripSeparator17,
            this.mNetworkLogViewerToolStripMenuItemEx,
            this.mNetworkAcknowledgeAlarmsToolStripMenuItemEx,
            this.toolStripSeparator19,
            this.mNetworkShowDiscoveredDevicesWindowToolStripMenuItemEx,
            this.mNetworkShowDuplicateDevicesWindowToolStripMenuItemEx});
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Size = new System.Drawing.Size(69, 20);
            this.toolStripMenuItem8.Text = "IdNetwork";
            // 
            // mNetworkOnlineToolStripMenuItemEx
            // 
            this.mNetworkOnlineToolStripMenuItemEx.Command = null;
            this.mNetworkOnlineToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mNetworkOnlineToolStripMenuItemEx.Name = "mNetworkOnlineToolStripMenuItemEx";
            this.mNetworkOnlineToolStripMenuItemEx.Size = new System.Drawing.Size(238, 22);
            this.mNetworkOnlineToolStripMenuItemEx.Text = "IdOnline";
            // 
            // mNetworkOfflineToolStripMenuItemEx
            // 
            this.mNetworkOfflineToolStripMenuItemEx.Command = null;
            this.mNetworkOfflineToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mNetworkOfflineToolStripMenuItemEx.Name = "mNetworkOfflineToolStripMenuItemEx";
            this.mNetworkOfflineToolStripMenuItemEx.Size = new System.Drawing.Size(238, 22);
            this.mNetworkOfflineToolStripMenuItemEx.Text = "IdOffline";
            // 
            // toolStripSeparator18
            // 
            this.toolStripSeparator18.Name = "toolStripSeparator18";
            this.toolStripSeparator18.Size = new System.Drawing.Size(235, 6);
            // 
            // mNetworkRediscoverDevicesToolstripMenuItemEx
            // 
            this.mNetworkRediscoverDevicesToolstripMenuItemEx.Command = null;
            this.mNetworkRediscoverDevicesToolstripMenuItemEx.DropDownOpeningHandler = null;
            this.mNetworkRediscoverDevicesToolstripMenuItemEx.Name = "mNetworkRediscoverDevicesToolstripMenuItemEx";
            this.mNetworkRediscoverDevicesToolstripMenuItemEx.Size = new System.Drawing.Size(238, 22);
            this.mNetworkRediscoverDevicesToolstripMenuItemEx.Text = "IdRediscoverDevices";
            // 
            // toolStripSeparator16
            // 
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            this.toolStripSeparator16.Size = new System.Drawing.Size(235, 6);
            // 
            // mNetworkConfigAquireToolStripMenuItemEx
            // 
            this.mNetworkConfigAquireToolStripMenuItemEx.Command = null;
            this.mNetworkConfigAquireToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mNetworkConfigAquireToolStripMenuItemEx.Name = "mNetworkConfigAquireToolStripMenuItemEx";
            this.mNetworkConfigAquireToolStripMenuItemEx.Size = new System.Drawing.Size(238, 22);
            this.mNetworkConfigAquireToolStripMenuItemEx.Text = "IdExtractConfigFromSystem";
            // 
            // mNetworkConfigUpgradeToolStripMenuItemEx
            // 
            this.mNetworkConfigUpgradeToolStripMenuItemEx.Command = null;
            this.mNetworkConfigUpgradeToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mNetworkConfigUpgradeToolStripMenuItemEx.Name = "mNetworkConfigUpgradeToolStripMenuItemEx";
            this.mNetworkConfigUpgradeToolStripMenuItemEx.Size = new System.Drawing.Size(238, 22);
            this.mNetworkConfigUpgradeToolStripMenuItemEx.Text = "IdSendConfigToSystem";
            // 
            // toolStripSeparator17
            // 
            this.toolStripSeparator17.Name = "toolStripSeparator17";
            this.toolStripSeparator17.Size = new System.Drawing.Size(235, 6);
            // 
            // mNetworkLogViewerToolStripMenuItemEx
            // 
            this.mNetworkLogViewerToolStripMenuItemEx.Command = null;
            this.mNetworkLogViewerToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mNetworkLogViewerToolStripMenuItemEx.Name = "mNetworkLogViewerToolStripMenuItemEx";
            this.mNetworkLogViewerToolStripMenuItemEx.Size = new System.Drawing.Size(238, 22);
            this.mNetworkLogViewerToolStripMenuItemEx.Text = "IdLogViewer";
            // 
            // mNetworkAcknowledgeAlarmsToolStripMenuItemEx
            // 
            this.mNetworkAcknowledgeAlarmsToolStripMenuItemEx.Command = null;
            this.mNetworkAcknowledgeAlarmsToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mNetworkAcknowledgeAlarmsToolStripMenuItemEx.Name = "mNetworkAcknowledgeAlarmsToolStripMenuItemEx";
            this.mNetworkAcknowledgeAlarmsToolStripMenuItemEx.Size = new System.Drawing.Size(238, 22);
            this.mNetworkAcknowledgeAlarmsToolStripMenuItemEx.Text = "IdAcknowledgeAlarms";
            // 
            // toolStripSeparator19
            // 
            this.toolStripSeparator19.Name = "toolStripSeparator19";
            this.toolStripSeparator19.Size = new System.Drawing.Size(235, 6);
            // 
            // mNetworkShowDiscoveredDevicesWindowToolStripMenuItemEx
            // 
            this.mNetworkShowDiscoveredDevicesWindowToolStripMenuItemEx.Command = null;
            this.mNetworkShowDiscoveredDevicesWindowToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mNetworkShowDiscoveredDevicesWindowToolStripMenuItemEx.Name = "mNetworkShowDiscoveredDevicesWindowToolStripMenuItemEx";
            this.mNetworkShowDiscoveredDevicesWindowToolStripMenuItemEx.Size = new System.Drawing.Size(238, 22);
            this.mNetworkShowDiscoveredDevicesWindowToolStripMenuItemEx.Text = "IdShowDiscoveredDevicesWindow";
            // 
            // mNetworkShowDuplicateDevicesWindowToolStripMenuItemEx
            // 
            this.mNetworkShowDuplicateDevicesWindowToolStripMenuItemEx.Command = null;
            this.mNetworkShowDuplicateDevicesWindowToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mNetworkShowDuplicateDevicesWindowToolStripMenuItemEx.Name = "mNetworkShowDuplicateDevicesWindowToolStripMenuItemEx";
            this.mNetworkShowDuplicateDevicesWindowToolStripMenuItemEx.Size = new System.Drawing.Size(238, 22);
            this.mNetworkShowDuplicateDevicesWindowToolStripMenuItemEx.Text = "IdShowDuplicateDevicesWindow";
            // 
            // mDeveloperToolStripMenuItem
            // 
            this.mDeveloperToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pagingActivityToolStripMenuItemEx,
            this.toolStripSeparator14,
            this.mDeveloperNetworkLoggerToolStripMenuItemEx,
            this.mDeveloperCompilerLoggerToolStripMenuItemEx,
            this.mDeveloperEraseMS1ConfigToolStripItemEx,
            this.mDeveloperInterWorldDisplayStateToolStripMenuItemEx,
            this.mDeveloperLargeSystemConfig,
            this.toolStripMenuItem11,
            this.mSmokeTest1ToolStripMenuItemEx,
            this.mSmokeTest2ToolStripMenuItemEx,
            this.mSmokeTest3ToolStripMenuItemEx,
            this.mSmokeTest4ToolStripMenuItemEx,
            this.toolStripMenuItem12,
            this.mDeveloperExtractScheduleXMLFilesToDiskToolStripMenuItemEx,
            this.mDeveloperGenerateTtsSequenceToXml,
            this.mDeveloperGenerateETAPUSerListToXmlToolStripMenuItemEx,
            this.mDeveloperDisplayConfigBlockToolStripMenuItemEx,
            this.mDeveloperClearGUIConfigCacheToolStripMenuItemEx,
            this.mDeveloperTestMB1LogParsingToolStripMenuItemEx,
            this.toolStripMenuItem13,
            this.mDeveloperEraseLocalWorldConfigToolStripMenuItemEx,
            this.mDeveloperGarbageCollectionToolStripMenuItemEx,
            this.mDeveloperShowADialogToolStripMenuItemEx,
            this.mDeveloperPageCodeViewerMenuItemEx,
            this.mDeviceViewerToolStripMenuItemEx,
            this.showTeltetiaProjectWizardToolStripMenuItem,
            this.mTestCompileSendRepeatedlyToolStripMenuItem,
            this.screenShotsToolStripMenuItem});
            this.mDeveloperToolStripMenuItem.Name = "mDeveloperToolStripMenuItem";
            this.mDeveloperToolStripMenuItem.Size = new System.Drawing.Size(78, 20);
            this.mDeveloperToolStripMenuItem.Text = "IdDeveloper";
            // 
            // pagingActivityToolStripMenuItemEx
            // 
            this.pagingActivityToolStripMenuItemEx.Command = null;
            this.pagingActivityToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.pagingActivityToolStripMenuItemEx.Name = "pagingActivityToolStripMenuItemEx";
            this.pagingActivityToolStripMenuItemEx.Size = new System.Drawing.Size(282, 22);
            this.pagingActivityToolStripMenuItemEx.Text = "Paging Activity";
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            this.toolStripSeparator14.Size = new System.Drawing.Size(279, 6);
            // 
            // mDeveloperNetworkLoggerToolStripMenuItemEx
            // 
            this.mDeveloperNetworkLoggerToolStripMenuItemEx.Command = null;
            this.mDeveloperNetworkLoggerToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mDeveloperNetworkLoggerToolStripMenuItemEx.Name = "mDeveloperNetworkLoggerToolStripMenuItemEx";
            this.mDeveloperNetworkLoggerToolStripMenuItemEx.Size = new System.Drawing.Size(282, 22);
            this.mDeveloperNetworkLoggerToolStripMenuItemEx.Text = "IdDeveloperNetworkLogger";
            // 
            // mDeveloperCompilerLoggerToolStripMenuItemEx
            // 
            this.mDeveloperCompilerLoggerToolStripMenuItemEx.Command = null;
            this.mDeveloperCompilerLoggerToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mDeveloperCompilerLoggerToolStripMenuItemEx.Name = "mDeveloperCompilerLoggerToolStripMenuItemEx";
            this.mDeveloperCompilerLoggerToolStripMenuItemEx.Size = new System.Drawing.Size(282, 22);
            this.mDeveloperCompilerLoggerToolStripMenuItemEx.Text = "IdDeveloperCompilationLogger";
            // 
            // mDeveloperEraseMS1ConfigToolStripItemEx
            // 
            this.mDeveloperEraseMS1ConfigToolStripItemEx.Command = null;
            this.mDeveloperEraseMS1ConfigToolStripItemEx.DropDownOpeningHandler = null;
            this.mDeveloperEraseMS1ConfigToolStripItemEx.Name = "mDeveloperEraseMS1ConfigToolStripItemEx";
            this.mDeveloperEraseMS1ConfigToolStripItemEx.Size = new System.Drawing.Size(282, 22);
            this.mDeveloperEraseMS1ConfigToolStripItemEx.Text = "IdDeveloperEraseMS1Configuration";
            // 
            // mDeveloperInterWorldDisplayStateToolStripMenuItemEx
            // 
            this.mDeveloperInterWorldDisplayStateToolStripMenuItemEx.Command = null;
            this.mDeveloperInterWorldDisplayStateToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mDeveloperInterWorldDisplayStateToolStripMenuItemEx.Name = "mDeveloperInterWorldDisplayStateToolStripMenuItemEx";
            this.mDeveloperInterWorldDisplayStateToolStripMenuItemEx.Size = new System.Drawing.Size(282, 22);
            this.mDeveloperInterWorldDisplayStateToolStripMenuItemEx.Text = "IdDeveloperInterWorldDisplayState";
            // 
            // mDeveloperLargeSystemConfig
            // 
            this.mDeveloperLargeSystemConfig.Command = null;
            this.mDeveloperLargeSystemConfig.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mDeveloperSetWorldTime,
            this.mDeveloperAssignZonesToPageCode,
            this.mDeveloperCreateWorld});
            this.mDeveloperLargeSystemConfig.DropDownOpeningHandler = null;
            this.mDeveloperLargeSystemConfig.Name = "mDeveloperLargeSystemConfig";
            this.mDeveloperLargeSystemConfig.Size = new System.Drawing.Size(282, 22);
            this.mDeveloperLargeSystemConfig.Text = "Large System Config";
            // 
            // mDeveloperSetWorldTime
            // 
            this.mDeveloperSetWorldTime.Command = null;
            this.mDeveloperSetWorldTime.DropDownOpeningHandler = null;
            this.mDeveloperSetWorldTime.Name = "mDeveloperSetWorldTime";
            this.mDeveloperSetWorldTime.Size = new System.Drawing.Size(267, 22);
            this.mDeveloperSetWorldTime.Text = "Set World Time";
            // 
            // mDeveloperAssignZonesToPageCode
            // 
            this.mDeveloperAssignZonesToPageCode.Command = null;
            this.mDeveloperAssignZonesToPageCode.DropDownOpeningHandler = null;
            this.mDeveloperAssignZonesToPageCode.Name = "mDeveloperAssignZonesToPageCode";
            this.mDeveloperAssignZonesToPageCode.Size = new System.Drawing.Size(267, 22);
            this.mDeveloperAssignZonesToPageCode.Text = "Assign New World Zones To Page Codes";
            // 
            // mDeveloperCreateWorld
            // 
            this.mDeveloperCreateWorld.Command = null;
            this.mDeveloperCreateWorld.DropDownOpeningHandler = null;
            this.mDeveloperCreateWorld.Name = "mDeveloperCreateWorld";
            this.mDeveloperCreateWorld.Size = new System.Drawing.Size(267, 22);
            this.mDeveloperCreateWorld.Text = "Create World(s) From Template";
            // 
            // toolStripMenuItem11
            // 
            this.toolStripMenuItem11.Name = "toolStripMenuItem11";
            this.toolStripMenuItem11.Size = new System.Drawing.Size(279, 6);
            // 
            // mSmokeTest1ToolStripMenuItemEx
            // 
            this.mSmokeTest1ToolStripMenuItemEx.Command = null;
            this.mSmokeTest1ToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mSmokeTest1ToolStripMenuItemEx.Name = "mSmokeTest1ToolStripMenuItemEx";
            this.mSmokeTest1ToolStripMenuItemEx.Size = new System.Drawing.Size(282, 22);
            this.mSmokeTest1ToolStripMenuItemEx.Text = "Smoke Test 1";
            // 
            // mSmokeTest2ToolStripMenuItemEx
            // 
            this.mSmokeTest2ToolStripMenuItemEx.Command = null;
            this.mSmokeTest2ToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mSmokeTest2ToolStripMenuItemEx.Name = "mSmokeTest2ToolStripMenuItemEx";
            this.mSmokeTest2ToolStripMenuItemEx.Size = new System.Drawing.Size(282, 22);
            this.mSmokeTest2ToolStripMenuItemEx.Text = "Smoke Test 2";
            // 
            // mSmokeTest3ToolStripMenuItemEx
            // 
            this.mSmokeTest3ToolStripMenuItemEx.Command = null;
            this.mSmokeTest3ToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mSmokeTest3ToolStripMenuItemEx.Name = "mSmokeTest3ToolStripMenuItemEx";
            this.mSmokeTest3ToolStripMenuItemEx.Size = new System.Drawing.Size(282, 22);
            this.mSmokeTest3ToolStripMenuItemEx.Text = "Smoke Test 3";
            // 
            // mSmokeTest4ToolStripMenuItemEx
            // 
            this.mSmokeTest4ToolStripMenuItemEx.Command = null;
            this.mSmokeTest4ToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mSmokeTest4ToolStripMenuItemEx.Name = "mSmokeTest4ToolStripMenuItemEx";
            this.mSmokeTest4ToolStripMenuItemEx.Size = new System.Drawing.Size(282, 22);
            this.mSmokeTest4ToolStripMenuItemEx.Text = "Smoke Test 4";
            // 
            // toolStripMenuItem12
            // 
            this.toolStripMenuItem12.Name = "toolStripMenuItem12";
            this.toolStripMenuItem12.Size = new System.Drawing.Size(279, 6);
            // 
            // mDeveloperExtractScheduleXMLFilesToDiskToolStripMenuItemEx
            // 
            this.mDeveloperExtractScheduleXMLFilesToDiskToolStripMenuItemEx.Command = null;
            this.mDeveloperExtractScheduleXMLFilesToDiskToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mDeveloperExtractScheduleXMLFilesToDiskToolStripMenuItemEx.Name = "mDeveloperExtractScheduleXMLFilesToDiskToolStripMenuItemEx";
            this.mDeveloperExtractScheduleXMLFilesToDiskToolStripMenuItemEx.Size = new System.Drawing.Size(282, 22);
            this.mDeveloperExtractScheduleXMLFilesToDiskToolStripMenuItemEx.Text = "IdDeveloperExtractScheduleXMLFilesToDisk";
            // 
            // mDeveloperGenerateTtsSequenceToXml
            // 
            this.mDeveloperGenerateTtsSequenceToXml.Command = null;
            this.mDeveloperGenerateTtsSequenceToXml.DropDownOpeningHandler = null;
            this.mDeveloperGenerateTtsSequenceToXml.Name = "mDeveloperGenerateTtsSequenceToXml";
            this.mDeveloperGenerateTtsSequenceToXml.Size = new System.Drawing.Size(282, 22);
            this.mDeveloperGenerateTtsSequenceToXml.Text = "IdDeveloperGenerateTtsSequenceToXml";
            // 
            // mDeveloperGenerateETAPUSerListToXmlToolStripMenuItemEx
            // 
            this.mDeveloperGenerateETAPUSerListToXmlToolStripMenuItemEx.Command = null;
            this.mDeveloperGenerateETAPUSerListToXmlToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mDeveloperGenerateETAPUSerListToXmlToolStripMenuItemEx.Name = "mDeveloperGenerateETAPUSerListToXmlToolStripMenuItemEx";
            this.mDeveloperGenerateETAPUSerListToXmlToolStripMenuItemEx.Size = new System.Drawing.Size(282, 22);
            this.mDeveloperGenerateETAPUSerListToXmlToolStripMenuItemEx.Text = "IdDeveloperGenerateETAPUSerListToXml";
            // 
            // mDeveloperDisplayConfigBlockToolStripMenuItemEx
            // 
            this.mDeveloperDisplayConfigBlockToolStripMenuItemEx.Command = null;
            this.mDeveloperDisplayConfigBlockToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mDeveloperDisplayConfigBlockToolStripMenuItemEx.Name = "mDeveloperDisplayConfigBlockToolStripMenuItemEx";
            this.mDeveloperDisplayConfigBlockToolStripMenuItemEx.Size = new System.Drawing.Size(282, 22);
            this.mDeveloperDisplayConfigBlockToolStripMenuItemEx.Text = "IdDeveloperDisplayConfigBlock";
            // 
            // mDeveloperClearGUIConfigCacheToolStripMenuItemEx
            // 
            this.mDeveloperClearGUIConfigCacheToolStripMenuItemEx.Command = null;
            this.mDeveloperClearGUIConfigCacheToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mDeveloperClearGUIConfigCacheToolStripMenuItemEx.Name = "mDeveloperClearGUIConfigCacheToolStripMenuItemEx";
            this.mDeveloperClearGUIConfigCacheToolStripMenuItemEx.Size = new System.Drawing.Size(282, 22);
            this.mDeveloperClearGUIConfigCacheToolStripMenuItemEx.Text = "IdDeveloperClearGUIConfigCache";
            // 
            // mDeveloperTestMB1LogParsingToolStripMenuItemEx
            // 
            this.mDeveloperTestMB1LogParsingToolStripMenuItemEx.Command = null;
            this.mDeveloperTestMB1LogParsingToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mDeveloperTestMB1LogParsingToolStripMenuItemEx.Name = "mDeveloperTestMB1LogParsingToolStripMenuItemEx";
            this.mDeveloperTestMB1LogParsingToolStripMenuItemEx.Size = new System.Drawing.Size(282, 22);
            this.mDeveloperTestMB1LogParsingToolStripMenuItemEx.Text = "IdDeveloperTestMB1LogParsing";
            // 
            // toolStripMenuItem13
            // 
            this.toolStripMenuItem13.Name = "toolStripMenuItem13";
            this.toolStripMenuItem13.Size = new System.Drawing.Size(279, 6);
            // 
            // mDeveloperEraseLocalWorldConfigToolStripMenuItemEx
            // 
            this.mDeveloperEraseLocalWorldConfigToolStripMenuItemEx.Command = null;
            this.mDeveloperEraseLocalWorldConfigToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mDeveloperEraseLocalWorldConfigToolStripMenuItemEx.Name = "mDeveloperEraseLocalWorldConfigToolStripMenuItemEx";
            this.mDeveloperEraseLocalWorldConfigToolStripMenuItemEx.Size = new System.Drawing.Size(282, 22);
            this.mDeveloperEraseLocalWorldConfigToolStripMenuItemEx.Text = "IdDeveloperEraseLocalWorldConfig";
            // 
            // mDeveloperGarbageCollectionToolStripMenuItemEx
            // 
            this.mDeveloperGarbageCollectionToolStripMenuItemEx.Command = null;
            this.mDeveloperGarbageCollectionToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mDeveloperGarbageCollectionToolStripMenuItemEx.Name = "mDeveloperGarbageCollectionToolStripMenuItemEx";
            this.mDeveloperGarbageCollectionToolStripMenuItemEx.Size = new System.Drawing.Size(282, 22);
            this.mDeveloperGarbageCollectionToolStripMenuItemEx.Text = "IdGarbageCollection";
            // 
            // mDeveloperShowADialogToolStripMenuItemEx
            // 
            this.mDeveloperShowADialogToolStripMenuItemEx.Command = null;
            this.mDeveloperShowADialogToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mDeveloperShowADialogToolStripMenuItemEx.Name = "mDeveloperShowADialogToolStripMenuItemEx";
            this.mDeveloperShowADialogToolStripMenuItemEx.Size = new System.Drawing.Size(282, 22);
            this.mDeveloperShowADialogToolStripMenuItemEx.Text = "IdShowADialog";
            // 
            // mDeveloperPageCodeViewerMenuItemEx
            // 
            this.mDeveloperPageCodeViewerMenuItemEx.Command = null;
            this.mDeveloperPageCodeViewerMenuItemEx.DropDownOpeningHandler = null;
            this.mDeveloperPageCodeViewerMenuItemEx.Name = "mDeveloperPageCodeViewerMenuItemEx";
            this.mDeveloperPageCodeViewerMenuItemEx.Size = new System.Drawing.Size(282, 22);
            // 
            // mDeviceViewerToolStripMenuItemEx
            // 
            this.mDeviceViewerToolStripMenuItemEx.Command = null;
            this.mDeviceViewerToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mDeviceViewerToolStripMenuItemEx.Name = "mDeviceViewerToolStripMenuItemEx";
            this.mDeviceViewerToolStripMenuItemEx.Size = new System.Drawing.Size(282, 22);
            // 
            // showTeltetiaProjectWizardToolStripMenuItem
            // 
            this.showTeltetiaProjectWizardToolStripMenuItem.Command = null;
            this.showTeltetiaProjectWizardToolStripMenuItem.DropDownOpeningHandler = null;
            this.showTeltetiaProjectWizardToolStripMenuItem.Name = "showTeltetiaProjectWizardToolStripMenuItem";
            this.showTeltetiaProjectWizardToolStripMenuItem.Size = new System.Drawing.Size(282, 22);
            this.showTeltetiaProjectWizardToolStripMenuItem.Text = "Show Teltetia Project Wizard";
            // 
            // mTestCompileSendRepeatedlyToolStripMenuItem
            // 
            this.mTestCompileSendRepeatedlyToolStripMenuItem.Command = null;
            this.mTestCompileSendRepeatedlyToolStripMenuItem.DropDownOpeningHandler = null;
            this.mTestCompileSendRepeatedlyToolStripMenuItem.Name = "mTestCompileSendRepeatedlyToolStripMenuItem";
            this.mTestCompileSendRepeatedlyToolStripMenuItem.Size = new System.Drawing.Size(282, 22);
            this.mTestCompileSendRepeatedlyToolStripMenuItem.Text = "TestCompileSendRepeatedly";
            // 
            // screenShotsToolStripMenuItem
            // 
            this.screenShotsToolStripMenuItem.Command = null;
            this.screenShotsToolStripMenuItem.DropDownOpeningHandler = null;
            this.screenShotsToolStripMenuItem.Name = "screenShotsToolStripMenuItem";
            this.screenShotsToolStripMenuItem.Size = new System.Drawing.Size(282, 22);
            this.screenShotsToolStripMenuItem.Text = "Screen Shots";
            // 
            // idToolsToolStripMenuItem
            // 
            this.idToolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mToolsOptionsToolStripMenuItemEx,
            this.toolStripSeparator3,
            this.mToolsUpgradeFirmwareToolStripMenuItemEx,
            this.toolStripSeparator4,
            this.mToolsSetWorldTimeToolStripMenuItemEx,
            this.mProjectAudioFileManagerToolStripMenuItemEx,
            this.mProjectShowControlHandlesToolStripMenuItemEx,
            this.ttsVoiceManagerToolStripMenuItemEx,
            this.autoRepeatMessagesToolStripMenuItemEx,
            this.mProjectShowNonTeltetiaDevicesToolStripMenuItemEx,
            this.toolStripSeparator2,
            this.ms1DeviceMaintenanceToolStripMenuItemEx});
            this.idToolsToolStripMenuItem.Name = "idToolsToolStripMenuItem";
            this.idToolsToolStripMenuItem.Size = new System.Drawing.Size(54, 20);
            this.idToolsToolStripMenuItem.Text = "IdTools";
            // 
            // mToolsOptionsToolStripMenuItemEx
            // 
            this.mToolsOptionsToolStripMenuItemEx.Command = null;
            this.mToolsOptionsToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mToolsOptionsToolStripMenuItemEx.Name = "mToolsOptionsToolStripMenuItemEx";
            this.mToolsOptionsToolStripMenuItemEx.Size = new System.Drawing.Size(211, 22);
            this.mToolsOptionsToolStripMenuItemEx.Text = "IdOptions";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(208, 6);
            // 
            // mToolsUpgradeFirmwareToolStripMenuItemEx
            // 
            this.mToolsUpgradeFirmwareToolStripMenuItemEx.Command = null;
            this.mToolsUpgradeFirmwareToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mToolsUpgradeFirmwareToolStripMenuItemEx.Name = "mToolsUpgradeFirmwareToolStripMenuItemEx";
            this.mToolsUpgradeFirmwareToolStripMenuItemEx.Size = new System.Drawing.Size(211, 22);
            this.mToolsUpgradeFirmwareToolStripMenuItemEx.Text = "IdUpdateFirmware";
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(208, 6);
            // 
            // mToolsSetWorldTimeToolStripMenuItemEx
            // 
            this.mToolsSetWorldTimeToolStripMenuItemEx.Command = null;
            this.mToolsSetWorldTimeToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mToolsSetWorldTimeToolStripMenuItemEx.Name = "mToolsSetWorldTimeToolStripMenuItemEx";
            this.mToolsSetWorldTimeToolStripMenuItemEx.Size = new System.Drawing.Size(211, 22);
            this.mToolsSetWorldTimeToolStripMenuItemEx.Text = "IdSetWorldTime";
            // 
            // mProjectAudioFileManagerToolStripMenuItemEx
            // 
            this.mProjectAudioFileManagerToolStripMenuItemEx.Command = null;
            this.mProjectAudioFileManagerToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mProjectAudioFileManagerToolStripMenuItemEx.Name = "mProjectAudioFileManagerToolStripMenuItemEx";
            this.mProjectAudioFileManagerToolStripMenuItemEx.Size = new System.Drawing.Size(211, 22);
            this.mProjectAudioFileManagerToolStripMenuItemEx.Text = "IdAudioFileManager";
            // 
            // mProjectShowControlHandlesToolStripMenuItemEx
            // 
            this.mProjectShowControlHandlesToolStripMenuItemEx.Command = null;
            this.mProjectShowControlHandlesToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mProjectShowControlHandlesToolStripMenuItemEx.Name = "mProjectShowControlHandlesToolStripMenuItemEx";
            this.mProjectShowControlHandlesToolStripMenuItemEx.Size = new System.Drawing.Size(211, 22);
            this.mProjectShowControlHandlesToolStripMenuItemEx.Text = "IdShowControlHandles";
            // 
            // ttsVoiceManagerToolStripMenuItemEx
            // 
            this.ttsVoiceManagerToolStripMenuItemEx.Command = null;
            this.ttsVoiceManagerToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.ttsVoiceManagerToolStripMenuItemEx.Name = "ttsVoiceManagerToolStripMenuItemEx";
            this.ttsVoiceManagerToolStripMenuItemEx.Size = new System.Drawing.Size(211, 22);
            this.ttsVoiceManagerToolStripMenuItemEx.Text = "IdTTSVoiceManager";
            // 
            // autoRepeatMessagesToolStripMenuItemEx
            // 
            this.autoRepeatMessagesToolStripMenuItemEx.Command = null;
            this.autoRepeatMessagesToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.autoRepeatMessagesToolStripMenuItemEx.Name = "autoRepeatMessagesToolStripMenuItemEx";
            this.autoRepeatMessagesToolStripMenuItemEx.Size = new System.Drawing.Size(211, 22);
            this.autoRepeatMessagesToolStripMenuItemEx.Text = "IdAutoRepeatMessages";
            // 
            // mProjectShowNonTeltetiaDevicesToolStripMenuItemEx
            // 
            this.mProjectShowNonTeltetiaDevicesToolStripMenuItemEx.Command = null;
            this.mProjectShowNonTeltetiaDevicesToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mProjectShowNonTeltetiaDevicesToolStripMenuItemEx.Name = "mProjectShowNonTeltetiaDevicesToolStripMenuItemEx";
            this.mProjectShowNonTeltetiaDevicesToolStripMenuItemEx.Size = new System.Drawing.Size(211, 22);
            this.mProjectShowNonTeltetiaDevicesToolStripMenuItemEx.Text = "IdNonTeltetiaCobraNetDevices";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(208, 6);
            // 
            // ms1DeviceMaintenanceToolStripMenuItemEx
            // 
            this.ms1DeviceMaintenanceToolStripMenuItemEx.Command = null;
            this.ms1DeviceMaintenanceToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.ms1DeviceMaintenanceToolStripMenuItemEx.Name = "ms1DeviceMaintenanceToolStripMenuItemEx";
            this.ms1DeviceMaintenanceToolStripMenuItemEx.Size = new System.Drawing.Size(211, 22);
            this.ms1DeviceMaintenanceToolStripMenuItemEx.Text = "IdMS1DeviceMaintenance";
            // 
            // securityToolStripMenuItem
            // 
            this.securityToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mToolsManageUsersToolStripMenuItemEx,
            this.mToolsManageRolesToolStripMenuItemEx,
            this.toolStripSeparator13,
            this.mChangeSystemPasswordToolStripMenuItemEx,
            this.mForgottenSystemPasswordToolStripMenuItemEx});
            this.securityToolStripMenuItem.Name = "securityToolStripMenuItem";
            this.securityToolStripMenuItem.Size = new System.Drawing.Size(68, 20);
            this.securityToolStripMenuItem.Text = "IdSecurity";
            // 
            // mToolsManageUsersToolStripMenuItemEx
            // 
            this.mToolsManageUsersToolStripMenuItemEx.Command = null;
            this.mToolsManageUsersToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mToolsManageUsersToolStripMenuItemEx.Name = "mToolsManageUsersToolStripMenuItemEx";
            this.mToolsManageUsersToolStripMenuItemEx.Size = new System.Drawing.Size(213, 22);
            this.mToolsManageUsersToolStripMenuItemEx.Text = "IdManageUsers";
            // 
            // mToolsManageRolesToolStripMenuItemEx
            // 
            this.mToolsManageRolesToolStripMenuItemEx.Command = null;
            this.mToolsManageRolesToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mToolsManageRolesToolStripMenuItemEx.Name = "mToolsManageRolesToolStripMenuItemEx";
            this.mToolsManageRolesToolStripMenuItemEx.Size = new System.Drawing.Size(213, 22);
            this.mToolsManageRolesToolStripMenuItemEx.Text = "IdManageRoles";
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(210, 6);
            // 
            // mChangeSystemPasswordToolStripMenuItemEx
            // 
            this.mChangeSystemPasswordToolStripMenuItemEx.Command = null;
            this.mChangeSystemPasswordToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mChangeSystemPasswordToolStripMenuItemEx.Name = "mChangeSystemPasswordToolStripMenuItemEx";
            this.mChangeSystemPasswordToolStripMenuItemEx.Size = new System.Drawing.Size(213, 22);
            this.mChangeSystemPasswordToolStripMenuItemEx.Text = "IdChangeSystemPassword";
            // 
            // mForgottenSystemPasswordToolStripMenuItemEx
            // 
            this.mForgottenSystemPasswordToolStripMenuItemEx.Command = null;
            this.mForgottenSystemPasswordToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mForgottenSystemPasswordToolStripMenuItemEx.Name = "mForgottenSystemPasswordToolStripMenuItemEx";
            this.mForgottenSystemPasswordToolStripMenuItemEx.Size = new System.Drawing.Size(213, 22);
            this.mForgottenSystemPasswordToolStripMenuItemEx.Text = "IdForgottenSystemPassword";
            // 
            // idReportsToolStripMenuItem
            // 
            this.idReportsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mReportByDeviceIdToolStripMenuItemEx,
            this.mReportUniverseListingToolStripMenuItemEx,
            this.itmZoneByPageCode,
            this.emergencyPageCodeZonesMenuItem,
            this.worldPagingPriorityReportMenuItem,
            this.nonTeltetiaDevicesToolStripMenuItem,
            this.emergencySystemReportToolStripMenuItem,
            this.emergencyZoneReportToolStripMenuItem});
            this.idReportsToolStripMenuItem.Name = "idReportsToolStripMenuItem";
            this.idReportsToolStripMenuItem.Size = new System.Drawing.Size(67, 20);
            this.idReportsToolStripMenuItem.Text = "IdReports";
            // 
            // mReportByDeviceIdToolStripMenuItemEx
            // 
            this.mReportByDeviceIdToolStripMenuItemEx.Command = null;
            this.mReportByDeviceIdToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mReportByDeviceIdToolStripMenuItemEx.Name = "mReportByDeviceIdToolStripMenuItemEx";
            this.mReportByDeviceIdToolStripMenuItemEx.Size = new System.Drawing.Size(248, 22);
            this.mReportByDeviceIdToolStripMenuItemEx.Text = "IdWorldDevices";
            // 
            // mReportUniverseListingToolStripMenuItemEx
            // 
            this.mReportUniverseListingToolStripMenuItemEx.Command = null;
            this.mReportUniverseListingToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mReportUniverseListingToolStripMenuItemEx.Name = "mReportUniverseListingToolStripMenuItemEx";
            this.mReportUniverseListingToolStripMenuItemEx.Size = new System.Drawing.Size(248, 22);
            this.mReportUniverseListingToolStripMenuItemEx.Text = "IdZoneOutputChannels";
            // 
            // itmZoneByPageCode
            // 
            this.itmZoneByPageCode.Command = null;
            this.itmZoneByPageCode.DropDownOpeningHandler = null;
            this.itmZoneByPageCode.Name = "itmZoneByPageCode";
            this.itmZoneByPageCode.Size = new System.Drawing.Size(248, 22);
            this.itmZoneByPageCode.Text = "IdPageCodeZones";
            // 
            // emergencyPageCodeZonesMenuItem
            // 
            this.emergencyPageCodeZonesMenuItem.Command = null;
            this.emergencyPageCodeZonesMenuItem.DropDownOpeningHandler = null;
            this.emergencyPageCodeZonesMenuItem.Name = "emergencyPageCodeZonesMenuItem";
            this.emergencyPageCodeZonesMenuItem.Size = new System.Drawing.Size(248, 22);
            this.emergencyPageCodeZonesMenuItem.Text = "IdReportEmergencyPageCodeZones";
            // 
            // worldPagingPriorityReportMenuItem
            // 
            this.worldPagingPriorityReportMenuItem.Command = null;
            this.worldPagingPriorityReportMenuItem.DropDownOpeningHandler = null;
            this.worldPagingPriorityReportMenuItem.Name = "worldPagingPriorityReportMenuItem";
            this.worldPagingPriorityReportMenuItem.Size = new System.Drawing.Size(248, 22);
            this.worldPagingPriorityReportMenuItem.Text = "IdWorldPagingPriority";
            // 
            // nonTeltetiaDevicesToolStripMenuItem
            // 
            this.nonTeltetiaDevicesToolStripMenuItem.Command = null;
            this.nonTeltetiaDevicesToolStripMenuItem.DropDownOpeningHandler = null;
            this.nonTeltetiaDevicesToolStripMenuItem.Name = "nonTeltetiaDevicesToolStripMenuItem";
            this.nonTeltetiaDevicesToolStripMenuItem.Size = new System.Drawing.Size(248, 22);
            this.nonTeltetiaDevicesToolStripMenuItem.Text = "IdNonTeltetiaCobraNetDevices";
            // 
            // emergencySystemReportToolStripMenuItem
            // 
            this.emergencySystemReportToolStripMenuItem.Command = null;
            this.emergencySystemReportToolStripMenuItem.DropDownOpeningHandler = null;
            this.emergencySystemReportToolStripMenuItem.Name = "emergencySystemReportToolStripMenuItem";
            this.emergencySystemReportToolStripMenuItem.Size = new System.Drawing.Size(248, 22);
            this.emergencySystemReportToolStripMenuItem.Text = "IdEmergencySystemReport";
            // 
            // emergencyZoneReportToolStripMenuItem
            // 
            this.emergencyZoneReportToolStripMenuItem.Command = null;
            this.emergencyZoneReportToolStripMenuItem.DropDownOpeningHandler = null;
            this.emergencyZoneReportToolStripMenuItem.Name = "emergencyZoneReportToolStripMenuItem";
            this.emergencyZoneReportToolStripMenuItem.Size = new System.Drawing.Size(248, 22);
            this.emergencyZoneReportToolStripMenuItem.Text = "IdEmergencyZoneReport";
            // 
            // idWindowToolStripMenuItem
            // 
            this.idWindowToolStripMenuItem.Name = "idWindowToolStripMenuItem";
            this.idWindowToolStripMenuItem.Size = new System.Drawing.Size(67, 20);
            this.idWindowToolStripMenuItem.Text = "IdWindow";
            // 
            // idHelpToolStripMenuItem
            // 
            this.idHelpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mHelpContentsToolStripMenuItemEx,
            this.toolStripSeparator12,
            this.mHelpAboutToolStripMenuItemEx});
            this.idHelpToolStripMenuItem.Name = "idHelpToolStripMenuItem";
            this.idHelpToolStripMenuItem.Size = new System.Drawing.Size(50, 20);
            this.idHelpToolStripMenuItem.Text = "IdHelp";
            // 
            // mHelpContentsToolStripMenuItemEx
            // 
            this.mHelpContentsToolStripMenuItemEx.Command = null;
            this.mHelpContentsToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mHelpContentsToolStripMenuItemEx.Name = "mHelpContentsToolStripMenuItemEx";
            this.mHelpContentsToolStripMenuItemEx.Size = new System.Drawing.Size(149, 22);
            this.mHelpContentsToolStripMenuItemEx.Text = "IdHelpContents";
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(146, 6);
            // 
            // mHelpAboutToolStripMenuItemEx
            // 
            this.mHelpAboutToolStripMenuItemEx.Command = null;
            this.mHelpAboutToolStripMenuItemEx.DropDownOpeningHandler = null;
            this.mHelpAboutToolStripMenuItemEx.Name = "mHelpAboutToolStripMenuItemEx";
            this.mHelpAboutToolStripMenuItemEx.Size = new System.Drawing.Size(149, 22);
            this.mHelpAboutToolStripMenuItemEx.Text = "idHelpAbout";
            // 
            // mToolStrip
            // 
            this.mToolStrip.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.mToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mCreateProjectToolStripButtonEx,
            this.mOpenProjectToolStripButtonEx,
            this.mSaveProjectToolStripButtonEx,
            this.toolStripSeparator5,
            this.mUndoToolStripButtonEx,
            this.mRedoToolStripButtonEx,
            this.toolStripSeparator6,
            this.mCutToolStripButtonEx,
            this.mCopyToolStripButtonEx,
            this.mPasteToolStripButtonEx,
            this.toolStripSeparator1,
            this.mSearchToolStripButtonEx,
            this.toolStripSeparator7,
            this.mBackToolStripButtonEx,
            this.mForwardToolStripButtonEx,
            this.mUpOneLevelToolStripButtonEx,
            this.toolStripSeparator8,
            this.btnValidateProject,
            this.btnCompileConfig,
            this.toolStripSeparator9,
            this.mNetworkOnlineToolStripButtonEx,
            this.mNetworkOfflineToolStripButtonEx,
            this.mAcquireConfigurationToolStripButtonEx,
            this.mUpdateConfigurationToolStripButtonEx,
            this.mLogViewerToolStripButtonEx,
            this.toolStripSeparator11,
            this.mRediscoverDevicesToolstripButtonEx,
            this.mAcknowledgeAlarmsToolStripButtonEx});
            this.mToolStrip.Location = new System.Drawing.Point(0, 24);
            this.mToolStrip.Name = "mToolStrip";
            this.mToolStrip.Size = new System.Drawing.Size(918, 25);
            this.mToolStrip.TabIndex = 3;
            this.mToolStrip.TabStop = true;
            this.mToolStrip.Text = "toolStrip1";
            // 
            // mCreateProjectToolStripButtonEx
            // 
            this.mCreateProjectToolStripButtonEx.Command = null;
            this.mCreateProjectToolStripButtonEx.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mCreateProjectToolStripButtonEx.Image = ((System.Drawing.Image)(resources.GetObject("mCreateProjectToolStripButtonEx.Image")));
            this.mCreateProjectToolStripButtonEx.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mCreateProjectToolStripButtonEx.Name = "mCreateProjectToolStripButtonEx";
            this.mCreateProjectToolStripButtonEx.Size = new System.Drawing.Size(23, 22);
            this.mCreateProjectToolStripButtonEx.Text = "IdProjectNew";
            // 
            // mOpenProjectToolStripButtonEx
            // 
            this.mOpenProjectToolStripButtonEx.Command = null;
            this.mOpenProjectToolStripButtonEx.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mOpenProjectToolStripButtonEx.Image = ((System.Drawing.Image)(resources.GetObject("mOpenProjectToolStripButtonEx.Image")));
            this.mOpenProjectToolStripButtonEx.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mOpenProjectToolStripButtonEx.Name = "mOpenProjectToolStripButtonEx";
            this.mOpenProjectToolStripButtonEx.Size = new System.Drawing.Size(23, 22);
            this.mOpenProjectToolStripButtonEx.Text = "IdProjectNew";
            // 
            // mSaveProjectToolStripButtonEx
            // 
            this.mSaveProjectToolStripButtonEx.Command = null;
            this.mSaveProjectToolStripButtonEx.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mSaveProjectToolStripButtonEx.Image = ((System.Drawing.Image)(resources.GetObject("mSaveProjectToolStripButtonEx.Image")));
            this.mSaveProjectToolStripButtonEx.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mSaveProjectToolStripButtonEx.Name = "mSaveProjectToolStripButtonEx";
            this.mSaveProjectToolStripButtonEx.Size = new System.Drawing.Size(23, 22);
            this.mSaveProjectToolStripButtonEx.Text = "IdProjectNew";
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // mUndoToolStripButtonEx
            // 
            this.mUndoToolStripButtonEx.Command = null;
            this.mUndoToolStripButtonEx.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mUndoToolStripButtonEx.Enabled = false;
            this.mUndoToolStripButtonEx.Image = ((System.Drawing.Image)(resources.GetObject("mUndoToolStripButtonEx.Image")));
            this.mUndoToolStripButtonEx.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mUndoToolStripButtonEx.Name = "mUndoToolStripButtonEx";
            this.mUndoToolStripButtonEx.Size = new System.Drawing.Size(23, 22);
            this.mUndoToolStripButtonEx.Text = "IdProjectNew";
            this.mUndoToolStripButtonEx.Visible = false;
            // 
            // mRedoToolStripButtonEx
            // 
            this.mRedoToolStripButtonEx.Command = null;
            this.mRedoToolStripButtonEx.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mRedoToolStripButtonEx.Image = ((System.Drawing.Image)(resources.GetObject("mRedoToolStripButtonEx.Image")));
            this.mRedoToolStripButtonEx.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mRedoToolStripButtonEx.Name = "mRedoToolStripButtonEx";
            this.mRedoToolStripButtonEx.Size = new System.Drawing.Size(23, 22);
            this.mRedoToolStripButtonEx.Text = "IdProjectNew";
            this.mRedoToolStripButtonEx.Visible = false;
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
            this.toolStripSeparator6.Visible = false;
            // 
            // mCutToolStripButtonEx
            // 
            this.mCutToolStripButtonEx.Command = null;
            this.mCutToolStripButtonEx.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mCutToolStripButtonEx.Image = ((System.Drawing.Image)(resources.GetObject("mCutToolStripButtonEx.Image")));
            this.mCutToolStripButtonEx.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mCutToolStripButtonEx.Name = "mCutToolStripButtonEx";
            this.mCutToolStripButtonEx.Size = new System.Drawing.Size(23, 22);
            this.mCutToolStripButtonEx.Text = "IdProjectNew";
            // 
            // mCopyToolStripButtonEx
            // 
            this.mCopyToolStripButtonEx.Command = null;
            this.mCopyToolStripButtonEx.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mCopyToolStripButtonEx.Image = ((System.Drawing.Image)(resources.GetObject("mCopyToolStripButtonEx.Image")));
            this.mCopyToolStripButtonEx.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mCopyToolStripButtonEx.Name = "mCopyToolStripButtonEx";
            this.mCopyToolStripButtonEx.Size = new System.Drawing.Size(23, 22);
            this.mCopyToolStripButtonEx.Text = "IdProjectNew";
            // 
            // mPasteToolStripButtonEx
            // 
            this.mPasteToolStripButtonEx.Command = null;
            this.mPasteToolStripButtonEx.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mPasteToolStripButtonEx.Image = ((System.Drawing.Image)(resources.GetObject("mPasteToolStripButtonEx.Image")));
            this.mPasteToolStripButtonEx.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mPasteToolStripButtonEx.Name = "mPasteToolStripButtonEx";
            this.mPasteToolStripButtonEx.Size = new System.Drawing.Size(23, 22);
            this.mPasteToolStripButtonEx.Text = "IdProjectNew";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // mSearchToolStripButtonEx
            // 
            this.mSearchToolStripButtonEx.Command = null;
            this.mSearchToolStripButtonEx.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mSearchToolStripButtonEx.Image = ((System.Drawing.Image)(resources.GetObject("mSearchToolStripButtonEx.Image")));
            this.mSearchToolStripButtonEx.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mSearchToolStripButtonEx.Name = "mSearchToolStripButtonEx";
            this.mSearchToolStripButtonEx.Size = new System.Drawing.Size(23, 22);
            this.mSearchToolStripButtonEx.Text = "IdProjectNew";
            this.mSearchToolStripButtonEx.Visible = false;
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 25);
            this.toolStripSeparator7.Visible = false;
            // 
            // mBackToolStripButtonEx
            // 
            this.mBackToolStripButtonEx.Command = null;
            this.mBackToolStripButtonEx.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mBackToolStripButtonEx.Image = ((System.Drawing.Image)(resources.GetObject("mBackToolStripButtonEx.Image")));
            this.mBackToolStripButtonEx.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mBackToolStripButtonEx.Name = "mBackToolStripButtonEx";
            this.mBackToolStripButtonEx.Size = new System.Drawing.Size(23, 22);
            this.mBackToolStripButtonEx.Text = "IdProjectNew";
            this.mBackToolStripButtonEx.Visible = false;
            // 
            // mForwardToolStripButtonEx
            // 
            this.mForwardToolStripButtonEx.Command = null;
            this.mForwardToolStripButtonEx.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mForwardToolStripButtonEx.Image = ((System.Drawing.Image)(resources.GetObject("mForwardToolStripButtonEx.Image")));
            this.mForwardToolStripButtonEx.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mForwardToolStripButtonEx.Name = "mForwardToolStripButtonEx";
            this.mForwardToolStripButtonEx.Size = new System.Drawing.Size(23, 22);
            this.mForwardToolStripButtonEx.Text = "IdProjectNew";
            this.mForwardToolStripButtonEx.Visible = false;
            // 
            // mUpOneLevelToolStripButtonEx
            // 
            this.mUpOneLevelToolStripButtonEx.Command = null;
            this.mUpOneLevelToolStripButtonEx.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mUpOneLevelToolStripButtonEx.Image = ((System.Drawing.Image)(resources.GetObject("mUpOneLevelToolStripButtonEx.Image")));
            this.mUpOneLevelToolStripButtonEx.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mUpOneLevelToolStripButtonEx.Name = "mUpOneLevelToolStripButtonEx";
            this.mUpOneLevelToolStripButtonEx.Size = new System.Drawing.Size(23, 22);
            this.mUpOneLevelToolStripButtonEx.Text = "IdProjectNew";
            this.mUpOneLevelToolStripButtonEx.Visible = false;
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 25);
            this.toolStripSeparator8.Visible = false;
            // 
            // btnValidateProject
            // 
            this.btnValidateProject.Command = null;
            this.btnValidateProject.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnValidateProject.Image = ((System.Drawing.Image)(resources.GetObject("btnValidateProject.Image")));
            this.btnValidateProject.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnValidateProject.Name = "btnValidateProject";
            this.btnValidateProject.Size = new System.Drawing.Size(23, 22);
            this.btnValidateProject.Text = "IdValidateConfiguration";
            // 
            // btnCompileConfig
            // 
            this.btnCompileConfig.Command = null;
            this.btnCompileConfig.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnCompileConfig.Image = ((System.Drawing.Image)(resources.GetObject("btnCompileConfig.Image")));
            this.btnCompileConfig.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCompileConfig.Name = "btnCompileConfig";
            this.btnCompileConfig.Size = new System.Drawing.Size(23, 22);
            this.btnCompileConfig.Text = "IdCompileConfiguration";
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(6, 25);
            // 
            // mNetworkOnlineToolStripButtonEx
            // 
            this.mNetworkOnlineToolStripButtonEx.Command = null;
            this.mNetworkOnlineToolStripButtonEx.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mNetworkOnlineToolStripButtonEx.Image = ((System.Drawing.Image)(resources.GetObject("mNetworkOnlineToolStripButtonEx.Image")));
            this.mNetworkOnlineToolStripButtonEx.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mNetworkOnlineToolStripButtonEx.Name = "mNetworkOnlineToolStripButtonEx";
            this.mNetworkOnlineToolStripButtonEx.Size = new System.Drawing.Size(23, 22);
            this.mNetworkOnlineToolStripButtonEx.Text = "IdOnline";
            // 
            // mNetworkOfflineToolStripButtonEx
            // 
            this.mNetworkOfflineToolStripButtonEx.Command = null;
            this.mNetworkOfflineToolStripButtonEx.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mNetworkOfflineToolStripButtonEx.Image = ((System.Drawing.Image)(resources.GetObject("mNetworkOfflineToolStripButtonEx.Image")));
            this.mNetworkOfflineToolStripButtonEx.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mNetworkOfflineToolStripButtonEx.Name = "mNetworkOfflineToolStripButtonEx";
            this.mNetworkOfflineToolStripButtonEx.Size = new System.Drawing.Size(23, 22);
            this.mNetworkOfflineToolStripButtonEx.Text = "IdOffline";
            // 
            // mAcquireConfigurationToolStripButtonEx
            // 
            this.mAcquireConfigurationToolStripButtonEx.Command = null;
            this.mAcquireConfigurationToolStripButtonEx.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mAcquireConfigurationToolStripButtonEx.Image = ((System.Drawing.Image)(resources.GetObject("mAcquireConfigurationToolStripButtonEx.Image")));
            this.mAcquireConfigurationToolStripButtonEx.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mAcquireConfigurationToolStripButtonEx.Name = "mAcquireConfigurationToolStripButtonEx";
            this.mAcquireConfigurationToolStripButtonEx.Size = new System.Drawing.Size(23, 22);
            this.mAcquireConfigurationToolStripButtonEx.Text = "IdExtractConfigFromSystem";
            // 
            // mUpdateConfigurationToolStripButtonEx
            // 
            this.mUpdateConfigurationToolStripButtonEx.Command = null;
            this.mUpdateConfigurationToolStripButtonEx.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mUpdateConfigurationToolStripButtonEx.Image = ((System.Drawing.Image)(resources.GetObject("mUpdateConfigurationToolStripButtonEx.Image")));
            this.mUpdateConfigurationToolStripButtonEx.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mUpdateConfigurationToolStripButtonEx.Name = "mUpdateConfigurationToolStripButtonEx";
            this.mUpdateConfigurationToolStripButtonEx.Size = new System.Drawing.Size(23, 22);
            this.mUpdateConfigurationToolStripButtonEx.Text = "IdSendConfigToSystem";
            // 
            // mLogViewerToolStripButtonEx
            // 
            this.mLogViewerToolStripButtonEx.Command = null;
            this.mLogViewerToolStripButtonEx.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mLogViewerToolStripButtonEx.Image = ((System.Drawing.Image)(resources.GetObject("mLogViewerToolStripButtonEx.Image")));
            this.mLogViewerToolStripButtonEx.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mLogViewerToolStripButtonEx.Name = "mLogViewerToolStripButtonEx";
            this.mLogViewerToolStripButtonEx.Size = new System.Drawing.Size(23, 22);
            this.mLogViewerToolStripButtonEx.Text = "IdLogViewer";
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(6, 25);
            this.toolStripSeparator11.Visible = false;
            // 
            // mRediscoverDevicesToolstripButtonEx
            // 
            this.mRediscoverDevicesToolstripButtonEx.Command = null;
            this.mRediscoverDevicesToolstripButtonEx.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mRediscoverDevicesToolstripButtonEx.Image = ((System.Drawing.Image)(resources.GetObject("mRediscoverDevicesToolstripButtonEx.Image")));
            this.mRediscoverDevicesToolstripButtonEx.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mRediscoverDevicesToolstripButtonEx.Name = "mRediscoverDevicesToolstripButtonEx";
            this.mRediscoverDevicesToolstripButtonEx.Size = new System.Drawing.Size(23, 22);
            this.mRediscoverDevicesToolstripButtonEx.Text = "IdRediscoverDevices";
            // 
            // mAcknowledgeAlarmsToolStripButtonEx
            // 
            this.mAcknowledgeAlarmsToolStripButtonEx.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.mAcknowledgeAlarmsToolStripButtonEx.Command = null;
            this.mAcknowledgeAlarmsToolStripButtonEx.Image = ((System.Drawing.Image)(resources.GetObject("mAcknowledgeAlarmsToolStripButtonEx.Image")));
            this.mAcknowledgeAlarmsToolStripButtonEx.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mAcknowledgeAlarmsToolStripButtonEx.Name = "mAcknowledgeAlarmsToolStripButtonEx";
            this.mAcknowledgeAlarmsToolStripButtonEx.Size = new System.Drawing.Size(132, 22);
            this.mAcknowledgeAlarmsToolStripButtonEx.Text = "IdAcknowledgeAlarms";
            // 
            // mPanel
            // 
            this.mPanel.Controls.Add(this.splitContainer1);
            this.mPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mPanel.Location = new System.Drawing.Point(0, 49);
            this.mPanel.Name = "mPanel";
            this.mPanel.Size = new System.Drawing.Size(918, 505);
            this.mPanel.TabIndex = 4;
            // 
            // alarmFlashTimer
            // 
            this.alarmFlashTimer.Interval = 500;
            this.alarmFlashTimer.Tick += new System.EventHandler(this.OnAlarmFlashTimerTick);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(918, 576);
            this.Controls.Add(this.mPanel);
            this.Controls.Add(this.mToolStrip);
            this.Controls.Add(this.mMenuStrip);
            this.Controls.Add(this.mStatusStrip);
            this.MainMenuStrip = this.mMenuStrip;
            this.Name = "MainWindowView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MainWindow";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mainTreeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mMainDetails)).EndInit();
            this.mMainDetails.ResumeLayout(false);
            this.mStatusStrip.ResumeLayout(false);
            this.mStatusStrip.PerformLayout();
            this.mMenuStrip.ResumeLayout(false);
            this.mMenuStrip.PerformLayout();
            this.mToolStrip.ResumeLayout(false);
            this.mToolStrip.PerformLayout();
            this.mPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
