/*
 * Extends the shared telco property dialog for POTS-1 devices by plugging a phone-line
 * configuration panel and a live general-line panel into the base dialog's lifecycle overrides.
 * Each override calls the base method and adds the panel work before or after it. Line
 * configuration flows from the device's lines into the config panel in SetFormDetail and back in
 * SetEntityDetail. Live settings are edited on per-line copies in lineLiveControlDataSource,
 * indexed by zero-based line. Blocks on the wire use one-based channel numbers, so every request,
 * send and receive path converts with plus or minus one. The showAdvancedSettings flag is shared
 * between the constructors, LayoutForm and the key handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Teltetia.Core;
using Teltetia.Network.Config;
using Teltetia.Network.LiveControl;
using Teltetia.Resource;
using Teltetia.Gui.Services;

namespace Teltetia.Gui.Dialogs
{
    /// <summary>
    /// Property dialog for a POTS-1 telephone interface. It adds a phone-line configuration page
    /// and a live general-line page to the shared telco dialog, plus a Ctrl+Shift+F12 toggle for
    /// advanced line settings.
    /// </summary>
    public class POTS1PropertyDialog : BaseTelcoDevicePropertyDialog
    {
        #region Constructor and Constructor Helpers

        /// <summary>
        /// Builds the dialog without a device and sets no help keyword, so the keyword stays the
        /// one InitializeComponent assigns.
        /// </summary>
        public POTS1PropertyDialog()
            : base()
        {
            // The base constructor has already run, so the inherited controls that
            // InitializeComponent resizes and suspends exist at this point.
            InitializeComponent();
            // Advanced settings start hidden. LayoutForm applies this flag to the line panel, so
            // it must be set before layout runs.
            showAdvancedSettings = false;
        }

        /// <summary>
        /// The device goes to the base constructor before InitializeComponent runs, so it is in
        /// place by the time layout reads device.Name.
        /// </summary>
        public POTS1PropertyDialog(Teltetia.Core.POTS1 pots1)
            : base( pots1 )
        {
            InitializeComponent();

            // Microsoft Help Provider Section.
            showAdvancedSettings = false;
            // Runs after InitializeComponent, which sets the keyword to "Place Holder", so this
            // call replaces it.
            this.helpProvider.SetHelpKeyword(this, "POTS-1");
        }

        /// <summary>
        /// Base handlers are attached first, then the line-config and live general panels are
        /// hooked to the dialog's change handlers.
        /// </summary>
        protected override void AddEventHandlers()
        {
            base.AddEventHandlers();

            // Every subscription here has a matching removal in RemoveEventHandlers. Keep the two
            // lists in step so handlers are not attached twice.
            potS1LineConfigPanel.Changing += OnConfigGeneralChanged;
            // The panel attaches its own internal handlers only after the dialog has subscribed to
            // its Changing event.
            potS1LineConfigPanel.AddEventHandlers();

            liveCtrlPOTSGeneralPanel.Changing += OnLiveControlGeneralChanged;
        }

        /// <summary>
        /// Detaches in the same order AddEventHandlers attached.
        /// </summary>
        protected override void RemoveEventHandlers()
        {
            base.RemoveEventHandlers();

            potS1LineConfigPanel.Changing -= OnConfigGeneralChanged;
            potS1LineConfigPanel.RemoveEventHandlers();

            liveCtrlPOTSGeneralPanel.Changing -= OnLiveControlGeneralChanged;
        }
        
        /// <summary>
        /// Sets everything POTS-specific before base.LayoutForm runs at the end.
        /// </summary>
        protected override void LayoutForm()
        {
            // The general panel fills its country code choices from the POTS1CountryCode enum.
            generalConfigPanel.CountryCodeEnumType = typeof(Teltetia.Devices.POTS1CountryCode);
            generalConfigPanel.InterfaceCardQtyLabel.Text = Resources.IdNumberOfTelephoneCards;
            
            // Start page off
            navBarControl.SelectedLink = line1NavBarItem.Links[0];

            // Reads device.Name, so a device must be set before layout.
            this.Text = String.Format( "{0} - {1}", device.Name, Resources.IdPOTS1Properties );

            // Icons are set here because InitializeComponent leaves NavIconId null on both pages.
            ptpPhoneLines.NavIconId = ImageService.GetBitmap24x24("Phone_Lines.png");
            ptpLivePOTS1TelephoneInterface.NavIconId = ImageService.GetBitmap24x24("Telephon_interface_icon.png");
			propertyTabControl1.AddPage(ptpPhoneLines);

            // Registers the general-line panel as a live meter controller for the POTS1GeneralLine
            // control type.
            liveControllers.Add(new Teltetia.Gui.Controls.LiveControl.LiveMeterMultiChannelController(liveCtrlPOTSGeneralPanel, LiveControlType.POTS_LINE_CONTROL));

            // At this point the flag still holds the false value set in the constructor, so the
            // panel is laid out with advanced settings hidden.
            potS1LineConfigPanel.ShowAdvancedSettings( showAdvancedSettings );
            potS1LineConfigPanel.LayoutControl();

            liveCtrlPOTSGeneralPanel.LayoutControl();

            // KeyPreview lets the form see key presses before the focused child control, so the
            // advanced-settings shortcut works from any page.
            this.KeyPreview = true;
            // Subscribed here rather than in AddEventHandlers, so RemoveEventHandlers does not
            // detach it.
            this.KeyDown += OnKeyDown;

            // Setting device type needed to fill combo boxes properly.
            // No need to set DeviceId (assume device 1 for all phone lines).
            callActionConfigPanel.DeviceType = Teltetia.Devices.DeviceType.POTS1;
            preambleConfigPanel.DeviceType = Teltetia.Devices.DeviceType.POTS1;
            voicePromptConfigPanel.DeviceType = Teltetia.Devices.DeviceType.POTS1;

            // The base layout runs after the device types are set on the call action, preamble and
            // voice prompt panels.
            base.LayoutForm();
        }
        
        #endregion // Constructor and Constructor Helpers

        /// <summary>
        /// The line panel is filled from the device's lines before the base fills the shared pages.
        /// </summary>
        public override void SetFormDetail()
        {
            // The dialog is only meant for POTS1 devices. For any other device the cast gives null
            // and the next line throws.
            POTS1 pots1 = device as POTS1;
            potS1LineConfigPanel.SetControlDetail(pots1.Lines);
            base.SetFormDetail();
        }

        /// <summary>
        /// The base writes its values back first, then the line panel writes its edits back.
        /// </summary>
        public override void SetEntityDetail()
        {
            base.SetEntityDetail();
            potS1LineConfigPanel.SetEntityDetail();
        }

        /// <summary>
        /// Base messages come first in the list and line-panel messages after them.
        /// </summary>
        protected override List<string> PerformValidation()
        {
            List<string> messages = new List<string>();
            messages.AddRange(base.PerformValidation());
            messages.AddRange(potS1LineConfigPanel.PerformValidation());
            return (messages);
        }

        /// <summary>
        /// Each card carries two lines. For example, a quantity of 3 cards gives lineQty 6, so six
        /// line tabs are handled.
        /// </summary>
        protected override void ShowOrHideConfigPanelTabPages(Int32 cardQty)
        {
            // Show or hide any line tabs that we can
            base.ShowOrHideConfigPanelTabPages(cardQty);

            // Do the same with the channel (line) tabs
            Int32 lineQty = cardQty * 2;
            potS1LineConfigPanel.ShowOrHideTabPages(lineQty);
        }

        protected override void RefreshEntityPanels()
        {
            base.RefreshEntityPanels();

            List<bool> lineEnableList = generalConfigPanel.LineEnableList;
            
            for (Int32 i = 0; i < device.Lines.Count; ++i)
            {
                // LineEnableList must have at least as many entries as device.Lines. Otherwise the
                // index throws ArgumentOutOfRangeException.
                bool lineEnable = lineEnableList[i];
                
                // Show tab for line, if disabled hide the other panels.
                potS1LineConfigPanel.ShowOrHideDisabledPanels(i, !lineEnable);                
            }
        }

        /// <summary>
        /// Renames each line's tab button. For example, name "Reception" at index 0 labels the
        /// first line's button.
        /// </summary>
        protected override void RefreshControlsWithLineNames()
        {
            base.RefreshControlsWithLineNames();

            List<string> lineNameList = generalConfigPanel.LineNameList;

            for (Int32 lineIndex = 0; lineIndex < device.Lines.Count; ++lineIndex)
            {
                // LineNameList has the same length rule as LineEnableList in RefreshEntityPanels.
                string lineName = lineNameList[lineIndex];
                potS1LineConfigPanel.RefreshTabPageButtonText(lineIndex, lineName);
            }
        }


        #region POTS1 Property Dialog Specific Functions

        // Control + Shift + F12 - Toggles tab between displaying or hiding advanced features.
        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            // The key state is checked as a whole, so Ctrl+Shift+F12 flips the flag each time it
            // is pressed.
            if (e.Control && e.Shift && e.KeyCode == Keys.F12)
            {
                // The new value is kept in the field, so a later LayoutForm applies the current
                // choice.
                showAdvancedSettings = !showAdvancedSettings;
                // The panel is updated right away, so the change shows without reopening the
                // dialog.
                potS1LineConfigPanel.ShowAdvancedSettings(showAdvancedSettings);
                // Marks the key as handled so the focused control does not also act on it.
                e.Handled = true;
            }
        }

        protected override void PopulateLiveControlDataSource()
        {
            // A single copier object is reused for every line.
            Teltetia.BusinessLayer.Clipboard.CopyPOTS1LineLiveControl copyLiveCtrlPOTS1 = new Teltetia.BusinessLayer.Clipboard.CopyPOTS1LineLiveControl();

            foreach (TelcoLine telcoLine in device.Lines)
            {
                // Live settings are edited on copies, one per line, in the same order as
                // device.Lines. The device's own live controls are left alone while the dialog
                // edits.
                Core.POTS1LineLiveControl liveCtrl = copyLiveCtrlPOTS1.Copy(telcoLine.LiveControl as Core.POTS1LineLiveControl);
                lineLiveControlDataSource.Add(liveCtrl);
            }
        }

        /// <summary>
        /// The base populates its shared live panels first, then the general panel is bound to the
        /// copy for the chosen line.
        /// </summary>
        protected override void PopulateLiveControls(int lineIndex)
        {
            base.PopulateLiveControls(lineIndex);

            // Data source entries are indexed by zero-based line index.
            liveCtrlPOTSGeneralPanel.SetControlDetail( lineLiveControlDataSource[lineIndex] as Teltetia.Core.POTS1LineLiveControl, lineIndex);
        }

        /// <summary>
        /// The base commits its DSP data first, then the general panel writes its values back.
        /// </summary>
        protected override void CommitDspControlData(int lineIndex)
        {
            base.CommitDspControlData(lineIndex);
            liveCtrlPOTSGeneralPanel.SetEntityDetail();
        }

        /// <summary>
        /// The general panel follows the same transmit on/off state as the base live panels.
        /// </summary>
        protected override void EnableLiveControlTx(bool enable)
        {
            base.EnableLiveControlTx(enable);
            liveCtrlPOTSGeneralPanel.LiveControlTxEnabled = enable;
        }

        /// <summary>
        /// Retrieves only the configuration blocks that are applicable for these property dialogs.  
        /// </summary>
        /// <param name="deviceTypeId">The returned device type ID of the telephone interface device.</param>
        /// <returns>List of configuration blocks to request</returns>
        protected override List<ConfigBlockLiveControl> GetLiveControlBlocksToRequest(ref Teltetia.Devices.DeviceTypeId deviceTypeId)
        {
            // The result holds the base blocks first, then one general-line block per line.
            List<ConfigBlockLiveControl> liveControlBlocks = new List<ConfigBlockLiveControl>();

            // deviceTypeId is passed by reference, so whatever the base leaves in it is the ID the
            // POTS-1 blocks below are built with.
            liveControlBlocks.AddRange(base.GetLiveControlBlocksToRequest(ref deviceTypeId));

            // One general-line block is requested per line. Block channel numbers are one-based:
            // line index 0 is channel 1.
            for (int channelIndex = 0; channelIndex < device.Lines.Count; ++channelIndex)
            {
                // General Line controls.
                liveControlBlocks.Add(new ConfigBlockPOTS1GeneralLine(deviceTypeId, (byte)(channelIndex + 1), Teltetia.BusinessLayer.Project.IsTeltetiaReleaseVersion));
            }

            return (liveControlBlocks);
        }

        /// <summary>
        /// Adds the POTS-1 general line blocks of every line to the blocks the base class sends.
        /// </summary>
        /// <returns>Configuration blocks to send, by device type ID</returns>
        protected override Dictionary<Teltetia.Devices.DeviceTypeId, List<ConfigBlockLiveControl>> GetLiveControlBlocksToSendImmediately()
        {
            // The device's own type ID is the key into the dictionary the base returns.
            Teltetia.Devices.DeviceTypeId deviceTypeId = device.GetDeviceTypeId();
            Dictionary<Teltetia.Devices.DeviceTypeId, List<ConfigBlockLiveControl>> liveControlBlocks = base.GetLiveControlBlocksToSendImmediately();
            // The base result must already hold an entry for this device's type ID. Otherwise the
            // indexer throws KeyNotFoundException.
            List<ConfigBlockLiveControl> deviceBlocks = liveControlBlocks[deviceTypeId];

            // For example, with three lines and selectedLiveControlLineIndex 1, channels 1 and 3
            // come from the data source copies and channel 2 comes from the panel.
            for (int channelIndex = 0; channelIndex < device.Lines.Count; ++channelIndex)
            {
                // Edits to the selected line may still sit in the panel and not yet in the data
                // source, so its block is built from the panel.
                if (channelIndex == selectedLiveControlLineIndex)
                {
                    // The selected line is taken from the panel.
                    deviceBlocks.Add(liveCtrlPOTSGeneralPanel.GetLiveControlConfigBlock(channelIndex + 1));
                }
                else
                {
                    // Lines that are not selected send the values held in their data source copy.
                    Teltetia.Core.POTS1LineLiveControl liveControl = lineLiveControlDataSource[channelIndex] as Teltetia.Core.POTS1LineLiveControl;
                    // Carries ring tone level, local DTMF level, auto-answer ring count and
                    // auto-disconnect from the copy, plus the release-version flag.
                    deviceBlocks.Add(new ConfigBlockPOTS1GeneralLine(deviceTypeId.DeviceType, deviceTypeId.DeviceId, (byte)(channelIndex + 1),
                        liveControl.RingToneLevel, liveControl.LocalDtmfLevel, liveControl.AutoAnswerRingCount, liveControl.AutoDisconnect,
                        Teltetia.BusinessLayer.Project.IsTeltetiaReleaseVersion));
                }
            }

            return (liveControlBlocks);
        }

        /// <summary>
        /// Handle the POTS-1 specific configuration blocks.  Pass all other configuration blocks to the base class.
        /// </summary>
        protected override void OnLiveControlBlockRequestReceived(ConfigBlockLiveControl liveControlBlock)
        {
            // Dispatches on block type. Only general-line blocks are handled here, and every other
            // type goes to the base.
            ConfigBlockTypes blockType = liveControlBlock.GUID.BlockId.BlockType;
            if (blockType == ConfigBlockTypes.BLOCK_POTS1_GENERAL_LINE)
            {
                // Blocks of this type are expected to be ConfigBlockPOTS1GeneralLine, because the
                // fields read below come from the cast result.
                ConfigBlockPOTS1GeneralLine configBlock = liveControlBlock as ConfigBlockPOTS1GeneralLine;

                // Update the physical device live control.
                int channelNumber = liveControlBlock.GetChannelNumber() - 1;
                // The received channel is one-based, so channel 1 updates copy 0. A channel of 0,
                // or one beyond the number of copies, updates no copy but still reaches the panel
                // check below.
                if ((channelNumber >= 0) && (channelNumber < lineLiveControlDataSource.Count))
                {
                    Teltetia.Core.POTS1LineLiveControl liveControl = lineLiveControlDataSource[channelNumber] as Teltetia.Core.POTS1LineLiveControl;
                    // Copies the four received values into the line's copy, so later sends for
                    // unselected lines use the device's reported values.
                    liveControl.RingToneLevel     = configBlock.RingToneLevel;
                    liveControl.LocalDtmfLevel    = configBlock.LocalDTMFToneLevel;
                    liveControl.AutoAnswerRingCount = configBlock.AutoAnswerRingCount;
                    liveControl.AutoDisconnect      = configBlock.AutoDisconnect;
                }

                // Update any clients displaying the device in this dialog if they are on the currently selected line.
                if (liveControlBlock.GetChannelNumber() == liveCtrlPOTSGeneralPanel.GetLiveControlChannel())
                {
                    // Only the line on display is refreshed. The other lines pick up the new
                    // values from their copies when they are selected.
                    liveCtrlPOTSGeneralPanel.SetLiveControl(liveControlBlock);
                }
            } 
            else
            {
                // Blocks that are not POTS-1 general-line blocks, such as DSP level, filter and
                // dynamics blocks, are handled by the base dialog.
                base.OnLiveControlBlockRequestReceived(liveControlBlock);
            }
        }

        #endregion // POTS1 Property Dialog Specific Functions

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only managed components are released, and only when called from Dispose rather than
            // a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base dispose runs in both cases, whether or not components was released.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the POTS-specific tab buttons, pages and panels and adjusts the sizes and texts
        /// of inherited controls. Layout of every touched container is suspended first and resumed
        /// at the end, so the changes apply in one pass.
        /// </summary>
        private void InitializeComponent()
        {
            this.propertyTabButton2 = new Teltetia.Gui.Base.PropertyTabButton();
            this.ptpPhoneLines = new Teltetia.Gui.Base.PropertyTabPage();
            this.potS1LineConfigPanel = new Teltetia.Gui.Controls.DevicePanels.POTS1LineConfigPanel();
            this.propertyTabButton4 = new Teltetia.Gui.Base.PropertyTabButton();
            this.propertyTabButton5 = new Teltetia.Gui.Base.PropertyTabButton();
            this.propertyTabButton6 = new Teltetia.Gui.Base.PropertyTabButton();
            this.propertyTabButton7 = new Teltetia.Gui.Base.PropertyTabButton();
            this.ptpLivePOTS1TelephoneInterface = new Teltetia.Gui.Base.PropertyTabPage();
            this.liveCtrlPOTSGeneralPanel = new Teltetia.Gui.Controls.DevicePanels.LiveCtrlPOTS1GeneralPanel();
            this.ptpLiveFilters.SuspendLayout();
            this.ptpLiveDynamics.SuspendLayout();
            this.tabLiveControl.SuspendLayout();
            this.liveControlPanel.SuspendLayout();
            this.tabControl.BeginInit();
            this.tabControl.SuspendLayout();
            this.propertyTabPage1.SuspendLayout();
            this.ptpPhoneLines.SuspendLayout();
            this.ptpLivePOTS1TelephoneInterface.SuspendLayout();
            this.SuspendLayout();
            // 
            // biquadEqControl
            // 
            this.biquadEqControl.Size = new System.Drawing.Size(730, 533);
            // 
            // dynamicsControl
            // 
            this.dynamicsControl.Size = new System.Drawing.Size(714, 521);
            // 
            // ptpPreambles
            // 
            this.ptpPreambles.NavTextId = "Preambles";
            // 
            // ptpVirtualControl
            // 
            this.ptpVirtualControl.NavTextId = "Virtual Control";
            // 
            // ptpVoicePrompts
            // 
            this.ptpVoicePrompts.NavTextId = "Voice Prompts";
            // 
            // ptpSecurity
            // 
            this.ptpSecurity.NavTextId = "Security";
            // 
            // ptpCallActions
            // 
            this.ptpCallActions.NavTextId = "Call Actions";
            // 
            // propertyTabControl1
            // 
            this.propertyTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.ptpPhoneLines});
            // 
            // propertyTabControl2
            // 
            this.propertyTabControl2.Size = new System.Drawing.Size(732, 601);
            this.propertyTabControl2.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.ptpLivePOTS1TelephoneInterface});
            // 
            // gradientUserControl6
            // 
            this.gradientUserControl6.Size = new System.Drawing.Size(309, 601);
            // 
            // tabLiveControl
            // 
            this.tabLiveControl.Appearance.PageClient.BackColor = System.Drawing.SystemColors.Control;
            this.tabLiveControl.Appearance.PageClient.Options.UseBackColor = true;
            this.tabLiveControl.Size = new System.Drawing.Size(1051, 607);
            // 
            // ptpLiveDynamics
            // 
            this.ptpLiveDynamics.NavTextId = "Dynamics";
            this.ptpLiveDynamics.Size = new System.Drawing.Size(730, 533);
            // 
            // ptpLiveFilters
            // 
            this.ptpLiveFilters.NavTextId = "Filters";
            this.ptpLiveFilters.Size = new System.Drawing.Size(730, 533);
            // 
            // ptpLiveVirtualControl
            // 
            this.ptpLiveVirtualControl.NavTextId = "Virtual Control";
            this.ptpLiveVirtualControl.Size = new System.Drawing.Size(730, 533);
            // 
            // liveCtrlTelcoDspLevelPanel
            // 
            this.liveCtrlTelcoDspLevelPanel.Size = new System.Drawing.Size(154, 589);
            // 
            // liveControlPanel
            // 
            this.liveControlPanel.Size = new System.Drawing.Size(1051, 607);
            // 
            // fillerPanel
            // 
            this.fillerPanel.Size = new System.Drawing.Size(4, 601);
            // 
            // tabControl
            // 
            this.tabControl.SelectedTabPage = this.tabMain;
            // 
            // tabAlarmsAndLogging
            // 
            this.tabAlarmsAndLogging.Appearance.PageClient.BackColor = System.Drawing.SystemColors.Control;
            this.tabAlarmsAndLogging.Appearance.PageClient.Options.UseBackColor = true;
            this.tabAlarmsAndLogging.Size = new System.Drawing.Size(1051, 607);
            // 
            // tabMain
            // 
            this.tabMain.Appearance.PageClient.BackColor = System.Drawing.SystemColors.Control;
            this.tabMain.Appearance.PageClient.Options.UseBackColor = true;
            // 
            // propertyTabPage1
            // 
            this.propertyTabPage1.NavTextId = "General";
            // 
            // propertyTabButton1
            // 
            this.propertyTabButton1.Checked = false;
            this.propertyTabButton1.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.propertyTabButton1.FlatAppearance.BorderSize = 0;
            this.propertyTabButton1.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.propertyTabButton1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.propertyTabButton1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            this.propertyTabButton1.TabStop = false;
            this.propertyTabButton1.Text = "General";
            // 
            // propertyTabButton2
            // 
            this.propertyTabButton2.Appearance = System.Windows.Forms.Appearance.Button;
            this.propertyTabButton2.BackColor = System.Drawing.Color.Transparent;
            this.propertyTabButton2.Checked = true;
            this.propertyTabButton2.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.propertyTabButton2.FlatAppearance.BorderSize = 0;
            this.propertyTabButton2.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.propertyTabButton2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.propertyTabButton2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            this.propertyTabButton2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.propertyTabButton2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.propertyTabButton2.Location = new System.Drawing.Point(2, 374);
            this.propertyTabButton2.Name = "propertyTabButton2";
            this.propertyTabButton2.Size = new System.Drawing.Size(75, 60);
            this.propertyTabButton2.TabIndex = 15;
            this.propertyTabButton2.TabStop = true;
            this.propertyTabButton2.Text = "IdPhoneLines";
            this.propertyTabButton2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton2.UseVisualStyleBackColor = false;
            // 
            // ptpPhoneLines
            // 
            this.ptpPhoneLines.Controls.Add(this.potS1LineConfigPanel);
            this.ptpPhoneLines.Name = "ptpPhoneLines";
            this.ptpPhoneLines.NavFlatButton = this.propertyTabButton2;
            this.ptpPhoneLines.NavIconId = null;
            this.ptpPhoneLines.NavTextId = "IdPhoneLines";
            this.ptpPhoneLines.Padding = new System.Windows.Forms.Padding(4);
            this.ptpPhoneLines.Size = new System.Drawing.Size(962, 544);
            // 
            // potS1LineConfigPanel
            // 
            this.potS1LineConfigPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.potS1LineConfigPanel.Location = new System.Drawing.Point(4, 4);
            this.potS1LineConfigPanel.Name = "potS1LineConfigPanel";
            this.potS1LineConfigPanel.Size = new System.Drawing.Size(954, 536);
            this.potS1LineConfigPanel.TabIndex = 45;
            // 
            // propertyTabButton4
            // 
            this.propertyTabButton4.Appearance = System.Windows.Forms.Appearance.Button;
            this.propertyTabButton4.BackColor = System.Drawing.Color.Transparent;
            this.propertyTabButton4.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.propertyTabButton4.FlatAppearance.BorderSize = 0;
            this.propertyTabButton4.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.propertyTabButton4.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.propertyTabButton4.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            this.propertyTabButton4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.propertyTabButton4.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.propertyTabButton4.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.propertyTabButton4.Location = new System.Drawing.Point(74, 2);
            this.propertyTabButton4.Name = "propertyTabButton4";
            this.propertyTabButton4.Size = new System.Drawing.Size(70, 60);
            this.propertyTabButton4.TabIndex = 2;
            this.propertyTabButton4.Text = "IdLine2";
            this.propertyTabButton4.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton4.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton4.UseVisualStyleBackColor = false;
            // 
            // propertyTabButton5
            // 
            this.propertyTabButton5.Appearance = System.Windows.Forms.Appearance.Button;
            this.propertyTabButton5.BackColor = System.Drawing.Color.Transparent;
            this.propertyTabButton5.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.propertyTabButton5.FlatAppearance.BorderSize = 0;
            this.propertyTabButton5.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.propertyTabButton5.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.propertyTabButton5.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            this.propertyTabButton5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.propertyTabButton5.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.propertyTabButton5.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.propertyTabButton5.Location = new System.Drawing.Point(146, 2);
            this.propertyTabButton5.Name = "propertyTabButton5";
            this.propertyTabButton5.Size = new System.Drawing.Size(70, 60);
            this.propertyTabButton5.TabIndex = 3;
            this.propertyTabButton5.Text = "IdLine3";
            this.propertyTabButton5.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton5.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton5.UseVisualStyleBackColor = false;
            // 
            // propertyTabButton6
            // 
            this.propertyTabButton6.Appearance = System.Windows.Forms.Appearance.Button;
            this.propertyTabButton6.BackColor = System.Drawing.Color.Transparent;
            this.propertyTabButton6.Checked = true;
            this.propertyTabButton6.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.propertyTabButton6.FlatAppearance.BorderSize = 0;
            this.propertyTabButton6.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.propertyTabButton6.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.propertyTabButton6.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            this.propertyTabButton6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.propertyTabButton6.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.propertyTabButton6.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.propertyTabButton6.Location = new System.Drawing.Point(218, 2);
            this.propertyTabButton6.Name = "propertyTabButton6";
            this.propertyTabButton6.Size = new System.Drawing.Size(70, 60);
            this.propertyTabButton6.TabIndex = 4;
            this.propertyTabButton6.TabStop = true;
            this.propertyTabButton6.Text = "IdLine4";
            this.propertyTabButton6.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton6.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton6.UseVisualStyleBackColor = false;
            // 
            // propertyTabButton7
            // 
            this.propertyTabButton7.Appearance = System.Windows.Forms.Appearance.Button;
            this.propertyTabButton7.BackColor = System.Drawing.Color.Transparent;
            this.propertyTabButton7.Checked = true;
            this.propertyTabButton7.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.propertyTabButton7.FlatAppearance.BorderSize = 0;
            this.propertyTabButton7.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.propertyTabButton7.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.propertyTabButton7.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            this.propertyTabButton7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.propertyTabButton7.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.propertyTabButton7.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.propertyTabButton7.Location = new System.Drawing.Point(218, 2);
            this.propertyTabButton7.Name = "propertyTabButton7";
            this.propertyTabButton7.Size = new System.Drawing.Size(70, 60);
            this.propertyTabButton7.TabIndex = 5;
            this.propertyTabButton7.TabStop = true;
            this.propertyTabButton7.Text = "IdPhoneGeneral";
            this.propertyTabButton7.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton7.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton7.UseVisualStyleBackColor = false;
            // 
            // ptpLivePOTS1TelephoneInterface
            // 
            this.ptpLivePOTS1TelephoneInterface.Controls.Add(this.liveCtrlPOTSGeneralPanel);
            this.ptpLivePOTS1TelephoneInterface.Name = "ptpLivePOTS1TelephoneInterface";
            this.ptpLivePOTS1TelephoneInterface.NavFlatButton = this.propertyTabButton7;
            this.ptpLivePOTS1TelephoneInterface.NavIconId = null;
            this.ptpLivePOTS1TelephoneInterface.NavTextId = "IdPhoneGeneral";
            this.ptpLivePOTS1TelephoneInterface.Padding = new System.Windows.Forms.Padding(8);
            this.ptpLivePOTS1TelephoneInterface.Size = new System.Drawing.Size(730, 533);
            // 
            // liveCtrlPOTSGeneralPanel
            // 
            this.liveCtrlPOTSGeneralPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.liveCtrlPOTSGeneralPanel.IsDeviceLiveControlUpdated = true;
            this.liveCtrlPOTSGeneralPanel.Location = new System.Drawing.Point(8, 8);
            this.liveCtrlPOTSGeneralPanel.Name = "liveCtrlPOTSGeneralPanel";
            this.liveCtrlPOTSGeneralPanel.Size = new System.Drawing.Size(714, 517);
            this.liveCtrlPOTSGeneralPanel.TabIndex = 0;
            // 
            // POTS1PropertyDialog
            // 
            this.ClientSize = new System.Drawing.Size(1067, 713);
            this.helpProvider.SetHelpKeyword(this, "Place Holder");
            this.helpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.KeywordIndex);
            this.Name = "POTS1PropertyDialog";
            this.helpProvider.SetShowHelp(this, true);
            this.ptpLiveFilters.ResumeLayout(false);
            this.ptpLiveDynamics.ResumeLayout(false);
            this.tabLiveControl.ResumeLayout(false);
            this.liveControlPanel.ResumeLayout(false);
            this.tabControl.EndInit();
            this.tabControl.ResumeLayout(false);
            this.propertyTabPage1.ResumeLayout(false);
            this.ptpPhoneLines.ResumeLayout(false);
            this.ptpLivePOTS1TelephoneInterface.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private Teltetia.Gui.Base.PropertyTabPage ptpPhoneLines;
        private Teltetia.Gui.Base.PropertyTabButton propertyTabButton2;
        private Teltetia.Gui.Base.PropertyTabButton propertyTabButton4;
        private Teltetia.Gui.Base.PropertyTabButton propertyTabButton5;
        private Teltetia.Gui.Base.PropertyTabButton propertyTabButton6;
        private Teltetia.Gui.Base.PropertyTabPage ptpLivePOTS1TelephoneInterface;
        private Teltetia.Gui.Base.PropertyTabButton propertyTabButton7;
        /// <summary>
        /// Live general-line panel shown on the live POTS-1 page. It is fed from
        /// lineLiveControlDataSource and builds the block for the selected line.
        /// </summary>
        private Teltetia.Gui.Controls.DevicePanels.LiveCtrlPOTS1GeneralPanel liveCtrlPOTSGeneralPanel;
        /// <summary>
        /// Phone-line configuration panel shown on the phone lines page, holding one tab per line.
        /// </summary>
        private Teltetia.Gui.Controls.DevicePanels.POTS1LineConfigPanel potS1LineConfigPanel;
		/// <summary>
		/// Whether advanced line settings are shown. It starts false in both constructors and is
		/// flipped by Ctrl+Shift+F12.
		/// </summary>
		bool showAdvancedSettings;

        /// <summary>
        /// Released in Dispose, which checks it for null first.
        /// </summary>
        IContainer components;        
    }
}
