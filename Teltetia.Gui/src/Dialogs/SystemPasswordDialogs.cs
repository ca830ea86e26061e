/*
 * Two password dialogs and a hardware property dialog that adds a permission-checked tab. The
 * reset dialog loads the local world's time-sync master on Load, keeps its clock running with a
 * 500 ms timer, and replaces that clock with each network update. Updates arrive only between
 * Shown and FormClosed. It shows a system identification computed from the master's time and
 * config id, and enables Unlock once the typed code passes the format check. The other dialog lets
 * the user choose a secured or unsecured system, and keeps OK disabled while a secured choice has
 * a password shorter than 4 characters.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;

using Teltetia;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Controls;
using Teltetia.Gui.Services;
using Teltetia.Gui.Security;
using Teltetia.Framework;
using Teltetia.Network.Time;
using Teltetia.Network.Services;
using Teltetia.Network.Security;
using Teltetia.Resource;
using Teltetia.BusinessLayer;

namespace Teltetia.Gui.Dialogs
{
    public class ResetSystemPasswordDialog : BaseWindowView
    {

        /// <summary>
        /// Config id of the time-sync master, captured once on Load; it stays null when no master
        /// information was found.
        /// </summary>
        private Teltetia.Network.Config.ConfigId _configId;
        
        /// <summary>
        /// Owns the timer, so disposing this container in Dispose also disposes the timer.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox currentConfigurationIdTextBox;
        private System.Windows.Forms.TextBox currentTimeSourceTextBox;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox unlockCodeTextBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button unlockButton;
        private System.Windows.Forms.TextBox systemIdentificationNumberTextBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label localTimeLabel;
        /// <summary>
        /// Ticks every 500 ms (set in InitializeComponent) to move the displayed clock forward
        /// between network updates.
        /// </summary>
        private System.Windows.Forms.Timer timer;
        
        /// <summary>
        /// Starts at KermitTime.TheEpoch, and stays there until Load finds a master or an update
        /// arrives.
        /// </summary>
        private System.DateTime _timeInWorld = KermitTime.TheEpoch;
        
        public ResetSystemPasswordDialog()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// Wraps the same field that OnTimeInWorldUpdated writes directly, so the timer and network
        /// updates share one clock value.
        /// </summary>
        private System.DateTime TimeInWorld
        {
            get 
            { 
                return _timeInWorld; 
            }
            set
            {
                _timeInWorld = value; 
            }
        }
        /// <summary>
        /// Reads the text box live. Unlock can only be pressed while the text passes the format
        /// check, so after an OK result this holds a correctly formatted code.
        /// </summary>
        public string SystemUnlockCode
        {
            get
            {
                return unlockCodeTextBox.Text;
            }
        }
        
        /// <summary>
        /// Public read with a private set. Only OnFormLoaded assigns it, from the master found at
        /// load time.
        /// </summary>
        public Teltetia.Network.Config.ConfigId ConfigId
        {
            get
            {
                return _configId;
            }
            private set
            {
                _configId = value;
            }
        }

        /// <summary>
        /// Wire up any event handlers needed to get the job done.
        /// </summary>
        private void AttachEventHandlers()
        {
            // Subscribes to a static event, so the service holds a reference to this form until
            // RemoveEventHandlers runs.
            TimesyncService.TimeInWorldUpdated += new TimeInWorldUpdatedHandler(OnTimeInWorldUpdated);
        }

        /// <summary>
        /// Detach any event handlers hooked up for the device here.
        /// </summary>
        private void RemoveEventHandlers()
        {
            // A fresh delegate still unhooks the one added on show, because delegate equality
            // compares target and method. Without this, the static service would keep calling into
            // a closed form.
            TimesyncService.TimeInWorldUpdated -= new TimeInWorldUpdatedHandler(OnTimeInWorldUpdated);
        }

        /// <summary>
        /// Handlers are attached only once the form is shown and removed on close, so updates never
        /// reach a form that isn't on screen.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            
            AttachEventHandlers();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            
            RemoveEventHandlers();
        }
        
        /// <summary>
        /// Runs once per time-sync update from any world. The parameters carry the update's world,
        /// source device, time in world and the master's config id.
        /// </summary>
        private void OnTimeInWorldUpdated(byte world, DeviceTypeId device, DateTime localGUITimeOfLastUpdate, DateTime timeInWorldAtLastUpdate, Teltetia.Network.Config.ConfigId configIdOfTimeSyncMaster)
        {
            if (this.InvokeRequired)
            {
                // The time sync event can be raised off the UI thread, so it is re-posted to the
                // UI thread; the return keeps this call from touching controls from the wrong
                // thread.
                this.BeginInvoke(new TimeInWorldUpdatedHandler(OnTimeInWorldUpdated), new object[] { world, device, localGUITimeOfLastUpdate, timeInWorldAtLastUpdate, configIdOfTimeSyncMaster });
                return;
            }
            // Updates for other worlds are ignored; only the local world's time source is shown
            // here.
            if (world == NetworkService.LocalWorldID)
            {
                // Replaces the timer's running estimate with the network's time, so drift from the
                // tick count does not build up.
                _timeInWorld = timeInWorldAtLastUpdate;
                
                currentTimeSourceTextBox.Text = device.ToString();
                currentConfigurationIdTextBox.Text = configIdOfTimeSyncMaster.ToString();
                // The identification is rebuilt from every update's time and master config id, so
                // it follows whichever device is the current time source.
                systemIdentificationNumberTextBox.Text = SystemPasswordUnlock.ComputeSystemIdentification(timeInWorldAtLastUpdate, configIdOfTimeSyncMaster);
            }
        }


        private void OnTimerTicked(object sender, EventArgs e)
        {
            // The clock is advanced locally by the timer interval between updates. With the 500 ms
            // interval, four ticks move it 2 seconds ahead. Each update from the network
            // overwrites this estimate.
            TimeInWorld = TimeInWorld.AddMilliseconds(timer.Interval);
            // Formats the clock as a resource prefix followed by the long date and the long time,
            // both in the current culture.
            localTimeLabel.Text = Resources.IdTime + ": " + TimeInWorld.ToLongDateString() + " - " + TimeInWorld.ToLongTimeString();
        }
        
        /// <summary>
        /// Initialize the dialog values.
        /// </summary>
        private void OnFormLoaded(object sender, EventArgs e)
        {
            // The timer starts before the lookup. If the lookup fails, the clock counts up from
            // KermitTime.TheEpoch.
            timer.Start();

            // This assumes the universe has at least one world and reads the first one.
            World world = Project.Universe.Worlds[0];

            // These defaults exist only because the lookup fills them by ref. They are shown only
            // when the lookup returns true.
            DeviceTypeId timeSyncMaster = new DeviceTypeId();
            DateTime timeInWorld = new DateTime();
            Teltetia.Network.Config.ConfigId configIdOfMaster = null;
            
            // When no master information is found, the text boxes stay empty and ConfigId stays
            // null.
            if (TimesyncService.GetTimeSyncMasterInformationForWorld(world.Id, ref timeSyncMaster, ref timeInWorld, ref configIdOfMaster))
            {
                // Goes through the property, so the next tick advances from this value instead of
                // from the epoch.
                TimeInWorld = timeInWorld;
                
                currentTimeSourceTextBox.Text = timeSyncMaster.ToString();
                currentConfigurationIdTextBox.Text = configIdOfMaster.ToString();
                // The same computation as in OnTimeInWorldUpdated, so the text is identical
                // whether it comes from load or from an update.
                systemIdentificationNumberTextBox.Text = SystemPasswordUnlock.ComputeSystemIdentification(timeInWorld, configIdOfMaster);

                // ConfigId is set only here. Later updates refresh the displayed fields but leave
                // this value as it was.
                ConfigId = configIdOfMaster;
            }
        }

        /// <summary>
        /// Runs on every edit of the unlock code, so the button state always matches the current
        /// text.
        /// </summary>
        private void OnSystemUnlockCodeTextChanged(object sender, EventArgs e)
        {
            // Unlock is enabled only for a correctly formatted code. The button carries
            // DialogResult.OK, so pressing it closes the dialog and the caller then reads
            // SystemUnlockCode.
            if (SystemPasswordUnlock.ValidateBackdoorPasswordFormat(unlockCodeTextBox.Text) == true)
            {
                // Enabling the button is the only way to return OK from this dialog, because it is
                // the control that carries DialogResult.OK.
                unlockButton.Enabled = true;
            }
            else
            {
                unlockButton.Enabled = false;
            }
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed parts are released only on an explicit dispose. The base class is called in
            // both cases.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Method for InitializeComponent.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.systemIdentificationNumberTextBox = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.currentConfigurationIdTextBox = new System.Windows.Forms.TextBox();
            this.currentTimeSourceTextBox = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.unlockCodeTextBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.unlockButton = new System.Windows.Forms.Button();
            this.localTimeLabel = new System.Windows.Forms.Label();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(107, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "IdCurrentTimeSource";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 51);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(121, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "IdCurrentConfigurationId";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.systemIdentificationNumberTextBox);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.currentConfigurationIdTextBox);
            this.groupBox1.Controls.Add(this.currentTimeSourceTextBox);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(599, 109);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "IdSystemInformation";
            // 
            // systemIdentificationNumberTextBox
            // 
            this.systemIdentificationNumberTextBox.Location = new System.Drawing.Point(178, 74);
            this.systemIdentificationNumberTextBox.Name = "systemIdentificationNumberTextBox";
            this.systemIdentificationNumberTextBox.ReadOnly = true;
            this.systemIdentificationNumberTextBox.Size = new System.Drawing.Size(415, 20);
            this.systemIdentificationNumberTextBox.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 77);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(147, 13);
            this.label4.TabIndex = 4;
            this.label4.Text = "IdSystemIdentificationNumber";
            // 
            // currentConfigurationIdTextBox
            // 
            this.currentConfigurationIdTextBox.Location = new System.Drawing.Point(178, 48);
            this.currentConfigurationIdTextBox.Name = "currentConfigurationIdTextBox";
            this.currentConfigurationIdTextBox.ReadOnly = true;
            this.currentConfigurationIdTextBox.Size = new System.Drawing.Size(415, 20);
            this.currentConfigurationIdTextBox.TabIndex = 3;
            // 
            // currentTimeSourceTextBox
            // 
            this.currentTimeSourceTextBox.Location = new System.Drawing.Point(178, 22);
            this.currentTimeSourceTextBox.Name = "currentTimeSourceTextBox";
            this.currentTimeSourceTextBox.ReadOnly = true;
            this.currentTimeSourceTextBox.Size = new System.Drawing.Size(415, 20);
            this.currentTimeSourceTextBox.TabIndex = 2;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.unlockCodeTextBox);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Location = new System.Drawing.Point(12, 127);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(599, 52);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "IdSystemPasswordReset";
            // 
            // unlockCodeTextBox
            // 
            this.unlockCodeTextBox.Location = new System.Drawing.Point(178, 19);
            this.unlockCodeTextBox.Name = "unlockCodeTextBox";
            this.unlockCodeTextBox.Size = new System.Drawing.Size(415, 20);
            this.unlockCodeTextBox.TabIndex = 4;
            this.unlockCodeTextBox.TextChanged += new System.EventHandler(this.OnSystemUnlockCodeTextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 24);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(155, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "IdSystemPasswordUnlockCode";
            // 
            // unlockButton
            // 
            this.unlockButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.unlockButton.Enabled = false;
            this.unlockButton.Location = new System.Drawing.Point(536, 185);
            this.unlockButton.Name = "unlockButton";
            this.unlockButton.Size = new System.Drawing.Size(75, 23);
            this.unlockButton.TabIndex = 5;
            this.unlockButton.Text = "IdUnlock";
            this.unlockButton.UseVisualStyleBackColor = true;
            // 
            // localTimeLabel
            // 
            this.localTimeLabel.AutoSize = true;
            this.localTimeLabel.Location = new System.Drawing.Point(18, 190);
            this.localTimeLabel.Name = "localTimeLabel";
            this.localTimeLabel.Size = new System.Drawing.Size(30, 13);
            this.localTimeLabel.TabIndex = 6;
            this.localTimeLabel.Text = "Time";
            // 
            // timer
            // 
            this.timer.Interval = 500;
            this.timer.Tick += new System.EventHandler(this.OnTimerTicked);
            // 
            // ResetSystemPasswordDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(623, 220);
            this.Controls.Add(this.localTimeLabel);
            this.Controls.Add(this.unlockButton);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.helpProvider.SetHelpKeyword(this, "Place Holder");
            this.helpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.KeywordIndex);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ResetSystemPasswordDialog";
            this.helpProvider.SetShowHelp(this, true);
            this.Text = "IdResetSystemPassword";
            this.Load += new System.EventHandler(this.OnFormLoaded);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
    /// <summary>
    /// A base dialog for putting up and managing hardware properties.  
    /// Unlike its parent, this dialog allows for Zone Controls
    /// to be shown to users who have permission for them.
    /// </summary>
    public class HardwarePropertyViewDialogWithZoneControl : HardwarePropertyViewDialog
    {
        /// <summary>
        /// Protected so that derived dialogs can read whether zone live control is permitted. It is
        /// recomputed on every ApplySecuritySettings call.
        /// </summary>
        protected bool _zoneControlAllowed;
        /// <summary>
        /// Standard constructor for the dialog.
        /// </summary>
        public HardwarePropertyViewDialogWithZoneControl()
            : base()
        { }

        /// <summary>
        /// Constructor that takes the device.
        /// </summary>
        /// <param name="device"></param>
        public HardwarePropertyViewDialogWithZoneControl(HardwareDevice device)
            : base(device) { }
        /// <summary>
        /// Both the flag and the tab are set on every call, so a user whose permission is removed
        /// loses the tab again.
        /// </summary>
        protected override void ApplySecuritySettings()
        {
            // The parent's settings are applied first, and the tab decision below follows them.
            base.ApplySecuritySettings();
            // Permission is checked against the feature type, so this tab follows the current
            // user's rights for that one feature.
            if (SecurityService.CurrentUserHasPermissionForFeature(typeof(PropertyDialogsEditZoneLiveControlFeature)))
            {
                _zoneControlAllowed = true;
                ShowAudioLiveControlTab();
            }
            else
            {
                _zoneControlAllowed = false;
                HideAudioLiveControlTab();
            }
        }
    }
}



namespace Teltetia.Gui.Dialogs
{
    /// <summary>
    /// Collects the security choice and the password. Both are read back through the radio button
    /// state and SystemPassword.
    /// </summary>
    public class SystemPasswordDialog : BaseWindowView
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox systemPasswordTextBox;
        private System.Windows.Forms.RadioButton systemIsUnsecuredRadioButton;
        private System.Windows.Forms.RadioButton systemIsSecuredRadioButton;
        private System.Windows.Forms.Label systemPasswordLabel;
        private DialogButtons dialogButtons;

        public SystemPasswordDialog()
        {
            InitializeComponent();
            // The icon is set after InitializeComponent, so it replaces any icon the designer set
            // up.
            Icon = ImageService.GetIcon("security.ico");
            // The designer already checks this button. Setting Checked to the same value raises no
            // CheckedChanged, so the handler is called directly to sync visibility and the OK
            // state.
            systemIsSecuredRadioButton.Checked = true;
            this.OnSpecifySystemPasswordCheckedChanged(null, EventArgs.Empty);
            this.ValidateSystemPasswordLength();
        }
        /// <summary>
        /// The text is returned even when the unsecured choice is active, because switching choices
        /// only hides the box and never clears it.
        /// </summary>
        public string SystemPassword
        {
            get { return systemPasswordTextBox.Text; }
            set { systemPasswordTextBox.Text = value; }
        }

        private void OnSpecifySystemPasswordCheckedChanged(object sender, EventArgs e)
        {
            // Only the secured button is wired up. Radio buttons in one container uncheck each
            // other, so this handler runs on both transitions.
            systemPasswordTextBox.Visible = systemIsSecuredRadioButton.Checked;
            systemPasswordLabel.Visible = systemIsSecuredRadioButton.Checked;
            // Moves focus to the password box so that the user can type right away after choosing
            // the secured option.
            systemPasswordTextBox.Select();
            ValidateSystemPasswordLength();
        }

        private void OnSystemPasswordTextBoxTextChanged(object sender, EventArgs e)
        {
            // Each keystroke rechecks the length, so OK turns on as soon as the fourth character
            // is typed.
            ValidateSystemPasswordLength();
        }
        
        private void ValidateSystemPasswordLength()
        {
            // A secured system needs a password of at least 4 characters; "abc" disables OK and
            // "abcd" enables it. The text box limits input to 25 characters. An unsecured system
            // always allows OK, whatever text remains.
            if (systemIsSecuredRadioButton.Checked && systemPasswordTextBox.Text.Length <= 3)
            {
                dialogButtons.ButtonOk.Enabled = false;
            }
            else
            {
                dialogButtons.ButtonOk.Enabled = true;
            }
        }

        /// <summary>
        /// The same disposal pattern as the reset dialog. Here the container holds no timer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a masked password box limited to 25 characters, and the two radio
        /// buttons. It also adds an OK/Cancel/Help button bar docked at the bottom. Both the box
        /// and its label start hidden until the constructor syncs them with the radio state.
        /// </summary>
        private void InitializeComponent()
        {
            this.systemPasswordTextBox = new System.Windows.Forms.TextBox();
            this.systemIsUnsecuredRadioButton = new System.Windows.Forms.RadioButton();
            this.systemIsSecuredRadioButton = new System.Windows.Forms.RadioButton();
            this.systemPasswordLabel = new System.Windows.Forms.Label();
            this.dialogButtons = new Teltetia.Gui.Controls.DialogButtons();
            this.SuspendLayout();
            // 
            // systemPasswordTextBox
            // 
            this.systemPasswordTextBox.Location = new System.Drawing.Point(209, 35);
            this.systemPasswordTextBox.Name = "systemPasswordTextBox";
            this.systemPasswordTextBox.Size = new System.Drawing.Size(150, 20);
            this.systemPasswordTextBox.TabIndex = 2;
            this.systemPasswordTextBox.UseSystemPasswordChar = true;
            this.systemPasswordTextBox.Visible = false;
            this.systemPasswordTextBox.TextChanged += new System.EventHandler(this.OnSystemPasswordTextBoxTextChanged);
            this.systemPasswordTextBox.MaxLength = 25;
            // 
            // systemIsUnsecuredRadioButton
            // 
            this.systemIsUnsecuredRadioButton.AutoSize = true;
            this.systemIsUnsecuredRadioButton.Location = new System.Drawing.Point(12, 12);
            this.systemIsUnsecuredRadioButton.Name = "systemIsUnsecuredRadioButton";
            this.systemIsUnsecuredRadioButton.Size = new System.Drawing.Size(128, 17);
            this.systemIsUnsecuredRadioButton.TabIndex = 5;
            this.systemIsUnsecuredRadioButton.Text = "IdSystemIsUnsecured";
            this.systemIsUnsecuredRadioButton.UseVisualStyleBackColor = true;
            // 
            // systemIsSecuredRadioButton
            // 
            this.systemIsSecuredRadioButton.AutoSize = true;
            this.systemIsSecuredRadioButton.Checked = true;
            this.systemIsSecuredRadioButton.Location = new System.Drawing.Point(209, 12);
            this.systemIsSecuredRadioButton.Name = "systemIsSecuredRadioButton";
            this.systemIsSecuredRadioButton.Size = new System.Drawing.Size(116, 17);
            this.systemIsSecuredRadioButton.TabIndex = 6;
            this.systemIsSecuredRadioButton.TabStop = true;
            this.systemIsSecuredRadioButton.Text = "IdSystemIsSecured";
            this.systemIsSecuredRadioButton.UseVisualStyleBackColor = true;
            this.systemIsSecuredRadioButton.CheckedChanged += new System.EventHandler(this.OnSpecifySystemPasswordCheckedChanged);
            // 
            // systemPasswordLabel
            // 
            this.systemPasswordLabel.AutoSize = true;
            this.systemPasswordLabel.Location = new System.Drawing.Point(12, 38);
            this.systemPasswordLabel.Name = "systemPasswordLabel";
            this.systemPasswordLabel.Size = new System.Drawing.Size(153, 13);
            this.systemPasswordLabel.TabIndex = 7;
            this.systemPasswordLabel.Text = "IdPleaseEnterSystemPassword";
            this.systemPasswordLabel.Visible = false;
            // 
            // dialogButtons
            // 
            this.dialogButtons.ButtonWidth = 75;
            this.dialogButtons.DialogController = true;
            this.dialogButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dialogButtons.Location = new System.Drawing.Point(0, 67);
            this.dialogButtons.Name = "dialogButtons";
            this.dialogButtons.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.dialogButtons.Size = new System.Drawing.Size(375, 37);
            this.dialogButtons.TabIndex = 8;
            this.dialogButtons.VisibleButtons = Teltetia.Gui.Controls.StandardButtons.OkCancelHelp;
            // 
            // SystemPasswordDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(375, 104);
            this.Controls.Add(this.dialogButtons);
            this.Controls.Add(this.systemPasswordLabel);
            this.Controls.Add(this.systemIsSecuredRadioButton);
            this.Controls.Add(this.systemIsUnsecuredRadioButton);
            this.Controls.Add(this.systemPasswordTextBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.helpProvider.SetHelpKeyword(this, "Place Holder");
            this.helpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.KeywordIndex);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SystemPasswordDialog";
            this.helpProvider.SetShowHelp(this, true);
            this.Text = "IdSpecifyCurrentNetworkSecuritySettings";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
