/*
 * Shows the environment options in a settings panel. On construction it copies the application's
 * shared EnvironmentSettings into text boxes and check boxes, and SaveSettings copies them back.
 * SaveSettings does no checks of its own, so a caller that wants the two folder fields checked
 * calls ValidateControl first. Edits to the recent-files count are tracked through
 * HasRecentFileTextChanged. Clearing the recent-projects list acts on the shared settings at once.
 */
using System;
using System.Windows.Forms;
using Teltetia.Gui.Main;
using Teltetia.Gui.Services;
using Teltetia.Gui.Services.Settings;
using Teltetia.Resource;

namespace Teltetia.Gui.Settings
{
    public class EnvironmentSettingsPanel : System.Windows.Forms.UserControl
    {
        private EnvironmentSettings environmentSettings;
        /// <summary>
        /// Set by any edit to the recent-files box after construction and never cleared inside this
        /// class; callers read and reset it through HasRecentFileTextChanged.
        /// </summary>
        private bool hasRecentFileTextChanged = false;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox group1;
        private System.Windows.Forms.TextBox recentFilesTextBox;
        private System.Windows.Forms.Label recentlyUsedLabel;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label projectLocationLabel;
        private System.Windows.Forms.Button browseButton;
        private System.Windows.Forms.TextBox locationText;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button presetButton;
        private System.Windows.Forms.TextBox presetLocationButton;
        private System.Windows.Forms.Button clearMruButton;
        private System.Windows.Forms.CheckBox goOnlineCheckBox;
        private System.Windows.Forms.CheckBox autoOpenCheckBox;
        private System.Windows.Forms.CheckBox confirmCancelCheckBox;
        private System.Windows.Forms.CheckBox autoEnableSchedulerCheckBox;
        private System.Windows.Forms.CheckBox neverWarnAboutInterrogationCheckBox;
        private System.Windows.Forms.CheckBox showVerboseFirmwareVersionsCheckBox;

        public bool HasRecentFileTextChanged
        {
            get { return this.hasRecentFileTextChanged; }
            set { this.hasRecentFileTextChanged = value; }
        }

        /// <summary>
        /// Replacing the object does not refresh the controls. Call LoadSettings afterwards to show
        /// its values; SaveSettings writes to whichever object is set at that time.
        /// </summary>
        public EnvironmentSettings Settings
        {
            get { return this.environmentSettings; }
            set { this.environmentSettings = value; }
        }

        /// <summary>
        /// Handlers are attached only after LoadSettings, so filling the recent-files box from the
        /// stored count raises no tracked TextChanged and HasRecentFileTextChanged starts false.
        /// </summary>
        public EnvironmentSettingsPanel()
        {
            InitializeComponent();

            this.environmentSettings = SettingsService.ApplicationSettings.Environment;
            this.LoadSettings();
            this.SetHandlers();
        }

        public void LoadSettings()
        {
            this.recentFilesTextBox.Text = this.environmentSettings.MaxRecentProjects.ToString();
            this.presetLocationButton.Text = this.environmentSettings.PresetLocation;
            this.locationText.Text = this.environmentSettings.DefaultProjectLocation;
            this.goOnlineCheckBox.Checked = this.environmentSettings.ProjectGoOnline;
            this.autoOpenCheckBox.Checked = this.environmentSettings.OpenLastProject;
            this.confirmCancelCheckBox.Checked = this.environmentSettings.ConfirmCancelChanges;
            this.autoEnableSchedulerCheckBox.Checked = this.environmentSettings.AutoEnableScheduler;
            this.neverWarnAboutInterrogationCheckBox.Checked = this.environmentSettings.SkipInterrogation;
            this.showVerboseFirmwareVersionsCheckBox.Checked = this.environmentSettings.ShowFirmwareDialogVerboseOptions;
        }

        public void SaveSettings()
        {
            int _maxFiles = 0;
            // The return value is ignored; on empty or non-numeric text TryParse leaves _maxFiles
            // at 0, so "12" stores 12 but "ten" stores 0.
            int.TryParse(this.recentFilesTextBox.Text, out _maxFiles);
            this.environmentSettings.MaxRecentProjects = _maxFiles;
            this.environmentSettings.DefaultProjectLocation = this.locationText.Text;
            this.environmentSettings.PresetLocation = this.presetLocationButton.Text;
            this.environmentSettings.ProjectGoOnline = this.goOnlineCheckBox.Checked;
            this.environmentSettings.OpenLastProject = this.autoOpenCheckBox.Checked;
            this.environmentSettings.ConfirmCancelChanges = this.confirmCancelCheckBox.Checked;
            this.environmentSettings.AutoEnableScheduler = this.autoEnableSchedulerCheckBox.Checked;
            this.environmentSettings.SkipInterrogation = this.neverWarnAboutInterrogationCheckBox.Checked;
            this.environmentSettings.ShowFirmwareDialogVerboseOptions = this.showVerboseFirmwareVersionsCheckBox.Checked;
        }

        /// <summary>
        /// Empty fields pass. The project folder is checked first, and the preset folder only while
        /// everything is still valid. So at most one warning appears, and focus lands on the first
        /// missing folder with its text selected. For example, if both fields name missing folders,
        /// one warning is shown, for the project location, and the method returns false.
        /// </summary>
        public bool ValidateControl()
        {
            bool _isValid = true;
            if ((this.locationText.Text.Length > 0) && (!System.IO.Directory.Exists(this.locationText.Text)))
            {
                _isValid = false;
                MessageService.ShowWarning(string.Format(Resources.IdFolderDoesNotExist, this.locationText.Text));
                this.locationText.Select();
                this.locationText.SelectAll();
            }
            if (this.presetLocationButton.Text.Length > 0)
            {
                if ((_isValid) && (!System.IO.Directory.Exists(this.presetLocationButton.Text)))
                {
                    _isValid = false;
                    MessageService.ShowWarning(string.Format(Resources.IdFolderDoesNotExist, this.presetLocationButton.Text));
                    this.presetLocationButton.Select();
                    this.presetLocationButton.SelectAll();
                }
            }
            return _isValid;
        }

        /// <summary>
        /// The clear-list button is wired in InitializeComponent instead, so it is not subscribed
        /// here.
        /// </summary>
        private void SetHandlers()
        {
            this.browseButton.Click += new EventHandler(this.OnBrowseButtonClick);
            this.presetButton.Click += new EventHandler(this.OnPresetButtonClick);
            this.recentFilesTextBox.TextChanged += new System.EventHandler(this.OnRecentFilesTextChanged);
        }

        private void OnRecentFilesTextChanged(object sender, System.EventArgs e)
        {
            this.hasRecentFileTextChanged = true;
        }

        private void OnBrowseButtonClick(object sender, System.EventArgs e)
        {
            // The using block disposes the dialog after each use; cancelling leaves the box
            // unchanged.
            using (FolderBrowserDialog _dialog = new FolderBrowserDialog())
            {
                _dialog.Description = Resources.IdProjectLocation;
                _dialog.RootFolder = System.Environment.SpecialFolder.Desktop;
                _dialog.ShowNewFolderButton = true;

                if (_dialog.ShowDialog() == DialogResult.OK)
                {
                    this.locationText.Text = _dialog.SelectedPath;
                }
            }
        }

        private void OnPresetButtonClick(object sender, System.EventArgs e)
        {
            using (FolderBrowserDialog _dialog = new FolderBrowserDialog())
            {
                _dialog.Description = Resources.IdProjectLocation;
                _dialog.RootFolder = System.Environment.SpecialFolder.Desktop;
                _dialog.ShowNewFolderButton = true;

                if (_dialog.ShowDialog() == DialogResult.OK)
                {
                    this.presetLocationButton.Text = _dialog.SelectedPath;
                }
            }
        }

        /// <summary>
        /// Clears the list on the application's shared settings straight away, not on the Settings
        /// object and not deferred to SaveSettings, then rebuilds the main window's recent-project
        /// menu to match.
        /// </summary>
        private void OnClearMruClick(object sender, EventArgs e)
        {
            SettingsService.ApplicationSettings.Environment.RecentProjects.Clear();
            MainWindowView.MainWindow.RefreshRecentMenuCommands();
        }

        /// <summary>
        /// Disposes the component container when present, then lets the base class release the
        /// child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// All four groups dock to the top and are added to Controls in reverse, so group1, added
        /// last, sits at the top. The offsets are: group1 at 0, groupBox1 at 51, groupBox3 at
        /// 51+64=115 and groupBox2 at 115+51=166.
        /// </summary>
        private void InitializeComponent()
        {
            this.group1 = new System.Windows.Forms.GroupBox();
            this.clearMruButton = new System.Windows.Forms.Button();
            this.recentFilesTextBox = new System.Windows.Forms.TextBox();
            this.recentlyUsedLabel = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.browseButton = new System.Windows.Forms.Button();
            this.locationText = new System.Windows.Forms.TextBox();
            this.projectLocationLabel = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.showVerboseFirmwareVersionsCheckBox = new System.Windows.Forms.CheckBox();
            this.neverWarnAboutInterrogationCheckBox = new System.Windows.Forms.CheckBox();
            this.autoEnableSchedulerCheckBox = new System.Windows.Forms.CheckBox();
            this.confirmCancelCheckBox = new System.Windows.Forms.CheckBox();
            this.autoOpenCheckBox = new System.Windows.Forms.CheckBox();
            this.goOnlineCheckBox = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.presetButton = new System.Windows.Forms.Button();
            this.presetLocationButton = new System.Windows.Forms.TextBox();
            this.group1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // group1
            // 
            this.group1.Controls.Add(this.clearMruButton);
            this.group1.Controls.Add(this.recentFilesTextBox);
            this.group1.Controls.Add(this.recentlyUsedLabel);
            this.group1.Dock = System.Windows.Forms.DockStyle.Top;
            this.group1.Location = new System.Drawing.Point(0, 0);
            this.group1.Name = "group1";
            this.group1.Size = new System.Drawing.Size(395, 51);
            this.group1.TabIndex = 0;
            this.group1.TabStop = false;
            this.group1.Text = "IdRecentProjects";
            // 
            // clearMruButton
            // 
            this.clearMruButton.Location = new System.Drawing.Point(275, 16);
            this.clearMruButton.Name = "clearMruButton";
            this.clearMruButton.Size = new System.Drawing.Size(100, 23);
            this.clearMruButton.TabIndex = 4;
            this.clearMruButton.Text = "IdClearList";
            this.clearMruButton.UseVisualStyleBackColor = true;
            this.clearMruButton.Click += new System.EventHandler(this.OnClearMruClick);
            // 
            // recentFilesTextBox
            // 
            this.recentFilesTextBox.Location = new System.Drawing.Point(8, 19);
            this.recentFilesTextBox.Name = "recentFilesTextBox";
            this.recentFilesTextBox.Size = new System.Drawing.Size(46, 20);
            this.recentFilesTextBox.TabIndex = 0;
            // 
            // recentlyUsedLabel
            // 
            this.recentlyUsedLabel.AutoSize = true;
            this.recentlyUsedLabel.Location = new System.Drawing.Point(61, 22);
            this.recentlyUsedLabel.Name = "recentlyUsedLabel";
            this.recentlyUsedLabel.Size = new System.Drawing.Size(141, 13);
            this.recentlyUsedLabel.TabIndex = 1;
            this.recentlyUsedLabel.Text = "IdItemsShownRecentlyUsed";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.browseButton);
            this.groupBox1.Controls.Add(this.locationText);
            this.groupBox1.Controls.Add(this.projectLocationLabel);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 51);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(395, 64);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "IdDefaultLocations";
            // 
            // browseButton
            // 
            this.browseButton.Location = new System.Drawing.Point(350, 32);
            this.browseButton.Name = "browseButton";
            this.browseButton.Size = new System.Drawing.Size(25, 22);
            this.browseButton.TabIndex = 2;
            this.browseButton.Text = "...";
            this.browseButton.UseVisualStyleBackColor = true;
            // 
            // locationText
            // 
            this.locationText.Location = new System.Drawing.Point(8, 34);
            this.locationText.Name = "locationText";
            this.locationText.Size = new System.Drawing.Size(336, 20);
            this.locationText.TabIndex = 1;
            // 
            // projectLocationLabel
            // 
            this.projectLocationLabel.AutoSize = true;
            this.projectLocationLabel.Location = new System.Drawing.Point(8, 18);
            this.projectLocationLabel.Name = "projectLocationLabel";
            this.projectLocationLabel.Size = new System.Drawing.Size(165, 13);
            this.projectLocationLabel.TabIndex = 0;
            this.projectLocationLabel.Text = "IdPagingUniverseProjectLocation";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.showVerboseFirmwareVersionsCheckBox);
            this.groupBox2.Controls.Add(this.neverWarnAboutInterrogationCheckBox);
            this.groupBox2.Controls.Add(this.autoEnableSchedulerCheckBox);
            this.groupBox2.Controls.Add(this.confirmCancelCheckBox);
            this.groupBox2.Controls.Add(this.autoOpenCheckBox);
            this.groupBox2.Controls.Add(this.goOnlineCheckBox);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox2.Location = new System.Drawing.Point(0, 166);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(395, 152);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "IdProjectOptions";
            // 
            // showVerboseFirmwareVersionsCheckBox
            // 
            this.showVerboseFirmwareVersionsCheckBox.AutoSize = true;
            this.showVerboseFirmwareVersionsCheckBox.Location = new System.Drawing.Point(8, 129);
            this.showVerboseFirmwareVersionsCheckBox.Name = "showVerboseFirmwareVersionsCheckBox";
            this.showVerboseFirmwareVersionsCheckBox.Size = new System.Drawing.Size(183, 17);
            this.showVerboseFirmwareVersionsCheckBox.TabIndex = 6;
            this.showVerboseFirmwareVersionsCheckBox.Text = "IdShowVerboseFirmwareVersions";
            this.showVerboseFirmwareVersionsCheckBox.UseVisualStyleBackColor = true;
            // 
            // neverWarnAboutInterrogationCheckBox
            // 
            this.neverWarnAboutInterrogationCheckBox.AutoSize = true;
            this.neverWarnAboutInterrogationCheckBox.Location = new System.Drawing.Point(8, 107);
            this.neverWarnAboutInterrogationCheckBox.Name = "neverWarnAboutInterrogationCheckBox";
            this.neverWarnAboutInterrogationCheckBox.Size = new System.Drawing.Size(177, 17);
            this.neverWarnAboutInterrogationCheckBox.TabIndex = 4;
            this.neverWarnAboutInterrogationCheckBox.Text = "IdNeverWarnAboutInterrogation";
            this.neverWarnAboutInterrogationCheckBox.UseVisualStyleBackColor = true;
            // 
            // autoEnableSchedulerCheckBox
            // 
            this.autoEnableSchedulerCheckBox.AutoSize = true;
            this.autoEnableSchedulerCheckBox.Location = new System.Drawing.Point(8, 85);
            this.autoEnableSchedulerCheckBox.Name = "autoEnableSchedulerCheckBox";
            this.autoEnableSchedulerCheckBox.Size = new System.Drawing.Size(138, 17);
            this.autoEnableSchedulerCheckBox.TabIndex = 3;
            this.autoEnableSchedulerCheckBox.Text = "IdAutoEnableScheduler";
            this.autoEnableSchedulerCheckBox.UseVisualStyleBackColor = true;
            // 
            // confirmCancelCheckBox
            // 
            this.confirmCancelCheckBox.AutoSize = true;
            this.confirmCancelCheckBox.Location = new System.Drawing.Point(8, 63);
            this.confirmCancelCheckBox.Name = "confirmCancelCheckBox";
            this.confirmCancelCheckBox.Size = new System.Drawing.Size(143, 17);
            this.confirmCancelCheckBox.TabIndex = 2;
            this.confirmCancelCheckBox.Text = "IdPromptCancelChanges";
            this.confirmCancelCheckBox.UseVisualStyleBackColor = true;
            // 
            // autoOpenCheckBox
            // 
            this.autoOpenCheckBox.AutoSize = true;
            this.autoOpenCheckBox.Location = new System.Drawing.Point(8, 41);
            this.autoOpenCheckBox.Name = "autoOpenCheckBox";
            this.autoOpenCheckBox.Size = new System.Drawing.Size(116, 17);
            this.autoOpenCheckBox.TabIndex = 1;
            this.autoOpenCheckBox.Text = "IdProjectAutoOpen";
            this.autoOpenCheckBox.UseVisualStyleBackColor = true;
            // 
            // goOnlineCheckBox
            // 
            this.goOnlineCheckBox.AutoSize = true;
            this.goOnlineCheckBox.Location = new System.Drawing.Point(8, 19);
            this.goOnlineCheckBox.Name = "goOnlineCheckBox";
            this.goOnlineCheckBox.Size = new System.Drawing.Size(79, 17);
            this.goOnlineCheckBox.TabIndex = 0;
            this.goOnlineCheckBox.Text = "IdGoOnline";
            this.goOnlineCheckBox.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.presetButton);
            this.groupBox3.Controls.Add(this.presetLocationButton);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox3.Location = new System.Drawing.Point(0, 115);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(395, 51);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "IdEQFilterLocation";
            // 
            // presetButton
            // 
            this.presetButton.Location = new System.Drawing.Point(350, 17);
            this.presetButton.Name = "presetButton";
            this.presetButton.Size = new System.Drawing.Size(25, 22);
            this.presetButton.TabIndex = 1;
            this.presetButton.Text = "...";
            this.presetButton.UseVisualStyleBackColor = true;
            // 
            // presetLocationButton
            // 
            this.presetLocationButton.Location = new System.Drawing.Point(8, 19);
            this.presetLocationButton.Name = "presetLocationButton";
            this.presetLocationButton.Size = new System.Drawing.Size(336, 20);
            this.presetLocationButton.TabIndex = 0;
            // 
            // EnvironmentSettingsPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.group1);
            this.Name = "EnvironmentSettingsPanel";
            this.Size = new System.Drawing.Size(395, 337);
            this.group1.ResumeLayout(false);
            this.group1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
