/*
 * Edits the universe-wide settings in a tabbed property dialog, reading from and writing to the
 * Universe passed to the constructor. LayoutForm sets captions, icons, spin-edit ranges and the
 * link-quality combo data sources. SetFormDetail copies the universe's values into the controls,
 * and AddEventHandlers routes their change events to OnConfigGeneralChanged. ValidateFormDetails
 * checks the preamble ranges and asks for confirmation before live interworld streaming is turned
 * off. SetEntityDetail writes the values back and runs the queued e-tap user and PIN group
 * updates. SetFormDetail assigns SelectedValue on the link-quality combos, so it depends on
 * LayoutForm having bound their DataSource first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Base;
using Teltetia.Gui.Commands;
using Teltetia.Gui.Controls;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Dialogs
{
    /// <summary>
    ///     Form class for universe properties
    /// </summary>
    public partial class UniversePropertyDialog : BasePropertyView
    {
        /// <summary>
        /// These bounds set both the spin edit's range and its range label text, so the two stay in
        /// step. Because 252 is below 255, SetEntityDetail's Convert.ToByte never overflows on an
        /// in-range value.
        /// </summary>
        private const int MinimumEmergencyThreshold = 5;
        private const int MaxEmergencyThreshold = 252;

        /// <summary>
        /// Stays null when the parameterless constructor is used; SetEntityDetail checks for that
        /// and writes nothing.
        /// </summary>
        private readonly Universe universe;

        /// <summary>
        ///     Initializes a new instance of the <c>UniversePropertyDialog</c> class.
        /// </summary>
        public UniversePropertyDialog() : base() { InitializeComponent(); }

        /// <summary>
        ///     Initializes a new instance of the <c>UniversePropertyDialog</c> class.
        /// </summary>
        /// <param name="universe">The <see cref="Universe">Universe</see></param>
        public UniversePropertyDialog(Universe universe) : base(universe)
        {
            // Must run before the lines below, since they use helpProvider and set properties on
            // the form that InitializeComponent builds.
            InitializeComponent();
            this.universe = universe;
            Icon = ImageService.GetIcon("universe.ico", new Size(16, 16));
            // Replaces the "Place Holder" help keyword set in InitializeComponent.
            helpProvider.SetHelpKeyword(this, "Universe");
            BackColor = SystemColors.Control;
        }

        protected override void LayoutForm()
        {
            // Only the navigation entry is removed; the scheduler controls still get captions
            // below, and SetFormDetail and SetEntityDetail still read and write their values.
            propertyTabControl1.RemovePage(propertyTabPage2);
            HideIdControls();

            propertyTabPage1.NavTextId = Resources.IdGeneralMenu;
            propertyTabPage1.NavIconId = ImageService.GetBitmap24x24("general24.bmp");
            propertyTabPage2.NavTextId = Resources.IdScheduler;
            propertyTabPage2.NavIconId = ImageService.GetBitmap24x24("scheduler24.bmp");
            propertyTabPage5.NavIconId = ImageService.GetBitmap24x24("ETapUsers_24.bmp");
            ptpPinGroups.NavIconId = ImageService.GetBitmap24x24("general24.bmp");

            // Hiding the universe, world and device radio buttons and their separators leaves the
            // panel showing only the preamble list.
            preamblePanel.UniverseRadioButton.Visible = false;
            preamblePanel.UniverseSeperator.Visible = false;

            preamblePanel.WorldRadioButton.Visible = false;
            preamblePanel.WorldSeparator.Visible = false;

            preamblePanel.DeviceRadioButton.Visible = false;
            preamblePanel.DeviceSeparator.Visible = false;

            preamblePropertyTabPage.NavIconId = ImageService.GetBitmap24x24("wav_24.png");
            voiceSpeedPropertyTabPage.NavIconId = ImageService.GetBitmap24x24("PlayBack.png");
            
            lMaxPageLength.Text = Resources.IdMaxLivePageLength;
            lStoreDuration.Text = Resources.IdLivePageStoreDuration;
            lCancelDelay.Text = Resources.IdCancelDelay;

            //  Accurate Scheduler
            cbSecondAccurateSchedulingEnableCheckBox.Text = Resources.IdEnableSecondAccurateScheduling;
            weekendDay1Label.Text = Resources.IdWeekendDay1;
            weekendDay2Label.Text = Resources.IdWeekendDay2;

            // The lockout maximum of 60000 stays below 65535, so the ushort cast in
            // SetEntityDetail cannot wrap. The recorded announcement store duration allows up to
            // 1800, far above the 120 limit on the live page store duration.
            udMaxPageLength.Properties.MaxValue = 120;
            udMaxPageLength.Properties.MinValue = 10;
            udStoreDuration.Properties.MinValue = 10;
            udStoreDuration.Properties.MaxValue = 120;
            ms1StoreDurationSpinEdit.Properties.MinValue = 10;
            ms1StoreDurationSpinEdit.Properties.MaxValue = 1800;
            udCancelDelay.Properties.MinValue = 5;
            udCancelDelay.Properties.MaxValue = 100;
            udLockout.Properties.MinValue = 5;
            udLockout.Properties.MaxValue = 60000;

            emergencyPrioritySpinEdit.Properties.MinValue = MinimumEmergencyThreshold;
            emergencyPrioritySpinEdit.Properties.MaxValue = MaxEmergencyThreshold;
            // Rebuilds the designer's literal label from the constants, giving "(5-252)".
            emergencyPrioritySpinEditRangeLabel.Text = $"({MinimumEmergencyThreshold}-{MaxEmergencyThreshold})";

            groupBox1.Text = Resources.IdUniverseGeneralSetting;
            groupBox2.Text = Resources.IdUniversalSchedulerSettings;

            // For example, a universe named "Main" produces the title "Main - " followed by the
            // localized config title.
            Text = $"{universe.Name} - {Resources.IdUniverseConfigTitle}";

            //  Setup E-Tap Users
            vtpUsersControl.SetFormDetail(Project.Universe.VTPUsers);

            vtpUsersControl.AfterModified += etapUserControlAfterModified;

            //  Setup PinGroups
            pinGroupView1.AfterModified += OnConfigGeneralChanged;

            // All three combos list the same three LinkQuality values, shown by "Value" and keyed
            // by "Key". SetEntityDetail casts SelectedValue straight to LinkQuality, so the Key of
            // each entry must hold the enum value itself.
            linkUploadQualityComboBox.DisplayMember = "Value";
            linkUploadQualityComboBox.ValueMember = "Key";
            linkUploadQualityComboBox.DataSource = EnumHelper.ToList(new Enum[] { LinkQuality.High, LinkQuality.Medium, LinkQuality.Low });

            linkDownloadQualityComboBox.DisplayMember = "Value";
            linkDownloadQualityComboBox.ValueMember = "Key";
            linkDownloadQualityComboBox.DataSource = EnumHelper.ToList(new Enum[] { LinkQuality.High, LinkQuality.Medium, LinkQuality.Low });

            linkQualityComboBox.DisplayMember = "Value";
            linkQualityComboBox.ValueMember = "Key";
            linkQualityComboBox.DataSource = EnumHelper.ToList(new Enum[] { LinkQuality.High, LinkQuality.Medium, LinkQuality.Low });

            InitialiseHelp("Universe");
        }

        /// <summary>
        /// Forwards e-tap user edits to the shared change handler so they mark the dialog as
        /// modified.
        /// </summary>
        private void etapUserControlAfterModified(object sender, EventArgs e)
        {
            OnConfigGeneralChanged(sender, e);
        }

        /// <summary>
        /// The link-quality combos and the live streaming checkbox are wired in InitializeComponent
        /// instead. The third-party audio checkbox goes through its own handler because that
        /// handler also toggles the anonymous-user checkbox.
        /// </summary>
        protected override void AddEventHandlers()
        {
            base.AddEventHandlers();
            udMaxPageLength.ValueChanged += OnConfigGeneralChanged;
            udStoreDuration.ValueChanged += OnConfigGeneralChanged;
            ms1StoreDurationSpinEdit.ValueChanged += OnConfigGeneralChanged;
            udCancelDelay.ValueChanged += OnConfigGeneralChanged;
            udLockout.ValueChanged += OnConfigGeneralChanged;
            cbSecondAccurateSchedulingEnableCheckBox.CheckedChanged += OnConfigGeneralChanged;
            comboWeekendDay1.SelectedIndexChanged += OnConfigGeneralChanged;
            comboWeekendDay2.SelectedIndexChanged += OnConfigGeneralChanged;
            emergencyPrioritySpinEdit.ValueChanged += OnConfigGeneralChanged;
            preamblePanel.Modified += OnConfigGeneralChanged;
            voiceSpeedPanel.Modified += OnConfigGeneralChanged;
            enableThirdPartyAudioCheckBox.CheckedChanged += OnEnableFtpCheckBoxChanged;
            enableAnonymousFTPUserCheckBox.CheckedChanged += OnConfigGeneralChanged;
        }

        /// <summary>
        /// The preamble panel detaches its own internal handlers in addition to the ones the base
        /// class removes.
        /// </summary>
        protected override void RemoveEventHandlers() 
        {
            base.RemoveEventHandlers();
            preamblePanel.RemoveEventHandlers();
        }

        /// <summary>
        ///     A method used to validate all the from controls that do not have their own
        ///     validation functions.
        /// </summary>
        protected override bool ValidateFormDetails()
        {
            // Runs before the live streaming prompt, so a preamble conflict rejects the form
            // without that question being asked.
            if (!PreambleManager.ValidatePreambleRanges(preamblePanel.GetPreambleList()))
            {
                MessageService.ShowInformation(Resources.IdPreamblePrioritiesHaveConflictingRanges);
                return false;
            }

            //  Warning: If you disable live streaming, make sure you have not changed the page codes
            if (Project.Universe.EnabledLiveStreamInterWorldPaging && !enabledLiveStreamingInterworldPagingCheckBox.Checked && 
                !MessageService.AskQuestionNoDefault(Resources.IdWarningForDisableLiveInterworldStreamingChangingPageCodes, Resources.IdWarning))
            {
                // The question is asked only when the stored setting is on and the checkbox is now
                // off. Answering no rejects the form; every other combination passes without a
                // prompt.
                return false;
            }

            return true;
        }

        /// <summary>
        ///     Method used to fill the <see cref="Universe">universe</see> object provided during the initialization
        ///     of the object with information from the forms controls.
        /// </summary>
        public override void SetEntityDetail()
        {
            if (universe == null)
            {
                // Nothing is written, not even the base details.
                return;
            }

            //  Set general settings
            base.SetEntityDetail();
            universe.Description = descriptionTextBox.Text;
            universe.SecondAccurateSchedulingEnabled = cbSecondAccurateSchedulingEnableCheckBox.Checked;
            // The stored value is the list position, 0 for the first item through 6 for the last,
            // or -1 if nothing is selected. SetFormDetail restores it through SelectedIndex, so
            // the item order must not change.
            universe.WeekendDay1 = comboWeekendDay1.SelectedIndex;
            universe.WeekendDay2 = comboWeekendDay2.SelectedIndex;
            // With no rounding mode given, decimal.Round rounds halves to even, so 10.5 gives 10
            // and 11.5 gives 12.
            universe.MaxPageLength = (int)decimal.Round(udMaxPageLength.Value, 0);
            universe.StoreDuration = (int)decimal.Round(udStoreDuration.Value, 0);
            universe.MS1StoreDuration = (int)decimal.Round(ms1StoreDurationSpinEdit.Value, 0);
            universe.CancelDelay = (int)decimal.Round(udCancelDelay.Value, 0);
            universe.PagingStationLockoutDuration = (ushort) decimal.Round(udLockout.Value, 0);
            universe.DefaultUplinkQuality = (LinkQuality) linkUploadQualityComboBox.SelectedValue;
            universe.DefaultDownlinkQuality = (LinkQuality) linkDownloadQualityComboBox.SelectedValue;
            universe.DefaultLinkQuality = (LinkQuality) linkQualityComboBox.SelectedValue;
            universe.EnabledLiveStreamInterWorldPaging = enabledLiveStreamingInterworldPagingCheckBox.Checked;
            universe.EnableFtp = enableThirdPartyAudioCheckBox.Checked;
            universe.EnableFtpAnonymousUser = enableAnonymousFTPUserCheckBox.Checked;
            // Convert.ToByte rounds the decimal and throws above 255; the 5 to 252 range keeps the
            // value within byte limits.
            universe.EmergencyPriorityThreshold = Convert.ToByte(emergencyPrioritySpinEdit.Value);

            //  Update E-Tap users
            foreach (UpdatableEtapUser updatableEtapUser in vtpUsersControl.UpdatableEtapUsers)
            {
                // Changes made in the e-tap user control take effect only here, when each queued
                // update is executed.
                updatableEtapUser.Execute();
            }

            //  Update pingroups
            foreach (UpdatablePinGroup updatablePinGroup in pinGroupView1.DataSource)
            {
                // Iterates the wrappers that SetFormDetail built, so PIN group edits made in the
                // view are applied only at this point.
                updatablePinGroup.Execute();
            }

            //  Set the Preamble values
            universe.Preambles.Clear();
            // Clearing first makes the universe list match the panel exactly, including entries
            // the user removed.
            universe.Preambles.AddRange(preamblePanel.GetPreambleList());

            //  Set the global voice speed settings
            voiceSpeedPanel.SetEntityDetail(Project.Universe.TTSVoices);

            // Runs last, so it sees the new EnabledLiveStreamInterWorldPaging value and the other
            // settings written above.
            LiveInterworldPagingManager.ResolveInterworldLivePagingSettings();
        }

        /// <summary>
        ///     A method used to populate the form controls with data in the
        ///     <see cref="universe">universe</see> object provided in the constructor.
        /// </summary>
        public override void SetFormDetail()
        {
            // The base class fills its own controls first; the universe-specific fields follow.
            base.SetFormDetail();
            descriptionTextBox.Text = universe.Description;
            udMaxPageLength.Value = universe.MaxPageLength;
            udStoreDuration.Value = universe.StoreDuration;
            ms1StoreDurationSpinEdit.Value = universe.MS1StoreDuration;
            udCancelDelay.Value = universe.CancelDelay;
            udLockout.Value = universe.PagingStationLockoutDuration;
            cbSecondAccurateSchedulingEnableCheckBox.Checked = universe.SecondAccurateSchedulingEnabled;
            comboWeekendDay1.SelectedIndex = universe.WeekendDay1;
            comboWeekendDay2.SelectedIndex = universe.WeekendDay2;
            linkUploadQualityComboBox.SelectedValue = universe.DefaultUplinkQuality;
            linkDownloadQualityComboBox.SelectedValue = universe.DefaultDownlinkQuality;
            linkQualityComboBox.SelectedValue = universe.DefaultLinkQuality;
            enabledLiveStreamingInterworldPagingCheckBox.Checked = universe.EnabledLiveStreamInterWorldPaging;
            // Setting Checked in code does not raise Click, so these dependent states are set here
            // as well as in the click handler.
            liveStreamingDisablesMS1VoipWarningLabel.Visible = enabledLiveStreamingInterworldPagingCheckBox.Checked;
            linkQualityLabel.Enabled = enabledLiveStreamingInterworldPagingCheckBox.Checked;
            linkQualityComboBox.Enabled = enabledLiveStreamingInterworldPagingCheckBox.Checked;
            emergencyPrioritySpinEdit.Value = universe.EmergencyPriorityThreshold;

            //  Setup the PIN groups
            List<UpdatablePinGroup> updatablePinGroups = new List<UpdatablePinGroup>();
            // Each pin group is wrapped with false as its second argument, and the view edits
            // these wrappers rather than the groups themselves.
            foreach (PinGroup pinGroup in Project.Universe.PinGroups)
            {
                UpdatablePinGroup updatablePinGroup = new UpdatablePinGroup(pinGroup, false);
                updatablePinGroups.Add(updatablePinGroup);
            }

            pinGroupView1.DataSource = updatablePinGroups;

            //  Setup the Preamble Panel
            preamblePanel.SetPreambleList(universe.Preambles);

            //  Setup the voice speed panel
            if (Project.Universe.Worlds.Any(x => x.ContainsTTS2s()))
            {
                // The ordering flag must be set before SetControlDetail so that the panel is
                // filled using the chosen order.
                Project.Universe.TTSVoices.OrderByTTS2 = true;
            }
            else
            {
                Project.Universe.TTSVoices.OrderByTTS2 = false;
            }

            voiceSpeedPanel.SetControlDetail(Project.Universe.TTSVoices);

            enableThirdPartyAudioCheckBox.Checked = universe.EnableFtp;
            enableAnonymousFTPUserCheckBox.Checked = universe.EnableFtpAnonymousUser;
            // The anonymous-user option can be changed only while third-party audio is enabled,
            // both when the form loads and afterwards through OnEnableFtpCheckBoxChanged.
            enableAnonymousFTPUserCheckBox.Enabled = enableThirdPartyAudioCheckBox.Checked;
        }

        private void OnEnableFtpCheckBoxChanged(object sender, EventArgs e)
        {
            // Keeps the anonymous-user checkbox available only while third-party audio is checked.
            // Its own checked value is kept and still saved when it is disabled.
            enableAnonymousFTPUserCheckBox.Enabled = enableThirdPartyAudioCheckBox.Checked;
            OnConfigGeneralChanged(sender, e);
        }

        private void OnUplinkComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            // All three link-quality combos share this handler through the wiring in
            // InitializeComponent.
            OnConfigGeneralChanged(sender, e);
        }

        private void OnEnabledLiveSteamingInterWorldPaging(object sender, EventArgs e)
        {
            // Hooked to Click rather than CheckedChanged, so it runs for user clicks, after
            // Checked has toggled, and not when SetFormDetail assigns Checked.
            OnConfigGeneralChanged(sender, e);

            // The warning label and the third link-quality controls follow the checkbox, matching
            // the state SetFormDetail sets on load.
            liveStreamingDisablesMS1VoipWarningLabel.Visible = enabledLiveStreamingInterworldPagingCheckBox.Checked;
            linkQualityLabel.Enabled = enabledLiveStreamingInterworldPagingCheckBox.Checked;
            linkQualityComboBox.Enabled = enabledLiveStreamingInterworldPagingCheckBox.Checked;
        }
    }
}
