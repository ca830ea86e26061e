using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraLayout;
using DevExpress.XtraTab;
using System.ComponentModel;
using System.Windows.Forms;
using Teltetia.Gui.Commands;
using Teltetia.Gui.Controls;
using Teltetia.Gui.Dialogs;
using Teltetia.Gui.Security;
using Teltetia.Gui.Services;
using Teltetia.Core;
using Teltetia.Network.Services;
using Teltetia.Resource;
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Commands;

/// <summary>
/// In the interests of keeping a common base for all property dialogs, it might be a good idea not to
/// use scroll bars in property dialogs but to use TabControl with icons for the tabs that represent the
/// property category. Icon tabs would get small enough yet be visually distinct and a lot more useful
/// than vertically scrolling around the available property space.
/// </summary>

namespace Teltetia.Gui.Base
{
    public partial class BasePropertyView : BaseWindowView
    {
        /// <summary>
        /// UniverseEntity object this dialog is designed to represent/edit.
        /// </summary>
        private UniverseEntity universeEntity;

        /// <summary>
        /// Flag indicating whether changing controls upon this dialog should be flagged as user changes of state or
        /// simply records of the current state. This flag will return true when this dialog is initialising.
        /// </summary>
        private bool ignoreModifiedFlags;

        /// <summary>
        /// Flag indicating whether this dialog is currently applying/saving the user changes.
        /// </summary>
        private bool applyingChanges;

        /// <summary>
        /// Flag indicating whether this dialog has been modified in live control and needs the user config updated.
        /// </summary>
        private bool liveControlModified;

        /// <summary>
        /// Flag indicating whether this dialog has been modified and needs the user config updated.
        /// </summary>
        private bool configModified;

        /// <summary>
        /// Flag indicating whether this dialog has been modified and needs the user schedule updated.
        /// </summary>
        private bool scheduleModified;

        /// <summary>
        /// Flag indicating whether this dialog has been modified and needs the user zone config updated.
        /// </summary>
        private bool zoneModified;

        /// <summary>
        /// Flag indicating whether this dialog is currently applying changes pushed by live control.
        /// </summary>
        protected bool insideLiveUpdate = false;

        /// <summary>
        /// Flag indicating whether the user is sure they want to cancel pending changes.
        /// </summary>
        private bool userConfirmedCancelChanges = false;

        /// <summary>
        /// A string containing the base XML name for any children of this dialog
        /// to use when referencing the Menu.Tools.xml file. Subclasses will override this.
        /// </summary>
        protected string xmlMenuToolClassName = "BasePropertyView";

        /// <summary>
        /// Zero parameter constructor used by ReSharper, the DevExpress ViewRepository, 
        /// and anything else screwing around with the class, expects this default constructor,
        /// to be present... </rant>
        /// </summary>
        public BasePropertyView()
        {
            // Designer Initialise
            InitializeComponent();
        }

        /// <summary>
        /// Primary constructor for this Base Property view..
        /// </summary>
        /// <param name="universeEntity">UniverseEntity Object.</param>
        public BasePropertyView(UniverseEntity universeEntity)
            : this()
        {
            // Remember the associated entity..
            this.universeEntity = universeEntity;

            // Ignore design-mode..
            if (DesignMode == false)
            {
                // Sanity first.. ;)
                deviceDialogStateIndicator.Reset();

                // Flag the fact that we don't want the Event Controllers to receive any events as we build this dialog..
                ignoreModifiedFlags = true;

                // Set some universally used strings cos they're provided by the Common Item Strings resource file...
                layoutControlItemName.Text = Resources.IdName;
                layoutControlItemDescription.Text = Resources.IdDescription;
                layoutControlItemId.Text = Resources.IdId;

                // Make sure the name textbox gets focus when the form opens..
                ActiveControl = deviceNameTextBox;

                // Add an event handler to indicate when the dialog has opened fully...
                Shown += OnBasePropertyViewShown;
            } // if DesignMode
        }

        /// <summary>
        /// Property to indicate whether changing controls upon this dialog should be flagged as user changes of state or
        /// simply records of the current state. This flag will return true when this dialog is initialising.
        /// </summary>
        protected bool IgnoreModifiedFlags
        {
            get { return ignoreModifiedFlags; }
            set { ignoreModifiedFlags = value; }
        }

        /// <summary>
        /// Property to indicate whether this dialog has been modified and needs the user config updated.
        /// </summary>
        public bool ZoneModified
        {
            get { return zoneModified; }
            set
            {
                // Ignore if desired..
                if (IgnoreModifiedFlags)
                {
                    return;
                }

                // Check to see if we actually need to compute something...
                if (zoneModified != value)
                {
                    // Set the internal flag
                    zoneModified = value;

                    // Update the state indicator..
                    deviceDialogStateIndicator.ZoneChanged = zoneModified;

                    // Push event to subscribers...
                    OnZoneModifiedChanged();
                }
                else
                {
                    // Set the internal flag
                    zoneModified = value;

                    // Update the state indicator..
                    deviceDialogStateIndicator.ZoneChanged = zoneModified;
                }
            }
        }

        /// <summary>
        /// Property to indicate whether this dialog has been modified and needs the user schedule updated.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes",
        Justification = "Including a non-private setter to allow overriding of these details from dialog children.")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "False positive. Code Analysis doesn't recognise this.")]
        public bool ScheduleModified
        {
            get { return scheduleModified; }
            set
            {
                // Ignore if desired..
                if (IgnoreModifiedFlags)
                {
                    return;
                }

                // Check to see if we actually need to compute something...
                if (scheduleModified != value)
                {
                    // Set the internal flag
                    scheduleModified = value;

                    // Update the state indicator..
                    deviceDialogStateIndicator.ScheduleChanged = scheduleModified;

                    // Push event to subscribers...
                    OnScheduleModifiedChanged();
                }
                else
                {
                    // Set the internal flag
                    scheduleModified = value;

                    // Update the state indicator..
                    deviceDialogStateIndicator.ScheduleChanged = scheduleModified;
                }
            }
        }

        /// <summary>
        /// Property to indicate whether this dialog has been modified and needs the user config updated.
        /// </summary>
        public bool ConfigModified
        {
            get { return configModified; }
            set
            {
                // Ignore if desired..
                if (IgnoreModifiedFlags)
                {
                    return;
                }

                // Check to see if we actually need to compute something...
                if (configModified != value)
                {
                    // Set the internal flag
                    configModified = value;

                    // Update the state indicator..
                    deviceDialogStateIndicator.ConfigChanged = configModified;

                    // Push event to subscribers...
                    OnConfigModifiedChanged();
                }
                else
                {
                    // Set the internal flag
                    configModified = value;

                    // Update the state indicator..
                    deviceDialogStateIndicator.ConfigChanged = configModified;
                }
            }
        }

        /// <summary>
        /// Property to indicate whether this dialog has been modified in live control and needs the user config updated.
        /// </summary>
        public bool LiveControlModified
        {
            get { return liveControlModified; }
            set
            {
                // Ignore if desired..
                if (IgnoreModifiedFlags)
                {
                    return;
                }

                // Check to see if we actually need to compute something...
                if (liveControlModified != value)
                {
                    // Set the internal flag
                    liveControlModified = value;

                    // Update the state indicator..
                    deviceDialogStateIndicator.LiveControlChanged = liveControlModified;

                    // Push event to subscribers...
                    OnLiveControlModifiedChanged();
                }
                else
                {
                    // Set the internal flag
                    liveControlModified = value;

                    // Update the state indicator..
                    deviceDialogStateIndicator.LiveControlChanged = liveControlModified;
                }
            }
        }

        /// <summary>
        /// Property indicating whether this form has been modified in any way..
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AnyModifications
        {
            // Covers all four categories, so a change in any one of them triggers the save or
            // discard prompts on close.
            get { return liveControlModified || configModified || scheduleModified || zoneModified; }
        }

        /// <summary>
        /// Property allowing direct access to the main tab control, should this be required...
        /// </summary>
        protected XtraTabPage MainTab { get { return tabMain; } }

        /// <summary>
        /// Property indiciating whether this dialog is currently applying changes.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected bool ApplyingChanges
        {
            get { return applyingChanges; }
        }

        /// <summary>
        /// Restores the window if it is minimised, shows it and brings it to the front.
        /// </summary>
        public void MakeVisible()
        {
            if (WindowState == FormWindowState.Minimized)
                WindowState = FormWindowState.Normal;
            Show();
            // help bring the window into focus at the same time for fullscreen
            BringToFront();
        }

        /// <summary>
        /// Method which will apply the current modified status to the entity being edited and
        /// flag the pending config and live control changes.
        /// </summary>
        /// <returns>true, if the changes were applied correctly; else false.</returns>
        public bool ApplyChanges()
        {
            // Scheduler changes..
            if (scheduleModified || configModified || liveControlModified || zoneModified)
            {
                // Entity details are copied from the form before the update command runs, so the
                // command works with the edited values.
                SetEntityDetail();
                // The second argument is true only when config or live control changed, so a
                // schedule-only change passes false.
                UpdateCoreCommand.Execute(universeEntity, configModified || liveControlModified);
            }

            // The modified flags are not cleared here; callers that keep the form open after
            // applying must reset them themselves.
            if (configModified)
            {
                ConfigServerService.ConfigChangeMade();

                Project.Universe.ConfigChangeMade = true;
            }

            if (liveControlModified)
            {
                ConfigServerService.LiveControlChangeMade();

                Project.Universe.LiveControlChangeMade = true;
            }

            // All is well..
            return true;
        }

        /// <summary>
        /// Simple method to hide the id controls on the dialog.
        /// </summary>
        protected void HideIdControls()
        {
            layoutControlItemId.HideToCustomization();
        }

        /// <summary>
        /// How we handle Modified events for LiveControl Changes..
        /// </summary>
        /// <param name="sender">The Object responsible for this event.</param>
        /// <param name="e">The parameters of this event.</param>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "e", Justification = "Not using the EventArgs because this is just a flag test."), SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "sender", Justification = "Not using the Sender because this is just a flag test.")]
        protected virtual void OnLiveControlGeneralChanged(object sender, EventArgs e)
        {
            LiveControlModified = true;
        }

        /// <summary>
        /// How we handle Modified events for Config Changes..
        /// </summary>
        /// <param name="sender">The Object responsible for this event.</param>
        /// <param name="e">The parameters of this event.</param>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "e", Justification = "Not using the EventArgs because this is just a flag test."), SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "sender", Justification = "Not using the Sender because this is just a flag test.")]
        protected virtual void OnConfigGeneralChanged(object sender, EventArgs e)
        {
            ConfigModified = true;
        }

        /// <summary>
        /// How we handle Modified events for Schedule Changes..
        /// </summary>
        /// <param name="sender">The Object responsible for this event.</param>
        /// <param name="e">The parameters of this event.</param>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "e", Justification = "Not using the EventArgs because this is just a flag test."), SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "sender", Justification = "Not using the Sender because this is just a flag test.")]
        protected virtual void OnScheduleChanged(object sender, EventArgs e)
        {
            ScheduleModified = true;
        }

        /// <summary>
        /// How we handle Modified events for Zone Changes..
        /// </summary>
        /// <param name="sender">The Object responsible for this event.</param>
        /// <param name="e">The parameters of this event.</param>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "e", Justification = "Not using the EventArgs because this is just a flag test."), SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "sender", Justification = "Not using the Sender because this is just a flag test.")]
        protected virtual void OnZoneChanged(object sender, EventArgs e)
        {
            ZoneModified = true;
        }

        /// <summary>
        /// Simple virtual method, to allow extended classes to add event handlers to their local interface
        /// objects, such as cell editors, each of which could be handled in a different subclass method.
        /// </summary>
        protected virtual void AddEventHandlers()
        {
        }

        /// <summary>
        /// Simple virtual method, to allow extended classes to remove event handlers from their local
        /// interface objects, such as cell editors, each of which could be handled in a different 
        /// subclass method.
        /// </summary>
        protected virtual void RemoveEventHandlers()
        {
        }

        /// <summary>
        /// Virtual method for arranging this form with LayoutControl.
        /// </summary>
        protected virtual void LayoutForm()
        {
        }

        /// <summary>
        /// Virtual method to allow us to determine if controls should be shown at all.
        /// </summary>
        /// <returns>True if the dialog should show live control changes, false otherwise.</returns>
        protected virtual bool DialogIsLiveControllable()
        {
            // Live control requires both a network connection and completed security verification;
            // losing either one hides live control.
            return NetworkService.Online && NetworkService.IsSecurityVerified;
        }

        /// <summary>
        /// Simple method to apply security settings based on the current user.
        /// </summary>
        protected virtual void ApplySecuritySettings()
        {
            // Without the edit configuration permission, the name, description and ID fields are
            // read-only and saving is marked restricted. That restriction also makes cancel and
            // close skip the discard prompt.
            if (SecurityService.CurrentUserHasPermissionForFeature(typeof(PropertyDialogsEditConfigurationFeature)))
            {
                deviceNameTextBox.Enabled = true;
                descriptionTextBox.Enabled = true;
                cbId.Enabled = true;
                deviceDialogStateIndicator.SaveRestricted = false;
                deviceDialogStateIndicator.SaveEnabled = true;
            }
            else
            {
                deviceNameTextBox.Enabled = false;
                descriptionTextBox.Enabled = false;
                cbId.Enabled = false;
                deviceDialogStateIndicator.SaveEnabled = false;
                deviceDialogStateIndicator.SaveRestricted = true;
            }
        }

        /// <summary>
        /// Validation routine for this form's details.
        /// </summary>
        /// <returns>True if the details validate, false otherwise.</returns>
        protected virtual bool ValidateFormDetails()
        {
            return true;
        }

        /// <summary>
        /// Form closing method, which children may override to enable form specific events. Setting 'e.Cancel'
        /// keeps the form open.
        /// </summary>
        /// <param name="e">FormClosingEventArgs object, within which, the CloseReason can be obtained. Check 'e' for CloseReason and act appropriately.</param>
        protected virtual void FormIsClosing(FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// Simple FormLoad event handler, so we can ensure all controls are ready when we initialise
        /// the dialog..
        /// </summary>
        /// <param name="sender">The object responsibile for this event.</param>
        /// <param name="e">The parameters of this event.</param>
        protected override void FormLoad(object sender, EventArgs e)
        {
            // The base load runs first, then layout, then form values, then security, then
            // handlers. Handlers are attached last so that filling the controls raises no change
            // events, and security is applied after the values are set so that enabled states are
            // not overwritten.
            base.FormLoad(sender, e);

            // Ignore design-mode..
            if (DesignMode == false)
            {
                // Layout the form with help from LayoutControl..
                LayoutForm();

                // Set the form detail based on the associated entity..
                SetFormDetail();

                // Apply user security settings
                ApplySecuritySettings();

                // Add all required event handlers..
                AttachEventHandlers();

                // Add any children dialog specific event handlers...
                AddEventHandlers();
            } // if DesignMode
        }

        /// <summary>
        /// Simple FormClosing event handler, so we can safely destroy the dialog as it closes..
        /// </summary>
        /// <param name="e">The parameters of this event.</param>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Shutdown and Task Manager closes pass straight to the base class, with no prompt and
            // no handler removal.
            switch (e.CloseReason)
            {
                case CloseReason.WindowsShutDown:
                case CloseReason.TaskManagerClosing:
                    {
                        // Emergency shutdown due to Windows falling over, so don't bother trying to
                        // save any pending changes..
                        base.OnFormClosing(e);
                    }
                    break;

                case CloseReason.FormOwnerClosing:
                case CloseReason.ApplicationExitCall:
                    {
                        // Starts as true so that a close with nothing pending, a restricted save
                        // or an already confirmed discard goes straight through without a prompt.
                        var applyChanges = true;

                        // If changes are pending, ask the user if they want to save these changes..
                        if (!deviceDialogStateIndicator.SaveRestricted && !userConfirmedCancelChanges && AnyModifications)
                        {
                            // Cancel is the default button, so pressing Enter by accident keeps
                            // the form open rather than saving or discarding. Yes saves only if
                            // validation passes; a failed validation keeps the form open with the
                            // changes still pending.
                            switch (MessageBox.Show(Resources.IdWouldYouLikeToSaveTheseChanges, Resources.IdThisDialogContainsUnsavedChanges,
                                                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button3))
                            {
                                case DialogResult.Yes:
                                    {
                                        // Raised around validation and apply so subclasses can
                                        // tell, through ApplyingChanges, that their checks are
                                        // running as part of a save.
                                        applyingChanges = true;

                                        if (ValidateFormDetails())
                                        {
                                            ApplyChanges();
                                            applyChanges = true;
                                        }
                                        else
                                        {
                                            applyChanges = false;
                                        }

                                        applyingChanges = false;
                                    }
                                    break;
                                case DialogResult.No:
                                    {
                                        applyChanges = true;
                                    }
                                    break;
                                case DialogResult.Cancel:
                                    {
                                        applyChanges = false;
                                    }
                                    break;
                            }
                        }

                        if (applyChanges)
                        {
                            // All is well..
                            base.OnFormClosing(e);
                        }
                        else
                        {
                            // User changed mind at the last minute and cancelled the close..
                            e.Cancel = true;
                        }
                    }
                    // Returns here so owner or application closes skip the discard confirmation,
                    // FormIsClosing, RemoveEventHandlers and ClosePropertyDialogFor that a user
                    // close runs below.
                    return;
            }

            // A user without save rights can never keep their edits, so their close is treated as
            // an already confirmed discard and no question is asked.
            if (deviceDialogStateIndicator.SaveRestricted)
            {
                userConfirmedCancelChanges = true;
            }

            // Set by Apply or an earlier confirmation, this flag stops the user being asked twice
            // in one close, for example after the Cancel button already asked and then called
            // Close.
            if (userConfirmedCancelChanges || UserIsSureTheyWishToCancelPendingChanges())
            {
                // In case people want to override any of this behaviour.. 
                FormIsClosing(e);
                // A subclass may set e.Cancel in FormIsClosing to keep the form open; handlers
                // stay attached and the dialog stays registered in that case.
                if (!e.Cancel)
                {
                    // Remove any event handlers..
                    RemoveEventHandlers();

                    // User wants to discard their changes..
                    DialogController.ClosePropertyDialogFor(universeEntity);

                    // All is well..
                    base.OnFormClosing(e);
                }
            }
            else
            {
                // User changed mind at the last minute and cancelled the close..
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Virtual method which will apply the current modified status to that of the entity being edited.
        /// This method is called prior to saving the dialog state. All subclasses which alter this behaviour should
        /// call this method.
        /// </summary>
        public virtual void SetEntityDetail()
        {
            // Apply the main details..
            if (universeEntity != null)
            {
                // Only the name is written back; the description and ID are left to subclasses
                // that override this method.
                universeEntity.Name = deviceNameTextBox.Text;
            }
        }

        /// <summary>
        /// Virtual method which is called to initialise this dialog, by setting the interface controls
        /// to the values used within the associated entity...
        /// </summary>
        public virtual void SetFormDetail()
        {
            // Set the main details..
            if (universeEntity != null)
            {
                deviceNameTextBox.Text = universeEntity.Name;
            }
        }

        /// <summary>
        /// Virtual method to cancel dialog changes..
        /// </summary>
        public virtual void Cancel()
        {
            // Goes through OnFormClosing, which skips the prompt when the caller has already
            // confirmed or the user may not save.
            Close();
        }

        /// <summary>
        /// Handler for the Apply button.
        /// </summary>
        /// <param name="sender">Object that sends the eevnt.</param>
        /// <param name="e">EventArgs object for this event.</param>
        private void OnButtonApplyClicked(object sender, EventArgs e)
        {
            applyingChanges = true;

            // Validate all details before saving.
            if (ValidateFormDetails())
            {
                ApplyChanges();
                // Marks the discard as confirmed so the Close below does not ask about the changes
                // that were just saved, since the modified flags are not cleared here.
                userConfirmedCancelChanges = true;
                Close();
            }

            // Also reached when validation fails, so the form stays open and the flag is cleared
            // for the next attempt.
            applyingChanges = false;
        }

        /// <summary>
        /// Handler for the Cancel button.
        /// </summary>
        /// <param name="sender">Object that sends the eevnt.</param>
        /// <param name="e">EventArgs object for this event.</param>
        private void OnButtonCancelClicked(object sender, EventArgs e)
        {
            // Users without save rights cancel without a prompt, because nothing they changed
            // could be saved anyway.
            if (deviceDialogStateIndicator.SaveRestricted || UserIsSureTheyWishToCancelPendingChanges())
            {
                Cancel();
            }
        }

        /// <summary>
        /// Method to determine if the user really wants to cancel their pending changes.
        /// </summary>
        /// <returns>True if there are no pending changes, or the user confirms that they want to cancel pending changes. False otherwise.</returns>
        private bool UserIsSureTheyWishToCancelPendingChanges()
        {
            if (AnyModifications)
            {
                // With the confirm setting turned off, pending changes are discarded without any
                // question.
                if (SettingsService.ApplicationSettings.Environment.ConfirmCancelChanges)
                {
                    if (!MessageService.AskQuestion(Resources.IdConfirmCancel, Resources.IdCancelChanges))
                    {
                        return false;
                    }
                }
            }

            // Set even when nothing was modified, so the following close in OnFormClosing skips
            // asking again.
            userConfirmedCancelChanges = true;

            return true;
        }

        /// <summary>
        /// Handler for the Help button..
        /// </summary>
        /// <param name="sender">Object that sends the event.</param>
        /// <param name="e">EventArgs object for this event.</param>
        private void OnButtonHelpClicked(object sender, EventArgs e)
        {
            Help();
        }

        /// <summary>
        /// Handler for the BasePropertyViewShown event. This is called after the dialog displays.
        /// We use this event handler to ignore modified (user change) events during dialog initialisation..
        /// </summary>
        /// <param name="sender">Object that sends the event.</param>
        /// <param name="e">EventArgs object for this event.</param>
        private void OnBasePropertyViewShown(object sender, EventArgs e)
        {
            // Modified tracking starts only once the form is first shown, so every control value
            // set during load, including SetFormDetail and subclass setup, is not counted as a
            // user edit.
            ignoreModifiedFlags = false;
        }

        /// <summary>
        /// Handler to simply execute any user entered calls given the Sender object has an attached command.
        /// </summary>
        /// <param name="sender">Object that sends the event.</param>
        /// <param name="e">EventArgs object for this event.</param>
        private void OnItemClicked(object sender, EventArgs e)
        {
            // Typecast to a command object, or, ignore...
            var commandHolder = sender as ICommandHolder;
            // Senders that do not carry a command are ignored without any action.
            if (commandHolder != null)
            {
                commandHolder.Command.Execute();
            }
        }

        /// <summary>
        /// Method which will attach this form's event handlers to the relevant objects,
        /// enabling this form to initialise it's world.
        /// </summary>
        private void AttachEventHandlers()
        {
            deviceNameTextBox.TextChanged += OnConfigGeneralChanged;
            descriptionTextBox.TextChanged += OnConfigGeneralChanged;
            cbId.IdChanged += OnConfigGeneralChanged;
            deviceDialogStateIndicator.ApplyClicked += OnButtonApplyClicked;
            deviceDialogStateIndicator.CancelClicked += OnButtonCancelClicked;
            deviceDialogStateIndicator.HelpClicked += OnButtonHelpClicked;
        }

        /// <summary>
        /// Method to signal that the config flag has changed.
        /// </summary>
        private void OnConfigModifiedChanged()
        {
            if (ConfigModifiedChanged != null)
            {
                ConfigModifiedChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Method to signal that the zone flag has changed.
        /// </summary>
        private void OnZoneModifiedChanged()
        {
            if (ZoneModifiedChanged != null)
            {
                ZoneModifiedChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Method to signal that the schedule flag has changed.
        /// </summary>
        private void OnScheduleModifiedChanged()
        {
            if (ScheduleModifiedChanged != null)
            {
                ScheduleModifiedChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Method to signal that the livecontrol flag has changed.
        /// </summary>
        private void OnLiveControlModifiedChanged()
        {
            if (LiveControlModifiedChanged != null)
            {
                LiveControlModifiedChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Event identifier for when the config flag has changed.
        /// </summary>
        public event EventHandler ConfigModifiedChanged;

        /// <summary>
        /// Event identifier for when the zone flag has changed.
        /// </summary>
        public event EventHandler ZoneModifiedChanged;

        /// <summary>
        /// Event identifier for when the schedule flag has changed.
        /// </summary>
        public event EventHandler ScheduleModifiedChanged;

        /// <summary>
        /// Event identifier for when the live control flag has changed.
        /// </summary>
        public event EventHandler LiveControlModifiedChanged;

        /// <summary>
        /// Method allowing the initialisation of the help per tab for property dialogs
        /// </summary>
        /// <param name="keyword"></param>
        protected void InitialiseHelp(string keyword)
        {
            // Every help source goes to the same handler, which shows help for whichever tab is
            // selected, not for the control that raised the request.
            tabControl.HelpRequested += OnHelpRequested;

            deviceNameTextBox.HelpRequested += OnHelpRequested;
            descriptionTextBox.HelpRequested += OnHelpRequested;
            cbId.HelpRequested += OnHelpRequested;

            foreach (XtraTabPage page in tabControl.TabPages)
            {
                // The keyword is the given prefix, a space, then the tab text. For example, "Amp"
                // with a tab text of "Input && Output" gives "Amp Input & Output".
                string name = String.Format("{0} {1}", keyword, page.Text);
                name = name.Replace("&&", "&");
                SetHelpKeyword(name, page);
            }

            foreach (PropertyTabPage page in propertyTabControl1.TabPages)
            {
                // Main-tab sub-pages use three parts: the prefix, the main tab text and the button
                // text with its mnemonic ampersands trimmed from both ends. For example, "Amp",
                // "Settings" and "&General" give "Amp Settings General".
                string name = String.Format("{0} {1}", keyword, tabMain.Text);
                name = name.Replace("&&", "&");
                string page1Name = page.NavFlatButton.Text.Trim('&');
                SetHelpKeyword(String.Format("{0} {1}", name, page1Name), page);
                // The keyword is stored on the button as well because Help() reads the keyword
                // from the selected page's button when the main tab is active.
                SetHelpKeyword(String.Format("{0} {1}", name, page1Name), page.NavFlatButton);
            }
        }

        /// <summary>
        /// Method to attach help to a control and all of its children..
        /// </summary>
        /// <param name="keyWord">Keyword to be used to attach help..</param>
        /// <param name="control">Control on which to attach help..</param>
        protected void SetHelpKeyword(string keyWord, Control control)
        {
            // Set help for each control..
            helpProvider.SetShowHelp(control, true);
            helpProvider.SetHelpNavigator(control, HelpNavigator.KeywordIndex);
            helpProvider.SetHelpKeyword(control, keyWord);

            // Listen out for help request..
            control.HelpRequested += OnHelpRequested;

            // Recursively set the panel keywords also...
            foreach (Control subControl in control.Controls)
            {
                // Recursion makes F1 in any nested child resolve to the same keyword; it also adds
                // one more HelpRequested subscription on each visit.
                SetHelpKeyword(keyWord, subControl);
            }
        }

        /// <summary>
        /// Event handler for the help request event.
        /// </summary>
        /// <param name="sender">Control that sends the event.</param>
        /// <param name="hlpevent">HelpEventAargs object for this event</param>
        private void OnHelpRequested(object sender, HelpEventArgs hlpevent)
        {
            if (hlpevent.Handled == false)
            {
                // Marking the event handled stops the parent controls, which carry the same
                // handler, from opening help a second time for one key press.
                hlpevent.Handled = true;
                Help();
            }
        }

        /// <summary>
        /// Entry point method for handling help..
        /// </summary>
        protected override void Help()
        {
            string helpKeyword = helpProvider.GetHelpKeyword(tabControl.SelectedTabPage);
            if (tabControl.SelectedTabPage == tabMain)
            {
                // On the main tab, the keyword comes from the selected sub-page's button, so help
                // follows the inner category and not the outer tab.
                helpKeyword = helpProvider.GetHelpKeyword(propertyTabControl1.SelectedTabPage.NavFlatButton);
            }

            System.Windows.Forms.Help.ShowHelp(this, helpProvider.HelpNamespace, HelpNavigator.KeywordIndex, helpKeyword);
        }
    }
}
